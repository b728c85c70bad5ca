using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
    /// <summary>
    /// TELNET message block: box number, parameter number and value, then the MSGL and MSG pair.
    /// </summary>
    public class CTELNET : ITELNET, INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct STELNET
        {
            public decimal TELNET_BXN;
            public decimal TELNET_PN;
            public decimal TELNET_PV;
            public decimal TELNET_MSGL;
            public string TELNET_MSG;
            public uint ID;
        };

        private STELNET _TELNET;

        public CTELNET()
        {
            _TELNET.TELNET_MSG = string.Empty;
            SetDefaultValues();
        }

        public CTELNET(CTELNET telnet) : this()
        {
            SetValues(telnet);
        }

        public decimal TELNET_BXN
        {
            get { return _TELNET.TELNET_BXN; }
            set
            {
                decimal newData = value;
                if (newData > Constants.TELNET_BXN_Max) newData = Constants.TELNET_BXN_Max;
                if (newData < Constants.TELNET_BXN_Min) newData = Constants.TELNET_BXN_Min;
                if (IsValidTELNET_BXN(newData))
                {
                    _TELNET.TELNET_BXN = newData;
                    OnPropertyChanged("TELNET_BXN");
                }
            }
        }

        public decimal TELNET_PN
        {
            get { return _TELNET.TELNET_PN; }
            set
            {
                decimal newData = value;
                if (newData > Constants.TELNET_PN_Max) newData = Constants.TELNET_PN_Max;
                if (newData < Constants.TELNET_PN_Min) newData = Constants.TELNET_PN_Min;
                if (IsValidTELNET_PN(newData))
                {
                    _TELNET.TELNET_PN = newData;
                    OnPropertyChanged("TELNET_PN");
                }
            }
        }

        public decimal TELNET_PV
        {
            get { return _TELNET.TELNET_PV; }
            set
            {
                decimal newData = value;
                if (newData > Constants.TELNET_PV_Max) newData = Constants.TELNET_PV_Max;
                if (newData < Constants.TELNET_PV_Min) newData = Constants.TELNET_PV_Min;
                if (IsValidTELNET_PV(newData))
                {
                    _TELNET.TELNET_PV = newData;
                    OnPropertyChanged("TELNET_PV");
                }
            }
        }

        public decimal TELNET_MSGL
        {
            get { return _TELNET.TELNET_MSGL; }
            set
            {
                decimal newData = value;
                if (newData > Constants.TELNET_MSGL_Max) newData = Constants.TELNET_MSGL_Max;
                if (newData < Constants.TELNET_MSGL_Min) newData = Constants.TELNET_MSGL_Min;
                if (IsValidTELNET_MSGL(newData))
                {
                    _TELNET.TELNET_MSGL = newData;
                    OnPropertyChanged("TELNET_MSGL");
                }
            }
        }

        public string TELNET_MSG
        {
            get { return _TELNET.TELNET_MSG; }
            set
            {
                string newData = value;
                if (IsValidTELNET_MSG(newData))
                {
                    _TELNET.TELNET_MSG = newData;
                    OnPropertyChanged("TELNET_MSG");
                }
            }
        }

        public uint ID
        {
            get { return _TELNET.ID; }
            set
            {
                uint newData = value;
                if (newData > 0xffffff00) newData = 0xffffff00;
                _TELNET.ID = newData;
                OnPropertyChanged("ID");
            }
        }

        public virtual void SetDefaultValues()
        {
            TELNET_BXN = Constants.TELNET_BXN_Default;
            TELNET_PN = Constants.TELNET_PN_Default;
            TELNET_PV = Constants.TELNET_PV_Default;
            TELNET_MSGL = Constants.TELNET_MSGL_Default;
            TELNET_MSG = "";
            ID = 0;
        }

        public void SetValues(CTELNET telnet)
        {
            TELNET_BXN = telnet.TELNET_BXN;
            TELNET_PN = telnet.TELNET_PN;
            TELNET_PV = telnet.TELNET_PV;
            TELNET_MSGL = telnet.TELNET_MSGL;
            TELNET_MSG = telnet.TELNET_MSG;
            ID = telnet.ID;
        }

        public override bool Equals(object other)
        {
            return other is CTELNET &&
                   _TELNET.TELNET_BXN == ((CTELNET)other)._TELNET.TELNET_BXN &&
                   _TELNET.TELNET_PN == ((CTELNET)other)._TELNET.TELNET_PN &&
                   _TELNET.TELNET_PV == ((CTELNET)other)._TELNET.TELNET_PV &&
                   _TELNET.TELNET_MSGL == ((CTELNET)other)._TELNET.TELNET_MSGL &&
                   _TELNET.TELNET_MSG == ((CTELNET)other)._TELNET.TELNET_MSG &&
                   _TELNET.ID == ((CTELNET)other)._TELNET.ID;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return IsValidTELNET_BXN(_TELNET.TELNET_BXN) ||
                   IsValidTELNET_PN(_TELNET.TELNET_PN) ||
                   IsValidTELNET_PV(_TELNET.TELNET_PV) ||
                   IsValidTELNET_MSGL(_TELNET.TELNET_MSGL) ||
                   IsValidTELNET_MSG(_TELNET.TELNET_MSG);
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retVal = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.TELNET, 2);
            try
            {
                uint Index = 0;
                C1Packet.SPayload TELNET_MSG_Payload = C1Packet.CreateStringPayload(_TELNET.TELNET_MSG, 0);
                payload.Payload = new byte[16u + 16u + 16u + 16u + TELNET_MSG_Payload.Header.PayloadLength + 4u];
                BitConverter.GetBytes((float)_TELNET.TELNET_BXN).CopyTo(payload.Payload, Index);
                Index += 16;
                BitConverter.GetBytes((float)_TELNET.TELNET_PN).CopyTo(payload.Payload, Index);
                Index += 16;
                BitConverter.GetBytes((float)_TELNET.TELNET_PV).CopyTo(payload.Payload, Index);
                Index += 16;
                BitConverter.GetBytes((float)_TELNET.TELNET_MSGL).CopyTo(payload.Payload, Index);
                Index += 16;
                C1Packet.PayloadToByteArray(TELNET_MSG_Payload).CopyTo(payload.Payload, Index);
                Index += TELNET_MSG_Payload.Header.PayloadLength;
                BitConverter.GetBytes(_TELNET.ID).CopyTo(payload.Payload, Index);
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
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.TELNET)
            {
                try
                {
                    uint Index = 0;
                    TELNET_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)Index);
                    Index += 16;
                    TELNET_PN = (decimal)BitConverter.ToSingle(payload.Payload, (int)Index);
                    Index += 16;
                    TELNET_PV = (decimal)BitConverter.ToSingle(payload.Payload, (int)Index);
                    Index += 16;
                    TELNET_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)Index);
                    Index += 16;
                    C1Packet.SPayload TELNET_MSG_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref Index);
                    TELNET_MSG = Encoding.UTF8.GetString(TELNET_MSG_Payload.Payload);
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
            GetEPAConfigString(string.Format("{0},{1},", Constants.TELNET_BlockNumber, ID), ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.TELNET_BlockNumber, Constants.TELNET_BXN_ParameterNumber, TELNET_BXN);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.TELNET_BlockNumber, Constants.TELNET_PN_ParameterNumber, TELNET_PN);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.TELNET_BlockNumber, Constants.TELNET_PV_ParameterNumber, TELNET_PV);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.TELNET_BlockNumber, Constants.TELNET_MSGL_ParameterNumber, TELNET_MSGL);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.TELNET_BlockNumber, Constants.TELNET_MSG_ParameterNumber, TELNET_MSG);
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            configString = String.Format("{0},{1}", Constants.TELNET_BlockNumber, ID);
        }

        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            if (parameterNumber == Constants.TELNET_BXN_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, TELNET_BXN);
            if (parameterNumber == Constants.TELNET_PN_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, TELNET_PN);
            if (parameterNumber == Constants.TELNET_PV_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, TELNET_PV);
            if (parameterNumber == Constants.TELNET_MSGL_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, TELNET_MSGL);
            if (parameterNumber == Constants.TELNET_MSG_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, TELNET_MSG);
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            payloadLength = String.Format("{0}", Constants.TELNET_BXN_MaxParameterSize + Constants.TELNET_PN_MaxParameterSize + Constants.TELNET_PV_MaxParameterSize + Constants.TELNET_MSGL_MaxParameterSize + Constants.TELNET_MSG_MaxParameterSize);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            payload += C1Packet.ConvertNumberToString((double)TELNET_BXN, Constants.TELNET_BXN_MaxParameterSize, TELNET_BXN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)TELNET_PN, Constants.TELNET_PN_MaxParameterSize, TELNET_PN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)TELNET_PV, Constants.TELNET_PV_MaxParameterSize, TELNET_PV.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)TELNET_MSGL, Constants.TELNET_MSGL_MaxParameterSize, TELNET_MSGL.ToString().Length);
            payload += TELNET_MSG;
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            TELNET_BXN = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, Constants.TELNET_BXN_MaxParameterSize);
            TELNET_PN = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, Constants.TELNET_PN_MaxParameterSize);
            TELNET_PV = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, Constants.TELNET_PV_MaxParameterSize);
            TELNET_MSGL = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, Constants.TELNET_MSGL_MaxParameterSize);
            TELNET_MSG = payload.Substring(index);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        protected bool IsValidTELNET_BXN(decimal value)
        {
            // Same step test as the sibling blocks: thousandths, with Max always accepted.
            return value >= Constants.TELNET_BXN_Min && value <= Constants.TELNET_BXN_Max &&
                   (Convert.ToInt64(value * 1000) % Convert.ToInt64(Constants.TELNET_BXN_Increment * 1000) == 0 || value == Constants.TELNET_BXN_Max);
        }

        protected bool IsValidTELNET_PN(decimal value)
        {
            // Same step test as the sibling blocks: thousandths, with Max always accepted.
            return value >= Constants.TELNET_PN_Min && value <= Constants.TELNET_PN_Max &&
                   (Convert.ToInt64(value * 1000) % Convert.ToInt64(Constants.TELNET_PN_Increment * 1000) == 0 || value == Constants.TELNET_PN_Max);
        }

        protected bool IsValidTELNET_PV(decimal value)
        {
            // Same step test as the sibling blocks: thousandths, with Max always accepted.
            return value >= Constants.TELNET_PV_Min && value <= Constants.TELNET_PV_Max &&
                   (Convert.ToInt64(value * 1000) % Convert.ToInt64(Constants.TELNET_PV_Increment * 1000) == 0 || value == Constants.TELNET_PV_Max);
        }

        protected bool IsValidTELNET_MSGL(decimal value)
        {
            // Same step test as the sibling blocks: thousandths, with Max always accepted.
            return value >= Constants.TELNET_MSGL_Min && value <= Constants.TELNET_MSGL_Max &&
                   (Convert.ToInt64(value * 1000) % Convert.ToInt64(Constants.TELNET_MSGL_Increment * 1000) == 0 || value == Constants.TELNET_MSGL_Max);
        }

        protected bool IsValidTELNET_MSG(string value)
        {
            return value != null && value.Length <= 8192;
        }

    }
}
