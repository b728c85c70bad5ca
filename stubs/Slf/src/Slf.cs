// Stand-in for the third-party SLF (Simple Logging Facade) library, which no package registry serves: only the members the parts call; every line goes to System.Diagnostics.Trace.
using System;
using System.Diagnostics;
using System.Globalization;

namespace Slf
{
    /// <summary>
    /// A named logger. Each call writes one line: time, level, logger name and message.
    /// </summary>
    public interface ILogger
    {
        void Debug(string message);
        void Debug(string format, params object[] args);
        void Info(string message);
        void Info(string format, params object[] args);
        void Warn(string message);
        void Warn(string format, params object[] args);
        void Error(string message);
        void Error(string format, params object[] args);
        void Error(Exception exception);
        void Fatal(string message);
    }

    /// <summary>
    /// Hands out loggers; <see cref="GetLogger()"/> gives the unnamed default logger.
    /// </summary>
    public static class LoggerService
    {
        public static ILogger GetLogger()
        {
            return GetLogger(string.Empty);
        }

        public static ILogger GetLogger(string name)
        {
            return new TraceLogger(name ?? string.Empty);
        }
    }

    internal class TraceLogger : ILogger
    {
        private readonly string _name;

        public TraceLogger(string name)
        {
            _name = name;
        }

        public void Debug(string message) { Write("DEBUG", message); }
        public void Debug(string format, params object[] args) { Write("DEBUG", Format(format, args)); }
        public void Info(string message) { Write("INFO", message); }
        public void Info(string format, params object[] args) { Write("INFO", Format(format, args)); }
        public void Warn(string message) { Write("WARN", message); }
        public void Warn(string format, params object[] args) { Write("WARN", Format(format, args)); }
        public void Error(string message) { Write("ERROR", message); }
        public void Error(string format, params object[] args) { Write("ERROR", Format(format, args)); }
        public void Error(Exception exception) { Write("ERROR", exception?.ToString()); }
        public void Fatal(string message) { Write("FATAL", message); }

        private static string Format(string format, object[] args)
        {
            return args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
        }

        private void Write(string level, string message)
        {
            Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}: {3}",
                DateTime.Now, level, _name, message));
        }
    }
}
