/*
 * Reflection helpers for enums: members are found as the public static fields of an enum's type,
 * names are parsed back into values, and display text comes from each member's
 * DescriptionAttribute. GetDisplayValues chains these, mapping every member name through Parse and
 * GetDisplayValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace MacroCommand.Utils
{
    public static class EnumHelper
    {
        /// <summary>
        /// The passed value only supplies the enum type; its own value is ignored, and each member
        /// is parsed from its field name and cast to T.
        /// </summary>
        public static IList<T> GetValues<T>(Enum value)
        {
            List<T> enumValues = new List<T>();

            foreach (FieldInfo fi in value.GetType().GetFields(BindingFlags.Static | BindingFlags.Public))
            {
                enumValues.Add((T)Enum.Parse(value.GetType(), fi.Name, false));
            }
            return enumValues;
        }

        /// <summary>
        /// Name matching ignores case.
        /// </summary>
        public static T Parse<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }

        public static IList<string> GetNames<T>(Enum value)
        {
            return value.GetType().GetFields(BindingFlags.Static | BindingFlags.Public).Select(fi => fi.Name).ToList();
        }

        public static IList<string> GetDisplayValues<T>(Enum value)
        {
            return (from obj in GetNames<T>(value)
                    select GetDisplayValue<T>(Parse<T>(obj))).ToList();
        }

        public static string GetDisplayValue<T>(T value)
        {
            DescriptionAttribute[] descriptionAttributes = value.GetType().GetField(value.ToString()).
                GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];
            if (descriptionAttributes == null)
            {
                return string.Empty;
            }
            else if (descriptionAttributes.Length == 0)
            {
                // Falls back to the member name when there is no DescriptionAttribute.
                return value.ToString();
            }
            else
            {
                return descriptionAttributes[0].Description;
            }
        }

        /// <summary>
        /// Boxing then unboxing only succeeds when T is the enum's underlying type, such as int for
        /// an enum with no declared base type.
        /// </summary>
        public static T GetValue<T>(this Enum e) where T : struct, IComparable, IFormattable, IConvertible, IComparable<T>, IEquatable<T>
        {
            return (T)(object)e;
        }
    }
}
