/*
 * Holds one set of FILTER_2 values (FILTER_2_TYPE, FCY, GAIN, BW, BYPASS, ALL and ID) and converts
 * them to and from a binary packet payload and to and from comma-separated and fixed-width EPA
 * text. Every public setter clamps its value into the static Min/Max range, checks it with the
 * matching IsValid method, stores it in the private struct and raises PropertyChanged. A value
 * that still fails its check is dropped silently, and the old value stays. SetDefaultValues,
 * SetValues, SetPayloadData and SetEPACommandPayload all write through these setters, so they
 * share that clamping. GetPayloadData and SetPayloadData must keep one byte layout, and
 * GetEPACommandPayload and SetEPACommandPayload must keep one field order and width.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace BrileNo
{

	/// <summary>
	/// Bindable holder for one FILTER_2 record: reads come straight from the struct, and writes go
	/// through the clamping setters below.
	/// </summary>
	public class COutputLineFILTER_2 : IOutputLineFILTER_2, INotifyPropertyChanged
	{
		/// <summary>
		/// Backing storage for every property; the class serializes it field by field in
		/// GetPayloadData rather than as a block.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SOutputLineFILTER_2
		{
			public byte FILTER_2_TYPE;
			public decimal FILTER_2_FCY;
			public decimal FILTER_2_GAIN;
			public decimal FILTER_2_BW;
			public byte FILTER_2_BYPASS;
			public string FILTER_2_ALL;
		
			public UInt32 ID;
		};
    
        /// <summary>
        /// Single value-type field that the getters, setters, Equals and serializers all read; it
        /// is never replaced as a whole.
        /// </summary>
        private SOutputLineFILTER_2 _OutputLineFILTER_2;

        // Constructors
        public COutputLineFILTER_2()
        {
			// Gives ALL a non-null value before the virtual SetDefaultValues runs, so the field is
			// not null even if an override skips it.
			_OutputLineFILTER_2.FILTER_2_ALL = System.String.Empty;
		
            SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor: this() applies defaults first, then every field is copied through the
        /// setters, so each value is clamped and checked again; a null argument throws
        /// NullReferenceException in SetValues.
        /// </summary>
        public COutputLineFILTER_2(COutputLineFILTER_2 outputlinefilter_2)
            : this()
        {
            SetValues(outputlinefilter_2);
        }

        ~COutputLineFILTER_2()
        {
        }

        // Properties
        public byte FILTER_2_TYPE
        {
			get { return _OutputLineFILTER_2.FILTER_2_TYPE; }
			// Clamps before validating, so an out-of-range byte is pinned rather than rejected: 20
			// becomes 11 and is stored.
			set
			{
			    if (value > FILTER_2_TYPE_Max)
		            value = FILTER_2_TYPE_Max;

		        if (value < FILTER_2_TYPE_Min)
		            value = FILTER_2_TYPE_Min;
		
			    // With a step of 1 and the range already enforced, any clamped TYPE passes here.
			    if (IsValidFILTER_2_TYPE(value))
				{
					_OutputLineFILTER_2.FILTER_2_TYPE = value;
					OnPropertyChanged("FILTER_2_TYPE");
				}
			}
        }

        public decimal FILTER_2_FCY
        {
			get { return _OutputLineFILTER_2.FILTER_2_FCY; }
			// Example: 25000 clamps to 20000 and is stored; 1000.005 is in range but fails the
			// 0.01 step check, so FCY keeps its old value and no event fires.
			set
			{
			    if (value > FILTER_2_FCY_Max)
		            value = FILTER_2_FCY_Max;

		        if (value < FILTER_2_FCY_Min)
		            value = FILTER_2_FCY_Min;
		
			    if (IsValidFILTER_2_FCY(value))
				{
					_OutputLineFILTER_2.FILTER_2_FCY = value;
					OnPropertyChanged("FILTER_2_FCY");
				}
			}
        }

        public decimal FILTER_2_GAIN
        {
			get { return _OutputLineFILTER_2.FILTER_2_GAIN; }
			// Example: -20 clamps to -15 and is stored; 3.456 fails the 0.01 step and is ignored.
			set
			{
			    if (value > FILTER_2_GAIN_Max)
		            value = FILTER_2_GAIN_Max;

		        if (value < FILTER_2_GAIN_Min)
		            value = FILTER_2_GAIN_Min;
		
			    if (IsValidFILTER_2_GAIN(value))
				{
					_OutputLineFILTER_2.FILTER_2_GAIN = value;
					OnPropertyChanged("FILTER_2_GAIN");
				}
			}
        }

        public decimal FILTER_2_BW
        {
			get { return _OutputLineFILTER_2.FILTER_2_BW; }
			// Example: 0.01 is below the minimum and clamps to 0.05, which passes.
			set
			{
			    if (value > FILTER_2_BW_Max)
		            value = FILTER_2_BW_Max;

		        if (value < FILTER_2_BW_Min)
		            value = FILTER_2_BW_Min;
		
			    if (IsValidFILTER_2_BW(value))
				{
					_OutputLineFILTER_2.FILTER_2_BW = value;
					OnPropertyChanged("FILTER_2_BW");
				}
			}
        }

        public byte FILTER_2_BYPASS
        {
			get { return _OutputLineFILTER_2.FILTER_2_BYPASS; }
			// Example: 2 clamps to 1; only 0 and 1 can be stored.
			set
			{
			    if (value > FILTER_2_BYPASS_Max)
		            value = FILTER_2_BYPASS_Max;

		        if (value < FILTER_2_BYPASS_Min)
		            value = FILTER_2_BYPASS_Min;
		
			    if (IsValidFILTER_2_BYPASS(value))
				{
					_OutputLineFILTER_2.FILTER_2_BYPASS = value;
					OnPropertyChanged("FILTER_2_BYPASS");
				}
			}
        }

        public string FILTER_2_ALL
        {
			get { return _OutputLineFILTER_2.FILTER_2_ALL; }
		    // No clamping here: null or a string longer than 3 characters fails
		    // IsValidFILTER_2_ALL and is ignored.
		    set
			{
			    if (IsValidFILTER_2_ALL(value))
				{
					_OutputLineFILTER_2.FILTER_2_ALL = value;
					OnPropertyChanged("FILTER_2_ALL");
				}
			}
        }

        public uint ID
        {
			get { return _OutputLineFILTER_2.ID; }
			// Values above ID_Max clamp down to it; ID_Min is 0, so the lower clamp never changes
			// a uint.
			set
			{
			    if (value > ID_Max)
		            value = ID_Max;

		        if (value < ID_Min)
		            value = ID_Min;
		
			    if (IsValidID(value))
				{
					_OutputLineFILTER_2.ID = value;
					OnPropertyChanged("ID");
				}
			}
        }

        // Statics
        #region Property metadata strings as static properties
		public static byte FILTER_2_TYPE_Max {get {return 11;}}
		public static byte FILTER_2_TYPE_Min {get {return 0;}}
		public static byte FILTER_2_TYPE_Default {get {return 0;}}
		public static byte FILTER_2_TYPE_Increment {get {return 1;}}
		public static byte FILTER_2_TYPE_Precision {get {return 1;}}
		public static bool FILTER_2_TYPE_ReadOnly {get {return false;}}
		public static uint FILTER_2_TYPE_ArrayCount {get {return 0;}}
		public static string FILTER_2_TYPE_Description {get {return "TYPE";}}
		public static uint FILTER_2_TYPE_ParameterNumber {get {return 1;}}
		/// <summary>
		/// The MaxParameterSize values are summed by GetEPAPayloadLength and passed as field widths
		/// when building and parsing the EPA command payload.
		/// </summary>
		public static uint FILTER_2_TYPE_MaxParameterSize {get {return 3;}}
		public static uint FILTER_2_TYPE_PropertyID {get {return 16;}}

		/// <summary>
		/// IsValidFILTER_2_FCY checks Min, Max and the 0.01 step at a scale of 1000, so these four
		/// values decide which FCY values are accepted.
		/// </summary>
		public static decimal FILTER_2_FCY_Max {get {return 20000.00M;}}
		public static decimal FILTER_2_FCY_Min {get {return 20.00M;}}
		public static decimal FILTER_2_FCY_Default {get {return 1000.00M;}}
		public static decimal FILTER_2_FCY_Increment {get {return 0.01M;}}
		public static byte FILTER_2_FCY_Precision {get {return 2;}}
		public static bool FILTER_2_FCY_ReadOnly {get {return false;}}
		public static uint FILTER_2_FCY_ArrayCount {get {return 0;}}
		public static string FILTER_2_FCY_Description {get {return "FCY";}}
		public static uint FILTER_2_FCY_ParameterNumber {get {return 2;}}
		public static uint FILTER_2_FCY_MaxParameterSize {get {return 10;}}
		public static uint FILTER_2_FCY_PropertyID {get {return 17;}}

		public static decimal FILTER_2_GAIN_Max {get {return 15.00M;}}
		public static decimal FILTER_2_GAIN_Min {get {return -15.00M;}}
		public static decimal FILTER_2_GAIN_Default {get {return 0.00M;}}
		public static decimal FILTER_2_GAIN_Increment {get {return 0.01M;}}
		public static byte FILTER_2_GAIN_Precision {get {return 2;}}
		public static bool FILTER_2_GAIN_ReadOnly {get {return false;}}
		public static uint FILTER_2_GAIN_ArrayCount {get {return 0;}}
		public static string FILTER_2_GAIN_Description {get {return "GAIN";}}
		public static uint FILTER_2_GAIN_ParameterNumber {get {return 3;}}
		public static uint FILTER_2_GAIN_MaxParameterSize {get {return 7;}}
		public static uint FILTER_2_GAIN_PropertyID {get {return 18;}}

		public static decimal FILTER_2_BW_Max {get {return 5.00M;}}
		public static decimal FILTER_2_BW_Min {get {return 0.05M;}}
		public static decimal FILTER_2_BW_Default {get {return 3.00M;}}
		public static decimal FILTER_2_BW_Increment {get {return 0.01M;}}
		public static byte FILTER_2_BW_Precision {get {return 2;}}
		public static bool FILTER_2_BW_ReadOnly {get {return false;}}
		public static uint FILTER_2_BW_ArrayCount {get {return 0;}}
		public static string FILTER_2_BW_Description {get {return "BW";}}
		public static uint FILTER_2_BW_ParameterNumber {get {return 4;}}
		public static uint FILTER_2_BW_MaxParameterSize {get {return 6;}}
		public static uint FILTER_2_BW_PropertyID {get {return 19;}}

		public static byte FILTER_2_BYPASS_Max {get {return 1;}}
		public static byte FILTER_2_BYPASS_Min {get {return 0;}}
		public static byte FILTER_2_BYPASS_Default {get {return 1;}}
		public static byte FILTER_2_BYPASS_Increment {get {return 1;}}
		public static byte FILTER_2_BYPASS_Precision {get {return 1;}}
		public static bool FILTER_2_BYPASS_ReadOnly {get {return false;}}
		public static uint FILTER_2_BYPASS_ArrayCount {get {return 0;}}
		public static string FILTER_2_BYPASS_Description {get {return "BYPASS";}}
		public static uint FILTER_2_BYPASS_ParameterNumber {get {return 5;}}
		public static uint FILTER_2_BYPASS_MaxParameterSize {get {return 6;}}
		public static uint FILTER_2_BYPASS_PropertyID {get {return 20;}}

		/// <summary>
		/// For ALL, Min and Max are limits on string length, not on a value.
		/// </summary>
		public static uint FILTER_2_ALL_Max {get {return 3;}}
		public static uint FILTER_2_ALL_Min {get {return 0;}}
		public static uint FILTER_2_ALL_Default {get {return 1;}}
		public static uint FILTER_2_ALL_Increment {get {return 1;}}
		public static byte FILTER_2_ALL_Precision {get {return 1;}}
		public static bool FILTER_2_ALL_ReadOnly {get {return false;}}
		public static uint FILTER_2_ALL_ArrayCount {get {return 0;}}
		public static string FILTER_2_ALL_Description {get {return "ALL";}}
		public static uint FILTER_2_ALL_ParameterNumber {get {return 6;}}
		public static uint FILTER_2_ALL_MaxParameterSize {get {return 3;}}
		public static uint FILTER_2_ALL_PropertyID {get {return 21;}}

		/// <summary>
		/// Highest ID that the setter and IsValidID accept.
		/// </summary>
		public static uint ID_Max {get {return 4294967040;}}
		public static uint ID_Min {get {return 0;}}
		public static uint ID_Default {get {return 0;}}
		public static uint ID_Increment {get {return 1;}}
		public static byte ID_Precision {get {return 1;}}
		public static bool ID_ReadOnly {get {return false;}}
		public static uint ID_ArrayCount {get {return 0;}}
		public static string ID_Description {get {return "";}}
		public static uint ID_ParameterNumber {get {return 0;}}
		public static uint ID_MaxParameterSize {get {return 0;}}
		public static uint ID_PropertyID {get {return 286;}}
		#endregion

        // Methods
        #region Utility Methods

        public virtual void SetDefaultValues()
        {
			// Each default goes through its setter, so PropertyChanged fires for every field that
			// is set.
			FILTER_2_TYPE = FILTER_2_TYPE_Default;
			FILTER_2_FCY = FILTER_2_FCY_Default;
			FILTER_2_GAIN = FILTER_2_GAIN_Default;
			FILTER_2_BW = FILTER_2_BW_Default;
			FILTER_2_BYPASS = FILTER_2_BYPASS_Default;
			FILTER_2_ALL = "";
            ID = ID_Default;
        }
        
        /// <summary>
        /// Copies through the public setters rather than the struct, so limits are reapplied and
        /// change events fire on this instance.
        /// </summary>
        public void SetValues( COutputLineFILTER_2 outputlinefilter_2)
        {
			FILTER_2_TYPE = outputlinefilter_2.FILTER_2_TYPE;
			FILTER_2_FCY = outputlinefilter_2.FILTER_2_FCY;
			FILTER_2_GAIN = outputlinefilter_2.FILTER_2_GAIN;
			FILTER_2_BW = outputlinefilter_2.FILTER_2_BW;
			FILTER_2_BYPASS = outputlinefilter_2.FILTER_2_BYPASS;
			FILTER_2_ALL = outputlinefilter_2.FILTER_2_ALL;
            ID = outputlinefilter_2.ID;
        }

        /// <summary>
        /// Compares the stored struct fields directly; ALL is compared by string content.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is COutputLineFILTER_2 &&
                this._OutputLineFILTER_2.FILTER_2_TYPE == ((COutputLineFILTER_2)other)._OutputLineFILTER_2.FILTER_2_TYPE &&
                this._OutputLineFILTER_2.FILTER_2_FCY == ((COutputLineFILTER_2)other)._OutputLineFILTER_2.FILTER_2_FCY &&
                this._OutputLineFILTER_2.FILTER_2_GAIN == ((COutputLineFILTER_2)other)._OutputLineFILTER_2.FILTER_2_GAIN &&
                this._OutputLineFILTER_2.FILTER_2_BW == ((COutputLineFILTER_2)other)._OutputLineFILTER_2.FILTER_2_BW &&
                this._OutputLineFILTER_2.FILTER_2_BYPASS == ((COutputLineFILTER_2)other)._OutputLineFILTER_2.FILTER_2_BYPASS &&
                this._OutputLineFILTER_2.FILTER_2_ALL == ((COutputLineFILTER_2)other)._OutputLineFILTER_2.FILTER_2_ALL &&
                this._OutputLineFILTER_2.ID == ((COutputLineFILTER_2)other)._OutputLineFILTER_2.ID;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return (IsValidFILTER_2_TYPE(_OutputLineFILTER_2.FILTER_2_TYPE) ||
                IsValidFILTER_2_FCY(_OutputLineFILTER_2.FILTER_2_FCY) ||
                IsValidFILTER_2_GAIN(_OutputLineFILTER_2.FILTER_2_GAIN) ||
                IsValidFILTER_2_BW(_OutputLineFILTER_2.FILTER_2_BW) ||
                IsValidFILTER_2_BYPASS(_OutputLineFILTER_2.FILTER_2_BYPASS) ||
                IsValidFILTER_2_ALL(_OutputLineFILTER_2.FILTER_2_ALL) ||
                IsValidID(_OutputLineFILTER_2.ID));
        }

        /// <summary>
        /// Byte layout: TYPE at 0, FCY at 1, GAIN at 17, BW at 33 (each a 4-byte float at the start
        /// of a 16-byte slot), BYPASS at 49, the ALL sub-payload at 50, then the 4-byte ID.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            
            // initialize the payload structure
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineFILTER_2, 2);
        
            try
            {
                // The string sub-payload is built first because its length sets the size of the
                // whole array.
                C1Packet.SPayload tmpFILTER_2_ALLPayload = C1Packet.CreateStringPayload(this._OutputLineFILTER_2.FILTER_2_ALL, 0x00);

                uint offset = 0;
                // 50 = 1 (TYPE) + 3 × 16 (FCY, GAIN, BW) + 1 (BYPASS); if the ALL sub-payload
                // length were 5, the array would be 59 bytes.
                UInt32 payloadSize = 50 + tmpFILTER_2_ALLPayload.Header.PayloadLength + 4;

                payload.Payload = new Byte[payloadSize];

                payload.Payload[offset++] = this._OutputLineFILTER_2.FILTER_2_TYPE;

                // The decimal is narrowed to a 4-byte float and only those 4 bytes are written;
                // the other 12 bytes of the slot stay zero from the new array.
                BitConverter.GetBytes((Single)this._OutputLineFILTER_2.FILTER_2_FCY).CopyTo(payload.Payload, offset);
                offset += 16;

                BitConverter.GetBytes((Single)this._OutputLineFILTER_2.FILTER_2_GAIN).CopyTo(payload.Payload, offset);
                offset += 16;

                BitConverter.GetBytes((Single)this._OutputLineFILTER_2.FILTER_2_BW).CopyTo(payload.Payload, offset);
                offset += 16;

			
                payload.Payload[offset++] = this._OutputLineFILTER_2.FILTER_2_BYPASS;

                C1Packet.PayloadToByteArray(tmpFILTER_2_ALLPayload).CopyTo(payload.Payload, offset);
                offset += tmpFILTER_2_ALLPayload.Header.PayloadLength;

                BitConverter.GetBytes(this._OutputLineFILTER_2.ID).CopyTo(payload.Payload, offset);
                offset += 4;
            
        
                // Runs only after every field has been written into the array.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception during packing returns false, and the payload may be left partly
                // filled.
                success = false;
            }
        
            return success;
        }    
        
        /// <summary>
        /// Reverses GetPayloadData's layout; each value goes through its setter, so out-of-range
        /// data is clamped or dropped rather than stored raw.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool success = true;
        
            try
            {
                // A payload of another type returns false and leaves every field unchanged.
                if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_2)
                {
                        uint offset = 0;
                        this.FILTER_2_TYPE = payload.Payload[offset++];
                        // The float is converted back to decimal before the setter checks its
                        // range and the 0.01 step.
                        this.FILTER_2_FCY = (Decimal)System.BitConverter.ToSingle(payload.Payload, (int)offset);
                offset += 16;
                this.FILTER_2_GAIN = (Decimal)System.BitConverter.ToSingle(payload.Payload, (int)offset);
                offset += 16;
                this.FILTER_2_BW = (Decimal)System.BitConverter.ToSingle(payload.Payload, (int)offset);
                offset += 16;
                    this.FILTER_2_BYPASS = payload.Payload[offset++];
        
                    // offset is passed by ref, and the ID read below starts from the value this
                    // call leaves in it.
                    C1Packet.SPayload tmpFILTER_2_ALLPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    // Decodes the ALL bytes as UTF-8; a result longer than 3 characters is
                    // rejected by the setter, and the old ALL stays.
                    this.FILTER_2_ALL = System.Text.Encoding.UTF8.GetString(tmpFILTER_2_ALLPayload.Payload);
                
			        // When isCopy is true, this object keeps its own ID and only the filter values
			        // are taken.
			        if (isCopy == false)
			        {
                        this.ID = System.BitConverter.ToUInt32(payload.Payload, (int)offset);
			        }
                    offset += 4;
                }
                else
                {
                    success = false;
                }
            }
            catch
            {
                // A short or malformed array throws partway through, so fields read before the
                // failure stay changed while the method returns false.
                success = false;
            }
        
            return success;
        }

        /// <summary>
        /// Builds the "block,ID," prefix and passes it to the overload, which writes one line per
        /// parameter.
        /// </summary>
        public virtual void GetEPAConfigString(ref string configString)
        {
            string configBeginning = String.Format("{0},{1},",Constants.OutputLineFILTER_2_BlockNumber,ID);
        
			GetEPAConfigString(configBeginning, ref configString);
        }
        /// <summary>
        /// Appends to configString rather than replacing it; ALL and ID get no lines.
        /// </summary>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
			// Example: with ID 7 and TYPE 3, the line is the block number, 7, the block number
			// again, TYPE's parameter number and 3, joined by commas and ending in CRLF.
			configString += string.Format("{0}{1},{2},{3}\r\n",configBeginning,Constants.OutputLineFILTER_2_BlockNumber,Constants.FILTER_2_TYPE_ParameterNumber, FILTER_2_TYPE);
			configString += string.Format("{0}{1},{2},{3}\r\n",configBeginning,Constants.OutputLineFILTER_2_BlockNumber,Constants.FILTER_2_FCY_ParameterNumber, FILTER_2_FCY);
			configString += string.Format("{0}{1},{2},{3}\r\n",configBeginning,Constants.OutputLineFILTER_2_BlockNumber,Constants.FILTER_2_GAIN_ParameterNumber, FILTER_2_GAIN);
			configString += string.Format("{0}{1},{2},{3}\r\n",configBeginning,Constants.OutputLineFILTER_2_BlockNumber,Constants.FILTER_2_BW_ParameterNumber, FILTER_2_BW);
			configString += string.Format("{0}{1},{2},{3}\r\n",configBeginning,Constants.OutputLineFILTER_2_BlockNumber,Constants.FILTER_2_BYPASS_ParameterNumber, FILTER_2_BYPASS);
        }

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// Overwrites configString with "block,ID", unlike the config methods, which append.
			configString = String.Format("{0},{1}",Constants.OutputLineFILTER_2_BlockNumber,ID);
		}

        /// <summary>
        /// Only sub-block 4 is handled, and parameters 1 to 6 match the *_ParameterNumber statics.
        /// Any other sub-block or parameter leaves macrostring unchanged.
        /// </summary>
        public virtual void GetEPAMacroString(String prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            String tempMacroString = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

			switch (subBlockNumber)
			{
				case 4:
					switch (parameterNumber)
					{
						case 1:
							macrostring = String.Format("{0},{1}", prefix, FILTER_2_TYPE);
							break;
						
						case 2:
							macrostring = String.Format("{0},{1}", prefix, FILTER_2_FCY);
							break;
						
						case 3:
							macrostring = String.Format("{0},{1}", prefix, FILTER_2_GAIN);
							break;
						
						case 4:
							macrostring = String.Format("{0},{1}", prefix, FILTER_2_BW);
							break;
						
						case 5:
							macrostring = String.Format("{0},{1}", prefix, FILTER_2_BYPASS);
							break;
						
						case 6:
							macrostring = String.Format("{0},{1}", prefix, FILTER_2_ALL);
							break;
					}

					break;
			}
        }

        /// <summary>
        /// Sums the per-field widths: 3 + 10 + 7 + 6 + 6 + 3 + 0 = 35, returned as "35".
        /// </summary>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            UInt32 tmpPayloadLength = 0;
            tmpPayloadLength += FILTER_2_TYPE_MaxParameterSize;
			tmpPayloadLength += FILTER_2_FCY_MaxParameterSize;
			tmpPayloadLength += FILTER_2_GAIN_MaxParameterSize;
			tmpPayloadLength += FILTER_2_BW_MaxParameterSize;
			tmpPayloadLength += FILTER_2_BYPASS_MaxParameterSize;
			tmpPayloadLength += FILTER_2_ALL_MaxParameterSize;
            tmpPayloadLength += ID_MaxParameterSize;
            
            payloadLength = String.Format("{0}", tmpPayloadLength);
        }

		/// <summary>
		/// Appends the numeric fields in a fixed order, each formatted to its MaxParameterSize
		/// width, so SetEPACommandPayload can read them back by position.
		/// </summary>
		public virtual void GetEPACommandPayload(ref string payload)
		{
			payload += C1Packet.ConvertNumberToString(this.FILTER_2_TYPE, FILTER_2_TYPE_MaxParameterSize, FILTER_2_TYPE.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)this.FILTER_2_FCY, FILTER_2_FCY_MaxParameterSize, FILTER_2_FCY.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)this.FILTER_2_GAIN, FILTER_2_GAIN_MaxParameterSize, FILTER_2_GAIN.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)this.FILTER_2_BW, FILTER_2_BW_MaxParameterSize, FILTER_2_BW.ToString().Length);
			payload += C1Packet.ConvertNumberToString(this.FILTER_2_BYPASS, FILTER_2_BYPASS_MaxParameterSize, FILTER_2_BYPASS.ToString().Length);
			// ALL is appended raw, with no padding, so it must stay last; the parser takes
			// whatever remains.
			payload += this.FILTER_2_ALL;
		}
		
		/// <summary>
		/// Parses fields in the same order GetEPACommandPayload writes them; startLoc is advanced
		/// by each ConvertStringToNumber call through ref.
		/// </summary>
		public virtual void SetEPACommandPayload(String payload)
		{
			int startLoc = 0;
			this.FILTER_2_TYPE = Convert.ToByte(C1Packet.ConvertStringToNumber (payload, ref startLoc, FILTER_2_TYPE_MaxParameterSize));
			this.FILTER_2_FCY = (decimal)C1Packet.ConvertStringToNumber (payload, ref startLoc, FILTER_2_FCY_MaxParameterSize);
			this.FILTER_2_GAIN = (decimal)C1Packet.ConvertStringToNumber (payload, ref startLoc, FILTER_2_GAIN_MaxParameterSize);
			this.FILTER_2_BW = (decimal)C1Packet.ConvertStringToNumber (payload, ref startLoc, FILTER_2_BW_MaxParameterSize);
			this.FILTER_2_BYPASS = Convert.ToByte(C1Packet.ConvertStringToNumber (payload, ref startLoc, FILTER_2_BYPASS_MaxParameterSize));
			// Takes up to 3 characters, or fewer if fewer remain after the numeric fields.
			int allLength = Math.Min(3, payload.Length - startLoc);
			// If the numeric fields use more characters than the payload has, allLength is
			// negative and Substring throws ArgumentOutOfRangeException.
			this.FILTER_2_ALL = payload.Substring(startLoc, allLength);
			startLoc += allLength;
		}
		#endregion

        #region Is Valid Methods
        /// <summary>
        /// Byte bounds plus a step check; the Max clause accepts the maximum even when it is not on
        /// a step.
        /// </summary>
        protected bool IsValidFILTER_2_TYPE(byte filter_2_type)
        {
            bool valid = true;

            if ((filter_2_type < FILTER_2_TYPE_Min) || (filter_2_type > FILTER_2_TYPE_Max))
            {
                valid = false;
            }
            else if (!((((filter_2_type - FILTER_2_TYPE_Min) % FILTER_2_TYPE_Increment) == 0) || (FILTER_2_TYPE_Max == filter_2_type)))
			{
				valid = false;
			}

            return valid;            
        }

        /// <summary>
        /// Compares at a scale of 1000 using Int64: 1000.01 becomes 1000010, and 1000010 % 10 is 0,
        /// so it is valid; 1000.005 becomes 1000005, whose remainder is 5, so it is invalid.
        /// </summary>
        protected bool IsValidFILTER_2_FCY(decimal filter_2_fcy)
        {
            bool valid = true;

            // Convert.ToInt64 rounds to the nearest integer, so any digits past the third decimal
            // place are rounded away before the comparisons.
            if ((Convert.ToInt64((filter_2_fcy) * (1000)) < Convert.ToInt64((FILTER_2_FCY_Min) * (1000))) ||
                (Convert.ToInt64((filter_2_fcy) * (1000)) > Convert.ToInt64((FILTER_2_FCY_Max) * (1000))))
            {
                valid = false;
            }
            else if (!(((Convert.ToInt64((filter_2_fcy) * (1000)) % Convert.ToInt64(FILTER_2_FCY_Increment * 1000)) == 0) || (FILTER_2_FCY_Max == filter_2_fcy)))
			{
				valid = false;
			}

            return valid;            
        }

        /// <summary>
        /// Same scaled check over -15 to 15; the negative minimum works because the remainder of a
        /// negative multiple of 10 is 0.
        /// </summary>
        protected bool IsValidFILTER_2_GAIN(decimal filter_2_gain)
        {
            bool valid = true;

            if ((Convert.ToInt64((filter_2_gain) * (1000)) < Convert.ToInt64((FILTER_2_GAIN_Min) * (1000))) ||
                (Convert.ToInt64((filter_2_gain) * (1000)) > Convert.ToInt64((FILTER_2_GAIN_Max) * (1000))))
            {
                valid = false;
            }
            else if (!(((Convert.ToInt64((filter_2_gain) * (1000)) % Convert.ToInt64(FILTER_2_GAIN_Increment * 1000)) == 0) || (FILTER_2_GAIN_Max == filter_2_gain)))
			{
				valid = false;
			}

            return valid;            
        }

        /// <summary>
        /// Same scaled check over 0.05 to 5: 0.05 becomes 50, which is a multiple of 10, so the
        /// minimum itself is valid.
        /// </summary>
        protected bool IsValidFILTER_2_BW(decimal filter_2_bw)
        {
            bool valid = true;

            if ((Convert.ToInt64((filter_2_bw) * (1000)) < Convert.ToInt64((FILTER_2_BW_Min) * (1000))) ||
                (Convert.ToInt64((filter_2_bw) * (1000)) > Convert.ToInt64((FILTER_2_BW_Max) * (1000))))
            {
                valid = false;
            }
            else if (!(((Convert.ToInt64((filter_2_bw) * (1000)) % Convert.ToInt64(FILTER_2_BW_Increment * 1000)) == 0) || (FILTER_2_BW_Max == filter_2_bw)))
			{
				valid = false;
			}

            return valid;            
        }

        protected bool IsValidFILTER_2_BYPASS(byte filter_2_bypass)
        {
            bool valid = true;

            if ((filter_2_bypass < FILTER_2_BYPASS_Min) || (filter_2_bypass > FILTER_2_BYPASS_Max))
            {
                valid = false;
            }
            else if (!((((filter_2_bypass - FILTER_2_BYPASS_Min) % FILTER_2_BYPASS_Increment) == 0) || (FILTER_2_BYPASS_Max == filter_2_bypass)))
			{
				valid = false;
			}

            return valid;            
        }

        /// <summary>
        /// Only the length is checked: null fails, and the empty string passes because the minimum
        /// length is 0.
        /// </summary>
        protected bool IsValidFILTER_2_ALL(string filter_2_all)
        {
            bool valid = true;

            if ((null == filter_2_all) || (filter_2_all.Length < FILTER_2_ALL_Min) || (filter_2_all.Length > FILTER_2_ALL_Max))
                valid = false;

            return valid;            
        }

        /// <summary>
        /// With a step of 1, any ID within range passes.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool valid = true;

            if ((id < ID_Min) || (id > ID_Max))
            {
                valid = false;
            }
            else if (!((((id - ID_Min) % ID_Increment) == 0) || (ID_Max == id)))
			{
				valid = false;
			}

            return valid;            
        }
        #endregion
        

        // INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the delegate to a local so a handler removed between the null check and the call
        /// cannot cause a NullReferenceException.
        /// </summary>
        protected void OnPropertyChanged(String name)
        {
             PropertyChangedEventHandler handler = PropertyChanged;
             if (handler != null)
             {
                 handler(this, new PropertyChangedEventArgs(name));
             }
        }
	}
}
