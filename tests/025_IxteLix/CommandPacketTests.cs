using IxteLix;
using C1Packet = RmrProtocol.C1Packet;
using Xunit;

namespace Tests.IxteLix
{
    /// <summary>
    /// A set-value command packet built and parsed, and a packet of another type refused.
    /// </summary>
    public class CommandPacketTests
    {
        [Fact]
        public void SetValuePacketRoundTrips()
        {
            CSetValue command = new CSetValue();
            command.ID = 5;
            command.PropertyID = CChannel.Gain_PropertyID;
            command.ValueArrayLength = 4;
            command.ValueArray = new byte[] { 1, 2, 3, 4 };
            command.Message = "gain";
            command.GroupName = "zone";

            C1Packet.SPacket packet = command.GetPacketData();
            byte[] wire = C1Packet.PacketToByteArray(packet);
            uint index = 0;
            CSetValue parsed = new CSetValue();
            Assert.True(parsed.SetPacketData(C1Packet.ByteArrayToPacket(wire, ref index)));

            Assert.Equal(command, parsed);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, parsed.ValueArray);
            Assert.Equal("zone", parsed.GroupName);
        }

        [Fact]
        public void PacketOfAnotherTypeIsRefused()
        {
            CSetValue command = new CSetValue();
            command.ID = 5;
            C1Packet.SPacket packet = command.GetPacketData();
            packet.Payload.Header.PayloadType = (ushort)global::IxteLix.Constants.EPayloadType.GetValue;

            CSetValue parsed = new CSetValue();
            Assert.False(parsed.SetPacketData(packet));
            Assert.Equal(new CSetValue().ID, parsed.ID);
        }
    }
}
