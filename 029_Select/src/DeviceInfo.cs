/*
 * Wraps one discovered device's connection record and turns its status text into an Error, Warning
 * or Good state. Construction and UpdateDeviceInfo both replace the stored record, parse the
 * status digits into two 64-bit values and then notify bindings. The name, IP address, virtual ID,
 * type and channel count are read from the stored record on every access.
 */
using System;

using ViewModelSupport;

using CommMgr;
using IxteLix;
using Constants = IxteLix.Constants;

using Select.ViewModel;

namespace Select
{
    public class DeviceInfo : ViewModelBase, IDiscovered
    {
        /// <summary>
        /// The constructor stores a new ConnectDeviceInfo built from its argument, while
        /// UpdateDeviceInfo stores the argument object itself.
        /// </summary>
        ConnectDeviceInfo _connectDeviceInfo;
        /// <summary>
        /// Holds the number parsed from the first 16 characters of the status text; _statusUpper
        /// takes the rest. If either is nonzero, GetStatus returns Error.
        /// </summary>
        ulong _statusLower;
        ulong _statusUpper;

        //-------------------------------------------------------------
        public DeviceInfo(ConnectDeviceInfo connectdeviceInfo)
        {
            _connectDeviceInfo = new ConnectDeviceInfo(connectdeviceInfo);
            ExtractStatus();
            // An empty property name, by the INotifyPropertyChanged convention, tells listeners
            // that every property may have changed.
            RaisePropertyChanged(string.Empty);
        }

        //-------------------------------------------------------------
        public DeviceInfo DeviceData
        {
            get
            {
                // Returns the object itself, so a binding can hand the whole device on.
                return this;
            }
        }
        //-------------------------------------------------------------
        public string IPAddress
        {
            get
            {
                return _connectDeviceInfo.ipAddress;
            }
        }
        //-------------------------------------------------------------
        public bool CanConnect
        {
            get
            {
                // Unlike a family, a single device always reports that it can connect.
                return true;
            }
        }

        //-------------------------------------------------------------
        public string DeviceName
        {
            get
            {
                return _connectDeviceInfo.deviceName;
            }
        }
        //-------------------------------------------------------------
        public EDeviceStatus DeviceStatus
        {
            get
            {
                return GetStatus();
            }
        }
        //-------------------------------------------------------------
        public string VirtualID
        {
            get
            {
                return _connectDeviceInfo.discoveryData.VirtualDID;
            }
        }
        //-------------------------------------------------------------
        public Constants.EDevices DeviceType
        {
            get
            {
                // Casts the raw type value of the first VTableDevice entry.
                return (Constants.EDevices)_connectDeviceInfo.discoveryData.VTable.VTableDevice[0].DeviceType;
            }
        }
        //-------------------------------------------------------------
        public ushort DanteChannelCount
        {
            get
            {
                // Takes the channel count of the first Dante card on the first VTable device.
                return _connectDeviceInfo.discoveryData.VTable.VTableDevice[0].DanteCardInfo[0].ChannelCount;
            }
        }
        //-------------------------------------------------------------
        public void UpdateDeviceInfo(ConnectDeviceInfo connectdeviceInfo)
        {
            _connectDeviceInfo = connectdeviceInfo;
            ExtractStatus();
            RaisePropertyChanged(string.Empty);
        }

        //-------------------------------------------------------------
        private EDeviceStatus GetStatus()
        {
            // Any nonzero status outranks the unconfigured warning.
            if (_statusLower > 0 || _statusUpper > 0)
                return EDeviceStatus.Error;
            else if (VirtualID == DeviceFamily.VIRTUALID_UNCONFIGURED)
                return EDeviceStatus.Warning;
            else
                return EDeviceStatus.Good;
        }
        //-------------------------------------------------------------
        private void ExtractStatus()
        {
            int statusLength = _connectDeviceInfo.discoveryData.StatusMessage.Length;
            string value;
            if (statusLength <= 16)
            {
                // Text of 16 characters or fewer is parsed whole into _statusUpper.
                value = _connectDeviceInfo.discoveryData.StatusMessage.Substring(0, statusLength);
                // Convert.ToUInt64 parses decimal text, so any non-digit character throws
                // FormatException out of the constructor or UpdateDeviceInfo.
                _statusUpper = Convert.ToUInt64(value);
                _statusLower = 0;
            }
            else
            {
                // Example: "12345678901234567890" gives _statusUpper = 1234567890123456 and
                // _statusLower = 7890. A remainder above ulong's maximum throws OverflowException.
                value = _connectDeviceInfo.discoveryData.StatusMessage.Substring(0, 16);
                _statusUpper = Convert.ToUInt64(value);
                string remain = _connectDeviceInfo.discoveryData.StatusMessage.Substring(16, statusLength - 16);
                _statusLower = Convert.ToUInt64(remain);
            }
        }
    }
}
