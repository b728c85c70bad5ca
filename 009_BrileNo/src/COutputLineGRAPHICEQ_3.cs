namespace BrileNo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Lets you enable or bypass the Graphic Equalizer output processing block.
    /// </summary>
    public class COutputLineGRAPHICEQ_3 : IOutputLineGRAPHICEQ_3, INotifyPropertyChanged
    {
        /// <summary>
        /// Pack = 1 rules out padding. The field order ACTION, GAIN, ID matches the byte order
        /// GetPayloadData writes: 1 + 4 + 4 = 9 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SOutputLineGRAPHICEQ_3
        {
            public byte GRAPHICEQ_3_ACTION;
            public decimal GRAPHICEQ_3_GAIN;
            public UInt32 ID;
        };

        /// <summary>
        /// Private memory containing values of this class.
        /// </summary>
        private SOutputLineGRAPHICEQ_3 _OutputLineGRAPHICEQ_3;

        /// <summary>
        /// Default constructor for OutputLineGRAPHICEQ_3.
        /// </summary>
        public COutputLineGRAPHICEQ_3()
        {
            // Each default goes through its validating setter; 0 for action, 0.0 for gain and 0
            // for ID all pass.
            SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor for OutputLineGRAPHICEQ_3.
        /// </summary>
        public COutputLineGRAPHICEQ_3(COutputLineGRAPHICEQ_3 outputlinegraphiceq_3)
            : this()
        {
            // this() sets the defaults first, then each source value is copied through its setter.
            // A null source throws NullReferenceException.
            SetValues(outputlinegraphiceq_3);
        }

        /// <summary>
        /// destructor for SOLRORAPacket GRAPHICEQ_3.
        /// </summary>
        ~COutputLineGRAPHICEQ_3()
        {
        }

        /// <summary>
        /// Get, set property that references private memory value _OutputLineGRAPHICEQ_3.GRAPHICEQ_3_ACTION.
        /// </summary>
        public byte GRAPHICEQ_3_ACTION
        {
            get { return _OutputLineGRAPHICEQ_3.GRAPHICEQ_3_ACTION; }
            set
            {
                // Values above 3 are dropped silently: the field keeps its old value and no event
                // fires.
                if (IsValidGRAPHICEQ_3_ACTION(value))
                {
                    _OutputLineGRAPHICEQ_3.GRAPHICEQ_3_ACTION = value;
                    this.OnPropertyChanged("GRAPHICEQ_3_ACTION");
                }
            }
        }

        /// <summary>
        /// Get, set property that references private memory value _OutputLineGRAPHICEQ_3.GRAPHICEQ_3_GAIN.
        /// </summary>
        public decimal GRAPHICEQ_3_GAIN
        {
            get { return _OutputLineGRAPHICEQ_3.GRAPHICEQ_3_GAIN; }
            set
            {
                // Gains outside -12..12, or not on a 0.5 step, are dropped silently. For example,
                // 3.5 is stored, while 3.25 and 12.5 leave the old value in place.
                if (IsValidGRAPHICEQ_3_GAIN(value))
                {
                    _OutputLineGRAPHICEQ_3.GRAPHICEQ_3_GAIN = value;
                    this.OnPropertyChanged("GRAPHICEQ_3_GAIN");
                }
            }
        }

        /// <summary>
        /// Get, set property that references private memory value _OutputLineGRAPHICEQ_3.ID.
        /// </summary>
        public UInt32 ID
        {
            get { return _OutputLineGRAPHICEQ_3.ID; }
            set
            {
                // With a minimum of 0 and a step of 1, only ids above ID_Max are rejected, and
                // that rejection is silent.
                if (IsValidID(value))
                {
                    _OutputLineGRAPHICEQ_3.ID = value;
                    this.OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Specifies the maximum value for GRAPHIC_EQ_ACTION.
        /// </summary>
        public static byte GRAPHICEQ_3_ACTION_Max
        {
            get
            {
                return Constants.GRAPHICEQ_3_ACTION_Max;
            }
        }

        /// <summary>
        /// Specifies the minimum value for GRAPHIC_EQ_ACTION.
        /// </summary>
        public static byte GRAPHICEQ_3_ACTION_Min
        {
            get
            {
                return Constants.GRAPHICEQ_3_ACTION_Min;
            }
        }

        /// <summary>
        /// Specifies the default value for GRAPHIC_EQ_ACTION.
        /// </summary>
        public static byte GRAPHICEQ_3_ACTION_Default
        {
            get
            {
                return Constants.GRAPHICEQ_3_ACTION_Default;
            }
        }

        /// <summary>
        /// Specifies the incremental step value for GRAPHIC_EQ_ACTION.
        /// </summary>
        public static byte GRAPHICEQ_3_ACTION_Increment
        {
            get
            {
                return Constants.GRAPHICEQ_3_ACTION_Increment;
            }
        }

        /// <summary>
        /// Specifies the precision value for GRAPHIC_EQ_ACTION.
        /// </summary>
        public static byte GRAPHICEQ_3_ACTION_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Specifies if the GRAPHIC_EQ_ACTION parameter can be modified.
        /// </summary>
        public static bool GRAPHICEQ_3_ACTION_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Specifies the number of elements in the GRAPHIC_EQ_ACTION array.
        /// </summary>
        public static UInt32 GRAPHICEQ_3_ACTION_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Specifies the description of GRAPHIC_EQ_ACTION.
        /// </summary>
        public static string GRAPHICEQ_3_ACTION_Description
        {
            get
            {
                return "ACTION";
            }
        }

        /// <summary>
        /// Specifies the EPP parameter number for GRAPHIC_EQ_ACTION.
        /// </summary>
        public static UInt32 GRAPHICEQ_3_ACTION_ParameterNumber
        {
            get
            {
                return Constants.GRAPHICEQ_3_ACTION_ParameterNumber;
            }
        }

        /// <summary>
        /// Specifies the maximum parameter size for GRAPHIC_EQ_ACTION.
        /// </summary>
        public static UInt32 GRAPHICEQ_3_ACTION_MaxParameterSize
        {
            get
            {
                // Used as the field width when the action is written to or read from the EPA
                // command payload string, and counted in GetEPAPayloadLength.
                return Constants.GRAPHICEQ_3_ACTION_MaxParameterSize;
            }
        }

        /// <summary>
        /// Specifies the EPP property id for GRAPHIC_EQ_ACTION.
        /// </summary>
        public static UInt32 GRAPHICEQ_3_ACTION_PropertyID
        {
            get
            {
                return Constants.GRAPHICEQ_3_ACTION_PropertyID;
            }
        }


        /// <summary>
        /// Specifies the maximum value for GRAPHIC_EQ_GAIN.
        /// </summary>
        public static decimal GRAPHICEQ_3_GAIN_Max
        {
            get
            {
                return Constants.GRAPHICEQ_3_GAIN_Max;
            }
        }

        /// <summary>
        /// Specifies the minimum value for GRAPHIC_EQ_GAIN.
        /// </summary>
        public static decimal GRAPHICEQ_3_GAIN_Min
        {
            get
            {
                return Constants.GRAPHICEQ_3_GAIN_Min;
            }
        }

        /// <summary>
        /// Specifies the default value for GRAPHIC_EQ_GAIN.
        /// </summary>
        public static decimal GRAPHICEQ_3_GAIN_Default
        {
            get
            {
                return Constants.GRAPHICEQ_3_GAIN_Default;
            }
        }

        /// <summary>
        /// Specifies the incremental step value for GRAPHIC_EQ_GAIN.
        /// </summary>
        public static decimal GRAPHICEQ_3_GAIN_Increment
        {
            get
            {
                return Constants.GRAPHICEQ_3_GAIN_Increment;
            }
        }

        /// <summary>
        /// Specifies the precision value for GRAPHIC_EQ_GAIN.
        /// </summary>
        public static byte GRAPHICEQ_3_GAIN_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Specifies if the GRAPHIC_EQ_GAIN parameter can be modified.
        /// </summary>
        public static bool GRAPHICEQ_3_GAIN_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Specifies the number of elements in the GRAPHIC_EQ_GAIN array.
        /// </summary>
        public static UInt32 GRAPHICEQ_3_GAIN_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Specifies the description of GRAPHIC_EQ_GAIN.
        /// </summary>
        public static string GRAPHICEQ_3_GAIN_Description
        {
            get
            {
                return "GAIN";
            }
        }

        /// <summary>
        /// Specifies the EPP parameter number for GRAPHIC_EQ_GAIN.
        /// </summary>
        public static UInt32 GRAPHICEQ_3_GAIN_ParameterNumber
        {
            get
            {
                return Constants.GRAPHICEQ_3_GAIN_ParameterNumber;
            }
        }

        /// <summary>
        /// Specifies the maximum parameter size for GRAPHIC_EQ_GAIN.
        /// </summary>
        public static UInt32 GRAPHICEQ_3_GAIN_MaxParameterSize
        {
            get
            {
                // Used as the field width for the gain in the EPA command payload string, and
                // counted in GetEPAPayloadLength.
                return Constants.GRAPHICEQ_3_GAIN_MaxParameterSize;
            }
        }

        /// <summary>
        /// Specifies the EPP property id for GRAPHIC_EQ_GAIN.
        /// </summary>
        public static UInt32 GRAPHICEQ_3_GAIN_PropertyID
        {
            get
            {
                return Constants.GRAPHICEQ_3_GAIN_PropertyID;
            }
        }


        /// <summary>
        /// Specifies the maximum value for ID.
        /// </summary>
        public static UInt32 ID_Max
        {
            get
            {
                return Constants.ID_Max;
            }
        }

        /// <summary>
        /// Specifies the minimum value for ID.
        /// </summary>
        public static UInt32 ID_Min
        {
            get
            {
                return Constants.ID_Min;
            }
        }

        /// <summary>
        /// Specifies the default value for ID.
        /// </summary>
        public static UInt32 ID_Default
        {
            get
            {
                return Constants.ID_Default;
            }
        }

        /// <summary>
        /// Specifies the incremental step value for ID.
        /// </summary>
        public static UInt32 ID_Increment
        {
            get
            {
                return Constants.ID_Increment;
            }
        }

        /// <summary>
        /// Specifies the precision value for ID.
        /// </summary>
        public static Byte ID_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Specifies if the ID parameter can be modified.
        /// </summary>
        public static bool ID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Specifies the number of elements in the ID array.
        /// </summary>
        public static UInt32 ID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Specifies the description of ID.
        /// </summary>
        public static string ID_Description
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Specifies the EPP parameter number for ID.
        /// </summary>
        public static UInt32 ID_ParameterNumber
        {
            get
            {
                return Constants.ID_ParameterNumber;
            }
        }

        /// <summary>
        /// Specifies the maximum parameter size for ID.
        /// </summary>
        public static UInt32 ID_MaxParameterSize
        {
            get
            {
                return Constants.ID_MaxParameterSize;
            }
        }

        /// <summary>
        /// Specifies the EPP property id for ID.
        /// </summary>
        public static UInt32 ID_PropertyID
        {
            get
            {
                return Constants.ID_PropertyID;
            }
        }


        /// <summary>
        /// Method called to set default values of OutputLineGRAPHICEQ_3.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            GRAPHICEQ_3_ACTION = 0;
            GRAPHICEQ_3_GAIN = 0.000m;
            ID = 0; 
        }

        /// <summary>
        /// Method called to set OutputLineGRAPHICEQ_3 to specified values.
        /// </summary>
        /// <param name="outputlinegraphiceq_3">OutputLineGRAPHICEQ_3 from which to take values.</param>
        public void SetValues(COutputLineGRAPHICEQ_3 outputlinegraphiceq_3)
        {            
            // Copies through the setters, so every value is rechecked and each accepted one raises
            // PropertyChanged.
            GRAPHICEQ_3_ACTION = outputlinegraphiceq_3.GRAPHICEQ_3_ACTION;
            GRAPHICEQ_3_GAIN = outputlinegraphiceq_3.GRAPHICEQ_3_GAIN;
            ID = outputlinegraphiceq_3.ID;
        }

        /// <summary>
        /// Override of Equals method to base point not to instance of class but the reference to the class instance.
        /// </summary>
        /// <param name="other">instance to compare.</param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            // Gains are compared with exact decimal equality, together with the action and the id.
            return (other is COutputLineGRAPHICEQ_3) 
                   && (_OutputLineGRAPHICEQ_3.GRAPHICEQ_3_ACTION == ((COutputLineGRAPHICEQ_3)other)._OutputLineGRAPHICEQ_3.GRAPHICEQ_3_ACTION)
                   && (_OutputLineGRAPHICEQ_3.GRAPHICEQ_3_GAIN == ((COutputLineGRAPHICEQ_3)other)._OutputLineGRAPHICEQ_3.GRAPHICEQ_3_GAIN)
                   && (_OutputLineGRAPHICEQ_3.ID == ((COutputLineGRAPHICEQ_3)other)._OutputLineGRAPHICEQ_3.ID);
        }

        /// <summary>
        /// Override of GetHashCode to base method on inherited class.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Method called to determine if OutputLineGRAPHICEQ_3 contains valid values.
        /// </summary>
        /// <returns>True if class has valid values.</returns>
        public virtual bool IsValid()
        {
            return (IsValidGRAPHICEQ_3_ACTION(_OutputLineGRAPHICEQ_3.GRAPHICEQ_3_ACTION)
                || IsValidGRAPHICEQ_3_GAIN(_OutputLineGRAPHICEQ_3.GRAPHICEQ_3_GAIN)
                || IsValidID(_OutputLineGRAPHICEQ_3.ID));
        }


        /// <summary>
        /// Method called to get a byte array representing this class.
        /// </summary>
        /// <param name="payload">byte array containing values.</param>
        /// <returns>True if copy to byte array is successful.</returns>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool returnValue = true;
            // Payload type 99 marks this message; SetPayloadData accepts only this type.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_3, 2);
            try
            {
                UInt32 payloadPosition = 0;
                // Nine bytes: the action at offset 0, the gain at offsets 1 to 4 and the id at
                // offsets 5 to 8, with no alignment padding.
                UInt32 length = 9;

                payload.Payload = new byte[length];
                
                // The post-increment leaves the position at 1, so the gain starts right after the
                // single action byte.
                payload.Payload[payloadPosition++] = _OutputLineGRAPHICEQ_3.GRAPHICEQ_3_ACTION;
                // The decimal is written as its 4 IEEE 754 bytes in host byte order, matching the
                // ToSingle read in SetPayloadData.
                BitConverter.GetBytes((float)_OutputLineGRAPHICEQ_3.GRAPHICEQ_3_GAIN).CopyTo(payload.Payload, payloadPosition);
                payloadPosition += 4;
                BitConverter.GetBytes(_OutputLineGRAPHICEQ_3.ID).CopyTo(payload.Payload, payloadPosition);
                payloadPosition += 4;

                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Method called to set values of this class based on a byte array.
        /// </summary>
        /// <param name="payload">SPayload structure containing values.</param>
        /// <param name="isCopy">if true checks for reset or device bit.</param>
        /// <returns>True if copy from byte array is successful.</returns>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool returnValue = true;

            // A payload of any other type returns false without changing any field.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_3)
            {
                try
                {
                    UInt32 payloadPosition = 0;                    
                    // The action and gain are applied even when isCopy is true; only the id is
                    // skipped. If the payload is shorter than 9 bytes, the fields read before the
                    // failing read are already applied when the method returns false. Decoded
                    // values that fail validation are dropped while the method still returns true.
                    GRAPHICEQ_3_ACTION = payload.Payload[payloadPosition++];
                    GRAPHICEQ_3_GAIN = (decimal)BitConverter.ToSingle(payload.Payload, (int)payloadPosition);
                    payloadPosition += 4;
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)payloadPosition);
                    }
                    // The offset advances even when the id is skipped, so it stays aligned with
                    // the 9-byte layout.
                    payloadPosition += 4;
                }
                catch
                {
                    returnValue = false;
                }
            }
            else
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Method called to get the EPA config string representation of the values in SOutputLineGRAPHICEQ_3.
        /// </summary>
        /// <param name="configString">string containing the EPA Config values.</param>
        public virtual void GetEPAConfigString(ref string configString)
        {
            // Builds "37,<ID>,", for example "37,5," for ID 5.
            string configBeginning = string.Format("{0}{1}{2}{3}", (UInt16)37, ',', this.ID, ',');
            GetEPAConfigString(configBeginning, ref configString);
        }

        /// <summary>
        /// Method called to get the EPA config string representation of the values in SOutputLineGRAPHICEQ_3.
        /// </summary>
        /// <param name="configBeginning">string containing the configString subBlockNumber and instanceID beginning.</param>
        /// <param name="configString">string containing the EPA Config values.</param>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // Appends one CRLF-terminated line per parameter, and configBeginning already carries
            // 37. With ID 5 and action 2 the line is "37,5,37,1,2"; 0x0001 formats as the decimal
            // 1.
            configString += string.Format("{0}{1}{2}{3}{4}{5}\r\n", configBeginning, (UInt16)37, ',', 0x0001, ',', GRAPHICEQ_3_ACTION);            
            // With ID 5 and gain 1.5 the line is "37,5,37,2,1.5". The gain is formatted with the
            // current culture.
            configString += string.Format("{0}{1}{2}{3}{4}{5}\r\n", configBeginning, (UInt16)37, ',', 0x0002, ',', GRAPHICEQ_3_GAIN);  
        }

        /// <summary>
        /// Method called to get the EPA config string representation of the values in SOutputLineGRAPHICEQ_3 object for GroupExternal usage.
        /// </summary>
        /// <param name="configString">string containing the EPA Config values.</param>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Replaces configString rather than appending to it; ID 5 gives "37,5".
            configString = string.Format("{0}{1}{2}", (UInt16)37, ',', this.ID);
        }

        /// <summary>
        /// Method called to get the EPA config string representation of the values in SOutputLineGRAPHICEQ_3 as a macro.
        /// </summary>
        /// <param name="prefix">string containing the EPA Config macro prefix.</param>
        /// <param name="subBlockNumber">UInt32 containing the EPA SubBlockNumber.</param>
        /// <param name="parameterNumber">UInt32 containing the EPA ParameterNumber.</param>
        /// <param name="macrostring">string containing the EPA Config macro string.</param>
        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            string configBeginning = string.Format("{0}{1}{2}{3}{4}{5}", prefix, ',', subBlockNumber, ',', parameterNumber, ',');
            // Output is produced only for sub-block 37 with parameter 1 or 2; any other
            // combination leaves macrostring unchanged. For example, prefix "P" with parameter 1
            // and action 2 gives "P,2".
            if (subBlockNumber == 37)
            {
                switch (parameterNumber)
                {
                    case 0x0001:
                        macrostring = string.Format("{0},{1}", prefix, GRAPHICEQ_3_ACTION);
                        break;
                    case 0x0002:
                        macrostring = string.Format("{0},{1}", prefix, GRAPHICEQ_3_GAIN);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Method called to get the EPA config maximum payload data length representation of the values in SOutputLineGRAPHICEQ_3.
        /// </summary>
        /// <param name="payloadLength">string containing the EPA Payload Length.</param>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // The sum is 3 + 6 + 0 = 9, so this always yields "9".
            UInt32 length = GRAPHICEQ_3_ACTION_MaxParameterSize
                    + GRAPHICEQ_3_GAIN_MaxParameterSize
                    + ID_MaxParameterSize;                
            payloadLength = string.Format("{0}", length);
        }

        /// <summary>
        /// Method called to get the EPA payload string representation of the values in SOutputLineGRAPHICEQ_3.
        /// </summary>
        /// <param name="payload">string containing the EPA Payload values.</param>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Appends the action and then the gain, in the same order and widths that
            // SetEPACommandPayload reads back.
            payload += C1Packet.ConvertNumberToString(GRAPHICEQ_3_ACTION, GRAPHICEQ_3_ACTION_MaxParameterSize, GRAPHICEQ_3_ACTION.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)GRAPHICEQ_3_GAIN, GRAPHICEQ_3_GAIN_MaxParameterSize, GRAPHICEQ_3_GAIN.ToString().Length);
        }

        /// <summary>
        /// Method called to get set value of this the property classes based on an EPA payload string.
        /// </summary>
        /// <param name="payload">string containing the value(s) of the EPA payload.</param>
        public virtual void SetEPACommandPayload(string payload)
        {
            int currentPosition = 0;

            // currentPosition is shared by ref between the two reads, so their order must match
            // GetEPACommandPayload. Convert.ToByte throws OverflowException for values outside
            // 0..255, while values from 4 to 255 convert but are dropped by the setter.
            GRAPHICEQ_3_ACTION = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref currentPosition, GRAPHICEQ_3_ACTION_MaxParameterSize));
            GRAPHICEQ_3_GAIN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref currentPosition, GRAPHICEQ_3_GAIN_MaxParameterSize));
        }     

        /// <summary>
        /// Method called to determine if graphiceq_3_action is valid.
        /// </summary>
        /// <returns>True if class has valid values.</returns>
        protected bool IsValidGRAPHICEQ_3_ACTION(byte graphiceq_3_action)
        {
            bool returnValue = true;
            // A byte cannot fall below 0, so only values above 3 fail. With a step of 1 the
            // remainder test never rejects anything.
            if ((graphiceq_3_action < GRAPHICEQ_3_ACTION_Min) || (graphiceq_3_action > GRAPHICEQ_3_ACTION_Max))
            {
                returnValue = false;
            }
            else if ((((graphiceq_3_action - GRAPHICEQ_3_ACTION_Min) % GRAPHICEQ_3_ACTION_Increment) != 0) && (graphiceq_3_action != GRAPHICEQ_3_ACTION_Max))
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Method called to determine if graphiceq_3_gain is valid.
        /// </summary>
        /// <returns>True if class has valid values.</returns>
        protected bool IsValidGRAPHICEQ_3_GAIN(decimal graphiceq_3_gain)
        {
            bool returnValue = true;

            // The check works in thousandths, rounded to the nearest whole number by
            // Convert.ToInt64. For example, 3.5 gives 3500, and 3500 % 500 = 0, so it is accepted.
            // -3.25 gives -3250, and -3250 % 500 = -250, so it is rejected. A NaN gain makes
            // Convert.ToInt64 throw OverflowException out of the setter.
            if ((Convert.ToInt64(graphiceq_3_gain * 1000.0m) < Convert.ToInt64(GRAPHICEQ_3_GAIN_Min * 1000.0m))
                || Convert.ToInt64(graphiceq_3_gain * 1000.0m) > Convert.ToInt64(GRAPHICEQ_3_GAIN_Max * 1000.0m))
            {
                returnValue = false;
            }
            else if ((Convert.ToInt64(graphiceq_3_gain * 1000.0m) % Convert.ToInt64(GRAPHICEQ_3_GAIN_Increment * 1000.0m)) != 0
                && graphiceq_3_gain != GRAPHICEQ_3_GAIN_Max)
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Method called to determine if id is valid.
        /// </summary>
        /// <returns>True if class has valid values.</returns>
        protected bool IsValidID(UInt32 id)
        {
            // With a minimum of 0 and a step of 1, only values above ID_Max return false.
            bool returnValue = true;
            if ((id < ID_Min) || (id > ID_Max))
            {
                returnValue = false;
            }
            else if ((((id - ID_Min) % ID_Increment) != 0) && (id != ID_Max))
            {
                returnValue = false;
            }
            return returnValue;
        }
          

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // The delegate is copied to a local so that an unsubscribe between the null check and
            // the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if(null != handler)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
