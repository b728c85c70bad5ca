using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 AVB: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CAVB : CChannel
    {
        public CAVB()
        {
            for (uint i = 0; i < Listeners.Length; i++)
            {
                Listeners[i] = new CAVBStream();
                Listeners[i].ID = i;
            }
            for (uint i = 0; i < Talkers.Length; i++)
            {
                Talkers[i] = new CAVBStream();
                Talkers[i].ID = i;
            }
        }

        public string SerialNumber { get; set; } = string.Empty;
        public string MacAddress { get; set; } = string.Empty;
        public byte NumberTalkers { get; set; }
        public byte NumberListeners { get; set; }
        public byte Linked { get; set; }
        public CVersion BlackfinVersion { get; set; } = new CVersion();
        public CVersion FpgaVersion { get; set; } = new CVersion();
        public CVersion Version { get; set; } = new CVersion();
        public CVersion XMOSVersion { get; set; } = new CVersion();
        public CAVBStream[] Listeners { get; set; } = new CAVBStream[4];
        public CAVBStream[] Talkers { get; set; } = new CAVBStream[4];

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.AVB)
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
                    SerialNumber = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    MacAddress = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    NumberTalkers = bytes[index++];
                    NumberListeners = bytes[index++];
                    Linked = bytes[index++];
                    CVersion blackfinversionObject = new CVersion();
                    blackfinversionObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    BlackfinVersion = blackfinversionObject;
                    CVersion fpgaversionObject = new CVersion();
                    fpgaversionObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    FpgaVersion = fpgaversionObject;
                    CVersion versionObject = new CVersion();
                    versionObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    Version = versionObject;
                    CVersion xmosversionObject = new CVersion();
                    xmosversionObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    XMOSVersion = xmosversionObject;
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CAVBStream[] items = new CAVBStream[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CAVBStream();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        Listeners = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CAVBStream[] items = new CAVBStream[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CAVBStream();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        Talkers = items;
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
