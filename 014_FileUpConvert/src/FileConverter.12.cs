using IxteLix;
using System;

namespace FileUpConvert
{
    public partial class FileConverter
    {
        /// <summary>
        /// Parses one packet from raw bytes using the protocol assembly that matches the saved
        /// version: 1 uses RmrProtocol, 2 uses RmrProtocol_V2, 3 uses IxteLix. The result is
        /// returned as Object because each version yields its own packet type, so callers must cast
        /// it for the version they passed.
        /// </summary>
        private Object GetRoomRPacketFromByteArray(int version, byte[] oldCommand, ref bool success)
        {
            // Stays null when the version is unknown or parsing throws, so a null result always
            // comes with success set to false.
            Object newCommand = null;
            // Success is reset to true on entry, so any false value the caller passed in is
            // overwritten here; unlike the payload methods, this one does not accumulate failure
            // across calls.
            success = true;
            // Parsing always starts at the first byte of the array; the advanced position is
            // discarded, so trailing bytes after one packet are ignored.
            UInt32 position = 0;
            // Any exception from a version parser, such as a short or malformed array, is
            // swallowed and reported only through success, so the caller never sees the exception
            // type or message.
            try
            {
                switch (version)
                {
                    case 1:
                        newCommand = RmrProtocol.C1Packet.ByteArrayToPacket(oldCommand, ref position);
                        break;
                    case 2:
                        newCommand = RmrProtocol_V2.C1Packet.ByteArrayToPacket(oldCommand, ref position);
                        break;
                    case 3:
                        newCommand = IxteLix.C1Packet.ByteArrayToPacket(oldCommand, ref position);
                        break;
                    // Versions outside 1 to 3 are rejected rather than guessed at; a new protocol
                    // version needs its own case here and in GetRoomRPayloadFromByteArray.
                    default:
                        success = false;
                        break;
                }
            }
            catch
            {
                // The catch leaves newCommand as it was before the throw, which is null because
                // the assignment never completes.
                success = false;
            }
            return newCommand;
        }

        /// <summary>
        /// Turns an upgraded command object into its packet data structure, choosing the concrete
        /// class by payloadType. The payloadType must match the runtime type of newClass, otherwise
        /// the cast throws InvalidCastException, which this method does not catch. Success is only
        /// ever set to false here, never to true, so the caller must initialise it.
        /// </summary>
        private Object GetRoomRPacketStructureFromNewClass(Object newClass, Constants.EPayloadType payloadType, ref bool success)
        {
            // Returned as null for any payload type that has no case below.
            Object newPayloadObject = null;
            switch (payloadType)
            {
                case Constants.EPayloadType.ClearMatrix:
                    newPayloadObject = ((CClearMatrix)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.Connect:
                    newPayloadObject = ((CConnect)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.DanteGlobalPortCmd:
                    newPayloadObject = ((CDanteGlobalPortCmd)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.DeleteFiles:
                    newPayloadObject = ((CDeleteFiles)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.Disconnect:
                    newPayloadObject = ((CDisconnect)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.Discovery:
                    newPayloadObject = ((CDiscovery)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.FirmwareUpgradeStatus:
                    newPayloadObject = ((CFirmwareUpgradeStatus)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.FirmwareUpdate:
                    newPayloadObject = ((CFirmwareUpdate)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.GetLiveValues:
                    newPayloadObject = ((CGetLiveValues)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.GetLog:
                    newPayloadObject = ((CGetLog)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.GetSystemFileCmd:
                    newPayloadObject = ((CGetSystemFileCmd)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.GetValue:
                    newPayloadObject = ((CGetValue)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.GpioOutputPinUpdate:
                    newPayloadObject = ((CGpioOutputPinUpdate)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.HeartBeat:
                    newPayloadObject = ((CHeartBeat)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.MacroDelay:
                    newPayloadObject = ((CMacroDelay)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.MatrixCmd:
                    newPayloadObject = ((CMatrixCmd)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.MeterCmd:
                    newPayloadObject = ((CMeterCmd)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.RunCommand:
                    newPayloadObject = ((CRunCommand)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.SetSystemFileCmd:
                    newPayloadObject = ((CSetSystemFileCmd)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.SetValue:
                    newPayloadObject = ((CSetValue)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.SystemDefault:
                    newPayloadObject = ((CSystemDefault)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.SystemReset:
                    newPayloadObject = ((CSystemReset)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.SystemShutdown:
                    newPayloadObject = ((CSystemShutdown)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.TransferFile:
                    newPayloadObject = ((CTransferFile)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.VersionCmd:
                    newPayloadObject = ((CVersionCmd)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.VTableCmd:
                    newPayloadObject = ((CVTableCmd)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.PassFilterCmd:
                    newPayloadObject = ((CPassFilterCmd)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.ShelvingFilterCmd:
                    newPayloadObject = ((CShelvingFilterCmd)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.PeqFilterCmd:
                    newPayloadObject = ((CPeqFilterCmd)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.HornFilterCmd:
                    newPayloadObject = ((CHornFilterCmd)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.CrossoverFilterCmd:
                    newPayloadObject = ((CCrossoverFilterCmd)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.NotchFilterCmd:
                    newPayloadObject = ((CNotchFilterCmd)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.ClearFilter:
                    newPayloadObject = ((CClearFilter)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.FileContainer:
                    newPayloadObject = ((CFileContainer)newClass).GetPacketData();
                    break;
                // Unlisted payload types mark failure and return null instead of throwing, so
                // adding a new payload type to the enum needs a matching case here to be
                // converted.
                default:
                    success = false;
                    break;
            }
            return newPayloadObject;
        }

        /// <summary>
        /// Turns an upgraded setting object into a C1Packet.SPayload, choosing the concrete class
        /// by dataType. As with the packet method, a dataType that does not match the runtime type
        /// of newClass throws InvalidCastException out of this method. Several cases cast through
        /// CChannel or CConfig so that the GetPayloadData of that type is the one called, rather
        /// than any other GetPayloadData the derived class has.
        /// </summary>
        private Object GetRoomRPayloadStructureFromNewClass(Object newClass, Constants.EDataType dataType, ref bool success)
        {
            Object newPayloadBytes = null;
            // Initialised so the variable is definitely assigned even when no case runs; every
            // case overwrites it through the out parameter.
            C1Packet.SPayload newPayload = new C1Packet.SPayload();
            switch (dataType)
            {
                // AudioConfiguration and Preset are written through CConfig, and channel-like
                // types such as Input, Output, Microphone and the Voip and Telco channels through
                // CChannel; keep these intermediate casts when adding similar derived types.
                case Constants.EDataType.AdaptiveVolume:
                    ((CAdaptiveVolume)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.AECRef:
                    ((CAECRef)newClass).GetPayloadData(out newPayload);
                    break;                
                case Constants.EDataType.AudioConfiguration:
                    ((CConfig)(CAudioConfiguration)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.AutomaticGainControl:
                    ((CAutomaticGainControl)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.AVB:
                    ((CChannel)(CAVB)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.AVBStream:
                    ((CAVBStream)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.BasicMicrophone:
                    ((CChannel)(CBasicMicrophone)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.BeamFormingMicrophone:
                    ((CChannel)(CBeamFormingMicrophone)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Channel:
                    ((CChannel)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.ChannelConnector:
                    ((CChannelConnector)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.ClassDOutput:
                    ((CChannel)(CClassDOutput)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.CobraNet:
                    ((CChannel)(CCobraNet)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Command:
                    ((CCommand)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.CommandString:
                    ((CCommandString)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.ComponentGroup:
                    ((CComponentGroup)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Compressor:
                    ((CCompressor)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Config:
                    ((CConfig)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Connection:
                    ((CConnection)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.ConnectorsInUse:
                    ((CConnectorsInUse)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Controller:
                    ((CController)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.ControllerAllocationObj:
                    ((CControllerAllocationObj)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.ConvergeMatrixEvent:
                    ((CConvergeMatrixEvent)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.ConvMatrixEvtCommand:
                    ((CConvMatrixEvtCommand)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Crosspoint:
                    ((CCrosspoint)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.DanteCardInfo:
                    ((CDanteCardInfo)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.DanteInput:
                    ((CDanteInput)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.DanteOutput:
                    ((CDanteOutput)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Delay:
                    ((CDelay)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.DevCard:
                    ((CDevCard)newClass).GetPayloadData(out newPayload);
                    break;
                // The Device data type maps to the CGRDevice class, and Ethernet maps to
                // CEthernetValues; the enum name and the class name differ here.
                case Constants.EDataType.Device:
                    ((CGRDevice)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.DeviceCardPair:
                    ((CDeviceCardPair)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.DevicePoolResource:
                    ((CDevicePoolResource)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.DeviceResource:
                    ((CDeviceResource)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Divider:
                    ((CDivider)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Ducker:
                    ((CChannel)(CDucker)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Ethernet:
                    ((CEthernetValues)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.EventAction:
                    ((CEventAction)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Fader:
                    ((CChannel)(CFader)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.FeedbackElimination:
                    ((CFeedbackElimination)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Filter:
                    ((CFilter)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Gate:
                    ((CGate)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.GatingGroup:
                    ((CGatingGroup)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.GatingGroupProps:
                    ((CGatingGroupProps)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.GLink:
                    ((CGLink)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.GlobalSystem:
                    ((CGlobalSystem)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.GPIOPin:
                    ((CGPIOPin)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.GPIOProps:
                    ((CGPIOProps)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.GraphicEqualizer:
                    ((CGraphicEqualizer)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.IDList:
                    ((CIDList)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.IDNode:
                    ((CIDNode)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Input:
                    ((CChannel)(CInput)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Kernel:
                    ((CKernel)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.KernelRoomChannel:
                    ((CKernelRoomChannel)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Limiter:
                    ((CLimiter)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.LocationID:
                    ((CLocationID)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.LogicalComponent:
                    ((CLogicalComponent)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Macro:
                    ((CMacro)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Meter:
                    ((CMeter)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Microphone:
                    ((CChannel)(CMicrophone)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.NoiseCancellation:
                    ((CNoiseCancellation)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.NoiseGate:
                    ((CNoiseGate)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Output:
                    ((CChannel)(COutput)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.OutputGR:
                    ((CChannel)(COutputGR)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.PhoneBook:
                    ((CPhoneBook)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.PhoneBookEntry:
                    ((CPhoneBookEntry)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.PhysicalComponent:
                    ((CPhysicalComponent)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.PhysicalRoom:
                    ((CPhysicalRoom)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.PLinkDeviceAllocation:
                    ((CPLinkDeviceAllocation)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.PowerAmp:
                    ((CChannel)(CPowerAmp)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.PowerAmpCommon:
                    ((CPowerAmpCommon)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Preset:
                    ((CConfig)(CPreset)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.RedundantDevInfo:
                    ((CRedundantDevInfo)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.RoomChannel:
                    ((CRoomChannel)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.SerialPort:
                    ((CSerialPort)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.SignalGenerator:
                    ((CSignalGenerator)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.SNMPSettings:
                    ((CSNMPSettings)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.SoundMask:
                    ((CSoundMask)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.SMTP:
                    ((CSMTP)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Submix:
                    ((CChannel)(CSubmix)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.StackSettings:
                    ((CStackSettings)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.SundanceKernel:
                    ((CSundanceKernel)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Subroom:
                    ((CSubroom)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.TelcoReceive:
                    ((CChannel)(CTelcoReceive)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.TelcoTransmit:
                    ((CChannel)(CTelcoTransmit)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.TimedEvent:
                    ((CTimedEvent)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.TimedEvents:
                    ((CTimedEvents)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.USBReceive:
                    ((CUsbReceive)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.USBTransmit:
                    ((CUsbTransmit)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.Version:
                    ((CVersion)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.VirtualReference:
                    ((CVirtualReference)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.VoipCommon:
                    ((CVoipCommon)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.VoipDialPlan:
                    ((CVoipDialPlan)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.VoipOutboundProxy:
                    ((CVoipOutboundProxy)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.VoipProxy:
                    ((CVoipProxy)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.VoipReceive:
                    ((CChannel)(CVoipReceive)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.VoipTLS:
                    ((CVoipTLS)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.VoipTransmit:
                    ((CChannel)(CVoipTransmit)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.VTable:
                    ((CVTable)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.VTableDevice:
                    ((CVTableDevice)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.AudioPresence:
                    ((CAudioPresence)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.EQBand:
                    ((CEQBand)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.ExpDanteInput:
                    ((CExpDanteInput)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EDataType.ExpDanteOutput:
                    ((CExpDanteOutput)newClass).GetPayloadData(out newPayload);
                    break;
                // An unlisted data type marks failure; the default SPayload built above is then
                // not returned.
                default:
                    success = false;
                    break;
            }

            // Success is tested as it stands after the switch, so a false value passed in by the
            // caller also suppresses the result even when a case matched. That lets one flag carry
            // a failure across a sequence of conversions.
            if (success)
            {
                // The SPayload struct is boxed into Object here, so the caller receives a copy and
                // must unbox it as C1Packet.SPayload.
                newPayloadBytes = newPayload;
            }

            return newPayloadBytes;
        }

        /// <summary>
        /// Parses one payload from raw bytes using the protocol assembly for oldVersion, starting
        /// at the first byte. Unlike GetRoomRPacketFromByteArray, there is no try/catch here, so a
        /// malformed or short array throws to the caller. Success is never set to true here, only
        /// to false for an unknown version.
        /// </summary>
        private Object GetRoomRPayloadFromByteArray(int oldVersion, byte [] ary, ref bool success)
        {
            UInt32 position = 0;
            Object obj = null;

            // Supported versions are 1, 2 and 3, the same set as the packet parser; the two
            // switches must be kept in step.
            switch(oldVersion)
            {
                case 1:
                    obj = RmrProtocol.C1Packet.ByteArrayToPayload(ary, ref position);
                    break;
                case 2:
                    obj = RmrProtocol_V2.C1Packet.ByteArrayToPayload(ary, ref position);
                    break;
                case 3:
                    obj = IxteLix.C1Packet.ByteArrayToPayload(ary, ref position);
                    break;
                // For an unknown version the result is null and success becomes false; any parse
                // position advanced by a parser is discarded.
                default:
                    success = false;
                    break;
            }

            return obj;
        }
    }
}
