using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CFACTORYDEFAULT, sent as packet type FACTORYDEFAULTCmd whose body is the CFACTORYDEFAULT payload.
    /// </summary>
    public class CFACTORYDEFAULTCmd
    {
        private CFACTORYDEFAULT _FACTORYDEFAULT = new CFACTORYDEFAULT();

        public CFACTORYDEFAULTCmd()
        {
            SetDefaultValues();
        }

        public CFACTORYDEFAULTCmd(CFACTORYDEFAULTCmd factorydefaultcmd)
            : this()
        {
            SetValues(factorydefaultcmd);
        }

        public CFACTORYDEFAULT FACTORYDEFAULT
        {
            get { return _FACTORYDEFAULT; }
            // No copy is made; the command uses the object passed in.
            set { _FACTORYDEFAULT = value; }
        }

        public virtual void SetDefaultValues()
        {
            FACTORYDEFAULT.SetDefaultValues();
            // The command's default ID is 1.
            FACTORYDEFAULT.ID = 1;
        }

        public void SetValues(CFACTORYDEFAULTCmd factorydefaultcmd)
        {
            // Both commands share the same CFACTORYDEFAULT object afterwards.
            FACTORYDEFAULT = factorydefaultcmd.FACTORYDEFAULT;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.FACTORYDEFAULTCmd, 1);
            C1Packet.SPayload payload;
            _FACTORYDEFAULT.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.FACTORYDEFAULTCmd)
            {
                try
                {
                    uint index = 0;
                    FACTORYDEFAULT.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            FACTORYDEFAULT.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            FACTORYDEFAULT.SetEPACommandPayload(payload);
        }
    }
}
