/*
 * Models a link made of a numeric ID and a location path, converts it to and from the binary
 * payload format built with C1Packet, and resolves location paths to itself. Writing the ID
 * through its property clamps it to at most 4294967000 and raises PropertyChanged. SetPayloadData
 * can hold those events back and raise one "GLink" event at the end instead. GetPayloadData writes
 * the 4-byte ID followed by the nested LocationID payload, and SetPayloadData reads the same
 * layout back. GetLocalObject, SetLocalObject, GetValue and SetValue share one prefix match of
 * this object's LocationID against a requested path, and pass longer paths to child hooks that
 * return null or false here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RmrProtocol;


namespace IxteLix
{
    public class CGLink : IGLink, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Backing store for the ID property; Equals and GetHashCode read its field directly
        /// instead of going through the property.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private struct SGLink
        {
            public uint ID;
        };

        private SGLink _GLink = new SGLink();
        /// <summary>
        /// Location path owned by this link; the LocationID setter stores whatever reference it is
        /// given, while SetValues and the conversion constructors build a new CLocationID from
        /// their source.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();

        /// <summary>
        /// Gate checked by OnPropertyChanged; SetPayloadData clears it while decoding with
        /// notifications off and sets it back on both the success and the exception path.
        /// </summary>
        private bool _SendNotification = true;

        public CGLink()
            : base()
        {
            // Runs the ID setter, which raises PropertyChanged, but no handler can be attached yet
            // inside the constructor.
            SetDefaultValues();
        }

        public CGLink(CGLink glink)
            : this()
        {
            // Copies through SetValues, so the new object gets its own CLocationID rather than
            // sharing the source's.
            SetValues(glink);
        }

        public CGLink(RmrProtocol_V2.CGLink obj)
            : this()
        {
            // Goes through the ID setter, so an incoming ID above 4294967000 is clamped to it.
            ID = obj.ID; 
            LocationID = new CLocationID(obj.LocationID);
        }

        public CGLink(RmrProtocol.CGLink obj)
            : this()
        {
            ID = obj.ID;
            LocationID = new CLocationID(obj.LocationID);
        }

        ~CGLink()
        {

        }

        // ID is a value that will uniquely identify an object.
        public uint ID
        {
            get { return _GLink.ID; }
            set
            {
                uint id_val = value;
                // Values above 4294967000 are clamped, e.g. 4294967295 becomes 4294967000; after
                // the clamp IsValidID accepts every value, so the setter always stores and raises
                // PropertyChanged, even when the value is unchanged.
                id_val = (id_val > 4294967000) ? 4294967000 : id_val;
                id_val = (id_val < 0) ? 0 : id_val;
                if (IsValidID(id_val)) { _GLink.ID = id_val; OnPropertyChanged("ID"); }
            }
        }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }

        // Local Object ID Setup ------------------------------
        // ID is a value that will uniquely identify an object.
        public static uint ID_Max { get { return 4294967000; } }
        public static uint ID_Min { get { return 0; } }
        public static uint ID_Default { get { return 0; } }
        public static uint ID_Increment { get { return 1; } }
        public static byte ID_Precision { get { return 1; } }
        public static bool ID_ReadOnly { get { return false; } }
        public static uint ID_ArrayCount { get { return 0; } }
        public static string ID_Description { get { return "ID is a value that will uniquely identify an object."; } }
        /// <summary>
        /// Number that GetValue and SetValue compare against to select the ID property; any other
        /// number selects nothing in this class.
        /// </summary>
        public static uint ID_PropertyID { get { return 154; } }
        // End of Local Object ID Setup ------------------------------

        // Set values to default.
        public virtual void SetDefaultValues()
        {
            // Resets ID through the setter, then resets the existing LocationID in place rather
            // than replacing it.
            ID = 0;
            LocationID.SetDefaultValues();
        }

        // This function sets all properties to the provided object.
        public void SetValues(CGLink glink)
        {
            // The ID goes through the setter, with clamp and notification; LocationID is replaced
            // by a fresh copy, so it is not shared with glink and raises no event.
            ID = glink.ID;
            LocationID = new CLocationID(glink.LocationID);
        }

        // This function checks if the properties are equal.
        public override bool Equals(Object other)
        {
            // Equal only when the IDs match and LocationID.Equals holds; GetHashCode uses just the
            // ID, so objects that compare equal also hash alike.
            return (other is CGLink
                    && _GLink.ID == ((CGLink)other)._GLink.ID
                    && _LocationID.Equals(((CGLink)other)._LocationID));
        }

        public override int GetHashCode()
        {
            return _GLink.ID.GetHashCode();
        }

        // This function is used to determine if the properties are validly set.
        public virtual bool IsValid()
        {
            return (IsValidID(_GLink.ID));
        }

        // This function returns the payload of properties
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool returnstatus = true;
            // Starts the payload as type GLink; its bytes and length are filled in below.
            C1Packet.InitPayload(out payload, (byte)Constants.EPayloadType.GLink, 3);
            try
            {
                // process nested object data
                C1Packet.SPayload LocationIDPacket;
                // The nested location payload is built first because its length decides the size
                // of this buffer.
                _LocationID.GetPayloadData(out LocationIDPacket);

                uint index = 0;
                // 4 bytes for the ID plus the nested length; with a nested length of 10 the buffer
                // is 14 bytes.
                uint payloadsize = (4 + LocationIDPacket.Header.PayloadLength);

                payload.Payload = new byte[payloadsize];
                // BitConverter writes the ID in the machine's byte order, and SetPayloadData reads
                // it back with BitConverter.ToUInt32 the same way.
                BitConverter.GetBytes(_GLink.ID).CopyTo(payload.Payload, index); index += 4;
                // If the nested bytes are longer than the space left after the ID, CopyTo throws
                // and the catch turns that into a false return.
                C1Packet.PayloadToByteArray(LocationIDPacket).CopyTo(payload.Payload, index); index += LocationIDPacket.Header.PayloadLength;

                // Sets the header length once all bytes are in place.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                returnstatus = false;
            }
            return returnstatus;
        }

        // This function breaks apart the provided packet and sets the class 
        // properties to the packet provided.
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool returnstatus = true;
            // A payload of any other type is rejected without touching this object.
            if (payload.Header.PayloadType == (UInt16)Constants.EPayloadType.GLink)
            {
                try
                {
                    // With notifications off, the per-property events from the ID setter are held
                    // back until decoding ends.
                    if (!sendNotifications) _SendNotification = false;

                    uint index = 0;

                    // With isCopy the fields are not assigned, but the index still moves past them
                    // so the nested location payload is found at offset 4.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)index); 
                    }
                    index += 4;

                    // Reads the nested payload starting at offset 4 and advances index past it;
                    // this runs even with isCopy set, so malformed nested data still makes the
                    // call return false.
                    C1Packet.SPayload locationpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    if (!isCopy)
                    {
                        // The same flags go down so the location object also withholds its own
                        // notifications.
                        LocationID.SetPayloadData(locationpayload, isCopy, sendNotifications);
                    }

                    // The gate is reopened before raising one combined "GLink" event, which would
                    // otherwise be blocked by it.
                    if (!sendNotifications) { _SendNotification = true; OnPropertyChanged("GLink"); }
                }
                catch
                {
                    // Reopens the gate on failure without raising any event; fields decoded before
                    // the exception keep their new values.
                    if (!sendNotifications) _SendNotification = true;
                    returnstatus = false;
                }
            }
            else { returnstatus = false; }
            return returnstatus;
        }

        // This function sets the location nodes of this object...
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // With addNode false the method changes nothing.
            if (addNode)
            {
                CIDNode newnode = new CIDNode();
                newnode.ObjectID = ID;
                newnode.Type = (ushort)Constants.EObjects.GLink;
                
                // Copy the new array lengthened to fit the new node...
                CIDNode[] reslocation = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    reslocation[i] = nodes[i];
                }
                reslocation[reslocation.Length - 1] = newnode;

                C1Packet.SPayload _Payload;
                LocationID.VersionNumber = 1;
                // Count is cast to byte, so it can hold path lengths only up to 255.
                LocationID.Count = (byte)reslocation.Length;
                LocationID.IDNode = reslocation;
                // The location is serialized after Count and IDNode are set so that TotalSize
                // reflects the lengthened path.
                LocationID.GetPayloadData(out _Payload);
                LocationID.TotalSize = _Payload.Header.PayloadLength;
            }
        }

        // This function gets the local object identified by the provided 
        // locationid.
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object returnobj = null;

            CLocationID thislocationid = LocationID;

            // A requested path shorter than this object's own path cannot lead to it, so null is
            // returned.
            if (thislocationid.Count <= locationid.Count)
            {
                bool isvalidlocationid = true;

                // Each node of this object's path must equal the node at the same position in the
                // requested path; locationid.IDNode is read up to this object's Count.
                for (UInt16 i = 0; i < thislocationid.Count; ++i)
                {
                    if (!thislocationid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isvalidlocationid = false;
                        break;
                    }
                }

                if (isvalidlocationid)
                {
                    // An exact match returns this; a longer path, e.g. this at [A,B] and a request
                    // for [A,B,C], goes to GetLocalObjectFromChild, which returns null in this
                    // class.
                    if (locationid.Count > thislocationid.Count)
                    {
                        returnobj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        returnobj = this;
                    }
                }
            }
            return returnobj;
        }

        // This function sets the local object identified by the provided 
        // locationid.
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool returnflag = false;

            CLocationID thislocationid = LocationID;

            // Same prefix rule as GetLocalObject.
            if (thislocationid.Count <= locationid.Count)
            {
                bool isvalidlocationid = true;

                for (UInt16 i = 0; i < thislocationid.Count; ++i)
                {
                    if (!thislocationid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isvalidlocationid = false;
                        break;
                    }
                }

                if (isvalidlocationid)
                {
                    if (locationid.Count > thislocationid.Count)
                    {
                        returnflag = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // At an exact match only a CGLink is accepted, and its values are copied
                        // in through SetValues rather than the reference being kept; any other
                        // object gives false.
                        if (obj is CGLink)
                        {
                            SetValues((CGLink)obj);
                            returnflag = true;
                        }
                    }
                }
            }
            return returnflag;
        }

        // This function gets the value identified by the provided 
        // locationid and propertyid.
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object returnobj = null;

            // Resolution goes through GetLocalObject, so a path that matches neither this object
            // nor a child yields null.
            object localobj = this.GetLocalObject(locationid);

            if (localobj != null)
            {
                if (localobj is CGLink)
                {
                    // Returns the ID boxed as uint when propertyid is 154; any other property ID
                    // gives null.
                    if (propertyid == ID_PropertyID) { returnobj = ID; }
                }
            }
            return returnobj;
        }

        // This function sets the value identified by the provided 
        // locationid and propertyid.
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool returnflag = false;

            object localobj = this.GetLocalObject(locationid);

            if (localobj != null)
            {
                if (localobj is CGLink)
                {
                    // Convert.ToUInt32 throws for values it cannot convert or that are out of
                    // range, such as negatives, and nothing here catches it.
                    if (propertyid == ID_PropertyID) { ID = Convert.ToUInt32(value); }
                    // True once the object is found, whatever propertyid was; only 154 changes a
                    // value.
                    returnflag = true;
                }
            }
            return returnflag;
        }

        protected bool IsValidID(uint id)
        {
            bool result = true;
            // For an unsigned value only the upper bound can reject, so every id from 0 to
            // 4294967000 passes.
            if ((id < 0) || (id > 4294967000))
            {
                result = false;
            }
            else if ((id - 0) % 1 != 0 && (id != 4294967000))
            {
                result = false;
            }
            return result;
        }

        public bool LocationIDEquals(CLocationID other)
        {
            bool result = true;
            result = _LocationID.Equals(other);
            return result;
        }

        /// <summary>
        /// Hook for paths longer than this object's; it returns null here, so such paths resolve to
        /// nothing.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            object returnobj = null;

            return returnobj;
        }

        /// <summary>
        /// Hook used by SetLocalObject for longer paths; it returns false here.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool returnflag = false;

            return returnflag;
        }

        public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string name)
        {
            // Taking a local copy of the delegate before the null check means a handler removed on
            // another thread in between cannot cause a call through null.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null && _SendNotification)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
    }
}
