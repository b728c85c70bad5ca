using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CMETERPRESENT, sent as packet type METERPRESENTCmd whose body is the CMETERPRESENT payload.
    /// </summary>
    public class CMETERPRESENTCmd
    {
        private CMETERPRESENT _METERPRESENT = new CMETERPRESENT();

        public CMETERPRESENTCmd()
        {
            SetDefaultValues();
        }

        public CMETERPRESENTCmd(CMETERPRESENTCmd meterpresentcmd)
            : this()
        {
            SetValues(meterpresentcmd);
        }

        public CMETERPRESENT METERPRESENT
        {
            get { return _METERPRESENT; }
            // No copy is made; the command uses the object passed in.
            set { _METERPRESENT = value; }
        }

        public virtual void SetDefaultValues()
        {
            METERPRESENT.SetDefaultValues();
            // The command's default ID is 1.
            METERPRESENT.ID = 1;
        }

        public void SetValues(CMETERPRESENTCmd meterpresentcmd)
        {
            // Both commands share the same CMETERPRESENT object afterwards.
            METERPRESENT = meterpresentcmd.METERPRESENT;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.METERPRESENTCmd, 1);
            C1Packet.SPayload payload;
            _METERPRESENT.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.METERPRESENTCmd)
            {
                try
                {
                    uint index = 0;
                    METERPRESENT.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            METERPRESENT.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            METERPRESENT.SetEPACommandPayload(payload);
        }
    }
}
