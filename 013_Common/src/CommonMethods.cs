using System;

namespace Common
{
    public static class CommonMethods
    {
        /// <summary>
        /// The enum member with the given name (or number); throws for any other text.
        /// </summary>
        public static T ParseEnum<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value);
        }
    }
}
