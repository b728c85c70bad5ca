using System.Text.RegularExpressions;
using Common;
using Xunit;

namespace Tests.Common
{
    /// <summary>
    /// IPv4ValidationRule derives from WPF's ValidationRule, which does not load here; these
    /// check the address pattern it applies to the whole text.
    /// </summary>
    public class ValidationTests
    {
        [Theory]
        [InlineData("192.168.1.20", true)]
        [InlineData("10.0.0.255", true)]
        [InlineData("192.168.1.256", false)]
        [InlineData("192.168.1", false)]
        [InlineData("1.2.3.4.5", false)]
        public void IPv4PatternAcceptsOnlyADottedAddress(string address, bool valid)
        {
            Assert.Equal(valid, Regex.IsMatch(address, "^" + Utahsystem.IP_ADDRESS_REGEX + "$"));
        }
    }
}
