namespace RoomRWrappers.Enumerations
{
    /// <summary>
    /// Telco.
    /// </summary>
    public enum ETelcoAdaptMode
    {
        /// <summary>
        /// Auto.
        /// </summary>
        [System.ComponentModel.Description("Auto")]
        Auto = 0,

        /// <summary>
        /// Burst.
        /// </summary>
        [System.ComponentModel.Description("Burst")]
        Burst = 1
    }
}
