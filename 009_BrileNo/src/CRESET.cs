/*
 * Holds one reset record of box number, message length, message text and ID in a packed struct.
 * Each field is exposed through a property that clamps numbers into range, drops values that fail
 * validation and raises PropertyChanged on success. The same record converts to and from a binary
 * payload: two numbers as floats in 16-byte slots, the message as a nested string payload, then
 * the ID. It also converts to EPA config and macro lines, and to a flat EPA command string that is
 * parsed back in the same field order. The static members give each field's limits, step,
 * description, parameter number and size, and the validators read the limits and steps from them.
 */
namespace BrileNo
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Text;

    public class CRESET : IRESET, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing store for all four properties. Equals and GetHashCode read it directly, so they
        /// compare stored values without going through the property getters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto, Pack=1)]
        private struct SRESET
        {
            public decimal RESET_BXN;
            public decimal RESET_MSGL;
            public string RESET_MSG;
            public uint ID;
        }

        /// <summary>
        /// The struct starts with a null string, so the message is set to empty first. Because the
        /// RESET_MSG setter refuses null, the message field is then never null, which GetHashCode
        /// relies on when it calls GetHashCode on it.
        /// </summary>
        public CRESET()
        {
            _RESET.RESET_MSG = string.Empty;

            SetDefaultValues();
        }

        /// <summary>
        /// Runs the default constructor first, then copies every field, ID included, through the
        /// validating setters.
        /// </summary>
        public CRESET(CRESET reset)
            : this()
        {
            SetValues(reset);
        }
 
        ~CRESET()
        {
        }

        #region IRESET Members
        public decimal RESET_BXN
        {
            get { return _RESET.RESET_BXN; }
            // Clamps before validating, so out-of-range input is pinned to a bound rather than
            // rejected: 12000 becomes 9999.00 and is stored. A value inside the range that is not
            // a multiple of 0.01, such as 1.005, fails IsValidRESET_BXN and is silently ignored.
            // The old value stays and no event is raised.
            set
            {
                decimal reset_bxn = value;

                if (reset_bxn > RESET_BXN_Max) { reset_bxn = RESET_BXN_Max; }
                if (reset_bxn < RESET_BXN_Min) { reset_bxn = RESET_BXN_Min; }

                if (IsValidRESET_BXN(reset_bxn))
                {
                    _RESET.RESET_BXN = reset_bxn;
                    OnPropertyChanged("RESET_BXN");
                }
            }
        }

        public decimal RESET_MSGL
        {
            get { return _RESET.RESET_MSGL; }
            // Uses the same clamp-then-validate order as RESET_BXN, with the same range and 0.01
            // step.
            set
            {
                decimal reset_msgl = value;

                if (reset_msgl > RESET_MSGL_Max) { reset_msgl = RESET_MSGL_Max; }
                if (reset_msgl < RESET_MSGL_Min) { reset_msgl = RESET_MSGL_Min; }

                if (IsValidRESET_MSGL(reset_msgl))
                {
                    _RESET.RESET_MSGL = reset_msgl;
                    OnPropertyChanged("RESET_MSGL");
                }
            }
        }

        public string RESET_MSG
        {
            get { return _RESET.RESET_MSG; }
            // The message is neither clamped nor trimmed. Null, or a string longer than 8192
            // characters, is ignored as a whole and the previous message stays.
            set
            {
                string reset_msg = value;

                if (IsValidRESET_MSG(reset_msg))
                {
                    _RESET.RESET_MSG = reset_msg;
                    OnPropertyChanged("RESET_MSG");
                }
            }
        }

        public uint ID
        {
            get { return _RESET.ID; }
            // Clamped into ID_Min..ID_Max. With a step of 1, every clamped value passes IsValidID,
            // so any input ends up stored.
            set
            {
                uint id = value;

                if (id > ID_Max) { id = ID_Max; }
                if (id < ID_Min) { id = ID_Min; }

                if (IsValidID(id))
                {
                    _RESET.ID = id;
                    OnPropertyChanged("ID");
                }
            }
        }


        /// <summary>
        /// Limits, step, description, parameter number, byte size and property ID for RESET_BXN.
        /// The setter and IsValidRESET_BXN read Max, Min and Increment, and GetEPAPayloadLength and
        /// the EPA command conversion read MaxParameterSize.
        /// </summary>
        public static decimal RESET_BXN_Max { get { return 9999.00m; } }
        public static decimal RESET_BXN_Min { get { return -999.00m; } }
        public static decimal RESET_BXN_Default { get { return 0.00m; } }
        public static decimal RESET_BXN_Increment { get { return 0.01m; } }
        public static byte RESET_BXN_Precision { get { return 1; } }
        public static bool RESET_BXN_ReadOnly { get { return false; } }
        public static uint RESET_BXN_ArrayCount { get { return 0; } }
        public static string RESET_BXN_Description { get { return "Box Number"; } }
        public static uint RESET_BXN_ParameterNumber { get { return 0; } }
        public static uint RESET_BXN_MaxParameterSize { get { return 4; } }
        public static uint RESET_BXN_PropertyID { get { return 187; } }

        public static decimal RESET_MSGL_Max { get { return 9999.00m; } }
        public static decimal RESET_MSGL_Min { get { return -999.00m; } }
        public static decimal RESET_MSGL_Default { get { return 0.00m; } }
        public static decimal RESET_MSGL_Increment { get { return 0.01m; } }
        public static byte RESET_MSGL_Precision { get { return 1; } }
        public static bool RESET_MSGL_ReadOnly { get { return false; } }
        public static uint RESET_MSGL_ArrayCount { get { return 0; } }
        public static string RESET_MSGL_Description { get { return "Message Length"; } }
        public static uint RESET_MSGL_ParameterNumber { get { return 1; } }
        public static uint RESET_MSGL_MaxParameterSize { get { return 4; } }
        public static uint RESET_MSGL_PropertyID { get { return 188; } }

        /// <summary>
        /// For RESET_MSG, Max and Min bound the string length rather than a value. A
        /// MaxParameterSize of 0 keeps the message out of the EPA length sum.
        /// </summary>
        public static uint RESET_MSG_Max { get { return 8192; } }
        public static uint RESET_MSG_Min { get { return 0; } }
        public static uint RESET_MSG_Default { get { return 0; } }
        public static uint RESET_MSG_Increment { get { return 1; } }
        public static byte RESET_MSG_Precision { get { return 1; } }
        public static bool RESET_MSG_ReadOnly { get { return false; } }
        public static uint RESET_MSG_ArrayCount { get { return 0; } }
        public static string RESET_MSG_Description { get { return "Message"; } }
        public static uint RESET_MSG_ParameterNumber { get { return 2; } }
        public static uint RESET_MSG_MaxParameterSize { get { return 0; } }
        public static uint RESET_MSG_PropertyID { get { return 189; } }

        public static uint ID_Max { get { return 4294967040; } }
        public static uint ID_Min { get { return 0; } }
        public static uint ID_Default { get { return 0; } }
        public static uint ID_Increment { get { return 1; } }
        public static byte ID_Precision { get { return 1; } }
        public static bool ID_ReadOnly { get { return false; } }
        public static uint ID_ArrayCount { get { return 0; } }
        public static string ID_Description { get { return ""; } }
        public static uint ID_ParameterNumber { get { return 0; } }
        public static uint ID_MaxParameterSize { get { return 0; } }
        public static uint ID_PropertyID { get { return 286; } }

        /// <summary>
        /// Each assignment goes through its setter, so every field is validated and raises
        /// PropertyChanged. The constructor relies on this to fill the struct.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            RESET_BXN = 0.00m;
            RESET_MSGL = 0.00m;
            RESET_MSG = "";
            ID = 0;
        }

        public void SetValues(CRESET reset)
        {
            RESET_BXN = reset.RESET_BXN;
            RESET_MSGL = reset.RESET_MSGL;
            RESET_MSG = reset.RESET_MSG;
            ID = reset.ID;
        }

        public override bool Equals(object other)
        {
            return other is CRESET &&
                _RESET.RESET_BXN == ((CRESET)other)._RESET.RESET_BXN &&
                _RESET.RESET_MSGL == ((CRESET)other)._RESET.RESET_MSGL &&
                _RESET.RESET_MSG == ((CRESET)other)._RESET.RESET_MSG &&
                _RESET.ID == ((CRESET)other)._RESET.ID;
        }

        /// <summary>
        /// Combines the same four fields that Equals compares, so equal objects hash alike. The
        /// unchecked block lets the multiply-and-add wrap on overflow instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + _RESET.RESET_BXN.GetHashCode();
                hash = hash * 31 + _RESET.RESET_MSGL.GetHashCode();
                hash = hash * 31 + _RESET.RESET_MSG.GetHashCode();
                hash = hash * 31 + _RESET.ID.GetHashCode();
                return hash;
            }
        }

        public virtual bool IsValid()
        {
            return (
                IsValidRESET_BXN(_RESET.RESET_BXN)
                || IsValidRESET_MSGL(_RESET.RESET_MSGL)
                || IsValidRESET_MSG(_RESET.RESET_MSG)
                || IsValidID(_RESET.ID)
                );
        }

        /// <summary>
        /// RESET_BXN is written as a 4-byte float at offset 0 and RESET_MSGL at offset 16, each in
        /// a 16-byte slot. The nested message payload follows at 32, then the 4-byte ID. With a
        /// message payload length of 10 the buffer is 16+16+10+4 = 46 bytes and the ID sits at 42.
        /// Any exception makes the method return false with the payload only partly filled.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool isValid = true;

            C1Packet.InitPayload(out payload, (byte)Constants.EDataType.RESET, 0x02); 

            try
            {
                //Create Compound Payload
				C1Packet.SPayload payloadRESET_MSG = C1Packet.CreateStringPayload(_RESET.RESET_MSG, 0x00); 

                /*Packet Payload Creation*/
                uint index = 0;
				uint payloadAllocationSize = 16 + 16 + payloadRESET_MSG.Header.PayloadLength + 4;
                payload.Payload = new byte[payloadAllocationSize];

				System.BitConverter.GetBytes((float)_RESET.RESET_BXN).CopyTo(payload.Payload, index);
				index += 16; 

				System.BitConverter.GetBytes((float)_RESET.RESET_MSGL).CopyTo(payload.Payload, index);
				index += 16; 

				C1Packet.PayloadToByteArray(payloadRESET_MSG).CopyTo(payload.Payload, index);
				index += payloadRESET_MSG.Header.PayloadLength; 

				System.BitConverter.GetBytes(_RESET.ID).CopyTo(payload.Payload, index);
				index += 4;

                //Update Payload Length
                C1Packet.CalculatePayloadLength(ref payload);

            }
            catch
            {
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Reads the fields in the order GetPayloadData writes them, through the setters, so each
        /// value is clamped and validated again. ByteArrayToPayload advances byteIndex past the
        /// nested message, so the ID is read right after it, and with isCopy true the ID is left
        /// unchanged. Fields set before an exception keep their new values while the method returns
        /// false. A wrong type tag returns false without touching anything.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool isValid = true;

            if (payload.Header.PayloadType == (byte)Constants.EDataType.RESET)
            {
                try
                {
                    //Payload Parsing to Compounded Payload
                    uint byteIndex = 0;
					RESET_BXN = (decimal)System.BitConverter.ToSingle(payload.Payload, (int)byteIndex);
					byteIndex += 16;

					RESET_MSGL = (decimal)System.BitConverter.ToSingle(payload.Payload, (int)byteIndex);
					byteIndex += 16;

					C1Packet.SPayload payloadRESET_MSG = C1Packet.ByteArrayToPayload(payload.Payload, ref byteIndex);
					// The nested payload's bytes are decoded as UTF-8. The string setter then
					// ignores the text if it is longer than 8192 characters.
					RESET_MSG = Encoding.UTF8.GetString(payloadRESET_MSG.Payload);

					if (!isCopy)
					{
						ID = System.BitConverter.ToUInt32(payload.Payload, (int)byteIndex);
					}
					byteIndex += 4;
                }
                catch
                {
                    isValid = false;
                }
            }
            else
            {
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Prefixes every line with the block number and this object's ID.
        /// </summary>
        public virtual void GetEPAConfigString(ref string configString)
        {
            string configBeginning = string.Format(
                "{0},{1},",
                Constants.RESET_BlockNumber,
                ID);

            GetEPAConfigString(configBeginning, ref configString);
        }

        /// <summary>
        /// Appends one line per data field in the form "prefix,property,parameter,value", each
        /// ending in CRLF; the ID gets no line of its own. It adds to configString rather than
        /// replacing it, so several blocks can build up in one string.
        /// </summary>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            configString += string.Format(
                "{0}{1},{2},{3}\r\n",
                configBeginning,
                (ushort)Constants.EProperties.RESET_BXN,
                Constants.RESET_BXN_ParameterNumber,
                RESET_BXN);

            configString += string.Format(
                "{0}{1},{2},{3}\r\n",
                configBeginning,
                (ushort)Constants.EProperties.RESET_MSGL,
                Constants.RESET_MSGL_ParameterNumber,
                RESET_MSGL);

            configString += string.Format(
                "{0}{1},{2},{3}\r\n",
                configBeginning,
                (ushort)Constants.EProperties.RESET_MSG,
                Constants.RESET_MSG_ParameterNumber,
                RESET_MSG);
        }

        /// <summary>
        /// Unlike GetEPAConfigString, this replaces configString with just "block,ID".
        /// </summary>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            configString = string.Format(
                "{0},{1}",
                Constants.RESET_BlockNumber,
                ID);
        }

        /// <summary>
        /// Only sub-block 0 is handled. Any other sub-block, or an unknown parameter number, leaves
        /// macrostring unchanged. A match yields "prefix,value": prefix "P" with RESET_MSG "abc"
        /// gives "P,abc".
        /// </summary>
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string preamble = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

            if (subBlockNumber == 0)
            {
                switch (parameterNumber)
                {
                    // The case labels use the Constants parameter numbers, which must be
                    // compile-time constants for the switch to build.
                    case (Constants.RESET_BXN_ParameterNumber):
                        macrostring = string.Format("{0},{1}", prefix, RESET_BXN); 
                        break;
                
                    case (Constants.RESET_MSGL_ParameterNumber):
                        macrostring = string.Format("{0},{1}", prefix, RESET_MSGL); 
                        break;
                
                    case (Constants.RESET_MSG_ParameterNumber):
                        macrostring = string.Format("{0},{1}", prefix, RESET_MSG); 
                        break;
                
                }
            }
        }

        /// <summary>
        /// Sums the fixed sizes: 4 + 4 + 0 + 0 = 8. The message has size 0, so its length is never
        /// counted.
        /// </summary>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            uint payloadlength = 
                RESET_BXN_MaxParameterSize +
                RESET_MSGL_MaxParameterSize +
                RESET_MSG_MaxParameterSize +
                ID_MaxParameterSize +
                0;

			payloadLength = string.Format(
				"{0}", payloadlength);
        }

        /// <summary>
        /// Appends the two numbers as fields sized by their MaxParameterSize of 4, then the message
        /// with no length or delimiter. The message therefore has to come last, and
        /// SetEPACommandPayload depends on this order.
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            payload += C1Packet.ConvertNumberToString((double)RESET_BXN, RESET_BXN_MaxParameterSize, RESET_BXN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)RESET_MSGL, RESET_MSGL_MaxParameterSize, RESET_MSGL.ToString().Length);
            payload += RESET_MSG;
        }

        /// <summary>
        /// Reads back in GetEPACommandPayload's order. ConvertStringToNumber advances i past each
        /// number, and whatever is left becomes the message. All values go through the setters, so
        /// they are clamped and validated.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int i = 0;

            RESET_BXN = (decimal)C1Packet.ConvertStringToNumber(payload, ref i, RESET_BXN_MaxParameterSize);
            RESET_MSGL = (decimal)C1Packet.ConvertStringToNumber(payload, ref i, RESET_MSGL_MaxParameterSize);
            RESET_MSG = payload.Substring(i);
        }

        /// <summary>
        /// Works in thousandths so range and step are checked on integers. 12.34 gives 12340, and
        /// 12340 % 10 is 0, so it passes. 12.345 gives 12345 with remainder 5, so it fails. The
        /// maximum is accepted even when it is off-step.
        /// </summary>
        protected bool IsValidRESET_BXN(decimal reset_bxn)
        {
            bool result = true;

            if ((Convert.ToInt64(reset_bxn * 1000.0m) < Convert.ToInt64(RESET_BXN_Min * 1000.0m)) ||
                (Convert.ToInt64(reset_bxn * 1000.0m) > Convert.ToInt64(RESET_BXN_Max * 1000.0m)))
            {
                result = false;
            }
            else if ((Convert.ToInt64(reset_bxn * 1000.0m) % (Convert.ToInt64(RESET_BXN_Increment * 1000.0m)) != 0) &&
                (reset_bxn != RESET_BXN_Max))
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Uses the same thousandths check as IsValidRESET_BXN, with the RESET_MSGL limits and 0.01
        /// step.
        /// </summary>
        protected bool IsValidRESET_MSGL(decimal reset_msgl)
        {
            bool result = true;

            if ((Convert.ToInt64(reset_msgl * 1000.0m) < Convert.ToInt64(RESET_MSGL_Min * 1000.0m)) ||
                (Convert.ToInt64(reset_msgl * 1000.0m) > Convert.ToInt64(RESET_MSGL_Max * 1000.0m)))
            {
                result = false;
            }
            else if ((Convert.ToInt64(reset_msgl * 1000.0m) % (Convert.ToInt64(RESET_MSGL_Increment * 1000.0m)) != 0) &&
                (reset_msgl != RESET_MSGL_Max))
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Checks only for null and for length in characters. The content is not examined.
        /// </summary>
        protected bool IsValidRESET_MSG(string reset_msg)
        {
            bool result = true;

            if ((reset_msg == null) ||
                (reset_msg.Length < RESET_MSG_Min) ||
                (reset_msg.Length > RESET_MSG_Max))
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// With ID_Min 0 and ID_Increment 1, only the upper bound can reject a value.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool result = true;

            if ((id < ID_Min) || (id > ID_Max))
            {
                result = false;
            }
            else if ((((id - ID_Min) % ID_Increment) != 0) && (id != ID_Max))
            {
                result = false;
            }

            return result;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        private SRESET _RESET;
    }
}
