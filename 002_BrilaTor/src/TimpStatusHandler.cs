/*
 * Keeps one TCP connection to a device for Status traffic: SendStatus writes bytes and each
 * received chunk goes up through DataReceived tagged as Status data. ConnectToDevice starts an
 * asynchronous connect; OnConnect starts a read loop in which OnDataReceived hands on each chunk
 * and issues the next read, all on callback threads. The TcpClient is the async state, and
 * comparing it with _Client separates failures of the current connection from those of a replaced
 * or dropped one. Errors and too many empty reads in a row are reported as DeviceDisconnected with
 * UTF-8 text, after which the client is closed.
 */
#region Using 

using System;
using System.Net.Sockets;

using CalsaFen;
#endregion

namespace BrilaTor
{
    internal class TimpStatusHandler
    {
        #region Vars
        private string _Address;
        private TcpClient _Client;
        /// <summary>
        /// Set by OnConnect after a completed connect and cleared by a disconnect or a failed
        /// connect; gates SendStatus.
        /// </summary>
        private bool _Connected;

        private int _Port;
        /// <summary>
        /// Consecutive empty reads; zeroed by each read with data and by each new connect.
        /// </summary>
        private uint _ZeroDataCount;
        #endregion
        
        #region Events

        public event DataTunnelCommon.DataReceivedDelegate DataReceived;
        #endregion
        
        #region Constructor
        public TimpStatusHandler(string connectionString, int port)
        {
            _Address = connectionString;
            _Port = port;
        }

        /// <summary>
        /// The finalizer closes any client still open.
        /// </summary>
        ~TimpStatusHandler()
        {
            DisconnectFromDevice();
        }
        #endregion

        #region Connect/Disconnect from device and Properties
        public bool Connected { get { return _Connected; } }

        /// <summary>
        /// Reused by every read; HandleData copies the received bytes out before the next BeginRead
        /// in the same callback.
        /// </summary>
        private byte[] _Buffer = new byte[8192];
        public void ConnectToDevice()
        {
            if (_Client != null)
            {
                // Dropped before it is closed, so its failing read finds it replaced.
                TcpClient oldClient = _Client;
                _Client = null;
                oldClient.Close();
            }
            _ZeroDataCount = 0;
            _Client = new TcpClient();
            _Client.BeginConnect(_Address, _Port, new AsyncCallback(OnConnect), _Client);
        }
        /// <summary>
        /// Close runs only when a client exists, while _Connected is cleared in every case.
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
        /// Writes on the caller's thread; MessagePending means the write finished, not that the
        /// device answered. Returns DeviceDisconnected when no connect has completed, and
        /// DataSendFailed when the write throws.
        /// </summary>
        public DataTunnelCommon.EStatusValue SendStatus(Byte[] data)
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
        /// Callback for the connect. Success sets _Connected and starts the first read; an
        /// exception from EndConnect or BeginRead goes up as DeviceDisconnected with its text.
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
                    tcpClient.GetStream().BeginRead(_Buffer, 0, _Buffer.Length, new AsyncCallback(OnDataReceived), tcpClient);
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
            TcpClient tcpClient = ar.AsyncState as TcpClient;
            if (tcpClient != null)
            {
                try
                {
                    NetworkStream networkStream = tcpClient.GetStream();
                    int bytesInread = networkStream.EndRead(ar);
                    // A zero-byte read is the peer closing its side. Reading repeats until
                    // DataTunnelCommon.MaxZeroDataCount empty reads in a row; that read reports
                    // "Device not responding" and disconnects.
                    if (bytesInread > 0)
                    {
                        _ZeroDataCount = 0;
                        HandleData(CalsaFen.C1LocatorCommon.EDeviceType.Timpanogos, bytesInread, DataTunnelCommon.EStatusValue.Success);
                    }
                    else
                        _ZeroDataCount++;

                    if (_ZeroDataCount < DataTunnelCommon.MaxZeroDataCount)
                        tcpClient.GetStream().BeginRead(_Buffer, 0, _Buffer.Length, new AsyncCallback(OnDataReceived), tcpClient);
                    else
                    {
                        SendMessageUp(C1LocatorCommon.EDeviceType.Timpanogos, DataTunnelCommon.EStatusValue.DeviceDisconnected, System.Text.Encoding.UTF8.GetBytes("Device not responding"));
                        DisconnectFromDevice();
                    }
                }
                catch (Exception ex)
                {
                    // A read from a replaced client is ignored.
                    if (tcpClient != _Client)
                        return;
                    DisconnectFromDevice();
                    SendMessageUp(C1LocatorCommon.EDeviceType.Timpanogos, DataTunnelCommon.EStatusValue.DeviceDisconnected, System.Text.Encoding.UTF8.GetBytes(ex.Message));
                }
            }
        }
        /// <summary>
        /// Copies the buffer and trims it to the count read, e.g. 64 bytes read gives a 64-byte
        /// array owned by the listener.
        /// </summary>
        private void HandleData(C1LocatorCommon.EDeviceType devType, int bytesReceived, DataTunnelCommon.EStatusValue status)
        {
            byte[] data = new byte[_Buffer.Length];
            _Buffer.CopyTo(data, 0);
            Array.Resize<byte>(ref data, bytesReceived);

            SendMessageUp(devType, status, data);
        }
        /// <summary>
        /// Raised only with a subscriber, carrying the constructor's address and Status as the data
        /// type.
        /// </summary>
        private void SendMessageUp(CalsaFen.C1LocatorCommon.EDeviceType devType, DataTunnelCommon.EStatusValue status, byte[] data)
        {
            if (DataReceived != null)
                DataReceived(_Address, devType, status, DataTunnelCommon.EDataType.Status, data);
        }
    }
}
