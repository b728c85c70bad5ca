using System;

#region RoomR V3 Usings

using IxteLix;
using IxteLix.Constants;
using IxteLix.Helpers;
using C1Packet = IxteLix.C1Packet;
using SPacket = IxteLix.C1Packet.SPacket;
using SPayload = IxteLix.C1Packet.SPayload;

#endregion


namespace FileUpConvert
{
    #region RoomR V3 To SolroRa V3 Conversion Methods

    public partial class FileConverter
    {
        #region RoomR V3 to SolroRa V3 Conversion Methods

        #region Convert Constants

        /// <summary>
        /// One converter instance is created with this FileConverter and shared by its conversion
        /// methods.
        /// </summary>
        private EPACommandConverter _EPACommandConverter = new EPACommandConverter();

        #endregion

        #region Convert Types

        /// <summary>
        /// Kinds of input the converter can be given, from raw bytes to a file path. Values are
        /// fixed as bytes starting at None = 0, so keep existing numbers if the values are ever
        /// stored or compared as numbers.
        /// </summary>
        private enum EObjectType : byte
        {
            None = 0,
            ByteArray = 1,
            PacketStructure = 2,
            PayloadStructure = 3,
            Class = 4,
            FilePath = 5,
        }

        #endregion

        #region Convert to IxteLix

        /// <summary>
        /// Builds the typed settings object that matches objectType and loads it from the payload.
        /// payload must be an SPayload, as every case casts it. On an objectType with no case here
        /// the result is null and success is false. When a case runs, the new object is returned
        /// even if loading reports failure, so callers must check success and not rely on a
        /// non-null result.
        /// </summary>
        private object GetRoomRV3ClassFromV3Payload(object payload, EDataType objectType, ref bool success)
        {
            object returnValue = null;

            // Reset to true first, so a value left over from an earlier call never carries into
            // this one; every branch below then overwrites it.
            success = true;
            switch (objectType)
            {
                case EDataType.eDataTypeAdaptiveVolume:
                    returnValue = new CAdaptiveVolume();
                    success = ((CAdaptiveVolume)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeAECRef:
                    returnValue = new CAECRef();
                    success = ((CAECRef)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeAudioConfiguration:
                    returnValue = new CAudioConfiguration();
                    // The load goes through the CConfig form of the object, so the CConfig version
                    // of SetPayloadData runs for this type.
                    success = (((CConfig)(CAudioConfiguration)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypeAutomaticGainControl:
                    returnValue = new CAutomaticGainControl();
                    success = ((CAutomaticGainControl)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeAVB:
                    returnValue = new CAVB();
                    // Channel-like types such as this one are loaded through their CChannel form,
                    // so the CChannel version of SetPayloadData runs. When adding a channel type,
                    // keep the same cast so it loads in the same way as its siblings.
                    success = (((CChannel)(CAVB)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypeAVBStream:
                    returnValue = new CAVBStream();
                    success = ((CAVBStream)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeBasicMicrophone:
                    returnValue = new CBasicMicrophone();
                    success = (((CChannel)(CBasicMicrophone)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypeBeamFormingMicrophone:
                    returnValue = new CBeamFormingMicrophone();
                    success = (((CChannel)(CBeamFormingMicrophone)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypeChannel:
                    returnValue = new CChannel();
                    success = ((CChannel)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeChannelConnector:
                    returnValue = new CChannelConnector();
                    success = ((CChannelConnector)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeClassDOutput:
                    returnValue = new CClassDOutput();
                    success = (((CChannel)(CClassDOutput)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypeCobraNet:
                    returnValue = new CCobraNet();
                    success = (((CChannel)(CCobraNet)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypeCommand:
                    returnValue = new CCommand();
                    success = ((CCommand)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeCommandString:
                    returnValue = new CCommandString();
                    success = ((CCommandString)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeComponentGroup:
                    returnValue = new CComponentGroup();
                    success = ((CComponentGroup)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeCompressor:
                    returnValue = new CCompressor();
                    success = (((CCompressor)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypeConfig:
                    returnValue = new CConfig();
                    success = ((CConfig)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeConnection:
                    returnValue = new CConnection();
                    success = ((CConnection)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeConnectorsInUse:
                    returnValue = new CConnectorsInUse();
                    success = ((CConnectorsInUse)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeController:
                    returnValue = new CController();
                    success = ((CController)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeControllerAllocationObj:
                    returnValue = new CControllerAllocationObj();
                    success = ((CControllerAllocationObj)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeConvergeMatrixEvent:
                    returnValue = new CConvergeMatrixEvent();
                    success = ((CConvergeMatrixEvent)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeConvMatrixEvtCommand:
                    returnValue = new CConvMatrixEvtCommand();
                    success = ((CConvMatrixEvtCommand)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeCrosspoint:
                    returnValue = new CCrosspoint();
                    success = ((CCrosspoint)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeDanteCardInfo:
                    returnValue = new CDanteCardInfo();
                    success = ((CDanteCardInfo)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeDanteInput:
                    returnValue = new CDanteInput();
                    success = ((CDanteInput)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeDanteOutput:
                    returnValue = new CDanteOutput();
                    success = ((CDanteOutput)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeDelay:
                    returnValue = new CDelay();
                    success = ((CDelay)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeGRDevice:
                    returnValue = new CGRDevice();
                    success = ((CGRDevice)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeDeviceCardPair:
                    returnValue = new CDeviceCardPair();
                    success = ((CDeviceCardPair)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeDevicePoolResource:
                    returnValue = new CDevicePoolResource();
                    success = ((CDevicePoolResource)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeDeviceResource:
                    returnValue = new CDeviceResource();
                    success = ((CDeviceResource)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeDivider:
                    returnValue = new CDivider();
                    success = ((CDivider)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeDucker:
                    returnValue = new CDucker();
                    success = (((CChannel)(CDucker)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypeEthernetValues:
                    returnValue = new CEthernetValues();
                    success = ((CEthernetValues)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeEventAction:
                    returnValue = new CEventAction();
                    success = ((CEventAction)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeFader:
                    returnValue = new CFader();
                    success = (((CChannel)(CFader)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypeFeedbackElimination:
                    returnValue = new CFeedbackElimination();
                    success = ((CFeedbackElimination)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeFilter:
                    returnValue = new CFilter();
                    success = (((CFilter)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypeGate:
                    returnValue = new CGate();
                    success = ((CGate)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeGatingGroup:
                    returnValue = new CGatingGroup();
                    success = ((CGatingGroup)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeGatingGroupProps:
                    returnValue = new CGatingGroupProps();
                    success = ((CGatingGroupProps)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeGLink:
                    returnValue = new CGLink();
                    success = ((CGLink)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeGlobalSystem:
                    returnValue = new CGlobalSystem();
                    success = ((CGlobalSystem)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeGPIOPin:
                    returnValue = new CGPIOPin();
                    success = ((CGPIOPin)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeGPIOProps:
                    returnValue = new CGPIOProps();
                    success = ((CGPIOProps)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeGraphicEqualizer:
                    returnValue = new CGraphicEqualizer();
                    success = ((CGraphicEqualizer)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeIDList:
                    returnValue = new CIDList();
                    success = ((CIDList)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeIDNode:
                    returnValue = new CIDNode();
                    success = ((CIDNode)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeInput:
                    returnValue = new CInput();
                    success = (((CChannel)(CInput)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypeKernel:
                    returnValue = new CKernel();
                    success = ((CKernel)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeKernelRoomChannel:
                    returnValue = new CKernelRoomChannel();
                    success = ((CKernelRoomChannel)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeLimiter:
                    returnValue = new CLimiter();
                    success = ((CLimiter)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeLocationID:
                    returnValue = new CLocationID();
                    success = ((CLocationID)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeLogicalComponent:
                    returnValue = new CLogicalComponent();
                    success = ((CLogicalComponent)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeMacro:
                    returnValue = new CMacro();
                    success = ((CMacro)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeMeter:
                    returnValue = new CMeter();
                    success = ((CMeter)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeMicrophone:
                    returnValue = new CMicrophone();
                    success = (((CChannel)(CMicrophone)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypeNoiseCancellation:
                    returnValue = new CNoiseCancellation();
                    success = ((CNoiseCancellation)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeNoiseGate:
                    returnValue = new CNoiseGate();
                    success = ((CNoiseGate)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeOutput:
                    returnValue = new COutput();
                    success = (((CChannel)(COutput)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypeOutputGR:
                    returnValue = new COutputGR();
                    success = (((CChannel)(COutputGR)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypePhoneBook:
                    returnValue = new CPhoneBook();
                    success = ((CPhoneBook)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypePhoneBookEntry:
                    returnValue = new CPhoneBookEntry();
                    success = ((CPhoneBookEntry)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypePhysicalComponent:
                    returnValue = new CPhysicalComponent();
                    success = ((CPhysicalComponent)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypePhysicalRoom:
                    returnValue = new CPhysicalRoom();
                    success = ((CPhysicalRoom)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypePLinkDeviceAllocation:
                    returnValue = new CPLinkDeviceAllocation();
                    success = ((CPLinkDeviceAllocation)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypePowerAmp:
                    returnValue = new CPowerAmp();
                    success = (((CChannel)(CPowerAmp)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypePowerAmpCommon:
                    returnValue = new CPowerAmpCommon();
                    success = ((CPowerAmpCommon)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypePreset:
                    returnValue = new CPreset();
                    // A preset is loaded through its CConfig form, the same way as the audio
                    // configuration case.
                    success = (((CConfig)(CPreset)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypeRedundantDevInfo:
                    returnValue = new CRedundantDevInfo();
                    success = ((CRedundantDevInfo)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeRoomChannel:
                    returnValue = new CRoomChannel();
                    success = ((CRoomChannel)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeSerialPort:
                    returnValue = new CSerialPort();
                    success = ((CSerialPort)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeSignalGenerator:
                    returnValue = new CSignalGenerator();
                    success = ((CSignalGenerator)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeSNMPSettings:
                    returnValue = new CSNMPSettings();
                    success = ((CSNMPSettings)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeSoundMask:
                    returnValue = new CSoundMask();
                    success = ((CSoundMask)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeStackSettings:
                    returnValue = new CStackSettings();
                    success = ((CStackSettings)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeSubmix:
                    returnValue = new CSubmix();
                    success = (((CChannel)(CSubmix)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypeSubroom:
                    returnValue = new CSubroom();
                    success = ((CSubroom)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeTelcoReceive:
                    returnValue = new CTelcoReceive();
                    success = (((CChannel)(CTelcoReceive)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypeTelcoTransmit:
                    returnValue = new CTelcoTransmit();
                    success = (((CChannel)(CTelcoTransmit)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypeTimedEvent:
                    returnValue = new CTimedEvent();
                    success = ((CTimedEvent)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeTimedEvents:
                    returnValue = new CTimedEvents();
                    success = ((CTimedEvents)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeUsbReceive:
                    returnValue = new CUsbReceive();
                    success = ((CUsbReceive)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeUsbTransmit:
                    returnValue = new CUsbTransmit();
                    success = ((CUsbTransmit)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeVersion:
                    returnValue = new CVersion();
                    success = ((CVersion)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeVirtualReference:
                    returnValue = new CVirtualReference();
                    success = ((CVirtualReference)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeVoipCommon:
                    returnValue = new CVoipCommon();
                    success = ((CVoipCommon)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeVoipDialPlan:
                    returnValue = new CVoipDialPlan();
                    success = ((CVoipDialPlan)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeVoipOutboundProxy:
                    returnValue = new CVoipOutboundProxy();
                    success = ((CVoipOutboundProxy)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeVoipProxy:
                    returnValue = new CVoipProxy();
                    success = ((CVoipProxy)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeVoipReceive:
                    returnValue = new CVoipReceive();
                    success = (((CChannel)(CVoipReceive)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypeVoipTLS:
                    returnValue = new CVoipTLS();
                    success = ((CVoipTLS)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeVoipTransmit:
                    returnValue = new CVoipTransmit();
                    success = (((CChannel)(CVoipTransmit)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EDataType.eDataTypeVTable:
                    returnValue = new CVTable();
                    success = ((CVTable)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EDataType.eDataTypeVTableDevice:
                    returnValue = new CVTableDevice();
                    success = ((CVTableDevice)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                // Any data type not listed, including ones that only exist in other format
                // versions, is reported as a failure and gives no object.
                default:
                    success = false;
                    break;
            }

            // Null only when the default branch ran.
            return returnValue;
        }

        #endregion


        #region local methods

        /// <summary>
        /// Works out the format version of a saved byte array and, by ref, what kind of data it
        /// carries. Returns 0 when the array is neither a recognised packet nor a payload with
        /// version 1 to 3; in that case neither ref argument is changed.
        /// </summary>
        private ushort GetRoomRVersionFromByteArray(byte[] byteArray
            , ref EPayloadType payloadType
            , ref EDataType objectType)
        {
            // Stays 0 unless one of the two checks below recognises the data.
            ushort versionNo = 0;

            UInt32 index = 0;
            // Set only by the signature match, so the payload check runs only when no packet
            // header was found.
            bool _packetFound = false;

            // First check if it has a packet structure
            SPacket packet = C1Packet.ByteArrayToPacket(byteArray, ref index);
            // The packet parse is tried first on every input; only when this signature matches is
            // the array treated as a full packet, so any other first bytes fall through to the
            // bare payload check below.
            if (packet.Header.PacketSignature == 18369618753251835629ul)
            {
                // We found a Packet structure
                versionNo = packet.Header.PacketVersion;
                // In the packet case only payloadType is written; objectType keeps whatever the
                // caller passed in, so callers must not read it as a result when a packet was
                // found.
                payloadType = (EPayloadType)packet.Payload.Header.PayloadType;

                _packetFound = true;
            }



            // Check for a payload with version 1 to 3
            if (!_packetFound)
            {
                // A separate index starting at 0 is used so the payload is read from the start of
                // the array, not from wherever the packet parse stopped.
                UInt32 index2 = 0;
                IxteLix.C1Packet.SPayload payload = IxteLix.C1Packet.ByteArrayToPayload(byteArray, ref index2);

                // Only payload versions 1, 2 and 3 are accepted; anything outside that range
                // leaves versionNo at 0 so the caller sees an unknown format.
                if (payload.Header.PayloadVersion >= 1 && payload.Header.PayloadVersion <= 3)
                {
                    versionNo = payload.Header.PayloadVersion;
                    // In the payload case only objectType is written and payloadType keeps the
                    // caller's value, the mirror of the packet case above.
                    objectType = (EDataType)payload.Header.PayloadType;
                }
            }


            return versionNo;
        }

        #endregion

        #endregion

    }

    #endregion

}
