namespace RoomRWrappers.Enumerations
{
    /// <summary>
    /// Gating Group Mode enumeration.
    /// </summary>
    public enum EGatingGroupMode
    {
        /// <summary>
        /// Traditional
        /// </summary>
        [System.ComponentModel.Description("Traditional")]
        Traditional = 0,

        /// <summary>
        /// Proportional
        /// </summary>
        [System.ComponentModel.Description("Proportional")]
        Proportional = 1,      
    }
}
