using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 EventAction: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CEventAction
    {
        /// <summary>
        /// When a GPIO event's action runs (EventType): as the button is pressed or as it is released.
        /// </summary>
        public enum ActionType
        {
            PressAction,
            ReleaseAction,
        }

        public uint EventID { get; set; }
        public ushort EventType { get; set; }
        public string Cmd { get; set; } = string.Empty;
        public CCommand EventCommand { get; set; } = new CCommand();
        public CLocationID LocationID { get; set; } = new CLocationID();
        public uint ID { get; set; }

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.EventAction)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    EventID = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    EventType = BitConverter.ToUInt16(bytes, (int)index);
                    index += 2;
                    Cmd = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    CCommand eventcommandObject = new CCommand();
                    eventcommandObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    EventCommand = eventcommandObject;
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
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
