using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 LogicalComponent: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CLogicalComponent
    {
        public string Name { get; set; } = string.Empty;
        public uint ID { get; set; }
        public uint PhysicalComponentID { get; set; }
        public short DanteConnectorNumber { get; set; }
        public ushort LogicalComponentType { get; set; }
        public ushort DeviceType { get; set; }
        public byte DeviceDID { get; set; }
        public ushort DeviceConnectorIndex { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();
        public bool IsEnabled { get; set; }
        public ushort DanteIndex { get; set; }

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.LogicalComponent)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    Name = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    PhysicalComponentID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    DanteConnectorNumber = BitConverter.ToInt16(bytes, (int)index);
                    index += 2;
                    LogicalComponentType = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    DeviceType = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    DeviceDID = bytes[index++];
                    DeviceConnectorIndex = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                    IsEnabled = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
                    DanteIndex = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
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
