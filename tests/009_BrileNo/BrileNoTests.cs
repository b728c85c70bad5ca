using BrileNo;
using Xunit;
using C1Packet = RmrProtocol.C1Packet;

namespace Tests.BrileNo
{
    public class BrileNoTests
    {
        // A version-2 block: a gain past its range is clamped, the block goes to a binary payload
        // and back, and to EPA command text and back.
        [Fact]
        public void OutputLineLevelRoundTripsThroughPayloadAndEpaText()
        {
            var level = new COutputLineLEVEL();
            level.LEVEL_GAIN = 25m;
            level.LEVEL_MUTE = 1;
            level.ID = 3;
            Assert.Equal(20m, level.LEVEL_GAIN);

            // A gain inside the range but off the 0.5 step is refused: the old value stays.
            level.LEVEL_GAIN = 1.3m;
            Assert.Equal(20m, level.LEVEL_GAIN);

            C1Packet.SPayload payload;
            Assert.True(level.GetPayloadData(out payload));
            Assert.Equal((ushort)Constants.EDataType.OutputLineLEVEL, payload.Header.PayloadType);
            var fromPayload = new COutputLineLEVEL();
            Assert.True(fromPayload.SetPayloadData(payload));
            Assert.Equal(level, fromPayload);

            string text = string.Empty;
            level.GetEPACommandPayload(ref text);
            var fromText = new COutputLineLEVEL();
            fromText.SetEPACommandPayload(text);
            Assert.Equal(20m, fromText.LEVEL_GAIN);
            Assert.Equal(1, fromText.LEVEL_MUTE);
        }

        // Command packets carry version 2's numbers: RESET is packet type 12 around block 151,
        // WAIT (modelled on version 1, where it was 153) is block 157.
        [Theory]
        [InlineData("RESET", 12, 151)]
        [InlineData("WAIT", 18, 157)]
        public void CommandPacketsCarryVersion2TypesAndRoundTrip(string name, int packetType, int blockType)
        {
            C1Packet.SPacket packet;
            bool restored;
            if (name == "RESET")
            {
                var cmd = new CRESETCmd();
                cmd.RESET.RESET_BXN = 4m;
                cmd.RESET.RESET_MSG = "now";
                packet = cmd.GetPacketData();
                var back = new CRESETCmd();
                restored = back.SetPacketData(packet) && back.Equals(cmd);
            }
            else
            {
                var cmd = new CWAITCmd();
                cmd.WAIT.WAIT_DLY = 250m;
                packet = cmd.GetPacketData();
                var back = new CWAITCmd();
                restored = back.SetPacketData(packet) && back.WAIT.WAIT_DLY == 250m;
            }

            Assert.Equal(packetType, packet.Payload.Header.PayloadType);
            uint index = 0;
            Assert.Equal(blockType, C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index).Header.PayloadType);
            Assert.True(restored);
        }

        // The box aggregate carries version 2's four extra sub-blocks, the locate button last.
        [Fact]
        public void BoxDevPayloadCarriesLocateButton()
        {
            var box = new CBoxDev();
            box.BoxDevLOCATE_BUTTON.LOCATE_BUTTON_BLINKS = 7;
            box.BoxDevLOCATE_BUTTON.LOCATE_BUTTON_HOLD_TIME = 9;

            C1Packet.SPayload payload;
            Assert.True(box.GetPayloadData(out payload));
            var back = new CBoxDev();
            Assert.True(back.SetPayloadData(payload));
            Assert.Equal(7, back.BoxDevLOCATE_BUTTON.LOCATE_BUTTON_BLINKS);
            Assert.Equal(5, back.BoxDevLOCATE_BUTTON.LOCATE_BUTTON_HOLD_TIME);
        }
    }
}
