using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CLOADSTAT, sent as packet type LOADSTATCmd whose body is the CLOADSTAT payload.
    /// </summary>
    public class CLOADSTATCmd
    {
        private CLOADSTAT _LOADSTAT = new CLOADSTAT();

        public CLOADSTATCmd()
        {
            SetDefaultValues();
        }

        public CLOADSTATCmd(CLOADSTATCmd loadstatcmd)
            : this()
        {
            SetValues(loadstatcmd);
        }

        public CLOADSTAT LOADSTAT
        {
            get { return _LOADSTAT; }
            // No copy is made; the command uses the object passed in.
            set { _LOADSTAT = value; }
        }

        public virtual void SetDefaultValues()
        {
            LOADSTAT.SetDefaultValues();
            // The command's default ID is 1.
            LOADSTAT.ID = 1;
        }

        public void SetValues(CLOADSTATCmd loadstatcmd)
        {
            // Both commands share the same CLOADSTAT object afterwards.
            LOADSTAT = loadstatcmd.LOADSTAT;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.LOADSTATCmd, 1);
            C1Packet.SPayload payload;
            _LOADSTAT.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.LOADSTATCmd)
            {
                try
                {
                    uint index = 0;
                    LOADSTAT.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            LOADSTAT.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            LOADSTAT.SetEPACommandPayload(payload);
        }
    }
}
