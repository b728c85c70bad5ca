using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
    /// <summary>
    /// The Output Line COMPRESSOR block: enable, group, post gain, threshold, attack, ratio and release.
    /// </summary>
    public class COutputLineCOMPRESSOR : IOutputLineCOMPRESSOR, INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SOutputLineCOMPRESSOR
        {
            public byte COMPRESSOR_ENABLE;
            public byte COMPRESSOR_GROUP;
            public decimal COMPRESSOR_POST_GAIN;
            public decimal COMPRESSOR_THRESHOLD;
            public decimal COMPRESSOR_ATTACK;
            public decimal COMPRESSOR_RATIO;
            public decimal COMPRESSOR_RELEASE;
            public uint ID;
        };

        private SOutputLineCOMPRESSOR _OutputLineCOMPRESSOR;

        public COutputLineCOMPRESSOR()
        {
            SetDefaultValues();
        }

        public COutputLineCOMPRESSOR(COutputLineCOMPRESSOR outputlinecompressor) : this()
        {
            SetValues(outputlinecompressor);
        }

        public byte COMPRESSOR_ENABLE
        {
            get { return _OutputLineCOMPRESSOR.COMPRESSOR_ENABLE; }
            set
            {
                byte newData = value;
                if (newData > Constants.COMPRESSOR_ENABLE_Max) newData = Constants.COMPRESSOR_ENABLE_Max;
                if (newData < Constants.COMPRESSOR_ENABLE_Min) newData = Constants.COMPRESSOR_ENABLE_Min;
                if (IsValidCOMPRESSOR_ENABLE(newData))
                {
                    _OutputLineCOMPRESSOR.COMPRESSOR_ENABLE = newData;
                    OnPropertyChanged("COMPRESSOR_ENABLE");
                }
            }
        }

        public byte COMPRESSOR_GROUP
        {
            get { return _OutputLineCOMPRESSOR.COMPRESSOR_GROUP; }
            set
            {
                byte newData = value;
                if (newData > Constants.COMPRESSOR_GROUP_Max) newData = Constants.COMPRESSOR_GROUP_Max;
                if (newData < Constants.COMPRESSOR_GROUP_Min) newData = Constants.COMPRESSOR_GROUP_Min;
                if (IsValidCOMPRESSOR_GROUP(newData))
                {
                    _OutputLineCOMPRESSOR.COMPRESSOR_GROUP = newData;
                    OnPropertyChanged("COMPRESSOR_GROUP");
                }
            }
        }

        public decimal COMPRESSOR_POST_GAIN
        {
            get { return _OutputLineCOMPRESSOR.COMPRESSOR_POST_GAIN; }
            set
            {
                decimal newData = value;
                if (newData > Constants.COMPRESSOR_POST_GAIN_Max) newData = Constants.COMPRESSOR_POST_GAIN_Max;
                if (newData < Constants.COMPRESSOR_POST_GAIN_Min) newData = Constants.COMPRESSOR_POST_GAIN_Min;
                if (IsValidCOMPRESSOR_POST_GAIN(newData))
                {
                    _OutputLineCOMPRESSOR.COMPRESSOR_POST_GAIN = newData;
                    OnPropertyChanged("COMPRESSOR_POST_GAIN");
                }
            }
        }

        public decimal COMPRESSOR_THRESHOLD
        {
            get { return _OutputLineCOMPRESSOR.COMPRESSOR_THRESHOLD; }
            set
            {
                decimal newData = value;
                if (newData > Constants.COMPRESSOR_THRESHOLD_Max) newData = Constants.COMPRESSOR_THRESHOLD_Max;
                if (newData < Constants.COMPRESSOR_THRESHOLD_Min) newData = Constants.COMPRESSOR_THRESHOLD_Min;
                if (IsValidCOMPRESSOR_THRESHOLD(newData))
                {
                    _OutputLineCOMPRESSOR.COMPRESSOR_THRESHOLD = newData;
                    OnPropertyChanged("COMPRESSOR_THRESHOLD");
                }
            }
        }

        public decimal COMPRESSOR_ATTACK
        {
            get { return _OutputLineCOMPRESSOR.COMPRESSOR_ATTACK; }
            set
            {
                decimal newData = value;
                if (newData > Constants.COMPRESSOR_ATTACK_Max) newData = Constants.COMPRESSOR_ATTACK_Max;
                if (newData < Constants.COMPRESSOR_ATTACK_Min) newData = Constants.COMPRESSOR_ATTACK_Min;
                if (IsValidCOMPRESSOR_ATTACK(newData))
                {
                    _OutputLineCOMPRESSOR.COMPRESSOR_ATTACK = newData;
                    OnPropertyChanged("COMPRESSOR_ATTACK");
                }
            }
        }

        public decimal COMPRESSOR_RATIO
        {
            get { return _OutputLineCOMPRESSOR.COMPRESSOR_RATIO; }
            set
            {
                decimal newData = value;
                if (newData > Constants.COMPRESSOR_RATIO_Max) newData = Constants.COMPRESSOR_RATIO_Max;
                if (newData < Constants.COMPRESSOR_RATIO_Min) newData = Constants.COMPRESSOR_RATIO_Min;
                if (IsValidCOMPRESSOR_RATIO(newData))
                {
                    _OutputLineCOMPRESSOR.COMPRESSOR_RATIO = newData;
                    OnPropertyChanged("COMPRESSOR_RATIO");
                }
            }
        }

        public decimal COMPRESSOR_RELEASE
        {
            get { return _OutputLineCOMPRESSOR.COMPRESSOR_RELEASE; }
            set
            {
                decimal newData = value;
                if (newData > Constants.COMPRESSOR_RELEASE_Max) newData = Constants.COMPRESSOR_RELEASE_Max;
                if (newData < Constants.COMPRESSOR_RELEASE_Min) newData = Constants.COMPRESSOR_RELEASE_Min;
                if (IsValidCOMPRESSOR_RELEASE(newData))
                {
                    _OutputLineCOMPRESSOR.COMPRESSOR_RELEASE = newData;
                    OnPropertyChanged("COMPRESSOR_RELEASE");
                }
            }
        }

        public uint ID
        {
            get { return _OutputLineCOMPRESSOR.ID; }
            set
            {
                uint newData = value;
                if (newData > 0xffffff00) newData = 0xffffff00;
                _OutputLineCOMPRESSOR.ID = newData;
                OnPropertyChanged("ID");
            }
        }

        public virtual void SetDefaultValues()
        {
            COMPRESSOR_ENABLE = Constants.COMPRESSOR_ENABLE_Default;
            COMPRESSOR_GROUP = Constants.COMPRESSOR_GROUP_Default;
            COMPRESSOR_POST_GAIN = Constants.COMPRESSOR_POST_GAIN_Default;
            COMPRESSOR_THRESHOLD = Constants.COMPRESSOR_THRESHOLD_Default;
            COMPRESSOR_ATTACK = Constants.COMPRESSOR_ATTACK_Default;
            COMPRESSOR_RATIO = Constants.COMPRESSOR_RATIO_Default;
            COMPRESSOR_RELEASE = Constants.COMPRESSOR_RELEASE_Default;
            ID = 0;
        }

        public void SetValues(COutputLineCOMPRESSOR outputlinecompressor)
        {
            COMPRESSOR_ENABLE = outputlinecompressor.COMPRESSOR_ENABLE;
            COMPRESSOR_GROUP = outputlinecompressor.COMPRESSOR_GROUP;
            COMPRESSOR_POST_GAIN = outputlinecompressor.COMPRESSOR_POST_GAIN;
            COMPRESSOR_THRESHOLD = outputlinecompressor.COMPRESSOR_THRESHOLD;
            COMPRESSOR_ATTACK = outputlinecompressor.COMPRESSOR_ATTACK;
            COMPRESSOR_RATIO = outputlinecompressor.COMPRESSOR_RATIO;
            COMPRESSOR_RELEASE = outputlinecompressor.COMPRESSOR_RELEASE;
            ID = outputlinecompressor.ID;
        }

        public override bool Equals(object other)
        {
            return other is COutputLineCOMPRESSOR &&
                   _OutputLineCOMPRESSOR.COMPRESSOR_ENABLE == ((COutputLineCOMPRESSOR)other)._OutputLineCOMPRESSOR.COMPRESSOR_ENABLE &&
                   _OutputLineCOMPRESSOR.COMPRESSOR_GROUP == ((COutputLineCOMPRESSOR)other)._OutputLineCOMPRESSOR.COMPRESSOR_GROUP &&
                   _OutputLineCOMPRESSOR.COMPRESSOR_POST_GAIN == ((COutputLineCOMPRESSOR)other)._OutputLineCOMPRESSOR.COMPRESSOR_POST_GAIN &&
                   _OutputLineCOMPRESSOR.COMPRESSOR_THRESHOLD == ((COutputLineCOMPRESSOR)other)._OutputLineCOMPRESSOR.COMPRESSOR_THRESHOLD &&
                   _OutputLineCOMPRESSOR.COMPRESSOR_ATTACK == ((COutputLineCOMPRESSOR)other)._OutputLineCOMPRESSOR.COMPRESSOR_ATTACK &&
                   _OutputLineCOMPRESSOR.COMPRESSOR_RATIO == ((COutputLineCOMPRESSOR)other)._OutputLineCOMPRESSOR.COMPRESSOR_RATIO &&
                   _OutputLineCOMPRESSOR.COMPRESSOR_RELEASE == ((COutputLineCOMPRESSOR)other)._OutputLineCOMPRESSOR.COMPRESSOR_RELEASE &&
                   _OutputLineCOMPRESSOR.ID == ((COutputLineCOMPRESSOR)other)._OutputLineCOMPRESSOR.ID;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return IsValidCOMPRESSOR_ENABLE(_OutputLineCOMPRESSOR.COMPRESSOR_ENABLE) ||
                   IsValidCOMPRESSOR_GROUP(_OutputLineCOMPRESSOR.COMPRESSOR_GROUP) ||
                   IsValidCOMPRESSOR_POST_GAIN(_OutputLineCOMPRESSOR.COMPRESSOR_POST_GAIN) ||
                   IsValidCOMPRESSOR_THRESHOLD(_OutputLineCOMPRESSOR.COMPRESSOR_THRESHOLD) ||
                   IsValidCOMPRESSOR_ATTACK(_OutputLineCOMPRESSOR.COMPRESSOR_ATTACK) ||
                   IsValidCOMPRESSOR_RATIO(_OutputLineCOMPRESSOR.COMPRESSOR_RATIO) ||
                   IsValidCOMPRESSOR_RELEASE(_OutputLineCOMPRESSOR.COMPRESSOR_RELEASE);
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retVal = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineCOMPRESSOR, 2);
            try
            {
                uint Index = 0;
                payload.Payload = new byte[1u + 1u + 16u + 16u + 16u + 16u + 16u + 4u];
                payload.Payload[Index++] = _OutputLineCOMPRESSOR.COMPRESSOR_ENABLE;
                payload.Payload[Index++] = _OutputLineCOMPRESSOR.COMPRESSOR_GROUP;
                BitConverter.GetBytes((float)_OutputLineCOMPRESSOR.COMPRESSOR_POST_GAIN).CopyTo(payload.Payload, Index);
                Index += 16;
                BitConverter.GetBytes((float)_OutputLineCOMPRESSOR.COMPRESSOR_THRESHOLD).CopyTo(payload.Payload, Index);
                Index += 16;
                BitConverter.GetBytes((float)_OutputLineCOMPRESSOR.COMPRESSOR_ATTACK).CopyTo(payload.Payload, Index);
                Index += 16;
                BitConverter.GetBytes((float)_OutputLineCOMPRESSOR.COMPRESSOR_RATIO).CopyTo(payload.Payload, Index);
                Index += 16;
                BitConverter.GetBytes((float)_OutputLineCOMPRESSOR.COMPRESSOR_RELEASE).CopyTo(payload.Payload, Index);
                Index += 16;
                BitConverter.GetBytes(_OutputLineCOMPRESSOR.ID).CopyTo(payload.Payload, Index);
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
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineCOMPRESSOR)
            {
                try
                {
                    uint Index = 0;
                    COMPRESSOR_ENABLE = payload.Payload[Index++];
                    COMPRESSOR_GROUP = payload.Payload[Index++];
                    COMPRESSOR_POST_GAIN = (decimal)BitConverter.ToSingle(payload.Payload, (int)Index);
                    Index += 16;
                    COMPRESSOR_THRESHOLD = (decimal)BitConverter.ToSingle(payload.Payload, (int)Index);
                    Index += 16;
                    COMPRESSOR_ATTACK = (decimal)BitConverter.ToSingle(payload.Payload, (int)Index);
                    Index += 16;
                    COMPRESSOR_RATIO = (decimal)BitConverter.ToSingle(payload.Payload, (int)Index);
                    Index += 16;
                    COMPRESSOR_RELEASE = (decimal)BitConverter.ToSingle(payload.Payload, (int)Index);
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
            GetEPAConfigString(string.Format("{0},{1},", Constants.OutputLineCOMPRESSOR_BlockNumber, ID), ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineCOMPRESSOR_BlockNumber, Constants.COMPRESSOR_ENABLE_ParameterNumber, COMPRESSOR_ENABLE);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineCOMPRESSOR_BlockNumber, Constants.COMPRESSOR_GROUP_ParameterNumber, COMPRESSOR_GROUP);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineCOMPRESSOR_BlockNumber, Constants.COMPRESSOR_POST_GAIN_ParameterNumber, COMPRESSOR_POST_GAIN);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineCOMPRESSOR_BlockNumber, Constants.COMPRESSOR_THRESHOLD_ParameterNumber, COMPRESSOR_THRESHOLD);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineCOMPRESSOR_BlockNumber, Constants.COMPRESSOR_ATTACK_ParameterNumber, COMPRESSOR_ATTACK);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineCOMPRESSOR_BlockNumber, Constants.COMPRESSOR_RATIO_ParameterNumber, COMPRESSOR_RATIO);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineCOMPRESSOR_BlockNumber, Constants.COMPRESSOR_RELEASE_ParameterNumber, COMPRESSOR_RELEASE);
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            configString = String.Format("{0},{1}", Constants.OutputLineCOMPRESSOR_BlockNumber, ID);
        }

        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            if (parameterNumber == Constants.COMPRESSOR_ENABLE_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, COMPRESSOR_ENABLE);
            if (parameterNumber == Constants.COMPRESSOR_GROUP_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, COMPRESSOR_GROUP);
            if (parameterNumber == Constants.COMPRESSOR_POST_GAIN_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, COMPRESSOR_POST_GAIN);
            if (parameterNumber == Constants.COMPRESSOR_THRESHOLD_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, COMPRESSOR_THRESHOLD);
            if (parameterNumber == Constants.COMPRESSOR_ATTACK_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, COMPRESSOR_ATTACK);
            if (parameterNumber == Constants.COMPRESSOR_RATIO_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, COMPRESSOR_RATIO);
            if (parameterNumber == Constants.COMPRESSOR_RELEASE_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, COMPRESSOR_RELEASE);
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            payloadLength = String.Format("{0}", Constants.COMPRESSOR_ENABLE_MaxParameterSize + Constants.COMPRESSOR_GROUP_MaxParameterSize + Constants.COMPRESSOR_POST_GAIN_MaxParameterSize + Constants.COMPRESSOR_THRESHOLD_MaxParameterSize + Constants.COMPRESSOR_ATTACK_MaxParameterSize + Constants.COMPRESSOR_RATIO_MaxParameterSize + Constants.COMPRESSOR_RELEASE_MaxParameterSize);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            payload += C1Packet.ConvertNumberToString(COMPRESSOR_ENABLE, Constants.COMPRESSOR_ENABLE_MaxParameterSize, COMPRESSOR_ENABLE.ToString().Length);
            payload += C1Packet.ConvertNumberToString(COMPRESSOR_GROUP, Constants.COMPRESSOR_GROUP_MaxParameterSize, COMPRESSOR_GROUP.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)COMPRESSOR_POST_GAIN, Constants.COMPRESSOR_POST_GAIN_MaxParameterSize, COMPRESSOR_POST_GAIN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)COMPRESSOR_THRESHOLD, Constants.COMPRESSOR_THRESHOLD_MaxParameterSize, COMPRESSOR_THRESHOLD.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)COMPRESSOR_ATTACK, Constants.COMPRESSOR_ATTACK_MaxParameterSize, COMPRESSOR_ATTACK.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)COMPRESSOR_RATIO, Constants.COMPRESSOR_RATIO_MaxParameterSize, COMPRESSOR_RATIO.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)COMPRESSOR_RELEASE, Constants.COMPRESSOR_RELEASE_MaxParameterSize, COMPRESSOR_RELEASE.ToString().Length);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            COMPRESSOR_ENABLE = (byte)C1Packet.ConvertStringToNumber(payload, ref index, Constants.COMPRESSOR_ENABLE_MaxParameterSize);
            COMPRESSOR_GROUP = (byte)C1Packet.ConvertStringToNumber(payload, ref index, Constants.COMPRESSOR_GROUP_MaxParameterSize);
            COMPRESSOR_POST_GAIN = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, Constants.COMPRESSOR_POST_GAIN_MaxParameterSize);
            COMPRESSOR_THRESHOLD = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, Constants.COMPRESSOR_THRESHOLD_MaxParameterSize);
            COMPRESSOR_ATTACK = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, Constants.COMPRESSOR_ATTACK_MaxParameterSize);
            COMPRESSOR_RATIO = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, Constants.COMPRESSOR_RATIO_MaxParameterSize);
            COMPRESSOR_RELEASE = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, Constants.COMPRESSOR_RELEASE_MaxParameterSize);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        protected bool IsValidCOMPRESSOR_ENABLE(byte value)
        {
            return value >= Constants.COMPRESSOR_ENABLE_Min && value <= Constants.COMPRESSOR_ENABLE_Max;
        }

        protected bool IsValidCOMPRESSOR_GROUP(byte value)
        {
            return value >= Constants.COMPRESSOR_GROUP_Min && value <= Constants.COMPRESSOR_GROUP_Max;
        }

        protected bool IsValidCOMPRESSOR_POST_GAIN(decimal value)
        {
            // Same step test as the sibling blocks: thousandths, with Max always accepted.
            return value >= Constants.COMPRESSOR_POST_GAIN_Min && value <= Constants.COMPRESSOR_POST_GAIN_Max &&
                   (Convert.ToInt64(value * 1000) % Convert.ToInt64(Constants.COMPRESSOR_POST_GAIN_Increment * 1000) == 0 || value == Constants.COMPRESSOR_POST_GAIN_Max);
        }

        protected bool IsValidCOMPRESSOR_THRESHOLD(decimal value)
        {
            // Same step test as the sibling blocks: thousandths, with Max always accepted.
            return value >= Constants.COMPRESSOR_THRESHOLD_Min && value <= Constants.COMPRESSOR_THRESHOLD_Max &&
                   (Convert.ToInt64(value * 1000) % Convert.ToInt64(Constants.COMPRESSOR_THRESHOLD_Increment * 1000) == 0 || value == Constants.COMPRESSOR_THRESHOLD_Max);
        }

        protected bool IsValidCOMPRESSOR_ATTACK(decimal value)
        {
            // Same step test as the sibling blocks: thousandths, with Max always accepted.
            return value >= Constants.COMPRESSOR_ATTACK_Min && value <= Constants.COMPRESSOR_ATTACK_Max &&
                   (Convert.ToInt64(value * 1000) % Convert.ToInt64(Constants.COMPRESSOR_ATTACK_Increment * 1000) == 0 || value == Constants.COMPRESSOR_ATTACK_Max);
        }

        protected bool IsValidCOMPRESSOR_RATIO(decimal value)
        {
            // Same step test as the sibling blocks: thousandths, with Max always accepted.
            return value >= Constants.COMPRESSOR_RATIO_Min && value <= Constants.COMPRESSOR_RATIO_Max &&
                   (Convert.ToInt64(value * 1000) % Convert.ToInt64(Constants.COMPRESSOR_RATIO_Increment * 1000) == 0 || value == Constants.COMPRESSOR_RATIO_Max);
        }

        protected bool IsValidCOMPRESSOR_RELEASE(decimal value)
        {
            // Same step test as the sibling blocks: thousandths, with Max always accepted.
            return value >= Constants.COMPRESSOR_RELEASE_Min && value <= Constants.COMPRESSOR_RELEASE_Max &&
                   (Convert.ToInt64(value * 1000) % Convert.ToInt64(Constants.COMPRESSOR_RELEASE_Increment * 1000) == 0 || value == Constants.COMPRESSOR_RELEASE_Max);
        }

    }
}
