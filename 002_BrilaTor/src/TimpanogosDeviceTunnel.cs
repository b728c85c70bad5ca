/*
 * Implements IDevTunnel over one TCP connection to a device, with queues and worker threads
 * between callers and the socket. Connect binds a local address on the network card that shares
 * the device's first three address parts, starts an asynchronous connect and starts the receive
 * thread. Once connected, OnConnection begins the read loop and writes ConnectData. OnReceiveData
 * copies each chunk into _RecCommandQueue and RecQueueThread delivers it as Command data, while
 * SendMessage queues outgoing bytes for SendQueueThread, which writes them one at a time and
 * connects when there is no client. Disconnect sets _QuitThread to end both threads and drops
 * unsent messages.
 */
#region Using 

using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

using CalsaFen;

using Slf;

using LocatorUtils;
#endregion

namespace BrilaTor
{
    public class TimpanogosDeviceTunnel : IDevTunnel, IDisposable
    {
        #region Vars

        /// <summary>
        /// Holds data-type and byte pairs waiting for SendQueueThread; its SyncRoot also guards
        /// registration of _SendQueueThread.
        /// </summary>
        private Queue _SendCommandQueue = new Queue();
        /// <summary>
        /// Holds SDataReceived chunks from OnReceiveData until RecQueueThread delivers them.
        /// </summary>
        private Queue _RecCommandQueue = new Queue();
        /// <summary>
        /// Reused by every BeginRead, which is why each chunk is copied before the next read is
        /// issued.
        /// </summary>
        private byte[] _Buffer = new byte[8192];
        private TcpClient _TcpClient;
        private Thread _SendQueueThread;
        private Thread _RecQueueThread;
        /// <summary>
        /// Set by Disconnect and cleared by Connect; both worker loops exit when they see it set.
        /// </summary>
        private bool _QuitThread;
        /// <summary>
        /// Stream of the current connection; OnReceiveData compares against it to tell a current
        /// read failure from one on a closed connection.
        /// </summary>
        private NetworkStream _ReadStream;
        private ILogger _recvLogger;
        private ILogger _sendLogger;

        #endregion

        #region Constructor
        /// <summary>
        /// ConnectionPortString, e.g. "a.b.c.d:5000" for port 5000, is the address every
        /// DataReceived call from this tunnel carries. data is stored as ConnectData and written to
        /// the device after each connect.
        /// </summary>
        public TimpanogosDeviceTunnel(string connectionString, int port, byte[] data)
        {
            ConnectionString = connectionString;
            Port = port;
            ConnectionPortString = (string.Format("{0}:{1}", connectionString, port));
            ConnectData = data;
            _recvLogger = LoggerService.GetLogger("network.devicetunnel.recieve");
            _sendLogger = LoggerService.GetLogger("network.devicetunnel.send");
        }

        /// <summary>
        /// The finalizer, Dispose and the explicit IDisposable.Dispose all end in the parameterless
        /// Disconnect, so disposal raises no DeviceDisconnected.
        /// </summary>
        ~TimpanogosDeviceTunnel()
        {
            this.Dispose();
        }
        public void Dispose()
        {
            Disconnect();
        }
        void IDisposable.Dispose()
        {
            this.Dispose();
        }
        #endregion

        #region Public Properties

        public event DataTunnelCommon.DataReceivedDelegate DataReceived;
        public event DataTunnelCommon.DisconnectedDelegate DeviceDisconnected;
        #endregion

        #region Properties

        public string ConnectionString { get; set; }
        public string ConnectionPortString { get; set; }
        public int Port { get; set; }
        byte[] ConnectData { get; set; }
        #endregion

        #region Connect and and Disconnect From Device

        /// <returns>Connection Pending, Real connection is asyncronus</returns>
        public DataTunnelCommon.EStatusValue Connect()
        {
            DataTunnelCommon.EStatusValue status = DataTunnelCommon.EStatusValue.ConnectionPending;

            // Reconnecting over a live client goes through the parameterless Disconnect, which
            // raises no DeviceDisconnected and discards queued messages. _QuitThread is then
            // cleared so the worker loops can run again.
            if (_TcpClient != null) Disconnect();
            _QuitThread = false;

            try
            {
                // Port 0 lets the system pick the local port. IPAddress.Parse needs
                // ConnectionString as an IP literal. Any exception here, the network-card lookup
                // included, goes up as ConnectionFailure, and Connect still returns
                // ConnectionPending.
                _TcpClient = new TcpClient(new IPEndPoint(GetMatchingNicAddress(), 0));
                _TcpClient.BeginConnect(IPAddress.Parse(ConnectionString), Port, new AsyncCallback(OnConnection), _TcpClient);
            }
            catch (Exception ex)
            {
                HandleDataReceived(this.ConnectionPortString, CalsaFen.C1LocatorCommon.EDeviceType.Timpanogos,
                  DataTunnelCommon.EStatusValue.ConnectionFailure,
                  DataTunnelCommon.EDataType.Connection,
                  Encoding.UTF8.GetBytes(ex.Message));
            }
            // Runs even when the connect could not be started; StartReceiveThread starts a thread
            // only if none is running.
            this.StartReceiveThread();
            return status;
        }

        /// <summary>
        /// Drops all pending outgoing messages, closes the socket and ends both queue threads. It
        /// always returns DeviceDisconnected.
        /// </summary>
        public DataTunnelCommon.EStatusValue Disconnect()
        {
            _QuitThread = true;
            // Cleared first, so the read that fails on the closing socket is ignored by
            // OnReceiveData.
            _ReadStream = null;
            lock (_SendCommandQueue.SyncRoot)
            {
                _SendCommandQueue.Clear();
            }
            if (_TcpClient != null)
            {
                _TcpClient.Close();
                _TcpClient = null;
            }
            // Both queue threads leave their loops on _QuitThread; a blocked write ends with the
            // closed client. Thread.Abort is not supported on this runtime.
            return DataTunnelCommon.EStatusValue.DeviceDisconnected;
        }

        /// <summary>
        /// Raises DeviceDisconnected with message before tearing down. A call written Disconnect()
        /// binds to the public overload, since C# prefers a candidate needing no default arguments,
        /// so only calls passing a message reach this one.
        /// </summary>
        internal void Disconnect(string message = "")
        {
            if (DeviceDisconnected != null)
                DeviceDisconnected(message);
            Disconnect();
        }
        #endregion

        #region Send Meters Data To Device

        /// <summary>
        /// Still no return data confirmation from device
        /// </summary>
        public DataTunnelCommon.EStatusValue SendMessage(DataTunnelCommon.EDataType dataType, byte[] data)
        {
            // Never touches the socket: the bytes are queued and StartSendThread makes sure a
            // sender runs. After Disconnect and before the next Connect the sender loop does not
            // run, so the message waits in the queue.
            lock (_SendCommandQueue.SyncRoot)
            {
                KeyValuePair<DataTunnelCommon.EDataType, byte[]> command = new KeyValuePair<DataTunnelCommon.EDataType, byte[]>(dataType, data);
                _SendCommandQueue.Enqueue(command);
            }
            this.StartSendThread();
            return DataTunnelCommon.EStatusValue.MessagePending;
        }

        public DataTunnelCommon.EStatusValue SendMessage(DataTunnelCommon.EDataType dataType, string message)
        {
            // Text is sent as its UTF-8 bytes.
            return SendMessage(dataType, Encoding.UTF8.GetBytes(message));
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Takes ConnectionString up to its third dot, e.g. "a.b.c" from "a.b.c.d", and returns the
        /// first address from DataTunnelCommon.GetNetworkCards with the same part before its third
        /// dot. Returns IPAddress.None when no address matches.
        /// </summary>
        private IPAddress GetMatchingNicAddress()
        {
            IPAddress retVal = IPAddress.None;
            List<IPAddress> NICsAddresses = DataTunnelCommon.GetNetworkCards();
            int pos = this.ConnectionString.IndexOf('.');
            pos = this.ConnectionString.IndexOf('.', ++pos);
            pos = this.ConnectionString.IndexOf('.', ++pos);

            string matchAddress = this.ConnectionString.Substring(0, pos);
            for (int ix = 0; ix < NICsAddresses.Count; ix++)
            {
                string address = NICsAddresses[ix].ToString();
                pos = address.IndexOf('.');
                pos = address.IndexOf('.', ++pos);
                pos = address.IndexOf('.', ++pos);
                if (address.Substring(0, pos) == matchAddress)
                {
                    retVal = NICsAddresses[ix];
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Raises DataReceived directly on the calling thread, bypassing the receive queue, so
        /// these status reports are not ordered with queued data.
        /// </summary>
        void HandleDataReceived(string connectionString, CalsaFen.C1LocatorCommon.EDeviceType devType,
            DataTunnelCommon.EStatusValue status,
            DataTunnelCommon.EDataType dataType, byte[] data)
        {
            if (DataReceived != null)
                DataReceived(connectionString, devType, status, dataType, data);
        }

        /// <summary>
        /// Runs on a callback thread. The read loop is started before ConnectData is written. A
        /// failure in either step is logged and reported as ConnectionFailure, without raising
        /// DeviceDisconnected.
        /// </summary>
        private void OnConnection(IAsyncResult ar)
        {
            TcpClient tcpClient = ar.AsyncState as TcpClient;
            if (tcpClient != null)
            {
                try
                {
                    tcpClient.EndConnect(ar);
                    _ReadStream = tcpClient.GetStream();
                    tcpClient.GetStream().BeginRead(_Buffer, 0, _Buffer.Length, new AsyncCallback(OnReceiveData), tcpClient.GetStream());
                    tcpClient.GetStream().Write(this.ConnectData, 0, this.ConnectData.Length);
                }
                catch (Exception ex)
                {
                    this._sendLogger.Warn(ex.Message);
                    HandleDataReceived(this.ConnectionPortString, CalsaFen.C1LocatorCommon.EDeviceType.Timpanogos,
                      DataTunnelCommon.EStatusValue.ConnectionFailure,
                      DataTunnelCommon.EDataType.Connection,
                      Encoding.UTF8.GetBytes(ex.Message));
                }
            }
        }
        private void OnReceiveData(IAsyncResult ar)
        {
            NetworkStream networkStream = ar.AsyncState as NetworkStream;
            if (networkStream != null)
            {
                try
                {
                    SDataReceived retrievedData = new SDataReceived();
                    retrievedData._BytesRead = networkStream.EndRead(ar);

                    if (retrievedData._BytesRead > 0)
                    {
                        // A full copy is taken because the BeginRead below reuses _Buffer while
                        // this chunk waits in the queue; _BytesRead marks how much of the copy is
                        // valid.
                        retrievedData._Data = new byte[_Buffer.Length];
                        _Buffer.CopyTo(retrievedData._Data, 0);

                        lock (_RecCommandQueue.SyncRoot)
                        {
                            _RecCommandQueue.Enqueue(retrievedData);
                        }

                        networkStream.BeginRead(_Buffer, 0, _Buffer.Length, new AsyncCallback(OnReceiveData), networkStream);
                    }
                    else
                    {
                        // The peer closed the link: the tunnel is torn down and listeners get
                        // DeviceDisconnected, so the owner drops the tunnel and later sends fail.
                        Disconnect("The device closed the connection.");
                        HandleDataReceived(this.ConnectionPortString, CalsaFen.C1LocatorCommon.EDeviceType.Timpanogos,
                          DataTunnelCommon.EStatusValue.DeviceDisconnected,
                          DataTunnelCommon.EDataType.Connection,
                          Encoding.UTF8.GetBytes("The device closed the connection."));
                    }
                }
                catch (Exception ex)
                {
                    // A read error on the current connection notifies DeviceDisconnected with the
                    // exception text and tears the tunnel down; one on a connection already closed
                    // by Disconnect or Connect is ignored.
                    if (networkStream == _ReadStream)
                        Disconnect(ex.Message);
                }
            }
        }

        /// <summary>
        /// _Data is a full-length copy of the read buffer; only its first _BytesRead bytes came
        /// from the read.
        /// </summary>
        private struct SDataReceived
        {
            public int _BytesRead;
            public byte[] _Data;
        }
        /// <summary>
        /// Polls the receive queue and sleeps 10 ms when it is empty. Each chunk is trimmed, e.g. a
        /// 120-byte read becomes a 120-byte array cut from the 8192-byte copy, then logged as hex
        /// and raised as Success Command data on this thread. With no subscriber the chunk is
        /// dropped, and a handler exception is logged while the loop goes on.
        /// </summary>
        private void RecQueueThread()
        {
            while (!_QuitThread)
            {
                // Count is read without the lock; the only Dequeue on this queue in the class is
                // the one below.
                if (this._RecCommandQueue.Count > 0)
                {
                    try
                    {
                        SDataReceived retrievedData;
                        lock (_RecCommandQueue.SyncRoot)
                        {
                            retrievedData = (SDataReceived)_RecCommandQueue.Dequeue();
                        }
                        if (DataReceived != null)
                        {
                            byte[] returnedData = new byte[retrievedData._BytesRead];
                            Array.Copy(retrievedData._Data, 0, returnedData, 0, retrievedData._BytesRead);
                            this._recvLogger.Debug("[TDTrecv]");
                            this._recvLogger.Debug(Fast.ToHexString(returnedData));
                            DataReceived(this.ConnectionPortString, CalsaFen.C1LocatorCommon.EDeviceType.Timpanogos,
                    DataTunnelCommon.EStatusValue.Success,
                    DataTunnelCommon.EDataType.Command, returnedData);
                        }
                    }

                    catch (Exception ex)
                    {
                        _sendLogger.Warn(ex.Message);
                    }
                }
                else
                {
                    Thread.Sleep(10);
                }
            }
            try
            {
                this._RecQueueThread.Abort();
                this._RecQueueThread = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends until the queue is empty or _QuitThread is set. The empty check and the clearing
        /// of _SendQueueThread happen under the queue lock, the same one StartSendThread takes. A
        /// message enqueued as this thread leaves is therefore either picked up here or starts a
        /// new thread.
        /// </summary>
        private void SendQueueThread()
        {
            while (!_QuitThread)
            {
                KeyValuePair<DataTunnelCommon.EDataType, byte[]> command;
                lock (_SendCommandQueue.SyncRoot)
                {
                    if (_SendCommandQueue.Count == 0)
                    {
                        _SendQueueThread = null;
                        break;
                    }
                    command = (KeyValuePair<DataTunnelCommon.EDataType, byte[]>)_SendCommandQueue.Dequeue();
                }
                this._sendLogger.Debug("[TDTsend]");
                this._sendLogger.Debug(Fast.ToHexString(command.Value));
                // With no client, the message goes back to the tail, behind anything already
                // waiting. Connect is then called from this thread and the loop moves on to the
                // next message.
                if (_TcpClient == null)
                {

                    lock (_SendCommandQueue.SyncRoot)
                    {
                        _SendCommandQueue.Enqueue(command);
                    }
                    this.Connect();
                }
                else
                {
                    try
                    {
                        // The write blocks this thread, not the caller of SendMessage.
                        _TcpClient.GetStream().Write(command.Value, 0, command.Value.Length);
                    }
                    catch (Exception ex)
                    {
                        Disconnect(ex.Message);

                        // Queued again after the teardown, which drops the pending messages, so
                        // it goes out with the next send on a new connection.
                        lock (_SendCommandQueue.SyncRoot)
                        {
                            _SendCommandQueue.Enqueue(command);
                        }

                        _sendLogger.Warn(string.Format("SendMessage: Send Message Failed! Error = {0}", ex.Message));
                    }
                }
            }

            // _SendQueueThread still points at this thread only when the loop ended on
            // _QuitThread; after an empty queue it is already null.
            try
            {
                if (this._SendQueueThread == Thread.CurrentThread)
                {
                    this._SendQueueThread.Abort();
                    this._SendQueueThread = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Not locked: a thread is started only when none is recorded or the recorded one has
        /// ended, and failures to start are swallowed.
        /// </summary>
        private void StartReceiveThread()
        {
            if (this._RecQueueThread == null || !this._RecQueueThread.IsAlive)
            {
                try
                {
                    ThreadStart spt = new ThreadStart(RecQueueThread);
                    _RecQueueThread = new Thread(spt);
                    _RecQueueThread.Name = "TimpanogosReceiveQueueThread";
                    _RecQueueThread.Priority = ThreadPriority.Normal;
                    _RecQueueThread.Start();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Checks and registers the sender under the same lock SendQueueThread holds when it
        /// unregisters itself.
        /// </summary>
        private void StartSendThread()
        {
            lock (_SendCommandQueue.SyncRoot)
            {
                if (this._SendQueueThread == null || !this._SendQueueThread.IsAlive)
                {
                    try
                    {
                        ThreadStart spt = new ThreadStart(SendQueueThread);
                        _SendQueueThread = new Thread(spt);
                        _SendQueueThread.Name = "TimpanogosSendQueueThread";
                        _SendQueueThread.Priority = ThreadPriority.Normal;
                        _SendQueueThread.Start();
                    }
                    catch { }
                }
            }
        }
        #endregion
    }
}
