using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DorbeMex
{
	/// <summary>
	/// Class for the following command(s): GPIOCmd.
	/// </summary>
	public class CGPIOCmd : IGPIOCmd, INotifyPropertyChanged
	{
		/// <summary>
		/// Created at field initialisation so the constructor's SetDefaultValues has an element to
		/// reset.
		/// </summary>
		private CGPIO	_GPIO = new CGPIO();

		#region Constructors
		/// <summary>
		/// Constructor for class.
		/// </summary>
		public CGPIOCmd()
		{
		
			// Default construction, set default values.
			SetDefaultValues();
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		public CGPIOCmd( CGPIOCmd gpiocmd ) : this()
		{
			// The element is copied through its payload, so the two commands do not share one CGPIO.
			C1Packet.SPayload	temp0;
			gpiocmd.GPIO.GetPayloadData( out temp0 );
			_GPIO.SetPayloadData( temp0, false );
		}

		/// <summary>
		/// Destructor for the class.
		/// </summary>
		~CGPIOCmd()
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Property for the GPIOCmd element. Item Used to configure system GPIO parameters. Initialized to default values.
		/// </summary>
		public CGPIO GPIO
		{
			get
			{
				return _GPIO;
			}

			set
			{
				// The value is stored as given with no null check, and no change event is raised.
				// A null here makes later calls throw NullReferenceException.
				_GPIO = value;
			}
		}
		#endregion

		#region Interface Methods
		/// <summary>
		/// Function to set default values for the element.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			GPIO.SetDefaultValues();
			// Set after the element defaults, so a command starts with ID 1.
			GPIO.ID = 1;
		}

		/// <summary>
		/// Function to set the values of this class.
		/// </summary>
		/// <param name="gpiocmd">This class contains values that will be set into this object.</param>
		public void SetValues( CGPIOCmd gpiocmd )
		{
			// This copies the reference, so both commands then share and modify one CGPIO.
			GPIO = gpiocmd.GPIO;
		}

		/// <summary>
		/// This method determines whether this object is equal to the passed in object.
		/// </summary>
		/// <param name="other">The other object which is boxed by a generic object.</param>
		/// <returns>True if equal, false otherwise.</returns>
		public override bool Equals( object other )
		{
			return ( other is CGPIOCmd && _GPIO.Equals( ((CGPIOCmd)other)._GPIO ) );
		}

		/// <summary>
		/// Use the base implementation of hash code.
		/// </summary>
		/// <returns>Base class hash code.</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Function to determine whether the values of the element are valid SOLRORA values.
		/// </summary>
		/// <returns>True if valid, false otherwise.</returns>
		public virtual bool IsValid()
		{
			return true;
		}

		/// <summary>
		/// Function to return the packetized packet data of the object.
		/// </summary>
		/// <returns>An packet containing the data containing this class.</returns>
		public virtual C1Packet.SPacket GetPacketData()
		{
			C1Packet.SPacket	packet;

			// Packet type 22 must match SetPacketData and GetEPACommandTypeString.
			C1Packet.InitPacket( out packet, (ushort)Constants.EPayloadType.GPIOCmd, 1 );

			C1Packet.SPayload	temp0;
			// The element's whole payload, header included, is nested inside the packet payload.
			_GPIO.GetPayloadData( out temp0 );
			uint		i = 0;
			uint		totalLength = temp0.Header.PayloadLength;
			packet.Payload.Payload = new byte[ totalLength ];

			C1Packet.PayloadToByteArray( temp0 ).CopyTo( packet.Payload.Payload, i );
			i += temp0.Header.PayloadLength;

			C1Packet.CalculatePacketLength( ref packet );

			return packet;
		}

		/// <summary>
		/// Function to set the data of the object based on a packetized packet payload.
		/// </summary>
		/// <param name="packet">The packet containing the data to retrieve the object data from.</param>
		/// <returns>True if successful, false otherwise.</returns>
		public virtual bool SetPacketData( C1Packet.SPacket packet )
		{
			bool	result = true;
			
			// Only packet type 22 is decoded. Any other type returns false and leaves the element
			// unchanged.
			if ( packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.GPIOCmd )
			{
				try
				{
					uint i = 0;
					C1Packet.SPayload	temp0 = C1Packet.ByteArrayToPayload( packet.Payload.Payload, ref i );
					// isCopy is false, so the element's ID is taken from the packet.
					GPIO.SetPayloadData( temp0, false );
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

		/// <summary>
		/// Function to return the EPA style payload length string.
		/// </summary>
		/// <param name="commandType">String that contains the command type. This method fills this in with the command type of this class.</param>
		public virtual void GetEPACommandTypeString( ref string commandType )
		{
			commandType = ( 22 ).ToString();
		}

		/// <summary>
		/// Function to return the EPA style payload length string.
		/// </summary>
		/// <param name="payloadLength">String that contains the payload length. This method fils this in with the maximum possible size of the payload.</param>
		public virtual void GetEPACommandPayloadLength( ref string payloadLength )
		{
			_GPIO.GetEPAPayloadLength( ref payloadLength );
		}

		/// <summary>
		/// Function to return the payload for the serial EPA command.
		/// </summary>
		/// <param name="payload">String that contains the payload for the serial EPA command.</param>
		public virtual void GetEPACommandPayload( ref string payload )
		{
			// Cleared first, so the result holds only this command's data.
			payload = string.Empty;
			_GPIO.GetEPACommandPayload( ref payload );
		}

		/// <summary>
		/// Function to set the data of the object based on an EPA command string.
		/// </summary>
		/// <param name="payload">String used to parse and set the relevant fields of the object.</param>
		public virtual void SetEPACommandPayload( string payload )
		{
			_GPIO.SetEPACommandPayload( payload );
		}
		#endregion

		#region Called by Messages/Elements Classes
		/// <summary>
		/// Function called by elements to compare structures for GPIO.
		/// </summary>
		/// <param name="other">Object we want to compare it to.</param>
		/// <returns>True if equal, false otherwise.</returns>
		public bool GPIOEquals( CGPIO other )
		{
			return ( _GPIO.Equals( other ) );
		}
		#endregion

		#region Property Changed
		/// <summary>
		/// PropertyChanged event handler.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Function called by a command when a Property changes.
		/// </summary>
		/// <param name="name">Indicates the property name that changed.</param>
		protected void OnPropertyChanged( string name )
		{
			if ( PropertyChanged != null )
			{
				PropertyChanged( this, new PropertyChangedEventArgs( name ) );
			}
		}
		#endregion
	}
}
