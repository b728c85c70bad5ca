using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CADVCMDTU, sent as packet type ADVCMDTUCmd whose body is the CADVCMDTU payload.
    /// </summary>
    public class CADVCMDTUCmd
    {
        private CADVCMDTU _ADVCMDTU = new CADVCMDTU();

        public CADVCMDTUCmd()
        {
            SetDefaultValues();
        }

        public CADVCMDTUCmd(CADVCMDTUCmd advcmdtucmd)
            : this()
        {
            SetValues(advcmdtucmd);
        }

        public CADVCMDTU ADVCMDTU
        {
            get { return _ADVCMDTU; }
            // No copy is made; the command uses the object passed in.
            set { _ADVCMDTU = value; }
        }

        public virtual void SetDefaultValues()
        {
            ADVCMDTU.SetDefaultValues();
            // The command's default ID is 1.
            ADVCMDTU.ID = 1;
        }

        public void SetValues(CADVCMDTUCmd advcmdtucmd)
        {
            // Both commands share the same CADVCMDTU object afterwards.
            ADVCMDTU = advcmdtucmd.ADVCMDTU;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.ADVCMDTUCmd, 1);
            C1Packet.SPayload payload;
            _ADVCMDTU.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.ADVCMDTUCmd)
            {
                try
                {
                    uint index = 0;
                    ADVCMDTU.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            ADVCMDTU.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            ADVCMDTU.SetEPACommandPayload(payload);
        }
    }
}
