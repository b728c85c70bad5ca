using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BrilaTor;
using CalsaFen;
using DeviceStandIn;
using Xunit;
using C1Packet = RmrProtocol.C1Packet;

namespace Tests.BrilaTor
{
    /// <summary>
    /// The conversion tunnel against an EPA-speaking device stand-in on loopback.
    /// </summary>
    public class ConversionTunnelTests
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

        private static C1Packet.SPacket HeartBeat(uint id, string message)
        {
            global::IxteLix.CHeartBeat heartBeat = new global::IxteLix.CHeartBeat();
            heartBeat.ID = id;
            heartBeat.Message = message;
            return heartBeat.GetPacketData();
        }

        private static global::IxteLix.CHeartBeat ReadHeartBeat(C1Packet.SPacket packet)
        {
            global::IxteLix.CHeartBeat heartBeat = new global::IxteLix.CHeartBeat();
            Assert.True(heartBeat.SetPacketData(packet), "not a heartbeat packet");
            return heartBeat;
        }

        /// <summary>
        /// The connect packet as CommunicationManager.Connect builds it.
        /// </summary>
        private static C1Packet.SPacket ManagerConnect()
        {
            global::IxteLix.CConnection connection = new global::IxteLix.CConnection();
            connection.UsrName = "admin";
            connection.Password = "secret";
            connection.DeviceType = (ushort)global::IxteLix.Constants.EDeviceType.Control;
            connection.DeviceID = 0;
            return new global::IxteLix.CConnect { Connection = connection }.GetPacketData();
        }

        /// <summary>
        /// Connects an EPA tunnel to a stand-in that keeps quiet on the connect frame and answers
        /// every later frame with answer(frame); returns what the listeners get.
        /// </summary>
        private static BlockingCollection<C1Packet.SPacket> Connect(ConversionDataTunnel tunnel, StandIn device, string connection)
        {
            var received = new BlockingCollection<C1Packet.SPacket>();
            tunnel.DataReceived_S += (connectionString, devType, status, dataType, data) => received.Add(data);
            tunnel.DeviceLanguage = ConversionLocator.EDeviceLanguage.Epa;

            Assert.Equal(DataTunnelCommon.EStatusValue.ConnectionPending,
                tunnel.ConnectToDevice_S(C1LocatorCommon.EDeviceType.Timpanogos, connection, ManagerConnect()));
            Assert.True(device.SessionData.TryTake(out byte[] connectFrame, Timeout), "no connect frame");
            ObveBex.CommPacketStructure frame = new ObveBex.CommPacketStructure();
            Assert.True(frame.SetDataFromStream(connectFrame));
            Assert.Equal((byte)global::GardeLor.Constants.EPayloadType.AUTHENTICATIONCmd, frame.CommandType);
            return received;
        }

        private static StandInSettings EpaDevice(int port, Func<byte[], byte[]> answer)
        {
            int frames = 0;
            return new StandInSettings
            {
                Address = "127.0.0.1",
                SessionPort = port,
                Answer = chunk => Interlocked.Increment(ref frames) == 1 ? null : answer(chunk),
            };
        }

        [Fact]
        public void SendCommandToDevice_S_SendsAnEpaFrameAndTurnsTheAnswerIntoAPacket()
        {
            int port = FreePort();
            string connection = "127.0.0.1:" + port;
            // The stand-in answers a heartbeat frame with the same frame.
            using (StandIn device = new StandIn(EpaDevice(port, chunk => chunk)))
            using (ConversionDataTunnel tunnel = new ConversionDataTunnel())
            {
                var received = Connect(tunnel, device, connection);

                Assert.Equal(DataTunnelCommon.EStatusValue.MessagePending,
                    tunnel.SendCommandToDevice_S(connection, DataTunnelCommon.EDataType.Command, HeartBeat(7, "ping")));

                Assert.True(device.SessionData.TryTake(out byte[] sent, Timeout), "no frame sent");
                Assert.Equal(0x01, sent[0]);
                Assert.Equal(0x02, sent[^1]);
                ObveBex.CommPacketStructure frame = new ObveBex.CommPacketStructure();
                Assert.True(frame.SetDataFromStream(sent));
                Assert.Equal((byte)global::GardeLor.Constants.EPayloadType.HEARTBEATCmd, frame.CommandType);

                Assert.True(received.TryTake(out C1Packet.SPacket answer, Timeout), "no answer");
                global::IxteLix.CHeartBeat heartBeat = ReadHeartBeat(answer);
                Assert.Equal(7u, heartBeat.ID);
                Assert.Equal("ping", heartBeat.Message);

                tunnel.DisconnectFromDevice(connection);
            }
        }

        [Fact]
        public void DataReceived_S_PlacesAChannelValueAtItsChannel()
        {
            global::IxteLix.CGreenRiver gr = new global::IxteLix.CGreenRiver { BasicMicrophoneCount = 6 };
            gr.GRDevice.DeviceID = 1;
            global::RmrProtocol.CLocationID mic = gr.GetBasicMicrophone(0).LocationID;
            int port = FreePort();
            string connection = "127.0.0.1:" + port;
            // The stand-in acknowledges the set value with the same frame.
            using (StandIn device = new StandIn(EpaDevice(port, chunk => chunk)))
            using (ConversionDataTunnel tunnel = new ConversionDataTunnel())
            {
                var received = Connect(tunnel, device, connection);

                tunnel.SendCommandToDevice_S(connection, DataTunnelCommon.EDataType.Command,
                    global::GRHandler.Helpers.SPacketHelpers.PropertyToSPacket(mic, global::IxteLix.CChannel.Gain_PropertyID, global::IxteLix.Constants.EDataType.Float, -7.5f));

                Assert.True(received.TryTake(out C1Packet.SPacket answer, Timeout), "no answer");
                global::IxteLix.CSetValue value = new global::IxteLix.CSetValue();
                Assert.True(value.SetPacketData(answer));
                Assert.Equal(mic.IDNode.Last().Type, value.LocationID.IDNode.Last().Type);
                Assert.Equal(mic.IDNode.Last().ObjectID, value.LocationID.IDNode.Last().ObjectID);

                tunnel.DisconnectFromDevice(connection);
            }
        }

        /// <summary>
        /// A stray end byte and another byte between the frames made the split throw before, so
        /// neither frame arrived.
        /// </summary>
        [Theory]
        [InlineData(new byte[0])]
        [InlineData(new byte[] { 0x02, 0x00 })]
        public void DataReceived_S_SplitsTwoEpaFramesOfOneReadIntoTwoPackets(byte[] between)
        {
            byte[] second;
            Assert.True(QuaneTia.CommandConverter.ConvertToEPA(HeartBeat(9, "second"), out second, 0));
            int port = FreePort();
            string connection = "127.0.0.1:" + port;
            // The stand-in answers a heartbeat frame with that frame, the bytes between and a second
            // one, in one write.
            using (StandIn device = new StandIn(EpaDevice(port, chunk => chunk.Concat(between).Concat(second).ToArray())))
            using (ConversionDataTunnel tunnel = new ConversionDataTunnel())
            {
                var received = Connect(tunnel, device, connection);

                tunnel.SendCommandToDevice_S(connection, DataTunnelCommon.EDataType.Command, HeartBeat(8, "first"));

                Assert.True(received.TryTake(out C1Packet.SPacket first, Timeout), "no first packet");
                Assert.True(received.TryTake(out C1Packet.SPacket next, Timeout), "no second packet");
                Assert.Equal("first", ReadHeartBeat(first).Message);
                Assert.Equal("second", ReadHeartBeat(next).Message);
                Assert.Equal(9u, ReadHeartBeat(next).ID);

                tunnel.DisconnectFromDevice(connection);
            }
        }

        [Fact]
        public void ConnectToDevice_S_SendsAHeartbeatAfterFiveSeconds()
        {
            int port = FreePort();
            string connection = "127.0.0.1:" + port;
            using (StandIn device = new StandIn(EpaDevice(port, chunk => null)))
            using (ConversionDataTunnel tunnel = new ConversionDataTunnel())
            {
                Connect(tunnel, device, connection);

                Assert.True(device.SessionData.TryTake(out byte[] sent, 7000), "no heartbeat");
                ObveBex.CommPacketStructure frame = new ObveBex.CommPacketStructure();
                Assert.True(frame.SetDataFromStream(sent));
                Assert.Equal((byte)global::GardeLor.Constants.EPayloadType.HEARTBEATCmd, frame.CommandType);

                tunnel.DisconnectFromDevice(connection);
            }
        }

        [Fact]
        public void ConnectToDevice_S_DropsTheTunnelOfAFailedConnect()
        {
            string connection = "127.0.0.1:" + FreePort();
            using (ConversionDataTunnel tunnel = new ConversionDataTunnel())
            {
                var statuses = new BlockingCollection<DataTunnelCommon.EStatusValue>();
                tunnel.DataReceived_S += (connectionString, devType, status, dataType, data) => statuses.Add(status);
                tunnel.DeviceLanguage = ConversionLocator.EDeviceLanguage.Epa;

                tunnel.ConnectToDevice_S(C1LocatorCommon.EDeviceType.Timpanogos, connection, new global::IxteLix.CConnect().GetPacketData());

                Assert.True(statuses.TryTake(out var status, Timeout), "no report");
                Assert.Equal(DataTunnelCommon.EStatusValue.ConnectionFailure, status);
                // Listeners hear of the failure before the tunnel is dropped.
                Thread.Sleep(200);
                Assert.Equal(DataTunnelCommon.EStatusValue.DeviceNotFound,
                    tunnel.SendCommandToDevice_S(connection, DataTunnelCommon.EDataType.Command, HeartBeat(1, "late")));
            }
        }
    }
}
