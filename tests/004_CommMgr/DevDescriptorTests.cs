using System.Net;
using CalsaFen;
using CommMgr;
using IxteLix;
using C1Packet = RmrProtocol.C1Packet;
using Xunit;

namespace Tests.CommMgr
{
    /// <summary>
    /// A discovered device as the communication manager lists it: the descriptor reads name and
    /// login port from the device's discovery reply.
    /// </summary>
    public class DevDescriptorTests
    {
        [Fact]
        public void FromDiscoveryReply_TakesNameAndAuthenticationPortFromTheReply()
        {
            CDiscovery reply = new CDiscovery();
            reply.VTable.Name = "Stack A";
            reply.VTable.AuthenticationPort = 3910;
            byte[] data = C1Packet.PacketToByteArray(reply.GetPacketData());
            DiscoveryPackage package = new DiscoveryPackage(C1LocatorCommon.EDeviceType.Timpanogos, data, 0);

            DevDescriptor descriptor = new DevDescriptor(IPAddress.Parse("192.168.1.20"), package);
            descriptor.Name = "ignored";

            Assert.Equal("Stack A", descriptor.Name);
            Assert.Equal("192.168.1.20", descriptor.IPAddressString);
            Assert.Equal("192.168.1.20:3910", descriptor.ConnectionString);
            Assert.Equal("Stack A", descriptor.DiscoveryResponse.VTable.Name);
        }

        [Theory]
        [InlineData("0", null, "10.0.0.5:3904", "10.0.0.5")]
        [InlineData("4000", "Bench", "10.0.0.5:4000", "Bench")]
        public void WithoutDiscovery_PortZeroFallsBackToTheDiscoveryPortAndNameToTheAddress(string port, string name, string connection, string shownName)
        {
            DevDescriptor descriptor = new DevDescriptor("10.0.0.5", port);
            if (name != null) descriptor.Name = name;

            Assert.Equal(connection, descriptor.ConnectionString);
            Assert.Equal(shownName, descriptor.Name);
            Assert.Null(descriptor.DiscoveryResponse);
        }
    }
}
