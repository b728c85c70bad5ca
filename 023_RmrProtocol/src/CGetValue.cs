/*
 * Holds a get-value request or reply (success flag, property ID, type and index, a value byte
 * array with its length, a message, a group ID and type, and a nested CLocationID) and converts it
 * to and from a C1Packet. The scalar, string and array fields live in one private struct behind
 * validating setters that raise PropertyChanged. The location is a separate object with a plain
 * setter. GetPacketData writes the fixed-size fields, then the value, message, group fields and
 * location payload, and SetPacketData reads them back in the same order. The value array is
 * accepted only when it is no longer than the stored ValueArrayLength, so that length is assigned
 * first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
    public class CGetValue : IGetValue, INotifyPropertyChanged
    {
        /// <summary>
        /// Field storage only; the packet bytes come from explicit per-field writes in
        /// GetPacketData.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SGetValue
        {
            public bool SuccessStatus;
            public uint PropertyID;
            public byte PropertyTypeID;
            public ushort PropertyIndex;
            public uint ValueArrayLength;
            public byte[] ValueArray;
            public string Message;
            public uint GroupID;
            public ushort GroupType;
        };
        private SGetValue _GetValue = new SGetValue();
        /// <summary>
        /// Kept outside the struct; its own SetDefaultValues and payload methods handle its
        /// contents.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();

        public CGetValue()
        {
            // Direct assignments give the array and message validators usable state before
            // SetDefaultValues routes every default through the setters.
            _GetValue.ValueArrayLength = 0;
            _GetValue.ValueArray = new byte[_GetValue.ValueArrayLength];
            _GetValue.Message = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// Starts from the defaults, then copies every field including the location; a null
        /// argument throws NullReferenceException inside SetValues.
        /// </summary>
        public CGetValue(CGetValue getvalue) : this()
        {
            SetValues(getvalue);
        }

        ~CGetValue()
        {
        }

        public bool SuccessStatus
        {
            get
            {
                return _GetValue.SuccessStatus;
            }
            set
            {
                // A rejected value is ignored without an exception or event, and the previous
                // value stays.
                if (this.IsValidSuccessStatus(value))
                {
                    _GetValue.SuccessStatus = value;
                    this.OnPropertyChanged("SuccessStatus");
                }
            }
        }
        public uint PropertyID
        {
            get
            {
                return _GetValue.PropertyID;
            }
            set
            {
                if (this.IsValidPropertyID(value))
                {
                    _GetValue.PropertyID = value;
                    this.OnPropertyChanged("PropertyID");
                }
            }
        }
        public byte PropertyTypeID
        {
            get
            {
                return _GetValue.PropertyTypeID;
            }
            set
            {
                if (this.IsValidPropertyTypeID(value))
                {
                    _GetValue.PropertyTypeID = value;
                    this.OnPropertyChanged("PropertyTypeID");
                }
            }
        }
        public ushort PropertyIndex
        {
            get
            {
                return _GetValue.PropertyIndex;
            }
            set
            {
                if (this.IsValidPropertyIndex(value))
                {
                    _GetValue.PropertyIndex = value;
                    this.OnPropertyChanged("PropertyIndex");
                }
            }
        }
        public uint ValueArrayLength
        {
            get
            {
                return _GetValue.ValueArrayLength;
            }
            set
            {
                if (this.IsValidValueArrayLength(value))
                {
                    _GetValue.ValueArrayLength = value;
                    this.OnPropertyChanged("ValueArrayLength");
                }
            }
        }
        public byte[] ValueArray
        {
            get
            {
                return _GetValue.ValueArray;
            }
            set
            {
                // Accepted only when no longer than the current ValueArrayLength, so set the
                // length first; a null array throws in IsValidValueArray when it reads Length.
                if (this.IsValidValueArray(value))
                {
                    _GetValue.ValueArray = value;
                    this.OnPropertyChanged("ValueArray");
                }
            }
        }
        public string Message
        {
            get
            {
                return _GetValue.Message;
            }
            set
            {
                if (this.IsValidMessage(value))
                {
                    _GetValue.Message = value;
                    this.OnPropertyChanged("Message");
                }
            }
        }
        public uint GroupID
        {
            get
            {
                return _GetValue.GroupID;
            }
            set
            {
                if (this.IsValidGroupID(value))
                {
                    _GetValue.GroupID = value;
                    this.OnPropertyChanged("GroupID");
                }
            }
        }
        public ushort GroupType
        {
            get
            {
                return _GetValue.GroupType;
            }
            set
            {
                if (this.IsValidGroupType(value))
                {
                    _GetValue.GroupType = value;
                    this.OnPropertyChanged("GroupType");
                }
            }
        }
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }
            // Stores the reference it is given, without validation or a PropertyChanged event, so
            // the caller and this object then share one CLocationID.
            set
            {
                _LocationID = value;
            }
        }

        public virtual void SetDefaultValues()
        {
            this.SuccessStatus = false;
            this.PropertyID = 0;
            this.PropertyTypeID = 0;
            this.PropertyIndex = 0;
            // Length is reset before the empty array; an empty array passes against any length.
            this.ValueArrayLength = 0;
            this.ValueArray = new byte[0];
            this.Message = "";
            this.GroupID = 0;
            this.GroupType = 0;
            // Resets the existing location in place, so the instance stays the same object.
            this.LocationID.SetDefaultValues();
        }

        public void SetValues(CGetValue getvalue)
        {
            this.SuccessStatus = getvalue.SuccessStatus;
            this.PropertyID = getvalue.PropertyID;
            this.PropertyTypeID = getvalue.PropertyTypeID;
            this.PropertyIndex = getvalue.PropertyIndex;
            // The length is copied before the array field is written directly; CopyTo then fills a
            // fresh array so the two objects do not share value bytes.
            this.ValueArrayLength = getvalue.ValueArrayLength;
            _GetValue.ValueArray = new byte[getvalue.ValueArray.Length];
            getvalue.ValueArray.CopyTo(ValueArray, 0);
            this.Message = getvalue.Message;
            this.GroupID = getvalue.GroupID;
            this.GroupType = getvalue.GroupType;
            // Copies into a fresh CLocationID through its payload, so the two objects do not share
            // one.
            C1Packet.SPayload locationid;
            getvalue.LocationID.GetPayloadData(out locationid);
            CLocationID copy = new CLocationID();
            copy.SetPayloadData(locationid);
            this.LocationID = copy;
        }

        /// <summary>
        /// Compares all scalar fields, the message, and the location through CLocationID.Equals;
        /// the value bytes take no part.
        /// </summary>
        public override bool Equals(Object other)
        {
            return ((other != null) &&
                    (other is CGetValue) &&
                    (_GetValue.SuccessStatus == ((CGetValue)other)._GetValue.SuccessStatus) &&
                    (_GetValue.PropertyID == ((CGetValue)other)._GetValue.PropertyID) &&
                    (_GetValue.PropertyTypeID == ((CGetValue)other)._GetValue.PropertyTypeID) &&
                    (_GetValue.PropertyIndex == ((CGetValue)other)._GetValue.PropertyIndex) &&
                    (_GetValue.ValueArrayLength == ((CGetValue)other)._GetValue.ValueArrayLength) &&
                    (_GetValue.Message == ((CGetValue)other)._GetValue.Message) &&
                    (_GetValue.GroupID == ((CGetValue)other)._GetValue.GroupID) &&
                    (_GetValue.GroupType == ((CGetValue)other)._GetValue.GroupType) &&
                    (_LocationID.Equals(((CGetValue)other)._LocationID)));
        }

        public override int GetHashCode()
        {
            // Feeds the same fields Equals compares except LocationID, with a null Message adding
            // 0; unchecked lets the multiply-and-add wrap on overflow instead of throwing in a
            // checked build.
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + _GetValue.SuccessStatus.GetHashCode();
                hash = hash * 31 + _GetValue.PropertyID.GetHashCode();
                hash = hash * 31 + _GetValue.PropertyTypeID.GetHashCode();
                hash = hash * 31 + _GetValue.PropertyIndex.GetHashCode();
                hash = hash * 31 + _GetValue.ValueArrayLength.GetHashCode();
                hash = hash * 31 + (_GetValue.Message == null ? 0 : _GetValue.Message.GetHashCode());
                hash = hash * 31 + _GetValue.GroupID.GetHashCode();
                hash = hash * 31 + _GetValue.GroupType.GetHashCode();
                return hash;
            }
        }

        public virtual bool IsValid()
        {
            return (IsValidSuccessStatus(_GetValue.SuccessStatus) || IsValidPropertyID(_GetValue.PropertyID) || IsValidPropertyTypeID(_GetValue.PropertyTypeID) || IsValidPropertyIndex(_GetValue.PropertyIndex) || IsValidValueArrayLength(_GetValue.ValueArrayLength) || IsValidValueArray(_GetValue.ValueArray) || IsValidMessage(_GetValue.Message) || IsValidGroupID(_GetValue.GroupID)) || IsValidGroupType(_GetValue.GroupType);
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            // Marks the packet as a GetValue payload, the type SetPacketData checks for.
            C1Packet.InitPacket(out packet, (byte)Constants.EPayloadType.GetValue, 0x01);

            C1Packet.SPayload bytepayload;
            C1Packet.InitPayload(out bytepayload, (byte)Constants.EPayloadType.VariableLengthByteArray, 0x01);
            bytepayload.Payload = _GetValue.ValueArray;
            C1Packet.CalculatePayloadLength(ref bytepayload);
            C1Packet.SPayload stringpayload = C1Packet.CreateStringPayload(_GetValue.Message);
            C1Packet.SPayload locationid;
            _LocationID.GetPayloadData(out locationid);

            uint index = 0;
            // The fixed-size parts add up to 1 + 4 + 1 + 2 + 4 + 4 + 2 = 18 bytes, and the value,
            // message and location payloads add their Header.PayloadLength. For example, payload
            // lengths 8, 10 and 12 give 18 + 30 = 48 bytes.
            uint length = 0x01 + 0x04 + 0x01 + 0x02 + 0x04 + bytepayload.Header.PayloadLength + stringpayload.Header.PayloadLength + 0x04 + 0x02 + locationid.Header.PayloadLength;
            packet.Payload.Payload = new byte[length];

            // Offsets are SuccessStatus 0, PropertyID 1 to 4, PropertyTypeID 5, PropertyIndex 6 to
            // 7, ValueArrayLength 8 to 11, with the value payload starting at 12; later offsets
            // depend on payload sizes.
            BitConverter.GetBytes(_GetValue.SuccessStatus).CopyTo(packet.Payload.Payload, index);
            index++;
            BitConverter.GetBytes(_GetValue.PropertyID).CopyTo(packet.Payload.Payload, index);
            index = index + 0x04;
            // A single byte is stored directly, and the postfix increment moves index past it.
            packet.Payload.Payload[index++] = _GetValue.PropertyTypeID;
            BitConverter.GetBytes(_GetValue.PropertyIndex).CopyTo(packet.Payload.Payload, index);
            index = index + 0x02;
            // Writes the stored ValueArrayLength, not the array's actual size.
            BitConverter.GetBytes(_GetValue.ValueArrayLength).CopyTo(packet.Payload.Payload, index);
            index = index + 0x04;
            C1Packet.PayloadToByteArray(bytepayload).CopyTo(packet.Payload.Payload, index);
            index = index + bytepayload.Header.PayloadLength;
            C1Packet.PayloadToByteArray(stringpayload).CopyTo(packet.Payload.Payload, index);
            index = index + stringpayload.Header.PayloadLength;
            // The group fields follow the message payload, so their offsets shift with the message
            // size.
            BitConverter.GetBytes(_GetValue.GroupID).CopyTo(packet.Payload.Payload,index);
            index = index + 0x04;
            BitConverter.GetBytes(_GetValue.GroupType).CopyTo(packet.Payload.Payload, index);
            index = index + 0x02;
            // The location payload goes last; each index step must match what PayloadToByteArray
            // writes.
            C1Packet.PayloadToByteArray(locationid).CopyTo(packet.Payload.Payload, index);
            index = index + locationid.Header.PayloadLength;

            // Computed after the body is complete so it covers every field.
            C1Packet.CalculatePacketLength(ref packet);

            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            // A packet of any other payload type returns false and changes nothing.
            if (packet.Payload.Header.PayloadType == (byte)Constants.EPayloadType.GetValue)
            {
                try
                {
                    uint index = 0;
                    this.SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)index);
                    index++;
                    this.PropertyID = BitConverter.ToUInt32(packet.Payload.Payload, (int)index);
                    index = index + 0x04;
                    this.PropertyTypeID = packet.Payload.Payload[index++];
                    this.PropertyIndex = BitConverter.ToUInt16(packet.Payload.Payload, (int)index);
                    index = index + 0x02;
                    // The wire length is stored first and then replaced by the received array's
                    // size, so the ValueArray setter accepts the array.
                    this.ValueArrayLength = BitConverter.ToUInt32(packet.Payload.Payload, (int)index);
                    index = index + 0x04;
                    C1Packet.SPayload bytepayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    this.ValueArrayLength = (uint)(bytepayload.Payload.Length);
                    this.ValueArray = bytepayload.Payload;
                    C1Packet.SPayload stringpayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    this.Message = System.Text.Encoding.UTF8.GetString(stringpayload.Payload);
                    // GroupID and GroupType are read at whatever index the message payload read
                    // left.
                    this.GroupID = BitConverter.ToUInt32(packet.Payload.Payload, (int)index);
                    index = index + 0x04;
                    this.GroupType = BitConverter.ToUInt16(packet.Payload.Payload, (int)index);
                    index = index + 0x02;
                    C1Packet.SPayload locationid = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    // Applied to the current instance, which the LocationID setter may have shared
                    // with another CGetValue.
                    LocationID.SetPayloadData(locationid);
                }
                catch
                {
                    // Any parsing exception yields false; fields set before the failure keep their
                    // new values.
                    success = false;
                }
            }
            else
            {
                success = false;
            }
            return success;
        }

        protected bool IsValidSuccessStatus(bool successstatus)
        {
            return true;
        }

        protected bool IsValidPropertyID(uint propertyid)
        {
            bool valid = true;
            // Only the upper bound can reject: values above 4294967040, the top 255 uint values,
            // fail.
            if ((propertyid < (0 + 0)) || propertyid > (0 + 4294967040))
            {
                valid = false;
            }
            else if (((propertyid - 0) % 1 != 0) && (propertyid != (0 + 4294967040) / 1))
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidPropertyTypeID(byte propertytypeid)
        {
            bool valid = true;
            // No byte exceeds 255, so every PropertyTypeID passes.
            if ((propertytypeid < (0 + 0)) || propertytypeid > (0 + 255))
            {
                valid = false;
            }
            else if (((propertytypeid - 0) % 1 != 0) && (propertytypeid != (0 + 255) / 1))
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidPropertyIndex(ushort propertyindex)
        {
            bool valid = true;
            // No ushort exceeds 65535, so every PropertyIndex passes.
            if ((propertyindex < (0 + 0)) || propertyindex > (0 + 65535))
            {
                valid = false;
            }
            else if (((propertyindex - 0) % 1 != 0) && (propertyindex != (0 + 65535) / 1))
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidValueArrayLength(uint valuearraylength)
        {
            bool valid = true;
            // Only the upper bound can reject: 0 through 20971520 pass, 20971521 fails.
            if ((valuearraylength < (0 + 0)) || valuearraylength > (0 + 20971520))
            {
                valid = false;
            }
            else if (((valuearraylength - 0) % 1 != 0) && (valuearraylength != (0 + 20971520) / 1))
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidValueArray(byte[] valuearray)
        {
            bool valid = true;
            // Example: with ValueArrayLength 16, a 16-byte array passes and a 17-byte array fails;
            // more than 20971520 bytes always fails.
            if ((valuearray.Length > _GetValue.ValueArrayLength) || (valuearray.Length > ((0 + 20971520) / 1)))
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidMessage(string message)
        {
            bool valid = true;
            // Null fails; 0 to 256 UTF-16 characters pass and 257 fail.
            if ((message == null) || (message.Length < (0 + 0)) || (message.Length > ((0 + 256) / 1)))
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidGroupID(uint groupid)
        {
            bool valid = true;
            // Same bound as PropertyID: only values above 4294967040 fail.
            if ((groupid < (0 + 0)) || groupid > (0 + 4294967040))
            {
                valid = false;
            }
            else if (((groupid - 0) % 1 != 0) && (groupid != (0 + 4294967040) / 1))
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidGroupType(ushort grouptype)
        {
            bool valid = true;
            // No ushort exceeds 65535, so every GroupType passes.
            if ((grouptype < (0 + 0)) || grouptype > (0 + 65535))
            {
                valid = false;
            }
            else if (((grouptype - 0) % 1 != 0) && (grouptype != (0 + 65535) / 1))
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Applies CLocationID.Equals to the held location, the same test Equals uses for that
        /// field.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool valid = true;
            valid = _LocationID.Equals(other);
            return valid;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // Raised only when at least one handler is attached.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
