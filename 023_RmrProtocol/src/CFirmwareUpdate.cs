/*
 * Holds a firmware update record: a name, a success flag, the firmware bytes and their length, a
 * message, a firmware type and a timed event. GetPacketData builds a whole packet whose payload
 * interleaves nested string, byte-array and timed-event payloads with fixed-size fields, and
 * SetPacketData reads them back in the same order. Setters validate before storing and raise
 * PropertyChanged only when a value is kept. IsValidFirmware rejects an array longer than the
 * current FirmwareLength, so FirmwareLength must be large enough before Firmware is assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;

namespace RmrProtocol
{
	//Implements a store for FirmwareUpdate objects.
	public class CFirmwareUpdate : IFirmwareUpdate, INotifyPropertyChanged {
		//Private data structure that holds the data read and written over the network.
		[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1 )]
		private struct SFirmwareUpdate {
			public string   Name;
			public bool   SuccessStatus;
			/// <summary>
			/// The byte array is sent as its own nested payload, and FirmwareLength is sent
			/// separately as a 4-byte field.
			/// </summary>
			public byte[]   Firmware;
			public uint   FirmwareLength;
			public string   Message;
			public ushort   FirmwareType;
		};

		private SFirmwareUpdate _FirmwareUpdate = new SFirmwareUpdate();
		private CTimedEvent 	_TimedEvent     = new CTimedEvent();

		public CFirmwareUpdate() {
			_FirmwareUpdate.Name = string.Empty;
			_FirmwareUpdate.FirmwareLength = 0;
			_FirmwareUpdate.Firmware = new byte[_FirmwareUpdate.FirmwareLength];
			_FirmwareUpdate.Message = string.Empty;

			SetDefaultValues();
		}
		public CFirmwareUpdate( CFirmwareUpdate firmwareupdate ) : this() {
			SetValues( firmwareupdate );
		}
		~CFirmwareUpdate() {
		}
		public string Name {
			get 
			{
				return _FirmwareUpdate.Name;
			}
			set 
			{
				// Names that are null or longer than 256 characters are dropped silently; the
				// other setters work the same way.
				if ( IsValidName( value ) )
				{
					_FirmwareUpdate.Name = value; 
					OnPropertyChanged( "Name" ); 
				}
			}
		}
		public bool SuccessStatus {
			get 
			{
				return _FirmwareUpdate.SuccessStatus;
			}
			set 
			{
				if ( IsValidSuccessStatus( value ) )
				{
					_FirmwareUpdate.SuccessStatus = value; 
					OnPropertyChanged( "SuccessStatus" ); 
				}
			}
		}
		public byte[] Firmware {
			get 
			{
				return _FirmwareUpdate.Firmware;
			}
			set 
			{
				// This setter accepts an array only if it is no longer than the stored
				// FirmwareLength. For example, with FirmwareLength 0 a 100-byte array is ignored.
				if ( IsValidFirmware( value ) )
				{
					_FirmwareUpdate.Firmware = value; 
					OnPropertyChanged( "Firmware" ); 
				}
			}
		}
		public uint FirmwareLength {
			get 
			{
				return _FirmwareUpdate.FirmwareLength;
			}
			set 
			{
				if ( IsValidFirmwareLength( value ) )
				{
					_FirmwareUpdate.FirmwareLength = value; 
					OnPropertyChanged( "FirmwareLength" ); 
				}
			}
		}
		public string Message {
			get 
			{
				return _FirmwareUpdate.Message;
			}
			set 
			{
				if ( IsValidMessage( value ) )
				{
					_FirmwareUpdate.Message = value; 
					OnPropertyChanged( "Message" ); 
				}
			}
		}
		public ushort FirmwareType {
			get 
			{
				return _FirmwareUpdate.FirmwareType;
			}
			set 
			{
				if ( IsValidFirmwareType( value ) )
				{
					_FirmwareUpdate.FirmwareType = value; 
					OnPropertyChanged( "FirmwareType" ); 
				}
			}
		}
		public CTimedEvent TimedEvent {
			get
			{
				return _TimedEvent;
			}
			set
			{
				_TimedEvent = value;
			}
		}
		//Set the FirmwareUpdate values to their default values.
		public virtual void SetDefaultValues()
		{
			// The empty array passes the length check because FirmwareLength is still 0.
			Name = "";
			SuccessStatus = false;
			Firmware = new byte[0];
			FirmwareLength = 0;
			Message = "";
			FirmwareType = 0;
			TimedEvent.SetDefaultValues();
			// After the timed event is reset to its defaults, its ID is set to 1.
			TimedEvent.ID = 1;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged( string name )
		{
			if( PropertyChanged != null )
			{
				PropertyChanged( this, new PropertyChangedEventArgs( name ) );
			}
		}

		//Copy the values of another FirmwareUpdate object into this one.
		public void SetValues( CFirmwareUpdate firmwareupdate )
		{
			Name = firmwareupdate.Name;
			SuccessStatus = firmwareupdate.SuccessStatus;
			// The array is written to the backing field directly, so the copy does not depend on
			// this object's current FirmwareLength. The bytes are copied into a new array rather
			// than shared.
			_FirmwareUpdate.Firmware = new byte[firmwareupdate.Firmware.Length];
			firmwareupdate.Firmware.CopyTo( Firmware, 0 );
			FirmwareLength = firmwareupdate.FirmwareLength;
			Message = firmwareupdate.Message;
			FirmwareType = firmwareupdate.FirmwareType;
			// The timed event is duplicated through its copy constructor instead of sharing the
			// source's instance.
			TimedEvent = new CTimedEvent( firmwareupdate.TimedEvent );
		}

		//Compare this FirmwareUpdate object with another for equality.
		public override bool Equals( object other )
		{
			return	other is CFirmwareUpdate &&
					(_FirmwareUpdate.Name == ((CFirmwareUpdate)other)._FirmwareUpdate.Name) &&
					(_FirmwareUpdate.SuccessStatus == ((CFirmwareUpdate)other)._FirmwareUpdate.SuccessStatus) &&
					(_FirmwareUpdate.FirmwareLength == ((CFirmwareUpdate)other)._FirmwareUpdate.FirmwareLength) &&
					(_FirmwareUpdate.Message == ((CFirmwareUpdate)other)._FirmwareUpdate.Message) &&
					(_FirmwareUpdate.FirmwareType == ((CFirmwareUpdate)other)._FirmwareUpdate.FirmwareType) &&
					(_TimedEvent.Equals(((CFirmwareUpdate)other)._TimedEvent));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		//Check for valid RoomR formatting.
		public virtual bool IsValid()
		{
			return	!( 
						!IsValidName( _FirmwareUpdate.Name ) ||
						!IsValidSuccessStatus( _FirmwareUpdate.SuccessStatus ) ||
						!IsValidFirmware( _FirmwareUpdate.Firmware ) ||
						!IsValidFirmwareLength( _FirmwareUpdate.FirmwareLength ) ||
						!IsValidMessage( _FirmwareUpdate.Message ) ||
						!IsValidFirmwareType( _FirmwareUpdate.FirmwareType ) 
					 ); 
		}

		//Package the object into a packet object for transmission.
		public virtual C1Packet.SPacket GetPacketData()
		{
			C1Packet.SPacket packet;

			// The packet is typed FirmwareUpdate, and SetPacketData checks for this same type.
			C1Packet.InitPacket( out packet, (ushort)Constants.EPayloadType.FirmwareUpdate, 1 );
			C1Packet.SPayload namepayload = C1Packet.CreateStringPayload( _FirmwareUpdate.Name, 0 );
			C1Packet.SPayload firmwarepayload;

			// The firmware payload refers to the stored array itself rather than to a copy.
			C1Packet.InitPayload( out firmwarepayload, (ushort)Constants.EPayloadType.VariableLengthByteArray, 1 );
			firmwarepayload.Payload = _FirmwareUpdate.Firmware;
			C1Packet.CalculatePayloadLength( ref firmwarepayload );

			C1Packet.SPayload messagepayload = C1Packet.CreateStringPayload( _FirmwareUpdate.Message, 0 );
			C1Packet.SPayload timedeventpayload;
			_TimedEvent.GetPayloadData( out timedeventpayload );

			uint index = 0;
			// The buffer size is the sum of the nested payloads' header lengths plus 1 byte for
			// the flag, 4 for FirmwareLength and 2 for FirmwareType.
			uint payloadlength = namepayload.Header.PayloadLength + sizeof( bool ) + firmwarepayload.Header.PayloadLength + sizeof( uint ) + messagepayload.Header.PayloadLength + sizeof( ushort ) + timedeventpayload.Header.PayloadLength;
			packet.Payload.Payload = new byte[payloadlength];
			C1Packet.PayloadToByteArray( namepayload ).CopyTo( packet.Payload.Payload, index );
			index += namepayload.Header.PayloadLength;

			// BitConverter gives one byte for a bool.
			BitConverter.GetBytes( _FirmwareUpdate.SuccessStatus ).CopyTo( packet.Payload.Payload, index );
			index += sizeof( bool );

			C1Packet.PayloadToByteArray( firmwarepayload ).CopyTo( packet.Payload.Payload, index );
			index += firmwarepayload.Header.PayloadLength;

			BitConverter.GetBytes( _FirmwareUpdate.FirmwareLength ).CopyTo( packet.Payload.Payload, index );
			index += sizeof( uint );

			C1Packet.PayloadToByteArray( messagepayload ).CopyTo( packet.Payload.Payload, index );
			index += messagepayload.Header.PayloadLength;

			BitConverter.GetBytes( _FirmwareUpdate.FirmwareType ).CopyTo( packet.Payload.Payload, index );
			index += sizeof( ushort );

			C1Packet.PayloadToByteArray( timedeventpayload ).CopyTo( packet.Payload.Payload, index );
			index += timedeventpayload.Header.PayloadLength;

			// The packet length is calculated only after the payload buffer is fully written.
			C1Packet.CalculatePacketLength( ref packet );

			// There is no try block here, so an exception from any step reaches the caller.
			return packet;
		}

		//Unpackages the payload object into this object.
		public virtual bool SetPacketData( C1Packet.SPacket packet )
		{
			bool success = true;

			if( packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.FirmwareUpdate )
			{
			uint index = 0;
				try
				{
					// Each nested payload is parsed at index, and index is moved past it through
					// the ref parameter.
					C1Packet.SPayload namepayload = C1Packet.ByteArrayToPayload( packet.Payload.Payload, ref index );
					Name = System.Text.Encoding.UTF8.GetString( namepayload.Payload );

					SuccessStatus = BitConverter.ToBoolean( packet.Payload.Payload, (int)index );
					index += sizeof( bool );

					C1Packet.SPayload firmwarepayload = C1Packet.ByteArrayToPayload( packet.Payload.Payload, ref index );
					// FirmwareLength is first set to the received array's size so that the
					// Firmware setter's length check accepts the array.
					FirmwareLength = (uint)(firmwarepayload.Payload.Length);
					Firmware = firmwarepayload.Payload;

					// The length field sent on the wire then replaces that provisional value.
					FirmwareLength = BitConverter.ToUInt32( packet.Payload.Payload, (int)index );
					index += sizeof( uint );

					C1Packet.SPayload messagepayload = C1Packet.ByteArrayToPayload( packet.Payload.Payload, ref index );
					Message = System.Text.Encoding.UTF8.GetString( messagepayload.Payload );

					FirmwareType = BitConverter.ToUInt16( packet.Payload.Payload, (int)index );
					index += sizeof( ushort );

					
					C1Packet.SPayload timedeventpayload = C1Packet.ByteArrayToPayload( packet.Payload.Payload, ref index );
					TimedEvent.SetPayloadData( timedeventpayload, false );
				}
				catch
				{
					// Any parse error returns false and leaves the fields read before it already
					// assigned.
					success = false;
				}
			}
			else
			{
				success = false;
			}

			return success;
		}

		//Compare the Timed Event with another.
		public bool TimedEventEquals( CTimedEvent other )
		{
			bool isTimedEventEquals = true;
			isTimedEventEquals = _TimedEvent.Equals(other);
			return isTimedEventEquals;
		}

		//Checks to see if the name formatting is valid.
		protected bool IsValidName( string name )
		{
			bool isValid = true;
			
			// The length is counted in characters after UTF-8 decoding, not in bytes.
			if ( name == null || name.Length < 0 || name.Length > 256 )
			{
				isValid = false;
			}
			

			return isValid;
		}
		//Checks to see if the successstatus formatting is valid.
		protected bool IsValidSuccessStatus( bool successstatus )
		{
			bool isValid = true;
			
			return isValid;
		}
		//Checks to see if the firmware formatting is valid.
		protected bool IsValidFirmware( byte[] firmware )
		{
			bool isValid = true;
			
			// The array must be no longer than FirmwareLength and no longer than 20971520 bytes.
			if ( firmware.Length > _FirmwareUpdate.FirmwareLength || firmware.Length > 20971520 )
			{
				isValid = false;
			}
			

			return isValid;
		}
		//Checks to see if the firmwarelength formatting is valid.
		protected bool IsValidFirmwareLength( uint firmwarelength )
		{
			bool isValid = true;
			
			// A uint is never negative, so only values above 20971520 fail.
			if ( firmwarelength < 0 || firmwarelength > 20971520 )
			{
				isValid = false;
			}
			else if ( ( firmwarelength - 0 ) % 1 != 0 && firmwarelength != 20971520 )
			{
				isValid = false;
			}
			

			return isValid;
		}
		//Checks to see if the message formatting is valid.
		protected bool IsValidMessage( string message )
		{
			bool isValid = true;
			
			if ( message == null || message.Length < 0 || message.Length > 256 )
			{
				isValid = false;
			}
			

			return isValid;
		}
		//Checks to see if the firmwaretype formatting is valid.
		protected bool IsValidFirmwareType( ushort firmwaretype )
		{
			bool isValid = true;
			
			if ( firmwaretype < 0 || firmwaretype > 65535 )
			{
				isValid = false;
			}
			else if ( ( firmwaretype - 0 ) % 1 != 0 && firmwaretype != 65535 )
			{
				isValid = false;
			}
			

			return isValid;
		}

	}
}
