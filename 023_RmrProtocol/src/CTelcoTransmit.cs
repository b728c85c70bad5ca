/*
 * Represents a telco-transmit output that adds no fields of its own: copying, equality, hashing,
 * validation and property access all go to COutput. Its own work has two parts. First, it wraps
 * the base payload inside an outer payload marked with the TelcoTransmit type, and unwraps it
 * again. Second, it places itself in a location tree by appending its own ID node to a path.
 * GetLocalObject and SetLocalObject match that path against a requested location ID, and GetValue
 * and SetValue route property access through that match.
 */
using System;
using static RmrProtocol.C1Packet;

namespace RmrProtocol
{
    public class CTelcoTransmit : COutput, ITelcoTransmit
    {
        #region "constructor"
        public CTelcoTransmit()
            : base()
        {
            SetDefaultValues();
        }
        /// <summary>
        /// Chains to the default constructor so defaults are set before the source's values are
        /// copied over them.
        /// </summary>
        public CTelcoTransmit(CTelcoTransmit telcotransmit)
            : this()
        {
            SetValues(telcotransmit);
        }
        ~CTelcoTransmit()
        {
        }
        #endregion

        #region "Default settings"
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
        }

        public void SetValues(CTelcoTransmit telcotransmit)
        {
            base.SetValues(telcotransmit);
        }

        /// <summary>
        /// A plain COutput with identical base values is not equal, because the type check comes
        /// first.
        /// </summary>
        public override bool Equals(object other)
        {
            return (other is CTelcoTransmit)
                    && base.Equals(other);
        }

        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            return base.IsValid();
        }
        #endregion

        #region "C1Packet change"
        public override bool	GetPayloadData(out SPayload payload)
		{
			bool ret = true;
			
			// The outer header is initialised before the try, so the out parameter is assigned
			// even when serialization fails and false is returned.
			InitPayload(out payload, (byte)Constants.EPayloadType.TelcoTransmit, 1);
			
			try
			{
				SPayload	localPayload;
				
				base.GetPayloadData(out localPayload);
				
				UInt32	offset = 0;
				UInt32	length;
				
				#region RmrTelcoTransmit data
				// The outer body is sized from the base payload's length, and the serialized base
				// payload is copied in at offset 0. Any exception here is caught and yields false.
				length = localPayload.Header.PayloadLength;
				payload.Payload = new byte[length];
                PayloadToByteArray(localPayload).CopyTo(payload.Payload, offset);
				offset += localPayload.Header.PayloadLength;
				#endregion
				
				// The outer length is recomputed only after the body has been filled in.
				CalculatePayloadLength( ref payload );
			}
			catch
			{
				ret = false;
			}
			
			return ret;
		}
		
		public override bool 	SetPayloadData(SPayload payload, bool isCopy = false)
		{
			bool ret = true;
			
			// A payload of any other type is rejected with false and leaves this object unchanged.
			if( payload.Header.PayloadType == (byte)Constants.EPayloadType.TelcoTransmit)
			{
				try
				{
					UInt32	offset = 0;
					
					// The nested base payload is parsed from the start of the outer body.
					SPayload	localPayload = ByteArrayToPayload(payload.Payload, ref offset);
					
					// The base method's return value is not checked, so ret reports only whether
					// an exception occurred.
					base.SetPayloadData(localPayload, isCopy);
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
        #endregion

        #region "Location"
        /// <summary>
        /// With addNode true, a copy of the given path is built with this object's node appended.
        /// For example, 2 incoming nodes become 3, with this node at index 2, and Count becomes 3.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = ID;
                node.Type = (byte)Constants.EObjects.TelcoTransmit;
                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newnodes[i] = nodes[i];
                }
                newnodes[newnodes.Length - 1] = node;
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)newnodes.Length;
                LocationID.IDNode = newnodes;
                SPayload payload;
                // The updated LocationID is serialized only to measure its length for TotalSize.
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }

            // Passes false so the base class stores the finished path without appending another
            // node.
            base.SetLocationNodes(LocationID.IDNode, false);
        }

        public override Object GetLocalObject(CLocationID locationid)
        {
            Object ret = null;
            CLocationID id = LocationID;
            // The request must start with this object's full path. For example, if this path has 2
            // nodes, a request of 3 nodes that matches on the first 2 goes to a child. A request
            // of exactly those 2 nodes returns this object, and a 1-node request returns null.
            if (id.Count <= locationid.Count)
            {
                bool isEqual = true;
                for (UInt16 i = 0; i < id.Count; i++)
                {
                    if (!id.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isEqual = false;
                        break;
                    }
                }
                if (isEqual)
                {
                    if (locationid.Count > id.Count)
                    {
                        ret = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        ret = this;
                    }
                }
            }
            return ret;
        }

        public override bool SetLocalObject(CLocationID locationid, Object obj)
        {
            bool ret = false;
            CLocationID id = LocationID;
            if (id.Count <= locationid.Count)
            {
                bool isEqual = true;
                for (UInt16 i = 0; i < id.Count; i++)
                {
                    if (!id.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isEqual = false;
                        break;
                    }
                }
                if (isEqual)
                {
                    if (locationid.Count > id.Count)
                    {
                        ret = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // Only a whole CTelcoTransmit can replace this object's values; any other
                        // object leaves ret false.
                        if (obj is CTelcoTransmit)
                        {
                            SetValues((CTelcoTransmit)obj);
                            ret = true;
                        }
                    }
                }
            }
            return ret;
        }
        
        public override Object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            Object ret = null;
            Object localObject = GetLocalObject(locationid);
            if (localObject != null)
            {
                if (localObject is CTelcoTransmit)
                {
                    // No property IDs are handled here, so every ID falls through to the base
                    // class. This happens only when the location resolves to a CTelcoTransmit.
                    switch (propertyid) {
                    default:
                        ret = base.GetValue(locationid, propertyid);
                        break;
                    }
                }
            }
            return ret;
        }

        public override bool SetValue(CLocationID locationid, UInt32 propertyid, Object value)
        {
            bool ret = false;
            Object localObject = GetLocalObject(locationid);
            if (localObject != null)
            {
                if (localObject is CTelcoTransmit)
                {
                    switch (propertyid) {
                    default:
                        ret = base.SetValue(locationid, propertyid, value);
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Forwards child lookup unchanged to the base implementation.
        /// </summary>
        protected Object GetLocalObjectFromChild(CLocationID locationid)
        {
            Object ret = null;
            ret = base.GetLocalObjectFromChild(locationid);
            return ret;
        }

        protected bool SetLocalObjectToChild(CLocationID locationid, Object obj)
        {
            bool ret = false;
            ret = base.SetLocalObjectToChild(locationid, obj);
            return ret;
        }
        #endregion
    }
}
