using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CLEVELTABLE, sent as packet type LEVELTABLECmd whose body is the CLEVELTABLE payload.
    /// </summary>
    public class CLEVELTABLECmd
    {
        private CLEVELTABLE _LEVELTABLE = new CLEVELTABLE();

        public CLEVELTABLECmd()
        {
            SetDefaultValues();
        }

        public CLEVELTABLECmd(CLEVELTABLECmd leveltablecmd)
            : this()
        {
            SetValues(leveltablecmd);
        }

        public CLEVELTABLE LEVELTABLE
        {
            get { return _LEVELTABLE; }
            // No copy is made; the command uses the object passed in.
            set { _LEVELTABLE = value; }
        }

        public virtual void SetDefaultValues()
        {
            LEVELTABLE.SetDefaultValues();
            // The command's default ID is 1.
            LEVELTABLE.ID = 1;
        }

        public void SetValues(CLEVELTABLECmd leveltablecmd)
        {
            // Both commands share the same CLEVELTABLE object afterwards.
            LEVELTABLE = leveltablecmd.LEVELTABLE;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.LEVELTABLECmd, 1);
            C1Packet.SPayload payload;
            _LEVELTABLE.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.LEVELTABLECmd)
            {
                try
                {
                    uint index = 0;
                    LEVELTABLE.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            LEVELTABLE.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            LEVELTABLE.SetEPACommandPayload(payload);
        }
    }
}
