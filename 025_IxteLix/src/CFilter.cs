/*
 * Holds one filter's settings (frequency, gain, bandwidth, type, slope, sub-type, enable flag, ID
 * and a location path) in a private struct and keeps them inside fixed ranges. Each property
 * setter clamps the input to its range, then runs a matching IsValid* check, and only stores the
 * value and raises PropertyChanged when that check passes. Instances can be built from two older
 * protocol classes, copied, compared, and written to or read from a byte payload. A location path
 * of ID nodes, built by SetLocationNodes, lets GetLocalObject, SetLocalObject, GetValue and
 * SetValue find this object and read or write a property by its numeric property ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RmrProtocol;
using RmrProtocol_V2;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace IxteLix
{
	/// <summary>
	/// Convert a CFilter from RmrPortocol_V2 to v3
	/// </summary>
	public partial class CFilter: IFilter, INotifyPropertyChanged
	{
		/// <summary>
		/// Builds from the V2 protocol object after this() has set defaults, so any field the
		/// conversion fails to set keeps its default.
		/// </summary>
		public CFilter(RmrProtocol_V2.CFilter obj)
			: this()
		{
			Bandwidth = obj.Bandwidth;
			Enable = obj.Bypass;
			// GainSlope feeds both the gain and the slope; the gain setter clamps it to -15..15.
			FilterGain = obj.GainSlope;
			// Convert.ToByte throws on negative or over-255 values, and the catch then leaves
			// FilterSlope at its default 12. A value such as 20 converts but fails
			// IsValidFilterSlope ((20-12)%6 = 2), so the slope also stays unchanged.
			try
			{
				FilterSlope = Convert.ToByte(obj.GainSlope);
			}
			catch
			{
			}
			FilterType = obj.FilterType;
			Frequency = obj.Frequency;
			ID = obj.ID;
			// A new CLocationID is built from the source's location rather than sharing the source
			// object.
			LocationID = new CLocationID(obj.LocationID);

		}
		/// <summary>
		/// Same mapping as the V2 constructor, but numeric fields pass through Convert.ToDecimal
		/// before the range-checking setters.
		/// </summary>
		public CFilter(RmrProtocol.CFilter obj)
			: this()
		{
			Bandwidth = Convert.ToDecimal(obj.Bandwidth);
			Enable = obj.Bypass;
			FilterGain = Convert.ToDecimal(obj.GainSlope);
			try
			{
				// A failed byte conversion is swallowed, so FilterSlope keeps the default 12 set
				// by this().
				FilterSlope = Convert.ToByte(obj.GainSlope);
			}
			catch
			{
			}
			FilterType = obj.FilterType;
			Frequency = Convert.ToDecimal(obj.Frequency);
			ID = obj.ID;
			LocationID = new CLocationID(obj.LocationID);
		}
	}	// end Convert CFilter

	#region Public Properties
	public partial class CFilter : IFilter, INotifyPropertyChanged
	{
		/// <summary>
		/// Reads and writes the private struct; out-of-range input is clamped to 20..20000, e.g.
		/// 25000 is stored as 20000.
		/// </summary>
		public decimal Frequency
		{
			get
			{
				return _Filter.Frequency;
			}
			set
			{
				decimal value1 = value;
				if (value1 > 20000.00M) value1 = 20000.00M;
				if (value1 < 20.00M) value1 = 20.00M;
				// A value with more than two decimals, such as 1000.005, fails the check and the
				// old value stays, with no notification.
				if (IsValidFrequency(value1))
				{
					_Filter.Frequency = value1;
					OnPropertyChanged("Frequency");
				}
			}
		}
		/// <summary>
		/// Clamped to -15..15 before the two-decimal check, so -20 becomes -15.
		/// </summary>
		public decimal FilterGain
		{
			get
			{
				return _Filter.FilterGain;
			}
			set
			{
				decimal value1 = value;
				if (value1 > 15.00M) value1 = 15.00M;
				if (value1 < -15.00M) value1 = -15.00M;
				if (IsValidFilterGain(value1))
				{
					_Filter.FilterGain = value1;
					OnPropertyChanged("FilterGain");
				}
			}
		}
		/// <summary>
		/// Clamped to 0.05..5 and must be a multiple of 0.01; 0.333 is rejected and the previous
		/// bandwidth kept.
		/// </summary>
		public decimal Bandwidth
		{
			get
			{
				return _Filter.Bandwidth;
			}
			set
			{
				decimal value1 = value;
				if (value1 > 5.00M) value1 = 5.00M;
				if (value1 < 0.05M) value1 = 0.05M;
				if (IsValidBandwidth(value1))
				{
					_Filter.Bandwidth = value1;
					OnPropertyChanged("Bandwidth");
				}
			}
		}
		/// <summary>
		/// Values above 11 are clamped to 11; FilterType_Description lists what each number means.
		/// </summary>
		public byte FilterType
		{
			get
			{
				return _Filter.FilterType;
			}
			set
			{
				byte value1 = value;
				if (value1 > 11) value1 = 11;
				if (value1 < 0) value1 = 0;
				if (IsValidFilterType(value1))
				{
					_Filter.FilterType = value1;
					OnPropertyChanged("FilterType");
				}
			}
		}
		/// <summary>
		/// Clamped to at most 4294967000, which is also ID_Max.
		/// </summary>
		public uint ID
		{
			get
			{
				return _Filter.ID;
			}
			set
			{
				uint value1 = value;
				if (value1 > 4294967000) value1 = 4294967000;
				if (value1 < 0) value1 = 0;
				if (IsValidID(value1))
				{
					_Filter.ID = value1;
					OnPropertyChanged("ID");
				}
			}
		}
		/// <summary>
		/// Clamped to 0..2 before validation.
		/// </summary>
		public byte Enable
		{
			get
			{
				return _Filter.Enable;
			}
			set
			{
				byte value1 = value;
				if (value1 > 2) value1 = 2;
				if (value1 < 0) value1 = 0;
				if (IsValidEnable(value1))
				{
					_Filter.Enable = value1;
					OnPropertyChanged("Enable");
				}
			}
		}
		/// <summary>
		/// After clamping to 12..24 only 12, 18 and 24 pass IsValidFilterSlope; 15 is rejected and
		/// leaves the slope unchanged.
		/// </summary>
		public byte FilterSlope
		{
			get
			{
				return _Filter.FilterSlope;
			}
			set
			{
				byte value1 = value;
				if (value1 > 24) value1 = 24;
				if (value1 < 12) value1 = 12;
				if (IsValidFilterSlope(value1))
				{
					_Filter.FilterSlope = value1;
					OnPropertyChanged("FilterSlope");
				}
			}
		}
		/// <summary>
		/// Only 2 or 3 survive: lower values become 2, higher ones 3.
		/// </summary>
		public byte FilterSubType
		{
			get
			{
				return _Filter.FilterSubType;
			}
			set
			{
				byte value1 = value;
				if (value1 > 3) value1 = 3;
				if (value1 < 2) value1 = 2;
				if (IsValidFilterSubType(value1))
				{
					_Filter.FilterSubType = value1;
					OnPropertyChanged("FilterSubType");
				}
			}
		}
		/// <summary>
		/// Unlike the other properties this setter neither validates nor raises PropertyChanged,
		/// and it stores the reference as given.
		/// </summary>
		public CLocationID LocationID
		{
			get
			{
				return _LocationID;
			}
			set
			{
				_LocationID = value;
			}
		}
	}	// end Public Properties
	#endregion Public Properties

	#region Public Static Properties
	public partial class CFilter : IFilter, INotifyPropertyChanged
	{
		/// <summary>
		/// The static _Max, _Min, _Default, _Increment and _Precision values mirror the clamps in
		/// the setters, the steps in the IsValid* checks and the values in SetDefaultValues, so a
		/// change to one needs the others changed too.
		/// </summary>
		public static decimal Frequency_Max
		{
			get
			{
				return 20000.00M;
			}
		}
		public static decimal Frequency_Min
		{
			get
			{
				return 20.00M;
			}
		}
		public static decimal Frequency_Default
		{
			get
			{
				return 1000.00M;
			}
		}
		public static decimal Frequency_Increment
		{
			get
			{
				return 0.01M;
			}
		}
		public static byte Frequency_Precision
		{
			get
			{
				return 2;
			}
		}
		public static bool Frequency_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint Frequency_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string Frequency_Description
		{
			get
			{
				return "Frequency will set the frequency level.";
			}
		}
		/// <summary>
		/// Each _PropertyID value is the key used by the switch statements in GetValue and
		/// SetValue.
		/// </summary>
		public static uint Frequency_PropertyID
		{
			get
			{
				return 29;
			}
		}
		public static decimal FilterGain_Max
		{
			get
			{
				return 15.00M;
			}
		}
		public static decimal FilterGain_Min
		{
			get
			{
				return -15.00M;
			}
		}
		public static decimal FilterGain_Default
		{
			get
			{
				return 0.00M;
			}
		}
		public static decimal FilterGain_Increment
		{
			get
			{
				return 0.01M;
			}
		}
		public static byte FilterGain_Precision
		{
			get
			{
				return 2;
			}
		}
		public static bool FilterGain_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint FilterGain_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string FilterGain_Description
		{
			get
			{
				return "FilterGain will set the gain value on the filter.";
			}
		}
		public static uint FilterGain_PropertyID
		{
			get
			{
				return 30;
			}
		}
		public static decimal Bandwidth_Max
		{
			get
			{
				return 5.00M;
			}
		}
		public static decimal Bandwidth_Min
		{
			get
			{
				return 0.05M;
			}
		}
		public static decimal Bandwidth_Default
		{
			get
			{
				return 0.33M;
			}
		}
		public static decimal Bandwidth_Increment
		{
			get
			{
				return 0.01M;
			}
		}
		public static byte Bandwidth_Precision
		{
			get
			{
				return 2;
			}
		}
		public static bool Bandwidth_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint Bandwidth_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string Bandwidth_Description
		{
			get
			{
				return "Bandwidth will set the bandwidth of the filter.";
			}
		}
		public static uint Bandwidth_PropertyID
		{
			get
			{
				return 31;
			}
		}
		public static byte FilterType_Max
		{
			get
			{
				return 11;
			}
		}
		public static byte FilterType_Min
		{
			get
			{
				return 0;
			}
		}
		public static byte FilterType_Default
		{
			get
			{
				return 0;
			}
		}
		public static byte FilterType_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte FilterType_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool FilterType_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint FilterType_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string FilterType_Description
		{
			get
			{
				return "FilterType will set the type of filter to use. 0 = none, 1 = all pass, 2 = low pass, 3 = high pass, 4 = low shelf, 5 = high shelf, 6 = parametric EQ, 7 = CD horn, 8 = Bessel, 9 = Butterworth, 10 = Linkwitz/Riley, 11 = Notch.";
			}
		}
		public static uint FilterType_PropertyID
		{
			get
			{
				return 32;
			}
		}
		public static uint ID_Max
		{
			get
			{
				return 4294967000;
			}
		}
		public static uint ID_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint ID_Default
		{
			get
			{
				return 0;
			}
		}
		public static uint ID_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte ID_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool ID_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint ID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string ID_Description
		{
			get
			{
				return "ID is a value that will uniquely identify an object.";
			}
		}
		public static uint ID_PropertyID
		{
			get
			{
				return 154;
			}
		}
		public static byte Enable_Max
		{
			get
			{
				return 2;
			}
		}
		public static byte Enable_Min
		{
			get
			{
				return 0;
			}
		}
		public static byte Enable_Default
		{
			get
			{
				return 0;
			}
		}
		public static byte Enable_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte Enable_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool Enable_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint Enable_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string Enable_Description
		{
			get
			{
				return "Enable will state whether or not to Enable the item.";
			}
		}
		public static uint Enable_PropertyID
		{
			get
			{
				return 178;
			}
		}
		public static byte FilterSlope_Max
		{
			get
			{
				return 24;
			}
		}
		public static byte FilterSlope_Min
		{
			get
			{
				return 12;
			}
		}
		public static byte FilterSlope_Default
		{
			get
			{
				return 12;
			}
		}
		/// <summary>
		/// The step of 6 matches the (filterslope - 12) % 6 test, giving 12, 18 and 24.
		/// </summary>
		public static byte FilterSlope_Increment
		{
			get
			{
				return 6;
			}
		}
		public static byte FilterSlope_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool FilterSlope_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint FilterSlope_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string FilterSlope_Description
		{
			get
			{
				return "FilterSlope is the slope value used for certain fliter types.";
			}
		}
		public static uint FilterSlope_PropertyID
		{
			get
			{
				return 190;
			}
		}
		public static byte FilterSubType_Max
		{
			get
			{
				return 3;
			}
		}
		public static byte FilterSubType_Min
		{
			get
			{
				return 2;
			}
		}
		public static byte FilterSubType_Default
		{
			get
			{
				return 2;
			}
		}
		public static byte FilterSubType_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte FilterSubType_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool FilterSubType_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint FilterSubType_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string FilterSubType_Description
		{
			get
			{
				return "FilterSubType will set the type of filter to use. 0 = none, 1 = all pass, 2 = low pass, 3 = high pass, 4 = low shelf, 5 = high shelf, 6 = parametric EQ, 7 = CD horn, 8 = Bessel, 9 = Butterworth, 10 = Linkwitz/Riley, 11 = Notch.";
			}
		}
		public static uint FilterSubType_PropertyID
		{
			get
			{
				// This ID is the case label that routes GetValue and SetValue to FilterSubType.
				return 65898;
			}
		}
	}	// end Public Static Properties
	#endregion Public Static Properties

	#region Public Methods
	public partial class CFilter : IFilter, INotifyPropertyChanged
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public CFilter()
		{
			// Field initializers have already created _Filter and _LocationID, so the setters and
			// LocationID.SetDefaultValues can run here.
			SetDefaultValues();
		}
		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="filter">The object to copy from.</param>
		public CFilter(CFilter filter)
			: this()
		{
			// Runs after this() has set defaults, then overwrites them from the source.
			SetValues(filter);
		}
		~CFilter()
		{
		}
		/// <summary>
		/// Each default goes through its setter, so each must pass the matching validation; a
		/// default outside the range would be clamped or ignored.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			Frequency = (decimal)1000.00;
			FilterGain = (decimal)0.00;
			Bandwidth = (decimal)0.33;
			FilterType = 0;
			ID = 0;
			Enable = 0;
			FilterSlope = 12;
			FilterSubType = 2;
			LocationID.SetDefaultValues();
		}
		/// <summary>
		/// Copies through the setters, so clamping, validation and notifications apply; the
		/// location is rebuilt as a new CLocationID instead of sharing the source's.
		/// </summary>
		public void SetValues(CFilter filter)
		{
			Frequency = filter.Frequency;
			FilterGain = filter.FilterGain;
			Bandwidth = filter.Bandwidth;
			FilterType = filter.FilterType;
			ID = filter.ID;
			Enable = filter.Enable;
			FilterSlope = filter.FilterSlope;
			FilterSubType = filter.FilterSubType;
			LocationID = new CLocationID(filter.LocationID);
		}
		/// <summary>
		/// Compares the backing struct fields directly, bypassing the property getters, plus the
		/// location path through CLocationID.Equals.
		/// </summary>
		public override bool Equals(object other)
		{
			return
				other is CFilter && _Filter.Frequency == ((CFilter)other)._Filter.Frequency
				&& _Filter.FilterGain == ((CFilter)other)._Filter.FilterGain
				&& _Filter.Bandwidth == ((CFilter)other)._Filter.Bandwidth
				&& _Filter.FilterType == ((CFilter)other)._Filter.FilterType
				&& _Filter.ID == ((CFilter)other)._Filter.ID
				&& _Filter.Enable == ((CFilter)other)._Filter.Enable
				&& _Filter.FilterSlope == ((CFilter)other)._Filter.FilterSlope
				&& _Filter.FilterSubType == ((CFilter)other)._Filter.FilterSubType
				&& _LocationID.Equals(((CFilter)other)._LocationID)
				;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public virtual bool IsValid()
		{
			return !(
				!IsValidFrequency(_Filter.Frequency)
				&& !IsValidFilterGain(_Filter.FilterGain)
				&& !IsValidBandwidth(_Filter.Bandwidth)
				&& !IsValidFilterType(_Filter.FilterType)
				&& !IsValidID(_Filter.ID)
				&& !IsValidEnable(_Filter.Enable)
				&& !IsValidFilterSlope(_Filter.FilterSlope)
			&& !IsValidFilterSubType(_Filter.FilterSubType)
			);
		}
		/// <summary>
		/// Serializes the fields in a fixed order followed by the nested location payload; returns
		/// false if any step throws.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool retval = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Filter, 3);
			try
			{
				C1Packet.SPayload locationidPayload;
				// The location payload is built first because its length is needed to size the
				// buffer.
				_LocationID.GetPayloadData(out locationidPayload);
				uint index = 0;
				// Each decimal slot is sizeof(decimal) = 16 bytes, so the fixed part is
				// 16+16+16+1+4+1+1+1 = 56 bytes; offsets are 0, 16, 32 for the floats, 48
				// FilterType, 49 ID, 53 Enable, 54 FilterSlope, 55 FilterSubType, and the location
				// starts at 56.
				uint length = (sizeof(decimal) + sizeof(decimal) + sizeof(decimal) + sizeof(byte) + sizeof(uint) + sizeof(byte) + sizeof(byte) + sizeof(byte));
				length += locationidPayload.Header.PayloadLength;
				payload.Payload = new byte[length];
				// Only a 4-byte float is written into each 16-byte slot; the rest of the slot
				// stays zero from the new array.
				BitConverter.GetBytes((float)_Filter.Frequency).CopyTo(payload.Payload, (int)index);
				index += sizeof(decimal);
				BitConverter.GetBytes((float)_Filter.FilterGain).CopyTo(payload.Payload, (int)index);
				index += sizeof(decimal);
				BitConverter.GetBytes((float)_Filter.Bandwidth).CopyTo(payload.Payload, (int)index);
				index += sizeof(decimal);
				payload.Payload[index++] = _Filter.FilterType;
				BitConverter.GetBytes(_Filter.ID).CopyTo(payload.Payload, (int)index);
				index += sizeof(uint);
				payload.Payload[index++] = _Filter.Enable;
				payload.Payload[index++] = _Filter.FilterSlope;
				payload.Payload[index++] = _Filter.FilterSubType;
				C1Packet.PayloadToByteArray(locationidPayload).CopyTo(payload.Payload, (int)index);
				index += locationidPayload.Header.PayloadLength;
				// Called last, once every byte of the buffer has been written.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				retval = false;
			}
			return retval;
		}
		/// <summary>
		/// Reads the same offsets GetPayloadData writes, assigning through the setters so
		/// out-of-range or off-step values are clamped or ignored. Payloads of another type return
		/// false without touching the object.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
		{
			bool retval = true;
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Filter)
			{
				try
				{
					// With notifications off, the per-property events are suppressed and one
					// combined "Filter" event is raised at the end instead.
					if (!sendNotifications) _SendNotification = false;
					uint index = 0;
					// The float is cast back to decimal with about seven significant digits, so
					// 0.33f comes back as 0.33 and passes the two-decimal check.
					Frequency = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
					index += sizeof(decimal);
					FilterGain = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
					index += sizeof(decimal);
					Bandwidth = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
					index += sizeof(decimal);
					FilterType = payload.Payload[index++];
					// A copy keeps its own ID and location, but the index below still skips the
					// four ID bytes so later offsets stay aligned.
					if (!isCopy)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (int)index);
					}
					index += sizeof(uint);
					Enable = payload.Payload[index++];
					FilterSlope = payload.Payload[index++];
					FilterSubType = payload.Payload[index++];
					// ByteArrayToPayload advances index past the nested location payload through
					// the ref parameter.
					C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
					if (!isCopy)
					{
						LocationID.SetPayloadData(locationidPayload, isCopy, sendNotifications);
					}
					if (!sendNotifications)
					{
						_SendNotification = true;
						OnPropertyChanged("Filter");
					}
				}
				catch
				{
					// Restores the flag so later changes notify again; fields already assigned
					// before the failure keep their new values.
					if (!sendNotifications) _SendNotification = true;
					retval = false;
				}
			}
			else
			{
				retval = false;
			}
			return retval;
		}
		/// <summary>
		/// Appends a node holding this filter's current ID to the parent's path, so ID must be set
		/// first. A two-node parent path gives a three-node path with Count 3; more than 255 nodes
		/// wrap in the byte cast.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (addNode)
			{
				CIDNode node = new CIDNode();
				node.ObjectID = ID;
				node.Type = (ushort)Constants.EObjects.Filter;
				CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; i++)
				{
					newnodes[i] = nodes[i];
				}
				newnodes[newnodes.Length - 1] = node;
				LocationID.VersionNumber = 1;
				LocationID.Count = (byte)newnodes.Length;
				LocationID.IDNode = newnodes;
				C1Packet.SPayload locationIDPayload;
				// The location is serialized only to learn its length, which becomes TotalSize.
				LocationID.GetPayloadData(out locationIDPayload);
				LocationID.TotalSize = locationIDPayload.Header.PayloadLength;
			}
		}
		/// <summary>
		/// Matches this object's path as a prefix of the requested path. With own path [A,B], a
		/// request for [A,B] returns this, [A,B,C] goes to GetLocalObjectFromChild, and [A,X] or
		/// the shorter [A] return null.
		/// </summary>
		public virtual object GetLocalObject(CLocationID locationid)
		{
			object retval = null;
			CLocationID tmpLocationID = LocationID;
			if (tmpLocationID.Count <= locationid.Count)
			{
				bool areEqual = true;
				for (ushort i = 0; i < tmpLocationID.Count; ++i)
				{
					if (!tmpLocationID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						areEqual = false;
						break;
					}
				}
				if (areEqual)
				{
					if (locationid.Count > tmpLocationID.Count)
					{
						retval = GetLocalObjectFromChild(locationid);
					}
					else
					{
						retval = this;
					}
				}
			}
			return retval;
		}
		/// <summary>
		/// Uses the same prefix match as GetLocalObject; on an exact match only a CFilter is
		/// accepted, and its values are copied in through SetValues.
		/// </summary>
		public virtual bool SetLocalObject(CLocationID locationid, object obj)
		{
			bool retval = false;
			CLocationID tmpLocationID = LocationID;
			if (tmpLocationID.Count <= locationid.Count)
			{
				bool areEqual = true;
				for (ushort i = 0; i < tmpLocationID.Count; ++i)
				{
					if (!tmpLocationID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						areEqual = false;
						break;
					}
				}
				if (areEqual)
				{
					if (locationid.Count > tmpLocationID.Count)
					{
						retval = SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						if (obj is CFilter)
						{
							SetValues((CFilter)obj);
							retval = true;
						}
					}
				}
			}
			return retval;
		}
		/// <summary>
		/// Returns the property boxed in its own type (decimal, byte or uint), or null when the
		/// path does not match or the property ID is unknown.
		/// </summary>
		public virtual object GetValue(CLocationID locationid, uint propertyid)
		{
			object retval = null;
			object obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CFilter)
				{
					switch (propertyid)
					{
						case 29:
							{
								retval = Frequency;
								break;
							}
						case 30:
							{
								retval = FilterGain;
								break;
							}
						case 31:
							{
								retval = Bandwidth;
								break;
							}
						case 32:
							{
								retval = FilterType;
								break;
							}
						case 154:
							{
								retval = ID;
								break;
							}
						case 178:
							{
								retval = Enable;
								break;
							}
						case 190:
							{
								retval = FilterSlope;
								break;
							}
						case 65898:
							{
								retval = FilterSubType;
								break;
							}
					}	// end switch
				}
				else
				{
				}
			}
			return retval;
		}
		/// <summary>
		/// Returns true whenever the path resolves to a CFilter, even for an unknown property ID or
		/// a value the setter rejects. A failing Convert, such as 300 to byte, throws out of this
		/// method.
		/// </summary>
		public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool retval = false;
			object obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CFilter)
				{
					switch (propertyid)
					{
						case 29:
							{
								Frequency = Convert.ToDecimal(value);
								break;
							}
						case 30:
							{
								FilterGain = Convert.ToDecimal(value);
								break;
							}
						case 31:
							{
								Bandwidth = Convert.ToDecimal(value);
								break;
							}
						case 32:
							{
								FilterType = Convert.ToByte(value);
								break;
							}
						case 154:
							{
								ID = Convert.ToUInt32(value);
								break;
							}
						case 178:
							{
								Enable = Convert.ToByte(value);
								break;
							}
						case 190:
							{
								FilterSlope = Convert.ToByte(value);
								break;
							}
						case 65898:
							{
								FilterSubType = Convert.ToByte(value);
								break;
							}
					}	// end switch
					retval = true;
				}
				else
				{
				}
			}
			return retval;
		}
	}	// end Public Methods
	#endregion Public Methods

	#region Protected Methods
	public partial class CFilter : IFilter, INotifyPropertyChanged
	{
		/// <summary>
		/// Works in thousandths: the value must lie in 20000..20000000 and be a multiple of 10,
		/// i.e. have at most two decimals. 20.5 gives 20500 and passes, while 20.505 gives 20505
		/// and fails.
		/// </summary>
		protected bool IsValidFrequency(decimal frequency)
		{
			bool retval = true;
			if ((Convert.ToInt64(frequency * 1000) < Convert.ToInt64((decimal)20.00 * 1000))
				|| (Convert.ToInt64(frequency * 1000) > Convert.ToInt64((decimal)20000 * 1000)))
			{
				retval = false;
			}
			else if ((Convert.ToInt64(frequency * 1000) % Convert.ToInt64(10)) != 0
				&& frequency != 20000)
			{
				retval = false;
			}
			return retval;
		}
		/// <summary>
		/// Same thousandths test over -15000..15000; a negative remainder such as -5 from -0.005 is
		/// also nonzero and rejected.
		/// </summary>
		protected bool IsValidFilterGain(decimal filtergain)
		{
			bool retval = true;
			if ((Convert.ToInt64(filtergain * 1000) < Convert.ToInt64((decimal)-15 * 1000))
				|| (Convert.ToInt64(filtergain * 1000) > Convert.ToInt64((decimal)15 * 1000)))
			{
				retval = false;
			}
			else if ((Convert.ToInt64(filtergain * 1000) % Convert.ToInt64(10)) != 0
				&& filtergain != 15)
			{
				retval = false;
			}
			return retval;
		}
		/// <summary>
		/// 0.05 scales to 50, the lower bound; 5 is exempt from the step test as the upper bound.
		/// </summary>
		protected bool IsValidBandwidth(decimal bandwidth)
		{
			bool retval = true;
			if ((Convert.ToInt64(bandwidth * 1000) < Convert.ToInt64((decimal)0.05 * 1000))
				|| (Convert.ToInt64(bandwidth * 1000) > Convert.ToInt64((decimal)5 * 1000)))
			{
				retval = false;
			}
			else if ((Convert.ToInt64(bandwidth * 1000) % Convert.ToInt64(10)) != 0
				&& bandwidth != 5)
			{
				retval = false;
			}
			return retval;
		}
		/// <summary>
		/// A step of 1 makes the remainder test always zero, so only the 0..11 range decides.
		/// </summary>
		protected bool IsValidFilterType(byte filtertype)
		{
			bool retval = true;
			if (filtertype < 0 || filtertype > 11)
			{
				retval = false;
			}
			else if (((filtertype - 0) % 1) != 0
				&& filtertype != 11)
			{
				retval = false;
			}
			return retval;
		}
		/// <summary>
		/// As with the other step-1 checks, only the upper bound 4294967000 can fail.
		/// </summary>
		protected bool IsValidID(uint id)
		{
			bool retval = true;
			if (id < 0 || id > 4294967000)
			{
				retval = false;
			}
			else if (((id - 0) % 1) != 0
				&& id != 4294967000)
			{
				retval = false;
			}
			return retval;
		}
		/// <summary>
		/// Only the 0..2 range decides, since the step is 1.
		/// </summary>
		protected bool IsValidEnable(byte enable)
		{
			bool retval = true;
			if (enable < 0 || enable > 2)
			{
				retval = false;
			}
			else if (((enable - 0) % 1) != 0
				&& enable != 2)
			{
				retval = false;
			}
			return retval;
		}
		/// <summary>
		/// Accepts only 12, 18 and 24.
		/// </summary>
		protected bool IsValidFilterSlope(byte filterslope)
		{
			bool retval = true;
			if (filterslope < 12 || filterslope > 24)
			{
				retval = false;
			}
			else if (((filterslope - 12) % 6) != 0
				&& filterslope != 24)
			{
				retval = false;
			}
			return retval;
		}
		/// <summary>
		/// Accepts only 2 and 3.
		/// </summary>
		protected bool IsValidFilterSubType(byte filtersubtype)
		{
			bool retval = true;
			if (filtersubtype < 2 || filtersubtype > 3)
			{
				retval = false;
			}
			else if (((filtersubtype - 2) % 1) != 0
				&& filtersubtype != 3)
			{
				retval = false;
			}
			return retval;
		}
	}	// end Protected Methods
	#endregion Protected Methods

	#region Public Methods
	public partial class CFilter : IFilter, INotifyPropertyChanged
	{
		/// <summary>
		/// Delegates to CLocationID.Equals on this filter's location.
		/// </summary>
		public bool LocationIDEquals(CLocationID other)
		{
			bool retval = true;
			retval = _LocationID.Equals(other);
			return retval;
		}
	}	// end Public Methods
	#endregion Public Methods

	#region Protected Virtual Methods
	public partial class CFilter : IFilter, INotifyPropertyChanged
	{
		/// <summary>
		/// This type has no children, so it returns null; a derived class with child objects can
		/// override it to continue the path lookup.
		/// </summary>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			return null;
		}

		/// <summary>
		/// Returns false here; a derived class can override it to pass values to a child at the
		/// deeper path.
		/// </summary>
		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			return false;
		}
	}	// end Protected Virtual Methods
	#endregion Protected Virtual Methods

	#region Event Definitions & Methods
	public partial class CFilter : IFilter, INotifyPropertyChanged
	{
		public virtual event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the event only when someone has subscribed and _SendNotification is true;
		/// SetPayloadData turns the flag off to batch updates.
		/// </summary>
		protected virtual void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null && _SendNotification)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
	}	// end Event Definitions & Methods
	#endregion Event Definitions & Methods
	public partial class CFilter : IFilter, INotifyPropertyChanged
	{
		#region Private Data Structures
		/// <summary>
		/// The in-memory store behind all the properties; the payload does not copy this layout but
		/// writes each decimal as a float in a 16-byte slot.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SFilter
		{
			public decimal Frequency;
			public decimal FilterGain;
			public decimal Bandwidth;
			public byte FilterType;
			public uint ID;
			public byte Enable;
			public byte FilterSlope;
			public byte FilterSubType;

		}
		#endregion Private Data Structures
		#region Private Member Variables
		/// <summary>
		/// Held as a struct value in a field, so the setters' _Filter.X assignments change this
		/// instance's data in place.
		/// </summary>
		private SFilter _Filter = new SFilter();
		/// <summary>
		/// Created here so the constructors and SetDefaultValues can use LocationID before any
		/// assignment.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();

		// event notification flag
		private bool _SendNotification = true;
		#endregion Private Member Variables
	}
}
