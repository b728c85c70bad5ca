namespace BrileNo
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.ComponentModel;

	///<summary>
	///Defines
	/// Response - Class
	///</summary>
	public class CBoxDevRESPONSE : IBoxDevRESPONSE, INotifyPropertyChanged
	{
		///<summary>
		///Defines
		/// Response - Structure
		///</summary>
		[System.Runtime.InteropServices.StructLayout(
			System.Runtime.InteropServices.LayoutKind.Sequential,
			CharSet = System.Runtime.InteropServices.CharSet.Auto,
			Pack = 1)]
		private struct SBoxDevRESPONSE
		{
			public string RESPONSE_MASK;
			public uint ID;
		}
		#region Variables

		///<summary>
		/// Structure containing all the Subblock's properties
		///</summary>
		private SBoxDevRESPONSE _BoxDevRESPONSE;

		#endregion

		#region accessors/mutators

		/////<summary>
		/////Get/set value
		/////</summary>
		public string RESPONSE_MASK
		{
			get
			{
				return _BoxDevRESPONSE.RESPONSE_MASK;
			}
			set
			{
				// A null mask or one longer than 17 characters is dropped without error. The old
				// value stays and no change notice is raised, so callers can't tell the assignment
				// failed.
				string tmp = value;
				if (IsValidRESPONSE_MASK(tmp))
				{
					this._BoxDevRESPONSE.RESPONSE_MASK = tmp;
					this.OnPropertyChanged("RESPONSE_MASK");
				}
			}
		}
		///<summary>
		/// Defines the maximum value RESPONSE_MASK can have.
		///</summary>
		public static uint RESPONSE_MASK_Max
		{
			get
			{
				return 17;
			}
		}
		///<summary>
		/// Defines the minimum value RESPONSE_MASK can have.
		///</summary>
		public static uint RESPONSE_MASK_Min
		{
			get
			{
				return 0;
			}
		}
		///<summary>
		/// Defines the default value RESPONSE_MASK has.
		///</summary>
		public static uint RESPONSE_MASK_Default
		{
			get
			{
				return 1;
			}
		}
		///<summary>
		/// Defines the increment value RESPONSE_MASK can have.
		///</summary>
		public static uint RESPONSE_MASK_Increment
		{
			get
			{
				return 1;
			}
		}
		///<summary>
		/// Defines the precision of the value RESPONSE_MASK has.
		///</summary>
		public static byte RESPONSE_MASK_Precision
		{
			get
			{
				return 1;
			}
		}
		///<summary>
		/// Defines the read only value RESPONSE_MASK has.
		///</summary>
		public static bool RESPONSE_MASK_ReadOnly
		{
			get
			{
				return false;
			}
		}
		///<summary>
		/// Defines the array count for the property RESPONSE_MASK has.
		///</summary>
		public static uint RESPONSE_MASK_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		///<summary>
		/// Defines the Description of the property RESPONSE_MASK has.
		///</summary>
		public static string RESPONSE_MASK_Description
		{
			get
			{
				return "MASK";
			}
		}
		///<summary>
		/// Defines the parameter number of the property RESPONSE_MASK has.
		///</summary>
		public static uint RESPONSE_MASK_ParameterNumber
		{
			get
			{
				return 1;
			}
		}
		///<summary>
		/// Defines the max size of the property RESPONSE_MASK has.
		///</summary>
		public static uint RESPONSE_MASK_MaxParameterSize
		{
			get
			{
				return 17;
			}
		}
		///<summary>
		/// Defines the property id of the property RESPONSE_MASK has.
		///</summary>
		public static uint RESPONSE_MASK_PropertyID
		{
			get
			{
				return 0x088;
			}
		}

		/////<summary>
		/////Get/set value
		/////</summary>
		public uint ID
		{
			get
			{
				return _BoxDevRESPONSE.ID;
			}
			set
			{
				uint tmp = value;
				// Out-of-range IDs are clamped rather than rejected. For example, uint.MaxValue is
				// stored as 4294967040, and the notice still fires.
				if (tmp < ID_Min) { tmp = ID_Min; }
				if (tmp > ID_Max) { tmp = ID_Max; }

				if (IsValidID(tmp))
				{
					this._BoxDevRESPONSE.ID = tmp;
					this.OnPropertyChanged("ID");
				}
			}
		}
		///<summary>
		/// Defines the maximum value ID can have.
		///</summary>
		public static uint ID_Max
		{
			get
			{
				return 4294967040u;
			}
		}
		///<summary>
		/// Defines the minimum value ID can have.
		///</summary>
		public static uint ID_Min
		{
			get
			{
				return 0;
			}
		}
		///<summary>
		/// Defines the default value ID has.
		///</summary>
		public static uint ID_Default
		{
			get
			{
				return 0;
			}
		}
		///<summary>
		/// Defines the increment value ID can have.
		///</summary>
		public static uint ID_Increment
		{
			get
			{
				return 1;
			}
		}
		///<summary>
		/// Defines the precision of the value ID has.
		///</summary>
		public static byte ID_Precision
		{
			get
			{
				return 1;
			}
		}
		///<summary>
		/// Defines the read only value ID has.
		///</summary>
		public static bool ID_ReadOnly
		{
			get
			{
				return false;
			}
		}
		///<summary>
		/// Defines the array count for the property ID has.
		///</summary>
		public static uint ID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		///<summary>
		/// Defines the Description of the property ID has.
		///</summary>
		public static string ID_Description
		{
			get
			{
				return "";
			}
		}
		///<summary>
		/// Defines the parameter number of the property ID has.
		///</summary>
		public static uint ID_ParameterNumber
		{
			get
			{
				return 0;
			}
		}
		///<summary>
		/// Defines the max size of the property ID has.
		///</summary>
		public static uint ID_MaxParameterSize
		{
			get
			{
				return 0;
			}
		}
		///<summary>
		/// Defines the property id of the property ID has.
		///</summary>
		public static uint ID_PropertyID
		{
			get
			{
				return 0x11E;
			}
		}

		#endregion
		#region Constructor(s)
		/// <summary>
		/// Initializes a new instance of the <see cref="CBoxDevRESPONSE"/> class.
		/// </summary>
		public CBoxDevRESPONSE()
		{
			// This sets the field directly so it is non-null even if an override of the virtual
			// SetDefaultValues skips the mask.
			_BoxDevRESPONSE.RESPONSE_MASK = string.Empty; //define char* using string as byte array not string

			SetDefaultValues();
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="CBoxDevRESPONSE"/> class.
		/// </summary>
		public CBoxDevRESPONSE(CBoxDevRESPONSE boxdevresponse) :
			this()
		{
			SetValues(boxdevresponse);
		}
		/// <summary>
		/// Finalizes an instance of the <see cref="CBoxDevRESPONSE"/> class.
		/// </summary>
		~CBoxDevRESPONSE()
		{
		}
		#endregion

		#region public methods
		/// <summary>
		/// Set the default values of the BoxDevRESPONSE.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			this.RESPONSE_MASK = string.Empty;
			this.ID = 0;
		}
		/// <summary>
		/// Sets the values of the BoxDevRESPONSE subblock.
		/// </summary>
		/// <param name="boxdevresponse">The BoxDevRESPONSE subblock.</param>
		public void SetValues(CBoxDevRESPONSE boxdevresponse)
		{
			// A null argument throws here. The copied values always pass this instance's checks,
			// since both objects enforce the same limits.
			this.RESPONSE_MASK = boxdevresponse.RESPONSE_MASK;
			this.ID = boxdevresponse.ID;
		}
		/// <summary>
		/// Returns a value that indicates whether this instance is equal to the specified object.
		/// </summary>
		/// <param name="other">An object.</param>
		/// <returns>true if the parameter is not null, and if this instance and the specified object are the same type and represent the same value; otherwise, false.</returns>
		public override bool Equals(object other)
		{
			// This compares the stored fields, with ordinal string equality for the mask.
			return (other is CBoxDevRESPONSE && this._BoxDevRESPONSE.RESPONSE_MASK == ((CBoxDevRESPONSE)other)._BoxDevRESPONSE.RESPONSE_MASK && this._BoxDevRESPONSE.ID == ((CBoxDevRESPONSE)other)._BoxDevRESPONSE.ID);
		}
		public override int GetHashCode()
		{
			return (_BoxDevRESPONSE.RESPONSE_MASK == null ? 0 : _BoxDevRESPONSE.RESPONSE_MASK.GetHashCode()) ^ _BoxDevRESPONSE.ID.GetHashCode();
		}
		/// <summary>
		/// Returns true if any of the property values is within bounds.
		/// </summary>
		/// <returns>True if any value is within bounds.</returns>
		public virtual bool IsValid()
		{
			// This returns true if either check passes, not only when both do.
			bool isValid = false;

			// Both checks read the fields directly, so no change notice is raised.
			if (IsValidRESPONSE_MASK(_BoxDevRESPONSE.RESPONSE_MASK)) { isValid = true; }
			if (IsValidID(_BoxDevRESPONSE.ID)) { isValid = true; }

			return isValid;
		}
		/// <summary>
		/// Gets the payload binary.
		/// </summary>
		/// <param name="payload">The payload.</param>
		/// <returns>True if the operation was successful, false otherwise.</returns>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
        	bool noexceptions = true;
			
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BoxDevRESPONSE, 2);
			
			try
			{
				C1Packet.SPayload RESPONSE_MASKpayload = C1Packet.CreateStringPayload(_BoxDevRESPONSE.RESPONSE_MASK, 0); //Strings have 0 padding.
				
				uint payloadIndex = 0;
				// The buffer holds the mask sub-payload followed by 4 bytes for the ID.
				uint arraylength = RESPONSE_MASKpayload.Header.PayloadLength + 4;
				payload.Payload = new byte[arraylength];

				C1Packet.PayloadToByteArray(RESPONSE_MASKpayload).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += RESPONSE_MASKpayload.Header.PayloadLength;

				// BitConverter writes the ID in host byte order, and SetPayloadData reads it back
				// with BitConverter.ToUInt32 the same way.
				BitConverter.GetBytes(_BoxDevRESPONSE.ID).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += 4;
				
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				// On any exception the payload may be partly filled, so callers must check the
				// return value.
				noexceptions = false;
			}

			return noexceptions;
		}
		/// <summary>
		/// Sets the payload.
		/// </summary>
		/// <param name="payload">The payload.</param>
		/// <returns>True if the operation was successful, false otherwise.</returns>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool noexceptions = true;

			// Only type 0x93 is accepted, the same type GetPayloadData writes. Any other type
			// returns false and leaves the values untouched.
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.BoxDevRESPONSE)
			{
				try
				{
					uint payloadIndex = 0;

					// This call advances payloadIndex past the mask sub-payload, so the ID read
					// below starts right after it.
					C1Packet.SPayload RESPONSE_MASKpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
					// The mask is assigned before the ID is read. If the buffer is too short for
					// the ID, the mask has already changed when false is returned. A decoded text
					// over 17 characters is silently not stored.
					RESPONSE_MASK = System.Text.Encoding.UTF8.GetString(RESPONSE_MASKpayload.Payload);

					if(!isCopy){
						// With isCopy set, only the mask is taken from the packet and the current
						// ID is kept. The index still moves past the 4 ID bytes.
						ID = BitConverter.ToUInt32(payload.Payload, (int)payloadIndex);
					}
					payloadIndex += 4;
				}
				catch
				{
					noexceptions = false;
				}
			}
			else
			{
				noexceptions = false;
			}

			return noexceptions;
		}
		/// <summary>
		/// Gets the string used to send a BoxDevRESPONSE to the DSP.
		/// </summary>
		/// <param name="configString">The configuration string we're appending to, previous config strings are in here.</param>
		public virtual void GetEPAConfigString(ref string configString)
		{

			string configbeginning = String.Format("{0},{1},", Constants.BoxDevRESPONSE_BlockNumber, this.ID);

			GetEPAConfigString(configbeginning, ref configString);
		}
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{

			// This appends, so earlier lines in configString are kept. With ID 7 and mask "AB",
			// the overload above produces "15,7,15,1,AB\r\n". The literal 1 equals
			// RESPONSE_MASK_ParameterNumber.
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevRESPONSE_BlockNumber, Constants.RESPONSE_MASK_ParameterNumber, this.RESPONSE_MASK);
		} //takes a string to begin the set config command with
		/// <summary>
		/// Gets the group config string, used in ramping.  This is the beginning of a set config command.
		/// </summary>
		/// <param name="configString">The configuration string.</param>
		public virtual void GetEPAGroupConfigString(ref string configString)
		{

			// This overwrites configString instead of appending and has no trailing comma. For
			// example, ID 7 gives "15,7".
			configString = String.Format("{0},{1}", Constants.BoxDevRESPONSE_BlockNumber, this.ID);
		}
		/// <summary>
		/// Gets the EPA macro string.
		/// </summary>
		/// <param name="prefix">The prefix.</param>
		/// <param name="subBlockNumber">The sub block number.</param>
		/// <param name="parameterNumber">The parameter number.</param>
		/// <param name="macrostring">The macrostring.</param>
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{

			string macro = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

			// Only sub block 15 with parameter 1 produces output, in the form "prefix,mask". Any
			// other pair leaves macrostring unchanged.
			if (subBlockNumber == 15)
			{
				if (parameterNumber == RESPONSE_MASK_ParameterNumber)
				{
					macrostring = String.Format("{0},{1}", prefix, this.RESPONSE_MASK);
				}
			}
		} //used for macros
		/// <summary>
		/// Gets the length of the EPA payload.
		/// </summary>
		/// <param name="payloadLength">Length of the payload.</param>
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// 17 + 0, so the result is "17".
			uint subblockSize = RESPONSE_MASK_MaxParameterSize + ID_MaxParameterSize;
			payloadLength = String.Format("{0}", subblockSize);
		} //used for macros
		/// <summary>
		/// Gets the EPA command payload.
		/// </summary>
		/// <param name="payload">The payload.</param>
		public virtual void GetEPACommandPayload(ref string payload)
		{
			// The mask is padded with spaces to its 17-character width.
			payload += RESPONSE_MASK.PadRight((int)RESPONSE_MASK_MaxParameterSize);
		}
		/// <summary>
		/// Sets the EPA command payload.
		/// </summary>
		/// <param name="payload">The payload.</param>
		public virtual void SetEPACommandPayload(string payload)
		{
			int i = 0;
			// The input needs at least 17 characters, or Substring throws. Exactly 17 are taken,
			// trailing spaces are trimmed, and that length always passes the setter's check.
			RESPONSE_MASK = payload.Substring(i, (int)RESPONSE_MASK_MaxParameterSize).TrimEnd(' ');
			i += (int)RESPONSE_MASK_MaxParameterSize;
		}
		#endregion
		#region protected methods
		/// <summary>
		/// Determines whether [is valid RESPONSE_MAS] [the specified RESPONSE_MASK].
		/// </summary>
		/// <param name="response_mask">The RESPONSE_MAS value.</param>
		/// <returns>
		/// 	<c>true</c> if [is valid RESPONSE_MASK] [the specified RESPONSE_MASK]; otherwise, <c>false</c>.
		/// </returns>
		protected bool IsValidRESPONSE_MASK(string response_mask)
		{
			bool isValid = true;
			
			// Null is rejected. Lengths 0 to 17 are accepted, so the empty default is valid.
			if (response_mask == null) { isValid = false; }
			else if ((response_mask.Length < 0) ||
					(response_mask.Length > 17)) { isValid = false; }
			
			return isValid;
		}
		/// <summary>
		/// Determines whether [is valid ID] [the specified id].
		/// </summary>
		/// <param name="id">The ID value.</param>
		/// <returns>
		/// 	<c>true</c> if [is valid ID] [the specified ID]; otherwise, <c>false</c>.
		/// </returns>
		protected bool IsValidID(uint id)
		{
			// This accepts every value from 0 through ID_Max inclusive.
			bool isValid = true;
			
			 if ((id < 0) ||
					(id > 4294967040)) { isValid = false; }
			else if (((id - 0) % 1 != 0) &&
					(id != 4294967040)) { isValid = false; }
			
			return isValid;
		}
		#endregion
		#region Event Handlers
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			// Without subscribers the notice is skipped, as happens during construction.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}
		#endregion
	}
}
