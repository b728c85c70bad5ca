using System;
using System.Collections.Generic;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 DanteCardInfo: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CDanteCardInfo
    {
        public uint ID { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();
        public string IPAddress { get; set; } = string.Empty;
        public byte LinkStatus { get; set; }
        public string MacAddress { get; set; } = string.Empty;
        public string SecondaryIPAddress { get; set; } = string.Empty;
        public byte SecondaryLinkStatus { get; set; }
        public string SecondaryMacAddress { get; set; } = string.Empty;

        /// <summary>
        /// Writes the values in declaration order (base class first). A decimal goes out as a float at
        /// the start of a 16-byte slot, as in the other version-2 objects.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.DanteCardInfo, 2);
            try
            {
                List<byte> data = new List<byte>();
                data.AddRange(BitConverter.GetBytes(ID));
                C1Packet.SPayload locationidPayload;
                LocationID.GetPayloadData(out locationidPayload);
                data.AddRange(C1Packet.PayloadToByteArray(locationidPayload));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(IPAddress ?? string.Empty, 0)));
                data.Add(LinkStatus);
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(MacAddress ?? string.Empty, 0)));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(SecondaryIPAddress ?? string.Empty, 0)));
                data.Add(SecondaryLinkStatus);
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(SecondaryMacAddress ?? string.Empty, 0)));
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
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.DanteCardInfo)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                    IPAddress = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    LinkStatus = bytes[index++];
                    MacAddress = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    SecondaryIPAddress = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    SecondaryLinkStatus = bytes[index++];
                    SecondaryMacAddress = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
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
                node.Type = (ushort)Constants.EObjects.BoxDevSW;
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
