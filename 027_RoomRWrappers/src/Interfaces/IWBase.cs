namespace RoomRWrappers.Interfaces
{
    using IxteLix;

    /// <summary>
    /// Description of IBase.
    /// </summary>
    public interface IWBase
    {
        /// <summary>
        /// Unique ID of the attached object.
        /// </summary>
        uint ID { get; set; }

        /// <summary>
        /// Name of the attatched object.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Location
        /// </summary>
        CLocationID LocationID { get; }
    }
}
