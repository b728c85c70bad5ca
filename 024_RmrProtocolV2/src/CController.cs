using System;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 Controller: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CController
    {
        public uint DeviceID { get; set; }
        public byte DevicePortIndex { get; set; }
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

        public CLocationID LocationID { get; set; } = new CLocationID();
        public uint ID { get; set; }

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Controller)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    DeviceID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    DevicePortIndex = bytes[index++];
                    X = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    Y = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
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
