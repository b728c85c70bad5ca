/*
 * Holds the settings of one filter command (frequency, bandwidth, gain, bypass, identifiers and
 * group data) and converts them to and from a C1Packet. Each setter clamps the value to its range,
 * checks it against a step grid, and only then stores it in the private struct and raises
 * PropertyChanged. Rejected values are dropped silently, and the old value is kept. GetPacketData
 * lays the fields out in a fixed order, with strings and the location as nested payloads.
 * SetPacketData walks the same order back through the setters, so the two methods must change
 * together. GetHashCode and Equals both work on the stored field values.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Property writes that a setter accepts raise PropertyChanged, so UI code can bind to this
    /// command.
    /// </summary>
    public class CPeqFilterCmd : IPeqFilterCmd, System.ComponentModel.INotifyPropertyChanged
    {
        #region Data

        /// <summary>
        /// Backing store for the command fields. Getters, Equals, GetHashCode and GetPacketData
        /// read it directly, bypassing the setters' clamping and checks.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto, Pack = 1)]
        private struct SPeqFilterCmd
        {
            public decimal Frequency;
            public decimal Bandwidth;
            public bool SuccessStatus;
            public uint ID;
            public byte Bypass;
            public string Message;
            public string GroupName;
            public uint GroupID;
            public ushort GroupType;
            public decimal Gain;
        }
        private SPeqFilterCmd _PeqFilterCmd;
        /// <summary>
        /// Initialized before the constructor body runs, so SetDefaultValues can reset it without a
        /// null check.
        /// </summary>
        CLocationID _LocationID = new CLocationID();


        #endregion

        #region Constructors/Destructors
        public CPeqFilterCmd()
        {
            // Keeps both strings non-null even if an override of the virtual SetDefaultValues
            // skips them.
            _PeqFilterCmd.Message = string.Empty;
            _PeqFilterCmd.GroupName = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// this() applies the defaults first, then SetValues copies the source through the setters.
        /// A null source throws NullReferenceException.
        /// </summary>
        public CPeqFilterCmd(CPeqFilterCmd peqfiltercmd)
            : this()
        {
            SetValues(peqfiltercmd);
        }

        ~CPeqFilterCmd()
        {
        }
        #endregion

        #region Member Accessors

        public decimal Frequency
        {
            set
            {
                // Clamped to 20 to 20000, then validated on a 0.01 grid. For example, 1000.005
                // lies in range but is off the grid, so it is dropped and the previous frequency
                // kept.
                decimal tempFrequency = value;
                if (tempFrequency > 20000)
                    tempFrequency = 20000;
                if (tempFrequency < 20)
                    tempFrequency = 20;
                if (IsValidFrequency(tempFrequency))
                {
                    _PeqFilterCmd.Frequency = tempFrequency;
                    OnPropertyChanged("Frequency");
                }
            }
            get { return _PeqFilterCmd.Frequency; }
        }

        public decimal Bandwidth
        {
            set
            {
                // Clamped to 0.05 to 5.00, then IsValidBandwidth requires 0.01 steps. For example,
                // 0.333 scales to 333, which leaves remainder 3 against 10, so it is dropped and
                // the old bandwidth kept; 7 becomes 5.00 and is stored.
                decimal tempBandwidth = value;
                if (tempBandwidth > 5.00M)
                    tempBandwidth = 5.00M;
                if (tempBandwidth < 0.05M)
                    tempBandwidth = 0.05M;
                if (IsValidBandwidth(tempBandwidth))
                {
                    _PeqFilterCmd.Bandwidth = tempBandwidth;
                    OnPropertyChanged("Bandwidth");
                }
            }
            get { return _PeqFilterCmd.Bandwidth; }
        }

        public bool SuccessStatus
        {
            set
            {
                bool tempSuccessStatus = value;
                if (IsValidSuccessStatus(tempSuccessStatus))
                {
                    _PeqFilterCmd.SuccessStatus = tempSuccessStatus;
                    OnPropertyChanged("SuccessStatus");
                }
            }
            get { return _PeqFilterCmd.SuccessStatus; }
        }

        public uint ID
        {
            set
            {
                uint tempID = value;
                // Values above 4294967000 are clamped down to it, after which IsValidID accepts
                // them.
                if (tempID > 4294967000)
                    tempID = 4294967000;
                if (tempID < 0)
                    tempID = 0;
                if (IsValidID(tempID))
                {
                    _PeqFilterCmd.ID = tempID;
                    OnPropertyChanged("ID");
                }
            }
            get { return _PeqFilterCmd.ID; }
        }

        public byte Bypass
        {
            set
            {
                byte tempBypass = value;
                // Any byte above 1 becomes 1, so Bypass holds only 0 or 1.
                if (tempBypass > 1)
                    tempBypass = 1;
                if (tempBypass < 0)
                    tempBypass = 0;
                if (IsValidBypass(tempBypass))
                {
                    _PeqFilterCmd.Bypass = tempBypass;
                    OnPropertyChanged("Bypass");
                }
            }
            get { return _PeqFilterCmd.Bypass; }
        }

        public string Message
        {
            set
            {
                string tempMessage = value;
                // A null message, or one over 256 characters, is ignored without an event.
                if (IsValidMessage(tempMessage))
                {
                    _PeqFilterCmd.Message = tempMessage;
                    OnPropertyChanged("Message");
                }
            }
            get { return _PeqFilterCmd.Message; }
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
                    _PeqFilterCmd.GroupName = tempGroupName;
                    OnPropertyChanged("GroupName");
                }
            }
            get { return _PeqFilterCmd.GroupName; }
        }

        public uint GroupID
        {
            set
            {
                uint tempGroupID = value;
                // Clamped to 4294967000, like ID.
                if (tempGroupID > 4294967000)
                    tempGroupID = 4294967000;
                if (tempGroupID < 0)
                    tempGroupID = 0;
                if (IsValidGroupID(tempGroupID))
                {
                    _PeqFilterCmd.GroupID = tempGroupID;
                    OnPropertyChanged("GroupID");
                }
            }
            get { return _PeqFilterCmd.GroupID; }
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
                    _PeqFilterCmd.GroupType = tempGroupType;
                    OnPropertyChanged("GroupType");
                }
            }
            get { return _PeqFilterCmd.GroupType; }
        }

        public decimal Gain
        {
            set
            {
                // Clamped to -15 to 15, then validated on 0.5 steps. For example, 3.25 scales to
                // 3250, remainder 250 against 500, so it is rejected; 3.5 gives 3500 and is
                // stored. An input of -20 becomes -15, which is on the grid.
                decimal tempGain = value;
                if (tempGain > 15.00M)
                    tempGain = 15.00M;
                if (tempGain < -15.00M)
                    tempGain = -15.00M;
                if (IsValidGain(tempGain))
                {
                    _PeqFilterCmd.Gain = tempGain;
                    OnPropertyChanged("Gain");
                }
            }
            get { return _PeqFilterCmd.Gain; }

        }

        /// <summary>
        /// The getter returns the stored instance, so changes made through it change this command.
        /// The setter stores any reference it is given, without a check or an event.
        /// </summary>
        public CLocationID LocationID
        {
            set { _LocationID = value; }
            get { return _LocationID; }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Every default is on its grid: Bandwidth .33 scales to 330 and Gain 0 to 0, both
        /// remainder 0, so all assignments take effect.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            Frequency = 1000.00M;
            Bandwidth = .33M;
            SuccessStatus = false;
            ID = 0;
            Bypass = 1;
            Message = "";
            GroupName = "";
            GroupID = 0;
            GroupType = 0;
            Gain = 0.00M;
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies through the setters, so values are re-clamped and re-checked, and PropertyChanged
        /// fires per accepted field. The location is rebuilt with new CLocationID from the source's
        /// location rather than sharing its reference.
        /// </summary>
        public void SetValues(CPeqFilterCmd peqfiltercmd)
        {
            Frequency = peqfiltercmd.Frequency;
            Bandwidth = peqfiltercmd.Bandwidth;
            SuccessStatus = peqfiltercmd.SuccessStatus;
            ID = peqfiltercmd.ID;
            Bypass = peqfiltercmd.Bypass;
            Message = peqfiltercmd.Message;
            GroupName = peqfiltercmd.GroupName;
            GroupID = peqfiltercmd.GroupID;
            GroupType = peqfiltercmd.GroupType;
            Gain = peqfiltercmd.Gain;
            LocationID = new CLocationID(peqfiltercmd.LocationID);
        }

        /// <summary>
        /// Compares all ten fields, including Bandwidth and Gain, plus the location by value. A
        /// null argument or any other type gives false.
        /// </summary>
        public override bool Equals(Object other)
        {
            return (other is CPeqFilterCmd &&
                _PeqFilterCmd.Frequency == ((CPeqFilterCmd)other)._PeqFilterCmd.Frequency &&
                _PeqFilterCmd.Bandwidth == ((CPeqFilterCmd)other)._PeqFilterCmd.Bandwidth &&
                _PeqFilterCmd.SuccessStatus == ((CPeqFilterCmd)other)._PeqFilterCmd.SuccessStatus &&
                _PeqFilterCmd.ID == ((CPeqFilterCmd)other)._PeqFilterCmd.ID &&
                _PeqFilterCmd.Bypass == ((CPeqFilterCmd)other)._PeqFilterCmd.Bypass &&
                _PeqFilterCmd.Message == ((CPeqFilterCmd)other)._PeqFilterCmd.Message &&
                _PeqFilterCmd.GroupName == ((CPeqFilterCmd)other)._PeqFilterCmd.GroupName &&
                _PeqFilterCmd.GroupID == ((CPeqFilterCmd)other)._PeqFilterCmd.GroupID &&
                _PeqFilterCmd.GroupType == ((CPeqFilterCmd)other)._PeqFilterCmd.GroupType &&
                _PeqFilterCmd.Gain == ((CPeqFilterCmd)other)._PeqFilterCmd.Gain &&
                _LocationID.Equals(((CPeqFilterCmd)other)._LocationID));
        }

        /// <summary>
        /// Combines the same fields as Equals except the location, so two equal commands always
        /// hash alike. unchecked lets the multiply-and-add wrap around instead of throwing on
        /// overflow. The hash shifts whenever a property changes, so an instance must not be
        /// modified while it is used as a dictionary key.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + _PeqFilterCmd.Frequency.GetHashCode();
                hash = hash * 31 + _PeqFilterCmd.Bandwidth.GetHashCode();
                hash = hash * 31 + _PeqFilterCmd.SuccessStatus.GetHashCode();
                hash = hash * 31 + _PeqFilterCmd.ID.GetHashCode();
                hash = hash * 31 + _PeqFilterCmd.Bypass.GetHashCode();
                // A null string contributes 0 instead of throwing.
                hash = hash * 31 + (_PeqFilterCmd.Message == null ? 0 : _PeqFilterCmd.Message.GetHashCode());
                hash = hash * 31 + (_PeqFilterCmd.GroupName == null ? 0 : _PeqFilterCmd.GroupName.GetHashCode());
                hash = hash * 31 + _PeqFilterCmd.GroupID.GetHashCode();
                hash = hash * 31 + _PeqFilterCmd.GroupType.GetHashCode();
                hash = hash * 31 + _PeqFilterCmd.Gain.GetHashCode();
                return hash;
            }
        }

        public virtual bool IsValid()
        {
            return (IsValidFrequency(_PeqFilterCmd.Frequency) ||
                    IsValidBandwidth(_PeqFilterCmd.Bandwidth) ||
                    IsValidSuccessStatus(_PeqFilterCmd.SuccessStatus) ||
                    IsValidID(_PeqFilterCmd.ID) ||
                    IsValidBypass(_PeqFilterCmd.Bypass) ||
                    IsValidMessage(_PeqFilterCmd.Message) ||
                    IsValidGroupName(_PeqFilterCmd.GroupName) ||
                    IsValidGroupID(_PeqFilterCmd.GroupID) ||
                    IsValidGroupType(_PeqFilterCmd.GroupType) ||
                    IsValidGain(_PeqFilterCmd.Gain));
        }

        /// <summary>
        /// Serializes into a PEQ_FILTER packet. Frequency takes bytes 0 to 15 and Bandwidth 16 to
        /// 31, each holding a float in its first four bytes. SuccessStatus is at 32, ID at 33 and
        /// Bypass at 37, with the message payload from 38. Then come the group name payload,
        /// GroupID, GroupType, Gain in another 16-byte slot, and the location payload.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (byte)Constants.EPayloadType.PEQ_FILTER, 1);
            C1Packet.SPayload messagePayload = C1Packet.CreateStringPayload(_PeqFilterCmd.Message, 0);
            C1Packet.SPayload groupNamePayload = C1Packet.CreateStringPayload(_PeqFilterCmd.GroupName, 0);
            C1Packet.SPayload locationIDPayload;
            _LocationID.GetPayloadData(out locationIDPayload);
            uint idx = 0;
            // This size must match the write order below; any added field has to appear in this
            // sum, the writes and SetPacketData alike.
            uint payloadLength = sizeof(decimal) + sizeof(decimal) + sizeof(bool) + sizeof(uint) + sizeof(byte) + +messagePayload.Header.PayloadLength + groupNamePayload.Header.PayloadLength + sizeof(uint) + sizeof(ushort) + sizeof(decimal) + locationIDPayload.Header.PayloadLength;
            packet.Payload.Payload = new byte[payloadLength];
            BitConverter.GetBytes((float)_PeqFilterCmd.Frequency).CopyTo(packet.Payload.Payload, idx);
            idx += sizeof(decimal);
            // Bandwidth is written as a float but advances the cursor by 16 bytes, the same step
            // SetPacketData takes when reading it.
            BitConverter.GetBytes((float)_PeqFilterCmd.Bandwidth).CopyTo(packet.Payload.Payload, idx);
            idx += sizeof(decimal);
            BitConverter.GetBytes(_PeqFilterCmd.SuccessStatus).CopyTo(packet.Payload.Payload, idx);
            idx += sizeof(bool);
            BitConverter.GetBytes(_PeqFilterCmd.ID).CopyTo(packet.Payload.Payload, idx);
            idx += sizeof(uint);
            packet.Payload.Payload[idx] = _PeqFilterCmd.Bypass;
            idx += sizeof(byte);
            C1Packet.PayloadToByteArray(messagePayload).CopyTo(packet.Payload.Payload, idx);
            idx += messagePayload.Header.PayloadLength;
            C1Packet.PayloadToByteArray(groupNamePayload).CopyTo(packet.Payload.Payload, idx);
            idx += groupNamePayload.Header.PayloadLength;
            BitConverter.GetBytes(_PeqFilterCmd.GroupID).CopyTo(packet.Payload.Payload, idx);
            idx += sizeof(uint);
            BitConverter.GetBytes(_PeqFilterCmd.GroupType).CopyTo(packet.Payload.Payload, idx);
            idx += sizeof(ushort);
            // Gain uses the same float-in-16-byte-slot encoding as Frequency and Bandwidth.
            BitConverter.GetBytes((float)_PeqFilterCmd.Gain).CopyTo(packet.Payload.Payload, idx);
            idx += sizeof(decimal);
            C1Packet.PayloadToByteArray(locationIDPayload).CopyTo(packet.Payload.Payload, idx);
            idx += locationIDPayload.Header.PayloadLength;
            // Runs last, once the payload array has been filled.
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// Reverses GetPacketData. Returns false for a payload type other than PEQ_FILTER, or when
        /// any read throws, for example on a truncated payload; fields already assigned at that
        /// point keep their new values. Values pass through the setters, so off-grid or oversized
        /// input is clamped or ignored while the method still returns true.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool valid = true;
            if (packet.Payload.Header.PayloadType == (byte)Constants.EPayloadType.PEQ_FILTER)
            {
                try
                {
                    uint idx = 0;
                    Frequency = (decimal)BitConverter.ToSingle(packet.Payload.Payload, (int)idx);
                    idx += sizeof(decimal);
                    // The float-to-decimal cast keeps at most seven significant digits, so a
                    // bandwidth of 0.33 sent as a float returns as 0.33 and still fits the 0.01
                    // grid.
                    Bandwidth = (decimal)BitConverter.ToSingle(packet.Payload.Payload, (int)idx);
                    idx += sizeof(decimal);
                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)idx);
                    idx += sizeof(bool);
                    ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)idx);
                    idx += sizeof(uint);
                    Bypass = packet.Payload.Payload[idx];
                    idx += sizeof(byte);

                    C1Packet.SPayload payload = new C1Packet.SPayload();
                    // ByteArrayToPayload takes idx by ref and moves it past each nested payload,
                    // which is why no explicit increment follows.
                    payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref idx);
                    Message = System.Text.Encoding.UTF8.GetString(payload.Payload);
                    payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref idx);
                    GroupName = System.Text.Encoding.UTF8.GetString(payload.Payload);
                    GroupID = BitConverter.ToUInt32(packet.Payload.Payload, (int)idx);
                    idx += sizeof(uint);
                    GroupType = BitConverter.ToUInt16(packet.Payload.Payload, (int)idx);
                    idx += sizeof(ushort);
                    // Gain is read from its 16-byte slot before the location, matching the write
                    // order.
                    Gain = (decimal)BitConverter.ToSingle(packet.Payload.Payload, (int)idx);
                    idx += sizeof(decimal);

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
        /// Scaled by 1000 and rounded to whole numbers: the range is 20 to 20000 and the step 0.01.
        /// For example, 1000.01 gives 1000010, which divides by 10.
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

        /// <summary>
        /// Scaled by 1000, the allowed range is 50 to 5000, that is 0.05 to 5.00, in steps of 10,
        /// that is 0.01. For example, 0.33 gives 330 and is valid, while 0.335 gives 335 and is
        /// not.
        /// </summary>
        protected bool IsValidBandwidth(decimal bandwidth)
        {
            bool valid = true;
            if (Convert.ToInt64(bandwidth * 1000) < Convert.ToInt64(50.00M) || Convert.ToInt64(bandwidth * 1000) > Convert.ToInt64(5000.00M))
                valid = false;
            else if (Convert.ToInt64(bandwidth * 1000) % Convert.ToInt64(10.00M) != 0 && bandwidth != 5.00M)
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
        /// Accepts only 0 and 1, matching the Bypass clamp.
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
        /// Length counts UTF-16 chars, so the 256 limit does not bound the UTF-8 byte size sent by
        /// GetPacketData.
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

        /// <summary>
        /// Scaled by 1000, the allowed range is -15000 to 15000 in steps of 500, that is 0.5. For
        /// example, -7.5 gives -7500, remainder 0, and is valid; -7.25 gives -7250, and C#'s
        /// remainder of -250 makes it invalid.
        /// </summary>
        protected bool IsValidGain(decimal gain)
        {
            bool valid = true;
            if (Convert.ToInt64(gain * 1000) < Convert.ToInt64(-15000.00M) || Convert.ToInt64(gain * 1000) > Convert.ToInt64(15000.00M))
                valid = false;
            else if (Convert.ToInt64(gain * 1000) % Convert.ToInt64(500.00M) != 0 && gain != 15.00M)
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
        /// Raised from every setter that accepts a value, even an unchanged one. With no
        /// subscribers, nothing happens.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        #endregion

    }
}
