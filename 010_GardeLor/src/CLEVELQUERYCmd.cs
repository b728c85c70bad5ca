using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CLEVELQUERY, sent as packet type LEVELQUERYCmd whose body is the CLEVELQUERY payload.
    /// </summary>
    public class CLEVELQUERYCmd
    {
        private CLEVELQUERY _LEVELQUERY = new CLEVELQUERY();

        public CLEVELQUERYCmd()
        {
            SetDefaultValues();
        }

        public CLEVELQUERYCmd(CLEVELQUERYCmd levelquerycmd)
            : this()
        {
            SetValues(levelquerycmd);
        }

        public CLEVELQUERY LEVELQUERY
        {
            get { return _LEVELQUERY; }
            // No copy is made; the command uses the object passed in.
            set { _LEVELQUERY = value; }
        }

        public virtual void SetDefaultValues()
        {
            LEVELQUERY.SetDefaultValues();
            // The command's default ID is 1.
            LEVELQUERY.ID = 1;
        }

        public void SetValues(CLEVELQUERYCmd levelquerycmd)
        {
            // Both commands share the same CLEVELQUERY object afterwards.
            LEVELQUERY = levelquerycmd.LEVELQUERY;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.LEVELQUERYCmd, 1);
            C1Packet.SPayload payload;
            _LEVELQUERY.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.LEVELQUERYCmd)
            {
                try
                {
                    uint index = 0;
                    LEVELQUERY.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            LEVELQUERY.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            LEVELQUERY.SetEPACommandPayload(payload);
        }
    }
}
