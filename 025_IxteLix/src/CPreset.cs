using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 preset: a configuration with the ids of the objects it recalls.
    /// </summary>
    public class CPreset : CConfig
    {
        private CIDList[] _DeviceResourceIDs = new CIDList[0];
        private CIDList[] _GatingGroupIDs = new CIDList[0];
        private CIDList[] _GPIOIDs = new CIDList[0];
        private CIDList[] _LogicalComponentIDs = new CIDList[0];
        private CIDList[] _TimerIDs = new CIDList[0];

        public CPreset()
        {
            SetDefaultValues();
        }

        public CPreset(CPreset preset) : this()
        {
            SetValues(preset);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CPreset(RmrProtocol_V2.CPreset obj) : base(obj)
        {
            DeviceResourceIDs = new CIDList[obj.DeviceResourceIDs.Length];
            for (int i = 0; i < DeviceResourceIDs.Length; i++) DeviceResourceIDs[i] = new CIDList(obj.DeviceResourceIDs[i]);
            GatingGroupIDs = new CIDList[obj.GatingGroupIDs.Length];
            for (int i = 0; i < GatingGroupIDs.Length; i++) GatingGroupIDs[i] = new CIDList(obj.GatingGroupIDs[i]);
            GPIOIDs = new CIDList[obj.GPIOIDs.Length];
            for (int i = 0; i < GPIOIDs.Length; i++) GPIOIDs[i] = new CIDList(obj.GPIOIDs[i]);
            LogicalComponentIDs = new CIDList[obj.LogicalComponentIDs.Length];
            for (int i = 0; i < LogicalComponentIDs.Length; i++) LogicalComponentIDs[i] = new CIDList(obj.LogicalComponentIDs[i]);
            TimerIDs = new CIDList[obj.TimerIDs.Length];
            for (int i = 0; i < TimerIDs.Length; i++) TimerIDs[i] = new CIDList(obj.TimerIDs[i]);
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public CPreset(RmrProtocol.CPreset obj) : base(obj)
        {
            DeviceResourceIDs = new CIDList[obj.DeviceResourceIDs.Length];
            for (int i = 0; i < DeviceResourceIDs.Length; i++) DeviceResourceIDs[i] = new CIDList(obj.DeviceResourceIDs[i]);
            GatingGroupIDs = new CIDList[obj.GatingGroupIDs.Length];
            for (int i = 0; i < GatingGroupIDs.Length; i++) GatingGroupIDs[i] = new CIDList(obj.GatingGroupIDs[i]);
            GPIOIDs = new CIDList[obj.GPIOIDs.Length];
            for (int i = 0; i < GPIOIDs.Length; i++) GPIOIDs[i] = new CIDList(obj.GPIOIDs[i]);
            LogicalComponentIDs = new CIDList[obj.LogicalComponentIDs.Length];
            for (int i = 0; i < LogicalComponentIDs.Length; i++) LogicalComponentIDs[i] = new CIDList(obj.LogicalComponentIDs[i]);
            TimerIDs = new CIDList[obj.TimerIDs.Length];
            for (int i = 0; i < TimerIDs.Length; i++) TimerIDs[i] = new CIDList(obj.TimerIDs[i]);
        }

        public CIDList[] DeviceResourceIDs
        {
            get { return _DeviceResourceIDs; }
            set { _DeviceResourceIDs = value; OnPropertyChanged("DeviceResourceIDs"); }
        }

        public CIDList[] GatingGroupIDs
        {
            get { return _GatingGroupIDs; }
            set { _GatingGroupIDs = value; OnPropertyChanged("GatingGroupIDs"); }
        }

        public CIDList[] GPIOIDs
        {
            get { return _GPIOIDs; }
            set { _GPIOIDs = value; OnPropertyChanged("GPIOIDs"); }
        }

        public CIDList[] LogicalComponentIDs
        {
            get { return _LogicalComponentIDs; }
            set { _LogicalComponentIDs = value; OnPropertyChanged("LogicalComponentIDs"); }
        }

        public CIDList[] TimerIDs
        {
            get { return _TimerIDs; }
            set { _TimerIDs = value; OnPropertyChanged("TimerIDs"); }
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            DeviceResourceIDs = new CIDList[0];
            GatingGroupIDs = new CIDList[0];
            GPIOIDs = new CIDList[0];
            LogicalComponentIDs = new CIDList[0];
            TimerIDs = new CIDList[0];
        }

        public void SetValues(CPreset preset)
        {
            base.SetValues(preset);
            DeviceResourceIDs = new CIDList[preset.DeviceResourceIDs.Length];
            for (int i = 0; i < DeviceResourceIDs.Length; i++) DeviceResourceIDs[i] = new CIDList(preset.DeviceResourceIDs[i]);
            GatingGroupIDs = new CIDList[preset.GatingGroupIDs.Length];
            for (int i = 0; i < GatingGroupIDs.Length; i++) GatingGroupIDs[i] = new CIDList(preset.GatingGroupIDs[i]);
            GPIOIDs = new CIDList[preset.GPIOIDs.Length];
            for (int i = 0; i < GPIOIDs.Length; i++) GPIOIDs[i] = new CIDList(preset.GPIOIDs[i]);
            LogicalComponentIDs = new CIDList[preset.LogicalComponentIDs.Length];
            for (int i = 0; i < LogicalComponentIDs.Length; i++) LogicalComponentIDs[i] = new CIDList(preset.LogicalComponentIDs[i]);
            TimerIDs = new CIDList[preset.TimerIDs.Length];
            for (int i = 0; i < TimerIDs.Length; i++) TimerIDs[i] = new CIDList(preset.TimerIDs[i]);
        }

        public override bool Equals(object other)
        {
            CPreset o = other as CPreset;
            if (o == null) return false;
            return base.Equals(other)
                && System.Linq.Enumerable.SequenceEqual(_DeviceResourceIDs, o._DeviceResourceIDs)
                && System.Linq.Enumerable.SequenceEqual(_GatingGroupIDs, o._GatingGroupIDs)
                && System.Linq.Enumerable.SequenceEqual(_GPIOIDs, o._GPIOIDs)
                && System.Linq.Enumerable.SequenceEqual(_LogicalComponentIDs, o._LogicalComponentIDs)
                && System.Linq.Enumerable.SequenceEqual(_TimerIDs, o._TimerIDs);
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
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Preset, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                base.GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                body.AddRange(BitConverter.GetBytes((UInt32)_DeviceResourceIDs.Length));
                foreach (CIDList item in _DeviceResourceIDs)
                {
                    item.GetPayloadData(out p);
                    body.AddRange(C1Packet.PayloadToByteArray(p));
                }
                body.AddRange(BitConverter.GetBytes((UInt32)_GatingGroupIDs.Length));
                foreach (CIDList item in _GatingGroupIDs)
                {
                    item.GetPayloadData(out p);
                    body.AddRange(C1Packet.PayloadToByteArray(p));
                }
                body.AddRange(BitConverter.GetBytes((UInt32)_GPIOIDs.Length));
                foreach (CIDList item in _GPIOIDs)
                {
                    item.GetPayloadData(out p);
                    body.AddRange(C1Packet.PayloadToByteArray(p));
                }
                body.AddRange(BitConverter.GetBytes((UInt32)_LogicalComponentIDs.Length));
                foreach (CIDList item in _LogicalComponentIDs)
                {
                    item.GetPayloadData(out p);
                    body.AddRange(C1Packet.PayloadToByteArray(p));
                }
                body.AddRange(BitConverter.GetBytes((UInt32)_TimerIDs.Length));
                foreach (CIDList item in _TimerIDs)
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
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.Preset) return false;
            bool bresult = true;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                bresult = base.SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                CIDList[] l_DeviceResourceIDs = new CIDList[BitConverter.ToUInt32(b, (int)index)]; index += 4;
                for (int i = 0; i < l_DeviceResourceIDs.Length; i++)
                {
                    l_DeviceResourceIDs[i] = new CIDList();
                    l_DeviceResourceIDs[i].SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                }
                _DeviceResourceIDs = l_DeviceResourceIDs;
                CIDList[] l_GatingGroupIDs = new CIDList[BitConverter.ToUInt32(b, (int)index)]; index += 4;
                for (int i = 0; i < l_GatingGroupIDs.Length; i++)
                {
                    l_GatingGroupIDs[i] = new CIDList();
                    l_GatingGroupIDs[i].SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                }
                _GatingGroupIDs = l_GatingGroupIDs;
                CIDList[] l_GPIOIDs = new CIDList[BitConverter.ToUInt32(b, (int)index)]; index += 4;
                for (int i = 0; i < l_GPIOIDs.Length; i++)
                {
                    l_GPIOIDs[i] = new CIDList();
                    l_GPIOIDs[i].SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                }
                _GPIOIDs = l_GPIOIDs;
                CIDList[] l_LogicalComponentIDs = new CIDList[BitConverter.ToUInt32(b, (int)index)]; index += 4;
                for (int i = 0; i < l_LogicalComponentIDs.Length; i++)
                {
                    l_LogicalComponentIDs[i] = new CIDList();
                    l_LogicalComponentIDs[i].SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                }
                _LogicalComponentIDs = l_LogicalComponentIDs;
                CIDList[] l_TimerIDs = new CIDList[BitConverter.ToUInt32(b, (int)index)]; index += 4;
                for (int i = 0; i < l_TimerIDs.Length; i++)
                {
                    l_TimerIDs[i] = new CIDList();
                    l_TimerIDs[i].SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                }
                _TimerIDs = l_TimerIDs;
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
            if (addNode) LocationID.IDNode[LocationID.Count - 1].Type = (ushort)Constants.EObjects.Preset;
            foreach (CIDList item in _DeviceResourceIDs) item.SetLocationNodes(LocationID.IDNode);
            foreach (CIDList item in _GatingGroupIDs) item.SetLocationNodes(LocationID.IDNode);
            foreach (CIDList item in _GPIOIDs) item.SetLocationNodes(LocationID.IDNode);
            foreach (CIDList item in _LogicalComponentIDs) item.SetLocationNodes(LocationID.IDNode);
            foreach (CIDList item in _TimerIDs) item.SetLocationNodes(LocationID.IDNode);
        }

        public override bool SetLocalObject(CLocationID locationid, object obj)
        {
            if (locationid.Count == LocationID.Count && obj is CPreset && GetLocalObject(locationid) == this)
            {
                SetValues((CPreset)obj);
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
                foreach (CIDList item in _DeviceResourceIDs) if (item.GetLocalObject(locationid) != null) return item.GetValue(locationid, propertyid);
                foreach (CIDList item in _GatingGroupIDs) if (item.GetLocalObject(locationid) != null) return item.GetValue(locationid, propertyid);
                foreach (CIDList item in _GPIOIDs) if (item.GetLocalObject(locationid) != null) return item.GetValue(locationid, propertyid);
                foreach (CIDList item in _LogicalComponentIDs) if (item.GetLocalObject(locationid) != null) return item.GetValue(locationid, propertyid);
                foreach (CIDList item in _TimerIDs) if (item.GetLocalObject(locationid) != null) return item.GetValue(locationid, propertyid);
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
                foreach (CIDList item in _DeviceResourceIDs) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
                foreach (CIDList item in _GatingGroupIDs) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
                foreach (CIDList item in _GPIOIDs) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
                foreach (CIDList item in _LogicalComponentIDs) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
                foreach (CIDList item in _TimerIDs) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
            }
            return base.SetValue(locationid, propertyid, value);
        }

        protected override object GetLocalObjectFromChild(CLocationID locationid)
        {
            object obj = null;
            for (int i = 0; obj == null && i < _DeviceResourceIDs.Length; i++) obj = _DeviceResourceIDs[i].GetLocalObject(locationid);
            for (int i = 0; obj == null && i < _GatingGroupIDs.Length; i++) obj = _GatingGroupIDs[i].GetLocalObject(locationid);
            for (int i = 0; obj == null && i < _GPIOIDs.Length; i++) obj = _GPIOIDs[i].GetLocalObject(locationid);
            for (int i = 0; obj == null && i < _LogicalComponentIDs.Length; i++) obj = _LogicalComponentIDs[i].GetLocalObject(locationid);
            for (int i = 0; obj == null && i < _TimerIDs.Length; i++) obj = _TimerIDs[i].GetLocalObject(locationid);
            if (obj == null) obj = base.GetLocalObjectFromChild(locationid);
            return obj;
        }

        protected override bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool set = false;
            for (int i = 0; !set && i < _DeviceResourceIDs.Length; i++) set = _DeviceResourceIDs[i].SetLocalObject(locationid, obj);
            for (int i = 0; !set && i < _GatingGroupIDs.Length; i++) set = _GatingGroupIDs[i].SetLocalObject(locationid, obj);
            for (int i = 0; !set && i < _GPIOIDs.Length; i++) set = _GPIOIDs[i].SetLocalObject(locationid, obj);
            for (int i = 0; !set && i < _LogicalComponentIDs.Length; i++) set = _LogicalComponentIDs[i].SetLocalObject(locationid, obj);
            for (int i = 0; !set && i < _TimerIDs.Length; i++) set = _TimerIDs[i].SetLocalObject(locationid, obj);
            if (!set) set = base.SetLocalObjectToChild(locationid, obj);
            return set;
        }
    }
}
