using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{ 
    /// <summary>
    /// Holds one endpoint-parameter report and converts it to and from a binary payload, a
    /// fixed-width command string, config lines and macro strings. All field writes go through
    /// range-checked setters.
    /// </summary>
    public class CEPR : IEPR, INotifyPropertyChanged
    {
        #region Data
        /// <summary>
        /// The binary payload below is written field by field in GetPayloadData, so its byte order
        /// comes from that method rather than from this struct layout.
        /// </summary>
        [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Auto, Pack=1)]
        private struct SEPR
        {
            public decimal EPR_EPT;
            public decimal EPR_EPN;
            public decimal EPR_BN;
            public decimal EPR_PN;
            public decimal EPR_PV;
            public decimal EPR_MSGL;
            /// <summary>
            /// The message is the only variable-length field. The constructor sets it to empty
            /// before anything else runs.
            /// </summary>
            public string EPR_MSG;
            /// <summary>
            /// In the binary payload, ID comes after the message block, not after the floats.
            /// </summary>
            public uint ID;
        }

        private SEPR _EPR;
        #endregion

        #region Constructors
        public CEPR()
        {
            // The struct starts with a null string. Setting it here keeps the message non-null
            // even if an override of SetDefaultValues does not assign it.
            _EPR.EPR_MSG = string.Empty;
            SetDefaultValues();
        }

        public CEPR(CEPR epr)
            : this()
        {
            // The values pass through this object's setters, so the source's values are validated
            // again. Any value that fails keeps its default from this().
            SetValues(epr);
        }
        #endregion

        #region Destructor
        ~CEPR()
        {
        }
        #endregion

        #region Properties
        public decimal EPR_EPT
        {
            get { return _EPR.EPR_EPT; }
            // Every setter works this way: an invalid value is dropped silently, the old value
            // stays, and no PropertyChanged is raised.
            set { if (IsValidEPR_EPT(value)) { _EPR.EPR_EPT = value; OnPropertyChanged("EPR_EPT"); } }
        }
        
        public decimal EPR_EPN
        {
            get { return _EPR.EPR_EPN; }
            set { if (IsValidEPR_EPN(value)) { _EPR.EPR_EPN = value; OnPropertyChanged("EPR_EPN"); } }
        }
        
        public decimal EPR_BN
        {
            get { return _EPR.EPR_BN; }
            set { if (IsValidEPR_BN(value)) { _EPR.EPR_BN = value; OnPropertyChanged("EPR_BN"); } }
        }
        
        public decimal EPR_PN
        {
            get { return _EPR.EPR_PN; }
            set { if (IsValidEPR_PN(value)) { _EPR.EPR_PN = value; OnPropertyChanged("EPR_PN"); } }
        }
        
        public decimal EPR_PV
        {
            get { return _EPR.EPR_PV; }
            set { if (IsValidEPR_PV(value)) { _EPR.EPR_PV = value; OnPropertyChanged("EPR_PV"); } }
        }
        
        public decimal EPR_MSGL
        {
            get { return _EPR.EPR_MSGL; }
            set { if (IsValidEPR_MSGL(value)) { _EPR.EPR_MSGL = value; OnPropertyChanged("EPR_MSGL"); } }
        }
        
        public string EPR_MSG
        {
            get { return _EPR.EPR_MSG; }
            set { if (IsValidEPR_MSG(value)) { _EPR.EPR_MSG = value; OnPropertyChanged("EPR_MSG"); } }
        }
        
        public UInt32 ID
        {
            get { return _EPR.ID; }
            set { if (IsValidID(value)) { _EPR.ID = value; OnPropertyChanged("ID"); } }
        }
        
        #endregion

        #region Variable Attributes
        #region EPR_EPT
        /// <summary>
        /// The validators repeat each field's Min and Max as literals, so keep the two in step.
        /// MaxParameterSize is the field's fixed width in the command payload. ParameterNumber is
        /// its index in config and macro strings.
        /// </summary>
        public static decimal EPR_EPT_Max
        {
            get { return Constants.EPR_EPT_Max; }
        }
        public static decimal EPR_EPT_Min
        {
            get { return Constants.EPR_EPT_Min; }
        }
        public static decimal EPR_EPT_Default
        {
            get { return Constants.EPR_EPT_Default; }
        }
        public static decimal EPR_EPT_Increment
        {
            get { return Constants.EPR_EPT_Increment; }
        }
        public static byte EPR_EPT_Precision
        {
            get { return 1; }
        }
        public static bool EPR_EPT_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 EPR_EPT_ArrayCount
        {
            get { return 0; }
        }
        public static String EPR_EPT_Description
        {
            get { return "End Point Type"; }
        }
        public static UInt32 EPR_EPT_ParameterNumber
        {
            get { return Constants.EPR_EPT_ParameterNumber; }
        }
        public static UInt32 EPR_EPT_MaxParameterSize
        {
            get { return Constants.EPR_EPT_MaxParameterSize; }
        }
        public static UInt32 EPR_EPT_PropertyID
        {
            get { return Constants.EPR_EPT_PropertyID; }
        }
        #endregion
        
        #region EPR_EPN
        public static decimal EPR_EPN_Max
        {
            get { return Constants.EPR_EPN_Max; }
        }
        public static decimal EPR_EPN_Min
        {
            get { return Constants.EPR_EPN_Min; }
        }
        public static decimal EPR_EPN_Default
        {
            get { return Constants.EPR_EPN_Default; }
        }
        public static decimal EPR_EPN_Increment
        {
            get { return Constants.EPR_EPN_Increment; }
        }
        public static byte EPR_EPN_Precision
        {
            get { return 1; }
        }
        public static bool EPR_EPN_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 EPR_EPN_ArrayCount
        {
            get { return 0; }
        }
        public static String EPR_EPN_Description
        {
            get { return "End Point Number"; }
        }
        public static UInt32 EPR_EPN_ParameterNumber
        {
            get { return Constants.EPR_EPN_ParameterNumber; }
        }
        public static UInt32 EPR_EPN_MaxParameterSize
        {
            get { return Constants.EPR_EPN_MaxParameterSize; }
        }
        public static UInt32 EPR_EPN_PropertyID
        {
            get { return Constants.EPR_EPN_PropertyID; }
        }
        #endregion
        
        #region EPR_BN
        public static decimal EPR_BN_Max
        {
            get { return Constants.EPR_BN_Max; }
        }
        public static decimal EPR_BN_Min
        {
            get { return Constants.EPR_BN_Min; }
        }
        public static decimal EPR_BN_Default
        {
            get { return Constants.EPR_BN_Default; }
        }
        public static decimal EPR_BN_Increment
        {
            get { return Constants.EPR_BN_Increment; }
        }
        public static byte EPR_BN_Precision
        {
            get { return 1; }
        }
        public static bool EPR_BN_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 EPR_BN_ArrayCount
        {
            get { return 0; }
        }
        public static String EPR_BN_Description
        {
            get { return "Block Number"; }
        }
        public static UInt32 EPR_BN_ParameterNumber
        {
            get { return Constants.EPR_BN_ParameterNumber; }
        }
        public static UInt32 EPR_BN_MaxParameterSize
        {
            get { return Constants.EPR_BN_MaxParameterSize; }
        }
        public static UInt32 EPR_BN_PropertyID
        {
            get { return Constants.EPR_BN_PropertyID; }
        }
        #endregion
        
        #region EPR_PN
        public static decimal EPR_PN_Max
        {
            get { return Constants.EPR_PN_Max; }
        }
        public static decimal EPR_PN_Min
        {
            get { return Constants.EPR_PN_Min; }
        }
        public static decimal EPR_PN_Default
        {
            get { return Constants.EPR_PN_Default; }
        }
        public static decimal EPR_PN_Increment
        {
            get { return Constants.EPR_PN_Increment; }
        }
        public static byte EPR_PN_Precision
        {
            get { return 1; }
        }
        public static bool EPR_PN_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 EPR_PN_ArrayCount
        {
            get { return 0; }
        }
        public static String EPR_PN_Description
        {
            get { return "Parameter Number"; }
        }
        public static UInt32 EPR_PN_ParameterNumber
        {
            get { return Constants.EPR_PN_ParameterNumber; }
        }
        public static UInt32 EPR_PN_MaxParameterSize
        {
            get { return Constants.EPR_PN_MaxParameterSize; }
        }
        public static UInt32 EPR_PN_PropertyID
        {
            get { return Constants.EPR_PN_PropertyID; }
        }
        #endregion
        
        #region EPR_PV
        public static decimal EPR_PV_Max
        {
            // 10E09m is 1.0e10, ten times the magnitude of the minimum of -1E09f, so the range is
            // not symmetric.
            get { return 10E09m; }
        }
        public static decimal EPR_PV_Min
        {
            get { return Constants.EPR_PV_Min; }
        }
        public static decimal EPR_PV_Default
        {
            get { return Constants.EPR_PV_Default; }
        }
        public static decimal EPR_PV_Increment
        {
            get { return Constants.EPR_PV_Increment; }
        }
        public static byte EPR_PV_Precision
        {
            get { return 1; }
        }
        public static bool EPR_PV_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 EPR_PV_ArrayCount
        {
            get { return 0; }
        }
        public static String EPR_PV_Description
        {
            get { return "Parameter Value"; }
        }
        public static UInt32 EPR_PV_ParameterNumber
        {
            get { return Constants.EPR_PV_ParameterNumber; }
        }
        public static UInt32 EPR_PV_MaxParameterSize
        {
            get { return Constants.EPR_PV_MaxParameterSize; }
        }
        public static UInt32 EPR_PV_PropertyID
        {
            get { return Constants.EPR_PV_PropertyID; }
        }
        #endregion
        
        #region EPR_MSGL
        public static decimal EPR_MSGL_Max
        {
            get { return Constants.EPR_MSGL_Max; }
        }
        public static decimal EPR_MSGL_Min
        {
            get { return Constants.EPR_MSGL_Min; }
        }
        public static decimal EPR_MSGL_Default
        {
            get { return Constants.EPR_MSGL_Default; }
        }
        public static decimal EPR_MSGL_Increment
        {
            get { return Constants.EPR_MSGL_Increment; }
        }
        public static byte EPR_MSGL_Precision
        {
            get { return 1; }
        }
        public static bool EPR_MSGL_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 EPR_MSGL_ArrayCount
        {
            get { return 0; }
        }
        public static String EPR_MSGL_Description
        {
            get { return "Message Length"; }
        }
        public static UInt32 EPR_MSGL_ParameterNumber
        {
            get { return Constants.EPR_MSGL_ParameterNumber; }
        }
        public static UInt32 EPR_MSGL_MaxParameterSize
        {
            get { return Constants.EPR_MSGL_MaxParameterSize; }
        }
        public static UInt32 EPR_MSGL_PropertyID
        {
            get { return Constants.EPR_MSGL_PropertyID; }
        }
        #endregion
        
        #region EPR_MSG
        /// <summary>
        /// The limit counts string characters, not encoded bytes. IsValidEPR_MSG repeats 8192 as a
        /// literal.
        /// </summary>
        public static UInt32 EPR_MSG_Max
        {
            get { return Constants.EPR_MSG_Max; }
        }
        public static UInt32 EPR_MSG_Min
        {
            get { return Constants.EPR_MSG_Min; }
        }
        public static UInt32 EPR_MSG_Default
        {
            get { return Constants.EPR_MSG_Default; }
        }
        public static UInt32 EPR_MSG_Increment
        {
            get { return Constants.EPR_MSG_Increment; }
        }
        public static byte EPR_MSG_Precision
        {
            get { return 1; }
        }
        public static bool EPR_MSG_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 EPR_MSG_ArrayCount
        {
            get { return 0; }
        }
        public static String EPR_MSG_Description
        {
            get { return "Message"; }
        }
        public static UInt32 EPR_MSG_ParameterNumber
        {
            get { return Constants.EPR_MSG_ParameterNumber; }
        }
        public static UInt32 EPR_MSG_MaxParameterSize
        {
            // Zero width means the message adds nothing to GetEPAPayloadLength. In the command
            // payload it is the unpadded remainder.
            get { return 0; }
        }
        public static UInt32 EPR_MSG_PropertyID
        {
            get { return Constants.EPR_MSG_PropertyID; }
        }
        #endregion
        
        #region ID
        public static UInt32 ID_Max
        {
            // IsValidID rejects only the 255 largest UInt32 values, those above this one.
            get { return 4294967040; }
        }
        public static UInt32 ID_Min
        {
            get { return Constants.ID_Min; }
        }
        public static UInt32 ID_Default
        {
            get { return Constants.ID_Default; }
        }
        public static UInt32 ID_Increment
        {
            get { return Constants.ID_Increment; }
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
        public static String ID_Description
        {
            get { return ""; }
        }
        public static UInt32 ID_ParameterNumber
        {
            get { return Constants.ID_ParameterNumber; }
        }
        public static UInt32 ID_MaxParameterSize
        {
            get { return Constants.ID_MaxParameterSize; }
        }
        public static UInt32 ID_PropertyID
        {
            get { return Constants.ID_PropertyID; }
        }
        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// Every default passes its validator. Each assignment raises PropertyChanged.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            EPR_EPT = 0.0m;
            EPR_EPN = 0.0m;
            EPR_BN = 0.0m;
            EPR_PN = 0.0m;
            EPR_PV = 0.0m;
            EPR_MSGL = 0.0m;
            EPR_MSG = "";
            ID = 0;
        }

        /// <summary>
        /// A null epr throws NullReferenceException.
        /// </summary>
        public void SetValues(CEPR epr)
        {
            EPR_EPT = epr.EPR_EPT;
            EPR_EPN = epr.EPR_EPN;
            EPR_BN = epr.EPR_BN;
            EPR_PN = epr.EPR_PN;
            EPR_PV = epr.EPR_PV;
            EPR_MSGL = epr.EPR_MSGL;
            EPR_MSG = epr.EPR_MSG;
            ID = epr.ID;
        }

        public override bool Equals(object other)
        {
            // Float fields are compared for exact equality, so values that differ only by rounding
            // are not equal.
            return other is CEPR && (_EPR.EPR_EPT == ((CEPR)other)._EPR.EPR_EPT &&
                                       _EPR.EPR_EPN == ((CEPR)other)._EPR.EPR_EPN &&
                                       _EPR.EPR_BN == ((CEPR)other)._EPR.EPR_BN &&
                                       _EPR.EPR_PN == ((CEPR)other)._EPR.EPR_PN &&
                                       _EPR.EPR_PV == ((CEPR)other)._EPR.EPR_PV &&
                                       _EPR.EPR_MSGL == ((CEPR)other)._EPR.EPR_MSGL &&
                                       _EPR.EPR_MSG == ((CEPR)other)._EPR.EPR_MSG &&
                                       _EPR.ID == ((CEPR)other)._EPR.ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return (this.IsValidEPR_EPT(_EPR.EPR_EPT) ||
                    this.IsValidEPR_EPN(_EPR.EPR_EPN) ||
                    this.IsValidEPR_BN(_EPR.EPR_BN) ||
                    this.IsValidEPR_PN(_EPR.EPR_PN) ||
                    this.IsValidEPR_PV(_EPR.EPR_PV) ||
                    this.IsValidEPR_MSGL(_EPR.EPR_MSGL) ||
                    this.IsValidEPR_MSG(_EPR.EPR_MSG) ||
                    this.IsValidID(_EPR.ID));
        }

        /// <summary>
        /// Layout: EPT at 0, EPN at 4, BN at 8, PN at 12, PV at 16, MSGL at 20, the message block
        /// at 24, then ID. BitConverter uses the machine's byte order. Returns false if any step
        /// throws.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool returnValue = true;

            // Clear out payload data
            C1Packet.InitPayload(out payload, (byte)Constants.EDataType.EPR, 2);

            try
            {
                C1Packet.SPayload localPayload = C1Packet.CreateStringPayload(_EPR.EPR_MSG, 0);

                UInt32 startIndex = 0;
                // For example, a message block with PayloadLength 10 gives 24 + 10 + 4 = 38 bytes,
                // and ID sits at offset 34.
                UInt32 payloadSize = (24 + localPayload.Header.PayloadLength + 4); // 24 bytes for 6 floats + message payload + 4 bytes for ID
                payload.Payload = new byte[payloadSize];

                BitConverter.GetBytes((float)_EPR.EPR_EPT).CopyTo(payload.Payload, startIndex);
                startIndex += sizeof(float);
                BitConverter.GetBytes((float)_EPR.EPR_EPN).CopyTo(payload.Payload, startIndex);
                startIndex += sizeof(float);
                BitConverter.GetBytes((float)_EPR.EPR_BN).CopyTo(payload.Payload, startIndex);
                startIndex += sizeof(float);
                BitConverter.GetBytes((float)_EPR.EPR_PN).CopyTo(payload.Payload, startIndex);
                startIndex += sizeof(float);
                BitConverter.GetBytes((float)_EPR.EPR_PV).CopyTo(payload.Payload, startIndex);
                startIndex += sizeof(float);
                BitConverter.GetBytes((float)_EPR.EPR_MSGL).CopyTo(payload.Payload, startIndex);
                startIndex += sizeof(float);

                // The message goes in as its own nested payload so the reader can find its end
                // without using EPR_MSGL.
                C1Packet.PayloadToByteArray(localPayload).CopyTo(payload.Payload, startIndex);
                startIndex += localPayload.Header.PayloadLength;

                BitConverter.GetBytes(_EPR.ID).CopyTo(payload.Payload, startIndex);
                startIndex += sizeof(UInt32);

                // This must run after every byte is in place, because it measures the finished
                // array.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Yes, there is a catch
                returnValue = false;
            }

            // On false, the payload may be only partly filled.
            return returnValue;
        }

        /// <summary>
        /// Reads fields in the same order GetPayloadData writes them. A value that fails validation
        /// is dropped, and the field keeps its previous value.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool returnValue = true;

            // A payload of any other type changes nothing and returns false.
            if (payload.Header.PayloadType == (byte)Constants.EDataType.EPR)
            {
                try
                {
                    UInt32 startIndex = 0;

                    // Any reordering here must be matched in GetPayloadData, because fields are
                    // located only by running offset.
                    EPR_EPT = (decimal)BitConverter.ToSingle(payload.Payload, (int)startIndex);
                    startIndex += sizeof(float);
                    EPR_EPN = (decimal)BitConverter.ToSingle(payload.Payload, (int)startIndex);
                    startIndex += sizeof(float);
                    EPR_BN = (decimal)BitConverter.ToSingle(payload.Payload, (int)startIndex);
                    startIndex += sizeof(float);
                    EPR_PN = (decimal)BitConverter.ToSingle(payload.Payload, (int)startIndex);
                    startIndex += sizeof(float);
                    EPR_PV = (decimal)BitConverter.ToSingle(payload.Payload, (int)startIndex);
                    startIndex += sizeof(float);
                    EPR_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)startIndex);
                    startIndex += sizeof(float);

                    // This call advances startIndex past the nested message block, which is how
                    // the following ID read finds its offset.
                    C1Packet.SPayload localPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref startIndex);
                    // The message bytes are decoded as UTF-8.
                    EPR_MSG = new string(Encoding.UTF8.GetChars(localPayload.Payload));

                    // With isCopy set, this object keeps its own ID. The offset still advances
                    // past the ID bytes.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)startIndex);
                    }
                    // If anything above throws, the fields already read stay updated and the
                    // method returns false.
                    startIndex += sizeof(UInt32);                    
                }
                catch
                {
                    // Yes, there is a catch
                    returnValue = false;
                }
            }
            else
            {
                returnValue = false;
            }

            return returnValue;
        }

        public virtual void GetEPAConfigString(ref string configString)
        {
            // The default prefix is "0,<ID>,". For example, ID 5 and EPT 2 give the first line
            // "0,5,0,0,2\r\n".
            string configBeginning = string.Format("{0},{1},", Constants.EPR_BlockNumber, ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.EPR_BlockNumber, Constants.EPR_EPT_ParameterNumber, EPR_EPT);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.EPR_BlockNumber, Constants.EPR_EPN_ParameterNumber, EPR_EPN);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.EPR_BlockNumber, Constants.EPR_BN_ParameterNumber, EPR_BN);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.EPR_BlockNumber, Constants.EPR_PN_ParameterNumber, EPR_PN);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.EPR_BlockNumber, Constants.EPR_PV_ParameterNumber, EPR_PV);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.EPR_BlockNumber, Constants.EPR_MSGL_ParameterNumber, EPR_MSGL);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.EPR_BlockNumber, Constants.EPR_MSG_ParameterNumber, EPR_MSG);
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Unlike GetEPAConfigString, this replaces configString instead of appending to it.
            configString = string.Format("{0},{1}", Constants.EPR_BlockNumber, ID);
        }

        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            // A nonzero sub-block leaves macrostring unchanged, and so does an unknown parameter
            // number.
            if (subBlockNumber != 0)
            {
                //Invalid subblock number
                return;
            }
            // The case numbers match each field's ParameterNumber property.
            switch (parameterNumber)
            {
                case 0: //EPR_EPT
                    macrostring = string.Format("{0},{1}", prefix, EPR_EPT);
                    break;
                case 1: //EPR_EPN
                    macrostring = string.Format("{0},{1}", prefix, EPR_EPN);
                    break;
                case 2: //EPR_BN
                    macrostring = string.Format("{0},{1}", prefix, EPR_BN);
                    break;
                case 3: //EPR_PN
                    macrostring = string.Format("{0},{1}", prefix, EPR_PN);
                    break;
                case 4: //EPR_PV
                    macrostring = string.Format("{0},{1}", prefix, EPR_PV);
                    break;
                case 5: //EPR_MSGL
                    macrostring = string.Format("{0},{1}", prefix, EPR_MSGL);
                    break;
                case 6: //EPR_MSG
                    macrostring = string.Format("{0},{1}", prefix, EPR_MSG);
                    break;
                default:
                    break;
            }
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // 2 + 4 + 4 + 2 + 10 + 4 + 0 + 0 = 26. The message and ID add nothing.
            UInt32 maxSize = EPR_EPT_MaxParameterSize + EPR_EPN_MaxParameterSize + EPR_BN_MaxParameterSize + EPR_PN_MaxParameterSize + EPR_PV_MaxParameterSize + EPR_MSGL_MaxParameterSize + EPR_MSG_MaxParameterSize + ID_MaxParameterSize;
            payloadLength = string.Format("{0}", maxSize);
        }

        /// <summary>
        /// Appends fixed-width numeric fields in the order read back by SetEPACommandPayload. The
        /// message has no terminator or length of its own, so it must stay last.
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            //Write parameter values to payload
            //EPR_EPT@ - End Point Type
            payload += C1Packet.ConvertNumberToString((double)EPR_EPT, EPR_EPT_MaxParameterSize, EPR_EPT.ToString().Length);
            //EPR_EPN@ - End Point Number
            payload += C1Packet.ConvertNumberToString((double)EPR_EPN, EPR_EPN_MaxParameterSize, EPR_EPN.ToString().Length);
            //EPR_BN@ - Block Number
            payload += C1Packet.ConvertNumberToString((double)EPR_BN, EPR_BN_MaxParameterSize, EPR_BN.ToString().Length);
            //EPR_PN@ - Parameter Number
            payload += C1Packet.ConvertNumberToString((double)EPR_PN, EPR_PN_MaxParameterSize, EPR_PN.ToString().Length);
            //EPR_PV@ - Parameter Value
            payload += C1Packet.ConvertNumberToString((double)EPR_PV, EPR_PV_MaxParameterSize, EPR_PV.ToString().Length);
            //EPR_MSGL@ - Message Length
            payload += C1Packet.ConvertNumberToString((double)EPR_MSGL, EPR_MSGL_MaxParameterSize, EPR_MSGL.ToString().Length);
            //EPR_MSG@ - Message
            payload += EPR_MSG;
        }

        /// <summary>
        /// Reads the fixed-width fields in the order GetEPACommandPayload writes them. The rest of
        /// the string, even if empty, becomes the message.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int startIndex = 0;
            //Read parameter values from payload
            //EPR_EPT@ - End Point Type
            EPR_EPT = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIndex, EPR_EPT_MaxParameterSize));
            //EPR_EPN@ - End Point Number
            EPR_EPN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIndex, EPR_EPN_MaxParameterSize));
            //EPR_BN@ - Block Number
            EPR_BN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIndex, EPR_BN_MaxParameterSize));
            //EPR_PN@ - Parameter Number
            EPR_PN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIndex, EPR_PN_MaxParameterSize));
            //EPR_PV@ - Parameter Value
            EPR_PV = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIndex, EPR_PV_MaxParameterSize));
            //EPR_MSGL@ - Message Length
            EPR_MSGL = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIndex, EPR_MSGL_MaxParameterSize));
            //EPR_MSG@ - Message
            EPR_MSG = payload.Substring(startIndex);
        }
        #endregion

        #region Validation
        // epr_ept:v - (epr_ept >= -9.0m) && (epr_ept <= 99.0m) && (Min({(value  - -9.0m) % 0.01m, (99.0m - value) % 0.01m}) == 0 || value == 99.0m) - End Point Type
        protected bool IsValidEPR_EPT(decimal epr_ept)
        {
            bool isValid = true;
            // The value is scaled by 1000 and rounded, then checked against the range and against
            // a step of 0.01 * 1000 = 10. For example, 1.25 gives 1250, which is accepted, and
            // 1.255 gives 1255, which is rejected. NaN makes Convert.ToInt64 throw
            // OverflowException instead of returning false.
            if (((Convert.ToInt64(epr_ept * 1000) < Convert.ToInt64(-9 * 1000))) || ((Convert.ToInt64(epr_ept * 1000) > Convert.ToInt64(99 * 1000))))
            {
                isValid = false;
            }
            else if (((Convert.ToInt64(epr_ept * 1000) % Convert.ToInt64(0.01m * 1000)) != 0))
            {
                // The maximum is accepted even when it is off the step grid.
                if (epr_ept != 99.0m)
                {
                    isValid = false;
                }
            }
            return isValid;
        }
        // epr_epn:v - (epr_epn >= -999.0m) && (epr_epn <= 9999.0m) && (Min({(value  - -999.0m) % 0.01m, (9999.0m - value) % 0.01m}) == 0 || value == 9999.0m) - End Point Number
        protected bool IsValidEPR_EPN(decimal epr_epn)
        {
            bool isValid = true;
            if (((Convert.ToInt64(epr_epn * 1000) < Convert.ToInt64(-999 * 1000))) || ((Convert.ToInt64(epr_epn * 1000) > Convert.ToInt64(9999 * 1000))))
            {
                isValid = false;
            }
            else if (((Convert.ToInt64(epr_epn * 1000) % Convert.ToInt64(0.01m * 1000)) != 0))
            {
                if (epr_epn != 9999.0m)
                {
                    isValid = false;
                }
            }
            return isValid;
        }
        // epr_bn:v - (epr_bn >= -999.0m) && (epr_bn <= 9999.0m) && (Min({(value  - -999.0m) % 0.01m, (9999.0m - value) % 0.01m}) == 0 || value == 9999.0m) - Block Number
        protected bool IsValidEPR_BN(decimal epr_bn)
        {
            bool isValid = true;
            if (((Convert.ToInt64(epr_bn * 1000) < Convert.ToInt64(-999 * 1000))) || ((Convert.ToInt64(epr_bn * 1000) > Convert.ToInt64(9999 * 1000))))
            {
                isValid = false;
            }
            else if (((Convert.ToInt64(epr_bn * 1000) % Convert.ToInt64(0.01m * 1000)) != 0))
            {
                if (epr_bn != 9999.0m)
                {
                    isValid = false;
                }
            }
            return isValid;
        }
        // epr_pn:v - (epr_pn >= -9.0m) && (epr_pn <= 99.0m) && (Min({(value  - -9.0m) % 0.01m, (99.0m - value) % 0.01m}) == 0 || value == 99.0m) - Parameter Number
        protected bool IsValidEPR_PN(decimal epr_pn)
        {
            bool isValid = true;
            if (((Convert.ToInt64(epr_pn * 1000) < Convert.ToInt64(-9 * 1000))) || ((Convert.ToInt64(epr_pn * 1000) > Convert.ToInt64(99 * 1000))))
            {
                isValid = false;
            }
            else if (((Convert.ToInt64(epr_pn * 1000) % Convert.ToInt64(0.01m * 1000)) != 0))
            {
                if (epr_pn != 99.0m)
                {
                    isValid = false;
                }
            }
            return isValid;
        }
        // epr_pv:v - (epr_pv >= -1E09f) && (epr_pv <= 10E09m) && (Min({(value  - -1E09f) % 0.01m, (10E09m - value) % 0.01m}) == 0 || value == 10E09m) - Parameter Value
        protected bool IsValidEPR_PV(decimal epr_pv)
        {
            bool isValid = true;
            // The scaled bounds are -1e12 and 1e13, both within Int64. The product value * 1000 is
            // computed in decimal before rounding.
            if (((Convert.ToInt64(epr_pv * 1000) < Convert.ToInt64(-1E09f * 1000))) || ((Convert.ToInt64(epr_pv * 1000) > Convert.ToInt64(10E09m * 1000))))
            {
                isValid = false;
            }
            else if (((Convert.ToInt64(epr_pv * 1000) % Convert.ToInt64(0.01m * 1000)) != 0))
            {
                if (epr_pv != 10E09m)
                {
                    isValid = false;
                }
            }
            return isValid;
        }
        // epr_msgl:v - (epr_msgl >= -999.0m) && (epr_msgl <= 9999.0m) && (Min({(value  - -999.0m) % 0.01m, (9999.0m - value) % 0.01m}) == 0 || value == 9999.0m) - Message Length
        protected bool IsValidEPR_MSGL(decimal epr_msgl)
        {
            bool isValid = true;
            if (((Convert.ToInt64(epr_msgl * 1000) < Convert.ToInt64(-999 * 1000))) || ((Convert.ToInt64(epr_msgl * 1000) > Convert.ToInt64(9999 * 1000))))
            {
                isValid = false;
            }
            else if (((Convert.ToInt64(epr_msgl * 1000) % Convert.ToInt64(0.01m * 1000)) != 0))
            {
                if (epr_msgl != 9999.0m)
                {
                    isValid = false;
                }
            }
            return isValid;
        }
        // epr_msg:v - (str.Length >= 0) && (str.Length <= 8192) - Message
        protected bool IsValidEPR_MSG(string epr_msg)
        {
            bool isValid = true;
            // Null is rejected, so the message is never null after a successful set.
            if ((epr_msg == null) || (epr_msg.Length < 0) || (epr_msg.Length > 8192))
            {
                isValid = false;
            }
            return isValid;
        }
        // ID:v.?
        protected bool IsValidID(UInt32 id)
        {
            bool isValid = true;
            // Only the upper bound can reject a UInt32, and the step check below never fails,
            // since any value % 1 is 0.
            if ((id < 0) || (id > 4294967040))
            {
                isValid = false;
            }
            else if (((id - 0) % 1) != 0)
            {
                if (id != 4294967040)
                {
                    isValid = false;
                }
            }
            return isValid;
        }
        #endregion

        #region Event Handling
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // The null test skips raising the event when there are no subscribers.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
