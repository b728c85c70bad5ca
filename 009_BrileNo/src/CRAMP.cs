using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
	public class CRAMP : IRAMP, INotifyPropertyChanged
	{
		#region Fields

		private SRAMP _RAMP;

		#endregion

		#region Construction

		public CRAMP()
		{
			// The struct's string field starts null, so it gets a value before SetDefaultValues
			// runs the validating setters.
			_RAMP.RAMP_MSG = string.Empty;
			SetDefaultValues();
		}
		public CRAMP(CRAMP ramp) : this()
		{
			SetValues(ramp);
		}
		~CRAMP()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Every setter here ignores a value that fails validation, without an exception.
		/// PropertyChanged is raised only for accepted values.
		/// </summary>
		public decimal RAMP_EPT
		{
			get
			{
				return _RAMP.RAMP_EPT;
			}
			set
			{
				if (IsValidRAMP_EPT(value))
				{
					_RAMP.RAMP_EPT = value;
					OnPropertyChanged("RAMP_EPT");
				}
			}
		}
		public decimal RAMP_EPN
		{
			get
			{
				return _RAMP.RAMP_EPN;
			}
			set
			{
				if (IsValidRAMP_EPN(value))
				{
					_RAMP.RAMP_EPN = value;
					OnPropertyChanged("RAMP_EPN");
				}
			}
		}
		public decimal RAMP_PVG
		{
			get
			{
				return _RAMP.RAMP_PVG;
			}
			set
			{
				if (IsValidRAMP_PVG(value))
				{
					_RAMP.RAMP_PVG = value;
					OnPropertyChanged("RAMP_PVG");
				}
			}
		}
		public decimal RAMP_PVR
		{
			get
			{
				return _RAMP.RAMP_PVR;
			}
			set
			{
				if (IsValidRAMP_PVR(value))
				{
					_RAMP.RAMP_PVR = value;
					OnPropertyChanged("RAMP_PVR");
				}
			}
		}
		public decimal RAMP_MSGL
		{
			get
			{
				return _RAMP.RAMP_MSGL;
			}
			set
			{
				if (IsValidRAMP_MSGL(value))
				{
					_RAMP.RAMP_MSGL = value;
					OnPropertyChanged("RAMP_MSGL");
				}
			}
		}
		public string RAMP_MSG
		{
			get
			{
				return _RAMP.RAMP_MSG;
			}
			set
			{
				if (IsValidRAMP_MSG(value))
				{
					_RAMP.RAMP_MSG = value;
					OnPropertyChanged("RAMP_MSG");
				}
			}
		}
		public UInt32 ID
		{
			get
			{
				return _RAMP.ID;
			}
			set
			{
				if (IsValidID(value))
				{
					_RAMP.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		#endregion

		#region Constants

		/// <summary>
		/// The validators hard-code these Min/Max limits multiplied by 1000. Increment 0.01 matches
		/// their multiple-of-10 check, so change both together. MaxParameterSize is the field width
		/// in the text command payload.
		/// </summary>
		public static decimal RAMP_EPT_Max { get { return Constants.RAMP_EPT_Max; } }
		public static decimal RAMP_EPT_Min { get { return Constants.RAMP_EPT_Min; } }
		public static decimal RAMP_EPT_Default { get { return Constants.RAMP_EPT_Default; } }
		public static decimal RAMP_EPT_Increment { get { return Constants.RAMP_EPT_Increment; } }
		public static byte RAMP_EPT_Precision { get { return 1; } }
		public static bool RAMP_EPT_ReadOnly { get { return false; } }
		public static UInt32 RAMP_EPT_ArrayCount { get { return 0; } }
		public static string RAMP_EPT_Description { get { return "End Point Type"; } }
		public static UInt32 RAMP_EPT_ParameterNumber { get { return Constants.RAMP_EPT_ParameterNumber; } }
		public static UInt32 RAMP_EPT_MaxParameterSize { get { return Constants.RAMP_EPT_MaxParameterSize; } }
		public static UInt32 RAMP_EPT_PropertyID { get { return Constants.RAMP_EPT_PropertyID; } }

		public static decimal RAMP_EPN_Max { get { return Constants.RAMP_EPN_Max; } }
		public static decimal RAMP_EPN_Min { get { return Constants.RAMP_EPN_Min; } }
		public static decimal RAMP_EPN_Default { get { return Constants.RAMP_EPN_Default; } }
		public static decimal RAMP_EPN_Increment { get { return Constants.RAMP_EPN_Increment; } }
		public static byte RAMP_EPN_Precision { get { return 1; } }
		public static bool RAMP_EPN_ReadOnly { get { return false; } }
		public static UInt32 RAMP_EPN_ArrayCount { get { return 0; } }
		public static string RAMP_EPN_Description { get { return "End Point Number"; } }
		public static UInt32 RAMP_EPN_ParameterNumber { get { return Constants.RAMP_EPN_ParameterNumber; } }
		public static UInt32 RAMP_EPN_MaxParameterSize { get { return Constants.RAMP_EPN_MaxParameterSize; } }
		public static UInt32 RAMP_EPN_PropertyID { get { return Constants.RAMP_EPN_PropertyID; } }

		public static decimal RAMP_PVG_Max { get { return Constants.RAMP_PVG_Max; } }
		public static decimal RAMP_PVG_Min { get { return Constants.RAMP_PVG_Min; } }
		public static decimal RAMP_PVG_Default { get { return Constants.RAMP_PVG_Default; } }
		public static decimal RAMP_PVG_Increment { get { return Constants.RAMP_PVG_Increment; } }
		public static byte RAMP_PVG_Precision { get { return 1; } }
		public static bool RAMP_PVG_ReadOnly { get { return false; } }
		public static UInt32 RAMP_PVG_ArrayCount { get { return 0; } }
		public static string RAMP_PVG_Description { get { return "Parameter Value - Gain"; } }
		public static UInt32 RAMP_PVG_ParameterNumber { get { return Constants.RAMP_PVG_ParameterNumber; } }
		public static UInt32 RAMP_PVG_MaxParameterSize { get { return Constants.RAMP_PVG_MaxParameterSize; } }
		public static UInt32 RAMP_PVG_PropertyID { get { return Constants.RAMP_PVG_PropertyID; } }

		public static decimal RAMP_PVR_Max { get { return Constants.RAMP_PVR_Max; } }
		public static decimal RAMP_PVR_Min { get { return Constants.RAMP_PVR_Min; } }
		public static decimal RAMP_PVR_Default { get { return Constants.RAMP_PVR_Default; } }
		public static decimal RAMP_PVR_Increment { get { return Constants.RAMP_PVR_Increment; } }
		public static byte RAMP_PVR_Precision { get { return 1; } }
		public static bool RAMP_PVR_ReadOnly { get { return false; } }
		public static UInt32 RAMP_PVR_ArrayCount { get { return 0; } }
		public static string RAMP_PVR_Description { get { return "Parameter Value - Rate"; } }
		public static UInt32 RAMP_PVR_ParameterNumber { get { return Constants.RAMP_PVR_ParameterNumber; } }
		public static UInt32 RAMP_PVR_MaxParameterSize { get { return Constants.RAMP_PVR_MaxParameterSize; } }
		public static UInt32 RAMP_PVR_PropertyID { get { return Constants.RAMP_PVR_PropertyID; } }

		public static decimal RAMP_MSGL_Max { get { return Constants.RAMP_MSGL_Max; } }
		public static decimal RAMP_MSGL_Min { get { return Constants.RAMP_MSGL_Min; } }
		public static decimal RAMP_MSGL_Default { get { return Constants.RAMP_MSGL_Default; } }
		public static decimal RAMP_MSGL_Increment { get { return Constants.RAMP_MSGL_Increment; } }
		public static byte RAMP_MSGL_Precision { get { return 1; } }
		public static bool RAMP_MSGL_ReadOnly { get { return false; } }
		public static UInt32 RAMP_MSGL_ArrayCount { get { return 0; } }
		public static string RAMP_MSGL_Description { get { return "Message Length"; } }
		public static UInt32 RAMP_MSGL_ParameterNumber { get { return Constants.RAMP_MSGL_ParameterNumber; } }
		public static UInt32 RAMP_MSGL_MaxParameterSize { get { return Constants.RAMP_MSGL_MaxParameterSize; } }
		public static UInt32 RAMP_MSGL_PropertyID { get { return Constants.RAMP_MSGL_PropertyID; } }

		/// <summary>
		/// IsValidRAMP_MSG checks the same 8192-character limit. The message has no
		/// fixed text width.
		/// </summary>
		public static UInt32 RAMP_MSG_Max { get { return Constants.RAMP_MSG_Max; } }
		public static UInt32 RAMP_MSG_Min { get { return Constants.RAMP_MSG_Min; } }
		public static UInt32 RAMP_MSG_Default { get { return Constants.RAMP_MSG_Default; } }
		public static UInt32 RAMP_MSG_Increment { get { return Constants.RAMP_MSG_Increment; } }
		public static byte RAMP_MSG_Precision { get { return 1; } }
		public static bool RAMP_MSG_ReadOnly { get { return false; } }
		public static UInt32 RAMP_MSG_ArrayCount { get { return 0; } }
		public static string RAMP_MSG_Description { get { return "Message"; } }
		public static UInt32 RAMP_MSG_ParameterNumber { get { return Constants.RAMP_MSG_ParameterNumber; } }
		public static UInt32 RAMP_MSG_MaxParameterSize { get { return Constants.RAMP_MSG_MaxParameterSize; } }
		public static UInt32 RAMP_MSG_PropertyID { get { return Constants.RAMP_MSG_PropertyID; } }


		/// <summary>
		/// IsValidID rejects only values above this, so every UInt32 up to it is accepted.
		/// </summary>
		public static UInt32 ID_Max { get { return Constants.ID_Max; } }
		public static UInt32 ID_Min { get { return Constants.ID_Min; } }
		public static UInt32 ID_Default { get { return Constants.ID_Default; } }
		public static UInt32 ID_Increment { get { return Constants.ID_Increment; } }
		public static byte ID_Precision { get { return 1; } }
		public static bool ID_ReadOnly { get { return false; } }
		public static UInt32 ID_ArrayCount { get { return 0; } }
		public static string ID_Description { get { return ""; } }
		public static UInt32 ID_ParameterNumber { get { return Constants.ID_ParameterNumber; } }
		public static UInt32 ID_MaxParameterSize { get { return Constants.ID_MaxParameterSize; } }
		public static UInt32 ID_PropertyID { get { return Constants.ID_PropertyID; } }

		#endregion

		#region From IRAMP

		/// <summary>
		/// Goes through the validating setters, and every default here is within range.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			RAMP_EPT = 0.0m;
			RAMP_EPN = 0.0m;
			RAMP_PVG = 0.0m;
			RAMP_PVR = 0.0m;
			RAMP_MSGL = 0.0m;
			RAMP_MSG = "";
			ID = 0;
		}
		/// <summary>
		/// Copies through the setters, so PropertyChanged fires once per field.
		/// </summary>
		public void SetValues(CRAMP ramp)
		{
			RAMP_EPT = ramp.RAMP_EPT;
			RAMP_EPN = ramp.RAMP_EPN;
			RAMP_PVG = ramp.RAMP_PVG;
			RAMP_PVR = ramp.RAMP_PVR;
			RAMP_MSGL = ramp.RAMP_MSGL;
			RAMP_MSG = ramp.RAMP_MSG;
			ID = ramp.ID;
		}

		/// <summary>
		/// Compares all seven fields: floats by exact equality and the message by ordinal string
		/// comparison.
		/// </summary>
		public override bool Equals(object other)
		{
			if (!(other is CRAMP)) return false;
			return
				_RAMP.RAMP_EPT == ((CRAMP)other)._RAMP.RAMP_EPT &&
				_RAMP.RAMP_EPN == ((CRAMP)other)._RAMP.RAMP_EPN &&
				_RAMP.RAMP_PVG == ((CRAMP)other)._RAMP.RAMP_PVG &&
				_RAMP.RAMP_PVR == ((CRAMP)other)._RAMP.RAMP_PVR &&
				_RAMP.RAMP_MSGL == ((CRAMP)other)._RAMP.RAMP_MSGL &&
				_RAMP.RAMP_MSG == ((CRAMP)other)._RAMP.RAMP_MSG &&
				_RAMP.ID == ((CRAMP)other)._RAMP.ID;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public virtual bool IsValid()
		{
			return
				IsValidRAMP_EPT(_RAMP.RAMP_EPT) ||
				IsValidRAMP_EPN(_RAMP.RAMP_EPN) ||
				IsValidRAMP_PVG(_RAMP.RAMP_PVG) ||
				IsValidRAMP_PVR(_RAMP.RAMP_PVR) ||
				IsValidRAMP_MSGL(_RAMP.RAMP_MSGL) ||
				IsValidRAMP_MSG(_RAMP.RAMP_MSG) ||
				IsValidID(_RAMP.ID);
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool result = true;

			// Type 0x9A is the only payload type SetPayloadData accepts.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.RAMP, 2);
			try
			{
				C1Packet.SPayload msgPayload = C1Packet.CreateStringPayload(_RAMP.RAMP_MSG, 0);

				UInt32 payloadBufferC1Index = 0;
				// Five 4-byte floats make 20 bytes, then come the string sub-payload and the
				// 4-byte ID. Example: a string payload length of 12 gives 20 + 12 + 4 = 36.
				UInt32 payloadLength = 20 + msgPayload.Header.PayloadLength + 4;
				payload.Payload = new byte[payloadLength];
				// The field order here must match SetPayloadData: EPT, EPN, PVG, PVR, MSGL,
				// message, ID.
				BitConverter.GetBytes((float)_RAMP.RAMP_EPT).CopyTo(payload.Payload, payloadBufferC1Index);
				payloadBufferC1Index += 4;
				BitConverter.GetBytes((float)_RAMP.RAMP_EPN).CopyTo(payload.Payload, payloadBufferC1Index);
				payloadBufferC1Index += 4;
				BitConverter.GetBytes((float)_RAMP.RAMP_PVG).CopyTo(payload.Payload, payloadBufferC1Index);
				payloadBufferC1Index += 4;
				BitConverter.GetBytes((float)_RAMP.RAMP_PVR).CopyTo(payload.Payload, payloadBufferC1Index);
				payloadBufferC1Index += 4;
				BitConverter.GetBytes((float)_RAMP.RAMP_MSGL).CopyTo(payload.Payload, payloadBufferC1Index);
				payloadBufferC1Index += 4;
				C1Packet.PayloadToByteArray(msgPayload).CopyTo(payload.Payload, payloadBufferC1Index);
				payloadBufferC1Index += msgPayload.Header.PayloadLength;
				BitConverter.GetBytes(_RAMP.ID).CopyTo(payload.Payload, payloadBufferC1Index);
				payloadBufferC1Index += 4;

				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				result = false;
			}
			return result;
		}
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool result = true;
			if (payload.Header.PayloadType == (uint)Constants.EDataType.RAMP)
			{
				try
				{
					UInt32 payloadBufferCurrentIndex = 0;

					// Decoded values go through the property setters. An out-of-range value is
					// dropped, the old value is kept, and the method still returns true. Any
					// exception, such as a short buffer, returns false with the earlier fields
					// already updated.
					RAMP_EPT = (decimal)BitConverter.ToSingle(payload.Payload, (Int32)payloadBufferCurrentIndex);
					payloadBufferCurrentIndex += 4;
					RAMP_EPN = (decimal)BitConverter.ToSingle(payload.Payload, (Int32)payloadBufferCurrentIndex);
					payloadBufferCurrentIndex += 4;
					RAMP_PVG = (decimal)BitConverter.ToSingle(payload.Payload, (Int32)payloadBufferCurrentIndex);
					payloadBufferCurrentIndex += 4;
					RAMP_PVR = (decimal)BitConverter.ToSingle(payload.Payload, (Int32)payloadBufferCurrentIndex);
					payloadBufferCurrentIndex += 4;
					RAMP_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (Int32)payloadBufferCurrentIndex);
					payloadBufferCurrentIndex += 4;
					C1Packet.SPayload newString = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadBufferCurrentIndex);
					RAMP_MSG = Encoding.UTF8.GetString(newString.Payload);
					// With isCopy the target keeps its own ID, but the index still advances past
					// the ID bytes.
					if (!isCopy)
						ID = BitConverter.ToUInt32(payload.Payload, (Int32)payloadBufferCurrentIndex);
					payloadBufferCurrentIndex += 4;
				}
				catch
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		public virtual void GetEPAConfigString(ref string configString)
		{
			String configSig = String.Format("{0},{1},", Constants.RAMP_BlockNumber, ID);

			GetEPAConfigString(configSig, ref configString);
		}
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			// Each line holds the prefix, sub-block 0, the parameter number and the value. The
			// parameter numbers 0-5 match the ParameterNumber constants. Example with ID 7 and EPT
			// 12.5: "<signet>,7,0,0,12.5" plus CRLF. Numbers use the current culture's format.
			// Lines are appended to configString, and no line is written for the ID.
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.RAMP_BlockNumber, Constants.RAMP_EPT_ParameterNumber, RAMP_EPT);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.RAMP_BlockNumber, Constants.RAMP_EPN_ParameterNumber, RAMP_EPN);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.RAMP_BlockNumber, Constants.RAMP_PVG_ParameterNumber, RAMP_PVG);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.RAMP_BlockNumber, Constants.RAMP_PVR_ParameterNumber, RAMP_PVR);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.RAMP_BlockNumber, Constants.RAMP_MSGL_ParameterNumber, RAMP_MSGL);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.RAMP_BlockNumber, Constants.RAMP_MSG_ParameterNumber, RAMP_MSG);
		}
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// This replaces configString instead of appending, and has no trailing comma.
			configString = String.Format("{0},{1}", Constants.RAMP_BlockNumber, ID);
		}
		public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
		{
			// Only sub-block 0 with parameters 0-5 produces output. Anything else leaves
			// macrostring unchanged.
			if (subBlockNumber == 0)
			{
				switch (parameterNumber)
				{
					case 0: macrostring = String.Format("{0},{1}", prefix, RAMP_EPT); break;
					case 1: macrostring = String.Format("{0},{1}", prefix, RAMP_EPN); break;
					case 2: macrostring = String.Format("{0},{1}", prefix, RAMP_PVG); break;
					case 3: macrostring = String.Format("{0},{1}", prefix, RAMP_PVR); break;
					case 4: macrostring = String.Format("{0},{1}", prefix, RAMP_MSGL); break;
					case 5: macrostring = String.Format("{0},{1}", prefix, RAMP_MSG); break;
				}
			}
		}

		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// Sum of the fixed text widths: 2 + 4 + 10 + 10 + 4 = 30. The message and ID add 0, so
			// the result is always "30" whatever the message holds.
			UInt32 length = RAMP_EPT_MaxParameterSize + RAMP_EPN_MaxParameterSize + RAMP_PVG_MaxParameterSize + RAMP_PVR_MaxParameterSize + RAMP_MSGL_MaxParameterSize + RAMP_MSG_MaxParameterSize + ID_MaxParameterSize;
			payloadLength = string.Format("{0}", length);
		}
		public virtual void GetEPACommandPayload(ref string payload)
		{
			// Each number is written with its MaxParameterSize as width (2, 4, 10, 10, 4),
			// followed by the message text. SetEPACommandPayload reads the same widths in the same
			// order.
			payload += C1Packet.ConvertNumberToString((double)RAMP_EPT, RAMP_EPT_MaxParameterSize, RAMP_EPT.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)RAMP_EPN, RAMP_EPN_MaxParameterSize, RAMP_EPN.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)RAMP_PVG, RAMP_PVG_MaxParameterSize, RAMP_PVG.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)RAMP_PVR, RAMP_PVR_MaxParameterSize, RAMP_PVR.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)RAMP_MSGL, RAMP_MSGL_MaxParameterSize, RAMP_MSGL.ToString().Length);
			payload += RAMP_MSG;
		}
		public virtual void SetEPACommandPayload(string payload)
		{
			int currentBufferIndex = 0;

			RAMP_EPT = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref currentBufferIndex, RAMP_EPT_MaxParameterSize));
			RAMP_EPN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref currentBufferIndex, RAMP_EPN_MaxParameterSize));
			RAMP_PVG = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref currentBufferIndex, RAMP_PVG_MaxParameterSize));
			RAMP_PVR = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref currentBufferIndex, RAMP_PVR_MaxParameterSize));
			RAMP_MSGL = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref currentBufferIndex, RAMP_MSGL_MaxParameterSize));
			// Everything after the numeric fields becomes the message, and MSGL does not bound it.
			RAMP_MSG = payload.Substring(currentBufferIndex);
		}

		#endregion

		#region Private Support Functions

		/// <summary>
		/// Works on the value times 1000, rounded to Int64. The result must lie within -9000..99000
		/// (-9 to 99) and be a multiple of 10, which allows at most two decimals. The exact maximum
		/// skips the multiple check. Example: 12.34 gives 12340 and passes, while 12.345 gives
		/// 12345 and fails.
		/// </summary>
		protected bool IsValidRAMP_EPT(decimal ramp_ept)
		{
			bool result = true;
			if (Convert.ToInt64(ramp_ept * 1000) < Convert.ToInt64(-9000) || Convert.ToInt64(ramp_ept * 1000) > Convert.ToInt64(99000))
				result = false;
			else if ((Convert.ToInt64(ramp_ept * 1000) % Convert.ToInt64(10) != 0) && ramp_ept != 99.0m)
				result = false;
			return result;
		}
		protected bool IsValidRAMP_EPN(decimal ramp_epn)
		{
			bool result = true;
			if (Convert.ToInt64(ramp_epn * 1000) < Convert.ToInt64(-999000) || Convert.ToInt64(ramp_epn * 1000) > Convert.ToInt64(9999000))
				result = false;
			else if ((Convert.ToInt64(ramp_epn * 1000) % Convert.ToInt64(10) != 0) && ramp_epn != 9999.0m)
				result = false;
			return result;
		}
		/// <summary>
		/// Same scaled check for -1e9 to 1e10. Convert.ToInt64 throws OverflowException for NaN, or
		/// for a value whose product with 1000 exceeds the Int64 range (about 9.2e15 before
		/// scaling). Such a value makes the setter throw instead of being ignored.
		/// </summary>
		protected bool IsValidRAMP_PVG(decimal ramp_pvg)
		{
			bool result = true;
			if (Convert.ToInt64(ramp_pvg * 1000) < Convert.ToInt64(-1e12f) || Convert.ToInt64(ramp_pvg * 1000) > Convert.ToInt64(1e13f))
				result = false;
			else if ((Convert.ToInt64(ramp_pvg * 1000) % Convert.ToInt64(10) != 0) && ramp_pvg != 1e10m)
				result = false;
			return result;
		}
		protected bool IsValidRAMP_PVR(decimal ramp_pvr)
		{
			bool result = true;
			if (Convert.ToInt64(ramp_pvr * 1000) < Convert.ToInt64(-1e12f) || Convert.ToInt64(ramp_pvr * 1000) > Convert.ToInt64(1e13f))
				result = false;
			else if ((Convert.ToInt64(ramp_pvr * 1000) % Convert.ToInt64(10) != 0) && ramp_pvr != 1e10m)
				result = false;
			return result;
		}
		protected bool IsValidRAMP_MSGL(decimal ramp_msgl)
		{
			bool result = true;
			if (Convert.ToInt64(ramp_msgl * 1000) < Convert.ToInt64(-999000) || Convert.ToInt64(ramp_msgl * 1000) > Convert.ToInt64(9999000))
				result = false;
			else if ((Convert.ToInt64(ramp_msgl * 1000) % Convert.ToInt64(10) != 0) && ramp_msgl != 9999.0m)
				result = false;
			return result;
		}
		/// <summary>
		/// Null is rejected. Lengths from 0 to 8192 are accepted, counted in UTF-16 code units
		/// rather than bytes.
		/// </summary>
		protected bool IsValidRAMP_MSG(string ramp_msg)
		{
			bool result = true;
			if (ramp_msg == null || ramp_msg.Length < 0 || ramp_msg.Length > 8192)
				result = false;
			return result;
		}
		protected bool IsValidID(UInt32 id)
		{
			bool result = true;
			if (id < 0 || id > 0xFFFFFF00)
				result = false;
			else if ((id - 0) % 1 != 0 && id != 0xFFFFFF00)
				result = false;
			return result;
		}

		#endregion

		#region Interface: INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(String name)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}

		#endregion

		#region Private Structures

		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SRAMP
		{
			public decimal RAMP_EPT;
			public decimal RAMP_EPN;
			public decimal RAMP_PVG;
			public decimal RAMP_PVR;
			public decimal RAMP_MSGL;
			public string RAMP_MSG;
			public UInt32 ID;
		}

		#endregion
	}
}
