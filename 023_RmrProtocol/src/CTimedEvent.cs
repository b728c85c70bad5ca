using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace RmrProtocol
{
	/// <summary>
	/// One scheduled event of a room: dates as strings, times of day as numbers and the recurrence
	/// rules. Property numbers are those of the version-3 namesake where it has the property; the
	/// rest are numbered on from 80108.
	/// </summary>
	public class CTimedEvent : ITimedEvent, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct STimedEvent
		{
			public bool HasValidData;
			public uint ID;
			public ushort EndTime;
			public ushort StartTime;
			public byte NumberOccurrences;
			public byte RepeatCount;
			public string StartDate;
			public string EndDate;
			public string Description;
			public ushort EventType;
			public byte WeekdayRecurrence;
			public ushort MonthlyRecurrenceType;
			public bool HasExpirationTime;
			public string Name;
			public byte WeeklyRecurrence;
		}
		private STimedEvent _TimedEvent = new STimedEvent();
		private CLocationID _LocationID = new CLocationID();

		public CTimedEvent()
		{
			SetDefaultValues();
		}

		public CTimedEvent(CTimedEvent timedevent) : this()
		{
			SetValues(timedevent);
		}

		public bool HasValidData
		{
			get { return _TimedEvent.HasValidData; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidHasValidData(value))
				{
					_TimedEvent.HasValidData = value;
					OnPropertyChanged("HasValidData");
				}
			}
		}
		public uint ID
		{
			get { return _TimedEvent.ID; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidID(value))
				{
					_TimedEvent.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}
		public ushort EndTime
		{
			get { return _TimedEvent.EndTime; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidEndTime(value))
				{
					_TimedEvent.EndTime = value;
					OnPropertyChanged("EndTime");
				}
			}
		}
		public ushort StartTime
		{
			get { return _TimedEvent.StartTime; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidStartTime(value))
				{
					_TimedEvent.StartTime = value;
					OnPropertyChanged("StartTime");
				}
			}
		}
		public byte NumberOccurrences
		{
			get { return _TimedEvent.NumberOccurrences; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidNumberOccurrences(value))
				{
					_TimedEvent.NumberOccurrences = value;
					OnPropertyChanged("NumberOccurrences");
				}
			}
		}
		public byte RepeatCount
		{
			get { return _TimedEvent.RepeatCount; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidRepeatCount(value))
				{
					_TimedEvent.RepeatCount = value;
					OnPropertyChanged("RepeatCount");
				}
			}
		}
		public string StartDate
		{
			get { return _TimedEvent.StartDate; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidStartDate(value))
				{
					_TimedEvent.StartDate = value;
					OnPropertyChanged("StartDate");
				}
			}
		}
		public string EndDate
		{
			get { return _TimedEvent.EndDate; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidEndDate(value))
				{
					_TimedEvent.EndDate = value;
					OnPropertyChanged("EndDate");
				}
			}
		}
		public string Description
		{
			get { return _TimedEvent.Description; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidDescription(value))
				{
					_TimedEvent.Description = value;
					OnPropertyChanged("Description");
				}
			}
		}
		public ushort EventType
		{
			get { return _TimedEvent.EventType; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidEventType(value))
				{
					_TimedEvent.EventType = value;
					OnPropertyChanged("EventType");
				}
			}
		}
		public byte WeekdayRecurrence
		{
			get { return _TimedEvent.WeekdayRecurrence; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidWeekdayRecurrence(value))
				{
					_TimedEvent.WeekdayRecurrence = value;
					OnPropertyChanged("WeekdayRecurrence");
				}
			}
		}
		public ushort MonthlyRecurrenceType
		{
			get { return _TimedEvent.MonthlyRecurrenceType; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidMonthlyRecurrenceType(value))
				{
					_TimedEvent.MonthlyRecurrenceType = value;
					OnPropertyChanged("MonthlyRecurrenceType");
				}
			}
		}
		public bool HasExpirationTime
		{
			get { return _TimedEvent.HasExpirationTime; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidHasExpirationTime(value))
				{
					_TimedEvent.HasExpirationTime = value;
					OnPropertyChanged("HasExpirationTime");
				}
			}
		}
		public string Name
		{
			get { return _TimedEvent.Name; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidName(value))
				{
					_TimedEvent.Name = value;
					OnPropertyChanged("Name");
				}
			}
		}
		public byte WeeklyRecurrence
		{
			get { return _TimedEvent.WeeklyRecurrence; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidWeeklyRecurrence(value))
				{
					_TimedEvent.WeeklyRecurrence = value;
					OnPropertyChanged("WeeklyRecurrence");
				}
			}
		}
		public CLocationID LocationID
		{
			get { return _LocationID; }
			set
			{
				_LocationID = value;
				OnPropertyChanged("LocationID");
			}
		}

		public static bool HasValidData_Default { get { return false; } }
		public static uint HasValidData_PropertyID { get { return 80108; } }
		public static uint ID_Max { get { return 0xFFFFFF00; } }
		public static uint ID_Min { get { return 0; } }
		public static uint ID_Default { get { return 0; } }
		public static uint ID_PropertyID { get { return 154; } }
		public static ushort EndTime_Max { get { return 65535; } }
		public static ushort EndTime_Min { get { return 0; } }
		public static ushort EndTime_Default { get { return 0; } }
		public static uint EndTime_PropertyID { get { return 80006; } }
		public static ushort StartTime_Max { get { return 65535; } }
		public static ushort StartTime_Min { get { return 0; } }
		public static ushort StartTime_Default { get { return 0; } }
		public static uint StartTime_PropertyID { get { return 80004; } }
		public static byte NumberOccurrences_Max { get { return 255; } }
		public static byte NumberOccurrences_Min { get { return 0; } }
		public static byte NumberOccurrences_Default { get { return 0; } }
		public static uint NumberOccurrences_PropertyID { get { return 80109; } }
		public static byte RepeatCount_Max { get { return 255; } }
		public static byte RepeatCount_Min { get { return 0; } }
		public static byte RepeatCount_Default { get { return 0; } }
		public static uint RepeatCount_PropertyID { get { return 80110; } }
		public static string StartDate_Default { get { return ""; } }
		public static uint StartDate_PropertyID { get { return 80003; } }
		public static string EndDate_Default { get { return ""; } }
		public static uint EndDate_PropertyID { get { return 80005; } }
		public static string Description_Default { get { return ""; } }
		public static uint Description_PropertyID { get { return 65767; } }
		public static ushort EventType_Max { get { return 65535; } }
		public static ushort EventType_Min { get { return 0; } }
		public static ushort EventType_Default { get { return 0; } }
		public static uint EventType_PropertyID { get { return 66067; } }
		public static byte WeekdayRecurrence_Max { get { return 255; } }
		public static byte WeekdayRecurrence_Min { get { return 0; } }
		public static byte WeekdayRecurrence_Default { get { return 0; } }
		public static uint WeekdayRecurrence_PropertyID { get { return 80009; } }
		public static ushort MonthlyRecurrenceType_Max { get { return 65535; } }
		public static ushort MonthlyRecurrenceType_Min { get { return 0; } }
		public static ushort MonthlyRecurrenceType_Default { get { return 0; } }
		public static uint MonthlyRecurrenceType_PropertyID { get { return 80008; } }
		public static bool HasExpirationTime_Default { get { return false; } }
		public static uint HasExpirationTime_PropertyID { get { return 80007; } }
		public static string Name_Default { get { return ""; } }
		public static uint Name_PropertyID { get { return 65536; } }
		public static byte WeeklyRecurrence_Max { get { return 255; } }
		public static byte WeeklyRecurrence_Min { get { return 0; } }
		public static byte WeeklyRecurrence_Default { get { return 0; } }
		public static uint WeeklyRecurrence_PropertyID { get { return 80010; } }

		public virtual void SetDefaultValues()
		{
			HasValidData = HasValidData_Default;
			ID = ID_Default;
			EndTime = EndTime_Default;
			StartTime = StartTime_Default;
			NumberOccurrences = NumberOccurrences_Default;
			RepeatCount = RepeatCount_Default;
			_TimedEvent.StartDate = StartDate_Default;
			_TimedEvent.EndDate = EndDate_Default;
			_TimedEvent.Description = Description_Default;
			EventType = EventType_Default;
			WeekdayRecurrence = WeekdayRecurrence_Default;
			MonthlyRecurrenceType = MonthlyRecurrenceType_Default;
			HasExpirationTime = HasExpirationTime_Default;
			_TimedEvent.Name = Name_Default;
			WeeklyRecurrence = WeeklyRecurrence_Default;
			LocationID.SetDefaultValues();
		}

		public void SetValues(CTimedEvent timedevent)
		{
			HasValidData = timedevent.HasValidData;
			ID = timedevent.ID;
			EndTime = timedevent.EndTime;
			StartTime = timedevent.StartTime;
			NumberOccurrences = timedevent.NumberOccurrences;
			RepeatCount = timedevent.RepeatCount;
			StartDate = timedevent.StartDate;
			EndDate = timedevent.EndDate;
			Description = timedevent.Description;
			EventType = timedevent.EventType;
			WeekdayRecurrence = timedevent.WeekdayRecurrence;
			MonthlyRecurrenceType = timedevent.MonthlyRecurrenceType;
			HasExpirationTime = timedevent.HasExpirationTime;
			Name = timedevent.Name;
			WeeklyRecurrence = timedevent.WeeklyRecurrence;
			LocationID = timedevent.LocationID;
		}

		public override bool Equals(object other)
		{
			if (!(other is CTimedEvent))
				return false;
			CTimedEvent o = (CTimedEvent)other;
			return _TimedEvent.HasValidData == o._TimedEvent.HasValidData
				&& _TimedEvent.ID == o._TimedEvent.ID
				&& _TimedEvent.EndTime == o._TimedEvent.EndTime
				&& _TimedEvent.StartTime == o._TimedEvent.StartTime
				&& _TimedEvent.NumberOccurrences == o._TimedEvent.NumberOccurrences
				&& _TimedEvent.RepeatCount == o._TimedEvent.RepeatCount
				&& _TimedEvent.StartDate == o._TimedEvent.StartDate
				&& _TimedEvent.EndDate == o._TimedEvent.EndDate
				&& _TimedEvent.Description == o._TimedEvent.Description
				&& _TimedEvent.EventType == o._TimedEvent.EventType
				&& _TimedEvent.WeekdayRecurrence == o._TimedEvent.WeekdayRecurrence
				&& _TimedEvent.MonthlyRecurrenceType == o._TimedEvent.MonthlyRecurrenceType
				&& _TimedEvent.HasExpirationTime == o._TimedEvent.HasExpirationTime
				&& _TimedEvent.Name == o._TimedEvent.Name
				&& _TimedEvent.WeeklyRecurrence == o._TimedEvent.WeeklyRecurrence
				&& _LocationID.Equals(o._LocationID);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return IsValidHasValidData(_TimedEvent.HasValidData)
				|| IsValidID(_TimedEvent.ID)
				|| IsValidEndTime(_TimedEvent.EndTime)
				|| IsValidStartTime(_TimedEvent.StartTime)
				|| IsValidNumberOccurrences(_TimedEvent.NumberOccurrences)
				|| IsValidRepeatCount(_TimedEvent.RepeatCount)
				|| IsValidStartDate(_TimedEvent.StartDate)
				|| IsValidEndDate(_TimedEvent.EndDate)
				|| IsValidDescription(_TimedEvent.Description)
				|| IsValidEventType(_TimedEvent.EventType)
				|| IsValidWeekdayRecurrence(_TimedEvent.WeekdayRecurrence)
				|| IsValidMonthlyRecurrenceType(_TimedEvent.MonthlyRecurrenceType)
				|| IsValidHasExpirationTime(_TimedEvent.HasExpirationTime)
				|| IsValidName(_TimedEvent.Name)
				|| IsValidWeeklyRecurrence(_TimedEvent.WeeklyRecurrence);
		}

		/// <summary>
		/// The fields in declaration order (strings as nested UTF-8 payloads, arrays as a 4-byte count
		/// and their elements), then the children and last the location as a nested payload.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool result = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.TimedEvent, 1);
			try
			{
				byte[] body = new byte[0];
				body = Append(body, BitConverter.GetBytes(_TimedEvent.HasValidData));
				body = Append(body, BitConverter.GetBytes(_TimedEvent.ID));
				body = Append(body, BitConverter.GetBytes(_TimedEvent.EndTime));
				body = Append(body, BitConverter.GetBytes(_TimedEvent.StartTime));
				body = Append(body, new byte[] { _TimedEvent.NumberOccurrences });
				body = Append(body, new byte[] { _TimedEvent.RepeatCount });
				body = Append(body, C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_TimedEvent.StartDate ?? "")));
				body = Append(body, C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_TimedEvent.EndDate ?? "")));
				body = Append(body, C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_TimedEvent.Description ?? "")));
				body = Append(body, BitConverter.GetBytes(_TimedEvent.EventType));
				body = Append(body, new byte[] { _TimedEvent.WeekdayRecurrence });
				body = Append(body, BitConverter.GetBytes(_TimedEvent.MonthlyRecurrenceType));
				body = Append(body, BitConverter.GetBytes(_TimedEvent.HasExpirationTime));
				body = Append(body, C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_TimedEvent.Name ?? "")));
				body = Append(body, new byte[] { _TimedEvent.WeeklyRecurrence });
				C1Packet.SPayload locationpayload;
				_LocationID.GetPayloadData(out locationpayload);
				body = Append(body, C1Packet.PayloadToByteArray(locationpayload));
				payload.Payload = body;
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Reads what GetPayloadData writes. With isCopy the ID, the name and the location keep their
		/// values, as in the sibling classes.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool result = true;
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.TimedEvent)
			{
				try
				{
					uint index = 0;
					HasValidData = BitConverter.ToBoolean(payload.Payload, (int)index);
					index += 1;
					if (!isCopy) ID = BitConverter.ToUInt32(payload.Payload, (int)index);
					index += 4;
					EndTime = BitConverter.ToUInt16(payload.Payload, (int)index);
					index += 2;
					StartTime = BitConverter.ToUInt16(payload.Payload, (int)index);
					index += 2;
					NumberOccurrences = payload.Payload[index];
					index += 1;
					RepeatCount = payload.Payload[index];
					index += 1;
					C1Packet.SPayload startdatepayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
					StartDate = Encoding.UTF8.GetString(startdatepayload.Payload);
					C1Packet.SPayload enddatepayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
					EndDate = Encoding.UTF8.GetString(enddatepayload.Payload);
					C1Packet.SPayload descriptionpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
					Description = Encoding.UTF8.GetString(descriptionpayload.Payload);
					EventType = BitConverter.ToUInt16(payload.Payload, (int)index);
					index += 2;
					WeekdayRecurrence = payload.Payload[index];
					index += 1;
					MonthlyRecurrenceType = BitConverter.ToUInt16(payload.Payload, (int)index);
					index += 2;
					HasExpirationTime = BitConverter.ToBoolean(payload.Payload, (int)index);
					index += 1;
					C1Packet.SPayload namepayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
					if (!isCopy) Name = Encoding.UTF8.GetString(namepayload.Payload);
					WeeklyRecurrence = payload.Payload[index];
					index += 1;
					C1Packet.SPayload locationpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
					if (!isCopy)
						LocationID.SetPayloadData(locationpayload, isCopy);
				}
				catch
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (addNode)
			{
				CIDNode node = new CIDNode();
				node.ObjectID = ID;
				node.Type = (ushort)Constants.EObjects.TimedEvent;
				CIDNode[] temp = new CIDNode[nodes.Length + 1];
				nodes.CopyTo(temp, 0);
				temp[temp.Length - 1] = node;
				LocationID.VersionNumber = 1;
				LocationID.Count = (byte)temp.Length;
				LocationID.IDNode = temp;
				C1Packet.SPayload locationpayload;
				LocationID.GetPayloadData(out locationpayload);
				LocationID.TotalSize = locationpayload.Header.PayloadLength;
			}
		}

		public virtual object GetLocalObject(CLocationID locationid)
		{
			if (!IsOnPath(locationid))
				return null;
			return (locationid.Count > LocationID.Count) ? GetLocalObjectFromChild(locationid) : this;
		}

		public virtual bool SetLocalObject(CLocationID locationid, object obj)
		{
			if (!IsOnPath(locationid))
				return false;
			if (locationid.Count > LocationID.Count)
				return SetLocalObjectToChild(locationid, obj);
			if (!(obj is CTimedEvent))
				return false;
			SetValues((CTimedEvent)obj);
			return true;
		}

		public virtual object GetValue(CLocationID locationid, uint propertyid)
		{
			object localobj = GetLocalObject(locationid);
			object value = null;
			if (localobj == this)
			{
				switch (propertyid)
				{
					case 80108: value = HasValidData; break;
					case 154: value = ID; break;
					case 80006: value = EndTime; break;
					case 80004: value = StartTime; break;
					case 80109: value = NumberOccurrences; break;
					case 80110: value = RepeatCount; break;
					case 80003: value = StartDate; break;
					case 80005: value = EndDate; break;
					case 65767: value = Description; break;
					case 66067: value = EventType; break;
					case 80009: value = WeekdayRecurrence; break;
					case 80008: value = MonthlyRecurrenceType; break;
					case 80007: value = HasExpirationTime; break;
					case 65536: value = Name; break;
					case 80010: value = WeeklyRecurrence; break;
					default: break;
				}
			}
			return value;
		}

		/// <summary>
		/// True when the path names this object (or, for a child, the child took the value), whether
		/// or not the value was in range, as in the sibling classes.
		/// </summary>
		public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			object localobj = GetLocalObject(locationid);
			if (localobj != this)
				return false;
			switch (propertyid)
			{
				case 80108: HasValidData = Convert.ToBoolean(value); break;
				case 154: ID = Convert.ToUInt32(value); break;
				case 80006: EndTime = Convert.ToUInt16(value); break;
				case 80004: StartTime = Convert.ToUInt16(value); break;
				case 80109: NumberOccurrences = Convert.ToByte(value); break;
				case 80110: RepeatCount = Convert.ToByte(value); break;
				case 80003: StartDate = Convert.ToString(value); break;
				case 80005: EndDate = Convert.ToString(value); break;
				case 65767: Description = Convert.ToString(value); break;
				case 66067: EventType = Convert.ToUInt16(value); break;
				case 80009: WeekdayRecurrence = Convert.ToByte(value); break;
				case 80008: MonthlyRecurrenceType = Convert.ToUInt16(value); break;
				case 80007: HasExpirationTime = Convert.ToBoolean(value); break;
				case 65536: Name = Convert.ToString(value); break;
				case 80010: WeeklyRecurrence = Convert.ToByte(value); break;
				default: break;
			}
			return true;
		}

		public bool LocationIDEquals(CLocationID other)
		{
			return _LocationID.Equals(other);
		}

		protected bool IsValidHasValidData(bool hasvaliddata)
		{
			return true;
		}
		protected bool IsValidID(uint id)
		{
			return id >= ID_Min && id <= ID_Max;
		}
		protected bool IsValidEndTime(ushort endtime)
		{
			return endtime >= EndTime_Min && endtime <= EndTime_Max;
		}
		protected bool IsValidStartTime(ushort starttime)
		{
			return starttime >= StartTime_Min && starttime <= StartTime_Max;
		}
		protected bool IsValidNumberOccurrences(byte numberoccurrences)
		{
			return numberoccurrences >= NumberOccurrences_Min && numberoccurrences <= NumberOccurrences_Max;
		}
		protected bool IsValidRepeatCount(byte repeatcount)
		{
			return repeatcount >= RepeatCount_Min && repeatcount <= RepeatCount_Max;
		}
		protected bool IsValidStartDate(string startdate)
		{
			return startdate != null && startdate.Length <= 256;
		}
		protected bool IsValidEndDate(string enddate)
		{
			return enddate != null && enddate.Length <= 256;
		}
		protected bool IsValidDescription(string description)
		{
			return description != null && description.Length <= 256;
		}
		protected bool IsValidEventType(ushort eventtype)
		{
			return eventtype >= EventType_Min && eventtype <= EventType_Max;
		}
		protected bool IsValidWeekdayRecurrence(byte weekdayrecurrence)
		{
			return weekdayrecurrence >= WeekdayRecurrence_Min && weekdayrecurrence <= WeekdayRecurrence_Max;
		}
		protected bool IsValidMonthlyRecurrenceType(ushort monthlyrecurrencetype)
		{
			return monthlyrecurrencetype >= MonthlyRecurrenceType_Min && monthlyrecurrencetype <= MonthlyRecurrenceType_Max;
		}
		protected bool IsValidHasExpirationTime(bool hasexpirationtime)
		{
			return true;
		}
		protected bool IsValidName(string name)
		{
			return name != null && name.Length <= 256;
		}
		protected bool IsValidWeeklyRecurrence(byte weeklyrecurrence)
		{
			return weeklyrecurrence >= WeeklyRecurrence_Min && weeklyrecurrence <= WeeklyRecurrence_Max;
		}

		// True when this object's own path is a prefix of locationid.
		private bool IsOnPath(CLocationID locationid)
		{
			if (LocationID.Count > locationid.Count)
				return false;
			for (int i = 0; i < LocationID.Count; i++)
			{
				if (!LocationID.IDNode[i].Equals(locationid.IDNode[i]))
					return false;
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

		private static byte[] Append(byte[] body, byte[] bytes)
		{
			byte[] result = new byte[body.Length + bytes.Length];
			body.CopyTo(result, 0);
			bytes.CopyTo(result, body.Length);
			return result;
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(name));
		}
	}
}
