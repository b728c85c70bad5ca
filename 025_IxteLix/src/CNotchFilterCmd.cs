// Needed as IxteLix.CNotchFilterCmd by 026 RoomRSmartQ, 010 QuaneTia, 013, 018, 020, 027, 031, 014 (upgrade).
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace IxteLix
{
    /// <summary>
    /// Notch filter command, sent as a whole packet of type NOTCH_FILTER_CMD. It is the parametric
    /// EQ command (CPeqFilterCmd) without the gain: the same ranges, grid and field order.
    /// </summary>
    public class CNotchFilterCmd : INotifyPropertyChanged
    {
        /// <summary>
        /// The wire bytes are written field by field in GetPacketData. ID and Message travel but no
        /// caller reads them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SNotchFilterCmd
        {
            public decimal Frequency;
            public decimal Bandwidth;
            public bool SuccessStatus;
            public UInt32 ID;
            public byte Enable;
            public string Message;
            public string GroupName;
            public UInt32 GroupID;
            public ushort GroupType;
        }

        private SNotchFilterCmd _NotchFilterCmd = new SNotchFilterCmd();
        private CLocationID _LocationID = new CLocationID();
        private bool _SendNotification = true;

        public CNotchFilterCmd()
        {
            _NotchFilterCmd.Message = String.Empty;
            _NotchFilterCmd.GroupName = String.Empty;
            SetDefaultValues();
        }

        public CNotchFilterCmd(CNotchFilterCmd notchfiltercmd) : this()
        {
            SetValues(notchfiltercmd);
        }

        /// <summary>
        /// Upgrades a version-2 command (014 FileUpConvert): V2's Bypass feeds Enable, and the
        /// values go through this version's setters.
        /// </summary>
        public CNotchFilterCmd(RmrProtocol_V2.CNotchFilterCmd obj) : this()
        {
            LocationID = new CLocationID(obj.LocationID);
            Bandwidth = obj.Bandwidth;
            Enable = obj.Bypass;
            Frequency = obj.Frequency;
            GroupName = obj.GroupName;
        }

        /// <summary>
        /// Clamped to 20..20000 Hz; a value off the 0.01 Hz grid is ignored.
        /// </summary>
        public decimal Frequency
        {
            get { return _NotchFilterCmd.Frequency; }
            set
            {
                decimal displayValue = Math.Min(Math.Max(value, 20.00m), 20000.00m);
                if (IsOnGrid(displayValue))
                {
                    _NotchFilterCmd.Frequency = displayValue;
                    OnPropertyChanged("Frequency");
                }
            }
        }

        /// <summary>
        /// Clamped to 0.05..5.00; a value off the 0.01 grid is ignored.
        /// </summary>
        public decimal Bandwidth
        {
            get { return _NotchFilterCmd.Bandwidth; }
            set
            {
                decimal displayValue = Math.Min(Math.Max(value, 0.05m), 5.00m);
                if (IsOnGrid(displayValue))
                {
                    _NotchFilterCmd.Bandwidth = displayValue;
                    OnPropertyChanged("Bandwidth");
                }
            }
        }

        public bool SuccessStatus
        {
            get { return _NotchFilterCmd.SuccessStatus; }
            set { _NotchFilterCmd.SuccessStatus = value; OnPropertyChanged("SuccessStatus"); }
        }

        /// <summary>
        /// Valid values are 0, 1 and 2, and anything larger is stored as 2.
        /// </summary>
        public byte Enable
        {
            get { return _NotchFilterCmd.Enable; }
            set { _NotchFilterCmd.Enable = Math.Min(value, (byte)2); OnPropertyChanged("Enable"); }
        }

        public string GroupName
        {
            get { return _NotchFilterCmd.GroupName; }
            set { if (IsValidString(value)) { _NotchFilterCmd.GroupName = value; OnPropertyChanged("GroupName"); } }
        }

        /// <summary>
        /// Values above 4294967000 are stored as 4294967000.
        /// </summary>
        public UInt32 GroupID
        {
            get { return _NotchFilterCmd.GroupID; }
            set { _NotchFilterCmd.GroupID = Math.Min(value, 4294967000u); OnPropertyChanged("GroupID"); }
        }

        public ushort GroupType
        {
            get { return _NotchFilterCmd.GroupType; }
            set { _NotchFilterCmd.GroupType = value; OnPropertyChanged("GroupType"); }
        }

        /// <summary>
        /// Stores the given reference without copying and raises no PropertyChanged.
        /// </summary>
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }

        public virtual void SetDefaultValues()
        {
            Frequency = 1000.00m;
            Bandwidth = 0.33m;
            SuccessStatus = false;
            _NotchFilterCmd.ID = 0;
            Enable = 0;
            _NotchFilterCmd.Message = "";
            GroupName = "";
            GroupID = 0;
            GroupType = 0;
            LocationID.SetDefaultValues();
        }

        public void SetValues(CNotchFilterCmd notchfiltercmd)
        {
            Frequency = notchfiltercmd.Frequency;
            Bandwidth = notchfiltercmd.Bandwidth;
            SuccessStatus = notchfiltercmd.SuccessStatus;
            _NotchFilterCmd.ID = notchfiltercmd._NotchFilterCmd.ID;
            Enable = notchfiltercmd.Enable;
            _NotchFilterCmd.Message = notchfiltercmd._NotchFilterCmd.Message;
            GroupName = notchfiltercmd.GroupName;
            GroupID = notchfiltercmd.GroupID;
            GroupType = notchfiltercmd.GroupType;
            LocationID = new CLocationID(notchfiltercmd.LocationID);
        }

        /// <summary>
        /// Decimals compare by value, so 0.33m equals 0.330m.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is CNotchFilterCmd &&
                _NotchFilterCmd.Frequency == ((CNotchFilterCmd)other)._NotchFilterCmd.Frequency &&
                _NotchFilterCmd.Bandwidth == ((CNotchFilterCmd)other)._NotchFilterCmd.Bandwidth &&
                _NotchFilterCmd.SuccessStatus == ((CNotchFilterCmd)other)._NotchFilterCmd.SuccessStatus &&
                _NotchFilterCmd.ID == ((CNotchFilterCmd)other)._NotchFilterCmd.ID &&
                _NotchFilterCmd.Enable == ((CNotchFilterCmd)other)._NotchFilterCmd.Enable &&
                _NotchFilterCmd.Message == ((CNotchFilterCmd)other)._NotchFilterCmd.Message &&
                _NotchFilterCmd.GroupName == ((CNotchFilterCmd)other)._NotchFilterCmd.GroupName &&
                _NotchFilterCmd.GroupID == ((CNotchFilterCmd)other)._NotchFilterCmd.GroupID &&
                _NotchFilterCmd.GroupType == ((CNotchFilterCmd)other)._NotchFilterCmd.GroupType &&
                _LocationID.Equals(((CNotchFilterCmd)other)._LocationID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Frequency and bandwidth each take a 16-byte slot holding a 4-byte float; then status (1),
        /// ID (4), enable (1), the message and group-name payloads, group ID (4), group type (2) and
        /// the location payload. SetPacketData reads them in this order.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.NotchFilterCmd, 3);
            C1Packet.SPayload messagePayload = C1Packet.CreateStringPayload(_NotchFilterCmd.Message, 0);
            C1Packet.SPayload groupNamePayload = C1Packet.CreateStringPayload(_NotchFilterCmd.GroupName, 0);
            C1Packet.SPayload locationPayload;
            _LocationID.GetPayloadData(out locationPayload);
            UInt32 offset = 0;
            packet.Payload.Payload = new byte[38 + messagePayload.Header.PayloadLength + groupNamePayload.Header.PayloadLength + 4 + 2 + locationPayload.Header.PayloadLength];
            BitConverter.GetBytes((float)_NotchFilterCmd.Frequency).CopyTo(packet.Payload.Payload, offset);
            offset += 16;
            BitConverter.GetBytes((float)_NotchFilterCmd.Bandwidth).CopyTo(packet.Payload.Payload, offset);
            offset += 16;
            BitConverter.GetBytes(_NotchFilterCmd.SuccessStatus).CopyTo(packet.Payload.Payload, offset);
            offset += 1;
            BitConverter.GetBytes(_NotchFilterCmd.ID).CopyTo(packet.Payload.Payload, offset);
            offset += 4;
            packet.Payload.Payload[offset++] = _NotchFilterCmd.Enable;
            C1Packet.PayloadToByteArray(messagePayload).CopyTo(packet.Payload.Payload, offset);
            offset += messagePayload.Header.PayloadLength;
            C1Packet.PayloadToByteArray(groupNamePayload).CopyTo(packet.Payload.Payload, offset);
            offset += groupNamePayload.Header.PayloadLength;
            BitConverter.GetBytes(_NotchFilterCmd.GroupID).CopyTo(packet.Payload.Payload, offset);
            offset += 4;
            BitConverter.GetBytes(_NotchFilterCmd.GroupType).CopyTo(packet.Payload.Payload, offset);
            offset += 2;
            C1Packet.PayloadToByteArray(locationPayload).CopyTo(packet.Payload.Payload, offset);
            offset += locationPayload.Header.PayloadLength;
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// A packet of another type returns false with no field changed. Values pass through the
        /// setters; a short buffer returns false and fields read before it keep their new values.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool state = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.NotchFilterCmd)
            {
                try
                {
                    UInt32 offset = 0;
                    Frequency = (decimal)BitConverter.ToSingle(packet.Payload.Payload, (int)offset);
                    offset += 16;
                    Bandwidth = (decimal)BitConverter.ToSingle(packet.Payload.Payload, (int)offset);
                    offset += 16;
                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)offset);
                    offset += 1;
                    _NotchFilterCmd.ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)offset);
                    offset += 4;
                    Enable = packet.Payload.Payload[offset++];
                    string message = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset).Payload);
                    if (IsValidString(message))
                    {
                        _NotchFilterCmd.Message = message;
                    }
                    GroupName = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset).Payload);
                    GroupID = BitConverter.ToUInt32(packet.Payload.Payload, (int)offset);
                    offset += 4;
                    GroupType = BitConverter.ToUInt16(packet.Payload.Payload, (int)offset);
                    offset += 2;
                    LocationID.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset), false, true);
                }
                catch
                {
                    state = false;
                }
            }
            else
            {
                state = false;
            }
            return state;
        }

        /// <summary>
        /// True when the value is a whole number of hundredths, checked after rounding to
        /// thousandths, as the parametric EQ command checks.
        /// </summary>
        protected bool IsOnGrid(decimal value)
        {
            return Convert.ToInt64(value * 1000) % 10 == 0;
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
