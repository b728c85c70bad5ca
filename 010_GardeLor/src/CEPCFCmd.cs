using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CEPCF, sent as packet type EPCFCmd whose body is the CEPCF payload.
    /// </summary>
    public class CEPCFCmd
    {
        private CEPCF _EPCF = new CEPCF();

        public CEPCFCmd()
        {
            SetDefaultValues();
        }

        public CEPCFCmd(CEPCFCmd epcfcmd)
            : this()
        {
            SetValues(epcfcmd);
        }

        public CEPCF EPCF
        {
            get { return _EPCF; }
            // No copy is made; the command uses the object passed in.
            set { _EPCF = value; }
        }

        public virtual void SetDefaultValues()
        {
            EPCF.SetDefaultValues();
            // The command's default ID is 1.
            EPCF.ID = 1;
        }

        public void SetValues(CEPCFCmd epcfcmd)
        {
            // Both commands share the same CEPCF object afterwards.
            EPCF = epcfcmd.EPCF;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.EPCFCmd, 1);
            C1Packet.SPayload payload;
            _EPCF.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.EPCFCmd)
            {
                try
                {
                    uint index = 0;
                    EPCF.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            EPCF.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            EPCF.SetEPACommandPayload(payload);
        }
    }
}
