namespace RoomRWrappers.Interfaces
{
    /// <summary>
    /// Edit mode enumeration.
    /// </summary>
    public enum EEditMode
    {
        /// <summary>
        /// Normal.
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Runtime.
        /// </summary>
        Runtime = 1,

        /// <summary>
        /// Macro record.
        /// </summary>
        MacroRecord = 2,

        /// <summary>
        /// Edit (the configuration tab's matrix compares against it).
        /// </summary>
        Edit = 3
    }
}
