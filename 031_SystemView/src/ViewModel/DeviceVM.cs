using Model;
using ViewModelSupport;

namespace SystemView.ViewModel
{
    /// <summary>
    /// One device row of the home screen: the device's name, type and stack position.
    /// </summary>
    public class DeviceVM : ViewModelBase
    {
        private Kernel _kernel;
        private Device _device;

        public DeviceVM(Kernel kernel, Device device)
        {
            _kernel = kernel;
            _device = device;
        }

        public uint ID
        {
            get { return _device.ID; }
        }

        public int OrderIndex
        {
            get { return _device.OrderIndex; }
        }

        public string Name
        {
            get { return _device.Name; }
        }

        public string DeviceTypeName
        {
            get { return _device.DeviceTypeName; }
        }
    }
}
