using System;
using System.Collections.Generic;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 VTable: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CVTable
    {
        public string Name { get; set; } = string.Empty;
        public uint Status { get; set; }
        public byte Count { get; set; }
        public ushort AuthenticationPort { get; set; }
        public CVTableDevice[] VTableDevice { get; set; } = new CVTableDevice[0];
        public uint ID { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();

        /// <summary>
        /// Writes the values in declaration order (base class first). A decimal goes out as a float at
        /// the start of a 16-byte slot, as in the other version-2 objects.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.VTable, 2);
            try
            {
                List<byte> data = new List<byte>();
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(Name ?? string.Empty, 0)));
                data.AddRange(BitConverter.GetBytes(Status));
                data.Add(Count);
                data.AddRange(BitConverter.GetBytes(AuthenticationPort));
                data.AddRange(BitConverter.GetBytes((uint)VTableDevice.Length));
                foreach (CVTableDevice item in VTableDevice)
                {
                    C1Packet.SPayload itemPayload;
                    item.GetPayloadData(out itemPayload);
                    data.AddRange(C1Packet.PayloadToByteArray(itemPayload));
                }
                data.AddRange(BitConverter.GetBytes(ID));
                C1Packet.SPayload locationidPayload;
                LocationID.GetPayloadData(out locationidPayload);
                data.AddRange(C1Packet.PayloadToByteArray(locationidPayload));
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
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.VTable)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    Name = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    Status = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    Count = bytes[index++];
                    AuthenticationPort = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CVTableDevice[] items = new CVTableDevice[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CVTableDevice();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        VTableDevice = items;
                    }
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
