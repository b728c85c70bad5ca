using System;
using System.Collections.Generic;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 HornFilterCmd: holds only the values the version-2 converters read and write.
    /// It travels as a HORN_FILTER packet.
    /// </summary>
    public class CHornFilterCmd
    {
        public decimal Frequency { get; set; }
        public bool SuccessStatus { get; set; }
        public uint ID { get; set; }
        public string Message { get; set; } = string.Empty;
        public string GroupName { get; set; } = string.Empty;
        public uint GroupID { get; set; }
        public ushort GroupType { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();
        public byte Bypass { get; set; }

        /// <summary>
        /// Builds the packet, values in declaration order. A decimal goes out as a float at the start of
        /// a 16-byte slot, as in the other version-2 commands.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.HORN_FILTER, 2);
            List<byte> data = new List<byte>();
            data.AddRange(BitConverter.GetBytes(Decimal.ToSingle(Frequency)));
            data.AddRange(new byte[12]);
            data.AddRange(BitConverter.GetBytes(SuccessStatus));
            data.AddRange(BitConverter.GetBytes(ID));
            data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(Message ?? string.Empty, 0)));
            data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(GroupName ?? string.Empty, 0)));
            data.AddRange(BitConverter.GetBytes(GroupID));
            data.AddRange(BitConverter.GetBytes(GroupType));
            C1Packet.SPayload locationidPayload;
            LocationID.GetPayloadData(out locationidPayload);
            data.AddRange(C1Packet.PayloadToByteArray(locationidPayload));
            data.Add(Bypass);
            packet.Payload.Payload = data.ToArray();
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// Fills this command from a HORN_FILTER packet, values in declaration order (a decimal is a float
        /// at the start of a 16-byte slot). Any other packet type returns false.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool result = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.HORN_FILTER)
            {
                try
                {
                    byte[] bytes = packet.Payload.Payload;
                    uint index = 0;
                    Frequency = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    SuccessStatus = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
                    ID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    Message = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    GroupName = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    GroupID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    GroupType = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    LocationID.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), false);
                    Bypass = bytes[index++];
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
