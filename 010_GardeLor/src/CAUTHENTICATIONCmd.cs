using System;

namespace GardeLor
{
    /// <summary>
    /// Command wrapper for one CAUTHENTICATION, sent as packet type AUTHENTICATIONCmd whose body is the CAUTHENTICATION payload.
    /// </summary>
    public class CAUTHENTICATIONCmd
    {
        private CAUTHENTICATION _AUTHENTICATION = new CAUTHENTICATION();

        public CAUTHENTICATIONCmd()
        {
            SetDefaultValues();
        }

        public CAUTHENTICATIONCmd(CAUTHENTICATIONCmd authenticationcmd)
            : this()
        {
            SetValues(authenticationcmd);
        }

        public CAUTHENTICATION AUTHENTICATION
        {
            get { return _AUTHENTICATION; }
            // No copy is made; the command uses the object passed in.
            set { _AUTHENTICATION = value; }
        }

        public virtual void SetDefaultValues()
        {
            AUTHENTICATION.SetDefaultValues();
            // The command's default ID is 1.
            AUTHENTICATION.ID = 1;
        }

        public void SetValues(CAUTHENTICATIONCmd authenticationcmd)
        {
            // Both commands share the same CAUTHENTICATION object afterwards.
            AUTHENTICATION = authenticationcmd.AUTHENTICATION;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.AUTHENTICATIONCmd, 1);
            C1Packet.SPayload payload;
            _AUTHENTICATION.GetPayloadData(out payload);
            // The packet body is exactly the nested payload bytes, header included.
            packet.Payload.Payload = C1Packet.PayloadToByteArray(payload);
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.AUTHENTICATIONCmd)
            {
                try
                {
                    uint index = 0;
                    AUTHENTICATION.SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index), false);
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
            AUTHENTICATION.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            AUTHENTICATION.SetEPACommandPayload(payload);
        }
    }
}
