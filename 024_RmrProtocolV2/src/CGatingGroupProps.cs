using System;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 GatingGroupProps: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CGatingGroupProps
    {
        public byte LastMic { get; set; }
        public byte MaxMics { get; set; }
        public byte GatingGroupMode { get; set; }
        public byte FirstMicPriorityEnable { get; set; }
        public uint GatingGroupID { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();
        public CIDList[] MicIDs { get; set; } = new CIDList[0];
        public uint ID { get; set; }

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.GatingGroupProps)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    LastMic = bytes[index++];
                    MaxMics = bytes[index++];
                    GatingGroupMode = bytes[index++];
                    FirstMicPriorityEnable = bytes[index++];
                    GatingGroupID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CIDList[] items = new CIDList[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CIDList();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        MicIDs = items;
                    }
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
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
