/*
 * Holds the shared status and data-type codes, the delegate shapes used by every tunnel layer, and
 * a helper that lists the machine's IPv4 addresses. GetNetworkCards walks each network interface's
 * unicast addresses in order and keeps the IPv4 ones other than the loopback text it excludes.
 * ConvergeDeviceTunnel.BindSocket uses the first address in that list whose prefix matches the
 * device.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace BrilaTor
{
    public class DataTunnelCommon
    {
        public const uint MaxZeroDataCount = 100;

        public DataTunnelCommon()
        {
        }

        ~DataTunnelCommon()
        {
        }

        /// <summary>
        /// Byte-sized codes. Members after Success take consecutive values, so inserting one in the
        /// middle renumbers all those after it.
        /// </summary>
        public enum EStatusValue : byte
        {
            Success = 0,
            ConnectionPending,
            ConnectionFailure,
            DeviceNotFound,
            MessagePending,
            DeviceLoginFailed,
            DataReceiveFailed,
            DeviceDisconnected,
            DataSendFailed,
            UnsolicitedMessage,
            InvalidUserPass,
            // GRHandler's: a status not yet set by the tunnel, and no tunnel to talk through.
            EStatusValueUnexpected,
            EStatusValueComError
        }

        public enum EDataType : byte
        {
            Command = 0,
            Connection,
            Firmware,
            Meter,
            Status,
        }

        public delegate void DataReceivedDelegate(string connectionString, CalsaFen.C1LocatorCommon.EDeviceType devType, EStatusValue status, EDataType dataType, byte[] data);
        /// <summary>
        /// Carries a decoded C1Packet.SPacket instead of raw bytes; ConversionDataTunnel raises it.
        /// </summary>
        public delegate void DataReceivedDelegate_S(string connectionString, CalsaFen.C1LocatorCommon.EDeviceType devType, EStatusValue status, EDataType dataType, C1Packet.SPacket packet);
        public delegate void DisconnectedDelegate(string message);

        public static List<IPAddress> GetNetworkCards()
        {
            List<IPAddress> listIpAdds = new List<IPAddress>();
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                IPInterfaceProperties ipiProps = ni.GetIPProperties();
                for(int nCnt=0; nCnt<ipiProps.UnicastAddresses.Count; nCnt++)
                {
                    IPAddress ipAdd = ipiProps.UnicastAddresses[nCnt].Address;
                    // Only IPv4 addresses are kept, matching the InterNetwork sockets the Converge
                    // tunnel opens.
                    if (ipAdd.AddressFamily == AddressFamily.InterNetwork)
                    {
                        if (CanAddAddress(ipAdd))
                        {
                            listIpAdds.Add(ipAdd);
                        }
                    }
                }
            }

            return listIpAdds;
        }

        private static bool CanAddAddress(IPAddress add)
        {
            bool bCanAdd = true;

            // The address text is compared, so only that exact loopback address is dropped.
            if (add.ToString() == "127.0.0.1")
            {
                bCanAdd = false;
            }

            return bCanAdd;
        }
    }
}
