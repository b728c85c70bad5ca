using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 kernel room channel: a channel the kernel lends to a room.
    /// </summary>
    public class CKernelRoomChannel : INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SKernelRoomChannel
        {
            public UInt32 ID;
            public UInt32 KernelRoomChannelID;
            public string Name;
            public UInt32 PhysRoomID;
        }

        private SKernelRoomChannel _KernelRoomChannel = new SKernelRoomChannel();
        private CLocationID _LocationID = new CLocationID();
        private bool _SendNotification = true;

        public CKernelRoomChannel()
        {
            SetDefaultValues();
        }

        public CKernelRoomChannel(CKernelRoomChannel kernelRoomChannel) : this()
        {
            SetValues(kernelRoomChannel);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CKernelRoomChannel(RmrProtocol_V2.CKernelRoomChannel obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            KernelRoomChannelID = Convert.ToUInt32(obj.KernelRoomChannelID);
            Name = obj.Name;
            PhysRoomID = Convert.ToUInt32(obj.PhysRoomID);
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public CKernelRoomChannel(RmrProtocol.CKernelRoomChannel obj) : this()
        {
            LocationID = new CLocationID(obj.LocationID);
            KernelRoomChannelID = Convert.ToUInt32(obj.KernelRoomChannelID);
            Name = obj.Name;
            PhysRoomID = Convert.ToUInt32(obj.PhysRoomID);
        }

        public UInt32 ID
        {
            get { return _KernelRoomChannel.ID; }
            set
            {
                if (value > ID_Max) value = ID_Max;
                if (value < ID_Min) value = ID_Min;
                _KernelRoomChannel.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public static UInt32 ID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_PropertyID { get { return 154; } }

        public UInt32 KernelRoomChannelID
        {
            get { return _KernelRoomChannel.KernelRoomChannelID; }
            set
            {
                if (value > KernelRoomChannelID_Max) value = KernelRoomChannelID_Max;
                if (value < KernelRoomChannelID_Min) value = KernelRoomChannelID_Min;
                _KernelRoomChannel.KernelRoomChannelID = value;
                OnPropertyChanged("KernelRoomChannelID");
            }
        }
        public static UInt32 KernelRoomChannelID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 KernelRoomChannelID_Min { get { return 0; } }
        public static UInt32 KernelRoomChannelID_Default { get { return 0; } }
        public static UInt32 KernelRoomChannelID_PropertyID { get { return 80016; } }

        public string Name
        {
            get { return _KernelRoomChannel.Name; }
            set
            {
                _KernelRoomChannel.Name = value ?? "";
                OnPropertyChanged("Name");
            }
        }
        public static string Name_Default { get { return ""; } }
        public static UInt32 Name_PropertyID { get { return 65536; } }

        public UInt32 PhysRoomID
        {
            get { return _KernelRoomChannel.PhysRoomID; }
            set
            {
                if (value > PhysRoomID_Max) value = PhysRoomID_Max;
                if (value < PhysRoomID_Min) value = PhysRoomID_Min;
                _KernelRoomChannel.PhysRoomID = value;
                OnPropertyChanged("PhysRoomID");
            }
        }
        public static UInt32 PhysRoomID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 PhysRoomID_Min { get { return 0; } }
        public static UInt32 PhysRoomID_Default { get { return 0; } }
        public static UInt32 PhysRoomID_PropertyID { get { return 65790; } }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; OnPropertyChanged("LocationID"); }
        }

        public virtual void SetDefaultValues()
        {
            ID = ID_Default;
            KernelRoomChannelID = KernelRoomChannelID_Default;
            Name = Name_Default;
            PhysRoomID = PhysRoomID_Default;
            LocationID.SetDefaultValues();
        }

        public void SetValues(CKernelRoomChannel kernelRoomChannel)
        {
            ID = kernelRoomChannel.ID;
            KernelRoomChannelID = kernelRoomChannel.KernelRoomChannelID;
            Name = kernelRoomChannel.Name;
            PhysRoomID = kernelRoomChannel.PhysRoomID;
            LocationID = new CLocationID(kernelRoomChannel.LocationID);
        }

        public override bool Equals(object other)
        {
            CKernelRoomChannel o = other as CKernelRoomChannel;
            if (o == null) return false;
            return _KernelRoomChannel.ID == o._KernelRoomChannel.ID
                && _KernelRoomChannel.KernelRoomChannelID == o._KernelRoomChannel.KernelRoomChannelID
                && _KernelRoomChannel.Name == o._KernelRoomChannel.Name
                && _KernelRoomChannel.PhysRoomID == o._KernelRoomChannel.PhysRoomID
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
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.KernelRoomChannel, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                body.AddRange(BitConverter.GetBytes(_KernelRoomChannel.ID));
                body.AddRange(BitConverter.GetBytes(_KernelRoomChannel.KernelRoomChannelID));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_KernelRoomChannel.Name, 0)));
                body.AddRange(BitConverter.GetBytes(_KernelRoomChannel.PhysRoomID));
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
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.KernelRoomChannel) return false;
            bool bresult = true;
            if (!sendNotifications) _SendNotification = false;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                if (!isCopy) ID = BitConverter.ToUInt32(b, (int)index);
                index += 4;
                KernelRoomChannelID = BitConverter.ToUInt32(b, (int)index); index += 4;
                Name = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                PhysRoomID = BitConverter.ToUInt32(b, (int)index); index += 4;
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
                OnPropertyChanged("KernelRoomChannel");
            }
            return bresult;
        }

        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode mynode = new CIDNode();
                mynode.ObjectID = ID;
                mynode.Type = (ushort)Constants.EObjects.KernelRoomChannel;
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
            if (!(obj is CKernelRoomChannel)) return false;
            SetValues((CKernelRoomChannel)obj);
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
                    case 80016: return KernelRoomChannelID;
                    case 65536: return Name;
                    case 65790: return PhysRoomID;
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
                    case 80016: KernelRoomChannelID = Convert.ToUInt32(value); return true;
                    case 65536: Name = Convert.ToString(value); return true;
                    case 65790: PhysRoomID = Convert.ToUInt32(value); return true;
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
