/*
 * Holds one record of three values (a float, a string message and a uint ID) and converts it to
 * and from a binary payload and comma-separated text strings. Writes go through the property
 * setters, which check each value against the static limits, keep the old value when the check
 * fails, and raise PropertyChanged only on success. SetDefaultValues, SetValues, SetPayloadData
 * and SetEPACommandPayload all write through these setters, so they get the same checks.
 * GetPayloadData and SetPayloadData share one byte layout: 4 bytes of float, a nested string
 * payload, then 4 bytes of ID.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;


namespace DorbeMex
{
    public class CMTCF : IMTCF, INotifyPropertyChanged
    {
        /// <summary>
        /// Stores the three values behind the public properties; the layout attribute fixes field
        /// order with no padding between fields whenever the struct is marshaled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Auto)] 
        private struct SMTCF
        {
            public float MTCF_MSGL;
        
	        public string MTCF_MSG;
        
	        public uint ID;
        }
        /// <summary>
        /// Single value-type instance holding the current values; Equals, GetPayloadData and the
        /// validators read it directly rather than through the getters.
        /// </summary>
        private SMTCF _MTCF;
        public CMTCF()
        {
            // SetDefaultValues is virtual, so this direct write keeps the message non-null even if
            // an override skips it; a default struct would hold null here.
            _MTCF.MTCF_MSG = string.Empty;
            SetDefaultValues();
        }
        public CMTCF(CMTCF mtcf)
            : this()
        {
            // Runs after this() has applied the defaults; values from mtcf go through the setters,
            // so one that fails validation leaves the default in place.
            SetValues(mtcf);
        }
        ~CMTCF()
        {

        }
        #region sParameter Field Properties

        #region MTCF_MSGL
        public float MTCF_MSGL
        {
            get
            {
                return _MTCF.MTCF_MSGL;
            }
            set
            {
                // A rejected value is dropped without an exception or event, so a caller can't
                // tell from the setter alone whether the write took effect.
                if(IsValidMTCF_MSGL(value))
                {
                    _MTCF.MTCF_MSGL = value;
                    OnPropertyChanged("MTCF_MSGL");
                }
            }
        }
        /// <summary>
        /// These static limits drive IsValidMTCF_MSGL: the value must lie in -999 to 9999 and sit
        /// on a 0.01 step, so 12.34 passes and 12.345 fails.
        /// </summary>
        public static float MTCF_MSGL_Max
        {
            get
            {
                return (float)9999f;
            }
        }
        public static float MTCF_MSGL_Min
        {
            get
            {
                return (float)-999f;
            }
        }
        public static float MTCF_MSGL_Default
        {
            get
            {
                return (float)0f;
            }
        }
        public static float MTCF_MSGL_Increment
        {
            get
            {
                return (float)0.01f;
            }
        }
        public static byte MTCF_MSGL_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool MTCF_MSGL_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint MTCF_MSGL_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string MTCF_MSGL_Description
        {
            get
            {
                return "Message Length";
            }
        }
        public static uint MTCF_MSGL_ParameterNumber
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// The three MaxParameterSize values are summed by GetEPAPayloadLength, giving 4 + 0 + 0 =
        /// 4.
        /// </summary>
        public static uint MTCF_MSGL_MaxParameterSize
        {
            get
            {
                return 4;
            }
        }
        public static uint MTCF_MSGL_PropertyID
        {
            get
            {
                return 0x87;
            }
        }
        #endregion MTCF_MSGL

        #region MTCF_MSG
        public string MTCF_MSG
        {
            get
            {
                return _MTCF.MTCF_MSG;
            }
            set
            {
                if(IsValidMTCF_MSG(value))
                {
                    _MTCF.MTCF_MSG = value;
                    OnPropertyChanged("MTCF_MSG");
                }
            }
        }
        /// <summary>
        /// Bounds the message's character count in IsValidMTCF_MSG, so 0 to 8192 characters are
        /// accepted and the empty string is valid.
        /// </summary>
        public static uint MTCF_MSG_Max
        {
            get
            {
                return 8192;
            }
        }
        public static uint MTCF_MSG_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint MTCF_MSG_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint MTCF_MSG_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte MTCF_MSG_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool MTCF_MSG_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint MTCF_MSG_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string MTCF_MSG_Description
        {
            get
            {
                return "Message";
            }
        }
        public static uint MTCF_MSG_ParameterNumber
        {
            get
            {
                return 1;
            }
        }
        public static uint MTCF_MSG_MaxParameterSize
        {
            get
            {
                return 0;
            }
        }
        public static uint MTCF_MSG_PropertyID
        {
            get
            {
                return 0x88;
            }
        }
        #endregion MTCF_MSG

        #region ID
        public uint ID
        {
            get
            {
                return _MTCF.ID;
            }
            set
            {
                if(IsValidID(value))
                {
                    _MTCF.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }
        /// <summary>
        /// Upper limit used by IsValidID; with ID_Min 0 and ID_Increment 1, every ID from 0 to
        /// 0xffffff00 inclusive passes.
        /// </summary>
        public static uint ID_Max
        {
            get
            {
                return 0xffffff00;
            }
        }
        public static uint ID_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint ID_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint ID_Increment
        {
            get
            {
                return 1;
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
                return 0;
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
                return 0;
            }
        }
        public static uint ID_MaxParameterSize
        {
            get
            {
                return 0;
            }
        }
        public static uint ID_PropertyID
        {
            get
            {
                return 0x101;
            }
        }
        #endregion ID

        #endregion sParameter Field Properties
        /// <summary>
        /// Each assignment goes through its setter, so with a handler attached each of the three
        /// raises PropertyChanged.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            MTCF_MSGL = (float)0f;
            MTCF_MSG = "";
            ID = 0;
        }
        /// <summary>
        /// Copies the three values through the setters, so PropertyChanged fires for each; a null
        /// mtcf throws on the first read.
        /// </summary>
        public void SetValues(CMTCF mtcf)
        {
            MTCF_MSGL = mtcf.MTCF_MSGL;
            MTCF_MSG = mtcf.MTCF_MSG;
            ID = mtcf.ID;
        }
        /// <summary>
        /// Two records are equal when all three stored values match; the message uses string value
        /// equality, and any non-CMTCF object, including null, gives false.
        /// </summary>
        public override bool Equals(object other)
        {
            bool eql = (other is CMTCF);
            if (eql)
            {
                eql &= (_MTCF.MTCF_MSGL == ((CMTCF)other)._MTCF.MTCF_MSGL);
                eql &= (_MTCF.MTCF_MSG == ((CMTCF)other)._MTCF.MTCF_MSG);
                eql &= (_MTCF.ID == ((CMTCF)other)._MTCF.ID);
            }
            return eql;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #region IsValid Helpers
        public virtual bool IsValid()
        {
            return IsValidMTCF_MSGL(_MTCF.MTCF_MSGL) || IsValidMTCF_MSG(_MTCF.MTCF_MSG) || IsValidID(_MTCF.ID);
        }
        #endregion IsValid Helpers
        #region GetPayloadData Helpers
        /// <summary>
        /// Serializes the record as the float, then the message wrapped in its own string payload,
        /// then the ID; any exception leaves payload partly built and returns false.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool eql = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MTCF, 1);

            try
            {
                // MTCF_MSG
                C1Packet.SPayload subp = C1Packet.CreateStringPayload(_MTCF.MTCF_MSG);
                uint payloadIndex = 0;

                // Example: if the string sub-payload's PayloadLength is 10, the buffer is 4 + 10 +
                // 4 = 18 bytes, and the index advances 0, 4, 14, 18.
                uint size = 4 +              // MTCF_MSGL
                            subp.Header.PayloadLength + // MTCF_MSG
                            4;               // ID
                payload.Payload = new byte[size];

                // BitConverter writes the float's four bytes in the machine's byte order;
                // SetPayloadData reads them back the same way.
                BitConverter.GetBytes(_MTCF.MTCF_MSGL).CopyTo(payload.Payload, payloadIndex);
                payloadIndex += 4;
                
                C1Packet.PayloadToByteArray(subp).CopyTo(payload.Payload, payloadIndex);
                payloadIndex += subp.Header.PayloadLength;

                // ID
                BitConverter.GetBytes(_MTCF.ID).CopyTo(payload.Payload, payloadIndex);
                payloadIndex += 4;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                eql = false;
            }
            return eql;
        }
        #endregion GetPayloadData Helpers

        #region SetPayloadData Helpers
        /// <summary>
        /// Fills the record from a payload in GetPayloadData's layout, reading the same offsets; a
        /// type mismatch or any exception returns false, but fields set before an exception stay
        /// changed.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool eql = true;
        
            if (payload.Header.PayloadType == (byte)Constants.EDataType.MTCF)
            {
                try
                {
                    uint payloadIndex = 0;
                    
                    // MTCF_MSGL
                    MTCF_MSGL = BitConverter.ToSingle(payload.Payload, (int)payloadIndex);
                    payloadIndex += 4;
                    
                    // MTCF_MSG
                    C1Packet.SPayload subp = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
                    MTCF_MSG = System.Text.Encoding.UTF8.GetString(subp.Payload);

                    // With isCopy true the ID is left as it was, so only the float and the message
                    // are taken from the payload.
                    if (!isCopy)
                    {
                        // ID
                        ID = BitConverter.ToUInt32(payload.Payload, (int)payloadIndex);
                    
                        payloadIndex += 4;
                    }
                    
                    
                }
                catch
                {
                    eql = false;
                }
            }
            else
            {
                eql = false;
            }
            return eql;
        }
        #endregion SetPayloadData Helpers
        #region GetEPAConfigString Helpers
        public virtual void GetEPAConfigString(ref string configString)
        {
            // The prefix is the block number and this record's ID, and each line written below
            // repeats the block number after it.
            string configBeginning = string.Format("{0},{1},", Constants.MTCF_BlockNumber, ID);
            GetEPAConfigString(configBeginning, ref configString);
        }
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // Appends one CRLF-ended line per parameter in the form prefix, block number,
            // parameter number, value; only the float and the message are written, not the ID.
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MTCF_BlockNumber, Constants.MTCF_MSGL_ParameterNumber, MTCF_MSGL);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MTCF_BlockNumber, Constants.MTCF_MSG_ParameterNumber, MTCF_MSG);
            
        }
        #endregion GetEPAConfigString Helpers
        #region GetEPAGroupConfigString Helpers
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Unlike GetEPAConfigString, this overwrites configString with just the block number
            // and ID, with no trailing comma or newline.
            configString = string.Format("{0},{1}",Constants.MTCF_BlockNumber, ID);
        }
        #endregion GetEPAGroupConfigString Helpers
        #region GetEPAMacroString Helpers
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            // Only sub-block 0 with parameter 0 or 1 writes macrostring; any other pair leaves the
            // caller's string unchanged.
            switch(subBlockNumber)
            {
                case 0:
                    switch (parameterNumber)
                    {
                    case 0:
                        macrostring = string.Format("{0},{1}", prefix, MTCF_MSGL);
                        break;
                    case 1:
                        macrostring = string.Format("{0},{1}", prefix, MTCF_MSG);
                        break;
                    }
                    break;
            }
        }
        #endregion GetEPAMacroString

        #region GetEPAPayloadLength Helpers
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // With the current static sizes this is 4 + 0 + 0, so payloadLength becomes "4".
            uint size = MTCF_MSGL_MaxParameterSize +
                        MTCF_MSG_MaxParameterSize +
                        ID_MaxParameterSize;
            payloadLength = String.Format("{0}", size);
        }
        #endregion GetEPAPayloadLength Helpers

        #region GetEPACommandPayload Helpers
        public virtual void GetEPACommandPayload(ref string payload)
        {
        
            // Appends the float as text through C1Packet.ConvertNumberToString, passing the 4-byte
            // size limit and the length of the float's default ToString text.
            payload += C1Packet.ConvertNumberToString(MTCF_MSGL, MTCF_MSGL_MaxParameterSize, MTCF_MSGL.ToString().Length);
            
            // The message follows with no separator or length, so SetEPACommandPayload takes
            // everything after the number as the message; the ID is not sent.
            payload += MTCF_MSG;
            
        }
        #endregion GetEPACommandPayload Helpers
        #region SetEPACommandPayload Helpers
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            // ConvertStringToNumber moves index past the number it reads, and the Substring below
            // starts there.
            MTCF_MSGL = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, MTCF_MSGL_MaxParameterSize)); 
            
            MTCF_MSG = payload.Substring(index);
            
        }
        #endregion SetEPACommandPayload Helpers
        #region sParameter Field Helpers
        protected bool IsValidMTCF_MSGL(float mtcf_msgl)
        {
            bool validMTCF_MSGL = true;

            // Compares in thousandths as whole numbers. Convert.ToInt64 rounds each scaled float,
            // so 12.34 becomes 12340, which lies in -999000..9999000 and is a multiple of the
            // 10-thousandth step. 12.345 becomes 12345, leaves remainder 5, and fails. The maximum
            // itself skips the step test.
            if (Convert.ToInt64(mtcf_msgl*1000) < Convert.ToInt64(MTCF_MSGL_Min*1000) || 
                Convert.ToInt64((mtcf_msgl*1000)) > Convert.ToInt64(MTCF_MSGL_Max*1000))
            {
                validMTCF_MSGL = false;
            }
            else if (Convert.ToInt64(mtcf_msgl*1000)%Convert.ToInt64(MTCF_MSGL_Increment*1000)!=0 && mtcf_msgl!=MTCF_MSGL_Max)
            {
                validMTCF_MSGL = false;
            }
            return validMTCF_MSGL;
        }
        protected bool IsValidMTCF_MSG(string mtcf_msg)
        {
            bool validMTCF_MSG = true;

            // Rejecting null here keeps the stored message non-null once the constructor has set
            // it.
            if (mtcf_msg == null || mtcf_msg.Length < MTCF_MSG_Min || mtcf_msg.Length > MTCF_MSG_Max)
            {
                validMTCF_MSG = false;
            }
            return validMTCF_MSG;
        }
        protected bool IsValidID(uint id)
        {
            bool validID = true;

            // With ID_Increment 1, the uint expression 1 - 1 is 0, so the mask is all ones and the
            // upper bound is ID_Max itself; the step test then always passes because any value mod
            // 1 is 0.
            if (id < ID_Min || id > (ID_Max & (0xffffffff - (1 - ID_Increment))))
            {
                validID = false;
            }
            else if ((id - ID_Min) % ID_Increment > 0 && id!=ID_Max)
            {
                validID = false;
            }
            return validID;
        }
        #endregion sParameter Field Helpers
        #region INotifyPropertyChanged Memebers

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The null check skips raising the event when no handler is attached; invoking the null
        /// delegate would throw NullReferenceException.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #endregion INotifyPropertyChanged Memebers
    }
}
