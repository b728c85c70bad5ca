using System;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;
namespace BrileNo
{
	/// <summary>
	/// Holds a message length, the "user name, space, password" text and a device ID. Setters clamp
	/// or reject values and raise PropertyChanged. The class converts to a binary payload and to
	/// EPA command and config text. Members go in the order MSGL, MSG, ID.
	/// </summary>
	public class CAUTHENTICATION : IAUTHENTICATION, System.ComponentModel.INotifyPropertyChanged
	{
		#region Private Member Variables
		/// <summary>
		/// Holds value for the Authentication structure.
		/// </summary>
		private SAUTHENTICATION _AUTHENTICATION;
		#endregion

		#region Constructors/Destructors
		/// <summary>
		/// Constructs an object of class CAUTHENTICATION.
		/// </summary>
		public CAUTHENTICATION()
		{
			// Set the buffer for memory allocation
			_AUTHENTICATION.AUTHENTICATION_MSG = String.Empty;
			
			// Set all values to defaults.
			SetDefaultValues();
		}
		
		/// <summary>
		/// Copy constructor for an object of class CAUTHENTICATION.
		/// </summary>	
		public CAUTHENTICATION(CAUTHENTICATION authentication):
			this()
		{
			// Clone the various values from the passed in object.
			SetValues(authentication);
		}
		
		/// <summary>
		/// Destructor for the class CAUTHENTICATION.
		/// </summary>	
		~CAUTHENTICATION()
		{
		}
		#endregion

		#region Authentication Structure Members
		/// <summary>
		/// Gets and sets the member AUTHENTICATION.AUTHENTICATION_MSGL of the Authentication structure.
		/// 
		/// Message Length Minutes -999.00 - 9999.00 [In steps of 0.01], -1 for any
		/// </summary>
		public decimal AUTHENTICATION_MSGL
		{
			get
			{
				return _AUTHENTICATION.AUTHENTICATION_MSGL;
			}
			// The value is first clamped to -999.00..9999.00, so 12345 becomes 9999.00. It is then
			// checked against the 0.01 grid. An off-grid value such as 1.005 is dropped silently:
			// the old value stays and no event is raised.
			set
			{
				// Check for and adjust the value if it exceeds the range.
				decimal val = value;
				if (val > AUTHENTICATION_MSGL_Max)
				{
					val = AUTHENTICATION_MSGL_Max;
				}
				if (val < AUTHENTICATION_MSGL_Min)
				{
					val = AUTHENTICATION_MSGL_Min;
				}
				
				// Assure that the value is valid, and set and notify if it is.
				if (IsValidAUTHENTICATION_MSGL(val))
				{
					_AUTHENTICATION.AUTHENTICATION_MSGL = val;
					OnPropertyChanged("AUTHENTICATION_MSGL");
				}
			}
		}
		
		/// <summary>
		/// Gets and sets the member AUTHENTICATION.AUTHENTICATION_MSG of the Authentication structure.
		/// 
		/// User Name [space] Password
		/// </summary>
		public string AUTHENTICATION_MSG
		{
			get
			{
				return _AUTHENTICATION.AUTHENTICATION_MSG;
			}
			// Null, or text longer than 8192 characters, is ignored silently and the old value is
			// kept. An empty string is accepted. Length counts UTF-16 characters, not encoded
			// bytes.
			set
			{
				// Assure that the value is valid, and set and notify if it is.
				if (IsValidAUTHENTICATION_MSG(value))
				{
					_AUTHENTICATION.AUTHENTICATION_MSG = value;
					OnPropertyChanged("AUTHENTICATION_MSG");
				}
			}
		}
		
		/// <summary>
		/// Gets and sets the member AUTHENTICATION.ID of the Authentication structure.
		/// 
		/// Device ID 0 - 4294967040 [In steps of 1], -1 for any
		/// </summary>
		public uint ID
		{
			get
			{
				return _AUTHENTICATION.ID;
			}
			// Out-of-range values are clamped, not rejected: 4294967295 is stored as 4294967040.
			// The lower clamp never changes a uint because ID_Min is 0.
			set
			{
				// Check for and adjust the value if it exceeds the range.
				uint val = value;
				if (val > ID_Max)
				{
					val = ID_Max;
				}
				if (val < ID_Min)
				{
					val = ID_Min;
				}
				
				// Assure that the value is valid, and set and notify if it is.
				if (IsValidID(val))
				{
					_AUTHENTICATION.ID = val;
					OnPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// Gets the maximum value for the member AUTHENTICATION.AUTHENTICATION_MSGL of the Authentication structure.
		/// </summary>
		public static decimal AUTHENTICATION_MSGL_Max
		{
			get 
			{
				return 9999.00m;
			}
		}
		/// <summary>
		/// Gets the minimum value for the member AUTHENTICATION.AUTHENTICATION_MSGL of the Authentication structure.
		/// </summary>
		public static decimal AUTHENTICATION_MSGL_Min
		{
			get 
			{
				return -999.00m;
			}
		}
		/// <summary>
		/// Gets the default value for the member AUTHENTICATION.AUTHENTICATION_MSGL of the Authentication structure.
		/// </summary>
		public static decimal AUTHENTICATION_MSGL_Default
		{
			get 
			{
				return 0.00m;
			}
		}
		/// <summary>
		/// Gets the increment value for the member AUTHENTICATION.AUTHENTICATION_MSGL of the Authentication structure.
		/// </summary>
		public static decimal AUTHENTICATION_MSGL_Increment
		{
			get 
			{
				return 0.01m;
			}
		}
		/// <summary>
		/// Gets the precision value for the member AUTHENTICATION.AUTHENTICATION_MSGL of the Authentication structure.
		/// </summary>		
		public static byte AUTHENTICATION_MSGL_Precision
		{
			get
			{
				return 1;
			}
		}
		/// <summary>
		/// Gets whether the member AUTHENTICATION.AUTHENTICATION_MSGL of the Authentication structure is read only.
		/// </summary>
		public static bool AUTHENTICATION_MSGL_ReadOnly
		{
			get 
			{
				return false;
			}
		}
		/// <summary>
		/// Gets the array count value for the member AUTHENTICATION.AUTHENTICATION_MSGL of the Authentication structure.
		/// </summary>
		public static uint AUTHENTICATION_MSGL_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// Gets the description for the member AUTHENTICATION.AUTHENTICATION_MSGL of the Authentication structure.
		/// </summary>
		public static string AUTHENTICATION_MSGL_Description
		{
			get 
			{
				return "Message Length";
			}
		}
		/// <summary>
		/// Gets the parameter order for the member AUTHENTICATION.AUTHENTICATION_MSGL of the Authentication structure when it is sent in a packet or as an EPA command.
		/// </summary>	
		public static uint AUTHENTICATION_MSGL_ParameterNumber
		{
			get
			{
				// MSGL is parameter 0 and MSG is parameter 1. This matches the order in the binary
				// payload and in the config and macro strings.
				const uint index = 0;
				return index;
			}
		}
		/// <summary>
		/// Gets the maximum parameter size for the member AUTHENTICATION.AUTHENTICATION_MSGL of the Authentication structure when it is used as a parameter in an EPA command. This does not include any command headers.
		/// </summary>		
		public static uint AUTHENTICATION_MSGL_MaxParameterSize
		{
			get
			{
				// This width is passed to both ConvertNumberToString and ConvertStringToNumber, so
				// the EPA text writer and reader agree on how much of the payload the MSGL takes.
				const uint size = 4;
				return size;
			}
		}
		/// <summary>
		/// Gets the property ID for the member AUTHENTICATION.AUTHENTICATION_MSGL of the Authentication structure when it is used in a generic property command.
		/// </summary>
		public static uint AUTHENTICATION_MSGL_PropertyID
		{
			get 
			{
				// Property IDs 203 and 204 identify MSGL and MSG in generic property commands.
				return 203;
			}
		}
		/// <summary>
		/// Gets the maximum value for the member AUTHENTICATION.AUTHENTICATION_MSG of the Authentication structure.
		/// </summary>
		public static uint AUTHENTICATION_MSG_Max
		{
			get 
			{
				// The message limit is 8192 characters, enforced in IsValidAUTHENTICATION_MSG. The
				// minimum of 0 lets an empty message through.
				return 8192;
			}
		}
		/// <summary>
		/// Gets the minimum value for the member AUTHENTICATION.AUTHENTICATION_MSG of the Authentication structure.
		/// </summary>
		public static uint AUTHENTICATION_MSG_Min
		{
			get 
			{
				return 0;
			}
		}
		/// <summary>
		/// Gets the default value for the member AUTHENTICATION.AUTHENTICATION_MSG of the Authentication structure.
		/// </summary>
		public static uint AUTHENTICATION_MSG_Default
		{
			get 
			{
				return 0;
			}
		}
		/// <summary>
		/// Gets the increment value for the member AUTHENTICATION.AUTHENTICATION_MSG of the Authentication structure.
		/// </summary>
		public static uint AUTHENTICATION_MSG_Increment
		{
			get 
			{
				return 1;
			}
		}
		/// <summary>
		/// Gets the precision value for the member AUTHENTICATION.AUTHENTICATION_MSG of the Authentication structure.
		/// </summary>		
		public static byte AUTHENTICATION_MSG_Precision
		{
			get
			{
				return 1;
			}
		}
		/// <summary>
		/// Gets whether the member AUTHENTICATION.AUTHENTICATION_MSG of the Authentication structure is read only.
		/// </summary>
		public static bool AUTHENTICATION_MSG_ReadOnly
		{
			get 
			{
				return false;
			}
		}
		/// <summary>
		/// Gets the array count value for the member AUTHENTICATION.AUTHENTICATION_MSG of the Authentication structure.
		/// </summary>
		public static uint AUTHENTICATION_MSG_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// Gets the description for the member AUTHENTICATION.AUTHENTICATION_MSG of the Authentication structure.
		/// </summary>
		public static string AUTHENTICATION_MSG_Description
		{
			get 
			{
				return "User Name [space] Password";
			}
		}
		/// <summary>
		/// Gets the parameter order for the member AUTHENTICATION.AUTHENTICATION_MSG of the Authentication structure when it is sent in a packet or as an EPA command.
		/// </summary>	
		public static uint AUTHENTICATION_MSG_ParameterNumber
		{
			get
			{
				const uint index = 1;
				return index;
			}
		}
		/// <summary>
		/// Gets the maximum parameter size for the member AUTHENTICATION.AUTHENTICATION_MSG of the Authentication structure when it is used as a parameter in an EPA command. This does not include any command headers.
		/// </summary>		
		public static uint AUTHENTICATION_MSG_MaxParameterSize
		{
			get
			{
				// With MSG and ID both sized 0, the EPA payload length for the whole structure is
				// 4 + 0 + 0, reported as "4".
				const uint size = 0;
				return size;
			}
		}
		/// <summary>
		/// Gets the property ID for the member AUTHENTICATION.AUTHENTICATION_MSG of the Authentication structure when it is used in a generic property command.
		/// </summary>
		public static uint AUTHENTICATION_MSG_PropertyID
		{
			get 
			{
				return 204;
			}
		}
		/// <summary>
		/// Gets the maximum value for the member AUTHENTICATION.ID of the Authentication structure.
		/// </summary>
		public static uint ID_Max
		{
			get 
			{
				return 4294967040;
			}
		}
		/// <summary>
		/// Gets the minimum value for the member AUTHENTICATION.ID of the Authentication structure.
		/// </summary>
		public static uint ID_Min
		{
			get 
			{
				return 0;
			}
		}
		/// <summary>
		/// Gets the default value for the member AUTHENTICATION.ID of the Authentication structure.
		/// </summary>
		public static uint ID_Default
		{
			get 
			{
				return 0;
			}
		}
		/// <summary>
		/// Gets the increment value for the member AUTHENTICATION.ID of the Authentication structure.
		/// </summary>
		public static uint ID_Increment
		{
			get 
			{
				return 1;
			}
		}
		/// <summary>
		/// Gets the precision value for the member AUTHENTICATION.ID of the Authentication structure.
		/// </summary>		
		public static byte ID_Precision
		{
			get
			{
				return 1;
			}
		}
		/// <summary>
		/// Gets whether the member AUTHENTICATION.ID of the Authentication structure is read only.
		/// </summary>
		public static bool ID_ReadOnly
		{
			get 
			{
				return false;
			}
		}
		/// <summary>
		/// Gets the array count value for the member AUTHENTICATION.ID of the Authentication structure.
		/// </summary>
		public static uint ID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// Gets the description for the member AUTHENTICATION.ID of the Authentication structure.
		/// </summary>
		public static string ID_Description
		{
			get 
			{
				return "";
			}
		}
		/// <summary>
		/// Gets the parameter order for the member AUTHENTICATION.ID of the Authentication structure when it is sent in a packet or as an EPA command.
		/// </summary>	
		public static uint ID_ParameterNumber
		{
			get
			{
				const uint index = 0;
				return index;
			}
		}
		/// <summary>
		/// Gets the maximum parameter size for the member AUTHENTICATION.ID of the Authentication structure when it is used as a parameter in an EPA command. This does not include any command headers.
		/// </summary>		
		public static uint ID_MaxParameterSize
		{
			get
			{
				const uint size = 0;
				return size;
			}
		}
		/// <summary>
		/// Gets the property ID for the member AUTHENTICATION.ID of the Authentication structure when it is used in a generic property command.
		/// </summary>
		public static uint ID_PropertyID
		{
			get 
			{
				// Same property ID as the ID of the Advanced Modify DTU structure.
				return 286;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Sets the structure for the Authentication structure member variables to the default values.
		/// </summary>
		public virtual void SetDefaultValues( )
		{
			// Set each member to its default.
			AUTHENTICATION_MSGL = AUTHENTICATION_MSGL_Default;
			// An empty string passes validation because the minimum length is 0.
			AUTHENTICATION_MSG = "";
			ID = ID_Default;
		}
		
		/// <summary>
		/// Clones the member values of another Authentication structure into this object.
		/// </summary>
		/// <param name="authentication">The object whose values we are cloning into this object.</param>	
		public void SetValues(CAUTHENTICATION authentication)
		{
			// Copy over the various member values.
			AUTHENTICATION_MSGL = authentication.AUTHENTICATION_MSGL;
			// The copy goes through the setters, so source values are checked again. Strings are
			// immutable, so sharing the reference keeps the two objects independent.
			AUTHENTICATION_MSG = authentication.AUTHENTICATION_MSG;
			ID = authentication.ID;
		}

		/// <summary>
		/// Indicates whether this Authentication structure is equal to the another Authentication structure.
		/// </summary>
		/// <param name="other">The other object to compare against.</param>
		/// <returns>true if the both objects are equal to each other.</returns>		
		public override bool Equals(object other)
		{
			// Sets the return value according to whether or not the two structures are the same.
			bool result = (other is CAUTHENTICATION && 
				_AUTHENTICATION.AUTHENTICATION_MSGL == ((CAUTHENTICATION)other)._AUTHENTICATION.AUTHENTICATION_MSGL && 
				_AUTHENTICATION.AUTHENTICATION_MSG == ((CAUTHENTICATION)other)._AUTHENTICATION.AUTHENTICATION_MSG && 
				_AUTHENTICATION.ID == ((CAUTHENTICATION)other)._AUTHENTICATION.ID
			);

			// Return the result.
			return (result);
		}
		
		/// <summary>
		/// This function is added to clear a warning. It is currently not specially implemented.
		/// </summary>
		/// <returns>An integer hash of this object.</returns>
		public override int GetHashCode()
		{
			// The hash comes from the object reference, not from the compared members.
			return base.GetHashCode();
		}
		
		/// <summary>
		/// Checks to see if the data is valid for the Authentication structure.
		/// </summary>
		/// <returns>true if any structure member is valid.</returns>
		public virtual bool IsValid()
		{
			// At present all status and property structure member ranges are only
			// checked when set, so this simple test is sufficient.
			bool result = (
				IsValidAUTHENTICATION_MSGL(_AUTHENTICATION.AUTHENTICATION_MSGL) ||
				IsValidAUTHENTICATION_MSG(_AUTHENTICATION.AUTHENTICATION_MSG) ||
				IsValidID(_AUTHENTICATION.ID)
			);
			
			// Return the result.
			return (result);
		}
		
		/// <summary>
		/// Gets a packet containing the payload portion of the Authentication structure.
		/// </summary>
		/// <param name="payload">The packet object to be filled in with the structure data.</param>
		/// <returns>true if the operation succeeded.</returns>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			// Init locals.
			bool result = true;
			
			// Initialize the payload.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.AUTHENTICATION, 2);
			
			// Try to get the payload data.
			try
			{
				// Init locals.
				uint index = 0;
				uint intLength;
				C1Packet.SPayload temp;
				// Get the AUTHENTICATION_MSG string payload.
				temp = C1Packet.CreateStringPayload(_AUTHENTICATION.AUTHENTICATION_MSG, 0);

				// Allocate the appropriate memory for the payload.
				intLength = 16 + temp.Header.PayloadLength + 4;
				// Layout: a 16-byte MSGL slot, then the string sub-payload, then the 4-byte ID.
				// For a sub-payload length of 20, the buffer is 16 + 20 + 4 = 40 bytes and the ID
				// sits at offset 36.
				payload.Payload = new byte[intLength];

				{
					// Copy over the AUTHENTICATION_MSGL and advance to the next parameter.
					BitConverter.GetBytes((float)_AUTHENTICATION.AUTHENTICATION_MSGL).CopyTo(payload.Payload, index);
					// Only 4 bytes of the 16-byte slot are written, as a float. The other 12 stay
					// zero from the array allocation. Narrowing decimal to float means the written
					// value is the nearest float.
					index += 16;
						
					// Copy over the AUTHENTICATION_MSG and advance to the next parameter.
					C1Packet.PayloadToByteArray(temp).CopyTo(payload.Payload, index);
					// Advancing by the sub-payload's recorded length puts the ID directly after
					// it. The reader depends on ByteArrayToPayload advancing its index by the same
					// amount.
					index += temp.Header.PayloadLength;
					
					// Copy over the ID and advance to the next parameter.
					BitConverter.GetBytes( _AUTHENTICATION.ID ).CopyTo(payload.Payload, index);
					index += 4;
				}
				
				// Calculate the payload length.
				C1Packet.CalculatePayloadLength(ref payload);
			}
  			catch
  			{
  				// We failed to get the packet data, indicate this.
  				result = false;
  			}
			
			// Return the result.
			return (result);
		}
		
		/// <summary>
		/// Sets the payload data in the Authentication structure from a packet.
		/// </summary>
		/// <param name="payload">The packet object to fill the structure data from.</param>
		/// <param name="isCopy">Specifies if this is a copy, where the ID is not overwritten.</param>
		/// <returns>true if the operation succeeded.</returns>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			// Init locals.
			bool result = true;
			
			// Make sure the payload type matches.
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.AUTHENTICATION)
			{
				// Try to set the payload data.
				try
				{
					uint index = 0;
					
					{
						// Get and copy over the AUTHENTICATION_MSGL and advance to the next parameter.
						AUTHENTICATION_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
						// The whole 16-byte slot is skipped even though only its first 4 bytes
						// hold the float. This matches the writer. Converting float back to
						// decimal keeps at most 7 significant digits. A value the setter rejects
						// leaves the old MSGL in place.
						index += 16; 
						
						// Get and copy over the AUTHENTICATION_MSG and advance to the next parameter.
						C1Packet.SPayload temp;
						// ByteArrayToPayload moves index past the string sub-payload, so the ID is
						// read at the offset right after it.
						temp = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
						// The bytes are decoded as UTF-8. Decoded text over 8192 characters is
						// dropped by the setter, and the method still returns true.
						AUTHENTICATION_MSG = System.Text.Encoding.UTF8.GetString(temp.Payload);
						
						// With isCopy the current ID is kept. The index still advances past the 4
						// ID bytes.
						if (!isCopy)
						{
							// Get and copy over the ID and advance to the next parameter.
							ID = BitConverter.ToUInt32(payload.Payload, (int)index);
						}
						index += 4;
					}
				}
				catch
				{
					// We failed to get the packet data, indicate this.
					result = false;
				}
			}
			else
			{
				// We failed to get the packet data, indicate this.
				result = false;
			}
			
			// Return the result.
			return (result);
		}

		/// <summary>
		/// Gets the config string for the Authentication structure for EPA.
		/// </summary>
		/// <param name="configString">The string (passed by reference) that holds the configString.</param>
		public virtual void GetEPAConfigString(ref string configString)
		{
			// Define the configuration string beginning to use for all members.
			string configBeginning;
			// Config lines start with block number 0 and the current ID. For example, ID 1 gives
			// "0,1,".
			configBeginning = String.Format("{0},{1},", Constants.AUTHENTICATION_BlockNumber, ID);
			
			// Call the version of the function with a configration string beginning and a config string.
			GetEPAConfigString(configBeginning, ref configString);
		}
		
		/// <summary>
		/// Gets the config string for the Authentication structure members for EPA.
		/// </summary>
		/// <param name="configBeginning">The starting portion of each config string (identifying the structure block number)</param>
		/// <param name="configString">The string (passed by reference) that holds the configString.</param>
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			// Get the configuration strings for each member member.
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.AUTHENTICATION_BlockNumber, Constants.AUTHENTICATION_MSGL_ParameterNumber, AUTHENTICATION_MSGL);
			// Each member adds one CRLF-terminated line, "<begin><block>,<param>,<value>", to
			// whatever configString already holds. For example, ID 1, MSGL 12 and message "a b"
			// give "0,1,0,0,12\r\n0,1,0,1,a b\r\n".
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.AUTHENTICATION_BlockNumber, Constants.AUTHENTICATION_MSG_ParameterNumber, AUTHENTICATION_MSG);
		}
				
		/// <summary>
		/// Gets the config string for this Authentication structure instance for EPA that can be used in
		/// a multi-block EPA configuration string group from the structure and sends it out.
		/// </summary>
		/// <param name="configString">The string (passed by reference) that holds the configString.</param>
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// Get the configuration string with ID.
			configString = String.Format("{0},{1}", Constants.AUTHENTICATION_BlockNumber, ID);
		}
		
		/// <summary>
		/// Gets the macro string for the Authentication structure for EPA.
		/// </summary>
		/// <param name="prefix">The prefix for the macro string.</param>
		/// <param name="subBlockNumber">The sub-block number of the parameter in the command string.</param>
		/// <param name="parameterNumber">The parameter number to look up.</param>
		/// <param name="macroString">The string (passed by reference) that holds the macroString.</param>
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			// Define the macro string prefix to use for all members.
			string macroPrefix;
			macroPrefix = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
			
			// Get the macro strings for each member member.
			if (subBlockNumber == 0)
			{
				// Only sub-block 0 has members. Parameter 0 yields MSGL and parameter 1 yields the
				// message. Any other parameter leaves macrostring unchanged. For example, prefix
				// "P", parameter 1 and message "a b" give "P,a b".
				switch (parameterNumber)
				{
					case 0:
						macrostring = String.Format("{0},{1}", prefix, AUTHENTICATION_MSGL);
						break;
	
					case 1:
						macrostring = String.Format("{0},{1}", prefix, AUTHENTICATION_MSG);
						break;
	
				}
			}
		}

		/// <summary>
		/// Gets the payload length for the command for the Authentication structure for EPA.
		/// </summary>
		/// <param name="payloadLength">The string (passed by reference) that holds the payload length.</param>
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// Get the value to return.
			uint theValue = AUTHENTICATION_MSGL_MaxParameterSize + AUTHENTICATION_MSG_MaxParameterSize + ID_MaxParameterSize;
			
			// Set the payload length.
			payloadLength = String.Format("{0}", theValue);
		}
		
		/// <summary>
		/// Gets the command payload string for the Authentication structure for EPA.
		/// </summary>
		/// <param name="payload">The string (passed by reference) that holds the payload.</param>
		public virtual void GetEPACommandPayload(ref string payload)
		{
			// Concatenate the strings.
			payload = payload + C1Packet.ConvertNumberToString((double)AUTHENTICATION_MSGL, AUTHENTICATION_MSGL_MaxParameterSize, AUTHENTICATION_MSGL.ToString().Length);
			// The MSGL number text comes first, and the message follows with no separator.
			// SetEPACommandPayload reads the number and then takes the rest as the message, so the
			// message may contain commas and spaces.
			payload = payload + AUTHENTICATION_MSG;
			
		}
		
		/// <summary>
		/// Sets the command payload for the Authentication structure from EPA.
		/// </summary>
		/// <param name="payload">The string that holds the payload.</param>
		public virtual void SetEPACommandPayload(string payload)
		{
			// Init Locals.
			int index = 0;
			
			// Get the command payload values for each member from the payload string.
			AUTHENTICATION_MSGL = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, AUTHENTICATION_MSGL_MaxParameterSize);
			// Everything after the number becomes the message. If the number ends the string, the
			// message is empty.
			AUTHENTICATION_MSG = payload.Substring(index);
		}

		#region Protected Functions
		/// <summary>
		/// Gets whether the provided AUTHENTICATION_MSGL value is valid.
		/// </summary>	
		/// <param name="authentication_msgl">The value of the member to check.</param>
		/// <returns>True if valid, false if invalid.</returns>	
		protected bool IsValidAUTHENTICATION_MSGL(decimal authentication_msgl)
		{
			// Initialize the variable.
			bool result = true;

			// Check the values.
			if (Convert.ToInt64((authentication_msgl * 1000)) < Convert.ToInt64((AUTHENTICATION_MSGL_Min * 1000)) || 
			    Convert.ToInt64((authentication_msgl * 1000)) > Convert.ToInt64((AUTHENTICATION_MSGL_Max * 1000)))
			{
				// Not in range, set false.
				result = false;
			}
			else
			if ((Convert.ToInt64((authentication_msgl * 1000)) % Convert.ToInt64((AUTHENTICATION_MSGL_Increment * 1000)) == 0) ||
				authentication_msgl == AUTHENTICATION_MSGL_Max
			
			)
			{
				// Valid, do not change result.
			}
			else
			{
				// Not on the increment and not equal, set false.
				result = false;
			}
			
			// Return the result.
			return(result);
		}
		
		/// <summary>
		/// Gets whether the provided AUTHENTICATION_MSG value is valid.
		/// </summary>	
		/// <param name="authentication_msg">The value of the member to check.</param>
		/// <returns>True if valid, false if invalid.</returns>	
		protected bool IsValidAUTHENTICATION_MSG(string authentication_msg)
		{
			// Initialize the variable.
			bool result = true;

			// Check the values.
			if (authentication_msg == null || authentication_msg.Length < AUTHENTICATION_MSG_Min || authentication_msg.Length > AUTHENTICATION_MSG_Max)
			{
				// Not in range, set false.
				result = false;
			}
			else
			{
				// Valid, do not change result.
			}
			
			// Return the result.
			return(result);
		}
		
		/// <summary>
		/// Gets whether the provided ID value is valid.
		/// </summary>	
		/// <param name="id">The value of the member to check.</param>
		/// <returns>True if valid, false if invalid.</returns>	
		protected bool IsValidID(uint id)
		{
			// Initialize the variable.
			bool result = true;

			// Check the values.
			if (id < ID_Min || id > ID_Max)
			{
				// Not in range, set false.
				result = false;
			}
			else
			if (((id - ID_Min) % ID_Increment == 0) ||
				id == ID_Max
			
			)
			{
				// Valid, do not change result.
			}
			else
			{
				// Not on the increment and not equal, set false.
				result = false;
			}
			
			// Return the result.
			return(result);
		}
		
		#region Notify Property Changed
		/// <summary>
		/// Notifies the receiver that a member variable value has changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Issues the property changed event notification.
		/// </summary>
		/// <param name="name">The name of the variable that has changed.</param>
		protected void OnPropertyChanged(string name)
		{
			// The event is not raised when nothing is subscribed.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion
		#endregion
		#endregion

		/// <summary>
		/// Provides the Authentication structure.
		/// 
		/// Authentication properties.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		struct SAUTHENTICATION
		{
			/// <summary>
			/// Message Length Minutes -999.00 - 9999.00 [In steps of 0.01], -1 for any
			/// </summary>
			public decimal AUTHENTICATION_MSGL;
			/// <summary>
			/// User Name [space] Password
			/// </summary>
			public string AUTHENTICATION_MSG;
			/// <summary>
			/// Device ID 0 - 4294967040 [In steps of 1], -1 for any
			/// </summary>
			public uint ID;
		};
	}
}
