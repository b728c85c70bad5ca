using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CUPLOAD, sent as packet type UPLOADCmd whose body is the CUPLOAD payload.
    /// </summary>
    public class CUPLOADCmd
    {
        private CUPLOAD _UPLOAD = new CUPLOAD();

        public CUPLOADCmd()
        {
            SetDefaultValues();
        }

        public CUPLOADCmd(CUPLOADCmd uploadcmd)
            : this()
        {
            SetValues(uploadcmd);
        }

        public CUPLOAD UPLOAD
        {
            get { return _UPLOAD; }
            // No copy is made; the command uses the object passed in.
            set { _UPLOAD = value; }
        }

        public virtual void SetDefaultValues()
        {
            UPLOAD.SetDefaultValues();
            // The command's default ID is 1.
            UPLOAD.ID = 1;
        }

        public void SetValues(CUPLOADCmd uploadcmd)
        {
            // Both commands share the same CUPLOAD object afterwards.
            UPLOAD = uploadcmd.UPLOAD;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.UPLOADCmd, 1);
            C1Packet.SPayload payload;
            _UPLOAD.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.UPLOADCmd)
            {
                try
                {
                    uint index = 0;
                    UPLOAD.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            UPLOAD.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            UPLOAD.SetEPACommandPayload(payload);
        }
    }
}
