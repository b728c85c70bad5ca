using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
    /// <summary>
    /// DISCOVERY message block: TCP port address, status and device ID, then the MSGL and MSG pair.
    /// </summary>
    public class CDISCOVERY : IDISCOVERY, INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SDISCOVERY
        {
            public decimal DISCOVERY_PA;
            public string DISCOVERY_ST;
            public decimal DISCOVERY_VDID;
            public decimal DISCOVERY_MSGL;
            public string DISCOVERY_MSG;
            public uint ID;
        };

        private SDISCOVERY _DISCOVERY;

        public CDISCOVERY()
        {
            _DISCOVERY.DISCOVERY_ST = string.Empty;
            _DISCOVERY.DISCOVERY_MSG = string.Empty;
            SetDefaultValues();
        }

        public CDISCOVERY(CDISCOVERY discovery) : this()
        {
            SetValues(discovery);
        }

        public decimal DISCOVERY_PA
        {
            get { return _DISCOVERY.DISCOVERY_PA; }
            set
            {
                decimal newData = value;
                if (newData > Constants.DISCOVERY_PA_Max) newData = Constants.DISCOVERY_PA_Max;
                if (newData < Constants.DISCOVERY_PA_Min) newData = Constants.DISCOVERY_PA_Min;
                if (IsValidDISCOVERY_PA(newData))
                {
                    _DISCOVERY.DISCOVERY_PA = newData;
                    OnPropertyChanged("DISCOVERY_PA");
                }
            }
        }

        public string DISCOVERY_ST
        {
            get { return _DISCOVERY.DISCOVERY_ST; }
            set
            {
                string newData = value;
                if (IsValidDISCOVERY_ST(newData))
                {
                    _DISCOVERY.DISCOVERY_ST = newData;
                    OnPropertyChanged("DISCOVERY_ST");
                }
            }
        }

        public decimal DISCOVERY_VDID
        {
            get { return _DISCOVERY.DISCOVERY_VDID; }
            set
            {
                decimal newData = value;
                if (newData > Constants.DISCOVERY_VDID_Max) newData = Constants.DISCOVERY_VDID_Max;
                if (newData < Constants.DISCOVERY_VDID_Min) newData = Constants.DISCOVERY_VDID_Min;
                if (IsValidDISCOVERY_VDID(newData))
                {
                    _DISCOVERY.DISCOVERY_VDID = newData;
                    OnPropertyChanged("DISCOVERY_VDID");
                }
            }
        }

        public decimal DISCOVERY_MSGL
        {
            get { return _DISCOVERY.DISCOVERY_MSGL; }
            set
            {
                decimal newData = value;
                if (newData > Constants.DISCOVERY_MSGL_Max) newData = Constants.DISCOVERY_MSGL_Max;
                if (newData < Constants.DISCOVERY_MSGL_Min) newData = Constants.DISCOVERY_MSGL_Min;
                if (IsValidDISCOVERY_MSGL(newData))
                {
                    _DISCOVERY.DISCOVERY_MSGL = newData;
                    OnPropertyChanged("DISCOVERY_MSGL");
                }
            }
        }

        public string DISCOVERY_MSG
        {
            get { return _DISCOVERY.DISCOVERY_MSG; }
            set
            {
                string newData = value;
                if (IsValidDISCOVERY_MSG(newData))
                {
                    _DISCOVERY.DISCOVERY_MSG = newData;
                    OnPropertyChanged("DISCOVERY_MSG");
                }
            }
        }

        public uint ID
        {
            get { return _DISCOVERY.ID; }
            set
            {
                uint newData = value;
                if (newData > 0xffffff00) newData = 0xffffff00;
                _DISCOVERY.ID = newData;
                OnPropertyChanged("ID");
            }
        }

        public virtual void SetDefaultValues()
        {
            DISCOVERY_PA = Constants.DISCOVERY_PA_Default;
            DISCOVERY_ST = "";
            DISCOVERY_VDID = Constants.DISCOVERY_VDID_Default;
            DISCOVERY_MSGL = Constants.DISCOVERY_MSGL_Default;
            DISCOVERY_MSG = "";
            ID = 0;
        }

        public void SetValues(CDISCOVERY discovery)
        {
            DISCOVERY_PA = discovery.DISCOVERY_PA;
            DISCOVERY_ST = discovery.DISCOVERY_ST;
            DISCOVERY_VDID = discovery.DISCOVERY_VDID;
            DISCOVERY_MSGL = discovery.DISCOVERY_MSGL;
            DISCOVERY_MSG = discovery.DISCOVERY_MSG;
            ID = discovery.ID;
        }

        public override bool Equals(object other)
        {
            return other is CDISCOVERY &&
                   _DISCOVERY.DISCOVERY_PA == ((CDISCOVERY)other)._DISCOVERY.DISCOVERY_PA &&
                   _DISCOVERY.DISCOVERY_ST == ((CDISCOVERY)other)._DISCOVERY.DISCOVERY_ST &&
                   _DISCOVERY.DISCOVERY_VDID == ((CDISCOVERY)other)._DISCOVERY.DISCOVERY_VDID &&
                   _DISCOVERY.DISCOVERY_MSGL == ((CDISCOVERY)other)._DISCOVERY.DISCOVERY_MSGL &&
                   _DISCOVERY.DISCOVERY_MSG == ((CDISCOVERY)other)._DISCOVERY.DISCOVERY_MSG &&
                   _DISCOVERY.ID == ((CDISCOVERY)other)._DISCOVERY.ID;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return IsValidDISCOVERY_PA(_DISCOVERY.DISCOVERY_PA) ||
                   IsValidDISCOVERY_ST(_DISCOVERY.DISCOVERY_ST) ||
                   IsValidDISCOVERY_VDID(_DISCOVERY.DISCOVERY_VDID) ||
                   IsValidDISCOVERY_MSGL(_DISCOVERY.DISCOVERY_MSGL) ||
                   IsValidDISCOVERY_MSG(_DISCOVERY.DISCOVERY_MSG);
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retVal = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.DISCOVERY, 2);
            try
            {
                uint Index = 0;
                C1Packet.SPayload DISCOVERY_ST_Payload = C1Packet.CreateStringPayload(_DISCOVERY.DISCOVERY_ST, 0);
                C1Packet.SPayload DISCOVERY_MSG_Payload = C1Packet.CreateStringPayload(_DISCOVERY.DISCOVERY_MSG, 0);
                payload.Payload = new byte[16u + DISCOVERY_ST_Payload.Header.PayloadLength + 16u + 16u + DISCOVERY_MSG_Payload.Header.PayloadLength + 4u];
                BitConverter.GetBytes((float)_DISCOVERY.DISCOVERY_PA).CopyTo(payload.Payload, Index);
                Index += 16;
                C1Packet.PayloadToByteArray(DISCOVERY_ST_Payload).CopyTo(payload.Payload, Index);
                Index += DISCOVERY_ST_Payload.Header.PayloadLength;
                BitConverter.GetBytes((float)_DISCOVERY.DISCOVERY_VDID).CopyTo(payload.Payload, Index);
                Index += 16;
                BitConverter.GetBytes((float)_DISCOVERY.DISCOVERY_MSGL).CopyTo(payload.Payload, Index);
                Index += 16;
                C1Packet.PayloadToByteArray(DISCOVERY_MSG_Payload).CopyTo(payload.Payload, Index);
                Index += DISCOVERY_MSG_Payload.Header.PayloadLength;
                BitConverter.GetBytes(_DISCOVERY.ID).CopyTo(payload.Payload, Index);
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                retVal = false;
            }
            return retVal;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool retVal = true;
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.DISCOVERY)
            {
                try
                {
                    uint Index = 0;
                    DISCOVERY_PA = (decimal)BitConverter.ToSingle(payload.Payload, (int)Index);
                    Index += 16;
                    C1Packet.SPayload DISCOVERY_ST_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref Index);
                    DISCOVERY_ST = Encoding.UTF8.GetString(DISCOVERY_ST_Payload.Payload);
                    DISCOVERY_VDID = (decimal)BitConverter.ToSingle(payload.Payload, (int)Index);
                    Index += 16;
                    DISCOVERY_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)Index);
                    Index += 16;
                    C1Packet.SPayload DISCOVERY_MSG_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref Index);
                    DISCOVERY_MSG = Encoding.UTF8.GetString(DISCOVERY_MSG_Payload.Payload);
                    if (isCopy != true)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)Index);
                    }
                }
                catch
                {
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }
            return retVal;
        }

        public virtual void GetEPAConfigString(ref string configString)
        {
            GetEPAConfigString(string.Format("{0},{1},", Constants.DISCOVERY_BlockNumber, ID), ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.DISCOVERY_BlockNumber, Constants.DISCOVERY_PA_ParameterNumber, DISCOVERY_PA);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.DISCOVERY_BlockNumber, Constants.DISCOVERY_ST_ParameterNumber, DISCOVERY_ST);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.DISCOVERY_BlockNumber, Constants.DISCOVERY_VDID_ParameterNumber, DISCOVERY_VDID);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.DISCOVERY_BlockNumber, Constants.DISCOVERY_MSGL_ParameterNumber, DISCOVERY_MSGL);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.DISCOVERY_BlockNumber, Constants.DISCOVERY_MSG_ParameterNumber, DISCOVERY_MSG);
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            configString = String.Format("{0},{1}", Constants.DISCOVERY_BlockNumber, ID);
        }

        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            if (parameterNumber == Constants.DISCOVERY_PA_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, DISCOVERY_PA);
            if (parameterNumber == Constants.DISCOVERY_ST_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, DISCOVERY_ST);
            if (parameterNumber == Constants.DISCOVERY_VDID_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, DISCOVERY_VDID);
            if (parameterNumber == Constants.DISCOVERY_MSGL_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, DISCOVERY_MSGL);
            if (parameterNumber == Constants.DISCOVERY_MSG_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, DISCOVERY_MSG);
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            payloadLength = String.Format("{0}", Constants.DISCOVERY_PA_MaxParameterSize + Constants.DISCOVERY_ST_MaxParameterSize + Constants.DISCOVERY_VDID_MaxParameterSize + Constants.DISCOVERY_MSGL_MaxParameterSize + Constants.DISCOVERY_MSG_MaxParameterSize);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            payload += C1Packet.ConvertNumberToString((double)DISCOVERY_PA, Constants.DISCOVERY_PA_MaxParameterSize, DISCOVERY_PA.ToString().Length);
            payload += DISCOVERY_ST.PadRight(Constants.DISCOVERY_ST_MaxParameterSize);
            payload += C1Packet.ConvertNumberToString((double)DISCOVERY_VDID, Constants.DISCOVERY_VDID_MaxParameterSize, DISCOVERY_VDID.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)DISCOVERY_MSGL, Constants.DISCOVERY_MSGL_MaxParameterSize, DISCOVERY_MSGL.ToString().Length);
            payload += DISCOVERY_MSG;
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            DISCOVERY_PA = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, Constants.DISCOVERY_PA_MaxParameterSize);
            DISCOVERY_ST = payload.Substring(index, Constants.DISCOVERY_ST_MaxParameterSize);
            index += Constants.DISCOVERY_ST_MaxParameterSize;
            DISCOVERY_VDID = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, Constants.DISCOVERY_VDID_MaxParameterSize);
            DISCOVERY_MSGL = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, Constants.DISCOVERY_MSGL_MaxParameterSize);
            DISCOVERY_MSG = payload.Substring(index);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        protected bool IsValidDISCOVERY_PA(decimal value)
        {
            // Same step test as the sibling blocks: thousandths, with Max always accepted.
            return value >= Constants.DISCOVERY_PA_Min && value <= Constants.DISCOVERY_PA_Max &&
                   (Convert.ToInt64(value * 1000) % Convert.ToInt64(Constants.DISCOVERY_PA_Increment * 1000) == 0 || value == Constants.DISCOVERY_PA_Max);
        }

        protected bool IsValidDISCOVERY_ST(string value)
        {
            return value != null && value.Length <= 8192;
        }

        protected bool IsValidDISCOVERY_VDID(decimal value)
        {
            // Same step test as the sibling blocks: thousandths, with Max always accepted.
            return value >= Constants.DISCOVERY_VDID_Min && value <= Constants.DISCOVERY_VDID_Max &&
                   (Convert.ToInt64(value * 1000) % Convert.ToInt64(Constants.DISCOVERY_VDID_Increment * 1000) == 0 || value == Constants.DISCOVERY_VDID_Max);
        }

        protected bool IsValidDISCOVERY_MSGL(decimal value)
        {
            // Same step test as the sibling blocks: thousandths, with Max always accepted.
            return value >= Constants.DISCOVERY_MSGL_Min && value <= Constants.DISCOVERY_MSGL_Max &&
                   (Convert.ToInt64(value * 1000) % Convert.ToInt64(Constants.DISCOVERY_MSGL_Increment * 1000) == 0 || value == Constants.DISCOVERY_MSGL_Max);
        }

        protected bool IsValidDISCOVERY_MSG(string value)
        {
            return value != null && value.Length <= 8192;
        }

    }
}
