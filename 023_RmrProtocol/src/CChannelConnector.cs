/*
 * Models a channel connector record of six numeric fields plus a location path, and converts it to
 * and from a protocol payload. Property setters pass each value through a range check in the
 * SET_AND_TEST region and raise PropertyChanged only when the value is accepted, so out-of-range
 * assignments are silently dropped. GetPayloadData and SetPayloadData write and read the fields in
 * one fixed order, followed by the nested location payload. GetLocalObject and SetLocalObject
 * match a requested location against this object's location path, and GetValue and SetValue rely
 * on that match before reading or writing a field by its numeric property ID.
 */
namespace RmrProtocol {
    using System;
    using System.Text;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.ComponentModel;

    public class CChannelConnector : IChannelConnector,INotifyPropertyChanged {
        #region STRUCTURE
        /// <summary>
        /// Field order here matches the order GetPayloadData writes and SetPayloadData reads, so a
        /// field added or moved here has to be handled in both methods as well.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SChannelConnector {
            public byte Index;
            public uint PhysRoomID;
            public uint PhysComponentID;
            public ushort PhysicalComponentType;
            public uint DeviceID;
            public ushort DeviceConnectorType;
        }
        #endregion

        /// <summary>
        /// Value-type backing store for all six fields; the properties read and write it directly,
        /// and Equals and GetHashCode compare its members.
        /// </summary>
        private SChannelConnector _ChannelConnector = new SChannelConnector();
        /// <summary>
        /// Location path of this object; it is a reference, so SetValues builds a fresh instance
        /// instead of sharing another connector's.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();


        #region DEFAULT_CONSTRUCTORS
        public CChannelConnector() {
            SetDefaultValues();
        }
        /// <summary>
        /// Runs the default constructor first, so every field is reset before the other connector's
        /// values are copied in; a null argument throws inside SetValues.
        /// </summary>
        public CChannelConnector(CChannelConnector channelconnector)
            : this() {
            this.SetValues(channelconnector);
        }
        ~CChannelConnector() { }
        #endregion

        #region PROPERTIES
        public byte Index {
            get { return _ChannelConnector.Index; }
            // A rejected value leaves the field as it was and raises no PropertyChanged; for a
            // byte every value passes IsValidIndex.
            set { if (IsValidIndex(value)) { _ChannelConnector.Index = value; OnPropertyChanged("Index"); } }
        }
        public uint PhysRoomID {
            get { return _ChannelConnector.PhysRoomID; }
            // Example: assigning 4294967295 fails IsValidPhysRoomID because it exceeds 4294967040,
            // so PhysRoomID keeps its previous value and no event fires.
            set { if (IsValidPhysRoomID(value)) { _ChannelConnector.PhysRoomID = value; OnPropertyChanged("PhysRoomID"); } }
        }
        public uint PhysComponentID {
            get { return _ChannelConnector.PhysComponentID; }
            set { if (IsValidPhysComponentID(value)) { _ChannelConnector.PhysComponentID = value; OnPropertyChanged("PhysComponentID"); } }
        }
        public ushort PhysicalComponentType {
            get { return _ChannelConnector.PhysicalComponentType; }
            set { if (IsValidPhysicalComponentType(value)) { _ChannelConnector.PhysicalComponentType = value; OnPropertyChanged("PhysicalComponentType"); } }
        }
        public uint DeviceID {
            get { return _ChannelConnector.DeviceID; }
            set { if (IsValidDeviceID(value)) { _ChannelConnector.DeviceID = value; OnPropertyChanged("DeviceID"); } }
        }
        public ushort DeviceConnectorType {
            get { return _ChannelConnector.DeviceConnectorType; }
            set { if (IsValidDeviceConnectorType(value)) { _ChannelConnector.DeviceConnectorType = value; OnPropertyChanged("DeviceConnectorType"); } }
        }
        /// <summary>
        /// Swaps the reference with no validation and no PropertyChanged; a null here makes later
        /// calls that use LocationID throw.
        /// </summary>
        public CLocationID LocationID {
            get { return _LocationID; }
            set { _LocationID = value; }
        }
        #endregion

        // The following properties are attributes to the Property Definition.
        #region INDEX_ATTRIBUTES
        public static byte Index_Max { get { return 255; } }
        public static byte Index_Min { get { return 0; } }
        public static byte Index_Default { get { return 0; } }
        public static byte Index_Increment { get { return 1; } }
        public static byte Index_Precision { get { return 1; } }
        public static bool Index_ReadOnly { get { return false; } }
        public static uint Index_ArrayCount { get { return 0; } }
        public static string Index_Description { get { return "Index is the value used to order a set of objects."; } }
        /// <summary>
        /// Property IDs here are the same numbers hard-coded in the GetValue and SetValue switches,
        /// so changing one without the other breaks lookup by ID.
        /// </summary>
        public static uint Index_PropertyID { get { return 0x99; } }
        #endregion
        #region PHYSROOMID_ATTRIBUTES
        /// <summary>
        /// This maximum and the bound inside IsValidPhysRoomID are separate literals, so both must
        /// change together.
        /// </summary>
        public static uint PhysRoomID_Max { get { return 4294967040; } }
        public static uint PhysRoomID_Min { get { return 0; } }
        public static uint PhysRoomID_Default { get { return 0; } }
        public static uint PhysRoomID_Increment { get { return 1; } }
        public static byte PhysRoomID_Precision { get { return 1; } }
        public static bool PhysRoomID_ReadOnly { get { return false; } }
        public static uint PhysRoomID_ArrayCount { get { return 0; } }
        public static string PhysRoomID_Description { get { return "ID is a value that will uniquely identify an object."; } }
        public static uint PhysRoomID_PropertyID { get { return 0x100f7; } }
        #endregion
        #region PHYSCOMPONENTID_ATTRIBUTES
        public static uint PhysComponentID_Max { get { return 4294967040; } }
        public static uint PhysComponentID_Min { get { return 0; } }
        public static uint PhysComponentID_Default { get { return 0; } }
        public static uint PhysComponentID_Increment { get { return 1; } }
        public static byte PhysComponentID_Precision { get { return 1; } }
        public static bool PhysComponentID_ReadOnly { get { return false; } }
        public static uint PhysComponentID_ArrayCount { get { return 0; } }
        public static string PhysComponentID_Description { get { return "ID is a value that will uniquely identify an object."; } }
        public static uint PhysComponentID_PropertyID { get { return 0x100f8; } }
        #endregion
        #region PHYSICALCOMPONENTTYPE_ATTRIBUTES
        public static ushort PhysicalComponentType_Max { get { return 65535; } }
        public static ushort PhysicalComponentType_Min { get { return 0; } }
        public static ushort PhysicalComponentType_Default { get { return 0; } }
        public static ushort PhysicalComponentType_Increment { get { return 1; } }
        public static byte PhysicalComponentType_Precision { get { return 1; } }
        public static bool PhysicalComponentType_ReadOnly { get { return false; } }
        public static uint PhysicalComponentType_ArrayCount { get { return 0; } }
        public static string PhysicalComponentType_Description { get { return "Enumeration"; } }
        public static uint PhysicalComponentType_PropertyID { get { return 0x100f9; } }
        #endregion
        #region DEVICEID_ATTRIBUTES
        public static uint DeviceID_Max { get { return 4294967040; } }
        public static uint DeviceID_Min { get { return 0; } }
        public static uint DeviceID_Default { get { return 0; } }
        public static uint DeviceID_Increment { get { return 1; } }
        public static byte DeviceID_Precision { get { return 1; } }
        public static bool DeviceID_ReadOnly { get { return false; } }
        public static uint DeviceID_ArrayCount { get { return 0; } }
        public static string DeviceID_Description { get { return "ID is a value that will uniquely identify an object."; } }
        public static uint DeviceID_PropertyID { get { return 0x100fa; } }
        #endregion
        #region DEVICECONNECTORTYPE_ATTRIBUTES
        public static ushort DeviceConnectorType_Max { get { return 65535; } }
        public static ushort DeviceConnectorType_Min { get { return 0; } }
        public static ushort DeviceConnectorType_Default { get { return 0; } }
        public static ushort DeviceConnectorType_Increment { get { return 1; } }
        public static byte DeviceConnectorType_Precision { get { return 1; } }
        public static bool DeviceConnectorType_ReadOnly { get { return false; } }
        public static uint DeviceConnectorType_ArrayCount { get { return 0; } }
        public static string DeviceConnectorType_Description { get { return "Enumeration"; } }
        public static uint DeviceConnectorType_PropertyID { get { return 0x100fb; } }
        #endregion

        #region INTERFACE_METHODS
        /// <summary>
        /// Each assignment goes through its property setter, so validation runs and PropertyChanged
        /// fires per field; when called from the constructor no handler is attached yet. LocationID
        /// is reset in place rather than replaced.
        /// </summary>
        public virtual void SetDefaultValues() {
            Index = 0;
            PhysRoomID = 0;
            PhysComponentID = 0;
            PhysicalComponentType = 0;
            DeviceID = 0;
            DeviceConnectorType = 0;
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// LocationID is copied into a new object through its payload data, and raises no
        /// PropertyChanged.
        /// </summary>
        public void SetValues(CChannelConnector channelconnector) {
            // Fields are copied through the setters, so each one raises PropertyChanged on this
            // object.
            Index = channelconnector.Index;
            PhysRoomID = channelconnector.PhysRoomID;
            PhysComponentID = channelconnector.PhysComponentID;
            PhysicalComponentType = channelconnector.PhysicalComponentType;
            DeviceID = channelconnector.DeviceID;
            DeviceConnectorType = channelconnector.DeviceConnectorType;
            // The location is serialized and parsed back so this connector ends up with its own
            // CLocationID; later edits to either connector's location do not reach the other.
            C1Packet.SPayload locationidPayload;
            channelconnector.LocationID.GetPayloadData(out locationidPayload);
            LocationID = new CLocationID();
            LocationID.SetPayloadData(locationidPayload, false);
        }

        /// <summary>
        /// Two connectors are equal when all six fields match and CLocationID.Equals reports their
        /// locations equal; any other object, including null, gives false.
        /// </summary>
        public override bool Equals(object other) {
            if (other is CChannelConnector &&
               this._ChannelConnector.Index == ((CChannelConnector)other)._ChannelConnector.Index &&
               this._ChannelConnector.PhysRoomID == ((CChannelConnector)other)._ChannelConnector.PhysRoomID &&
               this._ChannelConnector.PhysComponentID == ((CChannelConnector)other)._ChannelConnector.PhysComponentID &&
               this._ChannelConnector.PhysicalComponentType == ((CChannelConnector)other)._ChannelConnector.PhysicalComponentType &&
               this._ChannelConnector.DeviceID == ((CChannelConnector)other)._ChannelConnector.DeviceID &&
               this._ChannelConnector.DeviceConnectorType == ((CChannelConnector)other)._ChannelConnector.DeviceConnectorType &&
               this._LocationID.Equals(((CChannelConnector)other)._LocationID))
            { return true; }
            else { return false; }
        }
        /// <summary>
        /// Combines the six fields with the multiply-by-31 scheme; unchecked lets the product wrap
        /// instead of throwing. LocationID is left out, which still gives equal objects equal
        /// hashes because Equals also requires these fields to match.
        /// </summary>
        public override int GetHashCode() {
            unchecked {
                int hash = 17;
                hash = hash * 31 + _ChannelConnector.Index.GetHashCode();
                hash = hash * 31 + _ChannelConnector.PhysRoomID.GetHashCode();
                hash = hash * 31 + _ChannelConnector.PhysComponentID.GetHashCode();
                hash = hash * 31 + _ChannelConnector.PhysicalComponentType.GetHashCode();
                hash = hash * 31 + _ChannelConnector.DeviceID.GetHashCode();
                hash = hash * 31 + _ChannelConnector.DeviceConnectorType.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// The per-field checks are joined with ||, evaluated left to right, so the result is true
        /// as soon as one field passes.
        /// </summary>
        public virtual bool IsValid() {
            return IsValidIndex(_ChannelConnector.Index) ||
                  IsValidPhysRoomID(_ChannelConnector.PhysRoomID) ||
                  IsValidPhysComponentID(_ChannelConnector.PhysComponentID) ||
                  IsValidPhysicalComponentType(_ChannelConnector.PhysicalComponentType) ||
                  IsValidDeviceID(_ChannelConnector.DeviceID) ||
                  IsValidDeviceConnectorType(_ChannelConnector.DeviceConnectorType);
        }

        /// <summary>
        /// Produces a payload typed ChannelConnector; on any exception the method returns false and
        /// the payload may be only partly filled.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload) {
            bool result = true;
            // Initialized before the try block so the out parameter is assigned even when
            // serialization throws.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.ChannelConnector, 1);

            try {
                C1Packet.SPayload locationidPayload;
                _LocationID.GetPayloadData(out locationidPayload);

                uint index = 0;
                // The fixed part is 1 + 4 + 4 + 2 + 4 + 2 = 17 bytes, followed by the location
                // payload's length as reported in its header.
                uint totalPayloadLength = sizeof(byte) + sizeof(uint) + sizeof(uint) + sizeof(ushort) + sizeof(uint) + sizeof(ushort) + locationidPayload.Header.PayloadLength;
                payload.Payload = new byte[totalPayloadLength];

                // Fields are written in struct order; BitConverter produces bytes in the host's
                // byte order, so both ends must agree on it.
                payload.Payload[index++] = _ChannelConnector.Index;
                BitConverter.GetBytes(_ChannelConnector.PhysRoomID).CopyTo(payload.Payload, index);
                index += sizeof(uint);
                BitConverter.GetBytes(_ChannelConnector.PhysComponentID).CopyTo(payload.Payload, index);
                index += sizeof(uint);
                BitConverter.GetBytes(_ChannelConnector.PhysicalComponentType).CopyTo(payload.Payload, index);
                index += sizeof(ushort);
                BitConverter.GetBytes(_ChannelConnector.DeviceID).CopyTo(payload.Payload, index);
                index += sizeof(uint);
                BitConverter.GetBytes(_ChannelConnector.DeviceConnectorType).CopyTo(payload.Payload, index);
                index += sizeof(ushort);
                // The nested location payload goes last, after the 17 fixed bytes, where
                // SetPayloadData picks it up with ByteArrayToPayload.
                C1Packet.PayloadToByteArray(locationidPayload).CopyTo(payload.Payload, index);
                index += locationidPayload.Header.PayloadLength;

                // The length header is computed only after the byte array is complete.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Any payload type other than ChannelConnector returns false with no field touched.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false) {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.ChannelConnector) {
                // If the array is too short, BitConverter throws, the catch returns false, and
                // fields read before the failure keep their new values.
                try {
                    uint index = 0;
                    // Reads back in the same order and widths GetPayloadData writes; each value
                    // passes through its setter, so an out-of-range value is dropped while the
                    // method still returns true.
                    Index = payload.Payload[index++];
                    PhysRoomID = BitConverter.ToUInt32(payload.Payload, (int)(index));
                    index += sizeof(uint);
                    PhysComponentID = BitConverter.ToUInt32(payload.Payload, (int)(index));
                    index += sizeof(uint);
                    PhysicalComponentType = BitConverter.ToUInt16(payload.Payload, (int)(index));
                    index += sizeof(ushort);
                    DeviceID = BitConverter.ToUInt32(payload.Payload, (int)(index));
                    index += sizeof(uint);
                    DeviceConnectorType = BitConverter.ToUInt16(payload.Payload, (int)(index));
                    index += sizeof(ushort);
                    // With isCopy true the trailing location bytes are skipped and LocationID
                    // stays as it was.
                    if (!isCopy) {
                        C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                }

                catch { result = false; }
            }
            else { result = false; }

            return result;
        }

        /// <summary>
        /// Appends a node for this connector to a copy of the parent path and stores the result as
        /// LocationID; with addNode false nothing changes. Example: two parent nodes give a
        /// three-node path whose last node carries DeviceID and the ChannelConnector object type.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true) {
            if (addNode) {
                CIDNode ln = new CIDNode();
                ln.ObjectID = DeviceID;
                ln.Type = (ushort)Constants.EObjects.ChannelConnector;
                // The caller's array is copied, not altered; a null nodes array throws here.
                CIDNode[] myNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++) {
                    myNodes[i] = nodes[i];
                }
                myNodes[myNodes.Length - 1] = ln;
                LocationID.VersionNumber = 1;
                // Count is cast to a byte, so a path of 256 or more nodes does not fit.
                LocationID.Count = (byte)myNodes.Length;
                LocationID.IDNode = myNodes;
                // IDNode and Count are set first so the serialized length measured here reflects
                // the new path before it is stored in TotalSize.
                C1Packet.SPayload ct;
                LocationID.GetPayloadData(out ct);
                LocationID.TotalSize = ct.Header.PayloadLength;
            }
        }
      
        /// <summary>
        /// Matches when this object's path is a prefix of the requested one. Example: with own path
        /// [A,B], a request for [A,B] returns this, [A,B,C] is handed to GetLocalObjectFromChild,
        /// and [A] or [A,X] returns null.
        /// </summary>
        public virtual Object GetLocalObject(CLocationID locationid) {
            Object result = null;
            CLocationID mylocationid = this.LocationID;
            //locationid has to be >= to mylocationid
            if (mylocationid.Count <= locationid.Count) {
                //and share the same exact same location all the way to its location
                bool locpass = true;
                // Indexes both IDNode arrays up to this object's Count, so each array must hold at
                // least that many nodes.
                for (ushort i = 0; i < mylocationid.Count; i++)
                {
                    if (!mylocationid.IDNode[i].Equals (locationid.IDNode[i])) {
                        locpass = false;
                        break;
                    }
                }
                //this method is based on the assumption that the highest class
                //in the heirarchy (following the location) has set all of the values
                
                
                if (locpass) {
                    // A longer request names something below this connector; in this class the
                    // child lookup returns null.
                    if (locationid.Count > mylocationid.Count) {
                        result = this.GetLocalObjectFromChild(locationid);
                    }
                    else {
                        result = this;
                    }
                }
            }


            return result;
        }
        /// <summary>
        /// Uses the same prefix match as GetLocalObject. On an exact match obj's values are copied
        /// in through SetValues when obj is a CChannelConnector; any other object gives false.
        /// </summary>
        public virtual bool SetLocalObject (CLocationID locationid, Object obj) {
            bool result = false;
            CLocationID mylocationid = this.LocationID;
            //locationid has to be >= to mylocationid
            if (mylocationid.Count <= locationid.Count) {
                //and share the same exact same location all the way to its location
                bool locpass = true;
                for (ushort i = 0; i < mylocationid.Count; i++)
                {
                    if (!mylocationid.IDNode[i].Equals (locationid.IDNode[i])) {
                        locpass = false;
                        break;
                    }
                }
                //this method is based on the assumption that the highest class
                //in the heirarchy (following the location) has set all of the values

                if (locpass) {
                    if (locationid.Count > mylocationid.Count) {
                        // A deeper path goes to SetLocalObjectToChild, which returns false in this
                        // class.
                        result = this.SetLocalObjectToChild(locationid, obj);
                    }
                    else
                     {
                        if (obj is CChannelConnector) {
                            SetValues((CChannelConnector)obj);
                            result = true;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Once the location resolves, the switch reads this object's fields by the IDs from the
        /// *_PropertyID constants and returns them boxed in their field types; an unknown ID or an
        /// unmatched location returns null.
        /// </summary>
        public virtual Object GetValue(CLocationID locationid, uint propertyid) {
            Object result = null;
            Object localObj = GetLocalObject(locationid);
            if (localObj != null) {
                if (localObj is CChannelConnector) {
                    switch (propertyid) {
                        case 0x99: result = this.Index; break;
                        case 0x100f7: result = this.PhysRoomID; break;
                        case 0x100f8: result = this.PhysComponentID; break;
                        case 0x100f9: result = this.PhysicalComponentType; break;
                        case 0x100fa: result = this.DeviceID; break;
                        case 0x100fb: result = this.DeviceConnectorType; break;
                        default: break;
                    }
                }
            }
            return result;
        }
		
        /// <summary>
        /// Returns true whenever the location resolves to this connector, even for an unknown
        /// property ID or a value the setter rejects.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, Object value) {
            bool result = false;
            Object localObj = GetLocalObject(locationid);
            if (localObj != null) {
                if (localObj is CChannelConnector) {
                    switch (propertyid) {
                        // Convert throws for values outside the target type, for example 300 for
                        // the byte Index, and the exception is not caught here.
                        case 0x99: this.Index = Convert.ToByte(value); break;
                        case 0x100f7: this.PhysRoomID = Convert.ToUInt32(value); break;
                        case 0x100f8: this.PhysComponentID = Convert.ToUInt32(value); break;
                        case 0x100f9: this.PhysicalComponentType = Convert.ToUInt16(value); break;
                        case 0x100fa: this.DeviceID = Convert.ToUInt32(value); break;
                        case 0x100fb: this.DeviceConnectorType = Convert.ToUInt16(value); break;
                        default: break;
                    }
                    result = true;
                }
            }
            return result;
        }
        #endregion

        #region SET_AND_TEST
        /// <summary>
        /// Accepts every byte value, so Index assignments are never rejected.
        /// </summary>
        protected bool IsValidIndex(byte index) {
            bool __ret = true;
        
            if (index < 0 || index > 255) {__ret = false;}
            else if ((index - 0) % 1 != 0 && index != 255){__ret = false;}

            return __ret;
        }
        /// <summary>
        /// Accepts 0 through 4294967040, so the top 255 uint values are rejected; PhysComponentID
        /// and DeviceID use the same bound.
        /// </summary>
        protected bool IsValidPhysRoomID(uint physroomid) {
            bool __ret = true;
        
            if (physroomid < 0 || physroomid > 4294967040) {__ret = false;}
            else if ((physroomid - 0) % 1 != 0 && physroomid != 4294967040){__ret = false;}

            return __ret;
        }
        protected bool IsValidPhysComponentID(uint physcomponentid) {
            bool __ret = true;
        
            if (physcomponentid < 0 || physcomponentid > 4294967040) {__ret = false;}
            else if ((physcomponentid - 0) % 1 != 0 && physcomponentid != 4294967040){__ret = false;}

            return __ret;
        }
        /// <summary>
        /// Every ushort value passes, as it does for DeviceConnectorType below.
        /// </summary>
        protected bool IsValidPhysicalComponentType(ushort physicalcomponenttype) {
            bool __ret = true;
        
            if (physicalcomponenttype < 0 || physicalcomponenttype > 65535) {__ret = false;}
            else if ((physicalcomponenttype - 0) % 1 != 0 && physicalcomponenttype != 65535){__ret = false;}

            return __ret;
        }
        protected bool IsValidDeviceID(uint deviceid) {
            bool __ret = true;

            if (deviceid < 0 || deviceid > 4294967040) { __ret = false; }
            else if ((deviceid - 0) % 1 != 0 && deviceid != 4294967040) { __ret = false; }

            return __ret;
        }
        protected bool IsValidDeviceConnectorType(ushort deviceconnectortype) {
            bool __ret = true;

            if (deviceconnectortype < 0 || deviceconnectortype > 65535) { __ret = false; }
            else if ((deviceconnectortype - 0) % 1 != 0 && deviceconnectortype != 65535) { __ret = false; }

            return __ret;
        }
        #endregion


        /// <summary>
        /// Delegates to CLocationID.Equals on this object's current location.
        /// </summary>
        public Boolean LocationIDEquals(CLocationID other)
        {
            Boolean ret = true;
        
            ret = _LocationID.Equals(other);    

            return ret;
        }

        /// <summary>
        /// Hook for types that hold objects below this location; the base returns null, so deeper
        /// paths resolve to nothing.
        /// </summary>
        protected virtual Object GetLocalObjectFromChild(CLocationID locationid) {
            return null;
        }
        /// <summary>
        /// Counterpart for writes; the base reports failure with false.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, Object obj) {
            bool result = false;

            return result;
        }

        #region NOTIFY_PROPCHANGE
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised from each accepting property setter with the property name; nothing is raised
        /// when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged ( String name ) {
            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

    }
}
