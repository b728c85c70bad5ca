using System;

namespace IxteLix
{
    /// <summary>
    /// Version-3 VoipReceive channel, as the file converter (FileUpConvert) carries it over from versions 1
    /// and 2: the CInput values, in a payload of its own type (its node type + 10, payload version 3).
    /// </summary>
    public class CVoipReceive : CInput
    {
        public CVoipReceive()
        {
        }

        public CVoipReceive(CVoipReceive obj) : base(obj)
        {
        }

        public CVoipReceive(RmrProtocol_V2.CVoipReceive obj) : base(obj)
        {
        }

        public CVoipReceive(RmrProtocol.CVoipReceive obj) : base(obj)
        {
        }

        /// <summary>
        /// The CInput payload, nested in a payload of this type.
        /// </summary>
        public override bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool bresult = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.VoipReceive, 3);
            try
            {
                C1Packet.SPayload p;
                base.GetPayloadData(out p);
                payload.Payload = C1Packet.PayloadToByteArray(p);
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                bresult = false;
            }
            return bresult;
        }

        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.VoipReceive) return false;
            bool bresult = true;
            try
            {
                UInt32 index = 0;
                bresult = base.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy, sendNotifications);
            }
            catch
            {
                bresult = false;
            }
            return bresult;
        }
    }
}
