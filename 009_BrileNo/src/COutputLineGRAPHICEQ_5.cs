namespace BrileNo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// One equaliser band: ACTION 0 to 3, gain -12 to 12 in 0.5 steps, and an ID. Every write goes
    /// through a validating setter, so out-of-range values are never stored.
    /// </summary>
    public class COutputLineGRAPHICEQ_5 : IOutputLineGRAPHICEQ_5, INotifyPropertyChanged
    {
        #region Constructors

        public COutputLineGRAPHICEQ_5()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// this() sets defaults first, then each source value is copied through the setters. A null
        /// source throws NullReferenceException.
        /// </summary>
        public COutputLineGRAPHICEQ_5(COutputLineGRAPHICEQ_5 outputlinegraphiceq_5):this()
        {
            SetValues(outputlinegraphiceq_5);
        }
        
        ~COutputLineGRAPHICEQ_5()
        {
        }

        #endregion

        #region Variables
        
        /// <summary>
        /// Payload bytes are written field by field with BitConverter, not marshalled from this
        /// struct, so Pack and field order here do not set the wire format.
        /// </summary>
        private SOutputLineGRAPHICEQ_5 _OutputLineGRAPHICEQ_5 = new SOutputLineGRAPHICEQ_5();

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SOutputLineGRAPHICEQ_5
        {
            public byte GRAPHICEQ_5_ACTION;
            public decimal GRAPHICEQ_5_GAIN;
            public uint ID;
        }

        #endregion
        #region GRAPHICEQ_5_ACTION

        /// <summary>
        /// GRAPHICEQ_5_ACTION maximum value
        /// </summary>
        public static byte GRAPHICEQ_5_ACTION_Max
        {
            get
            {
                return Constants.GRAPHICEQ_5_ACTION_Max;
            }
        }

        /// <summary>
        /// GRAPHICEQ_5_ACTION minimum value
        /// </summary>
        public static byte GRAPHICEQ_5_ACTION_Min
        {
            get
            {
                return Constants.GRAPHICEQ_5_ACTION_Min;
            }
        }

        /// <summary>
        /// GRAPHICEQ_5_ACTION default value
        /// </summary>
        public static byte GRAPHICEQ_5_ACTION_Default
        {
            get
            {
                return Constants.GRAPHICEQ_5_ACTION_Default;
            }
        }

        /// <summary>
        /// GRAPHICEQ_5_ACTION incremental value
        /// </summary>
        public static byte GRAPHICEQ_5_ACTION_Increment
        {
            get
            {
                return Constants.GRAPHICEQ_5_ACTION_Increment;
            }
        }

        /// <summary>
        /// GRAPHICEQ_5_ACTION precision value
        /// </summary>
        public static byte GRAPHICEQ_5_ACTION_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Whether this parameter is read only
        /// </summary>
        public static bool GRAPHICEQ_5_ACTION_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// GRAPHICEQ_5_ACTION array count
        /// </summary>
        public static uint GRAPHICEQ_5_ACTION_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// GRAPHICEQ_5_ACTION description
        /// </summary>
        public static string GRAPHICEQ_5_ACTION_Description
        {
            get
            {
                return "ACTION";
            }
        }        

        /// <summary>
        /// GRAPHICEQ_5_ACTION command parameter number
        /// </summary>
        public static uint GRAPHICEQ_5_ACTION_ParameterNumber
        {
            get
            {
                return Constants.GRAPHICEQ_5_ACTION_ParameterNumber;
            }
        }
        
        /// <summary>
        /// Maximum size of GRAPHICEQ_5_ACTION parameter when presented as a string
        /// </summary>
        public static uint GRAPHICEQ_5_ACTION_MaxParameterSize
        {
            get
            {
                return Constants.GRAPHICEQ_5_ACTION_MaxParameterSize;
            }
        }

        /// <summary>
        /// GRAPHICEQ_5_ACTION property identifier
        /// </summary>
        public static uint GRAPHICEQ_5_ACTION_PropertyID
        {
            get
            {
                return Constants.GRAPHICEQ_5_ACTION_PropertyID;
            }
        }

        /// <summary>
        /// ACTION
        /// </summary>
        public byte GRAPHICEQ_5_ACTION

        {
            get
            {
                return _OutputLineGRAPHICEQ_5.GRAPHICEQ_5_ACTION;
            }
            // An invalid value is dropped silently: no exception, no change and no PropertyChanged
            // event.
            set
            {
                if (IsValidGRAPHICEQ_5_ACTION(value))
                {
                    _OutputLineGRAPHICEQ_5.GRAPHICEQ_5_ACTION = value;
                    OnPropertyChanged("GRAPHICEQ_5_ACTION");
                }
            }
        }
        #endregion
        #region GRAPHICEQ_5_GAIN

        /// <summary>
        /// GRAPHICEQ_5_GAIN maximum value
        /// </summary>
        public static decimal GRAPHICEQ_5_GAIN_Max
        {
            get
            {
                return Constants.GRAPHICEQ_5_GAIN_Max;
            }
        }

        /// <summary>
        /// GRAPHICEQ_5_GAIN minimum value
        /// </summary>
        public static decimal GRAPHICEQ_5_GAIN_Min
        {
            get
            {
                return Constants.GRAPHICEQ_5_GAIN_Min;
            }
        }

        /// <summary>
        /// GRAPHICEQ_5_GAIN default value
        /// </summary>
        public static decimal GRAPHICEQ_5_GAIN_Default
        {
            get
            {
                return Constants.GRAPHICEQ_5_GAIN_Default;
            }
        }

        /// <summary>
        /// GRAPHICEQ_5_GAIN incremental value
        /// </summary>
        public static decimal GRAPHICEQ_5_GAIN_Increment
        {
            get
            {
                return Constants.GRAPHICEQ_5_GAIN_Increment;
            }
        }

        /// <summary>
        /// GRAPHICEQ_5_GAIN precision value
        /// </summary>
        public static byte GRAPHICEQ_5_GAIN_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Whether this parameter is read only
        /// </summary>
        public static bool GRAPHICEQ_5_GAIN_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// GRAPHICEQ_5_GAIN array count
        /// </summary>
        public static uint GRAPHICEQ_5_GAIN_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// GRAPHICEQ_5_GAIN description
        /// </summary>
        public static string GRAPHICEQ_5_GAIN_Description
        {
            get
            {
                return "GAIN";
            }
        }        

        /// <summary>
        /// GRAPHICEQ_5_GAIN command parameter number
        /// </summary>
        public static uint GRAPHICEQ_5_GAIN_ParameterNumber
        {
            get
            {
                return Constants.GRAPHICEQ_5_GAIN_ParameterNumber;
            }
        }
        
        /// <summary>
        /// Maximum size of GRAPHICEQ_5_GAIN parameter when presented as a string
        /// </summary>
        public static uint GRAPHICEQ_5_GAIN_MaxParameterSize
        {
            get
            {
                return Constants.GRAPHICEQ_5_GAIN_MaxParameterSize;
            }
        }

        /// <summary>
        /// GRAPHICEQ_5_GAIN property identifier
        /// </summary>
        public static uint GRAPHICEQ_5_GAIN_PropertyID
        {
            get
            {
                return Constants.GRAPHICEQ_5_GAIN_PropertyID;
            }
        }

        /// <summary>
        /// GAIN
        /// </summary>
        public decimal GRAPHICEQ_5_GAIN

        {
            get
            {
                return _OutputLineGRAPHICEQ_5.GRAPHICEQ_5_GAIN;
            }
            // Out-of-range or off-step gains are dropped silently, but NaN or infinity throws from
            // the validator.
            set
            {
                if (IsValidGRAPHICEQ_5_GAIN(value))
                {
                    _OutputLineGRAPHICEQ_5.GRAPHICEQ_5_GAIN = value;
                    OnPropertyChanged("GRAPHICEQ_5_GAIN");
                }
            }
        }
        #endregion
        #region ID

        /// <summary>
        /// ID maximum value
        /// </summary>
        public static uint ID_Max
        {
            get
            {
                // This is uint.MaxValue minus 255, so IDs 4294967041 to 4294967295 are rejected.
                return Constants.ID_Max;
            }
        }

        /// <summary>
        /// ID minimum value
        /// </summary>
        public static uint ID_Min
        {
            get
            {
                return Constants.ID_Min;
            }
        }

        /// <summary>
        /// ID default value
        /// </summary>
        public static uint ID_Default
        {
            get
            {
                return Constants.ID_Default;
            }
        }

        /// <summary>
        /// ID incremental value
        /// </summary>
        public static uint ID_Increment
        {
            get
            {
                return Constants.ID_Increment;
            }
        }

        /// <summary>
        /// ID precision value
        /// </summary>
        public static byte ID_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Whether this parameter is read only
        /// </summary>
        public static bool ID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// ID array count
        /// </summary>
        public static uint ID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// ID description
        /// </summary>
        public static string ID_Description
        {
            get
            {
                return @"";
            }
        }        

        /// <summary>
        /// ID command parameter number
        /// </summary>
        public static uint ID_ParameterNumber
        {
            get
            {
                return Constants.ID_ParameterNumber;
            }
        }
        
        /// <summary>
        /// Maximum size of ID parameter when presented as a string
        /// </summary>
        public static uint ID_MaxParameterSize
        {
            get
            {
                return Constants.ID_MaxParameterSize;
            }
        }

        /// <summary>
        /// ID property identifier
        /// </summary>
        public static uint ID_PropertyID
        {
            get
            {
                return Constants.ID_PropertyID;
            }
        }

        public uint ID

        {
            get
            {
                return _OutputLineGRAPHICEQ_5.ID;
            }
            set
            {
                if (IsValidID(value))
                {
                    _OutputLineGRAPHICEQ_5.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }
        #endregion
        #region Methods
        #region Update from other

        /// <summary>
        /// Set the property values to their defaults
        /// </summary>
        public virtual void SetDefaultValues()
        {
            GRAPHICEQ_5_ACTION = GRAPHICEQ_5_ACTION_Default;
            GRAPHICEQ_5_GAIN = GRAPHICEQ_5_GAIN_Default;
            ID = ID_Default;
        }

         /// <summary>
        /// Set the property values to those given
        /// </summary>
        public void SetValues(COutputLineGRAPHICEQ_5 outputlinegraphiceq_5)
        {
            // Each value is validated again by the setters. A null argument throws
            // NullReferenceException.
            GRAPHICEQ_5_ACTION = outputlinegraphiceq_5.GRAPHICEQ_5_ACTION;
            GRAPHICEQ_5_GAIN = outputlinegraphiceq_5.GRAPHICEQ_5_GAIN;
            ID = outputlinegraphiceq_5.ID;
        }
        
        #endregion

        #region Equality, Validity

        /// <summary>
        /// Determine if the object contains the same property values as another object
        /// </summary>
        public override bool Equals(object other)
        {
            // Gain uses exact decimal equality, so 2.5 and 2.5001, both accepted by validation,
            // compare unequal.
            return other is COutputLineGRAPHICEQ_5
                && _OutputLineGRAPHICEQ_5.GRAPHICEQ_5_ACTION == ((COutputLineGRAPHICEQ_5)other)._OutputLineGRAPHICEQ_5.GRAPHICEQ_5_ACTION
                && _OutputLineGRAPHICEQ_5.GRAPHICEQ_5_GAIN == ((COutputLineGRAPHICEQ_5)other)._OutputLineGRAPHICEQ_5.GRAPHICEQ_5_GAIN
                && _OutputLineGRAPHICEQ_5.ID == ((COutputLineGRAPHICEQ_5)other)._OutputLineGRAPHICEQ_5.ID;
        }

        /// <summary>
        /// Get the hashcode of this object
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        /// <summary>
        /// Determine if the property values of this object are valid
        /// </summary>
        public virtual bool IsValid()
        {
            return IsValidGRAPHICEQ_5_ACTION(_OutputLineGRAPHICEQ_5.GRAPHICEQ_5_ACTION)
                || IsValidGRAPHICEQ_5_GAIN(_OutputLineGRAPHICEQ_5.GRAPHICEQ_5_GAIN)
                || IsValidID(_OutputLineGRAPHICEQ_5.ID);
        }


        #endregion

        #region Packet

        /// <summary>
        /// Convert the values of the object into payload data
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;

            // This type must stay equal to the one SetPayloadData checks, or a round trip fails.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_5, 2);

            try
            {
                // Initialize
                uint offset = 0;
                // 1 + 4 + 4 = 9 bytes with no padding: byte 0 is ACTION, bytes 1 to 4 the gain,
                // bytes 5 to 8 the ID, each in the host's BitConverter byte order.
                uint payloadSize = sizeof(byte) + sizeof(decimal) + sizeof(uint);
                payload.Payload = new byte[payloadSize];

                // GRAPHICEQ_5_ACTION
                payload.Payload[offset++] = _OutputLineGRAPHICEQ_5.GRAPHICEQ_5_ACTION;

                // GRAPHICEQ_5_GAIN
                BitConverter.GetBytes((float)_OutputLineGRAPHICEQ_5.GRAPHICEQ_5_GAIN).CopyTo(payload.Payload, offset);
                offset += sizeof(decimal);

                // ID
                BitConverter.GetBytes(_OutputLineGRAPHICEQ_5.ID).CopyTo(payload.Payload, offset);
                offset += sizeof(uint);

                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch (Exception)
            {
                // The payload built so far is still returned through the out parameter.
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Set the values of the object from payload data
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool success = true;

            // Only type 101 is read, matching GetPayloadData. Any other type returns false without
            // touching the fields.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_5)
            {
                try
                {
                    // Fields are assigned as they are read, so a failure partway leaves earlier
                    // fields changed. Example: a 5-byte array sets action and gain, then ToUInt32
                    // at offset 5 throws and false is returned. Values a setter rejects are
                    // dropped and the method still returns true.
                    uint offset = 0;
                    // GRAPHICEQ_5_ACTION
                    GRAPHICEQ_5_ACTION = payload.Payload[offset++];

                    // GRAPHICEQ_5_GAIN
                    GRAPHICEQ_5_GAIN = (decimal)BitConverter.ToSingle(payload.Payload, (int)offset);
                    offset += sizeof(decimal);

                    // With isCopy this object's ID is kept. The offset still moves past the four
                    // ID bytes so any later field stays aligned.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    }
                    offset += sizeof(uint);
                }
                catch (Exception)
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
        #endregion
        #region EPA Config
        /// <summary>
        /// Provides an EPA configuration string for this object
        /// </summary>
        public virtual void GetEPAConfigString(ref string configString)
        {
            // Sub-block 39 is this band's number in every EPA string here. Example: ID 7, action
            // 2, gain -3.5 gives "39,7,39,1,2\r\n39,7,39,2,-3.5\r\n", with the gain formatted in
            // the current culture.
            string sysmonBlock = string.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_5_BlockNumber, ID);

            GetEPAConfigString(sysmonBlock, ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // Appends rather than replaces, so clearing configString is up to the caller. The ID
            // appears only through configBeginning.
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_5_BlockNumber, Constants.GRAPHICEQ_5_ACTION_ParameterNumber, GRAPHICEQ_5_ACTION);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_5_BlockNumber, Constants.GRAPHICEQ_5_GAIN_ParameterNumber, GRAPHICEQ_5_GAIN);

        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Replaces configString, unlike GetEPAConfigString, which appends.
            configString = string.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_5_BlockNumber, ID);
        }
        #endregion
        #region EPA Macro
        /// <summary>
        /// Provides an EPAMacro string for this object
        /// </summary>
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string subPrefix = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
            // Only sub-block 39 with parameter 1 (action) or 2 (gain) writes macrostring. Any
            // other pair leaves it unchanged.
            if (subBlockNumber == 39)
            {
                switch (parameterNumber)
                {
                    
                    case 1:
                        macrostring = string.Format("{0},{1}", prefix, GRAPHICEQ_5_ACTION);
                        break;
                    case 2:
                        macrostring = string.Format("{0},{1}", prefix, GRAPHICEQ_5_GAIN);
                        break;
                }
            }
        }
        #endregion
        #region EPA Command
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // 3 + 6 + 0 = 9. The ID has size 0 because the command payload never carries it.
            uint payloadLengthValue = GRAPHICEQ_5_ACTION_MaxParameterSize + GRAPHICEQ_5_GAIN_MaxParameterSize + ID_MaxParameterSize;
            payloadLength = string.Format("{0}", payloadLengthValue);
        }

        /// <summary>
        /// Provides the command payload for EPA
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Action then gain, with the widths SetEPACommandPayload reads. Changing order or
            // width on one side breaks the other.
            payload += C1Packet.ConvertNumberToString(GRAPHICEQ_5_ACTION, GRAPHICEQ_5_ACTION_MaxParameterSize, GRAPHICEQ_5_ACTION.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)GRAPHICEQ_5_GAIN, GRAPHICEQ_5_GAIN_MaxParameterSize, GRAPHICEQ_5_GAIN.ToString().Length);
        }

        /// <summary>
        /// Sets the command payload values in this object
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            // The one offset is passed by ref to both reads, so they must stay in write order.
            // Exceptions are not caught here.
            int offset = 0;

            // GRAPHICEQ_5_ACTION
            GRAPHICEQ_5_ACTION = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref offset, GRAPHICEQ_5_ACTION_MaxParameterSize));

            // GRAPHICEQ_5_GAIN
            GRAPHICEQ_5_GAIN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref offset, GRAPHICEQ_5_GAIN_MaxParameterSize));

        }
        #endregion
        #region Validity

        protected bool IsValidGRAPHICEQ_5_ACTION(byte graphiceq_5_action)
        {
            bool valid = true;
            // With Min 0 and Increment 1, bytes 0 to 3 pass and 4 to 255 fail.
            if (graphiceq_5_action < GRAPHICEQ_5_ACTION_Min || graphiceq_5_action > GRAPHICEQ_5_ACTION_Max)
            {
                valid = false;
            }
            else if ((graphiceq_5_action - GRAPHICEQ_5_ACTION_Min) % GRAPHICEQ_5_ACTION_Increment != 0)
            {
                if(graphiceq_5_action != GRAPHICEQ_5_ACTION_Max)
                    valid = false;
            }
            return valid;
        }

        protected bool IsValidGRAPHICEQ_5_GAIN(decimal graphiceq_5_gain)
        {
            bool valid = true;
            // Gain is checked as whole thousandths so the step test avoids decimal remainders, and
            // Convert.ToInt64 rounds to the nearest integer. Example: 2.5 gives 2500, and 2500 %
            // 500 is 0, so it passes. 2.3 gives 2300 % 500 = 300 and fails. 12.5 gives 12500,
            // above 12000, and fails. 2.5001 rounds onto 2500 and is accepted and stored as given.
            // NaN or infinity makes Convert.ToInt64 throw OverflowException.
            if (Convert.ToInt64(graphiceq_5_gain * 1000) < Convert.ToInt64(GRAPHICEQ_5_GAIN_Min * 1000) || Convert.ToInt64(graphiceq_5_gain * 1000) > Convert.ToInt64(GRAPHICEQ_5_GAIN_Max * 1000))
            {
                valid = false;
            }
            else if (Convert.ToInt64(graphiceq_5_gain * 1000) % Convert.ToInt64(GRAPHICEQ_5_GAIN_Increment * 1000) != 0)
            {
                // A value equal to Max passes even when off the step grid, so Max stays reachable
                // if it is ever not a multiple of Increment.
                if(graphiceq_5_gain != GRAPHICEQ_5_GAIN_Max)
                    valid = false;
            }
            return valid;
        }

        protected bool IsValidID(uint id)
        {
            bool valid = true;
            if (id < ID_Min || id > ID_Max)
            {
                valid = false;
            }
            else if ((id - ID_Min) % ID_Increment != 0)
            {
                if(id != ID_Max)
                    valid = false;
            }
            return valid;
        }

        #endregion
        #endregion
        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
   }
}
