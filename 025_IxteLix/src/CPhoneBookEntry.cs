using System;
using System.Collections.Generic;
using System.Text;

namespace IxteLix
{
    /// <summary>
    /// Version-3 PhoneBookEntry, as the file converter (FileUpConvert) carries it over from versions 1 and 2:
    /// version 2's values, in a payload of its own type (its node type + 10, payload version 3).
    /// </summary>
    public class CPhoneBookEntry
    {
        public string Name { get; set; } = string.Empty;
        public string PhoneNumber { get; set; } = string.Empty;
        public bool HasValidData { get; set; }
        public uint ID { get; set; }
        public byte SpeedDial { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();

        public CPhoneBookEntry()
        {
        }

        public CPhoneBookEntry(CPhoneBookEntry obj) : this()
        {
            Name = obj.Name;
            PhoneNumber = obj.PhoneNumber;
            HasValidData = obj.HasValidData;
            ID = obj.ID;
            SpeedDial = obj.SpeedDial;
            LocationID = new CLocationID(obj.LocationID);
        }

        public CPhoneBookEntry(RmrProtocol_V2.CPhoneBookEntry obj) : this()
        {
            Name = obj.Name;
            PhoneNumber = obj.PhoneNumber;
            HasValidData = obj.HasValidData;
            ID = obj.ID;
            SpeedDial = obj.SpeedDial;
            LocationID = new CLocationID(obj.LocationID);
        }

        public CPhoneBookEntry(RmrProtocol.CPhoneBookEntry obj) : this()
        {
            Name = obj.Name;
            PhoneNumber = obj.PhoneNumber;
            HasValidData = obj.HasValidData;
            ID = obj.ID;
            SpeedDial = obj.SpeedDial;
            LocationID = new CLocationID(obj.LocationID);
        }

        /// <summary>
        /// Writes the values in declaration order, the layout SetPayloadData reads.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.PhoneBookEntry, 3);
            try
            {
                List<byte> body = new List<byte>();
                C1Packet.SPayload p;
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(Name ?? string.Empty)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(PhoneNumber ?? string.Empty)));
                body.AddRange(BitConverter.GetBytes(HasValidData));
                body.AddRange(BitConverter.GetBytes(ID));
                body.Add(SpeedDial);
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
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.PhoneBookEntry)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    Name = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    PhoneNumber = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    HasValidData = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    SpeedDial = bytes[index++];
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
