using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GRCommon
{
    /// <summary>
    /// Most recently connected devices, newest first, kept in a text file (address and name a line,
    /// separated by a tab).
    /// </summary>
    public class ConnectionMRU
    {
        public delegate void ChangedDelegate();

        /// <summary>
        /// Raised after the list has changed and been saved.
        /// </summary>
        public event ChangedDelegate Changed;

        public class RecentConnectedDevice
        {
            public RecentConnectedDevice(string networkAddress, string deviceName)
            {
                NetworkAddress = networkAddress;
                DeviceName = deviceName;
            }

            public string NetworkAddress { get; private set; }

            public string DeviceName { get; private set; }
        }

        private readonly string _storePath;
        private readonly int _maxCount;
        private readonly List<RecentConnectedDevice> _devices = new List<RecentConnectedDevice>();

        public ConnectionMRU(string storePath, int maxCount = 10)
        {
            _storePath = storePath;
            _maxCount = maxCount;

            if (File.Exists(_storePath))
            {
                foreach (string line in File.ReadAllLines(_storePath).Where(l => l.Length > 0).Take(_maxCount))
                {
                    string[] parts = line.Split('\t');
                    _devices.Add(new RecentConnectedDevice(parts[0], parts.Length > 1 ? parts[1] : string.Empty));
                }
            }
        }

        public List<RecentConnectedDevice> RecentConnectedDevices
        {
            get { return new List<RecentConnectedDevice>(_devices); }
        }

        /// <summary>
        /// Puts the device at the top; an address already listed moves up with the new name.
        /// </summary>
        public void AddDevice(string networkAddress, string deviceName)
        {
            _devices.RemoveAll(d => d.NetworkAddress == networkAddress);
            _devices.Insert(0, new RecentConnectedDevice(networkAddress, deviceName));
            if (_devices.Count > _maxCount)
            {
                _devices.RemoveRange(_maxCount, _devices.Count - _maxCount);
            }
            SaveAndNotify();
        }

        public void RemoveDevice(string networkAddress)
        {
            _devices.RemoveAll(d => d.NetworkAddress == networkAddress);
            SaveAndNotify();
        }

        public void RemoveAllDevices()
        {
            _devices.Clear();
            SaveAndNotify();
        }

        private void SaveAndNotify()
        {
            string folder = Path.GetDirectoryName(_storePath);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }
            File.WriteAllLines(_storePath, _devices.Select(d => d.NetworkAddress + "\t" + d.DeviceName));

            if (Changed != null)
            {
                Changed();
            }
        }
    }
}
