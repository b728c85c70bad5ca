using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 SNMPSettings: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CSNMPSettings
    {
        public uint ID { get; set; }
        public string Context { get; set; } = string.Empty;
        public string PrivateCommunity { get; set; } = string.Empty;
        public string PublicCommunity { get; set; } = string.Empty;
        public string UserName { get; set; } = string.Empty;
        public byte AuthenticationEnable { get; set; }
        public byte PrivacyEnable { get; set; }
        public int ManagerPort { get; set; }
        public string ManagerIP { get; set; } = string.Empty;
        public CLocationID LocationID { get; set; } = new CLocationID();
        public byte[] SNMPPrivacyKey { get; set; } = new byte[0];
        public byte[] SNMPUserAuthorizationKey { get; set; } = new byte[0];
        public byte[] SNMPUserId { get; set; } = new byte[0];

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.SNMPSettings)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    Context = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    PrivateCommunity = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    PublicCommunity = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    UserName = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    AuthenticationEnable = bytes[index++];
                    PrivacyEnable = bytes[index++];
                    ManagerPort = BitConverter.ToInt32(bytes, (int)index);
                    index += 4;
                    ManagerIP = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        byte[] items = new byte[count];
                        Array.Copy(bytes, (int)index, items, 0, (int)count);
                        index += count;
                        SNMPPrivacyKey = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        byte[] items = new byte[count];
                        Array.Copy(bytes, (int)index, items, 0, (int)count);
                        index += count;
                        SNMPUserAuthorizationKey = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        byte[] items = new byte[count];
                        Array.Copy(bytes, (int)index, items, 0, (int)count);
                        index += count;
                        SNMPUserId = items;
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
