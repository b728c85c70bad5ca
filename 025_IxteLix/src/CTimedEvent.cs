using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 timed (scheduled) event.
    /// </summary>
    public class CTimedEvent : INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct STimedEvent
        {
            public UInt32 ID;
            public string Name;
            public string Description;
            public byte EventType;
            public string StartDate;
            public string StartTime;
            public string EndDate;
            public string EndTime;
            public byte HasExpirationTime;
            public byte MonthlyRecurrenceType;
            public byte WeekdayRecurrence;
            public byte WeeklyRecurrence;
        }

        private STimedEvent _TimedEvent = new STimedEvent();
        private CLocationID _LocationID = new CLocationID();
        private bool _SendNotification = true;

        public CTimedEvent()
        {
            SetDefaultValues();
        }

        public CTimedEvent(CTimedEvent timedEvent) : this()
        {
            SetValues(timedEvent);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CTimedEvent(RmrProtocol_V2.CTimedEvent obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            Name = obj.Name;
            Description = obj.Description;
            EventType = Convert.ToByte(obj.EventType);
            StartDate = obj.StartDate;
            StartTime = obj.StartTime.ToString();
            EndDate = obj.EndDate;
            EndTime = obj.EndTime.ToString();
            HasExpirationTime = Convert.ToByte(obj.HasExpirationTime);
            MonthlyRecurrenceType = Convert.ToByte(obj.MonthlyRecurrenceType);
            WeekdayRecurrence = Convert.ToByte(obj.WeekdayRecurrence);
            WeeklyRecurrence = Convert.ToByte(obj.WeeklyRecurrence);
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public CTimedEvent(RmrProtocol.CTimedEvent obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            Name = obj.Name;
            Description = obj.Description;
            EventType = Convert.ToByte(obj.EventType);
            StartDate = obj.StartDate;
            StartTime = obj.StartTime.ToString();
            EndDate = obj.EndDate;
            EndTime = obj.EndTime.ToString();
            HasExpirationTime = Convert.ToByte(obj.HasExpirationTime);
            MonthlyRecurrenceType = Convert.ToByte(obj.MonthlyRecurrenceType);
            WeekdayRecurrence = Convert.ToByte(obj.WeekdayRecurrence);
            WeeklyRecurrence = Convert.ToByte(obj.WeeklyRecurrence);
        }

        public UInt32 ID
        {
            get { return _TimedEvent.ID; }
            set
            {
                if (value > ID_Max) value = ID_Max;
                if (value < ID_Min) value = ID_Min;
                _TimedEvent.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public static UInt32 ID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_PropertyID { get { return 154; } }

        public string Name
        {
            get { return _TimedEvent.Name; }
            set
            {
                _TimedEvent.Name = value ?? "";
                OnPropertyChanged("Name");
            }
        }
        public static string Name_Default { get { return ""; } }
        public static UInt32 Name_PropertyID { get { return 65536; } }

        public string Description
        {
            get { return _TimedEvent.Description; }
            set
            {
                _TimedEvent.Description = value ?? "";
                OnPropertyChanged("Description");
            }
        }
        public static string Description_Default { get { return ""; } }
        public static UInt32 Description_PropertyID { get { return 65767; } }

        public byte EventType
        {
            get { return _TimedEvent.EventType; }
            set
            {
                if (value > EventType_Max) value = EventType_Max;
                if (value < EventType_Min) value = EventType_Min;
                _TimedEvent.EventType = value;
                OnPropertyChanged("EventType");
            }
        }
        public static byte EventType_Max { get { return byte.MaxValue; } }
        public static byte EventType_Min { get { return 0; } }
        public static byte EventType_Default { get { return 0; } }
        public static UInt32 EventType_PropertyID { get { return 66067; } }

        public string StartDate
        {
            get { return _TimedEvent.StartDate; }
            set
            {
                _TimedEvent.StartDate = value ?? "";
                OnPropertyChanged("StartDate");
            }
        }
        public static string StartDate_Default { get { return ""; } }
        public static UInt32 StartDate_PropertyID { get { return 80003; } }

        public string StartTime
        {
            get { return _TimedEvent.StartTime; }
            set
            {
                _TimedEvent.StartTime = value ?? "";
                OnPropertyChanged("StartTime");
            }
        }
        public static string StartTime_Default { get { return ""; } }
        public static UInt32 StartTime_PropertyID { get { return 80004; } }

        public string EndDate
        {
            get { return _TimedEvent.EndDate; }
            set
            {
                _TimedEvent.EndDate = value ?? "";
                OnPropertyChanged("EndDate");
            }
        }
        public static string EndDate_Default { get { return ""; } }
        public static UInt32 EndDate_PropertyID { get { return 80005; } }

        public string EndTime
        {
            get { return _TimedEvent.EndTime; }
            set
            {
                _TimedEvent.EndTime = value ?? "";
                OnPropertyChanged("EndTime");
            }
        }
        public static string EndTime_Default { get { return ""; } }
        public static UInt32 EndTime_PropertyID { get { return 80006; } }

        public byte HasExpirationTime
        {
            get { return _TimedEvent.HasExpirationTime; }
            set
            {
                if (value > HasExpirationTime_Max) value = HasExpirationTime_Max;
                if (value < HasExpirationTime_Min) value = HasExpirationTime_Min;
                _TimedEvent.HasExpirationTime = value;
                OnPropertyChanged("HasExpirationTime");
            }
        }
        public static byte HasExpirationTime_Max { get { return byte.MaxValue; } }
        public static byte HasExpirationTime_Min { get { return 0; } }
        public static byte HasExpirationTime_Default { get { return 0; } }
        public static UInt32 HasExpirationTime_PropertyID { get { return 80007; } }

        public byte MonthlyRecurrenceType
        {
            get { return _TimedEvent.MonthlyRecurrenceType; }
            set
            {
                if (value > MonthlyRecurrenceType_Max) value = MonthlyRecurrenceType_Max;
                if (value < MonthlyRecurrenceType_Min) value = MonthlyRecurrenceType_Min;
                _TimedEvent.MonthlyRecurrenceType = value;
                OnPropertyChanged("MonthlyRecurrenceType");
            }
        }
        public static byte MonthlyRecurrenceType_Max { get { return byte.MaxValue; } }
        public static byte MonthlyRecurrenceType_Min { get { return 0; } }
        public static byte MonthlyRecurrenceType_Default { get { return 0; } }
        public static UInt32 MonthlyRecurrenceType_PropertyID { get { return 80008; } }

        public byte WeekdayRecurrence
        {
            get { return _TimedEvent.WeekdayRecurrence; }
            set
            {
                if (value > WeekdayRecurrence_Max) value = WeekdayRecurrence_Max;
                if (value < WeekdayRecurrence_Min) value = WeekdayRecurrence_Min;
                _TimedEvent.WeekdayRecurrence = value;
                OnPropertyChanged("WeekdayRecurrence");
            }
        }
        public static byte WeekdayRecurrence_Max { get { return byte.MaxValue; } }
        public static byte WeekdayRecurrence_Min { get { return 0; } }
        public static byte WeekdayRecurrence_Default { get { return 0; } }
        public static UInt32 WeekdayRecurrence_PropertyID { get { return 80009; } }

        public byte WeeklyRecurrence
        {
            get { return _TimedEvent.WeeklyRecurrence; }
            set
            {
                if (value > WeeklyRecurrence_Max) value = WeeklyRecurrence_Max;
                if (value < WeeklyRecurrence_Min) value = WeeklyRecurrence_Min;
                _TimedEvent.WeeklyRecurrence = value;
                OnPropertyChanged("WeeklyRecurrence");
            }
        }
        public static byte WeeklyRecurrence_Max { get { return byte.MaxValue; } }
        public static byte WeeklyRecurrence_Min { get { return 0; } }
        public static byte WeeklyRecurrence_Default { get { return 0; } }
        public static UInt32 WeeklyRecurrence_PropertyID { get { return 80010; } }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; OnPropertyChanged("LocationID"); }
        }

        public virtual void SetDefaultValues()
        {
            ID = ID_Default;
            Name = Name_Default;
            Description = Description_Default;
            EventType = EventType_Default;
            StartDate = StartDate_Default;
            StartTime = StartTime_Default;
            EndDate = EndDate_Default;
            EndTime = EndTime_Default;
            HasExpirationTime = HasExpirationTime_Default;
            MonthlyRecurrenceType = MonthlyRecurrenceType_Default;
            WeekdayRecurrence = WeekdayRecurrence_Default;
            WeeklyRecurrence = WeeklyRecurrence_Default;
            LocationID.SetDefaultValues();
        }

        public void SetValues(CTimedEvent timedEvent)
        {
            ID = timedEvent.ID;
            Name = timedEvent.Name;
            Description = timedEvent.Description;
            EventType = timedEvent.EventType;
            StartDate = timedEvent.StartDate;
            StartTime = timedEvent.StartTime;
            EndDate = timedEvent.EndDate;
            EndTime = timedEvent.EndTime;
            HasExpirationTime = timedEvent.HasExpirationTime;
            MonthlyRecurrenceType = timedEvent.MonthlyRecurrenceType;
            WeekdayRecurrence = timedEvent.WeekdayRecurrence;
            WeeklyRecurrence = timedEvent.WeeklyRecurrence;
            LocationID = new CLocationID(timedEvent.LocationID);
        }

        public override bool Equals(object other)
        {
            CTimedEvent o = other as CTimedEvent;
            if (o == null) return false;
            return _TimedEvent.ID == o._TimedEvent.ID
                && _TimedEvent.Name == o._TimedEvent.Name
                && _TimedEvent.Description == o._TimedEvent.Description
                && _TimedEvent.EventType == o._TimedEvent.EventType
                && _TimedEvent.StartDate == o._TimedEvent.StartDate
                && _TimedEvent.StartTime == o._TimedEvent.StartTime
                && _TimedEvent.EndDate == o._TimedEvent.EndDate
                && _TimedEvent.EndTime == o._TimedEvent.EndTime
                && _TimedEvent.HasExpirationTime == o._TimedEvent.HasExpirationTime
                && _TimedEvent.MonthlyRecurrenceType == o._TimedEvent.MonthlyRecurrenceType
                && _TimedEvent.WeekdayRecurrence == o._TimedEvent.WeekdayRecurrence
                && _TimedEvent.WeeklyRecurrence == o._TimedEvent.WeeklyRecurrence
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
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.TimedEvent, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                body.AddRange(BitConverter.GetBytes(_TimedEvent.ID));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_TimedEvent.Name, 0)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_TimedEvent.Description, 0)));
                body.Add(_TimedEvent.EventType);
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_TimedEvent.StartDate, 0)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_TimedEvent.StartTime, 0)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_TimedEvent.EndDate, 0)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_TimedEvent.EndTime, 0)));
                body.Add(_TimedEvent.HasExpirationTime);
                body.Add(_TimedEvent.MonthlyRecurrenceType);
                body.Add(_TimedEvent.WeekdayRecurrence);
                body.Add(_TimedEvent.WeeklyRecurrence);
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
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.TimedEvent) return false;
            bool bresult = true;
            if (!sendNotifications) _SendNotification = false;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                if (!isCopy) ID = BitConverter.ToUInt32(b, (int)index);
                index += 4;
                Name = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                Description = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                EventType = b[index]; index += 1;
                StartDate = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                StartTime = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                EndDate = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                EndTime = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                HasExpirationTime = b[index]; index += 1;
                MonthlyRecurrenceType = b[index]; index += 1;
                WeekdayRecurrence = b[index]; index += 1;
                WeeklyRecurrence = b[index]; index += 1;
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
                OnPropertyChanged("TimedEvent");
            }
            return bresult;
        }

        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode mynode = new CIDNode();
                mynode.ObjectID = ID;
                mynode.Type = (ushort)Constants.EObjects.TimedEvent;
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
            if (!(obj is CTimedEvent)) return false;
            SetValues((CTimedEvent)obj);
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
                    case 65536: return Name;
                    case 65767: return Description;
                    case 66067: return EventType;
                    case 80003: return StartDate;
                    case 80004: return StartTime;
                    case 80005: return EndDate;
                    case 80006: return EndTime;
                    case 80007: return HasExpirationTime;
                    case 80008: return MonthlyRecurrenceType;
                    case 80009: return WeekdayRecurrence;
                    case 80010: return WeeklyRecurrence;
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
                    case 65536: Name = Convert.ToString(value); return true;
                    case 65767: Description = Convert.ToString(value); return true;
                    case 66067: EventType = Convert.ToByte(value); return true;
                    case 80003: StartDate = Convert.ToString(value); return true;
                    case 80004: StartTime = Convert.ToString(value); return true;
                    case 80005: EndDate = Convert.ToString(value); return true;
                    case 80006: EndTime = Convert.ToString(value); return true;
                    case 80007: HasExpirationTime = Convert.ToByte(value); return true;
                    case 80008: MonthlyRecurrenceType = Convert.ToByte(value); return true;
                    case 80009: WeekdayRecurrence = Convert.ToByte(value); return true;
                    case 80010: WeeklyRecurrence = Convert.ToByte(value); return true;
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
