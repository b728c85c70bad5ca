using System;
using System.Collections.Generic;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 NotchFilterCmd: holds only the values the version-2 converters read and write.
    /// It travels as a NOTCH_FILTER packet.
    /// </summary>
    public class CNotchFilterCmd
    {
        public decimal Frequency { get; set; }
        public decimal Bandwidth { get; set; }
        public bool SuccessStatus { get; set; }
        public byte Bypass { get; set; }
        public string GroupName { get; set; } = string.Empty;
        public CLocationID LocationID { get; set; } = new CLocationID();

        /// <summary>
        /// Builds the packet, values in declaration order (the order of the other versions' notch
        /// command). A decimal goes out as a float at the start of a 16-byte slot, as in the other
        /// version-2 commands.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.NOTCH_FILTER, 2);
            List<byte> data = new List<byte>();
            data.AddRange(BitConverter.GetBytes(Decimal.ToSingle(Frequency)));
            data.AddRange(new byte[12]);
            data.AddRange(BitConverter.GetBytes(Decimal.ToSingle(Bandwidth)));
            data.AddRange(new byte[12]);
            data.AddRange(BitConverter.GetBytes(SuccessStatus));
            data.Add(Bypass);
            data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(GroupName ?? string.Empty, 0)));
            C1Packet.SPayload locationidPayload;
            LocationID.GetPayloadData(out locationidPayload);
            data.AddRange(C1Packet.PayloadToByteArray(locationidPayload));
            packet.Payload.Payload = data.ToArray();
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// Fills this command from a NOTCH_FILTER packet, values in declaration order (a decimal is a float
        /// at the start of a 16-byte slot). Any other packet type returns false.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool result = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.NOTCH_FILTER)
            {
                try
                {
                    byte[] bytes = packet.Payload.Payload;
                    uint index = 0;
                    Frequency = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    Bandwidth = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    SuccessStatus = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
                    Bypass = bytes[index++];
                    GroupName = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    LocationID.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), false);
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
