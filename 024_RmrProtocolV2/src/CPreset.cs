using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 Preset: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CPreset : CConfig
    {
        public CIDList[] DeviceResourceIDs { get; set; } = new CIDList[0];
        public CIDList[] GatingGroupIDs { get; set; } = new CIDList[0];
        public CIDList[] GPIOIDs { get; set; } = new CIDList[0];
        public CIDList[] LogicalComponentIDs { get; set; } = new CIDList[0];
        public CIDList[] TimerIDs { get; set; } = new CIDList[0];

        protected override ushort ConfigPayloadType => (ushort)Constants.EPayloadType.Preset;

        /// <summary>
        /// Reads the configuration's values, then the preset's ID lists.
        /// </summary>
        protected override void ReadPayloadValues(byte[] bytes, ref uint index, bool isCopy)
        {
            base.ReadPayloadValues(bytes, ref index, isCopy);
            {
                uint count = BitConverter.ToUInt32(bytes, (int)index);
                index += 4;
                CIDList[] items = new CIDList[count];
                for (uint i = 0; i < count; i++)
                {
                    items[i] = new CIDList();
                    items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                }
                DeviceResourceIDs = items;
            }
            {
                uint count = BitConverter.ToUInt32(bytes, (int)index);
                index += 4;
                CIDList[] items = new CIDList[count];
                for (uint i = 0; i < count; i++)
                {
                    items[i] = new CIDList();
                    items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                }
                GatingGroupIDs = items;
            }
            {
                uint count = BitConverter.ToUInt32(bytes, (int)index);
                index += 4;
                CIDList[] items = new CIDList[count];
                for (uint i = 0; i < count; i++)
                {
                    items[i] = new CIDList();
                    items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                }
                GPIOIDs = items;
            }
            {
                uint count = BitConverter.ToUInt32(bytes, (int)index);
                index += 4;
                CIDList[] items = new CIDList[count];
                for (uint i = 0; i < count; i++)
                {
                    items[i] = new CIDList();
                    items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                }
                LogicalComponentIDs = items;
            }
            {
                uint count = BitConverter.ToUInt32(bytes, (int)index);
                index += 4;
                CIDList[] items = new CIDList[count];
                for (uint i = 0; i < count; i++)
                {
                    items[i] = new CIDList();
                    items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                }
                TimerIDs = items;
            }
        }
    }
}
