using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 VoipProxy: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CVoipProxy
    {
        public ushort Port { get; set; }
        public byte SipPortType { get; set; }
        public string SipAuthenticationUser { get; set; } = string.Empty;
        public string SipAuthenticationPassword { get; set; } = string.Empty;
        public byte SipTransportMethod { get; set; }
        public uint ID { get; set; }
        public byte SipAuthenticationEnable { get; set; }
        public string FQDN { get; set; } = string.Empty;
        public CVoipTLS VoipTLS { get; set; } = new CVoipTLS();
        public CVoipOutboundProxy VoipOutboundProxy { get; set; } = new CVoipOutboundProxy();
        public CLocationID LocationID { get; set; } = new CLocationID();

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.VoipProxy)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    Port = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    SipPortType = bytes[index++];
                    SipAuthenticationUser = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    SipAuthenticationPassword = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    SipTransportMethod = bytes[index++];
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    SipAuthenticationEnable = bytes[index++];
                    FQDN = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    CVoipTLS voiptlsObject = new CVoipTLS();
                    voiptlsObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    VoipTLS = voiptlsObject;
                    CVoipOutboundProxy voipoutboundproxyObject = new CVoipOutboundProxy();
                    voipoutboundproxyObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    VoipOutboundProxy = voipoutboundproxyObject;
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
