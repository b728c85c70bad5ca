namespace RoomRWrappers.Enumerations
{
    /// <summary>
    /// Device Coarse Gain Enumeration.
    /// </summary>
    public enum EGRCoarseGainValues
    {
        /// <summary>
        /// 0 dB.
        /// </summary>
        [System.ComponentModel.Description("0dB")]
        dB0 = 0,

        /// <summary>
        /// 7 dB.
        /// </summary>
        [System.ComponentModel.Description("7dB")]
        dB7 = 1,

        /// <summary>
        /// 14 dB.
        /// </summary>
        [System.ComponentModel.Description("14dB")]
        dB14 = 2,

        /// <summary>
        /// 21 dB.
        /// </summary>
        [System.ComponentModel.Description("21dB")]
        dB21 = 3,

        /// <summary>
        /// 28 dB.
        /// </summary>
        [System.ComponentModel.Description("28dB")]
        dB28 = 4,

        /// <summary>
        /// 35 dB.
        /// </summary>
        [System.ComponentModel.Description("35dB")]
        dB35 = 5,

        /// <summary>
        /// 41 dB.
        /// </summary>
        [System.ComponentModel.Description("41dB")]
        dB41 = 6,

        /// <summary>
        /// 50 dB.
        /// </summary>
        [System.ComponentModel.Description("50dB")]
        dB50 = 7,

        /// <summary>
        /// 56 dB.
        /// </summary>
        [System.ComponentModel.Description("56dB")]
        dB56 = 8
    }
}
