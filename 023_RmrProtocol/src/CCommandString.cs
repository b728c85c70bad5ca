using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
	/// <summary>
	/// Holds a text command addressed by LocationID and serializes as payload type 96. Unlike
	/// CCommand it carries no ID or length fields.
	/// </summary>
	public class CCommandString : ICommandString, INotifyPropertyChanged
	{
		#region Constructor
		public CCommandString()
		{
			// Set before SetDefaultValues so the field is never null while the setter runs.
			_CommandString.CmdString = String.Empty;
			
			SetDefaultValues();
		}
		public CCommandString( CCommandString commandstring )
			:this()
		{
			SetValues( commandstring );
		}

		// destructor
		~CCommandString()
		{
		}
		#endregion

		#region Properties

		public string CmdString
		{   
			get 
			{ 
				return _CommandString.CmdString; 
			}
			set
			{
				// Null or text over 2000 UTF-16 chars is dropped silently and the old value stays.
				if( IsValidCmdString( value ) == true )
				{
					_CommandString.CmdString = value;

					// Notify any subscribers of the changed value.
					OnPropertyChanged( "CmdString" );
				}
			}
		}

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
		#endregion

		#region Min/Max/Increment
		static public uint CmdString_Max
		{
			get 
			{
				// Counted in chars, not encoded bytes.
				return 2000;
			}
		}
		/********************************************************************/
		static public uint CmdString_Min
		{
			get 
			{
				return 0;
			}
		}
		/********************************************************************/
		static public uint CmdString_Default
		{
			get 
			{
				return 1;
			}
		}
		/********************************************************************/
		static public uint CmdString_Increment
		{
			get 
			{
				return 1;
			}
		}
		/********************************************************************/
		static public byte CmdString_Precision
		{
			get 
			{
				return 1;
			}
		}
		/********************************************************************/
		static public bool CmdString_ReadOnly
		{
			get 
			{
				return false;
			}
		}
		/********************************************************************/
		static public uint CmdString_ArrayCount
		{
			get 
			{
				return 0;
			}
		}
		/********************************************************************/
		static public string CmdString_Description
		{
			get 
			{
				 return "Name is the user defined name that will be given to an object.";
			}
		}
		/********************************************************************/
		static public uint CmdString_PropertyID
		{
			get 
			{
				return 0x00010116;
			}
		}
		#endregion

		#region Public Methods
		virtual public void SetDefaultValues()
		{
			CmdString = "";

			LocationID.SetDefaultValues();
		}
		/********************************************************************/
		public void SetValues( CCommandString commandstring )
		{
			// Goes through the setter, so a source string that fails the check leaves this value
			// unchanged. LocationID is shared, not copied.
			CmdString = commandstring.CmdString;
			LocationID = commandstring.LocationID;
		}
		/********************************************************************/
		public override bool Equals( object other )
		{
			// String == is an ordinal, case-sensitive comparison.
			if( other is CCommandString && 
				_CommandString.CmdString == ((CCommandString)other)._CommandString.CmdString &&
				_LocationID.Equals( ((CCommandString)other)._LocationID ) )
			{
				return true;
			}
			return false;
		}
		/********************************************************************/
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		/********************************************************************/
		virtual public bool IsValid()
		{
			if( IsValidCmdString( _CommandString.CmdString ) == false )
			{
				return false;
			}
			return true;
		}
		/********************************************************************/
		virtual public bool GetPayloadData( out C1Packet.SPayload payload )
		{
			// Layout: string payload, then the LocationID payload.
			bool bSuccess = true;

			// Init the payload
			C1Packet.InitPayload( out payload, (ushort)Constants.EPayloadType.CommandString, 1 );
			try
			{
				// The CommandString is a string and the payload needs to be created as such.
				C1Packet.SPayload commandstringPayload =
					C1Packet.CreateStringPayload( _CommandString.CmdString, 0 );

				// Get the LocationID payload
				C1Packet.SPayload locationidPayload;
				_LocationID.GetPayloadData( out locationidPayload );

				// Get the total length of the payload data to copy over
				uint _uiPayloadCopyTo = 0;
				// Example: a 12 byte string payload and a 30 byte LocationID payload give 42
				// bytes.
				uint _uiPayloadSize = commandstringPayload.Header.PayloadLength + locationidPayload.Header.PayloadLength;

				// Create a new payload object to hold all of the data, and set its size
				payload.Payload = new byte[ _uiPayloadSize ];


				// Need to copy the CommandString over.
				C1Packet.PayloadToByteArray( commandstringPayload ).CopyTo( payload.Payload, _uiPayloadCopyTo );
				// Increment the offset in the payload so we can write over the data AFTER what we just wrote.
				_uiPayloadCopyTo = commandstringPayload.Header.PayloadLength;


				// Need to copy the LocationID over.
				C1Packet.PayloadToByteArray( locationidPayload ).CopyTo( payload.Payload, _uiPayloadCopyTo );
				// Increment the offset in the payload so we can write over the data AFTER what we just wrote.
				_uiPayloadCopyTo += locationidPayload.Header.PayloadLength;

				
				C1Packet.CalculatePayloadLength( ref payload );
			}
			catch
			{
				bSuccess = false;
			}

			return bSuccess;
		}
		/********************************************************************/
		virtual public bool SetPayloadData( C1Packet.SPayload payload, bool isCopy = false )
		{
			bool bSuccess = true;

			// Any other payload type is refused without touching this object.
			if( payload.Header.PayloadType == (ushort)Constants.EPayloadType.CommandString )
			{
				try
				{
					// Set the payload pointer (_uiPayloadPtr) to the first element in the payloads, which is the CmdString
					UInt32 _uiPayloadPtr = 0;
					// The text is decoded as UTF-8. Decoded text over 2000 chars is dropped by the
					// setter while the call still returns true.
					C1Packet.SPayload tmpPayload;

					// Get the CmdString payload from the payload and move the _uiPayloadPtr by the correct size
					tmpPayload = C1Packet.ByteArrayToPayload( payload.Payload, ref _uiPayloadPtr );
					// Set the "CmdString" to the proper string.
					CmdString =
						System.Text.Encoding.UTF8.GetString( tmpPayload.Payload );


					// With isCopy this object keeps its own address.
					if( isCopy == false )
					{
						// NOW, get the LocationID payload from the payload and move the _uiPayloadPtr by the correct size
						C1Packet.SPayload tmpLocationIDPayload = C1Packet.ByteArrayToPayload( payload.Payload, ref _uiPayloadPtr );
						// Apply that payload into the LocationID
						LocationID.SetPayloadData( tmpLocationIDPayload, isCopy );
					}
				}
				catch
				{
					bSuccess = false;
				}
			}
			else
			{
				bSuccess = false;
			}
			return bSuccess;
		}
		/********************************************************************/
		virtual public void SetLocationNodes( CIDNode[] nodes, bool addNode = true )
		{
			// Should we add the Node for this property?
			if( addNode == true )
			{
				// Init the ID Node for this CommandString.
				CIDNode nodeCommandString = new CIDNode();
				// ObjectID is always 1 here, while CCommand takes its CmdID.
				nodeCommandString.ObjectID = 1;
				nodeCommandString.Type = (ushort)Constants.EObjects.CommandString;

				// Change the size of the node array and append 1
				CIDNode[] idnode = new CIDNode[ nodes.Length + 1 ];

				// Copy what was passed in to the idnode
				for( int i = 0; i < nodes.Length; i++ )
				{
					idnode[ i ] = nodes[ i ];
				}

				// Append the id node for this CommandString onto this id node
				idnode[ idnode.Length - 1 ] = nodeCommandString;

				// Start the LocationID with new version numbers from here on down
				// VersionNumber is 1 byte
				LocationID.VersionNumber = 1;
				// NumberOfNodes is a hard coded one byte value
				LocationID.Count = (byte)idnode.Length;
				// Now copy the passed in ID_NODES into this LocationID
				LocationID.IDNode = idnode;
				// Reset the Location ID total size
				C1Packet.SPayload tmpLocationIDPayload;
				LocationID.GetPayloadData( out tmpLocationIDPayload );
				// Must follow the IDNode and Count updates, as the size is measured from them.
				LocationID.TotalSize = tmpLocationIDPayload.Header.PayloadLength;
			}
		}
		#endregion

		#region Local Object management functions
		/// <summary>
		/// Prefix match on the location path, as in CCommand.GetLocalObject.
		/// </summary>
		virtual public Object GetLocalObject( CLocationID locationid )
		{
			Object localobject = null;

			CLocationID _locationid = LocationID;

			if( _locationid.Count <= locationid.Count )
			{
				bool bEqual = true;
				for( ushort i = 0; i < _locationid.Count; i++ )
				{
					if( _locationid.IDNode[ i ].Equals( locationid.IDNode[ i ] ) == false )
					{
						bEqual = false;
						break;
					}
				}

				if( bEqual == true )
				{
					if( locationid.Count > _locationid.Count )
					{
						localobject = GetLocalObjectFromChild( locationid );
					}
					else
					{
						localobject = this;
					}
				}
			}

			return localobject;
		}
		/********************************************************************/
		virtual public bool SetLocalObject( CLocationID locationid, Object obj )
		{
			bool bSuccess = false;

			CLocationID _locationid = LocationID;

			if( _locationid.Count <= locationid.Count )
			{
				bool bEqual = true;
				for( ushort i = 0; i < _locationid.Count; i++ )
				{
					if( !_locationid.IDNode[ i ].Equals( locationid.IDNode[ i ] ) )
					{
						bEqual = false;
						break;
					}
				}

				if( bEqual == true )
				{
					if( locationid.Count > _locationid.Count )
					{
						bSuccess = SetLocalObjectToChild( locationid, obj );
					}
					else
					{
						// Only a whole CCommandString is applied. Other objects return false.
						if( obj is CCommandString )
						{
							SetValues( (CCommandString)obj );
							bSuccess = true;
						}
					}
				}
			}

			return bSuccess;
		}
		#endregion

		#region Test/Set property functions

		/********************************************************************/
		virtual public Object GetValue( CLocationID locationid, uint propertyid )
		{
			Object obj = null;

			object objLocal = GetLocalObject( locationid );
			if( objLocal != null )
			{
				if( objLocal is CCommandString )
				{
					switch( propertyid )
					{
					case 0x00010116:
						return CmdString;

					}
				}
			}
			return obj;
		}
		/********************************************************************/
		virtual public bool SetValue( CLocationID locationid, uint propertyid, Object value )
		{
			bool bSuccess = false;

			object objLocal = GetLocalObject( locationid );
			if( objLocal != null )
			{
				if( objLocal is CCommandString )
				{
					switch( propertyid )
					{
					case 0x00010116:
						// Convert.ToString turns a null value into an empty string, which passes
						// the check.
						CmdString = Convert.ToString( value );
						break;

					}
					// True even when the setter dropped the value or the ID is unknown.
					bSuccess = true;
				}
			}
			return bSuccess;
		}
		#endregion


		#region Local Functions

		/********************************************************************/
		protected bool IsValidCmdString( string cmdstring )
		{
			bool bReturn = true;

			// The null test must come first, since Length is read next.
			if( cmdstring == null ||
				cmdstring.Length < CmdString_Min ||
				cmdstring.Length > CmdString_Max )
			{
				bReturn = false;
			}
			return bReturn;
		}
		
		public bool LocationIDEquals( CLocationID other )
		{
			bool bReturn = true;

			bReturn = _LocationID.Equals( other );

			return bReturn;
		}


		virtual protected Object GetLocalObjectFromChild( CLocationID locationid )
		{
			return null;
		}

		virtual protected bool SetLocalObjectToChild( CLocationID locationid, Object obj )
		{
			bool bSuccess = false;

			return bSuccess;
		}
		#endregion


		#region Events
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged( String name )
		{
			if( null != PropertyChanged )
			{
				PropertyChanged( this, new PropertyChangedEventArgs( name ) );
			}
		}
		#endregion

        #region Vars

		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SCommandString
		{
			public string CmdString;
		}
		private SCommandString _CommandString = new SCommandString();

        private CLocationID _LocationID = new CLocationID();
        #endregion
	}
}
