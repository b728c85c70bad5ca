namespace FileUpConvert
{
    public class FileConverter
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
            // Starts as true and is only cleared by an unsupported version, an unknown or
            // unsupported command type, or any exception. Each path that builds a command leaves
            // it untouched.
            success = true;
            // Stays null when no case builds a command. Once assigned, it is not cleared again. An
            // exception thrown by SetEPACommandPayload therefore returns a constructed but
            // unfilled command with success false.
            object newCommand = null;
            // Every failure is turned into success = false instead of propagating to the caller.
            // This covers a non-byte[] oldCommand, a parse error in SetDataFromStream, and a
            // payload rejected by a command class. The exception itself is dropped, so the caller
            // cannot tell these causes apart.
            try
            {
                switch (version)
                {
                    // Versions 0 and 1 share one packet layout and one command set. Both fall
                    // through to the same parser.
                    case 0:
                    case 1:
                        // The V1 packet parser is paired with the V1 (unsuffixed) DorbeMex
                        // command classes below.
                        ObveBex.CommPacketStructure commandStructureV1 = new ObveBex.CommPacketStructure();
                        // The cast to byte[] throws InvalidCastException for any other type. That
                        // exception lands in the catch and only shows up as success = false.
                        commandStructureV1.SetDataFromStream((byte[])oldCommand);
                        // V1 command type codes are read through the V2 enum, not a V1 one. Each
                        // code must therefore mean the same command in both generations for the
                        // right V1 class to be chosen. Adding or renumbering V2 enum members
                        // changes how V1 packets are classified.
                        switch ((BrileNo.Constants.EPayloadType)commandStructureV1.CommandType)
                        {
                            // Each supported case follows the same two steps. It constructs the
                            // command of this generation, then loads it from the raw payload
                            // bytes. A new command type needs both steps, or the object comes back
                            // empty.
                            case BrileNo.Constants.EPayloadType.eptADVCMDTU:
                                newCommand = new DorbeMex.CADVCMDTUCmd();
                                ((DorbeMex.CADVCMDTUCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptAUTHENTICATE:
                                newCommand = new DorbeMex.CAUTHENTICATIONCmd();
                                ((DorbeMex.CAUTHENTICATIONCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptBCEP:
                                newCommand = new DorbeMex.CBCEPCmd();
                                ((DorbeMex.CBCEPCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptBOX:
                                newCommand = new DorbeMex.CBOXCmd();
                                ((DorbeMex.CBOXCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptBXCF:
                                newCommand = new DorbeMex.CBXCFCmd();
                                ((DorbeMex.CBXCFCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptCLEARMATRIX:
                                newCommand = new DorbeMex.CCLRMATRIXCmd();
                                ((DorbeMex.CCLRMATRIXCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptDEFAULTCOMMANDS:
                                newCommand = new DorbeMex.CDEFAULTCMDCmd();
                                ((DorbeMex.CDEFAULTCMDCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptDELETEFILE:
                                newCommand = new DorbeMex.CDELFILECmd();
                                ((DorbeMex.CDELFILECmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptDISCOVERY:
                                newCommand = new DorbeMex.CDISCOVERYCmd();
                                ((DorbeMex.CDISCOVERYCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptDNLOAD:
                                newCommand = new DorbeMex.CDNLOADCmd();
                                ((DorbeMex.CDNLOADCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptEPCF:
                                newCommand = new DorbeMex.CEPCFCmd();
                                ((DorbeMex.CEPCFCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptEPR:
                                newCommand = new DorbeMex.CEPRCmd();
                                ((DorbeMex.CEPRCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptFACTORY:
                                newCommand = new DorbeMex.CFACTORYDEFAULTCmd();
                                ((DorbeMex.CFACTORYDEFAULTCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            // A V1 packet carrying the filter type code is reported as a failure
                            // with a null result.
                            case BrileNo.Constants.EPayloadType.eptFILTER:
                                // No command object is built here, so newCommand stays null.
                                success = false; // This didn't exist in V1.
                                break;

                            case BrileNo.Constants.EPayloadType.eptGETPARAM:
                                newCommand = new DorbeMex.CGPCmd();
                                ((DorbeMex.CGPCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptGPIOATU:
                                newCommand = new DorbeMex.CGPIOATUCmd();
                                ((DorbeMex.CGPIOATUCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptGPIO:
                                newCommand = new DorbeMex.CGPIOCmd();
                                ((DorbeMex.CGPIOCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptGPIOI:
                                newCommand = new DorbeMex.CGPIOICmd();
                                ((DorbeMex.CGPIOICmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptHEARTBEAT:
                                newCommand = new DorbeMex.CHEARTBEATCmd();
                                ((DorbeMex.CHEARTBEATCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptINTERNALPING:
                                newCommand = new DorbeMex.CINTERNALHANDLERPINGCmd();
                                ((DorbeMex.CINTERNALHANDLERPINGCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptLEVELQUERY:
                                newCommand = new DorbeMex.CLEVELQUERYCmd();
                                ((DorbeMex.CLEVELQUERYCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptLOADSTATS:
                                newCommand = new DorbeMex.CLOADSTATCmd();
                                ((DorbeMex.CLOADSTATCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptMCCF:
                                newCommand = new DorbeMex.CMCCFCmd();
                                ((DorbeMex.CMCCFCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptMFGCMDS:
                                newCommand = new DorbeMex.CMFGCmd();
                                ((DorbeMex.CMFGCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptMTCF:
                                newCommand = new DorbeMex.CMTCFCmd();
                                ((DorbeMex.CMTCFCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptMTX:
                                newCommand = new DorbeMex.CMTXCmd();
                                ((DorbeMex.CMTXCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptRAMP:
                                newCommand = new DorbeMex.CRAMPCmd();
                                ((DorbeMex.CRAMPCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptRAMPINFORMATION:
                                newCommand = new DorbeMex.CRAMPINFORMATIONCmd();
                                ((DorbeMex.CRAMPINFORMATIONCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptRESET:
                                newCommand = new DorbeMex.CRESETCmd();
                                ((DorbeMex.CRESETCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptSHUTDOWN:
                                newCommand = new DorbeMex.CSHUTDOWNCmd();
                                ((DorbeMex.CSHUTDOWNCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            // Like eptFILTER, the telnet type has no V1 command class. It yields
                            // failure with a null result.
                            case BrileNo.Constants.EPayloadType.eptTELNET:
                                success = false; // This didn't exist in V1.
                                break;

                            case BrileNo.Constants.EPayloadType.eptUPLOAD:
                                newCommand = new DorbeMex.CUPLOADCmd();
                                ((DorbeMex.CUPLOADCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptVBOXTABLE:
                                newCommand = new DorbeMex.CVBOXTABLECmd();
                                ((DorbeMex.CVBOXTABLECmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptVERSION:
                                newCommand = new DorbeMex.CVERSIONCmd();
                                ((DorbeMex.CVERSIONCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptWAIT:
                                newCommand = new DorbeMex.CWAITCmd();
                                ((DorbeMex.CWAITCmd)newCommand).SetEPACommandPayload(commandStructureV1.PayloadData);
                                break;

                            // Any code not listed above, including V2 enum members added later,
                            // ends up here. The caller gets failure and null.
                            default:
                                success = false;
                                break;
                        }
                        // Leaves the version switch. Without this break, C# would reject the
                        // fall-through into case 2.
                        break;
                    // Version 2 packets use their own parser and the BrileNo command
                    // classes. Unlike V1, filter and telnet are supported here.
                    case 2:
                        // The V2 packet layout has its own parser. The V1 parser is not reused for
                        // it.
                        MeldaVik.CommPacketStructure commandStructureV2 = new MeldaVik.CommPacketStructure();
                        commandStructureV2.SetDataFromStream((byte[])oldCommand);
                        // Here the enum and the command classes come from the same generation, so
                        // a type code maps directly to its V2 class.
                        switch ((BrileNo.Constants.EPayloadType)commandStructureV2.CommandType)
                        {
                            case BrileNo.Constants.EPayloadType.eptADVCMDTU:
                                newCommand = new BrileNo.CADVCMDTUCmd();
                                ((BrileNo.CADVCMDTUCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptAUTHENTICATE:
                                newCommand = new BrileNo.CAUTHENTICATIONCmd();
                                ((BrileNo.CAUTHENTICATIONCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptBCEP:
                                newCommand = new BrileNo.CBCEPCmd();
                                ((BrileNo.CBCEPCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptBOX:
                                newCommand = new BrileNo.CBOXCmd();
                                ((BrileNo.CBOXCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptBXCF:
                                newCommand = new BrileNo.CBXCFCmd();
                                ((BrileNo.CBXCFCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptCLEARMATRIX:
                                newCommand = new BrileNo.CCLRMATRIXCmd();
                                ((BrileNo.CCLRMATRIXCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptDEFAULTCOMMANDS:
                                newCommand = new BrileNo.CDEFAULTCMDCmd();
                                ((BrileNo.CDEFAULTCMDCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptDELETEFILE:
                                newCommand = new BrileNo.CDELFILECmd();
                                ((BrileNo.CDELFILECmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptDISCOVERY:
                                newCommand = new BrileNo.CDISCOVERYCmd();
                                ((BrileNo.CDISCOVERYCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptDNLOAD:
                                newCommand = new BrileNo.CDNLOADCmd();
                                ((BrileNo.CDNLOADCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptEPCF:
                                newCommand = new BrileNo.CEPCFCmd();
                                ((BrileNo.CEPCFCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptEPR:
                                newCommand = new BrileNo.CEPRCmd();
                                ((BrileNo.CEPRCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptFACTORY:
                                newCommand = new BrileNo.CFACTORYDEFAULTCmd();
                                ((BrileNo.CFACTORYDEFAULTCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            // Supported from version 2 onward. The V1 branch rejects this type
                            // code.
                            case BrileNo.Constants.EPayloadType.eptFILTER:
                                newCommand = new BrileNo.CFILTERCmd();
                                ((BrileNo.CFILTERCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptGETPARAM:
                                newCommand = new BrileNo.CGPCmd();
                                ((BrileNo.CGPCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptGPIOATU:
                                newCommand = new BrileNo.CGPIOATUCmd();
                                ((BrileNo.CGPIOATUCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptGPIO:
                                newCommand = new BrileNo.CGPIOCmd();
                                ((BrileNo.CGPIOCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptGPIOI:
                                newCommand = new BrileNo.CGPIOICmd();
                                ((BrileNo.CGPIOICmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptHEARTBEAT:
                                newCommand = new BrileNo.CHEARTBEATCmd();
                                ((BrileNo.CHEARTBEATCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptINTERNALPING:
                                newCommand = new BrileNo.CINTERNALHANDLERPINGCmd();
                                ((BrileNo.CINTERNALHANDLERPINGCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptLEVELQUERY:
                                newCommand = new BrileNo.CLEVELQUERYCmd();
                                ((BrileNo.CLEVELQUERYCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptLOADSTATS:
                                newCommand = new BrileNo.CLOADSTATCmd();
                                ((BrileNo.CLOADSTATCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptMCCF:
                                newCommand = new BrileNo.CMCCFCmd();
                                ((BrileNo.CMCCFCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptMFGCMDS:
                                newCommand = new BrileNo.CMFGCmd();
                                ((BrileNo.CMFGCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptMTCF:
                                newCommand = new BrileNo.CMTCFCmd();
                                ((BrileNo.CMTCFCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptMTX:
                                newCommand = new BrileNo.CMTXCmd();
                                ((BrileNo.CMTXCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptRAMP:
                                newCommand = new BrileNo.CRAMPCmd();
                                ((BrileNo.CRAMPCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptRAMPINFORMATION:
                                newCommand = new BrileNo.CRAMPINFORMATIONCmd();
                                ((BrileNo.CRAMPINFORMATIONCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptRESET:
                                newCommand = new BrileNo.CRESETCmd();
                                ((BrileNo.CRESETCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptSHUTDOWN:
                                newCommand = new BrileNo.CSHUTDOWNCmd();
                                ((BrileNo.CSHUTDOWNCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            // Supported from version 2 onward. The V1 branch rejects this type
                            // code.
                            case BrileNo.Constants.EPayloadType.eptTELNET:
                                newCommand = new BrileNo.CTELNETCmd();
                                ((BrileNo.CTELNETCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptUPLOAD:
                                newCommand = new BrileNo.CUPLOADCmd();
                                ((BrileNo.CUPLOADCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptVBOXTABLE:
                                newCommand = new BrileNo.CVBOXTABLECmd();
                                ((BrileNo.CVBOXTABLECmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptVERSION:
                                newCommand = new BrileNo.CVERSIONCmd();
                                ((BrileNo.CVERSIONCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            case BrileNo.Constants.EPayloadType.eptWAIT:
                                newCommand = new BrileNo.CWAITCmd();
                                ((BrileNo.CWAITCmd)newCommand).SetEPACommandPayload(commandStructureV2.PayloadData);
                                break;

                            // A type code outside the V2 enum's listed members is reported as
                            // failure with a null result.
                            default:
                                success = false;
                                break;
                        }
                        break;
                    // Version 3 uses its own parser, its own enum and the GardeLor command
                    // classes. None of the V2 types are shared here.
                    case 3:
                        QuaneTia.CommPacketStructure commandStructureV3 = new QuaneTia.CommPacketStructure();
                        commandStructureV3.SetDataFromStream((byte[])oldCommand);
                        // The type code is read through the V3 enum. V3 numbering is therefore
                        // independent of the values used to classify V1 and V2 packets.
                        switch ((GardeLor.Constants.EPayloadType)commandStructureV3.CommandType)
                        {
                            case GardeLor.Constants.EPayloadType.eptADVCMDTU:
                                newCommand = new GardeLor.CADVCMDTUCmd();
                                ((GardeLor.CADVCMDTUCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptAUTHENTICATE:
                                newCommand = new GardeLor.CAUTHENTICATIONCmd();
                                ((GardeLor.CAUTHENTICATIONCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptBCEP:
                                newCommand = new GardeLor.CBCEPCmd();
                                ((GardeLor.CBCEPCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptBOX:
                                newCommand = new GardeLor.CBOXCmd();
                                ((GardeLor.CBOXCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptBXCF:
                                newCommand = new GardeLor.CBXCFCmd();
                                ((GardeLor.CBXCFCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptCLEARMATRIX:
                                newCommand = new GardeLor.CCLRMATRIXCmd();
                                ((GardeLor.CCLRMATRIXCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptDEFAULTCOMMANDS:
                                newCommand = new GardeLor.CDEFAULTCMDCmd();
                                ((GardeLor.CDEFAULTCMDCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptDELETEFILE:
                                newCommand = new GardeLor.CDELFILECmd();
                                ((GardeLor.CDELFILECmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptDISCOVERY:
                                newCommand = new GardeLor.CDISCOVERYCmd();
                                ((GardeLor.CDISCOVERYCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptDNLOAD:
                                newCommand = new GardeLor.CDNLOADCmd();
                                ((GardeLor.CDNLOADCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptEPCF:
                                newCommand = new GardeLor.CEPCFCmd();
                                ((GardeLor.CEPCFCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptEPR:
                                newCommand = new GardeLor.CEPRCmd();
                                ((GardeLor.CEPRCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptFACTORY:
                                newCommand = new GardeLor.CFACTORYDEFAULTCmd();
                                ((GardeLor.CFACTORYDEFAULTCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptFILTER:
                                newCommand = new GardeLor.CFILTERCmd();
                                ((GardeLor.CFILTERCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptGETPARAM:
                                newCommand = new GardeLor.CGPCmd();
                                ((GardeLor.CGPCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptGPIOATU:
                                newCommand = new GardeLor.CGPIOATUCmd();
                                ((GardeLor.CGPIOATUCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptGPIO:
                                newCommand = new GardeLor.CGPIOCmd();
                                ((GardeLor.CGPIOCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptGPIOI:
                                newCommand = new GardeLor.CGPIOICmd();
                                ((GardeLor.CGPIOICmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptHEARTBEAT:
                                newCommand = new GardeLor.CHEARTBEATCmd();
                                ((GardeLor.CHEARTBEATCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptINTERNALPING:
                                newCommand = new GardeLor.CINTERNALHANDLERPINGCmd();
                                ((GardeLor.CINTERNALHANDLERPINGCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptLEVELQUERY:
                                newCommand = new GardeLor.CLEVELQUERYCmd();
                                ((GardeLor.CLEVELQUERYCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptLOADSTATS:
                                newCommand = new GardeLor.CLOADSTATCmd();
                                ((GardeLor.CLOADSTATCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptMCCF:
                                newCommand = new GardeLor.CMCCFCmd();
                                ((GardeLor.CMCCFCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptMFGCMDS:
                                newCommand = new GardeLor.CMFGCmd();
                                ((GardeLor.CMFGCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptMTCF:
                                newCommand = new GardeLor.CMTCFCmd();
                                ((GardeLor.CMTCFCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptMTX:
                                newCommand = new GardeLor.CMTXCmd();
                                ((GardeLor.CMTXCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptRAMP:
                                newCommand = new GardeLor.CRAMPCmd();
                                ((GardeLor.CRAMPCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptRAMPINFORMATION:
                                newCommand = new GardeLor.CRAMPINFORMATIONCmd();
                                ((GardeLor.CRAMPINFORMATIONCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptRESET:
                                newCommand = new GardeLor.CRESETCmd();
                                ((GardeLor.CRESETCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptSHUTDOWN:
                                newCommand = new GardeLor.CSHUTDOWNCmd();
                                ((GardeLor.CSHUTDOWNCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptTELNET:
                                newCommand = new GardeLor.CTELNETCmd();
                                ((GardeLor.CTELNETCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptUPLOAD:
                                newCommand = new GardeLor.CUPLOADCmd();
                                ((GardeLor.CUPLOADCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptVBOXTABLE:
                                newCommand = new GardeLor.CVBOXTABLECmd();
                                ((GardeLor.CVBOXTABLECmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptVERSION:
                                newCommand = new GardeLor.CVERSIONCmd();
                                ((GardeLor.CVERSIONCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            case GardeLor.Constants.EPayloadType.eptWAIT:
                                newCommand = new GardeLor.CWAITCmd();
                                ((GardeLor.CWAITCmd)newCommand).SetEPACommandPayload(commandStructureV3.PayloadData);
                                break;

                            // A type code outside the V3 enum's listed members is reported as
                            // failure with a null result.
                            default:
                                success = false;
                                break;
                        }
                        break;
                    // Any version other than 0 to 3, including negative values, is rejected
                    // without touching oldCommand. The result is null with success false.
                    default:
                        success = false;
                        break;
                }
            }
            catch
            {
                // newCommand is not reset here. If the failure came after construction, the partly
                // set up object is still returned.
                success = false;
            }
            // Reached on every path, including after the catch. The value is null unless a case
            // got as far as constructing a command.
            return newCommand;
        }
    }
}
