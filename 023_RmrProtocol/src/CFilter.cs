/*
 * Holds one filter's settings (frequency, gain or slope, bandwidth, type, ID, bypass) and its
 * location ID, and moves them to and from the flat byte payload used on the network. Each public
 * setter checks its value with the matching IsValid routine and raises PropertyChanged only when
 * the value is kept. GetPayloadData and SetPayloadData write and read the fixed fields in one
 * order, followed by the nested location ID payload. GetLocalObject, SetLocalObject, GetValue and
 * SetValue match a requested location ID against this filter's own by node prefix, then read or
 * write a field chosen by its numeric property ID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace RmrProtocol
{
	//Implements a store for Filter objects.
	public class CFilter : IFilter, INotifyPropertyChanged {
		//Private data structure that holds the data read and written over the network.
		[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1 )]
		private struct SFilter {
			/// <summary>
			/// Declared in wire order with Pack = 1, so the fixed fields take 4+4+4+1+4+1 = 18
			/// bytes, the count GetPayloadData reserves before appending the location ID.
			/// </summary>
			public float Frequency;
			public float GainSlope;
			public float Bandwidth;
			public byte  FilterType;
			public uint   ID;
			public byte  Bypass;
		};

		private SFilter     	_Filter       = new SFilter();
		/// <summary>
		/// The location ID is kept apart from the struct and is serialized as a nested payload
		/// after the 18 fixed bytes.
		/// </summary>
		private CLocationID 	_LocationID   = new CLocationID();

		/// <summary>
		/// SetDefaultValues is virtual, so an override in a derived class runs here before that
		/// class's own constructor body.
		/// </summary>
		public CFilter() {
			SetDefaultValues();
		}
		/// <summary>
		/// Defaults are applied first, so any field whose copied value a setter rejects keeps its
		/// default.
		/// </summary>
		public CFilter( CFilter filter ) : this() {
			SetValues( filter );
		}
		~CFilter() {
		}
		public float Frequency {
			get 
			{
				return _Filter.Frequency;
			}
			set 
			{
				// An out-of-range value is dropped silently, with no exception and no event; the
				// other five field setters work the same way.
				if ( IsValidFrequency( value ) )
				{
					_Filter.Frequency = value; 
					OnPropertyChanged( "Frequency" ); 
				}
			}
		}
		public float GainSlope {
			get 
			{
				return _Filter.GainSlope;
			}
			set 
			{
				if ( IsValidGainSlope( value ) )
				{
					_Filter.GainSlope = value; 
					OnPropertyChanged( "GainSlope" ); 
				}
			}
		}
		public float Bandwidth {
			get 
			{
				return _Filter.Bandwidth;
			}
			set 
			{
				if ( IsValidBandwidth( value ) )
				{
					_Filter.Bandwidth = value; 
					OnPropertyChanged( "Bandwidth" ); 
				}
			}
		}
		public byte FilterType {
			get 
			{
				return _Filter.FilterType;
			}
			set 
			{
				if ( IsValidFilterType( value ) )
				{
					_Filter.FilterType = value; 
					OnPropertyChanged( "FilterType" ); 
				}
			}
		}
		public uint ID {
			get 
			{
				return _Filter.ID;
			}
			set 
			{
				if ( IsValidID( value ) )
				{
					_Filter.ID = value; 
					OnPropertyChanged( "ID" ); 
				}
			}
		}
		public byte Bypass {
			get 
			{
				return _Filter.Bypass;
			}
			set 
			{
				if ( IsValidBypass( value ) )
				{
					_Filter.Bypass = value; 
					OnPropertyChanged( "Bypass" ); 
				}
			}
		}
		public CLocationID LocationID {
			get
			{
				return _LocationID;
			}
			set
			{
				// Stores the reference as given, with no check and no PropertyChanged, so the
				// caller's CLocationID object is shared.
				_LocationID = value;
			}
		}
		/// <summary>
		/// These static limits match the ranges hard-coded in the IsValid routines near the end of
		/// the class and are not read by them.
		/// </summary>
		public static float Frequency_Max {
			get
			{
				return 20000;
			}
		}
		public static float Frequency_Min {
			get
			{
				return 20;
			}
		}
		public static float Frequency_Default {
			get
			{
				return 1000;
			}
		}
		/// <summary>
		/// An increment of 0.01 with precision 2 matches the validators, which accept only values
		/// that are whole multiples of 0.01.
		/// </summary>
		public static float Frequency_Increment {
			get {
				return 0.010f;
			}
		}
		public static byte Frequency_Precision {
			get
			{
				return 2;
			}
		}
		public static bool Frequency_ReadOnly {
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Each *_PropertyID value is the case label that GetValue and SetValue use to select this
		/// field.
		/// </summary>
		public static uint Frequency_PropertyID {
			get
			{
				return 29;
			}
		}
		public static uint Frequency_ArrayCount {
			get
			{
				return 0;
			}
		}
		public static string Frequency_Description {
			get
			{
				return "Frequency will set the frequency level.";
			}
		}
		public static float GainSlope_Max {
			get
			{
				return 24;
			}
		}
		public static float GainSlope_Min {
			get
			{
				return -80;
			}
		}
		public static float GainSlope_Default {
			get
			{
				return 0;
			}
		}
		public static float GainSlope_Increment {
			get {
				return 0.010f;
			}
		}
		public static byte GainSlope_Precision {
			get
			{
				return 2;
			}
		}
		public static bool GainSlope_ReadOnly {
			get
			{
				return false;
			}
		}
		public static uint GainSlope_PropertyID {
			get
			{
				return 30;
			}
		}
		public static uint GainSlope_ArrayCount {
			get
			{
				return 0;
			}
		}
		public static string GainSlope_Description {
			get
			{
				return "GainSlope will set either the gain or the slope value depending on the filter type.";
			}
		}
		public static float Bandwidth_Max {
			get
			{
				return 5;
			}
		}
		public static float Bandwidth_Min {
			get
			{
				return 0.05f;
			}
		}
		public static float Bandwidth_Default {
			get
			{
				return 0.33f;
			}
		}
		public static float Bandwidth_Increment {
			get {
				return 0.010f;
			}
		}
		public static byte Bandwidth_Precision {
			get
			{
				return 2;
			}
		}
		public static bool Bandwidth_ReadOnly {
			get
			{
				return false;
			}
		}
		public static uint Bandwidth_PropertyID {
			get
			{
				return 31;
			}
		}
		public static uint Bandwidth_ArrayCount {
			get
			{
				return 0;
			}
		}
		public static string Bandwidth_Description {
			get
			{
				return "Bandwidth will set the bandwidth of the filter.";
			}
		}
		public static byte FilterType_Max {
			get
			{
				return 11;
			}
		}
		public static byte FilterType_Min {
			get
			{
				return 0;
			}
		}
		public static byte FilterType_Default {
			get
			{
				return 0;
			}
		}
		public static byte FilterType_Increment {
			get {
				return 1;
			}
		}
		public static byte FilterType_Precision {
			get
			{
				return 1;
			}
		}
		public static bool FilterType_ReadOnly {
			get
			{
				return false;
			}
		}
		public static uint FilterType_PropertyID {
			get
			{
				return 32;
			}
		}
		public static uint FilterType_ArrayCount {
			get
			{
				return 0;
			}
		}
		public static string FilterType_Description {
			get
			{
				return "FilterType will set the type of filter to use. 0 = none, 1 = all pass, 2 = low pass, 3 = high pass, 4 = low shelf, 5 = high shelf, 6 = parametric EQ, 7 = CD horn, 8 = Bessel, 9 = Butterworth, 10 = Linkwitz/Riley, 11 = Notch.";
			}
		}
		/// <summary>
		/// IsValidID uses the same upper bound, so IDs above it are rejected.
		/// </summary>
		public static uint ID_Max {
			get
			{
				return 4294967040;
			}
		}
		public static uint ID_Min {
			get
			{
				return 0;
			}
		}
		public static uint ID_Default {
			get
			{
				return 0;
			}
		}
		public static uint ID_Increment {
			get {
				return 1;
			}
		}
		public static byte ID_Precision {
			get
			{
				return 1;
			}
		}
		public static bool ID_ReadOnly {
			get
			{
				return false;
			}
		}
		public static uint ID_PropertyID {
			get
			{
				return 154;
			}
		}
		public static uint ID_ArrayCount {
			get
			{
				return 0;
			}
		}
		public static string ID_Description {
			get
			{
				return "ID is a value that will uniquely identify an object.";
			}
		}
		public static byte Bypass_Max {
			get
			{
				return 1;
			}
		}
		public static byte Bypass_Min {
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// Bypass defaults to 1, the value SetDefaultValues assigns.
		/// </summary>
		public static byte Bypass_Default {
			get
			{
				return 1;
			}
		}
		public static byte Bypass_Increment {
			get {
				return 1;
			}
		}
		public static byte Bypass_Precision {
			get
			{
				return 1;
			}
		}
		public static bool Bypass_ReadOnly {
			get
			{
				return false;
			}
		}
		public static uint Bypass_PropertyID {
			get
			{
				return 178;
			}
		}
		public static uint Bypass_ArrayCount {
			get
			{
				return 0;
			}
		}
		public static string Bypass_Description {
			get
			{
				return "Bypass will state whether or not to bypass the item.";
			}
		}
		//Set the Filter values to their default values.
		public virtual void SetDefaultValues()
		{
			// These literals repeat the *_Default properties and all pass their validators, so
			// every setter here takes effect and raises PropertyChanged.
			Frequency = 1000;
			GainSlope = 0;
			Bandwidth = 0.33f;
			FilterType = 0;
			ID = 0;
			Bypass = 1;
			// The existing location ID object is reset in place rather than replaced.
			LocationID.SetDefaultValues();
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged( string name )
		{
			// Listeners are only told of values that passed validation, because the setters call
			// this only after storing the value.
			if( PropertyChanged != null )
			{
				PropertyChanged( this, new PropertyChangedEventArgs( name ) );
			}
		}

		//Copy the values of another Filter object into this one.
		public void SetValues( CFilter filter )
		{
			// Values go through the validating setters, so the ID is copied as well, and a value
			// this object would reject leaves the old one in place.
			Frequency = filter.Frequency;
			GainSlope = filter.GainSlope;
			Bandwidth = filter.Bandwidth;
			FilterType = filter.FilterType;
			ID = filter.ID;
			Bypass = filter.Bypass;
			// The location ID is rebuilt from the other filter's serialized payload into a new
			// CLocationID instead of taking its reference.
			C1Packet.SPayload locationpayload;
			filter.LocationID.GetPayloadData( out locationpayload );
			LocationID = new CLocationID();
			LocationID.SetPayloadData( locationpayload, false );
		}

		//Compare this Filter object with another for equality.
		public override bool Equals( object other )
		{
			// The backing fields are compared directly, so floats must match exactly; 1000.0 and
			// 1000.001 are not equal.
			return	other is CFilter &&
					(_Filter.Frequency == ((CFilter)other)._Filter.Frequency) &&
					(_Filter.GainSlope == ((CFilter)other)._Filter.GainSlope) &&
					(_Filter.Bandwidth == ((CFilter)other)._Filter.Bandwidth) &&
					(_Filter.FilterType == ((CFilter)other)._Filter.FilterType) &&
					(_Filter.ID == ((CFilter)other)._Filter.ID) &&
					(_Filter.Bypass == ((CFilter)other)._Filter.Bypass) &&
					(_LocationID.Equals(((CFilter)other)._LocationID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		//Check for valid RoomR formatting.
		public virtual bool IsValid()
		{
			return	!( 
						!IsValidFrequency( _Filter.Frequency ) &&
						!IsValidGainSlope( _Filter.GainSlope ) &&
						!IsValidBandwidth( _Filter.Bandwidth ) &&
						!IsValidFilterType( _Filter.FilterType ) &&
						!IsValidID( _Filter.ID ) &&
						!IsValidBypass( _Filter.Bypass ) 
					 ); 
		}

		//Package the object into a payload object for transmission.
		public virtual bool GetPayloadData( out C1Packet.SPayload payload )
		{
			bool success = true;

			// The header is set up before the try block, so the out parameter is assigned even
			// when packing fails later.
			C1Packet.InitPayload( out payload, (ushort)Constants.EPayloadType.Filter, 1 );

			try
			{
				C1Packet.SPayload temp;
			uint index = 0;
				_LocationID.GetPayloadData( out temp );

				// 18 fixed bytes plus the location ID's reported payload length; for example, a
				// 30-byte location ID gives a 48-byte buffer.
				uint payloadlength = 18 + temp.Header.PayloadLength;
				payload.Payload = new byte[payloadlength];

				// BitConverter writes in the host's byte order, and SetPayloadData reads back with
				// BitConverter in the same way.
				BitConverter.GetBytes( _Filter.Frequency ).CopyTo( payload.Payload, index );
				index += sizeof( float );

				BitConverter.GetBytes( _Filter.GainSlope ).CopyTo( payload.Payload, index );
				index += sizeof( float );

				BitConverter.GetBytes( _Filter.Bandwidth ).CopyTo( payload.Payload, index );
				index += sizeof( float );

				payload.Payload[index] = _Filter.FilterType;
				index += sizeof( byte );

				BitConverter.GetBytes( _Filter.ID ).CopyTo( payload.Payload, index );
				index += sizeof( uint );

				payload.Payload[index] = _Filter.Bypass;
				index += sizeof( byte );

				// The nested location ID is written after the Bypass byte, at offset 18.
				C1Packet.PayloadToByteArray( temp ).CopyTo( payload.Payload, index );
				index += temp.Header.PayloadLength;

				// The header length is recalculated from the filled buffer so that it matches what
				// was written.
				C1Packet.CalculatePayloadLength( ref payload );
			}
			catch
			{
				// Any exception while packing is caught here, and the method returns false with a
				// payload that is only partly filled.
				success = false;
			}

			return success;
		}

		//Unpackages the payload object into this object.
		public virtual bool SetPayloadData( C1Packet.SPayload payload, bool isCopy = false )
		{
			bool success = true;

			// A payload of any other type is refused without changing a field.
			if( payload.Header.PayloadType == (ushort)Constants.EPayloadType.Filter )
			{
			uint index = 0;
				try
				{
					// Values pass through the validating setters, so an out-of-range field keeps
					// its previous value and success stays true.
					Frequency = BitConverter.ToSingle( payload.Payload, (int)index );
					index += sizeof( float );
					GainSlope = BitConverter.ToSingle( payload.Payload, (int)index );
					index += sizeof( float );
					Bandwidth = BitConverter.ToSingle( payload.Payload, (int)index );
					index += sizeof( float );
					FilterType = payload.Payload[index];
					index += sizeof( byte );
					// With isCopy set, the incoming ID and location ID are skipped, so this object
					// keeps its own identity and place in the tree.
					if ( !isCopy )
					{
						ID = BitConverter.ToUInt32( payload.Payload, (int)index );
					}
					// The offset moves past the ID even when it is skipped, so Bypass is still
					// read from offset 17.
					index += sizeof( uint );
					Bypass = payload.Payload[index];
					index += sizeof( byte );
					
					if ( !isCopy )
					{
						// ByteArrayToPayload reads the nested location payload starting at index
						// and moves index past it through the ref parameter.
						C1Packet.SPayload temp = C1Packet.ByteArrayToPayload( payload.Payload, ref index );
						LocationID.SetPayloadData( temp, isCopy );
					}
				}
				catch
				{
					// Fields assigned before the exception, such as a buffer that runs short after
					// FilterType, stay changed, but the call still returns false.
					success = false;
				}
			}
			else
			{
				success = false;
			}

			return success;
		}

		//Compare the Location ID with another.
		public bool LocationIDEquals( CLocationID other )
		{
			bool isLocationIDEquals = true;
			// Delegates to CLocationID.Equals on the stored location ID.
			isLocationIDEquals = _LocationID.Equals(other);
			return isLocationIDEquals;
		}

		//Adds a node to the Location ID.
		public virtual void SetLocationNodes( CIDNode[] nodes, bool addNode = true )
		{
			// With addNode false the location ID is left untouched.
			if ( addNode )
			{
				// The new node takes the current ID, so ID must be set before this call for the
				// node to identify this filter.
				CIDNode filternode = new CIDNode();
				filternode.ObjectID = ID;
				filternode.Type = (ushort)Constants.EObjects.Filter;

				CIDNode[] filternodearray = new CIDNode[nodes.Length + 1];
				for ( int i = 0; i < nodes.Length; i++ )
				{
					filternodearray[i] = nodes[i];
				}
				filternodearray[filternodearray.Length - 1] = filternode;
				LocationID.VersionNumber = 1;
				// The parent nodes are copied in order with this filter's node appended; for
				// example, 2 parent nodes give Count 3. The count is cast to byte.
				LocationID.Count = (byte)filternodearray.Length;
				LocationID.IDNode = filternodearray;

				C1Packet.SPayload idpayload;
				LocationID.GetPayloadData( out idpayload );
				// TotalSize is taken from the serialized length of the rebuilt location ID, so it
				// tracks the new node count.
				LocationID.TotalSize = idpayload.Header.PayloadLength;
			}
		}

		//Gets this object if the Location ID matches, or calls the appropriate Get other routine.
		public virtual object GetLocalObject( CLocationID locationid )
		{
			object ret = null;
			CLocationID tempid = LocationID;
			// Matches only if every node in this filter's location ID equals the node at the same
			// position in the request; a shorter request returns null.
			if ( tempid.Count <= locationid.Count )
			{
				//Make sure they point to the same object.
				bool ok = true;
				for ( ushort i = 0; i < tempid.Count; i++ )
				{
					if ( !tempid.IDNode[i].Equals( locationid.IDNode[i] ) )
					{
						ok = false;
						break;
					}
				}

				if ( ok )
				{
					// A longer request that shares this filter's prefix is handed to
					// GetLocalObjectFromChild; an equal-length match returns this filter.
					if ( locationid.Count > tempid.Count )
					{
						ret = GetLocalObjectFromChild( locationid );
					}
					else
					{
						ret = this;
					}
				}
			}

			return ret;
		}
		//Sets this object if the Location ID matches, or calls the appropriate Set other routine.
		public virtual bool SetLocalObject( CLocationID locationid, object obj )
		{
			bool ret = false;
			CLocationID tempid = LocationID;
			// Uses the same prefix rule as GetLocalObject.
			if ( tempid.Count <= locationid.Count )
			{
				//Make sure they point to the same object.
				bool ok = true;
				for ( ushort i = 0; i < tempid.Count; i++ )
				{
					if ( !tempid.IDNode[i].Equals( locationid.IDNode[i] ) )
					{
						ok = false;
						break;
					}
				}

				if ( ok )
				{
					if ( locationid.Count > tempid.Count )
					{
						ret = SetLocalObjectToChild( locationid, obj );
					}
					else
					{
						// On an exact match only a CFilter source is copied through SetValues; any
						// other object leaves ret false.
						if ( obj is CFilter )
						{
							SetValues( (CFilter)( obj ) );
							ret = true;
						}
					}
				}
			}

			return ret;
		}
		//Gets this object's property value.
		public virtual object GetValue( CLocationID locationid, uint propertyid )
		{
			object ret = null;
			// Resolution goes through GetLocalObject, so a location that does not match gives
			// null.
			object temp = GetLocalObject( locationid );
			if ( temp != null )
			{
				if ( temp is CFilter )
				{
					// An unknown property ID matches no case and returns null.
					switch ( propertyid )
					{
					case 29:
						ret = Frequency;
						break;
					case 30:
						ret = GainSlope;
						break;
					case 31:
						ret = Bandwidth;
						break;
					case 32:
						ret = FilterType;
						break;
					case 154:
						ret = ID;
						break;
					case 178:
						ret = Bypass;
						break;
					}
				}
				else
				{
					//Error.
				}
			}

			return ret;
		}
		//Sets this object's property value.
		public virtual bool SetValue( CLocationID locationid, uint propertyid, object value )
		{
			bool ret = false;
			object temp = GetLocalObject( locationid );
			if ( temp != null )
			{
				if ( temp is CFilter )
				{
					// An unknown property ID changes nothing, and a value the setter rejects is
					// dropped.
					switch ( propertyid )
					{
					case 29:
						// Convert.ToSingle throws for an input it cannot convert, and the
						// exception leaves this method.
						Frequency = Convert.ToSingle( value );
						break;
					case 30:
						GainSlope = Convert.ToSingle( value );
						break;
					case 31:
						Bandwidth = Convert.ToSingle( value );
						break;
					case 32:
						FilterType = Convert.ToByte( value );
						break;
					case 154:
						ID = Convert.ToUInt32( value );
						break;
					case 178:
						Bypass = Convert.ToByte( value );
						break;
					}
					// True is returned once the location resolves to a CFilter, whichever case ran
					// and whether the setter kept the value.
					ret = true;
				}
				else
				{
					//Error.
				}
			}

			return ret;
		}
		//Checks to see if the frequency formatting is valid.
		protected bool IsValidFrequency( float frequency )
		{
			bool isValid = true;
			
			// The value is scaled by 1000 and rounded to a long, so the range is 20 to 20000 and a
			// value must be a multiple of 0.01. For example, 1000.5 becomes 1000500, which is
			// valid, while 1000.005 becomes 1000005, which is rejected.
			if ( ( Convert.ToInt64( (frequency * 1000) ) < Convert.ToInt64( 20000 ) ) || ( Convert.ToInt64( (frequency * 1000) ) > Convert.ToInt64( 20000000 ) ) )
			{
				isValid = false;
			}
			else if ( Convert.ToInt64( (frequency * 1000) ) % Convert.ToInt64( 10 ) != 0 && (frequency != 20000) )
				{
					isValid = false;
				}
			

			return isValid;
		}
		//Checks to see if the gainslope formatting is valid.
		protected bool IsValidGainSlope( float gainslope )
		{
			bool isValid = true;
			
			// The accepted range is -80 to 24 in steps of 0.01. For example, -3.25 becomes -3250,
			// which is a multiple of 10.
			if ( ( Convert.ToInt64( (gainslope * 1000) ) < Convert.ToInt64( -80000 ) ) || ( Convert.ToInt64( (gainslope * 1000) ) > Convert.ToInt64( 24000 ) ) )
			{
				isValid = false;
			}
			else if ( Convert.ToInt64( (gainslope * 1000) ) % Convert.ToInt64( 10 ) != 0 && (gainslope != 24) )
				{
					isValid = false;
				}
			

			return isValid;
		}
		//Checks to see if the bandwidth formatting is valid.
		protected bool IsValidBandwidth( float bandwidth )
		{
			bool isValid = true;
			
			// The accepted range is 0.05 to 5 in steps of 0.01. For example, the default 0.33
			// becomes 330, which is accepted.
			if ( ( Convert.ToInt64( (bandwidth * 1000) ) < Convert.ToInt64( 50 ) ) || ( Convert.ToInt64( (bandwidth * 1000) ) > Convert.ToInt64( 5000 ) ) )
			{
				isValid = false;
			}
			else if ( Convert.ToInt64( (bandwidth * 1000) ) % Convert.ToInt64( 10 ) != 0 && (bandwidth != 5) )
				{
					isValid = false;
				}
			

			return isValid;
		}
		//Checks to see if the filtertype formatting is valid.
		protected bool IsValidFilterType( byte filtertype )
		{
			bool isValid = true;
			
			// A byte is never negative, so in effect only values above 11 are rejected.
			if ( filtertype < 0 || filtertype > 11 )
			{
				isValid = false;
			}
			else if ( filtertype % 1 != 0 && filtertype != 11 )
			{
				isValid = false;
			}
			

			return isValid;
		}
		//Checks to see if the id formatting is valid.
		protected bool IsValidID( uint id )
		{
			bool isValid = true;
			
			// For a uint only the upper bound can fail, so IDs from 0 to 4294967040 are accepted.
			if ( id < 0 || id > 4294967040 )
			{
				isValid = false;
			}
			else if ( ( id - 0 ) % 1 != 0 && id != 4294967040 )
			{
				isValid = false;
			}
			

			return isValid;
		}
		//Checks to see if the bypass formatting is valid.
		protected bool IsValidBypass( byte bypass )
		{
			bool isValid = true;
			
			// Only 0 and 1 pass.
			if ( bypass < 0 || bypass > 1 )
			{
				isValid = false;
			}
			else if ( bypass % 1 != 0 && bypass != 1 )
			{
				isValid = false;
			}
			

			return isValid;
		}
		/// <summary>
		/// Both child hooks find nothing by default, so a request longer than this filter's
		/// location resolves to null or false unless a derived class overrides them.
		/// </summary>
		protected virtual object GetLocalObjectFromChild( CLocationID locationid )
		{
			return null;
		}
		protected virtual bool SetLocalObjectToChild( CLocationID locationid, object obj )
		{
			return false;
		}

	}
}
