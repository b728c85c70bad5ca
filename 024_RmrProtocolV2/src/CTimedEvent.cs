using System;
using System.Collections.Generic;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 TimedEvent: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CTimedEvent
    {
        public uint ID { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();
        public string Description { get; set; } = string.Empty;
        public string EndDate { get; set; } = string.Empty;
        public ushort EndTime { get; set; }
        public ushort EventType { get; set; }
        public bool HasExpirationTime { get; set; }
        public bool HasValidData { get; set; }
        public ushort MonthlyRecurrenceType { get; set; }
        public string Name { get; set; } = string.Empty;
        public byte NumberOccurrences { get; set; }
        public byte RepeatCount { get; set; }
        public string StartDate { get; set; } = string.Empty;
        public ushort StartTime { get; set; }
        public byte WeekdayRecurrence { get; set; }
        public byte WeeklyRecurrence { get; set; }

        /// <summary>
        /// Writes the values in declaration order (CFirmwareUpdate carries this payload in its packet).
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.TimedEvent, 2);
            try
            {
                List<byte> data = new List<byte>();
                data.AddRange(BitConverter.GetBytes(ID));
                C1Packet.SPayload locationidPayload;
                LocationID.GetPayloadData(out locationidPayload);
                data.AddRange(C1Packet.PayloadToByteArray(locationidPayload));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(Description ?? string.Empty, 0)));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(EndDate ?? string.Empty, 0)));
                data.AddRange(BitConverter.GetBytes(EndTime));
                data.AddRange(BitConverter.GetBytes(EventType));
                data.AddRange(BitConverter.GetBytes(HasExpirationTime));
                data.AddRange(BitConverter.GetBytes(HasValidData));
                data.AddRange(BitConverter.GetBytes(MonthlyRecurrenceType));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(Name ?? string.Empty, 0)));
                data.Add(NumberOccurrences);
                data.Add(RepeatCount);
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(StartDate ?? string.Empty, 0)));
                data.AddRange(BitConverter.GetBytes(StartTime));
                data.Add(WeekdayRecurrence);
                data.Add(WeeklyRecurrence);
                payload.Payload = data.ToArray();
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.TimedEvent)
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
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                    Description = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    EndDate = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    EndTime = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    EventType = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    HasExpirationTime = BitConverter.ToBoolean(bytes, (int)index++);
                    HasValidData = BitConverter.ToBoolean(bytes, (int)index++);
                    MonthlyRecurrenceType = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    Name = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    NumberOccurrences = bytes[index++];
                    RepeatCount = bytes[index++];
                    StartDate = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    StartTime = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    WeekdayRecurrence = bytes[index++];
                    WeeklyRecurrence = bytes[index++];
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
