namespace RoomRWrappers.Enumerations
{
    /// <summary>
    /// Boolean toggle enumeration
    /// </summary>
    public enum EBooleanToggle
    {
        /// <summary>
        /// False
        /// </summary>
        [System.ComponentModel.Description("False")]
        False = 0,

        /// <summary>
        /// True
        /// </summary>
        [System.ComponentModel.Description("True")]
        True = 1,

        /// <summary>
        /// Toggle
        /// </summary>
        [System.ComponentModel.Description("Toggle")]
        Toggle = 2
    }
}
