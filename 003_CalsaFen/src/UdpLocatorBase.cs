using System;
using System.Net;
using System.Threading;

namespace CalsaFen
{
    /// <summary>
    /// One UDP locator: wraps a SocketWatcher and, while running, repeats its discovery broadcast
    /// every DiscoverPollTimeInSeconds on a thread of its own. Replies reach the derived class
    /// through SocketWatcher_GotData, which passes the devices on with SendDeviceArrival.
    /// </summary>
    internal abstract class UdpLocatorBase : IDisposable
    {
        private SocketWatcher _SocketWatcher = new SocketWatcher();
        private Thread _DiscoverThread;

        /// <summary>
        /// True while stopped. The derived StartLocating clears it, StopLocating sets it.
        /// </summary>
        protected bool _Done = true;

        internal delegate void DeviceArrivalDelegate(IPAddress address, byte[] data);
        internal event DeviceArrivalDelegate DeviceArrival;

        internal UdpLocatorBase(int listenPort, int localPort)
        {
            _SocketWatcher.ListenPort = listenPort;
            _SocketWatcher.LocalPort = localPort;
            _SocketWatcher.GotData += new SocketWatcher.GotDataDelegate(SocketWatcher_GotData);
        }

        public virtual void Dispose()
        {
            _Done = true;
            _SocketWatcher.StopLocating();
            _SocketWatcher.Dispose();
        }

        void IDisposable.Dispose()
        {
            Dispose();
        }

        /// <summary>
        /// The local card the socket binds to; it takes effect when the socket is next created.
        /// </summary>
        internal IPAddress NetworkCardAddress
        {
            get { return _SocketWatcher.NetworkCardAddress; }
            set { _SocketWatcher.NetworkCardAddress = value; }
        }

        internal void SetDiscoverySendBuffer(byte[] sendBuffer)
        {
            _SocketWatcher.DiscoverySendBuffer = sendBuffer;
        }

        /// <summary>
        /// The first broadcast goes out before this returns, so the socket is open for SendData.
        /// </summary>
        internal void StartLocating(string threadName)
        {
            _SocketWatcher.StartLocating();

            if (_DiscoverThread == null || !_DiscoverThread.IsAlive)
            {
                _DiscoverThread = new Thread(new ThreadStart(DiscoverThread));
                _DiscoverThread.Name = threadName;
                _DiscoverThread.IsBackground = true;
                _DiscoverThread.Start();
            }
        }

        internal virtual void StopLocating()
        {
            _SocketWatcher.StopLocating();
        }

        /// <summary>
        /// Sends data to one address, or to every device when address is IPAddress.Broadcast.
        /// </summary>
        internal bool SendData(IPAddress address, byte[] data)
        {
            return _SocketWatcher.SendData(address, data);
        }

        internal bool SendDiscovery(IPAddress address)
        {
            return _SocketWatcher.SendData(address, _SocketWatcher.DiscoverySendBuffer);
        }

        protected abstract void SocketWatcher_GotData(IPAddress address, byte[] data, int length);

        protected void SendDeviceArrival(IPAddress address, byte[] data)
        {
            if (DeviceArrival != null)
            {
                DeviceArrival(address, data);
            }
        }

        private void DiscoverThread()
        {
            while (!_Done)
            {
                // Sleeps in short steps so that StopLocating ends the thread promptly.
                for (int i = 0; i < C1LocatorCommon.DiscoverPollTimeInSeconds * 10 && !_Done; i++)
                {
                    Thread.Sleep(100);
                }

                if (!_Done)
                {
                    // Restarts the watcher's threads if they died and broadcasts again.
                    _SocketWatcher.StartLocating();
                }
            }
        }
    }
}
