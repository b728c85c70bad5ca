using System;
using System.ComponentModel;
using System.Reflection;

namespace Common.Converters
{
    /// <summary>
    /// Turns enum values into their [Description] text and back.
    /// </summary>
    public static class EnumDescription
    {
        /// <summary>
        /// The member's Description, or its name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            if (field != null)
            {
                DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes.Length > 0)
                {
                    return attributes[0].Description;
                }
            }
            return value.ToString();
        }

        public static T ValueOf<T>(this string description)
        {
            return (T)(object)ValueOf(typeof(T), description);
        }

        /// <summary>
        /// The member whose Description is the text; else the member the text names (or
        /// numbers), as Enum.Parse reads it, which throws for any other text.
        /// </summary>
        public static Enum ValueOf(Type enumType, string description)
        {
            foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes.Length > 0 && attributes[0].Description == description)
                {
                    return (Enum)field.GetValue(null);
                }
            }
            return (Enum)Enum.Parse(enumType, description);
        }
    }
}
