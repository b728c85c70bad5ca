/*
 * Models an input channel that adds one automatic gain control (AGC) child to the channel base. It
 * packs both into a single Input payload and routes reads and writes, addressed by location path,
 * either to itself or to that child. GetPayloadData writes the channel part and then the AGC part,
 * and SetPayloadData reads them back in the same order with one shared offset, so the two methods
 * must stay in step. SetLocationNodes builds the path that GetLocalObject later matches as a
 * prefix, so it must run before any addressed access.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RmrProtocol
{
    public class CInput : CChannel, IInput
    {
        // Created here, not only in the constructor: the channel base constructor already calls
        // the overridden SetDefaultValues, which resets the AGC.
        private CAutomaticGainControl _AGC = new CAutomaticGainControl();
        public CInput()
        {
            _AGC = new CAutomaticGainControl();
            // Runs again on the fresh AGC so that it starts from defaults with ID 1.
            SetDefaultValues();
        }

        public CInput(CInput input) : this()
        {
            // this() applies the defaults first, and then every value is overwritten from the
            // source input.
            SetValues(input);
        }

        ~CInput()
        {

        }

        public CAutomaticGainControl AGC
        {
            get { return _AGC; }
            set { _AGC = value; }
        }


        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            AGC.SetDefaultValues();
            // After its defaults are applied, every input's AGC has ID 1.
            AGC.ID = 1;
        }

        public void SetValues(CInput input)
        {
            base.SetValues(input);
            // Copies the other input's AGC, with its location path, into this input's own AGC
            // object.
            C1Packet.SPayload agc;
            input.AGC.GetPayloadData(out agc);
            _AGC.SetPayloadData(agc, false);
        }

        public override bool Equals(object other)
        {
            if (!(other is CInput))
                return false;

            // Two inputs are equal only when both their channel state and their AGC match.
            return base.Equals(other) && _AGC.Equals(((CInput)other)._AGC);
        }
        public override int GetHashCode()
        {
            // The hash uses only the channel state, so inputs that differ only in their AGC hash
            // the same.
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            return base.IsValid();
        }
        public override bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool ret = true;
            C1Packet.InitPayload(out payload, (byte)Constants.EPayloadType.Input, 1);

            try
            {
                C1Packet.SPayload channel;
                base.GetPayloadData(out channel);
                C1Packet.SPayload agc;
                _AGC.GetPayloadData(out agc);

                uint offset = 0;
                // The buffer is sized to the sum of both payload lengths, and the AGC bytes start
                // at the end of the channel part. For example, a 40-byte channel and a 12-byte AGC
                // give a 52-byte buffer with the AGC at offset 40.
                uint length = (channel.Header.PayloadLength + agc.Header.PayloadLength);
                payload.Payload = new byte[(int)length];
                C1Packet.PayloadToByteArray(channel).CopyTo(payload.Payload, offset);
                offset += channel.Header.PayloadLength;

                C1Packet.PayloadToByteArray(agc).CopyTo(payload.Payload, offset);
                offset += agc.Header.PayloadLength;

                // The header length is taken from the buffer after it has been filled.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception during packing makes the method return false and can leave the
                // payload partly filled.
                ret = false;
            }
            
            return ret;
        }
        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool ret = true;
            
            // Payloads of any other type are rejected with false and change nothing.
            if (payload.Header.PayloadType == (byte)Constants.EPayloadType.Input)
            {
                try
                {
                    uint offset = 0;
                    // ByteArrayToPayload moves the offset forward, so the AGC read starts right
                    // after the channel part. If the AGC part fails, the channel values have
                    // already been applied even though the method returns false.
                    C1Packet.SPayload channel = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    base.SetPayloadData(channel, isCopy);

                    C1Packet.SPayload agc = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    AGC.SetPayloadData(agc, isCopy);
                }
                catch
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            
            return ret;
        }

        /// <summary>
        /// With addNode, the parent path is copied and a node for this input (its ID and the Input
        /// type) is added at the end. For example, a parent path of 2 nodes becomes 3 nodes with
        /// Count 3.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode cIDNode = new CIDNode();
                cIDNode.ObjectID = ID;
                cIDNode.Type = (ushort)Constants.EObjects.Input;
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }
                newNodes[newNodes.Length-1] = cIDNode;

                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)newNodes.Length;
                LocationID.IDNode = newNodes;

                C1Packet.SPayload payload;
                LocationID.GetPayloadData(out payload);
                // TotalSize is set from the serialized length of the path that was just built.
                LocationID.TotalSize = payload.Header.PayloadLength;
            }

            // The base gets false so that it does not add a second node. The AGC uses the default
            // true, so its path is one node longer than this input's.
            base.SetLocationNodes(LocationID.IDNode, false);
            _AGC.SetLocationNodes(LocationID.IDNode);
        }

        public override object GetLocalObject(CLocationID locationid)
        {
            //LocationID -> 자신, AGC -> 자신의 위치 정보 + 1
            object ret = null;
            CLocationID ownLocation = this.LocationID;

            // A path shorter than this input's own path cannot point to this input or to anything
            // below it.
            if (ownLocation.Count > locationid.Count)
                return ret;

            bool equal = true;
            // Only the first nodes, up to this input's own count, are compared, which makes this a
            // prefix test.
            for (ushort i = 0; i < ownLocation.Count; i++)
            {
                if(!ownLocation.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    equal = false;
                    break;
                }
            }
            if(equal)
            {
                // A longer path that matches is passed down to the children, and a path of the
                // same length means this input itself.
                if (locationid.Count > ownLocation.Count)
                {
                    ret = GetLocalObjectFromChild(locationid);
                }
                else
                {
                    ret = this;
                }
            }
            
            return ret;
        }

        public override bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool ret = false;
            CLocationID ownLocation = this.LocationID;

            if (ownLocation.Count > locationid.Count)
                return ret;

            bool equal = true;
            for (ushort i = 0; i < ownLocation.Count; i++)
            {
                if (!ownLocation.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    equal = false;
                    break;
                }
            }

            if (equal)
            {
                if (locationid.Count > ownLocation.Count)
                {
                    ret = SetLocalObjectToChild(locationid, obj);
                }
                else
                {
                    // Only a CInput is applied when the path points to this input itself. Any
                    // other object leaves the return value false.
                    if (obj is CInput)
                    {
                        this.SetValues((CInput)obj);
                        ret = true;
                    }
                    } 
            }

            return ret;
        }

        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object ret = null;

            object child = GetLocalObject(locationid);

            if (child != null)
            {
                // The property is read from whichever object the path resolves to. A path that
                // resolves to nothing gives null.
                if (child is CInput)
                    ret = base.GetValue(locationid, propertyid);
                else if (child is CAutomaticGainControl)
                    ret = ((CAutomaticGainControl)child).GetValue(locationid, propertyid);
            }

            return ret;
        }

        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool ret = false;

            object child = GetLocalObject(locationid);

            if (child != null)
            {
                // An input, or any resolved object other than the AGC, is handled by the base
                // channel.
                if (child is CInput)
                {
                    ret = base.SetValue(locationid, propertyid, value);
                }
                else if (child is CAutomaticGainControl)
                    ret = ((CAutomaticGainControl)child).SetValue(locationid, propertyid, value);
                else
                    ret = base.SetValue(locationid, propertyid, value);
            }

            return ret;
        }
        public bool AGCEquals(CAutomaticGainControl other)
        {
            bool ret = true;

            ret = _AGC.Equals(other);

            return ret;
        }

        protected object GetLocalObjectFromChild(CLocationID locationid)
        {
            object ret = null;
            // Children known to the base channel are searched first, and the AGC only when none of
            // them matches.
            ret = base.GetLocalObjectFromChild(locationid);
            if (ret == null)
                ret = _AGC.GetLocalObject(locationid);
            return ret;
        }

        protected bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool ret = false;
            // The AGC is tried only when none of the base channel's children accepts the object.
            ret = base.SetLocalObjectToChild(locationid, obj);
            if (ret == false)
                ret = _AGC.SetLocalObject(locationid, obj);
            return ret;
        }
    }
}
