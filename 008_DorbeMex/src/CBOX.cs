using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace DorbeMex
{
	/// <summary>
	/// Direct Execution BOX Object
	/// </summary>
	public class CBOX : IBOX, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Structure for holding BOX values
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(  System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto )]
		struct SBOX
		{
			/// <summary>
			/// A floating point number
			/// </summary>
			public float BOX_BXN;   
			/// <summary>
			/// A floating point number
			/// </summary>
			public float BOX_BN;   
			/// <summary>
			/// A floating point number
			/// </summary>
			public float BOX_PN;   
			/// <summary>
			/// A floating point number
			/// </summary>
			public float BOX_MSGL;   
			/// <summary>
			/// A string
			/// </summary>
			public string BOX_MSG;   
			/// <summary>
			/// A unique value that identifies this BOX in the configuration for editing, setting a file name, and other reasons
			/// This value is NOT network communicated.
			/// </summary>
			public uint ID;   
		}

		/// <summary>
		/// Direct Execution BOX Member Data
		/// </summary>
		SBOX _BOX;		

		#region Construct/Destruct

		/// <summary>
		/// Constructor
		/// </summary>
		public CBOX()
		{
			// The struct's string field starts out null, so it is set to empty before any setter
			// runs and the field never holds null.
			_BOX.BOX_MSG = String.Empty;
			SetDefaultValues();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="box">The CDO To Copy</param>
		public CBOX( CBOX box ) : this()
		{
			// this() applies the defaults first, then every field, ID included, is copied through
			// its setter, so the copy has the same ID as the source.
			SetValues( box );
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~CBOX()
		{

		}

		#endregion

		#region Accessors And Mutators

		/// <summary>
		/// Box Number
		/// </summary>
		public float BOX_BXN
		{
			get {return _BOX.BOX_BXN;}
			// A value that fails IsValidBOX_BXN is dropped without notice and the old value stays.
			// PropertyChanged fires on every accepted set, even if the value is unchanged.
			set {if( IsValidBOX_BXN( value ) ) {_BOX.BOX_BXN = value;	OnPropertyChanged("BOX_BXN");}}
		}
		public static float BOX_BXN_Max				// Maximum value of 
		{
			get { return 9999.0f; }
		}
		public static float BOX_BXN_Min				// Minimum value of 
		{
			get { return -999.0f; }
		}
		public static float BOX_BXN_Default				// Default value of 
		{
			get { return 0.0f; }
		}
		public static float BOX_BXN_Increment				// Increment between values of 
		{
			get { return 0.01f; }
		}
		public static byte BOX_BXN_Precision				// Arcs per display unit of 
		{
			get { return 1; }
		}
		public static bool BOX_BXN_ReadOnly				// Read Only of 
		{
			get { return false; }
		}
		public static uint BOX_BXN_ArrayCount				// Size of 
		{
			get { return 0; }
		}

		public static string BOX_BXN_Description				// Description of 
		{
			get { return "Box Number"; }
		}

		/// <summary>
		/// The ParameterNumber values 0 to 4 are the indexes written after the leading 0 in each
		/// configuration line, and they are the case labels in GetEPAMacroString.
		/// </summary>
		public static uint BOX_BXN_ParameterNumber				// Parameter Number of 
		{
			get { return 0; }
		}
		/// <summary>
		/// MaxParameterSize is the field width used for the EPA command text, both when writing and
		/// when reading it, and it adds to the total in GetEPAPayloadLength.
		/// </summary>
		public static uint BOX_BXN_MaxParameterSize				// Maximum Fields size of 
		{
			get { return 4; }
		}
		public static uint BOX_BXN_PropertyID				// Property ID of 
		{
			get { return 0x00000008B; }
		}


		/// <summary>
		/// Block Number
		/// </summary>
		public float BOX_BN
		{
			get {return _BOX.BOX_BN;}
			set {if( IsValidBOX_BN( value ) ) {_BOX.BOX_BN = value;	OnPropertyChanged("BOX_BN");}}
		}
		public static float BOX_BN_Max				// Maximum value of 
		{
			get { return 9999.0f; }
		}
		public static float BOX_BN_Min				// Minimum value of 
		{
			get { return -999.0f; }
		}
		public static float BOX_BN_Default				// Default value of 
		{
			get { return 0.0f; }
		}
		public static float BOX_BN_Increment				// Increment between values of 
		{
			get { return 0.01f; }
		}
		public static byte BOX_BN_Precision				// Arcs per display unit of 
		{
			get { return 1; }
		}
		public static bool BOX_BN_ReadOnly				// Read Only of 
		{
			get { return false; }
		}
		public static uint BOX_BN_ArrayCount				// Size of 
		{
			get { return 0; }
		}

		public static string BOX_BN_Description				// Description of 
		{
			get { return "Block Number"; }
		}

		public static uint BOX_BN_ParameterNumber				// Parameter Number of 
		{
			get { return 1; }
		}
		public static uint BOX_BN_MaxParameterSize				// Maximum Fields size of 
		{
			get { return 4; }
		}
		public static uint BOX_BN_PropertyID				// Property ID of 
		{
			get { return 0x00000008C; }
		}


		/// <summary>
		/// Parameter Number
		/// </summary>
		public float BOX_PN
		{
			get {return _BOX.BOX_PN;}
			set {if( IsValidBOX_PN( value ) ) {_BOX.BOX_PN = value;	OnPropertyChanged("BOX_PN");}}
		}
		/// <summary>
		/// Parameter Number has a narrower range than the other numbers, -9 to 99, and a
		/// 2-character command field instead of 4.
		/// </summary>
		public static float BOX_PN_Max				// Maximum value of 
		{
			get { return 99.0f; }
		}
		public static float BOX_PN_Min				// Minimum value of 
		{
			get { return -9.0f; }
		}
		public static float BOX_PN_Default				// Default value of 
		{
			get { return 0.0f; }
		}
		public static float BOX_PN_Increment				// Increment between values of 
		{
			get { return 0.01f; }
		}
		public static byte BOX_PN_Precision				// Arcs per display unit of 
		{
			get { return 1; }
		}
		public static bool BOX_PN_ReadOnly				// Read Only of 
		{
			get { return false; }
		}
		public static uint BOX_PN_ArrayCount				// Size of 
		{
			get { return 0; }
		}

		public static string BOX_PN_Description				// Description of 
		{
			get { return "Parameter Number"; }
		}

		public static uint BOX_PN_ParameterNumber				// Parameter Number of 
		{
			get { return 2; }
		}
		public static uint BOX_PN_MaxParameterSize				// Maximum Fields size of 
		{
			get { return 2; }
		}
		public static uint BOX_PN_PropertyID				// Property ID of 
		{
			get { return 0x00000008D; }
		}


		/// <summary>
		/// Parameter Value Length
		/// </summary>
		public float BOX_MSGL
		{
			get {return _BOX.BOX_MSGL;}
			set {if( IsValidBOX_MSGL( value ) ) {_BOX.BOX_MSGL = value;	OnPropertyChanged("BOX_MSGL");}}
		}
		public static float BOX_MSGL_Max				// Maximum value of 
		{
			get { return 9999.0f; }
		}
		public static float BOX_MSGL_Min				// Minimum value of 
		{
			get { return -999.0f; }
		}
		public static float BOX_MSGL_Default				// Default value of 
		{
			get { return 0.0f; }
		}
		public static float BOX_MSGL_Increment				// Increment between values of 
		{
			get { return 0.01f; }
		}
		public static byte BOX_MSGL_Precision				// Arcs per display unit of 
		{
			get { return 1; }
		}
		public static bool BOX_MSGL_ReadOnly				// Read Only of 
		{
			get { return false; }
		}
		public static uint BOX_MSGL_ArrayCount				// Size of 
		{
			get { return 0; }
		}

		public static string BOX_MSGL_Description				// Description of 
		{
			get { return "Parameter Value Length"; }
		}

		public static uint BOX_MSGL_ParameterNumber				// Parameter Number of 
		{
			get { return 3; }
		}
		public static uint BOX_MSGL_MaxParameterSize				// Maximum Fields size of 
		{
			get { return 4; }
		}
		public static uint BOX_MSGL_PropertyID				// Property ID of 
		{
			get { return 0x00000008E; }
		}


		/// <summary>
		/// Parameter Value
		/// </summary>
		public string BOX_MSG
		{
			get {return _BOX.BOX_MSG;}
			set {if( IsValidBOX_MSG( value ) ) {_BOX.BOX_MSG = value;	OnPropertyChanged("BOX_MSG");}}
		}
		/// <summary>
		/// For the message, Max and Min are character counts checked against string Length, not
		/// numeric bounds.
		/// </summary>
		public static uint BOX_MSG_Max				// Maximum value of 
		{
			get { return 8192; }
		}
		public static uint BOX_MSG_Min				// Minimum value of 
		{
			get { return 0; }
		}
		public static uint BOX_MSG_Default				// Default value of 
		{
			get { return 0; }
		}
		public static uint BOX_MSG_Increment				// Increment between values of 
		{
			get { return 1; }
		}
		public static byte BOX_MSG_Precision				// Arcs per display unit of 
		{
			get { return 1; }
		}
		public static bool BOX_MSG_ReadOnly				// Read Only of 
		{
			get { return false; }
		}
		public static uint BOX_MSG_ArrayCount				// Size of 
		{
			get { return 0; }
		}

		public static string BOX_MSG_Description				// Description of 
		{
			get { return "Parameter Value"; }
		}

		public static uint BOX_MSG_ParameterNumber				// Parameter Number of 
		{
			get { return 4; }
		}
		/// <summary>
		/// A size of 0 means the message has no fixed width. It takes the rest of the command text
		/// and adds nothing to GetEPAPayloadLength.
		/// </summary>
		public static uint BOX_MSG_MaxParameterSize				// Maximum Fields size of 
		{
			get { return 0; }
		}
		public static uint BOX_MSG_PropertyID				// Property ID of 
		{
			get { return 0x00000008F; }
		}


		/// <summary>
		/// A unique ID
		/// </summary>
		public uint ID
		{
			get {return _BOX.ID;}
			set {if( IsValidID( value ) ) {_BOX.ID = value;	OnPropertyChanged("ID");}}
		}
		public static uint ID_Max				// Maximum value of 
		{
			// IsValidID refuses only values above 0xFFFFFF00.
			get { return 0xFFFFFF00; }
		}
		public static uint ID_Min				// Minimum value of 
		{
			get { return 0x00000000; }
		}
		public static uint ID_Default				// Default value of 
		{
			get { return 0x00000000; }
		}
		public static uint ID_Increment				// Increment between values of 
		{
			get { return 1; }
		}
		public static byte ID_Precision				// Arcs per display unit of 
		{
			get { return 1; }
		}
		public static bool ID_ReadOnly				// Read Only of 
		{
			get { return false; }
		}
		public static uint ID_ArrayCount				// Size of 
		{
			get { return 0; }
		}

		public static string ID_Description				// Description of 
		{
			get { return ""; }
		}

		public static uint ID_ParameterNumber				// Parameter Number of 
		{
			get { return 0; }
		}
		/// <summary>
		/// A size of 0 keeps the ID out of the EPA command text and out of the payload length.
		/// </summary>
		public static uint ID_MaxParameterSize				// Maximum Fields size of 
		{
			get { return 0; }
		}
		public static uint ID_PropertyID				// Property ID of 
		{
			get { return 0x000000101; }
		}


		#endregion

		#region Public Methods

		/// <summary>
		/// Set Values To Their Defaults
		/// </summary>
		public virtual void SetDefaultValues()
		{
												//Box Number
			BOX_BXN = 0.0f;
												//Block Number
			BOX_BN = 0.0f;
												//Parameter Number
			BOX_PN = 0.0f;
												//Parameter Value Length
			BOX_MSGL = 0.0f;
												//Parameter Value
			BOX_MSG = "";
												//A unique ID
			ID = 0x00000000;
		}

		/// <summary>
		/// Copy The Fields Of Another CBOX Into This
		/// </summary>
		/// <param name="box">The CBOX To Copy</param>
		public void SetValues( CBOX box )
		{
			// Each value goes through its setter again, so the source's values are checked once
			// more and raise PropertyChanged here.
			BOX_BXN		= box.BOX_BXN;
			BOX_BN		= box.BOX_BN;
			BOX_PN		= box.BOX_PN;
			BOX_MSGL		= box.BOX_MSGL;
			BOX_MSG		= box.BOX_MSG;
			ID		= box.ID;
		}

		/// <summary>
		/// Compare Two Objects
		/// </summary>
		/// <param name="other">The object</param>
		/// <returns>True if the objects have the same type and data, False otherwise</returns>
		public override bool Equals( object other )
		{
			// Floats are compared with ==, the message is compared ordinally, and ID is included,
			// so two boxes with the same data but different IDs are not equal.
			return 	( other is CBOX ) &&
					( _BOX.BOX_BXN == ((CBOX)other)._BOX.BOX_BXN ) &&
					( _BOX.BOX_BN == ((CBOX)other)._BOX.BOX_BN ) &&
					( _BOX.BOX_PN == ((CBOX)other)._BOX.BOX_PN ) &&
					( _BOX.BOX_MSGL == ((CBOX)other)._BOX.BOX_MSGL ) &&
					( _BOX.BOX_MSG == ((CBOX)other)._BOX.BOX_MSG ) &&
					( _BOX.ID == ((CBOX)other)._BOX.ID );
		}

		/// <summary>
		/// Get Hash Code
		/// </summary>
		/// <returns>Hash Code</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Is the structure loaded from the configuration local or just a default value?
		/// </summary>
		/// <returns>True if the structure contains a loaded value</returns>
		public virtual bool IsValid()
		{
			// The checks are joined with OR, so the result is true as soon as any single field
			// passes its validator.
			return 
				IsValidBOX_BXN( _BOX.BOX_BXN ) ||
				IsValidBOX_BN( _BOX.BOX_BN ) ||
				IsValidBOX_PN( _BOX.BOX_PN ) ||
				IsValidBOX_MSGL( _BOX.BOX_MSGL ) ||
				IsValidBOX_MSG( _BOX.BOX_MSG ) ||
				IsValidID( _BOX.ID );
		}

		/// <summary>
		/// Returns all the data in the secure structure as a loose mass of payload data to be used by higher level protocol such as
		/// EPAP
		/// </summary>
		/// <param name="payload">Output as a loose mass of payload data for use by pending higher level protocol such as EPAP</param>
		/// <returns>True if the parameters was saved, false otherwise</returns>
		public virtual bool GetPayloadData( out C1Packet.SPayload payload )
		{
			bool returnValue = true;

			// Type 14 is the type SetPayloadData requires, so both methods must keep the same
			// number.
			C1Packet.InitPayload( out payload, (ushort)Constants.EDataType.BOX, 1 );
			try
			{
				C1Packet.SPayload string_msg_payload = C1Packet.CreateStringPayload( _BOX.BOX_MSG,0 );
												//Now we know the total size so we can allocate our data.
				uint offset = 0;
				// The layout is 4 floats of 4 bytes each (16 bytes), then the nested message
				// payload, then a 4-byte ID. For example, a nested payload of length L gives 20 +
				// L bytes.
				uint totalSize = 16 + string_msg_payload.Header.PayloadLength + 4;
				payload.Payload = new byte[totalSize];

												//Box Number
				BitConverter.GetBytes( _BOX.BOX_BXN ).CopyTo(payload.Payload,offset);	offset += 4;
												//Block Number
				BitConverter.GetBytes( _BOX.BOX_BN ).CopyTo(payload.Payload,offset);	offset += 4;
												//Parameter Number
				BitConverter.GetBytes( _BOX.BOX_PN ).CopyTo(payload.Payload,offset);	offset += 4;
												//Parameter Value Length
				BitConverter.GetBytes( _BOX.BOX_MSGL ).CopyTo(payload.Payload,offset);	offset += 4;
												//Parameter Value
				C1Packet.PayloadToByteArray( string_msg_payload ).CopyTo( payload.Payload, offset );
				// The ID lands right after the message only if PayloadLength equals the length of
				// the array PayloadToByteArray wrote.
				offset += string_msg_payload.Header.PayloadLength;
												//A unique ID
				BitConverter.GetBytes( _BOX.ID ).CopyTo(payload.Payload,offset);	offset += 4;

				// This runs after the array is filled, so the header reflects the final size.
				C1Packet.CalculatePayloadLength( ref payload );
			}
			catch//supress any processing exceptions
			{
				// If an exception is thrown, the payload may be partly written and the caller gets
				// false.
				returnValue = false;
			}
			return returnValue;
		}

		/// <summary>
		/// Sets all the data in the secure structure from the loose mass of payload data from the higher level protocol such as
		/// EPAP
		/// </summary>
		/// <param name="payload">Input as a loose mass of payload data from higher level protocol such as EPAP</param>
		/// <returns>True if the parameters was loaded, false otherwise</returns>
		public virtual bool SetPayloadData( C1Packet.SPayload payload, bool isCopy = false )
		{
			bool returnValue = true;

			// Only type 14 is accepted. Any other type returns false and leaves every field
			// untouched.
			if( (ushort)Constants.EDataType.BOX == payload.Header.PayloadType )
			{
				try
				{
					// Fields are read in the order GetPayloadData writes them, in host byte order
					// as BitConverter uses. An out-of-range value is silently refused by its
					// setter, and a failure partway through keeps the fields already set.
					uint offset = 0;

												//Box Number
					BOX_BXN = BitConverter.ToSingle( payload.Payload, (int)offset );		offset += 4;
												//Block Number
					BOX_BN = BitConverter.ToSingle( payload.Payload, (int)offset );		offset += 4;
												//Parameter Number
					BOX_PN = BitConverter.ToSingle( payload.Payload, (int)offset );		offset += 4;
												//Parameter Value Length
					BOX_MSGL = BitConverter.ToSingle( payload.Payload, (int)offset );		offset += 4;
												//Parameter Value
					{
						// ByteArrayToPayload moves offset past the nested payload, so the ID is
						// read from wherever the message ends.
						C1Packet.SPayload string_msg_payload = C1Packet.ByteArrayToPayload( payload.Payload, ref offset );	
						// The message bytes are decoded as UTF-8. BOX_MSGL is kept as sent and is
						// not compared with this length.
						BOX_MSG = System.Text.Encoding.UTF8.GetString(string_msg_payload.Payload);
					}
					
					// A copy keeps its own ID
					if (!isCopy)
					{
						ID = BitConverter.ToUInt32( payload.Payload, (int)offset );
					}
					offset += 4;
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
		/// Returns the EPA configuration string
		/// </summary>
		/// <param name="configString">The configuration string being created</param>
		public virtual void GetEPAConfigString( ref string configString )
		{
			// The beginning is "0,ID,". For example, ID 5 gives "0,5,".
			string configBeginning = string.Format( "{0},{1},", Constants.BOX_BlockNumber, ID );
									
			// Each field becomes one line: beginning, 0, parameter number, value, then CRLF. For
			// example, with ID 5 and BOX_BN 12.5 the line is "0,5,0,1,12.5". The text is appended,
			// and numbers use the invariant culture's formatting.
			GetEPAConfigString( configBeginning, ref configString );
		}

		/// <summary>
		/// Returns the EPA configuration string
		/// </summary>
		/// <param name="configBeginning">The configuration string beginning (all parameter numbers should be sent separately)</param>
		/// <param name="configString">The configuration string being created</param>
		public virtual void GetEPAConfigString( string configBeginning, ref string configString )
		{
												//Box Number
			configString += string.Format( System.Globalization.CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", configBeginning, Constants.BOX_BlockNumber,Constants.BOX_BXN_ParameterNumber, BOX_BXN );
												//Block Number
			configString += string.Format( System.Globalization.CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", configBeginning, Constants.BOX_BlockNumber,Constants.BOX_BN_ParameterNumber, BOX_BN );
												//Parameter Number
			configString += string.Format( System.Globalization.CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", configBeginning, Constants.BOX_BlockNumber,Constants.BOX_PN_ParameterNumber, BOX_PN );
												//Parameter Value Length
			configString += string.Format( System.Globalization.CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", configBeginning, Constants.BOX_BlockNumber,Constants.BOX_MSGL_ParameterNumber, BOX_MSGL );
												//Parameter Value
			configString += string.Format( "{0}{1},{2},{3}\r\n", configBeginning, Constants.BOX_BlockNumber,Constants.BOX_MSG_ParameterNumber, BOX_MSG );
		}

		/// <summary>
		/// Returns the EPA configuration string
		/// </summary>
		/// <param name="configString">The configuration string being created</param>
		public virtual void GetEPAGroupConfigString( ref string configString )
		{
			// Unlike GetEPAConfigString, this replaces configString rather than appending to it.
			configString = string.Format( "{0},{1}", Constants.BOX_BlockNumber, ID ); 
		}

		/// <summary>
		/// Returns the EPAP value macro for the requested block and parameter numbers
		/// </summary>
		/// <param name="prefix">The prefix string from which to begin the return parameter string</param>
		/// <param name="subBlockNumber">The subblock for which to retreive the macro</param>
		/// <param name="parameterNumber">The parameter for which to retreive the macro</param>
		/// <param name="macrostring">The returned EPAP macro string</param>
		public virtual void GetEPAMacroString( string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring )
		{
			string volumeSubBlockPrefix = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

			// Only sub-block 0 with parameters 0 to 4 sets macrostring. Any other combination
			// leaves it unchanged. The output is prefix, comma, value, for example "M,3" for
			// prefix "M" and BOX_PN 3.
			if (subBlockNumber == 0)
			{
				switch( parameterNumber )
				{
												//Box Number
				case 0:
					macrostring = string.Format( "{0},{1}", prefix, BOX_BXN );
					break;
												//Block Number
				case 1:
					macrostring = string.Format( "{0},{1}", prefix, BOX_BN );
					break;
												//Parameter Number
				case 2:
					macrostring = string.Format( "{0},{1}", prefix, BOX_PN );
					break;
												//Parameter Value Length
				case 3:
					macrostring = string.Format( "{0},{1}", prefix, BOX_MSGL );
					break;
												//Parameter Value
				case 4:
					macrostring = string.Format( "{0},{1}", prefix, BOX_MSG );
					break;
				}		
			}
		}

		/// <summary>
		/// Returns the payload length portion of of an EPA extended status message
		/// </summary>
		/// <param name="payloadLength">The returned payload length</param>
		public virtual void GetEPAPayloadLength( ref string payloadLength )
		{
			// 4 + 4 + 2 + 4 + 0 + 0 = 14, so the result is always "14". The message length is
			// never counted.
			uint length = 
						BOX_BXN_MaxParameterSize +
						BOX_BN_MaxParameterSize +
						BOX_PN_MaxParameterSize +
						BOX_MSGL_MaxParameterSize +
						BOX_MSG_MaxParameterSize +
						ID_MaxParameterSize;

			payloadLength = string.Format("{0}", length );
		}

		/// <summary>
		/// Returns the payload portion of an EPA command
		/// </summary>
		/// <param name="payload">The next portion of the EPA command payload</param>
		public virtual void GetEPACommandPayload( ref string payload )
		{
												//Box Number
			payload += C1Packet.ConvertNumberToString( BOX_BXN, BOX_BXN_MaxParameterSize, BOX_BXN.ToString().Length );
												//Block Number
			payload += C1Packet.ConvertNumberToString( BOX_BN, BOX_BN_MaxParameterSize, BOX_BN.ToString().Length );
												//Parameter Number
			payload += C1Packet.ConvertNumberToString( BOX_PN, BOX_PN_MaxParameterSize, BOX_PN.ToString().Length );
												//Parameter Value Length
			payload += C1Packet.ConvertNumberToString( BOX_MSGL, BOX_MSGL_MaxParameterSize, BOX_MSGL.ToString().Length );
												//Parameter Value
			payload += BOX_MSG;
		}

		/// <summary>
		/// Sets the values from an EPA command
		/// </summary>
		/// <param name="payload">The entire EPA command payload</param>
		public virtual void SetEPACommandPayload( string payload )
		{
			// The widths 4, 4, 2 and 4 must match what GetEPACommandPayload writes, in the same
			// order. Whatever follows the last number becomes the message, and each setter may
			// refuse its value.
			int index = 0;
												//Box Number
			BOX_BXN = System.Convert.ToSingle(C1Packet.ConvertStringToNumber( payload, ref index, BOX_BXN_MaxParameterSize ));
												//Block Number
			BOX_BN = System.Convert.ToSingle(C1Packet.ConvertStringToNumber( payload, ref index, BOX_BN_MaxParameterSize ));
												//Parameter Number
			BOX_PN = System.Convert.ToSingle(C1Packet.ConvertStringToNumber( payload, ref index, BOX_PN_MaxParameterSize ));
												//Parameter Value Length
			BOX_MSGL = System.Convert.ToSingle(C1Packet.ConvertStringToNumber( payload, ref index, BOX_MSGL_MaxParameterSize ));
												//Parameter Value
			BOX_MSG = payload.Substring(index);	
		}
		#endregion

		#region Validators
		/// <summary>
		/// Is the value [-999.0,9999.0] and Divisible By 1/100
		/// </summary>
		/// <param name="box_bxn">The value being tested</param>
		/// <returns>True if true, false otherwise</returns>
		protected bool IsValidBOX_BXN( float box_bxn )
		{
			bool returnValue = true;
			// The value is scaled to thousandths, rounded to the nearest integer, range-checked,
			// and must be a multiple of 10, i.e. of 0.01. For example, 12.34 gives 12340, which is
			// accepted, while 12.345 gives 12345, which is refused. The exact maximum is always
			// let through the step check.
			if( System.Convert.ToInt64( box_bxn * 1000 ) < System.Convert.ToInt64( -999000 ) || System.Convert.ToInt64( box_bxn * 1000 ) > System.Convert.ToInt64( 9999000 ) )
			{
				returnValue = false;
			}
			else if( System.Convert.ToInt64( box_bxn * 1000 ) %  System.Convert.ToInt64( 10 ) != 0 && box_bxn != 9999f )
			{
				returnValue = false;
			}
			return returnValue;
		}

		/// <summary>
		/// Is the value [-999.0,9999.0] and Divisible By 1/100
		/// </summary>
		/// <param name="box_bn">The value being tested</param>
		/// <returns>True if true, false otherwise</returns>
		protected bool IsValidBOX_BN( float box_bn )
		{
			bool returnValue = true;
			if( System.Convert.ToInt64( box_bn * 1000 ) < System.Convert.ToInt64( -999000 ) || System.Convert.ToInt64( box_bn * 1000 ) > System.Convert.ToInt64( 9999000 ) )
			{
				returnValue = false;
			}
			else if( System.Convert.ToInt64( box_bn * 1000 ) %  System.Convert.ToInt64( 10 ) != 0 && box_bn != 9999f )
			{
				returnValue = false;
			}
			return returnValue;
		}

		/// <summary>
		/// Is the value [-9.0,99.0] and Divisible By 1/100
		/// </summary>
		/// <param name="box_pn">The value being tested</param>
		/// <returns>True if true, false otherwise</returns>
		protected bool IsValidBOX_PN( float box_pn )
		{
			bool returnValue = true;
			// This is the same rule in thousandths, with bounds -9000 and 99000.
			if( System.Convert.ToInt64( box_pn * 1000 ) < System.Convert.ToInt64( -9000 ) || System.Convert.ToInt64( box_pn * 1000 ) > System.Convert.ToInt64( 99000 ) )
			{
				returnValue = false;
			}
			else if( System.Convert.ToInt64( box_pn * 1000 ) %  System.Convert.ToInt64( 10 ) != 0 && box_pn != 99f )
			{
				returnValue = false;
			}
			return returnValue;
		}

		/// <summary>
		/// Is the value [-999.0,9999.0] and Divisible By 1/100
		/// </summary>
		/// <param name="box_msgl">The value being tested</param>
		/// <returns>True if true, false otherwise</returns>
		protected bool IsValidBOX_MSGL( float box_msgl )
		{
			bool returnValue = true;
			if( System.Convert.ToInt64( box_msgl * 1000 ) < System.Convert.ToInt64( -999000 ) || System.Convert.ToInt64( box_msgl * 1000 ) > System.Convert.ToInt64( 9999000 ) )
			{
				returnValue = false;
			}
			else if( System.Convert.ToInt64( box_msgl * 1000 ) %  System.Convert.ToInt64( 10 ) != 0 && box_msgl != 9999f )
			{
				returnValue = false;
			}
			return returnValue;
		}

		/// <summary>
		/// Is the value in [0,8192]
		/// </summary>
		/// <param name="box_msg">The value being tested</param>
		/// <returns>True if true, false otherwise</returns>
		protected bool IsValidBOX_MSG( string box_msg )
		{
			bool returnValue = true;
			// Null is refused, and so is any text longer than 8192 characters. An empty string is
			// accepted.
			if( null == box_msg ||
				0 > box_msg.Length ||
				8192 < box_msg.Length )
			{
				returnValue = false;
			}
			return returnValue;
		}

		/// <summary>
		/// Is the value [0,4294967040] and Divisible By 1
		/// </summary>
		/// <param name="id">The value being tested</param>
		/// <returns>True if true, false otherwise</returns>
		protected bool IsValidID( uint id )
		{
			bool returnValue = true;
			if( id < 0x00000000 || id > 0xFFFFFF00 )
			{
				returnValue = false;
			}
			else if( ( id - 0x00000000 ) % 1 != 0 && id != 0xFFFFFF00 )
			{
				returnValue = false;
			}
			return returnValue;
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
		/// <param name="name">The name of the changed property</param>
		protected void OnPropertyChanged( string name )
		{
			// With no subscriber, nothing is raised.
			if( PropertyChanged != null )
				PropertyChanged( this, new System.ComponentModel.PropertyChangedEventArgs( name ) );
		}
		#endregion
	}
}
