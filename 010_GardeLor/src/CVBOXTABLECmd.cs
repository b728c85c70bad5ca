using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CVBOXTABLE, sent as packet type VBOXTABLECmd whose body is the CVBOXTABLE payload.
    /// </summary>
    public class CVBOXTABLECmd
    {
        private CVBOXTABLE _VBOXTABLE = new CVBOXTABLE();

        public CVBOXTABLECmd()
        {
            SetDefaultValues();
        }

        public CVBOXTABLECmd(CVBOXTABLECmd vboxtablecmd)
            : this()
        {
            SetValues(vboxtablecmd);
        }

        public CVBOXTABLE VBOXTABLE
        {
            get { return _VBOXTABLE; }
            // No copy is made; the command uses the object passed in.
            set { _VBOXTABLE = value; }
        }

        public virtual void SetDefaultValues()
        {
            VBOXTABLE.SetDefaultValues();
            // The command's default ID is 1.
            VBOXTABLE.ID = 1;
        }

        public void SetValues(CVBOXTABLECmd vboxtablecmd)
        {
            // Both commands share the same CVBOXTABLE object afterwards.
            VBOXTABLE = vboxtablecmd.VBOXTABLE;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.VBOXTABLECmd, 1);
            C1Packet.SPayload payload;
            _VBOXTABLE.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.VBOXTABLECmd)
            {
                try
                {
                    uint index = 0;
                    VBOXTABLE.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            VBOXTABLE.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            VBOXTABLE.SetEPACommandPayload(payload);
        }
    }
}
