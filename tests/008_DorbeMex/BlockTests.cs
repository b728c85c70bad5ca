using DorbeMex;
using C1Packet = RmrProtocol.C1Packet;
using Xunit;

namespace Tests.DorbeMex
{
    public class BlockTests
    {
        private static CMicrophoneFILTER_2 Filter()
        {
            CMicrophoneFILTER_2 filter = new CMicrophoneFILTER_2();
            filter.ID = 7;
            filter.FILTER_2_TYPE = 3;
            filter.FILTER_2_FCY = 1000;
            filter.FILTER_2_GAIN = -6.5f;
            filter.FILTER_2_BW = 2;
            filter.FILTER_2_BYPASS = 1;
            filter.FILTER_2_ALL = "001";
            return filter;
        }

        [Fact]
        public void FilterGoesToItsPayloadAndBack()
        {
            CMicrophoneFILTER_2 filter = Filter();

            Assert.True(filter.GetPayloadData(out C1Packet.SPayload payload));
            Assert.Equal((ushort)Constants.EDataType.MicrophoneFILTER_2, payload.Header.PayloadType);
            byte[] bytes = C1Packet.PayloadToByteArray(payload);
            uint index = 0;
            CMicrophoneFILTER_2 copy = new CMicrophoneFILTER_2();

            Assert.True(copy.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index)));
            Assert.Equal(filter, copy);
        }

        [Fact]
        public void FilterGoesToItsEpaTextAndBack()
        {
            CMicrophoneFILTER_2 filter = Filter();
            string text = string.Empty;

            filter.GetEPACommandPayload(ref text);
            CMicrophoneFILTER_2 copy = new CMicrophoneFILTER_2();
            copy.ID = filter.ID;
            copy.SetEPACommandPayload(text);

            Assert.Equal(filter, copy);
        }

        [Fact]
        public void FilterConfigLinesCarryItsBlockAndParameterNumbers()
        {
            CMicrophoneFILTER_2 filter = Filter();
            string config = string.Empty;

            filter.GetEPAConfigString(ref config);

            Assert.StartsWith("8,7,8,1,3\r\n8,7,8,2,1000\r\n8,7,8,3,-6.5\r\n", config);
        }

        [Fact]
        public void PayloadOfAnotherTypeIsRefused()
        {
            CMicrophoneFILTER_2 filter = Filter();
            filter.GetPayloadData(out C1Packet.SPayload payload);
            payload.Header.PayloadType = (ushort)Constants.EDataType.MicrophoneFILTER_3;

            Assert.False(new CMicrophoneFILTER_2().SetPayloadData(payload));
        }
    }
}
