using System;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 PhoneBook: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CPhoneBook
    {
        public CPhoneBook()
        {
            for (uint i = 0; i < PhoneBookEntry.Length; i++)
            {
                PhoneBookEntry[i] = new CPhoneBookEntry();
                PhoneBookEntry[i].ID = i;
            }
        }

        public uint ID { get; set; }
        public CPhoneBookEntry[] PhoneBookEntry { get; set; } = new CPhoneBookEntry[50];
        public CLocationID LocationID { get; set; } = new CLocationID();

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.PhoneBook)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CPhoneBookEntry[] items = new CPhoneBookEntry[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CPhoneBookEntry();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        PhoneBookEntry = items;
                    }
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
