using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CRAMP, sent as packet type RAMPCmd whose body is the CRAMP payload.
    /// </summary>
    public class CRAMPCmd
    {
        private CRAMP _RAMP = new CRAMP();

        public CRAMPCmd()
        {
            SetDefaultValues();
        }

        public CRAMPCmd(CRAMPCmd rampcmd)
            : this()
        {
            SetValues(rampcmd);
        }

        public CRAMP RAMP
        {
            get { return _RAMP; }
            // No copy is made; the command uses the object passed in.
            set { _RAMP = value; }
        }

        public virtual void SetDefaultValues()
        {
            RAMP.SetDefaultValues();
            // The command's default ID is 1.
            RAMP.ID = 1;
        }

        public void SetValues(CRAMPCmd rampcmd)
        {
            // Both commands share the same CRAMP object afterwards.
            RAMP = rampcmd.RAMP;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.RAMPCmd, 1);
            C1Packet.SPayload payload;
            _RAMP.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.RAMPCmd)
            {
                try
                {
                    uint index = 0;
                    RAMP.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            RAMP.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            RAMP.SetEPACommandPayload(payload);
        }
    }
}
