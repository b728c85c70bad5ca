using System;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;
namespace BrileNo
{
	/// <summary>
	/// Wraps one device ID. Every write is clamped into range and raises PropertyChanged. The class
	/// converts the ID to and from a 4-byte packet payload. Equals compares the ID only.
	/// </summary>
	public class CADVCMDTU : IADVCMDTU, System.ComponentModel.INotifyPropertyChanged
	{
		#region Private Member Variables
		/// <summary>
		/// Holds value for the Advanced Modify DTU structure.
		/// </summary>
		private SADVCMDTU _ADVCMDTU;
		#endregion

		#region Constructors/Destructors
		/// <summary>
		/// Constructs an object of class CADVCMDTU.
		/// </summary>
		public CADVCMDTU()
		{
			// Set all values to defaults.
			SetDefaultValues();
		}
		
		/// <summary>
		/// Copy constructor for an object of class CADVCMDTU.
		/// </summary>	
		public CADVCMDTU(CADVCMDTU advcmdtu):
			this()
		{
			// Clone the various values from the passed in object.
			SetValues(advcmdtu);
		}
		
		/// <summary>
		/// Destructor for the class CADVCMDTU.
		/// </summary>	
		~CADVCMDTU()
		{
		}
		#endregion

		#region Advanced Modify DTU Structure Members
		/// <summary>
		/// Gets and sets the member ADVCMDTU.ID of the Advanced Modify DTU structure.
		/// 
		/// Device ID 0 - 4294967040 [In steps of 1], -1 for any
		/// </summary>
		public uint ID
		{
			get
			{
				return _ADVCMDTU.ID;
			}
			// Out-of-range values are clamped, not rejected: 4294967295 is stored as 4294967040.
			// ID_Min is 0, so the lower clamp can never change a uint. PropertyChanged is raised
			// on every accepted write, even when the value is the same as before.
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
					_ADVCMDTU.ID = val;
					OnPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// Gets the maximum value for the member ADVCMDTU.ID of the Advanced Modify DTU structure.
		/// </summary>
		public static uint ID_Max
		{
			get 
			{
				// Upper bound for the ID. The setter clamps larger values down to this one.
				return 4294967040;
			}
		}
		/// <summary>
		/// Gets the minimum value for the member ADVCMDTU.ID of the Advanced Modify DTU structure.
		/// </summary>
		public static uint ID_Min
		{
			get 
			{
				return 0;
			}
		}
		/// <summary>
		/// Gets the default value for the member ADVCMDTU.ID of the Advanced Modify DTU structure.
		/// </summary>
		public static uint ID_Default
		{
			get 
			{
				return 0;
			}
		}
		/// <summary>
		/// Gets the increment value for the member ADVCMDTU.ID of the Advanced Modify DTU structure.
		/// </summary>
		public static uint ID_Increment
		{
			get 
			{
				return 1;
			}
		}
		/// <summary>
		/// Gets the precision value for the member ADVCMDTU.ID of the Advanced Modify DTU structure.
		/// </summary>		
		public static byte ID_Precision
		{
			get
			{
				return 1;
			}
		}
		/// <summary>
		/// Gets whether the member ADVCMDTU.ID of the Advanced Modify DTU structure is read only.
		/// </summary>
		public static bool ID_ReadOnly
		{
			get 
			{
				return false;
			}
		}
		/// <summary>
		/// Gets the array count value for the member ADVCMDTU.ID of the Advanced Modify DTU structure.
		/// </summary>
		public static uint ID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// Gets the description for the member ADVCMDTU.ID of the Advanced Modify DTU structure.
		/// </summary>
		public static string ID_Description
		{
			get 
			{
				return "";
			}
		}
		/// <summary>
		/// Gets the parameter order for the member ADVCMDTU.ID of the Advanced Modify DTU structure when it is sent in a packet or as an EPA command.
		/// </summary>	
		public static uint ID_ParameterNumber
		{
			get
			{
				// ID is parameter 0, and it is the first and only field in the payload
				// GetPayloadData writes.
				const uint index = 0;
				return index;
			}
		}
		/// <summary>
		/// Gets the maximum parameter size for the member ADVCMDTU.ID of the Advanced Modify DTU structure when it is used as a parameter in an EPA command. This does not include any command headers.
		/// </summary>		
		public static uint ID_MaxParameterSize
		{
			get
			{
				// Because this size is 0, GetEPAPayloadLength reports "0" for this structure.
				const uint size = 0;
				return size;
			}
		}
		/// <summary>
		/// Gets the property ID for the member ADVCMDTU.ID of the Advanced Modify DTU structure when it is used in a generic property command.
		/// </summary>
		public static uint ID_PropertyID
		{
			get 
			{
				// The ID member of the Authentication structure uses the same property ID, 286.
				return 286;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Sets the structure for the Advanced Modify DTU structure member variables to the default values.
		/// </summary>
		public virtual void SetDefaultValues( )
		{
			// Set each member to its default.
			ID = ID_Default;
		}
		
		/// <summary>
		/// Clones the member values of another Advanced Modify DTU structure into this object.
		/// </summary>
		/// <param name="advcmdtu">The object whose values we are cloning into this object.</param>	
		public void SetValues(CADVCMDTU advcmdtu)
		{
			// Copy over the various member values.
			ID = advcmdtu.ID;
		}

		/// <summary>
		/// Indicates whether this Advanced Modify DTU structure is equal to the another Advanced Modify DTU structure.
		/// </summary>
		/// <param name="other">The other object to compare against.</param>
		/// <returns>true if the both objects are equal to each other.</returns>		
		public override bool Equals(object other)
		{
			// Sets the return value according to whether or not the two structures are the same.
			bool result = (other is CADVCMDTU && 
				_ADVCMDTU.ID == ((CADVCMDTU)other)._ADVCMDTU.ID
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
			// The hash comes from the object reference, not from ID.
			return base.GetHashCode();
		}
		
		/// <summary>
		/// Checks to see if the data is valid for the Advanced Modify DTU structure.
		/// </summary>
		/// <returns>true if all structure members are valid.</returns>
		public virtual bool IsValid()
		{
			// At present all status and property structure member ranges are only
			// checked when set, so this simple test is sufficient.
			bool result = (
				IsValidID(_ADVCMDTU.ID)
			);
			
			// Return the result.
			return (result);
		}
		
		/// <summary>
		/// Gets a packet containing the payload portion of the Advanced Modify DTU structure.
		/// </summary>
		/// <param name="payload">The packet object to be filled in with the structure data.</param>
		/// <returns>true if the operation succeeded.</returns>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			// Init locals.
			bool result = true;
			
			// Initialize the payload.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.ADVCMDTU, 2);
			
			// Try to get the payload data.
			try
			{
				// Init locals.
				uint index = 0;
				// The payload holds only the ID: 4 bytes written by BitConverter in the machine's
				// byte order, which is little-endian on x86 and x64. If anything here throws, the
				// method returns false.
				uint intLength;

				// Allocate the appropriate memory for the payload.
				intLength = 4;
				payload.Payload = new byte[intLength];

				{
					// Copy over the ID and advance to the next parameter.
					BitConverter.GetBytes( _ADVCMDTU.ID ).CopyTo(payload.Payload, index);
					// Advancing the index keeps the pattern used by multi-field structures, where
					// each field starts where the previous one ended.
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
		/// Sets the payload data in the Advanced Modify DTU structure from a packet.
		/// </summary>
		/// <param name="payload">The packet object to fill the structure data from.</param>
		/// <param name="isCopy">Specifies if this is a copy, where the ID is not overwritten.</param>
		/// <returns>true if the operation succeeded.</returns>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{	
			// Init locals.
			bool result = true;
			
			// Make sure the payload type matches.
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.ADVCMDTU)
			{
				// Try to set the payload data.
				try
				{
					// The ID is read from offset 0. A payload shorter than 4 bytes makes ToUInt32
					// throw, and the method returns false. A payload of the wrong type returns
					// false and leaves the ID unchanged.
					uint index = 0;
					
					{
						// With isCopy the current ID is kept and the 4 ID bytes are skipped. The
						// index still advances, so any later fields would stay aligned.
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
		/// Gets the config string for the Advanced Modify DTU structure for EPA.
		/// </summary>
		/// <param name="configString">The string (passed by reference) that holds the configString.</param>
		public virtual void GetEPAConfigString(ref string configString)
		{
			// Define the configuration string beginning to use for all members.
			string configBeginning;
			// Config lines start with block number 0 and the current ID. For example, ID 5 gives
			// "0,5,".
			configBeginning = String.Format("{0},{1},", Constants.ADVCMDTU_BlockNumber, ID);
			
			// Call the version of the function with a configration string beginning and a config string.
			GetEPAConfigString(configBeginning, ref configString);
		}
		
		/// <summary>
		/// Gets the config string for the Advanced Modify DTU structure members for EPA.
		/// </summary>
		/// <param name="configBeginning">The starting portion of each config string (identifying the structure block number)</param>
		/// <param name="configString">The string (passed by reference) that holds the configString.</param>
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}
				
		/// <summary>
		/// Gets the config string for this Advanced Modify DTU structure instance for EPA that can be used in
		/// a multi-block EPA configuration string group from the structure and sends it out.
		/// </summary>
		/// <param name="configString">The string (passed by reference) that holds the configString.</param>
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// Get the configuration string with ID.
			configString = String.Format("{0},{1}", Constants.ADVCMDTU_BlockNumber, ID);
		}
		
		/// <summary>
		/// Gets the macro string for the Advanced Modify DTU structure for EPA.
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
		}

		/// <summary>
		/// Gets the payload length for the command for the Advanced Modify DTU structure for EPA.
		/// </summary>
		/// <param name="payloadLength">The string (passed by reference) that holds the payload length.</param>
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// Get the value to return.
			uint theValue = ID_MaxParameterSize;
			
			// Set the payload length.
			payloadLength = String.Format("{0}", theValue);
		}
		
		/// <summary>
		/// Gets the command payload string for the Advanced Modify DTU structure for EPA.
		/// </summary>
		/// <param name="payload">The string (passed by reference) that holds the payload.</param>
		public virtual void GetEPACommandPayload(ref string payload)
		{
			// DO NOT DELETE THE FOLLOWING LINES.  THIS IS AN EMPTY STRUCT/ADVANCED PROPERTY COMMAND.
		}
		
		/// <summary>
		/// Sets the command payload for the Advanced Modify DTU structure from EPA.
		/// </summary>
		/// <param name="payload">The string that holds the payload.</param>
		public virtual void SetEPACommandPayload(string payload)
		{
			// DO NOT DELETE THE FOLLOWING LINES.  THIS IS AN EMPTY STRUCT/ADVANCED PROPERTY COMMAND.
		}

		#region Protected Functions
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
		/// Provides the Advanced Modify DTU structure.
		/// 
		/// Advanced Modify DTU settings.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		struct SADVCMDTU
		{
			/// <summary>
			/// Device ID 0 - 4294967040 [In steps of 1], -1 for any
			/// </summary>
			public uint ID;
		};
	}
}
