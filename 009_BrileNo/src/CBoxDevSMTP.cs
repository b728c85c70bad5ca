/*
 * Keeps a device's SMTP settings (two strings of at most 64 characters, an enable byte limited to
 * 0..1, and a numeric ID) and converts them to and from several wire and text formats. Every
 * property setter checks the new value with a matching IsValid* helper and raises PropertyChanged
 * only when the value is accepted. GetPayloadData and SetPayloadData write and read a binary
 * payload with the same field order. The EPA methods build config lines, macro strings and a
 * fixed-width command string. SetEPACommandPayload reads that command string back using the same
 * widths.
 */
using System;
using System.ComponentModel;       // For INotifyPropertyChanged
using System.Runtime.InteropServices;

namespace BrileNo
{
    public class CBoxDevSMTP : IBoxDevSMTP, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing storage for all four values. Equals and the payload and validation code read
        /// these fields directly instead of going through the properties.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        struct SBoxDevSMTP
        {
            public string SMTP_EMAIL_GROUP;
            public string SMTP_EMAIL_ROUTING;
            public byte SMTP_ENABLE;
            public UInt32 ID;
        }

        #region Member Variables
        SBoxDevSMTP _BoxDevSMTP;
        #endregion

        #region Constructors
        /// <summary>
        /// The strings are set to empty before SetDefaultValues runs. Fields of a default struct
        /// start as null, and Equals and GetPayloadData read the fields directly, so this keeps
        /// them non-null even if a setter rejects a value.
        /// </summary>
        public CBoxDevSMTP()
        {
            _BoxDevSMTP.SMTP_EMAIL_GROUP = string.Empty;
            _BoxDevSMTP.SMTP_EMAIL_ROUTING = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// this() runs first, so the new object is fully defaulted before the copy. The values are
        /// then copied through the setters and re-validated. A null argument throws inside
        /// SetValues.
        /// </summary>
        public CBoxDevSMTP(CBoxDevSMTP boxdevsmtp)
            : this()
        {
            SetValues(boxdevsmtp);
        }

        ~CBoxDevSMTP()
        {
        }
        #endregion

        #region Serializable Members
        public string SMTP_EMAIL_GROUP
        {
            get
            {
                return _BoxDevSMTP.SMTP_EMAIL_GROUP;
            }
            set
            {
                // A rejected value (null or longer than 64 characters) is ignored without an
                // error. The old value stays and no event is raised.
                if (IsValidSMTP_EMAIL_GROUP(value))
                {
                    _BoxDevSMTP.SMTP_EMAIL_GROUP = value;
                    OnPropertyChanged("SMTP_EMAIL_GROUP");
                }
            }
        }

        public string SMTP_EMAIL_ROUTING
        {
            get
            {
                return _BoxDevSMTP.SMTP_EMAIL_ROUTING;
            }
            set
            {
                if (IsValidSMTP_EMAIL_ROUTING(value))
                {
                    _BoxDevSMTP.SMTP_EMAIL_ROUTING = value;
                    OnPropertyChanged("SMTP_EMAIL_ROUTING");
                }
            }
        }

        public byte SMTP_ENABLE
        {
            get
            {
                return _BoxDevSMTP.SMTP_ENABLE;
            }
            set
            {
                // Out-of-range input is clamped, not rejected. For example, 5 becomes
                // SMTP_ENABLE_Max (1). After clamping, the validation check that follows passes
                // for any byte.
                value = (value > SMTP_ENABLE_Max) ? SMTP_ENABLE_Max : value;
                if (value < SMTP_ENABLE_Min)
                    value = SMTP_ENABLE_Min;
                if (IsValidSMTP_ENABLE(value))
                {
                    _BoxDevSMTP.SMTP_ENABLE = value;
                    OnPropertyChanged("SMTP_ENABLE");
                }
            }
        }

        public UInt32 ID
        {
            get
            {
                return _BoxDevSMTP.ID;
            }
            set
            {
                // For example, setting 4294967295 stores ID_Max, 4294967040. Values from 0 up to
                // that limit are stored unchanged.
                value = (value > ID_Max) ? ID_Max : value;
                if (value < ID_Min)
                    value = ID_Min;
                if (IsValidID(value))
                {
                    _BoxDevSMTP.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }
        #endregion

        #region Constants and Properties
        /// <summary>
        /// For the string properties, Max and Min are length limits checked by the IsValid helpers.
        /// MaxParameterSize is the fixed field width used by the EPA command string and by
        /// GetEPAPayloadLength.
        /// </summary>
        public static UInt32 SMTP_EMAIL_GROUP_Max { get { return 64; } }
        public static UInt32 SMTP_EMAIL_GROUP_Min { get { return 0; } }
        public static UInt32 SMTP_EMAIL_GROUP_Default { get { return 1; } }
        public static UInt32 SMTP_EMAIL_GROUP_Increment { get { return 1; } }
        public static byte SMTP_EMAIL_GROUP_Precision { get { return 1; } }
        public static bool SMTP_EMAIL_GROUP_ReadOnly { get { return false; } }
        public static UInt32 SMTP_EMAIL_GROUP_ArrayCount { get { return 0; } }
        public static string SMTP_EMAIL_GROUP_Description { get { return "EMAIL_GROUP"; } }
        public static UInt32 SMTP_EMAIL_GROUP_ParameterNumber { get { return 1; } }
        public static UInt32 SMTP_EMAIL_GROUP_MaxParameterSize { get { return 64; } }
        public static UInt32 SMTP_EMAIL_GROUP_PropertyID { get { return 109; } }

        public static UInt32 SMTP_EMAIL_ROUTING_Max { get { return 64; } }
        public static UInt32 SMTP_EMAIL_ROUTING_Min { get { return 0; } }
        public static UInt32 SMTP_EMAIL_ROUTING_Default { get { return 1; } }
        public static UInt32 SMTP_EMAIL_ROUTING_Increment { get { return 1; } }
        public static byte SMTP_EMAIL_ROUTING_Precision { get { return 1; } }
        public static bool SMTP_EMAIL_ROUTING_ReadOnly { get { return false; } }
        public static UInt32 SMTP_EMAIL_ROUTING_ArrayCount { get { return 0; } }
        public static string SMTP_EMAIL_ROUTING_Description { get { return "EMAIL_ROUTING"; } }
        public static UInt32 SMTP_EMAIL_ROUTING_ParameterNumber { get { return 2; } }
        public static UInt32 SMTP_EMAIL_ROUTING_MaxParameterSize { get { return 64; } }
        public static UInt32 SMTP_EMAIL_ROUTING_PropertyID { get { return 110; } }

        public static byte SMTP_ENABLE_Max { get { return 1; } }
        public static byte SMTP_ENABLE_Min { get { return 0; } }
        public static byte SMTP_ENABLE_Default { get { return 0; } }
        public static byte SMTP_ENABLE_Increment { get { return 1; } }
        public static byte SMTP_ENABLE_Precision { get { return 1; } }
        public static bool SMTP_ENABLE_ReadOnly { get { return false; } }
        public static UInt32 SMTP_ENABLE_ArrayCount { get { return 0; } }
        public static string SMTP_ENABLE_Description { get { return "ENABLE"; } }
        public static UInt32 SMTP_ENABLE_ParameterNumber { get { return 3; } }
        public static UInt32 SMTP_ENABLE_MaxParameterSize { get { return 3; } }
        public static UInt32 SMTP_ENABLE_PropertyID { get { return 111; } }

        public static UInt32 ID_Max { get { return 4294967040; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_Increment { get { return 1; } }
        public static byte ID_Precision { get { return 1; } }
        public static bool ID_ReadOnly { get { return false; } }
        public static UInt32 ID_ArrayCount { get { return 0; } }
        public static string ID_Description { get { return ""; } }
        public static UInt32 ID_ParameterNumber { get { return 0; } }
        public static UInt32 ID_MaxParameterSize { get { return 0; } }
        public static UInt32 ID_PropertyID { get { return 286; } }
        #endregion

        #region Public Functions
        /// <summary>
        /// The strings are reset to "" rather than to their numeric _Default values. Each
        /// assignment goes through its setter and raises PropertyChanged.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            SMTP_EMAIL_GROUP = "";
            SMTP_EMAIL_ROUTING = "";
            SMTP_ENABLE = SMTP_ENABLE_Default;
            ID = ID_Default;
        }

        /// <summary>
        /// Reads the source through its public getters and writes through this object's setters, so
        /// the copied values are checked again.
        /// </summary>
        public void SetValues(CBoxDevSMTP boxdevsmtp)
        {
            SMTP_EMAIL_GROUP = boxdevsmtp.SMTP_EMAIL_GROUP;
            SMTP_EMAIL_ROUTING = boxdevsmtp.SMTP_EMAIL_ROUTING;
            SMTP_ENABLE = boxdevsmtp.SMTP_ENABLE;
            ID = boxdevsmtp.ID;
        }

        /// <summary>
        /// Compares all four backing fields. String == is an ordinal, case-sensitive comparison,
        /// and two null strings count as equal.
        /// </summary>
        public override bool Equals(object other)
        {
            return ((other is CBoxDevSMTP) &&
                    (_BoxDevSMTP.SMTP_EMAIL_GROUP == ((CBoxDevSMTP)other)._BoxDevSMTP.SMTP_EMAIL_GROUP) &&
                    (_BoxDevSMTP.SMTP_EMAIL_ROUTING == ((CBoxDevSMTP)other)._BoxDevSMTP.SMTP_EMAIL_ROUTING) &&
                    (_BoxDevSMTP.SMTP_ENABLE == ((CBoxDevSMTP)other)._BoxDevSMTP.SMTP_ENABLE) &&
                    (_BoxDevSMTP.ID == ((CBoxDevSMTP)other)._BoxDevSMTP.ID));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns true as soon as any one field passes its check; the fields are combined with OR,
        /// not AND. A non-null string of 64 characters or fewer is enough to return true.
        /// </summary>
        public virtual bool IsValid()
        {
            return (IsValidSMTP_EMAIL_GROUP(_BoxDevSMTP.SMTP_EMAIL_GROUP) ||
                    IsValidSMTP_EMAIL_ROUTING(_BoxDevSMTP.SMTP_EMAIL_ROUTING) ||
                    IsValidSMTP_ENABLE(_BoxDevSMTP.SMTP_ENABLE) ||
                    IsValidID(_BoxDevSMTP.ID));
        }

        /// <summary>
        /// The payload is laid out as: nested string payload for SMTP_EMAIL_GROUP, nested string
        /// payload for SMTP_EMAIL_ROUTING, one enable byte, then the 4-byte ID. SetPayloadData
        /// reads the fields back in this same order.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool bRet = true;
            C1Packet.InitPayload(out payload, (ushort)(uint)Constants.EDataType.BoxDevSMTP, 2);
            try
            {
                C1Packet.SPayload payloadPayload_1 = C1Packet.CreateStringPayload(_BoxDevSMTP.SMTP_EMAIL_GROUP, 0);
                C1Packet.SPayload payloadPayload_2 = C1Packet.CreateStringPayload(_BoxDevSMTP.SMTP_EMAIL_ROUTING, 0);

                UInt32 offset = 0;
                // The total size is the two nested payload lengths plus 1 byte for SMTP_ENABLE and
                // 4 bytes for ID. For example, nested lengths of 20 and 30 give an array of 55
                // bytes.
                UInt32 payloadLength = payloadPayload_1.Header.PayloadLength + payloadPayload_2.Header.PayloadLength + sizeof(byte) + sizeof(UInt32);
                payload.Payload = new byte[payloadLength];
                C1Packet.PayloadToByteArray(payloadPayload_1).CopyTo(payload.Payload, offset);
                // The write position moves forward by each nested payload's header length, so the
                // next field starts right after the previous one.
                offset += payloadPayload_1.Header.PayloadLength;
                C1Packet.PayloadToByteArray(payloadPayload_2).CopyTo(payload.Payload, offset);
                offset += payloadPayload_2.Header.PayloadLength;

                payload.Payload[offset] = _BoxDevSMTP.SMTP_ENABLE;
                offset += sizeof(byte);

                // BitConverter writes the ID in the machine's byte order. SetPayloadData reads it
                // back with BitConverter.ToUInt32 in that same order.
                BitConverter.GetBytes(_BoxDevSMTP.ID).CopyTo(payload.Payload, offset);
                offset += sizeof(UInt32);

                // Runs only after the byte array is filled, so the header describes the finished
                // data.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception is caught here. The caller then gets false, along with whatever
                // payload had been built up to that point.
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// When isCopy is true, every field except ID is read from the payload, so the object keeps
        /// its own ID. Decoded values go through the setters, so they are validated, clamped or
        /// ignored just as a direct assignment would be.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool bRet = true;
            // A payload of a different type returns false without changing any field.
            if (payload.Header.PayloadType == (uint)Constants.EDataType.BoxDevSMTP)
            {
                try
                {
                    UInt32 iOffset = 0;

                    C1Packet.SPayload payloadPayload_1 = C1Packet.ByteArrayToPayload(payload.Payload, ref iOffset);
                    // The nested bytes are decoded as UTF-8. A decoded string longer than 64
                    // characters is dropped by the setter, and the call still returns true.
                    SMTP_EMAIL_GROUP = System.Text.Encoding.UTF8.GetString(payloadPayload_1.Payload);

                    C1Packet.SPayload payloadPayload_2 = C1Packet.ByteArrayToPayload(payload.Payload, ref iOffset);
                    SMTP_EMAIL_ROUTING = System.Text.Encoding.UTF8.GetString(payloadPayload_2.Payload);

                    // The enable byte sits right after the second nested payload. Values above 1
                    // are clamped to 1 by the setter.
                    SMTP_ENABLE = payload.Payload[iOffset++];

                    if (!isCopy)
                        ID = BitConverter.ToUInt32(payload.Payload, (Int32)iOffset);
                    // The offset moves past the 4 ID bytes even when isCopy skips reading them, so
                    // the field layout stays aligned.
                    iOffset += sizeof(UInt32);
                   }
                catch
                {
                   // Fields assigned before the exception keep their new values. The object can
                   // therefore be partly updated when false is returned.
                   bRet = false;
                }
            }
            else
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Builds the shared prefix "&lt;BoxDev_BlockNumber&gt;,&lt;ID&gt;," and passes it to the
        /// overload below, which appends one line per setting.
        /// </summary>
        public virtual void GetEPAConfigString(ref string configString)
        {
            string configBeginning = string.Format("{0},{1},",
                                                   (Constants.BoxDev_BlockNumber),
                                                   ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // Each line is prefix, SMTP block number, parameter number, value and CRLF. For
            // example, with ID 7 the group line starts "<BoxDev block>,7," and then continues with
            // the SMTP block, the group parameter number and the group text. ID itself is not
            // written as a line. The parameter numbers come from Constants, not from this class's
            // static properties.
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevSMTP_BlockNumber, Constants.SMTP_EMAIL_GROUP_ParameterNumber, SMTP_EMAIL_GROUP);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevSMTP_BlockNumber, Constants.SMTP_EMAIL_ROUTING_ParameterNumber, SMTP_EMAIL_ROUTING);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevSMTP_BlockNumber, Constants.SMTP_ENABLE_ParameterNumber, SMTP_ENABLE);
        }

        /// <summary>
        /// Unlike GetEPAConfigString, this replaces configString instead of appending to it.
        /// </summary>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            configString = string.Format("{0},{1}",
                                          (Constants.BoxDev_BlockNumber),
                                          ID);
        }

        /// <summary>
        /// Sets macrostring to "prefix,value" only when both the sub-block number and the parameter
        /// number match. For any other pair, macrostring is left unchanged.
        /// </summary>
        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            string basestring = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
            switch (subBlockNumber)
            {
                // These case labels require the Constants members to be compile-time constants.
                case (Constants.BoxDevSMTP_BlockNumber):      // Declaration of protocol block SMTP_EMAIL
                    switch (parameterNumber)
                    {
                        case (Constants.SMTP_EMAIL_GROUP_ParameterNumber):     // Declaration of property SMTP_EMAIL_GROUP within SMTP_EMAIL
                            macrostring = string.Format("{0},{1}", prefix, SMTP_EMAIL_GROUP);
                            break;
                        case (Constants.SMTP_EMAIL_ROUTING_ParameterNumber):     // Declaration of property SMTP_EMAIL_ROUTING within SMTP_EMAIL
                            macrostring = string.Format("{0},{1}", prefix, SMTP_EMAIL_ROUTING);
                            break;
                        case (Constants.SMTP_ENABLE_ParameterNumber):     // Declaration of property SMTP_ENABLE within SMTP_EMAIL
                            macrostring = string.Format("{0},{1}", prefix, SMTP_ENABLE);
                            break;
                    }
                    break;
            }
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // 64 + 64 + 3 + 0 = 131, returned as the string "131". This is the width produced by
            // GetEPACommandPayload.
            UInt32 payloadlength = SMTP_EMAIL_GROUP_MaxParameterSize + SMTP_EMAIL_ROUTING_MaxParameterSize + SMTP_ENABLE_MaxParameterSize + ID_MaxParameterSize;
            payloadLength = String.Format("{0}", payloadlength);
        }

        /// <summary>
        /// Appends to payload. The group and routing text are padded with spaces to their 64-character
        /// width; SMTP_ENABLE is formatted to its 3-character width. The ID is not part of the command string.
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // PadRight does not shorten a string, but the setter keeps the value at 64 characters
            // or fewer, so this segment is exactly 64 wide.
            payload += SMTP_EMAIL_GROUP.PadRight((int)SMTP_EMAIL_GROUP_MaxParameterSize);
            payload += SMTP_EMAIL_ROUTING.PadRight((int)SMTP_EMAIL_ROUTING_MaxParameterSize);
            payload += C1Packet.ConvertNumberToString((double)(decimal)SMTP_ENABLE, SMTP_ENABLE_MaxParameterSize, SMTP_ENABLE.ToString().Length);
        }

        /// <summary>
        /// Reads the fixed-width layout written by GetEPACommandPayload. The input must be at least
        /// 128 characters long, or Substring throws ArgumentOutOfRangeException.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            Int32 offset = 0;
            // TrimEnd removes the padding spaces, so any trailing spaces in the original value are
            // also lost.
            SMTP_EMAIL_GROUP = payload.Substring(offset, (int)SMTP_EMAIL_GROUP_MaxParameterSize).TrimEnd(' ');
            offset += (int)SMTP_EMAIL_GROUP_MaxParameterSize;
            SMTP_EMAIL_ROUTING = payload.Substring(offset, (int)SMTP_EMAIL_ROUTING_MaxParameterSize).TrimEnd(' ');
            offset += (int)SMTP_EMAIL_ROUTING_MaxParameterSize;
            // The enable value is read starting at offset 128, over SMTP_ENABLE_MaxParameterSize
            // characters. Convert.ToByte throws if the number falls outside 0..255. A value within
            // that range is then clamped by the setter.
            SMTP_ENABLE = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref offset, SMTP_ENABLE_MaxParameterSize));
        }

        #endregion

        #region Private functions
        protected bool IsValidSMTP_EMAIL_GROUP(string smtp_email_group)
        {
            bool bRet = true;
            // The Min test (length below 0) can never be true, so only null or a length over 64
            // fails. An empty string is accepted.
            if (smtp_email_group == null ||
                (smtp_email_group.Length < SMTP_EMAIL_GROUP_Min) ||
                (smtp_email_group.Length > SMTP_EMAIL_GROUP_Max))
            {
                bRet = false;
            }
            return bRet;
        }

        protected bool IsValidSMTP_EMAIL_ROUTING(string smtp_email_routing)
        {
            bool bRet = true;
            if (smtp_email_routing == null ||
                (smtp_email_routing.Length < SMTP_EMAIL_ROUTING_Min) ||
                (smtp_email_routing.Length > SMTP_EMAIL_ROUTING_Max))
            {
                bRet = false;
            }
            return bRet;
        }

        protected bool IsValidSMTP_ENABLE(byte smtp_enable)
        {
            bool bRet = true;
            if ((smtp_enable < SMTP_ENABLE_Min) || (smtp_enable > SMTP_ENABLE_Max))
            {
                bRet = false;
            }
            else if ((((smtp_enable - SMTP_ENABLE_Min) % SMTP_ENABLE_Increment) != 0) && (smtp_enable != SMTP_ENABLE_Max))
            {
                bRet = false;
            }
            return bRet;
        }

        protected bool IsValidID(UInt32 id)
        {
            bool bRet = true;
            if ((id < ID_Min) || (id > ID_Max))
            {
                bRet = false;
            }
            else if ((((id - ID_Min) % ID_Increment) != 0) && ((id != ID_Max)))
            {
                bRet = false;
            }
            return bRet;
        }
        #endregion

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised after every accepted assignment, even when the new value equals the old one.
        /// Nothing is raised when there are no subscribers.
        /// </summary>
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
