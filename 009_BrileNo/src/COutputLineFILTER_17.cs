using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace BrileNo
{
    /// <summary>accessor class for FILTER_17 : Sets/Gets the ID of a COutputLineFILTER_17 object.</summary>
    public class COutputLineFILTER_17 : IOutputLineFILTER_17, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>defines the object that maintains the values associated with "ID"</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        struct SOutputLineFILTER_17
        {
            public UInt32 ID;
        }

        /// <summary>storage for this object - contains all the values.</summary>
        SOutputLineFILTER_17 _OutputLineFILTER_17;

        /// <summary>Constructor.</summary>
        public COutputLineFILTER_17()
        {
            // Defaults go through the ID setter, so they are clamped and validated like any other
            // value. No handler can be attached yet, so the PropertyChanged it raises reaches no
            // one.
            SetDefaultValues();
        }

        /// <summary>Constructor.</summary>
        public COutputLineFILTER_17(COutputLineFILTER_17 outputlinefilter_17)
            : this()
        {
            // this() runs first, so the copied ID overwrites the default. The source must not be
            // null, or reading its ID throws.
            SetValues(outputlinefilter_17);
        }

        /// <summary>Destructor.</summary>
        ~COutputLineFILTER_17()
        {
        }

        //property ID
        /// <summary>the instance of the FILTER_17 that is sent with the COutputLineFILTER_17</summary>
        public UInt32 ID
        {
            get
            {
                return (_OutputLineFILTER_17.ID);
            }
            set
            {
                // Out-of-range input is clamped rather than rejected, so 0xFFFFFFFF is stored as
                // 0xFFFFFF00. Clamping to Min after Max keeps the result inside [Min, Max].
                UInt32 value_ = value > ID_Max ? ID_Max : value;
                value_ = value_ < ID_Min ? ID_Min : value_;
                if (IsValidID(value_))
                {
                    _OutputLineFILTER_17.ID = value_;
                    // This is raised on every accepted set, even when the new ID equals the old
                    // one.
                    OnPropertyChanged("ID");
                }
            }
        }
        /// <summary>Max value for ID</summary>
        public static UInt32 ID_Max
        {
            get { return 0xFFFFFF00; }
        }
        /// <summary>Min value for ID</summary>
        public static UInt32 ID_Min
        {
            get { return 0x00000000; }
        }
        /// <summary>Default value for ID</summary>
        public static UInt32 ID_Default
        {
            get { return 0x00000000; }
        }
        /// <summary>Increment value for ID</summary>
        public static UInt32 ID_Increment
        {
            get { return 0x00000001; }
        }
        /// <summary>Decimal Precision value for ID</summary>
        public static byte ID_Precision
        {
            get { return 0x01; }
        }
        /// <summary>ReadOnly status of ID</summary>
        public static bool ID_ReadOnly
        {
            get { return false; }
        }
        /// <summary>Array Count value for ID</summary>
        public static UInt32 ID_ArrayCount
        {
            get { return 0x00000000; }
        }
        /// <summary>Description text for ID</summary>
        public static string ID_Description
        {
            get { return "0x"; }
        }
        /// <summary>Parameter number for ID</summary>
        public static UInt32 ID_ParameterNumber
        {
            get { return 0x00000000; }
        }
        /// <summary>Max Parameter length for ID</summary>
        public static UInt32 ID_MaxParameterSize
        {
            get { return 0x00000000; }
        }
        /// <summary>PropertyID value for ID</summary>
        public static UInt32 ID_PropertyID
        {
            get { return 286; }
        }

        /// <summary>sets the default values</summary>
        public virtual void SetDefaultValues()
        {
            ID = 0;
        }

        /// <summary>sets a new value for this object</summary>
        public void SetValues(COutputLineFILTER_17 outputlinefilter_17)
        {
            ID = outputlinefilter_17.ID;
        }

        /// <summary>Equality method.</summary>
        public override bool Equals(object other)
        {
            // Equality depends on ID alone. Null and objects of other types compare unequal.
            return (other is COutputLineFILTER_17 && _OutputLineFILTER_17.ID == ((COutputLineFILTER_17)other)._OutputLineFILTER_17.ID);
        }

        /// <summary>HashCode method.</summary>
        public override int GetHashCode()
        {
            return _OutputLineFILTER_17.ID.GetHashCode();
        }

        /// <summary>determines if all the variables in the OutputLine object are valid.</summary>
        public virtual bool IsValid()
        {
            return (IsValidID(_OutputLineFILTER_17.ID));
        }

        /// <summary>gets the bytes that match the OutputLine object.</summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool ret = true;
            // This runs before the try block, so the out parameter holds an initialised command
            // payload even when the method returns false.
            C1Packet.InitPayload(out payload, (byte)Constants.EDataType.OutputLineFILTER_17, 2);
            try
            {
                UInt32 curIndex = 0;
                // The payload is one UInt32 and nothing else, which is 4 bytes.
                UInt32 len = 4 + 0;
                payload.Payload = new byte[len];

                // BitConverter uses the host byte order. On a little-endian host, ID 0x00000102
                // becomes the bytes 02 01 00 00.
                BitConverter.GetBytes(this._OutputLineFILTER_17.ID).CopyTo(payload.Payload, (int)(curIndex));
                curIndex += 4;

                // This runs only after the 4-byte array is filled.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                ret = false;
            }
            return (ret);
        }

        /// <summary>sets the object values from the given bytes.</summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool ret = true;
            // A payload of any other type is refused without touching ID.
            if (payload.Header.PayloadType == (byte)Constants.EDataType.OutputLineFILTER_17)
            {
                try
                {
                    UInt32 curIndex = 0;
                    if (!isCopy)
                    {
                        // This needs at least 4 bytes; a shorter or null array throws, and the
                        // catch turns that into false. The value passes through the setter, so a
                        // wire value above 0xFFFFFF00 is stored clamped. With isCopy set, the
                        // bytes are not read and the result is still true.
                        this.ID = BitConverter.ToUInt32(payload.Payload, (int)(curIndex));
                    }

                    curIndex += 4;
                }
                catch
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            return (ret);
        }

        /// <summary>builds the config string of the OutputLine object along with the subscribed ECI commands.</summary>
        public virtual void GetEPAConfigString(ref string configString)
        {
            // With ID 5 the prefix reads "<command code>,5,", ending in a comma, and it is handed
            // to the overload below.
            string configBeginning = string.Format("{0},{1},", (Constants.OutputLineFILTER_17_BlockNumber), this.ID);

            GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // This holds the same two fields as the config prefix but without the trailing comma,
            // and it replaces configString entirely.
            configString = string.Format("{0},{1}", (Constants.OutputLineFILTER_17_BlockNumber), this.ID);
        }

        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            // For prefix "P", sub-block 2 and parameter 3, the result is "P,2,3,".
            macrostring = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // This reports ID_MaxParameterSize, so the string is "0" whatever the current ID is.
            UInt32 payloadLength_ = ID_MaxParameterSize;

            payloadLength = string.Format("{0}", payloadLength_);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
        }

        public virtual void SetEPACommandPayload(string payload)
        {
        }

        /// <summary>Method to determine whether the ID value is valid in FILTER_17.</summary>
        protected bool IsValidID(UInt32 id)
        {
            bool ret = true;

            // A valid ID lies inside [Min, Max] and on the Min + k × Increment grid. Max is
            // accepted even when it is off the grid.
            if ((id < COutputLineFILTER_17.ID_Min) || (id > COutputLineFILTER_17.ID_Max))
            {
                ret = false;
            }
            else if (((id - COutputLineFILTER_17.ID_Min) % COutputLineFILTER_17.ID_Increment) != (0) &&
                     (id != COutputLineFILTER_17.ID_Max))
            {
                ret = false;
            }

            return (ret);
        }

        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // With no subscribers the event field is null, so raising is skipped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }

        #endregion // INotifyPropertyChanged Members

    }
}
