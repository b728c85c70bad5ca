using System;
using System.Collections.Generic;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 FirmwareUpdate: holds only the values the version-2 converters read and write.
    /// It travels as a FIRMWARE_UPDATE packet.
    /// </summary>
    public class CFirmwareUpdate
    {
        public string Name { get; set; } = string.Empty;
        public bool SuccessStatus { get; set; }
        public byte[] Firmware { get; set; } = new byte[0];
        public uint FirmwareLength { get; set; }
        public string Message { get; set; } = string.Empty;
        public ushort FirmwareType { get; set; }
        public CTimedEvent TimedEvent { get; set; } = new CTimedEvent();

        /// <summary>
        /// Builds the packet, values in declaration order. A decimal goes out as a float at the start of
        /// a 16-byte slot, as in the other version-2 commands.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.FIRMWARE_UPDATE, 2);
            List<byte> data = new List<byte>();
            data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(Name ?? string.Empty, 0)));
            data.AddRange(BitConverter.GetBytes(SuccessStatus));
            data.AddRange(BitConverter.GetBytes((uint)Firmware.Length));
            data.AddRange(Firmware);
            data.AddRange(BitConverter.GetBytes(FirmwareLength));
            data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(Message ?? string.Empty, 0)));
            data.AddRange(BitConverter.GetBytes(FirmwareType));
            C1Packet.SPayload timedeventPayload;
            TimedEvent.GetPayloadData(out timedeventPayload);
            data.AddRange(C1Packet.PayloadToByteArray(timedeventPayload));
            packet.Payload.Payload = data.ToArray();
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// Fills this command from a FIRMWARE_UPDATE packet, values in declaration order (a decimal is a float
        /// at the start of a 16-byte slot). Any other packet type returns false.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool result = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.FIRMWARE_UPDATE)
            {
                try
                {
                    byte[] bytes = packet.Payload.Payload;
                    uint index = 0;
                    Name = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    SuccessStatus = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        byte[] items = new byte[count];
                        Array.Copy(bytes, (int)index, items, 0, (int)count);
                        index += count;
                        Firmware = items;
                    }
                    FirmwareLength = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    Message = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    FirmwareType = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    CTimedEvent timedeventObject = new CTimedEvent();
                    timedeventObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), false);
                    TimedEvent = timedeventObject;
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
