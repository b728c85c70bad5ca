using System;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 SignalGenerator: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CSignalGenerator
    {
        public decimal Frequency
        {
            get { return _Frequency; }
            // Clamped to 20..20000.
            set { _Frequency = Math.Min(Math.Max(value, 20m), 20000m); }
        }
        private decimal _Frequency = 1000m;

        public byte SignalGeneratorType { get; set; }
        public decimal Amplitude
        {
            get { return _Amplitude; }
            // Clamped to -60..20.
            set { _Amplitude = Math.Min(Math.Max(value, -60m), 20m); }
        }
        private decimal _Amplitude;

        public ushort SweepRate { get; set; }
        public byte SweepRepeat { get; set; }
        public uint ID { get; set; }
        public byte Enable { get; set; }
        public ushort SweepEndFrequency { get; set; }
        public ushort SweepIncrementFrequency { get; set; }
        public ushort SweepStartFrequency { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.SignalGenerator)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    Frequency = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    SignalGeneratorType = bytes[index++];
                    Amplitude = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    SweepRate = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    SweepRepeat = bytes[index++];
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    Enable = bytes[index++];
                    SweepEndFrequency = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    SweepIncrementFrequency = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    SweepStartFrequency = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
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
