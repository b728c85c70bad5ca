/*
 * Holds one physical component's settings as range-checked fields, with static range metadata,
 * change notification, a binary payload form and lookup by location path. Every public property
 * except LocationID stores its value in the private struct only when that property's IsValid check
 * accepts it, and then raises PropertyChanged; rejected values are dropped without an error.
 * GetPayloadData writes a Name sub-payload, then the fixed-width fields, then a LocationID
 * sub-payload, and SetPayloadData reads them back in that same order through the setters, so the
 * two methods must change together. SetLocationNodes builds this component's location path.
 * GetLocalObject, SetLocalObject, GetValue and SetValue treat that path as a prefix to send a
 * request either to this object or, through overridable child hooks, to something below it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
	public class CPhysicalComponent: IPhysicalComponent, INotifyPropertyChanged
	{
		#region Structure
		
		/// <summary>
		/// Holds the backing value of every scalar property. Getters, setters, Equals and the
		/// payload methods all use these fields directly, and the field order matches the order
		/// GetPayloadData writes them.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		struct SPhysicalComponent
		{
			
				public string Name;
				public UInt32 ID;
				public float X;
				public float Y;
				public UInt32 PropertyID;
				public UInt32 PLinkDeviceID;
				public Int16 DanteConnectorNumber;
				public UInt16 DanteIndex;
				public UInt16 PhysicalComponentType;
				public UInt16 DeviceType;
				public Byte DeviceDID;
				public UInt16 DeviceConnectorIndex;
		}
		/// <summary>
		/// A value-type field, so assigning to its members changes this object's own copy in place.
		/// </summary>
		private SPhysicalComponent _PhysicalComponent = new SPhysicalComponent();
		/// <summary>
		/// An owned reference that the LocationID property hands out and replaces; SetValues gives
		/// it a fresh instance rather than sharing the source's.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();
		#endregion Structure
		
		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public CPhysicalComponent()
		{
			
			// The struct's string starts as null. Setting it here gives Name a non-null value even
			// if an override of SetDefaultValues does not assign it.
			_PhysicalComponent.Name = String.Empty;
			// This is a virtual call from the constructor, so an override runs before a derived
			// class's constructor body has run.
			this.SetDefaultValues();
		}
		/// <summary>
		/// copy constructor
		/// </summary>
		public CPhysicalComponent( CPhysicalComponent physicalcomponent ) : this()
		{
			// this() has already applied the defaults, so SetValues overwrites them; a source
			// value that fails a setter's check leaves the default in place.
			this.SetValues( physicalcomponent );
		}
		
		#endregion Constructors
		
		#region Destructor
		/// <summary>
		/// Destructor
		/// </summary>
		~CPhysicalComponent()
		{
		}
		#endregion Destructor
		
		#region IPhysicalComponent Members
		#region Properties
		/// <summary>
		/// Gets or sets the value of Name
		/// </summary>
		public string Name
		{
			get { return _PhysicalComponent.Name; }
			set { 
				 // A value that fails its IsValid check leaves the stored value unchanged and
				 // raises no event. An accepted value raises PropertyChanged even when it equals
				 // the current one. Every validated setter below follows this pattern.
				 if( IsValidName( value ) ) { 
					 _PhysicalComponent.Name = value; 
					 OnPropertyChanged( "Name" ); 
				 }
			}
		}
		
		/// <summary>
		/// Name_Max matches the 256-character limit that IsValidName enforces.
		/// </summary>
		public static uint Name_Max { get { return 256;}}
		public static uint Name_Min { get { return 0;}}
		/// <summary>
		/// default value
		/// </summary>
		public static uint Name_Default { get { return 1;}}
		public static uint Name_Increment { get { return 1;}}
		/// <summary>
		/// number of decimal places
		/// </summary>
		public static byte Name_Precision { get { return 1;}}
		public static bool Name_ReadOnly { get { return false;}}
		public static uint Name_ArrayCount { get { return 0;}}
		public static string Name_Description { get { return "Name is the user defined name that will be given to an object.";}}
		/// <summary>
		/// PropertyID
		/// </summary>
		public static uint Name_PropertyID { get { return 0x00;}}
		
		/// <summary>
		/// Gets or sets the value of ID
		/// </summary>
		public uint ID
		{
			get { return _PhysicalComponent.ID; }
			set { 
				 if( IsValidID( value ) ) { 
					 _PhysicalComponent.ID = value; 
					 OnPropertyChanged( "ID" ); 
				 }
			}
		}
		
		/// <summary>
		/// 4294967040 is 255 below UInt32.MaxValue, so IsValidID rejects the top 255 values.
		/// </summary>
		public static uint ID_Max { get { return 4294967040;}}
		public static uint ID_Min { get { return 0;}}
		/// <summary>
		/// default value
		/// </summary>
		public static uint ID_Default { get { return 0;}}
		public static uint ID_Increment { get { return 1;}}
		/// <summary>
		/// number of decimal places
		/// </summary>
		public static byte ID_Precision { get { return 1;}}
		public static bool ID_ReadOnly { get { return false;}}
		public static uint ID_ArrayCount { get { return 0;}}
		public static string ID_Description { get { return "ID is a value that will uniquely identify an object.";}}
		/// <summary>
		/// PropertyID
		/// </summary>
		public static uint ID_PropertyID { get { return 0x9A;}}
		
		/// <summary>
		/// Gets or sets the value of X
		/// </summary>
		public float X
		{
			get { return _PhysicalComponent.X; }
			set { 
				 if( IsValidX( value ) ) { 
					 _PhysicalComponent.X = value; 
					 OnPropertyChanged( "X" ); 
				 }
			}
		}
		
		/// <summary>
		/// The range and step here match IsValidX, which accepts 0 to 50000 in steps of 0.01 with
		/// two decimal places.
		/// </summary>
		public static float X_Max { get { return 50000;}}
		public static float X_Min { get { return 0;}}
		/// <summary>
		/// default value
		/// </summary>
		public static float X_Default { get { return 1;}}
		public static float X_Increment { get { return 0.01F;}}
		/// <summary>
		/// number of decimal places
		/// </summary>
		public static byte X_Precision { get { return 2;}}
		public static bool X_ReadOnly { get { return false;}}
		public static uint X_ArrayCount { get { return 0;}}
		public static string X_Description { get { return "X is a value that represents the horizontal coordinate point.";}}
		/// <summary>
		/// PropertyID
		/// </summary>
		public static uint X_PropertyID { get { return 0x9B;}}
		
		/// <summary>
		/// Gets or sets the value of Y
		/// </summary>
		public float Y
		{
			get { return _PhysicalComponent.Y; }
			set { 
				 if( IsValidY( value ) ) { 
					 _PhysicalComponent.Y = value; 
					 OnPropertyChanged( "Y" ); 
				 }
			}
		}
		
		public static float Y_Max { get { return 50000;}}
		public static float Y_Min { get { return 0;}}
		/// <summary>
		/// default value
		/// </summary>
		public static float Y_Default { get { return 1;}}
		public static float Y_Increment { get { return 0.01F;}}
		/// <summary>
		/// number of decimal places
		/// </summary>
		public static byte Y_Precision { get { return 2;}}
		public static bool Y_ReadOnly { get { return false;}}
		public static uint Y_ArrayCount { get { return 0;}}
		public static string Y_Description { get { return "Y is a value that represents the vertical coordinate point.";}}
		/// <summary>
		/// PropertyID
		/// </summary>
		public static uint Y_PropertyID { get { return 0x9C;}}
		
		/// <summary>
		/// Gets or sets the value of PropertyID
		/// </summary>
		public uint PropertyID
		{
			get { return _PhysicalComponent.PropertyID; }
			set { 
				 if( IsValidPropertyID( value ) ) { 
					 _PhysicalComponent.PropertyID = value; 
					 OnPropertyChanged( "PropertyID" ); 
				 }
			}
		}
		
		public static uint PropertyID_Max { get { return 4294967040;}}
		public static uint PropertyID_Min { get { return 0;}}
		/// <summary>
		/// default value
		/// </summary>
		public static uint PropertyID_Default { get { return 0;}}
		public static uint PropertyID_Increment { get { return 1;}}
		/// <summary>
		/// number of decimal places
		/// </summary>
		public static byte PropertyID_Precision { get { return 1;}}
		public static bool PropertyID_ReadOnly { get { return false;}}
		public static uint PropertyID_ArrayCount { get { return 0;}}
		public static string PropertyID_Description { get { return "PropertyID will hold the enumeration for a property or overridden property.";}}
		/// <summary>
		/// PropertyID
		/// </summary>
		public static uint PropertyID_PropertyID { get { return 0x9E;}}
		
		/// <summary>
		/// Gets or sets the value of PLinkDeviceID
		/// </summary>
		public uint PLinkDeviceID
		{
			get { return _PhysicalComponent.PLinkDeviceID; }
			set { 
				 if( IsValidPLinkDeviceID( value ) ) { 
					 _PhysicalComponent.PLinkDeviceID = value; 
					 OnPropertyChanged( "PLinkDeviceID" ); 
				 }
			}
		}
		
		public static uint PLinkDeviceID_Max { get { return 4294967040;}}
		public static uint PLinkDeviceID_Min { get { return 0;}}
		/// <summary>
		/// default value
		/// </summary>
		public static uint PLinkDeviceID_Default { get { return 0;}}
		public static uint PLinkDeviceID_Increment { get { return 1;}}
		/// <summary>
		/// number of decimal places
		/// </summary>
		public static byte PLinkDeviceID_Precision { get { return 1;}}
		public static bool PLinkDeviceID_ReadOnly { get { return false;}}
		public static uint PLinkDeviceID_ArrayCount { get { return 0;}}
		public static string PLinkDeviceID_Description { get { return "PLinkDeviceID is the ID of the PLink device";}}
		/// <summary>
		/// PropertyID
		/// </summary>
		public static uint PLinkDeviceID_PropertyID { get { return 0x100cf;}}
		
		/// <summary>
		/// Gets or sets the value of DanteConnectorNumber
		/// </summary>
		public Int16 DanteConnectorNumber
		{
			get { return _PhysicalComponent.DanteConnectorNumber; }
			set { 
				 if( IsValidDanteConnectorNumber( value ) ) { 
					 _PhysicalComponent.DanteConnectorNumber = value; 
					 OnPropertyChanged( "DanteConnectorNumber" ); 
				 }
			}
		}
		
		/// <summary>
		/// The type is signed, so negatives can be represented, but IsValidDanteConnectorNumber
		/// rejects them along with anything above 32000.
		/// </summary>
		public static Int16 DanteConnectorNumber_Max { get { return 32000;}}
		public static Int16 DanteConnectorNumber_Min { get { return 0;}}
		/// <summary>
		/// default value
		/// </summary>
		public static Int16 DanteConnectorNumber_Default { get { return 0;}}
		public static Int16 DanteConnectorNumber_Increment { get { return 1;}}
		/// <summary>
		/// number of decimal places
		/// </summary>
		public static byte DanteConnectorNumber_Precision { get { return 1;}}
		public static bool DanteConnectorNumber_ReadOnly { get { return false;}}
		public static uint DanteConnectorNumber_ArrayCount { get { return 0;}}
		public static string DanteConnectorNumber_Description { get { return "DanteConnectorNumber is the number of the Dante connector";}}
		/// <summary>
		/// PropertyID
		/// </summary>
		public static uint DanteConnectorNumber_PropertyID { get { return 0x100d0;}}
		
		/// <summary>
		/// Gets or sets the value of DanteIndex
		/// </summary>
		public UInt16 DanteIndex
		{
			get { return _PhysicalComponent.DanteIndex; }
			set { 
				 if( IsValidDanteIndex( value ) ) { 
					 _PhysicalComponent.DanteIndex = value; 
					 OnPropertyChanged( "DanteIndex" ); 
				 }
			}
		}
		
		/// <summary>
		/// 65535 is UInt16.MaxValue, so this bound excludes no representable value.
		/// </summary>
		public static UInt16 DanteIndex_Max { get { return 65535;}}
		public static UInt16 DanteIndex_Min { get { return 0;}}
		/// <summary>
		/// default value
		/// </summary>
		public static UInt16 DanteIndex_Default { get { return 0;}}
		public static UInt16 DanteIndex_Increment { get { return 1;}}
		/// <summary>
		/// number of decimal places
		/// </summary>
		public static byte DanteIndex_Precision { get { return 1;}}
		public static bool DanteIndex_ReadOnly { get { return false;}}
		public static uint DanteIndex_ArrayCount { get { return 0;}}
		public static string DanteIndex_Description { get { return "Index of the channel in the Dante Connector";}}
		/// <summary>
		/// PropertyID
		/// </summary>
		public static uint DanteIndex_PropertyID { get { return 0x100d1;}}
		
		/// <summary>
		/// Gets or sets the value of PhysicalComponentType
		/// </summary>
		public UInt16 PhysicalComponentType
		{
			get { return _PhysicalComponent.PhysicalComponentType; }
			set { 
				 if( IsValidPhysicalComponentType( value ) ) { 
					 _PhysicalComponent.PhysicalComponentType = value; 
					 OnPropertyChanged( "PhysicalComponentType" ); 
				 }
			}
		}
		
		public static UInt16 PhysicalComponentType_Max { get { return 65535;}}
		public static UInt16 PhysicalComponentType_Min { get { return 0;}}
		/// <summary>
		/// default value
		/// </summary>
		public static UInt16 PhysicalComponentType_Default { get { return 0;}}
		public static UInt16 PhysicalComponentType_Increment { get { return 1;}}
		/// <summary>
		/// number of decimal places
		/// </summary>
		public static byte PhysicalComponentType_Precision { get { return 1;}}
		public static bool PhysicalComponentType_ReadOnly { get { return false;}}
		public static uint PhysicalComponentType_ArrayCount { get { return 0;}}
		public static string PhysicalComponentType_Description { get { return "Enumeration";}}
		/// <summary>
		/// PropertyID
		/// </summary>
		public static uint PhysicalComponentType_PropertyID { get { return 0x100d2;}}
		
		/// <summary>
		/// Gets or sets the value of DeviceType
		/// </summary>
		public UInt16 DeviceType
		{
			get { return _PhysicalComponent.DeviceType; }
			set { 
				 if( IsValidDeviceType( value ) ) { 
					 _PhysicalComponent.DeviceType = value; 
					 OnPropertyChanged( "DeviceType" ); 
				 }
			}
		}
		
		public static UInt16 DeviceType_Max { get { return 65535;}}
		public static UInt16 DeviceType_Min { get { return 0;}}
		/// <summary>
		/// default value
		/// </summary>
		public static UInt16 DeviceType_Default { get { return 0;}}
		public static UInt16 DeviceType_Increment { get { return 1;}}
		/// <summary>
		/// number of decimal places
		/// </summary>
		public static byte DeviceType_Precision { get { return 1;}}
		public static bool DeviceType_ReadOnly { get { return false;}}
		public static uint DeviceType_ArrayCount { get { return 0;}}
		public static string DeviceType_Description { get { return "Device Type of the owning device";}}
		/// <summary>
		/// PropertyID
		/// </summary>
		public static uint DeviceType_PropertyID { get { return 0x10139;}}
		
		/// <summary>
		/// Gets or sets the value of DeviceDID
		/// </summary>
		public Byte DeviceDID
		{
			get { return _PhysicalComponent.DeviceDID; }
			set { 
				 if( IsValidDeviceDID( value ) ) { 
					 _PhysicalComponent.DeviceDID = value; 
					 OnPropertyChanged( "DeviceDID" ); 
				 }
			}
		}
		
		public static Byte DeviceDID_Max { get { return 255;}}
		public static Byte DeviceDID_Min { get { return 0;}}
		/// <summary>
		/// default value
		/// </summary>
		public static Byte DeviceDID_Default { get { return 0;}}
		public static Byte DeviceDID_Increment { get { return 1;}}
		/// <summary>
		/// number of decimal places
		/// </summary>
		public static byte DeviceDID_Precision { get { return 1;}}
		public static bool DeviceDID_ReadOnly { get { return false;}}
		public static uint DeviceDID_ArrayCount { get { return 0;}}
		public static string DeviceDID_Description { get { return "Device DID";}}
		/// <summary>
		/// PropertyID
		/// </summary>
		public static uint DeviceDID_PropertyID { get { return 0x1013a;}}
		
		/// <summary>
		/// Gets or sets the value of DeviceConnectorIndex
		/// </summary>
		public UInt16 DeviceConnectorIndex
		{
			get { return _PhysicalComponent.DeviceConnectorIndex; }
			set { 
				 if( IsValidDeviceConnectorIndex( value ) ) { 
					 _PhysicalComponent.DeviceConnectorIndex = value; 
					 OnPropertyChanged( "DeviceConnectorIndex" ); 
				 }
			}
		}
		
		public static UInt16 DeviceConnectorIndex_Max { get { return 65535;}}
		public static UInt16 DeviceConnectorIndex_Min { get { return 0;}}
		/// <summary>
		/// default value
		/// </summary>
		public static UInt16 DeviceConnectorIndex_Default { get { return 0;}}
		public static UInt16 DeviceConnectorIndex_Increment { get { return 1;}}
		/// <summary>
		/// number of decimal places
		/// </summary>
		public static byte DeviceConnectorIndex_Precision { get { return 1;}}
		public static bool DeviceConnectorIndex_ReadOnly { get { return false;}}
		public static uint DeviceConnectorIndex_ArrayCount { get { return 0;}}
		public static string DeviceConnectorIndex_Description { get { return "Index of the connector";}}
		/// <summary>
		/// PropertyID
		/// </summary>
		public static uint DeviceConnectorIndex_PropertyID { get { return 0x1013e;}}
		
		/// <summary>
		/// Gets or sets the value of LocationID
		/// </summary>
		public CLocationID LocationID
		{
			get { return _LocationID; }
			// Assigns the given instance with no check and no PropertyChanged, so the caller and
			// this object share it afterwards.
			set { _LocationID = value; }
		}
		
		#endregion Properties
		#region Methods
		/// <summary>
		/// Set the object's values to the default values
		/// </summary>
		public virtual void SetDefaultValues()
		{
			// Each default goes through its setter, so every assignment here raises
			// PropertyChanged. X and Y start at 1, which matches X_Default and Y_Default.
			this.Name = @"";
			this.ID = 0;
			this.X = 1;
			this.Y = 1;
			this.PropertyID = 0;
			this.PLinkDeviceID = 0;
			this.DanteConnectorNumber = 0;
			this.DanteIndex = 0;
			this.PhysicalComponentType = 0;
			this.DeviceType = 0;
			this.DeviceDID = 0;
			this.DeviceConnectorIndex = 0;
			// Resets the existing LocationID in place rather than replacing it, so anyone holding
			// the same instance sees the reset.
			this.LocationID.SetDefaultValues();
		}
		/// <summary>
		/// Set the object's values to the given values
		/// </summary>
		public void SetValues( CPhysicalComponent physicalcomponent )
		{
			// Copies through the setters, so each field passes its own range check and raises
			// PropertyChanged. A null argument throws on this first access.
			Name = physicalcomponent.Name;
			ID = physicalcomponent.ID;
			X = physicalcomponent.X;
			Y = physicalcomponent.Y;
			PropertyID = physicalcomponent.PropertyID;
			PLinkDeviceID = physicalcomponent.PLinkDeviceID;
			DanteConnectorNumber = physicalcomponent.DanteConnectorNumber;
			DanteIndex = physicalcomponent.DanteIndex;
			PhysicalComponentType = physicalcomponent.PhysicalComponentType;
			DeviceType = physicalcomponent.DeviceType;
			DeviceDID = physicalcomponent.DeviceDID;
			DeviceConnectorIndex = physicalcomponent.DeviceConnectorIndex;
			// LocationID is deep-copied: the source's path is encoded to a payload and decoded
			// into a new CLocationID, so the two objects stop sharing one instance.
			C1Packet.SPayload localPayloadLocationID;
			physicalcomponent.LocationID.GetPayloadData( out localPayloadLocationID );
			LocationID = new CLocationID();
			LocationID.SetPayloadData( localPayloadLocationID, false );
		}
		/// <summary>
		/// Determines whether specified object is equal to the current object.
		/// </summary>
		public override bool Equals( object other )
		{
			bool isEqual;
			// Compares the backing fields directly plus LocationID through its own Equals. A null
			// or non-CPhysicalComponent argument fails the type test first, which short-circuits
			// to false.
			isEqual = (( other is CPhysicalComponent ) &&
					        ( this._PhysicalComponent.Name == ((CPhysicalComponent)other)._PhysicalComponent.Name )
							&& ( this._PhysicalComponent.ID == ((CPhysicalComponent)other)._PhysicalComponent.ID )
							&& ( this._PhysicalComponent.X == ((CPhysicalComponent)other)._PhysicalComponent.X )
							&& ( this._PhysicalComponent.Y == ((CPhysicalComponent)other)._PhysicalComponent.Y )
							&& ( this._PhysicalComponent.PropertyID == ((CPhysicalComponent)other)._PhysicalComponent.PropertyID )
							&& ( this._PhysicalComponent.PLinkDeviceID == ((CPhysicalComponent)other)._PhysicalComponent.PLinkDeviceID )
							&& ( this._PhysicalComponent.DanteConnectorNumber == ((CPhysicalComponent)other)._PhysicalComponent.DanteConnectorNumber )
							&& ( this._PhysicalComponent.DanteIndex == ((CPhysicalComponent)other)._PhysicalComponent.DanteIndex )
							&& ( this._PhysicalComponent.PhysicalComponentType == ((CPhysicalComponent)other)._PhysicalComponent.PhysicalComponentType )
							&& ( this._PhysicalComponent.DeviceType == ((CPhysicalComponent)other)._PhysicalComponent.DeviceType )
							&& ( this._PhysicalComponent.DeviceDID == ((CPhysicalComponent)other)._PhysicalComponent.DeviceDID )
							&& ( this._PhysicalComponent.DeviceConnectorIndex == ((CPhysicalComponent)other)._PhysicalComponent.DeviceConnectorIndex )
							&& ( this._LocationID.Equals( ((CPhysicalComponent)other)._LocationID ) ) );
			return isEqual;
		}
		/// <summary>
		/// Gets the hash code.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		/// <summary>
		/// Determines whether any of the object's properties is in range
		/// </summary>
		public virtual bool IsValid()
		{
			// A short-circuit OR that returns true as soon as one field passes its check. True
			// therefore does not mean every field is in range.
			return ( IsValidName( _PhysicalComponent.Name ) || IsValidID( _PhysicalComponent.ID ) || IsValidX( _PhysicalComponent.X ) || IsValidY( _PhysicalComponent.Y ) || IsValidPropertyID( _PhysicalComponent.PropertyID ) || IsValidPLinkDeviceID( _PhysicalComponent.PLinkDeviceID ) || IsValidDanteConnectorNumber( _PhysicalComponent.DanteConnectorNumber ) || IsValidDanteIndex( _PhysicalComponent.DanteIndex ) || IsValidPhysicalComponentType( _PhysicalComponent.PhysicalComponentType ) || IsValidDeviceType( _PhysicalComponent.DeviceType ) || IsValidDeviceDID( _PhysicalComponent.DeviceDID ) || IsValidDeviceConnectorIndex( _PhysicalComponent.DeviceConnectorIndex ) );
		}
		/// <summary>
		/// get object as a byte array
		/// </summary>
		public virtual bool GetPayloadData( out C1Packet.SPayload payload )
		{
			bool success = true;
			// The payload is initialized before the try, so the out parameter is set even when a
			// later step throws and false is returned.
			C1Packet.InitPayload( out payload, (ushort)Constants.EPayloadType.PhysicalComponent, 1 );
			try
			{
				// Name goes on the wire as its own nested payload with a header, so its length
				// varies with the string; the fixed fields start right after it.
				C1Packet.SPayload localPayloadName = C1Packet.CreateStringPayload( _PhysicalComponent.Name, 0 );
				C1Packet.SPayload localPayloadLocationID;
				_LocationID.GetPayloadData( out localPayloadLocationID );

				// Write cursor into payload.Payload; each field advances it by the bytes it wrote.
				uint bytesToConvert = 0;
				// The length must equal the sum of every write below. With the sizeof sizes matching
				// the BitConverter output, that is 4 bytes each for ID, X, Y, PropertyID and
				// PLinkDeviceID and 2 each for the next four 16-bit fields. Add 1 for DeviceDID
				// and 2 for DeviceConnectorIndex, for 31 fixed bytes. A 10-byte Name payload and a
				// 20-byte LocationID payload give 61.
				uint messageLength = localPayloadName.Header.PayloadLength + sizeof(uint) + sizeof(float) + sizeof(float) + sizeof(uint) + sizeof(uint) + sizeof(short) + sizeof(ushort) + sizeof(ushort) + sizeof(ushort) + sizeof(byte) + sizeof(ushort) + localPayloadLocationID.Header.PayloadLength;
				payload.Payload = new byte[ messageLength ];
				
				// Name
				C1Packet.PayloadToByteArray( localPayloadName ).CopyTo( payload.Payload, bytesToConvert );
				// The offset advances by the header's PayloadLength, so the array from
				// PayloadToByteArray must be exactly that long for the later fields to land in
				// place.
				bytesToConvert += localPayloadName.Header.PayloadLength;
				
				// ID
				BitConverter.GetBytes( _PhysicalComponent.ID ).CopyTo( payload.Payload, bytesToConvert );
				// BitConverter writes in the host's byte order, and the matching reads in
				// SetPayloadData use BitConverter as well.
				bytesToConvert += sizeof(uint);
				
				// X
				BitConverter.GetBytes( _PhysicalComponent.X ).CopyTo( payload.Payload, bytesToConvert );
				bytesToConvert += sizeof(float);
				
				// Y
				BitConverter.GetBytes( _PhysicalComponent.Y ).CopyTo( payload.Payload, bytesToConvert );
				bytesToConvert += sizeof(float);
				
				// PropertyID
				BitConverter.GetBytes( _PhysicalComponent.PropertyID ).CopyTo( payload.Payload, bytesToConvert );
				bytesToConvert += sizeof(uint);
				
				// PLinkDeviceID
				BitConverter.GetBytes( _PhysicalComponent.PLinkDeviceID ).CopyTo( payload.Payload, bytesToConvert );
				bytesToConvert += sizeof(uint);
				
				// DanteConnectorNumber
				BitConverter.GetBytes( _PhysicalComponent.DanteConnectorNumber ).CopyTo( payload.Payload, bytesToConvert );
				bytesToConvert += sizeof(short);
				
				// DanteIndex
				BitConverter.GetBytes( _PhysicalComponent.DanteIndex ).CopyTo( payload.Payload, bytesToConvert );
				bytesToConvert += sizeof(ushort);
				
				// PhysicalComponentType
				BitConverter.GetBytes( _PhysicalComponent.PhysicalComponentType ).CopyTo( payload.Payload, bytesToConvert );
				bytesToConvert += sizeof(ushort);
				
				// DeviceType
				BitConverter.GetBytes( _PhysicalComponent.DeviceType ).CopyTo( payload.Payload, bytesToConvert );
				bytesToConvert += sizeof(ushort);
				
				// DeviceDID
				payload.Payload[ bytesToConvert++ ] = _PhysicalComponent.DeviceDID;
				
				// DeviceConnectorIndex
				BitConverter.GetBytes( _PhysicalComponent.DeviceConnectorIndex ).CopyTo( payload.Payload, bytesToConvert );
				bytesToConvert += sizeof(ushort);
				
				// LocationID payload
				C1Packet.PayloadToByteArray( localPayloadLocationID ).CopyTo( payload.Payload, bytesToConvert );
				// A field added to the layout needs a write here, a term in messageLength and a
				// matching read in SetPayloadData at the same position.
				bytesToConvert += localPayloadLocationID.Header.PayloadLength;
				
				C1Packet.CalculatePayloadLength( ref payload );
			}
			catch
			{
				// Any exception, such as a CopyTo past the end of the array, is swallowed. The
				// caller sees only false, and the payload body may be partly written.
				success = false;
			}
			return success;
		}
		/// <summary>
		/// set object from a byte array payload
		/// </summary>
		public virtual bool SetPayloadData( C1Packet.SPayload payload, bool isCopy = false )
		{
			bool success = true;

			// A payload of any other type is rejected before any field changes.
			if( payload.Header.PayloadType == (ushort)Constants.EPayloadType.PhysicalComponent )
			{
				try
				{
					// Read cursor; it must step through the fields exactly as GetPayloadData wrote
					// them.
					uint bytesConverted = 0;
				
					// Name
					C1Packet.SPayload localPayloadName = C1Packet.ByteArrayToPayload( payload.Payload, ref bytesConverted );
					// With isCopy true, Name and ID are left as they were, while the fields after
					// them are still overwritten.
					if( !isCopy ) Name = Encoding.UTF8.GetString( localPayloadName.Payload );
					
					// ID
					if( !isCopy ) ID = BitConverter.ToUInt32( payload.Payload, (int) bytesConverted );
					// The offset advances whether or not ID was assigned, which keeps every later
					// read aligned.
					bytesConverted += sizeof(uint);
					
					// X
					X = BitConverter.ToSingle( payload.Payload, (int) bytesConverted );
					bytesConverted += sizeof(float);
					
					// Y
					Y = BitConverter.ToSingle( payload.Payload, (int) bytesConverted );
					bytesConverted += sizeof(float);
					
					// PropertyID
					PropertyID = BitConverter.ToUInt32( payload.Payload, (int) bytesConverted );
					bytesConverted += sizeof(uint);
					
					// PLinkDeviceID
					PLinkDeviceID = BitConverter.ToUInt32( payload.Payload, (int) bytesConverted );
					bytesConverted += sizeof(uint);
					
					// DanteConnectorNumber
					DanteConnectorNumber = BitConverter.ToInt16( payload.Payload, (int) bytesConverted );
					bytesConverted += sizeof(short);
					
					// DanteIndex
					DanteIndex = BitConverter.ToUInt16( payload.Payload, (int) bytesConverted );
					bytesConverted += sizeof(ushort);
					
					// PhysicalComponentType
					PhysicalComponentType = BitConverter.ToUInt16( payload.Payload, (int) bytesConverted );
					bytesConverted += sizeof(ushort);
					
					// DeviceType
					DeviceType = BitConverter.ToUInt16( payload.Payload, (int) bytesConverted );
					bytesConverted += sizeof(ushort);
					
					// DeviceDID
					DeviceDID = payload.Payload[ bytesConverted++ ];
					
					// DeviceConnectorIndex
					DeviceConnectorIndex = BitConverter.ToUInt16( payload.Payload, (int) bytesConverted );
					bytesConverted += sizeof(ushort);
					
					// Set LocationID payload
					if( !isCopy )
					{
						// LocationID is read last, from where DeviceConnectorIndex ended, and only
						// when isCopy is false; otherwise the current LocationID is kept.
						C1Packet.SPayload localPayloadLocationID = C1Packet.ByteArrayToPayload( payload.Payload, ref bytesConverted );
						_LocationID.SetPayloadData( localPayloadLocationID, isCopy );
					}
				}
				catch
				{
					success = false;
				}
			}
			else
			{
				success = false;
			}
			return success;
		}
	

		/// <summary>
		/// Builds this component's path by copying the parent's nodes and appending one node that
		/// carries this ID and the PhysicalComponent type. The node copies ID at the time of this
		/// call, so ID must already hold its final value. With two parent nodes, newNodes has three
		/// entries and Count becomes 3.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (addNode)
			{
				CIDNode newNode = new CIDNode();
				newNode.ObjectID = this.ID;
				newNode.Type = (byte)Constants.EObjects.PhysicalComponent;
				// A new array is built, so the caller's array itself is not modified; a null nodes
				// argument throws here.
				CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; i++)
				{
					newNodes[i] = nodes[i];
				}
				newNodes[newNodes.Length - 1] = newNode;

				// Count and IDNode must be set before the encode below, so that the measured
				// length includes the new node.
				this.LocationID.VersionNumber = 1;
				this.LocationID.Count = (byte)newNodes.Length;
				this.LocationID.IDNode = newNodes;
				// The encoded payload is used only for its header length, which becomes TotalSize.
				C1Packet.SPayload dummyPayload;
				this.LocationID.GetPayloadData(out dummyPayload);
				this.LocationID.TotalSize = dummyPayload.Header.PayloadLength;
			}
		}
		/// <summary>
		/// Treats this LocationID as a prefix of the requested path. With this path [A,B]: a
		/// request for [A,B] returns this object, [A,B,C] goes to GetLocalObjectFromChild, and
		/// [A,X] or [A] returns null.
		/// </summary>
		public virtual object GetLocalObject(CLocationID locationid)
		{
			object localObject = null;
			CLocationID thisLocationID = this.LocationID;

			// A request shorter than this path cannot name this object or anything below it.
			if (thisLocationID.Count <= locationid.Count)
			{
				bool matched = true;
				for (ushort i = 0; i < thisLocationID.Count; i++)
				{
					// Only the first thisLocationID.Count nodes are compared; any further nodes
					// address something below this component.
					if (!thisLocationID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						matched = false;
						break;
					}
				}

				if (matched)
				{
					if (locationid.Count > thisLocationID.Count)
					{
						localObject = GetLocalObjectFromChild(locationid);
					}
					else
					{
						localObject = this;
					}
				}
			}
			return localObject;
		}
		/// <summary>
		/// Uses the same prefix test as GetLocalObject. On an exact match with a CPhysicalComponent
		/// argument, it copies that object's values in through SetValues, which also replaces
		/// LocationID with a copy of the argument's.
		/// </summary>
		public virtual bool SetLocalObject(CLocationID locationid, object obj)
		{
			bool valueSet = false;
			CLocationID thisLocationID = this.LocationID;

			if (thisLocationID.Count <= locationid.Count)
			{
				bool matched = true;
				for (ushort i = 0; i < thisLocationID.Count; i++)
				{
					if (!thisLocationID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						matched = false;
						break;
					}
				}

				if (matched)
				{
					if (locationid.Count > thisLocationID.Count)
					{
						valueSet = SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						// An exact match with any other object type leaves valueSet false.
						if (obj is CPhysicalComponent)
						{
							this.SetValues( (CPhysicalComponent)obj );
							// True means SetValues ran, not that every value passed its setter's
							// check.
							valueSet = true;
						}
					}
				}
			}
			return valueSet;
		}
		/// <summary>
		/// Resolves the location first and reads a property only when that resolves to a
		/// CPhysicalComponent. An id with no case returns null, and value types come back boxed;
		/// DeviceDID, for example, comes back as a boxed Byte.
		/// </summary>
		public virtual object GetValue(CLocationID locationid, uint propertyid)
		{
			object thisObject = null;
			object localObject = GetLocalObject(locationid);

			if (localObject != null)
			{
				if (localObject is CPhysicalComponent)
				{
					switch (propertyid)
					{
      					case 0x00:       // Name
      						thisObject = Name;
      						break;
      					case 0x9A:       // ID
      						thisObject = ID;
      						break;
      					case 0x9B:       // X
      						thisObject = X;
      						break;
      					case 0x9C:       // Y
      						thisObject = Y;
      						break;
      					case 0x9E:       // PropertyID
      						thisObject = PropertyID;
      						break;
      					case 0x100cf:    // PLinkDeviceID
      						thisObject = PLinkDeviceID;
      						break;
      					case 0x100d0:    // DanteConnectorNumber
      						thisObject = DanteConnectorNumber;
      						break;
      					case 0x100d1:    // DanteIndex
      						thisObject = DanteIndex;
      						break;
      					case 0x100d2:    // PhysicalComponentType
      						thisObject = PhysicalComponentType;
      						break;
      					case 0x10139:    // DeviceType
      						thisObject = DeviceType;
      						break;
      					case 0x1013a:    // DeviceDID
      						thisObject = DeviceDID;
      						break;
      					case 0x1013e:    // DeviceConnectorIndex
      						thisObject = DeviceConnectorIndex;
      						break;
					}
				}
				else
				{
				}
			}
			return thisObject;
		}
		/// <summary>
		/// Converts value to the property's type with Convert before the setter's range check. A
		/// value that cannot convert, such as -1 for a UInt32 id, throws out of this method because
		/// nothing here catches it.
		/// </summary>
		public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool valueSet = false;
			object localObject = GetLocalObject(locationid);

			if (localObject != null)
			{
				if (localObject is CPhysicalComponent)
				{
					switch (propertyid)
					{
      					case 0x00:       // Name
      						Name = Convert.ToString( value );
      						break;
      					case 0x9A:       // ID
      						ID = Convert.ToUInt32( value );
      						break;
      					case 0x9B:       // X
      						X = Convert.ToSingle( value );
      						break;
      					case 0x9C:       // Y
      						Y = Convert.ToSingle( value );
      						break;
      					case 0x9E:       // PropertyID
      						PropertyID = Convert.ToUInt32( value );
      						break;
      					case 0x100cf:    // PLinkDeviceID
      						PLinkDeviceID = Convert.ToUInt32( value );
      						break;
      					case 0x100d0:    // DanteConnectorNumber
      						DanteConnectorNumber = Convert.ToInt16( value );
      						break;
      					case 0x100d1:    // DanteIndex
      						DanteIndex = Convert.ToUInt16( value );
      						break;
      					case 0x100d2:    // PhysicalComponentType
      						PhysicalComponentType = Convert.ToUInt16( value );
      						break;
      					case 0x10139:    // DeviceType
      						DeviceType = Convert.ToUInt16( value );
      						break;
      					case 0x1013a:    // DeviceDID
      						DeviceDID = Convert.ToByte( value );
      						break;
      					case 0x1013e:    // DeviceConnectorIndex
      						DeviceConnectorIndex = Convert.ToUInt16( value );
      						break;
					}
					// Set once the location resolves to a CPhysicalComponent, so it stays true
					// when no case matches or when the setter drops the value.
					valueSet = true;
				}
				else
				{
				}
			}
			return valueSet;
		}
		#endregion Methods
		#endregion IPhysicalComponent Members
		
		#region Local Methods
		
		/// <summary>
		/// Rejects only null and strings longer than 256 characters, counted in UTF-16 code units
		/// rather than encoded bytes. The empty string that SetDefaultValues assigns passes.
		/// </summary>
		protected bool IsValidName( string name )
		{
			bool isValid = true;
			if( name == null || name.Length < 0 || name.Length > 256 )
			{
				isValid = false;
			}
			return isValid;
		}
		
		/// <summary>
		/// For an unsigned value, the lower bound and the step test reject nothing, so only the
		/// upper bound decides: 4294967040 passes and 4294967041 fails. IsValidPropertyID and
		/// IsValidPLinkDeviceID work the same way.
		/// </summary>
		protected bool IsValidID( UInt32 id )
		{
			bool isValid = true;
			if( id < 0 || id > 4294967040 )
			{
				isValid = false;
			}
			else if( (id - 0) % 1 != 0 && id != 4294967040 )
			{
				isValid = false;
			}
			return isValid;
		}
		
		protected bool IsValidX( float x )
		{
			bool isValid = true;
			// Scales to thousandths and rounds to an Int64 so that the range and step tests work
			// on integers. For example, 12.34 becomes 12340, which lies within 0..50,000,000 and
			// is a multiple of 10, so it passes; 12.345 becomes 12345, which is not a multiple of
			// 10, so it fails. A value whose scaled form lies beyond Int64's range makes Convert
			// throw rather than return false.
			if( Convert.ToInt64( x*1000 ) < Convert.ToInt64( 0 ) || Convert.ToInt64( x*1000 ) > Convert.ToInt64( 50000*1000 ) )
			{
				isValid = false;
			}
			else if( Convert.ToInt64( x*1000 ) % Convert.ToInt64( 10 ) != 0 && x != 50000 )
			{
				isValid = false;
			}
			return isValid;
		}
		
		protected bool IsValidY( float y )
		{
			bool isValid = true;
			// Uses the same scaled range and 0.01 step test as IsValidX.
			if( Convert.ToInt64( y*1000 ) < Convert.ToInt64( 0 ) || Convert.ToInt64( y*1000 ) > Convert.ToInt64( 50000*1000 ) )
			{
				isValid = false;
			}
			else if( Convert.ToInt64( y*1000 ) % Convert.ToInt64( 10 ) != 0 && y != 50000 )
			{
				isValid = false;
			}
			return isValid;
		}
		
		protected bool IsValidPropertyID( UInt32 propertyid )
		{
			bool isValid = true;
			if( propertyid < 0 || propertyid > 4294967040 )
			{
				isValid = false;
			}
			else if( (propertyid - 0) % 1 != 0 && propertyid != 4294967040 )
			{
				isValid = false;
			}
			return isValid;
		}
		
		protected bool IsValidPLinkDeviceID( UInt32 plinkdeviceid )
		{
			bool isValid = true;
			if( plinkdeviceid < 0 || plinkdeviceid > 4294967040 )
			{
				isValid = false;
			}
			else if( (plinkdeviceid - 0) % 1 != 0 && plinkdeviceid != 4294967040 )
			{
				isValid = false;
			}
			return isValid;
		}
		
		protected bool IsValidDanteConnectorNumber( Int16 danteconnectornumber )
		{
			bool isValid = true;
			// The type is signed, so the lower bound does reject: -1 and 32001 fail, while 0 and
			// 32000 pass.
			if( danteconnectornumber < 0 || danteconnectornumber > 32000 )
			{
				isValid = false;
			}
			else if( (danteconnectornumber - 0) % 1 != 0 && danteconnectornumber != 32000 )
			{
				isValid = false;
			}
			return isValid;
		}
		
		protected bool IsValidDanteIndex( UInt16 danteindex )
		{
			bool isValid = true;
			// Every UInt16 lies within 0..65535 and is a multiple of 1, so every value passes.
			// IsValidPhysicalComponentType, IsValidDeviceType and IsValidDeviceConnectorIndex
			// behave the same way.
			if( danteindex < 0 || danteindex > 65535 )
			{
				isValid = false;
			}
			else if( (danteindex - 0) % 1 != 0 && danteindex != 65535 )
			{
				isValid = false;
			}
			return isValid;
		}
		
		protected bool IsValidPhysicalComponentType( UInt16 physicalcomponenttype )
		{
			bool isValid = true;
			if( physicalcomponenttype < 0 || physicalcomponenttype > 65535 )
			{
				isValid = false;
			}
			else if( (physicalcomponenttype - 0) % 1 != 0 && physicalcomponenttype != 65535 )
			{
				isValid = false;
			}
			return isValid;
		}
		
		protected bool IsValidDeviceType( UInt16 devicetype )
		{
			bool isValid = true;
			if( devicetype < 0 || devicetype > 65535 )
			{
				isValid = false;
			}
			else if( (devicetype - 0) % 1 != 0 && devicetype != 65535 )
			{
				isValid = false;
			}
			return isValid;
		}
		
		protected bool IsValidDeviceDID( Byte devicedid )
		{
			bool isValid = true;
			// Every Byte lies within 0..255, so every value passes.
			if( devicedid < 0 || devicedid > 255 )
			{
				isValid = false;
			}
			else if( (devicedid - 0) % 1 != 0 && devicedid != 255 )
			{
				isValid = false;
			}
			return isValid;
		}
		
		protected bool IsValidDeviceConnectorIndex( UInt16 deviceconnectorindex )
		{
			bool isValid = true;
			if( deviceconnectorindex < 0 || deviceconnectorindex > 65535 )
			{
				isValid = false;
			}
			else if( (deviceconnectorindex - 0) % 1 != 0 && deviceconnectorindex != 65535 )
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion Local Methods
		
		#region Other
		
		/// <summary>
		/// Compares only the location path, unlike Equals, which also compares every scalar field.
		/// </summary>
		public bool LocationIDEquals( CLocationID other )
		{
			bool isEqual = true;
			isEqual = this._LocationID.Equals( other );
			return isEqual;
		}
		/// <summary>
		/// Gets the local object from child.
		/// </summary>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			// This class has no children, so a location longer than this one resolves to null
			// here; a derived class overrides this hook to look below itself.
			return null;
		}
		/// <summary>
		/// The counterpart hook for SetLocalObject; here it reports that nothing was set for a
		/// location longer than this one.
		/// </summary>
		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			return false;
		}
		
		#endregion Other
		
		#region INotifyPropertyChanged Interface
		
		/// <summary>
		/// Raised with the property's name by each validated setter, only after the new value is
		/// stored.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fires the property changed event
		/// </summary>
		protected void OnPropertyChanged( string name )
		{
			// Handlers run synchronously on the thread that called the setter; with no
			// subscribers, nothing happens.
			if( PropertyChanged != null )
			{
				PropertyChanged( this, new PropertyChangedEventArgs( name ) );
			}
		}
		
		#endregion INotifyPropertyChanged Interface
	}
}
