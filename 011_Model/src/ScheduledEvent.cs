/*
 * Holds one scheduled event: a name, a description, a start time, an optional expiration time, an
 * event type, and weekly, weekday and monthly recurrence settings. It converts the event to and
 * from two forms. The XML constructor and Serialize use attributes on a ScheduledEvent element.
 * The CTimedEvent constructor and GetRmrObject use a CTimedEvent, whose dates are slash-separated
 * text, whose times pack hour and minute into one number written as decimal text, and whose seven
 * weekday flags are bits of one byte. Each reader expects the attribute names, date order and bit
 * order that the matching writer produces. Description is the only property that changes what it
 * stores: blank text becomes empty.
 */
using System;
using System.Xml.Linq;
using IxteLix;
using static Common.Utahsystem;
using Common.Interfaces;
using System.Collections.Generic;
using System.Resources;
using System.ComponentModel;
using System.Globalization;

namespace Model
{
	public class ScheduledEvent : ISerialize
	{
		private uint _ID;
		private string _name;
		private string _description;
		private DateTime _startDateTime;
		private DateTime _endDateTime;
		private ScheduledEventType _eventType;
		private int _weeklyRecurrence;
		/// <summary>
		/// Seven flags ordered Monday (index 0) to Sunday (index 6), or null when the event has no
		/// weekday pattern.
		/// </summary>
		private List<bool> _weekDayRecurrence;
		private MonthlyRecurrenceType _monthlyRecurrence;
		private bool _hasExpirationTime;
		
		/// <summary>
		/// Chained by the public constructors, so the description starts as empty rather than null.
		/// </summary>
		protected ScheduledEvent()
		{
			_description = string.Empty;
		}

		public ScheduledEvent(string name, string description, DateTime startDateTime, DateTime endDateTime, bool hasEndTime, ScheduledEventType evtType, int weeklyRecurrence = 0, List<bool> weekDayRecurrence = null, MonthlyRecurrenceType monthlyRecurrence = MonthlyRecurrenceType.Specific, uint ID = 0 ) : this()
		{
			_name = name;
			// A null or whitespace description keeps the empty string set by the protected
			// constructor.
			if (!string.IsNullOrWhiteSpace( description ))
			{
				_description = description;
			}
			_startDateTime = startDateTime;
			_hasExpirationTime = hasEndTime;
			// Without an end time, _endDateTime stays at default(DateTime), which is
			// DateTime.MinValue.
			if ( hasEndTime )
			{
				_endDateTime = endDateTime;
			}
			_eventType = evtType;
			_weeklyRecurrence = weeklyRecurrence;
			_weekDayRecurrence = weekDayRecurrence;
			_monthlyRecurrence = monthlyRecurrence;
		}

		public ScheduledEvent( XElement schedEventElement ) : this()
		{
			// If reading or converting any attribute throws, parsing stops. Fields already read
			// keep their values, and the rest keep the values set by the protected constructor. A
			// missing Description attribute casts to null, but a missing numeric, bool or date
			// attribute throws.
			try
			{
				_name = (string)(schedEventElement.Attribute( "Name" ));
				_description = (string)(schedEventElement.Attribute( "Description" ));
				_ID = (uint)(schedEventElement.Attribute( "ID" ));
				_startDateTime = (DateTime)(schedEventElement.Attribute( "StartDateTime" ));
				_hasExpirationTime = (bool)( schedEventElement.Attribute( "HasExpirationTime"));
				if ( _hasExpirationTime )
				{
					_endDateTime = (DateTime)(schedEventElement.Attribute( "ExpirationDateTime" ));
				}
				_eventType = ( ScheduledEventType )(int)(schedEventElement.Attribute( "ScheduledEventType" ));
				_weeklyRecurrence = (int)(schedEventElement.Attribute( "WeeklyRecurrence" ));
				_monthlyRecurrence = ( MonthlyRecurrenceType )(int)(schedEventElement.Attribute( "MonthlyRecurrenceType" ));
				// Weekday flags are read only for the two custom weekly types, so for every other
				// type _weekDayRecurrence stays null and a WeeklyRecurrenceDays element in the XML
				// is ignored.
				if ( ( ScheduledEventType.CUSTOM_WEEKLY_RECURRENCE == _eventType ) ||
					( ScheduledEventType.CUSTOM_BI_WEEKLY_RECURRENCE == _eventType ) )
				{
					_weekDayRecurrence = new List<bool>();
					_weekDayRecurrence.Add( (bool)(schedEventElement.Element( "WeeklyRecurrenceDays" ).Attribute( "Monday" )) );
					_weekDayRecurrence.Add( (bool)(schedEventElement.Element( "WeeklyRecurrenceDays" ).Attribute( "Tuesday" )) );
					_weekDayRecurrence.Add( (bool)(schedEventElement.Element( "WeeklyRecurrenceDays" ).Attribute( "Wednesday" )) );
					_weekDayRecurrence.Add( (bool)(schedEventElement.Element( "WeeklyRecurrenceDays" ).Attribute( "Thursday" )) );
					_weekDayRecurrence.Add( (bool)(schedEventElement.Element( "WeeklyRecurrenceDays" ).Attribute( "Friday" )) );
					_weekDayRecurrence.Add( (bool)(schedEventElement.Element( "WeeklyRecurrenceDays" ).Attribute( "Saturday" )) );
					_weekDayRecurrence.Add( (bool)(schedEventElement.Element( "WeeklyRecurrenceDays" ).Attribute( "Sunday" )) );
				}
			}
			catch ( Exception )
			{
			}
		}
		
		/// <summary>
		/// This constructor does not chain to this(), so the description is whatever the
		/// CTimedEvent carries.
		/// </summary>
		public ScheduledEvent( CTimedEvent cTimedEvt )
		{
			_ID = cTimedEvt.ID;
			_name = cTimedEvt.Name;
			_description = cTimedEvt.Description;
			_eventType = (ScheduledEventType)( cTimedEvt.EventType ); 
			_weeklyRecurrence = cTimedEvt.WeeklyRecurrence;
			_monthlyRecurrence = (MonthlyRecurrenceType)(cTimedEvt.MonthlyRecurrenceType);
			_hasExpirationTime = 0 != cTimedEvt.HasExpirationTime;
			_weekDayRecurrence = new List<bool>();
			string mo = string.Empty;
			string dy = string.Empty;
			string yr = string.Empty;
			int i = 0;
			string theDate = cTimedEvt.StartDate;
			//detect first slash
			while ( theDate[ i ] != '/' )
			{
				dy = dy + theDate[i++].ToString();
			}
			i += 1;
			while ( theDate[ i ] != '/' )
			{
				mo = mo + theDate[i++].ToString();
			}
			i += 1;
			while ( i < theDate.Length )
			{
				yr = yr + theDate[i++].ToString();
			}
		
			// The first group becomes the month argument and the second the day, matching the
			// en-US short date written by GetRmrObject. For example, "3/7/2024" gives 7 March.
			// StartTime is the decimal text of a number that packs the hour in the high byte and the
			// minute in the low byte.
			_startDateTime = new DateTime( Convert.ToInt16( yr ), Convert.ToInt16( dy ), Convert.ToInt16( mo ), ( Convert.ToUInt16( cTimedEvt.StartTime ) >> 8 ), ( Convert.ToUInt16( cTimedEvt.StartTime ) & 0x00ff ), 0 );
			if ( _hasExpirationTime )
			{
				mo = yr = dy = string.Empty;
                //detect first slash
                i = 0;
				theDate = cTimedEvt.EndDate;
				while ( theDate[ i ] != '/' )
				{
					dy = dy + theDate[i++].ToString();
				}
				i += 1;
				while ( theDate[ i ] != '/' )
				{
					mo = mo + theDate[i++].ToString();
				}
				i += 1;
				while ( i < theDate.Length )
				{
					yr = yr + theDate[i++].ToString();
				}
				_endDateTime = new DateTime( Convert.ToInt16( yr ), Convert.ToInt16( dy ), Convert.ToInt16( mo ), ( Convert.ToUInt16( cTimedEvt.EndTime ) >> 8 ), ( Convert.ToUInt16( cTimedEvt.EndTime ) & 0x00ff ), 0 );
			}
			else
			{
				// With no expiration, the end time becomes the moment of conversion.
				_endDateTime = DateTime.Now;
			}
			// Bit 6 of the byte maps to index 0 (Monday) and bit 0 to index 6 (Sunday), the
			// reverse of the loop in GetRmrObject. For example, 68 (binary 1000100) sets Monday
			// and Friday.
			if ( 0 != cTimedEvt.WeekdayRecurrence )
			{
				int i2 = 6;
				for ( int i1 = 0; i1 < 7; ++i1 )
				{
					bool val = false;
					val = ( ( cTimedEvt.WeekdayRecurrence >> i2-- ) & 0x01 ) == 1;
					_weekDayRecurrence.Add( val );
				}
			}
			else
			{
				// A zero mask gives null rather than seven false flags, so Serialize later writes
				// no WeeklyRecurrenceDays element.
				_weekDayRecurrence = null;
			}
		}
		
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		public string Description
		{
			get { return _description; }
			set
			{
				if ( string.IsNullOrWhiteSpace( value ) )
				{
					_description = string.Empty;
				}
				else
				{
					_description = value;
				}
			}
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public DateTime StartTime
		{
			get { return _startDateTime; }
			set { _startDateTime = value; }
		}

		public DateTime EndTime
		{
			get { return _endDateTime; }
			set { _endDateTime = value; }
		}

		public ScheduledEventType EventType
		{
			get { return _eventType; }
			set { _eventType = value; }
		}

		public int WeeklyRecurrence
		{
			get { return _weeklyRecurrence; }
			set { _weeklyRecurrence = value; }
		}

		public List<bool> WeeklyRecurrenceDays
		{
			get { return _weekDayRecurrence; }
			set {_weekDayRecurrence = value; }
		}

		public MonthlyRecurrenceType MonthlyRecurrence
		{
			get { return _monthlyRecurrence; }
			set { _monthlyRecurrence = value; } 
		}

		public bool HasExpirationTime
		{
			get { return _hasExpirationTime; }
			set { _hasExpirationTime = value; }
		}

		public XElement Serialize()
		{
			XElement retVal = new XElement( "ScheduledEvent" ,
				new XAttribute( "ID", _ID ),
				new XAttribute( "Name", _name ),
				new XAttribute( "Description", _description ),
				new XAttribute( "StartDateTime", _startDateTime ),
				new XAttribute( "ExpirationDateTime", _endDateTime ),
				new XAttribute( "HasExpirationTime", _hasExpirationTime ),
				new XAttribute( "ScheduledEventType", (int)_eventType ),
				new XAttribute( "WeeklyRecurrence", _weeklyRecurrence ),
				new XAttribute( "MonthlyRecurrenceType", (int)_monthlyRecurrence ) );
			// Any non-null list must hold at least seven entries, because indexes 0 to 6 are read.
			if ( null != WeeklyRecurrenceDays )
			{
				retVal.Add( new XElement( "WeeklyRecurrenceDays",
					new XAttribute( "Monday", _weekDayRecurrence[ 0 ] ),
					new XAttribute( "Tuesday", _weekDayRecurrence[ 1 ] ),
					new XAttribute( "Wednesday", _weekDayRecurrence[ 2 ] ),
					new XAttribute( "Thursday", _weekDayRecurrence[ 3 ] ),
					new XAttribute( "Friday", _weekDayRecurrence[ 4 ] ),
					new XAttribute( "Saturday", _weekDayRecurrence[ 5 ] ),
					new XAttribute( "Sunday", _weekDayRecurrence[ 6 ] ) ) );
			}
			return retVal;
		}
		
		internal CTimedEvent GetRmrObject()
		{
			CTimedEvent evt = new CTimedEvent();
			evt.ID = _ID;
			evt.Name = _name;
			evt.Description = _description;
			uint hourMinutePacked = 0;
			// The hour goes in the high byte and the minute in the low byte. For example, 14:30
			// gives 14 << 8 | 30 = 3614, sent as "3614".
			hourMinutePacked = (uint)(_startDateTime.Hour << 8);
			hourMinutePacked |= (uint)(_startDateTime.Minute);
			evt.StartTime = ((ushort)hourMinutePacked).ToString();
			// Without an expiration both EndTime and EndDate are sent empty: "0" and "".
			hourMinutePacked = 0;
			if ( _hasExpirationTime )
			{
				hourMinutePacked = (uint)(_endDateTime.Hour << 8);
				hourMinutePacked |= (uint)(_endDateTime.Minute);
			}
			evt.EndTime = ((ushort)hourMinutePacked).ToString();
			System.IFormatProvider culture = new System.Globalization.CultureInfo( "en-US", true );
			// With the en-US culture, the 'd' format lists the short date pattern first, so
			// array[0] is month/day/year without leading zeros.
			string[] array = _startDateTime.GetDateTimeFormats( 'd', culture );
			evt.StartDate = array[ 0 ];
			if ( _hasExpirationTime )
			{
				array = _endDateTime.GetDateTimeFormats( 'd', culture );
				evt.EndDate = array[ 0 ];
			}
			else
			{
				evt.EndDate = "";
			}
			// The enum and recurrence values are narrowed to bytes to fit the CTimedEvent fields.
			evt.EventType = (byte)_eventType;
			evt.WeeklyRecurrence = (byte)_weeklyRecurrence;
			evt.MonthlyRecurrenceType = (byte)_monthlyRecurrence;
			evt.HasExpirationTime = (byte)(_hasExpirationTime ? 1 : 0);
			int wkday = 0;
			int i1 = 6;
			if ( null != _weekDayRecurrence )
			{
				// Walks the list from index 0 down to bit 6. For example, Monday and Friday set
				// bits 6 and 2, giving 68. A null list sends 0, which the CTimedEvent constructor
				// reads back as null.
				foreach ( var weekday in _weekDayRecurrence )
				{
					if ( weekday )
					{
						wkday |= (1 << i1);
					}
					i1 -= 1;
				}
			}
			evt.WeekdayRecurrence = (byte)wkday;
			return evt;
		}
	}
}
