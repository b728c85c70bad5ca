/*
 * Turns a RoomR command object into one line of EPA macro text, using one GetMacroString overload
 * per command class. Each overload first converts the packet to an EPA byte stream with
 * CommandConverter.ConvertToEPA and parses that stream into a CommPacketStructure only to read its
 * command type. The type then either fails with an error code or causes a typed EPA command to be
 * filled from robj and formatted into macrostring. Only the matrix, delay, GPIO and value
 * overloads have a type that produces text. The shared static fields _MainObject,
 * _CrosspointPrefix, _WaitPrefix and _EndPointPrefix must be set before any overload runs.
 */
using System;
using CommPacketStructure = ObveBex.CommPacketStructure;
using System.Linq;
using BrileNo;
using RmrProtocol_V2;
using static BrileNo.Constants;

namespace MeldaVik
{
    public partial class RoomRConverter
    {
        /// <summary>
        /// Builds a crosspoint macro line from a matrix command. It returns true with text only
        /// when the EPA type is MTXCmd. It returns false with an error for every listed type and
        /// for a failed conversion, and in those cases macrostring keeps the caller's value. An
        /// unlisted type returns true and leaves macrostring unchanged.
        /// </summary>
        private static Boolean GetMacroString(CMatrixCmd robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool result = true;
            byte[] EPACmd;
            // The conversion result overwrites the initial true, so a failed conversion goes
            // straight to the else branch with MacroTranslationFailed. The switch is then skipped
            // entirely.
            result = CommandConverter.ConvertToEPA(packet, out EPACmd, did);
            if (result)
            {
                // The parsed packet is used only for its CommandType. The macro fields themselves
                // are taken from robj, not from these bytes.
                CommPacketStructure p = new CommPacketStructure();
                p.SetDataFromStream(EPACmd);
                EPayloadType cmdType = (EPayloadType)(p.CommandType);
                switch (cmdType)
                {
                    // Types in this group can never be macros, so the caller gets
                    // CommandCannotBeMacro rather than the not-implemented code.
                    case EPayloadType.DISCOVERYCmd:
                    case EPayloadType.AUTHENTICATIONCmd:
                    case EPayloadType.INTERNALHANDLERPINGCmd:
                    case EPayloadType.RAMPINFORMATIONCmd:
                    case EPayloadType.VBOXTABLECmd:
                    case EPayloadType.LEVELQUERYCmd:
                        //The command can't be a macro.
                        result = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;
                    // These types are recognised as macro-capable but have no translation in this
                    // overload. Note that WAITCmd and GPIOCmd are translated by other overloads,
                    // not here.
                    case EPayloadType.ADVCMDTUCmd:
                    case EPayloadType.EPCmd:
                    case EPayloadType.EPRCmd:
                    case EPayloadType.EPCFCmd:
                    case EPayloadType.MTCFCmd:
                    case EPayloadType.MCCFCmd:
                    case EPayloadType.BOXCmd:
                    case EPayloadType.UPLOADCmd:
                    case EPayloadType.DNLOADCmd:
                    case EPayloadType.LOADSTATCmd:
                    case EPayloadType.FACTORYDEFAULTCmd:
                    case EPayloadType.RESETCmd:
                    case EPayloadType.VERSIONCmd:
                    case EPayloadType.GPCmd:
                    case EPayloadType.WAITCmd:
                    case EPayloadType.RAMPCmd:
                    case EPayloadType.BCEPCmd:
                    case EPayloadType.GPIOCmd:
                    case EPayloadType.SHUTDOWNCmd:
                    case EPayloadType.MFGCmd:
                    case EPayloadType.GPIOATUCmd:
                        result = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                    case EPayloadType.MTXCmd:
                        CMTXCmd ePACmd = new CMTXCmd();
                        // Fills the EPA matrix command from robj in the context of the system
                        // room. Every field formatted below comes from this copy.
                        ObveBexCommon.CopyRoomRCmdToEPACmd(_MainObject.SystemRoom, robj, ref ePACmd);
                        // Default form: prefix, input type and number, output type and number, the
                        // CPAT value converted to a byte, then CPAV. For example, EPTI 1, EPNI 2,
                        // EPTO 3, EPNO 4, CPAT 0 and CPAV 5 give "P,1,2,3,4,0,5", where P stands
                        // for _CrosspointPrefix.
                        macrostring = string.Format("{0},{1},{2},{3},{4},{5},{6}", _CrosspointPrefix,
                            ePACmd.MTX.MTX_EPTI,
                            ePACmd.MTX.MTX_EPNI,
                            ePACmd.MTX.MTX_EPTO,
                            ePACmd.MTX.MTX_EPNO,
                            Convert.ToByte(ePACmd.MTX.MTX_CPAT),
                            ePACmd.MTX.MTX_CPAV);
                        // A non-empty MTX_MSG replaces some or all of the four endpoint fields in
                        // the default line built above. An empty message keeps that default line.
                        if (ePACmd.MTX.MTX_MSG != string.Empty)
                        {
                            // Because the message contains '|', Split yields at least two pieces,
                            // so pieces[1] always exists and any later pieces are ignored. The two
                            // pieces replace all four endpoint fields, leaving five fields in
                            // total. For example, "in|out" gives "P,in,out,0,5".
                            if (ePACmd.MTX.MTX_MSG.Contains("|"))
                            {
                                string[] pieces = ePACmd.MTX.MTX_MSG.Split('|');
                                macrostring = string.Format("{0},{1},{2},{3},{4}", _CrosspointPrefix,
                                    pieces[0],
                                    pieces[1],
                                    Convert.ToByte(ePACmd.MTX.MTX_CPAT),
                                    ePACmd.MTX.MTX_CPAV);
                            }
                            else
                            {
                                // This splits the default line just built, so pieces[1] and
                                // pieces[2] are the EPTI and EPNI text. That holds only while the
                                // prefix itself contains no comma.
                                string[] pieces = macrostring.Split(',');
                                // A zero input type and number mean the message stands in for the
                                // input pair. For example, EPTI 0, EPNI 0 and MSG "src" give
                                // "P,src,3,4,0,5".
                                if (pieces[1] == "0" && pieces[2] == "0")
                                {
                                    macrostring = string.Format("{0},{1},{2},{3},{4},{5}", _CrosspointPrefix,
                                        ePACmd.MTX.MTX_MSG,
                                        ePACmd.MTX.MTX_EPTO,
                                        ePACmd.MTX.MTX_EPNO,
                                        Convert.ToByte(ePACmd.MTX.MTX_CPAT),
                                        ePACmd.MTX.MTX_CPAV);
                                }
                                else
                                {
                                    // Otherwise the message stands in for the output pair. For
                                    // example, EPTI 1, EPNI 2 and MSG "dst" give "P,1,2,dst,0,5".
                                    macrostring = string.Format("{0},{1},{2},{3},{4},{5}", _CrosspointPrefix,
                                        ePACmd.MTX.MTX_EPTI,
                                        ePACmd.MTX.MTX_EPNI,
                                        ePACmd.MTX.MTX_MSG,
                                        Convert.ToByte(ePACmd.MTX.MTX_CPAT),
                                        ePACmd.MTX.MTX_CPAV);
                                }
                            }
                        }
                        break;
                    // Types not named above fall through with result still true and macrostring
                    // untouched. The caller therefore sees success without new text.
                    default:
                        break;
                }
            }
            else
            {
                //couldn't convert command to EPA, so it can't be converted to macro
                error = EErrorCodes.MacroTranslationFailed;
            }
            return result;
        }
        /// <summary>
        /// Builds a wait macro line from a delay command. Only an EPA type of WAITCmd produces
        /// text. The same reject and not-implemented groups as the other overloads give false with
        /// an error code.
        /// </summary>
        private static Boolean GetMacroString(CMacroDelay robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            // The initial true matters only for unlisted types; the conversion result replaces it
            // on the next call.
            bool result = true;
            byte[] EPACmd;
            result = CommandConverter.ConvertToEPA(packet, out EPACmd, did);
            if (result)
            {
                CommPacketStructure p = new CommPacketStructure();
                p.SetDataFromStream(EPACmd);
                EPayloadType cmdType = (EPayloadType)(p.CommandType);
                switch (cmdType)
                {
                    case EPayloadType.DISCOVERYCmd:
                    case EPayloadType.AUTHENTICATIONCmd:
                    case EPayloadType.INTERNALHANDLERPINGCmd:
                    case EPayloadType.RAMPINFORMATIONCmd:
                    case EPayloadType.VBOXTABLECmd:
                    case EPayloadType.LEVELQUERYCmd:
                        //The command can't be a macro.
                        result = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;
                    case EPayloadType.ADVCMDTUCmd:
                    case EPayloadType.EPCmd:
                    case EPayloadType.EPRCmd:
                    case EPayloadType.EPCFCmd:
                    // MTXCmd sits in the not-implemented group here, unlike the matrix overload.
                    // Each overload translates only the type that matches its own robj class.
                    case EPayloadType.MTXCmd:
                    case EPayloadType.MTCFCmd:
                    case EPayloadType.MCCFCmd:
                    case EPayloadType.BOXCmd:
                    case EPayloadType.UPLOADCmd:
                    case EPayloadType.DNLOADCmd:
                    case EPayloadType.LOADSTATCmd:
                    case EPayloadType.FACTORYDEFAULTCmd:
                    case EPayloadType.RESETCmd:
                    case EPayloadType.VERSIONCmd:
                    case EPayloadType.GPCmd:
                    case EPayloadType.RAMPCmd:
                    case EPayloadType.BCEPCmd:
                    case EPayloadType.GPIOCmd:
                    case EPayloadType.SHUTDOWNCmd:
                    case EPayloadType.MFGCmd:
                    case EPayloadType.GPIOATUCmd:
                        result = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                    case EPayloadType.WAITCmd:
                        CWAITCmd ePACmd = new CWAITCmd();
                        // Copies the delay from robj into the EPA wait command; no room or device
                        // context is needed for this type.
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref ePACmd);
                        // The text is just the prefix and the delay. For example, WAIT_DLY 250
                        // gives "W,250", where W stands for _WaitPrefix.
                        macrostring = string.Format("{0},{1}", _WaitPrefix, ePACmd.WAIT.WAIT_DLY);
                        break;
                    // An unlisted type returns true with macrostring unchanged.
                    default:
                        break;
                }
            }
            else
            {
                //couldn't convert command to EPA, so it can't be converted to macro
                error = EErrorCodes.MacroTranslationFailed;
            }
            return result;
        }
        /// <summary>
        /// Builds a GPIO macro line from an output pin update. Only GPIOCmd produces text, and that
        /// text is written by the EPA GPIO structure rather than formatted here.
        /// </summary>
        private static Boolean GetMacroString(CGpioOutputPinUpdate robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool result = true;
            byte[] EPACmd;
            // Failure here sets MacroTranslationFailed and returns false without inspecting the
            // packet further.
            result = CommandConverter.ConvertToEPA(packet, out EPACmd, did);
            if (result)
            {
                CommPacketStructure p = new CommPacketStructure();
                p.SetDataFromStream(EPACmd);
                EPayloadType cmdType = (EPayloadType)(p.CommandType);
                switch (cmdType)
                {
                    case EPayloadType.DISCOVERYCmd:
                    case EPayloadType.AUTHENTICATIONCmd:
                    case EPayloadType.INTERNALHANDLERPINGCmd:
                    case EPayloadType.RAMPINFORMATIONCmd:
                    case EPayloadType.VBOXTABLECmd:
                    case EPayloadType.LEVELQUERYCmd:
                        //The command can't be a macro.
                        result = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;
                    // GPIOCmd is absent from this group because it is the one type this overload
                    // translates.
                    case EPayloadType.ADVCMDTUCmd:
                    case EPayloadType.EPCmd:
                    case EPayloadType.EPRCmd:
                    case EPayloadType.EPCFCmd:
                    case EPayloadType.MTXCmd:
                    case EPayloadType.MTCFCmd:
                    case EPayloadType.MCCFCmd:
                    case EPayloadType.BOXCmd:
                    case EPayloadType.UPLOADCmd:
                    case EPayloadType.DNLOADCmd:
                    case EPayloadType.LOADSTATCmd:
                    case EPayloadType.FACTORYDEFAULTCmd:
                    case EPayloadType.RESETCmd:
                    case EPayloadType.VERSIONCmd:
                    case EPayloadType.GPCmd:
                    case EPayloadType.WAITCmd:
                    case EPayloadType.RAMPCmd:
                    case EPayloadType.BCEPCmd:
                    case EPayloadType.SHUTDOWNCmd:
                    case EPayloadType.MFGCmd:
                    case EPayloadType.GPIOATUCmd:
                        result = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                    case EPayloadType.GPIOCmd:
                        CGPIOCmd ePACmd = new CGPIOCmd();
                        // The device ID comes from the first entry of _MainObject.Devices, not
                        // from the did parameter. That list must therefore hold at least one
                        // device, and the ID is cast to byte before use.
                        ObveBexCommon.CopyRoomRCmdToEPACmd((byte)_MainObject.Devices[0].DeviceID, robj, ref ePACmd);
                        // Passes the label "GPIO" and zeros for both numeric arguments. The format
                        // of the resulting line is decided inside GetEPAMacroString.
                        ePACmd.GPIO.GetEPAMacroString("GPIO", 0, 0, ref macrostring);
                        break;
                    // Unlisted types succeed without text.
                    default:
                        break;
                }
            }
            else
            {
                //couldn't convert command to EPA, so it can't be converted to macro
                error = EErrorCodes.MacroTranslationFailed;
            }
            return result;
        }
        /// <summary>
        /// Builds a macro line from a get-value command. It is the only overload with two
        /// translated types: BOXCmd and EPCmd. Each case fills its own typed EPA command from robj.
        /// </summary>
        private static Boolean GetMacroString(CGetValue robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool result = true;
            byte[] EPACmd;
            // As in every overload, the conversion must succeed before the command type can be
            // read.
            result = CommandConverter.ConvertToEPA(packet, out EPACmd, did);
            if (result)
            {
                CommPacketStructure p = new CommPacketStructure();
                p.SetDataFromStream(EPACmd);
                EPayloadType cmdType = (EPayloadType)(p.CommandType);
                switch (cmdType)
                {
                    case EPayloadType.DISCOVERYCmd:
                    case EPayloadType.AUTHENTICATIONCmd:
                    case EPayloadType.INTERNALHANDLERPINGCmd:
                    case EPayloadType.RAMPINFORMATIONCmd:
                    case EPayloadType.VBOXTABLECmd:
                    case EPayloadType.LEVELQUERYCmd:
                        //The command can't be a macro.
                        result = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;
                    // EPCmd and BOXCmd are missing from this group because they are handled below.
                    case EPayloadType.ADVCMDTUCmd:
                    case EPayloadType.EPRCmd:
                    case EPayloadType.EPCFCmd:
                    case EPayloadType.MTXCmd:
                    case EPayloadType.MTCFCmd:
                    case EPayloadType.MCCFCmd:
                    case EPayloadType.UPLOADCmd:
                    case EPayloadType.DNLOADCmd:
                    case EPayloadType.LOADSTATCmd:
                    case EPayloadType.FACTORYDEFAULTCmd:
                    case EPayloadType.RESETCmd:
                    case EPayloadType.VERSIONCmd:
                    case EPayloadType.GPCmd:
                    case EPayloadType.WAITCmd:
                    case EPayloadType.RAMPCmd:
                    case EPayloadType.BCEPCmd:
                    case EPayloadType.GPIOCmd:
                    case EPayloadType.SHUTDOWNCmd:
                    case EPayloadType.MFGCmd:
                    case EPayloadType.GPIOATUCmd:
                        result = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                    case EPayloadType.BOXCmd:
                        CBOXCmd ePACmd = new CBOXCmd();
                        // Fills the EPA box command from robj; its BXN, BN and PN fields feed the
                        // call below.
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref ePACmd);
                        // The label joins "BOX," with the box number. The BN and PN values are
                        // cast to uint for the call, and the method writes the finished line into
                        // macrostring.
                        ePACmd.BOX.GetEPAMacroString("BOX," + ePACmd.BOX.BOX_BXN, (uint)ePACmd.BOX.BOX_BN, (uint)ePACmd.BOX.BOX_PN, ref macrostring);
                        break;
                    case EPayloadType.EPCmd:
                        CEPCmd ePACmd1 = new CEPCmd();
                        // ePACmd1 is a separate local because ePACmd is already declared in the
                        // BOXCmd case of the same switch block.
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref ePACmd1);
                        // A line is produced only when robj carries no group, meaning GroupID and
                        // GroupType are both zero.
                        if (robj.GroupID == 0 && robj.GroupType == 0)
                        {
                            // Five fields: prefix, type, number plus one, BN, PN. For example, EPT
                            // 2, EPN 0, BN 1 and PN 3 give "E,2,1,1,3", where E stands for
                            // _EndPointPrefix.
                            macrostring = string.Format("{0},{1},{2},{3},{4}", _EndPointPrefix,
                                ePACmd1.EP.EP_EPT,  //EPTV
                                ePACmd1.EP.EP_EPN + 1,  //EPNV + 1
                                ePACmd1.EP.EP_BN, //BNV
                                ePACmd1.EP.EP_PN);   //PNV
                        }
                        else
                        {
                            // A grouped value gives an empty string while result stays true.
                            // Callers must therefore check for empty text as well as the return
                            // value.
                            macrostring = string.Empty;
                        }
                        break;
                    // Any type not listed returns true and leaves macrostring as passed in.
                    default:
                        break;
                }
            }
            else
            {
                //couldn't convert command to EPA, so it can't be converted to macro
                error = EErrorCodes.MacroTranslationFailed;
            }
            return result;
        }
        /// <summary>
        /// For a system file request no command type yields text. Listed types return false with an
        /// error code, and any other type returns true with macrostring unchanged.
        /// </summary>
        private static Boolean GetMacroString(CGetSystemFileCmd robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool result = true;
            byte[] EPACmd;
            // A conversion failure is reported as MacroTranslationFailed, kept apart from the two
            // per-type codes below.
            result = CommandConverter.ConvertToEPA(packet, out EPACmd, did);
            if (result)
            {
                CommPacketStructure p = new CommPacketStructure();
                p.SetDataFromStream(EPACmd);
                EPayloadType cmdType = (EPayloadType)(p.CommandType);
                switch (cmdType)
                {
                    case EPayloadType.DISCOVERYCmd:
                    case EPayloadType.AUTHENTICATIONCmd:
                    case EPayloadType.INTERNALHANDLERPINGCmd:
                    case EPayloadType.RAMPINFORMATIONCmd:
                    case EPayloadType.VBOXTABLECmd:
                    case EPayloadType.LEVELQUERYCmd:
                        //The command can't be a macro.
                        result = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;
                    // Every macro-capable type falls in this group, so a successful conversion of
                    // a known type always ends as MacroCommandTranslationNotImplemented.
                    case EPayloadType.ADVCMDTUCmd:
                    case EPayloadType.EPCmd:
                    case EPayloadType.EPRCmd:
                    case EPayloadType.EPCFCmd:
                    case EPayloadType.MTXCmd:
                    case EPayloadType.MTCFCmd:
                    case EPayloadType.MCCFCmd:
                    case EPayloadType.BOXCmd:
                    case EPayloadType.UPLOADCmd:
                    case EPayloadType.DNLOADCmd:
                    case EPayloadType.LOADSTATCmd:
                    case EPayloadType.FACTORYDEFAULTCmd:
                    case EPayloadType.RESETCmd:
                    case EPayloadType.VERSIONCmd:
                    case EPayloadType.GPCmd:
                    case EPayloadType.WAITCmd:
                    case EPayloadType.RAMPCmd:
                    case EPayloadType.BCEPCmd:
                    case EPayloadType.GPIOCmd:
                    case EPayloadType.SHUTDOWNCmd:
                    case EPayloadType.MFGCmd:
                    case EPayloadType.GPIOATUCmd:
                        result = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                    // The only path that returns true without text.
                    default:
                        break;
                }
            }
            else
            {
                //couldn't convert command to EPA, so it can't be converted to macro
                error = EErrorCodes.MacroTranslationFailed;
            }
            return result;
        }
        /// <summary>
        /// Handles a log request the same way as the system file overload. Reject and
        /// not-implemented groups give false, and every other type gives true with no macro text.
        /// </summary>
        private static Boolean GetMacroString(CGetLog robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool result = true;
            byte[] EPACmd;
            // The EPA bytes are needed only to read the command type.
            result = CommandConverter.ConvertToEPA(packet, out EPACmd, did);
            if (result)
            {
                CommPacketStructure p = new CommPacketStructure();
                p.SetDataFromStream(EPACmd);
                EPayloadType cmdType = (EPayloadType)(p.CommandType);
                switch (cmdType)
                {
                    case EPayloadType.DISCOVERYCmd:
                    case EPayloadType.AUTHENTICATIONCmd:
                    case EPayloadType.INTERNALHANDLERPINGCmd:
                    case EPayloadType.RAMPINFORMATIONCmd:
                    case EPayloadType.VBOXTABLECmd:
                    case EPayloadType.LEVELQUERYCmd:
                        //The command can't be a macro.
                        result = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;
                    // No case builds a string here, so macrostring is never assigned in this
                    // overload.
                    case EPayloadType.ADVCMDTUCmd:
                    case EPayloadType.EPCmd:
                    case EPayloadType.EPRCmd:
                    case EPayloadType.EPCFCmd:
                    case EPayloadType.MTXCmd:
                    case EPayloadType.MTCFCmd:
                    case EPayloadType.MCCFCmd:
                    case EPayloadType.BOXCmd:
                    case EPayloadType.UPLOADCmd:
                    case EPayloadType.DNLOADCmd:
                    case EPayloadType.LOADSTATCmd:
                    case EPayloadType.FACTORYDEFAULTCmd:
                    case EPayloadType.RESETCmd:
                    case EPayloadType.VERSIONCmd:
                    case EPayloadType.GPCmd:
                    case EPayloadType.WAITCmd:
                    case EPayloadType.RAMPCmd:
                    case EPayloadType.BCEPCmd:
                    case EPayloadType.GPIOCmd:
                    case EPayloadType.SHUTDOWNCmd:
                    case EPayloadType.MFGCmd:
                    case EPayloadType.GPIOATUCmd:
                        result = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                //couldn't convert command to EPA, so it can't be converted to macro
                error = EErrorCodes.MacroTranslationFailed;
            }
            return result;
        }
        /// <summary>
        /// Handles a live-values request in the same way: no translated type. A successful
        /// conversion ends in one of the two error codes, or in success with macrostring left as
        /// passed in.
        /// </summary>
        private static Boolean GetMacroString(CGetLiveValues robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool result = true;
            byte[] EPACmd;
            // MacroTranslationFailed is set only when this conversion fails.
            result = CommandConverter.ConvertToEPA(packet, out EPACmd, did);
            if (result)
            {
                CommPacketStructure p = new CommPacketStructure();
                p.SetDataFromStream(EPACmd);
                EPayloadType cmdType = (EPayloadType)(p.CommandType);
                switch (cmdType)
                {
                    case EPayloadType.DISCOVERYCmd:
                    case EPayloadType.AUTHENTICATIONCmd:
                    case EPayloadType.INTERNALHANDLERPINGCmd:
                    case EPayloadType.RAMPINFORMATIONCmd:
                    case EPayloadType.VBOXTABLECmd:
                    case EPayloadType.LEVELQUERYCmd:
                        //The command can't be a macro.
                        result = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;
                    // Same not-implemented list as the log and system file overloads.
                    case EPayloadType.ADVCMDTUCmd:
                    case EPayloadType.EPCmd:
                    case EPayloadType.EPRCmd:
                    case EPayloadType.EPCFCmd:
                    case EPayloadType.MTXCmd:
                    case EPayloadType.MTCFCmd:
                    case EPayloadType.MCCFCmd:
                    case EPayloadType.BOXCmd:
                    case EPayloadType.UPLOADCmd:
                    case EPayloadType.DNLOADCmd:
                    case EPayloadType.LOADSTATCmd:
                    case EPayloadType.FACTORYDEFAULTCmd:
                    case EPayloadType.RESETCmd:
                    case EPayloadType.VERSIONCmd:
                    case EPayloadType.GPCmd:
                    case EPayloadType.WAITCmd:
                    case EPayloadType.RAMPCmd:
                    case EPayloadType.BCEPCmd:
                    case EPayloadType.GPIOCmd:
                    case EPayloadType.SHUTDOWNCmd:
                    case EPayloadType.MFGCmd:
                    case EPayloadType.GPIOATUCmd:
                        result = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                    // Reached only by types missing from both groups; the return value stays true.
                    default:
                        break;
                }
            }
            else
            {
                //couldn't convert command to EPA, so it can't be converted to macro
                error = EErrorCodes.MacroTranslationFailed;
            }
            return result;
        }
        /// <summary>
        /// Handles a firmware update request. Like the last three overloads, it checks the type but
        /// never produces macro text.
        /// </summary>
        private static Boolean GetMacroString(CFirmwareUpdate robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool result = true;
            byte[] EPACmd;
            // A failed conversion leaves macrostring untouched and returns false with
            // MacroTranslationFailed.
            result = CommandConverter.ConvertToEPA(packet, out EPACmd, did);
            if (result)
            {
                CommPacketStructure p = new CommPacketStructure();
                p.SetDataFromStream(EPACmd);
                EPayloadType cmdType = (EPayloadType)(p.CommandType);
                switch (cmdType)
                {
                    case EPayloadType.DISCOVERYCmd:
                    case EPayloadType.AUTHENTICATIONCmd:
                    case EPayloadType.INTERNALHANDLERPINGCmd:
                    case EPayloadType.RAMPINFORMATIONCmd:
                    case EPayloadType.VBOXTABLECmd:
                    case EPayloadType.LEVELQUERYCmd:
                        //The command can't be a macro.
                        result = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;
                    // Every macro-capable type listed here is reported as not implemented for this
                    // command class.
                    case EPayloadType.ADVCMDTUCmd:
                    case EPayloadType.EPCmd:
                    case EPayloadType.EPRCmd:
                    case EPayloadType.EPCFCmd:
                    case EPayloadType.MTXCmd:
                    case EPayloadType.MTCFCmd:
                    case EPayloadType.MCCFCmd:
                    case EPayloadType.BOXCmd:
                    case EPayloadType.UPLOADCmd:
                    case EPayloadType.DNLOADCmd:
                    case EPayloadType.LOADSTATCmd:
                    case EPayloadType.FACTORYDEFAULTCmd:
                    case EPayloadType.RESETCmd:
                    case EPayloadType.VERSIONCmd:
                    case EPayloadType.GPCmd:
                    case EPayloadType.WAITCmd:
                    case EPayloadType.RAMPCmd:
                    case EPayloadType.BCEPCmd:
                    case EPayloadType.GPIOCmd:
                    case EPayloadType.SHUTDOWNCmd:
                    case EPayloadType.MFGCmd:
                    case EPayloadType.GPIOATUCmd:
                        result = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                    // Unlisted types return true with no text written.
                    default:
                        break;
                }
            }
            else
            {
                //couldn't convert command to EPA, so it can't be converted to macro
                error = EErrorCodes.MacroTranslationFailed;
            }
            // Returns false after a failed conversion or a listed type, and true otherwise,
            // whether or not text was written.
            return result;
        }
    }
}
