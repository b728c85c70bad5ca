/*
 * Holds a gating group record (a name, three 32-bit IDs and a location path) and converts it to
 * and from a protocol payload. Every property setter checks its value against a range and raises
 * PropertyChanged only when the value is accepted; SetDefaultValues, SetValues, SetPayloadData and
 * SetValue all assign through these setters, so they follow the same rules. GetPayloadData and
 * SetPayloadData write and read one byte layout: a string payload, three UInt32 values, then a
 * location payload. GetValue and SetValue first match a requested CLocationID against this group's
 * own location path, which SetLocationNodes builds, and then select a field by property ID.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.ComponentModel;

namespace RmrProtocol
{
    /// <summary>
    /// Gating Group
    /// </summary>
    public class CGatingGroup : IGatingGroup,
        INotifyPropertyChanged
    {
        /// <summary>
        /// Sequential layout with Pack = 1 holding the backing values for Name and the three IDs;
        /// the public properties read and write these fields.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(
                System.Runtime.InteropServices.LayoutKind.Sequential,
                CharSet = System.Runtime.InteropServices.CharSet.Auto,
                Pack = 1)]
        private struct SGatingGroup
        {
            public string Name;
            public UInt32 ID;
            public UInt32 DevResPoolID;
            public UInt32 SubroomID;
        };

        /// <summary>
        /// Starts zeroed, so Name is null until a constructor sets it.
        /// </summary>
        private SGatingGroup _GatingGroup = new SGatingGroup();
        /// <summary>
        /// Location path of this group, separate from the struct; it takes part in Equals and in
        /// the payload but not in GetHashCode.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();

        public CGatingGroup()
        {
            // Gives Name a non-null value before SetDefaultValues runs, so the field is never left
            // null even if the setter rejects a value.
            _GatingGroup.Name = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// this() first applies the defaults, then SetValues overwrites them with the source's
        /// values, including a separate copy of its location.
        /// </summary>
        public CGatingGroup(CGatingGroup gatinggroup) : this()
        {
            SetValues(gatinggroup);
        }

        ~CGatingGroup()
        {
        }

        //Name TYPE: STRING LOC: _GatingGroup.Name
        public string Name
        {
            get { return _GatingGroup.Name; }
            set 
            {
                // Rejected values (null or longer than 256 characters) are dropped without an
                // error, and no change event is raised.
                if (this.IsValidName(value) == true)
                {
                    _GatingGroup.Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        /// <summary>
        /// Static metadata for Name; Name_Max of 256 is the same limit that IsValidName enforces.
        /// </summary>
        public static UInt32 Name_Max
        {
            get
            {
                return (256);
            }
        }
        public static UInt32 Name_Min
        {
            get
            {
                return (0);
            }
        }
        public static UInt32 Name_Default
        {
            get
            {
                return (1);
            }
        }
        public static UInt32 Name_Increment
        {
            get
            {
                return (1);
            }
        }
        public static byte Name_Precision
        {
            get
            {
                return (1);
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
        /// <summary>
        /// Property ID 0 is the value matched by case 0x0000 in GetValue and SetValue.
        /// </summary>
        public static UInt32 Name_PropertyID
        {
            get
            {
                return (0);
            }
        }
        //ID TYPE: uint32_t LOC: _GatingGroup.ID
        public UInt32 ID
        {
            get { return _GatingGroup.ID; }
            set 
            {
                // Values above ID_Max are ignored without an error and leave the old ID in place.
                if (this.IsValidID(value) == true)
                {
                    _GatingGroup.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }
        public static UInt32 ID_Max
        {
            get
            {
                return (4294967040);
            }
        }
        public static UInt32 ID_Min
        {
            get
            {
                return (0);
            }
        }
        public static UInt32 ID_Default
        {
            get
            {
                return (0);
            }
        }
        public static UInt32 ID_Increment
        {
            get
            {
                return (1);
            }
        }
        public static byte ID_Precision
        {
            get
            {
                return (1);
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
        /// <summary>
        /// 154 equals 0x009A, the case GetValue and SetValue use for ID.
        /// </summary>
        public static UInt32 ID_PropertyID
        {
            get
            {
                return (154);
            }
        }
        //DevResPoolID TYPE: uint32_t LOC: _GatingGroup.DevResPoolID
        public UInt32 DevResPoolID
        {
            get { return _GatingGroup.DevResPoolID; }
            set 
            {
                if (this.IsValidDevResPoolID(value) == true)
                {
                    _GatingGroup.DevResPoolID = value;
                    OnPropertyChanged("DevResPoolID");
                }
            }
        }
        public static UInt32 DevResPoolID_Max
        {
            get
            {
                return (4294967040);
            }
        }
        public static UInt32 DevResPoolID_Min
        {
            get
            {
                return (0);
            }
        }
        public static UInt32 DevResPoolID_Default
        {
            get
            {
                return (0);
            }
        }
        public static UInt32 DevResPoolID_Increment
        {
            get
            {
                return (1);
            }
        }
        public static byte DevResPoolID_Precision
        {
            get
            {
                return (1);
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
        /// <summary>
        /// 65805 equals 0x01010D, the DevResPoolID case in GetValue and SetValue.
        /// </summary>
        public static UInt32 DevResPoolID_PropertyID
        {
            get
            {
                return (65805);
            }
        }
        //SubroomID TYPE: uint32_t LOC: _GatingGroup.SubroomID
        public UInt32 SubroomID
        {
            get { return _GatingGroup.SubroomID; }
            set 
            {
                if (this.IsValidSubroomID(value) == true)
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
                return (4294967040);
            }
        }
        public static UInt32 SubroomID_Min
        {
            get
            {
                return (0);
            }
        }
        public static UInt32 SubroomID_Default
        {
            get
            {
                return (0);
            }
        }
        public static UInt32 SubroomID_Increment
        {
            get
            {
                return (1);
            }
        }
        public static byte SubroomID_Precision
        {
            get
            {
                return (1);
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
        /// 65806 equals 0x01010E, the SubroomID case in GetValue and SetValue.
        /// </summary>
        public static UInt32 SubroomID_PropertyID
        {
            get
            {
                return (65806);
            }
        }
        //_LocationID.
        public CLocationID LocationID
        {
            get { return _LocationID; }
            // Stores the reference as given, with no validation and no PropertyChanged event, so
            // the caller and this object share the same CLocationID.
            set
            {
                _LocationID = value;
            }
        }

        /// <summary>
        /// Resets the fields through their setters, so each reset raises PropertyChanged, and
        /// resets the existing location object in place rather than replacing it.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            this.Name = ""; //_Name String
            this.ID = (0); //_ID UInt32
            this.DevResPoolID = (0); //_DevResPoolID UInt32
            this.SubroomID = (0); //_SubroomID UInt32
            this.LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies the four fields through the setters, so a source value that fails a check leaves
        /// this object's current value unchanged.
        /// </summary>
        public void SetValues(CGatingGroup gatinggroup)
        {
            this.Name = gatinggroup.Name;
            this.ID = gatinggroup.ID;
            this.DevResPoolID = gatinggroup.DevResPoolID;
            this.SubroomID = gatinggroup.SubroomID;
            RmrProtocol.C1Packet.SPayload locationPayload;
            // Serializing the source location and loading it into a fresh CLocationID gives this
            // group its own instance, so later changes to either object's location do not reach
            // the other.
            gatinggroup.LocationID.GetPayloadData(out locationPayload);
            CLocationID location = new CLocationID();
            location.SetPayloadData(locationPayload, false);
            this.LocationID = location;
        }

        public override Boolean Equals(Object other)
        {
            // Two groups are equal only when the name, all three IDs and the location paths all
            // match; a non-CGatingGroup argument, including null, gives false.
            if ((other is CGatingGroup) &&
                (_GatingGroup.Name == ((CGatingGroup)other)._GatingGroup.Name) &&
                (_GatingGroup.ID == ((CGatingGroup)other)._GatingGroup.ID) &&
                (_GatingGroup.DevResPoolID == ((CGatingGroup)other)._GatingGroup.DevResPoolID) &&
                (_GatingGroup.SubroomID == ((CGatingGroup)other)._GatingGroup.SubroomID) &&
                (_LocationID.Equals(((CGatingGroup)other)._LocationID)))
            {
                    return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Combines the name and the three IDs using the 17/31 scheme; LocationID is left out,
        /// which is still consistent with Equals because groups that are equal share every field
        /// hashed here.
        /// </summary>
        public override Int32 GetHashCode()
        {
            // unchecked lets the multiplications wrap around instead of throwing on overflow.
            unchecked
            {
                Int32 hash = 17;
                // A null name adds 0, so the hash still works while the field is null.
                hash = hash * 31 + (_GatingGroup.Name == null ? 0 : _GatingGroup.Name.GetHashCode());
                hash = hash * 31 + _GatingGroup.ID.GetHashCode();
                hash = hash * 31 + _GatingGroup.DevResPoolID.GetHashCode();
                hash = hash * 31 + _GatingGroup.SubroomID.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Returns true as soon as any one field passes its own check.
        /// </summary>
        public virtual bool IsValid()
        {
            return ((this.IsValidName(_GatingGroup.Name)) ||
                (this.IsValidID(_GatingGroup.ID)) ||
                (this.IsValidDevResPoolID(_GatingGroup.DevResPoolID)) ||
                (this.IsValidSubroomID(_GatingGroup.SubroomID)));
        }
        #region "payload functions"
        /// <summary>
        /// Layout example: if the name payload is N bytes and the location payload is L bytes, ID
        /// sits at offset N, DevResPoolID at N+4, SubroomID at N+8, the location at N+12, and the
        /// buffer is N+12+L bytes long.
        /// </summary>
        public virtual bool GetPayloadData(out RmrProtocol.C1Packet.SPayload payload)
        {
            Boolean isValid = true;

            //Allocate the memory for the stucture
            RmrProtocol.C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.GatingGroup);

            //Fill in the values 
            try
            {
                UInt32 offset;
                // The name is wrapped as a complete nested payload, which SetPayloadData reads
                // back with ByteArrayToPayload.
                RmrProtocol.C1Packet.SPayload tempPayload0 = RmrProtocol.C1Packet.CreateStringPayload(_GatingGroup.Name);
                RmrProtocol.C1Packet.SPayload tempPayload7;
                 // The location is serialized before allocation because its length is needed to
                 // size the buffer.
                 _LocationID.GetPayloadData(out tempPayload7);
                offset = 0;
                UInt32 length = tempPayload0.Header.PayloadLength + 4 + 4 + 4 + tempPayload7.Header.PayloadLength;
                payload.Payload = new byte[length];
                RmrProtocol.C1Packet.PayloadToByteArray(tempPayload0).CopyTo(payload.Payload, offset);
                offset += tempPayload0.Header.PayloadLength;
                // BitConverter writes in the machine's byte order, and SetPayloadData reads with
                // the same class, so both sides must use the same order.
                BitConverter.GetBytes(_GatingGroup.ID).CopyTo(payload.Payload, offset);
                offset += 4;
                BitConverter.GetBytes(_GatingGroup.DevResPoolID).CopyTo(payload.Payload, offset);
                offset += 4;
                BitConverter.GetBytes(_GatingGroup.SubroomID).CopyTo(payload.Payload, offset);
                offset += 4;
                RmrProtocol.C1Packet.PayloadToByteArray(tempPayload7).CopyTo(payload.Payload, offset);
                offset += tempPayload7.Header.PayloadLength;
                // Runs after all fields are copied, so the header length reflects the finished
                // buffer.
                RmrProtocol.C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                isValid = false;
            }
            return (isValid);
        }
        /// <summary>
        /// With isCopy true, Name, ID and the location are not assigned, but the offset still
        /// advances past the name payload and the ID bytes, so DevResPoolID and SubroomID are still
        /// read from the right positions.
        /// </summary>
        public virtual bool SetPayloadData(RmrProtocol.C1Packet.SPayload payload, Boolean isCopy = false)
        {
            Boolean isValid = true;

            // A payload whose type is not GatingGroup is rejected before any field changes.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.GatingGroup)
            {
                try
                {
                    UInt32 offset = 0;
                    // Reads the nested name payload and moves offset to the first byte after it,
                    // which is where the ID is stored.
                    RmrProtocol.C1Packet.SPayload tempPayload0 = RmrProtocol.C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                     if (!isCopy)
                        Name = System.Text.Encoding.UTF8.GetString(tempPayload0.Payload);
                     if (!isCopy)
                        ID = BitConverter.ToUInt32(payload.Payload, ((int)(offset)));
                    // The offset moves past the ID even when isCopy skips reading it.
                    offset += 4;
                    DevResPoolID = BitConverter.ToUInt32(payload.Payload, ((int)(offset)));
                    offset += 4;
                    SubroomID = BitConverter.ToUInt32(payload.Payload, ((int)(offset)));
                    offset += 4;
                    if (!isCopy)
                    {
                        // The location payload starts at the final offset, name length plus 12.
                        RmrProtocol.C1Packet.SPayload tempPayload6 = RmrProtocol.C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                        LocationID.SetPayloadData(tempPayload6, isCopy);
                    }
                }
                catch
                {
                    isValid = false;
                }
            }
            else
                isValid = false;
            return (isValid);
        }
        #endregion
        /// <summary>
        /// Extends a parent's node path with one node for this group and stores the result as this
        /// group's location; with addNode false, nothing happens.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, Boolean addNode = true)
        {
            if (addNode)
            {
                CIDNode objN7 = new CIDNode();
                // The node uses the current ID, so ID should be set before this call, or the path
                // will carry the old value.
                objN7.ObjectID = ID;
                objN7.Type = (ushort)Constants.EObjects.GatingGroup;
                // Builds a new array one element longer, so the caller's nodes array is not
                // changed.
                CIDNode[] tempIDNode7 = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    tempIDNode7[i] = nodes[i];
                }
                tempIDNode7[tempIDNode7.Length - 1] = objN7;
                _LocationID.VersionNumber = 1;
                // The node count is stored as a byte.
                _LocationID.Count = (byte)tempIDNode7.Length;
                _LocationID.IDNode = tempIDNode7;
                RmrProtocol.C1Packet.SPayload payload7;
                // TotalSize is taken from the serialized length, so it must be computed after
                // VersionNumber, Count and IDNode are assigned.
                _LocationID.GetPayloadData(out payload7);
                _LocationID.TotalSize = payload7.Header.PayloadLength;
            }
        }
        /// <summary>
        /// Prefix match on node paths: with a local path [A,B], a request [A,B] returns this
        /// object, [A,B,C] goes to GetLocalObjectFromChild, and [A,X] or the shorter [A] returns
        /// null.
        /// </summary>
        public virtual Object GetLocalObject(CLocationID locationid)
        {
            Object localobj = null;
            CLocationID localid = this.LocationID;

            // A request shorter than this group's own path can never address it.
            if (localid.Count <= locationid.Count)
            {
                Boolean matched = true;
                for (UInt16 i = 0; i < localid.Count; i++)
                {
                    if (localid.IDNode[i].Equals(locationid.IDNode[i]) == false)
                    {
                        matched = false;
                        break;
                    }
                }

                if (matched == true)
                {
                    if (locationid.Count > localid.Count)
                    {
                        // At this level the child lookup always returns null, so deeper paths find
                        // nothing unless a subclass overrides it.
                        localobj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        localobj = this;
                    }
                }
            }

            return (localobj);
        }
        /// <summary>
        /// Uses the same prefix matching as GetLocalObject; on an exact match it copies obj's
        /// values into this group, and only a CGatingGroup argument counts as success.
        /// </summary>
        public virtual Boolean SetLocalObject(CLocationID locationid, Object obj)
        {
            Boolean success = false;
            CLocationID localid = this.LocationID;

            if (localid.Count <= locationid.Count)
            {
                Boolean matched = true;
                for (UInt16 i = 0; i < localid.Count; i++)
                {
                    if (localid.IDNode[i].Equals(locationid.IDNode[i]) == false)
                    {
                        matched = false;
                        break;
                    }
                }

                if (matched == true)
                {
                    if (locationid.Count > localid.Count)
                    {
                        success = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CGatingGroup)
                        {
                            // Assigns through SetValues, so values that fail validation are
                            // skipped and this group's location is replaced with a copy of obj's
                            // location.
                            this.SetValues((CGatingGroup)obj);
                            success = true;
                        }
                    }
                }
            }

            return (success);
        }
        /// <summary>
        /// Returns null when the location does not match or the property ID is not listed; the ID
        /// fields are returned boxed as UInt32.
        /// </summary>
        public virtual Object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            Object localobj = null;
            Object value = null;

            localobj = GetLocalObject(locationid);
            if (localobj != null)
            {
                if (localobj is CGatingGroup)
                {
                    switch (propertyid)
                    {
						case 0x0000:        //Name - Name is the user defined name that will be given to an object.
							// Reads from this instance rather than from localobj; at this level
							// the two are the same object whenever a value is returned.
							value = this.Name;
							break;
						case 0x009A:        //ID - ID is a value that will uniquely identify an object.
							value = this.ID;
							break;
						case 0x01010D:        //DevResPoolID - Device Resource Pool ID
							value = this.DevResPoolID;
							break;
						case 0x01010E:        //SubroomID - ID of the subroom
							value = this.SubroomID;
							break;
						default:
							break;
						}
                }
                else
                {

                }
            }

            return (value);
        }
        /// <summary>
        /// Converts the incoming object with Convert.ToString or Convert.ToUInt32, which can throw
        /// for values that cannot be converted or are out of range.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, Object value)
        {
            Boolean success = false;
            Object localobj = null;

            localobj = GetLocalObject(locationid);
            if (localobj != null)
            {
                if (localobj is CGatingGroup)
                {
                    switch (propertyid)
                    {
						case 0x0000:        //Name - Name is the user defined name that will be given to an object.
							this.Name = Convert.ToString(value);
							break;
						case 0x009A:        //ID - ID is a value that will uniquely identify an object.
							this.ID = Convert.ToUInt32(value);
							break;
						case 0x01010D:        //DevResPoolID - Device Resource Pool ID
							this.DevResPoolID = Convert.ToUInt32(value);
							break;
						case 0x01010E:        //SubroomID - ID of the subroom
							this.SubroomID = Convert.ToUInt32(value);
							break;
						default:
							break;
						}
					// success reports that the location matched; an unlisted property ID, or a
					// value the setter rejects, leaves the fields unchanged and still returns
					// true.
					success = true;
                }
                else
                {

                }
            }

            return (success);
        }

         protected bool IsValidName(string name)
        {
              bool isValid = true;
              // Accepts any non-null string of 0 to 256 characters; the Length < 0 test can never
              // be true.
              if ((name == null) || (name.Length < 0) || (name.Length > 256))
              {
                    isValid = false;
               }
               return(isValid);
        }
        protected bool IsValidID(UInt32 id)
        {
              bool isValid = true;
              // A UInt32 can never be below zero, so only the upper limit 4294967040 can reject
              // here.
              if ((id < 0) || (id > 4294967040))
              {
                    isValid = false;
               } 
               else if (((id-0) % 1)!=0 && id != 4294967040)
               {
                   isValid = false;
               }
               return(isValid);
        }
        /// <summary>
        /// Same rule as IsValidID: any value from 0 to 4294967040 is accepted.
        /// </summary>
        protected bool IsValidDevResPoolID(UInt32 devrespoolid)
        {
              bool isValid = true;
              if ((devrespoolid < 0) || (devrespoolid > 4294967040))
              {
                    isValid = false;
               } 
               else if (((devrespoolid-0) % 1)!=0 && devrespoolid != 4294967040)
               {
                   isValid = false;
               }
               return(isValid);
        }
        /// <summary>
        /// Same rule as IsValidID: any value from 0 to 4294967040 is accepted.
        /// </summary>
        protected bool IsValidSubroomID(UInt32 subroomid)
        {
              bool isValid = true;
              if ((subroomid < 0) || (subroomid > 4294967040))
              {
                    isValid = false;
               } 
               else if (((subroomid-0) % 1)!=0 && subroomid != 4294967040)
               {
                   isValid = false;
               }
               return(isValid);
        }
        /// <summary>
        /// Compares only the location path, using CLocationID.Equals, and ignores the name and IDs.
        /// </summary>
        public Boolean LocationIDEquals(CLocationID other)
        {
            Boolean equals = true;

            equals = _LocationID.Equals(other);

            return (equals);
        }

        /// <summary>
        /// Hook that GetLocalObject calls for paths longer than this group's own; this version
        /// always returns null.
        /// </summary>
        protected virtual Object GetLocalObjectFromChild(CLocationID locationid)
        {
            Object localobj = null;

            return(localobj);
        }
        /// <summary>
        /// Hook that SetLocalObject calls for paths longer than this group's own; this version
        /// always returns false.
        /// </summary>
        protected virtual Boolean SetLocalObjectToChild(CLocationID locationid, Object obj)
        {
            Boolean success = false;

            return (success);
        }
        #region NotifyPropertyChange Method
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called by the four field setters only after a value is accepted, even when the new value
        /// equals the old one; a null event means no listeners, and nothing is raised.
        /// </summary>
        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
