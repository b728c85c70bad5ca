using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Collections;

namespace CalsaFen
{
    /// <summary>
    /// Owns one UDP socket and two threads: one receives datagrams into a queue, the other drains
    /// the queue and raises GotData. Set the ports, address and send buffer before the first
    /// StartLocating.
    /// </summary>
    internal class SocketWatcher : IDisposable
    {
        private byte[] _DiscoverySendBuffer;
        bool _Invalid;
        int _ListenPort;
        private int _LocalPort;
        IPAddress _NetworkCardAddress = IPAddress.None;
        private Socket _Socket;
        private const ushort _MaxBufferLength = 65507;	// In bytes: the largest UDP payload, so no reply is cut

        private Thread _RecQueueThread;

        Queue _RecCommandQueue = new Queue();
        private Boolean _QuitThread = true;
        private Thread _SocketReceiveThread;
        
        struct QueueData {
            public IPAddress address;
            public byte[] data;
        }

        #region IDisposable
        // destructor
        ~SocketWatcher()
        {
            Dispose();

        }

        void IDisposable.Dispose()
        {
            Dispose();
        }

        /// <summary>
        /// Each step has its own try, so a failure in Shutdown or Close still lets the later steps
        /// run. Clearing _Socket lets a later StartLocating build a new socket.
        /// </summary>
        public void Dispose()
        {
            _QuitThread = true;

            try
            {
                if (_Socket != null)
                {
                    _Socket.Shutdown(SocketShutdown.Both);
                }
            }
            catch
            {
                // it is not critical that this fails. Leave it be.
            }

            try
            {
                if (_Socket != null)
                {
                    _Socket.Close();
                }
            }
            catch
            {
                // it is not critical that this fails. Leave it be.
            }

            try
            {
                if (_Socket != null)
                {
                    _Socket.Dispose();
                }
            }
            catch
            {
                // it is not critical that this fails. Leave it be.
            }
            _Socket = null;
        }
        #endregion

        public struct SocketState
        {
            public System.Net.EndPoint e;
            public System.Net.Sockets.Socket s;

            public SocketState(System.Net.EndPoint ep, System.Net.Sockets.Socket skt)
            {
                e = ep;
                s = skt;
            }
        }

        internal event GotDataDelegate GotData;


        // socket buffers for discovery messages
        /// <remarks>
        /// Same as DiscoveryMessageBuffer
        /// </remarks>
        public byte[] DiscoverySendBuffer
        {
            get { return _DiscoverySendBuffer; }
            set { _DiscoverySendBuffer = value; }
        }
        public bool Invalid { get { return _Invalid; } }
        public int ListenPort
        {
            get { return _ListenPort; }
            set { _ListenPort = value; }
        }
        public int LocalPort
        {
            get { return _LocalPort; }
            set { _LocalPort = value; }
        }
        public IPAddress NetworkCardAddress
        {
            get { return _NetworkCardAddress; }
            set { _NetworkCardAddress = value; }
        }

        /// <summary>
        /// Can be called repeatedly, such as on each poll. It restarts dead threads, creates the
        /// socket only when none exists, and broadcasts the discovery buffer every time.
        /// </summary>
        public bool StartLocating()
        {
            bool status = false;
            _QuitThread = false;

            // First, we want to make sure the process data thread is alive
            if (_RecQueueThread == null || !_RecQueueThread.IsAlive)
            {
                try
                {
                    var p = new ThreadStart(ProcessDataThread);
                    _RecQueueThread = new Thread(p);
                    _RecQueueThread.Name = "DataProcessThread";
                    _RecQueueThread.Priority = ThreadPriority.Normal;
                    _RecQueueThread.Start();
                    
                }
                catch
                {
                    // the thread could not be started; carry on with the socket
                }
            }
            
            try
            {
                if (_Socket == null)
                {
                    _Socket = new Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, ProtocolType.Udp);
                    _Socket.Blocking = true;

                    // The blocking receive wakes every 100 ms with a timeout exception, which lets
                    // DataReceiveThread recheck _QuitThread.
                    _Socket.ReceiveTimeout = 100;
                    // Required for SendTo to IPAddress.Broadcast; without it the send throws.
                    _Socket.EnableBroadcast = true;

                    // The socket is created only while _Socket is null. Changes to
                    // NetworkCardAddress and LocalPort after the first start take effect only
                    // after Dispose.
                    _Socket.Bind(new IPEndPoint(_NetworkCardAddress, _LocalPort));
                }

                // then, we want to make sure the socket watcher thread is alive
                // The thread does this for us, so in case it's died, we want to go through and delete it
                if (_SocketReceiveThread == null || !_SocketReceiveThread.IsAlive)
                {
                    var s = new ThreadStart(DataReceiveThread);
                    _SocketReceiveThread = new Thread(s);
                    _SocketReceiveThread.Name = "DataReceiveThread";
                    _SocketReceiveThread.Priority = ThreadPriority.Normal;

                    _SocketReceiveThread.Start();
                }

                // finally, send out our discovery packet
                try
                {
                    // Sends to the limited broadcast address on ListenPort. A failed send closes
                    // and drops the socket, so the next call creates a new socket on the same port.
                    _Socket.SendTo(_DiscoverySendBuffer, _DiscoverySendBuffer.Length, SocketFlags.None, new IPEndPoint(IPAddress.Broadcast, _ListenPort));
                }
                catch
                {
                    // nothing doing. Keep trying.
                    _Socket.Close();
                    _Socket = null;
                }
            }
            catch (Exception e)
            {
                // Only socket errors mark the watcher Invalid; other exceptions are ignored.
                if (e is SocketException)
                {
                    _Invalid = true;
                }
            }
            return status;
        }

        /// <summary>
        /// Sends data from the watcher's own socket to one address on ListenPort, so the reply
        /// arrives here like a reply to the broadcast. Returns false while no socket is open or
        /// when the send fails.
        /// </summary>
        public bool SendData(IPAddress address, byte[] data)
        {
            bool status = false;

            try
            {
                _Socket.SendTo(data, data.Length, SocketFlags.None, new IPEndPoint(address, _ListenPort));
                status = true;
            }
            catch
            {
                // the socket is not open or the send failed
            }
            return status;
        }

        public void StopLocating()
        {
            // The receive thread is not aborted. It leaves its loop within one 100 ms receive
            // timeout.
            _QuitThread = true;


            try
            {
                if (_RecQueueThread != null)
                    _RecQueueThread.Abort();
            }
            catch
            {
                // not critical that this fails
            }
        }

        private void DataReceiveThread()
        {
            byte[] dataBuf = new byte[_MaxBufferLength];
            // ReceiveFrom overwrites this endpoint with the sender. Its IPv4 type has to match the
            // socket's address family.
            EndPoint newClient = new IPEndPoint(IPAddress.Broadcast, _ListenPort);

            while (!_QuitThread)
            {
                try
                {
                    // Receive timeouts are swallowed by the catch below.
                    int size = _Socket.ReceiveFrom(dataBuf, 0, _MaxBufferLength, SocketFlags.None, ref newClient);

                    if (size > 0)
                    {
                        QueueData rec = new QueueData();

                        // Every queued buffer is _MaxBufferLength bytes whatever the received
                        // size. Bytes past the received length are zero, and GotData reports the
                        // whole buffer's length.
                        rec.data = new byte[_MaxBufferLength];
                        Array.Copy(dataBuf, 0, rec.data, 0, size);

                        rec.address = GetIpAddress(newClient);

                        lock (_RecCommandQueue.SyncRoot)
                        {
                            _RecCommandQueue.Enqueue(rec);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns null for any endpoint that is not an IPEndPoint.
        /// </summary>
        private IPAddress GetIpAddress(EndPoint ep)
        {
            // use the IPEndPoint class to retrieve the IP address
            var epep = ep as IPEndPoint;
            if (epep != null)
            {
                return epep.Address;
            }
            else
            {
                return null;
            }
        }

        private void SendGotData(IPAddress address, byte[] data, int length)
        {
            if (GotData != null)
            {
                GotData(address, data, length);
            }
        }

        private void DebugGotDataBuffer(IPAddress address, byte[] ary)
        {
            string str;

            str = String.Format("Got Data on {0}:\t", address.ToString());
            string strPack = System.Text.Encoding.ASCII.GetString(ary).Replace("\0", " ");
        }

        private void ProcessDataThread()
        {
            while (!_QuitThread)
            {
                if (_RecCommandQueue.Count > 0)
                {
                    // Waits 50 ms before each dequeue, so at most about 20 packets per second
                    // reach GotData.
                    Thread.Sleep(50);
                    // Exceptions from GotData handlers are discarded, so the loop keeps running.
                    try
                    {
                        QueueData returnCommand;
                        lock (_RecCommandQueue.SyncRoot)
                        {
                            returnCommand = (QueueData)_RecCommandQueue.Dequeue();
                        }

                        if (returnCommand.data.Length > _DiscoverySendBuffer.Length)
                        {
                            // empty discovery packets aren't sent outside SocketWatcher (just to save processing)
                            if (returnCommand.address != _NetworkCardAddress)
                            {
                                SendGotData(returnCommand.address, returnCommand.data, returnCommand.data.Length);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // Poll interval while the queue is empty.
                    Thread.Sleep(10);
                }
            }
            try
            {
                // Aborts the current thread, which ends it once _QuitThread is set.
                _RecQueueThread.Abort();
                _RecQueueThread = null;
            }
            catch
            {
                // no effect, don't care
            }

        }
        internal delegate void GotDataDelegate(IPAddress address, byte[] data, int length);
    }
}
