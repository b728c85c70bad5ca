using System;
using System.Collections.Generic;
using System.Text;

namespace IxteLix
{
    /// <summary>
    /// Version-3 PhoneBook, as the file converter (FileUpConvert) carries it over from versions 1 and 2:
    /// version 2's values, in a payload of its own type (its node type + 10, payload version 3).
    /// </summary>
    public class CPhoneBook
    {
        public uint ID { get; set; }
        public CPhoneBookEntry[] PhoneBookEntry { get; set; } = new CPhoneBookEntry[50];
        public CLocationID LocationID { get; set; } = new CLocationID();

        public CPhoneBook()
        {
            for (uint i = 0; i < PhoneBookEntry.Length; i++)
            {
                PhoneBookEntry[i] = new CPhoneBookEntry();
                PhoneBookEntry[i].ID = i;
            }
        }

        public CPhoneBook(CPhoneBook obj) : this()
        {
            ID = obj.ID;
            PhoneBookEntry = obj.PhoneBookEntry == null ? null : Array.ConvertAll(obj.PhoneBookEntry, item => item == null ? null : new CPhoneBookEntry(item));
            LocationID = new CLocationID(obj.LocationID);
        }

        public CPhoneBook(RmrProtocol_V2.CPhoneBook obj) : this()
        {
            ID = obj.ID;
            PhoneBookEntry = obj.PhoneBookEntry == null ? null : Array.ConvertAll(obj.PhoneBookEntry, item => item == null ? null : new CPhoneBookEntry(item));
            LocationID = new CLocationID(obj.LocationID);
        }

        public CPhoneBook(RmrProtocol.CPhoneBook obj) : this()
        {
            ID = obj.ID;
            PhoneBookEntry = obj.PhoneBookEntry == null ? null : Array.ConvertAll(obj.PhoneBookEntry, item => item == null ? null : new CPhoneBookEntry(item));
            LocationID = new CLocationID(obj.LocationID);
        }

        /// <summary>
        /// Writes the values in declaration order, the layout SetPayloadData reads.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.PhoneBook, 3);
            try
            {
                List<byte> body = new List<byte>();
                C1Packet.SPayload p;
                body.AddRange(BitConverter.GetBytes(ID));
                body.AddRange(BitConverter.GetBytes((uint)(PhoneBookEntry ?? new CPhoneBookEntry[0]).Length));
                foreach (CPhoneBookEntry item in PhoneBookEntry ?? new CPhoneBookEntry[0]) { (item ?? new CPhoneBookEntry()).GetPayloadData(out p); body.AddRange(C1Packet.PayloadToByteArray(p)); }
                (LocationID ?? new CLocationID()).GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                payload.Payload = body.ToArray();
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads the values in declaration order; a decimal is a float at the start of a 16-byte
        /// slot. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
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
