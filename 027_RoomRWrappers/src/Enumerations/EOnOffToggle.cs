namespace RoomRWrappers.Enumerations
{
    /// <summary>
    /// Toggle enum value.
    /// </summary>
    public enum EOnOffToggle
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
        On = 1,

        /// <summary>
        /// Toggle.
        /// </summary>
        [System.ComponentModel.Description("Toggle")]
        Toggle = 2,
    }
}
