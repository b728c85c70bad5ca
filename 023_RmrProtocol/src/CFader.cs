/*
 * CFader is a channel type whose payloads are tagged as Fader. Its payload wraps the base channel
 * payload as a nested payload, and reading a Fader payload unwraps that nested payload and hands
 * it back to the base class. Location handling appends a node carrying this object's ID to a
 * parent path. Path lookups compare the start of a requested location ID against that path. A full
 * match resolves to this object, a longer path goes to the base child lookup, and value access
 * runs only after the lookup yields a CFader.
 */
using System;
using System.Collections.Generic;

namespace RmrProtocol
{
    public class CFader : CChannel, IFader
    {
        #region Constructor
        public CFader()
        {
            SetDefaultValues();
        }
        /// <summary>
        /// Chaining to the parameterless constructor applies the defaults first, so fields that
        /// SetValues does not copy still start from their default values.
        /// </summary>
        public CFader(CFader fader)
            : this()
        {
            SetValues(fader);
        }
        #endregion

        #region Destructor
        ~CFader()
        {
        }
        #endregion

        #region Public Functions
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
        }

        public void SetValues(CFader fader)
        {
            base.SetValues(fader);
        }

        #region Overrides
        public override bool Equals(object other)
        {
            // Any object that is not a CFader is rejected here, before the base comparison runs.
            if (other is CFader == false)
                return false;

            return base.Equals(other);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override bool IsValid()
        {
            return base.IsValid();
        }
        /// <summary>
        /// The base payload is built first and its header's PayloadLength sizes the buffer. Its
        /// serialized bytes are then copied in at offset 0. Any exception during these steps is
        /// caught and reported as a false return, with payload already initialised as the Fader
        /// type.
        /// </summary>
        public override bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool flag = true;

            C1Packet.InitPayload(out payload, (byte)Constants.EPayloadType.Fader);
            try
            {
                C1Packet.SPayload pl;

                base.GetPayloadData(out pl);

                uint plOffset = 0;
                uint size = pl.Header.PayloadLength;
                payload.Payload = new byte[size];

                C1Packet.PayloadToByteArray(pl).CopyTo(payload.Payload, plOffset);
                plOffset += pl.Header.PayloadLength;

                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// Only Fader-typed payloads are accepted. The inner base payload is parsed from offset 0
        /// of the byte array and passed to the base class with isCopy unchanged. A wrong type or
        /// any parse exception returns false.
        /// </summary>
        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool flag = true;

            if (payload.Header.PayloadType == (byte)Constants.EPayloadType.Fader)
            {
                try
                {
                    uint plOffset = 0;

                    C1Packet.SPayload pl = C1Packet.ByteArrayToPayload(payload.Payload, ref plOffset);

                    base.SetPayloadData(pl, isCopy);
                }
                catch
                {
                    flag = false;
                }
            }
            else
            {
                flag = false;
            }

            return flag;
        }
        /// <summary>
        /// With addNode true, the path becomes the given nodes plus one Channel-typed node holding
        /// this object's ID. For example, two parent nodes give three nodes and a Count of 3. The
        /// LocationID is then serialized to obtain TotalSize. The base call always passes addNode
        /// false so it does not append again, and with addNode false the nodes argument is not
        /// used.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode == true)
            {
                CIDNode oidNode = new CIDNode();
                oidNode.ObjectID = base.ID;
                oidNode.Type = (byte)Constants.EObjects.Channel;

                CIDNode[] locIDList = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; ++i)
                {
                    locIDList[i] = nodes[i];
                }
                locIDList[(locIDList.Length - 1)] = oidNode;

                //Now update the locationid
                this.LocationID.VersionNumber = 1;
                // Count is stored as a byte, so the path length must stay within a byte's range.
                this.LocationID.Count = (byte)locIDList.Length;
                this.LocationID.IDNode = locIDList;

                C1Packet.SPayload payload;

                this.LocationID.GetPayloadData(out payload);

                this.LocationID.TotalSize = payload.Header.PayloadLength;
            }

            base.SetLocationNodes(this.LocationID.IDNode, false);
        }

        public override Object GetLocalObject(CLocationID locationid)
        {
            object obj = null;
            CLocationID lid = this.LocationID;

            // The request must be at least as long as this object's path and must start with all
            // of its nodes. With an own Count of 3, a matching request of Count 4 goes to a child,
            // Count 3 returns this object, and Count 2 returns null.
            if (lid.Count <= locationid.Count)
            {
                bool found = true;
                for (ushort i = 0; i < lid.Count; i++)
                {
                    if (!lid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        found = false;
                        break;
                    }
                }

                if (found == true)
                {
                    //The root match..

                    if (locationid.Count > lid.Count)
                    {
                        //More subitems
                        obj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        //Requesting itself.. 
                        obj = this;
                    }
                }
            }

            return obj;
        }
        public override bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool flag = false;
            CLocationID lid = this.LocationID;

            // This uses the same prefix match as GetLocalObject.
            if (lid.Count <= locationid.Count)
            {
                bool found = true;
                for (ushort i = 0; i < lid.Count; i++)
                {
                    if (!lid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        found = false;
                        break;
                    }
                }

                if (found == true)
                {
                    //The root match..

                    if (locationid.Count > lid.Count)
                    {
                        //More subitems
                        flag = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // On an exact match, values are copied only from another CFader, and any
                        // other object leaves flag false.
                        if (obj is CFader)
                        {
                            this.SetValues((CFader)obj);
                            flag = true;
                        }
                    }
                }
            }

            return flag;
        }

        public override Object GetValue(CLocationID locationid, uint propertyid)
        {
            object obj = null;

            //First find the object associated with locationid
            object tmp = GetLocalObject(locationid);
            // If the location does not resolve, or resolves to something other than a CFader, null
            // is returned. Otherwise the original location ID is forwarded to the base.
            if (tmp != null)
            {
                if (tmp is CFader)
                {
                    obj = base.GetValue(locationid, propertyid);
                }
            }

            return obj;
        }

        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool flag = false;

            //First find the object associated with locationid
            object tmp = GetLocalObject(locationid);
            // The base SetValue runs only when the location resolves to a CFader. Any other
            // outcome returns false.
            if (tmp != null)
            {
                if (tmp is CFader)
                {
                    flag = base.SetValue(locationid, propertyid, value);
                    flag = true;
                }
            }

            return flag;
        }
        #endregion

        #endregion

        #region Protected Functions
        /// <summary>
        /// This forwards to the base child lookup and is reached from GetLocalObject when the
        /// request is longer than this object's path.
        /// </summary>
        protected Object GetLocalObjectFromChild(CLocationID locationid)
        {
            Object obj = null;

            obj = base.GetLocalObjectFromChild(locationid);

            return obj;
        }
        /// <summary>
        /// This forwards to the base child store and is reached from SetLocalObject for paths
        /// longer than this object's own.
        /// </summary>
        protected bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool flag = false;

            flag = base.SetLocalObjectToChild(locationid, obj);

            return flag;
        }
        #endregion
    }
}
