/*
 * Six classes, numbered 11 through 16, each hold one unsigned ID and differ only in the interface
 * they implement, the EDataType code they stamp on packets and the block-number constant they
 * print. The ID setter clamps input to the range published by the static ID_Min and ID_Max
 * properties, checks it with IsValidID, stores it in a packed private struct and raises
 * PropertyChanged. GetPayloadData writes that ID into a four-byte C1Packet payload, and
 * SetPayloadData reads it back through the same setter, so an ID taken from a packet obeys the
 * same clamp. The EPA methods build comma-separated text from the block number and the ID, and
 * several of them are virtual hooks whose bodies are empty here.
 */
namespace BrileNo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Text;


    /// <summary>
    /// Holds the ID for block 11 and converts it to and from a C1Packet payload tagged with
    /// EDataType.OutputLineFILTER_11. It raises PropertyChanged whenever the ID setter stores a
    /// value.
    /// </summary>
    public class COutputLineFILTER_11 : IOutputLineFILTER_11, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing storage for the ID; every write goes through the ID setter, while Equals,
        /// IsValid and GetPayloadData read the struct field directly.
        /// </summary>
        private COutputLineFILTER_11.SOutputLineFILTER_11 _OutputLineFILTER_11;

        /// <summary>
        /// SetDefaultValues is virtual, so an override in a derived class runs here, before that
        /// derived class's own constructor body.
        /// </summary>
        public COutputLineFILTER_11()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Runs the default constructor first, so the ID is 0 before the source's ID is copied in;
        /// a null source throws NullReferenceException inside SetValues.
        /// </summary>
        public COutputLineFILTER_11(COutputLineFILTER_11 outputlinefilter_11)
            : this()
        {
            SetValues(outputlinefilter_11);
        }

        ~COutputLineFILTER_11()
        {
        }

        /// <summary>
        /// Reads return the stored field; writes are clamped and validated before they are stored.
        /// </summary>
        public UInt32 ID
        {
            get
            {
                return _OutputLineFILTER_11.ID;
            }
            set
            {
                UInt32 val = value;
                // Caps the value at ID_Max, so setting 4294967295 stores 4294967040 rather than
                // rejecting it.
                if (val > 4294967040u)
                {
                    val = 4294967040u;
                }
                if (val < 0u)
                {
                    val = 0u;
                }
                // Because the value has already been clamped into range, IsValidID accepts it
                // under the current Min, Max and Increment, and the store below happens.
                if (IsValidID(val))
                {
                    _OutputLineFILTER_11.ID = val;
                    // Raised on every successful store, even when the new value equals the old
                    // one, so listeners can see repeated notifications.
                    this.OnPropertyChanged("ID");
                    return;
                }
            }
        }

        /// <summary>
        /// Must stay equal to the literal used by the setter clamp and by IsValidID; changing one
        /// without the others lets the setter store values that IsValid later rejects.
        /// </summary>
        public static UInt32 ID_Max
        {
            get
            {
                return 4294967040u;
            }
        }

        public static UInt32 ID_Min
        {
            get
            {
                return 0u;
            }
        }

        /// <summary>
        /// Matches the value that SetDefaultValues writes in the constructor.
        /// </summary>
        public static UInt32 ID_Default
        {
            get
            {
                return 0u;
            }
        }

        /// <summary>
        /// IsValidID requires (id - Min) to be a multiple of this step; with a step of 1 every
        /// in-range value passes.
        /// </summary>
        public static UInt32 ID_Increment
        {
            get
            {
                return 1u;
            }
        }

        public static Byte ID_Precision
        {
            get
            {
                return 1;
            }
        }

        public static Boolean ID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static UInt32 ID_ArrayCount
        {
            get
            {
                return 0u;
            }
        }

        public static String ID_Description
        {
            get
            {
                return "";
            }
        }
        public static UInt32 ID_ParameterNumber
        {
            get
            {
                return 0u;
            }
        }
        /// <summary>
        /// GetEPAPayloadLength prints this value, so the text it returns is "0".
        /// </summary>
        public static UInt32 ID_MaxParameterSize
        {
            get
            {
                return 0u;
            }
        }
        /// <summary>
        /// Every one of the six classes returns 286 here.
        /// </summary>
        public static UInt32 ID_PropertyID
        {
            get
            {
                return 286u;
            }
        }

        /// <summary>
        /// Goes through the ID setter, so resetting also raises PropertyChanged for any listener
        /// already attached.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            this.ID = 0u;
        }

        /// <summary>
        /// Copies only through the setter, so the source ID is clamped and validated again and this
        /// instance raises its own PropertyChanged.
        /// </summary>
        public void SetValues(COutputLineFILTER_11 outputlinefilter_11)
        {
            this.ID = outputlinefilter_11.ID;
        }

        /// <summary>
        /// Two objects are equal when the other is a COutputLineFILTER_11, or a class derived from
        /// it, holding the same ID; null and other types give false.
        /// </summary>
        public override Boolean Equals(System.Object other)
        {
            return other is COutputLineFILTER_11 && this._OutputLineFILTER_11.ID == ((COutputLineFILTER_11)other)._OutputLineFILTER_11.ID;
        }

        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Checks the stored field rather than a new value, so it reports whether the current ID
        /// still lies within the published range.
        /// </summary>
        public virtual Boolean IsValid()
        {
            return this.IsValidID(this._OutputLineFILTER_11.ID);
        }

        /// <summary>
        /// Returns true with a four-byte payload holding the ID, or false if building the byte
        /// array or computing the length throws.
        /// </summary>
        public virtual Boolean GetPayloadData(out C1Packet.SPayload payload)
        {
            Boolean result = true;
            // Called before the try block, so an exception thrown here reaches the caller instead
            // of turning into a false result; the 2 is passed through unchanged.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineFILTER_11, 2);
            try
            {
                UInt32 num = 0u;
                UInt32 num2 = 4u;
                // The buffer is exactly four bytes, the size of the single UInt32 field.
                payload.Payload = new Byte[num2];
                // BitConverter writes in the machine's byte order, so on a little-endian host an
                // ID of 5 becomes the bytes 05 00 00 00 at offset 0.
                BitConverter.GetBytes(this._OutputLineFILTER_11.ID).CopyTo(payload.Payload, (long)((ulong)num));
                num += 4u;
                // Runs after the bytes are in place, so the length it computes covers the filled
                // buffer.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns false when the header type does not match or when reading fails; with isCopy
        /// set, a matching header returns true and the ID is left unchanged.
        /// </summary>
        public virtual Boolean SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false)
        {
            Boolean result = true;
            // A payload of another data type is rejected before any byte is read, so the ID stays
            // as it was.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_11)
            {
                try
                {
                    UInt32 num = 0u;
                    if (!isCopy)
                    {
                        // Reads four bytes at offset 0 through the setter, so the value is
                        // clamped; a payload shorter than four bytes, or a null array, throws and
                        // is caught below.
                        this.ID = BitConverter.ToUInt32(payload.Payload, (Int32)num);
                    }
                    num += 4u;
                }
                catch
                {
                    // A failed read leaves the previous ID in place, because the setter is reached
                    // only after a successful conversion.
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Builds a "block,ID," prefix with a trailing comma and hands it to the overload below,
        /// which is empty here, so configString comes back unchanged unless a derived class
        /// overrides that overload.
        /// </summary>
        public virtual void GetEPAConfigString(ref String configString)
        {
            String configBeginning = String.Format("{0},{1},", Constants.OutputLineFILTER_11_BlockNumber, this.ID);
            this.GetEPAConfigString(configBeginning, ref configString);
        }

        /// <summary>
        /// Virtual hook that receives the prefix; a derived class can override it to append its own
        /// parameters.
        /// </summary>
        public virtual void GetEPAConfigString(String configBeginning, ref String configString)
        {
        }

        public virtual void GetEPAGroupConfigString(ref String configString)
        {
            // Unlike the prefix above, this string has no trailing comma: with ID 7 it is the
            // block number, a comma, then 7.
            configString = String.Format("{0},{1}", Constants.OutputLineFILTER_11_BlockNumber, this.ID);
        }

        public virtual void GetEPAMacroString(String prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref String macrostring)
        {
            String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }

        public virtual void GetEPAPayloadLength(ref String payloadLength)
        {
            UInt32 iD_MaxParameterSize = COutputLineFILTER_11.ID_MaxParameterSize;
            // Always yields "0", because ID_MaxParameterSize is 0.
            payloadLength = String.Format("{0}", iD_MaxParameterSize);
        }

        public virtual void GetEPACommandPayload(ref String payload)
        {
        }

        public virtual void SetEPACommandPayload(String payload)
        {
        }

        /// <summary>
        /// A value passes when it lies between Min and Max and its distance from Min is a whole
        /// number of Increment steps, with Max exempt from the step test.
        /// </summary>
        protected Boolean IsValidID(UInt32 id)
        {
            Boolean result = true;
            // 4294967041 fails here, while 4294967040 passes as the upper limit.
            if (id < 0u || id > 4294967040u)
            {
                result = false;
            }
            else if ((id - 0u) % 1u != 0u && id != 4294967040u)
            {
                result = false;
            }
            return result;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Checks for subscribers first, because invoking an event with no handlers would throw
        /// NullReferenceException.
        /// </summary>
        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Sequential layout with Pack = 1 keeps the struct at exactly the four bytes of its one
        /// field, the same size as the payload buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SOutputLineFILTER_11
        {
            public UInt32 ID;
        }
    }
}
namespace BrileNo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Text;


    /// <summary>
    /// Same shape as the block 11 class, but its payloads are tagged with
    /// EDataType.OutputLineFILTER_12 and its EPA strings use OutputLineFILTER_12_BlockNumber.
    /// </summary>
    public class COutputLineFILTER_12 : IOutputLineFILTER_12, INotifyPropertyChanged
    {
        private COutputLineFILTER_12.SOutputLineFILTER_12 _OutputLineFILTER_12;

        /// <summary>
        /// ID starts at 0 through SetDefaultValues, which raises PropertyChanged before anyone can
        /// have subscribed.
        /// </summary>
        public COutputLineFILTER_12()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Copies the ID from another instance after the default value is set; the source must not
        /// be null.
        /// </summary>
        public COutputLineFILTER_12(COutputLineFILTER_12 outputlinefilter_12)
            : this()
        {
            SetValues(outputlinefilter_12);
        }

        ~COutputLineFILTER_12()
        {
        }

        public UInt32 ID
        {
            get
            {
                return _OutputLineFILTER_12.ID;
            }
            set
            {
                UInt32 val = value;
                // Values above 4294967040 are replaced by that limit instead of being refused.
                if (val > 4294967040u)
                {
                    val = 4294967040u;
                }
                if (val < 0u)
                {
                    val = 0u;
                }
                if (IsValidID(val))
                {
                    _OutputLineFILTER_12.ID = val;
                    // Listeners are told about every stored value, including one that repeats the
                    // current ID.
                    this.OnPropertyChanged("ID");
                    return;
                }
            }
        }

        public static UInt32 ID_Max
        {
            get
            {
                return 4294967040u;
            }
        }

        public static UInt32 ID_Min
        {
            get
            {
                return 0u;
            }
        }

        /// <summary>
        /// Kept in step with SetDefaultValues, which writes 0.
        /// </summary>
        public static UInt32 ID_Default
        {
            get
            {
                return 0u;
            }
        }

        public static UInt32 ID_Increment
        {
            get
            {
                return 1u;
            }
        }

        public static Byte ID_Precision
        {
            get
            {
                return 1;
            }
        }

        public static Boolean ID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static UInt32 ID_ArrayCount
        {
            get
            {
                return 0u;
            }
        }

        public static String ID_Description
        {
            get
            {
                return "";
            }
        }
        public static UInt32 ID_ParameterNumber
        {
            get
            {
                return 0u;
            }
        }
        public static UInt32 ID_MaxParameterSize
        {
            get
            {
                return 0u;
            }
        }
        /// <summary>
        /// Shares the value 286 with the other five classes.
        /// </summary>
        public static UInt32 ID_PropertyID
        {
            get
            {
                return 286u;
            }
        }

        public virtual void SetDefaultValues()
        {
            this.ID = 0u;
        }

        public void SetValues(COutputLineFILTER_12 outputlinefilter_12)
        {
            this.ID = outputlinefilter_12.ID;
        }

        /// <summary>
        /// Equality looks at the stored ID only, and an instance of a derived class can compare
        /// equal to a base instance.
        /// </summary>
        public override Boolean Equals(System.Object other)
        {
            return other is COutputLineFILTER_12 && this._OutputLineFILTER_12.ID == ((COutputLineFILTER_12)other)._OutputLineFILTER_12.ID;
        }

        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual Boolean IsValid()
        {
            return this.IsValidID(this._OutputLineFILTER_12.ID);
        }

        /// <summary>
        /// Produces a payload of type OutputLineFILTER_12 whose four bytes are the ID in machine
        /// byte order; returns false only if a step inside the try throws.
        /// </summary>
        public virtual Boolean GetPayloadData(out C1Packet.SPayload payload)
        {
            Boolean result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineFILTER_12, 2);
            try
            {
                UInt32 num = 0u;
                UInt32 num2 = 4u;
                // Four bytes, one UInt32; nothing else is written to the payload.
                payload.Payload = new Byte[num2];
                BitConverter.GetBytes(this._OutputLineFILTER_12.ID).CopyTo(payload.Payload, (long)((ulong)num));
                num += 4u;
                // The length is computed after the ID bytes are copied in, so it reflects the
                // filled buffer.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Accepts only a payload whose header type is OutputLineFILTER_12; any other type returns
        /// false at once.
        /// </summary>
        public virtual Boolean SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false)
        {
            Boolean result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_12)
            {
                try
                {
                    UInt32 num = 0u;
                    // When isCopy is true the read is skipped but the method still reports
                    // success.
                    if (!isCopy)
                    {
                        // The read passes through the setter, so an oversized value is clamped and
                        // PropertyChanged fires.
                        this.ID = BitConverter.ToUInt32(payload.Payload, (Int32)num);
                    }
                    num += 4u;
                }
                catch
                {
                    // Too short or null payload bytes land here, and the ID keeps its old value.
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        public virtual void GetEPAConfigString(ref String configString)
        {
            // Prefix is "block,ID," and is passed to the empty overload, so by default the
            // caller's string is not modified.
            String configBeginning = String.Format("{0},{1},", Constants.OutputLineFILTER_12_BlockNumber, this.ID);
            this.GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void GetEPAConfigString(String configBeginning, ref String configString)
        {
        }

        public virtual void GetEPAGroupConfigString(ref String configString)
        {
            // Writes "block,ID" with no trailing comma, replacing whatever configString held.
            configString = String.Format("{0},{1}", Constants.OutputLineFILTER_12_BlockNumber, this.ID);
        }

        public virtual void GetEPAMacroString(String prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref String macrostring)
        {
            String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }

        public virtual void GetEPAPayloadLength(ref String payloadLength)
        {
            UInt32 iD_MaxParameterSize = COutputLineFILTER_12.ID_MaxParameterSize;
            // ID_MaxParameterSize is 0, so payloadLength becomes "0".
            payloadLength = String.Format("{0}", iD_MaxParameterSize);
        }

        public virtual void GetEPACommandPayload(ref String payload)
        {
        }

        public virtual void SetEPACommandPayload(String payload)
        {
        }

        /// <summary>
        /// Range test against 0 and 4294967040, then a step test with increment 1 that any in-range
        /// integer passes.
        /// </summary>
        protected Boolean IsValidID(UInt32 id)
        {
            Boolean result = true;
            if (id < 0u || id > 4294967040u)
            {
                result = false;
            }
            else if ((id - 0u) % 1u != 0u && id != 4294967040u)
            {
                result = false;
            }
            return result;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Handlers run synchronously on the caller's thread, with "ID" as the property name.
        /// </summary>
        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// One-byte packing leaves no padding, so the struct occupies four bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SOutputLineFILTER_12
        {
            public UInt32 ID;
        }
    }
}
namespace BrileNo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Text;


    /// <summary>
    /// Same behaviour as the block 11 class, with EDataType.OutputLineFILTER_13 on packets and
    /// OutputLineFILTER_13_BlockNumber in EPA strings.
    /// </summary>
    public class COutputLineFILTER_13 : IOutputLineFILTER_13, INotifyPropertyChanged
    {
        private COutputLineFILTER_13.SOutputLineFILTER_13 _OutputLineFILTER_13;

        public COutputLineFILTER_13()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// The copy runs after the default constructor, so the ID moves from 0 to the source value.
        /// </summary>
        public COutputLineFILTER_13(COutputLineFILTER_13 outputlinefilter_13)
            : this()
        {
            SetValues(outputlinefilter_13);
        }

        ~COutputLineFILTER_13()
        {
        }

        public UInt32 ID
        {
            get
            {
                return _OutputLineFILTER_13.ID;
            }
            set
            {
                UInt32 val = value;
                // A value above the upper limit is clamped before validation, so the setter stores
                // the limit.
                if (val > 4294967040u)
                {
                    val = 4294967040u;
                }
                if (val < 0u)
                {
                    val = 0u;
                }
                // After clamping, this test passes with the current limits, so the store and
                // notification below always run.
                if (IsValidID(val))
                {
                    _OutputLineFILTER_13.ID = val;
                    this.OnPropertyChanged("ID");
                    return;
                }
            }
        }

        /// <summary>
        /// Must match the clamp literal in the setter and the limit in IsValidID.
        /// </summary>
        public static UInt32 ID_Max
        {
            get
            {
                return 4294967040u;
            }
        }

        public static UInt32 ID_Min
        {
            get
            {
                return 0u;
            }
        }

        public static UInt32 ID_Default
        {
            get
            {
                return 0u;
            }
        }

        public static UInt32 ID_Increment
        {
            get
            {
                return 1u;
            }
        }

        public static Byte ID_Precision
        {
            get
            {
                return 1;
            }
        }

        public static Boolean ID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static UInt32 ID_ArrayCount
        {
            get
            {
                return 0u;
            }
        }

        public static String ID_Description
        {
            get
            {
                return "";
            }
        }
        public static UInt32 ID_ParameterNumber
        {
            get
            {
                return 0u;
            }
        }
        public static UInt32 ID_MaxParameterSize
        {
            get
            {
                return 0u;
            }
        }
        /// <summary>
        /// Returns 286, as in the other classes.
        /// </summary>
        public static UInt32 ID_PropertyID
        {
            get
            {
                return 286u;
            }
        }

        public virtual void SetDefaultValues()
        {
            this.ID = 0u;
        }

        /// <summary>
        /// The source value goes through the setter, so it is clamped and PropertyChanged fires on
        /// this instance.
        /// </summary>
        public void SetValues(COutputLineFILTER_13 outputlinefilter_13)
        {
            this.ID = outputlinefilter_13.ID;
        }

        /// <summary>
        /// Compares IDs after a type test; anything that is not a COutputLineFILTER_13 is unequal.
        /// </summary>
        public override Boolean Equals(System.Object other)
        {
            return other is COutputLineFILTER_13 && this._OutputLineFILTER_13.ID == ((COutputLineFILTER_13)other)._OutputLineFILTER_13.ID;
        }

        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual Boolean IsValid()
        {
            return this.IsValidID(this._OutputLineFILTER_13.ID);
        }

        /// <summary>
        /// Serialises the ID into a new four-byte array and lets C1Packet compute the length;
        /// failures inside the try return false.
        /// </summary>
        public virtual Boolean GetPayloadData(out C1Packet.SPayload payload)
        {
            Boolean result = true;
            // The payload header is set up outside the try, so an exception here propagates to the
            // caller.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineFILTER_13, 2);
            try
            {
                UInt32 num = 0u;
                UInt32 num2 = 4u;
                payload.Payload = new Byte[num2];
                // Written at offset 0 in machine byte order; an ID of 256 becomes 00 01 00 00 on a
                // little-endian host.
                BitConverter.GetBytes(this._OutputLineFILTER_13.ID).CopyTo(payload.Payload, (long)((ulong)num));
                num += 4u;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        public virtual Boolean SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false)
        {
            Boolean result = true;
            // The header type must be OutputLineFILTER_13, or nothing is read and false is
            // returned.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_13)
            {
                try
                {
                    UInt32 num = 0u;
                    if (!isCopy)
                    {
                        // BitConverter needs at least four bytes from offset 0; fewer throws and
                        // the catch returns false.
                        this.ID = BitConverter.ToUInt32(payload.Payload, (Int32)num);
                    }
                    num += 4u;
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
            return result;
        }

        public virtual void GetEPAConfigString(ref String configString)
        {
            // Builds the "block,ID," prefix for the overload below, which leaves configString
            // alone unless overridden.
            String configBeginning = String.Format("{0},{1},", Constants.OutputLineFILTER_13_BlockNumber, this.ID);
            this.GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void GetEPAConfigString(String configBeginning, ref String configString)
        {
        }

        public virtual void GetEPAGroupConfigString(ref String configString)
        {
            // No trailing comma here, unlike the prefix built for GetEPAConfigString.
            configString = String.Format("{0},{1}", Constants.OutputLineFILTER_13_BlockNumber, this.ID);
        }

        public virtual void GetEPAMacroString(String prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref String macrostring)
        {
            String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }

        public virtual void GetEPAPayloadLength(ref String payloadLength)
        {
            UInt32 iD_MaxParameterSize = COutputLineFILTER_13.ID_MaxParameterSize;
            // Always produces "0" from the static maximum parameter size.
            payloadLength = String.Format("{0}", iD_MaxParameterSize);
        }

        public virtual void GetEPACommandPayload(ref String payload)
        {
        }

        public virtual void SetEPACommandPayload(String payload)
        {
        }

        /// <summary>
        /// Rejects values outside 0 to 4294967040; the step test with increment 1 rejects nothing
        /// inside that range.
        /// </summary>
        protected Boolean IsValidID(UInt32 id)
        {
            Boolean result = true;
            if (id < 0u || id > 4294967040u)
            {
                result = false;
            }
            else if ((id - 0u) % 1u != 0u && id != 4294967040u)
            {
                result = false;
            }
            return result;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check keeps a raise with no subscribers from throwing.
        /// </summary>
        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Packed sequential layout keeps the single UInt32 at offset 0 with no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SOutputLineFILTER_13
        {
            public UInt32 ID;
        }
    }
}
namespace BrileNo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Text;


    /// <summary>
    /// Same behaviour as the block 11 class, tagged EDataType.OutputLineFILTER_14 and printed with
    /// OutputLineFILTER_14_BlockNumber.
    /// </summary>
    public class COutputLineFILTER_14 : IOutputLineFILTER_14, INotifyPropertyChanged
    {
        private COutputLineFILTER_14.SOutputLineFILTER_14 _OutputLineFILTER_14;

        /// <summary>
        /// Defaults are applied through the setter, so the ID begins at 0.
        /// </summary>
        public COutputLineFILTER_14()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Copies through SetValues, so the source ID is clamped and validated again.
        /// </summary>
        public COutputLineFILTER_14(COutputLineFILTER_14 outputlinefilter_14)
            : this()
        {
            SetValues(outputlinefilter_14);
        }

        ~COutputLineFILTER_14()
        {
        }

        public UInt32 ID
        {
            get
            {
                return _OutputLineFILTER_14.ID;
            }
            set
            {
                UInt32 val = value;
                // Out-of-range input is clamped to 4294967040 instead of being refused.
                if (val > 4294967040u)
                {
                    val = 4294967040u;
                }
                if (val < 0u)
                {
                    val = 0u;
                }
                if (IsValidID(val))
                {
                    _OutputLineFILTER_14.ID = val;
                    // Fires on each store, whether or not the value changed.
                    this.OnPropertyChanged("ID");
                    return;
                }
            }
        }

        public static UInt32 ID_Max
        {
            get
            {
                return 4294967040u;
            }
        }

        public static UInt32 ID_Min
        {
            get
            {
                return 0u;
            }
        }

        public static UInt32 ID_Default
        {
            get
            {
                return 0u;
            }
        }

        public static UInt32 ID_Increment
        {
            get
            {
                return 1u;
            }
        }

        public static Byte ID_Precision
        {
            get
            {
                return 1;
            }
        }

        public static Boolean ID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static UInt32 ID_ArrayCount
        {
            get
            {
                return 0u;
            }
        }

        public static String ID_Description
        {
            get
            {
                return "";
            }
        }
        public static UInt32 ID_ParameterNumber
        {
            get
            {
                return 0u;
            }
        }
        public static UInt32 ID_MaxParameterSize
        {
            get
            {
                return 0u;
            }
        }
        /// <summary>
        /// Returns 286, the same value used in every class here.
        /// </summary>
        public static UInt32 ID_PropertyID
        {
            get
            {
                return 286u;
            }
        }

        /// <summary>
        /// Virtual, so a derived class can change the defaults; it is called from the constructor.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            this.ID = 0u;
        }

        public void SetValues(COutputLineFILTER_14 outputlinefilter_14)
        {
            this.ID = outputlinefilter_14.ID;
        }

        /// <summary>
        /// Uses only the ID for equality, after checking the type with is.
        /// </summary>
        public override Boolean Equals(System.Object other)
        {
            return other is COutputLineFILTER_14 && this._OutputLineFILTER_14.ID == ((COutputLineFILTER_14)other)._OutputLineFILTER_14.ID;
        }

        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual Boolean IsValid()
        {
            return this.IsValidID(this._OutputLineFILTER_14.ID);
        }

        /// <summary>
        /// On success the payload holds exactly the four ID bytes; on an exception inside the try
        /// the method returns false.
        /// </summary>
        public virtual Boolean GetPayloadData(out C1Packet.SPayload payload)
        {
            Boolean result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineFILTER_14, 2);
            try
            {
                UInt32 num = 0u;
                UInt32 num2 = 4u;
                payload.Payload = new Byte[num2];
                // Offset 0, machine byte order, four bytes from BitConverter.
                BitConverter.GetBytes(this._OutputLineFILTER_14.ID).CopyTo(payload.Payload, (long)((ulong)num));
                num += 4u;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        public virtual Boolean SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false)
        {
            Boolean result = true;
            // A mismatched header type returns false and leaves the ID untouched.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_14)
            {
                try
                {
                    UInt32 num = 0u;
                    if (!isCopy)
                    {
                        // Read through the setter, so clamping and the change notification both
                        // apply to packet data.
                        this.ID = BitConverter.ToUInt32(payload.Payload, (Int32)num);
                    }
                    num += 4u;
                }
                catch
                {
                    // A short or null payload array throws inside the read, so the method returns
                    // false and the ID keeps its old value.
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        public virtual void GetEPAConfigString(ref String configString)
        {
            // The prefix ends with a comma; the overload it is passed to does nothing in this
            // class.
            String configBeginning = String.Format("{0},{1},", Constants.OutputLineFILTER_14_BlockNumber, this.ID);
            this.GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void GetEPAConfigString(String configBeginning, ref String configString)
        {
        }

        public virtual void GetEPAGroupConfigString(ref String configString)
        {
            // Overwrites configString with the block number and ID separated by one comma.
            configString = String.Format("{0},{1}", Constants.OutputLineFILTER_14_BlockNumber, this.ID);
        }

        public virtual void GetEPAMacroString(String prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref String macrostring)
        {
            String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }

        public virtual void GetEPAPayloadLength(ref String payloadLength)
        {
            UInt32 iD_MaxParameterSize = COutputLineFILTER_14.ID_MaxParameterSize;
            // Formats the static maximum parameter size, 0, as text.
            payloadLength = String.Format("{0}", iD_MaxParameterSize);
        }

        public virtual void GetEPACommandPayload(ref String payload)
        {
        }

        public virtual void SetEPACommandPayload(String payload)
        {
        }

        /// <summary>
        /// In range means between 0 and 4294967040 inclusive; with increment 1 the step test never
        /// fails.
        /// </summary>
        protected Boolean IsValidID(UInt32 id)
        {
            Boolean result = true;
            if (id < 0u || id > 4294967040u)
            {
                result = false;
            }
            else if ((id - 0u) % 1u != 0u && id != 4294967040u)
            {
                result = false;
            }
            return result;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends "ID" as the property name to each handler.
        /// </summary>
        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Pack = 1 with one UInt32 field gives a four-byte struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SOutputLineFILTER_14
        {
            public UInt32 ID;
        }
    }
}
namespace BrileNo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Text;


    /// <summary>
    /// Same behaviour as the block 11 class, with EDataType.OutputLineFILTER_15 on packets and
    /// OutputLineFILTER_15_BlockNumber in EPA strings.
    /// </summary>
    public class COutputLineFILTER_15 : IOutputLineFILTER_15, INotifyPropertyChanged
    {
        private COutputLineFILTER_15.SOutputLineFILTER_15 _OutputLineFILTER_15;

        public COutputLineFILTER_15()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// The default constructor runs first, then the source's ID is copied through the setter.
        /// </summary>
        public COutputLineFILTER_15(COutputLineFILTER_15 outputlinefilter_15)
            : this()
        {
            SetValues(outputlinefilter_15);
        }

        ~COutputLineFILTER_15()
        {
        }

        public UInt32 ID
        {
            get
            {
                return _OutputLineFILTER_15.ID;
            }
            set
            {
                UInt32 val = value;
                // Clamping here is why the validity check below succeeds for every UInt32 passed
                // in.
                if (val > 4294967040u)
                {
                    val = 4294967040u;
                }
                if (val < 0u)
                {
                    val = 0u;
                }
                if (IsValidID(val))
                {
                    _OutputLineFILTER_15.ID = val;
                    // Listeners attached after construction see this for each assignment,
                    // including SetDefaultValues calls.
                    this.OnPropertyChanged("ID");
                    return;
                }
            }
        }

        /// <summary>
        /// The setter clamp and IsValidID both use this same literal.
        /// </summary>
        public static UInt32 ID_Max
        {
            get
            {
                return 4294967040u;
            }
        }

        public static UInt32 ID_Min
        {
            get
            {
                return 0u;
            }
        }

        public static UInt32 ID_Default
        {
            get
            {
                return 0u;
            }
        }

        public static UInt32 ID_Increment
        {
            get
            {
                return 1u;
            }
        }

        public static Byte ID_Precision
        {
            get
            {
                return 1;
            }
        }

        public static Boolean ID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static UInt32 ID_ArrayCount
        {
            get
            {
                return 0u;
            }
        }

        public static String ID_Description
        {
            get
            {
                return "";
            }
        }
        public static UInt32 ID_ParameterNumber
        {
            get
            {
                return 0u;
            }
        }
        public static UInt32 ID_MaxParameterSize
        {
            get
            {
                return 0u;
            }
        }
        public static UInt32 ID_PropertyID
        {
            get
            {
                // Same value, 286, as the other five classes.
                return 286u;
            }
        }

        public virtual void SetDefaultValues()
        {
            this.ID = 0u;
        }

        /// <summary>
        /// The source must be non-null; its ID is revalidated through this instance's setter.
        /// </summary>
        public void SetValues(COutputLineFILTER_15 outputlinefilter_15)
        {
            this.ID = outputlinefilter_15.ID;
        }

        /// <summary>
        /// Equal IDs in two COutputLineFILTER_15 instances make them equal, whatever their other
        /// state.
        /// </summary>
        public override Boolean Equals(System.Object other)
        {
            return other is COutputLineFILTER_15 && this._OutputLineFILTER_15.ID == ((COutputLineFILTER_15)other)._OutputLineFILTER_15.ID;
        }

        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual Boolean IsValid()
        {
            return this.IsValidID(this._OutputLineFILTER_15.ID);
        }

        /// <summary>
        /// Header first, then a four-byte body holding the ID, then the computed length.
        /// </summary>
        public virtual Boolean GetPayloadData(out C1Packet.SPayload payload)
        {
            Boolean result = true;
            // Outside the try, so an exception from header setup is not converted into false.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineFILTER_15, 2);
            try
            {
                UInt32 num = 0u;
                UInt32 num2 = 4u;
                payload.Payload = new Byte[num2];
                // With ID 1 the body is 01 00 00 00 on a little-endian host.
                BitConverter.GetBytes(this._OutputLineFILTER_15.ID).CopyTo(payload.Payload, (long)((ulong)num));
                num += 4u;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        public virtual Boolean SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false)
        {
            Boolean result = true;
            // Only an OutputLineFILTER_15 payload is read; other types return false.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_15)
            {
                try
                {
                    UInt32 num = 0u;
                    if (!isCopy)
                    {
                        // Skipped when isCopy is true, in which case the method still returns
                        // true.
                        this.ID = BitConverter.ToUInt32(payload.Payload, (Int32)num);
                    }
                    num += 4u;
                }
                catch
                {
                    // Conversion failures, such as fewer than four bytes, end here with false.
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        public virtual void GetEPAConfigString(ref String configString)
        {
            // The comma-terminated prefix goes to an overload that is empty in this class.
            String configBeginning = String.Format("{0},{1},", Constants.OutputLineFILTER_15_BlockNumber, this.ID);
            this.GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void GetEPAConfigString(String configBeginning, ref String configString)
        {
        }

        public virtual void GetEPAGroupConfigString(ref String configString)
        {
            // Two fields, block number then ID, with no trailing comma.
            configString = String.Format("{0},{1}", Constants.OutputLineFILTER_15_BlockNumber, this.ID);
        }

        public virtual void GetEPAMacroString(String prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref String macrostring)
        {
            String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }

        public virtual void GetEPAPayloadLength(ref String payloadLength)
        {
            UInt32 iD_MaxParameterSize = COutputLineFILTER_15.ID_MaxParameterSize;
            // payloadLength is set to "0".
            payloadLength = String.Format("{0}", iD_MaxParameterSize);
        }

        public virtual void GetEPACommandPayload(ref String payload)
        {
        }

        public virtual void SetEPACommandPayload(String payload)
        {
        }

        /// <summary>
        /// Passes every ID from 0 to 4294967040 and rejects anything larger.
        /// </summary>
        protected Boolean IsValidID(UInt32 id)
        {
            Boolean result = true;
            if (id < 0u || id > 4294967040u)
            {
                result = false;
            }
            else if ((id - 0u) % 1u != 0u && id != 4294967040u)
            {
                result = false;
            }
            return result;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler list is checked before invoking so that no subscribers means no call.
        /// </summary>
        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// One-byte packing keeps the struct the same four bytes as the payload body.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SOutputLineFILTER_15
        {
            public UInt32 ID;
        }
    }
}
namespace BrileNo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Text;


    /// <summary>
    /// Same behaviour as the block 11 class, tagged EDataType.OutputLineFILTER_16 and printed with
    /// OutputLineFILTER_16_BlockNumber.
    /// </summary>
    public class COutputLineFILTER_16 : IOutputLineFILTER_16, INotifyPropertyChanged
    {
        private COutputLineFILTER_16.SOutputLineFILTER_16 _OutputLineFILTER_16;

        /// <summary>
        /// The ID starts at 0 through the virtual SetDefaultValues.
        /// </summary>
        public COutputLineFILTER_16()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Copying a null instance throws from SetValues.
        /// </summary>
        public COutputLineFILTER_16(COutputLineFILTER_16 outputlinefilter_16)
            : this()
        {
            SetValues(outputlinefilter_16);
        }

        ~COutputLineFILTER_16()
        {
        }

        public UInt32 ID
        {
            get
            {
                return _OutputLineFILTER_16.ID;
            }
            set
            {
                UInt32 val = value;
                // Values above 4294967040 collapse to 4294967040, so two different inputs can
                // store the same ID.
                if (val > 4294967040u)
                {
                    val = 4294967040u;
                }
                if (val < 0u)
                {
                    val = 0u;
                }
                // Clamped values always pass here, so every assignment is stored.
                if (IsValidID(val))
                {
                    _OutputLineFILTER_16.ID = val;
                    this.OnPropertyChanged("ID");
                    return;
                }
            }
        }

        public static UInt32 ID_Max
        {
            get
            {
                return 4294967040u;
            }
        }

        public static UInt32 ID_Min
        {
            get
            {
                return 0u;
            }
        }

        public static UInt32 ID_Default
        {
            get
            {
                return 0u;
            }
        }

        public static UInt32 ID_Increment
        {
            get
            {
                return 1u;
            }
        }

        public static Byte ID_Precision
        {
            get
            {
                return 1;
            }
        }

        public static Boolean ID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static UInt32 ID_ArrayCount
        {
            get
            {
                return 0u;
            }
        }

        public static String ID_Description
        {
            get
            {
                return "";
            }
        }
        public static UInt32 ID_ParameterNumber
        {
            get
            {
                return 0u;
            }
        }
        public static UInt32 ID_MaxParameterSize
        {
            get
            {
                return 0u;
            }
        }
        public static UInt32 ID_PropertyID
        {
            get
            {
                // Returns 286, as in each class.
                return 286u;
            }
        }

        /// <summary>
        /// Routed through the setter, so it is clamped and raises PropertyChanged like any other
        /// write.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            this.ID = 0u;
        }

        public void SetValues(COutputLineFILTER_16 outputlinefilter_16)
        {
            this.ID = outputlinefilter_16.ID;
        }

        /// <summary>
        /// Type check, then ID comparison; a null argument gives false.
        /// </summary>
        public override Boolean Equals(System.Object other)
        {
            return other is COutputLineFILTER_16 && this._OutputLineFILTER_16.ID == ((COutputLineFILTER_16)other)._OutputLineFILTER_16.ID;
        }

        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual Boolean IsValid()
        {
            return this.IsValidID(this._OutputLineFILTER_16.ID);
        }

        /// <summary>
        /// The body is the four ID bytes; the header type is OutputLineFILTER_16.
        /// </summary>
        public virtual Boolean GetPayloadData(out C1Packet.SPayload payload)
        {
            Boolean result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineFILTER_16, 2);
            try
            {
                UInt32 num = 0u;
                UInt32 num2 = 4u;
                payload.Payload = new Byte[num2];
                BitConverter.GetBytes(this._OutputLineFILTER_16.ID).CopyTo(payload.Payload, (long)((ulong)num));
                num += 4u;
                // Runs only after the copy succeeds, so the length matches the buffer.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        public virtual Boolean SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false)
        {
            Boolean result = true;
            // The type must be OutputLineFILTER_16 before any byte is read.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_16)
            {
                try
                {
                    UInt32 num = 0u;
                    if (!isCopy)
                    {
                        // Needs at least four bytes at offset 0; the setter then clamps the value
                        // and notifies listeners.
                        this.ID = BitConverter.ToUInt32(payload.Payload, (Int32)num);
                    }
                    num += 4u;
                }
                catch
                {
                    // The catch turns a short or null payload into a false result with the ID
                    // unchanged.
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        public virtual void GetEPAConfigString(ref String configString)
        {
            // The prefix holds the block number, a comma, the ID and a trailing comma; the
            // overload below leaves configString as it was.
            String configBeginning = String.Format("{0},{1},", Constants.OutputLineFILTER_16_BlockNumber, this.ID);
            this.GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void GetEPAConfigString(String configBeginning, ref String configString)
        {
        }

        public virtual void GetEPAGroupConfigString(ref String configString)
        {
            // Replaces configString with "block,ID", without a trailing comma.
            configString = String.Format("{0},{1}", Constants.OutputLineFILTER_16_BlockNumber, this.ID);
        }

        public virtual void GetEPAMacroString(String prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref String macrostring)
        {
            String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }

        public virtual void GetEPAPayloadLength(ref String payloadLength)
        {
            UInt32 iD_MaxParameterSize = COutputLineFILTER_16.ID_MaxParameterSize;
            // Always "0", taken from ID_MaxParameterSize.
            payloadLength = String.Format("{0}", iD_MaxParameterSize);
        }

        public virtual void GetEPACommandPayload(ref String payload)
        {
        }

        public virtual void SetEPACommandPayload(String payload)
        {
        }

        /// <summary>
        /// Accepts the whole range from 0 to 4294967040; with increment 1 the step rule adds no
        /// further limit.
        /// </summary>
        protected Boolean IsValidID(UInt32 id)
        {
            Boolean result = true;
            if (id < 0u || id > 4294967040u)
            {
                result = false;
            }
            else if ((id - 0u) % 1u != 0u && id != 4294967040u)
            {
                result = false;
            }
            return result;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes each handler synchronously on the thread that set the ID.
        /// </summary>
        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Sequential, byte-packed layout holding just the four-byte ID.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SOutputLineFILTER_16
        {
            public UInt32 ID;
        }
    }
}
