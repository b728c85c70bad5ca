/*
 * Holds one graphic-EQ band's action, gain and ID for an output line in a packed private struct,
 * and converts them to and from a 9-byte binary payload and several comma-separated text forms.
 * Every write goes through a property setter that checks range and step against the static
 * metadata and raises PropertyChanged only when the value is accepted. Rejected values are dropped
 * without any error. The constructors, SetDefaultValues, SetValues, SetPayloadData and
 * SetEPACommandPayload all assign through those setters, so they share that filtering. Each
 * encoder writes the fields in a fixed order, and its matching decoder must read them in that same
 * order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace DorbeMex
{
    public class COutputLineGRAPHICEQ_9 : IOutputLineGRAPHICEQ_9, INotifyPropertyChanged
    {
        /// <summary>
        /// All three values live only in this struct. The properties read and write it, while
        /// Equals, GetHashCode and GetPayloadData read it directly, bypassing the setters.
        /// </summary>
        private SOutputLineGRAPHICEQ_9 _OutputLineGRAPHICEQ_9;

        public COutputLineGRAPHICEQ_9()
        {
            // Runs through the validating setters, so each field starts at 0, which is in range
            // for all three. No handler can be subscribed yet, so no event is seen.
            SetDefaultValues();
        }

        /// <summary>
        /// Runs the default constructor first, then copies the three values through the setters. A
        /// null argument throws NullReferenceException inside SetValues.
        /// </summary>
        public COutputLineGRAPHICEQ_9(COutputLineGRAPHICEQ_9 outputlinegraphiceq_9)
            : this()
        {
            SetValues(outputlinegraphiceq_9);
        }

        ~COutputLineGRAPHICEQ_9()
        {

        }

        // Property accessors
        public byte GRAPHICEQ_9_ACTION
        {
            get { return _OutputLineGRAPHICEQ_9.GRAPHICEQ_9_ACTION; }
            set
            {
                // A value that fails the range or step check is ignored: the field keeps its old
                // value, no event fires and the caller is not told.
                if (IsValidGRAPHICEQ_9_ACTION(value))
                {
                    _OutputLineGRAPHICEQ_9.GRAPHICEQ_9_ACTION = value;
                    OnPropertyChanged("GRAPHICEQ_9_ACTION");
                }
            }
        }

        public float GRAPHICEQ_9_GAIN
        {
            get { return _OutputLineGRAPHICEQ_9.GRAPHICEQ_9_GAIN; }
            set
            {
                // For example, 3.25 is refused because it is off the 0.5 step, while 3.5 is stored
                // and announced.
                if (IsValidGRAPHICEQ_9_GAIN(value))
                {
                    _OutputLineGRAPHICEQ_9.GRAPHICEQ_9_GAIN = value;
                    OnPropertyChanged("GRAPHICEQ_9_GAIN");
                }
            }
        }

        public UInt32 ID
        {
            get { return _OutputLineGRAPHICEQ_9.ID; }
            set
            {
                // With ID_Min 0 and a step of 1, only values above ID_Max are refused here.
                if (IsValidID(value))
                {
                    _OutputLineGRAPHICEQ_9.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        // Static Properties
        public static byte GRAPHICEQ_9_ACTION_Max
        {
            // Metadata read by IsValidGRAPHICEQ_9_ACTION: 0 to 3 in steps of 1, so every byte up
            // to 3 is stored.
            get { return 3; }
        }

        public static byte GRAPHICEQ_9_ACTION_Min
        {
            get { return 0; }
        }

        public static byte GRAPHICEQ_9_ACTION_Default
        {
            get { return 0; }
        }

        public static byte GRAPHICEQ_9_ACTION_Increment
        {
            get { return 1; }
        }

        public static byte GRAPHICEQ_9_ACTION_Precision
        {
            get { return 1; }
        }

        public static bool GRAPHICEQ_9_ACTION_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 GRAPHICEQ_9_ACTION_ArrayCount
        {
            get { return 0; }
        }

        public static string GRAPHICEQ_9_ACTION_Description
        {
            get { return "ACTION"; }
        }

        public static UInt32 GRAPHICEQ_9_ACTION_ParameterNumber
        {
            get { return 1; }
        }

        public static UInt32 GRAPHICEQ_9_ACTION_MaxParameterSize
        {
            // Width passed for this field by GetEPACommandPayload and added up by
            // GetEPAPayloadLength.
            get { return 3; }
        }

        public static UInt32 GRAPHICEQ_9_ACTION_PropertyID
        {
            get { return 53; }
        }

        public static float GRAPHICEQ_9_GAIN_Max
        {
            // Together with Min and Increment, this gives a gain range of -12 to 12 in 0.5 steps,
            // checked in thousandths by IsValidGRAPHICEQ_9_GAIN.
            get { return 12; }
        }

        public static float GRAPHICEQ_9_GAIN_Min
        {
            get { return -12; }
        }

        public static float GRAPHICEQ_9_GAIN_Default
        {
            get { return 0; }
        }

        public static float GRAPHICEQ_9_GAIN_Increment
        {
            get { return 0.5F; }
        }

        public static byte GRAPHICEQ_9_GAIN_Precision
        {
            get { return 1; }
        }

        public static bool GRAPHICEQ_9_GAIN_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 GRAPHICEQ_9_GAIN_ArrayCount
        {
            get { return 0; }
        }

        public static string GRAPHICEQ_9_GAIN_Description
        {
            get { return "GAIN"; }
        }

        public static UInt32 GRAPHICEQ_9_GAIN_ParameterNumber
        {
            get { return 2; }
        }

        public static UInt32 GRAPHICEQ_9_GAIN_MaxParameterSize
        {
            get { return 6; }
        }

        public static UInt32 GRAPHICEQ_9_GAIN_PropertyID
        {
            get { return 54; }
        }

        public static UInt32 ID_Max
        {
            // Upper bound used by IsValidID. The ID setter refuses anything above it.
            get { return 4294967040; }
        }

        public static UInt32 ID_Min
        {
            get { return 0; }
        }

        public static UInt32 ID_Default
        {
            get { return 0; }
        }

        public static UInt32 ID_Increment
        {
            get { return 1; }
        }

        public static byte ID_Precision
        {
            get { return 1; }
        }

        public static bool ID_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 ID_ArrayCount
        {
            get { return 0; }
        }

        public static string ID_Description
        {
            get { return ""; }
        }

        public static UInt32 ID_ParameterNumber
        {
            get { return 0; }
        }

        public static UInt32 ID_MaxParameterSize
        {
            // ID adds 0 to the text payload length because GetEPACommandPayload does not write it.
            get { return 0; }
        }

        public static UInt32 ID_PropertyID
        {
            get { return 257; }
        }

        /// <summary>
        /// This method is virtual and is called from the constructor, so an override runs before
        /// any derived constructor body. Its assignments go through the setters and raise
        /// PropertyChanged for existing subscribers.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            GRAPHICEQ_9_ACTION = 0;
            GRAPHICEQ_9_GAIN = 0;
            ID = 0;
        }

        /// <summary>
        /// Copies through the setters, so each value is validated again. The source's ID is copied
        /// as well.
        /// </summary>
        public void SetValues(COutputLineGRAPHICEQ_9 outputlinegraphiceq_9)
        {
            GRAPHICEQ_9_ACTION = outputlinegraphiceq_9.GRAPHICEQ_9_ACTION;
            GRAPHICEQ_9_GAIN = outputlinegraphiceq_9.GRAPHICEQ_9_GAIN;
            ID = outputlinegraphiceq_9.ID;
        }

        /// <summary>
        /// Compares the stored fields directly. Gains use float ==, so equality needs exact
        /// matches. Null or any other type returns false.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other is COutputLineGRAPHICEQ_9)
            {
                return (_OutputLineGRAPHICEQ_9.GRAPHICEQ_9_ACTION == ((COutputLineGRAPHICEQ_9)other)._OutputLineGRAPHICEQ_9.GRAPHICEQ_9_ACTION
                        && _OutputLineGRAPHICEQ_9.GRAPHICEQ_9_GAIN == ((COutputLineGRAPHICEQ_9)other)._OutputLineGRAPHICEQ_9.GRAPHICEQ_9_GAIN
                        && _OutputLineGRAPHICEQ_9.ID == ((COutputLineGRAPHICEQ_9)other)._OutputLineGRAPHICEQ_9.ID);
            }

            return false;
        }

        /// <summary>
        /// Hashes the same three fields that Equals compares, so equal instances get equal hashes.
        /// Gain is multiplied by 31 and ID by 17 before the XOR.
        /// </summary>
        public override int GetHashCode()
        {
            return _OutputLineGRAPHICEQ_9.GRAPHICEQ_9_ACTION.GetHashCode()
                   ^ (_OutputLineGRAPHICEQ_9.GRAPHICEQ_9_GAIN.GetHashCode() * 31)
                   ^ (_OutputLineGRAPHICEQ_9.ID.GetHashCode() * 17);
        }

        public virtual bool IsValid()
        {
            return (IsValidGRAPHICEQ_9_ACTION(_OutputLineGRAPHICEQ_9.GRAPHICEQ_9_ACTION)
                    || IsValidGRAPHICEQ_9_GAIN(_OutputLineGRAPHICEQ_9.GRAPHICEQ_9_GAIN)
                    || IsValidID(_OutputLineGRAPHICEQ_9.ID));
        }

        /// <summary>
        /// Layout: byte 0 is the action, bytes 1–4 the gain and bytes 5–8 the ID, with multi-byte
        /// values in the machine's byte order from BitConverter, giving 1 + 4 + 4 = 9 bytes. Any
        /// exception makes it return false.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool setPayloadData = true;

            // Sets the header type that SetPayloadData checks before it decodes anything.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_9, 1);

            try
            {
                UInt32 index = 0;
                UInt32 payloadDataSize = 9;

                payload.Payload = new byte[payloadDataSize];

                payload.Payload[index++] = _OutputLineGRAPHICEQ_9.GRAPHICEQ_9_ACTION;
                BitConverter.GetBytes(_OutputLineGRAPHICEQ_9.GRAPHICEQ_9_GAIN).CopyTo(payload.Payload, index);
                index += sizeof(float);
                BitConverter.GetBytes(_OutputLineGRAPHICEQ_9.ID).CopyTo(payload.Payload, index);
                index += sizeof(UInt32);
                // Runs last so it receives the completed array. It takes payload by ref.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                setPayloadData = false;
            }

            return setPayloadData;
        }

        /// <summary>
        /// Decodes the 9-byte layout written by GetPayloadData. A different header type returns
        /// false with nothing changed. Values pass through the setters, so an out-of-range action
        /// or gain is dropped while the method still returns true. A short array throws inside the
        /// try and returns false, but fields decoded before the failure stay set.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool setValues = true;

            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_9)
            {
                try
                {
                    UInt32 index = 0;

                    GRAPHICEQ_9_ACTION = payload.Payload[index++];
                    GRAPHICEQ_9_GAIN = BitConverter.ToSingle(payload.Payload, (int)index);
                    index += sizeof(float);
                    // When isCopy is true the ID bytes are skipped but the index still advances,
                    // so settings from another line's payload can be taken while this instance
                    // keeps its own ID.
                    if (!isCopy)
                        ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += sizeof(UInt32);

                }
                catch
                {
                    setValues = false;
                }
            }
            else
            {
                setValues = false;
            }

            return setValues;
        }

        public virtual void GetEPAConfigString(ref string configString)
        {
            string configBeginning;

            // The prefix is block number then ID, each followed by a comma. Every parameter line
            // begins with it.
            configBeginning = String.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_9_BlockNumber, ID);

            GetEPAConfigString(configBeginning, ref configString);
        }

        /// <summary>
        /// Appends one line per parameter: beginning, block, parameter number, value, then CRLF.
        /// The ID appears only in the beginning. For example, with action 2 and gain -1.5 the two
        /// lines end in ",2" and ",-1.5".
        /// </summary>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // The gain is formatted with the invariant culture, so its decimal separator is a
            // point whatever the thread culture.
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_9_BlockNumber, Constants.GRAPHICEQ_9_ACTION_ParameterNumber, GRAPHICEQ_9_ACTION);
            configString += String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_9_BlockNumber, Constants.GRAPHICEQ_9_GAIN_ParameterNumber, (float)GRAPHICEQ_9_GAIN);
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Unlike the config methods, this assigns rather than appends, replacing whatever the
            // caller passed in.
            configString = String.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_9_BlockNumber, ID);
        }

        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            string s = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

            // macrostring is set only when the block matches and parameterNumber is the ACTION or
            // GAIN constant. Otherwise the caller's string is left unchanged. Here the gain is
            // formatted with the thread's current culture.
            if (subBlockNumber == Constants.OutputLineGRAPHICEQ_9_BlockNumber)
            {
                switch (parameterNumber)
                {
                    case Constants.GRAPHICEQ_9_ACTION_ParameterNumber:
                        macrostring = String.Format("{0},{1}", prefix, GRAPHICEQ_9_ACTION);
                        break;

                    case Constants.GRAPHICEQ_9_GAIN_ParameterNumber:
                        macrostring = String.Format("{0},{1}", prefix, GRAPHICEQ_9_GAIN);
                        break;
                }
            }
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // 3 + 6 + 0 = 9, returned as the text "9".
            UInt32 length = COutputLineGRAPHICEQ_9.GRAPHICEQ_9_ACTION_MaxParameterSize
                            + COutputLineGRAPHICEQ_9.GRAPHICEQ_9_GAIN_MaxParameterSize
                            + COutputLineGRAPHICEQ_9.ID_MaxParameterSize;

            payloadLength = String.Format("{0}", length);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Appends the action and then the gain, each with its MaxParameterSize and the length
            // of its default ToString text. The ID is not included, and SetEPACommandPayload reads
            // the fields back in this same order.
            payload += C1Packet.ConvertNumberToString(GRAPHICEQ_9_ACTION, GRAPHICEQ_9_ACTION_MaxParameterSize, GRAPHICEQ_9_ACTION.ToString().Length);
            payload += C1Packet.ConvertNumberToString(GRAPHICEQ_9_GAIN, GRAPHICEQ_9_GAIN_MaxParameterSize, GRAPHICEQ_9_GAIN.ToString().Length);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            // The index is shared by ref across both reads, so the action field must come first.
            // Convert.ToByte throws OverflowException for numbers outside 0..255, and the
            // converted values then pass through the setters.
            int index = 0;

            GRAPHICEQ_9_ACTION = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref index, GRAPHICEQ_9_ACTION_MaxParameterSize));
            GRAPHICEQ_9_GAIN = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, GRAPHICEQ_9_GAIN_MaxParameterSize));
        }

        protected bool IsValidGRAPHICEQ_9_ACTION(byte graphiceq_9_action)
        {
            bool isValid = true;

            // Only bytes above 3 fail the range check. With a step of 1 the remainder is always 0,
            // so every value from 0 to 3 passes.
            if (graphiceq_9_action < COutputLineGRAPHICEQ_9.GRAPHICEQ_9_ACTION_Min || graphiceq_9_action > COutputLineGRAPHICEQ_9.GRAPHICEQ_9_ACTION_Max)
            {
                isValid = false;
            }
            else if ((((graphiceq_9_action - COutputLineGRAPHICEQ_9.GRAPHICEQ_9_ACTION_Default) % COutputLineGRAPHICEQ_9.GRAPHICEQ_9_ACTION_Increment) != 0) && graphiceq_9_action != 3)
            {
                isValid = false;
            }

            return isValid;
        }

        protected bool IsValidGRAPHICEQ_9_GAIN(float graphiceq_9_gain)
        {
            bool isValid = true;

            // Scales both sides by 1000 and rounds with Convert.ToInt64, so the 0.5 step becomes
            // an exact integer remainder. For example, 2.5 becomes 2500 and 2500 % 500 = 0, so it
            // is accepted; 2.3 becomes 2300 with a remainder of 300, so it is refused; 12.5
            // becomes 12500, above 12000, so it is refused. NaN or infinity make Convert.ToInt64
            // throw OverflowException out of the setter.
            if (Convert.ToInt64(graphiceq_9_gain * 1000) < Convert.ToInt64(COutputLineGRAPHICEQ_9.GRAPHICEQ_9_GAIN_Min * 1000) || Convert.ToInt64(graphiceq_9_gain * 1000) > Convert.ToInt64(COutputLineGRAPHICEQ_9.GRAPHICEQ_9_GAIN_Max * 1000))
            {
                isValid = false;
            }
            else if ((Convert.ToInt64(graphiceq_9_gain * 1000) % Convert.ToInt64(COutputLineGRAPHICEQ_9.GRAPHICEQ_9_GAIN_Increment * 1000) != 0) && graphiceq_9_gain != 12)
            {
                isValid = false;
            }

            return isValid;
        }

        protected bool IsValidID(UInt32 id)
        {
            bool isValid = true;

            // With a minimum of 0 and a step of 1, only values above ID_Max fail.
            if (id < COutputLineGRAPHICEQ_9.ID_Min || id > COutputLineGRAPHICEQ_9.ID_Max)
            {
                isValid = false;
            }
            else if ((((id - COutputLineGRAPHICEQ_9.ID_Default) % COutputLineGRAPHICEQ_9.ID_Increment) != 0) && id != 4294967040)
            {
                isValid = false;
            }

            return isValid;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Raised only when a handler is attached. The names passed in are the exact property
            // names.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Pack = 1 removes padding, so the fields take 1 + 4 + 4 = 9 bytes in the same order as
        /// the binary payload.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SOutputLineGRAPHICEQ_9
        {
            public byte GRAPHICEQ_9_ACTION;
            public float GRAPHICEQ_9_GAIN;
            public UInt32 ID;
        }
    }
}
