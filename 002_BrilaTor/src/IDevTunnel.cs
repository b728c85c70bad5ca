/*
 * Contract for one device connection. It connects, disconnects and sends raw bytes or text tagged
 * with a data type, and each call returns a status value. Incoming data and drops arrive through
 * the two events.
 */
#region Using
using CalsaFen;
#endregion

namespace BrilaTor
{
    internal interface IDevTunnel
    {
        string ConnectionString { get; set; }
        DataTunnelCommon.EStatusValue Connect();
        DataTunnelCommon.EStatusValue Disconnect();
        DataTunnelCommon.EStatusValue SendMessage(DataTunnelCommon.EDataType dataType, byte[] data);
        DataTunnelCommon.EStatusValue SendMessage(DataTunnelCommon.EDataType dataType, string message);
        event DataTunnelCommon.DataReceivedDelegate DataReceived;
        event DataTunnelCommon.DisconnectedDelegate DeviceDisconnected;
    }
}
