/*
 * Keeps one DeviceTunnel per connection string and forwards connects, sends and disconnects to it.
 * A send to a connection string that is not held returns DeviceNotFound. DeviceTunnel creates a
 * ConvergeDeviceTunnel or TimpanogosDeviceTunnel from the device type and relays that tunnel's
 * DataReceived and DeviceDisconnected events upward. DataTunnel raises those events again, first
 * dropping a device whose status is DeviceDisconnected. Both classes release their tunnels through
 * Disconnect, which Dispose and the finalizers call.
 */
using System;
using System.Collections.Generic;

namespace BrilaTor
{
    public class DataTunnel : IDisposable
    {
        /// <summary>
        /// Keyed by connection string. Each stored tunnel is subscribed to this object's two
        /// handlers, and DisconnectFromDevice detaches them before the entry is removed.
        /// </summary>
        private Dictionary<string, DeviceTunnel> _Devices = new Dictionary<string,DeviceTunnel>();

        public DataTunnel()
        {
        }

        ~DataTunnel()
        {
            Dispose();
        }

        /// <summary>
        /// Disconnects and disposes each device but leaves it in the dictionary.
        /// DeviceTunnel.Dispose disconnects again, which does nothing once its tunnel has been
        /// cleared.
        /// </summary>
        public virtual void Dispose()
        {
            foreach (KeyValuePair<string, DeviceTunnel> kvp in _Devices)
            {
                kvp.Value.Disconnect();
                kvp.Value.Dispose();
            }
        }

        public event DataTunnelCommon.DataReceivedDelegate DataReceived;
        public event DataTunnelCommon.DisconnectedDelegate DeviceDisconnected;
        
        /// <summary>
        /// Returns the device tunnel's status, for example ConnectionPending from a Converge
        /// connect.
        /// </summary>
        public virtual DataTunnelCommon.EStatusValue ConnectToDevice(CalsaFen.C1LocatorCommon.EDeviceType devType, string connectionString, byte[] connectData, string userName = "", string password = "")
        {
            DataTunnelCommon.EStatusValue status = DataTunnelCommon.EStatusValue.Success;

            // Connecting with an existing key reuses its tunnel. A new tunnel is stored before it
            // connects, so a failure reported while Connect runs finds it and drops it; if Connect
            // throws, it is not stored.
            if (!_Devices.ContainsKey(connectionString))
            {
                DeviceTunnel newTunnel = new DeviceTunnel();
                newTunnel.DataReceived += new DataTunnelCommon.DataReceivedDelegate(DeviceTunnel_DataReceived);
                newTunnel.DeviceDisconnected += new DataTunnelCommon.DisconnectedDelegate(DeviceTunnel_DeviceDisconnected);
                _Devices.Add(connectionString, newTunnel);
                try
                {
                    status = newTunnel.Connect(devType, connectionString, connectData, userName, password);
                }
                catch
                {
                    _Devices.Remove(connectionString);
                    throw;
                }
            }
            else
            {
                // Reconnecting an existing entry replaces its inner tunnel, because each connect
                // routine disconnects the previous one first.
                status = _Devices[connectionString].Connect(devType, connectionString, connectData, userName, password);
            }

            return status;
        }



        /// <summary>
        /// Disconnect runs while the handlers are still attached, so the device's
        /// DeviceDisconnected reaches listeners before the handlers are detached and the entry
        /// removed. A connection string that is not held returns Success and does nothing.
        /// </summary>
        public virtual DataTunnelCommon.EStatusValue DisconnectFromDevice(string connectionString)
        {
            DataTunnelCommon.EStatusValue status = DataTunnelCommon.EStatusValue.Success;

            if (_Devices.ContainsKey(connectionString))
            {
                status = _Devices[connectionString].Disconnect();
                // A new delegate over the same method and target removes the earlier subscription,
                // because delegates compare by target and method.
                _Devices[connectionString].DataReceived -= new DataTunnelCommon.DataReceivedDelegate(DeviceTunnel_DataReceived);
                _Devices[connectionString].DeviceDisconnected -= new DataTunnelCommon.DisconnectedDelegate(DeviceTunnel_DeviceDisconnected);
                _Devices.Remove(connectionString);
            }

            return status;
        }

        public virtual DataTunnelCommon.EStatusValue SendCommandToDevice(string connectionString, DataTunnelCommon.EDataType dataType, byte[] data)
        {
            DataTunnelCommon.EStatusValue status = DataTunnelCommon.EStatusValue.DeviceNotFound;

            if (_Devices.ContainsKey(connectionString))
            {
                status = _Devices[connectionString].SendCommand(dataType, data);
            }

            return status;
        }

        /// <summary>
        /// When a device reports DeviceDisconnected, it is removed before listeners hear the
        /// status. Removing it calls the device's Disconnect; for a ConvergeDeviceTunnel that
        /// raises DeviceDisconnected before this DataReceived is passed on.
        /// </summary>
        protected virtual void DeviceTunnel_DataReceived(string connectionString, CalsaFen.C1LocatorCommon.EDeviceType devType, DataTunnelCommon.EStatusValue status, BrilaTor.DataTunnelCommon.EDataType dataType, byte[] data)
        {
            //if we received a DeviceDisconnected, then let's disconnect the device.
            if (status == DataTunnelCommon.EStatusValue.DeviceDisconnected)
            {
                DisconnectFromDevice(connectionString);
            }

            if (DataReceived != null)
            {
                DataReceived(connectionString, devType, status, dataType, data);
            }
        }

        protected virtual void DeviceTunnel_DeviceDisconnected(string message)
        {
            if (DeviceDisconnected != null)
            {
                DeviceDisconnected(message);
            }
        }

    }

    partial class DeviceTunnel : IDisposable
    {
        private CalsaFen.C1LocatorCommon.EDeviceType _DeviceType;
        /// <summary>
        /// Null before a tunnel is created and after Disconnect; SendCommand reports DeviceNotFound
        /// while it is null.
        /// </summary>
        private IDevTunnel _DevTunnel;

        #region Events

        public event DataTunnelCommon.DataReceivedDelegate DataReceived;
        public event DataTunnelCommon.DisconnectedDelegate DeviceDisconnected;

        #endregion

        public DeviceTunnel()
        {

        }

        ~DeviceTunnel()
        {
            Dispose();
        }

        /// <summary>
        /// Dispose only disconnects, so the object can still be connected again afterwards.
        /// </summary>
        public void Dispose()
        {
            Disconnect();
        }

        /// <summary>
        /// Types not listed here, including Conversion and HomeAutomation, return Success without
        /// creating a tunnel, so later sends report DeviceNotFound.
        /// </summary>
        public DataTunnelCommon.EStatusValue Connect(CalsaFen.C1LocatorCommon.EDeviceType devType, string connectionString, byte[] data, string userName, string password)
        {
            DataTunnelCommon.EStatusValue status = DataTunnelCommon.EStatusValue.Success;

            _DeviceType = devType;

            switch(devType)
            {
                case CalsaFen.C1LocatorCommon.EDeviceType.Converge:
                    status = ConnectConverge(connectionString, userName, password);
                    break;
                case CalsaFen.C1LocatorCommon.EDeviceType.Interact:
                    status = ConnectInteract(connectionString, userName, password);
                    break;
                case CalsaFen.C1LocatorCommon.EDeviceType.Timpanogos:
                    status = ConnectTimpanogos(connectionString, data);
                    break;
            }

            return status;
        }

        /// <summary>
        /// Returns DeviceDisconnected when there is no tunnel, and the tunnel's own status
        /// otherwise. Events are detached after the tunnel's Disconnect, so its DeviceDisconnected
        /// still reaches this object's listeners.
        /// </summary>
        public DataTunnelCommon.EStatusValue Disconnect()
        {
            DataTunnelCommon.EStatusValue status = DataTunnelCommon.EStatusValue.DeviceDisconnected;

            if (_DevTunnel != null)
            {
                status = _DevTunnel.Disconnect();
                _DevTunnel.DataReceived -= new DataTunnelCommon.DataReceivedDelegate(DevTunnel_DataReceived);
                _DevTunnel.DeviceDisconnected -= new DataTunnelCommon.DisconnectedDelegate(DevTunnel_DeviceDisconnected);
                _DevTunnel = null;
            }

            return status;
        }

        /// <summary>
        /// Returns whatever the tunnel returns, for example MessagePending from the Converge send
        /// queue.
        /// </summary>
        public DataTunnelCommon.EStatusValue SendCommand(DataTunnelCommon.EDataType dataType, byte[] data)
        {
            DataTunnelCommon.EStatusValue status = DataTunnelCommon.EStatusValue.DeviceNotFound;

            if(_DevTunnel != null)
            {
                status = _DevTunnel.SendMessage(dataType, data);
            }

            return status;

        }

        /// <summary>
        /// Disconnects any earlier tunnel first, so each connect gets a fresh ConvergeDeviceTunnel
        /// with an empty send queue. The port comes from ConvergeListenPort, so the connection
        /// string must be only an IP address.
        /// </summary>
        private DataTunnelCommon.EStatusValue ConnectConverge(string connectionString, string userName, string password)
        {
            Disconnect();
            _DevTunnel = new ConvergeDeviceTunnel(connectionString, CalsaFen.C1LocatorCommon.ConvergeListenPort, userName, password);
            _DevTunnel.DataReceived += new DataTunnelCommon.DataReceivedDelegate(DevTunnel_DataReceived);
            _DevTunnel.DeviceDisconnected +=new DataTunnelCommon.DisconnectedDelegate(DevTunnel_DeviceDisconnected);

            return _DevTunnel.Connect();
        }

        /// <summary>
        /// Expects "host:port". Example: "host:5000" gives nEnd 4, s "host" and port 5000. Without
        /// a colon, the port substring starts past the end and Substring throws; a non-numeric port
        /// makes Convert.ToInt32 throw. Either exception comes before Disconnect, so the earlier
        /// tunnel stays in place.
        /// </summary>
        private DataTunnelCommon.EStatusValue ConnectTimpanogos(string connectionString, byte[] data)
        {
            int nEnd = connectionString.IndexOf(":");
            if (nEnd == -1)
            {
                nEnd = connectionString.Length;
            }

            string s = connectionString.Substring(0, nEnd);

            int nPort = Convert.ToInt32(connectionString.Substring(nEnd+1, connectionString.Length-nEnd-1));
            
            Disconnect();
            _DevTunnel = new TimpanogosDeviceTunnel(s, nPort, data);
            _DevTunnel.DataReceived += new DataTunnelCommon.DataReceivedDelegate(DevTunnel_DataReceived);
            _DevTunnel.DeviceDisconnected += new DataTunnelCommon.DisconnectedDelegate(DevTunnel_DeviceDisconnected);
            return _DevTunnel.Connect();
        }

        private void DevTunnel_DeviceDisconnected(string message)
        {
            if (DeviceDisconnected != null)
            {
                DeviceDisconnected(message);
            }
        }

        private void DevTunnel_DataReceived(string connectionString, CalsaFen.C1LocatorCommon.EDeviceType devType, DataTunnelCommon.EStatusValue status, DataTunnelCommon.EDataType dataType, byte[] data)
        {
            if (DataReceived != null)
            {
                DataReceived(connectionString, devType, status, dataType, data);
            }
        }
    }
}
