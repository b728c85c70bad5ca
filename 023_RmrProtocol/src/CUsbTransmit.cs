using System;

namespace RmrProtocol
{
    /// <summary>
    /// The USB transmit channel of a Timpanogos 8x8 Plus: an output with its own payload and node
    /// type and no fields of its own.
    /// </summary>
    public class CUsbTransmit : COutput, IUsbTransmit
    {
        public CUsbTransmit()
        {
            SetDefaultValues();
        }

        public CUsbTransmit(CUsbTransmit usbtransmit) : this()
        {
            SetValues(usbtransmit);
        }

        public void SetValues(CUsbTransmit usbtransmit)
        {
            base.SetValues(usbtransmit);
        }

        public override bool Equals(object other)
        {
            return (other is CUsbTransmit) && base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The body is the whole output payload, header included.
        /// </summary>
        public override bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.UsbTransmit, 1);
            try
            {
                C1Packet.SPayload basepayload;
                base.GetPayloadData(out basepayload);
                payload.Payload = C1Packet.PayloadToByteArray(basepayload);
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = false;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.UsbTransmit)
            {
                try
                {
                    uint index = 0;
                    result = base.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
                }
                catch
                {
                    result = false;
                }
            }
            return result;
        }

        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            base.SetLocationNodes(nodes, addNode);
            if (addNode)
            {
                // The output base named the new node an output; this object's node is a USB
                // transmit.
                LocationID.IDNode[LocationID.Count - 1].Type = (ushort)Constants.EObjects.UsbTransmit;
            }
        }

        public override bool SetLocalObject(CLocationID locationid, object obj)
        {
            if (locationid.Count == LocationID.Count && GetLocalObject(locationid) == this && !(obj is CUsbTransmit))
                return false;
            return base.SetLocalObject(locationid, obj);
        }
    }
}
