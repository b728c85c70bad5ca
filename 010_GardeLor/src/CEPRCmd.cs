using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CEPR, sent as packet type EPRCmd whose body is the CEPR payload.
    /// </summary>
    public class CEPRCmd
    {
        private CEPR _EPR = new CEPR();

        public CEPRCmd()
        {
            SetDefaultValues();
        }

        public CEPRCmd(CEPRCmd eprcmd)
            : this()
        {
            SetValues(eprcmd);
        }

        public CEPR EPR
        {
            get { return _EPR; }
            // No copy is made; the command uses the object passed in.
            set { _EPR = value; }
        }

        public virtual void SetDefaultValues()
        {
            EPR.SetDefaultValues();
            // The command's default ID is 1.
            EPR.ID = 1;
        }

        public void SetValues(CEPRCmd eprcmd)
        {
            // Both commands share the same CEPR object afterwards.
            EPR = eprcmd.EPR;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.EPRCmd, 1);
            C1Packet.SPayload payload;
            _EPR.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.EPRCmd)
            {
                try
                {
                    uint index = 0;
                    EPR.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            EPR.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            EPR.SetEPACommandPayload(payload);
        }
    }
}
