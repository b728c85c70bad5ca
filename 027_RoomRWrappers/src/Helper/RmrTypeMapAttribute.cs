using IxteLix;
using System;

namespace RoomRWrappers.Helper
{
	/// <summary>
	/// This attribute is used to indicate which CChannel type should be used to serialize this type
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
	public class RmrTypeMapAttribute : Attribute
	{
		private Type _dsTypeMap;

		public RmrTypeMapAttribute(Type dsType)
		{
			// Names the CChannel type used when serializing the marked class or property.
			_dsTypeMap = dsType;
		}

		public Type DSTypeMap
		{
			get { return _dsTypeMap; }
		}
	}
}
