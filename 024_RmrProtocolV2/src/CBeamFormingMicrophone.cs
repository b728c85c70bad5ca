using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 BeamFormingMicrophone: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CBeamFormingMicrophone : CChannel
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

        public byte NonLinearProcessing { get; set; }
        public byte HDEchoCancelMode { get; set; }
        public byte BFMode { get; set; }
        public byte[] BFZoneEnabled { get; set; } = new byte[0];
        public byte NotchSuccess { get; set; }
        public byte NotchUse { get; set; }
        public string SerialNumber { get; set; } = string.Empty;
        public byte AdaptiveAmbientEnable { get; set; }
        public byte ChairmanOverrideEnable { get; set; }
        public byte SpeechLevelEnable { get; set; }
        public byte HDEchoCancelEnable { get; set; }
        public byte HDReferenceSelectionChannel_3 { get; set; }
        public byte HDReferenceSelectionChannel_1 { get; set; }
        public byte HDReferenceSelectionChannel_2 { get; set; }
        public byte HDReferenceSelectionObject_3 { get; set; }
        public byte HDReferenceSelectionObject_1 { get; set; }
        public byte HDReferenceSelectionObject_2 { get; set; }
        public byte MuteCommandDeviceID { get; set; }
        public uint DeviceID { get; set; }
        public byte MuteCommandDeviceTypeID { get; set; }
        public string MuteOffCommand { get; set; } = string.Empty;
        public string MuteOnCommand { get; set; } = string.Empty;
        public string DeviceVersion { get; set; } = string.Empty;
        public string SatDSPVersion { get; set; } = string.Empty;
        public string FpgaVersion { get; set; } = string.Empty;
        public string BlackfinVersion { get; set; } = string.Empty;
        public string HostDSPVersion { get; set; } = string.Empty;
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
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.BeamFormingMicrophone)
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
                    OffAttenuation = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    DecayRate = bytes[index++];
                    MixerSelection = bytes[index++];
                    AmbientLevel = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    NonLinearProcessing = bytes[index++];
                    HDEchoCancelMode = bytes[index++];
                    BFMode = bytes[index++];
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        byte[] items = new byte[count];
                        Array.Copy(bytes, (int)index, items, 0, (int)count);
                        index += count;
                        BFZoneEnabled = items;
                    }
                    NotchSuccess = bytes[index++];
                    NotchUse = bytes[index++];
                    SerialNumber = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    AdaptiveAmbientEnable = bytes[index++];
                    ChairmanOverrideEnable = bytes[index++];
                    SpeechLevelEnable = bytes[index++];
                    HDEchoCancelEnable = bytes[index++];
                    HDReferenceSelectionChannel_3 = bytes[index++];
                    HDReferenceSelectionChannel_1 = bytes[index++];
                    HDReferenceSelectionChannel_2 = bytes[index++];
                    HDReferenceSelectionObject_3 = bytes[index++];
                    HDReferenceSelectionObject_1 = bytes[index++];
                    HDReferenceSelectionObject_2 = bytes[index++];
                    MuteCommandDeviceID = bytes[index++];
                    DeviceID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    MuteCommandDeviceTypeID = bytes[index++];
                    MuteOffCommand = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    MuteOnCommand = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    DeviceVersion = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    SatDSPVersion = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    FpgaVersion = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    BlackfinVersion = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    HostDSPVersion = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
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
