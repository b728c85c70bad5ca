using System;
using System.Collections.Generic;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 Meter: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CMeter
    {
        public decimal Gain
        {
            get { return _Gain; }
            // Clamped to -65..20.
            set { _Gain = Math.Min(Math.Max(value, -65m), 20m); }
        }
        private decimal _Gain;

        public byte MeterGranularity { get; set; }
        public byte MeterType { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();
        public uint ID { get; set; }

        /// <summary>
        /// Writes the values in declaration order (base class first). A decimal goes out as a float at
        /// the start of a 16-byte slot, as in the other version-2 objects.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Meter, 2);
            try
            {
                List<byte> data = new List<byte>();
                data.AddRange(BitConverter.GetBytes(Decimal.ToSingle(Gain)));
                data.AddRange(new byte[12]);
                data.Add(MeterGranularity);
                data.Add(MeterType);
                C1Packet.SPayload locationidPayload;
                LocationID.GetPayloadData(out locationidPayload);
                data.AddRange(C1Packet.PayloadToByteArray(locationidPayload));
                data.AddRange(BitConverter.GetBytes(ID));
                payload.Payload = data.ToArray();
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Meter)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    Gain = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    MeterGranularity = bytes[index++];
                    MeterType = bytes[index++];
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
