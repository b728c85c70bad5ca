using System;

using IxteLix.Packets;
using IxteLix.Constants;

namespace FileUpConvert
{
    public partial class FileConverter
    {
        #region For testing of version 3 packets Payload -> version 2 packets payload

        /// <summary>
        /// Builds the older-protocol object that matches objectType and loads the given payload
        /// into it. The payload must be an RmrProtocol_V2.C1Packet.SPayload, because every case
        /// casts it to that type. On return, success holds the result of SetPayloadData for the
        /// chosen type. It is false when objectType has no case here. The returned object can be
        /// non-null while success is false, so callers must check success and not just whether the
        /// result is null.
        /// </summary>
        private Object GetRoomRV2ClassFromV2Payload(Object payload, EDataType objectType, ref bool success)
        {
            // retVal stays null only when the default branch is taken. Every listed case assigns a
            // new object before loading data into it.
            Object retVal = null;
            // success is set to true before any case runs, and it is a ref parameter, so the
            // caller's variable is already true at this point. If a cast below throws, the
            // exception leaves success still true. A caller that catches the exception must not
            // read success as a sign that loading worked.
            success = true;

            // Each case follows the same order: construct the matching V2 object, then call
            // SetPayloadData on it with the payload and false. The object must be created before
            // the load because SetPayloadData fills an existing instance. The same false argument
            // is passed in every case, so a new case should pass it too, to keep the results
            // consistent with the existing types.
            switch (objectType)
            {
                // Each case sits in its own braces, so the same local pattern can be repeated
                // without name clashes. Every case ends with break, because C# does not allow
                // falling through into the next case.
                case EDataType.eAdaptiveVolume:
                {
                    retVal = new RmrProtocol_V2.CAdaptiveVolume();
                    // The payload is cast on every call rather than once at the top. An object
                    // passed in that is not a V2 SPayload therefore throws InvalidCastException
                    // here, and not earlier. By then retVal has already been assigned.
                    success = ((RmrProtocol_V2.CAdaptiveVolume)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eAECRef:
                {
                    retVal = new RmrProtocol_V2.CAECRef();
                    success = ((RmrProtocol_V2.CAECRef)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eAudioConfiguration:
                {
                    retVal = new RmrProtocol_V2.CAudioConfiguration();
                    // Here the new object is cast to CConfig, not to its own type, before
                    // SetPayloadData is called. C# binds a non-virtual method by the static type
                    // of the expression. If a derived class hides SetPayloadData with its own
                    // version, this cast decides which one runs. Changing the cast could therefore
                    // change which load logic is used.
                    success = ((RmrProtocol_V2.CConfig)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eAutomaticGainControl:
                {
                    retVal = new RmrProtocol_V2.CAutomaticGainControl();
                    success = ((RmrProtocol_V2.CAutomaticGainControl)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eAVBReceive:
                {
                    retVal = new RmrProtocol_V2.CAVB();
                    // The object is cast to CChannel rather than CAVB, so the load goes through
                    // the CChannel form of SetPayloadData. The same pattern is used for the other
                    // channel-like types in this method: microphones, inputs, outputs, faders,
                    // telco, VoIP receive and transmit, submix, ducker, power amp and class D
                    // output. Keep the cast as it is when editing these cases, or the bound method
                    // may differ.
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eAVBStreaming:
                {
                    retVal = new RmrProtocol_V2.CAVBStream();
                    success = ((RmrProtocol_V2.CAVBStream)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eBasicMicrophone:
                {
                    retVal = new RmrProtocol_V2.CBasicMicrophone();
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eBeamFormMic:
                {
                    retVal = new RmrProtocol_V2.CBeamFormingMicrophone();
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eChannel:
                {
                    retVal = new RmrProtocol_V2.CChannel();
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eConnector:
                {
                    retVal = new RmrProtocol_V2.CChannelConnector();
                    success = ((RmrProtocol_V2.CChannelConnector)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eClassDOutput:
                {
                    retVal = new RmrProtocol_V2.CClassDOutput();
                    // Cast to CChannel for the same reason as the other channel-like cases: the
                    // static type selects which SetPayloadData is called.
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eCobra:
                {
                    retVal = new RmrProtocol_V2.CCobraNet();
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eCommand:
                {
                    retVal = new RmrProtocol_V2.CCommand();
                    success = ((RmrProtocol_V2.CCommand)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eCommandString:
                {
                    retVal = new RmrProtocol_V2.CCommandString();
                    success = ((RmrProtocol_V2.CCommandString)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eComponentGroup:
                {
                    retVal = new RmrProtocol_V2.CComponentGroup();
                    success = ((RmrProtocol_V2.CComponentGroup)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eCompressor:
                {
                    retVal = new RmrProtocol_V2.CCompressor();
                    success = ((RmrProtocol_V2.CCompressor)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eConfigData:
                {
                    retVal = new RmrProtocol_V2.CConfig();
                    success = ((RmrProtocol_V2.CConfig)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eConnection:
                {
                    retVal = new RmrProtocol_V2.CConnection();
                    success = ((RmrProtocol_V2.CConnection)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eConnectorsInUse:
                {
                    retVal = new RmrProtocol_V2.CConnectorsInUse();
                    success = ((RmrProtocol_V2.CConnectorsInUse)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eControllerGeneric:
                {
                    retVal = new RmrProtocol_V2.CController();
                    success = ((RmrProtocol_V2.CController)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eControllerAllocationObj:
                {
                    retVal = new RmrProtocol_V2.CControllerAllocationObj();
                    success = ((RmrProtocol_V2.CControllerAllocationObj)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eEventMatrixEvent:
                {
                    retVal = new RmrProtocol_V2.CConvergeMatrixEvent();
                    success = ((RmrProtocol_V2.CConvergeMatrixEvent)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.econvMatrixEventCmdObj:
                {
                    retVal = new RmrProtocol_V2.CConvMatrixEvtCommand();
                    success = ((RmrProtocol_V2.CConvMatrixEvtCommand)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eCrosspointObj:
                {
                    retVal = new RmrProtocol_V2.CCrosspoint();
                    success = ((RmrProtocol_V2.CCrosspoint)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }
                case EDataType.eDanteCardInfo:
                {
                    retVal = new RmrProtocol_V2.CDanteCardInfo();
                    success = ((RmrProtocol_V2.CDanteCardInfo)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eDanteInput:
                {
                    retVal = new RmrProtocol_V2.CDanteInput();
                    success = ((RmrProtocol_V2.CDanteInput)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eDanteOutput:
                {
                    retVal = new RmrProtocol_V2.CDanteOutput();
                    success = ((RmrProtocol_V2.CDanteOutput)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eTheDelay:
                {
                    retVal = new RmrProtocol_V2.CDelay();
                    success = ((RmrProtocol_V2.CDelay)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eDevice:
                {
                    retVal = new RmrProtocol_V2.CDevice();
                    success = ((RmrProtocol_V2.CDevice)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eDeviceCardPair:
                {
                    retVal = new RmrProtocol_V2.CDeviceCardPair();
                    success = ((RmrProtocol_V2.CDeviceCardPair)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eDevicePoolResource:
                {
                    retVal = new RmrProtocol_V2.CDevicePoolResource();
                    success = ((RmrProtocol_V2.CDevicePoolResource)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eDeviceResource:
                {
                    retVal = new RmrProtocol_V2.CDeviceResource();
                    success = ((RmrProtocol_V2.CDeviceResource)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eDivider:
                {
                    retVal = new RmrProtocol_V2.CDivider();
                    success = ((RmrProtocol_V2.CDivider)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eDucker:
                {
                    retVal = new RmrProtocol_V2.CDucker();
                    // Cast to CChannel like the other channel-like cases, so the CChannel form of
                    // SetPayloadData handles the load.
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eEthernetPort:
                {
                    retVal = new RmrProtocol_V2.CEthernetValues();
                    success = ((RmrProtocol_V2.CEthernetValues)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eEventAction:
                {
                    retVal = new RmrProtocol_V2.CEventAction();
                    success = ((RmrProtocol_V2.CEventAction)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eFader:
                {
                    retVal = new RmrProtocol_V2.CFader();
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eFeedbackElimination:
                {
                    retVal = new RmrProtocol_V2.CFeedbackElimination();
                    success = ((RmrProtocol_V2.CFeedbackElimination)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eFilter:
                {
                    retVal = new RmrProtocol_V2.CFilter();
                    success = ((RmrProtocol_V2.CFilter)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case  EDataType.eGatingGroup:
                {
                    // Note that this case builds a CGate for eGatingGroup, and the case below
                    // builds a CGatingGroup for eGateGain. The enum value passed in, not the class
                    // name, decides which object is created.
                    retVal = new RmrProtocol_V2.CGate();
                    success = ((RmrProtocol_V2.CGate)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eGateGain:
                {
                    retVal = new RmrProtocol_V2.CGatingGroup();
                    success = ((RmrProtocol_V2.CGatingGroup)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eGatingProps:
                {
                    retVal = new RmrProtocol_V2.CGatingGroupProps();
                    success = ((RmrProtocol_V2.CGatingGroupProps)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eGLink:
                {
                    retVal = new RmrProtocol_V2.CGLink();
                    success = ((RmrProtocol_V2.CGLink)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eGlobalSystem:
                {
                    retVal = new RmrProtocol_V2.CGlobalSystem();
                    success = ((RmrProtocol_V2.CGlobalSystem)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eGPIOPin:
                {
                    retVal = new RmrProtocol_V2.CGPIOPin();
                    success = ((RmrProtocol_V2.CGPIOPin)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eGPIOProps:
                {
                    retVal = new RmrProtocol_V2.CGPIOProps();
                    success = ((RmrProtocol_V2.CGPIOProps)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eGraphicEQ:
                {
                    retVal = new RmrProtocol_V2.CGraphicEqualizer();
                    success = ((RmrProtocol_V2.CGraphicEqualizer)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eIDList:
                {
                    retVal = new RmrProtocol_V2.CIDList();
                    success = ((RmrProtocol_V2.CIDList)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eIDNode:
                {
                    retVal = new RmrProtocol_V2.CIDNode();
                    success = ((RmrProtocol_V2.CIDNode)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eInput:
                {
                    retVal = new RmrProtocol_V2.CInput();
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eKernel:
                {
                    retVal = new RmrProtocol_V2.CKernel();
                    success = ((RmrProtocol_V2.CKernel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eKernelRoomChannel:
                {
                    retVal = new RmrProtocol_V2.CKernelRoomChannel();
                    success = ((RmrProtocol_V2.CKernelRoomChannel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eLimiter:
                {
                    retVal = new RmrProtocol_V2.CLimiter();
                    success = ((RmrProtocol_V2.CLimiter)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eLocationID:
                {
                    retVal = new RmrProtocol_V2.CLocationID();
                    success = ((RmrProtocol_V2.CLocationID)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eLogicalComponent:
                {
                    retVal = new RmrProtocol_V2.CLogicalComponent();
                    success = ((RmrProtocol_V2.CLogicalComponent)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eMacro:
                {
                    retVal = new RmrProtocol_V2.CMacro();
                    success = ((RmrProtocol_V2.CMacro)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eMetering:
                {
                    retVal = new RmrProtocol_V2.CMeter();
                    success = ((RmrProtocol_V2.CMeter)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eMicrophone:
                {
                    retVal = new RmrProtocol_V2.CMicrophone();
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eNoiseCancellation:
                {
                    retVal = new RmrProtocol_V2.CNoiseCancellation();
                    success = ((RmrProtocol_V2.CNoiseCancellation)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eNoiseGate:
                {
                    retVal = new RmrProtocol_V2.CNoiseGate();
                    success = ((RmrProtocol_V2.CNoiseGate)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }


                case EDataType.eOutput:
                {
                    retVal = new RmrProtocol_V2.COutput();
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eOutputGR:
                {
                    retVal = new RmrProtocol_V2.COutputGR();
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.ePhoneBook:
                {
                    retVal = new RmrProtocol_V2.CPhoneBook();
                    success = ((RmrProtocol_V2.CPhoneBook)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.ePhonebookEntry:
                {
                    retVal = new RmrProtocol_V2.CPhoneBookEntry();
                    success = ((RmrProtocol_V2.CPhoneBookEntry)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.ePhysicalComponent:
                {
                    retVal = new RmrProtocol_V2.CPhysicalComponent();
                    success = ((RmrProtocol_V2.CPhysicalComponent)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.ePhysicalRoom:
                {
                    retVal = new RmrProtocol_V2.CPhysicalRoom();
                    success = ((RmrProtocol_V2.CPhysicalRoom)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.ePLinkDeviceAllocation:
                {
                    retVal = new RmrProtocol_V2.CPLinkDeviceAllocation();
                    success = ((RmrProtocol_V2.CPLinkDeviceAllocation)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.ePowerAmp:
                {
                    retVal = new RmrProtocol_V2.CPowerAmp();
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.ePowerAmpCommon:
                {
                    retVal = new RmrProtocol_V2.CPowerAmpCommon();
                    success = ((RmrProtocol_V2.CPowerAmpCommon)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case  EDataType.ePreset:
                {
                    retVal = new RmrProtocol_V2.CPreset();
                    // A CPreset is loaded through the CConfig form of SetPayloadData, in the same
                    // way as eAudioConfiguration above. Both cases depend on that static type to
                    // select the method.
                    success = ((RmrProtocol_V2.CConfig)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.RedundantDevInfo:
                {
                    retVal = new RmrProtocol_V2.CRedundantDevInfo();
                    success = ((RmrProtocol_V2.CRedundantDevInfo)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eRoomChannel:
                {
                    retVal = new RmrProtocol_V2.CRoomChannel();
                    success = ((RmrProtocol_V2.CRoomChannel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eSerialPort:
                {
                    retVal = new RmrProtocol_V2.CSerialPort();
                    success = ((RmrProtocol_V2.CSerialPort)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eSignalGenerator:
                {
                    retVal = new RmrProtocol_V2.CSignalGenerator();
                    success = ((RmrProtocol_V2.CSignalGenerator)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eSNMPSettings:
                {
                    retVal = new RmrProtocol_V2.CSNMPSettings();
                    success = ((RmrProtocol_V2.CSNMPSettings)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eSoundMask:
                {
                    retVal = new RmrProtocol_V2.CSoundMask();
                    success = ((RmrProtocol_V2.CSoundMask)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eStackSettings:
                {
                    retVal = new RmrProtocol_V2.CStackSettings();
                    success = ((RmrProtocol_V2.CStackSettings)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eSubmix:
                {
                    retVal = new RmrProtocol_V2.CSubmix();
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eSubroom:
                {
                    retVal = new RmrProtocol_V2.CSubroom();
                    success = ((RmrProtocol_V2.CSubroom)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eTelcoReceive:
                {
                    retVal = new RmrProtocol_V2.CTelcoReceive();
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eTelcoTransmit:
                {
                    retVal = new RmrProtocol_V2.CTelcoTransmit();
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eTimedEvent:
                {
                    retVal = new RmrProtocol_V2.CTimedEvent();
                    success = ((RmrProtocol_V2.CTimedEvent)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eTimedEvents:
                {
                    retVal = new RmrProtocol_V2.CTimedEvents();
                    success = ((RmrProtocol_V2.CTimedEvents)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eUsbReceive:
                {
                    retVal = new RmrProtocol_V2.CUsbReceive();
                    success = ((RmrProtocol_V2.CUsbReceive)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eUsbTransmit:
                {
                    retVal = new RmrProtocol_V2.CUsbTransmit();
                    success = ((RmrProtocol_V2.CUsbTransmit)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eVersion:
                {
                    retVal = new RmrProtocol_V2.CVersion();
                    success = ((RmrProtocol_V2.CVersion)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eVirtualReference:
                {
                    retVal = new RmrProtocol_V2.CVirtualReference();
                    success = ((RmrProtocol_V2.CVirtualReference)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eVoipCommon:
                {
                    retVal = new RmrProtocol_V2.CVoipCommon();
                    success = ((RmrProtocol_V2.CVoipCommon)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eVoipDialPlan:
                {
                    retVal = new RmrProtocol_V2.CVoipDialPlan();
                    success = ((RmrProtocol_V2.CVoipDialPlan)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eVoipOutboundProxy:
                {
                    retVal = new RmrProtocol_V2.CVoipOutboundProxy();
                    success = ((RmrProtocol_V2.CVoipOutboundProxy)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eVoipProxy:
                {
                    retVal = new RmrProtocol_V2.CVoipProxy();
                    success = ((RmrProtocol_V2.CVoipProxy)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eVoipReceive:
                {
                    retVal = new RmrProtocol_V2.CVoipReceive();
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eVoipTls:
                {
                    retVal = new RmrProtocol_V2.CVoipTLS();
                    success = ((RmrProtocol_V2.CVoipTLS)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eVoipTransmit:
                {
                    retVal = new RmrProtocol_V2.CVoipTransmit();
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eVTable:
                {
                    retVal = new RmrProtocol_V2.CVTable();
                    success = ((RmrProtocol_V2.CVTable)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eVTableDevice:
                {
                    retVal = new RmrProtocol_V2.CVTableDevice();
                    success = ((RmrProtocol_V2.CVTableDevice)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eSurvos_SMTP:
                {
                    retVal = new RmrProtocol_V2.CSMTP();
                    success = ((RmrProtocol_V2.CSMTP)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eEQBand:
                {
                    retVal = new RmrProtocol_V2.CEQBand();
                    success = ((RmrProtocol_V2.CEQBand)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                case EDataType.eSundanceKernel:
                {
                    retVal = new RmrProtocol_V2.CSundanceKernel();
                    success = ((RmrProtocol_V2.CSundanceKernel)retVal).SetPayloadData((RmrProtocol_V2.C1Packet.SPayload)payload, false);
                    break;
                }

                // Any EDataType that has no case above ends up here. The method then reports
                // failure and returns null without touching the payload, so no cast of the payload
                // happens for such types. A type added to EDataType returns false until a case is
                // written for it.
                default:
                    success = false;
                    break;

            }

            // The return value is null only on the default path. In every other path it is the new
            // object, whether or not its load succeeded; the only way to tell is the value of
            // success.
            return retVal;
        }
        #endregion

    }
}
