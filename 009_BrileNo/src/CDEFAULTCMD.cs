/*
 * Holds a command's box number, message length, message text and ID in a private packed struct,
 * and moves them between that struct, a binary payload and comma-separated text. Every write goes
 * through a property setter that clamps numbers to the static Max/Min bounds, checks them with a
 * protected IsValid method and raises PropertyChanged only when it stores the value. The
 * constructors, SetDefaultValues, SetValues and both payload readers all reuse these setters.
 * GetPayloadData and SetPayloadData share one fixed byte layout, and GetEPACommandPayload and
 * SetEPACommandPayload share one text order, so each pair must be changed together.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
namespace BrileNo
{
	
	public class CDEFAULTCMD : IDEFAULTCMD, INotifyPropertyChanged
	{
		#region struct
		/// <summary>
		/// The packed sequential layout governs only interop marshaling; GetPayloadData writes the
		/// binary payload field by field and does not copy this struct as a block.
		/// </summary>
		[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private struct SDEFAULTCMD
		{
		    public decimal DEFAULTCMD_BXN;   // Optional Param Box Number
		    public decimal DEFAULTCMD_MSGL;   // Optional Param Message Length
		    public string DEFAULTCMD_MSG;   // Optional Param Message
		    public uint ID;   // Optional Param 4 bytes
		}
		#endregion
		

		#region attribute
		/// <summary>
		/// Single store read by the getters, Equals and the payload writers; as a default struct
		/// its message starts out null.
		/// </summary>
		private SDEFAULTCMD _DEFAULTCMD;
		#endregion

		#region Constractor & Destructor
		public CDEFAULTCMD()
		{
			// Setting the message directly means the field holds an empty string rather than null
			// before SetDefaultValues runs its setters.
			this._DEFAULTCMD.DEFAULTCMD_MSG = string.Empty;
			SetDefaultValues();
		}
		
		/// <summary>
		/// The ": this()" call applies the defaults first, then SetValues copies each value through
		/// the setters, so copied values are clamped and validated again; a null source throws
		/// NullReferenceException inside SetValues.
		/// </summary>
		public CDEFAULTCMD(CDEFAULTCMD defaultcmd)
			: this()
		{
			SetValues(defaultcmd);
		}
		~CDEFAULTCMD()
		{

		}
		#endregion

		#region attribute access method
		
		#region DEFAULTCMD_BXN attribute acess methods
		public decimal DEFAULTCMD_BXN
		{
		    get { return _DEFAULTCMD.DEFAULTCMD_BXN; }
		    // Out-of-range input is clamped rather than rejected, so 12000 is stored as 9999.00
		    // and -5000 as -999.00; a value that then fails IsValidDEFAULTCMD_BXN, such as 1.005,
		    // is dropped with no event and the old value is kept.
		    set { decimal tmp = value;
		        if (tmp > CDEFAULTCMD.DEFAULTCMD_BXN_Max)
		            tmp =  CDEFAULTCMD.DEFAULTCMD_BXN_Max ;
		        if (tmp < CDEFAULTCMD.DEFAULTCMD_BXN_Min)
		            tmp =  CDEFAULTCMD.DEFAULTCMD_BXN_Min ;
		        if (IsValidDEFAULTCMD_BXN(tmp)) {
		        	_DEFAULTCMD.DEFAULTCMD_BXN = tmp;
		        	 
		            // The event is raised on every accepted write, even when the new value equals
		            // the old one.
		            OnPropertyChanged("DEFAULTCMD_BXN"); }
			}
		}
		
		/// <summary>
		/// IsValidDEFAULTCMD_BXN repeats the literals 9999.00 and -999.00 instead of reading these
		/// properties, so a change to a bound has to be made in both places.
		/// </summary>
		public static decimal DEFAULTCMD_BXN_Max
		{
			get { return 9999.00m; }
		}
		
		public static decimal DEFAULTCMD_BXN_Min
		{
			get { return -999.00m; }
		}
		
		public static decimal DEFAULTCMD_BXN_Default
		{
			get { return 0.00m; }
		}
		
		/// <summary>
		/// The validator enforces this step by requiring the value in thousandths to be a multiple
		/// of 10.
		/// </summary>
		public static decimal DEFAULTCMD_BXN_Increment
		{
			get { return 0.01m; }
		}
		
		public static byte DEFAULTCMD_BXN_Precision
		{
			get { return 1; }
		}
		
		public static bool DEFAULTCMD_BXN_ReadOnly
		{
			get { return false; }
		}
		
		public static uint DEFAULTCMD_BXN_ArrayCount
		{
			get { return 0; }
		}
		
		public static string DEFAULTCMD_BXN_Description
		{
			get { return "Box Number"; }
		}
		
		public static uint DEFAULTCMD_BXN_ParameterNumber
		{
			get { return 0; }
		}
		
		public static uint DEFAULTCMD_BXN_MaxParameterSize
		{
			// This width of 4 is summed by GetEPAPayloadLength and passed as the field size to
			// ConvertNumberToString and ConvertStringToNumber.
			get { return 4; }
		}
		
		public static uint DEFAULTCMD_BXN_PropertyID
		{
			get { return 275; }
		}
		#endregion
		
		
		#region DEFAULTCMD_MSGL attribute acess methods
		public decimal DEFAULTCMD_MSGL
		{
		    get { return _DEFAULTCMD.DEFAULTCMD_MSGL; }
		    // Same clamp-then-validate rule as the box number: 20000 becomes 9999.00, and a value
		    // such as 3.333 fails the 0.01 step check and is ignored.
		    set { decimal tmp = value;
		        if (tmp > CDEFAULTCMD.DEFAULTCMD_MSGL_Max)
		            tmp =  CDEFAULTCMD.DEFAULTCMD_MSGL_Max ;
		        if (tmp < CDEFAULTCMD.DEFAULTCMD_MSGL_Min)
		            tmp =  CDEFAULTCMD.DEFAULTCMD_MSGL_Min ;
		        if (IsValidDEFAULTCMD_MSGL(tmp)) {
		        	_DEFAULTCMD.DEFAULTCMD_MSGL = tmp;
		        	 
		            OnPropertyChanged("DEFAULTCMD_MSGL"); }
			}
		}
		
		public static decimal DEFAULTCMD_MSGL_Max
		{
			get { return 9999.00m; }
		}
		
		public static decimal DEFAULTCMD_MSGL_Min
		{
			get { return -999.00m; }
		}
		
		public static decimal DEFAULTCMD_MSGL_Default
		{
			get { return 0.00m; }
		}
		
		public static decimal DEFAULTCMD_MSGL_Increment
		{
			get { return 0.01m; }
		}
		
		public static byte DEFAULTCMD_MSGL_Precision
		{
			get { return 1; }
		}
		
		public static bool DEFAULTCMD_MSGL_ReadOnly
		{
			get { return false; }
		}
		
		public static uint DEFAULTCMD_MSGL_ArrayCount
		{
			get { return 0; }
		}
		
		public static string DEFAULTCMD_MSGL_Description
		{
			get { return "Message Length"; }
		}
		
		public static uint DEFAULTCMD_MSGL_ParameterNumber
		{
			get { return 1; }
		}
		
		public static uint DEFAULTCMD_MSGL_MaxParameterSize
		{
			get { return 4; }
		}
		
		public static uint DEFAULTCMD_MSGL_PropertyID
		{
			get { return 276; }
		}
		#endregion
		
		
		#region DEFAULTCMD_MSG attribute acess methods
		public string DEFAULTCMD_MSG
		{
		    get { return _DEFAULTCMD.DEFAULTCMD_MSG; }
		    // There is no clamping or truncation here: a null string or one longer than 8192
		    // characters is ignored, the old message stays and no event is raised.
		    set { string tmp = value;
		        if (IsValidDEFAULTCMD_MSG(tmp)) {
		        	_DEFAULTCMD.DEFAULTCMD_MSG = tmp;
		        	 
		            OnPropertyChanged("DEFAULTCMD_MSG"); }
			}
		}
		
		/// <summary>
		/// The limit is counted in string characters, not encoded bytes, and IsValidDEFAULTCMD_MSG
		/// uses the same literal 8192.
		/// </summary>
		public static uint DEFAULTCMD_MSG_Max
		{
			get { return 8192; }
		}
		
		public static uint DEFAULTCMD_MSG_Min
		{
			get { return 0; }
		}
		
		public static uint DEFAULTCMD_MSG_Default
		{
			get { return 0; }
		}
		
		public static uint DEFAULTCMD_MSG_Increment
		{
			get { return 1; }
		}
		
		public static byte DEFAULTCMD_MSG_Precision
		{
			get { return 1; }
		}
		
		public static bool DEFAULTCMD_MSG_ReadOnly
		{
			get { return false; }
		}
		
		public static uint DEFAULTCMD_MSG_ArrayCount
		{
			get { return 0; }
		}
		
		public static string DEFAULTCMD_MSG_Description
		{
			get { return "Message"; }
		}
		
		public static uint DEFAULTCMD_MSG_ParameterNumber
		{
			get { return 2; }
		}
		
		public static uint DEFAULTCMD_MSG_MaxParameterSize
		{
			// A size of 0 means the message adds nothing to the length that GetEPAPayloadLength
			// reports.
			get { return 0; }
		}
		
		public static uint DEFAULTCMD_MSG_PropertyID
		{
			get { return 277; }
		}
		#endregion
		
		
		#region ID attribute acess methods
		public uint ID
		{
		    get { return _DEFAULTCMD.ID; }
		    // Writing uint.MaxValue (4294967295) stores ID_Max, 4294967040; any value up to ID_Max
		    // is kept as given.
		    set { uint tmp = value;
		        if (tmp > CDEFAULTCMD.ID_Max)
		            tmp =  CDEFAULTCMD.ID_Max ;
		        if (tmp < CDEFAULTCMD.ID_Min)
		            tmp =  CDEFAULTCMD.ID_Min ;
		        if (IsValidID(tmp)) {
		        	_DEFAULTCMD.ID = tmp;
		        	 
		            OnPropertyChanged("ID"); }
			}
		}
		
		public static uint ID_Max
		{
			get { return 4294967040; }
		}
		
		public static uint ID_Min
		{
			get { return 0; }
		}
		
		public static uint ID_Default
		{
			get { return 0; }
		}
		
		public static uint ID_Increment
		{
			get { return 1; }
		}
		
		public static byte ID_Precision
		{
			get { return 1; }
		}
		
		public static bool ID_ReadOnly
		{
			get { return false; }
		}
		
		public static uint ID_ArrayCount
		{
			get { return 0; }
		}
		
		public static string ID_Description
		{
			get { return ""; }
		}
		
		public static uint ID_ParameterNumber
		{
			get { return 0; }
		}
		
		public static uint ID_MaxParameterSize
		{
			get { return 0; }
		}
		
		public static uint ID_PropertyID
		{
			get { return 286; }
		}
		#endregion
		
		
		#endregion
		
		#region Public Methods
		
		/// <summary>
		/// Resets all of the attributes to defauls values
		/// </summary>
		public virtual void SetDefaultValues()
		{
			// The defaults go through the setters, so any subscriber already attached receives a
			// PropertyChanged event for each field. The message is set to a literal empty string
			// because DEFAULTCMD_MSG_Default is a uint.
			this.DEFAULTCMD_BXN = CDEFAULTCMD.DEFAULTCMD_BXN_Default; 
			this.DEFAULTCMD_MSGL = CDEFAULTCMD.DEFAULTCMD_MSGL_Default; 
			this.DEFAULTCMD_MSG = "";
			this.ID = CDEFAULTCMD.ID_Default; 
		}
		/// <summary>
		/// Copy the values of the defaultcmd into this defaultcmd
		/// </summary>
		/// <param name="defaultcmd">Source of values to copy</param>
		public void SetValues(CDEFAULTCMD defaultcmd)
		{
			// Copying through the setters applies the target's clamping and validation; for the
			// message, a null source value would leave this object's current message in place.
			this.DEFAULTCMD_BXN = defaultcmd.DEFAULTCMD_BXN;
			this.DEFAULTCMD_MSGL = defaultcmd.DEFAULTCMD_MSGL;
			this.DEFAULTCMD_MSG = defaultcmd.DEFAULTCMD_MSG;
			this.ID = defaultcmd.ID;
		}
		
		public override bool Equals(object other)
		{
		    // Compares the four stored fields directly, with the message compared by string value;
		    // a null argument or another type gives false.
		    return (other is CDEFAULTCMD) && _DEFAULTCMD.DEFAULTCMD_BXN == ((CDEFAULTCMD)other)._DEFAULTCMD.DEFAULTCMD_BXN && _DEFAULTCMD.DEFAULTCMD_MSGL == ((CDEFAULTCMD)other)._DEFAULTCMD.DEFAULTCMD_MSGL && _DEFAULTCMD.DEFAULTCMD_MSG == ((CDEFAULTCMD)other)._DEFAULTCMD.DEFAULTCMD_MSG && _DEFAULTCMD.ID == ((CDEFAULTCMD)other)._DEFAULTCMD.ID ;
		}
		
		public override int GetHashCode()
		{
		    return base.GetHashCode();
		}
		
		public virtual bool IsValid()
		{
			return (IsValidDEFAULTCMD_BXN( _DEFAULTCMD.DEFAULTCMD_BXN) || IsValidDEFAULTCMD_MSGL( _DEFAULTCMD.DEFAULTCMD_MSGL) || IsValidDEFAULTCMD_MSG( _DEFAULTCMD.DEFAULTCMD_MSG) || IsValidID( _DEFAULTCMD.ID));
		}
		
	
		public virtual bool GetPayloadData (out C1Packet.SPayload payload)
		{
			bool ret = true;
			// The header type is what SetPayloadData checks, so a payload built here is accepted
			// back only by a reader expecting DEFAULTCMD.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.DEFAULTCMD, 2);
			try
			{
			   
			    // The message is serialized as its own nested payload first, because its length is
			    // needed before the outer buffer can be sized.
			    C1Packet.SPayload DEFAULTCMD_MSGPayload = C1Packet.CreateStringPayload(_DEFAULTCMD.DEFAULTCMD_MSG, 0);
			    uint index = 0;
				// The 32 bytes cover two 16-byte slots for the box number and the message length,
				// and the nested message payload and the 4-byte ID follow them. With a nested
				// payload length of 10 the buffer is 46 bytes and the ID starts at offset 42.
				uint bufferSize = 32u;
			    bufferSize += DEFAULTCMD_MSGPayload.Header.PayloadLength;
				bufferSize += 4u;
				payload.Payload = new byte[bufferSize];
				// Each decimal is cast to float, so the payload carries the nearest
				// single-precision value. BitConverter writes 4 bytes at the start of the 16-byte
				// slot and the other 12 bytes stay zero.
				BitConverter.GetBytes((float)_DEFAULTCMD.DEFAULTCMD_BXN).CopyTo(payload.Payload, index);
			    index += 16u;
			    BitConverter.GetBytes((float)_DEFAULTCMD.DEFAULTCMD_MSGL).CopyTo(payload.Payload, index);
			    index += 16u;
			    // The nested message payload starts at offset 32, and the offset then moves on by
			    // its header length, the same amount that was added to the buffer size.
			    C1Packet.PayloadToByteArray(DEFAULTCMD_MSGPayload).CopyTo(payload.Payload, index);
				index += DEFAULTCMD_MSGPayload.Header.PayloadLength;
				BitConverter.GetBytes(_DEFAULTCMD.ID).CopyTo(payload.Payload, index);
			    index += 4u;
			
				// This runs only after every field is in the buffer, so the header length
				// describes the finished payload.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
			    // Any exception gives false; the header has already been initialized, but the
			    // buffer may be missing or only partly filled.
			    ret = false;
			}
			
			return ret;
		}
		
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy=false)
		{
			bool ret = true;
			// A payload of any other type is refused without changing a field.
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.DEFAULTCMD)
			{
			    try
			    {
					uint index = 0;
			        // The offsets 0 and 16 mirror GetPayloadData. Each float is widened to decimal
			        // and passed through the setter, so a value that fails validation is silently
			        // dropped while the method still returns true.
			        DEFAULTCMD_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
			        index += 16u;
			        DEFAULTCMD_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
			        index += 16u;
			    // DEFAULTCMD_MSG variables contain array data
			    C1Packet.SPayload DEFAULTCMD_MSGPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
			    // The nested message bytes are decoded as UTF-8 and go through the setter, which
			    // ignores strings longer than 8192 characters.
			    DEFAULTCMD_MSG = UnicodeEncoding.UTF8.GetString ( DEFAULTCMD_MSGPayload.Payload);
			        // With isCopy set, this object keeps its own ID, but the offset still advances
			        // by 4 so the layout stays aligned.
			        if (!isCopy)	
			        {
			            ID = BitConverter.ToUInt32(payload.Payload, (int)index);
			        }
			        index += 4u;
			}
			catch
			{
			    // When an exception occurs partway through, the fields read before it have already
			    // been changed.
			    ret = false;
			}
			}
			else
			{
			    ret = false;
			}
			return ret;
		}
		

		public virtual void GetEPAConfigString(ref string configString)
		{
		    // The prefix is "block number,ID,", and the overload below puts it at the start of
		    // every line.
		    string configBeginning = string.Format("{0},{1},", Constants.DEFAULTCMD_BlockNumber, ID);
		    GetEPAConfigString(configBeginning, ref configString);
			
		}
		
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		    // Each line is appended to the existing text as prefix, block number, parameter number
		    // and value, ending in CRLF. The ID gets no line of its own, and the numbers follow
		    // the current culture's decimal separator.
		    configString = configString + string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.DEFAULTCMD_BlockNumber, Constants.DEFAULTCMD_BXN_ParameterNumber, this.DEFAULTCMD_BXN); 
		    configString = configString + string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.DEFAULTCMD_BlockNumber, Constants.DEFAULTCMD_MSGL_ParameterNumber, this.DEFAULTCMD_MSGL); 
		    configString = configString + string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.DEFAULTCMD_BlockNumber, Constants.DEFAULTCMD_MSG_ParameterNumber, this.DEFAULTCMD_MSG); 
			
		}
		
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// This overwrites configString rather than appending to it.
			configString = string.Format("{0},{1}", Constants.DEFAULTCMD_BlockNumber, ID);
		}
		
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
		    string parameterMacroString = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

		    // Only a request for the DEFAULTCMD block is answered; for any other block,
		    // macrostring is left unchanged.
		    if (   subBlockNumber == Constants.DEFAULTCMD_BlockNumber)
		    {
		    // C# requires the case labels to be compile-time constants, so these Constants members
		    // must be const. The result is just "prefix,value", and an unknown parameter number
		    // leaves macrostring unchanged.
		    switch(parameterNumber)
		    {
		           case Constants.DEFAULTCMD_BXN_ParameterNumber:
		                macrostring = string.Format("{0},{1}", prefix, DEFAULTCMD_BXN);
		                break;
		           case Constants.DEFAULTCMD_MSGL_ParameterNumber:
		                macrostring = string.Format("{0},{1}", prefix, DEFAULTCMD_MSGL);
		                break;
		           case Constants.DEFAULTCMD_MSG_ParameterNumber:
		                macrostring = string.Format("{0},{1}", prefix, DEFAULTCMD_MSG);
		                break;
		           default: // no parameter found, do nothing
		                break;
		    }
		    }
		}
		
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// The sizes are 4 + 4 + 0 + 0, so the method reports "8".
			uint length = DEFAULTCMD_BXN_MaxParameterSize + DEFAULTCMD_MSGL_MaxParameterSize + DEFAULTCMD_MSG_MaxParameterSize + ID_MaxParameterSize;
		    payloadLength = string.Format("{0}", length);
		}
		
		public virtual void GetEPACommandPayload(ref string payload)
		{
			// Text is appended in the order box number, message length, message. The message has
			// no length marker, so it has to stay last because SetEPACommandPayload takes the rest
			// of the string as the message.
			payload += C1Packet.ConvertNumberToString((double)DEFAULTCMD_BXN, DEFAULTCMD_BXN_MaxParameterSize, DEFAULTCMD_BXN.ToString().Length );
			payload += C1Packet.ConvertNumberToString((double)DEFAULTCMD_MSGL, DEFAULTCMD_MSGL_MaxParameterSize, DEFAULTCMD_MSGL.ToString().Length );
			payload += DEFAULTCMD_MSG;
		}
		
		public virtual void SetEPACommandPayload(string payload)
		{
		    int index = 0;
		    // The fields are read in the same order that GetEPACommandPayload writes them, and
		    // ConvertStringToNumber advances index past each one. The results pass through the
		    // setters, so they are clamped and validated.
		    DEFAULTCMD_BXN = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, DEFAULTCMD_BXN_MaxParameterSize);
		    DEFAULTCMD_MSGL = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, DEFAULTCMD_MSGL_MaxParameterSize);
		    // Everything after the two numbers becomes the message; Substring throws
		    // ArgumentOutOfRangeException if index has passed the end of the string.
		    DEFAULTCMD_MSG = payload.Substring(index);
		}
		#endregion

		#region Protected Methods
		
		/// <summary>
		/// This method validates if the DEFAULTCMD_BXN parmeter is valid
		/// </summary>
		/// <param name="defaultcmd_bxn">value to validate for DEFAULTCMD_BXN</param>
		/// <returns>If the DEFAULTCMD_BXN parameter is valid</returns>
		protected bool IsValidDEFAULTCMD_BXN(decimal defaultcmd_bxn)
		{
			bool valid = true;
			// The comparison is done in thousandths after rounding to long. For example, 1.25
			// becomes 1250, which lies within -999000..9999000 and is a multiple of 10 (0.01 ×
			// 1000), so it passes. 1.005 becomes 1005, which fails the step check. The maximum
			// itself is exempt from the step check.
			if ( Convert.ToInt64(defaultcmd_bxn * 1000 ) < Convert.ToInt64(-999.00m * 1000) || Convert.ToInt64(defaultcmd_bxn * 1000 ) > Convert.ToInt64(9999.00m * 1000) )
			    valid = false;
			else if (Convert.ToInt64(defaultcmd_bxn * 1000) % Convert.ToInt64(0.01m * 1000) != 0 && defaultcmd_bxn != CDEFAULTCMD.DEFAULTCMD_BXN_Max)
			    valid = false;
			
			return valid;
		}	    
		
		/// <summary>
		/// This method validates if the DEFAULTCMD_MSGL parmeter is valid
		/// </summary>
		/// <param name="defaultcmd_msgl">value to validate for DEFAULTCMD_MSGL</param>
		/// <returns>If the DEFAULTCMD_MSGL parameter is valid</returns>
		protected bool IsValidDEFAULTCMD_MSGL(decimal defaultcmd_msgl)
		{
			bool valid = true;
			// This applies the same thousandths range and the same step of 10 as the box number
			// validator.
			if ( Convert.ToInt64(defaultcmd_msgl * 1000 ) < Convert.ToInt64(-999.00m * 1000) || Convert.ToInt64(defaultcmd_msgl * 1000 ) > Convert.ToInt64(9999.00m * 1000) )
			    valid = false;
			else if (Convert.ToInt64(defaultcmd_msgl * 1000) % Convert.ToInt64(0.01m * 1000) != 0 && defaultcmd_msgl != CDEFAULTCMD.DEFAULTCMD_MSGL_Max)
			    valid = false;
			
			return valid;
		}	    
		
		/// <summary>
		/// This method validates if the DEFAULTCMD_MSG parmeter is valid
		/// </summary>
		/// <param name="defaultcmd_msg">value to validate for DEFAULTCMD_MSG</param>
		/// <returns>If the DEFAULTCMD_MSG parameter is valid</returns>
		protected bool IsValidDEFAULTCMD_MSG(string defaultcmd_msg)
		{
			bool valid = true;
			// Null is rejected, an empty string is accepted, and anything over 8192 characters is
			// rejected.
			if (defaultcmd_msg == null || defaultcmd_msg.Length < 0 || defaultcmd_msg.Length > 8192)
			    valid = false;
			
			return valid;
		}	    
		
		/// <summary>
		/// This method validates if the id parmeter is valid
		/// </summary>
		/// <param name="id">value to validate for ID</param>
		/// <returns>If the ID parameter is valid</returns>
		protected bool IsValidID(uint id)
		{
			bool valid = true;
			// IDs above ID_Max are rejected; the setter clamps before calling this, so any value
			// that comes in through the setter passes.
			if (id < 0 || id > CDEFAULTCMD.ID_Max)
				valid = false;
			else if ((id - 0) % 1 != 0 && id != CDEFAULTCMD.ID_Max)
			    valid = false;
			
			return valid;
		}	    
		
		#endregion
		
		#region Object Methods
		#endregion
		
		
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the event only when a handler is attached, with this object as the sender and the
		/// property name as given.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
		    if (PropertyChanged != null)
		        PropertyChanged(this, new PropertyChangedEventArgs(name));
		}

		#endregion
 	}
}
