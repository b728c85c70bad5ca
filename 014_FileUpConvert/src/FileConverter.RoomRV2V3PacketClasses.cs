/*
 * Turns an already framed packet into a typed payload object, picking the class from its payload
 * type and from which of two protocol generations it is read under. Each of the two methods maps
 * an EPayloadType value to a new instance of the matching class, from RmrProtocol_V2 or from
 * IxteLix, and has that instance fill itself from the packet through SetPacketData. Both report
 * the result of that fill through the ref flag and hand back the instance as a plain object, so
 * the caller must cast it back by the same payload type. The V3 mapping covers 27 payload types,
 * against 34 in the V2 mapping, so some values yield an object only on the V2 path.
 */
using C1Packet = RmrProtocol.C1Packet;
namespace FileUpConvert
{
    using IxteLix.Constants;

    public partial class FileConverter
    {
        /// <summary>
        /// Reads the packet under the V2 payload classes. The packet arrives typed as object and
        /// each branch casts it to C1Packet.SPacket, so a packet of any other type makes the cast
        /// throw InvalidCastException and nothing is returned. The ref flag lets the caller get
        /// both the instance and the parse result from one call.
        /// </summary>
        private object GetRoomRV2ClassFromV2Packet(object packet, EPayloadType payloadType, ref bool success)
        {
            // Starts as null so that a payload type with no case here comes back as null instead
            // of an object.
            object packetObject = null;
            // Only the enum value picks the class; the packet is not looked at until the chosen
            // class reads it in SetPacketData.
            switch (payloadType)
            {
                // Most cases follow the same two steps: create the instance and store it in
                // packetObject, then fill it from the packet and copy the returned flag into
                // success. Because the instance is stored first, it is returned even when
                // SetPacketData reports false, so callers have to check success rather than test
                // the result for null.
                case EPayloadType.ClearMatrix:
                    // Each call builds a fresh instance and nothing is cached, so two calls with
                    // the same packet give two separate objects.
                    packetObject = new RmrProtocol_V2.CClearMatrix();
                    // The outer cast recovers the concrete type from the object-typed local so
                    // SetPacketData can be called on it; the inner cast turns the incoming object
                    // into the SPacket that every SetPacketData in this file takes.
                    success = ((RmrProtocol_V2.CClearMatrix)packetObject).SetPacketData((C1Packet.SPacket)packet);                   
                    break;
                case EPayloadType.Connect:
                    packetObject = new RmrProtocol_V2.CConnect();
                    success = ((RmrProtocol_V2.CConnect)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.DanteGlobalPortCmd:
                    packetObject = new RmrProtocol_V2.CDanteGlobalPortCmd();
                    success = ((RmrProtocol_V2.CDanteGlobalPortCmd)packetObject).SetPacketData((C1Packet.SPacket)packet);  
                    break;
                case EPayloadType.DeleteFiles:
                    packetObject = new RmrProtocol_V2.CDeleteFiles();
                    ((RmrProtocol_V2.CDeleteFiles)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.Disconnect:
                    packetObject = new RmrProtocol_V2.CDisconnect();
                    success = ((RmrProtocol_V2.CDisconnect)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.Discovery:
                    packetObject = new RmrProtocol_V2.CDiscovery();
                    success = ((RmrProtocol_V2.CDiscovery)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.FileContainer:
                    packetObject = new RmrProtocol_V2.CFileContainer();
                    success = ((RmrProtocol_V2.CFileContainer)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.FirmwareUpgradeStatus:
                    packetObject = new RmrProtocol_V2.CFirmwareUpgradeStatus();
                    success = ((RmrProtocol_V2.CFirmwareUpgradeStatus)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.FirmwareUpdate:
                    packetObject = new RmrProtocol_V2.CFirmwareUpdate();
                    success = ((RmrProtocol_V2.CFirmwareUpdate)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.GetLiveValues:
                    packetObject = new RmrProtocol_V2.CGetLiveValues();
                    success = ((RmrProtocol_V2.CGetLiveValues)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.GetLog:
                    packetObject = new RmrProtocol_V2.CGetLog();
                    success = ((RmrProtocol_V2.CGetLog)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.GetSystemFileCmd:
                    packetObject = new RmrProtocol_V2.CGetSystemFileCmd();
                    success = ((RmrProtocol_V2.CGetSystemFileCmd)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.GetValue:
                    packetObject = new RmrProtocol_V2.CGetValue();
                    success = ((RmrProtocol_V2.CGetValue)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.GpioOutputPinUpdate:
                    packetObject = new RmrProtocol_V2.CGpioOutputPinUpdate();
                    success = ((RmrProtocol_V2.CGpioOutputPinUpdate)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.HeartBeat:
                    packetObject = new RmrProtocol_V2.CHeartBeat();
                    success = ((RmrProtocol_V2.CHeartBeat)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.MacroDelay:
                    packetObject = new RmrProtocol_V2.CMacroDelay();
                    success = ((RmrProtocol_V2.CMacroDelay)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.MatrixCmd:
                    packetObject = new RmrProtocol_V2.CMatrixCmd();
                    success = ((RmrProtocol_V2.CMatrixCmd)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.MeterCmd:
                    packetObject = new RmrProtocol_V2.CMeterCmd();
                    success = ((RmrProtocol_V2.CMeterCmd)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.RunCommand:
                    packetObject = new RmrProtocol_V2.CRunCommand();
                    success = ((RmrProtocol_V2.CRunCommand)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.SetSystemFileCmd:
                    packetObject = new RmrProtocol_V2.CSetSystemFileCmd();
                    success = ((RmrProtocol_V2.CSetSystemFileCmd)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.SetValue:
                    packetObject = new RmrProtocol_V2.CSetValue();
                    success = ((RmrProtocol_V2.CSetValue)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.SystemDefault:
                    packetObject = new RmrProtocol_V2.CSystemDefault();
                    success = ((RmrProtocol_V2.CSystemDefault)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.SystemReset:
                    packetObject = new RmrProtocol_V2.CSystemReset();
                    success = ((RmrProtocol_V2.CSystemReset)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.SystemShutdown:
                    packetObject = new RmrProtocol_V2.CSystemShutdown();
                    success = ((RmrProtocol_V2.CSystemShutdown)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.TransferFile:
                    packetObject = new RmrProtocol_V2.CTransferFile();
                    success = ((RmrProtocol_V2.CTransferFile)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.VersionCmd:
                    packetObject = new RmrProtocol_V2.CVersionCmd();
                    success = ((RmrProtocol_V2.CVersionCmd)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.VTableCmd:
                    packetObject = new RmrProtocol_V2.CVTableCmd();
                    success = ((RmrProtocol_V2.CVTableCmd)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                // The filter command cases from here down to ClearFilter appear only in this V2
                // mapping. The V3 method has no branch for them, so the same payload type gives a
                // filled object here but null with success false there.
                case EPayloadType.PassFilterCmd:
                    packetObject = new RmrProtocol_V2.CPassFilterCmd();
                    success = ((RmrProtocol_V2.CPassFilterCmd)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.ShelvingFilterCmd:
                    packetObject = new RmrProtocol_V2.CShelvingFilterCmd();
                    success = ((RmrProtocol_V2.CShelvingFilterCmd)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.PeqFilterCmd:
                    packetObject = new RmrProtocol_V2.CPeqFilterCmd();
                    success = ((RmrProtocol_V2.CPeqFilterCmd)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.HornFilterCmd:
                    packetObject = new RmrProtocol_V2.CHornFilterCmd();
                    success = ((RmrProtocol_V2.CHornFilterCmd)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.CrossoverFilterCmd:
                    packetObject = new RmrProtocol_V2.CCrossoverFilterCmd();
                    success = ((RmrProtocol_V2.CCrossoverFilterCmd)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.NotchFilterCmd:
                    packetObject = new RmrProtocol_V2.CNotchFilterCmd();
                    success = ((RmrProtocol_V2.CNotchFilterCmd)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.ClearFilter:
                    packetObject = new RmrProtocol_V2.CClearFilter();
                    success = ((RmrProtocol_V2.CClearFilter)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                // Any payload type without a case lands here. success is set to false, replacing
                // whatever value the caller passed in, and packetObject is left null.
                default:
                    success = false;
                    break;
            }
            // The instance comes back typed as object; the caller casts it to the RmrProtocol_V2
            // class that matches payloadType. For example, payloadType Connect yields an
            // RmrProtocol_V2.CConnect, whose fill result is already in success.
            return packetObject;
        }

        /// <summary>
        /// Reads the packet under the IxteLix payload classes. It takes the same SPacket input and
        /// the same EPayloadType as the V2 method, so one packet can be read under either
        /// generation's classes depending on which method the caller picks. The ref flag and the
        /// object return type work the same way as in the V2 method.
        /// </summary>
        private object GetRoomRV3ClassFromV3Packet(object packet, EPayloadType payloadType, ref bool success)
        {
            // Null until a case matches, so an unmapped payload type returns null here as well.
            object packetObject = null;
            // The cases follow the V2 method one for one with IxteLix in place of RmrProtocol_V2,
            // but the list stops at VTableCmd. A payload type added to the V3 classes needs its
            // own branch here, since the V2 switch is not consulted.
            switch (payloadType)
            {
                case EPayloadType.ClearMatrix:
                    packetObject = new IxteLix.CClearMatrix();
                    // Both generations read the one packet structure named through the C1Packet
                    // alias at the top of the file; only the payload class that interprets its
                    // data differs.
                    success = ((IxteLix.CClearMatrix)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.Connect:
                    // As in V2, the instance is stored before it is filled, so a Connect packet
                    // whose data fails to parse still returns an IxteLix.CConnect, with success
                    // false.
                    packetObject = new IxteLix.CConnect();
                    success = ((IxteLix.CConnect)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.DanteGlobalPortCmd:
                    packetObject = new IxteLix.CDanteGlobalPortCmd();
                    success = ((IxteLix.CDanteGlobalPortCmd)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.DeleteFiles:
                    packetObject = new IxteLix.CDeleteFiles();
                    ((IxteLix.CDeleteFiles)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.Disconnect:
                    packetObject = new IxteLix.CDisconnect();
                    success = ((IxteLix.CDisconnect)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.Discovery:
                    packetObject = new IxteLix.CDiscovery();
                    success = ((IxteLix.CDiscovery)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.FileContainer:
                    packetObject = new IxteLix.CFileContainer();
                    success = ((IxteLix.CFileContainer)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.FirmwareUpgradeStatus:
                    packetObject = new IxteLix.CFirmwareUpgradeStatus();
                    success = ((IxteLix.CFirmwareUpgradeStatus)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.FirmwareUpdate:
                    packetObject = new IxteLix.CFirmwareUpdate();
                    success = ((IxteLix.CFirmwareUpdate)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.GetLiveValues:
                    packetObject = new IxteLix.CGetLiveValues();
                    success = ((IxteLix.CGetLiveValues)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.GetLog:
                    packetObject = new IxteLix.CGetLog();
                    success = ((IxteLix.CGetLog)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.GetSystemFileCmd:
                    packetObject = new IxteLix.CGetSystemFileCmd();
                    success = ((IxteLix.CGetSystemFileCmd)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.GetValue:
                    packetObject = new IxteLix.CGetValue();
                    success = ((IxteLix.CGetValue)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.GpioOutputPinUpdate:
                    packetObject = new IxteLix.CGpioOutputPinUpdate();
                    success = ((IxteLix.CGpioOutputPinUpdate)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.HeartBeat:
                    packetObject = new IxteLix.CHeartBeat();
                    success = ((IxteLix.CHeartBeat)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.MacroDelay:
                    packetObject = new IxteLix.CMacroDelay();
                    success = ((IxteLix.CMacroDelay)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                // MatrixCmd and ClearMatrix exist in both mappings, so a matrix packet gets an
                // object from either method, each filled by its own generation's class.
                case EPayloadType.MatrixCmd:
                    packetObject = new IxteLix.CMatrixCmd();
                    success = ((IxteLix.CMatrixCmd)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.MeterCmd:
                    packetObject = new IxteLix.CMeterCmd();
                    success = ((IxteLix.CMeterCmd)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.RunCommand:
                    packetObject = new IxteLix.CRunCommand();
                    success = ((IxteLix.CRunCommand)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.SetSystemFileCmd:
                    packetObject = new IxteLix.CSetSystemFileCmd();
                    success = ((IxteLix.CSetSystemFileCmd)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.SetValue:
                    packetObject = new IxteLix.CSetValue();
                    success = ((IxteLix.CSetValue)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.SystemDefault:
                    packetObject = new IxteLix.CSystemDefault();
                    success = ((IxteLix.CSystemDefault)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.SystemReset:
                    packetObject = new IxteLix.CSystemReset();
                    success = ((IxteLix.CSystemReset)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.SystemShutdown:
                    packetObject = new IxteLix.CSystemShutdown();
                    success = ((IxteLix.CSystemShutdown)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.TransferFile:
                    packetObject = new IxteLix.CTransferFile();
                    success = ((IxteLix.CTransferFile)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                // VersionCmd is present in both generations, so its success flag reflects only how
                // well the IxteLix class parses the data, not whether this method knows the type.
                case EPayloadType.VersionCmd:
                    packetObject = new IxteLix.CVersionCmd();
                    success = ((IxteLix.CVersionCmd)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                case EPayloadType.VTableCmd:
                    packetObject = new IxteLix.CVTableCmd();
                    success = ((IxteLix.CVTableCmd)packetObject).SetPacketData((C1Packet.SPacket)packet);
                    break;
                // Besides values with no class at all, the seven filter payload types,
                // PassFilterCmd through ClearFilter, land here on the V3 path. For example, a
                // PeqFilterCmd packet passed to this method returns null and sets success to false
                // without its data ever being read.
                default:
                    // success is overwritten here, so a caller that reuses one flag across both
                    // methods sees false after an unmapped V3 type even if an earlier V2 call had
                    // set it to true.
                    success = false;
                    break;
            }
            // The result is null only when the default branch ran. Otherwise it is the IxteLix
            // instance, whether or not its fill succeeded.
            return packetObject;
        }
    }
}
