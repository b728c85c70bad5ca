namespace RoomRWrappers.Enumerations
{
    /// <summary>
    /// Node Slope Enumeration.
    /// </summary>
    public enum ENode_Slope
    {
        /// <summary>
        /// Description of -12 dB.
        /// </summary>
        [System.ComponentModel.Description("12dB")]
        dB12 = 12,

        /// <summary>
        ///  Description of -18 dB.
        /// </summary>
        [System.ComponentModel.Description("18dB")]
        dB18 = 18,

        /// <summary>
        /// Description of -24 dB.
        /// </summary>
        [System.ComponentModel.Description("24dB")]
        dB24 = 24         
    }
}
