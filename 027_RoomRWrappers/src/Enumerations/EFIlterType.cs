namespace RoomRWrappers.Enumerations
{
    /// <summary>
    /// Description of FilterType
    /// </summary>
    public enum EFilterType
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
        /// BesselCrossover
        /// </summary>
        [System.ComponentModel.Description("Bessel")]
        BesselCrossover = 8,

        /// <summary>
        /// ButterworthCrossover
        /// </summary>
        [System.ComponentModel.Description("Butterworth")]
        ButterworthCrossover = 9,

        /// <summary>
        /// CDHorn.
        /// </summary>
        [System.ComponentModel.Description("CDHorn")]
        CDHorn = 7,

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
        /// LinkwitzRileyCrossover
        /// </summary>
        [System.ComponentModel.Description("LinkwitzRiley")]
        LinkwitzRileyCrossover = 10,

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
        /// Notch.
        /// </summary>
        [System.ComponentModel.Description("Notch")]
        Notch = 11,

        /// <summary>
        /// PEQ.
        /// </summary>
        [System.ComponentModel.Description("PEQ")]
        PEQ = 6,
    }
}
