/*
 * Models a clear-filter message (status, ID, message text, group name, group ID, group type and a
 * location) and converts it to and from a byte packet. Every scalar setter clamps or validates its
 * value before storing it in the private struct, then raises PropertyChanged. GetPacketData writes
 * the fields in a fixed order and SetPacketData reads them back in that same order through the
 * same setters, so decoded values get the same clamping and length checks as values set in code.
 * The location is a separate reference object that is copied, reset or compared alongside the
 * struct fields.
 */
using System;
using System.ComponentModel;
namespace IxteLix
{
    public class CClearFilter : IClearFilter
    {
        #region Types
        /// <summary>
        /// Packing only affects interop marshalling of this struct; the packet bytes are built
        /// field by field in GetPacketData, not from this layout.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private struct SClearFilter
        {
            public bool SuccessStatus;
            public uint ID;
            public string Message;
            public string GroupName;
            public uint GroupID;
            public ushort GroupType;
        }
        #endregion
        #region Attributes
        /// <summary>
        /// Holds every scalar field; each property reads and writes this copy directly.
        /// </summary>
        private SClearFilter _ClearFilter = new SClearFilter();
        /// <summary>
        /// Kept outside the struct because it is a reference object: the LocationID setter and
        /// SetValues replace it, while SetDefaultValues resets the existing instance in place.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// Second condition in OnPropertyChanged; notifications are raised only while this is true.
        /// </summary>
        private bool _SendNotification = true;
        #endregion
        #region Constructors
        #region Constructor
        public CClearFilter()
        {
            // Gives the strings non-null values before SetDefaultValues runs, since that method is
            // virtual and an override need not set them.
            _ClearFilter.Message = string.Empty;
            _ClearFilter.GroupName = string.Empty;
            SetDefaultValues();
        }
        #endregion
        #region Copy constructor
        /// <summary>
        /// Runs the default constructor first so all fields start from defaults, then copies the
        /// source through the setters, including a fresh copy of its location.
        /// </summary>
        public CClearFilter(CClearFilter clearfilter)
            : this()
        {
            SetValues(clearfilter);
        }
        #endregion
        #region Destructor
        ~CClearFilter()
        {
        }
        #endregion
        #endregion
        #region IClearFilter Interface
        #region Accessors
        #region SuccessStatus
        public bool SuccessStatus
        {
            get
            {
                return _ClearFilter.SuccessStatus;
            }
            set
            {
                bool tmpValue = value;

                // IsValidSuccessStatus accepts both values, so every assignment is stored and
                // raises the event, even when the value is unchanged.
                if (IsValidSuccessStatus(tmpValue))
                {
                    _ClearFilter.SuccessStatus = tmpValue;
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }
        #endregion
        #region ID
        public uint ID
        {
            get
            {
                return _ClearFilter.ID;
            }
            set
            {
                uint tmpValue = value;
                // Clamps to the same ceiling that IsValidID checks; for example assigning
                // 4294967295 stores 4294967000, so the validity check after it passes for every
                // input.
                if (tmpValue > 4294967000)
                    tmpValue = 4294967000;
                if (tmpValue < 0)
                    tmpValue = 0;

                if (IsValidID(tmpValue))
                {
                    _ClearFilter.ID = tmpValue;
                    OnPropertyChanged("ID");
                }
            }
        }
        #endregion
        #region Message
        public string Message
        {
            get
            {
                return _ClearFilter.Message;
            }
            set
            {
                string tmpValue = value;

                // A null string or one longer than 256 characters is ignored without error: the
                // previous message stays and no event is raised.
                if (IsValidMessage(tmpValue))
                {
                    _ClearFilter.Message = tmpValue;
                    OnPropertyChanged("Message");
                }
            }
        }
        #endregion
        #region GroupName
        public string GroupName
        {
            get
            {
                return _ClearFilter.GroupName;
            }
            set
            {
                string tmpValue = value;

                // Same rule as Message: null or more than 256 characters leaves the old group name
                // in place and raises no event.
                if (IsValidGroupName(tmpValue))
                {
                    _ClearFilter.GroupName = tmpValue;
                    OnPropertyChanged("GroupName");
                }
            }
        }
        #endregion
        #region GroupID
        public uint GroupID
        {
            get
            {
                return _ClearFilter.GroupID;
            }
            set
            {
                uint tmpValue = value;
                // Same clamp as ID: any value above 4294967000 is stored as 4294967000.
                if (tmpValue > 4294967000)
                    tmpValue = 4294967000;
                if (tmpValue < 0)
                    tmpValue = 0;

                if (IsValidGroupID(tmpValue))
                {
                    _ClearFilter.GroupID = tmpValue;
                    OnPropertyChanged("GroupID");
                }
            }
        }
        #endregion
        #region GroupType
        public ushort GroupType
        {
            get
            {
                return _ClearFilter.GroupType;
            }
            set
            {
                ushort tmpValue = value;
                // A ushort cannot exceed 65535, so every value passes through and is stored.
                if (tmpValue > 65535)
                    tmpValue = 65535;
                if (tmpValue < 0)
                    tmpValue = 0;

                if (IsValidGroupType(tmpValue))
                {
                    _ClearFilter.GroupType = tmpValue;
                    OnPropertyChanged("GroupType");
                }
            }
        }
        #endregion
        #region Location ID
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }
            set
            {
                // Stores the given reference as is, without copying and without raising
                // PropertyChanged.
                _LocationID = value;
            }
        }
        #endregion
        #endregion
        #region Methods
        /// <summary>
        /// Goes through the public setters, so each reset field raises PropertyChanged when someone
        /// is subscribed.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            SuccessStatus = false;
            ID = 0;
            Message = "";
            GroupName = "";
            GroupID = 0;
            GroupType = 0;
            // Resets the existing location object in place, so any other holder of that same
            // reference sees the reset too.
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// The source must be non-null; each value passes through this instance's setters, so
        /// clamping and length checks apply again.
        /// </summary>
        public void SetValues(CClearFilter clearfilter)
        {
            SuccessStatus = clearfilter.SuccessStatus;
            ID = clearfilter.ID;
            Message = clearfilter.Message;
            GroupName = clearfilter.GroupName;
            GroupID = clearfilter.GroupID;
            GroupType = clearfilter.GroupType;
            // Copies the location into a new object so the two filters never share one instance.
            LocationID = new CLocationID(clearfilter.LocationID);
        }
        #endregion
        #region Operators
        /// <summary>
        /// Value equality: true only when the other object is a CClearFilter and all six struct
        /// fields match and the locations compare equal; strings are compared by content.
        /// </summary>
        public override bool Equals(object other)
        {
            return ((other is CClearFilter) &&
                (_ClearFilter.SuccessStatus == ((CClearFilter)other)._ClearFilter.SuccessStatus) &&
                (_ClearFilter.ID == ((CClearFilter)other)._ClearFilter.ID) &&
                (_ClearFilter.Message == ((CClearFilter)other)._ClearFilter.Message) &&
                (_ClearFilter.GroupName == ((CClearFilter)other)._ClearFilter.GroupName) &&
                (_ClearFilter.GroupID == ((CClearFilter)other)._ClearFilter.GroupID) &&
                (_ClearFilter.GroupType == ((CClearFilter)other)._ClearFilter.GroupType) &&
                (_LocationID.Equals(((CClearFilter)other)._LocationID)));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
        #region Methods
        /// <summary>
        /// The checks are joined with ||, so a single passing check is enough; IsValidSuccessStatus
        /// returns true for any input, so the result is true for every state.
        /// </summary>
        public virtual bool IsValid()
        {
            return (IsValidSuccessStatus(_ClearFilter.SuccessStatus) ||
                IsValidID(_ClearFilter.ID) ||
                IsValidMessage(_ClearFilter.Message) ||
                IsValidGroupName(_ClearFilter.GroupName) ||
                IsValidGroupID(_ClearFilter.GroupID) ||
                IsValidGroupType(_ClearFilter.GroupType));
        }

        /// <summary>
        /// Byte layout of the payload: 1 byte status, 4 bytes ID, message block, group-name block,
        /// 4 bytes GroupID, 2 bytes GroupType, location block. SetPacketData expects exactly this
        /// order.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packetData;
            C1Packet.InitPacket(out packetData, (ushort)Constants.EPayloadType.ClearFilter, 3);

            C1Packet.SPayload messagedata = C1Packet.CreateStringPayload(_ClearFilter.Message, 0);
            C1Packet.SPayload groupnamedata = C1Packet.CreateStringPayload(_ClearFilter.GroupName, 0);
            C1Packet.SPayload locationiddata;
            _LocationID.GetPayloadData(out locationiddata);

            uint offset = 0;
            // Adds the fixed-size parts (1 + 4 + 4 + 2) to the three block lengths. Example: a
            // 10-byte message block and an 8-byte group-name block put ID at offset 1, message at
            // 5, group name at 15, GroupID at 23, GroupType at 27 and location at 29, giving 29
            // plus the location length.
            uint datasize = 5 + messagedata.Header.PayloadLength + groupnamedata.Header.PayloadLength + 4 + 2 + locationiddata.Header.PayloadLength;

            packetData.Payload.Payload = new byte[datasize];

            // BitConverter writes the bool as 1 byte and the integers in the machine's byte order,
            // which SetPacketData reads back with the same converter.
            BitConverter.GetBytes(_ClearFilter.SuccessStatus).CopyTo(packetData.Payload.Payload, offset);
            offset += 1;

            BitConverter.GetBytes(_ClearFilter.ID).CopyTo(packetData.Payload.Payload, offset);
            offset += 4;

            // Each nested block is copied in full and the offset moves by its header length, so
            // the next field starts directly after it.
            C1Packet.PayloadToByteArray(messagedata).CopyTo(packetData.Payload.Payload, offset);
            offset += messagedata.Header.PayloadLength;

            C1Packet.PayloadToByteArray(groupnamedata).CopyTo(packetData.Payload.Payload, offset);
            offset += groupnamedata.Header.PayloadLength;

            BitConverter.GetBytes(_ClearFilter.GroupID).CopyTo(packetData.Payload.Payload, offset);
            offset += 4;

            BitConverter.GetBytes(_ClearFilter.GroupType).CopyTo(packetData.Payload.Payload, offset);
            offset += 2;

            C1Packet.PayloadToByteArray(locationiddata).CopyTo(packetData.Payload.Payload, offset);
            offset += locationiddata.Header.PayloadLength;

            // Called only after the payload array is filled in, so it works on the complete data.
            C1Packet.CalculatePacketLength(ref packetData);

            return packetData;
        }

        /// <summary>
        /// Returns false when the payload type is not ClearFilter or decoding throws; it returns
        /// true otherwise.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool status = true;

            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.ClearFilter)
            {
                try
                {
                    uint offset = 0;
                    // Reads happen in the write order of GetPacketData. Each value goes through
                    // its setter, so a decoded ID above 4294967000 is clamped and an over-long
                    // message is dropped, keeping the old one.
                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)offset);
                    offset += 1;

                    ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)offset);
                    offset += 4;

                    // ByteArrayToPayload advances the offset by reference past the block it reads;
                    // the block bytes are then decoded as UTF-8.
                    C1Packet.SPayload messagedata = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset);
                    Message = System.Text.Encoding.UTF8.GetString(messagedata.Payload);

                    C1Packet.SPayload groupnamedata = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset);
                    GroupName = System.Text.Encoding.UTF8.GetString(groupnamedata.Payload);

                    GroupID = BitConverter.ToUInt32(packet.Payload.Payload, (int)offset);
                    offset += 4;

                    GroupType = BitConverter.ToUInt16(packet.Payload.Payload, (int)offset);
                    offset += 2;

                    C1Packet.SPayload locationiddata = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset);
                    LocationID.SetPayloadData(locationiddata, false, true);
                }
                catch
                {
                    // Any exception, for example from a payload that is too short, yields false;
                    // fields assigned before the failure keep their new values.
                    status = false;
                }
            }
            else
            {
                status = false;
            }
            return status;
        }

        protected bool IsValidSuccessStatus(bool successstatus)
        {
            return true;
        }

        /// <summary>
        /// Accepts 0 through 4294967000.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool status = true;
            if (id < 0 || id > 4294967000 /*LngMax*/)
            {
                status = false;
            }
            else if ((id - 0) % 1 != 0 /*LngInc*/ && ((long)id != 4294967000 /*LngMax*/))
            {
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Length counts UTF-16 characters, not encoded bytes; 0 through 256 is accepted and null
        /// is rejected.
        /// </summary>
        protected bool IsValidMessage(string message)
        {
            bool status = true;
            if (message != null && message.Length >= 0 && message.Length <= 256 /*NumPlacesMessage*/)
            {
            }
            else
            {
                status = false;
            }
            return status;
        }

        protected bool IsValidGroupName(string groupname)
        {
            bool status = true;
            if (groupname != null && groupname.Length >= 0 && groupname.Length <= 256 /*NumPlacesGroupName*/)
            {
            }
            else
            {
                status = false;
            }
            return status;
        }

        protected bool IsValidGroupID(uint groupid)
        {
            bool status = true;
            if (groupid < 0 || groupid > 4294967000 /*LngMax*/)
            {
                status = false;
            }
            else if ((groupid - 0) % 1 != 0 /*LngInc*/ && ((long)groupid != 4294967000 /*LngMax*/))
            {
                status = false;
            }
            return status;
        }

        protected bool IsValidGroupType(ushort grouptype)
        {
            bool status = true;
            if (grouptype < 0 || grouptype > 65535 /*IntMax*/)
            {
                status = false;
            }
            else if ((grouptype - 0) % 1 != 0 /*IntInc*/ && ((long)grouptype != 65535 /*IntMax*/))
            {
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Passes the other location to the stored location's Equals.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool status = true;
            status = _LocationID.Equals(other);

            return status;
        }
        #endregion
        #endregion
        #region INotifyPropertyChanged Interface
        #region Events
        public virtual event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #region Methods
        protected virtual void OnPropertyChanged(string name)
        {
            // The event is raised only when there is a subscriber and the flag is set.
            if (PropertyChanged != null && _SendNotification == true)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
        #endregion
        #region Conversion
        /// <summary>
        /// Starts from defaults via this(), then copies each field through the setters, so the same
        /// clamping and length checks apply; the location is copied into a new object.
        /// </summary>
        public CClearFilter(RmrProtocol_V2.CClearFilter obj)
            : this()
        {
            this.GroupID = obj.GroupID;
            this.GroupName = obj.GroupName;
            this.GroupType = obj.GroupType;
            this.ID = obj.ID;
            this.Message = obj.Message;
            this.SuccessStatus = obj.SuccessStatus;
            this.LocationID = new CLocationID(obj.LocationID);
        }
        #endregion
    }
}
