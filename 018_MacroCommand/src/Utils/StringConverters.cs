using System;
using System.Collections.Generic;
using System.Globalization;

namespace MacroCommand.Utils
{
    /// <summary>
    /// Helper class for getting a string converter instance
    /// </summary>
    public static class StringConverter
    {
        /// <summary>
        /// Converts a string to a value type using a default value
        /// </summary>
        /// <param name="value">string value to convert</param>
        /// <param name="defValue">default value</param>
        /// <returns>converted value</returns>
        public static byte Convert(string value, byte defValue)
        {
            // Parsed with a fixed en-US culture, so results do not depend on the machine's locale.
            // Text such as "300" throws OverflowException, which ConvertToBytes reports as out of
            // range. Non-numeric text throws FormatException.
            if (string.IsNullOrWhiteSpace(value))
                return defValue;
            return System.Convert.ToByte(value, new CultureInfo("en-US"));
        }

        /// <summary>
        /// Converts a string to a value type using a default value
        /// </summary>
        /// <param name="value">string value to convert</param>
        /// <param name="defValue">default value</param>
        /// <returns>converted value</returns>
        public static sbyte Convert(string value, sbyte defValue)
        {
            // The range is -128 to 127, so "-129" overflows the same way.
            if (string.IsNullOrWhiteSpace(value))
                return defValue;
            return System.Convert.ToSByte(value, new CultureInfo("en-US"));
        }

        /// <summary>
        /// Converts a string to a value type using a default value
        /// </summary>
        /// <param name="value">string value to convert</param>
        /// <param name="defValue">default value</param>
        /// <returns>converted value</returns>
        public static bool Convert(string value, bool defValue)
        {
            // Empty or whitespace text returns the supplied default.
            if (string.IsNullOrWhiteSpace(value))
                return defValue;

            bool retVal = false;

            // Text containing "true" or "false" in any case is parsed as a word. Anything else
            // must be an integer, where 0 is false and any other number is true, so "2" gives
            // true.
            if (!(value.ToLower().Contains("true") || value.ToLower().Contains("false")))
            {
                retVal = System.Convert.ToBoolean(System.Convert.ToInt32(value, new CultureInfo("en-US")), new CultureInfo("en-US"));
            }
            else
            {
                retVal = System.Convert.ToBoolean(value, new CultureInfo("en-US"));
            }

            return retVal;
        }

        /// <summary>
        /// Converts a string to a value type using a default value
        /// </summary>
        /// <param name="value">string value to convert</param>
        /// <param name="defValue">default value</param>
        /// <returns>converted value</returns>
        public static ushort Convert(string value, ushort defValue)
        {
            if (string.IsNullOrWhiteSpace(value))
                return defValue;
            return System.Convert.ToUInt16(value, new CultureInfo("en-US"));
        }

        /// <summary>
        /// Converts a string to a value type using a default value
        /// </summary>
        /// <param name="value">string value to convert</param>
        /// <param name="defValue">default value</param>
        /// <returns>converted value</returns>
        public static short Convert(string value, short defValue)
        {
            if (string.IsNullOrWhiteSpace(value))
                return defValue;
            return System.Convert.ToInt16(value, new CultureInfo("en-US"));
        }

        /// <summary>
        /// Converts a string to a value type using a default value
        /// </summary>
        /// <param name="value">string value to convert</param>
        /// <param name="defValue">default value</param>
        /// <returns>converted value</returns>
        public static uint Convert(string value, uint defValue)
        {
            if (string.IsNullOrWhiteSpace(value))
                return defValue;
            return System.Convert.ToUInt32(value, new CultureInfo("en-US"));
        }

        /// <summary>
        /// Converts a string to a value type using a default value
        /// </summary>
        /// <param name="value">string value to convert</param>
        /// <param name="defValue">default value</param>
        /// <returns>converted value</returns>
        public static int Convert(string value, int defValue)
        {
            if (string.IsNullOrWhiteSpace(value))
                return defValue;
            return System.Convert.ToInt32(value, new CultureInfo("en-US"));
        }

        /// <summary>
        /// Converts a string to a value type using a default value
        /// </summary>
        /// <param name="value">string value to convert</param>
        /// <param name="defValue">default value</param>
        /// <returns>converted value</returns>
        public static ulong Convert(string value, ulong defValue)
        {
            if (string.IsNullOrWhiteSpace(value))
                return defValue;
            return System.Convert.ToUInt64(value, new CultureInfo("en-US"));
        }

        /// <summary>
        /// Converts a string to a value type using a default value
        /// </summary>
        /// <param name="value">string value to convert</param>
        /// <param name="defValue">default value</param>
        /// <returns>converted value</returns>
        public static long Convert(string value, long defValue)
        {
            if (string.IsNullOrWhiteSpace(value))
                return defValue;
            return System.Convert.ToInt64(value, new CultureInfo("en-US"));
        }

        /// <summary>
        /// Converts a string to a value type using a default value
        /// </summary>
        /// <param name="value">string value to convert</param>
        /// <param name="defValue">default value</param>
        /// <returns>converted value</returns>
        public static float Convert(string value, float defValue)
        {
            // With en-US the comma is a group separator, so "1.5" gives 1.5 but "1,5" gives 15.
            // The same applies to double and decimal.
            if (string.IsNullOrWhiteSpace(value))
                return defValue;
            return System.Convert.ToSingle(value, new CultureInfo("en-US"));
        }

        /// <summary>
        /// Converts a string to a value type using a default value
        /// </summary>
        /// <param name="value">string value to convert</param>
        /// <param name="defValue">default value</param>
        /// <returns>converted value</returns>
        public static double Convert(string value, double defValue)
        {
            if (string.IsNullOrWhiteSpace(value))
                return defValue;
            return System.Convert.ToDouble(value, new CultureInfo("en-US"));
        }

        /// <summary>
        /// Converts a string to a value type using a default value
        /// </summary>
        /// <param name="value">string value to convert</param>
        /// <param name="defValue">default value</param>
        /// <returns>converted value</returns>
        public static decimal Convert(string value, decimal defValue)
        {
            if (string.IsNullOrWhiteSpace(value))
                return defValue;
            return System.Convert.ToDecimal(value, new CultureInfo("en-US"));
        }

        /// <summary>
        /// Converts a string to a value type using a default value
        /// </summary>
        /// <param name="value">string value to convert</param>
        /// <param name="defValue">default value</param>
        /// <returns>converted value</returns>
        public static string Convert(string value, string defValue)
        {
            // The text is returned unchanged, including null.
            string retString = value;
            
            return retString;
        }
    }

    /// <summary>
    /// A class to hold an IStringConverter as well as getting the correct IStringConverter
    /// </summary>
    public class StringConverters<T> : IStringConverter<T>
    {
        /// <summary>
        /// Gets the Default converter for this StringConverters
        /// </summary>
        public static IStringConverter<T> Default
        {
            get
            {
                // Every read goes to the shared table. A T with no registered converter throws
                // KeyNotFoundException there.
                return DefaultStringConverters.GetDefaultConverters<T>();
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="conversion">the conversion function</param>
        internal StringConverters(Func<string, T, T> conversion)
        {
            // The function receives the input text and then the default value.
            _conversion = conversion;
        }

        private Func<string, T, T> _conversion;

        /// <summary>
        /// Converts a string to a value type using a default value
        /// </summary>
        /// <param name="input">string value to convert</param>
        /// <param name="defValue">default value</param>
        /// <returns>converted value</returns>
        public T Convert(string input, T defValue)
        {
            return _conversion(input, defValue);
        }
    }

    /// <summary>
    /// A class to hold default IStringConverters
    /// </summary>
    public class DefaultStringConverters
    {
        /// <summary>
        /// Keyed by CLR type. Each value is a StringConverters&lt;T&gt; whose T matches its key,
        /// which the cast in GetDefaultConverters relies on.
        /// </summary>
        static private Dictionary<Type, object> _converters;

        /// <summary>
        /// Runs once before first use, so the table is complete before any lookup and is not
        /// modified afterwards.
        /// </summary>
        static DefaultStringConverters()
        {
            // Each method group binds to the StringConverter.Convert overload whose default
            // parameter type matches T. Supporting a new type needs both a new overload and a new
            // entry here.
            _converters = new Dictionary<Type, object>()
            {
                {typeof(byte), new StringConverters<byte>(StringConverter.Convert)},
                {typeof(sbyte), new StringConverters<sbyte>(StringConverter.Convert)},
                {typeof(bool), new StringConverters<bool>(StringConverter.Convert)},
                {typeof(ushort), new StringConverters<ushort>(StringConverter.Convert)},
                {typeof(short), new StringConverters<short>(StringConverter.Convert)},
                {typeof(uint), new StringConverters<uint>(StringConverter.Convert)},
                {typeof(int), new StringConverters<int>(StringConverter.Convert)},
                {typeof(ulong), new StringConverters<ulong>(StringConverter.Convert)},
                {typeof(long), new StringConverters<long>(StringConverter.Convert)},
                {typeof(float), new StringConverters<float>(StringConverter.Convert)},
                {typeof(double), new StringConverters<double>(StringConverter.Convert)},
                {typeof(decimal), new StringConverters<decimal>(StringConverter.Convert)},
                {typeof(string), new StringConverters<string>(StringConverter.Convert)},
            };
        }

        /// <summary>
        /// Gets the Default StringConverters for a given type
        /// </summary>
        /// <typeparam name="T">the generic type that the converter will convert a string to</typeparam>
        /// <returns>the default IStringConverter for this type T</returns>
        public static IStringConverter<T> GetDefaultConverters<T>()
        {
            // Enum types are not keys, so T must be one of the listed primitives or string. Any
            // other T throws KeyNotFoundException.
            return (IStringConverter<T>)_converters[typeof(T)];
        }
    }
}
