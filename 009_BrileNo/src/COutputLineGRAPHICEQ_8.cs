/*
 * Holds one graphic-EQ output-line setting: an action code from 0 to 3, a gain from -12 to 12 in
 * steps of 0.5, and a numeric ID, all kept in a private struct behind properties that raise
 * PropertyChanged. Every setter first clamps to the static Min/Max accessors and then stores the
 * value only if the matching IsValid check accepts it. Values leave and enter through a binary
 * C1Packet payload, through comma-separated configuration and macro text built with block numbers
 * from Constants, and through a fixed-width command string whose widths come from the
 * MaxParameterSize accessors. The binary and command-string readers take fields in the same order
 * their writers emit them, so a round trip restores the same values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
    /// <summary>
    /// OutputLineGRAPHICEQ_8 C# class.
    /// </summary>
    public class COutputLineGRAPHICEQ_8 : IOutputLineGRAPHICEQ_8, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing storage for the three values; Equals, GetHashCode, IsValid and GetPayloadData
        /// read these fields directly instead of going through the properties.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SOutputLineGRAPHICEQ_8
        {
            public byte GRAPHICEQ_8_ACTION;
            public decimal GRAPHICEQ_8_GAIN;
            public uint ID;
        };

        /// <summary>
        /// Every write to this instance passes through a property setter, so after construction its
        /// fields hold only clamped values that passed validation.
        /// </summary>
        private SOutputLineGRAPHICEQ_8 _OutputLineGRAPHICEQ_8;

        #region Constructors and Destructor

        /// <summary>
        /// Applies the defaults through the setters; PropertyChanged has no subscribers yet, so no
        /// handler runs.
        /// </summary>
        public COutputLineGRAPHICEQ_8()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// this() applies the defaults first, then SetValues overwrites them from the source; a
        /// null source makes SetValues throw NullReferenceException.
        /// </summary>
        public COutputLineGRAPHICEQ_8(COutputLineGRAPHICEQ_8 outputlinegraphiceq_8)
            : this()
        {
            SetValues(outputlinegraphiceq_8);
        }

        ~COutputLineGRAPHICEQ_8()
        {
        }
        #endregion

        #region Public Properties

        public byte GRAPHICEQ_8_ACTION
        {
            get { return _OutputLineGRAPHICEQ_8.GRAPHICEQ_8_ACTION; }
            // Clamping happens before validation, so a byte such as 200 becomes 3 and is stored
            // instead of being rejected; because Min is 0 and byte is unsigned, the Min branch
            // never runs.
            set
            {
                byte temp = value;
                if (temp > GRAPHICEQ_8_ACTION_Max)
                {
                    temp = GRAPHICEQ_8_ACTION_Max;
                }
                else if (temp < GRAPHICEQ_8_ACTION_Min)
                {
                    temp = GRAPHICEQ_8_ACTION_Min;
                }

                // Only a value the validator accepts is stored and announced; a rejected value
                // leaves the field unchanged and raises no event.
                if (IsValidGRAPHICEQ_8_ACTION(temp))
                {
                    _OutputLineGRAPHICEQ_8.GRAPHICEQ_8_ACTION = temp;
                    OnPropertyChanged("GRAPHICEQ_8_ACTION");
                }
            }
        }
        public decimal GRAPHICEQ_8_GAIN
        {
            get { return _OutputLineGRAPHICEQ_8.GRAPHICEQ_8_GAIN; }
            // Gain is clamped to -12..12 before validation, so 15 is stored as 12; inside the
            // range it must be a multiple of 0.5, so 3.5 is stored while 3.3 is silently dropped
            // and the old gain remains.
            set
            {
                decimal temp = value;
                if (temp > GRAPHICEQ_8_GAIN_Max)
                {
                    temp = GRAPHICEQ_8_GAIN_Max;
                }
                else if (temp < GRAPHICEQ_8_GAIN_Min)
                {
                    temp = GRAPHICEQ_8_GAIN_Min;
                }

                if (IsValidGRAPHICEQ_8_GAIN(temp))
                {
                    _OutputLineGRAPHICEQ_8.GRAPHICEQ_8_GAIN = temp;
                    OnPropertyChanged("GRAPHICEQ_8_GAIN");
                }
            }
        }
        public uint ID
        {
            get { return _OutputLineGRAPHICEQ_8.ID; }
            // A value above ID_Max, for example uint.MaxValue, is clamped to 4294967040; with
            // Increment 1 every clamped value passes, so an ID assignment always stores.
            set
            {
                uint temp = value;
                if (temp > ID_Max)
                {
                    temp = ID_Max;
                }
                else if (temp < ID_Min)
                {
                    temp = ID_Min;
                }

                if (IsValidID(temp))
                {
                    _OutputLineGRAPHICEQ_8.ID = temp;
                    OnPropertyChanged("ID");
                }
            }
        }


        #endregion

        #region Public Attribute Accessors

        /// <summary>
        /// The setter and validator read the ACTION limits, Default feeds SetDefaultValues, and
        /// MaxParameterSize 3 is the width used in the command payload and in GetEPAPayloadLength.
        /// </summary>
        public static byte GRAPHICEQ_8_ACTION_Max { get { return 3; } }
        public static byte GRAPHICEQ_8_ACTION_Min { get { return 0; } }
        public static byte GRAPHICEQ_8_ACTION_Default { get { return 0; } }
        public static byte GRAPHICEQ_8_ACTION_Increment { get { return 1; } }
        public static byte GRAPHICEQ_8_ACTION_Precision { get { return 1; } }
        public static bool GRAPHICEQ_8_ACTION_ReadOnly { get { return false; } }
        public static uint GRAPHICEQ_8_ACTION_ArrayCount { get { return 0; } }
        public static string GRAPHICEQ_8_ACTION_Description { get { return "ACTION"; } }
        public static uint GRAPHICEQ_8_ACTION_ParameterNumber { get { return 1; } }
        public static uint GRAPHICEQ_8_ACTION_MaxParameterSize { get { return 3; } }
        public static uint GRAPHICEQ_8_ACTION_PropertyID { get { return 52; } } // 34h
        /// <summary>
        /// The validator compares gain limits in thousandths, so Increment 0.50 becomes a step of
        /// 500; MaxParameterSize 6 is the gain's command-payload width.
        /// </summary>
        public static decimal GRAPHICEQ_8_GAIN_Max { get { return 12.00m; } }
        public static decimal GRAPHICEQ_8_GAIN_Min { get { return -12.00m; } }
        public static decimal GRAPHICEQ_8_GAIN_Default { get { return 0.00m; } }
        public static decimal GRAPHICEQ_8_GAIN_Increment { get { return 0.50m; } }
        public static byte GRAPHICEQ_8_GAIN_Precision { get { return 1; } }
        public static bool GRAPHICEQ_8_GAIN_ReadOnly { get { return false; } }
        public static uint GRAPHICEQ_8_GAIN_ArrayCount { get { return 0; } }
        public static string GRAPHICEQ_8_GAIN_Description { get { return "GAIN"; } }
        public static uint GRAPHICEQ_8_GAIN_ParameterNumber { get { return 2; } }
        public static uint GRAPHICEQ_8_GAIN_MaxParameterSize { get { return 6; } }
        public static uint GRAPHICEQ_8_GAIN_PropertyID { get { return 53; } } // 35h
        /// <summary>
        /// ID_MaxParameterSize is 0, so the ID adds nothing to GetEPAPayloadLength, and the command
        /// payload does not carry the ID.
        /// </summary>
        public static uint ID_Max { get { return 4294967040; } } //4294967040
        public static uint ID_Min { get { return 0; } }
        public static uint ID_Default { get { return 0; } }
        public static uint ID_Increment { get { return 1; } }
        public static byte ID_Precision { get { return 1; } }
        public static bool ID_ReadOnly { get { return false; } }
        public static uint ID_ArrayCount { get { return 0; } }
        public static string ID_Description { get { return ""; } }
        public static uint ID_ParameterNumber { get { return 0; } }
        public static uint ID_MaxParameterSize { get { return 0; } } // MAX VALUE: 4294967040
        public static uint ID_PropertyID { get { return 286; } } // 11Eh
        #endregion

        #region Public Functions

        /// <summary>
        /// Each default goes through its setter, so it is validated like any other assignment and
        /// raised as a change to any subscribers.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            GRAPHICEQ_8_ACTION = GRAPHICEQ_8_ACTION_Default;
            GRAPHICEQ_8_GAIN = GRAPHICEQ_8_GAIN_Default;
            ID = ID_Default;
        }

        /// <summary>
        /// Copying through the setters re-runs the clamp and validation and raises one
        /// PropertyChanged per field; a source built by this class already holds valid values, so
        /// all three are stored.
        /// </summary>
        public void SetValues(COutputLineGRAPHICEQ_8 outputlinegraphiceq_8)
        {
            GRAPHICEQ_8_ACTION = outputlinegraphiceq_8.GRAPHICEQ_8_ACTION;
            GRAPHICEQ_8_GAIN = outputlinegraphiceq_8.GRAPHICEQ_8_GAIN;
            ID = outputlinegraphiceq_8.ID;
        }

        /// <summary>
        /// Compares the three stored fields directly; null or an object of another type fails the
        /// is test and gives false.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is COutputLineGRAPHICEQ_8 &&
                this._OutputLineGRAPHICEQ_8.GRAPHICEQ_8_ACTION == ((COutputLineGRAPHICEQ_8)other)._OutputLineGRAPHICEQ_8.GRAPHICEQ_8_ACTION && this._OutputLineGRAPHICEQ_8.GRAPHICEQ_8_GAIN == ((COutputLineGRAPHICEQ_8)other)._OutputLineGRAPHICEQ_8.GRAPHICEQ_8_GAIN && this._OutputLineGRAPHICEQ_8.ID == ((COutputLineGRAPHICEQ_8)other)._OutputLineGRAPHICEQ_8.ID;
        }

        /// <summary>
        /// Hashes the same three fields that Equals compares, so equal objects get equal hashes;
        /// unchecked lets the multiply by 397 wrap instead of throwing in a checked build.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = _OutputLineGRAPHICEQ_8.GRAPHICEQ_8_ACTION.GetHashCode();
                hash = (hash * 397) ^ _OutputLineGRAPHICEQ_8.GRAPHICEQ_8_GAIN.GetHashCode();
                hash = (hash * 397) ^ _OutputLineGRAPHICEQ_8.ID.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Returns true as soon as any one of the three stored values passes its check.
        /// </summary>
        public virtual bool IsValid()
        {
            return IsValidGRAPHICEQ_8_ACTION(_OutputLineGRAPHICEQ_8.GRAPHICEQ_8_ACTION) || IsValidGRAPHICEQ_8_GAIN(_OutputLineGRAPHICEQ_8.GRAPHICEQ_8_GAIN) || IsValidID(_OutputLineGRAPHICEQ_8.ID);
        }

        /// <summary>
        /// InitPayload runs before the try block, so the out parameter is set even when
        /// serialization then fails and the method returns false.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool sucess = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_8, 2);

            try
            {
                // Buffer is 1 + 16 + 4 = 21 bytes: byte 0 holds the action and bytes 1–4 hold the
                // gain as a 4-byte float. Position then moves by sizeof(decimal) to 17, so the ID
                // fills bytes 17–20 and bytes 5–16 stay zero.
                uint position = 0, bufferSize = sizeof(byte) + sizeof(decimal) + sizeof(uint);
                payload.Payload = new byte[bufferSize];
                payload.Payload[position++] = _OutputLineGRAPHICEQ_8.GRAPHICEQ_8_ACTION;
                // Gains on the 0.5 grid within ±12 are exact in binary, so the float conversion
                // loses nothing for values the setter accepts.
                BitConverter.GetBytes((float)_OutputLineGRAPHICEQ_8.GRAPHICEQ_8_GAIN).CopyTo(payload.Payload, position);
                position += sizeof(decimal);
                BitConverter.GetBytes(_OutputLineGRAPHICEQ_8.ID).CopyTo(payload.Payload, position);
                position += sizeof(uint);
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                sucess = false;
            }

            return sucess;
        }

        /// <summary>
        /// Reads the layout that GetPayloadData writes; a header type for another data type returns
        /// false and changes nothing.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool sucess = true;

            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_8)
            {
                try
                {
                    uint position = 0;
                    // Fields are assigned one at a time through the setters, so a buffer that
                    // throws after this line leaves the new action stored while the method returns
                    // false.
                    GRAPHICEQ_8_ACTION = payload.Payload[position++];
                    // A NaN or infinite float makes the decimal cast throw OverflowException,
                    // which the catch turns into false; a finite off-step gain such as 3.3 is
                    // silently refused by the setter.
                    GRAPHICEQ_8_GAIN = (decimal)BitConverter.ToSingle(payload.Payload, (int)position);
                    position += sizeof(decimal);
                    // When isCopy is true the ID bytes are skipped, so taking settings from
                    // another object's payload keeps this object's own ID.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)position);
                    }

                    position += sizeof(uint);
                }
                catch
                {
                    sucess = false;
                }
            }
            else
            {
                sucess = false;
            }

            return sucess;
        }

        /// <summary>
        /// Builds the prefix "block,ID," and delegates; with ID 7 each line starts with the block
        /// number, then 7, then the block number again.
        /// </summary>
        public virtual void GetEPAConfigString(ref string configString)
        {
            string configBeginning = string.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_8_BlockNumber, ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

        /// <summary>
        /// Appends two CRLF-terminated lines, action then gain, each holding the prefix, block
        /// number, parameter number from Constants and the value; it appends rather than replaces
        /// so one string can gather many objects.
        /// </summary>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_8_BlockNumber, Constants.GRAPHICEQ_8_ACTION_ParameterNumber, GRAPHICEQ_8_ACTION);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_8_BlockNumber, Constants.GRAPHICEQ_8_GAIN_ParameterNumber, GRAPHICEQ_8_GAIN);
        }

        /// <summary>
        /// Replaces configString with "block,ID" and no line ending, unlike GetEPAConfigString,
        /// which appends.
        /// </summary>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            configString = string.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_8_BlockNumber, ID);
        }

        /// <summary>
        /// Only subBlockNumber 42 with parameterNumber 1 (action) or 2 (gain) sets macrostring to
        /// "prefix,value"; every other combination leaves macrostring as the caller passed it.
        /// </summary>
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string commandString = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

            if (subBlockNumber == 42)
            {
                switch (parameterNumber)
                {
                    case 1:
                        macrostring = string.Format("{0},{1}", prefix, GRAPHICEQ_8_ACTION);
                        break;
                    case 2:
                        macrostring = string.Format("{0},{1}", prefix, GRAPHICEQ_8_GAIN);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Sums the fixed widths 3 + 6 + 0 = 9 and returns that as text.
        /// </summary>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            uint length = GRAPHICEQ_8_ACTION_MaxParameterSize + GRAPHICEQ_8_GAIN_MaxParameterSize + ID_MaxParameterSize;
            payloadLength = string.Format("{0}", length);
        }


        /// <summary>
        /// Appends the action and then the gain, each passed with its fixed width (3, then 6) and
        /// the length of its default string form; SetEPACommandPayload must read them in this
        /// order.
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            payload += C1Packet.ConvertNumberToString(GRAPHICEQ_8_ACTION, GRAPHICEQ_8_ACTION_MaxParameterSize, GRAPHICEQ_8_ACTION.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)GRAPHICEQ_8_GAIN, GRAPHICEQ_8_GAIN_MaxParameterSize, GRAPHICEQ_8_GAIN.ToString().Length);
        }

        /// <summary>
        /// index is shared by ref between the two reads, so the action must come before the gain;
        /// parsed values go through the setters, which clamp them and drop off-step gains.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            GRAPHICEQ_8_ACTION = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref index, GRAPHICEQ_8_ACTION_MaxParameterSize));
            GRAPHICEQ_8_GAIN = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, GRAPHICEQ_8_GAIN_MaxParameterSize);
        }

        #endregion

        #region private and protected functions

        /// <summary>
        /// Checks the range, then checks that the value minus Min is a whole number of increments,
        /// exempting Max itself; with Min 0, Max 3 and Increment 1, exactly 0 through 3 pass.
        /// </summary>
        protected bool IsValidGRAPHICEQ_8_ACTION(byte graphiceq_8_action)
        {
            bool valid = true;

            // quantity limits
            if (graphiceq_8_action < GRAPHICEQ_8_ACTION_Min || graphiceq_8_action > GRAPHICEQ_8_ACTION_Max)
            {
                valid = false;
            }
            // increment value [value = min + (n * increment)]
            else if ((graphiceq_8_action - GRAPHICEQ_8_ACTION_Min) % GRAPHICEQ_8_ACTION_Increment != 0 && graphiceq_8_action != GRAPHICEQ_8_ACTION_Max)
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Scales by 1000 and converts to long so the step test uses integer modulo: 2.5 gives 2500
        /// % 500 = 0 and passes, while 2.3 gives 300 and fails. Convert.ToInt64 rounds, so 2.5004
        /// becomes 2500, passes, and the setter stores 2.5004 unrounded.
        /// </summary>
        protected bool IsValidGRAPHICEQ_8_GAIN(decimal graphiceq_8_gain)
        {
            bool valid = true;

            // quantity limits
            if (Convert.ToInt64(graphiceq_8_gain * 1000) < Convert.ToInt64(GRAPHICEQ_8_GAIN_Min * 1000) || Convert.ToInt64(graphiceq_8_gain * 1000) > Convert.ToInt64(GRAPHICEQ_8_GAIN_Max * 1000))
            {
                valid = false;
            }
            // increment value [value = n * increment]
            else if (Convert.ToInt64(graphiceq_8_gain * 1000) % Convert.ToInt64(GRAPHICEQ_8_GAIN_Increment * 1000) != 0 && graphiceq_8_gain != GRAPHICEQ_8_GAIN_Max)
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// With Increment 1 the step test always passes, so only the range matters, and the
        /// setter's clamp already keeps values inside it.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool valid = true;

            // quantity limits
            if (id < ID_Min || id > ID_Max)
            {
                valid = false;
            }
            // increment value [value = min + (n * increment)]
            else if ((id - ID_Min) % ID_Increment != 0 && id != ID_Max)
            {
                valid = false;
            }
            return valid;
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the delegate to a local before the null check, so an unsubscribe on another
        /// thread between the check and the call cannot cause a null invocation.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
