/*
 * Converts EPA command payloads in both directions between per-version command classes and packet
 * structures, and picks the class from the payload type. GetEPAPacketStructureFromNewClass takes a
 * command object and a protocol version from 0 to 3. It casts the object to the matching class in
 * DorbeMex (versions 0 and 1), BrileNo (2) or GardeLor (3) and returns that object's GetPacketData
 * result. GetEPAV1ClassFromV1Packet goes the other way for V1 only: it builds an empty DorbeMex
 * command and fills it from a packet cast to the nested SPacket of the C1Packet alias declared
 * here. Both methods return object, leave it null when nothing was built, and report through a ref
 * bool; the first method only ever clears that bool, so its caller has to set it to true
 * beforehand.
 */
using C1Packet = RmrProtocol.C1Packet;
using System;

namespace FileUpConvert
{
    public partial class FileConverter
    {
        /// <summary>
        /// Convert new class structure to a packet structure
        /// </summary>
        private object GetEPAPacketStructureFromNewClass(
            object newClass,
            GardeLor.Constants.EPayloadType payloadType,
            ref bool success,
            UInt16 version)
        {
            // packet starts null and is returned unchanged whenever no branch assigns it. That
            // happens for an unknown payload type, an unknown version, or FILTERCmd and TELNETCmd
            // at versions 0 and 1. A null result alone therefore does not mean failure; callers
            // have to read success as well.
            object packet = null;
            // The outer switch picks the command kind, and each case holds an inner switch on
            // version that picks which namespace's class newClass is cast to. Nothing checks
            // newClass before the cast, so payload type, version and the object's runtime type
            // must agree. If they don't, the cast throws InvalidCastException rather than setting
            // success to false.
            switch (payloadType)
            {
                case GardeLor.Constants.EPayloadType.ADVCMDTUCmd:
                    // Versions 0 and 1 share the classes in DorbeMex. Version 2 uses
                    // BrileNo and version 3 uses GardeLor. Any other UInt16 value,
                    // for example 4 or 65535, reports failure.
                    switch (version)
                    {
                        case 0:
                        case 1:
                            // The cast result is used only for this one call. GetPacketData's
                            // return value is handed back as object, so a caller has to remember
                            // which version it asked for before casting the packet back to a
                            // concrete structure.
                            packet = ((DorbeMex.CADVCMDTUCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CADVCMDTUCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CADVCMDTUCmd)newClass).GetPacketData();
                            break;
                        default:
                            // This is the only kind of write to success in this method: it is
                            // cleared on an unsupported version and never set to true. A
                            // successful conversion therefore leaves success at whatever value the
                            // caller passed in.
                            success = false;
                            break;
                    }
                    break;
                // Example: AUTHENTICATIONCmd with version 2 expects newClass to be a
                // BrileNo.CAUTHENTICATIONCmd. Passing the DorbeMex class of the same name throws
                // InvalidCastException at the cast, so a mismatch ends in an exception, not in
                // success being cleared.
                case GardeLor.Constants.EPayloadType.AUTHENTICATIONCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CAUTHENTICATIONCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CAUTHENTICATIONCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CAUTHENTICATIONCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                // BCEPCmd uses the same 0 and 1, 2, 3 mapping. Version 3 casts to
                // GardeLor.CBCEPCmd, in the same namespace that holds the EPayloadType enum used
                // by the outer switch.
                case GardeLor.Constants.EPayloadType.BCEPCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CBCEPCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CBCEPCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CBCEPCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                // For BOXCmd at version 0 the DorbeMex class is used exactly as for version 1.
                // Case 0 has no body and shares the statements of case 1, which C# allows only
                // because the label carries no statements of its own.
                case GardeLor.Constants.EPayloadType.BOXCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CBOXCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CBOXCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CBOXCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                case GardeLor.Constants.EPayloadType.BXCFCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CBXCFCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CBXCFCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CBXCFCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    // Each inner switch ends with its own break, and the outer case then needs
                    // this second break. C# forbids falling from one payload case into the next,
                    // so removing either break fails to compile.
                    break;
                // Example trace: payloadType CLRMATRIXCmd, version 2, newClass a
                // BrileNo.CCLRMATRIXCmd. The outer switch lands here, the inner switch takes case
                // 2, packet becomes that object's GetPacketData result, and success keeps its
                // incoming value.
                case GardeLor.Constants.EPayloadType.CLRMATRIXCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CCLRMATRIXCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CCLRMATRIXCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CCLRMATRIXCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                // A new protocol version needs a case in every inner switch like this one. Without
                // it, the new number reaches the inner default and that command reports failure
                // for it.
                case GardeLor.Constants.EPayloadType.DEFAULTCMDCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CDEFAULTCMDCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CDEFAULTCMDCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CDEFAULTCMDCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                // Version 3 casts to GardeLor.CDELFILECmd. A GardeLor object handed over with
                // version 0 or 1 is instead cast to DorbeMex.CDELFILECmd, which throws
                // InvalidCastException unless the object derives from that class.
                case GardeLor.Constants.EPayloadType.DELFILECmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CDELFILECmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CDELFILECmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CDELFILECmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                // Example trace: DISCOVERYCmd with version 0 and a DorbeMex.CDISCOVERYCmd object
                // takes the shared 0 and 1 branch and returns that object's packet data, leaving
                // success as passed.
                case GardeLor.Constants.EPayloadType.DISCOVERYCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CDISCOVERYCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CDISCOVERYCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CDISCOVERYCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                case GardeLor.Constants.EPayloadType.DNLOADCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CDNLOADCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CDNLOADCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CDNLOADCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                case GardeLor.Constants.EPayloadType.EPCFCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CEPCFCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CEPCFCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CEPCFCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                // The enum value alone picks the branch. EPCmd paired with a CEPRCmd or CEPCFCmd
                // object therefore throws at the cast, even though all three commands have classes
                // in every namespace.
                case GardeLor.Constants.EPayloadType.EPCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CEPCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CEPCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CEPCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                case GardeLor.Constants.EPayloadType.EPRCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CEPRCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CEPRCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CEPRCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                case GardeLor.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CFACTORYDEFAULTCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CFACTORYDEFAULTCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CFACTORYDEFAULTCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                // FILTERCmd and, further down, TELNETCmd are the only payload types in this method
                // whose versions 0 and 1 call no DorbeMex class.
                case GardeLor.Constants.EPayloadType.FILTERCmd:
                    switch (version)
                    {
                        // This branch leaves packet null and does not touch success, unlike the
                        // default case, which clears it. Example: FILTERCmd with version 1 and
                        // success passed in as true returns null with success still true, so the
                        // null return is the only sign that no packet was built.
                        case 0:
                        case 1:
                            break;
                        case 2:
                            packet = ((BrileNo.CFILTERCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CFILTERCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                case GardeLor.Constants.EPayloadType.GPCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CGPCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CGPCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CGPCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                // GPCmd, GPIOATUCmd, GPIOCmd and GPIOICmd each have their own class in all three
                // namespaces. The cast uses the class whose name matches the enum value, so these
                // four cannot be swapped for one another.
                case GardeLor.Constants.EPayloadType.GPIOATUCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CGPIOATUCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CGPIOATUCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CGPIOATUCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                case GardeLor.Constants.EPayloadType.GPIOCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CGPIOCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CGPIOCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CGPIOCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                case GardeLor.Constants.EPayloadType.GPIOICmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CGPIOICmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CGPIOICmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CGPIOICmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                case GardeLor.Constants.EPayloadType.HEARTBEATCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CHEARTBEATCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CHEARTBEATCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CHEARTBEATCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                case GardeLor.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CINTERNALHANDLERPINGCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CINTERNALHANDLERPINGCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CINTERNALHANDLERPINGCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                // Example trace: LEVELQUERYCmd with version 3 casts to GardeLor.CLEVELQUERYCmd.
                // The same object passed with version 2 would be cast to BrileNo.CLEVELQUERYCmd
                // and throw unless it derives from that class.
                case GardeLor.Constants.EPayloadType.LEVELQUERYCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CLEVELQUERYCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CLEVELQUERYCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CLEVELQUERYCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                case GardeLor.Constants.EPayloadType.LOADSTATCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CLOADSTATCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CLOADSTATCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CLOADSTATCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                // MCCFCmd has a case here but MTCFCmd does not. MTCFCmd therefore reaches the
                // outer default and clears success for every version, while
                // GetEPAV1ClassFromV1Packet below does build a DorbeMex.CMTCFCmd.
                case GardeLor.Constants.EPayloadType.MCCFCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CMCCFCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CMCCFCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CMCCFCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                case GardeLor.Constants.EPayloadType.MFGCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CMFGCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CMFGCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CMFGCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                case GardeLor.Constants.EPayloadType.MTXCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CMTXCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CMTXCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CMTXCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                case GardeLor.Constants.EPayloadType.RAMPCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CRAMPCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CRAMPCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CRAMPCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                case GardeLor.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CRAMPINFORMATIONCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CRAMPINFORMATIONCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CRAMPINFORMATIONCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                case GardeLor.Constants.EPayloadType.RESETCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CRESETCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CRESETCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CRESETCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                // Example trace: SHUTDOWNCmd with version 3 and a GardeLor.CSHUTDOWNCmd object
                // returns its packet data. The same call with version 4 leaves packet null and
                // sets success to false.
                case GardeLor.Constants.EPayloadType.SHUTDOWNCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CSHUTDOWNCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CSHUTDOWNCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CSHUTDOWNCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                // TELNETCmd has the same empty versions 0 and 1 as FILTERCmd: version 0 returns
                // null and leaves success as passed. Versions 2 and 3 cast to BrileNo.CTELNETCmd
                // and GardeLor.CTELNETCmd.
                case GardeLor.Constants.EPayloadType.TELNETCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            break;
                        case 2:
                            packet = ((BrileNo.CTELNETCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CTELNETCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                case GardeLor.Constants.EPayloadType.UPLOADCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CUPLOADCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CUPLOADCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CUPLOADCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                case GardeLor.Constants.EPayloadType.VBOXTABLECmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CVBOXTABLECmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CVBOXTABLECmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CVBOXTABLECmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                case GardeLor.Constants.EPayloadType.VERSIONCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CVERSIONCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CVERSIONCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CVERSIONCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                // This is the last payload case. Apart from FILTERCmd and TELNETCmd, every inner
                // switch above has the same shape, so a change to the version mapping has to be
                // repeated in each of them.
                case GardeLor.Constants.EPayloadType.WAITCmd:
                    switch (version)
                    {
                        case 0:
                        case 1:
                            packet = ((DorbeMex.CWAITCmd)newClass).GetPacketData();
                            break;
                        case 2:
                            packet = ((BrileNo.CWAITCmd)newClass).GetPacketData();
                            break;
                        case 3:
                            packet = ((GardeLor.CWAITCmd)newClass).GetPacketData();
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                // Any payload type without a case of its own lands here, which clears success and
                // returns null. The version is never looked at on this path, so an unhandled type
                // fails for versions 0 to 3 alike.
                default:
                    success = false;
                    break;
            }
            // packet is null after a failure or after an empty FILTERCmd or TELNETCmd branch.
            // Otherwise it holds whatever the selected class's GetPacketData produced.
            return packet;
        }

        /// <summary>
        /// Convert V1 packet to v1 new C# class.
        /// </summary>
        private object GetEPAV1ClassFromV1Packet(
            object packet,
            GardeLor.Constants.EPayloadType payloadType,
            ref bool success)
        {
            // newClass stays null for FILTERCmd, TELNETCmd and any payload type without a case. A
            // null return therefore does not by itself show failure; only the default case clears
            // success.
            object newClass = null;
            // Only the V1 classes from DorbeMex are built here, and every packet is cast to
            // DorbeMex.C1Packet.SPacket. A packet of any other type throws at the cast instead
            // of reporting failure.
            switch (payloadType)
            {
                // Each case first creates the empty DorbeMex command and then fills it. The new
                // object is kept in newClass and returned even if filling reports false, so
                // callers should read success before trusting its fields.
                case GardeLor.Constants.EPayloadType.ADVCMDTUCmd:
                    newClass = new DorbeMex.CADVCMDTUCmd();
                    // success is replaced by SetPacketData's bool result rather than combined with
                    // the value passed in. A false left over from an earlier step becomes true
                    // here if the fill succeeds.
                    success = ((DorbeMex.CADVCMDTUCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.AUTHENTICATIONCmd:
                    newClass = new DorbeMex.CAUTHENTICATIONCmd();
                    success = ((DorbeMex.CAUTHENTICATIONCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                // Like every case in this method, BCEPCmd takes no version argument and always
                // uses the DorbeMex class. That is the class GetEPAPacketStructureFromNewClass
                // expects at versions 0 and 1, so an object built here can go back there with
                // version 0 or 1.
                case GardeLor.Constants.EPayloadType.BCEPCmd:
                    newClass = new DorbeMex.CBCEPCmd();
                    success = ((DorbeMex.CBCEPCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.BOXCmd:
                    newClass = new DorbeMex.CBOXCmd();
                    ((DorbeMex.CBOXCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.BXCFCmd:
                    newClass = new DorbeMex.CBXCFCmd();
                    success = ((DorbeMex.CBXCFCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.CLRMATRIXCmd:
                    newClass = new DorbeMex.CCLRMATRIXCmd();
                    success = ((DorbeMex.CCLRMATRIXCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.DEFAULTCMDCmd:
                    newClass = new DorbeMex.CDEFAULTCMDCmd();
                    success = ((DorbeMex.CDEFAULTCMDCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.DELFILECmd:
                    newClass = new DorbeMex.CDELFILECmd();
                    success = ((DorbeMex.CDELFILECmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                // Example trace: DISCOVERYCmd with a C1Packet.SPacket creates a
                // DorbeMex.CDISCOVERYCmd. If SetPacketData returns true, the method returns that
                // object with success true.
                case GardeLor.Constants.EPayloadType.DISCOVERYCmd:
                    newClass = new DorbeMex.CDISCOVERYCmd();
                    success = ((DorbeMex.CDISCOVERYCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.DNLOADCmd:
                    newClass = new DorbeMex.CDNLOADCmd();
                    success = ((DorbeMex.CDNLOADCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.EPCFCmd:
                    newClass = new DorbeMex.CEPCFCmd();
                    success = ((DorbeMex.CEPCFCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                // The cast to C1Packet.SPacket runs after the new object is created but before
                // SetPacketData is called. An InvalidCastException here leaves nothing returned
                // and success untouched, because the assignment never completes.
                case GardeLor.Constants.EPayloadType.EPCmd:
                    newClass = new DorbeMex.CEPCmd();
                    success = ((DorbeMex.CEPCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.EPRCmd:
                    newClass = new DorbeMex.CEPRCmd();
                    success = ((DorbeMex.CEPRCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    newClass = new DorbeMex.CFACTORYDEFAULTCmd();
                    success = ((DorbeMex.CFACTORYDEFAULTCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.GPCmd:
                    newClass = new DorbeMex.CGPCmd();
                    success = ((DorbeMex.CGPCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.GPIOATUCmd:
                    newClass = new DorbeMex.CGPIOATUCmd();
                    success = ((DorbeMex.CGPIOATUCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.GPIOCmd:
                    newClass = new DorbeMex.CGPIOCmd();
                    success = ((DorbeMex.CGPIOCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.GPIOICmd:
                    newClass = new DorbeMex.CGPIOICmd();
                    success = ((DorbeMex.CGPIOICmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.HEARTBEATCmd:
                    newClass = new DorbeMex.CHEARTBEATCmd();
                    success = ((DorbeMex.CHEARTBEATCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    newClass = new DorbeMex.CINTERNALHANDLERPINGCmd();
                    success = ((DorbeMex.CINTERNALHANDLERPINGCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.LEVELQUERYCmd:
                    newClass = new DorbeMex.CLEVELQUERYCmd();
                    success = ((DorbeMex.CLEVELQUERYCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.LOADSTATCmd:
                    newClass = new DorbeMex.CLOADSTATCmd();
                    success = ((DorbeMex.CLOADSTATCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.MCCFCmd:
                    newClass = new DorbeMex.CMCCFCmd();
                    success = ((DorbeMex.CMCCFCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.MFGCmd:
                    newClass = new DorbeMex.CMFGCmd();
                    success = ((DorbeMex.CMFGCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                // MTCFCmd has a case only in this method. GetEPAPacketStructureFromNewClass has
                // none for it and clears success, so a CMTCFCmd built here cannot be turned back
                // into a packet through that method.
                case GardeLor.Constants.EPayloadType.MTCFCmd:
                    newClass = new DorbeMex.CMTCFCmd();
                    success = ((DorbeMex.CMTCFCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.MTXCmd:
                    newClass = new DorbeMex.CMTXCmd();
                    success = ((DorbeMex.CMTXCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.RAMPCmd:
                    newClass = new DorbeMex.CRAMPCmd();
                    success = ((DorbeMex.CRAMPCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    newClass = new DorbeMex.CRAMPINFORMATIONCmd();
                    success = ((DorbeMex.CRAMPINFORMATIONCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.RESETCmd:
                    newClass = new DorbeMex.CRESETCmd();
                    success = ((DorbeMex.CRESETCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.SHUTDOWNCmd:
                    newClass = new DorbeMex.CSHUTDOWNCmd();
                    success = ((DorbeMex.CSHUTDOWNCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.UPLOADCmd:
                    newClass = new DorbeMex.CUPLOADCmd();
                    success = ((DorbeMex.CUPLOADCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.VBOXTABLECmd:
                    newClass = new DorbeMex.CVBOXTABLECmd();
                    success = ((DorbeMex.CVBOXTABLECmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.VERSIONCmd:
                    newClass = new DorbeMex.CVERSIONCmd();
                    success = ((DorbeMex.CVERSIONCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case GardeLor.Constants.EPayloadType.WAITCmd:
                    newClass = new DorbeMex.CWAITCmd();
                    success = ((DorbeMex.CWAITCmd)newClass).SetPacketData((C1Packet.SPacket)packet);
                    break;
                // FILTERCmd and TELNETCmd get no DorbeMex class, matching the empty version 0 and
                // 1 branches above. The method returns null and success keeps its incoming value,
                // while the default case below sets it to false.
                case GardeLor.Constants.EPayloadType.FILTERCmd:
                case GardeLor.Constants.EPayloadType.TELNETCmd:
                    break;
                // Any payload type not named above clears success and returns null, without
                // touching the packet.
                default:
                    success = false;
                    break;
            }
            // The filled DorbeMex object is returned as object, so the caller has to cast it back
            // to the class that matches payloadType before using it.
            return newClass;
        }
    }
}
