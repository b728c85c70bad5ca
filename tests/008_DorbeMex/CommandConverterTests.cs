using ObveBex;
using Xunit;
using C1Packet = RmrProtocol.C1Packet;
using CDiscovery = RmrProtocol.CDiscovery;
using CMacroDelay = RmrProtocol.CMacroDelay;
using CMeterCmd = RmrProtocol.CMeterCmd;
using CSetValue = RmrProtocol.CSetValue;
using CEPCmd = DorbeMex.CEPCmd;
using CLEVELQUERYCmd = DorbeMex.CLEVELQUERYCmd;
using EObjects = RmrProtocol.Constants.EObjects;
using EpaConstants = DorbeMex.Constants;

namespace Tests.DorbeMex
{
    public class CommandConverterTests
    {
        [Fact]
        public void MacroDelayGoesToAnEpaWaitFrameAndBack()
        {
            CMacroDelay delay = new CMacroDelay();
            delay.DelayTime = 250;

            Assert.True(CommandConverter.ConvertToEPA(delay.GetPacketData(), out byte[] frame));
            CommPacketStructure parsed = new CommPacketStructure();
            Assert.True(parsed.SetDataFromStream(frame));
            Assert.Equal((byte)EpaConstants.EPayloadType.WAITCmd, parsed.CommandType);

            Assert.True(CommandConverter.ConvertFromEpa((byte)global::RmrProtocol.Constants.EDevices.GreenRiver256, 1, frame, out C1Packet.SPacket packet));
            CMacroDelay back = new CMacroDelay();
            Assert.True(back.SetPacketData(packet));
            Assert.Equal(250, back.DelayTime);
        }

        [Fact]
        public void DiscoveryGoesToAnEpaFrameAndBackWithItsPort()
        {
            CDiscovery discovery = new CDiscovery();
            discovery.VTable.AuthenticationPort = 4000;

            Assert.True(CommandConverter.ConvertToEPA(discovery.GetPacketData(), out byte[] frame));
            Assert.True(CommandConverter.ConvertFromEpa(0, 1, frame, out C1Packet.SPacket packet));
            CDiscovery back = new CDiscovery();
            Assert.True(back.SetPacketData(packet));
            Assert.Equal(4000, back.VTable.AuthenticationPort);
        }

        [Fact]
        public void EndPointFrameForAMicrophoneAgcSetsThatAgcsValue()
        {
            // End point 1 (microphone) number 2, block 4 (AGC), parameter 1.
            CEPCmd command = new CEPCmd();
            command.EP.EP_EPT = 1;
            command.EP.EP_EPN = 2;
            command.EP.EP_BN = 4;
            command.EP.EP_PN = 1;
            command.EP.EP_PV = 3;
            string text = string.Empty;
            command.GetEPACommandPayload(ref text);
            CommPacketStructure frame = new CommPacketStructure();
            frame.CommandType = (byte)EpaConstants.EPayloadType.EPCmd;
            frame.Status = 1;
            frame.PayloadData = text;

            Assert.True(CommandConverter.ConvertFromEpa((byte)global::RmrProtocol.Constants.EDevices.GreenRiver256, 1, frame.GetDataStream(), out C1Packet.SPacket packet));
            CSetValue set = new CSetValue();
            Assert.True(set.SetPacketData(packet));
            int last = set.LocationID.Count - 1;
            Assert.Equal((ushort)EObjects.AutomaticGainControl, set.LocationID.IDNode[last].Type);
            Assert.Equal((ushort)EObjects.BasicMicrophone, set.LocationID.IDNode[last - 1].Type);
            Assert.Equal(1u, set.LocationID.IDNode[last - 1].ObjectID);
            Assert.Equal(65540u, set.PropertyID);
        }

        [Fact]
        public void LevelQueryAnswerForOneMeterReadsBackItsTypeAndValue()
        {
            // The device answers a level query for box 1, microphone 2: one meter, type 1, at -20.
            CLEVELQUERYCmd query = new CLEVELQUERYCmd();
            query.LEVELQUERY.LEVELQUERY_NLQ = 1;
            query.LEVELQUERY.LEVELQUERY_BXN = 1;
            query.LEVELQUERY.LEVELQUERY_EPT = 1;
            query.LEVELQUERY.LEVELQUERY_EPN = 2;
            query.LEVELQUERY.LEVELQUERY_MT = 1;
            query.LEVELQUERY.LEVELQUERY_MV = -20;
            string text = string.Empty;
            query.GetEPACommandPayload(ref text);
            CommPacketStructure frame = new CommPacketStructure();
            frame.CommandType = (byte)EpaConstants.EPayloadType.LEVELQUERYCmd;
            frame.Status = 1;
            frame.PayloadData = text;

            Assert.True(CommandConverter.ConvertFromEpa((byte)global::RmrProtocol.Constants.EDevices.GreenRiver256, 1, frame.GetDataStream(), out C1Packet.SPacket packet));
            CMeterCmd meters = new CMeterCmd();
            Assert.True(meters.SetPacketData(packet));
            Assert.Equal(1, meters.Count);
            Assert.Equal(1, meters.Meter[0].MeterType);
            Assert.Equal(-20f, meters.Meter[0].Gain);
        }

        [Fact]
        public void FrameThatDoesNotParseGivesNoPacket()
        {
            Assert.False(CommandConverter.ConvertFromEpa(0, 1, new byte[] { 1, 2, 3 }, out C1Packet.SPacket packet));
        }
    }
}
