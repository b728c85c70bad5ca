using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
    /// <summary>
    /// The Box Device LOCATE_BUTTON block: hold time and blink count of the locate button.
    /// </summary>
    public class CBoxDevLOCATE_BUTTON : IBoxDevLOCATE_BUTTON, INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SBoxDevLOCATE_BUTTON
        {
            public byte LOCATE_BUTTON_HOLD_TIME;
            public byte LOCATE_BUTTON_BLINKS;
            public uint ID;
        };

        private SBoxDevLOCATE_BUTTON _BoxDevLOCATE_BUTTON;

        public CBoxDevLOCATE_BUTTON()
        {
            SetDefaultValues();
        }

        public CBoxDevLOCATE_BUTTON(CBoxDevLOCATE_BUTTON boxdevlocate_button) : this()
        {
            SetValues(boxdevlocate_button);
        }

        public byte LOCATE_BUTTON_HOLD_TIME
        {
            get { return _BoxDevLOCATE_BUTTON.LOCATE_BUTTON_HOLD_TIME; }
            set
            {
                byte newData = value;
                if (newData > Constants.LOCATE_BUTTON_HOLD_TIME_Max) newData = Constants.LOCATE_BUTTON_HOLD_TIME_Max;
                if (newData < Constants.LOCATE_BUTTON_HOLD_TIME_Min) newData = Constants.LOCATE_BUTTON_HOLD_TIME_Min;
                if (IsValidLOCATE_BUTTON_HOLD_TIME(newData))
                {
                    _BoxDevLOCATE_BUTTON.LOCATE_BUTTON_HOLD_TIME = newData;
                    OnPropertyChanged("LOCATE_BUTTON_HOLD_TIME");
                }
            }
        }

        public byte LOCATE_BUTTON_BLINKS
        {
            get { return _BoxDevLOCATE_BUTTON.LOCATE_BUTTON_BLINKS; }
            set
            {
                byte newData = value;
                if (newData > Constants.LOCATE_BUTTON_BLINKS_Max) newData = Constants.LOCATE_BUTTON_BLINKS_Max;
                if (newData < Constants.LOCATE_BUTTON_BLINKS_Min) newData = Constants.LOCATE_BUTTON_BLINKS_Min;
                if (IsValidLOCATE_BUTTON_BLINKS(newData))
                {
                    _BoxDevLOCATE_BUTTON.LOCATE_BUTTON_BLINKS = newData;
                    OnPropertyChanged("LOCATE_BUTTON_BLINKS");
                }
            }
        }

        public uint ID
        {
            get { return _BoxDevLOCATE_BUTTON.ID; }
            set
            {
                uint newData = value;
                if (newData > 0xffffff00) newData = 0xffffff00;
                _BoxDevLOCATE_BUTTON.ID = newData;
                OnPropertyChanged("ID");
            }
        }

        public virtual void SetDefaultValues()
        {
            LOCATE_BUTTON_HOLD_TIME = Constants.LOCATE_BUTTON_HOLD_TIME_Default;
            LOCATE_BUTTON_BLINKS = Constants.LOCATE_BUTTON_BLINKS_Default;
            ID = 0;
        }

        public void SetValues(CBoxDevLOCATE_BUTTON boxdevlocate_button)
        {
            LOCATE_BUTTON_HOLD_TIME = boxdevlocate_button.LOCATE_BUTTON_HOLD_TIME;
            LOCATE_BUTTON_BLINKS = boxdevlocate_button.LOCATE_BUTTON_BLINKS;
            ID = boxdevlocate_button.ID;
        }

        public override bool Equals(object other)
        {
            return other is CBoxDevLOCATE_BUTTON &&
                   _BoxDevLOCATE_BUTTON.LOCATE_BUTTON_HOLD_TIME == ((CBoxDevLOCATE_BUTTON)other)._BoxDevLOCATE_BUTTON.LOCATE_BUTTON_HOLD_TIME &&
                   _BoxDevLOCATE_BUTTON.LOCATE_BUTTON_BLINKS == ((CBoxDevLOCATE_BUTTON)other)._BoxDevLOCATE_BUTTON.LOCATE_BUTTON_BLINKS &&
                   _BoxDevLOCATE_BUTTON.ID == ((CBoxDevLOCATE_BUTTON)other)._BoxDevLOCATE_BUTTON.ID;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return IsValidLOCATE_BUTTON_HOLD_TIME(_BoxDevLOCATE_BUTTON.LOCATE_BUTTON_HOLD_TIME) ||
                   IsValidLOCATE_BUTTON_BLINKS(_BoxDevLOCATE_BUTTON.LOCATE_BUTTON_BLINKS);
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retVal = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BoxDevLOCATE_BUTTON, 2);
            try
            {
                uint Index = 0;
                payload.Payload = new byte[1u + 1u + 4u];
                payload.Payload[Index++] = _BoxDevLOCATE_BUTTON.LOCATE_BUTTON_HOLD_TIME;
                payload.Payload[Index++] = _BoxDevLOCATE_BUTTON.LOCATE_BUTTON_BLINKS;
                BitConverter.GetBytes(_BoxDevLOCATE_BUTTON.ID).CopyTo(payload.Payload, Index);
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
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.BoxDevLOCATE_BUTTON)
            {
                try
                {
                    uint Index = 0;
                    LOCATE_BUTTON_HOLD_TIME = payload.Payload[Index++];
                    LOCATE_BUTTON_BLINKS = payload.Payload[Index++];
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
            GetEPAConfigString(string.Format("{0},{1},", Constants.BoxDev_BlockNumber, ID), ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATE_BUTTON_BlockNumber, Constants.LOCATE_BUTTON_HOLD_TIME_ParameterNumber, LOCATE_BUTTON_HOLD_TIME);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATE_BUTTON_BlockNumber, Constants.LOCATE_BUTTON_BLINKS_ParameterNumber, LOCATE_BUTTON_BLINKS);
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            configString = String.Format("{0},{1}", Constants.BoxDev_BlockNumber, ID);
        }

        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            if (parameterNumber == Constants.LOCATE_BUTTON_HOLD_TIME_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, LOCATE_BUTTON_HOLD_TIME);
            if (parameterNumber == Constants.LOCATE_BUTTON_BLINKS_ParameterNumber) macrostring = String.Format("{0},{1}", prefix, LOCATE_BUTTON_BLINKS);
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            payloadLength = String.Format("{0}", Constants.LOCATE_BUTTON_HOLD_TIME_MaxParameterSize + Constants.LOCATE_BUTTON_BLINKS_MaxParameterSize);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            payload += C1Packet.ConvertNumberToString(LOCATE_BUTTON_HOLD_TIME, Constants.LOCATE_BUTTON_HOLD_TIME_MaxParameterSize, LOCATE_BUTTON_HOLD_TIME.ToString().Length);
            payload += C1Packet.ConvertNumberToString(LOCATE_BUTTON_BLINKS, Constants.LOCATE_BUTTON_BLINKS_MaxParameterSize, LOCATE_BUTTON_BLINKS.ToString().Length);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            LOCATE_BUTTON_HOLD_TIME = (byte)C1Packet.ConvertStringToNumber(payload, ref index, Constants.LOCATE_BUTTON_HOLD_TIME_MaxParameterSize);
            LOCATE_BUTTON_BLINKS = (byte)C1Packet.ConvertStringToNumber(payload, ref index, Constants.LOCATE_BUTTON_BLINKS_MaxParameterSize);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        protected bool IsValidLOCATE_BUTTON_HOLD_TIME(byte value)
        {
            return value >= Constants.LOCATE_BUTTON_HOLD_TIME_Min && value <= Constants.LOCATE_BUTTON_HOLD_TIME_Max;
        }

        protected bool IsValidLOCATE_BUTTON_BLINKS(byte value)
        {
            return value >= Constants.LOCATE_BUTTON_BLINKS_Min && value <= Constants.LOCATE_BUTTON_BLINKS_Max;
        }

    }
}
