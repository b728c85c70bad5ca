using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 Kernel: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CKernel
    {
        public CKernel()
        {
        }

        /// <summary>
        /// Copy constructor, as in version 1: the values are copied, the arrays and nested objects
        /// are shared with the source, not cloned.
        /// </summary>
        public CKernel(CKernel kernel)
        {
            Name = kernel.Name;
            ID = kernel.ID;
            StackName = kernel.StackName;
            SolutionName = kernel.SolutionName;
            Description = kernel.Description;
            Author = kernel.Author;
            MajorVersion = kernel.MajorVersion;
            MinorVersion = kernel.MinorVersion;
            NextPhysRoomID = kernel.NextPhysRoomID;
            NextDeviceID = kernel.NextDeviceID;
            NextKernelRoomChannelID = kernel.NextKernelRoomChannelID;
            NextPLinkDeviceID = kernel.NextPLinkDeviceID;
            NextGPIOPinID = kernel.NextGPIOPinID;
            NextDevicePoolResourceID = kernel.NextDevicePoolResourceID;
            BeamFormingMicrophones = kernel.BeamFormingMicrophones;
            Devices = kernel.Devices;
            CobraNets = kernel.CobraNets;
            LocationID = kernel.LocationID;
            PhysicalRooms = kernel.PhysicalRooms;
            SystemRoom = kernel.SystemRoom;
            DanteBoxes = kernel.DanteBoxes;
            ConnectorsInUseArray = kernel.ConnectorsInUseArray;
            DevicePoolResources = kernel.DevicePoolResources;
            AllocatedConnectors = kernel.AllocatedConnectors;
            PLinkDeviceAllocations = kernel.PLinkDeviceAllocations;
            GPIOPins = kernel.GPIOPins;
            KernelRoomChannels = kernel.KernelRoomChannels;
            StackSettingsObj = kernel.StackSettingsObj;
            ControllerAllocationObjArray = kernel.ControllerAllocationObjArray;
            DeviceCardPairArray = kernel.DeviceCardPairArray;
        }

        public string Name { get; set; } = string.Empty;
        public uint ID { get; set; }
        public string StackName { get; set; } = string.Empty;
        public string SolutionName { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string Author { get; set; } = string.Empty;
        public string MajorVersion { get; set; } = string.Empty;
        public string MinorVersion { get; set; } = string.Empty;
        public uint NextPhysRoomID { get; set; }
        public uint NextDeviceID { get; set; }
        public uint NextKernelRoomChannelID { get; set; }
        public uint NextPLinkDeviceID { get; set; }
        public uint NextGPIOPinID { get; set; }
        public uint NextDevicePoolResourceID { get; set; }
        public CBeamFormingMicrophone[] BeamFormingMicrophones { get; set; } = new CBeamFormingMicrophone[0];
        public CDevice[] Devices { get; set; } = new CDevice[0];
        public CCobraNet[] CobraNets { get; set; } = new CCobraNet[0];
        public CLocationID LocationID { get; set; } = new CLocationID();
        public CPhysicalRoom[] PhysicalRooms { get; set; } = new CPhysicalRoom[0];
        public CPhysicalRoom SystemRoom { get; set; } = new CPhysicalRoom();
        public CDanteInput[] DanteBoxes { get; set; } = new CDanteInput[0];
        public CConnectorsInUse[] ConnectorsInUseArray { get; set; } = new CConnectorsInUse[0];
        public CDevicePoolResource[] DevicePoolResources { get; set; } = new CDevicePoolResource[0];
        public CChannelConnector[] AllocatedConnectors { get; set; } = new CChannelConnector[0];
        public CPLinkDeviceAllocation[] PLinkDeviceAllocations { get; set; } = new CPLinkDeviceAllocation[0];
        public CGPIOPin[] GPIOPins { get; set; } = new CGPIOPin[0];
        public CKernelRoomChannel[] KernelRoomChannels { get; set; } = new CKernelRoomChannel[0];
        public CStackSettings StackSettingsObj { get; set; } = new CStackSettings();
        public CControllerAllocationObj[] ControllerAllocationObjArray { get; set; } = new CControllerAllocationObj[0];
        public CDeviceCardPair[] DeviceCardPairArray { get; set; } = new CDeviceCardPair[0];

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Kernel)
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
                    StackName = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    SolutionName = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    Description = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    Author = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    MajorVersion = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    MinorVersion = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    NextPhysRoomID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    NextDeviceID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    NextKernelRoomChannelID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    NextPLinkDeviceID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    NextGPIOPinID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    NextDevicePoolResourceID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CBeamFormingMicrophone[] items = new CBeamFormingMicrophone[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CBeamFormingMicrophone();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        BeamFormingMicrophones = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CDevice[] items = new CDevice[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CDevice();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        Devices = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CCobraNet[] items = new CCobraNet[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CCobraNet();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        CobraNets = items;
                    }
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CPhysicalRoom[] items = new CPhysicalRoom[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CPhysicalRoom();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        PhysicalRooms = items;
                    }
                    CPhysicalRoom systemroomObject = new CPhysicalRoom();
                    systemroomObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    SystemRoom = systemroomObject;
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CDanteInput[] items = new CDanteInput[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CDanteInput();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        DanteBoxes = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CConnectorsInUse[] items = new CConnectorsInUse[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CConnectorsInUse();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        ConnectorsInUseArray = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CDevicePoolResource[] items = new CDevicePoolResource[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CDevicePoolResource();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        DevicePoolResources = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CChannelConnector[] items = new CChannelConnector[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CChannelConnector();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        AllocatedConnectors = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CPLinkDeviceAllocation[] items = new CPLinkDeviceAllocation[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CPLinkDeviceAllocation();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        PLinkDeviceAllocations = items;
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
                        GPIOPins = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CKernelRoomChannel[] items = new CKernelRoomChannel[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CKernelRoomChannel();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        KernelRoomChannels = items;
                    }
                    CStackSettings stacksettingsobjObject = new CStackSettings();
                    stacksettingsobjObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    StackSettingsObj = stacksettingsobjObject;
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CControllerAllocationObj[] items = new CControllerAllocationObj[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CControllerAllocationObj();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        ControllerAllocationObjArray = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CDeviceCardPair[] items = new CDeviceCardPair[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CDeviceCardPair();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        DeviceCardPairArray = items;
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
