using System;
using System.Collections.Generic;
using System.Text;

namespace IxteLix
{
    /// <summary>
    /// Version-3 VoipCommon, as the file converter (FileUpConvert) carries it over from versions 1 and 2:
    /// version 2's values, in a payload of its own type (its node type + 10, payload version 3).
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

        public CVoipCommon()
        {
        }

        public CVoipCommon(CVoipCommon obj) : this()
        {
            SipNoAnswerTimeout = obj.SipNoAnswerTimeout;
            SipRetransTimer = obj.SipRetransTimer;
            RTPRTCPLog = obj.RTPRTCPLog;
            SipSRTPEnable = obj.SipSRTPEnable;
            SipSRTPCipher = obj.SipSRTPCipher;
            SipSRTCPEnable = obj.SipSRTCPEnable;
            DTMFRelayEnable = obj.DTMFRelayEnable;
            DTMFPayload = obj.DTMFPayload;
            CodecPriority = obj.CodecPriority == null ? null : (byte[])obj.CodecPriority.Clone();
            VADThreshold = obj.VADThreshold;
            VADNoiseMatching = obj.VADNoiseMatching;
            SipSessionTimer = obj.SipSessionTimer;
            SipMinSETimer = obj.SipMinSETimer;
            SipRegistrationTimer = obj.SipRegistrationTimer;
            VLanPriority = obj.VLanPriority;
            VLanID = obj.VLanID;
            QosPrecedence = obj.QosPrecedence;
            QosCustomDSCP = obj.QosCustomDSCP;
            ID = obj.ID;
            SipRTCPEnable = obj.SipRTCPEnable;
            VADEnable = obj.VADEnable;
            VLanEnabled = obj.VLanEnabled;
            SipRTPBasePort = obj.SipRTPBasePort;
            LocalNumber = obj.LocalNumber;
            LastNumberDialed = obj.LastNumberDialed;
            CallControlLog = obj.CallControlLog;
            SIPLog = obj.SIPLog;
            LocationID = new CLocationID(obj.LocationID);
        }

        public CVoipCommon(RmrProtocol_V2.CVoipCommon obj) : this()
        {
            SipNoAnswerTimeout = obj.SipNoAnswerTimeout;
            SipRetransTimer = obj.SipRetransTimer;
            RTPRTCPLog = obj.RTPRTCPLog;
            SipSRTPEnable = obj.SipSRTPEnable;
            SipSRTPCipher = obj.SipSRTPCipher;
            SipSRTCPEnable = obj.SipSRTCPEnable;
            DTMFRelayEnable = obj.DTMFRelayEnable;
            DTMFPayload = obj.DTMFPayload;
            CodecPriority = obj.CodecPriority == null ? null : (byte[])obj.CodecPriority.Clone();
            VADThreshold = obj.VADThreshold;
            VADNoiseMatching = obj.VADNoiseMatching;
            SipSessionTimer = obj.SipSessionTimer;
            SipMinSETimer = obj.SipMinSETimer;
            SipRegistrationTimer = obj.SipRegistrationTimer;
            VLanPriority = obj.VLanPriority;
            VLanID = obj.VLanID;
            QosPrecedence = obj.QosPrecedence;
            QosCustomDSCP = obj.QosCustomDSCP;
            ID = obj.ID;
            SipRTCPEnable = obj.SipRTCPEnable;
            VADEnable = obj.VADEnable;
            VLanEnabled = obj.VLanEnabled;
            SipRTPBasePort = obj.SipRTPBasePort;
            LocalNumber = obj.LocalNumber;
            LastNumberDialed = obj.LastNumberDialed;
            CallControlLog = obj.CallControlLog;
            SIPLog = obj.SIPLog;
            LocationID = new CLocationID(obj.LocationID);
        }

        public CVoipCommon(RmrProtocol.CVoipCommon obj) : this()
        {
            SipNoAnswerTimeout = obj.SipNoAnswerTimeout;
            SipRetransTimer = obj.SipRetransTimer;
            RTPRTCPLog = obj.RTPRTCPLog;
            SipSRTPEnable = obj.SipSRTPEnable;
            SipSRTPCipher = obj.SipSRTPCipher;
            SipSRTCPEnable = obj.SipSRTCPEnable;
            DTMFRelayEnable = obj.DTMFRelayEnable;
            DTMFPayload = obj.DTMFPayload;
            CodecPriority = obj.CodecPriority == null ? null : (byte[])obj.CodecPriority.Clone();
            VADThreshold = (decimal)obj.VADThreshold;
            VADNoiseMatching = obj.VADNoiseMatching;
            SipSessionTimer = obj.SipSessionTimer;
            SipMinSETimer = obj.SipMinSETimer;
            SipRegistrationTimer = obj.SipRegistrationTimer;
            VLanPriority = obj.VLanPriority;
            VLanID = obj.VLanID;
            QosPrecedence = obj.QosPrecedence;
            QosCustomDSCP = obj.QosCustomDSCP;
            ID = obj.ID;
            SipRTCPEnable = obj.SipRTCPEnable;
            VADEnable = obj.VADEnable;
            VLanEnabled = obj.VLanEnabled;
            SipRTPBasePort = obj.SipRTPBasePort;
            LocalNumber = obj.LocalNumber;
            LastNumberDialed = obj.LastNumberDialed;
            CallControlLog = obj.CallControlLog;
            SIPLog = obj.SIPLog;
            LocationID = new CLocationID(obj.LocationID);
        }

        /// <summary>
        /// Writes the values in declaration order, the layout SetPayloadData reads.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.VoipCommon, 3);
            try
            {
                List<byte> body = new List<byte>();
                C1Packet.SPayload p;
                body.AddRange(BitConverter.GetBytes(SipNoAnswerTimeout));
                body.AddRange(BitConverter.GetBytes(SipRetransTimer));
                body.Add(RTPRTCPLog);
                body.Add(SipSRTPEnable);
                body.Add(SipSRTPCipher);
                body.Add(SipSRTCPEnable);
                body.Add(DTMFRelayEnable);
                body.Add(DTMFPayload);
                body.AddRange(BitConverter.GetBytes((uint)(CodecPriority ?? new byte[0]).Length));
                body.AddRange(CodecPriority ?? new byte[0]);
                body.AddRange(BitConverter.GetBytes((float)VADThreshold));
                body.AddRange(new byte[12]);
                body.Add(VADNoiseMatching);
                body.AddRange(BitConverter.GetBytes(SipSessionTimer));
                body.AddRange(BitConverter.GetBytes(SipMinSETimer));
                body.AddRange(BitConverter.GetBytes(SipRegistrationTimer));
                body.Add(VLanPriority);
                body.AddRange(BitConverter.GetBytes(VLanID));
                body.Add(QosPrecedence);
                body.Add(QosCustomDSCP);
                body.AddRange(BitConverter.GetBytes(ID));
                body.Add(SipRTCPEnable);
                body.Add(VADEnable);
                body.Add(VLanEnabled);
                body.AddRange(BitConverter.GetBytes(SipRTPBasePort));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(LocalNumber ?? string.Empty)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(LastNumberDialed ?? string.Empty)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(CallControlLog ?? string.Empty)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(SIPLog ?? string.Empty)));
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
