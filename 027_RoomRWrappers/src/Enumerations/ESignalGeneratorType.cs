namespace RoomRWrappers.Enumerations
{
    /// <summary>
    /// Bit/value in xml for Generator Locations
    /// </summary>
    public enum ESignalGeneratorType
    {
        /// <summary>
        /// Bit/value in xml for Pink Noise Locations
        /// </summary>
        [System.ComponentModel.Description("Pink")]
        PinkNoise = 1,

        /// <summary>
        /// Bit/value in xml for White Noise Locations
        /// </summary>
        [System.ComponentModel.Description("White")]
        WhiteNoise = 2,

        /// <summary>
        /// Bit/value in xml for Tone Locations
        /// </summary>
        [System.ComponentModel.Description("Tone")]
        Tone = 3,

        /// <summary>
        /// Linear Swept Sine Wave
        /// </summary>
        [System.ComponentModel.Description("Linear Wept Sine Wave")]
        Linear = 4,

        /// <summary>
        /// Logarithmic Swept Sine Wave
        /// </summary>
        [System.ComponentModel.Description("Logarithmic Swept Sine Wave")]
        Logarithmic = 5
    }
}
