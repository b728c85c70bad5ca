using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CGPIOI, sent as packet type GPIOICmd whose body is the CGPIOI payload.
    /// </summary>
    public class CGPIOICmd
    {
        private CGPIOI _GPIOI = new CGPIOI();

        public CGPIOICmd()
        {
            SetDefaultValues();
        }

        public CGPIOICmd(CGPIOICmd gpioicmd)
            : this()
        {
            SetValues(gpioicmd);
        }

        public CGPIOI GPIOI
        {
            get { return _GPIOI; }
            // No copy is made; the command uses the object passed in.
            set { _GPIOI = value; }
        }

        public virtual void SetDefaultValues()
        {
            GPIOI.SetDefaultValues();
            // The command's default ID is 1.
            GPIOI.ID = 1;
        }

        public void SetValues(CGPIOICmd gpioicmd)
        {
            // Both commands share the same CGPIOI object afterwards.
            GPIOI = gpioicmd.GPIOI;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.GPIOICmd, 1);
            C1Packet.SPayload payload;
            _GPIOI.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.GPIOICmd)
            {
                try
                {
                    uint index = 0;
                    GPIOI.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            GPIOI.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            GPIOI.SetEPACommandPayload(payload);
        }
    }
}
