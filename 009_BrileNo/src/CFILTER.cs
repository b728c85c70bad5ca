using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
    /// <summary>
    /// FILTER message block: endpoint type and number, filter number, then the MSGL and MSG pair.
    /// </summary>
    public class CFILTER : IFILTER, INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SFILTER
        {
            public decimal FILTER_EPT;
            public decimal FILTER_EPN;
            public decimal FILTER_FN;
            public decimal FILTER_MSGL;
            public string FILTER_MSG;
            public uint ID;
        };

        private SFILTER _FILTER;

        public CFILTER()
        {
            _FILTER.FILTER_MSG = string.Empty;
            SetDefaultValues();
        }

        public CFILTER(CFILTER filter) : this()
        {
            SetValues(filter);
        }

        public decimal FILTER_EPT
        {
            get { return _FILTER.FILTER_EPT; }
            set
            {
                decimal newData = value;
                if (newData > Constants.FILTER_EPT_Max) newData = Constants.FILTER_EPT_Max;
                if (newData < Constants.FILTER_EPT_Min) newData = Constants.FILTER_EPT_Min;
                if (IsValidFILTER_EPT(newData))
                {
                    _FILTER.FILTER_EPT = newData;
                    OnPropertyChanged("FILTER_EPT");
                }
            }
        }

        public decimal FILTER_EPN
        {
            get { return _FILTER.FILTER_EPN; }
            set
            {
                decimal newData = value;
                if (newData > Constants.FILTER_EPN_Max) newData = Constants.FILTER_EPN_Max;
                if (newData < Constants.FILTER_EPN_Min) newData = Constants.FILTER_EPN_Min;
                if (IsValidFILTER_EPN(newData))
                {
                    _FILTER.FILTER_EPN = newData;
                    OnPropertyChanged("FILTER_EPN");
                }
            }
        }

        public decimal FILTER_FN
        {
            get { return _FILTER.FILTER_FN; }
            set
            {
                decimal newData = value;
                if (newData > Constants.FILTER_FN_Max) newData = Constants.FILTER_FN_Max;
                if (newData < Constants.FILTER_FN_Min) newData = Constants.FILTER_FN_Min;
                if (IsValidFILTER_FN(newData))
                {
                    _FILTER.FILTER_FN = newData;
                    OnPropertyChanged("FILTER_FN");
                }
            }
        }

        public decimal FILTER_MSGL
        {
            get { return _FILTER.FILTER_MSGL; }
            set
            {
                decimal newData = value;
                if (newData > Constants.FILTER_MSGL_Max) newData = Constants.FILTER_MSGL_Max;
                if (newData < Constants.FILTER_MSGL_Min) newData = Constants.FILTER_MSGL_Min;
                if (IsValidFILTER_MSGL(newData))
                {
                    _FILTER.FILTER_MSGL = newData;
                    OnPropertyChanged("FILTER_MSGL");
                }
            }
        }

        public string FILTER_MSG
        {
            get { return _FILTER.FILTER_MSG; }
            set
            {
                string newData = value;
                if (IsValidFILTER_MSG(newData))
                {
                    _FILTER.FILTER_MSG = newData;
                    OnPropertyChanged("FILTER_MSG");
                }
            }
        }

        public uint ID
        {
            get { return _FILTER.ID; }
            set
            {
                uint newData = value;
                if (newData > 0xffffff00) newData = 0xffffff00;
                _FILTER.ID = newData;
                OnPropertyChanged("ID");
            }
        }

        public virtual void SetDefaultValues()
        {
            FILTER_EPT = Constants.FILTER_EPT_Default;
            FILTER_EPN = Constants.FILTER_EPN_Default;
            FILTER_FN = Constants.FILTER_FN_Default;
            FILTER_MSGL = Constants.FILTER_MSGL_Default;
            FILTER_MSG = "";
            ID = 0;
        }

        public void SetValues(CFILTER filter)
        {
            FILTER_EPT = filter.FILTER_EPT;
            FILTER_EPN = filter.FILTER_EPN;
            FILTER_FN = filter.FILTER_FN;
            FILTER_MSGL = filter.FILTER_MSGL;
            FILTER_MSG = filter.FILTER_MSG;
            ID = filter.ID;
        }

        public override bool Equals(object other)
        {
            return other is CFILTER &&
                   _FILTER.FILTER_EPT == ((CFILTER)other)._FILTER.FILTER_EPT &&
                   _FILTER.FILTER_EPN == ((CFILTER)other)._FILTER.FILTER_EPN &&
                   _FILTER.FILTER_FN == ((CFILTER)other)._FILTER.FILTER_FN &&
                   _FILTER.FILTER_MSGL == ((CFILTER)other)._FILTER.FILTER_MSGL &&
                   _FILTER.FILTER_MSG == ((CFILTER)other)._FILTER.FILTER_MSG &&
                   _FILTER.ID == ((CFILTER)other)._FILTER.ID;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return IsValidFILTER_EPT(_FILTER.FILTER_EPT) ||
                   IsValidFILTER_EPN(_FILTER.FILTER_EPN) ||
                   IsValidFILTER_FN(_FILTER.FILTER_FN) ||
                   IsValidFILTER_MSGL(_FILTER.FILTER_MSGL) ||
                   IsValidFILTER_MSG(_FILTER.FILTER_MSG);
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retVal = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.FILTER, 2);
            try
            {
                uint Index = 0;
                C1Packet.SPayload FILTER_MSG_Payload = C1Packet.CreateStringPayload(_FILTER.FILTER_MSG, 0);
                payload.Payload = new byte[16u + 16u + 16u + 16u + FILTER_MSG_Payload.Header.PayloadLength + 4u];
                BitConverter.GetBytes((float)_FILTER.FILTER_EPT).CopyTo(payload.Payload, Index);
                Index += 16;
                BitConverter.GetBytes((float)_FILTER.FILTER_EPN).CopyTo(payload.Payload, Index);
                Index += 16;
                BitConverter.GetBytes((float)_FILTER.FILTER_FN).CopyTo(payload.Payload, Index);
                Index += 16;
                BitConverter.GetBytes((float)_FILTER.FILTER_MSGL).CopyTo(payload.Payload, Index);
                Index += 16;
                C1Packet.PayloadToByteArray(FILTER_MSG_Payload).CopyTo(payload.Payload, Index);
                Index += FILTER_MSG_Payload.Header.PayloadLength;
                BitConverter.GetBytes(_FILTER.ID).CopyTo(payload.Payload, Index);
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
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.FILTER)
            {
                try
                {
                    uint Index = 0;
                    FILTER_EPT = (decimal)BitConverter.ToSingle(payload.Payload, (int)Index);
                    Index += 16;
                    FILTER_EPN = (decimal)BitConverter.ToSingle(payload.Payload, (int)Index);
                    Index += 16;
                    FILTER_FN = (decimal)BitConverter.ToSingle(payload.Payload, (int)Index);
                    Index += 16;
                    FILTER_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)Index);
                    Index += 16;
                    C1Packet.SPayload FILTER_MSG_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref Index);
                    FILTER_MSG = Encoding.UTF8.GetString(FILTER_MSG_Payload.Payload);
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
            GetEPAConfigString(string.Format("{0},{1},", Constants.FILTER_BlockNumber, ID), ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.FILTER_BlockNumber, Constants.FILTER_EPT_ParameterNumber, FILTER_EPT);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.FILTER_BlockNumber, Constants.FILTER_EPN_ParameterNumber, FILTER_EPN);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.FILTER_BlockNumber, Constants.FILTER_FN_ParameterNumber, FILTER_FN);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.FILTER_BlockNumber, Constants.FILTER_MSGL_ParameterNumber, FILTER_MSGL);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.FILTER_BlockNumber, Constants.FILTER_MSG_ParameterNumber, FILTER_MSG);
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            configString = String.Format("{0},{1}", Constants.FILTER_BlockNumber, ID);
        }

        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            if (parameterNumber == Constants.FILTER_EPT_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, FILTER_EPT);
            if (parameterNumber == Constants.FILTER_EPN_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, FILTER_EPN);
            if (parameterNumber == Constants.FILTER_FN_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, FILTER_FN);
            if (parameterNumber == Constants.FILTER_MSGL_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, FILTER_MSGL);
            if (parameterNumber == Constants.FILTER_MSG_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, FILTER_MSG);
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            payloadLength = String.Format("{0}", Constants.FILTER_EPT_MaxParameterSize + Constants.FILTER_EPN_MaxParameterSize + Constants.FILTER_FN_MaxParameterSize + Constants.FILTER_MSGL_MaxParameterSize + Constants.FILTER_MSG_MaxParameterSize);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            payload += C1Packet.ConvertNumberToString((double)FILTER_EPT, Constants.FILTER_EPT_MaxParameterSize, FILTER_EPT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)FILTER_EPN, Constants.FILTER_EPN_MaxParameterSize, FILTER_EPN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)FILTER_FN, Constants.FILTER_FN_MaxParameterSize, FILTER_FN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)FILTER_MSGL, Constants.FILTER_MSGL_MaxParameterSize, FILTER_MSGL.ToString().Length);
            payload += FILTER_MSG;
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            FILTER_EPT = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, Constants.FILTER_EPT_MaxParameterSize);
            FILTER_EPN = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, Constants.FILTER_EPN_MaxParameterSize);
            FILTER_FN = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, Constants.FILTER_FN_MaxParameterSize);
            FILTER_MSGL = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, Constants.FILTER_MSGL_MaxParameterSize);
            FILTER_MSG = payload.Substring(index);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        protected bool IsValidFILTER_EPT(decimal value)
        {
            // Same step test as the sibling blocks: thousandths, with Max always accepted.
            return value >= Constants.FILTER_EPT_Min && value <= Constants.FILTER_EPT_Max &&
                   (Convert.ToInt64(value * 1000) % Convert.ToInt64(Constants.FILTER_EPT_Increment * 1000) == 0 || value == Constants.FILTER_EPT_Max);
        }

        protected bool IsValidFILTER_EPN(decimal value)
        {
            // Same step test as the sibling blocks: thousandths, with Max always accepted.
            return value >= Constants.FILTER_EPN_Min && value <= Constants.FILTER_EPN_Max &&
                   (Convert.ToInt64(value * 1000) % Convert.ToInt64(Constants.FILTER_EPN_Increment * 1000) == 0 || value == Constants.FILTER_EPN_Max);
        }

        protected bool IsValidFILTER_FN(decimal value)
        {
            // Same step test as the sibling blocks: thousandths, with Max always accepted.
            return value >= Constants.FILTER_FN_Min && value <= Constants.FILTER_FN_Max &&
                   (Convert.ToInt64(value * 1000) % Convert.ToInt64(Constants.FILTER_FN_Increment * 1000) == 0 || value == Constants.FILTER_FN_Max);
        }

        protected bool IsValidFILTER_MSGL(decimal value)
        {
            // Same step test as the sibling blocks: thousandths, with Max always accepted.
            return value >= Constants.FILTER_MSGL_Min && value <= Constants.FILTER_MSGL_Max &&
                   (Convert.ToInt64(value * 1000) % Convert.ToInt64(Constants.FILTER_MSGL_Increment * 1000) == 0 || value == Constants.FILTER_MSGL_Max);
        }

        protected bool IsValidFILTER_MSG(string value)
        {
            return value != null && value.Length <= 8192;
        }

    }
}
