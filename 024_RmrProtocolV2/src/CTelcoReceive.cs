using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 TelcoReceive: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CTelcoReceive : CInput
    {
        public byte TelcoAdaptMode { get; set; }
        public byte AutoAnswerRings { get; set; }
        public byte RingerSelection { get; set; }
        public byte AutoDisconnect { get; set; }
        public ushort HookFlashDuration { get; set; }
        public byte RingCadence { get; set; }
        public ushort RingOnTime { get; set; }
        public ushort RingOffTime { get; set; }
        public byte AudibleConnectEnable { get; set; }
        public byte AutoAnswerEnable { get; set; }
        public byte ClearEffectEnable { get; set; }
        public byte EchoCancellationEnable { get; set; }
        public byte ReceiveBoostEnable { get; set; }
        public byte ReceiveReductionEnable { get; set; }
        public byte RingerEnable { get; set; }
        public byte TelcoLevelControlEnable { get; set; }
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

        public decimal ReceiveBoostLevel
        {
            get { return _ReceiveBoostLevel; }
            // Clamped to 0..12.
            set { _ReceiveBoostLevel = Math.Min(Math.Max(value, 0m), 12m); }
        }
        private decimal _ReceiveBoostLevel;

        public decimal RingerLevel
        {
            get { return _RingerLevel; }
            // Clamped to -12..12.
            set { _RingerLevel = Math.Min(Math.Max(value, -12m), 12m); }
        }
        private decimal _RingerLevel;

        public string LastNumberDialed { get; set; } = string.Empty;
        public string LocalNumber { get; set; } = string.Empty;
        public CNoiseCancellation NoiseCancellation { get; set; } = new CNoiseCancellation();

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.TelcoReceive)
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
                    TelcoAdaptMode = bytes[index++];
                    AutoAnswerRings = bytes[index++];
                    RingerSelection = bytes[index++];
                    AutoDisconnect = bytes[index++];
                    HookFlashDuration = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    RingCadence = bytes[index++];
                    RingOnTime = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    RingOffTime = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    AudibleConnectEnable = bytes[index++];
                    AutoAnswerEnable = bytes[index++];
                    ClearEffectEnable = bytes[index++];
                    EchoCancellationEnable = bytes[index++];
                    ReceiveBoostEnable = bytes[index++];
                    ReceiveReductionEnable = bytes[index++];
                    RingerEnable = bytes[index++];
                    TelcoLevelControlEnable = bytes[index++];
                    AudibleConnectLevel = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    DialToneLevel = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    DTMFLevel = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    ReceiveBoostLevel = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    RingerLevel = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    LastNumberDialed = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    LocalNumber = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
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
