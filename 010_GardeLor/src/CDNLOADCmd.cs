using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CDNLOAD, sent as packet type DNLOADCmd whose body is the CDNLOAD payload.
    /// </summary>
    public class CDNLOADCmd
    {
        private CDNLOAD _DNLOAD = new CDNLOAD();

        public CDNLOADCmd()
        {
            SetDefaultValues();
        }

        public CDNLOADCmd(CDNLOADCmd dnloadcmd)
            : this()
        {
            SetValues(dnloadcmd);
        }

        public CDNLOAD DNLOAD
        {
            get { return _DNLOAD; }
            // No copy is made; the command uses the object passed in.
            set { _DNLOAD = value; }
        }

        public virtual void SetDefaultValues()
        {
            DNLOAD.SetDefaultValues();
            // The command's default ID is 1.
            DNLOAD.ID = 1;
        }

        public void SetValues(CDNLOADCmd dnloadcmd)
        {
            // Both commands share the same CDNLOAD object afterwards.
            DNLOAD = dnloadcmd.DNLOAD;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.DNLOADCmd, 1);
            C1Packet.SPayload payload;
            _DNLOAD.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.DNLOADCmd)
            {
                try
                {
                    uint index = 0;
                    DNLOAD.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            DNLOAD.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            DNLOAD.SetEPACommandPayload(payload);
        }
    }
}
