using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CRESET, sent as packet type RESETCmd whose body is the CRESET payload.
    /// </summary>
    public class CRESETCmd
    {
        private CRESET _RESET = new CRESET();

        public CRESETCmd()
        {
            SetDefaultValues();
        }

        public CRESETCmd(CRESETCmd resetcmd)
            : this()
        {
            SetValues(resetcmd);
        }

        public CRESET RESET
        {
            get { return _RESET; }
            // No copy is made; the command uses the object passed in.
            set { _RESET = value; }
        }

        public virtual void SetDefaultValues()
        {
            RESET.SetDefaultValues();
            // The command's default ID is 1.
            RESET.ID = 1;
        }

        public void SetValues(CRESETCmd resetcmd)
        {
            // Both commands share the same CRESET object afterwards.
            RESET = resetcmd.RESET;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.RESETCmd, 1);
            C1Packet.SPayload payload;
            _RESET.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.RESETCmd)
            {
                try
                {
                    uint index = 0;
                    RESET.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            RESET.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            RESET.SetEPACommandPayload(payload);
        }
    }
}
