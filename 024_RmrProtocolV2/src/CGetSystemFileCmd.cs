using System;
using System.Collections.Generic;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 GetSystemFileCmd: holds only the values the version-2 converters read and write.
    /// It travels as a GET_SYSTEM_BINARY_FILE packet.
    /// </summary>
    public class CGetSystemFileCmd
    {
        public bool SuccessStatus { get; set; }
        public string BinaryFilename { get; set; } = string.Empty;
        public uint SystemFileLength { get; set; }
        public byte[] SystemFile { get; set; } = new byte[0];
        public string Message { get; set; } = string.Empty;

        /// <summary>
        /// Builds the packet, values in declaration order. A decimal goes out as a float at the start of
        /// a 16-byte slot, as in the other version-2 commands.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.GET_SYSTEM_BINARY_FILE, 2);
            List<byte> data = new List<byte>();
            data.AddRange(BitConverter.GetBytes(SuccessStatus));
            data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(BinaryFilename ?? string.Empty, 0)));
            data.AddRange(BitConverter.GetBytes(SystemFileLength));
            data.AddRange(BitConverter.GetBytes((uint)SystemFile.Length));
            data.AddRange(SystemFile);
            data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(Message ?? string.Empty, 0)));
            packet.Payload.Payload = data.ToArray();
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// Fills this command from a GET_SYSTEM_BINARY_FILE packet, values in declaration order (a decimal is a float
        /// at the start of a 16-byte slot). Any other packet type returns false.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool result = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.GET_SYSTEM_BINARY_FILE)
            {
                try
                {
                    byte[] bytes = packet.Payload.Payload;
                    uint index = 0;
                    SuccessStatus = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
                    BinaryFilename = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    SystemFileLength = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        byte[] items = new byte[count];
                        Array.Copy(bytes, (int)index, items, 0, (int)count);
                        index += count;
                        SystemFile = items;
                    }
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
