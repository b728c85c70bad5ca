/*
 * Converts a RoomR project held in memory into EPA objects and EPA macro text. The CopyRoomRToEPA
 * overloads copy fields from RoomR microphones, devices, GPIO pins, outputs, stack and global
 * settings and Dante channels into EPA objects passed by ref. ParseMacros turns each macro's
 * binary commands into EPA command lines and stores them in the shared _Macros collection. It
 * decodes each command with the dispatching GetMacroString, which wraps the packet in a typed
 * RmrProtocol_V2 command object and hands it to the overload for that type. Those overloads run
 * CommandConverter.ConvertToEPA, read the command type from the converted header, and either build
 * the text or reject the command. Results travel back as a bool return plus a ref EErrorCodes that
 * is written only on failure.
 */
using System;
using CMicrophone = BrileNo.CMicrophone;
using CDevice = RmrProtocol_V2.CDevice;
using CommPacketStructure = ObveBex.CommPacketStructure;
using Constants = RmrProtocol_V2.Constants;
using System.Collections.Generic;
using RmrProtocol_V2;
using System.Security.Cryptography;
using BrileNo;
namespace MeldaVik
{
    //----------------------------------------------------------------------------
    /// <summary>
    /// a converter object for reading a RoomR project in memory and converting it to an EPA project file
    /// </summary>
    public partial class RoomRConverter
    {
        /// <summary>
        /// Returns true only if every non-empty command of every macro translates, and stops at the
        /// first failure. Each macro's translated lines go into _Macros under curMacro.Name, and
        /// did is passed down to the converter. An empty macros array returns true and adds
        /// nothing.
        /// </summary>
        private static bool ParseMacros(RmrProtocol_V2.CMacro[] macros, ref EErrorCodes error,byte did)
        {
            bool rtn = true;
            // Assigned once, before the loop, so the kernel is in place before any command in any
            // macro goes through CommandConverter.
            CommandConverter.Kernel = _MainObject;
            foreach (CMacro curMacro in macros)
            {
                // Collects one macro's translated lines in command order, and a new list is made
                // for each macro.
                List<string> cmdlist = new List<string>();
                foreach (CCommand cd in curMacro.BinaryCommands)
                {
                    // Commands with a null or zero-length byte array are skipped, and rtn keeps
                    // its previous value for them.
                    if (cd.Cmd != null && cd.Cmd.Length > 0)
                    {
                        string macrostring = string.Empty;
                        // ndx is the read position in cd.Cmd that ByteArrayToPacket advances. It
                        // starts at 0 because each command holds a single packet.
                        uint ndx = 0;
                        // rtn is overwritten for every command, so its value after the inner loop
                        // reflects the last command that was translated.
                        rtn = GetMacroString(C1Packet.ByteArrayToPacket(cd.Cmd, ref ndx), ref macrostring, ref error, did);
                        // Trimming means a command that translates to whitespace only counts as
                        // empty. Empty results come, for example, from the default branches of the
                        // typed overloads, which succeed without setting the text.
                        macrostring = macrostring.Trim();
                        if (rtn)
                        {
                            // A successful translation that yields no text is dropped, not stored
                            // as a blank line.
                            if (macrostring != string.Empty)
                            {
                                cmdlist.Add(macrostring);
                            }
                        }
                        else
                        {
                            // Any failure is reported as MacroTranslationFailed here, which
                            // replaces a more specific code such as CommandCannotBeMacro set
                            // further down.
                            error = EErrorCodes.MacroTranslationFailed; 
                            // The first failing command ends this macro, which is still added
                            // with the commands before it, and the check after that stops the
                            // outer loop, so the failure reaches the caller.
                            break;
                        }
                    }
                }
                // Runs for every macro, including one whose command list is empty because none of
                // its commands produced text.
                _Macros.Add(curMacro.Name, cmdlist);
                if (!rtn)
                {
                    break;
                }
            }
            return rtn;
        }

        /// <summary>
        /// Reports success for any input and leaves error unchanged.
        /// </summary>
        private static bool ParseControllers(RmrProtocol_V2.CController[] controllers, ref EErrorCodes error)
        {
            return true;
        }
        /// <summary>
        /// Fills eobj in place with the AGC, four filter bands, level and phantom power settings of
        /// a RoomR microphone. Fields not named here keep whatever eobj already held.
        /// </summary>
        private static void CopyRoomRToEPA(CBasicMicrophone robj, ref CMicrophone eobj)
        {
            // The EPA ID is the object ID of the second node in the location path plus one, so
            // ObjectID 0 becomes ID 1. The path must have at least two nodes.
            eobj.ID = robj.LocationID.IDNode[1].ObjectID + 1;
            eobj.MicrophoneAGC.AGC_ENABLE = robj.AGC.Enable;
            eobj.MicrophoneAGC.AGC_GAIN = Convert.ToDecimal(robj.AGC.Gain);
            eobj.MicrophoneAGC.AGC_RESPONSE_TIME = robj.AGC.Attack;
            eobj.MicrophoneAGC.AGC_TARGET_LEVEL = Convert.ToDecimal(robj.AGC.Target);
            eobj.MicrophoneAGC.AGC_THRESHOLD = Convert.ToDecimal(robj.AGC.Threshold);

            // robj.Filter must hold at least four entries. Indexes 0 to 3 fill FILTER_1 to
            // FILTER_4, and each band's _ALL field is set to the string "0".
            eobj.MicrophoneFILTER_1.FILTER_1_ALL = "0";
            eobj.MicrophoneFILTER_1.FILTER_1_BW = Convert.ToDecimal(robj.Filter[0].Bandwidth);
            eobj.MicrophoneFILTER_1.FILTER_1_BYPASS = robj.Filter[0].Bypass;
            eobj.MicrophoneFILTER_1.FILTER_1_FCY = Convert.ToDecimal(robj.Filter[0].Frequency);
            eobj.MicrophoneFILTER_1.FILTER_1_GAIN = Convert.ToDecimal(robj.Filter[0].GainSlope);
            eobj.MicrophoneFILTER_1.FILTER_1_TYPE = robj.Filter[0].FilterType;

            eobj.MicrophoneFILTER_2.FILTER_2_ALL = "0";
            eobj.MicrophoneFILTER_2.FILTER_2_BW = Convert.ToDecimal(robj.Filter[1].Bandwidth);
            eobj.MicrophoneFILTER_2.FILTER_2_BYPASS = robj.Filter[1].Bypass;
            eobj.MicrophoneFILTER_2.FILTER_2_FCY = Convert.ToDecimal(robj.Filter[1].Frequency);
            eobj.MicrophoneFILTER_2.FILTER_2_GAIN = Convert.ToDecimal(robj.Filter[1].GainSlope);
            eobj.MicrophoneFILTER_2.FILTER_2_TYPE = robj.Filter[1].FilterType;

            eobj.MicrophoneFILTER_3.FILTER_3_ALL = "0";
            eobj.MicrophoneFILTER_3.FILTER_3_BW = Convert.ToDecimal(robj.Filter[2].Bandwidth);
            eobj.MicrophoneFILTER_3.FILTER_3_BYPASS = robj.Filter[2].Bypass;
            eobj.MicrophoneFILTER_3.FILTER_3_FCY = Convert.ToDecimal(robj.Filter[2].Frequency);
            eobj.MicrophoneFILTER_3.FILTER_3_GAIN = Convert.ToDecimal(robj.Filter[2].GainSlope);
            eobj.MicrophoneFILTER_3.FILTER_3_TYPE = robj.Filter[2].FilterType;


            eobj.MicrophoneFILTER_4.FILTER_4_ALL = "0";
            eobj.MicrophoneFILTER_4.FILTER_4_BW = Convert.ToDecimal(robj.Filter[3].Bandwidth);
            eobj.MicrophoneFILTER_4.FILTER_4_BYPASS = robj.Filter[3].Bypass;
            eobj.MicrophoneFILTER_4.FILTER_4_FCY = Convert.ToDecimal(robj.Filter[3].Frequency);
            eobj.MicrophoneFILTER_4.FILTER_4_GAIN = Convert.ToDecimal(robj.Filter[3].GainSlope);
            eobj.MicrophoneFILTER_4.FILTER_4_TYPE = robj.Filter[3].FilterType;


            // Coarse gain goes through a RoomR-to-EPA mapping in ObveBexCommon, while fine gain is
            // only converted to decimal.
            eobj.MicrophoneLEVEL.LEVEL_GAIN_COARSE = ObveBexCommon.GetCoarseGainFromRoomR(robj.CoarseGain);
            eobj.MicrophoneLEVEL.LEVEL_GAIN_FINE = Convert.ToDecimal(robj.Gain);
            eobj.MicrophoneLEVEL.LEVEL_MUTE = robj.Mute;
            eobj.MicrophoneLEVEL.LEVEL_PHAN_PWR = robj.PhantomPowerEnable;
        }

        /// <summary>
        /// Fills the board, Ethernet, serial port, redundancy and part of the location sections of
        /// eobj from a RoomR device. It writes no field that the CStackSettings and CGlobalSystem
        /// overloads write, so the three can fill one CBoxDev in any order.
        /// </summary>
        private static void CopyRoomRToEPA(CDevice robj, ref CBoxDev eobj)
        {
            // The byte cast narrows DeviceID, so only values from 0 to 255 carry over unchanged.
            eobj.BoxDevBOARD.BOARD_DID_NUMBER = (byte)robj.DeviceID;
            eobj.BoxDevBOARD.BOARD_IP_ADDRESS = robj.EthernetValuesObject.IPAddress;
            // The chained assignment writes the device name into both the board name and the
            // location's discovery ID.
            eobj.BoxDevBOARD.BOARD_DEVICE_NAME = eobj.BoxDevLOCATION.LOCATION_DISCOVERY_ID = robj.Name;
            eobj.BoxDevBOARD.BOARD_MAC_ADDRESS = robj.MacAddress;
            // The RoomR device type is first mapped to an EPA device type, then turned into a
            // string for the model field.
            eobj.BoxDevBOARD.BOARD_MODEL_TYPE = ObveBexCommon.ConvertToString(ObveBexCommon.GetDeviceTypeFromRoomR(robj.DeviceType), false);
            eobj.BoxDevBOARD.BOARD_SERIAL_NUMBER = robj.SerialNumber;

            eobj.BoxDevETHERNET_PORT.ETHERNET_PORT_ALT_DNS_IP = robj.EthernetValuesObject.DNSAddress2;
            // Convert.ToByte turns the DHCP setting into a byte for the EPA Ethernet section.
            eobj.BoxDevETHERNET_PORT.ETHERNET_PORT_DHCP_ENABLE = Convert.ToByte(robj.EthernetValuesObject.DHCPEnable);
            eobj.BoxDevETHERNET_PORT.ETHERNET_PORT_DNS_IP = robj.EthernetValuesObject.DNSAddress1;
            eobj.BoxDevETHERNET_PORT.ETHERNET_PORT_DOMAIN_NAME = robj.EthernetValuesObject.DomainName;
            eobj.BoxDevETHERNET_PORT.ETHERNET_PORT_GATEWAY_IP = robj.EthernetValuesObject.Gateway;
            // The RoomR IP address is copied here as the static IP and is also used for
            // BOARD_IP_ADDRESS above. Both are written whatever the DHCP setting is.
            eobj.BoxDevETHERNET_PORT.ETHERNET_PORT_STATIC_IP = robj.EthernetValuesObject.IPAddress;
            eobj.BoxDevETHERNET_PORT.ETHERNET_PORT_SUBNET_MASK = robj.EthernetValuesObject.SubnetMask;

            eobj.BoxDevLOCATION.LOCATION_VIRTUAL_DID = robj.VirtualDID;

            eobj.BoxDevREDUNDANCY.REDUNDANCY_MODE = robj.Redundant;

            // Only the baud rate goes through a RoomR-to-EPA mapping. The other serial settings
            // are copied as they are.
            eobj.BoxDevSERIAL_PORT.SERIAL_PORT_BAUD_RATE = ObveBexCommon.GetBaudRateFromRoomR(robj.SerialPort.BaudRate);
            eobj.BoxDevSERIAL_PORT.SERIAL_PORT_DATA_BITS = robj.SerialPort.DataBits;
            eobj.BoxDevSERIAL_PORT.SERIAL_PORT_ECHO = robj.SerialPort.Echo;
            eobj.BoxDevSERIAL_PORT.SERIAL_PORT_FLOW_CONTROL = robj.SerialPort.FlowControl;
            eobj.BoxDevSERIAL_PORT.SERIAL_PORT_PARITY = robj.SerialPort.Parity;
            eobj.BoxDevSERIAL_PORT.SERIAL_PORT_STOP_BITS = robj.SerialPort.StopBits;
        }

        /// <summary>
        /// Copies the port and pin number of a RoomR GPIO pin into an EPA GPIO object.
        /// </summary>
        private static void CopyRoomRToEPA(CGPIOPin robj, ref CGPIO eobj)
        {
            // The comparison is exact and case-sensitive, so only "A" gives 1. Any other value,
            // including "a", "B" or null, gives 2.
            eobj.GPIO_OPC = robj.GPIOPort == "A" ? 1 : 2;
            eobj.GPIO_OPN = robj.PinNumber;
        }

        /// <summary>
        /// Copies the ID, gain and mute of a RoomR output into an EPA output line. The ID uses the
        /// same second-node plus one rule as microphones.
        /// </summary>
        private static void CopyRoomRToEPA(COutputGR robj, ref COutputLine eobj)
        {
            eobj.ID = robj.LocationID.IDNode[1].ObjectID + 1;
            eobj.OutputLineLEVEL.LEVEL_GAIN = Convert.ToDecimal(robj.Gain);
            eobj.OutputLineLEVEL.LEVEL_MUTE = robj.Mute;
        }

        /// <summary>
        /// Fills the clock, credentials, SMTP and site name sections of eobj from the RoomR stack
        /// settings. It touches no field that the device or global overloads write.
        /// </summary>
        private static void CopyRoomRToEPA(CStackSettings robj, ref CBoxDev eobj)
        {
            // Convert.ToByte turns the daylight saving flag into a byte. The SMTP enable flag
            // below is handled the same way.
            eobj.BoxDevCLOCK.CLOCK_DAYLIGHT_SAVING = Convert.ToByte(robj.UseDaylightSavings);
            // NTP_Server1 supplies the single NTP address that the EPA clock section holds.
            eobj.BoxDevCLOCK.CLOCK_NTP_IP = robj.NTP_Server1;
            eobj.BoxDevCLOCK.CLOCK_TIME_ZONE = robj.TimeZone;

            // The user name and password are copied as they are, with no transformation.
            eobj.BoxDevCREDENTIALS.CREDENTIALS_PASSWORD = robj.Password;
            eobj.BoxDevCREDENTIALS.CREDENTIALS_USERNAME = robj.UserName;

            eobj.BoxDevLOCATION.LOCATION_SITE_NAME = robj.StackName;

            eobj.BoxDevSMTP.SMTP_EMAIL_GROUP = robj.SMTP.EmailGroup;
            eobj.BoxDevSMTP.SMTP_EMAIL_ROUTING = robj.SMTP.EmailRoute;
            eobj.BoxDevSMTP.SMTP_ENABLE = Convert.ToByte(robj.SMTP.UseSMTP);
        }

        /// <summary>
        /// Copies the six location strings of the RoomR global system into eobj's location section.
        /// The site name and discovery ID are filled by the other overloads.
        /// </summary>
        private static void CopyRoomRToEPA(CGlobalSystem robj, ref CBoxDev eobj)
        {
            eobj.BoxDevLOCATION.LOCATION_BUILDING = robj.BuildingString;
            eobj.BoxDevLOCATION.LOCATION_CITY = robj.CityString;
            eobj.BoxDevLOCATION.LOCATION_COMPANY = robj.CompanyString;
            eobj.BoxDevLOCATION.LOCATION_COUNTRY = robj.CountryString;
            eobj.BoxDevLOCATION.LOCATION_REGION = robj.RegionString;
            eobj.BoxDevLOCATION.LOCATION_STATE = robj.StateString;
        }

        /// <summary>
        /// Only the ID is carried over for a Dante input, taken as the second node's object ID plus
        /// one.
        /// </summary>
        private static void CopyRoomRToEPA(CDanteInput robj, ref CDante eobj)
        {
            eobj.ID = robj.LocationID.IDNode[1].ObjectID + 1;
        }

        /// <summary>
        /// Only the ID is carried over for a Dante output, using the same plus one rule as the
        /// input overload.
        /// </summary>
        private static void CopyRoomRToEPA(CDanteOutput robj, ref CDante eobj)
        {
            eobj.ID = robj.LocationID.IDNode[1].ObjectID + 1;
        }

        /// <summary>
        /// Reads the payload type from the packet header, builds the matching RmrProtocol_V2
        /// command object, loads the packet into it with SetPacketData, and lets overload
        /// resolution pick the GetMacroString for that object type. The packet itself is passed
        /// along too, because the typed overloads convert it again through CommandConverter.
        /// </summary>
        private static bool GetMacroString(C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool rtn = true;
            // The header's raw payload type is cast to RmrProtocol_V2's enum. A value that matches
            // none of the cases reaches default.
            switch ((Constants.EPayloadType)packet.Payload.Header.PayloadType)
            {
                case Constants.EPayloadType.CONNECT:
                    RmrProtocol_V2.CConnect robj2 = new RmrProtocol_V2.CConnect();
                    robj2.SetPacketData(packet);
                    rtn = GetMacroString(robj2, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.DISCONNECT:
                    RmrProtocol_V2.CDisconnect robj3 = new RmrProtocol_V2.CDisconnect();
                    robj3.SetPacketData(packet);
                    rtn = GetMacroString(robj3, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.DISCOVERY:
                    RmrProtocol_V2.CDiscovery robj4 = new RmrProtocol_V2.CDiscovery();
                    robj4.SetPacketData(packet);
                    rtn = GetMacroString(robj4, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.FIRMWARE_UPGRADE_STATUS:
                    RmrProtocol_V2.CFirmwareUpgradeStatus robj5 = new RmrProtocol_V2.CFirmwareUpgradeStatus();
                    robj5.SetPacketData(packet);
                    rtn = GetMacroString(robj5, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.FIRMWARE_UPDATE:
                    RmrProtocol_V2.CFirmwareUpdate robj6 = new RmrProtocol_V2.CFirmwareUpdate();
                    robj6.SetPacketData(packet);
                    rtn = GetMacroString(robj6, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.GET_LIVE_VALUES:
                    RmrProtocol_V2.CGetLiveValues robj7 = new RmrProtocol_V2.CGetLiveValues();
                    robj7.SetPacketData(packet);
                    rtn = GetMacroString(robj7, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.GET_LOG:
                    RmrProtocol_V2.CGetLog robj8 = new RmrProtocol_V2.CGetLog();
                    robj8.SetPacketData(packet);
                    rtn = GetMacroString(robj8, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.GET_SYSTEM_BINARY_FILE:
                    RmrProtocol_V2.CGetSystemFileCmd robj9 = new RmrProtocol_V2.CGetSystemFileCmd();
                    robj9.SetPacketData(packet);
                    rtn = GetMacroString(robj9, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.GET_VALUE:
                    RmrProtocol_V2.CGetValue robj10 = new RmrProtocol_V2.CGetValue();
                    robj10.SetPacketData(packet);
                    rtn = GetMacroString(robj10, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.GPIO_OUTPUT_PIN_UPDATE:
                    RmrProtocol_V2.CGpioOutputPinUpdate robj11 = new RmrProtocol_V2.CGpioOutputPinUpdate();
                    robj11.SetPacketData(packet);
                    rtn = GetMacroString(robj11, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.MACRO_DELAY:
                    RmrProtocol_V2.CMacroDelay robj12 = new RmrProtocol_V2.CMacroDelay();
                    robj12.SetPacketData(packet);
                    rtn = GetMacroString(robj12, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.MATRIX:
                    RmrProtocol_V2.CMatrixCmd robj13 = new RmrProtocol_V2.CMatrixCmd();
                    robj13.SetPacketData(packet);
                    rtn = GetMacroString(robj13, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.METER:
                    RmrProtocol_V2.CMeterCmd robj14 = new RmrProtocol_V2.CMeterCmd();
                    robj14.SetPacketData(packet);
                    rtn = GetMacroString(robj14, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.RUN_COMMAND:
                    RmrProtocol_V2.CRunCommand robj15 = new RmrProtocol_V2.CRunCommand();
                    robj15.SetPacketData(packet);
                    rtn = GetMacroString(robj15, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.SET_SYSTEM_BINARY_FILE:
                    RmrProtocol_V2.CSetSystemFileCmd robj16 = new RmrProtocol_V2.CSetSystemFileCmd();
                    robj16.SetPacketData(packet);
                    rtn = GetMacroString(robj16, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.SET_VALUE:
                    RmrProtocol_V2.CSetValue robj17 = new RmrProtocol_V2.CSetValue();
                    robj17.SetPacketData(packet);
                    rtn = GetMacroString(robj17, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.SYSTEM_DEFAULT:
                    RmrProtocol_V2.CSystemDefault robj18 = new RmrProtocol_V2.CSystemDefault();
                    robj18.SetPacketData(packet);
                    rtn = GetMacroString(robj18, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.SYSTEM_RESET:
                    RmrProtocol_V2.CSystemReset robj19 = new RmrProtocol_V2.CSystemReset();
                    robj19.SetPacketData(packet);
                    rtn = GetMacroString(robj19, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.SYSTEM_SHUTDOWN:
                    RmrProtocol_V2.CSystemShutdown robj20 = new RmrProtocol_V2.CSystemShutdown();
                    robj20.SetPacketData(packet);
                    rtn = GetMacroString(robj20, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.VERSION:
                    RmrProtocol_V2.CVersionCmd robj21 = new RmrProtocol_V2.CVersionCmd();
                    robj21.SetPacketData(packet);
                    rtn = GetMacroString(robj21, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.VBOX_TABLE:
                    RmrProtocol_V2.CVTableCmd robj22 = new RmrProtocol_V2.CVTableCmd();
                    robj22.SetPacketData(packet);
                    rtn = GetMacroString(robj22, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.CROSSOVER_FILTER:
                    RmrProtocol_V2.CCrossoverFilterCmd robj23 = new RmrProtocol_V2.CCrossoverFilterCmd();
                    robj23.SetPacketData(packet);
                    rtn = GetMacroString(robj23, packet, ref macrostring, ref error,did);
                    break;
                                case Constants.EPayloadType.HORN_FILTER:
                    RmrProtocol_V2.CHornFilterCmd robj24 = new RmrProtocol_V2.CHornFilterCmd();
                    robj24.SetPacketData(packet);
                    rtn = GetMacroString(robj24, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.NOTCH_FILTER:
                    RmrProtocol_V2.CNotchFilterCmd robj25 = new RmrProtocol_V2.CNotchFilterCmd();
                    robj25.SetPacketData(packet);
                    rtn = GetMacroString(robj25, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.PASS_FILTER:
                    RmrProtocol_V2.CPassFilterCmd robj26 = new RmrProtocol_V2.CPassFilterCmd();
                    robj26.SetPacketData(packet);
                    rtn = GetMacroString(robj26, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.PEQ_FILTER:
                    RmrProtocol_V2.CPeqFilterCmd robj27 = new RmrProtocol_V2.CPeqFilterCmd();
                    robj27.SetPacketData(packet);
                    rtn = GetMacroString(robj27, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.SHELVING_FILTER:
                    RmrProtocol_V2.CShelvingFilterCmd robj28 = new RmrProtocol_V2.CShelvingFilterCmd();
                    robj28.SetPacketData(packet);
                    rtn = GetMacroString(robj28, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.CLEAR_MATRIX:
                    RmrProtocol_V2.CClearMatrix robj29 = new RmrProtocol_V2.CClearMatrix();
                    robj29.SetPacketData(packet);
                    rtn = GetMacroString(robj29, packet, ref macrostring, ref error,did);
                    break;
                case Constants.EPayloadType.CLEAR_FILTER:
                    RmrProtocol_V2.CClearFilter robj30 = new RmrProtocol_V2.CClearFilter();
                    robj30.SetPacketData(packet);
                    rtn = GetMacroString(robj30, packet, ref macrostring, ref error, did);
                    break;

                // Payload types not listed here fail with MacroCommandTranslationNotImplemented
                // and leave macrostring unchanged.
                default:
                    rtn = false; error = EErrorCodes.MacroCommandTranslationNotImplemented;
                    break;
            }
            return rtn;
        }

        /// <summary>
        /// Converts a RoomR clear-filter command into EPA form and classifies it by the EPA command
        /// type found in the converted header. Only FILTERCmd produces text. The listed types fail
        /// with a specific error code, and any unlisted type succeeds with macrostring left
        /// unchanged.
        /// </summary>
        private static bool GetMacroString(RmrProtocol_V2.CClearFilter robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool rtn = true;
            byte[] stream;
            // ConvertToEPA fills stream with the EPA packet bytes, and did is passed through to
            // it. On failure stream is not read.
            rtn = CommandConverter.ConvertToEPA(packet, out stream,did);
            if (rtn)
            {
                //retrieve the header and figure out what it is first off
                CommPacketStructure headerdata = new CommPacketStructure();
                // Only the header part of the converted stream is decoded, enough to know which
                // EPA command the packet became.
                headerdata.SetDataFromStream(stream);
                BrileNo.Constants.EPayloadType cmd;
                cmd = (BrileNo.Constants.EPayloadType)headerdata.CommandType;

                switch (cmd)
                {
                    //do not translate these            
                    case BrileNo.Constants.EPayloadType.ADVCMDTUCmd:
                        {
                            // This type is rejected as not implemented, not as a command that
                            // cannot be a macro.
                            rtn = false; error = EErrorCodes.MacroCommandTranslationNotImplemented;
                            break;
                        }
                    // These types are refused with CommandCannotBeMacro, which the caller then
                    // replaces with MacroTranslationFailed.
                    case BrileNo.Constants.EPayloadType.DISCOVERYCmd:
                    case BrileNo.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case BrileNo.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case BrileNo.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case BrileNo.Constants.EPayloadType.VBOXTABLECmd:
                    case BrileNo.Constants.EPayloadType.LEVELQUERYCmd:
                        {
                            rtn = false; error = EErrorCodes.CommandCannotBeMacro;
                            break;
                        }

                    // These types convert fine but have no macro text form in this overload, so
                    // the macro fails.
                    case BrileNo.Constants.EPayloadType.EPCmd:
                    case BrileNo.Constants.EPayloadType.EPRCmd:
                    case BrileNo.Constants.EPayloadType.EPCFCmd:
                    case BrileNo.Constants.EPayloadType.MTXCmd:
                    case BrileNo.Constants.EPayloadType.MTCFCmd:
                    case BrileNo.Constants.EPayloadType.MCCFCmd:
                    case BrileNo.Constants.EPayloadType.BOXCmd:
                    case BrileNo.Constants.EPayloadType.UPLOADCmd:
                    case BrileNo.Constants.EPayloadType.DNLOADCmd:
                    case BrileNo.Constants.EPayloadType.LOADSTATCmd:
                    case BrileNo.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case BrileNo.Constants.EPayloadType.RESETCmd:
                    case BrileNo.Constants.EPayloadType.VERSIONCmd:
                    case BrileNo.Constants.EPayloadType.GPCmd:
                    case BrileNo.Constants.EPayloadType.WAITCmd:
                    case BrileNo.Constants.EPayloadType.RAMPCmd:
                    case BrileNo.Constants.EPayloadType.BCEPCmd:
                    case BrileNo.Constants.EPayloadType.GPIOCmd:
                    case BrileNo.Constants.EPayloadType.SHUTDOWNCmd:
                    case BrileNo.Constants.EPayloadType.MFGCmd:
                    case BrileNo.Constants.EPayloadType.GPIOATUCmd:
                        {
                            rtn = false; error = EErrorCodes.MacroCommandTranslationNotImplemented;
                            break;
                        }
                    //do translate these
                    case BrileNo.Constants.EPayloadType.FILTERCmd:
                        {
                            // The EPA filter command is built from robj, the object decoded from
                            // the packet, not from the converted stream.
                            BrileNo.CFILTERCmd epaobj = new BrileNo.CFILTERCmd();
                            ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref epaobj);
                            // Both the endpoint type and the endpoint number must be non-zero to
                            // use the five-field form. If either is zero, the endpoint is taken
                            // from the first word of FILTER_MSG.
                            if (epaobj.FILTER.FILTER_EPT != 0 && epaobj.FILTER.FILTER_EPN != 0)
                            {
                                // Gives text such as "FILTER,2,5,3,msg", with fields EPT, EPN, FN
                                // and then the message.
                                macrostring = string.Format("FILTER,{0},{1},{2},{3}", epaobj.FILTER.FILTER_EPT, epaobj.FILTER.FILTER_EPN, epaobj.FILTER.FILTER_FN, epaobj.FILTER.FILTER_MSG);

                            }
                            else
                            {
                                // Splits the message on single spaces. Word 0 becomes the macro's
                                // endpoint field, and the remaining words are rejoined below.
                                string[] tmp = epaobj.FILTER.FILTER_MSG.Split(' ');
                                epaobj.FILTER.FILTER_MSG = string.Empty;
                                for (int i = 1; i < tmp.Length; i++) // start at 1, because our params start when the ID number begins
                                {
                                    epaobj.FILTER.FILTER_MSG += tmp[i] + ' ';
                                }
                                //and just cut off the final space
                                epaobj.FILTER.FILTER_MSG = epaobj.FILTER.FILTER_MSG.Trim();
                                // For example, a FILTER_MSG of "7 1 20" gives tmp {"7","1","20"},
                                // rewrites the message to "1 20", and yields "FILTER,7,FN,1 20"
                                // with FN's value in place of FN. An empty message gives an empty
                                // endpoint field and an empty message.
                                macrostring = string.Format("FILTER,{0},{1},{2}", tmp[0], epaobj.FILTER.FILTER_FN, epaobj.FILTER.FILTER_MSG);

                            }
                            break;
                        }
                    // Other converted types succeed with no text, and ParseMacros then drops the
                    // empty result.
                    default:
                        {
                            break;
                        }
                }
            }
            else
            {
                // rtn is already false from ConvertToEPA, so only the error code needs setting.
                error = EErrorCodes.MacroTranslationFailed;
            }
            return rtn;
        }

        /// <summary>
        /// Converts a RoomR clear-matrix command into EPA form and classifies it by the converted
        /// header's command type, following the same pattern as the clear-filter overload. Only
        /// CLRMATRIXCmd produces text.
        /// </summary>
        private static bool GetMacroString(RmrProtocol_V2.CClearMatrix robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error,byte did)
        {
            bool rtn = true;
            byte[] stream;
            // ConvertToEPA writes the EPA bytes into stream, and on failure the else branch below
            // reports MacroTranslationFailed.
            rtn = CommandConverter.ConvertToEPA(packet, out stream, did);
            if (rtn)
            {
                //retrieve the header and figure out what it is first off
                CommPacketStructure headerdata = new CommPacketStructure();
                headerdata.SetDataFromStream(stream);
                // The switch works directly on the EPA command type read from the converted
                // header.
                switch ((BrileNo.Constants.EPayloadType)headerdata.CommandType)
                {
                    case BrileNo.Constants.EPayloadType.ADVCMDTUCmd:
                        {
                            rtn = false; error = EErrorCodes.MacroCommandTranslationNotImplemented;
                            break;
                        }
                    case BrileNo.Constants.EPayloadType.DISCOVERYCmd:
                    case BrileNo.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case BrileNo.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case BrileNo.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case BrileNo.Constants.EPayloadType.VBOXTABLECmd:
                    case BrileNo.Constants.EPayloadType.LEVELQUERYCmd:
                        {
                            rtn = false; error = EErrorCodes.CommandCannotBeMacro;
                            break;
                        }

                    // RESETCmd has no case in this list, unlike the filter overload, so a
                    // converted reset reaches default and succeeds with empty text.
                    case BrileNo.Constants.EPayloadType.EPCmd:
                    case BrileNo.Constants.EPayloadType.EPRCmd:
                    case BrileNo.Constants.EPayloadType.EPCFCmd:
                    case BrileNo.Constants.EPayloadType.MTXCmd:
                    case BrileNo.Constants.EPayloadType.MTCFCmd:
                    case BrileNo.Constants.EPayloadType.MCCFCmd:
                    case BrileNo.Constants.EPayloadType.BOXCmd:
                    case BrileNo.Constants.EPayloadType.UPLOADCmd:
                    case BrileNo.Constants.EPayloadType.DNLOADCmd:
                    case BrileNo.Constants.EPayloadType.LOADSTATCmd:
                    case BrileNo.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case BrileNo.Constants.EPayloadType.VERSIONCmd:
                    case BrileNo.Constants.EPayloadType.GPCmd:
                    case BrileNo.Constants.EPayloadType.WAITCmd:
                    case BrileNo.Constants.EPayloadType.RAMPCmd:
                    case BrileNo.Constants.EPayloadType.BCEPCmd:
                    case BrileNo.Constants.EPayloadType.GPIOCmd:
                    case BrileNo.Constants.EPayloadType.SHUTDOWNCmd:
                    case BrileNo.Constants.EPayloadType.MFGCmd:
                    case BrileNo.Constants.EPayloadType.GPIOATUCmd:
                        {
                            rtn = false; error = EErrorCodes.MacroCommandTranslationNotImplemented;
                            break;
                        }
                    //do translate these

                    case BrileNo.Constants.EPayloadType.CLRMATRIXCmd:
                        {
                            //limitation is the macro prefix can only be up to 31 characters so we will use a short form 
                            BrileNo.CCLRMATRIXCmd epaobj = new BrileNo.CCLRMATRIXCmd();
                            // epaobj is filled from robj, but the macro text below is built from
                            // _ClearMatrixPrefix alone.
                            ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref epaobj);
                            macrostring = string.Format("{0}", _ClearMatrixPrefix);
                            break;
                        }
                    // Unlisted command types leave rtn true and macrostring unchanged.
                    default:
                        {
                            break;
                        }
                }
            }
            else
            {
                // rtn is already false here, so only the error code is set.
                error = EErrorCodes.MacroTranslationFailed;
            }
            return rtn;
        }


    }
    //---------------------------------------------------------------------------
}
