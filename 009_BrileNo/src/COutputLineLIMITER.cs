using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
    /// <summary>
    /// The Output Line LIMITER block: enable, soft clip and threshold.
    /// </summary>
    public class COutputLineLIMITER : IOutputLineLIMITER, INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SOutputLineLIMITER
        {
            public byte LIMITER_ENABLE;
            public byte LIMITER_SOFT_CLIP;
            public decimal LIMITER_THRESHOLD;
            public uint ID;
        };

        private SOutputLineLIMITER _OutputLineLIMITER;

        public COutputLineLIMITER()
        {
            SetDefaultValues();
        }

        public COutputLineLIMITER(COutputLineLIMITER outputlinelimiter) : this()
        {
            SetValues(outputlinelimiter);
        }

        public byte LIMITER_ENABLE
        {
            get { return _OutputLineLIMITER.LIMITER_ENABLE; }
            set
            {
                byte newData = value;
                if (newData > Constants.LIMITER_ENABLE_Max) newData = Constants.LIMITER_ENABLE_Max;
                if (newData < Constants.LIMITER_ENABLE_Min) newData = Constants.LIMITER_ENABLE_Min;
                if (IsValidLIMITER_ENABLE(newData))
                {
                    _OutputLineLIMITER.LIMITER_ENABLE = newData;
                    OnPropertyChanged("LIMITER_ENABLE");
                }
            }
        }

        public byte LIMITER_SOFT_CLIP
        {
            get { return _OutputLineLIMITER.LIMITER_SOFT_CLIP; }
            set
            {
                byte newData = value;
                if (newData > Constants.LIMITER_SOFT_CLIP_Max) newData = Constants.LIMITER_SOFT_CLIP_Max;
                if (newData < Constants.LIMITER_SOFT_CLIP_Min) newData = Constants.LIMITER_SOFT_CLIP_Min;
                if (IsValidLIMITER_SOFT_CLIP(newData))
                {
                    _OutputLineLIMITER.LIMITER_SOFT_CLIP = newData;
                    OnPropertyChanged("LIMITER_SOFT_CLIP");
                }
            }
        }

        public decimal LIMITER_THRESHOLD
        {
            get { return _OutputLineLIMITER.LIMITER_THRESHOLD; }
            set
            {
                decimal newData = value;
                if (newData > Constants.LIMITER_THRESHOLD_Max) newData = Constants.LIMITER_THRESHOLD_Max;
                if (newData < Constants.LIMITER_THRESHOLD_Min) newData = Constants.LIMITER_THRESHOLD_Min;
                if (IsValidLIMITER_THRESHOLD(newData))
                {
                    _OutputLineLIMITER.LIMITER_THRESHOLD = newData;
                    OnPropertyChanged("LIMITER_THRESHOLD");
                }
            }
        }

        public uint ID
        {
            get { return _OutputLineLIMITER.ID; }
            set
            {
                uint newData = value;
                if (newData > 0xffffff00) newData = 0xffffff00;
                _OutputLineLIMITER.ID = newData;
                OnPropertyChanged("ID");
            }
        }

        public virtual void SetDefaultValues()
        {
            LIMITER_ENABLE = Constants.LIMITER_ENABLE_Default;
            LIMITER_SOFT_CLIP = Constants.LIMITER_SOFT_CLIP_Default;
            LIMITER_THRESHOLD = Constants.LIMITER_THRESHOLD_Default;
            ID = 0;
        }

        public void SetValues(COutputLineLIMITER outputlinelimiter)
        {
            LIMITER_ENABLE = outputlinelimiter.LIMITER_ENABLE;
            LIMITER_SOFT_CLIP = outputlinelimiter.LIMITER_SOFT_CLIP;
            LIMITER_THRESHOLD = outputlinelimiter.LIMITER_THRESHOLD;
            ID = outputlinelimiter.ID;
        }

        public override bool Equals(object other)
        {
            return other is COutputLineLIMITER &&
                   _OutputLineLIMITER.LIMITER_ENABLE == ((COutputLineLIMITER)other)._OutputLineLIMITER.LIMITER_ENABLE &&
                   _OutputLineLIMITER.LIMITER_SOFT_CLIP == ((COutputLineLIMITER)other)._OutputLineLIMITER.LIMITER_SOFT_CLIP &&
                   _OutputLineLIMITER.LIMITER_THRESHOLD == ((COutputLineLIMITER)other)._OutputLineLIMITER.LIMITER_THRESHOLD &&
                   _OutputLineLIMITER.ID == ((COutputLineLIMITER)other)._OutputLineLIMITER.ID;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return IsValidLIMITER_ENABLE(_OutputLineLIMITER.LIMITER_ENABLE) ||
                   IsValidLIMITER_SOFT_CLIP(_OutputLineLIMITER.LIMITER_SOFT_CLIP) ||
                   IsValidLIMITER_THRESHOLD(_OutputLineLIMITER.LIMITER_THRESHOLD);
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retVal = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineLIMITER, 2);
            try
            {
                uint Index = 0;
                payload.Payload = new byte[1u + 1u + 16u + 4u];
                payload.Payload[Index++] = _OutputLineLIMITER.LIMITER_ENABLE;
                payload.Payload[Index++] = _OutputLineLIMITER.LIMITER_SOFT_CLIP;
                BitConverter.GetBytes((float)_OutputLineLIMITER.LIMITER_THRESHOLD).CopyTo(payload.Payload, Index);
                Index += 16;
                BitConverter.GetBytes(_OutputLineLIMITER.ID).CopyTo(payload.Payload, Index);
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
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineLIMITER)
            {
                try
                {
                    uint Index = 0;
                    LIMITER_ENABLE = payload.Payload[Index++];
                    LIMITER_SOFT_CLIP = payload.Payload[Index++];
                    LIMITER_THRESHOLD = (decimal)BitConverter.ToSingle(payload.Payload, (int)Index);
                    Index += 16;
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
            GetEPAConfigString(string.Format("{0},{1},", Constants.OutputLineLIMITER_BlockNumber, ID), ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineLIMITER_BlockNumber, Constants.LIMITER_ENABLE_ParameterNumber, LIMITER_ENABLE);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineLIMITER_BlockNumber, Constants.LIMITER_SOFT_CLIP_ParameterNumber, LIMITER_SOFT_CLIP);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineLIMITER_BlockNumber, Constants.LIMITER_THRESHOLD_ParameterNumber, LIMITER_THRESHOLD);
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            configString = String.Format("{0},{1}", Constants.OutputLineLIMITER_BlockNumber, ID);
        }

        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            if (parameterNumber == Constants.LIMITER_ENABLE_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, LIMITER_ENABLE);
            if (parameterNumber == Constants.LIMITER_SOFT_CLIP_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, LIMITER_SOFT_CLIP);
            if (parameterNumber == Constants.LIMITER_THRESHOLD_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, LIMITER_THRESHOLD);
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            payloadLength = String.Format("{0}", Constants.LIMITER_ENABLE_MaxParameterSize + Constants.LIMITER_SOFT_CLIP_MaxParameterSize + Constants.LIMITER_THRESHOLD_MaxParameterSize);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            payload += C1Packet.ConvertNumberToString(LIMITER_ENABLE, Constants.LIMITER_ENABLE_MaxParameterSize, LIMITER_ENABLE.ToString().Length);
            payload += C1Packet.ConvertNumberToString(LIMITER_SOFT_CLIP, Constants.LIMITER_SOFT_CLIP_MaxParameterSize, LIMITER_SOFT_CLIP.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)LIMITER_THRESHOLD, Constants.LIMITER_THRESHOLD_MaxParameterSize, LIMITER_THRESHOLD.ToString().Length);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            LIMITER_ENABLE = (byte)C1Packet.ConvertStringToNumber(payload, ref index, Constants.LIMITER_ENABLE_MaxParameterSize);
            LIMITER_SOFT_CLIP = (byte)C1Packet.ConvertStringToNumber(payload, ref index, Constants.LIMITER_SOFT_CLIP_MaxParameterSize);
            LIMITER_THRESHOLD = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, Constants.LIMITER_THRESHOLD_MaxParameterSize);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        protected bool IsValidLIMITER_ENABLE(byte value)
        {
            return value >= Constants.LIMITER_ENABLE_Min && value <= Constants.LIMITER_ENABLE_Max;
        }

        protected bool IsValidLIMITER_SOFT_CLIP(byte value)
        {
            return value >= Constants.LIMITER_SOFT_CLIP_Min && value <= Constants.LIMITER_SOFT_CLIP_Max;
        }

        protected bool IsValidLIMITER_THRESHOLD(decimal value)
        {
            // Same step test as the sibling blocks: thousandths, with Max always accepted.
            return value >= Constants.LIMITER_THRESHOLD_Min && value <= Constants.LIMITER_THRESHOLD_Max &&
                   (Convert.ToInt64(value * 1000) % Convert.ToInt64(Constants.LIMITER_THRESHOLD_Increment * 1000) == 0 || value == Constants.LIMITER_THRESHOLD_Max);
        }

    }
}
