using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CRAMPINFORMATION, sent as packet type RAMPINFORMATIONCmd whose body is the CRAMPINFORMATION payload.
    /// </summary>
    public class CRAMPINFORMATIONCmd
    {
        private CRAMPINFORMATION _RAMPINFORMATION = new CRAMPINFORMATION();

        public CRAMPINFORMATIONCmd()
        {
            SetDefaultValues();
        }

        public CRAMPINFORMATIONCmd(CRAMPINFORMATIONCmd rampinformationcmd)
            : this()
        {
            SetValues(rampinformationcmd);
        }

        public CRAMPINFORMATION RAMPINFORMATION
        {
            get { return _RAMPINFORMATION; }
            // No copy is made; the command uses the object passed in.
            set { _RAMPINFORMATION = value; }
        }

        public virtual void SetDefaultValues()
        {
            RAMPINFORMATION.SetDefaultValues();
            // The command's default ID is 1.
            RAMPINFORMATION.ID = 1;
        }

        public void SetValues(CRAMPINFORMATIONCmd rampinformationcmd)
        {
            // Both commands share the same CRAMPINFORMATION object afterwards.
            RAMPINFORMATION = rampinformationcmd.RAMPINFORMATION;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.RAMPINFORMATIONCmd, 1);
            C1Packet.SPayload payload;
            _RAMPINFORMATION.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.RAMPINFORMATIONCmd)
            {
                try
                {
                    uint index = 0;
                    RAMPINFORMATION.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            RAMPINFORMATION.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            RAMPINFORMATION.SetEPACommandPayload(payload);
        }
    }
}
