using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CMFG, sent as packet type MFGCmd whose body is the CMFG payload.
    /// </summary>
    public class CMFGCmd
    {
        private CMFG _MFG = new CMFG();

        public CMFGCmd()
        {
            SetDefaultValues();
        }

        public CMFGCmd(CMFGCmd mfgcmd)
            : this()
        {
            SetValues(mfgcmd);
        }

        public CMFG MFG
        {
            get { return _MFG; }
            // No copy is made; the command uses the object passed in.
            set { _MFG = value; }
        }

        public virtual void SetDefaultValues()
        {
            MFG.SetDefaultValues();
            // The command's default ID is 1.
            MFG.ID = 1;
        }

        public void SetValues(CMFGCmd mfgcmd)
        {
            // Both commands share the same CMFG object afterwards.
            MFG = mfgcmd.MFG;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.MFGCmd, 1);
            C1Packet.SPayload payload;
            _MFG.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.MFGCmd)
            {
                try
                {
                    uint index = 0;
                    MFG.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            MFG.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            MFG.SetEPACommandPayload(payload);
        }
    }
}
