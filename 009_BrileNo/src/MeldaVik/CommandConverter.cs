/*
 * Translates commands in both directions between RmrProtocol_V2 packets (C1Packet.SPacket) and
 * framed EPA byte streams built with CommPacketStructure. ConvertToEPA picks a builder by payload
 * type. Each builder loads the packet into a typed RmrProtocol_V2 object, copies it into a BrileNo
 * command through ObveBexCommon, serializes that command's payload string and wraps it in a frame
 * with a command code and a packet type. ConvertFromEpa runs the path the other way: it parses the
 * stream, dispatches on its command type, decodes the payload into a BrileNo command and copies
 * fields back through the private CopyEPACmdToRoomRCmd overloads, taking success from a Status of
 * 1. The static Kernel must be set before any matrix conversion, and a null GroupTypes turns
 * group-name lookup off.
 */
using System;
using CommPacketStructure = ObveBex.CommPacketStructure;
using System.Collections.Generic;
using RmrProtocol_V2;
using BrileNo;
using static Common.Utahsystem;

namespace MeldaVik
{
    #region Command Convertor
    /// <summary>
    /// Every member is static, so one Kernel and one GroupTypes value are seen by all callers in
    /// the process. ConvertToEPA and ConvertFromEpa are the only public entry points. All other
    /// methods are private builders, parsers and field copiers that those two dispatch to, grouped
    /// by direction in the regions below. The copiers take did and boxType even where they ignore
    /// them, so that every handler can call them the same way.
    /// </summary>
    public class CommandConverter
    {
        #region Properties
        /// <summary>
        /// Both matrix conversions read Kernel.SystemRoom and pass it to ObveBexCommon to map
        /// between logical channels and EPA endpoints. If Kernel is null when a matrix packet is
        /// converted, the resulting exception is caught by that converter and the call returns
        /// false. It therefore has to be assigned before any matrix traffic is converted in either
        /// direction.
        /// </summary>
        public static CKernel Kernel { get; set; }
        /// <summary>
        /// Maps a group name, taken as the first space- or comma-separated word of an EP message,
        /// to its RmrProtocol_V2 object type. IsFilterCommand and the EP-to-SetValue copy look
        /// names up here. On a hit they rewrite the endpoint type from the object type and set the
        /// endpoint number to 1 before any ids are built. When this property is null, both skip the
        /// lookup and use the message as it stands.
        /// </summary>
        public static Dictionary<string, RmrProtocol_V2.Constants.EObjects> GroupTypes { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Turns one RmrProtocol_V2 packet into a framed EPA byte stream by dispatching on the
        /// payload type in its header to the matching GetEPAFor builder. It returns false with
        /// epaPacket null for unmatched payload types and for DISCONNECT, whose builder always
        /// fails. The did argument goes only to the firmware update, upgrade status, log, get and
        /// set system file, GPIO and file transfer builders. Those hand it to the ObveBexCommon
        /// copy overloads that take a device id; every other builder ignores it.
        /// </summary>
        public static bool ConvertToEPA(C1Packet.SPacket roomrPacket, out byte[] epaPacket, byte did)
        {
            bool result = true;
            epaPacket = null;
            // The header value is cast straight to the enum, so a number with no named member does
            // not throw here; it falls through to the default case and the method returns false.
            switch ((RmrProtocol_V2.Constants.EPayloadType)roomrPacket.Payload.Header.PayloadType)
            {
                case RmrProtocol_V2.Constants.EPayloadType.DISCOVERY:
                    result = GetEPAForDiscovery(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.DISCONNECT:
                    result = GetEPAForDisconnect(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.CONNECT:
                    result = GetEPAForConnect(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.FIRMWARE_UPDATE:
                    result = GetEPAForFirmwareUpdate(roomrPacket, out epaPacket, did);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.FIRMWARE_UPGRADE_STATUS:
                    result = GetEPAForFirmwareUpgradeStatus(roomrPacket, out epaPacket, did);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.SYSTEM_RESET:
                    result = GetEPAForSystemReset(roomrPacket, out epaPacket);
                    break;
                // GET_VALUE and SET_VALUE have no fixed EPA command code. Their builders choose EP
                // or BOX per addressed object, while every other case below always produces the
                // same command code.
                case RmrProtocol_V2.Constants.EPayloadType.METER:
                    result = GetEPAForMeterCmd(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.GET_VALUE:
                    result = GetEPAForGetValue(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.SET_VALUE:
                    result = GetEPAForSetValue(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.GET_LOG:
                    result = GetEPAForGetLog(roomrPacket, out epaPacket, did);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.GET_SYSTEM_BINARY_FILE:
                    result = GetEPAForGetSystemFileCmd(roomrPacket, out epaPacket, did);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.SET_SYSTEM_BINARY_FILE:
                    result = GetEPAForSetSystemFile(roomrPacket, out epaPacket, did);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.VBOX_TABLE:
                    result = GetEPAForVTableCmd(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.SYSTEM_SHUTDOWN:
                    result = GetEPAForSystemShutdown(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.SYSTEM_DEFAULT:
                    result = GetEPAForSystemDefault(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.MATRIX:
                    result = GetEPAForMatrixCmd(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.VERSION:
                    result = GetEPAForVersionCmd(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.MACRO_DELAY:
                    result = GetEPAForMacroDelay(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.GET_LIVE_VALUES:
                    result = GetEPAForGetLiveValues(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.GPIO_OUTPUT_PIN_UPDATE:
                    result = GetEPAForGpioOutputPinUpdate(roomrPacket, out epaPacket, did);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.RUN_COMMAND:
                    result = GetEPAForRunCommand(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.GP:
                    result = GetEPAForDanteGlobalPortCmd(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.DELETE_FILES:
                    result = GetEPAForDeleteFiles(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.CLEAR_MATRIX:
                    result = GetEPAForClearMatrix(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.TRANSFER_FILE:
                    result = GetEPAForTransferFile(roomrPacket, out epaPacket, did);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.HEART_BEAT:
                    result = GetEPAForHeartBeat(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.CROSSOVER_FILTER:
                    result = GetEPAForCrossoverFilterCmd(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.HORN_FILTER:
                    result = GetEPAForHornFilterCmd(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.NOTCH_FILTER:
                    result = GetEPAForNotchFilterCmd(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.PASS_FILTER:
                    result = GetEPAForPassFilterCmd(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.PEQ_FILTER:
                    result = GetEPAForPeqFilterCmd(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.SHELVING_FILTER:
                    result = GetEPAForShelvingFilterCmd(roomrPacket, out epaPacket);
                    break;
                case RmrProtocol_V2.Constants.EPayloadType.CLEAR_FILTER:
                    result = GetEPAForClearFilter(roomrPacket, out epaPacket);
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Parses one framed EPA stream and rebuilds the matching RmrProtocol_V2 packet. did and
        /// boxType flow into the copy overloads, which use them to build location ids. Each frame's
        /// own Status field decides the packet's SuccessStatus. roomrPacket is always assigned, to
        /// an empty SPacket when nothing could be converted, so callers must go by the bool result
        /// and not by whether the packet looks filled.
        /// </summary>
        public static bool ConvertFromEpa(byte boxType, byte did, byte[] epaPacket, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            CommPacketStructure packet = new CommPacketStructure();
            // If the stream cannot be parsed into a frame, the switch is skipped and the empty
            // packet created above is returned with false.
            result = packet.SetDataFromStream(epaPacket);
            if (result)
            {
                switch ((BrileNo.Constants.EPayloadType)packet.CommandType)
                {
                    case BrileNo.Constants.EPayloadType.EPCmd:
                        {
                            // EP commands carry both plain property sets and filter settings, so
                            // the payload is decoded here only to classify it. IsFilterCommand may
                            // rewrite the endpoint fields of this decoded copy. Both handlers
                            // decode PayloadData again from scratch, so that rewrite never reaches
                            // them.
                            BrileNo.CEPCmd command = new BrileNo.CEPCmd();
                            command.SetEPACommandPayload(packet.PayloadData);
                            if (IsFilterCommand(command))
                            {
                                // Passing false selects the EP-message parsing path in
                                // GetSPacketForFILTERCmd, where filter fields are read from EP_MSG
                                // with the shorter EP layout, which has no bypass word.
                                result = GetSPacketForFILTERCmd(packet, out roomrPacket, did, boxType, false);
                            }
                            else
                            {
                                result = GetSPacketForEPCmd(packet, out roomrPacket, did, boxType);
                            }
                            break;
                        }
                    case BrileNo.Constants.EPayloadType.EPRCmd:
                        result = GetSPacketForEPRCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.EPCFCmd:
                        result = GetSPacketForEPCFCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.MTXCmd:
                        result = GetSPacketForMTXCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.MTCFCmd:
                        result = GetSPacketForMTCFCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.MCCFCmd:
                        result = GetSPacketForMCCFCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.BOXCmd:
                        result = GetSPacketForBOXCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.UPLOADCmd:
                        result = GetSPacketForUPLOADCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.DNLOADCmd:
                        result = GetSPacketForDNLOADCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.LOADSTATCmd:
                        result = GetSPacketForLOADSTATCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.FACTORYDEFAULTCmd:
                        result = GetSPacketForFACTORYDEFAULTCMDCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.RESETCmd:
                        result = GetSPacketForRESETCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.VERSIONCmd:
                        result = GetSPacketForVERSIONCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.GPCmd:
                        result = GetSPacketForGPCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.DISCOVERYCmd:
                        result = GetSPacketForDISCOVERYCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.AUTHENTICATIONCmd:
                        result = GetSPacketForAUTHENTICATIONCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                        result = GetSPacketForINTERNALHANDLERPINGCmd(packet, out roomrPacket);
                        break;
                    case BrileNo.Constants.EPayloadType.WAITCmd:
                        result = GetSPacketForWAITCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.RAMPCmd:
                        result = GetSPacketForRAMPCmd(packet, out roomrPacket);
                        break;
                    case BrileNo.Constants.EPayloadType.RAMPINFORMATIONCmd:
                        result = GetSPacketForRAMPINFORMATIONCmd(packet, out roomrPacket);
                        break;
                    case BrileNo.Constants.EPayloadType.BCEPCmd:
                        result = GetSPacketForBCEPCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.GPIOCmd:
                        result = GetSPacketForGPIOCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.VBOXTABLECmd:
                        result = GetSPacketForVBOXTABLECmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.LEVELQUERYCmd:
                        result = GetSPacketForLEVELQUERYCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.SHUTDOWNCmd:
                        result = GetSPacketForSHUTDOWNCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.MFGCmd:
                        result = GetSPacketForMFGCmd(packet, out roomrPacket);
                        break;
                    case BrileNo.Constants.EPayloadType.GPIOATUCmd:
                        result = GetSPacketForGPIOATUCmd(packet, out roomrPacket, did, boxType);
                        break;
                    // These three types, DEFAULTCMD and TELNET are recognized but have no
                    // conversion, so they return false with the empty packet. INTERNALHANDLERPING,
                    // MFG and RAMPINFORMATION reach the same result through handlers that always
                    // return false.
                    case BrileNo.Constants.EPayloadType.ADVCMDTUCmd:
                    case BrileNo.Constants.EPayloadType.GPIOICmd:
                    case BrileNo.Constants.EPayloadType.BXCFCmd:
                        result = false;
                        break;
                    case BrileNo.Constants.EPayloadType.DELFILECmd:
                        result = GetSPacketForDELFILECmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.FILTERCmd:
                        // A native FILTER command is always read with the FILTER_MSG layout, which
                        // ends with a bypass word that the EP layout lacks.
                        result = GetSPacketForFILTERCmd(packet, out roomrPacket, did, boxType, true);
                        break;
                    case BrileNo.Constants.EPayloadType.CLRMATRIXCmd:
                        result = GetSPacketForCLRMATRIXCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.DEFAULTCMDCmd:
                        result = false;
                        break;
                    case BrileNo.Constants.EPayloadType.HEARTBEATCmd:
                        result = GetSPacketForHEARTBEATCmd(packet, out roomrPacket, did, boxType);
                        break;
                    case BrileNo.Constants.EPayloadType.TELNETCmd:
                        result = false;
                        break;
                    default:
                        result = false;
                        break;
                }
            }

            return result;
        }
        #endregion

        #region Private Methods
        #region Convert Roomr to EPA
        /// <summary>
        /// Builds a CLEAR_FILTER request: the packet is loaded into a CClearFilter, copied into a
        /// FILTER command, serialized to its payload string and framed. Most builders below repeat
        /// this load, copy, serialize and frame sequence and differ only in object types and header
        /// values. Apart from GetEPAForDisconnect, every builder catches any exception and returns
        /// false with epaPacket still null, because the stream is assigned only as the last step.
        /// </summary>
        private static bool GetEPAForClearFilter(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CClearFilter obj = new CClearFilter();
                obj.SetPacketData(roomrPacket);

                CFILTERCmd command = new CFILTERCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                // Command code 32 with packet type 1 is shared by all seven filter builders:
                // clear, crossover, horn, notch, pass, PEQ and shelving. The reverse path tells
                // them apart by the filter type word inside the message, not by the frame header.
                container.CommandType = 32;
                container.PacketType = 1;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Frames a CLEAR_MATRIX request with command code 33 and packet type 1. The reverse
        /// CLRMATRIX copy sets no fields, so only the success flag comes back in the reply packet.
        /// </summary>
        private static bool GetEPAForClearMatrix(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CClearMatrix obj = new CClearMatrix();
                obj.SetPacketData(roomrPacket);

                CCLRMATRIXCmd command = new CCLRMATRIXCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 33;
                container.PacketType = 1;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// A RmrProtocol_V2 CONNECT becomes an EPA AUTHENTICATION command with code 16 and packet
        /// type 3. The reverse handler reads the user name and password from the first two
        /// space-separated words of the authentication message.
        /// </summary>
        private static bool GetEPAForConnect(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CConnect obj = new CConnect();
                obj.SetPacketData(roomrPacket);

                CAUTHENTICATIONCmd command = new CAUTHENTICATIONCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 16;
                container.PacketType = 3;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Crossover settings go out as a FILTER command; ObveBexCommon decides how the fields are
        /// written. The reverse parse in this class expects type, frequency, slope, sub-type and
        /// bypass words in that order after any group name.
        /// </summary>
        private static bool GetEPAForCrossoverFilterCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CCrossoverFilterCmd obj = new CCrossoverFilterCmd();
                obj.SetPacketData(roomrPacket);

                CFILTERCmd command = new CFILTERCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 32;
                container.PacketType = 1;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// The Dante global port packet maps to the EPA GP command with code 14 and packet type 2.
        /// On the way back only GP_EN and the trimmed message are kept, as ID and Message.
        /// </summary>
        private static bool GetEPAForDanteGlobalPortCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CDanteGlobalPortCmd obj = new CDanteGlobalPortCmd();
                obj.SetPacketData(roomrPacket);

                CGPCmd command = new CGPCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 14;
                container.PacketType = 2;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// File deletion uses code 31 with packet type 3, the same packet type as CONNECT and
        /// DISCOVERY. The reverse DELFILE copy restores the file type, file name, message and box
        /// number.
        /// </summary>
        private static bool GetEPAForDeleteFiles(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CDeleteFiles obj = new CDeleteFiles();
                obj.SetPacketData(roomrPacket);

                CDELFILECmd command = new CDELFILECmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 31;
                container.PacketType = 3;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// No EPA form exists for a disconnect, so this always returns false with a null stream,
        /// which ConvertToEPA passes straight through to its caller.
        /// </summary>
        private static bool GetEPAForDisconnect(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            epaPacket = null;
            return false;
        }

        /// <summary>
        /// Discovery goes out with code 15 and packet type 3. On return the discovery message is
        /// split on commas and only its first field is kept as the VTable name.
        /// </summary>
        private static bool GetEPAForDiscovery(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CDiscovery obj = new CDiscovery();
                obj.SetPacketData(roomrPacket);

                CDISCOVERYCmd command = new CDISCOVERYCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 15;
                container.PacketType = 3;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Firmware pushes use the DNLOAD command with code 9 and packet type 2, and did goes into
        /// the copy overload that takes a device id. SET_SYSTEM_BINARY_FILE uses the same code with
        /// packet type 1, and a TRANSFER_FILE toward the device also uses code 9.
        /// </summary>
        private static bool GetEPAForFirmwareUpdate(C1Packet.SPacket roomrPacket, out byte[] epaPacket, byte did)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CFirmwareUpdate obj = new CFirmwareUpdate();
                obj.SetPacketData(roomrPacket);

                CDNLOADCmd command = new CDNLOADCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(did, obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 9;
                container.PacketType = 2;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Firmware upgrade progress is queried with the LOADSTAT command, code 10. The reply's
        /// message text is parsed back as a whole-number percentage.
        /// </summary>
        private static bool GetEPAForFirmwareUpgradeStatus(C1Packet.SPacket roomrPacket, out byte[] epaPacket, byte did)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CFirmwareUpgradeStatus obj = new CFirmwareUpgradeStatus();
                obj.SetPacketData(roomrPacket);

                CLOADSTATCmd command = new CLOADSTATCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(did, obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 10;
                container.PacketType = 2;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Live values, logs and system file reads all travel as UPLOAD commands with code 8 and
        /// packet type 2. This is the only one of those builders that calls the copy overload
        /// without did.
        /// </summary>
        private static bool GetEPAForGetLiveValues(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CGetLiveValues obj = new CGetLiveValues();
                obj.SetPacketData(roomrPacket);
                CUPLOADCmd command = new CUPLOADCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 8;
                container.PacketType = 2;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// The reverse path cannot tell a log reply from other uploads by the frame header.
        /// GetSPacketForUPLOADCmd and GetSPacketForDNLOADCmd choose CGetLog from the file type
        /// field instead.
        /// </summary>
        private static bool GetEPAForGetLog(C1Packet.SPacket roomrPacket, out byte[] epaPacket, byte did)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CGetLog obj = new CGetLog();
                obj.SetPacketData(roomrPacket);

                CUPLOADCmd command = new CUPLOADCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(did, obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 8;
                container.PacketType = 2;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// GET_VALUE has no fixed EPA command. GetGetValuePayloadFomPacket picks EP (code 1) or BOX
        /// (code 7) from the kind of object addressed and returns the code through commandType. If
        /// no case matches, or the helper swallows an exception, commandType stays 0 and the
        /// payload stays empty. A frame with command code 0 is still produced, and the method
        /// returns true.
        /// </summary>
        private static bool GetEPAForGetValue(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CGetValue obj = new CGetValue();
                obj.SetPacketData(roomrPacket);

                byte commandType = 0;
                payload = GetGetValuePayloadFomPacket(obj, ref commandType);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = commandType;
                container.PacketType = 2;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// GPIO output pin updates use the GPIO command, code 22, with did passed to the copy. The
        /// reply restores the connector, pin number, pin state and message.
        /// </summary>
        private static bool GetEPAForGpioOutputPinUpdate(C1Packet.SPacket roomrPacket, out byte[] epaPacket, byte did)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CGpioOutputPinUpdate obj = new CGpioOutputPinUpdate();
                obj.SetPacketData(roomrPacket);

                CGPIOCmd command = new CGPIOCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(did, obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 22;
                container.PacketType = 2;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }
		
		/// <summary>
		/// Heartbeats use code 35 with packet type 1. Replies go back through the HEARTBEAT copy,
		/// which keeps the box number as ID along with the trimmed message.
		/// </summary>
		private static bool GetEPAForHeartBeat(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CHeartBeat obj = new CHeartBeat();
                obj.SetPacketData(roomrPacket);

                CHEARTBEATCmd command = new CHEARTBEATCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 35;
                container.PacketType = 1;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Horn settings share the FILTER frame. For horns the reverse FILTER parse reads only the
        /// frequency and bypass words, skipping the type word and the two words between them.
        /// </summary>
        private static bool GetEPAForHornFilterCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CHornFilterCmd obj = new CHornFilterCmd();
                obj.SetPacketData(roomrPacket);

                CFILTERCmd command = new CFILTERCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 32;
                container.PacketType = 1;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Macro delays become WAIT commands with code 18. The reply's WAIT_DLY is narrowed back to
        /// a 16-bit DelayTime, so a delay above 65535 makes the reverse conversion throw and return
        /// false.
        /// </summary>
        private static bool GetEPAForMacroDelay(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CMacroDelay obj = new CMacroDelay();
                obj.SetPacketData(roomrPacket);

                CWAITCmd command = new CWAITCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 18;
                container.PacketType = 2;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Matrix crosspoints map to the MTX command, code 4. The copy needs Kernel.SystemRoom to
        /// resolve channels. After the copy, the attenuation value is overwritten with a marker
        /// when the request uses no attenuation.
        /// </summary>
        private static bool GetEPAForMatrixCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CMatrixCmd obj = new CMatrixCmd();
                obj.SetPacketData(roomrPacket);

                CMTXCmd command = new CMTXCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(Kernel.SystemRoom, obj, ref command);
                // GetSPacketForMTXCmd looks for this exact value in replies and sets
                // UseAttenuation back to false, so the two literals have to stay equal.
                if (obj.UseAttenuation == false)
                {
                    command.MTX.MTX_CPAV = new decimal(999999); // To Indicate no attenuation
                }

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 4;

                // A query is framed with packet type 2 and a change with packet type 1. This
                // matches the split between the get and set builders: GET_VALUE uses 2 and
                // SET_VALUE uses 1.
                if (obj.Query == true)
                {
                    container.PacketType = 2;
                }
                else
                {
                    container.PacketType = 1;
                }

                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Meter reads become LEVELQUERY commands with code 24 and packet type 2. The reply is
        /// expanded into a meter array by the LEVELQUERY copy.
        /// </summary>
        private static bool GetEPAForMeterCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CMeterCmd obj = new CMeterCmd();
                obj.SetPacketData(roomrPacket);

                CLEVELQUERYCmd command = new CLEVELQUERYCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 24;
                container.PacketType = 2;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Notch settings share the FILTER frame. On return the reverse parse takes the frequency
        /// from the second word and the bandwidth from the fourth, after any group name.
        /// </summary>
        private static bool GetEPAForNotchFilterCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CNotchFilterCmd obj = new CNotchFilterCmd();
                obj.SetPacketData(roomrPacket);

                CFILTERCmd command = new CFILTERCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 32;
                container.PacketType = 1;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Pass filters share the FILTER frame. On return only the type, frequency and bypass words
        /// are read.
        /// </summary>
        private static bool GetEPAForPassFilterCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CPassFilterCmd obj = new CPassFilterCmd();
                obj.SetPacketData(roomrPacket);

                CFILTERCmd command = new CFILTERCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 32;
                container.PacketType = 1;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// PEQ settings share the FILTER frame. The reverse parse skips the type word and reads
        /// frequency, gain, bandwidth and bypass.
        /// </summary>
        private static bool GetEPAForPeqFilterCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CPeqFilterCmd obj = new CPeqFilterCmd();
                obj.SetPacketData(roomrPacket);

                CFILTERCmd command = new CFILTERCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 32;
                container.PacketType = 1;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Runs a stored command in one of three ways, selected by the packet's CommandType. 0
        /// sends an MCCF command, 1 sends an MCCF command whose name gets a _Run suffix, and 2
        /// sends three frames back to back. Any other value matches no case, so the method returns
        /// true while epaPacket is still null.
        /// </summary>
        private static bool GetEPAForRunCommand(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CRunCommand obj = new CRunCommand();
                obj.SetPacketData(roomrPacket);

                byte type = obj.CommandType;

                switch (type)
                {
                    // Case 0 sends a single MCCF frame, code 6, with packet type 2 and the command
                    // name exactly as copied.
                    case 0:
                        {
                            CommPacketStructure container = new CommPacketStructure();
                            CMCCFCmd command = new CMCCFCmd();
                            ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);
                            command.GetEPACommandPayload(ref payload);
                            container.CommandType = 6;
                            container.PacketType = 2;
                            container.PayloadData = payload;
                            epaPacket = container.GetDataStream();
                            break;
                        }
                    // Case 1 uses the same code 6 as case 0 but does not set PacketType. The frame
                    // carries whatever value a new CommPacketStructure starts with.
                    case 1:
                        {
                            CommPacketStructure container = new CommPacketStructure();
                            CMCCFCmd command = new CMCCFCmd();
                            ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);
                            // Appending _Run changes the message length, so MCCF_MSGL is
                            // recomputed from the new length with AdjustMSGL. Without this step
                            // the declared length would still describe the unsuffixed name. For
                            // example, a 5-character name grows to 9 characters before AdjustMSGL
                            // is applied.
                            command.MCCF.MCCF_MSG += "_Run";
                            command.MCCF.MCCF_MSGL = ObveBexCommon.AdjustMSGL(command.MCCF.MCCF_MSG.Length);
                            command.GetEPACommandPayload(ref payload);
                            container.CommandType = 6;                            
                            container.PayloadData = payload;
                            epaPacket = container.GetDataStream();
                            break;
                        }
                    // Case 2 produces a preset frame (EPCF, code 3), then an MTCF frame (code 5),
                    // then a GPIOATU frame (code 27), each built from the same CRunCommand. It
                    // joins them into one byte array in that order. None of the three sets
                    // PacketType.
                    case 2:
                        {
                            CommPacketStructure container = new CommPacketStructure();
                            CEPCFCmd command = new CEPCFCmd();
                            ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);
                            command.GetEPACommandPayload(ref payload);
                            container.CommandType = 3;                            
                            container.PayloadData = payload;
                            byte[] presetPacket = container.GetDataStream();

                            CommPacketStructure container1 = new CommPacketStructure();
                            CMTCFCmd command1 = new CMTCFCmd();
                            ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command1);
                            // payload is reused from the previous frame. That frame has already
                            // been serialized into presetPacket, so its bytes are unaffected by
                            // whatever GetEPACommandPayload writes here.
                            command1.GetEPACommandPayload(ref payload);
                            container1.CommandType = 5;                            
                            container1.PayloadData = payload;
                            byte[] mtcfPacket = container1.GetDataStream();

                            CommPacketStructure container2 = new CommPacketStructure();
                            CGPIOATUCmd command2 = new CGPIOATUCmd();
                            ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command2);
                            command2.GetEPACommandPayload(ref payload);
                            container2.CommandType = 27;
                            container2.PayloadData = payload;
                            byte[] gpioPacket = container2.GetDataStream();

                            // The inner call joins the preset and MTCF frames, and the outer call
                            // appends the GPIOATU frame. With frames of 20, 18 and 22 bytes, the
                            // result is 60 bytes, with the MTCF frame at offset 20 and the GPIOATU
                            // frame at offset 38.
                            epaPacket = CombineArrays(CombineArrays(presetPacket, mtcfPacket), gpioPacket);
                            break;
                        }
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Writing a system file to the device uses DNLOAD, code 9, like firmware updates, but with
        /// packet type 1. The reverse DNLOAD handler picks CSetSystemFileCmd only for the Software
        /// file type.
        /// </summary>
        private static bool GetEPAForSetSystemFile(C1Packet.SPacket roomrPacket, out byte[] epaPacket, byte did)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CSetSystemFileCmd obj = new CSetSystemFileCmd();
                obj.SetPacketData(roomrPacket);

                CDNLOADCmd command = new CDNLOADCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(did, obj, ref command);

                command.GetEPACommandPayload(ref payload);
                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 9;
                // Packet type 1 here is the only difference from the firmware update frame, which
                // is also code 9 with a DNLOAD payload.
                container.PacketType = 1;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// SET_VALUE mirrors GET_VALUE but uses packet type 1. GetSetValuePayloadFomPacket has no
        /// try block, so an exception there, such as one from an empty LocationID, is caught here
        /// and the method returns false.
        /// </summary>
        private static bool GetEPAForSetValue(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CSetValue obj = new CSetValue();
                obj.SetPacketData(roomrPacket);

                byte commandType = 0;
                payload = GetSetValuePayloadFomPacket(obj, ref commandType);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = commandType;
                container.PacketType = 1;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Shelving filters share the FILTER frame. On return the type, frequency, gain and bypass
        /// words are read, and the fourth word is skipped.
        /// </summary>
        private static bool GetEPAForShelvingFilterCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CShelvingFilterCmd obj = new CShelvingFilterCmd();
                obj.SetPacketData(roomrPacket);

                CFILTERCmd command = new CFILTERCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 32;
                container.PacketType = 1;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// SYSTEM_DEFAULT becomes FACTORYDEFAULT with code 11. The reply's box number comes back as
        /// ID.
        /// </summary>
        private static bool GetEPAForSystemDefault(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CSystemDefault obj = new CSystemDefault();
                obj.SetPacketData(roomrPacket);

                CFACTORYDEFAULTCmd command = new CFACTORYDEFAULTCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 11;
                container.PacketType = 2;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Reading a system binary file uses UPLOAD, code 8, with did. The reverse UPLOAD handler
        /// returns a CGetSystemFileCmd for the Software file type.
        /// </summary>
        private static bool GetEPAForGetSystemFileCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket, byte did)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CGetSystemFileCmd obj = new CGetSystemFileCmd();
                obj.SetPacketData(roomrPacket);

                CUPLOADCmd command = new CUPLOADCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(did, obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 8;
                container.PacketType = 2;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// SYSTEM_RESET becomes RESET with code 12. The reply's box number and trimmed message come
        /// back as ID and Message.
        /// </summary>
        private static bool GetEPAForSystemReset(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CSystemReset obj = new CSystemReset();
                obj.SetPacketData(roomrPacket);

                CRESETCmd command = new CRESETCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 12;
                container.PacketType = 2;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// SYSTEM_SHUTDOWN becomes SHUTDOWN with code 25. On return, ID is taken directly from
        /// SHUTDOWN.ID rather than converted from a box-number field as in the reset and heartbeat
        /// copies.
        /// </summary>
        private static bool GetEPAForSystemShutdown(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CSystemShutdown obj = new CSystemShutdown();
                obj.SetPacketData(roomrPacket);

                CSHUTDOWNCmd command = new CSHUTDOWNCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 25;
                container.PacketType = 2;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Direction decides the command: ToDevice true sends a DNLOAD (code 9), otherwise an
        /// UPLOAD (code 8). Both copies receive did, and both frames use packet type 2.
        /// </summary>
        private static bool GetEPAForTransferFile(C1Packet.SPacket roomrPacket, out byte[] epaPacket, byte did)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CTransferFile obj = new CTransferFile();
                obj.SetPacketData(roomrPacket);

                CommPacketStructure container = new CommPacketStructure();
                if (obj.ToDevice)
                {
                    CDNLOADCmd command = new CDNLOADCmd();
                    ObveBexCommon.CopyRoomRCmdToEPACmd(did, obj, ref command);
                    command.GetEPACommandPayload(ref payload);
                    container.CommandType = 9;
                }
                else
                {
                    CUPLOADCmd command = new CUPLOADCmd();
                    ObveBexCommon.CopyRoomRCmdToEPACmd(did, obj, ref command);
                    command.GetEPACommandPayload(ref payload);
                    container.CommandType = 8;
                }

                container.PacketType = 2;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }
		
		/// <summary>
		/// VERSION requests use code 13. The reply restores the device id, device type, type number
		/// and version string.
		/// </summary>
		private static bool GetEPAForVersionCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CVersionCmd obj = new CVersionCmd();
                obj.SetPacketData(roomrPacket);

                CVERSIONCmd command = new CVERSIONCmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 13;
                container.PacketType = 2;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// VBOX_TABLE becomes VBOXTABLE with code 23. The reverse copy rebuilds a table that holds
        /// a single device.
        /// </summary>
        private static bool GetEPAForVTableCmd(C1Packet.SPacket roomrPacket, out byte[] epaPacket)
        {
            bool result = true;
            epaPacket = null;
            try
            {
                string payload = string.Empty;

                CVTableCmd obj = new CVTableCmd();
                obj.SetPacketData(roomrPacket);
                CVBOXTABLECmd command = new CVBOXTABLECmd();
                ObveBexCommon.CopyRoomRCmdToEPACmd(obj, ref command);

                command.GetEPACommandPayload(ref payload);

                CommPacketStructure container = new CommPacketStructure();
                container.CommandType = 23;
                container.PacketType = 2;
                container.PayloadData = payload;

                epaPacket = container.GetDataStream();
            }
            catch
            {
                result = false;
            }

            return result;
        }
        #endregion

        #region Convert EPA to Roomr
        /// <summary>
        /// Rebuilds a CONNECT packet from an authentication reply. Success is written both onto the
        /// connection record and onto the packet itself, so the two flags always agree.
        /// </summary>
        private static bool GetSPacketForAUTHENTICATIONCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CAUTHENTICATIONCmd command = new BrileNo.CAUTHENTICATIONCmd();
                // A payload shorter than 4 characters is not decoded, and the command keeps its
                // constructed state when the copy below reads its message. Any exception that read
                // raises is caught, and the method returns false.
                if (packet.PayloadData.Length >= 4)
                {
                    command.SetEPACommandPayload(packet.PayloadData);
                }

                CConnect obj = new CConnect();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                // Status 1 is the only value treated as success, here and in every handler below.
                obj.Connection.SuccessStatus = (packet.Status == 1);
                obj.SuccessStatus = obj.Connection.SuccessStatus;
                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// A BCEP reply becomes a SET_VALUE packet. Unlike the EP path, its location is built from
        /// the box number carried in the command, not from did.
        /// </summary>
        private static bool GetSPacketForBCEPCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CBCEPCmd command = new BrileNo.CBCEPCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CSetValue obj = new CSetValue();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// BOX replies become SET_VALUE packets. The BOX copy overload addresses them with a fixed
        /// endpoint type and rewrites some message texts before encoding.
        /// </summary>
        private static bool GetSPacketForBOXCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CBOXCmd command = new BrileNo.CBOXCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CSetValue obj = new CSetValue();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);

                roomrPacket = obj.GetPacketData();

                // For box number 6 with property number 2, the packet is still fully built and
                // assigned, but the method reports false. ConvertFromEpa therefore returns false
                // for it, and callers that check the result do not use it.
                if (command.BOX.BOX_BN == 6 && command.BOX.BOX_PN == 2)
                    result = false;
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// CLRMATRIX replies carry no fields that are copied, so the resulting packet holds only
        /// the success flag derived from Status.
        /// </summary>
        private static bool GetSPacketForCLRMATRIXCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CCLRMATRIXCmd command = new BrileNo.CCLRMATRIXCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CClearMatrix obj = new CClearMatrix();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// The factory default reply keeps only its box number, as ID. Convert.ToUInt32 throws for
        /// negative or oversized values, which this catch turns into false.
        /// </summary>
        private static bool GetSPacketForFACTORYDEFAULTCMDCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CFACTORYDEFAULTCmd command = new BrileNo.CFACTORYDEFAULTCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CSystemDefault obj = new CSystemDefault();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// WAIT replies become MACRO_DELAY packets carrying the delay narrowed to 16 bits.
        /// </summary>
        private static bool GetSPacketForWAITCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CWAITCmd command = new BrileNo.CWAITCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CMacroDelay obj = new CMacroDelay();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// DELFILE replies become DELETE_FILES packets with the file type, name and box number
        /// restored.
        /// </summary>
        private static bool GetSPacketForDELFILECmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CDELFILECmd command = new BrileNo.CDELFILECmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CDeleteFiles obj = new CDeleteFiles();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Besides the boolean success flag, the raw Status value is stored in VTable.Status, so
        /// callers can see the exact status and not only whether it was 1.
        /// </summary>
        private static bool GetSPacketForDISCOVERYCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CDISCOVERYCmd command = new BrileNo.CDISCOVERYCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CDiscovery obj = new CDiscovery();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);
                obj.VTable.Status = packet.Status;
                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// DNLOAD replies are routed by file type. Application, Kernel and FirmwareBundle give
        /// CFirmwareUpdate, Config gives CTransferFile, Software gives CSetSystemFileCmd, Live
        /// gives CGetLiveValues and Syslog gives CGetLog. Any other file type matches no case, so
        /// the method returns true with the empty packet.
        /// </summary>
        private static bool GetSPacketForDNLOADCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CDNLOADCmd command = new BrileNo.CDNLOADCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                ObveBexCommon.EUploadDownloadFileTypes fileType = (ObveBexCommon.EUploadDownloadFileTypes)command.DNLOAD.DNLOAD_FT;
                switch (fileType)
                {
                    case ObveBexCommon.EUploadDownloadFileTypes.Application:
                    case ObveBexCommon.EUploadDownloadFileTypes.Kernel:
                    case ObveBexCommon.EUploadDownloadFileTypes.FirmwareBundle:
                        {
                            CFirmwareUpdate obj = new CFirmwareUpdate();
                            CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                            obj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = obj.GetPacketData();
                            break;
                        }
                    case ObveBexCommon.EUploadDownloadFileTypes.Config:
                        {
                            CTransferFile obj = new CTransferFile();
                            CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                            obj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = obj.GetPacketData();
                            break;
                        }
                    case ObveBexCommon.EUploadDownloadFileTypes.Software:
                        {
                            CSetSystemFileCmd obj = new CSetSystemFileCmd();
                            CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                            obj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = obj.GetPacketData();
                            break;
                        }
                    case ObveBexCommon.EUploadDownloadFileTypes.Live:
                        {
                            CGetLiveValues obj = new CGetLiveValues();
                            CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                            obj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = obj.GetPacketData();
                            break;
                        }
                    case ObveBexCommon.EUploadDownloadFileTypes.Syslog:
                        {
                            CGetLog obj = new CGetLog();
                            CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                            obj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = obj.GetPacketData();
                            break;
                        }
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// A preset (EPCF) reply becomes a RUN_COMMAND packet with CommandType 1 and the trimmed
        /// message as CommandName.
        /// </summary>
        private static bool GetSPacketForEPCFCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CEPCFCmd command = new BrileNo.CEPCFCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CRunCommand obj = new CRunCommand();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Plain EP replies become SET_VALUE packets. After the copy, a successful reply with a
        /// non-blank message replaces GroupName with the whole trimmed message, overriding the
        /// first-word group name the copy may have set. For example, a message "Main,2" ends up as
        /// GroupName "Main,2", not "Main".
        /// </summary>
        private static bool GetSPacketForEPCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CEPCmd command = new BrileNo.CEPCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CSetValue obj = new CSetValue();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);
                if (obj.SuccessStatus && command.EP.EP_MSG.Trim('\0') != string.Empty)
                {
                    obj.GroupName = (command.EP.EP_MSG.Trim('\0'));
                }

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// EPR replies are handled like EP replies but read from EPR fields. The emptiness test
        /// here is on the untrimmed message, so a message made only of '\0' characters still sets
        /// GroupName, to an empty string.
        /// </summary>
        private static bool GetSPacketForEPRCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CEPRCmd command = new BrileNo.CEPRCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CSetValue obj = new CSetValue();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);
                if (obj.SuccessStatus && command.EPR.EPR_MSG != string.Empty)
                {
                    obj.GroupName = command.EPR.EPR_MSG.Trim('\0');
                }

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Rebuilds one of seven filter packets from either a FILTER command or an EP command that
        /// IsFilterCommand classified as a filter. The filter type is the first message word, or
        /// the second when the endpoint type and number are both 0, because the first word then
        /// holds a group name. Types outside the mapped set, a non-numeric type word or too few
        /// words all make it return false with the empty packet.
        /// </summary>
        private static bool GetSPacketForFILTERCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType, bool useFilterCmd = true)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            object command = null;

            ObveBexCommon.EFilterTypes type = ObveBexCommon.EFilterTypes.None;
            try
            {
                // useFilterCmd selects which command class decodes the payload. The same flag is
                // tested again in every case below to pick the matching copy overload for the
                // object held in command.
                if (useFilterCmd)
                {
                    command = new CFILTERCmd();
                    ((CFILTERCmd)command).SetEPACommandPayload(packet.PayloadData);
                    string[] MsgInfo = ((CFILTERCmd)command).FILTER.FILTER_MSG.Split(' ');
                    // With a group name, "Main 7 1000" yields type byte 7 from the second word;
                    // without one, "7 1000" yields 7 from the first. This split is on spaces only,
                    // so the type word must be separated from its neighbours by a space.
                    if (((CFILTERCmd)command).FILTER.FILTER_EPT == 0 && ((CFILTERCmd)command).FILTER.FILTER_EPN == 0)
                    {
                        type = (ObveBexCommon.EFilterTypes)Convert.ToByte(MsgInfo[1]);
                    }
                    else
                    {
                        type = (ObveBexCommon.EFilterTypes)Convert.ToByte(MsgInfo[0]);
                    }
                }
                else
                {
                    command = new CEPCmd();
                    ((CEPCmd)command).SetEPACommandPayload(packet.PayloadData);
                    string[] MsgInfo = ((CEPCmd)command).EP.EP_MSG.Split(' ');
                    if (((CEPCmd)command).EP.EP_EPT == 0 && ((CEPCmd)command).EP.EP_EPN == 0)
                    {
                        type = (ObveBexCommon.EFilterTypes)Convert.ToByte(MsgInfo[1]);
                    }
                    else
                    {
                        type = (ObveBexCommon.EFilterTypes)Convert.ToByte(MsgInfo[0]);
                    }
                }

                // Every case does the same thing with a different packet class: it copies through
                // the overload for whichever command was decoded, sets success from Status and
                // serializes. A new filter kind needs a case here and a matching pair of
                // CopyEPACmdToRoomRCmd overloads, one for CFILTERCmd and one for CEPCmd.
                switch (type)
                {
                    case ObveBexCommon.EFilterTypes.AllPass:
                    case ObveBexCommon.EFilterTypes.LowPass:
                    case ObveBexCommon.EFilterTypes.HighPass:
                        {
                            CPassFilterCmd obj = new CPassFilterCmd();
                            if (useFilterCmd)
                            {
                                CopyEPACmdToRoomRCmd((CFILTERCmd)command, ref obj, did, boxType);
                            }
                            else
                            {
                                CopyEPACmdToRoomRCmd((CEPCmd)command, ref obj, did, boxType);
                            }
                            obj.SuccessStatus = (packet.Status == 1);

                            roomrPacket = obj.GetPacketData();
                            break;
                        }
                    case ObveBexCommon.EFilterTypes.BesselCrossover:
                    case ObveBexCommon.EFilterTypes.ButterworthCrossover:
                    case ObveBexCommon.EFilterTypes.LinkwitzRileyCrossover:
                        {
                            CCrossoverFilterCmd obj = new CCrossoverFilterCmd();
                            if (useFilterCmd)
                            {
                                CopyEPACmdToRoomRCmd((CFILTERCmd)command, ref obj, did, boxType);
                            }
                            else
                            {
                                CopyEPACmdToRoomRCmd((CEPCmd)command, ref obj, did, boxType);
                            }
                            obj.SuccessStatus = (packet.Status == 1);

                            roomrPacket = obj.GetPacketData();
                            break;
                        }
                    case ObveBexCommon.EFilterTypes.CDHorn:
                        {
                            CHornFilterCmd obj = new CHornFilterCmd();
                            if (useFilterCmd)
                            {
                                CopyEPACmdToRoomRCmd((CFILTERCmd)command, ref obj, did, boxType);
                            }
                            else
                            {
                                CopyEPACmdToRoomRCmd((CEPCmd)command, ref obj, did, boxType);
                            }
                            obj.SuccessStatus = (packet.Status == 1);

                            roomrPacket = obj.GetPacketData();
                            break;
                        }
                    case ObveBexCommon.EFilterTypes.LowShelving:
                    case ObveBexCommon.EFilterTypes.HighShelving:
                        {
                            CShelvingFilterCmd obj = new CShelvingFilterCmd();
                            if (useFilterCmd)
                            {
                                CopyEPACmdToRoomRCmd((CFILTERCmd)command, ref obj, did, boxType);
                            }
                            else
                            {
                                CopyEPACmdToRoomRCmd((CEPCmd)command, ref obj, did, boxType);
                            }
                            obj.SuccessStatus = (packet.Status == 1);

                            roomrPacket = obj.GetPacketData();
                            break;
                        }
                    case ObveBexCommon.EFilterTypes.Notch:
                        {
                            CNotchFilterCmd obj = new CNotchFilterCmd();
                            if (useFilterCmd)
                            {
                                CopyEPACmdToRoomRCmd((CFILTERCmd)command, ref obj, did, boxType);
                            }
                            else
                            {
                                CopyEPACmdToRoomRCmd((CEPCmd)command, ref obj, did, boxType);
                            }
                            obj.SuccessStatus = (packet.Status == 1);

                            roomrPacket = obj.GetPacketData();
                            break;
                        }
                    case ObveBexCommon.EFilterTypes.PEQ:
                        {
                            CPeqFilterCmd obj = new CPeqFilterCmd();
                            if (useFilterCmd)
                            {
                                CopyEPACmdToRoomRCmd((CFILTERCmd)command, ref obj, did, boxType);
                            }
                            else
                            {
                                CopyEPACmdToRoomRCmd((CEPCmd)command, ref obj, did, boxType);
                            }
                            obj.SuccessStatus = (packet.Status == 1);

                            roomrPacket = obj.GetPacketData();
                            break;
                        }
                    case ObveBexCommon.EFilterTypes.None:
                        {
                            CClearFilter obj = new CClearFilter();
                            if (useFilterCmd)
                            {
                                CopyEPACmdToRoomRCmd((CFILTERCmd)command, ref obj, did, boxType);
                            }
                            else
                            {
                                CopyEPACmdToRoomRCmd((CEPCmd)command, ref obj, did, boxType);
                            }
                            obj.SuccessStatus = (packet.Status == 1);

                            roomrPacket = obj.GetPacketData();
                            break;
                        }
                    default:
                        result = false;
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
        /// GP replies become Dante global port packets holding the endpoint number as ID and the
        /// trimmed message.
        /// </summary>
        private static bool GetSPacketForGPCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CGPCmd command = new BrileNo.CGPCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CDanteGlobalPortCmd obj = new CDanteGlobalPortCmd();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// GPIOATU replies map to RUN_COMMAND with CommandType 1, the same as EPCF and MTCF
        /// replies. Only MCCF replies give CommandType 0.
        /// </summary>
        private static bool GetSPacketForGPIOATUCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CGPIOATUCmd command = new BrileNo.CGPIOATUCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CRunCommand obj = new CRunCommand();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// GPIO replies become GPIO output pin update packets; the copy narrows each pin field to a
        /// byte.
        /// </summary>
        private static bool GetSPacketForGPIOCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CGPIOCmd command = new BrileNo.CGPIOCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CGpioOutputPinUpdate obj = new CGpioOutputPinUpdate();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }
		
		/// <summary>
		/// Heartbeat replies keep the box number as ID along with the trimmed message.
		/// </summary>
		private static bool GetSPacketForHEARTBEATCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CHEARTBEATCmd command = new BrileNo.CHEARTBEATCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CHeartBeat obj = new CHeartBeat();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }
		
		/// <summary>
		/// Internal ping frames are recognized but never turned into a packet; the method always
		/// returns false.
		/// </summary>
		private static bool GetSPacketForINTERNALHANDLERPINGCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            roomrPacket = new C1Packet.SPacket();
            return false;
        }

        /// <summary>
        /// Level query replies become METER packets; the LEVELQUERY copy builds the meter array.
        /// </summary>
        private static bool GetSPacketForLEVELQUERYCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CLEVELQUERYCmd command = new BrileNo.CLEVELQUERYCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CMeterCmd obj = new CMeterCmd();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Upgrade status replies become FIRMWARE_UPGRADE_STATUS packets with the percentage parsed
        /// from the message text.
        /// </summary>
        private static bool GetSPacketForLOADSTATCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CLOADSTATCmd command = new BrileNo.CLOADSTATCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CFirmwareUpgradeStatus obj = new CFirmwareUpgradeStatus();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// MCCF replies are the only run-command replies that yield CommandType 0.
        /// </summary>
        private static bool GetSPacketForMCCFCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CMCCFCmd command = new BrileNo.CMCCFCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CRunCommand obj = new CRunCommand();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Manufacturing frames are recognized but never converted; the method always returns
        /// false.
        /// </summary>
        private static bool GetSPacketForMFGCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            roomrPacket = new C1Packet.SPacket();
            return false;
        }

        /// <summary>
        /// MTCF replies become RUN_COMMAND packets with CommandType 1.
        /// </summary>
        private static bool GetSPacketForMTCFCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CMTCFCmd command = new BrileNo.CMTCFCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CRunCommand obj = new CRunCommand();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// MTX replies become MATRIX packets. The copy resolves channels through Kernel.SystemRoom
        /// and throws when a group-to-group message lacks the '|' separator. This catch turns
        /// either failure into false.
        /// </summary>
        private static bool GetSPacketForMTXCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {

                BrileNo.CMTXCmd command = new BrileNo.CMTXCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CMatrixCmd obj = new CMatrixCmd();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);

                // The copy has already stored 999999 as Attenuation; this branch changes only
                // UseAttenuation, so the marker value itself stays on the crosspoint.
                if (command.MTX.MTX_CPAV == 999999m)
                {
                    obj.UseAttenuation = false;
                }

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// The payload is decoded into a RAMP command, so a malformed payload still makes this
        /// method return false. None of the command's fields are copied: the result is a
        /// CSetSystemFileCmd packet carrying only the success flag.
        /// </summary>
        private static bool GetSPacketForRAMPCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CRAMPCmd command = new BrileNo.CRAMPCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CSetSystemFileCmd obj = new CSetSystemFileCmd();
                obj.SuccessStatus = (packet.Status == 1);

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }


        /// <summary>
        /// Ramp information frames are recognized but never converted; the method always returns
        /// false.
        /// </summary>
        private static bool GetSPacketForRAMPINFORMATIONCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket)
        {
            roomrPacket = new C1Packet.SPacket();
            return false;
        }

        /// <summary>
        /// RESET replies keep the box number as ID along with the trimmed message.
        /// </summary>
        private static bool GetSPacketForRESETCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CRESETCmd command = new BrileNo.CRESETCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CSystemReset obj = new CSystemReset();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }
		
		/// <summary>
		/// SHUTDOWN replies become SYSTEM_SHUTDOWN packets with the command's ID and trimmed
		/// message.
		/// </summary>
		private static bool GetSPacketForSHUTDOWNCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CSHUTDOWNCmd command = new BrileNo.CSHUTDOWNCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CSystemShutdown obj = new CSystemShutdown();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// UPLOAD replies are routed like DNLOAD replies, with three differences. There is no
        /// Config case, VBOX gives CTransferFile, and Software gives CGetSystemFileCmd rather than
        /// CSetSystemFileCmd. Unlisted file types leave the empty packet and still return true.
        /// </summary>
        private static bool GetSPacketForUPLOADCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CUPLOADCmd command = new BrileNo.CUPLOADCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                ObveBexCommon.EUploadDownloadFileTypes fileType = (ObveBexCommon.EUploadDownloadFileTypes)command.UPLOAD.UPLOAD_FT;
                switch (fileType)
                {
                    case ObveBexCommon.EUploadDownloadFileTypes.Application:
                    case ObveBexCommon.EUploadDownloadFileTypes.Kernel:
                    case ObveBexCommon.EUploadDownloadFileTypes.FirmwareBundle:
                        {
                            CFirmwareUpdate obj = new CFirmwareUpdate();
                            CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                            obj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = obj.GetPacketData();
                            break;
                        }
                    case ObveBexCommon.EUploadDownloadFileTypes.Software:
                        {
                            CGetSystemFileCmd obj = new CGetSystemFileCmd();
                            CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                            obj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = obj.GetPacketData();
                            break;
                        }
                    case ObveBexCommon.EUploadDownloadFileTypes.Live:
                        {
                            CGetLiveValues obj = new CGetLiveValues();
                            CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                            obj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = obj.GetPacketData();
                            break;
                        }
                    case ObveBexCommon.EUploadDownloadFileTypes.Syslog:
                        {
                            CGetLog obj = new CGetLog();
                            CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                            obj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = obj.GetPacketData();
                            break;
                        }
                    case ObveBexCommon.EUploadDownloadFileTypes.VBOX:
                        {
                            CTransferFile obj = new CTransferFile();
                            CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                            obj.SuccessStatus = (packet.Status == 1);
                            roomrPacket = obj.GetPacketData();
                            break;
                        }
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// As with discovery, the raw Status is stored in VTable.Status alongside the boolean
        /// success flag.
        /// </summary>
        private static bool GetSPacketForVBOXTABLECmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CVBOXTABLECmd command = new BrileNo.CVBOXTABLECmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CVTableCmd obj = new CVTableCmd();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);
                obj.VTable.Status = packet.Status;
                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }
		
		/// <summary>
		/// VERSION replies become version packets; the copy narrows each numeric field and throws
		/// on out-of-range values.
		/// </summary>
		private static bool GetSPacketForVERSIONCmd(CommPacketStructure packet, out C1Packet.SPacket roomrPacket, byte did, byte boxType)
        {
            bool result = true;
            roomrPacket = new C1Packet.SPacket();
            try
            {
                BrileNo.CVERSIONCmd command = new BrileNo.CVERSIONCmd();
                command.SetEPACommandPayload(packet.PayloadData);

                CVersionCmd obj = new CVersionCmd();
                CopyEPACmdToRoomRCmd(command, ref obj, did, boxType);
                obj.SuccessStatus = (packet.Status == 1);

                roomrPacket = obj.GetPacketData();
            }
            catch
            {
                result = false;
            }

            return result;
        }
        #endregion

        #region Sub Convertors - Roomr To EPA
        /// <summary>
        /// Chooses the EPA form for a GET_VALUE from the type of the last node in the location
        /// path. Input, output, group, matrix and virtual logic targets use an EP command with code
        /// 1. Chassis, device, DGPG, module and system targets use a BOX command with code 7,
        /// except property index 168, which gets no payload. Any failure is swallowed and yields an
        /// empty payload with commandType unchanged.
        /// </summary>
        private static string GetGetValuePayloadFomPacket(CGetValue robj, ref byte commandType)
        {
            string payload = string.Empty;
            try
            {
                // The last node is the most specific one in the path. With an empty LocationID the
                // index is -1 and the lookup throws, which the catch below absorbs.
                RmrProtocol_V2.Constants.EObjects type = (RmrProtocol_V2.Constants.EObjects)robj.LocationID.IDNode[robj.LocationID.Count - 1].Type;
                switch (type)
                {
                    case RmrProtocol_V2.Constants.EObjects.DEVICE_INPUT:
                    case RmrProtocol_V2.Constants.EObjects.DEVICE_OUTPUT:
                    case RmrProtocol_V2.Constants.EObjects.DEVICE_INPUT_GRP:
                    case RmrProtocol_V2.Constants.EObjects.DEVICE_OUTPUT_GRP:
                    case RmrProtocol_V2.Constants.EObjects.DEVICE_INPUT_OUTPUT_GRP:
                    case RmrProtocol_V2.Constants.EObjects.DEVICE_MATRIX:
                    case RmrProtocol_V2.Constants.EObjects.DEVICE_VIRTUAL_LOGIC:
                        {
                            BrileNo.CEPCmd command = new BrileNo.CEPCmd();
                            ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref command);
                            command.GetEPACommandPayload(ref payload);
                            commandType = 1;
                            break;
                        }
                    case RmrProtocol_V2.Constants.EObjects.CHASSIS:
                    case RmrProtocol_V2.Constants.EObjects.DEVICE:
                    case RmrProtocol_V2.Constants.EObjects.DEVICE_DGPG:
                    case RmrProtocol_V2.Constants.EObjects.DGPG_MODULE:
                    case RmrProtocol_V2.Constants.EObjects.SYSTEM:
                        {
                            // Property index 168 produces no payload and leaves commandType at the
                            // caller's initial 0.
                            if (robj.PropertyIndex != 168)
                            {
                                CBOXCmd command = new CBOXCmd();
                                ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref command);
                                command.GetEPACommandPayload(ref payload);
                                commandType = 7;
                            }
                            break;
                        }
                }
            }
            catch
            { }

            return payload;
        }

        /// <summary>
        /// Same mapping as GetGetValuePayloadFomPacket but for SET_VALUE, and without a try block.
        /// An empty LocationID or a failing copy throws back to GetEPAForSetValue, whose catch
        /// returns false.
        /// </summary>
        private static string GetSetValuePayloadFomPacket(CSetValue robj, ref byte commandType)
        {
            string payload = string.Empty;

            RmrProtocol_V2.Constants.EObjects type = (RmrProtocol_V2.Constants.EObjects)robj.LocationID.IDNode[robj.LocationID.Count - 1].Type;
            switch (type)
            {
                case RmrProtocol_V2.Constants.EObjects.DEVICE_INPUT:
                case RmrProtocol_V2.Constants.EObjects.DEVICE_OUTPUT:
                case RmrProtocol_V2.Constants.EObjects.DEVICE_INPUT_GRP:
                case RmrProtocol_V2.Constants.EObjects.DEVICE_OUTPUT_GRP:
                case RmrProtocol_V2.Constants.EObjects.DEVICE_INPUT_OUTPUT_GRP:
                case RmrProtocol_V2.Constants.EObjects.DEVICE_MATRIX:
                case RmrProtocol_V2.Constants.EObjects.DEVICE_VIRTUAL_LOGIC:
                    {
                        BrileNo.CEPCmd command = new BrileNo.CEPCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref command);
                        command.GetEPACommandPayload(ref payload);
                        commandType = 1;
                        break;
                    }
                case RmrProtocol_V2.Constants.EObjects.CHASSIS:
                case RmrProtocol_V2.Constants.EObjects.DEVICE:
                case RmrProtocol_V2.Constants.EObjects.DEVICE_DGPG:
                case RmrProtocol_V2.Constants.EObjects.DGPG_MODULE:
                case RmrProtocol_V2.Constants.EObjects.SYSTEM:
                    {
                        if (robj.PropertyIndex != 168)
                        {
                            CBOXCmd command = new CBOXCmd();
                            ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref command);
                            command.GetEPACommandPayload(ref payload);
                            commandType = 7;
                        }
                        break;
                    }
            }

            return payload;
        }
        #endregion

        #region To RoomR COPY
        /// <summary>
        /// Reads credentials as space-separated words of the trimmed message: "user pass" gives
        /// UsrName "user" and Password "pass". A one-word message sets only the user name, and any
        /// words after the second are ignored.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CAUTHENTICATIONCmd eobj, ref CConnect robj, byte did, byte boxType)
        {
            string[] authInfo = eobj.AUTHENTICATION.AUTHENTICATION_MSG.Trim('\0').Split(' ');
            if(authInfo[0] != null)
            {
                robj.Connection.UsrName = authInfo[0];
            }

            if (authInfo.Length >= 2)
            {
                robj.Connection.Password = authInfo[1];
            }
        }

        /// <summary>
        /// Maps a BOX reply to a property set on the box itself. Location and property ids come
        /// from ObveBexCommon with endpoint type 13 and endpoint number 0, and the value is encoded
        /// from the message text according to the property type. Three property ids rewrite the
        /// message text first, then every branch fills ValueArray and ValueArrayLength the same
        /// way. The rewrites change eobj.BOX.BOX_MSG itself.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CBOXCmd eobj, ref CSetValue robj, byte did, byte boxType)
        {
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, 13, 0, eobj.BOX.BOX_BN, boxType, true, false);
            robj.PropertyID = ObveBexCommon.GetRoomrPropertyIdFromEPA(13, eobj.BOX.BOX_BN, eobj.BOX.BOX_PN);
            robj.PropertyTypeID = ObveBexCommon.GetPropertyTypeIdFromPropertyId(robj.PropertyID);

            if (robj.PropertyID == 65664u)
            {
                // Any message containing "256" anywhere is replaced by the text "6" before
                // encoding. Unlike the other branches, this one passes the message on without
                // trimming '\0'.
                if (eobj.BOX.BOX_MSG.Contains("256"))
                {
                    eobj.BOX.BOX_MSG = ((ushort)6).ToString();
                }
                byte[] stringBytes = ObveBexCommon.GetValueArrayFromString(eobj.BOX.BOX_MSG, robj.PropertyTypeID);
                robj.ValueArrayLength = (uint)stringBytes.Length;
                robj.ValueArray = stringBytes;
            }
            else if (robj.PropertyID == 109u) //Unique value type needs to be mapped correctly
            {
                ObveBexCommon.EBaudRate baudRateType;
                // The message is matched case-insensitively against EBaudRate member names with a
                // baud_ prefix; for example, "9600" is looked up as "baud_9600". The member's
                // integer value is then encoded as text. If no member matches, TryParse leaves the
                // default value 0, and 0 is encoded instead.
                Enum.TryParse<ObveBexCommon.EBaudRate>("baud_" + eobj.BOX.BOX_MSG.Trim('\0'), true, out baudRateType);
                int value = (int)baudRateType;
                byte[] stringBytes = ObveBexCommon.GetValueArrayFromString(value.ToString(), robj.PropertyTypeID);
                robj.ValueArrayLength = (uint)stringBytes.Length;
                robj.ValueArray = stringBytes;
            }
            else if (robj.PropertyID == 65663u)
            {
                if (eobj.BOX.BOX_MSG.Contains("0x")) //It needs to convert to decimal value
                {
                    // A hex message is turned into decimal text before encoding: "0x1F" becomes
                    // "31". The parse drops the first two characters after trimming, so it expects
                    // the 0x prefix at the very start.
                    int value = int.Parse(eobj.BOX.BOX_MSG.Trim('\0').Substring(2), System.Globalization.NumberStyles.HexNumber);
                    eobj.BOX.BOX_MSG = value.ToString();
                }
                byte[] stringBytes = ObveBexCommon.GetValueArrayFromString(eobj.BOX.BOX_MSG.Trim('\0'), robj.PropertyTypeID);
                robj.ValueArrayLength = (uint)stringBytes.Length;
                robj.ValueArray = stringBytes;
            }
            else
            {
                // For every other property, the trimmed message text is encoded according to the
                // property type found above.
                byte[] stringBytes = ObveBexCommon.GetValueArrayFromString(eobj.BOX.BOX_MSG.Trim('\0'), robj.PropertyTypeID);
                robj.ValueArrayLength = (uint)stringBytes.Length;
                robj.ValueArray = stringBytes;
            }
        }

        /// <summary>
        /// Copies nothing; the CClearMatrix keeps its constructed state and only receives the
        /// success flag from its caller.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CCLRMATRIXCmd eobj, ref CClearMatrix robj, byte did, byte boxType)
        {
        }

        private static void CopyEPACmdToRoomRCmd(CFACTORYDEFAULTCmd eobj, ref CSystemDefault robj, byte did, byte boxType)
        {
            // Convert.ToUInt32 throws for negative or oversized box numbers, which the handler
            // turns into false.
            robj.ID = Convert.ToUInt32(eobj.FACTORYDEFAULT.FACTORYDEFAULT_BXN);
        }

        /// <summary>
        /// Convert.ToUInt16 throws for delays outside 0 to 65535, which the WAIT handler turns into
        /// false.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CWAITCmd eobj, ref CMacroDelay robj, byte did, byte boxType)
        {
            robj.DelayTime = Convert.ToUInt16(eobj.WAIT.WAIT_DLY);
        }

        /// <summary>
        /// The trimmed message is stored as both FileName and Message. DELFILE_FT becomes
        /// CommandType and must fit in a byte.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CDELFILECmd eobj, ref CDeleteFiles robj, byte did, byte boxType)
        {
            robj.CommandType = Convert.ToByte(eobj.DELFILE.DELFILE_FT);
            robj.FileName = robj.Message = eobj.DELFILE.DELFILE_MSG.Trim('\0');
            robj.ID = Convert.ToUInt32(eobj.DELFILE.DELFILE_BXN);
        }

        /// <summary>
        /// Only the text before the first comma becomes the name; for example, "Box1,extra" gives
        /// "Box1". The port must fit in 16 bits, and the VDID is stored as text.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CDISCOVERYCmd eobj, ref CDiscovery robj, byte did, byte boxType)
        {
            string[] temp = eobj.DISCOVERY.DISCOVERY_MSG.Split(',');
            robj.VTable.AuthenticationPort = Convert.ToUInt16(eobj.DISCOVERY.DISCOVERY_PA);
            robj.StatusMessage = eobj.DISCOVERY.DISCOVERY_ST;
            robj.VirtualDID = eobj.DISCOVERY.DISCOVERY_VDID.ToString();
            robj.VTable.Name = temp[0].Trim('\0');
        }

        /// <summary>
        /// Only the file name is kept for firmware downloads. FirmwareType is left alone here,
        /// whereas the UPLOAD overload sets it from the file type.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CDNLOADCmd eobj, ref CFirmwareUpdate robj, byte did, byte boxType)
        {
            robj.Name = eobj.DNLOAD.DNLOAD_MSG.Trim('\0');
        }

        /// <summary>
        /// No fields are copied for live-value downloads; the packet carries only the success flag.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CDNLOADCmd eobj, ref CGetLiveValues robj, byte did, byte boxType)
        {
        }

        /// <summary>
        /// Syslog downloads keep only the trimmed message.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CDNLOADCmd eobj, ref CGetLog robj, byte did, byte boxType)
        {
            robj.Message = eobj.DNLOAD.DNLOAD_MSG.Trim('\0');
        }

        /// <summary>
        /// Software downloads keep the trimmed message as the binary file name.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CDNLOADCmd eobj, ref CSetSystemFileCmd robj, byte did, byte boxType)
        {
            robj.BinaryFilename = eobj.DNLOAD.DNLOAD_MSG.Trim('\0');
        }

        /// <summary>
        /// Config downloads keep the trimmed name and the file type, narrowed to a byte.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CDNLOADCmd eobj, ref CTransferFile robj, byte did, byte boxType)
        {
            robj.Name = eobj.DNLOAD.DNLOAD_MSG.Trim('\0');
            robj.FileType = Convert.ToByte(eobj.DNLOAD.DNLOAD_FT);
        }

        /// <summary>
        /// The value is converted to a float and stored as its 4 BitConverter bytes in the
        /// machine's byte order; for example, 1.5 becomes the bytes of 1.5f, and ValueArrayLength
        /// is 4.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CBCEPCmd eobj, ref CSetValue robj, byte did, byte boxType)
        {
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(eobj.BCEP.BCEP_BXN, eobj.BCEP.BCEP_EPT, eobj.BCEP.BCEP_EPN, eobj.BCEP.BCEP_BN, boxType);
            robj.PropertyID = ObveBexCommon.GetRoomrPropertyIdFromEPA(eobj.BCEP.BCEP_EPT, eobj.BCEP.BCEP_BN, eobj.BCEP.BCEP_PN);
            robj.PropertyTypeID = ObveBexCommon.GetPropertyTypeIdFromPropertyId(robj.PropertyID);
            byte[] stringBytes = BitConverter.GetBytes(Convert.ToSingle(eobj.BCEP.BCEP_PV));
            robj.ValueArrayLength = (uint)stringBytes.Length;
            robj.ValueArray = stringBytes;
        }

        /// <summary>
        /// A clear-filter EP message carries at most a group name, read only when the endpoint type
        /// and number are both 0. index is advanced but not read again.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPCmd eobj, ref CClearFilter robj, byte did, byte boxType)
        {
            string[] MsgInfo = eobj.EP.EP_MSG.Split(' ');
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.EP.EP_EPT, eobj.EP.EP_EPN, eobj.EP.EP_BN, boxType);
            int index = 0;
            if (eobj.EP.EP_EPT == 0 && eobj.EP.EP_EPN == 0)
            {
                robj.GroupName = MsgInfo[index++];
            }
        }

        /// <summary>
        /// EP crossover layout: [group] type frequency slope sub-type, with no bypass word, unlike
        /// the FILTER form. Convert.ToDecimal parses with the current culture, so the decimal
        /// separator in the message must match it.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPCmd eobj, ref CCrossoverFilterCmd robj, byte did, byte boxType)
        {
            string[] MsgInfo = eobj.EP.EP_MSG.Split(' ');
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.EP.EP_EPT, eobj.EP.EP_EPN, eobj.EP.EP_BN, boxType);
            int index = 0;
            if (eobj.EP.EP_EPT == 0 && eobj.EP.EP_EPN == 0)
            {
                robj.GroupName = MsgInfo[index++];
            }
            robj.Type = Convert.ToUInt16(MsgInfo[index++]);
            robj.Frequency = Convert.ToDecimal(MsgInfo[index++]);
            robj.Slope = Convert.ToDecimal(MsgInfo[index++]);
            robj.FilterSubType = Convert.ToUInt16(MsgInfo[index++]);
        }

        /// <summary>
        /// EP layout for horn: [group] type frequency. The type word is skipped.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPCmd eobj, ref CHornFilterCmd robj, byte did, byte boxType)
        {
            // The EP message is split on spaces only, so trailing '\0' characters stay attached to
            // the last word.
            string[] MsgInfo = eobj.EP.EP_MSG.Split(' ');
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.EP.EP_EPT, eobj.EP.EP_EPN, eobj.EP.EP_BN, boxType);
            int index = 0;
            if (eobj.EP.EP_EPT == 0 && eobj.EP.EP_EPN == 0)
            {
                robj.GroupName = MsgInfo[index++];
            }
            index++;
            robj.Frequency = Convert.ToDecimal(MsgInfo[index++]);
        }

        /// <summary>
        /// EP layout for notch: [group] type frequency bandwidth. The type word is skipped.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPCmd eobj, ref CNotchFilterCmd robj, byte did, byte boxType)
        {
            string[] MsgInfo = eobj.EP.EP_MSG.Split(' ');
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.EP.EP_EPT, eobj.EP.EP_EPN, eobj.EP.EP_BN, boxType);
            int index = 0;
            if (eobj.EP.EP_EPT == 0 && eobj.EP.EP_EPN == 0)
            {
                robj.GroupName = MsgInfo[index++];
            }
            index++;
            robj.Frequency = Convert.ToDecimal(MsgInfo[index++]);
            robj.Bandwidth = Convert.ToDecimal(MsgInfo[index++]);
        }

        /// <summary>
        /// EP pass-filter layout: [group] type frequency. Any later words are ignored.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPCmd eobj, ref CPassFilterCmd robj, byte did, byte boxType)
        {
            string[] MsgInfo = eobj.EP.EP_MSG.Split(' ');
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.EP.EP_EPT, eobj.EP.EP_EPN, eobj.EP.EP_BN, boxType);
            int index = 0;
            if (eobj.EP.EP_EPT == 0 && eobj.EP.EP_EPN == 0)
            {
                robj.GroupName = MsgInfo[index++];
            }
            robj.Type = Convert.ToUInt16(MsgInfo[index++]);
            robj.Frequency = Convert.ToDecimal(MsgInfo[index++]);
        }

        /// <summary>
        /// EP layout for PEQ: [group] type frequency gain bandwidth. The type word is skipped.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPCmd eobj, ref CPeqFilterCmd robj, byte did, byte boxType)
        {
            string[] MsgInfo = eobj.EP.EP_MSG.Split(' ');
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.EP.EP_EPT, eobj.EP.EP_EPN, eobj.EP.EP_BN, boxType);
            int index = 0;
            if (eobj.EP.EP_EPT == 0 && eobj.EP.EP_EPN == 0)
            {
                robj.GroupName = MsgInfo[index++];
            }
            index++;
            robj.Frequency = Convert.ToDecimal(MsgInfo[index++]);
            robj.Gain = Convert.ToDecimal(MsgInfo[index++]);
            robj.Bandwidth = Convert.ToDecimal(MsgInfo[index++]);
        }

        /// <summary>
        /// EP shelving layout: [group] type frequency gain.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPCmd eobj, ref CShelvingFilterCmd robj, byte did, byte boxType)
        {
            string[] MsgInfo = eobj.EP.EP_MSG.Split(' ');
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.EP.EP_EPT, eobj.EP.EP_EPN, eobj.EP.EP_BN, boxType);
            int index = 0;
            if (eobj.EP.EP_EPT == 0 && eobj.EP.EP_EPN == 0)
            {
                robj.GroupName = MsgInfo[index++];
            }
            robj.Type = Convert.ToUInt16(MsgInfo[index++]);
            robj.Frequency = Convert.ToDecimal(MsgInfo[index++]);
            robj.Gain = Convert.ToDecimal(MsgInfo[index++]);
        }

        /// <summary>
        /// Preset replies always report CommandType 1, with the trimmed message as the command
        /// name.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPCFCmd eobj, ref CRunCommand robj, byte did, byte boxType)
        {
            robj.CommandName = eobj.EPCF.EPCF_MSG.Trim('\0');
            robj.CommandType = 1;
        }

        /// <summary>
        /// Maps an EP reply to a SET_VALUE. A reply with endpoint type 0 whose first message word
        /// is a known group name is readdressed before the ids are built. Its endpoint type comes
        /// from the group's object type and its endpoint number becomes 1, both written into eobj.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPCmd eobj, ref CSetValue robj, byte did, byte boxType)
        {
            string[] MsgInfo = null;
            // Only the endpoint type is tested here, whereas IsFilterCommand also requires
            // endpoint number 0. A null GroupTypes or an empty message skips the split and leaves
            // MsgInfo null.
            if (eobj.EP.EP_EPT == 0 && eobj.EP.EP_MSG != string.Empty && GroupTypes != null)
            {
                MsgInfo = eobj.EP.EP_MSG.Trim('\0').Split(new char[] { ' ', ',' });
                if (GroupTypes.ContainsKey(MsgInfo[0]))
                {
                    eobj.EP.EP_EPT = ObveBexCommon.GetEPAEndPointTypeFromRoomr((ushort)GroupTypes[MsgInfo[0]]);
                    eobj.EP.EP_EPN = 1;
                }
            }
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.EP.EP_EPT, eobj.EP.EP_EPN, eobj.EP.EP_BN, boxType);
            robj.PropertyID = ObveBexCommon.GetRoomrPropertyIdFromEPA(eobj.EP.EP_EPT, eobj.EP.EP_BN, eobj.EP.EP_PN);
            robj.PropertyTypeID = ObveBexCommon.GetPropertyTypeIdFromPropertyId(robj.PropertyID);

            // This property id carries its value as text, with "41" sent as "42" and "50" sent as
            // "49"; any other value text passes through unchanged.
            if (robj.PropertyID == 65701u)
            {
                string setValue = string.Format("{0}", eobj.EP.EP_PV);
                if (setValue == "41")
                    setValue = "42";
                else if (setValue == "50")
                    setValue = "49";

                byte[] stringBytes = ObveBexCommon.GetValueArrayFromString(setValue, robj.PropertyTypeID);
                robj.ValueArrayLength = (uint)stringBytes.Length;
                robj.ValueArray = stringBytes;
            }
            else
            {
                // Other properties carry the value as the 4 bytes of a float; for example, -6
                // becomes the bytes of -6.0f, so ValueArrayLength is 4.
                byte[] stringBytes = BitConverter.GetBytes(Convert.ToSingle(eobj.EP.EP_PV));
                robj.ValueArrayLength = (uint)stringBytes.Length;
                robj.ValueArray = stringBytes;
            }

            // GroupName becomes the first word whenever the message was split above, even when
            // that word is not a known group. GetSPacketForEPCmd may replace it afterwards.
            if (MsgInfo != null && eobj.EP.EP_MSG != string.Empty)
            {
                robj.GroupName = MsgInfo[0].Trim('\0');
            }
        }

        /// <summary>
        /// EPR replies keep the trimmed message as Message and send the value as float bytes. No
        /// group lookup is done here.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CEPRCmd eobj, ref CSetValue robj, byte did, byte boxType)
        {
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.EPR.EPR_EPT, eobj.EPR.EPR_EPN, eobj.EPR.EPR_BN, boxType);
            robj.PropertyID = ObveBexCommon.GetRoomrPropertyIdFromEPA(eobj.EPR.EPR_EPT, eobj.EPR.EPR_BN, eobj.EPR.EPR_PN);
            robj.PropertyTypeID = ObveBexCommon.GetPropertyTypeIdFromPropertyId(robj.PropertyID);
            byte[] stringBytes = BitConverter.GetBytes(Convert.ToSingle(eobj.EPR.EPR_PV));
            robj.ValueArrayLength = (uint)stringBytes.Length;
            robj.ValueArray = stringBytes;
            robj.Message = eobj.EPR.EPR_MSG.Trim('\0');
        }

        /// <summary>
        /// FILTER messages share one positional layout after the optional group name: type,
        /// frequency, third field, fourth field, bypass, split on spaces and '\0'. Each overload
        /// reads only the positions it needs and steps over the rest with index++, so no word may
        /// be omitted. Example: "Main 3 1000 24 2 0" at endpoint 0/0 gives GroupName "Main", Type
        /// 3, Frequency 1000, Slope 24, FilterSubType 2 and Bypass 0. A doubled space yields an
        /// empty word, and its conversion throws.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CFILTERCmd eobj, ref CCrossoverFilterCmd robj, byte did, byte boxType)
        {
            string[] MsgInfo = eobj.FILTER.FILTER_MSG.Split(new char[] { ' ', '\0' });
            // The FILTER form passes FILTER_FN where the EP form passes EP_BN, and it sets both
            // trailing flags to true.
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.FILTER.FILTER_EPT, eobj.FILTER.FILTER_EPN, eobj.FILTER.FILTER_FN, boxType, true, true);
            int index = 0;
            if (eobj.FILTER.FILTER_EPT == 0 && eobj.FILTER.FILTER_EPN == 0)
            {
                robj.GroupName = MsgInfo[index++];
            }
            robj.Type = Convert.ToUInt16(MsgInfo[index++]);
            robj.Frequency = Convert.ToDecimal(MsgInfo[index++]);
            robj.Slope = Convert.ToDecimal(MsgInfo[index++]);
            robj.FilterSubType = Convert.ToUInt16(MsgInfo[index++]);
            robj.Bypass = Convert.ToByte(MsgInfo[index++]);
        }

        /// <summary>
        /// Horn reads the frequency from the second position and bypass from the fifth. The type,
        /// third and fourth positions are skipped.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CFILTERCmd eobj, ref CHornFilterCmd robj, byte did, byte boxType)
        {
            string[] MsgInfo = eobj.FILTER.FILTER_MSG.Split(new char[] { ' ', '\0' });
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.FILTER.FILTER_EPT, eobj.FILTER.FILTER_EPN, eobj.FILTER.FILTER_FN, boxType, true, true);
            int index = 0;
            if (eobj.FILTER.FILTER_EPT == 0 && eobj.FILTER.FILTER_EPN == 0)
            {
                robj.GroupName = MsgInfo[index++];
            }
            index++;
            robj.Frequency = Convert.ToDecimal(MsgInfo[index++]);
            index++;
            index++;
            robj.Bypass = Convert.ToByte(MsgInfo[index++]);
        }

        /// <summary>
        /// Notch reads the frequency (second position) and bandwidth (fourth) plus bypass. The
        /// third position, which holds gain for PEQ, is skipped.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CFILTERCmd eobj, ref CNotchFilterCmd robj, byte did, byte boxType)
        {
            string[] MsgInfo = eobj.FILTER.FILTER_MSG.Split(new char[] { ' ', '\0' });
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.FILTER.FILTER_EPT, eobj.FILTER.FILTER_EPN, eobj.FILTER.FILTER_FN, boxType, true, true);
            int index = 0;
            if (eobj.FILTER.FILTER_EPT == 0 && eobj.FILTER.FILTER_EPN == 0)
            {
                robj.GroupName = MsgInfo[index++];
            }
            index++;
            robj.Frequency = Convert.ToDecimal(MsgInfo[index++]);
            index++;
            robj.Bandwidth = Convert.ToDecimal(MsgInfo[index++]);
            robj.Bypass = Convert.ToByte(MsgInfo[index++]);
        }

        /// <summary>
        /// Pass reads the type, frequency and bypass. The third and fourth positions are skipped.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CFILTERCmd eobj, ref CPassFilterCmd robj, byte did, byte boxType)
        {
            string[] MsgInfo = eobj.FILTER.FILTER_MSG.Split(new char[] { ' ', '\0' });
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.FILTER.FILTER_EPT, eobj.FILTER.FILTER_EPN, eobj.FILTER.FILTER_FN, boxType, true, true);
            int index = 0;
            if (eobj.FILTER.FILTER_EPT == 0 && eobj.FILTER.FILTER_EPN == 0)
            {
                robj.GroupName = MsgInfo[index++];
            }
            robj.Type = Convert.ToUInt16(MsgInfo[index++]);
            robj.Frequency = Convert.ToDecimal(MsgInfo[index++]);
            index++;
            index++;
            robj.Bypass = Convert.ToByte(MsgInfo[index++]);
        }

        /// <summary>
        /// PEQ reads the frequency, gain (third), bandwidth (fourth) and bypass, skipping only the
        /// type word.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CFILTERCmd eobj, ref CPeqFilterCmd robj, byte did, byte boxType)
        {
            string[] MsgInfo = eobj.FILTER.FILTER_MSG.Split(new char[] { ' ', '\0' });
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.FILTER.FILTER_EPT, eobj.FILTER.FILTER_EPN, eobj.FILTER.FILTER_FN, boxType, true, true);
            int index = 0;
            if (eobj.FILTER.FILTER_EPT == 0 && eobj.FILTER.FILTER_EPN == 0)
            {
                robj.GroupName = MsgInfo[index++];
            }
            index++;
            robj.Frequency = Convert.ToDecimal(MsgInfo[index++]);
            robj.Gain = Convert.ToDecimal(MsgInfo[index++]);
            robj.Bandwidth = Convert.ToDecimal(MsgInfo[index++]);
            robj.Bypass = Convert.ToByte(MsgInfo[index++]);
        }

        /// <summary>
        /// Shelving reads the type, frequency, gain and bypass, skipping the fourth position, which
        /// holds bandwidth for PEQ and notch.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CFILTERCmd eobj, ref CShelvingFilterCmd robj, byte did, byte boxType)
        {
            string[] MsgInfo = eobj.FILTER.FILTER_MSG.Split(new char[] { ' ', '\0' });
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.FILTER.FILTER_EPT, eobj.FILTER.FILTER_EPN, eobj.FILTER.FILTER_FN, boxType, true, true);
            int index = 0;
            if (eobj.FILTER.FILTER_EPT == 0 && eobj.FILTER.FILTER_EPN == 0)
            {
                robj.GroupName = MsgInfo[index++];
            }
            robj.Type = Convert.ToUInt16(MsgInfo[index++]);
            robj.Frequency = Convert.ToDecimal(MsgInfo[index++]);
            robj.Gain = Convert.ToDecimal(MsgInfo[index++]);
            index++;
            robj.Bypass = Convert.ToByte(MsgInfo[index++]);
        }

        /// <summary>
        /// Only the optional group name is read from a clear-filter message.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CFILTERCmd eobj, ref CClearFilter robj, byte did, byte boxType)
        {
            string[] MsgInfo = eobj.FILTER.FILTER_MSG.Split(new char[] { ' ', '\0' });
            robj.LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(did, eobj.FILTER.FILTER_EPT, eobj.FILTER.FILTER_EPN, eobj.FILTER.FILTER_FN, boxType, true, true);
            int index = 0;
            if (eobj.FILTER.FILTER_EPT == 0 && eobj.FILTER.FILTER_EPN == 0)
            {
                robj.GroupName = MsgInfo[index++];
            }
        }

        /// <summary>
        /// GP_EN becomes ID and must be a non-negative value that fits in 32 bits.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CGPCmd eobj, ref CDanteGlobalPortCmd robj, byte did, byte boxType)
        {
            robj.ID = Convert.ToUInt32(eobj.GP.GP_EN);
            robj.Message = eobj.GP.GP_MSG.Trim('\0');
        }

        /// <summary>
        /// GPIOATU replies report CommandType 1, like EPCF and MTCF.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CGPIOATUCmd eobj, ref CRunCommand robj, byte did, byte boxType)
        {
            robj.CommandName = eobj.GPIOATU.GPIOATU_MSG.Trim('\0');
            robj.CommandType = 1;
        }

        /// <summary>
        /// The connector, pin number and pin state are each narrowed to a byte, so any value above
        /// 255 throws and the GPIO handler returns false.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CGPIOCmd eobj, ref CGpioOutputPinUpdate robj, byte did, byte boxType)
        {
            robj.OutputConnector = Convert.ToByte(eobj.GPIO.GPIO_OPC);
            robj.OutputPinNumber = Convert.ToByte(eobj.GPIO.GPIO_OPN);
            robj.OutputPinState = Convert.ToByte(eobj.GPIO.GPIO_OPS);
            robj.Message = eobj.GPIO.GPIO_MSG.Trim('\0');
        }
		
		/// <summary>
		/// Heartbeat replies keep the box number as ID along with the trimmed message.
		/// </summary>
		private static void CopyEPACmdToRoomRCmd(CHEARTBEATCmd eobj, ref CHeartBeat robj, byte did, byte boxType)
        {
            robj.ID = Convert.ToUInt32(eobj.HEARTBEAT.HEARTBEAT_BXN);
            robj.Message = eobj.HEARTBEAT.HEARTBEAT_MSG.Trim('\0');
        }

        /// <summary>
        /// Sizes the meter array from LEVELQUERY_NLQ, so an NLQ of 3 gives three entries and an NLQ
        /// of 0 gives an empty array. Each entry is filled from the command's single set of box,
        /// endpoint type, endpoint number, meter type and meter value fields. The block number
        /// passed for the location is always 0.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CLEVELQUERYCmd eobj, ref CMeterCmd robj, byte did, byte boxType)
        {
            robj.Count = Convert.ToByte(eobj.LEVELQUERY.LEVELQUERY_NLQ);
            RmrProtocol_V2.CMeter[] M = new RmrProtocol_V2.CMeter[robj.Count];
            for (int i = 0; i < robj.Count; i++)
            {
                M[i].LocationID = ObveBexCommon.GetRoomrLocationIdFromEPA(eobj.LEVELQUERY.LEVELQUERY_BXN, eobj.LEVELQUERY.LEVELQUERY_EPT, eobj.LEVELQUERY.LEVELQUERY_EPN, 0, boxType);
                M[i].MeterType = Convert.ToByte(eobj.LEVELQUERY.LEVELQUERY_MT);
                M[i].Gain = Convert.ToDecimal(eobj.LEVELQUERY.LEVELQUERY_MV);
            }
            robj.Meter = M;
        }

        /// <summary>
        /// After trimming '\0', the message must be whole-number text from 0 to 255; for example,
        /// "75" gives 75. Anything else throws, and the LOADSTAT handler returns false.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CLOADSTATCmd eobj, ref CFirmwareUpgradeStatus robj, byte did, byte boxType)
        {
            robj.PercentComplete = Convert.ToByte(eobj.LOADSTAT.LOADSTAT_MSG.Trim('\0'));
        }

        /// <summary>
        /// MCCF is the only run-command reply that maps to CommandType 0, matching case 0 in
        /// GetEPAForRunCommand. EPCF, MTCF and GPIOATU replies all give 1.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CMCCFCmd eobj, ref CRunCommand robj, byte did, byte boxType)
        {
            robj.CommandName = eobj.MCCF.MCCF_MSG.Trim('\0');
            robj.CommandType = 0;
        }

        /// <summary>
        /// MTCF replies report CommandType 1 with the trimmed message as the command name.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CMTCFCmd eobj, ref CRunCommand robj, byte did, byte boxType)
        {
            robj.CommandName = eobj.MTCF.MTCF_MSG.Trim('\0');
            robj.CommandType = 1;
        }

        /// <summary>
        /// Resolves both ends of a crosspoint. Each EPA endpoint type becomes a routable type, with
        /// the boolean choosing the input or output side, and each endpoint number becomes a
        /// logical channel in Kernel.SystemRoom. Group names then come from the message, depending
        /// on which side is addressed by group, meaning its type and number are both 0. Mixed
        /// cases, such as type 0 with a nonzero number, set no group names.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CMTXCmd eobj, ref CMatrixCmd robj, byte did, byte boxType)
        {
            robj.Crosspoint.InputRoutableType = ObveBexCommon.ConvertEObjectToRoutableType(ObveBexCommon.GetRoomrChannelTypeFromEPA(eobj.MTX.MTX_EPTI, true));
            robj.Crosspoint.InputChannelID = ObveBexCommon.GetRoomrLogicalChannelFromEPA(Kernel.SystemRoom, robj.Crosspoint.InputRoutableType, Convert.ToUInt32(eobj.MTX.MTX_EPNI));
            robj.Crosspoint.OutputRoutableType = ObveBexCommon.ConvertEObjectToRoutableType(ObveBexCommon.GetRoomrChannelTypeFromEPA(eobj.MTX.MTX_EPTO, false));
            robj.Crosspoint.OutputChannelID = ObveBexCommon.GetRoomrLogicalChannelFromEPA(Kernel.SystemRoom, robj.Crosspoint.OutputRoutableType, Convert.ToUInt32(eobj.MTX.MTX_EPNO));
            robj.Crosspoint.CrosspointType = GetCrosspointType((ushort)eobj.MTX.MTX_CPAT);
            robj.Crosspoint.Attenuation = Convert.ToDecimal(eobj.MTX.MTX_CPAV);
            robj.Message = eobj.MTX.MTX_MSG.Trim('\0');
            // For a group input routed to a single output, the whole trimmed message is the input
            // group name. The next branch handles the reverse case and names the output group.
            if ((eobj.MTX.MTX_EPTI == 0 && (eobj.MTX.MTX_EPNI == 0) && eobj.MTX.MTX_EPTO != 0) && (eobj.MTX.MTX_EPNO != 0))
            {
                robj.InputGroupName = eobj.MTX.MTX_MSG.Trim('\0');
            }
            else if ((eobj.MTX.MTX_EPTI != 0 && eobj.MTX.MTX_EPNI != 0) && (eobj.MTX.MTX_EPTO == 0) && (eobj.MTX.MTX_EPNO == 0))
            {
                robj.OutputGroupName = eobj.MTX.MTX_MSG.Trim('\0');
            }
            else if (eobj.MTX.MTX_EPTI == 0 && eobj.MTX.MTX_EPNI == 0 && eobj.MTX.MTX_EPTO == 0 && eobj.MTX.MTX_EPNO == 0)
            {
                // For a group-to-group crosspoint, the message holds both names separated by '|';
                // for example, "Mics|Zone A" gives input "Mics" and output "Zone A". Without a
                // '|', IndexOf returns -1 and Substring throws, so the conversion fails.
                int index = eobj.MTX.MTX_MSG.IndexOf('|');
                robj.InputGroupName = eobj.MTX.MTX_MSG.Substring(0, index);
                robj.OutputGroupName = eobj.MTX.MTX_MSG.Substring(index + 1).Trim('\0');
            }
        }

        /// <summary>
        /// Reset replies keep the box number as ID along with the trimmed message.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CRESETCmd eobj, ref CSystemReset robj, byte did, byte boxType)
        {
            robj.ID = Convert.ToUInt32(eobj.RESET.RESET_BXN);
            robj.Message = eobj.RESET.RESET_MSG.Trim('\0');
        }
		
		private static void CopyEPACmdToRoomRCmd(CSHUTDOWNCmd eobj, ref CSystemShutdown robj, byte did, byte boxType)
        {
            robj.ID = eobj.SHUTDOWN.ID;
            robj.Message = eobj.SHUTDOWN.SHUTDOWN_MSG.Trim('\0');
        }

        /// <summary>
        /// UPLOAD file type 1 maps to FirmwareType 0 and every other type to 1. Only Application,
        /// Kernel and FirmwareBundle replies reach this overload, through GetSPacketForUPLOADCmd.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CUPLOADCmd eobj, ref CFirmwareUpdate robj, byte did, byte boxType)
        {
            if (eobj.UPLOAD.UPLOAD_FT == 1)
            {
                robj.FirmwareType = 0;
            }
            else
            {
                robj.FirmwareType = 1;
            }
            robj.Name = eobj.UPLOAD.UPLOAD_MSG.Trim('\0');
        }

        /// <summary>
        /// Live-value uploads keep only the trimmed message, as Name.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CUPLOADCmd eobj, ref CGetLiveValues robj, byte did, byte boxType)
        {
            robj.Name = eobj.UPLOAD.UPLOAD_MSG.Trim('\0');
        }

        /// <summary>
        /// The trimmed message is stored as both Message and Name.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CUPLOADCmd eobj, ref CGetLog robj, byte did, byte boxType)
        {
            robj.Message = eobj.UPLOAD.UPLOAD_MSG.Trim('\0');
            robj.Name = eobj.UPLOAD.UPLOAD_MSG.Trim('\0');
        }

        /// <summary>
        /// Software uploads keep the trimmed message as the binary file name.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CUPLOADCmd eobj, ref CGetSystemFileCmd robj, byte did, byte boxType)
        {
            robj.BinaryFilename = eobj.UPLOAD.UPLOAD_MSG.Trim('\0');        
        }

        /// <summary>
        /// The trimmed message becomes both Message and Name, and the file type is narrowed to a
        /// byte.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CUPLOADCmd eobj, ref CTransferFile robj, byte did, byte boxType)
        {
            robj.Message = eobj.UPLOAD.UPLOAD_MSG.Trim('\0');
            robj.Name = eobj.UPLOAD.UPLOAD_MSG.Trim('\0');
            robj.FileType = Convert.ToByte(eobj.UPLOAD.UPLOAD_FT);
        }

        /// <summary>
        /// Produces a one-entry table: the box type becomes DeviceType, and VBOXTABLE_BL, converted
        /// to text, becomes the name. Count is set to 1, and the device is written to slot 0 of the
        /// VTableDevice array that the CVTableCmd already holds.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CVBOXTABLECmd eobj, ref CVTableCmd robj, byte did, byte boxType)
        {
            RmrProtocol_V2.CVTableDevice device = new RmrProtocol_V2.CVTableDevice();
            device.DeviceType = Convert.ToUInt16(eobj.VBOXTABLE.VBOXTABLE_BT);
            device.Name = Convert.ToString(eobj.VBOXTABLE.VBOXTABLE_BL);
            robj.VTable.Count = 1;
            robj.VTable.VTableDevice[0] = device;
        }

        /// <summary>
        /// Each numeric field is narrowed: 32 bits for the id, 16 for the type and 8 for the type
        /// number. Out-of-range values throw, and the VERSION handler returns false.
        /// </summary>
        private static void CopyEPACmdToRoomRCmd(CVERSIONCmd eobj, ref CVersionCmd robj, byte did, byte boxType)
        {
            robj.DeviceID = Convert.ToUInt32(eobj.VERSION.VERSION_BXN);
            robj.DeviceType = Convert.ToUInt16(eobj.VERSION.VERSION_DT);
            robj.DeviceTypeNumber = Convert.ToByte(eobj.VERSION.VERSION_DTN);
            robj.VersionString = eobj.VERSION.VERSION_MSG.Trim('\0');
        }
        #endregion

        /// <summary>
        /// Concatenates two arrays into a new one sized to their total length, with ary1 at offset
        /// 0 and ary2 right after it. For example, lengths 4 and 6 give 10, with ary2 starting at
        /// index 4. A null argument throws, which the RunCommand catch turns into false.
        /// </summary>
        private static byte[] CombineArrays(byte[] ary1, byte[] ary2)
        {
            byte[] result = new byte[ary1.Length + ary2.Length];

            ary1.CopyTo(result, 0);
            ary2.CopyTo(result, ary1.Length);

            return result;
        }

        /// <summary>
        /// Collapses the EPA crosspoint type to two values: Mute and NoInput give 0, and every
        /// other value, including unnamed ones, gives 1.
        /// </summary>
        private static ushort GetCrosspointType(ushort crosspointType)
        {
            switch ((CrosspointType)crosspointType)
            {
                case CrosspointType.Mute:
                case CrosspointType.NoInput:
                    return 0;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Decides whether an EP command targets a filter so that ConvertFromEpa can route it to
        /// the filter parser. A group-addressed command (type 0, number 0) whose first message word
        /// is a known group is readdressed first, as in the EP-to-SetValue copy. It returns true
        /// only for property number 6 with endpoint type 1 and block numbers 7 to 38, or endpoint
        /// type 7 and block numbers 3 to 34.
        /// </summary>
        private static bool IsFilterCommand(BrileNo.CEPCmd eobj)
        {
            bool result = false;
            // The readdressing writes into eobj. ConvertFromEpa passes its own decoded copy here,
            // so the handlers that decode the payload again are unaffected. An unknown group name
            // leaves the type and number at 0, which never counts as a filter.
            if (eobj.EP.EP_EPT == 0 && eobj.EP.EP_EPN == 0 && GroupTypes != null)
            {
                string[] groupInfo = eobj.EP.EP_MSG.Trim('\0').Split(new char[] { ' ', ',' });
                if (GroupTypes.ContainsKey(groupInfo[0]))
                {
                    eobj.EP.EP_EPT = ObveBexCommon.GetEPAEndPointTypeFromRoomr((ushort)GroupTypes[groupInfo[0]]);
                    eobj.EP.EP_EPN = 1;
                }
            }
            // For example, type 1 with block 12 and property 6 gives true, while type 1 with block
            // 5, or with property 3, gives false.
            if (eobj.EP.EP_EPT == 1)
            {
                switch (Convert.ToUInt16(eobj.EP.EP_BN))
                {
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                    case 23:
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                    case 29:
                    case 30:
                    case 31:
                    case 32:
                    case 33:
                    case 34:
                    case 35:
                    case 36:
                    case 37:
                    case 38:
                        if (eobj.EP.EP_PN == 6)
                        {
                            result = true;
                        }
                        break;
                }
                return result;
            }
            else if (eobj.EP.EP_EPT == 7)
            {
                // Endpoint type 7 uses a block range shifted down by four, 3 to 34 instead of 7 to
                // 38. It still covers 32 blocks and still requires property 6.
                switch (Convert.ToUInt16(eobj.EP.EP_BN))
                {
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                    case 23:
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                    case 29:
                    case 30:
                    case 31:
                    case 32:
                    case 33:
                    case 34:
                        if (eobj.EP.EP_PN == 6)
                        {
                            result = true;
                        }
                        break;
                }
            }
            return result;
        }
        #endregion
    }
    #endregion
}
