/*
 * Holds a channel connector record as seven numeric fields in a packed struct plus a CLocationID
 * path. Each property setter keeps its value in range by clamping it before it is stored and
 * PropertyChanged is raised. The static _Max/_Min members set the bounds of that clamping, and the
 * _PropertyID numbers are the keys GetValue and SetValue switch on. GetPayloadData packs the
 * fields into a byte payload followed by the nested location payload, and SetPayloadData reads
 * them back in the same order, optionally muting per-field notifications into one
 * "ChannelConnector" event. SetLocationNodes builds this object's path from its parent's nodes,
 * and GetLocalObject and SetLocalObject compare a requested path with that path to decide whether
 * a request targets this object or a child.
 */
namespace IxteLix
{
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel;

    public class CChannelConnector : IChannelConnector, INotifyPropertyChanged
    {
        /// <summary>
        /// Fields are laid out in declaration order with no padding. GetPayloadData writes them in
        /// this same order, giving a fixed part of 21 bytes (1 + 4 + 4 + 4 + 2 + 4 + 2).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SChannelConnector
        {
            public byte Index;
            public uint ID;
            public uint PhysRoomID;
            public uint PhysComponentID;
            public ushort PhysicalComponentType;
            public uint DeviceID;
            public ushort DeviceConnectorType;
        }
        /// <summary>
        /// Backing store for all seven scalar properties; every getter reads it and every setter
        /// writes it after clamping.
        /// </summary>
        private SChannelConnector _ChannelConnector = new SChannelConnector();
        /// <summary>
        /// Location path of this object. The LocationID setter and SetValues replace it with
        /// another instance, while SetDefaultValues and SetLocationNodes change it in place.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// Gate read by OnPropertyChanged. SetPayloadData clears it while loading fields when
        /// sendNotifications is false and sets it back afterwards, on success and on failure.
        /// </summary>
        private bool _SendNotification = true;

        public CChannelConnector()
            : base()
        {
            // SetDefaultValues is virtual, so an override in a derived class runs here before that
            // class's own constructor body. Its property sets call OnPropertyChanged, but no
            // handler can be attached yet during construction, so no event is delivered.
            SetDefaultValues();
        }
        /// <summary>
        /// this() first resets everything to defaults, then SetValues copies the fields. A new
        /// CLocationID is built from the source's, so the two objects do not hold the same location
        /// instance. A null source throws from SetValues.
        /// </summary>
        public CChannelConnector(CChannelConnector channelconnector)
            : this()
        {
            SetValues(channelconnector);
        }
        ~CChannelConnector()
        {
        }
        public byte Index
        {
            get
            {
                return _ChannelConnector.Index;
            }
            set
            {
                // Clamps to [Index_Min, Index_Max] before validating. For a byte this range is
                // 0..255, so every value is kept as given.
                value = Math.Min(Math.Max(value, Index_Min), Index_Max);
                // After clamping IsValidIndex accepts the value, so the store and the event always
                // follow. The event is raised even when the new value equals the old one.
                if (IsValidIndex(value))
                {
                    _ChannelConnector.Index = value;
                    OnPropertyChanged("Index");
                }
            }
        }
        public uint ID
        {
            get
            {
                return _ChannelConnector.ID;
            }
            set
            {
                // Values above ID_Max are pulled down rather than rejected: assigning 4294967295
                // stores 4294967000. The same clamp-then-store pattern repeats for the other uint
                // properties below.
                value = Math.Min(Math.Max(value, ID_Min), ID_Max);
                if (IsValidID(value))
                {
                    _ChannelConnector.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }
        public uint PhysRoomID
        {
            get
            {
                return _ChannelConnector.PhysRoomID;
            }
            set
            {
                value = Math.Min(Math.Max(value, PhysRoomID_Min), PhysRoomID_Max);
                if (IsValidPhysRoomID(value))
                {
                    _ChannelConnector.PhysRoomID = value;
                    OnPropertyChanged("PhysRoomID");
                }
            }
        }
        public uint PhysComponentID
        {
            get
            {
                return _ChannelConnector.PhysComponentID;
            }
            set
            {
                value = Math.Min(Math.Max(value, PhysComponentID_Min), PhysComponentID_Max);
                if (IsValidPhysComponentID(value))
                {
                    _ChannelConnector.PhysComponentID = value;
                    OnPropertyChanged("PhysComponentID");
                }
            }
        }
        public UInt16 PhysicalComponentType
        {
            get
            {
                return _ChannelConnector.PhysicalComponentType;
            }
            set
            {
                // The UInt16 range 0..65535 matches these limits, so the clamp leaves any value
                // unchanged.
                value = Math.Min(Math.Max(value, PhysicalComponentType_Min), PhysicalComponentType_Max);
                if (IsValidPhysicalComponentType(value))
                {
                    _ChannelConnector.PhysicalComponentType = value;
                    OnPropertyChanged("PhysicalComponentType");
                }
            }
        }
        public uint DeviceID
        {
            get
            {
                return _ChannelConnector.DeviceID;
            }
            set
            {
                value = Math.Min(Math.Max(value, DeviceID_Min), DeviceID_Max);
                if (IsValidDeviceID(value))
                {
                    _ChannelConnector.DeviceID = value;
                    OnPropertyChanged("DeviceID");
                }
            }
        }
        public UInt16 DeviceConnectorType
        {
            get
            {
                return _ChannelConnector.DeviceConnectorType;
            }
            set
            {
                value = Math.Min(Math.Max(value, DeviceConnectorType_Min), DeviceConnectorType_Max);
                if (IsValidDeviceConnectorType(value))
                {
                    _ChannelConnector.DeviceConnectorType = value;
                    OnPropertyChanged("DeviceConnectorType");
                }
            }
        }
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }
            set
            {
                // Stores the given instance itself, not a copy, and raises no PropertyChanged.
                // Later changes made through either reference affect this object's path.
                _LocationID = value;
            }
        }
        /// <summary>
        /// Static metadata per property. Max and Min bound the setters' clamp, and each _PropertyID
        /// value is the case label GetValue and SetValue use for that property. Default, Increment,
        /// Precision, ReadOnly, ArrayCount and Description are not read anywhere in this class.
        /// </summary>
        public static byte Index_Max { get { return 255; } }
        public static byte Index_Min { get { return 0; } }
        public static byte Index_Default { get { return 0; } }
        public static byte Index_Increment { get { return 1; } }
        public static byte Index_Precision { get { return 1; } }
        public static bool Index_ReadOnly { get { return false; } }
        public static UInt32 Index_ArrayCount { get { return 0; } }
        public static string Index_Description { get { return "Index is the value used to order a set of objects."; } }
        public static UInt32 Index_PropertyID { get { return 153; } }
  
        /// <summary>
        /// The uint fields share an upper limit of 4294967000, below UInt32.MaxValue (4294967295),
        /// so the top 295 values are never stored through the setters.
        /// </summary>
        public static UInt32 ID_Max { get { return 4294967000; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_Increment { get { return 1; } }
        public static byte ID_Precision { get { return 1; } }
        public static bool ID_ReadOnly { get { return false; } }
        public static UInt32 ID_ArrayCount { get { return 0; } }
        public static string ID_Description { get { return "ID is a value that will uniquely identify an object."; } }
        public static UInt32 ID_PropertyID { get { return 154; } }
  
        public static UInt32 PhysRoomID_Max { get { return 4294967000; } }
        public static UInt32 PhysRoomID_Min { get { return 0; } }
        public static UInt32 PhysRoomID_Default { get { return 0; } }
        public static UInt32 PhysRoomID_Increment { get { return 1; } }
        public static byte PhysRoomID_Precision { get { return 1; } }
        public static bool PhysRoomID_ReadOnly { get { return false; } }
        public static UInt32 PhysRoomID_ArrayCount { get { return 0; } }
        public static string PhysRoomID_Description { get { return "ID is a value that will uniquely identify an object."; } }
        public static UInt32 PhysRoomID_PropertyID { get { return 65783; } }
  
        public static UInt32 PhysComponentID_Max { get { return 4294967000; } }
        public static UInt32 PhysComponentID_Min { get { return 0; } }
        public static UInt32 PhysComponentID_Default { get { return 0; } }
        public static UInt32 PhysComponentID_Increment { get { return 1; } }
        public static byte PhysComponentID_Precision { get { return 1; } }
        public static bool PhysComponentID_ReadOnly { get { return false; } }
        public static UInt32 PhysComponentID_ArrayCount { get { return 0; } }
        public static string PhysComponentID_Description { get { return "ID is a value that will uniquely identify an object."; } }
        public static UInt32 PhysComponentID_PropertyID { get { return 65784; } }
  
        public static UInt16 PhysicalComponentType_Max { get { return 65535; } }
        public static UInt16 PhysicalComponentType_Min { get { return 0; } }
        public static UInt16 PhysicalComponentType_Default { get { return 0; } }
        public static UInt16 PhysicalComponentType_Increment { get { return 1; } }
        public static byte PhysicalComponentType_Precision { get { return 1; } }
        public static bool PhysicalComponentType_ReadOnly { get { return false; } }
        public static UInt32 PhysicalComponentType_ArrayCount { get { return 0; } }
        public static string PhysicalComponentType_Description { get { return "Enumeration"; } }
        public static UInt32 PhysicalComponentType_PropertyID { get { return 65785; } }
  
        public static UInt32 DeviceID_Max { get { return 4294967000; } }
        public static UInt32 DeviceID_Min { get { return 0; } }
        public static UInt32 DeviceID_Default { get { return 0; } }
        public static UInt32 DeviceID_Increment { get { return 1; } }
        public static byte DeviceID_Precision { get { return 1; } }
        public static bool DeviceID_ReadOnly { get { return false; } }
        public static UInt32 DeviceID_ArrayCount { get { return 0; } }
        public static string DeviceID_Description { get { return "ID is a value that will uniquely identify an object."; } }
        public static UInt32 DeviceID_PropertyID { get { return 65786; } }
  
        public static UInt16 DeviceConnectorType_Max { get { return 65535; } }
        public static UInt16 DeviceConnectorType_Min { get { return 0; } }
        public static UInt16 DeviceConnectorType_Default { get { return 0; } }
        public static UInt16 DeviceConnectorType_Increment { get { return 1; } }
        public static byte DeviceConnectorType_Precision { get { return 1; } }
        public static bool DeviceConnectorType_ReadOnly { get { return false; } }
        public static UInt32 DeviceConnectorType_ArrayCount { get { return 0; } }
        public static string DeviceConnectorType_Description { get { return "Enumeration"; } }
        public static UInt32 DeviceConnectorType_PropertyID { get { return 65787; } }
  
        /// <summary>
        /// Resets through the public setters, so each assignment passes the clamp and can raise
        /// PropertyChanged. The location path is reset in place rather than replaced.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            Index = 0;
            ID = 0;
            PhysRoomID = 0;
            PhysComponentID = 0;
            PhysicalComponentType = 0;
            DeviceID = 0;
            DeviceConnectorType = 0;
            LocationID.SetDefaultValues();
        }
        /// <summary>
        /// Copies through the setters, so each field change reaches OnPropertyChanged and any
        /// override of it. A new CLocationID is built from the source's, so this object does not
        /// keep the source's instance.
        /// </summary>
        public void SetValues(CChannelConnector channelconnector)
        {
            Index = channelconnector.Index;
            ID = channelconnector.ID;
            PhysRoomID = channelconnector.PhysRoomID;
            PhysComponentID = channelconnector.PhysComponentID;
            PhysicalComponentType = channelconnector.PhysicalComponentType;
            DeviceID = channelconnector.DeviceID;
            DeviceConnectorType = channelconnector.DeviceConnectorType;
            LocationID = new CLocationID(channelconnector.LocationID);
        }
        
        /// <summary>
        /// Value equality over all seven struct fields plus CLocationID.Equals on the paths. Any
        /// object that is not a CChannelConnector, including null, gives false because the "is"
        /// test fails first.
        /// </summary>
        public override bool Equals(object other)
        {
            return (other is CChannelConnector) &&
                   (_ChannelConnector.Index == ((CChannelConnector)other)._ChannelConnector.Index)&&
                   (_ChannelConnector.ID == ((CChannelConnector)other)._ChannelConnector.ID)&&
                   (_ChannelConnector.PhysRoomID == ((CChannelConnector)other)._ChannelConnector.PhysRoomID)&&
                   (_ChannelConnector.PhysComponentID == ((CChannelConnector)other)._ChannelConnector.PhysComponentID)&&
                   (_ChannelConnector.PhysicalComponentType == ((CChannelConnector)other)._ChannelConnector.PhysicalComponentType)&&
                   (_ChannelConnector.DeviceID == ((CChannelConnector)other)._ChannelConnector.DeviceID)&&
                   (_ChannelConnector.DeviceConnectorType == ((CChannelConnector)other)._ChannelConnector.DeviceConnectorType)&&
                   (_LocationID.Equals(((CChannelConnector)other)._LocationID));
        }
        
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Runs each field through its validator. Those validators only reject values above the
        /// limits, and the struct is written only through the clamping setters, so state built by
        /// this class always passes.
        /// </summary>
        public virtual bool IsValid()
        {
            return (IsValidIndex(_ChannelConnector.Index) &&
                    IsValidID(_ChannelConnector.ID) &&
                    IsValidPhysRoomID(_ChannelConnector.PhysRoomID) &&
                    IsValidPhysComponentID(_ChannelConnector.PhysComponentID) &&
                    IsValidPhysicalComponentType(_ChannelConnector.PhysicalComponentType) &&
                    IsValidDeviceID(_ChannelConnector.DeviceID) &&
                    IsValidDeviceConnectorType(_ChannelConnector.DeviceConnectorType));
        }
        /// <summary>
        /// Serializes into payload: the 21-byte fixed part, then the location's own serialized
        /// bytes. Offsets are Index 0, ID 1-4, PhysRoomID 5-8, PhysComponentID 9-12,
        /// PhysicalComponentType 13-14, DeviceID 15-18, DeviceConnectorType 19-20, and the location
        /// from 21. BitConverter writes in the machine's byte order. Returns false if any step
        /// throws.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool isSerialized = true;
            // The header is initialised before the try, so payload is assigned even when packing
            // fails.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.ChannelConnector, 3);
            try
            {
                C1Packet.SPayload locationidTemp;
  
                // The location is serialized first because its length decides the size of the
                // buffer.
                _LocationID.GetPayloadData(out locationidTemp);
                UInt32 currLength = 0;
                // The buffer holds the 21 fixed bytes plus Header.PayloadLength bytes for the
                // location; a 30-byte location gives 51 bytes. If PayloadToByteArray returns more
                // bytes than that, CopyTo throws and the method returns false.
                UInt32 payloadLength = 21 + locationidTemp.Header.PayloadLength;
                payload.Payload = new byte[payloadLength];
  
  
                // currLength is the write offset, and each step advances it by the width of the
                // field just written (1, 4 or 2 bytes).
                payload.Payload[currLength++] = _ChannelConnector.Index;
                System.BitConverter.GetBytes(_ChannelConnector.ID).CopyTo(payload.Payload, currLength);
                currLength += 4;
                System.BitConverter.GetBytes(_ChannelConnector.PhysRoomID).CopyTo(payload.Payload, currLength);
                currLength += 4;
                System.BitConverter.GetBytes(_ChannelConnector.PhysComponentID).CopyTo(payload.Payload, currLength);
                currLength += 4;
                System.BitConverter.GetBytes(_ChannelConnector.PhysicalComponentType).CopyTo(payload.Payload, currLength);
                currLength += 2;
                System.BitConverter.GetBytes(_ChannelConnector.DeviceID).CopyTo(payload.Payload, currLength);
                currLength += 4;
                System.BitConverter.GetBytes(_ChannelConnector.DeviceConnectorType).CopyTo(payload.Payload, currLength);
                currLength += 2;
  
                C1Packet.PayloadToByteArray(locationidTemp).CopyTo(payload.Payload, currLength);
                currLength += locationidTemp.Header.PayloadLength;
                // Called last, so the header's length is worked out after the whole buffer is
                // filled.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                isSerialized = false;
            }
            return isSerialized;
        }
        /// <summary>
        /// Deserializes a payload in GetPayloadData's layout. A payload of any other type is
        /// ignored and false is returned with nothing changed. isCopy keeps this object's ID and
        /// LocationID while still stepping over their bytes. Passing sendNotifications as false
        /// mutes the per-field events and raises a single "ChannelConnector" event at the end.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool isDeserialized = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.ChannelConnector)
            {
                try
                {
                    // This only clears the flag; when sendNotifications is true the flag is left
                    // as it was.
                    if (!sendNotifications)
                        _SendNotification = false;
                    UInt32 currLength = 0;
                    C1Packet.SPayload locationid;
                    // Values go through the property setters, so out-of-range IDs are clamped;
                    // 4294967295 read from the payload becomes 4294967000.
                    Index = payload.Payload[currLength++];
                    if(!isCopy)
                    {
                        ID = System.BitConverter.ToUInt32(payload.Payload, (int)currLength);
                    }
                    // The offset advances even when ID is skipped, which keeps the later fields
                    // aligned.
                    currLength += 4;
                    PhysRoomID = System.BitConverter.ToUInt32(payload.Payload, (int)currLength);
                    currLength += 4;
                    PhysComponentID = System.BitConverter.ToUInt32(payload.Payload, (int)currLength);
                    currLength += 4;
                    PhysicalComponentType = System.BitConverter.ToUInt16(payload.Payload, (int)currLength);
                    currLength += 2;
                    DeviceID = System.BitConverter.ToUInt32(payload.Payload, (int)currLength);
                    currLength += 4;
                    DeviceConnectorType = System.BitConverter.ToUInt16(payload.Payload, (int)currLength);
                    currLength += 2;
                    // ByteArrayToPayload moves currLength past the nested location payload. The
                    // location is parsed even when isCopy discards it.
                    locationid = C1Packet.ByteArrayToPayload(payload.Payload, ref currLength);
                    if (!isCopy)
                    {
                        // Inside this branch isCopy is false, so the location is loaded as a full
                        // update with the same notification choice.
                        LocationID.SetPayloadData(locationid, isCopy, sendNotifications);
                    }
                    // The batched event fires only after every field is set. If an exception
                    // occurs first, the catch restores the flag but does not raise this event.
                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("ChannelConnector");
                    }
                }
                catch
                {
                    // Fields assigned before the exception keep their new values; a short array
                    // that ends inside DeviceID, for example, leaves Index through
                    // PhysicalComponentType updated. Only the return value reports the failure.
                    isDeserialized = false;
                    if (!sendNotifications)
                        _SendNotification = true;
                }
            }
            else
            {
                isDeserialized = false;
            }
            return isDeserialized;
        }
        /// <summary>
        /// Builds this object's path by appending a node for itself, holding its current ID and the
        /// ChannelConnector object type, to the parent's nodes. A parent path of 2 nodes gives a
        /// path of 3 with this node last. nodes must not be null, and with addNode false nothing
        /// changes.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode currNode = new CIDNode();
                // Takes the ID as it is now; changing ID later does not update this node.
                currNode.ObjectID = this.ID;
                currNode.Type = (ushort)Constants.EObjects.ChannelConnector;

                // A new array is built, so the caller's nodes array is not resized or written to.
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }

                newNodes[newNodes.Length - 1] = currNode;

                this.LocationID.VersionNumber = 1;
                // Count is a byte; in the default unchecked context a path of 256 nodes wraps to
                // 0.
                this.LocationID.Count = (byte)newNodes.Length;
                this.LocationID.IDNode = newNodes;

                // TotalSize comes from serializing the location after the nodes are set, so it
                // reflects the new path length.
                C1Packet.SPayload payload;
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
        }
        /// <summary>
        /// Resolves a path. If this object's nodes are a prefix of locationid, an equal length
        /// returns this and a longer one is handed to GetLocalObjectFromChild; otherwise the result
        /// is null. For a path [A,B], the request [A,B] returns this, [A,B,C] goes to the child
        /// hook (null in this class), and [A] or [A,X] returns null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object returnValue = null;
            CLocationID currLocationID = LocationID;
            // A request shorter than this path cannot name this object or a child, so null is
            // returned without comparing nodes.
            if (currLocationID.Count <= locationid.Count)
            {
                bool isSame = true;
                // Relies on both IDNode arrays holding at least currLocationID.Count entries; the
                // Count test above covers locationid.
                for (UInt16 x = 0; x < currLocationID.Count; x++)
                {
                    if (!currLocationID.IDNode[x].Equals(locationid.IDNode[x]))
                    {
                        isSame = false;
                        break;
                    }
                }
                if (isSame)
                {
                    if (locationid.Count > currLocationID.Count)
                    {
                        returnValue = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        returnValue = this;
                    }
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Uses the same prefix test as GetLocalObject. On an exact match only a CChannelConnector
        /// is accepted, and its values are copied in through SetValues, so this instance and its
        /// event subscribers stay in place. A longer path goes to SetLocalObjectToChild.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool returnValue = false;
            CLocationID currLocationID = LocationID;
            if (currLocationID.Count <= locationid.Count)
            {
                bool isSame = true;
                for (UInt16 x = 0; x < currLocationID.Count; x++)
                {
                    if (!currLocationID.IDNode[x].Equals(locationid.IDNode[x]))
                    {
                        isSame = false;
                        break;
                    }
                }
                if (isSame)
                {
                    if (locationid.Count > currLocationID.Count)
                    {
                        returnValue = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CChannelConnector)
                        {
                            this.SetValues((CChannelConnector)obj);
                            returnValue = true;
                        }
                    }
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Uses GetLocalObject only to confirm that the path resolves to a CChannelConnector, then
        /// returns this object's property whose _PropertyID matches propertyid. An unknown
        /// propertyid, or a path that does not resolve, gives null. The result is boxed as the
        /// field's type (byte, uint or ushort).
        /// </summary>
        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object returnValue = null;
            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CChannelConnector)
                {
                switch(propertyid)
                {
                case 153:
                    returnValue = Index;
                    break;
                case 154:
                    returnValue = ID;
                    break;
                case 65783:
                    returnValue = PhysRoomID;
                    break;
                case 65784:
                    returnValue = PhysComponentID;
                    break;
                case 65785:
                    returnValue = PhysicalComponentType;
                    break;
                case 65786:
                    returnValue = DeviceID;
                    break;
                case 65787:
                    returnValue = DeviceConnectorType;
                    break;
                }
                }
                else
                {
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Converts value with System.Convert to the property's type and assigns it through the
        /// setter, so it is clamped. Convert throws for values that do not fit the type, such as
        /// 300 for Index, and that exception is not caught here. Returns true once the path
        /// resolves to a CChannelConnector, including for a propertyid that matches no case.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool returnValue = false;
            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CChannelConnector)
                {
                switch(propertyid)
                {
                case 153:
                    Index = System.Convert.ToByte(value);
                    break;
                case 154:
                    ID = System.Convert.ToUInt32(value);
                    break;
                case 65783:
                    PhysRoomID = System.Convert.ToUInt32(value);
                    break;
                case 65784:
                    PhysComponentID = System.Convert.ToUInt32(value);
                    break;
                case 65785:
                    PhysicalComponentType = System.Convert.ToUInt16(value);
                    break;
                case 65786:
                    DeviceID = System.Convert.ToUInt32(value);
                    break;
                case 65787:
                    DeviceConnectorType = System.Convert.ToUInt16(value);
                    break;
                }
                returnValue = true;
                }
                else
                {
                }
            }
            return returnValue;
        }
        /// <summary>
        /// The validators share one shape: reject values below Min or above Max, then reject values
        /// off the Increment grid (offset from Min modulo Increment) unless they equal Max. With
        /// Min 0 and Increment 1 the grid test never rejects, and for byte and UInt16 the range
        /// test cannot fail either.
        /// </summary>
        protected bool IsValidIndex(byte index)
        {
            bool returnValue = true;
            if ((index < 0) ||
                (index > 255))
            {
                returnValue = false;
            }
            else if (((index - 0) % 1 != 0) &&
                (index != 255))
            {
                returnValue = false;
            }
            return returnValue;
        }
        /// <summary>
        /// For the uint fields only values above 4294967000 fail. The setters clamp first, so a
        /// failure can only come from a value passed to these methods directly.
        /// </summary>
        protected bool IsValidID(UInt32 id)
        {
            bool returnValue = true;
            if ((id < 0) ||
                (id > 4294967000))
            {
                returnValue = false;
            }
            else if (((id - 0) % 1 != 0) &&
                (id != 4294967000))
            {
                returnValue = false;
            }
            return returnValue;
        }
        protected bool IsValidPhysRoomID(UInt32 physroomid)
        {
            bool returnValue = true;
            if ((physroomid < 0) ||
                (physroomid > 4294967000))
            {
                returnValue = false;
            }
            else if (((physroomid - 0) % 1 != 0) &&
                (physroomid != 4294967000))
            {
                returnValue = false;
            }
            return returnValue;
        }
        protected bool IsValidPhysComponentID(UInt32 physcomponentid)
        {
            bool returnValue = true;
            if ((physcomponentid < 0) ||
                (physcomponentid > 4294967000))
            {
                returnValue = false;
            }
            else if (((physcomponentid - 0) % 1 != 0) &&
                (physcomponentid != 4294967000))
            {
                returnValue = false;
            }
            return returnValue;
        }
        protected bool IsValidPhysicalComponentType(UInt16 physicalcomponenttype)
        {
            bool returnValue = true;
            if ((physicalcomponenttype < 0) ||
                (physicalcomponenttype > 65535))
            {
                returnValue = false;
            }
            else if (((physicalcomponenttype - 0) % 1 != 0) &&
                (physicalcomponenttype != 65535))
            {
                returnValue = false;
            }
            return returnValue;
        }
        protected bool IsValidDeviceID(UInt32 deviceid)
        {
            bool returnValue = true;
            if ((deviceid < 0) ||
                (deviceid > 4294967000))
            {
                returnValue = false;
            }
            else if (((deviceid - 0) % 1 != 0) &&
                (deviceid != 4294967000))
            {
                returnValue = false;
            }
            return returnValue;
        }
        protected bool IsValidDeviceConnectorType(UInt16 deviceconnectortype)
        {
            bool returnValue = true;
            if ((deviceconnectortype < 0) ||
                (deviceconnectortype > 65535))
            {
                returnValue = false;
            }
            else if (((deviceconnectortype - 0) % 1 != 0) &&
                (deviceconnectortype != 65535))
            {
                returnValue = false;
            }
            return returnValue;
        }
        
        /// <summary>
        /// Delegates to CLocationID.Equals with this object's path as the receiver.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool returnValue = true;
  
            returnValue = _LocationID.Equals(other);
            return returnValue;
        }
        /// <summary>
        /// Hook for derived classes that hold child objects. The base connector has none, so paths
        /// longer than its own resolve to null.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            return null;
        }
        /// <summary>
        /// Hook matching GetLocalObjectFromChild; returning false makes SetLocalObject report
        /// failure for paths longer than this object's.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            return false;
        }
  
  
        public virtual event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The handler is copied to a local before the null test, so an unsubscribe between the
        /// test and the call cannot leave it null. Events are dropped while _SendNotification is
        /// false.
        /// </summary>
        protected virtual void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null )
            {
                if (_SendNotification)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }
        }
        /// <summary>
        /// this() resets to defaults, then each field goes through its setter and clamp. The
        /// location is rebuilt as a new CLocationID from the source's.
        /// </summary>
        public CChannelConnector(RmrProtocol_V2.CChannelConnector obj) : this()
        {
            DeviceConnectorType = obj.DeviceConnectorType;
            DeviceID = obj.DeviceID;
            ID = obj.ID;
            Index = obj.Index;
            PhysComponentID = obj.PhysComponentID;
            PhysicalComponentType = obj.PhysicalComponentType;
            PhysRoomID = obj.PhysRoomID;

            LocationID = new CLocationID(obj.LocationID);
        }
        /// <summary>
        /// Works like the constructor above except that ID is not assigned, so it stays at the
        /// default 0.
        /// </summary>
        public CChannelConnector(RmrProtocol.CChannelConnector obj) : this()
        {
            DeviceConnectorType = obj.DeviceConnectorType;
            DeviceID = obj.DeviceID;
            Index = obj.Index;
            PhysComponentID = obj.PhysComponentID;
            PhysicalComponentType = obj.PhysicalComponentType;
            PhysRoomID = obj.PhysRoomID;

            LocationID = new CLocationID(obj.LocationID);
        }
    }
}
