using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
    /// <summary>
    /// The Microphone LIMITER block: enable only.
    /// </summary>
    public class CMicrophoneLIMITER : IMicrophoneLIMITER, INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SMicrophoneLIMITER
        {
            public byte LIMITER_ENABLE;
            public uint ID;
        };

        private SMicrophoneLIMITER _MicrophoneLIMITER;

        public CMicrophoneLIMITER()
        {
            SetDefaultValues();
        }

        public CMicrophoneLIMITER(CMicrophoneLIMITER microphonelimiter) : this()
        {
            SetValues(microphonelimiter);
        }

        public byte LIMITER_ENABLE
        {
            get { return _MicrophoneLIMITER.LIMITER_ENABLE; }
            set
            {
                byte newData = value;
                if (newData > Constants.LIMITER_ENABLE_Max) newData = Constants.LIMITER_ENABLE_Max;
                if (newData < Constants.LIMITER_ENABLE_Min) newData = Constants.LIMITER_ENABLE_Min;
                if (IsValidLIMITER_ENABLE(newData))
                {
                    _MicrophoneLIMITER.LIMITER_ENABLE = newData;
                    OnPropertyChanged("LIMITER_ENABLE");
                }
            }
        }

        public uint ID
        {
            get { return _MicrophoneLIMITER.ID; }
            set
            {
                uint newData = value;
                if (newData > 0xffffff00) newData = 0xffffff00;
                _MicrophoneLIMITER.ID = newData;
                OnPropertyChanged("ID");
            }
        }

        public virtual void SetDefaultValues()
        {
            LIMITER_ENABLE = Constants.LIMITER_ENABLE_Default;
            ID = 0;
        }

        public void SetValues(CMicrophoneLIMITER microphonelimiter)
        {
            LIMITER_ENABLE = microphonelimiter.LIMITER_ENABLE;
            ID = microphonelimiter.ID;
        }

        public override bool Equals(object other)
        {
            return other is CMicrophoneLIMITER &&
                   _MicrophoneLIMITER.LIMITER_ENABLE == ((CMicrophoneLIMITER)other)._MicrophoneLIMITER.LIMITER_ENABLE &&
                   _MicrophoneLIMITER.ID == ((CMicrophoneLIMITER)other)._MicrophoneLIMITER.ID;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return IsValidLIMITER_ENABLE(_MicrophoneLIMITER.LIMITER_ENABLE);
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retVal = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneLIMITER, 2);
            try
            {
                uint Index = 0;
                payload.Payload = new byte[1u + 4u];
                payload.Payload[Index++] = _MicrophoneLIMITER.LIMITER_ENABLE;
                BitConverter.GetBytes(_MicrophoneLIMITER.ID).CopyTo(payload.Payload, Index);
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
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneLIMITER)
            {
                try
                {
                    uint Index = 0;
                    LIMITER_ENABLE = payload.Payload[Index++];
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
            GetEPAConfigString(string.Format("{0},{1},", Constants.MicrophoneLIMITER_BlockNumber, ID), ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneLIMITER_BlockNumber, Constants.LIMITER_ENABLE_ParameterNumber, LIMITER_ENABLE);
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            configString = String.Format("{0},{1}", Constants.MicrophoneLIMITER_BlockNumber, ID);
        }

        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            if (parameterNumber == Constants.LIMITER_ENABLE_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, LIMITER_ENABLE);
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            payloadLength = String.Format("{0}", Constants.LIMITER_ENABLE_MaxParameterSize);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            payload += C1Packet.ConvertNumberToString(LIMITER_ENABLE, Constants.LIMITER_ENABLE_MaxParameterSize, LIMITER_ENABLE.ToString().Length);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            LIMITER_ENABLE = (byte)C1Packet.ConvertStringToNumber(payload, ref index, Constants.LIMITER_ENABLE_MaxParameterSize);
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

    }
}
