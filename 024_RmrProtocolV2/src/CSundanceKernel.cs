using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 SundanceKernel: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CSundanceKernel
    {
        public string Name { get; set; } = string.Empty;
        public uint ID { get; set; }
        public CDevice Device { get; set; } = new CDevice();
        public CBasicMicrophone[] BasicMicrophone { get; set; } = new CBasicMicrophone[0];
        public CLocationID LocationID { get; set; } = new CLocationID();
        public CTimedEvents TimedEvents { get; set; } = new CTimedEvents();
        public CGPIOPin[] GPIOPin { get; set; } = new CGPIOPin[0];
        public CMacro[] Macro { get; set; } = new CMacro[0];
        public COutputGR[] OutputGR { get; set; } = new COutputGR[0];

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.SundanceKernel)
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
                    CDevice deviceObject = new CDevice();
                    deviceObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    Device = deviceObject;
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CBasicMicrophone[] items = new CBasicMicrophone[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CBasicMicrophone();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        BasicMicrophone = items;
                    }
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                    CTimedEvents timedeventsObject = new CTimedEvents();
                    timedeventsObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                    TimedEvents = timedeventsObject;
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CGPIOPin[] items = new CGPIOPin[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CGPIOPin();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        GPIOPin = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CMacro[] items = new CMacro[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CMacro();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        Macro = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        COutputGR[] items = new COutputGR[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new COutputGR();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        OutputGR = items;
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
