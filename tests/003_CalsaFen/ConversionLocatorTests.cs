using System;
using System.Collections.Concurrent;
using System.Net;
using CalsaFen;
using DeviceStandIn;
using Xunit;
using C1Packet = RmrProtocol.C1Packet;

namespace Tests.CalsaFen
{
    /// <summary>
    /// The conversion locator against an EPA-speaking device stand-in on loopback. The stand-in
    /// takes the fixed Timpanogos port, so this runs apart from LocatorTests.
    /// </summary>
    [Collection("Discovery ports")]
    public class ConversionLocatorTests
    {
        /// <summary>
        /// An EPA discovery reply in the layout 010's DISCOVERY block reads: authentication port (6),
        /// status (32: device type 4, 4 more, message, card types 2), virtual id (10), message
        /// length (4), then the message, whose first comma field is the name.
        /// </summary>
        private static byte[] EpaDiscoveryReply()
        {
            ObveBex.CommPacketStructure frame = new ObveBex.CommPacketStructure();
            frame.CommandType = (byte)global::GardeLor.Constants.EPayloadType.DISCOVERYCmd;
            frame.PacketType = (byte)global::GardeLor.Constants.EPacketType.CommandStatus;
            frame.Status = 1;
            frame.PayloadData = "003602" + "0019" + "0000" + "Ready".PadRight(22) + "00" + "0000000007" + "0010" + "Lobby,Rm 7";
            return frame.GetDataStream();
        }

        [Fact]
        public void TUdpLocator_GotData_RaisesAnArrivalForAnEpaDiscoveryReply()
        {
            global::IxteLix.CDiscovery discovery = new global::IxteLix.CDiscovery();
            byte[] reply = EpaDiscoveryReply();
            StandInSettings settings = new StandInSettings
            {
                Address = "127.0.0.1",
                DiscoveryPort = C1LocatorCommon.TimpanogosListenPort,
                DiscoveryReply = reply,
            };
            var arrivals = new BlockingCollection<(C1LocatorCommon.EDeviceType Type, string From, C1Packet.SPacket Data)>();

            using (StandIn device = new StandIn(settings))
            using (ConversionLocator locator = new ConversionLocator())
            {
                locator.DeviceArrival_S += (type, from, data) => arrivals.Add((type, from, data));
                locator.DevicesToLocate = C1LocatorCommon.EDeviceType.Timpanogos;
                locator.DeviceLanguage = ConversionLocator.EDeviceLanguage.Epa;
                locator.NetworkCardAddress = IPAddress.Loopback;
                locator.SetDiscoveryData_S(C1LocatorCommon.EDeviceType.Timpanogos, discovery.GetPacketData());
                locator.StartLocating();

                Assert.True(locator.SendDiscoveryToSpecificIP("127.0.0.1"));

                // The probe went out as an EPA frame.
                Assert.True(device.Probes.TryTake(out var probe, 5000), "no probe");
                ObveBex.CommPacketStructure frame = new ObveBex.CommPacketStructure();
                Assert.True(frame.SetDataFromStream(probe.Data));
                Assert.Equal((byte)global::GardeLor.Constants.EPayloadType.DISCOVERYCmd, frame.CommandType);

                Assert.True(arrivals.TryTake(out var arrival, 5000), "no arrival");
                Assert.Equal(C1LocatorCommon.EDeviceType.Timpanogos, arrival.Type);
                Assert.Equal("127.0.0.1", arrival.From);
                global::IxteLix.CDiscovery found = new global::IxteLix.CDiscovery();
                Assert.True(found.SetPacketData(arrival.Data));
                Assert.Equal("Lobby", found.VTable.Name);
                Assert.Equal("7", found.VirtualDID);
                Assert.Equal((ushort)19, found.VTable.VTableDevice[0].DeviceType);
                lock (locator.Devices)
                {
                    Assert.True(locator.Devices.ContainsKey(IPAddress.Loopback));
                }
                locator.StopLocating();
            }
        }
    }
}
