using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace CalsaFen
{
    /// <summary>
    /// Runs one UDP locator for each device type set in DevicesToLocate and keeps a table of the
    /// devices that answered, keyed by their address. A device not heard from for
    /// DeviceRemovalTimeoutInTicks is dropped from the table and reported through DeviceRemoval;
    /// the check runs every DiscoverPollTimeInSeconds while locating.
    /// </summary>
    public class Locator : IDisposable
    {
        /// <param name="ipAddress">address of the device that went away</param>
        public delegate void DeviceRemovalDelegate(string ipAddress);
        public event DeviceRemovalDelegate DeviceRemoval;

        private Dictionary<IPAddress, DiscoveryPackage> _Devices = new Dictionary<IPAddress, DiscoveryPackage>();
        private Dictionary<C1LocatorCommon.EDeviceType, byte[]> _DiscoveryData = new Dictionary<C1LocatorCommon.EDeviceType, byte[]>();

        private UdpConvergeLocator _CUdpLocator = new UdpConvergeLocator();
        private UdpInteractLocator _IUdpLocator = new UdpInteractLocator();
        private UdpNetStreamLocator _NUdpLocator = new UdpNetStreamLocator();
        private UdpTimpanogosLocator _TUdpLocator = new UdpTimpanogosLocator();

        private Timer _HeartBeatTimer;

        public Locator()
        {
            NetworkCardAddress = IPAddress.Any;

            _CUdpLocator.DeviceArrival += new UdpLocatorBase.DeviceArrivalDelegate(CUdpLocator_GotData);
            _IUdpLocator.DeviceArrival += new UdpLocatorBase.DeviceArrivalDelegate(IUdpLocator_GotData);
            _NUdpLocator.DeviceArrival += new UdpLocatorBase.DeviceArrivalDelegate(NUdpLocator_GotData);
            _TUdpLocator.DeviceArrival += new UdpLocatorBase.DeviceArrivalDelegate(TUdpLocator_GotData);
        }

        ~Locator()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            StopLocating();

            _CUdpLocator.Dispose();
            _IUdpLocator.Dispose();
            _NUdpLocator.Dispose();
            _TUdpLocator.Dispose();
        }

        void IDisposable.Dispose()
        {
            Dispose();
        }

        /// <summary>
        /// A mask of the device types to look for.
        /// </summary>
        public C1LocatorCommon.EDeviceType DevicesToLocate { get; set; }

        /// <summary>
        /// The local card the locators bind to and broadcast from; IPAddress.Any lets the system
        /// choose. Set it before StartLocating.
        /// </summary>
        public IPAddress NetworkCardAddress { get; set; }

        /// <summary>
        /// The devices heard from, with their last discovery reply. Lock it while walking it.
        /// </summary>
        public Dictionary<IPAddress, DiscoveryPackage> Devices
        {
            get { return _Devices; }
        }

        /// <summary>
        /// Converge and Interact send their own fixed probe; NetStream and Timpanogos start only
        /// once SetDiscoveryData has given them their discovery bytes.
        /// </summary>
        public void StartLocating()
        {
            if (IsLocating(C1LocatorCommon.EDeviceType.Converge))
            {
                _CUdpLocator.NetworkCardAddress = NetworkCardAddress;
                _CUdpLocator.StartLocating();
            }
            if (IsLocating(C1LocatorCommon.EDeviceType.Interact))
            {
                _IUdpLocator.NetworkCardAddress = NetworkCardAddress;
                _IUdpLocator.StartLocating();
            }
            if (IsLocating(C1LocatorCommon.EDeviceType.NetStream) && _DiscoveryData.ContainsKey(C1LocatorCommon.EDeviceType.NetStream))
            {
                _NUdpLocator.NetworkCardAddress = NetworkCardAddress;
                _NUdpLocator.StartLocating();
            }
            if (IsLocating(C1LocatorCommon.EDeviceType.Timpanogos) && _DiscoveryData.ContainsKey(C1LocatorCommon.EDeviceType.Timpanogos))
            {
                _TUdpLocator.NetworkCardAddress = NetworkCardAddress;
                _TUdpLocator.StartLocating();
            }

            if (_HeartBeatTimer == null)
            {
                int period = C1LocatorCommon.DiscoverPollTimeInSeconds * 1000;
                _HeartBeatTimer = new Timer(new TimerCallback(HeartBeatTimer_Elapsed), null, period, period);
            }
        }

        public void StopLocating()
        {
            if (_HeartBeatTimer != null)
            {
                _HeartBeatTimer.Dispose();
                _HeartBeatTimer = null;
            }

            _CUdpLocator.StopLocating();
            _IUdpLocator.StopLocating();
            _NUdpLocator.StopLocating();
            _TUdpLocator.StopLocating();
        }

        /// <summary>
        /// Broadcasts data through the locator of each device type in DevicesToLocate. True when
        /// at least one of them sent it.
        /// </summary>
        public bool BroadcastSpecificData(byte[] data)
        {
            return SendSpecificData(IPAddress.Broadcast, data);
        }

        public bool SendSpecificDataToSpecificIP(string ipAddress, byte[] data)
        {
            IPAddress address;
            if (!IPAddress.TryParse(ipAddress, out address))
            {
                return false;
            }

            return SendSpecificData(address, data);
        }

        /// <summary>
        /// Asks one address directly, for a device that does not hear the broadcast. Its reply is
        /// handled like any other. False when no locator is running or the address does not parse.
        /// </summary>
        public bool SendDiscoveryToSpecificIP(string ipAddress)
        {
            bool status = false;
            IPAddress address;

            if (IPAddress.TryParse(ipAddress, out address))
            {
                foreach (UdpLocatorBase locator in GetLocators())
                {
                    status |= locator.SendDiscovery(address);
                }
            }

            return status;
        }

        /// <summary>
        /// Sets the bytes the locator of deviceType broadcasts. Only NetStream and Timpanogos use
        /// them; Converge and Interact keep their fixed probes.
        /// </summary>
        public void SetDiscoveryData(C1LocatorCommon.EDeviceType deviceType, byte[] data)
        {
            _DiscoveryData[deviceType] = data;

            switch (deviceType)
            {
                case C1LocatorCommon.EDeviceType.NetStream:
                    _NUdpLocator.SetDiscoverySendBuffer(data);
                    break;
                case C1LocatorCommon.EDeviceType.Timpanogos:
                    _TUdpLocator.SetDiscoverySendBuffer(data);
                    break;
            }
        }

        /// <summary>
        /// Adds the device, or refreshes it when it is already known.
        /// </summary>
        protected void AddNewDevice(IPAddress ipAddress, DiscoveryPackage package)
        {
            lock (_Devices)
            {
                _Devices[ipAddress] = package;
            }
        }

        /// <summary>
        /// A reply that is too short for the Converge layout throws here, and the watcher drops
        /// it. Probes heard on the shared port carry no family id, so they are not devices.
        /// </summary>
        protected virtual void CUdpLocator_GotData(IPAddress ipAddress, byte[] data)
        {
            ConvergeDeviceInfo info = new ConvergeDeviceInfo(data);
            if (info.FamilyId != 0)
            {
                AddNewDevice(ipAddress, new DiscoveryPackage(C1LocatorCommon.EDeviceType.Converge, data, DateTime.Now.Ticks));
            }
        }

        /// <summary>
        /// A reply that is too short for the Interact layout throws here, and the watcher drops it.
        /// </summary>
        protected virtual void IUdpLocator_GotData(IPAddress ipAddress, byte[] data)
        {
            InteractDeviceInfo info = new InteractDeviceInfo(data);
            AddNewDevice(ipAddress, new DiscoveryPackage(C1LocatorCommon.EDeviceType.Interact, data, DateTime.Now.Ticks));
        }

        protected virtual void NUdpLocator_GotData(IPAddress ipAddress, byte[] data)
        {
            AddNewDevice(ipAddress, new DiscoveryPackage(C1LocatorCommon.EDeviceType.NetStream, data, DateTime.Now.Ticks));
        }

        protected virtual void TUdpLocator_GotData(IPAddress ipAddress, byte[] data)
        {
            AddNewDevice(ipAddress, new DiscoveryPackage(C1LocatorCommon.EDeviceType.Timpanogos, data, DateTime.Now.Ticks));
        }

        /// <summary>
        /// Drops every device last heard from more than DeviceRemovalTimeoutInTicks before
        /// nowTicks, then raises DeviceRemoval for each, outside the lock.
        /// </summary>
        internal void RemoveLostDevices(long nowTicks)
        {
            List<IPAddress> lostDevices = new List<IPAddress>();

            lock (_Devices)
            {
                foreach (KeyValuePair<IPAddress, DiscoveryPackage> kvp in _Devices)
                {
                    if (nowTicks - kvp.Value.TicksSinceLastSeen > C1LocatorCommon.DeviceRemovalTimeoutInTicks)
                    {
                        lostDevices.Add(kvp.Key);
                    }
                }

                foreach (IPAddress address in lostDevices)
                {
                    _Devices.Remove(address);
                }
            }

            foreach (IPAddress address in lostDevices)
            {
                if (DeviceRemoval != null)
                {
                    DeviceRemoval(address.ToString());
                }
            }
        }

        private void HeartBeatTimer_Elapsed(object state)
        {
            RemoveLostDevices(DateTime.Now.Ticks);
        }

        private bool IsLocating(C1LocatorCommon.EDeviceType deviceType)
        {
            return (DevicesToLocate & deviceType) == deviceType;
        }

        private List<UdpLocatorBase> GetLocators()
        {
            List<UdpLocatorBase> locators = new List<UdpLocatorBase>();

            if (IsLocating(C1LocatorCommon.EDeviceType.Converge)) locators.Add(_CUdpLocator);
            if (IsLocating(C1LocatorCommon.EDeviceType.Interact)) locators.Add(_IUdpLocator);
            if (IsLocating(C1LocatorCommon.EDeviceType.NetStream)) locators.Add(_NUdpLocator);
            if (IsLocating(C1LocatorCommon.EDeviceType.Timpanogos)) locators.Add(_TUdpLocator);

            return locators;
        }

        private bool SendSpecificData(IPAddress address, byte[] data)
        {
            bool status = false;

            foreach (UdpLocatorBase locator in GetLocators())
            {
                status |= locator.SendData(address, data);
            }

            return status;
        }
    }
}
