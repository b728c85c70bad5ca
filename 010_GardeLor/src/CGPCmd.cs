using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CGP, sent as packet type GPCmd whose body is the CGP payload.
    /// </summary>
    public class CGPCmd
    {
        private CGP _GP = new CGP();

        public CGPCmd()
        {
            SetDefaultValues();
        }

        public CGPCmd(CGPCmd gpcmd)
            : this()
        {
            SetValues(gpcmd);
        }

        public CGP GP
        {
            get { return _GP; }
            // No copy is made; the command uses the object passed in.
            set { _GP = value; }
        }

        public virtual void SetDefaultValues()
        {
            GP.SetDefaultValues();
            // The command's default ID is 1.
            GP.ID = 1;
        }

        public void SetValues(CGPCmd gpcmd)
        {
            // Each command keeps its own CGP, so a change through one is not seen by the other.
            GP = new CGP(gpcmd.GP);
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.GPCmd, 1);
            C1Packet.SPayload payload;
            _GP.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.GPCmd)
            {
                try
                {
                    uint index = 0;
                    GP.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            GP.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            GP.SetEPACommandPayload(payload);
        }
    }
}
