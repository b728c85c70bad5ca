using System;
using System.Collections.Generic;
using System.Text;

namespace IxteLix
{
    /// <summary>
    /// Version-3 PowerAmpCommon, as the file converter (FileUpConvert) carries it over from versions 1 and 2:
    /// version 2's values, in a payload of its own type (its node type + 10, payload version 3).
    /// </summary>
    public class CPowerAmpCommon
    {
        public byte AdaptiveVolumeReferenceChannel { get; set; }
        public byte AdaptiveVolumeReferenceObject { get; set; }
        public uint ID { get; set; }
        public byte EnergySaverEnable { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();

        public CPowerAmpCommon()
        {
        }

        public CPowerAmpCommon(CPowerAmpCommon obj) : this()
        {
            AdaptiveVolumeReferenceChannel = obj.AdaptiveVolumeReferenceChannel;
            AdaptiveVolumeReferenceObject = obj.AdaptiveVolumeReferenceObject;
            ID = obj.ID;
            EnergySaverEnable = obj.EnergySaverEnable;
            LocationID = new CLocationID(obj.LocationID);
        }

        public CPowerAmpCommon(RmrProtocol_V2.CPowerAmpCommon obj) : this()
        {
            AdaptiveVolumeReferenceChannel = obj.AdaptiveVolumeReferenceChannel;
            AdaptiveVolumeReferenceObject = obj.AdaptiveVolumeReferenceObject;
            ID = obj.ID;
            EnergySaverEnable = obj.EnergySaverEnable;
            LocationID = new CLocationID(obj.LocationID);
        }

        public CPowerAmpCommon(RmrProtocol.CPowerAmpCommon obj) : this()
        {
            AdaptiveVolumeReferenceChannel = obj.AdaptiveVolumeReferenceChannel;
            AdaptiveVolumeReferenceObject = obj.AdaptiveVolumeReferenceObject;
            ID = obj.ID;
            EnergySaverEnable = obj.EnergySaverEnable;
            LocationID = new CLocationID(obj.LocationID);
        }

        /// <summary>
        /// Writes the values in declaration order, the layout SetPayloadData reads.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.PowerAmpCommon, 3);
            try
            {
                List<byte> body = new List<byte>();
                C1Packet.SPayload p;
                body.Add(AdaptiveVolumeReferenceChannel);
                body.Add(AdaptiveVolumeReferenceObject);
                body.AddRange(BitConverter.GetBytes(ID));
                body.Add(EnergySaverEnable);
                (LocationID ?? new CLocationID()).GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                payload.Payload = body.ToArray();
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads the values in declaration order; a decimal is a float at the start of a 16-byte
        /// slot. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.PowerAmpCommon)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    AdaptiveVolumeReferenceChannel = bytes[index++];
                    AdaptiveVolumeReferenceObject = bytes[index++];
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    EnergySaverEnable = bytes[index++];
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
    }
}
