using System.Globalization;
using System.Threading;
using DorbeMex;
using ObveBex;
using Xunit;
using C1Packet = RmrProtocol.C1Packet;
using CGetValue = RmrProtocol.CGetValue;
using CIDNode = RmrProtocol.CIDNode;
using CLocationID = RmrProtocol.CLocationID;
using EObjects = RmrProtocol.Constants.EObjects;
using EpaConstants = DorbeMex.Constants;

namespace Tests.DorbeMex
{
    public class MendsH5Tests
    {
        [Fact]
        public void OutputGainIsWrittenWithAPointUnderADecimalCommaCulture()
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                COutputLineGRAPHICEQ_8 band = new COutputLineGRAPHICEQ_8();
                band.GRAPHICEQ_8_GAIN = -1.5f;
                string config = string.Empty;

                band.GetEPAConfigString("7,1,", ref config);

                Assert.EndsWith("7,1,42,2,-1.5\r\n", config);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Fact]
        public void FilterWithTheConvertersOneCharacterTextGoesToItsEpaTextAndBack()
        {
            // RoomRConverter sets FILTER_n_ALL to "0", shorter than the 3-character field.
            CMicrophoneFILTER_2 filter = new CMicrophoneFILTER_2();
            filter.FILTER_2_ALL = "0";
            string text = string.Empty;

            filter.GetEPACommandPayload(ref text);
            CMicrophoneFILTER_2 copy = new CMicrophoneFILTER_2();
            copy.SetEPACommandPayload(text);

            Assert.Equal(filter, copy);
        }
    }
}
