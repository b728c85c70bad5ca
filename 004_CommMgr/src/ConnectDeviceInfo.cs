using System;
using Common;
using IxteLix;

namespace CommMgr
{
    // Holds basic information about a connection, enough to be able to make a connection.
    public struct ConnectDeviceInfo
    {
        public String ipAddress;
        public String deviceName;
        public CDiscovery discoveryData;

        /// <summary>
        /// Stores the values as given; none are checked for null or empty.
        /// </summary>
        public ConnectDeviceInfo(string IPAddress, string devName, CDiscovery data)
        {
            ipAddress = IPAddress;
            deviceName = devName;
            discoveryData = data;
        }

        /// <summary>
        /// Copies the three fields; discoveryData is a reference, so both copies share the same
        /// CDiscovery object.
        /// </summary>
        public ConnectDeviceInfo(ConnectDeviceInfo connectDevInfo)
        {
            ipAddress = connectDevInfo.ipAddress;
            deviceName = connectDevInfo.deviceName;
            discoveryData = connectDevInfo.discoveryData;
        }
    }
}
