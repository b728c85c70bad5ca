using System;
using System.Collections.Generic;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 MeterCmd: holds only the values the version-2 converters read and write.
    /// It travels as a METER packet.
    /// </summary>
    public class CMeterCmd
    {
        public bool SuccessStatus { get; set; }
        public byte Count { get; set; }
        public string Message { get; set; } = string.Empty;
        public CMeter[] Meter { get; set; } = new CMeter[0];

        /// <summary>
        /// Builds the packet, values in declaration order. A decimal goes out as a float at the start of
        /// a 16-byte slot, as in the other version-2 commands.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.METER, 2);
            List<byte> data = new List<byte>();
            data.AddRange(BitConverter.GetBytes(SuccessStatus));
            data.Add(Count);
            data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(Message ?? string.Empty, 0)));
            data.AddRange(BitConverter.GetBytes((uint)Meter.Length));
            foreach (CMeter item in Meter)
            {
                C1Packet.SPayload itemPayload;
                item.GetPayloadData(out itemPayload);
                data.AddRange(C1Packet.PayloadToByteArray(itemPayload));
            }
            packet.Payload.Payload = data.ToArray();
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// Fills this command from a METER packet, values in declaration order (a decimal is a float
        /// at the start of a 16-byte slot). Any other packet type returns false.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool result = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.METER)
            {
                try
                {
                    byte[] bytes = packet.Payload.Payload;
                    uint index = 0;
                    SuccessStatus = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
                    Count = bytes[index++];
                    Message = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CMeter[] items = new CMeter[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CMeter();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), false);
                        }
                        Meter = items;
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
