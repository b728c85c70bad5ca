/*
 * Builds a parse result of command view models from a command string. CmdTranslator.GenerateParser
 * produces a parser, the error reporter is attached as an ANTLR syntax listener when it supports
 * that, and SuggestionVisitorIdeal walks the command_stmt rule. The result is null when parsing
 * throws a RecognitionException or the parser is neither of the two handled types.
 */
namespace MacroCommand
{
    using System;
    using System.Collections.Generic;
    using Model;
    using Model.Interfaces;
    using Slf;
    using Antlr4.Runtime;
    using Antlr4.Runtime.Tree;
    using Antlr4.Runtime.Atn;
    using Antlr4.Runtime.Misc;

    using PriveVel;
    using MacroCommand.CommandComposite;

    public class SuggestionHelper
    {
        // Version for External Library
        public static IEnumerable<ICmdViewModel> Parse(string cmd, IRoomResources roomModel, IErrorReporter errRpt = null, UtahPlatforms platform = UtahPlatforms.None, CmdEditorSupported editor = CmdEditorSupported.None)
        {
            ILogger _logger = LoggerService.GetLogger();
            IEnumerable<ICmdViewModel> tree = null;

            // A null command is replaced with an empty string so the parser still gets text, and
            // it is logged separately from a real command.
            if (cmd == null)
            {
                cmd = String.Empty;
                _logger.Debug("[SuggestionHelper][Parse] cmd string is empty.");
            }
            else
            {
                _logger.Debug("[SuggestionHelper][Parse] cmd string is {0}.", cmd);
            }

            // A missing reporter defaults to an ErrorListener, so the visitor always receives a
            // reporter.
            if (errRpt == null)
            {
                errRpt = new ErrorListener();
            }

            try
            {
                Parser parser = CmdTranslator.GenerateParser(cmd);

                // The reporter is attached only when it implements IAntlrErrorListener<IToken>;
                // otherwise syntax errors never reach it.
                IAntlrErrorListener<IToken> badSyntaxListener = errRpt as IAntlrErrorListener<IToken>;
                if (badSyntaxListener != null)
                {
                    parser.AddErrorListener(badSyntaxListener);
                }

                SuggestionVisitorIdeal suggestionVisitor = new SuggestionVisitorIdeal(roomModel, errRpt, platform, editor);
                Combined1Parser grzParser = parser as Combined1Parser;
                IdealCmdGrammarParser idealParser = parser as IdealCmdGrammarParser;
                // Both parser types are visited from command_stmt, and any other parser type
                // leaves tree null.
                if (grzParser != null)
                {
                    tree = suggestionVisitor.Visit(grzParser.command_stmt());
                }
                else if (idealParser != null)
                {
                    tree = suggestionVisitor.Visit(idealParser.command_stmt());
                }
            }
            catch (RecognitionException re)
            {
                // The exception is only written to standard error, not passed to errRpt, and tree
                // stays null.
                Console.Error.WriteLine("exception: " + re);
            }

            return tree;
        }
    }      
}
