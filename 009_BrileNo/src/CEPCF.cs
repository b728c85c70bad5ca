using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Text;

namespace BrileNo
{
    /// <summary>
    /// Holds one message, its length and an ID. Every change goes through range checks, and
    /// PropertyChanged is raised only when the value is accepted.
    /// </summary>
    public class CEPCF : IEPCF, INotifyPropertyChanged
    {
        #region TYPE_DEFINITIONS

        // A structure for an EPCF.
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SEPCF
        {
            public decimal EPCF_MSGL;     // Floating point.
            public string EPCF_MSG;      // Variable-length string.
            public uint ID;      // Unsigned integer.
        };

        #endregion

        #region PARAMETER_VARIABLES

        private SEPCF _EPCF = new SEPCF();

        #endregion

        #region CONSTRUCTORS

        public CEPCF()
        {
            // The struct default for a string is null, so this keeps the message non-null even if
            // an override of SetDefaultValues leaves it unset.
            _EPCF.EPCF_MSG = string.Empty;
            SetDefaultValues();
        }

        public CEPCF(CEPCF epcf)
            : this()
        {
            // Defaults are applied first and each field is then copied through the setters, so any
            // value the setters reject keeps its default.
            SetValues(epcf);
        }

        // Destructor.
        ~CEPCF()
        {
        }

        #endregion

        #region PROPERTIES

        public decimal EPCF_MSGL
        {
            get { return _EPCF.EPCF_MSGL; }
            set
            {
                // A rejected value is dropped silently: the field keeps its old value and no
                // notice is raised.
                if (IsValidEPCF_MSGL(value))
                {
                    _EPCF.EPCF_MSGL = value;
                    OnPropertyChanged("EPCF_MSGL");
                }
            }
        }

        public string EPCF_MSG
        {
            get { return _EPCF.EPCF_MSG; }
            set
            {
                // Null, or a message longer than 8192 characters, is ignored without error.
                if (IsValidEPCF_MSG(value))
                {
                    _EPCF.EPCF_MSG = value;
                    OnPropertyChanged("EPCF_MSG");
                }
            }
        }

        public uint ID
        {
            get { return _EPCF.ID; }
            set
            {
                if (IsValidID(value))
                {
                    _EPCF.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        /* Static members. */

        #region Property Constants
        
        public static decimal EPCF_MSGL_Max { get { return Constants.EPCF_MSGL_Max; } }
        public static decimal EPCF_MSGL_Min { get { return Constants.EPCF_MSGL_Min; } }
        public static decimal EPCF_MSGL_Default { get { return Constants.EPCF_MSGL_Default; } }
        public static decimal EPCF_MSGL_Increment { get { return Constants.EPCF_MSGL_Increment; } }
        public static Byte EPCF_MSGL_Precision { get { return 1; } }
        public static bool EPCF_MSGL_ReadOnly { get { return false; } }
        public static UInt32 EPCF_MSGL_ArrayCount { get { return 0; } }
        public static string EPCF_MSGL_Description { get { return "Message Length"; } }
        public static UInt32 EPCF_MSGL_ParameterNumber { get { return Constants.EPCF_MSGL_ParameterNumber; } }
        public static UInt32 EPCF_MSGL_MaxParameterSize { get { return Constants.EPCF_MSGL_MaxParameterSize; } }
        public static UInt32 EPCF_MSGL_PropertyID { get { return Constants.EPCF_MSGL_PropertyID; } }
        
        public static UInt32 EPCF_MSG_Max { get { return Constants.EPCF_MSG_Max; } }
        public static UInt32 EPCF_MSG_Min { get { return Constants.EPCF_MSG_Min; } }
        public static UInt32 EPCF_MSG_Default { get { return Constants.EPCF_MSG_Default; } }
        public static UInt32 EPCF_MSG_Increment { get { return Constants.EPCF_MSG_Increment; } }
        public static Byte EPCF_MSG_Precision { get { return 1; } }
        public static bool EPCF_MSG_ReadOnly { get { return false; } }
        public static UInt32 EPCF_MSG_ArrayCount { get { return 0; } }
        public static string EPCF_MSG_Description { get { return "Message"; } }
        public static UInt32 EPCF_MSG_ParameterNumber { get { return Constants.EPCF_MSG_ParameterNumber; } }
        public static UInt32 EPCF_MSG_MaxParameterSize { get { return Constants.EPCF_MSG_MaxParameterSize; } }
        public static UInt32 EPCF_MSG_PropertyID { get { return Constants.EPCF_MSG_PropertyID; } }
        
        public static UInt32 ID_Max { get { return Constants.ID_Max; } }
        public static UInt32 ID_Min { get { return Constants.ID_Min; } }
        public static UInt32 ID_Default { get { return Constants.ID_Default; } }
        public static UInt32 ID_Increment { get { return Constants.ID_Increment; } }
        public static Byte ID_Precision { get { return 1; } }
        public static bool ID_ReadOnly { get { return false; } }
        public static UInt32 ID_ArrayCount { get { return 0; } }
        public static string ID_Description { get { return ""; } }
        public static UInt32 ID_ParameterNumber { get { return Constants.ID_ParameterNumber; } }
        public static UInt32 ID_MaxParameterSize { get { return Constants.ID_MaxParameterSize; } }
        public static UInt32 ID_PropertyID { get { return Constants.ID_PropertyID; } }
        #endregion

        #endregion

        #region PUBLIC_METHODS

        public virtual void SetDefaultValues()
        {
            // Goes through the setters, so each default raises PropertyChanged.
            EPCF_MSGL = EPCF_MSGL_Default;
            EPCF_MSG = "";
            ID = ID_Default;
        }

        public void SetValues(CEPCF epcf)
        {
            this.EPCF_MSGL = epcf.EPCF_MSGL;
            this.EPCF_MSG = epcf.EPCF_MSG;
            this.ID = epcf.ID;
        }

        public override bool Equals(object other)
        {
            // Floats are compared exactly, with no tolerance.
            return ((other is CEPCF) &&
                    (this._EPCF.EPCF_MSGL == ((CEPCF)other)._EPCF.EPCF_MSGL) &&
                    (this._EPCF.EPCF_MSG == ((CEPCF)other)._EPCF.EPCF_MSG) &&
                    (this._EPCF.ID == ((CEPCF)other)._EPCF.ID));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return (IsValidEPCF_MSGL(this._EPCF.EPCF_MSGL) ||
                    IsValidEPCF_MSG(this._EPCF.EPCF_MSG) ||
                    IsValidID(this._EPCF.ID));
        }

        /// <summary>
        /// Layout in order: 4-byte decimal EPCF_MSGL, then the message as a nested string payload
        /// with its header, then 4-byte uint ID. The payload type is 19, and BitConverter writes in
        /// machine byte order.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;

            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.EPCF, 2);

            try
            {
                C1Packet.SPayload EPCF_MSGPayload = C1Packet.CreateStringPayload(_EPCF.EPCF_MSG); UInt32 index = 0;
                // Sized from the nested header's PayloadLength, which must equal the length
                // PayloadToByteArray returns, or CopyTo throws and false is returned.
                UInt32 payloadLength = sizeof(decimal) + EPCF_MSGPayload.Header.PayloadLength + sizeof(UInt32);

                payload.Payload = new Byte[payloadLength];

                BitConverter.GetBytes((float)_EPCF.EPCF_MSGL).CopyTo(payload.Payload, index);
                index += sizeof(decimal);

                C1Packet.PayloadToByteArray(EPCF_MSGPayload).CopyTo(payload.Payload, index);
                index += EPCF_MSGPayload.Header.PayloadLength;

                BitConverter.GetBytes(_EPCF.ID).CopyTo(payload.Payload, index);
                index += sizeof(UInt32);

                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // The payload may be partly filled when false is returned.
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Reads fields in the order GetPayloadData writes them. Values pass through the setters,
        /// so an out-of-range value is ignored while the call still returns true. A throw partway
        /// through leaves earlier fields already updated.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool success = true;

            if (payload.Header.PayloadType == (ushort)Constants.EDataType.EPCF)
            {
                try
                {
                    UInt32 index = 0;

                    EPCF_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                    index += sizeof(decimal);

                    // The message bytes are decoded as UTF-8.
                    C1Packet.SPayload EPCF_MSGPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index); EPCF_MSG = Encoding.UTF8.GetString(EPCF_MSGPayload.Payload);

                    // With isCopy the current ID is kept, but index still skips the 4 ID bytes.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    }
                    index += sizeof(UInt32);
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
            string configBeginning = string.Format("{0},{1},", Constants.EPCF_BlockNumber, ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

        /// <summary>
        /// Appends one CRLF line per parameter: prefix, sub-block 0, parameter number, value. With
        /// ID 5 and EPCF_MSGL 12.5 the first line is "0,5,0,0,12.5". EPCF_MSGL is formatted with
        /// the current culture's number format.
        /// </summary>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.EPCF_BlockNumber, Constants.EPCF_MSGL_ParameterNumber, EPCF_MSGL);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.EPCF_BlockNumber, Constants.EPCF_MSG_ParameterNumber, EPCF_MSG);
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Overwrites configString rather than appending to it.
            configString = string.Format("{0},{1}", Constants.EPCF_BlockNumber, ID);
        }

        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            string message = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

            // Only sub-block 0 with parameter 0 or 1 sets macrostring; any other pair leaves it
            // unchanged.
            if (subBlockNumber == 0)
            {
                switch (parameterNumber)
                {
                    case 0: macrostring = string.Format("{0},{1}", prefix, EPCF_MSGL); break;
                    case 1: macrostring = string.Format("{0},{1}", prefix, EPCF_MSG); break;
                }
            }
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // 4 + 0 + 0 gives "4". The message adds nothing to this figure.
            UInt32 length = EPCF_MSGL_MaxParameterSize + EPCF_MSG_MaxParameterSize + ID_MaxParameterSize;
            payloadLength = string.Format("{0}", length);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // A fixed-width number field of EPCF_MSGL_MaxParameterSize, then the raw message; ID
            // is not included. SetEPACommandPayload reads them back in the same order.
            payload += C1Packet.ConvertNumberToString((double)EPCF_MSGL, EPCF_MSGL_MaxParameterSize, EPCF_MSGL.ToString().Length);
            payload += EPCF_MSG;
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            Int32 index = 0;
            // ConvertStringToNumber advances index past the number field, and the rest of the
            // string is taken as the message.
            EPCF_MSGL = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, EPCF_MSGL_MaxParameterSize));
            EPCF_MSG = (payload.Substring(index));
        }
        #endregion

        #region PROTECTED_METHODS

        protected bool IsValidEPCF_MSGL(decimal epcf_msgl)
        {
            bool valid = true;

            // Scaling by 1000 checks range and step on integers. The step becomes 0.01 * 1000 =
            // 10, so 12.34 (12340) passes and 12.345 (12345, remainder 5) fails. Convert.ToInt64
            // rounds, which absorbs small decimal error. NaN or infinity makes it throw
            // OverflowException.
            if ((Convert.ToInt64(epcf_msgl * 1000.0m) < Convert.ToInt64(-999.0 * 1000.0)) ||
                (Convert.ToInt64(epcf_msgl * 1000.0m) > Convert.ToInt64(9999.0 * 1000.0)))
            {
                valid = false;
            }
            else if (( 0 != Convert.ToInt64(epcf_msgl * 1000.0m) % Convert.ToInt64(EPCF_MSGL_Increment * 1000.0m)) && ((epcf_msgl != 9999.0m)))
            {
                valid = false;
            }

            return valid;
        }

        protected bool IsValidEPCF_MSG(string epcf_msg)
        {
            bool valid = true;

            if ((epcf_msg == null) ||
                ((epcf_msg.Length < (int)EPCF_MSG_Min)) ||
                (epcf_msg.Length > (int)EPCF_MSG_Max))
            {
                valid = false;
            }

            return valid;
        }

        protected bool IsValidID(uint id)
        {
            bool valid = true;

            // With the current constants, only values above ID_Max are rejected.
            if ((id < ID_Min) ||
                (id > ID_Max))
            {
                valid = false;
            }
            else if ((0 != (id - ID_Min) % ID_Increment) && (id != ID_Max))
            {
                valid = false;
            }

            return valid;
        }

        #endregion

        #region PROPERTY_CHANGED_EVENT

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The event is null when there are no subscribers.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
