using System;
using System.Collections.Generic;

namespace GRCommon
{
    /// <summary>
    /// Most recently connected devices, newest first, kept in a text file (address and name a line,
    /// separated by a tab).
    /// </summary>
    public class ConnectionMRU : RecentList<ConnectionMRU.RecentConnectedDevice>
    {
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

        public ConnectionMRU(string storePath, int maxCount = 10)
            : base(storePath, maxCount, StringComparison.Ordinal)
        {
        }

        public List<RecentConnectedDevice> RecentConnectedDevices
        {
            get { return Entries; }
        }

        /// <summary>
        /// Puts the device at the top; an address already listed moves up with the new name.
        /// </summary>
        public void AddDevice(string networkAddress, string deviceName)
        {
            Add(new RecentConnectedDevice(networkAddress, deviceName));
        }

        public void RemoveDevice(string networkAddress)
        {
            Remove(networkAddress);
        }

        public void RemoveAllDevices()
        {
            Clear();
        }

        protected override RecentConnectedDevice FromLine(string line)
        {
            string[] parts = line.Split('\t');
            return new RecentConnectedDevice(parts[0], parts.Length > 1 ? parts[1] : string.Empty);
        }

        protected override string ToLine(RecentConnectedDevice entry)
        {
            return entry.NetworkAddress + "\t" + entry.DeviceName;
        }

        protected override string KeyOf(RecentConnectedDevice entry)
        {
            return entry.NetworkAddress;
        }
    }
}
