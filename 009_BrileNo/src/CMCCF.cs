using System;   // Needed for Byte type. 
using System.Collections.Generic; //list
using System.Runtime.InteropServices;
using System.Text;
using System.ComponentModel;

namespace BrileNo
{
	/// <summary>
	/// File-name message: a decimal length (MCCF_MSGL), the name text (MCCF_MSG) and an ID,
	/// convertible to payload, config, macro and command text.
	/// </summary>
	public class CMCCF : IMCCF, INotifyPropertyChanged
	{
		#region Constants

		#endregion

		#region Structures
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet = CharSet.Auto)]
		private struct SMCCF
		{
			public decimal MCCF_MSGL;

			public string MCCF_MSG;

			public UInt32 ID;
		}
		#endregion

		#region Members
		private SMCCF _MCCF;

		#endregion Members

		#region Constructors

		public CMCCF()
		{
			_MCCF.MCCF_MSG = string.Empty;
			SetDefaultValues();
		}

		public CMCCF(CMCCF mccf)
			: this()
		{
			SetValues(mccf);
		}

		~CMCCF()
		{
		}

		#endregion

		#region Properties

		public decimal MCCF_MSGL
		{
			get
			{
				return (_MCCF.MCCF_MSGL);
			}
			set
			{
				// Values outside the limits are ignored without notice, and the old value is kept.
				if (IsValidMCCF_MSGL(value))
				{
					_MCCF.MCCF_MSGL = value;
					OnPropertyChanged("MCCF_MSGL");
				}
			}
		}

		public string MCCF_MSG
		{
			get
			{
				return (_MCCF.MCCF_MSG);
			}
			set
			{
				if (IsValidMCCF_MSG(value))
				{
					_MCCF.MCCF_MSG = value;
					OnPropertyChanged("MCCF_MSG");
				}
			}
		}

		public UInt32 ID
		{
			get
			{
				return (_MCCF.ID);
			}
			set
			{
				if (IsValidID(value))
				{
					_MCCF.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		#endregion Properties

		#region Methods

		public virtual void SetDefaultValues()
		{
			MCCF_MSGL = 0;
			MCCF_MSG = "";
			ID = 0;
		}
		/// <summary>
		/// Data Display
		/// </summary>
		/// <param name="mccf"></param>
		public void SetValues(CMCCF mccf)
		{
			MCCF_MSGL = mccf.MCCF_MSGL;
			MCCF_MSG = mccf.MCCF_MSG;
			ID = mccf.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is CMCCF) &&
				   (_MCCF.MCCF_MSGL == (other as CMCCF)._MCCF.MCCF_MSGL) &&
				   (_MCCF.MCCF_MSG == (other as CMCCF)._MCCF.MCCF_MSG) &&
				   (_MCCF.ID == (other as CMCCF)._MCCF.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return IsValidMCCF_MSGL(_MCCF.MCCF_MSGL) ||
				IsValidMCCF_MSG(_MCCF.MCCF_MSG) ||
				IsValidID(_MCCF.ID) ;
		}

		/// <summary>
		/// Gets the payload.
		/// </summary>
		/// <param name="payload">The payload.</param>
		/// <returns></returns>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool success = true;
			C1Packet.InitPayload(out payload, (byte)Constants.EDataType.MCCF, 2);
			try
			{
				C1Packet.SPayload pMCCF_MSG = C1Packet.CreateStringPayload(_MCCF.MCCF_MSG, 0);
				UInt32 pos = 0;
				// 4 bytes for the decimal, then the nested string payload, then 4 bytes for ID. A
				// 12-byte string payload gives 4 + 12 + 4 = 20.
				UInt32 size = 4 + pMCCF_MSG.Header.PayloadLength +4;

				payload.Payload = new byte[size];
				// The length is sent as a 4-byte decimal, not as an integer.
				BitConverter.GetBytes((float)MCCF_MSGL).CopyTo(payload.Payload, pos);
				pos += sizeof(float);
				C1Packet.PayloadToByteArray(pMCCF_MSG).CopyTo(payload.Payload, pos);
				pos += pMCCF_MSG.Header.PayloadLength;
				BitConverter.GetBytes(_MCCF.ID).CopyTo(payload.Payload, pos);
				pos += sizeof(UInt32);
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				success = false;
			}
			return (success);
		}

		/// <summary>
		/// Sets the payload data.
		/// </summary>
		/// <param name="payload">The payload.</param>
		/// <returns></returns>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool success = true;
			if (payload.Header.PayloadType == (byte)Constants.EDataType.MCCF)
			{
				try
				{
					UInt32 pos = 0;
					MCCF_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)pos);
					pos += sizeof(float);
					C1Packet.SPayload pMCCF_MSG = C1Packet.ByteArrayToPayload(payload.Payload, ref pos);
					// The name bytes come from the nested string payload and are decoded as UTF-8.
					MCCF_MSG = Encoding.UTF8.GetString(pMCCF_MSG.Payload);
					// When copying, the current ID is kept. pos still moves past the ID's 4 bytes
					// so the layout stays aligned.
					if (isCopy == false)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (int)pos);
					}
					pos += sizeof(UInt32);
				}
				catch
				{
					success = false;
				}
			}
			else
			{
				success = false;
			}
			return (success);
		}

		/// <summary>
		/// EPA XML Generation
		/// </summary>
		/// <returns></returns>
		public virtual void GetEPAConfigString(ref string configString)
		{
			// I didn't do subItems because I didn't want to append the sub item number some of the time.
			string configBeginning = string.Format("{0},{1},", Constants.MCCF_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			// Both lines use the CFNAMELEN sub-block: parameter 0 carries the length and parameter
			// 1 carries the name. Each line is "<port>,<id>,<subblock>,<param>,<value>" ending in
			// CRLF.
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MCCF_BlockNumber, Constants.MCCF_MSGL_ParameterNumber, MCCF_MSGL);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MCCF_BlockNumber, Constants.MCCF_MSG_ParameterNumber, MCCF_MSG);
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.MCCF_BlockNumber, ID);
		}

		public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
		{
			string configBeginning = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
			// Only CFNAMELEN with parameter 0 or 1 sets macrostring. Any other input leaves it
			// unchanged.
			if (subBlockNumber == Constants.MCCF_BlockNumber)
			{
				switch (parameterNumber)
				{
					case 0: //MCCFMSGL
						macrostring = string.Format("{0},{1}", prefix, MCCF_MSGL);
						return;
					case 1: //MCCFMSG
						macrostring = string.Format("{0},{1}", prefix, MCCF_MSG);
						return;
				}
			}

		}
		/// <summary>
		/// SubParmActive and MaxSubByteSize
		/// </summary>
		/// <returns></returns>
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// The sizes of MCCF_MSG and ID are 0, so this gives 4 + 0 + 0 = 4.
			UInt32 length =
					   MCCF_MSGL_MaxParameterSize + MCCF_MSG_MaxParameterSize + ID_MaxParameterSize ;

			payloadLength = string.Format("{0}", length);
		}

		public virtual void GetEPACommandPayload(ref string payload)
		{
			// The length field comes first and the name follows with no separator.
			// SetEPACommandPayload reads the number using MCCF_MSGL_MaxParameterSize and takes the
			// rest as the name, so this order must stay matched.
			payload += C1Packet.ConvertNumberToString((double)MCCF_MSGL, MCCF_MSGL_MaxParameterSize, MCCF_MSGL.ToString().Length);
			payload += MCCF_MSG;
		}

		public virtual void SetEPACommandPayload(string payload)
		{
			int pos = 0;
			MCCF_MSGL = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref pos, MCCF_MSGL_MaxParameterSize));
			MCCF_MSG = payload.Substring(pos);
		}

		protected bool IsValidMCCF_MSGL(decimal mccf_msgl)
		{
			bool valid = true;

			// Values are compared as whole thousandths to avoid decimal equality. 12.345 becomes
			// 12345, and 12345 % 10 (the 0.01 increment) = 5, so it is rejected. 12.34 becomes
			// 12340 and passes. The Max of 9999 is exempt from the step rule.
			if ((Convert.ToInt64(mccf_msgl * 1000m) < Convert.ToInt64(MCCF_MSGL_Min * 1000m)) || (Convert.ToInt64(mccf_msgl * 1000m) > Convert.ToInt64(MCCF_MSGL_Max * 1000m)))
			{
				valid = false;
			}
			else if ((Convert.ToInt64(mccf_msgl * 1000m) % Convert.ToInt64(MCCF_MSGL_Increment * 1000m)) != 0)
			{
				if (mccf_msgl != MCCF_MSGL_Max)
				{
					valid = false;
				}
			}

			return (valid);
		}

		protected bool IsValidMCCF_MSG(string mccf_msg)
		{
			bool valid = true;

			// Null is rejected; the length must be 0 to 8192 characters.
			if ((mccf_msg == null) || (mccf_msg.Length < MCCF_MSG_Min) || (mccf_msg.Length > MCCF_MSG_Max))
			{
				valid = false;
			}

			return (valid);
		}
		protected bool IsValidID(UInt32 id)
		{
			bool valid = true;

			if ((id < ID_Min) || (id > ID_Max))
			{
				valid = false;
			}
			else if (((id - ID_Min) % ID_Increment) != 0)
			{
				if (id != ID_Max)
				{
					valid = false;
				}
			}

			return (valid);
		}

		#endregion Methods

		#region INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}

		#endregion

		#region Constants

		public static decimal MCCF_MSGL_Max { get { return Constants.MCCF_MSGL_Max; } }
		public static decimal MCCF_MSGL_Min { get { return Constants.MCCF_MSGL_Min; } }
		public static decimal MCCF_MSGL_Default { get { return Constants.MCCF_MSGL_Default; } }
		public static decimal MCCF_MSGL_Increment { get { return Constants.MCCF_MSGL_Increment; } }
		public static byte MCCF_MSGL_Precision { get { return 1; } }
		public static bool MCCF_MSGL_ReadOnly { get { return false; } }
		public static UInt32 MCCF_MSGL_ArrayCount { get { return 0; } }
		public static string MCCF_MSGL_Description { get { return "File Name Length"; } }
		public static UInt32 MCCF_MSGL_ParameterNumber { get { return Constants.MCCF_MSGL_ParameterNumber; } }
		public static UInt32 MCCF_MSGL_MaxParameterSize { get { return Constants.MCCF_MSGL_MaxParameterSize; } }
		public static UInt32 MCCF_MSGL_PropertyID { get { return Constants.MCCF_MSGL_PropertyID; } }

		public static UInt32 MCCF_MSG_Max { get { return Constants.MCCF_MSG_Max; } }
		public static UInt32 MCCF_MSG_Min { get { return Constants.MCCF_MSG_Min; } }
		public static UInt32 MCCF_MSG_Default { get { return Constants.MCCF_MSG_Default; } }
		public static UInt32 MCCF_MSG_Increment { get { return Constants.MCCF_MSG_Increment; } }
		public static byte MCCF_MSG_Precision { get { return 1; } }
		public static bool MCCF_MSG_ReadOnly { get { return false; } }
		public static UInt32 MCCF_MSG_ArrayCount { get { return 0; } }
		public static string MCCF_MSG_Description { get { return "File Name"; } }
		public static UInt32 MCCF_MSG_ParameterNumber { get { return Constants.MCCF_MSG_ParameterNumber; } }
		public static UInt32 MCCF_MSG_MaxParameterSize { get { return Constants.MCCF_MSG_MaxParameterSize; } }
		public static UInt32 MCCF_MSG_PropertyID { get { return Constants.MCCF_MSG_PropertyID; } }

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
	}
}
