namespace BrileNo
{
    using System;
    using System.ComponentModel;

    public class CGPCmd : IGPCmd, INotifyPropertyChanged
    {
        private CGP m_clsGP;

        public CGPCmd()
        {
            this.m_clsGP = new CGP();
            this.SetDefaultValues();
        }

        public CGPCmd(CGPCmd gpcmd)
            : this()
        {
            this.SetValues(gpcmd);
        }

        ~CGPCmd()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public CGP GP
        {
            get
            {
                return this.m_clsGP;
            }
            set
            {
                this.m_clsGP = value;
            }
        }

        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        public bool GPEquals(CGP other)
        {
            return this.m_clsGP.Equals(other);
        }

        public override bool Equals(object other)
        {
            // Two commands are equal when the other is a CGPCmd and the wrapped GP values are
            // equal; they need not be the same instance.
            return ((other is CGPCmd) && this.m_clsGP.Equals(((CGPCmd)other).m_clsGP));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // The argument is passed by ref, so it is cleared first. The result then holds only
            // this command's fields, not text the caller had in it before.
            payload = string.Empty;
            this.m_clsGP.GetEPACommandPayload(ref payload);
        }

        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            this.m_clsGP.GetEPAPayloadLength(ref payloadLength);
        }

        public virtual void GetEPACommandTypeString(ref string commandType)
        {
            commandType = 14.ToString();
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.SPayload payload;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.GPCmd, 1);
            this.m_clsGP.GetPayloadData(out payload);
            uint startindex = 0;
            uint size = payload.Header.PayloadLength;
            packet.Payload.Payload = new byte[size];
            // The inner payload is copied into a buffer sized from its own header length. That
            // length must equal the bytes PayloadToByteArray produces, or CopyTo throws.
            C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, startindex);
            startindex += payload.Header.PayloadLength;
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool IsValid()
        {
            return true;
        }

        public virtual void SetDefaultValues()
        {
            this.m_clsGP.SetDefaultValues();
            // ID is forced to 1 after the wrapped defaults run, so it overrides whatever default
            // they set.
            this.m_clsGP.ID = 1;
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            this.m_clsGP.SetEPACommandPayload(payload);
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool flag = true;
            // Only type-14 packets are decoded. GetPacketData writes the same type and
            // GetEPACommandTypeString reports it. Any other type, or an exception while decoding,
            // returns false.
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.GPCmd)
            {
                try
                {
                    uint startindex = 0;
                    C1Packet.SPayload payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref startindex);
                    this.GP.SetPayloadData(payload, false);
                }
                catch
                {
                    flag = false;
                }
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        public void SetValues(CGPCmd gpcmd)
        {
            this.GP = new CGP(gpcmd.GP);
        }
    }
}
