using System.Text.RegularExpressions;
using System.Diagnostics;
using System;

namespace PriveVel
{
    public static class RegexTools
    {
        // The code before the last "//" that is outside a double-quoted value, then that comment.
        private const string CodeThenComment = @"^((?:[^""]|""(?:[^""\\]|\\.)*"")*)(//.*)";

        /// <summary>
        /// Returns the input unchanged; no case conversion happens.
        /// </summary>
        public static string ChangeKeywordCase(string old)
        {
            return old;
        }

        /// <summary>
        /// Adds a trailing ';' to a statement, putting it before a trailing // comment, so "SET x
        /// // note" becomes "SET x ; // note". Lines ending in ';' and whole-line comments come
        /// back unchanged.
        /// </summary>
        public static string AddLineSeperator(string s)
        {
            if (Regex.IsMatch(s, @"\;$|^\s*//.*"))
            {
                return s;
            }

            // Greedy first group takes everything up to the last "//" outside a quoted value, so
            // with two comments the ';' goes before the last one.
            if (Regex.IsMatch(s, CodeThenComment))
            {
                MatchCollection matches = Regex.Matches(s, CodeThenComment);
                // Break into an attached debugger if the match has an unexpected shape; execution
                // then continues.
                if (matches.Count > 1 || matches[0].Groups.Count != 3)
                {
                    Debugger.Break();
                }
                return String.Format("{0};{1}", matches[0].Groups[1], matches[0].Groups[2]);
            }

            if (Regex.IsMatch(s, CodeThenComment))
            {
                return s;
            }

            if (!Regex.IsMatch(s, @"\;$"))
            {
                return s + ";";
            }
            return s;
        }
    }
}
