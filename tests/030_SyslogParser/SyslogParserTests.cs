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
        public void ParseGivesNullForALineTheGrammarDoesNotTake()
        {
            Assert.Null(new SyslogParser().Parse("kernel: eth0 link up"));
        }
    }
}
