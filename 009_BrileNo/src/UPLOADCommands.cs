namespace BrileNo
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Holds one upload command's box number, file type, name length, file name and ID. Every
    /// assignment is checked against the ranges below.
    /// </summary>
    public class CUPLOAD : IUPLOAD, INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SUPLOAD
        {
            public decimal UPLOAD_BXN;
            public decimal UPLOAD_FT;
            public decimal UPLOAD_MSGL;
            public string UPLOAD_MSG;
            public uint ID;
        }

        private SUPLOAD _UPLOAD;

        public CUPLOAD()
        {
            // The struct's string starts out null. Setting it here keeps the getter from returning
            // null even if an override of SetDefaultValues skips the name.
            _UPLOAD.UPLOAD_MSG = string.Empty;

            SetDefaultValues();
        }

        public CUPLOAD(CUPLOAD upload): this()
        {
            // Values are copied through the setters, so each one is validated again and raises
            // PropertyChanged.
            SetValues(upload);
        }

        ~CUPLOAD()
        {
        }

        public decimal UPLOAD_BXN
        {
            get { return _UPLOAD.UPLOAD_BXN; }
            set
            {
                // A value that fails validation is dropped silently: the old value stays and no
                // event is raised. Callers that assign parsed input get no error for it.
                if(IsValidUPLOAD_BXN(value))
                {
                    _UPLOAD.UPLOAD_BXN = value;
                    OnPropertyChanged("UPLOAD_BXN");
                }
            }
        }

        public decimal UPLOAD_FT
        {
            get { return _UPLOAD.UPLOAD_FT; }
            set
            {
                if(IsValidUPLOAD_FT(value))
                {
                    _UPLOAD.UPLOAD_FT = value;
                    OnPropertyChanged("UPLOAD_FT");
                }
            }
        }

        public decimal UPLOAD_MSGL
        {
            get { return _UPLOAD.UPLOAD_MSGL; }
            set
            {
                if(IsValidUPLOAD_MSGL(value))
                {
                    _UPLOAD.UPLOAD_MSGL = value;
                    OnPropertyChanged("UPLOAD_MSGL");
                }
            }
        }

        public string UPLOAD_MSG
        {
            get { return _UPLOAD.UPLOAD_MSG; }
            set
            {
                if(IsValidUPLOAD_MSG(value))
                {
                    _UPLOAD.UPLOAD_MSG = value;
                    OnPropertyChanged("UPLOAD_MSG");
                }
            }
        }

        public uint ID
        {
            get { return _UPLOAD.ID; }
            set
            {
                if(IsValidID(value))
                {
                    _UPLOAD.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// The validators hard-code these same limits and the 0.01 step, so change both together.
        /// </summary>
        public static decimal UPLOAD_BXN_Max              { get { return Constants.UPLOAD_BXN_Max; } }
        public static decimal UPLOAD_BXN_Min              { get { return Constants.UPLOAD_BXN_Min; } }
        public static decimal UPLOAD_BXN_Default          { get { return Constants.UPLOAD_BXN_Default; } }
        public static decimal UPLOAD_BXN_Increment        { get { return Constants.UPLOAD_BXN_Increment; } }
        public static byte UPLOAD_BXN_Precision         { get { return 1;    } }

        public static bool UPLOAD_BXN_ReadOnly          { get { return false; } }
        public static uint UPLOAD_BXN_ArrayCount        { get { return 0;    } }
        public static string UPLOAD_BXN_Description     { get { return "Box Number"; } }
        public static uint UPLOAD_BXN_ParameterNumber   { get { return Constants.UPLOAD_BXN_ParameterNumber;    } }
        public static uint UPLOAD_BXN_MaxParameterSize  { get { return Constants.UPLOAD_BXN_MaxParameterSize;    } }
        public static uint UPLOAD_BXN_PropertyID        { get { return Constants.UPLOAD_BXN_PropertyID;  } }

        public static decimal UPLOAD_FT_Max               { get { return Constants.UPLOAD_FT_Max; } }
        public static decimal UPLOAD_FT_Min               { get { return  Constants.UPLOAD_FT_Min; } }
        public static decimal UPLOAD_FT_Default           { get { return Constants.UPLOAD_FT_Default; } }
        public static decimal UPLOAD_FT_Increment         { get { return Constants.UPLOAD_FT_Increment; } }
        public static byte UPLOAD_FT_Precision          { get { return 1;    } }

        public static bool UPLOAD_FT_ReadOnly           { get { return false; } }
        public static uint UPLOAD_FT_ArrayCount         { get { return 0;    } }
        public static string UPLOAD_FT_Description      { get { return "File Type"; } }
        public static uint UPLOAD_FT_ParameterNumber    { get { return Constants.UPLOAD_FT_ParameterNumber;    } }
        public static uint UPLOAD_FT_MaxParameterSize   { get { return Constants.UPLOAD_FT_MaxParameterSize;    } }
        public static uint UPLOAD_FT_PropertyID         { get { return Constants.UPLOAD_FT_PropertyID;  } }

        public static decimal UPLOAD_MSGL_Max             { get { return Constants.UPLOAD_MSGL_Max; } }
        public static decimal UPLOAD_MSGL_Min             { get { return Constants.UPLOAD_MSGL_Min; } }
        public static decimal UPLOAD_MSGL_Default         { get { return Constants.UPLOAD_MSGL_Default; } }
        public static decimal UPLOAD_MSGL_Increment       { get { return Constants.UPLOAD_MSGL_Increment; } }
        public static byte UPLOAD_MSGL_Precision        { get { return 1;    } }

        public static bool UPLOAD_MSGL_ReadOnly         { get { return false; } }
        public static uint UPLOAD_MSGL_ArrayCount       { get { return 0;    } }
        public static string UPLOAD_MSGL_Description    { get { return "File Name Length"; } }
        public static uint UPLOAD_MSGL_ParameterNumber  { get { return Constants.UPLOAD_MSGL_ParameterNumber;    } }
        public static uint UPLOAD_MSGL_MaxParameterSize { get { return Constants.UPLOAD_MSGL_MaxParameterSize;    } }
        public static uint UPLOAD_MSGL_PropertyID       { get { return Constants.UPLOAD_MSGL_PropertyID;  } }

        /// <summary>
        /// For the file name these limits are a length in characters, matching the 8192 check in
        /// IsValidUPLOAD_MSG.
        /// </summary>
        public static uint UPLOAD_MSG_Max               { get { return   Constants.UPLOAD_MSG_Max; } }
        public static uint UPLOAD_MSG_Min               { get { return      Constants.UPLOAD_MSG_Min; } }
        public static uint UPLOAD_MSG_Default           { get { return      Constants.UPLOAD_MSG_Default; } }
        public static uint UPLOAD_MSG_Increment         { get { return      Constants.UPLOAD_MSG_Increment; } }
        public static byte UPLOAD_MSG_Precision         { get { return      1;    } }

        public static bool UPLOAD_MSG_ReadOnly          { get { return false; } }
        public static uint UPLOAD_MSG_ArrayCount        { get { return 0;    } }
        public static string UPLOAD_MSG_Description     { get { return "File Name"; } }
        public static uint UPLOAD_MSG_ParameterNumber   { get { return Constants.UPLOAD_MSG_ParameterNumber;    } }
        public static uint UPLOAD_MSG_MaxParameterSize  { get { return Constants.UPLOAD_MSG_MaxParameterSize;    } }
        public static uint UPLOAD_MSG_PropertyID        { get { return Constants.UPLOAD_MSG_PropertyID;  } }

        public static uint ID_Max                       { get { return Constants.ID_Max;  } }
        public static uint ID_Min                       { get { return          Constants.ID_Min;  } }
        public static uint ID_Default                   { get { return          Constants.ID_Default;  } }
        public static uint ID_Increment                 { get { return          Constants.ID_Increment;  } }
        public static byte ID_Precision                 { get { return          1;    } }

        public static bool ID_ReadOnly                  { get { return false; } }
        public static uint ID_ArrayCount                { get { return 0;    } }
        public static string ID_Description             { get { return ""; } }
        public static uint ID_ParameterNumber           { get { return Constants.ID_ParameterNumber;    } }
        public static uint ID_MaxParameterSize          { get { return Constants.ID_MaxParameterSize;    } }
        public static uint ID_PropertyID                { get { return Constants.ID_PropertyID;  } }

        public virtual void SetDefaultValues()
        {
            UPLOAD_BXN    = 0;
            UPLOAD_FT     = 0;
            UPLOAD_MSGL   = 0;
            UPLOAD_MSG    = "";
            ID            = 0;
        }

        public void SetValues(CUPLOAD upload)
        {
            UPLOAD_BXN    = upload.UPLOAD_BXN;
            UPLOAD_FT     = upload.UPLOAD_FT;
            UPLOAD_MSGL   = upload.UPLOAD_MSGL;
            UPLOAD_MSG    = upload.UPLOAD_MSG;
            ID            = upload.ID;
        }

        public override bool Equals(object other)
        {
            // Floats are compared exactly and the file name is compared ordinally.
            return other is CUPLOAD &&
                _UPLOAD.UPLOAD_BXN    == ((CUPLOAD)other)._UPLOAD.UPLOAD_BXN  &&
                _UPLOAD.UPLOAD_FT     == ((CUPLOAD)other)._UPLOAD.UPLOAD_FT  &&
                _UPLOAD.UPLOAD_MSGL   == ((CUPLOAD)other)._UPLOAD.UPLOAD_MSGL  &&
                _UPLOAD.UPLOAD_MSG    == ((CUPLOAD)other)._UPLOAD.UPLOAD_MSG  &&
                _UPLOAD.ID            == ((CUPLOAD)other)._UPLOAD.ID;

            }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return
                IsValidUPLOAD_BXN(_UPLOAD.UPLOAD_BXN ) ||
                IsValidUPLOAD_FT(_UPLOAD.UPLOAD_FT ) ||
                IsValidUPLOAD_MSGL(_UPLOAD.UPLOAD_MSGL ) ||
                IsValidUPLOAD_MSG(_UPLOAD.UPLOAD_MSG ) ||
                IsValidID(_UPLOAD.ID)
                ;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool bSuccess = true;

            // Payload type 13 is the only type SetPayloadData accepts.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.UPLOAD, 2);

            try
            {
                C1Packet.SPayload l_payload_UPLOAD_MSG = C1Packet.CreateStringPayload(_UPLOAD.UPLOAD_MSG, 0);

                uint index   = 0;
                // Layout: the box number, file type and name length are floats at offsets 0, 4 and
                // 8. The nested name payload starts at 12, and the ID comes after it. For example,
                // if the name payload length is 20, the ID sits at 32 and the buffer is 36 bytes.
                uint payload_size = 4 + 4 + 4 + l_payload_UPLOAD_MSG.Header.PayloadLength + 4;

                payload.Payload = new byte[payload_size];

                // BitConverter writes in host byte order, and SetPayloadData reads with
                // BitConverter too.
                BitConverter.GetBytes((float)_UPLOAD.UPLOAD_BXN).CopyTo(payload.Payload, index);
                index += 4;

                BitConverter.GetBytes((float)_UPLOAD.UPLOAD_FT).CopyTo(payload.Payload, index);
                index += 4;

                BitConverter.GetBytes((float)_UPLOAD.UPLOAD_MSGL).CopyTo(payload.Payload, index);
                index += 4;

                C1Packet.PayloadToByteArray(l_payload_UPLOAD_MSG).CopyTo(payload.Payload, index);
                index += l_payload_UPLOAD_MSG.Header.PayloadLength;

                BitConverter.GetBytes(_UPLOAD.ID).CopyTo(payload.Payload, index);
                index += 4;

                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception gives false, and the payload may be left partly filled.
                bSuccess = false;
            }

            return bSuccess;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool bSuccess = true;

            if(payload.Header.PayloadType == (ushort)Constants.EDataType.UPLOAD)
            {
                try
                {
                    uint index = 0;

                    // Fields are assigned one at a time, so if a later read throws, the earlier
                    // fields have already changed.
                    UPLOAD_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                    index += 4;

                    UPLOAD_FT = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                    index += 4;

                    UPLOAD_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                    index += 4;

                    // The index is passed by ref, so the ID is read from the position just past
                    // the nested name payload.
                    C1Packet.SPayload l_payload_UPLOAD_MSG = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    UPLOAD_MSG = Encoding.UTF8.GetString(l_payload_UPLOAD_MSG.Payload);

                    // When copying, the receiver keeps its own ID. The index still advances so the
                    // layout stays aligned.
                    if(!isCopy){
                        ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    }
                    index += 4;

                }
                catch
                {
                    bSuccess = false;
                }
            }
            else
            {
                bSuccess = false;
            }

            return bSuccess; 
        }

        public virtual void GetEPAConfigString(ref string configString)
        {
            const ushort blockNumber = 0;
            // Each line starts with "0,<ID>,", then the block version, the parameter number and
            // the value. For example, ID 1 with box number 12.5 gives "0,1,0,0,12.5\r\n". Floats
            // are formatted with the current culture.
            string configBeginning = string.Format("{0},{1},", blockNumber, ID);

            GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            const ushort blockVersion = 0;

            // Lines are appended, so the caller's existing text is kept.
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, blockVersion, Constants.UPLOAD_BXN_ParameterNumber, UPLOAD_BXN);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, blockVersion, Constants.UPLOAD_FT_ParameterNumber, UPLOAD_FT);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, blockVersion, Constants.UPLOAD_MSGL_ParameterNumber, UPLOAD_MSGL);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, blockVersion, Constants.UPLOAD_MSG_ParameterNumber, UPLOAD_MSG);
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            const ushort blockVersion = 0;
            // This replaces the string instead of appending to it, unlike GetEPAConfigString.
            configString = string.Format("{0},{1}", blockVersion, ID);
        }

        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            // Only sub-block 0 and parameters 0 to 3 produce output. For any other input the
            // string is left unchanged.
            if(subBlockNumber == 0)
            {
                    switch(parameterNumber)
                {
                    case 0:
                        macrostring = string.Format("{0},{1}", prefix, UPLOAD_BXN);
                        break;

                    case 1:
                        macrostring = string.Format("{0},{1}", prefix, UPLOAD_FT);
                        break;

                    case 2:
                        macrostring = string.Format("{0},{1}", prefix, UPLOAD_MSGL);
                        break;

                    case 3:
                        macrostring = string.Format("{0},{1}", prefix, UPLOAD_MSG);
                        break;
                }
            }
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // With sizes 4 + 2 + 4 + 0 + 0, the length is always 10. The file name counts as 0 and
            // the ID is not part of the text payload.
            uint commandLength = UPLOAD_BXN_MaxParameterSize +
                                 UPLOAD_FT_MaxParameterSize +
                                 UPLOAD_MSGL_MaxParameterSize +
                                 UPLOAD_MSG_MaxParameterSize +
                                 ID_MaxParameterSize;
            payloadLength = string.Format("{0}", commandLength);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {

            // Numbers are written in fixed widths of 4, 2 and 4. The file name follows with no
            // length prefix, so a reader takes everything after the numbers as the name. The ID is
            // not written.
            payload += C1Packet.ConvertNumberToString((double)UPLOAD_BXN, UPLOAD_BXN_MaxParameterSize, UPLOAD_BXN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)UPLOAD_FT, UPLOAD_FT_MaxParameterSize, UPLOAD_FT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)UPLOAD_MSGL, UPLOAD_MSGL_MaxParameterSize, UPLOAD_MSGL.ToString().Length);
            payload += UPLOAD_MSG;
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            int position = 0;

            // Fields must be read in the same order and widths as GetEPACommandPayload writes
            // them. The position advances by ref after each field.
            UPLOAD_BXN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref position, UPLOAD_BXN_MaxParameterSize));
            UPLOAD_FT = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref position, UPLOAD_FT_MaxParameterSize));
            UPLOAD_MSGL = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref position, UPLOAD_MSGL_MaxParameterSize));

            // Everything left after the numeric fields is the file name.
            UPLOAD_MSG = payload.Substring(position);

        }

        protected bool IsValidUPLOAD_BXN(decimal upload_bxn)
        {
            bool bSuccess = true;

            // Values are scaled by 1000 and must be multiples of 10, so at most two decimals pass.
            // For example, 12.34 becomes 12340 and is accepted, while 12.345 becomes 12345 and is
            // rejected. Convert.ToInt64 rounds rather than truncates, so a decimal product lying
            // just below 12340 still counts as 12340. The maximum is exempt from the step check.
            // The range is -999 to 9999.
            if((Convert.ToInt64(upload_bxn * 1000m) < Convert.ToInt64(-999.0m * 1000m)) || (Convert.ToInt64(upload_bxn * 1000m) > Convert.ToInt64(9999.0m * 1000m)))
            {
                bSuccess = false;
            }
            else if ((Convert.ToInt64(upload_bxn * 1000m) % Convert.ToInt64(10m)) != 0 && upload_bxn != 9999.0m)
            {
                bSuccess = false;
            }
            return bSuccess;
        }

        protected bool IsValidUPLOAD_FT(decimal upload_ft)
        {
            bool bSuccess = true;

            // Same two-decimal rule as the box number, with a range of -9 to 99. For example, 5.5
            // becomes 5500 and passes, and 100 is rejected.
            if ((Convert.ToInt64(upload_ft * 1000m) < Convert.ToInt64(-9.0m * 1000m)) || (Convert.ToInt64(upload_ft * 1000m) > Convert.ToInt64(99.0m * 1000m)))
            {
                bSuccess = false;
            }
            else if ((Convert.ToInt64(upload_ft * 1000m) % Convert.ToInt64(10m)) != 0 && upload_ft != 99.0m)
            {
                bSuccess = false;
            }
            return bSuccess;
        }

        protected bool IsValidUPLOAD_MSGL(decimal upload_msgl)
        {
            bool bSuccess = true;

            if((Convert.ToInt64(upload_msgl * 1000m) < Convert.ToInt64(-999.0m * 1000m)) || (Convert.ToInt64(upload_msgl * 1000m) > Convert.ToInt64(9999.0m * 1000m)))
            {
                bSuccess = false;
            }
            else if ((Convert.ToInt64(upload_msgl * 1000m) % Convert.ToInt64(10m)) != 0 && upload_msgl != 9999.0m)
            {
                bSuccess = false;
            }
            return bSuccess;
        }

        protected bool IsValidUPLOAD_MSG(string upload_msg)
        {
            bool bSuccess = true;
            // Null is rejected, and an empty name is accepted.
            if (upload_msg == null || upload_msg.Length <0 || upload_msg.Length > 8192)
            {
                bSuccess = false;
            }
            return bSuccess;
        }

        protected bool IsValidID(uint id)
        {
            bool bSuccess = true;

            if((id < 0) || (id > 4294967040))
            {
                bSuccess = false;
            }
            else if((id -0)%1 != 0 && id != 4294967040)
            {
                bSuccess = false;
            }

            return bSuccess;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised on every accepted assignment, even when the value is the same as before.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }


    }

    /// <summary>
    /// Wraps one CUPLOAD as command type 8 for packets and text commands.
    /// </summary>
    public class CUPLOADCmd : IUPLOADCmd, INotifyPropertyChanged
    {
        private CUPLOAD _UPLOAD = new CUPLOAD();

        public CUPLOADCmd()
        {
            SetDefaultValues();
        }

        public CUPLOADCmd(CUPLOADCmd uploadcmd): this()
        {
            SetValues(uploadcmd);
        }

        ~CUPLOADCmd()
        {
        }

        public CUPLOAD UPLOAD
        {
            get { return _UPLOAD; }
            set { _UPLOAD = value; }
        }

        public virtual void SetDefaultValues()
        {
            UPLOAD.SetDefaultValues();
            // The command defaults to ID 1, while a bare CUPLOAD defaults to 0.
            UPLOAD.ID = 1;
        }

        public void SetValues(CUPLOADCmd uploadcmd)
        {
            // Afterwards both commands refer to the same CUPLOAD instance, so a change made
            // through one shows through the other.
            UPLOAD = uploadcmd.UPLOAD;
        }

        public override bool Equals(object other)
        {
            return other is CUPLOADCmd &&
                _UPLOAD.Equals(((CUPLOADCmd)other)._UPLOAD);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return true;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            // Type 8 matches the check in SetPacketData and the text from GetEPACommandTypeString.
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.UPLOADCmd, 1);

            C1Packet.SPayload l_payload_UPLOAD;
            _UPLOAD.GetPayloadData(out l_payload_UPLOAD);

            uint index = 0;
            uint payload_length = l_payload_UPLOAD.Header.PayloadLength;

            packet.Payload.Payload = new byte[payload_length];

            C1Packet.PayloadToByteArray(l_payload_UPLOAD).CopyTo(packet.Payload.Payload, index);
            index += l_payload_UPLOAD.Header.PayloadLength;

            C1Packet.CalculatePacketLength(ref packet);

            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool bSuccess = true;

            if((packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.UPLOADCmd))
            {
                try
                {
                    uint index = 0;

                    // The packet body holds a single nested payload of type 13, which is unpacked
                    // here.
                    C1Packet.SPayload l_uploadPayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    // isCopy is false, so the ID is taken from the packet.
                    UPLOAD.SetPayloadData(l_uploadPayload, false);

                }
                catch
                {
                    bSuccess = false;
                }
            }
            else
            {
                bSuccess = false;
            }

            return bSuccess; 
        }

        public virtual void GetEPACommandTypeString(ref string commandType)
        {
            commandType = 8.ToString();
        }

        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            _UPLOAD.GetEPAPayloadLength(ref payloadLength);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // The payload is cleared first, because CUPLOAD.GetEPACommandPayload appends to what
            // it is given.
            payload = string.Empty;
            _UPLOAD.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            _UPLOAD.SetEPACommandPayload(payload);
        }

        public bool UPLOADEquals(CUPLOAD other)
        {
            return _UPLOAD.Equals(other);
        }

        #region Notify Property Changed
        public event PropertyChangedEventHandler PropertyChanged;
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
