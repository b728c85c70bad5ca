using System;
using Common.Helpers;
using IxteLix;
using Xunit;

namespace Tests.Common
{
    public class DecoderTests
    {
        [Fact]
        public void DecodesASetValuePacketByItsPayloadType()
        {
            CSetValue sent = new CSetValue();
            sent.PropertyID = 42;
            sent.ValueArray = new byte[] { 7 };
            sent.ValueArrayLength = 1;

            Tuple<global::IxteLix.Constants.EPayloadType, object> decoded = Decoder.CommandDecoder(sent.GetPacketData());

            Assert.Equal(global::IxteLix.Constants.EPayloadType.SetValue, decoded.Item1);
            Assert.Equal(42u, ((CSetValue)decoded.Item2).PropertyID);
        }

        [Fact]
        public void UnknownPayloadTypeDecodesToNull()
        {
            global::RmrProtocol.C1Packet.SPacket packet = new CSetValue().GetPacketData();
            packet.Payload.Header.PayloadType = 0x7FFF;

            Assert.Null(Decoder.CommandDecoder(packet));
        }

        [Fact]
        public void EmptyCommandEnvelopeDecodesToNull()
        {
            Assert.Null(Decoder.CommandDecoder(new CCommand()));
        }
    }
}
