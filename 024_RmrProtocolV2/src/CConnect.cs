using System;
using System.Collections.Generic;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 Connect: holds only the values the version-2 converters read and write.
    /// It travels as a CONNECT packet.
    /// </summary>
    public class CConnect
    {
        public bool SuccessStatus { get; set; }
        public string Message { get; set; } = string.Empty;
        public CConnection Connection { get; set; } = new CConnection();

        /// <summary>
        /// Builds the packet, values in declaration order. A decimal goes out as a float at the start of
        /// a 16-byte slot, as in the other version-2 commands.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.CONNECT, 2);
            List<byte> data = new List<byte>();
            data.AddRange(BitConverter.GetBytes(SuccessStatus));
            data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(Message ?? string.Empty, 0)));
            C1Packet.SPayload connectionPayload;
            Connection.GetPayloadData(out connectionPayload);
            data.AddRange(C1Packet.PayloadToByteArray(connectionPayload));
            packet.Payload.Payload = data.ToArray();
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// Fills this command from a CONNECT packet, values in declaration order (a decimal is a float
        /// at the start of a 16-byte slot). Any other packet type returns false.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool result = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.CONNECT)
            {
                try
                {
                    byte[] bytes = packet.Payload.Payload;
                    uint index = 0;
                    SuccessStatus = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
                    Message = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    CConnection connectionObject = new CConnection();
                    connectionObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), false);
                    Connection = connectionObject;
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
