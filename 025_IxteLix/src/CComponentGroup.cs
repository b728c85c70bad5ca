using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 group of logical components.
    /// </summary>
    public class CComponentGroup : INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SComponentGroup
        {
            public UInt32 ID;
            public string Name;
            public UInt16 LogicalComponentGrpType;
        }

        private SComponentGroup _ComponentGroup = new SComponentGroup();
        private CIDList[] _MemberIDs = new CIDList[0];
        private CLocationID _LocationID = new CLocationID();
        private bool _SendNotification = true;

        public CComponentGroup()
        {
            SetDefaultValues();
        }

        public CComponentGroup(CComponentGroup componentGroup) : this()
        {
            SetValues(componentGroup);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CComponentGroup(RmrProtocol_V2.CComponentGroup obj) : this()
        {
            ID = obj.ID;
            LocationID = new CLocationID(obj.LocationID);
            Name = obj.Name;
            LogicalComponentGrpType = obj.LogicalComponentGrpType;
            MemberIDs = new CIDList[obj.MemberIDs.Length];
            for (int i = 0; i < MemberIDs.Length; i++) MemberIDs[i] = new CIDList(obj.MemberIDs[i]);
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public CComponentGroup(RmrProtocol.CComponentGroup obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            Name = obj.Name;
            LogicalComponentGrpType = Convert.ToUInt16(obj.LogicalComponentGrpType);
            MemberIDs = new CIDList[obj.MemberIDs.Length];
            for (int i = 0; i < MemberIDs.Length; i++) MemberIDs[i] = new CIDList(obj.MemberIDs[i]);
        }

        public UInt32 ID
        {
            get { return _ComponentGroup.ID; }
            set
            {
                if (value > ID_Max) value = ID_Max;
                if (value < ID_Min) value = ID_Min;
                _ComponentGroup.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public static UInt32 ID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_PropertyID { get { return 154; } }

        public string Name
        {
            get { return _ComponentGroup.Name; }
            set
            {
                _ComponentGroup.Name = value ?? "";
                OnPropertyChanged("Name");
            }
        }
        public static string Name_Default { get { return ""; } }
        public static UInt32 Name_PropertyID { get { return 0; } }

        public UInt16 LogicalComponentGrpType
        {
            get { return _ComponentGroup.LogicalComponentGrpType; }
            set
            {
                if (value > LogicalComponentGrpType_Max) value = LogicalComponentGrpType_Max;
                if (value < LogicalComponentGrpType_Min) value = LogicalComponentGrpType_Min;
                _ComponentGroup.LogicalComponentGrpType = value;
                OnPropertyChanged("LogicalComponentGrpType");
            }
        }
        public static UInt16 LogicalComponentGrpType_Max { get { return UInt16.MaxValue; } }
        public static UInt16 LogicalComponentGrpType_Min { get { return 0; } }
        public static UInt16 LogicalComponentGrpType_Default { get { return 0; } }
        public static UInt32 LogicalComponentGrpType_PropertyID { get { return 65752; } }

        public CIDList[] MemberIDs
        {
            get { return _MemberIDs; }
            set { _MemberIDs = value; OnPropertyChanged("MemberIDs"); }
        }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; OnPropertyChanged("LocationID"); }
        }

        public virtual void SetDefaultValues()
        {
            ID = ID_Default;
            Name = Name_Default;
            LogicalComponentGrpType = LogicalComponentGrpType_Default;
            MemberIDs = new CIDList[0];
            LocationID.SetDefaultValues();
        }

        public void SetValues(CComponentGroup componentGroup)
        {
            ID = componentGroup.ID;
            Name = componentGroup.Name;
            LogicalComponentGrpType = componentGroup.LogicalComponentGrpType;
            MemberIDs = new CIDList[componentGroup.MemberIDs.Length];
            for (int i = 0; i < MemberIDs.Length; i++) MemberIDs[i] = new CIDList(componentGroup.MemberIDs[i]);
            LocationID = new CLocationID(componentGroup.LocationID);
        }

        public override bool Equals(object other)
        {
            CComponentGroup o = other as CComponentGroup;
            if (o == null) return false;
            return _ComponentGroup.ID == o._ComponentGroup.ID
                && _ComponentGroup.Name == o._ComponentGroup.Name
                && _ComponentGroup.LogicalComponentGrpType == o._ComponentGroup.LogicalComponentGrpType
                && System.Linq.Enumerable.SequenceEqual(_MemberIDs, o._MemberIDs)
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
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.ComponentGroup, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                body.AddRange(BitConverter.GetBytes(_ComponentGroup.ID));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_ComponentGroup.Name, 0)));
                body.AddRange(BitConverter.GetBytes(_ComponentGroup.LogicalComponentGrpType));
                body.AddRange(BitConverter.GetBytes((UInt32)_MemberIDs.Length));
                foreach (CIDList item in _MemberIDs)
                {
                    item.GetPayloadData(out p);
                    body.AddRange(C1Packet.PayloadToByteArray(p));
                }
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
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.ComponentGroup) return false;
            bool bresult = true;
            if (!sendNotifications) _SendNotification = false;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                if (!isCopy) ID = BitConverter.ToUInt32(b, (int)index);
                index += 4;
                Name = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                LogicalComponentGrpType = BitConverter.ToUInt16(b, (int)index); index += 2;
                CIDList[] l_MemberIDs = new CIDList[BitConverter.ToUInt32(b, (int)index)]; index += 4;
                for (int i = 0; i < l_MemberIDs.Length; i++)
                {
                    l_MemberIDs[i] = new CIDList();
                    l_MemberIDs[i].SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                }
                _MemberIDs = l_MemberIDs;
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
                OnPropertyChanged("ComponentGroup");
            }
            return bresult;
        }

        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode mynode = new CIDNode();
                mynode.ObjectID = ID;
                mynode.Type = (ushort)Constants.EObjects.ComponentGroup;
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
            foreach (CIDList item in _MemberIDs) item.SetLocationNodes(LocationID.IDNode);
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
            if (!(obj is CComponentGroup)) return false;
            SetValues((CComponentGroup)obj);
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
                    case 0: return Name;
                    case 65752: return LogicalComponentGrpType;
                }
            }
            else if (obj != null)
            {
                foreach (CIDList item in _MemberIDs) if (item.GetLocalObject(locationid) != null) return item.GetValue(locationid, propertyid);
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
                    case 0: Name = Convert.ToString(value); return true;
                    case 65752: LogicalComponentGrpType = Convert.ToUInt16(value); return true;
                }
            }
            else if (obj != null)
            {
                foreach (CIDList item in _MemberIDs) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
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
            object obj = null;
            for (int i = 0; obj == null && i < _MemberIDs.Length; i++) obj = _MemberIDs[i].GetLocalObject(locationid);
            return obj;
        }

        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool set = false;
            for (int i = 0; !set && i < _MemberIDs.Length; i++) set = _MemberIDs[i].SetLocalObject(locationid, obj);
            return set;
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
