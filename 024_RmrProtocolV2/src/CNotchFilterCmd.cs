using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 NotchFilterCmd: holds only the values the version-2 converters read and write.
    /// It travels as a NOTCH_FILTER packet.
    /// </summary>
    public class CNotchFilterCmd
    {
        public decimal Bandwidth { get; set; }
        public byte Bypass { get; set; }
        public decimal Frequency { get; set; }
        public string GroupName { get; set; } = string.Empty;
        public CLocationID LocationID { get; set; } = new CLocationID();

        /// <summary>
        /// Fills this command from a NOTCH_FILTER packet, values in declaration order (a decimal is a float
        /// at the start of a 16-byte slot). Any other packet type returns false.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool result = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.NOTCH_FILTER)
            {
                try
                {
                    byte[] bytes = packet.Payload.Payload;
                    uint index = 0;
                    Bandwidth = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    Bypass = bytes[index++];
                    Frequency = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    GroupName = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    LocationID.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), false);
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
