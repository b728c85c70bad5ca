/*
 * Minimal contract for a discovered entry that can be selected: its address, and whether
 * DeviceConnectCommand may connect to it.
 */
using System.Windows;
using Select.ViewModel;

namespace Select
{
    public interface IDiscovered
    {
        string IPAddress { get; }
        bool CanConnect { get; }
    }
}
