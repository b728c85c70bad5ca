using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CSHUTDOWN, sent as packet type SHUTDOWNCmd whose body is the CSHUTDOWN payload.
    /// </summary>
    public class CSHUTDOWNCmd
    {
        private CSHUTDOWN _SHUTDOWN = new CSHUTDOWN();

        public CSHUTDOWNCmd()
        {
            SetDefaultValues();
        }

        public CSHUTDOWNCmd(CSHUTDOWNCmd shutdowncmd)
            : this()
        {
            SetValues(shutdowncmd);
        }

        public CSHUTDOWN SHUTDOWN
        {
            get { return _SHUTDOWN; }
            // No copy is made; the command uses the object passed in.
            set { _SHUTDOWN = value; }
        }

        public virtual void SetDefaultValues()
        {
            SHUTDOWN.SetDefaultValues();
            // The command's default ID is 1.
            SHUTDOWN.ID = 1;
        }

        public void SetValues(CSHUTDOWNCmd shutdowncmd)
        {
            // Both commands share the same CSHUTDOWN object afterwards.
            SHUTDOWN = shutdowncmd.SHUTDOWN;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.SHUTDOWNCmd, 1);
            C1Packet.SPayload payload;
            _SHUTDOWN.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.SHUTDOWNCmd)
            {
                try
                {
                    uint index = 0;
                    SHUTDOWN.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            SHUTDOWN.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            SHUTDOWN.SetEPACommandPayload(payload);
        }
    }
}
