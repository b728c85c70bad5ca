using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CWAIT, sent as packet type WAITCmd whose body is the CWAIT payload.
    /// </summary>
    public class CWAITCmd
    {
        private CWAIT _WAIT = new CWAIT();

        public CWAITCmd()
        {
            SetDefaultValues();
        }

        public CWAITCmd(CWAITCmd waitcmd)
            : this()
        {
            SetValues(waitcmd);
        }

        public CWAIT WAIT
        {
            get { return _WAIT; }
            // No copy is made; the command uses the object passed in.
            set { _WAIT = value; }
        }

        public virtual void SetDefaultValues()
        {
            WAIT.SetDefaultValues();
            // The command's default ID is 1.
            WAIT.ID = 1;
        }

        public void SetValues(CWAITCmd waitcmd)
        {
            // Both commands share the same CWAIT object afterwards.
            WAIT = waitcmd.WAIT;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.WAITCmd, 1);
            C1Packet.SPayload payload;
            _WAIT.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.WAITCmd)
            {
                try
                {
                    uint index = 0;
                    WAIT.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            WAIT.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            WAIT.SetEPACommandPayload(payload);
        }
    }
}
