using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CGPIO, sent as packet type GPIOCmd whose body is the CGPIO payload.
    /// </summary>
    public class CGPIOCmd
    {
        private CGPIO _GPIO = new CGPIO();

        public CGPIOCmd()
        {
            SetDefaultValues();
        }

        public CGPIOCmd(CGPIOCmd gpiocmd)
            : this()
        {
            SetValues(gpiocmd);
        }

        public CGPIO GPIO
        {
            get { return _GPIO; }
            // No copy is made; the command uses the object passed in.
            set { _GPIO = value; }
        }

        public virtual void SetDefaultValues()
        {
            GPIO.SetDefaultValues();
            // The command's default ID is 1.
            GPIO.ID = 1;
        }

        public void SetValues(CGPIOCmd gpiocmd)
        {
            // Both commands share the same CGPIO object afterwards.
            GPIO = gpiocmd.GPIO;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.GPIOCmd, 1);
            C1Packet.SPayload payload;
            _GPIO.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.GPIOCmd)
            {
                try
                {
                    uint index = 0;
                    GPIO.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            GPIO.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            GPIO.SetEPACommandPayload(payload);
        }
    }
}
