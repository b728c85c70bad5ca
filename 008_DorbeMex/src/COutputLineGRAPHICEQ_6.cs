/*
 * Holds one graphic-EQ band's settings: an action byte, a gain and an ID. It converts them to and
 * from a 9-byte packet payload, EPA configuration and macro text, and an EPA command string. Every
 * write goes through a property setter, which stores the value only when its validator accepts it
 * and then raises PropertyChanged. Static properties publish each field's limits, step and string
 * width for the validators and the EPA methods. Both constructors apply SetDefaultValues before
 * anything else.
 */
namespace DorbeMex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;

    public class COutputLineGRAPHICEQ_6 : IOutputLineGRAPHICEQ_6, INotifyPropertyChanged
    {
        #region Constructors

        /// <summary>
        /// Each default passes through its setter and validator. Because SetDefaultValues is
        /// virtual, a derived override runs before the derived constructor body.
        /// </summary>
        public COutputLineGRAPHICEQ_6()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Defaults are applied through this() first, then the source's values are copied. A null
        /// source throws NullReferenceException in SetValues after the defaults are set.
        /// </summary>
        public COutputLineGRAPHICEQ_6(COutputLineGRAPHICEQ_6 outputlinegraphiceq_6):this()
        {
            SetValues(outputlinegraphiceq_6);
        }
        
        ~COutputLineGRAPHICEQ_6()
        {
        }

        #endregion

        #region Variables
        
        /// <summary>
        /// The only storage for the three properties. Only the validating setters write it, and its
        /// initial zeros are all valid, so it never holds a rejected value.
        /// </summary>
        private SOutputLineGRAPHICEQ_6 _OutputLineGRAPHICEQ_6 = new SOutputLineGRAPHICEQ_6();

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SOutputLineGRAPHICEQ_6
        {
            public byte GRAPHICEQ_6_ACTION;
            public float GRAPHICEQ_6_GAIN;
            public uint ID;
        }

        #endregion
        #region GRAPHICEQ_6_ACTION

        /// <summary>
        /// GRAPHICEQ_6_ACTION maximum value
        /// </summary>
        public static byte GRAPHICEQ_6_ACTION_Max
        {
            get
            {
                return 3;
            }
        }

        /// <summary>
        /// GRAPHICEQ_6_ACTION minimum value
        /// </summary>
        public static byte GRAPHICEQ_6_ACTION_Min
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// GRAPHICEQ_6_ACTION default value
        /// </summary>
        public static byte GRAPHICEQ_6_ACTION_Default
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// GRAPHICEQ_6_ACTION incremental value
        /// </summary>
        public static byte GRAPHICEQ_6_ACTION_Increment
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// GRAPHICEQ_6_ACTION precision value
        /// </summary>
        public static byte GRAPHICEQ_6_ACTION_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Whether this parameter is read only
        /// </summary>
        public static bool GRAPHICEQ_6_ACTION_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// GRAPHICEQ_6_ACTION array count
        /// </summary>
        public static uint GRAPHICEQ_6_ACTION_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// GRAPHICEQ_6_ACTION description
        /// </summary>
        public static string GRAPHICEQ_6_ACTION_Description
        {
            get
            {
                return "ACTION";
            }
        }        

        /// <summary>
        /// GRAPHICEQ_6_ACTION command parameter number
        /// </summary>
        public static uint GRAPHICEQ_6_ACTION_ParameterNumber
        {
            get
            {
                return 1;
            }
        }
        
        /// <summary>
        /// Maximum size of GRAPHICEQ_6_ACTION parameter when presented as a string
        /// </summary>
        public static uint GRAPHICEQ_6_ACTION_MaxParameterSize
        {
            get
            {
                // Number of characters ACTION takes in the EPA command string. Together with
                // GAIN's 6 and ID's 0 it gives GetEPAPayloadLength its 9.
                return 3;
            }
        }

        /// <summary>
        /// GRAPHICEQ_6_ACTION property identifier
        /// </summary>
        public static uint GRAPHICEQ_6_ACTION_PropertyID
        {
            get
            {
                return 47;
            }
        }

        /// <summary>
        /// ACTION
        /// </summary>
        public byte GRAPHICEQ_6_ACTION

        {
            get
            {
                return _OutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION;
            }
            set
            {
                // A rejected value leaves the old one in place and raises nothing. An accepted
                // value raises PropertyChanged even when unchanged.
                if (IsValidGRAPHICEQ_6_ACTION(value))
                {
                    _OutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION = value;
                    OnPropertyChanged("GRAPHICEQ_6_ACTION");
                }
            }
        }
        #endregion
        #region GRAPHICEQ_6_GAIN

        /// <summary>
        /// GRAPHICEQ_6_GAIN maximum value
        /// </summary>
        public static float GRAPHICEQ_6_GAIN_Max
        {
            get
            {
                return 12;
            }
        }

        /// <summary>
        /// GRAPHICEQ_6_GAIN minimum value
        /// </summary>
        public static float GRAPHICEQ_6_GAIN_Min
        {
            get
            {
                return -12;
            }
        }

        /// <summary>
        /// GRAPHICEQ_6_GAIN default value
        /// </summary>
        public static float GRAPHICEQ_6_GAIN_Default
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// GRAPHICEQ_6_GAIN incremental value
        /// </summary>
        public static float GRAPHICEQ_6_GAIN_Increment
        {
            get
            {
                return (float)0.5;
            }
        }

        /// <summary>
        /// GRAPHICEQ_6_GAIN precision value
        /// </summary>
        public static byte GRAPHICEQ_6_GAIN_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Whether this parameter is read only
        /// </summary>
        public static bool GRAPHICEQ_6_GAIN_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// GRAPHICEQ_6_GAIN array count
        /// </summary>
        public static uint GRAPHICEQ_6_GAIN_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// GRAPHICEQ_6_GAIN description
        /// </summary>
        public static string GRAPHICEQ_6_GAIN_Description
        {
            get
            {
                return "GAIN";
            }
        }        

        /// <summary>
        /// GRAPHICEQ_6_GAIN command parameter number
        /// </summary>
        public static uint GRAPHICEQ_6_GAIN_ParameterNumber
        {
            get
            {
                return 2;
            }
        }
        
        /// <summary>
        /// Maximum size of GRAPHICEQ_6_GAIN parameter when presented as a string
        /// </summary>
        public static uint GRAPHICEQ_6_GAIN_MaxParameterSize
        {
            get
            {
                return 6;
            }
        }

        /// <summary>
        /// GRAPHICEQ_6_GAIN property identifier
        /// </summary>
        public static uint GRAPHICEQ_6_GAIN_PropertyID
        {
            get
            {
                return 48;
            }
        }

        /// <summary>
        /// GAIN
        /// </summary>
        public float GRAPHICEQ_6_GAIN

        {
            get
            {
                return _OutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN;
            }
            set
            {
                // Gains are checked in thousandths, so 6.5 is stored and 6.2 is silently ignored.
                if (IsValidGRAPHICEQ_6_GAIN(value))
                {
                    _OutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN = value;
                    OnPropertyChanged("GRAPHICEQ_6_GAIN");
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
                return 4294967040;
            }
        }

        /// <summary>
        /// ID minimum value
        /// </summary>
        public static uint ID_Min
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// ID default value
        /// </summary>
        public static uint ID_Default
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// ID incremental value
        /// </summary>
        public static uint ID_Increment
        {
            get
            {
                return 1;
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
                return 0;
            }
        }
        
        /// <summary>
        /// Maximum size of ID parameter when presented as a string
        /// </summary>
        public static uint ID_MaxParameterSize
        {
            get
            {
                // ID has a width of 0, so it adds nothing to the command payload length and never
                // appears in the command string.
                return 0;
            }
        }

        /// <summary>
        /// ID property identifier
        /// </summary>
        public static uint ID_PropertyID
        {
            get
            {
                return 257;
            }
        }

        public uint ID

        {
            get
            {
                return _OutputLineGRAPHICEQ_6.ID;
            }
            set
            {
                // When SetPayloadData is called with isCopy true, it does not reach this setter,
                // so the object keeps its own ID.
                if (IsValidID(value))
                {
                    _OutputLineGRAPHICEQ_6.ID = value;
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
            GRAPHICEQ_6_ACTION = GRAPHICEQ_6_ACTION_Default;
            GRAPHICEQ_6_GAIN = GRAPHICEQ_6_GAIN_Default;
            ID = ID_Default;
        }

         /// <summary>
        /// Set the property values to those given
        /// </summary>
        public void SetValues(COutputLineGRAPHICEQ_6 outputlinegraphiceq_6)
        {
            // Each value is re-validated through its setter. The source only ever stores accepted
            // values, so all three arrive.
            GRAPHICEQ_6_ACTION = outputlinegraphiceq_6.GRAPHICEQ_6_ACTION;
            GRAPHICEQ_6_GAIN = outputlinegraphiceq_6.GRAPHICEQ_6_GAIN;
            ID = outputlinegraphiceq_6.ID;
        }
        
        #endregion

        #region Equality, Validity

        /// <summary>
        /// Determine if the object contains the same property values as another object
        /// </summary>
        public override bool Equals(object other)
        {
            // Fields are compared directly, the gain with float ==. A null or any other type fails
            // the is test, so the result is false.
            return other is COutputLineGRAPHICEQ_6
                && _OutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION == ((COutputLineGRAPHICEQ_6)other)._OutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION
                && _OutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN == ((COutputLineGRAPHICEQ_6)other)._OutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN
                && _OutputLineGRAPHICEQ_6.ID == ((COutputLineGRAPHICEQ_6)other)._OutputLineGRAPHICEQ_6.ID;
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
            // The three checks run in the order action, gain, ID, and the first one that passes
            // makes the result true.
            return IsValidGRAPHICEQ_6_ACTION(_OutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION)
                || IsValidGRAPHICEQ_6_GAIN(_OutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN)
                || IsValidID(_OutputLineGRAPHICEQ_6.ID);
        }


        #endregion

        #region Packet

        /// <summary>
        /// Convert the values of the object into payload data
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;

            // InitPayload runs before the try, so its exceptions propagate instead of yielding
            // false.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_6, 1);

            try
            {
                // Initialize
                uint offset = 0;
                // 9 bytes in total: the action at offset 0, the gain at 1 to 4 and the ID at 5 to
                // 8, with multi-byte fields in the machine's byte order as BitConverter writes
                // them.
                uint payloadSize = sizeof(byte) + sizeof(float) + sizeof(uint);
                payload.Payload = new byte[payloadSize];

                // GRAPHICEQ_6_ACTION
                payload.Payload[offset++] = _OutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION;

                // GRAPHICEQ_6_GAIN
                BitConverter.GetBytes(_OutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN).CopyTo(payload.Payload, offset);
                offset += sizeof(float);

                // ID
                BitConverter.GetBytes(_OutputLineGRAPHICEQ_6.ID).CopyTo(payload.Payload, offset);
                offset += sizeof(uint);

                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch (Exception)
            {
                // Any failure here shows only as false, and the array may be partly filled.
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

            // A payload whose type is not this band's is rejected without changing any field.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_6)
            {
                try
                {
                    uint offset = 0;
                    // GRAPHICEQ_6_ACTION
                    GRAPHICEQ_6_ACTION = payload.Payload[offset++];

                    // GRAPHICEQ_6_GAIN
                    GRAPHICEQ_6_GAIN = BitConverter.ToSingle(payload.Payload, (int)offset);
                    offset += sizeof(float);

                    // When isCopy is true, the ID is not read, but the offset still advances by
                    // four bytes.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    }
                    offset += sizeof(uint);
                }
                catch (Exception)
                {
                    // A null or short array throws inside the try. Fields set before the failure
                    // keep their new values, so false can follow a partial update.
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
            // Sub-block 40 is this band's number in every EPA string here. Example: ID 7, action
            // 1, gain 6 gives "40,7,40,1,1\r\n40,7,40,2,6\r\n", with the gain formatted in the
            // invariant culture.
            string sysmonBlock = string.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_6_BlockNumber, ID);

            GetEPAConfigString(sysmonBlock, ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // Adds two lines to configString, each starting with configBeginning and ending in CR
            // LF. Only the gain line fixes the invariant culture, which keeps its decimal point
            // independent of the machine's settings; a byte prints the same in any culture.
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_6_BlockNumber, Constants.GRAPHICEQ_6_ACTION_ParameterNumber, GRAPHICEQ_6_ACTION);
            configString += string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_6_BlockNumber, Constants.GRAPHICEQ_6_GAIN_ParameterNumber, GRAPHICEQ_6_GAIN);

        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Replaces configString with block number and ID only, without a trailing comma or
            // line break.
            configString = string.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_6_BlockNumber, ID);
        }
        #endregion
        #region EPA Macro
        /// <summary>
        /// Provides an EPAMacro string for this object
        /// </summary>
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string subPrefix = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
            // Only sub-block 40 with parameter 1 or 2 writes macrostring; otherwise it is left as
            // passed. The gain uses the current culture, so prefix P with gain 2.5 gives P,2.5 in
            // an English culture and P,2,5 where the decimal separator is a comma.
            if (subBlockNumber == 40)
            {
                switch (parameterNumber)
                {
                    
                    case 1:
                        macrostring = string.Format("{0},{1}", prefix, GRAPHICEQ_6_ACTION);
                        break;
                    case 2:
                        macrostring = string.Format("{0},{1}", prefix, GRAPHICEQ_6_GAIN);
                        break;
                }
            }
        }
        #endregion
        #region EPA Command
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // 3 + 6 + 0 = 9, returned as the text 9.
            uint payloadLengthValue = GRAPHICEQ_6_ACTION_MaxParameterSize + GRAPHICEQ_6_GAIN_MaxParameterSize + ID_MaxParameterSize;
            payloadLength = string.Format("{0}", payloadLengthValue);
        }

        /// <summary>
        /// Provides the command payload for EPA
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Action goes first, then gain, each with its width and its current text length, for
            // example 3 for a gain of 6.5. SetEPACommandPayload reads them back in the same order,
            // so the two methods must change together.
            payload += C1Packet.ConvertNumberToString(GRAPHICEQ_6_ACTION, GRAPHICEQ_6_ACTION_MaxParameterSize, GRAPHICEQ_6_ACTION.ToString().Length);
            payload += C1Packet.ConvertNumberToString(GRAPHICEQ_6_GAIN, GRAPHICEQ_6_GAIN_MaxParameterSize, GRAPHICEQ_6_GAIN.ToString().Length);
        }

        /// <summary>
        /// Sets the command payload values in this object
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            // Both reads share this offset by reference, so the gain read continues after the
            // action's characters. Conversion exceptions are not caught here, and values that fail
            // validation are dropped by the setters.
            int offset = 0;

            // GRAPHICEQ_6_ACTION
            GRAPHICEQ_6_ACTION = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref offset, GRAPHICEQ_6_ACTION_MaxParameterSize));

            // GRAPHICEQ_6_GAIN
            GRAPHICEQ_6_GAIN = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref offset, GRAPHICEQ_6_GAIN_MaxParameterSize));

        }
        #endregion
        #region Validity

        protected bool IsValidGRAPHICEQ_6_ACTION(byte graphiceq_6_action)
        {
            bool valid = true;
            // Example: action 3 is within 0 to 3 and (3 - 0) % 1 is 0, so it is valid. 5 fails the
            // range test. With a step of 1, the exception for an off-step maximum is never needed.
            if (graphiceq_6_action < GRAPHICEQ_6_ACTION_Min || graphiceq_6_action > GRAPHICEQ_6_ACTION_Max)
            {
                valid = false;
            }
            else if ((graphiceq_6_action - GRAPHICEQ_6_ACTION_Min) % GRAPHICEQ_6_ACTION_Increment != 0)
            {
                if(graphiceq_6_action != GRAPHICEQ_6_ACTION_Max)
                    valid = false;
            }
            return valid;
        }

        protected bool IsValidGRAPHICEQ_6_GAIN(float graphiceq_6_gain)
        {
            bool valid = true;
            // Both sides are scaled by 1000 and rounded to whole numbers. Example: 6.5 becomes
            // 6500, inside -12000 to 12000, and 6500 % 500 is 0, so it is valid. 6.2 becomes 6200,
            // leaving 200, so it is rejected. 12.5 becomes 12500 and fails the range test.
            if (Convert.ToInt64(graphiceq_6_gain * 1000) < Convert.ToInt64(GRAPHICEQ_6_GAIN_Min * 1000) || Convert.ToInt64(graphiceq_6_gain * 1000) > Convert.ToInt64(GRAPHICEQ_6_GAIN_Max * 1000))
            {
                valid = false;
            }
            else if (Convert.ToInt64(graphiceq_6_gain * 1000) % Convert.ToInt64(GRAPHICEQ_6_GAIN_Increment * 1000) != 0)
            {
                // The maximum of 12 passes even if its scaled form were off the 0.5 step.
                if(graphiceq_6_gain != GRAPHICEQ_6_GAIN_Max)
                    valid = false;
            }
            return valid;
        }

        protected bool IsValidID(uint id)
        {
            bool valid = true;
            // The minimum is 0, so only values above ID_Max are rejected. The step of 1 accepts
            // every value in range.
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
            // Without subscribers, nothing happens. Handlers run synchronously on the thread that
            // set the property.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
   }
}
