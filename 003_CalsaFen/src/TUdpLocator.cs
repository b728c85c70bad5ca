using System;
using System.Net;

namespace CalsaFen
{
    /// <summary>
    /// Timpanogos devices answer on 3602. The discovery bytes are whatever Locator.SetDiscoveryData
    /// gave for Timpanogos. The local port is 0, so the locator never hears its own broadcast.
    /// </summary>
    internal class UdpTimpanogosLocator : UdpLocatorBase, IDisposable
    {
        internal UdpTimpanogosLocator() : base(C1LocatorCommon.TimpanogosListenPort, 0)
        {
        }

        #region IDisposable

        ~UdpTimpanogosLocator()
        {
            Dispose();
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        void IDisposable.Dispose()
        {
            Dispose();
        }

        #endregion

        internal void StartLocating()
        {
            if (_Done)
            {
                _Done = false;
                StartLocating("TimpanogosDiscoverThread");
            }
        }

        internal override void StopLocating()
        {
            _Done = true;
            base.StopLocating();
        }

        protected override void SocketWatcher_GotData(IPAddress address, byte[] data, int length)
        {
            SendDeviceArrival(address, data);
        }
    }

    /// <summary>
    /// NetStream devices get the RoomR discovery bytes set for NetStream. No port of their own is
    /// named anywhere, so they are asked on the Timpanogos discovery port.
    /// </summary>
    internal class UdpNetStreamLocator : UdpLocatorBase, IDisposable
    {
        internal UdpNetStreamLocator() : base(C1LocatorCommon.TimpanogosListenPort, 0)
        {
        }

        #region IDisposable

        ~UdpNetStreamLocator()
        {
            Dispose();
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        void IDisposable.Dispose()
        {
            Dispose();
        }

        #endregion

        internal void StartLocating()
        {
            if (_Done)
            {
                _Done = false;
                StartLocating("NetStreamDiscoverThread");
            }
        }

        internal override void StopLocating()
        {
            _Done = true;
            base.StopLocating();
        }

        protected override void SocketWatcher_GotData(IPAddress address, byte[] data, int length)
        {
            SendDeviceArrival(address, data);
        }
    }
}
