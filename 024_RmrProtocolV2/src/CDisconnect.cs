using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 Disconnect: holds only the values the version-2 converters read and write.
    /// It travels as a DISCONNECT packet.
    /// </summary>
    public class CDisconnect
    {
        public bool SuccessStatus { get; set; }
        public string Message { get; set; } = string.Empty;

        /// <summary>
        /// Fills this command from a DISCONNECT packet, values in declaration order (a decimal is a float
        /// at the start of a 16-byte slot). Any other packet type returns false.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool result = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.DISCONNECT)
            {
                try
                {
                    byte[] bytes = packet.Payload.Payload;
                    uint index = 0;
                    SuccessStatus = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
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
