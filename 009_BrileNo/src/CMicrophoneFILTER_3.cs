using System;

namespace BrileNo
{
    /// <summary>
    /// CMicrophone FILTER_3 Object class
    /// </summary>
    public class CMicrophoneFILTER_3 : IMicrophoneFILTER_3, System.ComponentModel.INotifyPropertyChanged
    {
        #region Local Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public CMicrophoneFILTER_3()
        {
            // Gives the string field a non-null value directly, before any setter runs, so the
            // struct never holds null for FILTER_3_ALL.
            _MicrophoneFILTER_3.FILTER_3_ALL = string.Empty;

            // Defaults go through the property setters, so each is range-checked and raises
            // PropertyChanged. No handler can be attached yet during construction. Because the
            // method is virtual, an override runs here before a derived constructor's body.
            SetDefaultValues();
        }
        
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="microphonefilter_3">CMicrophoneFILTER_3 object to copy into this new object</param>
        public CMicrophoneFILTER_3(CMicrophoneFILTER_3 microphonefilter_3)
            : this()
        {
            // Defaults are applied first by this(), then overwritten. Every source value already
            // passed the same checks, so all seven fields are copied.
            SetValues(microphonefilter_3);
        }
        
        /// <summary>
        /// Destructor
        /// </summary>
        ~CMicrophoneFILTER_3()
        {
        }

        #endregion

        #region Local Properties (Get/Set)

        /// <summary>
        /// Gets/Sets the Microphone FILTER_3 FILTER_3_TYPE value
        /// </summary>
        public byte FILTER_3_TYPE
        {
            get
            {
                return _MicrophoneFILTER_3.FILTER_3_TYPE;
            }
            set
            {
                // A value that fails the check is dropped silently: no exception, no event, and
                // the old value stays.
                if (IsValidFILTER_3_TYPE(value))
                {
                    _MicrophoneFILTER_3.FILTER_3_TYPE = value;
                    // Raised on every accepted assignment, even when the new value equals the old
                    // one.
                    OnPropertyChanged("FILTER_3_TYPE");
                }
            }
        }
        /// <summary>
        /// Gets/Sets the Microphone FILTER_3 FILTER_3_FCY value
        /// </summary>
        public decimal FILTER_3_FCY
        {
            get
            {
                return _MicrophoneFILTER_3.FILTER_3_FCY;
            }
            set
            {
                // For the decimal setters, NaN or infinity makes Convert.ToInt64 in the validator
                // throw OverflowException instead of being ignored.
                if (IsValidFILTER_3_FCY(value))
                {
                    _MicrophoneFILTER_3.FILTER_3_FCY = value;
                    OnPropertyChanged("FILTER_3_FCY");
                }
            }
        }
        /// <summary>
        /// Gets/Sets the Microphone FILTER_3 FILTER_3_GAIN value
        /// </summary>
        public decimal FILTER_3_GAIN
        {
            get
            {
                return _MicrophoneFILTER_3.FILTER_3_GAIN;
            }
            set
            {
                if (IsValidFILTER_3_GAIN(value))
                {
                    _MicrophoneFILTER_3.FILTER_3_GAIN = value;
                    OnPropertyChanged("FILTER_3_GAIN");
                }
            }
        }
        /// <summary>
        /// Gets/Sets the Microphone FILTER_3 FILTER_3_BW value
        /// </summary>
        public decimal FILTER_3_BW
        {
            get
            {
                return _MicrophoneFILTER_3.FILTER_3_BW;
            }
            set
            {
                if (IsValidFILTER_3_BW(value))
                {
                    _MicrophoneFILTER_3.FILTER_3_BW = value;
                    OnPropertyChanged("FILTER_3_BW");
                }
            }
        }
        /// <summary>
        /// Gets/Sets the Microphone FILTER_3 FILTER_3_BYPASS value
        /// </summary>
        public byte FILTER_3_BYPASS
        {
            get
            {
                return _MicrophoneFILTER_3.FILTER_3_BYPASS;
            }
            set
            {
                if (IsValidFILTER_3_BYPASS(value))
                {
                    _MicrophoneFILTER_3.FILTER_3_BYPASS = value;
                    OnPropertyChanged("FILTER_3_BYPASS");
                }
            }
        }
        /// <summary>
        /// Gets/Sets the Microphone FILTER_3 FILTER_3_ALL value
        /// </summary>
        public string FILTER_3_ALL
        {
            get
            {
                return _MicrophoneFILTER_3.FILTER_3_ALL;
            }
            set
            {
                // Null, or a string longer than 3 characters, is ignored and the previous text is
                // kept.
                if (IsValidFILTER_3_ALL(value))
                {
                    _MicrophoneFILTER_3.FILTER_3_ALL = value;
                    OnPropertyChanged("FILTER_3_ALL");
                }
            }
        }
        /// <summary>
        /// Gets/Sets the Microphone FILTER_3 ID value
        /// </summary>
        public uint ID
        {
            get
            {
                return _MicrophoneFILTER_3.ID;
            }
            set
            {
                // Values from 0xFFFFFF01 to 0xFFFFFFFF (the top 255 of the uint range) are
                // rejected, so ID never holds them.
                if (IsValidID(value))
                {
                    _MicrophoneFILTER_3.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        #endregion

        #region Local Static Properties

        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_TYPE Maximum Value
        /// </summary>
        static public byte FILTER_3_TYPE_Max
        {
            // Keep equal to the upper bound written as a literal in IsValidFILTER_3_TYPE; the
            // check does not read this property.
            get { return 11; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_TYPE Minimum Value
        /// </summary>
        static public byte FILTER_3_TYPE_Min
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_TYPE Default Value
        /// </summary>
        static public byte FILTER_3_TYPE_Default
        {
            // SetDefaultValues uses the literal 3, not this property; change both together.
            get { return 3; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_TYPE Increment Value
        /// </summary>
        static public byte FILTER_3_TYPE_Increment
        {
            get { return 1; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_TYPE Precision Value
        /// </summary>
        static public byte FILTER_3_TYPE_Precision
        {
            get { return 1; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_TYPE ReadOnly flag
        /// </summary>
        static public bool FILTER_3_TYPE_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_TYPE Array Count
        /// </summary>
        static public uint FILTER_3_TYPE_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_TYPE Description
        /// </summary>
        static public string FILTER_3_TYPE_Description
        {
            get { return "TYPE"; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_TYPE Parameter Number
        /// </summary>
        static public uint FILTER_3_TYPE_ParameterNumber
        {
            // Parameter numbers 1 to 6 are the same numbers written into the config lines and
            // matched by the switch in GetEPAMacroString.
            get { return 1; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_TYPE Maximum Parameter Size for the EPA Command Payload
        /// </summary>
        static public uint FILTER_3_TYPE_MaxParameterSize
        {
            // The sizes 3, 10, 7, 6, 6, 3 and 0 are summed by GetEPAPayloadLength to 35. They also
            // set the field widths in GetEPACommandPayload and SetEPACommandPayload.
            get { return 3; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_TYPE Commonly Known PropertyID
        /// </summary>
        static public uint FILTER_3_TYPE_PropertyID
        {
            get { return 22; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_FCY Maximum Value
        /// </summary>
        static public decimal FILTER_3_FCY_Max
        {
            // IsValidFILTER_3_FCY checks this in thousandths: 20000 is tested as 20000000.
            get { return 20000; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_FCY Minimum Value
        /// </summary>
        static public decimal FILTER_3_FCY_Min
        {
            // Tested as 20000 in thousandths by IsValidFILTER_3_FCY.
            get { return 20; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_FCY Default Value
        /// </summary>
        static public decimal FILTER_3_FCY_Default
        {
            get { return 1000; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_FCY Increment Value
        /// </summary>
        static public decimal FILTER_3_FCY_Increment
        {
            // A step of 0.01 is 10 thousandths, the divisor in the step check.
            get { return 0.01m; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_FCY Precision Value
        /// </summary>
        static public byte FILTER_3_FCY_Precision
        {
            get { return 2; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_FCY ReadOnly flag
        /// </summary>
        static public bool FILTER_3_FCY_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_FCY Array Count
        /// </summary>
        static public uint FILTER_3_FCY_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_FCY Description
        /// </summary>
        static public string FILTER_3_FCY_Description
        {
            get { return "FCY"; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_FCY Parameter Number
        /// </summary>
        static public uint FILTER_3_FCY_ParameterNumber
        {
            get { return 2; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_FCY Maximum Parameter Size for the EPA Command Payload
        /// </summary>
        static public uint FILTER_3_FCY_MaxParameterSize
        {
            get { return 10; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_FCY Commonly Known PropertyID
        /// </summary>
        static public uint FILTER_3_FCY_PropertyID
        {
            get { return 23; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_GAIN Maximum Value
        /// </summary>
        static public decimal FILTER_3_GAIN_Max
        {
            // GAIN limits of plus and minus 15 appear in the validator as plus and minus 15000.
            get { return 15; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_GAIN Minimum Value
        /// </summary>
        static public decimal FILTER_3_GAIN_Min
        {
            get { return -15; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_GAIN Default Value
        /// </summary>
        static public decimal FILTER_3_GAIN_Default
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_GAIN Increment Value
        /// </summary>
        static public decimal FILTER_3_GAIN_Increment
        {
            get { return 0.01m; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_GAIN Precision Value
        /// </summary>
        static public byte FILTER_3_GAIN_Precision
        {
            get { return 2; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_GAIN ReadOnly flag
        /// </summary>
        static public bool FILTER_3_GAIN_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_GAIN Array Count
        /// </summary>
        static public uint FILTER_3_GAIN_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_GAIN Description
        /// </summary>
        static public string FILTER_3_GAIN_Description
        {
            get { return "GAIN"; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_GAIN Parameter Number
        /// </summary>
        static public uint FILTER_3_GAIN_ParameterNumber
        {
            get { return 3; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_GAIN Maximum Parameter Size for the EPA Command Payload
        /// </summary>
        static public uint FILTER_3_GAIN_MaxParameterSize
        {
            get { return 7; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_GAIN Commonly Known PropertyID
        /// </summary>
        static public uint FILTER_3_GAIN_PropertyID
        {
            get { return 24; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BW Maximum Value
        /// </summary>
        static public decimal FILTER_3_BW_Max
        {
            // BW limits of 0 and 5 appear in the validator as 0 and 5000.
            get { return 5; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BW Minimum Value
        /// </summary>
        static public decimal FILTER_3_BW_Min
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BW Default Value
        /// </summary>
        static public decimal FILTER_3_BW_Default
        {
            get { return 3; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BW Increment Value
        /// </summary>
        static public decimal FILTER_3_BW_Increment
        {
            get { return 0.01m; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BW Precision Value
        /// </summary>
        static public byte FILTER_3_BW_Precision
        {
            get { return 2; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BW ReadOnly flag
        /// </summary>
        static public bool FILTER_3_BW_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BW Array Count
        /// </summary>
        static public uint FILTER_3_BW_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BW Description
        /// </summary>
        static public string FILTER_3_BW_Description
        {
            get { return "BW"; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BW Parameter Number
        /// </summary>
        static public uint FILTER_3_BW_ParameterNumber
        {
            get { return 4; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BW Maximum Parameter Size for the EPA Command Payload
        /// </summary>
        static public uint FILTER_3_BW_MaxParameterSize
        {
            get { return 6; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BW Commonly Known PropertyID
        /// </summary>
        static public uint FILTER_3_BW_PropertyID
        {
            get { return 25; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BYPASS Maximum Value
        /// </summary>
        static public byte FILTER_3_BYPASS_Max
        {
            // BYPASS is limited to 0 or 1; the default is 1.
            get { return 1; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BYPASS Minimum Value
        /// </summary>
        static public byte FILTER_3_BYPASS_Min
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BYPASS Default Value
        /// </summary>
        static public byte FILTER_3_BYPASS_Default
        {
            get { return 1; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BYPASS Increment Value
        /// </summary>
        static public byte FILTER_3_BYPASS_Increment
        {
            get { return 1; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BYPASS Precision Value
        /// </summary>
        static public byte FILTER_3_BYPASS_Precision
        {
            get { return 1; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BYPASS ReadOnly flag
        /// </summary>
        static public bool FILTER_3_BYPASS_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BYPASS Array Count
        /// </summary>
        static public uint FILTER_3_BYPASS_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BYPASS Description
        /// </summary>
        static public string FILTER_3_BYPASS_Description
        {
            get { return "BYPASS"; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BYPASS Parameter Number
        /// </summary>
        static public uint FILTER_3_BYPASS_ParameterNumber
        {
            get { return 5; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BYPASS Maximum Parameter Size for the EPA Command Payload
        /// </summary>
        static public uint FILTER_3_BYPASS_MaxParameterSize
        {
            get { return 6; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_BYPASS Commonly Known PropertyID
        /// </summary>
        static public uint FILTER_3_BYPASS_PropertyID
        {
            get { return 26; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_ALL Maximum Value
        /// </summary>
        static public uint FILTER_3_ALL_Max
        {
            // The 3 here matches the length limit in IsValidFILTER_3_ALL and the 3 characters
            // SetEPACommandPayload takes for this field.
            get { return 3; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_ALL Minimum Value
        /// </summary>
        static public uint FILTER_3_ALL_Min
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_ALL Default Value
        /// </summary>
        static public uint FILTER_3_ALL_Default
        {
            get { return 1; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_ALL Increment Value
        /// </summary>
        static public uint FILTER_3_ALL_Increment
        {
            get { return 1; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_ALL Precision Value
        /// </summary>
        static public byte FILTER_3_ALL_Precision
        {
            get { return 1; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_ALL ReadOnly flag
        /// </summary>
        static public bool FILTER_3_ALL_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_ALL Array Count
        /// </summary>
        static public uint FILTER_3_ALL_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_ALL Description
        /// </summary>
        static public string FILTER_3_ALL_Description
        {
            get { return "ALL"; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_ALL Parameter Number
        /// </summary>
        static public uint FILTER_3_ALL_ParameterNumber
        {
            get { return 6; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_ALL Maximum Parameter Size for the EPA Command Payload
        /// </summary>
        static public uint FILTER_3_ALL_MaxParameterSize
        {
            get { return 3; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 FILTER_3_ALL Commonly Known PropertyID
        /// </summary>
        static public uint FILTER_3_ALL_PropertyID
        {
            get { return 27; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 ID Maximum Value
        /// </summary>
        static public uint ID_Max
        {
            // 0xFFFFFF00 is 4294967040. It is also written as a literal in IsValidID.
            get { return 0xFFFFFF00; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 ID Minimum Value
        /// </summary>
        static public uint ID_Min
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 ID Default Value
        /// </summary>
        static public uint ID_Default
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 ID Increment Value
        /// </summary>
        static public uint ID_Increment
        {
            get { return 1; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 ID Precision Value
        /// </summary>
        static public byte ID_Precision
        {
            get { return 1; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 ID ReadOnly flag
        /// </summary>
        static public bool ID_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 ID Array Count
        /// </summary>
        static public uint ID_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 ID Description
        /// </summary>
        static public string ID_Description
        {
            get { return ""; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 ID Parameter Number
        /// </summary>
        static public uint ID_ParameterNumber
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 ID Maximum Parameter Size for the EPA Command Payload
        /// </summary>
        static public uint ID_MaxParameterSize
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_3 ID Commonly Known PropertyID
        /// </summary>
        static public uint ID_PropertyID
        {
            get { return 257; }
        }
        #endregion

        #region Local Methods

        /// <summary>
        /// Allows the object to reset all its properties to its default values.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            //Set the CMicrophoneFILTER_3 object to the default values
            FILTER_3_TYPE = 3;
            // These literals match the _Default properties, except FILTER_3_ALL, which is set to
            // an empty string.
            FILTER_3_FCY = 1000;
            FILTER_3_GAIN = 0;
            FILTER_3_BW = 3;
            FILTER_3_BYPASS = 1;
            // An empty string passes IsValidFILTER_3_ALL because only null and lengths over 3 are
            // rejected.
            FILTER_3_ALL = "";
            ID = 0;
        }
        /// <summary>
        /// Allows the object to set its properties to the values specified.
        /// </summary>
        /// <param name="microphonefilter_3">CMicrophoneFILTER_3 object to copy into this object</param>
        public void SetValues(CMicrophoneFILTER_3 microphonefilter_3)
        {
            // A null argument throws NullReferenceException before any field changes. Each
            // assignment is checked again and raises PropertyChanged.
            FILTER_3_TYPE = microphonefilter_3.FILTER_3_TYPE;
            FILTER_3_FCY = microphonefilter_3.FILTER_3_FCY;
            FILTER_3_GAIN = microphonefilter_3.FILTER_3_GAIN;
            FILTER_3_BW = microphonefilter_3.FILTER_3_BW;
            FILTER_3_BYPASS = microphonefilter_3.FILTER_3_BYPASS;
            FILTER_3_ALL = microphonefilter_3.FILTER_3_ALL;
            ID = microphonefilter_3.ID;
        }
        /// <summary>
        /// Equals operator to determine if the value of object compared to this object are equal.
        /// </summary>
        /// <param name="other">Another CMicrophoneFILTER_3 object to compare with this</param>
        /// <returns>true if the objects are equal; otherwise, false if they are not equal</returns>
        public override bool Equals(object other)
        {
            // Compares the stored fields directly. Floats must match exactly, and the string uses
            // ordinal equality, so null equals only null.
            return ((other is CMicrophoneFILTER_3) && (_MicrophoneFILTER_3.FILTER_3_TYPE == ((CMicrophoneFILTER_3)other)._MicrophoneFILTER_3.FILTER_3_TYPE) && (_MicrophoneFILTER_3.FILTER_3_FCY == ((CMicrophoneFILTER_3)other)._MicrophoneFILTER_3.FILTER_3_FCY) && (_MicrophoneFILTER_3.FILTER_3_GAIN == ((CMicrophoneFILTER_3)other)._MicrophoneFILTER_3.FILTER_3_GAIN) && (_MicrophoneFILTER_3.FILTER_3_BW == ((CMicrophoneFILTER_3)other)._MicrophoneFILTER_3.FILTER_3_BW) && (_MicrophoneFILTER_3.FILTER_3_BYPASS == ((CMicrophoneFILTER_3)other)._MicrophoneFILTER_3.FILTER_3_BYPASS) && (_MicrophoneFILTER_3.FILTER_3_ALL == ((CMicrophoneFILTER_3)other)._MicrophoneFILTER_3.FILTER_3_ALL) && (_MicrophoneFILTER_3.ID == ((CMicrophoneFILTER_3)other)._MicrophoneFILTER_3.ID));
        }
        /// <summary>
        /// Returns a hash code for this CMicrophoneFILTER_3 object.
        /// </summary>
        /// <returns>The hash code for this CMicrophoneFILTER_3 object.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Checks to see if the data on the interface is valid
        /// </summary>
        /// <returns>true if the data is valid</returns>
        public virtual bool IsValid()
        {
            // check each property see if it is valid
            return ((IsValidFILTER_3_TYPE(_MicrophoneFILTER_3.FILTER_3_TYPE)) ||
                    (IsValidFILTER_3_FCY(_MicrophoneFILTER_3.FILTER_3_FCY)) ||
                    (IsValidFILTER_3_GAIN(_MicrophoneFILTER_3.FILTER_3_GAIN)) ||
                    (IsValidFILTER_3_BW(_MicrophoneFILTER_3.FILTER_3_BW)) ||
                    (IsValidFILTER_3_BYPASS(_MicrophoneFILTER_3.FILTER_3_BYPASS)) ||
                    (IsValidFILTER_3_ALL(_MicrophoneFILTER_3.FILTER_3_ALL)) ||
                    (IsValidID(_MicrophoneFILTER_3.ID))
                );
        }
        /// <summary>
        /// Gets the payload data associated with this object to be send to the EPA.
        /// </summary>
        /// <param name="payload">Out parameter representing the payload to send to the EPA</param>
        /// <returns>true if the payload was successfully made; otherwise, false</returns>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            // Builds the binary form of this object with payload type 32. The field order and
            // widths must match SetPayloadData exactly.
            bool retVal = true;

            // Initialize the payload
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_3, 2);

            try
            {
                
                // Create sub payload for the string
                C1Packet.SPayload subPayloadFILTER_3_ALL = C1Packet.CreateStringPayload(_MicrophoneFILTER_3.FILTER_3_ALL, 0);

                uint index = 0;
                // 14 fixed bytes come before the string (1 TYPE, 4 FCY, 4 GAIN, 4 BW, 1 BYPASS),
                // and 4 ID bytes come after it. With a string sub-payload of length L, the array
                // is 18 + L bytes.
                uint payloadLength = 14 + subPayloadFILTER_3_ALL.Header.PayloadLength + 4;

                // initialize length based on parameter values
                payload.Payload = new byte[payloadLength];

                
                // Set FILTER_3_TYPE
                payload.Payload[index++] = _MicrophoneFILTER_3.FILTER_3_TYPE;

                // Set FILTER_3_FCY
                BitConverter.GetBytes((float)_MicrophoneFILTER_3.FILTER_3_FCY).CopyTo(payload.Payload, index);
                // BitConverter writes in the machine's byte order, which is little-endian on x86
                // and x64. The reader must use the same order.
                index += sizeof(float);
                
                // Set FILTER_3_GAIN
                BitConverter.GetBytes((float)_MicrophoneFILTER_3.FILTER_3_GAIN).CopyTo(payload.Payload, index);
                index += sizeof(float);
                
                // Set FILTER_3_BW
                BitConverter.GetBytes((float)_MicrophoneFILTER_3.FILTER_3_BW).CopyTo(payload.Payload, index);
                index += sizeof(float);
                
                // Set FILTER_3_BYPASS
                payload.Payload[index++] = _MicrophoneFILTER_3.FILTER_3_BYPASS;

                // Set FILTER_3_ALL
                // need to put the string payload into the payload, add length of string payload Header first
                C1Packet.PayloadToByteArray(subPayloadFILTER_3_ALL).CopyTo(payload.Payload, index);
                // The string takes a variable number of bytes, so the ID offset depends on the
                // sub-payload length.
                index += subPayloadFILTER_3_ALL.Header.PayloadLength;

                // Set ID
                BitConverter.GetBytes(_MicrophoneFILTER_3.ID).CopyTo(payload.Payload, index);
                index += sizeof(UInt32);

                // calculate the new payload length, as metadata may not be the same size as originally calculated.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch 
            {
                // Any exception ends up here. The payload may already be initialised and partly
                // filled, so callers must check the return value.
                retVal = false;
            }

            return retVal;
        }
        /// <summary>
        /// Sets the data for this object based on the payload received from interface.
        /// </summary>
        /// <param name="payload">Payload to parse for this object's data</param>
        /// <param name="isCopy">Indicates that we are supposed to copy data and ignore metadata like IDs</param>
        /// <returns>true if the payload was successfully parsed; otherwise, false</returns>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool retVal = true;

            // Only type 32, the type written by GetPayloadData, is parsed. Any other type leaves
            // every field unchanged.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_3)
            {

                try
                {
                    // Reads in the same order as GetPayloadData: TYPE at offset 0, FCY at 1, GAIN
                    // at 5, BW at 9, BYPASS at 13, then the string, then ID. A value that fails
                    // its range check is ignored and the method still returns true.
                    uint index = 0;

                
                    // Get FILTER_3_TYPE
                    FILTER_3_TYPE = payload.Payload[index++];

                    // Get FILTER_3_FCY
                    FILTER_3_FCY = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                    index += sizeof(float);
                    
                    // Get FILTER_3_GAIN
                    FILTER_3_GAIN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                    index += sizeof(float);
                    
                    // Get FILTER_3_BW
                    FILTER_3_BW = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                    index += sizeof(float);
                    
                    // Get FILTER_3_BYPASS
                    FILTER_3_BYPASS = payload.Payload[index++];

                    // Get FILTER_3_ALL
                    // need to parse the string payload embedded in the payload, remove header length first
                    C1Packet.SPayload subPayloadFILTER_3_ALL = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    // Decoded as UTF-8. Text longer than 3 characters is ignored by the setter,
                    // and the old value stays.
                    FILTER_3_ALL = System.Text.Encoding.UTF8.GetString(subPayloadFILTER_3_ALL.Payload);

                    // A copy keeps this object's own ID. The index still moves past the 4 ID bytes
                    // so the layout stays aligned.
                    if (!isCopy) {
                        // Get ID
                        ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    }
                    index += sizeof(UInt32);
                }
                catch 
                {
                    // Fields read before the exception keep their new values, so a failed parse
                    // can leave the object partly updated.
                    retVal = false;
                }
            }
            else
            {
                // The object is left untouched when the type does not match.
                retVal = false;
            }

            return retVal;
        }
        /// <summary>
        /// populate reference parameter with object's epa configuration string
        /// This function only generates the "config add" portion of the config string.
        /// </summary>
        /// <param name="configString">Object's config string (out)</param>
        public virtual void GetEPAConfigString( ref string configString )
        {
            /* Build the beginning of the config string */
            string configBeginning = string.Format("{0},{1},",
                Constants.MicrophoneFILTER_3_BlockNumber, ID);

            // Now handle the parameters of this object
            GetEPAConfigString(configBeginning, ref configString);
        }
        /// <summary>
        /// populate reference parameter with object's epa configuration string
        /// This function only generates the "config add" portion of the config string.
        /// </summary>
        /// <param name="configBeginning">Beginning of config string (to append to)</param>
        /// <param name="configString">Object's config string (out)</param>
        public virtual void GetEPAConfigString( string configBeginning, ref string configString )
        {

            /* Add FILTER_3_TYPE string */
            configString += string.Format("{0}{1},{2},{3}\r\n", 
                configBeginning, Constants.MicrophoneFILTER_3_BlockNumber, Constants.FILTER_3_TYPE_ParameterNumber, FILTER_3_TYPE);

            /* Add FILTER_3_FCY string */
            configString += string.Format("{0}{1},{2},{3}\r\n", 
                configBeginning, Constants.MicrophoneFILTER_3_BlockNumber, Constants.FILTER_3_FCY_ParameterNumber, FILTER_3_FCY);

            /* Add FILTER_3_GAIN string */
            configString += string.Format("{0}{1},{2},{3}\r\n", 
                configBeginning, Constants.MicrophoneFILTER_3_BlockNumber, Constants.FILTER_3_GAIN_ParameterNumber, FILTER_3_GAIN);

            /* Add FILTER_3_BW string */
            configString += string.Format("{0}{1},{2},{3}\r\n", 
                configBeginning, Constants.MicrophoneFILTER_3_BlockNumber, Constants.FILTER_3_BW_ParameterNumber, FILTER_3_BW);

            /* Add FILTER_3_BYPASS string */
            configString += string.Format("{0}{1},{2},{3}\r\n", 
                configBeginning, Constants.MicrophoneFILTER_3_BlockNumber, Constants.FILTER_3_BYPASS_ParameterNumber, FILTER_3_BYPASS);

            /* Add FILTER_3_ALL string */
            configString += string.Format("{0}{1},{2},{3}\r\n", 
                configBeginning, Constants.MicrophoneFILTER_3_BlockNumber, Constants.FILTER_3_ALL_ParameterNumber, FILTER_3_ALL);

        }
        /// <summary>
        /// populate reference parameter with object's epa configuration string
        /// This function only generates the "group" portion of the config string.
        /// </summary>
        /// <param name="configString">Object's group config string (out)</param>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            /* Build the beginning of the config string */
            configString = string.Format("{0},{1}",
                Constants.MicrophoneFILTER_3_BlockNumber, ID);
        }
        /// <summary>
        /// populate reference parameter with object's epa macro string
        /// </summary>
        /// <param name="prefix">Prefix for the macro command</param>
        /// <param name="subBlockNumber">The sub block number</param>
        /// <param name="parameterNumber">The parameter number to get the macro string for</param>
        /// <param name="macrostring">Output string that contains the macro for the parameter(s)</param>
        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            // Build the beginning of the macro string
            string macroBeginning = string.Format("{0},{1},{2},",
                prefix, subBlockNumber, parameterNumber);

            // match the block and parameter
            if (subBlockNumber == 9)
            {
                // Only sub block 9 with parameters 1 to 6 produces output, in the form
                // "prefix,value". For example, a GAIN of 0 with prefix "P" gives "P,0". Any other
                // sub block or parameter number leaves macrostring as it was. Floats are formatted
                // with the current culture.
                switch (parameterNumber)
                {
                    // add strings for all the parameters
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
            }
        }
        /// <summary>
        /// populate reference parameter with object's epa payload length
        /// </summary>
        /// <param name="payloadLength">Object's payload length</param>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // this is the maximum size (if a parameter was missing the actual could be smaller)
            UInt32 lPayloadSize = FILTER_3_TYPE_MaxParameterSize + 
				FILTER_3_FCY_MaxParameterSize + 
				FILTER_3_GAIN_MaxParameterSize + 
				FILTER_3_BW_MaxParameterSize + 
				FILTER_3_BYPASS_MaxParameterSize + 
				FILTER_3_ALL_MaxParameterSize + 
				ID_MaxParameterSize;

            // Always "35": 3 + 10 + 7 + 6 + 6 + 3 + 0. This is a maximum and does not depend on
            // the current values.
            payloadLength = string.Format("{0}", lPayloadSize);
        }
        /// <summary>
        /// populate reference parameter with object's EPA command payload
        /// </summary>
        /// <param name="payload">Object's EPA command payload</param>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            /* Convert FILTER_3_TYPE to a string so it can be added to the payload */
            payload += C1Packet.ConvertNumberToString(FILTER_3_TYPE, FILTER_3_TYPE_MaxParameterSize, FILTER_3_TYPE.ToString().Length );

            /* Convert FILTER_3_FCY to a string so it can be added to the payload */
            payload += C1Packet.ConvertNumberToString((double)FILTER_3_FCY, FILTER_3_FCY_MaxParameterSize, FILTER_3_FCY.ToString().Length );

            /* Convert FILTER_3_GAIN to a string so it can be added to the payload */
            payload += C1Packet.ConvertNumberToString((double)FILTER_3_GAIN, FILTER_3_GAIN_MaxParameterSize, FILTER_3_GAIN.ToString().Length );

            /* Convert FILTER_3_BW to a string so it can be added to the payload */
            payload += C1Packet.ConvertNumberToString((double)FILTER_3_BW, FILTER_3_BW_MaxParameterSize, FILTER_3_BW.ToString().Length );

            /* Convert FILTER_3_BYPASS to a string so it can be added to the payload */
            payload += C1Packet.ConvertNumberToString(FILTER_3_BYPASS, FILTER_3_BYPASS_MaxParameterSize, FILTER_3_BYPASS.ToString().Length );

            /* Convert FILTER_3_ALL to a string so it can be added to the payload */
            payload += FILTER_3_ALL;

        }
        /// <summary>
        /// populate object's properties based on parameter value pairs from EPA command payload
        /// </summary>
        /// <param name="payload">Values from parsing the EPA command payload</param>
        public virtual void SetEPACommandPayload(string payload)
        {
            // Fields are read in the same order and with the same maximum sizes used by
            // GetEPACommandPayload. The index advances through the string after each one.
            int index = 0;

            /* Get FILTER_3_TYPE from payload*/
            FILTER_3_TYPE = Convert.ToByte( C1Packet.ConvertStringToNumber(payload, ref index, FILTER_3_TYPE_MaxParameterSize) );
            /* Get FILTER_3_FCY from payload*/
            FILTER_3_FCY = (decimal)Convert.ToSingle( C1Packet.ConvertStringToNumber(payload, ref index, FILTER_3_FCY_MaxParameterSize) );
            /* Get FILTER_3_GAIN from payload*/
            FILTER_3_GAIN = (decimal)Convert.ToSingle( C1Packet.ConvertStringToNumber(payload, ref index, FILTER_3_GAIN_MaxParameterSize) );
            /* Get FILTER_3_BW from payload*/
            FILTER_3_BW = (decimal)Convert.ToSingle( C1Packet.ConvertStringToNumber(payload, ref index, FILTER_3_BW_MaxParameterSize) );
            /* Get FILTER_3_BYPASS from payload*/
            FILTER_3_BYPASS = Convert.ToByte( C1Packet.ConvertStringToNumber(payload, ref index, FILTER_3_BYPASS_MaxParameterSize) );
            /* Get FILTER_3_ALL from payload */
            FILTER_3_ALL = payload.Substring(index, 3);
            // The final 3 characters are taken as FILTER_3_ALL. Substring throws
            // ArgumentOutOfRangeException if fewer than 3 characters remain.
            index += 3;

        }
        #endregion

        #region Private/Protected Methods

        /// <summary>
        /// Checks to see if the value is in range
        /// </summary>
        /// <param name="filter_3_type">byte value to check</param>
        /// <returns>true if the data is valid</returns>
        protected bool IsValidFILTER_3_TYPE( byte filter_3_type )
        {
            // A byte is never below 0, and with a step of 1 every whole number passes the step
            // check, so in effect only 0 to 11 is enforced.
            bool retVal = true;

            // check maximum value
            if (filter_3_type < 0 || filter_3_type > 11)
            {
                retVal = false;
            }
            // check increment
            else if (((filter_3_type - 0) % 1 != 0) && filter_3_type != 11)
            {
                retVal = false;
            }

            return retVal;
        }
        /// <summary>
        /// Checks to see if the value is in range
        /// </summary>
        /// <param name="filter_3_fcy">decimal value to check</param>
        /// <returns>true if the data is valid</returns>
        protected bool IsValidFILTER_3_FCY( decimal filter_3_fcy )
        {
            // The value is scaled to thousandths and rounded by Convert.ToInt64, so the range and
            // step checks work on integers. For example, 440.25 becomes 440250, which is in range
            // and divisible by 10, so it is accepted; 440.255 becomes 440255, remainder 5, so it
            // is rejected.
            bool retVal = true;

            // check maximum value
            if ((Convert.ToInt64(filter_3_fcy * 1000) < Convert.ToInt64(20000)) || (Convert.ToInt64(filter_3_fcy * 1000) > Convert.ToInt64(20000000)))
            {
                retVal = false;
            }
            // check increment
            else if (((Convert.ToInt64(filter_3_fcy * 1000) % Convert.ToInt64(10)) != 0) && filter_3_fcy != 20000)
            {
                // The maximum of 20000 is exempt from the step check.
                retVal = false;
            }

            return retVal;
        }
        /// <summary>
        /// Checks to see if the value is in range
        /// </summary>
        /// <param name="filter_3_gain">decimal value to check</param>
        /// <returns>true if the data is valid</returns>
        protected bool IsValidFILTER_3_GAIN( decimal filter_3_gain )
        {
            // Same thousandths scaling as FCY. For example, -3.5 becomes -3500, which is accepted.
            // -3.505 becomes -3505, and C# gives -5 for -3505 % 10, which is not 0, so it is
            // rejected.
            bool retVal = true;

            // check maximum value
            if ((Convert.ToInt64(filter_3_gain * 1000) < Convert.ToInt64(-15000)) || (Convert.ToInt64(filter_3_gain * 1000) > Convert.ToInt64(15000)))
            {
                retVal = false;
            }
            // check increment
            else if (((Convert.ToInt64(filter_3_gain * 1000) % Convert.ToInt64(10)) != 0) && filter_3_gain != 15)
            {
                retVal = false;
            }

            return retVal;
        }
        /// <summary>
        /// Checks to see if the value is in range
        /// </summary>
        /// <param name="filter_3_bw">decimal value to check</param>
        /// <returns>true if the data is valid</returns>
        protected bool IsValidFILTER_3_BW( decimal filter_3_bw )
        {
            // Same scaling. The range is 0 to 5000 thousandths. For example, 2.75 becomes 2750,
            // which is accepted.
            bool retVal = true;

            // check maximum value
            if ((Convert.ToInt64(filter_3_bw * 1000) < Convert.ToInt64(0)) || (Convert.ToInt64(filter_3_bw * 1000) > Convert.ToInt64(5000)))
            {
                retVal = false;
            }
            // check increment
            else if (((Convert.ToInt64(filter_3_bw * 1000) % Convert.ToInt64(10)) != 0) && filter_3_bw != 5)
            {
                retVal = false;
            }

            return retVal;
        }
        /// <summary>
        /// Checks to see if the value is in range
        /// </summary>
        /// <param name="filter_3_bypass">byte value to check</param>
        /// <returns>true if the data is valid</returns>
        protected bool IsValidFILTER_3_BYPASS( byte filter_3_bypass )
        {
            // Only 0 and 1 pass. The step check cannot fail for a step of 1.
            bool retVal = true;

            // check maximum value
            if (filter_3_bypass < 0 || filter_3_bypass > 1)
            {
                retVal = false;
            }
            // check increment
            else if (((filter_3_bypass - 0) % 1 != 0) && filter_3_bypass != 1)
            {
                retVal = false;
            }

            return retVal;
        }
        /// <summary>
        /// Checks to see if the value is in range
        /// </summary>
        /// <param name="filter_3_all">string value to check</param>
        /// <returns>true if the data is valid</returns>
        protected bool IsValidFILTER_3_ALL( string filter_3_all )
        {
            // Null is rejected. Any length from 0 to 3 is accepted, including an empty string.
            bool retVal = true;

            // check maximum / minimum length
            if ((filter_3_all == null) || (filter_3_all.Length < 0 || filter_3_all.Length > 3))
            {
                retVal = false;
            }

            return retVal;
        }
        /// <summary>
        /// Checks to see if the value is in range
        /// </summary>
        /// <param name="id">uint value to check</param>
        /// <returns>true if the data is valid</returns>
        protected bool IsValidID( uint id )
        {
            // A uint is never negative and the step is 1, so only the upper limit of 0xFFFFFF00 is
            // enforced.
            bool retVal = true;

            // check maximum value
            if (id < 0 || id > 0xFFFFFF00)
            {
                retVal = false;
            }
            // check increment
            else if (((id - 0) % 1 != 0) && id != 0xFFFFFF00)
            {
                retVal = false;
            }

            return retVal;
        }

        #endregion
        
        #region Events

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // With no handlers attached, the change is stored without notification.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }

        #endregion

        #region Local Variables

        /// <summary>
        /// Properties values for this object
        /// </summary>
        private SMicrophoneFILTER_3 _MicrophoneFILTER_3;

        /// <summary>
        /// Structure representing the properties values for this object
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto, Pack = 1)]
        private struct SMicrophoneFILTER_3
        {
            /// <summary>
            /// Fields are declared in the same order as the binary payload. Pack = 1 leaves no
            /// padding between the byte and decimal members.
            /// </summary>
            public byte FILTER_3_TYPE;		
		    public decimal FILTER_3_FCY;		
		    public decimal FILTER_3_GAIN;		
		    public decimal FILTER_3_BW;		
		    public byte FILTER_3_BYPASS;		
		    public string FILTER_3_ALL;		
		    public UInt32 ID;		
        }
        #endregion 
    }
}
