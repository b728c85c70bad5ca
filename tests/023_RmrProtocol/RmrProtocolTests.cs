using System;
using RmrProtocol;
using Xunit;

namespace Tests.RmrProtocol
{
    /// <summary>
    /// Version-1 packets, the object tree as a system file payload, properties by location path
    /// and a command packet.
    /// </summary>
    public class RmrProtocolTests
    {
        private static C1Packet.SPacket Packet(ushort type, byte[] body)
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, type, 1);
            packet.Payload.Payload = body;
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        [Fact]
        public void PacketIsFramedAndParsedBack()
        {
            byte[] bytes = C1Packet.PacketToByteArray(Packet(8, new byte[] { 1, 2, 3, 4, 5 }));

            Assert.Equal(30 + 8 + 5, bytes.Length);
            uint index = 0;
            C1Packet.SPacket parsed = C1Packet.ByteArrayToPacket(bytes, ref index);
            Assert.Equal(C1Packet.PacketSignature, parsed.Header.PacketSignature);
            Assert.Equal((uint)bytes.Length, parsed.Header.PacketLength);
            Assert.Equal(8, parsed.Payload.Header.PayloadType);
            Assert.Equal(13u, parsed.Payload.Header.PayloadLength);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, parsed.Payload.Payload);
            Assert.Equal((uint)bytes.Length, index);
        }

        [Fact]
        public void WrongSignatureIsNotParsed()
        {
            byte[] bytes = C1Packet.PacketToByteArray(Packet(8, new byte[] { 1 }));
            bytes[0] ^= 0xFF;

            uint index = 0;
            C1Packet.SPacket parsed = C1Packet.ByteArrayToPacket(bytes, ref index);
            Assert.NotEqual(C1Packet.PacketSignature, parsed.Header.PacketSignature);
            Assert.Null(parsed.Payload.Payload);
            Assert.Equal(0u, index);
        }

        [Fact]
        public void PayloadLengthPastTheDataIsRefused()
        {
            byte[] bytes = C1Packet.PacketToByteArray(Packet(8, new byte[] { 1, 2, 3 }));
            // The payload length field follows the 30-byte header and the 2-byte payload type.
            BitConverter.GetBytes(8u + 4u).CopyTo(bytes, 32);

            uint index = 0;
            Assert.Throws<ArgumentException>(() => C1Packet.ByteArrayToPacket(bytes, ref index));
        }

        /// <summary>
        /// A kernel with one room whose base subroom holds one audio configuration with an input
        /// and an output, addressed from the kernel down.
        /// </summary>
        private static CKernel Kernel()
        {
            CInput input = new CInput();
            input.ID = 1;
            input.Name = "Mic 1";
            input.Gain = -6;
            COutput output = new COutput();
            output.ID = 2;
            output.Name = "Line 1";
            output.NumberOpenMicsEnable = 1;
            CAudioConfiguration configuration = new CAudioConfiguration();
            configuration.ID = 3;
            configuration.Inputs = new CInput[] { input };
            configuration.Outputs = new COutput[] { output };
            CSubroom subroom = new CSubroom();
            subroom.ID = 4;
            subroom.Name = "Base";
            subroom.IsBaseSubroom = true;
            subroom.AudioConfigurations = new CAudioConfiguration[] { configuration };
            CPhysicalRoom room = new CPhysicalRoom();
            room.ID = 5;
            room.Name = "Room";
            room.Subrooms = new CSubroom[] { subroom };
            CKernel kernel = new CKernel();
            kernel.Name = "System";
            kernel.PhysicalRooms = new CPhysicalRoom[] { room };
            kernel.SetLocationNodes(new CIDNode[0]);
            return kernel;
        }

        [Fact]
        public void ObjectTreeIsWrittenAndReadBackEqual()
        {
            CKernel kernel = Kernel();
            C1Packet.SPayload payload;
            Assert.True(kernel.GetPayloadData(out payload));

            // As a system file is loaded: the bytes of the payload, read back from the start.
            uint index = 0;
            C1Packet.SPayload read = C1Packet.ByteArrayToPayload(C1Packet.PayloadToByteArray(payload), ref index);
            CKernel loaded = new CKernel();
            Assert.True(loaded.SetPayloadData(read));

            Assert.Equal(kernel, loaded);
            COutput output = loaded.PhysicalRooms[0].Subrooms[0].AudioConfigurations[0].Outputs[0];
            Assert.Equal("Line 1", output.Name);
            Assert.Equal(1, output.NumberOpenMicsEnable);
            Assert.True(loaded.PhysicalRooms[0].Subrooms[0].IsBaseSubroom);
        }

        [Fact]
        public void KernelPayloadIsCopiedIntoAnotherKernel()
        {
            C1Packet.SPayload payload;
            Assert.True(Kernel().GetPayloadData(out payload));

            // A copy takes the rooms but keeps its own name.
            CKernel copy = new CKernel();
            copy.Name = "Copy";
            Assert.True(copy.SetPayloadData(payload, true));
            Assert.Single(copy.PhysicalRooms);
            Assert.Equal("Copy", copy.Name);
        }

        [Fact]
        public void PropertyIsReadAndWrittenByLocationPath()
        {
            CKernel kernel = Kernel();
            CConfig configuration = kernel.PhysicalRooms[0].Subrooms[0].AudioConfigurations[0];
            CLocationID path = new CLocationID(configuration.Inputs[0].LocationID);

            // The kernel finds an object at any depth; each level reads and writes the properties of
            // the kinds of objects it holds itself.
            Assert.Same(configuration.Inputs[0], kernel.GetLocalObject(path));
            CLocationID roomPath = kernel.PhysicalRooms[0].LocationID;
            Assert.Equal("Room", kernel.GetValue(roomPath, CPhysicalRoom.Name_PropertyID));
            Assert.True(kernel.SetValue(roomPath, CPhysicalRoom.Name_PropertyID, "Hall"));
            Assert.Equal("Hall", kernel.PhysicalRooms[0].Name);

            Assert.Equal(-6f, configuration.GetValue(path, CChannel.Gain_PropertyID));
            Assert.True(configuration.SetValue(path, CChannel.Gain_PropertyID, -12f));
            Assert.Equal(-12f, configuration.Inputs[0].Gain);
            CLocationID outputPath = configuration.Outputs[0].LocationID;
            Assert.True(configuration.SetValue(outputPath, COutput.NumberOpenMicsEnable_PropertyID, (byte)0));
            Assert.Equal((byte)0, configuration.GetValue(outputPath, COutput.NumberOpenMicsEnable_PropertyID));
        }

        [Fact]
        public void GateOfABeamFormingMicrophoneIsSetByLocationPath()
        {
            CBeamFormingMicrophone microphone = new CBeamFormingMicrophone();
            microphone.SetLocationNodes(new CIDNode[0]);

            Assert.True(microphone.SetValue(microphone.Gate.LocationID, CGate.GateHold_PropertyID, 2.5f));
            Assert.Equal(2.5f, microphone.Gate.GateHold);
        }

        [Fact]
        public void MicrophoneCopyKeepsItsOwnGateAndNoiseCancellation()
        {
            CMicrophone microphone = new CMicrophone();

            CMicrophone copy = new CMicrophone(microphone);
            copy.Gate.GateHold = 2.5f;
            copy.NoiseCancellation.Enable = 1;
            Assert.Equal(new CMicrophone(), microphone);
        }

        [Fact]
        public void ConfigurationWithAnOutputFewerIsNotEqual()
        {
            CKernel kernel = Kernel();
            CConfig configuration = kernel.PhysicalRooms[0].Subrooms[0].AudioConfigurations[0];
            COutput second = new COutput();
            second.ID = 6;
            second.Name = "Line 2";
            configuration.Outputs = new COutput[] { configuration.Outputs[0], second };
            C1Packet.SPayload payload;
            Assert.True(configuration.GetPayloadData(out payload));
            CAudioConfiguration shorter = new CAudioConfiguration();
            Assert.True(shorter.SetPayloadData(payload));
            shorter.Outputs = new COutput[] { shorter.Outputs[0] };

            Assert.False(configuration.Equals(shorter));
        }

        [Fact]
        public void ConnectPacketIsBuiltAndParsed()
        {
            CConnect connect = new CConnect();
            connect.SuccessStatus = true;
            connect.Message = "ok";
            connect.Connection.UsrName = "admin";
            connect.Connection.Password = "secret";
            connect.Connection.CommandPort = 5000;

            byte[] bytes = C1Packet.PacketToByteArray(connect.GetPacketData());
            uint index = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket(bytes, ref index);
            Assert.Equal((ushort)global::RmrProtocol.Constants.EPayloadType.Connect, packet.Payload.Header.PayloadType);

            CConnect parsed = new CConnect();
            Assert.True(parsed.SetPacketData(packet));
            Assert.Equal(connect, parsed);
            Assert.Equal("admin", parsed.Connection.UsrName);
            Assert.Equal((ushort)5000, parsed.Connection.CommandPort);
            Assert.False(new CDisconnect().SetPacketData(packet));
        }

        [Fact]
        public void PowerAmpReportsAValueSetOnItsCompressor()
        {
            CPowerAmp amp = new CTimpanogos8x8Amp().GetPowerAmp(0);

            Assert.True(amp.SetValue(amp.Compressor.LocationID, CCompressor.Threshold_PropertyID, -20f));
            Assert.Equal(-20f, amp.Compressor.Threshold);
        }

        [Fact]
        public void VTableKeepsItsDevicesWhenItsNameIsSet()
        {
            CVTableDevice device = new CVTableDevice();
            device.Name = "Box 1";
            CVTable table = new CVTable();
            table.VTableDevice = new CVTableDevice[] { device };

            table.Name = "Site";
            Assert.Same(device, table.VTableDevice[0]);
            Assert.False(table.Equals(new CVTable()));
        }

        [Fact]
        public void SubmixCopyKeepsItsOwnFiltersCompressorAndDelay()
        {
            CSubmix submix = new CSubmix();
            submix.SetLocationNodes(new CIDNode[0]);
            CSubmix unchanged = new CSubmix();
            unchanged.SetLocationNodes(new CIDNode[0]);

            CSubmix copy = new CSubmix(submix);
            copy.Filter[0].Frequency = 2000;
            copy.CompressorObject.Enable = 1;
            copy.DelayObject.Enable = 1;
            copy.ID = 2;
            copy.SetLocationNodes(new CIDNode[0]);

            Assert.Equal(unchanged, submix);
        }

        [Fact]
        public void VTableDeviceCopyKeepsItsOwnIDNode()
        {
            CVTableDevice device = new CVTableDevice();
            device.IDNode.ObjectID = 5;

            CVTableDevice copy = new CVTableDevice(device);
            copy.IDNode.ObjectID = 6;
            Assert.Equal(5u, device.IDNode.ObjectID);
        }

        [Fact]
        public void VoipReceiveWithAnEmptyPriorityNumberSlotIsNotValid()
        {
            CVoipReceive receive = new CVoipReceive();
            Assert.True(receive.IsValid());

            receive.PriorityNumbers[3] = null;
            Assert.False(receive.IsValid());
        }

        [Fact]
        public void VoipReceiveCopyKeepsItsOwnNoiseCancellation()
        {
            CVoipReceive receive = new CVoipReceive();

            CVoipReceive copy = new CVoipReceive(receive);
            copy.NoiseCancellation.Enable = 1;
            Assert.Equal(new CVoipReceive(), receive);
        }

        [Fact]
        public void FirmwareUpdateCopyKeepsItsOwnTimedEvent()
        {
            CFirmwareUpdate update = new CFirmwareUpdate();

            CFirmwareUpdate copy = new CFirmwareUpdate(update);
            copy.TimedEvent.ID = 5;
            Assert.Equal(new CFirmwareUpdate(), update);
        }

        [Fact]
        public void DiscoveryCopyKeepsItsOwnVTable()
        {
            CDiscovery discovery = new CDiscovery();
            discovery.VTable.Name = "Hall";

            CDiscovery copy = new CDiscovery(discovery);
            copy.SetDefaultValues();
            Assert.Equal("Hall", discovery.VTable.Name);
        }

        [Fact]
        public void SnmpSettingsCopyKeepsItsOwnLocation()
        {
            CSNMPSettings settings = new CSNMPSettings();

            CSNMPSettings copy = new CSNMPSettings(settings);
            copy.SetLocationNodes(new CIDNode[] { new CIDNode() });
            Assert.Equal(new CSNMPSettings(), settings);
        }

        [Fact]
        public void SetValueCopyKeepsItsOwnLocation()
        {
            CSetValue setValue = new CSetValue();

            CSetValue copy = new CSetValue(setValue);
            copy.LocationID.IDNode = new CIDNode[] { new CIDNode() };
            Assert.Equal(new CSetValue(), setValue);
        }

        [Fact]
        public void PLinkDeviceAllocationCopyKeepsItsOwnLocation()
        {
            CPLinkDeviceAllocation allocation = new CPLinkDeviceAllocation();

            CPLinkDeviceAllocation copy = new CPLinkDeviceAllocation(allocation);
            copy.SetLocationNodes(new CIDNode[] { new CIDNode() });
            Assert.Equal(new CPLinkDeviceAllocation(), allocation);
        }

        [Fact]
        public void BeamFormingMicrophoneCopyKeepsItsOwnGateAndNoiseCancellation()
        {
            CBeamFormingMicrophone microphone = new CBeamFormingMicrophone();

            CBeamFormingMicrophone copy = new CBeamFormingMicrophone(microphone);
            copy.SetLocationNodes(new CIDNode[] { new CIDNode() });
            copy.Gate.GateHold = 2.5f;
            Assert.Equal(new CBeamFormingMicrophone(), microphone);
        }

        [Fact]
        public void GpioPropsCopyKeepsItsOwnCommandsAndLocation()
        {
            CGPIOProps props = new CGPIOProps();

            CGPIOProps copy = new CGPIOProps(props);
            copy.SetLocationNodes(new CIDNode[] { new CIDNode() });
            Assert.Equal(new CGPIOProps(), props);
        }

        [Fact]
        public void EachAvbVersionIsFoundByItsOwnPath()
        {
            CAVB avb = new CAVB();
            avb.SetLocationNodes(new CIDNode[0]);

            Assert.Same(avb.BlackfinVersion, avb.GetLocalObject(avb.BlackfinVersion.LocationID));
            Assert.Same(avb.FpgaVersion, avb.GetLocalObject(avb.FpgaVersion.LocationID));
            Assert.Same(avb.XMOSVersion, avb.GetLocalObject(avb.XMOSVersion.LocationID));
        }
    }
}
