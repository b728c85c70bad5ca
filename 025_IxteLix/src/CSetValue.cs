/*
 * Holds one set-value record and moves it between protocol objects, copies and a binary packet.
 * The record has a success flag, identifiers, property type and index, a byte value array, a
 * message, a group name, a group id and type, and a location. All scalar and string state lives in
 * the private SSetValue struct. Each public setter clamps where a range applies, checks the value
 * with its IsValid helper, and only then stores it and raises PropertyChanged, so rejected values
 * are dropped silently. GetPacketData writes the fields in a fixed order with nested payloads for
 * the array, the two strings and the location, and SetPacketData reads them back in that same
 * order.
 */
namespace IxteLix {
    using System;
    using System.Runtime.InteropServices;

    using System.ComponentModel;

    using static System.BitConverter;
    using System.Text;

    /// <summary>
    /// Implements ISetValue and INotifyPropertyChanged; the location is kept in its own field
    /// outside the struct, so struct-based checks and hashing do not cover it.
    /// </summary>
    public class CSetValue : ISetValue, INotifyPropertyChanged {
        /// <summary>
        /// Sequential layout with Pack=1 keeps the fields in declaration order without padding. The
        /// struct is held in a field, not a property, so assignments such as _SetValue.ID = x
        /// change the stored copy in place.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
        private struct SSetValue {
            public bool SuccessStatus;

            public uint ID;

            public uint PropertyID;

            public byte PropertyTypeID;

            public ushort PropertyIndex;

            /// <summary>
            /// Declared capacity for ValueArray: the array check rejects any array longer than
            /// this, so it is an upper bound rather than a mirror of the array's actual length.
            /// </summary>
            public uint ValueArrayLength;

            public byte[] ValueArray;

            public string Message;

            public string GroupName;

            public uint GroupID;

            public ushort GroupType;
        }

        /// <summary>
        /// Builds from a V2 protocol object by running the default constructor first and then
        /// assigning each field through its setter, so clamping and validation apply. The value
        /// array is allocated at the possibly clamped ValueArrayLength and the source bytes are
        /// copied in; Array.CopyTo throws if the source array is longer than that.
        /// </summary>
        public CSetValue(RmrProtocol_V2.CSetValue obj) : this() {
            LocationID = new CLocationID(obj.LocationID);

            GroupID = obj.GroupID;
            GroupName = obj.GroupName;
            GroupType = obj.GroupType;
            ID = obj.ID;
            Message = obj.Message;
            PropertyID = obj.PropertyID;
            PropertyIndex = obj.PropertyIndex;
            PropertyTypeID = obj.PropertyTypeID;
            SuccessStatus = obj.SuccessStatus;
            ValueArrayLength = obj.ValueArrayLength;
            // A fresh array of exactly ValueArrayLength bytes always passes the length check, so
            // it is stored; the copy then fills it, leaving trailing zeros if the source is
            // shorter.
            ValueArray = new byte[ValueArrayLength];
            obj.ValueArray.CopyTo(ValueArray, 0);
        }

        /// <summary>
        /// Same copying as the V2 constructor for the older protocol object, keeping
        /// ValueArrayLength ahead of ValueArray so the array fits the capacity.
        /// </summary>
        public CSetValue(RmrProtocol.CSetValue obj) : this() {
            LocationID = new CLocationID(obj.LocationID);

            GroupID = obj.GroupID;
            GroupName = obj.GroupName;
            GroupType = obj.GroupType;
            Message = obj.Message;
            PropertyID = obj.PropertyID;
            PropertyIndex = obj.PropertyIndex;
            PropertyTypeID = obj.PropertyTypeID;
            SuccessStatus = obj.SuccessStatus;
            ValueArrayLength = obj.ValueArrayLength;
            ValueArray = new byte[ValueArrayLength];
            obj.ValueArray.CopyTo(ValueArray, 0);
        }

        private SSetValue _SetValue;

        /// <summary>
        /// Seeds the struct's array and strings directly so no field starts out null, then applies
        /// SetDefaultValues. SetDefaultValues is virtual, so an override in a derived class runs
        /// here before that class's own constructor body.
        /// </summary>
        public CSetValue() {
            _SetValue.ValueArrayLength = 0; // 0 Bytes can be transmitted inline with
            // the set data.
            _SetValue.ValueArray = new byte[_SetValue.ValueArrayLength];
            _SetValue.Message = string.Empty;
            _SetValue.GroupName = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor: starts from defaults, then takes every field from the source through
        /// SetValues.
        /// </summary>
        public CSetValue(CSetValue setvalue) : this() {
            SetValues(setvalue);
        }

        ~CSetValue() {
        }

        public bool SuccessStatus {
            get {
                return _SetValue.SuccessStatus;
            }
            set {
                bool setValue = value;
                // IsValidSuccessStatus accepts both values, so every assignment is stored and
                // notified.
                if (IsValidSuccessStatus(setValue)) {
                    _SetValue.SuccessStatus = setValue;
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

        public uint ID {
            get {
                return _SetValue.ID;
            }
            set {
                uint setValue = value;
                // Values above 4294967000 are clamped to it, e.g. 4294967295 becomes 4294967000;
                // IsValidID then accepts the result, so the setter always stores and notifies.
                if (setValue > 4294967000u) setValue = 4294967000u;
                if (setValue < 0) setValue = 0;
                if (IsValidID(setValue)) {
                    _SetValue.ID = setValue;
                    OnPropertyChanged("ID");
                }
            }
        }

        public uint PropertyID {
            get {
                return _SetValue.PropertyID;
            }
            set {
                uint setValue = value;
                if (setValue > 4294967000u) setValue = 4294967000u;
                if (setValue < 0) setValue = 0;
                if (IsValidPropertyID(setValue)) {
                    _SetValue.PropertyID = setValue;
                    OnPropertyChanged("PropertyID");
                }
            }
        }

        public byte PropertyTypeID {
            get {
                return _SetValue.PropertyTypeID;
            }
            set {
                byte setValue = value;
                if (setValue > System.Byte.MaxValue) setValue = System.Byte.MaxValue;
                if (setValue < 0) setValue = 0;
                // Every byte value passes IsValidPropertyTypeID, so each assignment is stored.
                if (IsValidPropertyTypeID(setValue)) {
                    _SetValue.PropertyTypeID = setValue;
                    OnPropertyChanged("PropertyTypeID");
                }
            }
        }

        public ushort PropertyIndex {
            get {
				return _SetValue.PropertyIndex;
            }
            set {
				ushort setValue = value;
                if (setValue > System.UInt16.MaxValue) setValue = System.UInt16.MaxValue;
                if (setValue < 0) setValue = 0;
                // Any ushort passes IsValidPropertyIndex, so each assignment is stored.
                if (IsValidPropertyIndex(setValue)) {
					_SetValue.PropertyIndex = setValue;
                    OnPropertyChanged("PropertyIndex");
                }
            }
        }

        public uint ValueArrayLength {
            get {
                return _SetValue.ValueArrayLength;
            }
            set {
                uint setValue = value;
                // Caps the capacity at 20971520, e.g. 30000000 becomes 20971520. Lowering it does
                // not trim an array already stored; it only limits later ValueArray assignments.
                if (setValue > 20971520u) setValue = 20971520u;
                if (setValue < 0) setValue = 0;
                if (IsValidValueArrayLength(setValue)) {
                    _SetValue.ValueArrayLength = setValue;
                    OnPropertyChanged("ValueArrayLength");
                }
            }
        }

        public byte[] ValueArray {
            get {
                return _SetValue.ValueArray;
            }
            set {
                byte [] setValue = value;
                // Rejects arrays longer than the current ValueArrayLength, so set the length
                // first; with ValueArrayLength 4, a 5-byte array is ignored without an event. The
                // caller's array reference is stored as is, so later changes to it show through
                // here.
                if (IsValidValueArray(setValue)) {
                    _SetValue.ValueArray = setValue;
                    OnPropertyChanged("ValueArray");
                }
            }
        }

        public string Message {
            get {
                return _SetValue.Message;
            }
            set {
                string setValue = value;
                // Null or longer than 256 characters is dropped silently, keeping the previous
                // message.
                if (IsValidMessage(setValue)) {
                    _SetValue.Message = setValue;
                    OnPropertyChanged("Message");
                }
            }
        }

        public string GroupName {
            get {
                return _SetValue.GroupName;
            }
            set {
                string setValue = value;
                // Same rule as Message: null or over 256 characters leaves the old name in place.
                if (IsValidGroupName(setValue)) {
                    _SetValue.GroupName = setValue;
                    OnPropertyChanged("GroupName");
                }
            }
        }

        public uint GroupID {
            get {
                return _SetValue.GroupID;
            }
            set {
                uint setValue = value;
                // Clamped at 4294967000 and validated like ID, so every assignment ends up stored.
                if (setValue > 4294967000u) setValue = 4294967000u;
                if (setValue < 0) setValue = 0;
                if (IsValidGroupID(setValue)) {
                    _SetValue.GroupID = setValue;
                    OnPropertyChanged("GroupID");
                }
            }
        }

        public ushort GroupType {
            get {
				return _SetValue.GroupType;
            }
            set {
				ushort setValue = value;
                if (setValue > System.UInt16.MaxValue) setValue = System.UInt16.MaxValue;
                if (setValue < 0) setValue = 0;
                // Any ushort passes IsValidGroupType, so the value is always stored.
                if (IsValidGroupType(setValue)) {
					_SetValue.GroupType = setValue;
                    OnPropertyChanged("GroupType");
                }
            }
        }

        private CLocationID _LocationID = new CLocationID();

        public CLocationID LocationID {
            get {
                return _LocationID;
            }
            // No validation and no PropertyChanged event for the location.
            set {
                _LocationID = value;
            }
        }

        /// <summary>
        /// Resets each field through its setter, raising PropertyChanged for each. ValueArrayLength
        /// is zeroed before the empty array is assigned, so the array check (0 against 0) passes;
        /// the location is reset in place rather than replaced.
        /// </summary>
        public virtual void SetDefaultValues() {
            SuccessStatus = false;
            ID = 0;
            PropertyID = 0;
            PropertyTypeID = 0;
            PropertyIndex = 0;
            ValueArrayLength = 0;
            ValueArray = new byte[0];
            Message = "";
            GroupName = "";
            GroupID = 0;
            GroupType = 0;

            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies every field from another instance. ValueArrayLength is copied before the array so
        /// the capacity is ready. The array itself is assigned straight to the struct, bypassing
        /// the length check and the event, and is sized to the source array's actual length.
        /// </summary>
        public void SetValues(CSetValue setvalue) {
            SuccessStatus = setvalue.SuccessStatus;
            ID = setvalue.ID;
            PropertyID = setvalue.PropertyID;
            PropertyTypeID = setvalue.PropertyTypeID;
            PropertyIndex = setvalue.PropertyIndex;
            ValueArrayLength = setvalue.ValueArrayLength;
            _SetValue.ValueArray = new byte[setvalue.ValueArray.Length];
            // ValueArray here returns the array just allocated, so the source bytes land in this
            // object's own array rather than sharing the source's.
            setvalue.ValueArray.CopyTo(ValueArray, 0);
            Message = setvalue.Message;
            GroupName = setvalue.GroupName;
            GroupID = setvalue.GroupID;
            GroupType = setvalue.GroupType;

            // A new CLocationID instance is built from the source's location, so the two objects
            // do not hold the same location reference.
            LocationID = new CLocationID(setvalue.LocationID);
        }
		
		// Override the Object.Equals(object o) method:
		public override bool Equals(Object other) {
			// Equal when the other object is a CSetValue and all scalar fields, both strings
			// (compared by value) and the location match. The value array is compared only through
			// ValueArrayLength, not byte by byte.
			return other is CSetValue &&
				_SetValue.SuccessStatus == ((CSetValue) other)._SetValue.SuccessStatus &&
				_SetValue.ID == ((CSetValue) other)._SetValue.ID &&
				_SetValue.PropertyID == ((CSetValue) other)._SetValue.PropertyID &&
				_SetValue.PropertyTypeID == ((CSetValue) other)._SetValue.PropertyTypeID &&
				_SetValue.PropertyIndex == ((CSetValue) other)._SetValue.PropertyIndex &&
				_SetValue.ValueArrayLength == ((CSetValue) other)._SetValue.ValueArrayLength &&
				_SetValue.Message == ((CSetValue) other)._SetValue.Message &&
				_SetValue.GroupName == ((CSetValue) other)._SetValue.GroupName &&
				_SetValue.GroupID == ((CSetValue) other)._SetValue.GroupID &&
				_SetValue.GroupType == ((CSetValue) other)._SetValue.GroupType &&
				
				_LocationID.Equals(((CSetValue) other)._LocationID);
		}
		
        // Override the Object.GetHashCode() method:
        public override int GetHashCode() {
            // unchecked lets the 17/31 accumulation wrap on overflow instead of throwing. The
            // value array and location are left out, which still gives equal objects equal hashes;
            // null strings contribute 0.
            unchecked {
                int hash = 17;
                hash = hash * 31 + _SetValue.SuccessStatus.GetHashCode();
                hash = hash * 31 + _SetValue.ID.GetHashCode();
                hash = hash * 31 + _SetValue.PropertyID.GetHashCode();
                hash = hash * 31 + _SetValue.PropertyTypeID.GetHashCode();
                hash = hash * 31 + _SetValue.PropertyIndex.GetHashCode();
                hash = hash * 31 + _SetValue.ValueArrayLength.GetHashCode();
                hash = hash * 31 + (_SetValue.Message != null ? _SetValue.Message.GetHashCode() : 0);
                hash = hash * 31 + (_SetValue.GroupName != null ? _SetValue.GroupName.GetHashCode() : 0);
                hash = hash * 31 + _SetValue.GroupID.GetHashCode();
                hash = hash * 31 + _SetValue.GroupType.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// True only when every struct field passes its own check; the location is not validated
        /// here. IsValidValueArray reads the array's Length, so a null array throws rather than
        /// returning false.
        /// </summary>
        public virtual bool IsValid() {
            return !(!IsValidSuccessStatus(_SetValue.SuccessStatus) || !IsValidID(_SetValue.ID) ||
				!IsValidPropertyID(_SetValue.PropertyID) ||
				!IsValidPropertyTypeID(_SetValue.PropertyTypeID) || !IsValidPropertyIndex(_SetValue.PropertyIndex) ||
				!IsValidValueArrayLength(_SetValue.ValueArrayLength) ||
				!IsValidValueArray(_SetValue.ValueArray) || !IsValidMessage(_SetValue.Message) ||
				!IsValidGroupName(_SetValue.GroupName) || !IsValidGroupID(_SetValue.GroupID) ||
				!IsValidGroupType(_SetValue.GroupType));
        }

        /// <summary>
        /// Serialises into a packet of type SetValue. The value array, message and group name each
        /// go in as nested payloads with their own headers, and the location supplies its own
        /// payload.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData() {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.SetValue, 3);

            // Packet Payloads to be converted to byte[]
            C1Packet.SPayload spayload0;
            C1Packet.InitPayload(out spayload0, (ushort)Constants.EPayloadType.VariableLengthByteArray, 1);
            spayload0.Payload = _SetValue.ValueArray;
            C1Packet.CalculatePayloadLength(ref spayload0);

            C1Packet.SPayload spayload1 = C1Packet.CreateStringPayload(_SetValue.Message, 0);
            C1Packet.SPayload spayload2 = C1Packet.CreateStringPayload(_SetValue.GroupName, 0);

            C1Packet.SPayload spayload3;
            _LocationID.GetPayloadData(out spayload3);


            // Count up payload to be transmitted
            uint count = 0;
			// The fixed-size fields add up to 22 bytes (1+4+4+1+2+4+4+2). The four nested payloads
			// add their PayloadLength, so the buffer is sized for exactly what is written below.
			uint maxcount = sizeof(bool) + sizeof(uint) + sizeof(uint) + sizeof(byte) + sizeof(ushort) + sizeof(uint) +
				sizeof(uint) + sizeof(ushort) +
				
				spayload0.Header.PayloadLength +
                spayload1.Header.PayloadLength +
                spayload2.Header.PayloadLength +
				spayload3.Header.PayloadLength;
            packet.Payload.Payload = new byte[maxcount];

            // Transmit payload
            GetBytes(_SetValue.SuccessStatus).CopyTo(packet.Payload.Payload, count);
            count += sizeof(bool);
            GetBytes(_SetValue.ID).CopyTo(packet.Payload.Payload, count);
            count += sizeof(uint);
            GetBytes(_SetValue.PropertyID).CopyTo(packet.Payload.Payload, count);
            count += sizeof(uint);

            packet.Payload.Payload[count] = _SetValue.PropertyTypeID;
            count += sizeof(byte);
			GetBytes(_SetValue.PropertyIndex).CopyTo(packet.Payload.Payload, count);
            count += sizeof(ushort);
            GetBytes(_SetValue.ValueArrayLength).CopyTo(packet.Payload.Payload, count);
            count += sizeof(uint);
            
			// Each nested payload is expanded to bytes, and count advances by its header's
			// PayloadLength; the reader steps over the same payload through ByteArrayToPayload.
			C1Packet.PayloadToByteArray(spayload0).CopyTo(packet.Payload.Payload, count);
            count += spayload0.Header.PayloadLength;

            C1Packet.PayloadToByteArray(spayload1).CopyTo(packet.Payload.Payload, count);
            count += spayload1.Header.PayloadLength;

            C1Packet.PayloadToByteArray(spayload2).CopyTo(packet.Payload.Payload, count);
            count += spayload2.Header.PayloadLength;

            // GroupID and GroupType come after the two string payloads, not with the other fixed
            // fields, and the reader expects them there.
            GetBytes(_SetValue.GroupID).CopyTo(packet.Payload.Payload, count);
            count += sizeof(uint);
			GetBytes(_SetValue.GroupType).CopyTo(packet.Payload.Payload, count);
            count += sizeof(ushort);

            C1Packet.PayloadToByteArray(spayload3).CopyTo(packet.Payload.Payload, count);
            count += spayload3.Header.PayloadLength;

            // Run last, once the whole payload buffer has been written.
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// Reads a packet laid out by GetPacketData. It returns false without touching any field
        /// when the payload type is not SetValue; otherwise fields are assigned through their
        /// setters as they are read.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet) {

            bool success = true;

            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.SetValue) {
                // Any exception, such as a buffer too short for a BitConverter read, yields false,
                // but fields assigned before the failure keep their new values.
                try {
                    // Receive payload without payloads alloc mem for payload
                    uint count = 0;
                    // Offsets advance by the same sizes GetPacketData used, so the reads must keep
                    // this exact order.
                    SuccessStatus = ToBoolean(packet.Payload.Payload, (int) count);
                    count += sizeof(bool);
                    ID = ToUInt32(packet.Payload.Payload, (int) count);
                    count += sizeof(uint);
                    PropertyID = ToUInt32(packet.Payload.Payload, (int) count);
                    count += sizeof(uint);
					
                    PropertyTypeID = packet.Payload.Payload[count];
                    count += sizeof(byte);
					PropertyIndex = ToUInt16(packet.Payload.Payload, (int) count);
                    count += sizeof(ushort);
                    ValueArrayLength = ToUInt32(packet.Payload.Payload, (int) count);
                    count += sizeof(uint);

                    // Get Payloads

                    // PropertyValue Payload
                    C1Packet.SPayload spayload0 = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref count);
                    // The declared length read above is replaced by the actual payload length
                    // before the array is assigned, so the array check passes. A 3-byte payload
                    // sets ValueArrayLength to 3 and then stores all 3 bytes. Arrays over 20971520
                    // bytes get a clamped length and are then rejected, leaving the old array.
                    ValueArrayLength = (uint)spayload0.Payload.Length; // Payload specific code to set ValueArrayLength
                    ValueArray = spayload0.Payload;

                    // Message Payload
                    C1Packet.SPayload spayload1 = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref count);
                    // Decoded as UTF-8; a decoded message over 256 characters is dropped by the
                    // setter while the method still reports success.
                    Message = Encoding.UTF8.GetString(spayload1.Payload);

                    // GroupName Payload
                    C1Packet.SPayload spayload2 = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref count);
                    GroupName = Encoding.UTF8.GetString(spayload2.Payload);
                    // ByteArrayToPayload has moved count past the group name payload, so these
                    // reads pick up GroupID and GroupType at the offsets GetPacketData wrote them
                    // to.
                    GroupID = ToUInt32(packet.Payload.Payload, (int) count);
                    count += sizeof(uint);
					GroupType = ToUInt16(packet.Payload.Payload, (int) count);
                    count += sizeof(ushort);

                    // LocationID Payload
                    C1Packet.SPayload spayload3 = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref count);
                    LocationID.SetPayloadData(spayload3, false, true);
                } catch {
                    success = false;
                }
            } else {
                success = false;
            }
            return success;
        }

        protected bool IsValidSuccessStatus(bool successstatus) {
            return true;
        }

        protected bool IsValidID(uint id) {
            bool valid = true;
            // Only values above 4294967000 fail, because every integer leaves remainder 0 modulo
            // 1; the setter's clamp therefore guarantees acceptance.
            if (id < 0 || id > 4294967000u) {
                valid = false;
            } else if ((id - 0) % 1 != 0 && id != 4294967000u) {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidPropertyID(uint propertyid) {
            bool valid = true;
            if (propertyid < 0 || propertyid > 4294967000u) {
                valid = false;
            } else if ((propertyid - 0) % 1 != 0 && propertyid != 4294967000u) {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidPropertyTypeID(byte propertytypeid) {
            bool valid = true;
            if (propertytypeid < 0 || propertytypeid > System.Byte.MaxValue) {
                valid = false;
            } else if ((propertytypeid - 0) % 1 != 0 && propertytypeid != System.Byte.MaxValue) {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidPropertyIndex(ushort propertyindex) {
            bool valid = true;
            if (propertyindex < 0 || propertyindex > System.UInt16.MaxValue) {
                valid = false;
            } else if ((propertyindex - 0) % 1 != 0 && propertyindex != System.UInt16.MaxValue) {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Accepts 0 through 20971520 inclusive, matching the clamp in the ValueArrayLength setter.
        /// </summary>
        protected bool IsValidValueArrayLength(uint valuearraylength) {
            bool valid = true;
            if (valuearraylength < 0 || valuearraylength > 20971520u) {
                valid = false;
            } else if ((valuearraylength - 0) % 1 != 0 && valuearraylength != 20971520u) {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Requires a non-null array whose length does not exceed the current ValueArrayLength or
        /// 20971520; 10 bytes against a length of 8 fails.
        /// </summary>
        protected bool IsValidValueArray(byte[] valuearray) {
            bool valid = true;
            if (valuearray.Length > _SetValue.ValueArrayLength ||
                valuearray.Length > 20971520) {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Null is invalid; lengths 0 through 256 characters pass, so an empty message is allowed.
        /// </summary>
        protected bool IsValidMessage(string message) {
            bool valid = true;
            if (message == null || message.Length < 0 || message.Length > 256) {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidGroupName(string groupname) {
            bool valid = true;
            if (groupname == null || groupname.Length < 0 || groupname.Length > 256) {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Same bounds as IsValidID: only values above 4294967000 fail.
        /// </summary>
        protected bool IsValidGroupID(uint groupid) {
            bool valid = true;
            if (groupid < 0 || groupid > 4294967000u) {
                valid = false;
            } else if ((groupid - 0) % 1 != 0 && groupid != 4294967000u) {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidGroupType(ushort grouptype) {
            bool valid = true;
            if (grouptype < 0 || grouptype > System.UInt16.MaxValue) {
                valid = false;
            } else if ((grouptype - 0) % 1 != 0 && grouptype != System.UInt16.MaxValue) {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Delegates to CLocationID.Equals to tell whether the given location matches this one.
        /// </summary>
        public bool LocationIDEquals(CLocationID other) {
            bool valid = true;
            valid = _LocationID.Equals(other);
            return valid;
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gate checked by OnPropertyChanged; while false, no events are raised.
        /// </summary>
        private bool _SendNotification = true;

        /// <summary>
        /// Raises only when there is at least one subscriber and notifications are enabled, passing
        /// the given name as the changed property's name.
        /// </summary>
        protected virtual void OnPropertyChanged(string name) {
            if (PropertyChanged != null && _SendNotification) {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
