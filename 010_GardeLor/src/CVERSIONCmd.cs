using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CVERSION, sent as packet type VERSIONCmd whose body is the CVERSION payload.
    /// </summary>
    public class CVERSIONCmd
    {
        private CVERSION _VERSION = new CVERSION();

        public CVERSIONCmd()
        {
            SetDefaultValues();
        }

        public CVERSIONCmd(CVERSIONCmd versioncmd)
            : this()
        {
            SetValues(versioncmd);
        }

        public CVERSION VERSION
        {
            get { return _VERSION; }
            // No copy is made; the command uses the object passed in.
            set { _VERSION = value; }
        }

        public virtual void SetDefaultValues()
        {
            VERSION.SetDefaultValues();
            // The command's default ID is 1.
            VERSION.ID = 1;
        }

        public void SetValues(CVERSIONCmd versioncmd)
        {
            // Both commands share the same CVERSION object afterwards.
            VERSION = versioncmd.VERSION;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.VERSIONCmd, 1);
            C1Packet.SPayload payload;
            _VERSION.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.VERSIONCmd)
            {
                try
                {
                    uint index = 0;
                    VERSION.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            VERSION.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            VERSION.SetEPACommandPayload(payload);
        }
    }
}
