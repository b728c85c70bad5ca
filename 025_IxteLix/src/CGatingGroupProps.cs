using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 gating group settings.
    /// </summary>
    public class CGatingGroupProps : INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SGatingGroupProps
        {
            public UInt32 ID;
            public byte LastMic;
            public byte MaxMics;
            public byte GatingGroupMode;
            public byte FirstMicPriorityEnable;
        }

        private SGatingGroupProps _GatingGroupProps = new SGatingGroupProps();
        private CLocationID _LocationID = new CLocationID();
        private bool _SendNotification = true;

        public CGatingGroupProps()
        {
            SetDefaultValues();
        }

        public CGatingGroupProps(CGatingGroupProps gatingGroupProps) : this()
        {
            SetValues(gatingGroupProps);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CGatingGroupProps(RmrProtocol_V2.CGatingGroupProps obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            LastMic = Convert.ToByte(obj.LastMic);
            MaxMics = Convert.ToByte(obj.MaxMics);
            GatingGroupMode = Convert.ToByte(obj.GatingGroupMode);
            FirstMicPriorityEnable = Convert.ToByte(obj.FirstMicPriorityEnable);
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public CGatingGroupProps(RmrProtocol.CGatingGroupProps obj) : this()
        {
            LocationID = new CLocationID(obj.LocationID);
            LastMic = Convert.ToByte(obj.LastMic);
            MaxMics = Convert.ToByte(obj.MaxMics);
            GatingGroupMode = Convert.ToByte(obj.GatingGroupMode);
            FirstMicPriorityEnable = Convert.ToByte(obj.FirstMicPriorityEnable);
        }

        public UInt32 ID
        {
            get { return _GatingGroupProps.ID; }
            set
            {
                if (value > ID_Max) value = ID_Max;
                if (value < ID_Min) value = ID_Min;
                _GatingGroupProps.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public static UInt32 ID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_PropertyID { get { return 154; } }

        public byte LastMic
        {
            get { return _GatingGroupProps.LastMic; }
            set
            {
                if (value > LastMic_Max) value = LastMic_Max;
                if (value < LastMic_Min) value = LastMic_Min;
                _GatingGroupProps.LastMic = value;
                OnPropertyChanged("LastMic");
            }
        }
        public static byte LastMic_Max { get { return byte.MaxValue; } }
        public static byte LastMic_Min { get { return 0; } }
        public static byte LastMic_Default { get { return 0; } }
        public static UInt32 LastMic_PropertyID { get { return 124; } }

        public byte MaxMics
        {
            get { return _GatingGroupProps.MaxMics; }
            set
            {
                if (value > MaxMics_Max) value = MaxMics_Max;
                if (value < MaxMics_Min) value = MaxMics_Min;
                _GatingGroupProps.MaxMics = value;
                OnPropertyChanged("MaxMics");
            }
        }
        public static byte MaxMics_Max { get { return byte.MaxValue; } }
        public static byte MaxMics_Min { get { return 0; } }
        public static byte MaxMics_Default { get { return 0; } }
        public static UInt32 MaxMics_PropertyID { get { return 125; } }

        public byte GatingGroupMode
        {
            get { return _GatingGroupProps.GatingGroupMode; }
            set
            {
                if (value > GatingGroupMode_Max) value = GatingGroupMode_Max;
                if (value < GatingGroupMode_Min) value = GatingGroupMode_Min;
                _GatingGroupProps.GatingGroupMode = value;
                OnPropertyChanged("GatingGroupMode");
            }
        }
        public static byte GatingGroupMode_Max { get { return byte.MaxValue; } }
        public static byte GatingGroupMode_Min { get { return 0; } }
        public static byte GatingGroupMode_Default { get { return 0; } }
        public static UInt32 GatingGroupMode_PropertyID { get { return 126; } }

        public byte FirstMicPriorityEnable
        {
            get { return _GatingGroupProps.FirstMicPriorityEnable; }
            set
            {
                if (value > FirstMicPriorityEnable_Max) value = FirstMicPriorityEnable_Max;
                if (value < FirstMicPriorityEnable_Min) value = FirstMicPriorityEnable_Min;
                _GatingGroupProps.FirstMicPriorityEnable = value;
                OnPropertyChanged("FirstMicPriorityEnable");
            }
        }
        public static byte FirstMicPriorityEnable_Max { get { return byte.MaxValue; } }
        public static byte FirstMicPriorityEnable_Min { get { return 0; } }
        public static byte FirstMicPriorityEnable_Default { get { return 0; } }
        public static UInt32 FirstMicPriorityEnable_PropertyID { get { return 65690; } }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; OnPropertyChanged("LocationID"); }
        }

        public virtual void SetDefaultValues()
        {
            ID = ID_Default;
            LastMic = LastMic_Default;
            MaxMics = MaxMics_Default;
            GatingGroupMode = GatingGroupMode_Default;
            FirstMicPriorityEnable = FirstMicPriorityEnable_Default;
            LocationID.SetDefaultValues();
        }

        public void SetValues(CGatingGroupProps gatingGroupProps)
        {
            ID = gatingGroupProps.ID;
            LastMic = gatingGroupProps.LastMic;
            MaxMics = gatingGroupProps.MaxMics;
            GatingGroupMode = gatingGroupProps.GatingGroupMode;
            FirstMicPriorityEnable = gatingGroupProps.FirstMicPriorityEnable;
            LocationID = new CLocationID(gatingGroupProps.LocationID);
        }

        public override bool Equals(object other)
        {
            CGatingGroupProps o = other as CGatingGroupProps;
            if (o == null) return false;
            return _GatingGroupProps.ID == o._GatingGroupProps.ID
                && _GatingGroupProps.LastMic == o._GatingGroupProps.LastMic
                && _GatingGroupProps.MaxMics == o._GatingGroupProps.MaxMics
                && _GatingGroupProps.GatingGroupMode == o._GatingGroupProps.GatingGroupMode
                && _GatingGroupProps.FirstMicPriorityEnable == o._GatingGroupProps.FirstMicPriorityEnable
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
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.GatingGroupProps, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                body.AddRange(BitConverter.GetBytes(_GatingGroupProps.ID));
                body.Add(_GatingGroupProps.LastMic);
                body.Add(_GatingGroupProps.MaxMics);
                body.Add(_GatingGroupProps.GatingGroupMode);
                body.Add(_GatingGroupProps.FirstMicPriorityEnable);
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
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.GatingGroupProps) return false;
            bool bresult = true;
            if (!sendNotifications) _SendNotification = false;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                if (!isCopy) ID = BitConverter.ToUInt32(b, (int)index);
                index += 4;
                LastMic = b[index]; index += 1;
                MaxMics = b[index]; index += 1;
                GatingGroupMode = b[index]; index += 1;
                FirstMicPriorityEnable = b[index]; index += 1;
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
                OnPropertyChanged("GatingGroupProps");
            }
            return bresult;
        }

        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode mynode = new CIDNode();
                mynode.ObjectID = ID;
                mynode.Type = (ushort)Constants.EObjects.GatingGroupProps;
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
            if (!(obj is CGatingGroupProps)) return false;
            SetValues((CGatingGroupProps)obj);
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
                    case 124: return LastMic;
                    case 125: return MaxMics;
                    case 126: return GatingGroupMode;
                    case 65690: return FirstMicPriorityEnable;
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
                    case 124: LastMic = Convert.ToByte(value); return true;
                    case 125: MaxMics = Convert.ToByte(value); return true;
                    case 126: GatingGroupMode = Convert.ToByte(value); return true;
                    case 65690: FirstMicPriorityEnable = Convert.ToByte(value); return true;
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
