namespace BrileNo {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows;

	/// <summary>
	/// This class implements the IOutputLineFILTER_25 interface.
	/// </summary>
	public class COutputLineFILTER_25 : IOutputLineFILTER_25, INotifyPropertyChanged {
		#region Class Properties
		#region Private Properties
		/// <summary>
		/// Holds the one stored value; this class ties it to payload type 89 and to the leading 27
		/// in the configuration strings.
		/// </summary>
		private SOutputLineFILTER_25 _OutputLineFILTER_25;
		#endregion
		#region Public Properties
		public uint ID {
			get {
				return _OutputLineFILTER_25.ID;
			}
			set {
				// Any input ends up stored: a value above the maximum is lowered to it, e.g.
				// 4294967295 is stored as 4294967040, and the check below then passes.
				uint clampedValue = value;
				if (clampedValue > 4294967040) {
					clampedValue = 4294967040;
				}
				if (clampedValue < 0) {
					clampedValue = 0;
				}
				// Keep these bounds equal to ID_Max and to the limits in IsValidID, or a clamped
				// value could be refused and dropped without notice.
				if (IsValidID(clampedValue)) {
					_OutputLineFILTER_25.ID = clampedValue;
					// Raised on every assignment, including one that leaves the value unchanged.
					OnPropertyChanged("ID");
				}
			}
		}
        /// <summary>Maximum ID value.</summary>
		public static uint ID_Max {
			get {
				return 4294967040;
			}
		}
        /// <summary>Minimum ID value.</summary>
		public static uint ID_Min {
			get {
				return 0;
			}
		}
        /// <summary>Default ID value.</summary>
		public static uint ID_Default {
			get {
				return 0;
			}
		}
        /// <summary>ID increment value.</summary>
		public static uint ID_Increment {
			get {
				return 1;
			}
		}
        /// <summary>ID precision value.</summary>
		public static byte ID_Precision {
			get {
				return 1;
			}
		}
        /// <summary>ID Read Only value.</summary>
		public static bool ID_ReadOnly {
			get {
				return false;
			}
		}
        /// <summary>ID Array Count value.</summary>
		public static uint ID_ArrayCount {
			get {
				return 0;
			}
		}
        /// <summary>ID description.</summary>
		public static string ID_Description {
			get {
				return "";
			}
		}
        /// <summary>ID System Point number.</summary>
		public static uint ID_ParameterNumber {
			get {
				return 0;
			}
		}
        /// <summary>ID maximum parameter size.</summary>
		public static uint ID_MaxParameterSize {
			get {
				return 0;
			}
		}
        /// <summary>ID propertyID.</summary>
		public static uint ID_PropertyID {
			get {
				return 286;
			}
		}
		#endregion
		#endregion
		#region Constructors
        /// <summary>Standard constructor.</summary>
		public COutputLineFILTER_25() {
			// Sets ID through the setter, so a new instance starts at 0 with the same clamping as
			// any later assignment.
			SetDefaultValues();
		}
        /// <summary>Constructor that takes a COutputLineFILTER_25 object.</summary>
        /// <param name="outputlinefilter_25">The COutputLineFILTER_25 object to construct from.</param>
		public COutputLineFILTER_25(COutputLineFILTER_25 outputlinefilter_25) 
			: this() {
			// The default is set first and then overwritten with the source's value; a null source
			// throws here.
			SetValues(outputlinefilter_25);
		}
		#endregion
        #region Destructor
        /// <summary>Standard destructor.</summary>
        ~COutputLineFILTER_25() {
        }
        #endregion
		#region General Methods
        /// <summary>Set the default property values for this instance.</summary>
		public virtual void SetDefaultValues() {
			ID = 0;
		}
        /// <summary>Set the values of this instance with the values from the specified instance.</summary>
        /// <param name="outputlinefilter_25">The instance to get the values from.</param>
		public void SetValues(COutputLineFILTER_25 outputlinefilter_25) {
			// Copies through the setter, so the value is clamped again and PropertyChanged fires.
			ID = outputlinefilter_25.ID;
		}
        /// <summary>Indicates whether the current COutputLineFILTER_25 instance is equal to another instance.</summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns></returns>
		public override bool Equals(object other) {
			// Equality depends on ID alone; an instance of a derived class with the same ID also
			// compares equal.
			return ((other is COutputLineFILTER_25) && (_OutputLineFILTER_25.ID == ((COutputLineFILTER_25)other)._OutputLineFILTER_25.ID));
		}
        /// <summary>Hash code function.</summary>
        /// <returns>The hash code for this instance.</returns>
		public override int GetHashCode() {
			return base.GetHashCode();
		}
        /// <summary>Is this property group instance valid.</summary>
        /// <returns>True if the property group is valid, otherwise false.</returns>
        public virtual bool IsValid() {
			return (IsValidID(_OutputLineFILTER_25.ID));
		}
		#endregion
		#region SOLRORA Methods
        /// <summary>Get the payload data stream for this instance.</summary>
        /// <param name="payload">The payload to place the data stream in.</param>
        /// <returns>True on success, otherwise false if an exception is generated.</returns>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload) {
			bool result = true;
			// Type 89 here must match the type SetPayloadData accepts, or a packet built here
			// cannot be read back into this class.
			C1Packet.InitPayload(out payload, ((ushort)Constants.EDataType.OutputLineFILTER_25 & 0xFF), (2 & 0xFF));
			try {
				uint i = 0;            // Copy index.
				uint sValueSize = 4;   // Size to allocate in payload.
				// Allocate memory for the value.
				payload.Payload = new byte[sValueSize];
				// The 4 bytes follow the machine's byte order, e.g. ID 1 gives 01 00 00 00 on a
				// little-endian machine; SetPayloadData reads them in the same order.
				BitConverter.GetBytes(_OutputLineFILTER_25.ID).CopyTo(payload.Payload, i);
				i = i + 4;
				// Runs after the array is assigned and filled, so it sees the 4-byte payload.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch {
				// On any exception the caller gets false and the payload keeps the header set by
				// InitPayload.
				result = false;
			}
			return result;
		}
        /// <summary>Set the values for this instance using the provided payload data.</summary>
        /// <param name="payload">The payload to get the data stream from.</param>
        /// <param name="isCopy">False (default) to set the values otherwise true if just copying the data.</param>
        /// <returns>True on success, otherwise false if an exception is generated.</returns>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false) {
			bool result = true;
			// A packet of any other type is refused without touching ID.
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_25) {
				try {
					uint i = 0;
					// With isCopy true nothing is read, and a packet of the right type still
					// returns true.
					if (!isCopy) {
						// A null payload array or one shorter than 4 bytes throws here and is
						// reported as false with ID unchanged; bytes after the first 4 are
						// ignored.
						ID = BitConverter.ToUInt32(payload.Payload, (int)i);
					}
					i = i + 4;
				}
				catch {
					result = false;
				}
			}
			else {
				result = false;
			}
			return result;
		}
        /// <summary>Get the EPA configuration string for this instance.</summary>
        /// <param name="configString">The configuration string returned.</param>
		public virtual void GetEPAConfigString(ref string configString) {
			// For ID 5 this gives "27,5," with a trailing comma.
			string localConfigString = string.Format("{0},{1},", Constants.OutputLineFILTER_25_BlockNumber, ID);
			GetEPAConfigString(localConfigString, ref configString);
		}
        /// <summary>Get the EPA configuration string for this instance with a starting part.</summary>
        /// <param name="configBeginning">A string to append since this is actually part of a composite.</param>
        /// <param name="configString">The configuration string returned.</param>
		public virtual void GetEPAConfigString(string configBeginning, ref string configString) {
		}
        /// <summary>Get the EPA property group configuration string for this instance.</summary>
        /// <param name="configString">The configuration string returned.</param>
		public virtual void GetEPAGroupConfigString(ref string configString) {
			// Same pair without the trailing comma: ID 5 gives "27,5".
			configString = string.Format("{0},{1}", Constants.OutputLineFILTER_25_BlockNumber, ID);
		}
        /// <summary>Get the EPA macro-part of the configuration string for this instance.</summary>
        /// <param name="prefix">A string to prepends the macro-part.</param>
		/// <param name="subBlockNumber">The subblock number for the package.</param>
		/// <param name="parameterNumber">The parameter number for the package.</param>
		/// <param name="macrostring">The configuration macro-part string returned.</param>
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring) {
			string localConfigString = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
		}
        /// <summary>Get the EPA configuration string for the COutputLineFILTER_25 payload.</summary>
        /// <param name="payloadLength">The COutputLineFILTER_25 payload length string returned.</param>
		public virtual void GetEPAPayloadLength(ref string payloadLength) {
			uint pll = ID_MaxParameterSize;
			// Reports ID_MaxParameterSize as text, so the result is "0".
			payloadLength = string.Format("{0}", pll);
		}
        /// <summary>Get the EPA command payload string for this instance.</summary>
        /// <param name="payload">The command payload string returned.</param>
		public virtual void GetEPACommandPayload(ref string payload) {
		}
        /// <summary>Set the values from the EPA command payload.</summary>
        /// <param name="payload">The command payload string.</param>
        public virtual void SetEPACommandPayload(string payload) {
		}
		#endregion
		#region Private and Protected Methods
        /// <summary>Is the id value valid.</summary>
        /// <param name="id">ID value to check.</param>
        /// <returns>True if the value is valid, otherwise false.</returns>
        protected bool IsValidID(uint id) {
			bool result = true;
			// Only values above 4294967040 are rejected, e.g. 4294967041; with an increment of 1
			// the step test below cannot fail.
			if ((id < 0) || (id > 4294967040)) {
				result = false;
			}
			else if ((((id - 0) % 1) != 0) && (id != 4294967040)) {
				result = false;
			}
			return result;
		}
		#endregion
		#region PropertyChanged Events and Methods
        /// <summary>Implements the INotifyPropertyChanged.PropertyChanged event.</summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>Invoke the PropertyChanged event for the specified property name.</summary>
        /// <param name="name">String of the property name to fire the event for.</param> 
        protected void OnPropertyChanged(string name) {
			// The event field is null while no handler is attached.
			if (PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion
		/// <summary>
		/// Structure to define the properties for the IOutputLineFILTER_25 interface.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,Pack=1,CharSet=CharSet.Auto)]
		private struct SOutputLineFILTER_25 {
			/// <summary>
			/// The only field; the packed payload carries exactly these 4 bytes.
			/// </summary>
			public uint ID;
		}
	}
	// End of class COutputLineFILTER_25
}
// End of namespace
