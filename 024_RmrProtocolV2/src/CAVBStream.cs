using System;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 AVBStream: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CAVBStream
    {
        public ulong StreamID { get; set; }
        public ulong StreamMap { get; set; }
        public uint StreamState { get; set; }
        public uint StreamStatus { get; set; }
        public uint ID { get; set; }
        public byte NumberChannels { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.AVBStream)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    StreamID = BitConverter.ToUInt64(bytes, (int)index);
                    index += 8;
                    StreamMap = BitConverter.ToUInt64(bytes, (int)index);
                    index += 8;
                    StreamState = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    StreamStatus = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    NumberChannels = bytes[index++];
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
