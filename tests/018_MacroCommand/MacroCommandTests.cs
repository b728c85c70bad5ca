using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using global::MacroCommand;
using global::MacroCommand.CommandComposite;
using global::MacroCommand.Utils;
using PriveVel;
using Xunit;

namespace Tests.MacroCommand
{
    public class CommandTextTests
    {
        /// <summary>
        /// Walks one command line as CmdTranslator does: lexer, parser, listener.
        /// </summary>
        private static IdealCmdGrammarListener Walk(string text, ErrorListener errors, UtahPlatforms platform = UtahPlatforms.Ideal)
        {
            var lexer = new IdealCmdGrammarLexer(new AntlrInputStream(new MemoryStream(Encoding.UTF8.GetBytes(RegexTools.AddLineSeperator(text)))));
            var parser = new IdealCmdGrammarParser(new CommonTokenStream(lexer));
            parser.RemoveErrorListeners();
            parser.AddErrorListener(errors);
            var listener = new IdealCmdGrammarListener(null, errors, platform, CmdEditorSupported.MacroEditor);
            new ParseTreeWalker().Walk(listener, parser.command_stmt());
            return listener;
        }

        [Fact]
        public void AWaitLineBecomesAMacroDelayPacket()
        {
            var errors = new ErrorListener();
            var listener = Walk("wait 15", errors);

            Assert.False(errors.HasErrors, string.Join("; ", errors.Errors));
            var packet = listener.Command;
            Assert.True(packet.HasValue);
            var delay = new global::IxteLix.CMacroDelay();
            Assert.True(delay.SetPacketData(packet.Value));
            Assert.Equal(15m, delay.DelayTime);
        }

        [Fact]
        public void AStoredDelayIsShownAsItsCommandText()
        {
            var errors = new ErrorListener();
            var stored = CmdTranslator.ToCCommand("wait 15", null, errors, UtahPlatforms.Ideal, CmdEditorSupported.MacroEditor);

            Assert.NotNull(stored);
            Assert.Equal("wait 15", CmdTranslator.BinaryCmdToString(stored, null));
        }

        [Fact]
        public void AWaitBeyondTheDelayLimitIsReportedAndGivesNoPacket()
        {
            var errors = new ErrorListener();
            var listener = Walk("wait 250", errors);

            Assert.True(errors.HasErrors);
            Assert.Null(listener.Command);
        }

        [Fact]
        public void ACommandThePlatformRefusesIsReported()
        {
            var errors = new ErrorListener();
            var listener = Walk("restart", errors, UtahPlatforms.GreenRiver);

            Assert.Contains(errors.Errors, e => e.Contains("restart", StringComparison.OrdinalIgnoreCase));
            Assert.Null(listener.Command);
        }

        [Fact]
        public void AMisspeltCommandIsASyntaxError()
        {
            var errors = new ErrorListener();
            var listener = Walk("wiat 15", errors);

            Assert.Contains(errors.Errors, e => e.StartsWith("line 1:"));
            Assert.Null(listener.Command);
        }
    }

    public class CommandTreeTests
    {
        private static CmdComposite SetGain()
        {
            var cmd = new CmdComposite(TimpCommandId.SET);
            cmd.Add(new StartLocationLeaf(string.Empty));
            cmd.Add(new ObjectLeaf("Room"));
            cmd.Add(new ObjectLeaf("Mic1"));
            cmd.Add(new EndLocationLeaf());
            cmd.Add(new PropertyLeaf("Gain"));
            cmd.Add(new IdLeaf("x"));
            return cmd;
        }

        [Fact]
        public void ACommandTreeIsWrittenAsCommandText()
        {
            Assert.Equal("set Room.Mic1 Gain x", BuildCmdString.ToString(SetGain()));
        }

        [Fact]
        public void ACommandTreeComesBackFromItsXml()
        {
            CmdComposite cmd = SetGain();
            XElement xml = XElement.Parse(cmd.Serialize().ToString());

            var back = CmdComponentFactory.Deserialize(xml) as CmdComposite;

            Assert.NotNull(back);
            Assert.Equal(TimpCommandId.SET, back.CommandId);
            Assert.True(cmd.Equals(back));
            Assert.Equal(BuildCmdString.ToString(cmd), BuildCmdString.ToString(back));
            Assert.Equal(cmd.GetHashCode(), back.GetHashCode());
        }

        [Fact]
        public void ACloneIsEqualButSeparate()
        {
            CmdComposite cmd = SetGain();
            var clone = (CmdComposite)CmdComponentFactory.Clone(cmd);

            Assert.True(cmd.Equals(clone));
            clone.Add(new PropertyLeaf("Mute"));
            Assert.False(cmd.Equals(clone));
        }

        [Fact]
        public void AByteValueCloneKeepsItsTypeValueAndRange()
        {
            var clone = CmdComponentFactory.Clone(new ByteValueLeaf(7, 5, 200, 1, 2, 0, 33)) as ByteValueLeaf;

            Assert.NotNull(clone);
            Assert.Equal(7, clone.Value);
            Assert.Equal(200, clone.Max);
        }

        [Fact]
        public void ABoolValueCloneKeepsItsTypeAndValue()
        {
            var clone = CmdComponentFactory.Clone(new BoolValueLeaf(true)) as BoolValueLeaf;

            Assert.NotNull(clone);
            Assert.True(clone.Value);
        }

        [Fact]
        public void LocationListsSplitTheCommandAtItsLocationMarkers()
        {
            CmdComposite cmd = SetGain();
            cmd.Add(new StartLocationLeaf(string.Empty));
            cmd.Add(new GroupLeaf("AllOuts"));
            cmd.Add(new EndLocationLeaf());

            Assert.Equal(new[] { 2, 1 }, BuildCmdString.LocationLists(cmd).Select(l => l.Count()).ToArray());
            Assert.Equal("Room.Mic1", BuildCmdString.LocationListToString(cmd, 0));
            Assert.Equal("AllOuts", BuildCmdString.LocationListToString(cmd, 1));
        }
    }

    public class ValueTests
    {
        private enum Speed
        {
            [Description("slow")]
            Slow = 1,
            [Description("fast")]
            Fast = 2
        }

        [Fact]
        public void AnEnumerationValueIsChosenByNumberOrByDescription()
        {
            var byNumber = new EnumerationValueLeaf(typeof(Speed), "2");
            var byText = new EnumerationValueLeaf(typeof(Speed));
            byText.SetSelected("slow");

            Assert.Equal(Speed.Fast, byNumber.SelectedEnum);
            Assert.Equal(Speed.Slow, byText.SelectedEnum);
        }

        [Fact]
        public void ValuesAreWrittenTheSameWhateverTheCulture()
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal("1.50", new GenericIntergalTypeLeaf<decimal>(1.5m, 0m, 10m, 0m, 0.5m, 2, 0).ToString());
                Assert.Equal("1", new GenericIntergalTypeLeaf<bool>(true).ToString());
                Assert.Equal("2.500", new DecimalValueLeaf(2.5m).ToString());
                Assert.Equal(1.5m, global::MacroCommand.Utils.StringConverter.Convert("1.5", 0m));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Theory]
        [InlineData("2", false, true)]
        [InlineData("0", true, false)]
        [InlineData("False", true, false)]
        [InlineData(" ", true, true)]
        public void BooleanTextTakesNumbersWordsOrTheDefault(string text, bool defValue, bool expected)
        {
            Assert.Equal(expected, DefaultStringConverters.GetDefaultConverters<bool>().Convert(text, defValue));
        }

        [Fact]
        public void AValueIsSnappedIntoThePropertyRange()
        {
            var limits = new RoomrPropertyConst<decimal>(0m, 10m, 0.5m, 1m, 1, 7, "gain", 0);

            Assert.Equal(0m, limits.SnapValueInRange(-3m));
            Assert.Equal(10m, limits.SnapValueInRange(12m));
            Assert.True(limits.IsInRange(10m));
            Assert.False(limits.IsInRange(10.5m));
        }

        [Fact]
        public void FilterLimitsAreReadFromTheDisplayTypesConstants()
        {
            var limits = ModelWalker.GetPropertyConstantsFromParent<decimal>(typeof(global::RoomRWrappers.WFilter), "Frequency");

            Assert.Equal(20.00m, limits.Min);
            Assert.Equal(20000.00m, limits.Max);
            Assert.Equal(1000.00m, limits.Default);
        }

        [Fact]
        public void DelayLimitsAreReadFromTheProtocolClass()
        {
            var limits = ModelWalker.GetPropertyConstantsFromParent<decimal>(typeof(global::IxteLix.CMacroDelay), "DelayTime");

            Assert.Equal(0m, limits.Min);
            Assert.Equal(20m, limits.Max);
        }
    }

    public class NameTests
    {
        public class Channel
        {
            [DisplayName("Level")]
            public decimal Gain { get; set; }

            public bool Mute { get; set; }

            [global::Common.Attributes.UtahCmdLang(global::Common.Attributes.UtahCmdLangControl.Ignore)]
            public string Secret { get; set; }
        }

        [Theory]
        [InlineData("Level", "Gain")]
        [InlineData("gain", "Gain")]
        [InlineData("MUTE", "Mute")]
        [InlineData("Secret", null)]
        [InlineData("Volume", null)]
        public void APropertyIsFoundByItsShownNameOrItsOwnName(string typed, string expected)
        {
            Assert.Equal(expected, ModelWalker.GetPropertyInfo(typed, typeof(Channel))?.Name);
        }
    }
}
