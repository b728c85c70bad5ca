using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 line output of a GreenRiver device, with its processing blocks.
    /// </summary>
    public class COutputGR : CChannel
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SOutputGR
        {
            public byte MicLineSwitch;
            public byte Polarity;
        }

        private SOutputGR _OutputGR = new SOutputGR();
        private CCompressor _Compressor = new CCompressor();
        private CDelay _Delay = new CDelay();
        private CGraphicEqualizer _GraphicEqualizer = new CGraphicEqualizer();
        private CLimiter _Limiter = new CLimiter();
        private CFilter[] _Filter = new CFilter[0];

        public COutputGR()
        {
            SetDefaultValues();
        }

        public COutputGR(COutputGR outputGR) : this()
        {
            SetValues(outputGR);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public COutputGR(RmrProtocol_V2.COutputGR obj) : base(obj)
        {
            MicLineSwitch = Convert.ToByte(obj.MicLineSwitch);
            Filter = new CFilter[obj.Filter.Length];
            for (int i = 0; i < Filter.Length; i++) Filter[i] = new CFilter(obj.Filter[i]);
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public COutputGR(RmrProtocol.COutputGR obj) : base(obj)
        {
            MicLineSwitch = Convert.ToByte(obj.MicLineSwitch);
        }

        public byte MicLineSwitch
        {
            get { return _OutputGR.MicLineSwitch; }
            set
            {
                if (value > MicLineSwitch_Max) value = MicLineSwitch_Max;
                if (value < MicLineSwitch_Min) value = MicLineSwitch_Min;
                _OutputGR.MicLineSwitch = value;
                OnPropertyChanged("MicLineSwitch");
            }
        }
        public static byte MicLineSwitch_Max { get { return 1; } }
        public static byte MicLineSwitch_Min { get { return 0; } }
        public static byte MicLineSwitch_Default { get { return 0; } }
        public static UInt32 MicLineSwitch_PropertyID { get { return 80002; } }

        public byte Polarity
        {
            get { return _OutputGR.Polarity; }
            set
            {
                if (value > Polarity_Max) value = Polarity_Max;
                if (value < Polarity_Min) value = Polarity_Min;
                _OutputGR.Polarity = value;
                OnPropertyChanged("Polarity");
            }
        }
        public static byte Polarity_Max { get { return 1; } }
        public static byte Polarity_Min { get { return 0; } }
        public static byte Polarity_Default { get { return 0; } }
        public static UInt32 Polarity_PropertyID { get { return 95; } }

        public CCompressor Compressor
        {
            get { return _Compressor; }
            set { _Compressor = value; OnPropertyChanged("Compressor"); }
        }

        public CDelay Delay
        {
            get { return _Delay; }
            set { _Delay = value; OnPropertyChanged("Delay"); }
        }

        public CGraphicEqualizer GraphicEqualizer
        {
            get { return _GraphicEqualizer; }
            set { _GraphicEqualizer = value; OnPropertyChanged("GraphicEqualizer"); }
        }

        public CLimiter Limiter
        {
            get { return _Limiter; }
            set { _Limiter = value; OnPropertyChanged("Limiter"); }
        }

        public CFilter[] Filter
        {
            get { return _Filter; }
            set { _Filter = value; OnPropertyChanged("Filter"); }
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            MicLineSwitch = MicLineSwitch_Default;
            Polarity = Polarity_Default;
            Compressor.SetDefaultValues();
            Delay.SetDefaultValues();
            GraphicEqualizer.SetDefaultValues();
            Limiter.SetDefaultValues();
            Filter = new CFilter[] { new CFilter() { ID = 0 }, new CFilter() { ID = 1 }, new CFilter() { ID = 2 }, new CFilter() { ID = 3 } };
        }

        public void SetValues(COutputGR outputGR)
        {
            base.SetValues(outputGR);
            MicLineSwitch = outputGR.MicLineSwitch;
            Polarity = outputGR.Polarity;
            Compressor = new CCompressor(outputGR.Compressor);
            Delay = new CDelay(outputGR.Delay);
            GraphicEqualizer = new CGraphicEqualizer(outputGR.GraphicEqualizer);
            Limiter = new CLimiter(outputGR.Limiter);
            Filter = new CFilter[outputGR.Filter.Length];
            for (int i = 0; i < Filter.Length; i++) Filter[i] = new CFilter(outputGR.Filter[i]);
        }

        public override bool Equals(object other)
        {
            COutputGR o = other as COutputGR;
            if (o == null) return false;
            return base.Equals(other)
                && _OutputGR.MicLineSwitch == o._OutputGR.MicLineSwitch
                && _OutputGR.Polarity == o._OutputGR.Polarity
                && _Compressor.Equals(o._Compressor)
                && _Delay.Equals(o._Delay)
                && _GraphicEqualizer.Equals(o._GraphicEqualizer)
                && _Limiter.Equals(o._Limiter)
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
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.OutputGR, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                base.GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                body.Add(_OutputGR.MicLineSwitch);
                body.Add(_OutputGR.Polarity);
                _Compressor.GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                _Delay.GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                _GraphicEqualizer.GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                _Limiter.GetPayloadData(out p);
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
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.OutputGR) return false;
            bool bresult = true;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                bresult = base.SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                MicLineSwitch = b[index]; index += 1;
                Polarity = b[index]; index += 1;
                Compressor.SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                Delay.SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                GraphicEqualizer.SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                Limiter.SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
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
            if (addNode) LocationID.IDNode[LocationID.Count - 1].Type = (ushort)Constants.EObjects.OutputGR;
            _Compressor.SetLocationNodes(LocationID.IDNode);
            _Delay.SetLocationNodes(LocationID.IDNode);
            _GraphicEqualizer.SetLocationNodes(LocationID.IDNode);
            _Limiter.SetLocationNodes(LocationID.IDNode);
            foreach (CFilter item in _Filter) item.SetLocationNodes(LocationID.IDNode);
        }

        public override bool SetLocalObject(CLocationID locationid, object obj)
        {
            if (locationid.Count == LocationID.Count && obj is COutputGR && GetLocalObject(locationid) == this)
            {
                SetValues((COutputGR)obj);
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
                    case 80002: return MicLineSwitch;
                    case 95: return Polarity;
                }
            }
            else if (obj != null)
            {
                if (obj == _Compressor || _Compressor.GetLocalObject(locationid) != null) return _Compressor.GetValue(locationid, propertyid);
                if (obj == _Delay || _Delay.GetLocalObject(locationid) != null) return _Delay.GetValue(locationid, propertyid);
                if (obj == _GraphicEqualizer || _GraphicEqualizer.GetLocalObject(locationid) != null) return _GraphicEqualizer.GetValue(locationid, propertyid);
                if (obj == _Limiter || _Limiter.GetLocalObject(locationid) != null) return _Limiter.GetValue(locationid, propertyid);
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
                    case 80002: MicLineSwitch = Convert.ToByte(value); return true;
                    case 95: Polarity = Convert.ToByte(value); return true;
                }
            }
            else if (obj != null)
            {
                if (_Compressor.GetLocalObject(locationid) != null) return _Compressor.SetValue(locationid, propertyid, value);
                if (_Delay.GetLocalObject(locationid) != null) return _Delay.SetValue(locationid, propertyid, value);
                if (_GraphicEqualizer.GetLocalObject(locationid) != null) return _GraphicEqualizer.SetValue(locationid, propertyid, value);
                if (_Limiter.GetLocalObject(locationid) != null) return _Limiter.SetValue(locationid, propertyid, value);
                foreach (CFilter item in _Filter) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
            }
            return base.SetValue(locationid, propertyid, value);
        }

        protected override object GetLocalObjectFromChild(CLocationID locationid)
        {
            object obj = null;
            if (obj == null) obj = _Compressor.GetLocalObject(locationid);
            if (obj == null) obj = _Delay.GetLocalObject(locationid);
            if (obj == null) obj = _GraphicEqualizer.GetLocalObject(locationid);
            if (obj == null) obj = _Limiter.GetLocalObject(locationid);
            for (int i = 0; obj == null && i < _Filter.Length; i++) obj = _Filter[i].GetLocalObject(locationid);
            if (obj == null) obj = base.GetLocalObjectFromChild(locationid);
            return obj;
        }

        protected override bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool set = false;
            if (!set) set = _Compressor.SetLocalObject(locationid, obj);
            if (!set) set = _Delay.SetLocalObject(locationid, obj);
            if (!set) set = _GraphicEqualizer.SetLocalObject(locationid, obj);
            if (!set) set = _Limiter.SetLocalObject(locationid, obj);
            for (int i = 0; !set && i < _Filter.Length; i++) set = _Filter[i].SetLocalObject(locationid, obj);
            if (!set) set = base.SetLocalObjectToChild(locationid, obj);
            return set;
        }
    }
}
