using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CMCCF, sent as packet type MCCFCmd whose body is the CMCCF payload.
    /// </summary>
    public class CMCCFCmd
    {
        private CMCCF _MCCF = new CMCCF();

        public CMCCFCmd()
        {
            SetDefaultValues();
        }

        public CMCCFCmd(CMCCFCmd mccfcmd)
            : this()
        {
            SetValues(mccfcmd);
        }

        public CMCCF MCCF
        {
            get { return _MCCF; }
            // No copy is made; the command uses the object passed in.
            set { _MCCF = value; }
        }

        public virtual void SetDefaultValues()
        {
            MCCF.SetDefaultValues();
            // The command's default ID is 1.
            MCCF.ID = 1;
        }

        public void SetValues(CMCCFCmd mccfcmd)
        {
            // Both commands share the same CMCCF object afterwards.
            MCCF = mccfcmd.MCCF;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.MCCFCmd, 1);
            C1Packet.SPayload payload;
            _MCCF.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.MCCFCmd)
            {
                try
                {
                    uint index = 0;
                    MCCF.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            MCCF.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            MCCF.SetEPACommandPayload(payload);
        }
    }
}
