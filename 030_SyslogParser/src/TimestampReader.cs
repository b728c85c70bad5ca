/*
 * Turns a syslog timestamp string into a DateTimeOffset by lexing and parsing it with an
 * ANTLR-generated grammar and walking the tree with a listener. ParseTimeStamp builds the
 * pipeline, and the listener's exit callbacks fill shared date and offset fields as each sub-rule
 * completes. ExitTimestamp fires after its child rules, so it combines whatever those callbacks
 * stored. Blank, unparsable or out-of-range input yields DateTimeOffset.MinValue.
 */
using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using System.Text;
using System.IO;
using System.Linq;
using IToken = Antlr4.Runtime.IToken;
using System.Globalization;

namespace Syslog.Parser
{
    public static class TimestampReader
    {

      
        /// <summary>
        /// Parse a given time string into a datetimeoffset
        /// </summary>
        /// <param name="timeString">time string in timestamp format</param>
        public static DateTimeOffset ParseTimeStamp(string timeString)
        {
            // MinValue is the failure result, so it stays in place when a caught exception stops
            // the walk before a value is assigned.
            DateTimeOffset parsedTimestamp = DateTimeOffset.MinValue;

            if (string.IsNullOrWhiteSpace(timeString))
            {
                return DateTimeOffset.MinValue;
            }

            try
            {
                // The string is encoded as UTF-8 bytes and read back through a stream so the lexer
                // sees exactly the characters passed in.
                AntlrInputStream inputStream = new AntlrInputStream(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(timeString)));
                rfc3339Lexer lexer = new rfc3339Lexer(inputStream);
                CommonTokenStream tokenStream = new CommonTokenStream(lexer);
                rfc3339Parser parser = new rfc3339Parser(tokenStream);

                ParseTreeWalker walker = new ParseTreeWalker();
                var listener = new rfc3339Listener();
                // parser.timestamp() parses the whole input first, then the walker replays it as
                // enter and exit events; the listener is populated only after this call returns.
                walker.Walk(listener, parser.timestamp());
                parsedTimestamp = listener.TimeStamp;
            }
            catch (RecognitionException ex)
            {
                // Grammar failures are written to standard error and the method still returns
                // MinValue.
                Console.Error.WriteLine("exception: " + ex);
            }
            catch (Exception ex) when (ex is ArgumentOutOfRangeException || ex is OverflowException)
            {
                // A date or time that does not exist (month 13, hour 25, a number too long for an
                // int) is malformed input too.
            }

            // Blank input, a logged grammar error or a swallowed range error all return MinValue,
            // so callers cannot tell these cases apart from the result.
            return parsedTimestamp;
        }
    }

    /// <summary>
    /// Parse a timestamp table based on rfc3339. 
    /// Expands on the listeners as defined in
    /// http://www.antlr.org/wiki/display/ANTLR4/Parse+Tree+Listeners
    /// </summary>
    class rfc3339Listener : rfc3339BaseListener
    {
        /// <summary>
        /// _date collects the calendar date and then the time of day; _offset and useOffset are set
        /// only when a time-offset rule exits; _timeStamp is the final value built when the
        /// timestamp rule exits.
        /// </summary>
        DateTime _date;
        TimeSpan _offset;
        DateTimeOffset _timeStamp;
        bool useOffset;

        /// <summary>
        /// public constructor
        /// </summary>
        public rfc3339Listener()
        {
        }

        public DateTimeOffset TimeStamp
        {
            get
            {
                return this._timeStamp;
            }
        }

        public override void ExitNewdatetime(rfc3339Parser.NewdatetimeContext context)
        {
        }

        public override void ExitOlddatetime(rfc3339Parser.OlddatetimeContext context)
        {
        }

        public override void ExitFulldate(rfc3339Parser.FulldateContext context)
        {
            // Exactly three INT tokens are needed, or _date is left as it was. With the texts
            // "2003", "10" and "11", _date becomes 11 October 2003 at midnight. Month 13 throws
            // ArgumentOutOfRangeException, which ParseTimeStamp catches.
            if (context.INT().Count == 3)
            {
                var datenumbers = context.INT();
                int year = Convert.ToInt32(datenumbers[0].GetText(), CultureInfo.InvariantCulture);
                int month = Convert.ToInt32(datenumbers[1].GetText(), CultureInfo.InvariantCulture);
                int day = Convert.ToInt32(datenumbers[2].GetText(), CultureInfo.InvariantCulture);

                _date = new DateTime(year, month, day);
            }
        }

        public override void ExitTimestamp(rfc3339Parser.TimestampContext context)
        {
            // With no offset rule, the DateTime has Unspecified kind, so the DateTimeOffset
            // constructor applies the local machine's offset.
            if (useOffset)
            {
                _timeStamp = new DateTimeOffset(_date, _offset);
            }
            else
            {
                _timeStamp = new DateTimeOffset(_date);
            }

            base.ExitTimestamp(context);
        }

        public override void ExitPartialtime(rfc3339Parser.PartialtimeContext context)
        {
            if (!context.hhmmss().IsEmpty)
            {
                var timeNumbers = context.hhmmss().INT();
                int hoursPart = Convert.ToInt32(timeNumbers[0].GetText(), CultureInfo.InvariantCulture);
                int minutesPart = Convert.ToInt32(timeNumbers[1].GetText(), CultureInfo.InvariantCulture);
                int secondsPart = Convert.ToInt32(timeNumbers[2].GetText(), CultureInfo.InvariantCulture);

                // Rebuilding from year, month and day drops any earlier time of day before the
                // parsed hours, minutes and seconds are applied. If no date rule has exited yet,
                // _date is still 1 January of year 1.
                var newDate = new DateTime(this._date.Year, this._date.Month, this._date.Day);
                this._date = new DateTime(newDate.Year, newDate.Month, newDate.Day, hoursPart, minutesPart, secondsPart);
            }

            if (context.timesecfrac() != null && !context.timesecfrac().IsEmpty)
            {
                // The fraction text becomes milliseconds. For example, ".25" converts to 0.25 and
                // adds 250 ms.
                double secondsFraction = Convert.ToDouble(context.timesecfrac().GetText(), CultureInfo.InvariantCulture) * 1000;
                _date = _date.AddMilliseconds(secondsFraction);
            }
        }

        public override void ExitTimeOffset(rfc3339Parser.TimeOffsetContext context)
        {
            // A Z offset sets useOffset but leaves _offset at its default of zero, so the result
            // is UTC.
            if (context.ZEE() != null)
            {
                useOffset = true;
                return;
            }

            useOffset = true;

            int hoursPart = 0;
            int minutesPart = 0;

            if (!context.timeNumOffset().IsEmpty)
            {
                var timeNumbers = context.timeNumOffset().INT();
                hoursPart = Convert.ToInt32(timeNumbers[0].GetText(), CultureInfo.InvariantCulture);
                minutesPart = Convert.ToInt32(timeNumbers[1].GetText(), CultureInfo.InvariantCulture);

                // The sign applies to both parts. For example, "-05:30" gives TimeSpan(-5, -30,
                // 0), which is minus five and a half hours.
                if (context.timeNumOffset().HYPHEN() != null)
                {
                    hoursPart = -hoursPart;
                    minutesPart = -minutesPart;
                }
            }

            // TimeSpan.Zero results when no digits follow, but useOffset is still true.
            _offset = new TimeSpan(hoursPart, minutesPart, 0);
        }

        public override void ExitPartialdate(rfc3339Parser.PartialdateContext context)
        {
            // In this short date form, the month falls back to January and the day to today's day.
            // The year is always the current year, since this rule reads none. "Oct 11" becomes 11
            // October of this year.
            int month = 1;
            int day = DateTime.Now.Day;
            int year = DateTime.Now.Year;

            if (context.MONTHS() != null)
            {
                month = this.NameToMonthNumber(context.MONTHS().GetText());
            }

            if (context.datedigits() != null)
            {
                day = Convert.ToInt32(context.datedigits().GetText());
            }

            this._date = new DateTime(year, month, day);
        }

        public override void ExitHhmmss(rfc3339Parser.HhmmssContext context)
        {
            // Can probably only get to this rule from a Partialtime which is handled in its own rule
            var timeNumbers = context.INT();
            // This rule exits before its parent partial-time rule, and it applies the same rebuild
            // of _date with the parsed time.
            int hoursPart = Convert.ToInt32(timeNumbers[0].GetText(), CultureInfo.InvariantCulture);
            int minutesPart = Convert.ToInt32(timeNumbers[1].GetText(), CultureInfo.InvariantCulture);
            int secondsPart = Convert.ToInt32(timeNumbers[2].GetText(), CultureInfo.InvariantCulture);

            // Safe assumption that its only the time we're missing
            var newDate = new DateTime(this._date.Year, this._date.Month, this._date.Day);
            this._date = new DateTime(newDate.Year, newDate.Month, newDate.Day, hoursPart, minutesPart, secondsPart);
        }
         
        int NameToMonthNumber(string name)
        {
            int month = 1;

            // Matching is exact and case-sensitive on three-letter English abbreviations. Any
            // other name leaves month at 1.
            switch (name)
            {
                case "Jan": month = 1;
                    break;
                case "Feb": month = 2;
                    break;
                case "Mar": month = 3;
                    break;
                case "Apr": month = 4;
                    break;
                case "May": month = 5;
                    break;
                case "Jun": month = 6;
                    break;
                case "Jul": month = 7;
                    break;
                case "Aug": month = 8;
                    break;
                case "Sep": month = 9;
                    break;
                case "Oct": month = 10;
                    break;
                case "Nov": month = 11;
                    break;
                case "Dec": month = 12;
                    break;

            }

            return month;
        }
    }
}
