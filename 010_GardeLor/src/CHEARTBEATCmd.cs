using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CHEARTBEAT, sent as packet type HEARTBEATCmd whose body is the CHEARTBEAT payload.
    /// </summary>
    public class CHEARTBEATCmd
    {
        private CHEARTBEAT _HEARTBEAT = new CHEARTBEAT();

        public CHEARTBEATCmd()
        {
            SetDefaultValues();
        }

        public CHEARTBEATCmd(CHEARTBEATCmd heartbeatcmd)
            : this()
        {
            SetValues(heartbeatcmd);
        }

        public CHEARTBEAT HEARTBEAT
        {
            get { return _HEARTBEAT; }
            // No copy is made; the command uses the object passed in.
            set { _HEARTBEAT = value; }
        }

        public virtual void SetDefaultValues()
        {
            HEARTBEAT.SetDefaultValues();
            // The command's default ID is 1.
            HEARTBEAT.ID = 1;
        }

        public void SetValues(CHEARTBEATCmd heartbeatcmd)
        {
            // Both commands share the same CHEARTBEAT object afterwards.
            HEARTBEAT = heartbeatcmd.HEARTBEAT;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.HEARTBEATCmd, 1);
            C1Packet.SPayload payload;
            _HEARTBEAT.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.HEARTBEATCmd)
            {
                try
                {
                    uint index = 0;
                    HEARTBEAT.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            HEARTBEAT.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            HEARTBEAT.SetEPACommandPayload(payload);
        }
    }
}
