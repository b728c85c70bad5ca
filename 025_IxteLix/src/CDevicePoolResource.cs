using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 device pool resource: a device placed in a room.
    /// </summary>
    public class CDevicePoolResource : INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SDevicePoolResource
        {
            public UInt32 ID;
            public byte Index;
            public UInt32 DeviceID;
            public UInt32 PhysRoomID;
            public UInt16 DevicePoolResourceType;
        }

        private SDevicePoolResource _DevicePoolResource = new SDevicePoolResource();
        private CLocationID _LocationID = new CLocationID();
        private bool _SendNotification = true;

        public CDevicePoolResource()
        {
            SetDefaultValues();
        }

        public CDevicePoolResource(CDevicePoolResource devicePoolResource) : this()
        {
            SetValues(devicePoolResource);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CDevicePoolResource(RmrProtocol_V2.CDevicePoolResource obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            Index = Convert.ToByte(obj.Index);
            DeviceID = Convert.ToUInt32(obj.DeviceID);
            PhysRoomID = Convert.ToUInt32(obj.PhysRoomID);
            DevicePoolResourceType = Convert.ToUInt16(obj.DevicePoolResourceType);
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public CDevicePoolResource(RmrProtocol.CDevicePoolResource obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            Index = Convert.ToByte(obj.Index);
            DeviceID = Convert.ToUInt32(obj.DeviceID);
            PhysRoomID = Convert.ToUInt32(obj.PhysRoomID);
            DevicePoolResourceType = Convert.ToUInt16(obj.DevicePoolResourceType);
        }

        public UInt32 ID
        {
            get { return _DevicePoolResource.ID; }
            set
            {
                if (value > ID_Max) value = ID_Max;
                if (value < ID_Min) value = ID_Min;
                _DevicePoolResource.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public static UInt32 ID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_PropertyID { get { return 154; } }

        public byte Index
        {
            get { return _DevicePoolResource.Index; }
            set
            {
                if (value > Index_Max) value = Index_Max;
                if (value < Index_Min) value = Index_Min;
                _DevicePoolResource.Index = value;
                OnPropertyChanged("Index");
            }
        }
        public static byte Index_Max { get { return byte.MaxValue; } }
        public static byte Index_Min { get { return 0; } }
        public static byte Index_Default { get { return 0; } }
        public static UInt32 Index_PropertyID { get { return 153; } }

        public UInt32 DeviceID
        {
            get { return _DevicePoolResource.DeviceID; }
            set
            {
                if (value > DeviceID_Max) value = DeviceID_Max;
                if (value < DeviceID_Min) value = DeviceID_Min;
                _DevicePoolResource.DeviceID = value;
                OnPropertyChanged("DeviceID");
            }
        }
        public static UInt32 DeviceID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 DeviceID_Min { get { return 0; } }
        public static UInt32 DeviceID_Default { get { return 0; } }
        public static UInt32 DeviceID_PropertyID { get { return 65780; } }

        public UInt32 PhysRoomID
        {
            get { return _DevicePoolResource.PhysRoomID; }
            set
            {
                if (value > PhysRoomID_Max) value = PhysRoomID_Max;
                if (value < PhysRoomID_Min) value = PhysRoomID_Min;
                _DevicePoolResource.PhysRoomID = value;
                OnPropertyChanged("PhysRoomID");
            }
        }
        public static UInt32 PhysRoomID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 PhysRoomID_Min { get { return 0; } }
        public static UInt32 PhysRoomID_Default { get { return 0; } }
        public static UInt32 PhysRoomID_PropertyID { get { return 65781; } }

        public UInt16 DevicePoolResourceType
        {
            get { return _DevicePoolResource.DevicePoolResourceType; }
            set
            {
                if (value > DevicePoolResourceType_Max) value = DevicePoolResourceType_Max;
                if (value < DevicePoolResourceType_Min) value = DevicePoolResourceType_Min;
                _DevicePoolResource.DevicePoolResourceType = value;
                OnPropertyChanged("DevicePoolResourceType");
            }
        }
        public static UInt16 DevicePoolResourceType_Max { get { return UInt16.MaxValue; } }
        public static UInt16 DevicePoolResourceType_Min { get { return 0; } }
        public static UInt16 DevicePoolResourceType_Default { get { return 0; } }
        public static UInt32 DevicePoolResourceType_PropertyID { get { return 65782; } }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; OnPropertyChanged("LocationID"); }
        }

        public virtual void SetDefaultValues()
        {
            ID = ID_Default;
            Index = Index_Default;
            DeviceID = DeviceID_Default;
            PhysRoomID = PhysRoomID_Default;
            DevicePoolResourceType = DevicePoolResourceType_Default;
            LocationID.SetDefaultValues();
        }

        public void SetValues(CDevicePoolResource devicePoolResource)
        {
            ID = devicePoolResource.ID;
            Index = devicePoolResource.Index;
            DeviceID = devicePoolResource.DeviceID;
            PhysRoomID = devicePoolResource.PhysRoomID;
            DevicePoolResourceType = devicePoolResource.DevicePoolResourceType;
            LocationID = new CLocationID(devicePoolResource.LocationID);
        }

        public override bool Equals(object other)
        {
            CDevicePoolResource o = other as CDevicePoolResource;
            if (o == null) return false;
            return _DevicePoolResource.ID == o._DevicePoolResource.ID
                && _DevicePoolResource.Index == o._DevicePoolResource.Index
                && _DevicePoolResource.DeviceID == o._DevicePoolResource.DeviceID
                && _DevicePoolResource.PhysRoomID == o._DevicePoolResource.PhysRoomID
                && _DevicePoolResource.DevicePoolResourceType == o._DevicePoolResource.DevicePoolResourceType
                && _LocationID.Equals(o._LocationID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// the values in declaration order, then the child objects, then the location.
        /// A decimal is a float at the start of a 16-byte slot, a string a nested string payload,
        /// an array its count (4 bytes) and then its items' payloads.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool bresult = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.DevicePoolResource, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                body.AddRange(BitConverter.GetBytes(_DevicePoolResource.ID));
                body.Add(_DevicePoolResource.Index);
                body.AddRange(BitConverter.GetBytes(_DevicePoolResource.DeviceID));
                body.AddRange(BitConverter.GetBytes(_DevicePoolResource.PhysRoomID));
                body.AddRange(BitConverter.GetBytes(_DevicePoolResource.DevicePoolResourceType));
                _LocationID.GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                payload.Payload = body.ToArray();
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                bresult = false;
            }
            return bresult;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.DevicePoolResource) return false;
            bool bresult = true;
            if (!sendNotifications) _SendNotification = false;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                if (!isCopy) ID = BitConverter.ToUInt32(b, (int)index);
                index += 4;
                Index = b[index]; index += 1;
                DeviceID = BitConverter.ToUInt32(b, (int)index); index += 4;
                PhysRoomID = BitConverter.ToUInt32(b, (int)index); index += 4;
                DevicePoolResourceType = BitConverter.ToUInt16(b, (int)index); index += 2;
                C1Packet.SPayload locationpayload = C1Packet.ByteArrayToPayload(b, ref index);
                if (!isCopy) LocationID.SetPayloadData(locationpayload, isCopy, sendNotifications);
            }
            catch
            {
                bresult = false;
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("DevicePoolResource");
            }
            return bresult;
        }

        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode mynode = new CIDNode();
                mynode.ObjectID = ID;
                mynode.Type = (ushort)Constants.EObjects.DevicePoolResource;
                CIDNode[] temp = new CIDNode[nodes.Length + 1];
                nodes.CopyTo(temp, 0);
                temp[temp.Length - 1] = mynode;
                LocationID.VersionNumber = 1;
                LocationID.Count = Convert.ToByte(temp.Length);
                LocationID.IDNode = temp;
                C1Packet.SPayload locationpayload;
                LocationID.GetPayloadData(out locationpayload);
                LocationID.TotalSize = locationpayload.Header.PayloadLength;
            }
        }

        public virtual object GetLocalObject(CLocationID locationid)
        {
            if (!IsOnPath(locationid)) return null;
            return locationid.Count > LocationID.Count ? GetLocalObjectFromChild(locationid) : this;
        }

        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            if (!IsOnPath(locationid)) return false;
            if (locationid.Count > LocationID.Count) return SetLocalObjectToChild(locationid, obj);
            if (!(obj is CDevicePoolResource)) return false;
            SetValues((CDevicePoolResource)obj);
            return true;
        }

        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object obj = GetLocalObject(locationid);
            if (obj == this)
            {
                switch (propertyid)
                {
                    case 154: return ID;
                    case 153: return Index;
                    case 65780: return DeviceID;
                    case 65781: return PhysRoomID;
                    case 65782: return DevicePoolResourceType;
                }
            }
            return null;
        }

        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            object obj = GetLocalObject(locationid);
            if (obj == this)
            {
                switch (propertyid)
                {
                    case 154: ID = Convert.ToUInt32(value); return true;
                    case 153: Index = Convert.ToByte(value); return true;
                    case 65780: DeviceID = Convert.ToUInt32(value); return true;
                    case 65781: PhysRoomID = Convert.ToUInt32(value); return true;
                    case 65782: DevicePoolResourceType = Convert.ToUInt16(value); return true;
                }
            }
            return obj == this;
        }

        public bool LocationIDEquals(CLocationID other)
        {
            return _LocationID.Equals(other);
        }

        // True when this object's own path is a prefix of locationid.
        private bool IsOnPath(CLocationID locationid)
        {
            if (LocationID.Count > locationid.Count) return false;
            for (int i = 0; i < LocationID.Count; i++)
            {
                if (!LocationID.IDNode[i].Equals(locationid.IDNode[i])) return false;
            }
            return true;
        }

        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            return null;
        }

        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            return false;
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null && _SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
