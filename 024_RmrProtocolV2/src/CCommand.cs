using System;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 Command: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CCommand
    {
        public byte[] Cmd { get; set; } = new byte[0];
        public ushort CmdID { get; set; }
        public uint CmdLength { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();
        public uint ID { get; set; }

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Command)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        byte[] items = new byte[count];
                        Array.Copy(bytes, (int)index, items, 0, (int)count);
                        index += count;
                        Cmd = items;
                    }
                    CmdID = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    CmdLength = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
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
