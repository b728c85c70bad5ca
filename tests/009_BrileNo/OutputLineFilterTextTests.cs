using BrileNo;
using Xunit;

namespace Tests.BrileNo
{
    public class OutputLineFilterTextTests
    {
        // The EPA text ends with the filter's ALL string as it is; one shorter than its 3
        // characters, as the default empty one, reads back.
        [Theory]
        [InlineData("")]
        [InlineData("ab")]
        public void OutputLineFilter3EpaTextWithShortAllStringReadsBack(string all)
        {
            var filter = new COutputLineFILTER_3();
            filter.FILTER_3_BYPASS = 1;
            filter.FILTER_3_ALL = all;
            string text = string.Empty;
            filter.GetEPACommandPayload(ref text);

            var back = new COutputLineFILTER_3();
            back.SetEPACommandPayload(text);

            Assert.Equal(all, back.FILTER_3_ALL);
            Assert.Equal(1, back.FILTER_3_BYPASS);
        }

        [Fact]
        public void OutputLineFilter4EpaTextWithEmptyAllStringReadsBack()
        {
            var filter = new COutputLineFILTER_4();
            filter.FILTER_4_BYPASS = 1;
            string text = string.Empty;
            filter.GetEPACommandPayload(ref text);

            var back = new COutputLineFILTER_4();
            back.SetEPACommandPayload(text);

            Assert.Equal(string.Empty, back.FILTER_4_ALL);
            Assert.Equal(1, back.FILTER_4_BYPASS);
        }
    }
}
