using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 ConvMatrixEvtCommand: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CConvMatrixEvtCommand
    {
        public ushort Index { get; set; }
        public string TargetDevice { get; set; } = string.Empty;
        public bool IsLocalTarget { get; set; }
        public string TextCommand { get; set; } = string.Empty;
        public CCommand Command { get; set; } = new CCommand();
        public uint ID { get; set; }
        public CLocationID LocationID { get; set; } = new CLocationID();

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.ConvMatrixEvtCommand)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    Index = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    TargetDevice = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    IsLocalTarget = BitConverter.ToBoolean(bytes, (int)index);
                    index += 1;
                    TextCommand = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    CCommand commandObject = new CCommand();
                    commandObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    Command = commandObject;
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
