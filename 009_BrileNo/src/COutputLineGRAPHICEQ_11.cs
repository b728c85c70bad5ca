using System;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;



namespace BrileNo
{
    // Represents a user-defined source code symbol scope, class, or structure.
    public class COutputLineGRAPHICEQ_11 : IOutputLineGRAPHICEQ_11, INotifyPropertyChanged
    {

        /// <summary>
        /// Sequential layout with Pack = 1 keeps the single UInt32 field at offset 0 with no
        /// padding, four bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SOutputLineGRAPHICEQ_11
        {
			public UInt32 ID;
        }

        /// <summary>
        /// Holds the stored ID; after construction it is written only through the ID setter.
        /// </summary>
        private SOutputLineGRAPHICEQ_11 _OutputLineGRAPHICEQ_11;

        // Initializes a new instance of the COutputLineGRAPHICEQ_11 class.
        public COutputLineGRAPHICEQ_11()
        {
            // SetDefaultValues is virtual, so an override in a derived class runs here before that
            // class's constructor body.
            SetDefaultValues();
        }

        // Initializes a new instance of the COutputLineGRAPHICEQ_11 class from another instance used for payloads.
        // Also accessible through a copy constructor.
        public COutputLineGRAPHICEQ_11(COutputLineGRAPHICEQ_11 outputlinegraphiceq_11)
            : this()
        {
            // This() has already applied the defaults, and the source's ID now overwrites them. A
            // null source throws NullReferenceException.
            SetValues(outputlinegraphiceq_11);
        }

        // Destructor.
        ~COutputLineGRAPHICEQ_11()
        {
        }

        // The LSI Line Id of the
        public UInt32 ID
        {
            get 
			{
                return _OutputLineGRAPHICEQ_11.ID;
			}
            set 
			{
                // Out-of-range input is clamped, not rejected: 4294967295 is stored as ID_Max,
                // 4294967040.
                UInt32 _value = value;
                if (_value > ID_Max)
                {
                    _value = ID_Max;
                }
                if (_value < ID_Min)
                {
                    _value = ID_Min;
                }
                // With ID_Increment at 1, every clamped value passes, so the setter always stores
                // it.
                if (IsValidID(_value))
                {
                    _OutputLineGRAPHICEQ_11.ID = _value;
                    // Raised on every accepted assignment, including one that leaves the value
                    // unchanged.
                    OnPropertyChanged("ID");
                }
            }
        }

        // Max of ID
        public static UInt32 ID_Max
        {
            get { return 4294967040; }
        }

        // Min of ID
        public static UInt32 ID_Min
        {
            get { return 0; }
        }

        // Default value of ID
        public static UInt32 ID_Default
        {
            get { return 0; }
        }

        // Increment of ID
        public static UInt32 ID_Increment
        {
            get { return 1; }
        }

        // The precision allowed for ID
        public static Byte ID_Precision
        {
            get { return 1; }
        }

        // The read only value of ID
        public static Boolean ID_ReadOnly
        {
            get { return false; }
        }

        // Number of array items of ID (returns 0 if not an array)
        public static UInt32 ID_ArrayCount
        {
            get { return 0; }
        }

        // Description of ID
        public static String ID_Description
        {
            get { return ""; }
        }

        // Parameter number of ID
        public static UInt32 ID_ParameterNumber
        {
            get { return 0; }
        }

        // Max parameter size of ID
        public static UInt32 ID_MaxParameterSize
        {
            get { return 0; }
        }

        // Returns the Property ID of ID
        public static UInt32 ID_PropertyID
        {
            get { return 286; }
        }

        // Resets this instance to default values.
        public virtual void SetDefaultValues()
        {
			// Goes through the setter, so the default is range-checked and PropertyChanged is
			// raised.
			ID = ID_Default;
        }

        // Sets this instance values from another.
        public void SetValues(COutputLineGRAPHICEQ_11 outputlinegraphiceq_11)
        {
			// Copies through the setter, so the value is re-clamped and PropertyChanged fires on
			// this instance.
			ID = outputlinegraphiceq_11.ID;
        }

        // Returns whether the current COutputLineGRAPHICEQ_11 is equal to another COutputLineGRAPHICEQ_11.
        public override Boolean Equals(Object other)
        {
            // Only ID is compared. Null or any other type, including another output-line class
            // with the same ID, gives false.
            return ((other is COutputLineGRAPHICEQ_11) 
				&& (_OutputLineGRAPHICEQ_11.ID == ((COutputLineGRAPHICEQ_11)other)._OutputLineGRAPHICEQ_11.ID));
        }

        // Returns this instance hash code.
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // Checks whether this instance is valid.
        public virtual Boolean IsValid()
        {
            return IsValidID(_OutputLineGRAPHICEQ_11.ID);
        }

        // Gets the payload data for this instance.
        public virtual Boolean GetPayloadData(out C1Packet.SPayload payload)
        {
            Boolean result = true;

            // SetPayloadData requires this same payload type before it reads anything.
            C1Packet.InitPayload(out payload, (UInt16)Constants.EDataType.OutputLineGRAPHICEQ_11, 2);

            try
            {
                UInt32 offset = 0;
                UInt32 payloadsize = 0;

                payloadsize = 4;

                payload.Payload = new Byte[payloadsize];


                // BitConverter uses the machine's byte order, so on a little-endian machine ID 5
                // becomes 05 00 00 00. SetPayloadData reads with BitConverter too, so both ends
                // must share that order.
                BitConverter.GetBytes(_OutputLineGRAPHICEQ_11.ID).CopyTo(payload.Payload, offset);
				offset += 4;

                // Runs after the array is filled so the length covers all four bytes.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception during packing yields false instead of propagating.
                result = false;
            }
            return result;
        }

        // Sets values to this instance from a C1Packet.SPayload.
        public virtual Boolean SetPayloadData(C1Packet.SPayload payload, Boolean isCopy=false)
        {
            Boolean result = true;

            // A payload of another type is refused and ID is left untouched.
            if (payload.Header.PayloadType == (UInt16)Constants.EDataType.OutputLineGRAPHICEQ_11)
            {
                try
                {
                    UInt32 offset = 0;

                    // With isCopy true nothing is read, ID keeps its value and the result is still
                    // true. A null array or one shorter than four bytes throws inside ToUInt32 and
                    // is caught as false. Values above ID_Max are clamped by the setter.
                    if (!isCopy) ID = (BitConverter.ToUInt32(payload.Payload, (Int32)(offset)));
					offset += 4;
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

        // Gets the EPA config string for this instance.
        public virtual void GetEPAConfigString(ref String configString)
        {
            UInt16 _command = Constants.OutputLineGRAPHICEQ_11_BlockNumber;

            // The trailing comma lets the overload append further fields. With ID 5 the text is
            // the command number followed by ",5,".
            String configBeginning = String.Format("{0},{1},", _command, ID);

            GetEPAConfigString(configBeginning, ref configString);
        }

        // Gets the EPA Command string without the preceding "SET=.uiid,LGC
        public virtual void GetEPAConfigString(String configBeginning, ref String configString)
        {
        }

        // Gets the EPA group config string for this instance.
        public virtual void GetEPAGroupConfigString(ref String configString)
        {
            UInt16 _command = Constants.OutputLineGRAPHICEQ_11_BlockNumber;

            // Unlike the config string, this has no trailing comma. With ID 5 it is the command
            // number followed by ",5".
            configString = String.Format("{0},{1}", _command, ID);
        }

        // Gets the EPA extended macro string for this instance.
        // Prefix: .uiid
        public virtual void GetEPAMacroString(String prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref String macrostring)
        {
			String macroSuffix = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }

        // Gets the payload length of this instance.
        public virtual void GetEPAPayloadLength(ref String payloadLength)
        {
            UInt32 _payloadLength = ID_MaxParameterSize;
            // ID_MaxParameterSize is 0, so this yields "0".
            payloadLength = String.Format("{0}", _payloadLength);
        }

        // Gets the EPA command payload of this instance (this not technically part of the payload).
        // Since it is part of the command attribute and not the configuration attribute.
        public virtual void GetEPACommandPayload(ref String payload)
		{	
        }

        // Sets the EPA Command payload to this instance.
        public virtual void SetEPACommandPayload(String payload)
        {
        }

		// Determines if the given ID is valid.
		protected Boolean IsValidID(UInt32 id)
		{
			Boolean valid = true;

            // Both bounds are inclusive.
            if (id > ID_Max || id < ID_Min)
            {
                valid = false;
            }
            else if (((id - ID_Min) % ID_Increment) != 0)
            {
                // ID_Max is accepted even when it is not a whole number of increments from ID_Min.
                if (id != ID_Max)
                {
                    valid = false;
                }
            }
            return valid;
		}

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
