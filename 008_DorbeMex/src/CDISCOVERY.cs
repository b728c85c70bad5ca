/*
 * Holds one discovery record made of two floats (DISCOVERY_PA, DISCOVERY_MSGL), two strings
 * (DISCOVERY_ST, DISCOVERY_MSG) and a UInt32 ID, and converts it between properties, a binary
 * payload and a text command form. Every property setter runs its validator first and silently
 * keeps the old value when the check fails, so each load path (copy constructor, SetValues,
 * SetPayloadData, SetEPACommandPayload) inherits that filtering. GetPayloadData writes the binary
 * fields in a fixed order and SetPayloadData reads them back in that same order.
 * GetEPACommandPayload builds fixed-width text fields from the MaxParameterSize attributes, and
 * SetEPACommandPayload parses them with the same widths.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Text;
using System.Xml.Schema;
using System.ComponentModel;

namespace DorbeMex
{
    public class CDISCOVERY : IDISCOVERY,INotifyPropertyChanged
    {
        #region Structures and Enumerations
        /// <summary>
        /// All property state lives in this one struct value, _DISCOVERY. Equals and IsValid read
        /// its fields directly, bypassing the property getters.
        /// </summary>
        [StructLayout (LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SDISCOVERY
        {
            public Single DISCOVERY_PA;
            public String DISCOVERY_ST;
            public Single DISCOVERY_MSGL;
            public String DISCOVERY_MSG;
            public UInt32 ID;
        }
        #endregion

        #region Constructors and Destructors
        public CDISCOVERY()
        {
            // A new struct's strings start as null; these lines make them empty before
            // SetDefaultValues runs the validated setters.
            _DISCOVERY.DISCOVERY_ST = String.Empty;
            _DISCOVERY.DISCOVERY_MSG = String.Empty;
            SetDefaultValues();
        }
        /// <summary>
        /// Runs the default constructor first, then copies every field, ID included, through the
        /// setters, so each copied value is validated again.
        /// </summary>
        public CDISCOVERY(CDISCOVERY discovery)
            : this()
        {
            SetValues(discovery);
        }
        ~CDISCOVERY()
        {
        }
        #endregion

        #region Properties
        public Single DISCOVERY_PA
        {
            get { return _DISCOVERY.DISCOVERY_PA; }
            // An out-of-range value is ignored without an exception or event, and the previous
            // value stays. A value that passes raises PropertyChanged even when it equals the
            // current one.
            set { if (IsValidDISCOVERY_PA(value)) { _DISCOVERY.DISCOVERY_PA = value; OnPropertyChanged("DISCOVERY_PA"); } }
        }
        public String DISCOVERY_ST
        {
            get { return _DISCOVERY.DISCOVERY_ST; }
            set { if (IsValidDISCOVERY_ST(value)) { _DISCOVERY.DISCOVERY_ST = value; OnPropertyChanged("DISCOVERY_ST"); } }
        }
        public Single DISCOVERY_MSGL
        {
            get { return _DISCOVERY.DISCOVERY_MSGL; }
            set { if (IsValidDISCOVERY_MSGL(value)) { _DISCOVERY.DISCOVERY_MSGL = value; OnPropertyChanged("DISCOVERY_MSGL"); } }
        }
        public String DISCOVERY_MSG
        {
            get { return _DISCOVERY.DISCOVERY_MSG; }
            set { if (IsValidDISCOVERY_MSG(value)) { _DISCOVERY.DISCOVERY_MSG = value; OnPropertyChanged("DISCOVERY_MSG"); } }
        }
        public UInt32 ID
        {
            get { return _DISCOVERY.ID; }
            set { if (IsValidID(value)) { _DISCOVERY.ID = value; OnPropertyChanged("ID"); } }
        }
        #endregion

        #region Attributes
        /// <summary>
        /// Static metadata for each value: range, step, description, parameter number, text field
        /// width (MaxParameterSize) and property ID. The validators repeat these limits as
        /// literals, so changing a Max or Min here does not change what the setters accept.
        /// </summary>
        public static Single DISCOVERY_PA_Max
        {
            get { return 999999.0F; }
        }
        public static Single DISCOVERY_PA_Min
        {
            get { return -99999.0F; }
        }
        public static Single DISCOVERY_PA_Default
        {
            get { return 0.0F; }
        }
        public static Single DISCOVERY_PA_Increment
        {
            get { return 0.01F; }
        }
        public static Byte DISCOVERY_PA_Precision
        {
            get { return 1; }
        }
        public static Boolean DISCOVERY_PA_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 DISCOVERY_PA_ArrayCount
        {
            get { return 0; }
        }
        public static String DISCOVERY_PA_Description
        {
            get { return "TCP Port Address"; }
        }
        public static UInt32 DISCOVERY_PA_ParameterNumber
        {
            get { return 0; }
        }
        public static UInt32 DISCOVERY_PA_MaxParameterSize
        {
            // Used as the width of the port field in GetEPACommandPayload and
            // SetEPACommandPayload, and summed in GetEPAPayloadLength.
            get { return 6; }
        }
        public static UInt32 DISCOVERY_PA_PropertyID
        {
            get { return 170; }
        }

        public static UInt32 DISCOVERY_ST_Max
        {
            get { return 8192; }
        }
        public static UInt32 DISCOVERY_ST_Min
        {
            get { return 0; }
        }
        public static UInt32 DISCOVERY_ST_Default
        {
            get { return 0; }
        }
        public static UInt32 DISCOVERY_ST_Increment
        {
            get { return 1; }
        }
        public static Byte DISCOVERY_ST_Precision
        {
            get { return 1; }
        }
        public static Boolean DISCOVERY_ST_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 DISCOVERY_ST_ArrayCount
        {
            get { return 0; }
        }
        public static String DISCOVERY_ST_Description
        {
            get { return "Status"; }
        }
        public static UInt32 DISCOVERY_ST_ParameterNumber
        {
            get { return 1; }
        }
        public static UInt32 DISCOVERY_ST_MaxParameterSize
        {
            // Width of the status text field. SetEPACommandPayload hard-codes the same 32, so the
            // two must change together.
            get { return 32; }
        }
        public static UInt32 DISCOVERY_ST_PropertyID
        {
            get { return 171; }
        }

        public static Single DISCOVERY_MSGL_Max
        {
            get { return 9999.0F; }
        }
        public static Single DISCOVERY_MSGL_Min
        {
            get { return -999.0F; }
        }
        public static Single DISCOVERY_MSGL_Default
        {
            get { return 0.0F; }
        }
        public static Single DISCOVERY_MSGL_Increment
        {
            get { return 0.01F; }
        }
        public static Byte DISCOVERY_MSGL_Precision
        {
            get { return 1; }
        }
        public static Boolean DISCOVERY_MSGL_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 DISCOVERY_MSGL_ArrayCount
        {
            get { return 0; }
        }
        public static String DISCOVERY_MSGL_Description
        {
            get { return "Message Length"; }
        }
        public static UInt32 DISCOVERY_MSGL_ParameterNumber
        {
            get { return 2; }
        }
        public static UInt32 DISCOVERY_MSGL_MaxParameterSize
        {
            get { return 4; }
        }
        public static UInt32 DISCOVERY_MSGL_PropertyID
        {
            get { return 172; }
        }

        public static UInt32 DISCOVERY_MSG_Max
        {
            get { return 8192; }
        }
        public static UInt32 DISCOVERY_MSG_Min
        {
            get { return 0; }
        }
        public static UInt32 DISCOVERY_MSG_Default
        {
            get { return 0; }
        }
        public static UInt32 DISCOVERY_MSG_Increment
        {
            get { return 1; }
        }
        public static Byte DISCOVERY_MSG_Precision
        {
            get { return 1; }
        }
        public static Boolean DISCOVERY_MSG_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 DISCOVERY_MSG_ArrayCount
        {
            get { return 0; }
        }
        public static String DISCOVERY_MSG_Description
        {
            get { return "Message"; }
        }
        public static UInt32 DISCOVERY_MSG_ParameterNumber
        {
            get { return 3; }
        }
        public static UInt32 DISCOVERY_MSG_MaxParameterSize
        {
            // Zero because the message is the trailing, variable-length text field. It therefore
            // adds nothing to the total in GetEPAPayloadLength.
            get { return 0; }
        }
        public static UInt32 DISCOVERY_MSG_PropertyID
        {
            get { return 173; }
        }

        public static UInt32 ID_Max
        {
            get { return 4294967040;}
        }
        public static UInt32 ID_Min
        {
            get { return 0;}
        }
        public static UInt32 ID_Default
        {
            get { return 0;}
        }
        public static UInt32 ID_Increment
        {
            get { return 1;}
        }
        public static Byte ID_Precision
        {
            get { return 1;}
        }
        public static Boolean ID_ReadOnly
        {
            get { return false;}
        }
        public static UInt32 ID_ArrayCount
        {
            get { return 0;}
        }
        public static String ID_Description
        {
            get { return "";}
        }
        public static UInt32 ID_ParameterNumber
        {
            get { return 0;}
        }
        public static UInt32 ID_MaxParameterSize
        {
            get { return 0;}
        }
        public static UInt32 ID_PropertyID
        {
            get { return 257;}
        }

        #endregion

        #region Operations
        /// <summary>
        /// Goes through the setters, so each default must pass its own validator. All of them do: 0
        /// sits in both float ranges and is a multiple of the step, and the empty strings have an
        /// accepted length.
        /// </summary>
        public virtual void SetDefaultValues()
        {

            DISCOVERY_PA = 0.0F;
            DISCOVERY_ST = "";
            DISCOVERY_MSGL = 0.0F;
            DISCOVERY_MSG = "";
            ID = 0;
        }
        public void SetValues(CDISCOVERY discovery)
        {
            DISCOVERY_PA = discovery.DISCOVERY_PA;
            DISCOVERY_ST = discovery.DISCOVERY_ST;
            DISCOVERY_MSGL = discovery.DISCOVERY_MSGL;
            DISCOVERY_MSG = discovery.DISCOVERY_MSG;
            ID = discovery.ID;
        }
        /// <summary>
        /// Compares raw field values. The floats are compared with == and the strings by value.
        /// </summary>
        public override bool Equals(object other)
        {
            return (other is CDISCOVERY &&
                    this._DISCOVERY.DISCOVERY_PA == ((CDISCOVERY)other)._DISCOVERY.DISCOVERY_PA &&
                    this._DISCOVERY.DISCOVERY_ST == ((CDISCOVERY)other)._DISCOVERY.DISCOVERY_ST &&
                    this._DISCOVERY.DISCOVERY_MSGL == ((CDISCOVERY)other)._DISCOVERY.DISCOVERY_MSGL &&
                    this._DISCOVERY.DISCOVERY_MSG == ((CDISCOVERY)other)._DISCOVERY.DISCOVERY_MSG &&
                    this._DISCOVERY.ID == ((CDISCOVERY)other)._DISCOVERY.ID);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public virtual bool IsValid()
        {
            return (IsValidDISCOVERY_PA(_DISCOVERY.DISCOVERY_PA) ||
                    IsValidDISCOVERY_ST(_DISCOVERY.DISCOVERY_ST) ||
                    IsValidDISCOVERY_MSGL(_DISCOVERY.DISCOVERY_MSGL) ||
                    IsValidDISCOVERY_MSG(_DISCOVERY.DISCOVERY_MSG) ||
                    IsValidID(_DISCOVERY.ID));
        }
        /// <summary>
        /// Binary layout: 4-byte DISCOVERY_PA, nested string payload for DISCOVERY_ST, 4-byte
        /// DISCOVERY_MSGL, nested string payload for DISCOVERY_MSG, then 4-byte ID, using
        /// BitConverter's machine byte order. Any exception during encoding returns false and
        /// leaves the payload as set up by InitPayload, possibly with a partly filled buffer.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.DISCOVERY, 1);
            try
            {
                C1Packet.SPayload sString1 = C1Packet.CreateStringPayload(_DISCOVERY.DISCOVERY_ST);
                C1Packet.SPayload sString2 = C1Packet.CreateStringPayload(_DISCOVERY.DISCOVERY_MSG);
                UInt32 payloadOffset = 0;
                // The size is three 4-byte scalars plus the two nested payload lengths. For
                // example, if the nested lengths are 10 and 12, the buffer is 4+10+4+12+4 = 34
                // bytes. The offsets below advance by the same header lengths, so the five writes
                // fill it end to end.
                UInt32 payloadLength = 4+sString1.Header.PayloadLength+4+sString2.Header.PayloadLength+4; 
                payload.Payload = new byte[payloadLength];
                BitConverter.GetBytes(_DISCOVERY.DISCOVERY_PA).CopyTo(payload.Payload, payloadOffset);
                payloadOffset += 4;
                C1Packet.PayloadToByteArray(sString1).CopyTo(payload.Payload, payloadOffset);
                payloadOffset += sString1.Header.PayloadLength;
                BitConverter.GetBytes(_DISCOVERY.DISCOVERY_MSGL).CopyTo(payload.Payload, payloadOffset);
                payloadOffset += 4;
                C1Packet.PayloadToByteArray(sString2).CopyTo(payload.Payload, payloadOffset);
                payloadOffset += sString2.Header.PayloadLength;
                BitConverter.GetBytes(_DISCOVERY.ID).CopyTo(payload.Payload, payloadOffset);
                payloadOffset += 4;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                success = false;
            }
            return success;
        }
        /// <summary>
        /// A payload of any other type returns false without touching a field. Each decoded value
        /// goes through its setter, so an invalid one is dropped while decoding continues. An
        /// exception partway leaves the earlier fields already updated. With isCopy true the
        /// current ID is kept and the payload's ID is skipped.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool success = true;
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.DISCOVERY)
            {
                try
                {
                    UInt32 payloadOffset = 0;
                    DISCOVERY_PA = BitConverter.ToSingle(payload.Payload, (int)payloadOffset);
                    payloadOffset += 4;
                    // Reads the nested string payload at payloadOffset and advances the offset
                    // past it by reference, so the next float is read from the right place.
                    C1Packet.SPayload sString1 = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffset);
                    DISCOVERY_ST = Encoding.UTF8.GetString(sString1.Payload);
                    DISCOVERY_MSGL = BitConverter.ToSingle(payload.Payload, (int)payloadOffset);
                    payloadOffset += 4;
                    C1Packet.SPayload sString2 = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffset);
                    DISCOVERY_MSG = Encoding.UTF8.GetString(sString2.Payload);
                    if(!isCopy)
                         ID = BitConverter.ToUInt32(payload.Payload, (int)payloadOffset);
                    payloadOffset += 4;
                }
                catch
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
        public virtual void GetEPAConfigString(ref string configString)
        {
            // The prefix is the block number and this ID, each followed by a comma. It is put in
            // front of every line that the overload below emits.
            string configBeginning = String.Format("{0},{1},",Constants.DISCOVERY_BlockNumber,ID);
            GetEPAConfigString(configBeginning, ref configString);
        }
        /// <summary>
        /// Appends four CRLF-terminated lines of the form prefix, block number, parameter number,
        /// value: one each for DISCOVERY_PA, DISCOVERY_ST, DISCOVERY_MSGL and DISCOVERY_MSG. ID
        /// gets no line of its own and appears only through the prefix.
        /// </summary>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            configString = configString + String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.DISCOVERY_BlockNumber, Constants.DISCOVERY_PA_ParameterNumber, DISCOVERY_PA);
            configString = configString + String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.DISCOVERY_BlockNumber, Constants.DISCOVERY_ST_ParameterNumber, DISCOVERY_ST);
            configString = configString + String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.DISCOVERY_BlockNumber, Constants.DISCOVERY_MSGL_ParameterNumber, DISCOVERY_MSGL);
            configString = configString + String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.DISCOVERY_BlockNumber, Constants.DISCOVERY_MSG_ParameterNumber, DISCOVERY_MSG);

        }
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Replaces configString rather than appending to it, unlike the config string methods
            // above.
            configString = String.Format("{0},{1}", Constants.DISCOVERY_BlockNumber, ID);
        }
        /// <summary>
        /// Formats the prefix and one value for sub-block 0 and parameters 0 to 3. Any other
        /// combination returns with macrostring unchanged.
        /// </summary>
        public virtual void GetEPAMacroString(string prefix, uint  subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            if (subBlockNumber == 0)
            {
                switch (parameterNumber)
                {
                    case 0:
                        //SubBlock: 0
                        //Parameter: 0
                        //Description: DISCOVERY_PA
                        macrostring = String.Format("{0},{1}",prefix, DISCOVERY_PA);
                        return;
                    
                    case 1:
                        //SubBlock: 0
                        //Parameter: 1
                        //Description: DISCOVERY_ST
                        macrostring = String.Format("{0},{1}",prefix, DISCOVERY_ST);
                        return;
                    
                    case 2:
                        //SubBlock: 0
                        //Parameter: 2
                        //Description: DISCOVERY_MSGL
                        macrostring = String.Format("{0},{1}",prefix, DISCOVERY_MSGL);
                        return;
                    
                    case 3:
                        //SubBlock: 0
                        //Parameter: 3
                        //Description: DISCOVERY_MSG
                        macrostring = String.Format("{0},{1}",prefix, DISCOVERY_MSG);
                        return;
                    
                }
            }
        }
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Totals the field widths: 6 + 32 + 4 + 0 + 0 = 42. The variable-length message and
            // the ID are not counted.
            uint payloadLen = DISCOVERY_PA_MaxParameterSize +  DISCOVERY_ST_MaxParameterSize+DISCOVERY_MSGL_MaxParameterSize + DISCOVERY_MSG_MaxParameterSize +  ID_MaxParameterSize;
            payloadLength = String.Format("{0}", payloadLen);
        }
        /// <summary>
        /// The port takes a fixed 6-character field and the length a 4-character field. Status is
        /// padded or cut to its fixed 32-character field and the message is appended as it is. The
        /// result is appended to whatever payload already holds.
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            payload = payload + C1Packet.ConvertNumberToString(DISCOVERY_PA, DISCOVERY_PA_MaxParameterSize, DISCOVERY_PA.ToString().Length);
            // For example, "OK" becomes "OK" followed by 30 spaces, and a 40-character status
            // keeps only its first 32 characters.
            payload = payload + DISCOVERY_ST.PadRight((int)DISCOVERY_ST_MaxParameterSize).Substring(0, (int)DISCOVERY_ST_MaxParameterSize);
            payload = payload + C1Packet.ConvertNumberToString(DISCOVERY_MSGL, DISCOVERY_MSGL_MaxParameterSize, DISCOVERY_MSGL.ToString().Length);
            payload = payload + DISCOVERY_MSG;
        }
        /// <summary>
        /// Parses the GetEPACommandPayload layout in order, with index advanced by reference past
        /// each numeric field. The status keeps its padding spaces because the 32 characters are
        /// taken untrimmed. The message is everything left over, and ID is not touched. Substring
        /// throws if the text is shorter than the fixed fields.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            DISCOVERY_PA = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, DISCOVERY_PA_MaxParameterSize));
            DISCOVERY_ST = payload.Substring(index, 32);
            index = index+32;
            DISCOVERY_MSGL = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, DISCOVERY_MSGL_MaxParameterSize));
            DISCOVERY_MSG = payload.Substring(index);
        }
        #endregion

        #region Validation
        protected Boolean IsValidDISCOVERY_PA(Single discovery_pa)
        {
            Boolean valid = true;
            // Both sides are scaled by 1000 and rounded to Int64, so the comparison works on
            // integers. The step test then needs a multiple of 10, which is 0.01 scaled. For
            // example, 8080 gives 8080000, a multiple of 10, and is valid. 12.345 gives 12345,
            // remainder 5, so it is rejected and the setter keeps the old value.
            if (Convert.ToInt64(discovery_pa * 1000) < Convert.ToInt64(-99999.0f * 1000) ||
                Convert.ToInt64(discovery_pa * 1000) > Convert.ToInt64(999999.0f * 1000))
            {
                valid = false;
            }
            else
            {
                if (Convert.ToInt64(discovery_pa * 1000) % Convert.ToInt64(0.01f * 1000) != 0 &&
                    discovery_pa != 999999.0F)
                {
                    valid = false;
                }
            }
            return valid;
        }

        protected Boolean IsValidDISCOVERY_ST(String discovery_st)
        {
            Boolean valid = true;
            // Rejects null and anything over 8192 characters. An empty string is accepted.
            if (discovery_st == null || discovery_st.Length < 0 || discovery_st.Length > 8192)
            {
                valid = false;
            }
            return valid;
        }

        protected Boolean IsValidDISCOVERY_MSGL(Single discovery_msgl)
        {
            Boolean valid = true;
            // Same scaled-integer range and 0.01-step test as DISCOVERY_PA, over -999 to 9999.
            if (Convert.ToInt64(discovery_msgl * 1000) < Convert.ToInt64(-999.0f * 1000) ||
                Convert.ToInt64(discovery_msgl * 1000) > Convert.ToInt64(9999.0f * 1000))
            {
                valid = false;
            }
            else
            {
                if (Convert.ToInt64(discovery_msgl * 1000) % Convert.ToInt64(0.01f * 1000) != 0 &&
                    discovery_msgl != 9999.0F)
                {
                    valid = false;
                }
            }
            return valid;
        }

        protected Boolean IsValidDISCOVERY_MSG(String discovery_msg)
        {
            Boolean valid = true;
            if (discovery_msg == null || discovery_msg.Length < 0 || discovery_msg.Length > 8192)
            {
                valid = false;
            }
            return valid;
        }

        protected Boolean IsValidID(UInt32 id)
        {
            Boolean valid = true;
            if (id < 0 || id > 4294967040)
            {
                valid = false;
            }
            else
            {
                if ((id - 0)%1 != 0 && id != 4294967040)
                {
                    valid = false;
                }
            }
            return valid;
        }
        #endregion

        #region Member Variables

        private SDISCOVERY _DISCOVERY;
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised only by the property setters, after a value has passed validation.
        /// </summary>
        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        #endregion
    }
}
