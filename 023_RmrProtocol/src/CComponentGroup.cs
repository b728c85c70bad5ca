/*
 * Represents a component group that has a name, an ID, a property ID, a selection flag, a group
 * type, a location path and an array of member CIDList objects. Scalar setters check each value
 * with an IsValid* method, and accepted values raise PropertyChanged. GetPayloadData and
 * SetPayloadData convert the group to and from a C1Packet payload, and both use one fixed field
 * order. SetLocationNodes builds this group's location path and passes it down to the members.
 * GetLocalObject, GetValue and their setter twins then resolve a path to this group or to a
 * member, and read or write properties by numeric property id.
 */
namespace RmrProtocol
{
    using System;
    using System.Collections.Generic;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.ComponentModel;

    /// <summary>
    /// The scalar fields live in _ComponentGroup, and the location and members are held separately.
    /// Each public scalar setter stores a value only if its validator accepts it.
    /// </summary>
    public class CComponentGroup : IComponentGroup, System.ComponentModel.INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// The layout attributes only matter for interop marshalling. The wire format is built one
        /// field at a time in GetPayloadData, not from this struct's layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SComponentGroup
        {
            public string Name; 
            public uint ID; 
            public uint PropertyID; 
            public bool IsSelected; 
            public ushort LogicalComponentGrpType; 
        }
        
        // Fields
        private SComponentGroup _ComponentGroup = new SComponentGroup();
        /// <summary>
        /// Member groups in order. Their order decides which member answers first in
        /// GetLocalObjectFromChild and SetLocalObjectToChild.
        /// </summary>
        private CIDList[] _MemberIDs;
        /// <summary>
        /// Kept equal to _MemberIDs.Length by the MemberIDs setter and by SetPayloadData, and
        /// written to the payload as the member count. Anything that replaces _MemberIDs directly
        /// must update it too.
        /// </summary>
        private uint _MemberIDsCount;
        private CLocationID _LocationID = new CLocationID();
        #endregion
        #region Constructors and Destructors
        /// <summary>
        /// Name is set before SetDefaultValues runs, and the member array starts empty, so a new
        /// group has no members.
        /// </summary>
        public CComponentGroup()
        {
            _ComponentGroup.Name = string.Empty;
            _MemberIDsCount = 0;
            _MemberIDs = new CIDList[_MemberIDsCount];
            SetDefaultValues();
        }

        /// <summary>
        /// Starts from defaults, then copies the source through the public setters, so values the
        /// validators reject keep their default.
        /// </summary>
        public CComponentGroup(CComponentGroup componentgroup) : 
                this()
        {
            SetValues(componentgroup);
        }

        ~CComponentGroup()
        {
        }

        #endregion
        #region Accessors

        public string Name
        {
            get { return _ComponentGroup.Name; }

            // An invalid value (null, or longer than 256 characters) is dropped silently: the
            // field keeps its old value and no event fires. A valid value raises PropertyChanged
            // even when it equals the current value.
            set
            {
                if (IsValidName(value))
                {
                    _ComponentGroup.Name = value;
                    OnPropertyChanged("Name");
                }
            }

        }

        public uint ID
        {
            get { return _ComponentGroup.ID; }

            set
            {
                if (IsValidID(value))
                {
                    _ComponentGroup.ID = value;
                    OnPropertyChanged("ID");
                }
            }

        }

        public uint PropertyID
        {
            get { return _ComponentGroup.PropertyID; }

            set
            {
                if (IsValidPropertyID(value))
                {
                    _ComponentGroup.PropertyID = value;
                    OnPropertyChanged("PropertyID");
                }
            }

        }

        public bool IsSelected
        {
            get { return _ComponentGroup.IsSelected; }

            set
            {
                if (IsValidIsSelected(value))
                {
                    _ComponentGroup.IsSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }

        }

        public ushort LogicalComponentGrpType
        {
            get { return _ComponentGroup.LogicalComponentGrpType; }

            set
            {
                if (IsValidLogicalComponentGrpType(value))
                {
                    _ComponentGroup.LogicalComponentGrpType = value;
                    OnPropertyChanged("LogicalComponentGrpType");
                }
            }

        }

        /// <summary>
        /// Unlike the scalar properties, this setter does no validation and raises no
        /// PropertyChanged.
        /// </summary>
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }

        public CIDList[] MemberIDs
        {
            get { return _MemberIDs; }
            // Stores the caller's array reference and updates the count. A null value throws
            // NullReferenceException at value.Length before the count changes, but after the field
            // has been set to null.
            set 
            {
                _MemberIDs = value;
                _MemberIDsCount = (uint)value.Length;
            }
        }


        #endregion
        #region Methods

        /// <summary>
        /// Static metadata for each property: range, default, step, precision, read-only flag,
        /// array count, description and numeric property id. The *_PropertyID values are the same
        /// numbers the switches in GetValue and SetValue use.
        /// </summary>
        public static uint Name_Max
        {
            get { return 256; }
        }        
        public static uint Name_Min
        {
            get { return 0; }
        }        
        public static uint Name_Default
        {
            get { return 1; }
        }        
        public static uint Name_Increment
        {
            get { return 1; }
        }
        public static Byte Name_Precision
        {
            get { return 1; }
        }
        public static bool Name_ReadOnly
        {
            get { return false; }
        }
        public static uint Name_ArrayCount
        { 
            get { return 0; }
        }
        public static string Name_Description
        {
            get { return "Name is the user defined name that will be given to an object."; }
        }
        public static uint Name_PropertyID
        { 
            get { return 0; }
        }
        /// <summary>
        /// Same upper bound that IsValidID checks, so changing one without the other makes them
        /// disagree.
        /// </summary>
        public static uint ID_Max
        {
            get { return 4294967040; }
        }        
        public static uint ID_Min
        {
            get { return 0; }
        }        
        public static uint ID_Default
        {
            get { return 0; }
        }        
        public static uint ID_Increment
        {
            get { return 1; }
        }
        public static Byte ID_Precision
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
        /// 154, 158, 162 and 65752, together with Name's 0, are the keys that GetValue and SetValue
        /// accept.
        /// </summary>
        public static uint ID_PropertyID
        { 
            get { return 154; }
        }
        public static uint PropertyID_Max
        {
            get { return 4294967040; }
        }        
        public static uint PropertyID_Min
        {
            get { return 0; }
        }        
        public static uint PropertyID_Default
        {
            get { return 0; }
        }        
        public static uint PropertyID_Increment
        {
            get { return 1; }
        }
        public static Byte PropertyID_Precision
        {
            get { return 1; }
        }
        public static bool PropertyID_ReadOnly
        {
            get { return false; }
        }
        public static uint PropertyID_ArrayCount
        { 
            get { return 0; }
        }
        public static string PropertyID_Description
        {
            get { return "PropertyID will hold the enumeration for a property or overridden property."; }
        }
        public static uint PropertyID_PropertyID
        { 
            get { return 158; }
        }

        public static bool IsSelected_Max
        {
            get { return true; }
        }        
        public static bool IsSelected_Min
        {
            get { return false; }
        }        
        public static bool IsSelected_Default
        {
            get { return false; }
        }        
        public static bool IsSelected_Increment
        {
            get { return true; }
        }
        public static Byte IsSelected_Precision
        {
            get { return 1; }
        }
        public static bool IsSelected_ReadOnly
        {
            get { return false; }
        }
        public static uint IsSelected_ArrayCount
        { 
            get { return 0; }
        }
        public static string IsSelected_Description
        {
            get { return "IsSelected will tell if the object is selected"; }
        }
        public static uint IsSelected_PropertyID
        { 
            get { return 162; }
        }
        public static ushort LogicalComponentGrpType_Max
        {
            get { return 65535; }
        }
        
        public static ushort LogicalComponentGrpType_Min
        {
            get { return 0; }
        }
        
        public static ushort LogicalComponentGrpType_Default
        {
            get { return 0; }
        }
        
        public static ushort LogicalComponentGrpType_Increment
        {
            get { return 1; }
        }
        public static Byte LogicalComponentGrpType_Precision
        {
            get { return 1; }
        }
        public static bool LogicalComponentGrpType_ReadOnly
        {
            get { return false; }
        }
        public static uint LogicalComponentGrpType_ArrayCount
        {
            get { return 0; }
        }
        public static string LogicalComponentGrpType_Description
        {
            get { return "Enumeration"; }
        }
        public static uint LogicalComponentGrpType_PropertyID
        {
            get { return 65752; }
        }



        /// <summary>
        /// Resets through the public setters, so each reset raises PropertyChanged. The member
        /// array is rebuilt empty, which leaves the loop with nothing to fill.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            Name = "";
            ID = 0;
            PropertyID = 0;
            IsSelected = false;
            LogicalComponentGrpType = 0;
            LocationID.SetDefaultValues();
            _MemberIDsCount = 0;
            MemberIDs = new CIDList[_MemberIDsCount];
            for (int i = 0; i < _MemberIDs.Length; i++)
            {
                MemberIDs[i] = new CIDList();
                MemberIDs[i].ID = (uint)i;
            }
        }

        /// <summary>
        /// Scalars pass through the validating setters. MemberIDs stores the source's array
        /// reference, so both groups afterwards share one members array, and a change to an element
        /// shows in both.
        /// </summary>
        public void SetValues(CComponentGroup componentgroup)
        {
            Name = componentgroup.Name;
            ID = componentgroup.ID;
            PropertyID = componentgroup.PropertyID;
            IsSelected = componentgroup.IsSelected;
            LogicalComponentGrpType = componentgroup.LogicalComponentGrpType;
            LocationID = componentgroup.LocationID;
            MemberIDs = componentgroup.MemberIDs;
        }

        /// <summary>
        /// Two groups are equal when all five scalar fields match, their locations compare equal,
        /// and their member arrays have the same length with equal elements in order.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is CComponentGroup && (_ComponentGroup.Name == ((CComponentGroup)other)._ComponentGroup.Name) && (_ComponentGroup.ID == ((CComponentGroup)other)._ComponentGroup.ID) && (_ComponentGroup.PropertyID == ((CComponentGroup)other)._ComponentGroup.PropertyID) && (_ComponentGroup.IsSelected == ((CComponentGroup)other)._ComponentGroup.IsSelected) && (_ComponentGroup.LogicalComponentGrpType == ((CComponentGroup)other)._ComponentGroup.LogicalComponentGrpType) && _LocationID.Equals(((CComponentGroup)other)._LocationID) && MemberIDsEquals(((CComponentGroup)other)._MemberIDs);
        }

        /// <summary>
        /// Returns the identity hash inherited from object, not one built from the fields Equals
        /// compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The per-field checks are joined with logical OR, so one passing field check makes the
        /// result true.
        /// </summary>
        public virtual bool IsValid()
        {
            return IsValidName(_ComponentGroup.Name) || IsValidID(_ComponentGroup.ID) || IsValidPropertyID(_ComponentGroup.PropertyID) || IsValidIsSelected(_ComponentGroup.IsSelected) || IsValidLogicalComponentGrpType(_ComponentGroup.LogicalComponentGrpType);
        }

        /// <summary>
        /// Builds the payload bytes in this order: name sub-payload, ID (4 bytes), PropertyID (4),
        /// IsSelected (1), LogicalComponentGrpType (2), location sub-payload, member count (4),
        /// then each member's sub-payload. SetPayloadData reads the same order, so the two must
        /// change together. Any exception returns false and can leave the payload half filled.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool b_return = true;
            uint binPos = 0;
            C1Packet.SPayload name;
            C1Packet.SPayload locationid;
            uint memberidsSize = 0;
    
            // The payload header is set up as a ComponentGroup payload before anything can throw,
            // so even a failed call yields a typed payload.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.ComponentGroup, 1);
            try
            {
                // Add the string to the payload array
                name = C1Packet.CreateStringPayload(_ComponentGroup.Name, 0);
    
                // The location and every member are serialized first, so their lengths are known
                // before the byte array is allocated.
                _LocationID.GetPayloadData(out locationid);
    
                // Create an array of payload data
                C1Packet.SPayload[] memberids = new C1Packet.SPayload[_MemberIDs.Length];
    
                // memberidsSize adds up the members' PayloadLength values. For example, three
                // members of 20 bytes each give 60.
                for (int i = 0; i < _MemberIDs.Length; i++)
                {
                    _MemberIDs[i].GetPayloadData(out memberids[i]);
                    memberidsSize += memberids[i].Header.PayloadLength;
                }
    
                //      Allocate the payload array and copy the data into the payload
    
                binPos = 0;
                // Works out to name + location + members + 15 fixed bytes. For example, a 10-byte
                // name, a 30-byte location and 60 bytes of members give 115 bytes.
                int size = (int)((name.Header.PayloadLength + 4) + 4 + 1 + 2 + locationid.Header.PayloadLength + 4 + memberidsSize);
                payload.Payload = new Byte[size];
    
                
                // Add string
                C1Packet.PayloadToByteArray(name).CopyTo(payload.Payload, binPos);
                // binPos moves by each sub-payload's header length after its bytes are copied, so
                // the next field starts right after it.
                binPos += name.Header.PayloadLength;
                
                // BitConverter writes in the machine's byte order, which is little-endian on
                // common .NET platforms, and ToUInt32 in SetPayloadData reads it back the same
                // way.
                BitConverter.GetBytes(_ComponentGroup.ID).CopyTo(payload.Payload, binPos);
                binPos += sizeof(uint);
                
                BitConverter.GetBytes(_ComponentGroup.PropertyID).CopyTo(payload.Payload, binPos);
                binPos += sizeof(uint);
                
                // BitConverter.GetBytes(bool) returns one byte, which matches sizeof(bool) and the
                // 1 in the size sum.
                BitConverter.GetBytes(_ComponentGroup.IsSelected).CopyTo(payload.Payload, binPos);
                binPos += sizeof(bool);
                
                BitConverter.GetBytes(_ComponentGroup.LogicalComponentGrpType).CopyTo(payload.Payload, binPos);
                binPos += sizeof(ushort);
                
                
                
                C1Packet.PayloadToByteArray(locationid).CopyTo(payload.Payload, binPos);
                binPos += locationid.Header.PayloadLength;
                
                // The count comes from the field, not from memberids.Length, so it depends on the
                // two being kept in sync.
                BitConverter.GetBytes(_MemberIDsCount).CopyTo(payload.Payload, binPos);
                binPos += sizeof(uint);
                
                for (int i = 0; i < memberids.Length; i++)
                {
                    C1Packet.PayloadToByteArray(memberids[i]).CopyTo(payload.Payload, binPos);
                    binPos += memberids[i].Header.PayloadLength;
           
                }
    
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any failure while serializing, including one inside a nested GetPayloadData
                // call, is reported only as false.
                b_return = false;
            }
            return b_return;
        }

        /// <summary>
        /// Decodes bytes written by GetPayloadData, keeping binPos as the read cursor. With isCopy
        /// set, Name, ID and LocationID are not assigned, but their bytes are still stepped over so
        /// the later fields line up. isCopy is also passed on to each member.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool b_return = true;
            uint binPos = 0;
            // A payload of any other type is rejected before any field changes.
            if (payload.Header.PayloadType == (uint)Constants.EPayloadType.ComponentGroup)
            {
                try
                {
                    // Get the string object
                    C1Packet.SPayload temp = C1Packet.ByteArrayToPayload(payload.Payload, ref binPos);
                    // The name sub-payload is always parsed, because ByteArrayToPayload moves
                    // binPos past it even when the value is not stored.
                    if (!isCopy)
                    {
                        Name = Encoding.UTF8.GetString(temp.Payload);
                    }
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)binPos);
                    }
                    // The cursor moves past ID whether or not it was assigned.
                    binPos += sizeof(uint);
                    PropertyID = BitConverter.ToUInt32(payload.Payload, (int)binPos);
                    binPos += sizeof(uint);
                    IsSelected = BitConverter.ToBoolean(payload.Payload, (int)binPos);
                    binPos += sizeof(bool);
                    LogicalComponentGrpType = BitConverter.ToUInt16(payload.Payload, (int)binPos);
                    binPos += sizeof(ushort);
      
                    // Get the CLocationID object
                    C1Packet.SPayload tempLocationID = C1Packet.ByteArrayToPayload(payload.Payload, ref binPos);
                    // The location bytes were already consumed above, so skipping the assignment
                    // leaves the cursor correct.
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(tempLocationID, isCopy);
                    }
                    
                    // The count comes from untrusted bytes, so it is checked before it sizes an
                    // allocation.
                    uint memberIDsCount = BitConverter.ToUInt32(payload.Payload, (int)binPos);
                    binPos += sizeof(uint);
                    
                    // Each member occupies at least one byte of the remaining payload
                    if (memberIDsCount > (uint)payload.Payload.Length - binPos)
                    {
                        return false;
                    }
                    // If the check fails, fields decoded earlier (Name, ID, PropertyID and so on)
                    // keep their new values while the members stay as they were. For example, a
                    // count of 20 with 10 bytes left returns false here.
                    _MemberIDsCount = memberIDsCount;
                    
                    // The old members are replaced. The count and the array are both set before
                    // any member is parsed.
                    _MemberIDs = new CIDList[_MemberIDsCount];
                    for (int i = 0; i < _MemberIDsCount; i++)
                    {
                        // Get the CIDList[] object
                        C1Packet.SPayload tempMemberIDs = C1Packet.ByteArrayToPayload(payload.Payload, ref binPos);
                        MemberIDs[i] = new CIDList();
                        // When a member fails, the loop stops and the later slots stay null, with
                        // the count still set to the full number.
                        if (!MemberIDs[i].SetPayloadData(tempMemberIDs, isCopy))
                        {
                            b_return = false;
                            break;
                        }
                    }     
           
                }
                catch
                {
                    // Any exception part-way through leaves the fields decoded before it in place.
                    b_return = false;
                }
            }
            else
            {
                b_return = false;
            }
            return b_return;
        }

        /// <summary>
        /// Extends the parent's path with a node for this group (its current ID and the
        /// ComponentGroup object type), then pushes the result down to every member. Call it after
        /// ID is final, because the node copies ID at this point. With addNode false, the existing
        /// path is kept and only passed to the members.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.ComponentGroup;
                // Copies the parent nodes into a new array one longer, so the caller's array is
                // left unchanged. For example, 3 parent nodes give 4 nodes, with this group last.
                CIDNode[] tempNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    tempNodes[i] = nodes[i];
                }
                tempNodes[tempNodes.Length - 1] = node;
                
                LocationID.VersionNumber = 1;
                // Count is a byte, so a path longer than 255 nodes wraps.
                LocationID.Count = (byte)tempNodes.Length;
                LocationID.IDNode = tempNodes;
                
                // Calculate the payload total size
                C1Packet.SPayload temp;
                // Serializes the location only to learn its length, which is stored as TotalSize.
                LocationID.GetPayloadData(out temp);
                LocationID.TotalSize = temp.Header.PayloadLength;
            }

            // Members receive this group's full path and extend it themselves.
            foreach (CIDList id in _MemberIDs)
            {
                id.SetLocationNodes(LocationID.IDNode);
            }
        }

        /// <summary>
        /// Matches by prefix. With own path [A,B] and query [A,B], the result is this group. A
        /// query [A,B,C] is handed to the members. A query [A], or any query that differs within
        /// the first two nodes, returns null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object retObj = null;

            CLocationID localLocationID = LocationID;
            
            
            // A query shorter than this group's own path cannot point at this group or below it.
            if (localLocationID.Count <= locationid.Count)
            {
                bool isFound = true;
                
                for (ushort i = 0; i < localLocationID.Count; i++)
                {
                    if (localLocationID.IDNode[i].Equals(locationid.IDNode[i]) == false)
                    {
                        isFound = false;
                        break;
                    }
                }
                
                if (isFound)
                {
                    // A longer query that matches the prefix points at something below, and the
                    // first member that resolves it wins.
                    if (locationid.Count > localLocationID.Count)
                    {
                        retObj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        retObj = this;
                    }
                }
            }
            
            return retObj;
        }

        /// <summary>
        /// Uses the same prefix match as GetLocalObject. At an exact match it accepts only a
        /// CComponentGroup and copies it in with SetValues, which also replaces LocationID and
        /// shares obj's member array. A deeper path goes to the members. It returns false when
        /// nothing matched.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool b_result = false;
            
            
            CLocationID localLocationID = LocationID;
            
            if (localLocationID.Count <= locationid.Count)
            {
                bool isFound = true;
                
                for (ushort i = 0; i < localLocationID.Count; i++)
                {
                    if (!localLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isFound = false;
                        break;
                    }
                }
                
                if (isFound)
                {
                    if (locationid.Count > localLocationID.Count)
                    {
                        b_result = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // Any other object type at this group's own path leaves the group
                        // unchanged and returns false.
                        if (obj is CComponentGroup)
                        {
                            SetValues((CComponentGroup)obj);
                            b_result = true;
                        }
                    }
                }
            }
            
            return b_result;
        }

        /// <summary>
        /// Resolves the path first. An unknown path, an unknown property id or an unexpected object
        /// type returns null.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object returnValue = null;
            object tempObj = GetLocalObject(locationid);
            
            if (tempObj != null)
            {
                // When a group is resolved, the value is read from this instance's own fields,
                // using the ids listed in the *_PropertyID metadata.
                if (tempObj is CComponentGroup)
                {
                    switch (propertyid)
                    {
                        case 0: returnValue = Name; break;
                        case 154: returnValue = ID; break;
                        case 158: returnValue = PropertyID; break;
                        case 162: returnValue = IsSelected; break;
                        case 65752: returnValue = LogicalComponentGrpType; break;
                        default: break;
                    }
                }
                else if (tempObj is CIDList)
                {
                    returnValue = ((CIDList)tempObj).GetValue(locationid, propertyid);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Values are converted with Convert, which can throw for input that cannot be converted or
        /// does not fit, and nothing here catches that.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool returnValue = false;
            object tempObj = GetLocalObject(locationid);
    
            if (tempObj != null)
            {
                if (tempObj is CComponentGroup)
                {
                    switch (propertyid)
                    {
                        case 0: Name = Convert.ToString(value); break;
                        case 154: ID = Convert.ToUInt32(value); break;
                        case 158: PropertyID = Convert.ToUInt32(value); break;
                        case 162: IsSelected = Convert.ToBoolean(value); break;
                        case 65752: LogicalComponentGrpType = Convert.ToUInt16(value); break;
                        default: break;
                    }
                    // For a group this is true even when propertyid matched no case or the setter
                    // rejected the value, so true only means the path resolved to a group.
                    returnValue = true;
                }
                else if (tempObj is CIDList)
                {
                    returnValue = ((CIDList)tempObj).SetValue(locationid, propertyid, value);
                }
            }
            return returnValue;
        }
        
        /// <summary>
        /// Null is rejected, and lengths from 0 to 256 characters pass, matching Name_Min and
        /// Name_Max.
        /// </summary>
        protected bool IsValidName(string name)
        {
            bool retVal = true;
            if (!(name != null && name.Length >= 0 && (name.Length <= 256)))
            {
                retVal = false;
            }
            return retVal;
        }
        
        /// <summary>
        /// For a uint only the upper bound can reject a value: 4294967040 passes and 4294967041
        /// fails. The step test uses step 1, so every remainder is 0.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool retVal = true;
            if (id < 0 || id > 4294967040)
            {
                retVal = false;
            }
            else if (((id - 0) % 1) != 0 && id != 4294967040)
            {
                retVal = false;
            }
            return retVal;
        }
        
        protected bool IsValidPropertyID(uint propertyid)
        {
            bool retVal = true;
            if (propertyid < 0 || propertyid > 4294967040)
            {
                retVal = false;
            }
            else if (((propertyid - 0) % 1) != 0 && propertyid != 4294967040)
            {
                retVal = false;
            }
            return retVal;
        }
        
        protected bool IsValidIsSelected(bool isselected)
        {
            return true;
        }
        
        /// <summary>
        /// The bounds cover the whole ushort range, so every ushort value passes.
        /// </summary>
        protected bool IsValidLogicalComponentGrpType(ushort logicalcomponentgrptype)
        {
            bool retVal = true;
            if (logicalcomponentgrptype < 0 || logicalcomponentgrptype > 65535)
            {
                retVal = false;
            }
            else if (((logicalcomponentgrptype - 0) % 1) != 0 && logicalcomponentgrptype != 65535)
            {
                retVal = false;
            }
            return retVal;
        }
        
        /// <summary>
        /// Replaces the member array with _MemberIDsCount fresh, empty CIDList objects.
        /// </summary>
        private void SetMemberIDsArray()
        {
            _MemberIDs = new CIDList[_MemberIDsCount];
            for (long y = 0; y < _MemberIDsCount; y++)
            {
                _MemberIDs[y] = new CIDList();
            }
        }
        
        public bool LocationIDEquals(CLocationID other)
        {
            bool retval = true;
            retval = _LocationID.Equals(other);
            return retval;
        }
        
        /// <summary>
        /// A length mismatch fails at once. Otherwise elements are compared in order and the loop
        /// stops at the first unequal pair.
        /// </summary>
        public bool MemberIDsEquals(CIDList[] other)
        {
            bool retval = true;
            if (other.Length != _MemberIDs.Length)
            {
                return false;
            }
            for (int x = 0; x < other.Length; x++)
            {
                retval = _MemberIDs[x].Equals(other[x]);
                if (!retval)
                {
                    break;
                }
            }
            return retval;
        }

        /// <summary>
        /// Asks each member in array order and returns the first non-null answer, or null if no
        /// member resolves the path.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            object retObj = null;
            
            if (retObj == null)
            {
                for (int i = 0; i < _MemberIDs.Length; i++)
                {

                    retObj = _MemberIDs[i].GetLocalObject(locationid);

                    if (retObj != null)
                    {
                        break;
                    }
                }
            }

            
            return retObj;
        }

        /// <summary>
        /// Offers the object to each member in array order and stops at the first one that accepts
        /// it.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool b_result = false;
            
            if (b_result == false)
            {

                for (int i = 0; i < _MemberIDs.Length; i++)
                {
                    b_result = _MemberIDs[i].SetLocalObject(locationid, obj);

                    if (b_result)
                    {
                        break;
                    }
                }
            }
            
            return b_result;
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first, so a subscriber that detaches between the null
        /// check and the call cannot cause a null invocation.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
        #endregion
    }
}
