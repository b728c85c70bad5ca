using System;
using System.ComponentModel;

namespace BrileNo
{
    /// <summary>
    /// A command carrying one TELNET block.
    /// </summary>
    public class CTELNETCmd : ITELNETCmd, INotifyPropertyChanged
    {
        private CTELNET _TELNET = new CTELNET();

        public CTELNETCmd()
        {
            SetDefaultValues();
        }

        public CTELNETCmd(CTELNETCmd telnetcmd) : this()
        {
            SetValues(telnetcmd);
        }

        public CTELNET TELNET
        {
            get { return _TELNET; }
            set { _TELNET = value; }
        }

        public virtual void SetDefaultValues()
        {
            TELNET.SetDefaultValues();
            TELNET.ID = 1;
        }

        public void SetValues(CTELNETCmd telnetcmd)
        {
            TELNET = new CTELNET(telnetcmd.TELNET);
        }

        public override bool Equals(object other)
        {
            return other is CTELNETCmd && this._TELNET.Equals(((CTELNETCmd)other)._TELNET);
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
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.TELNETCmd, 1);
            C1Packet.SPayload commandPayload;
            TELNET.GetPayloadData(out commandPayload);
            packet.Payload.Payload = C1Packet.PayloadToByteArray(commandPayload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = false;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.TELNETCmd)
            {
                try
                {
                    UInt32 byteArrayStart = 0;
                    var payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref byteArrayStart);
                    success = TELNET.SetPayloadData(payload, false);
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
            commandType = ((ushort)Constants.EPayloadType.TELNETCmd).ToString();
        }

        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            TELNET.GetEPAPayloadLength(ref payloadLength);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            payload = string.Empty;
            TELNET.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            TELNET.SetEPACommandPayload(payload);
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
