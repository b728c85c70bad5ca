using System.ComponentModel;

namespace RoomRWrappers.Enumerations
{
    /// <summary>
    ///  Non linear processing enumeration.
    /// </summary>
    public enum ENonLinearProcessing
    {
        /// <summary>
        /// Off.
        /// </summary>
        [Description("Off")]
        Off = 0,

        /// <summary>
        /// Soft.
        /// </summary>
        [Description("Soft")]
        Soft = 1,

        /// <summary>
        /// Medium.
        /// </summary>
        [Description("Medium")]
        Medium = 2,

        /// <summary>
        /// Aggresive.
        /// </summary>
        [Description("Aggresive")]
        Aggresive = 3      
    }
}
