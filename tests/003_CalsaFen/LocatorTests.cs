using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using CalsaFen;
using DeviceStandIn;
using Xunit;

namespace Tests.CalsaFen
{
    /// <summary>
    /// The locator against the device stand-in on loopback. The locator binds to 127.0.0.1, so
    /// even its broadcasts stay on the loopback interface.
    /// </summary>
    [Collection("Discovery ports")]
    public class LocatorTests
    {
        private static bool WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(20);
            }
            return true;
        }

        private static DiscoveryPackage Find(Locator locator, IPAddress address)
        {
            lock (locator.Devices)
            {
                DiscoveryPackage package;
                return locator.Devices.TryGetValue(address, out package) ? package : null;
            }
        }

        /// <summary>An Interact discovery reply: 131 bytes in the layout InteractDeviceInfo reads.</summary>
        private static byte[] InteractReply(string name, uint serial, string room)
        {
            byte[] reply = new byte[131];
            reply[0] = 0x21;                                   // type id
            reply[1] = 0x05;                                   // device id
            Encoding.ASCII.GetBytes(name).CopyTo(reply, 2);    // 17-byte label
            BitConverter.GetBytes(serial).CopyTo(reply, 19);   // little-endian serial
            new byte[] { 127, 0, 0, 1 }.CopyTo(reply, 23);     // big-endian address
            Encoding.ASCII.GetBytes(room).CopyTo(reply, 99);   // after mac (6), company and location (33 each)
            reply[130] = 0x80;                                 // unit flags
            return reply;
        }

        [Fact]
        public void StartLocating_FindsTheDeviceThatAnswersTheBroadcast()
        {
            StandInSettings settings = new StandInSettings
            {
                Address = "0.0.0.0",
                DiscoveryPort = C1LocatorCommon.InteractListenPort,
                DiscoveryReply = InteractReply("Lobby", 123456, "Room 7"),
            };
            using (StandIn device = new StandIn(settings))
            using (Locator locator = new Locator())
            {
                locator.DevicesToLocate = C1LocatorCommon.EDeviceType.Interact;
                locator.NetworkCardAddress = IPAddress.Loopback;
                locator.StartLocating();

                Assert.True(WaitFor(() => Find(locator, IPAddress.Loopback) != null), "no arrival");
                DiscoveryPackage package = Find(locator, IPAddress.Loopback);
                Assert.Equal(C1LocatorCommon.EDeviceType.Interact, package.DeviceType);
                InteractDeviceInfo info = new InteractDeviceInfo(package.DiscoveryData);
                Assert.Equal("Lobby", info.Name);
                Assert.Equal(123456UL, info.SerialNumber);
                Assert.Equal(0x7F000001UL, info.IpAddress);
                Assert.Equal("Room 7", info.Room);

                Assert.True(device.Probes.TryTake(out var probe, 1000));
                Assert.Equal("RAVII?\r\n", Encoding.ASCII.GetString(probe.Data));
                locator.StopLocating();
            }
        }

        [Fact]
        public void SendDiscoveryToSpecificIP_AsksOneAddressWithTheDiscoveryData()
        {
            byte[] discovery = { 0xED, 0xFE, 0x01, 0x00 };
            byte[] reply = { 0xED, 0xFE, 0x01, 0x00, 0x42 };
            // Bound to 127.0.0.1, the stand-in does not hear the broadcast: only the direct ask.
            StandInSettings settings = new StandInSettings
            {
                Address = "127.0.0.1",
                DiscoveryPort = C1LocatorCommon.TimpanogosListenPort,
                DiscoveryReply = reply,
            };
            using (StandIn device = new StandIn(settings))
            using (Locator locator = new Locator())
            {
                locator.DevicesToLocate = C1LocatorCommon.EDeviceType.Timpanogos;
                locator.NetworkCardAddress = IPAddress.Loopback;
                locator.SetDiscoveryData(C1LocatorCommon.EDeviceType.Timpanogos, discovery);
                locator.StartLocating();

                Assert.True(locator.SendDiscoveryToSpecificIP("127.0.0.1"));

                Assert.True(device.Probes.TryTake(out var probe, 5000));
                Assert.Equal(discovery, probe.Data);
                Assert.True(WaitFor(() => Find(locator, IPAddress.Loopback) != null), "no arrival");
                DiscoveryPackage package = Find(locator, IPAddress.Loopback);
                Assert.Equal(C1LocatorCommon.EDeviceType.Timpanogos, package.DeviceType);
                Assert.Equal(reply, package.DiscoveryData[..reply.Length]);
                locator.StopLocating();
            }
        }

        [Fact]
        public void StartLocating_BindsItsPortAgainAfterABroadcastFailed()
        {
            System.Net.Sockets.UdpClient probe = new System.Net.Sockets.UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            int localPort = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            probe.Close();
            using (SocketWatcher watcher = new SocketWatcher())
            {
                watcher.ListenPort = C1LocatorCommon.TimpanogosListenPort;
                watcher.LocalPort = localPort;
                watcher.NetworkCardAddress = IPAddress.Loopback;
                // No discovery bytes yet: the broadcast fails and its socket is dropped.
                watcher.StartLocating();

                watcher.DiscoverySendBuffer = new byte[] { 0xED, 0xFE, 0x01, 0x00 };
                watcher.StartLocating();

                Assert.False(watcher.Invalid);
                watcher.StopLocating();
            }
        }

        private class TableLocator : Locator
        {
            public void Seen(string address, long ticks)
            {
                AddNewDevice(IPAddress.Parse(address), new DiscoveryPackage(C1LocatorCommon.EDeviceType.Timpanogos, new byte[0], ticks));
            }
        }

        [Fact]
        public void RemoveLostDevices_DropsOnlyDevicesSilentForOverAMinute()
        {
            long now = DateTime.Now.Ticks;
            List<string> removed = new List<string>();
            using (TableLocator locator = new TableLocator())
            {
                locator.DeviceRemoval += ip => removed.Add(ip);
                locator.Seen("10.1.1.1", now - TimeSpan.FromSeconds(61).Ticks);
                locator.Seen("10.1.1.2", now - TimeSpan.FromSeconds(59).Ticks);

                locator.RemoveLostDevices(now);

                Assert.Equal(new[] { "10.1.1.1" }, removed);
                Assert.Equal(new[] { IPAddress.Parse("10.1.1.2") }, locator.Devices.Keys);
            }
        }
    }
}
