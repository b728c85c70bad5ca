using System;
using System.IO;
using FileUpConvert;
using Xunit;

namespace Tests.FileUpConvert
{
    public class FileConverterTests
    {
        // A version-1 system file: one device and one room holding one channel.
        private static global::RmrProtocol.CKernel MakeV1Kernel()
        {
            global::RmrProtocol.CKernel kernel = new global::RmrProtocol.CKernel();
            global::RmrProtocol.CDevice device = new global::RmrProtocol.CDevice();
            device.ID = 7;
            device.DeviceType = (ushort)global::RmrProtocol.Constants.EDevices.GreenRiver64;
            kernel.Devices = new[] { device };

            global::RmrProtocol.CRoomChannel channel = new global::RmrProtocol.CRoomChannel();
            channel.ID = 3;
            channel.KernelChannelID = 12;
            global::RmrProtocol.CPhysicalRoom room = new global::RmrProtocol.CPhysicalRoom();
            room.ID = 1;
            room.Name = "Board room";
            room.RoomChannels = new[] { channel };
            kernel.PhysicalRooms = new[] { room };
            return kernel;
        }

        private static byte[] PayloadBytes(global::RmrProtocol.CKernel kernel)
        {
            global::RmrProtocol.C1Packet.SPayload payload;
            Assert.True(kernel.GetPayloadData(out payload));
            return global::RmrProtocol.C1Packet.PayloadToByteArray(payload);
        }

        [Fact]
        public void V1SystemFileBecomesAV3KernelWithItsRoomsAndChannels()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, PayloadBytes(MakeV1Kernel()));
                FileConverter converter = new FileConverter();

                object newKernel;
                Assert.True(converter.ConvertFile(path, out newKernel, 3));

                global::IxteLix.CKernel kernel = Assert.IsType<global::IxteLix.CKernel>(newKernel);
                global::IxteLix.CPhysicalRoom room = Assert.Single(kernel.PhysicalRooms);
                Assert.Equal(1u, room.ID);
                Assert.Equal("Board room", room.Name);
                global::IxteLix.CRoomChannel channel = Assert.Single(room.RoomChannels);
                Assert.Equal(3u, channel.ID);
                Assert.Equal(12u, channel.KernelChannelID);
                Assert.Equal(7u, Assert.Single(kernel.Devices).ID);
            }
            finally
            {
                File.Delete(path);
            }
        }

        // A file of a payload version the converter does not know (here a newer one) gives no
        // kernel, and is reported as failed whether it comes as a path or as its bytes.
        [Fact]
        public void FileOfAnUnknownVersionIsRefused()
        {
            global::RmrProtocol.C1Packet.SPayload payload;
            Assert.True(MakeV1Kernel().GetPayloadData(out payload));
            payload.Header.PayloadVersion = 4;
            byte[] bytes = global::RmrProtocol.C1Packet.PayloadToByteArray(payload);
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, bytes);
                FileConverter converter = new FileConverter();

                object newKernel;
                Assert.False(converter.ConvertFile(path, out newKernel, 3));
                Assert.Null(newKernel);
                Assert.False(converter.ConvertFile(bytes, out newKernel, 3));
                Assert.Null(newKernel);
            }
            finally
            {
                File.Delete(path);
            }
        }

        // A version-3 VTable payload is copied as a table, keeping its values.
        [Fact]
        public void V3VTablePayloadIsCopiedAsATable()
        {
            global::IxteLix.CVTable table = new global::IxteLix.CVTable();
            table.Name = "Table";
            table.AuthenticationPort = 4321;
            global::RmrProtocol.C1Packet.SPayload payload;
            Assert.True(table.GetPayloadData(out payload));
            FileConverter converter = new FileConverter();

            object newTable;
            Assert.True(converter.ConvertFile(global::RmrProtocol.C1Packet.PayloadToByteArray(payload), out newTable, 3));

            global::IxteLix.CVTable copy = Assert.IsType<global::IxteLix.CVTable>(newTable);
            Assert.Equal("Table", copy.Name);
            Assert.Equal((ushort)4321, copy.AuthenticationPort);
        }

        [Fact]
        public void FileNeedsConvertingTellsAV1FileFromAV3One()
        {
            FileConverter converter = new FileConverter();
            ushort version;

            Assert.True(converter.FileNeedsConverting(PayloadBytes(MakeV1Kernel()), 3, out version));
            Assert.Equal(1, version);

            global::RmrProtocol.C1Packet.SPayload v3;
            Assert.True(new global::IxteLix.CKernel(MakeV1Kernel()).GetPayloadData(out v3));
            Assert.False(converter.FileNeedsConverting(global::RmrProtocol.C1Packet.PayloadToByteArray(v3), 3, out version));
            Assert.Equal(3, version);
        }

        [Fact]
        public void V1CommandPacketBecomesAV3Packet()
        {
            global::RmrProtocol.CRunCommand command = new global::RmrProtocol.CRunCommand();
            command.ID = 42;
            command.CommandType = 2;
            command.CommandName = "Lights";
            byte[] bytes = global::RmrProtocol.C1Packet.PacketToByteArray(command.GetPacketData());
            FileConverter converter = new FileConverter();

            object newCommand;
            Assert.True(converter.ConvertRoomRCommand(bytes, out newCommand, 3));

            uint index = 0;
            global::RmrProtocol.C1Packet.SPacket packet = global::RmrProtocol.C1Packet.ByteArrayToPacket(Assert.IsType<byte[]>(newCommand), ref index);
            Assert.Equal(3, packet.Payload.Header.PayloadVersion);
            global::IxteLix.CRunCommand v3 = new global::IxteLix.CRunCommand();
            Assert.True(v3.SetPacketData(packet));
            Assert.Equal(42u, v3.ID);
            Assert.Equal(2, v3.CommandType);
            Assert.Equal("Lights", v3.CommandName);
        }

        // Only version 3 is a target: a request for version 2 is refused, and nothing is built.
        [Fact]
        public void TargetOtherThanVersion3IsRefused()
        {
            global::RmrProtocol.CRunCommand command = new global::RmrProtocol.CRunCommand();
            byte[] bytes = global::RmrProtocol.C1Packet.PacketToByteArray(command.GetPacketData());
            FileConverter converter = new FileConverter();

            object result;
            Assert.False(converter.ConvertRoomRCommand(bytes, out result, 2));
            Assert.Null(result);
            Assert.False(converter.ConvertFile(PayloadBytes(MakeV1Kernel()), out result, 2));
            Assert.Null(result);
        }

        private static byte[] BoxFrame(ushort revision, string payload)
        {
            ObveBex.CommPacketStructure frame = new ObveBex.CommPacketStructure();
            frame.Revision = revision;
            frame.CommandType = (byte)global::BrileNo.Constants.EPayloadType.BOXCmd;
            frame.PacketType = (byte)global::BrileNo.Constants.EPacketType.CMD;
            frame.PayloadData = payload;
            return frame.GetDataStream();
        }

        // The converter copies a version-2 BOX command up to version 3 field by field, in a
        // version-3 frame.
        [Fact]
        public void V2EpaBoxFrameBecomesAV3FrameWithItsValues()
        {
            global::BrileNo.CBOXCmd command = new global::BrileNo.CBOXCmd();
            command.BOX.BOX_BN = 2;
            command.BOX.BOX_PN = 5;
            command.BOX.BOX_MSG = "HI";
            string payload = string.Empty;
            command.GetEPACommandPayload(ref payload);
            FileConverter converter = new FileConverter();

            object newCommand;
            Assert.True(converter.ConvertEPACommand(BoxFrame(2, payload), out newCommand, 3));

            ObveBex.CommPacketStructure frame = new ObveBex.CommPacketStructure();
            Assert.True(frame.SetDataFromStream(Assert.IsType<byte[]>(newCommand)));
            Assert.Equal((byte)global::GardeLor.Constants.EPayloadType.BOXCmd, frame.CommandType);
            // The new frame says version 3, not the revision 2 it was read from.
            Assert.Equal(3, frame.Revision);
            global::GardeLor.CBOXCmd v3 = new global::GardeLor.CBOXCmd();
            v3.SetEPACommandPayload(frame.PayloadData);
            Assert.Equal(2m, v3.BOX.BOX_BN);
            Assert.Equal(5m, v3.BOX.BOX_PN);
            // A frame's text keeps the NUL that ends its payload, as CommPacketStructure reads it.
            Assert.Equal("HI", v3.BOX.BOX_MSG.TrimEnd('\0'));
        }

        // Version-1 EPA commands have no copy to version 3 (each command's 1-to-3 branch fails),
        // so a version-1 BOX frame is refused with no frame built.
        [Fact]
        public void V1EpaFrameHasNoVersion3Copy()
        {
            global::DorbeMex.CBOXCmd command = new global::DorbeMex.CBOXCmd();
            command.BOX.BOX_BN = 2;
            string payload = string.Empty;
            command.GetEPACommandPayload(ref payload);
            FileConverter converter = new FileConverter();

            object newCommand;
            Assert.False(converter.ConvertEPACommand(BoxFrame(1, payload), out newCommand, 3));
            Assert.Null(newCommand);
        }

        // A frame already at the target version comes back as it was handed in.
        [Fact]
        public void EpaFrameAlreadyAtVersion3IsReturnedUnchanged()
        {
            ObveBex.CommPacketStructure frame = new ObveBex.CommPacketStructure();
            frame.CommandType = (byte)global::GardeLor.Constants.EPayloadType.EPCmd;
            frame.PayloadData = "EP";
            byte[] bytes = frame.GetDataStream();
            FileConverter converter = new FileConverter();

            object newCommand;
            Assert.True(converter.ConvertEPACommand(bytes, out newCommand, 3));
            Assert.Same(bytes, newCommand);
        }
    }
}
