using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CMTX, sent as packet type MTXCmd whose body is the CMTX payload.
    /// </summary>
    public class CMTXCmd
    {
        private CMTX _MTX = new CMTX();

        public CMTXCmd()
        {
            SetDefaultValues();
        }

        public CMTXCmd(CMTXCmd mtxcmd)
            : this()
        {
            SetValues(mtxcmd);
        }

        public CMTX MTX
        {
            get { return _MTX; }
            // No copy is made; the command uses the object passed in.
            set { _MTX = value; }
        }

        public virtual void SetDefaultValues()
        {
            MTX.SetDefaultValues();
            // The command's default ID is 1.
            MTX.ID = 1;
        }

        public void SetValues(CMTXCmd mtxcmd)
        {
            // Both commands share the same CMTX object afterwards.
            MTX = mtxcmd.MTX;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.MTXCmd, 1);
            C1Packet.SPayload payload;
            _MTX.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.MTXCmd)
            {
                try
                {
                    uint index = 0;
                    MTX.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            MTX.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            MTX.SetEPACommandPayload(payload);
        }
    }
}
