using System.Collections.Generic;
using System.IO;
using System.Linq;
using IxteLix;
using QuaneTia;
using Xunit;
using C1Packet = RmrProtocol.C1Packet;
using EPayloadType = IxteLix.Constants.EPayloadType;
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
        /// A GR device with one audio configuration: microphone 0 at -6 dB, output 1, and a
        /// crosspoint between them at -3 dB whose logical channels 10 and 11 sit on the device's
        /// connectors 0 and 1.
        /// </summary>
        internal static CKernel SmallKernel()
        {
            var config = new CAudioConfiguration { Name = "Config1" };
            config.BasicMicrophones = new[] { new CBasicMicrophone { ID = 0, Gain = -6m } };
            config.OutputGRs = new[] { new COutputGR { ID = 1 } };
            config.Crosspoints = new[]
            {
                new CCrosspoint
                {
                    InputRoutableType = (ushort)RoutableType.BasicMicrophone, InputChannelID = 10,
                    OutputRoutableType = (ushort)RoutableType.OutputGR, OutputChannelID = 11,
                    CrosspointType = (ushort)CrosspointType.Normal, Attenuation = -3m
                }
            };
            var subroom = new CSubroom();
            subroom.AudioConfigurations = new[] { config };
            var room = new CPhysicalRoom();
            room.Subrooms = new[] { subroom };
            room.LogicalComponents = new[] { new CLogicalComponent { ID = 10, PhysicalComponentID = 100 }, new CLogicalComponent { ID = 11, PhysicalComponentID = 101 } };
            room.PhysicalComponents = new[]
            {
                new CPhysicalComponent { ID = 100, DeviceConnectorIndex = 0, PhysicalComponentType = (ushort)PhysicalComponentType.BasicMicrophone },
                new CPhysicalComponent { ID = 101, DeviceConnectorIndex = 1, PhysicalComponentType = (ushort)PhysicalComponentType.OutputGR }
            };
            var kernel = new CKernel();
            kernel.Devices = new[] { new CGRDevice { DeviceID = 1, Name = "GR1" } };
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
            // Microphone 0 is end point 1 of type 1; block 1, parameter 1 is its gain.
            Assert.Contains("1,1,1,1,-6", TableRows(Path.Combine(folder, "Config1_EPCF")));
            // The crosspoint runs from the microphone (end point type 1) on physical channel 1 to
            // the output (type 7) on channel 2, a normal crosspoint (0) at -3.
            Assert.Equal("1,1,7,2,0,-3", Assert.Single(TableRows(Path.Combine(folder, "Config1_MTCF"))));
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
            Assert.True(matrix.SetPacketData(commands.Last()));
            Assert.Equal((byte)EPayloadType.MatrixCmd, commands.Last().Payload.Header.PayloadType);
            Assert.Equal(-3m, matrix.Crosspoint.Attenuation);
            // The matrix row reads back as the kernel's crosspoint.
            Assert.Equal((ushort)RoutableType.BasicMicrophone, matrix.Crosspoint.InputRoutableType);
            Assert.Equal(10u, matrix.Crosspoint.InputChannelID);
            Assert.Equal((ushort)RoutableType.OutputGR, matrix.Crosspoint.OutputRoutableType);
            Assert.Equal(11u, matrix.Crosspoint.OutputChannelID);
            // Four microphone rows and three output rows, then the crosspoint.
            Assert.Equal(8, commands.Count);
        }

        [Fact]
        public void Microphone_to_output_crosspoint_goes_to_an_MTX_frame_and_back_unchanged()
        {
            CKernel kernel = SmallKernel();
            CommandConverter.Kernel = kernel;
            CCrosspoint crosspoint = kernel.SystemRoom.Subrooms[0].AudioConfigurations[0].Crosspoints[0];
            var sent = new CMatrixCmd { Crosspoint = new CCrosspoint(crosspoint), UseAttenuation = true };

            Assert.True(CommandConverter.ConvertToEPA(sent.GetPacketData(), out byte[] frame, 1));

            var parsed = new ObveBex.CommPacketStructure();
            Assert.True(parsed.SetDataFromStream(frame));
            var row = new global::GardeLor.CMTXCmd();
            row.SetEPACommandPayload(parsed.PayloadData);
            // Microphone end point type 1 on physical channel 1, output type 7 on channel 2.
            Assert.Equal(new[] { 1m, 1m, 7m, 2m, -3m }, new[] { row.MTX.MTX_EPTI, row.MTX.MTX_EPNI, row.MTX.MTX_EPTO, row.MTX.MTX_EPNO, row.MTX.MTX_CPAV });

            Assert.True(CommandConverter.ConvertFromEpa(1, 1, frame, out C1Packet.SPacket packet));
            var back = new CMatrixCmd();
            Assert.True(back.SetPacketData(packet));
            // The routable types come back whole in the packet's 16 bits.
            Assert.Equal(crosspoint.InputRoutableType, back.Crosspoint.InputRoutableType);
            Assert.Equal(crosspoint.InputChannelID, back.Crosspoint.InputChannelID);
            Assert.Equal(crosspoint.OutputRoutableType, back.Crosspoint.OutputRoutableType);
            Assert.Equal(crosspoint.OutputChannelID, back.Crosspoint.OutputChannelID);
            Assert.Equal(-3m, back.Crosspoint.Attenuation);
        }
    }
}
