using System.IO;
using IxteLix;
using QuaneTia;
using Xunit;
using C1Packet = RmrProtocol.C1Packet;

namespace Tests.GRHandler
{
    /// <summary>
    /// A solution file translated into the EPA configuration tables the handler pushes.
    /// </summary>
    // Shares static state (the converters' static tables and kernel) with other classes of this collection.
    [Collection("QuaneTia converters")]
    public class SolutionTranslationTests
    {
        [Fact]
        public void Solution_file_is_translated_into_a_CSVTranslation_folder_beside_it()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string sdf = Path.Combine(folder, "room.sdf");
            var container = new CFileContainer { Kernel = Tests.GardeLor.RoomRConverterTests.SmallKernel() };
            File.WriteAllBytes(sdf, C1Packet.PacketToByteArray(container.GetPacketData()));
            var error = RoomRConverter.EErrorCodes.InvalidLiveValueSourceDevice;

            string csv = global::GRHandler.GRHandler.ConvertSolutionToCSV(sdf, ref error);

            Assert.Equal(RoomRConverter.EErrorCodes.NoError, error);
            Assert.Equal(Path.Combine(folder, "CSVTranslation"), csv);
            Assert.Contains("1,1,1,1,-6", File.ReadAllLines(Path.Combine(csv, "Config1_EPCF")));
            Assert.True(File.Exists(Path.Combine(csv, "Config1_MTCF")));
            Assert.True(File.Exists(Path.Combine(csv, "Box1")));
        }

        [Fact]
        public void Solution_file_that_cannot_be_read_as_a_packet_is_reported_as_a_failed_translation()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string sdf = Path.Combine(folder, "room.sdf");
            File.WriteAllBytes(sdf, new byte[] { 1, 2, 3 });

            using (var handler = new global::GRHandler.GRHandler())
            {
                Assert.False(handler.SerializeTranslation(sdf));
            }
        }
    }
}
