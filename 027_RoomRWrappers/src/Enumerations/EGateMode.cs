namespace RoomRWrappers.Enumerations
{
    /// <summary>
    /// Gating Mode enumeration.
    /// </summary>
    public enum EGateMode
    {
        /// <summary>
        /// Auto.
        /// </summary>
        [System.ComponentModel.Description("Auto")]
        Auto = 0,

        /// <summary>
        /// On.
        /// </summary>
        [System.ComponentModel.Description("Manual On")]
        ManualOn = 1,

        /// <summary>
        /// Off.
        /// </summary>
        [System.ComponentModel.Description("Manual Off")]
        ManualOff = 2,
    }
}
