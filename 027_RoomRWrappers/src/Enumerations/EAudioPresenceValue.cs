namespace RoomRWrappers.Enumerations
{
	/// <summary>
	/// Enum for audio presence values.
	/// </summary>
	public enum EAudioPresenceValue
	{
		/// <summary>
		/// Value indicating audio has not been detected.
		/// </summary>
		NotPresent = 0,
		/// <summary>
		/// Value indicating audio has been detected.
		/// </summary>
		Present = 1,
		/// <summary>
		/// Value indicating audio is clipping based on operation mode and input level.
		/// </summary>
		Clipping = 2
	}
}
