using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 VoipTLS: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CVoipTLS
    {
        public string SipPrivateCert { get; set; } = string.Empty;
        public string SipLocalCert { get; set; } = string.Empty;
        public string[] SipCACerts { get; set; } = new string[0];
        public byte NumCACerts { get; set; }
        public uint ID { get; set; }
        public uint ZippedCertsLength { get; set; }
        public byte[] ZippedCerts { get; set; } = new byte[0];
        public CLocationID LocationID { get; set; } = new CLocationID();

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.VoipTLS)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    SipPrivateCert = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    SipLocalCert = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        string[] items = new string[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                        }
                        SipCACerts = items;
                    }
                    NumCACerts = bytes[index++];
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    ZippedCertsLength = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        byte[] items = new byte[count];
                        Array.Copy(bytes, (int)index, items, 0, (int)count);
                        index += count;
                        ZippedCerts = items;
                    }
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
