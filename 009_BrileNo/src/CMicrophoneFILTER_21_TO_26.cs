/*
 * Six classes, one per filter number from 21 to 26, each hold a single 32-bit ID and share the
 * same member layout. Every write to ID goes through the property setter. The setter clamps the
 * value to ID_Min..ID_Max, checks it with IsValidID, stores it and raises PropertyChanged.
 * GetPayloadData packs the ID into a 4-byte C1Packet payload tagged with that class's own
 * EDataType member. SetPayloadData reverses this, but only after the payload's type tag matches.
 * The string helpers emit comma-separated text led by the class's own block-number constant.
 * Construction always runs SetDefaultValues first, so a copy starts from the default state before
 * the source ID is applied.
 */
using static RmrProtocol.C1Packet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
    /// <summary>
    /// This is an aggregate block to combine related connectors together
    /// </summary>
    public class CMicrophoneFILTER_21 : IMicrophoneFILTER_21, INotifyPropertyChanged
    {
        /// <summary>
        /// This is an aggregate block to combine related connectors together
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SMicrophoneFILTER_21
        {
            /// <summary>
            /// The only stored state of CMicrophoneFILTER_21. Sequential layout with Pack = 1 and
            /// one uint field gives a 4-byte struct, the same size GetPayloadData writes. It is
            /// private and written only by the ID setter, so every stored value has passed the
            /// clamp and the validity check.
            /// </summary>
            public uint ID; // 0x00000000
        }

        /// <summary>
        /// This is an aggregate block to combine related connectors together
        /// </summary>
        private SMicrophoneFILTER_21 _MicrophoneFILTER_21;        

        // Constructors
        public CMicrophoneFILTER_21()
        {
            // Assigns the default through the ID setter, so it gets the same clamping and
            // validation as any other write. Because SetDefaultValues is virtual, a derived
            // override runs here, before that derived class's own constructor body.
            SetDefaultValues();
        }

        /// <summary>
        /// The chained this() call resets ID to its default first, and only then is the source's ID
        /// copied over it.
        /// </summary>
        public CMicrophoneFILTER_21(CMicrophoneFILTER_21 microphonefilter_21) : this()
        {
            // Passing null here throws NullReferenceException inside SetValues, when the source's
            // ID is read.
            SetValues(microphonefilter_21);
        }

        // Destructor
        ~CMicrophoneFILTER_21()
        {
        }

        // Properties
        public UInt32 ID // 0x00000000
        {
            // Reads the backing struct directly, without any check; the value there was already
            // validated when it was written.
            get { return _MicrophoneFILTER_21.ID; }
            set
            {
                // Works on a copy so the value can be clamped before validation. If validation
                // fails, the stored ID stays as it was.
                UInt32 temp = value;
                // Clamps instead of rejecting. For example, assigning 4294967295 stores
                // 4294967040, the upper bound.
                if (temp > ID_Max) temp = ID_Max;
                // ID_Min is 0 and the type is unsigned, so with these bounds this line never
                // changes temp.
                if (temp < ID_Min) temp = ID_Min;
                // After clamping, temp is always in range. With a step of 1 this check accepts
                // every value. A larger ID_Increment would make off-step values fail here: the
                // field would keep its old value and no event would fire.
                if (IsValidID(temp))
                {
                    _MicrophoneFILTER_21.ID = temp;
                    // Fires on every accepted assignment, even when the new value equals the old
                    // one. During construction no handler can be attached yet, so nothing is
                    // notified.
                    OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Upper bound shared by the setter's clamp and by IsValidID. It is also the one value
        /// exempt from the step test in IsValidID.
        /// </summary>
        public static UInt32 ID_Max { get { return 4294967040U; } }
        public static UInt32 ID_Min { get { return 0U; } }
        /// <summary>
        /// Matches the 0U that SetDefaultValues assigns; that method uses the literal rather than
        /// reading this property.
        /// </summary>
        public static UInt32 ID_Default { get { return 0U; } }
        /// <summary>
        /// Step used by IsValidID: (id - ID_Min) % ID_Increment must be 0. With a step of 1 that
        /// holds for every id.
        /// </summary>
        public static UInt32 ID_Increment { get { return 1U; } }

        public static Byte ID_Precision { get { return 1; } }

        public static Boolean ID_ReadOnly { get { return false; } }
        public static UInt32 ID_ArrayCount { get { return 0U; } }
        public static String ID_Description { get { return ""; } }

        public static UInt32 ID_ParameterNumber { get { return 0U; } }

        /// <summary>
        /// Read by GetEPAPayloadLength, which turns this 0 into the string "0".
        /// </summary>
        public static UInt32 ID_MaxParameterSize { get { return 0U; } }          

        /// <summary>
        /// The same value is returned by this property in all six classes of this file.
        /// </summary>
        public static UInt32 ID_PropertyID { get { return 0x0000011EU; } }

        // Functions
        public virtual void SetDefaultValues()
        {
            ID = 0U; // Signed values MUST have ID assigned or IsValidID() will initially fail
        }

        public void SetValues(CMicrophoneFILTER_21 microphonefilter_21)
        {
            // Copies through the setter rather than the struct, so the source value is clamped and
            // validated again and PropertyChanged is raised on this instance.
            this.ID = microphonefilter_21.ID;
        }

        public override bool Equals(object other)
        {
            // The is test is false for null, so Equals(null) returns false. Instances of classes
            // derived from CMicrophoneFILTER_21 pass it.
            if (!(other is CMicrophoneFILTER_21))
                return false;
            CMicrophoneFILTER_21 theOther = (CMicrophoneFILTER_21)other;
            // Equality depends only on the stored ID. Two separate instances whose IDs are both 7
            // compare equal.
            return (this._MicrophoneFILTER_21.ID == theOther._MicrophoneFILTER_21.ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            // Uses the same check as the setter. Since the setter is the only writer of the field,
            // a stored ID always passes with the current bounds.
            return IsValidID(_MicrophoneFILTER_21.ID);
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            // Runs outside the try block, so an exception thrown here propagates to the caller
            // instead of turning into a false result.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_21, 2);
            try
            {
                UInt32 offset = 0;
                UInt32 size = 4;
                // The buffer holds exactly one uint, matching the 4 bytes SetPayloadData reads at
                // offset 0.
                payload.Payload = new Byte[size];
                // BitConverter writes the value in the machine's byte order. Reading it back with
                // BitConverter.ToUInt32 on a machine with the same order gives the same ID.
                BitConverter.GetBytes(_MicrophoneFILTER_21.ID).CopyTo(payload.Payload, offset);
                offset += 4;
                // Called only after the 4-byte array is in place, so it works on the finished
                // payload.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception from the packing steps becomes a false result. Payload is still
                // returned through the out parameter, possibly only partly filled.
                success = false;
            }
            return success;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false)
        {
            bool success = true;
            // A payload tagged with any other data type is rejected with false, and ID is left
            // untouched.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_21)
            {
                try 
                {
                    UInt32 offset = 0;
                    // The offset increment after the semicolon is its own statement and runs
                    // whether or not isCopy is set. When isCopy is true, nothing is read and the
                    // method still returns true for a matching tag. A null Payload, or fewer than
                    // 4 bytes, makes ToUInt32 throw, which the catch turns into false. A value
                    // that is read goes through the setter, so it is clamped and raises
                    // PropertyChanged.
                    if (!isCopy) ID = BitConverter.ToUInt32(payload.Payload, (int)offset);offset += 4;
                }
                catch
                {
                    // A read failure leaves the previous ID in place, because the setter is never
                    // reached.
                    success = false;
                }
            }
            else
            {
                // Reached only when the type tag differs; the payload bytes are not inspected.
                success = false;
            }
            return success;
        }

        public virtual void GetEPAConfigString(ref string configString)
        {
            // Builds the "block,ID," prefix with a trailing comma. For example, block number 3 and
            // ID 42 give "3,42,".
            string configBeginning = String.Format("{0},{1},", Constants.MicrophoneFILTER_21_BlockNumber,ID);
            // Hands the prefix to the overload below. Its body is empty in this class, so
            // configString comes back as passed unless a derived class overrides it.
            GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void  GetEPAConfigString(string configBeginning, ref string configString)
        {
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Overwrites configString completely. Unlike the prefix above, there is no trailing
            // comma, e.g. "3,42".
            configString = String.Format("{0},{1}", Constants.MicrophoneFILTER_21_BlockNumber, ID);
        }

        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // ID_MaxParameterSize is 0 here, so payloadLength is always set to "0".
            uint maxSize = ID_MaxParameterSize;
            payloadLength = string.Format("{0}", maxSize);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
        }

        public virtual void SetEPACommandPayload(string payload)
        {
        }

        protected bool IsValidID(uint id)
        {
            bool valid = true;
            // ID_Min is 0 for an unsigned value, so only the upper test can fail. For example,
            // 4294967041 returns false, while 100 passes the range test and then (100 - 0) % 1 ==
            // 0, so it returns true.
            if ((id < ID_Min) || (id > ID_Max))
                valid = false;
            else if (((id - ID_Min) % ID_Increment != 0) && (id != ID_Max))
                valid = false;
            return valid;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(String name)
        {
            // With no handler attached, nothing is raised. Otherwise each attached handler
            // receives this instance and the property name.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// This is an aggregate block to combine related connectors together
    /// </summary>
    public class CMicrophoneFILTER_22 : IMicrophoneFILTER_22, INotifyPropertyChanged
    {
        /// <summary>
        /// This is an aggregate block to combine related connectors together
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SMicrophoneFILTER_22
        {
            /// <summary>
            /// The only stored state of CMicrophoneFILTER_22: one 4-byte uint, written solely by
            /// the ID setter below.
            /// </summary>
            public uint ID; // 0x00000000
        }

        /// <summary>
        /// This is an aggregate block to combine related connectors together
        /// </summary>
        private SMicrophoneFILTER_22 _MicrophoneFILTER_22;        

        // Constructors
        public CMicrophoneFILTER_22()
        {
            // Sets the default through the setter, so a new instance starts at ID 0 with the usual
            // validation applied.
            SetDefaultValues();
        }

        /// <summary>
        /// The defaults are set by this() before the source's ID replaces them. A null source
        /// throws when its ID is read.
        /// </summary>
        public CMicrophoneFILTER_22(CMicrophoneFILTER_22 microphonefilter_22) : this()
        {
            SetValues(microphonefilter_22);
        }

        // Destructor
        ~CMicrophoneFILTER_22()
        {
        }

        // Properties
        public UInt32 ID // 0x00000000
        {
            get { return _MicrophoneFILTER_22.ID; }
            set
            {
                UInt32 temp = value;
                // Out-of-range input is clamped rather than refused. Any value above 4294967040 is
                // stored as 4294967040.
                if (temp > ID_Max) temp = ID_Max;
                if (temp < ID_Min) temp = ID_Min;
                if (IsValidID(temp))
                {
                    _MicrophoneFILTER_22.ID = temp;
                    // Raised on each accepted write, including writes made by SetPayloadData and
                    // SetValues.
                    OnPropertyChanged("ID");
                }
            }
        }

        public static UInt32 ID_Max { get { return 4294967040U; } }
        public static UInt32 ID_Min { get { return 0U; } }
        public static UInt32 ID_Default { get { return 0U; } }
        public static UInt32 ID_Increment { get { return 1U; } }

        public static Byte ID_Precision { get { return 1; } }

        public static Boolean ID_ReadOnly { get { return false; } }
        public static UInt32 ID_ArrayCount { get { return 0U; } }
        public static String ID_Description { get { return ""; } }

        public static UInt32 ID_ParameterNumber { get { return 0U; } }

        public static UInt32 ID_MaxParameterSize { get { return 0U; } }          

        public static UInt32 ID_PropertyID { get { return 0x0000011EU; } }

        // Functions
        public virtual void SetDefaultValues()
        {
            ID = 0U; // Signed values MUST have ID assigned or IsValidID() will initially fail
        }

        public void SetValues(CMicrophoneFILTER_22 microphonefilter_22)
        {
            // Goes through the setter, so the copied value is clamped again and the event fires on
            // this instance.
            this.ID = microphonefilter_22.ID;
        }

        public override bool Equals(object other)
        {
            if (!(other is CMicrophoneFILTER_22))
                return false;
            CMicrophoneFILTER_22 theOther = (CMicrophoneFILTER_22)other;
            // Compares only the ID fields. Null and unrelated types fail the is test above and
            // return false.
            return (this._MicrophoneFILTER_22.ID == theOther._MicrophoneFILTER_22.ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return IsValidID(_MicrophoneFILTER_22.ID);
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            // Tags the payload with the MicrophoneFILTER_22 data type. SetPayloadData in this
            // class accepts only payloads carrying that same tag.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_22, 2);
            try
            {
                UInt32 offset = 0;
                UInt32 size = 4;
                // Exactly 4 bytes, the size of the single uint that SetPayloadData reads back.
                payload.Payload = new Byte[size];
                BitConverter.GetBytes(_MicrophoneFILTER_22.ID).CopyTo(payload.Payload, offset);
                offset += 4;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                success = false;
            }
            return success;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false)
        {
            bool success = true;
            // Payloads built by other classes in this file carry other tags and are refused here
            // with false.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_22)
            {
                try 
                {
                    UInt32 offset = 0;
                    // Reads the first 4 bytes only when isCopy is false. A short or null Payload
                    // throws, and the catch turns that into false.
                    if (!isCopy) ID = BitConverter.ToUInt32(payload.Payload, (int)offset);offset += 4;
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

        public virtual void GetEPAConfigString(ref string configString)
        {
            // Produces "block,ID," using MicrophoneFILTER_22_BlockNumber, then passes it on to the
            // overload.
            string configBeginning = String.Format("{0},{1},", Constants.MicrophoneFILTER_22_BlockNumber,ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void  GetEPAConfigString(string configBeginning, ref string configString)
        {
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Same digits as the prefix above but without the trailing comma, replacing whatever
            // configString held.
            configString = String.Format("{0},{1}", Constants.MicrophoneFILTER_22_BlockNumber, ID);
        }

        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            uint maxSize = ID_MaxParameterSize;
            payloadLength = string.Format("{0}", maxSize);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
        }

        public virtual void SetEPACommandPayload(string payload)
        {
        }

        protected bool IsValidID(uint id)
        {
            bool valid = true;
            // Only values above 4294967040 fail here, because no uint is below ID_Min = 0.
            if ((id < ID_Min) || (id > ID_Max))
                valid = false;
            else if (((id - ID_Min) % ID_Increment != 0) && (id != ID_Max))
                valid = false;
            return valid;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// This is an aggregate block to combine related connectors together
    /// </summary>
    public class CMicrophoneFILTER_23 : IMicrophoneFILTER_23, INotifyPropertyChanged
    {
        /// <summary>
        /// This is an aggregate block to combine related connectors together
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SMicrophoneFILTER_23
        {
            /// <summary>
            /// The only stored state of CMicrophoneFILTER_23: a single 4-byte uint in a packed
            /// sequential struct.
            /// </summary>
            public uint ID; // 0x00000000
        }

        /// <summary>
        /// This is an aggregate block to combine related connectors together
        /// </summary>
        private SMicrophoneFILTER_23 _MicrophoneFILTER_23;        

        // Constructors
        public CMicrophoneFILTER_23()
        {
            // Default initialisation uses the setter, so it is validated exactly like any later
            // assignment.
            SetDefaultValues();
        }

        /// <summary>
        /// Copying starts from defaults through this(), then applies the source's ID through the
        /// setter.
        /// </summary>
        public CMicrophoneFILTER_23(CMicrophoneFILTER_23 microphonefilter_23) : this()
        {
            SetValues(microphonefilter_23);
        }

        // Destructor
        ~CMicrophoneFILTER_23()
        {
        }

        // Properties
        public UInt32 ID // 0x00000000
        {
            get { return _MicrophoneFILTER_23.ID; }
            set
            {
                UInt32 temp = value;
                // Clamping step. For example, an input of 4294967100 is stored as 4294967040.
                if (temp > ID_Max) temp = ID_Max;
                if (temp < ID_Min) temp = ID_Min;
                if (IsValidID(temp))
                {
                    _MicrophoneFILTER_23.ID = temp;
                    // Notifies listeners after the struct field is updated, so handlers reading ID
                    // see the new value.
                    OnPropertyChanged("ID");
                }
            }
        }

        public static UInt32 ID_Max { get { return 4294967040U; } }
        public static UInt32 ID_Min { get { return 0U; } }
        public static UInt32 ID_Default { get { return 0U; } }
        public static UInt32 ID_Increment { get { return 1U; } }

        public static Byte ID_Precision { get { return 1; } }

        public static Boolean ID_ReadOnly { get { return false; } }
        public static UInt32 ID_ArrayCount { get { return 0U; } }
        public static String ID_Description { get { return ""; } }

        public static UInt32 ID_ParameterNumber { get { return 0U; } }

        public static UInt32 ID_MaxParameterSize { get { return 0U; } }          

        public static UInt32 ID_PropertyID { get { return 0x0000011EU; } }

        // Functions
        public virtual void SetDefaultValues()
        {
            ID = 0U; // Signed values MUST have ID assigned or IsValidID() will initially fail
        }

        public void SetValues(CMicrophoneFILTER_23 microphonefilter_23)
        {
            // Reads the source's public ID and writes it through this instance's setter,
            // re-applying the bounds.
            this.ID = microphonefilter_23.ID;
        }

        public override bool Equals(object other)
        {
            if (!(other is CMicrophoneFILTER_23))
                return false;
            CMicrophoneFILTER_23 theOther = (CMicrophoneFILTER_23)other;
            // Value equality on ID alone; two instances with ID 0, the default, compare equal.
            return (this._MicrophoneFILTER_23.ID == theOther._MicrophoneFILTER_23.ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return IsValidID(_MicrophoneFILTER_23.ID);
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            // Tags the payload as MicrophoneFILTER_23. An exception from this call is not caught
            // by the try below.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_23, 2);
            try
            {
                UInt32 offset = 0;
                UInt32 size = 4;
                payload.Payload = new Byte[size];
                // Writes the ID in the machine's byte order at offset 0, filling the whole 4-byte
                // buffer.
                BitConverter.GetBytes(_MicrophoneFILTER_23.ID).CopyTo(payload.Payload, offset);
                offset += 4;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                success = false;
            }
            return success;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false)
        {
            bool success = true;
            // Only MicrophoneFILTER_23 payloads are decoded; any other tag returns false without
            // touching ID.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_23)
            {
                try 
                {
                    UInt32 offset = 0;
                    // With isCopy true the read is skipped, but the method still reports success
                    // for a matching tag.
                    if (!isCopy) ID = BitConverter.ToUInt32(payload.Payload, (int)offset);offset += 4;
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

        public virtual void GetEPAConfigString(ref string configString)
        {
            // Prefix is led by MicrophoneFILTER_23_BlockNumber and ends with a comma, ready for
            // more fields to be appended.
            string configBeginning = String.Format("{0},{1},", Constants.MicrophoneFILTER_23_BlockNumber,ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void  GetEPAConfigString(string configBeginning, ref string configString)
        {
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Group form: block number and ID only, separated by a single comma, with no trailing
            // comma.
            configString = String.Format("{0},{1}", Constants.MicrophoneFILTER_23_BlockNumber, ID);
        }

        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            uint maxSize = ID_MaxParameterSize;
            payloadLength = string.Format("{0}", maxSize);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
        }

        public virtual void SetEPACommandPayload(string payload)
        {
        }

        protected bool IsValidID(uint id)
        {
            bool valid = true;
            // Range and step test. With step 1 any value in range passes; for example, 5 gives (5
            // - 0) % 1 == 0.
            if ((id < ID_Min) || (id > ID_Max))
                valid = false;
            else if (((id - ID_Min) % ID_Increment != 0) && (id != ID_Max))
                valid = false;
            return valid;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// This is an aggregate block to combine related connectors together
    /// </summary>
    public class CMicrophoneFILTER_24 : IMicrophoneFILTER_24, INotifyPropertyChanged
    {
        /// <summary>
        /// This is an aggregate block to combine related connectors together
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SMicrophoneFILTER_24
        {
            /// <summary>
            /// The only stored state of CMicrophoneFILTER_24, and the only field the packing
            /// methods read or write.
            /// </summary>
            public uint ID; // 0x00000000
        }

        /// <summary>
        /// This is an aggregate block to combine related connectors together
        /// </summary>
        private SMicrophoneFILTER_24 _MicrophoneFILTER_24;        

        // Constructors
        public CMicrophoneFILTER_24()
        {
            // Starts every instance, including copies, at the default ID through the validating
            // setter.
            SetDefaultValues();
        }

        /// <summary>
        /// Runs the default constructor first, then replaces the default with the source's ID.
        /// </summary>
        public CMicrophoneFILTER_24(CMicrophoneFILTER_24 microphonefilter_24) : this()
        {
            SetValues(microphonefilter_24);
        }

        // Destructor
        ~CMicrophoneFILTER_24()
        {
        }

        // Properties
        public UInt32 ID // 0x00000000
        {
            get { return _MicrophoneFILTER_24.ID; }
            set
            {
                UInt32 temp = value;
                // Values above ID_Max are pulled down to ID_Max instead of being rejected.
                if (temp > ID_Max) temp = ID_Max;
                if (temp < ID_Min) temp = ID_Min;
                if (IsValidID(temp))
                {
                    _MicrophoneFILTER_24.ID = temp;
                    // Fires for every accepted write, even one that repeats the current value.
                    OnPropertyChanged("ID");
                }
            }
        }

        public static UInt32 ID_Max { get { return 4294967040U; } }
        public static UInt32 ID_Min { get { return 0U; } }
        public static UInt32 ID_Default { get { return 0U; } }
        public static UInt32 ID_Increment { get { return 1U; } }

        public static Byte ID_Precision { get { return 1; } }

        public static Boolean ID_ReadOnly { get { return false; } }
        public static UInt32 ID_ArrayCount { get { return 0U; } }
        public static String ID_Description { get { return ""; } }

        public static UInt32 ID_ParameterNumber { get { return 0U; } }

        public static UInt32 ID_MaxParameterSize { get { return 0U; } }          

        public static UInt32 ID_PropertyID { get { return 0x0000011EU; } }

        // Functions
        public virtual void SetDefaultValues()
        {
            ID = 0U; // Signed values MUST have ID assigned or IsValidID() will initially fail
        }

        public void SetValues(CMicrophoneFILTER_24 microphonefilter_24)
        {
            // Uses the property on both sides, so the source is read through its getter and this
            // instance is written through its setter.
            this.ID = microphonefilter_24.ID;
        }

        public override bool Equals(object other)
        {
            if (!(other is CMicrophoneFILTER_24))
                return false;
            CMicrophoneFILTER_24 theOther = (CMicrophoneFILTER_24)other;
            // Compares backing fields directly. Equal IDs mean equal objects, regardless of any
            // event subscribers.
            return (this._MicrophoneFILTER_24.ID == theOther._MicrophoneFILTER_24.ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return IsValidID(_MicrophoneFILTER_24.ID);
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            // Tags the payload as MicrophoneFILTER_24 for matching by SetPayloadData.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_24, 2);
            try
            {
                UInt32 offset = 0;
                UInt32 size = 4;
                payload.Payload = new Byte[size];
                // BitConverter produces exactly 4 bytes for a uint, filling the buffer from offset
                // 0.
                BitConverter.GetBytes(_MicrophoneFILTER_24.ID).CopyTo(payload.Payload, offset);
                offset += 4;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                success = false;
            }
            return success;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false)
        {
            bool success = true;
            // Guards decoding on the MicrophoneFILTER_24 tag; a mismatch returns false at once.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_24)
            {
                try 
                {
                    UInt32 offset = 0;
                    // The decoded value passes through the setter, so it is clamped and
                    // PropertyChanged is raised. Read errors are caught and return false.
                    if (!isCopy) ID = BitConverter.ToUInt32(payload.Payload, (int)offset);offset += 4;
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

        public virtual void GetEPAConfigString(ref string configString)
        {
            // Builds the "block,ID," prefix from MicrophoneFILTER_24_BlockNumber for the overload
            // to extend.
            string configBeginning = String.Format("{0},{1},", Constants.MicrophoneFILTER_24_BlockNumber,ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void  GetEPAConfigString(string configBeginning, ref string configString)
        {
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Replaces configString with "block,ID" for this class's block number.
            configString = String.Format("{0},{1}", Constants.MicrophoneFILTER_24_BlockNumber, ID);
        }

        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            uint maxSize = ID_MaxParameterSize;
            payloadLength = string.Format("{0}", maxSize);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
        }

        public virtual void SetEPACommandPayload(string payload)
        {
        }

        protected bool IsValidID(uint id)
        {
            bool valid = true;
            // Rejects only values above 4294967040; the lower test cannot be true for a uint with
            // ID_Min at 0.
            if ((id < ID_Min) || (id > ID_Max))
                valid = false;
            else if (((id - ID_Min) % ID_Increment != 0) && (id != ID_Max))
                valid = false;
            return valid;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// This is an aggregate block to combine related connectors together
    /// </summary>
    public class CMicrophoneFILTER_25 : IMicrophoneFILTER_25, INotifyPropertyChanged
    {
        /// <summary>
        /// This is an aggregate block to combine related connectors together
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SMicrophoneFILTER_25
        {
            /// <summary>
            /// The only stored state of CMicrophoneFILTER_25; one uint held in a 4-byte packed
            /// struct.
            /// </summary>
            public uint ID; // 0x00000000
        }

        /// <summary>
        /// This is an aggregate block to combine related connectors together
        /// </summary>
        private SMicrophoneFILTER_25 _MicrophoneFILTER_25;        

        // Constructors
        public CMicrophoneFILTER_25()
        {
            // Initialises ID through SetDefaultValues, so the setter's rules apply from the first
            // write.
            SetDefaultValues();
        }

        /// <summary>
        /// Any ID the source holds replaces the default set by this(). A null source throws
        /// NullReferenceException.
        /// </summary>
        public CMicrophoneFILTER_25(CMicrophoneFILTER_25 microphonefilter_25) : this()
        {
            SetValues(microphonefilter_25);
        }

        // Destructor
        ~CMicrophoneFILTER_25()
        {
        }

        // Properties
        public UInt32 ID // 0x00000000
        {
            get { return _MicrophoneFILTER_25.ID; }
            set
            {
                UInt32 temp = value;
                // Upper clamp. For example, 4294967295 becomes 4294967040 before validation.
                if (temp > ID_Max) temp = ID_Max;
                if (temp < ID_Min) temp = ID_Min;
                if (IsValidID(temp))
                {
                    _MicrophoneFILTER_25.ID = temp;
                    // Handlers are invoked synchronously here, after the new value has been
                    // stored.
                    OnPropertyChanged("ID");
                }
            }
        }

        public static UInt32 ID_Max { get { return 4294967040U; } }
        public static UInt32 ID_Min { get { return 0U; } }
        public static UInt32 ID_Default { get { return 0U; } }
        public static UInt32 ID_Increment { get { return 1U; } }

        public static Byte ID_Precision { get { return 1; } }

        public static Boolean ID_ReadOnly { get { return false; } }
        public static UInt32 ID_ArrayCount { get { return 0U; } }
        public static String ID_Description { get { return ""; } }

        public static UInt32 ID_ParameterNumber { get { return 0U; } }

        public static UInt32 ID_MaxParameterSize { get { return 0U; } }          

        public static UInt32 ID_PropertyID { get { return 0x0000011EU; } }

        // Functions
        public virtual void SetDefaultValues()
        {
            ID = 0U; // Signed values MUST have ID assigned or IsValidID() will initially fail
        }

        public void SetValues(CMicrophoneFILTER_25 microphonefilter_25)
        {
            // Re-validates the copied ID through this instance's setter.
            this.ID = microphonefilter_25.ID;
        }

        public override bool Equals(object other)
        {
            if (!(other is CMicrophoneFILTER_25))
                return false;
            CMicrophoneFILTER_25 theOther = (CMicrophoneFILTER_25)other;
            // Equality rests only on the ID field; the class's other members hold no state.
            return (this._MicrophoneFILTER_25.ID == theOther._MicrophoneFILTER_25.ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return IsValidID(_MicrophoneFILTER_25.ID);
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            // Uses the MicrophoneFILTER_25 type tag, so only this class's SetPayloadData will
            // accept the result.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_25, 2);
            try
            {
                UInt32 offset = 0;
                UInt32 size = 4;
                payload.Payload = new Byte[size];
                // Copies the 4 ID bytes into the freshly sized buffer at offset 0.
                BitConverter.GetBytes(_MicrophoneFILTER_25.ID).CopyTo(payload.Payload, offset);
                offset += 4;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                success = false;
            }
            return success;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false)
        {
            bool success = true;
            // A payload carrying another tag is refused with false and leaves ID unchanged.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_25)
            {
                try 
                {
                    UInt32 offset = 0;
                    // Decodes 4 bytes at offset 0 unless isCopy is set. A short buffer throws, and
                    // the catch reports false.
                    if (!isCopy) ID = BitConverter.ToUInt32(payload.Payload, (int)offset);offset += 4;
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

        public virtual void GetEPAConfigString(ref string configString)
        {
            // Prefix "block,ID," uses MicrophoneFILTER_25_BlockNumber; the empty overload below
            // leaves configString unchanged.
            string configBeginning = String.Format("{0},{1},", Constants.MicrophoneFILTER_25_BlockNumber,ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void  GetEPAConfigString(string configBeginning, ref string configString)
        {
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Two-field group string with no trailing comma, replacing any prior content.
            configString = String.Format("{0},{1}", Constants.MicrophoneFILTER_25_BlockNumber, ID);
        }

        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            uint maxSize = ID_MaxParameterSize;
            payloadLength = string.Format("{0}", maxSize);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
        }

        public virtual void SetEPACommandPayload(string payload)
        {
        }

        protected bool IsValidID(uint id)
        {
            bool valid = true;
            // Passes every uint from 0 to 4294967040, since the step test with increment 1 never
            // fails.
            if ((id < ID_Min) || (id > ID_Max))
                valid = false;
            else if (((id - ID_Min) % ID_Increment != 0) && (id != ID_Max))
                valid = false;
            return valid;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// This is an aggregate block to combine related connectors together
    /// </summary>
    public class CMicrophoneFILTER_26 : IMicrophoneFILTER_26, INotifyPropertyChanged
    {
        /// <summary>
        /// This is an aggregate block to combine related connectors together
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SMicrophoneFILTER_26
        {
            /// <summary>
            /// The only stored state of CMicrophoneFILTER_26: one uint that the packing methods
            /// turn into exactly 4 payload bytes.
            /// </summary>
            public uint ID; // 0x00000000
        }

        /// <summary>
        /// This is an aggregate block to combine related connectors together
        /// </summary>
        private SMicrophoneFILTER_26 _MicrophoneFILTER_26;        

        // Constructors
        public CMicrophoneFILTER_26()
        {
            // Routes the default through the setter, so even the initial ID is clamped and
            // validated.
            SetDefaultValues();
        }

        /// <summary>
        /// this() sets defaults first; the source's ID is then applied through the setter.
        /// </summary>
        public CMicrophoneFILTER_26(CMicrophoneFILTER_26 microphonefilter_26) : this()
        {
            SetValues(microphonefilter_26);
        }

        // Destructor
        ~CMicrophoneFILTER_26()
        {
        }

        // Properties
        public UInt32 ID // 0x00000000
        {
            get { return _MicrophoneFILTER_26.ID; }
            set
            {
                UInt32 temp = value;
                // Clamps oversized input; for example, 4294967295 is stored as 4294967040.
                if (temp > ID_Max) temp = ID_Max;
                if (temp < ID_Min) temp = ID_Min;
                if (IsValidID(temp))
                {
                    _MicrophoneFILTER_26.ID = temp;
                    // Raised after the store on every accepted assignment, whether or not the
                    // value changed.
                    OnPropertyChanged("ID");
                }
            }
        }

        public static UInt32 ID_Max { get { return 4294967040U; } }
        public static UInt32 ID_Min { get { return 0U; } }
        public static UInt32 ID_Default { get { return 0U; } }
        public static UInt32 ID_Increment { get { return 1U; } }

        public static Byte ID_Precision { get { return 1; } }

        public static Boolean ID_ReadOnly { get { return false; } }
        public static UInt32 ID_ArrayCount { get { return 0U; } }
        public static String ID_Description { get { return ""; } }

        public static UInt32 ID_ParameterNumber { get { return 0U; } }

        public static UInt32 ID_MaxParameterSize { get { return 0U; } }          

        public static UInt32 ID_PropertyID { get { return 0x0000011EU; } }

        // Functions
        public virtual void SetDefaultValues()
        {
            ID = 0U; // Signed values MUST have ID assigned or IsValidID() will initially fail
        }

        public void SetValues(CMicrophoneFILTER_26 microphonefilter_26)
        {
            // Copies via the setter, so the bounds are applied again and listeners on this
            // instance are notified.
            this.ID = microphonefilter_26.ID;
        }

        public override bool Equals(object other)
        {
            if (!(other is CMicrophoneFILTER_26))
                return false;
            CMicrophoneFILTER_26 theOther = (CMicrophoneFILTER_26)other;
            // Two instances are equal exactly when their stored IDs match.
            return (this._MicrophoneFILTER_26.ID == theOther._MicrophoneFILTER_26.ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return IsValidID(_MicrophoneFILTER_26.ID);
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            // Tags the payload with MicrophoneFILTER_26. An exception here escapes, because this
            // call is outside the try.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_26, 2);
            try
            {
                UInt32 offset = 0;
                UInt32 size = 4;
                payload.Payload = new Byte[size];
                // Writes the ID as 4 bytes in the machine's byte order, matching the BitConverter
                // read in SetPayloadData.
                BitConverter.GetBytes(_MicrophoneFILTER_26.ID).CopyTo(payload.Payload, offset);
                offset += 4;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                success = false;
            }
            return success;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false)
        {
            bool success = true;
            // Decoding is limited to payloads tagged MicrophoneFILTER_26; others return false at
            // once.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_26)
            {
                try 
                {
                    UInt32 offset = 0;
                    // When isCopy is false, the first 4 bytes become the new ID through the
                    // setter. A short or null Payload is caught and yields false.
                    if (!isCopy) ID = BitConverter.ToUInt32(payload.Payload, (int)offset);offset += 4;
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

        public virtual void GetEPAConfigString(ref string configString)
        {
            // Starts the configuration text with MicrophoneFILTER_26_BlockNumber and the ID,
            // followed by a comma.
            string configBeginning = String.Format("{0},{1},", Constants.MicrophoneFILTER_26_BlockNumber,ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void  GetEPAConfigString(string configBeginning, ref string configString)
        {
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Writes "block,ID" for this class, without the trailing comma used by the prefix
            // above.
            configString = String.Format("{0},{1}", Constants.MicrophoneFILTER_26_BlockNumber, ID);
        }

        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            uint maxSize = ID_MaxParameterSize;
            payloadLength = string.Format("{0}", maxSize);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
        }

        public virtual void SetEPACommandPayload(string payload)
        {
        }

        protected bool IsValidID(uint id)
        {
            bool valid = true;
            // Only values above 4294967040 fail. The step test accepts every in-range value, and
            // ID_Max is exempt from it.
            if ((id < ID_Min) || (id > ID_Max))
                valid = false;
            else if (((id - ID_Min) % ID_Increment != 0) && (id != ID_Max))
                valid = false;
            return valid;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(String name)
        {
            // Skips the call when there are no subscribers; otherwise each handler receives this
            // instance and the property name.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }

} // end namespace BrileNo
