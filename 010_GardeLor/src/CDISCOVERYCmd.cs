using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CDISCOVERY, sent as packet type DISCOVERYCmd whose body is the CDISCOVERY payload.
    /// </summary>
    public class CDISCOVERYCmd
    {
        private CDISCOVERY _DISCOVERY = new CDISCOVERY();

        public CDISCOVERYCmd()
        {
            SetDefaultValues();
        }

        public CDISCOVERYCmd(CDISCOVERYCmd discoverycmd)
            : this()
        {
            SetValues(discoverycmd);
        }

        public CDISCOVERY DISCOVERY
        {
            get { return _DISCOVERY; }
            // No copy is made; the command uses the object passed in.
            set { _DISCOVERY = value; }
        }

        public virtual void SetDefaultValues()
        {
            DISCOVERY.SetDefaultValues();
            // The command's default ID is 1.
            DISCOVERY.ID = 1;
        }

        public void SetValues(CDISCOVERYCmd discoverycmd)
        {
            // Both commands share the same CDISCOVERY object afterwards.
            DISCOVERY = discoverycmd.DISCOVERY;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.DISCOVERYCmd, 1);
            C1Packet.SPayload payload;
            _DISCOVERY.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.DISCOVERYCmd)
            {
                try
                {
                    uint index = 0;
                    DISCOVERY.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            DISCOVERY.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            DISCOVERY.SetEPACommandPayload(payload);
        }
    }
}
