namespace RoomRWrappers.Enumerations
{
    /// <summary>
    /// Device Decay Rate Enumeration.
    /// </summary>
    public enum EDecayRate
    {
        /// <summary>
        /// Slow.
        /// </summary>
        [System.ComponentModel.Description("Slow")]
        Slow = 1,

        /// <summary>
        /// Medium.
        /// </summary>
        [System.ComponentModel.Description("Medium")]
        Medium = 2,

        /// <summary>
        /// Fast.
        /// </summary>
        [System.ComponentModel.Description("Fast")]
        Fast = 3,
    }
}
