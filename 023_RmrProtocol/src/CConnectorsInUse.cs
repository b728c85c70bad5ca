/*
 * Holds one connectors-in-use record: a device ID, a connector type and a 64-bit connector flag
 * field, plus the CLocationID path that places this object in a tree of protocol objects. The
 * three scalar properties share one range check: each setter silently keeps its old value when the
 * check fails, and raises PropertyChanged only when it stores. GetPayloadData and SetPayloadData
 * turn the record into and out of a C1Packet payload of 14 fixed bytes followed by the nested
 * location payload. SetLocationNodes builds this object's path from its parent's nodes.
 * GetLocalObject, SetLocalObject, GetValue and SetValue then use that path as a prefix to route
 * reads and writes to this object or to a child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
    public class CConnectorsInUse : IConnectorsInUse, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Backing storage for the three scalar properties; the properties read and write these
        /// fields, while serialization packs them by hand in the same 4, 2, 8 byte order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SConnectorsInUse
        {            
            public UInt32 DeviceID;
            public UInt16 DeviceConnectorType;
            public UInt64 ConnectorBitFlags;        
        }
        
        /// <summary>
        /// All scalar state lives in this one struct field, which is why Equals and GetHashCode
        /// compare its members directly rather than going through the properties.
        /// </summary>
        private SConnectorsInUse _ConnectorsInUse = new SConnectorsInUse();
        private CLocationID _LocationID = new CLocationID();

        public CConnectorsInUse()
        {
            SetDefaultValues();
        }
        
        /// <summary>
        /// this() runs SetDefaultValues first, so any field of the source that fails validation
        /// leaves the default in place instead of an uninitialized value.
        /// </summary>
        public CConnectorsInUse(CConnectorsInUse connectorsinuse)
            : this()
        {
            SetValues(connectorsinuse);
        }

        ~CConnectorsInUse()
        {

        }

		/// <summary>
		/// Reads come straight from the struct; writes outside DeviceID_Min..DeviceID_Max are
		/// dropped without an exception or change event.
		/// </summary>
		public UInt32 DeviceID
        {
            get
            {
                return _ConnectorsInUse.DeviceID;
            }
            set
            {
                if(IsValidDeviceID(value) == true)
                {
                    _ConnectorsInUse.DeviceID = value;
                    OnPropertyChanged("DeviceID");
                }
            }
        }

		public UInt16 DeviceConnectorType
        {
            get
            {
                return _ConnectorsInUse.DeviceConnectorType;
            }
            set
            {
                if(IsValidDeviceConnectorType(value) == true)
                {
                    _ConnectorsInUse.DeviceConnectorType = value;
                    OnPropertyChanged("DeviceConnectorType");
                }
            }
        }

		public UInt64 ConnectorBitFlags
        {
            get
            {
                return _ConnectorsInUse.ConnectorBitFlags;
            }
            set
            {
                if(IsValidConnectorBitFlags(value) == true)
                {
                    _ConnectorsInUse.ConnectorBitFlags = value;
                    OnPropertyChanged("ConnectorBitFlags");
                }
            }
        }

        /// <summary>
        /// Unlike the scalar properties, this setter does no validation, raises no PropertyChanged,
        /// and stores whatever reference it is given, null included.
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
		/// Static metadata for each property: the validators read Min, Max and Increment,
		/// SetDefaultValues reads Default, and each PropertyID matches a case label in GetValue and
		/// SetValue. With Increment 1 the modulo test in the validators is always zero, so only the
		/// range decides.
		/// </summary>
		public static UInt32   DeviceID_Max               { get { return 4294967040;                                  } }
		public static UInt32   DeviceID_Min               { get { return 0;                                           } }
		public static UInt32   DeviceID_Default           { get { return 0;                                           } }
		public static UInt32   DeviceID_Increment         { get { return 1;                                           } }
		public static Byte     DeviceID_Precision         { get { return 1;                                           } }
		public static Boolean  DeviceID_ReadOnly          { get { return false;                                       } }
		public static UInt32   DeviceID_ArrayCount        { get { return 0;                                           } }
		public static String   DeviceID_Description       { get { return "ID is a value that will uniquely identify an object."; } }
		public static UInt32   DeviceID_PropertyID        { get { return 0x000100F1;                                  } }

		public static UInt16   DeviceConnectorType_Max               { get { return 65535;                                       } }
		public static UInt16   DeviceConnectorType_Min               { get { return 0;                                           } }
		public static UInt16   DeviceConnectorType_Default           { get { return 0;                                           } }
		public static UInt16   DeviceConnectorType_Increment         { get { return 1;                                           } }
		public static Byte     DeviceConnectorType_Precision         { get { return 1;                                           } }
		public static Boolean  DeviceConnectorType_ReadOnly          { get { return false;                                       } }
		public static UInt32   DeviceConnectorType_ArrayCount        { get { return 0;                                           } }
		public static String   DeviceConnectorType_Description       { get { return "This represents an enumeration"; } }
		public static UInt32   DeviceConnectorType_PropertyID        { get { return 0x000100F2;                                  } }

		public static UInt64   ConnectorBitFlags_Max               { get { return 281475010265088;                             } }
		public static UInt64   ConnectorBitFlags_Min               { get { return 0;                                           } }
		public static UInt64   ConnectorBitFlags_Default           { get { return 0;                                           } }
		public static UInt64   ConnectorBitFlags_Increment         { get { return 1;                                           } }
		public static Byte     ConnectorBitFlags_Precision         { get { return 1;                                           } }
		public static Boolean  ConnectorBitFlags_ReadOnly          { get { return false;                                       } }
		public static UInt32   ConnectorBitFlags_ArrayCount        { get { return 0;                                           } }
		public static String   ConnectorBitFlags_Description       { get { return "Bits correspond to indexed connector on a device"; } }
		public static UInt32   ConnectorBitFlags_PropertyID        { get { return 0x000100F3;                                  } }

        /// <summary>
        /// Virtual and called from the constructor, so an override runs before any derived
        /// constructor body does. Defaults go through the setters, so each also raises
        /// PropertyChanged.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            DeviceID = DeviceID_Default;
            DeviceConnectorType = DeviceConnectorType_Default;
            ConnectorBitFlags = ConnectorBitFlags_Default;
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies through the validating setters, then shares the source's CLocationID instance
        /// rather than copying it, so both objects then point at the same location. A null argument
        /// throws NullReferenceException.
        /// </summary>
        public void SetValues(CConnectorsInUse connectorsinuse)
        {
            DeviceID = connectorsinuse.DeviceID;
            DeviceConnectorType = connectorsinuse.DeviceConnectorType;
            ConnectorBitFlags = connectorsinuse.ConnectorBitFlags;
            LocationID = connectorsinuse.LocationID;
        }

        /// <summary>
        /// Equal only for another CConnectorsInUse whose three scalar fields match exactly and
        /// whose location compares equal through CLocationID.Equals.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is CConnectorsInUse
                && _ConnectorsInUse.DeviceID == ((CConnectorsInUse)other)._ConnectorsInUse.DeviceID
                && _ConnectorsInUse.DeviceConnectorType == ((CConnectorsInUse)other)._ConnectorsInUse.DeviceConnectorType
                && _ConnectorsInUse.ConnectorBitFlags == ((CConnectorsInUse)other)._ConnectorsInUse.ConnectorBitFlags
                && _LocationID.Equals(((CConnectorsInUse)other)._LocationID);
        }

        /// <summary>
        /// Mixes the three scalars with the 17/31 multiply-add pattern; unchecked lets the
        /// multiplication wrap instead of throwing. LocationID is left out, which still gives equal
        /// objects equal hashes since Equals checks every field used here.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + _ConnectorsInUse.DeviceID.GetHashCode();
                hash = hash * 31 + _ConnectorsInUse.DeviceConnectorType.GetHashCode();
                hash = hash * 31 + _ConnectorsInUse.ConnectorBitFlags.GetHashCode();
                return hash;
            }
        }
        
        /// <summary>
        /// Returns true when at least one of the three stored fields passes its range check, not
        /// only when all three do.
        /// </summary>
        public virtual bool IsValid()
        {
            return (IsValidDeviceID(_ConnectorsInUse.DeviceID) || IsValidDeviceConnectorType(_ConnectorsInUse.DeviceConnectorType) || IsValidConnectorBitFlags(_ConnectorsInUse.ConnectorBitFlags));        }
        
        /// <summary>
        /// InitPayload runs before the try, so payload is set up even when the method later returns
        /// false.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;

            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.ConnectorsInUse, 1);

            try
            {
                C1Packet.SPayload payload_temp;                
                // The location is serialized first, because its length is needed to size the
                // buffer.
                _LocationID.GetPayloadData(out payload_temp);

                UInt32 index = 0;
                // 14 is the fixed part: 4 bytes DeviceID, 2 bytes DeviceConnectorType, 8 bytes
                // ConnectorBitFlags, all in the platform's BitConverter byte order.
                UInt32 size = 14;
                
                size += payload_temp.Header.PayloadLength;

                payload.Payload = new byte[size];

                BitConverter.GetBytes(_ConnectorsInUse.DeviceID).CopyTo(payload.Payload, index);
                index += 4;

                BitConverter.GetBytes(_ConnectorsInUse.DeviceConnectorType).CopyTo(payload.Payload, index);
                index += 2;

                BitConverter.GetBytes(_ConnectorsInUse.ConnectorBitFlags).CopyTo(payload.Payload, index);
                index += 8;

                // If the serialized location is longer than the space left after byte 14, CopyTo
                // throws and the catch turns that into a false result.
                C1Packet.PayloadToByteArray(payload_temp).CopyTo(payload.Payload, index); index += payload_temp.Header.PayloadLength; 

                C1Packet.CalculatePayloadLength(ref payload);                 
            }
            catch
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Reads the same layout GetPayloadData writes: bytes 0-3 DeviceID, 4-5 type, 6-13 flags,
        /// then a nested payload from offset 14. Any other payload type returns false without
        /// touching the object.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool success = true;
            
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.ConnectorsInUse)
            {
                try 
                {
                    UInt32 index = 0;
                    
                    // Decoded values pass through the validating setters, so an out-of-range value
                    // keeps the current one and the method still reports success. A buffer shorter
                    // than 14 bytes throws and yields false, possibly after earlier fields were
                    // already set.
                    DeviceID = BitConverter.ToUInt32(payload.Payload, (int)index); index += 4;
                    DeviceConnectorType = BitConverter.ToUInt16(payload.Payload, (int)index); index += 2;
                    ConnectorBitFlags = BitConverter.ToUInt64(payload.Payload, (int)index); index += 8;
                    
                    // With isCopy set, the nested location is not parsed, and the existing
                    // LocationID is kept.
                    if (!isCopy)
                    {
                        C1Packet.SPayload payload_temp = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        LocationID.SetPayloadData(payload_temp, isCopy);
                    }
                }
                catch
                {
                    success = false;
                }
            }
            else
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Builds this object's location by appending one node, carrying DeviceID and the
        /// ConnectorsInUse object type, to the parent's path. For example, two parent nodes give a
        /// three-node path with Count 3. With addNode false nothing changes, and a null nodes array
        /// throws.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode idnode = new CIDNode();
                idnode.ObjectID = DeviceID;
                idnode.Type = (ushort)Constants.EObjects.ConnectorsInUse;

                CIDNode[] idnodes = new CIDNode[nodes.Length + 1];
                for (int index = 0; index < nodes.Length; index++)
                {
                    idnodes[index] = nodes[index];
                }
                idnodes[idnodes.Length - 1] = idnode;

                LocationID.VersionNumber = 1;
                // The byte cast keeps only the low 8 bits, so a path longer than 255 nodes wraps
                // the count.
                LocationID.Count = (byte)idnodes.Length;
                LocationID.IDNode = idnodes;

                C1Packet.SPayload location_payload;
                // TotalSize is measured by serializing the location after IDNode is assigned, so
                // it reflects the new node list.
                LocationID.GetPayloadData(out location_payload);
                LocationID.TotalSize = location_payload.Header.PayloadLength;
            }
        }

        /// <summary>
        /// Matches when this object's path is a prefix of the requested one. If this path is
        /// [A,B,C], a request for [A,B,C] returns this, a request for [A,B,C,D] goes to
        /// GetLocalObjectFromChild, and [A,B] or [A,X,C] returns null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object obj = null;

            CLocationID location = LocationID;
            if (location.Count <= locationid.Count)
            {
                bool found = true;
                for (ushort index = 0; index < location.Count; index++)
                {
                    if (!location.IDNode[index].Equals(locationid.IDNode[index]))
                    {
                        found = false;
                        break;
                    }
                }

                if (found)
                {
                    if (locationid.Count > location.Count)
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
        /// Uses the same prefix rule as GetLocalObject; an exact match copies values in through
        /// SetValues, but only when obj is a CConnectorsInUse. Otherwise the result is false.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool found = false;

            CLocationID location = LocationID;
            if (location.Count <= locationid.Count)
            {
                bool hasID = true;
                for (ushort index = 0; index < location.Count; index++)
                {
                    if (!location.IDNode[index].Equals(locationid.IDNode[index]))
                    {
                        hasID = false;
                        break;
                    }
                }

                if (hasID)
                {
                    if (locationid.Count > location.Count)
                    {
                        found = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CConnectorsInUse)
                        {
                            SetValues((CConnectorsInUse)obj);
                            found = true;
                        }
                    }

                }
            }

            return found;
        }

        /// <summary>
        /// Resolves the location first, then returns the property named by propertyid from this
        /// instance, boxed. An unknown property ID or an unmatched location gives null.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object value = null;
            
            object obj = GetLocalObject(locationid);
            if (obj != null)
            {                
                if (obj is CConnectorsInUse)
                {
                    switch (propertyid)
                    {
                        case 0x000100F1: value = DeviceID; break;
                        case 0x000100F2: value = DeviceConnectorType; break;
                        case 0x000100F3: value = ConnectorBitFlags; break;
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Once the location resolves to a CConnectorsInUse, this returns true for any property ID,
        /// even one no case handles. Convert throws on values that cannot convert, or that fall
        /// outside the target type. Converted values still pass the setters' range checks.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool found = false;

            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CConnectorsInUse)
                {
                    switch(propertyid)
                    {
                        case 0x000100F1: DeviceID = Convert.ToUInt32(value); break;
                        case 0x000100F2: DeviceConnectorType = Convert.ToUInt16(value); break;
                        case 0x000100F3: ConnectorBitFlags = Convert.ToUInt64(value); break;
                    }

                    found = true;
                }
            }

            return found;
        }

        /// <summary>
        /// Out of range or off the Increment grid fails; the Max value is accepted even when it is
        /// off the grid. The three validators below follow this same pattern.
        /// </summary>
        protected bool IsValidDeviceID(UInt32 deviceid)
        {
            bool is_valid = true;

            if (deviceid < DeviceID_Min || deviceid > DeviceID_Max)
            {
                is_valid = false;
            }
            else if (((deviceid - DeviceID_Min) % DeviceID_Increment != 0) && (deviceid != DeviceID_Max)) // If NOT an accepted value
            {
				is_valid = false;
			}

            return is_valid;
        }

        protected bool IsValidDeviceConnectorType(UInt16 deviceconnectortype)
        {
            bool is_valid = true;

            if (deviceconnectortype < DeviceConnectorType_Min || deviceconnectortype > DeviceConnectorType_Max)
            {
                is_valid = false;
            }
            else if (((deviceconnectortype - DeviceConnectorType_Min) % DeviceConnectorType_Increment != 0) && (deviceconnectortype != DeviceConnectorType_Max)) // If NOT an accepted value
            {
				is_valid = false;
			}

            return is_valid;
        }

        protected bool IsValidConnectorBitFlags(UInt64 connectorbitflags)
        {
            bool is_valid = true;

            if (connectorbitflags < ConnectorBitFlags_Min || connectorbitflags > ConnectorBitFlags_Max)
            {
                is_valid = false;
            }
            else if (((connectorbitflags - ConnectorBitFlags_Min) % ConnectorBitFlags_Increment != 0) && (connectorbitflags != ConnectorBitFlags_Max)) // If NOT an accepted value
            {
				is_valid = false;
			}

            return is_valid;
        }

        /// <summary>
        /// Delegates to CLocationID.Equals, so the result depends on how that class defines
        /// equality.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool is_equal = true;

            is_equal = _LocationID.Equals(other);

            return is_equal;
        }

        /// <summary>
        /// Base behaviour has no children, so every deeper path resolves to null; derived classes
        /// override this to route further.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            object obj = null;

            return obj;
        }

        /// <summary>
        /// Counterpart of GetLocalObjectFromChild; the base always reports that nothing was set.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool found = false;

            return found;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised by the scalar setters on every accepted assignment, even when the new value
        /// equals the old one.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
    }
}
