using System;
using System.Text;
using System.IO;
using Antlr4.Runtime.Tree;
using Antlr4.Runtime;
using PriveVel;
using RoomRWrappers.Helper;
using Model.Interfaces;
using IxteLix;
using SPacket = RmrProtocol.C1Packet.SPacket;

namespace MacroCommand
{
    /// <summary>
    /// Class for translating between RoomR binary commands and their Ideal string equivalent.
    /// </summary>
    public class CmdTranslator
    {
        /// <summary>
        /// Takes the raw Ideal language string parmeter and returns true if it is a valid Ideal command program.
        /// 
        /// Does an extensive amount of checking on the data versus the data model
        /// that is passed in to validate that all queried lights are defined and exist or other state and value checks
        /// that are applicable for the command being processed.
        /// </summary>
        /// <param name="cmd">cmd string input</param>
        /// <param name="roomModel">All defined models and states.</param>
        /// <param name="errRptr">Object being called on errors.</param>
        /// <param name="platform">Platform being used at the moment</param>
        /// <param name="editor">editor configuration used when parsing the command.</param>
        /// <returns></returns>
        public static bool ValidateStringCommand(string cmd, IRoomResources roomModel, PriveVel.IErrorReporter errRptr = null, PriveVel.UtahPlatforms platform = default(PriveVel.UtahPlatforms), PriveVel.CmdEditorSupported editor = default(PriveVel.CmdEditorSupported))
        {
            // A fresh listener is made when none is given, so HasErrors reflects only this call; a
            // passed-in reporter may already hold earlier errors, which make this return false
            // too.
            errRptr = (errRptr == null) ? new PriveVel.ErrorListener() : errRptr;
            ToBinaryCommand(cmd, roomModel, errRptr, platform, editor);
            return !errRptr.HasErrors;
        }

        /// <summary>
        /// The workhorse of Cmd Translator, takes the cmd string parameter and converts it to an instance of the IxteLix class CCommand
        /// with all required values Net Address, Action etc already set and ready to go.
        /// 
        /// Does an extensive amount of checking on the data versus the data model
        /// that is passed in to validate that all queried lights are defined and exist or other state and value checks
        /// that are applicable for the command being processed.
        /// </summary>
        /// <param name="cmd">the Ideal Command Program text</param>
        /// <param name="roomModel">Interface to state about the defined devices Groups and Macros.</param>
        /// <param name="errRptr">Object being called on errors.</param>
        /// <param name="platform">Platform being used at the moment</param>
        /// <param name="editor">Configuration for the build, used to determine if optional command constructs are available.</param>
        /// <returns></returns>
        public static CCommand ToCCommand(string cmd, IRoomResources roomModel, PriveVel.IErrorReporter errRptr = null, PriveVel.UtahPlatforms platform = default(PriveVel.UtahPlatforms), PriveVel.CmdEditorSupported editor = default(PriveVel.CmdEditorSupported))
        {
            var packet = ToBinaryCommand(cmd, roomModel, errRptr, platform, editor);
            // Null means either blank input or no packet built from the walk; errors are available
            // only through errRptr, so pass a reporter to learn why.
            return (packet != null) && packet.HasValue ? packet.Value.SPacketToCComand() : null;
        }

        /// <summary>
        /// Converts an already built packet with no room validation or error reporting.
        /// </summary>
        public static CCommand ToCCommand(SPacket packet)
        {
            return packet.SPacketToCComand();
        }

        /// <summary>
        /// Converts the string command into a SPacket or its error handler resports errors.
        /// </summary>
        /// <param name="cmd">command string</param>
        /// <param name="roomModel">Room configuration</param>
        /// <param name="errRpt">Object beign called on an errors.</param>
        /// <param name="platform">Platform being used at the moment</param>
        /// <param name="editor">The current config for the edior</param>
        /// <returns></returns>
        public static SPacket? ToBinaryCommand(string cmd, IRoomResources roomModel, PriveVel.IErrorReporter errRpt = null, PriveVel.UtahPlatforms platform = default(PriveVel.UtahPlatforms), PriveVel.CmdEditorSupported editor = default(PriveVel.CmdEditorSupported))
        {
            SPacket? packet = null;
            // Null or blank text returns null before any reporter is created, so nothing is
            // reported; ValidateStringCommand therefore returns true for blank input.
            if (String.IsNullOrWhiteSpace(cmd))
                return null;

            errRpt = (errRpt == null) ? new PriveVel.ErrorListener() : errRpt;
            try
            {
                ParseTreeWalker theWalker = new ParseTreeWalker();
                IdealCmdGrammarListener listener = new IdealCmdGrammarListener(roomModel, errRpt, platform, editor);
                var parser = GenerateParser(cmd);
                var antlerErrorListener = errRpt as IAntlrErrorListener<IToken>;
                // Clears the runtime's default console listener so syntax errors reach only the
                // caller's reporter; if the reporter is not an ANTLR listener, parser errors are
                // not reported at all.
                parser.RemoveErrorListeners();
                if (antlerErrorListener != null) parser.AddErrorListener(antlerErrorListener);
                // GenerateParser as shown always builds an IdealCmdGrammarParser, so the
                // Combined1Parser branch is taken only if that changes; if neither cast matches,
                // nothing is walked and the result stays null.
                var combined = parser as PriveVel.Combined1Parser;
                var stand = parser as PriveVel.IdealCmdGrammarParser;
                if (combined != null) theWalker.Walk(listener, combined.command_stmt());
                else if (stand != null) theWalker.Walk(listener, stand.command_stmt());
                // The listener builds the packet while walking and reports semantic errors to
                // errRpt, so a non-null packet can still come with reported errors; callers must
                // check HasErrors as well.
                packet = listener.Command;
            }
            catch (RecognitionException e)
            {
                errRpt.ReportError("exception: " + e);
            }
            return packet;
        }
        public static string BinaryCmdToString(CCommand cmd, IRoomResources roomModel)
        {
            // Needs the room model to turn binary addresses back into the defined names.
            return BinaryToIdealCmdText.BinaryToText(cmd, roomModel);
        }

        /// <summary>
        /// Generate a parser for validation. Normally this is handled by CmdTranslator methods but this is 
        /// sometimes needed
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static Parser GenerateParser(String text)
        {
            // Adds a line separator to the text before lexing, which the statement rule appears to
            // rely on as its terminator.
            var cmd = RegexTools.AddLineSeperator(text);
            // Text is encoded as UTF-8 bytes and read back through a stream, so non-ASCII
            // characters reach the lexer unchanged.
            IdealCmdGrammarLexer lexer = new IdealCmdGrammarLexer(new AntlrInputStream(new MemoryStream(Encoding.UTF8.GetBytes(cmd))));
            CommonTokenStream tokens = new CommonTokenStream(lexer);
            return new PriveVel.IdealCmdGrammarParser(tokens);
        }
    }
}
