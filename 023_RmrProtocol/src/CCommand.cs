using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
	/// <summary>
	/// Holds a binary command with its ID and declared length, addressed by LocationID, and
	/// serializes as payload type 56. The Cmd setter checks the blob against the current CmdLength,
	/// so set CmdLength before growing Cmd.
	/// </summary>
	public class CCommand : ICommand, INotifyPropertyChanged
	{
		#region Constructor
		/// <summary>
		/// CmdLength is zeroed and Cmd given an empty array before SetDefaultValues so the Cmd
		/// setter's check against CmdLength has defined values to read.
		/// </summary>
		public CCommand()
		{
			_Command.CmdLength = 0;			
			_Command.Cmd = new Byte[_Command.CmdLength];

			SetDefaultValues();
		}
		/// <summary>
		/// The default constructor runs first, so Cmd and LocationID already exist when SetValues
		/// copies into them.
		/// </summary>
		public CCommand( CCommand command )
			:this()
		{
			SetValues( command );
		}

		// destructor
		~CCommand()
		{
		}
		#endregion

		#region Properties
		public Byte[] Cmd
		{   
			get 
			{ 
				return _Command.Cmd; 
			}
			set
			{
				// An invalid value is dropped silently and raises no event. A null value throws in
				// IsValidCmd, which reads its Length.
				if( IsValidCmd( value ) == true )
				{
					_Command.Cmd = value;

					// Notify any subscribers of the changed value.
					OnPropertyChanged( "Cmd" );
				}
			}
		}

		public UInt16 CmdID
		{   
			get 
			{ 
				return _Command.CmdID; 
			}
			set
			{
				// Values outside 0..255 are dropped silently.
				if( IsValidCmdID( value ) == true )
				{
					_Command.CmdID = value;

					// Notify any subscribers of the changed value.
					OnPropertyChanged( "CmdID" );
				}
			}
		}

		public UInt32 CmdLength
		{   
			get 
			{ 
				return _Command.CmdLength; 
			}
			set
			{
				// Values outside 0..1048576 are dropped silently. Lowering CmdLength does not trim
				// a Cmd already stored.
				if( IsValidCmdLength( value ) == true )
				{
					_Command.CmdLength = value;

					// Notify any subscribers of the changed value.
					OnPropertyChanged( "CmdLength" );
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
				// Stores the reference, so the object passed in is shared, not copied. No change
				// event is raised.
				_LocationID = value;
			}
		}
		#endregion

		#region Min/Max/Increment
		static public uint Cmd_Max
		{
			get 
			{
				// 1048576 is 1024 * 1024 bytes, the same bound as CmdLength_Max.
				return 1048576;
			}
		}
		/********************************************************************/
		static public uint Cmd_Min
		{
			get 
			{
				return 0;
			}
		}
		/********************************************************************/
		static public uint Cmd_Default
		{
			get 
			{
				return 0;
			}
		}
		/********************************************************************/
		static public uint Cmd_Increment
		{
			get 
			{
				return 1;
			}
		}
		/********************************************************************/
		static public byte Cmd_Precision
		{
			get 
			{
				return 1;
			}
		}
		/********************************************************************/
		static public bool Cmd_ReadOnly
		{
			get 
			{
				return false;
			}
		}
		/********************************************************************/
		static public uint Cmd_ArrayCount
		{
			get 
			{
				return 0;
			}
		}
		/********************************************************************/
		static public string Cmd_Description
		{
			get 
			{
				 return "Command will hold a binary blob that is a command for the device or system to run.";
			}
		}
		/********************************************************************/
		static public uint Cmd_PropertyID
		{
			get 
			{
				// This ID, and those of CmdID and CmdLength, are repeated as case labels in
				// GetValue and SetValue and must be kept in step.
				return 0x00000071;
			}
		}
		/********************************************************************/
		static public UInt16 CmdID_Max
		{
			get 
			{
				return 255;
			}
		}
		/********************************************************************/
		static public UInt16 CmdID_Min
		{
			get 
			{
				return 0;
			}
		}
		/********************************************************************/
		static public UInt16 CmdID_Default
		{
			get 
			{
				return 0;
			}
		}
		/********************************************************************/
		static public UInt16 CmdID_Increment
		{
			get 
			{
				return 1;
			}
		}
		/********************************************************************/
		static public byte CmdID_Precision
		{
			get 
			{
				return 1;
			}
		}
		/********************************************************************/
		static public bool CmdID_ReadOnly
		{
			get 
			{
				return false;
			}
		}
		/********************************************************************/
		static public uint CmdID_ArrayCount
		{
			get 
			{
				return 0;
			}
		}
		/********************************************************************/
		static public string CmdID_Description
		{
			get 
			{
				 return "CommandID is the ID associated with the command";
			}
		}
		/********************************************************************/
		static public uint CmdID_PropertyID
		{
			get 
			{
				return 0x000100A6;
			}
		}
		/********************************************************************/
		static public uint CmdLength_Max
		{
			get 
			{
				return 1048576;
			}
		}
		/********************************************************************/
		static public uint CmdLength_Min
		{
			get 
			{
				return 0;
			}
		}
		/********************************************************************/
		static public uint CmdLength_Default
		{
			get 
			{
				return 0;
			}
		}
		/********************************************************************/
		static public uint CmdLength_Increment
		{
			get 
			{
				return 1;
			}
		}
		/********************************************************************/
		static public byte CmdLength_Precision
		{
			get 
			{
				return 1;
			}
		}
		/********************************************************************/
		static public bool CmdLength_ReadOnly
		{
			get 
			{
				return false;
			}
		}
		/********************************************************************/
		static public uint CmdLength_ArrayCount
		{
			get 
			{
				return 0;
			}
		}
		/********************************************************************/
		static public string CmdLength_Description
		{
			get 
			{
				 return "CommandLength will hold the length of a command.";
			}
		}
		/********************************************************************/
		static public uint CmdLength_PropertyID
		{
			get 
			{
				return 0x000100A7;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Cmd is set before CmdLength. An empty array passes the Cmd check whatever CmdLength
		/// holds.
		/// </summary>
		virtual public void SetDefaultValues()
		{
			Cmd = new Byte[0];
			CmdID = 0;
			CmdLength = 0;

			LocationID.SetDefaultValues();
		}
		/********************************************************************/
		public void SetValues( CCommand command )
		{
			// Writing the field directly skips the Cmd setter, so the copy is not checked against
			// this object's CmdLength and raises no Cmd event. The new array keeps later edits of
			// the source's bytes out of this object.
			_Command.Cmd = new byte[ command.Cmd.Length ];
			command.Cmd.CopyTo( Cmd, 0 );

			CmdID = command.CmdID;
			CmdLength = command.CmdLength;
			
			// The LocationID is copied through its payload, so each object keeps its own
			// CLocationID.
			C1Packet.SPayload locationidPayload;
			command.LocationID.GetPayloadData( out locationidPayload );
			LocationID.SetPayloadData( locationidPayload, false );
		}
		/********************************************************************/
		public override bool Equals( object other )
		{
			// The Cmd bytes are not compared, so two commands with different blobs but the same
			// ID, length and location are equal.
			if( other is CCommand && 
				_Command.CmdID == ((CCommand)other)._Command.CmdID &&
				_Command.CmdLength == ((CCommand)other)._Command.CmdLength &&
				_LocationID.Equals( ((CCommand)other)._LocationID ) )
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
			if( IsValidCmd( _Command.Cmd ) == false ||
				IsValidCmdID( _Command.CmdID ) == false ||
				IsValidCmdLength( _Command.CmdLength ) == false )
			{
				return false;
			}
			return true;
		}
		/********************************************************************/
		virtual public bool GetPayloadData( out C1Packet.SPayload payload )
		{
			// Layout: nested command payload of type 9, then CmdID as 2 bytes, then CmdLength as 4
			// bytes, then the LocationID payload. BitConverter writes in machine byte order.
			bool bSuccess = true;

			// Init the payload
			C1Packet.InitPayload( out payload, (ushort)Constants.EPayloadType.Command, 1 );
			try
			{
				// Create the command payload
				C1Packet.SPayload commandPayload;
				C1Packet.InitPayload( out commandPayload, (ushort)Constants.EPayloadType.VariableLengthByteArray, 1 );
				commandPayload.Payload = _Command.Cmd;
				C1Packet.CalculatePayloadLength( ref commandPayload );

				// Get the LocationID payload
				C1Packet.SPayload locationidPayload;
				_LocationID.GetPayloadData( out locationidPayload );

				// Get the total length of the payload data to copy over
				uint _uiPayloadCopyTo = 0;
				// Example: a 20 byte command payload and a 30 byte LocationID payload give 20 + 2
				// + 4 + 30 = 56 bytes. Every offset below comes from these same lengths.
				uint _uiPayloadSize = commandPayload.Header.PayloadLength + sizeof( UInt16 ) + sizeof( UInt32 ) + locationidPayload.Header.PayloadLength;

				// Create a new payload object to hold all of the data, and set its size
				payload.Payload = new byte[ _uiPayloadSize ];


				// Need to copy the Command over.
				C1Packet.PayloadToByteArray( commandPayload ).CopyTo( payload.Payload, _uiPayloadCopyTo );
				// Increment the offset in the payload so we can write over the data AFTER what we just wrote.
				_uiPayloadCopyTo = commandPayload.Header.PayloadLength;

				// Need to copy the CommandID over.
				System.BitConverter.GetBytes( _Command.CmdID ).CopyTo( payload.Payload, _uiPayloadCopyTo );
				// Increment the offset in the payload so we can write over the data AFTER what we just wrote.
				_uiPayloadCopyTo += sizeof( UInt16 );

				// Need to copy the CommandLength over.
				System.BitConverter.GetBytes( _Command.CmdLength ).CopyTo( payload.Payload, _uiPayloadCopyTo );
				// Increment the offset in the payload so we can write over the data AFTER what we just wrote.
				_uiPayloadCopyTo += sizeof( UInt32 );

				// Need to copy the LocationID over.
				C1Packet.PayloadToByteArray( locationidPayload ).CopyTo( payload.Payload, _uiPayloadCopyTo );
				// Increment the offset in the payload so we can write over the data AFTER what we just wrote.
				_uiPayloadCopyTo += locationidPayload.Header.PayloadLength;

				
				// Runs last, once the buffer is filled. Any exception above returns false with
				// payload partly built.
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

			// Any other payload type is refused without touching this object. Reads must follow
			// the order GetPayloadData writes.
			if( payload.Header.PayloadType == (ushort)Constants.EPayloadType.Command )
			{
				try
				{
					// Set the payload pointer (_uiPayloadPtr) to the first element in the payloads, which is the Cmd
					UInt32 _uiPayloadPtr = 0;
					// CmdLength is first set to the blob's length because the Cmd setter rejects a
					// blob longer than the current CmdLength. The transmitted CmdLength then
					// replaces it. If that value is over 1048576 it is dropped and the blob length
					// stays.
					C1Packet.SPayload tmpPayload;

					// Get the Cmd byte array payload from the payload and move the _uiPayloadPtr by the correct size
					tmpPayload = C1Packet.ByteArrayToPayload( payload.Payload, ref _uiPayloadPtr );

					// Set the "Cmd_Length" variable to the value of the CmdLength
					this.CmdLength = (uint)tmpPayload.Payload.Length;
					// Set the "Cmd" variable to the value of the Cmd
					this.Cmd = tmpPayload.Payload;

					// Set the "CmdID" variable to the value of the next 2 bytes of the payload.
					this.CmdID = BitConverter.ToUInt16( payload.Payload, (int)_uiPayloadPtr );
					// Moves past the 2 byte CmdID.
					_uiPayloadPtr += sizeof( UInt16 );
					// Set the "CmdLength" variable to the value of the next 4 bytes of the payload.
					this.CmdLength = BitConverter.ToUInt32( payload.Payload, (int)_uiPayloadPtr );
					_uiPayloadPtr += sizeof( UInt32 );


					// With isCopy the LocationID bytes are not read, so this object keeps its own
					// address.
					if( isCopy == false )
					{
						// NOW, get the LocationID byte array payload from the payload and move the _uiPayloadPtr by the correct size
						C1Packet.SPayload tmpLocationIDPayload = C1Packet.ByteArrayToPayload( payload.Payload, ref _uiPayloadPtr );
						// Apply that payload into the LocationID
						LocationID.SetPayloadData( tmpLocationIDPayload, isCopy );
					}
				}
				catch
				{
					// A short buffer ends up here. Fields read before the failure keep their new
					// values.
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
				// Init the ID Node for this Command.
				CIDNode nodeCommand = new CIDNode();
				// The node takes the current CmdID, so CmdID must be set before this is called.
				nodeCommand.ObjectID = this.CmdID;
				nodeCommand.Type = (ushort)Constants.EObjects.Command;

				// Change the size of the node array and append 1
				CIDNode[] idnode = new CIDNode[ nodes.Length + 1 ];

				// Copy what was passed in to the idnode
				for( int i = 0; i < nodes.Length; i++ )
				{
					idnode[ i ] = nodes[ i ];
				}

				// Append the id node for this Command onto this id node
				idnode[ idnode.Length - 1 ] = nodeCommand;

				// Start the LocationID with new version numbers from here on down
				// VersionNumber is 1 byte
				LocationID.VersionNumber = 1;
				// NumberOfNodes is a hard coded one byte value
				LocationID.Count = (byte)idnode.Length;
				// Now copy the passed in ID_NODES into this LocationID
				LocationID.IDNode = idnode;
				// Reset the Location ID total size
				C1Packet.SPayload tmpLocationIDPayload;
				// TotalSize comes from the serialized length, so it must follow the IDNode and
				// Count updates.
				LocationID.GetPayloadData( out tmpLocationIDPayload );
				LocationID.TotalSize = tmpLocationIDPayload.Header.PayloadLength;
			}
		}
		#endregion

		#region Local Object management functions
		/// <summary>
		/// Matches this object's path as a prefix of the request. Equal length returns this, a
		/// longer request goes to the child lookup, and a shorter or differing one gives null.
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
						// Only a whole CCommand is applied. Any other object returns false.
						if( obj is CCommand )
						{
							SetValues( (CCommand)obj );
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
				if( objLocal is CCommand )
				{
					// An unknown property ID returns null.
					switch( propertyid )
					{
					case 0x00000071:
						return Cmd;

					case 0x000100A6:
						return CmdID;

					case 0x000100A7:
						return CmdLength;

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
				if( objLocal is CCommand )
				{
					switch( propertyid )
					{
					case 0x00000071:
						// A value of the wrong type throws here. Convert.ToUInt16 and
						// Convert.ToUInt32 throw on values out of their range. Nothing here
						// catches these.
						Cmd = (byte[])value;
						break;
					
					case 0x000100A6:
						CmdID = Convert.ToUInt16( value );
						break;

					case 0x000100A7:
						CmdLength = Convert.ToUInt32( value );
						break;

					}
					// True means the address matched, not that the value was stored. The setters
					// drop invalid values silently, and unknown IDs change nothing.
					bSuccess = true;
				}
			}
			return bSuccess;
		}
		#endregion


		#region Local Functions

		/********************************************************************/
		protected bool IsValidCmd( byte[] cmd )
		{
			bool bReturn = true;

			// The blob may not be longer than the current CmdLength nor longer than Cmd_Max.
			if( cmd.Length > _Command.CmdLength ||
				cmd.Length > Cmd_Max )
			{
				bReturn = false;
			}
			return bReturn;
		}
		/********************************************************************/
		protected bool IsValidCmdID( UInt16 cmdid )
		{
			bool bReturn = true;
			// With Min 0 and Increment 1, only the upper bound can reject a value. For example,
			// 256 fails.
			if( cmdid < CmdID_Min || cmdid > CmdID_Max )
			{
				bReturn = false;
			}
			else if( ( cmdid - CmdID_Min ) % CmdID_Increment != 0 &&
				cmdid != CmdID_Max )
			{
				bReturn = false;
			}
			return bReturn;
		}
		/********************************************************************/
		protected bool IsValidCmdLength( UInt32 cmdlength )
		{
			bool bReturn = true;
			if( cmdlength < CmdLength_Min || cmdlength > CmdLength_Max )
			{
				bReturn = false;
			}
			else if( ( cmdlength - CmdLength_Min ) % CmdLength_Increment != 0 &&
				cmdlength != CmdLength_Max )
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


		/// <summary>
		/// Has no children and returns null. A type with children overrides this.
		/// </summary>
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

		/// <summary>
		/// The wire layout is built by GetPayloadData, not taken from this struct.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SCommand
		{
			public Byte[] Cmd;
			public UInt16 CmdID;
			public UInt32 CmdLength;
		}
		/// <summary>
		/// Kept as a field so writes through _Command change the stored struct rather than a copy.
		/// </summary>
		private SCommand _Command = new SCommand();

        private CLocationID _LocationID = new CLocationID();
        #endregion
	}
}
