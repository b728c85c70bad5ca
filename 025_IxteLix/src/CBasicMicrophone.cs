using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 basic microphone: an input with phantom power, coarse gain, filters and limiter.
    /// Base class of CMicrophone.
    /// </summary>
    public class CBasicMicrophone : CInput
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SBasicMicrophone
        {
            public byte PhantomPowerEnable;
            public byte SpeechLevelEnable;
            public byte CoarseGain;
        }

        private SBasicMicrophone _BasicMicrophone = new SBasicMicrophone();
        private CLimiter _Limiter = new CLimiter();
        private CGate _Gate = new CGate();
        private CNoiseCancellation _NoiseCancellation = new CNoiseCancellation();
        private CFilter[] _Filter = new CFilter[0];

        public CBasicMicrophone()
        {
            SetDefaultValues();
        }

        public CBasicMicrophone(CBasicMicrophone basicMicrophone) : this()
        {
            SetValues(basicMicrophone);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CBasicMicrophone(RmrProtocol_V2.CBasicMicrophone obj) : base(obj)
        {
            PhantomPowerEnable = Convert.ToByte(obj.PhantomPowerEnable);
            SpeechLevelEnable = Convert.ToByte(obj.SpeechLevelEnable);
            CoarseGain = Convert.ToByte(obj.CoarseGain);
            Filter = new CFilter[obj.Filter.Length];
            for (int i = 0; i < Filter.Length; i++) Filter[i] = new CFilter(obj.Filter[i]);
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public CBasicMicrophone(RmrProtocol.CBasicMicrophone obj) : base(obj)
        {
            PhantomPowerEnable = Convert.ToByte(obj.PhantomPowerEnable);
            SpeechLevelEnable = Convert.ToByte(obj.SpeechLevelEnable);
            CoarseGain = Convert.ToByte(obj.CoarseGain);
            Filter = new CFilter[obj.Filter.Length];
            for (int i = 0; i < Filter.Length; i++) Filter[i] = new CFilter(obj.Filter[i]);
        }

        public byte PhantomPowerEnable
        {
            get { return _BasicMicrophone.PhantomPowerEnable; }
            set
            {
                if (value > PhantomPowerEnable_Max) value = PhantomPowerEnable_Max;
                if (value < PhantomPowerEnable_Min) value = PhantomPowerEnable_Min;
                _BasicMicrophone.PhantomPowerEnable = value;
                OnPropertyChanged("PhantomPowerEnable");
            }
        }
        public static byte PhantomPowerEnable_Max { get { return 1; } }
        public static byte PhantomPowerEnable_Min { get { return 0; } }
        public static byte PhantomPowerEnable_Default { get { return 0; } }
        public static UInt32 PhantomPowerEnable_PropertyID { get { return 65699; } }

        public byte SpeechLevelEnable
        {
            get { return _BasicMicrophone.SpeechLevelEnable; }
            set
            {
                if (value > SpeechLevelEnable_Max) value = SpeechLevelEnable_Max;
                if (value < SpeechLevelEnable_Min) value = SpeechLevelEnable_Min;
                _BasicMicrophone.SpeechLevelEnable = value;
                OnPropertyChanged("SpeechLevelEnable");
            }
        }
        public static byte SpeechLevelEnable_Max { get { return 1; } }
        public static byte SpeechLevelEnable_Min { get { return 0; } }
        public static byte SpeechLevelEnable_Default { get { return 0; } }
        public static UInt32 SpeechLevelEnable_PropertyID { get { return 65700; } }

        public byte CoarseGain
        {
            get { return _BasicMicrophone.CoarseGain; }
            set
            {
                if (value > CoarseGain_Max) value = CoarseGain_Max;
                if (value < CoarseGain_Min) value = CoarseGain_Min;
                _BasicMicrophone.CoarseGain = value;
                OnPropertyChanged("CoarseGain");
            }
        }
        public static byte CoarseGain_Max { get { return byte.MaxValue; } }
        public static byte CoarseGain_Min { get { return 0; } }
        public static byte CoarseGain_Default { get { return 0; } }
        public static UInt32 CoarseGain_PropertyID { get { return 65701; } }

        public CLimiter Limiter
        {
            get { return _Limiter; }
            set { _Limiter = value; OnPropertyChanged("Limiter"); }
        }

        public CGate Gate
        {
            get { return _Gate; }
            set { _Gate = value; OnPropertyChanged("Gate"); }
        }

        public CNoiseCancellation NoiseCancellation
        {
            get { return _NoiseCancellation; }
            set { _NoiseCancellation = value; OnPropertyChanged("NoiseCancellation"); }
        }

        public CFilter[] Filter
        {
            get { return _Filter; }
            set { _Filter = value; OnPropertyChanged("Filter"); }
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            PhantomPowerEnable = PhantomPowerEnable_Default;
            SpeechLevelEnable = SpeechLevelEnable_Default;
            CoarseGain = CoarseGain_Default;
            Limiter.SetDefaultValues();
            Gate.SetDefaultValues();
            NoiseCancellation.SetDefaultValues();
            Filter = new CFilter[] { new CFilter() { ID = 0 }, new CFilter() { ID = 1 }, new CFilter() { ID = 2 }, new CFilter() { ID = 3 } };
        }

        public void SetValues(CBasicMicrophone basicMicrophone)
        {
            base.SetValues(basicMicrophone);
            PhantomPowerEnable = basicMicrophone.PhantomPowerEnable;
            SpeechLevelEnable = basicMicrophone.SpeechLevelEnable;
            CoarseGain = basicMicrophone.CoarseGain;
            Limiter = new CLimiter(basicMicrophone.Limiter);
            Gate = new CGate(basicMicrophone.Gate);
            NoiseCancellation = new CNoiseCancellation(basicMicrophone.NoiseCancellation);
            Filter = new CFilter[basicMicrophone.Filter.Length];
            for (int i = 0; i < Filter.Length; i++) Filter[i] = new CFilter(basicMicrophone.Filter[i]);
        }

        public override bool Equals(object other)
        {
            CBasicMicrophone o = other as CBasicMicrophone;
            if (o == null) return false;
            return base.Equals(other)
                && _BasicMicrophone.PhantomPowerEnable == o._BasicMicrophone.PhantomPowerEnable
                && _BasicMicrophone.SpeechLevelEnable == o._BasicMicrophone.SpeechLevelEnable
                && _BasicMicrophone.CoarseGain == o._BasicMicrophone.CoarseGain
                && _Limiter.Equals(o._Limiter)
                && _Gate.Equals(o._Gate)
                && _NoiseCancellation.Equals(o._NoiseCancellation)
                && System.Linq.Enumerable.SequenceEqual(_Filter, o._Filter);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The base payload first, then the values in declaration order, then the child objects.
        /// A decimal is a float at the start of a 16-byte slot, a string a nested string payload,
        /// an array its count (4 bytes) and then its items' payloads.
        /// </summary>
        public override bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool bresult = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.BasicMicrophone, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                base.GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                body.Add(_BasicMicrophone.PhantomPowerEnable);
                body.Add(_BasicMicrophone.SpeechLevelEnable);
                body.Add(_BasicMicrophone.CoarseGain);
                _Limiter.GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                _Gate.GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                _NoiseCancellation.GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                body.AddRange(BitConverter.GetBytes((UInt32)_Filter.Length));
                foreach (CFilter item in _Filter)
                {
                    item.GetPayloadData(out p);
                    body.AddRange(C1Packet.PayloadToByteArray(p));
                }
                payload.Payload = body.ToArray();
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                bresult = false;
            }
            return bresult;
        }

        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.BasicMicrophone) return false;
            bool bresult = true;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                bresult = base.SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                PhantomPowerEnable = b[index]; index += 1;
                SpeechLevelEnable = b[index]; index += 1;
                CoarseGain = b[index]; index += 1;
                Limiter.SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                Gate.SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                NoiseCancellation.SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                CFilter[] l_Filter = new CFilter[BitConverter.ToUInt32(b, (int)index)]; index += 4;
                for (int i = 0; i < l_Filter.Length; i++)
                {
                    l_Filter[i] = new CFilter();
                    l_Filter[i].SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                }
                _Filter = l_Filter;
            }
            catch
            {
                bresult = false;
            }
            return bresult;
        }

        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            base.SetLocationNodes(nodes, addNode);
            // The base tags the new node with its own type; this object's node carries its own.
            if (addNode) LocationID.IDNode[LocationID.Count - 1].Type = (ushort)Constants.EObjects.BasicMicrophone;
            _Limiter.SetLocationNodes(LocationID.IDNode);
            _Gate.SetLocationNodes(LocationID.IDNode);
            _NoiseCancellation.SetLocationNodes(LocationID.IDNode);
            foreach (CFilter item in _Filter) item.SetLocationNodes(LocationID.IDNode);
        }

        public override bool SetLocalObject(CLocationID locationid, object obj)
        {
            if (locationid.Count == LocationID.Count && obj is CBasicMicrophone && GetLocalObject(locationid) == this)
            {
                SetValues((CBasicMicrophone)obj);
                return true;
            }
            return base.SetLocalObject(locationid, obj);
        }

        public override object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object obj = GetLocalObject(locationid);
            if (obj == this)
            {
                switch (propertyid)
                {
                    case 65699: return PhantomPowerEnable;
                    case 65700: return SpeechLevelEnable;
                    case 65701: return CoarseGain;
                }
            }
            else if (obj != null)
            {
                if (obj == _Limiter || _Limiter.GetLocalObject(locationid) != null) return _Limiter.GetValue(locationid, propertyid);
                if (obj == _Gate || _Gate.GetLocalObject(locationid) != null) return _Gate.GetValue(locationid, propertyid);
                if (obj == _NoiseCancellation || _NoiseCancellation.GetLocalObject(locationid) != null) return _NoiseCancellation.GetValue(locationid, propertyid);
                foreach (CFilter item in _Filter) if (item.GetLocalObject(locationid) != null) return item.GetValue(locationid, propertyid);
            }
            return base.GetValue(locationid, propertyid);
        }

        public override bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            object obj = GetLocalObject(locationid);
            if (obj == this)
            {
                switch (propertyid)
                {
                    case 65699: PhantomPowerEnable = Convert.ToByte(value); return true;
                    case 65700: SpeechLevelEnable = Convert.ToByte(value); return true;
                    case 65701: CoarseGain = Convert.ToByte(value); return true;
                }
            }
            else if (obj != null)
            {
                if (_Limiter.GetLocalObject(locationid) != null) return _Limiter.SetValue(locationid, propertyid, value);
                if (_Gate.GetLocalObject(locationid) != null) return _Gate.SetValue(locationid, propertyid, value);
                if (_NoiseCancellation.GetLocalObject(locationid) != null) return _NoiseCancellation.SetValue(locationid, propertyid, value);
                foreach (CFilter item in _Filter) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
            }
            return base.SetValue(locationid, propertyid, value);
        }

        protected override object GetLocalObjectFromChild(CLocationID locationid)
        {
            object obj = null;
            if (obj == null) obj = _Limiter.GetLocalObject(locationid);
            if (obj == null) obj = _Gate.GetLocalObject(locationid);
            if (obj == null) obj = _NoiseCancellation.GetLocalObject(locationid);
            for (int i = 0; obj == null && i < _Filter.Length; i++) obj = _Filter[i].GetLocalObject(locationid);
            if (obj == null) obj = base.GetLocalObjectFromChild(locationid);
            return obj;
        }

        protected override bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool set = false;
            if (!set) set = _Limiter.SetLocalObject(locationid, obj);
            if (!set) set = _Gate.SetLocalObject(locationid, obj);
            if (!set) set = _NoiseCancellation.SetLocalObject(locationid, obj);
            for (int i = 0; !set && i < _Filter.Length; i++) set = _Filter[i].SetLocalObject(locationid, obj);
            if (!set) set = base.SetLocalObjectToChild(locationid, obj);
            return set;
        }
    }
}
