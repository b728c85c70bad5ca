/*
 * Turns RoomR filter commands of six kinds into one text macro line that starts with "FILTER,".
 * Each overload runs the raw packet through CommandConverter.ConvertToEPA, parses the bytes it
 * returns into a CommPacketStructure, and switches on the command type found there. Only a FILTER
 * command type produces text; the other listed types fail with one of two error codes, and
 * unlisted types drop to default with success still true. For a FILTER command the field values
 * come from the RoomR object through ObveBexCommon.CopyRoomRCmdToEPACmd, not from the packet
 * bytes. The six bodies are identical apart from the robj parameter type, so a change to the
 * output format has to be made in every overload.
 */
using System;
using CommPacketStructure = ObveBex.CommPacketStructure;
using BrileNo;
using RmrProtocol_V2;
using static BrileNo.Constants;


namespace MeldaVik
{
    /// <summary>
    /// The RoomRConverter class has all the functions to convert RoomR checked in commands to
    /// their equivalent EPT commands and vice-versa.
    /// </summary>
    public partial class RoomRConverter
    {
        #region RoomR Command to EPT Command Conversions

        // Checked in RoomR Filter macro command function
        private static bool GetMacroString(CCrossoverFilterCmd robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            // This starting value is replaced by ConvertToEPA's result straight away, so the
            // outcome depends only on that call and on the switch below. error is written only on
            // failing paths; on success it keeps whatever value the caller passed in.
            bool success = true;
            byte[] eptdat;
            // The packet is used only to find the command type, and did is passed to this call and
            // nowhere else. If the conversion fails, the method returns false with
            // MacroTranslationFailed and leaves macrostring untouched.
            success = CommandConverter.ConvertToEPA(packet, out eptdat, did);
            if (success)
            {
                CommPacketStructure commpacket = new CommPacketStructure();
                // The converted bytes are parsed here so that CommandType can be read. The cast to
                // EPayloadType that follows does not check that the value is a defined member, so
                // an unmatched number ends up in default.
                commpacket.SetDataFromStream(eptdat);

                EPayloadType cmdType = (EPayloadType)commpacket.CommandType;

                switch (cmdType)
                {
                    // This label gives the same result as the larger not-implemented group below,
                    // even though it stands in its own case.
                    case EPayloadType.ADVCMDTUCmd:
                        success = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                    // These types are rejected with CommandCannotBeMacro, a different code from
                    // the not-implemented group. That lets callers tell a command that may never
                    // appear in a macro apart from one that this method returns no text for.
                    case EPayloadType.DISCOVERYCmd:
                    case EPayloadType.AUTHENTICATIONCmd:
                    case EPayloadType.INTERNALHANDLERPINGCmd:
                    case EPayloadType.RAMPINFORMATIONCmd:
                    case EPayloadType.VBOXTABLECmd:
                    case EPayloadType.LEVELQUERYCmd:
                        success = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    // Every label in this group fails with MacroCommandTranslationNotImplemented.
                    // To give one of them a translation, move its label out of the group into its
                    // own branch that sets macrostring.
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
                        success = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    // This is the only case that writes macrostring, and success stays true from
                    // the conversion step.
                    case EPayloadType.FILTERCmd:

                        // The output comes from this new object after it is filled from robj, so
                        // the text reflects the RoomR object's fields and nothing decoded from
                        // eptdat.
                        BrileNo.CFILTERCmd epacmd = new BrileNo.CFILTERCmd();

                        // Now, convert the roomR command to an EP command.
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref epacmd);

                        // When EPT and EPN are both nonzero, the line has four fields and
                        // FILTER_MSG is copied as it is, including spaces and any commas. For
                        // example, EPT 2, EPN 5, FN 1 and MSG "abc" give "FILTER,2,5,1,abc". The
                        // decimals are formatted with the current culture.
                        if (epacmd.FILTER.FILTER_EPT != 0m && epacmd.FILTER.FILTER_EPN != 0m)
                            macrostring = string.Format("FILTER,{0},{1},{2},{3}", epacmd.FILTER.FILTER_EPT, epacmd.FILTER.FILTER_EPN,
                                epacmd.FILTER.FILTER_FN, epacmd.FILTER.FILTER_MSG);
                        else
                        {
                            // If either EPT or EPN is zero, the first space-separated word of
                            // FILTER_MSG becomes the first field instead. Split is called on
                            // FILTER_MSG here, so it must not be null.
                            string[] msgsplit = epacmd.FILTER.FILTER_MSG.Split(' ');
                            epacmd.FILTER.FILTER_MSG = string.Empty;
                            // The loop starts at index 1 to skip the word already used as the
                            // first field. Each remaining piece gets a trailing space, so "AB cd
                            // ef" is rebuilt as "cd ef " before it is trimmed.
                            for (int idx = 1; idx < msgsplit.Length; idx++)
                                epacmd.FILTER.FILTER_MSG += msgsplit[idx] + " ";
                            // Trim removes the trailing space the loop leaves. It also removes
                            // leading spaces that come from empty pieces right after the first
                            // word.
                            epacmd.FILTER.FILTER_MSG = epacmd.FILTER.FILTER_MSG.Trim();

                            // Tracing MSG "AB cd ef" with FN 3 gives "FILTER,AB,3,cd ef": three
                            // fields after the keyword instead of four.
                            macrostring = string.Format("FILTER,{0},{1},{2}", msgsplit[0], epacmd.FILTER.FILTER_FN, epacmd.FILTER.FILTER_MSG);
                        }
                        break;

                    // Any other type leaves success true and assigns neither macrostring nor
                    // error. The caller then gets true with macrostring as it was passed in.
                    default:
                        break;
                }
            }
            else
                error = EErrorCodes.MacroTranslationFailed;

            // A true result means a FILTER line was written or the type reached default. A false
            // result always comes with error set.
            return success;
        }

        // Checked in RoomR Filter macro command function
        private static bool GetMacroString(CHornFilterCmd robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            // This overload has the same flow as the crossover one. The compiler picks it from the
            // static type of the horn filter object passed in.
            bool success = true;
            byte[] eptdat;
            // A false result here skips the switch completely, so bytes that failed conversion are
            // never parsed.
            success = CommandConverter.ConvertToEPA(packet, out eptdat, did);
            if (success)
            {
                CommPacketStructure commpacket = new CommPacketStructure();
                commpacket.SetDataFromStream(eptdat);

                // The command type comes from the converted packet, not from robj. If a horn
                // filter object is paired with a packet of another type, the packet decides which
                // case is taken.
                EPayloadType cmdType = (EPayloadType)commpacket.CommandType;

                switch (cmdType)
                {
                    case EPayloadType.ADVCMDTUCmd:
                        success = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                    // These six types cannot be used in a macro, and they fail whichever RoomR
                    // filter object is supplied.
                    case EPayloadType.DISCOVERYCmd:
                    case EPayloadType.AUTHENTICATIONCmd:
                    case EPayloadType.INTERNALHANDLERPINGCmd:
                    case EPayloadType.RAMPINFORMATIONCmd:
                    case EPayloadType.VBOXTABLECmd:
                    case EPayloadType.LEVELQUERYCmd:
                        success = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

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
                        success = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case EPayloadType.FILTERCmd:

                        BrileNo.CFILTERCmd epacmd = new BrileNo.CFILTERCmd();

                        // Now, convert the roomR command to an EP command.
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref epacmd);

                        // The test compares decimals with 0m, so a value such as 0.0m also counts
                        // as zero and sends the command down the three-field path.
                        if (epacmd.FILTER.FILTER_EPT != 0m && epacmd.FILTER.FILTER_EPN != 0m)
                            macrostring = string.Format("FILTER,{0},{1},{2},{3}", epacmd.FILTER.FILTER_EPT, epacmd.FILTER.FILTER_EPN,
                                epacmd.FILTER.FILTER_FN, epacmd.FILTER.FILTER_MSG);
                        else
                        {
                            // A FILTER_MSG with no space splits into one element, so the loop adds
                            // nothing and FILTER_MSG becomes empty. For example, "X" with FN 1
                            // gives "FILTER,X,1,", which ends in a comma.
                            string[] msgsplit = epacmd.FILTER.FILTER_MSG.Split(' ');
                            epacmd.FILTER.FILTER_MSG = string.Empty;
                            for (int idx = 1; idx < msgsplit.Length; idx++)
                                epacmd.FILTER.FILTER_MSG += msgsplit[idx] + " ";
                            epacmd.FILTER.FILTER_MSG = epacmd.FILTER.FILTER_MSG.Trim();

                            // msgsplit[0] always exists, because Split on a non-null string
                            // returns at least one element.
                            macrostring = string.Format("FILTER,{0},{1},{2}", msgsplit[0], epacmd.FILTER.FILTER_FN, epacmd.FILTER.FILTER_MSG);
                        }
                        break;

                    // The horn overload's default case also returns true without writing
                    // macrostring.
                    default:
                        break;
                }
            }
            else
                error = EErrorCodes.MacroTranslationFailed;

            return success;
        }

        // Checked in RoomR Filter macro command function
        private static bool GetMacroString(CNotchFilterCmd robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool success = true;
            byte[] eptdat;
            // did only reaches this conversion call. The notch-specific values are read later from
            // robj.
            success = CommandConverter.ConvertToEPA(packet, out eptdat, did);
            if (success)
            {
                CommPacketStructure commpacket = new CommPacketStructure();
                commpacket.SetDataFromStream(eptdat);

                // The numeric command type is reinterpreted as an enum here, and nothing checks it
                // against the notch filter object.
                EPayloadType cmdType = (EPayloadType)commpacket.CommandType;

                switch (cmdType)
                {
                    case EPayloadType.ADVCMDTUCmd:
                        success = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                    case EPayloadType.DISCOVERYCmd:
                    case EPayloadType.AUTHENTICATIONCmd:
                    case EPayloadType.INTERNALHANDLERPINGCmd:
                    case EPayloadType.RAMPINFORMATIONCmd:
                    case EPayloadType.VBOXTABLECmd:
                    case EPayloadType.LEVELQUERYCmd:
                        success = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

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
                        success = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case EPayloadType.FILTERCmd:

                        BrileNo.CFILTERCmd epacmd = new BrileNo.CFILTERCmd();

                        // Now, convert the roomR command to an EP command.
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref epacmd);

                        // With EPT 4 and EPN 0 the test fails on EPN alone, so the value 4 is
                        // never written and the first word of FILTER_MSG takes the place of both.
                        if (epacmd.FILTER.FILTER_EPT != 0m && epacmd.FILTER.FILTER_EPN != 0m)
                            macrostring = string.Format("FILTER,{0},{1},{2},{3}", epacmd.FILTER.FILTER_EPT, epacmd.FILTER.FILTER_EPN,
                                epacmd.FILTER.FILTER_FN, epacmd.FILTER.FILTER_MSG);
                        else
                        {
                            // An empty FILTER_MSG splits into a single empty element, which gives
                            // "FILTER,,FN," with both text fields blank.
                            string[] msgsplit = epacmd.FILTER.FILTER_MSG.Split(' ');
                            epacmd.FILTER.FILTER_MSG = string.Empty;
                            for (int idx = 1; idx < msgsplit.Length; idx++)
                                epacmd.FILTER.FILTER_MSG += msgsplit[idx] + " ";
                            // Runs of spaces inside the message are kept. "AB cd  ef" splits with
                            // an empty piece between cd and ef, is rebuilt as "cd  ef " and trims
                            // to "cd  ef".
                            epacmd.FILTER.FILTER_MSG = epacmd.FILTER.FILTER_MSG.Trim();

                            macrostring = string.Format("FILTER,{0},{1},{2}", msgsplit[0], epacmd.FILTER.FILTER_FN, epacmd.FILTER.FILTER_MSG);
                        }
                        break;

                    // An unmatched type here leaves the caller's macrostring and error as they
                    // were.
                    default:
                        break;
                }
            }
            else
                error = EErrorCodes.MacroTranslationFailed;

            return success;
        }

        // Checked in RoomR Filter macro command function
        private static bool GetMacroString(CPassFilterCmd robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool success = true;
            byte[] eptdat;
            // For the pass filter overload, the same conversion failure gives
            // MacroTranslationFailed before any type check.
            success = CommandConverter.ConvertToEPA(packet, out eptdat, did);
            if (success)
            {
                CommPacketStructure commpacket = new CommPacketStructure();
                commpacket.SetDataFromStream(eptdat);

                EPayloadType cmdType = (EPayloadType)commpacket.CommandType;

                switch (cmdType)
                {
                    case EPayloadType.ADVCMDTUCmd:
                        success = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                    case EPayloadType.DISCOVERYCmd:
                    case EPayloadType.AUTHENTICATIONCmd:
                    case EPayloadType.INTERNALHANDLERPINGCmd:
                    case EPayloadType.RAMPINFORMATIONCmd:
                    case EPayloadType.VBOXTABLECmd:
                    case EPayloadType.LEVELQUERYCmd:
                        success = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    // The pass filter overload rejects this same group with the not-implemented
                    // code, so none of these types produces text.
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
                        success = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case EPayloadType.FILTERCmd:

                        BrileNo.CFILTERCmd epacmd = new BrileNo.CFILTERCmd();

                        // Now, convert the roomR command to an EP command.
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref epacmd);

                        // In this four-field form FILTER_FN and FILTER_MSG are formatted with
                        // their own ToString, and nothing between the commas is escaped.
                        if (epacmd.FILTER.FILTER_EPT != 0m && epacmd.FILTER.FILTER_EPN != 0m)
                            macrostring = string.Format("FILTER,{0},{1},{2},{3}", epacmd.FILTER.FILTER_EPT, epacmd.FILTER.FILTER_EPN,
                                epacmd.FILTER.FILTER_FN, epacmd.FILTER.FILTER_MSG);
                        else
                        {
                            // If the message starts with a space, such as " AB cd", the first
                            // element is empty. The first field is then blank and the message
                            // becomes "AB cd".
                            string[] msgsplit = epacmd.FILTER.FILTER_MSG.Split(' ');
                            epacmd.FILTER.FILTER_MSG = string.Empty;
                            for (int idx = 1; idx < msgsplit.Length; idx++)
                                epacmd.FILTER.FILTER_MSG += msgsplit[idx] + " ";
                            epacmd.FILTER.FILTER_MSG = epacmd.FILTER.FILTER_MSG.Trim();

                            // The first field here is always text taken from the message, never a
                            // number from EPT or EPN.
                            macrostring = string.Format("FILTER,{0},{1},{2}", msgsplit[0], epacmd.FILTER.FILTER_FN, epacmd.FILTER.FILTER_MSG);
                        }
                        break;

                    // Falling through here returns true even though no FILTER text was produced
                    // for this call.
                    default:
                        break;
                }
            }
            else
                error = EErrorCodes.MacroTranslationFailed;

            return success;
        }

        // Checked in RoomR Filter macro command function
        private static bool GetMacroString(CPeqFilterCmd robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool success = true;
            byte[] eptdat;
            // For the parametric EQ overload, the result of this call alone decides whether the
            // switch runs.
            success = CommandConverter.ConvertToEPA(packet, out eptdat, did);
            if (success)
            {
                CommPacketStructure commpacket = new CommPacketStructure();
                commpacket.SetDataFromStream(eptdat);

                // The type test depends only on the converted packet, so every filter overload
                // sorts commands the same way.
                EPayloadType cmdType = (EPayloadType)commpacket.CommandType;

                switch (cmdType)
                {
                    case EPayloadType.ADVCMDTUCmd:
                        success = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                    case EPayloadType.DISCOVERYCmd:
                    case EPayloadType.AUTHENTICATIONCmd:
                    case EPayloadType.INTERNALHANDLERPINGCmd:
                    case EPayloadType.RAMPINFORMATIONCmd:
                    case EPayloadType.VBOXTABLECmd:
                    case EPayloadType.LEVELQUERYCmd:
                        success = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    // The PEQ overload returns no text for any of these types and reports them as
                    // not implemented.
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
                        success = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case EPayloadType.FILTERCmd:

                        BrileNo.CFILTERCmd epacmd = new BrileNo.CFILTERCmd();

                        // Now, convert the roomR command to an EP command.
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref epacmd);

                        // The same nonzero rule applies to PEQ commands: both EPT and EPN must be
                        // set to get the four-field output.
                        if (epacmd.FILTER.FILTER_EPT != 0m && epacmd.FILTER.FILTER_EPN != 0m)
                            macrostring = string.Format("FILTER,{0},{1},{2},{3}", epacmd.FILTER.FILTER_EPT, epacmd.FILTER.FILTER_EPN,
                                epacmd.FILTER.FILTER_FN, epacmd.FILTER.FILTER_MSG);
                        else
                        {
                            // Splitting is on a single space character only, so tabs or other
                            // whitespace stay inside a word.
                            string[] msgsplit = epacmd.FILTER.FILTER_MSG.Split(' ');
                            epacmd.FILTER.FILTER_MSG = string.Empty;
                            for (int idx = 1; idx < msgsplit.Length; idx++)
                                epacmd.FILTER.FILTER_MSG += msgsplit[idx] + " ";
                            epacmd.FILTER.FILTER_MSG = epacmd.FILTER.FILTER_MSG.Trim();

                            // The rewritten FILTER_MSG is used only to build the line. For
                            // example, "P1 low shelf" with FN 2 gives "FILTER,P1,2,low shelf".
                            macrostring = string.Format("FILTER,{0},{1},{2}", msgsplit[0], epacmd.FILTER.FILTER_FN, epacmd.FILTER.FILTER_MSG);
                        }
                        break;

                    default:
                        break;
                }
            }
            else
                error = EErrorCodes.MacroTranslationFailed;

            // The return value follows the same rules as the other overloads: false only with
            // error set.
            return success;
        }

        // Checked in RoomR Filter macro command function
        private static bool GetMacroString(CShelvingFilterCmd robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool success = true;
            byte[] eptdat;
            // The shelving filter overload begins with the same conversion, and its failure code
            // matches the others.
            success = CommandConverter.ConvertToEPA(packet, out eptdat, did);
            if (success)
            {
                CommPacketStructure commpacket = new CommPacketStructure();
                commpacket.SetDataFromStream(eptdat);

                EPayloadType cmdType = (EPayloadType)commpacket.CommandType;

                switch (cmdType)
                {
                    case EPayloadType.ADVCMDTUCmd:
                        success = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                    case EPayloadType.DISCOVERYCmd:
                    case EPayloadType.AUTHENTICATIONCmd:
                    case EPayloadType.INTERNALHANDLERPINGCmd:
                    case EPayloadType.RAMPINFORMATIONCmd:
                    case EPayloadType.VBOXTABLECmd:
                    case EPayloadType.LEVELQUERYCmd:
                        // Like the other overloads, this group is refused with
                        // CommandCannotBeMacro.
                        success = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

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
                        success = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case EPayloadType.FILTERCmd:

                        // The shelving object's fields are copied into a new CFILTERCmd, so the
                        // formatting below is shared with every other filter kind.
                        BrileNo.CFILTERCmd epacmd = new BrileNo.CFILTERCmd();

                        // Now, convert the roomR command to an EP command.
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref epacmd);

                        // When both are nonzero, EPT 1.5 and EPN 3 print as the current culture
                        // renders those decimals, followed by FN and the whole message.
                        if (epacmd.FILTER.FILTER_EPT != 0m && epacmd.FILTER.FILTER_EPN != 0m)
                            macrostring = string.Format("FILTER,{0},{1},{2},{3}", epacmd.FILTER.FILTER_EPT, epacmd.FILTER.FILTER_EPN,
                                epacmd.FILTER.FILTER_FN, epacmd.FILTER.FILTER_MSG);
                        else
                        {
                            // When the message holds only one word, that word becomes the first
                            // field and the message field stays empty.
                            string[] msgsplit = epacmd.FILTER.FILTER_MSG.Split(' ');
                            epacmd.FILTER.FILTER_MSG = string.Empty;
                            for (int idx = 1; idx < msgsplit.Length; idx++)
                                epacmd.FILTER.FILTER_MSG += msgsplit[idx] + " ";
                            epacmd.FILTER.FILTER_MSG = epacmd.FILTER.FILTER_MSG.Trim();

                            // Reaching this line requires the FILTER case and a zero in EPT or
                            // EPN, and macrostring is overwritten whatever the caller passed.
                            macrostring = string.Format("FILTER,{0},{1},{2}", msgsplit[0], epacmd.FILTER.FILTER_FN, epacmd.FILTER.FILTER_MSG);
                        }
                        break;

                    default:
                        // As in the other overloads, default keeps success true and writes
                        // nothing.
                        break;
                }
            }
            else
                error = EErrorCodes.MacroTranslationFailed;

            // The caller should check the return value and error before using macrostring, since a
            // false result leaves the caller's macrostring in place.
            return success;
        }
        #endregion
    }
}
