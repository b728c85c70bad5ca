namespace RoomRWrappers.Enumerations
{
    /// <summary>
    /// Description of HighOrLowPassType.
    /// </summary>
    public enum EHighOrLowPassType
    {
        /// <summary>
        /// Low Pass.
        /// </summary>
        [System.ComponentModel.Description("LowPass")]
        LowPass = 2,

        /// <summary>
        /// High Pass.
        /// </summary>
        [System.ComponentModel.Description("HighPass")]
        HighPass = 3
    }
}
