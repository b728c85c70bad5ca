/*
 * Turns RoomR command objects into EPA macro text lines and writes the converter's accumulated
 * tables out as text files. Each GetMacroString overload converts the RoomR packet into EPA bytes
 * with CommandConverter.ConvertToEPA, parses those bytes into a CommPacketStructure, and switches
 * on the decoded command type to either refuse the command with an error code or format a macro
 * line from the RoomR object. WriteDataToFiles runs the file writers in a fixed order: box
 * devices, crosspoints, endpoints, groups, GPIO, macros, config preset macros and custom events,
 * and it stops at the first writer that returns false. The writers read shared static collections
 * such as _Boxdevs, _Crosspoints, _Microphones, _Outputs and _Groups. Each one opens a file with
 * CreateFile, writes lines of text and ends the file through FinishFile with the matching
 * table-end marker.
 */
using System;
using Constants = BrileNo.Constants;
using CMicrophone = BrileNo.CMicrophone;
using CommPacketStructure = ObveBex.CommPacketStructure;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using RmrProtocol_V2;
using BrileNo;
using Common;

namespace MeldaVik
{
    public partial class RoomRConverter
    {
        /// <summary>
        /// For a firmware-upgrade-status object every listed command type is refused. ADVCMDTU and
        /// the EP/BOX/WAIT family report MacroCommandTranslationNotImplemented, while discovery,
        /// authentication, ping, ramp information, VBOX table and level query report
        /// CommandCannotBeMacro. macrostring is not assigned anywhere in this overload, so the
        /// caller's value comes back unchanged.
        /// </summary>
        private static bool GetMacroString(CFirmwareUpgradeStatus robj, RmrProtocol.C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            // The initial true is replaced straight away by ConvertToEPA's result, so it only
            // matters for reading the code.
            bool success = true;

            byte[] data;
            // ConvertToEPA builds the EPA byte stream for the packet, tagged with device id did. A
            // false return skips the switch and leads to MacroTranslationFailed below.
            success = CommandConverter.ConvertToEPA(packet, out data, did);
            if (success)
            {
                CommPacketStructure cps = new CommPacketStructure();
                // The switch keys on the type decoded from these bytes, not on the robj overload
                // that was chosen, so the same RoomR object can reach different branches depending
                // on what the packet encodes.
                cps.SetDataFromStream(data);
                // Both the decoded type and each enum label are cast to UInt32 so they compare as
                // plain numbers.
                switch ((UInt32)cps.CommandType)
                {
                    // ADVCMDTU is kept apart from the other groups even though it sets the same
                    // not-implemented code as the EP/BOX/WAIT group below.
                    case (UInt32)Constants.EPayloadType.ADVCMDTUCmd:
                    {
                        success = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                    }
                    case (UInt32)Constants.EPayloadType.DISCOVERYCmd:
                    case (UInt32)Constants.EPayloadType.AUTHENTICATIONCmd:
                    case (UInt32)Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case (UInt32)Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case (UInt32)Constants.EPayloadType.VBOXTABLECmd:
                    case (UInt32)Constants.EPayloadType.LEVELQUERYCmd:
                    {
                        success = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;
                    }
                    case (UInt32)Constants.EPayloadType.EPCmd:
                    case (UInt32)Constants.EPayloadType.EPRCmd:
                    case (UInt32)Constants.EPayloadType.EPCFCmd:
                    case (UInt32)Constants.EPayloadType.MTXCmd:
                    case (UInt32)Constants.EPayloadType.MTCFCmd:
                    case (UInt32)Constants.EPayloadType.MCCFCmd:
                    case (UInt32)Constants.EPayloadType.BOXCmd:
                    case (UInt32)Constants.EPayloadType.UPLOADCmd:
                    case (UInt32)Constants.EPayloadType.DNLOADCmd:
                    case (UInt32)Constants.EPayloadType.LOADSTATCmd:
                    case (UInt32)Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case (UInt32)Constants.EPayloadType.RESETCmd:
                    case (UInt32)Constants.EPayloadType.VERSIONCmd:
                    case (UInt32)Constants.EPayloadType.GPCmd:
                    case (UInt32)Constants.EPayloadType.WAITCmd:
                    case (UInt32)Constants.EPayloadType.RAMPCmd:
                    case (UInt32)Constants.EPayloadType.BCEPCmd:
                    case (UInt32)Constants.EPayloadType.GPIOCmd:
                    case (UInt32)Constants.EPayloadType.SHUTDOWNCmd:
                    case (UInt32)Constants.EPayloadType.MFGCmd:
                    case (UInt32)Constants.EPayloadType.GPIOATUCmd:
                    {
                        success = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                    }
                    // Any command type not listed above leaves success true and macrostring
                    // untouched, so the method returns true without producing any macro text.
                    default:
                    {
                        
                        break;
                    }
                }
            }
            else
            {
                // success is already false here from ConvertToEPA; only the error code is set.
                error = EErrorCodes.MacroTranslationFailed;
            }

            // Callers should check this value before using macrostring, because no false path
            // writes it.
            return success;
        }

        /// <summary>
        /// For a discovery object every listed command type except ADVCMDTU reports
        /// CommandCannotBeMacro, including the EP, BOX and WAIT types. ADVCMDTU alone reports
        /// MacroCommandTranslationNotImplemented. Conversion failure and unlisted types behave as
        /// in the firmware-status overload.
        /// </summary>
        private static bool GetMacroString(CDiscovery robj, RmrProtocol.C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool success = true;

            byte[] data;
            // The same ConvertToEPA call and parse as the other overloads; did is used only to
            // build the EPA bytes.
            success = CommandConverter.ConvertToEPA(packet, out data, did);
            if (success)
            {
                CommPacketStructure cps = new CommPacketStructure();
                cps.SetDataFromStream(data);
                switch ((UInt32)cps.CommandType)
                {
                    case (UInt32)Constants.EPayloadType.ADVCMDTUCmd:
                    {
                        success = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                    }
                    case (UInt32)Constants.EPayloadType.EPCmd:
                    case (UInt32)Constants.EPayloadType.EPRCmd:
                    case (UInt32)Constants.EPayloadType.EPCFCmd:
                    case (UInt32)Constants.EPayloadType.MTXCmd:
                    case (UInt32)Constants.EPayloadType.MTCFCmd:
                    case (UInt32)Constants.EPayloadType.MCCFCmd:
                    case (UInt32)Constants.EPayloadType.BOXCmd:
                    case (UInt32)Constants.EPayloadType.UPLOADCmd:
                    case (UInt32)Constants.EPayloadType.DNLOADCmd:
                    case (UInt32)Constants.EPayloadType.LOADSTATCmd:
                    case (UInt32)Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case (UInt32)Constants.EPayloadType.RESETCmd:
                    case (UInt32)Constants.EPayloadType.VERSIONCmd:
                    case (UInt32)Constants.EPayloadType.GPCmd:
                    case (UInt32)Constants.EPayloadType.DISCOVERYCmd:
                    case (UInt32)Constants.EPayloadType.AUTHENTICATIONCmd:
                    case (UInt32)Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case (UInt32)Constants.EPayloadType.WAITCmd:
                    case (UInt32)Constants.EPayloadType.RAMPCmd:
                    case (UInt32)Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case (UInt32)Constants.EPayloadType.BCEPCmd:
                    case (UInt32)Constants.EPayloadType.GPIOCmd:
                    case (UInt32)Constants.EPayloadType.VBOXTABLECmd:
                    case (UInt32)Constants.EPayloadType.LEVELQUERYCmd:
                    case (UInt32)Constants.EPayloadType.SHUTDOWNCmd:
                    case (UInt32)Constants.EPayloadType.MFGCmd:
                    case (UInt32)Constants.EPayloadType.GPIOATUCmd:
                    {
                        success = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;
                    }
                    default:
                    {
                        
                        break;
                    }
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return success;
        }

        /// <summary>
        /// For a disconnect object the outcome matches the discovery overload: ADVCMDTU is not
        /// implemented, and everything else that is listed cannot be a macro. The listed types are
        /// split into two case groups, but both groups assign CommandCannotBeMacro.
        /// </summary>
        private static bool GetMacroString(CDisconnect robj, RmrProtocol.C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool success = true;

            byte[] data;
            success = CommandConverter.ConvertToEPA(packet, out data, did);
            if (success)
            {
                CommPacketStructure cps = new CommPacketStructure();
                cps.SetDataFromStream(data);
                switch ((UInt32)cps.CommandType)
                {
                    case (UInt32)Constants.EPayloadType.ADVCMDTUCmd:
                    {
                        success = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                    }
                    case (UInt32)Constants.EPayloadType.DISCOVERYCmd:
                    case (UInt32)Constants.EPayloadType.AUTHENTICATIONCmd:
                    case (UInt32)Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case (UInt32)Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case (UInt32)Constants.EPayloadType.VBOXTABLECmd:
                    case (UInt32)Constants.EPayloadType.LEVELQUERYCmd:
                    {
                        success = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;
                    }
                    case (UInt32)Constants.EPayloadType.EPCmd:
                    case (UInt32)Constants.EPayloadType.EPRCmd:
                    case (UInt32)Constants.EPayloadType.EPCFCmd:
                    case (UInt32)Constants.EPayloadType.MTXCmd:
                    case (UInt32)Constants.EPayloadType.MTCFCmd:
                    case (UInt32)Constants.EPayloadType.MCCFCmd:
                    case (UInt32)Constants.EPayloadType.BOXCmd:
                    case (UInt32)Constants.EPayloadType.UPLOADCmd:
                    case (UInt32)Constants.EPayloadType.DNLOADCmd:
                    case (UInt32)Constants.EPayloadType.LOADSTATCmd:
                    case (UInt32)Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case (UInt32)Constants.EPayloadType.RESETCmd:
                    case (UInt32)Constants.EPayloadType.VERSIONCmd:
                    case (UInt32)Constants.EPayloadType.GPCmd:
                    case (UInt32)Constants.EPayloadType.WAITCmd:
                    case (UInt32)Constants.EPayloadType.RAMPCmd:
                    case (UInt32)Constants.EPayloadType.BCEPCmd:
                    case (UInt32)Constants.EPayloadType.GPIOCmd:
                    case (UInt32)Constants.EPayloadType.SHUTDOWNCmd:
                    case (UInt32)Constants.EPayloadType.MFGCmd:
                    case (UInt32)Constants.EPayloadType.GPIOATUCmd:
                    {
                        // Unlike the firmware-status overload, the EP/BOX/WAIT family here reports
                        // CommandCannotBeMacro rather than not-implemented.
                        success = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;
                    }
                    default:
                    {
                        
                        break;
                    }
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return success;
        }

        /// <summary>
        /// For a connect object the result is the same as for a disconnect object: ADVCMDTU reports
        /// not-implemented and every other listed type reports CommandCannotBeMacro.
        /// </summary>
        private static bool GetMacroString(CConnect robj, RmrProtocol.C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool success = true;

            byte[] data;
            success = CommandConverter.ConvertToEPA(packet, out data, did);
            if (success)
            {
                CommPacketStructure cps = new CommPacketStructure();
                cps.SetDataFromStream(data);
                switch ((UInt32)cps.CommandType)
                {
                    case (UInt32)Constants.EPayloadType.ADVCMDTUCmd:
                    {
                        success = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                    }
                    case (UInt32)Constants.EPayloadType.DISCOVERYCmd:
                    case (UInt32)Constants.EPayloadType.AUTHENTICATIONCmd:
                    case (UInt32)Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case (UInt32)Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case (UInt32)Constants.EPayloadType.VBOXTABLECmd:
                    case (UInt32)Constants.EPayloadType.LEVELQUERYCmd:
                    {
                        success = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;
                    }
                    case (UInt32)Constants.EPayloadType.EPCmd:
                    case (UInt32)Constants.EPayloadType.EPRCmd:
                    case (UInt32)Constants.EPayloadType.EPCFCmd:
                    case (UInt32)Constants.EPayloadType.MTXCmd:
                    case (UInt32)Constants.EPayloadType.MTCFCmd:
                    case (UInt32)Constants.EPayloadType.MCCFCmd:
                    case (UInt32)Constants.EPayloadType.BOXCmd:
                    case (UInt32)Constants.EPayloadType.UPLOADCmd:
                    case (UInt32)Constants.EPayloadType.DNLOADCmd:
                    case (UInt32)Constants.EPayloadType.LOADSTATCmd:
                    case (UInt32)Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case (UInt32)Constants.EPayloadType.RESETCmd:
                    case (UInt32)Constants.EPayloadType.VERSIONCmd:
                    case (UInt32)Constants.EPayloadType.GPCmd:
                    case (UInt32)Constants.EPayloadType.WAITCmd:
                    case (UInt32)Constants.EPayloadType.RAMPCmd:
                    case (UInt32)Constants.EPayloadType.BCEPCmd:
                    case (UInt32)Constants.EPayloadType.GPIOCmd:
                    case (UInt32)Constants.EPayloadType.SHUTDOWNCmd:
                    case (UInt32)Constants.EPayloadType.MFGCmd:
                    case (UInt32)Constants.EPayloadType.GPIOATUCmd:
                    {
                        success = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;
                    }
                    default:
                    {
                        
                        break;
                    }
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return success;
        }

        /// <summary>
        /// For a set-value object this is the only overload that writes macrostring. An EP, BOX or
        /// WAIT payload is turned into a comma-separated macro line built from robj's parameters
        /// after they are copied into a fresh EPA command object. ADVCMDTU reports not-implemented,
        /// and the remaining listed types are refused with CommandCannotBeMacro.
        /// </summary>
        private static bool GetMacroString(CSetValue robj, RmrProtocol.C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool success = true;

            byte[] data;
            success = CommandConverter.ConvertToEPA(packet, out data, did);
            if (success)
            {
                CommPacketStructure cps = new CommPacketStructure();
                cps.SetDataFromStream(data);
                switch ((UInt32)cps.CommandType)
                {
                    case (UInt32)Constants.EPayloadType.ADVCMDTUCmd:
                    {
                        success = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                    }
                    case (UInt32)Constants.EPayloadType.DISCOVERYCmd:
                    case (UInt32)Constants.EPayloadType.AUTHENTICATIONCmd:
                    case (UInt32)Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case (UInt32)Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case (UInt32)Constants.EPayloadType.VBOXTABLECmd:
                    case (UInt32)Constants.EPayloadType.LEVELQUERYCmd:
                    {
                        success = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;
                    }
                    case (UInt32)Constants.EPayloadType.EPRCmd:
                    case (UInt32)Constants.EPayloadType.EPCFCmd:
                    case (UInt32)Constants.EPayloadType.MTXCmd:
                    case (UInt32)Constants.EPayloadType.MTCFCmd:
                    case (UInt32)Constants.EPayloadType.MCCFCmd:
                    case (UInt32)Constants.EPayloadType.UPLOADCmd:
                    case (UInt32)Constants.EPayloadType.DNLOADCmd:
                    case (UInt32)Constants.EPayloadType.LOADSTATCmd:
                    case (UInt32)Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case (UInt32)Constants.EPayloadType.RESETCmd:
                    case (UInt32)Constants.EPayloadType.VERSIONCmd:
                    case (UInt32)Constants.EPayloadType.GPCmd:
                    case (UInt32)Constants.EPayloadType.RAMPCmd:
                    case (UInt32)Constants.EPayloadType.BCEPCmd:
                    case (UInt32)Constants.EPayloadType.GPIOCmd:
                    case (UInt32)Constants.EPayloadType.SHUTDOWNCmd:
                    case (UInt32)Constants.EPayloadType.MFGCmd:
                    case (UInt32)Constants.EPayloadType.GPIOATUCmd:
                    {
                        // EPCmd, BOXCmd and WAITCmd are absent from this refused group because
                        // they have their own formatting cases below.
                        success = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;
                    }
                    // The EP case first writes the numeric form of the line and may then replace
                    // it when the copied command carries a message.
                    case (UInt32)Constants.EPayloadType.EPCmd:
                    {
                        // EP command
                        CEPCmd epCmd = new CEPCmd();
                        // Copy the RoomR command parameters to the base EPA command      
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref epCmd);
                        // The default line has six fields: prefix, endpoint type, endpoint number,
                        // BN, PN and PV. With the prefix written as P, EPT 1, EPN 2, BN 3, PN 4
                        // and PV 5, it reads "P,1,2,3,4,5".
                        macrostring = string.Format("{0},{1},{2},{3},{4},{5}", _EndPointPrefix, epCmd.EP.EP_EPT, epCmd.EP.EP_EPN, epCmd.EP.EP_BN, epCmd.EP.EP_PN, epCmd.EP.EP_PV);
                        // A non-empty EP_MSG replaces the numeric endpoint type and number with
                        // text from the message, while BN, PN and PV stay numeric.
                        if (epCmd.EP.EP_MSG != string.Empty)
                        {
                            // A message with a pipe is treated as type and number. For example
                            // "Zone|Mic1" splits into {"Zone","Mic1"} and gives
                            // "P,Zone,Mic1,3,4,5".
                            if (epCmd.EP.EP_MSG.Contains("|")) // had separate EPT and EPN 
                            {
                                // Only the first two pieces are used. "Zone|" splits into
                                // {"Zone",""} and gives "P,Zone,,3,4,5" with an empty number
                                // field.
                                string[] temparr = epCmd.EP.EP_MSG.Split('|');
                                macrostring = string.Format("{0},{1},{2},{3},{4},{5}", _EndPointPrefix, temparr[0], temparr[1], epCmd.EP.EP_BN, epCmd.EP.EP_PN, epCmd.EP.EP_PV);
                            }
                            else // only had EPN
                            {
                                // Without a pipe the message fills a single field that stands for
                                // both type and number, so the line has five fields, for example
                                // "P,Mic1,3,4,5".
                                macrostring = string.Format("{0},{1},{2},{3},{4}", _EndPointPrefix, epCmd.EP.EP_MSG, epCmd.EP.EP_BN, epCmd.EP.EP_PN, epCmd.EP.EP_PV);
                            }
                        }
                        break;
                    }
                    case (UInt32)Constants.EPayloadType.BOXCmd:
                    {
                        // BOX command
                        CBOXCmd boxCmd = new CBOXCmd();
                        // Copy the RoomR command parameters to the base EPA command      
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref boxCmd);
                        // The device prefix and box name are joined into the first argument, for
                        // example "D,Box1". BN and PN are cast to uint, and the BOX object writes
                        // the finished line into macrostring by reference.
                        boxCmd.BOX.GetEPAMacroString(string.Format("{0},{1}", _DevicePrefix, boxCmd.BOX.BOX_BXN), (uint)boxCmd.BOX.BOX_BN, (uint)boxCmd.BOX.BOX_PN, ref macrostring);
                        break;
                    }
                    case (UInt32)Constants.EPayloadType.WAITCmd:
                    {
                        // WAIT command
                        CWAITCmd waitCmd = new CWAITCmd();
                        // Copy the RoomR command parameters to the base EPA command      
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref waitCmd);
                        // A WAIT line has two fields, prefix and delay; a delay of 500 with the
                        // prefix written as W gives "W,500".
                        macrostring = string.Format("{0},{1}", _WaitPrefix, waitCmd.WAIT.WAIT_DLY);
                        break;
                    }
                    default:
                    {
                        
                        // Unlisted types still return true with macrostring unchanged, as in the
                        // other overloads.
                        break;
                    }
                }
            }
            else
            {
                // Conversion failure reports MacroTranslationFailed before any parameter copy
                // takes place.
                error = EErrorCodes.MacroTranslationFailed;
            }

            return success;
        }

        /// <summary>
        /// Each stage runs only if every earlier stage returned true. A failure therefore stops the
        /// sequence, and later stages cannot overwrite the error code it set. Files from stages
        /// that already finished stay on disk. did is passed on only to the GPIO writer.
        /// </summary>
        private static bool WriteDataToFiles(ref EErrorCodes error, byte did)
        {
            bool success = true;

            // start with boxdevs
            success = WriteBoxDevsToFile(ref error);
            if (success)
            {
                // then write crosspoints
                success = WriteCrosspointsToFile(ref error);
            }
            if (success)
            {
                // then write endpoints
                success = WriteEndPointsToFile(ref error);
            }
            if (success)
            {
                // then write groups
                success = WriteGroupsToFile(ref error);
            }
            if (success)
            {
                // then write gpio
                success = WriteGpioToFile(ref error, did);
            }
            if (success)
            {
                // then write macros
                success = WriteMacrosToFile(ref error);
            }
            if (success)
            {
                // Config preset macros and custom events are written last, after the regular macro
                // file stage.
                success = WriteConfigPresetMacros(ref error);
            }
            if (success)
            {
                success = WriteCustomEvents(ref error);
            }

            return success;
        }

        /// <summary>
        /// Writes one file per entry in _Boxdevs, in dictionary enumeration order, and stops at the
        /// first entry that fails. An empty dictionary writes no files and returns true.
        /// </summary>
        private static bool WriteBoxDevsToFile(ref EErrorCodes error)
        {
            bool success = true;
            foreach (KeyValuePair<UInt32, CBoxDev> entry in _Boxdevs)
            {
                // The dictionary key is passed along with the box device, but the file name comes
                // from the device's board name.
                success = WriteBoxDevToFile(entry.Key, entry.Value, ref error);
                if (!success)
                {
                    break;
                }
            }

            return success;
        }

        /// <summary>
        /// Writes a single box device as a macro file named after its board device name with no
        /// suffix. The file is framed by the macro header and table markers. Each call to
        /// GetEPAMacroString selects one setting by a pair of numbers, for example 4,8 for output
        /// gain or 6,2 for input noise reduction, and each result is written as one line. The lines
        /// appear in the order of this code rather than in numeric order; ANR (6,1) comes after the
        /// 6,2 to 6,7 lines.
        /// </summary>
        private static bool WriteBoxDevToFile(UInt32 typeId, CBoxDev boxDev, ref EErrorCodes error)
        {
            bool success = true;

            // Create the filestream
            FileStream fs = RoomRConverter.CreateFile(boxDev.BoxDevBOARD.BOARD_DEVICE_NAME, "", RoomRConverter._MacroHeader, RoomRConverter._MacroTableStart, RoomRConverter._MacroTableHeader);
            if (fs != null)
            {
                // Write out the BOXDEV data
                string data = string.Empty;
                // The single-placeholder Format simply yields the device prefix as a string.
                string boxprefix = string.Format("{0}", RoomRConverter._DevicePrefix);

                // Loop through and write out the entire BOXDEV macro object to the file

                // Output Gain
                boxDev.GetEPAMacroString(boxprefix, 4, 8, ref data);
                // Empty fields produce doubled commas, and this pass collapses them. "D,4,8,,5"
                // becomes "D,4,8,5". Replace makes one left-to-right pass, so ",,," becomes ",,"
                // rather than ",".
                data = data.Replace(",,", ",");
                // A trailing comma means the last value was empty, and "CLEAR" takes its place:
                // "D,4,8," becomes "D,4,8,CLEAR". Indexing data[data.Length - 1] needs a non-empty
                // string from GetEPAMacroString, or it throws IndexOutOfRangeException.
                if (data[data.Length - 1] == ',')
                {
                    data = data + "CLEAR";
                }
                // Each setting is written as soon as it is formatted, so the file's line order
                // follows the order of these calls.
                RoomRConverter.WriteToFile(fs, data);

                // Output Delay
                boxDev.GetEPAMacroString(boxprefix, 4, 9, ref data);
                data = data.Replace(",,", ",");
                if (data[data.Length - 1] == ',')
                {
                    data = data + "CLEAR";
                }
                RoomRConverter.WriteToFile(fs, data);

                // Output Mute
                boxDev.GetEPAMacroString(boxprefix, 4, 10, ref data);
                data = data.Replace(",,", ",");
                if (data[data.Length - 1] == ',')
                {
                    data = data + "CLEAR";
                }
                RoomRConverter.WriteToFile(fs, data);

                // AEC
                boxDev.GetEPAMacroString(boxprefix, 5, 1, ref data);
                // The AEC line has its doubled commas collapsed, but no CLEAR is added when it
                // ends with a comma.
                data = data.Replace(",,", ",");
                RoomRConverter.WriteToFile(fs, data);

                // Comfort Noise Level
                boxDev.GetEPAMacroString(boxprefix, 5, 5, ref data);
                // Comfort noise level and max NLP attenuation are written exactly as returned,
                // with no comma collapsing and no CLEAR check.
                RoomRConverter.WriteToFile(fs, data);

                // Max NLP Attenuation
                boxDev.GetEPAMacroString(boxprefix, 5, 6, ref data);
                RoomRConverter.WriteToFile(fs, data);

                // Input Noise Reduction
                boxDev.GetEPAMacroString(boxprefix, 6, 2, ref data);
                data = data.Replace(",,", ",");
                if (data[data.Length - 1] == ',')
                {
                    data = data + "CLEAR";
                }
                RoomRConverter.WriteToFile(fs, data);

                // Input Noise Reduction Min AGC
                boxDev.GetEPAMacroString(boxprefix, 6, 3, ref data);
                data = data.Replace(",,", ",");
                if (data[data.Length - 1] == ',')
                {
                    data = data + "CLEAR";
                }
                RoomRConverter.WriteToFile(fs, data);

                // Input Noise Reduction Max Suppression
                boxDev.GetEPAMacroString(boxprefix, 6, 4, ref data);
                data = data.Replace(",,", ",");
                if (data[data.Length - 1] == ',')
                {
                    data = data + "CLEAR";
                }
                RoomRConverter.WriteToFile(fs, data);

                // Input Noise Reduction Sensitivity
                boxDev.GetEPAMacroString(boxprefix, 6, 5, ref data);
                data = data.Replace(",,", ",");
                if (data[data.Length - 1] == ',')
                {
                    data = data + "CLEAR";
                }
                RoomRConverter.WriteToFile(fs, data);

                // Input Noise Reduction Time Constant
                boxDev.GetEPAMacroString(boxprefix, 6, 6, ref data);
                data = data.Replace(",,", ",");
                if (data[data.Length - 1] == ',')
                {
                    data = data + "CLEAR";
                }
                RoomRConverter.WriteToFile(fs, data);

                // Input Noise Reduction Transition
                boxDev.GetEPAMacroString(boxprefix, 6, 7, ref data);
                data = data.Replace(",,", ",");
                if (data[data.Length - 1] == ',')
                {
                    data = data + "CLEAR";
                }
                RoomRConverter.WriteToFile(fs, data);

                // ANR
                boxDev.GetEPAMacroString(boxprefix, 6, 1, ref data);
                data = data.Replace(",,", ",");
                if (data[data.Length - 1] == ',')
                {
                    data = data + "CLEAR";
                }
                RoomRConverter.WriteToFile(fs, data);

                // Input Loudspeaker AGC
                boxDev.GetEPAMacroString(boxprefix, 9, 1, ref data);
                data = data.Replace(",,", ",");
                if (data[data.Length - 1] == ',')
                {
                    data = data + "CLEAR";
                }
                RoomRConverter.WriteToFile(fs, data);

                // Input Loudspeaker AGC Target
                boxDev.GetEPAMacroString(boxprefix, 9, 2, ref data);
                data = data.Replace(",,", ",");
                if (data[data.Length - 1] == ',')
                {
                    data = data + "CLEAR";
                }
                RoomRConverter.WriteToFile(fs, data);

                // Input Meeting AGC
                boxDev.GetEPAMacroString(boxprefix, 10, 1, ref data);
                data = data.Replace(",,", ",");
                if (data[data.Length - 1] == ',')
                {
                    data = data + "CLEAR";
                }
                RoomRConverter.WriteToFile(fs, data);

                // Input Meeting AGC Target
                boxDev.GetEPAMacroString(boxprefix, 10, 2, ref data);
                data = data.Replace(",,", ",");
                if (data[data.Length - 1] == ',')
                {
                    data = data + "CLEAR";
                }
                RoomRConverter.WriteToFile(fs, data);


                // Finish the file
                success = RoomRConverter.FinishFile(fs, RoomRConverter._MacroTableEnd, ref error);
            }
            else
            {
                // A null stream from CreateFile is reported as FileCreationFailed, and no lines
                // are written.
                success = false;
                error = EErrorCodes.FileCreationFailed;
            }

            return success;
        }

        /// <summary>
        /// Writes one matrix file per key in _Crosspoints and stops at the first list that fails.
        /// An empty dictionary returns true.
        /// </summary>
        private static bool WriteCrosspointsToFile(ref EErrorCodes error)
        {
            bool success = true;
            foreach (KeyValuePair<string, List<CMTX>> entry in _Crosspoints)
            {
                success = WriteCrosspointListToFile(entry.Key, entry.Value, ref error);
                if (!success)
                {
                    break;
                }
            }

            return success;
        }

        /// <summary>
        /// Writes one crosspoint list to a file named after the key plus "_MTCF", framed by the
        /// matrix header and table markers. The matrix strings are concatenated and sent to the
        /// stream in UTF-8 chunks instead of one write at the end.
        /// </summary>
        private static bool WriteCrosspointListToFile(string name, List<CMTX> list, ref EErrorCodes error)
        {
            bool success = true;

            // Initialize the file write data byte array
            byte[] writeData = null;
            //Create the FileStream
            FileStream fs = RoomRConverter.CreateFile(name, "_MTCF", RoomRConverter._MatrixHeader, RoomRConverter._MatrixTableStart, RoomRConverter._MatrixTableHeader);
            if (fs != null)
            {
                string data = string.Empty;

                // Write out the MTX data
                // Loop through all the MTX data, and get the MTX string and write to the file
                foreach (CMTX mtx in list)
                {
                    string filedata = string.Empty;
                    // GetEPAMatrixString fills filedata by reference, and that text is appended to
                    // the pending buffer.
                    mtx.GetEPAMatrixString(ref filedata);
                    data = data + filedata;

                    // Check for buffer full
                    if (data.Length > 1000)
                    {
                        // clear the data buffer
                        // if buffer is approaching 1489 can result in EndPoint send of MTCF buffer overflow.
                        writeData = Encoding.UTF8.GetBytes(data);
                        // Write the byte array to the filestream
                        fs.Write(writeData, 0, writeData.Length);
                        // A chunk is flushed only after the buffer already exceeds 1000
                        // characters, so it can run past 1000 by up to one matrix string. For
                        // example, 990 pending characters plus a 30-character entry flush 1020
                        // characters.
                        data = string.Empty;
                    }
                }

                // Check for a non-full buffer
                if (data.Length > 0)
                {
                    // Whatever is left under the threshold is written here. An empty list writes
                    // nothing between the header and the end marker.
                    writeData = Encoding.UTF8.GetBytes(data);
                    // Write the byte array to the filestream
                    fs.Write(writeData, 0, writeData.Length);
                }


                // Finish the file
                success = RoomRConverter.FinishFile(fs, RoomRConverter._MatrixTableEnd, ref error);
            }
            else
            {
                success = false;
                error = EErrorCodes.FileCreationFailed;
            }

            return success;
        }

        /// <summary>
        /// For each key from GetEndPointKeys, writes one endpoint file named after the key plus the
        /// endpoint suffix. The microphones for that key come first, then its outputs. All of their
        /// config text is collected in one string and written in a single call, and the loop stops
        /// at the first key that fails.
        /// </summary>
        private static bool WriteEndPointsToFile(ref EErrorCodes error)
        {
            bool success = true;

            var keys = GetEndPointKeys();
            foreach (string key in keys)
            {
                //Create the FileStream
                FileStream fs = RoomRConverter.CreateFile(key, RoomRConverter._EndPointFileNameSuffix, RoomRConverter._EndPointHeader, RoomRConverter._EndPointTableStart, RoomRConverter._EndPointTableHeader);
                if (fs != null)
                {
                    string filedata = string.Empty;

                    // Write out the EPT data
                    // Start with the source endpoints
                    // Mics
                    if (_Microphones.ContainsKey(key))
                    {
                        foreach (CMicrophone mic in _Microphones[key])
                        {
                            // A new CMicrophone is built from the stored one and handed to
                            // SetUnusedFilterParamters by ref, so the list entry itself is not
                            // what gets passed.
                            CMicrophone mic2 = new CMicrophone(mic);
                            SetUnusedFilterParamters(ref mic2);
                            // Every microphone and output adds its text to the same filedata by
                            // reference, so the file order follows list order.
                            mic2.GetEPAConfigString(ref filedata);
                        }
                
                    }

                    // Outputs
                    if (_Outputs.ContainsKey(key))
                    {
                        foreach (COutputLine output in _Outputs[key])
                        {
                            // As with the microphones, a new COutputLine built from the stored one
                            // is what gets passed on.
                            COutputLine output2 = new COutputLine(output);
                            SetUnusedFilterParamters(ref output2);
                            output2.GetEPAConfigString(ref filedata);
                        }
                
                    }

                    // The whole endpoint text goes out as one UTF-8 write, with no 1000-character
                    // chunking as in the crosspoint files.
                    byte[] writeData = Encoding.UTF8.GetBytes(filedata);
                    // Write the byte array to the filestream
                    fs.Write(writeData, 0, writeData.Length);

                    // Finish the file
                    success = RoomRConverter.FinishFile(fs, RoomRConverter._EndPointTableEnd, ref error);
                }
                else
                {
                    success = false;
                    error = EErrorCodes.FileCreationFailed;
                }

                // Files for keys processed before a failure stay written; keys after it are not
                // processed.
                if (!success)
                {
                    break;
                }
            }

            return success;
        }

        private static void SetUnusedFilterParamters(ref CMicrophone mic)
        {            
        }

        private static void SetUnusedFilterParamters(ref COutputLine output)
        {            
        }    

        /// <summary>
        /// Writes one group file per _Groups entry, named after the key with no suffix and framed
        /// by the group markers. Members are written in their stored order, one line each ending in
        /// Environment.NewLine.
        /// </summary>
        private static bool WriteGroupsToFile(ref EErrorCodes error)
        {
            bool success = true;

            foreach (KeyValuePair<string, List<object>> entry in _Groups)
            {
                //Create the FileStream
                FileStream fs = RoomRConverter.CreateFile(entry.Key, "", RoomRConverter._GroupHeader, RoomRConverter._GroupTableStart, RoomRConverter._GroupTableHeader);
                if (fs != null)
                {
                    string filedata = string.Empty;

                    // Write out the GROUP data
                    // Now write out group endpoints in order
                    foreach (Object item in entry.Value)
                    {
                        // Each item is tried as a CMicrophone, then as a COutputLine, then as a
                        // CDante. An item of any other type, or a null item, adds no line and
                        // raises no error.
                        CMicrophone mic = item as CMicrophone;
                        if (mic != null)
                        {
                            string listItemString = string.Empty;
                            mic.GetEPAGroupConfigString(ref listItemString);
                            // The newline is added here rather than by GetEPAGroupConfigString, so
                            // every member line is terminated, including the last one before the
                            // end marker.
                            listItemString = listItemString + Environment.NewLine;
                            filedata = filedata + listItemString;
                        }
                        else
                        {
                            COutputLine output = item as COutputLine;
                            if (output != null)
                            {
                                string listItemString = string.Empty;
                                output.GetEPAGroupConfigString(ref listItemString);
                                listItemString = listItemString + Environment.NewLine;
                                filedata = filedata + listItemString;
                            }
                            else
                            {
                                CDante dante = item as CDante;
                                if (dante != null)
                                {
                                    string listItemString = string.Empty;
                                    dante.GetEPAGroupConfigString(ref listItemString);
                                    listItemString = listItemString + Environment.NewLine;
                                    filedata = filedata + listItemString;
                                }
                            }
                        }
                    }

                    // The group text is written in one UTF-8 write. A group with no recognised
                    // members produces a file with only the header and the end marker.
                    byte[] writeData = Encoding.UTF8.GetBytes(filedata);
                    // Write the byte array to the filestream
                    fs.Write(writeData, 0, writeData.Length);

                    // Finish the file
                    success = RoomRConverter.FinishFile(fs, RoomRConverter._GroupTableEnd, ref error);
                }
                else
                {
                    success = false;
                    error = EErrorCodes.FileCreationFailed;
                }

                // The first failing group stops the loop, so groups that come later in enumeration
                // order get no file.
                if (!success)
                {
                    break;
                }
            }

            return success;
        }
    }
}
