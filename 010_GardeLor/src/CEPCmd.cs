using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CEP, sent as packet type EPCmd whose body is the CEP payload.
    /// </summary>
    public class CEPCmd
    {
        private CEP _EP = new CEP();

        public CEPCmd()
        {
            SetDefaultValues();
        }

        public CEPCmd(CEPCmd epcmd)
            : this()
        {
            SetValues(epcmd);
        }

        public CEP EP
        {
            get { return _EP; }
            // No copy is made; the command uses the object passed in.
            set { _EP = value; }
        }

        public virtual void SetDefaultValues()
        {
            EP.SetDefaultValues();
            // The command's default ID is 1.
            EP.ID = 1;
        }

        public void SetValues(CEPCmd epcmd)
        {
            // Both commands share the same CEP object afterwards.
            EP = epcmd.EP;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.EPCmd, 1);
            C1Packet.SPayload payload;
            _EP.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.EPCmd)
            {
                try
                {
                    uint index = 0;
                    EP.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            EP.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            EP.SetEPACommandPayload(payload);
        }
    }
}
