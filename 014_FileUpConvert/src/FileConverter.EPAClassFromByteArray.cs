/*
 * Turns one saved command packet, passed as an object holding a byte array together with a
 * protocol version number, into a newly built command object of that version's generation. The
 * single method parses the bytes with a fresh packet parser, reads the numeric command type and
 * casts it to an enum. It then constructs the matching command class and hands it the parsed
 * payload. It reports its outcome two ways: the returned object, and a ref flag that starts true
 * and is cleared by an unknown version, an unknown or unsupported type, or any exception. No
 * instance state is read or written, so calls do not depend on each other or on their order.
 */
namespace FileUpConvert
{
    public partial class FileConverter
    {
        /// <summary>
        /// Converts one saved packet into the command object of the protocol generation it was
        /// written in. The version picks both the packet parser and the command namespace. Versions
        /// 0 and 1 map to DorbeMex, 2 to BrileNo and 3 to GardeLor. Callers must
        /// check success rather than the returned value. A failure can still return a built object,
        /// and a success never returns null. The result is typed object, so the caller has to cast
        /// it to the class that matches the version and command type.
        /// </summary>
        private object GetEPAClassFromCPSByteArray(int version, object oldCommand, ref bool success)
        {
            // The ref flag is overwritten on entry, so whatever the caller passed in is ignored.
            // Every later path can only clear it, never set it back to true. For example, version
            // 7 reaches the outer default at the end and clears it, and nothing here restores it.
            success = true;
            // newCommand stays null unless one of the construction cases runs. That means an
            // unknown version, an unmatched command type, the two V1 gaps, or an exception thrown
            // before construction all come back as null.
            object newCommand = null;
            // The try block covers every risky step: the cast of oldCommand, the stream parse, the
            // enum cast, construction and payload setting. So no exception escapes this method.
            // For example, passing a string as oldCommand for version 2 throws
            // InvalidCastException at the cast, which the catch turns into success false with a
            // null result.
            try
            {
                // Only the integer values 0 through 3 are handled. A negative version, or 4 and
                // up, goes straight to the outer default without casting or parsing oldCommand at
                // all.
                switch (version)
                {
                    // Stacked labels make versions 0 and 1 take exactly the same path. Nothing
                    // below can tell a version 0 packet from a version 1 packet.
                    case 0:
                    case 1:
                        // The V1 packet parser is paired with the V1 (unsuffixed) DorbeMex
                        // command classes below.
                        ObveBex.CommPacketStructure commandStructureV1 = new ObveBex.CommPacketStructure();
                        // The parse must happen before the switch, because CommandType and
                        // PayloadData are read from this parser instance after SetDataFromStream
                        // fills it. The cast to byte[] throws InvalidCastException for any other
                        // object type, and the catch below reports that as a plain failure.
                        commandStructureV1.SetDataFromStream((byte[])oldCommand);
                        // The V1 branch reads its command code through the BrileNo enum rather
                        // than a V1 enum, so V1 codes are matched against BrileNo's member values.
                        // Casting a number to an enum does no range check, so a code with no named
                        // member is not an error here; it simply lands in the default case.
                        switch ((BrileNo.Constants.EPayloadType)commandStructureV1.CommandType)
                        {
                            // C# allows each case value only once per switch, so if two enum
                            // members ever shared a number, listing both here would stop the
                            // build. The alphabetical order of the cases has no effect on
                            // matching.
                            case BrileNo.Constants.EPayloadType.ADVCMDTUCmd:
                                // newCommand is typed object, so the next line casts back to the
                                // concrete class to reach SetEPACommandPayload. When adding a
                                // case, the class in that cast must be the one just constructed. A
                                // mismatch would throw InvalidCastException, which the catch turns
                                // into success false while still returning the object built here.
                                newCommand = new DorbeMex.CADVCMDTUCmd();
                                ((DorbeMex.CADVCMDTUCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                // This break leaves only the inner type switch. Control then
                                // reaches the break that ends the version case.
                                break;

                            case BrileNo.Constants.EPayloadType.AUTHENTICATIONCmd:
                                // Construction is assigned to newCommand before the payload call.
                                // If SetEPACommandPayload throws on this packet's payload, the
                                // caller therefore receives a CAUTHENTICATIONCmd whose payload
                                // step did not finish, paired with success false.
                                newCommand = new DorbeMex.CAUTHENTICATIONCmd();
                                ((DorbeMex.CAUTHENTICATIONCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.BCEPCmd:
                                newCommand = new DorbeMex.CBCEPCmd();
                                ((DorbeMex.CBCEPCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.BOXCmd:
                                newCommand = new DorbeMex.CBOXCmd();
                                ((DorbeMex.CBOXCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.BXCFCmd:
                                newCommand = new DorbeMex.CBXCFCmd();
                                ((DorbeMex.CBXCFCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.CLRMATRIXCmd:
                                newCommand = new DorbeMex.CCLRMATRIXCmd();
                                ((DorbeMex.CCLRMATRIXCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.DEFAULTCMDCmd:
                                newCommand = new DorbeMex.CDEFAULTCMDCmd();
                                ((DorbeMex.CDEFAULTCMDCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.DELFILECmd:
                                newCommand = new DorbeMex.CDELFILECmd();
                                ((DorbeMex.CDELFILECmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.DISCOVERYCmd:
                                newCommand = new DorbeMex.CDISCOVERYCmd();
                                ((DorbeMex.CDISCOVERYCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.DNLOADCmd:
                                newCommand = new DorbeMex.CDNLOADCmd();
                                ((DorbeMex.CDNLOADCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.EPCFCmd:
                                newCommand = new DorbeMex.CEPCFCmd();
                                ((DorbeMex.CEPCFCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.EPRCmd:
                                newCommand = new DorbeMex.CEPRCmd();
                                ((DorbeMex.CEPRCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.FACTORYDEFAULTCmd:
                                newCommand = new DorbeMex.CFACTORYDEFAULTCmd();
                                ((DorbeMex.CFACTORYDEFAULTCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            // Deleting this case would not make V1 filter packets convert. They
                            // would fall to the default case with the same outcome, null and
                            // false, so the explicit case only marks the gap.
                            case BrileNo.Constants.EPayloadType.FILTERCmd:
                                success = false; // This didn't exist in V1.
                                break;

                            // Construction resumes here after the filter gap. Every named type in
                            // this branch except FILTERCmd and TELNETCmd yields a DorbeMex object,
                            // which makes 33 of the 35 listed types.
                            case BrileNo.Constants.EPayloadType.GPCmd:
                                newCommand = new DorbeMex.CGPCmd();
                                ((DorbeMex.CGPCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.GPIOATUCmd:
                                newCommand = new DorbeMex.CGPIOATUCmd();
                                ((DorbeMex.CGPIOATUCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.GPIOCmd:
                                newCommand = new DorbeMex.CGPIOCmd();
                                ((DorbeMex.CGPIOCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.GPIOICmd:
                                newCommand = new DorbeMex.CGPIOICmd();
                                ((DorbeMex.CGPIOICmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.HEARTBEATCmd:
                                newCommand = new DorbeMex.CHEARTBEATCmd();
                                ((DorbeMex.CHEARTBEATCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                                newCommand = new DorbeMex.CINTERNALHANDLERPINGCmd();
                                ((DorbeMex.CINTERNALHANDLERPINGCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.LEVELQUERYCmd:
                                newCommand = new DorbeMex.CLEVELQUERYCmd();
                                ((DorbeMex.CLEVELQUERYCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.LOADSTATCmd:
                                newCommand = new DorbeMex.CLOADSTATCmd();
                                ((DorbeMex.CLOADSTATCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.MCCFCmd:
                                newCommand = new DorbeMex.CMCCFCmd();
                                ((DorbeMex.CMCCFCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.MFGCmd:
                                newCommand = new DorbeMex.CMFGCmd();
                                ((DorbeMex.CMFGCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.MTCFCmd:
                                newCommand = new DorbeMex.CMTCFCmd();
                                ((DorbeMex.CMTCFCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.MTXCmd:
                                newCommand = new DorbeMex.CMTXCmd();
                                ((DorbeMex.CMTXCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.RAMPCmd:
                                newCommand = new DorbeMex.CRAMPCmd();
                                ((DorbeMex.CRAMPCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.RAMPINFORMATIONCmd:
                                newCommand = new DorbeMex.CRAMPINFORMATIONCmd();
                                ((DorbeMex.CRAMPINFORMATIONCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.RESETCmd:
                                newCommand = new DorbeMex.CRESETCmd();
                                ((DorbeMex.CRESETCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.SHUTDOWNCmd:
                                newCommand = new DorbeMex.CSHUTDOWNCmd();
                                ((DorbeMex.CSHUTDOWNCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            // Like FILTERCmd, the telnet type has no V1 command class. It yields
                            // failure with a null result.
                            case BrileNo.Constants.EPayloadType.TELNETCmd:
                                success = false; // This didn't exist in V1.
                                break;

                            // As with the other V1 cases, the object comes from DorbeMex even
                            // though the matched label comes from the BrileNo enum. The caller has
                            // to cast to DorbeMex.CUPLOADCmd, not the BrileNo class of the same
                            // name.
                            case BrileNo.Constants.EPayloadType.UPLOADCmd:
                                newCommand = new DorbeMex.CUPLOADCmd();
                                ((DorbeMex.CUPLOADCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.VBOXTABLECmd:
                                newCommand = new DorbeMex.CVBOXTABLECmd();
                                ((DorbeMex.CVBOXTABLECmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.VERSIONCmd:
                                newCommand = new DorbeMex.CVERSIONCmd();
                                ((DorbeMex.CVERSIONCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.WAITCmd:
                                newCommand = new DorbeMex.CWAITCmd();
                                ((DorbeMex.CWAITCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            // Any V1 code not listed above fails here, whether or not the enum has
                            // a member for it. A type added to the enum therefore does not convert
                            // until a case for it is added to this branch.
                            default:
                                success = false;
                                break;
                        }
                        // Without this break, C# would reject the fall-through into the version 2
                        // label. It ends the whole version 0 and 1 branch.
                        break;
                    // Version 2 packets use their own parser and the BrileNo command
                    // classes. Unlike V1, filter and telnet are supported here.
                    case 2:
                        // All three version branches build the same ObveBex.CommPacketStructure
                        // type. What differs between them is the enum used to read the code and
                        // the namespace of the constructed classes. Each branch needs its own
                        // local name, because C# scopes a variable declared in a switch section to
                        // the whole switch block.
                        ObveBex.CommPacketStructure commandStructureV2 = new ObveBex.CommPacketStructure();
                        // Only one version branch runs per call, so this parser is created, filled
                        // and read entirely within this call.
                        commandStructureV2.SetDataFromStream((byte[])oldCommand);
                        // Version 2 uses the same BrileNo enum as the V1 branch. A given numeric
                        // code therefore selects the same case label in both branches, but here it
                        // builds a BrileNo class instead of a DorbeMex one.
                        switch ((BrileNo.Constants.EPayloadType)commandStructureV2.CommandType)
                        {
                            // This branch lists the same 35 command types as the V1 branch, and
                            // every one of them constructs an object. No type in this list fails
                            // on purpose.
                            case BrileNo.Constants.EPayloadType.ADVCMDTUCmd:
                                newCommand = new BrileNo.CADVCMDTUCmd();
                                ((BrileNo.CADVCMDTUCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.AUTHENTICATIONCmd:
                                newCommand = new BrileNo.CAUTHENTICATIONCmd();
                                ((BrileNo.CAUTHENTICATIONCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.BCEPCmd:
                                newCommand = new BrileNo.CBCEPCmd();
                                ((BrileNo.CBCEPCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.BOXCmd:
                                newCommand = new BrileNo.CBOXCmd();
                                ((BrileNo.CBOXCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.BXCFCmd:
                                newCommand = new BrileNo.CBXCFCmd();
                                ((BrileNo.CBXCFCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.CLRMATRIXCmd:
                                newCommand = new BrileNo.CCLRMATRIXCmd();
                                ((BrileNo.CCLRMATRIXCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.DEFAULTCMDCmd:
                                newCommand = new BrileNo.CDEFAULTCMDCmd();
                                ((BrileNo.CDEFAULTCMDCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.DELFILECmd:
                                newCommand = new BrileNo.CDELFILECmd();
                                ((BrileNo.CDELFILECmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.DISCOVERYCmd:
                                newCommand = new BrileNo.CDISCOVERYCmd();
                                ((BrileNo.CDISCOVERYCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.DNLOADCmd:
                                newCommand = new BrileNo.CDNLOADCmd();
                                ((BrileNo.CDNLOADCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.EPCFCmd:
                                newCommand = new BrileNo.CEPCFCmd();
                                ((BrileNo.CEPCFCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.EPRCmd:
                                newCommand = new BrileNo.CEPRCmd();
                                ((BrileNo.CEPRCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.FACTORYDEFAULTCmd:
                                newCommand = new BrileNo.CFACTORYDEFAULTCmd();
                                ((BrileNo.CFACTORYDEFAULTCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            // This is the first branch where filter packets convert. The same
                            // filter code that yields null and false under version 0 or 1 yields a
                            // BrileNo.CFILTERCmd and true here.
                            case BrileNo.Constants.EPayloadType.FILTERCmd:
                                newCommand = new BrileNo.CFILTERCmd();
                                ((BrileNo.CFILTERCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.GPCmd:
                                newCommand = new BrileNo.CGPCmd();
                                ((BrileNo.CGPCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.GPIOATUCmd:
                                newCommand = new BrileNo.CGPIOATUCmd();
                                ((BrileNo.CGPIOATUCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.GPIOCmd:
                                newCommand = new BrileNo.CGPIOCmd();
                                ((BrileNo.CGPIOCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.GPIOICmd:
                                newCommand = new BrileNo.CGPIOICmd();
                                ((BrileNo.CGPIOICmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.HEARTBEATCmd:
                                newCommand = new BrileNo.CHEARTBEATCmd();
                                ((BrileNo.CHEARTBEATCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                                newCommand = new BrileNo.CINTERNALHANDLERPINGCmd();
                                ((BrileNo.CINTERNALHANDLERPINGCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.LEVELQUERYCmd:
                                newCommand = new BrileNo.CLEVELQUERYCmd();
                                ((BrileNo.CLEVELQUERYCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.LOADSTATCmd:
                                newCommand = new BrileNo.CLOADSTATCmd();
                                ((BrileNo.CLOADSTATCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.MCCFCmd:
                                newCommand = new BrileNo.CMCCFCmd();
                                ((BrileNo.CMCCFCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.MFGCmd:
                                newCommand = new BrileNo.CMFGCmd();
                                ((BrileNo.CMFGCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.MTCFCmd:
                                newCommand = new BrileNo.CMTCFCmd();
                                ((BrileNo.CMTCFCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.MTXCmd:
                                newCommand = new BrileNo.CMTXCmd();
                                ((BrileNo.CMTXCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.RAMPCmd:
                                newCommand = new BrileNo.CRAMPCmd();
                                ((BrileNo.CRAMPCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.RAMPINFORMATIONCmd:
                                newCommand = new BrileNo.CRAMPINFORMATIONCmd();
                                ((BrileNo.CRAMPINFORMATIONCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.RESETCmd:
                                newCommand = new BrileNo.CRESETCmd();
                                ((BrileNo.CRESETCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.SHUTDOWNCmd:
                                newCommand = new BrileNo.CSHUTDOWNCmd();
                                ((BrileNo.CSHUTDOWNCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            // Telnet packets likewise convert from version 2 on. The caller
                            // receives a BrileNo.CTELNETCmd and must cast to exactly that class.
                            case BrileNo.Constants.EPayloadType.TELNETCmd:
                                newCommand = new BrileNo.CTELNETCmd();
                                ((BrileNo.CTELNETCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.UPLOADCmd:
                                newCommand = new BrileNo.CUPLOADCmd();
                                ((BrileNo.CUPLOADCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.VBOXTABLECmd:
                                newCommand = new BrileNo.CVBOXTABLECmd();
                                ((BrileNo.CVBOXTABLECmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.VERSIONCmd:
                                newCommand = new BrileNo.CVERSIONCmd();
                                ((BrileNo.CVERSIONCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.WAITCmd:
                                newCommand = new BrileNo.CWAITCmd();
                                ((BrileNo.CWAITCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            // A V2 code outside the 35 listed types fails here with a null result.
                            // This matches the V1 default.
                            default:
                                success = false;
                                break;
                        }
                        // Ends the version 2 branch, so none of the version 3 code runs for a
                        // version 2 packet.
                        break;
                    // Version 3 uses its own parser, its own enum and the GardeLor command
                    // classes. None of the V2 types are shared here.
                    case 3:
                        // The parser class is the same as in the other branches. Only the enum and
                        // the command namespace below change for version 3.
                        ObveBex.CommPacketStructure commandStructureV3 = new ObveBex.CommPacketStructure();
                        commandStructureV3.SetDataFromStream((byte[])oldCommand);
                        // The code is read through GardeLor's own enum, so matching uses
                        // GardeLor's member values. Nothing in this method ties those numbers to
                        // the BrileNo values used for versions 0 to 2.
                        switch ((GardeLor.Constants.EPayloadType)commandStructureV3.CommandType)
                        {
                            // Each version 3 case builds a GardeLor class, so callers have to cast
                            // results from this branch to GardeLor types. A cast to the BrileNo
                            // class of the same name would fail.
                            case GardeLor.Constants.EPayloadType.ADVCMDTUCmd:
                                newCommand = new GardeLor.CADVCMDTUCmd();
                                ((GardeLor.CADVCMDTUCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.AUTHENTICATIONCmd:
                                newCommand = new GardeLor.CAUTHENTICATIONCmd();
                                ((GardeLor.CAUTHENTICATIONCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.BCEPCmd:
                                newCommand = new GardeLor.CBCEPCmd();
                                ((GardeLor.CBCEPCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.BOXCmd:
                                newCommand = new GardeLor.CBOXCmd();
                                ((GardeLor.CBOXCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.BXCFCmd:
                                newCommand = new GardeLor.CBXCFCmd();
                                ((GardeLor.CBXCFCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.CLRMATRIXCmd:
                                newCommand = new GardeLor.CCLRMATRIXCmd();
                                ((GardeLor.CCLRMATRIXCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.DEFAULTCMDCmd:
                                newCommand = new GardeLor.CDEFAULTCMDCmd();
                                ((GardeLor.CDEFAULTCMDCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.DELFILECmd:
                                newCommand = new GardeLor.CDELFILECmd();
                                ((GardeLor.CDELFILECmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.DISCOVERYCmd:
                                newCommand = new GardeLor.CDISCOVERYCmd();
                                ((GardeLor.CDISCOVERYCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.DNLOADCmd:
                                newCommand = new GardeLor.CDNLOADCmd();
                                ((GardeLor.CDNLOADCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.EPCFCmd:
                                newCommand = new GardeLor.CEPCFCmd();
                                ((GardeLor.CEPCFCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.EPRCmd:
                                newCommand = new GardeLor.CEPRCmd();
                                ((GardeLor.CEPRCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.FACTORYDEFAULTCmd:
                                newCommand = new GardeLor.CFACTORYDEFAULTCmd();
                                ((GardeLor.CFACTORYDEFAULTCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            // Version 3 keeps filter support, building GardeLor.CFILTERCmd from
                            // the payload in the same way as the other cases.
                            case GardeLor.Constants.EPayloadType.FILTERCmd:
                                newCommand = new GardeLor.CFILTERCmd();
                                ((GardeLor.CFILTERCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.GPCmd:
                                newCommand = new GardeLor.CGPCmd();
                                ((GardeLor.CGPCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.GPIOATUCmd:
                                newCommand = new GardeLor.CGPIOATUCmd();
                                ((GardeLor.CGPIOATUCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.GPIOCmd:
                                newCommand = new GardeLor.CGPIOCmd();
                                ((GardeLor.CGPIOCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.GPIOICmd:
                                newCommand = new GardeLor.CGPIOICmd();
                                ((GardeLor.CGPIOICmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.HEARTBEATCmd:
                                newCommand = new GardeLor.CHEARTBEATCmd();
                                ((GardeLor.CHEARTBEATCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                                newCommand = new GardeLor.CINTERNALHANDLERPINGCmd();
                                ((GardeLor.CINTERNALHANDLERPINGCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.LEVELQUERYCmd:
                                newCommand = new GardeLor.CLEVELQUERYCmd();
                                ((GardeLor.CLEVELQUERYCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.LOADSTATCmd:
                                newCommand = new GardeLor.CLOADSTATCmd();
                                ((GardeLor.CLOADSTATCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.MCCFCmd:
                                newCommand = new GardeLor.CMCCFCmd();
                                ((GardeLor.CMCCFCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.MFGCmd:
                                newCommand = new GardeLor.CMFGCmd();
                                ((GardeLor.CMFGCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.MTCFCmd:
                                newCommand = new GardeLor.CMTCFCmd();
                                ((GardeLor.CMTCFCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.MTXCmd:
                                newCommand = new GardeLor.CMTXCmd();
                                ((GardeLor.CMTXCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.RAMPCmd:
                                newCommand = new GardeLor.CRAMPCmd();
                                ((GardeLor.CRAMPCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.RAMPINFORMATIONCmd:
                                newCommand = new GardeLor.CRAMPINFORMATIONCmd();
                                ((GardeLor.CRAMPINFORMATIONCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.RESETCmd:
                                newCommand = new GardeLor.CRESETCmd();
                                ((GardeLor.CRESETCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.SHUTDOWNCmd:
                                newCommand = new GardeLor.CSHUTDOWNCmd();
                                ((GardeLor.CSHUTDOWNCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            // Version 3 keeps telnet support too, so all 35 listed GardeLor types
                            // produce an object.
                            case GardeLor.Constants.EPayloadType.TELNETCmd:
                                newCommand = new GardeLor.CTELNETCmd();
                                ((GardeLor.CTELNETCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.UPLOADCmd:
                                newCommand = new GardeLor.CUPLOADCmd();
                                ((GardeLor.CUPLOADCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.VBOXTABLECmd:
                                newCommand = new GardeLor.CVBOXTABLECmd();
                                ((GardeLor.CVBOXTABLECmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.VERSIONCmd:
                                newCommand = new GardeLor.CVERSIONCmd();
                                ((GardeLor.CVERSIONCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.WAITCmd:
                                newCommand = new GardeLor.CWAITCmd();
                                ((GardeLor.CWAITCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            // A V3 code with no case above fails with a null result, including any
                            // GardeLor enum member that is not listed here.
                            default:
                                success = false;
                                break;
                        }
                        // Ends the version 3 branch. Control goes straight to the return, because
                        // the catch only runs on an exception.
                        break;
                    // Versions outside 0 to 3 fail here before oldCommand is cast, so even an
                    // argument that is not a byte array gives false and null, not an exception.
                    default:
                        success = false;
                        break;
                }
            }
            catch
            {
                // The untyped catch swallows every exception and discards its details; only the
                // flag records that something went wrong. newCommand keeps whatever it held when
                // the exception was thrown: null if construction had not yet happened, or the new
                // object if the payload step threw.
                success = false;
            }
            // A caller sees three outcomes. An object with true means the conversion finished.
            // Null with false means an unknown version or type, a V1 filter or telnet packet, or
            // an exception before construction. An object with false means the payload step threw
            // after the object was built.
            return newCommand;
        }
    }
}
