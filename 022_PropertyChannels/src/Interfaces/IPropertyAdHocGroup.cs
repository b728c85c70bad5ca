/*
 * Ad hoc property target holding an observable set of channels, with live status.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using RoomRWrappers.Interfaces;

namespace PropertyChannels.Interfaces
{
    public interface IPropertyAdHocGroup : IPropertyBase, INotifyPropertyChanged
    {
        ObservableCollection<IWChannel> Channels { get; }
    }
}
