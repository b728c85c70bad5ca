using System.ComponentModel;

namespace RoomRWrappers.Enumerations
{
	/// <summary>
	/// Enum for basic microphone filter types. 
	/// </summary>
	public enum EBasicMicFilterType
	{
		/// <summary>
		/// None type.
		/// </summary>
		[Description("--None--")]
		None = 0,
		/// <summary>
		/// All pass type.
		/// </summary>
		[Description("AllPass")]
		AllPass = 1,
		/// <summary>
		/// High pass type.
		/// </summary>
		[Description("HighPass")]
		HighPass = 3,
		/// <summary>
		/// Low pass type.
		/// </summary>
		[Description("LowPass")]
		LowPass = 2,
		/// <summary>
		/// Notch type.
		/// </summary>
		[Description("Notch")]
		Notch = 11,
		/// <summary>
		/// PEQ type.
		/// </summary>
		[Description("PEQ")]
		PEQ = 6
	}
}
