/*
 * Holds the settings of a shelving filter command, checks each value as it is set, and turns the
 * whole set into a binary packet payload and back. Each property setter first clamps its input to
 * a fixed range and then asks a matching IsValid method. Only if that check passes does it store
 * the value in the private struct and raise PropertyChanged; a rejected value leaves the old one
 * in place without any error. GetPacketData writes the fields at fixed offsets, followed by nested
 * string and location payloads, and SetPacketData reads them back in the same order through the
 * same setters.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.ComponentModel;

namespace IxteLix
{
    public class CShelvingFilterCmd : IShelvingFilterCmd, INotifyPropertyChanged
    {
        /// <summary>
        /// The packet layout is written by hand in GetPacketData and SetPacketData, not marshalled
        /// from this struct, so its field order and packing do not decide the bytes on the wire.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SShelvingFilterCmd
        {
            public decimal Frequency;
            public decimal FilterGain;
            public UInt16 Type;
            public bool SuccessStatus;
            public UInt32 ID;
            public byte Enable;
            public String Message;
            public String GroupName;
            public UInt32 GroupID;
            public UInt16 GroupType;
        }

        /// <summary>
        /// Holds every scalar value behind the public properties. Equals and GetHashCode read it
        /// directly, and only the setters write to it.
        /// </summary>
        private SShelvingFilterCmd _ShelvingFilterCmd = new SShelvingFilterCmd();
        /// <summary>
        /// Kept outside the struct because it is a separate object with its own defaults, payload
        /// form and equality.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// Gates OnPropertyChanged. While it is false, setters still store values but raise no
        /// event.
        /// </summary>
        private bool _SendNotification = true;

        public CShelvingFilterCmd()
        {
            // The struct starts with null strings. Setting them here means they are non-null even
            // if an override of the virtual SetDefaultValues does not assign them.
            _ShelvingFilterCmd.Message = String.Empty;
            _ShelvingFilterCmd.GroupName = String.Empty;

            SetDefaultValues();

        }

        public CShelvingFilterCmd(CShelvingFilterCmd shelvingfiltercmd)
            : this()
        {
            // Every source value runs through this object's setters again, so it is clamped and
            // checked the same way as any other input.
            SetValues(shelvingfiltercmd);

        }

        ~CShelvingFilterCmd()
        {
        }

        /// <summary>
        /// Converts a protocol-side object into this one. Each assignment goes through a setter, so
        /// a value that fails its check keeps the default set by this().
        /// </summary>
        public CShelvingFilterCmd(RmrProtocol_V2.CShelvingFilterCmd obj)
            : this()
        {
            this.LocationID = new CLocationID(obj.LocationID);
            // Enable takes the source's Bypass value as it stands, clamped to 0..2 by the setter.
            this.Enable = obj.Bypass;
            this.FilterGain = obj.Gain;
            this.Frequency = obj.Frequency;
            this.GroupID = obj.GroupID;
            this.GroupName = obj.GroupName;
            this.GroupType = obj.GroupType;
            this.ID = obj.ID;
            this.Message = obj.Message;
            this.SuccessStatus = obj.SuccessStatus;
            this.Type = obj.Type;

        }


        public decimal Frequency
        {
            get
            {
                return _ShelvingFilterCmd.Frequency;
            }
            set
            {
                // Clamps to 20..20000 before the step check. For example, 25000 is stored as 20000
                // and 5 is stored as 20. A value between steps, such as 1000.005, passes the clamp
                // but fails IsValidFrequency, so the old value stays.
                decimal TmpValue = value;
				if(TmpValue > (decimal)20000.00) TmpValue = (decimal)20000.00;
				if(TmpValue < (decimal)(20.00)) TmpValue = (decimal)(20.00);
                if(IsValidFrequency(TmpValue))
                {
                    _ShelvingFilterCmd.Frequency = TmpValue;
                    OnPropertyChanged("Frequency");
                }
            }
        }
        public decimal FilterGain
        {
            get
            {
                return _ShelvingFilterCmd.FilterGain;
            }
            set
            {
                // Clamps to -15..15. Then 3.25 is accepted, but 3.255 fails the 0.01 step check
                // and is ignored.
                decimal TmpValue = value;
				if(TmpValue > (decimal)15.00) TmpValue = (decimal)15.00;
				if(TmpValue < (decimal)(-15.00)) TmpValue = (decimal)(-15.00);
                if(IsValidFilterGain(TmpValue))
                {
                    _ShelvingFilterCmd.FilterGain = TmpValue;
                    OnPropertyChanged("FilterGain");
                }
            }
        }
        public UInt16 Type
        {
            get
            {
                return _ShelvingFilterCmd.Type;
            }
            set
            {
                UInt16 TmpValue = value;
				if(TmpValue > 65535) TmpValue = 65535;
				if(TmpValue < 0) TmpValue = 0;
                if(IsValidType(TmpValue))
                {
                    _ShelvingFilterCmd.Type = TmpValue;
                    OnPropertyChanged("Type");
                }
            }
        }
        public bool SuccessStatus
        {
            get
            {
                return _ShelvingFilterCmd.SuccessStatus;
            }
            set
            {
                bool TmpValue = value;
                if(IsValidSuccessStatus(TmpValue))
                {
                    _ShelvingFilterCmd.SuccessStatus = TmpValue;
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }
        public UInt32 ID
        {
            get
            {
                return _ShelvingFilterCmd.ID;
            }
            set
            {
                UInt32 TmpValue = value;
				// Clamps to 4294967000, so UInt32.MaxValue (4294967295) is stored as 4294967000.
				if(TmpValue > 4294967000) TmpValue = 4294967000;
				if(TmpValue < 0) TmpValue = 0;
                if(IsValidID(TmpValue))
                {
                    _ShelvingFilterCmd.ID = TmpValue;
                    OnPropertyChanged("ID");
                }
            }
        }
        public byte Enable
        {
            get
            {
                return _ShelvingFilterCmd.Enable;
            }
            set
            {
                byte TmpValue = value;
				// Values above 2 become 2, so 5 is stored as 2. Every byte from 0 to 2 is
				// accepted.
				if(TmpValue > 2) TmpValue = 2;
				if(TmpValue < 0) TmpValue = 0;
                if(IsValidEnable(TmpValue))
                {
                    _ShelvingFilterCmd.Enable = TmpValue;
                    OnPropertyChanged("Enable");
                }
            }
        }
        public String Message
        {
            get
            {
                return _ShelvingFilterCmd.Message;
            }
            set
            {
                String TmpValue = value;
                // Accepts any non-null string of up to 256 UTF-16 characters. Null or longer text
                // is ignored, and the previous text stays.
                if(IsValidMessage(TmpValue))
                {
                    _ShelvingFilterCmd.Message = TmpValue;
                    OnPropertyChanged("Message");
                }
            }
        }
        public String GroupName
        {
            get
            {
                return _ShelvingFilterCmd.GroupName;
            }
            set
            {
                String TmpValue = value;
                if(IsValidGroupName(TmpValue))
                {
                    _ShelvingFilterCmd.GroupName = TmpValue;
                    OnPropertyChanged("GroupName");
                }
            }
        }
        public UInt32 GroupID
        {
            get
            {
                return _ShelvingFilterCmd.GroupID;
            }
            set
            {
                UInt32 TmpValue = value;
				// Same clamp as ID: anything above 4294967000 is stored as 4294967000.
				if(TmpValue > 4294967000) TmpValue = 4294967000;
				if(TmpValue < 0) TmpValue = 0;
                if(IsValidGroupID(TmpValue))
                {
                    _ShelvingFilterCmd.GroupID = TmpValue;
                    OnPropertyChanged("GroupID");
                }
            }
        }
        public UInt16 GroupType
        {
            get
            {
                return _ShelvingFilterCmd.GroupType;
            }
            set
            {
                UInt16 TmpValue = value;
				if(TmpValue > 65535) TmpValue = 65535;
				if(TmpValue < 0) TmpValue = 0;
                if(IsValidGroupType(TmpValue))
                {
                    _ShelvingFilterCmd.GroupType = TmpValue;
                    OnPropertyChanged("GroupType");
                }
            }
        }
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }
            set
            {
                // Stores the reference given, with no check and no PropertyChanged event.
                _LocationID = value;
            }
        }

        public virtual void SetDefaultValues()
        {
            // Assigns through the setters, so each default must pass its own check. A listener
            // attached before a later call to this method gets one event per changed property.
            Frequency=1000.00M;
            FilterGain=.00M;
            Type=0;
            SuccessStatus=false;
            ID=(0);
            Enable=(0);
            Message="";
            GroupName="";
            GroupID=(0);
            GroupType=(0);
            // Resets the existing location object in place instead of replacing it.
            LocationID.SetDefaultValues();

        }

        public void SetValues(CShelvingFilterCmd shelvingfiltercmd)
        {
            Frequency=shelvingfiltercmd.Frequency;
            FilterGain=shelvingfiltercmd.FilterGain;
            Type=shelvingfiltercmd.Type;
            SuccessStatus=shelvingfiltercmd.SuccessStatus;
            ID=shelvingfiltercmd.ID;
            Enable=shelvingfiltercmd.Enable;
            Message=shelvingfiltercmd.Message;
            GroupName=shelvingfiltercmd.GroupName;
            GroupID=shelvingfiltercmd.GroupID;
            GroupType=shelvingfiltercmd.GroupType;
            // Builds a new CLocationID from the source's location instead of sharing the source's
            // reference.
            LocationID=new CLocationID(shelvingfiltercmd.LocationID);

        }

        public override bool Equals(Object other)
        {
            // Compares the raw struct fields, not the properties. The strings use value equality,
            // and the location is compared through CLocationID.Equals.
            return (other is CShelvingFilterCmd) &&
                (_ShelvingFilterCmd.Frequency == ((CShelvingFilterCmd)other)._ShelvingFilterCmd.Frequency) &&
                (_ShelvingFilterCmd.FilterGain == ((CShelvingFilterCmd)other)._ShelvingFilterCmd.FilterGain) &&
                (_ShelvingFilterCmd.Type == ((CShelvingFilterCmd)other)._ShelvingFilterCmd.Type) &&
                (_ShelvingFilterCmd.SuccessStatus == ((CShelvingFilterCmd)other)._ShelvingFilterCmd.SuccessStatus) &&
                (_ShelvingFilterCmd.ID == ((CShelvingFilterCmd)other)._ShelvingFilterCmd.ID) &&
                (_ShelvingFilterCmd.Enable == ((CShelvingFilterCmd)other)._ShelvingFilterCmd.Enable) &&
                (_ShelvingFilterCmd.Message == ((CShelvingFilterCmd)other)._ShelvingFilterCmd.Message) &&
                (_ShelvingFilterCmd.GroupName == ((CShelvingFilterCmd)other)._ShelvingFilterCmd.GroupName) &&
                (_ShelvingFilterCmd.GroupID == ((CShelvingFilterCmd)other)._ShelvingFilterCmd.GroupID) &&
                (_ShelvingFilterCmd.GroupType == ((CShelvingFilterCmd)other)._ShelvingFilterCmd.GroupType) &&
                (_LocationID.Equals(((CShelvingFilterCmd)other)._LocationID));

        }

        public override int GetHashCode()
        {
            // LocationID is left out so the hash does not depend on how CLocationID hashes.
            unchecked
            {
                // Every field hashed here is also compared in Equals, so two objects that are
                // equal always get the same hash. unchecked lets the multiply-and-add wrap around
                // instead of throwing on overflow.
                int hash = 17;
                hash = hash * 31 + _ShelvingFilterCmd.Frequency.GetHashCode();
                hash = hash * 31 + _ShelvingFilterCmd.FilterGain.GetHashCode();
                hash = hash * 31 + _ShelvingFilterCmd.Type.GetHashCode();
                hash = hash * 31 + _ShelvingFilterCmd.SuccessStatus.GetHashCode();
                hash = hash * 31 + _ShelvingFilterCmd.ID.GetHashCode();
                hash = hash * 31 + _ShelvingFilterCmd.Enable.GetHashCode();
                // A null string adds 0 instead of throwing, so the hash still works on a struct
                // whose strings were never set.
                hash = hash * 31 + (_ShelvingFilterCmd.Message == null ? 0 : _ShelvingFilterCmd.Message.GetHashCode());
                hash = hash * 31 + (_ShelvingFilterCmd.GroupName == null ? 0 : _ShelvingFilterCmd.GroupName.GetHashCode());
                hash = hash * 31 + _ShelvingFilterCmd.GroupID.GetHashCode();
                hash = hash * 31 + _ShelvingFilterCmd.GroupType.GetHashCode();
                return hash;
            }

        }

        public virtual bool IsValid()
        {
            return !(!IsValidFrequency(_ShelvingFilterCmd.Frequency) &&
                     !IsValidFilterGain(_ShelvingFilterCmd.FilterGain) &&
                     !IsValidType(_ShelvingFilterCmd.Type) &&
                     !IsValidSuccessStatus(_ShelvingFilterCmd.SuccessStatus) &&
                     !IsValidID(_ShelvingFilterCmd.ID) &&
                     !IsValidEnable(_ShelvingFilterCmd.Enable) &&
                     !IsValidMessage(_ShelvingFilterCmd.Message) &&
                     !IsValidGroupName(_ShelvingFilterCmd.GroupName) &&
                     !IsValidGroupID(_ShelvingFilterCmd.GroupID)) ||
                   IsValidGroupType(_ShelvingFilterCmd.GroupType);
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket Packet;
            // Starts a packet whose header carries the shelving filter payload type. The argument
            // 3 is passed on as C1Packet defines it.
            C1Packet.InitPacket(out Packet, (ushort)Constants.EPayloadType.ShelvingFilterCmd, 3);
            C1Packet.SPayload bufMessage;
            // The two strings are turned into nested payloads first, because their encoded lengths
            // are needed to size the buffer.
            bufMessage = C1Packet.CreateStringPayload(_ShelvingFilterCmd.Message, 0);
            C1Packet.SPayload bufGroupName;
            bufGroupName = C1Packet.CreateStringPayload(_ShelvingFilterCmd.GroupName, 0);
            C1Packet.SPayload locationid_Payload;
            _LocationID.GetPayloadData(out locationid_Payload);
            UInt32 TmpIndex = 0;
            // The 40 fixed bytes are 16 for Frequency, 16 for FilterGain, 2 for Type, 1 for
            // SuccessStatus, 4 for ID and 1 for Enable. After them come the two string payloads, 4
            // bytes for GroupID, 2 for GroupType and the location payload.
            UInt32 TmpPayloadLength = 0 +
                                        ((UInt32)40) +
                                        bufMessage.Header.PayloadLength +
                                        bufGroupName.Header.PayloadLength +
                                        (4) +
                                        (2) +
                                        locationid_Payload.Header.PayloadLength +
                                        0;
            // A new byte array starts zeroed, so the unused bytes of each 16-byte slot below are
            // sent as zeros.
            Packet.Payload.Payload = new byte[TmpPayloadLength];
            // Frequency goes out as a 4-byte float in BitConverter's machine byte order, at offset
            // 0. The index then moves a full 16 bytes, so FilterGain starts at offset 16 and Type
            // at 32.
            Array.Copy(BitConverter.GetBytes((float)_ShelvingFilterCmd.Frequency), 0, Packet.Payload.Payload, TmpIndex, 4);
            TmpIndex += 16;
            Array.Copy(BitConverter.GetBytes((float)_ShelvingFilterCmd.FilterGain), 0, Packet.Payload.Payload, TmpIndex, 4);
            TmpIndex += 16;
            Array.Copy(BitConverter.GetBytes(_ShelvingFilterCmd.Type), 0, Packet.Payload.Payload, TmpIndex, 2);
            TmpIndex += 2;
            // BitConverter.GetBytes(bool) yields one byte: 1 for true, 0 for false.
            Array.Copy(BitConverter.GetBytes(_ShelvingFilterCmd.SuccessStatus), 0, Packet.Payload.Payload, TmpIndex, 1);
            TmpIndex += 1;
            Array.Copy(BitConverter.GetBytes(_ShelvingFilterCmd.ID), 0, Packet.Payload.Payload, TmpIndex, 4);
            TmpIndex += 4;
            // Enable sits at offset 39, the last of the 40 fixed bytes. The Message payload starts
            // at offset 40.
            Packet.Payload.Payload[TmpIndex++] = _ShelvingFilterCmd.Enable;
            // The message and group name are copied as whole nested payloads, and each adds its
            // PayloadLength to the index. Their position in the buffer therefore depends on the
            // text length.
            C1Packet.PayloadToByteArray(bufMessage).CopyTo(Packet.Payload.Payload, TmpIndex);
            TmpIndex += bufMessage.Header.PayloadLength;
            C1Packet.PayloadToByteArray(bufGroupName).CopyTo(Packet.Payload.Payload, TmpIndex);
            TmpIndex += bufGroupName.Header.PayloadLength;
            Array.Copy(BitConverter.GetBytes(_ShelvingFilterCmd.GroupID), 0, Packet.Payload.Payload, TmpIndex, 4);
            TmpIndex += 4;
            Array.Copy(BitConverter.GetBytes(_ShelvingFilterCmd.GroupType), 0, Packet.Payload.Payload, TmpIndex, 2);
            TmpIndex += 2;
            C1Packet.PayloadToByteArray(locationid_Payload).CopyTo(Packet.Payload.Payload, TmpIndex);
            TmpIndex += locationid_Payload.Header.PayloadLength;
            // Fills in the packet length from the finished payload. It has to run after all bytes
            // are written.
            C1Packet.CalculatePacketLength(ref Packet);
            return Packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool bConversionOk = true;
            // Any other payload type is refused at once, and no field is changed.
            if(packet.Payload.Header.PayloadType == (byte)Constants.EPayloadType.ShelvingFilterCmd)
            {
                try
                {
                    UInt32 TmpIndex = 0;
                    // Reads at the same offsets GetPacketData writes, skipping 16 bytes after each
                    // float. A NaN or infinite float throws when cast to decimal, and the catch
                    // turns that into a false result.
                    Frequency = (decimal)BitConverter.ToSingle(packet.Payload.Payload, (int)TmpIndex);
                    TmpIndex += 16;
                    // A decoded value that the setter clamps or rejects does not raise an error.
                    // SetPacketData can return true even though a field kept its earlier value.
                    FilterGain = (decimal)BitConverter.ToSingle(packet.Payload.Payload, (int)TmpIndex);
                    TmpIndex += 16;
                    Type = BitConverter.ToUInt16(packet.Payload.Payload, (int)TmpIndex);
                    TmpIndex += 2;
                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)TmpIndex);
                    TmpIndex += 1;
                    ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)TmpIndex);
                    TmpIndex += 4;
                    Enable = packet.Payload.Payload[TmpIndex++];
                    // ByteArrayToPayload moves TmpIndex past the nested payload through the ref
                    // argument. Each later read depends on that move.
                    C1Packet.SPayload bufMessage = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref TmpIndex);
                    // The text is decoded as UTF-8. If it is longer than 256 characters, the
                    // Message setter drops it.
                    Message = Encoding.UTF8.GetString(bufMessage.Payload);
                    C1Packet.SPayload bufGroupName = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref TmpIndex);
                    GroupName = Encoding.UTF8.GetString(bufGroupName.Payload);
                    GroupID = BitConverter.ToUInt32(packet.Payload.Payload, (int)TmpIndex);
                    TmpIndex += 4;
                    GroupType = BitConverter.ToUInt16(packet.Payload.Payload, (int)TmpIndex);
                    TmpIndex += 2;
                    C1Packet.SPayload bufLocationID = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref TmpIndex);
                    LocationID.SetPayloadData(bufLocationID, false, true);
                }
                catch
                {
                    // A short or broken buffer throws partway through the reads. Fields read
                    // before that point keep their new values, and only the rest stay unchanged.
                    bConversionOk = false;
                }
            }
            else
            {
                bConversionOk = false;
            }
            return bConversionOk;

        }

        public virtual event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(String name)
        {
            // Events are raised only when a handler is attached and notifications are switched on.
            if(PropertyChanged != null && _SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        protected bool IsValidFrequency(decimal frequency)
        {
            bool bValidMin = true;
            bool bValidMax = true;
            bool bIsTouchpoint = true;

			// Scaling by 1000 turns the range 20..20000 into whole-number bounds of 20000 and
			// 20000000. Convert.ToInt64 rounds any digits beyond the thousandths before the
			// comparison.
			if(Convert.ToInt64(frequency * 1000.00M) < Convert.ToInt64(20000.00M)
               || Convert.ToInt64(frequency * 1000.00M) > Convert.ToInt64(20000000.00M))
            {
                bValidMin = false;
                bValidMax = false;
            }
			else if(0 != (Convert.ToInt64(frequency * 1000.00M) % Convert.ToInt64(10.00M)) && frequency != 20000.00M)
            {
                bIsTouchpoint = false;
			}

            return(bValidMin && bValidMax && bIsTouchpoint);
		}
        protected bool IsValidFilterGain(decimal filtergain)
        {
            bool bValidMin = true;
            bool bValidMax = true;
            bool bIsTouchpoint = true;

			// Same scheme as IsValidFrequency on a -15..15 range. For example, -15.00 gives -15000
			// and passes, while 15.01 gives 15010 and fails the range test.
			if(Convert.ToInt64(filtergain * 1000.00M) < Convert.ToInt64(-15000.00M)
               || Convert.ToInt64(filtergain * 1000.00M) > Convert.ToInt64(15000.00M))
            {
                bValidMin = false;
                bValidMax = false;
            }
			else if(0 != (Convert.ToInt64(filtergain * 1000.00M) % Convert.ToInt64(10.00M)) && filtergain != 15.00M)
            {
                bIsTouchpoint = false;
			}

            return(bValidMin && bValidMax && bIsTouchpoint);
		}
        protected bool IsValidType(UInt16 type)
        {
            bool bValid = true;
            bool bIsTouchpoint = true;

			// For an unsigned 16-bit type the range test and the step test cannot fail, so every
			// Type value passes.
			if(type < 0  || type > 65535)
            {
                bValid = false;
            }
			else if(((type - 0 ) % 1) != 0 && type != 65535)
            {
                bIsTouchpoint = false;
			}

            return bValid && bIsTouchpoint;
        }

        protected bool IsValidSuccessStatus(bool successstatus)
        {
            bool bValid = true;            return bValid;
        }

        protected bool IsValidID(UInt32 id)
        {
            bool bValid = true;
            bool bIsTouchpoint = true;

			if(id < 0  || id > 4294967000)
            {
                bValid = false;
            }
			else if(((id - 0 ) % 1) != 0 && id != 4294967000)
            {
                bIsTouchpoint = false;
			}

            return bValid && bIsTouchpoint;
        }
        protected bool IsValidEnable(byte enable)
        {
            bool bValid = true;
            bool bIsTouchpoint = true;

			if(enable < 0  || enable > 2)
            {
                bValid = false;
            }
			else if(((enable - 0 ) % 1) != 0 && enable != 2)
            {
                bIsTouchpoint = false;
			}

            return bValid && bIsTouchpoint;
        }

        protected bool IsValidMessage(String message)
        {
            bool bValid = true;

            // If the string is null, the first clause is already true, and the || stops there
            // before Length is read. A null string therefore returns false without throwing.
            if(!(message != null && message.Length >= 0) ||
               !(message.Length <= 256)
                )
            {
                bValid = false;
            }

            return bValid;
        }
        protected bool IsValidGroupName(String groupname)
        {
            bool bValid = true;

            if(!(groupname != null && groupname.Length >= 0) ||
               !(groupname.Length <= 256)
                )
            {
                bValid = false;
            }

            return bValid;
        }

        protected bool IsValidGroupID(UInt32 groupid)
        {
            bool bValid = true;
            bool bIsTouchpoint = true;

			if(groupid < 0  || groupid > 4294967000)
            {
                bValid = false;
            }
			else if(((groupid - 0 ) % 1) != 0 && groupid != 4294967000)
            {
                bIsTouchpoint = false;
			}

            return bValid && bIsTouchpoint;
        }
        protected bool IsValidGroupType(UInt16 grouptype)
        {
            bool bValid = true;
            bool bIsTouchpoint = true;

			if(grouptype < 0  || grouptype > 65535)
            {
                bValid = false;
            }
			else if(((grouptype - 0 ) % 1) != 0 && grouptype != 65535)
            {
                bIsTouchpoint = false;
			}

            return bValid && bIsTouchpoint;
        }
        /// <summary>
        /// Hands the comparison to CLocationID.Equals on this object's location, with the argument
        /// passed as given.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool bIsEqual = true;
            bIsEqual = _LocationID.Equals(other);

            return bIsEqual;
        }

    }
}
