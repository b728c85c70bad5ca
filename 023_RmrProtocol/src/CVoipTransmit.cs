/*
 * Represents a COutput that carries the VoipTransmit payload type and object kind, and adds no
 * data of its own, so copying, equality, validation and property access all pass through to
 * COutput. Serialization wraps the COutput payload as the only content of an outer VoipTransmit
 * payload, and deserialization checks that type and then unwraps it. Location handling appends
 * this object's node to its parent's node chain. Lookups compare a requested path against that
 * chain and either act on this object or pass the request to child lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RmrProtocol
{
    //-------------------------------------------------------------------------
    //-------------------------------------------------------------------------
	public class CVoipTransmit : COutput, IVoipTransmit
    {
        //---------------------------------------------------------------------
        public CVoipTransmit()
            : base()
        {
            // Defaults come entirely from COutput, because the override below only calls the base.
            SetDefaultValues();
        }
        //---------------------------------------------------------------------
        public CVoipTransmit(CVoipTransmit voiptransmit) : this()
        {
            // Chaining to this() sets the defaults before the source's values are copied over
            // them.
            SetValues(voiptransmit);
        }
        //---------------------------------------------------------------------
        ~CVoipTransmit()
        {
        }
        //---------------------------------------------------------------------
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
        }
        //---------------------------------------------------------------------
        public void SetValues(CVoipTransmit voiptransmit)
        {
            base.SetValues(voiptransmit);
        }
        //---------------------------------------------------------------------
        public override bool Equals(object other)
        {
            // Besides base equality, the other object must be a CVoipTransmit. Because GetHashCode
            // uses only base state, equal objects still get equal hashes.
            return ((other is CVoipTransmit) && base.Equals(other));
        }
        //---------------------------------------------------------------------
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        //---------------------------------------------------------------------
        //---------------------------------------------------------------------
        public override bool IsValid()
        {
            return base.IsValid();
        }
        //---------------------------------------------------------------------
        //---------------------------------------------------------------------
        public override bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool returnValue = true;
            // The outer payload is initialised before the try, so the out parameter is assigned
            // even when serialization throws and false is returned.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.VoipTransmit, 1);
            try
            {
                C1Packet.SPayload OutputObjectPayload;
				base.GetPayloadData(out OutputObjectPayload);

				uint myBytePtr = 0;
				// The buffer holds exactly the inner payload's PayloadLength bytes, and the
				// serialized COutput payload is written starting at offset 0.
				uint LocalObjectTotalLength = OutputObjectPayload.Header.PayloadLength;

				payload.Payload = new byte[LocalObjectTotalLength];

				C1Packet.PayloadToByteArray(OutputObjectPayload).CopyTo(payload.Payload, myBytePtr);
				myBytePtr += OutputObjectPayload.Header.PayloadLength;
 
                // The outer length is recomputed only after the buffer is filled, so it reflects
                // the wrapped content.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                returnValue = false;
            }
            return returnValue;
        }
        //---------------------------------------------------------------------
        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool returnValue = true;
            // A payload of any other type is rejected with false and leaves this object unchanged.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.VoipTransmit)
            {
                try
                {
                    uint myBytePtr = 0;
                    // One inner payload is read from offset 0, which mirrors the layout that
                    // GetPayloadData writes.
                    C1Packet.SPayload OutputObjectPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref myBytePtr);
					base.SetPayloadData(OutputObjectPayload, isCopy);
                }
                catch
                {
                    returnValue = false;
                }
            }
            else
                returnValue = false;
            return returnValue;
        }
        //---------------------------------------------------------------------


        //---------------------------------------------------------------------
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // When addNode is true, a new array is built from the given nodes plus this object's
            // node at the end. For example, a parent chain of 2 nodes becomes 3, with this node at
            // index 2 and Count set to 3. Count is a byte, so a chain longer than 255 wraps
            // around.
            if (addNode == true)
            {
                CIDNode thisIDNode = new CIDNode();
                thisIDNode.ObjectID = this.ID;
                thisIDNode.Type = (ushort)Constants.EObjects.VoipTransmit;
                CIDNode[] tempNodeList = new CIDNode[nodes.Length + 1];
                for (int index=0; index < nodes.Length; ++index)
                    tempNodeList[index] = nodes[index];
                tempNodeList[tempNodeList.Length-1] = thisIDNode;
                // Count and IDNode must be set before the ID is serialized here, so that TotalSize
                // matches the size of the finished chain.
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)tempNodeList.Length;
                LocationID.IDNode = tempNodeList;
                C1Packet.SPayload payload;
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
            // The base receives the completed chain with addNode false, so it uses the chain as
            // given and does not append another node.
            base.SetLocationNodes(LocationID.IDNode, false);
        }
        //---------------------------------------------------------------------
        public override object GetLocalObject(CLocationID locationid)
        {
            object returnValue = null;
            CLocationID myLocaltionID = this.LocationID;
            // Only a path at least as long as this object's chain can match, and every node of
            // this chain must equal the node at the same position in the path. For example, with
            // own chain [A,B], the path [A,B] returns this, [A,B,C] goes to child lookup, and
            // [A,X] or [A] returns null.
            if (myLocaltionID.Count <= locationid.Count)
            {
                bool equalID = true;
                for (ushort nodeindex = 0; nodeindex < myLocaltionID.Count; ++nodeindex)
                {
                    if (myLocaltionID.IDNode[nodeindex].Equals(locationid.IDNode[nodeindex]) == false)
                    {
                        equalID = false;
                        break;
                    }
                }
                if (equalID == true)
                {
                    // A longer path names something below this object, so the lookup continues
                    // among the children.
                    if (locationid.Count > myLocaltionID.Count)
                    {
                        returnValue = this.GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        returnValue = this;
                    }
                }
            }
            return returnValue;
        }
        //---------------------------------------------------------------------
        public override bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool returnValue = false;
            CLocationID myLocaltionID = this.LocationID;
            // Matching uses the same prefix rule as GetLocalObject, and any path that does not
            // match returns false.
            if (myLocaltionID.Count <= locationid.Count)
            {
                bool equalID = true;
                for (ushort nodeindex = 0; nodeindex < myLocaltionID.Count; ++nodeindex)
                {
                    if (myLocaltionID.IDNode[nodeindex].Equals(locationid.IDNode[nodeindex]) == false)
                    {
                        equalID = false;
                        break;
                    }
                }
                if (equalID == true)
                {
                    if (locationid.Count > myLocaltionID.Count)
                    {
                        returnValue = this.SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // On an exact match, only a CVoipTransmit is accepted, and its values are
                        // copied into this object. Any other object type leaves the method
                        // returning false.
                        if (obj is CVoipTransmit)
                        {
                            CVoipTransmit voiptransmit = obj as CVoipTransmit;
                            this.SetValues(voiptransmit);

                            returnValue = true;
                        }
                    }
                }
            }
            return returnValue;
        }
        //---------------------------------------------------------------------
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object returnValue = null;
            object localObj = GetLocalObject(locationid);
            if (localObj != null)
            {
                // GetLocalObject can return a child, so this type check yields null unless the
                // resolved object is a CVoipTransmit.
                if (localObj is CVoipTransmit)
                {
                    uint getpropertyid = propertyid;
                    switch (getpropertyid)
                    {
                        default:
                            {
                                // The switch has only the default case, so every property id goes
                                // to COutput together with the original location ID.
                                returnValue = base.GetValue(locationid, propertyid);
                                break;
                            }
                    }
                }
            }
            return returnValue;
        }
        //---------------------------------------------------------------------
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool returnValue = false;
            object localObj = GetLocalObject(locationid);
            if (localObj != null)
            {
                // As in GetValue, the object the path resolves to must be a CVoipTransmit,
                // otherwise false is returned without any write.
                if (localObj is CVoipTransmit)
                {
                    uint getpropertyid = propertyid;
                    switch (getpropertyid)
                    {
                        default :
                            {
                                // With no properties of its own, every property id is handed to
                                // COutput along with the original location ID.
                                returnValue = base.SetValue(locationid, propertyid, value);
                                break;
                            }
                    }
                }
            }
            return returnValue;
        }
        //---------------------------------------------------------------------
        protected object GetLocalObjectFromChild(CLocationID locationid)
        {
            object returnValue = null;
            // Finding a child is left to COutput's search using the full location ID.
            returnValue = base.GetLocalObjectFromChild(locationid);
            return returnValue;
        }
        //---------------------------------------------------------------------
        protected bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool returnValue = false;
            // Storing into a child is likewise left to COutput, and its result is returned as is.
            returnValue = base.SetLocalObjectToChild(locationid, obj);
            return returnValue;
        }
        //---------------------------------------------------------------------
    }
}
