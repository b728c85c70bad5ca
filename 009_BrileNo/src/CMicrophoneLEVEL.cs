using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
namespace BrileNo
{
    /// <summary>
    /// Microphone LEVEL object
    /// </summary>
	public class CMicrophoneLEVEL : IMicrophoneLEVEL, INotifyPropertyChanged
    {
        /// <summary>
        /// Microphone LEVEL structure
        /// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto, Pack=1)]
		private struct SMicrophoneLEVEL
		{
			/// <summary>
			/// Field order is the binary payload order: 4-byte decimal, three single bytes, then the
			/// 4-byte ID, 11 bytes in all.
			/// </summary>
			public decimal LEVEL_GAIN_FINE;
			
			public byte LEVEL_MUTE;
			
			public byte LEVEL_PHAN_PWR;
			
			public byte LEVEL_GAIN_COARSE;
			
			public uint ID;
			
		}
		
		/// <summary>
		/// Setters validate before writing here, so writing to this struct directly skips both
		/// validation and PropertyChanged.
		/// </summary>
		private SMicrophoneLEVEL _MicrophoneLEVEL;
		public CMicrophoneLEVEL() : base()
		{
			SetDefaultValues();
		}
		
		/// <summary>
		/// Defaults are set first, so a source value that fails validation leaves the default in
		/// place. microphonelevel must not be null.
		/// </summary>
		public CMicrophoneLEVEL(CMicrophoneLEVEL microphonelevel) : this()
		{
			SetValues(microphonelevel);
		}
		
		~CMicrophoneLEVEL()
		{
		}
		
		/// <summary>
		/// A value out of range or off the 0.5 step is dropped silently. There is no exception and
		/// no PropertyChanged.
		/// </summary>
		public decimal LEVEL_GAIN_FINE
		{
			get
			{
				return _MicrophoneLEVEL.LEVEL_GAIN_FINE;
			}

			set
			{
				if (IsValidLEVEL_GAIN_FINE(value))
				{
					_MicrophoneLEVEL.LEVEL_GAIN_FINE = value;
					OnPropertyChanged("LEVEL_GAIN_FINE");
				}

			}

		}
		
		public static decimal LEVEL_GAIN_FINE_Max
		{
			get
			{
				// Fine gain runs from -65 to 20 in 0.5 steps, which gives 171 accepted values.
				return Constants.LEVEL_GAIN_FINE_Max;
			}

		}
		
		public static decimal LEVEL_GAIN_FINE_Min
		{
			get
			{
				return Constants.LEVEL_GAIN_FINE_Min;
			}

		}
		
		public static decimal LEVEL_GAIN_FINE_Default
		{
			get
			{
				return Constants.LEVEL_GAIN_FINE_Default;
			}

		}
		
		public static decimal LEVEL_GAIN_FINE_Increment
		{
			get
			{
				return Constants.LEVEL_GAIN_FINE_Increment;
			}

		}
		
		public static System.Byte LEVEL_GAIN_FINE_Precision
		{
			get
			{
				return 1;
			}

		}
		
		public static System.Boolean LEVEL_GAIN_FINE_ReadOnly
		{
			get
			{
				return false;
			}

		}
		
		public static System.UInt32 LEVEL_GAIN_FINE_ArrayCount
		{
			get
			{
				return 0;
			}

		}
		
		public static System.String LEVEL_GAIN_FINE_Description
		{
			get
			{
				return "GAIN_FINE";
			}

		}
		
		public static System.UInt32 LEVEL_GAIN_FINE_ParameterNumber
		{
			get
			{
				// Parameter numbers 1, 2, 3 and 5 are the third field of each GetEPAConfigString
				// line and the case labels in GetEPAMacroString.
				return Constants.LEVEL_GAIN_FINE_ParameterNumber;
			}

		}
		
		public static System.UInt32 LEVEL_GAIN_FINE_MaxParameterSize
		{
			get
			{
				// This is the character width of this field in the EPA command payload.
				// GetEPAPayloadLength sums all the widths.
				return Constants.LEVEL_GAIN_FINE_MaxParameterSize;
			}

		}
		
		public static System.UInt32 LEVEL_GAIN_FINE_PropertyID
		{
			get
			{
				return Constants.LEVEL_GAIN_FINE_PropertyID;
			}

		}
		
		public System.Byte LEVEL_MUTE
		{
			get
			{
				return _MicrophoneLEVEL.LEVEL_MUTE;
			}

			set
			{
				if (IsValidLEVEL_MUTE(value))
				{
					_MicrophoneLEVEL.LEVEL_MUTE = value;
					OnPropertyChanged("LEVEL_MUTE");
				}

			}

		}
		
		public static System.Byte LEVEL_MUTE_Max
		{
			get
			{
				return Constants.LEVEL_MUTE_Max;
			}

		}
		
		public static System.Byte LEVEL_MUTE_Min
		{
			get
			{
				return Constants.LEVEL_MUTE_Min;
			}

		}
		
		public static System.Byte LEVEL_MUTE_Default
		{
			get
			{
				return Constants.LEVEL_MUTE_Default;
			}

		}
		
		public static System.Byte LEVEL_MUTE_Increment
		{
			get
			{
				return Constants.LEVEL_MUTE_Increment;
			}

		}
		
		public static System.Byte LEVEL_MUTE_Precision
		{
			get
			{
				return 1;
			}

		}
		
		public static System.Boolean LEVEL_MUTE_ReadOnly
		{
			get
			{
				return false;
			}

		}
		
		public static System.UInt32 LEVEL_MUTE_ArrayCount
		{
			get
			{
				return 0;
			}

		}
		
		public static System.String LEVEL_MUTE_Description
		{
			get
			{
				return "MUTE";
			}

		}
		
		public static System.UInt32 LEVEL_MUTE_ParameterNumber
		{
			get
			{
				return Constants.LEVEL_MUTE_ParameterNumber;
			}

		}
		
		public static System.UInt32 LEVEL_MUTE_MaxParameterSize
		{
			get
			{
				return Constants.LEVEL_MUTE_MaxParameterSize;
			}

		}
		
		public static System.UInt32 LEVEL_MUTE_PropertyID
		{
			get
			{
				return Constants.LEVEL_MUTE_PropertyID;
			}

		}
		
		public System.Byte LEVEL_PHAN_PWR
		{
			get
			{
				return _MicrophoneLEVEL.LEVEL_PHAN_PWR;
			}

			set
			{
				if (IsValidLEVEL_PHAN_PWR(value))
				{
					_MicrophoneLEVEL.LEVEL_PHAN_PWR = value;
					OnPropertyChanged("LEVEL_PHAN_PWR");
				}

			}

		}
		
		public static System.Byte LEVEL_PHAN_PWR_Max
		{
			get
			{
				return Constants.LEVEL_PHAN_PWR_Max;
			}

		}
		
		public static System.Byte LEVEL_PHAN_PWR_Min
		{
			get
			{
				return Constants.LEVEL_PHAN_PWR_Min;
			}

		}
		
		public static System.Byte LEVEL_PHAN_PWR_Default
		{
			get
			{
				return Constants.LEVEL_PHAN_PWR_Default;
			}

		}
		
		public static System.Byte LEVEL_PHAN_PWR_Increment
		{
			get
			{
				return Constants.LEVEL_PHAN_PWR_Increment;
			}

		}
		
		public static System.Byte LEVEL_PHAN_PWR_Precision
		{
			get
			{
				return 1;
			}

		}
		
		public static System.Boolean LEVEL_PHAN_PWR_ReadOnly
		{
			get
			{
				return false;
			}

		}
		
		public static System.UInt32 LEVEL_PHAN_PWR_ArrayCount
		{
			get
			{
				return 0;
			}

		}
		
		public static System.String LEVEL_PHAN_PWR_Description
		{
			get
			{
				return "PHAN_PWR";
			}

		}
		
		public static System.UInt32 LEVEL_PHAN_PWR_ParameterNumber
		{
			get
			{
				return Constants.LEVEL_PHAN_PWR_ParameterNumber;
			}

		}
		
		public static System.UInt32 LEVEL_PHAN_PWR_MaxParameterSize
		{
			get
			{
				return Constants.LEVEL_PHAN_PWR_MaxParameterSize;
			}

		}
		
		public static System.UInt32 LEVEL_PHAN_PWR_PropertyID
		{
			get
			{
				return Constants.LEVEL_PHAN_PWR_PropertyID;
			}

		}
		
		public System.Byte LEVEL_GAIN_COARSE
		{
			get
			{
				return _MicrophoneLEVEL.LEVEL_GAIN_COARSE;
			}

			set
			{
				if (IsValidLEVEL_GAIN_COARSE(value))
				{
					_MicrophoneLEVEL.LEVEL_GAIN_COARSE = value;
					OnPropertyChanged("LEVEL_GAIN_COARSE");
				}

			}

		}
		
		public static System.Byte LEVEL_GAIN_COARSE_Max
		{
			get
			{
				return Constants.LEVEL_GAIN_COARSE_Max;
			}

		}
		
		public static System.Byte LEVEL_GAIN_COARSE_Min
		{
			get
			{
				return Constants.LEVEL_GAIN_COARSE_Min;
			}

		}
		
		public static System.Byte LEVEL_GAIN_COARSE_Default
		{
			get
			{
				return Constants.LEVEL_GAIN_COARSE_Default;
			}

		}
		
		public static System.Byte LEVEL_GAIN_COARSE_Increment
		{
			get
			{
				return Constants.LEVEL_GAIN_COARSE_Increment;
			}

		}
		
		public static System.Byte LEVEL_GAIN_COARSE_Precision
		{
			get
			{
				return 1;
			}

		}
		
		public static System.Boolean LEVEL_GAIN_COARSE_ReadOnly
		{
			get
			{
				return false;
			}

		}
		
		public static System.UInt32 LEVEL_GAIN_COARSE_ArrayCount
		{
			get
			{
				return 0;
			}

		}
		
		public static System.String LEVEL_GAIN_COARSE_Description
		{
			get
			{
				return "GAIN_COARSE";
			}

		}
		
		public static System.UInt32 LEVEL_GAIN_COARSE_ParameterNumber
		{
			get
			{
				return Constants.LEVEL_GAIN_COARSE_ParameterNumber;
			}

		}
		
		public static System.UInt32 LEVEL_GAIN_COARSE_MaxParameterSize
		{
			get
			{
				return Constants.LEVEL_GAIN_COARSE_MaxParameterSize;
			}

		}
		
		public static System.UInt32 LEVEL_GAIN_COARSE_PropertyID
		{
			get
			{
				return Constants.LEVEL_GAIN_COARSE_PropertyID;
			}

		}
		
		public System.UInt32 ID
		{
			get
			{
				return _MicrophoneLEVEL.ID;
			}

			set
			{
				if (IsValidID(value))
				{
					_MicrophoneLEVEL.ID = value;
					OnPropertyChanged("ID");
				}

			}

		}
		
		public static System.UInt32 ID_Max
		{
			get
			{
				// The setter rejects IDs above 4294967040 (0xFFFFFF00), so the top 255 uint values
				// can never be stored.
				return Constants.ID_Max;
			}

		}
		
		public static System.UInt32 ID_Min
		{
			get
			{
				return Constants.ID_Min;
			}

		}
		
		public static System.UInt32 ID_Default
		{
			get
			{
				return Constants.ID_Default;
			}

		}
		
		public static System.UInt32 ID_Increment
		{
			get
			{
				return Constants.ID_Increment;
			}

		}
		
		public static System.Byte ID_Precision
		{
			get
			{
				return 1;
			}

		}
		
		public static System.Boolean ID_ReadOnly
		{
			get
			{
				return false;
			}

		}
		
		public static System.UInt32 ID_ArrayCount
		{
			get
			{
				return 0;
			}

		}
		
		public static System.String ID_Description
		{
			get
			{
				return "";
			}

		}
		
		public static System.UInt32 ID_ParameterNumber
		{
			get
			{
				return Constants.ID_ParameterNumber;
			}

		}
		
		public static System.UInt32 ID_MaxParameterSize
		{
			get
			{
				// A width of zero keeps ID out of the EPA command payload.
				return Constants.ID_MaxParameterSize;
			}

		}
		
		public static System.UInt32 ID_PropertyID
		{
			get
			{
				return Constants.ID_PropertyID;
			}

		}
		
		/// <summary>
		/// Each assignment goes through a setter, so each one raises PropertyChanged. The values
		/// match the _Default properties.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			LEVEL_GAIN_FINE = 0m;
			LEVEL_MUTE = 0;
			LEVEL_PHAN_PWR = 1;
			LEVEL_GAIN_COARSE = 0;
			ID = 0;
		}
		
		/// <summary>
		/// Copies through the setters, so each field raises a change notification and invalid
		/// source values are skipped. microphonelevel must not be null.
		/// </summary>
		public void SetValues(CMicrophoneLEVEL microphonelevel)
		{
			LEVEL_GAIN_FINE = microphonelevel.LEVEL_GAIN_FINE;
			LEVEL_MUTE = microphonelevel.LEVEL_MUTE;
			LEVEL_PHAN_PWR = microphonelevel.LEVEL_PHAN_PWR;
			LEVEL_GAIN_COARSE = microphonelevel.LEVEL_GAIN_COARSE;
			ID = microphonelevel.ID;
		}
		
		public override bool Equals(object other)
		{
			// Compares all five fields, including ID. The fine gain floats are compared exactly.
			return other is CMicrophoneLEVEL && (_MicrophoneLEVEL.LEVEL_GAIN_FINE == ((CMicrophoneLEVEL)other)._MicrophoneLEVEL.LEVEL_GAIN_FINE && _MicrophoneLEVEL.LEVEL_MUTE == ((CMicrophoneLEVEL)other)._MicrophoneLEVEL.LEVEL_MUTE && _MicrophoneLEVEL.LEVEL_PHAN_PWR == ((CMicrophoneLEVEL)other)._MicrophoneLEVEL.LEVEL_PHAN_PWR && _MicrophoneLEVEL.LEVEL_GAIN_COARSE == ((CMicrophoneLEVEL)other)._MicrophoneLEVEL.LEVEL_GAIN_COARSE && _MicrophoneLEVEL.ID == ((CMicrophoneLEVEL)other)._MicrophoneLEVEL.ID);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		public virtual bool IsValid()
		{
			return (IsValidLEVEL_GAIN_FINE(_MicrophoneLEVEL.LEVEL_GAIN_FINE) || IsValidLEVEL_MUTE(_MicrophoneLEVEL.LEVEL_MUTE) || IsValidLEVEL_PHAN_PWR(_MicrophoneLEVEL.LEVEL_PHAN_PWR) || IsValidLEVEL_GAIN_COARSE(_MicrophoneLEVEL.LEVEL_GAIN_COARSE) || IsValidID(_MicrophoneLEVEL.ID));
		}
		
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool flag = true;
			// Type 24 identifies this block. SetPayloadData rejects any payload with another type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneLEVEL, 2);
			try
			{
				uint num = 0;
				// 11 bytes = decimal 4 + mute 1 + phantom power 1 + coarse gain 1 + ID 4.
				uint num2 = 11;
				payload.Payload = new byte[num2];
				// BitConverter uses machine byte order, and SetPayloadData reads the bytes back
				// the same way.
				BitConverter.GetBytes((float)_MicrophoneLEVEL.LEVEL_GAIN_FINE).CopyTo(payload.Payload, checked(num));
				num += 4u;
				payload.Payload[(int)num] = _MicrophoneLEVEL.LEVEL_MUTE;
				num += 1u;
				payload.Payload[(int)num] = _MicrophoneLEVEL.LEVEL_PHAN_PWR;
				num += 1u;
				payload.Payload[(int)num] = _MicrophoneLEVEL.LEVEL_GAIN_COARSE;
				num++;
				BitConverter.GetBytes(_MicrophoneLEVEL.ID).CopyTo(payload.Payload, checked(num));
				num += 4u;
				// Runs last, once Payload holds all 11 bytes.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				// Any exception returns false, and the payload may then be only partly built.
				flag = false;
			}
			return flag;
		}
		
		/// <summary>
		/// Fields are applied one at a time through the setters. A short buffer throws partway
		/// through and leaves the earlier fields updated, and invalid values are skipped silently.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool flag = true;
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneLEVEL)
			{
				try
				{
					uint num = 0;
					LEVEL_GAIN_FINE = (decimal)BitConverter.ToSingle(payload.Payload, checked((int)num));
					num += 4u;
					LEVEL_MUTE = payload.Payload[(int)num];
					num += 1u;
					LEVEL_PHAN_PWR = payload.Payload[(int)num];
					num += 1u;
					LEVEL_GAIN_COARSE = payload.Payload[(int)num];
					num++;
					// With isCopy, this object keeps its own ID, but the offset still advances
					// past those 4 bytes.
					if (!isCopy)
					{
						ID = BitConverter.ToUInt32(payload.Payload, checked((int)num));
					}
					num += 4u;
				}
				catch
				{
					flag = false;
				}
			}
			else
			{
				flag = false;
			}
			return flag;
		}
		
		public virtual void GetEPAConfigString(ref string configString)
		{
			// The prefix is block type 1 and this ID, e.g. "1,7," for ID 7.
			string configBeginning = string.Format("{0},{1},", Constants.MicrophoneLEVEL_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}
		
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			// Appends one line per parameter: prefix, sub-block 1, parameter number, value. With
			// ID 7 and mute on, the mute line is "1,7,1,2,1\r\n".
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneLEVEL_BlockNumber, Constants.LEVEL_GAIN_FINE_ParameterNumber, LEVEL_GAIN_FINE);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneLEVEL_BlockNumber, Constants.LEVEL_MUTE_ParameterNumber, LEVEL_MUTE);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneLEVEL_BlockNumber, Constants.LEVEL_PHAN_PWR_ParameterNumber, LEVEL_PHAN_PWR);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneLEVEL_BlockNumber, Constants.LEVEL_GAIN_COARSE_ParameterNumber, LEVEL_GAIN_COARSE);
		}
		
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// Replaces configString instead of appending to it.
			configString = string.Format("{0},{1}", Constants.MicrophoneLEVEL_BlockNumber, ID);
		}
		
		/// <summary>
		/// Only sub-block 1 with parameter 1, 2, 3 or 5 writes macrostring, as prefix and value,
		/// e.g. "P,1" for mute on. Every other input leaves macrostring as it was.
		/// </summary>
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			string text = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
			if (subBlockNumber == 1u)
			{
				switch (parameterNumber)
				{
				case 1u:
					macrostring = string.Format("{0},{1}", prefix, LEVEL_GAIN_FINE);
					return;
				case 2u:
					macrostring = string.Format("{0},{1}", prefix, LEVEL_MUTE);
					return;
				case 3u:
					macrostring = string.Format("{0},{1}", prefix, LEVEL_PHAN_PWR);
					return;
				case 4u:
					break;
				case 5u:
					macrostring = string.Format("{0},{1}", prefix, LEVEL_GAIN_COARSE);
					break;
				default:
					return;
				}
			}
		}
		
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// 8 + 3 + 6 + 6 + 0 = 23.
			uint num = LEVEL_GAIN_FINE_MaxParameterSize + LEVEL_MUTE_MaxParameterSize + LEVEL_PHAN_PWR_MaxParameterSize + LEVEL_GAIN_COARSE_MaxParameterSize + ID_MaxParameterSize;
			payloadLength = string.Format("{0}", num);
		}
		
		/// <summary>
		/// Appends four fixed-width fields in parameter order. SetEPACommandPayload must read them
		/// in the same order and with the same widths.
		/// </summary>
		public virtual void GetEPACommandPayload(ref string payload)
		{
			string text = payload;
			payload = text + C1Packet.ConvertNumberToString((double)LEVEL_GAIN_FINE, LEVEL_GAIN_FINE_MaxParameterSize, LEVEL_GAIN_FINE.ToString().Length);
			text = payload;
			payload = text + C1Packet.ConvertNumberToString(LEVEL_MUTE, LEVEL_MUTE_MaxParameterSize, LEVEL_MUTE.ToString().Length);
			text = payload;
			payload = text + C1Packet.ConvertNumberToString(LEVEL_PHAN_PWR, LEVEL_PHAN_PWR_MaxParameterSize, LEVEL_PHAN_PWR.ToString().Length);
			text = payload;
			payload = text + C1Packet.ConvertNumberToString(LEVEL_GAIN_COARSE, LEVEL_GAIN_COARSE_MaxParameterSize, LEVEL_GAIN_COARSE.ToString().Length);
		}
		
		public virtual void SetEPACommandPayload(string payload)
		{
			// startIndex is passed by ref through all four reads, in the order and widths that
			// GetEPACommandPayload writes.
			int startIndex = 0;
			LEVEL_GAIN_FINE = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIndex, LEVEL_GAIN_FINE_MaxParameterSize));
			LEVEL_MUTE = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref startIndex, LEVEL_MUTE_MaxParameterSize));
			LEVEL_PHAN_PWR = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref startIndex, LEVEL_PHAN_PWR_MaxParameterSize));
			LEVEL_GAIN_COARSE = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref startIndex, LEVEL_GAIN_COARSE_MaxParameterSize));
		}
		
		/// <summary>
		/// Works in thousandths so the 0.5 step can be tested as an integer. For example, -3.5
		/// gives -3500, a multiple of 500, so it passes; 1.25 gives 1250 and fails. NaN makes
		/// Convert.ToInt64 throw OverflowException instead of returning false.
		/// </summary>
		protected bool IsValidLEVEL_GAIN_FINE(decimal level_gain_fine)
		{
			bool flag = true;
			if (Convert.ToInt64(level_gain_fine * 1000m) < Convert.ToInt64(-65000m) || Convert.ToInt64(level_gain_fine * 1000m) > Convert.ToInt64(20000m))
			{
				flag = false;
			}
			else if (Convert.ToInt64(level_gain_fine * 1000m) % Convert.ToInt64(500m) != 0L && level_gain_fine != 20m)
			{
				flag = false;
			}
			return flag;
		}
		
		/// <summary>
		/// Accepts only 0 and 1.
		/// </summary>
		protected bool IsValidLEVEL_MUTE(byte level_mute)
		{
			bool flag = true;
			if (level_mute < 0 || level_mute > 1)
			{
				flag = false;
			}
			else if ((level_mute - 0) % 1 != 0 && level_mute != 1)
			{
				flag = false;
			}
			return flag;
		}
		
		/// <summary>
		/// Accepts only 0 and 1.
		/// </summary>
		protected bool IsValidLEVEL_PHAN_PWR(byte level_phan_pwr)
		{
			bool flag = true;
			if (level_phan_pwr < 0 || level_phan_pwr > 1)
			{
				flag = false;
			}
			else if ((level_phan_pwr - 0) % 1 != 0 && level_phan_pwr != 1)
			{
				flag = false;
			}
			return flag;
		}
		
		/// <summary>
		/// Accepts 0 through 56.
		/// </summary>
		protected bool IsValidLEVEL_GAIN_COARSE(byte level_gain_coarse)
		{
			bool flag = true;
			if (level_gain_coarse < 0 || level_gain_coarse > 56)
			{
				flag = false;
			}
			else if ((level_gain_coarse - 0) % 1 != 0 && level_gain_coarse != 56)
			{
				flag = false;
			}
			return flag;
		}
		
		protected bool IsValidID(uint id)
		{
			bool flag = true;
			if (id < 0 || id > 4294967040u)
			{
				flag = false;
			}
			else if ((id - 0u) % 1u != 0u && id != 4294967040u)
			{
				flag = false;
			}
			return flag;
		}
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised whenever a setter accepts a value, even if the value equals the current one.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
