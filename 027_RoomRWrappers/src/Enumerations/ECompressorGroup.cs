namespace RoomRWrappers.Enumerations
{
    /// <summary>
    /// Compressor group enumeration.
    /// </summary>
    public enum ECompressorGroup
    {
        /// <summary>
        /// None.
        /// </summary>
        [System.ComponentModel.Description("None")]
        None = 0,

        /// <summary>
        /// Group 1.
        /// </summary>
        [System.ComponentModel.Description("Group 1")]
        Group1 = 1,

        /// <summary>
        /// Group 2.
        /// </summary>
        [System.ComponentModel.Description("Group 2")]
        Group2 = 2,

        /// <summary>
        /// Group 3.
        /// </summary>
        [System.ComponentModel.Description("Group 3")]
        Group3 = 3,

        /// <summary>
        /// Group 4.
        /// </summary>
        [System.ComponentModel.Description("Group 4")]
        Group4 = 4
    }
}
