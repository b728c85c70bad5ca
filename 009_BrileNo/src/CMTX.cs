using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace BrileNo {
//*****************************************************************************


	public class CMTX: IMTX, INotifyPropertyChanged {
		#region Constructor, Destructor
		/// <summary>
		/// Fields go through the validating setters, so each default must pass its own range check
		/// or the field keeps its previous value.
		/// </summary>
		public CMTX() {
			// Sets the field directly, skipping validation and the change event, so the message
			// starts non-null. The setter rejects null, so MTX_MSG never becomes null afterwards.
			_MTX.MTX_MSG  = string.Empty;
			SetDefaultValues();
		}
		/// <summary>
		/// this() sets defaults first; any value in mtx that fails validation leaves the default in
		/// place instead of being copied.
		/// </summary>
		public CMTX(CMTX mtx): this() {
			SetValues(mtx);
		}
		~CMTX() {
		}
		#endregion

		#region Structure
		/// <summary>
		/// Field order matches the byte order that GetPayloadData writes and SetPayloadData reads:
		/// seven floats, the message block, then ID.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Auto)]
		private struct SMTX {
			public decimal MTX_EPTI;
			public decimal MTX_EPNI;
			public decimal MTX_EPTO;
			public decimal MTX_EPNO;
			public decimal MTX_CPAT;
			public decimal MTX_CPAV;
			public decimal MTX_MSGL;
			public string MTX_MSG;
			public UInt32 ID;
		}
		private SMTX _MTX;
		#endregion

		#region Property
		/// <summary>
		/// Every setter follows this pattern. An invalid value is dropped silently: no exception,
		/// no event, old value kept. A valid value raises PropertyChanged even if it equals the
		/// current one.
		/// </summary>
		public decimal MTX_EPTI {
			get { return _MTX.MTX_EPTI;  }
			set {
				if (IsValidMTX_EPTI(value)) {
					_MTX.MTX_EPTI = value;
					OnPropertyChanged("MTX_EPTI");
				}
			}
		}
		public decimal MTX_EPNI {
			get { return _MTX.MTX_EPNI;  }
			set {
				if (IsValidMTX_EPNI(value)) {
					_MTX.MTX_EPNI = value;
					OnPropertyChanged("MTX_EPNI");
				}
			}
		}
		public decimal MTX_EPTO {
			get { return _MTX.MTX_EPTO;  }
			set {
				if (IsValidMTX_EPTO(value)) {
					_MTX.MTX_EPTO = value;
					OnPropertyChanged("MTX_EPTO");
				}
			}
		}
		public decimal MTX_EPNO {
			get { return _MTX.MTX_EPNO;  }
			set {
				if (IsValidMTX_EPNO(value)) {
					_MTX.MTX_EPNO = value;
					OnPropertyChanged("MTX_EPNO");
				}
			}
		}
		public decimal MTX_CPAT {
			get { return _MTX.MTX_CPAT;  }
			set {
				if (IsValidMTX_CPAT(value)) {
					_MTX.MTX_CPAT = value;
					OnPropertyChanged("MTX_CPAT");
				}
			}
		}
		public decimal MTX_CPAV {
			get { return _MTX.MTX_CPAV;  }
			set {
				if (IsValidMTX_CPAV(value)) {
					_MTX.MTX_CPAV = value;
					OnPropertyChanged("MTX_CPAV");
				}
			}
		}
		public decimal MTX_MSGL {
			get { return _MTX.MTX_MSGL;  }
			set {
				if (IsValidMTX_MSGL(value)) {
					_MTX.MTX_MSGL = value;
					OnPropertyChanged("MTX_MSGL");
				}
			}
		}
		public string MTX_MSG {
			get { return _MTX.MTX_MSG;  }
			set {
				if (IsValidMTX_MSG(value)) {
					_MTX.MTX_MSG = value;
					OnPropertyChanged("MTX_MSG");
				}
			}
		}
		public UInt32 ID {
			get { return _MTX.ID;  }
			set {
				if (IsValidID(value)) {
					_MTX.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		/// <summary>
		/// Limits read by the validators. Increment 0.01 means at most two decimals pass, and Max
		/// is also accepted off-step.
		/// </summary>
		static public decimal MTX_EPTI_Max { get { return 99.0m;  } }
		static public decimal MTX_EPTI_Min { get { return -9.0m;  } }
		static public decimal MTX_EPTI_Default { get { return 0.0m;  } }
		static public decimal MTX_EPTI_Increment { get { return 0.01m;  } }
		static public byte MTX_EPTI_Precision { get { return 1;  } }
		static public bool MTX_EPTI_ReadOnly { get { return false;  } }
		static public uint MTX_EPTI_ArrayCount { get { return 0;  } }
		static public string MTX_EPTI_Description { get { return "End Point Type Input";  } }
		/// <summary>
		/// ParameterNumber is the index written by the EPA config strings and matched by
		/// GetEPAMacroString (0 to 7 in field order).
		/// </summary>
		static public uint MTX_EPTI_ParameterNumber { get { return 0; } }
		/// <summary>
		/// MaxParameterSize is the fixed character width of this field in the EPA command payload.
		/// </summary>
		static public uint MTX_EPTI_MaxParameterSize { get { return 2; } }
		static public uint MTX_EPTI_PropertyID { get { return 127;  } }
		static public decimal MTX_EPNI_Max { get { return 9999.0m;  } }
		static public decimal MTX_EPNI_Min { get { return -999.0m;  } }
		static public decimal MTX_EPNI_Default { get { return 0.0m;  } }
		static public decimal MTX_EPNI_Increment { get { return 0.01m;  } }
		static public byte MTX_EPNI_Precision { get { return 1;  } }
		static public bool MTX_EPNI_ReadOnly { get { return false;  } }
		static public uint MTX_EPNI_ArrayCount { get { return 0;  } }
		static public string MTX_EPNI_Description { get { return "End Point Number Input";  } }
		static public uint MTX_EPNI_ParameterNumber { get { return 1; } }
		static public uint MTX_EPNI_MaxParameterSize { get { return 4; } }
		static public uint MTX_EPNI_PropertyID { get { return 128;  } }
		static public decimal MTX_EPTO_Max { get { return 99.0m;  } }
		static public decimal MTX_EPTO_Min { get { return -9.0m;  } }
		static public decimal MTX_EPTO_Default { get { return 0.0m;  } }
		static public decimal MTX_EPTO_Increment { get { return 0.01m;  } }
		static public byte MTX_EPTO_Precision { get { return 1;  } }
		static public bool MTX_EPTO_ReadOnly { get { return false;  } }
		static public uint MTX_EPTO_ArrayCount { get { return 0;  } }
		static public string MTX_EPTO_Description { get { return "End Point Type Output";  } }
		static public uint MTX_EPTO_ParameterNumber { get { return 2; } }
		static public uint MTX_EPTO_MaxParameterSize { get { return 2; } }
		static public uint MTX_EPTO_PropertyID { get { return 129;  } }
		static public decimal MTX_EPNO_Max { get { return 9999.0m;  } }
		static public decimal MTX_EPNO_Min { get { return -999.0m;  } }
		static public decimal MTX_EPNO_Default { get { return 0.0m;  } }
		static public decimal MTX_EPNO_Increment { get { return 0.01m;  } }
		static public byte MTX_EPNO_Precision { get { return 1;  } }
		static public bool MTX_EPNO_ReadOnly { get { return false;  } }
		static public uint MTX_EPNO_ArrayCount { get { return 0;  } }
		static public string MTX_EPNO_Description { get { return "End Point Number Output";  } }
		static public uint MTX_EPNO_ParameterNumber { get { return 3; } }
		static public uint MTX_EPNO_MaxParameterSize { get { return 4; } }
		static public uint MTX_EPNO_PropertyID { get { return 130;  } }
		static public decimal MTX_CPAT_Max { get { return 99.0m;  } }
		static public decimal MTX_CPAT_Min { get { return -9.0m;  } }
		static public decimal MTX_CPAT_Default { get { return 0.0m;  } }
		static public decimal MTX_CPAT_Increment { get { return 0.01m;  } }
		static public byte MTX_CPAT_Precision { get { return 1;  } }
		static public bool MTX_CPAT_ReadOnly { get { return false;  } }
		static public uint MTX_CPAT_ArrayCount { get { return 0;  } }
		static public string MTX_CPAT_Description { get { return "Cross Point Attenuation Type";  } }
		static public uint MTX_CPAT_ParameterNumber { get { return 4; } }
		static public uint MTX_CPAT_MaxParameterSize { get { return 2; } }
		static public uint MTX_CPAT_PropertyID { get { return 131;  } }
		static public decimal MTX_CPAV_Max { get { return 999999.0m;  } }
		static public decimal MTX_CPAV_Min { get { return -99999.0m;  } }
		static public decimal MTX_CPAV_Default { get { return 0.0m;  } }
		static public decimal MTX_CPAV_Increment { get { return 0.01m;  } }
		static public byte MTX_CPAV_Precision { get { return 1;  } }
		static public bool MTX_CPAV_ReadOnly { get { return false;  } }
		static public uint MTX_CPAV_ArrayCount { get { return 0;  } }
		static public string MTX_CPAV_Description { get { return "Cross Point Attenuation Value";  } }
		static public uint MTX_CPAV_ParameterNumber { get { return 5; } }
		static public uint MTX_CPAV_MaxParameterSize { get { return 6; } }
		static public uint MTX_CPAV_PropertyID { get { return 132;  } }
		static public decimal MTX_MSGL_Max { get { return 9999.0m;  } }
		static public decimal MTX_MSGL_Min { get { return -999.0m;  } }
		static public decimal MTX_MSGL_Default { get { return 0.0m;  } }
		static public decimal MTX_MSGL_Increment { get { return 0.01m;  } }
		static public byte MTX_MSGL_Precision { get { return 1;  } }
		static public bool MTX_MSGL_ReadOnly { get { return false;  } }
		static public uint MTX_MSGL_ArrayCount { get { return 0;  } }
		static public string MTX_MSGL_Description { get { return "Message Length";  } }
		static public uint MTX_MSGL_ParameterNumber { get { return 6; } }
		static public uint MTX_MSGL_MaxParameterSize { get { return 4; } }
		static public uint MTX_MSGL_PropertyID { get { return 133;  } }
		/// <summary>
		/// For the message, Min and Max bound the string length in characters (0 to 8192), not a
		/// numeric value.
		/// </summary>
		static public uint MTX_MSG_Max { get { return 8192;  } }
		static public uint MTX_MSG_Min { get { return 0;  } }
		static public uint MTX_MSG_Default { get { return 0;  } }
		static public uint MTX_MSG_Increment { get { return 1;  } }
		static public byte MTX_MSG_Precision { get { return 1;  } }
		static public bool MTX_MSG_ReadOnly { get { return false;  } }
		static public uint MTX_MSG_ArrayCount { get { return 0;  } }
		static public string MTX_MSG_Description { get { return "Message";  } }
		static public uint MTX_MSG_ParameterNumber { get { return 7; } }
		static public uint MTX_MSG_MaxParameterSize { get { return 0; } }
		static public uint MTX_MSG_PropertyID { get { return 134;  } }
		/// <summary>
		/// IsValidID rejects anything above this, up to UInt32.MaxValue.
		/// </summary>
		static public uint ID_Max { get { return 4294967040;  } }
		static public uint ID_Min { get { return 0;  } }
		static public uint ID_Default { get { return 0;  } }
		static public uint ID_Increment { get { return 1;  } }
		static public byte ID_Precision { get { return 1;  } }
		static public bool ID_ReadOnly { get { return false;  } }
		static public uint ID_ArrayCount { get { return 0;  } }
		static public string ID_Description { get { return "";  } }
		/// <summary>
		/// ID has no EPA parameter slot; its size of 0 adds nothing to the EPA payload length.
		/// </summary>
		static public uint ID_ParameterNumber { get { return 0; } }
		static public uint ID_MaxParameterSize { get { return 0; } }
		static public uint ID_PropertyID { get { return 257;  } }
		#endregion

		#region Methods
		public virtual void SetDefaultValues() {
			MTX_EPTI = MTX_EPTI_Default;
			MTX_EPNI = MTX_EPNI_Default;
			MTX_EPTO = MTX_EPTO_Default;
			MTX_EPNO = MTX_EPNO_Default;
			MTX_CPAT = MTX_CPAT_Default;
			MTX_CPAV = MTX_CPAV_Default;
			MTX_MSGL = MTX_MSGL_Default;
			MTX_MSG  = string.Empty;
			ID       = ID_Default;
		}
		/// <summary>
		/// Throws NullReferenceException if mtx is null. Copies through the setters, so one
		/// PropertyChanged per accepted field.
		/// </summary>
		public void SetValues(CMTX mtx) {
			MTX_EPTI = mtx.MTX_EPTI;
			MTX_EPNI = mtx.MTX_EPNI;
			MTX_EPTO = mtx.MTX_EPTO;
			MTX_EPNO = mtx.MTX_EPNO;
			MTX_CPAT = mtx.MTX_CPAT;
			MTX_CPAV = mtx.MTX_CPAV;
			MTX_MSGL = mtx.MTX_MSGL;
			MTX_MSG  = mtx.MTX_MSG;
			ID       = mtx.ID;
		}
		/// <summary>
		/// Floats are compared exactly, so values that differ only by rounding make the entries
		/// unequal. The message is compared by string value.
		/// </summary>
		public override bool Equals(object other) {
			return ((other is CMTX)
				&& (this._MTX.MTX_EPTI == ((CMTX)other)._MTX.MTX_EPTI)
				&& (this._MTX.MTX_EPNI == ((CMTX)other)._MTX.MTX_EPNI)
				&& (this._MTX.MTX_EPTO == ((CMTX)other)._MTX.MTX_EPTO)
				&& (this._MTX.MTX_EPNO == ((CMTX)other)._MTX.MTX_EPNO)
				&& (this._MTX.MTX_CPAT == ((CMTX)other)._MTX.MTX_CPAT)
				&& (this._MTX.MTX_CPAV == ((CMTX)other)._MTX.MTX_CPAV)
				&& (this._MTX.MTX_MSGL == ((CMTX)other)._MTX.MTX_MSGL)
				&& (this._MTX.MTX_MSG == ((CMTX)other)._MTX.MTX_MSG)
				&& (this._MTX.ID == ((CMTX)other)._MTX.ID)
			);
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		public virtual bool IsValid() {
			return (IsValidMTX_EPTI(_MTX.MTX_EPTI)
				|| IsValidMTX_EPNI(_MTX.MTX_EPNI)
				|| IsValidMTX_EPTO(_MTX.MTX_EPTO)
				|| IsValidMTX_EPNO(_MTX.MTX_EPNO)
				|| IsValidMTX_CPAT(_MTX.MTX_CPAT)
				|| IsValidMTX_CPAV(_MTX.MTX_CPAV)
				|| IsValidMTX_MSGL(_MTX.MTX_MSGL)
				|| IsValidMTX_MSG(_MTX.MTX_MSG)
				|| IsValidID(_MTX.ID)
		   );
		}
		#endregion

		#region Conversion
		/// <summary>
		/// Binary layout: seven 4-byte floats (28 bytes), the message as a nested string payload,
		/// then the 4-byte ID. BitConverter uses machine byte order. On any exception the method
		/// returns false and the buffer may be partly filled.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload) {
			bool isConversionOK = true;
			// Initialised before the try so the out parameter is assigned even when conversion
			// fails.
			C1Packet.InitPayload (out payload, (Byte)(Constants.EDataType.MTX), 1);
			try {
				// Built first because its length sizes the whole buffer.
				C1Packet.SPayload payloadMTX_MSG = C1Packet.CreateStringPayload(_MTX.MTX_MSG, 0);
				UInt32 payloadIndex = 0;
				UInt32 payloadLength = 28 + payloadMTX_MSG.Header.PayloadLength + 4;
				payload.Payload = new Byte[payloadLength];
				BitConverter.GetBytes((float)_MTX.MTX_EPTI).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += sizeof(float);
				BitConverter.GetBytes((float)_MTX.MTX_EPNI).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += sizeof(float);
				BitConverter.GetBytes((float)_MTX.MTX_EPTO).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += sizeof(float);
				BitConverter.GetBytes((float)_MTX.MTX_EPNO).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += sizeof(float);
				BitConverter.GetBytes((float)_MTX.MTX_CPAT).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += sizeof(float);
				BitConverter.GetBytes((float)_MTX.MTX_CPAV).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += sizeof(float);
				BitConverter.GetBytes((float)_MTX.MTX_MSGL).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += sizeof(float);
				// The copy and the index step both rely on PayloadToByteArray returning exactly
				// Header.PayloadLength bytes. A longer array makes CopyTo throw, and the result is
				// false.
				C1Packet.PayloadToByteArray(payloadMTX_MSG).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += payloadMTX_MSG.Header.PayloadLength;
				BitConverter.GetBytes(_MTX.ID).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += sizeof(UInt32);
				// Runs only after every field is written.
				C1Packet.CalculatePayloadLength (ref payload);
			}
			catch {
				isConversionOK = false;
			}
			return isConversionOK;
		}
	   /// <summary>
	   /// Reads fields in the same order GetPayloadData writes them, through the setters.
	   /// Out-of-range values are skipped while the rest still load, and the result stays true. A
	   /// buffer that is too short throws and gives false, but fields read before the failure have
	   /// already changed.
	   /// </summary>
	   public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false) {
		    bool isConversionOK = true;
		    // A payload of any other type is rejected without touching the fields.
		    if (payload.Header.PayloadType == (Byte)(Constants.EDataType.MTX)) {
				try {
					UInt32 payloadIndex = 0;
					this.MTX_EPTI = (decimal)BitConverter.ToSingle(payload.Payload, (int)payloadIndex);
					payloadIndex += sizeof(float);
					this.MTX_EPNI = (decimal)BitConverter.ToSingle(payload.Payload, (int)payloadIndex);
					payloadIndex += sizeof(float);
					this.MTX_EPTO = (decimal)BitConverter.ToSingle(payload.Payload, (int)payloadIndex);
					payloadIndex += sizeof(float);
					this.MTX_EPNO = (decimal)BitConverter.ToSingle(payload.Payload, (int)payloadIndex);
					payloadIndex += sizeof(float);
					this.MTX_CPAT = (decimal)BitConverter.ToSingle(payload.Payload, (int)payloadIndex);
					payloadIndex += sizeof(float);
					this.MTX_CPAV = (decimal)BitConverter.ToSingle(payload.Payload, (int)payloadIndex);
					payloadIndex += sizeof(float);
					this.MTX_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)payloadIndex);
					payloadIndex += sizeof(float);
					// Advances payloadIndex past the nested message block, so the ID read below
					// starts right after it.
					C1Packet.SPayload payloadMTX_MSG = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
					// The message bytes are decoded as UTF-8.
					this.MTX_MSG = Encoding.UTF8.GetString(payloadMTX_MSG.Payload);
					// With isCopy the content is taken but this entry keeps its own ID.
					if (!isCopy) {
						this.ID = BitConverter.ToUInt32(payload.Payload, (int)payloadIndex);
					}
					payloadIndex += sizeof(UInt32);
				}
				catch {
					isConversionOK = false;
				}
		    } else {
			    isConversionOK = false;
		    }
		    return isConversionOK;
	   }
		#endregion

		#region Conversion Software Protocol EPA
		/// <summary>
		/// Prefix "0,&lt;ID&gt;,"; with ID 5 and MTX_EPTI 2 the first line is "0,5,0,0,2\r\n".
		/// </summary>
		public virtual void GetEPAConfigString(ref string configString) {
			string configBeginning = string.Format("{0},{1},", Constants.MTX_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}
		/// <summary>
		/// Appends one line per parameter 0 to 7 to configString. Numbers use the current culture's
		/// formatting, and the message is written verbatim, including any commas or line breaks.
		/// </summary>
		public virtual void GetEPAConfigString(string configBeginning, ref string configString) {
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MTX_BlockNumber, Constants.MTX_EPTI_ParameterNumber, MTX_EPTI);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MTX_BlockNumber, Constants.MTX_EPNI_ParameterNumber, MTX_EPNI);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MTX_BlockNumber, Constants.MTX_EPTO_ParameterNumber, MTX_EPTO);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MTX_BlockNumber, Constants.MTX_EPNO_ParameterNumber, MTX_EPNO);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MTX_BlockNumber, Constants.MTX_CPAT_ParameterNumber, MTX_CPAT);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MTX_BlockNumber, Constants.MTX_CPAV_ParameterNumber, MTX_CPAV);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MTX_BlockNumber, Constants.MTX_MSGL_ParameterNumber, MTX_MSGL);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MTX_BlockNumber, Constants.MTX_MSG_ParameterNumber, MTX_MSG);
		}
		/// <summary>
		/// Overwrites configString, unlike the other EPA string methods, which append.
		/// </summary>
		public virtual void GetEPAGroupConfigString(ref string configString) {
			configString = string.Format("{0},{1}", Constants.MTX_BlockNumber, ID);
		}
		/// <summary>
		/// Only sub-block 0 exists. Another sub-block or a parameter number above 7 leaves
		/// macrostring unchanged. With prefix "P" and MTX_EPNI 12.5 the result is "P,12.5".
		/// </summary>
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring) {
			if (subBlockNumber == 0) {
				switch (parameterNumber) {
					case 0:
						macrostring = string.Format("{0},{1}", prefix, MTX_EPTI);
						break;
					case 1:
						macrostring = string.Format("{0},{1}", prefix, MTX_EPNI);
						break;
					case 2:
						macrostring = string.Format("{0},{1}", prefix, MTX_EPTO);
						break;
					case 3:
						macrostring = string.Format("{0},{1}", prefix, MTX_EPNO);
						break;
					case 4:
						macrostring = string.Format("{0},{1}", prefix, MTX_CPAT);
						break;
					case 5:
						macrostring = string.Format("{0},{1}", prefix, MTX_CPAV);
						break;
					case 6:
						macrostring = string.Format("{0},{1}", prefix, MTX_MSGL);
						break;
					case 7:
						macrostring = string.Format("{0},{1}", prefix, MTX_MSG);
						break;
				}
			}
		}
		/// <summary>
		/// Only the six routing values, without message length or message. For example 1,3,2,4,0,-6
		/// gives "1,3,2,4,0,-6\r\n".
		/// </summary>
		public virtual void GetEPAMatrixString(ref string configString) {
			configString += string.Format("{0},{1},{2},{3},{4},{5}\r\n", MTX_EPTI, MTX_EPNI, MTX_EPTO, MTX_EPNO, MTX_CPAT, MTX_CPAV);
		}
		/// <summary>
		/// Sum of the fixed widths: 2+4+2+4+2+6+4+0+0 = 24. The message has width 0, so its actual
		/// length is not counted.
		/// </summary>
		public virtual void GetEPAPayloadLength(ref string payloadLength) {
			uint maxPayloadLength = MTX_EPTI_MaxParameterSize + MTX_EPNI_MaxParameterSize + MTX_EPTO_MaxParameterSize + MTX_EPNO_MaxParameterSize + MTX_CPAT_MaxParameterSize + MTX_CPAV_MaxParameterSize + MTX_MSGL_MaxParameterSize + MTX_MSG_MaxParameterSize + ID_MaxParameterSize;
			payloadLength = string.Format("{0}", maxPayloadLength);
		}
		/// <summary>
		/// Seven fixed-width numeric fields in parameter order, then the message with no width or
		/// terminator. The message must stay last, because SetEPACommandPayload takes everything
		/// after the numbers as text. MTX_MSGL is sent as stored; nothing here derives it from the
		/// message.
		/// </summary>
		public virtual void GetEPACommandPayload(ref string payload) {
			payload += C1Packet.ConvertNumberToString((double)MTX_EPTI, MTX_EPTI_MaxParameterSize, MTX_EPTI.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)MTX_EPNI, MTX_EPNI_MaxParameterSize, MTX_EPNI.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)MTX_EPTO, MTX_EPTO_MaxParameterSize, MTX_EPTO.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)MTX_EPNO, MTX_EPNO_MaxParameterSize, MTX_EPNO.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)MTX_CPAT, MTX_CPAT_MaxParameterSize, MTX_CPAT.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)MTX_CPAV, MTX_CPAV_MaxParameterSize, MTX_CPAV.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)MTX_MSGL, MTX_MSGL_MaxParameterSize, MTX_MSGL.ToString().Length);
			payload += MTX_MSG;
		}
		/// <summary>
		/// Must read the fields in the same order and widths as GetEPACommandPayload writes them.
		/// Nothing is caught here: a conversion failure, or NaN reaching a setter, throws to the
		/// caller.
		/// </summary>
		public virtual void SetEPACommandPayload(string payload) {
			int index = 0;
			MTX_EPTI = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, MTX_EPTI_MaxParameterSize));
			MTX_EPNI = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, MTX_EPNI_MaxParameterSize));
			MTX_EPTO = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, MTX_EPTO_MaxParameterSize));
			MTX_EPNO = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, MTX_EPNO_MaxParameterSize));
			MTX_CPAT = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, MTX_CPAT_MaxParameterSize));
			MTX_CPAV = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, MTX_CPAV_MaxParameterSize));
			MTX_MSGL = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, MTX_MSGL_MaxParameterSize));
			// Everything left after the seven numeric fields is the message.
			MTX_MSG = payload.Substring(index);
		}
		#endregion

		#region Validation
		/// <summary>
		/// Range and step are checked in thousandths. Value and limits are scaled by 1000 and
		/// rounded to long, so -9..99 becomes -9000..99000 and the 0.01 step becomes 10. 1.23 gives
		/// 1230, a multiple of 10, and passes; 1.234 gives 1234 and fails. NaN, or a scaled value
		/// beyond the long range, makes Convert.ToInt64 throw OverflowException instead of
		/// returning false.
		/// </summary>
		protected bool IsValidMTX_EPTI(decimal mtx_epti) {
			bool isValid = true;
			// Check range
			if ((Convert.ToInt64(mtx_epti*1000) < Convert.ToInt64(MTX_EPTI_Min*1000)) || (Convert.ToInt64(mtx_epti*1000) > Convert.ToInt64(MTX_EPTI_Max*1000))) {
				isValid = false;
			}
			// Check Increment
			else if (((Convert.ToInt64(mtx_epti*1000) % Convert.ToInt64(MTX_EPTI_Increment*1000)) != 0) && (mtx_epti != MTX_EPTI_Max)) {
				isValid = false;
			}
			return isValid;
		}
		/// <summary>
		/// Same thousandths check; range -999000..9999000, step 10.
		/// </summary>
		protected bool IsValidMTX_EPNI(decimal mtx_epni) {
			bool isValid = true;
			// Check range
			if ((Convert.ToInt64(mtx_epni*1000) < Convert.ToInt64(MTX_EPNI_Min*1000)) || (Convert.ToInt64(mtx_epni*1000) > Convert.ToInt64(MTX_EPNI_Max*1000))) {
				isValid = false;
			}
			// Check Increment
			else if (((Convert.ToInt64(mtx_epni*1000) % Convert.ToInt64(MTX_EPNI_Increment*1000)) != 0) && (mtx_epni != MTX_EPNI_Max)) {
				isValid = false;
			}
			return isValid;
		}
		protected bool IsValidMTX_EPTO(decimal mtx_epto) {
			bool isValid = true;
			// Check range
			if ((Convert.ToInt64(mtx_epto*1000) < Convert.ToInt64(MTX_EPTO_Min*1000)) || (Convert.ToInt64(mtx_epto*1000) > Convert.ToInt64(MTX_EPTO_Max*1000))) {
				isValid = false;
			}
			// Check Increment
			else if (((Convert.ToInt64(mtx_epto*1000) % Convert.ToInt64(MTX_EPTO_Increment*1000)) != 0) && (mtx_epto != MTX_EPTO_Max)) {
				isValid = false;
			}
			return isValid;
		}
		protected bool IsValidMTX_EPNO(decimal mtx_epno) {
			bool isValid = true;
			// Check range
			if ((Convert.ToInt64(mtx_epno*1000) < Convert.ToInt64(MTX_EPNO_Min*1000)) || (Convert.ToInt64(mtx_epno*1000) > Convert.ToInt64(MTX_EPNO_Max*1000))) {
				isValid = false;
			}
			// Check Increment
			else if (((Convert.ToInt64(mtx_epno*1000) % Convert.ToInt64(MTX_EPNO_Increment*1000)) != 0) && (mtx_epno != MTX_EPNO_Max)) {
				isValid = false;
			}
			return isValid;
		}
		protected bool IsValidMTX_CPAT(decimal mtx_cpat) {
			bool isValid = true;
			// Check range
			if ((Convert.ToInt64(mtx_cpat*1000) < Convert.ToInt64(MTX_CPAT_Min*1000)) || (Convert.ToInt64(mtx_cpat*1000) > Convert.ToInt64(MTX_CPAT_Max*1000))) {
				isValid = false;
			}
			// Check Increment
			else if (((Convert.ToInt64(mtx_cpat*1000) % Convert.ToInt64(MTX_CPAT_Increment*1000)) != 0) && (mtx_cpat != MTX_CPAT_Max)) {
				isValid = false;
			}
			return isValid;
		}
		protected bool IsValidMTX_CPAV(decimal mtx_cpav) {
			bool isValid = true;
			// Check range
			if ((Convert.ToInt64(mtx_cpav*1000) < Convert.ToInt64(MTX_CPAV_Min*1000)) || (Convert.ToInt64(mtx_cpav*1000) > Convert.ToInt64(MTX_CPAV_Max*1000))) {
				isValid = false;
			}
			// Check Increment
			else if (((Convert.ToInt64(mtx_cpav*1000) % Convert.ToInt64(MTX_CPAV_Increment*1000)) != 0) && (mtx_cpav != MTX_CPAV_Max)) {
				isValid = false;
			}
			return isValid;
		}
		protected bool IsValidMTX_MSGL(decimal mtx_msgl) {
			bool isValid = true;
			// Check range
			if ((Convert.ToInt64(mtx_msgl*1000) < Convert.ToInt64(MTX_MSGL_Min*1000)) || (Convert.ToInt64(mtx_msgl*1000) > Convert.ToInt64(MTX_MSGL_Max*1000))) {
				isValid = false;
			}
			// Check Increment
			else if (((Convert.ToInt64(mtx_msgl*1000) % Convert.ToInt64(MTX_MSGL_Increment*1000)) != 0) && (mtx_msgl != MTX_MSGL_Max)) {
				isValid = false;
			}
			return isValid;
		}
		/// <summary>
		/// Null fails, and so does any string longer than 8192 characters; the empty string passes.
		/// </summary>
		protected bool IsValidMTX_MSG(string mtx_msg) {
			bool isValid = true;
			// Check range
			if ((mtx_msg == null) || (mtx_msg.Length < MTX_MSG_Min) || (mtx_msg.Length > MTX_MSG_Max)) {
				isValid = false;
			}
			return isValid;
		}
		/// <summary>
		/// With Min 0 and Increment 1 the step check always passes, so only the upper bound can
		/// reject an ID.
		/// </summary>
		protected bool IsValidID(uint id) {
			bool isValid = true;
			// Check range
			if ((id < ID_Min) || (id > ID_Max)) {
				isValid = false;
			}
			// Check Increment
			else if (((id - ID_Min)%ID_Increment != 0) && (id != ID_Max)) {
				isValid = false;
			}
			return isValid;
		}
		#endregion

		#region INotifyPropertyChanged Members
		/// <summary>
		/// Declare the event
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Sends an event that a property changed.
		/// </summary>
		/// <param name="name">The property that changed</param>
		protected void OnPropertyChanged(string name) {
		   if (PropertyChanged != null) {
			  PropertyChanged(this, new PropertyChangedEventArgs(name));
		   }
		}
		#endregion
	}
}
