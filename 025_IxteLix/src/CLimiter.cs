using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 limiter of an output or microphone.
    /// </summary>
    public class CLimiter : INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SLimiter
        {
            public UInt32 ID;
            public byte Enable;
            public byte EnableSoftClip;
            public decimal Threshold;
        }

        private SLimiter _Limiter = new SLimiter();
        private CLocationID _LocationID = new CLocationID();
        private bool _SendNotification = true;

        public CLimiter()
        {
            SetDefaultValues();
        }

        public CLimiter(CLimiter limiter) : this()
        {
            SetValues(limiter);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CLimiter(RmrProtocol_V2.CLimiter obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            Enable = Convert.ToByte(obj.Enable);
            Threshold = Convert.ToDecimal(obj.Threshold);
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public CLimiter(RmrProtocol.CLimiter obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            Enable = Convert.ToByte(obj.Enable);
            Threshold = Convert.ToDecimal(obj.Threshold);
        }

        public UInt32 ID
        {
            get { return _Limiter.ID; }
            set
            {
                if (value > ID_Max) value = ID_Max;
                if (value < ID_Min) value = ID_Min;
                _Limiter.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public static UInt32 ID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_PropertyID { get { return 154; } }

        public byte Enable
        {
            get { return _Limiter.Enable; }
            set
            {
                if (value > Enable_Max) value = Enable_Max;
                if (value < Enable_Min) value = Enable_Min;
                _Limiter.Enable = value;
                OnPropertyChanged("Enable");
            }
        }
        public static byte Enable_Max { get { return byte.MaxValue; } }
        public static byte Enable_Min { get { return 0; } }
        public static byte Enable_Default { get { return 0; } }
        public static UInt32 Enable_PropertyID { get { return 65571; } }

        public byte EnableSoftClip
        {
            get { return _Limiter.EnableSoftClip; }
            set
            {
                if (value > EnableSoftClip_Max) value = EnableSoftClip_Max;
                if (value < EnableSoftClip_Min) value = EnableSoftClip_Min;
                _Limiter.EnableSoftClip = value;
                OnPropertyChanged("EnableSoftClip");
            }
        }
        public static byte EnableSoftClip_Max { get { return byte.MaxValue; } }
        public static byte EnableSoftClip_Min { get { return 0; } }
        public static byte EnableSoftClip_Default { get { return 0; } }
        public static UInt32 EnableSoftClip_PropertyID { get { return 80018; } }

        public decimal Threshold
        {
            get { return _Limiter.Threshold; }
            set
            {
                if (value > Threshold_Max) value = Threshold_Max;
                if (value < Threshold_Min) value = Threshold_Min;
                _Limiter.Threshold = value;
                OnPropertyChanged("Threshold");
            }
        }
        public static decimal Threshold_Max { get { return decimal.MaxValue; } }
        public static decimal Threshold_Min { get { return decimal.MinValue; } }
        public static decimal Threshold_Default { get { return 0m; } }
        public static UInt32 Threshold_PropertyID { get { return 65573; } }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; OnPropertyChanged("LocationID"); }
        }

        public virtual void SetDefaultValues()
        {
            ID = ID_Default;
            Enable = Enable_Default;
            EnableSoftClip = EnableSoftClip_Default;
            Threshold = Threshold_Default;
            LocationID.SetDefaultValues();
        }

        public void SetValues(CLimiter limiter)
        {
            ID = limiter.ID;
            Enable = limiter.Enable;
            EnableSoftClip = limiter.EnableSoftClip;
            Threshold = limiter.Threshold;
            LocationID = new CLocationID(limiter.LocationID);
        }

        public override bool Equals(object other)
        {
            CLimiter o = other as CLimiter;
            if (o == null) return false;
            return _Limiter.ID == o._Limiter.ID
                && _Limiter.Enable == o._Limiter.Enable
                && _Limiter.EnableSoftClip == o._Limiter.EnableSoftClip
                && _Limiter.Threshold == o._Limiter.Threshold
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
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Limiter, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                body.AddRange(BitConverter.GetBytes(_Limiter.ID));
                body.Add(_Limiter.Enable);
                body.Add(_Limiter.EnableSoftClip);
                body.AddRange(BitConverter.GetBytes((float)_Limiter.Threshold)); body.AddRange(new byte[12]);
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
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.Limiter) return false;
            bool bresult = true;
            if (!sendNotifications) _SendNotification = false;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                if (!isCopy) ID = BitConverter.ToUInt32(b, (int)index);
                index += 4;
                Enable = b[index]; index += 1;
                EnableSoftClip = b[index]; index += 1;
                Threshold = (decimal)BitConverter.ToSingle(b, (int)index); index += 16;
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
                OnPropertyChanged("Limiter");
            }
            return bresult;
        }

        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode mynode = new CIDNode();
                mynode.ObjectID = ID;
                mynode.Type = (ushort)Constants.EObjects.Limiter;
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
            if (!(obj is CLimiter)) return false;
            SetValues((CLimiter)obj);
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
                    case 65571: return Enable;
                    case 80018: return EnableSoftClip;
                    case 65573: return Threshold;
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
                    case 65571: Enable = Convert.ToByte(value); return true;
                    case 80018: EnableSoftClip = Convert.ToByte(value); return true;
                    case 65573: Threshold = Convert.ToDecimal(value); return true;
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
