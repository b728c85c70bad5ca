/*
 * Connects to a device over TCP, logs in by answering the device's text prompts, and then
 * exchanges raw bytes with it. SendMessage only queues outgoing data. A background queue thread
 * writes the queued data and calls Connect whenever the socket is not connected, so the first send
 * also opens the connection. Received bytes arrive through an asynchronous receive loop: OnConnect
 * starts it, and OnReceivedData re-arms it through SetupReceiveCallback after each read. Until
 * login completes, each received chunk is also scanned by CompleteLoginProcedure, which queues the
 * user name, password and binary-mode command as replies. Connect and receive errors on those
 * background threads are reported as DataReceived statuses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections;

namespace BrilaTor
{
    public class ConvergeDeviceTunnel : IDevTunnel
    {
        /// <summary>
        /// Used as the device's port, and also as the local port when BindSocket finds a matching
        /// network card.
        /// </summary>
        private int _Port;
        private Socket _Socket;
        /// <summary>
        /// Result of the last BeginConnect. Connect checks it so a second connect is not started
        /// while one is pending, and Disconnect clears it.
        /// </summary>
        private IAsyncResult _ConnectResult;
        /// <summary>
        /// False until the device confirms binary mode, and every received chunk is scanned for
        /// login prompts while it is false. It is reset whenever the socket is closed, so each new
        /// connection logs in again.
        /// </summary>
        private bool _LoginComplete;
        private string _ConnectionString = string.Empty;
        private string _UserName = string.Empty;
        private string _Password = string.Empty;
        /// <summary>
        /// Shared receive buffer. Each receive reads at most 256 bytes, so longer device output
        /// arrives as several DataReceived calls.
        /// </summary>
        private byte[] _Buffer = new byte[256];
        /// <summary>
        /// Non-null while a queue thread is running. StartThread checks it and QueueThread clears
        /// it when it exits.
        /// </summary>
        private Thread _QueueThread = null;
        /// <summary>
        /// Byte arrays waiting to be sent. Enqueue and Dequeue run under SyncRoot because callers
        /// of SendMessage, the receive callback (for login replies) and the queue thread all use
        /// the queue.
        /// </summary>
        private Queue _CommandQueue = new Queue();

        //constructor
        public ConvergeDeviceTunnel(string connectionString, int port, string userName, string password)
        {
            // Nothing is parsed here; the connection string is read as an IP address only when
            // Connect runs.
            _ConnectionString = connectionString;
            _Port = port;
            _UserName = userName;
            _Password = password;
        }

        //destructor
        ~ConvergeDeviceTunnel()
        {
            // Closes any socket still open, and raises DeviceDisconnected if handlers are still
            // attached.
            Disconnect();
        }

        #region IDevTunnel Members

        public event DataTunnelCommon.DataReceivedDelegate DataReceived;
        public event DataTunnelCommon.DisconnectedDelegate DeviceDisconnected;

        public bool Connected
        {
            get
            {
                // Uses the socket's own Connected flag, which reflects the last operation on the
                // socket. It is false before the first connect and after Disconnect.
                return (_Socket == null || !_Socket.Connected) ? false : true; 
            }
        }

        public string ConnectionString
        {
            get
            {
                return _ConnectionString;
            }
            set
            {
                _ConnectionString = value;
            }
        }

        /// <summary>
        /// Starts an asynchronous connect and returns ConnectionPending at once; the result arrives
        /// in OnConnect. Any setup error, such as a connection string that is not an IP address, is
        /// rethrown as a new Exception carrying only the original message.
        /// </summary>
        public DataTunnelCommon.EStatusValue Connect()
        {
            DataTunnelCommon.EStatusValue status = DataTunnelCommon.EStatusValue.ConnectionPending;

            try
            {
                // A connect still pending is left to complete; the queue thread calls Connect on
                // every pass.
                if (_ConnectResult != null && !_ConnectResult.IsCompleted)
                {
                    return status;
                }

                // Reconnecting tears down the live socket first, which also raises
                // DeviceDisconnected; one whose connection failed is closed without it.
                if (_Socket != null && _Socket.Connected)
                {
                    Disconnect();
                }
                else if (_Socket != null)
                {
                    _Socket.Close();
                    _LoginComplete = false;
                }

                _Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // The connection string must be a plain IP address; the port comes from the
                // constructor.
                IPEndPoint connectEP = new IPEndPoint(IPAddress.Parse(_ConnectionString), _Port);
                AsyncCallback connectCallback = new AsyncCallback(OnConnect);
                // Binding has to happen before BeginConnect, because a socket can only be bound
                // before it connects.
                BindSocket(connectEP);

                // The socket itself is the async state, so OnConnect acts on the socket that began
                // this attempt even if _Socket has been replaced since.
                _ConnectResult = _Socket.BeginConnect(connectEP, connectCallback, _Socket);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Converge Connect failed! Error = {0}", e.Message));
            }

            return status;
        }

        /// <summary>
        /// Raises DeviceDisconnected and returns Success even when no socket exists. It is called
        /// from the receive callback, from login handling, from Connect and from the finalizer.
        /// </summary>
        public DataTunnelCommon.EStatusValue Disconnect()
        {
            if (_Socket != null)
            {
                // Only a connected socket can be shut down; one still connecting or whose
                // connection failed is closed as it is.
                if (_Socket.Connected)
                {
                    _Socket.Shutdown(SocketShutdown.Both);
                    Thread.Sleep(10);
                }
                _Socket.Close();
                // Clearing the pending result lets the next Connect start a new attempt instead of
                // waiting on this one.
                _ConnectResult = null;
                _LoginComplete = false;
            }

            if (DeviceDisconnected != null)
            {
                DeviceDisconnected("Disconnected");
            }

            return DataTunnelCommon.EStatusValue.Success;
        }

        /// <summary>
        /// Returns MessagePending because the write happens later on the queue thread. A queue
        /// thread that is already running picks the item up on its next pass.
        /// </summary>
        public DataTunnelCommon.EStatusValue SendMessage(DataTunnelCommon.EDataType dataType, byte[] data)
        {
            lock (_CommandQueue.SyncRoot)
            {
                _CommandQueue.Enqueue(data);
            }

            StartThread();

            return DataTunnelCommon.EStatusValue.MessagePending;
        }

        /// <summary>
        /// Strings go out as ASCII with CR LF appended, through ConvertStringToByteArray.
        /// </summary>
        public DataTunnelCommon.EStatusValue SendMessage(DataTunnelCommon.EDataType dataType, string message)
        {
            byte[] bData = ConvertStringToByteArray(message);

            return SendMessage(dataType, bData);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Copies the received bytes out of the shared buffer so handlers keep valid data after the
        /// next receive overwrites it. For example, a 10-byte read returns a new 10-byte array.
        /// </summary>
        private byte[] GetByteArrayData(int nBytesRec)
        {
            byte[] bByteArray = new byte[nBytesRec];
            Array.Copy(_Buffer, bByteArray, nBytesRec);
            return bByteArray;
        }

        private void RaiseBinarySocketMessageReceived(string connectionString, CalsaFen.C1LocatorCommon.EDeviceType devType, DataTunnelCommon.EStatusValue status, DataTunnelCommon.EDataType dataType, byte[] data)
        {
            if(DataReceived != null)
            {
                DataReceived(connectionString, devType, status, dataType, data);
            }
        }

        /// <summary>
        /// Completes the connect begun in Connect and, on success, starts the receive loop. The
        /// login exchange then proceeds as the device sends its prompts. EndConnect throws if the
        /// connection failed, which the catch reports as a ConnectionFailure status.
        /// </summary>
        private void OnConnect(IAsyncResult ar)
        {
            Socket client = ar.AsyncState as Socket;

            if (client != null || !client.Connected)
            {
                try
                {
                    client.EndConnect(ar);
                    SetupReceiveCallback(client);
                }
                catch (Exception e)
                {
                    // Reported as OnReceivedData reports: a throw on the callback thread ends the process.
                    RaiseBinarySocketMessageReceived(_ConnectionString, CalsaFen.C1LocatorCommon.EDeviceType.Converge,
                        DataTunnelCommon.EStatusValue.ConnectionFailure, DataTunnelCommon.EDataType.Connection, Encoding.ASCII.GetBytes(string.Format("Converge error during Connect! {0}", e.Message)));
                }
            }
            else
            {
                RaiseBinarySocketMessageReceived(_ConnectionString, CalsaFen.C1LocatorCommon.EDeviceType.Converge,
                    DataTunnelCommon.EStatusValue.ConnectionFailure, DataTunnelCommon.EDataType.Connection, Encoding.ASCII.GetBytes("Converge socket is null or socket is not previously connected."));
            }
        }

        /// <summary>
        /// Handles one completed receive on the socket passed as state. A positive count is raised
        /// as Command data, scanned for login prompts while login is incomplete, and followed by
        /// the next receive. A zero count or any exception disconnects and is reported with the
        /// DeviceDisconnected status. A socket that is no longer connected gets no further receive,
        /// which ends the loop after Disconnect.
        /// </summary>
        private void OnReceivedData(IAsyncResult ar)
        {
            string disconnectMessage = null;

            Socket client = ar.AsyncState as Socket;

            if (client != null && client.Connected)
            {
                try
                {
                    // The count of bytes placed in _Buffer; zero means the device closed its side.
                    int nBytesRec = client.EndReceive(ar);

                    if (nBytesRec > 0)
                    {
                        byte[] bData = GetByteArrayData(nBytesRec);
                        RaiseBinarySocketMessageReceived(_ConnectionString, CalsaFen.C1LocatorCommon.EDeviceType.Converge,
                            DataTunnelCommon.EStatusValue.Success, DataTunnelCommon.EDataType.Command, bData);

                        //check to see if we have to complete the login process. Done before
                        // re-arming, so a failed login is reported ahead of the device's close.
                        if (!_LoginComplete)
                        {
                            CompleteLoginProcedure(bData);
                        }

                        // Re-arming only after a positive read keeps a single receive outstanding
                        // per socket.
                        SetupReceiveCallback(client);
                    }
                    else
                    {
                        disconnectMessage = string.Format("OnReceivedData client {0}, disconnected.", client.RemoteEndPoint);
                        Disconnect();
                    }
                }
                catch (Exception e)
                {
                    disconnectMessage = string.Format("OnReceivedData error during Receive! Error = {0}", e.Message);
                    Disconnect();
                }

                // Reported through the status of DataReceived: an exception thrown here, on the
                // socket's callback thread, would end the whole process.
                if (disconnectMessage != null)
                {
                    RaiseBinarySocketMessageReceived(_ConnectionString, CalsaFen.C1LocatorCommon.EDeviceType.Converge,
                        DataTunnelCommon.EStatusValue.DeviceDisconnected, DataTunnelCommon.EDataType.Connection, Encoding.ASCII.GetBytes(disconnectMessage));
                }
            }
        }

        /// <summary>
        /// Starts one asynchronous receive into the whole shared buffer, passing the socket as
        /// state. If the receive cannot be started, the error is rethrown wrapped; both callers
        /// catch it and report it through DataReceived.
        /// </summary>
        private void SetupReceiveCallback(Socket sock)
        {
            try
            {
                AsyncCallback recieveData = new AsyncCallback(OnReceivedData);
                sock.BeginReceive(_Buffer, 0, _Buffer.Length, SocketFlags.None, recieveData, sock);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Converge Setup Receive Callback failed! Error = {0}", e.Message));
            }
        }

        /// <summary>
        /// Scans one received chunk as ASCII text and answers each prompt found. The checks are
        /// independent, so a chunk holding several prompts triggers several actions in this order.
        /// Replies go through SendMessage and queue behind anything already waiting. Example:
        /// "user:" queues the user name, "pass:" the password, "Level: Administrator" the
        /// binary-mode command, and "Binary Mode Engaged" sets _LoginComplete, after which no chunk
        /// is scanned.
        /// </summary>
        private void CompleteLoginProcedure(byte[] bData)
        {
            string s = Encoding.ASCII.GetString(bData);

            if (s.Contains("user:"))
            {
                SendUserName();
            }
            if (s.Contains("pass:"))
            {
                SendPassword();
            }
            if (s.Contains("Level: Administrator"))
            {
                SendBinaryMode();
            }
            if (s.Contains("Binary Mode Engaged"))
            {
                _LoginComplete = true;
            }
            if (s.Contains("Invalid"))
            {
                // Disconnects and reports InvalidUserPass; the remaining checks still run on the
                // same chunk.
                NotifyLoginFailed();
            }
            if (s.Contains("Too many connections"))
            {
                // The exception thrown here is caught by OnReceivedData. That handler disconnects
                // again and reports DeviceDisconnected with the exception's message.
                NotifyTooManyConnections();
            }
        }

        /// <summary>
        /// Appends "|^", then turns every '|' byte into CR and every '^' into LF. Any '|' or '^'
        /// already in the message is converted too, which is how "|^BinaryMode" is sent as CR LF,
        /// BinaryMode, CR LF. Example: "abc" becomes the five bytes a, b, c, CR, LF.
        /// </summary>
        private byte[] ConvertStringToByteArray(string message)
        {
            message += "|^";

            byte[] bData = Encoding.ASCII.GetBytes(message);

            for(int nCnt=0; nCnt<bData.Length; nCnt++)
            {
                if(bData[nCnt] == 0x7C)
                {
                    bData[nCnt] = 0x0D;
                }
                if(bData[nCnt] == 0x5E)
                {
                    bData[nCnt] = 0x0A;
                }
            }

            return bData;
        }

        private void SendUserName()
        {
            SendMessage(DataTunnelCommon.EDataType.Command, _UserName);
        }

        private void SendPassword()
        {
            SendMessage(DataTunnelCommon.EDataType.Command, _Password);
        }

        private void SendBinaryMode()
        {
            SendMessage(DataTunnelCommon.EDataType.Command, "|^BinaryMode");
        }

        /// <summary>
        /// Disconnect runs first, so DeviceDisconnected is raised before the InvalidUserPass status
        /// is reported.
        /// </summary>
        private void NotifyLoginFailed()
        {
            Disconnect();

            RaiseBinarySocketMessageReceived(_ConnectionString, CalsaFen.C1LocatorCommon.EDeviceType.Converge,
                DataTunnelCommon.EStatusValue.InvalidUserPass, DataTunnelCommon.EDataType.Connection, Encoding.ASCII.GetBytes("Converge Login process failed. Disconnecting."));
        }

        private void NotifyTooManyConnections()
        {
            // Disconnect runs before the throw, so the socket is already closed when the catch in
            // OnReceivedData sees the exception.
            Disconnect();

            throw new Exception("Converge, too many connections were reported. Disconnecting.");
        }

        /// <summary>
        /// Only one queue thread runs while _QueueThread is set; the thread clears the field itself
        /// once the queue is empty or Connect throws.
        /// </summary>
        private void StartThread()
        {
            if (_QueueThread == null)
            {
                ThreadStart tsDelegate = new ThreadStart(QueueThread);

                _QueueThread = new Thread(tsDelegate);
                _QueueThread.Name = "ConvergeQueueThread";
                _QueueThread.Priority = ThreadPriority.Normal;
                _QueueThread.Start();
            }
        }

        /// <summary>
        /// Runs until the queue is empty or Connect throws. Data that cannot be sent goes back to the
        /// tail, which can change the order, and the loop keeps retrying until the send succeeds.
        /// </summary>
        private void QueueThread()
        {
            // The loop ends when it finds the queue empty, and _QueueThread is cleared afterwards,
            // so a later SendMessage starts a fresh thread.
            while (_CommandQueue.Count != 0)
            {
                byte[] b = null;

                lock (_CommandQueue.SyncRoot)
                {
                    b = (byte[])_CommandQueue.Dequeue();
                }

                // While disconnected, the item is requeued and Connect is called on every pass; it
                // begins a new connection unless one is still pending.
                if (_Socket == null || !_Socket.Connected)
                {
                    lock (_CommandQueue.SyncRoot)
                    {
                        _CommandQueue.Enqueue(b);
                    }

                    try
                    {
                        Connect();
                    }
                    catch (Exception e)
                    {
                        // Reported as OnConnect reports: a throw on this thread ends the process. The
                        // item stays queued, and the next SendMessage starts the thread again.
                        RaiseBinarySocketMessageReceived(_ConnectionString, CalsaFen.C1LocatorCommon.EDeviceType.Converge,
                            DataTunnelCommon.EStatusValue.ConnectionFailure, DataTunnelCommon.EDataType.Connection, Encoding.ASCII.GetBytes(e.Message));
                        break;
                    }
                }
                else
                {
                    try
                    {
                        // A failed send puts the item back at the tail. The next pass retries it,
                        // reconnecting first if the socket has dropped.
                        _Socket.Send(b, b.Length, SocketFlags.None);
                    }
                    catch (Exception)
                    {
                        lock (_CommandQueue.SyncRoot)
                        {
                            _CommandQueue.Enqueue(b);
                        }
                    }
                }
            }

            _QueueThread = null;
        }

        /// <summary>
        /// Binds the new socket to a local card whose address begins like the device's address, so
        /// the connection leaves through that card. The compared prefix is the text before the
        /// first dot at index four or later; when the first part of the address has three digits,
        /// that prefix is the first two parts. The first matching card is used. With no match, or
        /// if Bind throws, the socket stays unbound and the system picks the local address when it
        /// connects.
        /// </summary>
        private void BindSocket(IPEndPoint epServer)
        {
            // Stays -1 when no card matches.
            int nAdd = -1;

            //get our network cards.
            List<IPAddress> listNetworkCards = DataTunnelCommon.GetNetworkCards();

            //get the server's IP Address
            string sIP = epServer.Address.ToString();

            //get the subnet part of the IP Address that we're given.
            sIP = sIP.Substring(0, sIP.IndexOf('.', 4));

            for(int nCnt=0; nCnt<listNetworkCards.Count; nCnt++)
            {
                //resuse var for speed.
                string s = listNetworkCards[nCnt].ToString();
                // Cards are cut with the same rule as the device address, so both prefixes compare
                // like for like.
                s = s.Substring(0, s.IndexOf('.', 4));

                if (sIP == s)
                {
                    nAdd = nCnt;
                    break;
                }
            }

            //if we didn't get a -1 value, then we found a match. Bind to it.
            if (nAdd != -1)
            {
                try
                {
                    // The local port number is set to the same value as the device's port.
                    _Socket.Bind(new IPEndPoint(listNetworkCards[nAdd], _Port));
                }
                catch (Exception)
                {
                    //ignore any bind problems.
                }
            }
        }

        #endregion
    }
}
