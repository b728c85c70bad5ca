using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 StackSettings: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CStackSettings
    {
        public string Password { get; set; } = string.Empty;
        public bool UseNetworkTime { get; set; }
        public bool UseDaylightSavings { get; set; }
        public string NTP_Server1 { get; set; } = string.Empty;
        public string NTP_Server2 { get; set; } = string.Empty;
        public string TimeZone { get; set; } = string.Empty;
        public string StackName { get; set; } = string.Empty;
        public string UserName { get; set; } = string.Empty;
        public CLocationID LocationID { get; set; } = new CLocationID();
        public uint ID { get; set; }
        public CSMTP SMTP { get; set; } = new CSMTP();

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.StackSettings)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    Password = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    UseNetworkTime = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
                    UseDaylightSavings = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
                    NTP_Server1 = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    NTP_Server2 = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    TimeZone = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    StackName = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    UserName = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    CSMTP smtpObject = new CSMTP();
                    smtpObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    SMTP = smtpObject;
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
