/*
 * Common base for property targets: read-only live status plus change notification.
 */
using System.ComponentModel;

namespace PropertyChannels.Interfaces
{
    public interface IPropertyBase : INotifyPropertyChanged
    {
        bool LiveStatus { get; }
    }
}
