/*
 * Property target wrapping a single IWChannel, with inherited live status.
 */
using System.ComponentModel;
using RoomRWrappers.Interfaces;

namespace PropertyChannels.Interfaces
{
    public interface IPropertyChannel : IPropertyBase, INotifyPropertyChanged
    {
        IWChannel Channel { get; }
    }
}
