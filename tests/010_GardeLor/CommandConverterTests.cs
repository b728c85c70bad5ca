using QuaneTia;
using CommPacketStructure = ObveBex.CommPacketStructure;
using Xunit;
using C1Packet = RmrProtocol.C1Packet;
using CGreenRiver = IxteLix.CGreenRiver;
using CPassFilterCmd = IxteLix.CPassFilterCmd;
using EPayloadType = IxteLix.Constants.EPayloadType;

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
    }
}
