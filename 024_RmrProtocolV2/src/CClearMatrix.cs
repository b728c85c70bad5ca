using System;
using System.Collections.Generic;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 ClearMatrix: holds only the values the version-2 converters read and write.
    /// It travels as a CLEAR_MATRIX packet.
    /// </summary>
    public class CClearMatrix
    {
        public bool SuccessStatus { get; set; }
        public string Message { get; set; } = string.Empty;
        public CLocationID LocationID { get; set; } = new CLocationID();
        public uint ID { get; set; }

        /// <summary>
        /// Builds the packet, values in declaration order. A decimal goes out as a float at the start of
        /// a 16-byte slot, as in the other version-2 commands.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.CLEAR_MATRIX, 2);
            List<byte> data = new List<byte>();
            data.AddRange(BitConverter.GetBytes(SuccessStatus));
            data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(Message ?? string.Empty, 0)));
            C1Packet.SPayload locationidPayload;
            LocationID.GetPayloadData(out locationidPayload);
            data.AddRange(C1Packet.PayloadToByteArray(locationidPayload));
            data.AddRange(BitConverter.GetBytes(ID));
            packet.Payload.Payload = data.ToArray();
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// Fills this command from a CLEAR_MATRIX packet, values in declaration order (a decimal is a float
        /// at the start of a 16-byte slot). Any other packet type returns false.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool result = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.CLEAR_MATRIX)
            {
                try
                {
                    byte[] bytes = packet.Payload.Payload;
                    uint index = 0;
                    SuccessStatus = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
                    Message = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    LocationID.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), false);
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
