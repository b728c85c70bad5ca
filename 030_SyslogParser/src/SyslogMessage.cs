using System;

namespace Syslog
{
    /// <summary>
    /// One syslog line as SyslogParser reads it (RFC 5424 fields, see rfc5426.g4).
    /// </summary>
    public class SyslogMessage
    {
        /// <summary>
        /// PRI / 8 (RFC 5424 6.2.1).
        /// </summary>
        public int Facility { get; internal set; }

        /// <summary>
        /// PRI % 8 (RFC 5424 6.2.1).
        /// </summary>
        public int Severity { get; internal set; }

        /// <summary>
        /// DateTimeOffset.MinValue for the nil timestamp ("-").
        /// </summary>
        public DateTimeOffset Timestamp { get; internal set; }

        public string Hostname { get; internal set; }

        public string Message { get; internal set; }
    }
}
