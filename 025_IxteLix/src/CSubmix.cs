using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 submix: a channel with its filters, compressor and delay.
    /// </summary>
    public class CSubmix : CChannel
    {
        private CCompressor _CompressorObject = new CCompressor();
        private CDelay _DelayObject = new CDelay();
        private CFilter[] _Filter = new CFilter[0];

        public CSubmix()
        {
            SetDefaultValues();
        }

        public CSubmix(CSubmix submix) : this()
        {
            SetValues(submix);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CSubmix(RmrProtocol_V2.CSubmix obj) : base(obj)
        {
            Filter = new CFilter[obj.Filter.Length];
            for (int i = 0; i < Filter.Length; i++) Filter[i] = new CFilter(obj.Filter[i]);
            CompressorObject = new CCompressor(obj.CompressorObject);
            DelayObject = new CDelay(obj.DelayObject);
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public CSubmix(RmrProtocol.CSubmix obj) : base(obj)
        {
            Filter = new CFilter[obj.Filter.Length];
            for (int i = 0; i < Filter.Length; i++) Filter[i] = new CFilter(obj.Filter[i]);
            CompressorObject = new CCompressor(obj.CompressorObject);
            DelayObject = new CDelay(obj.DelayObject);
        }

        public CCompressor CompressorObject
        {
            get { return _CompressorObject; }
            set { _CompressorObject = value; OnPropertyChanged("CompressorObject"); }
        }

        public CDelay DelayObject
        {
            get { return _DelayObject; }
            set { _DelayObject = value; OnPropertyChanged("DelayObject"); }
        }

        public CFilter[] Filter
        {
            get { return _Filter; }
            set { _Filter = value; OnPropertyChanged("Filter"); }
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            CompressorObject.SetDefaultValues();
            DelayObject.SetDefaultValues();
            Filter = new CFilter[0];
        }

        public void SetValues(CSubmix submix)
        {
            base.SetValues(submix);
            CompressorObject = new CCompressor(submix.CompressorObject);
            DelayObject = new CDelay(submix.DelayObject);
            Filter = new CFilter[submix.Filter.Length];
            for (int i = 0; i < Filter.Length; i++) Filter[i] = new CFilter(submix.Filter[i]);
        }

        public override bool Equals(object other)
        {
            CSubmix o = other as CSubmix;
            if (o == null) return false;
            return base.Equals(other)
                && _CompressorObject.Equals(o._CompressorObject)
                && _DelayObject.Equals(o._DelayObject)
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
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Submix, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                base.GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                _CompressorObject.GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                _DelayObject.GetPayloadData(out p);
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
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.Submix) return false;
            bool bresult = true;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                bresult = base.SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                CompressorObject.SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                DelayObject.SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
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
            if (addNode) LocationID.IDNode[LocationID.Count - 1].Type = (ushort)Constants.EObjects.Submix;
            _CompressorObject.SetLocationNodes(LocationID.IDNode);
            _DelayObject.SetLocationNodes(LocationID.IDNode);
            foreach (CFilter item in _Filter) item.SetLocationNodes(LocationID.IDNode);
        }

        public override bool SetLocalObject(CLocationID locationid, object obj)
        {
            if (locationid.Count == LocationID.Count && obj is CSubmix && GetLocalObject(locationid) == this)
            {
                SetValues((CSubmix)obj);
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
                }
            }
            else if (obj != null)
            {
                if (obj == _CompressorObject || _CompressorObject.GetLocalObject(locationid) != null) return _CompressorObject.GetValue(locationid, propertyid);
                if (obj == _DelayObject || _DelayObject.GetLocalObject(locationid) != null) return _DelayObject.GetValue(locationid, propertyid);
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
                }
            }
            else if (obj != null)
            {
                if (_CompressorObject.GetLocalObject(locationid) != null) return _CompressorObject.SetValue(locationid, propertyid, value);
                if (_DelayObject.GetLocalObject(locationid) != null) return _DelayObject.SetValue(locationid, propertyid, value);
                foreach (CFilter item in _Filter) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
            }
            return base.SetValue(locationid, propertyid, value);
        }

        protected override object GetLocalObjectFromChild(CLocationID locationid)
        {
            object obj = null;
            if (obj == null) obj = _CompressorObject.GetLocalObject(locationid);
            if (obj == null) obj = _DelayObject.GetLocalObject(locationid);
            for (int i = 0; obj == null && i < _Filter.Length; i++) obj = _Filter[i].GetLocalObject(locationid);
            if (obj == null) obj = base.GetLocalObjectFromChild(locationid);
            return obj;
        }

        protected override bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool set = false;
            if (!set) set = _CompressorObject.SetLocalObject(locationid, obj);
            if (!set) set = _DelayObject.SetLocalObject(locationid, obj);
            for (int i = 0; !set && i < _Filter.Length; i++) set = _Filter[i].SetLocalObject(locationid, obj);
            if (!set) set = base.SetLocalObjectToChild(locationid, obj);
            return set;
        }
    }
}
