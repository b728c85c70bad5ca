/*
 * Holds a link's 32-bit ID and its CLocationID path, and turns them into a C1Packet payload and
 * back. The payload is the ID's four bytes followed by the serialized LocationID payload.
 * SetLocationNodes builds this object's path by adding its own node to a parent path.
 * GetLocalObject and SetLocalObject match an incoming path against that stored path: an exact
 * match resolves to this object, and a longer path goes to child hooks. GetValue and SetValue use
 * that lookup to read or write the ID through property ID 0x9A. The ID setter checks the range and
 * raises PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
    public class CGLink : IGLink, INotifyPropertyChanged
    {
        #region Private Vars
        /// <summary>
        /// Sequential layout with Pack = 1 keeps the ID unpadded; the struct currently holds only
        /// this one field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SGLink
        {
            public uint    ID;             // required ( ID of a Link )
        
        }

        private SGLink        _GLink = new SGLink();
        private CLocationID   _LocationID = new CLocationID();
        #endregion


        #region "Constructor"
        /// <summary>
        /// SetDefaultValues assigns ID through the property setter, so the default 0 is
        /// range-checked and PropertyChanged is raised, though no handler can be attached yet.
        /// </summary>
        public CGLink ()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// this() resets to defaults first, then SetValues copies the source's ID and rebuilds its
        /// LocationID as a new instance.
        /// </summary>
        public CGLink(CGLink glink) : this()
        {
            SetValues(glink);
        }

        ~CGLink()
        {
        }

        #endregion

        #region "Properties"
        public UInt32   ID
        {
            get { return _GLink.ID; }
            // Out-of-range values are dropped without an exception or event, so the previous ID
            // stays in place.
            set { if (IsValidID(value)) {  _GLink.ID = value; this.OnPropertyChanged("ID"); } }
        }

        public CLocationID   LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }

       

        #endregion

        #region "Static Members"
        /// <summary>
        /// Equals 4294967295 - 255 = 4294967040; IsValidID rejects any ID above this.
        /// </summary>
        public static UInt32 ID_Max
        {
            get { return UInt32.MaxValue - 255; }
        }

        public static UInt32 ID_Min
        {
            get { return 0; }
        }

        public static UInt32 ID_Default
        {
            get { return 0; }
        }

        public static UInt32 ID_Increment
        {
            get { return 1; }
        }

        public static byte ID_Precision
        {
            get { return 1; }
        }

        public static bool ID_ReadOnly
        {
            get { return false; }
        }

        public static uint ID_ArrayCount
        {
            get { return 0; }
        }

        public static string ID_Description
        {
            get { return "ID is a value that will uniquely identify an object."; }
        }

        /// <summary>
        /// Matches the 0x9A case labels used by GetValue and SetValue.
        /// </summary>
        public static UInt32 ID_PropertyID
        {
            get { return 0x9A; }
        }

       

        #endregion

        #region "Public Member Functions"
        public virtual void    SetDefaultValues()
        {
            ID = 0;
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// A null glink throws when its ID is read. The location is copied by serializing the
        /// source's LocationID and parsing it into a fresh CLocationID, which replaces the current
        /// reference.
        /// </summary>
        public void SetValues(CGLink glink)
        {
            ID = glink.ID;
            C1Packet.SPayload locationIDPayload;
            glink.LocationID.GetPayloadData(out locationIDPayload);
            LocationID = new CLocationID();
            LocationID.SetPayloadData(locationIDPayload, false);
        }

        /// <summary>
        /// Two links are equal only when both the ID and the location path match.
        /// </summary>
        public override bool Equals(object other)
        {
            return     other is CGLink
                    && _GLink.ID.Equals(((CGLink)other)._GLink.ID)
                    && _LocationID.Equals(((CGLink)other)._LocationID);
        }

        /// <summary>
        /// Hashes only the ID, which stays consistent with Equals because equal objects always
        /// share an ID.
        /// </summary>
        public override int GetHashCode()
        {
            return _GLink.ID.GetHashCode();
        }

        /// <summary>
        /// Only the ID is checked; the LocationID is not validated here.
        /// </summary>
        public virtual bool IsValid()
        {
            bool isValid = true;
            isValid &= IsValidID(_GLink.ID);

            return isValid;
        }

        /// <summary>
        /// Builds a buffer of 4 + location PayloadLength bytes, for example 16 bytes when the
        /// location payload length is 12. The ID comes first, then the location bytes. Any
        /// exception makes the method return false.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool status = true;
            // Runs before the try block so the out parameter is assigned on every path, including
            // failure.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.GLink, 1);

            try
            {
                // Get LocationID payload
                C1Packet.SPayload locationIDPayload;
                _LocationID.GetPayloadData(out locationIDPayload);

                // Allocate space for the data
                uint   payloadIndex = 0;
                uint   numBytes = sizeof(UInt32);
                numBytes += locationIDPayload.Header.PayloadLength;
                payload.Payload = new byte[numBytes];

                // Copy the data from class (structure) into the buffer
                BitConverter.GetBytes(_GLink.ID).CopyTo( payload.Payload, payloadIndex); 
                payloadIndex += sizeof(UInt32);

                // Copy the LocationID
                C1Packet.PayloadToByteArray(locationIDPayload).CopyTo(payload.Payload, payloadIndex);
                payloadIndex += locationIDPayload.Header.PayloadLength;

                // Set the payload length
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Reads the ID from offset 0, then parses the LocationID from offset 4, with
        /// ByteArrayToPayload advancing the index. A payload type other than GLink returns false
        /// and changes nothing.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool status = true;

            // Checks to see if the payload type matches the type expected
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.GLink)
            {
                try
                {
                    // Copy the data from buffer into the class (structure)
                    UInt32 payloadIndex = 0;                      // 1st - ID
					// When isCopy is true, nothing is read and the object is left unchanged; only
					// the index advances.
					if (false == isCopy)
					{
						// Goes through the ID setter, so an out-of-range ID in the buffer is
						// ignored instead of stored.
						ID = BitConverter.ToUInt32(payload.Payload, (int)payloadIndex);
					}
                    payloadIndex += sizeof(UInt32);

                    if (false == isCopy)
                    {
                        // Create a payload from the remaining bytes
                        C1Packet.SPayload locationIDPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
                        LocationID.SetPayloadData(locationIDPayload, isCopy);
                    }
                }
                catch
                {
                    status = false;
                }
            }
            else
            {
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Copies the parent nodes and appends a node for this object, with ObjectID set to ID and
        /// Type set to GLink. For example, 2 parent nodes produce 3 entries with this link last.
        /// When addNode is false, nothing happens; a null nodes array throws.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (true == addNode)
            {
                // Add this object's IDNode to the list
                CIDNode idNode = new CIDNode();
                idNode.ObjectID = ID;
                idNode.Type = (ushort)Constants.EObjects.GLink;

                // Copy contents of the original nodes array into the new nodes array
                // and append the current object ID node as the last entry.
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }

                newNodes[newNodes.Length - 1] = idNode;

                // Store the IDNodes in LocationID and refresh the
                // total size of the LocationID.
                LocationID.VersionNumber = 1;
                // Count is a byte, so a path longer than 255 nodes wraps around.
                LocationID.Count = (byte)newNodes.Length;
                LocationID.IDNode = newNodes;

                C1Packet.SPayload payload = new C1Packet.SPayload();
                LocationID.GetPayloadData(out payload);
                // TotalSize is measured only after Count and IDNode are set, so the serialized
                // length includes the new node.
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
        }

        /// <summary>
        /// Resolves only when this object's path is a prefix of the requested one. Own Count 2 with
        /// a matching requested Count 2 returns this. A requested Count 3 goes to
        /// GetLocalObjectFromChild. A shorter request or any differing node returns null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object obj = null;
            CLocationID localLocationID = this.LocationID;

            if (localLocationID.Count <= locationid.Count)
            {
                bool isMatch = true;
                for (ushort nodeLevel = 0; nodeLevel < localLocationID.Count; nodeLevel++)
                {
                    if (localLocationID.IDNode[nodeLevel].Equals(locationid.IDNode[nodeLevel]) == false)
                    {
                        isMatch = false;
                        break;
                    }
                }

                if (isMatch == true)
                {
                    if (locationid.Count > localLocationID.Count)
                    {
                        obj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        obj = this;
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// Uses the same prefix match as GetLocalObject. On an exact match, only a CGLink is
        /// accepted and its values are copied in through SetValues.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool isSet = false;
            CLocationID localLocationID = this.LocationID;

            if (localLocationID.Count <= locationid.Count)
            {
                bool isMatch = true;
                for (ushort nodeLevel = 0; nodeLevel < localLocationID.Count; nodeLevel++)
                {
                    if (localLocationID.IDNode[nodeLevel].Equals(locationid.IDNode[nodeLevel]) == false)
                    {
                        isMatch = false;
                        break;
                    }
                }

                if (isMatch == true)
                {
                    if (locationid.Count > localLocationID.Count)
                    {
                        isSet = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CGLink)
                        {
                            this.SetValues((CGLink)obj);
                            isSet = true;
                        }
                    }
                }
            }

            return isSet;
        }

        /// <summary>
        /// Only property 0x9A returns a value, the ID; an unknown property or an unresolved path
        /// gives null.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object objValue = null;
            object localObj = GetLocalObject(locationid);

            if (null != localObj)
            {
                if (localObj is CGLink)
                {
                    switch (propertyid)
                    {
                        case 0x9A:
                            objValue = this.ID;
                            break;
                    }
                }
            }

            return objValue;
        }

        /// <summary>
        /// Convert.ToUInt32 throws on values that cannot be converted or are out of range, such as
        /// -1. isSet becomes true whenever the path resolves, even for an unknown property ID.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool isSet = false;
            object localObj = GetLocalObject(locationid);

            if (null != localObj)
            {
                if (localObj is CGLink)
                {
                    switch (propertyid)
                    {
                        case 0x9A:
                            this.ID = Convert.ToUInt32(value);
                            break;
                    }
                    isSet = true;
                }
            }

            return isSet;
        }

        #endregion
        #region "Protected Member Functions"
        /// <summary>
        /// With ID_Increment equal to 1, every value leaves remainder 0, so only the ID_Max bound
        /// decides. For example, 4294967040 passes and 4294967041 fails.
        /// </summary>
        protected bool IsValidID(UInt32 id)
        {
            bool isValid = true;
            if(id < 0 || id > CGLink.ID_Max)
            {
            isValid = false;
            }else{
            if (((id - 0) % CGLink.ID_Increment) != 0)
            {
                if (id != CGLink.ID_Max)
                {
                     isValid = false;
                }
            }
            }

            return isValid;
        }

        /// <summary>
        /// Delegates to CLocationID.Equals on the stored path.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool status = true;

            status = _LocationID.Equals(other);

            return status;
        }

        /// <summary>
        /// Override point for types that have children; the base version has none, so any path
        /// deeper than this link resolves to null.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            object obj = null;

            return obj;
        }

        /// <summary>
        /// Base version accepts no child targets, so writes to deeper paths return false.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool isSet = false;

            return isSet;
        }
        #endregion

        #region "Events"
        #region "INotifyPropertyChanged Implementation"
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised only from the ID setter after a value is accepted, including when the new value
        /// equals the old one.
        /// </summary>
        protected void OnPropertyChanged(String name)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #endregion
        #endregion
    }
}
