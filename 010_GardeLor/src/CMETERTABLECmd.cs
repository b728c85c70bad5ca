using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CMETERTABLE, sent as packet type METERTABLECmd whose body is the CMETERTABLE payload.
    /// </summary>
    public class CMETERTABLECmd
    {
        private CMETERTABLE _METERTABLE = new CMETERTABLE();

        public CMETERTABLECmd()
        {
            SetDefaultValues();
        }

        public CMETERTABLECmd(CMETERTABLECmd metertablecmd)
            : this()
        {
            SetValues(metertablecmd);
        }

        public CMETERTABLE METERTABLE
        {
            get { return _METERTABLE; }
            // No copy is made; the command uses the object passed in.
            set { _METERTABLE = value; }
        }

        public virtual void SetDefaultValues()
        {
            METERTABLE.SetDefaultValues();
            // The command's default ID is 1.
            METERTABLE.ID = 1;
        }

        public void SetValues(CMETERTABLECmd metertablecmd)
        {
            // Both commands share the same CMETERTABLE object afterwards.
            METERTABLE = metertablecmd.METERTABLE;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.METERTABLECmd, 1);
            C1Packet.SPayload payload;
            _METERTABLE.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.METERTABLECmd)
            {
                try
                {
                    uint index = 0;
                    METERTABLE.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            METERTABLE.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            METERTABLE.SetEPACommandPayload(payload);
        }
    }
}
