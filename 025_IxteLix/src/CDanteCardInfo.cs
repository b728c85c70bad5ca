using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 Dante card of a device: its name, channel count and network addresses.
    /// </summary>
    public class CDanteCardInfo : INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SDanteCardInfo
        {
            public UInt32 ID;
            public string Name;
            public UInt16 ChannelCount;
            public string IPAddress;
            public string MacAddress;
            public string SecondaryIPAddress;
            public string SecondaryMacAddress;
            public byte LinkStatus;
            public byte SecondaryLinkStatus;
        }

        private SDanteCardInfo _DanteCardInfo = new SDanteCardInfo();
        private CLocationID _LocationID = new CLocationID();
        private bool _SendNotification = true;

        public CDanteCardInfo()
        {
            SetDefaultValues();
        }

        public CDanteCardInfo(CDanteCardInfo danteCardInfo) : this()
        {
            SetValues(danteCardInfo);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CDanteCardInfo(RmrProtocol_V2.CDanteCardInfo obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            IPAddress = obj.IPAddress;
            MacAddress = obj.MacAddress;
            SecondaryIPAddress = obj.SecondaryIPAddress;
            SecondaryMacAddress = obj.SecondaryMacAddress;
            LinkStatus = Convert.ToByte(obj.LinkStatus);
            SecondaryLinkStatus = Convert.ToByte(obj.SecondaryLinkStatus);
        }

        public UInt32 ID
        {
            get { return _DanteCardInfo.ID; }
            set
            {
                if (value > ID_Max) value = ID_Max;
                if (value < ID_Min) value = ID_Min;
                _DanteCardInfo.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public static UInt32 ID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_PropertyID { get { return 154; } }

        public string Name
        {
            get { return _DanteCardInfo.Name; }
            set
            {
                _DanteCardInfo.Name = value ?? "";
                OnPropertyChanged("Name");
            }
        }
        public static string Name_Default { get { return ""; } }
        public static UInt32 Name_PropertyID { get { return 0; } }

        public UInt16 ChannelCount
        {
            get { return _DanteCardInfo.ChannelCount; }
            set
            {
                if (value > ChannelCount_Max) value = ChannelCount_Max;
                if (value < ChannelCount_Min) value = ChannelCount_Min;
                _DanteCardInfo.ChannelCount = value;
                OnPropertyChanged("ChannelCount");
            }
        }
        public static UInt16 ChannelCount_Max { get { return UInt16.MaxValue; } }
        public static UInt16 ChannelCount_Min { get { return 0; } }
        public static UInt16 ChannelCount_Default { get { return 0; } }
        public static UInt32 ChannelCount_PropertyID { get { return 80011; } }

        public string IPAddress
        {
            get { return _DanteCardInfo.IPAddress; }
            set
            {
                _DanteCardInfo.IPAddress = value ?? "";
                OnPropertyChanged("IPAddress");
            }
        }
        public static string IPAddress_Default { get { return ""; } }
        public static UInt32 IPAddress_PropertyID { get { return 36; } }

        public string MacAddress
        {
            get { return _DanteCardInfo.MacAddress; }
            set
            {
                _DanteCardInfo.MacAddress = value ?? "";
                OnPropertyChanged("MacAddress");
            }
        }
        public static string MacAddress_Default { get { return ""; } }
        public static UInt32 MacAddress_PropertyID { get { return 118; } }

        public string SecondaryIPAddress
        {
            get { return _DanteCardInfo.SecondaryIPAddress; }
            set
            {
                _DanteCardInfo.SecondaryIPAddress = value ?? "";
                OnPropertyChanged("SecondaryIPAddress");
            }
        }
        public static string SecondaryIPAddress_Default { get { return ""; } }
        public static UInt32 SecondaryIPAddress_PropertyID { get { return 80012; } }

        public string SecondaryMacAddress
        {
            get { return _DanteCardInfo.SecondaryMacAddress; }
            set
            {
                _DanteCardInfo.SecondaryMacAddress = value ?? "";
                OnPropertyChanged("SecondaryMacAddress");
            }
        }
        public static string SecondaryMacAddress_Default { get { return ""; } }
        public static UInt32 SecondaryMacAddress_PropertyID { get { return 80013; } }

        public byte LinkStatus
        {
            get { return _DanteCardInfo.LinkStatus; }
            set
            {
                if (value > LinkStatus_Max) value = LinkStatus_Max;
                if (value < LinkStatus_Min) value = LinkStatus_Min;
                _DanteCardInfo.LinkStatus = value;
                OnPropertyChanged("LinkStatus");
            }
        }
        public static byte LinkStatus_Max { get { return byte.MaxValue; } }
        public static byte LinkStatus_Min { get { return 0; } }
        public static byte LinkStatus_Default { get { return 0; } }
        public static UInt32 LinkStatus_PropertyID { get { return 80014; } }

        public byte SecondaryLinkStatus
        {
            get { return _DanteCardInfo.SecondaryLinkStatus; }
            set
            {
                if (value > SecondaryLinkStatus_Max) value = SecondaryLinkStatus_Max;
                if (value < SecondaryLinkStatus_Min) value = SecondaryLinkStatus_Min;
                _DanteCardInfo.SecondaryLinkStatus = value;
                OnPropertyChanged("SecondaryLinkStatus");
            }
        }
        public static byte SecondaryLinkStatus_Max { get { return byte.MaxValue; } }
        public static byte SecondaryLinkStatus_Min { get { return 0; } }
        public static byte SecondaryLinkStatus_Default { get { return 0; } }
        public static UInt32 SecondaryLinkStatus_PropertyID { get { return 80015; } }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; OnPropertyChanged("LocationID"); }
        }

        public virtual void SetDefaultValues()
        {
            ID = ID_Default;
            Name = Name_Default;
            ChannelCount = ChannelCount_Default;
            IPAddress = IPAddress_Default;
            MacAddress = MacAddress_Default;
            SecondaryIPAddress = SecondaryIPAddress_Default;
            SecondaryMacAddress = SecondaryMacAddress_Default;
            LinkStatus = LinkStatus_Default;
            SecondaryLinkStatus = SecondaryLinkStatus_Default;
            LocationID.SetDefaultValues();
        }

        public void SetValues(CDanteCardInfo danteCardInfo)
        {
            ID = danteCardInfo.ID;
            Name = danteCardInfo.Name;
            ChannelCount = danteCardInfo.ChannelCount;
            IPAddress = danteCardInfo.IPAddress;
            MacAddress = danteCardInfo.MacAddress;
            SecondaryIPAddress = danteCardInfo.SecondaryIPAddress;
            SecondaryMacAddress = danteCardInfo.SecondaryMacAddress;
            LinkStatus = danteCardInfo.LinkStatus;
            SecondaryLinkStatus = danteCardInfo.SecondaryLinkStatus;
            LocationID = new CLocationID(danteCardInfo.LocationID);
        }

        public override bool Equals(object other)
        {
            CDanteCardInfo o = other as CDanteCardInfo;
            if (o == null) return false;
            return _DanteCardInfo.ID == o._DanteCardInfo.ID
                && _DanteCardInfo.Name == o._DanteCardInfo.Name
                && _DanteCardInfo.ChannelCount == o._DanteCardInfo.ChannelCount
                && _DanteCardInfo.IPAddress == o._DanteCardInfo.IPAddress
                && _DanteCardInfo.MacAddress == o._DanteCardInfo.MacAddress
                && _DanteCardInfo.SecondaryIPAddress == o._DanteCardInfo.SecondaryIPAddress
                && _DanteCardInfo.SecondaryMacAddress == o._DanteCardInfo.SecondaryMacAddress
                && _DanteCardInfo.LinkStatus == o._DanteCardInfo.LinkStatus
                && _DanteCardInfo.SecondaryLinkStatus == o._DanteCardInfo.SecondaryLinkStatus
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
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.DanteCardInfo, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                body.AddRange(BitConverter.GetBytes(_DanteCardInfo.ID));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_DanteCardInfo.Name, 0)));
                body.AddRange(BitConverter.GetBytes(_DanteCardInfo.ChannelCount));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_DanteCardInfo.IPAddress, 0)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_DanteCardInfo.MacAddress, 0)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_DanteCardInfo.SecondaryIPAddress, 0)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_DanteCardInfo.SecondaryMacAddress, 0)));
                body.Add(_DanteCardInfo.LinkStatus);
                body.Add(_DanteCardInfo.SecondaryLinkStatus);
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
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.DanteCardInfo) return false;
            bool bresult = true;
            if (!sendNotifications) _SendNotification = false;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                if (!isCopy) ID = BitConverter.ToUInt32(b, (int)index);
                index += 4;
                Name = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                ChannelCount = BitConverter.ToUInt16(b, (int)index); index += 2;
                IPAddress = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                MacAddress = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                SecondaryIPAddress = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                SecondaryMacAddress = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                LinkStatus = b[index]; index += 1;
                SecondaryLinkStatus = b[index]; index += 1;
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
                OnPropertyChanged("DanteCardInfo");
            }
            return bresult;
        }

        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode mynode = new CIDNode();
                mynode.ObjectID = ID;
                mynode.Type = (ushort)Constants.EObjects.DanteCardInfo;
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
            if (!(obj is CDanteCardInfo)) return false;
            SetValues((CDanteCardInfo)obj);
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
                    case 80011: return ChannelCount;
                    case 36: return IPAddress;
                    case 118: return MacAddress;
                    case 80012: return SecondaryIPAddress;
                    case 80013: return SecondaryMacAddress;
                    case 80014: return LinkStatus;
                    case 80015: return SecondaryLinkStatus;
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
                    case 0: Name = Convert.ToString(value); return true;
                    case 80011: ChannelCount = Convert.ToUInt16(value); return true;
                    case 36: IPAddress = Convert.ToString(value); return true;
                    case 118: MacAddress = Convert.ToString(value); return true;
                    case 80012: SecondaryIPAddress = Convert.ToString(value); return true;
                    case 80013: SecondaryMacAddress = Convert.ToString(value); return true;
                    case 80014: LinkStatus = Convert.ToByte(value); return true;
                    case 80015: SecondaryLinkStatus = Convert.ToByte(value); return true;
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
