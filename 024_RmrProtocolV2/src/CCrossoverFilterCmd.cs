using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 CrossoverFilterCmd: holds only the values the version-2 converters read and write.
    /// It travels as a CROSSOVER_FILTER packet.
    /// </summary>
    public class CCrossoverFilterCmd
    {
        public decimal Frequency { get; set; }
        public ushort Type { get; set; }
        public bool SuccessStatus { get; set; }
        public uint ID { get; set; }
        public string Message { get; set; } = string.Empty;
        public string GroupName { get; set; } = string.Empty;
        public uint GroupID { get; set; }
        public ushort GroupType { get; set; }
        public decimal Slope { get; set; }
        public ushort FilterSubType { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();
        public byte Bypass { get; set; }

        /// <summary>
        /// Fills this command from a CROSSOVER_FILTER packet, values in declaration order (a decimal is a float
        /// at the start of a 16-byte slot). Any other packet type returns false.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool result = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.CROSSOVER_FILTER)
            {
                try
                {
                    byte[] bytes = packet.Payload.Payload;
                    uint index = 0;
                    Frequency = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    Type = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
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
                    Slope = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    FilterSubType = BitConverter.ToUInt16(bytes, (int)index);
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
