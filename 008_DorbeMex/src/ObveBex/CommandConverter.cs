/*
 * Translates commands in both directions between RmrProtocol SPacket objects and the byte streams
 * built by CommPacketStructure. ConvertToEPA switches on the SPacket payload type and loads a
 * RmrProtocol command object from the packet. It copies that object into a DorbeMex command
 * through ObveBexCommon, renders the command's payload text and frames it with a fixed command
 * type and packet type. ConvertFromEpa runs the reverse path: it parses the stream, switches on
 * its command type, fills a DorbeMex command from the payload, copies it into a RmrProtocol object
 * through the private CopyEPACmdToRoomRCmd overloads and stamps SuccessStatus from the packet
 * status. Both directions share static state: only ConvertFromEpa writes _BoxType and _Did,
 * outbound handlers also read _Did, and Kernel must be assigned before any matrix command is
 * converted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DorbeMex;
using RmrProtocol;
using RmrProtocol.Constants;
using static Common.Utahsystem;

namespace ObveBex
{
    /// <summary>
    /// Holds only static members, so every caller shares the same Kernel, GroupTypes, box type and
    /// device id. The last ConvertFromEpa call decides the box type and device id that later
    /// conversions in either direction use.
    /// </summary>
    public class CommandConverter
    {
        /// <summary>
        /// Read with no null check by the matrix conversions in both directions, which pass
        /// Kernel.SystemRoom to ObveBexCommon to map between EPA endpoint numbers and logical
        /// channels. It has to be assigned before any MatrixCmd or MTX packet is converted, or
        /// those handlers throw and report false.
        /// </summary>
        public static CKernel Kernel { get; set; }

        /// <summary>
        /// Maps a group name to its RmrProtocol object type. Only the inbound EP conversion reads
        /// it, and only when the endpoint type is 0 and a message is present. A null dictionary, or
        /// a name that is not a key, leaves the endpoint fields as received.
        /// </summary>
        public static Dictionary<string, EObjects> GroupTypes { get; set; }
        /// <summary>
        /// Box type passed into every location-id lookup on the inbound path. ConvertFromEpa writes
        /// it at the start of each call, before the stream is parsed, so it changes even when
        /// parsing then fails.
        /// </summary>
        private static byte _BoxType ;
        /// <summary>
        /// Device id from the last ConvertFromEpa call. Inbound EP, EPR and BOX conversions use it
        /// as the box part of the location id. The outbound firmware, load-status, log,
        /// system-file, GPIO and transfer handlers pass it to ObveBexCommon, so it holds the byte
        /// default of 0 until the first inbound packet has been converted.
        /// </summary>
        private static byte _Did ;
        /// <summary>
        /// Dispatches on the payload header's type and returns the chosen handler's result;
        /// epaPacket receives the framed byte stream. Payload types without a case return false
        /// with epaPacket null, and so does Disconnect, whose handler always fails. A handler can
        /// also return true with a null epaPacket, as RunCommand does for a command type other than
        /// 0, 1 or 2.
        /// </summary>
        public static bool ConvertToEPA(RmrProtocol.C1Packet.SPacket roomrPacket,out byte[] epaPacket)
        {
            bool result = true;
            // Assigned before the switch so the out parameter is defined on every path, including
            // the default case, where no handler runs.
            epaPacket = null;
            switch ((EPayloadType)roomrPacket.Payload.Header.PayloadType)
            {
                case EPayloadType.Discovery:
                    result = GetEPAForDiscovery(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.Disconnect:
                    result = GetEPAForDisconnect(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.Connect:
                    result = GetEPAForConnect(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.FirmwareUpdate:
                    result = GetEPAForFirmwareUpdate(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.FirmwareUpgradeStatus:
                    result = GetEPAForFirmwareUpgradeStatus(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.SystemReset:
                    result = GetEPAForSystemReset(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.Meter:
                    result = GetEPAForMeterCmd(roomrPacket, out epaPacket);
                    break;
                // GetValue and SetValue pick their EPA command type at run time from the location
                // id; every other case below frames its packet with a fixed command type.
                case EPayloadType.GetValue:
                    result = GetEPAForGetValue(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.SetValue:
                    result = GetEPAForSetValue(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.GetLog:
                    result = GetEPAForGetLog(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.GetSystemFileCmd:
                    result = GetEPAForGetSystemFileCmd(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.SetSystemFileCmd:
                    result = GetEPAForSetSystemFile(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.VTableCmd:
                    result = GetEPAForVTableCmd(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.SystemShutdown:
                    result = GetEPAForSystemShutdown(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.SystemDefault:
                    result = GetEPAForSystemDefault(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.MatrixCmd:
                    result = GetEPAForMatrixCmd(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.VersionCmd:
                    result = GetEPAForVersionCmd(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.MacroDelay:
                    result = GetEPAForMacroDelay(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.GetLiveValues:
                    result = GetEPAForGetLiveValues(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.GpioOutputPinUpdate:
                    result = GetEPAForGpioOutputPinUpdate(roomrPacket, out epaPacket);
                    break;
                // This case can return several EPA frames joined into one byte array rather than a
                // single packet.
                case EPayloadType.RunCommand:
                    result= GetEPAForRunCommand(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.DanteGlobalPortCmd:
                    result= GetEPAForDanteGlobalPortCmd(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.DeleteFiles:
                    result= GetEPAForDeleteFiles(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.ClearMatrix:
                    result = GetEPAForClearMatrix(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.TransferFile:
                    result = GetEPAForTransferFile(roomrPacket, out epaPacket);
                    break;
                case EPayloadType.HeartBeat:
                    result = GetEPAForHeartBeat(roomrPacket, out epaPacket);
                    break;
                // Payload types with no EPA counterpart land here, and no packet is built.
                default:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Parses an inbound stream with CommPacketStructure and routes it by command type to a
        /// GetSPacketFor handler. boxType and did go into the static fields first, because the
        /// location-id conversions inside the handlers read those fields rather than taking
        /// parameters. If the stream does not parse, the method returns false and roomrPacket stays
        /// the empty SPacket created here. INTERNALHANDLERPING, MFG and RAMPINFORMATION types, and
        /// unknown types, also return false.
        /// </summary>
        public static bool ConvertFromEpa(byte boxType,byte did, byte[] epaPacket, out RmrProtocol.C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            // Created up front so that callers receive a non-null packet even when parsing or
            // dispatch fails.
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            // Must run before any handler below, since those handlers read _BoxType and _Did
            // instead of receiving them as arguments.
            _BoxType=boxType;
            _Did=did;
            CommPacketStructure packet = new CommPacketStructure();
            // A false result here skips the switch entirely and is returned unchanged.
            result = packet.SetDataFromStream(epaPacket);
            if (result)
            {
                switch ((DorbeMex.Constants.EPayloadType)packet.CommandType)
                {
                    case DorbeMex.Constants.EPayloadType.EPCmd:
                        result = GetSPacketForEPCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                        result = GetSPacketForEPRCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                        result = GetSPacketForEPCFCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                        result = GetSPacketForMTXCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                        result = GetSPacketForMTCFCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                        result = GetSPacketForMCCFCmd(packet, out roomrPacket);
                        break;
                    // BOX, BCEP, EP and EPR replies all become SetValue packets, each through its
                    // own copy overload with its own way of building the location id.
                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                        result = GetSPacketForBOXCmd(packet, out roomrPacket);
                        break;
                    // UPLOAD and DNLOAD replies each fan out to several RmrProtocol types, chosen
                    // inside the handler by the file type field.
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                        result = GetSPacketForUPLOADCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                        result = GetSPacketForDNLOADCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                        result = GetSPacketForLOADSTATCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                        result = GetSPacketForFACTORYDEFAULTCMDCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                        result = GetSPacketForRESETCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                        result = GetSPacketForVERSIONCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                        result = GetSPacketForGPCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                        result = GetSPacketForDISCOVERYCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                        result = GetSPacketForAUTHENTICATIONCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                        result = GetSPacketForINTERNALHANDLERPINGCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                        result = GetSPacketForWAITCmd(packet, out roomrPacket);
                        break;
                    // RAMP replies are answered with a CSetSystemFileCmd that carries only the
                    // status.
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                        result = GetSPacketForRAMPCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                        result = GetSPacketForRAMPINFORMATIONCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                        result = GetSPacketForBCEPCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                        result = GetSPacketForGPIOCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                        result = GetSPacketForVBOXTABLECmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:
                        result = GetSPacketForLEVELQUERYCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                        result = GetSPacketForSHUTDOWNCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                        result = GetSPacketForMFGCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:
                        result = GetSPacketForGPIOATUCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.DELFILECmd:
                        result = GetSPacketForDELFILECmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.CLRMATRIXCmd:
                        result = GetSPacketForCLRMATRIXCmd(packet, out roomrPacket);
                        break;
                    case DorbeMex.Constants.EPayloadType.HEARTBEATCmd:
                        result = GetSPacketForHEARTBEATCmd(packet, out roomrPacket);
                        break;
                    default:
                        result = false;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Splits the authentication message on single spaces: the first token becomes the user
        /// name and the second, if present, becomes the password. For example "ab cd" gives ab and
        /// cd, while "ab" alone sets only the user name and leaves Password at the CConnect
        /// default. Tokens after the second are ignored, and two spaces in a row produce an empty
        /// token at that position, so "ab  cd" sets an empty password.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CAUTHENTICATIONCmd eobj, ref CConnect robj)
        {
            // SOLRORA: username password
            // RmrProtocol: username password
            string[] uapw = eobj.AUTHENTICATION.AUTHENTICATION_MSG.Split(' ');
            // Split returns at least one element, so index 0 exists even for an empty message; in
            // that case the user name becomes an empty string.
            if (uapw[0] != null)
            {
                robj.Connection.UsrName = uapw[0];
            }
            if (uapw.Length >= 2)
            {
                robj.Connection.Password = uapw[1];
            }
        }

        /// <summary>
        /// Converts a box-level reply into a SetValue. The location and property ids are built from
        /// the Box property type together with the block and parameter numbers, with _Did as the
        /// box. Three property ids have their message text rewritten before ObveBexCommon turns it
        /// into value bytes for the property's type: RouterSampleRate, ProcessBInSync and
        /// NetworkChecksum. Every other property passes the text through with null characters
        /// trimmed from both ends.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CBOXCmd eobj, ref CSetValue robj)
        {
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(_Did, (float)ObveBexCommon.EPropertyTypes.Box, eobj.BOX.BOX_BN, eobj.BOX.BOX_PN, _BoxType);
            robj.PropertyID = ObveBexCommon.GetRoomrPropertyIdFromEPA((float)ObveBexCommon.EPropertyTypes.Box, eobj.BOX.BOX_BN, eobj.BOX.BOX_PN);
            // The property type decides how GetValueArrayFromString encodes the text in every
            // branch below, so it has to be set before the branches run.
            robj.PropertyTypeID = ObveBexCommon.GetPropertyTypeIdFromPropertyId(robj.PropertyID);
            if (robj.PropertyID == (uint)RmrProtocol.Constants.EPropertyId.RouterSampleRate)
            {
                // Any message containing 256 is replaced by the numeric value of
                // EAudioSamplingRate.rate_256, written as a decimal string. Other sample-rate
                // messages are encoded as received, without the null trimming that the other
                // branches apply.
                if(eobj.BOX.BOX_MSG.Contains("256"))
                {
                    eobj.BOX.BOX_MSG = ((ushort)ObveBexCommon.EAudioSamplingRate.rate_256).ToString();
                }

                byte[] aValueArray = ObveBexCommon.GetValueArrayFromString(eobj.BOX.BOX_MSG, robj.PropertyTypeID);
                robj.ValueArrayLength =(uint)aValueArray.Length;
                robj.ValueArray = aValueArray;
            }
            else if (robj.PropertyID == (uint)RmrProtocol.Constants.EPropertyId.ProcessBInSync)
            {
                ObveBexCommon.EBaudRate newMessage;
                // Builds an enum member name from the message and matches it case-insensitively; a
                // message of 9600 followed by nulls becomes baud_9600. If TryParse finds no match,
                // newMessage is left at the enum's zero value, and that value is what gets
                // encoded.
                Enum.TryParse<ObveBexCommon.EBaudRate>("baud_" + eobj.BOX.BOX_MSG.Trim('\0'), true, out newMessage);
                // The enum's numeric value is encoded, not the baud text, and it is passed on as a
                // decimal string.
                var value = (int)newMessage;
                var aValueArray = ObveBexCommon.GetValueArrayFromString(value.ToString(), robj.PropertyTypeID);
                robj.ValueArrayLength = (uint)aValueArray.Length;
                robj.ValueArray = aValueArray;
            }
            else if (robj.PropertyID== (uint)RmrProtocol.Constants.EPropertyId.NetworkChecksum)
            {
                // Hex text is converted to decimal before encoding. For 0x1F, Substring(2) leaves
                // 1F, which parses as 31 and is stored back as "31". Substring(2) drops the first
                // two characters, so the prefix has to sit at the start of the message. Text that
                // is not valid hex throws, and the caller reports false.
                if(eobj.BOX.BOX_MSG.Contains("0x"))
                {
                    var value = Int32.Parse(eobj.BOX.BOX_MSG.Trim('\0').Substring(2),System.Globalization.NumberStyles.HexNumber);
                    // Written back into the DorbeMex command so that the shared encoding step
                    // below sees the decimal text instead of the hex form.
                    eobj.BOX.BOX_MSG = value.ToString();
                }
                byte[] aValueArray = ObveBexCommon.GetValueArrayFromString(eobj.BOX.BOX_MSG.Trim('\0'), robj.PropertyTypeID);
                robj.ValueArrayLength = (uint)aValueArray.Length;
                robj.ValueArray = aValueArray;
            }
            else
            {
                byte[] aValueArray = ObveBexCommon.GetValueArrayFromString(eobj.BOX.BOX_MSG.Trim('\0'), robj.PropertyTypeID);
                robj.ValueArrayLength = (uint)aValueArray.Length;
                robj.ValueArray = aValueArray;
            }
            
        }

        /// <summary>
        /// CLRMATRIX carries no fields to copy; the reply means only what the caller records in
        /// SuccessStatus.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CCLRMATRIXCmd eobj, ref CClearMatrix robj)
        {
            // empty command
        }

        /// <summary>
        /// The box number becomes the SystemDefault ID. Convert.ToUInt32 throws when the value
        /// cannot be held in a uint, and the caller turns that into a false result.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CFACTORYDEFAULTCmd eobj, ref CSystemDefault robj)
        {
            robj.ID = Convert.ToUInt32(eobj.FACTORYDEFAULT.FACTORYDEFAULT_BXN);
        }

        /// <summary>
        /// WAIT_DLY becomes the macro delay. Convert.ToUInt16 limits it to 0 through 65535, and any
        /// other value throws, which the caller reports as false.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CWAITCmd eobj, ref CMacroDelay robj)
        {
            robj.DelayTime = Convert.ToUInt16(eobj.WAIT.WAIT_DLY);
        }

        /// <summary>
        /// The file type becomes the command type byte, the message fills both FileName and
        /// Message, and the box number becomes the ID. The message is copied without trimming null
        /// characters, unlike most other copies here.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CDELFILECmd eobj, ref CDeleteFiles robj)
        {
            robj.CommandType = Convert.ToByte(eobj.DELFILE.DELFILE_FT) ;
            robj.FileName = robj.Message = eobj.DELFILE.DELFILE_MSG;
            robj.ID = Convert.ToUInt32(eobj.DELFILE.DELFILE_BXN);
        }

        /// <summary>
        /// Only the part of the discovery message before the first comma is kept, as the VTable
        /// name, so a message of name,rest yields name. The authentication port comes from
        /// DISCOVERY_PA and must fit in a ushort.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CDISCOVERYCmd eobj, ref CDiscovery robj)
        {
            string[] values = eobj.DISCOVERY.DISCOVERY_MSG.Split(',');
            robj.VTable.AuthenticationPort = Convert.ToUInt16(eobj.DISCOVERY.DISCOVERY_PA);
            robj.VTable.Name = values[0].Trim('\0');
        }

        /// <summary>
        /// Receives DNLOAD replies for the Application, Kernel and FirmwareBundle file types; only
        /// the file name is carried over.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CDNLOADCmd eobj, ref CFirmwareUpdate robj)
        {
            robj.Name = eobj.DNLOAD.DNLOAD_MSG.Trim('\0');
        }

        /// <summary>
        /// Live downloads copy nothing here, so the resulting CGetLiveValues carries only the
        /// SuccessStatus set by the caller.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CDNLOADCmd eobj, ref CGetLiveValues robj)
        {
           
        }

        /// <summary>
        /// The message is stored only as Message here, while the UPLOAD overload of this copy fills
        /// both Message and Name.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CDNLOADCmd eobj, ref CGetLog robj)
        {
            robj.Message = eobj.DNLOAD.DNLOAD_MSG.Trim('\0');
        }

        /// <summary>
        /// Software-type DNLOAD replies carry just the file name into BinaryFilename.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CDNLOADCmd eobj, ref CSetSystemFileCmd robj)
        {
            robj.BinaryFilename = eobj.DNLOAD.DNLOAD_MSG.Trim('\0');
        }
        /// <summary>
        /// Config-type DNLOAD replies are the only inbound source of a CTransferFile.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CDNLOADCmd eobj, ref CTransferFile robj)
        {
            robj.Name = eobj.DNLOAD.DNLOAD_MSG.Trim('\0');
        }

        /// <summary>
        /// Unlike the EP and EPR paths, the box number comes from the packet rather than _Did. The
        /// property id is built from endpoint type, block and parameter.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CBCEPCmd eobj, ref CSetValue robj)
        {
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(eobj.BCEP.BCEP_BXN, eobj.BCEP.BCEP_EPT, eobj.BCEP.BCEP_EPN, eobj.BCEP.BCEP_BN, _BoxType);
            robj.PropertyID = ObveBexCommon.GetRoomrPropertyIdFromEPA(eobj.BCEP.BCEP_EPT, eobj.BCEP.BCEP_BN, eobj.BCEP.BCEP_PN);
            robj.PropertyTypeID = ObveBexCommon.GetPropertyTypeIdFromPropertyId(robj.PropertyID);
            Byte[] aValueArray = System.BitConverter.GetBytes(eobj.BCEP.BCEP_PV);
            robj.ValueArrayLength = (uint)aValueArray.Length;
            robj.ValueArray = aValueArray;
        }

        /// <summary>
        /// EPCF, MTCF and GPIOATU replies all become a RunCommand with CommandType 1, while MCCF
        /// becomes 0. The outbound RunCommand handler uses these same numbers to decide which
        /// packets to send.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPCFCmd eobj, ref CRunCommand robj)
        {
            robj.CommandName = eobj.EPCF.EPCF_MSG.Trim('\0');
            robj.CommandType = 1;
        }

        /// <summary>
        /// Converts a CEPCmd reply into a SetValue. When the endpoint type is 0 and a message is
        /// present, the message is treated as a group name. If GroupTypes knows that name, the
        /// endpoint type is replaced by the EPA type mapped from the group's object type, and the
        /// endpoint number is forced to 1. The location then uses _Did as the box, and the value
        /// bytes are the BitConverter encoding of EP_PV in the machine's byte order.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPCmd eobj, ref CSetValue robj)
        {
            // The comparison is against string.Empty, so a message made only of null characters
            // passes here and then trims to an empty group name.
            if (eobj.EP.EP_EPT == 0 && eobj.EP.EP_MSG!= string.Empty)
            {
                if (GroupTypes != null)
                {
                    string groupName = eobj.EP.EP_MSG.Trim('\0');
                    if (GroupTypes.ContainsKey(groupName))
                    {
                        // This writes into the DorbeMex command itself, so both id lookups below
                        // use the substituted endpoint type and number.
                        eobj.EP.EP_EPT = ObveBexCommon.GetEPAEndPointTypeFromRoomr((ushort)GroupTypes[groupName]);
                        eobj.EP.EP_EPN = 1;
                    }
                }
            }
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(_Did, eobj.EP.EP_EPT, eobj.EP.EP_EPN, eobj.EP.EP_BN, _BoxType);
            robj.PropertyID = ObveBexCommon.GetRoomrPropertyIdFromEPA(eobj.EP.EP_EPT, eobj.EP.EP_BN, eobj.EP.EP_PN);
            robj.PropertyTypeID = ObveBexCommon.GetPropertyTypeIdFromPropertyId(robj.PropertyID);
            Byte[] aValueArray = System.BitConverter.GetBytes(eobj.EP.EP_PV);
            robj.ValueArrayLength =(uint) aValueArray.Length;
            robj.ValueArray = aValueArray;
            // GroupName is set from the message whether or not a group matched; GetSPacketForEPCmd
            // assigns it again when the reply reports success.
            robj.GroupName = eobj.EP.EP_MSG.Trim('\0');
        }

        /// <summary>
        /// Same mapping as the EP copy but without the group lookup. The trimmed message goes to
        /// Message, and the caller puts the untrimmed message into GroupName when the reply
        /// succeeds.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPRCmd eobj, ref CSetValue robj)
        {
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(_Did, eobj.EPR.EPR_EPT, eobj.EPR.EPR_EPN, eobj.EPR.EPR_BN, _BoxType);
            robj.PropertyID = ObveBexCommon.GetRoomrPropertyIdFromEPA(eobj.EPR.EPR_EPT, eobj.EPR.EPR_BN, eobj.EPR.EPR_PN);
            robj.PropertyTypeID = ObveBexCommon.GetPropertyTypeIdFromPropertyId(robj.PropertyID);
            // The value bytes are the raw BitConverter encoding of EPR_PV, so their length follows
            // that field's type.
            Byte[] aValueArray = System.BitConverter.GetBytes(eobj.EPR.EPR_PV);
            robj.ValueArrayLength = (uint)aValueArray.Length;
            robj.ValueArray = aValueArray;
            robj.Message =eobj.EPR.EPR_MSG.Trim('\0');
        }

        /// <summary>
        /// GP_EN becomes the ID and must fit in a uint; the message is copied with null characters
        /// trimmed.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CGPCmd eobj, ref CDanteGlobalPortCmd robj)
        {
            robj.ID=Convert.ToUInt32(eobj.GP.GP_EN) ;
            robj.Message = eobj.GP.GP_MSG.Trim('\0');
        }

        private static void CopyEPACmdToRoomRCmd(CGPIOATUCmd eobj, ref CRunCommand robj)
        {
            robj.CommandName = eobj.GPIOATU.GPIOATU_MSG.Trim('\0') ;
            robj.CommandType = 1;
        }

        /// <summary>
        /// Connector, pin number and pin state each pass through Convert.ToByte, so any of them
        /// outside 0 through 255 throws and the caller returns false.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CGPIOCmd eobj, ref CGpioOutputPinUpdate robj)
        {
            robj.OutputConnector = Convert.ToByte(eobj.GPIO.GPIO_OPC);
            robj.OutputPinNumber = Convert.ToByte(eobj.GPIO.GPIO_OPN);
            robj.OutputPinState = Convert.ToByte(eobj.GPIO.GPIO_OPS);
            robj.Message = eobj.GPIO.GPIO_MSG.Trim('\0');
        }

        private static void CopyEPACmdToRoomRCmd(CHEARTBEATCmd eobj, ref CHeartBeat robj)
        {
            // Heartbeat replies carry the box number as ID and the trimmed message; the caller
            // adds the status.
            robj.ID = Convert.ToUInt32(eobj.HEARTBEAT.HEARTBEAT_BXN);
            robj.Message = eobj.HEARTBEAT.HEARTBEAT_MSG.Trim('\0');
        }

        /// <summary>
        /// Builds LEVELQUERY_NLQ meter entries, but every entry is filled from the same single set
        /// of fields, so all CMeter objects in the array share location, meter type and gain. A
        /// count of 0 gives an empty array. The location id uses the packet's own box number and
        /// puts the Level property type in the fourth argument, where the other calls pass a block
        /// number.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CLEVELQUERYCmd eobj, ref CMeterCmd robj)
        {
            robj.Count = Convert.ToByte(eobj.LEVELQUERY.LEVELQUERY_NLQ);
            CMeter[] metersObj = new CMeter[robj.Count];
            for (int i = 0;i < robj.Count; ++i)
            {
                metersObj[i] = new CMeter();
                metersObj[i].LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(
                    eobj.LEVELQUERY.LEVELQUERY_BXN,
                    eobj.LEVELQUERY.LEVELQUERY_EPT,
                    eobj.LEVELQUERY.LEVELQUERY_EPN,
                    (float)ObveBexCommon.EPropertyTypes.Level,
                    _BoxType);
                metersObj[i].MeterType = Convert.ToByte(eobj.LEVELQUERY.LEVELQUERY_MT);
                metersObj[i].Gain = eobj.LEVELQUERY.LEVELQUERY_MV;
            }
            robj.Meter = metersObj;
        }

        /// <summary>
        /// The message text is parsed as the percentage: "42" followed by nulls gives 42. Text that
        /// is not a whole number from 0 to 255 throws, and the caller returns false.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CLOADSTATCmd eobj, ref CFirmwareUpgradeStatus robj)
        {
            robj.PercentComplete = Convert.ToByte(eobj.LOADSTAT.LOADSTAT_MSG.Trim('\0'));
        }

        private static void CopyEPACmdToRoomRCmd(CMCCFCmd eobj, ref CRunCommand robj)
        {
            robj.CommandName = eobj.MCCF.MCCF_MSG.Trim('\0');
            // MCCF is the only reply mapped to CommandType 0, which matches case 0 of
            // GetEPAForRunCommand.
            robj.CommandType = 0;
        }

        private static void CopyEPACmdToRoomRCmd(CMTCFCmd eobj, ref CRunCommand robj)
        {
            robj.CommandName = eobj.MTCF.MTCF_MSG.Trim('\0');
            robj.CommandType = 1;
        }

        /// <summary>
        /// Maps a crosspoint reply back to a MatrixCmd. Each side's EPA endpoint type becomes a
        /// RmrProtocol routable type, with the flag true for the input side and false for the
        /// output side. Each endpoint number becomes a logical channel of Kernel.SystemRoom.
        /// GetCrosspointType collapses the crosspoint type to 0 or 1, and the attenuation is copied
        /// as received; the caller handles the 999999 marker.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CMTXCmd eobj, ref CMatrixCmd robj)
        {
            robj.Crosspoint.InputRoutableType = ObveBexCommon.ConvertEObjectToRoutableType(ObveBexCommon.GetRoomrChannelTypeFromEPA(eobj.MTX.MTX_EPTI), true) ;
            robj.Crosspoint.InputChannelID = ObveBexCommon.GetRoomrLogicalChannelFromEPA(Kernel.SystemRoom,robj.Crosspoint.InputRoutableType, Convert.ToUInt32(eobj.MTX.MTX_EPNI));
            robj.Crosspoint.OutputRoutableType = ObveBexCommon.ConvertEObjectToRoutableType(ObveBexCommon.GetRoomrChannelTypeFromEPA(eobj.MTX.MTX_EPTO),false);
            robj.Crosspoint.OutputChannelID = ObveBexCommon.GetRoomrLogicalChannelFromEPA(Kernel.SystemRoom,robj.Crosspoint.OutputRoutableType, Convert.ToUInt32(eobj.MTX.MTX_EPNO));
            robj.Crosspoint.CrosspointType = GetCrosspointType((ushort)eobj.MTX.MTX_CPAT);
            robj.Crosspoint.Attenuation = eobj.MTX.MTX_CPAV;
            robj.Message = eobj.MTX.MTX_MSG.Trim('\0');
            // A zero endpoint type and number on one side means that side is addressed by a group
            // name taken from the message. Input zero with output set: the message names the input
            // group. The reverse names the output group. Both zero: the message holds both names
            // split by '|'. Mixed cases, such as a zero type with a non-zero number, set no group
            // name.
            if (eobj.MTX.MTX_EPTI == 0 && eobj.MTX.MTX_EPNI == 0 && eobj.MTX.MTX_EPTO != 0 && eobj.MTX.MTX_EPNO != 0)
            {
                robj.InputGroupName = eobj.MTX.MTX_MSG.Trim('\0');
            }
            else if (eobj.MTX.MTX_EPTI != 0 && eobj.MTX.MTX_EPNI != 0 && eobj.MTX.MTX_EPTO == 0 && eobj.MTX.MTX_EPNO == 0)
            {
                robj.OutputGroupName = eobj.MTX.MTX_MSG.Trim('\0');
            }
            else if (eobj.MTX.MTX_EPTI == 0 && eobj.MTX.MTX_EPNI == 0 && eobj.MTX.MTX_EPTO == 0 && eobj.MTX.MTX_EPNO == 0)
            {
                // For a message in|out the index is 2, which gives InputGroupName in and
                // OutputGroupName out; only the output part has null characters trimmed. Without a
                // '|', IndexOf returns -1, Substring throws, and the caller reports false.
                int index = eobj.MTX.MTX_MSG.IndexOf('|');
                robj.InputGroupName = eobj.MTX.MTX_MSG.Substring(0,index);
                robj.OutputGroupName = eobj.MTX.MTX_MSG.Substring(index + 1).Trim('\0');
            }
        }

        private static void CopyEPACmdToRoomRCmd(CRESETCmd eobj, ref CSystemReset robj)
        {
            // Reset replies carry the box number as ID, which must fit in a uint, together with
            // the trimmed message.
            robj.ID = Convert.ToUInt32(eobj.RESET.RESET_BXN);
            robj.Message = eobj.RESET.RESET_MSG.Trim('\0');
        }

        private static void CopyEPACmdToRoomRCmd(CSHUTDOWNCmd eobj, ref CSystemShutdown robj)
        {
            // Unlike the other box-addressed replies, the ID is taken from SHUTDOWN.ID directly,
            // with no Convert call.
            robj.ID = eobj.SHUTDOWN.ID;
            robj.Message = eobj.SHUTDOWN.SHUTDOWN_MSG.Trim('\0');
        }

        /// <summary>
        /// Only Application, Kernel and FirmwareBundle uploads reach this overload. Application
        /// maps to FirmwareType 0, and the other two both map to 1.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CUPLOADCmd eobj, ref CFirmwareUpdate robj)
        {
            if (eobj.UPLOAD.UPLOAD_FT  == (float)ObveBexCommon.EUploadDownloadFileTypes.Application)
                robj.FirmwareType = 0;
            else
                robj.FirmwareType = 1;
            robj.Name = eobj.UPLOAD.UPLOAD_MSG.Trim('\0');
        }

        private static void CopyEPACmdToRoomRCmd(CUPLOADCmd eobj, ref CGetLiveValues robj)
        {
            // Live uploads carry only the trimmed file name into Name.
            robj.Name = eobj.UPLOAD.UPLOAD_MSG.Trim('\0');
        }
        
        /// <summary>
        /// Syslog uploads put the same trimmed text into both Message and Name.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CUPLOADCmd eobj, ref CGetLog robj)
        {
            robj.Message = eobj.UPLOAD.UPLOAD_MSG.Trim('\0');
            robj.Name = eobj.UPLOAD.UPLOAD_MSG.Trim('\0');
        }
        private static void CopyEPACmdToRoomRCmd(CUPLOADCmd eobj, ref CGetSystemFileCmd robj)
        {
            // Software uploads carry the trimmed file name into BinaryFilename.
            robj.BinaryFilename = eobj.UPLOAD.UPLOAD_MSG.Trim('\0');
        }

        /// <summary>
        /// A reply describes one box: the table count is set to 1 and the single device is written
        /// into slot 0 of the VTableDevice array the CVTableCmd already holds. The box type becomes
        /// the device type, and the text form of VBOXTABLE_BL becomes its name.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CVBOXTABLECmd eobj, ref CVTableCmd robj)
        {
            CVTableDevice tblDevice=new CVTableDevice();
            tblDevice.DeviceType =Convert.ToUInt16(eobj.VBOXTABLE.VBOXTABLE_BT);
            tblDevice.Name = Convert.ToString(eobj.VBOXTABLE.VBOXTABLE_BL);
            robj.VTable.Count = 1;
            robj.VTable.VTableDevice[0] = tblDevice;
        }

        private static void CopyEPACmdToRoomRCmd(CVERSIONCmd eobj, ref CVersionCmd robj)
        {
            // Box number, device type and device type number are converted to the sizes of the
            // RmrProtocol fields (uint, ushort, byte), so a value out of range for its field fails
            // the whole conversion.
            robj.DeviceID = Convert.ToUInt32(eobj.VERSION.VERSION_BXN);
            robj.DeviceType = Convert.ToUInt16(eobj.VERSION.VERSION_DT);
            robj.DeviceTypeNumber = Convert.ToByte(eobj.VERSION.VERSION_DTN);
            robj.VersionString = eobj.VERSION.VERSION_MSG.Trim('\0');
        }

        /// <summary>
        /// The outbound handlers share one shape: load the RmrProtocol command from the SPacket,
        /// copy it into the DorbeMex command through ObveBexCommon, render the payload text, frame
        /// it with a command type and packet type, and serialise. An exception anywhere leaves
        /// epaPacket null and returns false. ClearMatrix is framed with command type 0x21 and
        /// packet type 0x01.
        /// </summary>
        private static bool GetEPAForClearMatrix(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            // Set before the try, so epaPacket is null whenever an exception is caught part way
            // through.
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CClearMatrix robj = new CClearMatrix();
                robj.SetPacketData(roomrPacket);
                CCLRMATRIXCmd eobj = new CCLRMATRIXCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = 0x21;
                packet.PacketType = 0x01;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Connect becomes an AUTHENTICATION packet with command type 0x10 and packet type 0x03;
        /// GetSPacketForAUTHENTICATIONCmd turns the reply back into a CConnect.
        /// </summary>
        private static bool GetEPAForConnect(RmrProtocol.C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                RmrProtocol.CConnect robj = new RmrProtocol.CConnect();
                robj.SetPacketData(roomrPacket);
                DorbeMex.CAUTHENTICATIONCmd eobj = new DorbeMex.CAUTHENTICATIONCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = 0x10;
                packet.PacketType = 0x03;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Framed as command type 0x0E with packet type 0x02; inbound GP replies come back as
        /// CDanteGlobalPortCmd.
        /// </summary>
        private static bool GetEPAForDanteGlobalPortCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CDanteGlobalPortCmd robj = new CDanteGlobalPortCmd();
                robj.SetPacketData(roomrPacket);
                CGPCmd eobj = new CGPCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = 0x0E;
                packet.PacketType = 0x02;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Framed as command type 0x1F with packet type 0x03, one of the three handlers, with
        /// Connect and Discovery, that use packet type 0x03.
        /// </summary>
        private static bool GetEPAForDeleteFiles(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CDeleteFiles robj = new CDeleteFiles();
                robj.SetPacketData(roomrPacket);
                CDELFILECmd eobj = new CDELFILECmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = 0x1F;
                packet.PacketType = 0x03;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Has no EPA mapping: it always reports failure with no packet, and ConvertToEPA passes
        /// that back as false.
        /// </summary>
        private static bool GetEPAForDisconnect(RmrProtocol.C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            epaPacket = null;
            return (false);
        }

        /// <summary>
        /// Framed as command type 0x0F with packet type 0x03; the reply path stores both the
        /// boolean status and the raw status byte.
        /// </summary>
        private static bool GetEPAForDiscovery(RmrProtocol.C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                RmrProtocol.CDiscovery robj = new RmrProtocol.CDiscovery();
                robj.SetPacketData(roomrPacket);
                DorbeMex.CDISCOVERYCmd eobj = new DorbeMex.CDISCOVERYCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = 0x0F;
                packet.PacketType = 0x03;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends a DNLOAD with command type 0x09, the same command type as SetSystemFile and the
        /// to-device TransferFile. This copy also receives _Did, so the device id stored by the
        /// last inbound conversion feeds the outgoing packet.
        /// </summary>
        private static bool GetEPAForFirmwareUpdate(RmrProtocol.C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                RmrProtocol.CFirmwareUpdate robj = new RmrProtocol.CFirmwareUpdate();
                robj.SetPacketData(roomrPacket);
                DorbeMex.CDNLOADCmd eobj = new DorbeMex.CDNLOADCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(_Did, robj, ref eobj);
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = 0x09;
                packet.PacketType = 0x02;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sent as LOADSTAT with command type 0x0A; the copy also takes _Did.
        /// </summary>
        private static bool GetEPAForFirmwareUpgradeStatus(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CFirmwareUpgradeStatus robj = new CFirmwareUpgradeStatus();
                robj.SetPacketData(roomrPacket);
                CLOADSTATCmd eobj = new CLOADSTATCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(_Did, robj, ref eobj);
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = 0x0A;
                packet.PacketType = 0x02;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// GetLiveValues, GetLog, GetSystemFile and the from-device TransferFile are all UPLOAD
        /// packets with command type 0x08 and packet type 0x02; only the copied fields differ.
        /// Inbound UPLOAD replies are told apart again by their file type.
        /// </summary>
        private static bool GetEPAForGetLiveValues(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CGetLiveValues robj = new CGetLiveValues();
                robj.SetPacketData(roomrPacket);
                CUPLOADCmd eobj = new CUPLOADCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = 0x08;
                packet.PacketType = 0x02;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        private static bool GetEPAForGetLog(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CGetLog robj = new CGetLog();
                robj.SetPacketData(roomrPacket);
                CUPLOADCmd eobj = new CUPLOADCmd();
                // Unlike GetLiveValues, this copy also receives _Did.
                ObveBexCommon.CopyRoomRCmdToEPACmd(_Did, robj, ref eobj);
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = 0x08;
                packet.PacketType = 0x02;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// GetGetValuePayloadFomPacket picks the DorbeMex command and its command type from the
        /// last location node. commandType starts at 0 and stays 0 when no case there matches, and
        /// the packet is still framed and returned as a success, with packet type 0x02.
        /// </summary>
        private static bool GetEPAForGetValue(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CGetValue robj = new CGetValue();
                robj.SetPacketData(roomrPacket);
                byte commandType=0;
                epaMessage = GetGetValuePayloadFomPacket(robj,ref commandType);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = commandType;
                packet.PacketType = 0x02;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sent as a GPIO command with command type 0x16 and packet type 0x02; the copy also takes
        /// _Did.
        /// </summary>
        private static bool GetEPAForGpioOutputPinUpdate(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CGpioOutputPinUpdate robj = new CGpioOutputPinUpdate();
                robj.SetPacketData(roomrPacket);
                CGPIOCmd eobj = new CGPIOCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(_Did, robj, ref eobj);
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = 0x16;
                packet.PacketType = 0x02;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sent with command type 0x23 and packet type 0x01; the reply carries the box number back
        /// as ID.
        /// </summary>
        private static bool GetEPAForHeartBeat(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CHeartBeat robj = new CHeartBeat();
                robj.SetPacketData(roomrPacket);
                CHEARTBEATCmd eobj = new CHEARTBEATCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = 0x23;
                packet.PacketType = 0x01;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Macro delay becomes a WAIT command with command type 0x12; the reply maps WAIT_DLY back
        /// into DelayTime.
        /// </summary>
        private static bool GetEPAForMacroDelay(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CMacroDelay robj = new CMacroDelay();
                robj.SetPacketData(roomrPacket);
                CWAITCmd eobj = new CWAITCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = 0x12;
                packet.PacketType = 0x02;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Builds a crosspoint packet with command type 0x04. The copy needs Kernel.SystemRoom to
        /// turn logical channels into EPA endpoint numbers, so Kernel has to be set before this
        /// runs.
        /// </summary>
        private static bool GetEPAForMatrixCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CMatrixCmd robj = new CMatrixCmd();
                robj.SetPacketData(roomrPacket);
                CMTXCmd eobj = new CMTXCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(Kernel.SystemRoom,robj, ref eobj);
                // When attenuation is not in use, 999999 is sent in its place. GetSPacketForMTXCmd
                // turns the same value back into UseAttenuation false, so the two numbers must
                // stay equal.
                if (robj.UseAttenuation == false)
                {
                    eobj.MTX.MTX_CPAV = 999999;
                }
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = 0x04;
                // A query is framed with packet type 0x02 and a change with packet type 0x01.
                if (robj.Query == true)
                {
                    packet.PacketType = 0x02;
                }
                else
                {
                    packet.PacketType = 0x01;
                }
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Metering becomes a LEVELQUERY with command type 0x18; the reply is expanded into
        /// LEVELQUERY_NLQ identical meter entries.
        /// </summary>
        private static bool GetEPAForMeterCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CMeterCmd robj = new CMeterCmd();
                robj.SetPacketData(roomrPacket);
                CLEVELQUERYCmd eobj = new CLEVELQUERYCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = 0x18;
                packet.PacketType = 0x02;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Chooses the packets to send from the command's own CommandType. 0 sends one MCCF packet.
        /// 1 sends one MCCF packet whose name has _Run appended. 2 sends an EPCF, an MTCF and a
        /// GPIOATU packet joined into one byte array. Any other value leaves epaPacket null while
        /// still returning true.
        /// </summary>
        private static bool GetEPAForRunCommand(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CRunCommand robj = new CRunCommand();
                robj.SetPacketData(roomrPacket);
                byte commandType = robj.CommandType;
                switch (commandType)
                {
                    case 0:
                        CommPacketStructure packet = new CommPacketStructure();
                        CMCCFCmd eobjMMCCF = new CMCCFCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobjMMCCF);
                        eobjMMCCF.GetEPACommandPayload(ref epaMessage);
                        packet.CommandType = 0x06;
                        packet.PacketType = 0x02;
                        packet.PayloadData = epaMessage;
                        epaPacket = packet.GetDataStream();
                       
                        break;
                    case 1:
                        CommPacketStructure packet2 = new CommPacketStructure();
                        CMCCFCmd eobjMMCCF2 = new CMCCFCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobjMMCCF2);
                        // Appending changes the message length, so MCCF_MSGL is recomputed from
                        // the new length through AdjustMSGL before rendering; for a five-character
                        // name the length passed is 9.
                        eobjMMCCF2.MCCF.MCCF_MSG += "_Run";
                        eobjMMCCF2.MCCF.MCCF_MSGL = ObveBexCommon.AdjustMSGL(eobjMMCCF2.MCCF.MCCF_MSG.Length);
                        eobjMMCCF2.GetEPACommandPayload(ref epaMessage);
                        // No packet type is assigned in this case or in case 2, so these frames
                        // carry CommPacketStructure's initial packet type.
                        packet2.CommandType = 0x06;
                        packet2.PayloadData = epaMessage;
                        epaPacket = packet2.GetDataStream();
                        break;
                    case 2:
                        //output one packet of each type
                        CommPacketStructure packet3 = new CommPacketStructure();
                        CEPCFCmd eobjEPCF = new CEPCFCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobjEPCF);
                        eobjEPCF.GetEPACommandPayload(ref epaMessage);
                        // The three frames use command types 0x03, 0x05 and 0x1B and are each
                        // serialised on their own before joining, so the result is three complete
                        // frames back to back in that order.
                        packet3.CommandType = 0x03;
                        packet3.PayloadData = epaMessage;
                        byte[] packetA=packet3.GetDataStream() ;

                        CommPacketStructure packet4 = new CommPacketStructure();
                        CMTCFCmd eobjMTCF = new CMTCFCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobjMTCF);
                        eobjMTCF.GetEPACommandPayload(ref epaMessage);
                        packet4.CommandType = 0x05;
                        packet4.PayloadData = epaMessage;
                        byte[] packetB = packet4.GetDataStream();

                        CommPacketStructure packet5 = new CommPacketStructure();
                        CGPIOATUCmd eobjGPIOATUCF = new CGPIOATUCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobjGPIOATUCF);
                        eobjGPIOATUCF.GetEPACommandPayload(ref epaMessage);
                        packet5.CommandType = 0x1B;
                        packet5.PayloadData = epaMessage;
                        byte[] packetC = packet5.GetDataStream();
                        // CombineArrays is applied twice: first EPCF with MTCF, then that result
                        // with GPIOATU.
                        epaPacket = CombineArrays(CombineArrays(packetA, packetB), packetC);
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sent as a DNLOAD with command type 0x09 like FirmwareUpdate, but with packet type 0x01
        /// instead of 0x02.
        /// </summary>
        private static bool GetEPAForSetSystemFile(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CSetSystemFileCmd robj = new CSetSystemFileCmd();
                robj.SetPacketData(roomrPacket);
                CDNLOADCmd eobj = new CDNLOADCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(_Did, robj, ref eobj);
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = 0x09;
                packet.PacketType = 0x01;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same as GetValue but framed with packet type 0x01. GetSetValuePayloadFomPacket has no
        /// catch of its own, so a location id with no nodes throws here and this handler returns
        /// false.
        /// </summary>
        private static bool GetEPAForSetValue(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CSetValue robj = new CSetValue();
                robj.SetPacketData(roomrPacket);
                byte commandType = 0;
                epaMessage = GetSetValuePayloadFomPacket(robj, ref commandType);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = commandType;
                packet.PacketType = 0x01;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// System default becomes a FACTORYDEFAULT command with command type 0x0B; the reply
        /// carries the box number back as ID.
        /// </summary>
        private static bool GetEPAForSystemDefault(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CSystemDefault robj = new CSystemDefault();
                robj.SetPacketData(roomrPacket);
                CFACTORYDEFAULTCmd eobj = new CFACTORYDEFAULTCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = 0x0B;
                packet.PacketType = 0x02;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// An UPLOAD with command type 0x08; the copy also takes _Did.
        /// </summary>
        private static bool GetEPAForGetSystemFileCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CGetSystemFileCmd robj = new CGetSystemFileCmd();
                robj.SetPacketData(roomrPacket);
                CUPLOADCmd eobj = new CUPLOADCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(_Did,robj, ref eobj);
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = 0x08;
                packet.PacketType = 0x02;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reset becomes a RESET command with command type 0x0C and packet type 0x02.
        /// </summary>
        private static bool GetEPAForSystemReset(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CSystemReset robj = new CSystemReset();
                robj.SetPacketData(roomrPacket);
                CRESETCmd eobj = new CRESETCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = 0x0C;
                packet.PacketType = 0x02;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// SystemShutdown becomes a SHUTDOWN command with packet type 0x02; the reply path copies
        /// SHUTDOWN.ID straight back as the ID.
        /// </summary>
        private static bool GetEPAForSystemShutdown(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CSystemShutdown robj = new CSystemShutdown();
                robj.SetPacketData(roomrPacket);
                CSHUTDOWNCmd eobj = new CSHUTDOWNCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                // Shutdown uses command type 0x19 (SHUTDOWNCmd); the global port command uses 0x0E.
                packet.CommandType = 0x19;
                packet.PacketType = 0x02;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// The transfer direction picks the command: ToDevice sends DNLOAD (0x09), otherwise UPLOAD
        /// (0x08), both with packet type 0x02. On the way back, only a DNLOAD reply of Config file
        /// type becomes a CTransferFile; UPLOAD replies never produce one.
        /// </summary>
        private static bool GetEPAForTransferFile(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CTransferFile robj = new CTransferFile();
                robj.SetPacketData(roomrPacket);
                CommPacketStructure packet = new CommPacketStructure();
                if (robj.ToDevice)
                {
                    CDNLOADCmd eobj = new CDNLOADCmd();
                    ObveBexCommon.CopyRoomRCmdToEPACmd(_Did, robj, ref eobj);
                    eobj.GetEPACommandPayload(ref epaMessage);
                    packet.CommandType = 0x09;
                }
                else
                {
                    CUPLOADCmd eobj = new CUPLOADCmd();
                    ObveBexCommon.CopyRoomRCmdToEPACmd(_Did, robj, ref eobj);
                    eobj.GetEPACommandPayload(ref epaMessage);
                    packet.CommandType = 0x08;
                }

                packet.PacketType = 0x02;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Version query becomes a VERSION command with command type 0x0D and packet type 0x02.
        /// </summary>
        private static bool GetEPAForVersionCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                CVersionCmd robj = new CVersionCmd();
                robj.SetPacketData(roomrPacket);
                CVERSIONCmd eobj = new CVERSIONCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = 0x0D;
                packet.PacketType = 0x02;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// VTable becomes a VBOXTABLE command with command type 0x17; the reply fills a one-device
        /// table.
        /// </summary>
        private static bool GetEPAForVTableCmd(RmrProtocol.C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string epaMessage = string.Empty;
                RmrProtocol.CVTableCmd robj = new RmrProtocol.CVTableCmd();
                robj.SetPacketData(roomrPacket);
                DorbeMex.CVBOXTABLECmd eobj = new DorbeMex.CVBOXTABLECmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobj);
                eobj.GetEPACommandPayload(ref epaMessage);
                CommPacketStructure packet = new CommPacketStructure();
                packet.CommandType = 0x17;
                packet.PacketType = 0x02;
                packet.PayloadData = epaMessage;
                epaPacket = packet.GetDataStream();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Payloads shorter than 4 characters are not parsed, so the command keeps its initial
        /// AUTHENTICATION message and the split in the copy works on that. Connection.SuccessStatus
        /// is true only for a packet status of 1.
        /// </summary>
        private static bool GetSPacketForAUTHENTICATIONCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                DorbeMex.CAUTHENTICATIONCmd eobj = new DorbeMex.CAUTHENTICATIONCmd();
                if (packet.PayloadData.Length >= 4)
                {
                    eobj.SetEPACommandPayload(packet.PayloadData);
                }
                RmrProtocol.CConnect robj = new RmrProtocol.CConnect();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.Connection.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// A status of 1 is the only value treated as success, here and in the other inbound
        /// handlers.
        /// </summary>
        private static bool GetSPacketForBCEPCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CBCEPCmd eobj = new CBCEPCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CSetValue robj = new CSetValue();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Box replies become SetValue packets; the copy overload does the per-property rewriting
        /// of the message.
        /// </summary>
        private static bool GetSPacketForBOXCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CBOXCmd eobj = new CBOXCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CSetValue robj = new CSetValue();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Only the status carries information for this reply.
        /// </summary>
        private static bool GetSPacketForCLRMATRIXCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CCLRMATRIXCmd eobj = new CCLRMATRIXCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CClearMatrix robj = new CClearMatrix();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// The box number goes into ID; the status is the only other thing reported.
        /// </summary>
        private static bool GetSPacketForFACTORYDEFAULTCMDCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CFACTORYDEFAULTCmd eobj = new CFACTORYDEFAULTCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CSystemDefault robj = new CSystemDefault();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// The delay is copied back, and a value that does not fit in a ushort fails the
        /// conversion.
        /// </summary>
        private static bool GetSPacketForWAITCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CWAITCmd eobj = new CWAITCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CMacroDelay robj = new CMacroDelay();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// File type, name and box number are carried back along with the status.
        /// </summary>
        private static bool GetSPacketForDELFILECmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CDELFILECmd eobj = new CDELFILECmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CDeleteFiles robj = new CDeleteFiles();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Besides the boolean SuccessStatus, the raw status byte is stored in VTable.Status, so
        /// status values other than 1 remain visible in the result.
        /// </summary>
        private static bool GetSPacketForDISCOVERYCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CDISCOVERYCmd eobj = new CDISCOVERYCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CDiscovery robj = new CDiscovery();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                robj.VTable.Status = packet.Status;
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// The file type field decides which RmrProtocol command the reply becomes. Application,
        /// Kernel and FirmwareBundle give CFirmwareUpdate, Config gives CTransferFile, Software
        /// gives CSetSystemFileCmd, Live gives CGetLiveValues and Syslog gives CGetLog. Any other
        /// file type builds nothing, so roomrPacket stays the empty SPacket and the method still
        /// returns true.
        /// </summary>
        private static bool GetSPacketForDNLOADCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CDNLOADCmd eobj = new CDNLOADCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                ObveBexCommon.EUploadDownloadFileTypes fileTypeGet = (ObveBexCommon.EUploadDownloadFileTypes)eobj.DNLOAD.DNLOAD_FT;
                switch (fileTypeGet)
                {
                    case ObveBexCommon.EUploadDownloadFileTypes.Application:
                    case ObveBexCommon.EUploadDownloadFileTypes.Kernel:
                    case ObveBexCommon.EUploadDownloadFileTypes.FirmwareBundle:
                        CFirmwareUpdate robjfirmware = new CFirmwareUpdate();
                        CopyEPACmdToRoomRCmd(eobj, ref robjfirmware);
                        robjfirmware.SuccessStatus = (packet.Status == 1);
                        roomrPacket = robjfirmware.GetPacketData();
                        break;
                    case ObveBexCommon.EUploadDownloadFileTypes.Config:
                        CTransferFile robjTransfer= new CTransferFile();
                        CopyEPACmdToRoomRCmd(eobj, ref robjTransfer);
                        robjTransfer.SuccessStatus = (packet.Status == 1);
                        roomrPacket = robjTransfer.GetPacketData();
                        break;
                    case ObveBexCommon.EUploadDownloadFileTypes.Software:
                        CSetSystemFileCmd robjSetSystem = new CSetSystemFileCmd();
                        CopyEPACmdToRoomRCmd(eobj, ref robjSetSystem);
                        robjSetSystem.SuccessStatus = (packet.Status == 1);
                        roomrPacket = robjSetSystem.GetPacketData();
                        break;
                    case ObveBexCommon.EUploadDownloadFileTypes.Live:
                        CGetLiveValues robjLogFile = new CGetLiveValues();
                        CopyEPACmdToRoomRCmd(eobj, ref robjLogFile);
                        robjLogFile.SuccessStatus = (packet.Status == 1);
                        roomrPacket = robjLogFile.GetPacketData();
                        break;
                    case ObveBexCommon.EUploadDownloadFileTypes.Syslog:
                        CGetLog robjLiveFile = new CGetLog();
                        CopyEPACmdToRoomRCmd(eobj, ref robjLiveFile);
                        robjLiveFile.SuccessStatus = (packet.Status == 1);
                        roomrPacket = robjLiveFile.GetPacketData();
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// EPCF replies come back as a RunCommand with CommandType 1.
        /// </summary>
        private static bool GetSPacketForEPCFCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CEPCFCmd eobj = new CEPCFCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CRunCommand robj = new CRunCommand();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// On success the trimmed message is written to GroupName again after the copy, which
        /// already set it; a failed reply keeps the value the copy wrote.
        /// </summary>
        private static bool GetSPacketForEPCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CEPCmd eobj = new CEPCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CSetValue robj = new CSetValue();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                if (robj.SuccessStatus && eobj.EP.EP_MSG != string.Empty)
                {
                    robj.GroupName = eobj.EP.EP_MSG.Trim('\0');
                }
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Here GroupName gets the message without null trimming, while Message, set in the copy,
        /// holds the trimmed text.
        /// </summary>
        private static bool GetSPacketForEPRCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CEPRCmd eobj = new CEPRCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CSetValue robj = new CSetValue();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                if (robj.SuccessStatus && eobj.EPR.EPR_MSG!=string.Empty)
                {
                    robj.GroupName =eobj.EPR.EPR_MSG;
                }
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// GP replies map to CDanteGlobalPortCmd with the GP_EN value as ID.
        /// </summary>
        private static bool GetSPacketForGPCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CGPCmd eobj = new CGPCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CDanteGlobalPortCmd robj = new CDanteGlobalPortCmd();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// GPIOATU replies come back as a RunCommand with CommandType 1.
        /// </summary>
        private static bool GetSPacketForGPIOATUCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CGPIOATUCmd eobj = new CGPIOATUCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CRunCommand robj = new CRunCommand();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Pin connector, number and state come back as bytes; any of them out of byte range makes
        /// this return false.
        /// </summary>
        private static bool GetSPacketForGPIOCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CGPIOCmd eobj = new CGPIOCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CGpioOutputPinUpdate robj = new CGpioOutputPinUpdate();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Heartbeat replies keep the box number as ID and the trimmed message.
        /// </summary>
        private static bool GetSPacketForHEARTBEATCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CHEARTBEATCmd eobj = new CHEARTBEATCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CHeartBeat robj = new CHeartBeat();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Always fails, so ConvertFromEpa returns false for this command type; MFG and
        /// RAMPINFORMATION behave the same way.
        /// </summary>
        private static bool GetSPacketForINTERNALHANDLERPINGCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            return (false);
        }

        /// <summary>
        /// The copy expands the reply into LEVELQUERY_NLQ meter entries that all share one
        /// location, type and gain.
        /// </summary>
        private static bool GetSPacketForLEVELQUERYCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CLEVELQUERYCmd eobj = new CLEVELQUERYCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CMeterCmd robj = new CMeterCmd();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// A percentage text that is not a number from 0 to 255 makes the copy throw, and this
        /// returns false.
        /// </summary>
        private static bool GetSPacketForLOADSTATCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CLOADSTATCmd eobj = new CLOADSTATCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CFirmwareUpgradeStatus robj = new CFirmwareUpgradeStatus();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// MCCF replies come back as a RunCommand with CommandType 0.
        /// </summary>
        private static bool GetSPacketForMCCFCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CMCCFCmd eobj = new CMCCFCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CRunCommand robj = new CRunCommand();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Always returns false with an empty SPacket.
        /// </summary>
        private static bool GetSPacketForMFGCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            return (false);
        }

        /// <summary>
        /// MTCF replies come back as a RunCommand with CommandType 1.
        /// </summary>
        private static bool GetSPacketForMTCFCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CMTCFCmd eobj = new CMTCFCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CRunCommand robj = new CRunCommand();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Needs Kernel to be set, since the copy resolves logical channels through
        /// Kernel.SystemRoom.
        /// </summary>
        private static bool GetSPacketForMTXCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                DorbeMex.CMTXCmd eobj = new CMTXCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CMatrixCmd robj = new CMatrixCmd();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                // 999999 is the marker GetEPAForMatrixCmd sends when attenuation is unused. Seeing
                // it here sets UseAttenuation back to false, while the marker value itself stays
                // in Attenuation.
                if (robj.Crosspoint.Attenuation == 999999)
                {
                    robj.UseAttenuation = false;
                }
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Always returns false with an empty SPacket.
        /// </summary>
        private static bool GetSPacketForRAMPINFORMATIONCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            return (false);
        }

        /// <summary>
        /// Reset replies carry the box number and message back with the status.
        /// </summary>
        private static bool GetSPacketForRESETCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CRESETCmd eobj = new CRESETCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CSystemReset robj = new CSystemReset();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Shutdown replies take their ID straight from the SHUTDOWN fields.
        /// </summary>
        private static bool GetSPacketForSHUTDOWNCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CSHUTDOWNCmd eobj = new CSHUTDOWNCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CSystemShutdown robj = new CSystemShutdown();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same dispatch on file type as the DNLOAD reply, except that Software gives
        /// CGetSystemFileCmd and there is no Config case. A Config or other unlisted upload reply
        /// builds nothing and still returns true.
        /// </summary>
        private static bool GetSPacketForUPLOADCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CUPLOADCmd eobj = new CUPLOADCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                ObveBexCommon.EUploadDownloadFileTypes fileTypeGet = (ObveBexCommon.EUploadDownloadFileTypes)eobj.UPLOAD.UPLOAD_FT;
                switch (fileTypeGet)
                {
                    case ObveBexCommon.EUploadDownloadFileTypes.Application:
                    case ObveBexCommon.EUploadDownloadFileTypes.Kernel:
                    case ObveBexCommon.EUploadDownloadFileTypes.FirmwareBundle:
                        CFirmwareUpdate robjFirmware = new CFirmwareUpdate();
                        CopyEPACmdToRoomRCmd(eobj, ref robjFirmware);
                        robjFirmware.SuccessStatus = (packet.Status == 1);
                        roomrPacket = robjFirmware.GetPacketData();
                        break;
                    case ObveBexCommon.EUploadDownloadFileTypes.Software:
                        CGetSystemFileCmd robjGetSystem = new CGetSystemFileCmd();
                        CopyEPACmdToRoomRCmd(eobj, ref robjGetSystem);
                        robjGetSystem.SuccessStatus = (packet.Status == 1);
                        roomrPacket = robjGetSystem.GetPacketData();
                        break;
                    case ObveBexCommon.EUploadDownloadFileTypes.Live:
                        CGetLiveValues robjLogFile = new CGetLiveValues();
                        CopyEPACmdToRoomRCmd(eobj, ref robjLogFile);
                        robjLogFile.SuccessStatus = (packet.Status == 1);
                        roomrPacket = robjLogFile.GetPacketData();
                        break;
                    case ObveBexCommon.EUploadDownloadFileTypes.Syslog:
                        CGetLog robjLiveFile = new CGetLog();
                        CopyEPACmdToRoomRCmd(eobj, ref robjLiveFile);
                        robjLiveFile.SuccessStatus = (packet.Status == 1);
                        roomrPacket = robjLiveFile.GetPacketData();
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// As with discovery, the raw status byte is kept in VTable.Status alongside the boolean
        /// SuccessStatus.
        /// </summary>
        private static bool GetSPacketForVBOXTABLECmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                DorbeMex.CVBOXTABLECmd eobj = new DorbeMex.CVBOXTABLECmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                RmrProtocol.CVTableCmd robj = new RmrProtocol.CVTableCmd();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                robj.VTable.Status = packet.Status;
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// The version string is trimmed of null characters, and the numeric fields must fit their
        /// RmrProtocol types or the conversion fails.
        /// </summary>
        private static bool GetSPacketForVERSIONCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                CVERSIONCmd eobj = new CVERSIONCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                CVersionCmd robj = new CVersionCmd();
                CopyEPACmdToRoomRCmd(eobj, ref robj);
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Picks the DorbeMex command from the type of the last node in the location id. Box,
        /// Processor, Channel, Port and Group locations become a CEPCmd with command type 0x1. A
        /// Router location becomes a CBOXCmd with command type 0x7 unless its property index is
        /// 168, in which case nothing is rendered. Other object types, and any exception, leave the
        /// message empty and commandType unchanged.
        /// </summary>
        private static string GetGetValuePayloadFomPacket(CGetValue robj,ref byte commandType)
        {
            string epaMessage = string.Empty;
            try
            {
                // A location with Count 0 indexes -1 and throws, and the empty catch below turns
                // that into an empty message.
                EObjects objectType = (EObjects)robj.LocationID.IDNode[robj.LocationID.Count - 1].Type;
                switch (objectType)
                {
                    case EObjects.Box:
                    case EObjects.Processor:
                    case EObjects.Channel:
                    case EObjects.Port:
                    case EObjects.Group:
                        CEPCmd eobjEP = new CEPCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobjEP);
                        eobjEP.GetEPACommandPayload(ref epaMessage);
                        commandType = 0x1;
                        break;
                    case EObjects.Router:
                        // A router with property index 168 gets no payload and no command type.
                        if (robj.PropertyIndex != 168)
                        {
                            CBOXCmd eobjBX = new CBOXCmd();
                            ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobjBX);
                            eobjBX.GetEPACommandPayload(ref epaMessage);
                            commandType = 0x7;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch
            {
            }
            // Callers get an empty string both when no case matched and when an exception was
            // swallowed; GetEPAForGetValue still frames that and returns success.
            return epaMessage;
        }

        /// <summary>
        /// Same selection as the GetValue helper, but without a try block, so a location with no
        /// nodes throws up to GetEPAForSetValue, which reports false.
        /// </summary>
        private static string GetSetValuePayloadFomPacket(CSetValue robj, ref byte commandType)
        {
            string epaMessage = string.Empty;
            
            EObjects objectType = (EObjects)robj.LocationID.IDNode[robj.LocationID.Count - 1].Type;
            switch (objectType)
            {
                case EObjects.Box:
                case EObjects.Processor:
                case EObjects.Channel:
                case EObjects.Port:
                case EObjects.Group:
                    CEPCmd eobjEP = new CEPCmd();
                    ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobjEP);
                    eobjEP.GetEPACommandPayload(ref epaMessage);
                    commandType = 0x1;
                    break;
                case EObjects.Router:
                    if (robj.PropertyIndex != 168)
                    {
                        CBOXCmd eobjBX = new CBOXCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref eobjBX);
                        eobjBX.GetEPACommandPayload(ref epaMessage);
                        commandType = 0x7;
                    }
                    break;
                default:
                    break;
            }
            return epaMessage;
        }

        /// <summary>
        /// Returns a new array with ary1 followed by ary2; for inputs of 10 and 12 bytes the result
        /// has 22 bytes, with ary2 starting at index 10. Neither input is modified.
        /// </summary>
        private static byte[] CombineArrays(byte[] ary1, byte[] ary2)
        {
            byte[] array = new byte[ary1.Length + ary2.Length];
            ary1.CopyTo(array, 0);
            ary2.CopyTo(array, ary1.Length);
            return array;
        }

        /// <summary>
        /// Collapses the crosspoint type to two values: Normal and Disconnect give 0, and Fixed,
        /// FailSafe and ClearPreset give 1. Any value that is none of these also gives 1, because
        /// dataToReturn starts at 1.
        /// </summary>
        private static UInt16 GetCrosspointType(UInt16 crosspointType)
        {
            UInt16 dataToReturn=1;
            switch ((Common.Utahsystem.CrosspointType)crosspointType)
            {
                case CrosspointType.Normal:
                case CrosspointType.Disconnect:
                    dataToReturn = 0;
                    break;
                case CrosspointType.Fixed:
                case CrosspointType.FailSafe:
                case CrosspointType.ClearPreset:
                    dataToReturn = 1;
                    break;
                default:
                    break;
            }
            return dataToReturn;
        }

        /// <summary>
        /// Parses the RAMP payload, so a malformed payload still returns false, then answers with a
        /// CSetSystemFileCmd that carries only the status. None of the parsed RAMP fields are
        /// copied into it.
        /// </summary>
        private static bool GetSPacketForRAMPCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new RmrProtocol.C1Packet.SPacket();
            try
            {
                DorbeMex.CRAMPCmd eobj = new CRAMPCmd();
                eobj.SetEPACommandPayload(packet.PayloadData);
                RmrProtocol.CSetSystemFileCmd robj = new RmrProtocol.CSetSystemFileCmd();
                robj.SuccessStatus = (packet.Status == 1);
                roomrPacket = robj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }
    }
}
