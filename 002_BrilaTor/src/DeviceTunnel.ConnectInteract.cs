namespace BrilaTor
{
    partial class DeviceTunnel
    {
        /// <summary>
        /// Same session as Converge (text login, then binary mode), on the Interact port.
        /// connectionString must be a bare IPv4 address.
        /// </summary>
        private DataTunnelCommon.EStatusValue ConnectInteract(string connectionString, string userName, string password)
        {
            _DevTunnel = new ConvergeDeviceTunnel(connectionString, CalsaFen.C1LocatorCommon.InteractListenPort, userName, password);
            _DevTunnel.DataReceived += new DataTunnelCommon.DataReceivedDelegate(DevTunnel_DataReceived);
            _DevTunnel.DeviceDisconnected += new DataTunnelCommon.DisconnectedDelegate(DevTunnel_DeviceDisconnected);

            return _DevTunnel.Connect();
        }
    }
}
