using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using BrilaTor;
using CalsaFen;
using Common.Helpers;
using DeviceStandIn;
using IxteLix;
using IxteLix.Constants;
using Xunit;
using C1Packet = RmrProtocol.C1Packet;

namespace Tests.GRHandler
{
    /// <summary>
    /// The handler's file jobs against an EPA device stand-in on loopback that answers each
    /// command with the command and a success status, and serves TFTP from a folder. The jobs'
    /// public entry opens a WPF progress dialog, so the tests start them at the private step the
    /// entry runs (PushSDF_Step1 on the worker, SendGetLogCommand).
    /// </summary>
    [Collection("QuaneTia converters")]
    public class DeviceTransferTests
    {
        private const int Timeout = 15000;

        private static int FreePort(bool udp)
        {
            if (udp)
            {
                using (UdpClient client = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                {
                    return ((IPEndPoint)client.Client.LocalEndPoint).Port;
                }
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The frame with status 1, written as the program writes its own frames (payload with its 0x00 terminator).
        /// </summary>
        internal static byte[] Acknowledgement(byte[] command)
        {
            ObveBex.CommPacketStructure frame = new ObveBex.CommPacketStructure();
            frame.SetDataFromStream(command);
            frame.Status = 1;
            frame.PayloadData = frame.PayloadData.TrimEnd('\0');
            return frame.GetDataStream();
        }

        /// <summary>
        /// Each EPA frame of the chunk is acknowledged; the connect frame gets no answer, nor do
        /// the run commands that activate a pushed solution: their replies end the push in step 5,
        /// which sends through SendCommandToDevice_S, whose WPF dialog can't load here.
        /// </summary>
        private static Func<byte[], byte[]> Acknowledge()
        {
            int chunks = 0;
            return chunk =>
            {
                if (System.Threading.Interlocked.Increment(ref chunks) == 1) return null;
                // A device answers after a moment: step 1 records each delete request only after
                // sending it, so an instant answer can be counted before the later requests are.
                System.Threading.Thread.Sleep(100);
                var answer = new List<byte>();
                for (int start = Array.IndexOf(chunk, (byte)1); start >= 0; start = Array.IndexOf(chunk, (byte)1, start + 1))
                {
                    int end = Array.IndexOf(chunk, (byte)2, start);
                    ObveBex.CommPacketStructure frame = new ObveBex.CommPacketStructure();
                    frame.SetDataFromStream(chunk[start..(end + 1)]);
                    if (frame.CommandType != (byte)global::GardeLor.Constants.EPayloadType.MCCFCmd)
                    {
                        answer.AddRange(Acknowledgement(chunk[start..(end + 1)]));
                    }
                    start = end;
                }
                return answer.ToArray();
            };
        }

        private sealed class Device : IDisposable
        {
            public StandIn StandIn;
            public global::GRHandler.GRHandler Handler = new global::GRHandler.GRHandler();
            public string Connection;
            public BlockingCollection<(DataTunnelCommon.EStatusValue Status, Tuple<EPayloadType, object> Reply)> Received =
                new BlockingCollection<(DataTunnelCommon.EStatusValue, Tuple<EPayloadType, object>)>();

            public Device(string folder)
            {
                int port = FreePort(false);
                int tftpPort = FreePort(true);
                Tftp.Net.TftpClient.DefaultPort = tftpPort;
                StandIn = new StandIn(new StandInSettings
                {
                    SessionPort = port,
                    TftpPort = tftpPort,
                    TftpFolder = folder,
                    Answer = Acknowledge(),
                });
                Connection = "127.0.0.1:" + port;
                Handler.DataReceived_S += (connectionString, devType, status, dataType, packet) => Received.Add((status, Decoder.CommandDecoder(packet)));
                Handler.DeviceLanguage = ConversionLocator.EDeviceLanguage.Epa;
                Assert.Equal(DataTunnelCommon.EStatusValue.ConnectionPending,
                    Handler.ConnectToDevice_S(C1LocatorCommon.EDeviceType.Timpanogos, Connection, new CConnect().GetPacketData()));
                Assert.True(StandIn.SessionData.TryTake(out _, Timeout), "no connect frame");
            }

            public object Run(string step, C1Packet.SPacket packet)
            {
                MethodInfo method = typeof(global::GRHandler.GRHandler).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic);
                return method.Invoke(Handler, new object[] { Connection, packet });
            }

            /// <summary>Ends the push in hand, if any, as step 5 does (see Acknowledge).</summary>
            public void EndPush()
            {
                object push = typeof(global::GRHandler.GRHandler).GetField("_pushDataContext", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Handler);
                if (push != null)
                {
                    typeof(global::GRHandler.GRHandler).GetMethod("CleanupPushContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Handler, new[] { push });
                }
            }

            /// <summary>Hands the handler a reply as the tunnel does, from the given connection.</summary>
            public void Reply(string connection, C1Packet.SPacket packet)
            {
                typeof(global::GRHandler.GRHandler).GetMethod("DataTunnelDataReceivedHandler", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(Handler, new object[] { connection, C1LocatorCommon.EDeviceType.Timpanogos, DataTunnelCommon.EStatusValue.Success, DataTunnelCommon.EDataType.Command, packet });
            }

            /// <summary>The first reply of the given type that reaches the handler's listeners.</summary>
            public (DataTunnelCommon.EStatusValue Status, T Reply) Next<T>() where T : class
            {
                DateTime end = DateTime.Now.AddMilliseconds(Timeout);
                while (Received.TryTake(out var item, Math.Max(0, (int)(end - DateTime.Now).TotalMilliseconds)))
                {
                    if (item.Reply != null && item.Reply.Item2 is T reply) return (item.Status, reply);
                }
                throw new TimeoutException("no " + typeof(T).Name);
            }

            /// <summary>Waits for a frame holding the given text to reach the device.</summary>
            public bool Sent(string text)
            {
                while (StandIn.SessionData.TryTake(out byte[] chunk, Timeout))
                {
                    if (System.Text.Encoding.ASCII.GetString(chunk).Contains(text)) return true;
                }
                return false;
            }

            /// <summary>
            /// A push left waiting for activation is ended as step 5 would, so that the teardown's
            /// disconnect does not run step 5 (see Acknowledge).
            /// </summary>
            public void Dispose()
            {
                EndPush();
                Handler.DisconnectFromDevice(Connection);
                Handler.Dispose();
                StandIn.Dispose();
            }
        }

        private static string Folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>The push as MainVM.Commit names it: the solution's name and .pccm.</summary>
        private static C1Packet.SPacket Solution()
        {
            CKernel kernel = Tests.GardeLor.RoomRConverterTests.SmallKernel();
            kernel.SolutionName = "room";
            byte[] container = C1Packet.PacketToByteArray(new CFileContainer { Kernel = kernel }.GetPacketData());
            return new CSetSystemFileCmd { BinaryFilename = kernel.SolutionName + ".pccm", SDFValueArrayLength = (uint)container.Length, SDFValueArray = container, Message = string.Empty }.GetPacketData();
        }

        [Fact]
        public void PushSolution_SendsTheArchiveAndTheSolutionThenActivates()
        {
            string folder = Folder();
            using (Device device = new Device(folder))
            {
                Assert.Equal(DataTunnelCommon.EStatusValue.Success, device.Run("PushSDF_Step1", Solution()));

                // The second run command of the activation names the solution's device.
                Assert.True(device.Sent("GR1"), "no activation");
                string[] sent = Directory.GetFiles(folder).Select(Path.GetFileName).ToArray();
                Assert.Equal(2, sent.Length);
                Assert.Contains("room.pccm", sent);
                Assert.Single(sent, name => name.EndsWith(".tgz"));
            }
            Directory.Delete(folder, true);
        }

        // A push ended during activation, as step 5 ends it when the device disconnects, leaves no
        // activation timeout behind to fail the next push; the timeout is shortened to a second
        // to be seen.
        [Fact]
        public void PushSolution_PushEndedInActivationLeavesNoTimeoutForTheNext()
        {
            string folder = Folder();
            using (Device device = new Device(folder))
            {
                FieldInfo timeout = typeof(global::GRHandler.GRHandler).GetField("ACTIVATION_TIMEOUT", BindingFlags.Instance | BindingFlags.NonPublic);
                object fourMinutes = timeout.GetValue(device.Handler);
                timeout.SetValue(device.Handler, 1000.0);
                device.Run("PushSDF_Step1", Solution());
                Assert.True(device.Sent("GR1"), "no activation");
                device.EndPush();

                timeout.SetValue(device.Handler, fourMinutes);
                device.Run("PushSDF_Step1", Solution());
                Assert.True(device.Sent("GR1"), "no second activation");
                System.Threading.Thread.Sleep(1500);

                Assert.NotNull(typeof(global::GRHandler.GRHandler).GetField("_pushDataContext", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(device.Handler));
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void PushSolution_ReportsAFailedArchiveTransfer()
        {
            // The stand-in's folder is missing, so it refuses the archive's write request.
            using (Device device = new Device(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())))
            {
                device.Run("PushSDF_Step1", Solution());

                var result = device.Next<CSetSystemFileCmd>();
                Assert.Equal(DataTunnelCommon.EStatusValue.DataSendFailed, result.Status);
                Assert.False(result.Reply.SuccessStatus);
                Assert.Equal("room.pccm", result.Reply.BinaryFilename);
            }
        }

        // Box A (not connected; its files come from the stand-in's TFTP) answers for its last
        // live-values file while a request for box B, the stand-in, waits in the queue.
        [Fact]
        public void LiveValues_NextQueuedRequestGoesToItsOwnBox()
        {
            string folder = Folder();
            using (Device device = new Device(folder))
            {
                string boxA = "127.0.0.1:" + FreePort(false);
                typeof(global::GRHandler.GRHandler).GetField("_currLiveValuesContext", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(device.Handler, new global::GRHandler.FileDataContext(boxA));
                ((Queue<global::GRHandler.FileDataContext>)typeof(global::GRHandler.GRHandler).GetField("_liveValuesRequests", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(device.Handler))
                    .Enqueue(new global::GRHandler.FileDataContext(device.Connection));

                device.Reply(boxA, new CGetLiveValues { Name = "values1.txt", SuccessStatus = true }.GetPacketData());

                Assert.True(device.Sent("live_dir.txt"), "no live values request to box B");
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void GetLog_FetchesTheListedLogsAndReportsAMissingOneAsFailed()
        {
            string folder = Folder();
            File.WriteAllText(Path.Combine(folder, "syslog_dir.txt"), "system.log, 21\nmissing.log, 22\n");
            byte[] log = new byte[1300];
            new Random(5).NextBytes(log);
            File.WriteAllBytes(Path.Combine(folder, "system.log"), log);
            using (Device device = new Device(folder))
            {
                Assert.Equal(true, device.Run("SendGetLogCommand", new CGetLog().GetPacketData()));

                CGetLog[] replies = { device.Next<CGetLog>().Reply, device.Next<CGetLog>().Reply };
                CGetLog found = Assert.Single(replies, r => r.Name == "system.log");
                Assert.True(found.SuccessStatus);
                Assert.Equal(log, found.SystemLog);
                CGetLog missing = Assert.Single(replies, r => r.Name == "missing.log");
                Assert.False(missing.SuccessStatus);
                Assert.Contains("missing.log", missing.Message);
            }
            Directory.Delete(folder, true);
        }
    }
}
