using System;
using System.Collections.Generic;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 Discovery: holds only the values the version-2 converters read and write.
    /// It travels as a DISCOVERY packet.
    /// </summary>
    public class CDiscovery
    {
        public bool SuccessStatus { get; set; }
        public string Message { get; set; } = string.Empty;
        public CVTable VTable { get; set; } = new CVTable();
        public string StatusMessage { get; set; } = string.Empty;
        public string VirtualDID { get; set; } = string.Empty;

        /// <summary>
        /// Builds the packet, values in declaration order. A decimal goes out as a float at the start of
        /// a 16-byte slot, as in the other version-2 commands.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.DISCOVERY, 2);
            List<byte> data = new List<byte>();
            data.AddRange(BitConverter.GetBytes(SuccessStatus));
            data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(Message ?? string.Empty, 0)));
            C1Packet.SPayload vtablePayload;
            VTable.GetPayloadData(out vtablePayload);
            data.AddRange(C1Packet.PayloadToByteArray(vtablePayload));
            data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(StatusMessage ?? string.Empty, 0)));
            data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(VirtualDID ?? string.Empty, 0)));
            packet.Payload.Payload = data.ToArray();
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// Fills this command from a DISCOVERY packet, values in declaration order (a decimal is a float
        /// at the start of a 16-byte slot). Any other packet type returns false.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool result = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.DISCOVERY)
            {
                try
                {
                    byte[] bytes = packet.Payload.Payload;
                    uint index = 0;
                    SuccessStatus = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
                    Message = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    CVTable vtableObject = new CVTable();
                    vtableObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), false);
                    VTable = vtableObject;
                    StatusMessage = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    VirtualDID = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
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
