using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CGPIOATU, sent as packet type GPIOATUCmd whose body is the CGPIOATU payload.
    /// </summary>
    public class CGPIOATUCmd
    {
        private CGPIOATU _GPIOATU = new CGPIOATU();

        public CGPIOATUCmd()
        {
            SetDefaultValues();
        }

        public CGPIOATUCmd(CGPIOATUCmd gpioatucmd)
            : this()
        {
            SetValues(gpioatucmd);
        }

        public CGPIOATU GPIOATU
        {
            get { return _GPIOATU; }
            // No copy is made; the command uses the object passed in.
            set { _GPIOATU = value; }
        }

        public virtual void SetDefaultValues()
        {
            GPIOATU.SetDefaultValues();
            // The command's default ID is 1.
            GPIOATU.ID = 1;
        }

        public void SetValues(CGPIOATUCmd gpioatucmd)
        {
            // Both commands share the same CGPIOATU object afterwards.
            GPIOATU = gpioatucmd.GPIOATU;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.GPIOATUCmd, 1);
            C1Packet.SPayload payload;
            _GPIOATU.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.GPIOATUCmd)
            {
                try
                {
                    uint index = 0;
                    GPIOATU.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            GPIOATU.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            GPIOATU.SetEPACommandPayload(payload);
        }
    }
}
