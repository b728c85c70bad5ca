using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CDELFILE, sent as packet type DELFILECmd whose body is the CDELFILE payload.
    /// </summary>
    public class CDELFILECmd
    {
        private CDELFILE _DELFILE = new CDELFILE();

        public CDELFILECmd()
        {
            SetDefaultValues();
        }

        public CDELFILECmd(CDELFILECmd delfilecmd)
            : this()
        {
            SetValues(delfilecmd);
        }

        public CDELFILE DELFILE
        {
            get { return _DELFILE; }
            // No copy is made; the command uses the object passed in.
            set { _DELFILE = value; }
        }

        public virtual void SetDefaultValues()
        {
            DELFILE.SetDefaultValues();
            // The command's default ID is 1.
            DELFILE.ID = 1;
        }

        public void SetValues(CDELFILECmd delfilecmd)
        {
            // Both commands share the same CDELFILE object afterwards.
            DELFILE = delfilecmd.DELFILE;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.DELFILECmd, 1);
            C1Packet.SPayload payload;
            _DELFILE.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.DELFILECmd)
            {
                try
                {
                    uint index = 0;
                    DELFILE.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            DELFILE.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            DELFILE.SetEPACommandPayload(payload);
        }
    }
}
