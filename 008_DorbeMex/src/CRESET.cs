/*
 * Holds one reset record made of a box number, a message length, a message string and an ID. It
 * converts that record to and from three forms: a binary payload, an EPA command string and EPA
 * config and macro lines. Every property setter runs a range or step check first. A value that
 * fails the check is dropped silently and raises no change event. Because loading from a payload
 * or an EPA string also goes through these setters, invalid incoming values leave the earlier
 * values in place. Static properties give each field's limits, step, parameter number and maximum
 * EPA size, and the validators and serializers read these.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace DorbeMex
{
    public class CRESET : IRESET, INotifyPropertyChanged
    {
        #region Structures

        /// <summary>
        /// The fields are packed with no padding, in the same order the payload writes them (box
        /// number, message length, message, ID). The binary layout, however, is built by hand in
        /// GetPayloadData and SetPayloadData.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        struct SRESET
        {
            public float RESET_BXN;
            public float RESET_MSGL;
            public string RESET_MSG;
            public uint ID;
        }

        #endregion

        #region Member Variables

        private CRESET.SRESET _RESET;

        #endregion

        #region Constructor/Destructor

        public CRESET()
            : base()
        {
            // The message starts as an empty string rather than the struct default of null, so it
            // is never null even before SetDefaultValues runs.
            _RESET.RESET_MSG = string.Empty;

            SetDefaultValues();
        }

        public CRESET(CRESET reset)
            : this()
        {
            this.SetValues(reset);
        }

        ~CRESET() { }

        #endregion

        #region Properties

        public float RESET_BXN
        {
            get { return _RESET.RESET_BXN; }
            set
            {
                // A value outside the range or off the step is ignored: the field keeps its old
                // value and no PropertyChanged event is raised.
                if (IsValidRESET_BXN(value))
                {
                    _RESET.RESET_BXN = value;
                    OnPropertyChanged("RESET_BXN");
                }
            }
        }

        public float RESET_MSGL
        {
            get { return _RESET.RESET_MSGL; }
            set
            {
                if (IsValidRESET_MSGL(value))
                {
                    _RESET.RESET_MSGL = value;
                    OnPropertyChanged("RESET_MSGL");
                }
            }
        }

        public string RESET_MSG
        {
            get { return _RESET.RESET_MSG; }
            set
            {
                // A null message or one longer than RESET_MSG_Max characters is ignored here.
                if (IsValidRESET_MSG(value))
                {
                    _RESET.RESET_MSG = value;
                    OnPropertyChanged("RESET_MSG");
                }
            }
        }

        public uint ID
        {
            get { return _RESET.ID; }
            set
            {
                if (IsValidID(value))
                {
                    _RESET.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        public static float RESET_BXN_Max
        {
            get { return 9999.0f; }
        }

        public static float RESET_BXN_Min
        {
            get { return -999.0f; }
        }

        public static float RESET_BXN_Default
        {
            get { return 0.0f; }
        }

        /// <summary>
        /// The step used by IsValidRESET_BXN, which compares values after scaling by 1000, so 0.01
        /// becomes a step of 10.
        /// </summary>
        public static float RESET_BXN_Increment
        {
            get { return 0.01f; }
        }

        public static byte RESET_BXN_Precision
        {
            get { return 1; }
        }

        public static bool RESET_BXN_ReadOnly
        {
            get { return false; }
        }

        public static uint RESET_BXN_ArrayCount
        {
            get { return 0; }
        }

        public static string RESET_BXN_Description
        {
            get { return "Box Number"; }
        }

        public static uint RESET_BXN_ParameterNumber
        {
            get { return 0; }
        }

        public static uint RESET_BXN_MaxParameterSize
        {
            get { return 4; }
        }

        public static uint RESET_BXN_PropertyID
        {
            get { return 159; }
        }

        public static float RESET_MSGL_Max
        {
            get { return 9999.0f; }
        }

        public static float RESET_MSGL_Min
        {
            get { return -999.0f; }
        }

        public static float RESET_MSGL_Default
        {
            get { return 0.0f; }
        }

        public static float RESET_MSGL_Increment
        {
            get { return 0.01f; }
        }

        public static byte RESET_MSGL_Precision
        {
            get { return 1; }
        }

        public static bool RESET_MSGL_ReadOnly
        {
            get { return false; }
        }

        public static uint RESET_MSGL_ArrayCount
        {
            get { return 0; }
        }

        public static string RESET_MSGL_Description
        {
            get { return "Message Length"; }
        }

        public static uint RESET_MSGL_ParameterNumber
        {
            get { return 1; }
        }

        public static uint RESET_MSGL_MaxParameterSize
        {
            get { return 4; }
        }

        public static uint RESET_MSGL_PropertyID
        {
            get { return 160; }
        }

        /// <summary>
        /// For the message, Max and Min are limits on the string's length in characters, not on a
        /// numeric value.
        /// </summary>
        public static uint RESET_MSG_Max
        {
            get { return 8192; }
        }

        public static uint RESET_MSG_Min
        {
            get { return 0; }
        }

        public static uint RESET_MSG_Default
        {
            get { return 0; }
        }

        public static uint RESET_MSG_Increment
        {
            get { return 1; }
        }

        public static byte RESET_MSG_Precision
        {
            get { return 1; }
        }

        public static bool RESET_MSG_ReadOnly
        {
            get { return false; }
        }

        public static uint RESET_MSG_ArrayCount
        {
            get { return 0; }
        }

        public static string RESET_MSG_Description
        {
            get { return "Message"; }
        }

        public static uint RESET_MSG_ParameterNumber
        {
            get { return 2; }
        }

        /// <summary>
        /// A size of 0 means the message and the ID add nothing to the EPA payload length that
        /// GetEPAPayloadLength computes.
        /// </summary>
        public static uint RESET_MSG_MaxParameterSize
        {
            get { return 0; }
        }

        public static uint RESET_MSG_PropertyID
        {
            get { return 161; }
        }

        public static uint ID_Max
        {
            get { return 4294967040; }
        }

        public static uint ID_Min
        {
            get { return 0; }
        }

        public static uint ID_Default
        {
            get { return 0; }
        }

        public static uint ID_Increment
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

        public static uint ID_ArrayCount
        {
            get { return 0; }
        }

        public static string ID_Description
        {
            get { return ""; }
        }

        public static uint ID_ParameterNumber
        {
            get { return 0; }
        }

        public static uint ID_MaxParameterSize
        {
            get { return 0; }
        }

        public static uint ID_PropertyID
        {
            get { return 257; }
        }

        #endregion

        #region Methods

        public virtual void SetDefaultValues()
        {

            RESET_BXN = RESET_BXN_Default;
            RESET_MSGL = RESET_MSGL_Default;
            // The message is reset to an empty string directly, because RESET_MSG_Default is a
            // length and not a string.
            RESET_MSG = string.Empty;

            ID = ID_Default;

        }

        /// <summary>
        /// Each value goes through its setter, so a source value that fails this object's checks is
        /// skipped and the current value stays.
        /// </summary>
        public void SetValues(CRESET reset)
        {
            this.RESET_BXN = reset.RESET_BXN;
            this.RESET_MSGL = reset.RESET_MSGL;
            this.RESET_MSG = reset.RESET_MSG;

            this.ID = reset.ID;
        }

        public override bool Equals(object other)
        {
            bool isEqual = false;

            if (other is CRESET)
            {
                // Floats are compared with ==, so 0.0f and -0.0f count as equal.
                if ((_RESET.RESET_BXN == ((CRESET)other)._RESET.RESET_BXN)&&(_RESET.RESET_MSGL == ((CRESET)other)._RESET.RESET_MSGL)&&(_RESET.RESET_MSG == ((CRESET)other)._RESET.RESET_MSG)&&(_RESET.ID == ((CRESET)other)._RESET.ID))
                {

                    isEqual = true;
                }
            }

            return isEqual;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                // A zero float adds 0 to the hash, so 0.0f and -0.0f, which compare equal, also
                // hash the same.
                hash = hash * 31 + (_RESET.RESET_BXN == 0.0f ? 0 : _RESET.RESET_BXN.GetHashCode());
                hash = hash * 31 + (_RESET.RESET_MSGL == 0.0f ? 0 : _RESET.RESET_MSGL.GetHashCode());
                hash = hash * 31 + (_RESET.RESET_MSG == null ? 0 : _RESET.RESET_MSG.GetHashCode());
                hash = hash * 31 + _RESET.ID.GetHashCode();
                return hash;
            }
        }

        public virtual bool IsValid()
        {
            return IsValidRESET_BXN(_RESET.RESET_BXN)
                || IsValidRESET_MSGL(_RESET.RESET_MSGL)
                || IsValidRESET_MSG(_RESET.RESET_MSG)
                || IsValidID(_RESET.ID);
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool fieldSuccess = true;

            // The header is initialized before the try, so the out parameter is assigned even when
            // building the body fails.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.RESET, 1);

            try
            {

                // The message is wrapped in its own nested payload, which carries its own length
                // so that a reader can find where the ID starts.
                C1Packet.SPayload rESET_MSGPayload = C1Packet.CreateStringPayload(_RESET.RESET_MSG, 0);

                uint index = 0;
                // The layout is 4 bytes for the box number, 4 for the message length, the nested
                // message payload, then 4 for the ID. With a nested payload of length L, the
                // buffer is 12 + L bytes.
                uint size = sizeof(float) + sizeof(float) + rESET_MSGPayload.Header.PayloadLength + sizeof(uint);
                payload.Payload = new byte[size];

                // BitConverter writes in the machine's byte order, so reader and writer must share
                // that order.
                BitConverter.GetBytes(_RESET.RESET_BXN).CopyTo(payload.Payload, index);
                index = index + sizeof(float);
                BitConverter.GetBytes(_RESET.RESET_MSGL).CopyTo(payload.Payload, index);
                index = index + sizeof(float);
                C1Packet.PayloadToByteArray(rESET_MSGPayload).CopyTo(payload.Payload, index);
                index = index + rESET_MSGPayload.Header.PayloadLength;
                BitConverter.GetBytes(this.ID).CopyTo(payload.Payload, index);
                index = index + sizeof(uint);

                // The payload length is recomputed from the finished body.
                C1Packet.CalculatePayloadLength(ref payload);

            }
            catch
            {
                // Any exception while building the body is reported as false, and the payload is
                // left with whatever was written before the failure.
                fieldSuccess = false;
            }

            return fieldSuccess;
        }

        /// <summary>
        /// Reads fields in the same order GetPayloadData writes them. When isCopy is true, the ID
        /// is skipped and this object keeps its own ID.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool fieldSuccess = true;

            // A payload of any other data type is rejected with false, and no field changes.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.RESET)
            {
                try
                {
                    uint index = 0;

                    // Values pass through the property setters, so an out-of-range value is
                    // dropped and the old value stays.
                    this.RESET_BXN = BitConverter.ToSingle(payload.Payload, (int)index);
                    index = index + sizeof(float);
                    this.RESET_MSGL = BitConverter.ToSingle(payload.Payload, (int)index);
                    index = index + sizeof(float);

                    // ByteArrayToPayload moves index past the nested message payload, so index
                    // then points at the ID.
                    C1Packet.SPayload rESET_MSGPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);

                    // The nested payload's bytes are decoded as UTF-8 text.
                    this.RESET_MSG = Encoding.UTF8.GetString(rESET_MSGPayload.Payload);

                    if (!isCopy)
                    {
                        this.ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    }

                    // index moves past the ID even when the ID was not read, so the offset stays
                    // correct for what follows.
                    index = index + sizeof(uint);

                }
                catch
                {
                    // If an exception occurs partway through, the fields read before it keep their
                    // new values and false is returned.
                    fieldSuccess = false;
                }
            }
            else
            {
                fieldSuccess = false;
            }

            return fieldSuccess;
        }

        public virtual void GetEPAConfigString(ref string configString)
        {
            ushort blockNumber = 0;
            // Each line begins with block 0 and this record's ID, for example "0,5," when the ID
            // is 5.
            string configBeginning = string.Format("{0},{1},", blockNumber, this.ID);

            GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // Emits one CRLF-terminated line per parameter: the given beginning, the reset block
            // number, the parameter number, then the value. With ID 5 and box number 12.5, the
            // first line is "0,5,<block>,0,12.5". The ID gets no line of its own. Lines are
            // appended, so any existing text in configString is kept.
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.RESET_BlockNumber, RESET_BXN_ParameterNumber, RESET_BXN);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.RESET_BlockNumber, RESET_MSGL_ParameterNumber, RESET_MSGL);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.RESET_BlockNumber, RESET_MSG_ParameterNumber, RESET_MSG);
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            ushort blockNumber = 0;
            // Unlike GetEPAConfigString, this replaces configString with "0,<ID>" and adds no
            // trailing comma or line end.
            configString = string.Format("{0},{1}", blockNumber, this.ID);
        }

        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string subBlockIDString = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

            // Only sub-block 0 with parameter 0, 1 or 2 sets macrostring, to "prefix,value". Any
            // other combination leaves the caller's string unchanged.
            if (subBlockNumber == 0)
            {
                switch( parameterNumber )
                {
                    case 0:
                        macrostring = string.Format("{0},{1}", prefix, RESET_BXN);
                        break;

                    case 1:
                        macrostring = string.Format("{0},{1}", prefix, RESET_MSGL);
                        break;

                    case 2:
                        macrostring = string.Format("{0},{1}", prefix, RESET_MSG);
                        break;
                }
            }
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // The sum is 4 + 4 + 0 + 0 = 8, because the message and the ID contribute nothing to
            // this length.
            uint size = RESET_BXN_MaxParameterSize + RESET_MSGL_MaxParameterSize + RESET_MSG_MaxParameterSize + ID_MaxParameterSize;

            payloadLength = string.Format("{0}", size);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Each number is converted with its maximum parameter size (4) and the length of its
            // own text. The message comes last with no length marker, because SetEPACommandPayload
            // takes the remainder of the string as the message.
            payload += C1Packet.ConvertNumberToString(RESET_BXN, RESET_BXN_MaxParameterSize, RESET_BXN.ToString().Length);
            payload += C1Packet.ConvertNumberToString(RESET_MSGL, RESET_MSGL_MaxParameterSize, RESET_MSGL.ToString().Length);
            payload += RESET_MSG;
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            // The two numbers are read in the order they were written, and index advances past
            // each one. Whatever is left from index onward becomes the message. Values go through
            // the setters, so invalid ones are dropped.
            RESET_BXN = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, RESET_BXN_MaxParameterSize));
            RESET_MSGL = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, RESET_MSGL_MaxParameterSize));
            RESET_MSG = payload.Substring(index);
        }

        #endregion

        #region Validation
        protected bool IsValidRESET_BXN( float reset_bxn )
        {
            bool isValid = true;

            // Values are scaled by 1000 and rounded to whole numbers before comparing, so the
            // range is -999000 to 9999000 in those units.
            if((Convert.ToInt64(reset_bxn * 1000.0f) < Convert.ToInt64(RESET_BXN_Min * 1000.0f))||(Convert.ToInt64(reset_bxn * 1000.0f) > Convert.ToInt64(RESET_BXN_Max * 1000.0f)))
            {
                isValid = false;
            }
            else if ((Convert.ToInt64(reset_bxn * 1000.0f) % Convert.ToInt64(RESET_BXN_Increment * 1000.0f) != 0)&&(reset_bxn != RESET_BXN_Max))
            {
                isValid = false;
            }

            return isValid;
        }
        protected bool IsValidRESET_MSGL( float reset_msgl )
        {
            bool isValid = true;

            if((Convert.ToInt64(reset_msgl * 1000.0f) < Convert.ToInt64(RESET_MSGL_Min * 1000.0f))||(Convert.ToInt64(reset_msgl * 1000.0f) > Convert.ToInt64(RESET_MSGL_Max * 1000.0f)))
            {
                isValid = false;
            }
            else if ((Convert.ToInt64(reset_msgl * 1000.0f) % Convert.ToInt64(RESET_MSGL_Increment * 1000.0f) != 0)&&(reset_msgl != RESET_MSGL_Max))
            {
                isValid = false;
            }

            return isValid;
        }
        protected bool IsValidRESET_MSG( string reset_msg )
        {
            bool isValid = true;

            // The null check comes first, so the length is read only for a non-null string. An
            // empty string is valid.
            if ((reset_msg == null)||(reset_msg.Length < RESET_MSG_Min)||(reset_msg.Length > RESET_MSG_Max))
            {
                isValid = false;
            }

            return isValid;
        }
        protected bool IsValidID( uint id )
        {
            bool isValid = true;

            // Only IDs above ID_Max are rejected here, because a uint can never be below 0.
            if ((id < ID_Min) || (id > ID_Max))
            {
                isValid = false;
            }
            else if (((id - ID_Min) % ID_Increment != 0)&&(id != ID_Max))
            {
                isValid = false;
            }

            return isValid;
        }


        #endregion

        #region INotifyPropertyChanged Members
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
