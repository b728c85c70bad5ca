using System;
using System.Collections.Generic;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 TransferFile: holds only the values the version-2 converters read and write.
    /// It travels as a TRANSFER_FILE packet.
    /// </summary>
    public class CTransferFile
    {
        public string Name { get; set; } = string.Empty;
        public bool SuccessStatus { get; set; }
        public bool ToDevice { get; set; }
        public byte FileType { get; set; }
        public string Message { get; set; } = string.Empty;

        /// <summary>
        /// Builds the packet, values in declaration order. A decimal goes out as a float at the start of
        /// a 16-byte slot, as in the other version-2 commands.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.TRANSFER_FILE, 2);
            List<byte> data = new List<byte>();
            data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(Name ?? string.Empty, 0)));
            data.AddRange(BitConverter.GetBytes(SuccessStatus));
            data.AddRange(BitConverter.GetBytes(ToDevice));
            data.Add(FileType);
            data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(Message ?? string.Empty, 0)));
            packet.Payload.Payload = data.ToArray();
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// Fills this command from a TRANSFER_FILE packet, values in declaration order (a decimal is a float
        /// at the start of a 16-byte slot). Any other packet type returns false.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool result = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.TRANSFER_FILE)
            {
                try
                {
                    byte[] bytes = packet.Payload.Payload;
                    uint index = 0;
                    Name = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    SuccessStatus = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
                    ToDevice = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
                    FileType = bytes[index++];
                    Message = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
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
