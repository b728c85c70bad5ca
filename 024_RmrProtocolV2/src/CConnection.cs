using System;
using System.Collections.Generic;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 Connection: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CConnection
    {
        public bool SuccessStatus { get; set; }
        public string UsrName { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public ushort CommandPort { get; set; }
        public ushort MeterPort { get; set; }
        public ushort FirmwarePort { get; set; }
        public uint DeviceID { get; set; }
        public ushort DeviceType { get; set; }
        public uint ID { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();

        /// <summary>
        /// Writes the values in declaration order (base class first). A decimal goes out as a float at
        /// the start of a 16-byte slot, as in the other version-2 objects.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Connection, 2);
            try
            {
                List<byte> data = new List<byte>();
                data.AddRange(BitConverter.GetBytes(SuccessStatus));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(UsrName ?? string.Empty, 0)));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(Password ?? string.Empty, 0)));
                data.AddRange(BitConverter.GetBytes(CommandPort));
                data.AddRange(BitConverter.GetBytes(MeterPort));
                data.AddRange(BitConverter.GetBytes(FirmwarePort));
                data.AddRange(BitConverter.GetBytes(DeviceID));
                data.AddRange(BitConverter.GetBytes(DeviceType));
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
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Connection)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    SuccessStatus = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
                    UsrName = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    Password = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    CommandPort = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    MeterPort = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    FirmwarePort = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    DeviceID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    DeviceType = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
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
