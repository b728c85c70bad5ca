using DorbeMex;
using C1Packet = RmrProtocol.C1Packet;
using Xunit;

namespace Tests.DorbeMex
{
    public class ContainerTests
    {
        [Fact]
        public void MicrophoneGoesToItsPayloadAndBackWithEveryBlock()
        {
            CMicrophone mic = new CMicrophone();
            mic.ID = 3;
            mic.MicrophoneAGC.AGC_ENABLE = 1;
            mic.MicrophoneAGC.AGC_TARGET_LEVEL = -10.5f;
            mic.MicrophoneFILTER_2.FILTER_2_GAIN = 4.5f;
            mic.MicrophoneFILTER_32.ID = 9;
            mic.MicrophoneLIMITER.ID = 2;

            Assert.True(mic.GetPayloadData(out C1Packet.SPayload payload));
            CMicrophone copy = new CMicrophone();

            Assert.True(copy.SetPayloadData(payload));
            Assert.Equal(mic, copy);
            Assert.Equal(-10.5f, copy.MicrophoneAGC.AGC_TARGET_LEVEL);
            Assert.Equal(9u, copy.MicrophoneFILTER_32.ID);
        }

        [Fact]
        public void OutputLineConfigLinesStartWithTheLineBlockAndId()
        {
            COutputLine line = new COutputLine();
            line.ID = 2;
            line.OutputLineDELAY.DELAY_VALUE = 12.5f;
            string config = string.Empty;

            line.GetEPAConfigString(ref config);

            Assert.Contains("7,2,68,2,12.5\r\n", config);
            Assert.All(config.Split("\r\n", System.StringSplitOptions.RemoveEmptyEntries), l => Assert.StartsWith("7,2,", l));
        }

        [Theory]
        [InlineData(3u, 6u, "NTP", "BOX,3,6,NTP")]
        [InlineData(10u, 1u, "admin", "BOX,10,1,admin")]
        [InlineData(3u, 6u, "", "BOX,3,6,")]
        public void BoxMacroRowsNameSubBlockParameterAndValue(uint subBlock, uint parameter, string value, string expected)
        {
            CBoxDev box = new CBoxDev();
            box.BoxDevCLOCK.CLOCK_NTP_IP = value;
            box.BoxDevCREDENTIALS.CREDENTIALS_USERNAME = value;
            string row = string.Empty;

            box.GetEPAMacroString("BOX", subBlock, parameter, ref row);

            Assert.Equal(expected, row);
        }
    }
}
