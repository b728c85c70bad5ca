/*
 * Rounds a decimal to the nearest multiple of an increment, kept to two decimal places.
 */
using System;

namespace RoomRWrappers.Helper
{
    public static class CommonHelpers
    {
		#region Public Methods

		public static decimal RoundDecimalToIncrement(this decimal value, decimal inc)
		{
			return Convert.ToInt32(Math.Round((double)value / (double)inc) * (double)inc * 100d) / 100m;
		}

		#endregion
	}
}
