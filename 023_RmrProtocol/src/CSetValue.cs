/*
 * Holds one set-value message and converts it to and from a C1Packet packet whose payload type is
 * SetValue. The message carries a property identifier, type and index, a byte value array with a
 * declared length, a message string, a group name, a group ID and type, and a CLocationID. Every
 * property setter runs a matching IsValid check first. It stores the value and raises
 * PropertyChanged only when the check passes; a rejected value is dropped silently and the old one
 * stays. GetPacketData writes the fields at a running byte offset in a fixed order, and
 * SetPacketData reads them back in that same order. ValueArrayLength must be set before
 * ValueArray, because the array is checked against the stored length.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections.Concurrent;

namespace RmrProtocol
{
    public class CSetValue : ISetValue, INotifyPropertyChanged
    {
        /// <summary>
        /// The struct keeps every scalar and reference field in one place. The attribute fixes a
        /// sequential, 1-byte-packed layout, but GetPacketData and SetPacketData in this class
        /// encode the fields one by one rather than marshalling the struct.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SSetValue
        {
            /// <summary>
            /// No range is documented because IsValidSuccessStatus accepts both values.
            /// </summary>
            public bool SuccessStatus;
            // Range 0x00000000 - 0xFFFFFF00.
            public uint PropertyID;
            // Range 0x00 - 0xFF.
            public byte PropertyTypeID;
            // Range 0x0000 - 0xFFFF.
            public ushort PropertyIndex;
            // Range 0x00000000 - 0x01400000.
            public uint ValueArrayLength;
            // Length 0 - ValueArrayLength, at most 0x01400000.
            public byte[] ValueArray;
            // Length 0 - 256.
            public String Message;
            // Length 0 - 256.
            public String GroupName;
            // Range 0x00000000 - 0xFFFFFF00.
            public uint GroupID;
            // Range 0x0000 - 0xFFFF.
            public ushort GroupType;
        }

        /// <summary>
        /// The struct is held by value in this field, so the setters change it in place through
        /// _SetValue, and no copy is involved.
        /// </summary>
        private SSetValue _SetValue = new SSetValue();
        /// <summary>
        /// The location is a separate reference object, and its value is not checked by any IsValid
        /// method.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();

        /// <summary>
        /// The array and strings are set here, before SetDefaultValues runs, so these fields are
        /// never null even if a default value is rejected by its setter.
        /// </summary>
        public CSetValue()
        {
            // Init variables.
            _SetValue.ValueArrayLength = 0;
            // A length of 0 gives an empty array, which IsValidValueArray accepts because 0 is not
            // greater than the stored length of 0.
            _SetValue.ValueArray = new byte[_SetValue.ValueArrayLength];
            _SetValue.Message = String.Empty;
            _SetValue.GroupName = String.Empty;
            // Set object properties to default values.
            SetDefaultValues();
        }

        /// <summary>
        /// this() runs first and fills in the defaults; SetValues then overwrites them with the
        /// source's values.
        /// </summary>
        public CSetValue(CSetValue setvalue) : this()
        {
            // Copy parameter values.
            SetValues(setvalue);
        }

        ~CSetValue()
        {
        }

        /// <summary>
        /// All the value properties share this pattern. PropertyChanged fires after every accepted
        /// assignment, even when the new value equals the old one.
        /// </summary>
        public bool SuccessStatus
        {
            get
            {
                return _SetValue.SuccessStatus;
            }
            set
            {
                if (IsValidSuccessStatus(value))
                {
                    _SetValue.SuccessStatus = value;
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

        public UInt32 PropertyID
        {
            get
            {
                return _SetValue.PropertyID;
            }
            set
            {
                if (IsValidPropertyID(value))
                {
                    _SetValue.PropertyID = value;
                    OnPropertyChanged("PropertyID");
                }
            }
        }

        public Byte PropertyTypeID
        {
            get
            {
                return _SetValue.PropertyTypeID;
            }
            set
            {
                if (IsValidPropertyTypeID(value))
                {
                    _SetValue.PropertyTypeID = value;
                    OnPropertyChanged("PropertyTypeID");
                }
            }
        }

        public UInt16 PropertyIndex
        {
            get
            {
                return _SetValue.PropertyIndex;
            }
            set
            {
                if (IsValidPropertyIndex(value))
                {
                    _SetValue.PropertyIndex = value;
                    OnPropertyChanged("PropertyIndex");
                }
            }
        }

        /// <summary>
        /// Changing the length does not resize ValueArray. It only sets the upper bound that
        /// IsValidValueArray checks, and lowering it below the current array length is not
        /// re-checked until IsValid is called.
        /// </summary>
        public UInt32 ValueArrayLength
        {
            get
            {
                return _SetValue.ValueArrayLength;
            }
            set
            {
                if (IsValidValueArrayLength(value))
                {
                    _SetValue.ValueArrayLength = value;
                    OnPropertyChanged("ValueArrayLength");
                }
            }
        }

        /// <summary>
        /// The array is stored by reference, not copied. It is rejected if longer than the current
        /// ValueArrayLength: with a stored length of 0, assigning a 4-byte array is ignored, so set
        /// ValueArrayLength to 4 or more first.
        /// </summary>
        public Byte[] ValueArray
        {
            get
            {
                return _SetValue.ValueArray;
            }
            set
            {
                if (IsValidValueArray(value))
                {
                    _SetValue.ValueArray = value;
                    OnPropertyChanged("ValueArray");
                }
            }
        }

        public String Message
        {
            get
            {
                return _SetValue.Message;
            }
            set
            {
                if (IsValidMessage(value))
                {
                    _SetValue.Message = value;
                    OnPropertyChanged("Message");
                }
            }
        }

        public String GroupName
        {
            get
            {
                return _SetValue.GroupName;
            }
            set
            {
                if (IsValidGroupName(value))
                {
                    _SetValue.GroupName = value;
                    OnPropertyChanged("GroupName");
                }
            }
        }

        public UInt32 GroupID
        {
            get
            {
                return _SetValue.GroupID;
            }
            set
            {
                if (IsValidGroupID(value))
                {
                    _SetValue.GroupID = value;
                    OnPropertyChanged("GroupID");
                }
            }
        }

        public UInt16 GroupType
        {
            get
            {
                return _SetValue.GroupType;
            }
            set
            {
                if (IsValidGroupType(value))
                {
                    _SetValue.GroupType = value;
                    OnPropertyChanged("GroupType");
                }
            }
        }
        /// <summary>
        /// Unlike the other properties, this one accepts any value, including null, without a check
        /// and without raising PropertyChanged.
        /// </summary>
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }
            set
            {
                _LocationID = value;
            }
        }

        /// <summary>
        /// ValueArrayLength is zeroed before ValueArray is replaced, so the empty array passes its
        /// check. Each default goes through its validating setter, so a zero that falls outside a
        /// C1Packet MIN..MAX range or step leaves the previous value in place.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            SuccessStatus = false;
            PropertyID = 0;
            PropertyTypeID = 0;
            PropertyIndex = 0;
            ValueArrayLength = 0;
            ValueArray = new Byte[0];
            Message = "";
            GroupName = "";
            GroupID = 0;
            GroupType = 0;
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// The scalar fields are copied through the setters, so each is validated and raises
        /// PropertyChanged. A null source throws a NullReferenceException.
        /// </summary>
        public void SetValues(CSetValue setvalue)
        {
            SuccessStatus = setvalue.SuccessStatus;
            PropertyID = setvalue.PropertyID;
            PropertyTypeID = setvalue.PropertyTypeID;
            PropertyIndex = setvalue.PropertyIndex;
            // The length is copied before the array so that later checks see the source's bound.
            ValueArrayLength = setvalue.ValueArrayLength;
            // The field is written directly, which skips validation and PropertyChanged. A fresh
            // array of the source's size is always allocated, so the two objects never share the
            // byte buffer.
            _SetValue.ValueArray = new Byte[setvalue.ValueArray.Length];
            // The ValueArray getter returns the array allocated on the line above, so the bytes
            // land in this object's own copy.
            setvalue.ValueArray.CopyTo(ValueArray, 0);
            Message = setvalue.Message;
            GroupName = setvalue.GroupName;
            GroupID = setvalue.GroupID;
            GroupType = setvalue.GroupType;
            // A new CLocationID is built from the source's, so the two objects do not share one.
            LocationID = new CLocationID(setvalue.LocationID);
        }

        /// <summary>
        /// The check is value-based across the scalar fields and strings, and string == compares
        /// content ordinally. The location is compared through CLocationID.Equals, and any object
        /// that is not a CSetValue yields false.
        /// </summary>
        public override bool Equals(System.Object other)
        {
            return ((other is CSetValue) &&
                (_SetValue.SuccessStatus == ((CSetValue)other)._SetValue.SuccessStatus) &&
                (_SetValue.PropertyID == ((CSetValue)other)._SetValue.PropertyID) &&
                (_SetValue.PropertyTypeID == ((CSetValue)other)._SetValue.PropertyTypeID) &&
                (_SetValue.PropertyIndex == ((CSetValue)other)._SetValue.PropertyIndex) &&
                (_SetValue.ValueArrayLength == ((CSetValue)other)._SetValue.ValueArrayLength) &&
                (_SetValue.Message == ((CSetValue)other)._SetValue.Message) &&
                (_SetValue.GroupName == ((CSetValue)other)._SetValue.GroupName) &&
                (_SetValue.GroupID == ((CSetValue)other)._SetValue.GroupID) &&
                (_SetValue.GroupType == ((CSetValue)other)._SetValue.GroupType) &&
                _LocationID.Equals(((CSetValue)other)._LocationID));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// This re-checks the stored state as a whole. It can fail even though each setter passed,
        /// for example when ValueArrayLength was lowered after a longer array was stored, or when
        /// SetValues wrote an array longer than the copied length.
        /// </summary>
        public virtual bool IsValid()
        {
            return (IsValidSuccessStatus(_SetValue.SuccessStatus) &&
                IsValidPropertyID(_SetValue.PropertyID) &&
                IsValidPropertyTypeID(_SetValue.PropertyTypeID) &&
                IsValidPropertyIndex(_SetValue.PropertyIndex) &&
                IsValidValueArrayLength(_SetValue.ValueArrayLength) &&
                IsValidValueArray(_SetValue.ValueArray) &&
                IsValidMessage(_SetValue.Message) &&
                IsValidGroupName(_SetValue.GroupName) &&
                IsValidGroupID(_SetValue.GroupID) &&
                IsValidGroupType(_SetValue.GroupType));
        }

        /// <summary>
        /// The total buffer size is summed before anything is written, so the payload array is
        /// allocated once. Fixed-size fields are then written with BitConverter in the machine's
        /// byte order. The nested payloads (the value array, both strings and the location) are
        /// copied in with their own headers, and the offset advances by each one's
        /// Header.PayloadLength. The layout therefore depends on that length matching the byte
        /// count PayloadToByteArray produces.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.SetValue, 1);
            C1Packet.SPayload payload;
            // The value array is wrapped in its own variable-length payload, so a reader can find
            // where it ends without relying on ValueArrayLength.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.VariableLengthByteArray, 1);
            payload.Payload = _SetValue.ValueArray;
            // The nested header length has to be filled in here because the size sum below reads
            // it.
            C1Packet.CalculatePayloadLength(ref payload);
            C1Packet.SPayload paymessage = C1Packet.CreateStringPayload(_SetValue.Message, 0);
            C1Packet.SPayload paygroupname = C1Packet.CreateStringPayload(_SetValue.GroupName, 0);
            C1Packet.SPayload paylocation;
            _LocationID.GetPayloadData(out paylocation);
            // count is the running write offset. After the last field it equals
            // packetpayloadlistlength.
            UInt32 count = 0;
            UInt32 packetpayloadlistlength = 
                (C1Packet.PAYLOAD_FIELD_SUCCESSSTATUS_SIZE_BYTE + // SuccessStatus
                C1Packet.PAYLOAD_FIELD_PROPERTYID_SIZE_BYTE + // PropertyID
                C1Packet.PAYLOAD_FIELD_PROPERTYTYPEID_SIZE_BYTE + // PropertyTypeID
                C1Packet.PAYLOAD_FIELD_PROPERTYINDEX_SIZE_BYTE + // PropertyIndex
                C1Packet.PAYLOAD_FIELD_VALUEARRAYLENGTH_SIZE_BYTE + // ValueArrayLength
                payload.Header.PayloadLength + // ValueArray
                paymessage.Header.PayloadLength + // Message
                paygroupname.Header.PayloadLength + // GroupName
                C1Packet.PAYLOAD_FIELD_GROUPID_SIZE_BYTE + // GroupID
                C1Packet.PAYLOAD_FIELD_GROUPTYPE_SIZE_BYTE + // GroupType
                paylocation.Header.PayloadLength); // Location
            packet.Payload.Payload = new Byte[packetpayloadlistlength];
            BitConverter.GetBytes(_SetValue.SuccessStatus).CopyTo(packet.Payload.Payload, (int)count);
            count += C1Packet.PAYLOAD_FIELD_SUCCESSSTATUS_SIZE_BYTE;
            BitConverter.GetBytes(_SetValue.PropertyID).CopyTo(packet.Payload.Payload, (int)count);
            count += C1Packet.PAYLOAD_FIELD_PROPERTYID_SIZE_BYTE;
            // The offset advances by one here while the size sum uses
            // PAYLOAD_FIELD_PROPERTYTYPEID_SIZE_BYTE, so the two agree only while that constant is
            // 1.
            packet.Payload.Payload[count++] = _SetValue.PropertyTypeID;
            BitConverter.GetBytes(_SetValue.PropertyIndex).CopyTo(packet.Payload.Payload, (int)count);
            count += C1Packet.PAYLOAD_FIELD_PROPERTYINDEX_SIZE_BYTE;
            BitConverter.GetBytes(_SetValue.ValueArrayLength).CopyTo(packet.Payload.Payload, (int)count);
            count += C1Packet.PAYLOAD_FIELD_VALUEARRAYLENGTH_SIZE_BYTE;
            C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, count);
            count += payload.Header.PayloadLength;
            C1Packet.PayloadToByteArray(paymessage).CopyTo(packet.Payload.Payload, count);
            count += paymessage.Header.PayloadLength;
            C1Packet.PayloadToByteArray(paygroupname).CopyTo(packet.Payload.Payload, count);
            count += paygroupname.Header.PayloadLength;
            BitConverter.GetBytes(_SetValue.GroupID).CopyTo(packet.Payload.Payload, (int)count);
            count += C1Packet.PAYLOAD_FIELD_GROUPID_SIZE_BYTE;
            BitConverter.GetBytes(_SetValue.GroupType).CopyTo(packet.Payload.Payload, (int)count);
            count += C1Packet.PAYLOAD_FIELD_GROUPTYPE_SIZE_BYTE;
            C1Packet.PayloadToByteArray(paylocation).CopyTo(packet.Payload.Payload, count);
            count += paylocation.Header.PayloadLength;
            // The packet length is computed only after the payload buffer is complete.
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// Returns false if the payload type is not SetValue or if any read throws, for example
        /// when the buffer is shorter than a field. Fields decoded before the failure stay
        /// assigned, so a failed call can leave a partly updated object. Values rejected by a
        /// setter are skipped silently while the call still returns true.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.SetValue)
            {
                try
                {
                    // count is the running read offset. It mirrors the write order in
                    // GetPacketData, and ByteArrayToPayload advances it by reference past each
                    // nested payload.
                    UInt32 count = 0;
                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)count);
                    count += C1Packet.PAYLOAD_FIELD_SUCCESSSTATUS_SIZE_BYTE;
                    PropertyID = BitConverter.ToUInt32(packet.Payload.Payload, (int)count);
                    count += C1Packet.PAYLOAD_FIELD_PROPERTYID_SIZE_BYTE;
                    PropertyTypeID = packet.Payload.Payload[count++];
                    PropertyIndex = BitConverter.ToUInt16(packet.Payload.Payload, (int)count);
                    count += C1Packet.PAYLOAD_FIELD_PROPERTYINDEX_SIZE_BYTE;
                    // The declared length read here is replaced two lines below by the real array
                    // size. For example, if the header says 10 but the nested payload holds 8
                    // bytes, the length becomes 8 and the 8-byte array then passes
                    // IsValidValueArray.
                    ValueArrayLength = BitConverter.ToUInt32(packet.Payload.Payload, (int)count);
                    count += C1Packet.PAYLOAD_FIELD_VALUEARRAYLENGTH_SIZE_BYTE;
                    C1Packet.SPayload valuearray = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref count);
                    ValueArrayLength = (UInt32)valuearray.Payload.Length;
                    // This assignment has to follow the length update above, or an array longer
                    // than the declared length would be rejected.
                    ValueArray = valuearray.Payload;
                    C1Packet.SPayload paymessage = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref count);
                    // The bytes are decoded as UTF-8. A result longer than 256 UTF-16 characters
                    // is dropped by the Message setter without making the call fail.
                    Message = System.Text.Encoding.UTF8.GetString(paymessage.Payload);
                    C1Packet.SPayload paygroupname = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref count);
                    GroupName = System.Text.Encoding.UTF8.GetString(paygroupname.Payload);
                    GroupID = BitConverter.ToUInt32(packet.Payload.Payload, (int)count);
                    count += C1Packet.PAYLOAD_FIELD_GROUPID_SIZE_BYTE;
                    GroupType = BitConverter.ToUInt16(packet.Payload.Payload, (int)count);
                    count += C1Packet.PAYLOAD_FIELD_GROUPTYPE_SIZE_BYTE;
                    C1Packet.SPayload paylocation = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref count);
                    LocationID.SetPayloadData(paylocation, false);
                }
                catch
                {
                    success = false;
                }
            }
            else
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Every bool is accepted, so this check never rejects a value.
        /// </summary>
        protected bool IsValidSuccessStatus(bool successstatus)
        {
            return true;
        }

        /// <summary>
        /// A value is valid when it lies within C1Packet's MIN..MAX and sits a whole number of
        /// STEPs above MIN. With, for instance, MIN 0 and STEP 0x100, 0x200 passes and 0x201 fails.
        /// The subtraction cannot wrap because values below MIN were already rejected.
        /// </summary>
        protected bool IsValidPropertyID(UInt32 propertyid)
        {
            bool bvalid = true;
            if ((propertyid < C1Packet.PAYLOAD_FIELD_PROPERTYID_MIN) ||
                (propertyid > C1Packet.PAYLOAD_FIELD_PROPERTYID_MAX))
            {
                bvalid = false;
            }
            else if (((propertyid - C1Packet.PAYLOAD_FIELD_PROPERTYID_MIN) %
                C1Packet.PAYLOAD_FIELD_PROPERTYID_STEP) != 0)
            {
                bvalid = false;
            }
            return bvalid;
        }

        /// <summary>
        /// This uses the same range-and-step rule as PropertyID. The byte operands are promoted to
        /// int for the arithmetic.
        /// </summary>
        protected bool IsValidPropertyTypeID(byte propertytypeid)
        {
            bool bvalid = true;
            if ((propertytypeid < C1Packet.PAYLOAD_FIELD_PROPERTYTYPEID_MIN) ||
                (propertytypeid > C1Packet.PAYLOAD_FIELD_PROPERTYTYPEID_MAX))
            {
                bvalid = false;
            }
            else if (((propertytypeid - C1Packet.PAYLOAD_FIELD_PROPERTYTYPEID_MIN) %
                C1Packet.PAYLOAD_FIELD_PROPERTYTYPEID_STEP) != 0)
            {
                bvalid = false;
            }
            return bvalid;
        }

        /// <summary>
        /// This uses the same range-and-step rule, applied with the PROPERTYINDEX constants.
        /// </summary>
        protected bool IsValidPropertyIndex(UInt16 propertyindex)
        {
            bool bvalid = true;
            if ((propertyindex < C1Packet.PAYLOAD_FIELD_PROPERTYINDEX_MIN) ||
                (propertyindex > C1Packet.PAYLOAD_FIELD_PROPERTYINDEX_MAX))
            {
                bvalid = false;
            }
            else if (((propertyindex - C1Packet.PAYLOAD_FIELD_PROPERTYINDEX_MIN) %
                C1Packet.PAYLOAD_FIELD_PROPERTYINDEX_STEP) != 0)
            {
                bvalid = false;
            }
            return bvalid;
        }

        /// <summary>
        /// The upper bound is 20 times C1Packet._1MByte, and a length of 0 is allowed.
        /// </summary>
        protected bool IsValidValueArrayLength(UInt32 valuearraylength)
        {
            bool bvalid = true;
            if (valuearraylength > (20 * C1Packet._1MByte))
            {
                bvalid = false;
            }
            return bvalid;
        }

        /// <summary>
        /// The array is compared against the length already stored, not against a length passed in,
        /// and it must also fit the same 20 * _1MByte cap. A null argument throws on .Length rather
        /// than returning false.
        /// </summary>
        protected bool IsValidValueArray(Byte[] valuearray)
        {
            bool bvalid = true;
            if ((valuearray.Length > _SetValue.ValueArrayLength) ||
                (valuearray.Length > (20 * C1Packet._1MByte)))
            {
                bvalid = false;
            }
            return bvalid;
        }

        /// <summary>
        /// The limit counts UTF-16 characters, not encoded bytes, and an empty string is accepted.
        /// </summary>
        protected bool IsValidMessage(String message)
        {
            bool bvalid = true;
            if ((message == null) || (message.Length < 0) || (message.Length > 256))
            {
                bvalid = false;
            }
            return bvalid;
        }

        /// <summary>
        /// The same null and 256-character rule as Message applies here.
        /// </summary>
        protected bool IsValidGroupName(String groupname)
        {
            bool bvalid = true;
            if ((groupname == null) || (groupname.Length < 0) || (groupname.Length > 256))
            {
                bvalid = false;
            }
            return bvalid;
        }

        /// <summary>
        /// This uses the same range-and-step rule, applied with the GROUPID constants.
        /// </summary>
        protected bool IsValidGroupID(UInt32 groupid)
        {
            bool bvalid = true;
            if ((groupid < C1Packet.PAYLOAD_FIELD_GROUPID_MIN) ||
                (groupid > C1Packet.PAYLOAD_FIELD_GROUPID_MAX))
            {
                bvalid = false;
            }
            else if (((groupid - C1Packet.PAYLOAD_FIELD_GROUPID_MIN) %
                C1Packet.PAYLOAD_FIELD_GROUPID_STEP) != 0)
            {
                bvalid = false;
            }
            return bvalid;
        }

        /// <summary>
        /// This uses the same range-and-step rule, applied with the GROUPTYPE constants.
        /// </summary>
        protected bool IsValidGroupType(UInt16 grouptype)
        {
            bool bvalid = true;
            if ((grouptype < C1Packet.PAYLOAD_FIELD_GROUPTYPE_MIN) ||
                (grouptype > C1Packet.PAYLOAD_FIELD_GROUPTYPE_MAX))
            {
                bvalid = false;
            }
            else if (((grouptype - C1Packet.PAYLOAD_FIELD_GROUPTYPE_MIN) %
                C1Packet.PAYLOAD_FIELD_GROUPTYPE_STEP) != 0)
            {
                bvalid = false;
            }
            return bvalid;
        }

        /// <summary>
        /// The comparison is delegated entirely to CLocationID.Equals, with the current location as
        /// the receiver.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool bsuccess = true;
            bsuccess = _LocationID.Equals(other);
            return bsuccess;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Handlers are called synchronously on the thread that ran the setter, and nothing is
        /// raised when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
