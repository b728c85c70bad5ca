using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CBCEP, sent as packet type BCEPCmd whose body is the CBCEP payload.
    /// </summary>
    public class CBCEPCmd
    {
        private CBCEP _BCEP = new CBCEP();

        public CBCEPCmd()
        {
            SetDefaultValues();
        }

        public CBCEPCmd(CBCEPCmd bcepcmd)
            : this()
        {
            SetValues(bcepcmd);
        }

        public CBCEP BCEP
        {
            get { return _BCEP; }
            // No copy is made; the command uses the object passed in.
            set { _BCEP = value; }
        }

        public virtual void SetDefaultValues()
        {
            BCEP.SetDefaultValues();
            // The command's default ID is 1.
            BCEP.ID = 1;
        }

        public void SetValues(CBCEPCmd bcepcmd)
        {
            // Both commands share the same CBCEP object afterwards.
            BCEP = bcepcmd.BCEP;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.BCEPCmd, 1);
            C1Packet.SPayload payload;
            _BCEP.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.BCEPCmd)
            {
                try
                {
                    uint index = 0;
                    BCEP.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            BCEP.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            BCEP.SetEPACommandPayload(payload);
        }
    }
}
