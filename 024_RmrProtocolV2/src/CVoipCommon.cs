using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 VoipCommon: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CVoipCommon
    {
        public ushort SipNoAnswerTimeout { get; set; }
        public ushort SipRetransTimer { get; set; }
        public byte RTPRTCPLog { get; set; }
        public byte SipSRTPEnable { get; set; }
        public byte SipSRTPCipher { get; set; }
        public byte SipSRTCPEnable { get; set; }
        public byte DTMFRelayEnable { get; set; }
        public byte DTMFPayload { get; set; }
        public byte[] CodecPriority { get; set; } = new byte[0];
        public decimal VADThreshold
        {
            get { return _VADThreshold; }
            // Clamped to -20..10.
            set { _VADThreshold = Math.Min(Math.Max(value, -20m), 10m); }
        }
        private decimal _VADThreshold;

        public byte VADNoiseMatching { get; set; }
        public ushort SipSessionTimer { get; set; }
        public ushort SipMinSETimer { get; set; }
        public ushort SipRegistrationTimer { get; set; }
        public byte VLanPriority { get; set; }
        public ushort VLanID { get; set; }
        public byte QosPrecedence { get; set; }
        public byte QosCustomDSCP { get; set; }
        public uint ID { get; set; }
        public byte SipRTCPEnable { get; set; }
        public byte VADEnable { get; set; }
        public byte VLanEnabled { get; set; }
        public int SipRTPBasePort { get; set; }
        public string LocalNumber { get; set; } = string.Empty;
        public string LastNumberDialed { get; set; } = string.Empty;
        public string CallControlLog { get; set; } = string.Empty;
        public string SIPLog { get; set; } = string.Empty;
        public CLocationID LocationID { get; set; } = new CLocationID();

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.VoipCommon)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    SipNoAnswerTimeout = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    SipRetransTimer = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    RTPRTCPLog = bytes[index++];
                    SipSRTPEnable = bytes[index++];
                    SipSRTPCipher = bytes[index++];
                    SipSRTCPEnable = bytes[index++];
                    DTMFRelayEnable = bytes[index++];
                    DTMFPayload = bytes[index++];
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        byte[] items = new byte[count];
                        Array.Copy(bytes, (int)index, items, 0, (int)count);
                        index += count;
                        CodecPriority = items;
                    }
                    VADThreshold = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    VADNoiseMatching = bytes[index++];
                    SipSessionTimer = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    SipMinSETimer = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    SipRegistrationTimer = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    VLanPriority = bytes[index++];
                    VLanID = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    QosPrecedence = bytes[index++];
                    QosCustomDSCP = bytes[index++];
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    SipRTCPEnable = bytes[index++];
                    VADEnable = bytes[index++];
                    VLanEnabled = bytes[index++];
                    SipRTPBasePort = BitConverter.ToInt32(bytes, (int)index);
                    index += 4;
                    LocalNumber = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    LastNumberDialed = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    CallControlLog = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    SIPLog = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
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
