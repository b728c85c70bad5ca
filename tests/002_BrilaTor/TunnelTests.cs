using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using BrilaTor;
using CalsaFen;
using DeviceStandIn;
using Xunit;

namespace Tests.BrilaTor
{
    /// <summary>
    /// Device tunnels against the device stand-in on loopback.
    /// </summary>
    public class TunnelTests
    {
        private const int Timeout = 5000;

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>A stand-in on loopback that answers packet with answer.</summary>
        private static StandInSettings Answering(int port, byte[] packet, byte[] answer)
        {
            return new StandInSettings
            {
                Address = "127.0.0.1",
                SessionPort = port,
                Answer = chunk => chunk.SequenceEqual(packet) ? answer : null,
            };
        }

        private static BlockingCollection<(C1LocatorCommon.EDeviceType Type, DataTunnelCommon.EStatusValue Status, byte[] Data)> Listen(DataTunnel tunnel)
        {
            var received = new BlockingCollection<(C1LocatorCommon.EDeviceType, DataTunnelCommon.EStatusValue, byte[])>();
            tunnel.DataReceived += (connectionString, devType, status, dataType, data) => received.Add((devType, status, data));
            return received;
        }

        [Fact]
        public void TimpanogosTunnel_SendsTheConnectPacketThenAPacketAndGetsTheAnswer()
        {
            byte[] connectPacket = { 0xED, 0xFE, 0x02, 0x00 };
            byte[] packet = { 0xED, 0xFE, 0x11, 0x07 };
            byte[] answer = { 0xED, 0xFE, 0x11, 0x07, 0x01 };
            int port = FreePort();
            StandInSettings settings = Answering(port, packet, answer);
            string connection = "127.0.0.1:" + port;

            using (StandIn device = new StandIn(settings))
            {
                DataTunnel tunnel = new DataTunnel();
                var received = Listen(tunnel);

                Assert.Equal(DataTunnelCommon.EStatusValue.ConnectionPending,
                    tunnel.ConnectToDevice(C1LocatorCommon.EDeviceType.Timpanogos, connection, connectPacket));
                Assert.True(device.SessionData.TryTake(out byte[] first, Timeout), "no connect packet");
                Assert.Equal(connectPacket, first);

                Assert.Equal(DataTunnelCommon.EStatusValue.MessagePending,
                    tunnel.SendCommandToDevice(connection, DataTunnelCommon.EDataType.Command, packet));
                Assert.True(received.TryTake(out var reply, Timeout), "no answer");
                Assert.Equal(C1LocatorCommon.EDeviceType.Timpanogos, reply.Type);
                Assert.Equal(DataTunnelCommon.EStatusValue.Success, reply.Status);
                Assert.Equal(answer, reply.Data);

                // Thread.Abort threw here before: the queue threads now end on their own.
                Assert.Equal(DataTunnelCommon.EStatusValue.DeviceDisconnected, tunnel.DisconnectFromDevice(connection));
                Assert.Equal(DataTunnelCommon.EStatusValue.DeviceNotFound,
                    tunnel.SendCommandToDevice(connection, DataTunnelCommon.EDataType.Command, packet));
            }
        }

        [Fact]
        public void TimpMeterHandler_SendMeterReportsASentMeterRequestAsPending()
        {
            using (UdpClient device = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                int port = ((IPEndPoint)device.Client.LocalEndPoint).Port;
                TimpMeterHandler meters = new TimpMeterHandler("127.0.0.1", port);
                meters.ConnectToDevice();
                byte[] request = { 0xED, 0xFE, 0x21, 0x00 };

                Assert.Equal(DataTunnelCommon.EStatusValue.MessagePending, meters.SendMeter(request));

                IPEndPoint from = null;
                device.Client.ReceiveTimeout = Timeout;
                Assert.Equal(request, device.Receive(ref from));
                meters.DisconnectFromDevice();
            }
        }

        [Fact]
        public void TimpanogosTunnel_ReportsADeviceClosingTheLinkAndDropsTheTunnel()
        {
            byte[] connectPacket = { 0xED, 0xFE, 0x02, 0x00 };
            int port = FreePort();
            string connection = "127.0.0.1:" + port;
            StandIn device = new StandIn(new StandInSettings { Address = "127.0.0.1", SessionPort = port, Answer = chunk => null });
            DataTunnel tunnel = new DataTunnel();
            var received = Listen(tunnel);
            tunnel.ConnectToDevice(C1LocatorCommon.EDeviceType.Timpanogos, connection, connectPacket);
            Assert.True(device.SessionData.TryTake(out _, Timeout), "no connect packet");

            device.Dispose();

            Assert.True(received.TryTake(out var report, Timeout), "no report");
            Assert.Equal(DataTunnelCommon.EStatusValue.DeviceDisconnected, report.Status);
            Assert.Equal(DataTunnelCommon.EStatusValue.DeviceNotFound,
                tunnel.SendCommandToDevice(connection, DataTunnelCommon.EDataType.Command, connectPacket));
        }

        /// <summary>
        /// The tunnel stayed dead after a Disconnect before, and the old link's failing read told
        /// listeners of a disconnect and could close the new link.
        /// </summary>
        [Fact]
        public void TimpanogosTunnel_ConnectsAgainAfterADisconnect()
        {
            byte[] connectPacket = { 0xED, 0xFE, 0x02, 0x00 };
            byte[] packet = { 0xED, 0xFE, 0x11, 0x07 };
            byte[] answer = { 0xED, 0xFE, 0x11, 0x07, 0x01 };
            int port = FreePort();
            StandInSettings settings = Answering(port, packet, answer);

            using (StandIn device = new StandIn(settings))
            {
                TimpanogosDeviceTunnel tunnel = new TimpanogosDeviceTunnel("127.0.0.1", port, connectPacket);
                var received = new BlockingCollection<byte[]>();
                var disconnects = new BlockingCollection<string>();
                tunnel.DataReceived += (connectionString, devType, status, dataType, data) => received.Add(data);
                tunnel.DeviceDisconnected += message => disconnects.Add(message);
                tunnel.Connect();
                Assert.True(device.SessionData.TryTake(out _, Timeout), "no connect packet");

                tunnel.Disconnect();
                // Lets the old receive thread end, so Connect starts a new one.
                System.Threading.Thread.Sleep(100);
                tunnel.Connect();
                Assert.True(device.SessionData.TryTake(out byte[] again, Timeout), "no connect packet after the reconnect");
                Assert.Equal(connectPacket, again);

                tunnel.SendMessage(DataTunnelCommon.EDataType.Command, packet);
                Assert.True(received.TryTake(out byte[] reply, Timeout), "no answer after the reconnect");
                Assert.Equal(answer, reply);
                Assert.Empty(disconnects);
                tunnel.Disconnect();
            }
        }

        /// <summary>Reads count bytes, or what arrives before the timeout.</summary>
        private static byte[] Read(NetworkStream stream, int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            stream.ReadTimeout = Timeout;
            try
            {
                while (read < count)
                {
                    int n = stream.Read(buffer, read, count - read);
                    if (n == 0) break;
                    read += n;
                }
            }
            catch (System.IO.IOException)
            {
            }
            return buffer[..read];
        }

        /// <summary>
        /// A message whose write failed was queued again and then dropped with the queue by the
        /// teardown, so it never reached the device.
        /// </summary>
        [Fact]
        public void TimpanogosTunnel_SendsAMessageWhoseWriteFailedOnTheNextConnection()
        {
            byte[] connectPacket = { 0xED, 0xFE, 0x02, 0x00 };
            byte[] first = { 0xED, 0xFE, 0x11, 0x07 };
            byte[] second = { 0xED, 0xFE, 0x11, 0x08 };
            // With its one-place backlog taken, the listener leaves the tunnel's connect pending.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start(0);
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            using (TcpClient filler = new TcpClient())
            {
                filler.Connect(IPAddress.Loopback, port);
                TimpanogosDeviceTunnel tunnel = new TimpanogosDeviceTunnel("127.0.0.1", port, connectPacket);
                var disconnects = new BlockingCollection<string>();
                tunnel.DeviceDisconnected += message => disconnects.Add(message);
                tunnel.Connect();

                // Written while the connection is still pending, so the write fails.
                tunnel.SendMessage(DataTunnelCommon.EDataType.Command, first);
                Assert.True(disconnects.TryTake(out _, Timeout), "the write did not fail");

                listener.AcceptTcpClient().Dispose();
                // Lets the old queue threads end, so Connect starts new ones.
                System.Threading.Thread.Sleep(100);
                tunnel.Connect();
                using (TcpClient device = listener.AcceptTcpClient())
                {
                    NetworkStream stream = device.GetStream();
                    Assert.Equal(connectPacket, Read(stream, connectPacket.Length));

                    tunnel.SendMessage(DataTunnelCommon.EDataType.Command, second);
                    Assert.Equal(first.Concat(second).ToArray(), Read(stream, first.Length + second.Length));
                }
                tunnel.Disconnect();
            }
            listener.Stop();
        }

        private static BlockingCollection<DataTunnelCommon.EStatusValue> Statuses(ConvergeDeviceTunnel tunnel)
        {
            var statuses = new BlockingCollection<DataTunnelCommon.EStatusValue>();
            tunnel.DataReceived += (connectionString, devType, status, dataType, data) =>
            {
                if (status != DataTunnelCommon.EStatusValue.Success) statuses.Add(status);
            };
            return statuses;
        }

        /// <summary>
        /// All three were thrown on the socket's callback thread before, which ended the test run.
        /// </summary>
        [Fact]
        public void ConvergeTunnel_ReportsAWrongPasswordAClosedPortAndADeviceClosingTheLink()
        {
            int port = FreePort();
            StandInSettings settings = new StandInSettings { Address = "127.0.0.1", SessionPort = port, Login = true, UserName = "admin", Password = "secret" };
            using (StandIn device = new StandIn(settings))
            {
                ConvergeDeviceTunnel tunnel = new ConvergeDeviceTunnel("127.0.0.1", port, "admin", "wrong");
                var statuses = Statuses(tunnel);
                tunnel.Connect();

                // Ahead of the device's close, on which DataTunnel stops listening.
                Assert.True(statuses.TryTake(out var status, Timeout), "no report");
                Assert.Equal(DataTunnelCommon.EStatusValue.InvalidUserPass, status);
                Assert.False(tunnel.Connected);
            }

            ConvergeDeviceTunnel refused = new ConvergeDeviceTunnel("127.0.0.1", FreePort(), "admin", "secret");
            var failures = Statuses(refused);
            Assert.Equal(DataTunnelCommon.EStatusValue.ConnectionPending, refused.Connect());
            Assert.True(failures.TryTake(out var failure, Timeout), "no report");
            Assert.Equal(DataTunnelCommon.EStatusValue.ConnectionFailure, failure);

            port = FreePort();
            StandIn closing = new StandIn(new StandInSettings { Address = "127.0.0.1", SessionPort = port });
            ConvergeDeviceTunnel open = new ConvergeDeviceTunnel("127.0.0.1", port, "admin", "secret");
            var reports = Statuses(open);
            open.Connect();
            System.Threading.SpinWait.SpinUntil(() => open.Connected, Timeout);
            open.SendMessage(DataTunnelCommon.EDataType.Command, new byte[] { 1 });
            Assert.True(closing.SessionData.TryTake(out _, Timeout), "no session");

            closing.Dispose();

            Assert.True(reports.TryTake(out var closed, Timeout), "no report");
            Assert.Equal(DataTunnelCommon.EStatusValue.DeviceDisconnected, closed);
        }

        /// <summary>
        /// A connect still pending was left open before by Disconnect, and by a second Connect (the
        /// queue thread makes one on every pass), so it reached the device once it had room.
        /// </summary>
        [Fact]
        public void ConvergeTunnel_ConnectAndDisconnectDropAConnectStillPending()
        {
            // With its one-place backlog taken, the listener leaves the tunnel's connect pending.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start(0);
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            using (TcpClient filler = new TcpClient())
            {
                filler.Connect(IPAddress.Loopback, port);
                ConvergeDeviceTunnel tunnel = new ConvergeDeviceTunnel("127.0.0.1", port, "admin", "secret");
                tunnel.Connect();
                tunnel.Connect();
                tunnel.Disconnect();

                listener.AcceptTcpClient().Dispose();
                // A pending connect tries again after a second.
                Assert.False(System.Threading.SpinWait.SpinUntil(() => listener.Pending(), 2500), "a dropped connect reached the device");
            }
            listener.Stop();
        }

        /// <summary>
        /// Connect threw on the queue thread before, which ended the test run.
        /// </summary>
        [Fact]
        public void ConvergeTunnel_ReportsAMessageQueuedForAnAddressThatIsNoneAndQueuesAgain()
        {
            ConvergeDeviceTunnel tunnel = new ConvergeDeviceTunnel("no address", FreePort(), "admin", "secret");
            var statuses = Statuses(tunnel);

            for (int send = 0; send < 2; send++)
            {
                Assert.Equal(DataTunnelCommon.EStatusValue.MessagePending, tunnel.SendMessage(DataTunnelCommon.EDataType.Command, new byte[] { 1 }));
                Assert.True(statuses.TryTake(out var status, Timeout), "no report");
                Assert.Equal(DataTunnelCommon.EStatusValue.ConnectionFailure, status);
                // Lets the queue thread end, so the next send starts a new one.
                System.Threading.Thread.Sleep(100);
            }
        }
    }
}
