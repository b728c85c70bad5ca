/*
 * Holds one controller allocation record and moves it between property form and a byte payload.
 * The record is an ID, a device ID, a port index and a physical room ID, packed in a private
 * struct, plus a separate CLocationID. Each numeric setter clamps the value, validates it, stores
 * it and raises PropertyChanged. SetPayloadData reuses those setters, muting per-property events
 * through the shared _SendNotification flag and raising one aggregate event at the end.
 * GetLocalObject and SetLocalObject route a CLocationID path to this instance by prefix-matching
 * its node list, and GetValue and SetValue go through GetLocalObject before touching a property
 * chosen by its numeric property ID.
 */
namespace IxteLix
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    public class CControllerAllocationObj : IControllerAllocationObj, INotifyPropertyChanged
    {
        // internal data
        private CControllerAllocationObj.SControllerAllocationObj _ControllerAllocationObj = new CControllerAllocationObj.SControllerAllocationObj();
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// When false, OnPropertyChanged raises nothing; SetPayloadData lowers it for a batch
        /// update and sets it back both on success and in its catch block, so it must not be left
        /// false.
        /// </summary>
        private bool _SendNotification = true;

        // constructors / destructor
        public CControllerAllocationObj()
        {
            // Runs the property setters, so the defaults pass the same clamp and validation as any
            // caller's value.
            this.SetDefaultValues();
        }

        public CControllerAllocationObj(CControllerAllocationObj controllerallocationobj)
            : this()
        {
            // this() has already applied defaults and reset LocationID, so SetValues overwrites a
            // fully initialized instance.
            this.SetValues(controllerallocationobj); 
        }

        // destructor
        ~CControllerAllocationObj()
        {
        }


        // properties
        public UInt32 ID
        {
            get
            {
                return this._ControllerAllocationObj.ID;
            }
            set
            {
                UInt32 valueIn = value;
                // ID_Max is 4294967000, below UInt32.MaxValue (4294967295), so for example
                // 4294967100 is stored as 4294967000 rather than rejected.
                if (valueIn > IxteLix.CControllerAllocationObj.ID_Max)
                    valueIn = IxteLix.CControllerAllocationObj.ID_Max;
                if (valueIn < IxteLix.CControllerAllocationObj.ID_Min)
                    valueIn = IxteLix.CControllerAllocationObj.ID_Min;

                // After clamping the value is inside the range and the increment is 1, so this
                // check passes; if it ever failed, the old value would stay and no event would
                // fire.
                if (this.IsValidID(valueIn))
                {
                    this._ControllerAllocationObj.ID = valueIn;
                    this.OnPropertyChanged("ID");
                }
            } 
        }

        public UInt32 DeviceID
        {
            get
            {
                return this._ControllerAllocationObj.DeviceID;
            }
            set
            {
                UInt32 valueIn = value;
                if (valueIn > IxteLix.CControllerAllocationObj.DeviceID_Max)
                    valueIn = IxteLix.CControllerAllocationObj.DeviceID_Max;
                if (valueIn < IxteLix.CControllerAllocationObj.DeviceID_Min)
                    valueIn = IxteLix.CControllerAllocationObj.DeviceID_Min;

                if (this.IsValidDeviceID(valueIn))
                {
                    this._ControllerAllocationObj.DeviceID = valueIn;
                    this.OnPropertyChanged("DeviceID");
                }
            } 
        }

        public byte PortIndex
        {
            get
            {
                return this._ControllerAllocationObj.PortIndex;
            }
            set
            {
                byte valueIn = value;
                // PortIndex_Min and PortIndex_Max are 0 and 255, the whole byte range, so these
                // two clamps never change the value.
                if (valueIn > IxteLix.CControllerAllocationObj.PortIndex_Max)
                    valueIn = IxteLix.CControllerAllocationObj.PortIndex_Max;
                if (valueIn < IxteLix.CControllerAllocationObj.PortIndex_Min)
                    valueIn = IxteLix.CControllerAllocationObj.PortIndex_Min;

                if (this.IsValidPortIndex(valueIn))
                {
                    this._ControllerAllocationObj.PortIndex = valueIn;
                    this.OnPropertyChanged("PortIndex");
                }
            } 
        }

        public UInt32 PhysRoomID
        {
            get
            {
                return this._ControllerAllocationObj.PhysRoomID;
            }
            set
            {
                UInt32 valueIn = value;
                if (valueIn > IxteLix.CControllerAllocationObj.PhysRoomID_Max)
                    valueIn = IxteLix.CControllerAllocationObj.PhysRoomID_Max;
                if (valueIn < IxteLix.CControllerAllocationObj.PhysRoomID_Min)
                    valueIn = IxteLix.CControllerAllocationObj.PhysRoomID_Min;

                if (this.IsValidPhysRoomID(valueIn))
                {
                    this._ControllerAllocationObj.PhysRoomID = valueIn;
                    this.OnPropertyChanged("PhysRoomID");
                }
            } 
        }

        public CLocationID LocationID
        {
            get
            {
                return this._LocationID;
            }
            set
            {
                // Stores the caller's reference as is and raises no PropertyChanged event, unlike
                // the numeric setters.
                this._LocationID = value;
            } 
        }



        // Constants
        public static UInt32 ID_Max { get { return 4294967000; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_Increment { get { return 1; } }
        public static byte ID_Precision { get { return 1; } }
        public static bool ID_ReadOnly { get { return false; } }
        public static UInt32 ID_ArrayCount { get { return 0; } }
        public static string ID_Description { get { return @"ID is a value that will uniquely identify an object."; } }
        public static UInt32 ID_PropertyID { get { return 154; } }
        public static UInt32 DeviceID_Max { get { return 4294967000; } }
        public static UInt32 DeviceID_Min { get { return 0; } }
        public static UInt32 DeviceID_Default { get { return 0; } }
        public static UInt32 DeviceID_Increment { get { return 1; } }
        public static byte DeviceID_Precision { get { return 1; } }
        public static bool DeviceID_ReadOnly { get { return false; } }
        public static UInt32 DeviceID_ArrayCount { get { return 0; } }
        public static string DeviceID_Description { get { return @"ID of device this controller is attached to"; } }
        public static UInt32 DeviceID_PropertyID { get { return 65819; } }
        public static byte PortIndex_Max { get { return 255; } }
        public static byte PortIndex_Min { get { return 0; } }
        public static byte PortIndex_Default { get { return 0; } }
        public static byte PortIndex_Increment { get { return 1; } }
        public static byte PortIndex_Precision { get { return 1; } }
        public static bool PortIndex_ReadOnly { get { return false; } }
        public static UInt32 PortIndex_ArrayCount { get { return 0; } }
        public static string PortIndex_Description { get { return @"Index of serial port controller is connected to"; } }
        public static UInt32 PortIndex_PropertyID { get { return 65820; } }
        public static UInt32 PhysRoomID_Max { get { return 4294967000; } }
        public static UInt32 PhysRoomID_Min { get { return 0; } }
        public static UInt32 PhysRoomID_Default { get { return 0; } }
        public static UInt32 PhysRoomID_Increment { get { return 1; } }
        public static byte PhysRoomID_Precision { get { return 1; } }
        public static bool PhysRoomID_ReadOnly { get { return false; } }
        public static UInt32 PhysRoomID_ArrayCount { get { return 0; } }
        public static string PhysRoomID_Description { get { return @"ID of Phys Room where controller is allocated"; } }
        public static UInt32 PhysRoomID_PropertyID { get { return 65821; } }

        // user-defined functions
        public virtual void SetDefaultValues()
        {
            ID = CControllerAllocationObj.ID_Default;
            DeviceID = CControllerAllocationObj.DeviceID_Default;
            PortIndex = CControllerAllocationObj.PortIndex_Default;
            PhysRoomID = CControllerAllocationObj.PhysRoomID_Default;

            // Called on the existing CLocationID object rather than assigning a new one, so the
            // reference held in _LocationID stays the same.
            LocationID.SetDefaultValues();

            return;
        }

        /// <summary>
        /// Copies field by field through the setters, so each value is clamped and raises its own
        /// PropertyChanged; controllerallocationobj must not be null.
        /// </summary>
        public void SetValues(CControllerAllocationObj controllerallocationobj)
        {
            ID = controllerallocationobj.ID;
            DeviceID = controllerallocationobj.DeviceID;
            PortIndex = controllerallocationobj.PortIndex;
            PhysRoomID = controllerallocationobj.PhysRoomID;

            // Builds a new CLocationID from the source's location instead of assigning the
            // source's reference.
            LocationID = new CLocationID(controllerallocationobj.LocationID);
            
            return;
        }

        public override bool Equals(object other)
        {
            // Compares the raw stored fields of both objects plus their locations via
            // CLocationID.Equals; the is-test makes a null or other-typed argument return false
            // before any cast.
            return (other is CControllerAllocationObj
                && this._ControllerAllocationObj.ID.Equals(((CControllerAllocationObj)other)._ControllerAllocationObj.ID)
                && this._ControllerAllocationObj.DeviceID.Equals(((CControllerAllocationObj)other)._ControllerAllocationObj.DeviceID)
                && this._ControllerAllocationObj.PortIndex.Equals(((CControllerAllocationObj)other)._ControllerAllocationObj.PortIndex)
                && this._ControllerAllocationObj.PhysRoomID.Equals(((CControllerAllocationObj)other)._ControllerAllocationObj.PhysRoomID)
                && this._LocationID.Equals(((CControllerAllocationObj)other)._LocationID)
                );
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return (this.IsValidID(this._ControllerAllocationObj.ID)
                || this.IsValidDeviceID(this._ControllerAllocationObj.DeviceID)
                || this.IsValidPortIndex(this._ControllerAllocationObj.PortIndex)
                || this.IsValidPhysRoomID(this._ControllerAllocationObj.PhysRoomID)
                );
        }
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retVal = true;

            // The header type is set before the try, so the header is initialized even if packing
            // later fails and false is returned.
            C1Packet.InitPayload(out payload, (byte)Constants.EPayloadType.ControllerAllocationObj, 3);

            try
            {
                C1Packet.SPayload LocationIDPayload;
                // The location is serialized first because its length decides the size of the
                // buffer below.
                this._LocationID.GetPayloadData(out LocationIDPayload);


                UInt32 index = 0;
                // 13 bytes are ID (4) + DeviceID (4) + PortIndex (1) + PhysRoomID (4); with a
                // location payload length of, say, 20, the buffer is 33 bytes: ID at 0–3, DeviceID
                // 4–7, PortIndex 8, PhysRoomID 9–12, location from 13.
                UInt32 fullpayloadlength = (13 // all fixed length except for CLocationID
                    + LocationIDPayload.Header.PayloadLength);
                payload.Payload = new byte[fullpayloadlength];

                // BitConverter writes in the machine's byte order, and SetPayloadData reads back
                // with matching BitConverter calls, so both ends must share that byte order.
                BitConverter.GetBytes(this._ControllerAllocationObj.ID).CopyTo(payload.Payload, index);
                index += sizeof(UInt32);
                BitConverter.GetBytes(this._ControllerAllocationObj.DeviceID).CopyTo(payload.Payload, index);
                index += sizeof(UInt32);
                payload.Payload[index++] = this._ControllerAllocationObj.PortIndex;
                BitConverter.GetBytes(this._ControllerAllocationObj.PhysRoomID).CopyTo(payload.Payload, index);
                index += sizeof(UInt32);
                C1Packet.PayloadToByteArray(LocationIDPayload).CopyTo(payload.Payload, index);
                index += LocationIDPayload.Header.PayloadLength;

                // Recomputes the header length from the filled Payload array once all bytes are in
                // place.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception while packing is swallowed; the caller learns of it only through
                // the false return.
                retVal = false;
            }

            return retVal;
        }

        
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool retVal = true;
            // A payload of another type is rejected with false before any field is touched.
            if (payload.Header.PayloadType == (byte)Constants.EPayloadType.ControllerAllocationObj)
            {
                try
                {
                    // turn off individual property change firing
                    if (sendNotifications == false)
                        this._SendNotification = false;

                    UInt32 index = 0;
                    // With isCopy true the payload's ID is skipped, but index still advances past
                    // its 4 bytes, so later fields are read at their right offsets and this object
                    // keeps its own ID.
                    if (isCopy == false)
                    {
                        this.ID = BitConverter.ToUInt32(payload.Payload, (int)index);

                    }
                    index += sizeof(UInt32);
                    this.DeviceID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += sizeof(UInt32);
                    // Incoming values go through the property setters, so out-of-range numbers are
                    // clamped just as for a direct assignment.
                    this.PortIndex = payload.Payload[index++];
                    this.PhysRoomID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += sizeof(UInt32);
                    // ByteArrayToPayload advances index past the location sub-payload; it is
                    // parsed even when isCopy is true but only applied to LocationID when it is
                    // false.
                    C1Packet.SPayload LocationIDPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    if (isCopy == false)
                    {
                        this.LocationID.SetPayloadData(LocationIDPayload, isCopy, sendNotifications);
                    }
                    

                    // turn back on and send single property change event
                    if (sendNotifications == false)
                    {
                        this._SendNotification = true;
                        // One aggregate event named after the class replaces the per-property
                        // events that were muted.
                        this.OnPropertyChanged("ControllerAllocationObj");
                    }
                }
                catch
                {
                    // Fields set before the failure keep their new values; only the notification
                    // flag is restored and false returned, with no aggregate event.
                    if (sendNotifications == false)
                        this._SendNotification = true;
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }
            return (retVal);
        }
        
        /// <summary>
        /// Appends a node for this object (its ID and the ControllerAllocationObj type code) to the
        /// given path and makes the result this object's location; nodes must be non-null when
        /// addNode is true, and with addNode false nothing changes.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // add current node
            if (addNode == true)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = this.ID;
                node.Type = (ushort)Constants.EObjects.ControllerAllocationObj;
                // create temp new array
                CIDNode[] temp = new CIDNode[nodes.Length + 1];
                // copy values
                {
                    int j = 0;
                    for (; j < nodes.Length; ++j)
                    {
                        temp[j] = nodes[j];
                    }
                }
                // add node
                temp[temp.Length-1] = node;
                // update
                this.LocationID.VersionNumber = 1;
                // For example, a two-node path becomes three nodes and Count becomes 3; the cast
                // keeps the node count in one byte.
                this.LocationID.Count = (byte)temp.Length;
                this.LocationID.IDNode = temp;
                // calculate new size of locationid
                C1Packet.SPayload LocationIDPayload;
                // TotalSize is derived by serializing the updated location and reading its payload
                // length, so this must come after the IDNode assignment.
                this.LocationID.GetPayloadData(out LocationIDPayload);
                this.LocationID.TotalSize = LocationIDPayload.Header.PayloadLength;
            }

            return;
        }
        
        /// <summary>
        /// Returns this object when locationid equals this object's location, hands a longer path
        /// that starts with this location to GetLocalObjectFromChild, and returns null for a
        /// shorter or non-matching path.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object obj = null;

            CLocationID tempLocationID = this.LocationID;

            // check if we are really the object
            if (tempLocationID.Count <= locationid.Count)
            {
                bool isMatch = true;
                for (ushort i=0; i < tempLocationID.Count; ++i)
                {
                    if (tempLocationID.IDNode[i].Equals(locationid.IDNode[i]) == false)
                    {
                        isMatch = false;
                        break;
                    }
                }
                // if this is the right object...
                if (isMatch == true)
                {
                    // get value from contained classes
                    if (locationid.Count > tempLocationID.Count)
                    {
                        // In this class GetLocalObjectFromChild returns null, so a longer path
                        // yields null unless a subclass overrides it.
                        obj = this.GetLocalObjectFromChild(locationid);
                    }
                    // this is the object
                    else
                    {
                        obj = this;
                    }
                }
            }

            return (obj);
        }

        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool retVal = false;

            // Uses the same prefix match as GetLocalObject to decide whether the write targets
            // this object or a child.
            CLocationID tempLocationID = this.LocationID;

            // see if we are the object
            if (tempLocationID.Count <= locationid.Count)
            {
                bool isMatch = true;
                for (ushort i = 0; i < tempLocationID.Count; ++i)
                {
                    if (!tempLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isMatch = false;
                        break;
                    }
                }
                // if this is the right object...
                if (isMatch == true)
                {
                    // get value from contained classes
                    if (locationid.Count > tempLocationID.Count)
                    {
                        retVal = this.SetLocalObjectToChild(locationid, obj);
                    }
                    // this is the object
                    else
                    {
                        // An object of any other type leaves this instance unchanged and the
                        // method returns false.
                        if (obj is CControllerAllocationObj)
                        {
                            this.SetValues((CControllerAllocationObj)obj);
                            retVal = true;
                        }
                    }
                }
            }
            
            return (retVal);
        }
        
        /// <summary>
        /// Resolves locationid through GetLocalObject, then reads from this instance the property
        /// whose ID matches: 154 ID, 65819 DeviceID, 65820 PortIndex, 65821 PhysRoomID; an unknown
        /// ID or unmatched path returns null.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object obj = null;

            // get the correct object
            object tempObj = this.GetLocalObject(locationid);
            if (tempObj != null)
            {
                // if we are looking at an object of the is type...
                if (tempObj is CControllerAllocationObj)
                {
                    switch (propertyid)
                    {
                        case 154:
                            obj = this.ID;
                            break;
                        case 65819:
                            obj = this.DeviceID;
                            break;
                        case 65820:
                            obj = this.PortIndex;
                            break;
                        case 65821:
                            obj = this.PhysRoomID;
                            break;
                    }
                }
            }
            
            return (obj);
        }
        
        /// <summary>
        /// Converts value with Convert.ToUInt32 or Convert.ToByte, which throw for values that
        /// cannot convert or fall outside the target type (for example 300 for PortIndex); the
        /// exception is not caught here.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool retVal = false;

            // get the correct object
            object tempObj = this.GetLocalObject(locationid);
            if (tempObj != null)
            {
                // if we are looking at an object of the is type...
                if (tempObj is CControllerAllocationObj)
                {
                    switch (propertyid)
                    {
                        case 154:
                            this.ID = Convert.ToUInt32(value);
                            break;
                        case 65819:
                            this.DeviceID = Convert.ToUInt32(value);
                            break;
                        case 65820:
                            this.PortIndex = Convert.ToByte(value);
                            break;
                        case 65821:
                            this.PhysRoomID = Convert.ToUInt32(value);
                            break;
                    }
                    // Set whenever the path resolves to this type, including when propertyid
                    // matches no case and nothing was written.
                    retVal = true;
                }
            }

            return (retVal);
        }
        

        // validation routines
        protected Boolean IsValidID(UInt32 id)
        {
            Boolean retVal = true;

            if (id < CControllerAllocationObj.ID_Min || id > CControllerAllocationObj.ID_Max)
            {
                retVal = false;
            }
            else
            {
                if ((id - CControllerAllocationObj.ID_Min) % CControllerAllocationObj.ID_Increment != 0
                    && id != CControllerAllocationObj.ID_Max)
                {
                    retVal = false;
                }
            }

            return (retVal);
        }
        /// <summary>
        /// Same range and grid test as IsValidID, using the DeviceID limits.
        /// </summary>
        protected Boolean IsValidDeviceID(UInt32 deviceid)
        {
            Boolean retVal = true;

            if (deviceid < CControllerAllocationObj.DeviceID_Min || deviceid > CControllerAllocationObj.DeviceID_Max)
            {
                retVal = false;
            }
            else
            {
                if ((deviceid - CControllerAllocationObj.DeviceID_Min) % CControllerAllocationObj.DeviceID_Increment != 0
                    && deviceid != CControllerAllocationObj.DeviceID_Max)
                {
                    retVal = false;
                }
            }

            return (retVal);
        }
        /// <summary>
        /// Same range and grid test as IsValidID, using the PortIndex limits.
        /// </summary>
        protected Boolean IsValidPortIndex(byte portindex)
        {
            Boolean retVal = true;

            if (portindex < CControllerAllocationObj.PortIndex_Min || portindex > CControllerAllocationObj.PortIndex_Max)
            {
                retVal = false;
            }
            else
            {
                if ((portindex - CControllerAllocationObj.PortIndex_Min) % CControllerAllocationObj.PortIndex_Increment != 0
                    && portindex != CControllerAllocationObj.PortIndex_Max)
                {
                    retVal = false;
                }
            }

            return (retVal);
        }
        /// <summary>
        /// Same range and grid test as IsValidID, using the PhysRoomID limits.
        /// </summary>
        protected Boolean IsValidPhysRoomID(UInt32 physroomid)
        {
            Boolean retVal = true;

            if (physroomid < CControllerAllocationObj.PhysRoomID_Min || physroomid > CControllerAllocationObj.PhysRoomID_Max)
            {
                retVal = false;
            }
            else
            {
                if ((physroomid - CControllerAllocationObj.PhysRoomID_Min) % CControllerAllocationObj.PhysRoomID_Increment != 0
                    && physroomid != CControllerAllocationObj.PhysRoomID_Max)
                {
                    retVal = false;
                }
            }

            return (retVal);
        }

        /// <summary>
        /// Compares the location alone through CLocationID.Equals, ignoring the scalar fields.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
			bool retVal = true;
            retVal = this._LocationID.Equals(other);
            return (retVal);
        }
        /// <summary>
        /// Hook for subclasses holding nested objects; here every path longer than this object's
        /// location resolves to nothing.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            return null;
        }
        /// <summary>
        /// Write-side counterpart; returning false makes SetLocalObject report failure for deeper
        /// paths.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            return false;
        }

        // INotifyPropertyChanged management routines
        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises nothing when no handler is attached or while SetPayloadData has muted
        /// notifications.
        /// </summary>
        protected virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null && this._SendNotification == true)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        /// <summary>
        /// Copies from the RmrProtocol_V2 type after defaults are applied; each value goes through
        /// the setters, and the location is built as a new CLocationID.
        /// </summary>
        public CControllerAllocationObj(RmrProtocol_V2.CControllerAllocationObj obj)
            : this()
        {
            this.DeviceID = obj.DeviceID;

            this.ID = obj.ID;

            this.PhysRoomID = obj.PhysRoomID;

            this.PortIndex = obj.PortIndex;

            this.LocationID = new CLocationID(obj.LocationID);
        }
        /// <summary>
        /// This constructor does not copy ID, so ID keeps ID_Default (0) from this().
        /// </summary>
        public CControllerAllocationObj(RmrProtocol.CControllerAllocationObj obj)
            : this()
        {
            this.DeviceID = obj.DeviceID;

            this.PhysRoomID = obj.PhysRoomID;

            this.PortIndex = obj.PortIndex;

            this.LocationID = new CLocationID(obj.LocationID);
        }
        // internal structure
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SControllerAllocationObj
        {
            /// <summary>
            /// With Pack = 1 on this struct these fields sit back to back with no padding, 13 bytes
            /// in the same order GetPayloadData writes them.
            /// </summary>
            public UInt32 ID;
            public UInt32 DeviceID;
            public byte PortIndex;
            public UInt32 PhysRoomID;
        }
    }
}
