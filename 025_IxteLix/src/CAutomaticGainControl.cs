using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 automatic gain control of an input.
    /// </summary>
    public class CAutomaticGainControl : INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SAutomaticGainControl
        {
            public UInt32 ID;
            public decimal Attack;
            public byte Enable;
            public decimal Gain;
            public decimal Target;
            public decimal Threshold;
        }

        private SAutomaticGainControl _AutomaticGainControl = new SAutomaticGainControl();
        private CLocationID _LocationID = new CLocationID();
        private bool _SendNotification = true;

        public CAutomaticGainControl()
        {
            SetDefaultValues();
        }

        public CAutomaticGainControl(CAutomaticGainControl automaticGainControl) : this()
        {
            SetValues(automaticGainControl);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CAutomaticGainControl(RmrProtocol_V2.CAutomaticGainControl obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            Attack = Convert.ToDecimal(obj.Attack);
            Enable = Convert.ToByte(obj.Enable);
            Gain = Convert.ToDecimal(obj.Gain);
            Target = Convert.ToDecimal(obj.Target);
            Threshold = Convert.ToDecimal(obj.Threshold);
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public CAutomaticGainControl(RmrProtocol.CAutomaticGainControl obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            Attack = Convert.ToDecimal(obj.Attack);
            Enable = Convert.ToByte(obj.Enable);
            Gain = Convert.ToDecimal(obj.Gain);
            Target = Convert.ToDecimal(obj.Target);
            Threshold = Convert.ToDecimal(obj.Threshold);
        }

        public UInt32 ID
        {
            get { return _AutomaticGainControl.ID; }
            set
            {
                if (value > ID_Max) value = ID_Max;
                if (value < ID_Min) value = ID_Min;
                _AutomaticGainControl.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public static UInt32 ID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_PropertyID { get { return 154; } }

        public decimal Attack
        {
            get { return _AutomaticGainControl.Attack; }
            set
            {
                if (value > Attack_Max) value = Attack_Max;
                if (value < Attack_Min) value = Attack_Min;
                _AutomaticGainControl.Attack = value;
                OnPropertyChanged("Attack");
            }
        }
        public static decimal Attack_Max { get { return decimal.MaxValue; } }
        public static decimal Attack_Min { get { return decimal.MinValue; } }
        public static decimal Attack_Default { get { return 0m; } }
        public static UInt32 Attack_PropertyID { get { return 7; } }

        public byte Enable
        {
            get { return _AutomaticGainControl.Enable; }
            set
            {
                if (value > Enable_Max) value = Enable_Max;
                if (value < Enable_Min) value = Enable_Min;
                _AutomaticGainControl.Enable = value;
                OnPropertyChanged("Enable");
            }
        }
        public static byte Enable_Max { get { return byte.MaxValue; } }
        public static byte Enable_Min { get { return 0; } }
        public static byte Enable_Default { get { return 0; } }
        public static UInt32 Enable_PropertyID { get { return 65571; } }

        public decimal Gain
        {
            get { return _AutomaticGainControl.Gain; }
            set
            {
                if (value > Gain_Max) value = Gain_Max;
                if (value < Gain_Min) value = Gain_Min;
                _AutomaticGainControl.Gain = value;
                OnPropertyChanged("Gain");
            }
        }
        public static decimal Gain_Max { get { return decimal.MaxValue; } }
        public static decimal Gain_Min { get { return decimal.MinValue; } }
        public static decimal Gain_Default { get { return 0m; } }
        public static UInt32 Gain_PropertyID { get { return 65584; } }

        public decimal Target
        {
            get { return _AutomaticGainControl.Target; }
            set
            {
                if (value > Target_Max) value = Target_Max;
                if (value < Target_Min) value = Target_Min;
                _AutomaticGainControl.Target = value;
                OnPropertyChanged("Target");
            }
        }
        public static decimal Target_Max { get { return decimal.MaxValue; } }
        public static decimal Target_Min { get { return decimal.MinValue; } }
        public static decimal Target_Default { get { return 0m; } }
        public static UInt32 Target_PropertyID { get { return 80017; } }

        public decimal Threshold
        {
            get { return _AutomaticGainControl.Threshold; }
            set
            {
                if (value > Threshold_Max) value = Threshold_Max;
                if (value < Threshold_Min) value = Threshold_Min;
                _AutomaticGainControl.Threshold = value;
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
            Attack = Attack_Default;
            Enable = Enable_Default;
            Gain = Gain_Default;
            Target = Target_Default;
            Threshold = Threshold_Default;
            LocationID.SetDefaultValues();
        }

        public void SetValues(CAutomaticGainControl automaticGainControl)
        {
            ID = automaticGainControl.ID;
            Attack = automaticGainControl.Attack;
            Enable = automaticGainControl.Enable;
            Gain = automaticGainControl.Gain;
            Target = automaticGainControl.Target;
            Threshold = automaticGainControl.Threshold;
            LocationID = new CLocationID(automaticGainControl.LocationID);
        }

        public override bool Equals(object other)
        {
            CAutomaticGainControl o = other as CAutomaticGainControl;
            if (o == null) return false;
            return _AutomaticGainControl.ID == o._AutomaticGainControl.ID
                && _AutomaticGainControl.Attack == o._AutomaticGainControl.Attack
                && _AutomaticGainControl.Enable == o._AutomaticGainControl.Enable
                && _AutomaticGainControl.Gain == o._AutomaticGainControl.Gain
                && _AutomaticGainControl.Target == o._AutomaticGainControl.Target
                && _AutomaticGainControl.Threshold == o._AutomaticGainControl.Threshold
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
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.AutomaticGainControl, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                body.AddRange(BitConverter.GetBytes(_AutomaticGainControl.ID));
                body.AddRange(BitConverter.GetBytes((float)_AutomaticGainControl.Attack)); body.AddRange(new byte[12]);
                body.Add(_AutomaticGainControl.Enable);
                body.AddRange(BitConverter.GetBytes((float)_AutomaticGainControl.Gain)); body.AddRange(new byte[12]);
                body.AddRange(BitConverter.GetBytes((float)_AutomaticGainControl.Target)); body.AddRange(new byte[12]);
                body.AddRange(BitConverter.GetBytes((float)_AutomaticGainControl.Threshold)); body.AddRange(new byte[12]);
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
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.AutomaticGainControl) return false;
            bool bresult = true;
            if (!sendNotifications) _SendNotification = false;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                if (!isCopy) ID = BitConverter.ToUInt32(b, (int)index);
                index += 4;
                Attack = (decimal)BitConverter.ToSingle(b, (int)index); index += 16;
                Enable = b[index]; index += 1;
                Gain = (decimal)BitConverter.ToSingle(b, (int)index); index += 16;
                Target = (decimal)BitConverter.ToSingle(b, (int)index); index += 16;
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
                OnPropertyChanged("AutomaticGainControl");
            }
            return bresult;
        }

        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode mynode = new CIDNode();
                mynode.ObjectID = ID;
                mynode.Type = (ushort)Constants.EObjects.AutomaticGainControl;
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
            if (!(obj is CAutomaticGainControl)) return false;
            SetValues((CAutomaticGainControl)obj);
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
                    case 7: return Attack;
                    case 65571: return Enable;
                    case 65584: return Gain;
                    case 80017: return Target;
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
                    case 7: Attack = Convert.ToDecimal(value); return true;
                    case 65571: Enable = Convert.ToByte(value); return true;
                    case 65584: Gain = Convert.ToDecimal(value); return true;
                    case 80017: Target = Convert.ToDecimal(value); return true;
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
