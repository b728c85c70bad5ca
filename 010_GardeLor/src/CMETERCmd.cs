using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CMETER, sent as packet type METERCmd whose body is the CMETER payload.
    /// </summary>
    public class CMETERCmd
    {
        private CMETER _METER = new CMETER();

        public CMETERCmd()
        {
            SetDefaultValues();
        }

        public CMETERCmd(CMETERCmd metercmd)
            : this()
        {
            SetValues(metercmd);
        }

        public CMETER METER
        {
            get { return _METER; }
            // No copy is made; the command uses the object passed in.
            set { _METER = value; }
        }

        public virtual void SetDefaultValues()
        {
            METER.SetDefaultValues();
            // The command's default ID is 1.
            METER.ID = 1;
        }

        public void SetValues(CMETERCmd metercmd)
        {
            // Both commands share the same CMETER object afterwards.
            METER = metercmd.METER;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.METERCmd, 1);
            C1Packet.SPayload payload;
            _METER.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.METERCmd)
            {
                try
                {
                    uint index = 0;
                    METER.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            METER.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            METER.SetEPACommandPayload(payload);
        }
    }
}
