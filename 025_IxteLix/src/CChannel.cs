/*
 * Holds one channel's settings (gain, ID, name, mute, gain limits, secondary name and a location
 * path) behind properties that validate input and raise PropertyChanged. Each setter clamps
 * numeric input to the static limits, checks it with an IsValid* method, and silently keeps the
 * old value when the check fails. GetPayloadData writes the fields to a C1Packet payload in a
 * fixed order, and SetPayloadData reads them back in the same order; strings and the location
 * travel as nested payloads. GetLocalObject, SetLocalObject, GetValue and SetValue first resolve a
 * CLocationID by matching it against this channel's own location nodes as a prefix, and hand
 * longer paths to overridable child hooks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace IxteLix
{
    /// <summary>
    /// Derived types can extend location lookup through GetLocalObjectFromChild and
    /// SetLocalObjectToChild. Here those return null and false, so a plain channel resolves only
    /// paths that end at itself.
    /// </summary>
    public class CChannel : IChannel, INotifyPropertyChanged
    {
        /// <summary>
        /// All channel values live in this one struct. Equals and IsValid read its raw fields
        /// directly, while the public properties add clamping, validation and notification on top.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SChannel
        {
            public decimal Gain;
            public uint ID;
            public string Name;
            public byte Mute;
            public decimal GainMax;
            public decimal GainMin;
            public string SecondaryName;
        }
        /// <summary>
        /// Held as a mutable struct field, so the property setters assign its members in place.
        /// </summary>
        private SChannel _Channel = new SChannel();
        /// <summary>
        /// Kept outside the struct. SetValues and the protocol constructors replace it, and
        /// SetLocationNodes fills it.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// Gate checked by OnPropertyChanged. SetPayloadData clears it so many property writes
        /// produce one "Channel" notification, and sets it back afterwards, including when parsing
        /// throws.
        /// </summary>
        private Boolean _SendNotification = true;

        /// <summary>
        /// Constructors
        /// </summary>
        public CChannel()
        {
            // The strings are set before SetDefaultValues because IsValidName rejects that
            // method's empty Name. Name therefore keeps this String.Empty instead of staying null.
            _Channel.Name = String.Empty;
            _Channel.SecondaryName = String.Empty;
            this.SetDefaultValues();
        }

        /// <summary>
        /// Runs the default constructor first, so every field starts at its default and any value
        /// from channel that fails validation leaves that default in place. A null channel makes
        /// SetValues throw NullReferenceException.
        /// </summary>
        public CChannel(CChannel channel):this()
        {
            this.SetValues(channel);
        }

        ~CChannel()
        {

        }

        /// <summary>
        /// Public properties
        /// </summary>
        #region Public Properties


        public decimal Gain
        {
            get
            {
                return _Channel.Gain;
            }
            // Clamps before validating: 30 becomes 20 and -70 becomes -65, and both pass. Inside
            // the range only multiples of 0.5 pass, so 12.3 is dropped with no event or exception.
            // An accepted value raises PropertyChanged even when it equals the current one.
            set
            {

                decimal newValue = value;
                if (newValue > CChannel.Gain_Max)
                    newValue = CChannel.Gain_Max;
                if (newValue < CChannel.Gain_Min)
                    newValue = CChannel.Gain_Min;
                if (IsValidGain(newValue))
                {
                    _Channel.Gain = newValue;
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

                // Values above 4294967000 are clamped to it. ID_Min is 0, so the lower clamp never
                // changes a uint.
                uint newValue = value;
                if (newValue > CChannel.ID_Max)
                    newValue = CChannel.ID_Max;
                if (newValue < CChannel.ID_Min)
                    newValue = CChannel.ID_Min;
                if (IsValidID(newValue))
                {
                    _Channel.ID = newValue;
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

                // Nothing is trimmed or clamped. A null, empty or longer-than-64-character string
                // is ignored and the old name stays.
                string newValue = value;
                if (IsValidName(newValue))
                {
                    _Channel.Name = newValue;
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

                // Accepts 0, 1 and 2. A value of 2 toggles instead of being stored: a current 0
                // becomes 1, and any other current value is decremented, so 1 becomes 0. The
                // stored state therefore stays 0 or 1.
                if (IsValidMute(value))
                {
                    if (value == 2)
                    {
                        if (_Channel.Mute == 0)
                        {
                            _Channel.Mute++;
                        }
                        else
                        {
                            _Channel.Mute--;
                        }
                    }
                    else
                    {
                        _Channel.Mute = value;
                    }
                    OnPropertyChanged("Mute");
                }
            }
        }

        public decimal GainMax
        {
            get
            {
                return _Channel.GainMax;
            }
            set
            {

                // Uses the same -65 to 20 range and 0.5 step as Gain; the default is 20.
                decimal newValue = value;
                if (newValue > CChannel.GainMax_Max)
                    newValue = CChannel.GainMax_Max;
                if (newValue < CChannel.GainMax_Min)
                    newValue = CChannel.GainMax_Min;
                if (IsValidGainMax(newValue))
                {
                    _Channel.GainMax = newValue;
                    OnPropertyChanged("GainMax");
                }
            }
        }

        public decimal GainMin
        {
            get
            {
                return _Channel.GainMin;
            }
            set
            {

                // Uses the same -65 to 20 range and 0.5 step as Gain; the default is -65.
                decimal newValue = value;
                if (newValue > CChannel.GainMin_Max)
                    newValue = CChannel.GainMin_Max;
                if (newValue < CChannel.GainMin_Min)
                    newValue = CChannel.GainMin_Min;
                if (IsValidGainMin(newValue))
                {
                    _Channel.GainMin = newValue;
                    OnPropertyChanged("GainMin");
                }
            }
        }

        public string SecondaryName
        {
            get
            {
                return _Channel.SecondaryName;
            }
            set
            {

                // Unlike Name, the empty string is accepted, so the empty default passes here.
                // Null, or more than 64 characters, is ignored.
                string newValue = value;
                if (IsValidSecondaryName(newValue))
                {
                    _Channel.SecondaryName = newValue;
                    OnPropertyChanged("SecondaryName");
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

                // Stores the given reference as is, with no validation and no PropertyChanged
                // event. A null here would make later calls such as SetDefaultValues or
                // GetLocalObject throw.
                _LocationID = value;
            }
        }

        #endregion

        #region Properties Meta Data

        /// <summary>
        /// Each property has static metadata: limits, default, step, precision, read-only flag,
        /// array count, description and a numeric property ID. The setters use the _Max and _Min
        /// values, but the validators and the GetValue and SetValue switches repeat the same
        /// numbers as literals, so a change here must be mirrored there.
        /// </summary>
        public static decimal Gain_Max
        {
            get
            {
                return 20.00m;
            }
        }

        public static decimal Gain_Min
        {
            get
            {
                return -65.00m;
            }
        }

        public static decimal Gain_Default
        {
            get
            {
                return 0.00m;
            }
        }

        public static decimal Gain_Increment
        {
            get
            {
                return 0.50m;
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
        /// The property IDs are the keys matched in the GetValue and SetValue switches.
        /// </summary>
        public static UInt32 Gain_PropertyID
        {
            get
            {
                return 0x00000002;
            }
        }

        public static uint ID_Max
        {
            get
            {
                // Lies just below uint.MaxValue (4294967295), so the ID setter's clamp can lower
                // very large inputs.
                return 4294967000;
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

        public static UInt32 ID_PropertyID
        {
            get
            {
                return 0x0000009a;
            }
        }

        public static uint Name_Max
        {
            get
            {
                // For strings, _Max and _Min are character-length limits, matching IsValidName's
                // range of 1 to 64.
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

        public static UInt32 Name_PropertyID
        {
            get
            {
                return 0x00010000;
            }
        }

        public static byte Mute_Max
        {
            get
            {
                // A maximum of 2 admits the toggle command, even though the stored state is only 0
                // or 1.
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

        public static UInt32 Mute_PropertyID
        {
            get
            {
                return 0x00010001;
            }
        }

        public static decimal GainMax_Max
        {
            get
            {
                return 20.00m;
            }
        }

        public static decimal GainMax_Min
        {
            get
            {
                return -65.00m;
            }
        }

        public static decimal GainMax_Default
        {
            get
            {
                return 20.00m;
            }
        }

        public static decimal GainMax_Increment
        {
            get
            {
                return 0.50m;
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

        public static UInt32 GainMax_PropertyID
        {
            get
            {
                return 0x00010002;
            }
        }

        public static decimal GainMin_Max
        {
            get
            {
                return 20.00m;
            }
        }

        public static decimal GainMin_Min
        {
            get
            {
                return -65.00m;
            }
        }

        public static decimal GainMin_Default
        {
            get
            {
                return -65.00m;
            }
        }

        public static decimal GainMin_Increment
        {
            get
            {
                return 0.50m;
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

        public static UInt32 GainMin_PropertyID
        {
            get
            {
                return 0x00010003;
            }
        }

        public static uint SecondaryName_Max
        {
            get
            {
                return 64;
            }
        }

        public static uint SecondaryName_Min
        {
            get
            {
                // A minimum length of 0 lets SecondaryName be empty, unlike Name.
                return 0;
            }
        }

        public static uint SecondaryName_Default
        {
            get
            {
                return 1;
            }
        }

        public static uint SecondaryName_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte SecondaryName_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool SecondaryName_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint SecondaryName_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string SecondaryName_Description
        {
            get
            {
                return "SecondaryName is a user defined name that can be an alias to the primary name.";
            }
        }

        public static UInt32 SecondaryName_PropertyID
        {
            get
            {
                return 0x0001008d;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets all the values of an object to their default values.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Goes through the setters, so each default is validated and raises PropertyChanged.
            // The empty Name is rejected, so Name keeps whatever it held. Because the method is
            // virtual and the constructor calls it, a derived override runs before the derived
            // constructor body.
            this.Gain = 0.00m;
            this.ID = 0;
            this.Name = "";
            this.Mute = 0;
            this.GainMax = 20.00m;
            this.GainMin = -65.00m;
            this.SecondaryName = "";
            // Resets the existing CLocationID object in place rather than replacing it.
            LocationID.SetDefaultValues();
        }
        /// <summary>
        /// Sets all the values of the object to the values of another object.
        /// </summary>
        public void SetValues(CChannel channel)
        {
            // Each assignment goes through a setter, so every field is clamped and validated and
            // raises its own PropertyChanged event. The gain validators check only fixed limits,
            // so the order of these assignments does not change the outcome.
            this.Gain = channel.Gain;
            this.ID = channel.ID;
            this.Name = channel.Name;
            this.Mute = channel.Mute;
            this.GainMax = channel.GainMax;
            this.GainMin = channel.GainMin;
            this.SecondaryName = channel.SecondaryName;
            // Builds a new CLocationID from the source's, so this channel never holds the same
            // CLocationID instance as the source.
            this.LocationID = new CLocationID(channel.LocationID);
        }
		/// <summary>
		/// default implementation of the equals method.
		/// </summary>
        public override bool Equals(object other)
        {
            // Compares the raw struct fields and the location by value, with strings compared by
            // ==. A null other, or any type that is not a CChannel, gives false.
            return other is CChannel && this._Channel.Gain == ((CChannel)other)._Channel.Gain && this._Channel.ID == ((CChannel)other)._Channel.ID && this._Channel.Name == ((CChannel)other)._Channel.Name && this._Channel.Mute == ((CChannel)other)._Channel.Mute && this._Channel.GainMax == ((CChannel)other)._Channel.GainMax && this._Channel.GainMin == ((CChannel)other)._Channel.GainMin && this._Channel.SecondaryName == ((CChannel)other)._Channel.SecondaryName && this._LocationID.Equals(((CChannel)other)._LocationID);
        }

        /// <summary>
        /// Overridden from base
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines if the object contains valid data or not.
        /// </summary>
        public virtual bool IsValid()
        {
            // Name may be empty here even though the Name setter rejects empty input; this matches
            // the empty Name left by construction.
            return IsValidGain(_Channel.Gain) && IsValidID(_Channel.ID) && (IsValidName(_Channel.Name) || _Channel.Name == String.Empty) && IsValidMute(_Channel.Mute) && IsValidGainMax(_Channel.GainMax) && IsValidGainMin(_Channel.GainMin) && IsValidSecondaryName(_Channel.SecondaryName);
        }
        /// <summary>
        /// Retrieves the payload data of the object.
        /// </summary>
        public virtual Boolean GetPayloadData(out C1Packet.SPayload payload)
        {
            Boolean bSucceeded = true;

            C1Packet.SPayload namePayload;
            C1Packet.SPayload SecondaryNamePayload;
            C1Packet.SPayload LocationIDPayload;

            // The header is set up before the try, so payload is always assigned even when
            // building the body fails and false is returned.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Channel, 3);
            try
            {
                namePayload = C1Packet.CreateStringPayload(_Channel.Name, 0);
                SecondaryNamePayload = C1Packet.CreateStringPayload(_Channel.SecondaryName, 0);
                _LocationID.GetPayloadData(out LocationIDPayload);

                uint index = 0;
                // The body holds, in order: Gain (16 bytes), ID (4), the name sub-payload, Mute
                // (1), GainMax (16), GainMin (16), the secondary-name sub-payload and the location
                // sub-payload. The fixed parts total 53 bytes, and the three nested payload
                // lengths are added to that. Each gain slot is sizeof(decimal), 16 bytes, wide;
                // the float written fills its first 4 bytes and the other 12 stay zero.
                UInt32 totalLength = (sizeof(decimal) + sizeof(UInt32) + namePayload.Header.PayloadLength + sizeof(byte) + sizeof(decimal) + sizeof(decimal) + SecondaryNamePayload.Header.PayloadLength + LocationIDPayload.Header.PayloadLength);
                payload.Payload = new byte[totalLength];
                // The decimal gain is narrowed to float. Values on the 0.5 grid, such as -6.5 or
                // 19.5, convert exactly.
                BitConverter.GetBytes((float)_Channel.Gain).CopyTo(payload.Payload, index);
                index += sizeof(decimal);
                BitConverter.GetBytes(_Channel.ID).CopyTo(payload.Payload, index);
                index += sizeof(UInt32);
                // The nested name bytes are placed right after the ID, and index moves by that
                // payload's length so the Mute byte follows them.
                C1Packet.PayloadToByteArray(namePayload).CopyTo(payload.Payload, index);
                index += namePayload.Header.PayloadLength;
                payload.Payload[index++] = _Channel.Mute;
                BitConverter.GetBytes((float)_Channel.GainMax).CopyTo(payload.Payload, index);
                index += sizeof(decimal);
                BitConverter.GetBytes((float)_Channel.GainMin).CopyTo(payload.Payload, index);
                index += sizeof(decimal);
                C1Packet.PayloadToByteArray(SecondaryNamePayload).CopyTo(payload.Payload, index);
                index += SecondaryNamePayload.Header.PayloadLength;
                C1Packet.PayloadToByteArray(LocationIDPayload).CopyTo(payload.Payload, index);
                index += LocationIDPayload.Header.PayloadLength;


                // Computes the header length only after every field is written into the body.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception from the sub-payload helpers or from copying yields false. The
                // payload then has its header, and possibly a missing or partly written body.
                bSucceeded = false;
            }

            return bSucceeded;

        }


        /// <summary>
        /// Sets the data of the object from a payload.
        /// </summary>
        public virtual Boolean SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false, Boolean sendNotifications = true)
        {

            // Reads fields in the order GetPayloadData writes them. When isCopy is true, the ID,
            // Name and LocationID values are not applied, but their bytes are still stepped over,
            // so later fields keep their offsets.
            Boolean bSucceeded = true;
            // A payload of any other type is rejected with false and nothing changes.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Channel)
            {

                try
                {
                    // Notifications are muted for the whole parse. Each setter below still clamps
                    // and validates, so an off-grid gain leaves that field unchanged.
                    if (!sendNotifications)
                        _SendNotification = false;
                    uint index = 0;
                    // The float is widened back to decimal. Reading 4 bytes and then advancing 16
                    // matches the slot width GetPayloadData writes.
                    Gain = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                    index += sizeof(decimal);
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    }
                    index += sizeof(UInt32);
                    // index is passed by ref, and the next read uses its updated value directly.
                    C1Packet.SPayload namePayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    if (!isCopy)
                    {
                        Name = Encoding.UTF8.GetString(namePayload.Payload);
                    }
                    // A received 2 toggles the current mute state instead of being stored.
                    Mute = payload.Payload[index++];
                    GainMax = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                    index += sizeof(decimal);
                    GainMin = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                    index += sizeof(decimal);
                    C1Packet.SPayload SecondaryNamePayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    SecondaryName = Encoding.UTF8.GetString(SecondaryNamePayload.Payload);
                    C1Packet.SPayload LocationIDPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(LocationIDPayload, isCopy: isCopy, sendNotifications: sendNotifications);
                    }

                    // With notifications muted, one "Channel" event reports the whole update once
                    // the flag is restored. With notifications on, each setter has already raised
                    // its own event.
                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("Channel");
                    }
                }
                catch
                {
                    // Restores the flag so a failed parse does not leave notifications off. Fields
                    // assigned before the failure keep their new values.
                    _SendNotification = true;
                    bSucceeded = false;
                }
            }
            else
            {
                bSucceeded = false;
            }



            return bSucceeded;
        }

        /// <summary>
        /// With addNode true, the location becomes the given nodes followed by one new node
        /// carrying this channel's current ID and type 1. For example, two parent nodes give a
        /// three-node path with Count 3. With addNode false nothing changes, and the nodes array
        /// itself is never modified.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode node = new CIDNode()
                {
                    ObjectID = this.ID,
                    Type = 1
                };

                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }
                newNodes[newNodes.Length - 1] = node;
                // VersionNumber, Count and IDNode are set before serialising, so TotalSize
                // measures the payload length of the new path.
                LocationID.VersionNumber = 1;
                LocationID.Count = (Byte)newNodes.Length;
                LocationID.IDNode = newNodes;
                C1Packet.SPayload LocationIDPayload;
                LocationID.GetPayloadData(out LocationIDPayload);
                LocationID.TotalSize = LocationIDPayload.Header.PayloadLength;
            }

        }
        /// <summary>
        /// Returns this when locationid equals this channel's own path, hands longer paths with
        /// matching leading nodes to GetLocalObjectFromChild, and returns null otherwise. With own
        /// path [A, B]: [A, B] gives this, [A, B, C] goes to the child hook (null here), and [A] or
        /// [A, X] give null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object obj = null;
            CLocationID myLocationId = LocationID;

            if (myLocationId.Count <= locationid.Count)
            {
                bool match = true;
                // Only this channel's own Count nodes are compared. The Count check above keeps i
                // below locationid.Count.
                for (UInt16 i = 0; i < myLocationId.Count; i++)
                {
                    if (!myLocationId.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {
                    if (locationid.Count > myLocationId.Count)
                    {
                        obj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        obj = this;
                    }
                }
            }
            return obj;
        }
        /// <summary>
        /// Uses the same prefix match as GetLocalObject. On an exact match, obj's values are taken
        /// through SetValues, which also replaces this channel's location with one built from
        /// obj's. Returns true there only when obj is a CChannel.
        /// </summary>
        public virtual Boolean SetLocalObject(CLocationID locationid, object obj)
        {
            Boolean bResult = false;
            CLocationID myLocationId = LocationID;

            if (myLocationId.Count <= locationid.Count)
            {
                bool match = true;
                for (UInt16 i = 0; i < myLocationId.Count; i++)
                {
                    if (!myLocationId.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {
                    if (locationid.Count > myLocationId.Count)
                    {
                        bResult = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CChannel)
                        {
                            this.SetValues((CChannel)obj);
                            bResult = true;
                        }
                    }
                }
            }
            return bResult;
        }

        /// <summary>
        /// Returns null when the location does not resolve to a CChannel or the property ID is not
        /// one of the seven cases. Values are read from this instance's properties and boxed as
        /// decimal, uint, string or byte.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object value = null;
            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CChannel)
                {
                    switch (propertyid)
                    {
                        case 0x00000002: value = Gain; break;
                        case 0x0000009a: value = ID; break;
                        case 0x00010000: value = Name; break;
                        case 0x00010001: value = Mute; break;
                        case 0x00010002: value = GainMax; break;
                        case 0x00010003: value = GainMin; break;
                        case 0x0001008d: value = SecondaryName; break;
                        default: break;

                    }
                }

            }
            return value;
        }

        /// <summary>
        /// Converts value with Convert.To* and assigns it through the validating setter, so an
        /// invalid value is dropped silently. Returns true whenever the location resolves to a
        /// CChannel, even for an unknown property ID or a rejected value. A value Convert cannot
        /// handle throws.
        /// </summary>
        public virtual Boolean SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            Boolean bFound = false;
            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CChannel)
                {
                    switch (propertyid)
                    {
                        case 0x00000002: Gain = Convert.ToDecimal(value); break;
                        case 0x0000009a: ID = Convert.ToUInt32(value); break;
                        case 0x00010000: Name = Convert.ToString(value); break;
                        case 0x00010001: Mute = Convert.ToByte(value); break;
                        case 0x00010002: GainMax = Convert.ToDecimal(value); break;
                        case 0x00010003: GainMin = Convert.ToDecimal(value); break;
                        case 0x0001008d: SecondaryName = Convert.ToString(value); break;
                        default: break;

                    }
                    bFound = true;
                }

            }
            return bFound;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Works in thousandths through Convert.ToInt64, which rounds to the nearest integer. 12.5
        /// gives 12500, a multiple of 500, and passes; 12.3 gives 12300, remainder 300, and fails.
        /// The range is -65000 to 20000, and 20 itself is exempt from the step test.
        /// </summary>
        protected bool IsValidGain(decimal gain)
        {
            Boolean bValid = true;
            if ((Convert.ToInt64(gain * 1000) < Convert.ToInt64(-65 * 1000)) || (Convert.ToInt64(gain * 1000) > Convert.ToInt64(20 * 1000)))
            {
                bValid = false;
            }
            else if ((Convert.ToInt64(gain * 1000) % Convert.ToInt64((decimal)0.5 * 1000) != 0) && gain != 20)
            {
                bValid = false;
            }
            return bValid;
        }

        /// <summary>
        /// Only the upper bound rejects anything; every uint from 0 through 4294967000 passes.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            Boolean bValid = true;
            if ((id < 0) || (id > 4294967000))
            {
                bValid = false;
            }
            else if (((id - 0) % 1 != 0) && (id != 4294967000))
            {
                bValid = false;
            }
            return bValid;
        }

        /// <summary>
        /// Length counts UTF-16 characters, not the bytes of the UTF-8 encoding SetPayloadData
        /// decodes.
        /// </summary>
        protected bool IsValidName(string name)
        {
            Boolean bValid = true;
            if ((name == null || name.Length < 1) || (name.Length > 64))
            {
                bValid = false;
            }

            return bValid;
        }

        /// <summary>
        /// Accepts exactly 0, 1 and 2.
        /// </summary>
        protected bool IsValidMute(byte mute)
        {
            Boolean bValid = true;
            if ((mute < 0) || (mute > 2))
            {
                bValid = false;
            }
            else if (((mute - 0) % 1 != 0) && (mute != 2))
            {
                bValid = false;
            }
            return bValid;
        }

        /// <summary>
        /// Same range and 0.5-step rule as IsValidGain.
        /// </summary>
        protected bool IsValidGainMax(decimal gainmax)
        {
            Boolean bValid = true;
            if ((Convert.ToInt64(gainmax * 1000) < Convert.ToInt64(-65 * 1000)) || (Convert.ToInt64(gainmax * 1000) > Convert.ToInt64(20 * 1000)))
            {
                bValid = false;
            }
            else if ((Convert.ToInt64(gainmax * 1000) % Convert.ToInt64((decimal)0.5 * 1000) != 0) && gainmax != 20)
            {
                bValid = false;
            }
            return bValid;
        }

        /// <summary>
        /// Same range and 0.5-step rule as IsValidGain.
        /// </summary>
        protected bool IsValidGainMin(decimal gainmin)
        {
            Boolean bValid = true;
            if ((Convert.ToInt64(gainmin * 1000) < Convert.ToInt64(-65 * 1000)) || (Convert.ToInt64(gainmin * 1000) > Convert.ToInt64(20 * 1000)))
            {
                bValid = false;
            }
            else if ((Convert.ToInt64(gainmin * 1000) % Convert.ToInt64((decimal)0.5 * 1000) != 0) && gainmin != 20)
            {
                bValid = false;
            }
            return bValid;
        }

        /// <summary>
        /// Accepts any non-null string of up to 64 characters, including the empty string.
        /// </summary>
        protected bool IsValidSecondaryName(string secondaryname)
        {
            Boolean bValid = true;
            if ((secondaryname == null || secondaryname.Length < 0) || (secondaryname.Length > 64))
            {
                bValid = false;
            }

            return bValid;
        }

        /// <summary>
        /// Delegates to CLocationID.Equals on the stored location.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            Boolean bEqual = true;
            bEqual = _LocationID.Equals(other);
            return bEqual;
        }

        /// <summary>
        /// Hook for types that hold children. The base channel has none, so paths longer than its
        /// own resolve to null.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            return null;
        }
        /// <summary>
        /// Returns false, so SetLocalObject reports failure for deeper paths unless a derived type
        /// overrides this.
        /// </summary>
        protected virtual Boolean SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            return false;
        }

        #endregion

        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises nothing while _SendNotification is false; this is how SetPayloadData suppresses
        /// per-field events.
        /// </summary>
        protected virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null && _SendNotification)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CChannel(RmrProtocol_V2.CChannel obj):this()
        {
            // Copies from the V2 protocol type through the setters. SecondaryName is not read, so
            // it keeps the empty value set by this().
            this.Gain = obj.Gain;
            this.GainMax = obj.GainMax;
            this.GainMin = obj.GainMin;
            this.ID = obj.ID;
            this.LocationID = new CLocationID(obj.LocationID);
            this.Mute = obj.Mute;
            this.Name = obj.Name;
        }

        public CChannel(RmrProtocol.CChannel obj) : this()
        {
            // The source gains pass through Convert.ToDecimal before the setters clamp and
            // validate them. Off-grid values are dropped and the defaults 0, 20 and -65 remain,
            // and SecondaryName stays empty here too.
            this.Gain = Convert.ToDecimal(obj.Gain);
            this.GainMax = Convert.ToDecimal(obj.GainMax);
            this.GainMin = Convert.ToDecimal(obj.GainMin);
            this.ID = obj.ID;
            this.LocationID = new CLocationID(obj.LocationID);
            this.Mute = obj.Mute;
            this.Name = obj.Name;
        }

    }
}
