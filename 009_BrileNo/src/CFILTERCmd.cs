using System;
using System.ComponentModel;

namespace BrileNo
{
    /// <summary>
    /// A command carrying one FILTER block.
    /// </summary>
    public class CFILTERCmd : IFILTERCmd, INotifyPropertyChanged
    {
        private CFILTER _FILTER = new CFILTER();

        public CFILTERCmd()
        {
            SetDefaultValues();
        }

        public CFILTERCmd(CFILTERCmd filtercmd) : this()
        {
            SetValues(filtercmd);
        }

        public CFILTER FILTER
        {
            get { return _FILTER; }
            set { _FILTER = value; }
        }

        public virtual void SetDefaultValues()
        {
            FILTER.SetDefaultValues();
            FILTER.ID = 1;
        }

        public void SetValues(CFILTERCmd filtercmd)
        {
            FILTER = new CFILTER(filtercmd.FILTER);
        }

        public override bool Equals(object other)
        {
            return other is CFILTERCmd && this._FILTER.Equals(((CFILTERCmd)other)._FILTER);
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
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.FILTERCmd, 1);
            C1Packet.SPayload commandPayload;
            FILTER.GetPayloadData(out commandPayload);
            packet.Payload.Payload = C1Packet.PayloadToByteArray(commandPayload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = false;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.FILTERCmd)
            {
                try
                {
                    UInt32 byteArrayStart = 0;
                    var payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref byteArrayStart);
                    success = FILTER.SetPayloadData(payload, false);
                }
                catch
                {
                    success = false;
                }
            }
            return success;
        }

        public virtual void GetEPACommandTypeString(ref string commandType)
        {
            commandType = ((ushort)Constants.EPayloadType.FILTERCmd).ToString();
        }

        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            FILTER.GetEPAPayloadLength(ref payloadLength);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            payload = string.Empty;
            FILTER.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            FILTER.SetEPACommandPayload(payload);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
