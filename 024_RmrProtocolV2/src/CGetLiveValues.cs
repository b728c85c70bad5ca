using System;
using System.Collections.Generic;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 GetLiveValues: holds only the values the version-2 converters read and write.
    /// It travels as a GET_LIVE_VALUES packet.
    /// </summary>
    public class CGetLiveValues
    {
        public string Name { get; set; } = string.Empty;
        public bool SuccessStatus { get; set; }
        public uint ID { get; set; }

        /// <summary>
        /// Builds the packet, values in declaration order. A decimal goes out as a float at the start of
        /// a 16-byte slot, as in the other version-2 commands.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.GET_LIVE_VALUES, 2);
            List<byte> data = new List<byte>();
            data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(Name ?? string.Empty, 0)));
            data.AddRange(BitConverter.GetBytes(SuccessStatus));
            data.AddRange(BitConverter.GetBytes(ID));
            packet.Payload.Payload = data.ToArray();
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// Fills this command from a GET_LIVE_VALUES packet, values in declaration order (a decimal is a float
        /// at the start of a 16-byte slot). Any other packet type returns false.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool result = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.GET_LIVE_VALUES)
            {
                try
                {
                    byte[] bytes = packet.Payload.Payload;
                    uint index = 0;
                    Name = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    SuccessStatus = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
                    ID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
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
