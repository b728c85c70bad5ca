using System;
using System.Collections.Generic;
using System.Linq;


namespace DorbeMex
{
	/// <summary>
	/// A Command Comprising a BOX value
	/// </summary>
	public class CBOXCmd : IBOXCmd, System.ComponentModel.INotifyPropertyChanged
	{
		#region Data Members
		/// <summary>
		/// The BOX associated with this command
		/// </summary>
		CBOX _BOX = new CBOX();

		/// <summary>
		/// Accessor And Mutator For The BOX
		/// </summary>
		public CBOX BOX
		{
			// This returns the held instance itself, so a caller's changes affect this command
			// directly.
			get { return _BOX; }
            // Any instance, including null, is accepted without validation or a PropertyChanged
            // event.
            set { _BOX = value; }
		}
		#endregion

		#region Init

		/// <summary>
		/// Constructor
		/// </summary>
		public CBOXCmd()
		{
			SetDefaultValues();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="boxcmd">The CBOXCmd To Copy</param>
		public CBOXCmd( CBOXCmd boxcmd ) : this()
		{
			// this() builds and defaults a fresh box first, and SetValues then loads it from the other box.
			SetValues( boxcmd );
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~CBOXCmd( )
		{
			
		}

		/// <summary>
		/// Set Values To Their Defaults
		/// </summary>		
		public virtual void SetDefaultValues()
		{
			BOX.SetDefaultValues();
			// A command's box defaults to ID 1, where a plain CBOX defaults to 0.
			BOX.ID = 1;
		}

		/// <summary>
		/// Copy The Fields Of Another CBOXCmd Into This
		/// </summary>
		/// <param name="boxcmd">The CBOXCmd To Copy</param>
		public void SetValues( CBOXCmd boxcmd )
		{
			// This copies the box's data into this command's own CBOX, so the two commands stay
			// independent.
			C1Packet.SPayload payload;
			boxcmd.BOX.GetPayloadData( out payload );
			BOX.SetPayloadData( payload );
		}

		/// <summary>
		/// Compare Two Objects
		/// </summary>
		/// <param name="other">The object</param>
		/// <returns>True if the objects have the same type and data, False otherwise</returns>
		public override bool Equals( object other )
		{
			// Equality is decided entirely by the boxes, so their IDs are compared as well.
			return 
				( other is CBOXCmd ) &&
				_BOX.Equals( ((CBOXCmd)other)._BOX );
		}

		/// <summary>
		/// Get Hash Code
		/// </summary>
		/// <returns>Hash Code</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Version of Equals that allows specifying a CBOX
		/// </summary>
		/// <param name="other">The object to compare with</param>
		/// <returns>true if this equals other</returns>
		public bool BOXEquals( CBOX other )
		{
			// A null other gives false, because CBOX.Equals tests the type first.
			return _BOX.Equals( other );
		}

		///<summary>
		/// Is the command valid
		/// </summary>
		/// <returns>True if the command is valid, false otherwise</returns>
		public virtual bool IsValid()
		{
			// This always returns true, whatever the box holds.
			return 
				true;
		}

		/// <summary>
		/// Returns the protocol packet data portion of the object
		/// </summary>
		/// <returns>The packet containing the object data</returns>
		public virtual C1Packet.SPacket GetPacketData()
		{
			C1Packet.SPacket packet;
			// Packet type 7 wraps the box's type 14 payload. SetPacketData and
			// GetEPACommandTypeString use the same 7.
			C1Packet.InitPacket( out packet, (ushort)Constants.EPayloadType.BOXCmd, 1);
			C1Packet.SPayload payload;

			BOX.GetPayloadData( out payload );
			uint offset = 0;
			// The array is sized from the payload header, so PayloadToByteArray must produce
			// exactly PayloadLength bytes.
			uint totalSize = payload.Header.PayloadLength;
			packet.Payload.Payload = new byte[totalSize];

			C1Packet.PayloadToByteArray( payload ).CopyTo( packet.Payload.Payload, offset );
			offset += payload.Header.PayloadLength;

			C1Packet.CalculatePacketLength( ref packet );
			return packet;
		}

		/// <summary>
		/// Loads the output structure from the input packet
		/// </summary>
		/// <param name="packet">The input packet to be loaded from</param>
		/// <returns>True if the object was loaded from the packet, false otherwise</returns>
		public virtual bool SetPacketData( C1Packet.SPacket packet )
		{
			bool returnValue = true;

			if( (ushort)Constants.EPayloadType.BOXCmd == packet.Payload.Header.PayloadType )
			{
				try
				{
					uint offset = 0;
					// The nested payload is read from the start of the packet data.
					C1Packet.SPayload payload = C1Packet.ByteArrayToPayload( packet.Payload.Payload, ref offset );
					// isCopy is left false, so the ID carried in the packet replaces the box's ID.
					BOX.SetPayloadData( payload );
				}
				catch//supress any processing exceptions
				{
					returnValue = false;
				}
			}
			else
			{
				returnValue = false;
			}
			return returnValue;
		}

		/// <summary>
		/// Return the command type portion of the EPA command
		/// </summary>
		/// <param name="commandType">The command type retrieved</param>
		public virtual void GetEPACommandTypeString( ref string commandType )
		{
			commandType = 7.ToString();
		}

		/// <summary>
		/// Return the payload length portion of the EPA command
		/// </summary>
		/// <param name="payloadLength">The payload length of the command</param>
		public virtual void GetEPACommandPayloadLength( ref string payloadLength )
		{
			_BOX.GetEPAPayloadLength( ref payloadLength );
		}

		/// <summary>
		/// Return the payload portion of the EPA command
		/// </summary>
		/// <param name="payload">The next portion of the payload of the command</param>
		public virtual void GetEPACommandPayload( ref string payload )
		{
			// The output is cleared first, so this result holds only this command's payload, while
			// CBOX's version appends.
			payload = String.Empty; 
			_BOX.GetEPACommandPayload( ref payload );
		}

		/// <summary>
		/// Sets the entire EPA command from an EPAP string
		/// </summary>
		/// <param name="payload">The entire command payload</param>
		public virtual void SetEPACommandPayload( string payload )
		{
			_BOX.SetEPACommandPayload( payload );
		}
		#endregion

		#region Observable Implementation
		
		/// <summary>
		/// Observable value changed event
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Notify observers that a property has has been changed
		/// </summary>
		/// <param name="name">The name of the property</param>
		protected void OnPropertyChanged( string name )
		{
			if( PropertyChanged != null )
				PropertyChanged( this, new System.ComponentModel.PropertyChangedEventArgs( name ) );
		}
		#endregion
	}

	
}
