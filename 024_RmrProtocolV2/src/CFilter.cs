using System;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 Filter: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CFilter
    {
        public decimal Frequency
        {
            get { return _Frequency; }
            // Clamped to 20..20000.
            set { _Frequency = Math.Min(Math.Max(value, 20m), 20000m); }
        }
        private decimal _Frequency = 1000m;

        public decimal GainSlope
        {
            get { return _GainSlope; }
            // Clamped to -80..24.
            set { _GainSlope = Math.Min(Math.Max(value, -80m), 24m); }
        }
        private decimal _GainSlope;

        public decimal Bandwidth
        {
            get { return _Bandwidth; }
            // Clamped to 0.05..5.
            set { _Bandwidth = Math.Min(Math.Max(value, 0.05m), 5m); }
        }
        private decimal _Bandwidth = 0.33m;

        public byte FilterType { get; set; }
        public uint ID { get; set; }
        public byte Bypass { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Filter)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    Frequency = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    GainSlope = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    Bandwidth = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    FilterType = bytes[index++];
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    Bypass = bytes[index++];
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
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

        /// <summary>
        /// Appends this object's node to the parent path and passes the path on to the child objects.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.Filter;
                CIDNode[] temp = new CIDNode[nodes.Length + 1];
                nodes.CopyTo(temp, 0);
                temp[temp.Length - 1] = node;
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)temp.Length;
                LocationID.IDNode = temp;
                C1Packet.SPayload payload;
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
        }
    }
}
