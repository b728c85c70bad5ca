using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 PhysicalRoom: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CPhysicalRoom
    {
        public string Name { get; set; } = string.Empty;
        public ushort Width { get; set; }
        public ushort Height { get; set; }
        public uint ID { get; set; }
        public bool IsSystemRoom { get; set; }
        public byte OrderIndex { get; set; }
        public uint NextSubroomID { get; set; }
        public uint NextPhysicalComponentID { get; set; }
        public uint NextDividerID { get; set; }
        public uint NextRoutableID { get; set; }
        public uint NextGatingGroupID { get; set; }
        public uint NextScheduledEventID { get; set; }
        public CTimedEvent[] TimedEvents { get; set; } = new CTimedEvent[0];
        public CVirtualReference[] VirtualReferences { get; set; } = new CVirtualReference[0];
        public CCommand[] Commands { get; set; } = new CCommand[0];
        public CLocationID LocationID { get; set; } = new CLocationID();
        public CSubroom[] Subrooms { get; set; } = new CSubroom[0];
        public CPhysicalComponent[] PhysicalComponents { get; set; } = new CPhysicalComponent[0];
        public CDivider[] Dividers { get; set; } = new CDivider[0];
        public CComponentGroup[] ComponentGroups { get; set; } = new CComponentGroup[0];
        public CLogicalComponent[] LogicalComponents { get; set; } = new CLogicalComponent[0];
        public CRoomChannel[] RoomChannels { get; set; } = new CRoomChannel[0];
        public CDeviceResource[] DeviceResources { get; set; } = new CDeviceResource[0];
        public CGPIOPin[] GPIOStatusPins { get; set; } = new CGPIOPin[0];
        public CGPIOPin[] GPIOControlPins { get; set; } = new CGPIOPin[0];
        public CGatingGroup[] GatingGroups { get; set; } = new CGatingGroup[0];
        public CMacro[] Macros { get; set; } = new CMacro[0];
        public CController[] Controllers { get; set; } = new CController[0];

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.PhysicalRoom)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    Name = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    Width = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    Height = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    IsSystemRoom = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
                    OrderIndex = bytes[index++];
                    NextSubroomID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    NextPhysicalComponentID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    NextDividerID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    NextRoutableID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    NextGatingGroupID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    NextScheduledEventID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CTimedEvent[] items = new CTimedEvent[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CTimedEvent();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        TimedEvents = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CVirtualReference[] items = new CVirtualReference[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CVirtualReference();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        VirtualReferences = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CCommand[] items = new CCommand[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CCommand();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        Commands = items;
                    }
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CSubroom[] items = new CSubroom[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CSubroom();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        Subrooms = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CPhysicalComponent[] items = new CPhysicalComponent[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CPhysicalComponent();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        PhysicalComponents = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CDivider[] items = new CDivider[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CDivider();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        Dividers = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CComponentGroup[] items = new CComponentGroup[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CComponentGroup();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        ComponentGroups = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CLogicalComponent[] items = new CLogicalComponent[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CLogicalComponent();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        LogicalComponents = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CRoomChannel[] items = new CRoomChannel[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CRoomChannel();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        RoomChannels = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CDeviceResource[] items = new CDeviceResource[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CDeviceResource();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        DeviceResources = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CGPIOPin[] items = new CGPIOPin[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CGPIOPin();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        GPIOStatusPins = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CGPIOPin[] items = new CGPIOPin[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CGPIOPin();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        GPIOControlPins = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CGatingGroup[] items = new CGatingGroup[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CGatingGroup();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        GatingGroups = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CMacro[] items = new CMacro[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CMacro();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        Macros = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CController[] items = new CController[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CController();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        Controllers = items;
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
