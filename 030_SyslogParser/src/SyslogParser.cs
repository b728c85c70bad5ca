using System;
using System.Globalization;
using Antlr4.Runtime;
using Syslog.Parser;

namespace Syslog
{
    /// <summary>
    /// Reads one syslog line into a SyslogMessage through the rfc5426 grammar.
    /// </summary>
    public class SyslogParser
    {
        /// <summary>
        /// Parse a line into a message
        /// </summary>
        /// <param name="line">one line of a log file</param>
        /// <returns>the message, or null when the grammar does not take the whole line</returns>
        public SyslogMessage Parse(string line)
        {
            var lexerErrors = new LexerErrorCounter();
            var lexer = new rfc5426Lexer(new AntlrInputStream(line));
            lexer.AddErrorListener(lexerErrors);
            var tokenStream = new CommonTokenStream(lexer);
            var parser = new rfc5426Parser(tokenStream);

            rfc5426Parser.SyslogmsgContext msg = parser.syslogmsg();

            // The lexer skips characters it cannot read and the rule does not end at EOF, so both
            // are checked besides the parser's own errors.
            if (lexerErrors.Count > 0 || parser.NumberOfSyntaxErrors > 0 || tokenStream.La(1) != TokenConstants.Eof)
            {
                return null;
            }

            rfc5426Parser.HeaderContext header = msg.header();
            int priority = Convert.ToInt32(header.priority().INT().GetText(), CultureInfo.InvariantCulture);

            var message = new SyslogMessage();
            message.Facility = priority / 8;
            message.Severity = priority % 8;
            message.Timestamp = DateTimeOffset.MinValue;
            if (header.msgtimestamp().timestamp() != null)
            {
                message.Timestamp = TimestampReader.ParseTimeStamp(header.msgtimestamp().GetText());
            }
            message.Hostname = header.hostname().GetText();
            message.Message = msg.message() != null ? msg.message().GetText() : string.Empty;
            return message;
        }

        class LexerErrorCounter : IAntlrErrorListener<int>
        {
            public int Count { get; private set; }

            public void SyntaxError(IRecognizer recognizer, int offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
            {
                this.Count++;
            }
        }
    }
}
