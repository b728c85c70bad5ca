namespace CalsaFen
{
    /// <summary>
    /// Used to hold data for events and get data for use in heartbeat timer
    /// </summary>
    public class DiscoveryPackage
    {
        internal DiscoveryPackage()
        {
        }

        internal DiscoveryPackage(C1LocatorCommon.EDeviceType devType, byte[] discoveryData, long nowTicks)
        {
            DeviceType = devType;
            DiscoveryData = discoveryData;
            TicksSinceLastSeen = nowTicks;
        }

        public C1LocatorCommon.EDeviceType DeviceType { get; set; }

        public byte[] DiscoveryData { get; set; }

        /// <summary>
        /// Holds the DateTime.Now.Ticks value from when the device was last heard from, not an
        /// elapsed time.
        /// </summary>
        internal long TicksSinceLastSeen { get; set; }
    }
}
