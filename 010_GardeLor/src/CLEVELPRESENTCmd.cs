using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CLEVELPRESENT, sent as packet type LEVELPRESENTCmd whose body is the CLEVELPRESENT payload.
    /// </summary>
    public class CLEVELPRESENTCmd
    {
        private CLEVELPRESENT _LEVELPRESENT = new CLEVELPRESENT();

        public CLEVELPRESENTCmd()
        {
            SetDefaultValues();
        }

        public CLEVELPRESENTCmd(CLEVELPRESENTCmd levelpresentcmd)
            : this()
        {
            SetValues(levelpresentcmd);
        }

        public CLEVELPRESENT LEVELPRESENT
        {
            get { return _LEVELPRESENT; }
            // No copy is made; the command uses the object passed in.
            set { _LEVELPRESENT = value; }
        }

        public virtual void SetDefaultValues()
        {
            LEVELPRESENT.SetDefaultValues();
            // The command's default ID is 1.
            LEVELPRESENT.ID = 1;
        }

        public void SetValues(CLEVELPRESENTCmd levelpresentcmd)
        {
            // Both commands share the same CLEVELPRESENT object afterwards.
            LEVELPRESENT = levelpresentcmd.LEVELPRESENT;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.LEVELPRESENTCmd, 1);
            C1Packet.SPayload payload;
            _LEVELPRESENT.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.LEVELPRESENTCmd)
            {
                try
                {
                    uint index = 0;
                    LEVELPRESENT.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
                }
                catch
                {
                    success = false;
                }
            }
            else
            {
                success = false;
            }
            return success;
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Cleared first so the result holds only this command's payload.
            payload = string.Empty;
            LEVELPRESENT.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            LEVELPRESENT.SetEPACommandPayload(payload);
        }
    }
}
