using System;
using System.Text;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 Config: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CConfig
    {
        public string Name { get; set; } = string.Empty;
        public uint ID { get; set; }
        public CInput[] Inputs { get; set; } = new CInput[0];
        public CMicrophone[] Microphones { get; set; } = new CMicrophone[0];
        public COutput[] Outputs { get; set; } = new COutput[0];
        public CTelcoReceive[] TelcoReceives { get; set; } = new CTelcoReceive[0];
        public CTelcoTransmit[] TelcoTransmits { get; set; } = new CTelcoTransmit[0];
        public CSubmix[] Submixes { get; set; } = new CSubmix[0];
        public CFader[] Faders { get; set; } = new CFader[0];
        public CGatingGroupProps[] GatingGroupPropsObjs { get; set; } = new CGatingGroupProps[0];
        public CCrosspoint[] Crosspoints { get; set; } = new CCrosspoint[0];
        public CBasicMicrophone[] BasicMicrophones { get; set; } = new CBasicMicrophone[0];
        public CLocationID LocationID { get; set; } = new CLocationID();
        public CAECRef[] AECRefs { get; set; } = new CAECRef[0];
        public CEventAction[] EventActions { get; set; } = new CEventAction[0];
        public COutputGR[] OutputGRs { get; set; } = new COutputGR[0];
        public CConvergeMatrixEvent[] ConvergeMatrixEvents { get; set; } = new CConvergeMatrixEvent[0];
        public CDanteInput[] DanteInput { get; set; } = new CDanteInput[0];
        public CDanteOutput[] DanteOutput { get; set; } = new CDanteOutput[0];

        /// <summary>
        /// Reads the values in declaration order (base class first); a decimal is a float at the start
        /// of a 16-byte slot, as in the other version-2 objects. Values go through the setters, so
        /// decimals are clamped. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == ConfigPayloadType)
            {
                try
                {
                    uint index = 0;
                    ReadPayloadValues(payload.Payload, ref index, isCopy);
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

        /// <summary>
        /// The payload type this object reads; CAudioConfiguration and CPreset read their own.
        /// </summary>
        protected virtual ushort ConfigPayloadType => (ushort)Constants.EPayloadType.Config;

        /// <summary>
        /// Reads the configuration's values from bytes at index, in declaration order.
        /// </summary>
        protected virtual void ReadPayloadValues(byte[] bytes, ref uint index, bool isCopy)
        {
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
        }
    }
}
