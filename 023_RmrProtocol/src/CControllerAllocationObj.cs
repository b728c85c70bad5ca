/*
 * Holds three IDs (DeviceID, PortIndex and PhysRoomID) plus a CLocationID path, and converts them
 * to and from a C1Packet payload. Field writes pass through validating setters that raise
 * PropertyChanged only when the value is accepted. GetValue and SetValue resolve a path through
 * GetLocalObject before picking a field by property ID 65819 to 65821. The path node this object
 * adds for itself is keyed by PhysRoomID, not DeviceID, so PhysRoomID should be set before
 * SetLocationNodes is called.
 */
using System.Runtime.InteropServices;
using System;
using System.ComponentModel;

namespace RmrProtocol
{
    public class CControllerAllocationObj : IControllerAllocationObj, INotifyPropertyChanged
    {
        /// <summary>
        /// Packed to 4 + 1 + 4 = 9 bytes, the fixed prefix GetPayloadData writes before the nested
        /// path.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SControllerAllocationObj
        {
            // Private Variable Fields
            public UInt32 DeviceID;
            public byte PortIndex;
            public UInt32 PhysRoomID;
        }
        /// <summary>
        /// Backing store read directly by Equals; every other write goes through the property
        /// setters.
        /// </summary>
        private SControllerAllocationObj _ControllerAllocationObj = new SControllerAllocationObj();
        private CLocationID _LocationID = new CLocationID();

        /// <summary>
        /// Starts all three IDs at 0 via SetDefaultValues and resets the path in place.
        /// </summary>
        public CControllerAllocationObj()
        {
            SetDefaultValues();
        }
        /// <summary>
        /// Copy constructor: applies defaults first, then takes the source's three IDs and a fresh
        /// copy of its path.
        /// </summary>
        public CControllerAllocationObj(CControllerAllocationObj controllerallocationobj)
            : this()
        {
            SetValues(controllerallocationobj);
        }
        ~CControllerAllocationObj()
        {
        }

        #region Public Struct Get/Set Methods
        /// <summary>
        /// Values above 4294967040 are dropped silently; the field keeps its previous value and no
        /// event fires.
        /// </summary>
        public UInt32 DeviceID
        {
            get { return _ControllerAllocationObj.DeviceID; }
            set
            {
                // If the value is valid, then assign it and
                // throw a property changed event
                if (IsValidDeviceID(value))
                {
                    _ControllerAllocationObj.DeviceID = value;
                    OnPropertyChanged("DeviceID");
                }
            }
        }
        /// <summary>
        /// Every byte is in range, so each assignment stores the value and raises PropertyChanged.
        /// </summary>
        public byte PortIndex
        {
            get { return _ControllerAllocationObj.PortIndex; }
            set
            {
                // If the value is valid, then assign it and
                // throw a property changed event
                if (IsValidPortIndex(value))
                {
                    _ControllerAllocationObj.PortIndex = value;
                    OnPropertyChanged("PortIndex");
                }
            }
        }
        /// <summary>
        /// Same upper bound as DeviceID. SetLocationNodes keys the own node by this value, but a
        /// change here does not move the existing path.
        /// </summary>
        public UInt32 PhysRoomID
        {
            get { return _ControllerAllocationObj.PhysRoomID; }
            set
            {
                // If the value is valid, then assign it and
                // throw a property changed event
                if (IsValidPhysRoomID(value))
                {
                    _ControllerAllocationObj.PhysRoomID = value;
                    OnPropertyChanged("PhysRoomID");
                }
            }
        }
        #endregion

        #region Public Instance Methods
        /// <summary>
        /// This metadata is mirrored by hand in the IsValid* literals, SetDefaultValues and the
        /// GetValue/SetValue cases; keep them in step when editing.
        /// </summary>
        public static UInt32 DeviceID_Max { get { return 4294967040; } }
        public static UInt32 DeviceID_Min { get { return 0; } }
        public static UInt32 DeviceID_Default { get { return 0; } }
        public static UInt32 DeviceID_Increment { get { return 1; } }
        public static byte DeviceID_Precision { get { return 1; } }
        public static bool DeviceID_ReadOnly { get { return false; } }
        public static UInt32 DeviceID_ArrayCount { get { return 0; } }
        public static string DeviceID_Description { get { return "ID of device this controller is attached to"; } }
        public static UInt32 DeviceID_PropertyID { get { return 65819; } }
        public static byte PortIndex_Max { get { return 255; } }
        public static byte PortIndex_Min { get { return 0; } }
        public static byte PortIndex_Default { get { return 0; } }
        public static byte PortIndex_Increment { get { return 1; } }
        public static byte PortIndex_Precision { get { return 1; } }
        public static bool PortIndex_ReadOnly { get { return false; } }
        public static UInt32 PortIndex_ArrayCount { get { return 0; } }
        public static string PortIndex_Description { get { return "Index of serial port controller is connected to"; } }
        public static UInt32 PortIndex_PropertyID { get { return 65820; } }
        public static UInt32 PhysRoomID_Max { get { return 4294967040; } }
        public static UInt32 PhysRoomID_Min { get { return 0; } }
        public static UInt32 PhysRoomID_Default { get { return 0; } }
        public static UInt32 PhysRoomID_Increment { get { return 1; } }
        public static byte PhysRoomID_Precision { get { return 1; } }
        public static bool PhysRoomID_ReadOnly { get { return false; } }
        public static UInt32 PhysRoomID_ArrayCount { get { return 0; } }
        public static string PhysRoomID_Description { get { return "ID of Phys Room where controller is allocated"; } }
        public static UInt32 PhysRoomID_PropertyID { get { return 65821; } }
        /// <summary>
        /// Goes through the setters, so subscribers attached before a later call see three
        /// PropertyChanged events; the path object is reset, not replaced.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            DeviceID = 0;
            PortIndex = 0;
            PhysRoomID = 0;
            LocationID.SetDefaultValues();
        }
        /// <summary>
        /// Copies the three IDs, then rebuilds the path by encoding the source's LocationID and
        /// decoding it into a new CLocationID assigned here. A null argument throws
        /// NullReferenceException at the first read.
        /// </summary>
        public void SetValues(CControllerAllocationObj controllerallocationobj)
        {
            DeviceID = controllerallocationobj.DeviceID;
            PortIndex = controllerallocationobj.PortIndex;
            PhysRoomID = controllerallocationobj.PhysRoomID;
            C1Packet.SPayload idsPayload;
            controllerallocationobj.LocationID.GetPayloadData(out idsPayload);
            LocationID = new CLocationID();
            LocationID.SetPayloadData(idsPayload, false);
        }
        /// <summary>
        /// Requires the same type, equal IDs and an equal path per CLocationID.Equals.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is CControllerAllocationObj
                && _ControllerAllocationObj.DeviceID == ((CControllerAllocationObj)other)._ControllerAllocationObj.DeviceID
                && _ControllerAllocationObj.PortIndex == ((CControllerAllocationObj)other)._ControllerAllocationObj.PortIndex
                && _ControllerAllocationObj.PhysRoomID == ((CControllerAllocationObj)other)._ControllerAllocationObj.PhysRoomID
                && _LocationID.Equals(((CControllerAllocationObj)other)._LocationID);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public virtual bool IsValid()
        {
            return IsValidDeviceID(_ControllerAllocationObj.DeviceID) ||
            IsValidPortIndex(_ControllerAllocationObj.PortIndex) ||
            IsValidPhysRoomID(_ControllerAllocationObj.PhysRoomID);
        }
        /// <summary>
        /// Layout: DeviceID at 0, PortIndex at 4, PhysRoomID at 5, nested path from 9, with
        /// integers in BitConverter's host byte order. Exceptions are caught and reported as false,
        /// with payload already typed as ControllerAllocationObj.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            UInt32 dest_offset;
            UInt32 packetSize;
            C1Packet.SPayload idsPayload;

            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.ControllerAllocationObj, 1);
            try
            {
                _LocationID.GetPayloadData(out idsPayload);

                dest_offset = 0;
                // 9 is the size of the three fixed fields; the nested path's length comes from its
                // header.
                packetSize = 9 + idsPayload.Header.PayloadLength;
                payload.Payload = new byte[packetSize];

                BitConverter.GetBytes(_ControllerAllocationObj.DeviceID).CopyTo(payload.Payload, dest_offset);
                dest_offset += sizeof(UInt32);
                // The single byte moves dest_offset from 4 to 5, so PhysRoomID lands at offset 5.
                payload.Payload[dest_offset++] = _ControllerAllocationObj.PortIndex;
                BitConverter.GetBytes(_ControllerAllocationObj.PhysRoomID).CopyTo(payload.Payload, dest_offset);
                dest_offset += sizeof(UInt32);

                C1Packet.PayloadToByteArray(idsPayload).CopyTo(payload.Payload, dest_offset);
                dest_offset += idsPayload.Header.PayloadLength;

                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }

            return result;
        }
        /// <summary>
        /// Mirrors GetPayloadData: the type must be ControllerAllocationObj, or the call returns
        /// false at once. Fields load through the setters in write order; with isCopy true, the
        /// path after offset 9 is not decoded.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            UInt32 src_offset;
            C1Packet.SPayload idsPayload;

            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.ControllerAllocationObj)
            {
                try
                {
                    src_offset = 0;
                    DeviceID = BitConverter.ToUInt32(payload.Payload, (int)src_offset);
                    src_offset += sizeof(UInt32);
                    PortIndex = payload.Payload[src_offset++];
                    PhysRoomID = BitConverter.ToUInt32(payload.Payload, (int)src_offset);
                    src_offset += sizeof(UInt32);

                    if (!isCopy)
                    {
                        // Decoding of the path starts at offset 9; src_offset is passed by ref to
                        // ByteArrayToPayload.
                        idsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref src_offset);
                        LocationID.SetPayloadData(idsPayload, isCopy);
                    }
                }
                catch
                {
                    // A short buffer throws partway, leaving any IDs already read assigned.
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Appends a node of type ControllerAllocationObj, whose ObjectID is the current
        /// PhysRoomID, to a copy of the parent nodes and stores the result as the path. Example:
        /// parents [A] with PhysRoomID 7 give [A, {7, ControllerAllocationObj}] and Count 2.
        /// Nothing happens when addNode is false, and a null nodes array throws
        /// NullReferenceException.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            CIDNode tempNode;
            CIDNode[] tempNodes;
            C1Packet.SPayload idsPayload;

            if (addNode)
            {
                tempNode = new CIDNode();
                tempNode.ObjectID = PhysRoomID;
                tempNode.Type = (ushort)Constants.EObjects.ControllerAllocationObj;

                tempNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    tempNodes[i] = nodes[i];
                }
                tempNodes[tempNodes.Length - 1] = tempNode;

                LocationID.VersionNumber = 1;
                // A byte cast, so more than 255 total nodes wrap around; 256 nodes store Count 0.
                LocationID.Count = (byte)tempNodes.Length;
                LocationID.IDNode = tempNodes;
                LocationID.GetPayloadData(out idsPayload);
                // Encoding the finished path gives its byte length for TotalSize.
                LocationID.TotalSize = idsPayload.Header.PayloadLength;
            }
        }
	    /// <summary>
	    /// Matches the own path as a prefix of the request: shorter or differing requests give
	    /// null, an exact match gives this, and a longer match goes to GetLocalObjectFromChild.
	    /// </summary>
	    public virtual object GetLocalObject( CLocationID locationid )
        {
            object result = null;
            CLocationID controllerallocationobjID = LocationID;

            if( locationid.Count < controllerallocationobjID.Count )
                return result;

            bool match = true;
            // CIDNode.Equals decides each node; the first mismatch ends the loop.
            for( ushort i = 0; i < controllerallocationobjID.Count; i++ )
            {
                if( !controllerallocationobjID.IDNode[i].Equals( locationid.IDNode[i] ) )
                {
                    match = false;
                    break;
                }
            }

            if( match )
            {
                if( locationid.Count > controllerallocationobjID.Count )
                    result = GetLocalObjectFromChild( locationid );
                else
                    result = this;
            }

            return result;
        }
        /// <summary>
        /// On an exact path match, copies the values of a CControllerAllocationObj argument into
        /// this object and returns true. Other argument types return false, and longer paths are
        /// handed to SetLocalObjectToChild.
        /// </summary>
        public virtual bool SetLocalObject( CLocationID locationid, object obj )
        {
            bool result = false;
            CLocationID controllerallocationobjID = LocationID;

            if( locationid.Count < controllerallocationobjID.Count )
                return result;

            bool match = true;
            for( ushort i = 0; i < controllerallocationobjID.Count; i++ )
            {
                if( !controllerallocationobjID.IDNode[i].Equals( locationid.IDNode[i] ) )
                {
                    match = false;
                    break;
                }
            }

            if( match )
            {
                if( locationid.Count > controllerallocationobjID.Count )
                    result = SetLocalObjectToChild( locationid, obj );
                else
                {
                    if( obj is CControllerAllocationObj )
                    {
                        SetValues( (CControllerAllocationObj)obj );
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reads from this instance for IDs 65819 to 65821; any other ID, or an unresolved path,
        /// yields null.
        /// </summary>
        public virtual object GetValue( CLocationID locationid, UInt32 propertyid )
        {
            object result = null;

            object obj = this.GetLocalObject( locationid );
            if( obj != null)
            {
                if( obj is CControllerAllocationObj )
                {
                    switch( propertyid )
                    {
                        case 65819:
                            result = DeviceID;
                            break;
                        case 65820:
                            result = PortIndex;
                            break;
                        case 65821:
                            result = PhysRoomID;
                            break;
                    }
                }
                else
                {
                }
            }

            return result;
        }
        /// <summary>
        /// Convert.ToUInt32 or ToByte throws for out-of-range or non-numeric input, for example -1
        /// or 256, and such exceptions are not caught. True is returned once the path resolves,
        /// whatever the ID or the validation outcome.
        /// </summary>
        public virtual bool SetValue( CLocationID locationid, UInt32 propertyid, object value )
        {
            bool result = false;
            
            object obj = this.GetLocalObject( locationid );
            if( obj != null )
            {
                if( obj is CControllerAllocationObj )
                {
                    switch( propertyid )
                    {
                        case 65819:
                            DeviceID = Convert.ToUInt32( value );
                            break;
                        case 65820:
                            PortIndex = Convert.ToByte( value );
                            break;
                        case 65821:
                            PhysRoomID = Convert.ToUInt32( value );
                            break;
                    }
                    result = true;
                }
                else
                {
                }
            }

            return result;
        }
        #endregion

        #region Protected Instance Methods
	    /// <summary>
	    /// Accepts 0 through 4294967040.
	    /// </summary>
	    protected bool IsValidDeviceID( UInt32 deviceid )
        {
            bool result = true;
            if ((deviceid < 0) || (deviceid > 4294967040))
            {
                result = false;
            }
            else if (((deviceid - 0) % 1) != 0)
            {
                if ((deviceid != 4294967040) || (deviceid != 4294967040))
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Passes every byte value.
        /// </summary>
        protected bool IsValidPortIndex(byte portindex)
        {
            bool result = true;
            if ((portindex < 0) || (portindex > 255))
            {
                result = false;
            }
            else if (((portindex - 0) % 1) != 0)
            {
                if ((portindex != 255) || (portindex != 255))
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Same bound as IsValidDeviceID: 0 through 4294967040.
        /// </summary>
        protected bool IsValidPhysRoomID( UInt32 physroomid )
        {
            bool result = true;
            if ((physroomid < 0) || (physroomid > 4294967040))
            {
                result = false;
            }
            else if (((physroomid - 0) % 1) != 0)
            {
                if ((physroomid != 4294967040) || (physroomid != 4294967040))
                {
                    result = false;
                }
            }

            return result;
        } 
        #endregion

        #region Header File
        /// <summary>
        /// Compares the path only; the three IDs are ignored.
        /// </summary>
        public bool LocationIDEquals( CLocationID other )
        {
            bool result = true;
            result = _LocationID.Equals( other );

            return result;
        }
        /// <summary>
        /// Stores the given reference without copying, unlike SetValues; a null path makes
        /// GetLocalObject and SetLocalObject throw NullReferenceException.
        /// </summary>
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }
        /// <summary>
        /// Both hooks return a neutral result here, so a path longer than the own one finds nothing
        /// unless a subclass overrides them.
        /// </summary>
        protected virtual object GetLocalObjectFromChild( CLocationID locationid )
        {
            return null;
        }
        protected virtual bool SetLocalObjectToChild( CLocationID locationid, object obj )
        {
            return false;
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Takes a local copy of PropertyChanged so the handler cannot become null between the
        /// check and the call.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
