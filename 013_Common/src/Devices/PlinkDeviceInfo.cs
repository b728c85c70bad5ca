using System.Collections.Generic;
using Common.Properties;

namespace Common.Devices
{
    /// <summary>
    /// Kinds of P-Link devices and their display names.
    /// </summary>
    public class PlinkDeviceInfo
    {
        /// <summary>
        /// Numbers follow Utahsystem.PLinkDeviceType where the names agree. The name is what a
        /// solution file stores (DeviceTypeID).
        /// </summary>
        public enum PlinkDeviceType
        {
            BeamformingMic = 0,
            CobraNet = 2,
            Revolabs = 3
        }

        /// <summary>
        /// The types that can be added (the ones PLinkDeviceFactory builds).
        /// </summary>
        public static IEnumerable<PlinkDeviceType> PlinkDeviceTypes = new List<PlinkDeviceType>()
        {
            PlinkDeviceType.BeamformingMic,
            PlinkDeviceType.CobraNet
        };

        /// <summary>
        /// Empty for a type without a name.
        /// </summary>
        public static string GetDeviceTypeName(PlinkDeviceType pLinkDevType)
        {
            switch (pLinkDevType)
            {
                case PlinkDeviceType.BeamformingMic:
                    return Resources.BeamformingMicTypeName;
                case PlinkDeviceType.CobraNet:
                    return Resources.CobraNetTypeName;
                default:
                    return "";
            }
        }
    }
}
