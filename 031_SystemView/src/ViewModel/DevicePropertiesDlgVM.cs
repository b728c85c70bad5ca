using Model;
using ViewModelSupport;

namespace SystemView.ViewModel
{
    /// <summary>
    /// The device properties dialog: the device's name, written straight to the device, and its
    /// type, serial number and network settings to read.
    /// </summary>
    public class DevicePropertiesDlgVM : ViewModelBase
    {
        private Device _device;

        public DevicePropertiesDlgVM(Device device)
        {
            _device = device;
        }

        public string Name
        {
            get { return _device.Name; }
            set
            {
                _device.Name = value;
                RaisePropertyChanged("Name");
            }
        }

        public string DeviceTypeName
        {
            get { return _device.DeviceTypeName; }
        }

        public string SerialNumber
        {
            get { return _device.SerialNumber; }
        }

        public string MacAddress
        {
            get { return _device.MacAddress; }
        }

        public string IPAddress
        {
            get { return _device.IPAddress; }
        }

        public string SubnetMask
        {
            get { return _device.SubnetMask; }
        }

        public string Gateway
        {
            get { return _device.Gateway; }
        }
    }
}
