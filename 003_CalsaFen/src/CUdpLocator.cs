/*
 * Two UdpLocatorBase subclasses, one for Converge and one for Interact. Each builds its own
 * discovery payload, hands it to SetDiscoverySendBuffer and starts the base locating thread under
 * its own name. Each reply the base reports is forwarded as a device arrival, with the received
 * length dropped. StartLocating acts only while _Done is true and clears it, so a second call
 * before StopLocating does nothing.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace CalsaFen
{
    internal class UdpConvergeLocator : UdpLocatorBase, IDisposable
    {
        internal UdpConvergeLocator() : base(C1LocatorCommon.ConvergeListenPort,C1LocatorCommon.ConvergeListenPort)
        {
        }

        #region IDisposable

        ~UdpConvergeLocator()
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

        /// <summary>
        /// First byte of the Converge discovery request; together with the family byte it forms the
        /// two-byte payload 0x77, 0x04.
        /// </summary>
        private const byte _SyncHeader = 0x77;

        private const byte _ConvergeFamily = 0x04;

        internal void StartLocating()
        {
            // Converge components listen on 3487
            if (_Done)
            {
                _Done = false;
                byte[] sendBuf = { _SyncHeader, _ConvergeFamily };
                SetDiscoverySendBuffer(sendBuf);
                StartLocating("ConvergeDiscoverThread");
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

    internal class UdpInteractLocator : UdpLocatorBase, IDisposable
    {
        /// <summary>
        /// Passes 0 where the Converge locator passes its port a second time.
        /// </summary>
        internal UdpInteractLocator() : base(C1LocatorCommon.InteractListenPort, 0)
        {
        }

        #region IDisposable

        ~UdpInteractLocator()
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
                // send a (presumably) version-independent search string
                byte[] dataString = Encoding.ASCII.GetBytes("RAVII?" + (char)0x0d + (char)0x0a);
                SetDiscoverySendBuffer(dataString);
                StartLocating("InteractDiscoverThread");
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
