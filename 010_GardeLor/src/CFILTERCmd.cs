using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CFILTER, sent as packet type FILTERCmd whose body is the CFILTER payload.
    /// </summary>
    public class CFILTERCmd
    {
        private CFILTER _FILTER = new CFILTER();

        public CFILTERCmd()
        {
            SetDefaultValues();
        }

        public CFILTERCmd(CFILTERCmd filtercmd)
            : this()
        {
            SetValues(filtercmd);
        }

        public CFILTER FILTER
        {
            get { return _FILTER; }
            // No copy is made; the command uses the object passed in.
            set { _FILTER = value; }
        }

        public virtual void SetDefaultValues()
        {
            FILTER.SetDefaultValues();
            // The command's default ID is 1.
            FILTER.ID = 1;
        }

        public void SetValues(CFILTERCmd filtercmd)
        {
            // Both commands share the same CFILTER object afterwards.
            FILTER = filtercmd.FILTER;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.FILTERCmd, 1);
            C1Packet.SPayload payload;
            _FILTER.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.FILTERCmd)
            {
                try
                {
                    uint index = 0;
                    FILTER.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            FILTER.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            FILTER.SetEPACommandPayload(payload);
        }
    }
}
