using System;
using System.Collections.Generic;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 Crosspoint: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CCrosspoint
    {
        public CCrosspoint()
        {
        }

        public CCrosspoint(CCrosspoint crosspoint)
            : this()
        {
            Attenuation = crosspoint.Attenuation;
            InputRoutableType = crosspoint.InputRoutableType;
            OutputRoutableType = crosspoint.OutputRoutableType;
            InputChannelID = crosspoint.InputChannelID;
            OutputChannelID = crosspoint.OutputChannelID;
            CrosspointType = crosspoint.CrosspointType;
            LocationID = new CLocationID(crosspoint.LocationID);
            ID = crosspoint.ID;
        }

        public decimal Attenuation
        {
            get { return _Attenuation; }
            // Clamped to -20..12.
            set { _Attenuation = Math.Min(Math.Max(value, -20m), 12m); }
        }
        private decimal _Attenuation;

        public ushort InputRoutableType { get; set; }
        public ushort OutputRoutableType { get; set; }
        public uint InputChannelID { get; set; }
        public uint OutputChannelID { get; set; }
        public ushort CrosspointType { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();
        public uint ID { get; set; }

        /// <summary>
        /// Writes the values in declaration order (base class first). A decimal goes out as a float at
        /// the start of a 16-byte slot, as in the other version-2 objects.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Crosspoint, 2);
            try
            {
                List<byte> data = new List<byte>();
                data.AddRange(BitConverter.GetBytes(Decimal.ToSingle(Attenuation)));
                data.AddRange(new byte[12]);
                data.AddRange(BitConverter.GetBytes(InputRoutableType));
                data.AddRange(BitConverter.GetBytes(OutputRoutableType));
                data.AddRange(BitConverter.GetBytes(InputChannelID));
                data.AddRange(BitConverter.GetBytes(OutputChannelID));
                data.AddRange(BitConverter.GetBytes(CrosspointType));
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
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Crosspoint)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    Attenuation = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    InputRoutableType = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    OutputRoutableType = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    InputChannelID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    OutputChannelID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    CrosspointType = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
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
