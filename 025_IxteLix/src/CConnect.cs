// Needed as IxteLix.CConnect by 026 RoomRSmartQ, 004 CommMgr, 002 BrilaTor, 010 QuaneTia, 013, 015, 027, 014 (upgrade).
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace IxteLix
{
    /// <summary>
    /// Version-3 connect (login) command: a status byte, a message string payload and the nested
    /// CConnection payload, sent as a whole packet of type CONNECT (2).
    /// </summary>
    public class CConnect : INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SConnect
        {
            public bool SuccessStatus;
            public string Message;
        }

        private SConnect _Connect = new SConnect();
        private CConnection _Connection = new CConnection();
        private bool _SendNotification = true;

        public CConnect()
        {
            _Connect.Message = String.Empty;
            SetDefaultValues();
        }

        public CConnect(CConnect connect) : this()
        {
            SetValues(connect);
        }

        /// <summary>
        /// Upgrades a version-1 command (014 FileUpConvert); the values go through this version's
        /// setters.
        /// </summary>
        public CConnect(RmrProtocol.CConnect obj) : this()
        {
            SuccessStatus = obj.SuccessStatus;
            Message = obj.Message;
            Connection = new CConnection(obj.Connection);
        }

        /// <summary>
        /// Upgrades a version-2 command (014 FileUpConvert).
        /// </summary>
        public CConnect(RmrProtocol_V2.CConnect obj) : this()
        {
            SuccessStatus = obj.SuccessStatus;
            Message = obj.Message;
            Connection = new CConnection(obj.Connection);
        }

        public bool SuccessStatus
        {
            get { return _Connect.SuccessStatus; }
            set { _Connect.SuccessStatus = value; OnPropertyChanged("SuccessStatus"); }
        }

        public string Message
        {
            get { return _Connect.Message; }
            set { if (IsValidMessage(value)) { _Connect.Message = value; OnPropertyChanged("Message"); } }
        }

        /// <summary>
        /// Stores the given reference without copying.
        /// </summary>
        public CConnection Connection
        {
            get { return _Connection; }
            set { _Connection = value; OnPropertyChanged("Connection"); }
        }

        public virtual void SetDefaultValues()
        {
            SuccessStatus = false;
            Message = "";
            _Connection.SetDefaultValues();
        }

        public void SetValues(CConnect connect)
        {
            SuccessStatus = connect.SuccessStatus;
            Message = connect.Message;
            Connection = new CConnection(connect.Connection);
        }

        public override bool Equals(object other)
        {
            return other is CConnect &&
                _Connect.SuccessStatus == ((CConnect)other)._Connect.SuccessStatus &&
                _Connect.Message == ((CConnect)other)._Connect.Message &&
                _Connection.Equals(((CConnect)other)._Connection);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Fields go out as status, message, connection; SetPacketData reads them in that order.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.Connect, 3);
            C1Packet.SPayload sMessage = C1Packet.CreateStringPayload(_Connect.Message, 0);
            C1Packet.SPayload sConnection;
            _Connection.GetPayloadData(out sConnection);
            uint offset = 0;
            packet.Payload.Payload = new byte[1 + sMessage.Header.PayloadLength + sConnection.Header.PayloadLength];
            BitConverter.GetBytes(_Connect.SuccessStatus).CopyTo(packet.Payload.Payload, offset);
            offset += 1;
            C1Packet.PayloadToByteArray(sMessage).CopyTo(packet.Payload.Payload, offset);
            offset += sMessage.Header.PayloadLength;
            C1Packet.PayloadToByteArray(sConnection).CopyTo(packet.Payload.Payload, offset);
            offset += sConnection.Header.PayloadLength;
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// A packet of another type returns false with no field changed. A short buffer returns
        /// false; fields read before it keep their new values.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool bRet = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.Connect)
            {
                try
                {
                    uint offset = 0;
                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)offset);
                    offset += 1;
                    Message = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset).Payload);
                    bRet = _Connection.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset), false, true);
                }
                catch
                {
                    bRet = false;
                }
            }
            else
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Null and more than 256 characters are rejected, and the old message stays.
        /// </summary>
        protected bool IsValidMessage(string message)
        {
            return message != null && message.Length <= 256;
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
