namespace DorbeMex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Interface for authentication
    /// </summary>
    public interface IAUTHENTICATION : INotifyPropertyChanged
    {
        float AUTHENTICATION_MSGL { get; set; }

        string AUTHENTICATION_MSG { get; set; }

        uint ID { get; set; }

        void SetDefaultValues();

        bool IsValid();

        bool GetPayloadData(out C1Packet.SPayload payload);

        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

        void GetEPAConfigString(ref string configString);

        void GetEPAConfigString(string configBeginning, ref string configString);

        void GetEPAGroupConfigString(ref string configString);

        void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring);

        void GetEPAPayloadLength(ref string payloadLength);

        void GetEPACommandPayload(ref string payload);

        void SetEPACommandPayload(string payload);
    }

    /// <summary>
    /// Class for authentication
    /// </summary>
    public class CAUTHENTICATION : IAUTHENTICATION
    {
        /// <summary>
        /// Structure of payload parameters
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SAUTHENTICATION
        {
            /// <summary>
            /// Specifies the length of the message (characters) typed into the user
            /// interface (local or remote) by the user to request authentication.
            /// </summary>
            public float AUTHENTICATION_MSGL;

            /// <summary>
            /// Holds the message typed into the user interface (local or remote) by the user to request
            /// authentication.
            /// [Leave this message empty to request a Simple Password Level Authentication or to use the default
            /// Security Level of the device using its Simple Password].
            /// </summary>
            public string AUTHENTICATION_MSG;

            /// <summary>
            /// ID is the identifier for this Authentication event.
            /// It can be used to uniquely identify this Authentication event to allow correlation with response
            /// events received from the field device.
            /// </summary>
            public uint ID;
        };

        /// <summary>
        /// Variables
        /// </summary>
        private SAUTHENTICATION _AUTHENTICATION; 

        /// <summary>
        /// Constructor that initializes authentication to default values.
        /// </summary>
        public CAUTHENTICATION()
        {
            // Puts a non-null string in the field before any setter runs.
            _AUTHENTICATION.AUTHENTICATION_MSG = string.Empty;
            // Runs the validating setters for all three fields.
            SetDefaultValues();
        }

        /// <summary>
        /// Constructor that initializes authentication to the given values.
        /// </summary>
        /// <param name="authentication">Class containing authentication</param>
        public CAUTHENTICATION(CAUTHENTICATION authentication)
            : this()
        {
            // The defaults from this() are replaced field by field through the setters.
            SetValues(authentication);
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~CAUTHENTICATION()
        {
        }

        public float AUTHENTICATION_MSGL
        {
            set
            {
                // Values outside -999..9999 or with more than two decimals are ignored silently.
                if (IsValidAUTHENTICATION_MSGL(value))
                {
                    _AUTHENTICATION.AUTHENTICATION_MSGL = value;
                    OnPropertyChanged("AUTHENTICATION_MSGL");
                }
            }
            get
            {
                return _AUTHENTICATION.AUTHENTICATION_MSGL;
            }
        }

        public string AUTHENTICATION_MSG
        {
            set
            {
                // null, or text longer than 8192 characters, is ignored and the previous message
                // is kept. An empty string is accepted.
                if (IsValidAUTHENTICATION_MSG(value))
                {
                    _AUTHENTICATION.AUTHENTICATION_MSG = value;
                    OnPropertyChanged("AUTHENTICATION_MSG");
                }
            }
            get
            {
                return _AUTHENTICATION.AUTHENTICATION_MSG;
            }
        }

        public uint ID
        {
            set
            {
                // Values above ID_Max are ignored silently and raise no change event.
                if (IsValidID(value))
                {
                    _AUTHENTICATION.ID = value;
                    OnPropertyChanged("ID");
                }
            }
            get
            {
                return _AUTHENTICATION.ID;
            }
        }

        public static float AUTHENTICATION_MSGL_Max
        {
            get
            {
                // Must match IsValidAUTHENTICATION_MSGL, which works in thousandths: 9999 appears
                // there as 9999000 and -999 as -999000.
                return 9999f;
            }
        }

        public static float AUTHENTICATION_MSGL_Min
        {
            get
            {
                return -999f;
            }
        }

        public static float AUTHENTICATION_MSGL_Default
        {
            get
            {
                return 0f;
            }
        }

        /// <summary>
        /// Returns increment of AUTHENTICATION_MSGL.
        /// </summary>
        public static float AUTHENTICATION_MSGL_Increment
        {
            get
            {
                // The validator enforces this step by requiring the value times 1000 to be a
                // multiple of 10.
                return 0.01f;
            }
        }

        /// <summary>
        /// Returns precision of AUTHENTICATION_MSGL.
        /// </summary>
        public static byte AUTHENTICATION_MSGL_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Returns if AUTHENTICATION_MSGL is read only.
        /// </summary>
        public static bool AUTHENTICATION_MSGL_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the array count of AUTHENTICATION_MSGL.
        /// </summary>
        public static uint AUTHENTICATION_MSGL_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the description of AUTHENTICATION_MSGL.
        /// </summary>
        public static string AUTHENTICATION_MSGL_Description
        {
            get
            {
                return "Message Length";
            }
        }

        public static uint AUTHENTICATION_MSGL_ParameterNumber
        {
            get
            {
                // GetEPAConfigString and GetEPAMacroString use parameter number 0 for this field.
                return 0;
            }
        }

        public static uint AUTHENTICATION_MSGL_MaxParameterSize
        {
            get
            {
                // GetEPACommandPayload and SetEPACommandPayload both size the number field with
                // this value, so changing it changes the payload text at both ends.
                return 4;
            }
        }

        public static uint AUTHENTICATION_MSGL_PropertyID
        {
            get
            {
                return 174;
            }
        }

        /// <summary>
        /// Returns the range of AUTHENTICATION_MSG.
        /// </summary>
        public static uint AUTHENTICATION_MSG_Max
        {
            get
            {
                // Limit in characters, checked against string.Length.
                return 8192;
            }
        }

        public static uint AUTHENTICATION_MSG_Min
        {
            get
            {
                return 0;
            }
        }

        public static uint AUTHENTICATION_MSG_Default
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns increment of AUTHENTICATION_MSG.
        /// </summary>
        public static uint AUTHENTICATION_MSG_Increment
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Returns precision of AUTHENTICATION_MSG.
        /// </summary>
        public static byte AUTHENTICATION_MSG_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Returns if AUTHENTICATION_MSG is read only.
        /// </summary>
        public static bool AUTHENTICATION_MSG_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the array count of AUTHENTICATION_MSG.
        /// </summary>
        public static uint AUTHENTICATION_MSG_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the description of AUTHENTICATION_MSG.
        /// </summary>
        public static string AUTHENTICATION_MSG_Description
        {
            get
            {
                return "User Name [space] Password";
            }
        }

        public static uint AUTHENTICATION_MSG_ParameterNumber
        {
            get
            {
                // GetEPAConfigString and GetEPAMacroString use parameter number 1 for the message.
                return 1;
            }
        }

        public static uint AUTHENTICATION_MSG_MaxParameterSize
        {
            get
            {
                // Being 0, the message adds nothing to the length GetEPAPayloadLength reports.
                return 0;
            }
        }

        public static uint AUTHENTICATION_MSG_PropertyID
        {
            get
            {
                return 175;
            }
        }

        /// <summary>
        /// Returns the range of ID.
        /// </summary>
        public static uint ID_Max
        {
            get
            {
                return 4294967040;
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

        /// <summary>
        /// Returns increment of ID.
        /// </summary>
        public static uint ID_Increment
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Returns precision of ID.
        /// </summary>
        public static byte ID_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Returns if ID is read only.
        /// </summary>
        public static bool ID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the array count of ID.
        /// </summary>
        public static uint ID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the description of ID.
        /// </summary>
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
                // Same number as CADVCMDTU.ID_PropertyID.
                return 257;
            }
        }


        /// <summary>
        /// Set parameters defaults values.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            AUTHENTICATION_MSGL = 0;
            AUTHENTICATION_MSG = "";
            ID = 0;
        }

        /// <summary>
        /// Set parameters values from the given class.
        /// </summary>
        /// <param name="authentication">Class containing authentication</param>
        public void SetValues(CAUTHENTICATION authentication)
        {
            AUTHENTICATION_MSGL = authentication.AUTHENTICATION_MSGL;
            AUTHENTICATION_MSG = authentication.AUTHENTICATION_MSG;
            ID = authentication.ID;
        }

        /// <summary>
        /// Check equality of objects.
        /// </summary>
        /// <param name="other">Other object to check equality.</param>
        public override bool Equals(System.Object other)
        {
            bool isEqual = false;
            if (other is CAUTHENTICATION)
            {
                // The message is compared with ordinal string equality, and the length as an exact
                // float comparison.
                isEqual = (_AUTHENTICATION.AUTHENTICATION_MSGL == ((CAUTHENTICATION)other)._AUTHENTICATION.AUTHENTICATION_MSGL) && (_AUTHENTICATION.AUTHENTICATION_MSG == ((CAUTHENTICATION)other)._AUTHENTICATION.AUTHENTICATION_MSG) && (_AUTHENTICATION.ID == ((CAUTHENTICATION)other)._AUTHENTICATION.ID);
            }
            return isEqual;
        }

        /// <summary>
        /// Returns the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Check validity of values.
        /// </summary>
        public virtual bool IsValid()
        {
            bool isValid = true;

            if (!IsValidAUTHENTICATION_MSGL(_AUTHENTICATION.AUTHENTICATION_MSGL) && !IsValidAUTHENTICATION_MSG(_AUTHENTICATION.AUTHENTICATION_MSG) && !IsValidID(_AUTHENTICATION.ID))
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Get payload from authentication parameters.
        /// </summary>
        /// <param name="payload">Payload containing authentication parameters.</param>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool isSuccess = true;

            // SetPayloadData requires the payload type 151.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.AUTHENTICATION, 1);

            try
            {
                // The message travels as its own nested payload with its own header.
                C1Packet.SPayload tempAUTHENTICATION_MSG = C1Packet.CreateStringPayload(_AUTHENTICATION.AUTHENTICATION_MSG);

                uint offset = 0;

                // The layout is a 4-byte float, then the nested message payload, then a 4-byte ID.
                // For a nested length of N the body is 8 + N bytes.
                uint payloadLength = 4 + tempAUTHENTICATION_MSG.Header.PayloadLength + 4;

                payload.Payload = new byte[payloadLength];
                // Written in the machine's byte order and read back with BitConverter.ToSingle.
                BitConverter.GetBytes(_AUTHENTICATION.AUTHENTICATION_MSGL).CopyTo(payload.Payload, offset);
                offset += 4;
                C1Packet.PayloadToByteArray(tempAUTHENTICATION_MSG).CopyTo(payload.Payload, offset);
                // Advancing by the nested PayloadLength puts the ID right after the whole nested
                // payload, header included.
                offset += tempAUTHENTICATION_MSG.Header.PayloadLength;
                BitConverter.GetBytes(_AUTHENTICATION.ID).CopyTo(payload.Payload, offset);
                offset += 4;

                C1Packet.CalculatePayloadLength(ref payload);
            }

            catch
            {
                isSuccess = false;
            }
            return isSuccess;
        }

        /// <summary>
        /// Set authentication parameters from the given payload.
        /// </summary>
        /// <param name="payload">Payload containing authentication parameters.</param>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool isSuccess = true;

            // Any other type returns false without touching any field.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.AUTHENTICATION)
            {
                try
                {
                    uint offset = 0;
                    // Fields are read in the order GetPayloadData writes them. Each setter runs as
                    // soon as its value is read, so if a later read throws, earlier fields keep
                    // their new values and the method returns false.
                    AUTHENTICATION_MSGL = BitConverter.ToSingle(payload.Payload, (int)offset);
                    offset += 4;
                    // Moves offset past the nested payload so the ID is read from the bytes after
                    // it.
                    C1Packet.SPayload tempAUTHENTICATION_MSG = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    // The bytes are decoded as UTF-8; a result longer than 8192 characters is
                    // ignored by the setter.
                    AUTHENTICATION_MSG = Encoding.UTF8.GetString(tempAUTHENTICATION_MSG.Payload);
                    // With isCopy the local ID is kept and only the length and message are taken.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    }
                    offset += 4;
                }
                catch
                {
                    isSuccess = false;
                }
            }
            else
            {
                isSuccess = false;
            }
            return isSuccess;
        }

        /// <summary>
        /// Returns config string for database 
        /// </summary>
        public virtual void GetEPAConfigString(ref string configString)
        {
            string configBeginning = string.Format("{0},{1},", Constants.AUTHENTICATION_BlockNumber, ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // Appends to what configString already holds. With ID 7, length 0 and message "abc",
            // the lines are "0,7,0,0,0" and "0,7,0,1,abc", each ending in CRLF.
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.AUTHENTICATION_BlockNumber, Constants.AUTHENTICATION_MSGL_ParameterNumber, AUTHENTICATION_MSGL);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.AUTHENTICATION_BlockNumber, Constants.AUTHENTICATION_MSG_ParameterNumber, AUTHENTICATION_MSG);
        }

        /// <summary>
        /// Returns config string for database 
        /// </summary>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Overwrites configString; for example, ID 7 gives "0,7".
            configString = string.Format("{0},{1}", Constants.AUTHENTICATION_BlockNumber, ID);
        }

        /// <summary>
        /// Returns macro string 
        /// </summary>
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string parameter = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

            // Only sub-block 0 has parameters; any other sub-block or parameter number leaves
            // macrostring unchanged.
            if (subBlockNumber == 0)
            {
                switch (parameterNumber)
                {
                    case 0:
                        // For example, prefix "P" and length 12 give "P,12".
                        macrostring = string.Format("{0},{1}", prefix, AUTHENTICATION_MSGL);
                        break;

                    case 1:
                        macrostring = string.Format("{0},{1}", prefix, AUTHENTICATION_MSG);
                        break;

                }
            }
        }

        /// <summary>
        /// Returns payload length for database 
        /// </summary>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // 4 + 0 + 0, so this reports "4".
            uint fieldLength = AUTHENTICATION_MSGL_MaxParameterSize + AUTHENTICATION_MSG_MaxParameterSize + ID_MaxParameterSize;

            payloadLength = string.Format("{0}", fieldLength);
        }

        /// <summary>
        /// Returns payload string for database 
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // The number comes first, in a field sized by AUTHENTICATION_MSGL_MaxParameterSize,
            // and the message follows with no separator. This appends, so callers pass an empty
            // string to get a fresh result.
            payload += C1Packet.ConvertNumberToString(AUTHENTICATION_MSGL, AUTHENTICATION_MSGL_MaxParameterSize, AUTHENTICATION_MSGL.ToString().Length);

            payload += AUTHENTICATION_MSG;
        }

        /// <summary>
        /// Sets command from string 
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int offset = 0;
            // Reads the number with the same size GetEPACommandPayload wrote, leaving offset at
            // the first character of the message.
            AUTHENTICATION_MSGL = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref offset, AUTHENTICATION_MSGL_MaxParameterSize));
            // Everything after the number becomes the message. Substring throws if offset is past
            // the end of the string.
            AUTHENTICATION_MSG = payload.Substring(offset);
        }

        /// <summary>
        /// Check if given value is valid. 
        /// </summary>
        /// <param name="authentication_msgl">authentication_msgl to be checked.</param>
        protected bool IsValidAUTHENTICATION_MSGL(float authentication_msgl)
        {
            bool isValid = true;

            // Works in rounded thousandths instead of raw floats. For example, 12.34 becomes 12340
            // and passes, while -999.5 becomes -999500 and falls below -999000.
            if ((Convert.ToInt64(authentication_msgl * 1000f) < Convert.ToInt64(-999000f)) || (Convert.ToInt64(authentication_msgl * 1000f) > Convert.ToInt64(9999000f)))
            {
                isValid = false;
            }
            else
            {
                // Allows at most two decimals. For example, 1.25 gives 1250 and is accepted, while
                // 1.255 gives about 1255, which is not a multiple of 10.
                if ((Convert.ToInt64(authentication_msgl * 1000f) % Convert.ToInt64(10f) != 0) && (authentication_msgl != 9999))
                {
                    isValid = false;
                }
            }
            return isValid;
        }


        /// <summary>
        /// Check if given value is valid. 
        /// </summary>
        /// <param name="authentication_msg">authentication_msg to be checked.</param>
        protected bool IsValidAUTHENTICATION_MSG(string authentication_msg)
        {
            bool isValid = true;

            // null fails and empty text passes. Length counts UTF-16 code units, not encoded
            // bytes.
            if ((authentication_msg == null) || (authentication_msg.Length < 0) || (authentication_msg.Length > 8192))
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Check if given value is valid. 
        /// </summary>
        /// <param name="id">id to be checked.</param>
        protected bool IsValidID(uint id)
        {
            bool isValid = true;

            // Values above ID_Max fail; for example, uint.MaxValue does.
            if ((id < 0) || (id > 4294967040))
            {
                isValid = false;
            }
            else
            {
                if ((((id - 0) % 1) != 0) && (id != 4294967040))
                {
                    isValid = false;
                }
            }
            return isValid;
        }
        #region Interface Implementation - INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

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

    /// <summary>
    /// Interface for authenticationcmd
    /// </summary>
    public interface IAUTHENTICATIONCmd : INotifyPropertyChanged
    {
        CAUTHENTICATION AUTHENTICATION { get; set; }

        void SetDefaultValues();

        bool IsValid();

        C1Packet.SPacket GetPacketData();

        bool SetPacketData(C1Packet.SPacket packet);

        void GetEPACommandTypeString(ref string commandType);

        void GetEPACommandPayloadLength(ref string payloadLength);

        void GetEPACommandPayload(ref string payload);

        void SetEPACommandPayload(string payload);
    }

    public class CAUTHENTICATIONCmd : IAUTHENTICATIONCmd
    {
        /// <summary>
        /// Variables
        /// </summary>
        private CAUTHENTICATION _AUTHENTICATION = new CAUTHENTICATION();

        /// <summary>
        /// Constructor that initializes CAUTHENTICATIONCmd to default values.
        /// </summary>
        public CAUTHENTICATIONCmd()
        {
            // The inner defaults are applied, then the ID is set to 1.
            SetDefaultValues();
        }

        /// <summary>
        /// Constructor that initializes CAUTHENTICATIONCmd to the given values.
        /// </summary>
        /// <param name="authenticationcmd">Class containing CAUTHENTICATIONCmd.</param>
        public CAUTHENTICATIONCmd(CAUTHENTICATIONCmd authenticationcmd)
            : this()
        {
            // The copy holds the same CAUTHENTICATION instance as the source, so changes through
            // either command show in both.
            SetValues(authenticationcmd);
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~CAUTHENTICATIONCmd()
        {
        }

        /// <summary>
        /// Properties
        /// </summary>
        public CAUTHENTICATION AUTHENTICATION
        {
            set
            {
                // Stores the reference as given; no copy is made and null is not rejected.
                _AUTHENTICATION = value;
            }
            get
            {
                return _AUTHENTICATION;
            }
        }

        /// <summary>
        /// Set parameters defaults values.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            AUTHENTICATION.SetDefaultValues();
            // Overrides the 0 set just above, so the order of these two lines matters.
            AUTHENTICATION.ID = 1;
        }

        /// <summary>
        /// Set parameters values from the given class.
        /// </summary>
        /// <param name="authenticationcmd">Class containing CAUTHENTICATIONCmd</param>
        public void SetValues(CAUTHENTICATIONCmd authenticationcmd)
        {
            // Reference assignment, not a value copy.
            AUTHENTICATION = authenticationcmd.AUTHENTICATION;
        }

        /// <summary>
        /// Check equality of objects.
        /// </summary>
        /// <param name="other">Other object to check equality.</param>
        public override bool Equals(object other)
        {
            bool isEqual = false;
            if (other is CAUTHENTICATIONCmd)
            {
                isEqual = _AUTHENTICATION.Equals(((CAUTHENTICATIONCmd)other)._AUTHENTICATION);
            }
            return isEqual;
        }

        /// <summary>
        /// Returns the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Check validity of values.
        /// </summary>
        public virtual bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// Get packet of authenticationcmd parameters.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;

            // init values
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.AUTHENTICATIONCmd, 1);

            C1Packet.SPayload payload;

            // The inner payload, header included, becomes this packet's payload data.
            _AUTHENTICATION.GetPayloadData(out payload);

            uint offset = 0;

            uint payloadLength = payload.Header.PayloadLength;

            // Sized from the inner PayloadLength that CalculatePayloadLength set inside
            // GetPayloadData.
            packet.Payload.Payload = new byte[payloadLength];

            C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, offset);
            offset += payload.Header.PayloadLength;

            C1Packet.CalculatePacketLength(ref packet);

            return packet;
        }

        /// <summary>
        /// Set authentication parameters from the given packet.
        /// </summary>
        /// <param name="packet">Packet containing authenticationcmd parameters.</param>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool isSuccess = true;
            // Only the outer type is checked here; CAUTHENTICATION.SetPayloadData checks the inner
            // type 151.
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.AUTHENTICATIONCmd)
            {
                try
                {
                    uint offset = 0;

                    C1Packet.SPayload payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset);

                    // isCopy stays false, so the received ID replaces the local one.
                    isSuccess = AUTHENTICATION.SetPayloadData(payload);
                }
                catch
                {
                    isSuccess = false;
                }
            }
            else
            {
                isSuccess = false;
            }
            return isSuccess;
        }

        /// <summary>
        /// Return command type string.
        /// </summary>
        /// <returns>Command type string containing the command type number.</returns>
        public virtual void GetEPACommandTypeString(ref string commandType)
        {
            commandType = 16.ToString();
        }

        /// <summary>
        /// Return payload length string.
        /// </summary>
        /// <returns>Payload length string containing payload length.</returns>
        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            // Reports "4" for this command.
            _AUTHENTICATION.GetEPAPayloadLength(ref payloadLength);
        }

        /// <summary>
        /// Return payload string.
        /// </summary>
        /// <returns>Payload string containing payload.</returns>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Cleared first because the inner method appends.
            payload = string.Empty;

            _AUTHENTICATION.GetEPACommandPayload(ref payload);
        }

        /// <summary>
        /// Set authenticationcmd's parameters from given payload string.
        /// </summary>
        /// <param name="payload">Payload string containing authenticationcmd parameters.</param>
        public virtual void SetEPACommandPayload(string payload)
        {
            _AUTHENTICATION.SetEPACommandPayload(payload);
        }

        public bool AUTHENTICATIONEquals(CAUTHENTICATION other)
        {
            return _AUTHENTICATION.Equals(other);
        }

        #region Interface Implementation - INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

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
