/*
 * Holds five numeric fields (Index, ID, DeviceID, PhysRoomID, DevicePoolResourceType) plus a
 * CLocationID path that places the object among other stored objects. Validated setters guard the
 * numeric fields and raise PropertyChanged. GetPayloadData serialises the fields as 15 fixed bytes
 * followed by the location's own payload, and SetPayloadData reads the same layout back, skipping
 * ID and the location when isCopy is set. SetLocationNodes builds the path by appending this
 * object's node to a parent's nodes. GetLocalObject and SetLocalObject match a requested path
 * against that path, and GetValue and SetValue use the match to read or write one field chosen by
 * property number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
    public class CDevicePoolResource : IDevicePoolResource, INotifyPropertyChanged
    {
        #region PrivateVariables
        /// <summary>
        /// Backing storage for the numeric properties. Equals, GetHashCode, IsValid and
        /// GetPayloadData read it directly, bypassing the setters.
        /// </summary>
        private SDevicePoolResource _DevicePoolResource = new SDevicePoolResource();
        /// <summary>
        /// A unique ID allows the identification of this item
        //  from other items 
        /// </summary>
        private CLocationID _LocationID = new CLocationID();

        #endregion

        #region public variables
        public byte Index
        {
            get
            {
                return this._DevicePoolResource.Index;
            }
            set
            {
                // A rejected value is dropped without an event, and an accepted one raises
                // PropertyChanged even when unchanged. IsValidIndex accepts every byte, so every
                // Index assignment is stored.
                if(this.IsValidIndex(value))
                {
                    _DevicePoolResource.Index = value;
                    this.OnPropertyChanged(nameof(this.Index));
                }
            }
        }
        public uint ID
        {
            get
            {
                return this._DevicePoolResource.ID;
            }
            set
            {
                // An ID above 4294967040 is ignored. SetLocationNodes copies the current ID into
                // the node it creates, so ID must be set before that call.
                if(this.IsValidID(value))
                {
                    this._DevicePoolResource.ID = value;
                    this.OnPropertyChanged(nameof(this.ID));
                }
            }
        }
        public uint DeviceID
        {
            get
            {
                return this._DevicePoolResource.DeviceID;
            }
            set
            {
                if(this.IsValidDeviceID(value))
                {
                    this._DevicePoolResource.DeviceID = value;
                    this.OnPropertyChanged(nameof(this.DeviceID));
                }
            }
        }
        public uint PhysRoomID
        {
            get
            {
                return this._DevicePoolResource.PhysRoomID;
            }
            set
            {
                if(this.IsValidPhysRoomID(value))
                {
                    this._DevicePoolResource.PhysRoomID = value;
                    this.OnPropertyChanged(nameof(this.PhysRoomID));
                }
            }
        }
        public ushort DevicePoolResourceType
        {
            get
            {
                return this._DevicePoolResource.DevicePoolResourceType;
            }
            set
            {
                if(this.IsValidDevicePoolResourceType(value))
                {
                    this._DevicePoolResource.DevicePoolResourceType = value;
                    this.OnPropertyChanged(nameof(this.DevicePoolResourceType));
                }
            }
        }
        public CLocationID LocationID
        {
            get
            {
                return this._LocationID;
            }
            // Stores the caller's reference as it is, so later changes through either reference
            // affect both. It does no validation and raises no PropertyChanged event.
            set
            {
                this._LocationID = value;
            }
        }
        #endregion

        #region Device Attribute Information
        public static byte Index_Max
        {
            get
            {
                return 255;
            }
        }
        public static byte Index_Min
        {
            get
            {
                return 0;
            }
        }
        public static byte Index_Default
        {
            get
            {
                return 0;
            }
        }
        public static byte Index_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte Index_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool Index_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint Index_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string Index_Description
        {
            get
            {
                return "Index is the value used to order a set of objects.";
            }
        }
        /// <summary>
        /// The *_PropertyID numbers are the keys that GetValue and SetValue switch on: 153 for
        /// Index, 154 for ID, 65780 for DeviceID, 65781 for PhysRoomID and 65782 for
        /// DevicePoolResourceType.
        /// </summary>
        public static uint Index_PropertyID
        {
            get
            {
                return 153;
            }
        }
        /// <summary>
        /// This is the same upper bound that IsValidID, IsValidDeviceID and IsValidPhysRoomID
        /// enforce.
        /// </summary>
        public static uint ID_Max
        {
            get
            {
                return 4294967040;
            }
        }
        public static uint ID_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint ID_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint ID_Increment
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
        public static uint ID_ArrayCount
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
        public static uint ID_PropertyID
        {
            get
            {
                return 154;
            }
        }
        public static uint DeviceID_Max
        {
            get
            {
                return 4294967040;
            }
        }
        public static uint DeviceID_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint DeviceID_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint DeviceID_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte DeviceID_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool DeviceID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint DeviceID_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string DeviceID_Description
        {
            get
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }
        public static uint DeviceID_PropertyID
        {
            get
            {
                return 65780;
            }
        }
        public static uint PhysRoomID_Max
        {
            get
            {
                return 4294967040;
            }
        }
        public static uint PhysRoomID_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint PhysRoomID_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint PhysRoomID_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte PhysRoomID_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool PhysRoomID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint PhysRoomID_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string PhysRoomID_Description
        {
            get
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }
        public static uint PhysRoomID_PropertyID
        {
            get
            {
                return 65781;
            }
        }
        public static ushort DevicePoolResourceType_Max
        {
            get
            {
                return 65535;
            }
        }
        public static ushort DevicePoolResourceType_Min
        {
            get
            {
                return 0;
            }
        }
        public static ushort DevicePoolResourceType_Default
        {
            get
            {
                return 0;
            }
        }
        public static ushort DevicePoolResourceType_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte DevicePoolResourceType_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool DevicePoolResourceType_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint DevicePoolResourceType_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string DevicePoolResourceType_Description
        {
            get
            {
                return "This represents an enumeration";
            }
        }
        public static uint DevicePoolResourceType_PropertyID
        {
            get
            {
                return 65782;
            }
        }
        #endregion

        #region constructor
        /// <summary>
        /// Empty class constructor
        /// </summary>
        public CDevicePoolResource()
        {
            // Zeroes every numeric field through its setter and resets the CLocationID created by
            // the field initializer. No subscriber can be attached yet, so the events go nowhere.
            this.SetDefaultValues();
        }

        /// <summary>
        /// Fill class constructor
        /// </summary>
        public CDevicePoolResource(CDevicePoolResource devicepoolresource) : this()
        {
            // Runs after this() has reset the defaults. A null source throws
            // NullReferenceException.
            this.SetValues(devicepoolresource);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~CDevicePoolResource()
        {
        }
        #endregion

        #region Public Methods
        public virtual void SetDefaultValues()
        {
            this.Index = 0;
            this.ID = 0;
            this.DeviceID = 0;
            this.PhysRoomID = 0;
            this.DevicePoolResourceType = 0;
            this.LocationID.SetDefaultValues();
        }
        public void SetValues(CDevicePoolResource devicepoolresource)
        {
            this.Index = devicepoolresource.Index;
            this.ID = devicepoolresource.ID;
            this.DeviceID = devicepoolresource.DeviceID;
            this.PhysRoomID = devicepoolresource.PhysRoomID;
            this.DevicePoolResourceType = devicepoolresource.DevicePoolResourceType;
            // The location is copied by serialising the source's CLocationID and loading those
            // bytes into a fresh instance. As a result the two objects do not share one
            // CLocationID, unlike after assigning through the LocationID setter.
            C1Packet.SPayload locationidpayload;
            devicepoolresource.LocationID.GetPayloadData(out locationidpayload);
            this.LocationID = new CLocationID();
            this.LocationID.SetPayloadData(locationidpayload, false);
        }
        public override bool Equals(object other)
        {
            // Compares all five numeric fields and then hands the location comparison to
            // CLocationID.Equals. A null or another type gives false.
            return ((other is CDevicePoolResource)
                    && (this._DevicePoolResource.Index == ((CDevicePoolResource)(other))._DevicePoolResource.Index)
                    && (this._DevicePoolResource.ID == ((CDevicePoolResource)(other))._DevicePoolResource.ID)
                    && (this._DevicePoolResource.DeviceID == ((CDevicePoolResource)(other))._DevicePoolResource.DeviceID)
                    && (this._DevicePoolResource.PhysRoomID == ((CDevicePoolResource)(other))._DevicePoolResource.PhysRoomID)
                    && (this._DevicePoolResource.DevicePoolResourceType == ((CDevicePoolResource)(other))._DevicePoolResource.DevicePoolResourceType)
                    && (this._LocationID.Equals(((CDevicePoolResource)(other))._LocationID)));
        }
        public override int GetHashCode()
        {
            unchecked
            {
                // Combines the five numeric fields with a 17/31 accumulation. LocationID is left
                // out, but equal objects still hash alike because Equals compares these same
                // fields. With all fields zero, each field hash is 0 and the result is 17 × 31^5 =
                // 486695567.
                int hash = 17;
                hash = hash * 31 + this._DevicePoolResource.Index.GetHashCode();
                hash = hash * 31 + this._DevicePoolResource.ID.GetHashCode();
                hash = hash * 31 + this._DevicePoolResource.DeviceID.GetHashCode();
                hash = hash * 31 + this._DevicePoolResource.PhysRoomID.GetHashCode();
                hash = hash * 31 + this._DevicePoolResource.DevicePoolResourceType.GetHashCode();
                return hash;
            }
        }
        /// <summary>
        ///  This method tests all the object to make sure
        ///  it is a valid object
        /// </summary>
        public virtual bool IsValid()
        {
            // The checks are joined with ||, so one passing field check is enough for true.
            return IsValidIndex(this._DevicePoolResource.Index)
                   || IsValidID(this._DevicePoolResource.ID)
                   || IsValidDeviceID(this._DevicePoolResource.DeviceID)
                   || IsValidPhysRoomID(this._DevicePoolResource.PhysRoomID)
                  || IsValidDevicePoolResourceType(this._DevicePoolResource.DevicePoolResourceType);
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool bSuccess = true;

            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.DevicePoolResource, 1);
    
            try 
            {
                // The location payload is built first because its length is needed to size the
                // outer buffer.
                C1Packet.SPayload locationidpayload;
                _LocationID.GetPayloadData(out locationidpayload);

	            uint ByteIndex = 0;
                // The fixed part is 15 bytes: 1 for Index, 4 each for ID, DeviceID and PhysRoomID,
                // and 2 for DevicePoolResourceType. The location's payload length is added to
                // that, so a 20-byte location payload gives a 35-byte buffer.
                uint PayloadLength = 1+4+4+4+2 + locationidpayload.Header.PayloadLength;

                payload.Payload = new byte[PayloadLength];
        
                // Index is one byte written directly. ByteIndex then points at offset 1, where
                // ID's four bytes begin.
                payload.Payload[ByteIndex++] = _DevicePoolResource.Index;
                BitConverter.GetBytes(_DevicePoolResource.ID).CopyTo(payload.Payload, ByteIndex);
                ByteIndex += 4;
                BitConverter.GetBytes(_DevicePoolResource.DeviceID).CopyTo(payload.Payload, ByteIndex);
                ByteIndex += 4;
                BitConverter.GetBytes(_DevicePoolResource.PhysRoomID).CopyTo(payload.Payload, ByteIndex);
                ByteIndex += 4;
                BitConverter.GetBytes(_DevicePoolResource.DevicePoolResourceType).CopyTo(payload.Payload, ByteIndex);
                ByteIndex += 2;

                // The location's serialised payload starts at offset 15, right after the fixed
                // fields, and SetPayloadData reads it back from the same offset.
                C1Packet.PayloadToByteArray(locationidpayload).CopyTo(payload.Payload, ByteIndex);
                ByteIndex += locationidpayload.Header.PayloadLength;

                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception, including one from the location serialisation, gives false and
                // leaves the payload partly filled.
                bSuccess = false;
            }

            return(bSuccess);
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool bSuccess = true;

            // Only DevicePoolResource payloads are accepted. Any other type returns false and
            // leaves all fields untouched.
            if(payload.Header.PayloadType == (ushort)Constants.EPayloadType.DevicePoolResource)
            {
                try
                {
	                uint ByteIndex = 0;

                    Index  = payload.Payload[ByteIndex++];
                    // With isCopy set, the stored ID is kept, but ByteIndex still advances by 4 so
                    // that DeviceID and the later fields are read from their correct offsets.
                    if(!isCopy)
                    {
                        ID  = BitConverter.ToUInt32(payload.Payload, (int)ByteIndex);
                    }
                    ByteIndex += 4;
                    DeviceID  = BitConverter.ToUInt32(payload.Payload, (int)ByteIndex);
                    ByteIndex += 4;
                    PhysRoomID  = BitConverter.ToUInt32(payload.Payload, (int)ByteIndex);
                    ByteIndex += 4;
                    DevicePoolResourceType  = BitConverter.ToUInt16(payload.Payload, (int)ByteIndex);
                    ByteIndex += 2;
                    // The location is loaded only when isCopy is false. ByteArrayToPayload takes
                    // ByteIndex by reference, starting at 15, and the result is loaded into the
                    // existing CLocationID in place.
                    if(!isCopy)
                    {
	                    C1Packet.SPayload locationidpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref ByteIndex);
                        LocationID.SetPayloadData(locationidpayload, isCopy);
                    }
                }
                catch
                {
                    // A short or malformed buffer throws part-way through. Fields read before the
                    // failure keep their new values, and false is returned.
                    bSuccess = false;
                }
            }
            else
            {
                bSuccess = false;
            }

            return(bSuccess);
        }

        /// <summary>
        /// This method allows the setting of the location nodes
        /// that identify where this object resides in
        /// relationship to other objects in the data storage system.
        /// Depending upon if the object self identifies or not
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // When addNode is false, the location is left unchanged.
            if(addNode)
            {
                // The new node identifies this object by its current ID and the DevicePoolResource
                // object type, and it becomes the last entry of the path.
                CIDNode idnode = new CIDNode();
                idnode.ObjectID = ID;
                idnode.Type = (ushort)Constants.EObjects.DevicePoolResource;

                // A new array one element longer than nodes is built, so the caller's array is not
                // modified. With two parent nodes, the path becomes three nodes and Count is 3.
                CIDNode[] siblingNodes = new CIDNode[nodes.Length + 1];

                for(int index = 0; index < nodes.Length; index++)
                {
                    siblingNodes[index] = nodes[index];
                }

                siblingNodes[siblingNodes.Length - 1] = idnode;

                LocationID.VersionNumber = 1;
                // The cast keeps only the low 8 bits, so a path of 256 nodes would store Count 0.
                LocationID.Count = (byte)siblingNodes.Length;
                LocationID.IDNode = siblingNodes;

                C1Packet.SPayload LocationIDPayload;
                // Serialised after VersionNumber, Count and IDNode are set, so TotalSize reflects
                // the new path's payload length.
                LocationID.GetPayloadData(out LocationIDPayload);
                LocationID.TotalSize = LocationIDPayload.Header.PayloadLength;
            }
        }

        /// <summary>
        ///  This purpose of this method is to find the object
        ///  in this class identified by the location id
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object returnObj = null;

            CLocationID localLocationID = this.LocationID;

            // The requested path must be at least as deep as this object's path. A shorter request
            // cannot point at this object or below it, so it yields null.
            if(localLocationID.Count <= locationid.Count)  // Yep, the levels are correct
            {
                bool bSameObject = true;
                // Compares this object's nodes with the leading nodes of the request using
                // CIDNode.Equals. With a local path of [A,B], the requests [A,B] and [A,B,C] match
                // but [A,C] does not. With an empty local path the loop is skipped and any request
                // matches.
                for(ushort nodeIndex = 0; nodeIndex < localLocationID.Count; nodeIndex++)
                {
                    if(!localLocationID.IDNode[nodeIndex].Equals(locationid.IDNode[nodeIndex]))
                    {
                        bSameObject = false;
                        break;
                    }
                }

                if(bSameObject)  // Yep its the object
                {
                    // A deeper request is handed to GetLocalObjectFromChild, which returns null in
                    // this class. A match at exactly the same depth returns this object.
                    if(locationid.Count > localLocationID.Count) // if we need to go down farther
                    {
                        returnObj =  this.GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        returnObj = this;
                    }
                }
            }

            return(returnObj);
        }
        /// <summary>
        ///  This purpose of this method is to find the object
        ///  in this class identified by the location id
        ///  and reset it to another instance of the same type
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool bSuccess = false;

            CLocationID localLocationID = this.LocationID;

            if(localLocationID.Count <= locationid.Count)  // Yep, the levels are correct
            {
                bool bSameObject = true;
                for(ushort nodeIndex = 0; nodeIndex < localLocationID.Count; nodeIndex++)
                {
                    if(!localLocationID.IDNode[nodeIndex].Equals(locationid.IDNode[nodeIndex]))
                    {
                        bSameObject = false;
                        break;
                    }
                }

                if(bSameObject)  // Yep its the object
                {
                    // Uses the same path match as GetLocalObject. A deeper path goes to
                    // SetLocalObjectToChild, which returns false here.
                    if(locationid.Count > localLocationID.Count) // if we need to go down farther
                    {
                        bSuccess =  this.SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // At exact depth, the values of obj are copied into this instance through
                        // SetValues rather than replacing it. An obj of any other type gives
                        // false.
                        if(obj is CDevicePoolResource)
                        {
                            SetValues((CDevicePoolResource)obj);
                            bSuccess = true;
                        }
                    }
                }
            }

            return(bSuccess);
        }

        /// <summary>
        ///  This purpose of this method is to find the value using the
        ///  location ID and the property within the object
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object obj = null;

            //  Need to check this class's list and see if the item
            //  identified by the location id is contained here.
            object temp = GetLocalObject(locationid);
            if(temp != null)  // We found the local object
            {
                // The values below are read from this instance. An unknown propertyid or an
                // unmatched path returns null, and each value is boxed as its own type (byte, uint
                // or ushort).
                if(temp is CDevicePoolResource)
                {
                    switch(propertyid)
                    {
                        case 153:
                            obj = this.Index;
                            break;
                        case 154:
                            obj = this.ID;
                            break;
                        case 65780:
                            obj = this.DeviceID;
                            break;
                        case 65781:
                            obj = this.PhysRoomID;
                            break;
                        case 65782:
                            obj = this.DevicePoolResourceType;
                            break;
                    }
                }
            }

            return(obj);
        }

        /// <summary>
        ///  This purpose of this method is to find the value using the
        ///  location ID and the property within the object and set its value.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool bSuccess = false;

            //  Need to check this class's list and see if the item
            //  identified by the location id is contained here.
            object temp = GetLocalObject(locationid);
            if(temp != null)  // We found the local object
            {
                if(temp is CDevicePoolResource)
                {
                    // Convert.ToByte, ToUInt32 and ToUInt16 throw for a value that is outside the
                    // target type's range or not convertible, and nothing here catches that
                    // exception.
                    switch(propertyid)
                    {
                        case 153:
                            this.Index = Convert.ToByte(value);
                            break;
                        case 154:
                            this.ID = Convert.ToUInt32(value);
                            break;
                        case 65780:
                            this.DeviceID = Convert.ToUInt32(value);
                            break;
                        case 65781:
                            this.PhysRoomID = Convert.ToUInt32(value);
                            break;
                        case 65782:
                            this.DevicePoolResourceType = Convert.ToUInt16(value);
                            break;
                    }

                    // Returns true once the path matched, even for an unknown propertyid or a
                    // value the setter rejected. For example, property 154 with 4294967295
                    // converts fine, the ID setter ignores it, and the result is still true.
                    bSuccess = true;
                }
            }

            return(bSuccess);
        }

        #endregion

        #region private Methods
        protected bool IsValidIndex(byte index)
	    {
            bool bValue = true;

            // The range covers every byte, so every Index value is accepted.
            if((index < 0) || (index > 255))
	        {
                bValue = false;
	        }
            else if(((index - 0) % 1 != 0) && (index != 255))
	        {
                bValue = false;
	        }

            return bValue;
        }
        protected bool IsValidID(uint id)
	    {
            bool bValue = true;

            // For a uint only the upper bound can reject a value: 4294967040 passes and 4294967041
            // fails.
            if((id < 0) || (id > 4294967040))
	        {
                bValue = false;
	        }
            else if(((id - 0) % 1 != 0) && (id != 4294967040))
	        {
                bValue = false;
	        }

            return bValue;
        }
        protected bool IsValidDeviceID(uint deviceid)
	    {
            bool bValue = true;

            // Uses the same 0 to 4294967040 range as IsValidID.
            if((deviceid < 0) || (deviceid > 4294967040))
	        {
                bValue = false;
	        }
            else if(((deviceid - 0) % 1 != 0) && (deviceid != 4294967040))
	        {
                bValue = false;
	        }

            return bValue;
        }
        protected bool IsValidPhysRoomID(uint physroomid)
	    {
            bool bValue = true;

            // Uses the same 0 to 4294967040 range as IsValidID.
            if((physroomid < 0) || (physroomid > 4294967040))
	        {
                bValue = false;
	        }
            else if(((physroomid - 0) % 1 != 0) && (physroomid != 4294967040))
	        {
                bValue = false;
	        }

            return bValue;
        }
        protected bool IsValidDevicePoolResourceType(ushort devicepoolresourcetype)
	    {
            bool bValue = true;

            // Every ushort lies between 0 and 65535, so every type value is accepted.
            if((devicepoolresourcetype < 0) || (devicepoolresourcetype > 65535))
	        {
                bValue = false;
	        }
            else if(((devicepoolresourcetype - 0) % 1 != 0) && (devicepoolresourcetype != 65535))
	        {
                bValue = false;
	        }

            return bValue;
        }
        #endregion

        #region overridable methods
        /// <summary>
        /// This method is used to allow a genaral method within this class access to
        ///  all elements stored within it within a child class to access all of its
        ///  properties in a general method within this class
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            // This method is virtual so a derived class can resolve paths deeper than this
            // object's own. Here it returns null, so GetLocalObject yields null for any deeper
            // request.
            object returnObj = null;

            return(returnObj);
        }

        /// <summary>
        ///  This method is used to allow a genaral method within this class to set
        ///  all elements stored within it within a child class to access all of its
        ///  properties in a general method within this class value.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            // Returns false here, so SetLocalObject fails for any deeper path unless a derived
            // class overrides this method.
            bool bSuccess = false;

            return(bSuccess);
        }
        #endregion

        #region LocationID methods and events
        public bool LocationIDEquals(CLocationID other)
        {
            bool bSame = true;

            // The result depends only on CLocationID.Equals, and the initial true is always
            // replaced.
            bSame = this._LocationID.Equals(other);

            return(bSame);
        }
        #endregion

        #region Events
        /// <summary>
        /// PropertyChangedEventHandler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // The null check means that raising the event with no subscribers does nothing.
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        /// <summary>
        /// Pack = 1 gives 15 bytes without padding, in the same order as the fixed part of the
        /// payload.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SDevicePoolResource
        {
            public byte Index;
            public uint ID;
            public uint DeviceID;
            public uint PhysRoomID;
            public ushort DevicePoolResourceType;
        }
    }
}
