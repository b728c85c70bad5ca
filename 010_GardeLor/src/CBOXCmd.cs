using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CBOX, sent as packet type BOXCmd whose body is the CBOX payload.
    /// </summary>
    public class CBOXCmd
    {
        private CBOX _BOX = new CBOX();

        public CBOXCmd()
        {
            SetDefaultValues();
        }

        public CBOXCmd(CBOXCmd boxcmd)
            : this()
        {
            SetValues(boxcmd);
        }

        public CBOX BOX
        {
            get { return _BOX; }
            // No copy is made; the command uses the object passed in.
            set { _BOX = value; }
        }

        public virtual void SetDefaultValues()
        {
            BOX.SetDefaultValues();
            // The command's default ID is 1.
            BOX.ID = 1;
        }

        public void SetValues(CBOXCmd boxcmd)
        {
            // Both commands share the same CBOX object afterwards.
            BOX = boxcmd.BOX;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.BOXCmd, 1);
            C1Packet.SPayload payload;
            _BOX.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.BOXCmd)
            {
                try
                {
                    uint index = 0;
                    BOX.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            BOX.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            BOX.SetEPACommandPayload(payload);
        }
    }
}
