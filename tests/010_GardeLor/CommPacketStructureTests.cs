using System.Linq;
using System.Text;
using ObveBex;
using Xunit;

namespace Tests.GardeLor
{
    /// <summary>
    /// The text-encoded EPA frame that QuaneTia's conversions build and parse.
    /// </summary>
    public class CommPacketStructureTests
    {
        // Start byte, revision 3, key, two 12-digit addresses, command 32, packet type 4, status 1,
        // response 0, format, packet id and serial id, page 1 of 1; then length, payload and end byte.
        private const string Header = "0003" + "0000" + "000000000000" + "000000000000" + "0032" + "0004" + "01" + "00" + "0" + "0000" + "0000" + "0001" + "0001";

        private static byte[] Frame(string lengthAndPayload, params byte[] tail)
        {
            return new byte[] { 0x01 }.Concat(Encoding.ASCII.GetBytes(Header + lengthAndPayload)).Concat(tail).ToArray();
        }

        [Fact]
        public void Built_frame_carries_the_fields_as_digits_and_parses_back()
        {
            var packet = new CommPacketStructure { CommandType = 32, PacketType = 4, Status = 1, PayloadData = "AB" };

            byte[] stream = packet.GetDataStream();

            // A non-empty payload is sent with a terminating 0x00 that its length counts.
            Assert.Equal(Frame("0003AB", 0x00, 0x02), stream);
            var parsed = new CommPacketStructure();
            Assert.True(parsed.SetDataFromStream(stream));
            Assert.Equal((byte)32, parsed.CommandType);
            Assert.Equal((byte)4, parsed.PacketType);
            Assert.Equal((byte)1, parsed.Status);
            Assert.Equal((ushort)3, parsed.Revision);
            Assert.Equal("AB\0", parsed.PayloadData);
        }

        [Theory]
        [InlineData("0000")]
        [InlineData("00040000")]
        public void Received_frame_without_payload_text_is_written_back_byte_for_byte(string lengthAndPayload)
        {
            byte[] received = Frame(lengthAndPayload, 0x02);
            var packet = new CommPacketStructure();

            Assert.True(packet.SetDataFromStream(received));

            Assert.Equal(received, packet.GetDataStream());
        }

        [Theory]
        [InlineData(null)]
        [InlineData(new byte[] { 0x01, 0x02 })]
        [InlineData("badstart")]
        [InlineData("badend")]
        public void Malformed_frame_is_refused(object kind)
        {
            byte[] stream = kind as byte[];
            if ((kind as string) == "badstart")
            {
                stream = Frame("0000", 0x02);
                stream[0] = 0x30;
            }
            else if ((kind as string) == "badend")
            {
                stream = Frame("0000", 0x03);
            }
            var packet = new CommPacketStructure { CommandType = 7 };

            Assert.False(packet.SetDataFromStream(stream));
            Assert.Equal((byte)7, packet.CommandType);
        }
    }
}
