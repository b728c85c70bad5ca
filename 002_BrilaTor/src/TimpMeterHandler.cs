/*
 * Exchanges datagrams with a device over UDP and raises DataReceived with Meter as the data type
 * for each datagram received. ConnectToDevice parses the address, fixes it as the client's default
 * remote endpoint and starts a receive loop in OnReceiveData, which reissues BeginReceive after
 * each datagram. UDP has no handshake, so the handler counts as connected as soon as that setup
 * succeeds, and setup errors are reported from inside ConnectToDevice itself. Later errors and a
 * run of empty datagrams come up on the same event with status DeviceDisconnected and UTF-8 text.
 */
#region Using

using System;
using System.Net;
using System.Net.Sockets;
using CalsaFen;
#endregion

namespace BrilaTor
{
    public class TimpMeterHandler
    {
        #region Vars
        private string _Address;
        private UdpClient _Client;
        /// <summary>
        /// True from a successful ConnectToDevice until a disconnect or setup failure; SendMeter
        /// sends only while it is true.
        /// </summary>
        private bool _Connected;

        private int _Port;
        /// <summary>
        /// Counts empty datagrams in a row; a non-empty one resets it.
        /// </summary>
        private uint _ZeroDataCount;
        #endregion

        #region Events

        public event DataTunnelCommon.DataReceivedDelegate DataReceived;

        #endregion

        #region Constructor
        public TimpMeterHandler(string connectionString, int port)
        {
            _Address = connectionString;
            _Port = port;
        }

        /// <summary>
        /// The finalizer closes a client that is still open.
        /// </summary>
        ~TimpMeterHandler()
        {
            DisconnectFromDevice();
        }
        #endregion

        #region Connect/Disconnect from device and Properties
        public bool Connected { get { return _Connected; } }

        private byte[] _Buffer = new byte[8192];
        public void ConnectToDevice()
        {
            if (_Client != null)
            {
                // Dropped before it is closed, so its failing receive finds it replaced.
                UdpClient oldClient = _Client;
                _Client = null;
                oldClient.Close();
            }
            try
            {
                _ZeroDataCount = 0;
                _Client = new UdpClient();
                UdpState state = new UdpState();
                state.u = _Client;

                // IPAddress.Parse needs a literal IP address; a host name throws, and the catch
                // below reports it as DeviceDisconnected with the exception text.
                state.e = new IPEndPoint(System.Net.IPAddress.Parse(_Address), _Port);
                // On UDP this sends nothing; it sets the default destination that Send without an
                // endpoint uses.
                _Client.Connect(state.e);
                _Connected = true;
                _Client.BeginReceive(new AsyncCallback(OnReceiveData), state);
            }
            catch (Exception ex)
            {
                HandleData(C1LocatorCommon.EDeviceType.Timpanogos, DataTunnelCommon.EStatusValue.DeviceDisconnected, System.Text.Encoding.UTF8.GetBytes(ex.Message));
                _Connected = false;
            }
        }
        /// <summary>
        /// _Connected is cleared only when a client existed; nulling _Client makes a pending
        /// receive that then fails return without a report.
        /// </summary>
        public void DisconnectFromDevice()
        {
            if (_Client != null)
            {
                _Client.Close();
                _Client = null;
                _Connected = false;
            }
        }

        /// <summary>
        /// Returns DeviceDisconnected while not connected, DataSendFailed if the send throws, and
        /// MessagePending after a completed send.
        /// </summary>
        public DataTunnelCommon.EStatusValue SendMeter(Byte[] data)
        {
            DataTunnelCommon.EStatusValue ret = DataTunnelCommon.EStatusValue.DeviceDisconnected;

            if (_Connected)
            {
                try
                {
                    // Sends one datagram synchronously to the endpoint fixed in ConnectToDevice.
                    _Client.Send(data, data.Length);
                    ret = DataTunnelCommon.EStatusValue.MessagePending;
                }
                catch (Exception)
                {
                    ret = DataTunnelCommon.EStatusValue.DataSendFailed;
                }
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// Runs on a callback thread for each datagram. EndReceive returns a new array for that
        /// datagram and writes the sender into the local copy of the endpoint. The array is passed
        /// up as received, with no copy or trim needed.
        /// </summary>
        private void OnReceiveData(IAsyncResult ar)
        {
            UdpClient u = ((UdpState)(ar.AsyncState)).u;
            IPEndPoint e = ((UdpState)(ar.AsyncState)).e;

            if (u != null)
            {
                try
                {
                    _Buffer = u.EndReceive(ar, ref e);
                    if (_Buffer.Length != 0)
                    {
                        _ZeroDataCount = 0;
                        HandleData(C1LocatorCommon.EDeviceType.Timpanogos, DataTunnelCommon.EStatusValue.Success, _Buffer);
                    }
                    else
                        _ZeroDataCount++;

                    // Receiving continues until DataTunnelCommon.MaxZeroDataCount empty datagrams
                    // arrive in a row; that one reports "Device not responding" and closes the
                    // client.
                    if (_ZeroDataCount < DataTunnelCommon.MaxZeroDataCount)
                        u.BeginReceive(new AsyncCallback(OnReceiveData), (UdpState)(ar.AsyncState));
                    else
                    {
                        HandleData(C1LocatorCommon.EDeviceType.Timpanogos, DataTunnelCommon.EStatusValue.DeviceDisconnected, System.Text.Encoding.UTF8.GetBytes("Device not responding"));
                        DisconnectFromDevice();
                    }
                }
                catch (Exception ex)
                {
                    // A receive on a client that has since been replaced or dropped is ignored.
                    if (_Client != u)
                        return;
                    DisconnectFromDevice();
                    HandleData(C1LocatorCommon.EDeviceType.Timpanogos, DataTunnelCommon.EStatusValue.DeviceDisconnected, System.Text.Encoding.UTF8.GetBytes(ex.Message));
                }
            }
        }

        /// <summary>
        /// Raises DataReceived only when there is a subscriber, tagging everything as Meter data
        /// from the constructor's address.
        /// </summary>
        private void HandleData(C1LocatorCommon.EDeviceType devType, DataTunnelCommon.EStatusValue status, byte[] data)
        {
            if (DataReceived != null)
                DataReceived(_Address, devType, status, DataTunnelCommon.EDataType.Meter, data);
        }

        /// <summary>
        /// Carries the client and the device endpoint through BeginReceive, so each callback works
        /// on the client it was started for.
        /// </summary>
        private struct UdpState
        {
            public System.Net.IPEndPoint e;
            public System.Net.Sockets.UdpClient u;
        }
    }
}
