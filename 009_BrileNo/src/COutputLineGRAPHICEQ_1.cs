/*
 * Holds one graphic-EQ output-line setting made of an action byte, a gain and an ID. Each property
 * setter clamps and validates its value and raises PropertyChanged only when a value is stored.
 * Static properties give each field's range, default, step and sizes, and the setters and
 * validators read them. GetPayloadData and SetPayloadData write the values to a 21-byte binary
 * payload and read them back, while the EPA methods build comma-separated config, macro and
 * fixed-width command strings. Every load path, including the copy constructor and payload
 * parsing, goes through the setters, so out-of-range input is clamped or ignored rather than
 * stored raw.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace BrileNo
{
	public class COutputLineGRAPHICEQ_1 : IOutputLineGRAPHICEQ_1, INotifyPropertyChanged
	{
		#region Constructors and Destructor
		public COutputLineGRAPHICEQ_1()
		{
			// Default constructor
			SetDefaultValues();
		}

		/// <summary>
		/// Runs the default constructor first, so defaults are set before the source's values are
		/// copied over through the setters; no handler can be subscribed yet, so no event reaches
		/// anyone, and a null source throws a NullReferenceException in SetValues.
		/// </summary>
		public COutputLineGRAPHICEQ_1(COutputLineGRAPHICEQ_1 outputlinegraphiceq_1)
			: this()
		{
			SetValues(outputlinegraphiceq_1);
		}
		~COutputLineGRAPHICEQ_1()
		{
			// C# equivalent of a destructor
		}
		#endregion

		#region Private Variables
		/// <summary>
		/// Backing store for all three properties; it starts zeroed and is filled by
		/// SetDefaultValues in the constructor. Equals, IsValid and GetPayloadData read it
		/// directly, bypassing the getters.
		/// </summary>
		SOutputLineGRAPHICEQ_1 _OutputLineGRAPHICEQ_1;
		#endregion

		#region Public Properties and Member Variables
		public byte GRAPHICEQ_1_ACTION
		{
			get
			{
				return _OutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION;
			}

			set
			{
				//Data Field Input Verification
				byte newValue = value;
				// Clamps before validating, so 5 becomes 3; with a step of 1 every clamped action
				// passes IsValidGRAPHICEQ_1_ACTION and is stored.
				if (newValue > COutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION_Max)
					newValue = COutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION_Max;
				if (newValue < COutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION_Min)
					newValue = COutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION_Min;
                
				// When validation fails the old value stays and no event is raised.
				if (IsValidGRAPHICEQ_1_ACTION(newValue))
				{
					_OutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION = newValue;
					this.OnPropertyChanged("GRAPHICEQ_1_ACTION");
				}
			}
		}

		public decimal GRAPHICEQ_1_GAIN
		{
			get
			{
				return _OutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN;
			}

			set
			{
				//Data Field Input Verification
				decimal newValue = value;
				// Clamping fixes only the range, so 15 becomes 12.00 and is stored; a value off
				// the 0.5 grid, such as 0.3, still fails IsValidGRAPHICEQ_1_GAIN and is silently
				// ignored.
				if (newValue > COutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN_Max)
					newValue = COutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN_Max;
				if (newValue < COutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN_Min)
					newValue = COutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN_Min;
                
				if (IsValidGRAPHICEQ_1_GAIN(newValue))
				{
					_OutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN = newValue;
					this.OnPropertyChanged("GRAPHICEQ_1_GAIN");
				}
			}
		}

		public uint ID
		{
			get
			{
				return _OutputLineGRAPHICEQ_1.ID;
			}

			set
			{
				//Data Field Input Verification
				uint newValue = value;
				// Clamped into 0..ID_Max, and with a step of 1 every clamped ID is accepted.
				if (newValue > COutputLineGRAPHICEQ_1.ID_Max)
					newValue = COutputLineGRAPHICEQ_1.ID_Max;
				if (newValue < COutputLineGRAPHICEQ_1.ID_Min)
					newValue = COutputLineGRAPHICEQ_1.ID_Min;
                
				if (IsValidID(newValue))
				{
					_OutputLineGRAPHICEQ_1.ID = newValue;
					this.OnPropertyChanged("ID");
				}
			}
		}

		// Public Static Properties
        public static byte GRAPHICEQ_1_ACTION_Max
		{
			// These static values are the field's limits and metadata: the setters and IsValid
			// methods read Max, Min and Increment, SetDefaultValues reads Default, and the EPA
			// methods read MaxParameterSize.
			get {
                return 3;
			}
		}
		
		public static byte GRAPHICEQ_1_ACTION_Min
		{
			get {
                return 0;
			}
		}
		
		public static byte GRAPHICEQ_1_ACTION_Default
		{
			get {
                return 0;
			}
		}

		public static byte GRAPHICEQ_1_ACTION_Increment
		{
			get {
                return 1;
			}
		}

        public static byte GRAPHICEQ_1_ACTION_Precision
		{
			get {
                return 1;
			}
		}

		public static bool GRAPHICEQ_1_ACTION_ReadOnly
		{
			get {
                return false;
			}
		}

		public static uint GRAPHICEQ_1_ACTION_ArrayCount
		{
			get {
                return 0;
			}
		}

        public static string GRAPHICEQ_1_ACTION_Description
		{
			get {
                return "ACTION";
			}
		}

		public static uint GRAPHICEQ_1_ACTION_ParameterNumber
		{
			get {
                return 1;
			}
		}

		public static uint GRAPHICEQ_1_ACTION_MaxParameterSize
		{
			get {
                return 3;
			}
		}

		public static uint GRAPHICEQ_1_ACTION_PropertyID
		{
			get {
                return 38;
			}
		}

        /// <summary>
        /// Gain runs from -12.00 to 12.00 in 0.50 steps, which IsValidGRAPHICEQ_1_GAIN checks after
        /// scaling by 1000.
        /// </summary>
        public static decimal GRAPHICEQ_1_GAIN_Max
		{
			get {
                return 12.00m;
			}
		}
		
		public static decimal GRAPHICEQ_1_GAIN_Min
		{
			get {
                return -12.00m;
			}
		}
		
		public static decimal GRAPHICEQ_1_GAIN_Default
		{
			get {
                return 0.00m;
			}
		}

		public static decimal GRAPHICEQ_1_GAIN_Increment
		{
			get {
                return 0.50m;
			}
		}

        public static byte GRAPHICEQ_1_GAIN_Precision
		{
			get {
                return 1;
			}
		}

		public static bool GRAPHICEQ_1_GAIN_ReadOnly
		{
			get {
                return false;
			}
		}

		public static uint GRAPHICEQ_1_GAIN_ArrayCount
		{
			get {
                return 0;
			}
		}

        public static string GRAPHICEQ_1_GAIN_Description
		{
			get {
                return "GAIN";
			}
		}

		public static uint GRAPHICEQ_1_GAIN_ParameterNumber
		{
			get {
                return 2;
			}
		}

		public static uint GRAPHICEQ_1_GAIN_MaxParameterSize
		{
			get {
                // Six characters is the gain's width in the EPA command payload and in
                // GetEPAPayloadLength, enough for a value such as -12.00.
                return 6;
			}
		}

		public static uint GRAPHICEQ_1_GAIN_PropertyID
		{
			get {
                return 39;
			}
		}

        public static uint ID_Max
		{
			get {
                return 4294967040;
			}
		}
		
		public static uint ID_Min
		{
			get {
                return 0;
			}
		}
		
		public static uint ID_Default
		{
			get {
                return 0;
			}
		}

		public static uint ID_Increment
		{
			get {
                return 1;
			}
		}

        public static byte ID_Precision
		{
			get {
                return 1;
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
                return 0;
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
                return 0;
			}
		}

		public static uint ID_MaxParameterSize
		{
			get {
                return 0;
			}
		}

		public static uint ID_PropertyID
		{
			get {
                return 286;
			}
		}

		#endregion

		#region Public Virtual Methods

		/// <summary>
		/// Assigns through the setters, so the defaults are validated and PropertyChanged fires for
		/// each field that has listeners.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			GRAPHICEQ_1_ACTION = COutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION_Default;
			GRAPHICEQ_1_GAIN = COutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN_Default;
			ID = COutputLineGRAPHICEQ_1.ID_Default;
		}

		public void SetValues(COutputLineGRAPHICEQ_1 outputlinegraphiceq_1)
		{
			// Copies through the public properties rather than the struct, so this object runs its
			// own clamping, validation and events.
			this.GRAPHICEQ_1_ACTION = outputlinegraphiceq_1.GRAPHICEQ_1_ACTION;
			this.GRAPHICEQ_1_GAIN = outputlinegraphiceq_1.GRAPHICEQ_1_GAIN;
			this.ID = outputlinegraphiceq_1.ID;
		}

		public override bool Equals(object other)
		{
			// Overriding equal operator, testing if two objects are same or not
			if(!(other is COutputLineGRAPHICEQ_1))return false;

			// Compares the stored values of all three fields, ID included, so two lines with equal
			// settings but different IDs are not equal.
			return (this._OutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION == ((COutputLineGRAPHICEQ_1)other)._OutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION && this._OutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN == ((COutputLineGRAPHICEQ_1)other)._OutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN && this._OutputLineGRAPHICEQ_1.ID == ((COutputLineGRAPHICEQ_1)other)._OutputLineGRAPHICEQ_1.ID);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}


		public virtual bool IsValid()
		{
			// Returns true when at least one of the three fields passes its own check, testing
			// left to right and stopping at the first pass.
			return (IsValidGRAPHICEQ_1_ACTION(this._OutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION) || IsValidGRAPHICEQ_1_GAIN(this._OutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN) || IsValidID(this._OutputLineGRAPHICEQ_1.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			// Sets the payload data string from the header information and the parameters
			bool isOk = true;

			// Sets up the header with this class's data type, which SetPayloadData checks before
			// reading anything back.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_1, 2);
			try
			{
				//Class payload
				// init the index that is used to track the insertion location in payload array
				uint payloadIndex = 0;
				// Body layout is the action byte at offset 0 and the gain as a 4-byte float from
				// offset 1. The index then jumps 16, so the ID's 4 bytes sit at offsets 17 to 20,
				// and 1 + 16 + 4 = 21.
				uint payloadLength = 21;
 
				payload.Payload = new byte[payloadLength];
 
				payload.Payload[payloadIndex++] = this._OutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION;
				// The decimal gain is narrowed to float; values on the 0.5 grid, such as -11.5,
				// are exact in float, so they survive the round trip.
				BitConverter.GetBytes((float)this._OutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN).CopyTo(payload.Payload, payloadIndex);
				payloadIndex+=16;
				BitConverter.GetBytes(this._OutputLineGRAPHICEQ_1.ID).CopyTo(payload.Payload, payloadIndex);
				payloadIndex+=4;

				// Called only after the body is filled, so it sees the final array.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch (Exception)
			{
				// Any exception while filling makes the method return false; payload is still
				// assigned because InitPayload ran before the try.
				isOk = false;
			}

			return isOk;
		}

		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			// Parses the payload data string 
			bool isOk=true;
			// A payload of any other data type returns false and leaves every field unchanged.
			if(payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_1)
			{
				try
				{
					// init the index that is used to track the read location in payload array
					uint payloadIndex = 0;

					// Reads use the offsets GetPayloadData writes: action at 0, float gain at 1,
					// ID at 17. Values pass through the setters, so a gain off the 0.5 grid is
					// dropped and the old gain kept.
					GRAPHICEQ_1_ACTION = payload.Payload[payloadIndex++];
					GRAPHICEQ_1_GAIN = (decimal)BitConverter.ToSingle(payload.Payload, (int)payloadIndex);
					payloadIndex+=16;
					// The isCopy parameter keeps the id from being overwritten. Needed 
					// when reusing data from one entity for another.
					if (!isCopy)
					{
						// With isCopy true only the ID is left as it was; the action and gain are
						// still loaded.
						ID = BitConverter.ToUInt32(payload.Payload, (int)payloadIndex);
					}
					payloadIndex+=4;
 
				}
				catch (Exception)
				{
					// A short array throws from the indexer or BitConverter; fields read before
					// the failure keep their new values while the method returns false.
					isOk = false;
				}
			}
			else
				isOk=false;

			return isOk;
		}

		// This method is for compatibility with EPA. 

		public virtual void GetEPAConfigString(ref string configString)
		{
			// The prefix is the block number, then the ID, then a comma, and the overload appends
			// one line per parameter after it.
			string configBeginning = string.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_1_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			// Each call appends two CRLF-ended lines of prefix, block number, parameter number and
			// value, keeping the caller's existing text; with ID 7 and action 2 the first line
			// starts with the block number and ",7," and ends with ",2".
			configString = configString + string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_1_BlockNumber, Constants.GRAPHICEQ_1_ACTION_ParameterNumber, this.GRAPHICEQ_1_ACTION);
			configString = configString + string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_1_BlockNumber, Constants.GRAPHICEQ_1_GAIN_ParameterNumber, this.GRAPHICEQ_1_GAIN);
		}
				
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// Replaces configString instead of appending to it.
			configString = string.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_1_BlockNumber, ID);
		}

		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			string commandbeginning = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
				// Only sub-block 35 is answered: parameter 1 gives "prefix,action" and 2 gives
				// "prefix,gain", while any other input leaves macrostring unchanged.
				if(subBlockNumber == 35)
				{
					switch(parameterNumber)
					{
							case 1:
							macrostring = string.Format("{0},{1}", prefix, this.GRAPHICEQ_1_ACTION);
								break;
							case 2:
							macrostring = string.Format("{0},{1}", prefix, this.GRAPHICEQ_1_GAIN);
								break;
					}
				}
		}
		
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// Adds the fixed widths 3 + 6 + 0 = 9, so payloadLength becomes "9"; the ID adds
			// nothing because it is not in the command payload.
			uint nPayloadLength = (
							  COutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION_MaxParameterSize + 
							  COutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN_MaxParameterSize + 
							  COutputLineGRAPHICEQ_1.ID_MaxParameterSize);
			payloadLength = string.Format("{0}", nPayloadLength);
		}
		
		public virtual void GetEPACommandPayload(ref string payload)
		{
			// Action and then gain are appended with widths 3 and 6, and SetEPACommandPayload
			// reads them back in the same order and widths, so both must change together. The last
			// argument is the length of the value's default string, for example 6 for -12.00.
			payload  += C1Packet.ConvertNumberToString(this.GRAPHICEQ_1_ACTION, COutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION_MaxParameterSize, this.GRAPHICEQ_1_ACTION.ToString().Length);

			payload  += C1Packet.ConvertNumberToString((double)this.GRAPHICEQ_1_GAIN, COutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN_MaxParameterSize, this.GRAPHICEQ_1_GAIN.ToString().Length);
		}

		public virtual void SetEPACommandPayload(string payload)
		{
			int index = 0;
			// index is advanced by each ConvertStringToNumber call, so the gain read starts where
			// the action ended; Convert.ToByte throws an OverflowException, uncaught here, if the
			// number does not fit a byte.
			GRAPHICEQ_1_ACTION = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref index, COutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION_MaxParameterSize));

			GRAPHICEQ_1_GAIN = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, COutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN_MaxParameterSize);
		}

		#endregion

		#region Protected Virtual Methods
        protected bool IsValidGRAPHICEQ_1_ACTION(byte graphiceq_1_action)
		{
			bool value = true;
            // With Min 0 and Increment 1, (value - Min) % Increment is always 0, so only the range
            // decides; Max is also exempt from the step test.
            if (graphiceq_1_action < COutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION_Min || graphiceq_1_action > COutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION_Max)
			{
				value = false;
			}
			else if(((graphiceq_1_action - COutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION_Min) % COutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION_Increment != 0) && graphiceq_1_action != COutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION_Max)
			{
				value = false;
			}

			return value;

		}
        protected bool IsValidGRAPHICEQ_1_GAIN(decimal graphiceq_1_gain)
		{
			bool value = true;
            // Scales by 1000 to compare whole numbers, so -12.00 and 12.00 become -12000 and
            // 12000; Convert.ToInt64 rounds, so 0.0004 becomes 0.4 and then 0.
            if (Convert.ToInt64(graphiceq_1_gain * 1000) < Convert.ToInt64(COutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN_Min * 1000) || Convert.ToInt64(graphiceq_1_gain * 1000) > Convert.ToInt64(COutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN_Max * 1000))
			{
				value = false;
			}
			else if((Convert.ToInt64(graphiceq_1_gain * 1000) % Convert.ToInt64(COutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN_Increment * 1000) != 0) && (graphiceq_1_gain != COutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN_Max))
			{
				// Off-grid values fail here: 7.25 gives 7250 % 500 = 250 and -7.25 gives -250,
				// both non-zero, while 7.5 gives 7500 % 500 = 0 and passes. The maximum skips this
				// test.
				value = false;
			}

			return value;

		}
        protected bool IsValidID(uint id)
		{
			bool value = true;
            // The range is 0..ID_Max with a step of 1, so every value up to ID_Max passes.
            if (id < COutputLineGRAPHICEQ_1.ID_Min || id > COutputLineGRAPHICEQ_1.ID_Max)
			{
				value = false;
			}
			else if(((id - COutputLineGRAPHICEQ_1.ID_Min) % COutputLineGRAPHICEQ_1.ID_Increment != 0) && id != COutputLineGRAPHICEQ_1.ID_Max)
			{
				value = false;
			}

			return value;

		}


		#endregion

		#region Public Events
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			// Copying the delegate first means a handler removed by another thread after the null
			// check cannot lead to a call on null.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion

		#region COutputLineGRAPHICEQ_1 private structure
		/// <summary>
		/// Sequential layout with Pack=1; GetPayloadData builds the payload field by field, not
		/// from this struct's memory.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet =System.Runtime.InteropServices.CharSet.Auto, Pack=1)]
		private struct SOutputLineGRAPHICEQ_1
		{
            public byte GRAPHICEQ_1_ACTION; 
			public decimal GRAPHICEQ_1_GAIN; 
			public uint ID; 
		}
		#endregion 
	}
}
