using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 meter: one level reading.
    /// </summary>
    public class CMeter : INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SMeter
        {
            public UInt32 ID;
            public decimal Gain;
            public byte MeterGranularity;
            public byte MeterType;
        }

        private SMeter _Meter = new SMeter();
        private CLocationID _LocationID = new CLocationID();
        private bool _SendNotification = true;

        public CMeter()
        {
            SetDefaultValues();
        }

        public CMeter(CMeter meter) : this()
        {
            SetValues(meter);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CMeter(RmrProtocol_V2.CMeter obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            Gain = Convert.ToDecimal(obj.Gain);
            MeterGranularity = Convert.ToByte(obj.MeterGranularity);
            MeterType = Convert.ToByte(obj.MeterType);
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public CMeter(RmrProtocol.CMeter obj) : this()
        {
            LocationID = new CLocationID(obj.LocationID);
            Gain = Convert.ToDecimal(obj.Gain);
            MeterGranularity = Convert.ToByte(obj.MeterGranularity);
            MeterType = Convert.ToByte(obj.MeterType);
        }

        public UInt32 ID
        {
            get { return _Meter.ID; }
            set
            {
                if (value > ID_Max) value = ID_Max;
                if (value < ID_Min) value = ID_Min;
                _Meter.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public static UInt32 ID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_PropertyID { get { return 154; } }

        public decimal Gain
        {
            get { return _Meter.Gain; }
            set
            {
                if (value > Gain_Max) value = Gain_Max;
                if (value < Gain_Min) value = Gain_Min;
                _Meter.Gain = value;
                OnPropertyChanged("Gain");
            }
        }
        public static decimal Gain_Max { get { return decimal.MaxValue; } }
        public static decimal Gain_Min { get { return decimal.MinValue; } }
        public static decimal Gain_Default { get { return 0m; } }
        public static UInt32 Gain_PropertyID { get { return 65584; } }

        /// <summary>
        /// The meter's reading as the channel wrappers name it: the Gain value, announced as Level.
        /// </summary>
        public decimal Level
        {
            get { return Gain; }
            set { Gain = value; OnPropertyChanged("Level"); }
        }

        public byte MeterGranularity
        {
            get { return _Meter.MeterGranularity; }
            set
            {
                if (value > MeterGranularity_Max) value = MeterGranularity_Max;
                if (value < MeterGranularity_Min) value = MeterGranularity_Min;
                _Meter.MeterGranularity = value;
                OnPropertyChanged("MeterGranularity");
            }
        }
        public static byte MeterGranularity_Max { get { return byte.MaxValue; } }
        public static byte MeterGranularity_Min { get { return 0; } }
        public static byte MeterGranularity_Default { get { return 0; } }
        public static UInt32 MeterGranularity_PropertyID { get { return 149; } }

        public byte MeterType
        {
            get { return _Meter.MeterType; }
            set
            {
                if (value > MeterType_Max) value = MeterType_Max;
                if (value < MeterType_Min) value = MeterType_Min;
                _Meter.MeterType = value;
                OnPropertyChanged("MeterType");
            }
        }
        public static byte MeterType_Max { get { return byte.MaxValue; } }
        public static byte MeterType_Min { get { return 0; } }
        public static byte MeterType_Default { get { return 0; } }
        public static UInt32 MeterType_PropertyID { get { return 150; } }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; OnPropertyChanged("LocationID"); }
        }

        public virtual void SetDefaultValues()
        {
            ID = ID_Default;
            Gain = Gain_Default;
            MeterGranularity = MeterGranularity_Default;
            MeterType = MeterType_Default;
            LocationID.SetDefaultValues();
        }

        public void SetValues(CMeter meter)
        {
            ID = meter.ID;
            Gain = meter.Gain;
            MeterGranularity = meter.MeterGranularity;
            MeterType = meter.MeterType;
            LocationID = new CLocationID(meter.LocationID);
        }

        public override bool Equals(object other)
        {
            CMeter o = other as CMeter;
            if (o == null) return false;
            return _Meter.ID == o._Meter.ID
                && _Meter.Gain == o._Meter.Gain
                && _Meter.MeterGranularity == o._Meter.MeterGranularity
                && _Meter.MeterType == o._Meter.MeterType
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
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Meter, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                body.AddRange(BitConverter.GetBytes(_Meter.ID));
                body.AddRange(BitConverter.GetBytes((float)_Meter.Gain)); body.AddRange(new byte[12]);
                body.Add(_Meter.MeterGranularity);
                body.Add(_Meter.MeterType);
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
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.Meter) return false;
            bool bresult = true;
            if (!sendNotifications) _SendNotification = false;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                if (!isCopy) ID = BitConverter.ToUInt32(b, (int)index);
                index += 4;
                Gain = (decimal)BitConverter.ToSingle(b, (int)index); index += 16;
                MeterGranularity = b[index]; index += 1;
                MeterType = b[index]; index += 1;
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
                OnPropertyChanged("Meter");
            }
            return bresult;
        }

        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode mynode = new CIDNode();
                mynode.ObjectID = ID;
                mynode.Type = (ushort)Constants.EObjects.Meter;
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
            if (!(obj is CMeter)) return false;
            SetValues((CMeter)obj);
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
                    case 65584: return Gain;
                    case 149: return MeterGranularity;
                    case 150: return MeterType;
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
                    case 65584: Gain = Convert.ToDecimal(value); return true;
                    case 149: MeterGranularity = Convert.ToByte(value); return true;
                    case 150: MeterType = Convert.ToByte(value); return true;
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
