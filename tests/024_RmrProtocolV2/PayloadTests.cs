using System;
using System.Collections.Generic;
using RmrProtocol_V2;
using Xunit;
using C1Packet = RmrProtocol.C1Packet;
using CIDNode = RmrProtocol.CIDNode;
using CLocationID = RmrProtocol.CLocationID;

namespace Tests.RmrProtocol_V2
{
    public class PayloadTests
    {
        private static CIDNode[] Path(uint objectId, ushort type)
        {
            CIDNode node = new CIDNode();
            node.ObjectID = objectId;
            node.Type = type;
            return new CIDNode[] { node };
        }

        [Fact]
        public void DelayWrittenToItsPayloadReadsBackEqual()
        {
            CDelay delay = new CDelay();
            delay.ID = 7;
            delay.Enable = 1;
            delay.DelayTiming = 12.5m;
            delay.SetLocationNodes(Path(3, 6));

            C1Packet.SPayload payload;
            Assert.True(delay.GetPayloadData(out payload));
            Assert.Equal((ushort)Constants.EPayloadType.Delay, payload.Header.PayloadType);
            Assert.Equal(2, payload.Header.PayloadVersion);

            uint index = 0;
            C1Packet.SPayload wire = C1Packet.ByteArrayToPayload(C1Packet.PayloadToByteArray(payload), ref index);
            CDelay copy = new CDelay();
            Assert.True(copy.SetPayloadData(wire));
            Assert.Equal(delay, copy);
            Assert.Equal(2, copy.LocationID.Count);

            // Another object's payload is refused.
            Assert.False(new CGraphicEqualizer().SetPayloadData(wire));
        }

        [Theory]
        [InlineData(300, 250)]
        [InlineData(-5, 0)]
        public void DelayTimingPastItsRangeIsClamped(int set, int expected)
        {
            CDelay delay = new CDelay();
            delay.DelayTiming = set;
            Assert.Equal(expected, delay.DelayTiming);
        }

        [Fact]
        public void GraphicEqualizerWrittenToItsPayloadReadsBackEqual()
        {
            CGraphicEqualizer equalizer = new CGraphicEqualizer();
            equalizer.ID = 2;
            equalizer.EqAction = 1;
            equalizer.EQBand[3].EqFilter = 6.5m;
            equalizer.EQBand[9].EqFilter = -12m;
            equalizer.SetLocationNodes(Path(3, 6));

            C1Packet.SPayload payload;
            Assert.True(equalizer.GetPayloadData(out payload));
            CGraphicEqualizer copy = new CGraphicEqualizer();
            Assert.True(copy.SetPayloadData(payload));

            Assert.Equal(equalizer, copy);
            Assert.Equal(6.5m, copy.EQBand[3].EqFilter);
            // The bands sit below the equalizer in the location path.
            Assert.Equal(3, copy.EQBand[3].LocationID.Count);
        }

        [Fact]
        public void GraphicEqualizerPayloadIsCopiedIntoAnotherEqualizer()
        {
            CGraphicEqualizer equalizer = new CGraphicEqualizer();
            equalizer.EQBand[3].EqFilter = 6.5m;
            equalizer.SetLocationNodes(Path(3, 6));
            C1Packet.SPayload payload;
            Assert.True(equalizer.GetPayloadData(out payload));

            // A copy takes the values but keeps its own ID.
            CGraphicEqualizer copy = new CGraphicEqualizer();
            copy.ID = 4;
            Assert.True(copy.SetPayloadData(payload, true));
            Assert.Equal(6.5m, copy.EQBand[3].EqFilter);
            Assert.Equal(4u, copy.ID);
        }

        [Fact]
        public void EqualizerBandGainPastItsRangeIsClamped()
        {
            CEQBand band = new CEQBand();
            band.EqFilter = 20m;
            Assert.Equal(12m, band.EqFilter);
            band.EqFilter = -30m;
            Assert.Equal(-12m, band.EqFilter);
        }

        [Fact]
        public void PeqFilterCommandPacketIsBuiltAndParsed()
        {
            CPeqFilterCmd command = new CPeqFilterCmd();
            command.Frequency = 1000m;
            command.Bandwidth = 0.5m;
            command.Gain = -3m;
            command.Bypass = 1;
            command.GroupName = "Lobby";
            command.GroupID = 4;

            C1Packet.SPacket packet = command.GetPacketData();
            Assert.Equal((ushort)Constants.EPayloadType.PEQ_FILTER, packet.Payload.Header.PayloadType);

            uint index = 0;
            C1Packet.SPacket wire = C1Packet.ByteArrayToPacket(C1Packet.PacketToByteArray(packet), ref index);
            CPeqFilterCmd parsed = new CPeqFilterCmd();
            Assert.True(parsed.SetPacketData(wire));
            Assert.Equal(1000m, parsed.Frequency);
            Assert.Equal(0.5m, parsed.Bandwidth);
            Assert.Equal(-3m, parsed.Gain);
            Assert.Equal("Lobby", parsed.GroupName);
            Assert.Equal(4u, parsed.GroupID);
            Assert.Equal(1, parsed.Bypass);

            // A pass-filter packet is not a PEQ command.
            Assert.False(parsed.SetPacketData(new CPassFilterCmd().GetPacketData()));
        }

        [Fact]
        public void GreenRiver256MakesItsPartsUnderItsDevice()
        {
            CGreenRiver256 device = new CGreenRiver256();
            device.Device.ObjectID = 9;
            device.DanteInputCount = 2;

            CDanteInput input = device.GetDanteInput(1);
            Assert.Equal(2, input.LocationID.Count);
            Assert.Equal(9u, input.LocationID.IDNode[0].ObjectID);
            Assert.Equal((ushort)Constants.EDevices.GreenRiver256, input.LocationID.IDNode[0].Type);
            Assert.Equal(1u, input.LocationID.IDNode[1].ObjectID);
            Assert.Equal((ushort)Constants.EObjects.DanteInputCard, input.LocationID.IDNode[1].Type);

            // Only DanteInputCount inputs exist.
            Assert.Null(device.GetDanteInput(2));

            // A microphone's gain control and filters sit below it, as MeldaVik addresses them.
            CBasicMicrophone microphone = device.GetBasicMicrophone(2);
            Assert.Equal((ushort)Constants.EObjects.Microphone, microphone.LocationID.IDNode[1].Type);
            Assert.Equal(3, microphone.AGC.LocationID.Count);
            Assert.Equal((ushort)Constants.EObjects.BasicMic, microphone.AGC.LocationID.IDNode[2].Type);
            Assert.Equal(3u, microphone.Filter[3].LocationID.IDNode[2].ObjectID);
            Assert.Equal((ushort)Constants.EObjects.Filter, microphone.Filter[3].LocationID.IDNode[2].Type);
        }
        [Fact]
        public void ChannelPayloadIsParsedWithItsGainClamped()
        {
            // Version-2 channel payload, in the version-1 order: Gain, ID, Name, Mute, GainMax, GainMin,
            // location; each decimal a float in a 16-byte slot.
            List<byte> body = new List<byte>();
            body.AddRange(BitConverter.GetBytes(30f));
            body.AddRange(new byte[12]);
            body.AddRange(BitConverter.GetBytes(5u));
            body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload("Mic", 0)));
            body.Add(1);
            foreach (float value in new float[] { 10f, -10f })
            {
                body.AddRange(BitConverter.GetBytes(value));
                body.AddRange(new byte[12]);
            }
            C1Packet.SPayload location;
            new CLocationID().GetPayloadData(out location);
            body.AddRange(C1Packet.PayloadToByteArray(location));
            C1Packet.SPayload payload;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Channel, 2);
            payload.Payload = body.ToArray();
            C1Packet.CalculatePayloadLength(ref payload);

            CChannel channel = new CChannel();
            Assert.True(channel.SetPayloadData(payload, false));
            Assert.Equal(20m, channel.Gain);
            Assert.Equal(-10m, channel.GainMin);
            Assert.Equal(5u, channel.ID);
            Assert.Equal(1, channel.Mute);
            Assert.Equal("Mic", channel.Name);

            // The converter loads a microphone through its CChannel type: the microphone's own
            // payload type is expected then.
            CChannel microphone = new CBasicMicrophone();
            Assert.False(microphone.SetPayloadData(payload, false));
        }

        [Fact]
        public void VTableCommandCarriesItsDevicesAndCards()
        {
            CVTableDevice device = new CVTableDevice();
            device.Name = "GR 1";
            device.IDNode.ObjectID = 12;
            device.DanteCardInfo[1].IPAddress = "10.0.0.2";
            CVTableCmd command = new CVTableCmd();
            command.VTable.Name = "Room";
            command.VTable.VTableDevice = new CVTableDevice[] { device };

            uint index = 0;
            C1Packet.SPacket wire = C1Packet.ByteArrayToPacket(C1Packet.PacketToByteArray(command.GetPacketData()), ref index);
            CVTableCmd parsed = new CVTableCmd();
            Assert.True(parsed.SetPacketData(wire));
            Assert.Equal("Room", parsed.VTable.Name);
            Assert.Single(parsed.VTable.VTableDevice);
            Assert.Equal("GR 1", parsed.VTable.VTableDevice[0].Name);
            Assert.Equal(12u, parsed.VTable.VTableDevice[0].IDNode.ObjectID);
            Assert.Equal("10.0.0.2", parsed.VTable.VTableDevice[0].DanteCardInfo[1].IPAddress);
        }

        [Fact]
        public void VTableDeviceCopyKeepsItsOwnIDNode()
        {
            CVTableDevice device = new CVTableDevice();
            device.IDNode.ObjectID = 5;

            CVTableDevice copy = new CVTableDevice(device);
            copy.IDNode.ObjectID = 6;
            Assert.Equal(5u, device.IDNode.ObjectID);
        }

        [Fact]
        public void SetValueCommandPacketIsBuiltAndParsed()
        {
            CSetValue command = new CSetValue();
            command.PropertyID = (uint)Constants.EProperties.Enable;
            command.PropertyTypeID = (byte)Constants.EDataType.dtByte;
            command.ValueArray = new byte[] { 1 };
            command.ValueArrayLength = 1;
            command.GroupName = "Lobby";
            command.LocationID = new CGreenRiver256().GetBasicMicrophone(0).LocationID;

            uint index = 0;
            C1Packet.SPacket wire = C1Packet.ByteArrayToPacket(C1Packet.PacketToByteArray(command.GetPacketData()), ref index);
            CSetValue parsed = new CSetValue();
            Assert.True(parsed.SetPacketData(wire));
            Assert.Equal(command.PropertyID, parsed.PropertyID);
            Assert.Equal(new byte[] { 1 }, parsed.ValueArray);
            Assert.Equal("Lobby", parsed.GroupName);
            Assert.Equal(command.LocationID, parsed.LocationID);
            Assert.False(new CGetValue().SetPacketData(wire));
        }
    }
}
