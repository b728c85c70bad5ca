/*
 * Stores a graphic-EQ output-line setting of an action byte, a gain and an ID. Every write goes
 * through a setter that clamps the value to its static range, validates it and raises
 * PropertyChanged only when it is stored. GetPayloadData and SetPayloadData move the values
 * through a 21-byte binary payload tagged with this class's data type. The EPA methods produce
 * comma-separated config lines, a macro string for sub-block 44 and a fixed-width command string
 * that SetEPACommandPayload parses back in the same order. The copy constructor, defaults and both
 * parsers all use the setters, so out-of-range input is clamped or ignored rather than stored raw.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace BrileNo
{
	public class COutputLineGRAPHICEQ_10 : IOutputLineGRAPHICEQ_10, INotifyPropertyChanged
	{
		#region Constructors and Destructor
		public COutputLineGRAPHICEQ_10()
		{
			// Default constructor
			SetDefaultValues();
		}

		/// <summary>
		/// Runs the default constructor first, so defaults are set before the source's values are
		/// copied over; no listener can be attached yet, and a null source throws a
		/// NullReferenceException in SetValues.
		/// </summary>
		public COutputLineGRAPHICEQ_10(COutputLineGRAPHICEQ_10 outputlinegraphiceq_10)
			: this()
		{
			SetValues(outputlinegraphiceq_10);
		}
		~COutputLineGRAPHICEQ_10()
		{
			// C# equivalent of a destructor
		}
		#endregion

		#region Private Variables
		/// <summary>
		/// Backing store for the three properties, zeroed at creation and then set by
		/// SetDefaultValues. Equals, IsValid and GetPayloadData read it directly instead of through
		/// the getters.
		/// </summary>
		SOutputLineGRAPHICEQ_10 _OutputLineGRAPHICEQ_10;
		#endregion

		#region Public Properties and Member Variables
		public byte GRAPHICEQ_10_ACTION
		{
			get
			{
				return _OutputLineGRAPHICEQ_10.GRAPHICEQ_10_ACTION;
			}

			set
			{
				//Data Field Input Verification
				byte newValue = value;
				// Clamps into 0..3 before validating, so 9 becomes 3; with a step of 1 every
				// clamped action is accepted.
				if (newValue > COutputLineGRAPHICEQ_10.GRAPHICEQ_10_ACTION_Max)
					newValue = COutputLineGRAPHICEQ_10.GRAPHICEQ_10_ACTION_Max;
				if (newValue < COutputLineGRAPHICEQ_10.GRAPHICEQ_10_ACTION_Min)
					newValue = COutputLineGRAPHICEQ_10.GRAPHICEQ_10_ACTION_Min;
                
				// A value that fails validation is dropped, leaving the old value and raising no
				// event.
				if (IsValidGRAPHICEQ_10_ACTION(newValue))
				{
					_OutputLineGRAPHICEQ_10.GRAPHICEQ_10_ACTION = newValue;
					this.OnPropertyChanged("GRAPHICEQ_10_ACTION");
				}
			}
		}

		public decimal GRAPHICEQ_10_GAIN
		{
			get
			{
				return _OutputLineGRAPHICEQ_10.GRAPHICEQ_10_GAIN;
			}

			set
			{
				//Data Field Input Verification
				decimal newValue = value;
				// Clamping handles only the range, so -20 becomes -12.00 and is stored; 1.2 stays
				// off the 0.5 grid, fails IsValidGRAPHICEQ_10_GAIN and is ignored.
				if (newValue > COutputLineGRAPHICEQ_10.GRAPHICEQ_10_GAIN_Max)
					newValue = COutputLineGRAPHICEQ_10.GRAPHICEQ_10_GAIN_Max;
				if (newValue < COutputLineGRAPHICEQ_10.GRAPHICEQ_10_GAIN_Min)
					newValue = COutputLineGRAPHICEQ_10.GRAPHICEQ_10_GAIN_Min;
                
				if (IsValidGRAPHICEQ_10_GAIN(newValue))
				{
					_OutputLineGRAPHICEQ_10.GRAPHICEQ_10_GAIN = newValue;
					this.OnPropertyChanged("GRAPHICEQ_10_GAIN");
				}
			}
		}

		public uint ID
		{
			get
			{
				return _OutputLineGRAPHICEQ_10.ID;
			}

			set
			{
				//Data Field Input Verification
				uint newValue = value;
				// Clamped into 0..ID_Max, and with a step of 1 every clamped ID passes IsValidID.
				if (newValue > COutputLineGRAPHICEQ_10.ID_Max)
					newValue = COutputLineGRAPHICEQ_10.ID_Max;
				if (newValue < COutputLineGRAPHICEQ_10.ID_Min)
					newValue = COutputLineGRAPHICEQ_10.ID_Min;
                
				if (IsValidID(newValue))
				{
					_OutputLineGRAPHICEQ_10.ID = newValue;
					this.OnPropertyChanged("ID");
				}
			}
		}

		// Public Static Properties
        public static byte GRAPHICEQ_10_ACTION_Max
		{
			// The Max, Min and Increment values here bound the setters and validators, Default
			// feeds SetDefaultValues, and MaxParameterSize sets widths in the EPA strings.
			get {
                return 3;
			}
		}
		
		public static byte GRAPHICEQ_10_ACTION_Min
		{
			get {
                return 0;
			}
		}
		
		public static byte GRAPHICEQ_10_ACTION_Default
		{
			get {
                return 0;
			}
		}

		public static byte GRAPHICEQ_10_ACTION_Increment
		{
			get {
                return 1;
			}
		}

        public static byte GRAPHICEQ_10_ACTION_Precision
		{
			get {
                return 1;
			}
		}

		public static bool GRAPHICEQ_10_ACTION_ReadOnly
		{
			get {
                return false;
			}
		}

		public static uint GRAPHICEQ_10_ACTION_ArrayCount
		{
			get {
                return 0;
			}
		}

        public static string GRAPHICEQ_10_ACTION_Description
		{
			get {
                return "ACTION";
			}
		}

		public static uint GRAPHICEQ_10_ACTION_ParameterNumber
		{
			get {
                return 1;
			}
		}

		public static uint GRAPHICEQ_10_ACTION_MaxParameterSize
		{
			get {
                return 3;
			}
		}

		public static uint GRAPHICEQ_10_ACTION_PropertyID
		{
			get {
                return 56;
			}
		}

        public static decimal GRAPHICEQ_10_GAIN_Max
		{
			// Gain spans -12.00 to 12.00 in 0.50 steps, checked in IsValidGRAPHICEQ_10_GAIN after
			// scaling by 1000.
			get {
                return 12.00m;
			}
		}
		
		public static decimal GRAPHICEQ_10_GAIN_Min
		{
			get {
                return -12.00m;
			}
		}
		
		public static decimal GRAPHICEQ_10_GAIN_Default
		{
			get {
                return 0.00m;
			}
		}

		public static decimal GRAPHICEQ_10_GAIN_Increment
		{
			get {
                return 0.50m;
			}
		}

        public static byte GRAPHICEQ_10_GAIN_Precision
		{
			get {
                return 1;
			}
		}

		public static bool GRAPHICEQ_10_GAIN_ReadOnly
		{
			get {
                return false;
			}
		}

		public static uint GRAPHICEQ_10_GAIN_ArrayCount
		{
			get {
                return 0;
			}
		}

        public static string GRAPHICEQ_10_GAIN_Description
		{
			get {
                return "GAIN";
			}
		}

		public static uint GRAPHICEQ_10_GAIN_ParameterNumber
		{
			get {
                return 2;
			}
		}

		public static uint GRAPHICEQ_10_GAIN_MaxParameterSize
		{
			get {
                // Six characters is the gain's width in the EPA command payload and payload
                // length, enough for -12.00.
                return 6;
			}
		}

		public static uint GRAPHICEQ_10_GAIN_PropertyID
		{
			get {
                return 57;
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
		/// Uses the setters, so defaults are validated and each change raises PropertyChanged for
		/// any listener.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			GRAPHICEQ_10_ACTION = COutputLineGRAPHICEQ_10.GRAPHICEQ_10_ACTION_Default;
			GRAPHICEQ_10_GAIN = COutputLineGRAPHICEQ_10.GRAPHICEQ_10_GAIN_Default;
			ID = COutputLineGRAPHICEQ_10.ID_Default;
		}

		public void SetValues(COutputLineGRAPHICEQ_10 outputlinegraphiceq_10)
		{
			// Copies through the public properties rather than the struct, so this object runs its
			// own clamping, validation and events.
			this.GRAPHICEQ_10_ACTION = outputlinegraphiceq_10.GRAPHICEQ_10_ACTION;
			this.GRAPHICEQ_10_GAIN = outputlinegraphiceq_10.GRAPHICEQ_10_GAIN;
			this.ID = outputlinegraphiceq_10.ID;
		}

		public override bool Equals(object other)
		{
			// Overriding equal operator, testing if two objects are same or not
			if(!(other is COutputLineGRAPHICEQ_10))return false;

			// All three stored fields must match, ID included, so identical settings on different
			// IDs compare unequal.
			return (this._OutputLineGRAPHICEQ_10.GRAPHICEQ_10_ACTION == ((COutputLineGRAPHICEQ_10)other)._OutputLineGRAPHICEQ_10.GRAPHICEQ_10_ACTION && this._OutputLineGRAPHICEQ_10.GRAPHICEQ_10_GAIN == ((COutputLineGRAPHICEQ_10)other)._OutputLineGRAPHICEQ_10.GRAPHICEQ_10_GAIN && this._OutputLineGRAPHICEQ_10.ID == ((COutputLineGRAPHICEQ_10)other)._OutputLineGRAPHICEQ_10.ID);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}


		public virtual bool IsValid()
		{
			// True when at least one field passes its check, testing left to right and stopping at
			// the first pass.
			return (IsValidGRAPHICEQ_10_ACTION(this._OutputLineGRAPHICEQ_10.GRAPHICEQ_10_ACTION) || IsValidGRAPHICEQ_10_GAIN(this._OutputLineGRAPHICEQ_10.GRAPHICEQ_10_GAIN) || IsValidID(this._OutputLineGRAPHICEQ_10.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			// Sets the payload data string from the header information and the parameters
			bool isOk = true;

			// The header carries this class's data type, which SetPayloadData requires before
			// reading.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_10, 2);
			try
			{
				//Class payload
				// init the index that is used to track the insertion location in payload array
				uint payloadIndex = 0;
				// Body layout is the action at offset 0 and the gain as a 4-byte float at 1; the
				// index then advances 16, putting the ID at offsets 17 to 20, and 1 + 16 + 4 = 21.
				uint payloadLength = 21;
 
				payload.Payload = new byte[payloadLength];
 
				payload.Payload[payloadIndex++] = this._OutputLineGRAPHICEQ_10.GRAPHICEQ_10_ACTION;
				// The gain is narrowed from decimal to float; steps of 0.5 such as 3.5 are exact
				// in float and read back unchanged.
				BitConverter.GetBytes((float)this._OutputLineGRAPHICEQ_10.GRAPHICEQ_10_GAIN).CopyTo(payload.Payload, payloadIndex);
				payloadIndex+=16;
				BitConverter.GetBytes(this._OutputLineGRAPHICEQ_10.ID).CopyTo(payload.Payload, payloadIndex);
				payloadIndex+=4;

				// Runs after every field is written, so it works on the completed array.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch (Exception)
			{
				// Any exception returns false, while payload remains the one InitPayload created.
				isOk = false;
			}

			return isOk;
		}

		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			// Parses the payload data string 
			bool isOk=true;
			// A mismatched data type returns false without touching any field.
			if(payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_10)
			{
				try
				{
					// init the index that is used to track the read location in payload array
					uint payloadIndex = 0;

					// Reads follow GetPayloadData's offsets: action at 0, float gain at 1, ID at
					// 17. The setters apply, so a gain off the 0.5 grid is discarded and the old
					// one kept.
					GRAPHICEQ_10_ACTION = payload.Payload[payloadIndex++];
					GRAPHICEQ_10_GAIN = (decimal)BitConverter.ToSingle(payload.Payload, (int)payloadIndex);
					payloadIndex+=16;
					// The isCopy parameter keeps the id from being overwritten. Needed 
					// when reusing data from one entity for another.
					if (!isCopy)
					{
						// isCopy true keeps the current ID while the action and gain are still
						// replaced.
						ID = BitConverter.ToUInt32(payload.Payload, (int)payloadIndex);
					}
					payloadIndex+=4;
 
				}
				catch (Exception)
				{
					// A short array throws; values already assigned stay changed even though false
					// is returned.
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
			// Builds "block number,ID," as the prefix for each line the overload appends.
			string configBeginning = string.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_10_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			// Appends two CRLF-ended lines of prefix, block number, parameter number and value
			// without clearing configString; with ID 3 and gain 1.5 the second line starts with
			// the block number and ",3," and ends with ",1.5".
			configString = configString + string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_10_BlockNumber, Constants.GRAPHICEQ_10_ACTION_ParameterNumber, this.GRAPHICEQ_10_ACTION);
			configString = configString + string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_10_BlockNumber, Constants.GRAPHICEQ_10_GAIN_ParameterNumber, this.GRAPHICEQ_10_GAIN);
		}
				
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// Overwrites configString rather than appending.
			configString = string.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_10_BlockNumber, ID);
		}

		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			string commandbeginning = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
				// Only sub-block 44 produces output: parameter 1 yields "prefix,action" and 2
				// yields "prefix,gain", and anything else leaves macrostring as it was.
				if(subBlockNumber == 44)
				{
					switch(parameterNumber)
					{
							case 1:
							macrostring = string.Format("{0},{1}", prefix, this.GRAPHICEQ_10_ACTION);
								break;
							case 2:
							macrostring = string.Format("{0},{1}", prefix, this.GRAPHICEQ_10_GAIN);
								break;
					}
				}
		}
		
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// 3 + 6 + 0 = 9, so payloadLength is set to "9"; the ID has width 0 and is not part of
			// the command payload.
			uint nPayloadLength = (
							  COutputLineGRAPHICEQ_10.GRAPHICEQ_10_ACTION_MaxParameterSize + 
							  COutputLineGRAPHICEQ_10.GRAPHICEQ_10_GAIN_MaxParameterSize + 
							  COutputLineGRAPHICEQ_10.ID_MaxParameterSize);
			payloadLength = string.Format("{0}", nPayloadLength);
		}
		
		public virtual void GetEPACommandPayload(ref string payload)
		{
			// Appends action and then gain at widths 3 and 6; SetEPACommandPayload expects exactly
			// this order and these widths. The last argument is the value's default string length,
			// for example 1 for an action of 2.
			payload  += C1Packet.ConvertNumberToString(this.GRAPHICEQ_10_ACTION, COutputLineGRAPHICEQ_10.GRAPHICEQ_10_ACTION_MaxParameterSize, this.GRAPHICEQ_10_ACTION.ToString().Length);

			payload  += C1Packet.ConvertNumberToString((double)this.GRAPHICEQ_10_GAIN, COutputLineGRAPHICEQ_10.GRAPHICEQ_10_GAIN_MaxParameterSize, this.GRAPHICEQ_10_GAIN.ToString().Length);
		}

		public virtual void SetEPACommandPayload(string payload)
		{
			int index = 0;
			// The shared index moves past the action field, so the gain parse begins right after
			// it; a number that does not fit a byte makes Convert.ToByte throw an
			// OverflowException, which is not caught here.
			GRAPHICEQ_10_ACTION = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref index, COutputLineGRAPHICEQ_10.GRAPHICEQ_10_ACTION_MaxParameterSize));

			GRAPHICEQ_10_GAIN = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, COutputLineGRAPHICEQ_10.GRAPHICEQ_10_GAIN_MaxParameterSize);
		}

		#endregion

		#region Protected Virtual Methods
        protected bool IsValidGRAPHICEQ_10_ACTION(byte graphiceq_10_action)
		{
			bool value = true;
            // With Min 0 and Increment 1 the modulo test is always 0, so only the range matters;
            // Max is exempt anyway.
            if (graphiceq_10_action < COutputLineGRAPHICEQ_10.GRAPHICEQ_10_ACTION_Min || graphiceq_10_action > COutputLineGRAPHICEQ_10.GRAPHICEQ_10_ACTION_Max)
			{
				value = false;
			}
			else if(((graphiceq_10_action - COutputLineGRAPHICEQ_10.GRAPHICEQ_10_ACTION_Min) % COutputLineGRAPHICEQ_10.GRAPHICEQ_10_ACTION_Increment != 0) && graphiceq_10_action != COutputLineGRAPHICEQ_10.GRAPHICEQ_10_ACTION_Max)
			{
				value = false;
			}

			return value;

		}
        protected bool IsValidGRAPHICEQ_10_GAIN(decimal graphiceq_10_gain)
		{
			bool value = true;
            // Multiplying by 1000 turns the bounds into -12000 and 12000 for whole-number
            // comparison; Convert.ToInt64 rounds, so 12.0004 gives 12000.4, which rounds to 12000
            // and stays in range.
            if (Convert.ToInt64(graphiceq_10_gain * 1000) < Convert.ToInt64(COutputLineGRAPHICEQ_10.GRAPHICEQ_10_GAIN_Min * 1000) || Convert.ToInt64(graphiceq_10_gain * 1000) > Convert.ToInt64(COutputLineGRAPHICEQ_10.GRAPHICEQ_10_GAIN_Max * 1000))
			{
				value = false;
			}
			else if((Convert.ToInt64(graphiceq_10_gain * 1000) % Convert.ToInt64(COutputLineGRAPHICEQ_10.GRAPHICEQ_10_GAIN_Increment * 1000) != 0) && (graphiceq_10_gain != COutputLineGRAPHICEQ_10.GRAPHICEQ_10_GAIN_Max))
			{
				// Rejects off-grid values: 2.75 gives 2750 % 500 = 250 and fails, while 2.5 gives
				// 2500 % 500 = 0 and passes. The maximum is exempt.
				value = false;
			}

			return value;

		}
        protected bool IsValidID(uint id)
		{
			bool value = true;
            // Any ID from 0 to ID_Max passes, since the step is 1.
            if (id < COutputLineGRAPHICEQ_10.ID_Min || id > COutputLineGRAPHICEQ_10.ID_Max)
			{
				value = false;
			}
			else if(((id - COutputLineGRAPHICEQ_10.ID_Min) % COutputLineGRAPHICEQ_10.ID_Increment != 0) && id != COutputLineGRAPHICEQ_10.ID_Max)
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
			// A local copy of the delegate keeps a concurrent unsubscribe from leaving a null
			// handler between the check and the call.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion

		#region COutputLineGRAPHICEQ_10 private structure
		/// <summary>
		/// Sequential layout with Pack=1; GetPayloadData writes the payload field by field, not
		/// from this struct's memory.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet =System.Runtime.InteropServices.CharSet.Auto, Pack=1)]
		private struct SOutputLineGRAPHICEQ_10
		{
            public byte GRAPHICEQ_10_ACTION; 
			public decimal GRAPHICEQ_10_GAIN; 
			public uint ID; 
		}
		#endregion 
	}
}
