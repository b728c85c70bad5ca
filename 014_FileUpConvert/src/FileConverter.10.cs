using System;
using MeldaVik;
using BrileNo;
using Constants = GardeLor.Constants;


namespace FileUpConvert
{
    public partial class FileConverter
    {
        /// <summary>
        /// Builds a protocol V2 command object from a parsed V2 packet. The payload type selects
        /// the class, and the packet is cast to the V2 SPacket, so the caller must pass a V2
        /// packet. The switch keys on the V3 Constants enum (aliased at the top), so V2 and V3
        /// command kinds share one set of enum values.
        /// </summary>
        private object GetEPAV2ClassFromV2Packet(object packet, Constants.EPayloadType payloadType, ref bool success)
        {
            // Use the payloadType to create the corresponding class object.
            object epaV2Class = null;
            // Each case creates the command object first and then lets it fill itself from the
            // packet. The object is returned even when SetPacketData reports failure, so callers
            // must check success rather than test for null.
            switch (payloadType)
            {
                case Constants.EPayloadType.SET_ADVANCED_CMD_TUNER:
                    // Every case here has the same shape. When a payload type is added, both this
                    // switch and the V3 switch below need a matching case, or that type falls to
                    // default and is reported as a failure.
                    epaV2Class = new CADVCMDTUCmd();
                    success = ((CADVCMDTUCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.Authentication:
                    epaV2Class = new CAUTHENTICATIONCmd();
                    success = ((CAUTHENTICATIONCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.bCECCommand:
                    epaV2Class = new CBCEPCmd();
                    success = ((CBCEPCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.Bx_Bx1_Combiner:
                    epaV2Class = new CBOXCmd();
                    ((CBOXCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.BxCF:
                    epaV2Class = new CBXCFCmd();
                    success = ((CBXCFCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.CLR_MATRIX:
                    epaV2Class = new CCLRMATRIXCmd();
                    success = ((CCLRMATRIXCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.SET_DEFAULT_CMD:
                    epaV2Class = new CDEFAULTCMDCmd();
                    success = ((CDEFAULTCMDCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.SetDeleteFile:
                    epaV2Class = new CDELFILECmd();
                    success = ((CDELFILECmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.NetDiscovery:
                    epaV2Class = new CDISCOVERYCmd();
                    success = ((CDISCOVERYCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.CSetDownloadFileName:
                    epaV2Class = new CDNLOADCmd();
                    success = ((CDNLOADCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.PkgEPCF:
                    epaV2Class = new CEPCFCmd();
                    success = ((CEPCFCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.PkgEPC:
                    epaV2Class = new CEPCmd();
                    success = ((CEPCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.PkgEPR:
                    epaV2Class = new CEPRCmd();
                    success = ((CEPRCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;

                case Constants.EPayloadType.FactoryDefault:
                    epaV2Class = new CFACTORYDEFAULTCmd();
                    success = ((CFACTORYDEFAULTCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.GP_PASSFILTER:
                    epaV2Class = new CFILTERCmd();
                    success = ((CFILTERCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.GlobalParametersCmd:
                    epaV2Class = new CGPCmd();
                    success = ((CGPCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.Version_ADV_GPIO_MGR:
                    epaV2Class = new CGPIOATUCmd();
                    success = ((CGPIOATUCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.GPIO_MGR:
                    epaV2Class = new CGPIOCmd();
                    success = ((CGPIOCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.GPIO_MGR_INFO_CMD:
                    epaV2Class = new CGPIOICmd();
                    success = ((CGPIOICmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.GetHeartBeat:
                    epaV2Class = new CHEARTBEATCmd();
                    success = ((CHEARTBEATCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.PING:
                    epaV2Class = new CINTERNALHANDLERPINGCmd();
                    success = ((CINTERNALHANDLERPINGCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.LEVEL_QUERY:
                    epaV2Class = new CLEVELQUERYCmd();
                    success = ((CLEVELQUERYCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.SetXmlFile:
                    epaV2Class = new CLOADSTATCmd();
                    success = ((CLOADSTATCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.MCCF:
                    epaV2Class = new CMCCFCmd();
                    success = ((CMCCFCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.Firmware_Update:
                    epaV2Class = new CMFGCmd();
                    success = ((CMFGCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.Command_Combiner:
                    epaV2Class = new CMTCFCmd();
                    success = ((CMTCFCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.Command_Block:
                    epaV2Class = new CMTXCmd();
                    success = ((CMTXCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.RAMP_CMD:
                    epaV2Class = new CRAMPCmd();
                    success = ((CRAMPCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.RAMP_INFO:
                    epaV2Class = new CRAMPINFORMATIONCmd();
                    success = ((CRAMPINFORMATIONCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.SystemReset:
                    epaV2Class = new CRESETCmd();
                    success = ((CRESETCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.EPPShutdown:
                    epaV2Class = new CSHUTDOWNCmd();
                    success = ((CSHUTDOWNCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.TELNET:
                    epaV2Class = new CTELNETCmd();
                    success = ((CTELNETCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.GetUploadData:
                    epaV2Class = new CUPLOADCmd();
                    success = ((CUPLOADCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.GetVboxTable:
                    epaV2Class = new CVBOXTABLECmd();
                    success = ((CVBOXTABLECmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.CheckVersions:
                    epaV2Class = new CVERSIONCmd();
                    success = ((CVERSIONCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                case Constants.EPayloadType.WAIT_CMD:
                    epaV2Class = new CWAITCmd();
                    success = ((CWAITCmd)epaV2Class).SetPacketData(((BrileNo.C1Packet.SPacket)packet));
                    break;
                // For an unknown payload type, null is returned and success is set to false. No
                // exception is thrown.
                default:
                    success = false;
                    break;
            }
            // This is null only when the type is unmatched. Otherwise it holds the object built by
            // that case.
            return epaV2Class;
        }

        /// <summary>
        /// This mirrors GetEPAV2ClassFromV2Packet for protocol V3. The packet must be a V3 SPacket,
        /// or the cast in the matched case throws InvalidCastException.
        /// </summary>
        private object GetEPAV3ClassFromV3Packet(object packet, Constants.EPayloadType payloadType, ref bool success)
        {
            // Use the payloadType to create the corresponding class object.
            object epaV3Class = null;
            // The case labels match the V2 switch one for one, so one payload type maps to the
            // same command kind in both versions. Keep the two lists in step.
            switch (payloadType)
            {
                case Constants.EPayloadType.SET_ADVANCED_CMD_TUNER:
                    {
                        // Fully qualified V3 names are needed here because the BrileNo
                        // using brings unqualified classes of the same names into scope.
                        epaV3Class = new GardeLor.CADVCMDTUCmd();
                        success = ((GardeLor.CADVCMDTUCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.Authentication:
                    {
                        epaV3Class = new GardeLor.CAUTHENTICATIONCmd();
                        success = ((GardeLor.CAUTHENTICATIONCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.bCECCommand:
                    {
                        epaV3Class = new GardeLor.CBCEPCmd();
                        success = ((GardeLor.CBCEPCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.Bx_Bx1_Combiner:
                    {
                        epaV3Class = new GardeLor.CBOXCmd();
                        ((GardeLor.CBOXCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.BxCF:
                    {
                        epaV3Class = new GardeLor.CBXCFCmd();
                        success = ((GardeLor.CBXCFCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.CLR_MATRIX:
                    {
                        epaV3Class = new GardeLor.CCLRMATRIXCmd();
                        success = ((GardeLor.CCLRMATRIXCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.SET_DEFAULT_CMD:
                    {
                        epaV3Class = new GardeLor.CDEFAULTCMDCmd();
                        success = ((GardeLor.CDEFAULTCMDCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.SetDeleteFile:
                    {
                        epaV3Class = new GardeLor.CDELFILECmd();
                        success = ((GardeLor.CDELFILECmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.NetDiscovery:
                    {
                        epaV3Class = new GardeLor.CDISCOVERYCmd();
                        success = ((GardeLor.CDISCOVERYCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.CSetDownloadFileName:
                    {
                        epaV3Class = new GardeLor.CDNLOADCmd();
                        success = ((GardeLor.CDNLOADCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.PkgEPCF:
                    {
                        epaV3Class = new GardeLor.CEPCFCmd();
                        success = ((GardeLor.CEPCFCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.PkgEPC:
                    {
                        epaV3Class = new GardeLor.CEPCmd();
                        success = ((GardeLor.CEPCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.PkgEPR:
                    {
                        epaV3Class = new GardeLor.CEPRCmd();
                        success = ((GardeLor.CEPRCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.FactoryDefault:
                    {
                        epaV3Class = new GardeLor.CFACTORYDEFAULTCmd();
                        success = ((GardeLor.CFACTORYDEFAULTCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.GP_PASSFILTER:
                    {
                        epaV3Class = new GardeLor.CFILTERCmd();
                        success = ((GardeLor.CFILTERCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.GlobalParametersCmd:
                    {
                        epaV3Class = new GardeLor.CGPCmd();
                        success = ((GardeLor.CGPCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.Version_ADV_GPIO_MGR:
                    {
                        epaV3Class = new GardeLor.CGPIOATUCmd();
                        success = ((GardeLor.CGPIOATUCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.GPIO_MGR:
                    {
                        epaV3Class = new GardeLor.CGPIOCmd();
                        success = ((GardeLor.CGPIOCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.GPIO_MGR_INFO_CMD:
                    {
                        epaV3Class = new GardeLor.CGPIOICmd();
                        success = ((GardeLor.CGPIOICmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.GetHeartBeat:
                    {
                        epaV3Class = new GardeLor.CHEARTBEATCmd();
                        success = ((GardeLor.CHEARTBEATCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.PING:
                    {
                        epaV3Class = new GardeLor.CINTERNALHANDLERPINGCmd();
                        success = ((GardeLor.CINTERNALHANDLERPINGCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.LEVEL_QUERY:
                    {
                        epaV3Class = new GardeLor.CLEVELQUERYCmd();
                        success = ((GardeLor.CLEVELQUERYCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.SetXmlFile:
                    {
                        epaV3Class = new GardeLor.CLOADSTATCmd();
                        success = ((GardeLor.CLOADSTATCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.MCCF:
                    {
                        epaV3Class = new GardeLor.CMCCFCmd();
                        success = ((GardeLor.CMCCFCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.Firmware_Update:
                    {
                        epaV3Class = new GardeLor.CMFGCmd();
                        success = ((GardeLor.CMFGCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.Command_Combiner:
                    {
                        epaV3Class = new GardeLor.CMTCFCmd();
                        success = ((GardeLor.CMTCFCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.Command_Block:
                    {
                        epaV3Class = new GardeLor.CMTXCmd();
                        success = ((GardeLor.CMTXCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.RAMP_CMD:
                    {
                        epaV3Class = new GardeLor.CRAMPCmd();
                        success = ((GardeLor.CRAMPCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.RAMP_INFO:
                    {
                        epaV3Class = new GardeLor.CRAMPINFORMATIONCmd();
                        success = ((GardeLor.CRAMPINFORMATIONCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.SystemReset:
                    {
                        epaV3Class = new GardeLor.CRESETCmd();
                        success = ((GardeLor.CRESETCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.EPPShutdown:
                    {
                        epaV3Class = new GardeLor.CSHUTDOWNCmd();
                        success = ((GardeLor.CSHUTDOWNCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.TELNET:
                    {
                        epaV3Class = new GardeLor.CTELNETCmd();
                        success = ((GardeLor.CTELNETCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.GetUploadData:
                    {
                        epaV3Class = new GardeLor.CUPLOADCmd();
                        success = ((GardeLor.CUPLOADCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.GetVboxTable:
                    {
                        epaV3Class = new GardeLor.CVBOXTABLECmd();
                        success = ((GardeLor.CVBOXTABLECmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.CheckVersions:
                    {
                        epaV3Class = new GardeLor.CVERSIONCmd();
                        success = ((GardeLor.CVERSIONCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                case Constants.EPayloadType.WAIT_CMD:
                    {
                        epaV3Class = new GardeLor.CWAITCmd();
                        success = ((GardeLor.CWAITCmd)epaV3Class).SetPacketData(((GardeLor.C1Packet.SPacket)packet));
                        break;
                    }
                // An unmatched type leaves epaV3Class null and sets success to false.
                default:
                    {
                        success = false;
                        break;
                    }
            }
            return epaV3Class;
        }

        /// <summary>
        /// Reads only the header of a stored packet to find its revision and command type. The
        /// revision is returned, and the command type goes out through payloadType.
        /// </summary>
        private ushort GetEPAVersionFromByteArray(byte[] byteArray, ref Constants.EPayloadType payloadType, ref Constants.EDataType objectType)
        {
            // This stays 0 only until the parsed revision replaces it. A 0 result therefore comes
            // from the data, not from a skipped parse.
            ushort version = 0;
            // The MeldaVik header structure is used to read packets of every version. This
            // relies on Revision and CommandType sitting at the same place in each version's
            // header.
            MeldaVik.CommPacketStructure packet = new MeldaVik.CommPacketStructure();
            // The whole saved byte array is handed to the parser. Its handling of short or
            // malformed input is decided inside SetDataFromStream.
            packet.SetDataFromStream(byteArray);
            version = packet.Revision;
            // This is a plain numeric cast into the V3 enum, so a command value with no matching
            // member passes through unchecked. It is rejected later, by the default branch of the
            // class switches.
            payloadType = (Constants.EPayloadType)packet.CommandType;
            return version;
        }

        /// <summary>
        /// Serialises a Room R V3 command object to bytes as a full packet, using the object's own
        /// GetPacketData. newClass must be the class that matches payloadType, or the cast throws
        /// InvalidCastException.
        /// </summary>
        private object GetRoomRByteArrayFromNewClass(object newClass, IxteLix.Constants.EPayloadType payloadType, ref bool success)
        {
            // Determine the payloadType.
            object packetData = null;
            // Only the default branch writes success. A matched case leaves success as the caller
            // set it, so the caller should start it as true.
            switch (payloadType)
            {
                case IxteLix.Constants.EPayloadType.CLEAR_MATRIX:
                    // Each case casts to the concrete class, takes its packet structure and
                    // converts it to a byte array. The result is returned as object.
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CClearMatrix)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.CONNECT:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CConnect)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.DANTE_GLOBAL_PORT:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CDanteGlobalPortCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.DELETE_FILES:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CDeleteFiles)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.DISCONNECT:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CDisconnect)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.DISCOVERY:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CDiscovery)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.FIRMWARE_UPGRADE_STATUS:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CFirmwareUpgradeStatus)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.FIRMWARE_UPGRADE:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CFirmwareUpdate)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.GET_LIVE_VALUES:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CGetLiveValues)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.GET_LOG:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CGetLog)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.GET_SYSTEM_FILE:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CGetSystemFileCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.GET_VALUE:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CGetValue)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.GPIO_OUTPUT_PIN_UPDATE:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CGpioOutputPinUpdate)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.HEARTBEAT:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CHeartBeat)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.MACRO_DELAY:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CMacroDelay)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.MATRIX_CMD_PAYLOAD:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CMatrixCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.METER_CMD:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CMeterCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.RUN_CMD:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CRunCommand)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.SET_SYSTEM_FILE:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CSetSystemFileCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.SET_VALUE:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CSetValue)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.SYSTEM_DEFAULT:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CSystemDefault)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.SYSTEM_RESET:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CSystemReset)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.SYSTEM_SHUTDOWN:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CSystemShutdown)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.TRANSFER_FILE:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CTransferFile)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.VERSION:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CVersionCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.VTABLE_CMD:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CVTableCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.PASS_FILTER:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CPassFilterCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.SHELVING_FILTER:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CShelvingFilterCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.PEQ_FILTER:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CPeqFilterCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.HORN_FILTER:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CHornFilterCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.CROSSOVER_FILTER:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CCrossoverFilterCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.NOTCH_FILTER:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CNotchFilterCmd)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.CLEAR_FILTER:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CClearFilter)newClass).GetPacketData());
                    break;
                case IxteLix.Constants.EPayloadType.FILE_CONTAINER:
                    packetData = IxteLix.C1Packet.PacketToByteArray(((IxteLix.CFileContainer)newClass).GetPacketData());
                    break;
                // An unknown payload type returns null with success set to false.
                default:
                    {
                        success = false;
                        break;
                    }
            }
            return packetData;
        }

        /// <summary>
        /// This overload is chosen by EDataType rather than EPayloadType. It serialises only a
        /// payload structure, not a full packet, for objects stored inside a payload.
        /// </summary>
        private object GetRoomRByteArrayFromNewClass(object newClass, IxteLix.Constants.EDataType dataType, ref bool success)
        {
            // Element must be a C1Payload, which type depends upon the value of 
            // dataType. Create the appropriate payload and fill it in with the
            // class type provided.
            object packetData = null;

            // Create the payload and convert it to a byte array.
            IxteLix.C1Packet.SPayload payload = (IxteLix.C1Packet.SPayload)GetRoomRPayloadStructureFromNewClass(
                newClass,
                dataType,
                ref success);
            // The payload is converted only when building it succeeded. Otherwise null is returned
            // and success keeps the false value from the builder.
            if (success)
            {
                // PayloadToByteArray is used here, not PacketToByteArray, because the result is a
                // bare payload without a packet header.
                packetData = IxteLix.C1Packet.PayloadToByteArray(payload);
            }
            return packetData;
        }

        /// <summary>
        /// Sends a parsed Room R packet to the builder for its protocol revision. Only revisions 1,
        /// 2 and 3 are handled.
        /// </summary>
        private object GetRoomRClassFromPacket(int version, object packet, IxteLix.Constants.EPayloadType payloadType, ref bool success)
        {
            // Get the appropriate class, depending on the version of the Room R
            // structure and the payload type.
            object roomRClass = null;
            // version is already an int, so Convert.ToInt32 returns it unchanged.
            switch (Convert.ToInt32(version))
            {
                case 1:
                    // Each version-specific builder expects the packet type of its own version, so
                    // the version must come from the same packet that is passed in.
                    roomRClass = GetRoomRV1ClassFromV1Packet(packet, payloadType, ref success);
                    break;
                case 2:
                    roomRClass = GetRoomRV2ClassFromV2Packet(packet, payloadType, ref success);
                    break;
                case 3:
                    roomRClass = GetRoomRV3ClassFromV3Packet(packet, payloadType, ref success);
                    break;
                // Any other revision, including 0 or negative values, returns null with success
                // set to false.
                default:
                    success = false;
                    break;
            }
            return roomRClass;
        }

        /// <summary>
        /// This is the payload-level counterpart of GetRoomRClassFromPacket. objectType selects the
        /// class inside the builder for that version.
        /// </summary>
        private object GetRoomRClassFromPayload(int version, object payload, IxteLix.Constants.EDataType objectType, ref bool success)
        {
            // Get the appropriate class, depending on the version of the Room R
            // structure and the payload type.
            object roomRClass = null;
            // Uses the same version rule as the packet form: 1, 2 and 3 are accepted.
            switch (Convert.ToInt32(version))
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
                // Unsupported revisions return null and set success to false.
                default:
                    success = false;
                    break;
            }
            return roomRClass;
        }
    }
}
