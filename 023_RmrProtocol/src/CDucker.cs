/*
 * Models a ducker as a channel object that adds its own layer to the channel's payload and
 * location path. GetPayloadData wraps the payload built by the base channel inside a payload typed
 * as Ducker, and SetPayloadData unwraps it again. SetLocationNodes appends this object's ID node
 * to the path handed down by its parent and then forwards the longer path to the base.
 * GetLocalObject and SetLocalObject match a requested location against that path as a prefix, and
 * GetValue and SetValue use that match as a gate before delegating to the base.
 */
using System;
using System.Linq.Expressions;

namespace RmrProtocol
{
    public class CDucker : CChannel, IDucker
    {
        #region Constructor(s)/Destructor

        public CDucker()
            : base()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Chains to the default constructor so defaults are set first, then copies the given
        /// ducker's values over them.
        /// </summary>
        public CDucker(CDucker ducker)
            : this()
        {
            SetValues(ducker);
        }

        ~CDucker()
        { }

        #endregion

        #region Setter(s)&Getter(s)

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
        }

        public void SetValues(CDucker ducker)
        {
            base.SetValues(ducker);
        }

        /// <summary>
        /// Requires the other object to be a CDucker, so a plain channel with matching values is
        /// never equal to a ducker; the field comparison itself is left to the base.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other is CDucker)
            {
                return base.Equals(other);
            }

            return false;
        }

        /// <summary>
        /// Delegates to the base because Equals compares no fields beyond the base ones, which
        /// keeps equal objects hashing alike.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region Validate

        public override bool IsValid()
        {
            return base.IsValid();
        }

        #endregion

        #region CObjectBase's Abstract Methods' Implementation

        /// <summary>
        /// The base payload is serialised into the outer Ducker payload's byte array, and the outer
        /// length is recalculated afterwards. The base call's own bool result is ignored, and any
        /// exception makes this return false.
        /// </summary>
        public override bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool bResult = true;

            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Ducker, 1);

            try
            {
                C1Packet.SPayload childPayload;
                base.GetPayloadData(out childPayload);

                // The buffer is sized from the child header's PayloadLength; if the serialised
                // bytes are longer, CopyTo throws and the catch returns false.
                payload.Payload = new byte[childPayload.Header.PayloadLength];
                C1Packet.PayloadToByteArray(childPayload).CopyTo(payload.Payload, 0);

                // Calculate its payload length.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Returns false for any payload whose type is not Ducker, or if parsing throws; otherwise
        /// the result is whatever the base returns for the nested payload.
        /// </summary>
        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool bResult = true;

            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Ducker)
            {
                try
                {
                    uint offset = 0;
                    // Reads only the first nested payload, starting at offset 0; the ref offset is
                    // advanced by the parse but not used afterwards.
                    C1Packet.SPayload childPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);

                    bResult = base.SetPayloadData(childPayload, isCopy);
                }
                catch
                {
                    bResult = false;
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// With addNode true, builds a new path from the parent's nodes plus this object's node
        /// (its ID, type Ducker) at the end. For example, three parent nodes give a four-node path
        /// with this node at index 3. The base always receives that path with addNode false.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode == true)
            {
                #region Add this object's ID node to locationnodes.

                // This method is called when this object is attached to
                // its parent object. So, we should add this object's
                // ID node(objectid and objecttype) to its locaiton nodes in advance.

                CIDNode zoneIDNode = new CIDNode();
                zoneIDNode.ObjectID = this.ID;
                zoneIDNode.Type = (ushort)Constants.EObjects.Ducker;

                CIDNode[] nextLocationNodes = new CIDNode[nodes.Length+1];
                for(int ii=0;ii<nodes.Length;ii++)
                {
                    nextLocationNodes[ii] = nodes[ii];
                }
                nextLocationNodes[nextLocationNodes.Length-1] = zoneIDNode;//next zone's id nodes should be added after these node.

                this.LocationID.VersionNumber = 1;
                // Count is stored as a byte, so a path longer than 255 nodes would wrap.
                this.LocationID.Count = (byte)nextLocationNodes.Length;
                this.LocationID.IDNode = nextLocationNodes;

                // calculate prev location ID's payloadlength
                C1Packet.SPayload temppayload;
                // TotalSize comes from serialising the location ID, so it must run after IDNode
                // and Count are set.
                this.LocationID.GetPayloadData(out temppayload);
                this.LocationID.TotalSize = temppayload.Header.PayloadLength;
                #endregion
            }

            // Update new locationID and send to next node.(children)
            base.SetLocationNodes(this.LocationID.IDNode, false);
        }


        /// <summary>
        /// Prefix match on the location path. With a four-node own path, a five-node request whose
        /// first four nodes match goes to the child lookup. An equal-length full match returns this
        /// object. A shorter request or any mismatch returns null.
        /// </summary>
        public override object GetLocalObject(CLocationID locationid)
        {
            object oResult = null;

            CLocationID myLocationID = this.LocationID;

            // My LocationNode count should not be > locationid's. (C2 audio < C2 audio.EthernetChannel.Duck[0])
            if (myLocationID.Count <= locationid.Count)
            {
                // Make sure each node is same.
                // (Zone[0].AudioMixer.EthernetChannel.Ducker[1] != Zone[0].AudioMixer.EthernetChannel.Ducker[0])
                bool isSame = true;
                // Compares only this object's Count nodes, so the requested IDNode array must hold
                // at least that many entries.
                for (UInt16 ii = 0; ii < myLocationID.Count; ii++)
                {
                    if (myLocationID.IDNode[ii].Equals(locationid.IDNode[ii]) == false)
                    {
                        // Not same at certain spot.
                        isSame = false;
                        break;
                    }
                }

                if (isSame == true)
                {
                    if (locationid.Count > myLocationID.Count)
                    {
                        // Check children.
                        oResult = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        // This object is required one.
                        oResult = this;
                    }
                }
            }

            return oResult;
        }

        /// <summary>
        /// Uses the same prefix match as GetLocalObject. On an exact match, values are copied only
        /// when obj is a CDucker; any other type leaves isSet false.
        /// </summary>
        public override bool SetLocalObject(CLocationID locationid, System.Object obj)
        {
            bool isSet = false;

            CLocationID myLocationID = this.LocationID;

            // My LocationNode count should not be > locationid's. (C2 audio < C2 audio.EthernetChannel.Duck[0])
            if (myLocationID.Count <= locationid.Count)
            {
                // Make sure each node is same.
                // (Zone[0].AudioMixer.EthernetChannel.Ducker[1] != Zone[0].AudioMixer.EthernetChannel.Ducker[0])
                bool isSame = true;
                for (UInt16 ii = 0; ii < myLocationID.Count; ii++)
                {
                    if (!myLocationID.IDNode[ii].Equals(locationid.IDNode[ii]))
                    {
                        // Not same at certain spot.
                        isSame = false;
                        break;
                    }
                }

                if (isSame == true)
                {
                    if (locationid.Count > myLocationID.Count)
                    {
                        // Check children & set it.
                        isSet = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // This object is required one.
                        if (obj is CDucker)
                        {
                            CDucker ducker = (CDucker)obj;
                            this.SetValues(ducker);
                            isSet = true;
                        }
                    }
                }
            }

            return isSet;
        }

        /// <summary>
        /// The lookup only acts as a gate: null comes back unless the location resolves to a
        /// CDucker. There are no ducker-specific property IDs, so every ID falls to the base.
        /// </summary>
        public override object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object oResult = null;
            
            object localobj = GetLocalObject(locationid);
            if (localobj != null
                && localobj is CDucker)
            {
                switch (propertyid)
                {
                    default:
                        oResult = base.GetValue(locationid, propertyid);
                        break;
                }
            }

            return oResult;
        }

        /// <summary>
        /// Returns false unless the location resolves to a CDucker; every property ID is handled by
        /// the base.
        /// </summary>
        public override bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool isset = false;

            object localobj = GetLocalObject(locationid);
            if (localobj != null
                && localobj is CDucker)
            {
                switch (propertyid)
                {
                    default:
                        isset = base.SetValue(locationid, propertyid, value);
                        // The result reported to the caller is whatever the base call returned.
                        break;
                }
            }

            return isset;
        }

        /// <summary>
        /// Declared without override, so it hides the base member rather than replacing it. The
        /// call from GetLocalObject binds here and simply forwards to the base version.
        /// </summary>
        protected object GetLocalObjectFromChild(CLocationID locationid)
        {
            object oResult = null;

            // ducker doesn't have any child, so we should call base class' original method.
            // so at here, just call that method.
            oResult = base.GetLocalObjectFromChild(locationid);

            return oResult;
        }

        /// <summary>
        /// Also hides the base member instead of overriding it, and forwards to it unchanged for
        /// the child branch of SetLocalObject.
        /// </summary>
        protected bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool isSet = false;

            isSet = base.SetLocalObjectToChild(locationid, obj);

            return isSet;
        }
        #endregion
    }
}
