using System;
using System.Collections.Generic;
using System.Text;

namespace IxteLix
{
    /// <summary>
    /// Version-3 VoipProxy, as the file converter (FileUpConvert) carries it over from versions 1 and 2:
    /// version 2's values, in a payload of its own type (its node type + 10, payload version 3).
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

        public CVoipProxy()
        {
        }

        public CVoipProxy(CVoipProxy obj) : this()
        {
            Port = obj.Port;
            SipPortType = obj.SipPortType;
            SipAuthenticationUser = obj.SipAuthenticationUser;
            SipAuthenticationPassword = obj.SipAuthenticationPassword;
            SipTransportMethod = obj.SipTransportMethod;
            ID = obj.ID;
            SipAuthenticationEnable = obj.SipAuthenticationEnable;
            FQDN = obj.FQDN;
            VoipTLS = obj.VoipTLS == null ? null : new CVoipTLS(obj.VoipTLS);
            VoipOutboundProxy = obj.VoipOutboundProxy == null ? null : new CVoipOutboundProxy(obj.VoipOutboundProxy);
            LocationID = new CLocationID(obj.LocationID);
        }

        public CVoipProxy(RmrProtocol_V2.CVoipProxy obj) : this()
        {
            Port = obj.Port;
            SipPortType = obj.SipPortType;
            SipAuthenticationUser = obj.SipAuthenticationUser;
            SipAuthenticationPassword = obj.SipAuthenticationPassword;
            SipTransportMethod = obj.SipTransportMethod;
            ID = obj.ID;
            SipAuthenticationEnable = obj.SipAuthenticationEnable;
            FQDN = obj.FQDN;
            VoipTLS = obj.VoipTLS == null ? null : new CVoipTLS(obj.VoipTLS);
            VoipOutboundProxy = obj.VoipOutboundProxy == null ? null : new CVoipOutboundProxy(obj.VoipOutboundProxy);
            LocationID = new CLocationID(obj.LocationID);
        }

        public CVoipProxy(RmrProtocol.CVoipProxy obj) : this()
        {
            Port = obj.Port;
            SipPortType = obj.SipPortType;
            SipAuthenticationUser = obj.SipAuthenticationUser;
            SipAuthenticationPassword = obj.SipAuthenticationPassword;
            SipTransportMethod = obj.SipTransportMethod;
            ID = obj.ID;
            SipAuthenticationEnable = obj.SipAuthenticationEnable;
            FQDN = obj.FQDN;
            VoipTLS = obj.VoipTLS == null ? null : new CVoipTLS(obj.VoipTLS);
            VoipOutboundProxy = obj.VoipOutboundProxy == null ? null : new CVoipOutboundProxy(obj.VoipOutboundProxy);
            LocationID = new CLocationID(obj.LocationID);
        }

        /// <summary>
        /// Writes the values in declaration order, the layout SetPayloadData reads.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.VoipProxy, 3);
            try
            {
                List<byte> body = new List<byte>();
                C1Packet.SPayload p;
                body.AddRange(BitConverter.GetBytes(Port));
                body.Add(SipPortType);
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(SipAuthenticationUser ?? string.Empty)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(SipAuthenticationPassword ?? string.Empty)));
                body.Add(SipTransportMethod);
                body.AddRange(BitConverter.GetBytes(ID));
                body.Add(SipAuthenticationEnable);
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(FQDN ?? string.Empty)));
                (VoipTLS ?? new CVoipTLS()).GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                (VoipOutboundProxy ?? new CVoipOutboundProxy()).GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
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
