using System.Collections.Generic;
using System.IO;
using System.Linq;
using IxteLix;
using QuaneTia;
using Xunit;
using C1Packet = RmrProtocol.C1Packet;
using EPayloadType = IxteLix.Constants.EPayloadType;
using Common.Devices;
using static Common.Utahsystem;

namespace Tests.GardeLor
{
    /// <summary>
    /// QuaneTia's version-3 kernel to EPA configuration tables, and the live-value files back to
    /// packets.
    /// </summary>
    // Shares static state (the converters' static tables and kernel) with other classes of this collection.
    [Collection("QuaneTia converters")]
    public class RoomRConverterTests
    {
        /// <summary>
        /// A GreenRiver design as the program saves it: the settings objects of Mic1 and Output2
        /// come from the device's channels (013's DeviceChannelPropertyObjectFactory, as 011's
        /// Config builds them) under their routable IDs 1 and 8, which are not their device
        /// indexes 0 and 1; the Dante receive 3 and transmit 5 (routable IDs 20 and 30) sit on no
        /// connector and are numbered by their Dante index, as 011's PhysicalRoom makes them. Two
        /// crosspoints made in the matrix: Mic1 to Output2 at -3, Dante receive 3 to transmit 5
        /// at -10.
        /// </summary>
        internal static CKernel SmallKernel()
        {
            var config = new CAudioConfiguration { Name = "Config1" };
            var mic = new CBasicMicrophone((CBasicMicrophone)DeviceChannelPropertyObjectFactory.GetPropertyObject(DeviceInfo.ProductID.GreenRiver256, RoutableType.BasicMicrophone, 0)) { ID = 1, Gain = -6m };
            var output = new COutputGR((COutputGR)DeviceChannelPropertyObjectFactory.GetPropertyObject(DeviceInfo.ProductID.GreenRiver256, RoutableType.OutputGR, 1)) { ID = 8 };
            config.BasicMicrophones = new[] { mic };
            config.OutputGRs = new[] { output };
            config.Crosspoints = new[]
            {
                new CCrosspoint
                {
                    InputRoutableType = (ushort)RoutableType.BasicMicrophone, InputChannelID = 1,
                    OutputRoutableType = (ushort)RoutableType.OutputGR, OutputChannelID = 8,
                    CrosspointType = (ushort)CrosspointType.Crosspoint, Attenuation = -3m
                },
                new CCrosspoint
                {
                    InputRoutableType = (ushort)RoutableType.DanteLineInput, InputChannelID = 20,
                    OutputRoutableType = (ushort)RoutableType.DanteOutput, OutputChannelID = 30,
                    CrosspointType = (ushort)CrosspointType.Crosspoint, Attenuation = -10m
                }
            };
            var subroom = new CSubroom();
            subroom.AudioConfigurations = new[] { config };
            var room = new CPhysicalRoom();
            room.Subrooms = new[] { subroom };
            room.LogicalComponents = new[]
            {
                new CLogicalComponent { ID = 1, PhysicalComponentID = 101 }, new CLogicalComponent { ID = 8, PhysicalComponentID = 102 },
                new CLogicalComponent { ID = 20, PhysicalComponentID = 103 }, new CLogicalComponent { ID = 30, PhysicalComponentID = 104 }
            };
            room.PhysicalComponents = new[]
            {
                new CPhysicalComponent { ID = 101, DeviceConnectorIndex = 0, PhysicalComponentType = (ushort)PhysicalComponentType.BasicMicrophone },
                new CPhysicalComponent { ID = 102, DeviceConnectorIndex = 1, PhysicalComponentType = (ushort)PhysicalComponentType.OutputGR },
                new CPhysicalComponent { ID = 103, DeviceConnectorIndex = 0xFFFF, DanteConnectorNumber = 1, DanteIndex = 3, PhysicalComponentType = (ushort)PhysicalComponentType.DanteLineInput },
                new CPhysicalComponent { ID = 104, DeviceConnectorIndex = 0xFFFF, DanteConnectorNumber = 1, DanteIndex = 5, PhysicalComponentType = (ushort)PhysicalComponentType.DanteOutput }
            };
            var kernel = new CKernel();
            kernel.Devices = new[] { new CGRDevice { DeviceID = 1, Name = "GR1", DanteChannelCount = 64 } };
            kernel.SystemRoom = room;
            return kernel;
        }

        private static string NewFolder()
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        }

        private static string[] TableRows(string file)
        {
            string[] lines = File.ReadAllLines(file);
            int start = System.Array.FindIndex(lines, l => l.Contains("TABLE - START")) + 2;
            return lines.Skip(start).TakeWhile(l => !l.Contains("END")).ToArray();
        }

        [Fact]
        public void Small_kernel_is_written_as_box_end_point_and_matrix_tables()
        {
            string folder = NewFolder();

            Assert.True(RoomRConverter.ConvertToCSV(SmallKernel(), folder, out RoomRConverter.EErrorCodes error));

            Assert.Equal(RoomRConverter.EErrorCodes.NoError, error);
            Assert.Contains("2,6,GR1", TableRows(Path.Combine(folder, "Box1")));
            // Mic1 is end point 1 of type 1, Output2 end point 2 of type 7 (their device index
            // + 1, not their routable ID + 1); block 1, parameter 1 is the gain.
            string[] endPoints = TableRows(Path.Combine(folder, "Config1_EPCF"));
            Assert.Contains("1,1,1,1,-6", endPoints);
            Assert.Contains(endPoints, row => row.StartsWith("7,2,1,1,"));
            // Mic1 (type 1) on channel 1 to Output2 (type 7) on channel 2, and Dante receive 3 to
            // transmit 5 (type 12), both as normal crosspoints (0).
            Assert.Equal(new[] { "1,1,7,2,0,-3", "12,3,12,5,0,-10" }, TableRows(Path.Combine(folder, "Config1_MTCF")));
        }

        [Fact]
        public void Refused_folder_and_empty_kernel_give_their_codes()
        {
            string file = Path.GetTempFileName();

            Assert.False(RoomRConverter.ConvertToCSV(SmallKernel(), Path.Combine(file, "sub"), out RoomRConverter.EErrorCodes error));
            Assert.Equal(RoomRConverter.EErrorCodes.DestinationDirectoryCreationFailed, error);
            Assert.False(RoomRConverter.ConvertToCSV(new CKernel(), NewFolder(), out error));
            Assert.Equal(RoomRConverter.EErrorCodes.ConversionFailed, error);
        }

        [Fact]
        public void Written_end_point_and_matrix_tables_read_back_as_live_values()
        {
            string folder = NewFolder();
            CKernel kernel = SmallKernel();
            Assert.True(RoomRConverter.ConvertToCSV(kernel, folder, out RoomRConverter.EErrorCodes error));
            // The matrix rows map their channels back through the converter's kernel.
            CommandConverter.Kernel = kernel;

            Assert.True(RoomRConverter.ConvertLiveValues(1, 1, Path.Combine(folder, "Config1_EPCF"), Path.Combine(folder, "Config1_MTCF"), null, Path.Combine(folder, "none"), null, out List<C1Packet.SPacket> commands, out error));

            Assert.Equal(RoomRConverter.EErrorCodes.NoError, error);
            var gr = new CGreenRiver { BasicMicrophoneCount = 1 };
            gr.GRDevice.DeviceID = 1;
            var gain = new CSetValue();
            Assert.True(gain.SetPacketData(commands[0]));
            Assert.Equal(gr.GetBasicMicrophone(0).LocationID.IDNode.Last().ObjectID, gain.LocationID.IDNode.Last().ObjectID);
            Assert.Equal(gr.GetBasicMicrophone(0).LocationID.IDNode.Last().Type, gain.LocationID.IDNode.Last().Type);
            Assert.Equal(CChannel.Gain_PropertyID, gain.PropertyID);
            Assert.Equal(-6f, System.BitConverter.ToSingle(gain.ValueArray, 0));
            var matrix = new CMatrixCmd();
            Assert.True(matrix.SetPacketData(commands[7]));
            Assert.Equal((byte)EPayloadType.MatrixCmd, commands[7].Payload.Header.PayloadType);
            Assert.Equal(-3m, matrix.Crosspoint.Attenuation);
            // The matrix row reads back as the kernel's crosspoint.
            Assert.Equal((ushort)RoutableType.BasicMicrophone, matrix.Crosspoint.InputRoutableType);
            Assert.Equal(1u, matrix.Crosspoint.InputChannelID);
            Assert.Equal((ushort)RoutableType.OutputGR, matrix.Crosspoint.OutputRoutableType);
            Assert.Equal(8u, matrix.Crosspoint.OutputChannelID);
            Assert.Equal((ushort)CrosspointType.Crosspoint, matrix.Crosspoint.CrosspointType);
            // Four microphone rows and three output rows, then the two crosspoints.
            Assert.Equal(9, commands.Count);
        }

        [Fact]
        public void Matrix_made_and_Dante_crosspoints_go_to_MTX_frames_and_back_unchanged()
        {
            CKernel kernel = SmallKernel();
            CommandConverter.Kernel = kernel;
            // Mic1 (type 1) on channel 1 to Output2 (type 7) on channel 2; Dante receive 3 to
            // transmit 5 (type 12); both normal crosspoints (0).
            var frames = new[] { new[] { 1m, 1m, 7m, 2m, 0m, -3m }, new[] { 12m, 3m, 12m, 5m, 0m, -10m } };

            var backs = new List<CCrosspoint>();

            for (int i = 0; i < frames.Length; i++)
            {
                CCrosspoint crosspoint = kernel.SystemRoom.Subrooms[0].AudioConfigurations[0].Crosspoints[i];
                var sent = new CMatrixCmd { Crosspoint = new CCrosspoint(crosspoint), UseAttenuation = true };

                Assert.True(CommandConverter.ConvertToEPA(sent.GetPacketData(), out byte[] frame, 1));

                var parsed = new ObveBex.CommPacketStructure();
                Assert.True(parsed.SetDataFromStream(frame));
                var row = new global::GardeLor.CMTXCmd();
                row.SetEPACommandPayload(parsed.PayloadData);
                Assert.Equal(frames[i], new[] { row.MTX.MTX_EPTI, row.MTX.MTX_EPNI, row.MTX.MTX_EPTO, row.MTX.MTX_EPNO, row.MTX.MTX_CPAT, row.MTX.MTX_CPAV });

                Assert.True(CommandConverter.ConvertFromEpa(1, 1, frame, out C1Packet.SPacket packet));
                var back = new CMatrixCmd();
                Assert.True(back.SetPacketData(packet));
                // The model's routable and crosspoint types come back whole in the packet's 16 bits.
                Assert.Equal(crosspoint.InputRoutableType, back.Crosspoint.InputRoutableType);
                Assert.Equal(crosspoint.OutputRoutableType, back.Crosspoint.OutputRoutableType);
                Assert.Equal(crosspoint.CrosspointType, back.Crosspoint.CrosspointType);
                Assert.Equal(crosspoint.Attenuation, back.Crosspoint.Attenuation);
                backs.Add(back.Crosspoint);
            }

            // Both crosspoints come back on the kernel's channels.
            Assert.Equal(new[] { 1u, 8u, 20u, 30u }, new[] { backs[0].InputChannelID, backs[0].OutputChannelID, backs[1].InputChannelID, backs[1].OutputChannelID });
        }
    }
}
