using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CCLRMATRIX, sent as packet type CLRMATRIXCmd whose body is the CCLRMATRIX payload.
    /// </summary>
    public class CCLRMATRIXCmd
    {
        private CCLRMATRIX _CLRMATRIX = new CCLRMATRIX();

        public CCLRMATRIXCmd()
        {
            SetDefaultValues();
        }

        public CCLRMATRIXCmd(CCLRMATRIXCmd clrmatrixcmd)
            : this()
        {
            SetValues(clrmatrixcmd);
        }

        public CCLRMATRIX CLRMATRIX
        {
            get { return _CLRMATRIX; }
            // No copy is made; the command uses the object passed in.
            set { _CLRMATRIX = value; }
        }

        public virtual void SetDefaultValues()
        {
            CLRMATRIX.SetDefaultValues();
            // The command's default ID is 1.
            CLRMATRIX.ID = 1;
        }

        public void SetValues(CCLRMATRIXCmd clrmatrixcmd)
        {
            // Both commands share the same CCLRMATRIX object afterwards.
            CLRMATRIX = clrmatrixcmd.CLRMATRIX;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.CLRMATRIXCmd, 1);
            C1Packet.SPayload payload;
            _CLRMATRIX.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.CLRMATRIXCmd)
            {
                try
                {
                    uint index = 0;
                    CLRMATRIX.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            CLRMATRIX.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            CLRMATRIX.SetEPACommandPayload(payload);
        }
    }
}
