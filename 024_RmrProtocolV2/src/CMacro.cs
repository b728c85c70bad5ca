using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 Macro: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CMacro
    {
        public string Name { get; set; } = string.Empty;
        public uint ID { get; set; }
        public string Description { get; set; } = string.Empty;
        public CCommand[] BinaryCommands { get; set; } = new CCommand[0];
        public CLocationID LocationID { get; set; } = new CLocationID();
        public CCommandString[] CommandStrings { get; set; } = new CCommandString[0];

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Macro)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    Name = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    Description = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CCommand[] items = new CCommand[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CCommand();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        BinaryCommands = items;
                    }
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CCommandString[] items = new CCommandString[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CCommandString();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        CommandStrings = items;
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
