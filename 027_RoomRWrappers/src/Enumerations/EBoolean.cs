using System.ComponentModel;

namespace RoomRWrappers.Enumerations
{
	/// <summary>
	/// Enum for boolean values
	/// </summary>
	public enum EBoolean
	{
		/// <summary> 
		/// False condition for boolean. 
		/// </summary> 
		[Description("False")] False = 0,
		/// <summary> 
		/// True condition for boolean. 
		/// </summary> 
		[Description("True")] True = 1
	}
}
