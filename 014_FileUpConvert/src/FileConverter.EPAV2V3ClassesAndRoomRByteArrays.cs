/*
 * Maps between parsed packets, raw bytes and typed command objects for two command families. Two
 * factories take a packet held as a C1Packet.SPacket and, keyed on an EPayloadType, build a
 * version 2 or version 3 command object and load it with SetPacketData. A header reader pulls a
 * revision and a command type out of a byte array, which is the kind of version and type those
 * switches select on. In the other direction, IxteLix command objects are turned back into packet
 * or payload bytes, and packets or payloads are routed by version number to per-version Room R
 * builders. Each method returns its result as object, yields null when nothing matches, and
 * reports failure through a ref bool success, so callers must cast the result and check success
 * together.
 */
using C1Packet = RmrProtocol.C1Packet;
using System;
using BrileNo;
using Constants = GardeLor.Constants;


namespace FileUpConvert
{
    public partial class FileConverter
    {
        /// <summary>
        /// Builds the version 2 command object for payloadType from a packet that must be a
        /// C1Packet.SPacket; a packet of any other runtime type makes the cast inside the matched
        /// case throw InvalidCastException instead of returning false. The class names here are
        /// unqualified and resolve through the file's usings, which is what separates this factory
        /// from the version 3 one below. Unlisted types give null with success false; otherwise the
        /// new object, already loaded, comes back for the caller to cast to its concrete type.
        /// </summary>
        private object GetEPAV2ClassFromV2Packet(object packet, Constants.EPayloadType payloadType, ref bool success)
        {
            // Use the payloadType to create the corresponding class object.
            object epaV2Class = null;
            // The switch uses the shared GardeLor Constants.EPayloadType, the same enum the
            // version 3 factory switches on, so one payload type value names the matching command
            // in either version.
            switch (payloadType)
            {
                // Most cases follow one shape: create the empty command, hand it the packet
                // through SetPacketData, and store that call's bool in success. When SetPacketData
                // returns false the object is still returned, so callers must check success before
                // using it.
                case Constants.EPayloadType.ADVCMDTUCmd:
                    // The object is created before its data is set, so epaV2Class is non-null from
                    // here on even if SetPacketData then fails.
                    epaV2Class = new CADVCMDTUCmd();
                    // The cast to C1Packet.SPacket is repeated in each case rather than done once
                    // before the switch, so an unlisted payloadType never touches the packet and
                    // cannot fail on the packet's type.
                    success = ((CADVCMDTUCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.AUTHENTICATIONCmd:
                    epaV2Class = new CAUTHENTICATIONCmd();
                    success = ((CAUTHENTICATIONCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.BCEPCmd:
                    epaV2Class = new CBCEPCmd();
                    success = ((CBCEPCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.BOXCmd:
                    epaV2Class = new CBOXCmd();
                    ((CBOXCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.BXCFCmd:
                    epaV2Class = new CBXCFCmd();
                    success = ((CBXCFCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.CLRMATRIXCmd:
                    epaV2Class = new CCLRMATRIXCmd();
                    success = ((CCLRMATRIXCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.DEFAULTCMDCmd:
                    epaV2Class = new CDEFAULTCMDCmd();
                    success = ((CDEFAULTCMDCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.DELFILECmd:
                    epaV2Class = new CDELFILECmd();
                    success = ((CDELFILECmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.DISCOVERYCmd:
                    epaV2Class = new CDISCOVERYCmd();
                    success = ((CDISCOVERYCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.DNLOADCmd:
                    epaV2Class = new CDNLOADCmd();
                    success = ((CDNLOADCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.EPCFCmd:
                    epaV2Class = new CEPCFCmd();
                    success = ((CEPCFCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.EPCmd:
                    epaV2Class = new CEPCmd();
                    success = ((CEPCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.EPRCmd:
                    epaV2Class = new CEPRCmd();
                    success = ((CEPRCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.FACTORYDEFAULTCmd:
                    epaV2Class = new CFACTORYDEFAULTCmd();
                    success = ((CFACTORYDEFAULTCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.FILTERCmd:
                    epaV2Class = new CFILTERCmd();
                    success = ((CFILTERCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.GPCmd:
                    epaV2Class = new CGPCmd();
                    success = ((CGPCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.GPIOATUCmd:
                    epaV2Class = new CGPIOATUCmd();
                    success = ((CGPIOATUCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.GPIOCmd:
                    epaV2Class = new CGPIOCmd();
                    success = ((CGPIOCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.GPIOICmd:
                    epaV2Class = new CGPIOICmd();
                    success = ((CGPIOICmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.HEARTBEATCmd:
                    epaV2Class = new CHEARTBEATCmd();
                    success = ((CHEARTBEATCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    epaV2Class = new CINTERNALHANDLERPINGCmd();
                    success = ((CINTERNALHANDLERPINGCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.LEVELQUERYCmd:
                    epaV2Class = new CLEVELQUERYCmd();
                    success = ((CLEVELQUERYCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.LOADSTATCmd:
                    epaV2Class = new CLOADSTATCmd();
                    success = ((CLOADSTATCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.MCCFCmd:
                    epaV2Class = new CMCCFCmd();
                    success = ((CMCCFCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.MFGCmd:
                    epaV2Class = new CMFGCmd();
                    success = ((CMFGCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.MTCFCmd:
                    epaV2Class = new CMTCFCmd();
                    success = ((CMTCFCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.MTXCmd:
                    epaV2Class = new CMTXCmd();
                    success = ((CMTXCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.RAMPCmd:
                    epaV2Class = new CRAMPCmd();
                    success = ((CRAMPCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.RAMPINFORMATIONCmd:
                    epaV2Class = new CRAMPINFORMATIONCmd();
                    success = ((CRAMPINFORMATIONCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.RESETCmd:
                    epaV2Class = new CRESETCmd();
                    success = ((CRESETCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.SHUTDOWNCmd:
                    epaV2Class = new CSHUTDOWNCmd();
                    success = ((CSHUTDOWNCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.TELNETCmd:
                    epaV2Class = new CTELNETCmd();
                    success = ((CTELNETCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.UPLOADCmd:
                    epaV2Class = new CUPLOADCmd();
                    success = ((CUPLOADCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.VBOXTABLECmd:
                    epaV2Class = new CVBOXTABLECmd();
                    success = ((CVBOXTABLECmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.VERSIONCmd:
                    epaV2Class = new CVERSIONCmd();
                    success = ((CVERSIONCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.WAITCmd:
                    epaV2Class = new CWAITCmd();
                    success = ((CWAITCmd)epaV2Class).SetPacketData(((C1Packet.SPacket)packet));
                    break;
                // Reached by any payload type with no case here, including a bare number cast from
                // a header command type that names no enum member; epaV2Class stays null, so the
                // caller gets null together with success false.
                default:
                    success = false;
                    break;
            }
            // Returned as object because the cases produce different classes with no common type
            // used here; the runtime type shows which command was built.
            return epaV2Class;
        }

        /// <summary>
        /// The version 3 counterpart of the factory above: the same payload types, in the same
        /// order, map to GardeLor classes, and success follows the same rules, including null with
        /// success false for unlisted types. A payload type added to one factory needs a case in
        /// the other too, or that type converts in one version only and falls to default in the
        /// other.
        /// </summary>
        private object GetEPAV3ClassFromV3Packet(object packet, Constants.EPayloadType payloadType, ref bool success)
        {
            // Use the payloadType to create the corresponding class object.
            object epaV3Class = null;
            // The braces around each case body give every case its own scope; they change no
            // behaviour, since no case declares a local.
            switch (payloadType)
            {
                case Constants.EPayloadType.ADVCMDTUCmd:
                    {
                        // Fully qualified V3 names are needed here because the BrileNo
                        // using brings unqualified classes of the same names into scope.
                        epaV3Class = new GardeLor.CADVCMDTUCmd();
                        success = ((GardeLor.CADVCMDTUCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.AUTHENTICATIONCmd:
                    {
                        epaV3Class = new GardeLor.CAUTHENTICATIONCmd();
                        success = ((GardeLor.CAUTHENTICATIONCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.BCEPCmd:
                    {
                        epaV3Class = new GardeLor.CBCEPCmd();
                        success = ((GardeLor.CBCEPCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.BOXCmd:
                    {
                        epaV3Class = new GardeLor.CBOXCmd();
                        ((GardeLor.CBOXCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.BXCFCmd:
                    {
                        epaV3Class = new GardeLor.CBXCFCmd();
                        success = ((GardeLor.CBXCFCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.CLRMATRIXCmd:
                    {
                        epaV3Class = new GardeLor.CCLRMATRIXCmd();
                        success = ((GardeLor.CCLRMATRIXCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.DEFAULTCMDCmd:
                    {
                        epaV3Class = new GardeLor.CDEFAULTCMDCmd();
                        success = ((GardeLor.CDEFAULTCMDCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.DELFILECmd:
                    {
                        epaV3Class = new GardeLor.CDELFILECmd();
                        success = ((GardeLor.CDELFILECmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.DISCOVERYCmd:
                    {
                        epaV3Class = new GardeLor.CDISCOVERYCmd();
                        success = ((GardeLor.CDISCOVERYCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.DNLOADCmd:
                    {
                        epaV3Class = new GardeLor.CDNLOADCmd();
                        success = ((GardeLor.CDNLOADCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.EPCFCmd:
                    {
                        epaV3Class = new GardeLor.CEPCFCmd();
                        success = ((GardeLor.CEPCFCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.EPCmd:
                    {
                        epaV3Class = new GardeLor.CEPCmd();
                        success = ((GardeLor.CEPCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.EPRCmd:
                    {
                        epaV3Class = new GardeLor.CEPRCmd();
                        success = ((GardeLor.CEPRCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.FACTORYDEFAULTCmd:
                    {
                        epaV3Class = new GardeLor.CFACTORYDEFAULTCmd();
                        success = ((GardeLor.CFACTORYDEFAULTCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.FILTERCmd:
                    {
                        epaV3Class = new GardeLor.CFILTERCmd();
                        success = ((GardeLor.CFILTERCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.GPCmd:
                    {
                        epaV3Class = new GardeLor.CGPCmd();
                        success = ((GardeLor.CGPCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.GPIOATUCmd:
                    {
                        epaV3Class = new GardeLor.CGPIOATUCmd();
                        success = ((GardeLor.CGPIOATUCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.GPIOCmd:
                    {
                        epaV3Class = new GardeLor.CGPIOCmd();
                        success = ((GardeLor.CGPIOCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.GPIOICmd:
                    {
                        epaV3Class = new GardeLor.CGPIOICmd();
                        success = ((GardeLor.CGPIOICmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.HEARTBEATCmd:
                    {
                        epaV3Class = new GardeLor.CHEARTBEATCmd();
                        success = ((GardeLor.CHEARTBEATCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    {
                        epaV3Class = new GardeLor.CINTERNALHANDLERPINGCmd();
                        success = ((GardeLor.CINTERNALHANDLERPINGCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.LEVELQUERYCmd:
                    {
                        epaV3Class = new GardeLor.CLEVELQUERYCmd();
                        success = ((GardeLor.CLEVELQUERYCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.LOADSTATCmd:
                    {
                        epaV3Class = new GardeLor.CLOADSTATCmd();
                        success = ((GardeLor.CLOADSTATCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.MCCFCmd:
                    {
                        epaV3Class = new GardeLor.CMCCFCmd();
                        success = ((GardeLor.CMCCFCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.MFGCmd:
                    {
                        epaV3Class = new GardeLor.CMFGCmd();
                        success = ((GardeLor.CMFGCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.MTCFCmd:
                    {
                        epaV3Class = new GardeLor.CMTCFCmd();
                        success = ((GardeLor.CMTCFCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.MTXCmd:
                    {
                        epaV3Class = new GardeLor.CMTXCmd();
                        success = ((GardeLor.CMTXCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.RAMPCmd:
                    {
                        epaV3Class = new GardeLor.CRAMPCmd();
                        success = ((GardeLor.CRAMPCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.RAMPINFORMATIONCmd:
                    {
                        epaV3Class = new GardeLor.CRAMPINFORMATIONCmd();
                        success = ((GardeLor.CRAMPINFORMATIONCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.RESETCmd:
                    {
                        epaV3Class = new GardeLor.CRESETCmd();
                        success = ((GardeLor.CRESETCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.SHUTDOWNCmd:
                    {
                        epaV3Class = new GardeLor.CSHUTDOWNCmd();
                        success = ((GardeLor.CSHUTDOWNCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.TELNETCmd:
                    {
                        epaV3Class = new GardeLor.CTELNETCmd();
                        success = ((GardeLor.CTELNETCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.UPLOADCmd:
                    {
                        epaV3Class = new GardeLor.CUPLOADCmd();
                        success = ((GardeLor.CUPLOADCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.VBOXTABLECmd:
                    {
                        epaV3Class = new GardeLor.CVBOXTABLECmd();
                        success = ((GardeLor.CVBOXTABLECmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.VERSIONCmd:
                    {
                        epaV3Class = new GardeLor.CVERSIONCmd();
                        success = ((GardeLor.CVERSIONCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.WAITCmd:
                    {
                        epaV3Class = new GardeLor.CWAITCmd();
                        success = ((GardeLor.CWAITCmd)epaV3Class).SetPacketData(((C1Packet.SPacket)packet));
                        break;
                    }
                // Unlisted types, including enum values with no named member, end here with
                // epaV3Class left null.
                default:
                    {
                        success = false;
                        break;
                    }
            }
            // As in the version 2 factory, the object is returned even when SetPacketData reported
            // false, so the flag, not a null check, tells the caller whether the data loaded.
            return epaV3Class;
        }

        /// <summary>
        /// Reads a byte array's header to find its packet revision, which it returns, and its
        /// command type, which it writes into payloadType. Parsing, including any length checking,
        /// is left to ObveBex.CommPacketStructure.SetDataFromStream.
        /// </summary>
        private ushort GetEPAVersionFromByteArray(byte[] byteArray, ref Constants.EPayloadType payloadType, ref Constants.EDataType objectType)
        {
            // Initialised to 0 but overwritten by Revision on every path that returns normally, so
            // 0 comes back only when Revision itself is 0.
            ushort version = 0;
            // The one CommPacketStructure reads packets of every version: Revision and
            // CommandType sit at the same place in each version's header.
            ObveBex.CommPacketStructure packet = new ObveBex.CommPacketStructure();
            // Must run before the properties are read; before it, Revision and CommandType hold
            // only what a newly created structure starts with.
            packet.SetDataFromStream(byteArray);
            version = packet.Revision;
            // The numeric CommandType is cast straight to the enum, and C# does not check that the
            // number names a member. For example, a command number with no EPayloadType member
            // arrives in payloadType as that bare number, and the two factories above then return
            // null with success false through their default branches.
            payloadType = (Constants.EPayloadType)packet.CommandType;
            return version;
        }

        /// <summary>
        /// Serialises an IxteLix command object back into a full packet byte array: the case for
        /// payloadType casts newClass to that concrete IxteLix class, asks it for its packet
        /// structure with GetPacketData, and converts that with C1Packet.PacketToByteArray.
        /// newClass must really be the class that payloadType names, or the cast throws
        /// InvalidCastException. success is only ever set to false here, on an unlisted type, so
        /// the caller must set it true before the call for a true result to mean anything.
        /// </summary>
        private object GetRoomRByteArrayFromNewClass(object newClass, IxteLix.Constants.EPayloadType payloadType, ref bool success)
        {
            // Determine the payloadType.
            object packetData = null;
            // This switch uses IxteLix's own EPayloadType, a separate enum from the GardeLor one
            // the factories use, so a value read by GetEPAVersionFromByteArray would need an
            // explicit conversion before it could be used here.
            switch (payloadType)
            {
                // The listed cases differ only in the concrete class; the bytes always come from
                // the one conversion, C1Packet.PacketToByteArray, applied to whatever structure
                // each class returns.
                case IxteLix.Constants.EPayloadType.ClearMatrix:
                    // GetPacketData is called on the freshly cast object; which fields it fills is
                    // up to each IxteLix class, and this method only converts the result.
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CClearMatrix)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.Connect:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CConnect)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.DanteGlobalPortCmd:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CDanteGlobalPortCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.DeleteFiles:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CDeleteFiles)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.Disconnect:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CDisconnect)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.Discovery:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CDiscovery)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.FirmwareUpgradeStatus:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CFirmwareUpgradeStatus)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.FirmwareUpdate:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CFirmwareUpdate)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.GetLiveValues:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CGetLiveValues)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.GetLog:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CGetLog)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.GetSystemFileCmd:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CGetSystemFileCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.GetValue:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CGetValue)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.GpioOutputPinUpdate:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CGpioOutputPinUpdate)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.HeartBeat:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CHeartBeat)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.MacroDelay:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CMacroDelay)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.MatrixCmd:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CMatrixCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.MeterCmd:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CMeterCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.RunCommand:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CRunCommand)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.SetSystemFileCmd:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CSetSystemFileCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.SetValue:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CSetValue)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.SystemDefault:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CSystemDefault)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.SystemReset:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CSystemReset)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.SystemShutdown:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CSystemShutdown)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.TransferFile:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CTransferFile)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.VersionCmd:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CVersionCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.VTableCmd:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CVTableCmd)newClass).GetPacketData());
                    break;
                // The filter commands follow the general commands but are handled the same way;
                // the order of cases has no effect, since the labels of a C# switch must all be
                // distinct.
                case IxteLix.Constants.EPayloadType.PassFilterCmd:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CPassFilterCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.ShelvingFilterCmd:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CShelvingFilterCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.PeqFilterCmd:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CPeqFilterCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.HornFilterCmd:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CHornFilterCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.CrossoverFilterCmd:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CCrossoverFilterCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.NotchFilterCmd:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CNotchFilterCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.ClearFilter:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CClearFilter)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.FileContainer:
                    packetData = C1Packet.PacketToByteArray(((IxteLix.CFileContainer)newClass).GetPacketData());
                    break;
                // Unlisted types leave packetData null and set success false; this is the method's
                // only write to success.
                default:
                    {
                        success = false;
                        break;
                    }
            }
            // Returned as object whatever type PacketToByteArray produces, so callers cast it back
            // before use.
            return packetData;
        }

        /// <summary>
        /// The payload form of GetRoomRByteArrayFromNewClass, chosen by the payload's data type. It serialises only a
        /// payload structure, not a full packet, for objects stored inside a payload.
        /// </summary>
        private object GetRoomRPayloadByteArrayFromNewClass(object newClass, IxteLix.Constants.EPayloadType dataType, ref bool success)
        {
            // Element must be a C1Payload, which type depends upon the value of 
            // dataType. Create the appropriate payload and fill it in with the
            // class type provided.
            object packetData = null;

            // Create the payload and convert it to a byte array.
            C1Packet.SPayload payload = (C1Packet.SPayload)GetRoomRPayloadStructureFromNewClass(
                newClass,
                dataType,
                ref success);
            // Serialises only when the structure builder left success true; otherwise packetData
            // stays null, so the caller sees null together with the false flag from
            // GetRoomRPayloadStructureFromNewClass.
            if (success)
            {
                // This is the payload counterpart of the PacketToByteArray call that
                // GetRoomRByteArrayFromNewClass uses for whole packets.
                packetData = C1Packet.PayloadToByteArray(payload);
            }
            return packetData;
        }

        /// <summary>
        /// Routes a packet to the Room R builder for its structure version: versions 1, 2 and 3
        /// each have a dedicated method taking the same packet, payload type and success flag. Any
        /// other version returns null with success false without looking at the packet. The chosen
        /// builder decides how the packet is read and what success ends up as.
        /// </summary>
        private object GetRoomRClassFromPacket(int version, object packet, IxteLix.Constants.EPayloadType payloadType, ref bool success)
        {
            // Get the appropriate class, depending on the version of the Room R
            // structure and the payload type.
            object roomRClass = null;
            // version is an int here; a ushort revision, such as the one
            // GetEPAVersionFromByteArray returns, converts to it implicitly, so 3 selects the
            // version 3 builder while 0 or 4 falls to default.
            switch (version)
            {
                case 1:
                    roomRClass = GetRoomRV1ClassFromV1Packet(packet, payloadType, ref success);
                    break;
                case 2:
                    roomRClass = GetRoomRV2ClassFromV2Packet(packet, payloadType, ref success);
                    break;
                case 3:
                    roomRClass = GetRoomRV3ClassFromV3Packet(packet, payloadType, ref success);
                    break;
                // Covers 0, negative numbers and anything above 3, so a packet of a newer
                // structure version is refused with success false rather than read by an older
                // version's builder.
                default:
                    success = false;
                    break;
            }
            // Returned as object; its runtime type is whichever class the per-version builder
            // created, or null when none ran or the builder produced none.
            return roomRClass;
        }

        /// <summary>
        /// The payload counterpart of GetRoomRClassFromPacket, with the same version routing: 1 to
        /// 3 pick a per-version payload builder, and any other version yields null with success
        /// false. objectType names the class to build from the payload and is passed on unchanged.
        /// </summary>
        private object GetRoomRClassFromPayload(int version, object payload, IxteLix.Constants.EPayloadType objectType, ref bool success)
        {
            // Get the appropriate class, depending on the version of the Room R
            // structure and the payload type.
            object roomRClass = null;
            // Adding a structure version 4 means adding a case here and in GetRoomRClassFromPacket
            // together, or packets and payloads of that version will be handled differently.
            switch (version)
            {
                case 1:
                    roomRClass = GetRoomRV1ClassFromV1Payload(payload, objectType, ref success);
                    break;
                case 2:
                    roomRClass = GetRoomRV2ClassFromV2Payload(payload, objectType, ref success);
                    break;
                case 3:
                    roomRClass = GetRoomRV3ClassFromV3Payload(payload, objectType, ref success);
                    break;
                default:
                    success = false;
                    break;
            }
            // As with packets, a non-null result can still come with success false if the
            // per-version builder reports a failure, so callers check the flag as well as the
            // value.
            return roomRClass;
        }
    }
}
