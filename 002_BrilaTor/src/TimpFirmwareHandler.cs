/*
 * Keeps one TCP connection to a device for Firmware traffic: it writes bytes with SendFirmware and
 * passes each received chunk up through DataReceived tagged as Firmware data. ConnectToDevice
 * starts an asynchronous connect; OnConnect records the stream in _Stream and starts a read loop
 * driven by OnDataReceived on callback threads. The network stream, not the client, is the async
 * state, and _Stream is what tells a current read failure from one left over from an earlier
 * connection. Errors and a run of empty reads are reported as DeviceDisconnected with UTF-8 text.
 */
#region Using

using System;
using System.Net.Sockets;
using CalsaFen;
#endregion


namespace BrilaTor
{
    internal class TimpFirmwareHandler
    {
        #region Vars
        private string _Address;
        private TcpClient _Client;
        private NetworkStream _Stream;
        /// <summary>
        /// Set only after a completed connect and cleared by DisconnectFromDevice or a failed
        /// connect; SendFirmware writes only while it is true.
        /// </summary>
        private bool _Connected;

        private int _Port;
        /// <summary>
        /// Empty reads in a row; reset by any read with data and by each new connect.
        /// </summary>
        private uint _ZeroDataCount;
        #endregion

        #region Events

        public event DataTunnelCommon.DataReceivedDelegate DataReceived;
        #endregion

        #region Constructor
        public TimpFirmwareHandler(string connectionString, int port)
        {
            _Address = connectionString;
            _Port = port;
        }

        /// <summary>
        /// The finalizer closes a client that is still open.
        /// </summary>
        ~TimpFirmwareHandler()
        {
            DisconnectFromDevice();
        }
        #endregion

        #region Connect/Disconnect from device and Properties
        public bool Connected { get { return _Connected; } }

        /// <summary>
        /// 0x1400000 bytes is 20 MiB, so a single read can return up to that much. Each read with
        /// data also allocates a copy of this size in HandleData before trimming.
        /// </summary>
        private byte[] _Buffer = new byte[0x1400000];
        public void ConnectToDevice()
        {
            // Cleared before the old client is closed, so its failing read finds it replaced.
            _Stream = null;
            if (_Client != null)
            {
                _Client.Close();
                _Client = null;
            }
            _ZeroDataCount = 0;
            _Client = new TcpClient();
            _Client.BeginConnect(_Address, _Port, new AsyncCallback(OnConnect), _Client);
        }
        /// <summary>
        /// Leaves _Stream as it is; only ConnectToDevice clears it and only OnConnect sets it.
        /// </summary>
        public void DisconnectFromDevice()
        {
            if (_Client != null)
            {
                _Client.Close();
                _Client = null;
            }
            _Connected = false;
        }

        /// <summary>
        /// Synchronous write on the caller's thread. It returns DeviceDisconnected without writing
        /// when not connected, DataSendFailed if the write throws, and MessagePending once the
        /// bytes are written.
        /// </summary>
        public DataTunnelCommon.EStatusValue SendFirmware(Byte[] data)
        {
            DataTunnelCommon.EStatusValue ret = DataTunnelCommon.EStatusValue.DeviceDisconnected;

            if (_Connected)
            {
                try
                {
                    _Client.GetStream().Write(data, 0, data.Length);
                    ret = DataTunnelCommon.EStatusValue.MessagePending;
                }
                catch
                {
                    ret = DataTunnelCommon.EStatusValue.DataSendFailed;
                }
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// On a callback thread, it completes the connect, records the stream as the current one
        /// and starts the first read with that stream as state. Any exception is reported as
        /// DeviceDisconnected with its message, and _Connected is cleared.
        /// </summary>
        private void OnConnect(IAsyncResult ar)
        {
            TcpClient tcpClient = ar.AsyncState as TcpClient;
            if (tcpClient != null)
            {
                try
                {
                    tcpClient.EndConnect(ar);
                    _Connected = true;
                    _Stream = tcpClient.GetStream();
                    tcpClient.GetStream().BeginRead(_Buffer, 0, _Buffer.Length, new AsyncCallback(OnDataReceived), tcpClient.GetStream());
                }
                catch (Exception ex)
                {
                    SendMessageUp(C1LocatorCommon.EDeviceType.Timpanogos, DataTunnelCommon.EStatusValue.DeviceDisconnected, System.Text.Encoding.UTF8.GetBytes(ex.Message));
                    _Connected = false;
                }
            }
        }
        private void OnDataReceived(IAsyncResult ar)
        {
            NetworkStream networkStream = ar.AsyncState as NetworkStream;
            if (networkStream != null)
            {
                try
                {
                    int bytesInread = networkStream.EndRead(ar);
                    // Zero bytes means the peer closed its side. Reads are reissued until
                    // DataTunnelCommon.MaxZeroDataCount empty reads come in a row; that one
                    // reports "Device not responding" and disconnects.
                    if (bytesInread > 0)
                    {
                        _ZeroDataCount = 0;
                        HandleData(CalsaFen.C1LocatorCommon.EDeviceType.Timpanogos, bytesInread, DataTunnelCommon.EStatusValue.Success);
                    }
                    else
                        _ZeroDataCount++;

                    if (_ZeroDataCount < DataTunnelCommon.MaxZeroDataCount)
                        networkStream.BeginRead(_Buffer, 0, _Buffer.Length, new AsyncCallback(OnDataReceived), networkStream);
                    else
                    {
                        SendMessageUp(C1LocatorCommon.EDeviceType.Timpanogos, DataTunnelCommon.EStatusValue.DeviceDisconnected, System.Text.Encoding.UTF8.GetBytes("Device not responding"));
                        DisconnectFromDevice();
                    }
                }
                catch (Exception ex)
                {
                    // A read left over from an earlier connection must not close the current one.
                    if (networkStream != _Stream)
                        return;
                    DisconnectFromDevice();
                    SendMessageUp(C1LocatorCommon.EDeviceType.Timpanogos, DataTunnelCommon.EStatusValue.DeviceDisconnected, System.Text.Encoding.UTF8.GetBytes(ex.Message));
                }
            }
        }
        /// <summary>
        /// Copies the 20 MiB buffer and trims it to the read count. For example, a 4096-byte read
        /// produces a 4096-byte array that the next read cannot overwrite.
        /// </summary>
        private void HandleData(C1LocatorCommon.EDeviceType devType, int bytesReceived, DataTunnelCommon.EStatusValue status)
        {
            byte[] firmware = new byte[_Buffer.Length];
            _Buffer.CopyTo(firmware, 0);
            Array.Resize<byte>(ref firmware, bytesReceived);

            SendMessageUp(devType, status, firmware);
        }

        /// <summary>
        /// Raised only when there is a subscriber, with the constructor's address and Firmware as
        /// the data type.
        /// </summary>
        private void SendMessageUp(CalsaFen.C1LocatorCommon.EDeviceType devType, DataTunnelCommon.EStatusValue status, byte[] data)
        {
            if (DataReceived != null)
                DataReceived(_Address, devType, status, DataTunnelCommon.EDataType.Firmware, data);
        }
    }
}
