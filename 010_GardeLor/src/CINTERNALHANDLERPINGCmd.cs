using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CINTERNALHANDLERPING, sent as packet type INTERNALHANDLERPINGCmd whose body is the CINTERNALHANDLERPING payload.
    /// </summary>
    public class CINTERNALHANDLERPINGCmd
    {
        private CINTERNALHANDLERPING _INTERNALHANDLERPING = new CINTERNALHANDLERPING();

        public CINTERNALHANDLERPINGCmd()
        {
            SetDefaultValues();
        }

        public CINTERNALHANDLERPINGCmd(CINTERNALHANDLERPINGCmd internalhandlerpingcmd)
            : this()
        {
            SetValues(internalhandlerpingcmd);
        }

        public CINTERNALHANDLERPING INTERNALHANDLERPING
        {
            get { return _INTERNALHANDLERPING; }
            // No copy is made; the command uses the object passed in.
            set { _INTERNALHANDLERPING = value; }
        }

        public virtual void SetDefaultValues()
        {
            INTERNALHANDLERPING.SetDefaultValues();
            // The command's default ID is 1.
            INTERNALHANDLERPING.ID = 1;
        }

        public void SetValues(CINTERNALHANDLERPINGCmd internalhandlerpingcmd)
        {
            // Both commands share the same CINTERNALHANDLERPING object afterwards.
            INTERNALHANDLERPING = internalhandlerpingcmd.INTERNALHANDLERPING;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.INTERNALHANDLERPINGCmd, 1);
            C1Packet.SPayload payload;
            _INTERNALHANDLERPING.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.INTERNALHANDLERPINGCmd)
            {
                try
                {
                    uint index = 0;
                    INTERNALHANDLERPING.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            INTERNALHANDLERPING.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            INTERNALHANDLERPING.SetEPACommandPayload(payload);
        }
    }
}
