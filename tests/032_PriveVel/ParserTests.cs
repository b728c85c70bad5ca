using System.IO;
using System.Text;
using Antlr4.Runtime;
using PriveVel;
using Xunit;

namespace Tests.PriveVel
{
    public class ParserTests
    {
        [Theory]
        [InlineData("set Room1.Mic1 Gain -3.5, Mute True", true)]
        [InlineData("set Room1.Mic1 Gain 1 // louder", true)]
        [InlineData("set Room1.Mic1", false)]
        public void ValidateStringAcceptsOnlyWellFormedCommands(string text, bool valid)
        {
            Assert.Equal(valid, CommandLanguage.ValidateString(text));
        }

        [Fact]
        public void IdealCommandParsesIntoItsTree()
        {
            const string cmd = "set Room1.Peq1 FilterType PEQ, Frequency 1000.0, FilterGain -3.0, Bandwidth 1.0, Enable True;";
            var lexer = new IdealCmdGrammarLexer(new AntlrInputStream(new MemoryStream(Encoding.UTF8.GetBytes(cmd))));
            var parser = new IdealCmdGrammarParser(new CommonTokenStream(lexer));

            IdealCmdGrammarParser.Command_stmtContext stmt = parser.command_stmt();

            Assert.Equal(0, parser.NumberOfSyntaxErrors);
            IdealCmdGrammarParser.Setvaluefilter_stmtContext set = stmt.set_statment().setvaluefilter_stmt();
            Assert.Equal("Room1.Peq1", set.location().GetText());
            var pairs = set.setfilter_stmt().peq_stmt().property4KeyPairList().propertyKeyPair();
            Assert.Equal(4, pairs.Count);
            Assert.Equal("Frequency", pairs[0].IDENTIFIER().GetText());
            Assert.Equal("1000.0", pairs[0].propertyValue().FLOAT().GetText());
            Assert.Equal("-3.0", pairs[1].propertyValue().FLOAT().GetText());
            Assert.Equal("True", pairs[3].propertyValue().IDENTIFIER().GetText());
        }
    }
}
