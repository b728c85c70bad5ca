/*
 * Holds an output line's level settings (gain, mute, polarity, mic/line) and its ID in a packed
 * private struct, and converts them to and from an 11-byte binary payload and comma-separated text
 * forms. Each property setter checks its value against the static range and step metadata. It
 * stores the value and raises PropertyChanged only on success, and silently drops anything else.
 * The constructors, SetDefaultValues, SetValues, SetPayloadData and SetEPACommandPayload all write
 * through those setters. Each encoder writes the fields in a fixed order, and its matching decoder
 * must read them in that same order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace DorbeMex
{
    public class COutputLineLEVEL : IOutputLineLEVEL, INotifyPropertyChanged
    {
        /// <summary>
        /// Sole storage for all five values. The properties read and write it, while Equals and
        /// GetPayloadData read it directly.
        /// </summary>
        private SOutputLineLEVEL _OutputLineLEVEL;

        public COutputLineLEVEL()
        {
            // Every field starts at 0 via the validating setters, and 0 is in range for each of
            // them.
            SetDefaultValues();
        }

        /// <summary>
        /// Runs the default constructor, then copies all five values through the setters. A null
        /// argument throws NullReferenceException inside SetValues.
        /// </summary>
        public COutputLineLEVEL(COutputLineLEVEL outputlinelevel)
            : this()
        {
            SetValues(outputlinelevel);
        }

        ~COutputLineLEVEL()
        {

        }

        // Property accessors
        public float LEVEL_GAIN
        {
            get { return _OutputLineLEVEL.LEVEL_GAIN; }
            set
            {
                // Values outside -65 to 20 or off the 0.5 step are ignored. For example, -64.5 is
                // stored, but 20.5 and 3.2 leave the old gain in place and raise no event.
                if (IsValidLEVEL_GAIN(value))
                {
                    _OutputLineLEVEL.LEVEL_GAIN = value;
                    OnPropertyChanged("LEVEL_GAIN");
                }
            }
        }

        public byte LEVEL_MUTE
        {
            get { return _OutputLineLEVEL.LEVEL_MUTE; }
            set
            {
                // Only 0 and 1 pass, so assigning 2 leaves the field unchanged.
                if (IsValidLEVEL_MUTE(value))
                {
                    _OutputLineLEVEL.LEVEL_MUTE = value;
                    OnPropertyChanged("LEVEL_MUTE");
                }
            }
        }

        public byte LEVEL_POLARITY
        {
            get { return _OutputLineLEVEL.LEVEL_POLARITY; }
            set
            {
                // Same 0-or-1 rule as LEVEL_MUTE. Other bytes are dropped without notice.
                if (IsValidLEVEL_POLARITY(value))
                {
                    _OutputLineLEVEL.LEVEL_POLARITY = value;
                    OnPropertyChanged("LEVEL_POLARITY");
                }
            }
        }

        public byte LEVEL_MICLINE
        {
            get { return _OutputLineLEVEL.LEVEL_MICLINE; }
            set
            {
                // Same 0-or-1 rule. A payload byte outside it is silently ignored.
                if (IsValidLEVEL_MICLINE(value))
                {
                    _OutputLineLEVEL.LEVEL_MICLINE = value;
                    OnPropertyChanged("LEVEL_MICLINE");
                }
            }
        }

        public UInt32 ID
        {
            get { return _OutputLineLEVEL.ID; }
            set
            {
                // Only values above ID_Max are refused, because the minimum is 0 and the step is
                // 1.
                if (IsValidID(value))
                {
                    _OutputLineLEVEL.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        // Static Properties
        public static float LEVEL_GAIN_Max
        {
            // The gain metadata gives -65 to 20 in 0.5 steps, checked in thousandths by
            // IsValidLEVEL_GAIN.
            get { return 20; }
        }

        public static float LEVEL_GAIN_Min
        {
            get { return -65; }
        }

        public static float LEVEL_GAIN_Default
        {
            get { return 0; }
        }

        public static float LEVEL_GAIN_Increment
        {
            get { return 0.5F; }
        }

        public static byte LEVEL_GAIN_Precision
        {
            get { return 1; }
        }

        public static bool LEVEL_GAIN_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 LEVEL_GAIN_ArrayCount
        {
            get { return 0; }
        }

        public static string LEVEL_GAIN_Description
        {
            get { return "GAIN"; }
        }

        public static UInt32 LEVEL_GAIN_ParameterNumber
        {
            get { return 1; }
        }

        public static UInt32 LEVEL_GAIN_MaxParameterSize
        {
            // The widest text field, 7 wide, is used by GetEPACommandPayload and summed by
            // GetEPAPayloadLength.
            get { return 7; }
        }

        public static UInt32 LEVEL_GAIN_PropertyID
        {
            get { return 34; }
        }

        public static byte LEVEL_MUTE_Max
        {
            // Mute, polarity and mic/line all use 0 to 1 with step 1 and a width of 3.
            get { return 1; }
        }

        public static byte LEVEL_MUTE_Min
        {
            get { return 0; }
        }

        public static byte LEVEL_MUTE_Default
        {
            get { return 0; }
        }

        public static byte LEVEL_MUTE_Increment
        {
            get { return 1; }
        }

        public static byte LEVEL_MUTE_Precision
        {
            get { return 1; }
        }

        public static bool LEVEL_MUTE_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 LEVEL_MUTE_ArrayCount
        {
            get { return 0; }
        }

        public static string LEVEL_MUTE_Description
        {
            get { return "MUTE"; }
        }

        public static UInt32 LEVEL_MUTE_ParameterNumber
        {
            get { return 2; }
        }

        public static UInt32 LEVEL_MUTE_MaxParameterSize
        {
            get { return 3; }
        }

        public static UInt32 LEVEL_MUTE_PropertyID
        {
            get { return 2; }
        }

        public static byte LEVEL_POLARITY_Max
        {
            get { return 1; }
        }

        public static byte LEVEL_POLARITY_Min
        {
            get { return 0; }
        }

        public static byte LEVEL_POLARITY_Default
        {
            get { return 0; }
        }

        public static byte LEVEL_POLARITY_Increment
        {
            get { return 1; }
        }

        public static byte LEVEL_POLARITY_Precision
        {
            get { return 1; }
        }

        public static bool LEVEL_POLARITY_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 LEVEL_POLARITY_ArrayCount
        {
            get { return 0; }
        }

        public static string LEVEL_POLARITY_Description
        {
            get { return "POLARITY"; }
        }

        public static UInt32 LEVEL_POLARITY_ParameterNumber
        {
            get { return 3; }
        }

        public static UInt32 LEVEL_POLARITY_MaxParameterSize
        {
            get { return 3; }
        }

        public static UInt32 LEVEL_POLARITY_PropertyID
        {
            get { return 35; }
        }

        public static byte LEVEL_MICLINE_Max
        {
            get { return 1; }
        }

        public static byte LEVEL_MICLINE_Min
        {
            get { return 0; }
        }

        public static byte LEVEL_MICLINE_Default
        {
            get { return 0; }
        }

        public static byte LEVEL_MICLINE_Increment
        {
            get { return 1; }
        }

        public static byte LEVEL_MICLINE_Precision
        {
            get { return 1; }
        }

        public static bool LEVEL_MICLINE_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 LEVEL_MICLINE_ArrayCount
        {
            get { return 0; }
        }

        public static string LEVEL_MICLINE_Description
        {
            get { return "MICLINE"; }
        }

        public static UInt32 LEVEL_MICLINE_ParameterNumber
        {
            get { return 4; }
        }

        public static UInt32 LEVEL_MICLINE_MaxParameterSize
        {
            get { return 3; }
        }

        public static UInt32 LEVEL_MICLINE_PropertyID
        {
            get { return 36; }
        }

        public static UInt32 ID_Max
        {
            // Upper bound read by IsValidID.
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
            // The ID adds nothing to the text payload length because the command payload never
            // carries it.
            get { return 0; }
        }

        public static UInt32 ID_PropertyID
        {
            get { return 257; }
        }

        /// <summary>
        /// This method is virtual and is called from the constructor, so an override runs before
        /// any derived constructor body. Each assignment raises PropertyChanged if a handler is
        /// already attached.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            LEVEL_GAIN = 0;
            LEVEL_MUTE = 0;
            LEVEL_POLARITY = 0;
            LEVEL_MICLINE = 0;
            ID = 0;
        }

        /// <summary>
        /// Copies through the setters, so each value is validated again. The ID is copied too,
        /// unlike a SetPayloadData call with isCopy set.
        /// </summary>
        public void SetValues(COutputLineLEVEL outputlinelevel)
        {
            LEVEL_GAIN = outputlinelevel.LEVEL_GAIN;
            LEVEL_MUTE = outputlinelevel.LEVEL_MUTE;
            LEVEL_POLARITY = outputlinelevel.LEVEL_POLARITY;
            LEVEL_MICLINE = outputlinelevel.LEVEL_MICLINE;
            ID = outputlinelevel.ID;
        }

        /// <summary>
        /// Compares all five stored fields directly, with gain compared by float ==. Null or a
        /// different type returns false.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other is COutputLineLEVEL)
            {
                return (_OutputLineLEVEL.LEVEL_GAIN == ((COutputLineLEVEL)other)._OutputLineLEVEL.LEVEL_GAIN
                        && _OutputLineLEVEL.LEVEL_MUTE == ((COutputLineLEVEL)other)._OutputLineLEVEL.LEVEL_MUTE
                        && _OutputLineLEVEL.LEVEL_POLARITY == ((COutputLineLEVEL)other)._OutputLineLEVEL.LEVEL_POLARITY
                        && _OutputLineLEVEL.LEVEL_MICLINE == ((COutputLineLEVEL)other)._OutputLineLEVEL.LEVEL_MICLINE
                        && _OutputLineLEVEL.ID == ((COutputLineLEVEL)other)._OutputLineLEVEL.ID);
            }

            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return (IsValidLEVEL_GAIN(_OutputLineLEVEL.LEVEL_GAIN)
                    || IsValidLEVEL_MUTE(_OutputLineLEVEL.LEVEL_MUTE)
                    || IsValidLEVEL_POLARITY(_OutputLineLEVEL.LEVEL_POLARITY)
                    || IsValidLEVEL_MICLINE(_OutputLineLEVEL.LEVEL_MICLINE)
                    || IsValidID(_OutputLineLEVEL.ID));
        }

        /// <summary>
        /// Layout: bytes 0–3 hold the gain, byte 4 mute, byte 5 polarity, byte 6 mic/line and bytes
        /// 7–10 the ID, with multi-byte values in the machine's byte order from BitConverter,
        /// giving 4 + 1 + 1 + 1 + 4 = 11 bytes. Any exception returns false.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool setPayloadData = true;

            // The header type written here is what SetPayloadData checks before decoding.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineLEVEL, 1);

            try
            {
                UInt32 index = 0;
                UInt32 payloadDataSize = 11;

                payload.Payload = new byte[payloadDataSize];

                BitConverter.GetBytes(_OutputLineLEVEL.LEVEL_GAIN).CopyTo(payload.Payload, index);
                index += sizeof(float);
                payload.Payload[index++] = _OutputLineLEVEL.LEVEL_MUTE;
                payload.Payload[index++] = _OutputLineLEVEL.LEVEL_POLARITY;
                payload.Payload[index++] = _OutputLineLEVEL.LEVEL_MICLINE;
                BitConverter.GetBytes(_OutputLineLEVEL.ID).CopyTo(payload.Payload, index);
                index += sizeof(UInt32);
                // Called only after all 11 bytes are written. It receives the payload by ref.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                setPayloadData = false;
            }

            return setPayloadData;
        }

        /// <summary>
        /// Decodes the layout written by GetPayloadData. A header of another type returns false and
        /// changes nothing. Every value passes through its setter, so a mute byte of 5 or an
        /// off-step gain is dropped while the method still returns true. A short array throws
        /// inside the try and returns false, but fields read before that point keep their new
        /// values.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool setValues = true;

            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineLEVEL)
            {
                try
                {
                    UInt32 index = 0;

                    LEVEL_GAIN = BitConverter.ToSingle(payload.Payload, (int)index);
                    index += sizeof(float);
                    LEVEL_MUTE = payload.Payload[index++];
                    LEVEL_POLARITY = payload.Payload[index++];
                    LEVEL_MICLINE = payload.Payload[index++];
                    // When isCopy is true the ID is skipped but the index still moves past its
                    // four bytes, so this instance keeps its own ID while taking the other
                    // settings.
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

            // Builds the prefix from block number and ID, each followed by a comma, and reuses it
            // for every parameter line.
            configBeginning = String.Format("{0},{1},", Constants.OutputLineLEVEL_BlockNumber, ID);

            GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // The gain is formatted with the invariant culture, so its decimal separator is a
            // point whatever the thread culture. The byte fields print as plain integers.
            configString += String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineLEVEL_BlockNumber, Constants.LEVEL_GAIN_ParameterNumber, LEVEL_GAIN);
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineLEVEL_BlockNumber, Constants.LEVEL_MUTE_ParameterNumber, LEVEL_MUTE);
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineLEVEL_BlockNumber, Constants.LEVEL_POLARITY_ParameterNumber, LEVEL_POLARITY);
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineLEVEL_BlockNumber, Constants.LEVEL_MICLINE_ParameterNumber, LEVEL_MICLINE);
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Overwrites configString instead of appending, so any text the caller passed is lost.
            configString = String.Format("{0},{1}", Constants.OutputLineLEVEL_BlockNumber, ID);
        }

        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            string s = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

            // macrostring changes only for this block and one of the four parameter constants. Any
            // other parameter number leaves the caller's string as it was. Gain here uses the
            // thread's current culture.
            if (subBlockNumber == Constants.OutputLineLEVEL_BlockNumber)
            {
                switch (parameterNumber)
                {
                    case Constants.LEVEL_GAIN_ParameterNumber:
                        macrostring = String.Format("{0},{1}", prefix, LEVEL_GAIN);
                        break;

                    case Constants.LEVEL_MUTE_ParameterNumber:
                        macrostring = String.Format("{0},{1}", prefix, LEVEL_MUTE);
                        break;

                    case Constants.LEVEL_POLARITY_ParameterNumber:
                        macrostring = String.Format("{0},{1}", prefix, LEVEL_POLARITY);
                        break;

                    case Constants.LEVEL_MICLINE_ParameterNumber:
                        macrostring = String.Format("{0},{1}", prefix, LEVEL_MICLINE);
                        break;
                }
            }
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // 7 + 3 + 3 + 3 + 0 = 16, returned as the text "16".
            UInt32 length = COutputLineLEVEL.LEVEL_GAIN_MaxParameterSize
                            + COutputLineLEVEL.LEVEL_MUTE_MaxParameterSize
                            + COutputLineLEVEL.LEVEL_POLARITY_MaxParameterSize
                            + COutputLineLEVEL.LEVEL_MICLINE_MaxParameterSize
                            + COutputLineLEVEL.ID_MaxParameterSize;

            payloadLength = String.Format("{0}", length);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Appends gain, mute, polarity and mic/line in that order, each with its
            // MaxParameterSize and the length of its default ToString text. The ID is not sent.
            payload += C1Packet.ConvertNumberToString(LEVEL_GAIN, LEVEL_GAIN_MaxParameterSize, LEVEL_GAIN.ToString().Length);
            payload += C1Packet.ConvertNumberToString(LEVEL_MUTE, LEVEL_MUTE_MaxParameterSize, LEVEL_MUTE.ToString().Length);
            payload += C1Packet.ConvertNumberToString(LEVEL_POLARITY, LEVEL_POLARITY_MaxParameterSize, LEVEL_POLARITY.ToString().Length);
            payload += C1Packet.ConvertNumberToString(LEVEL_MICLINE, LEVEL_MICLINE_MaxParameterSize, LEVEL_MICLINE.ToString().Length);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            // One index is advanced by ref through all four reads, so the order must match
            // GetEPACommandPayload exactly.
            int index = 0;

            LEVEL_GAIN = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, LEVEL_GAIN_MaxParameterSize));
            // Convert.ToByte throws OverflowException for numbers outside 0..255, which stops the
            // remaining fields from being read. In-range bytes then meet the 0-or-1 setter check.
            LEVEL_MUTE = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref index, LEVEL_MUTE_MaxParameterSize));
            LEVEL_POLARITY = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref index, LEVEL_POLARITY_MaxParameterSize));
            LEVEL_MICLINE = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref index, LEVEL_MICLINE_MaxParameterSize));
        }

        protected bool IsValidLEVEL_GAIN(float level_gain)
        {
            bool isValid = true;

            // Both sides are scaled by 1000 and rounded by Convert.ToInt64, so the step test is an
            // integer remainder. For example, -65 becomes -65000 with a remainder of 0, so it
            // passes; 19.75 becomes 19750 with a remainder of 250, so it is refused; -70 becomes
            // -70000, below -65000, so it is refused. NaN or infinity make Convert.ToInt64 throw
            // OverflowException.
            if (Convert.ToInt64(level_gain * 1000) < Convert.ToInt64(COutputLineLEVEL.LEVEL_GAIN_Min * 1000) || Convert.ToInt64(level_gain * 1000) > Convert.ToInt64(COutputLineLEVEL.LEVEL_GAIN_Max * 1000))
            {
                isValid = false;
            }
            else if ((Convert.ToInt64(level_gain * 1000) % Convert.ToInt64(COutputLineLEVEL.LEVEL_GAIN_Increment * 1000) != 0) && level_gain != 20)
            {
                isValid = false;
            }

            return isValid;
        }

        protected bool IsValidLEVEL_MUTE(byte level_mute)
        {
            bool isValid = true;

            // Bytes above 1 fail the range check. With a step of 1 the remainder is always 0, so
            // both 0 and 1 pass.
            if (level_mute < COutputLineLEVEL.LEVEL_MUTE_Min || level_mute > COutputLineLEVEL.LEVEL_MUTE_Max)
            {
                isValid = false;
            }
            else if ((((level_mute - COutputLineLEVEL.LEVEL_MUTE_Default) % COutputLineLEVEL.LEVEL_MUTE_Increment) != 0) && level_mute != 1)
            {
                isValid = false;
            }

            return isValid;
        }

        protected bool IsValidLEVEL_POLARITY(byte level_polarity)
        {
            bool isValid = true;

            // Same outcome as the mute check: 0 and 1 pass, and everything above fails.
            if (level_polarity < COutputLineLEVEL.LEVEL_POLARITY_Min || level_polarity > COutputLineLEVEL.LEVEL_POLARITY_Max)
            {
                isValid = false;
            }
            else if ((((level_polarity - COutputLineLEVEL.LEVEL_POLARITY_Default) % COutputLineLEVEL.LEVEL_POLARITY_Increment) != 0) && level_polarity != 1)
            {
                isValid = false;
            }

            return isValid;
        }

        protected bool IsValidLEVEL_MICLINE(byte level_micline)
        {
            bool isValid = true;

            // Same outcome: 0 and 1 pass, and everything above fails.
            if (level_micline < COutputLineLEVEL.LEVEL_MICLINE_Min || level_micline > COutputLineLEVEL.LEVEL_MICLINE_Max)
            {
                isValid = false;
            }
            else if ((((level_micline - COutputLineLEVEL.LEVEL_MICLINE_Default) % COutputLineLEVEL.LEVEL_MICLINE_Increment) != 0) && level_micline != 1)
            {
                isValid = false;
            }

            return isValid;
        }

        protected bool IsValidID(UInt32 id)
        {
            bool isValid = true;

            // With a minimum of 0 and a step of 1, only values above ID_Max fail.
            if (id < COutputLineLEVEL.ID_Min || id > COutputLineLEVEL.ID_Max)
            {
                isValid = false;
            }
            else if ((((id - COutputLineLEVEL.ID_Default) % COutputLineLEVEL.ID_Increment) != 0) && id != 4294967040)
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
        /// Pack = 1 removes padding, so the fields take 4 + 1 + 1 + 1 + 4 = 11 bytes in the same
        /// order as the binary payload.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SOutputLineLEVEL
        {
            public float LEVEL_GAIN;
            public byte LEVEL_MUTE;
            public byte LEVEL_POLARITY;
            public byte LEVEL_MICLINE;
            public UInt32 ID;
        }
    }
}
