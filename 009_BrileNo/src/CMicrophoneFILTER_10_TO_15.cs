/*
 * Six classes of the same shape each hold one unsigned 32-bit ID in a private one-field struct and
 * move it between three forms: a property, a four-byte packet payload tagged with the class's data
 * type, and comma-separated text led by a per-class block number. Every write goes through the ID
 * setter, which clamps, validates and raises PropertyChanged. That includes construction, default
 * reset, copying and payload decoding. GetPayloadData writes the ID at offset zero and
 * SetPayloadData reads it back from there, after checking the payload type. The classes differ
 * only in their data type tag and block number constants.
 */
using static RmrProtocol.C1Packet;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
    /// <summary>
    /// Holds one ID for the MicrophoneFILTER_10 data type. Each change goes through the ID setter,
    /// and the payload and EPA string methods read the stored value back out through the field or
    /// the getter.
    /// </summary>
    public class CMicrophoneFILTER_10 : IMicrophoneFILTER_10, System.ComponentModel.INotifyPropertyChanged
    {
        #region SMicrophoneFILTER_10 (Private Structure)
        /// <summary>
        /// Sequential layout with one-byte packing around a single uint gives a four-byte struct,
        /// the same width that GetPayloadData writes into the payload array.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SMicrophoneFILTER_10
        {
            public uint ID; // uint32 - read/write
        }
        #endregion
        #region Data Members (Private)
        /// <summary>
        /// Starts zeroed as a value-type field, and the constructor then assigns it through the ID
        /// setter. Only that setter writes the struct after construction, so the stored value has
        /// always passed clamping and IsValidID.
        /// </summary>
        private SMicrophoneFILTER_10 _MicrophoneFILTER_10;
        #endregion
        #region Constructors and Destructor
        /// <summary>
        /// Constructor - Use this constructor to automatically initialize the object to its default settings.
        /// </summary>
        public CMicrophoneFILTER_10()
        {
            // SetDefaultValues is virtual, so an override in a derived class runs here before that
            // derived constructor's body, while the derived fields still hold their zero values.
            SetDefaultValues();
        }
        /// <summary>
        /// Constructor - Use this constructor to automatically initialize the object to the same settings as another.
        /// </summary>
        public CMicrophoneFILTER_10(CMicrophoneFILTER_10 microphonefilter_10) : this()
        {
            // The chained this() has already reset the ID to its default; SetValues then copies
            // the source's ID through the setter. A null source throws NullReferenceException
            // inside SetValues, because it reads the ID with no check.
            SetValues(microphonefilter_10);
        }
        /// <summary>
        /// This destructor does not do anything.
        /// </summary>
        ~CMicrophoneFILTER_10()
        {
        }
        #endregion
        #region Properties
        /// <summary>
        /// Reads return the struct field directly. Writes are clamped into [ID_Min, ID_Max],
        /// checked by IsValidID, stored and announced through PropertyChanged with the name "ID".
        /// </summary>
        public uint ID
        {
            get
            {
                return _MicrophoneFILTER_10.ID;
            }
            set
            {
                // Clamping happens before validation, so an out-of-range write is lowered rather
                // than rejected. For example, 4294967295 is stored as 4294967040. The lower clamp
                // cannot change a uint while ID_Min is 0.
                uint tempValue = value;
                if (tempValue > CMicrophoneFILTER_10.ID_Max)
                {
                    tempValue = CMicrophoneFILTER_10.ID_Max;
                }
                if (tempValue < CMicrophoneFILTER_10.ID_Min)
                {
                    tempValue = CMicrophoneFILTER_10.ID_Min;
                }
                // After clamping, with ID_Min 0 and ID_Increment 1, IsValidID accepts every value.
                // Each assignment is therefore stored and raises PropertyChanged, even when the
                // new value equals the old one.
                if (IsValidID(tempValue))
                {
                    _MicrophoneFILTER_10.ID = tempValue;
                    OnPropertyChanged("ID");
                }
            }
        }
        #endregion
        #region Access Functions
        /// <summary>
        /// Read by both the setter's clamp and IsValidID's range test, so the two always agree on
        /// the upper bound. It is the largest value the ID can hold.
        /// </summary>
        public static uint ID_Max
        {
            get
            {
                return 4294967040;
            }
        }
        /// <summary>
        /// Lower bound shared by the clamp and the range test; as 0 it admits every uint from the
        /// bottom end.
        /// </summary>
        public static uint ID_Min
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Value that SetDefaultValues assigns, so both constructors start every instance at 0.
        /// </summary>
        public static uint ID_Default
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Step size used as the divisor in IsValidID's modulo test. With 1, every integer in range
        /// is a valid step; a 0 here would make that modulo throw DivideByZeroException on every
        /// write.
        /// </summary>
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
                return "";
            }
        }
        public static uint ID_ParameterNumber
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// GetEPAPayloadLength reads this and formats it as decimal text, so with 0 that method
        /// returns "0".
        /// </summary>
        public static uint ID_MaxParameterSize
        {
            get
            {
                return 0;
            }
        }
        public static uint ID_PropertyID
        {
            get
            {
                return 286;
            }
        }
        #endregion
        #region Access Functions
        /// <summary>
        /// This method sets the microphonefilter_10 object to its default settings.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Assigning through the setter instead of the field means a reset raises
            // PropertyChanged like any other write.
            ID = CMicrophoneFILTER_10.ID_Default;
        }
        /// <summary>
        /// This method sets the microphonefilter_10 object to the values of another.
        /// </summary>
        public void SetValues(CMicrophoneFILTER_10 microphonefilter_10)
        {
            // Copies through the setter, so the value passes the same clamp and check again. A
            // value read from another instance already passed them there, so it arrives unchanged.
            ID = microphonefilter_10.ID;
        }
        public override bool Equals(object other)
        {
            // Equality depends only on the stored ID. The `is` test also matches instances of
            // subclasses and returns false for null, so Equals(null) is false rather than
            // throwing.
            return ((other is CMicrophoneFILTER_10) && (_MicrophoneFILTER_10.ID == ((CMicrophoneFILTER_10)other)._MicrophoneFILTER_10.ID));
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// This accessor method determines whether or not the attributes of this object are valid.
        /// </summary>
        public virtual bool IsValid()
        {
            // Checks the stored field against the same rule the setter applies. Since only that
            // setter writes the field after construction, this returns true for each instance.
            return (IsValidID(_MicrophoneFILTER_10.ID));
        }
        #endregion
        #region Payload Packing Methods
        /// <summary>
        /// Packs the ID into a new four-byte array under this class's data type tag. It returns
        /// false if any step inside the try throws, leaving the payload with whatever InitPayload
        /// already set.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            // Runs before the try so the out parameter is assigned on every path, including the
            // failure path. The type tag set here is the one SetPayloadData on this class checks
            // before decoding.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_10, 2);
            try
            {
                uint index = 0;
                uint payloadLength = 4;
                payload.Payload = new byte[payloadLength];
                // BitConverter uses the host byte order. On a little-endian host, an ID of 1
                // becomes the bytes 1, 0, 0, 0, which SetPayloadData's ToUInt32 at offset 0 turns
                // back into 1.
                BitConverter.GetBytes(_MicrophoneFILTER_10.ID).CopyTo(payload.Payload, index);
                index += 4;
                // Called last, once Payload has been allocated and holds all four bytes of the ID.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return (result);
        }
        /// <summary>
        /// Decodes the first four bytes of the payload into ID when the type tag matches. With
        /// isCopy true, the assignment is skipped but the method still returns true for a matching
        /// tag.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy=false)
        {
            bool result = true;
            // A payload tagged with any other data type is refused with false, and the ID keeps
            // its current value.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_10)
            {
                // ToUInt32 reads the four bytes at offset 0. A null array, or one shorter than
                // four bytes, throws; that exception is caught and reported as false with the ID
                // unchanged. A decoded value still passes through the setter's clamp.
                try
                {                    uint index = 0;                    if (!isCopy) { ID = System.BitConverter.ToUInt32(payload.Payload, (int)index); }                    index += 4;
                }
                catch
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return (result);
        }
        #endregion
        #region EPA Specific Methods
        /// <summary>
        /// Builds the prefix as block number, ID and a trailing comma: with ID 7 it is "&lt;block
        /// number&gt;,7,". That prefix is handed to the two-argument overload, which is the one a
        /// derived class can override.
        /// </summary>
        public virtual void GetEPAConfigString(ref string configString)
        {
            string configBeginning = string.Format("{0},{1},", Constants.MicrophoneFILTER_10_BlockNumber, ID);
            GetEPAConfigString(configBeginning, ref configString);
        }
        /// <summary>
        /// In this class, configString comes back exactly as the caller passed it, because this
        /// overload leaves it untouched.
        /// </summary>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // do nothing
        }
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Overwrites configString completely, with no trailing comma: ID 7 gives "<block
            // number>,7".
            configString = string.Format("{0},{1}", Constants.MicrophoneFILTER_10_BlockNumber, ID);
        }
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Reports ID_MaxParameterSize as decimal text, so this class always yields "0".
            uint maxSize = ID_MaxParameterSize;            payloadLength = string.Format("{0}", maxSize);
        }
        public virtual void GetEPACommandPayload(ref string payload)
        {
        }
        public virtual void SetEPACommandPayload(string payload)
        {
        }
        #endregion
        #region Validity Check Methods
        /// <summary>
        /// Rejects values outside [ID_Min, ID_Max], then rejects values off the step grid from
        /// ID_Min, except ID_Max itself. For example, with step 1, id 5 gives (5 - 0) % 1 = 0 and
        /// passes.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool result = true;
            if (id < CMicrophoneFILTER_10.ID_Min || id > CMicrophoneFILTER_10.ID_Max)
            {
                result = false;
            }
            else if ((id - CMicrophoneFILTER_10.ID_Min) % CMicrophoneFILTER_10.ID_Increment != 0 && id != CMicrophoneFILTER_10.ID_Max) // max value exception
            {
                result = false;
            }
            return (result);
        }
        #endregion
        #region Event Management
        /// <summary>
        /// This public event allows client classes to determine when this object's properties have changed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This protected method raises the PropertyChanged event.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // With no subscribers the event field is null and nothing is raised. Otherwise each
            // handler gets this instance as sender and the property name passed in, which is "ID"
            // for every caller here.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}

namespace BrileNo
{
    /// <summary>
    /// Same structure as the other five classes, holding one ID for the MicrophoneFILTER_11 data
    /// type. Its payload tag and EPA block number come from the _11 constants.
    /// </summary>
    public class CMicrophoneFILTER_11 : IMicrophoneFILTER_11, System.ComponentModel.INotifyPropertyChanged
    {
        #region SMicrophoneFILTER_11 (Private Structure)
        /// <summary>
        /// One packed uint field, four bytes, matching the four-byte payload this class builds.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SMicrophoneFILTER_11
        {
            public uint ID; // uint32 - read/write
        }
        #endregion
        #region Data Members (Private)
        /// <summary>
        /// Backing store for ID. Zeroed by the runtime, then set through the property by the
        /// constructor and by every later write.
        /// </summary>
        private SMicrophoneFILTER_11 _MicrophoneFILTER_11;
        #endregion
        #region Constructors and Destructor
        /// <summary>
        /// Constructor - Use this constructor to automatically initialize the object to its default settings.
        /// </summary>
        public CMicrophoneFILTER_11()
        {
            // Goes through the virtual SetDefaultValues, so the default is assigned via the setter
            // and PropertyChanged fires before any handler can be attached.
            SetDefaultValues();
        }
        /// <summary>
        /// Constructor - Use this constructor to automatically initialize the object to the same settings as another.
        /// </summary>
        public CMicrophoneFILTER_11(CMicrophoneFILTER_11 microphonefilter_11) : this()
        {
            // this() runs first and sets the default; the source's ID then replaces it. Passing
            // null throws when SetValues reads the source's ID.
            SetValues(microphonefilter_11);
        }
        /// <summary>
        /// This destructor does not do anything.
        /// </summary>
        ~CMicrophoneFILTER_11()
        {
        }
        #endregion
        #region Properties
        public uint ID
        {
            get
            {
                return _MicrophoneFILTER_11.ID;
            }
            set
            {
                // Upper clamp first, lower clamp second, then validation. A write of 4294967200 is
                // lowered to 4294967040 before IsValidID sees it.
                uint tempValue = value;
                if (tempValue > CMicrophoneFILTER_11.ID_Max)
                {
                    tempValue = CMicrophoneFILTER_11.ID_Max;
                }
                if (tempValue < CMicrophoneFILTER_11.ID_Min)
                {
                    tempValue = CMicrophoneFILTER_11.ID_Min;
                }
                // Once clamped, the value always satisfies IsValidID with the current bounds and
                // step of 1, so this branch runs on every write and notifies even for an unchanged
                // ID.
                if (IsValidID(tempValue))
                {
                    _MicrophoneFILTER_11.ID = tempValue;
                    OnPropertyChanged("ID");
                }
            }
        }
        #endregion
        #region Access Functions
        /// <summary>
        /// Shared ceiling for the setter's clamp and IsValidID's range test; changing it moves both
        /// at once.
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
        /// <summary>
        /// Divisor for the step test in IsValidID; must stay non-zero or every write throws.
        /// </summary>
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
                return "";
            }
        }
        public static uint ID_ParameterNumber
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Source of the "0" text that GetEPAPayloadLength produces for this class.
        /// </summary>
        public static uint ID_MaxParameterSize
        {
            get
            {
                return 0;
            }
        }
        public static uint ID_PropertyID
        {
            get
            {
                return 286;
            }
        }
        #endregion
        #region Access Functions
        /// <summary>
        /// This method sets the microphonefilter_11 object to its default settings.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Resets via the property, so listeners see an "ID" change notification.
            ID = CMicrophoneFILTER_11.ID_Default;
        }
        /// <summary>
        /// This method sets the microphonefilter_11 object to the values of another.
        /// </summary>
        public void SetValues(CMicrophoneFILTER_11 microphonefilter_11)
        {
            // Routes the copied value through the setter; a value taken from another instance is
            // already in range and is stored as is.
            ID = microphonefilter_11.ID;
        }
        public override bool Equals(object other)
        {
            // Two instances are equal exactly when their stored IDs match; a non-matching type or
            // null yields false.
            return ((other is CMicrophoneFILTER_11) && (_MicrophoneFILTER_11.ID == ((CMicrophoneFILTER_11)other)._MicrophoneFILTER_11.ID));
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// This accessor method determines whether or not the attributes of this object are valid.
        /// </summary>
        public virtual bool IsValid()
        {
            // Applies the setter's rule to the stored field, so it holds for each value the setter
            // could have stored.
            return (IsValidID(_MicrophoneFILTER_11.ID));
        }
        #endregion
        #region Payload Packing Methods
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            // Assigns the out parameter up front with the _11 data type tag, so callers get an
            // initialized payload even when the method returns false.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_11, 2);
            try
            {
                uint index = 0;
                uint payloadLength = 4;
                payload.Payload = new byte[payloadLength];
                // Host-order bytes of the ID fill the whole four-byte array, starting at index 0.
                BitConverter.GetBytes(_MicrophoneFILTER_11.ID).CopyTo(payload.Payload, index);
                index += 4;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return (result);
        }
        /// <summary>
        /// Accepts only payloads tagged with the _11 data type; the first four bytes become the ID
        /// unless isCopy is true.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy=false)
        {
            bool result = true;
            // Mismatched tag: returns false at once, and the payload bytes are never read.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_11)
            {
                // A missing or too-short byte array makes ToUInt32 throw; the catch turns that
                // into false and leaves the ID as it was.
                try
                {                    uint index = 0;                    if (!isCopy) { ID = System.BitConverter.ToUInt32(payload.Payload, (int)index); }                    index += 4;
                }
                catch
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return (result);
        }
        #endregion
        #region EPA Specific Methods
        public virtual void GetEPAConfigString(ref string configString)
        {
            // Passes "<block number>,<ID>," to the overload below; with ID 0 the prefix is "<block
            // number>,0,".
            string configBeginning = string.Format("{0},{1},", Constants.MicrophoneFILTER_11_BlockNumber, ID);
            GetEPAConfigString(configBeginning, ref configString);
        }
        /// <summary>
        /// This overload leaves configString as passed in, so calling the one-argument form does
        /// not change it here.
        /// </summary>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // do nothing
        }
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Replaces configString with the block number and ID joined by one comma, for example
            // "<block number>,12" for ID 12.
            configString = string.Format("{0},{1}", Constants.MicrophoneFILTER_11_BlockNumber, ID);
        }
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Formats ID_MaxParameterSize, 0 in this class, as the returned text.
            uint maxSize = ID_MaxParameterSize;            payloadLength = string.Format("{0}", maxSize);
        }
        public virtual void GetEPACommandPayload(ref string payload)
        {
        }
        public virtual void SetEPACommandPayload(string payload)
        {
        }
        #endregion
        #region Validity Check Methods
        /// <summary>
        /// Range test against ID_Min and ID_Max, then a step test that ID_Max is exempt from. With
        /// the current constants, any uint up to 4294967040 passes.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool result = true;
            if (id < CMicrophoneFILTER_11.ID_Min || id > CMicrophoneFILTER_11.ID_Max)
            {
                result = false;
            }
            else if ((id - CMicrophoneFILTER_11.ID_Min) % CMicrophoneFILTER_11.ID_Increment != 0 && id != CMicrophoneFILTER_11.ID_Max) // max value exception
            {
                result = false;
            }
            return (result);
        }
        #endregion
        #region Event Management
        /// <summary>
        /// This public event allows client classes to determine when this object's properties have changed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This protected method raises the PropertyChanged event.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // A null check guards against raising the event with no subscribers; handlers receive
            // this instance and the given name.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}

namespace BrileNo
{
    /// <summary>
    /// Same design as its siblings, holding one ID for the MicrophoneFILTER_12 data type and using
    /// the _12 tag and block number constants.
    /// </summary>
    public class CMicrophoneFILTER_12 : IMicrophoneFILTER_12, System.ComponentModel.INotifyPropertyChanged
    {
        #region SMicrophoneFILTER_12 (Private Structure)
        /// <summary>
        /// Packed, sequential, single uint: four bytes, the size GetPayloadData allocates.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SMicrophoneFILTER_12
        {
            public uint ID; // uint32 - read/write
        }
        #endregion
        #region Data Members (Private)
        /// <summary>
        /// Private state behind the ID property; changes come only through the setter.
        /// </summary>
        private SMicrophoneFILTER_12 _MicrophoneFILTER_12;
        #endregion
        #region Constructors and Destructor
        /// <summary>
        /// Constructor - Use this constructor to automatically initialize the object to its default settings.
        /// </summary>
        public CMicrophoneFILTER_12()
        {
            // Defaults are applied through the virtual reset method, and so through the setter.
            SetDefaultValues();
        }
        /// <summary>
        /// Constructor - Use this constructor to automatically initialize the object to the same settings as another.
        /// </summary>
        public CMicrophoneFILTER_12(CMicrophoneFILTER_12 microphonefilter_12) : this()
        {
            // Defaults first via this(), then the source ID; a null argument throws
            // NullReferenceException in SetValues.
            SetValues(microphonefilter_12);
        }
        /// <summary>
        /// This destructor does not do anything.
        /// </summary>
        ~CMicrophoneFILTER_12()
        {
        }
        #endregion
        #region Properties
        public uint ID
        {
            get
            {
                return _MicrophoneFILTER_12.ID;
            }
            set
            {
                // Out-of-range writes are clamped, not refused. For example, uint.MaxValue is
                // stored as 4294967040.
                uint tempValue = value;
                if (tempValue > CMicrophoneFILTER_12.ID_Max)
                {
                    tempValue = CMicrophoneFILTER_12.ID_Max;
                }
                if (tempValue < CMicrophoneFILTER_12.ID_Min)
                {
                    tempValue = CMicrophoneFILTER_12.ID_Min;
                }
                // Validation always succeeds after the clamp with these constants, so each write
                // stores its value and raises PropertyChanged.
                if (IsValidID(tempValue))
                {
                    _MicrophoneFILTER_12.ID = tempValue;
                    OnPropertyChanged("ID");
                }
            }
        }
        #endregion
        #region Access Functions
        /// <summary>
        /// Read by both the clamp and IsValidID; the largest storable ID.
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
        /// <summary>
        /// Step of 1 for IsValidID's modulo test; 0 would throw DivideByZeroException on every
        /// write.
        /// </summary>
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
                return "";
            }
        }
        public static uint ID_ParameterNumber
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Feeds GetEPAPayloadLength, which returns it as "0".
        /// </summary>
        public static uint ID_MaxParameterSize
        {
            get
            {
                return 0;
            }
        }
        public static uint ID_PropertyID
        {
            get
            {
                return 286;
            }
        }
        #endregion
        #region Access Functions
        /// <summary>
        /// This method sets the microphonefilter_12 object to its default settings.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Default assignment goes through the setter and raises PropertyChanged.
            ID = CMicrophoneFILTER_12.ID_Default;
        }
        /// <summary>
        /// This method sets the microphonefilter_12 object to the values of another.
        /// </summary>
        public void SetValues(CMicrophoneFILTER_12 microphonefilter_12)
        {
            // Copy goes through the setter, re-checking a value that is already in range.
            ID = microphonefilter_12.ID;
        }
        public override bool Equals(object other)
        {
            // Compares stored IDs only; null and other types are never equal.
            return ((other is CMicrophoneFILTER_12) && (_MicrophoneFILTER_12.ID == ((CMicrophoneFILTER_12)other)._MicrophoneFILTER_12.ID));
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// This accessor method determines whether or not the attributes of this object are valid.
        /// </summary>
        public virtual bool IsValid()
        {
            // True for each stored value, since the setter stores only values that pass IsValidID.
            return (IsValidID(_MicrophoneFILTER_12.ID));
        }
        #endregion
        #region Payload Packing Methods
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            // The _12 tag is set before the try so the out payload exists on every return path.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_12, 2);
            try
            {
                uint index = 0;
                uint payloadLength = 4;
                payload.Payload = new byte[payloadLength];
                // Host byte order; SetPayloadData reads it back with the same order, so a round
                // trip on one host keeps the ID.
                BitConverter.GetBytes(_MicrophoneFILTER_12.ID).CopyTo(payload.Payload, index);
                index += 4;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return (result);
        }
        /// <summary>
        /// Decodes the ID from offset 0 of a _12-tagged payload. isCopy true skips the write but
        /// still reports success.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy=false)
        {
            bool result = true;
            // Wrong tag gives false without touching the ID or the payload bytes.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_12)
            {
                // Exceptions from ToUInt32 on a null or short array are caught and returned as
                // false; a decoded value is still clamped by the setter.
                try
                {                    uint index = 0;                    if (!isCopy) { ID = System.BitConverter.ToUInt32(payload.Payload, (int)index); }                    index += 4;
                }
                catch
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return (result);
        }
        #endregion
        #region EPA Specific Methods
        public virtual void GetEPAConfigString(ref string configString)
        {
            // The prefix ends in a comma so the overload can append more fields: ID 3 gives
            // "<block number>,3,".
            string configBeginning = string.Format("{0},{1},", Constants.MicrophoneFILTER_12_BlockNumber, ID);
            GetEPAConfigString(configBeginning, ref configString);
        }
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // do nothing
        }
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Writes "<block number>,<ID>" with no trailing comma, replacing the caller's string.
            configString = string.Format("{0},{1}", Constants.MicrophoneFILTER_12_BlockNumber, ID);
        }
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Returns the text form of ID_MaxParameterSize, which is "0".
            uint maxSize = ID_MaxParameterSize;            payloadLength = string.Format("{0}", maxSize);
        }
        public virtual void GetEPACommandPayload(ref string payload)
        {
        }
        public virtual void SetEPACommandPayload(string payload)
        {
        }
        #endregion
        #region Validity Check Methods
        /// <summary>
        /// Fails for values outside the bounds or off the step grid, with ID_Max exempt from the
        /// step test; passes for any uint up to 4294967040 here.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool result = true;
            if (id < CMicrophoneFILTER_12.ID_Min || id > CMicrophoneFILTER_12.ID_Max)
            {
                result = false;
            }
            else if ((id - CMicrophoneFILTER_12.ID_Min) % CMicrophoneFILTER_12.ID_Increment != 0 && id != CMicrophoneFILTER_12.ID_Max) // max value exception
            {
                result = false;
            }
            return (result);
        }
        #endregion
        #region Event Management
        /// <summary>
        /// This public event allows client classes to determine when this object's properties have changed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This protected method raises the PropertyChanged event.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // Skipped when no handler is attached; otherwise raised with this instance as sender.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}

namespace BrileNo
{
    /// <summary>
    /// Same pattern again, holding one ID for the MicrophoneFILTER_13 data type with its own tag
    /// and block number.
    /// </summary>
    public class CMicrophoneFILTER_13 : IMicrophoneFILTER_13, System.ComponentModel.INotifyPropertyChanged
    {
        #region SMicrophoneFILTER_13 (Private Structure)
        /// <summary>
        /// One packed uint, four bytes wide, mirroring the payload size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SMicrophoneFILTER_13
        {
            public uint ID; // uint32 - read/write
        }
        #endregion
        #region Data Members (Private)
        /// <summary>
        /// Zero-initialized, then assigned only through the ID setter.
        /// </summary>
        private SMicrophoneFILTER_13 _MicrophoneFILTER_13;
        #endregion
        #region Constructors and Destructor
        /// <summary>
        /// Constructor - Use this constructor to automatically initialize the object to its default settings.
        /// </summary>
        public CMicrophoneFILTER_13()
        {
            // Reset runs through the virtual method and the setter, so an override in a subclass
            // takes effect here.
            SetDefaultValues();
        }
        /// <summary>
        /// Constructor - Use this constructor to automatically initialize the object to the same settings as another.
        /// </summary>
        public CMicrophoneFILTER_13(CMicrophoneFILTER_13 microphonefilter_13) : this()
        {
            // Copies the source after defaults are set; the source must not be null.
            SetValues(microphonefilter_13);
        }
        /// <summary>
        /// This destructor does not do anything.
        /// </summary>
        ~CMicrophoneFILTER_13()
        {
        }
        #endregion
        #region Properties
        public uint ID
        {
            get
            {
                return _MicrophoneFILTER_13.ID;
            }
            set
            {
                // Clamp to ID_Max, then to ID_Min, before validation, so 4294967295 ends up as
                // 4294967040.
                uint tempValue = value;
                if (tempValue > CMicrophoneFILTER_13.ID_Max)
                {
                    tempValue = CMicrophoneFILTER_13.ID_Max;
                }
                if (tempValue < CMicrophoneFILTER_13.ID_Min)
                {
                    tempValue = CMicrophoneFILTER_13.ID_Min;
                }
                // With the current constants this test always passes after clamping, so every
                // write stores and notifies.
                if (IsValidID(tempValue))
                {
                    _MicrophoneFILTER_13.ID = tempValue;
                    OnPropertyChanged("ID");
                }
            }
        }
        #endregion
        #region Access Functions
        /// <summary>
        /// Ceiling used by both the clamp and IsValidID.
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
        /// <summary>
        /// Non-zero step required by IsValidID's modulo.
        /// </summary>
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
                return "";
            }
        }
        public static uint ID_ParameterNumber
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// GetEPAPayloadLength turns this 0 into "0".
        /// </summary>
        public static uint ID_MaxParameterSize
        {
            get
            {
                return 0;
            }
        }
        public static uint ID_PropertyID
        {
            get
            {
                return 286;
            }
        }
        #endregion
        #region Access Functions
        /// <summary>
        /// This method sets the microphonefilter_13 object to its default settings.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Default goes through the setter like any other write.
            ID = CMicrophoneFILTER_13.ID_Default;
        }
        /// <summary>
        /// This method sets the microphonefilter_13 object to the values of another.
        /// </summary>
        public void SetValues(CMicrophoneFILTER_13 microphonefilter_13)
        {
            // The source's ID is re-checked by the setter and stored unchanged.
            ID = microphonefilter_13.ID;
        }
        public override bool Equals(object other)
        {
            // Equal only for the same type, or a subclass, with the same stored ID.
            return ((other is CMicrophoneFILTER_13) && (_MicrophoneFILTER_13.ID == ((CMicrophoneFILTER_13)other)._MicrophoneFILTER_13.ID));
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// This accessor method determines whether or not the attributes of this object are valid.
        /// </summary>
        public virtual bool IsValid()
        {
            // Holds for each stored value, because the setter validated it before storing.
            return (IsValidID(_MicrophoneFILTER_13.ID));
        }
        #endregion
        #region Payload Packing Methods
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            // Tagged with the _13 data type before the try, so the out value is set even on
            // failure.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_13, 2);
            try
            {
                uint index = 0;
                uint payloadLength = 4;
                payload.Payload = new byte[payloadLength];
                // Four host-order bytes of the ID, written from index 0.
                BitConverter.GetBytes(_MicrophoneFILTER_13.ID).CopyTo(payload.Payload, index);
                index += 4;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return (result);
        }
        /// <summary>
        /// Reads the ID from a _13-tagged payload; isCopy true skips the write yet still returns
        /// true.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy=false)
        {
            bool result = true;
            // A different tag makes the method return false immediately.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_13)
            {
                // A null or short byte array makes ToUInt32 throw, which becomes false with the ID
                // unchanged.
                try
                {                    uint index = 0;                    if (!isCopy) { ID = System.BitConverter.ToUInt32(payload.Payload, (int)index); }                    index += 4;
                }
                catch
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return (result);
        }
        #endregion
        #region EPA Specific Methods
        public virtual void GetEPAConfigString(ref string configString)
        {
            // Prefix of block number and ID with a trailing comma, for example "<block number>,9,"
            // for ID 9.
            string configBeginning = string.Format("{0},{1},", Constants.MicrophoneFILTER_13_BlockNumber, ID);
            GetEPAConfigString(configBeginning, ref configString);
        }
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // do nothing
        }
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Overwrites configString with "<block number>,<ID>".
            configString = string.Format("{0},{1}", Constants.MicrophoneFILTER_13_BlockNumber, ID);
        }
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Returns "0", the text of ID_MaxParameterSize.
            uint maxSize = ID_MaxParameterSize;            payloadLength = string.Format("{0}", maxSize);
        }
        public virtual void GetEPACommandPayload(ref string payload)
        {
        }
        public virtual void SetEPACommandPayload(string payload)
        {
        }
        #endregion
        #region Validity Check Methods
        /// <summary>
        /// Range check first, then the step check, with ID_Max exempt from the step check.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool result = true;
            if (id < CMicrophoneFILTER_13.ID_Min || id > CMicrophoneFILTER_13.ID_Max)
            {
                result = false;
            }
            else if ((id - CMicrophoneFILTER_13.ID_Min) % CMicrophoneFILTER_13.ID_Increment != 0 && id != CMicrophoneFILTER_13.ID_Max) // max value exception
            {
                result = false;
            }
            return (result);
        }
        #endregion
        #region Event Management
        /// <summary>
        /// This public event allows client classes to determine when this object's properties have changed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This protected method raises the PropertyChanged event.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // No handler, no event; otherwise one notification carrying the property name.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}

namespace BrileNo
{
    /// <summary>
    /// Same structure, holding one ID for the MicrophoneFILTER_14 data type with the _14 tag and
    /// block number.
    /// </summary>
    public class CMicrophoneFILTER_14 : IMicrophoneFILTER_14, System.ComponentModel.INotifyPropertyChanged
    {
        #region SMicrophoneFILTER_14 (Private Structure)
        /// <summary>
        /// One-byte packing of a single uint yields four bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SMicrophoneFILTER_14
        {
            public uint ID; // uint32 - read/write
        }
        #endregion
        #region Data Members (Private)
        /// <summary>
        /// Backing field; the setter is its only writer after construction.
        /// </summary>
        private SMicrophoneFILTER_14 _MicrophoneFILTER_14;
        #endregion
        #region Constructors and Destructor
        /// <summary>
        /// Constructor - Use this constructor to automatically initialize the object to its default settings.
        /// </summary>
        public CMicrophoneFILTER_14()
        {
            // Virtual reset called from the constructor, assigning the default through the setter.
            SetDefaultValues();
        }
        /// <summary>
        /// Constructor - Use this constructor to automatically initialize the object to the same settings as another.
        /// </summary>
        public CMicrophoneFILTER_14(CMicrophoneFILTER_14 microphonefilter_14) : this()
        {
            // Defaults, then the copied ID; a null source throws.
            SetValues(microphonefilter_14);
        }
        /// <summary>
        /// This destructor does not do anything.
        /// </summary>
        ~CMicrophoneFILTER_14()
        {
        }
        #endregion
        #region Properties
        public uint ID
        {
            get
            {
                return _MicrophoneFILTER_14.ID;
            }
            set
            {
                // Large writes are clamped down, so 4294967295 becomes 4294967040 rather than
                // being refused.
                uint tempValue = value;
                if (tempValue > CMicrophoneFILTER_14.ID_Max)
                {
                    tempValue = CMicrophoneFILTER_14.ID_Max;
                }
                if (tempValue < CMicrophoneFILTER_14.ID_Min)
                {
                    tempValue = CMicrophoneFILTER_14.ID_Min;
                }
                // Always true after clamping with these bounds and step, so the value is stored
                // and PropertyChanged raised.
                if (IsValidID(tempValue))
                {
                    _MicrophoneFILTER_14.ID = tempValue;
                    OnPropertyChanged("ID");
                }
            }
        }
        #endregion
        #region Access Functions
        /// <summary>
        /// Upper limit shared by the clamp and IsValidID.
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
        /// <summary>
        /// Divisor in the step test; keep it non-zero.
        /// </summary>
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
                return "";
            }
        }
        public static uint ID_ParameterNumber
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Source of the "0" returned by GetEPAPayloadLength.
        /// </summary>
        public static uint ID_MaxParameterSize
        {
            get
            {
                return 0;
            }
        }
        public static uint ID_PropertyID
        {
            get
            {
                return 286;
            }
        }
        #endregion
        #region Access Functions
        /// <summary>
        /// This method sets the microphonefilter_14 object to its default settings.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Setter-based reset, so it notifies.
            ID = CMicrophoneFILTER_14.ID_Default;
        }
        /// <summary>
        /// This method sets the microphonefilter_14 object to the values of another.
        /// </summary>
        public void SetValues(CMicrophoneFILTER_14 microphonefilter_14)
        {
            // Setter-based copy of an already valid value.
            ID = microphonefilter_14.ID;
        }
        public override bool Equals(object other)
        {
            // Equality by stored ID, limited to this type or its subclasses.
            return ((other is CMicrophoneFILTER_14) && (_MicrophoneFILTER_14.ID == ((CMicrophoneFILTER_14)other)._MicrophoneFILTER_14.ID));
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// This accessor method determines whether or not the attributes of this object are valid.
        /// </summary>
        public virtual bool IsValid()
        {
            // True for each stored value, given the setter's check.
            return (IsValidID(_MicrophoneFILTER_14.ID));
        }
        #endregion
        #region Payload Packing Methods
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            // The out payload is initialized with the _14 tag before any step that can throw.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_14, 2);
            try
            {
                uint index = 0;
                uint payloadLength = 4;
                payload.Payload = new byte[payloadLength];
                // Host-order encoding, matched by ToUInt32 in SetPayloadData.
                BitConverter.GetBytes(_MicrophoneFILTER_14.ID).CopyTo(payload.Payload, index);
                index += 4;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return (result);
        }
        /// <summary>
        /// Takes the ID from a _14-tagged payload unless isCopy is true, which still returns true.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy=false)
        {
            bool result = true;
            // Any other tag yields false.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_14)
            {
                // A failed ToUInt32 on a null or short array is caught and reported as false.
                try
                {                    uint index = 0;                    if (!isCopy) { ID = System.BitConverter.ToUInt32(payload.Payload, (int)index); }                    index += 4;
                }
                catch
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return (result);
        }
        #endregion
        #region EPA Specific Methods
        public virtual void GetEPAConfigString(ref string configString)
        {
            // "<block number>,<ID>," passed on to the overload, so ID 4 gives "<block number>,4,".
            string configBeginning = string.Format("{0},{1},", Constants.MicrophoneFILTER_14_BlockNumber, ID);
            GetEPAConfigString(configBeginning, ref configString);
        }
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // do nothing
        }
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Replaces configString with the block number and ID, with no trailing comma.
            configString = string.Format("{0},{1}", Constants.MicrophoneFILTER_14_BlockNumber, ID);
        }
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Yields "0" from ID_MaxParameterSize.
            uint maxSize = ID_MaxParameterSize;            payloadLength = string.Format("{0}", maxSize);
        }
        public virtual void GetEPACommandPayload(ref string payload)
        {
        }
        public virtual void SetEPACommandPayload(string payload)
        {
        }
        #endregion
        #region Validity Check Methods
        /// <summary>
        /// In range and on the step grid, or equal to ID_Max, means valid.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool result = true;
            if (id < CMicrophoneFILTER_14.ID_Min || id > CMicrophoneFILTER_14.ID_Max)
            {
                result = false;
            }
            else if ((id - CMicrophoneFILTER_14.ID_Min) % CMicrophoneFILTER_14.ID_Increment != 0 && id != CMicrophoneFILTER_14.ID_Max) // max value exception
            {
                result = false;
            }
            return (result);
        }
        #endregion
        #region Event Management
        /// <summary>
        /// This public event allows client classes to determine when this object's properties have changed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This protected method raises the PropertyChanged event.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // Raised only when at least one handler is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}

namespace BrileNo
{
    /// <summary>
    /// Last of the six identical shapes, holding one ID for the MicrophoneFILTER_15 data type with
    /// the _15 tag and block number.
    /// </summary>
    public class CMicrophoneFILTER_15 : IMicrophoneFILTER_15, System.ComponentModel.INotifyPropertyChanged
    {
        #region SMicrophoneFILTER_15 (Private Structure)
        /// <summary>
        /// Four-byte packed struct holding the single ID.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SMicrophoneFILTER_15
        {
            public uint ID; // uint32 - read/write
        }
        #endregion
        #region Data Members (Private)
        /// <summary>
        /// Written only through the ID setter once constructed.
        /// </summary>
        private SMicrophoneFILTER_15 _MicrophoneFILTER_15;
        #endregion
        #region Constructors and Destructor
        /// <summary>
        /// Constructor - Use this constructor to automatically initialize the object to its default settings.
        /// </summary>
        public CMicrophoneFILTER_15()
        {
            // Defaults are set through the virtual reset and the setter.
            SetDefaultValues();
        }
        /// <summary>
        /// Constructor - Use this constructor to automatically initialize the object to the same settings as another.
        /// </summary>
        public CMicrophoneFILTER_15(CMicrophoneFILTER_15 microphonefilter_15) : this()
        {
            // Copies the source's ID after defaults; null is not accepted.
            SetValues(microphonefilter_15);
        }
        /// <summary>
        /// This destructor does not do anything.
        /// </summary>
        ~CMicrophoneFILTER_15()
        {
        }
        #endregion
        #region Properties
        public uint ID
        {
            get
            {
                return _MicrophoneFILTER_15.ID;
            }
            set
            {
                // Clamping lowers anything above 4294967040 to that value before validation.
                uint tempValue = value;
                if (tempValue > CMicrophoneFILTER_15.ID_Max)
                {
                    tempValue = CMicrophoneFILTER_15.ID_Max;
                }
                if (tempValue < CMicrophoneFILTER_15.ID_Min)
                {
                    tempValue = CMicrophoneFILTER_15.ID_Min;
                }
                // After clamping, validation passes with these constants, so each write is stored
                // and announced.
                if (IsValidID(tempValue))
                {
                    _MicrophoneFILTER_15.ID = tempValue;
                    OnPropertyChanged("ID");
                }
            }
        }
        #endregion
        #region Access Functions
        /// <summary>
        /// Maximum storable ID, read by both the clamp and IsValidID.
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
        /// <summary>
        /// Step for IsValidID's modulo; zero would throw on every write.
        /// </summary>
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
                return "";
            }
        }
        public static uint ID_ParameterNumber
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// GetEPAPayloadLength reports this as "0".
        /// </summary>
        public static uint ID_MaxParameterSize
        {
            get
            {
                return 0;
            }
        }
        public static uint ID_PropertyID
        {
            get
            {
                return 286;
            }
        }
        #endregion
        #region Access Functions
        /// <summary>
        /// This method sets the microphonefilter_15 object to its default settings.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Reset through the setter, raising PropertyChanged.
            ID = CMicrophoneFILTER_15.ID_Default;
        }
        /// <summary>
        /// This method sets the microphonefilter_15 object to the values of another.
        /// </summary>
        public void SetValues(CMicrophoneFILTER_15 microphonefilter_15)
        {
            // Copy through the setter; an in-range source value is stored unchanged.
            ID = microphonefilter_15.ID;
        }
        public override bool Equals(object other)
        {
            // Matches on type, or subclass, and stored ID; null yields false.
            return ((other is CMicrophoneFILTER_15) && (_MicrophoneFILTER_15.ID == ((CMicrophoneFILTER_15)other)._MicrophoneFILTER_15.ID));
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// This accessor method determines whether or not the attributes of this object are valid.
        /// </summary>
        public virtual bool IsValid()
        {
            // True for each stored value, given the setter's validation.
            return (IsValidID(_MicrophoneFILTER_15.ID));
        }
        #endregion
        #region Payload Packing Methods
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            // The _15 tag is set on the out payload before the try, so it is assigned on every
            // path.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_15, 2);
            try
            {
                uint index = 0;
                uint payloadLength = 4;
                payload.Payload = new byte[payloadLength];
                // The ID's four host-order bytes fill the array from index 0.
                BitConverter.GetBytes(_MicrophoneFILTER_15.ID).CopyTo(payload.Payload, index);
                index += 4;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return (result);
        }
        /// <summary>
        /// Decodes a _15-tagged payload's first four bytes into ID; isCopy true skips the write but
        /// returns true.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy=false)
        {
            bool result = true;
            // A mismatched tag returns false without reading the bytes.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_15)
            {
                // ToUInt32 exceptions on a null or short array are caught and returned as false,
                // leaving the ID unchanged.
                try
                {                    uint index = 0;                    if (!isCopy) { ID = System.BitConverter.ToUInt32(payload.Payload, (int)index); }                    index += 4;
                }
                catch
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return (result);
        }
        #endregion
        #region EPA Specific Methods
        public virtual void GetEPAConfigString(ref string configString)
        {
            // Builds "<block number>,<ID>," for the overload, which a subclass can override to
            // extend it.
            string configBeginning = string.Format("{0},{1},", Constants.MicrophoneFILTER_15_BlockNumber, ID);
            GetEPAConfigString(configBeginning, ref configString);
        }
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // do nothing
        }
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Sets configString to "<block number>,<ID>", discarding its previous content.
            configString = string.Format("{0},{1}", Constants.MicrophoneFILTER_15_BlockNumber, ID);
        }
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Returns ID_MaxParameterSize as text, "0" here.
            uint maxSize = ID_MaxParameterSize;            payloadLength = string.Format("{0}", maxSize);
        }
        public virtual void GetEPACommandPayload(ref string payload)
        {
        }
        public virtual void SetEPACommandPayload(string payload)
        {
        }
        #endregion
        #region Validity Check Methods
        /// <summary>
        /// Same two-stage test as the other classes: bounds first, then step, with ID_Max exempt.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool result = true;
            if (id < CMicrophoneFILTER_15.ID_Min || id > CMicrophoneFILTER_15.ID_Max)
            {
                result = false;
            }
            else if ((id - CMicrophoneFILTER_15.ID_Min) % CMicrophoneFILTER_15.ID_Increment != 0 && id != CMicrophoneFILTER_15.ID_Max) // max value exception
            {
                result = false;
            }
            return (result);
        }
        #endregion
        #region Event Management
        /// <summary>
        /// This public event allows client classes to determine when this object's properties have changed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This protected method raises the PropertyChanged event.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // Notifies attached handlers with this instance and the property name; does nothing
            // when none are attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
