/*
 * Groups the discovered devices that share one virtual ID into a family and gives bindings the
 * values to display for it. Discovery events arrive through HandleDeviceArrival and
 * HandleDeviceRemoval, which keep Devices matched by IP address and then announce that the family
 * name and status may have changed. The name, IP address and connectability come from the first
 * device in the collection, and the family status is the highest status among its members.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using ViewModelSupport;

using CommMgr;

using KernelManager;

using Select.ViewModel;

namespace Select
{
    public class DeviceFamily : ViewModelBase, IDiscovered
    {
        /// <summary>
        /// A family with this virtual ID holds every unconfigured device. DeviceInfo.GetStatus
        /// tests it too.
        /// </summary>
        public const string VIRTUALID_UNCONFIGURED = "0";

        /// <summary>
        /// Set once in the constructor and compared with VIRTUALID_UNCONFIGURED to choose the name
        /// format and to block connecting.
        /// </summary>
        private string _virtualID;
        /// <summary>
        /// Order matters: index 0 is the primary device, whose name and IP address stand for the
        /// whole family.
        /// </summary>
        private ObservableCollection<DeviceInfo> _devices;


        //-------------------------------------------------------------
        public DeviceFamily(string VirtualID)
        {
            _virtualID = VirtualID;
            _devices = new ObservableCollection<DeviceInfo>();
        }


        //-------------------------------------------------------------
        public string IPAddress
        {
            get
            {
                // Empty when the family has no devices, which also makes CanConnect false.
                if (PrimaryDevice() != null)
                    return PrimaryDevice().IPAddress;
                else
                    return string.Empty;
            }
        }
        //-------------------------------------------------------------
        public bool CanConnect
        {
            get
            {
                // A configured family connects only when its primary device has a non-empty IP.
                // The unconfigured family never can, even with devices present.
                return (!IsUnconfiguredFamily && !string.IsNullOrEmpty(IPAddress));
            }
        }
        //-------------------------------------------------------------
        public string VirutalID
        {
            get
            {
                return _virtualID;
            }
        }
        //-------------------------------------------------------------
        public ObservableCollection<DeviceInfo> Devices
        {
            get
            {
                return _devices;
            }
        }


        //-------------------------------------------------------------
        public EDeviceStatus FamilyStatus
        {
            get
            {
                return MostCriticalStatus();
            }
        }
        //-------------------------------------------------------------
        public string FamilyDeviceName
        {
            get
            {
                return GetFamilyName();
            }
        }
        //-------------------------------------------------------------
        private string GetFamilyName()
        {
            // The unconfigured family shows a localized text built from its member count instead
            // of the primary device's name.
            if (_virtualID == VIRTUALID_UNCONFIGURED)
                return string.Format(Properties.Resources.UnconfiguredDevices, Devices.Count.ToString());
            else
                return GetPrimaryDeviceName();
        }
        //-------------------------------------------------------------
        private string GetPrimaryDeviceName()
        {
            // Example: with two devices whose first is named X, this gives "X (2)  " followed by
            // that device's IP. With no devices it uses the unknown-device text, a count of 0 and
            // an empty IP.
            if (PrimaryDevice() != null)
                return string.Format("{0} ({1})  {2}", PrimaryDevice().DeviceName, Devices.Count.ToString(), IPAddress);
            else
                return string.Format("{0} ({1})  {2}", Properties.Resources.UnknownDevice, Devices.Count.ToString(), IPAddress);
        }
        //-------------------------------------------------------------
        public bool IsUnconfiguredFamily
        {
            get
            {
                return (_virtualID == VIRTUALID_UNCONFIGURED);
            }
        }



        //-------------------------------------------------------------
        public void HandleDeviceArrival(ConnectDeviceInfo connectdeviceInfo)
        {
            // Devices match on exact, case-sensitive IP strings, so an arrival for an IP that is
            // already present updates that entry and never adds a second one.
            DeviceInfo deviceInfo = GetDeviceByIPAddress(connectdeviceInfo.ipAddress);
            // Is there a matching device?
            if (deviceInfo == null)
            {
                // No, add the device info record
                deviceInfo = new DeviceInfo(connectdeviceInfo);
                // A new device joins at the end, so it becomes primary only if the family was
                // empty.
                Devices.Add(deviceInfo);
            }
            else
            {
                // Yes, update it
                deviceInfo.UpdateDeviceInfo(connectdeviceInfo);
            }
            // The name embeds the count and primary IP, and the status may shift with the new
            // device's status.
            RaisePropertyChanged("FamilyDeviceName");
            RaisePropertyChanged("FamilyStatus");
        }
        //-------------------------------------------------------------
        public void HandleDeviceRemoval(string IPAddress)
        {
            DeviceInfo deviceInfo = GetDeviceByIPAddress(IPAddress);
            // Is there a matching device?
            if (deviceInfo != null)
            {
                // Removing index 0 makes the next device primary, which changes the family's name
                // and IP.
                Devices.Remove(deviceInfo);
            }
            // Raised even when no device matched.
            RaisePropertyChanged("FamilyDeviceName");
            RaisePropertyChanged("FamilyStatus");
        }
        //-------------------------------------------------------------
        private DeviceInfo GetDeviceByIPAddress(string IPAddress)
        {
            foreach (DeviceInfo deviceInfo in Devices)
            {
                if (deviceInfo.IPAddress == IPAddress)
                    return deviceInfo;
            }
            return null;
        }

        //-------------------------------------------------------------
        private DeviceInfo PrimaryDevice()
        {
            if (Devices.Count > 0)
                return Devices[0];
            else
                return null;
        }
        //-------------------------------------------------------------
        private EDeviceStatus MostCriticalStatus()
        {
            // Starting at Unknown means an empty family reports Unknown. Each member can only
            // raise the result.
            EDeviceStatus status = EDeviceStatus.Unknown;

            foreach (DeviceInfo deviceInfo in Devices)
            {
                // A greater enum value counts as more critical, so the declared order of
                // EDeviceStatus decides the result.
                if (deviceInfo.DeviceStatus > status)
                    status = deviceInfo.DeviceStatus;
            }
            return status;
        }
    }
}
