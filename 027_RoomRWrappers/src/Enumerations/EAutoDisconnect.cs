using System.ComponentModel;

namespace RoomRWrappers.Enumerations
{
	/// <summary>
	/// Enum for auto disconnect values.
	/// </summary>
	public enum EAutoDisconnect
	{
		/// <summary> 
		/// Off condition for auto disconnect. 
		/// </summary> 
		[Description("Off")] Off = 0,
		/// <summary> 
		/// Loop drop condition for auto disconnect. 
		/// </summary> 
		[Description("LoopDrop")] LoopDrop = 1,
		/// <summary> 
		/// Call progress condition for auto disconnect. 
		/// </summary> 
		[Description("CallProgress")] CallProgress = 2,
		/// <summary> 
		/// Loop drop and call progress condition for auto disconnect. 
		/// </summary> 
		[Description("LoopDropCallProgress")] LoopDropCallProgress = 3
	}
}
