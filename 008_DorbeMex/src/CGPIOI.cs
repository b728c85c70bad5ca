/*
 * Holds one record of three numeric values, a message string and an ID, and keeps it within fixed
 * limits. Each property setter runs a range-and-step validator and silently drops rejected values,
 * raising PropertyChanged only for values it accepts. Static per-field properties publish those
 * limits together with parameter numbers and sizes. The record travels in two forms: a binary
 * payload built and read through C1Packet (three 4-byte floats, a nested string payload, then a
 * 4-byte ID), and comma-separated or fixed-width text for configuration and commands. The readers
 * for every form write through the setters, so bad values are filtered the same way on each path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace DorbeMex
{
	public class CGPIOI : IGPIOI, INotifyPropertyChanged
	{
		/// <summary>
		/// Backing storage for all five values. The sequential, 1-byte-packed layout keeps the
		/// fields in declared order without padding. Apart from the constructor's first line, these
		/// fields are written only through the validating setters.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private struct SGPIOI
		{
			public float		GPIOI_BXN;		// CGPIOI::GPIOI_BXN - Box Number
			public float		GPIOI_IC;		// CGPIOI::GPIOI_IC - Input Connector
			public float		GPIOI_MSGL;		// CGPIOI::GPIOI_MSGL - Message Length
			public string		GPIOI_MSG;		// CGPIOI::GPIOI_MSG - Message
			public uint			ID;				// CGPIOI::ID
		}

		/// <summary>
		/// Type number written as the first column of every configuration line and of the group
		/// configuration string.
		/// </summary>
		private const ushort GPIOIPropertyType = 0;
		private SGPIOI		_GPIOI;
		public CGPIOI()
		{
			/// Create default type
			_GPIOI.GPIOI_MSG = String.Empty;
			// Defaults are assigned through the setters, so they are validated; no handler can be
			// attached yet, so no PropertyChanged reaches anyone. Because SetDefaultValues is
			// virtual, a derived override runs here before the derived constructor body.
			SetDefaultValues();
		}
		/// <summary>
		/// Starts from defaults, then copies the source through the setters; a null source makes
		/// SetValues throw NullReferenceException.
		/// </summary>
		public CGPIOI(CGPIOI gpioi) : this()
		{
			/// Copy values from gpioi
			SetValues(gpioi);
		}
		~CGPIOI()
		{
			/// Destruction of any allocated classes is handled automatically by the garbage collector
		}
		public float		GPIOI_BXN
		{
			get
			{
				return _GPIOI.GPIOI_BXN;
			}
			set
			{
				// A value that fails validation is ignored: the field keeps its old value, no
				// event is raised and the caller gets no error. For example, 2.503 is dropped
				// because it is not on the 0.01 step.
				if (IsValidGPIOI_BXN(value))
				{
					_GPIOI.GPIOI_BXN = value;
					OnPropertyChanged("GPIOI_BXN");
				}
			}
		}
		public float		GPIOI_IC
		{
			get
			{
				return _GPIOI.GPIOI_IC;
			}
			set
			{
				if (IsValidGPIOI_IC(value))
				{
					_GPIOI.GPIOI_IC = value;
					OnPropertyChanged("GPIOI_IC");
				}
			}
		}
		public float		GPIOI_MSGL
		{
			get
			{
				return _GPIOI.GPIOI_MSGL;
			}
			set
			{
				if (IsValidGPIOI_MSGL(value))
				{
					_GPIOI.GPIOI_MSGL = value;
					OnPropertyChanged("GPIOI_MSGL");
				}
			}
		}
		public string		GPIOI_MSG
		{
			get
			{
				return _GPIOI.GPIOI_MSG;
			}
			set
			{
				// Null, or a string over 8192 characters, is ignored and the previous message
				// stays in place.
				if (IsValidGPIOI_MSG(value))
				{
					_GPIOI.GPIOI_MSG = value;
					OnPropertyChanged("GPIOI_MSG");
				}
			}
		}
		public uint		ID
		{
			get
			{
				return _GPIOI.ID;
			}
			set
			{
				// Values above 4294967040 are ignored.
				if (IsValidID(value))
				{
					_GPIOI.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}
		/// <summary>
		/// The limit properties below describe each field for callers. The validators repeat the
		/// same numbers as literals instead of reading these properties, so a changed limit has to
		/// be changed in both places.
		/// </summary>
		public static float		GPIOI_BXN_Max
		{
			get
			{
				return 9999f;
			}
		}
		public static float		GPIOI_BXN_Min
		{
			get
			{
				return -999.0f;
			}
		}
		public static float		GPIOI_BXN_Default
		{
			get
			{
				return 0.0f;
			}
		}
		public static float		GPIOI_BXN_Increment
		{
			get
			{
				return 0.01f;
			}
		}
		public static byte		GPIOI_BXN_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool	GPIOI_BXN_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint		GPIOI_BXN_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string	GPIOI_BXN_Description
		{
			get
			{
				return "Box Number";
			}
		}
		/// <summary>
		/// Parameter numbers 0 to 3 label the third column in GetEPAConfigString and select the
		/// case in GetEPAMacroString.
		/// </summary>
		public static uint GPIOI_BXN_ParameterNumber
		{
			get
			{
				return 0x00000000;
			}
		}
		/// <summary>
		/// MaxParameterSize is the width handed to the text number conversions for this field and
		/// the amount it adds in GetEPAPayloadLength.
		/// </summary>
		public static uint GPIOI_BXN_MaxParameterSize
		{
			get
			{
				return 4;
			}
		}
		public static uint GPIOI_BXN_PropertyID
		{
			get
			{
				return 0x000000e5;
			}
		}
		public static float		GPIOI_IC_Max
		{
			get
			{
				return 9.0f;
			}
		}
		public static float		GPIOI_IC_Min
		{
			get
			{
				return 0.0f;
			}
		}
		public static float		GPIOI_IC_Default
		{
			get
			{
				return 0.0f;
			}
		}
		public static float		GPIOI_IC_Increment
		{
			get
			{
				return 0.01f;
			}
		}
		public static byte		GPIOI_IC_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool	GPIOI_IC_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint		GPIOI_IC_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string	GPIOI_IC_Description
		{
			get
			{
				return "Input Connector";
			}
		}
		public static uint GPIOI_IC_ParameterNumber
		{
			get
			{
				return 0x00000001;
			}
		}
		public static uint GPIOI_IC_MaxParameterSize
		{
			get
			{
				return 1;
			}
		}
		public static uint GPIOI_IC_PropertyID
		{
			get
			{
				return 0x000000e6;
			}
		}
		public static float		GPIOI_MSGL_Max
		{
			get
			{
				return 9999f;
			}
		}
		public static float		GPIOI_MSGL_Min
		{
			get
			{
				return -999.0f;
			}
		}
		public static float		GPIOI_MSGL_Default
		{
			get
			{
				return 0.0f;
			}
		}
		public static float		GPIOI_MSGL_Increment
		{
			get
			{
				return 0.01f;
			}
		}
		public static byte		GPIOI_MSGL_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool	GPIOI_MSGL_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint		GPIOI_MSGL_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string	GPIOI_MSGL_Description
		{
			get
			{
				return "Message Length";
			}
		}
		public static uint GPIOI_MSGL_ParameterNumber
		{
			get
			{
				return 0x00000002;
			}
		}
		public static uint GPIOI_MSGL_MaxParameterSize
		{
			get
			{
				return 4;
			}
		}
		public static uint GPIOI_MSGL_PropertyID
		{
			get
			{
				return 0x000000e7;
			}
		}
		public static uint		GPIOI_MSG_Max
		{
			get
			{
				return 8192;
			}
		}
		public static uint		GPIOI_MSG_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint		GPIOI_MSG_Default
		{
			get
			{
				return 0;
			}
		}
		public static uint		GPIOI_MSG_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte		GPIOI_MSG_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool	GPIOI_MSG_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint		GPIOI_MSG_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string	GPIOI_MSG_Description
		{
			get
			{
				return "Message";
			}
		}
		public static uint GPIOI_MSG_ParameterNumber
		{
			get
			{
				return 0x00000003;
			}
		}
		/// <summary>
		/// Zero because the message has no fixed width: it is appended whole at the end of the
		/// command payload.
		/// </summary>
		public static uint GPIOI_MSG_MaxParameterSize
		{
			get
			{
				return 0;
			}
		}
		public static uint GPIOI_MSG_PropertyID
		{
			get
			{
				return 0x000000e8;
			}
		}
		public static uint		ID_Max
		{
			get
			{
				return 4294967040;
			}
		}
		public static uint		ID_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint		ID_Default
		{
			get
			{
				return 0;
			}
		}
		public static uint		ID_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte		ID_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool	ID_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint		ID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string	ID_Description
		{
			get
			{
				return "";
			}
		}
		public static uint ID_ParameterNumber
		{
			get
			{
				return 0x00000000;
			}
		}
		public static uint ID_MaxParameterSize
		{
			get
			{
				return 0;
			}
		}
		public static uint ID_PropertyID
		{
			get
			{
				return 0x00000101;
			}
		}
		/// <summary>
		/// Every default passes its validator, so each assignment takes effect and a reset always
		/// lands on the same state.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			GPIOI_BXN = 0.0f;
			GPIOI_IC = 0.0f;
			GPIOI_MSGL = 0.0f;
			GPIOI_MSG = "";
			ID = 0;
			return;
		}
		/// <summary>
		/// Copies through the setters, so each value is validated again and raises PropertyChanged
		/// when accepted.
		/// </summary>
		public void SetValues(CGPIOI gpioi)
		{
			GPIOI_BXN = gpioi.GPIOI_BXN;
			GPIOI_IC = gpioi.GPIOI_IC;
			GPIOI_MSGL = gpioi.GPIOI_MSGL;
			GPIOI_MSG = gpioi.GPIOI_MSG;
			ID = gpioi.ID;
			return;
		}
		/// <summary>
		/// Compares the stored fields directly: the floats with == and the message by string value.
		/// </summary>
		public override bool Equals(object other)
		{
			return other != null && other is CGPIOI &&
				this._GPIOI.GPIOI_BXN == ((CGPIOI)other)._GPIOI.GPIOI_BXN &&
				this._GPIOI.GPIOI_IC == ((CGPIOI)other)._GPIOI.GPIOI_IC &&
				this._GPIOI.GPIOI_MSGL == ((CGPIOI)other)._GPIOI.GPIOI_MSGL &&
				this._GPIOI.GPIOI_MSG == ((CGPIOI)other)._GPIOI.GPIOI_MSG &&
				this._GPIOI.ID == ((CGPIOI)other)._GPIOI.ID;
		}
		/// <summary>
		/// Mixes the same five fields that Equals compares, so equal records hash alike. The
		/// unchecked block lets the multiply by 31 wrap around instead of throwing, and a null
		/// message counts as 0.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				int hash = 17;
				hash = hash * 31 + _GPIOI.GPIOI_BXN.GetHashCode();
				hash = hash * 31 + _GPIOI.GPIOI_IC.GetHashCode();
				hash = hash * 31 + _GPIOI.GPIOI_MSGL.GetHashCode();
				hash = hash * 31 + (_GPIOI.GPIOI_MSG == null ? 0 : _GPIOI.GPIOI_MSG.GetHashCode());
				hash = hash * 31 + _GPIOI.ID.GetHashCode();
				return hash;
			}
		}
		/// <summary>
		/// Returns true as soon as any one field passes its validator, checking from left to right.
		/// </summary>
		public virtual bool IsValid()
		{
			return	IsValidGPIOI_BXN(_GPIOI.GPIOI_BXN) || 
					IsValidGPIOI_IC(_GPIOI.GPIOI_IC) || 
					IsValidGPIOI_MSGL(_GPIOI.GPIOI_MSGL) || 
					IsValidGPIOI_MSG(_GPIOI.GPIOI_MSG) || 
					IsValidID(_GPIOI.ID);
		}
		/// <summary>
		/// Builds the binary form: the BXN, IC and MSGL floats at offsets 0, 4 and 8, the message
		/// as a nested string payload from offset 12, and the 4-byte ID right after it. Returns
		/// false if any step throws, with the header from InitPayload still in place.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool retValue = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.GPIOI, 1 );
			try
			{
				C1Packet.SPayload gpioi_msg = C1Packet.CreateStringPayload( _GPIOI.GPIOI_MSG, 0 );

				uint	sizeIndex = 0;
				// The buffer holds the three floats, the nested payload and the ID; a nested
				// payload length of 20 gives 12 + 20 + 4 = 36 bytes.
				uint payloadLength = 12 + gpioi_msg.Header.PayloadLength + 4;
				payload.Payload = new Byte[payloadLength];
				BitConverter.GetBytes( _GPIOI.GPIOI_BXN ).CopyTo(payload.Payload, sizeIndex );
				sizeIndex += 4;
				BitConverter.GetBytes( _GPIOI.GPIOI_IC ).CopyTo(payload.Payload, sizeIndex );
				sizeIndex += 4;
				BitConverter.GetBytes( _GPIOI.GPIOI_MSGL ).CopyTo(payload.Payload, sizeIndex );
				sizeIndex += 4;
				C1Packet.PayloadToByteArray( gpioi_msg ).CopyTo(payload.Payload, sizeIndex );
				// Advancing by the nested payload's recorded length is what places the ID directly
				// behind the message.
				sizeIndex += gpioi_msg.Header.PayloadLength;
				BitConverter.GetBytes( _GPIOI.ID ).CopyTo(payload.Payload, sizeIndex );
				sizeIndex += 4;

				// Recomputes the header length now that the data bytes exist.
				C1Packet.CalculatePayloadLength( ref payload );
			}
			catch ( Exception )
			{
				retValue = false;
			}
			return retValue;
		}
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool retValue = true;
			// Only payloads carrying this type code are accepted; any other type returns false
			// with no field changed.
			if ( payload.Header.PayloadType != 0xa4 ) { return false; }
			try
			{
				uint	sizeIndex = 0;
				// Reads in the same order that GetPayloadData writes. Each value still passes
				// through its setter, so an out-of-range number is skipped silently. If the buffer
				// runs short, the fields read before the exception keep their new values and false
				// is returned.
				GPIOI_BXN = BitConverter.ToSingle(payload.Payload, (int)sizeIndex);
				sizeIndex += 4;
				GPIOI_IC = BitConverter.ToSingle(payload.Payload, (int)sizeIndex);
				sizeIndex += 4;
				GPIOI_MSGL = BitConverter.ToSingle(payload.Payload, (int)sizeIndex);
				sizeIndex += 4;
				// ByteArrayToPayload moves sizeIndex past the nested string payload, leaving it on
				// the ID.
				C1Packet.SPayload gpioi_msg = C1Packet.ByteArrayToPayload( payload.Payload, ref sizeIndex );
				GPIOI_MSG = Encoding.UTF8.GetString(gpioi_msg.Payload);
				// With isCopy set, the ID already held is kept while the other four values are
				// replaced.
				if (isCopy == false)
				{
					ID = BitConverter.ToUInt32(payload.Payload, (int)sizeIndex);
				}
				sizeIndex += 4;
			}
			catch ( Exception )
			{
				retValue = false;
			}
			return retValue;
		}
		public virtual void GetEPAConfigString(ref string configString)
		{
			// The prefix is the type number and the ID. With ID 5 and GPIOI_BXN 1.5, the first
			// line reads 0,5,0,0,1.5 followed by CRLF.
			string configBeginning = string.Format("{0},{1},", GPIOIPropertyType, this.ID);
			GetEPAConfigString(configBeginning, ref configString);
		}
		/// <summary>
		/// Appends to configString and never clears it. Writes one line per value except the ID,
		/// each as prefix, type number, parameter number and value.
		/// </summary>
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, GPIOIPropertyType, (ushort)GPIOI_BXN_ParameterNumber, this.GPIOI_BXN);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, GPIOIPropertyType, (ushort)GPIOI_IC_ParameterNumber, this.GPIOI_IC);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, GPIOIPropertyType, (ushort)GPIOI_MSGL_ParameterNumber, this.GPIOI_MSGL);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, GPIOIPropertyType, (ushort)GPIOI_MSG_ParameterNumber, this.GPIOI_MSG);
		}
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// Overwrites rather than appends; ID 5 gives 0,5.
			configString = string.Format("{0},{1}", GPIOIPropertyType, this.ID);
		}
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			string configBeginning = String.Format("{0},{1},{2},",prefix, subBlockNumber, parameterNumber);
			// Only sub-block 0 with parameter numbers 0 to 3 produces output; any other
			// combination leaves macrostring unchanged. With prefix P, parameter 1 and GPIOI_IC 2,
			// the result is P,2.
			if (subBlockNumber == 0 ) 
			{
				switch(parameterNumber)
				{
				case 0:
					macrostring = String.Format("{0},{1}", prefix, this.GPIOI_BXN);
				break;
				case 1:
					macrostring = String.Format("{0},{1}", prefix, this.GPIOI_IC);
				break;
				case 2:
					macrostring = String.Format("{0},{1}", prefix, this.GPIOI_MSGL);
				break;
				case 3:
					macrostring = String.Format("{0},{1}", prefix, this.GPIOI_MSG);
				break;
				}
			}
		}
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// Sums the fixed widths, 4 + 1 + 4 + 0 + 0 = 9, so the result is the string 9.
			uint configurationSize = GPIOI_BXN_MaxParameterSize + 
				GPIOI_IC_MaxParameterSize + 
				GPIOI_MSGL_MaxParameterSize + 
				GPIOI_MSG_MaxParameterSize + 
				ID_MaxParameterSize;
			payloadLength = String.Format("{0}",configurationSize);
		}
		public virtual void GetEPACommandPayload(ref string payload)
		{
			// Each number goes to ConvertNumberToString with its MaxParameterSize width and its
			// own text length, in the order SetEPACommandPayload reads them back. The message
			// follows with no width applied.
			payload = payload + C1Packet.ConvertNumberToString(GPIOI_BXN, GPIOI_BXN_MaxParameterSize, GPIOI_BXN.ToString().Length);
			payload = payload + C1Packet.ConvertNumberToString(GPIOI_IC, GPIOI_IC_MaxParameterSize, GPIOI_IC.ToString().Length);
			payload = payload + C1Packet.ConvertNumberToString(GPIOI_MSGL, GPIOI_MSGL_MaxParameterSize, GPIOI_MSGL.ToString().Length);
			payload = payload + GPIOI_MSG;
		}
		public virtual void SetEPACommandPayload(string payload)
		{
			int index = 0;
			// ConvertStringToNumber moves index through ref after each field, in the same order as
			// GetEPACommandPayload. Whatever remains after the three numbers is taken as the
			// message.
			GPIOI_BXN = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, GPIOI_BXN_MaxParameterSize));
			GPIOI_IC = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, GPIOI_IC_MaxParameterSize));
			GPIOI_MSGL = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, GPIOI_MSGL_MaxParameterSize));
			GPIOI_MSG = payload.Substring(index);
		}
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
		/// <summary>
		/// Scales by 1000 and rounds to a long, so the float is checked in whole thousandths. The
		/// value must lie between -999 and 9999 and be a multiple of 0.01: 2.5 gives 2500 and
		/// passes, while 2.503 gives 2503 and fails. Rounding absorbs tiny float error in values on
		/// the step. NaN, or a value too large for a long after scaling, makes Convert.ToInt64
		/// throw OverflowException, which reaches the setter's caller.
		/// </summary>
		protected bool IsValidGPIOI_BXN(float	gpioi_bxn)
		{
			bool retValue = true;
			/// STEP 1: Validate the range of the data being checked.
			if ( (Convert.ToInt64(gpioi_bxn * 1000) < Convert.ToInt64(-999 * 1000)) ||
				 (Convert.ToInt64(gpioi_bxn * 1000) > Convert.ToInt64(9999 * 1000)) )
			{
				retValue = false;
			}
			/// STEP 2: Validate the increment
			else if (( (Convert.ToInt64(gpioi_bxn * 1000) % Convert.ToInt64(10)) != 0) &&
					( gpioi_bxn != 9999))
			{
				retValue = false;
			}
			return retValue;
		}
		/// <summary>
		/// Same scheme with a range of 0 to 9, and 9 is exempt from the step check; 4.25 gives 4250
		/// and passes.
		/// </summary>
		protected bool IsValidGPIOI_IC(float	gpioi_ic)
		{
			bool retValue = true;
			/// STEP 1: Validate the range of the data being checked.
			if ( (Convert.ToInt64(gpioi_ic * 1000) < Convert.ToInt64(0 * 1000)) ||
				 (Convert.ToInt64(gpioi_ic * 1000) > Convert.ToInt64(9 * 1000)) )
			{
				retValue = false;
			}
			/// STEP 2: Validate the increment
			else if (( (Convert.ToInt64(gpioi_ic * 1000) % Convert.ToInt64(10)) != 0) &&
					( gpioi_ic != 9))
			{
				retValue = false;
			}
			return retValue;
		}
		/// <summary>
		/// Same bounds and 0.01 step as GPIOI_BXN.
		/// </summary>
		protected bool IsValidGPIOI_MSGL(float	gpioi_msgl)
		{
			bool retValue = true;
			/// STEP 1: Validate the range of the data being checked.
			if ( (Convert.ToInt64(gpioi_msgl * 1000) < Convert.ToInt64(-999 * 1000)) ||
				 (Convert.ToInt64(gpioi_msgl * 1000) > Convert.ToInt64(9999 * 1000)) )
			{
				retValue = false;
			}
			/// STEP 2: Validate the increment
			else if (( (Convert.ToInt64(gpioi_msgl * 1000) % Convert.ToInt64(10)) != 0) &&
					( gpioi_msgl != 9999))
			{
				retValue = false;
			}
			return retValue;
		}
		protected bool IsValidGPIOI_MSG(string	gpioi_msg)
		{
			bool retValue = true;
			// Rejects null and anything longer than 8192 characters; the empty string passes.
			if ((gpioi_msg == null) || 
				gpioi_msg.Length < 0 ||
				gpioi_msg.Length > 8192 )
			{
				retValue = false;
			}
			return retValue;
		}
		/// <summary>
		/// Accepts 0 through 4294967040 and rejects larger values.
		/// </summary>
		protected bool IsValidID(uint	id)
		{
			bool retValue = true;
			/// STEP 1: Validate the range of the data being checked.
			if ( (id < 0) ||
				 (id > 4294967040) )
			{
				retValue = false;
			}
			/// STEP 2: Validate the increment
			else if (( ((id - 0) % 1) != 0) &&
					( id != 4294967040))
			{
				retValue = false;
			}
			return retValue;
		}
	};
}
