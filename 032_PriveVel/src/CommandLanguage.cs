/*
 * Checks and prepares command-language text for the ANTLR parser. The text first gets a ';'
 * terminator from RegexTools, is then lexed from its UTF-8 bytes, and is parsed from the
 * command_stmt rule, with syntax errors counted rather than thrown.
 */
using System;
using System.IO;
using System.Text;
using Antlr4.Runtime;

namespace PriveVel
{
    public static class CommandLanguage
    {
        /// <summary>
        /// Validates the string.
        /// </summary>
        /// <returns><c>true</c>, if string was validated, <c>false</c> otherwise.</returns>
        /// <param name="text">Text.</param>
        public static bool ValidateString(string text)
        {
            // Null, empty or whitespace-only text is rejected before any parser is built.
            if (String.IsNullOrWhiteSpace(text))
            {
                return false;
            }

            try
            {
                var parser = GenerateParser(text);
                var visitor = new Combined1BaseVisitor<string>();

                parser.command_stmt();

                // The parser's default error handling recovers and counts syntax errors instead of
                // throwing, so this count is what marks the input invalid.
                if (parser.NumberOfSyntaxErrors > 0)
                {
                    return false;
                }
            }
            catch (RecognitionException recognitionException)
            {
                Console.Error.WriteLine("exception: " + recognitionException);
            }

            return true;
        }

        /// <summary>
        /// Quailifies the input.
        /// </summary>
        /// <returns>The input.</returns>
        /// <param name="text">Text.</param>
        public static string QualifyInput(string text)
        {
            return RegexTools.AddLineSeperator(text);
        }

        /// <summary>
        /// Generates the parser.
        /// </summary>
        /// <returns>The parser.</returns>
        /// <param name="text">Text.</param>
        public static Combined1Parser GenerateParser(string text)
        {
            // Terminating the text first lets the grammar see a complete statement; for example
            // "x" becomes "x;".
            var qualifiedText = RegexTools.AddLineSeperator(text);
            return new Combined1Parser(new CommonTokenStream(new Combined1Lexer(new AntlrInputStream(new MemoryStream(Encoding.UTF8.GetBytes(qualifiedText))))));
        }
    }
}
