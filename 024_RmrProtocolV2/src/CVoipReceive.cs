using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 VoipReceive: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CVoipReceive : CInput
    {
        public byte AutoAnswerRings { get; set; }
        public byte RingerSelection { get; set; }
        public byte AudibleConnectEnable { get; set; }
        public byte AutoAnswerEnable { get; set; }
        public byte ClearEffectEnable { get; set; }
        public byte RingerEnable { get; set; }
        public decimal AudibleConnectLevel
        {
            get { return _AudibleConnectLevel; }
            // Clamped to -12..12.
            set { _AudibleConnectLevel = Math.Min(Math.Max(value, -12m), 12m); }
        }
        private decimal _AudibleConnectLevel;

        public decimal DialToneLevel
        {
            get { return _DialToneLevel; }
            // Clamped to -12..12.
            set { _DialToneLevel = Math.Min(Math.Max(value, -12m), 12m); }
        }
        private decimal _DialToneLevel;

        public decimal DTMFLevel
        {
            get { return _DTMFLevel; }
            // Clamped to -12..12.
            set { _DTMFLevel = Math.Min(Math.Max(value, -12m), 12m); }
        }
        private decimal _DTMFLevel;

        public decimal RingerLevel
        {
            get { return _RingerLevel; }
            // Clamped to -12..12.
            set { _RingerLevel = Math.Min(Math.Max(value, -12m), 12m); }
        }
        private decimal _RingerLevel;

        public string[] PriorityNumbers { get; set; } = new string[0];
        public byte CallWaitingEnable { get; set; }
        public byte PriorityAnswerEnable { get; set; }
        public CNoiseCancellation NoiseCancellation { get; set; } = new CNoiseCancellation();

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.VoipReceive)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    Gain = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    Name = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    Mute = bytes[index++];
                    GainMax = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    GainMin = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                    CAutomaticGainControl agcObject = new CAutomaticGainControl();
                    agcObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    AGC = agcObject;
                    AutoAnswerRings = bytes[index++];
                    RingerSelection = bytes[index++];
                    AudibleConnectEnable = bytes[index++];
                    AutoAnswerEnable = bytes[index++];
                    ClearEffectEnable = bytes[index++];
                    RingerEnable = bytes[index++];
                    AudibleConnectLevel = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    DialToneLevel = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    DTMFLevel = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    RingerLevel = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        string[] items = new string[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                        }
                        PriorityNumbers = items;
                    }
                    CallWaitingEnable = bytes[index++];
                    PriorityAnswerEnable = bytes[index++];
                    CNoiseCancellation noisecancellationObject = new CNoiseCancellation();
                    noisecancellationObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    NoiseCancellation = noisecancellationObject;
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
