/*
 * Translates commands between the RoomR SPacket form and the EPA byte frame, in both directions.
 * ConvertToEPA reads the SPacket's payload type and rebuilds the matching RoomR command object.
 * ObveBexCommon copies that object into an EPA command object, whose text payload is framed in a
 * CommPacketStructure with a command type and a packet type. ConvertFromEpa parses a frame,
 * switches on its command type, and fills a RoomR command through one of the private
 * CopyEPACmdToRoomRCmd overloads, setting SuccessStatus when the frame's Status is 1. The static
 * Kernel and GroupTypes must be set before conversions that need them: Kernel serves the matrix
 * channel lookups, and GroupTypes resolves group names for commands addressed with endpoint type
 * 0. Most GetEPAFor and GetSPacketFor methods catch their own exceptions and report them as false,
 * so callers must check the result before using the output.
 */
using static Common.Utahsystem;
using GardeLor;
using IxteLix;
using IxteLix.Constants;
using Constants = IxteLix.Constants;
using EPointTypes = GardeLor.Constants.EPointTypes;
using CommPacketStructure = ObveBex.CommPacketStructure;
using System;
using System.Collections.Generic;
using System.Linq;
namespace QuaneTia
{
    /// <summary>
    /// All members are static, so Kernel and GroupTypes are shared by every caller in the process,
    /// and a change to either affects all later conversions.
    /// </summary>
    public class CommandConverter
    {
        /// <summary>
        /// Supplies SystemRoom, and itself, to the channel lookups in both matrix conversions. It
        /// is read without a null check inside those converters' try blocks, so a matrix command
        /// handled before Kernel is set comes back as false rather than as an exception.
        /// </summary>
        public static CKernel Kernel { get; set; }
        /// <summary>
        /// Maps a group name, the first word of a message, to its EObjects type. It is consulted
        /// only when a command's endpoint type is 0. The EP set-value copy and IsFilterCommand skip
        /// the lookup when the map is null. The filter, BCEP and EPR copies call TryGetValue
        /// directly, so with a null map they throw and their caller returns false.
        /// </summary>
        public static Dictionary<string, EObjects> GroupTypes { get; set; }
        /// <summary>
        /// Chooses a builder from the SPacket's payload header type and returns that builder's
        /// result. did reaches only the builders that hand it to ObveBexCommon: firmware update and
        /// status, logs, system files, GPIO, file transfer and stack time. Each builder sets
        /// epaPacket to null before doing any work, so a false result leaves no partial frame
        /// behind.
        /// </summary>
        public static bool ConvertToEPA(C1Packet.SPacket roomrPacket, out byte[] epaPacket, byte did)
        {
            var rc = true;
            epaPacket = null;

            // The payload type byte is cast straight to the enum. A byte with no matching case
            // falls to the default and yields false without any packet being built.
            switch ((EPayloadType)roomrPacket.Payload.Header.PayloadType)
            {
                case EPayloadType.Discovery:
                    rc = GetEPAForDiscovery(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.Disconnect:
                    rc = GetEPAForDisconnect(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.Connect:
                    rc = GetEPAForConnect(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.FirmwareUpdate:
                    rc = GetEPAForFirmwareUpdate(roomrPacket, out epaPacket, did);
                    break;
                case EPayloadType.FirmwareUpgradeStatus:
                    rc = GetEPAForFirmwareUpgradeStatus(roomrPacket, out epaPacket, did);
                    break;
                case EPayloadType.SystemReset:
                    rc = GetEPAForSystemReset(roomrPacket, out epaPacket);
                    break;
                // A RoomR meter request goes out as a METERTABLE command, not as METER, so the
                // device's replies come back through the METERTABLE path of ConvertFromEpa.
                case EPayloadType.MeterCmd:
                    rc = GetEPAForMeterCmd(roomrPacket, out epaPacket);
                    break;
                // Get and set do not map to a single EPA command. Their helpers pick an EP or a
                // BOX command from the type of the location's last node, and the chosen type is
                // returned to the builder by ref.
                case EPayloadType.GetValue:
                    rc = GetEPAForGetValue(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.SetValue:
                    rc = GetEPAForSetValue(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.GetLog:
                    rc = GetEPAForGetLog(roomrPacket, out epaPacket, did);
                    break;
                case EPayloadType.GetSystemFileCmd:
                    rc = GetEPAForGetSystemFileCmd(roomrPacket, out epaPacket, did);
                    break;
                case EPayloadType.SetSystemFileCmd:
                    rc = GetEPAForSetSystemFile(roomrPacket, out epaPacket, did);
                    break;
                case EPayloadType.VTableCmd:
                    rc = GetEPAForVTableCmd(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.SystemShutdown:
                    rc = GetEPAForSystemShutdown(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.SystemDefault:
                    rc = GetEPAForSystemDefault(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.MatrixCmd:
                    rc = GetEPAForMatrixCmd(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.VersionCmd:
                    rc = GetEPAForVersionCmd(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.MacroDelay:
                    rc = GetEPAForMacroDelay(roomrPacket, out epaPacket);
                    break;
                // Live values are requested with an UPLOAD frame; the reply is told apart from
                // other uploads by its file type.
                case EPayloadType.GetLiveValues:
                    rc = GetEPAForGetLiveValues(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.GpioOutputPinUpdate:
                    rc = GetEPAForGpioOutputPinUpdate(roomrPacket, out epaPacket, did);
                    break;
                // Depending on the RunCommand's own command type, this produces a single MCCF
                // frame or three frames joined into one array.
                case EPayloadType.RunCommand:
                    rc = GetEPAForRunCommand(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.DanteGlobalPortCmd:
                    rc = GetEPAForDanteGlobalPortCmd(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.DeleteFiles:
                    rc = GetEPAForDeleteFiles(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.ClearMatrix:
                    rc = GetEPAForClearMatrix(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.TransferFile:
                    rc = GetEPAForTransferFile(roomrPacket, out epaPacket, did);
                    break;
                case EPayloadType.HeartBeat:
                    rc = GetEPAForHeartBeat(roomrPacket, out epaPacket);
                    break;
                // No EPA form is built for the stack error state, so the result is false and
                // epaPacket stays null.
                case EPayloadType.STACKERRORSTATECmd:
                    rc = false;
                    break;
                case EPayloadType.PassFilterCmd:
                    rc = GetEPAForPassFilterCmd(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.ShelvingFilterCmd:
                    rc = GetEPAForShelvingFilterCmd(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.PeqFilterCmd:
                    rc = GetEPAForPeqFilterCmd(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.HornFilterCmd:
                    rc = GetEPAForHornFilterCmd(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.CrossoverFilterCmd:
                    rc = GetEPAForCrossoverFilterCmd(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.NotchFilterCmd:
                    rc = GetEPAForNotchFilterCmd(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.ClearFilter:
                    rc = GetEPAForClearFilter(roomrPacket, out epaPacket);
                    break;
                // The stack date-time is carried by a BOX command. Its reply comes back through
                // GetSPacketForBOXCmd when the block and property numbers are both 3.
                case EPayloadType.StackDateTimeCmd:
                    rc = GetEPAForStackDateTime(roomrPacket, out epaPacket, did);
                    break;
                // Audio presence maps to METERPRESENT. The reverse direction also accepts
                // LEVELPRESENT, which carries the per-channel values.
                case EPayloadType.AudioPresenceCmd:
                    rc = GetEPAForAudioPresence(roomrPacket, out epaPacket);
                    break;
                default:
                    rc = false;
                    break;
            }               
            return rc;
        }

        /// <summary>
        /// Parses epaPacket and converts its payload into a RoomR SPacket. did and boxType go to
        /// the copies that compute location IDs; boxType is used only there. When parsing fails, or
        /// no case builds a packet, roomrPacket is a new, empty SPacket.
        /// </summary>
        public static bool ConvertFromEpa(byte boxType, byte did, byte[] epaPacket, out C1Packet.SPacket roomrPacket)
        {
            var rc = true;
            // Assigned before parsing, so the out value is defined on every return path, including
            // a failed parse.
            roomrPacket = new C1Packet.SPacket();

            var packet = new CommPacketStructure();
            // A frame that fails to parse skips the whole switch, and the method returns false
            // with the empty packet.
            rc = packet.SetDataFromStream(epaPacket);

            if(rc)
            { 
                // The frame's payload ends in its 0x00 terminator, which is no part of a name or value.
                packet.PayloadData = packet.PayloadData.TrimEnd('\0');
                switch ((GardeLor.Constants.EPayloadType)packet.CommandType) 
                { 
                    // Timed-event frames are accepted but not converted: rc stays true and
                    // roomrPacket stays empty, so a caller cannot tell them apart by the result
                    // alone.
                    case GardeLor.Constants.EPayloadType.TIMEDEVENTSCmd: 
                        break;
                    case GardeLor.Constants.EPayloadType.EPCmd:
                        // This parse serves only the filter test. IsFilterCommand may rewrite the
                        // endpoint fields of this object, but both handlers below parse
                        // packet.PayloadData again into fresh objects and so start from the
                        // original fields.
                        var EPCmd = new CEPCmd();
                        EPCmd.SetEPACommandPayload(packet.PayloadData);

                        // An EP reply that addresses the type label of a filter block is read as a
                        // filter reply. Passing false selects the EP field layout, which has no
                        // enable flag.
                        if (IsFilterCommand(EPCmd))
                        {
                            rc = GetSPacketForFILTERCmd(packet, out roomrPacket, did, boxType, false);
                        }
                        else
                        {
                            rc = GetSPacketForEPCmd(packet, out roomrPacket, did, boxType);
                        }
                        break;
                    case GardeLor.Constants.EPayloadType.EPRCmd:
                        rc = GetSPacketForEPRCmd(packet, out roomrPacket, did, boxType); 
                        break;
                    case GardeLor.Constants.EPayloadType.EPCFCmd: 
                        rc = GetSPacketForEPCFCmd(packet, out roomrPacket, did, boxType); 
                        break;
                    case GardeLor.Constants.EPayloadType.MTXCmd: 
                        rc = GetSPacketForMTXCmd(packet, out roomrPacket, did, boxType); 
                        break;
                    case GardeLor.Constants.EPayloadType.MTCFCmd: 
                        rc = GetSPacketForMTCFCmd(packet, out roomrPacket, did, boxType); 
                        break;                      
                    case GardeLor.Constants.EPayloadType.MCCFCmd:
                        rc = GetSPacketForMCCFCmd(packet, out roomrPacket, did, boxType); 
                        break;
                    case GardeLor.Constants.EPayloadType.BOXCmd: 
                        rc = GetSPacketForBOXCmd(packet, out roomrPacket, did, boxType); 
                        break;
                    case GardeLor.Constants.EPayloadType.UPLOADCmd: 
                        rc = GetSPacketForUPLOADCmd(packet, out roomrPacket, did, boxType); 
                        break;                      
                    case GardeLor.Constants.EPayloadType.DNLOADCmd: 
                        rc = GetSPacketForDNLOADCmd(packet, out roomrPacket, did, boxType); 
                        break;
                    case GardeLor.Constants.EPayloadType.LOADSTATCmd: 
                        rc = GetSPacketForLOADSTATCmd(packet, out roomrPacket, did, boxType); 
                        break;                      
                    case GardeLor.Constants.EPayloadType.FACTORYDEFAULTCmd: 
                        rc = GetSPacketForFACTORYDEFAULTCMDCmd(packet, out roomrPacket, did, boxType); 
                        break;
                    case GardeLor.Constants.EPayloadType.RESETCmd: 
                        rc = GetSPacketForRESETCmd(packet, out roomrPacket, did, boxType); 
                        break;
                    case GardeLor.Constants.EPayloadType.VERSIONCmd:
                        rc = GetSPacketForVERSIONCmd(packet, out roomrPacket, did, boxType); 
                        break;
                    case GardeLor.Constants.EPayloadType.GPCmd:
                        rc = GetSPacketForGPCmd(packet, out roomrPacket, did, boxType); 
                        break;
                    case GardeLor.Constants.EPayloadType.DISCOVERYCmd:
                        rc = GetSPacketForDISCOVERYCmd(packet, out roomrPacket, did, boxType); 
                        break;                      
                    case GardeLor.Constants.EPayloadType.AUTHENTICATIONCmd: 
                        rc = GetSPacketForAUTHENTICATIONCmd(packet, out roomrPacket, did, boxType); 
                        break;                      
                    case GardeLor.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                        // Ping frames from the internal handler have no RoomR form; their handler
                        // always returns false.
                        rc = GetSPacketForINTERNALHANDLERPINGCmd(packet, out roomrPacket); 
                        break;
                    case GardeLor.Constants.EPayloadType.WAITCmd: 
                        rc = GetSPacketForWAITCmd(packet, out roomrPacket, did, boxType); 
                        break;
                    case GardeLor.Constants.EPayloadType.RAMPCmd:
                        // RAMP frames are converted without did or boxType, since no location ID
                        // is computed for them.
                        rc = GetSPacketForRAMPCmd(packet, out roomrPacket); 
                        break;
                    case GardeLor.Constants.EPayloadType.RAMPINFORMATIONCmd: 
                        rc = GetSPacketForRAMPINFORMATIONCmd(packet, out roomrPacket); 
                        break;                      
                    case GardeLor.Constants.EPayloadType.BCEPCmd: 
                        rc = GetSPacketForBCEPCmd(packet, out roomrPacket, did, boxType); 
                        break;
                    case GardeLor.Constants.EPayloadType.GPIOCmd: 
                        rc = GetSPacketForGPIOCmd(packet, out roomrPacket, did, boxType); 
                        break;
                    case GardeLor.Constants.EPayloadType.VBOXTABLECmd:
                        rc = GetSPacketForVBOXTABLECmd(packet, out roomrPacket, did, boxType); 
                        break;                      
                    case GardeLor.Constants.EPayloadType.LEVELQUERYCmd: 
                        rc = GetSPacketForLEVELQUERYCmd(packet, out roomrPacket, did, boxType); 
                        break;
                    case GardeLor.Constants.EPayloadType.SHUTDOWNCmd: 
                        rc = GetSPacketForSHUTDOWNCmd(packet, out roomrPacket, did, boxType); 
                        break;                      
                    case GardeLor.Constants.EPayloadType.MFGCmd: 
                        rc = GetSPacketForMFGCmd(packet, out roomrPacket); 
                        break;                      
                    case GardeLor.Constants.EPayloadType.GPIOATUCmd: 
                        rc = GetSPacketForGPIOATUCmd(packet, out roomrPacket, did, boxType); 
                        break;                        
                    // These three types are recognised, but no RoomR command is built for them, so
                    // they fail like unknown types.
                    case GardeLor.Constants.EPayloadType.ADVCMDTUCmd:
                    case GardeLor.Constants.EPayloadType.GPIOICmd: 
                    case GardeLor.Constants.EPayloadType.BXCFCmd: 
                        rc = false; 
                        break;
                    case GardeLor.Constants.EPayloadType.DELFILECmd:
                        rc = GetSPacketForDELFILECmd(packet, out roomrPacket, did, boxType); 
                        break;
                    case GardeLor.Constants.EPayloadType.FILTERCmd: 
                        // A native FILTER reply uses the FILTER field layout, which ends every
                        // filter with an enable flag.
                        rc = GetSPacketForFILTERCmd(packet, out roomrPacket, did, boxType, true); 
                        break;
                    case GardeLor.Constants.EPayloadType.CLRMATRIXCmd: 
                        rc = GetSPacketForCLRMATRIXCmd(packet, out roomrPacket, did, boxType); 
                        break;
                    case GardeLor.Constants.EPayloadType.DEFAULTCMDCmd: 
                        rc = false; 
                        break;
                    case GardeLor.Constants.EPayloadType.HEARTBEATCmd:
                        rc = GetSPacketForHEARTBEATCmd(packet, out roomrPacket, did, boxType); 
                        break;
                    case GardeLor.Constants.EPayloadType.TELNETCmd:
                        rc = false; 
                        break;
                    case GardeLor.Constants.EPayloadType.METERCmd:
                        rc = GetSPacketForMETERCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case GardeLor.Constants.EPayloadType.LEVELCmd:
                        rc = GetSPacketForLEVELCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case GardeLor.Constants.EPayloadType.METERTABLECmd:
                        rc = GetSPacketForMETERTABLECmd(packet, out roomrPacket, did, boxType);
                        break;
                    case GardeLor.Constants.EPayloadType.LEVELTABLECmd:
                        rc = GetSPacketForLEVELTABLECmd(packet, out roomrPacket, did, boxType);
                        break;
                    case GardeLor.Constants.EPayloadType.METERPRESENTCmd:
                        rc = GetSPacketForMETERPRESENTCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case GardeLor.Constants.EPayloadType.LEVELPRESENTCmd:
                        rc = GetSPacketForLEVELPRESENTCmd(packet, out roomrPacket, did, boxType);
                        break;
                    default: 
                        rc = false; 
                        break;
                }
            }

            return rc;
        }

        /// <summary>
        /// Splits the authentication message on spaces: the first word becomes the user name and
        /// the second, if present, the password, while any later words are dropped. For example,
        /// "user pass extra" gives user "user" and password "pass". A message with no space sets
        /// only the user name, and an empty message sets an empty user name.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CAUTHENTICATIONCmd eobj, ref CConnect robj, byte did, byte boxType)
        {
            string[] temp = eobj.AUTHENTICATION.AUTHENTICATION_MSG.Split(' ');
            if (temp[0] != null)
            {
                robj.Connection.UsrName = temp[0];
            }
            if (temp.Length >= 2)
            {
                robj.Connection.Password = temp[1];
            }
        }
        /// <summary>
        /// Builds a RoomR property write from a BOX reply. The location and property lookups get
        /// the fixed value 2 where the endpoint-based copies pass an endpoint type, and 0 as the
        /// endpoint number. The reply text is then turned into bytes by GetValueArrayFromString,
        /// according to the property's type. Three properties first have their text rewritten, so
        /// that the converter receives a plain number.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CBOXCmd eobj, ref CSetValue robj, byte did, byte boxType)
        {
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, 2, 0, eobj.BOX.BOX_BN, boxType, true, false, eobj.BOX.BOX_PN);
            robj.PropertyID = ObveBexCommon.GetRoomrPropertyIdFromEPA(2, eobj.BOX.BOX_BN, eobj.BOX.BOX_PN);
            robj.PropertyTypeID = ObveBexCommon.GetPropertyTypeIdFromPropertyId(robj.PropertyID);

            if (robj.PropertyID == (uint)ERoomrPropertyIds.IDEVICEIO1_0)
            {
                // Any text containing CM1 or GR is replaced by the numeric OUTPUTENABLE setting,
                // so both spellings end up as the same stored value.
                if ((eobj.BOX.BOX_MSG.Contains("CM1")) || (eobj.BOX.BOX_MSG.Contains("GR")))
                {
                    eobj.BOX.BOX_MSG = ((ushort)EDeviceIOSettingValues.OUTPUTENABLE).ToString();
                }

                var value = ObveBexCommon.GetValueArrayFromString(eobj.BOX.BOX_MSG, robj.PropertyTypeID);
                robj.ValueArrayLength = (uint)value.Length;
                robj.ValueArray = value;
            }
            else if (robj.PropertyID == (uint)ERoomrPropertyIds.IMFPK)
            {
                ObveBexCommon.EBaudRate baudValue;
                // The message names a baud rate: a text of 9600 is looked up as the member
                // baud_9600, ignoring case. If no member matches, TryParse leaves the enum's
                // default value, 0, and 0 is what gets written.
                Enum.TryParse("baud_" + eobj.BOX.BOX_MSG, true, out baudValue);
                var temp = (int)baudValue;
                var value = ObveBexCommon.GetValueArrayFromString(temp.ToString(), robj.PropertyTypeID);
                robj.ValueArrayLength = (uint)value.Length;
                robj.ValueArray = value;
            }
            else if (robj.PropertyID == (uint)ERoomrPropertyIds.IDEVICEIO0_0)
            {
                // Hex text such as 0x1F becomes decimal text, here 31, before conversion. The code
                // skips exactly the first two characters, so 0x must be a prefix. Text that does
                // not parse as hex throws into the caller's catch.
                if(eobj.BOX.BOX_MSG.Contains("0x"))
                {
                    var tempValue = int.Parse(eobj.BOX.BOX_MSG.Substring(2), System.Globalization.NumberStyles.HexNumber);

                    eobj.BOX.BOX_MSG = tempValue.ToString();
                }
                var value = ObveBexCommon.GetValueArrayFromString(eobj.BOX.BOX_MSG, robj.PropertyTypeID);
                robj.ValueArrayLength = (uint)value.Length;
                robj.ValueArray = value;
            }
            else
            {
                var value = ObveBexCommon.GetValueArrayFromString(eobj.BOX.BOX_MSG, robj.PropertyTypeID);
                robj.ValueArrayLength = (uint)value.Length;
                robj.ValueArray = value;
            }
        }
        /// <summary>
        /// Reads a device clock reply made of six space-separated numbers: month, day, year, hour,
        /// minute and second, in the order they are passed to the DateTime constructor. Time is the
        /// count of whole seconds since DateTime's zero point: Ticks are 100 ns units, so dividing
        /// by 10 000 gives milliseconds and dividing by 1 000 more gives seconds. Fewer than six
        /// fields, or an impossible date, throws into the caller's catch.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CBOXCmd eobj, ref CStackDateTimeCmd robj, byte did, byte boxType)
        {
            // ToDevice false marks the value as read from the device. The EPA builder for this
            // command picks DirectAccess for that state and CMD when ToDevice is true.
            robj.ToDevice = false;
            string[] temp = eobj.BOX.BOX_MSG.Trim().Split(' ');
            DateTime _tempTime = new DateTime(Convert.ToInt32(temp[2]), Convert.ToInt32(temp[0]), Convert.ToInt32(temp[1]), Convert.ToInt32(temp[3]), Convert.ToInt32(temp[4]), Convert.ToInt32(temp[5]));
            robj.Time = (ulong)(_tempTime.Ticks / 10000 / 1000);
        }
        private static void CopyEPACmdToRoomRCmd(CCLRMATRIXCmd eobj, ref CClearMatrix robj, byte did, byte boxType)
        {
            robj.Message = eobj.CLRMATRIX.CLRMATRIX_MSG;
        }
        private static void CopyEPACmdToRoomRCmd(CFACTORYDEFAULTCmd eobj, ref CSystemDefault robj, byte did, byte boxType)
        {
            // Convert.ToUInt32 throws on a negative or oversized box number, and
            // GetSPacketForFACTORYDEFAULTCMDCmd reports that as false.
            robj.ID = Convert.ToUInt32(eobj.FACTORYDEFAULT.FACTORYDEFAULT_BXN);
        }
        private static void CopyEPACmdToRoomRCmd(CWAITCmd eobj, ref CMacroDelay robj, byte did, byte boxType)
        {
            robj.DelayTime = eobj.WAIT.WAIT_DLY;
        }
        private static void CopyEPACmdToRoomRCmd(CDELFILECmd eobj, ref CDeleteFiles robj, byte did, byte boxType)
        {
            // The file type is narrowed to a byte and stored as CommandType. The same message text
            // fills both Message and FileName.
            robj.CommandType = Convert.ToByte(eobj.DELFILE.DELFILE_FT);
            robj.Message = robj.FileName = eobj.DELFILE.DELFILE_MSG;
            robj.ID = Convert.ToUInt32(eobj.DELFILE.DELFILE_BXN);

        }
        /// <summary>
        /// Fills a discovery reply from the status text ST and the comma-separated message. ST is
        /// read by position: its first four characters are the device type, and its last character
        /// is the channel code for DanteCardInfo[0]. The character before that is the code for
        /// DanteCardInfo[1], and the part from index 8 up to two characters before the end is the
        /// status message. Only the first comma field of the message, the name, is used.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CDISCOVERYCmd eobj, ref CDiscovery robj, byte did, byte boxType)
        {
            string[] deviceInfo = eobj.DISCOVERY.DISCOVERY_MSG.Split(',');
            
            // The authentication port is narrowed to ushort, so a value above 65535 throws and the
            // whole discovery conversion fails.
            robj.VTable.AuthenticationPort = Convert.ToUInt16(eobj.DISCOVERY.DISCOVERY_PA);
            // For a 12-character ST, the status message is characters 8 and 9. An ST shorter than
            // 10 characters gives a negative length, and Substring throws.
            robj.StatusMessage = eobj.DISCOVERY.DISCOVERY_ST.Substring(8, (eobj.DISCOVERY.DISCOVERY_ST.Length - 8) - 2);
            robj.VirtualDID = eobj.DISCOVERY.DISCOVERY_VDID.ToString();
            robj.VTable.Name = deviceInfo[0];
            ushort deviceType = Convert.ToUInt16(eobj.DISCOVERY.DISCOVERY_ST.Substring(0, 4));
            // The table always describes exactly one device: the one that answered.
            robj.VTable.Count = 1;
            robj.VTable.VTableDevice = new CVTableDevice[1];
            robj.VTable.VTableDevice[0] = new CVTableDevice();
            robj.VTable.VTableDevice[0].DeviceType = deviceType;
            // Each card code is a single character converted as a number, so a non-digit throws. A
            // digit with no matching case below leaves that card's ChannelCount as it was.
            int cardType1 = Convert.ToInt32(eobj.DISCOVERY.DISCOVERY_ST[eobj.DISCOVERY.DISCOVERY_ST.Length - 1].ToString());
            int cardType2 = Convert.ToInt32(eobj.DISCOVERY.DISCOVERY_ST[eobj.DISCOVERY.DISCOVERY_ST.Length - 2].ToString());

            // Maps the code's enum member to its channel count. For example, a code equal to CH8
            // gives 8 channels, and NONE gives 0.
            switch (cardType1)
            {
                case (int)EDanteCardChannelType.NONE:
                    robj.VTable.VTableDevice[0].DanteCardInfo[0].ChannelCount = 0;
                    break;
                case (int)EDanteCardChannelType.CH1:
                    robj.VTable.VTableDevice[0].DanteCardInfo[0].ChannelCount = 1;
                    break;
                case (int)EDanteCardChannelType.CH2:
                    robj.VTable.VTableDevice[0].DanteCardInfo[0].ChannelCount = 2;
                    break;
                case (int)EDanteCardChannelType.CH4:
                    robj.VTable.VTableDevice[0].DanteCardInfo[0].ChannelCount = 4;
                    break;
                case (int)EDanteCardChannelType.CH8:
                    robj.VTable.VTableDevice[0].DanteCardInfo[0].ChannelCount = 8;
                    break;
                case (int)EDanteCardChannelType.CH16:
                    robj.VTable.VTableDevice[0].DanteCardInfo[0].ChannelCount = 16;
                    break;
                case (int)EDanteCardChannelType.CH32:
                    robj.VTable.VTableDevice[0].DanteCardInfo[0].ChannelCount = 32;
                    break;
                case (int)EDanteCardChannelType.CH64:
                    robj.VTable.VTableDevice[0].DanteCardInfo[0].ChannelCount = 64;
                    break;
                case (int)EDanteCardChannelType.CH128:
                    robj.VTable.VTableDevice[0].DanteCardInfo[0].ChannelCount = 128;
                    break;
                case (int)EDanteCardChannelType.CH256:
                    robj.VTable.VTableDevice[0].DanteCardInfo[0].ChannelCount = 256;
                    break;
            }

            // The same mapping for the second card code, which writes DanteCardInfo[1].
            switch (cardType2)
            {
                case (int)EDanteCardChannelType.NONE:
                    robj.VTable.VTableDevice[0].DanteCardInfo[1].ChannelCount = 0;
                    break;
                case (int)EDanteCardChannelType.CH1:
                    robj.VTable.VTableDevice[0].DanteCardInfo[1].ChannelCount = 1;
                    break;
                case (int)EDanteCardChannelType.CH2:
                    robj.VTable.VTableDevice[0].DanteCardInfo[1].ChannelCount = 2;
                    break;
                case (int)EDanteCardChannelType.CH4:
                    robj.VTable.VTableDevice[0].DanteCardInfo[1].ChannelCount = 4;
                    break;
                case (int)EDanteCardChannelType.CH8:
                    robj.VTable.VTableDevice[0].DanteCardInfo[1].ChannelCount = 8;
                    break;
                case (int)EDanteCardChannelType.CH16:
                    robj.VTable.VTableDevice[0].DanteCardInfo[1].ChannelCount = 16;
                    break;
                case (int)EDanteCardChannelType.CH32:
                    robj.VTable.VTableDevice[0].DanteCardInfo[1].ChannelCount = 32;
                    break;
                case (int)EDanteCardChannelType.CH64:
                    robj.VTable.VTableDevice[0].DanteCardInfo[1].ChannelCount = 64;
                    break;
                case (int)EDanteCardChannelType.CH128:
                    robj.VTable.VTableDevice[0].DanteCardInfo[1].ChannelCount = 128;
                    break;
                case (int)EDanteCardChannelType.CH256:
                    robj.VTable.VTableDevice[0].DanteCardInfo[1].ChannelCount = 256;
                    break;
            }
        }
        private static void CopyEPACmdToRoomRCmd(CDNLOADCmd eobj, ref CFirmwareUpdate robj, byte did, byte boxType)
        {
            // For firmware-type downloads only the file name is carried back.
            robj.Name = eobj.DNLOAD.DNLOAD_MSG;
        }
        /// <summary>
        /// A live-values download carries nothing to copy; the reply reports only its success
        /// status, which the caller sets.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CDNLOADCmd eobj, ref CGetLiveValues robj, byte did, byte boxType)
        {
        }
        private static void CopyEPACmdToRoomRCmd(CDNLOADCmd eobj, ref CGetLog robj, byte did, byte boxType)
        {
            robj.Message = eobj.DNLOAD.DNLOAD_MSG;
        }
        private static void CopyEPACmdToRoomRCmd(CDNLOADCmd eobj, ref CSetSystemFileCmd robj, byte did, byte boxType)
        {
            robj.BinaryFilename = eobj.DNLOAD.DNLOAD_MSG;
        }
        private static void CopyEPACmdToRoomRCmd(CDNLOADCmd eobj, ref CTransferFile robj, byte did, byte boxType)
        {
            robj.Name = eobj.DNLOAD.DNLOAD_MSG;
            // The file type is narrowed to a byte, so a value above 255 throws into the caller's
            // catch.
            robj.FileType = Convert.ToByte(eobj.DNLOAD.DNLOAD_FT);
        }
        /// <summary>
        /// Converts a BCEP reply into a property write. Unlike the other copies, the location
        /// lookup takes BCEP_BXN as its first argument instead of did. A group is recognised only
        /// when the endpoint type and number are both 0, and then the whole message is the group
        /// name.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CBCEPCmd eobj, ref CSetValue robj, byte did, byte boxType)
        {
            bool isEObject = eobj.BCEP.BCEP_EPT == 0 && eobj.BCEP.BCEP_EPN == 0;
            // isSwitch starts true and is cleared in two cases: for a group whose table type is
            // Preset or GRDevice, and for an endpoint of type CUE. The location lookup receives it
            // as its sixth argument. The same test is repeated in each group-aware copy below.
            bool isSwitch = true;
            if (isEObject)
            {
                EObjects eo;
                GroupTypes.TryGetValue(eobj.BCEP.BCEP_MSG, out eo);
                if ((eo == EObjects.Preset) || (eo == EObjects.GRDevice))
                {
                    isSwitch = false;
                }
            }
            else
            {
                if (eobj.BCEP.BCEP_EPT == (decimal)EPointTypes.CUE)
                {
                    isSwitch = false;
                }
            }
            
            
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(eobj.BCEP.BCEP_BXN, eobj.BCEP.BCEP_EPT, eobj.BCEP.BCEP_EPN, eobj.BCEP.BCEP_BN, boxType, isSwitch, false, eobj.BCEP.BCEP_PN);
            // GetRoomrPropertyIdFromEPA takes the endpoint type first, as in the EP and EPR copies.
            robj.PropertyID = ObveBexCommon.GetRoomrPropertyIdFromEPA(eobj.BCEP.BCEP_EPT, eobj.BCEP.BCEP_BN, eobj.BCEP.BCEP_PN);
            robj.PropertyTypeID = ObveBexCommon.GetPropertyTypeIdFromPropertyId(robj.PropertyID);

            // The value is sent as a 4-byte single-precision float in the platform's byte order,
            // so ValueArrayLength is always 4. Decimal digits beyond float precision are rounded
            // to the nearest float.
            var value = BitConverter.GetBytes(Convert.ToSingle(eobj.BCEP.BCEP_PV));
            robj.ValueArrayLength = (uint)value.Length;
            robj.ValueArray = value;
        }
        /// <summary>
        /// Builds a clear-filter command from an EP reply. Only the location and, for a
        /// group-addressed reply, the group name (the first word) are set; the rest of the message
        /// is not read.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPCmd eobj, ref CClearFilter robj, byte did, byte boxType)
        {
            string[] temp = eobj.EP.EP_MSG.Split(' ');
            bool isEObject = eobj.EP.EP_EPT == 0 && eobj.EP.EP_EPN == 0;
            bool isSwitch = true;
            if (isEObject)
            {
                EObjects eo;
                GroupTypes.TryGetValue(temp[0], out eo);
                if ((eo == EObjects.Preset) || (eo == EObjects.GRDevice))
                {
                    isSwitch = false;
                }
            }
            else
            {
                if (eobj.EP.EP_EPT == (decimal)EPointTypes.CUE)
                {
                    isSwitch = false;
                }
            }
            // The EP copies pass EP_BN as the block number and EP_PN as the property, with the
            // EObject flag false. The FILTER copies further down pass the filter number, a true
            // flag and property 0 instead.
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.EP.EP_EPT, eobj.EP.EP_EPN, eobj.EP.EP_BN, boxType, isSwitch, false, eobj.EP.EP_PN);

            int index = 0;
            if ((eobj.EP.EP_EPT == 0) && (eobj.EP.EP_EPN == 0))
            {
                robj.GroupName = temp[index++];
            }
        }
        /// <summary>
        /// EP layout for a crossover: an optional group name, then type, frequency, slope and
        /// subtype, with no enable flag. On a plain endpoint, "4 1000 24 2" gives Type 4, Frequency
        /// 1000, Slope 24 and FilterSubType 2. When a group name leads the message, every field
        /// moves one place to the right. A message with too few words throws into the caller's
        /// catch.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPCmd eobj, ref CCrossoverFilterCmd robj, byte did, byte boxType)
        {
            string[] temp = eobj.EP.EP_MSG.Split(' ');
            bool isEObject = eobj.EP.EP_EPT == 0 && eobj.EP.EP_EPN == 0;
            bool isSwitch = true;
            if (isEObject)
            {
                EObjects eo;
                GroupTypes.TryGetValue(temp[0], out eo);
                if ((eo == EObjects.Preset) || (eo == EObjects.GRDevice))
                {
                    isSwitch = false;
                }
            }
            else
            {
                if (eobj.EP.EP_EPT == (decimal)EPointTypes.CUE)
                {
                    isSwitch = false;
                }
            }
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.EP.EP_EPT, eobj.EP.EP_EPN, eobj.EP.EP_BN, boxType, isSwitch, false, eobj.EP.EP_PN);

            // index walks the words in order, so the optional group name decides where every later
            // field is read from.
            int index = 0;
            if ((eobj.EP.EP_EPT == 0) && (eobj.EP.EP_EPN == 0))
            {
                robj.GroupName = temp[index++];
            }
            robj.Type = Convert.ToUInt16(temp[index++]);
            robj.Frequency = Convert.ToDecimal(temp[index++]);
            robj.Slope = Convert.ToDecimal(temp[index++]);
            robj.FilterSubType = Convert.ToUInt16(temp[index++]);
        }
        /// <summary>
        /// Converts an EP horn reply; the type word is skipped and only the frequency is taken. On
        /// a plain endpoint, "8 1200" sets Frequency to 1200.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPCmd eobj, ref CHornFilterCmd robj, byte did, byte boxType)
        {
            string[] temp = eobj.EP.EP_MSG.Split(' ');
            bool isEObject = eobj.EP.EP_EPT == 0 && eobj.EP.EP_EPN == 0;
            bool isSwitch = true;
            if (isEObject)
            {
                EObjects eo;
                GroupTypes.TryGetValue(temp[0], out eo);
                if ((eo == EObjects.Preset) || (eo == EObjects.GRDevice))
                {
                    isSwitch = false;
                }
            }
            else
            {
                if (eobj.EP.EP_EPT == (decimal)EPointTypes.CUE)
                {
                    isSwitch = false;
                }
            }
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.EP.EP_EPT, eobj.EP.EP_EPN, eobj.EP.EP_BN, boxType, isSwitch, false, eobj.EP.EP_PN);

            int index = 0;
            if ((eobj.EP.EP_EPT == 0) && (eobj.EP.EP_EPN == 0))
            {
                robj.GroupName = temp[index++];
            }
            // A horn filter carries its type, then a frequency, after the group name.
            index++;    //Type not change
            robj.Frequency = Convert.ToDecimal(temp[index++]);
        }
        /// <summary>
        /// Converts an EP notch reply. On a plain endpoint, "6 500 3" skips the 6 and gives
        /// Frequency 500 and Bandwidth 3.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPCmd eobj, ref CNotchFilterCmd robj, byte did, byte boxType)
        {
            string[] temp = eobj.EP.EP_MSG.Split(' ');
            bool isEObject = eobj.EP.EP_EPT == 0 && eobj.EP.EP_EPN == 0;
            bool isSwitch = true;
            if (isEObject)
            {
                EObjects eo;
                GroupTypes.TryGetValue(temp[0], out eo);
                if ((eo == EObjects.Preset) || (eo == EObjects.GRDevice))
                {
                    isSwitch = false;
                }
            }
            else
            {
                if (eobj.EP.EP_EPT == (decimal)EPointTypes.CUE)
                {
                    isSwitch = false;
                }
            }
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.EP.EP_EPT, eobj.EP.EP_EPN, eobj.EP.EP_BN, boxType, isSwitch, false, eobj.EP.EP_PN);

            int index = 0;
            if ((eobj.EP.EP_EPT == 0) && (eobj.EP.EP_EPN == 0))
            {
                robj.GroupName = temp[index++];
            }
            // Notch field order: type, frequency, then bandwidth.
            index++;    //Type not change
            robj.Frequency = Convert.ToDecimal(temp[index++]);
            robj.Bandwidth = Convert.ToDecimal(temp[index++]);
        }
        /// <summary>
        /// Converts an EP pass-filter reply into type and frequency. On a plain endpoint, "2 80"
        /// gives Type 2 and Frequency 80.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPCmd eobj, ref CPassFilterCmd robj, byte did, byte boxType)
        {
            string[] temp = eobj.EP.EP_MSG.Split(' ');
            bool isEObject = eobj.EP.EP_EPT == 0 && eobj.EP.EP_EPN == 0;
            bool isSwitch = true;
            if (isEObject)
            {
                EObjects eo;
                GroupTypes.TryGetValue(temp[0], out eo);
                if ((eo == EObjects.Preset) || (eo == EObjects.GRDevice))
                {
                    isSwitch = false;
                }
            }
            else
            {
                if (eobj.EP.EP_EPT == (decimal)EPointTypes.CUE)
                {
                    isSwitch = false;
                }
            }
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.EP.EP_EPT, eobj.EP.EP_EPN, eobj.EP.EP_BN, boxType, isSwitch, false, eobj.EP.EP_PN);

            int index = 0;
            if ((eobj.EP.EP_EPT == 0) && (eobj.EP.EP_EPN == 0))
            {
                robj.GroupName = temp[index++];
            }
            robj.Type = Convert.ToUInt16(temp[index++]);
            robj.Frequency = Convert.ToDecimal(temp[index++]);
        }
        /// <summary>
        /// Converts an EP PEQ reply; the type word is skipped. On a plain endpoint, "7 250 -3 2"
        /// gives Frequency 250, FilterGain -3 and Bandwidth 2.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPCmd eobj, ref CPeqFilterCmd robj, byte did, byte boxType)
        {
            string[] temp = eobj.EP.EP_MSG.Split(' ');
            bool isEObject = eobj.EP.EP_EPT == 0 && eobj.EP.EP_EPN == 0;
            bool isSwitch = true;
            if (isEObject)
            {
                EObjects eo;
                GroupTypes.TryGetValue(temp[0], out eo);
                if ((eo == EObjects.Preset) || (eo == EObjects.GRDevice))
                {
                    isSwitch = false;
                }
            }
            else
            {
                if (eobj.EP.EP_EPT == (decimal)EPointTypes.CUE)
                {
                    isSwitch = false;
                }
            }
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.EP.EP_EPT, eobj.EP.EP_EPN, eobj.EP.EP_BN, boxType, isSwitch, false, eobj.EP.EP_PN);

            int index = 0;
            if ((eobj.EP.EP_EPT == 0) && (eobj.EP.EP_EPN == 0))
            {
                robj.GroupName = temp[index++];
            }
            // PEQ field order: type, frequency, gain, bandwidth.
            index++;    //Type not change
            robj.Frequency = Convert.ToDecimal(temp[index++]);
            robj.FilterGain = Convert.ToDecimal(temp[index++]);
            robj.Bandwidth = Convert.ToDecimal(temp[index++]);
        }
        /// <summary>
        /// Converts an EP shelving reply into type, frequency and gain. On a plain endpoint, "5
        /// 8000 6" gives Type 5, Frequency 8000 and FilterGain 6.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPCmd eobj, ref CShelvingFilterCmd robj, byte did, byte boxType)
        {
            string[] temp = eobj.EP.EP_MSG.Split(' ');
            bool isEObject = eobj.EP.EP_EPT == 0 && eobj.EP.EP_EPN == 0;
            bool isSwitch = true;
            if (isEObject)
            {
                EObjects eo;
                GroupTypes.TryGetValue(temp[0], out eo);
                if ((eo == EObjects.Preset) || (eo == EObjects.GRDevice))
                {
                    isSwitch = false;
                }
            }
            else
            {
                if (eobj.EP.EP_EPT == (decimal)EPointTypes.CUE)
                {
                    isSwitch = false;
                }
            }
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.EP.EP_EPT, eobj.EP.EP_EPN, eobj.EP.EP_BN, boxType, isSwitch, false, eobj.EP.EP_PN);

            int index = 0;
            if ((eobj.EP.EP_EPT == 0) && (eobj.EP.EP_EPN == 0))
            {
                robj.GroupName = temp[index++];
            }
            robj.Type = Convert.ToUInt16(temp[index++]);
            robj.Frequency = Convert.ToDecimal(temp[index++]);
            robj.FilterGain = Convert.ToDecimal(temp[index++]);
        }
        /// <summary>
        /// The message is the command name. The command type is always CRCerial, whatever the reply
        /// contains.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPCFCmd eobj, ref CRunCommand robj, byte did, byte boxType)
        {
            robj.CommandName = eobj.EPCF.EPCF_MSG;
            robj.CommandType = (byte)(Constants.ERunCommandTypes.CRCerial);
        }
        /// <summary>
        /// Converts an EP reply into a property write. When the endpoint type is 0, the message is
        /// non-empty and GroupTypes is set, the message is split on spaces and commas and its first
        /// word looked up. A known group rewrites the EP fields in place: the endpoint type comes
        /// from the group's object type, and the number becomes 1, so the location and property
        /// lookups address that endpoint. isSwitch comes from GetInputAndFilterCommandState, and
        /// the location lookup gets a false EObject flag.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPCmd eobj, ref CSetValue robj, byte did, byte boxType)
        {
            string[] temp = null;
            bool isSwitch, isEObject;
            isSwitch = GetInputAndFilterCommandState(eobj.EP.EP_EPT, eobj.EP.EP_BN, out isEObject);
            isEObject = false;
            if ((eobj.EP.EP_EPT == 0) && (eobj.EP.EP_MSG != string.Empty) && (GroupTypes != null))
            {
                temp = eobj.EP.EP_MSG.Split(' ', ',');
                var success = GroupTypes.ContainsKey(temp[0]);
                if (success)
                {
                    // This changes eobj itself. Any code that reads the EP fields after this copy
                    // sees the resolved endpoint type and number, not the 0 that arrived.
                    eobj.EP.EP_EPT = ObveBexCommon.GetEPAEndPointTypeFromRoomr((ushort)GroupTypes[temp[0]]);
                    eobj.EP.EP_EPN = 1;
                    // A group that resolves to a CUE endpoint is looked up as non-switch, just
                    // like a CUE endpoint addressed directly.
                    if(eobj.EP.EP_EPT == (decimal)EPointTypes.CUE)
                    {
                        isSwitch = false;
                    }
                }
            }

            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.EP.EP_EPT, eobj.EP.EP_EPN, eobj.EP.EP_BN, boxType, isSwitch, isEObject, eobj.EP.EP_PN);
            robj.PropertyID = ObveBexCommon.GetRoomrPropertyIdFromEPA(eobj.EP.EP_EPT, eobj.EP.EP_BN, eobj.EP.EP_PN);
            robj.PropertyTypeID = ObveBexCommon.GetPropertyTypeIdFromPropertyId(robj.PropertyID);

            // This one property is sent as text of the reply value through GetValueArrayFromString
            // rather than as a float. A value of 41 is sent as 42 and 50 as 49; all other values
            // pass unchanged.
            if (robj.PropertyID == (uint)ERoomrPropertyIds.ISYSTEMOUTPUT_17)
            {
                var tempValue = string.Format("{0}", eobj.EP.EP_PV);
                if (tempValue == "41")
                {
                    tempValue = "42";
                }
                else if (tempValue == "50")
                {
                    tempValue = "49";
                }
                var value = ObveBexCommon.GetValueArrayFromString(tempValue, robj.PropertyTypeID);
                robj.ValueArrayLength = (uint)value.Length;
                robj.ValueArray = value;
            }
            else
            {
                // Every other property is written as a 4-byte float of the reply value, whatever
                // type GetPropertyTypeIdFromPropertyId reports.
                var value = BitConverter.GetBytes(Convert.ToSingle(eobj.EP.EP_PV));
                robj.ValueArrayLength = (uint)value.Length;
                robj.ValueArray = value;
            }

            // GroupName is set only when the group split above ran. It is then the first word even
            // if that word was not found in GroupTypes. GetSPacketForEPCmd may later replace it
            // with the whole message.
            if ((temp != null) && (eobj.EP.EP_MSG != string.Empty))
            {
                robj.GroupName = temp[0];
            }
        }
        /// <summary>
        /// Converts an EPR reply. A group is recognised when the type and number are both 0, using
        /// the whole message as the group name. The value is written as a 4-byte float, and the raw
        /// message is kept in Message.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPRCmd eobj, ref CSetValue robj, byte did, byte boxType)
        {
            bool isEObject = eobj.EPR.EPR_EPT == 0 && eobj.EPR.EPR_EPN == 0;
            bool isSwitch = true;
            if (isEObject)
            {
                EObjects eo;
                GroupTypes.TryGetValue(eobj.EPR.EPR_MSG, out eo);
                if ((eo == EObjects.Preset) || (eo == EObjects.GRDevice))
                {
                    isSwitch = false;
                }
            }
            else
            {
                if (eobj.EPR.EPR_EPT == (decimal)EPointTypes.CUE)
                {
                    isSwitch = false;
                }
            }
            
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.EPR.EPR_EPT, eobj.EPR.EPR_EPN, eobj.EPR.EPR_BN, boxType, isSwitch, false, eobj.EPR.EPR_PN);
            robj.PropertyID = ObveBexCommon.GetRoomrPropertyIdFromEPA(eobj.EPR.EPR_EPT, eobj.EPR.EPR_BN, eobj.EPR.EPR_PN);
            robj.PropertyTypeID = ObveBexCommon.GetPropertyTypeIdFromPropertyId(robj.PropertyID);

            var value = BitConverter.GetBytes(Convert.ToSingle(eobj.EPR.EPR_PV));
            robj.ValueArrayLength = (uint)value.Length;
            robj.ValueArray = value;
            robj.Message = eobj.EPR.EPR_MSG;
        }
        /// <summary>
        /// FILTER layout for a crossover: an optional group name, then type, frequency, slope,
        /// subtype and enable. The location lookup uses the filter number FN in the block position,
        /// true as the EObject flag and 0 as the property. On a plain endpoint, "2 100 12 1 1"
        /// gives Type 2, Frequency 100, Slope 12, FilterSubType 1 and Enable 1.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CFILTERCmd eobj, ref CCrossoverFilterCmd robj, byte did, byte boxType)
        {
            // Splitting on NUL as well as space keeps a leftover terminator character out of the
            // words.
            string[] temp = eobj.FILTER.FILTER_MSG.Split(' ','\0');
            bool isEObject = eobj.FILTER.FILTER_EPT == 0 && eobj.FILTER.FILTER_EPN == 0;
            bool isSwitch = true;
            if (isEObject)
            {
                EObjects eo;
                GroupTypes.TryGetValue(temp[0], out eo);
                if ((eo == EObjects.Preset) || (eo == EObjects.GRDevice))
                {
                    isSwitch = false;
                }
            }
            else
            {
                if (eobj.FILTER.FILTER_EPT == (decimal)EPointTypes.CUE)
                {
                    isSwitch = false;
                }
            }
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.FILTER.FILTER_EPT, eobj.FILTER.FILTER_EPN, eobj.FILTER.FILTER_FN, boxType, isSwitch, true, 0);

            int index = 0;
            if (isEObject)
            {
                robj.GroupName = temp[index++];
            }
            robj.Type = Convert.ToUInt16(temp[index++]);
            robj.Frequency = Convert.ToDecimal(temp[index++]);
            robj.Slope = Convert.ToDecimal(temp[index++]);
            // The subtype goes through decimal first, so decimal text is accepted. It is then
            // rounded to the nearest whole number, with ties to even, when narrowed to ushort.
            robj.FilterSubType = Convert.ToUInt16(Convert.ToDecimal(temp[index++]));
            // Enable is the fifth field after any group name. It must be text for a number from 0
            // to 255, or Convert.ToByte throws.
            robj.Enable = Convert.ToByte(temp[index++]);
        }
        /// <summary>
        /// From a FILTER horn reply, only frequency and enable are taken; the type, slope and
        /// subtype positions are skipped. On a plain endpoint, "9 1500 0 0 1" gives Frequency 1500
        /// and Enable 1.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CFILTERCmd eobj, ref CHornFilterCmd robj, byte did, byte boxType)
        {
            string[] temp = eobj.FILTER.FILTER_MSG.Split(' ','\0');
            bool isEObject = eobj.FILTER.FILTER_EPT == 0 && eobj.FILTER.FILTER_EPN == 0;
            bool isSwitch = true;
            if (isEObject)
            {
                EObjects eo;
                GroupTypes.TryGetValue(temp[0], out eo);
                if ((eo == EObjects.Preset) || (eo == EObjects.GRDevice))
                {
                    isSwitch = false;
                }
            }
            else
            {
                if (eobj.FILTER.FILTER_EPT == (decimal)EPointTypes.CUE)
                {
                    isSwitch = false;
                }
            }
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.FILTER.FILTER_EPT, eobj.FILTER.FILTER_EPN, eobj.FILTER.FILTER_FN, boxType, isSwitch, true, 0);

            int index = 0;
            if (isEObject)
            {
                robj.GroupName = temp[index++];
            }
            index++;    //Type not change
            robj.Frequency = Convert.ToDecimal(temp[index++]);
            index++;    //Slope not change
            index++;    //SubType not change
            robj.Enable = Convert.ToByte(temp[index++]);
        }
        /// <summary>
        /// From a FILTER notch reply, frequency, bandwidth and enable are read, skipping type and
        /// slope. On a plain endpoint, "6 400 0 3 1" gives Frequency 400, Bandwidth 3 and Enable 1.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CFILTERCmd eobj, ref CNotchFilterCmd robj, byte did, byte boxType)
        {
            string[] temp = eobj.FILTER.FILTER_MSG.Split(' ','\0');
            bool isEObject = eobj.FILTER.FILTER_EPT == 0 && eobj.FILTER.FILTER_EPN == 0;
            bool isSwitch = true;
            if (isEObject)
            {
                EObjects eo;
                GroupTypes.TryGetValue(temp[0], out eo);
                if ((eo == EObjects.Preset) || (eo == EObjects.GRDevice))
                {
                    isSwitch = false;
                }
            }
            else
            {
                if (eobj.FILTER.FILTER_EPT == (decimal)EPointTypes.CUE)
                {
                    isSwitch = false;
                }
            }
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.FILTER.FILTER_EPT, eobj.FILTER.FILTER_EPN, eobj.FILTER.FILTER_FN, boxType, isSwitch, true, 0);

            int index = 0;
            if (isEObject)
            {
                robj.GroupName = temp[index++];
            }
            index++;    //Type not change
            robj.Frequency = Convert.ToDecimal(temp[index++]);
            index++;    //Slope not change
            robj.Bandwidth = Convert.ToDecimal(temp[index++]);
            robj.Enable = Convert.ToByte(temp[index++]);
        }
        /// <summary>
        /// From a FILTER pass reply, type, frequency and enable are read, skipping slope and
        /// subtype. On a plain endpoint, "1 60 0 0 0" gives Type 1, Frequency 60 and Enable 0.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CFILTERCmd eobj, ref CPassFilterCmd robj, byte did, byte boxType)
        {
            string[] temp = eobj.FILTER.FILTER_MSG.Split(' ','\0');
            bool isEObject = eobj.FILTER.FILTER_EPT == 0 && eobj.FILTER.FILTER_EPN == 0;
            bool isSwitch = true;
            if (isEObject)
            {
                EObjects eo;
                GroupTypes.TryGetValue(temp[0], out eo);
                if ((eo == EObjects.Preset) || (eo == EObjects.GRDevice))
                {
                    isSwitch = false;
                }
            }
            else
            {
                if (eobj.FILTER.FILTER_EPT == (decimal)EPointTypes.CUE)
                {
                    isSwitch = false;
                }
            }
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.FILTER.FILTER_EPT, eobj.FILTER.FILTER_EPN,  eobj.FILTER.FILTER_FN, boxType, isSwitch, true, 0);

            int index = 0;
            if (isEObject)
            {
                robj.GroupName = temp[index++];
            }
            robj.Type = Convert.ToUInt16(temp[index++]);
            robj.Frequency = Convert.ToDecimal(temp[index++]);
            index++;    //Slope not change
            index++;    //SubType not change
            robj.Enable = Convert.ToByte(temp[index++]);
        }
        /// <summary>
        /// From a FILTER PEQ reply, the type is skipped and frequency, gain, bandwidth and enable
        /// are read in that order. On a plain endpoint, "7 1000 -6 2 1" gives Frequency 1000,
        /// FilterGain -6, Bandwidth 2 and Enable 1.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CFILTERCmd eobj, ref CPeqFilterCmd robj, byte did, byte boxType)
        {
            string[] temp = eobj.FILTER.FILTER_MSG.Split(' ','\0');
            bool isEObject = eobj.FILTER.FILTER_EPT == 0 && eobj.FILTER.FILTER_EPN == 0;
            bool isSwitch = true;
            if (isEObject)
            {
                EObjects eo;
                GroupTypes.TryGetValue(temp[0], out eo);
                if ((eo == EObjects.Preset) || (eo == EObjects.GRDevice))
                {
                    isSwitch = false;
                }
            }
            else
            {
                if (eobj.FILTER.FILTER_EPT == (decimal)EPointTypes.CUE)
                {
                    isSwitch = false;
                }
            }
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.FILTER.FILTER_EPT, eobj.FILTER.FILTER_EPN, eobj.FILTER.FILTER_FN, boxType, isSwitch, true, 0);
            int index = 0;
            if (isEObject)
            {
                robj.GroupName = temp[index++];
            }
            index++;    //Type not change
            robj.Frequency = Convert.ToDecimal(temp[index++]);
            robj.FilterGain = Convert.ToDecimal(temp[index++]);
            robj.Bandwidth = Convert.ToDecimal(temp[index++]);
            robj.Enable = Convert.ToByte(temp[index++]);
        }
        /// <summary>
        /// From a FILTER shelving reply, type, frequency and gain are read, the next field is
        /// skipped, and enable is read last. On a plain endpoint, "5 100 4 0 1" gives Type 5,
        /// Frequency 100, FilterGain 4 and Enable 1.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CFILTERCmd eobj, ref CShelvingFilterCmd robj, byte did, byte boxType)
        {
            string[] temp = eobj.FILTER.FILTER_MSG.Split(' ','\0');
            bool isEObject = eobj.FILTER.FILTER_EPT == 0 && eobj.FILTER.FILTER_EPN == 0;
            bool isSwitch = true;
            if (isEObject)
            {
                EObjects eo;
                GroupTypes.TryGetValue(temp[0], out eo);
                if ((eo == EObjects.Preset) || (eo == EObjects.GRDevice))
                {
                    isSwitch = false;
                }
            }
            else
            {
                if (eobj.FILTER.FILTER_EPT == (decimal)EPointTypes.CUE)
                {
                    isSwitch = false;
                }
            }
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.FILTER.FILTER_EPT, eobj.FILTER.FILTER_EPN, eobj.FILTER.FILTER_FN, boxType, isSwitch, true, 0);

            int index = 0;
            if (isEObject)
            {
                robj.GroupName = temp[index++];
            }
            robj.Type = Convert.ToUInt16(temp[index++]);
            robj.Frequency = Convert.ToDecimal(temp[index++]);
            robj.FilterGain = Convert.ToDecimal(temp[index++]);
            // The field after gain is not read; only its position is consumed, so enable is taken
            // from the fifth word.
            index++;
            robj.Enable = Convert.ToByte(temp[index++]);
        }
        /// <summary>
        /// A FILTER clear reply sets only the location and, when group-addressed, the group name.
        /// The remaining words are not read.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CFILTERCmd eobj, ref CClearFilter robj, byte did, byte boxType)
        {
            string[] temp = eobj.FILTER.FILTER_MSG.Split(' ', '\0');
            bool isEObject = eobj.FILTER.FILTER_EPT == 0 && eobj.FILTER.FILTER_EPN == 0;
            bool isSwitch = true;
            if (isEObject)
            {
                EObjects eo;
                GroupTypes.TryGetValue(temp[0], out eo);
                if ((eo == EObjects.Preset) || (eo == EObjects.GRDevice))
                {
                    isSwitch = false;
                }
            }
            else
            {
                if (eobj.FILTER.FILTER_EPT == (decimal)EPointTypes.CUE)
                {
                    isSwitch = false;
                }
            }
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.FILTER.FILTER_EPT, eobj.FILTER.FILTER_EPN, eobj.FILTER.FILTER_FN, boxType, isSwitch, true, 0);

            int index = 0;
            if (isEObject)
            {
                robj.GroupName = temp[index++];
            }
        }
        private static void CopyEPACmdToRoomRCmd(CGPCmd eobj, ref CDanteGlobalPortCmd robj, byte did, byte boxType)
        {
            // The GP endpoint number becomes the command's ID, converted to uint, so a negative
            // value throws.
            robj.ID = Convert.ToUInt32(eobj.GP.GP_EN);
            robj.Message = eobj.GP.GP_MSG;
        }
        private static void CopyEPACmdToRoomRCmd(CGPIOATUCmd eobj, ref CRunCommand robj, byte did, byte boxType)
        {
            // GPIOATU replies are reported as a serial run command named by the message, the same
            // way MTCF and EPCF replies are.
            robj.CommandName = eobj.GPIOATU.GPIOATU_MSG;
            robj.CommandType = (byte)(Constants.ERunCommandTypes.CRCerial);
        }
        /// <summary>
        /// Connector, pin number and pin state are each narrowed to a byte, so any value above 255
        /// throws into the caller's catch.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CGPIOCmd eobj, ref CGpioOutputPinUpdate robj, byte did, byte boxType)
        {
            robj.OutputConnector = Convert.ToByte(eobj.GPIO.GPIO_OPC);
            robj.OutputPinNumber = Convert.ToByte(eobj.GPIO.GPIO_OPN);
            robj.OutputPinState = Convert.ToByte(eobj.GPIO.GPIO_OPS);
            robj.Message = eobj.GPIO.GPIO_MSG;
        }
        private static void CopyEPACmdToRoomRCmd(CHEARTBEATCmd eobj, ref CHeartBeat robj, byte did, byte boxType)
        {
            // The heartbeat's box number becomes the ID, and the message is passed through.
            robj.ID = Convert.ToUInt32(eobj.HEARTBEAT.HEARTBEAT_BXN);
            robj.Message = eobj.HEARTBEAT.HEARTBEAT_MSG;
        }
        /// <summary>
        /// Converts a single-meter LEVEL reply. Enable is 1 only when TOV is above 1, so a TOV of 0
        /// or 1 disables and a TOV of 5 enables. The location lookup uses block and property 0, and
        /// LV becomes the meter's Gain.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CLEVELCmd eobj, ref CMeterCmd robj, byte did, byte boxType)
        {
            robj.Count = 1;
            robj.Enable = (eobj.LEVEL.LEVEL_TOV <= 1) ? (byte)0 : (byte)1;
            robj.Message = eobj.LEVEL.LEVEL_MSG;

            robj.Meter = new CMeter[1];
            robj.Meter[0] = new CMeter();

            bool toIgnore;
            // The location lookup receives the helper's switch result and a false EObject flag.
            bool isSwitch = GetInputAndFilterCommandState(eobj.LEVEL.LEVEL_EPT, 0, out toIgnore);
            toIgnore = false;

            robj.Meter[0].LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.LEVEL.LEVEL_EPT, eobj.LEVEL.LEVEL_EPN, 0, boxType, isSwitch, toIgnore, 0);

            robj.Meter[0].MeterType = Convert.ToByte(eobj.LEVEL.LEVEL_MT);
            robj.Meter[0].Gain = Convert.ToDecimal(eobj.LEVEL.LEVEL_LV);
        }
        /// <summary>
        /// NLQ sets how many meters to create. Each meter gets the same location (built from BXN
        /// rather than did) and the same type and value, because nothing in the loop depends on i.
        /// NLQ 3 yields three identical meters; NLQ 0 yields an empty array.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CLEVELQUERYCmd eobj, ref CMeterCmd robj, byte did, byte boxType)
        {
            robj.Count = Convert.ToByte(eobj.LEVELQUERY.LEVELQUERY_NLQ);

            var meter = new CMeter[robj.Count];
            var isSwitch = true;
            if (eobj.LEVELQUERY.LEVELQUERY_EPT == (decimal)EPointTypes.CUE)
            {
                isSwitch = false;
            }

            for (int i = 0; i < robj.Count; i++)
            {
                meter[i] = new CMeter();
                meter[i].LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(eobj.LEVELQUERY.LEVELQUERY_BXN, eobj.LEVELQUERY.LEVELQUERY_EPT, eobj.LEVELQUERY.LEVELQUERY_EPN, 0, boxType, isSwitch, false, 0);
                meter[i].MeterType = Convert.ToByte(eobj.LEVELQUERY.LEVELQUERY_MT);
                meter[i].Gain = Convert.ToDecimal(eobj.LEVELQUERY.LEVELQUERY_MV);
            }
            robj.Meter = meter;
        }
        /// <summary>
        /// Builds one presence entry per digit. The first space-separated word holds the RX
        /// channels and the second the BX channels, one digit each. For "101 01" there are five
        /// entries: RX1=1, RX2=0, RX3=1, BX1=0 and BX2=1, with IDs 0, 1, 2, 0, 1. A message with
        /// fewer than two words throws on temp[1].
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CLEVELPRESENTCmd eobj, ref CAudioPresenceCmd robj, byte did, byte boxType)
        {
            string[] temp = eobj.LEVELPRESENT.LEVELPRESENT_MSG.Split(' ');
            // The array is sized from both words' lengths, so total always stays within its
            // bounds.
            robj.AudioPresence = new CAudioPresence[(temp[0].Length + temp[1].Length)];
            ushort total = 0;

            for (ushort i = 0; i < temp[0].Length; i++)
            {
                robj.AudioPresence[total] = new CAudioPresence();
                robj.AudioPresence[total].ID = i;
                // RX endpoints are numbered from 1 and looked up as switch endpoints, while ID
                // restarts at 0 in each group.
                robj.AudioPresence[total].LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, (decimal)EPointTypes.RX, (ushort)(i + 1), 0, boxType, true, false, 0);
                string tempValue = string.Format("{0}", temp[0][i]);
                // Each digit is converted on its own, so a non-digit character throws and fails
                // the whole reply.
                robj.AudioPresence[total].PresenceValue = Convert.ToByte(tempValue);
                total++;
            }

            for (ushort i = 0; i < temp[1].Length; i++)
            {
                robj.AudioPresence[total] = new CAudioPresence();
                robj.AudioPresence[total].ID = i;
                // BX entries are looked up with isSwitch false, unlike the RX entries above.
                robj.AudioPresence[total].LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, (decimal)EPointTypes.BX, (ushort)(i + 1), 0, boxType, false, false, 0);
                string tempValue = string.Format("{0}", temp[1][i]);
                robj.AudioPresence[total].PresenceValue = Convert.ToByte(tempValue);
                total++;
            }

            robj.Enable = 1;
        }
        /// <summary>
        /// Reads a meter table reply made of a count and one hex string, with two hex characters
        /// per meter. "2 0AFF" gives two meters, with gains 10 and -1. Each meter's endpoint comes
        /// from its position in MeterTableTranslation's order, not from the message.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CLEVELTABLECmd eobj, ref CMeterCmd robj, byte did, byte boxType)
        {
            int index = 0;
            MeterTableTranslation meterTableTranslation = new MeterTableTranslation();
            string[] temp = eobj.LEVELTABLE.LEVELTABLE_MSG.Split(' ');
            robj.Enable = 1;
            robj.Message = eobj.LEVELTABLE.LEVELTABLE_MSG;
            robj.Count = Convert.ToByte(temp[0]);
            robj.Meter = new CMeter[robj.Count];

            for (int i = 0; i < robj.Meter.Length; i++)
            {
                // The 1-based position i+1 is passed to MeterTableTranslation. The second, third
                // and fourth items of its tuple are used as endpoint type, endpoint number and
                // meter type.
                var result = meterTableTranslation.GetEPInfoFromOrder(i + 1);

                bool isSwitch = true;
                if (result.Item2 == (decimal)EPointTypes.CUE)
                {
                    isSwitch = false;
                }

                robj.Meter[i] = new CMeter();
                robj.Meter[i].LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, result.Item2, result.Item3, 0, boxType, isSwitch, false, 0);
                robj.Meter[i].MeterType = result.Item4;
                string tempValue = temp[1].Substring(index, 2);
                // Each pair is parsed as a signed byte, so "FF" gives -1 and "7F" gives 127. The
                // hex string must hold at least twice as many characters as the count, or
                // Substring throws.
                robj.Meter[i].Gain = sbyte.Parse(tempValue, System.Globalization.NumberStyles.HexNumber);

                // index moves by two characters per meter, keeping the hex pairs aligned with the
                // meter order.
                index += 2;
            }
        }
        private static void CopyEPACmdToRoomRCmd(CLOADSTATCmd eobj, ref CFirmwareUpgradeStatus robj, byte did, byte boxType)
        {
            // The message is the percentage as text. Convert.ToByte rejects values outside 0–255,
            // and text that is not a number throws.
            robj.PercentComplete = Convert.ToByte(eobj.LOADSTAT.LOADSTAT_MSG);
        }
        private static void CopyEPACmdToRoomRCmd(CMCCFCmd eobj, ref CRunCommand robj, byte did, byte boxType)
        {
            robj.CommandName = eobj.MCCF.MCCF_MSG;
            // MCCF replies are reported as a local run command, while MTCF, EPCF and GPIOATU
            // replies are reported as CRCerial.
            robj.CommandType = (byte)Constants.ERunCommandTypes.CLocal;
        }
        /// <summary>
        /// Converts a single-meter METER reply. Enable follows the same TOV rule as LEVEL, but no
        /// gain is set, because the METER reply carries no level here.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CMETERCmd eobj, ref CMeterCmd robj, byte did, byte boxType)
        {
            robj.Count = 1;
            robj.Enable = (eobj.METER.METER_TOV <= 1) ? (byte)0 : (byte)1;
            robj.Message = eobj.METER.METER_MSG;

            robj.Meter = new CMeter[1];
            robj.Meter[0] = new CMeter();

            bool toIgnore;
            bool isSwitch = GetInputAndFilterCommandState(eobj.METER.METER_EPT, 0, out toIgnore);
            toIgnore = false;

            robj.Meter[0].LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.METER.METER_EPT, eobj.METER.METER_EPN, 0, boxType, isSwitch, toIgnore, 0);
            robj.Meter[0].MeterType = Convert.ToByte(eobj.METER.METER_MT);
        }
        private static void CopyEPACmdToRoomRCmd(CMETERPRESENTCmd eobj, ref CAudioPresenceCmd robj, byte did, byte boxType)
        {
            // Only enable and message are filled; no per-channel presence entries are created from
            // a METERPRESENT reply.
            robj.Enable = (eobj.METERPRESENT.METERPRESENT_TOV > 1) ? (byte)1 : (byte)0;
            robj.Message = eobj.METERPRESENT.METERPRESENT_MSG;
        }
        private static void CopyEPACmdToRoomRCmd(CMETERTABLECmd eobj, ref CMeterCmd robj, byte did, byte boxType)
        {
            // A METERTABLE reply is reported with Count 0 and no meter entries; only enable and
            // message are carried.
            robj.Count = 0;
            robj.Enable = (byte)((eobj.METERTABLE.METERTABLE_TOV > 1) ? 1 : 0);
            robj.Message = eobj.METERTABLE.METERTABLE_MSG;
        }
        private static void CopyEPACmdToRoomRCmd(CMTCFCmd eobj, ref CRunCommand robj, byte did, byte boxType)
        {
            robj.CommandName = eobj.MTCF.MTCF_MSG;
            robj.CommandType = (byte)Constants.ERunCommandTypes.CRCerial;
        }
        /// <summary>
        /// Converts a matrix crosspoint reply. The input channel type comes from MTX_EPTI with the
        /// input flag true, and the output channel type from MTX_EPTO with false. Both are turned
        /// into routable types, and Kernel then maps the endpoint numbers to logical channel IDs in
        /// the system room.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CMTXCmd eobj, ref CMatrixCmd robj, byte did, byte boxType)
        {
            robj.Crosspoint.InputRoutableType = ObveBexCommon.ConvertEObjectToRoutableType(ObveBexCommon.GetRoomrChannelTypeFromEPA(eobj.MTX.MTX_EPTI, true));
            robj.Crosspoint.InputChannelID = ObveBexCommon.GetRoomrLogicalChannelFromEPA(Kernel.SystemRoom, robj.Crosspoint.InputRoutableType, Convert.ToUInt32(eobj.MTX.MTX_EPNI), Kernel);
            robj.Crosspoint.OutputRoutableType = ObveBexCommon.ConvertEObjectToRoutableType(ObveBexCommon.GetRoomrChannelTypeFromEPA(eobj.MTX.MTX_EPTO, false));
            robj.Crosspoint.OutputChannelID = ObveBexCommon.GetRoomrLogicalChannelFromEPA(Kernel.SystemRoom, robj.Crosspoint.OutputRoutableType, Convert.ToUInt32(eobj.MTX.MTX_EPNO), Kernel);

            // The crosspoint code is cast to ushort before being mapped, so any fractional part is
            // dropped.
            robj.Crosspoint.CrosspointType = GetCrosspointType((ushort)eobj.MTX.MTX_CPAT);
            robj.Crosspoint.Attenuation = Convert.ToDecimal(eobj.MTX.MTX_CPAV);
            robj.Message = eobj.MTX.MTX_MSG;

            // Group names are chosen by which side is zero. If only the input type and number are
            // zero, the message is the input group; if only the output pair is zero, it is the
            // output group. When all four are zero, a message such as "A|B" gives input group A
            // and output group B. A mixed case, such as a zero type with a nonzero number, sets no
            // group name.
            if ((eobj.MTX.MTX_EPTI == 0) && (eobj.MTX.MTX_EPNI == 0) && (eobj.MTX.MTX_EPTO != 0) && (eobj.MTX.MTX_EPNO != 0))
            {
                robj.InputGroupName = eobj.MTX.MTX_MSG;
            }
            else if ((eobj.MTX.MTX_EPTI != 0) && (eobj.MTX.MTX_EPNI != 0) && (eobj.MTX.MTX_EPTO == 0) && (eobj.MTX.MTX_EPNO == 0))
            {
                robj.OutputGroupName = eobj.MTX.MTX_MSG;
            }
            else if ((eobj.MTX.MTX_EPTI == 0) && (eobj.MTX.MTX_EPNI == 0) && (eobj.MTX.MTX_EPTO == 0) && (eobj.MTX.MTX_EPNO == 0))
            {
                // Without a '|', IndexOf returns -1 and Substring throws, so GetSPacketForMTXCmd
                // returns false.
                var index = eobj.MTX.MTX_MSG.IndexOf('|');
                robj.InputGroupName = eobj.MTX.MTX_MSG.Substring(0, index);
                robj.OutputGroupName = eobj.MTX.MTX_MSG.Substring(index + 1);

            }
        }
        private static void CopyEPACmdToRoomRCmd(CRESETCmd eobj, ref CSystemReset robj, byte did, byte boxType)
        {
            // The box number becomes the reset's ID through Convert.ToUInt32, and the message is
            // passed through.
            robj.ID = Convert.ToUInt32(eobj.RESET.RESET_BXN);
            robj.Message = eobj.RESET.RESET_MSG;
        }
        private static void CopyEPACmdToRoomRCmd(CSHUTDOWNCmd eobj, ref CSystemShutdown robj, byte did, byte boxType)
        {
            // The shutdown ID is copied directly, without conversion.
            robj.ID = eobj.SHUTDOWN.ID;
            robj.Message = eobj.SHUTDOWN.SHUTDOWN_MSG;
        }
        private static void CopyEPACmdToRoomRCmd(CUPLOADCmd eobj, ref CFirmwareUpdate robj, byte did, byte boxType)
        {
            // FT 1 is reported as application firmware, and every other file type value as kernel
            // firmware.
            if (eobj.UPLOAD.UPLOAD_FT == 1)
            {
                robj.FirmwareType = (ushort)EFirmwareType.FIRMWARETYPE_APPLICATION;
            }
            else
            {
                robj.FirmwareType = (ushort)EFirmwareType.FIRMWARETYPE_KERNEL;
            }
            robj.Name = eobj.UPLOAD.UPLOAD_MSG;
        }
        private static void CopyEPACmdToRoomRCmd(CUPLOADCmd eobj, ref CGetLiveValues robj, byte did, byte boxType)
        {
            robj.Name = eobj.UPLOAD.UPLOAD_MSG;
        }
        private static void CopyEPACmdToRoomRCmd(CUPLOADCmd eobj, ref CGetLog robj, byte did, byte boxType)
        {
            // The message fills both Name and Message of the log request.
            robj.Message = robj.Name = eobj.UPLOAD.UPLOAD_MSG;
        }
        private static void CopyEPACmdToRoomRCmd(CUPLOADCmd eobj, ref CGetSystemFileCmd robj, byte did, byte boxType)
        {
            robj.BinaryFilename = eobj.UPLOAD.UPLOAD_MSG;
        }
        private static void CopyEPACmdToRoomRCmd(CUPLOADCmd eobj, ref CTransferFile robj, byte did, byte boxType)
        {
            // For an upload transfer, the message is both Message and Name, and the file type is
            // narrowed to a byte.
            robj.Message = eobj.UPLOAD.UPLOAD_MSG;
            robj.Name = eobj.UPLOAD.UPLOAD_MSG;
            robj.FileType = Convert.ToByte(eobj.UPLOAD.UPLOAD_FT);
        }
        /// <summary>
        /// Builds a one-entry device table from a VBOXTABLE reply. BT is narrowed to ushort for the
        /// device type, and BL is converted to text for the name. It writes slot 0 of the VTable's
        /// device array without creating the array, so if that array is absent or empty the
        /// assignment throws and the caller returns false.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CVBOXTABLECmd eobj, ref CVTableCmd robj, byte did, byte boxType)
        {
            CVTableDevice device = new CVTableDevice();
            device.DeviceType = Convert.ToUInt16(eobj.VBOXTABLE.VBOXTABLE_BT);
            device.Name = Convert.ToString(eobj.VBOXTABLE.VBOXTABLE_BL);
            robj.VTable.Count = 1;
            robj.VTable.VTableDevice[0] = device;
        }
        private static void CopyEPACmdToRoomRCmd(CVERSIONCmd eobj, ref CVersionCmd robj, byte did, byte boxType)
        {
            // Box number, device type and type number are narrowed to uint, ushort and byte. A
            // value outside a target's range throws.
            robj.DeviceID = Convert.ToUInt32(eobj.VERSION.VERSION_BXN);
            robj.DeviceType = Convert.ToUInt16(eobj.VERSION.VERSION_DT);
            robj.DeviceTypeNumber = Convert.ToByte(eobj.VERSION.VERSION_DTN);
            robj.VersionString = eobj.VERSION.VERSION_MSG;
        }
        /// <summary>
        /// Like most builders below: SetPacketData loads the SPacket into a RoomR command object,
        /// and ObveBexCommon.CopyRoomRCmdToEPACmd fills the EPA command. GetEPACommandPayload
        /// renders that command's text, and CommPacketStructure.GetDataStream frames it with the
        /// command and packet types. Any exception leaves epaPacket null and returns false. Audio
        /// presence is sent as METERPRESENT with packet type CMD.
        /// </summary>
        private static bool GetEPAForAudioPresence(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CAudioPresenceCmd robj = new CAudioPresenceCmd();
                robj.SetPacketData(roomrPacket);
                CMETERPRESENTCmd eobj = new CMETERPRESENTCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.METERPRESENTCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// A clear-filter request goes out as a FILTER command with packet type CMD. The reply is
        /// recognised as a clear only when its filter type word resolves to None.
        /// </summary>
        private static bool GetEPAForClearFilter(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CClearFilter robj = new CClearFilter();
                robj.SetPacketData(roomrPacket);
                CFILTERCmd eobj = new CFILTERCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.FILTERCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Matrix clearing is sent as CLRMATRIX with packet type CMD.
        /// </summary>
        private static bool GetEPAForClearMatrix(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CClearMatrix robj = new CClearMatrix();
                robj.SetPacketData(roomrPacket);
                CCLRMATRIXCmd eobj = new CCLRMATRIXCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.CLRMATRIXCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Connect becomes an AUTHENTICATION command. Unlike most commands here, its packet type is
        /// CommandStatus.
        /// </summary>
        private static bool GetEPAForConnect(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CConnect robj = new CConnect();
                robj.SetPacketData(roomrPacket);
                CAUTHENTICATIONCmd eobj = new CAUTHENTICATIONCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.AUTHENTICATIONCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.CommandStatus;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// All filter kinds share the FILTER command with packet type CMD. In the reply direction,
        /// GetSPacketForFILTERCmd tells them apart again by the filter type word in the message.
        /// </summary>
        private static bool GetEPAForCrossoverFilterCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CCrossoverFilterCmd robj = new CCrossoverFilterCmd();
                robj.SetPacketData(roomrPacket);
                CFILTERCmd eobj = new CFILTERCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.FILTERCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Global port commands go out as GP with packet type DirectAccess.
        /// </summary>
        private static bool GetEPAForDanteGlobalPortCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CDanteGlobalPortCmd robj = new CDanteGlobalPortCmd();
                robj.SetPacketData(roomrPacket);
                CGPCmd eobj = new CGPCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.GPCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.DirectAccess;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// File deletion is sent as DELFILE with packet type CommandStatus.
        /// </summary>
        private static bool GetEPAForDeleteFiles(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CDeleteFiles robj = new CDeleteFiles();
                robj.SetPacketData(roomrPacket);
                CDELFILECmd eobj = new CDELFILECmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.DELFILECmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.CommandStatus;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Disconnect has no EPA form, so it always fails with a null packet.
        /// </summary>
        private static bool GetEPAForDisconnect(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            epaPacket = null;
            return false;
        }
        /// <summary>
        /// Discovery is sent as DISCOVERY with packet type CommandStatus, like Connect and
        /// DeleteFiles.
        /// </summary>
        private static bool GetEPAForDiscovery(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CDiscovery robj = new CDiscovery();
                robj.SetPacketData(roomrPacket);
                CDISCOVERYCmd eobj = new CDISCOVERYCmd();
                
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.DISCOVERYCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.CommandStatus;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Firmware updates are sent as a DNLOAD command with packet type DirectAccess; here did is
        /// handed to the copy as its first argument. The reply comes back through
        /// GetSPacketForDNLOADCmd and is recognised by a firmware file type.
        /// </summary>
        private static bool GetEPAForFirmwareUpdate(C1Packet.SPacket roomrPacket, out byte[] epaPacket, byte did)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CFirmwareUpdate robj = new CFirmwareUpdate();
                robj.SetPacketData(roomrPacket);
                CDNLOADCmd eobj = new CDNLOADCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(did, robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.DNLOADCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.DirectAccess;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Upgrade status is sent as LOADSTAT with packet type DirectAccess, and did is passed to
        /// the copy.
        /// </summary>
        private static bool GetEPAForFirmwareUpgradeStatus(C1Packet.SPacket roomrPacket, out byte[] epaPacket, byte did)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CFirmwareUpgradeStatus robj = new CFirmwareUpgradeStatus();
                robj.SetPacketData(roomrPacket);
                CLOADSTATCmd eobj = new CLOADSTATCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(did, robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.LOADSTATCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.DirectAccess;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Live values are requested with UPLOAD and packet type DirectAccess. Their reply is
        /// recognised by the Live file type.
        /// </summary>
        private static bool GetEPAForGetLiveValues(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CGetLiveValues robj = new CGetLiveValues();
                robj.SetPacketData(roomrPacket);
                CUPLOADCmd eobj = new CUPLOADCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.UPLOADCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.DirectAccess;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Log retrieval also uses UPLOAD with packet type DirectAccess, and did is passed on. The
        /// reply comes back as a CGetLog when its file type is Syslog.
        /// </summary>
        private static bool GetEPAForGetLog(C1Packet.SPacket roomrPacket, out byte[] epaPacket, byte did)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CGetLog robj = new CGetLog();
                robj.SetPacketData(roomrPacket);
                CUPLOADCmd eobj = new CUPLOADCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(did, robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.UPLOADCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.DirectAccess;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Gets are sent with packet type DirectAccess, and the command type is taken from
        /// GetGetValuePayloadFomPacket. Unlike the set path, an empty payload is still framed here,
        /// with the command type left 0.
        /// </summary>
        private static bool GetEPAForGetValue(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;

            try
            {
                var cmdPayload = string.Empty;
                CGetValue robj = new CGetValue();
                robj.SetPacketData(roomrPacket);
                byte commandType = 0;
                cmdPayload = GetGetValuePayloadFomPacket(robj, ref commandType);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = commandType;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.DirectAccess;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();

            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// GPIO output updates are sent as GPIO with packet type DirectAccess, and did is passed to
        /// the copy.
        /// </summary>
        private static bool GetEPAForGpioOutputPinUpdate(C1Packet.SPacket roomrPacket, out byte[] epaPacket, byte did)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CGpioOutputPinUpdate robj = new CGpioOutputPinUpdate();
                robj.SetPacketData(roomrPacket);
                CGPIOCmd eobj = new CGPIOCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(did, robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.GPIOCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.DirectAccess;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Heartbeats are sent as HEARTBEAT with packet type CMD.
        /// </summary>
        private static bool GetEPAForHeartBeat(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CHeartBeat robj = new CHeartBeat();
                robj.SetPacketData(roomrPacket);
                CHEARTBEATCmd eobj = new CHEARTBEATCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.HEARTBEATCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        private static bool GetEPAForHornFilterCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CHornFilterCmd robj = new CHornFilterCmd();
                robj.SetPacketData(roomrPacket);
                CFILTERCmd eobj = new CFILTERCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.FILTERCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Macro delays become a WAIT command with packet type DirectAccess.
        /// </summary>
        private static bool GetEPAForMacroDelay(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CMacroDelay robj = new CMacroDelay();
                robj.SetPacketData(roomrPacket);
                CWAITCmd eobj = new CWAITCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.WAITCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.DirectAccess;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Matrix commands are sent as MTX. Their channel IDs are translated through Kernel and its
        /// system room.
        /// </summary>
        private static bool GetEPAForMatrixCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CMatrixCmd robj = new CMatrixCmd();
                robj.SetPacketData(roomrPacket);
                CMTXCmd eobj = new CMTXCmd();
                // This copy takes the system room and Kernel for channel translation, so Kernel
                // must be set before any matrix command.
                ObveBexCommon.CopyRoomRCmdToEPACmd(Kernel.SystemRoom, robj, ref eobj, Kernel);
                if(!robj.UseAttenuation)
                {
                    // 999999 in the attenuation field stands for UseAttenuation false.
                    // GetSPacketForMTXCmd turns the same value back into UseAttenuation false, so
                    // both places must change together.
                    eobj.MTX.MTX_CPAV = 999999;
                }
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.MTXCmd;
                // A query reads the crosspoint with packet type DirectAccess, while a change is
                // sent with packet type CMD.
                if (robj.Query)
                {
                    epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.DirectAccess;
                }
                else
                {
                    epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                }
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// The RoomR meter command is sent as METERTABLE with packet type CMD.
        /// </summary>
        private static bool GetEPAForMeterCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CMeterCmd robj = new CMeterCmd();
                robj.SetPacketData(roomrPacket);
                CMETERTABLECmd eobj = new CMETERTABLECmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.METERTABLECmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        private static bool GetEPAForNotchFilterCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CNotchFilterCmd robj = new CNotchFilterCmd();
                robj.SetPacketData(roomrPacket);
                CFILTERCmd eobj = new CFILTERCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.FILTERCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        private static bool GetEPAForPassFilterCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CPassFilterCmd robj = new CPassFilterCmd();
                robj.SetPacketData(roomrPacket);
                CFILTERCmd eobj = new CFILTERCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.FILTERCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        private static bool GetEPAForPeqFilterCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CPeqFilterCmd robj = new CPeqFilterCmd();
                robj.SetPacketData(roomrPacket);
                CFILTERCmd eobj = new CFILTERCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.FILTERCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Builds the frame from the RoomR command type. Local commands give one MCCF frame, serial
        /// commands give one MCCF frame with a suffix, and IR learning gives three frames joined
        /// together. For any other command type no case matches, and the method returns true with
        /// epaPacket still null.
        /// </summary>
        private static bool GetEPAForRunCommand(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CRunCommand robj = new CRunCommand();
                robj.SetPacketData(roomrPacket);
                var runCmdType = robj.CommandType;
                switch ((Constants.ERunCommandTypes)runCmdType)
                {
                    case (Constants.ERunCommandTypes.CLocal):
                        {
                            CommPacketStructure epaPacketData = new CommPacketStructure();
                            CMCCFCmd eobj = new CMCCFCmd();
                            ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                            eobj.GetEPACommandPayload(ref cmdPayload);
                            epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.MCCFCmd;
                            // Only the local path sets a packet type, DirectAccess, explicitly.
                            epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.DirectAccess;
                            epaPacketData.PayloadData = cmdPayload;
                            epaPacket = epaPacketData.GetDataStream();
                        }
                        break;
                    case (Constants.ERunCommandTypes.CRCerial):
                        {
                            CommPacketStructure epaPacketData = new CommPacketStructure();
                            CMCCFCmd eobj = new CMCCFCmd();
                            ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                            
                            // The serial path sends the command name with _Run appended: "Power"
                            // becomes "Power_Run". MSGL is then recomputed from the new length
                            // with AdjustMSGL, so it matches the longer message.
                            eobj.MCCF.MCCF_MSG = eobj.MCCF.MCCF_MSG + "_Run";
                            eobj.MCCF.MCCF_MSGL = ObveBexCommon.AdjustMSGL(eobj.MCCF.MCCF_MSG.Length);

                            eobj.GetEPACommandPayload(ref cmdPayload);
                            // No packet type is assigned on this path or the IR path, so these
                            // frames carry CommPacketStructure's default.
                            epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.MCCFCmd;
                            epaPacketData.PayloadData = cmdPayload;
                            epaPacket = epaPacketData.GetDataStream();
                        }
                        break;
                    case (Constants.ERunCommandTypes.IRLearning):
                        {
                            CommPacketStructure tempPacketData = new CommPacketStructure();
                            CEPCFCmd eobj_1 = new CEPCFCmd();
                            ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj_1);
                            eobj_1.GetEPACommandPayload(ref cmdPayload);
                            tempPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.EPCFCmd;
                            tempPacketData.PayloadData = cmdPayload;
                            var epaPacketData_EPC = tempPacketData.GetDataStream();
                            CommPacketStructure tempPacketData_1 = new CommPacketStructure();
                            CMTCFCmd eobj_2 = new CMTCFCmd();
                            ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj_2);
                            eobj_2.GetEPACommandPayload(ref cmdPayload);
                            tempPacketData_1.CommandType = (byte)GardeLor.Constants.EPayloadType.MTCFCmd;
                            tempPacketData_1.PayloadData = cmdPayload;
                            var epaPacketData_MTC = tempPacketData_1.GetDataStream();
                            CommPacketStructure tempPacketData_2 = new CommPacketStructure();
                            CGPIOATUCmd eobj_3 = new CGPIOATUCmd();
                            ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj_3);
                            eobj_3.GetEPACommandPayload(ref cmdPayload);
                            tempPacketData_2.CommandType = (byte)GardeLor.Constants.EPayloadType.GPIOATUCmd;
                            tempPacketData_2.PayloadData = cmdPayload;
                            var epaPacketData_GPIO = tempPacketData_2.GetDataStream();
                            // The EPCF, MTCF and GPIOATU frames, each produced by its own
                            // GetDataStream call, are joined in that order into one array.
                            epaPacket = CombineArrays(CombineArrays(epaPacketData_EPC, epaPacketData_MTC), epaPacketData_GPIO);
                        }
                        break;
                }
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Setting a system file sends a DNLOAD frame with packet type CMD. The reply comes back as
        /// CSetSystemFileCmd when its file type is Software.
        /// </summary>
        private static bool GetEPAForSetSystemFile(C1Packet.SPacket roomrPacket, out byte[] epaPacket, byte did)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CSetSystemFileCmd robj = new CSetSystemFileCmd();
                robj.SetPacketData(roomrPacket);
                CDNLOADCmd eobj = new CDNLOADCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(did, robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.DNLOADCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Sets are sent with packet type CMD, and the command type is taken from
        /// GetSetValuePayloadFomPacket. An empty payload means the helper found no matching object
        /// type, or dropped the write on purpose, and it fails here with no frame.
        /// </summary>
        private static bool GetEPAForSetValue(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;

            try
            {
                var cmdPayload = string.Empty;
                CSetValue robj = new CSetValue();
                robj.SetPacketData(roomrPacket);

                byte commandType = 0;
                cmdPayload = GetSetValuePayloadFomPacket(robj, ref commandType);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = commandType;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                epaPacketData.PayloadData = cmdPayload;

                if (cmdPayload != string.Empty)
                {
                    epaPacket = epaPacketData.GetDataStream();
                }
                else
                {
                    rc = false;
                }

            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Shelving filters share the FILTER command with packet type CMD.
        /// </summary>
        private static bool GetEPAForShelvingFilterCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CShelvingFilterCmd robj = new CShelvingFilterCmd();
                robj.SetPacketData(roomrPacket);
                CFILTERCmd eobj = new CFILTERCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.FILTERCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Stack time is sent as a BOX command. Unlike the other builders, this copy takes did as
        /// its last argument.
        /// </summary>
        private static bool GetEPAForStackDateTime(C1Packet.SPacket roomrPacket, out byte[] epaPacket, byte did)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CStackDateTimeCmd robj = new CStackDateTimeCmd();
                robj.SetPacketData(roomrPacket);
                CBOXCmd eobj = new CBOXCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj, did);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.BOXCmd;
                // A write to the device uses packet type CMD, and a read uses DirectAccess.
                epaPacketData.PacketType = (robj.ToDevice ? (byte)GardeLor.Constants.EPacketType.CMD : (byte)GardeLor.Constants.EPacketType.DirectAccess);
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// A factory default is sent as FACTORYDEFAULT with packet type DirectAccess.
        /// </summary>
        private static bool GetEPAForSystemDefault(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CSystemDefault robj = new CSystemDefault();
                robj.SetPacketData(roomrPacket);
                CFACTORYDEFAULTCmd eobj = new CFACTORYDEFAULTCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.FACTORYDEFAULTCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.DirectAccess;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Reading a system file sends UPLOAD with packet type DirectAccess. The reply comes back
        /// as CGetSystemFileCmd when its file type is Software.
        /// </summary>
        private static bool GetEPAForGetSystemFileCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket, byte did)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CGetSystemFileCmd robj = new CGetSystemFileCmd();
                robj.SetPacketData(roomrPacket);
                CUPLOADCmd eobj = new CUPLOADCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(did, robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.UPLOADCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.DirectAccess;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// A system reset is sent as RESET with packet type DirectAccess.
        /// </summary>
        private static bool GetEPAForSystemReset(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CSystemReset robj = new CSystemReset();
                robj.SetPacketData(roomrPacket);
                CRESETCmd eobj = new CRESETCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.RESETCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.DirectAccess;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// A shutdown is sent as SHUTDOWN with packet type DirectAccess.
        /// </summary>
        private static bool GetEPAForSystemShutdown(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CSystemShutdown robj = new CSystemShutdown();
                robj.SetPacketData(roomrPacket);
                CSHUTDOWNCmd eobj = new CSHUTDOWNCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.SHUTDOWNCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.DirectAccess;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// ToDevice chooses the direction: true sends a DNLOAD frame to the device, and false
        /// requests the file with UPLOAD. Both use packet type DirectAccess, and both copies
        /// receive did.
        /// </summary>
        private static bool GetEPAForTransferFile(C1Packet.SPacket roomrPacket, out byte[] epaPacket, byte did)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CTransferFile robj = new CTransferFile();
                robj.SetPacketData(roomrPacket);
                CommPacketStructure epaPacketData = new CommPacketStructure();

                if(robj.ToDevice)
                {
                    CDNLOADCmd dnloadCmd = new CDNLOADCmd();
                    ObveBexCommon.CopyRoomRCmdToEPACmd(did, robj, ref dnloadCmd);
                    dnloadCmd.GetEPACommandPayload(ref cmdPayload);
                    epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.DNLOADCmd;
                }
                else
                {
                    CUPLOADCmd uploadCmd = new CUPLOADCmd();
                    ObveBexCommon.CopyRoomRCmdToEPACmd(did, robj, ref uploadCmd);
                    uploadCmd.GetEPACommandPayload(ref cmdPayload);
                    epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.UPLOADCmd;
                }

                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.DirectAccess;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// A version query is sent as VERSION with packet type DirectAccess.
        /// </summary>
        private static bool GetEPAForVersionCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CVersionCmd robj = new CVersionCmd();
                robj.SetPacketData(roomrPacket);
                CVERSIONCmd eobj = new CVERSIONCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.VERSIONCmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.DirectAccess;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// The device table is sent as VBOXTABLE with packet type DirectAccess.
        /// </summary>
        private static bool GetEPAForVTableCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool rc = true;
            epaPacket = null;
            try
            {
                var cmdPayload = string.Empty;
                CVTableCmd robj = new CVTableCmd();
                robj.SetPacketData(roomrPacket);
                CVBOXTABLECmd eobj = new CVBOXTABLECmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref cmdPayload);
                CommPacketStructure epaPacketData = new CommPacketStructure();
                epaPacketData.CommandType = (byte)GardeLor.Constants.EPayloadType.VBOXTABLECmd;
                epaPacketData.PacketType = (byte)GardeLor.Constants.EPacketType.DirectAccess;
                epaPacketData.PayloadData = cmdPayload;
                epaPacket = epaPacketData.GetDataStream();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        
        /// <summary>
        /// Like most GetSPacketFor handlers below, this one parses the payload into an EPA command
        /// object and copies it into a RoomR command. It sets SuccessStatus from Status being 1 and
        /// returns the command's SPacket. Any exception returns false with the empty packet created
        /// first. For authentication, a payload shorter than 4 characters is not parsed, so the
        /// copy works on the command's unfilled fields.
        /// </summary>
        private static bool GetSPacketForAUTHENTICATIONCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CAUTHENTICATIONCmd eobj = new CAUTHENTICATIONCmd();

                if (packet.PayloadData.Length >= 4)
                {
                    eobj.SetEPACommandPayload(packet.PayloadData);
                }

                var robj = new CConnect();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                // The status goes both into the connection record and onto the command, so either
                // can be checked.
                robj.Connection.SuccessStatus = (packet.Status == 1);
                robj.SuccessStatus = robj.Connection.SuccessStatus;

                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// BCEP replies become property writes, with the location built from the reply's own box
        /// number.
        /// </summary>
        private static bool GetSPacketForBCEPCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CBCEPCmd eobj = new CBCEPCmd();

                eobj.SetEPACommandPayload(packet.PayloadData);

                var robj = new CSetValue();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);

                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// A BOX reply with block 3 and property 3 is read as a stack date-time; every other block
        /// and property becomes a property write.
        /// </summary>
        private static bool GetSPacketForBOXCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CBOXCmd eobj = new CBOXCmd();

                eobj.SetEPACommandPayload(packet.PayloadData);
                
                if ((eobj.BOX.BOX_BN == 3) && (eobj.BOX.BOX_PN == 3))
                {
                    var robj = new CStackDateTimeCmd();
                    CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                    robj.SuccessStatus = (packet.Status == 1);
                    roomrPacket = robj.GetPacketData();
                }
                else
                {
                    var robj = new CSetValue();
                    CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                    robj.SuccessStatus = (packet.Status == 1);
                    roomrPacket = robj.GetPacketData();
                }

                //for unknown property
                if ((eobj.BOX.BOX_BN == 6) && (eobj.BOX.BOX_PN == 2))
                {
                    // roomrPacket has already been filled at this point; only the result flag
                    // reports the failure.
                    rc = false;
                }
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// CLRMATRIX replies pass their message back in a CClearMatrix.
        /// </summary>
        private static bool GetSPacketForCLRMATRIXCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CCLRMATRIXCmd eobj = new CCLRMATRIXCmd();

                eobj.SetEPACommandPayload(packet.PayloadData);

                var robj = new CClearMatrix();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);

                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// FACTORYDEFAULT replies return the box number as the ID of a CSystemDefault.
        /// </summary>
        private static bool GetSPacketForFACTORYDEFAULTCMDCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CFACTORYDEFAULTCmd eobj = new CFACTORYDEFAULTCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CSystemDefault();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// WAIT replies return their delay in a CMacroDelay.
        /// </summary>
        private static bool GetSPacketForWAITCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CWAITCmd eobj = new CWAITCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CMacroDelay();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// DELFILE replies return the file type, name and box number in a CDeleteFiles.
        /// </summary>
        private static bool GetSPacketForDELFILECmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CDELFILECmd eobj = new CDELFILECmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CDeleteFiles();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// The raw Status goes into VTable.Status before the copy, so the table keeps the device's
        /// exact code, not just the success flag.
        /// </summary>
        private static bool GetSPacketForDISCOVERYCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            CDISCOVERYCmd eobj = new CDISCOVERYCmd();
            try
            {
                
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CDiscovery();
                robj.SuccessStatus = (packet.Status == 1);
                robj.VTable.Status = packet.Status;
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// The DNLOAD file type picks the RoomR class. Application, Kernel and FirmwareBundle give
        /// a firmware update; Config gives a file transfer; Software gives a set-system-file; Live
        /// gives live values; and Syslog gives a log. Any other file type matches no case, and the
        /// method returns true with an empty packet.
        /// </summary>
        private static bool GetSPacketForDNLOADCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CDNLOADCmd eobj = new CDNLOADCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                switch ((ObveBexCommon.EUploadDownloadFileTypes)eobj.DNLOAD.DNLOAD_FT)
                {
                    case ObveBexCommon.EUploadDownloadFileTypes.Application: 
                    case ObveBexCommon.EUploadDownloadFileTypes.Kernel:
                    case ObveBexCommon.EUploadDownloadFileTypes.FirmwareBundle:
                        {
                            var robj = new CFirmwareUpdate();
                            CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                            robj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = robj.GetPacketData();
                        }
                        break;
                    case ObveBexCommon.EUploadDownloadFileTypes.Config:
                        {
                            var robj = new CTransferFile();
                            CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                            robj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = robj.GetPacketData();
                        }
                        break;
                    case ObveBexCommon.EUploadDownloadFileTypes.Software:
                        {
                            var robj = new CSetSystemFileCmd();
                            CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                            robj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = robj.GetPacketData();
                        }
                        break;
                    case ObveBexCommon.EUploadDownloadFileTypes.Live:
                        {
                            var robj = new CGetLiveValues();
                            CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                            robj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = robj.GetPacketData();
                        }
                        break;
                    case ObveBexCommon.EUploadDownloadFileTypes.Syslog:
                        {
                            var robj = new CGetLog();
                            CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                            robj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = robj.GetPacketData();
                        }
                        break;
                }
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// EPCF replies are reported as serial run commands.
        /// </summary>
        private static bool GetSPacketForEPCFCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CEPCFCmd eobj = new CEPCFCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CRunCommand();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// EP replies become property writes, with any group resolved by the copy.
        /// </summary>
        private static bool GetSPacketForEPCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CEPCmd eobj = new CEPCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CSetValue();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);

                // On success, the whole message replaces the first-word group name set by the
                // copy. A reply with message "Mix 3" ends with GroupName "Mix 3", not "Mix".
                if(robj.SuccessStatus && eobj.EP.EP_MSG != string.Empty)
                {
                    robj.GroupName = eobj.EP.EP_MSG;
                }

                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// EPR replies become property writes. On success the message also becomes the group name,
        /// overwriting nothing else.
        /// </summary>
        private static bool GetSPacketForEPRCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CEPRCmd eobj = new CEPRCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CSetValue();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                if(robj.SuccessStatus && eobj.EPR.EPR_MSG != string.Empty)
                {
                    robj.GroupName = eobj.EPR.EPR_MSG;
                }
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Reads the filter type code from the message and builds the matching RoomR filter
        /// command. useFilterCmd true parses a FILTER reply; false parses an EP reply that
        /// IsFilterCommand flagged. Either way, the type code is the first word, or the second word
        /// when the reply is group-addressed.
        /// </summary>
        private static bool GetSPacketForFILTERCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType, bool useFilterCmd = true)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            object eobj = null;
            ObveBexCommon.EFilterTypes filterType = ObveBexCommon.EFilterTypes.None;
            try
            {
                if(useFilterCmd)
                { 
                    eobj = new CFILTERCmd();
                    ((CFILTERCmd)eobj).SetEPACommandPayload(packet.PayloadData);
                    var temp = ((CFILTERCmd)eobj).FILTER.FILTER_MSG.Split(' ');
                    if ((((CFILTERCmd)eobj).FILTER.FILTER_EPT == 0 && ((CFILTERCmd)eobj).FILTER.FILTER_EPN == 0))
                    {
                        // A group-addressed message starts with the group name, so in "Mains 4 100
                        // ..." the type code is 4. A message with only one word throws on temp[1].
                        filterType = (ObveBexCommon.EFilterTypes)Convert.ToByte(temp[1]);
                    }
                    else
                    {
                        filterType = (ObveBexCommon.EFilterTypes)Convert.ToByte(temp[0]);
                    }
                }
                else
                {
                    eobj = new CEPCmd();
                    ((CEPCmd)eobj).SetEPACommandPayload(packet.PayloadData);
                    var temp = ((CEPCmd)eobj).EP.EP_MSG.Split(' ');
                    if ((((CEPCmd)eobj).EP.EP_EPT == 0 && ((CEPCmd)eobj).EP.EP_EPN == 0))
                    {
                        filterType = (ObveBexCommon.EFilterTypes)Convert.ToByte(temp[1]);
                    }
                    else if(temp[0] != string.Empty)
                    {
                        filterType = (ObveBexCommon.EFilterTypes)Convert.ToByte(temp[0]);
                    }
                    else
                    {
                        filterType = ObveBexCommon.EFilterTypes.None;
                    }                   
                }
                // Each kind group shares one RoomR class. For example, all three crossover
                // variants become a CCrossoverFilterCmd, and the copy keeps the exact type code in
                // Type.
                switch (filterType)
                {
                    case ObveBexCommon.EFilterTypes.AllPass:
                    case ObveBexCommon.EFilterTypes.LowPass:
                    case ObveBexCommon.EFilterTypes.HighPass:
                        {
                            var robj = new CPassFilterCmd();
                            if (useFilterCmd)
                            {
                                CopyEPACmdToRoomRCmd((CFILTERCmd)eobj, ref robj, did, boxType);
                            }
                            else
                            {
                                CopyEPACmdToRoomRCmd((CEPCmd)eobj, ref robj, did, boxType);
                            }
                            robj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = robj.GetPacketData();
                        }
                        break;
                    case ObveBexCommon.EFilterTypes.BesselCrossover:
                    case ObveBexCommon.EFilterTypes.ButterworthCrossover:
                    case ObveBexCommon.EFilterTypes.LinkwitzRileyCrossover:
                        {
                            var robj = new CCrossoverFilterCmd();
                            if (useFilterCmd)
                            {
                                CopyEPACmdToRoomRCmd((CFILTERCmd)eobj, ref robj, did, boxType);
                            }
                            else
                            {
                                CopyEPACmdToRoomRCmd((CEPCmd)eobj, ref robj, did, boxType);
                            }
                            robj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = robj.GetPacketData();
                        }
                        break;
                    case ObveBexCommon.EFilterTypes.CDHorn:
                        {
                            var robj = new CHornFilterCmd();
                            if (useFilterCmd)
                            {
                                CopyEPACmdToRoomRCmd((CFILTERCmd)eobj, ref robj, did, boxType);
                            }
                            else
                            {
                                CopyEPACmdToRoomRCmd((CEPCmd)eobj, ref robj, did, boxType);
                            }
                            robj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = robj.GetPacketData();
                        }
                        break;
                    case ObveBexCommon.EFilterTypes.LowShelving:
                    case ObveBexCommon.EFilterTypes.HighShelving:
                        {
                            var robj = new CShelvingFilterCmd();
                            if (useFilterCmd)
                            {
                                CopyEPACmdToRoomRCmd((CFILTERCmd)eobj, ref robj, did, boxType);
                            }
                            else
                            {
                                CopyEPACmdToRoomRCmd((CEPCmd)eobj, ref robj, did, boxType);
                            }
                            robj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = robj.GetPacketData();
                        }
                        break;
                    case ObveBexCommon.EFilterTypes.Notch:
                        {
                            var robj = new CNotchFilterCmd();
                            if (useFilterCmd)
                            {
                                CopyEPACmdToRoomRCmd((CFILTERCmd)eobj, ref robj, did, boxType);
                            }
                            else
                            {
                                CopyEPACmdToRoomRCmd((CEPCmd)eobj, ref robj, did, boxType);
                            }
                            robj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = robj.GetPacketData();
                        }
                        break;
                    case ObveBexCommon.EFilterTypes.PEQ:
                        {
                            var robj = new CPeqFilterCmd();
                            if (useFilterCmd)
                            {
                                CopyEPACmdToRoomRCmd((CFILTERCmd)eobj, ref robj, did, boxType);
                            }
                            else
                            {
                                CopyEPACmdToRoomRCmd((CEPCmd)eobj, ref robj, did, boxType);
                            }
                            robj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = robj.GetPacketData();
                        }
                        break;
                    case ObveBexCommon.EFilterTypes.None:
                        {
                            var robj = new CClearFilter();
                            if (useFilterCmd)
                            {
                                CopyEPACmdToRoomRCmd((CFILTERCmd)eobj, ref robj, did, boxType);
                            }
                            else
                            {
                                CopyEPACmdToRoomRCmd((CEPCmd)eobj, ref robj, did, boxType);
                            }
                            robj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = robj.GetPacketData();
                        }
                        break;
                    // A type code outside the listed members returns false with the empty packet.
                    default:
                        rc = false;
                        break;

                }
                

            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// GP replies return their endpoint number and message in a CDanteGlobalPortCmd.
        /// </summary>
        private static bool GetSPacketForGPCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CGPCmd eobj = new CGPCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CDanteGlobalPortCmd();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// GPIOATU replies are reported as serial run commands.
        /// </summary>
        private static bool GetSPacketForGPIOATUCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CGPIOATUCmd eobj = new CGPIOATUCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CRunCommand();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// GPIO replies return connector, pin and state in a CGpioOutputPinUpdate.
        /// </summary>
        private static bool GetSPacketForGPIOCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CGPIOCmd eobj = new CGPIOCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CGpioOutputPinUpdate();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// HEARTBEAT replies return the box number and message.
        /// </summary>
        private static bool GetSPacketForHEARTBEATCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CHEARTBEATCmd eobj = new CHEARTBEATCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CHeartBeat();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Internal ping frames are never converted; the result is always false with an empty
        /// packet.
        /// </summary>
        private static bool GetSPacketForINTERNALHANDLERPINGCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            roomrPacket = new C1Packet.SPacket();
            return false;
        }
        /// <summary>
        /// LEVEL replies become a one-meter CMeterCmd carrying the level as gain.
        /// </summary>
        private static bool GetSPacketForLEVELCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CLEVELCmd eobj = new CLEVELCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CMeterCmd();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// LEVELQUERY replies become a CMeterCmd with NLQ identical meters.
        /// </summary>
        private static bool GetSPacketForLEVELQUERYCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CLEVELQUERYCmd eobj = new CLEVELQUERYCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CMeterCmd();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// LEVELPRESENT replies become per-channel presence entries, which is the only path here
        /// that fills AudioPresence.
        /// </summary>
        private static bool GetSPacketForLEVELPRESENTCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CLEVELPRESENTCmd eobj = new CLEVELPRESENTCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CAudioPresenceCmd();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// LEVELTABLE replies become a full meter table, whose endpoints come from
        /// MeterTableTranslation's order.
        /// </summary>
        private static bool GetSPacketForLEVELTABLECmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CLEVELTABLECmd eobj = new CLEVELTABLECmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CMeterCmd();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// LOADSTAT replies return the upgrade percentage.
        /// </summary>
        private static bool GetSPacketForLOADSTATCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CLOADSTATCmd eobj = new CLOADSTATCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CFirmwareUpgradeStatus();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// MCCF replies are reported as local run commands.
        /// </summary>
        private static bool GetSPacketForMCCFCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CMCCFCmd eobj = new CMCCFCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CRunCommand();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// METER replies become a one-meter CMeterCmd without a gain value.
        /// </summary>
        private static bool GetSPacketForMETERCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CMETERCmd eobj = new CMETERCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CMeterCmd();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// METERPRESENT replies return only the enable state and message.
        /// </summary>
        private static bool GetSPacketForMETERPRESENTCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CMETERPRESENTCmd eobj = new CMETERPRESENTCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CAudioPresenceCmd();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// METERTABLE replies return an empty meter list with the enable state.
        /// </summary>
        private static bool GetSPacketForMETERTABLECmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CMETERTABLECmd eobj = new CMETERTABLECmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CMeterCmd();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// MFG frames are never converted, so the result is always false.
        /// </summary>
        private static bool GetSPacketForMFGCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            roomrPacket = new C1Packet.SPacket();
            return false;
        }
        /// <summary>
        /// MTCF replies are reported as serial run commands.
        /// </summary>
        private static bool GetSPacketForMTCFCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CMTCFCmd eobj = new CMTCFCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CRunCommand();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;

        }
        /// <summary>
        /// MTX replies become a crosspoint command, with channel IDs translated back through
        /// Kernel.
        /// </summary>
        private static bool GetSPacketForMTXCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CMTXCmd eobj = new CMTXCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CMatrixCmd();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                if (eobj.MTX.MTX_CPAV == 999999)
                {
                    robj.UseAttenuation = false;
                }
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;

        }
        /// <summary>
        /// Only the frame's status reaches the RoomR packet, carried in a CSetSystemFileCmd. The
        /// payload is still parsed, so a malformed RAMP frame fails with false.
        /// </summary>
        private static bool GetSPacketForRAMPCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CRAMPCmd eobj = new CRAMPCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CSetSystemFileCmd();
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// RAMP information frames are never converted, so the result is always false.
        /// </summary>
        private static bool GetSPacketForRAMPINFORMATIONCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            roomrPacket = new C1Packet.SPacket();
            return false;
        }
        /// <summary>
        /// RESET replies return the box number and message in a CSystemReset.
        /// </summary>
        private static bool GetSPacketForRESETCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CRESETCmd eobj = new CRESETCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CSystemReset();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// SHUTDOWN replies return the ID and message in a CSystemShutdown.
        /// </summary>
        private static bool GetSPacketForSHUTDOWNCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CSHUTDOWNCmd eobj = new CSHUTDOWNCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CSystemShutdown();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// The UPLOAD file type picks the RoomR class. Application, Kernel and FirmwareBundle give
        /// a firmware update; Software gives a get-system-file; Live gives live values; Syslog
        /// gives a log; and VBOX gives a file transfer. Config has no case on this side, so it
        /// returns true with an empty packet, as any other unmatched type does.
        /// </summary>
        private static bool GetSPacketForUPLOADCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CUPLOADCmd eobj = new CUPLOADCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                switch ((ObveBexCommon.EUploadDownloadFileTypes)eobj.UPLOAD.UPLOAD_FT)
                {
                    case ObveBexCommon.EUploadDownloadFileTypes.Application:
                    case ObveBexCommon.EUploadDownloadFileTypes.Kernel:
                    case ObveBexCommon.EUploadDownloadFileTypes.FirmwareBundle:
                        {
                            var robj = new CFirmwareUpdate();
                            CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                            robj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = robj.GetPacketData();
                        }
                        break;
                    case ObveBexCommon.EUploadDownloadFileTypes.Software:
                        {
                            var robj = new CGetSystemFileCmd();
                            CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                            robj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = robj.GetPacketData();
                        }
                        break;
                    case ObveBexCommon.EUploadDownloadFileTypes.Live:
                        {
                            var robj = new CGetLiveValues();
                            CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                            robj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = robj.GetPacketData();
                        }
                        break;
                    case ObveBexCommon.EUploadDownloadFileTypes.Syslog:
                        {
                            var robj = new CGetLog();
                            CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                            robj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = robj.GetPacketData();
                        }
                        break;
                    case ObveBexCommon.EUploadDownloadFileTypes.VBOX:
                        {
                            var robj = new CTransferFile();
                            CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                            robj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = robj.GetPacketData();
                        }
                        break;
                }
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// VBOXTABLE replies become a one-device table, with the raw Status kept in VTable.Status.
        /// </summary>
        private static bool GetSPacketForVBOXTABLECmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CVBOXTABLECmd eobj = new CVBOXTABLECmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CVTableCmd();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                robj.VTable.Status = packet.Status;
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// VERSION replies return the device ID, type, type number and version string.
        /// </summary>
        private static bool GetSPacketForVERSIONCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool rc = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                CVERSIONCmd eobj = new CVERSIONCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                var robj = new CVersionCmd();
                CopyEPACmdToRoomRCmd(eobj, ref robj, did, boxType);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                rc = false;
            }
            return rc;
        }
        /// <summary>
        /// Builds the EPA payload for a get, choosing the command from the type of the last node in
        /// the location path. EP queries serve channel-level objects, and BOX queries serve system-
        /// and device-level ones. commandType is written only when a payload is built. Any
        /// exception is swallowed and yields an empty payload.
        /// </summary>
        private static string GetGetValuePayloadFomPacket(CGetValue robj, ref byte commandType)
        {
            var cmdPayload = string.Empty;
            try
            {
                // The last node in the path is the addressed object. An empty path makes the index
                // -1 and throws, which the catch below turns into an empty payload.
                var type = (EObjects)robj.LocationID.IDNode[robj.LocationID.Count - 1].Type;
                switch (type)
                {
                    // Inputs, outputs, their groups, presets and crosspoints are read with an EP
                    // command.
                    case EObjects.BoxInput:
                    case EObjects.BoxOutput:
                    case EObjects.GroupBoxInputs:
                    case EObjects.GroupBoxOutputs:
                    case EObjects.GroupMyInputs:
                    case EObjects.Preset:
                    case EObjects.Crosspoint:
                        var eobj = new CEPCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                        eobj.GetEPACommandPayload(ref cmdPayload);
                        commandType = (byte)GardeLor.Constants.EPayloadType.EPCmd;
                        break;
                    // System-level and device-level objects are read as box properties with a BOX
                    // command.
                    case EObjects.Subsystem:
                    case EObjects.LAN:
                    case EObjects.BOX:
                    case EObjects.Directory:
                    case EObjects.DIRECTORY_GLOBAL_INFO:
                    // The device itself (CGreenRiver.GRDevice): its id and type are box
                    // properties, and the box reply reads back onto it.
                    case EObjects.GRDevice:
                        var eobjAdvanced = new CBOXCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobjAdvanced);
                        eobjAdvanced.GetEPACommandPayload(ref cmdPayload);
                        commandType = (byte)GardeLor.Constants.EPayloadType.BOXCmd;
                        break;
                    default:
                        // The model's channels, the object types the endpoint mapping knows, go the EP way.
                        if (ObveBexCommon.GetEPAEndPointTypeFromRoomr((ushort)type) != 0)
                        {
                            goto case EObjects.Preset;
                        }
                        break;
                }
            }
            catch
            {

            }
            return cmdPayload;
        }
        /// <summary>
        /// Builds the EPA payload for a set, in the same way as the get helper but with its own
        /// object lists. This method has no catch, so an exception, such as an empty location path,
        /// reaches GetEPAForSetValue's catch and becomes false.
        /// </summary>
        private static string GetSetValuePayloadFomPacket(CSetValue robj, ref byte commandType)
        {
            var cmdPayload = string.Empty;

            var type = (EObjects)robj.LocationID.IDNode[robj.LocationID.Count - 1].Type;
            switch (type)
            {
                // Channel, cue, filter, room and setting objects are written with an EP command.
                case EObjects.ChannelInput:
                case EObjects.ChannelOutput:
                case EObjects.CueData:
                case EObjects.CueList:
                case EObjects.CuePoint:
                case EObjects.DeviceFilter:
                case EObjects.DeviceIO:
                case EObjects.DSPFilter:
                case EObjects.GroupChannelInputs:
                case EObjects.GroupChannelOutputs:
                case EObjects.INVALID:
                case EObjects.LogicalAudio:
                case EObjects.Metering:
                case EObjects.MTC:
                case EObjects.MTX:
                case EObjects.Preset:
                case EObjects.ProxyVnPort:
                case EObjects.RoomConfig:
                case EObjects.RoomSettings:
                case EObjects.RoomStereoLink:
                case EObjects.RXOutputMapping:
                case EObjects.SystemSettings:
                case EObjects.Tag:
                    {
                        var eobj = new CEPCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                        eobj.GetEPACommandPayload(ref cmdPayload);

                        // A ROOM endpoint write to block 103 is dropped. The empty payload makes
                        // GetEPAForSetValue return false, so nothing is sent.
                        if((eobj.EP.EP_EPT == (decimal)EPointTypes.ROOM) && (eobj.EP.EP_BN == 103))
                        {
                            cmdPayload = string.Empty;
                        }

                        commandType = (byte)GardeLor.Constants.EPayloadType.EPCmd;
                    }
                    break;
                // Device name, settings and source objects are written as box properties with a
                // BOX command.
                case EObjects.DeviceAudioSource:
                case EObjects.DeviceName:
                case EObjects.DeviceSettings:
                case EObjects.DeviceVideoSource:
                // The device itself (CGreenRiver.GRDevice), as in the get path.
                case EObjects.GRDevice:
                    {
                        var eobj = new CBOXCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                        eobj.GetEPACommandPayload(ref cmdPayload);
                        commandType = (byte)GardeLor.Constants.EPayloadType.BOXCmd;
                    }
                    break;
                default:
                    // The model's channels, the object types the endpoint mapping knows, go the EP way.
                    if (ObveBexCommon.GetEPAEndPointTypeFromRoomr((ushort)type) != 0)
                    {
                        goto case EObjects.ChannelInput;
                    }
                    break;
            }

            return cmdPayload;
        }
        /// <summary>
        /// Returns a new array holding ary1 followed by ary2. A 3-byte and a 2-byte array give 5
        /// bytes, with ary2 starting at index 3. Neither input is changed, and a null input throws.
        /// </summary>
        private static byte[] CombineArrays(byte[] ary1, byte[] ary2)
        {
            var rc = new byte[ary1.Length + ary2.Length];
            ary1.CopyTo(rc, 0);
            ary2.CopyTo(rc, ary1.Length);

            return rc;
        }
        /// <summary>
        /// The normal code (0) is the model's own crosspoint, the one the matrix makes and whose
        /// types ObveBexCommon.ConvertCrosspointTypeToEPACrosspointType sends as 0. Attenuate and
        /// gain both map to attenuate. Every other code, including unknown ones, maps to mix.
        /// </summary>
        private static ushort GetCrosspointType(ushort crosspointType)
        {
            // Code 0 is handled before the cast to CrosspointType, so it never reaches the switch
            // below.
            if (crosspointType == 0)
            {
                return (ushort)CrosspointType.Crosspoint;
            }

            var rc = (ushort)CrosspointType.CP_ATTENUATE;
            switch ((CrosspointType)crosspointType)
            {
                case CrosspointType.CP_ATTENUATE:
                case CrosspointType.CP_GAIN:
                    rc = (ushort)CrosspointType.CP_ATTENUATE;
                    break;
                case CrosspointType.CP_MIX:
                case CrosspointType.CP_UNPATCH:
                case CrosspointType.CP_PATCH:
                default:
                    rc = (ushort)CrosspointType.CP_MIX;   
                    break;
            }

            return rc;
        }
        /// <summary>
        /// Tells whether an EP reply addresses the type label of a filter block, so ConvertFromEpa
        /// can route it to the filter handler. A group-addressed reply is first resolved through
        /// GroupTypes, as in the EP set-value copy. The result is true only when the property is
        /// PATCH_PROP_PREAMPTYPELABEL on a listed filter block.
        /// </summary>
        private static bool IsFilterCommand(CEPCmd eobj)
        {
            bool rc = false;
            // The group rewrite changes eobj's endpoint type and number. ConvertFromEpa uses this
            // object only for the test, so the rewrite does not reach the handlers.
            if ((eobj.EP.EP_EPT == 0 && eobj.EP.EP_EPN == 0) && (GroupTypes != null))
            {
                var temp = eobj.EP.EP_MSG.Split(' ', ',');
                var success = GroupTypes.ContainsKey(temp[0]);
                if (success)
                {
                    eobj.EP.EP_EPT = ObveBexCommon.GetEPAEndPointTypeFromRoomr((ushort)GroupTypes[temp[0]]);
                    eobj.EP.EP_EPN = 1;
                }

            }

            // On SW endpoints, the biquad and FIR patch blocks count as filters.
            if (eobj.EP.EP_EPT == (decimal)GardeLor.Constants.EPointTypes.SW)
            {
                switch (Convert.ToUInt16(eobj.EP.EP_BN))
                {
                    case ((ushort)GardeLor.Constants.SubswitchPatchEndpointEnums.SUBSWITCH_PATCH_BIQUADA):
                    case ((ushort)GardeLor.Constants.SubswitchPatchEndpointEnums.SUBSWITCH_PATCH_BIQUADB):
                    case ((ushort)GardeLor.Constants.SubswitchPatchEndpointEnums.SUBSWITCH_PATCH_FIRFILTERA):
                    case ((ushort)GardeLor.Constants.SubswitchPatchEndpointEnums.SUBSWITCH_PATCH_FIRFILTERB):
                        {
                            if(eobj.EP.EP_PN == (decimal)GardeLor.Constants.PatchPropertyEnums.PATCH_PROP_PREAMPTYPELABEL)
                            {
                                rc = true;
                            }
                        }
                        break;
                }
            }
            else if (eobj.EP.EP_EPT == (decimal)GardeLor.Constants.EPointTypes.SUBSWITCHPATCH)
            {
                // On subswitch-patch endpoints, the block number is compared with each SP
                // constant's high byte only. A constant of 0x1234 would match block 0x1200, so a
                // constant's low byte has no effect here.
                switch (Convert.ToUInt16(eobj.EP.EP_BN))
                {
                    case (((ushort)GardeLor.Constants.SubswitchPatchEndpointEnums.SP_LOWPASS_FILTERCUTOFF_EN) & 0xFF00):
                    case (((ushort)GardeLor.Constants.SubswitchPatchEndpointEnums.SP_LOWPASS_FILTERCUTOFF_MANUAL_EN) & 0xFF00):
                    case (((ushort)GardeLor.Constants.SubswitchPatchEndpointEnums.SP_HIGHPASS_FILTERCUTOFF_EN) & 0xFF00):
                    case (((ushort)GardeLor.Constants.SubswitchPatchEndpointEnums.SP_HIGHPASS_FILTERCUTOFF_MANUAL_EN) & 0xFF00):
                    case (((ushort)GardeLor.Constants.SubswitchPatchEndpointEnums.SP_CROSSOVER_FILTER_PRE) & 0xFF00):
                    case (((ushort)GardeLor.Constants.SubswitchPatchEndpointEnums.SP_CROSSOVER_FILTER_POST) & 0xFF00):
                        {
                            if(eobj.EP.EP_PN == (decimal)GardeLor.Constants.PatchPropertyEnums.PATCH_PROP_PREAMPTYPELABEL)
                            {
                                rc = true;
                            }
                        }
                        break;
                }
            }

            return rc;
        }
        /// <summary>
        /// Returns true when the endpoint type is SW; callers use this as the isSwitch flag for
        /// location lookups. isFilter reports whether bn is one of the filter blocks on SW or
        /// SUBSWITCHPATCH endpoints. Any other endpoint type gives false for both. ept and bn must
        /// fit in a ushort, or Convert throws.
        /// </summary>
        private static bool GetInputAndFilterCommandState(decimal ept, decimal bn, out bool isFilter)
        {
            bool rc = false;
            isFilter = false;
            ushort temp = Convert.ToUInt16(ept);
            switch (temp)
            {
                case (ushort)GardeLor.Constants.EPointTypes.SW:
                    rc = true;
                    temp = Convert.ToUInt16(bn);
                    switch (temp)
                    {
                        case (ushort)GardeLor.Constants.SubswitchPatchEndpointEnums.SUBSWITCH_PATCH_BIQUADA:
                        case (ushort)GardeLor.Constants.SubswitchPatchEndpointEnums.SUBSWITCH_PATCH_BIQUADB:
                        case (ushort)GardeLor.Constants.SubswitchPatchEndpointEnums.SUBSWITCH_PATCH_FIRFILTERA:
                        case (ushort)GardeLor.Constants.SubswitchPatchEndpointEnums.SUBSWITCH_PATCH_FIRFILTERB:
                            isFilter = true;
                            break;
                    }
                    break;
                case (ushort)GardeLor.Constants.EPointTypes.SUBSWITCHPATCH:
                    rc = false;
                    temp = Convert.ToUInt16(bn);
                    switch (temp)
                    {
                        // As in IsFilterCommand, only the high byte of each SP constant is
                        // compared, so both methods agree on which subswitch-patch blocks are
                        // filters.
                        case ((ushort)GardeLor.Constants.SubswitchPatchEndpointEnums.SP_LOWPASS_FILTERCUTOFF_EN) & 0xFF00:
                        case ((ushort)GardeLor.Constants.SubswitchPatchEndpointEnums.SP_LOWPASS_FILTERCUTOFF_MANUAL_EN) & 0xFF00:
                        case ((ushort)GardeLor.Constants.SubswitchPatchEndpointEnums.SP_HIGHPASS_FILTERCUTOFF_EN) & 0xFF00:
                        case ((ushort)GardeLor.Constants.SubswitchPatchEndpointEnums.SP_HIGHPASS_FILTERCUTOFF_MANUAL_EN) & 0xFF00:
                        case ((ushort)GardeLor.Constants.SubswitchPatchEndpointEnums.SP_CROSSOVER_FILTER_PRE) & 0xFF00:
                        case ((ushort)GardeLor.Constants.SubswitchPatchEndpointEnums.SP_CROSSOVER_FILTER_POST) & 0xFF00:
                            isFilter = true;
                            break;
                    }
                    break;
            }

            return rc;
        }
    }
}
