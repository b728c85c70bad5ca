using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 Subroom: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CSubroom
    {
        public string Name { get; set; } = string.Empty;
        public uint ID { get; set; }
        public decimal Top
        {
            get { return _Top; }
            // Clamped to 0..50000.
            set { _Top = Math.Min(Math.Max(value, 0m), 50000m); }
        }
        private decimal _Top = 1m;

        public decimal Right
        {
            get { return _Right; }
            // Clamped to 0..50000.
            set { _Right = Math.Min(Math.Max(value, 0m), 50000m); }
        }
        private decimal _Right = 1m;

        public decimal Bottom
        {
            get { return _Bottom; }
            // Clamped to 0..50000.
            set { _Bottom = Math.Min(Math.Max(value, 0m), 50000m); }
        }
        private decimal _Bottom = 1m;

        public decimal Left
        {
            get { return _Left; }
            // Clamped to 0..50000.
            set { _Left = Math.Min(Math.Max(value, 0m), 50000m); }
        }
        private decimal _Left = 1m;

        public uint NextAudioConfigID { get; set; }
        public uint NextPresetID { get; set; }
        public bool IsBaseSubroom { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();
        public CAudioConfiguration[] AudioConfigurations { get; set; } = new CAudioConfiguration[0];
        public CPreset[] Presets { get; set; } = new CPreset[0];

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Subroom)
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
                    Top = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    Right = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    Bottom = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    Left = (decimal)BitConverter.ToSingle(bytes, (int)index);
                    index += 16;
                    NextAudioConfigID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    NextPresetID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    IsBaseSubroom = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CAudioConfiguration[] items = new CAudioConfiguration[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CAudioConfiguration();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        AudioConfigurations = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CPreset[] items = new CPreset[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CPreset();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        Presets = items;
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
