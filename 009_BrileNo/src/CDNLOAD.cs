namespace BrileNo
{
	using System;
	using System.Collections.Generic;
	using System.Net.Sockets;
	using System.Text;
	using System.ComponentModel;
	using System.IO;

	public class CDNLOAD: IDNLOAD, INotifyPropertyChanged
	{
		/// <summary>
		/// Sequential layout with Pack = 1 keeps the fields in declaration order with no padding
		/// between them.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private struct SDNLOAD
		{
			//FIELDS
			public decimal DNLOAD_BXN;	
			public decimal DNLOAD_FT;	
			public decimal DNLOAD_MSGL;	
			public String DNLOAD_MSG;	//variable size
			public uint ID;	
		};
		private SDNLOAD _DNLOAD;

		//CONSTRUCTORS
		public CDNLOAD()
		{
			// The struct starts with a null string and the setter refuses null, so the field is
			// set directly here to keep it non-null.
			_DNLOAD.DNLOAD_MSG = string.Empty;
			SetDefaultValues();
		}

		//COPY CONSTRUCTORS
		public CDNLOAD(CDNLOAD dnload) : this()
		{
			SetValues(dnload);
		}

		~CDNLOAD()
		{
		}

		//PROPERTIES
		public decimal DNLOAD_BXN
		{
			get {return _DNLOAD.DNLOAD_BXN;}
			// Out-of-range values are dropped silently. The old value stays and PropertyChanged is
			// not raised.
			set 
			{
				if(IsValidDNLOAD_BXN(value))
				{
			 		_DNLOAD.DNLOAD_BXN = value;
					OnPropertyChanged("DNLOAD_BXN");
				}
			}
		}
		public decimal DNLOAD_FT
		{
			get {return _DNLOAD.DNLOAD_FT;}
			set 
			{
				if(IsValidDNLOAD_FT(value))
				{
			 		_DNLOAD.DNLOAD_FT = value;
					OnPropertyChanged("DNLOAD_FT");
				}
			}
		}
		public decimal DNLOAD_MSGL
		{
			get {return _DNLOAD.DNLOAD_MSGL;}
			set 
			{
				if(IsValidDNLOAD_MSGL(value))
				{
			 		_DNLOAD.DNLOAD_MSGL = value;
					OnPropertyChanged("DNLOAD_MSGL");
				}
			}
		}
		public string DNLOAD_MSG
		{
			get {return _DNLOAD.DNLOAD_MSG;}
			set 
			{
				if(IsValidDNLOAD_MSG(value))
				{
			 		_DNLOAD.DNLOAD_MSG = value;
					OnPropertyChanged("DNLOAD_MSG");
				}
			}
		}
		
		public uint ID
		{
			get {return _DNLOAD.ID;}
			set 
			{
				if(IsValidID(value))
				{
			 		_DNLOAD.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}
		
		//STATIC FIELDS
		public static decimal DNLOAD_BXN_Max { get { return Constants.DNLOAD_BXN_Max; } }
		public static decimal DNLOAD_BXN_Min { get { return Constants.DNLOAD_BXN_Min; } }
		public static decimal DNLOAD_BXN_Default { get { return Constants.DNLOAD_BXN_Default; } }
		public static decimal DNLOAD_BXN_Increment { get { return Constants.DNLOAD_BXN_Increment; } }
		public static byte DNLOAD_BXN_Precision { get { return 1; } }
		public static bool DNLOAD_BXN_ReadOnly { get { return false; } }
		public static uint DNLOAD_BXN_ArrayCount { get { return 0; } }
		public static string DNLOAD_BXN_Description { get { return "Box Number"; } }
		public static uint DNLOAD_BXN_ParameterNumber { get { return Constants.DNLOAD_BXN_ParameterNumber; } }
		public static uint DNLOAD_BXN_MaxParameterSize { get { return Constants.DNLOAD_BXN_MaxParameterSize; } }
		public static uint DNLOAD_BXN_PropertyID { get { return Constants.DNLOAD_BXN_PropertyID; } }

		public static decimal DNLOAD_FT_Max { get { return Constants.DNLOAD_FT_Max; } }
		public static decimal DNLOAD_FT_Min { get { return Constants.DNLOAD_FT_Min; } }
		public static decimal DNLOAD_FT_Default { get { return Constants.DNLOAD_FT_Default; } }
		public static decimal DNLOAD_FT_Increment { get { return Constants.DNLOAD_FT_Increment; } }
		public static byte DNLOAD_FT_Precision { get { return 1; } }
		public static bool DNLOAD_FT_ReadOnly { get { return false; } }
		public static uint DNLOAD_FT_ArrayCount { get { return 0; } }
		public static string DNLOAD_FT_Description { get { return "File Type"; } }
		public static uint DNLOAD_FT_ParameterNumber { get { return Constants.DNLOAD_FT_ParameterNumber; } }
		public static uint DNLOAD_FT_MaxParameterSize { get { return Constants.DNLOAD_FT_MaxParameterSize; } }
		public static uint DNLOAD_FT_PropertyID { get { return Constants.DNLOAD_FT_PropertyID; } }

		public static decimal DNLOAD_MSGL_Max { get { return Constants.DNLOAD_MSGL_Max; } }
		public static decimal DNLOAD_MSGL_Min { get { return Constants.DNLOAD_MSGL_Min; } }
		public static decimal DNLOAD_MSGL_Default { get { return Constants.DNLOAD_MSGL_Default; } }
		public static decimal DNLOAD_MSGL_Increment { get { return Constants.DNLOAD_MSGL_Increment; } }
		public static byte DNLOAD_MSGL_Precision { get { return 1; } }
		public static bool DNLOAD_MSGL_ReadOnly { get { return false; } }
		public static uint DNLOAD_MSGL_ArrayCount { get { return 0; } }
		public static string DNLOAD_MSGL_Description { get { return "File Name Length"; } }
		public static uint DNLOAD_MSGL_ParameterNumber { get { return Constants.DNLOAD_MSGL_ParameterNumber; } }
		public static uint DNLOAD_MSGL_MaxParameterSize { get { return Constants.DNLOAD_MSGL_MaxParameterSize; } }
		public static uint DNLOAD_MSGL_PropertyID { get { return Constants.DNLOAD_MSGL_PropertyID; } }

		public static uint DNLOAD_MSG_Max { get { return Constants.DNLOAD_MSG_Max; } }
		public static uint DNLOAD_MSG_Min { get { return Constants.DNLOAD_MSG_Min; } }
		public static uint DNLOAD_MSG_Default { get { return Constants.DNLOAD_MSG_Default; } }
		public static uint DNLOAD_MSG_Increment { get { return Constants.DNLOAD_MSG_Increment; } }
		public static byte DNLOAD_MSG_Precision { get { return 1; } }
		public static bool DNLOAD_MSG_ReadOnly { get { return false; } }
		public static uint DNLOAD_MSG_ArrayCount { get { return 0; } }
		public static string DNLOAD_MSG_Description { get { return "File Name"; } }
		public static uint DNLOAD_MSG_ParameterNumber { get { return Constants.DNLOAD_MSG_ParameterNumber; } }
		public static uint DNLOAD_MSG_MaxParameterSize { get { return Constants.DNLOAD_MSG_MaxParameterSize; } }
		public static uint DNLOAD_MSG_PropertyID { get { return Constants.DNLOAD_MSG_PropertyID; } }

		public static uint ID_Max { get { return Constants.ID_Max; } }
		public static uint ID_Min { get { return Constants.ID_Min; } }
		public static uint ID_Default { get { return Constants.ID_Default; } }
		public static uint ID_Increment { get { return Constants.ID_Increment; } }
		public static byte ID_Precision { get { return 1; } }
		public static bool ID_ReadOnly { get { return false; } }
		public static uint ID_ArrayCount { get { return 0; } }
		public static string ID_Description { get { return ""; } }
		public static uint ID_ParameterNumber { get { return Constants.ID_ParameterNumber; } }
		public static uint ID_MaxParameterSize { get { return Constants.ID_MaxParameterSize; } }
		public static uint ID_PropertyID { get { return Constants.ID_PropertyID; } }

		public virtual void SetDefaultValues()
		{
			// Defaults go through the setters, so each one raises PropertyChanged.
			DNLOAD_BXN = 0.0m;
			DNLOAD_FT = 0.0m;
			DNLOAD_MSGL = 0.0m;
			DNLOAD_MSG = "";
			ID = 0;
		}

		public void SetValues(CDNLOAD dnload)
		{
			DNLOAD_BXN = dnload.DNLOAD_BXN;
			DNLOAD_FT = dnload.DNLOAD_FT;
			DNLOAD_MSGL = dnload.DNLOAD_MSGL;
			DNLOAD_MSG = dnload.DNLOAD_MSG;
			ID = dnload.ID;
		}

		public override bool Equals(object other)
		{
			// Compares field by field with exact decimal equality. 0.1m and 0.1000001m count as
			// different.
			return (other is CDNLOAD && this._DNLOAD.DNLOAD_BXN == ((CDNLOAD)other)._DNLOAD.DNLOAD_BXN && this._DNLOAD.DNLOAD_FT == ((CDNLOAD)other)._DNLOAD.DNLOAD_FT && this._DNLOAD.DNLOAD_MSGL == ((CDNLOAD)other)._DNLOAD.DNLOAD_MSGL && this._DNLOAD.DNLOAD_MSG == ((CDNLOAD)other)._DNLOAD.DNLOAD_MSG && this._DNLOAD.ID == ((CDNLOAD)other)._DNLOAD.ID);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		//FUNCTIONS
		public virtual bool IsValid() { return IsValidDNLOAD_BXN(_DNLOAD.DNLOAD_BXN) || IsValidDNLOAD_FT(_DNLOAD.DNLOAD_FT) || IsValidDNLOAD_MSGL(_DNLOAD.DNLOAD_MSGL) || IsValidDNLOAD_MSG(_DNLOAD.DNLOAD_MSG) || IsValidID(_DNLOAD.ID); }
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool ret = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.DNLOAD, 2);
			try
			{
				C1Packet.SPayload statusMessagePayload = C1Packet.CreateStringPayload(_DNLOAD.DNLOAD_MSG, 0);
				uint uIndex = 0;
				// Three 4-byte floats, then the nested string payload, then a 4-byte ID. For a
				// string payload of length 20, that is 12 + 20 + 4 = 36 bytes.
				uint totalSize = (3 * 4)//3 properties
				               + statusMessagePayload.Header.PayloadLength
				               + 4;

				// Allocate memory to hold entire buffer
				payload.Payload = new byte[totalSize];

				// Copy the properties into the payload
				BitConverter.GetBytes((float)_DNLOAD.DNLOAD_BXN).CopyTo(payload.Payload, uIndex);
				uIndex += 4;
				BitConverter.GetBytes((float)_DNLOAD.DNLOAD_FT).CopyTo(payload.Payload, uIndex);
				uIndex += 4;
				BitConverter.GetBytes((float)_DNLOAD.DNLOAD_MSGL).CopyTo(payload.Payload, uIndex);
				uIndex += 4;

				// The name is written as a whole nested payload. SetPayloadData reads it back with
				// ByteArrayToPayload, so the order here must match the order there.
				C1Packet.PayloadToByteArray(statusMessagePayload).CopyTo(payload.Payload, uIndex);
				uIndex += statusMessagePayload.Header.PayloadLength;
				BitConverter.GetBytes(_DNLOAD.ID).CopyTo(payload.Payload, uIndex);
				uIndex += 4;
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				ret = false;
			}
			return ret;
		}
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool ret = true;
			if(payload.Header.PayloadType == (ushort)Constants.EDataType.DNLOAD)
			{
				try
				{
					uint uIndex = 0;
					// Reads in the same order GetPayloadData writes: BXN, FT, MSGL, name, ID. A
					// value the setter rejects keeps the old one, and the result still returns
					// true.
					DNLOAD_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)uIndex);
					uIndex += 4;
					DNLOAD_FT = (decimal)BitConverter.ToSingle(payload.Payload, (int)uIndex);
					uIndex += 4;
					DNLOAD_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)uIndex);
					uIndex += 4;
					C1Packet.SPayload payloadString = C1Packet.ByteArrayToPayload(payload.Payload, ref uIndex);
					// The name bytes are decoded as UTF-8.
					DNLOAD_MSG = System.Text.Encoding.UTF8.GetString(payloadString.Payload);
					// With isCopy the current ID is kept, so copying content does not replace this
					// message's identity. The index still moves past the ID bytes.
					if(!isCopy)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (int)uIndex);
					}
					uIndex += 4;
				}
				catch
				{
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
			// The prefix is "0,<ID>,", so with ID 1 every line starts "0,1,".
			string configBeginning = String.Format("{0},{1},", Constants.DNLOAD_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			// Each line is prefix, sub-block 0, parameter number, value. The parameter numbers
			// match the *_ParameterNumber values, e.g. "0,1,0,2,12.5\r\n" for FT 12.5.
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.DNLOAD_BlockNumber, Constants.DNLOAD_BXN_ParameterNumber, DNLOAD_BXN);
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.DNLOAD_BlockNumber, Constants.DNLOAD_FT_ParameterNumber, DNLOAD_FT);
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.DNLOAD_BlockNumber, Constants.DNLOAD_MSGL_ParameterNumber, DNLOAD_MSGL);
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.DNLOAD_BlockNumber, Constants.DNLOAD_MSG_ParameterNumber, DNLOAD_MSG);
		}
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// This replaces configString rather than appending to it.
			configString = String.Format("{0},{1}", Constants.DNLOAD_BlockNumber, ID);
		}
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			string strAssign = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
			// Only sub-block 0 is handled. Any other sub-block or parameter number leaves
			// macrostring unchanged.
			if(subBlockNumber == 0)
			{
				switch(parameterNumber)
				{
					case 0: /*DNLOAD_BXN*/ { macrostring = string.Format("{0},{1}", prefix, DNLOAD_BXN); } break;
					case 1: /*DNLOAD_FT*/ { macrostring = string.Format("{0},{1}", prefix, DNLOAD_FT); } break;
					case 2: /*DNLOAD_MSGL*/ { macrostring = string.Format("{0},{1}", prefix, DNLOAD_MSGL); } break;
					case 3: /*DNLOAD_MSG*/ { macrostring = string.Format("{0},{1}", prefix, DNLOAD_MSG); } break;
					default: return;
				}
			}	
		}
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// 4 + 2 + 4 + 0 + 0 = 10. The file name adds nothing because its size varies.
			uint payloadLengthInt = DNLOAD_BXN_MaxParameterSize + DNLOAD_FT_MaxParameterSize + DNLOAD_MSGL_MaxParameterSize + DNLOAD_MSG_MaxParameterSize + ID_MaxParameterSize;
			payloadLength = String.Format("{0}", payloadLengthInt);
		}
		public virtual void GetEPACommandPayload(ref string payload)
		{
			// Each number is fitted to its MaxParameterSize in characters. The name goes last with
			// no length field, because the parser takes everything that remains.
			payload += C1Packet.ConvertNumberToString((double)DNLOAD_BXN, DNLOAD_BXN_MaxParameterSize, DNLOAD_BXN.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)DNLOAD_FT, DNLOAD_FT_MaxParameterSize, DNLOAD_FT.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)DNLOAD_MSGL, DNLOAD_MSGL_MaxParameterSize, DNLOAD_MSGL.ToString().Length);
			payload += DNLOAD_MSG;
		}
		public virtual void SetEPACommandPayload(string payload)
		{
			int startIndex = 0;
			// Fields are read in the same fixed widths and order that GetEPACommandPayload writes
			// them. startIndex advances past each one.
			DNLOAD_BXN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIndex, DNLOAD_BXN_MaxParameterSize));
			DNLOAD_FT = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIndex, DNLOAD_FT_MaxParameterSize));
			DNLOAD_MSGL = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIndex, DNLOAD_MSGL_MaxParameterSize));
			// Everything after the three numeric fields is the name, so a name may contain any
			// characters.
			DNLOAD_MSG = payload.Substring(startIndex);
		}

		//SETTING FUNCTIONS
		protected bool IsValidDNLOAD_BXN(decimal dnload_bxn)
		{
			bool ret = true;
			// Scaling by 1000 and rounding to long compares in whole thousandths. The range is
			// -999 to 9999 and the step is 0.01. For example, 12.34 gives 12340, which is
			// divisible by 10, so it is accepted. 12.345 gives 12345, so it is rejected. The
			// maximum itself is always accepted.
			if(Convert.ToInt64(dnload_bxn * 1000) < Convert.ToInt64(-999000.0m) || Convert.ToInt64(dnload_bxn * 1000) > Convert.ToInt64(9999000.0m))
			{
				ret = false;
			}
			else  if ((Convert.ToInt64(dnload_bxn * 1000) % Convert.ToInt64(10.0m) != 0L) && (dnload_bxn != 9999.0m))
			{
				ret = false;
			}
			return ret;
		}
		
		protected bool IsValidDNLOAD_FT(decimal dnload_ft)
		{
			bool ret = true;
			// Same rule as BXN, with range -9 to 99 and step 0.01.
			if(Convert.ToInt64(dnload_ft * 1000) < Convert.ToInt64(-9000.0m) || Convert.ToInt64(dnload_ft * 1000) > Convert.ToInt64(99000.0m))
			{
				ret = false;
			}
			else  if ((Convert.ToInt64(dnload_ft * 1000) % Convert.ToInt64(10.0m) != 0L) && (dnload_ft != 99.0m))
			{
				ret = false;
			}
			return ret;
		}
		
		protected bool IsValidDNLOAD_MSGL(decimal dnload_msgl)
		{
			bool ret = true;
			// Same rule as BXN, with range -999 to 9999 and step 0.01.
			if(Convert.ToInt64(dnload_msgl * 1000) < Convert.ToInt64(-999000.0m) || Convert.ToInt64(dnload_msgl * 1000) > Convert.ToInt64(9999000.0m))
			{
				ret = false;
			}
			else  if ((Convert.ToInt64(dnload_msgl * 1000) % Convert.ToInt64(10.0m) != 0L) && (dnload_msgl != 9999.0m))
			{
				ret = false;
			}
			return ret;
		}
		
		protected bool IsValidDNLOAD_MSG(string dnload_msg)
		{
			bool ret = true;
			// Null is rejected. The limit of 8192 counts characters, not encoded bytes.
			if(dnload_msg == null || dnload_msg.Length < 0 || dnload_msg.Length > 8192)
			{
				ret = false;
			}
			return ret;
		}
		
		protected bool IsValidID(uint id)
		{
			bool ret = true;
			// IDs above ID_Max are rejected.
			if(id < 0 || id > 4294967040)
			{
				ret = false;
			}
			else  if (((id - 0) % 1 != 0) && (id != 4294967040))
			{
				ret = false;
			}
			return ret;
		}

		//PROPERTY CHANGED
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name) { if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(name)); } }
	};
}
