/*
 * Channel group identified by name and unsigned ID, holding an observable channel collection with
 * live status.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using RoomRWrappers.Interfaces;

namespace PropertyChannels.Interfaces
{
    public interface IPropertyGroup : IPropertyBase, INotifyPropertyChanged
    {
        ObservableCollection<IWChannel> Channels { get; }
        string GroupName { get; }
        uint GroupID { get; }
    }
}
