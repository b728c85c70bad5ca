using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 network settings of a device.
    /// </summary>
    public class CEthernetValues : INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SEthernetValues
        {
            public UInt32 ID;
            public string IPAddress;
            public string DomainName;
            public string DNSAddress1;
            public string DNSAddress2;
            public string Gateway;
            public string SubnetMask;
            public bool DHCPEnable;
            public bool DNSEnable;
        }

        private SEthernetValues _EthernetValues = new SEthernetValues();
        private CLocationID _LocationID = new CLocationID();
        private bool _SendNotification = true;

        public CEthernetValues()
        {
            SetDefaultValues();
        }

        public CEthernetValues(CEthernetValues ethernetValues) : this()
        {
            SetValues(ethernetValues);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CEthernetValues(RmrProtocol_V2.CEthernetValues obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            IPAddress = obj.IPAddress;
            DomainName = obj.DomainName;
            DNSAddress1 = obj.DNSAddress1;
            DNSAddress2 = obj.DNSAddress2;
            Gateway = obj.Gateway;
            SubnetMask = obj.SubnetMask;
            DHCPEnable = obj.DHCPEnable;
            DNSEnable = obj.DNSEnable;
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public CEthernetValues(RmrProtocol.CEthernetValues obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            IPAddress = obj.IPAddress;
            DomainName = obj.DomainName;
            DNSAddress1 = obj.DNSAddress1;
            DNSAddress2 = obj.DNSAddress2;
            Gateway = obj.Gateway;
            SubnetMask = obj.SubnetMask;
            DHCPEnable = obj.DHCPEnable;
            DNSEnable = obj.DNSEnable;
        }

        public UInt32 ID
        {
            get { return _EthernetValues.ID; }
            set
            {
                if (value > ID_Max) value = ID_Max;
                if (value < ID_Min) value = ID_Min;
                _EthernetValues.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public static UInt32 ID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_PropertyID { get { return 154; } }

        public string IPAddress
        {
            get { return _EthernetValues.IPAddress; }
            set
            {
                _EthernetValues.IPAddress = value ?? "";
                OnPropertyChanged("IPAddress");
            }
        }
        public static string IPAddress_Default { get { return ""; } }
        public static UInt32 IPAddress_PropertyID { get { return 36; } }

        public string DomainName
        {
            get { return _EthernetValues.DomainName; }
            set
            {
                _EthernetValues.DomainName = value ?? "";
                OnPropertyChanged("DomainName");
            }
        }
        public static string DomainName_Default { get { return ""; } }
        public static UInt32 DomainName_PropertyID { get { return 65577; } }

        public string DNSAddress1
        {
            get { return _EthernetValues.DNSAddress1; }
            set
            {
                _EthernetValues.DNSAddress1 = value ?? "";
                OnPropertyChanged("DNSAddress1");
            }
        }
        public static string DNSAddress1_Default { get { return ""; } }
        public static UInt32 DNSAddress1_PropertyID { get { return 65578; } }

        public string DNSAddress2
        {
            get { return _EthernetValues.DNSAddress2; }
            set
            {
                _EthernetValues.DNSAddress2 = value ?? "";
                OnPropertyChanged("DNSAddress2");
            }
        }
        public static string DNSAddress2_Default { get { return ""; } }
        public static UInt32 DNSAddress2_PropertyID { get { return 65579; } }

        public string Gateway
        {
            get { return _EthernetValues.Gateway; }
            set
            {
                _EthernetValues.Gateway = value ?? "";
                OnPropertyChanged("Gateway");
            }
        }
        public static string Gateway_Default { get { return ""; } }
        public static UInt32 Gateway_PropertyID { get { return 65580; } }

        public string SubnetMask
        {
            get { return _EthernetValues.SubnetMask; }
            set
            {
                _EthernetValues.SubnetMask = value ?? "";
                OnPropertyChanged("SubnetMask");
            }
        }
        public static string SubnetMask_Default { get { return ""; } }
        public static UInt32 SubnetMask_PropertyID { get { return 65581; } }

        public bool DHCPEnable
        {
            get { return _EthernetValues.DHCPEnable; }
            set
            {
                _EthernetValues.DHCPEnable = value;
                OnPropertyChanged("DHCPEnable");
            }
        }
        public static bool DHCPEnable_Default { get { return false; } }
        public static UInt32 DHCPEnable_PropertyID { get { return 65842; } }

        public bool DNSEnable
        {
            get { return _EthernetValues.DNSEnable; }
            set
            {
                _EthernetValues.DNSEnable = value;
                OnPropertyChanged("DNSEnable");
            }
        }
        public static bool DNSEnable_Default { get { return false; } }
        public static UInt32 DNSEnable_PropertyID { get { return 65843; } }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; OnPropertyChanged("LocationID"); }
        }

        public virtual void SetDefaultValues()
        {
            ID = ID_Default;
            IPAddress = IPAddress_Default;
            DomainName = DomainName_Default;
            DNSAddress1 = DNSAddress1_Default;
            DNSAddress2 = DNSAddress2_Default;
            Gateway = Gateway_Default;
            SubnetMask = SubnetMask_Default;
            DHCPEnable = DHCPEnable_Default;
            DNSEnable = DNSEnable_Default;
            LocationID.SetDefaultValues();
        }

        public void SetValues(CEthernetValues ethernetValues)
        {
            ID = ethernetValues.ID;
            IPAddress = ethernetValues.IPAddress;
            DomainName = ethernetValues.DomainName;
            DNSAddress1 = ethernetValues.DNSAddress1;
            DNSAddress2 = ethernetValues.DNSAddress2;
            Gateway = ethernetValues.Gateway;
            SubnetMask = ethernetValues.SubnetMask;
            DHCPEnable = ethernetValues.DHCPEnable;
            DNSEnable = ethernetValues.DNSEnable;
            LocationID = new CLocationID(ethernetValues.LocationID);
        }

        public override bool Equals(object other)
        {
            CEthernetValues o = other as CEthernetValues;
            if (o == null) return false;
            return _EthernetValues.ID == o._EthernetValues.ID
                && _EthernetValues.IPAddress == o._EthernetValues.IPAddress
                && _EthernetValues.DomainName == o._EthernetValues.DomainName
                && _EthernetValues.DNSAddress1 == o._EthernetValues.DNSAddress1
                && _EthernetValues.DNSAddress2 == o._EthernetValues.DNSAddress2
                && _EthernetValues.Gateway == o._EthernetValues.Gateway
                && _EthernetValues.SubnetMask == o._EthernetValues.SubnetMask
                && _EthernetValues.DHCPEnable == o._EthernetValues.DHCPEnable
                && _EthernetValues.DNSEnable == o._EthernetValues.DNSEnable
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
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.EthernetValues, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                body.AddRange(BitConverter.GetBytes(_EthernetValues.ID));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_EthernetValues.IPAddress, 0)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_EthernetValues.DomainName, 0)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_EthernetValues.DNSAddress1, 0)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_EthernetValues.DNSAddress2, 0)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_EthernetValues.Gateway, 0)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_EthernetValues.SubnetMask, 0)));
                body.AddRange(BitConverter.GetBytes(_EthernetValues.DHCPEnable));
                body.AddRange(BitConverter.GetBytes(_EthernetValues.DNSEnable));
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
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.EthernetValues) return false;
            bool bresult = true;
            if (!sendNotifications) _SendNotification = false;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                if (!isCopy) ID = BitConverter.ToUInt32(b, (int)index);
                index += 4;
                IPAddress = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                DomainName = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                DNSAddress1 = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                DNSAddress2 = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                Gateway = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                SubnetMask = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                DHCPEnable = BitConverter.ToBoolean(b, (int)index); index += 1;
                DNSEnable = BitConverter.ToBoolean(b, (int)index); index += 1;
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
                OnPropertyChanged("EthernetValues");
            }
            return bresult;
        }

        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode mynode = new CIDNode();
                mynode.ObjectID = ID;
                mynode.Type = (ushort)Constants.EObjects.EthernetValues;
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
            if (!(obj is CEthernetValues)) return false;
            SetValues((CEthernetValues)obj);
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
                    case 36: return IPAddress;
                    case 65577: return DomainName;
                    case 65578: return DNSAddress1;
                    case 65579: return DNSAddress2;
                    case 65580: return Gateway;
                    case 65581: return SubnetMask;
                    case 65842: return DHCPEnable;
                    case 65843: return DNSEnable;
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
                    case 36: IPAddress = Convert.ToString(value); return true;
                    case 65577: DomainName = Convert.ToString(value); return true;
                    case 65578: DNSAddress1 = Convert.ToString(value); return true;
                    case 65579: DNSAddress2 = Convert.ToString(value); return true;
                    case 65580: Gateway = Convert.ToString(value); return true;
                    case 65581: SubnetMask = Convert.ToString(value); return true;
                    case 65842: DHCPEnable = Convert.ToBoolean(value); return true;
                    case 65843: DNSEnable = Convert.ToBoolean(value); return true;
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
