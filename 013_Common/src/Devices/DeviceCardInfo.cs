/*
 * Describes the optional expansion card types as an enum with display-name attributes, and maps
 * each type to a name, a connector count, connector names and a channel count through static
 * lookups and constants. Every lookup is a switch or an equality test on the enum. DanteCard256 is
 * the only type with connectors. TesiraForteDante falls to the default branch in each lookup, so
 * it gets an empty name, zero channels, zero connectors and no connector names.
 */
using System.Collections.Generic;

namespace Common.Devices
{
    public class DeviceCardInfo
    {
        /// <summary>
        /// Device card types.
        /// </summary>
        public enum DeviceCardType
        {
            /// <summary>
            /// Each Description attribute reuses the same string constant that GetDeviceTypeName
            /// returns, so an attribute-based lookup and the switch give the same text.
            /// </summary>
            [System.ComponentModel.Description(DANTE_CARD_TYPE_NONE_NAME)]
            None,
            [System.ComponentModel.Description(DANTE_CARD_256_NAME)]
            DanteCard256,
            [System.ComponentModel.Description(DANTE_CARD_128_NAME)]
            DanteCard128,
            [System.ComponentModel.Description(DANTE_CARD_64_NAME)]
            DanteCard64,
            // A member that a caller uses; its value collides with no other member.
            TesiraForteDante = 6,
        };

        /// <summary>
        /// Number of connectors per card; only the 256 value is read here, by GetConnectorNames,
        /// while GetDanteConnectorCount returns a literal 1 instead.
        /// </summary>
        public const int DANTE_CARD_256_DANTE_COUNT = 1;
        public const int DANTE_CARD_128_DANTE_COUNT = 1;
        public const int DANTE_CARD_64_DANTE_COUNT = 1;

        public const int DANTE_CARD_256_DANTE_CHANNEL_COUNT = 256;
        public const int DANTE_CARD_128_DANTE_CHANNEL_COUNT = 128;
        public const int DANTE_CARD_64_DANTE_CHANNEL_COUNT = 64;

        public const string DANTE_CARD_256_NAME = "Dante (256 Channels)";
        public const string DANTE_CARD_128_NAME = "Dante (128 Channels)";
        public const string DANTE_CARD_64_NAME = "Dante (64 Channels)";
        public const string DANTE_CARD_TYPE_NONE_NAME = "None";

        public const string DANTE_CARD_CONNECTOR_BASE_NAME = "DanteCard"; 
        /// <summary>
        /// One list instance shared by all callers, holding the three selectable cards without
        /// None.
        /// </summary>
        public static List<DeviceCardType> DeviceCardTypes = new List<DeviceCardType>() 
        {   
            DeviceCardType.DanteCard256,
            DeviceCardType.DanteCard128,
            DeviceCardType.DanteCard64,
        };

        public DeviceCardInfo() { }

        /// <summary>
        /// Returns a new list on every call, so callers may change it without affecting the static
        /// DeviceCardTypes; None sits last, after the three cards.
        /// </summary>
        public List<DeviceCardType> GetDeviceCardEnums()
        {
            return new List<DeviceCardType>() 
            { 
                DeviceCardType.DanteCard256,
                DeviceCardType.DanteCard128,
                DeviceCardType.DanteCard64,
                DeviceCardType.None,
            };
        }

        public static string GetDeviceTypeName(DeviceCardType devCardType)
        {
            string name;

            switch (devCardType)
            {
                case DeviceCardType.DanteCard64:
                    name = DANTE_CARD_64_NAME;
                    break;

                case DeviceCardType.DanteCard128:
                    name = DANTE_CARD_128_NAME;
                    break;

                case DeviceCardType.DanteCard256:
                    name = DANTE_CARD_256_NAME;
                    break;

                case DeviceCardType.None:
                    name = DANTE_CARD_TYPE_NONE_NAME;
                    break;

                // TesiraForteDante and any undefined cast value land here and get an empty string
                // rather than null.
                default:
                    name = "";
                    break;
            }

            return name;
        }

        public List<string> GetConnectorNames(DeviceCardType devCardType)
        {
            string baseName;
            List<string> connectorNames;
            int totalConn;

            // Any type other than DanteCard256, None included, yields null rather than an empty
            // list, so callers must check for null.
            if (devCardType != DeviceCardType.DanteCard256)
            {
                return null;
            }

            connectorNames = new List<string>();
            baseName = DANTE_CARD_CONNECTOR_BASE_NAME;
            totalConn = DANTE_CARD_256_DANTE_COUNT;

            // With a count of 1 this produces the single name DanteCard_1, since names are
            // numbered from 1.
            for (int i = 0; i < totalConn; i++)
            {
                connectorNames.Add(baseName + "_" + (i + 1).ToString());
            }

            return connectorNames;
        }

        /// <summary>
        /// Matches GetConnectorNames: 1 for DanteCard256 and 0 for every other value.
        /// </summary>
        public static int GetDanteConnectorCount(DeviceCardType devCardType)
        {
            if (devCardType != DeviceCardType.DanteCard256)
            {
                return 0;
            }

            return 1;
        }

        public static int GetDanteChannelCount(DeviceCardType devCardType)
        {
            int count;

            switch (devCardType)
            {
                case DeviceCardType.DanteCard256:
                    count = DANTE_CARD_256_DANTE_CHANNEL_COUNT;
                    break;

                case DeviceCardType.DanteCard128:
                    count = DANTE_CARD_128_DANTE_CHANNEL_COUNT;
                    break;

                case DeviceCardType.DanteCard64:
                    count = DANTE_CARD_64_DANTE_CHANNEL_COUNT;
                    break;

                // None, TesiraForteDante and undefined values report zero channels; for example
                // DanteCard64 gives 64 but None gives 0.
                default:
                    count = 0;
                    break;
            }

            return count;
        }
    }
}
