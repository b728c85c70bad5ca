using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 SNMP settings of the system.
    /// </summary>
    public class CSNMPSettings : INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SSNMPSettings
        {
            public UInt32 ID;
            public string Context;
            public string PrivateCommunity;
            public string PublicCommunity;
            public string UserName;
            public byte AuthenticationEnable;
            public byte PrivacyEnable;
            public Int32 ManagerPort;
            public string ManagerIP;
        }

        private SSNMPSettings _SNMPSettings = new SSNMPSettings();
        private CLocationID _LocationID = new CLocationID();
        private bool _SendNotification = true;

        public CSNMPSettings()
        {
            SetDefaultValues();
        }

        public CSNMPSettings(CSNMPSettings sNMPSettings) : this()
        {
            SetValues(sNMPSettings);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CSNMPSettings(RmrProtocol_V2.CSNMPSettings obj) : this()
        {
            ID = obj.ID;
            LocationID = new CLocationID(obj.LocationID);
            Context = obj.Context;
            PrivateCommunity = obj.PrivateCommunity;
            PublicCommunity = obj.PublicCommunity;
            UserName = obj.UserName;
            AuthenticationEnable = obj.AuthenticationEnable;
            PrivacyEnable = obj.PrivacyEnable;
            ManagerPort = obj.ManagerPort;
            ManagerIP = obj.ManagerIP;
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public CSNMPSettings(RmrProtocol.CSNMPSettings obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            Context = obj.Context;
            PrivateCommunity = obj.PrivateCommunity;
            PublicCommunity = obj.PublicCommunity;
            UserName = obj.UserName;
            AuthenticationEnable = Convert.ToByte(obj.AuthenticationEnable);
            PrivacyEnable = Convert.ToByte(obj.PrivacyEnable);
            ManagerPort = Convert.ToInt32(obj.ManagerPort);
            ManagerIP = obj.ManagerIP;
        }

        public UInt32 ID
        {
            get { return _SNMPSettings.ID; }
            set
            {
                if (value > ID_Max) value = ID_Max;
                if (value < ID_Min) value = ID_Min;
                _SNMPSettings.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public static UInt32 ID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_PropertyID { get { return 154; } }

        public string Context
        {
            get { return _SNMPSettings.Context; }
            set
            {
                _SNMPSettings.Context = value ?? "";
                OnPropertyChanged("Context");
            }
        }
        public static string Context_Default { get { return ""; } }
        public static UInt32 Context_PropertyID { get { return 65676; } }

        public string PrivateCommunity
        {
            get { return _SNMPSettings.PrivateCommunity; }
            set
            {
                _SNMPSettings.PrivateCommunity = value ?? "";
                OnPropertyChanged("PrivateCommunity");
            }
        }
        public static string PrivateCommunity_Default { get { return ""; } }
        public static UInt32 PrivateCommunity_PropertyID { get { return 65677; } }

        public string PublicCommunity
        {
            get { return _SNMPSettings.PublicCommunity; }
            set
            {
                _SNMPSettings.PublicCommunity = value ?? "";
                OnPropertyChanged("PublicCommunity");
            }
        }
        public static string PublicCommunity_Default { get { return ""; } }
        public static UInt32 PublicCommunity_PropertyID { get { return 65678; } }

        public string UserName
        {
            get { return _SNMPSettings.UserName; }
            set
            {
                _SNMPSettings.UserName = value ?? "";
                OnPropertyChanged("UserName");
            }
        }
        public static string UserName_Default { get { return ""; } }
        public static UInt32 UserName_PropertyID { get { return 65679; } }

        public byte AuthenticationEnable
        {
            get { return _SNMPSettings.AuthenticationEnable; }
            set
            {
                if (value > AuthenticationEnable_Max) value = AuthenticationEnable_Max;
                if (value < AuthenticationEnable_Min) value = AuthenticationEnable_Min;
                _SNMPSettings.AuthenticationEnable = value;
                OnPropertyChanged("AuthenticationEnable");
            }
        }
        public static byte AuthenticationEnable_Max { get { return byte.MaxValue; } }
        public static byte AuthenticationEnable_Min { get { return 0; } }
        public static byte AuthenticationEnable_Default { get { return 0; } }
        public static UInt32 AuthenticationEnable_PropertyID { get { return 65680; } }

        public byte PrivacyEnable
        {
            get { return _SNMPSettings.PrivacyEnable; }
            set
            {
                if (value > PrivacyEnable_Max) value = PrivacyEnable_Max;
                if (value < PrivacyEnable_Min) value = PrivacyEnable_Min;
                _SNMPSettings.PrivacyEnable = value;
                OnPropertyChanged("PrivacyEnable");
            }
        }
        public static byte PrivacyEnable_Max { get { return byte.MaxValue; } }
        public static byte PrivacyEnable_Min { get { return 0; } }
        public static byte PrivacyEnable_Default { get { return 0; } }
        public static UInt32 PrivacyEnable_PropertyID { get { return 65681; } }

        public Int32 ManagerPort
        {
            get { return _SNMPSettings.ManagerPort; }
            set
            {
                if (value > ManagerPort_Max) value = ManagerPort_Max;
                if (value < ManagerPort_Min) value = ManagerPort_Min;
                _SNMPSettings.ManagerPort = value;
                OnPropertyChanged("ManagerPort");
            }
        }
        public static Int32 ManagerPort_Max { get { return Int32.MaxValue; } }
        public static Int32 ManagerPort_Min { get { return Int32.MinValue; } }
        public static Int32 ManagerPort_Default { get { return 0; } }
        public static UInt32 ManagerPort_PropertyID { get { return 65682; } }

        public string ManagerIP
        {
            get { return _SNMPSettings.ManagerIP; }
            set
            {
                _SNMPSettings.ManagerIP = value ?? "";
                OnPropertyChanged("ManagerIP");
            }
        }
        public static string ManagerIP_Default { get { return ""; } }
        public static UInt32 ManagerIP_PropertyID { get { return 65683; } }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; OnPropertyChanged("LocationID"); }
        }

        public virtual void SetDefaultValues()
        {
            ID = ID_Default;
            Context = Context_Default;
            PrivateCommunity = PrivateCommunity_Default;
            PublicCommunity = PublicCommunity_Default;
            UserName = UserName_Default;
            AuthenticationEnable = AuthenticationEnable_Default;
            PrivacyEnable = PrivacyEnable_Default;
            ManagerPort = ManagerPort_Default;
            ManagerIP = ManagerIP_Default;
            LocationID.SetDefaultValues();
        }

        public void SetValues(CSNMPSettings sNMPSettings)
        {
            ID = sNMPSettings.ID;
            Context = sNMPSettings.Context;
            PrivateCommunity = sNMPSettings.PrivateCommunity;
            PublicCommunity = sNMPSettings.PublicCommunity;
            UserName = sNMPSettings.UserName;
            AuthenticationEnable = sNMPSettings.AuthenticationEnable;
            PrivacyEnable = sNMPSettings.PrivacyEnable;
            ManagerPort = sNMPSettings.ManagerPort;
            ManagerIP = sNMPSettings.ManagerIP;
            LocationID = new CLocationID(sNMPSettings.LocationID);
        }

        public override bool Equals(object other)
        {
            CSNMPSettings o = other as CSNMPSettings;
            if (o == null) return false;
            return _SNMPSettings.ID == o._SNMPSettings.ID
                && _SNMPSettings.Context == o._SNMPSettings.Context
                && _SNMPSettings.PrivateCommunity == o._SNMPSettings.PrivateCommunity
                && _SNMPSettings.PublicCommunity == o._SNMPSettings.PublicCommunity
                && _SNMPSettings.UserName == o._SNMPSettings.UserName
                && _SNMPSettings.AuthenticationEnable == o._SNMPSettings.AuthenticationEnable
                && _SNMPSettings.PrivacyEnable == o._SNMPSettings.PrivacyEnable
                && _SNMPSettings.ManagerPort == o._SNMPSettings.ManagerPort
                && _SNMPSettings.ManagerIP == o._SNMPSettings.ManagerIP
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
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.SNMPSettings, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                body.AddRange(BitConverter.GetBytes(_SNMPSettings.ID));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_SNMPSettings.Context, 0)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_SNMPSettings.PrivateCommunity, 0)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_SNMPSettings.PublicCommunity, 0)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_SNMPSettings.UserName, 0)));
                body.Add(_SNMPSettings.AuthenticationEnable);
                body.Add(_SNMPSettings.PrivacyEnable);
                body.AddRange(BitConverter.GetBytes(_SNMPSettings.ManagerPort));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_SNMPSettings.ManagerIP, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.SNMPSettings) return false;
            bool bresult = true;
            if (!sendNotifications) _SendNotification = false;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                if (!isCopy) ID = BitConverter.ToUInt32(b, (int)index);
                index += 4;
                Context = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                PrivateCommunity = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                PublicCommunity = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                UserName = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                AuthenticationEnable = b[index]; index += 1;
                PrivacyEnable = b[index]; index += 1;
                ManagerPort = BitConverter.ToInt32(b, (int)index); index += 4;
                ManagerIP = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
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
                OnPropertyChanged("SNMPSettings");
            }
            return bresult;
        }

        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode mynode = new CIDNode();
                mynode.ObjectID = ID;
                mynode.Type = (ushort)Constants.EObjects.SNMPSettings;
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
            if (!(obj is CSNMPSettings)) return false;
            SetValues((CSNMPSettings)obj);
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
                    case 65676: return Context;
                    case 65677: return PrivateCommunity;
                    case 65678: return PublicCommunity;
                    case 65679: return UserName;
                    case 65680: return AuthenticationEnable;
                    case 65681: return PrivacyEnable;
                    case 65682: return ManagerPort;
                    case 65683: return ManagerIP;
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
                    case 65676: Context = Convert.ToString(value); return true;
                    case 65677: PrivateCommunity = Convert.ToString(value); return true;
                    case 65678: PublicCommunity = Convert.ToString(value); return true;
                    case 65679: UserName = Convert.ToString(value); return true;
                    case 65680: AuthenticationEnable = Convert.ToByte(value); return true;
                    case 65681: PrivacyEnable = Convert.ToByte(value); return true;
                    case 65682: ManagerPort = Convert.ToInt32(value); return true;
                    case 65683: ManagerIP = Convert.ToString(value); return true;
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
