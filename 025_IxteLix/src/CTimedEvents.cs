using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 list of timed events.
    /// </summary>
    public class CTimedEvents : INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct STimedEvents
        {
            public UInt32 ID;
        }

        private STimedEvents _TimedEvents = new STimedEvents();
        private CTimedEvent[] _TimedEvent = new CTimedEvent[0];
        private CLocationID _LocationID = new CLocationID();
        private bool _SendNotification = true;

        public CTimedEvents()
        {
            SetDefaultValues();
        }

        public CTimedEvents(CTimedEvents timedEvents) : this()
        {
            SetValues(timedEvents);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CTimedEvents(RmrProtocol_V2.CTimedEvents obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            TimedEvent = new CTimedEvent[obj.TimedEvent.Length];
            for (int i = 0; i < TimedEvent.Length; i++) TimedEvent[i] = new CTimedEvent(obj.TimedEvent[i]);
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public CTimedEvents(RmrProtocol.CTimedEvents obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            TimedEvent = new CTimedEvent[obj.TimedEvent.Length];
            for (int i = 0; i < TimedEvent.Length; i++) TimedEvent[i] = new CTimedEvent(obj.TimedEvent[i]);
        }

        public UInt32 ID
        {
            get { return _TimedEvents.ID; }
            set
            {
                if (value > ID_Max) value = ID_Max;
                if (value < ID_Min) value = ID_Min;
                _TimedEvents.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public static UInt32 ID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_PropertyID { get { return 154; } }

        public CTimedEvent[] TimedEvent
        {
            get { return _TimedEvent; }
            set { _TimedEvent = value; OnPropertyChanged("TimedEvent"); }
        }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; OnPropertyChanged("LocationID"); }
        }

        public virtual void SetDefaultValues()
        {
            ID = ID_Default;
            TimedEvent = new CTimedEvent[0];
            LocationID.SetDefaultValues();
        }

        public void SetValues(CTimedEvents timedEvents)
        {
            ID = timedEvents.ID;
            TimedEvent = new CTimedEvent[timedEvents.TimedEvent.Length];
            for (int i = 0; i < TimedEvent.Length; i++) TimedEvent[i] = new CTimedEvent(timedEvents.TimedEvent[i]);
            LocationID = new CLocationID(timedEvents.LocationID);
        }

        public override bool Equals(object other)
        {
            CTimedEvents o = other as CTimedEvents;
            if (o == null) return false;
            return _TimedEvents.ID == o._TimedEvents.ID
                && System.Linq.Enumerable.SequenceEqual(_TimedEvent, o._TimedEvent)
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
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.TimedEvents, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                body.AddRange(BitConverter.GetBytes(_TimedEvents.ID));
                body.AddRange(BitConverter.GetBytes((UInt32)_TimedEvent.Length));
                foreach (CTimedEvent item in _TimedEvent)
                {
                    item.GetPayloadData(out p);
                    body.AddRange(C1Packet.PayloadToByteArray(p));
                }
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
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.TimedEvents) return false;
            bool bresult = true;
            if (!sendNotifications) _SendNotification = false;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                if (!isCopy) ID = BitConverter.ToUInt32(b, (int)index);
                index += 4;
                CTimedEvent[] l_TimedEvent = new CTimedEvent[BitConverter.ToUInt32(b, (int)index)]; index += 4;
                for (int i = 0; i < l_TimedEvent.Length; i++)
                {
                    l_TimedEvent[i] = new CTimedEvent();
                    l_TimedEvent[i].SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                }
                _TimedEvent = l_TimedEvent;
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
                OnPropertyChanged("TimedEvents");
            }
            return bresult;
        }

        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode mynode = new CIDNode();
                mynode.ObjectID = ID;
                mynode.Type = (ushort)Constants.EObjects.TimedEvents;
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
            foreach (CTimedEvent item in _TimedEvent) item.SetLocationNodes(LocationID.IDNode);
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
            if (!(obj is CTimedEvents)) return false;
            SetValues((CTimedEvents)obj);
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
                }
            }
            else if (obj != null)
            {
                foreach (CTimedEvent item in _TimedEvent) if (item.GetLocalObject(locationid) != null) return item.GetValue(locationid, propertyid);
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
                }
            }
            else if (obj != null)
            {
                foreach (CTimedEvent item in _TimedEvent) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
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
            object obj = null;
            for (int i = 0; obj == null && i < _TimedEvent.Length; i++) obj = _TimedEvent[i].GetLocalObject(locationid);
            return obj;
        }

        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool set = false;
            for (int i = 0; !set && i < _TimedEvent.Length; i++) set = _TimedEvent[i].SetLocalObject(locationid, obj);
            return set;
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
