using GardeLor;
using Xunit;

namespace Tests.GardeLor
{
    /// <summary>
    /// The version-3 command classes: the fixed-width text a frame carries, and the packet form
    /// the file converter stores.
    /// </summary>
    public class CommandPayloadTests
    {
        [Fact]
        public void EP_command_text_has_fixed_widths_and_reads_back()
        {
            var cmd = new CEPCmd();
            cmd.EP.EP_EPT = 1;
            cmd.EP.EP_EPN = 12;
            cmd.EP.EP_BN = 301;
            cmd.EP.EP_PN = 5;
            cmd.EP.EP_PV = -12.5m;
            cmd.EP.EP_MSGL = 4;
            cmd.EP.EP_MSG = "Mic1";
            string payload = "stale";

            cmd.GetEPACommandPayload(ref payload);

            // EPT 2, EPN 4, BN 4, PN 2, PV 10 (zeros after the sign), MSGL 4, then the message.
            Assert.Equal("01" + "0012" + "0301" + "05" + "-0000012.5" + "0004" + "Mic1", payload);
            var back = new CEPCmd();
            back.SetEPACommandPayload(payload);
            Assert.Equal(-12.5m, back.EP.EP_PV);
            Assert.Equal(301m, back.EP.EP_BN);
            Assert.Equal("Mic1", back.EP.EP_MSG);
        }

        [Fact]
        public void Filter_command_survives_its_packet_form_and_a_wrong_packet_is_refused()
        {
            var cmd = new CFILTERCmd();
            cmd.FILTER.FILTER_EPT = 7;
            cmd.FILTER.FILTER_EPN = 3;
            cmd.FILTER.FILTER_FN = 2;
            cmd.FILTER.FILTER_MSG = "2 1000 12 0 1";
            cmd.FILTER.ID = 9;

            var copy = new CFILTERCmd();
            Assert.True(copy.SetPacketData(cmd.GetPacketData()));

            Assert.Equal(7m, copy.FILTER.FILTER_EPT);
            Assert.Equal(2m, copy.FILTER.FILTER_FN);
            Assert.Equal("2 1000 12 0 1", copy.FILTER.FILTER_MSG);
            Assert.Equal(9u, copy.FILTER.ID);
            Assert.False(copy.SetPacketData(new CEPCmd().GetPacketData()));
        }
    }
}
