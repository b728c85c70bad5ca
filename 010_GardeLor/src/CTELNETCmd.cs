using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CTELNET, sent as packet type TELNETCmd whose body is the CTELNET payload.
    /// </summary>
    public class CTELNETCmd
    {
        private CTELNET _TELNET = new CTELNET();

        public CTELNETCmd()
        {
            SetDefaultValues();
        }

        public CTELNETCmd(CTELNETCmd telnetcmd)
            : this()
        {
            SetValues(telnetcmd);
        }

        public CTELNET TELNET
        {
            get { return _TELNET; }
            // No copy is made; the command uses the object passed in.
            set { _TELNET = value; }
        }

        public virtual void SetDefaultValues()
        {
            TELNET.SetDefaultValues();
            // The command's default ID is 1.
            TELNET.ID = 1;
        }

        public void SetValues(CTELNETCmd telnetcmd)
        {
            // Both commands share the same CTELNET object afterwards.
            TELNET = telnetcmd.TELNET;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.TELNETCmd, 1);
            C1Packet.SPayload payload;
            _TELNET.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.TELNETCmd)
            {
                try
                {
                    uint index = 0;
                    TELNET.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            TELNET.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            TELNET.SetEPACommandPayload(payload);
        }
    }
}
