/*
 * Turns a version 1 packet or payload, passed in as a plain object, into a new protocol class
 * instance chosen by the EPayloadType value the caller supplies. Both methods take the same path:
 * switch on the type, construct the matching class, cast the input to the C1Packet structure for
 * that layer, and let the new instance's SetPacketData or SetPayloadData read it. Each method
 * returns the instance as object and puts the reader's result in the ref flag. The packet switch
 * and the payload switch share no EPayloadType value, so a value given to the wrong method falls
 * to that method's default case. Neither method keeps state between calls, and each successful
 * match builds a fresh instance.
 */
using RmrProtocol;
using IxteLix.Constants;

namespace FileUpConvert
    {
    /// <summary>
    /// Converts a file of an old RMR protocol to the current RMR protocol
    /// </summary>
    public partial class FileConverter
        {
        /// <summary>
        /// uses C1Packet packets (version 1)
        /// Converts a v1 packet data byte array to a packet object for the specified payload type. 
        /// The type has to be specified because enough unique information is not present to determine the type
        /// from the packet alone
        /// </summary>
        /// <param name="packet">The SPacket packet.</param>
        /// <param name="payloadType">Type of the PayloadType.</param>
        /// <param name="success">if set to <c>true</c> [success].</param>
        /// <returns></returns>
        private object GetRoomRV1ClassFromV1Packet(object packet, EPayloadType payloadType, ref bool success)
            {
            // Stays null only when no case matches. Every named case replaces it with a new
            // instance before the reader runs, so a non-null result does not by itself mean the
            // packet was read.
            object returnValue = null;

            // The payload type alone picks the class, and nothing in the packet is checked against
            // it. If a caller passes the wrong type, whether that shows up depends entirely on the
            // chosen class's SetPacketData return value. success is not set before the switch, but
            // every case, including default, writes it, so the value the caller passed in never
            // comes back.
            switch (payloadType)
                {
                // Each case does two steps on one instance: construct it, then call SetPacketData
                // with the packet cast to C1Packet.SPacket. The cast is an explicit conversion
                // from object, so a packet of any other runtime type throws InvalidCastException
                // out of this method rather than setting success to false. Callers that want a
                // false result for bad input must check the type first.
                case EPayloadType.ClearMatrix:                      returnValue = new CClearMatrix();
                                                                    // success takes SetPacketData's return value
                                                                    // directly. When it is false, the CClearMatrix
                                                                    // instance is still returned, so callers must test
                                                                    // success rather than test the result for null.
                                                                    success = ((CClearMatrix)returnValue).SetPacketData((C1Packet.SPacket)packet);             break;
                // Connect and Disconnect are separate enum values with separate classes. The
                // switch does not pair them or share anything between the two objects it builds.
                case EPayloadType.Connect:                          returnValue = new CConnect();
                                                                    success = ((CConnect)returnValue).SetPacketData((C1Packet.SPacket)packet);                 break;
                case EPayloadType.DanteGlobalPortCmd:               returnValue = new CDanteGlobalPortCmd();
                                                                    success = ((CDanteGlobalPortCmd)returnValue).SetPacketData((C1Packet.SPacket)packet);      break;
                case EPayloadType.DeleteFiles:                      returnValue = new CDeleteFiles();
                                                                    success = ((CDeleteFiles)returnValue).SetPacketData((C1Packet.SPacket)packet);             break;
                case EPayloadType.Disconnect:                       returnValue = new CDisconnect();
                                                                    success = ((CDisconnect)returnValue).SetPacketData((C1Packet.SPacket)packet);              break;
                case EPayloadType.Discovery:                        returnValue = new CDiscovery();
                                                                    success = ((CDiscovery)returnValue).SetPacketData((C1Packet.SPacket)packet);               break;
                // FirmwareUpgradeStatus and FirmwareUpdate each get their own class. A packet of
                // one kind converted under the other value is only caught if that class's
                // SetPacketData returns false.
                case EPayloadType.FirmwareUpgradeStatus:            returnValue = new CFirmwareUpgradeStatus();
                                                                    success = ((CFirmwareUpgradeStatus)returnValue).SetPacketData((C1Packet.SPacket)packet);   break;
                case EPayloadType.FirmwareUpdate:                   returnValue = new CFirmwareUpdate();
                                                                    success = ((CFirmwareUpdate)returnValue).SetPacketData((C1Packet.SPacket)packet);          break;
                case EPayloadType.GetLiveValues:                    returnValue = new CGetLiveValues();
                                                                    success = ((CGetLiveValues)returnValue).SetPacketData((C1Packet.SPacket)packet);           break;
                // GetLog, GetSystemFileCmd and GetValue each build their own class. The matching
                // SetSystemFileCmd and SetValue cases further down are independent of these, with
                // no shared object or ordering between them.
                case EPayloadType.GetLog:                           returnValue = new CGetLog();
                                                                    success = ((CGetLog)returnValue).SetPacketData((C1Packet.SPacket)packet);                  break;
                case EPayloadType.GetSystemFileCmd:                 returnValue = new CGetSystemFileCmd();
                                                                    success = ((CGetSystemFileCmd)returnValue).SetPacketData((C1Packet.SPacket)packet);        break;
                case EPayloadType.GetValue:                         returnValue = new CGetValue();
                                                                    success = ((CGetValue)returnValue).SetPacketData((C1Packet.SPacket)packet);                break;
                // GpioOutputPinUpdate is handled only here as a packet. The GPIOPin and GPIOProps
                // values are handled only by the payload method, so each must be sent to the
                // method that names it.
                case EPayloadType.GpioOutputPinUpdate:              returnValue = new CGpioOutputPinUpdate();
                                                                    success = ((CGpioOutputPinUpdate)returnValue).SetPacketData((C1Packet.SPacket)packet);     break;
                // Like every case, HeartBeat allocates a new object on each call and nothing is
                // cached. Converting many packets of one kind therefore creates one instance per
                // packet.
                case EPayloadType.HeartBeat:                        returnValue = new CHeartBeat();
                                                                    success = ((CHeartBeat)returnValue).SetPacketData((C1Packet.SPacket)packet);               break;
                case EPayloadType.MacroDelay:                       returnValue = new CMacroDelay();
                                                                    success = ((CMacroDelay)returnValue).SetPacketData((C1Packet.SPacket)packet);              break;
                case EPayloadType.MatrixCmd:                        returnValue = new CMatrixCmd();
                                                                    success = ((CMatrixCmd)returnValue).SetPacketData((C1Packet.SPacket)packet);               break;
                case EPayloadType.MeterCmd:                         returnValue = new CMeterCmd();
                                                                    success = ((CMeterCmd)returnValue).SetPacketData((C1Packet.SPacket)packet);                break;
                // RunCommand follows the same construct-then-read pattern, and success reflects
                // only this instance's SetPacketData result.
                case EPayloadType.RunCommand:                       returnValue = new CRunCommand ();
                                                                    success = ((CRunCommand)returnValue).SetPacketData((C1Packet.SPacket)packet);              break;
                case EPayloadType.SetSystemFileCmd:                 returnValue = new CSetSystemFileCmd();
                                                                    success = ((CSetSystemFileCmd)returnValue).SetPacketData((C1Packet.SPacket)packet);        break;
                case EPayloadType.SetValue:                         returnValue = new CSetValue();
                                                                    success = ((CSetValue)returnValue).SetPacketData((C1Packet.SPacket)packet);                break;
                case EPayloadType.SystemDefault:                    returnValue = new CSystemDefault();
                                                                    success = ((CSystemDefault)returnValue).SetPacketData((C1Packet.SPacket)packet);           break;
                case EPayloadType.SystemReset:                      returnValue = new CSystemReset();
                                                                    success = ((CSystemReset)returnValue).SetPacketData((C1Packet.SPacket)packet);             break;
                case EPayloadType.SystemShutdown:                   returnValue = new CSystemShutdown();
                                                                    success = ((CSystemShutdown)returnValue).SetPacketData((C1Packet.SPacket)packet);          break;
                // TransferFile is handled only here. There is no payload case for it, so passing
                // it to the payload method yields null and false.
                case EPayloadType.TransferFile:                     returnValue = new CTransferFile();
                                                                    success = ((CTransferFile)returnValue).SetPacketData((C1Packet.SPacket)packet);            break;
                case EPayloadType.VersionCmd:                       returnValue = new CVersionCmd();
                                                                    success = ((CVersionCmd)returnValue).SetPacketData((C1Packet.SPacket)packet);              break;
                // VTableCmd is the packet counterpart of the VTable and VTableDevice payload
                // values. Those two are not handled here and reach the default below. A new packet
                // type needs its own case following this pattern, or it too ends at the default.
                case EPayloadType.VTableCmd:                        returnValue = new CVTableCmd();
                                                                    success = ((CVTableCmd)returnValue).SetPacketData((C1Packet.SPacket)packet);               break;
                // Reached by any EPayloadType not named above, including every type that only the
                // payload method handles, such as AdaptiveVolume or Version. This is the only path
                // that returns null, and here success is always false.
                default:                    success = false;                                                                    break;
                }

            // The caller receives object and must cast it to the class selected by payloadType.
            // That class is fixed by the case chosen above and never depends on the packet's
            // contents.
            return returnValue;
            }

        /// <summary>
        /// uses C1Packet.SPayload payloads (version 1)
        /// Converts a v1 payload data byte array to an object based on the specified data type. The type has to be
        /// specified because enough information is not present to determine the type from the payload alone
        /// </summary>
        /// <param name="payload">The SPayload payload.</param>
        /// <param name="objectType">Type of the DataType.</param>
        /// <param name="success">if set to <c>true</c> [success].</param>
        /// <returns></returns>
        private object GetRoomRV1ClassFromV1Payload(object payload, EPayloadType objectType, ref bool success)
            {
            // Null unless a case matches. As in the packet method, every named case replaces it
            // with a new instance, whatever the read step later reports.
            object returnValue = null;

            success = true;   // set to true so we tell if we got an invalid type

            // objectType chooses the class, and the class name need not match the enum value's
            // name. For example, DanteInput builds CDante and GRDevice builds CDevice, so the
            // mapping can only be found by reading this switch.
            switch (objectType)
                {
                // Every payload case passes false as the second argument of SetPayloadData. To
                // change it for one type, only that case's call must be edited. The cast to
                // C1Packet.SPayload throws InvalidCastException when payload has some other
                // runtime type, so bad input escapes as an exception rather than as success false.
                case EPayloadType.AdaptiveVolume:        returnValue = new CAdaptiveVolume();
                                                      success = ((CAdaptiveVolume)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);       break;
                case EPayloadType.AECRef:                returnValue = new CAECRef();
                                                      success = ((CAECRef)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);                break;
                case EPayloadType.AudioConfiguration:    returnValue = new CAudioConfiguration();
                                                      // The new CAudioConfiguration is cast to CConfig
                                                      // before the call, which succeeds at run time only
                                                      // if CAudioConfiguration is a CConfig. The call is
                                                      // bound through CConfig's SetPayloadData signature,
                                                      // while the object returned is still the
                                                      // CAudioConfiguration instance.
                                                      success = ((CConfig)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);                break;
                case EPayloadType.AutomaticGainControl:  returnValue = new CAutomaticGainControl();
                                                      success = ((CAutomaticGainControl)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);  break;
                case EPayloadType.AVB:                   returnValue = new CAVB();
                                                      // AVB reads through CChannel rather than through
                                                      // CAVB. The same holds for the microphone, output,
                                                      // fader, ducker, submix, power amp, CobraNet, telco
                                                      // and VoIP receive and transmit cases below, and
                                                      // each still returns its own class.
                                                      success = ((CChannel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.AVBStream:             returnValue = new CAVBStream();
                                                      // AVBStream calls SetPayloadData through its own
                                                      // class, unlike AVB just above, which goes through
                                                      // CChannel.
                                                      success = ((CAVBStream)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);             break;
                case EPayloadType.BasicMicrophone:       returnValue = new CBasicMicrophone();
                                                      success = ((CChannel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.BeamFormingMicrophone: returnValue = new CBeamFormingMicrophone();
                                                      success = ((CChannel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.Channel:               returnValue = new CChannel();
                                                      // For Channel, the constructed class and the cast
                                                      // type are the same, so the instance and the call
                                                      // signature match exactly.
                                                      success = ((CChannel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.ChannelConnector:      returnValue = new CChannelConnector();
                                                      success = ((CChannelConnector)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);      break;
                case EPayloadType.ClassDOutput:          returnValue = new CClassDOutput();
                                                      success = ((CChannel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.CobraNet:              returnValue = new CCobraNet();
                                                      success = ((CChannel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.Command:               returnValue = new CCommand();
                                                      // Command and CommandString are separate values with
                                                      // separate classes, and neither falls back on the
                                                      // other when its read fails.
                                                      success = ((CCommand)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.CommandString:         returnValue = new CCommandString();
                                                      success = ((CCommandString)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);         break;
                case EPayloadType.ComponentGroup:        returnValue = new CComponentGroup();
                                                      success = ((CComponentGroup)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);        break;
                case EPayloadType.Compressor:            returnValue = new CCompressor();
                                                      success = ((CCompressor)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);            break;
                case EPayloadType.Config:                returnValue = new CConfig();
                                                      // Config builds CConfig directly. AudioConfiguration
                                                      // and Preset also read through CConfig but return
                                                      // their own classes, so a caller checking the
                                                      // returned object's class can still tell the three
                                                      // apart.
                                                      success = ((CConfig)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);                break;
                case EPayloadType.Connection:            returnValue = new CConnection();
                                                      success = ((CConnection)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);            break;
                case EPayloadType.ConnectorsInUse:       returnValue = new CConnectorsInUse();
                                                      success = ((CConnectorsInUse)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);       break;
                case EPayloadType.Controller:            returnValue = new CController();
                                                      success = ((CController)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);            break;
                case EPayloadType.ControllerAllocationObj: returnValue = new CControllerAllocationObj();
                                                      success = ((CControllerAllocationObj)returnValue).SetPayloadData((C1Packet.SPayload)payload, false); break;
                case EPayloadType.ConvergeMatrixEvent:   returnValue = new CConvergeMatrixEvent();
                                                      // ConvergeMatrixEvent and ConvMatrixEvtCommand are
                                                      // distinct values with distinct classes. The related
                                                      // MatrixCmd and ClearMatrix values belong to the
                                                      // packet method only.
                                                      success = ((CConvergeMatrixEvent)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);   break;
                case EPayloadType.ConvMatrixEvtCommand:  returnValue = new CConvMatrixEvtCommand();
                                                      success = ((CConvMatrixEvtCommand)returnValue).SetPayloadData((C1Packet.SPayload)payload, false); break;
                case EPayloadType.Crosspoint:            returnValue = new CCrosspoint();
                                                      success = ((CCrosspoint)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);            break;
                // DanteInput is the only Dante value handled here. DanteGlobalPortCmd is handled
                // only by the packet method, so passing it here reaches the default.
                case EPayloadType.DanteInput:            returnValue = new CDante();
                                                      success = ((CDante)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);                 break;
                case EPayloadType.Delay:                 returnValue = new CDelay();
                                                      success = ((CDelay)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);                 break;
                // GRDevice builds CDevice, a class without the GR prefix. By contrast, OutputGR
                // further down builds COutputGR.
                case EPayloadType.GRDevice:                returnValue = new CDevice();
                                                      success = ((CDevice)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);                break;
                case EPayloadType.DeviceCardPair:        returnValue = new CDeviceCardPair();
                                                      success = ((CDeviceCardPair)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);        break;
                case EPayloadType.DevicePoolResource:    returnValue = new CDevicePoolResource();
                                                      success = ((CDevicePoolResource)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);    break;
                case EPayloadType.DeviceResource:        returnValue = new CDeviceResource();
                                                      success = ((CDeviceResource)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);        break;
                case EPayloadType.Divider:               returnValue = new CDivider();
                                                      success = ((CDivider)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.Ducker:                returnValue = new CDucker();
                                                      // Ducker is built as CDucker but read through
                                                      // CChannel, like the other channel-style cases.
                                                      success = ((CChannel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.EthernetValues:        returnValue = new CEthernetValues();
                                                      success = ((CEthernetValues)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);        break;
                case EPayloadType.EventAction:           returnValue = new CEventAction();
                                                      success = ((CEventAction)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);           break;
                case EPayloadType.Fader:                 returnValue = new CFader();
                                                      success = ((CChannel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);              break;
                case EPayloadType.FeedbackElimination:   returnValue = new CFeedbackElimination();
                                                      success = ((CFeedbackElimination)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);   break;
                case EPayloadType.Filter:                returnValue = new CFilter();
                                                      success = ((CFilter)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);                break;
                case EPayloadType.Gate:                  returnValue = new CGate();
                                                      success = ((CGate)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);                  break;
                case EPayloadType.GatingGroup:           returnValue = new CGatingGroup();
                                                      // GatingGroup and GatingGroupProps each get their
                                                      // own class, and a payload converted under one value
                                                      // is not retried under the other.
                                                      success = ((CGatingGroup)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);           break;
                case EPayloadType.GatingGroupProps:      returnValue = new CGatingGroupProps();
                                                      success = ((CGatingGroupProps)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);      break;
                case EPayloadType.GLink:                 returnValue = new CGLink();
                                                      success = ((CGLink)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);                 break;
                case EPayloadType.GlobalSystem:          returnValue = new CGlobalSystem();
                                                      success = ((CGlobalSystem)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);          break;
                case EPayloadType.GPIOPin:               returnValue = new CGPIOPin();
                                                      // GPIOPin and GPIOProps read through their own
                                                      // classes. The GpioOutputPinUpdate value belongs to
                                                      // the packet method.
                                                      success = ((CGPIOPin)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.GPIOProps:             returnValue = new CGPIOProps();
                                                      success = ((CGPIOProps)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);             break;
                case EPayloadType.GraphicEqualizer:      returnValue = new CGraphicEqualizer();
                                                      success = ((CGraphicEqualizer)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);      break;
                // IDList and IDNode are separate cases. The switch does not build one from the
                // other, so a list payload must be converted under IDList.
                case EPayloadType.IDList:                returnValue = new CIDList();
                                                      success = ((CIDList)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.IDNode:                returnValue = new CIDNode();
                                                      success = ((CIDNode)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);                break;
                case EPayloadType.Input:                 returnValue = new CInput();
                                                      success = ((CChannel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);              break;
                case EPayloadType.Kernel:                returnValue = new CKernel();
                                                      success = ((CKernel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);                break;
                case EPayloadType.KernelRoomChannel:     returnValue = new CKernelRoomChannel();
                                                      // KernelRoomChannel, like RoomChannel below, is
                                                      // called through its own type rather than through
                                                      // CChannel, although its name contains Channel.
                                                      success = ((CKernelRoomChannel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);     break;
                case EPayloadType.Limiter:               returnValue = new CLimiter();
                                                      success = ((CLimiter)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.LocationID:            returnValue = new CLocationID();
                                                      success = ((CLocationID)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);            break;
                case EPayloadType.LogicalComponent:      returnValue = new CLogicalComponent();
                                                      success = ((CLogicalComponent)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);      break;
                case EPayloadType.Macro:                 returnValue = new CMacro();
                                                      // Macro is read here as a payload, while MacroDelay
                                                      // is a packet type in the other method. The two
                                                      // values never share a case.
                                                      success = ((CMacro)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);                 break;
                case EPayloadType.Meter:                 returnValue = new CMeter();
                                                      // Meter is the payload value; MeterCmd goes through
                                                      // the packet method. A caller holding one of them
                                                      // must call the method that names it.
                                                      success = ((CMeter)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);                 break;
                case EPayloadType.Microphone:            returnValue = new CMicrophone();
                                                      success = ((CChannel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.NoiseCancellation:     returnValue = new CNoiseCancellation();
                                                      success = ((CNoiseCancellation)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);     break;
                case EPayloadType.NoiseGate:             returnValue = new CNoiseGate();
                                                      // Gate and NoiseGate are different values with
                                                      // different classes, each read through its own type.
                                                      success = ((CNoiseGate)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);             break;
                case EPayloadType.Output:                returnValue = new COutput();
                                                      success = ((CChannel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.OutputGR:              returnValue = new COutputGR();
                                                      // OutputGR builds COutputGR and, like Output, reads
                                                      // through CChannel.
                                                      success = ((CChannel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.PhoneBook:             returnValue = new CPhoneBook();
                                                      success = ((CPhoneBook)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);             break;
                case EPayloadType.PhoneBookEntry:        returnValue = new CPhoneBookEntry();
                                                      success = ((CPhoneBookEntry)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);        break;
                case EPayloadType.PhysicalComponent:     returnValue = new CPhysicalComponent();
                                                      success = ((CPhysicalComponent)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);     break;
                case EPayloadType.PhysicalRoom:          returnValue = new CPhysicalRoom();
                                                      success = ((CPhysicalRoom)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);          break;
                case EPayloadType.PLinkDeviceAllocation: returnValue = new CPLinkDeviceAllocation();
                                                      success = ((CPLinkDeviceAllocation)returnValue).SetPayloadData((C1Packet.SPayload)payload, false); break;
                case EPayloadType.PowerAmp:              returnValue = new CPowerAmp();
                                                      // PowerAmp reads through CChannel, whereas
                                                      // PowerAmpCommon just below is read through its own
                                                      // class.
                                                      success = ((CChannel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.PowerAmpCommon:        returnValue = new CPowerAmpCommon();
                                                      success = ((CPowerAmpCommon)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);        break;
                case EPayloadType.Preset:                returnValue = new CPreset();
                                                      // Preset builds CPreset but reads through CConfig,
                                                      // the same as AudioConfiguration. The cast only
                                                      // succeeds if CPreset is a CConfig.
                                                      success = ((CConfig)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);                break;
                case EPayloadType.RoomChannel:           returnValue = new CRoomChannel();
                                                      // RoomChannel is called through its own type rather
                                                      // than CChannel, unlike Input, Output and the other
                                                      // channel-style cases.
                                                      success = ((CRoomChannel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);           break;
                case EPayloadType.SignalGenerator:       returnValue = new CSignalGenerator();
                                                      success = ((CSignalGenerator)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);       break;
                case EPayloadType.SNMPSettings:          returnValue = new CSNMPSettings();
                                                      success = ((CSNMPSettings)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);          break;
                case EPayloadType.SoundMask:             returnValue = new CSoundMask();
                                                      success = ((CSoundMask)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);             break;
                case EPayloadType.StackSettings:         returnValue = new CStackSettings();
                                                      success = ((CStackSettings)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);         break;
                case EPayloadType.Submix:                returnValue = new CSubmix();
                                                      success = ((CChannel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.Subroom:               returnValue = new CSubroom();
                                                      success = ((CSubroom)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.TelcoReceive:          returnValue = new CTelcoReceive();
                                                      success = ((CChannel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.TelcoTransmit:         returnValue = new CTelcoTransmit();
                                                      success = ((CChannel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.TimedEvent:            returnValue = new CTimedEvent();
                                                      success = ((CTimedEvent)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);            break;
                case EPayloadType.TimedEvents:           returnValue = new CTimedEvents();
                                                      // TimedEvent and TimedEvents are separate values
                                                      // with separate classes. A collection payload must
                                                      // be converted under TimedEvents.
                                                      success = ((CTimedEvents)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);           break;
                case EPayloadType.UsbReceive:            returnValue = new CUsbReceive();
                                                      success = ((CUsbReceive)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);            break;
                case EPayloadType.UsbTransmit:           returnValue = new CUsbTransmit();
                                                      success = ((CUsbTransmit)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);           break;
                // Version is read here as a payload, while VersionCmd goes through the packet
                // method, so the two are never interchangeable.
                case EPayloadType.Version:               returnValue = new CVersion();
                                                      success = ((CVersion)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.VirtualReference:      returnValue = new CVirtualReference();
                                                      success = ((CVirtualReference)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);       break;
                case EPayloadType.VoipCommon:            returnValue = new CVoipCommon();
                                                      success = ((CVoipCommon)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);            break;
                case EPayloadType.VoipDialPlan:          returnValue = new CVoipDialPlan();
                                                      success = ((CVoipDialPlan)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);          break;
                case EPayloadType.VoipOutboundProxy:     returnValue = new CVoipOutboundProxy();
                                                      success = ((CVoipOutboundProxy)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);     break;
                case EPayloadType.VoipProxy:             returnValue = new CVoipProxy();
                                                      success = ((CVoipProxy)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);             break;
                case EPayloadType.VoipReceive:           returnValue = new CVoipReceive();
                                                      // VoipReceive and VoipTransmit read through
                                                      // CChannel. VoipCommon, VoipDialPlan,
                                                      // VoipOutboundProxy, VoipProxy and VoipTLS each call
                                                      // through their own class.
                                                      success = ((CChannel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.VoipTLS:               returnValue = new CVoipTLS();
                                                      success = ((CVoipTLS)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.VoipTransmit:          returnValue = new CVoipTransmit();
                                                      success = ((CChannel)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);               break;
                case EPayloadType.VTable:                returnValue = new CVTable();
                                                      // VTable and VTableDevice are handled only here.
                                                      // VTableCmd belongs to the packet method.
                                                      success = ((CVTable)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);                break;
                case EPayloadType.VTableDevice:          returnValue = new CVTableDevice();
                                                      success = ((CVTableDevice)returnValue).SetPayloadData((C1Packet.SPayload)payload, false);          break;
                // Any EPayloadType not listed, including every packet-only type such as HeartBeat
                // or VTableCmd, leaves returnValue null and sets success to false. This is the
                // only path that returns null.
                default:                              success = false;

                    break;
                }

            // As with the packet method, the result can be non-null while success is false. The
            // flag, not a null check, tells whether the payload was read.
            return returnValue;
            }
        }
    }
