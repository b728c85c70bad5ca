using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 Preset: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CPreset : CConfig
    {
        public CIDList[] DeviceResourceIDs { get; set; } = new CIDList[0];
        public CIDList[] GatingGroupIDs { get; set; } = new CIDList[0];
        public CIDList[] GPIOIDs { get; set; } = new CIDList[0];
        public CIDList[] LogicalComponentIDs { get; set; } = new CIDList[0];
        public CIDList[] TimerIDs { get; set; } = new CIDList[0];

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Preset)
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
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CInput[] items = new CInput[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CInput();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        Inputs = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CMicrophone[] items = new CMicrophone[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CMicrophone();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        Microphones = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        COutput[] items = new COutput[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new COutput();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        Outputs = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CTelcoReceive[] items = new CTelcoReceive[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CTelcoReceive();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        TelcoReceives = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CTelcoTransmit[] items = new CTelcoTransmit[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CTelcoTransmit();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        TelcoTransmits = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CSubmix[] items = new CSubmix[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CSubmix();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        Submixes = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CFader[] items = new CFader[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CFader();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        Faders = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CGatingGroupProps[] items = new CGatingGroupProps[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CGatingGroupProps();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        GatingGroupPropsObjs = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CCrosspoint[] items = new CCrosspoint[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CCrosspoint();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        Crosspoints = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CBasicMicrophone[] items = new CBasicMicrophone[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CBasicMicrophone();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        BasicMicrophones = items;
                    }
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CAECRef[] items = new CAECRef[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CAECRef();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        AECRefs = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CEventAction[] items = new CEventAction[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CEventAction();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        EventActions = items;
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
                        OutputGRs = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CConvergeMatrixEvent[] items = new CConvergeMatrixEvent[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CConvergeMatrixEvent();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        ConvergeMatrixEvents = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CDanteInput[] items = new CDanteInput[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CDanteInput();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        DanteInput = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CDanteOutput[] items = new CDanteOutput[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CDanteOutput();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        DanteOutput = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CIDList[] items = new CIDList[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CIDList();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        DeviceResourceIDs = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CIDList[] items = new CIDList[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CIDList();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        GatingGroupIDs = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CIDList[] items = new CIDList[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CIDList();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        GPIOIDs = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CIDList[] items = new CIDList[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CIDList();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        LogicalComponentIDs = items;
                    }
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        CIDList[] items = new CIDList[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = new CIDList();
                            items[i].SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), isCopy);
                        }
                        TimerIDs = items;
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
