using static RmrProtocol.C1Packet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
	/// <summary>
	/// Parameter block holding one port ID. It differs from the five sibling classes only in its
	/// payload type, 116, and its config code, 54. ID_PropertyID is 286 in all six.
	/// </summary>
	public class COutputLineGRAPHICEQ_20 : IOutputLineGRAPHICEQ_20, INotifyPropertyChanged
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public COutputLineGRAPHICEQ_20()
		{
			// SetDefaultValues is virtual, so an override in a derived class runs here, before
			// that class's own constructor body.
			SetDefaultValues();
		}

		/// <summary>
		/// Construct a COutputLineGRAPHICEQ_20 instance with specified data
		/// </summary>
		public COutputLineGRAPHICEQ_20(COutputLineGRAPHICEQ_20 outputlinegraphiceq_20)
		{
			// Initialize to Defaults
			this.SetDefaultValues();
			
			// Copy the Values
			this.SetValues(outputlinegraphiceq_20);
		}
		

		/// <summary>
		/// Destructor
		/// </summary>
		~COutputLineGRAPHICEQ_20()
		{
		}

		/// <summary>
		/// Port ID
		/// </summary>
		public uint ID
		{
			get {
				return this._OutputLineGRAPHICEQ_20.ID;
			}
			// Every write is clamped into the range ID_Min to ID_Max rather than rejected, so an
			// out-of-range value never throws.
			set  {
			uint tempValue = value;
			// For example, 4294967295 is stored as 4294967040.
			if (tempValue > ID_Max)
			{
				tempValue = ID_Max;
		}
			if (tempValue < ID_Min)
			{
				tempValue = ID_Min;
			}
			// With ID_Min at 0 and ID_Increment at 1, every clamped value passes, so the store and
			// the notification always happen.
			if (this.IsValidID(tempValue))
			{
				this._OutputLineGRAPHICEQ_20.ID = tempValue;
				// Raised on every set, even when the new value equals the old one.
				// SetDefaultValues, SetValues and SetPayloadData all go through this setter, so
				// they raise it too.
				this.OnPropertyChanged("ID");
		}

			}

		}

		/// <summary>
		/// Upper bound for both the setter clamp and IsValidID. Changing it changes which stored
		/// values count as valid.
		/// </summary>
		public static uint ID_Max
		{
			get {
				return (4294967040);
			}
		}

		public static uint ID_Min
		{
			get {
				return (0);
			}
		}

		/// <summary>
		/// Value written by SetDefaultValues, and so by both constructors.
		/// </summary>
		public static uint ID_Default
		{
			get {
				return (0);
			}
		}

		/// <summary>
		/// Step size checked by IsValidID. With 1, every value in range is on a step.
		/// </summary>
		public static uint ID_Increment
		{
			get {
				return (1);
			}
		}

		public static byte ID_Precision
		{
			get {
				return (1);
			}
		}

		public static bool ID_ReadOnly
		{
			get {
				return false;
			}
		}

		public static uint ID_ArrayCount
		{
			get {
				return (0);
			}
		}

		public static string ID_Description
		{
			get {
				return "";
			}
		}

		public static uint ID_ParameterNumber
		{
			get {
				return (0);
			}
		}

		/// <summary>
		/// GetEPAPayloadLength reports this as "0". It is separate from the 4-byte packet payload.
		/// </summary>
		public static uint ID_MaxParameterSize
		{
			get {
				return (0);
			}
		}

		/// <summary>
		/// Same value in all six sibling classes.
		/// </summary>
		public static uint ID_PropertyID
		{
			get {
				return (286);
			}
		}

		/// <summary>
		/// Set Values to Default
		/// </summary>
		public virtual void SetDefaultValues()
		{
			// Goes through the ID setter, so the default is clamped and raises PropertyChanged
			// like any other write.
			this.ID = COutputLineGRAPHICEQ_20.ID_Default;
		}

		/// <summary>
		/// Copy the values of the Instance Specified
		/// </summary>
		public void SetValues(COutputLineGRAPHICEQ_20 outputlinegraphiceq_20)
		{
			// Just Copy
			this.ID = outputlinegraphiceq_20.ID;
		}

		/// <summary>
		/// Compares only the stored ID. The is test returns false for null or any other type, and
		/// accepts derived instances.
		/// </summary>
		public override bool Equals(object other)
		{
			return (other is COutputLineGRAPHICEQ_20) && (this._OutputLineGRAPHICEQ_20.ID == ((COutputLineGRAPHICEQ_20)other)._OutputLineGRAPHICEQ_20.ID);
		}
		public override int GetHashCode()
		{
 			return base.GetHashCode();
		}

		/// <summary>
		/// Check to see if all values are valid
		/// </summary>
		public virtual bool IsValid()
		{
			// The setter clamps every write, so a stored ID passes this check under the current
			// bounds.
			return (this.IsValidID(this._OutputLineGRAPHICEQ_20.ID));
		}

		/// <summary>
		/// Convert to Payload Format
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			// InitPayload runs outside the try, so the out parameter is assigned on every path,
			// including when the conversion throws.
			bool conversionSucceeded = true;

			// Initialize the Payload
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_20, 2);
			// Convert
			try
			{
				uint offset = 0;
				uint payloadLength = 4;
				// Payload is exactly 4 bytes, the single uint field, the same size as the Pack = 1
				// struct. CalculatePayloadLength runs only after this array is filled.
				payload.Payload = new byte[payloadLength];
			// BitConverter writes in the machine's byte order. On a little-endian host, ID 1
			// becomes 01 00 00 00.
			BitConverter.GetBytes(_OutputLineGRAPHICEQ_20.ID).CopyTo(payload.Payload, offset);
			offset += 4;
				// Calculate Length
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				// Any exception from the conversion or the length step ends here and is reported
				// as false. The payload keeps whatever was assigned before the throw.
				conversionSucceeded = false;
			}
			return(conversionSucceeded);
		}

		/// <summary>
		/// Convert from Payload to struct
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			// Default Value
			bool conversionSucceeded = true;
			
			// Check Payload Type
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_20)
			{	// Convert
				// Reached only for payload type 116, the type GetPayloadData writes. The two must
				// stay equal for a round trip.
				try
				{
					uint offset = 0;
					// With isCopy true nothing is read, and the method still returns true for a
					// type-116 payload.
					if (!isCopy) {
// Reads the first 4 bytes in the machine's byte order and ignores any further bytes. The value
// goes through the setter, so FF FF FF FF is stored as 4294967040 and PropertyChanged is raised.
ID = BitConverter.ToUInt32(payload.Payload, (int)offset);
}
			offset += 4;
				}
				catch
				{
					// A null Payload, or one shorter than 4 bytes, makes BitConverter throw. That
					// lands here, and ID stays unchanged.
					conversionSucceeded = false;
				}
			} else {
				// Wrong payload type: nothing is read and ID stays unchanged.
				conversionSucceeded = false;
			}
			
			return(conversionSucceeded);
		}

		/// <summary>
		/// Get the Config Settings
		/// </summary>
		public virtual void GetEPAConfigString(ref string configString)
		{
			// Beginning of the Config String
			string configBeginning = string.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_20_BlockNumber, this.ID);

			// The prefix is code 54, then the ID, then a trailing comma, e.g. "54,3," for ID 3.
			// The overload below has an empty body in this class, so configString comes back as
			// passed in unless a derived class overrides it.
			GetEPAConfigString(configBeginning, ref configString);
		}
		
		/// <summary>
		/// Get the Config Settings
		/// </summary>
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}
		/// <summary>
		/// Get the Group Config Settings
		/// </summary>
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// Overwrites configString with the code and the ID and no trailing comma, e.g. "54,3"
			// for ID 3.
			configString = string.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_20_BlockNumber, this.ID);
		}

		/// <summary>
		/// Get the Macro String
		/// </summary>
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
		}

		/// <summary>
		/// Get the Payload Length field for the config file
		/// </summary>
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// Always 0 here, so payloadLength becomes "0".
			uint length = COutputLineGRAPHICEQ_20.ID_MaxParameterSize;

			payloadLength = string.Format("{0}", length);
		}
		
		/// <summary>
		/// Get Just the Payload String
		/// </summary>
		public virtual void GetEPACommandPayload(ref string payload)
		{
		}
		/// <summary>
		/// Set Just the Payload String
		/// </summary>
		public virtual void SetEPACommandPayload(string payload)
		{
		}

		/// <summary>
		/// Check to see if the specified id is valid
		/// </summary>
		protected bool IsValidID(uint id)
		{
			bool valid = true;
			// Checks against the same bounds the setter clamps to. The step test below exempts
			// ID_Max, so the top of the range stays valid even when it is not a whole number of
			// steps from ID_Min. With a step of 1, no value fails that test.
			if (id < ID_Min ||
				id > ID_Max)
				valid = false;
			else
			{
				// Check Step Size, special case for max value
				if (((id - ID_Min) % ID_Increment != 0) && (id != ID_Max))
					valid = false;
			}
			return(valid);
		}

		/// <summary>
		/// Raised from the ID setter with the name "ID".
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			// Copied to a local, so a handler removed on another thread between the null test and
			// the call cannot cause a null dereference.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) {
				handler(this, new PropertyChangedEventArgs(name));
			}
		}

		/// <summary>
		/// Sequential, with Pack = 1 and a single uint, so the struct is 4 bytes with no padding,
		/// matching the packet payload.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SOutputLineGRAPHICEQ_20
		{
			public uint ID; // EPA Port ID (def 0)
		}
		/// <summary>
		/// The Actual Instance of the structure
		/// </summary>
		private SOutputLineGRAPHICEQ_20 _OutputLineGRAPHICEQ_20;
	}
	/// <summary>
	/// Same as COutputLineGRAPHICEQ_20 except payload type 117 and config code 55. GetPayloadData
	/// and SetPayloadData must use the same type value.
	/// </summary>
	public class COutputLineGRAPHICEQ_21 : IOutputLineGRAPHICEQ_21, INotifyPropertyChanged
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public COutputLineGRAPHICEQ_21()
		{
			SetDefaultValues();
		}

		/// <summary>
		/// Construct a COutputLineGRAPHICEQ_21 instance with specified data
		/// </summary>
		public COutputLineGRAPHICEQ_21(COutputLineGRAPHICEQ_21 outputlinegraphiceq_21)
		{
			// Initialize to Defaults
			this.SetDefaultValues();
			
			// Copy the Values
			this.SetValues(outputlinegraphiceq_21);
		}
		

		/// <summary>
		/// Destructor
		/// </summary>
		~COutputLineGRAPHICEQ_21()
		{
		}

		/// <summary>
		/// Port ID
		/// </summary>
		public uint ID
		{
			get {
				return this._OutputLineGRAPHICEQ_21.ID;
			}
			// Clamped like the sibling classes: 4294967295 is stored as 4294967040, and
			// PropertyChanged is raised on every set.
			set  {
			uint tempValue = value;
			if (tempValue > ID_Max)
			{
				tempValue = ID_Max;
		}
			if (tempValue < ID_Min)
			{
				tempValue = ID_Min;
			}
			if (this.IsValidID(tempValue))
			{
				this._OutputLineGRAPHICEQ_21.ID = tempValue;
				this.OnPropertyChanged("ID");
		}

			}

		}

		public static uint ID_Max
		{
			get {
				return (4294967040);
			}
		}

		public static uint ID_Min
		{
			get {
				return (0);
			}
		}

		public static uint ID_Default
		{
			get {
				return (0);
			}
		}

		public static uint ID_Increment
		{
			get {
				return (1);
			}
		}

		public static byte ID_Precision
		{
			get {
				return (1);
			}
		}

		public static bool ID_ReadOnly
		{
			get {
				return false;
			}
		}

		public static uint ID_ArrayCount
		{
			get {
				return (0);
			}
		}

		public static string ID_Description
		{
			get {
				return "";
			}
		}

		public static uint ID_ParameterNumber
		{
			get {
				return (0);
			}
		}

		public static uint ID_MaxParameterSize
		{
			get {
				return (0);
			}
		}

		public static uint ID_PropertyID
		{
			get {
				return (286);
			}
		}

		/// <summary>
		/// Set Values to Default
		/// </summary>
		public virtual void SetDefaultValues()
		{
			this.ID = COutputLineGRAPHICEQ_21.ID_Default;
		}

		/// <summary>
		/// Copy the values of the Instance Specified
		/// </summary>
		public void SetValues(COutputLineGRAPHICEQ_21 outputlinegraphiceq_21)
		{
			// Just Copy
			this.ID = outputlinegraphiceq_21.ID;
		}

		public override bool Equals(object other)
		{
			return (other is COutputLineGRAPHICEQ_21) && (this._OutputLineGRAPHICEQ_21.ID == ((COutputLineGRAPHICEQ_21)other)._OutputLineGRAPHICEQ_21.ID);
		}
		public override int GetHashCode()
		{
 			return base.GetHashCode();
		}

		/// <summary>
		/// Check to see if all values are valid
		/// </summary>
		public virtual bool IsValid()
		{
			return (this.IsValidID(this._OutputLineGRAPHICEQ_21.ID));
		}

		/// <summary>
		/// Convert to Payload Format
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool conversionSucceeded = true;

			// Initialize the Payload
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_21, 2);
			// Convert
			try
			{
				uint offset = 0;
				uint payloadLength = 4;
				payload.Payload = new byte[payloadLength];
			BitConverter.GetBytes(_OutputLineGRAPHICEQ_21.ID).CopyTo(payload.Payload, offset);
			offset += 4;
				// Calculate Length
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				conversionSucceeded = false;
			}
			return(conversionSucceeded);
		}

		/// <summary>
		/// Convert from Payload to struct
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			// Default Value
			bool conversionSucceeded = true;
			
			// Check Payload Type
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_21)
			{	// Convert
				// Reached only for payload type 117, matching GetPayloadData. A null or short
				// Payload throws inside the try and returns false with ID unchanged.
				try
				{
					uint offset = 0;
					if (!isCopy) {
ID = BitConverter.ToUInt32(payload.Payload, (int)offset);
}
			offset += 4;
				}
				catch
				{
					conversionSucceeded = false;
				}
			} else {
				conversionSucceeded = false;
			}
			
			return(conversionSucceeded);
		}

		/// <summary>
		/// Get the Config Settings
		/// </summary>
		public virtual void GetEPAConfigString(ref string configString)
		{
			// Beginning of the Config String
			string configBeginning = string.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_21_BlockNumber, this.ID);

			// The prefix here is "55,<ID>,", e.g. "55,3," for ID 3.
			GetEPAConfigString(configBeginning, ref configString);
		}
		
		/// <summary>
		/// Get the Config Settings
		/// </summary>
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}
		/// <summary>
		/// Get the Group Config Settings
		/// </summary>
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_21_BlockNumber, this.ID);
		}

		/// <summary>
		/// Get the Macro String
		/// </summary>
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
		}

		/// <summary>
		/// Get the Payload Length field for the config file
		/// </summary>
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			uint length = COutputLineGRAPHICEQ_21.ID_MaxParameterSize;

			payloadLength = string.Format("{0}", length);
		}
		
		/// <summary>
		/// Get Just the Payload String
		/// </summary>
		public virtual void GetEPACommandPayload(ref string payload)
		{
		}
		/// <summary>
		/// Set Just the Payload String
		/// </summary>
		public virtual void SetEPACommandPayload(string payload)
		{
		}

		/// <summary>
		/// Check to see if the specified id is valid
		/// </summary>
		protected bool IsValidID(uint id)
		{
			bool valid = true;
			if (id < ID_Min ||
				id > ID_Max)
				valid = false;
			else
			{
				// Check Step Size, special case for max value
				if (((id - ID_Min) % ID_Increment != 0) && (id != ID_Max))
					valid = false;
			}
			return(valid);
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) {
				handler(this, new PropertyChangedEventArgs(name));
			}
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SOutputLineGRAPHICEQ_21
		{
			public uint ID; // EPA Port ID (def 0)
		}
		/// <summary>
		/// The Actual Instance of the structure
		/// </summary>
		private SOutputLineGRAPHICEQ_21 _OutputLineGRAPHICEQ_21;
	}
	/// <summary>
	/// Same as COutputLineGRAPHICEQ_20 except payload type 118 and config code 56. GetPayloadData
	/// and SetPayloadData must use the same type value.
	/// </summary>
	public class COutputLineGRAPHICEQ_22 : IOutputLineGRAPHICEQ_22, INotifyPropertyChanged
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public COutputLineGRAPHICEQ_22()
		{
			SetDefaultValues();
		}

		/// <summary>
		/// Construct a COutputLineGRAPHICEQ_22 instance with specified data
		/// </summary>
		public COutputLineGRAPHICEQ_22(COutputLineGRAPHICEQ_22 outputlinegraphiceq_22)
		{
			// Initialize to Defaults
			this.SetDefaultValues();
			
			// Copy the Values
			this.SetValues(outputlinegraphiceq_22);
		}
		

		/// <summary>
		/// Destructor
		/// </summary>
		~COutputLineGRAPHICEQ_22()
		{
		}

		/// <summary>
		/// Port ID
		/// </summary>
		public uint ID
		{
			get {
				return this._OutputLineGRAPHICEQ_22.ID;
			}
			// Clamped like the sibling classes: 4294967295 is stored as 4294967040, and
			// PropertyChanged is raised on every set.
			set  {
			uint tempValue = value;
			if (tempValue > ID_Max)
			{
				tempValue = ID_Max;
		}
			if (tempValue < ID_Min)
			{
				tempValue = ID_Min;
			}
			if (this.IsValidID(tempValue))
			{
				this._OutputLineGRAPHICEQ_22.ID = tempValue;
				this.OnPropertyChanged("ID");
		}

			}

		}

		public static uint ID_Max
		{
			get {
				return (4294967040);
			}
		}

		public static uint ID_Min
		{
			get {
				return (0);
			}
		}

		public static uint ID_Default
		{
			get {
				return (0);
			}
		}

		public static uint ID_Increment
		{
			get {
				return (1);
			}
		}

		public static byte ID_Precision
		{
			get {
				return (1);
			}
		}

		public static bool ID_ReadOnly
		{
			get {
				return false;
			}
		}

		public static uint ID_ArrayCount
		{
			get {
				return (0);
			}
		}

		public static string ID_Description
		{
			get {
				return "";
			}
		}

		public static uint ID_ParameterNumber
		{
			get {
				return (0);
			}
		}

		public static uint ID_MaxParameterSize
		{
			get {
				return (0);
			}
		}

		public static uint ID_PropertyID
		{
			get {
				return (286);
			}
		}

		/// <summary>
		/// Set Values to Default
		/// </summary>
		public virtual void SetDefaultValues()
		{
			this.ID = COutputLineGRAPHICEQ_22.ID_Default;
		}

		/// <summary>
		/// Copy the values of the Instance Specified
		/// </summary>
		public void SetValues(COutputLineGRAPHICEQ_22 outputlinegraphiceq_22)
		{
			// Just Copy
			this.ID = outputlinegraphiceq_22.ID;
		}

		public override bool Equals(object other)
		{
			return (other is COutputLineGRAPHICEQ_22) && (this._OutputLineGRAPHICEQ_22.ID == ((COutputLineGRAPHICEQ_22)other)._OutputLineGRAPHICEQ_22.ID);
		}
		public override int GetHashCode()
		{
 			return base.GetHashCode();
		}

		/// <summary>
		/// Check to see if all values are valid
		/// </summary>
		public virtual bool IsValid()
		{
			return (this.IsValidID(this._OutputLineGRAPHICEQ_22.ID));
		}

		/// <summary>
		/// Convert to Payload Format
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool conversionSucceeded = true;

			// Initialize the Payload
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_22, 2);
			// Convert
			try
			{
				uint offset = 0;
				uint payloadLength = 4;
				payload.Payload = new byte[payloadLength];
			BitConverter.GetBytes(_OutputLineGRAPHICEQ_22.ID).CopyTo(payload.Payload, offset);
			offset += 4;
				// Calculate Length
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				conversionSucceeded = false;
			}
			return(conversionSucceeded);
		}

		/// <summary>
		/// Convert from Payload to struct
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			// Default Value
			bool conversionSucceeded = true;
			
			// Check Payload Type
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_22)
			{	// Convert
				// Reached only for payload type 118, matching GetPayloadData. A null or short
				// Payload throws inside the try and returns false with ID unchanged.
				try
				{
					uint offset = 0;
					if (!isCopy) {
ID = BitConverter.ToUInt32(payload.Payload, (int)offset);
}
			offset += 4;
				}
				catch
				{
					conversionSucceeded = false;
				}
			} else {
				conversionSucceeded = false;
			}
			
			return(conversionSucceeded);
		}

		/// <summary>
		/// Get the Config Settings
		/// </summary>
		public virtual void GetEPAConfigString(ref string configString)
		{
			// Beginning of the Config String
			string configBeginning = string.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_22_BlockNumber, this.ID);

			// The prefix here is "56,<ID>,", e.g. "56,3," for ID 3.
			GetEPAConfigString(configBeginning, ref configString);
		}
		
		/// <summary>
		/// Get the Config Settings
		/// </summary>
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}
		/// <summary>
		/// Get the Group Config Settings
		/// </summary>
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_22_BlockNumber, this.ID);
		}

		/// <summary>
		/// Get the Macro String
		/// </summary>
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
		}

		/// <summary>
		/// Get the Payload Length field for the config file
		/// </summary>
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			uint length = COutputLineGRAPHICEQ_22.ID_MaxParameterSize;

			payloadLength = string.Format("{0}", length);
		}
		
		/// <summary>
		/// Get Just the Payload String
		/// </summary>
		public virtual void GetEPACommandPayload(ref string payload)
		{
		}
		/// <summary>
		/// Set Just the Payload String
		/// </summary>
		public virtual void SetEPACommandPayload(string payload)
		{
		}

		/// <summary>
		/// Check to see if the specified id is valid
		/// </summary>
		protected bool IsValidID(uint id)
		{
			bool valid = true;
			if (id < ID_Min ||
				id > ID_Max)
				valid = false;
			else
			{
				// Check Step Size, special case for max value
				if (((id - ID_Min) % ID_Increment != 0) && (id != ID_Max))
					valid = false;
			}
			return(valid);
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) {
				handler(this, new PropertyChangedEventArgs(name));
			}
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SOutputLineGRAPHICEQ_22
		{
			public uint ID; // EPA Port ID (def 0)
		}
		/// <summary>
		/// The Actual Instance of the structure
		/// </summary>
		private SOutputLineGRAPHICEQ_22 _OutputLineGRAPHICEQ_22;
	}
	/// <summary>
	/// Same as COutputLineGRAPHICEQ_20 except payload type 119 and config code 57. GetPayloadData
	/// and SetPayloadData must use the same type value.
	/// </summary>
	public class COutputLineGRAPHICEQ_23 : IOutputLineGRAPHICEQ_23, INotifyPropertyChanged
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public COutputLineGRAPHICEQ_23()
		{
			SetDefaultValues();
		}

		/// <summary>
		/// Construct a COutputLineGRAPHICEQ_23 instance with specified data
		/// </summary>
		public COutputLineGRAPHICEQ_23(COutputLineGRAPHICEQ_23 outputlinegraphiceq_23)
		{
			// Initialize to Defaults
			this.SetDefaultValues();
			
			// Copy the Values
			this.SetValues(outputlinegraphiceq_23);
		}
		

		/// <summary>
		/// Destructor
		/// </summary>
		~COutputLineGRAPHICEQ_23()
		{
		}

		/// <summary>
		/// Port ID
		/// </summary>
		public uint ID
		{
			get {
				return this._OutputLineGRAPHICEQ_23.ID;
			}
			// Clamped like the sibling classes: 4294967295 is stored as 4294967040, and
			// PropertyChanged is raised on every set.
			set  {
			uint tempValue = value;
			if (tempValue > ID_Max)
			{
				tempValue = ID_Max;
		}
			if (tempValue < ID_Min)
			{
				tempValue = ID_Min;
			}
			if (this.IsValidID(tempValue))
			{
				this._OutputLineGRAPHICEQ_23.ID = tempValue;
				this.OnPropertyChanged("ID");
		}

			}

		}

		public static uint ID_Max
		{
			get {
				return (4294967040);
			}
		}

		public static uint ID_Min
		{
			get {
				return (0);
			}
		}

		public static uint ID_Default
		{
			get {
				return (0);
			}
		}

		public static uint ID_Increment
		{
			get {
				return (1);
			}
		}

		public static byte ID_Precision
		{
			get {
				return (1);
			}
		}

		public static bool ID_ReadOnly
		{
			get {
				return false;
			}
		}

		public static uint ID_ArrayCount
		{
			get {
				return (0);
			}
		}

		public static string ID_Description
		{
			get {
				return "";
			}
		}

		public static uint ID_ParameterNumber
		{
			get {
				return (0);
			}
		}

		public static uint ID_MaxParameterSize
		{
			get {
				return (0);
			}
		}

		public static uint ID_PropertyID
		{
			get {
				return (286);
			}
		}

		/// <summary>
		/// Set Values to Default
		/// </summary>
		public virtual void SetDefaultValues()
		{
			this.ID = COutputLineGRAPHICEQ_23.ID_Default;
		}

		/// <summary>
		/// Copy the values of the Instance Specified
		/// </summary>
		public void SetValues(COutputLineGRAPHICEQ_23 outputlinegraphiceq_23)
		{
			// Just Copy
			this.ID = outputlinegraphiceq_23.ID;
		}

		public override bool Equals(object other)
		{
			return (other is COutputLineGRAPHICEQ_23) && (this._OutputLineGRAPHICEQ_23.ID == ((COutputLineGRAPHICEQ_23)other)._OutputLineGRAPHICEQ_23.ID);
		}
		public override int GetHashCode()
		{
 			return base.GetHashCode();
		}

		/// <summary>
		/// Check to see if all values are valid
		/// </summary>
		public virtual bool IsValid()
		{
			return (this.IsValidID(this._OutputLineGRAPHICEQ_23.ID));
		}

		/// <summary>
		/// Convert to Payload Format
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool conversionSucceeded = true;

			// Initialize the Payload
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_23, 2);
			// Convert
			try
			{
				uint offset = 0;
				uint payloadLength = 4;
				payload.Payload = new byte[payloadLength];
			BitConverter.GetBytes(_OutputLineGRAPHICEQ_23.ID).CopyTo(payload.Payload, offset);
			offset += 4;
				// Calculate Length
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				conversionSucceeded = false;
			}
			return(conversionSucceeded);
		}

		/// <summary>
		/// Convert from Payload to struct
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			// Default Value
			bool conversionSucceeded = true;
			
			// Check Payload Type
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_23)
			{	// Convert
				// Reached only for payload type 119, matching GetPayloadData. A null or short
				// Payload throws inside the try and returns false with ID unchanged.
				try
				{
					uint offset = 0;
					if (!isCopy) {
ID = BitConverter.ToUInt32(payload.Payload, (int)offset);
}
			offset += 4;
				}
				catch
				{
					conversionSucceeded = false;
				}
			} else {
				conversionSucceeded = false;
			}
			
			return(conversionSucceeded);
		}

		/// <summary>
		/// Get the Config Settings
		/// </summary>
		public virtual void GetEPAConfigString(ref string configString)
		{
			// Beginning of the Config String
			string configBeginning = string.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_23_BlockNumber, this.ID);

			// The prefix here is "57,<ID>,", e.g. "57,3," for ID 3.
			GetEPAConfigString(configBeginning, ref configString);
		}
		
		/// <summary>
		/// Get the Config Settings
		/// </summary>
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}
		/// <summary>
		/// Get the Group Config Settings
		/// </summary>
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_23_BlockNumber, this.ID);
		}

		/// <summary>
		/// Get the Macro String
		/// </summary>
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
		}

		/// <summary>
		/// Get the Payload Length field for the config file
		/// </summary>
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			uint length = COutputLineGRAPHICEQ_23.ID_MaxParameterSize;

			payloadLength = string.Format("{0}", length);
		}
		
		/// <summary>
		/// Get Just the Payload String
		/// </summary>
		public virtual void GetEPACommandPayload(ref string payload)
		{
		}
		/// <summary>
		/// Set Just the Payload String
		/// </summary>
		public virtual void SetEPACommandPayload(string payload)
		{
		}

		/// <summary>
		/// Check to see if the specified id is valid
		/// </summary>
		protected bool IsValidID(uint id)
		{
			bool valid = true;
			if (id < ID_Min ||
				id > ID_Max)
				valid = false;
			else
			{
				// Check Step Size, special case for max value
				if (((id - ID_Min) % ID_Increment != 0) && (id != ID_Max))
					valid = false;
			}
			return(valid);
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) {
				handler(this, new PropertyChangedEventArgs(name));
			}
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SOutputLineGRAPHICEQ_23
		{
			public uint ID; // EPA Port ID (def 0)
		}
		/// <summary>
		/// The Actual Instance of the structure
		/// </summary>
		private SOutputLineGRAPHICEQ_23 _OutputLineGRAPHICEQ_23;
	}
	/// <summary>
	/// Same as COutputLineGRAPHICEQ_20 except payload type 120 and config code 58. GetPayloadData
	/// and SetPayloadData must use the same type value.
	/// </summary>
	public class COutputLineGRAPHICEQ_24 : IOutputLineGRAPHICEQ_24, INotifyPropertyChanged
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public COutputLineGRAPHICEQ_24()
		{
			SetDefaultValues();
		}

		/// <summary>
		/// Construct a COutputLineGRAPHICEQ_24 instance with specified data
		/// </summary>
		public COutputLineGRAPHICEQ_24(COutputLineGRAPHICEQ_24 outputlinegraphiceq_24)
		{
			// Initialize to Defaults
			this.SetDefaultValues();
			
			// Copy the Values
			this.SetValues(outputlinegraphiceq_24);
		}
		

		/// <summary>
		/// Destructor
		/// </summary>
		~COutputLineGRAPHICEQ_24()
		{
		}

		/// <summary>
		/// Port ID
		/// </summary>
		public uint ID
		{
			get {
				return this._OutputLineGRAPHICEQ_24.ID;
			}
			// Clamped like the sibling classes: 4294967295 is stored as 4294967040, and
			// PropertyChanged is raised on every set.
			set  {
			uint tempValue = value;
			if (tempValue > ID_Max)
			{
				tempValue = ID_Max;
		}
			if (tempValue < ID_Min)
			{
				tempValue = ID_Min;
			}
			if (this.IsValidID(tempValue))
			{
				this._OutputLineGRAPHICEQ_24.ID = tempValue;
				this.OnPropertyChanged("ID");
		}

			}

		}

		public static uint ID_Max
		{
			get {
				return (4294967040);
			}
		}

		public static uint ID_Min
		{
			get {
				return (0);
			}
		}

		public static uint ID_Default
		{
			get {
				return (0);
			}
		}

		public static uint ID_Increment
		{
			get {
				return (1);
			}
		}

		public static byte ID_Precision
		{
			get {
				return (1);
			}
		}

		public static bool ID_ReadOnly
		{
			get {
				return false;
			}
		}

		public static uint ID_ArrayCount
		{
			get {
				return (0);
			}
		}

		public static string ID_Description
		{
			get {
				return "";
			}
		}

		public static uint ID_ParameterNumber
		{
			get {
				return (0);
			}
		}

		public static uint ID_MaxParameterSize
		{
			get {
				return (0);
			}
		}

		public static uint ID_PropertyID
		{
			get {
				return (286);
			}
		}

		/// <summary>
		/// Set Values to Default
		/// </summary>
		public virtual void SetDefaultValues()
		{
			this.ID = COutputLineGRAPHICEQ_24.ID_Default;
		}

		/// <summary>
		/// Copy the values of the Instance Specified
		/// </summary>
		public void SetValues(COutputLineGRAPHICEQ_24 outputlinegraphiceq_24)
		{
			// Just Copy
			this.ID = outputlinegraphiceq_24.ID;
		}

		public override bool Equals(object other)
		{
			return (other is COutputLineGRAPHICEQ_24) && (this._OutputLineGRAPHICEQ_24.ID == ((COutputLineGRAPHICEQ_24)other)._OutputLineGRAPHICEQ_24.ID);
		}
		public override int GetHashCode()
		{
 			return base.GetHashCode();
		}

		/// <summary>
		/// Check to see if all values are valid
		/// </summary>
		public virtual bool IsValid()
		{
			return (this.IsValidID(this._OutputLineGRAPHICEQ_24.ID));
		}

		/// <summary>
		/// Convert to Payload Format
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool conversionSucceeded = true;

			// Initialize the Payload
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_24, 2);
			// Convert
			try
			{
				uint offset = 0;
				uint payloadLength = 4;
				payload.Payload = new byte[payloadLength];
			BitConverter.GetBytes(_OutputLineGRAPHICEQ_24.ID).CopyTo(payload.Payload, offset);
			offset += 4;
				// Calculate Length
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				conversionSucceeded = false;
			}
			return(conversionSucceeded);
		}

		/// <summary>
		/// Convert from Payload to struct
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			// Default Value
			bool conversionSucceeded = true;
			
			// Check Payload Type
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_24)
			{	// Convert
				// Reached only for payload type 120, matching GetPayloadData. A null or short
				// Payload throws inside the try and returns false with ID unchanged.
				try
				{
					uint offset = 0;
					if (!isCopy) {
ID = BitConverter.ToUInt32(payload.Payload, (int)offset);
}
			offset += 4;
				}
				catch
				{
					conversionSucceeded = false;
				}
			} else {
				conversionSucceeded = false;
			}
			
			return(conversionSucceeded);
		}

		/// <summary>
		/// Get the Config Settings
		/// </summary>
		public virtual void GetEPAConfigString(ref string configString)
		{
			// Beginning of the Config String
			string configBeginning = string.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_24_BlockNumber, this.ID);

			// The prefix here is "58,<ID>,", e.g. "58,3," for ID 3.
			GetEPAConfigString(configBeginning, ref configString);
		}
		
		/// <summary>
		/// Get the Config Settings
		/// </summary>
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}
		/// <summary>
		/// Get the Group Config Settings
		/// </summary>
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_24_BlockNumber, this.ID);
		}

		/// <summary>
		/// Get the Macro String
		/// </summary>
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
		}

		/// <summary>
		/// Get the Payload Length field for the config file
		/// </summary>
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			uint length = COutputLineGRAPHICEQ_24.ID_MaxParameterSize;

			payloadLength = string.Format("{0}", length);
		}
		
		/// <summary>
		/// Get Just the Payload String
		/// </summary>
		public virtual void GetEPACommandPayload(ref string payload)
		{
		}
		/// <summary>
		/// Set Just the Payload String
		/// </summary>
		public virtual void SetEPACommandPayload(string payload)
		{
		}

		/// <summary>
		/// Check to see if the specified id is valid
		/// </summary>
		protected bool IsValidID(uint id)
		{
			bool valid = true;
			if (id < ID_Min ||
				id > ID_Max)
				valid = false;
			else
			{
				// Check Step Size, special case for max value
				if (((id - ID_Min) % ID_Increment != 0) && (id != ID_Max))
					valid = false;
			}
			return(valid);
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) {
				handler(this, new PropertyChangedEventArgs(name));
			}
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SOutputLineGRAPHICEQ_24
		{
			public uint ID; // EPA Port ID (def 0)
		}
		/// <summary>
		/// The Actual Instance of the structure
		/// </summary>
		private SOutputLineGRAPHICEQ_24 _OutputLineGRAPHICEQ_24;
	}
	/// <summary>
	/// Same as COutputLineGRAPHICEQ_20 except payload type 121 and config code 59. GetPayloadData
	/// and SetPayloadData must use the same type value.
	/// </summary>
	public class COutputLineGRAPHICEQ_25 : IOutputLineGRAPHICEQ_25, INotifyPropertyChanged
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public COutputLineGRAPHICEQ_25()
		{
			SetDefaultValues();
		}

		/// <summary>
		/// Construct a COutputLineGRAPHICEQ_25 instance with specified data
		/// </summary>
		public COutputLineGRAPHICEQ_25(COutputLineGRAPHICEQ_25 outputlinegraphiceq_25)
		{
			// Initialize to Defaults
			this.SetDefaultValues();
			
			// Copy the Values
			this.SetValues(outputlinegraphiceq_25);
		}
		

		/// <summary>
		/// Destructor
		/// </summary>
		~COutputLineGRAPHICEQ_25()
		{
		}

		/// <summary>
		/// Port ID
		/// </summary>
		public uint ID
		{
			get {
				return this._OutputLineGRAPHICEQ_25.ID;
			}
			// Clamped like the sibling classes: 4294967295 is stored as 4294967040, and
			// PropertyChanged is raised on every set.
			set  {
			uint tempValue = value;
			if (tempValue > ID_Max)
			{
				tempValue = ID_Max;
		}
			if (tempValue < ID_Min)
			{
				tempValue = ID_Min;
			}
			if (this.IsValidID(tempValue))
			{
				this._OutputLineGRAPHICEQ_25.ID = tempValue;
				this.OnPropertyChanged("ID");
		}

			}

		}

		public static uint ID_Max
		{
			get {
				return (4294967040);
			}
		}

		public static uint ID_Min
		{
			get {
				return (0);
			}
		}

		public static uint ID_Default
		{
			get {
				return (0);
			}
		}

		public static uint ID_Increment
		{
			get {
				return (1);
			}
		}

		public static byte ID_Precision
		{
			get {
				return (1);
			}
		}

		public static bool ID_ReadOnly
		{
			get {
				return false;
			}
		}

		public static uint ID_ArrayCount
		{
			get {
				return (0);
			}
		}

		public static string ID_Description
		{
			get {
				return "";
			}
		}

		public static uint ID_ParameterNumber
		{
			get {
				return (0);
			}
		}

		public static uint ID_MaxParameterSize
		{
			get {
				return (0);
			}
		}

		public static uint ID_PropertyID
		{
			get {
				return (286);
			}
		}

		/// <summary>
		/// Set Values to Default
		/// </summary>
		public virtual void SetDefaultValues()
		{
			this.ID = COutputLineGRAPHICEQ_25.ID_Default;
		}

		/// <summary>
		/// Copy the values of the Instance Specified
		/// </summary>
		public void SetValues(COutputLineGRAPHICEQ_25 outputlinegraphiceq_25)
		{
			// Just Copy
			this.ID = outputlinegraphiceq_25.ID;
		}

		public override bool Equals(object other)
		{
			return (other is COutputLineGRAPHICEQ_25) && (this._OutputLineGRAPHICEQ_25.ID == ((COutputLineGRAPHICEQ_25)other)._OutputLineGRAPHICEQ_25.ID);
		}
		public override int GetHashCode()
		{
 			return base.GetHashCode();
		}

		/// <summary>
		/// Check to see if all values are valid
		/// </summary>
		public virtual bool IsValid()
		{
			return (this.IsValidID(this._OutputLineGRAPHICEQ_25.ID));
		}

		/// <summary>
		/// Convert to Payload Format
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool conversionSucceeded = true;

			// Initialize the Payload
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_25, 2);
			// Convert
			try
			{
				uint offset = 0;
				uint payloadLength = 4;
				payload.Payload = new byte[payloadLength];
			BitConverter.GetBytes(_OutputLineGRAPHICEQ_25.ID).CopyTo(payload.Payload, offset);
			offset += 4;
				// Calculate Length
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				conversionSucceeded = false;
			}
			return(conversionSucceeded);
		}

		/// <summary>
		/// Convert from Payload to struct
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			// Default Value
			bool conversionSucceeded = true;
			
			// Check Payload Type
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_25)
			{	// Convert
				// Reached only for payload type 121, matching GetPayloadData. A null or short
				// Payload throws inside the try and returns false with ID unchanged.
				try
				{
					uint offset = 0;
					if (!isCopy) {
ID = BitConverter.ToUInt32(payload.Payload, (int)offset);
}
			offset += 4;
				}
				catch
				{
					conversionSucceeded = false;
				}
			} else {
				conversionSucceeded = false;
			}
			
			return(conversionSucceeded);
		}

		/// <summary>
		/// Get the Config Settings
		/// </summary>
		public virtual void GetEPAConfigString(ref string configString)
		{
			// Beginning of the Config String
			string configBeginning = string.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_25_BlockNumber, this.ID);

			// The prefix here is "59,<ID>,", e.g. "59,3," for ID 3.
			GetEPAConfigString(configBeginning, ref configString);
		}
		
		/// <summary>
		/// Get the Config Settings
		/// </summary>
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}
		/// <summary>
		/// Get the Group Config Settings
		/// </summary>
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_25_BlockNumber, this.ID);
		}

		/// <summary>
		/// Get the Macro String
		/// </summary>
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
		}

		/// <summary>
		/// Get the Payload Length field for the config file
		/// </summary>
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			uint length = COutputLineGRAPHICEQ_25.ID_MaxParameterSize;

			payloadLength = string.Format("{0}", length);
		}
		
		/// <summary>
		/// Get Just the Payload String
		/// </summary>
		public virtual void GetEPACommandPayload(ref string payload)
		{
		}
		/// <summary>
		/// Set Just the Payload String
		/// </summary>
		public virtual void SetEPACommandPayload(string payload)
		{
		}

		/// <summary>
		/// Check to see if the specified id is valid
		/// </summary>
		protected bool IsValidID(uint id)
		{
			bool valid = true;
			if (id < ID_Min ||
				id > ID_Max)
				valid = false;
			else
			{
				// Check Step Size, special case for max value
				if (((id - ID_Min) % ID_Increment != 0) && (id != ID_Max))
					valid = false;
			}
			return(valid);
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) {
				handler(this, new PropertyChangedEventArgs(name));
			}
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SOutputLineGRAPHICEQ_25
		{
			public uint ID; // EPA Port ID (def 0)
		}
		/// <summary>
		/// The Actual Instance of the structure
		/// </summary>
		private SOutputLineGRAPHICEQ_25 _OutputLineGRAPHICEQ_25;
	}
}
