using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 Microphone: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CMicrophone : CBasicMicrophone
    {
        public decimal OffAttenuation
        {
            get { return _OffAttenuation; }
            // Clamped to 0..60.
            set { _OffAttenuation = Math.Min(Math.Max(value, 0m), 60m); }
        }
        private decimal _OffAttenuation;

        public byte DecayRate { get; set; }
        public byte MixerSelection { get; set; }
        public decimal AmbientLevel
        {
            get { return _AmbientLevel; }
            // Clamped to -80..0.
            set { _AmbientLevel = Math.Min(Math.Max(value, -80m), 0m); }
        }
        private decimal _AmbientLevel;

        public byte ReferenceSelectionChannel { get; set; }
        public byte ReferenceSelectionObject { get; set; }
        public byte NonLinearProcessing { get; set; }
        public byte AdaptiveAmbientEnable { get; set; }
        public byte ChairmanOverrideEnable { get; set; }
        public byte EchoCancelEnable { get; set; }
        public byte PowerAmpAdaptiveModeEnable { get; set; }
        public byte PushToTalkEnable { get; set; }
        public decimal PushToTalkThreshold
        {
            get { return _PushToTalkThreshold; }
            // Clamped to -100..0.
            set { _PushToTalkThreshold = Math.Min(Math.Max(value, -100m), 0m); }
        }
        private decimal _PushToTalkThreshold;

        public CGate Gate { get; set; } = new CGate();
        public CNoiseCancellation NoiseCancellation { get; set; } = new CNoiseCancellation();

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Microphone)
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
                    PhantomPowerEnable = bytes[index++];
                    SpeechLevelEnable = bytes[index++];
                    CoarseGain = bytes[index++];
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CFilter[] items = new CFilter[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CFilter();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        Filter = items;
                    }
                    OffAttenuation = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    DecayRate = bytes[index++];
                    MixerSelection = bytes[index++];
                    AmbientLevel = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    ReferenceSelectionChannel = bytes[index++];
                    ReferenceSelectionObject = bytes[index++];
                    NonLinearProcessing = bytes[index++];
                    AdaptiveAmbientEnable = bytes[index++];
                    ChairmanOverrideEnable = bytes[index++];
                    EchoCancelEnable = bytes[index++];
                    PowerAmpAdaptiveModeEnable = bytes[index++];
                    PushToTalkEnable = bytes[index++];
                    PushToTalkThreshold = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    CGate gateObject = new CGate();
                    gateObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    Gate = gateObject;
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
