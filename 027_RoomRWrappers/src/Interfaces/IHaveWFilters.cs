using System.Collections.ObjectModel;

namespace RoomRWrappers.Interfaces
{
    /// <summary>
    /// Description of WFilters.
    /// </summary>
    public interface IHaveWFilters
    {
        /// <summary>
        /// Display name of the filter owner, separate from the filter list.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Observable so bound views update when filters are added or removed.
        /// </summary>
        ObservableCollection<WFilter> WFilters { get; }

        /// <summary>
        /// Retrieves all Filters attached to the specified Module, Device or inside a Room.
        /// </summary>        
        IxteLix.CFilter[] Filter
        {
            // Protocol-level filter objects, as opposed to the observable wrapper collection.
            get;
        }
    }    
}
