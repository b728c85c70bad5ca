using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 GlobalSystem: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CGlobalSystem
    {
        public uint ID { get; set; }
        public string CountryString { get; set; } = string.Empty;
        public string StateString { get; set; } = string.Empty;
        public string CityString { get; set; } = string.Empty;
        public string CompanyString { get; set; } = string.Empty;
        public string BuildingString { get; set; } = string.Empty;
        public string RegionString { get; set; } = string.Empty;
        public CCommand[] CommandList { get; set; } = new CCommand[0];
        public CSNMPSettings SNMP { get; set; } = new CSNMPSettings();
        public CLocationID LocationID { get; set; } = new CLocationID();

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.GlobalSystem)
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
                    CountryString = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    StateString = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    CityString = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    CompanyString = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    BuildingString = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    RegionString = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CCommand[] items = new CCommand[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CCommand();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        CommandList = items;
                    }
                    CSNMPSettings snmpObject = new CSNMPSettings();
                    snmpObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    SNMP = snmpObject;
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
