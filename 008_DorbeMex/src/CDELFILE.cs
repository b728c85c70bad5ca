/*
 * Keeps one record made of three bounded floats, a string and a numeric ID, and converts it to and
 * from three forms: a binary C1Packet payload, comma-separated config and macro text, and a
 * fixed-width command string. Every write, whether from a constructor, SetValues or either payload
 * reader, goes through a property setter. The setter checks the value against its range and raises
 * PropertyChanged only when it accepts it. The static range properties describe each field's
 * limits, and the MaxParameterSize values set the widths of the command string. Each pair of
 * writer and reader must keep the same field order, because each reader walks an index forward in
 * the order the writer used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using DorbeMex;

namespace DorbeMex
{
    public class CDELFILE : IDELFILE, INotifyPropertyChanged
    {
        #region Private Members

        /// <summary>
        /// The struct is only in-memory storage. The wire layout comes from the explicit
        /// BitConverter writes in GetPayloadData, not from this attribute, so reordering these
        /// fields does not change the payload bytes.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private struct SDELFILE
        {
            public float DELFILE_BXN;
            public float DELFILE_FT;
            public float DELFILE_MSGL;
            public string DELFILE_MSG;
            public UInt32 ID;
        }
        /// <summary>
        /// Backing store for every property. Equals, GetHashCode, IsValid and the payload writer
        /// read it directly, bypassing the getters.
        /// </summary>
        private SDELFILE _DELFILE;

        #endregion

        #region Constructors / Destructors
        //------------------------------------------------------------------------------
        // Constructors / Destructors
        //------------------------------------------------------------------------------
        public CDELFILE()
        {
            // Set before SetDefaultValues because that method is virtual. An override runs here,
            // before a derived constructor body, and the string must not start as null even if
            // that override skips it.
            _DELFILE.DELFILE_MSG = String.Empty;

            // Defaults go through the validated setters. A fresh object has no PropertyChanged
            // subscribers yet, so these writes raise no visible events.
            SetDefaultValues();
        }
        /// <summary>
        /// Defaults first, then each source field is copied through the setters. A null source
        /// throws NullReferenceException inside SetValues.
        /// </summary>
        public CDELFILE(CDELFILE delfile)
            : this()
        {
            SetValues(delfile);
        }
        ~CDELFILE()
        {
        }
    
        #endregion

    
        #region Properties
        //------------------------------------------------------------------------------
        // Properties
        //------------------------------------------------------------------------------
        public float DELFILE_BXN
        {
            get
            {
                return _DELFILE.DELFILE_BXN;
            }
            set
            {
                // A rejected value is dropped silently: there is no exception, no event, and the
                // old value stays. An accepted value raises PropertyChanged even when it equals
                // the current one. This holds for every setter here. For the float fields, NaN, or
                // a value too large for Int64 after ×1000, makes the validator's Convert.ToInt64
                // throw OverflowException out of the setter.
                if (IsValidDELFILE_BXN(value))
                {
                    _DELFILE.DELFILE_BXN = value;

                    OnPropertyChanged("DELFILE_BXN");
                }
            }
        }
        
        public float DELFILE_FT
        {
            get
            {
                return _DELFILE.DELFILE_FT;
            }
            set
            {
                if (IsValidDELFILE_FT(value))
                {
                    _DELFILE.DELFILE_FT = value;

                    OnPropertyChanged("DELFILE_FT");
                }
            }
        }
        
        public float DELFILE_MSGL
        {
            get
            {
                return _DELFILE.DELFILE_MSGL;
            }
            set
            {
                if (IsValidDELFILE_MSGL(value))
                {
                    _DELFILE.DELFILE_MSGL = value;

                    OnPropertyChanged("DELFILE_MSGL");
                }
            }
        }
        
        public string DELFILE_MSG
        {
            get
            {
                return _DELFILE.DELFILE_MSG;
            }
            set
            {
                if (IsValidDELFILE_MSG(value))
                {
                    _DELFILE.DELFILE_MSG = value;

                    OnPropertyChanged("DELFILE_MSG");
                }
            }
        }
        
        public UInt32 ID
        {
            get
            {
                return _DELFILE.ID;
            }
            set
            {
                if (IsValidID(value))
                {
                    _DELFILE.ID = value;

                    OnPropertyChanged("ID");
                }
            }
        }
        
        #endregion

        #region Property Ranges
        //------------------------------------------------------------------------------
        // Property Ranges
        //------------------------------------------------------------------------------
        public static float DELFILE_BXN_Max
        {
            // Max and Min repeat the literal bounds hard-coded in IsValidDELFILE_BXN. Changing one
            // without the other makes the metadata and the validator disagree.
            get { return 9999F; }
        }
        public static float DELFILE_BXN_Min
        {
            get { return -999F; }
        }
        public static float DELFILE_BXN_Default
        {
            get { return 0F; }
        }
        public static float DELFILE_BXN_Increment
        {
            // The 0.01 step is what the validator enforces, as a multiple-of-10 check on
            // value×1000. Precision is a separate figure that the validator does not read.
            get { return 0.01F; }
        }
        public static byte DELFILE_BXN_Precision
        {
            get { return 1; }
        }
        public static bool DELFILE_BXN_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 DELFILE_BXN_ArrayCount
        {
            get { return 0; }
        }
        public static string DELFILE_BXN_Description
        {
            get { return "Box Number"; }
        }
        public static UInt32 DELFILE_BXN_ParameterNumber
        {
            get { return 0; }
        }
        public static UInt32 DELFILE_BXN_MaxParameterSize
        {
            // The width, in characters, used by GetEPACommandPayload and SetEPACommandPayload and
            // summed in GetEPAPayloadLength: 4 for BXN, 2 for FT and 4 for MSGL.
            get { return 4; }
        }
        public static UInt32 DELFILE_BXN_PropertyID
        {
            get { return 235; }
        }

        public static float DELFILE_FT_Max
        {
            get { return 99F; }
        }
        public static float DELFILE_FT_Min
        {
            get { return -9F; }
        }
        public static float DELFILE_FT_Default
        {
            get { return 0F; }
        }
        public static float DELFILE_FT_Increment
        {
            get { return 0.01F; }
        }
        public static byte DELFILE_FT_Precision
        {
            get { return 1; }
        }
        public static bool DELFILE_FT_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 DELFILE_FT_ArrayCount
        {
            get { return 0; }
        }
        public static string DELFILE_FT_Description
        {
            get { return "File Type"; }
        }
        public static UInt32 DELFILE_FT_ParameterNumber
        {
            get { return 1; }
        }
        public static UInt32 DELFILE_FT_MaxParameterSize
        {
            get { return 2; }
        }
        public static UInt32 DELFILE_FT_PropertyID
        {
            get { return 236; }
        }

        public static float DELFILE_MSGL_Max
        {
            get { return 9999F; }
        }
        public static float DELFILE_MSGL_Min
        {
            get { return -999F; }
        }
        public static float DELFILE_MSGL_Default
        {
            get { return 0F; }
        }
        public static float DELFILE_MSGL_Increment
        {
            get { return 0.01F; }
        }
        public static byte DELFILE_MSGL_Precision
        {
            get { return 1; }
        }
        public static bool DELFILE_MSGL_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 DELFILE_MSGL_ArrayCount
        {
            get { return 0; }
        }
        public static string DELFILE_MSGL_Description
        {
            get { return "File Name Length"; }
        }
        public static UInt32 DELFILE_MSGL_ParameterNumber
        {
            get { return 2; }
        }
        public static UInt32 DELFILE_MSGL_MaxParameterSize
        {
            get { return 4; }
        }
        public static UInt32 DELFILE_MSGL_PropertyID
        {
            get { return 237; }
        }

        public static UInt32 DELFILE_MSG_Max
        {
            // 8192 is the same string-length limit that IsValidDELFILE_MSG checks.
            get { return 8192; }
        }
        public static UInt32 DELFILE_MSG_Min
        {
            get { return 0; }
        }
        public static UInt32 DELFILE_MSG_Default
        {
            get { return 0; }
        }
        public static UInt32 DELFILE_MSG_Increment
        {
            get { return 1; }
        }
        public static byte DELFILE_MSG_Precision
        {
            get { return 1; }
        }
        public static bool DELFILE_MSG_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 DELFILE_MSG_ArrayCount
        {
            get { return 0; }
        }
        public static string DELFILE_MSG_Description
        {
            get { return "File Name"; }
        }
        public static UInt32 DELFILE_MSG_ParameterNumber
        {
            get { return 3; }
        }
        public static UInt32 DELFILE_MSG_MaxParameterSize
        {
            // The width is zero because the string is not fixed-width. It is appended raw at the
            // end of the command payload, so it adds nothing to GetEPAPayloadLength.
            get { return 0; }
        }
        public static UInt32 DELFILE_MSG_PropertyID
        {
            get { return 238; }
        }

        public static UInt32 ID_Max
        {
            // 4294967040 is the highest value IsValidID accepts. Larger UInt32 values are refused
            // by the ID setter.
            get { return 4294967040; }
        }
        public static UInt32 ID_Min
        {
            get { return 0; }
        }
        public static UInt32 ID_Default
        {
            get { return 0; }
        }
        public static UInt32 ID_Increment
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
        public static UInt32 ID_ArrayCount
        {
            get { return 0; }
        }
        public static string ID_Description
        {
            get { return ""; }
        }
        public static UInt32 ID_ParameterNumber
        {
            get { return 0; }
        }
        public static UInt32 ID_MaxParameterSize
        {
            get { return 0; }
        }
        public static UInt32 ID_PropertyID
        {
            get { return 257; }
        }

        #endregion


        #region Public Methods
        //------------------------------------------------------------------------------
        // Additional Public Methods
        //------------------------------------------------------------------------------
        public virtual void SetDefaultValues()
        {
            // Each default must pass its own validator, since these go through the setters. 0 and
            // the empty string do.
            DELFILE_BXN = 0F;
            DELFILE_FT = 0F;
            DELFILE_MSGL = 0F;
            DELFILE_MSG = "";
            ID = 0;
        }
        public void SetValues(CDELFILE delfile)
        {
            // Reads the source through its getters and writes through this object's setters, so
            // values valid in the source are accepted here.
            DELFILE_BXN = delfile.DELFILE_BXN;
            DELFILE_FT = delfile.DELFILE_FT;
            DELFILE_MSGL = delfile.DELFILE_MSGL;
            DELFILE_MSG = delfile.DELFILE_MSG;
            ID = delfile.ID;
        }
        public override bool Equals(Object other)
        {
            // Compares the five raw struct fields, and floats must match exactly. Event
            // subscribers play no part, so two objects holding the same values are equal.
            return (other is CDELFILE &&
                    this._DELFILE.DELFILE_BXN == ((CDELFILE)other)._DELFILE.DELFILE_BXN &&
                    this._DELFILE.DELFILE_FT == ((CDELFILE)other)._DELFILE.DELFILE_FT &&
                    this._DELFILE.DELFILE_MSGL == ((CDELFILE)other)._DELFILE.DELFILE_MSGL &&
                    this._DELFILE.DELFILE_MSG == ((CDELFILE)other)._DELFILE.DELFILE_MSG &&
                    this._DELFILE.ID == ((CDELFILE)other)._DELFILE.ID);
        }
        public override int GetHashCode()
        {
            // unchecked lets the 17/31 multiply-add wrap on overflow instead of throwing in a
            // checked build. It hashes the same five fields that Equals compares, and a null
            // string counts as 0, so equal objects always hash alike.
            unchecked
            {
                int hash = 17;
                hash = (hash * 31) + _DELFILE.DELFILE_BXN.GetHashCode();
                hash = (hash * 31) + _DELFILE.DELFILE_FT.GetHashCode();
                hash = (hash * 31) + _DELFILE.DELFILE_MSGL.GetHashCode();
                hash = (hash * 31) + (_DELFILE.DELFILE_MSG == null ? 0 : _DELFILE.DELFILE_MSG.GetHashCode());
                hash = (hash * 31) + _DELFILE.ID.GetHashCode();
                return hash;
            }
        }
        public virtual bool IsValid()
        {
            return (IsValidDELFILE_BXN(_DELFILE.DELFILE_BXN) ||
                    IsValidDELFILE_FT(_DELFILE.DELFILE_FT) ||
                    IsValidDELFILE_MSGL(_DELFILE.DELFILE_MSGL) ||
                    IsValidDELFILE_MSG(_DELFILE.DELFILE_MSG) ||
                    IsValidID(_DELFILE.ID));
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
                    
            // The header gets the DELFILE data type and version 1. SetPayloadData refuses any
            // payload whose type differs.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.DELFILE, 1); //!{HEADERPAYLOADTYPE} !{PAYLOADVERSIONNUMBER}
            
            try
            {
                // The string is wrapped in its own payload first, because its length is needed to
                // size the outer buffer.
                C1Packet.SPayload DELFILE_MSGPayload = C1Packet.CreateStringPayload(_DELFILE.DELFILE_MSG, 0);
                
                UInt32 index = 0;
                // Three floats (12 bytes), plus the string payload length L, plus 4 for the ID.
                // For example, with L = 20 the buffer is 36 bytes and the ID lands at offset 32.
                UInt32 tempPayloadLength = (sizeof(float) + sizeof(float) + sizeof(float) + DELFILE_MSGPayload.Header.PayloadLength + sizeof(UInt32));

                // BitConverter writes each number in the machine's byte order, so the writer and
                // the reader must run with the same endianness.
                payload.Payload = new byte[tempPayloadLength];

//!{COPYBEGIN}
                BitConverter.GetBytes(_DELFILE.DELFILE_BXN).CopyTo(payload.Payload, index); // (float) = !{MEMBERTYPE}
                // Each write advances index by the size of what was written. That leaves BXN at 0,
                // FT at 4, MSGL at 8 and the string payload from 12.
                index += sizeof(float);
//!{COPYEND}

//!{COPYBEGIN}
                BitConverter.GetBytes(_DELFILE.DELFILE_FT).CopyTo(payload.Payload, index); // (float) = !{MEMBERTYPE}
                index += sizeof(float);
//!{COPYEND}

//!{COPYBEGIN}
                BitConverter.GetBytes(_DELFILE.DELFILE_MSGL).CopyTo(payload.Payload, index); // (float) = !{MEMBERTYPE}
                index += sizeof(float);
//!{COPYEND}

    //!{COPYBEGIN}
                C1Packet.PayloadToByteArray(DELFILE_MSGPayload).CopyTo(payload.Payload, index); // (CPayload) = !{MEMBERTYPE}
                // Advances by the header's PayloadLength, the same figure used to size the buffer,
                // so the ID follows directly after the string bytes.
                index += DELFILE_MSGPayload.Header.PayloadLength;
    //!{COPYEND}

//!{COPYBEGIN}
                BitConverter.GetBytes(_DELFILE.ID).CopyTo(payload.Payload, index); // (UInt32) = !{MEMBERTYPE}
                index += sizeof(UInt32);
//!{COPYEND}
                                
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception while building or copying makes the method return false. The
                // payload keeps the header set by InitPayload.
                success = false;
            }
            
            return (success);
        }
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool success = true;
            
            // Only the DELFILE data type is accepted. Any other type returns false without
            // touching a field.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.DELFILE) //!{HEADERPAYLOADTYPE}
            {
                try
                {
                    UInt32 index = 0;

//!{SETBEGIN}
                    DELFILE_BXN = BitConverter.ToSingle(payload.Payload, (int)index); // (float) = !{MEMBERTYPE}
                    // These reads mirror GetPayloadData's offsets 0, 4 and 8. Each goes through a
                    // setter, so an out-of-range number is skipped, the field keeps its old value,
                    // and reading goes on.
                    index += sizeof(float);
//!{SETEND}

//!{SETBEGIN}
                    DELFILE_FT = BitConverter.ToSingle(payload.Payload, (int)index); // (float) = !{MEMBERTYPE}
                    index += sizeof(float);
//!{SETEND}

//!{SETBEGIN}
                    DELFILE_MSGL = BitConverter.ToSingle(payload.Payload, (int)index); // (float) = !{MEMBERTYPE}
                    index += sizeof(float);
//!{SETEND}

    //!{SETBEGIN}
                    C1Packet.SPayload DELFILE_MSGPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index); // (CPayload) = !{MEMBERTYPE}
                    // The bytes are decoded as UTF-8. A result over 8192 characters is rejected by
                    // the setter, and the old string stays.
                    DELFILE_MSG = Encoding.UTF8.GetString(DELFILE_MSGPayload.Payload);
    //!{SETEND}

    //!{SETBEGIN}
                    if (!isCopy) // MEMBERREADONLY:*
                    {
                        // When isCopy is true, the ID in the bytes is not applied and the object
                        // keeps its own ID.
                        ID = BitConverter.ToUInt32(payload.Payload, (int)index); // (UInt32) = !{MEMBERTYPE}
                    }
                    // index moves past the ID bytes whether or not they were applied.
                    index += sizeof(UInt32);
    //!{SETEND}
                }
                catch
                {
                    // A short or malformed buffer throws before all reads finish. Fields set
                    // before the failure keep their new values, so a false result can leave the
                    // object partly updated.
                    success = false;
                }
            }
            else
            {
                success = false;
            }
            
            return (success);
        }
        
        public virtual void GetEPAConfigString(ref string configString)
        {
            // The prefix is the block number and this record's ID, each followed by a comma.
            string objectIDString = string.Format("{0},{1},", Constants.DELFILE_BlockNumber, ID); // GROUPINDEX.*
            GetEPAConfigString(objectIDString, ref configString);
        }
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // Each line is the prefix, then the block number, the parameter number and the value,
            // ending in CRLF. For block B, ID 1, parameter number P and BXN 12.5, the line reads
            // "B,1,B,P,12.5". Values are formatted with the current culture. Lines are appended,
            // and the ID gets no line of its own, only the prefix.
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.DELFILE_BlockNumber, Constants.DELFILE_BXN_ParameterNumber, DELFILE_BXN); // BLOCKID.*,0,0
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.DELFILE_BlockNumber, Constants.DELFILE_FT_ParameterNumber, DELFILE_FT); // BLOCKID.*,0,1
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.DELFILE_BlockNumber, Constants.DELFILE_MSGL_ParameterNumber, DELFILE_MSGL); // BLOCKID.*,0,2
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.DELFILE_BlockNumber, Constants.DELFILE_MSG_ParameterNumber, DELFILE_MSG); // BLOCKID.*,0,3
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Overwrites configString rather than appending to it, unlike GetEPAConfigString.
            configString = string.Format("{0},{1}", Constants.DELFILE_BlockNumber, ID); // GROUPINDEX.!{GROUPINDEXKEY}
        }

        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            // Only sub-block 0 with parameters 0–3 produces text. Any other combination leaves
            // macrostring as it was passed in. Cases 0–3 line up with the static ParameterNumber
            // values of BXN, FT, MSGL and MSG.
            if (subBlockNumber == 0) //!{SUBBLOCK}
            {
                switch (parameterNumber)
                {
                    case 0: // !{PARAMETER}
                    macrostring = string.Format("{0},{1}", prefix, DELFILE_BXN); // !{MEMBERNAME}
                    break;
                    case 1: // !{PARAMETER}
                    macrostring = string.Format("{0},{1}", prefix, DELFILE_FT); // !{MEMBERNAME}
                    break;
                    case 2: // !{PARAMETER}
                    macrostring = string.Format("{0},{1}", prefix, DELFILE_MSGL); // !{MEMBERNAME}
                    break;
                    case 3: // !{PARAMETER}
                    macrostring = string.Format("{0},{1}", prefix, DELFILE_MSG); // !{MEMBERNAME}
                    break;
                }
            }
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Sums the widths: 4 + 2 + 4 + 0 + 0 = 10. This counts only the fixed-width numbers,
            // not the length of the string text appended after them.
            UInt32 payloadSize = (DELFILE_BXN_MaxParameterSize + DELFILE_FT_MaxParameterSize + DELFILE_MSGL_MaxParameterSize + DELFILE_MSG_MaxParameterSize + ID_MaxParameterSize);
            payloadLength = string.Format("{0}", payloadSize);
        }
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Each number is encoded by ConvertNumberToString within its MaxParameterSize width,
            // and is given the length of its default ToString text. Appending keeps the order BXN,
            // FT, MSGL.
            payload += C1Packet.ConvertNumberToString(DELFILE_BXN, DELFILE_BXN_MaxParameterSize, DELFILE_BXN.ToString().Length); // !{MEMBERNAME)}
            payload += C1Packet.ConvertNumberToString(DELFILE_FT, DELFILE_FT_MaxParameterSize, DELFILE_FT.ToString().Length); // !{MEMBERNAME)}
            payload += C1Packet.ConvertNumberToString(DELFILE_MSGL, DELFILE_MSGL_MaxParameterSize, DELFILE_MSGL.ToString().Length); // !{MEMBERNAME)}
            // The string goes last, with no width or terminator. SetEPACommandPayload takes
            // everything after the numbers as the string.
            payload += DELFILE_MSG; // !{MEMBERNAME)}
        }
        public virtual void SetEPACommandPayload(string payload)
        {
            int startIndex = 0;

            // ConvertStringToNumber advances startIndex by ref. It consumes widths 4, 2 and 4 in
            // the same order GetEPACommandPayload wrote them, and each value then passes through
            // its validating setter.
            DELFILE_BXN = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIndex, DELFILE_BXN_MaxParameterSize)); // !{MEMBERNAME)}
            DELFILE_FT = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIndex, DELFILE_FT_MaxParameterSize)); // !{MEMBERNAME)}
            DELFILE_MSGL = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIndex, DELFILE_MSGL_MaxParameterSize)); // !{MEMBERNAME)}
            // Whatever remains after the numeric fields is the string. An empty remainder gives an
            // empty string.
            DELFILE_MSG = payload.Substring(startIndex); // !{MEMBERNAME)}
        }
        
        #endregion


        #region Protected Methods
        //------------------------------------------------------------------------------
        // Protected Methods
        //------------------------------------------------------------------------------
        protected bool IsValidDELFILE_BXN(float delfile_bxn)
        {
            bool valid = true;
            
            // Scales by 1000 and rounds to Int64 so the range and the 0.01 step can be checked on
            // integers. For example, 12.34 becomes 12340: it lies within -999000..9999000 and is a
            // multiple of Convert.ToInt64(0.01F*1000) = 10, so it is valid. 12.345 becomes 12345,
            // leaving remainder 5, so it is rejected.
            if ((Convert.ToInt64(delfile_bxn * 1000) < Convert.ToInt64(-999 * 1000)) ||
                (Convert.ToInt64(delfile_bxn * 1000) > Convert.ToInt64(9999 * 1000)))
            {
                valid = false;
            }
            else if ((Convert.ToInt64(delfile_bxn * 1000) % Convert.ToInt64(0.01F * 1000) != 0) && (delfile_bxn != 9999))
            {
                valid = false;
            }

            return (valid);
        }
        protected bool IsValidDELFILE_FT(float delfile_ft)
        {
            bool valid = true;
            
            // Same scheme with the narrower range -9..99. For example, 99.5 becomes 99500, above
            // 99000, so it is rejected. -9.01 becomes -9010, below -9000, and is also rejected.
            if ((Convert.ToInt64(delfile_ft * 1000) < Convert.ToInt64(-9 * 1000)) ||
                (Convert.ToInt64(delfile_ft * 1000) > Convert.ToInt64(99 * 1000)))
            {
                valid = false;
            }
            else if ((Convert.ToInt64(delfile_ft * 1000) % Convert.ToInt64(0.01F * 1000) != 0) && (delfile_ft != 99))
            {
                valid = false;
            }

            return (valid);
        }
        protected bool IsValidDELFILE_MSGL(float delfile_msgl)
        {
            bool valid = true;
            
            // MSGL uses the same range and the same 0.01 step as BXN.
            if ((Convert.ToInt64(delfile_msgl * 1000) < Convert.ToInt64(-999 * 1000)) ||
                (Convert.ToInt64(delfile_msgl * 1000) > Convert.ToInt64(9999 * 1000)))
            {
                valid = false;
            }
            else if ((Convert.ToInt64(delfile_msgl * 1000) % Convert.ToInt64(0.01F * 1000) != 0) && (delfile_msgl != 9999))
            {
                valid = false;
            }

            return (valid);
        }
        protected bool IsValidDELFILE_MSG(string delfile_msg)
        {
            bool valid = true;
            
            // null and anything longer than 8192 characters are refused. An empty string passes.
            if ((delfile_msg == null) ||
                (delfile_msg.Length < 0) ||
                (delfile_msg.Length > 8192))
            {
                valid = false;
            }
            
            return (valid);
        }
        protected bool IsValidID(UInt32 id)
        {
            bool valid = true;
            
            // Accepts 0 through 4294967040, so only the top 255 UInt32 values are rejected.
            if ((id < 0) ||
                (id > 4294967040))
            {
                valid = false;
            }
            else if (((id - 0) % 1 != 0) && (id != 4294967040))
            {
                valid = false;
            }

            return (valid);
        }


        #endregion


        #region Events
        //------------------------------------------------------------------------------
        // Events
        //------------------------------------------------------------------------------
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // With no subscribers the event field is null and nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
