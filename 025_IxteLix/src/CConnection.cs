// Needed as IxteLix.CConnection by CConnect's Connection (004 CommMgr, 002 BrilaTor, 010 QuaneTia, 014).
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace IxteLix
{
    /// <summary>
    /// Version-3 login details carried inside a CConnect packet, laid out as version 1's
    /// CConnection: status, user name, password, three ports, device ID and device type.
    /// </summary>
    public class CConnection : INotifyPropertyChanged
    {
        /// <summary>
        /// GetPayloadData writes these fields in the order declared here, and SetPayloadData reads
        /// them back in that order. The ports travel but no caller reads them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SConnection
        {
            public bool SuccessStatus;
            public string UsrName;
            public string Password;
            public ushort CommandPort;
            public ushort MeterPort;
            public ushort FirmwarePort;
            public uint DeviceID;
            public ushort DeviceType;
        }

        private SConnection _Connection = new SConnection();
        private bool _SendNotification = true;

        public CConnection()
        {
            _Connection.UsrName = String.Empty;
            _Connection.Password = String.Empty;
            SetDefaultValues();
        }

        public CConnection(CConnection connection) : this()
        {
            SetValues(connection);
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public CConnection(RmrProtocol.CConnection obj) : this()
        {
            SuccessStatus = obj.SuccessStatus;
            UsrName = obj.UsrName;
            Password = obj.Password;
            _Connection.CommandPort = obj.CommandPort;
            _Connection.MeterPort = obj.MeterPort;
            _Connection.FirmwarePort = obj.FirmwarePort;
            DeviceID = obj.DeviceID;
            DeviceType = obj.DeviceType;
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CConnection(RmrProtocol_V2.CConnection obj) : this()
        {
            SuccessStatus = obj.SuccessStatus;
            UsrName = obj.UsrName;
            Password = obj.Password;
            _Connection.CommandPort = obj.CommandPort;
            _Connection.MeterPort = obj.MeterPort;
            _Connection.FirmwarePort = obj.FirmwarePort;
            DeviceID = obj.DeviceID;
            DeviceType = obj.DeviceType;
        }

        public bool SuccessStatus
        {
            get { return _Connection.SuccessStatus; }
            set { _Connection.SuccessStatus = value; OnPropertyChanged("SuccessStatus"); }
        }

        public string UsrName
        {
            get { return _Connection.UsrName; }
            set { if (IsValidString(value)) { _Connection.UsrName = value; OnPropertyChanged("UsrName"); } }
        }

        public string Password
        {
            get { return _Connection.Password; }
            set { if (IsValidString(value)) { _Connection.Password = value; OnPropertyChanged("Password"); } }
        }

        public uint DeviceID
        {
            get { return _Connection.DeviceID; }
            set { _Connection.DeviceID = value; OnPropertyChanged("DeviceID"); }
        }

        public ushort DeviceType
        {
            get { return _Connection.DeviceType; }
            set { _Connection.DeviceType = value; OnPropertyChanged("DeviceType"); }
        }

        public virtual void SetDefaultValues()
        {
            SuccessStatus = false;
            UsrName = "";
            Password = "";
            _Connection.CommandPort = 0;
            _Connection.MeterPort = 0;
            _Connection.FirmwarePort = 0;
            DeviceID = 0;
            DeviceType = 0;
        }

        public void SetValues(CConnection connection)
        {
            _Connection = connection._Connection;
        }

        public override bool Equals(object other)
        {
            return other is CConnection &&
                _Connection.SuccessStatus == ((CConnection)other)._Connection.SuccessStatus &&
                _Connection.UsrName == ((CConnection)other)._Connection.UsrName &&
                _Connection.Password == ((CConnection)other)._Connection.Password &&
                _Connection.CommandPort == ((CConnection)other)._Connection.CommandPort &&
                _Connection.MeterPort == ((CConnection)other)._Connection.MeterPort &&
                _Connection.FirmwarePort == ((CConnection)other)._Connection.FirmwarePort &&
                _Connection.DeviceID == ((CConnection)other)._Connection.DeviceID &&
                _Connection.DeviceType == ((CConnection)other)._Connection.DeviceType;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Payload type 68, as in version 1: one byte of status, the two string payloads, then 2 + 2
        /// + 2 bytes of ports, 4 of device ID and 2 of device type.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Connection, 3);
            C1Packet.SPayload sUsrName = C1Packet.CreateStringPayload(_Connection.UsrName, 0);
            C1Packet.SPayload sPassword = C1Packet.CreateStringPayload(_Connection.Password, 0);
            uint offset = 0;
            payload.Payload = new byte[1 + sUsrName.Header.PayloadLength + sPassword.Header.PayloadLength + 2 + 2 + 2 + 4 + 2];
            BitConverter.GetBytes(_Connection.SuccessStatus).CopyTo(payload.Payload, offset);
            offset += 1;
            C1Packet.PayloadToByteArray(sUsrName).CopyTo(payload.Payload, offset);
            offset += sUsrName.Header.PayloadLength;
            C1Packet.PayloadToByteArray(sPassword).CopyTo(payload.Payload, offset);
            offset += sPassword.Header.PayloadLength;
            BitConverter.GetBytes(_Connection.CommandPort).CopyTo(payload.Payload, offset);
            offset += 2;
            BitConverter.GetBytes(_Connection.MeterPort).CopyTo(payload.Payload, offset);
            offset += 2;
            BitConverter.GetBytes(_Connection.FirmwarePort).CopyTo(payload.Payload, offset);
            offset += 2;
            BitConverter.GetBytes(_Connection.DeviceID).CopyTo(payload.Payload, offset);
            offset += 4;
            BitConverter.GetBytes(_Connection.DeviceType).CopyTo(payload.Payload, offset);
            offset += 2;
            C1Packet.CalculatePayloadLength(ref payload);
            return true;
        }

        /// <summary>
        /// Reads the fields in the order GetPayloadData writes them. Another payload type, or a
        /// buffer too short, returns false; fields read before the failure keep their new values.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool bRet = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Connection)
            {
                _SendNotification = sendNotifications;
                try
                {
                    uint offset = 0;
                    SuccessStatus = BitConverter.ToBoolean(payload.Payload, (int)offset);
                    offset += 1;
                    UsrName = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref offset).Payload);
                    Password = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref offset).Payload);
                    _Connection.CommandPort = BitConverter.ToUInt16(payload.Payload, (int)offset);
                    offset += 2;
                    _Connection.MeterPort = BitConverter.ToUInt16(payload.Payload, (int)offset);
                    offset += 2;
                    _Connection.FirmwarePort = BitConverter.ToUInt16(payload.Payload, (int)offset);
                    offset += 2;
                    DeviceID = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    offset += 4;
                    DeviceType = BitConverter.ToUInt16(payload.Payload, (int)offset);
                    offset += 2;
                }
                catch
                {
                    bRet = false;
                }
                _SendNotification = true;
            }
            else
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Null and more than 256 characters are rejected, and the old value stays.
        /// </summary>
        protected bool IsValidString(string value)
        {
            return value != null && value.Length <= 256;
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null && _SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
