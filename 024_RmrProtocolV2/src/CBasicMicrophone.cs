using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 BasicMicrophone: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CBasicMicrophone : CInput
    {
        public CBasicMicrophone()
        {
            for (uint i = 0; i < Filter.Length; i++)
            {
                Filter[i] = new CFilter();
                Filter[i].ID = i;
            }
        }

        public byte PhantomPowerEnable { get; set; }
        public byte SpeechLevelEnable { get; set; }
        public byte CoarseGain { get; set; }
        public CFilter[] Filter { get; set; } = new CFilter[4];

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.BasicMicrophone)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    Gain = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    Name = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    Mute = bytes[index++];
                    GainMax = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    GainMin = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                    CAutomaticGainControl agcObject = new CAutomaticGainControl();
                    agcObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    AGC = agcObject;
                    PhantomPowerEnable = bytes[index++];
                    SpeechLevelEnable = bytes[index++];
                    CoarseGain = bytes[index++];
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CFilter[] items = new CFilter[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CFilter();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        Filter = items;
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
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.Microphone;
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
            if (AGC != null)
            {
                AGC.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CFilter child in Filter)
            {
                if (child != null)
                {
                    child.SetLocationNodes(LocationID.IDNode);
                }
            }
        }
    }
}
