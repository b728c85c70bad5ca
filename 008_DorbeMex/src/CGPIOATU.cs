using System.Text;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;

namespace DorbeMex
{
	/// <summary>
	/// Class for the following element(s): GPIOATU.
	/// </summary>
	public class CGPIOATU : IGPIOATU, INotifyPropertyChanged
	{
		/// <summary>
		/// The fields are declared in the order the binary payload writes them: MSGL, then the
		/// message, then ID.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		struct SGPIOATU
		{
			public float		GPIOATU_MSGL;
			public string		GPIOATU_MSG;
			public uint			ID;
		};

		/// <summary>
		/// This is a struct held in a field, so the setters change it in place. A copy taken into a
		/// local would not update this object.
		/// </summary>
		private SGPIOATU	_GPIOATU;

		#region Constructors
		/// <summary>
		/// Constructor for class.
		/// </summary>
		public CGPIOATU()
		{
			// SetDefaultValues is virtual. Setting the field here keeps the message non-null even
			// if an override leaves it unset.
			_GPIOATU.GPIOATU_MSG = string.Empty;

			// Default construction, set values to defaults.
			SetDefaultValues();
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="gpioatu">Source object.</param>
		public CGPIOATU( CGPIOATU gpioatu )
			: this()
		{
			// This function assumes that classes in this document are immutable.
			// Therefore, reusing the reference is safe.
			SetValues( gpioatu );
		}

		/// <summary>
		/// Destructor for the class.
		/// </summary>
		~CGPIOATU()
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Property for the GPIOATU_MSGL element. Arbitrary message value. Initialized to 0.
		/// </summary>
		public float GPIOATU_MSGL
		{
			get
			{
				return _GPIOATU.GPIOATU_MSGL;
			}

			set
			{
				// An invalid value is dropped silently. The field keeps its old value and no event
				// is raised, so a caller can only detect a rejected set by reading the value back.
				if ( IsValidGPIOATU_MSGL( value ) == true )
				{
					_GPIOATU.GPIOATU_MSGL = value;
					// Raised on every accepted set, even when the new value equals the old one.
					OnPropertyChanged( "GPIOATU_MSGL" );
				}
			}
		}

		/// <summary>
		/// Property for the GPIOATU_MSG element. Message. Initialized to an empty string.
		/// </summary>
		public string GPIOATU_MSG
		{
			get
			{
				return _GPIOATU.GPIOATU_MSG;
			}

			set
			{
				// A null string, or one over 8192 characters, is ignored without notice.
				if ( IsValidGPIOATU_MSG( value ) == true )
				{
					_GPIOATU.GPIOATU_MSG = value;
					OnPropertyChanged( "GPIOATU_MSG" );
				}
			}
		}

		/// <summary>
		/// Property for the ID element. Index. Initialized to 0.
		/// </summary>
		public uint ID
		{
			get
			{
				return _GPIOATU.ID;
			}

			set
			{
				// Values above 4294967040 are ignored and the old ID is kept.
				if ( IsValidID( value ) == true )
				{
					_GPIOATU.ID = value;
					OnPropertyChanged( "ID" );
				}
			}
		}
		#endregion

		#region Static Helper Methods
		#region GPIOATU_MSGL
		/// <summary>
		/// Function to return the max time for the MSGL element.
		/// </summary>
		public static float GPIOATU_MSGL_Max { get { return 9999.0f; } }

		/// <summary>
		/// Function to return the min time for the MSGL element.
		/// </summary>
		public static float GPIOATU_MSGL_Min { get { return -999.0f; } }

		/// <summary>
		/// Function to return the default time for the MSGL element.
		/// </summary>
		public static float GPIOATU_MSGL_Default { get { return 0.0f; } }

		/// <summary>
		/// Function to return the increment time for the MSGL element.
		/// </summary>
		public static float GPIOATU_MSGL_Increment { get { return 0.01f; } }

		/// <summary>
		/// Function to return the precision count for the MSGL element.
		/// </summary>
		public static byte GPIOATU_MSGL_Precision { get { return 1; } }

		/// <summary>
		/// Function to return the readOnly for the MSGL element.
		/// </summary>
		public static bool GPIOATU_MSGL_ReadOnly { get { return false; } }

		/// <summary>
		/// Function to return the array count for the MSGL element.
		/// </summary>
		public static uint GPIOATU_MSGL_ArrayCount { get { return 0; } }

		/// <summary>
		/// Function to return the description for the MSGL element.
		/// </summary>
		public static string GPIOATU_MSGL_Description { get { return "Message Length"; } }

		/// <summary>
		/// Function to return the parameter number for the MSGL element.
		/// </summary>
		public static uint GPIOATU_MSGL_ParameterNumber { get { return 0; } }

		/// <summary>
		/// Function to return the max parameter size for the MSGL element.
		/// </summary>
		public static uint GPIOATU_MSGL_MaxParameterSize { get { return 4; } }

		/// <summary>
		/// Function to return the property ID for the MSGL element.
		/// </summary>
		public static uint GPIOATU_MSGL_PropertyID { get { return 227; } }
		#endregion
		#region GPIOATU_MSG
		/// <summary>
		/// Function to return the max time for the MSG element.
		/// </summary>
		public static uint GPIOATU_MSG_Max { get { return 8192; } }

		/// <summary>
		/// Function to return the min time for the MSG element.
		/// </summary>
		public static uint GPIOATU_MSG_Min { get { return 0; } }

		/// <summary>
		/// Function to return the default time for the MSG element.
		/// </summary>
		public static uint GPIOATU_MSG_Default { get { return 0; } }

		/// <summary>
		/// Function to return the increment time for the MSG element.
		/// </summary>
		public static uint GPIOATU_MSG_Increment { get { return 1; } }

		/// <summary>
		/// Function to return the precision count for the MSG element.
		/// </summary>
		public static byte GPIOATU_MSG_Precision { get { return 1; } }

		/// <summary>
		/// Function to return the readOnly for the MSG element.
		/// </summary>
		public static bool GPIOATU_MSG_ReadOnly { get { return false; } }

		/// <summary>
		/// Function to return the array count for the MSG element.
		/// </summary>
		public static uint GPIOATU_MSG_ArrayCount { get { return 0; } }

		/// <summary>
		/// Function to return the description for the MSG element.
		/// </summary>
		public static string GPIOATU_MSG_Description { get { return "Message"; } }

		/// <summary>
		/// Function to return the parameter number for the MSG element.
		/// </summary>
		public static uint GPIOATU_MSG_ParameterNumber { get { return 1; } }

		/// <summary>
		/// Function to return the max parameter size for the MSG element.
		/// </summary>
		public static uint GPIOATU_MSG_MaxParameterSize { get { return 0; } }

		/// <summary>
		/// Function to return the property ID for the MSG element.
		/// </summary>
		public static uint GPIOATU_MSG_PropertyID { get { return 228; } }
		#endregion
		#region ID
		/// <summary>
		/// Function to return the max time for the ID element.
		/// </summary>
		public static uint ID_Max { get { return 4294967040; } }

		/// <summary>
		/// Function to return the min time for the ID element.
		/// </summary>
		public static uint ID_Min { get { return 0; } }

		/// <summary>
		/// Function to return the default time for the ID element.
		/// </summary>
		public static uint ID_Default { get { return 0; } }

		/// <summary>
		/// Function to return the increment time for the ID element.
		/// </summary>
		public static uint ID_Increment { get { return 1; } }

		/// <summary>
		/// Function to return the precision count for the ID element.
		/// </summary>
		public static byte ID_Precision { get { return 1; } }

		/// <summary>
		/// Function to return the readOnly for the ID element.
		/// </summary>
		public static bool ID_ReadOnly { get { return false; } }

		/// <summary>
		/// Function to return the array count for the ID element.
		/// </summary>
		public static uint ID_ArrayCount { get { return 0; } }

		/// <summary>
		/// Function to return the description for the ID element.
		/// </summary>
		public static string ID_Description { get { return ""; } }

		/// <summary>
		/// Function to return the parameter number for the ID element.
		/// </summary>
		public static uint ID_ParameterNumber { get { return 0; } }

		/// <summary>
		/// Function to return the max parameter size for the ID element.
		/// </summary>
		public static uint ID_MaxParameterSize { get { return 0; } }

		/// <summary>
		/// Function to return the property ID for the ID element.
		/// </summary>
		public static uint ID_PropertyID { get { return 257; } }
		#endregion
		#endregion

		#region Interface Methods
		/// <summary>
		/// Function to set default values for the element.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			// These assignments go through the setters, so each default is validated and raises
			// PropertyChanged.
			GPIOATU_MSGL	= 0.0f;
			GPIOATU_MSG	= "";
			ID	= 0;
		}

		/// <summary>
		/// Function to set the values of this class.
		/// </summary>
		/// <param name="gpioatu">This class contains values that will be set into this object.</param>
		public void SetValues( CGPIOATU gpioatu )
		{
			// Copying through the setters re-validates the source values and raises one change
			// event per field.
			GPIOATU_MSGL	= gpioatu.GPIOATU_MSGL;
			GPIOATU_MSG	= gpioatu.GPIOATU_MSG;
			ID	= gpioatu.ID;
		}

		/// <summary>
		/// This method determines whether this object is equal to the passed in object.
		/// </summary>
		/// <param name="other">The other object which is boxed by a generic object.</param>
		/// <returns>True if equal, false otherwise.</returns>
		public override bool Equals( object other )
		{
			// MSGL is compared with exact float equality, so values that differ by rounding
			// compare unequal.
			return ( other is CGPIOATU && _GPIOATU.GPIOATU_MSGL == ((CGPIOATU)other)._GPIOATU.GPIOATU_MSGL && _GPIOATU.GPIOATU_MSG == ((CGPIOATU)other)._GPIOATU.GPIOATU_MSG && _GPIOATU.ID == ((CGPIOATU)other)._GPIOATU.ID );
		}

		/// <summary>
		/// Use the base implementation of get hash code.
		/// </summary>
		/// <returns>Parent class' hash code.</returns>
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
			return ( IsValidGPIOATU_MSGL( _GPIOATU.GPIOATU_MSGL ) || IsValidGPIOATU_MSG( _GPIOATU.GPIOATU_MSG ) || IsValidID( _GPIOATU.ID ) );
		}

		/// <summary>
		/// Function to return the packetized payload data of the object.
		/// </summary>
		/// <param name="payload">Out parameter that will hold the object converted into an SPayload.</param>
		/// <returns>True if successful, false otherwise.</returns>
		public virtual bool GetPayloadData( out C1Packet.SPayload payload )
		{
			bool	result = true;

			// Payload type 162 must match the type that SetPayloadData accepts.
			C1Packet.InitPayload( out payload, (ushort)Constants.EDataType.GPIOATU, 1 );

			try
			{
				// The message is wrapped as a nested payload. Its header PayloadLength is used
				// both to size the buffer and to advance the offset, so it must equal the byte
				// count that PayloadToByteArray returns.
				C1Packet.SPayload	temp0 = C1Packet.CreateStringPayload( _GPIOATU.GPIOATU_MSG, 0 );
				uint		i = 0;
				// The layout is a 4-byte float, then the nested message, then a 4-byte uint. A
				// nested payload of N bytes gives a total of 8 + N.
				uint		totalLength = sizeof( float ) + temp0.Header.PayloadLength + sizeof( uint );
				payload.Payload = new byte[ totalLength ];

				// BitConverter uses the machine's byte order. The reader uses BitConverter as
				// well, so both sides must run with the same byte order.
				BitConverter.GetBytes( _GPIOATU.GPIOATU_MSGL ).CopyTo( payload.Payload, i );
				i += sizeof( float );
				C1Packet.PayloadToByteArray( temp0 ).CopyTo( payload.Payload, i );
				i += temp0.Header.PayloadLength;
				BitConverter.GetBytes( _GPIOATU.ID ).CopyTo( payload.Payload, i );
				i += sizeof( uint );

				C1Packet.CalculatePayloadLength( ref payload );
			}
			catch
			{
				// After an exception the payload may be partly filled, so callers must check the
				// return value.
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Function to set the data of the object based on a packetized payload.
		/// </summary>
		/// <param name="payload">The payload to retrieve the object data from.</param>
		/// <param name="isCopy">Optional parameter, that if set to true, will not overwrite the cal external ID.</param>
		/// <returns>True if successful, false otherwise.</returns>
		public virtual bool SetPayloadData( C1Packet.SPayload payload, bool isCopy = false )
		{
			bool	result = true;
			
			// Only payload type 162 is decoded. Any other type returns false and leaves every
			// field unchanged.
			if ( payload.Header.PayloadType == (ushort)Constants.EDataType.GPIOATU )
			{
				try
				{
					uint i = 0;
					// Values are set through the setters, so an out-of-range value in the packet
					// is ignored while the method still returns true.
					GPIOATU_MSGL = BitConverter.ToSingle( payload.Payload, (int)i );
					i += sizeof( float );
					// i is passed by ref, and the position after the nested message is where the
					// ID is read.
					C1Packet.SPayload	temp0 = C1Packet.ByteArrayToPayload( payload.Payload, ref i );
					// The message bytes are decoded as UTF-8.
					GPIOATU_MSG = Encoding.UTF8.GetString(temp0.Payload);
					
					// With isCopy true, this object keeps its current ID.
					if ( isCopy == false )
						ID = BitConverter.ToUInt32( payload.Payload, (int)i );

					// The offset still moves past the ID field, whether or not it was read.
					i += sizeof( uint );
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
		/// Function to return the EPA style configuration command string.
		/// </summary>
		/// <param name="configString">String that contains the configuration info. This method appends the correct information to the string.</param>
		public virtual void GetEPAConfigString( ref string configString )
		{
			// The prefix is "0,<ID>,". For ID 3 this gives "0,3,".
			string	configBeginning = ( string.Format( "{0},{1},", Constants.GPIOATU_BlockNumber, ID ) );
			GetEPAConfigString( configBeginning, ref configString );
		}

		/// <summary>
		/// Function to return the EPA style configuration command string.
		/// </summary>
		/// <param name="configBeginning">Prefix to the string.</param>
		/// <param name="configString">String that contains the configuration info. This method appends the correct information to the string.</param>
		public virtual void GetEPAConfigString( string configBeginning, ref string configString )
		{
			configString += ( string.Format( "{0}{1},{2},{3}\r\n", configBeginning, Constants.GPIOATU_BlockNumber, Constants.GPIOATU_MSGL_ParameterNumber, GPIOATU_MSGL ) );
			configString += ( string.Format( "{0}{1},{2},{3}\r\n", configBeginning, Constants.GPIOATU_BlockNumber, Constants.GPIOATU_MSG_ParameterNumber, GPIOATU_MSG ) );
		}

		/// <summary>
		/// Function to return the EPA style configuration group string.
		/// </summary>
		/// <param name="configString">String that contains the configuration group info. This method appends the correct information to the string.</param>
		public virtual void GetEPAGroupConfigString( ref string configString )
		{
			// This overwrites configString, whereas GetEPAConfigString appends to it.
			configString = ( string.Format( "{0},{1}", Constants.GPIOATU_BlockNumber, ID ) );
		}

		/// <summary>
		/// Function to return a string that contains a parsable macro version of the data. This is how a
		/// ComplexGroup is broken down into smaller parts for macro commands.
		/// </summary>
		/// <param name="prefix">The prefix to the string.</param>
		/// <param name="subBlockNumber">The sub block number to put into the string. If this includes 0, then it will be put into the string.</param>
		/// <param name="parameterNumber">The parameter number of the object that the macro level needs. If the correct subBlockNumber, then this is the object in the subblock that it refers to.</param>
		/// <param name="macrostring">The string that will be filled in with the macro command info.</param>
		public virtual void GetEPAMacroString( string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring )
		{
			string	format = string.Format( "{0},{1},{2},", prefix, subBlockNumber, parameterNumber );
			
			// Only sub-block 0 produces output. Any other sub-block or parameter number leaves
			// macrostring unchanged.
			if ( subBlockNumber == 0 )
			{
				switch( parameterNumber )
				{
					case 0:
						macrostring = string.Format( "{0},{1}", prefix, GPIOATU_MSGL );
						return;
					case 1:
						macrostring = string.Format( "{0},{1}", prefix, GPIOATU_MSG );
						return;
					default:
						return;
				}
			}
		}

		/// <summary>
		/// Function to return the EPA style payload length string.
		/// </summary>
		/// <param name="payloadLength">String that contains the payload length. This method fil;s this in with the maximum possible size of the payload.</param>
		public virtual void GetEPAPayloadLength( ref string payloadLength )
		{
			// The sizes are 4 + 0 + 0 = 4, so the reported maximum counts only MSGL.
			uint	maximumLength = ( GPIOATU_MSGL_MaxParameterSize + GPIOATU_MSG_MaxParameterSize + ID_MaxParameterSize );
			payloadLength = string.Format( "{0}", maximumLength );
		}

		/// <summary>
		/// Function to return the payload for the serial EPA command.
		/// </summary>
		/// <param name="payload">String that contains the payload for the serial EPA command.</param>
		public virtual void GetEPACommandPayload( ref string payload )
		{
			// MSGL goes first, sized by its max parameter size of 4. The message follows with no
			// separator or length prefix, so it must stay last. ID is not part of this form.
			payload += C1Packet.ConvertNumberToString( GPIOATU_MSGL, GPIOATU_MSGL_MaxParameterSize, GPIOATU_MSGL.ToString().Length );
			payload += GPIOATU_MSG;
		}

		/// <summary>
		/// Function to set the data of the object based on an EPA command string.
		/// </summary>
		/// <param name="payload">String used to parse and set the relevant fields of the object.</param>
		public virtual void SetEPACommandPayload( string payload )
		{
			int		offset = 0;
			// The parse must use the same size of 4 as the writer. offset ends just past the
			// number.
			GPIOATU_MSGL = Convert.ToSingle( C1Packet.ConvertStringToNumber( payload, ref offset, GPIOATU_MSGL_MaxParameterSize ) );
			// The whole rest of the string is taken as the message. ID is not carried here and
			// keeps its value.
			GPIOATU_MSG = payload.Substring( offset );
		}
		#endregion

		#region Validity helpers
		/// <summary>
		/// Function to determine if the value is valid or not.
		/// </summary>
		/// <param name="gpioatu_msgl">Value we want to validate.</param>
		/// <returns>True if valid, false otherwise.</returns>
		protected bool IsValidGPIOATU_MSGL( float gpioatu_msgl )
		{
			bool	result = true;

			// Scaling by 1000 and rounding to whole thousandths stops float error from shifting
			// the bounds. For example, -999 becomes -999000 and 9999 becomes 9999000. NaN,
			// infinities and values too large for a long after scaling make Convert.ToInt64 throw
			// OverflowException instead of returning false.
			if ( Convert.ToInt64(gpioatu_msgl * 1000.0f) < Convert.ToInt64(-999.0f * 1000.0f) || Convert.ToInt64(gpioatu_msgl * 1000.0f) > Convert.ToInt64( 9999.0f * 1000.0f ) )
			{
				result = false;
			}
			else if ( ((Convert.ToInt64( gpioatu_msgl * 1000.0f )) % Convert.ToInt64( 10.0f )) != 0 && gpioatu_msgl != 9999.0f ) // Support closest
			{
				// Reached when the value is not a multiple of 0.01, that is, 10 thousandths. 12.34
				// scales to 12340 and passes, while 12.345 scales to 12345, leaves 5 and lands
				// here. A negative value such as -12345 leaves -5 and is rejected the same way.
				// The exact maximum 9999 is exempt from this check.
				result = false;
			}

			return result;
		}
		/// <summary>
		/// Function to determine if the value is valid or not.
		/// </summary>
		/// <param name="gpioatu_msg">Value we want to validate.</param>
		/// <returns>True if valid, false otherwise.</returns>
		protected bool IsValidGPIOATU_MSG( string gpioatu_msg )
		{
			bool	result = true;

			// An empty string passes. The limit counts UTF-16 characters, not encoded bytes.
			if ( gpioatu_msg == null || gpioatu_msg.Length < 0 || gpioatu_msg.Length > 8192 )
			{
				result = false;
			}

			return result;
		}
		/// <summary>
		/// Function to determine if the value is valid or not.
		/// </summary>
		/// <param name="id">Value we want to validate.</param>
		/// <returns>True if valid, false otherwise.</returns>
		protected bool IsValidID( uint id )
		{
			bool	result = true;

			// The upper bound 4294967040 is uint.MaxValue minus 255. With an increment of 1, the
			// step check below accepts every value in range.
			if ( id < 0 || id > 4294967040 )
			{
				result = false;
			}
			else if ( ( id - 0 ) % 1 != 0 && id != 4294967040 ) // Support closest
			{
				result = false;
			}

			return result;
		}
		#endregion

		#region Property Changed
		/// <summary>
		/// PropertyChanged event handler.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// This method gets called when the value of one of the element properties changes.
		/// </summary>
		/// <param name="name">The name of the element that changed.</param>
		protected void OnPropertyChanged( string name )
		{
			if ( PropertyChanged != null )
			{
				// Handlers run synchronously on the thread that set the property.
				PropertyChanged( this, new PropertyChangedEventArgs( name ) );
			}
		}
		#endregion
	}
}
