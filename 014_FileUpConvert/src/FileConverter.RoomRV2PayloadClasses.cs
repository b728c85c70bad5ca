/*
 * Builds a protocol object of the kind named by objectType and loads it from a C1Packet payload. A
 * single switch picks the class, creates it, casts the payload to C1Packet.SPayload and passes it
 * to that object's SetPayloadData with false as the second argument. The new object is the return
 * value, and the bool from SetPayloadData comes back through the ref flag. Most kinds map to
 * RmrProtocol_V2 classes and two map to RmrProtocol classes. Any kind the switch does not list
 * returns null with the flag false, so callers must check the flag and not only the returned
 * object.
 */
using C1Packet = RmrProtocol.C1Packet;
using System;

using IxteLix.Constants;

namespace FileUpConvert
{
    public partial class FileConverter
    {
        #region For testing of version 3 packets Payload -> version 2 packets payload

        /// <summary>
        /// Returns the built object typed as Object, so the caller casts it to the class paired
        /// with objectType below. For a listed kind, the result is a new instance even when
        /// SetPayloadData returns false. For an unlisted kind, the result is null and success is
        /// false. For every listed kind, payload must hold a C1Packet.SPayload, or the cast inside
        /// the case throws InvalidCastException.
        /// </summary>
        private Object GetRoomRV2ClassFromV2Payload(Object payload, EPayloadType objectType, ref bool success)
        {
            // Declared as Object so that one variable can hold whichever class a case creates. It
            // stays null only on the default path, because every listed case assigns a new
            // instance before calling SetPayloadData. A null result therefore always means the
            // kind was not recognised.
            Object retVal = null;
            // Set on entry so the flag has a value before any case runs. Every path then
            // overwrites it: listed cases store SetPayloadData's result and the default stores
            // false. Because success is a ref parameter, the caller's variable changes at once, so
            // if a cast in a case throws, the caller is left holding true.
            success = true;

            // C# rejects duplicate case labels, so each EPayloadType value can be paired with one
            // class only. Adding a kind means adding a case with its class here. A kind left out
            // does not cause an error and falls silently to default.
            switch (objectType)
            {
                case EPayloadType.AdaptiveVolume:
                {
                    retVal = new RmrProtocol_V2.CAdaptiveVolume();
                    // This is the pattern every case follows: create the class, cast retVal back
                    // to a type that exposes SetPayloadData, and cast payload to
                    // C1Packet.SPayload. For example, AdaptiveVolume with a payload holding an
                    // SPayload yields a CAdaptiveVolume, and success equals whatever its
                    // SetPayloadData returned.
                    success = ((RmrProtocol_V2.CAdaptiveVolume)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.AECRef:
                {
                    retVal = new RmrProtocol_V2.CAECRef();
                    // The payload cast only checks the type and does not convert it. A payload
                    // holding any other type throws InvalidCastException here, before
                    // SetPayloadData runs, and the same happens in every other case.
                    success = ((RmrProtocol_V2.CAECRef)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.AudioConfiguration:
                {
                    retVal = new RmrProtocol_V2.CAudioConfiguration();
                    // The call goes through CConfig, not CAudioConfiguration, so
                    // CAudioConfiguration must derive from CConfig. A cast from Object is checked
                    // only at run time, so a class outside that hierarchy would throw
                    // InvalidCastException here rather than fail to compile.
                    success = ((RmrProtocol_V2.CConfig)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.AutomaticGainControl:
                {
                    retVal = new RmrProtocol_V2.CAutomaticGainControl();
                    success = ((RmrProtocol_V2.CAutomaticGainControl)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.AVB:
                {
                    retVal = new RmrProtocol_V2.CAVB();
                    // CAVB is loaded through CChannel. So are BasicMicrophone,
                    // BeamFormingMicrophone, ClassDOutput, CobraNet, Ducker, Fader, Input,
                    // Microphone, Output, OutputGR, PowerAmp, Submix, TelcoReceive, TelcoTransmit,
                    // VoipReceive and VoipTransmit. Each of those classes must be a CChannel for
                    // its cast to succeed.
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.AVBStream:
                {
                    retVal = new RmrProtocol_V2.CAVBStream();
                    // AVBStream uses its own class and its own cast, unlike AVB just above. A new
                    // kind must be checked against its class hierarchy before it is copied from a
                    // neighbouring case.
                    success = ((RmrProtocol_V2.CAVBStream)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.BasicMicrophone:
                {
                    retVal = new RmrProtocol_V2.CBasicMicrophone();
                    // The microphone kinds (BasicMicrophone, BeamFormingMicrophone and Microphone
                    // further down) each create a different class, but all three load through the
                    // SetPayloadData that CChannel exposes.
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.BeamFormingMicrophone:
                {
                    retVal = new RmrProtocol_V2.CBeamFormingMicrophone();
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Channel:
                {
                    retVal = new RmrProtocol_V2.CChannel();
                    // Channel creates the plain CChannel. Because many kinds cast to CChannel, a
                    // change to CChannel's SetPayloadData reaches every one of them, except where
                    // a derived class overrides a virtual method.
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.ChannelConnector:
                {
                    retVal = new RmrProtocol_V2.CChannelConnector();
                    success = ((RmrProtocol_V2.CChannelConnector)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.ClassDOutput:
                {
                    retVal = new RmrProtocol_V2.CClassDOutput();
                    // ClassDOutput, and CobraNet below, create their own classes but share the
                    // CChannel call. Only the object's real class differs between these cases.
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.CobraNet:
                {
                    retVal = new RmrProtocol_V2.CCobraNet();
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Command:
                {
                    retVal = new RmrProtocol_V2.CCommand();
                    // Command and CommandString create separate classes, each cast to its own
                    // type. Swapping the labels would create one class and cast it to the other,
                    // which throws unless one derives from the other.
                    success = ((RmrProtocol_V2.CCommand)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.CommandString:
                {
                    retVal = new RmrProtocol_V2.CCommandString();
                    success = ((RmrProtocol_V2.CCommandString)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.ComponentGroup:
                {
                    retVal = new RmrProtocol_V2.CComponentGroup();
                    success = ((RmrProtocol_V2.CComponentGroup)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Compressor:
                {
                    retVal = new RmrProtocol_V2.CCompressor();
                    success = ((RmrProtocol_V2.CCompressor)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Config:
                {
                    retVal = new RmrProtocol_V2.CConfig();
                    // Config creates the plain CConfig. AudioConfiguration and Preset reuse this
                    // cast with their own derived classes, so a change to CConfig's SetPayloadData
                    // affects those three kinds.
                    success = ((RmrProtocol_V2.CConfig)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Connection:
                {
                    retVal = new RmrProtocol_V2.CConnection();
                    success = ((RmrProtocol_V2.CConnection)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.ConnectorsInUse:
                {
                    retVal = new RmrProtocol_V2.CConnectorsInUse();
                    success = ((RmrProtocol_V2.CConnectorsInUse)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Controller:
                {
                    retVal = new RmrProtocol_V2.CController();
                    success = ((RmrProtocol_V2.CController)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.ControllerAllocationObj:
                {
                    retVal = new RmrProtocol_V2.CControllerAllocationObj();
                    // ControllerAllocationObj has its own class, apart from CController above. The
                    // two kinds are built independently, and neither case touches the other's
                    // object.
                    success = ((RmrProtocol_V2.CControllerAllocationObj)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.ConvergeMatrixEvent:
                {
                    retVal = new RmrProtocol_V2.CConvergeMatrixEvent();
                    // ConvergeMatrixEvent and ConvMatrixEvtCommand, next, create two different
                    // classes. Each is cast to its own type, so the pairing of label and class has
                    // to stay exact.
                    success = ((RmrProtocol_V2.CConvergeMatrixEvent)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.ConvMatrixEvtCommand:
                {
                    retVal = new RmrProtocol_V2.CConvMatrixEvtCommand();
                    success = ((RmrProtocol_V2.CConvMatrixEvtCommand)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Crosspoint:
                {
                    retVal = new RmrProtocol_V2.CCrosspoint();
                    success = ((RmrProtocol_V2.CCrosspoint)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }
                case EPayloadType.DanteCardInfo:
                {
                    retVal = new RmrProtocol_V2.CDanteCardInfo();
                    // The three Dante kinds create three classes, each loaded through its own type
                    // and not through CChannel, even though DanteInput and DanteOutput share their
                    // naming with channel-like kinds.
                    success = ((RmrProtocol_V2.CDanteCardInfo)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.DanteInput:
                {
                    retVal = new RmrProtocol_V2.CDanteInput();
                    success = ((RmrProtocol_V2.CDanteInput)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.DanteOutput:
                {
                    retVal = new RmrProtocol_V2.CDanteOutput();
                    success = ((RmrProtocol_V2.CDanteOutput)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Delay:
                {
                    retVal = new RmrProtocol_V2.CDelay();
                    success = ((RmrProtocol_V2.CDelay)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.GRDevice:
                {
                    // The enum value GRDevice is paired with the class CDevice. Only this case
                    // links the two, so a search for a class named after the enum value will not
                    // find it.
                    retVal = new RmrProtocol_V2.CDevice();
                    success = ((RmrProtocol_V2.CDevice)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.DeviceCardPair:
                {
                    retVal = new RmrProtocol_V2.CDeviceCardPair();
                    // DeviceCardPair, DevicePoolResource and DeviceResource each have their own
                    // class. None of them goes through CDevice, even though their names share its
                    // stem.
                    success = ((RmrProtocol_V2.CDeviceCardPair)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.DevicePoolResource:
                {
                    retVal = new RmrProtocol_V2.CDevicePoolResource();
                    success = ((RmrProtocol_V2.CDevicePoolResource)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.DeviceResource:
                {
                    retVal = new RmrProtocol_V2.CDeviceResource();
                    success = ((RmrProtocol_V2.CDeviceResource)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Divider:
                {
                    retVal = new RmrProtocol_V2.CDivider();
                    success = ((RmrProtocol_V2.CDivider)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Ducker:
                {
                    retVal = new RmrProtocol_V2.CDucker();
                    // Ducker loads through CChannel, so CDucker must derive from CChannel, or the
                    // cast throws at run time.
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.EthernetValues:
                {
                    retVal = new RmrProtocol_V2.CEthernetValues();
                    success = ((RmrProtocol_V2.CEthernetValues)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.EventAction:
                {
                    retVal = new RmrProtocol_V2.CEventAction();
                    success = ((RmrProtocol_V2.CEventAction)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Fader:
                {
                    retVal = new RmrProtocol_V2.CFader();
                    // Fader is another CChannel-based kind. Its SetPayloadData call binds to the
                    // one CChannel exposes, as in the other channel cases.
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.FeedbackElimination:
                {
                    retVal = new RmrProtocol_V2.CFeedbackElimination();
                    success = ((RmrProtocol_V2.CFeedbackElimination)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Filter:
                {
                    retVal = new RmrProtocol_V2.CFilter();
                    success = ((RmrProtocol_V2.CFilter)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case  EPayloadType.Gate:
                {
                    retVal = new RmrProtocol_V2.CGate();
                    // Gate and NoiseGate, further down, create different classes, and each loads
                    // through its own type.
                    success = ((RmrProtocol_V2.CGate)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.GatingGroup:
                {
                    retVal = new RmrProtocol_V2.CGatingGroup();
                    success = ((RmrProtocol_V2.CGatingGroup)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.GatingGroupProps:
                {
                    retVal = new RmrProtocol_V2.CGatingGroupProps();
                    // GatingGroupProps has its own class, apart from CGatingGroup in the case
                    // above. Each payload kind is paired with exactly one class.
                    success = ((RmrProtocol_V2.CGatingGroupProps)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.GLink:
                {
                    retVal = new RmrProtocol_V2.CGLink();
                    success = ((RmrProtocol_V2.CGLink)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.GlobalSystem:
                {
                    retVal = new RmrProtocol_V2.CGlobalSystem();
                    success = ((RmrProtocol_V2.CGlobalSystem)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.GPIOPin:
                {
                    retVal = new RmrProtocol_V2.CGPIOPin();
                    success = ((RmrProtocol_V2.CGPIOPin)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.GPIOProps:
                {
                    retVal = new RmrProtocol_V2.CGPIOProps();
                    // GPIOPin and GPIOProps create separate classes. A payload tagged GPIOProps is
                    // never loaded into a CGPIOPin.
                    success = ((RmrProtocol_V2.CGPIOProps)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.GraphicEqualizer:
                {
                    retVal = new RmrProtocol_V2.CGraphicEqualizer();
                    success = ((RmrProtocol_V2.CGraphicEqualizer)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.IDList:
                {
                    retVal = new RmrProtocol_V2.CIDList();
                    success = ((RmrProtocol_V2.CIDList)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.IDNode:
                {
                    retVal = new RmrProtocol.CIDNode();
                    // IDNode creates RmrProtocol.CIDNode, from the same namespace as C1Packet, and
                    // not an RmrProtocol_V2 class. The object returned for this kind therefore
                    // comes from the other protocol namespace, even though it leaves the same
                    // method.
                    success = ((RmrProtocol.CIDNode)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Input:
                {
                    retVal = new RmrProtocol_V2.CInput();
                    // Input loads through CChannel, like Output and OutputGR below.
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Kernel:
                {
                    retVal = new RmrProtocol_V2.CKernel();
                    success = ((RmrProtocol_V2.CKernel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.KernelRoomChannel:
                {
                    retVal = new RmrProtocol_V2.CKernelRoomChannel();
                    // Kernel, KernelRoomChannel and SundanceKernel, near the end, each map to
                    // their own class. None of them is loaded through another's type.
                    success = ((RmrProtocol_V2.CKernelRoomChannel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Limiter:
                {
                    retVal = new RmrProtocol_V2.CLimiter();
                    success = ((RmrProtocol_V2.CLimiter)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.LocationID:
                {
                    retVal = new RmrProtocol.CLocationID();
                    // LocationID is the second kind built from RmrProtocol rather than
                    // RmrProtocol_V2. Callers that expect only V2 objects must handle it and
                    // IDNode apart.
                    success = ((RmrProtocol.CLocationID)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.LogicalComponent:
                {
                    retVal = new RmrProtocol_V2.CLogicalComponent();
                    success = ((RmrProtocol_V2.CLogicalComponent)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Macro:
                {
                    retVal = new RmrProtocol_V2.CMacro();
                    success = ((RmrProtocol_V2.CMacro)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Meter:
                {
                    retVal = new RmrProtocol_V2.CMeter();
                    success = ((RmrProtocol_V2.CMeter)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Microphone:
                {
                    retVal = new RmrProtocol_V2.CMicrophone();
                    // Microphone follows the CChannel pattern shared by BasicMicrophone and
                    // BeamFormingMicrophone.
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.NoiseCancellation:
                {
                    retVal = new RmrProtocol_V2.CNoiseCancellation();
                    success = ((RmrProtocol_V2.CNoiseCancellation)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.NoiseGate:
                {
                    retVal = new RmrProtocol_V2.CNoiseGate();
                    success = ((RmrProtocol_V2.CNoiseGate)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    // NoiseCancellation and NoiseGate each load through their own class, not
                    // through CChannel.
                    break;
                }


                case EPayloadType.Output:
                {
                    retVal = new RmrProtocol_V2.COutput();
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.OutputGR:
                {
                    retVal = new RmrProtocol_V2.COutputGR();
                    // OutputGR creates COutputGR but loads, like Output, through CChannel.
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.PhoneBook:
                {
                    retVal = new RmrProtocol_V2.CPhoneBook();
                    success = ((RmrProtocol_V2.CPhoneBook)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.PhoneBookEntry:
                {
                    retVal = new RmrProtocol_V2.CPhoneBookEntry();
                    // PhoneBook and PhoneBookEntry are separate kinds with separate classes. Each
                    // payload is loaded into the one class its label names.
                    success = ((RmrProtocol_V2.CPhoneBookEntry)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.PhysicalComponent:
                {
                    retVal = new RmrProtocol_V2.CPhysicalComponent();
                    success = ((RmrProtocol_V2.CPhysicalComponent)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.PhysicalRoom:
                {
                    retVal = new RmrProtocol_V2.CPhysicalRoom();
                    success = ((RmrProtocol_V2.CPhysicalRoom)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.PLinkDeviceAllocation:
                {
                    retVal = new RmrProtocol_V2.CPLinkDeviceAllocation();
                    success = ((RmrProtocol_V2.CPLinkDeviceAllocation)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.PowerAmp:
                {
                    retVal = new RmrProtocol_V2.CPowerAmp();
                    // PowerAmp loads through CChannel, while PowerAmpCommon in the next case uses
                    // its own class and cast.
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.PowerAmpCommon:
                {
                    retVal = new RmrProtocol_V2.CPowerAmpCommon();
                    success = ((RmrProtocol_V2.CPowerAmpCommon)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case  EPayloadType.Preset:
                {
                    retVal = new RmrProtocol_V2.CPreset();
                    // Preset creates CPreset but loads it through CConfig, the third kind that
                    // does so. CPreset must therefore derive from CConfig.
                    success = ((RmrProtocol_V2.CConfig)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.RedundantDevInfo:
                {
                    retVal = new RmrProtocol_V2.CRedundantDevInfo();
                    success = ((RmrProtocol_V2.CRedundantDevInfo)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.RoomChannel:
                {
                    retVal = new RmrProtocol_V2.CRoomChannel();
                    success = ((RmrProtocol_V2.CRoomChannel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.SerialPort:
                {
                    retVal = new RmrProtocol_V2.CSerialPort();
                    success = ((RmrProtocol_V2.CSerialPort)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.SignalGenerator:
                {
                    retVal = new RmrProtocol_V2.CSignalGenerator();
                    success = ((RmrProtocol_V2.CSignalGenerator)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.SNMPSettings:
                {
                    retVal = new RmrProtocol_V2.CSNMPSettings();
                    success = ((RmrProtocol_V2.CSNMPSettings)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.SoundMask:
                {
                    retVal = new RmrProtocol_V2.CSoundMask();
                    success = ((RmrProtocol_V2.CSoundMask)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.StackSettings:
                {
                    retVal = new RmrProtocol_V2.CStackSettings();
                    success = ((RmrProtocol_V2.CStackSettings)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Submix:
                {
                    retVal = new RmrProtocol_V2.CSubmix();
                    // Submix is a CChannel-based kind, so its load follows the same code path as
                    // the other channel cases.
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Subroom:
                {
                    retVal = new RmrProtocol_V2.CSubroom();
                    success = ((RmrProtocol_V2.CSubroom)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.TelcoReceive:
                {
                    retVal = new RmrProtocol_V2.CTelcoReceive();
                    // TelcoReceive and TelcoTransmit both load through CChannel. The Usb receive
                    // and transmit kinds below use their own classes instead.
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.TelcoTransmit:
                {
                    retVal = new RmrProtocol_V2.CTelcoTransmit();
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.TimedEvent:
                {
                    retVal = new RmrProtocol_V2.CTimedEvent();
                    success = ((RmrProtocol_V2.CTimedEvent)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.TimedEvents:
                {
                    // TimedEvent and TimedEvents create different classes. Mixing up these two
                    // labels would cast an object to an unrelated type.
                    retVal = new RmrProtocol_V2.CTimedEvents();
                    success = ((RmrProtocol_V2.CTimedEvents)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.UsbReceive:
                {
                    retVal = new RmrProtocol_V2.CUsbReceive();
                    success = ((RmrProtocol_V2.CUsbReceive)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.UsbTransmit:
                {
                    retVal = new RmrProtocol_V2.CUsbTransmit();
                    // UsbReceive and UsbTransmit each cast to their own class, unlike the Telco
                    // and Voip receive/transmit pairs, which go through CChannel.
                    success = ((RmrProtocol_V2.CUsbTransmit)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.Version:
                {
                    retVal = new RmrProtocol_V2.CVersion();
                    success = ((RmrProtocol_V2.CVersion)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.VirtualReference:
                {
                    retVal = new RmrProtocol_V2.CVirtualReference();
                    success = ((RmrProtocol_V2.CVirtualReference)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.VoipCommon:
                {
                    retVal = new RmrProtocol_V2.CVoipCommon();
                    // VoipCommon, VoipDialPlan, VoipOutboundProxy, VoipProxy and VoipTLS each load
                    // through their own class. Only VoipReceive and VoipTransmit go through
                    // CChannel.
                    success = ((RmrProtocol_V2.CVoipCommon)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.VoipDialPlan:
                {
                    retVal = new RmrProtocol_V2.CVoipDialPlan();
                    success = ((RmrProtocol_V2.CVoipDialPlan)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.VoipOutboundProxy:
                {
                    retVal = new RmrProtocol_V2.CVoipOutboundProxy();
                    success = ((RmrProtocol_V2.CVoipOutboundProxy)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.VoipProxy:
                {
                    retVal = new RmrProtocol_V2.CVoipProxy();
                    success = ((RmrProtocol_V2.CVoipProxy)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.VoipReceive:
                {
                    retVal = new RmrProtocol_V2.CVoipReceive();
                    // VoipReceive creates CVoipReceive and loads it through CChannel.
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.VoipTLS:
                {
                    retVal = new RmrProtocol_V2.CVoipTLS();
                    success = ((RmrProtocol_V2.CVoipTLS)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.VoipTransmit:
                {
                    retVal = new RmrProtocol_V2.CVoipTransmit();
                    // VoipTransmit follows the CChannel pattern of VoipReceive.
                    success = ((RmrProtocol_V2.CChannel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.VTable:
                {
                    retVal = new RmrProtocol_V2.CVTable();
                    success = ((RmrProtocol_V2.CVTable)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.VTableDevice:
                {
                    // VTable and VTableDevice are separate kinds with separate classes.
                    retVal = new RmrProtocol_V2.CVTableDevice();
                    success = ((RmrProtocol_V2.CVTableDevice)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.SMTP:
                {
                    // SMTP, EQBand and SundanceKernel sit after VTableDevice, outside the
                    // alphabetical order of the cases above. Order does not affect matching,
                    // because a switch on an enum matches by value, but a missing kind is easier
                    // to find by searching than by scanning.
                    retVal = new RmrProtocol_V2.CSMTP();
                    success = ((RmrProtocol_V2.CSMTP)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.EQBand:
                {
                    retVal = new RmrProtocol_V2.CEQBand();
                    success = ((RmrProtocol_V2.CEQBand)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                case EPayloadType.SundanceKernel:
                {
                    retVal = new RmrProtocol_V2.CSundanceKernel();
                    success = ((RmrProtocol_V2.CSundanceKernel)retVal).SetPayloadData((C1Packet.SPayload)payload, false);
                    break;
                }

                default:
                    // Reached for any EPayloadType value without a case, including numbers cast to
                    // the enum that match no named member. retVal stays null, and success is
                    // forced to false over the true set on entry.
                    success = false;
                    break;

            }

            // Returned as it stands, even when success is false for a listed kind. A non-null
            // result alone does not show that the payload was loaded.
            return retVal;
        }
        #endregion

    }
}
