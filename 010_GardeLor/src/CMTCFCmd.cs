using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CMTCF, sent as packet type MTCFCmd whose body is the CMTCF payload.
    /// </summary>
    public class CMTCFCmd
    {
        private CMTCF _MTCF = new CMTCF();

        public CMTCFCmd()
        {
            SetDefaultValues();
        }

        public CMTCFCmd(CMTCFCmd mtcfcmd)
            : this()
        {
            SetValues(mtcfcmd);
        }

        public CMTCF MTCF
        {
            get { return _MTCF; }
            // No copy is made; the command uses the object passed in.
            set { _MTCF = value; }
        }

        public virtual void SetDefaultValues()
        {
            MTCF.SetDefaultValues();
            // The command's default ID is 1.
            MTCF.ID = 1;
        }

        public void SetValues(CMTCFCmd mtcfcmd)
        {
            // Both commands share the same CMTCF object afterwards.
            MTCF = mtcfcmd.MTCF;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.MTCFCmd, 1);
            C1Packet.SPayload payload;
            _MTCF.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.MTCFCmd)
            {
                try
                {
                    uint index = 0;
                    MTCF.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            MTCF.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            MTCF.SetEPACommandPayload(payload);
        }
    }
}
