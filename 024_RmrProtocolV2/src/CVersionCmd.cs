using System;
using System.Collections.Generic;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 VersionCmd: holds only the values the version-2 converters read and write.
    /// It travels as a VERSION packet.
    /// </summary>
    public class CVersionCmd
    {
        /// <summary>
        /// What a version reply describes (DeviceType): the software, the CSV files, the kernel,
        /// the boot loader, the FPGA, the DSP, the Dante card and the Dante expansion card.
        /// </summary>
        public enum EDeviceType
        {
            etSoftware,
            etCSV,
            etKernel,
            etUboot,
            etFPGA,
            etDSP,
            etDante,
            etDanteExp,
        }

        public bool SuccessStatus { get; set; }
        public uint DeviceID { get; set; }
        public ushort DeviceType { get; set; }
        public byte DeviceTypeNumber { get; set; }
        public string VersionString { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;

        /// <summary>
        /// Builds the packet, values in declaration order. A decimal goes out as a float at the start of
        /// a 16-byte slot, as in the other version-2 commands.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.VERSION, 2);
            List<byte> data = new List<byte>();
            data.AddRange(BitConverter.GetBytes(SuccessStatus));
            data.AddRange(BitConverter.GetBytes(DeviceID));
            data.AddRange(BitConverter.GetBytes(DeviceType));
            data.Add(DeviceTypeNumber);
            data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(VersionString ?? string.Empty, 0)));
            data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(Message ?? string.Empty, 0)));
            packet.Payload.Payload = data.ToArray();
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// Fills this command from a VERSION packet, values in declaration order (a decimal is a float
        /// at the start of a 16-byte slot). Any other packet type returns false.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool result = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.VERSION)
            {
                try
                {
                    byte[] bytes = packet.Payload.Payload;
                    uint index = 0;
                    SuccessStatus = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
                    DeviceID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    DeviceType = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    DeviceTypeNumber = bytes[index++];
                    VersionString = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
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
