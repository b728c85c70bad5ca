#region Using Directives


using System;

#endregion // Using Directives

namespace BrileNo
{
    /// <summary>
    /// Output Line Datatype : FILTER_3
    /// </summary>
    public class COutputLineFILTER_3 : IOutputLineFILTER_3, System.ComponentModel.INotifyPropertyChanged
    {
        #region Constructors/Destructors

        public COutputLineFILTER_3()
        {
            // Set on the field directly, without the check or the event, so the string is never
            // null before SetDefaultValues runs. SetDefaultValues is virtual, so an override runs
            // here before a derived constructor body.
            _OutputLineFILTER_3.FILTER_3_ALL = string.Empty;

            SetDefaultValues();
        }
        /// <summary>
        /// this() applies the defaults first, then every value is copied over through the setters.
        /// </summary>
        public COutputLineFILTER_3(COutputLineFILTER_3 outputlinefilter_3) : this()
        {
            SetValues(outputlinefilter_3);
        }
        ~COutputLineFILTER_3()
        {
        }
        #endregion //Constructors/Destructors

        #region Publics
        /// <summary>
        /// Property of Both FILTER_3.
        /// </summary>
        public Byte FILTER_3_TYPE
        {
            get { return _OutputLineFILTER_3.FILTER_3_TYPE; }
            set 
            {
                Byte newValue = value;
                // The value is clamped to 0..11 before the check, so an out-of-range value is
                // stored as the nearest bound rather than refused.
                if (newValue > BrileNo.COutputLineFILTER_3.FILTER_3_TYPE_Max)
                    newValue = BrileNo.COutputLineFILTER_3.FILTER_3_TYPE_Max;
                else if (newValue < BrileNo.COutputLineFILTER_3.FILTER_3_TYPE_Min)
                    newValue = BrileNo.COutputLineFILTER_3.FILTER_3_TYPE_Min;
                if (IsValidFILTER_3_TYPE(newValue))
                {
                    _OutputLineFILTER_3.FILTER_3_TYPE = newValue;
                    // Raised on every accepted assignment, even when the value is unchanged.
                    OnPropertyChanged("FILTER_3_TYPE");
                }
            }
        }
        /// <summary>
        /// Property of Both FILTER_3.
        /// </summary>
        public Decimal FILTER_3_FCY
        {
            get { return _OutputLineFILTER_3.FILTER_3_FCY; }
            set 
            {
                Decimal newValue = value;
                // The value is clamped to 20.00..20000.00 first. After that, only a value off the
                // 0.01 step is refused, and then the setter keeps the old value and raises no
                // event. For example, 50000 is stored as 20000.00, but 1000.005 is ignored.
                if (newValue > BrileNo.COutputLineFILTER_3.FILTER_3_FCY_Max)
                    newValue = BrileNo.COutputLineFILTER_3.FILTER_3_FCY_Max;
                else if (newValue < BrileNo.COutputLineFILTER_3.FILTER_3_FCY_Min)
                    newValue = BrileNo.COutputLineFILTER_3.FILTER_3_FCY_Min;
                if (IsValidFILTER_3_FCY(newValue))
                {
                    _OutputLineFILTER_3.FILTER_3_FCY = newValue;
                    OnPropertyChanged("FILTER_3_FCY");
                }
            }
        }
        /// <summary>
        /// Property of Both FILTER_3.
        /// </summary>
        public Decimal FILTER_3_GAIN
        {
            get { return _OutputLineFILTER_3.FILTER_3_GAIN; }
            set 
            {
                Decimal newValue = value;
                // Range is -15.00..15.00 in steps of 0.01, so -20 is stored as -15.00.
                if (newValue > BrileNo.COutputLineFILTER_3.FILTER_3_GAIN_Max)
                    newValue = BrileNo.COutputLineFILTER_3.FILTER_3_GAIN_Max;
                else if (newValue < BrileNo.COutputLineFILTER_3.FILTER_3_GAIN_Min)
                    newValue = BrileNo.COutputLineFILTER_3.FILTER_3_GAIN_Min;
                if (IsValidFILTER_3_GAIN(newValue))
                {
                    _OutputLineFILTER_3.FILTER_3_GAIN = newValue;
                    OnPropertyChanged("FILTER_3_GAIN");
                }
            }
        }
        /// <summary>
        /// Property of Both FILTER_3.
        /// </summary>
        public Decimal FILTER_3_BW
        {
            get { return _OutputLineFILTER_3.FILTER_3_BW; }
            set 
            {
                Decimal newValue = value;
                // Range is 0.05..5.00 in steps of 0.01, so 0.01 is stored as 0.05.
                if (newValue > BrileNo.COutputLineFILTER_3.FILTER_3_BW_Max)
                    newValue = BrileNo.COutputLineFILTER_3.FILTER_3_BW_Max;
                else if (newValue < BrileNo.COutputLineFILTER_3.FILTER_3_BW_Min)
                    newValue = BrileNo.COutputLineFILTER_3.FILTER_3_BW_Min;
                if (IsValidFILTER_3_BW(newValue))
                {
                    _OutputLineFILTER_3.FILTER_3_BW = newValue;
                    OnPropertyChanged("FILTER_3_BW");
                }
            }
        }
        /// <summary>
        /// Property of Both FILTER_3.
        /// </summary>
        public Byte FILTER_3_BYPASS
        {
            get { return _OutputLineFILTER_3.FILTER_3_BYPASS; }
            set 
            {
                Byte newValue = value;
                // Only 0 and 1 are kept, so 7 is stored as 1.
                if (newValue > BrileNo.COutputLineFILTER_3.FILTER_3_BYPASS_Max)
                    newValue = BrileNo.COutputLineFILTER_3.FILTER_3_BYPASS_Max;
                else if (newValue < BrileNo.COutputLineFILTER_3.FILTER_3_BYPASS_Min)
                    newValue = BrileNo.COutputLineFILTER_3.FILTER_3_BYPASS_Min;
                if (IsValidFILTER_3_BYPASS(newValue))
                {
                    _OutputLineFILTER_3.FILTER_3_BYPASS = newValue;
                    OnPropertyChanged("FILTER_3_BYPASS");
                }
            }
        }
        /// <summary>
        /// Property of Both FILTER_3.
        /// </summary>
        public string FILTER_3_ALL
        {
            get { return _OutputLineFILTER_3.FILTER_3_ALL; }
            set 
            {
                string newValue = value;
                // The string is not clamped. Null or more than 3 characters is refused, and the
                // old value stays.
                if (IsValidFILTER_3_ALL(newValue))
                {
                    _OutputLineFILTER_3.FILTER_3_ALL = newValue;
                    OnPropertyChanged("FILTER_3_ALL");
                }
            }
        }
        /// <summary>
        /// The current ID of the datatype.
        /// </summary>
        public UInt32 ID
        {
            get { return _OutputLineFILTER_3.ID; }
            set 
            {
                UInt32 newValue = value;
                // IDs above 0xFFFFFF00 (4294967040) are stored as that maximum rather than
                // refused.
                if (newValue > BrileNo.COutputLineFILTER_3.ID_Max)
                    newValue = BrileNo.COutputLineFILTER_3.ID_Max;
                else if (newValue < BrileNo.COutputLineFILTER_3.ID_Min)
                    newValue = BrileNo.COutputLineFILTER_3.ID_Min;
                if (IsValidID(newValue))
                {
                    _OutputLineFILTER_3.ID = newValue;
                    OnPropertyChanged("ID");
                }
            }
        }
        /// <summary>
        /// Max value of FILTER_3_TYPE in EPA order
        /// </summary>
        public static Byte FILTER_3_TYPE_Max { get { return 11; } }
        /// <summary>
        /// Min value of FILTER_3_TYPE in EPA order
        /// </summary>
        public static Byte FILTER_3_TYPE_Min { get { return 0; } }
        /// <summary>
        /// Default value of FILTER_3_TYPE in EPA order
        /// </summary>
        public static Byte FILTER_3_TYPE_Default { get { return 0; } }
        /// <summary>
        /// Increment size of FILTER_3_TYPE in EPA order
        /// </summary>
        public static Byte FILTER_3_TYPE_Increment { get { return 1; } }
        /// <summary>
        /// Number of digits after the decimal point for FILTER_3_TYPE in EPA order
        /// </summary>
        public static Byte FILTER_3_TYPE_Precision { get { return 1; } }
        /// <summary>
        /// Whether or not FILTER_3_TYPE in EPA order is a read-only value
        /// </summary>
        public static bool FILTER_3_TYPE_ReadOnly { get { return false; } }
        /// <summary>
        /// Array count of FILTER_3_TYPE in EPA order
        /// </summary>
        public static UInt32 FILTER_3_TYPE_ArrayCount { get { return 0; } }
        /// <summary>
        /// Description of FILTER_3_TYPE datatype
        /// </summary>
        public static string FILTER_3_TYPE_Description { get { return "TYPE"; } }
        /// <summary>
        /// Parameter Number of FILTER_3_TYPE datatype
        /// </summary>
        public static UInt32 FILTER_3_TYPE_ParameterNumber { get { return 1; } }
        /// <summary>
        /// Maximum Parameter Size of FILTER_3_TYPE datatype
        /// </summary>
        public static UInt32 FILTER_3_TYPE_MaxParameterSize { get { return 3; } }
        /// <summary>
        /// Property ID of FILTER_3_TYPE datatype
        /// </summary>
        public static UInt32 FILTER_3_TYPE_PropertyID { get { return 22; } }
        /// <summary>
        /// Max value of FILTER_3_FCY in EPA order
        /// </summary>
        public static Decimal FILTER_3_FCY_Max { get { return new decimal(2000000, 0, 0, false, 2); } }
        /// <summary>
        /// Min value of FILTER_3_FCY in EPA order
        /// </summary>
        public static Decimal FILTER_3_FCY_Min { get { return new decimal(2000, 0, 0, false, 2); } }
        /// <summary>
        /// Default value of FILTER_3_FCY in EPA order
        /// </summary>
        public static Decimal FILTER_3_FCY_Default { get { return new decimal(100000, 0, 0, false, 2); } }
        /// <summary>
        /// Increment size of FILTER_3_FCY in EPA order
        /// </summary>
        public static Decimal FILTER_3_FCY_Increment { get { return new decimal(1, 0, 0, false, 2); } }
        /// <summary>
        /// Number of digits after the decimal point for FILTER_3_FCY in EPA order
        /// </summary>
        public static Byte FILTER_3_FCY_Precision { get { return 2; } }
        /// <summary>
        /// Whether or not FILTER_3_FCY in EPA order is a read-only value
        /// </summary>
        public static bool FILTER_3_FCY_ReadOnly { get { return false; } }
        /// <summary>
        /// Array count of FILTER_3_FCY in EPA order
        /// </summary>
        public static UInt32 FILTER_3_FCY_ArrayCount { get { return 0; } }
        /// <summary>
        /// Description of FILTER_3_FCY datatype
        /// </summary>
        public static string FILTER_3_FCY_Description { get { return "FCY"; } }
        /// <summary>
        /// Parameter Number of FILTER_3_FCY datatype
        /// </summary>
        public static UInt32 FILTER_3_FCY_ParameterNumber { get { return 2; } }
        /// <summary>
        /// Maximum Parameter Size of FILTER_3_FCY datatype
        /// </summary>
        public static UInt32 FILTER_3_FCY_MaxParameterSize { get { return 10; } }
        /// <summary>
        /// Property ID of FILTER_3_FCY datatype
        /// </summary>
        public static UInt32 FILTER_3_FCY_PropertyID { get { return 23; } }
        /// <summary>
        /// Max value of FILTER_3_GAIN in EPA order
        /// </summary>
        public static Decimal FILTER_3_GAIN_Max { get { return new decimal(1500, 0, 0, false, 2); } }
        /// <summary>
        /// Min value of FILTER_3_GAIN in EPA order
        /// </summary>
        public static Decimal FILTER_3_GAIN_Min { get { return new decimal(1500, 0, 0, true, 2); } }
        /// <summary>
        /// Default value of FILTER_3_GAIN in EPA order
        /// </summary>
        public static Decimal FILTER_3_GAIN_Default { get { return new decimal(0, 0, 0, false, 2); } }
        /// <summary>
        /// Increment size of FILTER_3_GAIN in EPA order
        /// </summary>
        public static Decimal FILTER_3_GAIN_Increment { get { return new decimal(1, 0, 0, false, 2); } }
        /// <summary>
        /// Number of digits after the decimal point for FILTER_3_GAIN in EPA order
        /// </summary>
        public static Byte FILTER_3_GAIN_Precision { get { return 2; } }
        /// <summary>
        /// Whether or not FILTER_3_GAIN in EPA order is a read-only value
        /// </summary>
        public static bool FILTER_3_GAIN_ReadOnly { get { return false; } }
        /// <summary>
        /// Array count of FILTER_3_GAIN in EPA order
        /// </summary>
        public static UInt32 FILTER_3_GAIN_ArrayCount { get { return 0; } }
        /// <summary>
        /// Description of FILTER_3_GAIN datatype
        /// </summary>
        public static string FILTER_3_GAIN_Description { get { return "GAIN"; } }
        /// <summary>
        /// Parameter Number of FILTER_3_GAIN datatype
        /// </summary>
        public static UInt32 FILTER_3_GAIN_ParameterNumber { get { return 3; } }
        /// <summary>
        /// Maximum Parameter Size of FILTER_3_GAIN datatype
        /// </summary>
        public static UInt32 FILTER_3_GAIN_MaxParameterSize { get { return 7; } }
        /// <summary>
        /// Property ID of FILTER_3_GAIN datatype
        /// </summary>
        public static UInt32 FILTER_3_GAIN_PropertyID { get { return 24; } }
        /// <summary>
        /// Max value of FILTER_3_BW in EPA order
        /// </summary>
        public static Decimal FILTER_3_BW_Max { get { return new decimal(500, 0, 0, false, 2); } }
        /// <summary>
        /// Min value of FILTER_3_BW in EPA order
        /// </summary>
        public static Decimal FILTER_3_BW_Min { get { return new decimal(5, 0, 0, false, 2); } }
        /// <summary>
        /// Default value of FILTER_3_BW in EPA order
        /// </summary>
        public static Decimal FILTER_3_BW_Default { get { return new decimal(300, 0, 0, false, 2); } }
        /// <summary>
        /// Increment size of FILTER_3_BW in EPA order
        /// </summary>
        public static Decimal FILTER_3_BW_Increment { get { return new decimal(1, 0, 0, false, 2); } }
        /// <summary>
        /// Number of digits after the decimal point for FILTER_3_BW in EPA order
        /// </summary>
        public static Byte FILTER_3_BW_Precision { get { return 2; } }
        /// <summary>
        /// Whether or not FILTER_3_BW in EPA order is a read-only value
        /// </summary>
        public static bool FILTER_3_BW_ReadOnly { get { return false; } }
        /// <summary>
        /// Array count of FILTER_3_BW in EPA order
        /// </summary>
        public static UInt32 FILTER_3_BW_ArrayCount { get { return 0; } }
        /// <summary>
        /// Description of FILTER_3_BW datatype
        /// </summary>
        public static string FILTER_3_BW_Description { get { return "BW"; } }
        /// <summary>
        /// Parameter Number of FILTER_3_BW datatype
        /// </summary>
        public static UInt32 FILTER_3_BW_ParameterNumber { get { return 4; } }
        /// <summary>
        /// Maximum Parameter Size of FILTER_3_BW datatype
        /// </summary>
        public static UInt32 FILTER_3_BW_MaxParameterSize { get { return 6; } }
        /// <summary>
        /// Property ID of FILTER_3_BW datatype
        /// </summary>
        public static UInt32 FILTER_3_BW_PropertyID { get { return 25; } }
        /// <summary>
        /// Max value of FILTER_3_BYPASS in EPA order
        /// </summary>
        public static Byte FILTER_3_BYPASS_Max { get { return 1; } }
        /// <summary>
        /// Min value of FILTER_3_BYPASS in EPA order
        /// </summary>
        public static Byte FILTER_3_BYPASS_Min { get { return 0; } }
        /// <summary>
        /// Default value of FILTER_3_BYPASS in EPA order
        /// </summary>
        public static Byte FILTER_3_BYPASS_Default { get { return 1; } }
        /// <summary>
        /// Increment size of FILTER_3_BYPASS in EPA order
        /// </summary>
        public static Byte FILTER_3_BYPASS_Increment { get { return 1; } }
        /// <summary>
        /// Number of digits after the decimal point for FILTER_3_BYPASS in EPA order
        /// </summary>
        public static Byte FILTER_3_BYPASS_Precision { get { return 1; } }
        /// <summary>
        /// Whether or not FILTER_3_BYPASS in EPA order is a read-only value
        /// </summary>
        public static bool FILTER_3_BYPASS_ReadOnly { get { return false; } }
        /// <summary>
        /// Array count of FILTER_3_BYPASS in EPA order
        /// </summary>
        public static UInt32 FILTER_3_BYPASS_ArrayCount { get { return 0; } }
        /// <summary>
        /// Description of FILTER_3_BYPASS datatype
        /// </summary>
        public static string FILTER_3_BYPASS_Description { get { return "BYPASS"; } }
        /// <summary>
        /// Parameter Number of FILTER_3_BYPASS datatype
        /// </summary>
        public static UInt32 FILTER_3_BYPASS_ParameterNumber { get { return 5; } }
        /// <summary>
        /// Maximum Parameter Size of FILTER_3_BYPASS datatype
        /// </summary>
        public static UInt32 FILTER_3_BYPASS_MaxParameterSize { get { return 6; } }
        /// <summary>
        /// Property ID of FILTER_3_BYPASS datatype
        /// </summary>
        public static UInt32 FILTER_3_BYPASS_PropertyID { get { return 26; } }
        /// <summary>
        /// Max value of FILTER_3_ALL in EPA order
        /// </summary>
        public static UInt32 FILTER_3_ALL_Max { get { return 3; } }
        /// <summary>
        /// Min value of FILTER_3_ALL in EPA order
        /// </summary>
        public static UInt32 FILTER_3_ALL_Min { get { return 0; } }
        /// <summary>
        /// Default value of FILTER_3_ALL in EPA order
        /// </summary>
        public static UInt32 FILTER_3_ALL_Default { get { return 1; } }
        /// <summary>
        /// Increment size of FILTER_3_ALL in EPA order
        /// </summary>
        public static UInt32 FILTER_3_ALL_Increment { get { return 1; } }
        /// <summary>
        /// Number of digits after the decimal point for FILTER_3_ALL in EPA order
        /// </summary>
        public static Byte FILTER_3_ALL_Precision { get { return 1; } }
        /// <summary>
        /// Whether or not FILTER_3_ALL in EPA order is a read-only value
        /// </summary>
        public static bool FILTER_3_ALL_ReadOnly { get { return false; } }
        /// <summary>
        /// Array count of FILTER_3_ALL in EPA order
        /// </summary>
        public static UInt32 FILTER_3_ALL_ArrayCount { get { return 0; } }
        /// <summary>
        /// Description of FILTER_3_ALL datatype
        /// </summary>
        public static string FILTER_3_ALL_Description { get { return "ALL"; } }
        /// <summary>
        /// Parameter Number of FILTER_3_ALL datatype
        /// </summary>
        public static UInt32 FILTER_3_ALL_ParameterNumber { get { return 6; } }
        /// <summary>
        /// Maximum Parameter Size of FILTER_3_ALL datatype
        /// </summary>
        public static UInt32 FILTER_3_ALL_MaxParameterSize { get { return 3; } }
        /// <summary>
        /// Property ID of FILTER_3_ALL datatype
        /// </summary>
        public static UInt32 FILTER_3_ALL_PropertyID { get { return 27; } }

        public static UInt32 ID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_Increment { get { return 1; } }
        public static Byte   ID_Precision { get { return 1; } }
        public static bool   ID_ReadOnly { get { return false; } }
        public static UInt32 ID_ArrayCount { get { return 0; } }
        public static string ID_Description { get { return ""; } }
        public static UInt32 ID_ParameterNumber { get { return 0; } }
        public static UInt32 ID_MaxParameterSize { get { return 0; } }
        public static UInt32 ID_PropertyID { get { return 286; } }

        /// <summary>
        /// Sets default values
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Each default goes through its setter and raises PropertyChanged. FCY starts at
            // 1000.00, BW at 3.00, GAIN at 0 and BYPASS at 1.
            FILTER_3_TYPE = BrileNo.COutputLineFILTER_3.FILTER_3_TYPE_Default;
            FILTER_3_FCY = BrileNo.COutputLineFILTER_3.FILTER_3_FCY_Default;
            FILTER_3_GAIN = BrileNo.COutputLineFILTER_3.FILTER_3_GAIN_Default;
            FILTER_3_BW = BrileNo.COutputLineFILTER_3.FILTER_3_BW_Default;
            FILTER_3_BYPASS = BrileNo.COutputLineFILTER_3.FILTER_3_BYPASS_Default;
            // The string default is empty, not FILTER_3_ALL_Default, which is a number.
            FILTER_3_ALL = "";
            ID = BrileNo.COutputLineFILTER_3.ID_Default;
        }
        /// <summary>
        /// Sets the values to the ones in the outputline passed in
        /// </summary>
        /// <param name="outputlinefilter_3">The outputline to get the values from</param>
        public void SetValues(BrileNo.COutputLineFILTER_3 outputlinefilter_3)
        {
            // Copies through the setters, so each value is checked again and each raises
            // PropertyChanged. The argument must not be null.
            FILTER_3_TYPE = outputlinefilter_3.FILTER_3_TYPE;
            FILTER_3_FCY = outputlinefilter_3.FILTER_3_FCY;
            FILTER_3_GAIN = outputlinefilter_3.FILTER_3_GAIN;
            FILTER_3_BW = outputlinefilter_3.FILTER_3_BW;
            FILTER_3_BYPASS = outputlinefilter_3.FILTER_3_BYPASS;
            FILTER_3_ALL = outputlinefilter_3.FILTER_3_ALL;
            ID = outputlinefilter_3.ID;
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="other">The Object to compare with the current Object.</param>
        /// <returns>true if the specified Object is equal to the current
        /// Object; otherwise, false.</returns>
        public override bool Equals(object other)
        {
            // ID is part of equality, so two filters with the same settings but different IDs are
            // not equal. Strings compare by value.
            return other is COutputLineFILTER_3
                   && _OutputLineFILTER_3.FILTER_3_TYPE == ((COutputLineFILTER_3)other)._OutputLineFILTER_3.FILTER_3_TYPE
                   && _OutputLineFILTER_3.FILTER_3_FCY == ((COutputLineFILTER_3)other)._OutputLineFILTER_3.FILTER_3_FCY
                   && _OutputLineFILTER_3.FILTER_3_GAIN == ((COutputLineFILTER_3)other)._OutputLineFILTER_3.FILTER_3_GAIN
                   && _OutputLineFILTER_3.FILTER_3_BW == ((COutputLineFILTER_3)other)._OutputLineFILTER_3.FILTER_3_BW
                   && _OutputLineFILTER_3.FILTER_3_BYPASS == ((COutputLineFILTER_3)other)._OutputLineFILTER_3.FILTER_3_BYPASS
                   && _OutputLineFILTER_3.FILTER_3_ALL == ((COutputLineFILTER_3)other)._OutputLineFILTER_3.FILTER_3_ALL
                   && _OutputLineFILTER_3.ID == ((COutputLineFILTER_3)other)._OutputLineFILTER_3.ID;
        }
        /// <summary>
        /// Gets the hashcode of the datatype
        /// </summary>
        /// <returns>The Hashcode</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Checks this datatype's values and determines if at least one of the values is valid
        /// </summary>
        /// <returns>Whether or not any of the values are valid</returns>
        public virtual bool IsValid()
        {
            // Returns true when any one field passes, so one out-of-range field does not make the
            // result false.
            return IsValidFILTER_3_TYPE(_OutputLineFILTER_3.FILTER_3_TYPE)
                || IsValidFILTER_3_FCY(_OutputLineFILTER_3.FILTER_3_FCY)
                || IsValidFILTER_3_GAIN(_OutputLineFILTER_3.FILTER_3_GAIN)
                || IsValidFILTER_3_BW(_OutputLineFILTER_3.FILTER_3_BW)
                || IsValidFILTER_3_BYPASS(_OutputLineFILTER_3.FILTER_3_BYPASS)
                || IsValidFILTER_3_ALL(_OutputLineFILTER_3.FILTER_3_ALL)
                || IsValidID(_OutputLineFILTER_3.ID);
        }
        /// <summary>
        /// Gets the payload data for the current datatype as a payload object
        /// </summary>
        /// <param name="payload">out parameter; The payload</param>
        /// <returns>Whether or not the data was converted into a payload object with no errors</returns>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;

            // The payload is initialised before the try, so the out parameter is assigned even
            // when false is returned. On failure it may hold a partly filled array.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineFILTER_3, 2);
            try
            {
                // Built first because its length sizes the buffer.
                C1Packet.SPayload FILTER_3_ALLPayload = C1Packet.CreateStringPayload(_OutputLineFILTER_3.FILTER_3_ALL);
                UInt32 byteCounter = 0;
                byte[] arrayOfData;
                // The buffer holds 54 bytes plus the string payload: 1 for TYPE, a 16-byte slot
                // each for FCY, GAIN and BW, 1 for BYPASS, and 4 for ID. With a PayloadLength of 3
                // the array is 57 bytes.
                UInt32 arrayLen = 1 + 16 + 16 + 16 + 1 + FILTER_3_ALLPayload.Header.PayloadLength + sizeof(UInt32); // data size in bytes
                payload.Payload = new byte[arrayLen];

                payload.Payload[byteCounter++] = _OutputLineFILTER_3.FILTER_3_TYPE;
                // Each float fills only the first 4 bytes of its 16-byte slot. The other 12 stay
                // zero because a new byte array is zero-filled. The cast to float keeps about 7
                // significant digits, and BitConverter writes in the machine's byte order.
                arrayOfData = BitConverter.GetBytes((float)_OutputLineFILTER_3.FILTER_3_FCY);  // 4 bytes
                arrayOfData.CopyTo(payload.Payload, byteCounter);
                // The offset advances by the whole 16-byte slot, not the 4 bytes written, so GAIN
                // starts at offset 17 and BW at 33. SetPayloadData reads with the same stride.
                byteCounter += 4 * 4;
                arrayOfData = BitConverter.GetBytes((float)_OutputLineFILTER_3.FILTER_3_GAIN);  // 4 bytes
                arrayOfData.CopyTo(payload.Payload, byteCounter);
                byteCounter += 4 * 4;
                arrayOfData = BitConverter.GetBytes((float)_OutputLineFILTER_3.FILTER_3_BW);  // 4 bytes
                arrayOfData.CopyTo(payload.Payload, byteCounter);
                byteCounter += 4 * 4;
                payload.Payload[byteCounter++] = _OutputLineFILTER_3.FILTER_3_BYPASS;

                // If the serialized string needs more room than its PayloadLength reserved, CopyTo
                // throws and the method returns false.
                C1Packet.PayloadToByteArray(FILTER_3_ALLPayload).CopyTo(payload.Payload, byteCounter);
                byteCounter += FILTER_3_ALLPayload.Header.PayloadLength;

                // ID goes last, after the variable-length string, so its offset depends on that
                // string's length.
                arrayOfData = BitConverter.GetBytes(_OutputLineFILTER_3.ID);
                arrayOfData.CopyTo(payload.Payload, byteCounter);
                byteCounter += (uint)arrayOfData.Length;

                // Must run after the byte array is complete, because it sets the header length
                // from that array.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                success = false;
            }
            return success;
        }
        /// <summary>
        /// Sets the current object values from the payload object
        /// </summary>
        /// <param name="payload">The payload object containing the information to be set to the current object</param>
        /// <param name="isCopy">Incase of OutputLine copy we wouldn't assign ID of the paylod. Useful function for buddy payload stuff.</param>
        /// <returns>Whether or not the payload object was read without any errors</returns>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool success = true;
            // Any other payload type returns false without touching a field.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_3)
            {
                // Any exception, such as a payload too short for a read, makes the method return
                // false. Fields assigned before the exception keep their new values.
                try
                {
                    UInt32 arrayOffset = 0;

                    // Offsets match GetPayloadData: TYPE at 0, FCY at 1, GAIN at 17, BW at 33 and
                    // BYPASS at 49. Each float is read from the first 4 bytes of its 16-byte slot.
                    FILTER_3_TYPE = payload.Payload[arrayOffset++];
                    // Every value goes through its setter. Out-of-range numbers are clamped, and
                    // off-step ones are dropped without error, which keeps the previous value. The
                    // cast from float to decimal keeps at most 7 significant digits, so 1000.01f
                    // comes back as 1000.01 and passes the 0.01 step check. A NaN or infinite
                    // float makes the cast throw.
                    FILTER_3_FCY = (decimal)BitConverter.ToSingle(payload.Payload, (int)arrayOffset);
                    arrayOffset += 16;
                    FILTER_3_GAIN = (decimal)BitConverter.ToSingle(payload.Payload, (int)arrayOffset);
                    arrayOffset += 16;
                    FILTER_3_BW = (decimal)BitConverter.ToSingle(payload.Payload, (int)arrayOffset);
                    arrayOffset += 16;
                    FILTER_3_BYPASS = payload.Payload[arrayOffset++];
                    // ByteArrayToPayload moves arrayOffset past the nested string, which leaves it
                    // at the ID.
                    C1Packet.SPayload FILTER_3_ALLPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref arrayOffset);
                    // A decoded string longer than 3 characters is refused by the setter, and the
                    // old value stays.
                    FILTER_3_ALL = System.Text.Encoding.UTF8.GetString(FILTER_3_ALLPayload.Payload);
					// With isCopy the ID is left as it is, but the offset still moves past its 4
					// bytes.
					if (!isCopy)
					{
		                ID = BitConverter.ToUInt32(payload.Payload, (int)arrayOffset);
					}
                    arrayOffset += 4;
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
        /// Gets the information for this datatype in EPA Config format
        /// </summary>
        /// <param name="configString">out parameter; the EPA string associated with this datatype</param>
        public virtual void GetEPAConfigString(ref string configString)
        {
            // Sub-block 5 matches the literal 5 on each line and the case handled in
            // GetEPAMacroString.
            UInt16 subBlockNumber = 5;
            string configBeginning = (string.Format("{0},{1},", subBlockNumber, ID));
            GetEPAConfigString(configBeginning, ref configString);
        }
        /// <summary>
        /// Gets the information for this datatype in EPA Config format
        /// </summary>
        /// <param name="configBeginning">The beginning of the EPA string (usually the subblock number and ID)</param>
        /// <param name="configString">out parameter; the EPA string associated with this datatype</param>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // Appends one line per numeric parameter, TYPE through BYPASS. FILTER_3_ALL and ID get
            // no line of their own. With a beginning of "5,7," and TYPE 3, the first line is
            // "5,7,5,1,3\r\n". Appending to a null string starts from empty.
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineFILTER_3_BlockNumber, BrileNo.COutputLineFILTER_3.FILTER_3_TYPE_ParameterNumber, FILTER_3_TYPE);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineFILTER_3_BlockNumber, BrileNo.COutputLineFILTER_3.FILTER_3_FCY_ParameterNumber, FILTER_3_FCY);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineFILTER_3_BlockNumber, BrileNo.COutputLineFILTER_3.FILTER_3_GAIN_ParameterNumber, FILTER_3_GAIN);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineFILTER_3_BlockNumber, BrileNo.COutputLineFILTER_3.FILTER_3_BW_ParameterNumber, FILTER_3_BW);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineFILTER_3_BlockNumber, BrileNo.COutputLineFILTER_3.FILTER_3_BYPASS_ParameterNumber, FILTER_3_BYPASS);
        }
        /// <summary>
        /// Gets the information for this datatype in group EPA Config format
        /// </summary>
        /// <param name="configString">out parameter; the EPA string associated with this datatype</param>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            UInt16 subBlockNumber = 5;
            // Replaces configString rather than appending, with no trailing comma or line break.
            // ID 7 gives "5,7".
            configString = string.Format("{0},{1}",subBlockNumber, ID);
        }
        /// <summary>
        /// Gets the information for this datatype in EPA Macro string format
        /// </summary>
        /// <param name="prefix">prefix in EPA string, usually command name</param>
        /// <param name="subBlockNumber">sub block number in EPA string</param>
        /// <param name="parameterNumber">parameter number in EPA string</param>
        /// <param name="macrostring">out parameter; the macro EPA string associated with this datatype</param>
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string begin = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
            // Only sub-block 5 with parameter numbers 1 to 6 writes anything, and any other pair
            // leaves macrostring unchanged. The output is the prefix and the value only, so prefix
            // "X" with TYPE 3 gives "X,3".
            switch (subBlockNumber)
            {
                case 5:
                    switch (parameterNumber)
                    {
                        case 1:
                            macrostring = string.Format("{0},{1}", prefix, FILTER_3_TYPE);
                            break;
                        case 2:
                            macrostring = string.Format("{0},{1}", prefix, FILTER_3_FCY);
                            break;
                        case 3:
                            macrostring = string.Format("{0},{1}", prefix, FILTER_3_GAIN);
                            break;
                        case 4:
                            macrostring = string.Format("{0},{1}", prefix, FILTER_3_BW);
                            break;
                        case 5:
                            macrostring = string.Format("{0},{1}", prefix, FILTER_3_BYPASS);
                            break;
                        case 6:
                            macrostring = string.Format("{0},{1}", prefix, FILTER_3_ALL);
                            break;
                    }
                    break;
            }
        }
        /// <summary>
        /// Gets the maximum payload size in EPA format
        /// </summary>
        /// <param name="payloadLength">out parameter; the payload size in EPA format</param>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // The sum is 3 + 10 + 7 + 6 + 6 + 3 + 0 = 35, so the result is "35".
            uint maxLength = BrileNo.COutputLineFILTER_3.FILTER_3_TYPE_MaxParameterSize + BrileNo.COutputLineFILTER_3.FILTER_3_FCY_MaxParameterSize + BrileNo.COutputLineFILTER_3.FILTER_3_GAIN_MaxParameterSize + BrileNo.COutputLineFILTER_3.FILTER_3_BW_MaxParameterSize + BrileNo.COutputLineFILTER_3.FILTER_3_BYPASS_MaxParameterSize + BrileNo.COutputLineFILTER_3.FILTER_3_ALL_MaxParameterSize + BrileNo.COutputLineFILTER_3.ID_MaxParameterSize;
            payloadLength = string.Format("{0}", maxLength);
        }
        /// <summary>
        /// Gets the payload of this datatype in EPA payload format
        /// </summary>
        /// <param name="payload">out parameter; the EPA string associated with this datatype</param>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Each number is written with its maximum parameter size and the length of its current
            // text. FILTER_3_ALL is appended last at its own length, without padding.
            payload += C1Packet.ConvertNumberToString(FILTER_3_TYPE, BrileNo.COutputLineFILTER_3.FILTER_3_TYPE_MaxParameterSize, FILTER_3_TYPE.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)FILTER_3_FCY, BrileNo.COutputLineFILTER_3.FILTER_3_FCY_MaxParameterSize, FILTER_3_FCY.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)FILTER_3_GAIN, BrileNo.COutputLineFILTER_3.FILTER_3_GAIN_MaxParameterSize, FILTER_3_GAIN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)FILTER_3_BW, BrileNo.COutputLineFILTER_3.FILTER_3_BW_MaxParameterSize, FILTER_3_BW.ToString().Length);
            payload += C1Packet.ConvertNumberToString(FILTER_3_BYPASS, BrileNo.COutputLineFILTER_3.FILTER_3_BYPASS_MaxParameterSize, FILTER_3_BYPASS.ToString().Length);
            payload += FILTER_3_ALL;
        }
        /// <summary>
        /// Sets the value of this datatype from an EPA payload string
        /// </summary>
        /// <param name="payload">The EPA string to get the information from</param>
        public virtual void SetEPACommandPayload(string payload)
        {
            int offset = 0;
            // Fields are read in the order GetEPACommandPayload writes them, and the offset moves
            // past each one. Convert.ToByte throws for a number outside 0..255 and rounds a
            // fraction before the setter clamps. Nothing here catches, so exceptions reach the
            // caller with earlier fields already changed.
            FILTER_3_TYPE = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref offset, BrileNo.COutputLineFILTER_3.FILTER_3_TYPE_MaxParameterSize));
            FILTER_3_FCY = (decimal)C1Packet.ConvertStringToNumber(payload, ref offset, BrileNo.COutputLineFILTER_3.FILTER_3_FCY_MaxParameterSize);
            FILTER_3_GAIN = (decimal)C1Packet.ConvertStringToNumber(payload, ref offset, BrileNo.COutputLineFILTER_3.FILTER_3_GAIN_MaxParameterSize);
            FILTER_3_BW = (decimal)C1Packet.ConvertStringToNumber(payload, ref offset, BrileNo.COutputLineFILTER_3.FILTER_3_BW_MaxParameterSize);
            FILTER_3_BYPASS = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref offset, BrileNo.COutputLineFILTER_3.FILTER_3_BYPASS_MaxParameterSize));
            // Takes up to 3 characters, fewer when the payload ends sooner.
            FILTER_3_ALL = payload.Substring(offset, Math.Min((int)COutputLineFILTER_3.FILTER_3_ALL_MaxParameterSize, payload.Length - offset));
            offset += (int)COutputLineFILTER_3.FILTER_3_ALL_MaxParameterSize;
        }
        #endregion //Publics

        #region Protected Methods
        /// <param name="filter_3_type">FILTER_3_TYPE value to check for withing bounds</param>
        protected bool IsValidFILTER_3_TYPE(Byte filter_3_type)
        {
            bool isValid = true;
                 // Range is 0..11 with step 1.
                 if (filter_3_type < BrileNo.COutputLineFILTER_3.FILTER_3_TYPE_Min) isValid = false;
                 else if (filter_3_type > BrileNo.COutputLineFILTER_3.FILTER_3_TYPE_Max) isValid = false;
            else if (((filter_3_type - BrileNo.COutputLineFILTER_3.FILTER_3_TYPE_Min) % BrileNo.COutputLineFILTER_3.FILTER_3_TYPE_Increment) != 0) 
            {
                if (filter_3_type != BrileNo.COutputLineFILTER_3.FILTER_3_TYPE_Max) isValid = false; // special case
            }
            return isValid;
        }
        /// <param name="filter_3_fcy">FILTER_3_FCY value to check for withing bounds</param>
        protected bool IsValidFILTER_3_FCY(Decimal filter_3_fcy)
        {
            bool isValid = true;
            // The check works in thousandths as Int64. The step is 0.01, so the thousandths must
            // be a multiple of 10. 1000.01 gives 1000010 and passes, while 1000.015 gives 1000015
            // and fails. Convert.ToInt64 rounds first, so 1000.0101 becomes 1000010 and also
            // passes.
            if (Convert.ToInt64(filter_3_fcy*1000) < Convert.ToInt64(BrileNo.COutputLineFILTER_3.FILTER_3_FCY_Min*1000)) isValid = false;
            else if (Convert.ToInt64(filter_3_fcy*1000) > Convert.ToInt64(BrileNo.COutputLineFILTER_3.FILTER_3_FCY_Max*1000)) isValid = false;
            else if ((Convert.ToInt64(filter_3_fcy*1000) % Convert.ToInt64(BrileNo.COutputLineFILTER_3.FILTER_3_FCY_Increment*1000)) != 0) 
            {
                // A value off the step is still accepted when it equals the maximum.
                if (filter_3_fcy != BrileNo.COutputLineFILTER_3.FILTER_3_FCY_Max) isValid = false; // special case
            }
            return isValid;
        }
        /// <param name="filter_3_gain">FILTER_3_GAIN value to check for withing bounds</param>
        protected bool IsValidFILTER_3_GAIN(Decimal filter_3_gain)
        {
            bool isValid = true;
            // Negative gains work the same way: -12.345 gives -12345, whose remainder of -5 is not
            // zero, so it fails.
            if (Convert.ToInt64(filter_3_gain*1000) < Convert.ToInt64(BrileNo.COutputLineFILTER_3.FILTER_3_GAIN_Min*1000)) isValid = false;
            else if (Convert.ToInt64(filter_3_gain*1000) > Convert.ToInt64(BrileNo.COutputLineFILTER_3.FILTER_3_GAIN_Max*1000)) isValid = false;
            else if ((Convert.ToInt64(filter_3_gain*1000) % Convert.ToInt64(BrileNo.COutputLineFILTER_3.FILTER_3_GAIN_Increment*1000)) != 0) 
            {
                if (filter_3_gain != BrileNo.COutputLineFILTER_3.FILTER_3_GAIN_Max) isValid = false; // special case
            }
            return isValid;
        }
        /// <param name="filter_3_bw">FILTER_3_BW value to check for withing bounds</param>
        protected bool IsValidFILTER_3_BW(Decimal filter_3_bw)
        {
            bool isValid = true;
            // The minimum 0.05 gives 50, a multiple of 10, so the bound itself passes.
            if (Convert.ToInt64(filter_3_bw*1000) < Convert.ToInt64(BrileNo.COutputLineFILTER_3.FILTER_3_BW_Min*1000)) isValid = false;
            else if (Convert.ToInt64(filter_3_bw*1000) > Convert.ToInt64(BrileNo.COutputLineFILTER_3.FILTER_3_BW_Max*1000)) isValid = false;
            else if ((Convert.ToInt64(filter_3_bw*1000) % Convert.ToInt64(BrileNo.COutputLineFILTER_3.FILTER_3_BW_Increment*1000)) != 0) 
            {
                if (filter_3_bw != BrileNo.COutputLineFILTER_3.FILTER_3_BW_Max) isValid = false; // special case
            }
            return isValid;
        }
        /// <param name="filter_3_bypass">FILTER_3_BYPASS value to check for withing bounds</param>
        protected bool IsValidFILTER_3_BYPASS(Byte filter_3_bypass)
        {
            bool isValid = true;
                 if (filter_3_bypass < BrileNo.COutputLineFILTER_3.FILTER_3_BYPASS_Min) isValid = false;
                 else if (filter_3_bypass > BrileNo.COutputLineFILTER_3.FILTER_3_BYPASS_Max) isValid = false;
            else if (((filter_3_bypass - BrileNo.COutputLineFILTER_3.FILTER_3_BYPASS_Min) % BrileNo.COutputLineFILTER_3.FILTER_3_BYPASS_Increment) != 0) 
            {
                if (filter_3_bypass != BrileNo.COutputLineFILTER_3.FILTER_3_BYPASS_Max) isValid = false; // special case
            }
            return isValid;
        }
        /// <param name="filter_3_all">FILTER_3_ALL value to check for withing bounds</param>
        protected bool IsValidFILTER_3_ALL(string filter_3_all)
        {
            bool isValid = true;
            // Only the length is checked, 0 to 3 characters, not the content.
            if (filter_3_all == null) isValid = false;
            else if (filter_3_all.Length < BrileNo.COutputLineFILTER_3.FILTER_3_ALL_Min) isValid = false;
            else if (filter_3_all.Length > BrileNo.COutputLineFILTER_3.FILTER_3_ALL_Max) isValid = false;
            return isValid;
        }
        /// <param name="id">ID value to check for withing bounds</param>
        protected bool IsValidID(UInt32 id)
        {
            bool isValid = true;
                 // Valid range is 0 to 0xFFFFFF00.
                 if (id < BrileNo.COutputLineFILTER_3.ID_Min) isValid = false;
                 else if (id > BrileNo.COutputLineFILTER_3.ID_Max) isValid = false;
            else if (((id - BrileNo.COutputLineFILTER_3.ID_Min) % BrileNo.COutputLineFILTER_3.ID_Increment) != 0) 
            {
                if (id != BrileNo.COutputLineFILTER_3.ID_Max) isValid = false; // special case
            }
            return isValid;
        }

        #endregion //Protected Methods

        #region Private Methods

        /// <summary>
        /// GetPayloadData builds the packet field by field, not from this struct, so the field
        /// order and packing here do not set the wire layout.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private struct SOutputLineFILTER_3
        {
            public Byte FILTER_3_TYPE;
            public Decimal FILTER_3_FCY;
            public Decimal FILTER_3_GAIN;
            public Decimal FILTER_3_BW;
            public Byte FILTER_3_BYPASS;
            public string FILTER_3_ALL;
            public UInt32 ID;
        }
        /// <summary>
        /// Held by value, and its string starts as null until the constructor assigns it.
        /// </summary>
        private COutputLineFILTER_3.SOutputLineFILTER_3 _OutputLineFILTER_3;
        #endregion //Private Methods

        #region Events
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // Called only after a value is stored, so handlers read the new value.
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
        #endregion //Events
    }
}
