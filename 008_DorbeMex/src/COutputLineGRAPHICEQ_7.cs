using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace DorbeMex
{
    /// <summary>
    /// Holds one band's ACTION, GAIN and ID, checks every assignment against the ranges below,
    /// raises PropertyChanged for accepted values, and converts the band to and from a 9-byte
    /// binary payload and the comma-separated EPA strings.
    /// </summary>
    public class COutputLineGRAPHICEQ_7 : IOutputLineGRAPHICEQ_7, System.ComponentModel.INotifyPropertyChanged
    { 
        #region Structure declaration
        /// <summary>
        /// With Pack = 1 the struct has no padding, so its fields take 1 + 4 + 4 = 9 bytes, in the
        /// same order and size as the binary payload written below.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private struct SOutputLineGRAPHICEQ_7
        {
            public byte GRAPHICEQ_7_ACTION;
            public float GRAPHICEQ_7_GAIN;
            public uint ID;
        };
        /// <summary>
        /// All values live in this one struct. Equals and the payload writer read it directly, so
        /// they see exactly what the setters accepted.
        /// </summary>
        private SOutputLineGRAPHICEQ_7 _OutputLineGRAPHICEQ_7;
        #endregion
    
        #region Constructors
        ///
                /// <summary>
                /// Instantiates a new instance of COutputLineGRAPHICEQ_7
                /// </summary>
                ///
        public COutputLineGRAPHICEQ_7()
        {
            // Defaults go through the validating setters, so each one raises PropertyChanged,
            // though nothing can be subscribed yet.
            SetDefaultValues();
        }
        
        ///
                /// <summary>
                /// Instantiates a new instance of COutputLineGRAPHICEQ_7 assigning all parameters
                /// </summary>
                ///
        public COutputLineGRAPHICEQ_7(COutputLineGRAPHICEQ_7 outputlinegraphiceq_7) : this()
        {
            // The defaults from this() run first, then the source values overwrite them. A null
            // source throws NullReferenceException.
            SetValues(outputlinegraphiceq_7);
        }
        
        ~COutputLineGRAPHICEQ_7()
        {
        }
        #endregion

    #region Get & Set Methods
    ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_ACTIONget method
        /// </summary>
        ///
        /// <returns>
        /// Returns the value of GRAPHICEQ_7_ACTION
        /// </returns>
        ///
        public byte GRAPHICEQ_7_ACTION
        {
            get
            {
                return _OutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION;
            }
            // A value outside 0..3 is dropped silently: the old value stays and no event is
            // raised. An accepted value raises the event even when it equals the current one.
            set
            {
                if (IsValidGRAPHICEQ_7_ACTION(value))
                {
                    this._OutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION = value;
                    OnPropertyChanged("GRAPHICEQ_7_ACTION");
                }
            }
        }
        
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_GAINget method
        /// </summary>
        ///
        /// <returns>
        /// Returns the value of GRAPHICEQ_7_GAIN
        /// </returns>
        ///
        public float GRAPHICEQ_7_GAIN
        {
            get
            {
                return _OutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN;
            }
            // A rejected gain keeps the old value without raising an event. NaN or a gain too
            // large for Int64 after scaling throws OverflowException from the validator instead.
            set
            {
                if (IsValidGRAPHICEQ_7_GAIN(value))
                {
                    this._OutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN = value;
                    OnPropertyChanged("GRAPHICEQ_7_GAIN");
                }
            }
        }
        
        ///
        /// <summary>
        /// Parameter ID get method
        /// </summary>
        ///
        /// <returns>
        /// Returns the value of ID
        /// </returns>
        ///
        public uint ID
        {
            get
            {
                return _OutputLineGRAPHICEQ_7.ID;
            }
            // IDs above ID_Max are dropped silently, keeping the previous ID.
            set
            {
                if (IsValidID(value))
                {
                    this._OutputLineGRAPHICEQ_7.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }
    #endregion

    #region Static Parameter Info Methods
    ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_ACTIONget Max Value
        /// </summary>
        ///
        /// <returns>
        /// Returns the Max Value of GRAPHICEQ_7_ACTION
        /// </returns>
        ///
        public static byte GRAPHICEQ_7_ACTION_Max {get {return 3;} }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_ACTIONget Min Value
        /// </summary>
        ///
        /// <returns>
        /// Returns the Min Value of GRAPHICEQ_7_ACTION
        /// </returns>
        ///
        public static byte GRAPHICEQ_7_ACTION_Min {get {return 0;} }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_ACTIONget Default Value
        /// </summary>
        ///
        /// <returns>
        /// Returns the Default Value of GRAPHICEQ_7_ACTION
        /// </returns>
        ///
        public static byte GRAPHICEQ_7_ACTION_Default {get {return 0;} }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_ACTION get Increment
        /// </summary>
        ///
        /// <returns>
        /// Returns the Increment of GRAPHICEQ_7_ACTION
        /// </returns>
        ///
        public static byte GRAPHICEQ_7_ACTION_Increment {get {return 1;} }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_ACTIONget Precision
        /// </summary>
        ///
        /// <returns>
        /// Returns the Precision of GRAPHICEQ_7_ACTION
        /// </returns>
        ///
        public static byte GRAPHICEQ_7_ACTION_Precision {get {return 1;} }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_ACTIONget ReadOnly
        /// </summary>
        ///
        /// <returns>
        /// Returns the ReadOnly of GRAPHICEQ_7_ACTION
        /// </returns>
        ///
        public static bool GRAPHICEQ_7_ACTION_ReadOnly {get {return false;} }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_ACTIONget ArrayCount
        /// </summary>
        ///
        /// <returns>
        /// Returns the ArrayCount of GRAPHICEQ_7_ACTION
        /// </returns>
        ///
        public static uint GRAPHICEQ_7_ACTION_ArrayCount {get {return 0;} }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_ACTIONget Description
        /// </summary>
        ///
        /// <returns>
        /// Returns the Description of GRAPHICEQ_7_ACTION
        /// </returns>
        ///
        public static string GRAPHICEQ_7_ACTION_Description { get { return "ACTION"; } }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_ACTIONget ParameterNumber
        /// </summary>
        ///
        /// <returns>
        /// Returns the ParameterNumber of GRAPHICEQ_7_ACTION
        /// </returns>
        ///
        public static uint GRAPHICEQ_7_ACTION_ParameterNumber {get {return 1;} }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_ACTIONget MaxParameterSize
        /// </summary>
        ///
        /// <returns>
        /// Returns the MaxParameterSize of GRAPHICEQ_7_ACTION
        /// </returns>
        ///
        public static uint GRAPHICEQ_7_ACTION_MaxParameterSize {get {return 3;} }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_ACTIONget PropertyID
        /// </summary>
        ///
        /// <returns>
        /// Returns the PropertyID of GRAPHICEQ_7_ACTION
        /// </returns>
        ///
        public static uint GRAPHICEQ_7_ACTION_PropertyID {get {return 49;} }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_GAINget Max Value
        /// </summary>
        ///
        /// <returns>
        /// Returns the Max Value of GRAPHICEQ_7_GAIN
        /// </returns>
        ///
        public static float GRAPHICEQ_7_GAIN_Max {get {return 12.0f;} }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_GAINget Min Value
        /// </summary>
        ///
        /// <returns>
        /// Returns the Min Value of GRAPHICEQ_7_GAIN
        /// </returns>
        ///
        public static float GRAPHICEQ_7_GAIN_Min {get {return -12.0f;} }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_GAINget Default Value
        /// </summary>
        ///
        /// <returns>
        /// Returns the Default Value of GRAPHICEQ_7_GAIN
        /// </returns>
        ///
        public static float GRAPHICEQ_7_GAIN_Default {get {return 0.0f;} }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_GAIN get Increment
        /// </summary>
        ///
        /// <returns>
        /// Returns the Increment of GRAPHICEQ_7_GAIN
        /// </returns>
        ///
        public static float GRAPHICEQ_7_GAIN_Increment {get {return 0.5f;} }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_GAINget Precision
        /// </summary>
        ///
        /// <returns>
        /// Returns the Precision of GRAPHICEQ_7_GAIN
        /// </returns>
        ///
        public static byte GRAPHICEQ_7_GAIN_Precision {get {return 1;} }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_GAINget ReadOnly
        /// </summary>
        ///
        /// <returns>
        /// Returns the ReadOnly of GRAPHICEQ_7_GAIN
        /// </returns>
        ///
        public static bool GRAPHICEQ_7_GAIN_ReadOnly {get {return false;} }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_GAINget ArrayCount
        /// </summary>
        ///
        /// <returns>
        /// Returns the ArrayCount of GRAPHICEQ_7_GAIN
        /// </returns>
        ///
        public static uint GRAPHICEQ_7_GAIN_ArrayCount {get {return 0;} }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_GAINget Description
        /// </summary>
        ///
        /// <returns>
        /// Returns the Description of GRAPHICEQ_7_GAIN
        /// </returns>
        ///
        public static string GRAPHICEQ_7_GAIN_Description { get { return "GAIN"; } }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_GAINget ParameterNumber
        /// </summary>
        ///
        /// <returns>
        /// Returns the ParameterNumber of GRAPHICEQ_7_GAIN
        /// </returns>
        ///
        public static uint GRAPHICEQ_7_GAIN_ParameterNumber {get {return 2;} }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_GAINget MaxParameterSize
        /// </summary>
        ///
        /// <returns>
        /// Returns the MaxParameterSize of GRAPHICEQ_7_GAIN
        /// </returns>
        ///
        public static uint GRAPHICEQ_7_GAIN_MaxParameterSize {get {return 6;} }
    
        ///
        /// <summary>
        /// Parameter GRAPHICEQ_7_GAINget PropertyID
        /// </summary>
        ///
        /// <returns>
        /// Returns the PropertyID of GRAPHICEQ_7_GAIN
        /// </returns>
        ///
        public static uint GRAPHICEQ_7_GAIN_PropertyID {get {return 50;} }
    
        ///
        /// <summary>
        /// Parameter IDget Max Value
        /// </summary>
        ///
        /// <returns>
        /// Returns the Max Value of ID
        /// </returns>
        ///
        public static uint ID_Max {get {return 4294967040;} }
    
        ///
        /// <summary>
        /// Parameter ID get Min Value
        /// </summary>
        ///
        /// <returns>
        /// Returns the Min Value of ID
        /// </returns>
        ///
        public static uint ID_Min {get {return 0;} }
    
        ///
        /// <summary>
        /// Parameter IDget Default Value
        /// </summary>
        ///
        /// <returns>
        /// Returns the Default Value of ID
        /// </returns>
        ///
        public static uint ID_Default {get {return 0;} }
    
        ///
        /// <summary>
        /// Parameter ID get Increment
        /// </summary>
        ///
        /// <returns>
        /// Returns the Increment of ID
        /// </returns>
        ///
        public static uint ID_Increment {get {return 1;} }
    
        ///
        /// <summary>
        /// Parameter ID get Precision
        /// </summary>
        ///
        /// <returns>
        /// Returns the Precision of ID
        /// </returns>
        ///
        public static byte ID_Precision {get {return 1;} }
    
        ///
        /// <summary>
        /// Parameter ID get ReadOnly
        /// </summary>
        ///
        /// <returns>
        /// Returns the ReadOnly of ID
        /// </returns>
        ///
        public static bool ID_ReadOnly {get {return false;} }
    
        ///
        /// <summary>
        /// Parameter ID get ArrayCount
        /// </summary>
        ///
        /// <returns>
        /// Returns the ArrayCount of ID
        /// </returns>
        ///
        public static uint ID_ArrayCount {get {return 0;} }
    
        ///
        /// <summary>
        /// Parameter IDget Description
        /// </summary>
        ///
        /// <returns>
        /// Returns the Description of ID
        /// </returns>
        ///
        public static string ID_Description { get { return ""; } }
    
        ///
        /// <summary>
        /// Parameter ID get ParameterNumber
        /// </summary>
        ///
        /// <returns>
        /// Returns the ParameterNumber of ID
        /// </returns>
        ///
        public static uint ID_ParameterNumber {get {return 0;} }
    
        ///
        /// <summary>
        /// Parameter ID get MaxParameterSize
        /// </summary>
        ///
        /// <returns>
        /// Returns the MaxParameterSize of ID
        /// </returns>
        ///
        public static uint ID_MaxParameterSize {get {return 0;} }
    
        ///
        /// <summary>
        /// Parameter ID get PropertyID
        /// </summary>
        ///
        /// <returns>
        /// Returns the PropertyID of ID
        /// </returns>
        ///
        public static uint ID_PropertyID {get {return 257;} }
    #endregion

    #region Commmon Methods
    /// <summary>
    /// This is virtual and is called from the constructor, so an override in a derived class runs
    /// before that class's own constructor body.
    /// </summary>
    public virtual void SetDefaultValues()
        {
            GRAPHICEQ_7_ACTION = 0;
            GRAPHICEQ_7_GAIN = 0.0f;
            ID = 0;
        }       
    
    /// <summary>
    /// Unlike SetPayloadData with isCopy, this copies the ID as well. Each value passes through the
    /// setters again.
    /// </summary>
    public void SetValues(COutputLineGRAPHICEQ_7 outputlinegraphiceq_7)
        {
            GRAPHICEQ_7_ACTION = outputlinegraphiceq_7.GRAPHICEQ_7_ACTION;
            GRAPHICEQ_7_GAIN = outputlinegraphiceq_7.GRAPHICEQ_7_GAIN;
            ID = outputlinegraphiceq_7.ID;
        }  
    /// <summary>
    /// The fields are compared exactly. The gain uses float ==, so 0.0f and -0.0f count as equal.
    /// </summary>
    public override bool Equals(System.Object other)
        {
            return other is COutputLineGRAPHICEQ_7 &&
                   this._OutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION == ((COutputLineGRAPHICEQ_7)other)._OutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION &&
                   this._OutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN == ((COutputLineGRAPHICEQ_7)other)._OutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN &&
                   this._OutputLineGRAPHICEQ_7.ID == ((COutputLineGRAPHICEQ_7)other)._OutputLineGRAPHICEQ_7.ID;
        }
        
        public override int GetHashCode()
        {
            unchecked
            {
                float gain = this._OutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN;
                int hash = this._OutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION.GetHashCode();
                hash = hash * 31 + (gain == 0.0f ? 0.0f : gain).GetHashCode();
                hash = hash * 31 + this._OutputLineGRAPHICEQ_7.ID.GetHashCode();
                return hash;
            }
        }
    #endregion

    #region IEqualsAndHashCode Methods
    
        public virtual bool IsValid()
        {
            return IsValidGRAPHICEQ_7_ACTION(this._OutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION) ||
                IsValidGRAPHICEQ_7_GAIN(this._OutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN) ||
                IsValidID(this._OutputLineGRAPHICEQ_7.ID);
        }
        #endregion
    
    #region IPayload Methods

        /// <summary>
        /// Payload layout: byte 0 is ACTION, bytes 1-4 are GAIN as a float, bytes 5-8 are ID as a
        /// uint, both in BitConverter's machine byte order. For example, ACTION 2, GAIN -3.5, ID 5
        /// gives 02, then the four bytes of -3.5f, then the four bytes of 5.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool bSuccess = true;
            // 103 is the payload type that SetPayloadData requires, so the two must stay the same.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_7, 1);

            try
            {
                UInt32 currentIndex = 0;
                // 9 = 1 (byte) + 4 (float) + 4 (uint). Adding a field means changing this total
                // and the struct together.
                UInt32 payloadLength = 9;

                //Declaring the length of the SPayload.Payload 
                payload.Payload = new byte[payloadLength];

                //GRAPHICEQ_7_ACTION
                payload.Payload[currentIndex++] = this._OutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION;
                //GRAPHICEQ_7_GAIN
                BitConverter.GetBytes(this._OutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN).CopyTo(payload.Payload, currentIndex);
                // This skips the 4 bytes just written for the float.
                currentIndex += 4;
                //ID
                BitConverter.GetBytes(this._OutputLineGRAPHICEQ_7.ID).CopyTo(payload.Payload, currentIndex);
                currentIndex += 4;

                // This runs only after the array has been sized and fully written.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // On failure the out payload still holds what InitPayload set up, possibly with a
                // partly filled array.
                bSuccess = false;
            }

            return bSuccess;
        }
        
        /// <summary>
        /// This reads the fields in the same order and at the same offsets as GetPayloadData.
        /// isCopy keeps this object's ID and takes only ACTION and GAIN.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false)
        {
            bool bSuccess = true;
            // A different payload type returns false and leaves every field untouched.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_7)
            {
                try
                {

                    // The values pass through the setters, so an out-of-range byte or float is
                    // skipped silently while reading goes on.
                    UInt32 currentIndex = 0;

                    //GRAPHICEQ_7_ACTION
                    this.GRAPHICEQ_7_ACTION = payload.Payload[currentIndex++];
                    //GRAPHICEQ_7_GAIN
                    this.GRAPHICEQ_7_GAIN = BitConverter.ToSingle(payload.Payload, (Int32)currentIndex);
                    currentIndex += 4;
                    //ID
                    if (!isCopy)
                    {
                        // The ID is skipped on a copy so that the target keeps its own identity.
                        this.ID = BitConverter.ToUInt32(payload.Payload, (Int32)currentIndex);
                    }
                    // The index still moves past the ID bytes, so any field added later stays
                    // aligned.
                    currentIndex += 4;
                }
                catch
                {
                    // A null or too-short array ends up here. Fields assigned before the failure
                    // keep their new values.
                    bSuccess = false;
                }
            }
            else
            {
                bSuccess = false;
            }
            return bSuccess;
        }
    #endregion

    #region IStrings Methods
        /// <summary>
        /// For example, with ID 5, ACTION 2 and GAIN -3.5 this appends
        /// "41,5,41,1,2\r\n41,5,41,2,-3.5\r\n".
        /// </summary>
        public virtual void GetEPAConfigString(ref String configString)
        {
            String configBeginning = String.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_7_BlockNumber, this.ID);
            GetEPAConfigString(configBeginning, ref configString);
        }
        
        /// <summary>
        /// This appends to configString, so the caller decides whether to clear it first. The gain
        /// is formatted with the invariant culture's decimal point.
        /// </summary>
        public virtual void GetEPAConfigString(String configBeginning, ref String configString)
        {
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_7_BlockNumber, Constants.GRAPHICEQ_7_ACTION_ParameterNumber, this.GRAPHICEQ_7_ACTION);
            configString += String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_7_BlockNumber, Constants.GRAPHICEQ_7_GAIN_ParameterNumber, this.GRAPHICEQ_7_GAIN);
        }
        
        /// <summary>
        /// Unlike GetEPAConfigString, this replaces configString instead of appending to it.
        /// </summary>
        public virtual void GetEPAGroupConfigString(ref String configString)
        {
            configString = String.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_7_BlockNumber, this.ID);
        }
        
        /// <summary>
        /// The result has the form "prefix,value". Parameter 1 selects ACTION and parameter 2
        /// selects GAIN.
        /// </summary>
        public virtual void GetEPAMacroString(String prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref String macrostring)
        {
            String paramBeginning = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
            // Any other sub-block or parameter number leaves macrostring unchanged.
            if (subBlockNumber == 41)
            {
                switch (parameterNumber)
                {
                    case 1:
                        macrostring = String.Format("{0},{1}", prefix, this.GRAPHICEQ_7_ACTION);
                        break;
                    case 2:
                        macrostring = String.Format("{0},{1}", prefix, this.GRAPHICEQ_7_GAIN);
                        break;
                }
            }
        }
        
        /// <summary>
        /// 3 + 6 + 0 = 9. The ID adds nothing because the command payload does not carry it.
        /// </summary>
        public virtual void GetEPAPayloadLength(ref String payloadLength)
        {
            UInt32 totalLength = GRAPHICEQ_7_ACTION_MaxParameterSize + GRAPHICEQ_7_GAIN_MaxParameterSize + ID_MaxParameterSize;
            payloadLength = String.Format("{0}", totalLength);
        }
        
        /// <summary>
        /// ACTION is written first, then GAIN, with field widths 3 and 6. SetEPACommandPayload must
        /// read them in this same order.
        /// </summary>
        public virtual void GetEPACommandPayload(ref String payload)
        {
            payload += C1Packet.ConvertNumberToString(this.GRAPHICEQ_7_ACTION, GRAPHICEQ_7_ACTION_MaxParameterSize, GRAPHICEQ_7_ACTION.ToString().Length);
            payload += C1Packet.ConvertNumberToString(this.GRAPHICEQ_7_GAIN, GRAPHICEQ_7_GAIN_MaxParameterSize, GRAPHICEQ_7_GAIN.ToString().Length);
        }
        
        /// <summary>
        /// The shared index moves through the string field by field. The parsed values still go
        /// through the setters, so out-of-range ones are dropped.
        /// </summary>
        public virtual void SetEPACommandPayload(String payload)
        {
            int index = 0;
            this.GRAPHICEQ_7_ACTION = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref index, GRAPHICEQ_7_ACTION_MaxParameterSize));
            this.GRAPHICEQ_7_GAIN = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, GRAPHICEQ_7_GAIN_MaxParameterSize));
        }
        
        #endregion
    
    
        /// <summary>
        /// The accepted range is 0 to 3 inclusive.
        /// </summary>
        protected bool IsValidGRAPHICEQ_7_ACTION(byte graphiceq_7_action)
        {
            bool isValid = true;
    
            if (graphiceq_7_action < 0 || graphiceq_7_action > 3)
            {
                isValid = false;
            }
            else if ((graphiceq_7_action - 0) % 1 != 0 && graphiceq_7_action != 3)
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// The gain must lie between -12 and +12 and be a whole multiple of 0.5. For example, 1.5 →
        /// 1500, which is accepted; 1.25 → 1250 % 500 = 250, which is rejected; 12.5 → 12500 &gt;
        /// 12000, which is rejected.
        /// </summary>
        protected bool IsValidGRAPHICEQ_7_GAIN(float graphiceq_7_gain)
        {
            bool isValid = true;
    
            // Scaling by 1000 turns the checks into integer comparisons. Convert.ToInt64 rounds to
            // the nearest integer, so float error such as 1.4999999 still gives 1500. NaN or
            // out-of-range products throw OverflowException.
            if (Convert.ToInt64(graphiceq_7_gain * 1000) < Convert.ToInt64(-12000.0f) || Convert.ToInt64(graphiceq_7_gain * 1000) > Convert.ToInt64(12000.0f))
            {
                isValid = false;
            }
            else if (Convert.ToInt64(graphiceq_7_gain * 1000) % Convert.ToInt64(500.0f) != 0 && graphiceq_7_gain != 12.0f)
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Any uint from 0 to 4294967040 inclusive is accepted.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool isValid = true;
    
            if (id < 0 || id > 4294967040)
            {
                isValid = false;
            }
            else if ((id - 0) % 1 != 0 && id != 4294967040)
            {
                isValid = false;
            }
            return isValid;
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first, so an unsubscribe on another thread between
            // the null check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
