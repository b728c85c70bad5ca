using System;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 SoundMask: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CSoundMask
    {
        public byte SoundMaskMode { get; set; }
        public ushort SoundMaskTimer { get; set; }
        public uint ID { get; set; }
        public byte Enable { get; set; }
        public decimal Level
        {
            get { return _Level; }
            // Clamped to -65..20.
            set { _Level = Math.Min(Math.Max(value, -65m), 20m); }
        }
        private decimal _Level;

        public CLocationID LocationID { get; set; } = new CLocationID();

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.SoundMask)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    SoundMaskMode = bytes[index++];
                    SoundMaskTimer = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    Enable = bytes[index++];
                    Level = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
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
