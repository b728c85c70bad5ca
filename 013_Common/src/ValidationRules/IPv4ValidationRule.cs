using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using Common.Properties;

namespace Common.ValidationRules
{
    /// <summary>
    /// Accepts a dotted IPv4 address (four octets of 0 to 255) and nothing else.
    /// </summary>
    public class IPv4ValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string address = value as string;

            if (string.IsNullOrWhiteSpace(address))
            {
                return new ValidationResult(false, Resources.IPAddressValBlankMsg);
            }

            if (address.Length > Utahsystem.MAX_IP_ADDRESS_LENGTH)
            {
                return new ValidationResult(false, Resources.IPAddressValTooLong);
            }

            // IP_ADDRESS_REGEX is bounded by \b only; anchored here so the whole text must match.
            if (!Regex.IsMatch(address, "^" + Utahsystem.IP_ADDRESS_REGEX + "$"))
            {
                return new ValidationResult(false, Resources.IPAddressValInvalidFormat);
            }

            return ValidationResult.ValidResult;
        }
    }
}
