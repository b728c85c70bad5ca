using Slf;

namespace PriveVel
{
    /// <summary>
    /// Reporter that keeps nothing: every error and warning is only written to the debug log, so
    /// the counts, flags and lists below always stay empty whatever was reported.
    /// </summary>
    public class NullErrorReporter : IErrorReporter
    {
        private ILogger _logger;

        public NullErrorReporter()
        {
            _logger = LoggerService.GetLogger();
        }

        /// <summary>
        /// Gets the number of errors.
        /// </summary>
        /// <value>The number of errors.</value>
        public int Count => 0;

        /// <summary>
        /// Gets an Enumerator for all the errors.
        /// </summary>
        /// <value>All the errors.</value>
        public System.Collections.Generic.IEnumerable<string> Errors => new System.Collections.Generic.List<string>();

        /// <summary>
        /// Gets a flag indicating whether there are any errors.
        /// </summary>
        /// <value><c>true</c> if this instance has errors; otherwise, <c>false</c>.</value>
        public bool HasErrors => false;

        /// <summary>
        /// Gets an Enumerator for all the warnings.
        /// </summary>
        /// <value>All the warnings.</value>
        public System.Collections.Generic.IEnumerable<string> Warnings => new System.Collections.Generic.List<string>();

        /// <summary>
        /// Gets a flag indicating whether there are any warnings.
        /// </summary>
        /// <value><c>true</c> if this instance has warnings; otherwise, <c>false</c>.</value>
        public bool HasWarnings => false;

        /// <summary>
        /// Reports the error.
        /// </summary>
        /// <param name="error">Error.</param>
        public void ReportError(string error)
        {
            // Logged at debug level only; nothing is stored, so HasErrors stays false after this
            // call.
            _logger.Debug(error);
        }

        /// <summary>
        /// Reports the error.
        /// </summary>
        /// <param name="format">Format error string.</param>
        /// <param name="arg">Arguments required for the format.</param>
        public void ReportError(string format, params object[] arg)
        {
            // The format and arguments are passed through to the logger unformatted; no error text
            // is kept.
            _logger.Debug(format, arg);
        }

        /// <summary>
        /// Clears the errors.
        /// </summary>
        public void ClearErrors()
        {
        }

        /// <summary>
        /// Reports the warning.
        /// </summary>
        /// <param name="warning">Warning string.</param>
        public void ReportWarning(string warning)
        {
            // Warnings are only logged at debug level and never stored, so HasWarnings stays
            // false.
            _logger.Debug(warning);
        }

        /// <summary>
        /// Reports the warning.
        /// </summary>
        /// <param name="format">Format error string.</param>
        /// <param name="arg">Arguments required for the format.</param>
        public void ReportWarning(string format, params object[] arg)
        {
            _logger.Debug(format, arg);
        }

        /// <summary>
        /// Clears all errors and warnings.
        /// </summary>
        public void ClearAll()
        {
            // Both clears are no-ops here because nothing is ever stored.
            ClearErrors();
            ClearWarnings();
        }

        /// <summary>
        /// Clears the warnings.
        /// </summary>
        public void ClearWarnings()
        {
        }
    }
}
