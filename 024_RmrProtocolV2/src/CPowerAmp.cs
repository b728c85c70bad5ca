using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 PowerAmp: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CPowerAmp : COutput
    {
        public byte Polarity { get; set; }
        public byte Impedance { get; set; }
        public byte SoftClipEnable { get; set; }
        public CCompressor Compressor { get; set; } = new CCompressor();
        public CAdaptiveVolume AdaptiveVolume { get; set; } = new CAdaptiveVolume();
        public CFeedbackElimination FeedbackElimination { get; set; } = new CFeedbackElimination();
        public CNoiseGate NoiseGate { get; set; } = new CNoiseGate();
        public CSoundMask SoundMask { get; set; } = new CSoundMask();
        public CDelay Delay { get; set; } = new CDelay();
        public CGraphicEqualizer GEQ { get; set; } = new CGraphicEqualizer();
        public CLimiter Limiter { get; set; } = new CLimiter();

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.PowerAmp)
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
                    NumberOpenMicsEnable = bytes[index++];
                    Polarity = bytes[index++];
                    Impedance = bytes[index++];
                    SoftClipEnable = bytes[index++];
                    CCompressor compressorObject = new CCompressor();
                    compressorObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    Compressor = compressorObject;
                    CAdaptiveVolume adaptivevolumeObject = new CAdaptiveVolume();
                    adaptivevolumeObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    AdaptiveVolume = adaptivevolumeObject;
                    CFeedbackElimination feedbackeliminationObject = new CFeedbackElimination();
                    feedbackeliminationObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    FeedbackElimination = feedbackeliminationObject;
                    CNoiseGate noisegateObject = new CNoiseGate();
                    noisegateObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    NoiseGate = noisegateObject;
                    CSoundMask soundmaskObject = new CSoundMask();
                    soundmaskObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    SoundMask = soundmaskObject;
                    CDelay delayObject = new CDelay();
                    delayObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    Delay = delayObject;
                    CGraphicEqualizer geqObject = new CGraphicEqualizer();
                    geqObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    GEQ = geqObject;
                    CLimiter limiterObject = new CLimiter();
                    limiterObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    Limiter = limiterObject;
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
