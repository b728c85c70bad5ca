/*
 * Holds one P-Link device allocation record: a device ID, an index within the chain, a physical
 * room ID, a P-Link device ID and a location path. The four numeric fields live in a packed struct
 * and are reached through properties whose setters range-check the value and raise
 * PropertyChanged. Static *_Max/_Min/_PropertyID members describe each field, and
 * GetValue/SetValue switch on those property IDs. GetPayloadData and SetPayloadData convert the
 * record to and from a C1Packet payload: 13 bytes of fields, then the nested location payload.
 * GetLocalObject and SetLocalObject route a CLocationID path either to this object or, for longer
 * paths, to overridable child hooks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
    public class CPLinkDeviceAllocation
        : IPLinkDeviceAllocation, INotifyPropertyChanged
    {
        #region Public data

		/// <summary>
		/// Field initializers create _PLinkDeviceAllocation and _LocationID before this body runs,
		/// so SetDefaultValues can call LocationID.SetDefaultValues without a null check.
		/// </summary>
		public CPLinkDeviceAllocation()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor: this() applies the defaults first, then SetValues overwrites every
        /// field from the source, including a fresh copy of its LocationID.
        /// </summary>
        public CPLinkDeviceAllocation(CPLinkDeviceAllocation plinkdeviceallocation)
            : this()
        {
            SetValues(plinkdeviceallocation);
        }

        ~CPLinkDeviceAllocation()
        {
        }

        /// <summary>
        /// The setter silently ignores a value that fails IsValidDeviceID, keeping the old value
        /// and raising no event; for example, setting 4294967295 leaves DeviceID unchanged because
        /// it is above DeviceID_Max.
        /// </summary>
        public uint DeviceID
        {
            get
            {
                return _PLinkDeviceAllocation.DeviceID;
            }
            set
            {
                if (IsValidDeviceID(value))
                {
                    _PLinkDeviceAllocation.DeviceID = value;
                    
                    OnPropertyChanged("DeviceID");
                }
            }
        }

        /// <summary>
        /// Index_Max is 255 and Index_Min is 0, so every byte passes IsValidIndex and the setter
        /// always stores the value and raises the event.
        /// </summary>
        public byte Index
        {
            get
            {
                return _PLinkDeviceAllocation.Index;
            }
            set
            {
                if (IsValidIndex(value))
                {
                    _PLinkDeviceAllocation.Index = value;
                    
                    OnPropertyChanged("Index");
                }
            }
        }

        public uint PhysRoomID
        {
            get
            {
                return _PLinkDeviceAllocation.PhysRoomID;
            }
            set
            {
                if (IsValidPhysRoomID(value))
                {
                    _PLinkDeviceAllocation.PhysRoomID = value;
                    
                    OnPropertyChanged("PhysRoomID");
                }
            }
        }

        public uint PLinkDeviceID
        {
            get
            {
                return _PLinkDeviceAllocation.PLinkDeviceID;
            }
            set
            {
                if (IsValidPLinkDeviceID(value))
                {
                    _PLinkDeviceAllocation.PLinkDeviceID = value;
                    
                    OnPropertyChanged("PLinkDeviceID");
                }
            }
        }

        /// <summary>
        /// Unlike the four numeric properties, this setter does no validation and raises no
        /// PropertyChanged, and it stores the reference it is given.
        /// </summary>
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }
            set
            {
               _LocationID = value;
            }
        }

        /// <summary>
        /// The *_Min, *_Max and *_Increment values feed the IsValid* checks; *_Default feeds
        /// SetDefaultValues.
        /// </summary>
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

        /// <summary>
        /// The *_PropertyID numbers 65788 through 65791 are the keys used by the switch statements
        /// in GetValue and SetValue.
        /// </summary>
        public static uint DeviceID_PropertyID
        {
            get
            {
                return 65788;
            }
        }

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
                return "Order of the Plink Device in the chain";
            }
        }

        public static uint Index_PropertyID
        {
            get
            {
                return 65789;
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
                return 65790;
            }
        }

        public static uint PLinkDeviceID_Max
        {
            get
            {
                return 4294967040;
            }
        }

        public static uint PLinkDeviceID_Min
        {
            get
            {
                return 0;
            }
        }

        public static uint PLinkDeviceID_Default
        {
            get
            {
                return 0;
            }
        }

        public static uint PLinkDeviceID_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte PLinkDeviceID_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool PLinkDeviceID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint PLinkDeviceID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string PLinkDeviceID_Description
        {
            get
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }

        public static uint PLinkDeviceID_PropertyID
        {
            get
            {
                return 65791;
            }
        }

        /// <summary>
        /// Values go through the property setters, so each assignment raises PropertyChanged; all
        /// defaults are 0, which passes every range check.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            DeviceID = DeviceID_Default;
            
            Index = Index_Default;
            
            PhysRoomID = PhysRoomID_Default;
            
            PLinkDeviceID = PLinkDeviceID_Default;

            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Each numeric field is copied through its setter, so a source value that fails validation
        /// leaves this object's field as it was.
        /// </summary>
        public void SetValues(CPLinkDeviceAllocation plinkdeviceallocation)
        {
            DeviceID = plinkdeviceallocation.DeviceID;

            Index = plinkdeviceallocation.Index;

            PhysRoomID = plinkdeviceallocation.PhysRoomID;

            PLinkDeviceID = plinkdeviceallocation.PLinkDeviceID;

            // The LocationID property has no validation and raises no change event. A new
            // CLocationID is built from the source's, so the two objects do not share one.
            LocationID = new CLocationID(plinkdeviceallocation.LocationID);
        }

        /// <summary>
        /// Equal only when other is a CPLinkDeviceAllocation with the same four numeric fields and
        /// a LocationID that compares equal by CLocationID.Equals; null or another type gives
        /// false.
        /// </summary>
        public override bool Equals(Object other)
        {
            return (
                    (other is CPLinkDeviceAllocation) 
                    && (_PLinkDeviceAllocation.DeviceID == ((CPLinkDeviceAllocation)other)._PLinkDeviceAllocation.DeviceID) 
                    && (_PLinkDeviceAllocation.Index == ((CPLinkDeviceAllocation)other)._PLinkDeviceAllocation.Index) 
                    && (_PLinkDeviceAllocation.PhysRoomID == ((CPLinkDeviceAllocation)other)._PLinkDeviceAllocation.PhysRoomID) 
                    && (_PLinkDeviceAllocation.PLinkDeviceID == ((CPLinkDeviceAllocation)other)._PLinkDeviceAllocation.PLinkDeviceID) 
                    && (_LocationID.Equals(((CPLinkDeviceAllocation)other)._LocationID))
                
                    ); 
        }

        /// <summary>
        /// The hash leaves out _LocationID; objects that compare equal still share all four numeric
        /// fields and so produce the same hash.
        /// </summary>
        public override int GetHashCode()
        {
 	        // unchecked lets the multiply-by-31 wrap around instead of throwing; for example,
 	        // DeviceID 4294967040 casts to -256, giving -256*31 + Index as the next value.
 	        unchecked
            {
                int hash = (int)_PLinkDeviceAllocation.DeviceID;
                hash = (hash * 31) + _PLinkDeviceAllocation.Index;
                hash = (hash * 31) + (int)_PLinkDeviceAllocation.PhysRoomID;
                hash = (hash * 31) + (int)_PLinkDeviceAllocation.PLinkDeviceID;
                return hash;
            }
        }

        /// <summary>
        /// The four checks are joined with ||, so this returns true as soon as one field passes its
        /// range check.
        /// </summary>
        public virtual bool IsValid()
        {
            return (IsValidDeviceID(_PLinkDeviceAllocation.DeviceID)
                    || IsValidIndex(_PLinkDeviceAllocation.Index)
                    || IsValidPhysRoomID(_PLinkDeviceAllocation.PhysRoomID)
                    || IsValidPLinkDeviceID(_PLinkDeviceAllocation.PLinkDeviceID)
            );
        }

        /// <summary>
        /// Builds the wire form; on any exception the method returns false, and payload keeps
        /// whatever InitPayload and the steps before the failure left in it.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retVal = true;

            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.PLinkDeviceAllocation, 1);

            try
            {
                C1Packet.SPayload idnode_payload;
                // The location is serialized first because its length is needed to size the
                // buffer.
                _LocationID.GetPayloadData(out idnode_payload);
                
                UInt32 index = 0;
                // 13 is the fixed part: 4 bytes DeviceID, 1 byte Index, 4 bytes PhysRoomID and 4
                // bytes PLinkDeviceID, the same size as the Pack = 1 struct.
                UInt32 payloadLength = 13 + idnode_payload.Header.PayloadLength;

		        payload.Payload = new byte[payloadLength];
    
                // BitConverter writes in the machine's byte order, and SetPayloadData reads with
                // BitConverter again, so both sides rely on the same order.
                BitConverter.GetBytes(_PLinkDeviceAllocation.DeviceID).CopyTo(payload.Payload, index);
                index += 4;

		        payload.Payload[index++] = _PLinkDeviceAllocation.Index;

                BitConverter.GetBytes(_PLinkDeviceAllocation.PhysRoomID).CopyTo(payload.Payload, index);
                index += 4;

                BitConverter.GetBytes(_PLinkDeviceAllocation.PLinkDeviceID).CopyTo(payload.Payload, index);
                index += 4;

                // The location bytes start at offset 13, right after the fixed fields.
                C1Packet.PayloadToByteArray(idnode_payload).CopyTo(payload.Payload, index); ;
                index += idnode_payload.Header.PayloadLength;

                // The header length is filled in only after Payload has its final contents.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Reads fields at the offsets GetPayloadData writes: 0, 4, 5 and 9, then the location at
        /// 13.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool retVal = true;

            // A payload of any other type is rejected without touching the object.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.PLinkDeviceAllocation)
            {
                try
                {
                    UInt32 index = 0;

                    // Each value passes through its setter, so an out-of-range value is dropped
                    // silently while the method still returns true.
                    DeviceID = BitConverter.ToUInt32(payload.Payload, (int) index);
                    index += 4;

                    Index = payload.Payload[index++];

                    PhysRoomID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += 4;

                    PLinkDeviceID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += 4;

                    // With isCopy set, the nested location bytes are not parsed and _LocationID
                    // keeps its current contents.
                    if (!isCopy)
                    {
                        // ByteArrayToPayload takes index by ref, starting at 13, so it reads the
                        // nested payload from that point in the buffer.
                        C1Packet.SPayload idnode_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        _LocationID.SetPayloadData(idnode_payload, isCopy);
                    }
                }
                catch
                {
                    // A buffer too short for the offsets makes BitConverter throw, landing here;
                    // fields already assigned before the throw keep their new values.
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }
            return retVal;
        }
        
        /// <summary>
        /// Builds this object's location path by appending one node for itself to the parent path;
        /// with addNode false nothing changes. For example, two parent nodes give a three-node path
        /// with Count 3.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode node = new CIDNode();
                // The node that stands for this object carries PLinkDeviceID as its ObjectID.
                node.ObjectID = PLinkDeviceID;
                node.Type = (ushort)Constants.EObjects.PLinkDeviceAllocation; // 78

                // A new array is built, so the caller's nodes array is not modified; the parent
                // nodes are copied as references.
                CIDNode[] idNodes = new CIDNode[nodes.Length + 1];
                for (int nodeIndex = 0;
                    nodeIndex < nodes.Length;
                    nodeIndex++)
                {
                    idNodes[nodeIndex] = nodes[nodeIndex];
                }
                idNodes[idNodes.Length - 1] = node;

                _LocationID.VersionNumber = 1;
                // Count is a byte, so the path length is stored modulo 256.
                _LocationID.Count = (byte)idNodes.Length;
                _LocationID.IDNode = idNodes;

                C1Packet.SPayload payload;
                // TotalSize comes from serializing the updated location, so this must follow the
                // VersionNumber, Count and IDNode assignments.
                _LocationID.GetPayloadData(out payload);
                _LocationID.TotalSize = payload.Header.PayloadLength;
            }
        }

        /// <summary>
        /// Treats this object's LocationID as a prefix of the requested path. An exact match
        /// returns this, a longer path with a matching prefix goes to GetLocalObjectFromChild, and
        /// a shorter or mismatching path returns null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object retVal = null;

            CLocationID locationID = LocationID;

            // Example: if this object's path has 3 nodes, a request with 2 nodes fails here, while
            // a request with 4 nodes proceeds to the prefix check on the first 3.
            if (locationID.Count <= locationid.Count)
            {
                bool isMatching = true;

                for (ushort idIndex = 0;
                    idIndex < locationID.Count;
                    idIndex++)
                {
                    // Nodes are compared with CIDNode.Equals, one position at a time.
                    if (!locationID.IDNode[idIndex].Equals(locationid.IDNode[idIndex]))
                    {
                        isMatching = false;
                        break;
                    }
                }
                if (isMatching)
                {
                    if (locationid.Count > locationID.Count)
                    {
                        retVal = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        retVal = this;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Uses the same prefix matching as GetLocalObject; on an exact match it copies a
        /// CPLinkDeviceAllocation into this object and returns true, and it returns false for any
        /// other object type.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool retVal = false;
            
            CLocationID locationID = LocationID;

            if(locationID.Count <= locationid.Count)
            {
                bool isMatching = true;

                for (ushort idIndex = 0;
                    idIndex < locationID.Count;
                    idIndex++)
                {
                    if (!locationID.IDNode[idIndex].Equals(locationid.IDNode[idIndex]))
                    {
                        isMatching = false;
                        break;
                    }
                }
                if (isMatching)
                {
                    if (locationid.Count > locationID.Count)
                    {
                        retVal = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CPLinkDeviceAllocation)
                        {
                            // SetValues also replaces this object's LocationID with a copy of the
                            // source's.
                            SetValues((CPLinkDeviceAllocation)obj);

                            retVal = true;
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns null when the path does not resolve or the property ID is not one of the four
        /// keys. The value comes from this instance's own properties, boxed as uint or byte.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object retVal = null;

            object localObject = GetLocalObject(locationid);
            if (localObject != null)
            {
                if (localObject is CPLinkDeviceAllocation)
                {
                   switch (propertyid)
                    {
                        case 65788:
                            retVal = DeviceID;
                            break;
                        case 65789:
                            retVal = Index;
                            break;
                        case 65790:
                            retVal = PhysRoomID;
                            break;
                        case 65791:
                            retVal = PLinkDeviceID;
                            break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns true whenever the path resolves to a CPLinkDeviceAllocation, even for an unknown
        /// property ID or a value the setter then drops.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retVal = false;

            object localObject = GetLocalObject(locationid);
            if (localObject != null)
            {
                if (localObject is CPLinkDeviceAllocation)
                {
                    switch (propertyid)
                    {
                        case 65788:
                            // Convert throws for values it cannot convert, and nothing here
                            // catches the exception; for example, 300 for Index makes
                            // Convert.ToByte throw OverflowException.
                            DeviceID = Convert.ToUInt32(value);
                            break;
                        case 65789:
                            Index = Convert.ToByte(value);
                            break;
                        case 65790:
                            PhysRoomID = Convert.ToUInt32(value);
                            break;
                        case 65791:
                            PLinkDeviceID = Convert.ToUInt32(value);
                            break;
                    }
                    retVal = true;
                }
            }

            return retVal;
        }

        #endregion // Public data

        #region Protected data
        /// <summary>
        /// Each IsValid* check has the same shape. With Min 0 and Increment 1, the step test is
        /// always 0, so only the upper bound can reject a value; for example, 4294967041 fails
        /// because it exceeds 4294967040.
        /// </summary>
        protected bool IsValidDeviceID(uint deviceid)
        {
            bool isValid = true;

            if ((deviceid < DeviceID_Min) || (deviceid > DeviceID_Max))
            {
                isValid = false;
            }
            else if (((deviceid - DeviceID_Min) % DeviceID_Increment != 0)
                && (deviceid != DeviceID_Max))
            {
                isValid = false;
            }
            return isValid;
        }

        protected bool IsValidIndex(byte index)
        {
            bool isValid = true;

            if ((index < Index_Min) || (index > Index_Max))
            {
                isValid = false;
            }
            else if (((index - Index_Min) % Index_Increment != 0)
                && (index != Index_Max))
            {
                isValid = false;
            }
            return isValid;
        }

        protected bool IsValidPhysRoomID(uint physroomid)
        {
            bool isValid = true;

            if ((physroomid < PhysRoomID_Min) || (physroomid > PhysRoomID_Max))
            {
                isValid = false;
            }
            else if (((physroomid - PhysRoomID_Min) % PhysRoomID_Increment != 0)
                && (physroomid != PhysRoomID_Max))
            {
                isValid = false;
            }
            return isValid;
        }

        protected bool IsValidPLinkDeviceID(uint plinkdeviceid)
        {
            bool isValid = true;

            if ((plinkdeviceid < PLinkDeviceID_Min) || (plinkdeviceid > PLinkDeviceID_Max))
            {
                isValid = false;
            }
            else if (((plinkdeviceid - PLinkDeviceID_Min) % PLinkDeviceID_Increment != 0)
                && (plinkdeviceid != PLinkDeviceID_Max))
            {
                isValid = false;
            }
            return isValid; 
        }

		#endregion // Protected data


        #region Private data

        /// <summary>
        /// Sequential layout with Pack = 1 leaves no padding, so the struct is 4+1+4+4 = 13 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SPLinkDeviceAllocation
    	{
            public uint DeviceID;
            public byte Index;
            public uint PhysRoomID;
            public uint PLinkDeviceID;
        }
       
		/// <summary>
		/// This is a field, not a property, so the setters' member assignments change the stored
		/// struct in place.
		/// </summary>
		private SPLinkDeviceAllocation _PLinkDeviceAllocation = new SPLinkDeviceAllocation();
        private CLocationID _LocationID = new CLocationID();

        /// <summary>
        /// Delegates to CLocationID.Equals; the initial true is always overwritten.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool retVal = true;

            retVal = _LocationID.Equals(other); 
            
            return retVal;
        }

        /// <summary>
        /// The base version finds no children and returns null; a derived type can override it to
        /// resolve paths that go deeper than this object.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            object retVal = null;

            return retVal;
        }

        /// <summary>
        /// The base version has no children to write into and returns false; a derived type can
        /// override it.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool retVal = false;

            return retVal;
        }

		#endregion // Private data

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Only the four numeric setters call this, and only after they accept a value, even when
        /// the value is unchanged.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }

        }
        #endregion
    }
}
