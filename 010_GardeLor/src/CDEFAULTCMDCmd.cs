using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CDEFAULTCMD, sent as packet type DEFAULTCMDCmd whose body is the CDEFAULTCMD payload.
    /// </summary>
    public class CDEFAULTCMDCmd
    {
        private CDEFAULTCMD _DEFAULTCMD = new CDEFAULTCMD();

        public CDEFAULTCMDCmd()
        {
            SetDefaultValues();
        }

        public CDEFAULTCMDCmd(CDEFAULTCMDCmd defaultcmdcmd)
            : this()
        {
            SetValues(defaultcmdcmd);
        }

        public CDEFAULTCMD DEFAULTCMD
        {
            get { return _DEFAULTCMD; }
            // No copy is made; the command uses the object passed in.
            set { _DEFAULTCMD = value; }
        }

        public virtual void SetDefaultValues()
        {
            DEFAULTCMD.SetDefaultValues();
            // The command's default ID is 1.
            DEFAULTCMD.ID = 1;
        }

        public void SetValues(CDEFAULTCMDCmd defaultcmdcmd)
        {
            // Both commands share the same CDEFAULTCMD object afterwards.
            DEFAULTCMD = defaultcmdcmd.DEFAULTCMD;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.DEFAULTCMDCmd, 1);
            C1Packet.SPayload payload;
            _DEFAULTCMD.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.DEFAULTCMDCmd)
            {
                try
                {
                    uint index = 0;
                    DEFAULTCMD.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            DEFAULTCMD.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            DEFAULTCMD.SetEPACommandPayload(payload);
        }
    }
}
