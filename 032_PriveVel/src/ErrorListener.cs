using System.Collections.Generic;
using Antlr4.Runtime;

namespace PriveVel
{
    /// <summary>
    /// Reporter that keeps every error and warning reported to it; added to a parser as an ANTLR
    /// error listener, each syntax error becomes one error.
    /// </summary>
    public class ErrorListener : IErrorReporter, IAntlrErrorListener<IToken>
    {
        private List<string> _errors = new List<string>();
        private List<string> _warnings = new List<string>();

        /// <summary>
        /// Gets the number of errors.
        /// </summary>
        public int Count => _errors.Count;

        public IEnumerable<string> Errors => _errors;

        public bool HasErrors => _errors.Count > 0;

        public IEnumerable<string> Warnings => _warnings;

        public bool HasWarnings => _warnings.Count > 0;

        public void ReportError(string error)
        {
            _errors.Add(error);
        }

        public void ReportError(string format, params object[] arg)
        {
            _errors.Add(Format(format, arg));
        }

        public void ReportWarning(string warning)
        {
            _warnings.Add(warning);
        }

        public void ReportWarning(string format, params object[] arg)
        {
            _warnings.Add(Format(format, arg));
        }

        /// <summary>
        /// Callers pass texts with more placeholders than arguments (InvalidCommand takes two, is
        /// given one): the missing ones are left blank rather than throwing out of the parse walk.
        /// </summary>
        private static string Format(string format, object[] arg)
        {
            object[] padded = new object[System.Math.Max(10, arg.Length)];
            arg.CopyTo(padded, 0);
            return string.Format(format, padded);
        }

        public void ClearAll()
        {
            ClearErrors();
            ClearWarnings();
        }

        public void ClearErrors()
        {
            _errors.Clear();
        }

        public void ClearWarnings()
        {
            _warnings.Clear();
        }

        /// <summary>
        /// Called by the parser for each syntax error; kept as an error with its position.
        /// </summary>
        public void SyntaxError(IRecognizer recognizer, IToken offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
        {
            ReportError("line {0}:{1} {2}", line, charPositionInLine, msg);
        }
    }
}
