/*
 * Works out how stored RoomR V3 data is laid out and rebuilds typed objects from it, as one part
 * of the FileConverter class. GetRoomRVersionFromByteArray first reads a byte array as a full
 * C1Packet and, if the signature does not match, reads it again from offset zero as a bare
 * payload. It returns a version number and writes the payload type to one of its two ref
 * parameters. GetRoomRV3ClassFromV3Payload takes a payload and an EPayloadType, creates the
 * matching empty class and fills it through that class's SetPayloadData, reporting the outcome
 * through a ref flag. The only instance state here is one EPACommandConverter created with each
 * FileConverter.
 */
using System;

#region RoomR V3 Usings

using IxteLix;
using IxteLix.Constants;
using C1Packet = RmrProtocol.C1Packet;
using CLocationID = RmrProtocol.CLocationID;
using SPacket = RmrProtocol.C1Packet.SPacket;
using SPayload = RmrProtocol.C1Packet.SPayload;

#endregion


namespace FileUpConvert
{
    #region RoomR V3 To SolroRa V3 Conversion Methods

    public partial class FileConverter
    {
        #region RoomR V3 to SolroRa V3 Conversion Methods

        #region Convert Constants

        /// <summary>
        /// One converter instance is created when the FileConverter is constructed and kept for
        /// that object's lifetime, so every call on the same FileConverter shares it.
        /// </summary>
        private EPACommandConverter _EPACommandConverter = new EPACommandConverter();

        #endregion

        #region Convert Types

        /// <summary>
        /// Byte-backed tag for the kinds of object the converter can be handed: raw bytes, a packet
        /// structure, a payload structure, a class instance or a file path. Because None is 0,
        /// default(EObjectType), and so any field of this type left unassigned, reads as None.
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
        /// Maps a payload type to its class and fills that class from the payload. Each case
        /// creates an empty instance, casts the boxed payload to SPayload and passes it to that
        /// instance's SetPayloadData with the same two flags (false, true), storing the returned
        /// bool in success. The new object is returned even when SetPayloadData reports failure, so
        /// callers must check success and not only test the result for null. If payload holds
        /// anything other than an SPayload, the cast throws InvalidCastException instead of setting
        /// success to false.
        /// </summary>
        private object GetRoomRV3ClassFromV3Payload(object payload, EPayloadType objectType, ref bool success)
        {
            // Stays null only when no case matches; every named case assigns an instance before it
            // fills it.
            object returnValue = null;

            success = true;
            switch (objectType)
            {
                // Every case follows this pattern. For example, objectType AdaptiveVolume yields a
                // CAdaptiveVolume loaded from the payload, and success is whatever its
                // SetPayloadData returns. The payload's own header type is not checked against
                // objectType here, so agreement between the two is left to the caller.
                case EPayloadType.AdaptiveVolume:
                    returnValue = new CAdaptiveVolume();
                    success = ((CAdaptiveVolume)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.AECRef:
                    returnValue = new CAECRef();
                    success = ((CAECRef)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.AudioConfiguration:
                    returnValue = new CAudioConfiguration();
                    success = (((CAudioConfiguration)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EPayloadType.AutomaticGainControl:
                    returnValue = new CAutomaticGainControl();
                    success = ((CAutomaticGainControl)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.AVB:
                    returnValue = new CAVB();
                    success = (((CAVB)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EPayloadType.AVBStream:
                    returnValue = new CAVBStream();
                    success = ((CAVBStream)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.BasicMicrophone:
                    returnValue = new CBasicMicrophone();
                    success = (((CBasicMicrophone)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EPayloadType.BeamFormingMicrophone:
                    returnValue = new CBeamFormingMicrophone();
                    success = (((CBeamFormingMicrophone)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EPayloadType.Channel:
                    returnValue = new CChannel();
                    success = ((CChannel)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.ChannelConnector:
                    returnValue = new CChannelConnector();
                    success = ((CChannelConnector)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.ClassDOutput:
                    returnValue = new CClassDOutput();
                    success = (((CClassDOutput)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EPayloadType.CobraNet:
                    returnValue = new CCobraNet();
                    success = (((CCobraNet)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                // Command payloads become a CCommand here. The EPACommandConverter field is not
                // involved in this mapping.
                case EPayloadType.Command:
                    returnValue = new CCommand();
                    success = ((CCommand)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.CommandString:
                    returnValue = new CCommandString();
                    success = ((CCommandString)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.ComponentGroup:
                    returnValue = new CComponentGroup();
                    success = ((CComponentGroup)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.Compressor:
                    returnValue = new CCompressor();
                    success = (((CCompressor)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EPayloadType.Config:
                    returnValue = new CConfig();
                    success = ((CConfig)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.Connection:
                    returnValue = new CConnection();
                    success = ((CConnection)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.ConnectorsInUse:
                    returnValue = new CConnectorsInUse();
                    success = ((CConnectorsInUse)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.Controller:
                    returnValue = new CController();
                    success = ((CController)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.ControllerAllocationObj:
                    returnValue = new CControllerAllocationObj();
                    success = ((CControllerAllocationObj)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.ConvergeMatrixEvent:
                    returnValue = new CConvergeMatrixEvent();
                    success = ((CConvergeMatrixEvent)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.ConvMatrixEvtCommand:
                    returnValue = new CConvMatrixEvtCommand();
                    success = ((CConvMatrixEvtCommand)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.Crosspoint:
                    returnValue = new CCrosspoint();
                    success = ((CCrosspoint)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.DanteCardInfo:
                    returnValue = new CDanteCardInfo();
                    success = ((CDanteCardInfo)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.DanteInput:
                    returnValue = new CDanteInput();
                    success = ((CDanteInput)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.DanteOutput:
                    returnValue = new CDanteOutput();
                    success = ((CDanteOutput)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.Delay:
                    returnValue = new CDelay();
                    success = ((CDelay)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                // The GRDevice case builds a CGRDevice. The case order here does not follow the
                // enum's alphabetical names exactly, so look up a type by its case label and not
                // by its position.
                case EPayloadType.GRDevice:
                    returnValue = new CGRDevice();
                    success = ((CGRDevice)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.DeviceCardPair:
                    returnValue = new CDeviceCardPair();
                    success = ((CDeviceCardPair)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.DevicePoolResource:
                    returnValue = new CDevicePoolResource();
                    success = ((CDevicePoolResource)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.DeviceResource:
                    returnValue = new CDeviceResource();
                    success = ((CDeviceResource)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.Divider:
                    returnValue = new CDivider();
                    success = ((CDivider)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.Ducker:
                    returnValue = new CDucker();
                    success = (((CDucker)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EPayloadType.EthernetValues:
                    returnValue = new CEthernetValues();
                    success = ((CEthernetValues)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.EventAction:
                    returnValue = new CEventAction();
                    success = ((CEventAction)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.Fader:
                    returnValue = new CFader();
                    success = (((CFader)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EPayloadType.FeedbackElimination:
                    returnValue = new CFeedbackElimination();
                    success = ((CFeedbackElimination)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.Filter:
                    returnValue = new CFilter();
                    success = (((CFilter)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EPayloadType.Gate:
                    returnValue = new CGate();
                    success = ((CGate)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.GatingGroup:
                    returnValue = new CGatingGroup();
                    success = ((CGatingGroup)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.GatingGroupProps:
                    returnValue = new CGatingGroupProps();
                    success = ((CGatingGroupProps)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.GLink:
                    returnValue = new CGLink();
                    success = ((CGLink)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.GlobalSystem:
                    returnValue = new CGlobalSystem();
                    success = ((CGlobalSystem)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.GPIOPin:
                    returnValue = new CGPIOPin();
                    success = ((CGPIOPin)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.GPIOProps:
                    returnValue = new CGPIOProps();
                    success = ((CGPIOProps)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.GraphicEqualizer:
                    returnValue = new CGraphicEqualizer();
                    success = ((CGraphicEqualizer)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.IDList:
                    returnValue = new CIDList();
                    success = ((CIDList)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                // Unlike its neighbours, this type is qualified with the RmrProtocol namespace, so
                // it binds to that namespace's CIDNode instead of being resolved through the using
                // directives at the top of the file.
                case EPayloadType.IDNode:
                    returnValue = new RmrProtocol.CIDNode();
                    success = ((RmrProtocol.CIDNode)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.Input:
                    returnValue = new CInput();
                    success = (((CInput)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EPayloadType.Kernel:
                    returnValue = new CKernel();
                    success = ((CKernel)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.KernelRoomChannel:
                    returnValue = new CKernelRoomChannel();
                    success = ((CKernelRoomChannel)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.Limiter:
                    returnValue = new CLimiter();
                    success = ((CLimiter)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                // CLocationID here is the alias declared at the top of the file for
                // RmrProtocol.CLocationID, so this case also builds the RmrProtocol type.
                case EPayloadType.LocationID:
                    returnValue = new CLocationID();
                    success = ((CLocationID)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.LogicalComponent:
                    returnValue = new CLogicalComponent();
                    success = ((CLogicalComponent)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.Macro:
                    returnValue = new CMacro();
                    success = ((CMacro)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.Meter:
                    returnValue = new CMeter();
                    success = ((CMeter)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.Microphone:
                    returnValue = new CMicrophone();
                    success = (((CMicrophone)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EPayloadType.NoiseCancellation:
                    returnValue = new CNoiseCancellation();
                    success = ((CNoiseCancellation)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.NoiseGate:
                    returnValue = new CNoiseGate();
                    success = ((CNoiseGate)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.Output:
                    returnValue = new COutput();
                    success = (((COutput)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EPayloadType.OutputGR:
                    returnValue = new COutputGR();
                    success = (((COutputGR)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EPayloadType.PhoneBook:
                    returnValue = new CPhoneBook();
                    success = ((CPhoneBook)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.PhoneBookEntry:
                    returnValue = new CPhoneBookEntry();
                    success = ((CPhoneBookEntry)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.PhysicalComponent:
                    returnValue = new CPhysicalComponent();
                    success = ((CPhysicalComponent)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.PhysicalRoom:
                    returnValue = new CPhysicalRoom();
                    success = ((CPhysicalRoom)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.PLinkDeviceAllocation:
                    returnValue = new CPLinkDeviceAllocation();
                    success = ((CPLinkDeviceAllocation)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.PowerAmp:
                    returnValue = new CPowerAmp();
                    success = (((CPowerAmp)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EPayloadType.PowerAmpCommon:
                    returnValue = new CPowerAmpCommon();
                    success = ((CPowerAmpCommon)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.Preset:
                    returnValue = new CPreset();
                    success = (((CPreset)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EPayloadType.RedundantDevInfo:
                    returnValue = new CRedundantDevInfo();
                    success = ((CRedundantDevInfo)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.RoomChannel:
                    returnValue = new CRoomChannel();
                    success = ((CRoomChannel)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.SerialPort:
                    returnValue = new CSerialPort();
                    success = ((CSerialPort)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.SignalGenerator:
                    returnValue = new CSignalGenerator();
                    success = ((CSignalGenerator)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.SNMPSettings:
                    returnValue = new CSNMPSettings();
                    success = ((CSNMPSettings)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.SoundMask:
                    returnValue = new CSoundMask();
                    success = ((CSoundMask)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.StackSettings:
                    returnValue = new CStackSettings();
                    success = ((CStackSettings)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.Submix:
                    returnValue = new CSubmix();
                    success = (((CSubmix)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EPayloadType.Subroom:
                    returnValue = new CSubroom();
                    success = ((CSubroom)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.TelcoReceive:
                    returnValue = new CTelcoReceive();
                    success = (((CTelcoReceive)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EPayloadType.TelcoTransmit:
                    returnValue = new CTelcoTransmit();
                    success = (((CTelcoTransmit)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EPayloadType.TimedEvent:
                    returnValue = new CTimedEvent();
                    success = ((CTimedEvent)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.TimedEvents:
                    returnValue = new CTimedEvents();
                    success = ((CTimedEvents)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.UsbReceive:
                    returnValue = new CUsbReceive();
                    success = ((CUsbReceive)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.UsbTransmit:
                    returnValue = new CUsbTransmit();
                    success = ((CUsbTransmit)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.Version:
                    returnValue = new CVersion();
                    success = ((CVersion)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.VirtualReference:
                    returnValue = new CVirtualReference();
                    success = ((CVirtualReference)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.VoipCommon:
                    returnValue = new CVoipCommon();
                    success = ((CVoipCommon)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.VoipDialPlan:
                    returnValue = new CVoipDialPlan();
                    success = ((CVoipDialPlan)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.VoipOutboundProxy:
                    returnValue = new CVoipOutboundProxy();
                    success = ((CVoipOutboundProxy)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.VoipProxy:
                    returnValue = new CVoipProxy();
                    success = ((CVoipProxy)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.VoipReceive:
                    returnValue = new CVoipReceive();
                    success = (((CVoipReceive)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EPayloadType.VoipTLS:
                    returnValue = new CVoipTLS();
                    success = ((CVoipTLS)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.VoipTransmit:
                    returnValue = new CVoipTransmit();
                    success = (((CVoipTransmit)returnValue).SetPayloadData((SPayload)payload, false, true));
                    break;
                case EPayloadType.VTable:
                    returnValue = new CVTable();
                    success = ((CVTable)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                case EPayloadType.VTableDevice:
                    returnValue = new CVTableDevice();
                    success = ((CVTableDevice)returnValue).SetPayloadData((SPayload)payload, false, true);
                    break;
                // Any EPayloadType without a case lands here, including numbers cast to the enum
                // that match no named member. The method then returns null with success false. A
                // new payload type must get its own case above, or it will always fail this way.
                default:
                    success = false;
                    break;
            }

            return returnValue;
        }

        #endregion


        #region local methods

        /// <summary>
        /// Finds out which version a stored byte array holds and which payload type it carries. The
        /// result is the version number, or 0 when the bytes are neither a signed packet nor a
        /// payload of version 1 to 3. Only one ref parameter is written, and only on a match: the
        /// packet form sets payloadType and the bare-payload form sets objectType. Whatever the
        /// caller put into the other parameter, or into both when nothing matches, is left as it
        /// was.
        /// </summary>
        private ushort GetRoomRVersionFromByteArray(byte[] byteArray
            , ref EPayloadType payloadType
            , ref EPayloadType objectType)
        {
            // Zero marks "not recognised"; it is returned unchanged when both checks below fail.
            ushort versionNo = 0;

            // Passed by ref to the packet reader, which may move it forward. It is not read again
            // afterwards, because the bare-payload attempt keeps its own index.
            UInt32 index = 0;
            bool _packetFound = false;

            // First check if it has a packet structure
            SPacket packet = C1Packet.ByteArrayToPacket(byteArray, ref index);
            // The signature comparison alone decides whether the bytes are a packet. When it
            // fails, everything parsed into packet is discarded and the bytes are tried again as a
            // bare payload.
            if (packet.Header.PacketSignature == C1Packet.PacketSignature)
            {
                // We found a Packet structure. The one C1Packet writes packet version 1 for every
                // protocol version; the command's version is its payload's.
                versionNo = packet.Payload.Header.PayloadVersion;
                // The raw header number is cast straight to EPayloadType. C# does not check enum
                // casts, so an unknown number passes through here and only fails later, for
                // example at the default case of GetRoomRV3ClassFromV3Payload.
                payloadType = (EPayloadType)packet.Payload.Header.PayloadType;

                // Setting this flag skips the bare-payload attempt, so a signed packet is never
                // also read as a payload.
                _packetFound = true;
            }



            // Check for a payload with version 1 to 3
            if (!_packetFound)
            {
                // A fresh index starting at zero makes the bare payload parse from the first byte
                // of the array, not from wherever the failed packet read stopped.
                UInt32 index2 = 0;
                // Reads the same bytes as a payload header and body. Only its header version and
                // type are used below.
                C1Packet.SPayload payload = C1Packet.ByteArrayToPayload(byteArray, ref index2);

                // Only versions 1, 2 and 3 are accepted. For example, a header version of 2
                // returns 2 and sets objectType, while a version of 0 or 4 leaves the result at 0
                // and objectType untouched. This range keeps arbitrary bytes from being taken as a
                // valid payload.
                if (payload.Header.PayloadVersion >= 1 && payload.Header.PayloadVersion <= 3)
                {
                    versionNo = payload.Header.PayloadVersion;
                    // This branch writes objectType and not payloadType, the reverse of the packet
                    // branch. Callers must read whichever parameter matches the form that was
                    // found.
                    objectType = (EPayloadType)payload.Header.PayloadType;
                }
            }


            // A nonzero value means one of the two forms matched. The packet branch can return any
            // version found in a signed packet, while the bare-payload branch only returns 1 to 3.
            return versionNo;
        }

        #endregion

        #endregion

    }

    #endregion

}
