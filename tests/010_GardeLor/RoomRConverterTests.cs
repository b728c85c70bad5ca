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
            room.PhysicalComponents = new[] { new CPhysicalComponent { ID = 100, DeviceConnectorIndex = 0 }, new CPhysicalComponent { ID = 101, DeviceConnectorIndex = 1 } };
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
            // The crosspoint runs from physical channel 1 to 2 at -3.
            string[] mtx = Assert.Single(TableRows(Path.Combine(folder, "Config1_MTCF"))).Split(',');
            Assert.Equal(new[] { "1", "2", "-3" }, new[] { mtx[1], mtx[3], mtx[5] });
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
            // Four microphone rows and three output rows, then the crosspoint.
            Assert.Equal(8, commands.Count);
        }

        [Fact]
        public void Matrix_row_of_an_output_keeps_its_routable_type_in_the_packet()
        {
            // The crosspoint carries the routable type in 16 bits.
            CommandConverter.Kernel = SmallKernel();
            var row = new global::GardeLor.CMTXCmd();
            row.MTX.MTX_EPTI = 1m; row.MTX.MTX_EPNI = 1m; row.MTX.MTX_EPTO = 7m; row.MTX.MTX_EPNO = 2m; row.MTX.MTX_CPAV = -3m;
            string payload = string.Empty;
            row.GetEPACommandPayload(ref payload);
            var frame = new ObveBex.CommPacketStructure { CommandType = (byte)global::GardeLor.Constants.EPayloadType.MTXCmd, PacketType = (byte)global::GardeLor.Constants.EPacketType.CMD, PayloadData = payload };

            Assert.True(CommandConverter.ConvertFromEpa(1, 1, frame.GetDataStream(), out C1Packet.SPacket packet));

            var matrix = new CMatrixCmd();
            Assert.True(matrix.SetPacketData(packet));
            Assert.Equal((int)RoutableType.SPEAKER, (int)matrix.Crosspoint.OutputRoutableType);
        }
    }
}
