using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
    /// <summary>
    /// Load status message holding box number, file type and message length as floats, a text
    /// message, and an ID. Each setter checks its value and silently drops a rejected one.
    /// PropertyChanged is raised only when a value is stored.
    /// </summary>
    public class CLOADSTAT : ILOADSTAT, INotifyPropertyChanged
    {
        #region Member Variables

        /// <summary>
        /// Storage only. GetPayloadData writes the fields one by one, so this layout does not
        /// define the wire format.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SLOADSTAT
        {
            public decimal LOADSTAT_BXN;
            public decimal LOADSTAT_FT;
            public decimal LOADSTAT_MSGL;
            public string LOADSTAT_MSG;
            public uint ID;
        }

        private SLOADSTAT _LOADSTAT;

        #endregion

        #region Constructors
        public CLOADSTAT()
        {
            // Keeps the message non-null even if an override of SetDefaultValues does not assign
            // it.
            _LOADSTAT.LOADSTAT_MSG = String.Empty;
            SetDefaultValues();
        }

        public CLOADSTAT(CLOADSTAT loadstat)
            : this()
        {
            SetValues(loadstat);
        }

        ~CLOADSTAT()
        {

        }

        #endregion // End of Constructors

        #region Accessors
        public decimal LOADSTAT_BXN
        {
            get
            {
                return _LOADSTAT.LOADSTAT_BXN;
            }
            set
            {
                // A value out of range or off the 0.01 step is ignored without an exception, and
                // the old value stays.
                if (IsValidLOADSTAT_BXN(value))
                {
                    _LOADSTAT.LOADSTAT_BXN = value;
                    OnPropertyChanged("LOADSTAT_BXN");
                }
            }
        }
        public decimal LOADSTAT_FT
        {
            get
            {
                return _LOADSTAT.LOADSTAT_FT;
            }
            set
            {
                if (IsValidLOADSTAT_FT(value))
                {
                    _LOADSTAT.LOADSTAT_FT = value;
                    OnPropertyChanged("LOADSTAT_FT");
                }
            }
        }
        public decimal LOADSTAT_MSGL
        {
            get
            {
                return _LOADSTAT.LOADSTAT_MSGL;
            }
            set
            {
                if (IsValidLOADSTAT_MSGL(value))
                {
                    _LOADSTAT.LOADSTAT_MSGL = value;
                    OnPropertyChanged("LOADSTAT_MSGL");
                }
            }
        }
        public string LOADSTAT_MSG
        {
            get
            {
                return _LOADSTAT.LOADSTAT_MSG;
            }
            set
            {
                if (IsValidLOADSTAT_MSG(value))
                {
                    _LOADSTAT.LOADSTAT_MSG = value;
                    OnPropertyChanged("LOADSTAT_MSG");
                }
            }
        }
        public uint ID
        {
            get
            {
                return _LOADSTAT.ID;
            }
            set
            {
                if (IsValidID(value))
                {
                    _LOADSTAT.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }
        /// <summary>
        /// Static limits and metadata for each field. The validation methods repeat these numbers
        /// literally, so a change here must be made there too.
        /// </summary>
        public static decimal LOADSTAT_BXN_Max
        {
            get
            {
                return Constants.LOADSTAT_BXN_Max;
            }
        }
        public static decimal LOADSTAT_BXN_Min
        {
            get
            {
                return Constants.LOADSTAT_BXN_Min;
            }
        }
        public static decimal LOADSTAT_BXN_Default
        {
            get
            {
                return Constants.LOADSTAT_BXN_Default;
            }
        }
        public static decimal LOADSTAT_BXN_Increment
        {
            get
            {
                return Constants.LOADSTAT_BXN_Increment;
            }
        }
        public static byte LOADSTAT_BXN_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool LOADSTAT_BXN_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint LOADSTAT_BXN_ArrayCount
        {
            get
            {
                return 0u;
            }
        }
        public static string LOADSTAT_BXN_Description
        {
            get
            {
                return "Box Number";
            }
        }
        /// <summary>
        /// Parameter numbers 0 to 3 are the same numbers written into the config and macro strings.
        /// </summary>
        public static uint LOADSTAT_BXN_ParameterNumber
        {
            get
            {
                return Constants.LOADSTAT_BXN_ParameterNumber;
            }
        }
        /// <summary>
        /// The max parameter sizes set the widths in the text command payload and add up to its
        /// length: 4 + 2 + 4 + 0 + 0 = 10.
        /// </summary>
        public static uint LOADSTAT_BXN_MaxParameterSize
        {
            get
            {
                return Constants.LOADSTAT_BXN_MaxParameterSize;
            }
        }
        public static uint LOADSTAT_BXN_PropertyID
        {
            get
            {
                return Constants.LOADSTAT_BXN_PropertyID;
            }
        }
        public static decimal LOADSTAT_FT_Max
        {
            get
            {
                return Constants.LOADSTAT_FT_Max;
            }
        }
        public static decimal LOADSTAT_FT_Min
        {
            get
            {
                return Constants.LOADSTAT_FT_Min;
            }
        }
        public static decimal LOADSTAT_FT_Default
        {
            get
            {
                return Constants.LOADSTAT_FT_Default;
            }
        }
        public static decimal LOADSTAT_FT_Increment
        {
            get
            {
                return Constants.LOADSTAT_FT_Increment;
            }
        }
        public static byte LOADSTAT_FT_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool LOADSTAT_FT_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint LOADSTAT_FT_ArrayCount
        {
            get
            {
                return 0u;
            }
        }
        public static string LOADSTAT_FT_Description
        {
            get
            {
                return "File Type";
            }
        }
        public static uint LOADSTAT_FT_ParameterNumber
        {
            get
            {
                return Constants.LOADSTAT_FT_ParameterNumber;
            }
        }
        public static uint LOADSTAT_FT_MaxParameterSize
        {
            get
            {
                return Constants.LOADSTAT_FT_MaxParameterSize;
            }
        }
        public static uint LOADSTAT_FT_PropertyID
        {
            get
            {
                return Constants.LOADSTAT_FT_PropertyID;
            }
        }
        public static decimal LOADSTAT_MSGL_Max
        {
            get
            {
                return Constants.LOADSTAT_MSGL_Max;
            }
        }
        public static decimal LOADSTAT_MSGL_Min
        {
            get
            {
                return Constants.LOADSTAT_MSGL_Min;
            }
        }
        public static decimal LOADSTAT_MSGL_Default
        {
            get
            {
                return Constants.LOADSTAT_MSGL_Default;
            }
        }
        public static decimal LOADSTAT_MSGL_Increment
        {
            get
            {
                return Constants.LOADSTAT_MSGL_Increment;
            }
        }
        public static byte LOADSTAT_MSGL_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool LOADSTAT_MSGL_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint LOADSTAT_MSGL_ArrayCount
        {
            get
            {
                return 0u;
            }
        }
        public static string LOADSTAT_MSGL_Description
        {
            get
            {
                return "Message Length";
            }
        }
        public static uint LOADSTAT_MSGL_ParameterNumber
        {
            get
            {
                return Constants.LOADSTAT_MSGL_ParameterNumber;
            }
        }
        public static uint LOADSTAT_MSGL_MaxParameterSize
        {
            get
            {
                return Constants.LOADSTAT_MSGL_MaxParameterSize;
            }
        }
        public static uint LOADSTAT_MSGL_PropertyID
        {
            get
            {
                return Constants.LOADSTAT_MSGL_PropertyID;
            }
        }
        /// <summary>
        /// Maximum message length is 0x2000 = 8192, checked against the string's character count,
        /// not its encoded bytes.
        /// </summary>
        public static uint LOADSTAT_MSG_Max
        {
            get
            {
                return Constants.LOADSTAT_MSG_Max;
            }
        }
        public static uint LOADSTAT_MSG_Min
        {
            get
            {
                return Constants.LOADSTAT_MSG_Min;
            }
        }
        public static uint LOADSTAT_MSG_Default
        {
            get
            {
                return Constants.LOADSTAT_MSG_Default;
            }
        }
        public static uint LOADSTAT_MSG_Increment
        {
            get
            {
                return Constants.LOADSTAT_MSG_Increment;
            }
        }
        public static byte LOADSTAT_MSG_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool LOADSTAT_MSG_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint LOADSTAT_MSG_ArrayCount
        {
            get
            {
                return 0u;
            }
        }
        public static string LOADSTAT_MSG_Description
        {
            get
            {
                return "Message";
            }
        }
        public static uint LOADSTAT_MSG_ParameterNumber
        {
            get
            {
                return Constants.LOADSTAT_MSG_ParameterNumber;
            }
        }
        public static uint LOADSTAT_MSG_MaxParameterSize
        {
            get
            {
                return Constants.LOADSTAT_MSG_MaxParameterSize;
            }
        }
        public static uint LOADSTAT_MSG_PropertyID
        {
            get
            {
                return Constants.LOADSTAT_MSG_PropertyID;
            }
        }
        public static uint ID_Max
        {
            get
            {
                return Constants.ID_Max;
            }
        }
        public static uint ID_Min
        {
            get
            {
                return Constants.ID_Min;
            }
        }
        public static uint ID_Default
        {
            get
            {
                return Constants.ID_Default;
            }
        }
        public static uint ID_Increment
        {
            get
            {
                return Constants.ID_Increment;
            }
        }
        public static byte ID_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool ID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint ID_ArrayCount
        {
            get
            {
                return 0u;
            }
        }
        public static string ID_Description
        {
            get
            {
                return "";
            }
        }
        public static uint ID_ParameterNumber
        {
            get
            {
                return Constants.ID_ParameterNumber;
            }
        }
        public static uint ID_MaxParameterSize
        {
            get
            {
                return Constants.ID_MaxParameterSize;
            }
        }
        public static uint ID_PropertyID
        {
            get
            {
                return Constants.ID_PropertyID;
            }
        }
        #endregion // End of Accessors

        #region Methods

        // SetDefaultValues method
        public virtual void SetDefaultValues()
        {
            // Each default goes through its setter. All are within range, so every field is stored
            // and raises PropertyChanged.
            LOADSTAT_BXN = 0;
            LOADSTAT_FT = 0;
            LOADSTAT_MSGL = 0;
            LOADSTAT_MSG = "";
            ID = 0;
        }

        // SetValues method
        public void SetValues(CLOADSTAT loadstat)
        {
            LOADSTAT_BXN = loadstat.LOADSTAT_BXN;
            LOADSTAT_FT = loadstat.LOADSTAT_FT;
            LOADSTAT_MSGL = loadstat.LOADSTAT_MSGL;
            LOADSTAT_MSG = loadstat.LOADSTAT_MSG;
            ID = loadstat.ID;
        }

        // Equal method
        public override bool Equals(object other)
        {
            return other is CLOADSTAT
                && _LOADSTAT.LOADSTAT_BXN == ((CLOADSTAT)other)._LOADSTAT.LOADSTAT_BXN
                && _LOADSTAT.LOADSTAT_FT == ((CLOADSTAT)other)._LOADSTAT.LOADSTAT_FT
                && _LOADSTAT.LOADSTAT_MSGL == ((CLOADSTAT)other)._LOADSTAT.LOADSTAT_MSGL
                && _LOADSTAT.LOADSTAT_MSG == ((CLOADSTAT)other)._LOADSTAT.LOADSTAT_MSG
                && _LOADSTAT.ID == ((CLOADSTAT)other)._LOADSTAT.ID;
        }

        // GetHashCode method
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // IsValid method
        public virtual bool IsValid()
        {
            return IsValidLOADSTAT_BXN(_LOADSTAT.LOADSTAT_BXN) || IsValidLOADSTAT_FT(_LOADSTAT.LOADSTAT_FT) || IsValidLOADSTAT_MSGL(_LOADSTAT.LOADSTAT_MSGL) || IsValidLOADSTAT_MSG(_LOADSTAT.LOADSTAT_MSG) || IsValidID(_LOADSTAT.ID);
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool rt = true;
            // 0x0091 is the payload type SetPayloadData requires, so the two must stay equal.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.LOADSTAT, 2);

            try
            {
                C1Packet.SPayload stringPayload_LOADSTAT_MSG = C1Packet.CreateStringPayload(_LOADSTAT.LOADSTAT_MSG, 0);

                uint i = 0;
                // Layout is three 4-byte floats (12 bytes), then the serialized message payload,
                // then a 4-byte ID. If the message payload's header length is 20, the buffer is 12
                // + 20 + 4 = 36 bytes.
                uint packetLength = (12u + stringPayload_LOADSTAT_MSG.Header.PayloadLength + 4u);
                payload.Payload = new byte[packetLength];
                // BitConverter writes in the machine's byte order. The reader also uses
                // BitConverter, so both sides must share that order.
                BitConverter.GetBytes((float)_LOADSTAT.LOADSTAT_BXN).CopyTo(payload.Payload, i);
                i += 4u;
                BitConverter.GetBytes((float)_LOADSTAT.LOADSTAT_FT).CopyTo(payload.Payload, i);
                i += 4u;
                BitConverter.GetBytes((float)_LOADSTAT.LOADSTAT_MSGL).CopyTo(payload.Payload, i);
                i += 4u;
                C1Packet.PayloadToByteArray(stringPayload_LOADSTAT_MSG).CopyTo(payload.Payload, i);
                i += stringPayload_LOADSTAT_MSG.Header.PayloadLength;
                BitConverter.GetBytes(_LOADSTAT.ID).CopyTo(payload.Payload, i);
                i += 4u;
                // Called last so the length covers every byte written above.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // On an exception the result is false, and payload keeps its type header and any
                // bytes written so far.
                rt = false;
            }

            return rt;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool rt = true;

            // Make sure it's the correct command
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.LOADSTAT)
            {
                try
                {
                    uint i = 0;
                    // Reads back in exactly the order GetPayloadData writes. Values go through the
                    // setters, so out-of-range ones are dropped silently and the method still
                    // returns true.
                    LOADSTAT_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)i);
                    i += 4;
                    LOADSTAT_FT = (decimal)BitConverter.ToSingle(payload.Payload, (int)i);
                    i += 4;
                    LOADSTAT_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)i);
                    i += 4;
                    // Advances i past the whole message payload, so the ID is read right after it.
                    C1Packet.SPayload LOADSTATSTRINGPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref i);
                    // Message bytes are decoded as UTF-8.
                    LOADSTAT_MSG = Encoding.UTF8.GetString(LOADSTATSTRINGPayload.Payload);

                    // When isCopy is true, the current ID is kept.
                    if (isCopy == false)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)i);
                    }
                    else
                    {
                        // Do not overwrite ID.
                    }

                    i += 4;
                }
                catch
                {
                    // Fields assigned before the exception stay changed. Nothing is rolled back.
                    rt = false;
                }
            }
            else
            {
                rt = false;
            }

            return rt;
        }

        public virtual void GetEPAConfigString(ref string configString)
        {
            // The prefix is "0,<ID>,", so with ID 1 the first line becomes "0,1,0,0,<box number>"
            // followed by CR LF.
            string configBeginning = string.Format("{0},{1},", Constants.LOADSTAT_BlockNumber, this.ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // Appends rather than replaces. There is one line per parameter 0 to 3 in sub-block 0,
            // and the ID gets no line of its own. Numbers are formatted with the current culture.
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.LOADSTAT_BlockNumber, Constants.LOADSTAT_BXN_ParameterNumber, LOADSTAT_BXN);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.LOADSTAT_BlockNumber, Constants.LOADSTAT_FT_ParameterNumber, LOADSTAT_FT);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.LOADSTAT_BlockNumber, Constants.LOADSTAT_MSGL_ParameterNumber, LOADSTAT_MSGL);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.LOADSTAT_BlockNumber, Constants.LOADSTAT_MSG_ParameterNumber, LOADSTAT_MSG);
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Replaces the string. With ID 1 it is "0,1", with no trailing comma or line break.
            configString = string.Format("{0},{1}", Constants.LOADSTAT_BlockNumber, this.ID);
        }

        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

            // Only sub-block 0 with parameter 0 to 3 sets macrostring, as "prefix,value". Any
            // other pair leaves it unchanged.
            switch (subBlockNumber)
            {
                case 0:

                    switch (parameterNumber)
                    {
                        case 0:
                            macrostring = string.Format("{0},{1}", prefix, LOADSTAT_BXN);
                            break;
                        case 1:
                            macrostring = string.Format("{0},{1}", prefix, LOADSTAT_FT);
                            break;
                        case 2:
                            macrostring = string.Format("{0},{1}", prefix, LOADSTAT_MSGL);
                            break;
                        case 3:
                            macrostring = string.Format("{0},{1}", prefix, LOADSTAT_MSG);
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }

        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Always 4 + 2 + 4 + 0 + 0 = 10, whatever the message length, since the message and ID
            // have a max size of 0.
            uint packetLength = (LOADSTAT_BXN_MaxParameterSize + LOADSTAT_FT_MaxParameterSize + LOADSTAT_MSGL_MaxParameterSize + LOADSTAT_MSG_MaxParameterSize + ID_MaxParameterSize);
            payloadLength = string.Format("{0}", packetLength);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Appends to the caller's string. The three numbers use widths 4, 2 and 4 taken from
            // their max sizes. The message follows raw with no length or terminator, so it must
            // stay last.
            payload += C1Packet.ConvertNumberToString((double)LOADSTAT_BXN, LOADSTAT_BXN_MaxParameterSize, LOADSTAT_BXN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)LOADSTAT_FT, LOADSTAT_FT_MaxParameterSize, LOADSTAT_FT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)LOADSTAT_MSGL, LOADSTAT_MSGL_MaxParameterSize, LOADSTAT_MSGL.ToString().Length);
            payload += LOADSTAT_MSG;
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            // Reads in the same order and widths as GetEPACommandPayload. index moves past each
            // number, and everything left over is the message.
            LOADSTAT_BXN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, LOADSTAT_BXN_MaxParameterSize));
            LOADSTAT_FT = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, LOADSTAT_FT_MaxParameterSize));
            LOADSTAT_MSGL = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, LOADSTAT_MSGL_MaxParameterSize));
            LOADSTAT_MSG = payload.Substring(index);
        }

        protected bool IsValidLOADSTAT_BXN(decimal loadstat_bxn)
        {
            bool rt = true;

            // The value times 1000 is rounded to a whole number, so the range check works in
            // thousandths and the remainder test requires a multiple of 0.01. For example, 12.34
            // gives 12340 and passes, while 12.345 gives 12345 and fails. The range is -999 to
            // 9999.
            if (Convert.ToInt64(loadstat_bxn * 1000m) < Convert.ToInt64(-999.0m * 1000m) || Convert.ToInt64(loadstat_bxn * 1000m) > Convert.ToInt64(9999.0m * 1000m))
            {
                rt = false;
            }
            else if (Convert.ToInt64(loadstat_bxn * 1000m) % Convert.ToInt64(10m) != 0 && loadstat_bxn != 9999.0m)
            {
                rt = false;
            }

            return rt;
        }

        protected bool IsValidLOADSTAT_FT(decimal loadstat_ft)
        {
            bool rt = true;

            // Same rule with a range of -9 to 99: 98.5 passes and 100 fails.
            if (Convert.ToInt64(loadstat_ft * 1000m) < Convert.ToInt64(-9.0m * 1000m) || Convert.ToInt64(loadstat_ft * 1000m) > Convert.ToInt64(99.0m * 1000m))
            {
                rt = false;
            }
            else if (Convert.ToInt64(loadstat_ft * 1000m) % Convert.ToInt64(10m) != 0 && loadstat_ft != 99.0m)
            {
                rt = false;
            }

            return rt;
        }

        protected bool IsValidLOADSTAT_MSGL(decimal loadstat_msgl)
        {
            bool rt = true;

            // Same rule and range as the box number.
            if (Convert.ToInt64(loadstat_msgl * 1000m) < Convert.ToInt64(-999.0m * 1000m) || Convert.ToInt64(loadstat_msgl * 1000m) > Convert.ToInt64(9999.0m * 1000m))
            {
                rt = false;
            }
            else if (Convert.ToInt64(loadstat_msgl * 1000m) % Convert.ToInt64(10m) != 0 && loadstat_msgl != 9999.0m)
            {
                rt = false;
            }

            return rt;
        }

        protected bool IsValidLOADSTAT_MSG(string loadstat_msg)
        {
            bool rt = true;

            // Null is rejected, as is more than 8192 characters. An empty message is allowed.
            if (loadstat_msg == null || loadstat_msg.Length < 0 || loadstat_msg.Length > 0x2000)
            {
                rt = false;
            }

            return rt;
        }

        protected bool IsValidID(uint id)
        {
            bool rt = true;

            if (id < 0 || id > 0xFFFFFF00)
            {
                rt = false;
            }
            else if ((id - 0) % 1 != 0 && id != 0xFFFFFF00)
            {
                rt = false;
            }

            return rt;
        }

        #endregion
        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion // End of Events
    }
}
