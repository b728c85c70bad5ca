using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 CobraNet: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CCobraNet : CChannel
    {
        public string IPAddress { get; set; } = string.Empty;
        public string SerialNumber { get; set; } = string.Empty;
        public byte BaudRate { get; set; }
        public string MacAddress { get; set; } = string.Empty;
        public byte Persistence { get; set; }
        public byte ConductorPriority { get; set; }
        public byte BundleBitDepth { get; set; }
        public byte BundleLatency { get; set; }
        public byte BundleMaxUnicast { get; set; }
        public string Contact { get; set; } = string.Empty;
        public string Location { get; set; } = string.Empty;
        public ushort[] RxBundleNumber { get; set; } = new ushort[0];
        public byte[] RxBundleType { get; set; } = new byte[0];
        public ushort[] TxBundleNumber { get; set; } = new ushort[0];
        public byte[] TxBundleType { get; set; } = new byte[0];
        public ulong RxMacAddress { get; set; }
        public ulong TxMacAddress { get; set; }
        public byte SerialEnable { get; set; }
        public string DeviceVersion { get; set; } = string.Empty;
        public string FpgaVersion { get; set; } = string.Empty;
        public string BlackfinVersion { get; set; } = string.Empty;
        public string CobraNetVersion { get; set; } = string.Empty;

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.CobraNet)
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
                    IPAddress = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    SerialNumber = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    BaudRate = bytes[index++];
                    MacAddress = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    Persistence = bytes[index++];
                    ConductorPriority = bytes[index++];
                    BundleBitDepth = bytes[index++];
                    BundleLatency = bytes[index++];
                    BundleMaxUnicast = bytes[index++];
                    Contact = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    Location = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        ushort[] items = new ushort[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = BitConverter.ToUInt16(bytes, (int)index);
                            index += 2;
                        }
                        RxBundleNumber = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        byte[] items = new byte[count];
                        Array.Copy(bytes, (int)index, items, 0, (int)count);
                        index += count;
                        RxBundleType = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        ushort[] items = new ushort[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = BitConverter.ToUInt16(bytes, (int)index);
                            index += 2;
                        }
                        TxBundleNumber = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        byte[] items = new byte[count];
                        Array.Copy(bytes, (int)index, items, 0, (int)count);
                        index += count;
                        TxBundleType = items;
                    }
                    RxMacAddress = BitConverter.ToUInt64(bytes, (int)index);
                    index += 8;
                    TxMacAddress = BitConverter.ToUInt64(bytes, (int)index);
                    index += 8;
                    SerialEnable = bytes[index++];
                    DeviceVersion = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    FpgaVersion = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    BlackfinVersion = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    CobraNetVersion = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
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
