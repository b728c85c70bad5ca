/*
 * Keeps a decimal value, a text message and a 32-bit ID in one private struct and exposes them as
 * properties whose setters clamp numbers to static bounds. A value that fails validation is
 * dropped without an error, and each accepted store raises PropertyChanged. Static properties
 * publish each field's limits and metadata, which the setters, validators and EPA string builders
 * read. The record has two encodings. GetPayloadData and SetPayloadData use a binary C1Packet
 * payload: a 16-byte float slot, a nested string payload and a 4-byte ID. GetEPACommandPayload and
 * SetEPACommandPayload use a text form of the number followed by the raw message, and in both
 * pairs the reader walks a running offset in the order the writer used.
 */
namespace BrileNo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Runtime.InteropServices;
    using System.Text;

    public class CBXCF : IBXCF, INotifyPropertyChanged
    {
        /// <summary>
        /// Sequential layout with Pack = 1 fixes the field order without padding; the binary
        /// payload code below writes its own offsets with BitConverter and does not rely on this
        /// layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SBXCF
        {
            public decimal BXCF_MSGL;
            public String BXCF_MSG;
            public UInt32 ID;
        }

        /// <summary>
        /// Single backing store for all three properties; Equals and GetHashCode read it directly,
        /// so both see exactly what the setters accepted.
        /// </summary>
        private SBXCF _BXCF;

        public CBXCF()
        {
            // The struct's string starts out null; this gives it an empty value before the virtual
            // SetDefaultValues runs, so a read made from an override already sees a non-null
            // string.
            _BXCF.BXCF_MSG = String.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// Runs the default constructor first, then copies through the public setters, so copied
        /// values are re-clamped and revalidated and change events fire; a null source throws
        /// NullReferenceException.
        /// </summary>
        public CBXCF(CBXCF bxcf)
            :this()
        {
            SetValues(bxcf);
        }

        ~CBXCF()
        {
        }

        public Decimal BXCF_MSGL
        {
            get
            {
                return _BXCF.BXCF_MSGL;
            }
            // Clamps first, then validates, so 12000 becomes 9999.00 and -5000 becomes -999.00 and
            // the range check never fails here; an off-step value such as 1.255 fails
            // IsValidBXCF_MSGL and is dropped silently, leaving the old value and raising no
            // event.
            set
            {
                Decimal _value = value;

                if (_value > BXCF_MSGL_Max)
                {
                    _value = BXCF_MSGL_Max;
                }
                if (_value < BXCF_MSGL_Min)
                {
                    _value = BXCF_MSGL_Min;
                }
                if (IsValidBXCF_MSGL(_value))
                {
                    _BXCF.BXCF_MSGL = _value;
                    OnPropertyChanged("BXCF_MSGL");
                }
            }
        }

        public String BXCF_MSG
        {
            get
            {
                return _BXCF.BXCF_MSG;
            }
            // A null string or one longer than 8192 characters is ignored without error; nothing
            // is truncated.
            set
            {
                String _value = value;

                if (IsValidBXCF_MSG(_value))
                {
                    _BXCF.BXCF_MSG = _value;
                    OnPropertyChanged("BXCF_MSG");
                }
            }
        }

        public UInt32 ID
        {
            get
            {
                return _BXCF.ID;
            }
            // Values above 4294967040 are clamped to it; with a minimum of 0 and a step of 1 every
            // clamped value passes IsValidID, so each set stores and raises an event.
            set
            {
                UInt32 _value = value;

                if (_value > ID_Max)
                {
                    _value = ID_Max;
                }
                if (_value < ID_Min)
                {
                    _value = ID_Min;
                }
                if (IsValidID(_value))
                {
                    _BXCF.ID = _value;
                    OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Range and step metadata for BXCF_MSGL: the setter clamps to Max and Min,
        /// IsValidBXCF_MSGL repeats the same range as literals scaled by 1000, and Increment drives
        /// its step check.
        /// </summary>
        public static Decimal BXCF_MSGL_Max
        {
            get
            {
                return 9999.00M;
            }
        }

        public static Decimal BXCF_MSGL_Min
        {
            get
            {
                return -999.00M;
            }
        }

        public static Decimal BXCF_MSGL_Default
        {
            get
            {
                return 0.00M;
            }
        }

        public static Decimal BXCF_MSGL_Increment
        {
            get
            {
                return 0.01M;
            }
        }

        public static Byte BXCF_MSGL_Precision
        {
            get
            {
                return 1;
            }
        }

        public static Boolean BXCF_MSGL_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static UInt32 BXCF_MSGL_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static String BXCF_MSGL_Description
        {
            get
            {
                return "Message Length";
            }
        }

        /// <summary>
        /// Parameter numbers 0 and 1 are the two cases GetEPAMacroString and GetEPAConfigString
        /// emit.
        /// </summary>
        public static UInt32 BXCF_MSGL_ParameterNumber
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Size 4 is the width passed when formatting and parsing the number in the EPA command
        /// payload, and it is summed into GetEPAPayloadLength.
        /// </summary>
        public static UInt32 BXCF_MSGL_MaxParameterSize
        {
            get
            {
                return 4;
            }
        }

        public static UInt32 BXCF_MSGL_PropertyID
        {
            get
            {
                return 262;
            }
        }

        /// <summary>
        /// These bounds are character counts checked by IsValidBXCF_MSG, not numeric limits.
        /// </summary>
        public static UInt32 BXCF_MSG_Max
        {
            get
            {
                return 8192;
            }
        }

        public static UInt32 BXCF_MSG_Min
        {
            get
            {
                return 0;
            }
        }

        public static UInt32 BXCF_MSG_Default
        {
            get
            {
                return 0;
            }
        }

        public static UInt32 BXCF_MSG_Increment
        {
            get
            {
                return 1;
            }
        }

        public static Byte BXCF_MSG_Precision
        {
            get
            {
                return 1;
            }
        }

        public static Boolean BXCF_MSG_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static UInt32 BXCF_MSG_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static String BXCF_MSG_Description
        {
            get
            {
                return "Message";
            }
        }

        public static UInt32 BXCF_MSG_ParameterNumber
        {
            get
            {
                return 1;
            }
        }

        public static UInt32 BXCF_MSG_MaxParameterSize
        {
            get
            {
                return 0;
            }
        }

        public static UInt32 BXCF_MSG_PropertyID
        {
            get
            {
                return 263;
            }
        }

        /// <summary>
        /// Upper bound used both by the ID setter's clamp and by IsValidID.
        /// </summary>
        public static UInt32 ID_Max
        {
            get
            {
                return 4294967040;
            }
        }

        public static UInt32 ID_Min
        {
            get
            {
                return 0;
            }
        }

        public static UInt32 ID_Default
        {
            get
            {
                return 0;
            }
        }

        public static UInt32 ID_Increment
        {
            get
            {
                return 1;
            }
        }

        public static Byte ID_Precision
        {
            get
            {
                return 1;
            }
        }

        public static Boolean ID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static UInt32 ID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static String ID_Description
        {
            get
            {
                return "";
            }
        }

        public static UInt32 ID_ParameterNumber
        {
            get
            {
                return 0;
            }
        }

        public static UInt32 ID_MaxParameterSize
        {
            get
            {
                return 0;
            }
        }

        public static UInt32 ID_PropertyID
        {
            get
            {
                return 286;
            }
        }

        /// <summary>
        /// Assigns through the setters, so each default passes validation and raises
        /// PropertyChanged; because it is virtual and called from the constructor, an override runs
        /// before any derived constructor body.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            BXCF_MSGL = 0.00M;
            BXCF_MSG = "";
            ID = 0;
        }

        public void SetValues(CBXCF bxcf)
        {
            BXCF_MSGL = bxcf.BXCF_MSGL;
            BXCF_MSG = bxcf.BXCF_MSG;
            ID = bxcf.ID;
        }

        /// <summary>
        /// Compares the stored fields with decimal and string equality, so 1.0M equals 1.00M and
        /// strings match by content; anything that is not a CBXCF, including null, gives false.
        /// </summary>
        public override Boolean Equals(Object other)
        {
            if (other is CBXCF)
            {
                return ((_BXCF.BXCF_MSGL == ((CBXCF)other)._BXCF.BXCF_MSGL) &&
                    (_BXCF.BXCF_MSG == ((CBXCF)other)._BXCF.BXCF_MSG) &&
                    (_BXCF.ID == ((CBXCF)other)._BXCF.ID));
            }
            return false;
        }

        /// <summary>
        /// Combines the same three fields as Equals with a 17/31 multiply-add, letting overflow
        /// wrap inside unchecked; a null message contributes 0.
        /// </summary>
        public override Int32 GetHashCode()
        {
            unchecked
            {
                Int32 hash = 17;
                hash = hash * 31 + _BXCF.BXCF_MSGL.GetHashCode();
                hash = hash * 31 + (_BXCF.BXCF_MSG == null ? 0 : _BXCF.BXCF_MSG.GetHashCode());
                hash = hash * 31 + _BXCF.ID.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Returns true when at least one stored field passes its check, since the three results
        /// are joined with ||.
        /// </summary>
        public virtual Boolean IsValid()
        {
            return (IsValidBXCF_MSGL(_BXCF.BXCF_MSGL) || 
                IsValidBXCF_MSG(_BXCF.BXCF_MSG) || 
                IsValidID(_BXCF.ID));
        }

        /// <summary>
        /// Bytes 0-3 hold BXCF_MSGL as a float, bytes 4-15 stay zero from array creation, then come
        /// the nested string payload and the 4-byte ID. InitPayload assigns payload before the try,
        /// so the out value is initialised even when this returns false after an exception.
        /// </summary>
        public virtual Boolean GetPayloadData(out C1Packet.SPayload payload)
        {
            Boolean retVal = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BXCF, 0x02);
            try
            {
                C1Packet.SPayload BXCF_MSGPayload = C1Packet.CreateStringPayload(_BXCF.BXCF_MSG, 0);

                UInt32 sourcePayloadOffset = 0;
                // Size is 4*4 for the float slot, plus the string payload's length, plus 1*4 for
                // the ID; for a string payload length of 10 that is 30 bytes.
                UInt32 destinationPayloadOffset = 4 * 4 + BXCF_MSGPayload.Header.PayloadLength + 1 * 4;
                payload.Payload = new Byte[destinationPayloadOffset];
                // The decimal is narrowed to a 4-byte float here, so the value read back by
                // SetPayloadData can differ in its low digits.
                BitConverter.GetBytes((float)_BXCF.BXCF_MSGL).CopyTo(payload.Payload, sourcePayloadOffset);
                sourcePayloadOffset += 4 * 4;
                C1Packet.PayloadToByteArray(BXCF_MSGPayload).CopyTo(payload.Payload, sourcePayloadOffset);
                sourcePayloadOffset += BXCF_MSGPayload.Header.PayloadLength;
                BitConverter.GetBytes(_BXCF.ID).CopyTo(payload.Payload, sourcePayloadOffset);
                sourcePayloadOffset += 1 * 4;
                // Called last, once the buffer holds all three fields.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Reads fields in the order GetPayloadData wrote them; a payload of another type returns
        /// false and changes nothing. On an exception, fields already assigned keep their new
        /// values, so BXCF_MSGL can be updated even if the string read then fails. isCopy true
        /// keeps the current ID.
        /// </summary>
        public virtual Boolean SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false)
        {
            Boolean retVal = true;
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.BXCF)
            {
                try
                {
                    UInt32 bXCFMSGL = 0;
                    // The float goes back through the setter, so a result that misses the 0.01
                    // step is dropped and the old value stays.
                    BXCF_MSGL = (Decimal)BitConverter.ToSingle(payload.Payload, (Int32)bXCFMSGL);
                    bXCFMSGL += 4 * 4;
                    // The offset now sits at 16, past the float slot; it is passed by ref and then
                    // used as is for the ID read.
                    C1Packet.SPayload BXCF_MSGPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref bXCFMSGL);
                    // The decoded text goes through the setter, so more than 8192 characters
                    // leaves the old message in place.
                    BXCF_MSG = Encoding.UTF8.GetString(BXCF_MSGPayload.Payload);
                    if (isCopy == false)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (Int32)bXCFMSGL);
                    }
                    bXCFMSGL += 1 * 4;
                }
                catch
                {
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// With ID 5 the prefix is "0,5,", so the two lines begin "0,5,0,0," and "0,5,0,1,".
        /// </summary>
        public virtual void GetEPAConfigString(ref String configString)
        {
            String configBeginning = String.Format("{0},{1},",
                Convert.ToUInt16(0),
                ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

        /// <summary>
        /// Appends rather than replaces, writing one CRLF-terminated line per parameter: parameter
        /// 0 carries BXCF_MSGL and parameter 1 the message.
        /// </summary>
        public virtual void GetEPAConfigString(String configBeginning, ref String configString)
        {
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Convert.ToUInt16(0), Convert.ToUInt16(0), BXCF_MSGL);
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Convert.ToUInt16(0), Convert.ToUInt16(1), BXCF_MSG);
        }

        /// <summary>
        /// Overwrites configString, unlike the appending GetEPAConfigString; with ID 5 it becomes
        /// "0,5".
        /// </summary>
        public virtual void GetEPAGroupConfigString(ref String configString)
        {
            configString = String.Format("{0},{1}", Convert.ToUInt16(0), ID);
        }

        /// <summary>
        /// Only sub-block 0 has parameters; any other sub-block or parameter number leaves
        /// macrostring unchanged.
        /// </summary>
        public virtual void GetEPAMacroString(String prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref String macrostring)
        {
            if(subBlockNumber == 0)
            {
                switch (parameterNumber)
                {
                    case 0:
                        macrostring = String.Format("{0},{1}", prefix, BXCF_MSGL);
                        break;
                    case 1:
                        macrostring = String.Format("{0},{1}", prefix, BXCF_MSG);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Sums the three static sizes, 4 + 0 + 0, so the result is "4".
        /// </summary>
        public virtual void GetEPAPayloadLength(ref String payloadLength)
        {
            UInt32 msg_PayloadLength = BXCF_MSGL_MaxParameterSize + BXCF_MSG_MaxParameterSize + ID_MaxParameterSize;
            payloadLength = String.Format("{0}", Convert.ToUInt32(msg_PayloadLength));
        }

        /// <summary>
        /// Appends the number formatted with size 4, then the raw message with no separator or
        /// length field.
        /// </summary>
        public virtual void GetEPACommandPayload(ref String payload)
        {
            payload += C1Packet.ConvertNumberToString((double)BXCF_MSGL, BXCF_MSGL_MaxParameterSize, BXCF_MSGL.ToString().Length);
            payload += BXCF_MSG;
        }

        /// <summary>
        /// ConvertStringToNumber moves nextStart past the number field, and all remaining text
        /// becomes the message; both values pass through the setters, so invalid ones are dropped.
        /// </summary>
        public virtual void SetEPACommandPayload(String payload)
        {
            Int32 nextStart = 0;
            BXCF_MSGL = (decimal)C1Packet.ConvertStringToNumber(payload, ref nextStart, BXCF_MSGL_MaxParameterSize);
            BXCF_MSG = payload.Substring(nextStart);
        }

        /// <summary>
        /// Works in thousandths so both checks use integers: 1.25 becomes 1250, and 1250 % 10 is 0,
        /// so it passes; 1.255 becomes 1255, and 1255 % 10 is 5, so it fails. Convert.ToInt64
        /// rounds to the nearest integer first, and the Max value is exempt from the step test.
        /// </summary>
        protected Boolean IsValidBXCF_MSGL(Decimal bxcf_msgl)
        {
            Boolean retVal = true;

            if (Convert.ToInt64(bxcf_msgl * 1000) < Convert.ToInt64(-999000.00M) ||
                Convert.ToInt64(bxcf_msgl * 1000) > Convert.ToInt64(9999000.00M))
            {
                retVal = false;
            }
            else
            {
                //Make sure Incremental value is valid
                if ((Convert.ToInt64(bxcf_msgl * 1000) % Convert.ToInt64(BXCF_MSGL_Increment * 1000) != 0) &&
                    (bxcf_msgl != BXCF_MSGL_Max))
                {
                    retVal = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// An empty string is valid; only null or a length above 8192 fails.
        /// </summary>
        protected Boolean IsValidBXCF_MSG(String bxcf_msg)
        {
            Boolean retVal = true;

            if (bxcf_msg == null ||
                bxcf_msg.Length < BXCF_MSG_Min ||
                bxcf_msg.Length > BXCF_MSG_Max)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// With ID_Min 0 and ID_Increment 1, (id - ID_Min) % 1 is 0 for every id, so only the range
        /// test can fail.
        /// </summary>
        protected Boolean IsValidID(UInt32 id)
        {
            Boolean retVal = true;

            if (id < ID_Min ||
                id > ID_Max)
            {
                retVal = false;
            }
            else
            {
                //Make sure Incremental value is valid
                if ((id - ID_Min) % ID_Increment != 0 &&
                    id != ID_Max)
                {
                    retVal = false;
                }
            }

            return retVal;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the delegate to a local so a handler removed between the null test and the call
        /// cannot cause a null invocation.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
