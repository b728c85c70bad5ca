/*
 * Turns stored protocol data into objects and back. Byte arrays are parsed into packet or payload
 * objects through C1Packet, and typed command or configuration objects are turned into packet data
 * or C1Packet.SPayload structures, picked by a Constants.EPayloadType value. Every method returns
 * Object, so callers cast the result back to the type they expect, and each reports failure
 * through a shared ref bool flag. Only the packet parser sets that flag to true itself; the other
 * three methods only ever set it to false, so callers must set it to true before calling them.
 */
using C1Packet = RmrProtocol.C1Packet;
using IxteLix;
using Constants = IxteLix.Constants;
using CLocationID = RmrProtocol.CLocationID;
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
            // Stays null on every failure path, including when the parser throws before the
            // assignment completes.
            Object newCommand = null;
            // Resets the caller's flag on entry, so a false left over from an earlier call does
            // not stick here, unlike the other three methods in this class.
            success = true;
            // Parsing starts at the first byte. The parser advances this offset by ref, but it is
            // discarded on return, so the caller cannot tell how many bytes were used or whether
            // any were left over.
            UInt32 position = 0;
            // Any exception from parsing, such as one caused by short or malformed bytes, is
            // turned into a false flag and a null result instead of reaching the caller.
            try
            {
                // The version number only decides whether a parse is tried at all, because each
                // accepted case below calls the same routine.
                switch (version)
                {
                    // Cases 1, 2 and 3 each call ByteArrayToPacket on the C1Packet alias, which is
                    // bound to RmrProtocol.C1Packet by the using directive at the top.
                    case 1:
                        newCommand = C1Packet.ByteArrayToPacket(oldCommand, ref position);
                        break;
                    case 2:
                        newCommand = C1Packet.ByteArrayToPacket(oldCommand, ref position);
                        break;
                    case 3:
                        newCommand = C1Packet.ByteArrayToPacket(oldCommand, ref position);
                        break;
                    // Any other version, for example 0 or 4, returns null with the flag false
                    // without reading the bytes.
                    default:
                        success = false;
                        break;
                }
            }
            catch
            {
                success = false;
            }
            // The result is null whenever the flag is false. On success it is whatever the parser
            // produced, which the caller must cast.
            return newCommand;
        }

        /// <summary>
        /// Casts a command object to the class named by payloadType and returns the result of its
        /// GetPacketData call. The flag is only ever set to false here, never to true, so it must
        /// be preset by the caller. If the object's runtime type does not match payloadType, the
        /// cast throws InvalidCastException, and a null newClass throws NullReferenceException at
        /// the call. Neither is caught here, so both reach the caller.
        /// </summary>
        private Object GetRoomRPacketStructureFromNewClass(Object newClass, Constants.EPayloadType payloadType, ref bool success)
        {
            // Stays null for an unknown payload type, so the flag must be checked to tell that
            // case apart from a null returned by GetPacketData.
            Object newPayloadObject = null;
            // Only command kinds are listed here. Configuration kinds such as AdaptiveVolume or
            // Channel fall to default in this switch and are handled by
            // GetRoomRPayloadStructureFromNewClass instead.
            switch (payloadType)
            {
                // Each case pairs one enum value with one class. A new command kind needs a case
                // added here, or it will be reported as a failure.
                case Constants.EPayloadType.ClearMatrix:
                    newPayloadObject = ((CClearMatrix)newClass).GetPacketData();
                    break;
                case Constants.EPayloadType.Connect:
                    newPayloadObject = ((CConnect)newClass).GetPacketData();
                    break;
                // Each case follows the same pattern: the object is cast to the class named by the
                // enum value and its packet data is returned.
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
                // A payload type with no body of its own, such as HeartBeat, still goes through
                // GetPacketData like every other case.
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
                // The filter commands, from PassFilterCmd to NotchFilterCmd plus ClearFilter, come
                // after the alphabetical block. The order of cases does not affect how the switch
                // matches.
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
                // FileContainer is the last command kind accepted; any value after it in the enum
                // that is not listed reaches default.
                case Constants.EPayloadType.FileContainer:
                    newPayloadObject = ((CFileContainer)newClass).GetPacketData();
                    break;
                // An unlisted payload type returns null and sets the flag to false without
                // touching newClass.
                default:
                    success = false;
                    break;
            }
            // A matched case returns GetPacketData's result unchanged, typed as Object.
            return newPayloadObject;
        }

        /// <summary>
        /// Casts a configuration object to the class named by dataType and has it fill a
        /// C1Packet.SPayload through GetPayloadData. On success the filled SPayload is returned as
        /// Object. As in the method above, a mismatched runtime type or a null object throws at the
        /// cast or the call and is not caught.
        /// </summary>
        private Object GetRoomRPayloadStructureFromNewClass(Object newClass, Constants.EPayloadType dataType, ref bool success)
        {
            // Stays null unless the flag is still true after the switch.
            Object newPayloadBytes = null;
            // The initializer is needed for definite assignment, because the default branch never
            // assigns newPayload before it is read at the end of the method.
            C1Packet.SPayload newPayload = new C1Packet.SPayload();
            // Only configuration kinds are listed here. Command kinds such as Connect reach
            // default and belong to GetRoomRPacketStructureFromNewClass.
            switch (dataType)
            {
                // In each case the out parameter overwrites the initial value with whatever the
                // object writes, so the default-constructed SPayload never leaves the method.
                case Constants.EPayloadType.AdaptiveVolume:
                    ((CAdaptiveVolume)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.AECRef:
                    ((CAECRef)newClass).GetPayloadData(out newPayload);
                    break;                
                case Constants.EPayloadType.AudioConfiguration:
                    ((CAudioConfiguration)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.AutomaticGainControl:
                    ((CAutomaticGainControl)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.AVB:
                    ((CAVB)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.AVBStream:
                    ((CAVBStream)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.BasicMicrophone:
                    ((CBasicMicrophone)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.BeamFormingMicrophone:
                    ((CBeamFormingMicrophone)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Channel:
                    ((CChannel)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.ChannelConnector:
                    ((CChannelConnector)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.ClassDOutput:
                    ((CClassDOutput)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.CobraNet:
                    ((CCobraNet)newClass).GetPayloadData(out newPayload);
                    break;
                // Command and CommandString are configuration payloads here, unlike the command
                // packets handled by GetRoomRPacketStructureFromNewClass.
                case Constants.EPayloadType.Command:
                    ((CCommand)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.CommandString:
                    ((CCommandString)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.ComponentGroup:
                    ((CComponentGroup)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Compressor:
                    ((CCompressor)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Config:
                    ((CConfig)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Connection:
                    ((CConnection)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.ConnectorsInUse:
                    ((CConnectorsInUse)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Controller:
                    ((CController)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.ControllerAllocationObj:
                    ((CControllerAllocationObj)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.ConvergeMatrixEvent:
                    ((CConvergeMatrixEvent)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.ConvMatrixEvtCommand:
                    ((CConvMatrixEvtCommand)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Crosspoint:
                    ((CCrosspoint)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.DanteCardInfo:
                    ((CDanteCardInfo)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.DanteInput:
                    ((CDanteInput)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.DanteOutput:
                    ((CDanteOutput)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Delay:
                    ((CDelay)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.DevCard:
                    ((CDevCard)newClass).GetPayloadData(out newPayload);
                    break;
                // The enum value GRDevice maps to CGRDevice. Each enum value has to match its
                // class by hand, because no shared lookup is used.
                case Constants.EPayloadType.GRDevice:
                    ((CGRDevice)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.DeviceCardPair:
                    ((CDeviceCardPair)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.DevicePoolResource:
                    ((CDevicePoolResource)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.DeviceResource:
                    ((CDeviceResource)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Divider:
                    ((CDivider)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Ducker:
                    ((CDucker)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.EthernetValues:
                    ((CEthernetValues)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.EventAction:
                    ((CEventAction)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Fader:
                    ((CFader)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.FeedbackElimination:
                    ((CFeedbackElimination)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Filter:
                    ((CFilter)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Gate:
                    ((CGate)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.GatingGroup:
                    ((CGatingGroup)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.GatingGroupProps:
                    ((CGatingGroupProps)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.GLink:
                    ((CGLink)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.GlobalSystem:
                    ((CGlobalSystem)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.GPIOPin:
                    ((CGPIOPin)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.GPIOProps:
                    ((CGPIOProps)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.GraphicEqualizer:
                    ((CGraphicEqualizer)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.IDList:
                    ((CIDList)newClass).GetPayloadData(out newPayload);
                    break;
                // IDNode is cast to the fully qualified RmrProtocol.CIDNode rather than a name
                // resolved through the using directives, so the object passed in must be an
                // instance of that exact type.
                case Constants.EPayloadType.IDNode:
                    ((RmrProtocol.CIDNode)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Input:
                    ((CInput)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Kernel:
                    ((CKernel)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.KernelRoomChannel:
                    ((CKernelRoomChannel)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Limiter:
                    ((CLimiter)newClass).GetPayloadData(out newPayload);
                    break;
                // CLocationID is the alias for RmrProtocol.CLocationID declared at the top, so
                // this case also needs the RmrProtocol type.
                case Constants.EPayloadType.LocationID:
                    ((CLocationID)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.LogicalComponent:
                    ((CLogicalComponent)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Macro:
                    ((CMacro)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Meter:
                    ((CMeter)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Microphone:
                    ((CMicrophone)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.NoiseCancellation:
                    ((CNoiseCancellation)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.NoiseGate:
                    ((CNoiseGate)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Output:
                    ((COutput)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.OutputGR:
                    ((COutputGR)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.PhoneBook:
                    ((CPhoneBook)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.PhoneBookEntry:
                    ((CPhoneBookEntry)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.PhysicalComponent:
                    ((CPhysicalComponent)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.PhysicalRoom:
                    ((CPhysicalRoom)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.PLinkDeviceAllocation:
                    ((CPLinkDeviceAllocation)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.PowerAmp:
                    ((CPowerAmp)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.PowerAmpCommon:
                    ((CPowerAmpCommon)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Preset:
                    ((CPreset)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.RedundantDevInfo:
                    ((CRedundantDevInfo)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.RoomChannel:
                    ((CRoomChannel)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.SerialPort:
                    ((CSerialPort)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.SignalGenerator:
                    ((CSignalGenerator)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.SNMPSettings:
                    ((CSNMPSettings)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.SoundMask:
                    ((CSoundMask)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.SMTP:
                    ((CSMTP)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Submix:
                    ((CSubmix)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.StackSettings:
                    ((CStackSettings)newClass).GetPayloadData(out newPayload);
                    break;
                // SundanceKernel sits among the S entries but is cast to its own class,
                // CSundanceKernel, separate from the Kernel case above.
                case Constants.EPayloadType.SundanceKernel:
                    ((CSundanceKernel)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Subroom:
                    ((CSubroom)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.TelcoReceive:
                    ((CTelcoReceive)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.TelcoTransmit:
                    ((CTelcoTransmit)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.TimedEvent:
                    ((CTimedEvent)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.TimedEvents:
                    ((CTimedEvents)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.UsbReceive:
                    ((CUsbReceive)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.UsbTransmit:
                    ((CUsbTransmit)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.Version:
                    ((CVersion)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.VirtualReference:
                    ((CVirtualReference)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.VoipCommon:
                    ((CVoipCommon)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.VoipDialPlan:
                    ((CVoipDialPlan)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.VoipOutboundProxy:
                    ((CVoipOutboundProxy)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.VoipProxy:
                    ((CVoipProxy)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.VoipReceive:
                    ((CVoipReceive)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.VoipTLS:
                    ((CVoipTLS)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.VoipTransmit:
                    ((CVoipTransmit)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.VTable:
                    ((CVTable)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.VTableDevice:
                    ((CVTableDevice)newClass).GetPayloadData(out newPayload);
                    break;
                // AudioPresence and the cases after it are placed outside the alphabetical run.
                // Their position has no effect on matching.
                case Constants.EPayloadType.AudioPresence:
                    ((CAudioPresence)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.EQBand:
                    ((CEQBand)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.ExpDanteInput:
                    ((CExpDanteInput)newClass).GetPayloadData(out newPayload);
                    break;
                case Constants.EPayloadType.ExpDanteOutput:
                    ((CExpDanteOutput)newClass).GetPayloadData(out newPayload);
                    break;
                // An unlisted data type leaves newPayload at its initial value and sets the flag
                // to false, so the check below returns null.
                default:
                    success = false;
                    break;
            }

            // This reads the caller's flag as well as the switch result. If the caller passed
            // false, the method returns null even when the type matched and the payload was
            // filled.
            if (success)
            {
                // The SPayload is stored as Object, so callers must cast it back to
                // C1Packet.SPayload.
                newPayloadBytes = newPayload;
            }

            // The result is null whenever the flag is false. Otherwise it is the filled payload.
            return newPayloadBytes;
        }

        /// <summary>
        /// Parses a payload, not a whole packet, from a byte array using the stored format version.
        /// It has no try block, so any exception thrown by the parser reaches the caller instead of
        /// becoming a false flag. The flag is never set to true here, so the caller must preset it.
        /// </summary>
        private Object GetRoomRPayloadFromByteArray(int oldVersion, byte [] ary, ref bool success)
        {
            // Parsing starts at offset 0. The advanced offset is dropped on return, so trailing
            // bytes go unreported.
            UInt32 position = 0;
            // Stays null for an unsupported version.
            Object obj = null;

            // As in GetRoomRPacketFromByteArray, the version only decides whether parsing is
            // tried.
            switch(oldVersion)
            {
                // Cases 1 to 3 all call the same C1Packet.ByteArrayToPayload through the
                // RmrProtocol alias.
                case 1:
                    obj = C1Packet.ByteArrayToPayload(ary, ref position);
                    break;
                case 2:
                    obj = C1Packet.ByteArrayToPayload(ary, ref position);
                    break;
                case 3:
                    obj = C1Packet.ByteArrayToPayload(ary, ref position);
                    break;
                // Versions other than 1 to 3 return null with the flag false and never read the
                // array.
                default:
                    success = false;
                    break;
            }

            // On success the caller receives the parser's result typed as Object and must cast it
            // to the payload type it expects.
            return obj;
        }
    }
}
