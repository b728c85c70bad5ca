namespace RoomRWrappers.Enumerations
{
    /// <summary>
    /// Description of OutputGRFilterType.
    /// </summary>
    public enum EOutputGRFilterType
    {
        /// <summary>
        /// None.
        /// </summary>
        [System.ComponentModel.Description("--None--")]
        None = 0,

        /// <summary>
        /// AllPass.
        /// </summary>
        [System.ComponentModel.Description("AllPass")]
        AllPass = 1,

        /// <summary>
        /// CDHorn.
        /// </summary>
        [System.ComponentModel.Description("CDHorn")]
        CDHorn = 7,

        /// <summary>
        /// LowPass.
        /// </summary>
        [System.ComponentModel.Description("LowPass")]
        LowPass = 2,

        /// <summary>
        /// LowShelving.
        /// </summary>
        [System.ComponentModel.Description("LowShelving")]
        LowShelving = 4,

        /// <summary>
        /// HighPass.
        /// </summary>
        [System.ComponentModel.Description("HighPass")]
        HighPass = 3,

        /// <summary>
        /// HighShelving.
        /// </summary>
        [System.ComponentModel.Description("HighShelving")]
        HighShelving = 5,

        /// <summary>
        /// Notch.
        /// </summary>
        [System.ComponentModel.Description("Notch")]
        Notch = 11,

        /// <summary>
        /// PEQ.
        /// </summary>
        [System.ComponentModel.Description("PEQ")]
        PEQ = 6
    }
}
