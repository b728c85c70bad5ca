using System;
using Syslog;
using Xunit;

namespace Tests.Syslog.Parser
{
    public class SyslogParserTests
    {
        [Fact]
        public void ParseReadsPriorityTimestampHostAndText()
        {
            SyslogMessage message = new SyslogParser().Parse("<165>1 2003-10-11T22:14:15-07:00 mymachine.example evntslog - - [origin ip=\"192.0.2.1\"] an application event log entry");

            Assert.Equal(20, message.Facility);
            Assert.Equal(5, message.Severity);
            Assert.Equal(new DateTimeOffset(2003, 10, 11, 22, 14, 15, TimeSpan.FromHours(-7)), message.Timestamp);
            Assert.Equal("mymachine.example", message.Hostname);
            Assert.Equal("an application event log entry", message.Message);
        }

        [Fact]
        public void ParseReadsCapitalsFractionalSecondsAndBsdTimestamps()
        {
            var parser = new SyslogParser();

            SyslogMessage rfc = parser.Parse("<34>1 2003-10-11T22:14:15.003Z Mymachine.Example.com Su - - - Failed for Lonvick on /dev/pts/8");
            Assert.NotNull(rfc);
            Assert.Equal(new DateTimeOffset(2003, 10, 11, 22, 14, 15, 3, TimeSpan.Zero), rfc.Timestamp);
            Assert.Equal("Mymachine.Example.com", rfc.Hostname);
            Assert.Equal("Failed for Lonvick on /dev/pts/8", rfc.Message);

            SyslogMessage bsd = parser.Parse("<13>1 Oct  1 22:14:15 10.0.0.2 App 12 - - Link Up");
            Assert.NotNull(bsd);
            Assert.Equal("10.0.0.2", bsd.Hostname);
            Assert.Equal("Link Up", bsd.Message);
        }

        [Theory]
        [InlineData("<34>1 2003-13-11T22:14:15Z host app - - - Some text")]
        [InlineData("<34>1 2003-10-11T22:14:15+12345678901:00 host app - - - Some text")]
        public void AnImpossibleDateGivesTheMalformedTimestamp(string line)
        {
            SyslogMessage message = new SyslogParser().Parse(line);

            Assert.NotNull(message);
            Assert.Equal(DateTimeOffset.MinValue, message.Timestamp);
        }

        [Fact]
        public void ParseGivesNullForALineTheGrammarDoesNotTake()
        {
            Assert.Null(new SyslogParser().Parse("kernel: eth0 link up"));
        }
    }
}
