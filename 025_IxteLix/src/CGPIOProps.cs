using System;
using System.Collections.Generic;
using System.Text;

namespace IxteLix
{
    /// <summary>
    /// Version-3 GPIOProps, as the file converter (FileUpConvert) carries it over from versions 1 and 2:
    /// version 2's values, in a payload of its own type (its node type + 10, payload version 3).
    /// </summary>
    public class CGPIOProps
    {
        public uint ID { get; set; }
        public string HighCommand { get; set; } = string.Empty;
        public string LowCommand { get; set; } = string.Empty;
        public CCommand HighBinaryCommand { get; set; } = new CCommand();
        public CCommand LowBinaryCommand { get; set; } = new CCommand();
        public CLocationID LocationID { get; set; } = new CLocationID();

        public CGPIOProps()
        {
        }

        public CGPIOProps(CGPIOProps obj) : this()
        {
            ID = obj.ID;
            HighCommand = obj.HighCommand;
            LowCommand = obj.LowCommand;
            HighBinaryCommand = obj.HighBinaryCommand == null ? null : new CCommand(obj.HighBinaryCommand);
            LowBinaryCommand = obj.LowBinaryCommand == null ? null : new CCommand(obj.LowBinaryCommand);
            LocationID = new CLocationID(obj.LocationID);
        }

        public CGPIOProps(RmrProtocol_V2.CGPIOProps obj) : this()
        {
            ID = obj.ID;
            HighCommand = obj.HighCommand;
            LowCommand = obj.LowCommand;
            HighBinaryCommand = obj.HighBinaryCommand == null ? null : new CCommand(obj.HighBinaryCommand);
            LowBinaryCommand = obj.LowBinaryCommand == null ? null : new CCommand(obj.LowBinaryCommand);
            LocationID = new CLocationID(obj.LocationID);
        }

        public CGPIOProps(RmrProtocol.CGPIOProps obj) : this()
        {
            ID = obj.ID;
            HighCommand = obj.HighCommand;
            LowCommand = obj.LowCommand;
            HighBinaryCommand = obj.HighBinaryCommand == null ? null : new CCommand(obj.HighBinaryCommand);
            LowBinaryCommand = obj.LowBinaryCommand == null ? null : new CCommand(obj.LowBinaryCommand);
            LocationID = new CLocationID(obj.LocationID);
        }

        /// <summary>
        /// Writes the values in declaration order, the layout SetPayloadData reads.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.GPIOProps, 3);
            try
            {
                List<byte> body = new List<byte>();
                C1Packet.SPayload p;
                body.AddRange(BitConverter.GetBytes(ID));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(HighCommand ?? string.Empty)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(LowCommand ?? string.Empty)));
                (HighBinaryCommand ?? new CCommand()).GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                (LowBinaryCommand ?? new CCommand()).GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                (LocationID ?? new CLocationID()).GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                payload.Payload = body.ToArray();
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads the values in declaration order; a decimal is a float at the start of a 16-byte
        /// slot. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.GPIOProps)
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
                    HighCommand = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    LowCommand = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    CCommand highbinarycommandObject = new CCommand();
                    highbinarycommandObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    HighBinaryCommand = highbinarycommandObject;
                    CCommand lowbinarycommandObject = new CCommand();
                    lowbinarycommandObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    LowBinaryCommand = lowbinarycommandObject;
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
