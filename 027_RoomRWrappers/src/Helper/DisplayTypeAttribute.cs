using System;

namespace RoomRWrappers.Helper
{
	/// <summary>
	/// This attribute is used to indicate which type should be used to display UI elements for this type.  The primary
	/// use case is for using nullable types with primitive types.
	/// </summary>
	public class DisplayTypeAttribute : Attribute
	{
		private Type _displayType;

		public DisplayTypeAttribute(Type dType)
		{
			// Holds the type the UI should use in place of the property's own type, such as a
			// primitive standing in for a nullable one.
			_displayType = dType;
		}

		public Type DisplayType
		{
			get { return _displayType; }
		}
	}
}
