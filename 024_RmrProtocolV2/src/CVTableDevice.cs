using System;
using System.Collections.Generic;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 VTableDevice: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CVTableDevice
    {
        public CVTableDevice()
        {
            for (uint i = 0; i < DanteCardInfo.Length; i++)
            {
                DanteCardInfo[i] = new CDanteCardInfo();
                DanteCardInfo[i].ID = i;
            }
        }

        /// <summary>
        /// Copy constructor, as in version 1: the values and the ID node are copied; the Dante card
        /// entries and the location are shared with the source.
        /// </summary>
        public CVTableDevice(CVTableDevice vtabledevice)
        {
            Name = vtabledevice.Name;
            IPAddress = vtabledevice.IPAddress;
            MacAddress = vtabledevice.MacAddress;
            GLinkOrder = vtabledevice.GLinkOrder;
            DeviceType = vtabledevice.DeviceType;
            NumberBeamFormers = vtabledevice.NumberBeamFormers;
            NumberCobraNets = vtabledevice.NumberCobraNets;
            NumberAVBs = vtabledevice.NumberAVBs;
            IDNode = new CIDNode(vtabledevice.IDNode);
            SerialNumber = vtabledevice.SerialNumber;
            VirtualDID = vtabledevice.VirtualDID;
            DanteCardInfo = vtabledevice.DanteCardInfo;
            ID = vtabledevice.ID;
            LocationID = vtabledevice.LocationID;
        }

        public string Name { get; set; } = string.Empty;
        public string IPAddress { get; set; } = string.Empty;
        public string MacAddress { get; set; } = string.Empty;
        public byte GLinkOrder { get; set; }
        public ushort DeviceType { get; set; }
        public byte NumberBeamFormers { get; set; }
        public byte NumberCobraNets { get; set; }
        public byte NumberAVBs { get; set; }
        public CIDNode IDNode { get; set; } = new CIDNode();
        public string SerialNumber { get; set; } = string.Empty;
        public string VirtualDID { get; set; } = string.Empty;
        public CDanteCardInfo[] DanteCardInfo { get; set; } = new CDanteCardInfo[2];
        public uint ID { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();

        /// <summary>
        /// Writes the values in declaration order (base class first). A decimal goes out as a float at
        /// the start of a 16-byte slot, as in the other version-2 objects.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.VTableDevice, 2);
            try
            {
                List<byte> data = new List<byte>();
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(Name ?? string.Empty, 0)));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(IPAddress ?? string.Empty, 0)));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(MacAddress ?? string.Empty, 0)));
                data.Add(GLinkOrder);
                data.AddRange(BitConverter.GetBytes(DeviceType));
                data.Add(NumberBeamFormers);
                data.Add(NumberCobraNets);
                data.Add(NumberAVBs);
                C1Packet.SPayload idnodePayload;
                IDNode.GetPayloadData(out idnodePayload);
                data.AddRange(C1Packet.PayloadToByteArray(idnodePayload));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(SerialNumber ?? string.Empty, 0)));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(VirtualDID ?? string.Empty, 0)));
                data.AddRange(BitConverter.GetBytes((uint)DanteCardInfo.Length));
                foreach (CDanteCardInfo item in DanteCardInfo)
                {
                    C1Packet.SPayload itemPayload;
                    item.GetPayloadData(out itemPayload);
                    data.AddRange(C1Packet.PayloadToByteArray(itemPayload));
                }
                data.AddRange(BitConverter.GetBytes(ID));
                C1Packet.SPayload locationidPayload;
                LocationID.GetPayloadData(out locationidPayload);
                data.AddRange(C1Packet.PayloadToByteArray(locationidPayload));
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
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.VTableDevice)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    Name = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    IPAddress = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    MacAddress = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    GLinkOrder = bytes[index++];
                    DeviceType = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    NumberBeamFormers = bytes[index++];
                    NumberCobraNets = bytes[index++];
                    NumberAVBs = bytes[index++];
                    CIDNode idnodeObject = new CIDNode();
                    idnodeObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    IDNode = idnodeObject;
                    SerialNumber = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    VirtualDID = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CDanteCardInfo[] items = new CDanteCardInfo[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CDanteCardInfo();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        DanteCardInfo = items;
                    }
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
