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

        // An output filter block with its text field left empty (the default) goes to EPA command
        // text and reads back.
        [Fact]
        public void OutputLineFilterWithEmptyTextRoundTripsThroughEpaText()
        {
            var filter = new COutputLineFILTER_2();
            filter.FILTER_2_FCY = 2000m;
            string text = string.Empty;
            filter.GetEPACommandPayload(ref text);
            var back = new COutputLineFILTER_2();
            back.SetEPACommandPayload(text);
            Assert.Equal(2000m, back.FILTER_2_FCY);
            Assert.Equal(string.Empty, back.FILTER_2_ALL);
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

        // The version-2 blocks whose fields are 4-byte floats: each goes to a binary payload and
        // reads back equal.
        [Theory]
        [InlineData("MTX")]
        [InlineData("EPR")]
        [InlineData("FACTORYDEFAULT")]
        [InlineData("GP")]
        [InlineData("MCCF")]
        [InlineData("MicrophoneFILTER_3")]
        public void FloatBlockRoundTripsThroughPayload(string name)
        {
            C1Packet.SPayload payload;
            object sent, back;
            bool read;
            switch (name)
            {
                case "MTX":
                    var mtx = new CMTX { MTX_EPTI = 1, MTX_EPNI = 3, MTX_EPTO = 7, MTX_EPNO = 2, MTX_CPAV = -3, MTX_MSG = "a" };
                    Assert.True(mtx.GetPayloadData(out payload));
                    var mtxBack = new CMTX();
                    read = mtxBack.SetPayloadData(payload);
                    sent = mtx; back = mtxBack;
                    break;
                case "EPR":
                    var epr = new CEPR { EPR_EPT = 1, EPR_EPN = 2, EPR_BN = 1, EPR_PN = 1, EPR_PV = -6, EPR_MSG = "x" };
                    Assert.True(epr.GetPayloadData(out payload));
                    var eprBack = new CEPR();
                    read = eprBack.SetPayloadData(payload);
                    sent = epr; back = eprBack;
                    break;
                case "FACTORYDEFAULT":
                    var factory = new CFACTORYDEFAULT { FACTORYDEFAULT_BXN = 4, FACTORYDEFAULT_MSG = "x" };
                    Assert.True(factory.GetPayloadData(out payload));
                    var factoryBack = new CFACTORYDEFAULT();
                    read = factoryBack.SetPayloadData(payload);
                    sent = factory; back = factoryBack;
                    break;
                case "GP":
                    var gp = new CGP { GP_EN = 1, GP_MSG = "x" };
                    Assert.True(gp.GetPayloadData(out payload));
                    var gpBack = new CGP();
                    read = gpBack.SetPayloadData(payload);
                    sent = gp; back = gpBack;
                    break;
                case "MCCF":
                    var mccf = new CMCCF { MCCF_MSG = "cfg" };
                    Assert.True(mccf.GetPayloadData(out payload));
                    var mccfBack = new CMCCF();
                    read = mccfBack.SetPayloadData(payload);
                    sent = mccf; back = mccfBack;
                    break;
                default:
                    var filter = new CMicrophoneFILTER_3 { FILTER_3_TYPE = 1, FILTER_3_FCY = 1000, FILTER_3_GAIN = -3, FILTER_3_BW = 1, FILTER_3_BYPASS = 1 };
                    Assert.True(filter.GetPayloadData(out payload));
                    var filterBack = new CMicrophoneFILTER_3();
                    read = filterBack.SetPayloadData(payload);
                    sent = filter; back = filterBack;
                    break;
            }

            Assert.True(read);
            Assert.Equal(sent, back);
            Assert.NotEqual(System.Activator.CreateInstance(sent.GetType()), back);
        }

        // Text shorter than its fixed EPA width (the box's 64-character SMTP group and routing, an
        // output filter's 3-character ALL) goes to EPA command text and reads back the same.
        [Fact]
        public void ShortFixedWidthTextRoundTripsThroughEpaText()
        {
            var smtp = new CBoxDevSMTP { SMTP_EMAIL_GROUP = "ops", SMTP_EMAIL_ROUTING = "desk", SMTP_ENABLE = 1 };
            string text = string.Empty;
            smtp.GetEPACommandPayload(ref text);
            var smtpBack = new CBoxDevSMTP();
            smtpBack.SetEPACommandPayload(text);
            Assert.Equal(smtp, smtpBack);

            var filter = new COutputLineFILTER_1 { FILTER_1_TYPE = 1, FILTER_1_ALL = "A" };
            text = string.Empty;
            filter.GetEPACommandPayload(ref text);
            var filterBack = new COutputLineFILTER_1();
            filterBack.SetEPACommandPayload(text);
            Assert.Equal(filter, filterBack);
        }

        // The box's redundant port addresses, shorter than their 20-character EPA slices, go to
        // EPA command text and read back the same.
        [Fact]
        public void ShortRedundantPortAddressesRoundTripThroughEpaText()
        {
            var port = new CBoxDevREDUNDANT_ETHERNET_PORT { REDUNDANT_ETHERNET_PORT_DHCP_ENABLE = 0, REDUNDANT_ETHERNET_PORT_STATIC_IP = "192.168.1.20", REDUNDANT_ETHERNET_PORT_SUBNET_MASK = "255.255.255.0", REDUNDANT_ETHERNET_PORT_GATEWAY_IP = "192.168.1.1" };
            string text = string.Empty;
            port.GetEPACommandPayload(ref text);
            var back = new CBoxDevREDUNDANT_ETHERNET_PORT();
            back.SetEPACommandPayload(text);
            Assert.Equal(port, back);
        }

        // The box's response mask, shorter than its 17-character EPA width (the default is empty),
        // goes to EPA command text and reads back the same.
        [Fact]
        public void ShortResponseMaskRoundTripsThroughEpaText()
        {
            var response = new CBoxDevRESPONSE { RESPONSE_MASK = "AB" };
            string text = string.Empty;
            response.GetEPACommandPayload(ref text);
            var back = new CBoxDevRESPONSE();
            back.SetEPACommandPayload(text);
            Assert.Equal(response, back);
        }
    }
}
