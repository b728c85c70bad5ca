/*
 * Models one audio channel: gain, ID, name, mute state and a gain window, plus a location path
 * (CLocationID) that addresses the channel inside a larger object tree. Every property write goes
 * through a range check and raises PropertyChanged only when the value is accepted. GetPayloadData
 * and SetPayloadData convert the same fields to and from a Channel-typed C1Packet payload in a
 * fixed byte order. GetLocalObject, SetLocalObject, GetValue and SetValue match a requested
 * location against this channel's path, then read or write a property selected by its numeric
 * property ID. The static *_Max, *_Min, *_Default and *_PropertyID members publish the limits and
 * IDs that the validators and switches use.
 */
using System;
using System.Collections.Generic;

namespace RmrProtocol
{
    /// <summary>
    /// Subclasses with child objects override the virtual members, most importantly
    /// GetLocalObjectFromChild and SetLocalObjectToChild, to extend location lookup below the
    /// channel.
    /// </summary>
    public class CChannel : IChannel, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Backing storage for the six scalar properties; the setters write here only after
        /// validation, while Equals, IsValid and GetPayloadData read the fields directly.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto, Pack = 1)]
        private struct SChannel
        {
            public float Gain;
            public uint ID;
            public string Name;
            public byte Mute;
            public float GainMax;
            public float GainMin;
        }
        /// <summary>
        /// A struct field, so copying a CChannel's values has to go through SetValues; sharing this
        /// field between instances is not possible.
        /// </summary>
        private SChannel _Channel = new SChannel();
        public float Gain
        {
            get
            {
                return _Channel.Gain;
            }
            // A value that fails IsValidGain is dropped silently, with no exception and no event.
            // An accepted value raises PropertyChanged even when it equals the current gain.
            set
            {
                if (IsValidGain(value))
                {
                    _Channel.Gain = value;
                    OnPropertyChanged("Gain");
                }
            }
        }
        public uint ID
        {
            get
            {
                return _Channel.ID;
            }
            set
            {
                if (IsValidID(value))
                {
                    _Channel.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }
        public string Name
        {
            get
            {
                return _Channel.Name;
            }
            set
            {
                if (IsValidName(value))
                {
                    _Channel.Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        public byte Mute
        {
            get
            {
                return _Channel.Mute;
            }
            set
            {
                if (IsValidMute(value))
                {
                    // 2 is a toggle command, not a stored state. If Mute is 0 the prefix ++ stores
                    // 1, and if it is 1 the prefix -- stores 0, so the stored value is always 0 or
                    // 1 after a toggle.
                    if (value == 2)
                    {
                        _Channel.Mute = (_Channel.Mute == 0) ? ++_Channel.Mute : --_Channel.Mute;
                    }
                    else
                    {
                        _Channel.Mute = value;
                    }
                    OnPropertyChanged("Mute");
                }
            }
        }
        public float GainMax
        {
            get
            {
                return _Channel.GainMax;
            }
            set
            {
                if (IsValidGainMax(value))
                {
                    _Channel.GainMax = value;
                    OnPropertyChanged("GainMax");
                }
            }
        }
        public float GainMin
        {
            get
            {
                return _Channel.GainMin;
            }
            set
            {
                if (IsValidGainMin(value))
                {
                    _Channel.GainMin = value;
                    OnPropertyChanged("GainMin");
                }
            }
        }
        /// <summary>
        /// Raised from each scalar setter after a successful write, with the property name as a
        /// literal string; LocationID changes do not raise it.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        /// <summary>
        /// The setter takes any reference without validation or notification. SetValues replaces
        /// this object instead of mutating the source's instance.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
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
        public CChannel()
        {
            // Assigned directly because the Name setter rejects strings shorter than one
            // character, so SetDefaultValues cannot set an empty name. Without this line Name
            // would start as null.
            _Channel.Name = string.Empty;
            SetDefaultValues();
        }
        /// <summary>
        /// Runs the default constructor first, so every field has a valid default, then copies the
        /// source's values through the validating setters.
        /// </summary>
        public CChannel(CChannel channel)
            : this()
        {
            SetValues(channel);
        }
        ~CChannel()
        {
        }
        /// <summary>
        /// Gain metadata: range −65 to 20 in steps of 0.5. IsValidGain enforces these bounds with
        /// its own literals, so editing these getters alone does not change validation.
        /// </summary>
        public static float Gain_Max
        {
            get
            {
                return 20;
            }
        }
        public static float Gain_Min
        {
            get
            {
                return -65;
            }
        }
        public static float Gain_Default
        {
            get
            {
                return 0;
            }
        }
        public static float Gain_Increment
        {
            get
            {
                return 0.5f;
            }
        }
        public static byte Gain_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool Gain_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint Gain_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string Gain_Description
        {
            get
            {
                return "Gain will control the volume level of the audio within the object.";
            }
        }
        /// <summary>
        /// Each *_PropertyID value is the case label used by GetValue and SetValue for that
        /// property. Changing one here without changing the switch cases breaks lookup by ID.
        /// </summary>
        public static uint Gain_PropertyID
        {
            get
            {
                return 2;
            }
        }
        /// <summary>
        /// Upper bound enforced by IsValidID through its own literal.
        /// </summary>
        public static uint ID_Max
        {
            get
            {
                return 4294967040;
            }
        }
        public static uint ID_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint ID_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint ID_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte ID_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool ID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint ID_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string ID_Description
        {
            get
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }
        public static uint ID_PropertyID
        {
            get
            {
                return 154;
            }
        }
        /// <summary>
        /// Name_Max and Name_Min bound the string length in characters, checked by IsValidName.
        /// </summary>
        public static uint Name_Max
        {
            get
            {
                return 64;
            }
        }
        public static uint Name_Min
        {
            get
            {
                return 1;
            }
        }
        public static uint Name_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint Name_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte Name_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool Name_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint Name_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string Name_Description
        {
            get
            {
                return "Name is the user defined name that will be given to an object.";
            }
        }
        public static uint Name_PropertyID
        {
            get
            {
                return 65536;
            }
        }
        /// <summary>
        /// The maximum of 2 admits the toggle command; only 0 and 1 are ever stored.
        /// </summary>
        public static byte Mute_Max
        {
            get
            {
                return 2;
            }
        }
        public static byte Mute_Min
        {
            get
            {
                return 0;
            }
        }
        public static byte Mute_Default
        {
            get
            {
                return 0;
            }
        }
        public static byte Mute_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte Mute_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool Mute_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint Mute_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string Mute_Description
        {
            get
            {
                return "Mute is used to halt the audio flow within the object. 0 = off, 1 = on, 2 = toggle (used in commands only).";
            }
        }
        public static uint Mute_PropertyID
        {
            get
            {
                return 65537;
            }
        }
        public static float GainMax_Max
        {
            get
            {
                return 20;
            }
        }
        public static float GainMax_Min
        {
            get
            {
                return -65;
            }
        }
        public static float GainMax_Default
        {
            get
            {
                return 20;
            }
        }
        public static float GainMax_Increment
        {
            get
            {
                return 0.5f;
            }
        }
        public static byte GainMax_Precision
        {
            get
            {
                return 2;
            }
        }
        public static bool GainMax_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint GainMax_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string GainMax_Description
        {
            get
            {
                return "GainMax will limit the maximum level of gain within the object to a new value. The value of this property cannot be lower than the minimum gain level or the value of GainMin.";
            }
        }
        public static uint GainMax_PropertyID
        {
            get
            {
                return 65538;
            }
        }
        public static float GainMin_Max
        {
            get
            {
                return 20;
            }
        }
        public static float GainMin_Min
        {
            get
            {
                return -65;
            }
        }
        public static float GainMin_Default
        {
            get
            {
                return -65;
            }
        }
        public static float GainMin_Increment
        {
            get
            {
                return 0.5f;
            }
        }
        public static byte GainMin_Precision
        {
            get
            {
                return 2;
            }
        }
        public static bool GainMin_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint GainMin_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string GainMin_Description
        {
            get
            {
                return "GainMin will limit the minimum level of gain within the objet to a new value. The value of this property cannot be higher than the maximum gain level or the value of GainMax.";
            }
        }
        public static uint GainMin_PropertyID
        {
            get
            {
                return 65539;
            }
        }
        /// <summary>
        /// Each value goes through its setter, so each accepted one raises PropertyChanged. The
        /// gain values match the *_Default properties, and the LocationID is reset in place rather
        /// than replaced.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            this.Gain = 0;
            this.ID = 0;
            this.Name = "";
            this.Mute = 0;
            this.GainMax = 20;
            this.GainMin = -65;
            this.LocationID.SetDefaultValues();
        }
        /// <summary>
        /// Copies every field from another channel. The channel argument must be non-null. Values
        /// the source holds that fail validation here are skipped by the setters.
        /// </summary>
        public void SetValues(CChannel channel)
        {
            this.Gain = channel.Gain;
            this.ID = channel.ID;
            this.Name = channel.Name;
            this.Mute = channel.Mute;
            this.GainMax = channel.GainMax;
            this.GainMin = channel.GainMin;
            // The location is round-tripped through its payload form into a fresh CLocationID, so
            // later changes to the source's location do not show through this copy.
            C1Packet.SPayload locationPayload;
            channel.LocationID.GetPayloadData(out locationPayload);
            this.LocationID = new CLocationID();
            this.LocationID.SetPayloadData(locationPayload, false);
        }
        /// <summary>
        /// Compares the backing fields with exact float equality, then the locations through
        /// CLocationID.Equals; a gain of 0.5 and one of 0.50001 count as different.
        /// </summary>
        public override bool Equals(object other)
        {
            return (other is CChannel
                        && _Channel.Gain == ((CChannel)other)._Channel.Gain
                        && _Channel.ID == ((CChannel)other)._Channel.ID
                        && _Channel.Name == ((CChannel)other)._Channel.Name
                        && _Channel.Mute == ((CChannel)other)._Channel.Mute
                        && _Channel.GainMax == ((CChannel)other)._Channel.GainMax
                        && _Channel.GainMin == ((CChannel)other)._Channel.GainMin
                        && _LocationID.Equals(((CChannel)other)._LocationID)
                );
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Rechecks the stored values against the same validators the setters use.
        /// </summary>
        public virtual bool IsValid()
        {
            return (IsValidGain(_Channel.Gain)
                        && IsValidID(_Channel.ID)
                        && IsValidMute(_Channel.Mute)
                        && IsValidGainMax(_Channel.GainMax)
                        && IsValidGainMin(_Channel.GainMin)
                   );
        }
        /// <summary>
        /// Layout in bytes: Gain float (4), ID uint (4), the name as a nested string payload, Mute
        /// (1), GainMax float (4), GainMin float (4), then the location as a nested payload.
        /// BitConverter writes in the host's byte order. Returns false if any step throws; the
        /// payload header has already been initialized as type Channel by then.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool _retVal = true;

            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Channel, 1);

            try
            {
                C1Packet.SPayload tempPayload;
                tempPayload = C1Packet.CreateStringPayload(_Channel.Name, 0);
                C1Packet.SPayload locationidpayload;
                _LocationID.GetPayloadData(out locationidpayload);

                uint index = 0;
                // The size is the fixed 17 bytes of scalars plus both nested payload lengths. For
                // example, a name payload of 10 and a location payload of 20 give 8 + 10 + 1 + 4 +
                // 4 + 20 = 47 bytes. The code treats Header.PayloadLength as the full serialized
                // size of each nested payload.
                payload.Payload = new byte[(8 + tempPayload.Header.PayloadLength + 1 + 4 + 4 + locationidpayload.Header.PayloadLength)];
                BitConverter.GetBytes(_Channel.Gain).CopyTo(payload.Payload, index);
                index += 4;
                BitConverter.GetBytes(_Channel.ID).CopyTo(payload.Payload, index);
                index += 4;

                C1Packet.PayloadToByteArray(tempPayload).CopyTo(payload.Payload, index);
                index += tempPayload.Header.PayloadLength;
                payload.Payload[index++] = _Channel.Mute;
                BitConverter.GetBytes(_Channel.GainMax).CopyTo(payload.Payload, index);
                index += 4;
                BitConverter.GetBytes(_Channel.GainMin).CopyTo(payload.Payload, index);
                index += 4;
                C1Packet.PayloadToByteArray(locationidpayload).CopyTo(payload.Payload, index);
                index += locationidpayload.Header.PayloadLength;

                // Called only after every byte is written, so the header reflects the finished
                // array.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                _retVal = false;
            }

            return _retVal;
        }
        /// <summary>
        /// Reads fields in the exact order GetPayloadData writes them and assigns through the
        /// property setters. Out-of-range values are ignored field by field, and each accepted
        /// value raises PropertyChanged. A payload of any other type returns false without touching
        /// the channel.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool _retVal = true;

            if ((ushort)Constants.EPayloadType.Channel == payload.Header.PayloadType)
            {
                try
                {
                    uint index = 0;
                    Gain = BitConverter.ToSingle(payload.Payload, (int)(index));
                    index += 4;
                    // With isCopy set, identity fields (ID, Name, LocationID) are kept. The index
                    // still advances past the ID and the name so the following fields are read
                    // from the right offsets.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)(index));
                    }
                    index += 4;
                    // ByteArrayToPayload takes index by ref and moves it past the nested name
                    // payload, which is how the code finds where Mute starts.
                    C1Packet.SPayload tempPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    if (!isCopy)
                    {
                        Name = System.Text.Encoding.UTF8.GetString(tempPayload.Payload);
                    }
                    // A wire value of 2 reaches the Mute setter and toggles the current state
                    // instead of being stored.
                    Mute = payload.Payload[index++];
                    GainMax = BitConverter.ToSingle(payload.Payload, (int)(index));
                    index += 4;
                    GainMin = BitConverter.ToSingle(payload.Payload, (int)(index));
                    index += 4;
                    // The location is the last field, so skipping it on a copy needs no index
                    // adjustment.
                    if (!isCopy)
                    {
                        C1Packet.SPayload locationpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        LocationID.SetPayloadData(locationpayload, isCopy);
                    }
                }
                catch
                {
                    // Fields assigned before the exception keep their new values. A payload too
                    // short for GainMin, for example, still leaves Gain, ID, Name, Mute and
                    // GainMax updated.
                    _retVal = false;
                }
            }
            else
            {
                _retVal = false;
            }

            return _retVal;
        }
        /// <summary>
        /// Builds this channel's location as the parent path plus one node for itself, carrying
        /// this channel's ID and the Channel object type. For example, a two-node parent path gives
        /// a three-node location with Count 3. Passing addNode false leaves the location unchanged.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if(addNode)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.Channel;
                CIDNode[] temp = new CIDNode[nodes.Length + 1];
                for (int index = 0; index < nodes.Length; index++)
                {
                    temp[index] = nodes[index];
                }
                temp[temp.Length - 1] = node;
                LocationID.VersionNumber = 1;
                // Count is a byte, so a path longer than 255 nodes wraps.
                LocationID.Count = (byte)temp.Length;
                LocationID.IDNode = temp;

                // TotalSize is taken from a serialization of the new node list, so it has to come
                // after IDNode and Count are set.
                C1Packet.SPayload locationIDPayload;
                LocationID.GetPayloadData(out locationIDPayload);
                LocationID.TotalSize = locationIDPayload.Header.PayloadLength;
            }
        }
        /// <summary>
        /// Treats this channel's location as a prefix of the requested one. With a local path
        /// [A,B], a request for [A,B] returns this and [A,B,C] is passed to
        /// GetLocalObjectFromChild. A request for [A] or [A,X] returns null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object _retVal = null;
            CLocationID localLocationID = LocationID;

            if (localLocationID.Count <= locationid.Count)
            {
                bool match = true;
                for (ushort index = 0; index < localLocationID.Count; index++)
                {
                    if (!localLocationID.IDNode[index].Equals(locationid.IDNode[index]))
                    {
                        match = false;
                        break;
                    }
                }

                if (match)
                {
                    // A longer request addresses something below this channel, which the base
                    // class cannot resolve.
                    if (locationid.Count > localLocationID.Count)
                    {
                        _retVal = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        _retVal = this;
                    }
                }
            }

            return _retVal;
        }
        /// <summary>
        /// Uses the same prefix match as GetLocalObject. On an exact match it copies all values
        /// from obj, which must be a CChannel, and the result is false for any other type.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool _retVal = false;
            CLocationID localLocationID = LocationID;

            if (localLocationID.Count <= locationid.Count)
            {
                bool match = true;
                for (ushort index = 0; index < localLocationID.Count; index++)
                {
                    if (!localLocationID.IDNode[index].Equals(locationid.IDNode[index]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {
                    if (locationid.Count > localLocationID.Count)
                    {
                        _retVal = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // The copy goes through SetValues, so this channel's location is replaced
                        // by the source's location.
                        if (obj is CChannel)
                        {
                            SetValues((CChannel)obj);
                            _retVal = true;
                        }
                    }
                }
            }

            return _retVal;
        }
        /// <summary>
        /// Returns the property of this channel boxed as object, or null when the location does not
        /// resolve or the property ID is not one of the six cases.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object _retVal = null;
            object localObject = GetLocalObject(locationid);

            if (null != localObject)
            {
                if (localObject is CChannel)
                {
                    switch (propertyid)
                    {
                        case 2:
                            _retVal = Gain;
                            break;
                        case 154:
                            _retVal = ID;
                            break;
                        case 65536:
                            _retVal = Name;
                            break;
                        case 65537:
                            _retVal = Mute;
                            break;
                        case 65538:
                            _retVal = GainMax;
                            break;
                        case 65539:
                            _retVal = GainMin;
                            break;
                        default:
                            break;
                    }
                }
            }

            return _retVal;
        }
        /// <summary>
        /// Values are converted with Convert, so a string such as "2.5" works for Gain, and a value
        /// that cannot be converted throws out of this method.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool _retVal = false;
            object localObject = GetLocalObject(locationid);

            if (null != localObject)
            {
                if (localObject is CChannel)
                {
                    switch (propertyid)
                    {
                        case 2:
                            Gain = Convert.ToSingle(value);
                            break;
                        case 154:
                            ID = Convert.ToUInt32(value);
                            break;
                        case 65536:
                            Name = Convert.ToString(value);
                            break;
                        case 65537:
                            Mute = Convert.ToByte(value);
                            break;
                        case 65538:
                            GainMax = Convert.ToSingle(value);
                            break;
                        case 65539:
                            GainMin = Convert.ToSingle(value);
                            break;
                        default:
                            break;
                    }
                    // Reports true once the location resolves to a CChannel, even for an unknown
                    // property ID or a value the setter rejected.
                    _retVal = true;
                }
            }

            return _retVal;
        }
        /// <summary>
        /// Scales to thousandths and rounds to a long, then requires the range −65000 to 20000 and
        /// a multiple of 500, which is a 0.5 step. For example, 2.5 gives 2500 (valid), 2.3 gives
        /// 2300 with remainder 300 (rejected), and −65.5 gives −65500 (below range). A NaN input
        /// makes Convert.ToInt64 throw OverflowException instead of returning false.
        /// </summary>
        protected bool IsValidGain(float gain)
        {
            bool isValid = true;

            // Negative values work with the modulus as well: −2500 % 500 is 0, and −2300 % 500 is
            // −300, which is rejected.
            if((Convert.ToInt64(gain * 1000) < Convert.ToInt64(-65000)) || (Convert.ToInt64(gain * 1000) > Convert.ToInt64(20000)))
            {
                isValid = false;
            }
            else if((Convert.ToInt64(gain * 1000) % Convert.ToInt64(500) != 0) && (gain != 20))
            {
                isValid = false;
            }

            return isValid;
        }
        /// <summary>
        /// Only the upper bound can reject an ID, because a uint is never below zero and every
        /// integer is a multiple of the step of 1.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool isValid = true;

            if((id < 0) || (id > 4294967040))
            {
                isValid = false;
            }
            else if(((id - 0) % 1 != 0) && (id != 4294967040))
            {
                isValid = false;
            }

            return isValid;
        }
        /// <summary>
        /// Null, empty and over-64-character names fail. Length counts UTF-16 code units, not bytes
        /// of the UTF-8 form written to the payload.
        /// </summary>
        protected bool IsValidName(string name)
        {
            bool isValid = true;

            if((name == null) || ((name.Length < 1) || (name.Length > 64)))
            {
                isValid = false;
            }

            return isValid;
        }
        /// <summary>
        /// Accepts 0, 1 and the toggle command 2; any byte above 2 is rejected.
        /// </summary>
        protected bool IsValidMute(byte mute)
        {
            bool isValid = true;

            if((mute < 0) || (mute > 2))
            {
                isValid = false;
            }
            else if(((mute - 0) % 1 != 0) && (mute != 2))
            {
                isValid = false;
            }

            return isValid;
        }
        /// <summary>
        /// Uses the same rule as IsValidGain, range −65 to 20 in 0.5 steps. GainMax is checked only
        /// against that fixed range.
        /// </summary>
        protected bool IsValidGainMax(float gainmax)
        {
            bool isValid = true;

            if ((Convert.ToInt64(gainmax * 1000) < Convert.ToInt64(-65000)) || (Convert.ToInt64(gainmax * 1000) > Convert.ToInt64(20000)))
            {
                isValid = false;
            }
            else if ((Convert.ToInt64(gainmax * 1000) % Convert.ToInt64(500) != 0) && (gainmax != 20))
            {
                isValid = false;
            }

            return isValid;
        }
        /// <summary>
        /// Uses the same fixed range and step as IsValidGainMax.
        /// </summary>
        protected bool IsValidGainMin(float gainmin)
        {
            bool isValid = true;

            if ((Convert.ToInt64(gainmin * 1000) < Convert.ToInt64(-65000)) || (Convert.ToInt64(gainmin * 1000) > Convert.ToInt64(20000)))
            {
                isValid = false;
            }
            else if ((Convert.ToInt64(gainmin * 1000) % Convert.ToInt64(500) != 0) && (gainmin != 20))
            {
                isValid = false;
            }

            return isValid;
        }
        public bool LocationIDEquals(CLocationID other)
        {
            bool isEqual = true;
            isEqual = _LocationID.Equals(other);
            return isEqual;
        }
        /// <summary>
        /// The base channel has no children, so deeper locations resolve to null here and to false
        /// in SetLocalObjectToChild.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            return null;
        }
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            return false;
        }
    }
}
