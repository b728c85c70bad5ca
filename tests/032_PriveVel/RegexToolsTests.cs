using PriveVel;
using Xunit;

namespace Tests.PriveVel
{
    public class RegexToolsTests
    {
        [Theory]
        [InlineData("SET x", "SET x;")]
        [InlineData("SET x // note", "SET x ;// note")]
        [InlineData("SET x;", "SET x;")]
        [InlineData("// whole line", "// whole line")]
        [InlineData("  \t// indented whole line", "  \t// indented whole line")]
        [InlineData("SET x \"http://host\"", "SET x \"http://host\";")]
        public void AddLineSeperatorTerminatesStatementBeforeComment(string input, string expected)
        {
            Assert.Equal(expected, RegexTools.AddLineSeperator(input));
        }
    }
}
