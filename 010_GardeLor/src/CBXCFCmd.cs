using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CBXCF, sent as packet type BXCFCmd whose body is the CBXCF payload.
    /// </summary>
    public class CBXCFCmd
    {
        private CBXCF _BXCF = new CBXCF();

        public CBXCFCmd()
        {
            SetDefaultValues();
        }

        public CBXCFCmd(CBXCFCmd bxcfcmd)
            : this()
        {
            SetValues(bxcfcmd);
        }

        public CBXCF BXCF
        {
            get { return _BXCF; }
            // No copy is made; the command uses the object passed in.
            set { _BXCF = value; }
        }

        public virtual void SetDefaultValues()
        {
            BXCF.SetDefaultValues();
            // The command's default ID is 1.
            BXCF.ID = 1;
        }

        public void SetValues(CBXCFCmd bxcfcmd)
        {
            // Both commands share the same CBXCF object afterwards.
            BXCF = bxcfcmd.BXCF;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.BXCFCmd, 1);
            C1Packet.SPayload payload;
            _BXCF.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.BXCFCmd)
            {
                try
                {
                    uint index = 0;
                    BXCF.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            BXCF.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            BXCF.SetEPACommandPayload(payload);
        }
    }
}
