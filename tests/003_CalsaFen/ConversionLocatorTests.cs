using System;
using System.Collections.Concurrent;
using System.Net;
using System.Threading;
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
        private static byte[] EpaDiscoveryReply(string message = "Lobby,Rm 7")
        {
            ObveBex.CommPacketStructure frame = new ObveBex.CommPacketStructure();
            frame.CommandType = (byte)global::GardeLor.Constants.EPayloadType.DISCOVERYCmd;
            frame.PacketType = (byte)global::GardeLor.Constants.EPacketType.CommandStatus;
            frame.Status = 1;
            frame.PayloadData = "003602" + "0019" + "0000" + "Ready".PadRight(22) + "00" + "0000000007" + message.Length.ToString("D4") + message;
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
                // The device is stored right after the listeners are told.
                Assert.True(SpinWait.SpinUntil(() => { lock (locator.Devices) return locator.Devices.ContainsKey(IPAddress.Loopback); }, 5000));
                locator.StopLocating();
            }
        }

        [Fact]
        public void SetDiscoveryData_S_GivesTimpanogosItsLanguageWhileInteractIsLocatedToo()
        {
            StandInSettings settings = new StandInSettings { Address = "127.0.0.1", DiscoveryPort = C1LocatorCommon.TimpanogosListenPort, DiscoveryReply = EpaDiscoveryReply() };

            using (StandIn device = new StandIn(settings))
            using (ConversionLocator locator = new ConversionLocator())
            {
                locator.DevicesToLocate = C1LocatorCommon.EDeviceType.Interact | C1LocatorCommon.EDeviceType.Timpanogos;
                locator.DeviceLanguage = ConversionLocator.EDeviceLanguage.Epa;
                locator.NetworkCardAddress = IPAddress.Loopback;
                locator.SetDiscoveryData_S(C1LocatorCommon.EDeviceType.Timpanogos, new global::IxteLix.CDiscovery().GetPacketData());
                locator.StartLocating();

                Assert.True(locator.SendDiscoveryToSpecificIP("127.0.0.1"));

                // The Timpanogos probe is an EPA frame, not RoomR bytes.
                Assert.True(device.Probes.TryTake(out var probe, 5000), "no probe");
                ObveBex.CommPacketStructure frame = new ObveBex.CommPacketStructure();
                Assert.True(frame.SetDataFromStream(probe.Data));
                Assert.Equal((byte)global::GardeLor.Constants.EPayloadType.DISCOVERYCmd, frame.CommandType);
                locator.StopLocating();
            }
        }

        /// <summary>
        /// Locates the stand-in answering with reply; returns the arrivals and data the locator
        /// raises after the first arrival.
        /// </summary>
        private static (BlockingCollection<C1Packet.SPacket> Arrivals, BlockingCollection<C1Packet.SPacket> Data) Locate(ConversionLocator locator)
        {
            var arrivals = new BlockingCollection<C1Packet.SPacket>();
            var data = new BlockingCollection<C1Packet.SPacket>();
            locator.DeviceArrival_S += (type, from, packet) => arrivals.Add(packet);
            locator.DataArrival += (type, from, packet) => data.Add(packet);
            locator.DevicesToLocate = C1LocatorCommon.EDeviceType.Timpanogos;
            locator.DeviceLanguage = ConversionLocator.EDeviceLanguage.Epa;
            locator.NetworkCardAddress = IPAddress.Loopback;
            locator.SetDiscoveryData_S(C1LocatorCommon.EDeviceType.Timpanogos, new global::IxteLix.CDiscovery().GetPacketData());
            locator.StartLocating();
            Assert.True(locator.SendDiscoveryToSpecificIP("127.0.0.1"));
            return (arrivals, data);
        }

        private static string Name(byte[] record)
        {
            uint used = 0;
            global::IxteLix.CDiscovery found = new global::IxteLix.CDiscovery();
            Assert.True(found.SetPacketData(C1Packet.ByteArrayToPacket(record, ref used)));
            return found.VTable.Name;
        }

        [Fact]
        public void TUdpLocator_GotData_ReadsADiscoveryReplyLongerThan256Bytes()
        {
            byte[] reply = EpaDiscoveryReply("Lobby," + new string('x', 300));
            Assert.True(reply.Length > 256);
            StandInSettings settings = new StandInSettings { Address = "127.0.0.1", DiscoveryPort = C1LocatorCommon.TimpanogosListenPort, DiscoveryReply = reply };

            using (StandIn device = new StandIn(settings))
            using (ConversionLocator locator = new ConversionLocator())
            {
                var found = Locate(locator);

                Assert.True(found.Arrivals.TryTake(out var arrival, 5000), "no arrival");
                global::IxteLix.CDiscovery discovery = new global::IxteLix.CDiscovery();
                Assert.True(discovery.SetPacketData(arrival));
                Assert.Equal("Lobby", discovery.VTable.Name);
                locator.StopLocating();
            }
        }

        [Fact]
        public void TUdpLocator_GotData_KeepsTheDiscoveryRecordWhenTheDeviceSendsAHeartbeat()
        {
            StandInSettings settings = new StandInSettings { Address = "127.0.0.1", DiscoveryPort = C1LocatorCommon.TimpanogosListenPort, DiscoveryReply = EpaDiscoveryReply() };
            global::IxteLix.CHeartBeat heartBeat = new global::IxteLix.CHeartBeat { ID = 3, Message = "alive" };
            Assert.True(QuaneTia.CommandConverter.ConvertToEPA(heartBeat.GetPacketData(), out byte[] heartBeatFrame, 0));

            using (StandIn device = new StandIn(settings))
            using (ConversionLocator locator = new ConversionLocator())
            {
                var found = Locate(locator);
                Assert.True(found.Arrivals.TryTake(out _, 5000), "no arrival");

                device.SendToProber(heartBeatFrame);

                Assert.True(found.Data.TryTake(out _, 5000), "no heartbeat");
                // The record is stored right after the listeners are told.
                Thread.Sleep(200);
                lock (locator.Devices)
                {
                    Assert.Equal("Lobby", Name(locator.Devices[IPAddress.Loopback].DiscoveryData));
                }
                locator.StopLocating();
            }
        }
    }
}
