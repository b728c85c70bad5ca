/*
 * Attribute that tags any member with either a constant name or a numeric property ID; each
 * constructor sets at most one of them.
 */
using IxteLix;
using System;

namespace RoomRWrappers.Helper
{
	// attribute defintion
	[AttributeUsage(AttributeTargets.All)]
	public class RmrConstantNameAttribute : Attribute
	{
		private uint _dsPropertyId;
		private string _dsConstantName = string.Empty;

		public RmrConstantNameAttribute()
		{
		}

		public RmrConstantNameAttribute(string name)
			: this()
		{
			_dsConstantName = name;
		}

		/// <summary>
		/// Sets only the ID; ConstantName keeps its initial value.
		/// </summary>
		public RmrConstantNameAttribute(uint propertyId)
		{
			_dsPropertyId = propertyId;
		}

		public string ConstantName
		{
			get { return _dsConstantName; }
		}

		public uint DSPropertyId
		{
			get { return _dsPropertyId; }
		}
	}
}
