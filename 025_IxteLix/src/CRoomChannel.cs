using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 room channel: a room's use of a kernel channel.
    /// </summary>
    public class CRoomChannel : INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SRoomChannel
        {
            public UInt32 ID;
            public bool IsChannelOwner;
            public UInt32 KernelChannelID;
            public UInt16 RoomChannelType;
        }

        private SRoomChannel _RoomChannel = new SRoomChannel();
        private CLocationID _LocationID = new CLocationID();
        private bool _SendNotification = true;

        public CRoomChannel()
        {
            SetDefaultValues();
        }

        public CRoomChannel(CRoomChannel roomChannel) : this()
        {
            SetValues(roomChannel);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CRoomChannel(RmrProtocol_V2.CRoomChannel obj) : this()
        {
            ID = obj.ID;
            LocationID = new CLocationID(obj.LocationID);
            IsChannelOwner = obj.IsChannelOwner;
            KernelChannelID = obj.KernelChannelID;
            RoomChannelType = obj.RoomChannelType;
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public CRoomChannel(RmrProtocol.CRoomChannel obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            IsChannelOwner = obj.IsChannelOwner;
            KernelChannelID = Convert.ToUInt32(obj.KernelChannelID);
            RoomChannelType = Convert.ToUInt16(obj.RoomChannelType);
        }

        public UInt32 ID
        {
            get { return _RoomChannel.ID; }
            set
            {
                if (value > ID_Max) value = ID_Max;
                if (value < ID_Min) value = ID_Min;
                _RoomChannel.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public static UInt32 ID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_PropertyID { get { return 154; } }

        public bool IsChannelOwner
        {
            get { return _RoomChannel.IsChannelOwner; }
            set
            {
                _RoomChannel.IsChannelOwner = value;
                OnPropertyChanged("IsChannelOwner");
            }
        }
        public static bool IsChannelOwner_Default { get { return false; } }
        public static UInt32 IsChannelOwner_PropertyID { get { return 163; } }

        public UInt32 KernelChannelID
        {
            get { return _RoomChannel.KernelChannelID; }
            set
            {
                if (value > KernelChannelID_Max) value = KernelChannelID_Max;
                if (value < KernelChannelID_Min) value = KernelChannelID_Min;
                _RoomChannel.KernelChannelID = value;
                OnPropertyChanged("KernelChannelID");
            }
        }
        public static UInt32 KernelChannelID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 KernelChannelID_Min { get { return 0; } }
        public static UInt32 KernelChannelID_Default { get { return 0; } }
        public static UInt32 KernelChannelID_PropertyID { get { return 65756; } }

        public UInt16 RoomChannelType
        {
            get { return _RoomChannel.RoomChannelType; }
            set
            {
                if (value > RoomChannelType_Max) value = RoomChannelType_Max;
                if (value < RoomChannelType_Min) value = RoomChannelType_Min;
                _RoomChannel.RoomChannelType = value;
                OnPropertyChanged("RoomChannelType");
            }
        }
        public static UInt16 RoomChannelType_Max { get { return UInt16.MaxValue; } }
        public static UInt16 RoomChannelType_Min { get { return 0; } }
        public static UInt16 RoomChannelType_Default { get { return 0; } }
        public static UInt32 RoomChannelType_PropertyID { get { return 65757; } }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; OnPropertyChanged("LocationID"); }
        }

        public virtual void SetDefaultValues()
        {
            ID = ID_Default;
            IsChannelOwner = IsChannelOwner_Default;
            KernelChannelID = KernelChannelID_Default;
            RoomChannelType = RoomChannelType_Default;
            LocationID.SetDefaultValues();
        }

        public void SetValues(CRoomChannel roomChannel)
        {
            ID = roomChannel.ID;
            IsChannelOwner = roomChannel.IsChannelOwner;
            KernelChannelID = roomChannel.KernelChannelID;
            RoomChannelType = roomChannel.RoomChannelType;
            LocationID = new CLocationID(roomChannel.LocationID);
        }

        public override bool Equals(object other)
        {
            CRoomChannel o = other as CRoomChannel;
            if (o == null) return false;
            return _RoomChannel.ID == o._RoomChannel.ID
                && _RoomChannel.IsChannelOwner == o._RoomChannel.IsChannelOwner
                && _RoomChannel.KernelChannelID == o._RoomChannel.KernelChannelID
                && _RoomChannel.RoomChannelType == o._RoomChannel.RoomChannelType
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
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.RoomChannel, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                body.AddRange(BitConverter.GetBytes(_RoomChannel.ID));
                body.AddRange(BitConverter.GetBytes(_RoomChannel.IsChannelOwner));
                body.AddRange(BitConverter.GetBytes(_RoomChannel.KernelChannelID));
                body.AddRange(BitConverter.GetBytes(_RoomChannel.RoomChannelType));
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
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.RoomChannel) return false;
            bool bresult = true;
            if (!sendNotifications) _SendNotification = false;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                if (!isCopy) ID = BitConverter.ToUInt32(b, (int)index);
                index += 4;
                IsChannelOwner = BitConverter.ToBoolean(b, (int)index); index += 1;
                KernelChannelID = BitConverter.ToUInt32(b, (int)index); index += 4;
                RoomChannelType = BitConverter.ToUInt16(b, (int)index); index += 2;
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
                OnPropertyChanged("RoomChannel");
            }
            return bresult;
        }

        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode mynode = new CIDNode();
                mynode.ObjectID = ID;
                mynode.Type = (ushort)Constants.EObjects.RoomChannel;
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
            if (!(obj is CRoomChannel)) return false;
            SetValues((CRoomChannel)obj);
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
                    case 163: return IsChannelOwner;
                    case 65756: return KernelChannelID;
                    case 65757: return RoomChannelType;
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
                    case 163: IsChannelOwner = Convert.ToBoolean(value); return true;
                    case 65756: KernelChannelID = Convert.ToUInt32(value); return true;
                    case 65757: RoomChannelType = Convert.ToUInt16(value); return true;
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
