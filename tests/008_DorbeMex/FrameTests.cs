using DorbeMex;
using ObveBex;
using Xunit;

namespace Tests.DorbeMex
{
    public class FrameTests
    {
        [Fact]
        public void EpaFrameCarriesACommandAndItsPayload()
        {
            CEPCmd command = new CEPCmd();
            command.EP.EP_EPT = 1;
            command.EP.EP_EPN = 4;
            command.EP.EP_BN = 1;
            command.EP.EP_PN = 2;
            command.EP.EP_PV = 1;
            string text = string.Empty;
            command.GetEPACommandPayload(ref text);
            CommPacketStructure frame = new CommPacketStructure();
            frame.CommandType = (byte)Constants.EPayloadType.EPCmd;
            frame.PacketType = (byte)Constants.EPacketType.TypeWrite;
            frame.Status = (byte)Constants.EStatus.StatusSuccess;
            frame.PayloadData = text;

            CommPacketStructure received = new CommPacketStructure();
            Assert.True(received.SetDataFromStream(frame.GetDataStream()));
            CEPCmd parsed = new CEPCmd();
            parsed.SetEPACommandPayload(received.PayloadData);

            Assert.Equal((byte)Constants.EPayloadType.EPCmd, received.CommandType);
            Assert.Equal((byte)Constants.EPacketType.TypeWrite, received.PacketType);
            Assert.Equal((byte)Constants.EStatus.StatusSuccess, received.Status);
            Assert.Equal(text + "\0", received.PayloadData);
            Assert.Equal(4f, parsed.EP.EP_EPN);
            Assert.Equal(2f, parsed.EP.EP_PN);
        }

        [Fact]
        public void IncomingFrameWithAShortPayloadIsLoggedWithoutThrowing()
        {
            // An endpoint read-back whose payload is shorter than the decoder's fixed fields, as
            // the locator logs every incoming frame before converting it.
            CommPacketStructure frame = new CommPacketStructure();
            frame.CommandType = (byte)Constants.EPayloadType.EPRCmd;
            frame.PacketType = (byte)Constants.EPacketType.TypeResponse;
            frame.PayloadData = "1";
            CommPacketStructure received = new CommPacketStructure();
            Assert.True(received.SetDataFromStream(frame.GetDataStream()));

            Assert.Equal(string.Empty, received.OutputTranslatedString(true));
        }

        [Fact]
        public void CopiedGpCommandKeepsItsOwnMessage()
        {
            CGPCmd command = new CGPCmd();
            command.GP.GP_MSG = "first";
            CGPCmd copy = new CGPCmd(command);

            copy.GP.GP_MSG = "second";

            Assert.Equal("first", command.GP.GP_MSG);
            Assert.Equal("second", copy.GP.GP_MSG);
        }

        [Fact]
        public void StreamWithoutFrameBytesIsRefused()
        {
            CommPacketStructure frame = new CommPacketStructure();
            frame.PayloadData = "ABC";
            byte[] stream = frame.GetDataStream();
            stream[0] = 0x02;

            Assert.False(new CommPacketStructure().SetDataFromStream(stream));
        }
    }
}
