using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 Device: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CDevice
    {
        public CDevice()
        {
            for (uint i = 0; i < DanteCardInfo.Length; i++)
            {
                DanteCardInfo[i] = new CDanteCardInfo();
                DanteCardInfo[i].ID = i;
            }
        }

        public string Name { get; set; } = string.Empty;
        public string SerialNumber { get; set; } = string.Empty;
        public byte CountryCode { get; set; }
        public uint ErrorLogMask { get; set; }
        public string MacAddress { get; set; } = string.Empty;
        public uint ObjectID { get; set; }
        public byte Index { get; set; }
        public uint ID { get; set; }
        public byte Redundant { get; set; }
        public byte SafetyMute { get; set; }
        public byte TelnetEnable { get; set; }
        public int TelnetPort { get; set; }
        public string[] IPMask { get; set; } = new string[0];
        public uint DeviceID { get; set; }
        public ushort DeviceType { get; set; }
        public string AmpDSPVersion { get; set; } = string.Empty;
        public string DeviceVersion { get; set; } = string.Empty;
        public string FpgaVersion { get; set; } = string.Empty;
        public string HostDSPVersion { get; set; } = string.Empty;
        public string SatDSPVersion { get; set; } = string.Empty;
        public string TelcoDSPVersion { get; set; } = string.Empty;
        public ushort DanteCustEvtListenPort { get; set; }
        public ushort DanteCustEvtDestinationPort { get; set; }
        public string DanteCustEvtMulticastIPAddress { get; set; } = string.Empty;
        public CEthernetValues EthernetValuesObject { get; set; } = new CEthernetValues();
        public CLocationID LocationID { get; set; } = new CLocationID();
        public byte ExpansionCardType { get; set; }
        public string VirtualDID { get; set; } = string.Empty;
        public CSerialPort SerialPort { get; set; } = new CSerialPort();
        public CDanteCardInfo[] DanteCardInfo { get; set; } = new CDanteCardInfo[2];
        public CRedundantDevInfo RedundantDevInfo { get; set; } = new CRedundantDevInfo();

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Device)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    Name = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    SerialNumber = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    CountryCode = bytes[index++];
                    ErrorLogMask = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    MacAddress = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    ObjectID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    Index = bytes[index++];
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    Redundant = bytes[index++];
                    SafetyMute = bytes[index++];
                    TelnetEnable = bytes[index++];
                    TelnetPort = BitConverter.ToInt32(bytes, (int)index);
                    index += 4;
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        string[] items = new string[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                        }
                        IPMask = items;
                    }
                    DeviceID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    DeviceType = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    AmpDSPVersion = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    DeviceVersion = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    FpgaVersion = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    HostDSPVersion = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    SatDSPVersion = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    TelcoDSPVersion = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    DanteCustEvtListenPort = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    DanteCustEvtDestinationPort = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    DanteCustEvtMulticastIPAddress = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    CEthernetValues ethernetvaluesobjectObject = new CEthernetValues();
                    ethernetvaluesobjectObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    EthernetValuesObject = ethernetvaluesobjectObject;
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                    ExpansionCardType = bytes[index++];
                    VirtualDID = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    CSerialPort serialportObject = new CSerialPort();
                    serialportObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    SerialPort = serialportObject;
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
                    CRedundantDevInfo redundantdevinfoObject = new CRedundantDevInfo();
                    redundantdevinfoObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    RedundantDevInfo = redundantdevinfoObject;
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
                node.Type = (ushort)Constants.EObjects.BoxDev;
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
            if (EthernetValuesObject != null)
            {
                EthernetValuesObject.SetLocationNodes(LocationID.IDNode);
            }
            if (SerialPort != null)
            {
                SerialPort.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CDanteCardInfo child in DanteCardInfo)
            {
                if (child != null)
                {
                    child.SetLocationNodes(LocationID.IDNode);
                }
            }
            if (RedundantDevInfo != null)
            {
                RedundantDevInfo.SetLocationNodes(LocationID.IDNode);
            }
        }
    }
}
