using System;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 FeedbackElimination: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CFeedbackElimination
    {
        public byte FeedbackMode { get; set; }
        public byte NumberFixedFeedbackNodes { get; set; }
        public byte FeedbackBandwidth { get; set; }
        public byte FeedbackDepth { get; set; }
        public uint ID { get; set; }
        public byte FeedbackEnable { get; set; }
        public byte FeedbackRingEnable { get; set; }
        public decimal FeedbackGain
        {
            get { return _FeedbackGain; }
            // Clamped to 0..8.
            set { _FeedbackGain = Math.Min(Math.Max(value, 0m), 8m); }
        }
        private decimal _FeedbackGain;

        public CLocationID LocationID { get; set; } = new CLocationID();

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.FeedbackElimination)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    FeedbackMode = bytes[index++];
                    NumberFixedFeedbackNodes = bytes[index++];
                    FeedbackBandwidth = bytes[index++];
                    FeedbackDepth = bytes[index++];
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    FeedbackEnable = bytes[index++];
                    FeedbackRingEnable = bytes[index++];
                    FeedbackGain = (decimal)BitConverter.ToSingle(bytes, (int)index);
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
