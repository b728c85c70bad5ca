/*
 * Holds the settings of one pass-filter command and converts them to and from a C1Packet. Each
 * property setter first clamps the incoming value to its range, then runs the matching IsValid
 * check, and only then stores it in the private struct and raises PropertyChanged. A value that
 * fails the check is dropped, and the old value is kept. GetPacketData writes the fields into a
 * flat byte payload in a fixed order, with the two strings and the location carried as nested
 * payloads. SetPacketData reads them back in that same order through the setters.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Callers can bind to this command, because every property write that a setter accepts raises
    /// PropertyChanged with the property name.
    /// </summary>
    public class CPassFilterCmd : IPassFilterCmd, System.ComponentModel.INotifyPropertyChanged
    {
        #region Data

        /// <summary>
        /// Backing store for the command fields. The getters read it, and Equals and GetPacketData
        /// read it directly, so those paths bypass the setters' clamping and checks.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto, Pack = 1)]
        private struct SPassFilterCmd
        {
            public decimal Frequency;
            public ushort Type;
            public bool SuccessStatus;
            public uint ID;
            public byte Bypass;
            public string Message;
            public string GroupName;
            public uint GroupID;
            public ushort GroupType;
        }
        private SPassFilterCmd _PassFilterCmd;
        /// <summary>
        /// The field initializer runs before any constructor body, so SetDefaultValues can call
        /// LocationID.SetDefaultValues without hitting a null reference.
        /// </summary>
        CLocationID _LocationID = new CLocationID();


        #endregion

        #region Constructors/Destructors
        public CPassFilterCmd()
        {
            // Seeds both strings with empty text so they are non-null even if an override of the
            // virtual SetDefaultValues leaves them unset.
            _PassFilterCmd.Message = string.Empty;
            _PassFilterCmd.GroupName = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor: this() applies the defaults first, then SetValues copies the source
        /// through the setters. A null source throws NullReferenceException inside SetValues.
        /// </summary>
        public CPassFilterCmd(CPassFilterCmd passfiltercmd)
            : this()
        {
            SetValues(passfiltercmd);
        }

        ~CPassFilterCmd()
        {
        }
        #endregion

        #region Member Accessors

        public decimal Frequency
        {
            set
            {
                decimal tempFrequency = value;
                // Clamps to the range 20 to 20000 before validation, so 25000 is stored as 20000
                // and 5 as 20. A value inside the range can still fail IsValidFrequency when it is
                // not on a 0.01 step, such as 1000.005. In that case Frequency keeps its previous
                // value and no event is raised.
                if (tempFrequency > 20000)
                    tempFrequency = 20000;
                if (tempFrequency < 20)
                    tempFrequency = 20;
                if (IsValidFrequency(tempFrequency))
                {
                    _PassFilterCmd.Frequency = tempFrequency;
                    OnPropertyChanged("Frequency");
                }
            }
            get { return _PassFilterCmd.Frequency; }
        }

        public ushort Type
        {
            set
            {
                ushort tempType = value;
                if (tempType > 65535)
                    tempType = 65535;
                if (tempType < 0)
                    tempType = 0;
                if (IsValidType(tempType))
                {
                    _PassFilterCmd.Type = tempType;
                    OnPropertyChanged("Type");
                }
            }
            get { return _PassFilterCmd.Type; }
        }

        public bool SuccessStatus
        {
            set
            {
                bool tempSuccessStatus = value;
                if (IsValidSuccessStatus(tempSuccessStatus))
                {
                    _PassFilterCmd.SuccessStatus = tempSuccessStatus;
                    OnPropertyChanged("SuccessStatus");
                }
            }
            get { return _PassFilterCmd.SuccessStatus; }
        }

        public uint ID
        {
            set
            {
                uint tempID = value;
                // Values above 4294967000 are clamped down to it, so 4294967295 is stored as
                // 4294967000.
                if (tempID > 4294967000)
                    tempID = 4294967000;
                if (tempID < 0)
                    tempID = 0;
                if (IsValidID(tempID))
                {
                    _PassFilterCmd.ID = tempID;
                    OnPropertyChanged("ID");
                }
            }
            get { return _PassFilterCmd.ID; }
        }

        public byte Bypass
        {
            set
            {
                byte tempBypass = value;
                // Any byte above 1 becomes 1, so Bypass only ever holds 0 or 1.
                if (tempBypass > 1)
                    tempBypass = 1;
                if (tempBypass < 0)
                    tempBypass = 0;
                if (IsValidBypass(tempBypass))
                {
                    _PassFilterCmd.Bypass = tempBypass;
                    OnPropertyChanged("Bypass");
                }
            }
            get { return _PassFilterCmd.Bypass; }
        }

        public string Message
        {
            set
            {
                string tempMessage = value;
                // A null message, or one longer than 256 characters, is rejected by
                // IsValidMessage. The previous text is kept and no event is raised.
                if (IsValidMessage(tempMessage))
                {
                    _PassFilterCmd.Message = tempMessage;
                    OnPropertyChanged("Message");
                }
            }
            get { return _PassFilterCmd.Message; }
        }

        public string GroupName
        {
            set
            {
                string tempGroupName = value;
                // Same rule as Message: null or more than 256 characters leaves GroupName
                // unchanged.
                if (IsValidGroupName(tempGroupName))
                {
                    _PassFilterCmd.GroupName = tempGroupName;
                    OnPropertyChanged("GroupName");
                }
            }
            get { return _PassFilterCmd.GroupName; }
        }

        public uint GroupID
        {
            set
            {
                uint tempGroupID = value;
                // Clamped to 4294967000 in the same way as ID.
                if (tempGroupID > 4294967000)
                    tempGroupID = 4294967000;
                if (tempGroupID < 0)
                    tempGroupID = 0;
                if (IsValidGroupID(tempGroupID))
                {
                    _PassFilterCmd.GroupID = tempGroupID;
                    OnPropertyChanged("GroupID");
                }
            }
            get { return _PassFilterCmd.GroupID; }
        }

        public ushort GroupType
        {
            set
            {
                ushort tempGroupType = value;
                if (tempGroupType > 65535)
                    tempGroupType = 65535;
                if (tempGroupType < 0)
                    tempGroupType = 0;
                if (IsValidGroupType(tempGroupType))
                {
                    _PassFilterCmd.GroupType = tempGroupType;
                    OnPropertyChanged("GroupType");
                }
            }
            get { return _PassFilterCmd.GroupType; }
        }

        /// <summary>
        /// The getter hands out the stored instance, so a caller who changes it changes this
        /// command. The setter stores whatever reference it is given, without a check or an event.
        /// </summary>
        public CLocationID LocationID
        {
            set { _LocationID = value; }
            get { return _LocationID; }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Frequency 1000.00 lies in range and on the 0.01 grid, so each default passes its check.
        /// The location is reset in place rather than replaced.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            Frequency = 1000.00M;
            Type = 0;
            SuccessStatus = false;
            ID = 0;
            Bypass = 1;
            Message = "";
            GroupName = "";
            GroupID = 0;
            GroupType = 0;
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies field by field through the setters, so each value is clamped and checked again,
        /// and PropertyChanged fires for every accepted one. The location is rebuilt with new
        /// CLocationID from the source's location instead of sharing its reference.
        /// </summary>
        public void SetValues(CPassFilterCmd passfiltercmd)
        {
            Frequency = passfiltercmd.Frequency;
            Type = passfiltercmd.Type;
            SuccessStatus = passfiltercmd.SuccessStatus;
            ID = passfiltercmd.ID;
            Bypass = passfiltercmd.Bypass;
            Message = passfiltercmd.Message;
            GroupName = passfiltercmd.GroupName;
            GroupID = passfiltercmd.GroupID;
            GroupType = passfiltercmd.GroupType;
            LocationID = new CLocationID(passfiltercmd.LocationID);
        }

        /// <summary>
        /// Compares all nine fields plus the location by value. Strings compare by content through
        /// the string == operator. Any argument that is not a CPassFilterCmd, null included, gives
        /// false.
        /// </summary>
        public override bool Equals(Object other)
        {
            return (other is CPassFilterCmd &&
                _PassFilterCmd.Frequency == ((CPassFilterCmd)other)._PassFilterCmd.Frequency &&
                _PassFilterCmd.Type == ((CPassFilterCmd)other)._PassFilterCmd.Type &&
                _PassFilterCmd.SuccessStatus == ((CPassFilterCmd)other)._PassFilterCmd.SuccessStatus &&
                _PassFilterCmd.ID == ((CPassFilterCmd)other)._PassFilterCmd.ID &&
                _PassFilterCmd.Bypass == ((CPassFilterCmd)other)._PassFilterCmd.Bypass &&
                _PassFilterCmd.Message == ((CPassFilterCmd)other)._PassFilterCmd.Message &&
                _PassFilterCmd.GroupName == ((CPassFilterCmd)other)._PassFilterCmd.GroupName &&
                _PassFilterCmd.GroupID == ((CPassFilterCmd)other)._PassFilterCmd.GroupID &&
                _PassFilterCmd.GroupType == ((CPassFilterCmd)other)._PassFilterCmd.GroupType &&
                _LocationID.Equals(((CPassFilterCmd)other)._LocationID));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return (IsValidFrequency(_PassFilterCmd.Frequency) ||
                    IsValidType(_PassFilterCmd.Type) ||
                    IsValidSuccessStatus(_PassFilterCmd.SuccessStatus) ||
                    IsValidID(_PassFilterCmd.ID) ||
                    IsValidBypass(_PassFilterCmd.Bypass) ||
                    IsValidMessage(_PassFilterCmd.Message) ||
                    IsValidGroupName(_PassFilterCmd.GroupName) ||
                    IsValidGroupID(_PassFilterCmd.GroupID) ||
                    IsValidGroupType(_PassFilterCmd.GroupType));
        }

        /// <summary>
        /// Serializes the command into a PASS_FILTER packet. Frequency takes a 16-byte slot at
        /// offset 0, Type is at 16, SuccessStatus at 18, ID at 19 and Bypass at 23. The message
        /// payload starts at 24, followed by the group name payload, GroupID, GroupType and the
        /// location payload. BitConverter writes multi-byte values in host byte order.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (byte)Constants.EPayloadType.PASS_FILTER, 1);
            // The strings travel as nested payloads that carry their own length header, so every
            // offset after them depends on each PayloadLength.
            C1Packet.SPayload messagePayload = C1Packet.CreateStringPayload(_PassFilterCmd.Message, 0);
            C1Packet.SPayload groupNamePayload = C1Packet.CreateStringPayload(_PassFilterCmd.GroupName, 0);
            C1Packet.SPayload locationIDPayload;
            _LocationID.GetPayloadData(out locationIDPayload);
            uint idx = 0;
            // This size must match the write sequence below exactly. Adding a field means changing
            // this sum, the writes and SetPacketData together.
            uint payloadLength = sizeof(decimal) + sizeof(ushort) + sizeof(bool) + sizeof(uint) + sizeof(byte) + messagePayload.Header.PayloadLength + groupNamePayload.Header.PayloadLength + sizeof(uint) + sizeof(ushort) + locationIDPayload.Header.PayloadLength;
            packet.Payload.Payload = new byte[payloadLength];
            // Frequency is narrowed to a four-byte float, yet the cursor advances by
            // sizeof(decimal), 16 bytes. SetPacketData skips the same 16 bytes, so both sides
            // agree on the slot.
            BitConverter.GetBytes((float)_PassFilterCmd.Frequency).CopyTo(packet.Payload.Payload, idx);
            idx += sizeof(decimal);
            BitConverter.GetBytes(_PassFilterCmd.Type).CopyTo(packet.Payload.Payload, idx);
            idx += sizeof(ushort);
            BitConverter.GetBytes(_PassFilterCmd.SuccessStatus).CopyTo(packet.Payload.Payload, idx);
            idx += sizeof(bool);
            BitConverter.GetBytes(_PassFilterCmd.ID).CopyTo(packet.Payload.Payload, idx);
            idx += sizeof(uint);
            // Bypass is a single byte, so it is stored directly without BitConverter.
            packet.Payload.Payload[idx] = _PassFilterCmd.Bypass;
            idx += sizeof(byte);
            C1Packet.PayloadToByteArray(messagePayload).CopyTo(packet.Payload.Payload, idx);
            idx += messagePayload.Header.PayloadLength;
            C1Packet.PayloadToByteArray(groupNamePayload).CopyTo(packet.Payload.Payload, idx);
            idx += groupNamePayload.Header.PayloadLength;
            BitConverter.GetBytes(_PassFilterCmd.GroupID).CopyTo(packet.Payload.Payload, idx);
            idx += sizeof(uint);
            BitConverter.GetBytes(_PassFilterCmd.GroupType).CopyTo(packet.Payload.Payload, idx);
            idx += sizeof(ushort);
            C1Packet.PayloadToByteArray(locationIDPayload).CopyTo(packet.Payload.Payload, idx);
            idx += locationIDPayload.Header.PayloadLength;
            // Runs only after the payload array is complete.
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// Reads a packet laid out by GetPacketData. Returns false when the payload type is not
        /// PASS_FILTER, or when any read throws, for example on a payload shorter than the layout;
        /// fields assigned before the exception keep their new values. Each field goes through its
        /// setter, so an out-of-range value is clamped and an off-grid value is ignored, while the
        /// method still returns true.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool valid = true;
            if (packet.Payload.Header.PayloadType == (byte)Constants.EPayloadType.PASS_FILTER)
            {
                try
                {
                    uint idx = 0;
                    // The float-to-decimal cast keeps at most seven significant digits. A
                    // frequency sent as 1000.01 therefore comes back as 1000.01 and passes the
                    // 0.01-step check.
                    Frequency = (decimal)BitConverter.ToSingle(packet.Payload.Payload, (int)idx);
                    idx += sizeof(decimal);
                    Type = BitConverter.ToUInt16(packet.Payload.Payload, (int)idx);
                    idx += sizeof(ushort);
                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)idx);
                    idx += sizeof(bool);
                    ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)idx);
                    idx += sizeof(uint);
                    Bypass = packet.Payload.Payload[idx];
                    idx += sizeof(byte);

                    C1Packet.SPayload payload = new C1Packet.SPayload();
                    // idx is passed by ref, so each ByteArrayToPayload call moves it past the
                    // nested payload it read; no separate increment follows.
                    payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref idx);
                    // The bytes are decoded as UTF-8, and the setter drops the result if it is
                    // longer than 256 characters.
                    Message = System.Text.Encoding.UTF8.GetString(payload.Payload);
                    payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref idx);
                    GroupName = System.Text.Encoding.UTF8.GetString(payload.Payload);
                    GroupID = BitConverter.ToUInt32(packet.Payload.Payload, (int)idx);
                    idx += sizeof(uint);
                    GroupType = BitConverter.ToUInt16(packet.Payload.Payload, (int)idx);
                    idx += sizeof(ushort);

                    C1Packet.SPayload tempPayload = new C1Packet.SPayload();
                    tempPayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref idx);
                    // The location is read last and applied to the existing LocationID instance.
                    LocationID.SetPayloadData(tempPayload, false);
                }
                catch
                {
                    valid = false;
                }
            }
            else
                valid = false;
            return valid;
        }

        #region Validation Functions
        /// <summary>
        /// Scales by 1000 so it can compare whole numbers: the value must lie between 20 and 20000
        /// and be a multiple of 0.01. Convert.ToInt64 rounds the scaled value first. For example,
        /// 1000.01 becomes 1000010, which divides by 10 and is valid, while 1000.005 becomes
        /// 1000005, remainder 5, and is invalid.
        /// </summary>
        protected bool IsValidFrequency(decimal frequency)
        {
            bool valid = true;
            if (Convert.ToInt64(frequency * 1000) < Convert.ToInt64(20000.00M) || Convert.ToInt64(frequency * 1000) > Convert.ToInt64(20000000.00M))
                valid = false;
            else if (Convert.ToInt64(frequency * 1000) % Convert.ToInt64(10.00M) != 0 && frequency != 20000.00M)
                valid = false;
            return valid;
        }

        protected bool IsValidType(ushort type)
        {
            bool valid = true;
            if (type < 0 || type > 65535)
                valid = false;
            else if ((type - 0) % 1 != 0 && type != 65535)
                valid = false;
            return valid;
        }

        /// <summary>
        /// SuccessStatus has no constraint, so both values pass.
        /// </summary>
        protected bool IsValidSuccessStatus(bool successstatus)
        {
            return true;
        }

        /// <summary>
        /// The bound 4294967000 matches the clamp in the ID setter.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool valid = true;
            if (id < 0 || id > 4294967000)
                valid = false;
            else if ((id - 0) % 1 != 0 && id != 4294967000)
                valid = false;
            return valid;
        }

        /// <summary>
        /// Accepts only 0 and 1, matching the clamp in the Bypass setter.
        /// </summary>
        protected bool IsValidBypass(byte bypass)
        {
            bool valid = true;
            if (bypass < 0 || bypass > 1)
                valid = false;
            else if ((bypass - 0) % 1 != 0 && bypass != 1)
                valid = false;
            return valid;
        }

        /// <summary>
        /// Length counts UTF-16 chars, not bytes, so the 256 limit does not bound the UTF-8 size
        /// that GetPacketData writes.
        /// </summary>
        protected bool IsValidMessage(string message)
        {
            bool valid = true;
            if (message == null || message.Length < 0 || message.Length > 256)
                valid = false;
            return valid;
        }

        protected bool IsValidGroupName(string groupname)
        {
            bool valid = true;
            if (groupname == null || groupname.Length < 0 || groupname.Length > 256)
                valid = false;
            return valid;
        }

        protected bool IsValidGroupID(uint groupid)
        {
            bool valid = true;
            if (groupid < 0 || groupid > 4294967000)
                valid = false;
            else if ((groupid - 0) % 1 != 0 && groupid != 4294967000)
                valid = false;
            return valid;
        }

        protected bool IsValidGroupType(ushort grouptype)
        {
            bool valid = true;
            if (grouptype < 0 || grouptype > 65535)
                valid = false;
            else if ((grouptype - 0) % 1 != 0 && grouptype != 65535)
                valid = false;
            return valid;
        }

        #endregion

        /// <summary>
        /// Delegates to CLocationID.Equals against the stored location.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            return _LocationID.Equals(other);
        }

        #endregion

        #region Interface Events

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised by every setter that accepts a value, even when the value equals the current one.
        /// With no subscribers, nothing happens.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        #endregion

    }
}
