/*
 * Keeps a device's TEST settings (two strings of at most 5 characters and a numeric ID) and
 * converts them to and from binary payloads, EPA config and macro text, and a command string.
 * Setters check values with IsValid* helpers and raise PropertyChanged only for accepted values.
 * GetPayloadData writes the two strings as nested payloads followed by the 4-byte ID.
 * SetPayloadData reads them back in that order. SetEPACommandPayload expects two fixed 5-character
 * slices.
 */
using System;
using System.ComponentModel;       // For INotifyPropertyChanged
using System.Runtime.InteropServices;

namespace BrileNo
{
    public class CBoxDevTEST : IBoxDevTEST, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing storage that Equals, GetHashCode and the payload code read directly, bypassing
        /// the property setters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        struct SBoxDevTEST
        {
            public string TEST_FAILOVER;
            public string TEST_SYSTEM;
            public UInt32 ID;
        }

        #region Member Variables
        SBoxDevTEST _BoxDevTEST;
        #endregion

        #region Constructors
        /// <summary>
        /// The strings are set to empty first so the fields are never null, even before
        /// SetDefaultValues runs its setters.
        /// </summary>
        public CBoxDevTEST()
        {
            _BoxDevTEST.TEST_FAILOVER = string.Empty;
            _BoxDevTEST.TEST_SYSTEM = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// this() defaults the object first. SetValues then copies each value through the
        /// validating setters. A null argument throws.
        /// </summary>
        public CBoxDevTEST(CBoxDevTEST boxdevtest)
            : this()
        {
            SetValues(boxdevtest);
        }

        ~CBoxDevTEST()
        {
        }
        #endregion

        #region Serializable Members
        public string TEST_FAILOVER
        {
            get
            {
                return _BoxDevTEST.TEST_FAILOVER;
            }
            set
            {
                // A null string or one longer than 5 characters is ignored without an error, and
                // the previous value is kept.
                if (IsValidTEST_FAILOVER(value))
                {
                    _BoxDevTEST.TEST_FAILOVER = value;
                    OnPropertyChanged("TEST_FAILOVER");
                }
            }
        }

        public string TEST_SYSTEM
        {
            get
            {
                return _BoxDevTEST.TEST_SYSTEM;
            }
            set
            {
                if (IsValidTEST_SYSTEM(value))
                {
                    _BoxDevTEST.TEST_SYSTEM = value;
                    OnPropertyChanged("TEST_SYSTEM");
                }
            }
        }

        public UInt32 ID
        {
            get
            {
                return _BoxDevTEST.ID;
            }
            set
            {
                // Values above ID_Max are clamped to it. For example, 4294967295 becomes
                // 4294967040.
                value = (value > ID_Max) ? ID_Max : value;
                if (value < ID_Min)
                    value = ID_Min;
                if (IsValidID(value))
                {
                    _BoxDevTEST.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }
        #endregion

        #region Constants and Properties
        /// <summary>
        /// Max and Min limit the string length. MaxParameterSize is the slice width read by
        /// SetEPACommandPayload.
        /// </summary>
        public static UInt32 TEST_FAILOVER_Max { get { return 5; } }
        public static UInt32 TEST_FAILOVER_Min { get { return 0; } }
        public static UInt32 TEST_FAILOVER_Default { get { return 1; } }
        public static UInt32 TEST_FAILOVER_Increment { get { return 1; } }
        public static byte TEST_FAILOVER_Precision { get { return 1; } }
        public static bool TEST_FAILOVER_ReadOnly { get { return false; } }
        public static UInt32 TEST_FAILOVER_ArrayCount { get { return 0; } }
        public static string TEST_FAILOVER_Description { get { return "FAILOVER"; } }
        public static UInt32 TEST_FAILOVER_ParameterNumber { get { return 1; } }
        public static UInt32 TEST_FAILOVER_MaxParameterSize { get { return 5; } }
        public static UInt32 TEST_FAILOVER_PropertyID { get { return 130; } }

        public static UInt32 TEST_SYSTEM_Max { get { return 5; } }
        public static UInt32 TEST_SYSTEM_Min { get { return 0; } }
        public static UInt32 TEST_SYSTEM_Default { get { return 1; } }
        public static UInt32 TEST_SYSTEM_Increment { get { return 1; } }
        public static byte TEST_SYSTEM_Precision { get { return 1; } }
        public static bool TEST_SYSTEM_ReadOnly { get { return false; } }
        public static UInt32 TEST_SYSTEM_ArrayCount { get { return 0; } }
        public static string TEST_SYSTEM_Description { get { return "SYSTEM"; } }
        public static UInt32 TEST_SYSTEM_ParameterNumber { get { return 2; } }
        public static UInt32 TEST_SYSTEM_MaxParameterSize { get { return 5; } }
        public static UInt32 TEST_SYSTEM_PropertyID { get { return 131; } }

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
        /// Both strings go back to "", and ID goes to 0, with PropertyChanged raised for each.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            TEST_FAILOVER = "";
            TEST_SYSTEM = "";
            ID = ID_Default;
        }

        public void SetValues(CBoxDevTEST boxdevtest)
        {
            TEST_FAILOVER = boxdevtest.TEST_FAILOVER;
            TEST_SYSTEM = boxdevtest.TEST_SYSTEM;
            ID = boxdevtest.ID;
        }

        /// <summary>
        /// Compares the backing fields with ordinal string equality and numeric ID equality.
        /// </summary>
        public override bool Equals(object other)
        {
            return ((other is CBoxDevTEST) &&
                    (_BoxDevTEST.TEST_FAILOVER == ((CBoxDevTEST)other)._BoxDevTEST.TEST_FAILOVER) &&
                    (_BoxDevTEST.TEST_SYSTEM == ((CBoxDevTEST)other)._BoxDevTEST.TEST_SYSTEM) &&
                    (_BoxDevTEST.ID == ((CBoxDevTEST)other)._BoxDevTEST.ID));
        }

        /// <summary>
        /// Combines the same three fields that Equals compares, using 17 as the seed and 31 as the
        /// multiplier. A null string contributes 0. unchecked lets the multiplication wrap around
        /// instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + (_BoxDevTEST.TEST_FAILOVER == null ? 0 : _BoxDevTEST.TEST_FAILOVER.GetHashCode());
                hash = hash * 31 + (_BoxDevTEST.TEST_SYSTEM == null ? 0 : _BoxDevTEST.TEST_SYSTEM.GetHashCode());
                hash = hash * 31 + _BoxDevTEST.ID.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// True if any single field passes its check; the results are joined with OR.
        /// </summary>
        public virtual bool IsValid()
        {
            return (IsValidTEST_FAILOVER(_BoxDevTEST.TEST_FAILOVER) ||
                    IsValidTEST_SYSTEM(_BoxDevTEST.TEST_SYSTEM) ||
                    IsValidID(_BoxDevTEST.ID));
        }

        /// <summary>
        /// The layout is: nested TEST_FAILOVER payload, nested TEST_SYSTEM payload, then ID as 4
        /// bytes in machine byte order. There is no enable byte, so the total is the two nested
        /// lengths plus 4.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool bRet = true;
            C1Packet.InitPayload(out payload, (ushort)(uint)Constants.EDataType.BoxDevTEST, 2);
            try
            {
                C1Packet.SPayload payloadPayload_1 = C1Packet.CreateStringPayload(_BoxDevTEST.TEST_FAILOVER, 0);
                C1Packet.SPayload payloadPayload_2 = C1Packet.CreateStringPayload(_BoxDevTEST.TEST_SYSTEM, 0);

                UInt32 offset = 0;
                UInt32 payloadLength = payloadPayload_1.Header.PayloadLength + payloadPayload_2.Header.PayloadLength + sizeof(UInt32);
                payload.Payload = new byte[payloadLength];
                C1Packet.PayloadToByteArray(payloadPayload_1).CopyTo(payload.Payload, offset);
                offset += payloadPayload_1.Header.PayloadLength;
                C1Packet.PayloadToByteArray(payloadPayload_2).CopyTo(payload.Payload, offset);
                offset += payloadPayload_2.Header.PayloadLength;

                BitConverter.GetBytes(_BoxDevTEST.ID).CopyTo(payload.Payload, offset);
                offset += sizeof(UInt32);

                // The header is recalculated once the byte array has been filled.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception inside the try returns false.
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// With isCopy set, the ID bytes are skipped, so a copy keeps its own ID.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool bRet = true;
            // A payload of another type returns false and leaves every field unchanged.
            if (payload.Header.PayloadType == (uint)Constants.EDataType.BoxDevTEST)
            {
                try
                {
                    UInt32 iOffset = 0;

                    C1Packet.SPayload payloadPayload_1 = C1Packet.ByteArrayToPayload(payload.Payload, ref iOffset);
                    // Decoded as UTF-8. A string longer than 5 characters is ignored by the
                    // setter, without causing a false return.
                    TEST_FAILOVER = System.Text.Encoding.UTF8.GetString(payloadPayload_1.Payload);

                    C1Packet.SPayload payloadPayload_2 = C1Packet.ByteArrayToPayload(payload.Payload, ref iOffset);
                    TEST_SYSTEM = System.Text.Encoding.UTF8.GetString(payloadPayload_2.Payload);

                    if (!isCopy)
                        ID = BitConverter.ToUInt32(payload.Payload, (Int32)iOffset);
                    iOffset += sizeof(UInt32);
                   }
                catch
                {
                   // Fields assigned before the failure keep their new values.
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
        /// Builds the prefix "&lt;BoxDev_BlockNumber&gt;,&lt;ID&gt;," and passes it to the
        /// overload, which appends one CRLF line for each string.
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
            // Each line is prefix, TEST block number, parameter number from Constants, value and
            // CRLF. ID is not written as its own line.
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevTEST_BlockNumber, Constants.TEST_FAILOVER_ParameterNumber, TEST_FAILOVER);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevTEST_BlockNumber, Constants.TEST_SYSTEM_ParameterNumber, TEST_SYSTEM);
        }

        /// <summary>
        /// Overwrites configString with "&lt;BoxDev_BlockNumber&gt;,&lt;ID&gt;" rather than
        /// appending.
        /// </summary>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            configString = string.Format("{0},{1}",
                                          (Constants.BoxDev_BlockNumber),
                                          ID);
        }

        /// <summary>
        /// macrostring becomes "prefix,value" only for a matching block and parameter number.
        /// Otherwise it keeps its incoming value.
        /// </summary>
        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            string basestring = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
            switch (subBlockNumber)
            {
                case (Constants.BoxDevTEST_BlockNumber):      // Declaration of protocol block TEST_NAME
                    switch (parameterNumber)
                    {
                        case (Constants.TEST_FAILOVER_ParameterNumber):     // Declaration of property TEST_FAILOVER within TEST_NAME
                            macrostring = string.Format("{0},{1}", prefix, TEST_FAILOVER);
                            break;
                        case (Constants.TEST_SYSTEM_ParameterNumber):     // Declaration of property TEST_SYSTEM within TEST_NAME
                            macrostring = string.Format("{0},{1}", prefix, TEST_SYSTEM);
                            break;
                    }
                    break;
            }
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // 5 + 5 + 0 = 10, returned as "10".
            UInt32 payloadlength = TEST_FAILOVER_MaxParameterSize + TEST_SYSTEM_MaxParameterSize + ID_MaxParameterSize;
            payloadLength = String.Format("{0}", payloadlength);
        }

        /// <summary>
        /// Appends the two strings with no padding or separator, and leaves out ID. The appended
        /// length is the sum of the current string lengths.
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            payload += TEST_FAILOVER;
            payload += TEST_SYSTEM;
        }

        /// <summary>
        /// Takes exactly 5 characters for each string, starting at offsets 0 and 5. The input must
        /// be at least 10 characters long, or Substring throws. No trimming is done, so padding
        /// spaces become part of the stored values.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            Int32 offset = 0;
            TEST_FAILOVER = payload.Substring(offset, (int)TEST_FAILOVER_MaxParameterSize);
            offset += (int)TEST_FAILOVER_MaxParameterSize;
            TEST_SYSTEM = payload.Substring(offset, (int)TEST_SYSTEM_MaxParameterSize);
            offset += (int)TEST_SYSTEM_MaxParameterSize;
        }

        #endregion

        #region Private functions
        protected bool IsValidTEST_FAILOVER(string test_failover)
        {
            bool bRet = true;
            // Only null or a length over 5 fails, because the length can never be below 0. An
            // empty string passes.
            if (test_failover == null ||
                (test_failover.Length < TEST_FAILOVER_Min) ||
                (test_failover.Length > TEST_FAILOVER_Max))
            {
                bRet = false;
            }
            return bRet;
        }

        protected bool IsValidTEST_SYSTEM(string test_system)
        {
            bool bRet = true;
            if (test_system == null ||
                (test_system.Length < TEST_SYSTEM_Min) ||
                (test_system.Length > TEST_SYSTEM_Max))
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
        /// Raised only when a setter accepts a value, including when the value is unchanged.
        /// Nothing happens when there are no subscribers.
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
