namespace RoomRWrappers.Enumerations
{
    /// <summary>
    /// Description of OnOff.
    /// </summary>
    public enum EOnOff
    {
        /// <summary>
        /// Off.
        /// </summary>
        [System.ComponentModel.Description("Off")]
        Off = 0,

        /// <summary>
        /// On.
        /// </summary>
        [System.ComponentModel.Description("On")]
        On = 1
    }
}
