using System;

namespace LocatorUtils
{
    /// <summary>
    /// Quick formatting for log lines.
    /// </summary>
    public static class Fast
    {
        /// <summary>
        /// Two upper-case hex digits per byte, no separators: { 0x01, 0xAB } gives "01AB".
        /// </summary>
        public static string ToHexString(byte[] data)
        {
            return Convert.ToHexString(data);
        }
    }
}
