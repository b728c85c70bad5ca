using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
	public class CRAMPINFORMATION : IRAMPINFORMATION, INotifyPropertyChanged
	{
		#region Fields

		private SRAMPINFORMATION _RAMPINFORMATION;

		#endregion

		#region Construction

		public CRAMPINFORMATION()
		{
			// The struct's string field starts null, so it gets a value before SetDefaultValues
			// runs the validating setters.
			_RAMPINFORMATION.RAMPINFORMATION_MSG = string.Empty;
			SetDefaultValues();
		}
		public CRAMPINFORMATION(CRAMPINFORMATION rampinformation) : this()
		{
			SetValues(rampinformation);
		}
		~CRAMPINFORMATION()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Every setter here ignores a value that fails validation, without an exception.
		/// PropertyChanged is raised only for accepted values.
		/// </summary>
		public decimal RAMPINFORMATION_EPT
		{
			get
			{
				return _RAMPINFORMATION.RAMPINFORMATION_EPT;
			}
			set
			{
				if (IsValidRAMPINFORMATION_EPT(value))
				{
					_RAMPINFORMATION.RAMPINFORMATION_EPT = value;
					OnPropertyChanged("RAMPINFORMATION_EPT");
				}
			}
		}
		public decimal RAMPINFORMATION_EPN
		{
			get
			{
				return _RAMPINFORMATION.RAMPINFORMATION_EPN;
			}
			set
			{
				if (IsValidRAMPINFORMATION_EPN(value))
				{
					_RAMPINFORMATION.RAMPINFORMATION_EPN = value;
					OnPropertyChanged("RAMPINFORMATION_EPN");
				}
			}
		}
		public decimal RAMPINFORMATION_PVG
		{
			get
			{
				return _RAMPINFORMATION.RAMPINFORMATION_PVG;
			}
			set
			{
				if (IsValidRAMPINFORMATION_PVG(value))
				{
					_RAMPINFORMATION.RAMPINFORMATION_PVG = value;
					OnPropertyChanged("RAMPINFORMATION_PVG");
				}
			}
		}
		public decimal RAMPINFORMATION_PVR
		{
			get
			{
				return _RAMPINFORMATION.RAMPINFORMATION_PVR;
			}
			set
			{
				if (IsValidRAMPINFORMATION_PVR(value))
				{
					_RAMPINFORMATION.RAMPINFORMATION_PVR = value;
					OnPropertyChanged("RAMPINFORMATION_PVR");
				}
			}
		}
		public decimal RAMPINFORMATION_MSGL
		{
			get
			{
				return _RAMPINFORMATION.RAMPINFORMATION_MSGL;
			}
			set
			{
				if (IsValidRAMPINFORMATION_MSGL(value))
				{
					_RAMPINFORMATION.RAMPINFORMATION_MSGL = value;
					OnPropertyChanged("RAMPINFORMATION_MSGL");
				}
			}
		}
		public string RAMPINFORMATION_MSG
		{
			get
			{
				return _RAMPINFORMATION.RAMPINFORMATION_MSG;
			}
			set
			{
				if (IsValidRAMPINFORMATION_MSG(value))
				{
					_RAMPINFORMATION.RAMPINFORMATION_MSG = value;
					OnPropertyChanged("RAMPINFORMATION_MSG");
				}
			}
		}
		public UInt32 ID
		{
			get
			{
				return _RAMPINFORMATION.ID;
			}
			set
			{
				if (IsValidID(value))
				{
					_RAMPINFORMATION.ID = value;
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
		public static decimal RAMPINFORMATION_EPT_Max { get { return Constants.RAMPINFORMATION_EPT_Max; } }
		public static decimal RAMPINFORMATION_EPT_Min { get { return Constants.RAMPINFORMATION_EPT_Min; } }
		public static decimal RAMPINFORMATION_EPT_Default { get { return Constants.RAMPINFORMATION_EPT_Default; } }
		public static decimal RAMPINFORMATION_EPT_Increment { get { return Constants.RAMPINFORMATION_EPT_Increment; } }
		public static byte RAMPINFORMATION_EPT_Precision { get { return 1; } }
		public static bool RAMPINFORMATION_EPT_ReadOnly { get { return false; } }
		public static UInt32 RAMPINFORMATION_EPT_ArrayCount { get { return 0; } }
		public static string RAMPINFORMATION_EPT_Description { get { return "End Point Type"; } }
		public static UInt32 RAMPINFORMATION_EPT_ParameterNumber { get { return Constants.RAMPINFORMATION_EPT_ParameterNumber; } }
		public static UInt32 RAMPINFORMATION_EPT_MaxParameterSize { get { return Constants.RAMPINFORMATION_EPT_MaxParameterSize; } }
		public static UInt32 RAMPINFORMATION_EPT_PropertyID { get { return Constants.RAMPINFORMATION_EPT_PropertyID; } }

		public static decimal RAMPINFORMATION_EPN_Max { get { return Constants.RAMPINFORMATION_EPN_Max; } }
		public static decimal RAMPINFORMATION_EPN_Min { get { return Constants.RAMPINFORMATION_EPN_Min; } }
		public static decimal RAMPINFORMATION_EPN_Default { get { return Constants.RAMPINFORMATION_EPN_Default; } }
		public static decimal RAMPINFORMATION_EPN_Increment { get { return Constants.RAMPINFORMATION_EPN_Increment; } }
		public static byte RAMPINFORMATION_EPN_Precision { get { return 1; } }
		public static bool RAMPINFORMATION_EPN_ReadOnly { get { return false; } }
		public static UInt32 RAMPINFORMATION_EPN_ArrayCount { get { return 0; } }
		public static string RAMPINFORMATION_EPN_Description { get { return "End Point Number"; } }
		public static UInt32 RAMPINFORMATION_EPN_ParameterNumber { get { return Constants.RAMPINFORMATION_EPN_ParameterNumber; } }
		public static UInt32 RAMPINFORMATION_EPN_MaxParameterSize { get { return Constants.RAMPINFORMATION_EPN_MaxParameterSize; } }
		public static UInt32 RAMPINFORMATION_EPN_PropertyID { get { return Constants.RAMPINFORMATION_EPN_PropertyID; } }

		public static decimal RAMPINFORMATION_PVG_Max { get { return Constants.RAMPINFORMATION_PVG_Max; } }
		public static decimal RAMPINFORMATION_PVG_Min { get { return Constants.RAMPINFORMATION_PVG_Min; } }
		public static decimal RAMPINFORMATION_PVG_Default { get { return Constants.RAMPINFORMATION_PVG_Default; } }
		public static decimal RAMPINFORMATION_PVG_Increment { get { return Constants.RAMPINFORMATION_PVG_Increment; } }
		public static byte RAMPINFORMATION_PVG_Precision { get { return 1; } }
		public static bool RAMPINFORMATION_PVG_ReadOnly { get { return false; } }
		public static UInt32 RAMPINFORMATION_PVG_ArrayCount { get { return 0; } }
		public static string RAMPINFORMATION_PVG_Description { get { return "Parameter Value - Gain"; } }
		public static UInt32 RAMPINFORMATION_PVG_ParameterNumber { get { return Constants.RAMPINFORMATION_PVG_ParameterNumber; } }
		public static UInt32 RAMPINFORMATION_PVG_MaxParameterSize { get { return Constants.RAMPINFORMATION_PVG_MaxParameterSize; } }
		public static UInt32 RAMPINFORMATION_PVG_PropertyID { get { return Constants.RAMPINFORMATION_PVG_PropertyID; } }

		public static decimal RAMPINFORMATION_PVR_Max { get { return Constants.RAMPINFORMATION_PVR_Max; } }
		public static decimal RAMPINFORMATION_PVR_Min { get { return Constants.RAMPINFORMATION_PVR_Min; } }
		public static decimal RAMPINFORMATION_PVR_Default { get { return Constants.RAMPINFORMATION_PVR_Default; } }
		public static decimal RAMPINFORMATION_PVR_Increment { get { return Constants.RAMPINFORMATION_PVR_Increment; } }
		public static byte RAMPINFORMATION_PVR_Precision { get { return 1; } }
		public static bool RAMPINFORMATION_PVR_ReadOnly { get { return false; } }
		public static UInt32 RAMPINFORMATION_PVR_ArrayCount { get { return 0; } }
		public static string RAMPINFORMATION_PVR_Description { get { return "Parameter Value - Rate"; } }
		public static UInt32 RAMPINFORMATION_PVR_ParameterNumber { get { return Constants.RAMPINFORMATION_PVR_ParameterNumber; } }
		public static UInt32 RAMPINFORMATION_PVR_MaxParameterSize { get { return Constants.RAMPINFORMATION_PVR_MaxParameterSize; } }
		public static UInt32 RAMPINFORMATION_PVR_PropertyID { get { return Constants.RAMPINFORMATION_PVR_PropertyID; } }

		public static decimal RAMPINFORMATION_MSGL_Max { get { return Constants.RAMPINFORMATION_MSGL_Max; } }
		public static decimal RAMPINFORMATION_MSGL_Min { get { return Constants.RAMPINFORMATION_MSGL_Min; } }
		public static decimal RAMPINFORMATION_MSGL_Default { get { return Constants.RAMPINFORMATION_MSGL_Default; } }
		public static decimal RAMPINFORMATION_MSGL_Increment { get { return Constants.RAMPINFORMATION_MSGL_Increment; } }
		public static byte RAMPINFORMATION_MSGL_Precision { get { return 1; } }
		public static bool RAMPINFORMATION_MSGL_ReadOnly { get { return false; } }
		public static UInt32 RAMPINFORMATION_MSGL_ArrayCount { get { return 0; } }
		public static string RAMPINFORMATION_MSGL_Description { get { return "Message Length"; } }
		public static UInt32 RAMPINFORMATION_MSGL_ParameterNumber { get { return Constants.RAMPINFORMATION_MSGL_ParameterNumber; } }
		public static UInt32 RAMPINFORMATION_MSGL_MaxParameterSize { get { return Constants.RAMPINFORMATION_MSGL_MaxParameterSize; } }
		public static UInt32 RAMPINFORMATION_MSGL_PropertyID { get { return Constants.RAMPINFORMATION_MSGL_PropertyID; } }

		/// <summary>
		/// IsValidRAMPINFORMATION_MSG checks the same 8192-character limit. The message has no
		/// fixed text width.
		/// </summary>
		public static UInt32 RAMPINFORMATION_MSG_Max { get { return Constants.RAMPINFORMATION_MSG_Max; } }
		public static UInt32 RAMPINFORMATION_MSG_Min { get { return Constants.RAMPINFORMATION_MSG_Min; } }
		public static UInt32 RAMPINFORMATION_MSG_Default { get { return Constants.RAMPINFORMATION_MSG_Default; } }
		public static UInt32 RAMPINFORMATION_MSG_Increment { get { return Constants.RAMPINFORMATION_MSG_Increment; } }
		public static byte RAMPINFORMATION_MSG_Precision { get { return 1; } }
		public static bool RAMPINFORMATION_MSG_ReadOnly { get { return false; } }
		public static UInt32 RAMPINFORMATION_MSG_ArrayCount { get { return 0; } }
		public static string RAMPINFORMATION_MSG_Description { get { return "Message"; } }
		public static UInt32 RAMPINFORMATION_MSG_ParameterNumber { get { return Constants.RAMPINFORMATION_MSG_ParameterNumber; } }
		public static UInt32 RAMPINFORMATION_MSG_MaxParameterSize { get { return Constants.RAMPINFORMATION_MSG_MaxParameterSize; } }
		public static UInt32 RAMPINFORMATION_MSG_PropertyID { get { return Constants.RAMPINFORMATION_MSG_PropertyID; } }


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

		#region From IRAMPINFORMATION

		/// <summary>
		/// Goes through the validating setters, and every default here is within range.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			RAMPINFORMATION_EPT = 0.0m;
			RAMPINFORMATION_EPN = 0.0m;
			RAMPINFORMATION_PVG = 0.0m;
			RAMPINFORMATION_PVR = 0.0m;
			RAMPINFORMATION_MSGL = 0.0m;
			RAMPINFORMATION_MSG = "";
			ID = 0;
		}
		/// <summary>
		/// Copies through the setters, so PropertyChanged fires once per field.
		/// </summary>
		public void SetValues(CRAMPINFORMATION rampinformation)
		{
			RAMPINFORMATION_EPT = rampinformation.RAMPINFORMATION_EPT;
			RAMPINFORMATION_EPN = rampinformation.RAMPINFORMATION_EPN;
			RAMPINFORMATION_PVG = rampinformation.RAMPINFORMATION_PVG;
			RAMPINFORMATION_PVR = rampinformation.RAMPINFORMATION_PVR;
			RAMPINFORMATION_MSGL = rampinformation.RAMPINFORMATION_MSGL;
			RAMPINFORMATION_MSG = rampinformation.RAMPINFORMATION_MSG;
			ID = rampinformation.ID;
		}

		/// <summary>
		/// Compares all seven fields: floats by exact equality and the message by ordinal string
		/// comparison.
		/// </summary>
		public override bool Equals(object other)
		{
			if (!(other is CRAMPINFORMATION)) return false;
			return
				_RAMPINFORMATION.RAMPINFORMATION_EPT == ((CRAMPINFORMATION)other)._RAMPINFORMATION.RAMPINFORMATION_EPT &&
				_RAMPINFORMATION.RAMPINFORMATION_EPN == ((CRAMPINFORMATION)other)._RAMPINFORMATION.RAMPINFORMATION_EPN &&
				_RAMPINFORMATION.RAMPINFORMATION_PVG == ((CRAMPINFORMATION)other)._RAMPINFORMATION.RAMPINFORMATION_PVG &&
				_RAMPINFORMATION.RAMPINFORMATION_PVR == ((CRAMPINFORMATION)other)._RAMPINFORMATION.RAMPINFORMATION_PVR &&
				_RAMPINFORMATION.RAMPINFORMATION_MSGL == ((CRAMPINFORMATION)other)._RAMPINFORMATION.RAMPINFORMATION_MSGL &&
				_RAMPINFORMATION.RAMPINFORMATION_MSG == ((CRAMPINFORMATION)other)._RAMPINFORMATION.RAMPINFORMATION_MSG &&
				_RAMPINFORMATION.ID == ((CRAMPINFORMATION)other)._RAMPINFORMATION.ID;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public virtual bool IsValid()
		{
			return
				IsValidRAMPINFORMATION_EPT(_RAMPINFORMATION.RAMPINFORMATION_EPT) ||
				IsValidRAMPINFORMATION_EPN(_RAMPINFORMATION.RAMPINFORMATION_EPN) ||
				IsValidRAMPINFORMATION_PVG(_RAMPINFORMATION.RAMPINFORMATION_PVG) ||
				IsValidRAMPINFORMATION_PVR(_RAMPINFORMATION.RAMPINFORMATION_PVR) ||
				IsValidRAMPINFORMATION_MSGL(_RAMPINFORMATION.RAMPINFORMATION_MSGL) ||
				IsValidRAMPINFORMATION_MSG(_RAMPINFORMATION.RAMPINFORMATION_MSG) ||
				IsValidID(_RAMPINFORMATION.ID);
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool result = true;

			// Type 0x9B is the only payload type SetPayloadData accepts.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.RAMPINFORMATION, 2);
			try
			{
				C1Packet.SPayload msgPayload = C1Packet.CreateStringPayload(_RAMPINFORMATION.RAMPINFORMATION_MSG, 0);

				UInt32 payloadBufferC1Index = 0;
				// Five 4-byte floats make 20 bytes, then come the string sub-payload and the
				// 4-byte ID. Example: a string payload length of 12 gives 20 + 12 + 4 = 36.
				UInt32 payloadLength = 20 + msgPayload.Header.PayloadLength + 4;
				payload.Payload = new byte[payloadLength];
				// The field order here must match SetPayloadData: EPT, EPN, PVG, PVR, MSGL,
				// message, ID.
				BitConverter.GetBytes((float)_RAMPINFORMATION.RAMPINFORMATION_EPT).CopyTo(payload.Payload, payloadBufferC1Index);
				payloadBufferC1Index += 4;
				BitConverter.GetBytes((float)_RAMPINFORMATION.RAMPINFORMATION_EPN).CopyTo(payload.Payload, payloadBufferC1Index);
				payloadBufferC1Index += 4;
				BitConverter.GetBytes((float)_RAMPINFORMATION.RAMPINFORMATION_PVG).CopyTo(payload.Payload, payloadBufferC1Index);
				payloadBufferC1Index += 4;
				BitConverter.GetBytes((float)_RAMPINFORMATION.RAMPINFORMATION_PVR).CopyTo(payload.Payload, payloadBufferC1Index);
				payloadBufferC1Index += 4;
				BitConverter.GetBytes((float)_RAMPINFORMATION.RAMPINFORMATION_MSGL).CopyTo(payload.Payload, payloadBufferC1Index);
				payloadBufferC1Index += 4;
				C1Packet.PayloadToByteArray(msgPayload).CopyTo(payload.Payload, payloadBufferC1Index);
				payloadBufferC1Index += msgPayload.Header.PayloadLength;
				BitConverter.GetBytes(_RAMPINFORMATION.ID).CopyTo(payload.Payload, payloadBufferC1Index);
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
			if (payload.Header.PayloadType == (uint)Constants.EDataType.RAMPINFORMATION)
			{
				try
				{
					UInt32 payloadBufferCurrentIndex = 0;

					// Decoded values go through the property setters. An out-of-range value is
					// dropped, the old value is kept, and the method still returns true. Any
					// exception, such as a short buffer, returns false with the earlier fields
					// already updated.
					RAMPINFORMATION_EPT = (decimal)BitConverter.ToSingle(payload.Payload, (Int32)payloadBufferCurrentIndex);
					payloadBufferCurrentIndex += 4;
					RAMPINFORMATION_EPN = (decimal)BitConverter.ToSingle(payload.Payload, (Int32)payloadBufferCurrentIndex);
					payloadBufferCurrentIndex += 4;
					RAMPINFORMATION_PVG = (decimal)BitConverter.ToSingle(payload.Payload, (Int32)payloadBufferCurrentIndex);
					payloadBufferCurrentIndex += 4;
					RAMPINFORMATION_PVR = (decimal)BitConverter.ToSingle(payload.Payload, (Int32)payloadBufferCurrentIndex);
					payloadBufferCurrentIndex += 4;
					RAMPINFORMATION_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (Int32)payloadBufferCurrentIndex);
					payloadBufferCurrentIndex += 4;
					C1Packet.SPayload newString = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadBufferCurrentIndex);
					RAMPINFORMATION_MSG = Encoding.UTF8.GetString(newString.Payload);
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
			String configSig = String.Format("{0},{1},", Constants.RAMPINFORMATION_BlockNumber, ID);

			GetEPAConfigString(configSig, ref configString);
		}
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			// Each line holds the prefix, sub-block 0, the parameter number and the value. The
			// parameter numbers 0-5 match the ParameterNumber constants. Example with ID 7 and EPT
			// 12.5: "<signet>,7,0,0,12.5" plus CRLF. Numbers use the current culture's format.
			// Lines are appended to configString, and no line is written for the ID.
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.RAMPINFORMATION_BlockNumber, Constants.RAMPINFORMATION_EPT_ParameterNumber, RAMPINFORMATION_EPT);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.RAMPINFORMATION_BlockNumber, Constants.RAMPINFORMATION_EPN_ParameterNumber, RAMPINFORMATION_EPN);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.RAMPINFORMATION_BlockNumber, Constants.RAMPINFORMATION_PVG_ParameterNumber, RAMPINFORMATION_PVG);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.RAMPINFORMATION_BlockNumber, Constants.RAMPINFORMATION_PVR_ParameterNumber, RAMPINFORMATION_PVR);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.RAMPINFORMATION_BlockNumber, Constants.RAMPINFORMATION_MSGL_ParameterNumber, RAMPINFORMATION_MSGL);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.RAMPINFORMATION_BlockNumber, Constants.RAMPINFORMATION_MSG_ParameterNumber, RAMPINFORMATION_MSG);
		}
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// This replaces configString instead of appending, and has no trailing comma.
			configString = String.Format("{0},{1}", Constants.RAMPINFORMATION_BlockNumber, ID);
		}
		public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
		{
			// Only sub-block 0 with parameters 0-5 produces output. Anything else leaves
			// macrostring unchanged.
			if (subBlockNumber == 0)
			{
				switch (parameterNumber)
				{
					case 0: macrostring = String.Format("{0},{1}", prefix, RAMPINFORMATION_EPT); break;
					case 1: macrostring = String.Format("{0},{1}", prefix, RAMPINFORMATION_EPN); break;
					case 2: macrostring = String.Format("{0},{1}", prefix, RAMPINFORMATION_PVG); break;
					case 3: macrostring = String.Format("{0},{1}", prefix, RAMPINFORMATION_PVR); break;
					case 4: macrostring = String.Format("{0},{1}", prefix, RAMPINFORMATION_MSGL); break;
					case 5: macrostring = String.Format("{0},{1}", prefix, RAMPINFORMATION_MSG); break;
				}
			}
		}

		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// Sum of the fixed text widths: 2 + 4 + 10 + 10 + 4 = 30. The message and ID add 0, so
			// the result is always "30" whatever the message holds.
			UInt32 length = RAMPINFORMATION_EPT_MaxParameterSize + RAMPINFORMATION_EPN_MaxParameterSize + RAMPINFORMATION_PVG_MaxParameterSize + RAMPINFORMATION_PVR_MaxParameterSize + RAMPINFORMATION_MSGL_MaxParameterSize + RAMPINFORMATION_MSG_MaxParameterSize + ID_MaxParameterSize;
			payloadLength = string.Format("{0}", length);
		}
		public virtual void GetEPACommandPayload(ref string payload)
		{
			// Each number is written with its MaxParameterSize as width (2, 4, 10, 10, 4),
			// followed by the message text. SetEPACommandPayload reads the same widths in the same
			// order.
			payload += C1Packet.ConvertNumberToString((double)RAMPINFORMATION_EPT, RAMPINFORMATION_EPT_MaxParameterSize, RAMPINFORMATION_EPT.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)RAMPINFORMATION_EPN, RAMPINFORMATION_EPN_MaxParameterSize, RAMPINFORMATION_EPN.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)RAMPINFORMATION_PVG, RAMPINFORMATION_PVG_MaxParameterSize, RAMPINFORMATION_PVG.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)RAMPINFORMATION_PVR, RAMPINFORMATION_PVR_MaxParameterSize, RAMPINFORMATION_PVR.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)RAMPINFORMATION_MSGL, RAMPINFORMATION_MSGL_MaxParameterSize, RAMPINFORMATION_MSGL.ToString().Length);
			payload += RAMPINFORMATION_MSG;
		}
		public virtual void SetEPACommandPayload(string payload)
		{
			int currentBufferIndex = 0;

			RAMPINFORMATION_EPT = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref currentBufferIndex, RAMPINFORMATION_EPT_MaxParameterSize));
			RAMPINFORMATION_EPN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref currentBufferIndex, RAMPINFORMATION_EPN_MaxParameterSize));
			RAMPINFORMATION_PVG = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref currentBufferIndex, RAMPINFORMATION_PVG_MaxParameterSize));
			RAMPINFORMATION_PVR = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref currentBufferIndex, RAMPINFORMATION_PVR_MaxParameterSize));
			RAMPINFORMATION_MSGL = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref currentBufferIndex, RAMPINFORMATION_MSGL_MaxParameterSize));
			// Everything after the numeric fields becomes the message, and MSGL does not bound it.
			RAMPINFORMATION_MSG = payload.Substring(currentBufferIndex);
		}

		#endregion

		#region Private Support Functions

		/// <summary>
		/// Works on the value times 1000, rounded to Int64. The result must lie within -9000..99000
		/// (-9 to 99) and be a multiple of 10, which allows at most two decimals. The exact maximum
		/// skips the multiple check. Example: 12.34 gives 12340 and passes, while 12.345 gives
		/// 12345 and fails.
		/// </summary>
		protected bool IsValidRAMPINFORMATION_EPT(decimal rampinformation_ept)
		{
			bool result = true;
			if (Convert.ToInt64(rampinformation_ept * 1000) < Convert.ToInt64(-9000) || Convert.ToInt64(rampinformation_ept * 1000) > Convert.ToInt64(99000))
				result = false;
			else if ((Convert.ToInt64(rampinformation_ept * 1000) % Convert.ToInt64(10) != 0) && rampinformation_ept != 99.0m)
				result = false;
			return result;
		}
		protected bool IsValidRAMPINFORMATION_EPN(decimal rampinformation_epn)
		{
			bool result = true;
			if (Convert.ToInt64(rampinformation_epn * 1000) < Convert.ToInt64(-999000) || Convert.ToInt64(rampinformation_epn * 1000) > Convert.ToInt64(9999000))
				result = false;
			else if ((Convert.ToInt64(rampinformation_epn * 1000) % Convert.ToInt64(10) != 0) && rampinformation_epn != 9999.0m)
				result = false;
			return result;
		}
		/// <summary>
		/// Same scaled check for -1e9 to 1e10. Convert.ToInt64 throws OverflowException for NaN, or
		/// for a value whose product with 1000 exceeds the Int64 range (about 9.2e15 before
		/// scaling). Such a value makes the setter throw instead of being ignored.
		/// </summary>
		protected bool IsValidRAMPINFORMATION_PVG(decimal rampinformation_pvg)
		{
			bool result = true;
			if (Convert.ToInt64(rampinformation_pvg * 1000) < Convert.ToInt64(-1e12f) || Convert.ToInt64(rampinformation_pvg * 1000) > Convert.ToInt64(1e13f))
				result = false;
			else if ((Convert.ToInt64(rampinformation_pvg * 1000) % Convert.ToInt64(10) != 0) && rampinformation_pvg != 1e10m)
				result = false;
			return result;
		}
		protected bool IsValidRAMPINFORMATION_PVR(decimal rampinformation_pvr)
		{
			bool result = true;
			if (Convert.ToInt64(rampinformation_pvr * 1000) < Convert.ToInt64(-1e12f) || Convert.ToInt64(rampinformation_pvr * 1000) > Convert.ToInt64(1e13f))
				result = false;
			else if ((Convert.ToInt64(rampinformation_pvr * 1000) % Convert.ToInt64(10) != 0) && rampinformation_pvr != 1e10m)
				result = false;
			return result;
		}
		protected bool IsValidRAMPINFORMATION_MSGL(decimal rampinformation_msgl)
		{
			bool result = true;
			if (Convert.ToInt64(rampinformation_msgl * 1000) < Convert.ToInt64(-999000) || Convert.ToInt64(rampinformation_msgl * 1000) > Convert.ToInt64(9999000))
				result = false;
			else if ((Convert.ToInt64(rampinformation_msgl * 1000) % Convert.ToInt64(10) != 0) && rampinformation_msgl != 9999.0m)
				result = false;
			return result;
		}
		/// <summary>
		/// Null is rejected. Lengths from 0 to 8192 are accepted, counted in UTF-16 code units
		/// rather than bytes.
		/// </summary>
		protected bool IsValidRAMPINFORMATION_MSG(string rampinformation_msg)
		{
			bool result = true;
			if (rampinformation_msg == null || rampinformation_msg.Length < 0 || rampinformation_msg.Length > 8192)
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
		private struct SRAMPINFORMATION
		{
			public decimal RAMPINFORMATION_EPT;
			public decimal RAMPINFORMATION_EPN;
			public decimal RAMPINFORMATION_PVG;
			public decimal RAMPINFORMATION_PVR;
			public decimal RAMPINFORMATION_MSGL;
			public string RAMPINFORMATION_MSG;
			public UInt32 ID;
		}

		#endregion
	}
}
