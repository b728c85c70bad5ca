using System.Linq;
using QuaneTia;
using CommPacketStructure = ObveBex.CommPacketStructure;
using Xunit;
using C1Packet = RmrProtocol.C1Packet;
using CGreenRiver = IxteLix.CGreenRiver;
using CPassFilterCmd = IxteLix.CPassFilterCmd;
using EPayloadType = IxteLix.Constants.EPayloadType;
using EDataType = IxteLix.Constants.EDataType;
using IxteLix;

namespace Tests.GardeLor
{
    /// <summary>
    /// QuaneTia's conversion of version-3 protocol packets to EPA frames and back.
    /// </summary>
    // Shares static state (the converters' static tables and kernel) with other classes of this collection.
    [Collection("QuaneTia converters")]
    public class CommandConverterTests
    {
        [Fact]
        public void Pass_filter_on_a_microphone_goes_to_an_EPA_frame_and_back_unchanged()
        {
            // The device model GetRoomrLocationIdFromEPA rebuilds: a GreenRiver with box number 1.
            var gr = new CGreenRiver();
            gr.BasicMicrophoneCount = 6;
            gr.GRDevice.DeviceID = 1;
            var filter = new CPassFilterCmd();
            filter.LocationID = gr.GetBasicMicrophone(2).Filter[1].LocationID;
            filter.Type = 2;
            filter.Frequency = 1000m;
            filter.Enable = 1;
            C1Packet.SPacket sent = filter.GetPacketData();

            Assert.True(CommandConverter.ConvertToEPA(sent, out byte[] frame, 1));
            var parsed = new CommPacketStructure();
            Assert.True(parsed.SetDataFromStream(frame));
            Assert.Equal((byte)global::GardeLor.Constants.EPayloadType.FILTERCmd, parsed.CommandType);
            // Endpoint type 1 (a channel), endpoint 3, filter 2; then type, frequency, slope,
            // subtype and enable.
            var epa = new global::GardeLor.CFILTERCmd();
            epa.SetEPACommandPayload(parsed.PayloadData);
            Assert.Equal(1m, epa.FILTER.FILTER_EPT);
            Assert.Equal(3m, epa.FILTER.FILTER_EPN);
            Assert.Equal(2m, epa.FILTER.FILTER_FN);

            Assert.True(CommandConverter.ConvertFromEpa(1, 1, frame, out C1Packet.SPacket back));
            Assert.Equal((byte)EPayloadType.PassFilterCmd, back.Payload.Header.PayloadType);
            Assert.Equal(sent.Payload.Payload, back.Payload.Payload);
        }

        private static CommPacketStructure Parse(byte[] frame)
        {
            var parsed = new CommPacketStructure();
            Assert.True(parsed.SetDataFromStream(frame));
            return parsed;
        }

        [Fact]
        public void Microphone_gain_and_output_mute_go_to_level_block_EP_frames_and_back()
        {
            var gr = new CGreenRiver { BasicMicrophoneCount = 6, OutputGRCount = 6 };
            gr.GRDevice.DeviceID = 1;
            // As the program builds a set value (015 SPacketHelpers): microphone 0 gain -6 dB,
            // output 1 mute on.
            var cases = new[]
            {
                (gr.GetBasicMicrophone(0).LocationID, CChannel.Gain_PropertyID, global::GRHandler.Helpers.SPacketHelpers.PropertyToSPacket(gr.GetBasicMicrophone(0).LocationID, CChannel.Gain_PropertyID, EDataType.Float, -6f), "01" + "0001" + "0001" + "01" + "-000000006", -6f),
                (gr.GetOutputGR(1).LocationID, CChannel.Mute_PropertyID, global::GRHandler.Helpers.SPacketHelpers.PropertyToSPacket(gr.GetOutputGR(1).LocationID, CChannel.Mute_PropertyID, EDataType.UInt_8, (byte)1), "07" + "0002" + "0001" + "02" + "0000000001", 1f),
            };
            foreach (var (location, property, sent, epText, value) in cases)
            {
                Assert.True(CommandConverter.ConvertToEPA(sent, out byte[] frame, 1));
                CommPacketStructure parsed = Parse(frame);
                Assert.Equal((byte)global::GardeLor.Constants.EPayloadType.EPCmd, parsed.CommandType);
                // Endpoint type (1 channel, 7 output), endpoint number, level block 1, parameter
                // (1 gain, 2 mute), value: as the CSV writer numbers them.
                Assert.StartsWith(epText, parsed.PayloadData);

                Assert.True(CommandConverter.ConvertFromEpa(1, 1, frame, out C1Packet.SPacket packet));
                var back = new CSetValue();
                Assert.True(back.SetPacketData(packet));
                Assert.Equal(location.IDNode.Last().Type, back.LocationID.IDNode.Last().Type);
                Assert.Equal(location.IDNode.Last().ObjectID, back.LocationID.IDNode.Last().ObjectID);
                Assert.Equal(property, back.PropertyID);
                Assert.Equal(value, System.BitConverter.ToSingle(back.ValueArray, 0));
                // The set value from the EP frame, fed straight back, gives the same frame.
                Assert.True(CommandConverter.ConvertToEPA(packet, out byte[] again, 1));
                Assert.StartsWith(epText, Parse(again).PayloadData);
            }
        }

        [Fact]
        public void Mic1_gain_get_asks_end_point_1_and_its_answer_reads_back_as_Mic1()
        {
            var gr = new CGreenRiver { BasicMicrophoneCount = 6 };
            gr.GRDevice.DeviceID = 1;
            // As the program asks for a value (015 SPacketHelpers): Mic1, the device's microphone
            // 0, its gain.
            C1Packet.SPacket get = global::GRHandler.Helpers.SPacketHelpers.CreateGetValueSPacket(gr.GetBasicMicrophone(0).LocationID, CChannel.Gain_PropertyID);

            Assert.True(CommandConverter.ConvertToEPA(get, out byte[] frame, 1));

            CommPacketStructure parsed = Parse(frame);
            Assert.Equal((byte)global::GardeLor.Constants.EPayloadType.EPCmd, parsed.CommandType);
            var ep = new global::GardeLor.CEPCmd();
            ep.SetEPACommandPayload(parsed.PayloadData);
            // End point type 1 (a channel), end point 1, as the set path and the CSV number Mic1.
            Assert.Equal(1m, ep.EP.EP_EPT);
            Assert.Equal(1m, ep.EP.EP_EPN);
            // The device answers in the same end point with the value.
            ep.EP.EP_PV = 4.5m;
            string payload = string.Empty;
            ep.GetEPACommandPayload(ref payload);
            var reply = new CommPacketStructure { CommandType = parsed.CommandType, PacketType = (byte)global::GardeLor.Constants.EPacketType.CMD, Status = 1, PayloadData = payload };
            Assert.True(CommandConverter.ConvertFromEpa(1, 1, reply.GetDataStream(), out C1Packet.SPacket packet));
            var value = new CSetValue();
            Assert.True(value.SetPacketData(packet));
            Assert.Equal(gr.GetBasicMicrophone(0).LocationID.IDNode.Last().Type, value.LocationID.IDNode.Last().Type);
            Assert.Equal(gr.GetBasicMicrophone(0).LocationID.IDNode.Last().ObjectID, value.LocationID.IDNode.Last().ObjectID);
            Assert.Equal(CChannel.Gain_PropertyID, value.PropertyID);
            Assert.Equal(4.5f, System.BitConverter.ToSingle(value.ValueArray, 0));
        }

        [Fact]
        public void Device_id_request_goes_out_as_a_box_read_and_its_reply_sets_the_device_id()
        {
            // GRHandler's request after connect: the device id of a fresh GreenRiver model.
            var gr = new CGreenRiver();
            var request = new CGetValue { LocationID = gr.GRDevice.LocationID, PropertyID = CGRDevice.DeviceID_PropertyID };

            Assert.True(CommandConverter.ConvertToEPA(request.GetPacketData(), out byte[] frame, 1));

            CommPacketStructure parsed = Parse(frame);
            Assert.Equal((byte)global::GardeLor.Constants.EPayloadType.BOXCmd, parsed.CommandType);
            var box = new global::GardeLor.CBOXCmd();
            box.SetEPACommandPayload(parsed.PayloadData);
            Assert.Equal(2m, box.BOX.BOX_BN);
            Assert.Equal(5m, box.BOX.BOX_PN);
            // The device answers in the same block: a set value on the device, as GRHandler reads it.
            box.BOX.BOX_MSG = "7";
            box.BOX.BOX_MSGL = 2;
            string payload = string.Empty;
            box.GetEPACommandPayload(ref payload);
            var reply = new CommPacketStructure { CommandType = parsed.CommandType, PacketType = (byte)global::GardeLor.Constants.EPacketType.CMD, Status = 1, PayloadData = payload };
            Assert.True(CommandConverter.ConvertFromEpa(1, 1, reply.GetDataStream(), out C1Packet.SPacket packet));
            var value = new CSetValue();
            Assert.True(value.SetPacketData(packet));
            Assert.True(gr.GRDevice.LocationID.Equals(value.LocationID));
            Assert.Equal(CGRDevice.DeviceID_PropertyID, value.PropertyID);
            Assert.Equal(7, System.Convert.ToInt32(C1Packet.BytesToObject(value.PropertyTypeID, value.ValueArray)));
        }

        [Fact]
        public void Level_query_answer_for_one_meter_reads_back_its_type_and_value()
        {
            // The device answers a level query for box 1, microphone 2: one meter, type 1, at -20.
            var query = new global::GardeLor.CLEVELQUERYCmd();
            query.LEVELQUERY.LEVELQUERY_NLQ = 1;
            query.LEVELQUERY.LEVELQUERY_BXN = 1;
            query.LEVELQUERY.LEVELQUERY_EPT = 1;
            query.LEVELQUERY.LEVELQUERY_EPN = 2;
            query.LEVELQUERY.LEVELQUERY_MT = 1;
            query.LEVELQUERY.LEVELQUERY_MV = -20;
            string payload = string.Empty;
            query.GetEPACommandPayload(ref payload);
            var reply = new CommPacketStructure { CommandType = (byte)global::GardeLor.Constants.EPayloadType.LEVELQUERYCmd, PacketType = (byte)global::GardeLor.Constants.EPacketType.CMD, Status = 1, PayloadData = payload };

            Assert.True(CommandConverter.ConvertFromEpa(1, 1, reply.GetDataStream(), out C1Packet.SPacket packet));
            var meters = new CMeterCmd();
            Assert.True(meters.SetPacketData(packet));
            Assert.Equal(1, meters.Count);
            Assert.Equal(1, meters.Meter[0].MeterType);
            Assert.Equal(-20m, meters.Meter[0].Gain);
        }

        [Fact]
        public void Macro_delay_of_7_5_seconds_comes_back_from_its_WAIT_frame()
        {
            var delay = new CMacroDelay { DelayTime = 7.5m };

            Assert.True(CommandConverter.ConvertToEPA(delay.GetPacketData(), out byte[] frame, 1));
            Assert.True(CommandConverter.ConvertFromEpa(1, 1, frame, out C1Packet.SPacket packet));

            var back = new CMacroDelay();
            Assert.True(back.SetPacketData(packet));
            Assert.Equal(7.5m, back.DelayTime);
        }

        [Fact]
        public void BCEP_and_EPR_answers_for_an_output_mute_read_the_property_by_end_point_type()
        {
            var gr = new CGreenRiver { OutputGRCount = 6 };
            gr.GRDevice.DeviceID = 1;
            // Output 1 of box 1 (end point type 7, number 2), level block 1, parameter 2 (mute), on.
            var bcep = new global::GardeLor.CBCEPCmd();
            bcep.BCEP.BCEP_BXN = 1;
            bcep.BCEP.BCEP_EPT = 7;
            bcep.BCEP.BCEP_EPN = 2;
            bcep.BCEP.BCEP_BN = 1;
            bcep.BCEP.BCEP_PN = 2;
            bcep.BCEP.BCEP_PV = 1;
            var epr = new global::GardeLor.CEPRCmd();
            epr.EPR.EPR_EPT = 7;
            epr.EPR.EPR_EPN = 2;
            epr.EPR.EPR_BN = 1;
            epr.EPR.EPR_PN = 2;
            epr.EPR.EPR_PV = 1;
            string bcepPayload = string.Empty, eprPayload = string.Empty;
            bcep.GetEPACommandPayload(ref bcepPayload);
            epr.GetEPACommandPayload(ref eprPayload);
            foreach (var (type, payload) in new[] { (global::GardeLor.Constants.EPayloadType.BCEPCmd, bcepPayload), (global::GardeLor.Constants.EPayloadType.EPRCmd, eprPayload) })
            {
                var reply = new CommPacketStructure { CommandType = (byte)type, PacketType = (byte)global::GardeLor.Constants.EPacketType.CMD, Status = 1, PayloadData = payload };
                Assert.True(CommandConverter.ConvertFromEpa(1, 1, reply.GetDataStream(), out C1Packet.SPacket packet));
                var value = new CSetValue();
                Assert.True(value.SetPacketData(packet));
                Assert.Equal(gr.GetOutputGR(1).LocationID.IDNode.Last().Type, value.LocationID.IDNode.Last().Type);
                Assert.Equal(gr.GetOutputGR(1).LocationID.IDNode.Last().ObjectID, value.LocationID.IDNode.Last().ObjectID);
                Assert.Equal(CChannel.Mute_PropertyID, value.PropertyID);
            }
        }

        // EP filter answers on channel 3's first filter block, as ObveBexCommon's EP writers lay
        // them out: filter type (7 horn, 11 notch, 6 PEQ), then its values, then enable.
        [Theory]
        [InlineData("7 1000 1")]
        [InlineData("11 1000 0.5 1")]
        [InlineData("6 1000 -3 0.5 1")]
        public void Horn_notch_and_PEQ_answers_in_EP_frames_read_the_values_after_the_filter_type(string message)
        {
            var ep = new global::GardeLor.CEPCmd();
            ep.EP.EP_EPT = 1;
            ep.EP.EP_EPN = 3;
            ep.EP.EP_BN = 7;
            ep.EP.EP_PN = (decimal)global::GardeLor.Constants.PatchPropertyEnums.PATCH_PROP_PREAMPTYPELABEL;
            ep.EP.EP_MSG = message;
            ep.EP.EP_MSGL = message.Length + 1;
            string payload = string.Empty;
            ep.GetEPACommandPayload(ref payload);
            var reply = new CommPacketStructure { CommandType = (byte)global::GardeLor.Constants.EPayloadType.EPCmd, PacketType = (byte)global::GardeLor.Constants.EPacketType.CMD, Status = 1, PayloadData = payload };

            Assert.True(CommandConverter.ConvertFromEpa(1, 1, reply.GetDataStream(), out C1Packet.SPacket packet));
            decimal frequency, bandwidth = 0.5m, gain = -3m;
            switch (message.Split(' ')[0])
            {
                case "7":
                    var horn = new CHornFilterCmd();
                    Assert.True(horn.SetPacketData(packet));
                    frequency = horn.Frequency;
                    break;
                case "11":
                    var notch = new CNotchFilterCmd();
                    Assert.True(notch.SetPacketData(packet));
                    (frequency, bandwidth) = (notch.Frequency, notch.Bandwidth);
                    break;
                default:
                    var peq = new CPeqFilterCmd();
                    Assert.True(peq.SetPacketData(packet));
                    (frequency, gain, bandwidth) = (peq.Frequency, peq.FilterGain, peq.Bandwidth);
                    break;
            }
            Assert.Equal(1000m, frequency);
            Assert.Equal(0.5m, bandwidth);
            Assert.Equal(-3m, gain);
        }
    }
}
