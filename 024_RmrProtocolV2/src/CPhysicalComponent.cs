using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 PhysicalComponent: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CPhysicalComponent
    {
        public string Name { get; set; } = string.Empty;
        public uint ID { get; set; }
        public decimal X
        {
            get { return _X; }
            // Clamped to 0..50000.
            set { _X = Math.Min(Math.Max(value, 0m), 50000m); }
        }
        private decimal _X = 1m;

        public decimal Y
        {
            get { return _Y; }
            // Clamped to 0..50000.
            set { _Y = Math.Min(Math.Max(value, 0m), 50000m); }
        }
        private decimal _Y = 1m;

        public uint PropertyID { get; set; }
        public uint PLinkDeviceID { get; set; }
        public short DanteConnectorNumber { get; set; }
        public ushort DanteIndex { get; set; }
        public ushort PhysicalComponentType { get; set; }
        public ushort DeviceType { get; set; }
        public byte DeviceDID { get; set; }
        public ushort DeviceConnectorIndex { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();
        public bool IsEnabled { get; set; }
        public bool DanteCard { get; set; }

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.PhysicalComponent)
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
                    X = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    Y = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    PropertyID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    PLinkDeviceID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    DanteConnectorNumber = BitConverter.ToInt16(bytes, (int)index);
                    index += 2;
                    DanteIndex = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    PhysicalComponentType = BitConverter.ToUInt16(bytes, (int)index);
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
                    DanteCard = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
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
