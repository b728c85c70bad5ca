using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CLEVEL, sent as packet type LEVELCmd whose body is the CLEVEL payload.
    /// </summary>
    public class CLEVELCmd
    {
        private CLEVEL _LEVEL = new CLEVEL();

        public CLEVELCmd()
        {
            SetDefaultValues();
        }

        public CLEVELCmd(CLEVELCmd levelcmd)
            : this()
        {
            SetValues(levelcmd);
        }

        public CLEVEL LEVEL
        {
            get { return _LEVEL; }
            // No copy is made; the command uses the object passed in.
            set { _LEVEL = value; }
        }

        public virtual void SetDefaultValues()
        {
            LEVEL.SetDefaultValues();
            // The command's default ID is 1.
            LEVEL.ID = 1;
        }

        public void SetValues(CLEVELCmd levelcmd)
        {
            // Both commands share the same CLEVEL object afterwards.
            LEVEL = levelcmd.LEVEL;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.LEVELCmd, 1);
            C1Packet.SPayload payload;
            _LEVEL.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.LEVELCmd)
            {
                try
                {
                    uint index = 0;
                    LEVEL.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            LEVEL.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            LEVEL.SetEPACommandPayload(payload);
        }
    }
}
