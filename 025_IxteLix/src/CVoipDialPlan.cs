using System;
using System.Collections.Generic;
using System.Text;

namespace IxteLix
{
    /// <summary>
    /// Version-3 VoipDialPlan, as the file converter (FileUpConvert) carries it over from versions 1 and 2:
    /// version 2's values, in a payload of its own type (its node type + 10, payload version 3).
    /// </summary>
    public class CVoipDialPlan
    {
        public byte SendKey { get; set; }
        public byte DialTimeout { get; set; }
        public byte InterDigitShortTimer { get; set; }
        public byte InterDigitLongTimer { get; set; }
        public string DialPlanString { get; set; } = string.Empty;
        public string DomainName { get; set; } = string.Empty;
        public uint ID { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();

        public CVoipDialPlan()
        {
        }

        public CVoipDialPlan(CVoipDialPlan obj) : this()
        {
            SendKey = obj.SendKey;
            DialTimeout = obj.DialTimeout;
            InterDigitShortTimer = obj.InterDigitShortTimer;
            InterDigitLongTimer = obj.InterDigitLongTimer;
            DialPlanString = obj.DialPlanString;
            DomainName = obj.DomainName;
            ID = obj.ID;
            LocationID = new CLocationID(obj.LocationID);
        }

        public CVoipDialPlan(RmrProtocol_V2.CVoipDialPlan obj) : this()
        {
            SendKey = obj.SendKey;
            DialTimeout = obj.DialTimeout;
            InterDigitShortTimer = obj.InterDigitShortTimer;
            InterDigitLongTimer = obj.InterDigitLongTimer;
            DialPlanString = obj.DialPlanString;
            DomainName = obj.DomainName;
            ID = obj.ID;
            LocationID = new CLocationID(obj.LocationID);
        }

        public CVoipDialPlan(RmrProtocol.CVoipDialPlan obj) : this()
        {
            SendKey = obj.SendKey;
            DialTimeout = obj.DialTimeout;
            InterDigitShortTimer = obj.InterDigitShortTimer;
            InterDigitLongTimer = obj.InterDigitLongTimer;
            DialPlanString = obj.DialPlanString;
            DomainName = obj.DomainName;
            ID = obj.ID;
            LocationID = new CLocationID(obj.LocationID);
        }

        /// <summary>
        /// Writes the values in declaration order, the layout SetPayloadData reads.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.VoipDialPlan, 3);
            try
            {
                List<byte> body = new List<byte>();
                C1Packet.SPayload p;
                body.Add(SendKey);
                body.Add(DialTimeout);
                body.Add(InterDigitShortTimer);
                body.Add(InterDigitLongTimer);
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(DialPlanString ?? string.Empty)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(DomainName ?? string.Empty)));
                body.AddRange(BitConverter.GetBytes(ID));
                (LocationID ?? new CLocationID()).GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                payload.Payload = body.ToArray();
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads the values in declaration order; a decimal is a float at the start of a 16-byte
        /// slot. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.VoipDialPlan)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    SendKey = bytes[index++];
                    DialTimeout = bytes[index++];
                    InterDigitShortTimer = bytes[index++];
                    InterDigitLongTimer = bytes[index++];
                    DialPlanString = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    DomainName = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                }
                catch
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }
    }
}
