using System;
using System.IO;
using System.Text;
using Antlr4.Runtime;
using Syslog.Parser;
using Xunit;

namespace Tests.Syslog.Parser
{
    public class ParserTests
    {
        [Theory]
        [InlineData("2003-10-11T22:14:15.003-07:00", 3, -420)]
        [InlineData("2003-10-11T22:14:15-07:30", 0, -450)]
        [InlineData("2003-10-11T22:14:15Z", 0, 0)]
        public void ParseTimeStampReadsRfc3339WithOffset(string text, int milliseconds, int offsetMinutes)
        {
            DateTimeOffset stamp = TimestampReader.ParseTimeStamp(text);

            Assert.Equal(new DateTimeOffset(2003, 10, 11, 22, 14, 15, milliseconds, TimeSpan.FromMinutes(offsetMinutes)), stamp);
            Assert.Equal(TimeSpan.FromMinutes(offsetMinutes), stamp.Offset);
        }

        [Theory]
        [InlineData("Oct 11 22:14:15", 11)]
        [InlineData("Oct  1 22:14:15", 1)]
        public void ParseTimeStampReadsBsdStyleInTheCurrentYear(string text, int day)
        {
            DateTimeOffset stamp = TimestampReader.ParseTimeStamp(text);

            Assert.Equal(new DateTimeOffset(new DateTime(DateTime.Now.Year, 10, day, 22, 14, 15)), stamp);
        }

        [Theory]
        [InlineData("")]
        [InlineData("not a timestamp")]
        public void ParseTimeStampGivesMinValueForEmptyOrMalformedText(string text)
        {
            Assert.Equal(DateTimeOffset.MinValue, TimestampReader.ParseTimeStamp(text));
        }

        [Fact]
        public void SyslogLineParsesIntoPriorityHostAndMessage()
        {
            const string line = "<165>1 2003-10-11T22:14:15Z mymachine.example evntslog - - [origin ip=\"192.0.2.1\"] an application event log entry";
            var lexer = new rfc5426Lexer(new AntlrInputStream(new MemoryStream(Encoding.UTF8.GetBytes(line))));
            var parser = new rfc5426Parser(new CommonTokenStream(lexer));

            rfc5426Parser.SyslogmsgContext msg = parser.syslogmsg();

            Assert.Equal(0, parser.NumberOfSyntaxErrors);
            Assert.Equal("165", msg.header().priority().INT().GetText());
            Assert.Equal("mymachine.example", msg.header().hostname().GetText());
            Assert.Equal("an application event log entry", msg.message().GetText());
        }
    }
}
