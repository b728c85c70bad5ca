/*
 * Holds the reply to a get-value request: a success flag, the object and property it refers to,
 * the value bytes, a failure message, group fields and a location path. Each property setter
 * clamps its input to a range and checks it; on success it stores the value in the private struct
 * and raises PropertyChanged, and a value that fails the check is dropped without error.
 * GetPacketData serializes all fields into one C1Packet of type GetValue, with the value bytes,
 * message and location carried as nested payloads, and SetPacketData reads the same layout back
 * through the setters. Because ValueArray is checked against the current ValueArrayLength, the
 * length has to be set before the array.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RmrProtocol;


namespace IxteLix
{
    public class CGetValue : IGetValue, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Backing store for every scalar property; Equals reads these fields directly instead of
        /// going through the properties.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private struct SGetValue
        {
            public bool SuccessStatus;
            public uint ID;
            public uint PropertyID;
            public byte PropertyTypeID;
            public UInt16 PropertyIndex;
            public UInt32 ValueArrayLength;
            /// <summary>
            /// Its byte count is checked against ValueArrayLength by IsValidValueArray whenever it
            /// is set through the property.
            /// </summary>
            public byte[] ValueArray;
            public string Message;
            public uint GroupID;
            public UInt16 GroupType;
        };

        private SGetValue _GetValue = new SGetValue();
        private CLocationID _LocationID = new CLocationID();

        /// <summary>
        /// Gate checked by OnPropertyChanged before raising any event.
        /// </summary>
        private bool _SendNotification = true;

        public CGetValue()
            : base()
        {
            // Gives the struct an empty array and empty message before SetDefaultValues runs, so
            // these fields are not null even if an override of that virtual method leaves them
            // alone.
            _GetValue.ValueArrayLength = 0;
            _GetValue.ValueArray = new byte[_GetValue.ValueArrayLength];
            _GetValue.Message = string.Empty;
            SetDefaultValues();
        }
        public CGetValue(CGetValue getvalue)
            : this()
        {
            // SetValues copies the value bytes and the location, so the new object shares neither
            // with getvalue.
            SetValues(getvalue);
        }

        public CGetValue(RmrProtocol_V2.CGetValue obj)
            : this()
        {
            this.GroupID = obj.GroupID;
            this.GroupType = obj.GroupType;
            this.ID = obj.ID;
            this.Message = obj.Message;
            this.PropertyID = obj.PropertyID;
            this.PropertyIndex = obj.PropertyIndex;
            this.PropertyTypeID = obj.PropertyTypeID;
            this.SuccessStatus = obj.SuccessStatus;
            // The length is set before the array because the ValueArray setter rejects an array
            // longer than ValueArrayLength; a length above 20971520 is clamped to it.
            this.ValueArrayLength = obj.ValueArrayLength;
            this.ValueArray = new byte[this.ValueArrayLength];
            // CopyTo throws if obj.ValueArray holds more bytes than the array just allocated, for
            // example after the length clamp.
            obj.ValueArray.CopyTo(this.ValueArray, 0);
            this.LocationID = new CLocationID(obj.LocationID);
        }

        public CGetValue(RmrProtocol.CGetValue obj)
            : this()
        {
            this.GroupID = obj.GroupID;
            this.GroupType = obj.GroupType;
            this.Message = obj.Message;
            this.PropertyID = obj.PropertyID;
            this.PropertyIndex = obj.PropertyIndex;
            this.PropertyTypeID = obj.PropertyTypeID;
            this.SuccessStatus = obj.SuccessStatus;
            // Same order as the other conversion constructor: length first, then an array of that
            // size, then the copied bytes.
            this.ValueArrayLength = obj.ValueArrayLength;
            this.ValueArray = new byte[this.ValueArrayLength];
            obj.ValueArray.CopyTo(this.ValueArray, 0);
            this.LocationID = new CLocationID(obj.LocationID);
        }

        ~CGetValue()
        {

        }

        // Success status of the get command.
        public bool SuccessStatus
        {
            get { return _GetValue.SuccessStatus; }
            set
            {
                bool successstatus_val = value;
                // IsValidSuccessStatus accepts both values, so every assignment is stored and
                // raises PropertyChanged.
                if (IsValidSuccessStatus(successstatus_val)) { _GetValue.SuccessStatus = successstatus_val; OnPropertyChanged("SuccessStatus"); }
            }
        }

        // ID is a value that will uniquely identify an object.
        public uint ID
        {
            get { return _GetValue.ID; }
            set
            {
                uint id_val = value;
                // Clamped to 4294967000 first, after which IsValidID accepts every value;
                // 4294967295 is stored as 4294967000.
                id_val = (id_val > 4294967000) ? 4294967000 : id_val;
                id_val = (id_val < 0) ? 0 : id_val;
                if (IsValidID(id_val)) { _GetValue.ID = id_val; OnPropertyChanged("ID"); }
            }
        }

        // Property ID is used to specify a change in value or a property for 
        // an object. 
        public uint PropertyID
        {
            get { return _GetValue.PropertyID; }
            set
            {
                uint propertyid_val = value;
                // Same clamp as ID: anything above 4294967000 is stored as 4294967000.
                propertyid_val = (propertyid_val > 4294967000) ? 4294967000 : propertyid_val;
                propertyid_val = (propertyid_val < 0) ? 0 : propertyid_val;
                if (IsValidPropertyID(propertyid_val)) { _GetValue.PropertyID = propertyid_val; OnPropertyChanged("PropertyID"); }
            }
        }

        // Property Type ID
        public byte PropertyTypeID
        {
            get { return _GetValue.PropertyTypeID; }
            set
            {
                byte propertytypeid_val = value;
                // A byte already lies within 0 to 255, so neither clamp changes the value and
                // every value is stored.
                propertytypeid_val = (propertytypeid_val > 255) ? (byte)255 : propertytypeid_val;
                propertytypeid_val = (propertytypeid_val < 0) ? (byte)0 : propertytypeid_val;
                if (IsValidPropertyTypeID(propertytypeid_val)) { _GetValue.PropertyTypeID = propertytypeid_val; OnPropertyChanged("PropertyTypeID"); } ;
            }
        }

        // The Property Index tells the object which array element to extract
        // the data.
        public UInt16 PropertyIndex
        {
            get { return _GetValue.PropertyIndex; }
            set
            {
                UInt16 propertyindex_val = value;
                // A UInt16 already spans 0 to 65535, so every value is stored unchanged.
                propertyindex_val = (propertyindex_val > 65535) ? (UInt16)65535 : propertyindex_val;
                propertyindex_val = (propertyindex_val < 0) ? (UInt16)0 : propertyindex_val;
                if (IsValidPropertyIndex(propertyindex_val)) { _GetValue.PropertyIndex = propertyindex_val; OnPropertyChanged("PropertyIndex"); } ;
            }
        }

        // The Value Array Size is used when reading, to know how many bytes are
        // currently being used.
        public uint ValueArrayLength
        {
            get { return _GetValue.ValueArrayLength; }
            set
            {
                uint valuearraylength_val = value;
                // Values above 20971520 are clamped to it; setting this also decides which
                // ValueArray values the next assignment will accept.
                valuearraylength_val = (valuearraylength_val > 20971520) ? 20971520 : valuearraylength_val;
                valuearraylength_val = (valuearraylength_val < 0) ? 0 : valuearraylength_val;
                if (IsValidValueArrayLength(valuearraylength_val)) { _GetValue.ValueArrayLength = valuearraylength_val; OnPropertyChanged("ValueArrayLength"); } ;
            }
        }

        // The Value Array contains all bytes containing the property that has
        // changed.
        public byte[] ValueArray
        {
            get { return _GetValue.ValueArray; }
            set
            {
                byte[] valuearray_val = value;
                // Dropped without error when longer than the current ValueArrayLength, e.g. a
                // 10-byte array while the length is 8 leaves the old array in place; a null array
                // throws in the length check.
                if (IsValidValueArray(valuearray_val)) { _GetValue.ValueArray = valuearray_val; OnPropertyChanged("ValueArray"); } ;
            }
        }

        // If the get command failed, the message will specify the failure.
        public string Message
        {
            get { return _GetValue.Message; }
            set
            {
                string message_val = value;
                // null and strings longer than 256 characters are ignored and the previous message
                // stays.
                if (IsValidMessage(message_val)) { _GetValue.Message = message_val; OnPropertyChanged("Message"); } ;
            }
        }

        // Group ID identifies common objects within a Groups Collection.
        public uint GroupID
        {
            get { return _GetValue.GroupID; }
            set
            {
                uint groupid_val = value;
                groupid_val = (groupid_val > 4294967000) ? 4294967000 : groupid_val;
                groupid_val = (groupid_val < 0) ? 0 : groupid_val;
                // Same clamp as ID, to at most 4294967000.
                if (IsValidGroupID(groupid_val)) { _GetValue.GroupID = groupid_val; OnPropertyChanged("GroupID"); }
            }
        }

        // Group Type identify the object the contents of the array are 
        // associated with and therefore identifies the Group.
        public UInt16 GroupType
        {
            get { return _GetValue.GroupType; }
            set
            {
                UInt16 grouptype_val = value;
                grouptype_val = (grouptype_val > 65535) ? (UInt16)65535 : grouptype_val;
                grouptype_val = (grouptype_val < 0) ? (UInt16)0 : grouptype_val;
                // Every UInt16 value passes the check, so all are stored.
                if (IsValidGroupType(grouptype_val)) { _GetValue.GroupType = grouptype_val; OnPropertyChanged("GroupType"); } ;
            }
        }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            // Stores the given reference without copying it or raising PropertyChanged.
            set { _LocationID = value; }
        }

        // Set values to default.
        public virtual void SetDefaultValues()
        {
            SuccessStatus = false;
            ID = 0;
            PropertyID = 0;
            PropertyTypeID = 0;
            PropertyIndex = 0;
            // The length goes to 0 before the array is replaced, and an empty array passes the
            // check against a length of 0.
            ValueArrayLength = 0;
            ValueArray = new byte[0];
            Message = "";
            GroupID = 0;
            GroupType = 0;
            // Resets the existing location object in place.
            LocationID.SetDefaultValues();
        }

        // This function sets all properties to the provided object.
        public void SetValues(CGetValue getvalue)
        {
            SuccessStatus = getvalue.SuccessStatus;
            ID = getvalue.ID;
            PropertyID = getvalue.PropertyID;
            PropertyTypeID = getvalue.PropertyTypeID;
            PropertyIndex = getvalue.PropertyIndex;
            // The length is copied before the array, in line with the rule that the array must not
            // be longer than it.
            ValueArrayLength = getvalue.ValueArrayLength;
            // Writes the struct field directly, skipping IsValidValueArray and raising no
            // ValueArray event, then fills the new array so it does not share storage with
            // getvalue.
            _GetValue.ValueArray = new byte[getvalue.ValueArray.Length];
            getvalue.ValueArray.CopyTo(ValueArray, 0);
            Message = getvalue.Message;
            GroupID = getvalue.GroupID;
            GroupType = getvalue.GroupType;
            // A new CLocationID copy, so the two objects do not share a location.
            LocationID = new CLocationID(getvalue.LocationID);
        }

        // This function checks if the properties are equal.
        public override bool Equals(Object other)
        {
            // Compares every scalar field, the message text and the location; the bytes in
            // ValueArray are not compared, only ValueArrayLength.
            return (other is CGetValue
                    && _GetValue.SuccessStatus == ((CGetValue)other)._GetValue.SuccessStatus
                    && _GetValue.ID == ((CGetValue)other)._GetValue.ID
                    && _GetValue.PropertyID == ((CGetValue)other)._GetValue.PropertyID
                    && _GetValue.PropertyTypeID == ((CGetValue)other)._GetValue.PropertyTypeID
                    && _GetValue.PropertyIndex == ((CGetValue)other)._GetValue.PropertyIndex
                    && _GetValue.ValueArrayLength == ((CGetValue)other)._GetValue.ValueArrayLength
                    && _GetValue.Message == ((CGetValue)other)._GetValue.Message
                    && _GetValue.GroupID == ((CGetValue)other)._GetValue.GroupID
                    && _GetValue.GroupType == ((CGetValue)other)._GetValue.GroupType
                    && _LocationID.Equals(((CGetValue)other)._LocationID));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // This function is used to determine if the properties are validly set.
        public virtual bool IsValid()
        {
            // The checks are joined with OR, so the result is true if any single one passes, and
            // IsValidSuccessStatus passes every value.
            return (IsValidSuccessStatus(_GetValue.SuccessStatus)
                || IsValidID(_GetValue.ID)
                || IsValidPropertyID(_GetValue.PropertyID)
                || IsValidPropertyTypeID(_GetValue.PropertyTypeID)
                || IsValidPropertyIndex(_GetValue.PropertyIndex)
                || IsValidValueArrayLength(_GetValue.ValueArrayLength)
                || IsValidValueArray(_GetValue.ValueArray)
                || IsValidMessage(_GetValue.Message)
                || IsValidGroupID(_GetValue.GroupID)
                || IsValidGroupType(_GetValue.GroupType));
        }

        // This function returns the packet of properties
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            // Packet typed GetValue; its payload bytes are assembled below.
            C1Packet.InitPacket(out packet, (byte)Constants.EPayloadType.GetValue, 3);

            // Process binary data
            C1Packet.SPayload ValueArrayPayload;
            // The value bytes travel as a nested variable-length byte array payload that refers to
            // the same array as the struct, not a copy.
            C1Packet.InitPayload(out ValueArrayPayload, (byte)Constants.EPayloadType.VariableLengthByteArray, 1);
            ValueArrayPayload.Payload = _GetValue.ValueArray;
            C1Packet.CalculatePayloadLength(ref ValueArrayPayload);

            // Process C/C++ string data
            C1Packet.SPayload messageStringZ;
            // The message becomes a nested UTF-8 string payload.
            messageStringZ = C1Packet.CreateStringPayload(_GetValue.Message, (byte)Constants.EDataType.UTF8_String);

            // process nested object data
            C1Packet.SPayload LocationIDPacket;
            // Nested location payload, built now because its length is part of the buffer size.
            _LocationID.GetPayloadData(out LocationIDPacket);

            uint index = 0;
            // 22 fixed bytes (1 success flag, 4 ID, 4 PropertyID, 1 type, 2 index, 4 length, 4
            // GroupID, 2 GroupType) plus the three nested payload lengths; with nested lengths of
            // 10, 6 and 12 the buffer is 50 bytes.
            uint payloadsize = ( 1 + 4 + 4 + 1 + 2 + 4 + 
                                 ValueArrayPayload.Header.PayloadLength + 
                                 messageStringZ.Header.PayloadLength + 
                                 4 + 2 +
                                 LocationIDPacket.Header.PayloadLength);

            packet.Payload.Payload = new byte[payloadsize];
            // BitConverter.GetBytes of a bool yields one byte; the multi-byte fields below are
            // written in the machine's byte order.
            BitConverter.GetBytes(_GetValue.SuccessStatus).CopyTo(packet.Payload.Payload, index); index += 1;

            BitConverter.GetBytes(_GetValue.ID).CopyTo(packet.Payload.Payload, index); index += 4;

            BitConverter.GetBytes(_GetValue.PropertyID).CopyTo(packet.Payload.Payload, index); index += 4;

            packet.Payload.Payload[index++] = _GetValue.PropertyTypeID;

            BitConverter.GetBytes(_GetValue.PropertyIndex).CopyTo(packet.Payload.Payload, index); index += 2;

            // The declared length is written as a fixed field and the bytes again as their own
            // nested payload; SetPacketData takes the length from the nested one.
            BitConverter.GetBytes(_GetValue.ValueArrayLength).CopyTo(packet.Payload.Payload, index); index += 4;
            
            // Each nested payload must fit its PayloadLength after index or CopyTo throws; this
            // method has no catch, so such an exception reaches the caller.
            C1Packet.PayloadToByteArray(ValueArrayPayload).CopyTo(packet.Payload.Payload, index); index += ValueArrayPayload.Header.PayloadLength;

            C1Packet.PayloadToByteArray(messageStringZ).CopyTo(packet.Payload.Payload, index); index += messageStringZ.Header.PayloadLength;

            // The group fields follow the two nested payloads, so their offsets shift with the
            // value and message sizes.
            BitConverter.GetBytes(_GetValue.GroupID).CopyTo(packet.Payload.Payload, index); index += 4;

            BitConverter.GetBytes(_GetValue.GroupType).CopyTo(packet.Payload.Payload, index); index += 2;

            C1Packet.PayloadToByteArray(LocationIDPacket).CopyTo(packet.Payload.Payload, index); index += LocationIDPacket.Header.PayloadLength;

            // Sets the packet length fields once all bytes are written.
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        // This function breaks apart the provided packet and sets the class 
        // properties to the packet provided.
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool returnstatus = true;
            // Other payload types return false and leave every field unchanged.
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.GetValue)
            {
                try
                {
                    // Fields are read in the exact order GetPacketData writes them; each
                    // assignment goes through its setter and raises its own PropertyChanged.
                    uint index = 0;

                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)index); index += 1;

                    ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)index); index += 4;

                    PropertyID = BitConverter.ToUInt32(packet.Payload.Payload, (int)index); index += 4;

                    PropertyTypeID = packet.Payload.Payload[index++];

                    PropertyIndex = BitConverter.ToUInt16(packet.Payload.Payload, (int)index); index += 2;

                    // This fixed length is held only until the nested array is read, and is then
                    // replaced.
                    ValueArrayLength = BitConverter.ToUInt32(packet.Payload.Payload, (int)index); index += 4;

                    C1Packet.SPayload valuearraypayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    // Setting the length from the real nested array first lets the ValueArray
                    // setter accept it; an array longer than 20971520 bytes exceeds the clamped
                    // length and is dropped.
                    ValueArrayLength = (uint)valuearraypayload.Payload.Length;
                    ValueArray = valuearraypayload.Payload;

                    C1Packet.SPayload messagepayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    // Decoded as UTF-8; text over 256 characters fails IsValidMessage and the old
                    // message stays.
                    Message = Encoding.UTF8.GetString(messagepayload.Payload);

                    GroupID = BitConverter.ToUInt32(packet.Payload.Payload, (int)index); index += 4;
                    GroupType = BitConverter.ToUInt16(packet.Payload.Payload, (int)index); index += 2;
                    
                    // The location payload comes last, after the group fields.
                    C1Packet.SPayload locationpayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    // Decoded with isCopy false and notifications on.
                    LocationID.SetPayloadData(locationpayload, false, true);
                }
                catch
                {
                    // Any exception, such as reading past the end of the byte array, gives false;
                    // fields assigned before it keep their new values.
                    returnstatus = false;
                }
            }
            else { returnstatus = false; }
            return returnstatus;
        }


        protected bool IsValidSuccessStatus(bool successstatus)
        {
            return true;
        }

        protected bool IsValidID(uint id)
        {
            bool result = true;
            // Only the upper bound can reject an unsigned value, so 0 to 4294967000 passes; the
            // remainder by 1 is always 0.
            if ((id < 0) || (id > 4294967000))
            {
                result = false;
            }
            else if ((id - 0) % 1 != 0 && (id != 4294967000))
            {
                result = false;
            }
            return result;
        }

        protected bool IsValidPropertyID(uint propertyid)
        {
            bool result = true;
            // Same rule as IsValidID: 0 to 4294967000 passes.
            if ((propertyid < 0) || (propertyid > 4294967000))
            {
                result = false;
            }
            else if ((propertyid - 0) % 1 != 0 && (propertyid != 4294967000))
            {
                result = false;
            }
            return result;
        }

        protected bool IsValidPropertyTypeID(byte propertytypeid)
        {
            bool result = true;
            // Every byte value passes both tests.
            if ((propertytypeid < 0) || (propertytypeid > 255))
            {
                result = false;
            }
            else if ((propertytypeid - 0) % 1 != 0 && (propertytypeid != 255))
            {
                result = false;
            }
            return result;
        }

        protected bool IsValidPropertyIndex(UInt16 propertyindex)
        {
            bool result = true;
            // Every UInt16 value passes both tests.
            if ((propertyindex < 0) || (propertyindex > 65535))
            {
                result = false;
            }
            else if ((propertyindex - 0) % 1 != 0 && (propertyindex != 65535))
            {
                result = false;
            }
            return result;
        }

        protected bool IsValidValueArrayLength(uint valuearraylength)
        {
            bool result = true;
            // Accepts 0 through 20971520, the same bound the setter clamps to.
            if ((valuearraylength < 0) || (valuearraylength > 20971520))
            {
                result = false;
            }
            else if ((valuearraylength - 0) % 1 != 0 && (valuearraylength != 20971520))
            {
                result = false;
            }
            return result;
        }

        protected bool IsValidValueArray(byte[] valuearray)
        {
            bool result = true;
            // Compares against the length stored at call time, so the outcome depends on what
            // ValueArrayLength was set to beforehand.
            if (valuearray.Length > (int)_GetValue.ValueArrayLength) { result = false; }
            else if (valuearray.Length > 20971520) { result = false; }
            return result;
        }

        protected bool IsValidMessage(string message)
        {
            bool result = true;
            // A string length is never negative, so the first test rejects only null; up to 256
            // characters pass.
            if (message == null || message.Length < 0) { result = false; }
            else if (message.Length > 256) { result = false; }
            return result;
        }

        protected bool IsValidGroupID(uint groupid)
        {
            bool result = true;
            // Same rule as IsValidID: 0 to 4294967000 passes.
            if ((groupid < 0) || (groupid > 4294967000))
            {
                result = false;
            }
            else if ((groupid - 0) % 1 != 0 && (groupid != 4294967000))
            {
                result = false;
            }
            return result;
        }

        protected bool IsValidGroupType(UInt16 grouptype)
        {
            bool result = true;
            // Every UInt16 value passes both tests.
            if ((grouptype < 0) || (grouptype > 65535))
            {
                result = false;
            }
            else if ((grouptype - 0) % 1 != 0 && (grouptype != 65535))
            {
                result = false;
            }
            return result;
        }

        public bool LocationIDEquals(CLocationID other)
        {
            bool result = true;
            // Compares only the location, through CLocationID.Equals.
            result = _LocationID.Equals(other);
            return result;
        }

        public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string name)
        {
            // Taking a local copy of the delegate before the null check means a handler removed on
            // another thread in between cannot cause a call through null.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null && _SendNotification)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
    }
}
