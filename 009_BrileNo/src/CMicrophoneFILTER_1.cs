using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace BrileNo
{
	/// <summary>
	/// Backing store for the properties. The packet methods write each field explicitly, so this
	/// layout does not set the wire format.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
	struct SMicrophoneFILTER_1
	{
		public byte FILTER_1_TYPE;
		public decimal FILTER_1_FCY;
		public decimal FILTER_1_GAIN;
		public decimal FILTER_1_BW;
		public byte FILTER_1_BYPASS;
		public string FILTER_1_ALL;
		public UInt32 ID;
	}

	/// <summary>
	/// 
	/// COMPLEX OBJECT
	/// 
	/// EQ filter settings for microphone channel #1
	/// </summary>
	public class CMicrophoneFILTER_1 : IMicrophoneFILTER_1,  INotifyPropertyChanged
	{
		#region Members

		private SMicrophoneFILTER_1 _MicrophoneFILTER_1;

		#endregion // Members

		#region Constructors/Destructors

		public CMicrophoneFILTER_1()
		{
			// Gives the string a non-null value before the virtual SetDefaultValues runs. An
			// override that skips FILTER_1_ALL therefore still leaves it empty rather than null.
			_MicrophoneFILTER_1.FILTER_1_ALL = String.Empty;
			SetDefaultValues();
		}

		public CMicrophoneFILTER_1(CMicrophoneFILTER_1 microphonefilter_1)
			: this()
		{
			// Defaults are set first by this(). Values are then copied through the setters, so
			// they are validated again. A null argument throws NullReferenceException.
			SetValues(microphonefilter_1);
		}

		~CMicrophoneFILTER_1()
		{
		}

		#endregion // Constructors/Destructors

		#region Properties

		public byte FILTER_1_TYPE
		{
			get { return _MicrophoneFILTER_1.FILTER_1_TYPE; }
			// An out-of-range value is ignored with no exception and no PropertyChanged. The event
			// fires on every accepted write, even one that leaves the value unchanged.
			set { if (IsValidFILTER_1_TYPE(value)) { _MicrophoneFILTER_1.FILTER_1_TYPE = value; OnPropertyChanged("FILTER_1_TYPE"); } }
		}
		public decimal FILTER_1_FCY
		{
			get { return _MicrophoneFILTER_1.FILTER_1_FCY; }
			set { if (IsValidFILTER_1_FCY(value)) { _MicrophoneFILTER_1.FILTER_1_FCY = value; OnPropertyChanged("FILTER_1_FCY"); } }
		}
		public decimal FILTER_1_GAIN
		{
			get { return _MicrophoneFILTER_1.FILTER_1_GAIN; }
			set { if (IsValidFILTER_1_GAIN(value)) { _MicrophoneFILTER_1.FILTER_1_GAIN = value; OnPropertyChanged("FILTER_1_GAIN"); } }
		}
		public decimal FILTER_1_BW
		{
			get { return _MicrophoneFILTER_1.FILTER_1_BW; }
			set { if (IsValidFILTER_1_BW(value)) { _MicrophoneFILTER_1.FILTER_1_BW = value; OnPropertyChanged("FILTER_1_BW"); } }
		}
		public byte FILTER_1_BYPASS
		{
			get { return _MicrophoneFILTER_1.FILTER_1_BYPASS; }
			set { if (IsValidFILTER_1_BYPASS(value)) { _MicrophoneFILTER_1.FILTER_1_BYPASS = value; OnPropertyChanged("FILTER_1_BYPASS"); } }
		}
		public string FILTER_1_ALL
		{
			get { return _MicrophoneFILTER_1.FILTER_1_ALL; }
			set { if (IsValidFILTER_1_ALL(value)) { _MicrophoneFILTER_1.FILTER_1_ALL = value; OnPropertyChanged("FILTER_1_ALL"); } }
		}
		public UInt32 ID
		{
			get { return _MicrophoneFILTER_1.ID; }
			set { if (IsValidID(value)) { _MicrophoneFILTER_1.ID = value; OnPropertyChanged("ID"); } }
		}

		#endregion // Properties

		#region Statics

		/// <summary>
		/// These limits repeat the literals in the validity helpers below, so change both together.
		/// </summary>
		public static byte FILTER_1_TYPE_Max { get { return Constants.FILTER_1_TYPE_Max; } }
		public static byte FILTER_1_TYPE_Min { get { return Constants.FILTER_1_TYPE_Min; } }
		public static byte FILTER_1_TYPE_Default { get { return Constants.FILTER_1_TYPE_Default; } }
		public static byte FILTER_1_TYPE_Increment { get { return Constants.FILTER_1_TYPE_Increment; } }
		public static byte FILTER_1_TYPE_Precision { get { return 1; } }
		public static bool FILTER_1_TYPE_ReadOnly { get { return false; } }
		public static UInt32 FILTER_1_TYPE_ArrayCount { get { return 0; } }
		public static string FILTER_1_TYPE_Description { get { return "TYPE"; } }
		public static UInt32 FILTER_1_TYPE_ParameterNumber { get { return Constants.FILTER_1_TYPE_ParameterNumber; } }
		/// <summary>
		/// The MaxParameterSize values are the fixed field widths of the command payload. Their sum
		/// is the length reported by GetEPAPayloadLength.
		/// </summary>
		public static UInt32 FILTER_1_TYPE_MaxParameterSize { get { return Constants.FILTER_1_TYPE_MaxParameterSize; } }
		public static UInt32 FILTER_1_TYPE_PropertyID { get { return Constants.FILTER_1_TYPE_PropertyID; } }
		public static decimal FILTER_1_FCY_Max { get { return Constants.FILTER_1_FCY_Max; } }
		public static decimal FILTER_1_FCY_Min { get { return Constants.FILTER_1_FCY_Min; } }
		public static decimal FILTER_1_FCY_Default { get { return Constants.FILTER_1_FCY_Default; } }
		public static decimal FILTER_1_FCY_Increment { get { return Constants.FILTER_1_FCY_Increment; } }
		public static byte FILTER_1_FCY_Precision { get { return 2; } }
		public static bool FILTER_1_FCY_ReadOnly { get { return false; } }
		public static UInt32 FILTER_1_FCY_ArrayCount { get { return 0; } }
		public static string FILTER_1_FCY_Description { get { return "FCY"; } }
		public static UInt32 FILTER_1_FCY_ParameterNumber { get { return Constants.FILTER_1_FCY_ParameterNumber; } }
		public static UInt32 FILTER_1_FCY_MaxParameterSize { get { return Constants.FILTER_1_FCY_MaxParameterSize; } }
		public static UInt32 FILTER_1_FCY_PropertyID { get { return Constants.FILTER_1_FCY_PropertyID; } }
		public static decimal FILTER_1_GAIN_Max { get { return Constants.FILTER_1_GAIN_Max; } }
		public static decimal FILTER_1_GAIN_Min { get { return Constants.FILTER_1_GAIN_Min; } }
		public static decimal FILTER_1_GAIN_Default { get { return Constants.FILTER_1_GAIN_Default; } }
		public static decimal FILTER_1_GAIN_Increment { get { return Constants.FILTER_1_GAIN_Increment; } }
		public static byte FILTER_1_GAIN_Precision { get { return 2; } }
		public static bool FILTER_1_GAIN_ReadOnly { get { return false; } }
		public static UInt32 FILTER_1_GAIN_ArrayCount { get { return 0; } }
		public static string FILTER_1_GAIN_Description { get { return "GAIN"; } }
		public static UInt32 FILTER_1_GAIN_ParameterNumber { get { return Constants.FILTER_1_GAIN_ParameterNumber; } }
		public static UInt32 FILTER_1_GAIN_MaxParameterSize { get { return Constants.FILTER_1_GAIN_MaxParameterSize; } }
		public static UInt32 FILTER_1_GAIN_PropertyID { get { return Constants.FILTER_1_GAIN_PropertyID; } }
		public static decimal FILTER_1_BW_Max { get { return Constants.FILTER_1_BW_Max; } }
		public static decimal FILTER_1_BW_Min { get { return Constants.FILTER_1_BW_Min; } }
		public static decimal FILTER_1_BW_Default { get { return Constants.FILTER_1_BW_Default; } }
		public static decimal FILTER_1_BW_Increment { get { return Constants.FILTER_1_BW_Increment; } }
		public static byte FILTER_1_BW_Precision { get { return 2; } }
		public static bool FILTER_1_BW_ReadOnly { get { return false; } }
		public static UInt32 FILTER_1_BW_ArrayCount { get { return 0; } }
		public static string FILTER_1_BW_Description { get { return "BW"; } }
		public static UInt32 FILTER_1_BW_ParameterNumber { get { return Constants.FILTER_1_BW_ParameterNumber; } }
		public static UInt32 FILTER_1_BW_MaxParameterSize { get { return Constants.FILTER_1_BW_MaxParameterSize; } }
		public static UInt32 FILTER_1_BW_PropertyID { get { return Constants.FILTER_1_BW_PropertyID; } }
		public static byte FILTER_1_BYPASS_Max { get { return Constants.FILTER_1_BYPASS_Max; } }
		public static byte FILTER_1_BYPASS_Min { get { return Constants.FILTER_1_BYPASS_Min; } }
		public static byte FILTER_1_BYPASS_Default { get { return Constants.FILTER_1_BYPASS_Default; } }
		public static byte FILTER_1_BYPASS_Increment { get { return Constants.FILTER_1_BYPASS_Increment; } }
		public static byte FILTER_1_BYPASS_Precision { get { return 1; } }
		public static bool FILTER_1_BYPASS_ReadOnly { get { return false; } }
		public static UInt32 FILTER_1_BYPASS_ArrayCount { get { return 0; } }
		public static string FILTER_1_BYPASS_Description { get { return "BYPASS"; } }
		public static UInt32 FILTER_1_BYPASS_ParameterNumber { get { return Constants.FILTER_1_BYPASS_ParameterNumber; } }
		public static UInt32 FILTER_1_BYPASS_MaxParameterSize { get { return Constants.FILTER_1_BYPASS_MaxParameterSize; } }
		public static UInt32 FILTER_1_BYPASS_PropertyID { get { return Constants.FILTER_1_BYPASS_PropertyID; } }
		public static UInt32 FILTER_1_ALL_Max { get { return Constants.FILTER_1_ALL_Max; } }
		public static UInt32 FILTER_1_ALL_Min { get { return Constants.FILTER_1_ALL_Min; } }
		public static UInt32 FILTER_1_ALL_Default { get { return Constants.FILTER_1_ALL_Default; } }
		public static UInt32 FILTER_1_ALL_Increment { get { return Constants.FILTER_1_ALL_Increment; } }
		public static byte FILTER_1_ALL_Precision { get { return 1; } }
		public static bool FILTER_1_ALL_ReadOnly { get { return false; } }
		public static UInt32 FILTER_1_ALL_ArrayCount { get { return 0; } }
		public static string FILTER_1_ALL_Description { get { return "ALL"; } }
		public static UInt32 FILTER_1_ALL_ParameterNumber { get { return Constants.FILTER_1_ALL_ParameterNumber; } }
		public static UInt32 FILTER_1_ALL_MaxParameterSize { get { return Constants.FILTER_1_ALL_MaxParameterSize; } }
		public static UInt32 FILTER_1_ALL_PropertyID { get { return Constants.FILTER_1_ALL_PropertyID; } }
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

		#endregion // Statics

		#region Methods

		public virtual void SetDefaultValues()
		{
			FILTER_1_TYPE = CMicrophoneFILTER_1.FILTER_1_TYPE_Default;
			FILTER_1_FCY = CMicrophoneFILTER_1.FILTER_1_FCY_Default;
			FILTER_1_GAIN = CMicrophoneFILTER_1.FILTER_1_GAIN_Default;
			FILTER_1_BW = CMicrophoneFILTER_1.FILTER_1_BW_Default;
			FILTER_1_BYPASS = CMicrophoneFILTER_1.FILTER_1_BYPASS_Default;
			FILTER_1_ALL = String.Empty;
			ID = CMicrophoneFILTER_1.ID_Default;
		}

		public void SetValues(CMicrophoneFILTER_1 microphonefilter_1)
		{
			FILTER_1_TYPE = microphonefilter_1.FILTER_1_TYPE;
			FILTER_1_FCY = microphonefilter_1.FILTER_1_FCY;
			FILTER_1_GAIN = microphonefilter_1.FILTER_1_GAIN;
			FILTER_1_BW = microphonefilter_1.FILTER_1_BW;
			FILTER_1_BYPASS = microphonefilter_1.FILTER_1_BYPASS;
			FILTER_1_ALL = microphonefilter_1.FILTER_1_ALL;
			ID = microphonefilter_1.ID;
		}

		public override bool Equals(object other)
		{
			if (other is CMicrophoneFILTER_1)
			{
				// Compares all stored fields, with strings compared by value and floats compared
				// exactly.
				return (_MicrophoneFILTER_1.FILTER_1_TYPE == ((CMicrophoneFILTER_1)other)._MicrophoneFILTER_1.FILTER_1_TYPE)
					&& (_MicrophoneFILTER_1.FILTER_1_FCY == ((CMicrophoneFILTER_1)other)._MicrophoneFILTER_1.FILTER_1_FCY)
					&& (_MicrophoneFILTER_1.FILTER_1_GAIN == ((CMicrophoneFILTER_1)other)._MicrophoneFILTER_1.FILTER_1_GAIN)
					&& (_MicrophoneFILTER_1.FILTER_1_BW == ((CMicrophoneFILTER_1)other)._MicrophoneFILTER_1.FILTER_1_BW)
					&& (_MicrophoneFILTER_1.FILTER_1_BYPASS == ((CMicrophoneFILTER_1)other)._MicrophoneFILTER_1.FILTER_1_BYPASS)
					&& (_MicrophoneFILTER_1.FILTER_1_ALL == ((CMicrophoneFILTER_1)other)._MicrophoneFILTER_1.FILTER_1_ALL)
					&& (_MicrophoneFILTER_1.ID == ((CMicrophoneFILTER_1)other)._MicrophoneFILTER_1.ID)
;
			}
			return false;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidFILTER_1_TYPE(_MicrophoneFILTER_1.FILTER_1_TYPE))
				|| (IsValidFILTER_1_FCY(_MicrophoneFILTER_1.FILTER_1_FCY))
				|| (IsValidFILTER_1_GAIN(_MicrophoneFILTER_1.FILTER_1_GAIN))
				|| (IsValidFILTER_1_BW(_MicrophoneFILTER_1.FILTER_1_BW))
				|| (IsValidFILTER_1_BYPASS(_MicrophoneFILTER_1.FILTER_1_BYPASS))
				|| (IsValidFILTER_1_ALL(_MicrophoneFILTER_1.FILTER_1_ALL))
				|| (IsValidID(_MicrophoneFILTER_1.ID))
;
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool success = true;

			// Initialised before the try, so the out parameter is assigned even when building the
			// body fails.
			C1Packet.InitPayload(out payload, (byte)Constants.EDataType.MicrophoneFILTER_1, 2);

			// Any exception in here makes the method return false, with payload left partly
			// filled.
			try
			{
				C1Packet.SPayload FILTER_1_ALLPayload = C1Packet.CreateStringPayload(_MicrophoneFILTER_1.FILTER_1_ALL, 0);

				uint iLoc = 0;
				// The fixed part is 1+4+4+4+1 = 14 bytes, then the string block, then 4 bytes of
				// ID. Offsets are TYPE 0, FCY 1, GAIN 5, BW 9, BYPASS 13, string block 14, and ID
				// at 14 plus the block length.
				uint tempLen = (1 + 4 + 4 + 4 + 1) + FILTER_1_ALLPayload.Header.PayloadLength + 4;
				payload.Payload = new byte[tempLen];

				payload.Payload[iLoc++] = _MicrophoneFILTER_1.FILTER_1_TYPE;
				// BitConverter writes in the machine's byte order.
				BitConverter.GetBytes((float)_MicrophoneFILTER_1.FILTER_1_FCY).CopyTo(payload.Payload, iLoc);
				iLoc += 4;
				BitConverter.GetBytes((float)_MicrophoneFILTER_1.FILTER_1_GAIN).CopyTo(payload.Payload, iLoc);
				iLoc += 4;
				BitConverter.GetBytes((float)_MicrophoneFILTER_1.FILTER_1_BW).CopyTo(payload.Payload, iLoc);
				iLoc += 4;
				payload.Payload[iLoc++] = _MicrophoneFILTER_1.FILTER_1_BYPASS;
				C1Packet.PayloadToByteArray(FILTER_1_ALLPayload).CopyTo(payload.Payload, iLoc);
				iLoc += FILTER_1_ALLPayload.Header.PayloadLength;
				BitConverter.GetBytes(_MicrophoneFILTER_1.ID).CopyTo(payload.Payload, iLoc);
				iLoc += 4;
				
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch (Exception)
			{
				success = false;
			}

			return success;
		}

		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy=false)
		{
			bool success = true;

			if (payload.Header.PayloadType == (byte)Constants.EDataType.MicrophoneFILTER_1)
			{
				try
				{
					uint iLoc = 0;

					// Each field goes through its setter, so an out-of-range value is dropped
					// silently and the old value is kept. If a later read throws, the earlier
					// fields stay updated and the method returns false.
					FILTER_1_TYPE = payload.Payload[iLoc++];
					FILTER_1_FCY = (decimal)BitConverter.ToSingle(payload.Payload, (Int32)iLoc);
					iLoc += 4;
					FILTER_1_GAIN = (decimal)BitConverter.ToSingle(payload.Payload, (Int32)iLoc);
					iLoc += 4;
					FILTER_1_BW = (decimal)BitConverter.ToSingle(payload.Payload, (Int32)iLoc);
					iLoc += 4;
					FILTER_1_BYPASS = payload.Payload[iLoc++];
					// Moves iLoc past the whole string block, so the ID read starts right after
					// it.
					C1Packet.SPayload FILTER_1_ALLPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref iLoc);
					// Decoded as UTF-8. A result longer than 3 characters is ignored by the
					// setter.
					FILTER_1_ALL = Encoding.UTF8.GetString(FILTER_1_ALLPayload.Payload);
					// With isCopy the stored ID is kept, but the offset still moves past the four
					// ID bytes.
					if (isCopy == false)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (Int32)iLoc);
					}
						iLoc += 4;
				}
				catch (Exception)
				{
					success = false;
				}
			}
			else
			{
				success = false;
			}

			return success;
		}

		public virtual void GetEPAConfigString(ref string configString)
		{
			// This is the ID prefix. With ID 5 it gives "7,5,".
			string configBeginning = String.Format("{0},{1},", Constants.MicrophoneFILTER_1_BlockNumber, ID);

			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			// Writes one line per parameter, numbered as in the ParameterNumber statics. With that
			// prefix and TYPE 3, the first line is "7,5,7,1,3\r\n". Float values use
			// current-culture formatting.
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneFILTER_1_BlockNumber, Constants.FILTER_1_TYPE_ParameterNumber, FILTER_1_TYPE);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneFILTER_1_BlockNumber, Constants.FILTER_1_FCY_ParameterNumber, FILTER_1_FCY);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneFILTER_1_BlockNumber, Constants.FILTER_1_GAIN_ParameterNumber, FILTER_1_GAIN);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneFILTER_1_BlockNumber, Constants.FILTER_1_BW_ParameterNumber, FILTER_1_BW);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneFILTER_1_BlockNumber, Constants.FILTER_1_BYPASS_ParameterNumber, FILTER_1_BYPASS);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneFILTER_1_BlockNumber, Constants.FILTER_1_ALL_ParameterNumber, FILTER_1_ALL);
		}

		/// <summary>
		/// Overwrites configString, unlike GetEPAConfigString, which appends to it.
		/// </summary>
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.MicrophoneFILTER_1_BlockNumber, ID);
		}

		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			string parameterString = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

			// Only sub-block 7 with parameters 1 to 6 writes macrostring, as "prefix,value". Any
			// other pair leaves it unchanged.
			if (subBlockNumber == 7)
			{
				switch (parameterNumber)
				{
					case 1: // FILTER_1_TYPE
						macrostring = string.Format("{0},{1}", prefix, FILTER_1_TYPE);
						break;
					case 2: // FILTER_1_FCY
						macrostring = string.Format("{0},{1}", prefix, FILTER_1_FCY);
						break;
					case 3: // FILTER_1_GAIN
						macrostring = string.Format("{0},{1}", prefix, FILTER_1_GAIN);
						break;
					case 4: // FILTER_1_BW
						macrostring = string.Format("{0},{1}", prefix, FILTER_1_BW);
						break;
					case 5: // FILTER_1_BYPASS
						macrostring = string.Format("{0},{1}", prefix, FILTER_1_BYPASS);
						break;
					case 6: // FILTER_1_ALL
						macrostring = string.Format("{0},{1}", prefix, FILTER_1_ALL);
						break;
				}
			}
		}

		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			uint totalLength = 0;

			// The sum is 3 + 10 + 7 + 6 + 6 + 3 + 0, so the result is "35".
			totalLength = FILTER_1_TYPE_MaxParameterSize + 
			FILTER_1_FCY_MaxParameterSize + 
			FILTER_1_GAIN_MaxParameterSize + 
			FILTER_1_BW_MaxParameterSize + 
			FILTER_1_BYPASS_MaxParameterSize + 
			FILTER_1_ALL_MaxParameterSize + 
			ID_MaxParameterSize;

			payloadLength = string.Format("{0}",totalLength);
		}

		/// <summary>
		/// Appends TYPE, FCY, GAIN, BW and BYPASS at widths 3, 10, 7, 6 and 6, then FILTER_1_ALL as
		/// it is.
		/// </summary>
		public virtual void GetEPACommandPayload(ref string payload)
		{	
			// FILTER_1_TYPE
			payload += C1Packet.ConvertNumberToString(FILTER_1_TYPE, FILTER_1_TYPE_MaxParameterSize, FILTER_1_TYPE.ToString().Length);

			// FILTER_1_FCY
			payload += C1Packet.ConvertNumberToString((double)FILTER_1_FCY, FILTER_1_FCY_MaxParameterSize, FILTER_1_FCY.ToString().Length);

			// FILTER_1_GAIN
			payload += C1Packet.ConvertNumberToString((double)FILTER_1_GAIN, FILTER_1_GAIN_MaxParameterSize, FILTER_1_GAIN.ToString().Length);

			// FILTER_1_BW
			payload += C1Packet.ConvertNumberToString((double)FILTER_1_BW, FILTER_1_BW_MaxParameterSize, FILTER_1_BW.ToString().Length);

			// FILTER_1_BYPASS
			payload += C1Packet.ConvertNumberToString(FILTER_1_BYPASS, FILTER_1_BYPASS_MaxParameterSize, FILTER_1_BYPASS.ToString().Length);

			// FILTER_1_ALL
			payload += FILTER_1_ALL;
		}

		public virtual void SetEPACommandPayload(string payload)
		{
			// Fields are read in the order and widths that GetEPACommandPayload writes them.
			// FILTER_1_ALL is taken as exactly 3 characters, so a shorter remainder makes
			// Substring throw ArgumentOutOfRangeException after the numeric fields have already
			// been set.
			int iLoc = 0;

			// FILTER_1_TYPE
			FILTER_1_TYPE = System.Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref iLoc, FILTER_1_TYPE_MaxParameterSize));

			// FILTER_1_FCY
			FILTER_1_FCY = (decimal)System.Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref iLoc, FILTER_1_FCY_MaxParameterSize));

			// FILTER_1_GAIN
			FILTER_1_GAIN = (decimal)System.Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref iLoc, FILTER_1_GAIN_MaxParameterSize));

			// FILTER_1_BW
			FILTER_1_BW = (decimal)System.Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref iLoc, FILTER_1_BW_MaxParameterSize));

			// FILTER_1_BYPASS
			FILTER_1_BYPASS = System.Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref iLoc, FILTER_1_BYPASS_MaxParameterSize));

			// FILTER_1_ALL
			FILTER_1_ALL = payload.Substring(iLoc, (int)FILTER_1_ALL_MaxParameterSize);
			iLoc += ((int)FILTER_1_ALL_MaxParameterSize);
		}

		#region Validity Helper Methods

		protected bool IsValidFILTER_1_TYPE(byte filter_1_type)
		{
			bool valid = true;

			// Accepts 0 to 11.
			if ((filter_1_type < 0) || (filter_1_type > 11))
			{
				valid = false;
			}
			else if (((filter_1_type - 0) % 1 != 0) && (filter_1_type != 11))
			{
				valid = false;
			}

			return valid;
		}

		protected bool IsValidFILTER_1_FCY(decimal filter_1_fcy)
		{
			bool valid = true;

			// Values are scaled to thousandths and rounded, so the rule is 20 to 20000 in steps of
			// 0.01. For example, 1000.5 gives 1000500 and passes, and 1000.005 gives 1000005 and
			// fails. NaN or infinity makes Convert.ToInt64 throw OverflowException instead of
			// returning false.
			if ((Convert.ToInt64(filter_1_fcy * 1000) < Convert.ToInt64(20000)) || (Convert.ToInt64(filter_1_fcy * 1000) > Convert.ToInt64(20000000)))
			{
				valid = false;
			}
			else if ((Convert.ToInt64(filter_1_fcy * 1000) % Convert.ToInt64(10) != 0) && (filter_1_fcy != 20000))
			{
				valid = false;
			}

			return valid;
		}

		protected bool IsValidFILTER_1_GAIN(decimal filter_1_gain)
		{
			bool valid = true;

			// The same 0.01-step rule applies for -15 to 15. For example, -3.25 gives -3250, and a
			// negative remainder of zero still passes.
			if ((Convert.ToInt64(filter_1_gain * 1000) < Convert.ToInt64(-15000)) || (Convert.ToInt64(filter_1_gain * 1000) > Convert.ToInt64(15000)))
			{
				valid = false;
			}
			else if ((Convert.ToInt64(filter_1_gain * 1000) % Convert.ToInt64(10) != 0) && (filter_1_gain != 15))
			{
				valid = false;
			}

			return valid;
		}

		protected bool IsValidFILTER_1_BW(decimal filter_1_bw)
		{
			bool valid = true;

			// The same 0.01-step rule applies for 0 to 5.
			if ((Convert.ToInt64(filter_1_bw * 1000) < Convert.ToInt64(0)) || (Convert.ToInt64(filter_1_bw * 1000) > Convert.ToInt64(5000)))
			{
				valid = false;
			}
			else if ((Convert.ToInt64(filter_1_bw * 1000) % Convert.ToInt64(10) != 0) && (filter_1_bw != 5))
			{
				valid = false;
			}

			return valid;
		}

		protected bool IsValidFILTER_1_BYPASS(byte filter_1_bypass)
		{
			bool valid = true;

			// Accepts only 0 or 1.
			if ((filter_1_bypass < 0) || (filter_1_bypass > 1))
			{
				valid = false;
			}
			else if (((filter_1_bypass - 0) % 1 != 0) && (filter_1_bypass != 1))
			{
				valid = false;
			}

			return valid;
		}

		protected bool IsValidFILTER_1_ALL(string filter_1_all)
		{
			bool valid = true;

			// Null is rejected. Strings of 0 to 3 characters are accepted.
			if ((filter_1_all == null) || (filter_1_all.Length < 0) || (filter_1_all.Length > 3))
			{
				valid = false;
			}

			return valid;
		}

		protected bool IsValidID(uint id)
		{
			bool valid = true;

			// Values above ID_Max are rejected.
			if ((id < 0) || (id > 4294967040))
			{
				valid = false;
			}
			else if (((id - 0) % 1 != 0) && (id != 4294967040))
			{
				valid = false;
			}

			return valid;
		}

		#endregion // Validity Helper Methods

		#endregion // Methods

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, (new PropertyChangedEventArgs(name)));
			}
		}

		#endregion // INotifyPropertyChanged Members
	}
}
