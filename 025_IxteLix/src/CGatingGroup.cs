/*
 * Holds one gating group record (a name, three numeric IDs and a location path) and moves it
 * between two protocol object types, copies, equality checks and C1Packet payload bytes. The
 * numeric setters clamp to 4294967000, the Name setter drops invalid strings, and each change they
 * accept raises PropertyChanged unless the shared _SendNotification flag is off, as it is during
 * SetPayloadData. GetPayloadData and SetPayloadData must agree on one byte layout: a name
 * sub-payload, three 4-byte IDs, then a location sub-payload. Path lookups compare this object's
 * location with a requested one and either act on this object or pass deeper paths to overridable
 * child hooks.
 */
namespace IxteLix
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Text;
    using RmrProtocol;

    public class CGatingGroup : IxteLix.IGatingGroup, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Builds from the V2 protocol object. this() runs first and resets every field to its
        /// default. Each value then passes through the public setters, so IDs above 4294967000 are
        /// clamped, and a Name that is null or longer than 256 characters is ignored and stays
        /// empty. LocationID is wrapped in a new CLocationID built from the protocol's location.
        /// </summary>
        public CGatingGroup(RmrProtocol_V2.CGatingGroup obj) : this()
        {
            this.DevResPoolID = obj.DevResPoolID;
            this.ID = obj.ID;
            this.Name = obj.Name;
            this.SubroomID = obj.SubroomID;
            this.LocationID = new CLocationID(obj.LocationID);
        }

        /// <summary>
        /// Same field-by-field copy as the V2 constructor, for the other protocol type; both
        /// constructors need the same change when a field is added.
        /// </summary>
        public CGatingGroup(RmrProtocol.CGatingGroup obj)
            : this()
        {
            this.DevResPoolID = obj.DevResPoolID;
            this.ID = obj.ID;
            this.Name = obj.Name;
            this.SubroomID = obj.SubroomID;
            this.LocationID = new CLocationID(obj.LocationID);
        }

        #region Data Structure

        // Implementation of the data structure
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SGatingGroup
        {
            /// <summary>
            /// The name and the three IDs live here. GetPayloadData writes each field explicitly in
            /// the order Name, ID, DevResPoolID, SubroomID, rather than copying the struct as one
            /// block.
            /// </summary>
            public string Name;
            public
            UInt32 ID;
            public
            UInt32 DevResPoolID;
            public
            UInt32 SubroomID;
        }
        // The actual gating group
        private SGatingGroup _GatingGroup = new SGatingGroup();
        /// <summary>
        /// Location path of this object. It is kept outside the struct, is compared in Equals but
        /// left out of GetHashCode, and is replaced by reference, not copied, by the LocationID
        /// setter.
        /// </summary>
        private
            CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// While false, OnPropertyChanged raises nothing. SetPayloadData clears it for the length
        /// of a bulk load and sets it back to true afterwards, including when parsing fails.
        /// </summary>
        private bool _SendNotification = true;
        #endregion

        #region Constructors/Destructors
        /// <summary>
        /// Name is written straight to the field before SetDefaultValues so the struct does not
        /// start with a null name. SetDefaultValues is virtual, so an override in a derived class
        /// runs before that class's own constructor body.
        /// </summary>
        public CGatingGroup()
        {
            _GatingGroup.Name = String.Empty;

            SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor: starts from defaults, then SetValues copies every field and gives this
        /// object its own CLocationID instance instead of sharing the source's.
        /// </summary>
        public CGatingGroup(CGatingGroup gatinggroup)
            : this()
        {
            SetValues(gatinggroup);
        }

        ~CGatingGroup()
        {

        }
        #endregion

        #region Functional Attributes

        #region Name

        public string Name
        {
            get
            {
                return (_GatingGroup.Name);
            }

            // An invalid name (null or longer than 256 characters) is dropped silently: the old
            // value stays and no PropertyChanged is raised. The empty string is accepted.
            set
            {
                if (IsValidName(value))
                {
                    _GatingGroup.Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Static metadata for Name. The 256 limit matches the one IsValidName enforces, and
        /// Name_PropertyID (0) is the key that GetValue and SetValue switch on for this property.
        /// </summary>
        public static UInt32 Name_Max
        {
            get
            {
                return 256;
            }
        }

        public static UInt32 Name_Min
        {
            get
            {
                return 0;
            }
        }

        public static UInt32 Name_Default
        {
            get
            {
                return 1;
            }
        }

        public static UInt32 Name_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte Name_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool Name_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static UInt32 Name_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string Name_Description
        {
            get
            {
                return "Name is the user defined name that will be given to an object.";
            }
        }

        public static UInt32 Name_PropertyID
        {
            get
            {
                return 0;
            }
        }
        #endregion
        #region ID

        public UInt32 ID
        {
            get
            {
                return (_GatingGroup.ID);
            }

            // A value above 4294967000 is clamped to that limit before validation. For example,
            // setting 4294967295 stores 4294967000 and still raises "ID". Every value that reaches
            // IsValidID after the clamp is in range.
            set
            {
                if (value > 4294967000)
                    value = 4294967000;

                if (value < 0)
                    value = 0;
                if (IsValidID(value))
                {
                    _GatingGroup.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// The ID metadata mirrors the setter: 4294967000 is the clamp limit, and ID_PropertyID
        /// (154) is the switch key in GetValue and SetValue.
        /// </summary>
        public static UInt32 ID_Max
        {
            get
            {
                return 4294967000;
            }
        }

        public static UInt32 ID_Min
        {
            get
            {
                return 0;
            }
        }

        public static UInt32 ID_Default
        {
            get
            {
                return 0;
            }
        }

        public static UInt32 ID_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte ID_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool ID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static UInt32 ID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string ID_Description
        {
            get
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }

        public static UInt32 ID_PropertyID
        {
            get
            {
                return 154;
            }
        }
        #endregion
        #region DevResPoolID

        public UInt32 DevResPoolID
        {
            get
            {
                return (_GatingGroup.DevResPoolID);
            }

            // Same clamp-then-validate rule as ID, so the stored value is at most 4294967000.
            set
            {
                if (value > 4294967000)
                    value = 4294967000;

                if (value < 0)
                    value = 0;
                if (IsValidDevResPoolID(value))
                {
                    _GatingGroup.DevResPoolID = value;
                    OnPropertyChanged("DevResPoolID");
                }
            }
        }

        /// <summary>
        /// 4294967000 matches the setter's clamp. DevResPoolID_PropertyID (65805) is the key
        /// GetValue and SetValue use for this field.
        /// </summary>
        public static UInt32 DevResPoolID_Max
        {
            get
            {
                return 4294967000;
            }
        }

        public static UInt32 DevResPoolID_Min
        {
            get
            {
                return 0;
            }
        }

        public static UInt32 DevResPoolID_Default
        {
            get
            {
                return 0;
            }
        }

        public static UInt32 DevResPoolID_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte DevResPoolID_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool DevResPoolID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static UInt32 DevResPoolID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string DevResPoolID_Description
        {
            get
            {
                return "Device Resource Pool ID";
            }
        }

        public static UInt32 DevResPoolID_PropertyID
        {
            get
            {
                return 65805;
            }
        }
        #endregion
        #region SubroomID

        public UInt32 SubroomID
        {
            get
            {
                return (_GatingGroup.SubroomID);
            }

            // Same clamp as ID and DevResPoolID before validation and the "SubroomID" event.
            set
            {
                if (value > 4294967000)
                    value = 4294967000;

                if (value < 0)
                    value = 0;
                if (IsValidSubroomID(value))
                {
                    _GatingGroup.SubroomID = value;
                    OnPropertyChanged("SubroomID");
                }
            }
        }

        public static UInt32 SubroomID_Max
        {
            get
            {
                return 4294967000;
            }
        }

        public static UInt32 SubroomID_Min
        {
            get
            {
                return 0;
            }
        }

        public static UInt32 SubroomID_Default
        {
            get
            {
                return 0;
            }
        }

        public static UInt32 SubroomID_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte SubroomID_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool SubroomID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static UInt32 SubroomID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string SubroomID_Description
        {
            get
            {
                return "ID of the subroom";
            }
        }

        /// <summary>
        /// 65806 is the switch key for SubroomID in GetValue and SetValue.
        /// </summary>
        public static UInt32 SubroomID_PropertyID
        {
            get
            {
                return 65806;
            }
        }
        #endregion
        #region LocationID
        public CLocationID LocationID
        {
            get
            {
                return (_LocationID);
            }

            // Stores the given reference as is, with no validation and no PropertyChanged event.
            // Callers that need an independent copy wrap it in a new CLocationID, as SetValues
            // does.
            set
            {
                _LocationID = value;
            }
        }

        #endregion
        #region Default Values
        /// <summary>
        /// Resets each field through its setter, so every assignment can raise PropertyChanged to
        /// current subscribers. LocationID is reset in place rather than replaced.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            Name = "";
            ID = 0;
            DevResPoolID = 0;
            SubroomID = 0;
            LocationID.SetDefaultValues();
        }
        #endregion
        #region SetValues
        /// <summary>
        /// Copies through the public setters, so clamping, name validation and per-property events
        /// all apply. A null argument throws on the first access.
        /// </summary>
        public void SetValues(CGatingGroup gatinggroup)
        {
            Name = gatinggroup.Name;
            ID = gatinggroup.ID;
            DevResPoolID = gatinggroup.DevResPoolID;
            SubroomID = gatinggroup.SubroomID;
            LocationID = new CLocationID(gatinggroup.LocationID);
        }

        #endregion
        #region Equals
        /// <summary>
        /// Two groups are equal only when the name, all three IDs and the location path match. The
        /// other object's private fields are read directly rather than through its getters.
        /// </summary>
        public override bool Equals(object other)
        {
            return (other is CGatingGroup) &&
                    (_GatingGroup.Name == ((CGatingGroup)other)._GatingGroup.Name) &&
                    (_GatingGroup.ID == ((CGatingGroup)other)._GatingGroup.ID) &&
                    (_GatingGroup.DevResPoolID == ((CGatingGroup)other)._GatingGroup.DevResPoolID) &&
                    (_GatingGroup.SubroomID == ((CGatingGroup)other)._GatingGroup.SubroomID) &&
                    (_LocationID.Equals(((CGatingGroup)other)._LocationID));
        }

        /// <summary>
        /// Combines the name and the three IDs with the 17/31 scheme. The unchecked block lets the
        /// multiplications wrap instead of throwing. A null name adds 0. LocationID is left out;
        /// equal objects still hash alike because Equals checks a superset of these fields.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + (_GatingGroup.Name == null ? 0 : _GatingGroup.Name.GetHashCode());
                hash = hash * 31 + _GatingGroup.ID.GetHashCode();
                hash = hash * 31 + _GatingGroup.DevResPoolID.GetHashCode();
                hash = hash * 31 + _GatingGroup.SubroomID.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// When Name is empty, falls back to the base implementation, which gives the type's full
        /// name, so lists and debuggers show something other than a blank entry.
        /// </summary>
        public override string ToString()
        {
            string name = Name;
            if (name == String.Empty)
                name = base.ToString();

            return (name);
        }
        #endregion
        #region IsValid
        public virtual bool IsValid()
        {
            return (IsValidName(_GatingGroup.Name) ||
                    IsValidID(_GatingGroup.ID) ||
                    IsValidDevResPoolID(_GatingGroup.DevResPoolID) ||
                    IsValidSubroomID(_GatingGroup.SubroomID));
        }
        #endregion
        #region Payload
        #region GetPayload
        /// <summary>
        /// Worked layout: with a 10-byte name sub-payload and a 20-byte location sub-payload,
        /// totalsize is 10 + 12 + 20 = 42, and the pieces start at offsets 0, 10, 14, 18 and 22.
        /// BitConverter writes the integers in the machine's byte order. Any exception while
        /// building or copying makes the method return false; payload is then initialized, but its
        /// contents cannot be relied on.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retVal = true;

            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.GatingGroup, 3);

            try
            {
                C1Packet.SPayload namePayload = C1Packet.CreateStringPayload(_GatingGroup.Name, 0);
                C1Packet.SPayload locationidPayload;
                _LocationID.GetPayloadData(out locationidPayload);
                UInt32 offset = 0;
                // The sizes come from the sub-payload headers. Each copy therefore assumes
                // PayloadToByteArray returns exactly Header.PayloadLength bytes; a longer array
                // makes CopyTo throw, and the method returns false.
                UInt32 totalsize = namePayload.Header.PayloadLength + sizeof(UInt32) + sizeof(UInt32) + sizeof(UInt32) + locationidPayload.Header.PayloadLength;
                payload.Payload = new byte[totalsize];
                C1Packet.PayloadToByteArray(namePayload).CopyTo(payload.Payload, offset);
                offset += namePayload.Header.PayloadLength;
                BitConverter.GetBytes(_GatingGroup.ID).CopyTo(payload.Payload, offset);
                offset += sizeof(UInt32);
                BitConverter.GetBytes(_GatingGroup.DevResPoolID).CopyTo(payload.Payload, offset);
                offset += sizeof(UInt32);
                BitConverter.GetBytes(_GatingGroup.SubroomID).CopyTo(payload.Payload, offset);
                offset += sizeof(UInt32);
                C1Packet.PayloadToByteArray(locationidPayload).CopyTo(payload.Payload, offset);
                offset += locationidPayload.Header.PayloadLength;

                //  Now we know the total length so we can check the size again and if needed change the length and type
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                retVal = false;
            }

            return (retVal);
        }
        #endregion
        #region SetPayload
        /// <summary>
        /// Parses the layout that GetPayloadData writes. A payload of any other type returns false
        /// and changes nothing. With isCopy true, Name, ID and LocationID keep their current
        /// values, while DevResPoolID and SubroomID are still taken from the bytes. If an exception
        /// occurs, such as on a truncated buffer, fields set before it stay set and the method
        /// returns false.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool retVal = true;

            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.GatingGroup)
            {
                try
                {
                    // With notifications off, the setters below raise nothing. One "GatingGroup"
                    // event is raised once all fields are read instead, so listeners see a single
                    // change for the whole load.
                    if (!sendNotifications)
                        _SendNotification = false;

                    //  Now we need to correctly copy all of the pieces of data over ...
                    UInt32 offset = 0;
                    // ByteArrayToPayload reads the name sub-payload and moves offset past it, so
                    // offset then points at the ID.
                    C1Packet.SPayload namePayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    if (!isCopy)
                    {
                        Name = Encoding.UTF8.GetString(namePayload.Payload);
                    }
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    }
                    // The offset advances even when isCopy skips the ID. This keeps DevResPoolID,
                    // SubroomID and the location aligned with the layout.
                    offset += 4;
                    DevResPoolID = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    offset += 4;
                    SubroomID = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    offset += 4;
                    // The location sub-payload starts right after SubroomID. The nested
                    // SetPayloadData receives the same isCopy and notification flags.
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy, sendNotifications);
                    }

                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("GatingGroup");
                    }
                }
                catch
                {
                    // Turns notifications back on even after a failure, so a parse error does not
                    // leave later setters silent. No summary event is raised in this case.
                    if (!sendNotifications)
                        _SendNotification = true;
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }

            return (retVal);
        }
        #endregion
        #endregion
        #endregion

        #region Service Attributes
        /// <summary>
        /// Builds this object's path by appending its own node, made from the current ID and the
        /// GatingGroup type, to the parent path. A 2-node parent path gives a 3-node path with
        /// Count 3. Count is stored as a byte, so a path of more than 255 nodes wraps. With addNode
        /// false nothing changes. The node takes ID at call time, so ID must be set before this
        /// call.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                //  copy the nodearray and then set the values of the last entry in the array ...
                CIDNode thisNode = new CIDNode();
                thisNode.ObjectID = ID;
                thisNode.Type = (ushort)Constants.EObjects.GatingGroup;
                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];

                for (int cntr = 0; cntr < nodes.Length; cntr++)
                {
                    newnodes[cntr] = nodes[cntr];
                }
                newnodes[newnodes.Length - 1] = thisNode;

                //  Set the values of the incoming node
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)newnodes.Length;
                LocationID.IDNode = newnodes;
                C1Packet.SPayload payload;
                // TotalSize is measured by serializing the location after IDNode and Count are
                // set, so it reflects the new path length.
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
        }

        /// <summary>
        /// Routes by path prefix: this object's path must match the first Count nodes of the
        /// request. For example, with its own path [A,B], a request for [A,B] returns this, and
        /// [A,B,C] goes to GetLocalObjectFromChild, which returns null in this class. A request for
        /// [A,X] or [A] returns null. The loop reads IDNode up to this object's Count, so both node
        /// arrays need at least that many entries.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object retVal = null;

            CLocationID thislocation = LocationID;

            if (thislocation.Count <= locationid.Count)
            {
                bool isequal = true;
                for (ushort cnt = 0; cnt < thislocation.Count; cnt++)
                {
                    if (!thislocation.IDNode[cnt].Equals(locationid.IDNode[cnt]))
                    {
                        isequal = false;
                        break;
                    }
                }

                if (isequal)
                {
                    //  Now check to see if the node matches one of our children or if it is us...
                    if (locationid.Count > thislocation.Count)
                    {
                        //  Now we need to make the call down one level to the child ...
                        retVal = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        //  This is our object to be returned...
                        retVal = this;
                    }
                }
            }

            return (retVal);
        }

        /// <summary>
        /// Uses the same prefix routing as GetLocalObject. At this object's own level only a
        /// CGatingGroup is accepted, and its values are copied in through SetValues; anything else
        /// returns false. Deeper paths go to SetLocalObjectToChild, which returns false here.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool retVal = false;

            CLocationID thislocation = LocationID;

            if (thislocation.Count <= locationid.Count)
            {
                bool isequal = true;
                for (ushort cnt = 0; cnt < thislocation.Count; cnt++)
                {
                    if (!thislocation.IDNode[cnt].Equals(locationid.IDNode[cnt]))
                    {
                        isequal = false;
                        break;
                    }
                }

                if (isequal)
                {
                    //  Now check to see if the node matches one of our children or if it is us...
                    if (locationid.Count > thislocation.Count)
                    {
                        //  Now we need to make the call down one level to the child ...
                        retVal = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        //  Here we need to check if the is the correct data type to set
                        if (obj is CGatingGroup)
                        {
                            SetValues((CGatingGroup)obj);
                            retVal = true;
                        }
                    }
                }
            }

            return (retVal);
        }

        /// <summary>
        /// The property ids are the *_PropertyID values. An unmatched path, a located object that
        /// is not a CGatingGroup, or an unknown property id all return null. Values are read from
        /// this instance's properties, and LocationID has no case here.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object retVal = null;

            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CGatingGroup)
                {
                    switch (propertyid)
                    {
                        case 0:     // Name
                            retVal = Name;
                            break;
                        case 154:   // ID
                            retVal = ID;
                            break;
                        case 65805: // DevResPoolID
                            retVal = DevResPoolID;
                            break;
                        case 65806: // SubroomID
                            retVal = SubroomID;
                            break;
                    }
                }
                else
                {

                }
            }

            return (retVal);
        }

        /// <summary>
        /// Returns true as soon as the path resolves to a CGatingGroup, even when the property id
        /// matches no case or the setter rejects the value, such as a 300-character name.
        /// Convert.ToUInt32 throws on negative or non-numeric input, and nothing here catches it.
        /// Numbers above 4294967000 are clamped by the setters.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retVal = false;

            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CGatingGroup)
                {
                    switch (propertyid)
                    {
                        case 0:     // Name
                            Name = Convert.ToString(value);
                            break;
                        case 154:   // ID
                            ID = Convert.ToUInt32(value);
                            break;
                        case 65805: // DevResPoolID
                            DevResPoolID = Convert.ToUInt32(value);
                            break;
                        case 65806: // SubroomID
                            SubroomID = Convert.ToUInt32(value);
                            break;
                    }
                    retVal = true;
                }
                else
                {

                }
            }

            return (retVal);
        }
        #endregion

        #region Evaluation Routines
        /// <summary>
        /// Accepts the empty string and anything up to 256 characters. Null or longer names are
        /// rejected, which makes the Name setter ignore them.
        /// </summary>
        protected bool IsValidName(string name)
        {

            bool retVal = true;

            if (name == null || name.Length < 0 || name.Length > 256)
            {
                retVal = false;
            }

            return (retVal);
        }
        /// <summary>
        /// Accepts 0 through 4294967000 inclusive. Because the setters clamp first, any value they
        /// pass to this check succeeds.
        /// </summary>
        protected bool IsValidID(UInt32 id)
        {

            bool retVal = true;

            if ((id < 0) || (id > 4294967000))
            {
                retVal = false;
            }
            else if ((id - 0) % 1 != 0)
            {
                if (id != 4294967000)
                    retVal = false;
            }

            return (retVal);
        }
        /// <summary>
        /// Same range rule as IsValidID, applied to DevResPoolID.
        /// </summary>
        protected bool IsValidDevResPoolID(UInt32 devrespoolid)
        {

            bool retVal = true;

            if ((devrespoolid < 0) || (devrespoolid > 4294967000))
            {
                retVal = false;
            }
            else if ((devrespoolid - 0) % 1 != 0)
            {
                if (devrespoolid != 4294967000)
                    retVal = false;
            }

            return (retVal);
        }
        /// <summary>
        /// Same range rule as IsValidID, applied to SubroomID.
        /// </summary>
        protected bool IsValidSubroomID(UInt32 subroomid)
        {

            bool retVal = true;

            if ((subroomid < 0) || (subroomid > 4294967000))
            {
                retVal = false;
            }
            else if ((subroomid - 0) % 1 != 0)
            {
                if (subroomid != 4294967000)
                    retVal = false;
            }

            return (retVal);
        }

        /// <summary>
        /// Compares only the location path, through CLocationID.Equals, and skips the name and IDs
        /// that Equals also checks.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {

            bool retVal = true;

            retVal = _LocationID.Equals(other);

            return (retVal);
        }

        //  Added routines here for managing both get and set local objects.  This needs to be overloaded for any objects that contain sub-objects
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            // This class has no children, so deeper paths resolve to null. A subclass that holds
            // sub-objects overrides this hook to pass the path on.
            object retVal = null;

            return (retVal);
        }
        /// <summary>
        /// Counterpart hook for SetLocalObject. It returns false here, so setting a deeper path
        /// fails unless a subclass overrides it.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool retVal = false;

            return (retVal);
        }
        #endregion

        #region INotifyPropertyChanged Interface

        public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        // Create the OnPropertyChanged method to raise the event
        protected virtual void OnPropertyChanged(string name)
        {
            // Raises the event only when there are subscribers and SetPayloadData has not
            // suppressed notifications. The event carries the property name, or "GatingGroup" for
            // a bulk load.
            if (PropertyChanged != null && _SendNotification)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
