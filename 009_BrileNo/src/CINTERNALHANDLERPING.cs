using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
	/// <summary>
	/// Holds one ping's fields and converts them to and from the binary 0x98 payload and several
	/// text forms. Every property setter validates its value and silently drops a rejected one, so
	/// the old value stays and no PropertyChanged is raised.
	/// </summary>
	public class CINTERNALHANDLERPING : IINTERNALHANDLERPING, INotifyPropertyChanged
	{
		/////////////////////////////////
		// PRIVATE MEMBERS
		/////////////////////////////////
		
		private CINTERNALHANDLERPING.SINTERNALHANDLERPING _INTERNALHANDLERPING;
		
		public CINTERNALHANDLERPING()
		{
			// Set on the field directly, so the message is never null even if an override of
			// SetDefaultValues leaves it unset.
			_INTERNALHANDLERPING.INTERNALHANDLERPING_MSG = string.Empty;
			SetDefaultValues();
		}
		
		/// <summary>
		/// this() applies the defaults first, and each copied value then passes the same
		/// validation. A null source throws.
		/// </summary>
		public
		CINTERNALHANDLERPING(CINTERNALHANDLERPING internalhandlerping) : this()
		{
			SetValues(internalhandlerping);
		}
		
		~CINTERNALHANDLERPING() { }
		
		#region CINTERNALHANDLERPING Implementation
		
		public decimal INTERNALHANDLERPING_TN
		{
			get { return _INTERNALHANDLERPING.INTERNALHANDLERPING_TN; }
			set { if (IsValidINTERNALHANDLERPING_TN(value)) { _INTERNALHANDLERPING.INTERNALHANDLERPING_TN = value; OnPropertyChanged("INTERNALHANDLERPING_TN"); } }
		}
		
		public decimal INTERNALHANDLERPING_MSGL
		{
			get { return _INTERNALHANDLERPING.INTERNALHANDLERPING_MSGL; }
			set { if (IsValidINTERNALHANDLERPING_MSGL(value)) { _INTERNALHANDLERPING.INTERNALHANDLERPING_MSGL = value; OnPropertyChanged("INTERNALHANDLERPING_MSGL"); } }
		}
		
		public string INTERNALHANDLERPING_MSG
		{
			get { return _INTERNALHANDLERPING.INTERNALHANDLERPING_MSG; }
			set { if (IsValidINTERNALHANDLERPING_MSG(value)) { _INTERNALHANDLERPING.INTERNALHANDLERPING_MSG = value; OnPropertyChanged("INTERNALHANDLERPING_MSG"); } }
		}
		
		public uint ID
		{
			get { return _INTERNALHANDLERPING.ID; }
			set { if (IsValidID(value)) { _INTERNALHANDLERPING.ID = value; OnPropertyChanged("ID"); } }
		}
		
		/// <summary>
		/// Description: Internal Thread Number
		/// Units: thread
		/// Increment: .01 thread
		/// Precision: 0.1 thread
		/// Submit to Device: Auto
		/// </summary>
		public
		static decimal INTERNALHANDLERPING_TN_Max { get { return 99; } }
		
		/// <summary>
		/// Description: Internal Thread Number
		/// Units: thread
		/// Increment: .01 thread
		/// Precision: 0.1 thread
		/// Submit to Device: Auto
		/// </summary>
		public
		static decimal INTERNALHANDLERPING_TN_Min { get { return -9; } }
		
		/// <summary>
		/// Description: Internal Thread Number
		/// Units: thread
		/// Increment: .01 thread
		/// Precision: 0.1 thread
		/// Submit to Device: Auto
		/// </summary>
		public
		static decimal INTERNALHANDLERPING_TN_Default { get { return 0; } }
		
		/// <summary>
		/// Description: Internal Thread Number
		/// Units: thread
		/// Increment: .01 thread
		/// Precision: 0.1 thread
		/// Submit to Device: Auto
		/// </summary>
		public
		static decimal INTERNALHANDLERPING_TN_Increment { get { return 0.01m; } }
		
		/// <summary>
		/// Description: Internal Thread Number
		/// Units: thread
		/// Increment: .01 thread
		/// Precision: 0.1 thread
		/// Submit to Device: Auto
		/// </summary>
		public
		static byte INTERNALHANDLERPING_TN_Precision { get { return 1; } }
		
		/// <summary>
		/// Description: Internal Thread Number
		/// Units: thread
		/// Increment: .01 thread
		/// Precision: 0.1 thread
		/// Submit to Device: Auto
		/// </summary>
		public
		static bool INTERNALHANDLERPING_TN_ReadOnly { get { return false; } }
		
		/// <summary>
		/// Description: Internal Thread Number
		/// Units: thread
		/// Increment: .01 thread
		/// Precision: 0.1 thread
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint INTERNALHANDLERPING_TN_ArrayCount { get { return 0; } }
		
		/// <summary>
		/// Description: Internal Thread Number
		/// Units: thread
		/// Increment: .01 thread
		/// Precision: 0.1 thread
		/// Submit to Device: Auto
		/// </summary>
		public
		static string INTERNALHANDLERPING_TN_Description { get { return "Internal Thread Number"; } }
		
		/// <summary>
		/// Description: Internal Thread Number
		/// Units: thread
		/// Increment: .01 thread
		/// Precision: 0.1 thread
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint INTERNALHANDLERPING_TN_ParameterNumber { get { return 0; } }
		
		/// <summary>
		/// Description: Internal Thread Number
		/// Units: thread
		/// Increment: .01 thread
		/// Precision: 0.1 thread
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint INTERNALHANDLERPING_TN_MaxParameterSize { get { return 2; } }
		
		/// <summary>
		/// Description: Internal Thread Number
		/// Units: thread
		/// Increment: .01 thread
		/// Precision: 0.1 thread
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint INTERNALHANDLERPING_TN_PropertyID { get { return 0xB0; } }
		
		/// <summary>
		/// Description:  Message Length
		/// Units: YYYYYY
		/// Increment: .01 YYYYYY
		/// Precision: 0.1 YYYYYY
		/// Submit to Device: Auto
		/// </summary>
		public
		static decimal INTERNALHANDLERPING_MSGL_Max { get { return 9999; } }
		
		/// <summary>
		/// Description:  Message Length
		/// Units: YYYYYY
		/// Increment: .01 YYYYYY
		/// Precision: 0.1 YYYYYY
		/// Submit to Device: Auto
		/// </summary>
		public
		static decimal INTERNALHANDLERPING_MSGL_Min { get { return -999; } }
		
		/// <summary>
		/// Description:  Message Length
		/// Units: YYYYYY
		/// Increment: .01 YYYYYY
		/// Precision: 0.1 YYYYYY
		/// Submit to Device: Auto
		/// </summary>
		public
		static decimal INTERNALHANDLERPING_MSGL_Default { get { return 0; } }
		
		/// <summary>
		/// Description:  Message Length
		/// Units: YYYYYY
		/// Increment: .01 YYYYYY
		/// Precision: 0.1 YYYYYY
		/// Submit to Device: Auto
		/// </summary>
		public
		static decimal INTERNALHANDLERPING_MSGL_Increment { get { return 0.01m; } }
		
		/// <summary>
		/// Description:  Message Length
		/// Units: YYYYYY
		/// Increment: .01 YYYYYY
		/// Precision: 0.1 YYYYYY
		/// Submit to Device: Auto
		/// </summary>
		public
		static byte INTERNALHANDLERPING_MSGL_Precision { get { return 1; } }
		
		/// <summary>
		/// Description:  Message Length
		/// Units: YYYYYY
		/// Increment: .01 YYYYYY
		/// Precision: 0.1 YYYYYY
		/// Submit to Device: Auto
		/// </summary>
		public
		static bool INTERNALHANDLERPING_MSGL_ReadOnly { get { return false; } }
		
		/// <summary>
		/// Description:  Message Length
		/// Units: YYYYYY
		/// Increment: .01 YYYYYY
		/// Precision: 0.1 YYYYYY
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint INTERNALHANDLERPING_MSGL_ArrayCount { get { return 0; } }
		
		/// <summary>
		/// Description:  Message Length
		/// Units: YYYYYY
		/// Increment: .01 YYYYYY
		/// Precision: 0.1 YYYYYY
		/// Submit to Device: Auto
		/// </summary>
		public
		static string INTERNALHANDLERPING_MSGL_Description { get { return "Message Length"; } }
		
		/// <summary>
		/// Description:  Message Length
		/// Units: YYYYYY
		/// Increment: .01 YYYYYY
		/// Precision: 0.1 YYYYYY
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint INTERNALHANDLERPING_MSGL_ParameterNumber { get { return 1; } }
		
		/// <summary>
		/// Description:  Message Length
		/// Units: YYYYYY
		/// Increment: .01 YYYYYY
		/// Precision: 0.1 YYYYYY
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint INTERNALHANDLERPING_MSGL_MaxParameterSize { get { return 4; } }
		
		/// <summary>
		/// Description:  Message Length
		/// Units: YYYYYY
		/// Increment: .01 YYYYYY
		/// Precision: 0.1 YYYYYY
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint INTERNALHANDLERPING_MSGL_PropertyID { get { return 0xB1; } }
		
		/// <summary>
		/// Description: Message
		/// Units: N/A
		/// Increment: 1 N/A
		/// Precision: N/A
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint INTERNALHANDLERPING_MSG_Max { get { return 8192; } }
		
		/// <summary>
		/// Description: Message
		/// Units: N/A
		/// Increment: 1 N/A
		/// Precision: N/A
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint INTERNALHANDLERPING_MSG_Min { get { return 0; } }
		
		/// <summary>
		/// Description: Message
		/// Units: N/A
		/// Increment: 1 N/A
		/// Precision: N/A
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint INTERNALHANDLERPING_MSG_Default { get { return 0; } }
		
		/// <summary>
		/// Description: Message
		/// Units: N/A
		/// Increment: 1 N/A
		/// Precision: N/A
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint INTERNALHANDLERPING_MSG_Increment { get { return 1; } }
		
		/// <summary>
		/// Description: Message
		/// Units: N/A
		/// Increment: 1 N/A
		/// Precision: N/A
		/// Submit to Device: Auto
		/// </summary>
		public
		static byte INTERNALHANDLERPING_MSG_Precision { get { return 1; } }
		
		/// <summary>
		/// Description: Message
		/// Units: N/A
		/// Increment: 1 N/A
		/// Precision: N/A
		/// Submit to Device: Auto
		/// </summary>
		public
		static bool INTERNALHANDLERPING_MSG_ReadOnly { get { return false; } }
		
		/// <summary>
		/// Description: Message
		/// Units: N/A
		/// Increment: 1 N/A
		/// Precision: N/A
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint INTERNALHANDLERPING_MSG_ArrayCount { get { return 0; } }
		
		/// <summary>
		/// Description: Message
		/// Units: N/A
		/// Increment: 1 N/A
		/// Precision: N/A
		/// Submit to Device: Auto
		/// </summary>
		public
		static string INTERNALHANDLERPING_MSG_Description { get { return "Message"; } }
		
		/// <summary>
		/// Description: Message
		/// Units: N/A
		/// Increment: 1 N/A
		/// Precision: N/A
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint INTERNALHANDLERPING_MSG_ParameterNumber { get { return 2; } }
		
		/// <summary>
		/// Description: Message
		/// Units: N/A
		/// Increment: 1 N/A
		/// Precision: N/A
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint INTERNALHANDLERPING_MSG_MaxParameterSize { get { return 0; } }
		
		/// <summary>
		/// Description: Message
		/// Units: N/A
		/// Increment: 1 N/A
		/// Precision: N/A
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint INTERNALHANDLERPING_MSG_PropertyID { get { return 0xB2; } }
		
		/// <summary>
		/// Description: 
		/// Units: 
		/// Increment: 1
		/// Precision: 
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint ID_Max { get { return 0xFFFFFF00; } }
		
		/// <summary>
		/// Description: 
		/// Units: 
		/// Increment: 1
		/// Precision: 
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint ID_Min { get { return 0; } }
		
		/// <summary>
		/// Description: 
		/// Units: 
		/// Increment: 1
		/// Precision: 
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint ID_Default { get { return 0; } }
		
		/// <summary>
		/// Description: 
		/// Units: 
		/// Increment: 1
		/// Precision: 
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint ID_Increment { get { return 1; } }
		
		/// <summary>
		/// Description: 
		/// Units: 
		/// Increment: 1
		/// Precision: 
		/// Submit to Device: Auto
		/// </summary>
		public
		static byte ID_Precision { get { return 1; } }
		
		/// <summary>
		/// Description: 
		/// Units: 
		/// Increment: 1
		/// Precision: 
		/// Submit to Device: Auto
		/// </summary>
		public
		static bool ID_ReadOnly { get { return false; } }
		
		/// <summary>
		/// Description: 
		/// Units: 
		/// Increment: 1
		/// Precision: 
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint ID_ArrayCount { get { return 0; } }
		
		/// <summary>
		/// Description: 
		/// Units: 
		/// Increment: 1
		/// Precision: 
		/// Submit to Device: Auto
		/// </summary>
		public
		static string ID_Description { get { return ""; } }
		
		/// <summary>
		/// Description: 
		/// Units: 
		/// Increment: 1
		/// Precision: 
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint ID_ParameterNumber { get { return 0; } }
		
		/// <summary>
		/// Description: 
		/// Units: 
		/// Increment: 1
		/// Precision: 
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint ID_MaxParameterSize { get { return 0; } }
		
		/// <summary>
		/// Description: 
		/// Units: 
		/// Increment: 1
		/// Precision: 
		/// Submit to Device: Auto
		/// </summary>
		public
		static uint ID_PropertyID { get { return 0x0101; } }
		
		/// <summary>
		/// Goes through the setters, so each field raises PropertyChanged. The literals match the
		/// _Default properties. It is called from the constructor, so an override runs before a
		/// derived class's constructor body.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			INTERNALHANDLERPING_TN = 0;
			INTERNALHANDLERPING_MSGL = 0;
			INTERNALHANDLERPING_MSG = "";
			ID = 0;
		}

		public
		void SetValues(CINTERNALHANDLERPING internalhandlerping)
		{
			INTERNALHANDLERPING_TN = internalhandlerping.INTERNALHANDLERPING_TN;
			INTERNALHANDLERPING_MSGL = internalhandlerping.INTERNALHANDLERPING_MSGL;
			INTERNALHANDLERPING_MSG = internalhandlerping.INTERNALHANDLERPING_MSG;
			ID = internalhandlerping.ID;
		}
		#endregion

		public override bool
		Equals(Object other)
		{
			// Compares the stored fields directly: the floats with ==, and the message with the
			// ordinal string ==.
			return (other is CINTERNALHANDLERPING) &&
			       (_INTERNALHANDLERPING.INTERNALHANDLERPING_TN == ((CINTERNALHANDLERPING)other)._INTERNALHANDLERPING.INTERNALHANDLERPING_TN) &&
			       (_INTERNALHANDLERPING.INTERNALHANDLERPING_MSGL == ((CINTERNALHANDLERPING)other)._INTERNALHANDLERPING.INTERNALHANDLERPING_MSGL) &&
			       (_INTERNALHANDLERPING.INTERNALHANDLERPING_MSG == ((CINTERNALHANDLERPING)other)._INTERNALHANDLERPING.INTERNALHANDLERPING_MSG) &&
			       (_INTERNALHANDLERPING.ID == ((CINTERNALHANDLERPING)other)._INTERNALHANDLERPING.ID);
		}
		
		public override int
		GetHashCode()
		{
			return base.GetHashCode();
		}
		
		public virtual bool
		IsValid()
		{
			return IsValidINTERNALHANDLERPING_TN(_INTERNALHANDLERPING.INTERNALHANDLERPING_TN) ||
			       IsValidINTERNALHANDLERPING_MSGL(_INTERNALHANDLERPING.INTERNALHANDLERPING_MSGL) ||
			       IsValidINTERNALHANDLERPING_MSG(_INTERNALHANDLERPING.INTERNALHANDLERPING_MSG) ||
			       IsValidID(_INTERNALHANDLERPING.ID);
		}
		
		public virtual bool
		GetPayloadData(out C1Packet.SPayload payload)
		{
			bool returnvalue = true;
			// Initialised before the try so the out parameter is assigned even when serialisation
			// fails. SetPayloadData only accepts type 0x98.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.INTERNALHANDLERPING, 2);
			try
			{
				C1Packet.SPayload msgpayload = C1Packet.CreateStringPayload(_INTERNALHANDLERPING.INTERNALHANDLERPING_MSG, 0x00);
				uint index = 0;
				// The layout is 4-byte TN, 4-byte MSGL, the nested string payload, then 4-byte ID,
				// all written by BitConverter in host byte order. With a nested length of 10 the
				// array is 8 + 10 + 4 = 22 bytes.
				uint arraysize = 0x08 + msgpayload.Header.PayloadLength + 4;
				payload.Payload = new byte[arraysize];
				BitConverter.GetBytes((float)_INTERNALHANDLERPING.INTERNALHANDLERPING_TN).CopyTo(payload.Payload, index); index += 4;
				BitConverter.GetBytes((float)_INTERNALHANDLERPING.INTERNALHANDLERPING_MSGL).CopyTo(payload.Payload, index); index += 4;
				C1Packet.PayloadToByteArray(msgpayload).CopyTo(payload.Payload, index); index += msgpayload.Header.PayloadLength;
				BitConverter.GetBytes(_INTERNALHANDLERPING.ID).CopyTo(payload.Payload, index); index += 4;
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				// The payload may be only partly filled here, so callers must check the result.
				returnvalue = false;
			}
			return returnvalue;
		}
		
		public virtual bool
		SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool returnvalue = true;
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.INTERNALHANDLERPING)
			{
				try
				{
					uint index = 0;
					// Read in the same order GetPayloadData writes. Values go through the setters,
					// so out-of-range ones are dropped and the old value stays. If the array is
					// too short, the fields read before the exception keep their new values.
					INTERNALHANDLERPING_TN = (decimal)BitConverter.ToSingle(payload.Payload, (Int32)index); index += 4;
					INTERNALHANDLERPING_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (Int32)index); index += 4;
					// Moves index past the nested string payload so the ID is read right after it.
					C1Packet.SPayload msgpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
					INTERNALHANDLERPING_MSG = Encoding.UTF8.GetString(msgpayload.Payload);
					// With isCopy the current ID is kept, but the index still steps over its four
					// bytes.
					if (isCopy == false) ID = BitConverter.ToUInt32(payload.Payload, (Int32)index);
					index += 4;
				}
				catch
				{
					returnvalue = false;
				}
			}
			else
			{
				returnvalue = false;
			}
			return returnvalue;
		}
		
		/// <summary>
		/// The prefix is "0,&lt;ID&gt;,". With ID 5 and TN 1.5, the first line is
		/// "0,5,0,0,1.5\r\n".
		/// </summary>
		public virtual void
		GetEPAConfigString(ref string configString)
		{
			string configBeginning = String.Format("{0},{1},", Constants.INTERNALHANDLERPING_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}
		
		public virtual void
		GetEPAConfigString(string configBeginning, ref string configString)
		{
			// Sub-block 0 and parameter numbers 0, 1 and 2 match the _ParameterNumber values, and
			// the ID has no line of its own. This appends, and floats are formatted with the
			// current culture.
			configString = configString + String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.INTERNALHANDLERPING_BlockNumber, Constants.INTERNALHANDLERPING_TN_ParameterNumber, INTERNALHANDLERPING_TN);
			configString = configString + String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.INTERNALHANDLERPING_BlockNumber, Constants.INTERNALHANDLERPING_MSGL_ParameterNumber, INTERNALHANDLERPING_MSGL);
			configString = configString + String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.INTERNALHANDLERPING_BlockNumber, Constants.INTERNALHANDLERPING_MSG_ParameterNumber, INTERNALHANDLERPING_MSG);
		}

		public virtual void
		GetEPAGroupConfigString(ref string configString)
		{
			// Overwrites configString, unlike GetEPAConfigString, which appends.
			configString = String.Format("{0},{1}", Constants.INTERNALHANDLERPING_BlockNumber, ID);
		}
		
		public virtual void
		GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			// A sub-block or parameter number not listed here leaves macrostring unchanged.
			switch (subBlockNumber)
			{
			case 0x00:
				switch (parameterNumber)
				{
				case 0x00:
					macrostring = String.Format("{0},{1}", prefix, INTERNALHANDLERPING_TN);
					break;
					
				case 0x01:
					macrostring = String.Format("{0},{1}", prefix, INTERNALHANDLERPING_MSGL);
					break;
					
				case 0x02:
					macrostring = String.Format("{0},{1}", prefix, INTERNALHANDLERPING_MSG);
					break;

				}
				break;
			}
		}
		
		public virtual void
		GetEPAPayloadLength(ref string payloadLength)
		{
			// 2 + 4 + 0 + 0 gives "6". The message and the ID add nothing to this count.
			uint length = INTERNALHANDLERPING_TN_MaxParameterSize +
			INTERNALHANDLERPING_MSGL_MaxParameterSize +
			INTERNALHANDLERPING_MSG_MaxParameterSize +
			ID_MaxParameterSize;
			payloadLength = String.Format("{0}", length);
		}
		
		public virtual void
		GetEPACommandPayload(ref string payload)
		{
			// The fixed-width numbers come first and the message last, because
			// SetEPACommandPayload takes everything after the numbers as the message. This appends
			// to the existing string.
			payload += C1Packet.ConvertNumberToString((double)INTERNALHANDLERPING_TN, INTERNALHANDLERPING_TN_MaxParameterSize, INTERNALHANDLERPING_TN.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)INTERNALHANDLERPING_MSGL, INTERNALHANDLERPING_MSGL_MaxParameterSize, INTERNALHANDLERPING_MSGL.ToString().Length);
			payload += INTERNALHANDLERPING_MSG;
		}
		
		public virtual void
		SetEPACommandPayload(string payload)
		{
			Int32 beginIndex = 0;
			// The widths 2 and 4 must match those used in GetEPACommandPayload. A null payload
			// throws.
			INTERNALHANDLERPING_TN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref beginIndex, INTERNALHANDLERPING_TN_MaxParameterSize));
			INTERNALHANDLERPING_MSGL = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref beginIndex, INTERNALHANDLERPING_MSGL_MaxParameterSize));
			INTERNALHANDLERPING_MSG = payload.Substring(beginIndex);
		}

		#region Validation function

		protected bool
		IsValidINTERNALHANDLERPING_TN(
			decimal internalhandlerping_tn)
		{
			bool returnvalue = true;
			// Scaled by 1000 so the check uses integers, and Convert.ToInt64 rounds to nearest,
			// absorbing small decimal error in the product. The range is -9 to 99, and a nonzero
			// remainder mod 10 means a step finer than 0.01: 1.25 gives 1250 and is accepted,
			// while 1.255 gives 1255 and is rejected. NaN, or a product beyond the Int64 range,
			// throws OverflowException rather than returning false.
			if ((Convert.ToInt64(internalhandlerping_tn*1000) < Convert.ToInt64(-9000)) || (Convert.ToInt64(internalhandlerping_tn*1000) > Convert.ToInt64(99000)))
			{
				returnvalue = false;
			}
			else if ((Convert.ToInt64(internalhandlerping_tn*1000) % Convert.ToInt64(10) != 0) && (internalhandlerping_tn != 99))
			{
				returnvalue = false;
			}
			return returnvalue;
		}

		protected bool
		IsValidINTERNALHANDLERPING_MSGL(
			decimal internalhandlerping_msgl)
		{
			bool returnvalue = true;
			// Same scheme as the thread number, with a range of -999 to 9999 in steps of 0.01. For
			// example, 12.34 gives 12340, which is accepted.
			if ((Convert.ToInt64(internalhandlerping_msgl*1000) < Convert.ToInt64(-999000)) || (Convert.ToInt64(internalhandlerping_msgl*1000) > Convert.ToInt64(9999000)))
			{
				returnvalue = false;
			}
			else if ((Convert.ToInt64(internalhandlerping_msgl*1000) % Convert.ToInt64(10) != 0) && (internalhandlerping_msgl != 9999))
			{
				returnvalue = false;
			}
			return returnvalue;
		}

		protected bool
		IsValidINTERNALHANDLERPING_MSG(
			string internalhandlerping_msg)
		{
			bool returnvalue = true;
			// Null is rejected. The 8192 limit counts UTF-16 chars, not encoded bytes, and matches
			// INTERNALHANDLERPING_MSG_Max.
			if ((internalhandlerping_msg == null) || (internalhandlerping_msg.Length < 0) || (internalhandlerping_msg.Length > 8192))
			{
				returnvalue = false;
			}
			return returnvalue;
		}

		protected bool
		IsValidID(
			uint id)
		{
			bool returnvalue = true;
			// A uint is never negative and every integer divides by 1, so only ids above
			// 0xFFFFFF00 are rejected.
			if ((id < 0) || (id > 0xFFFFFF00))
			{
				returnvalue = false;
			}
			else if (((id - 0) % 1 != 0) && (id != 0xFFFFFF00))
			{
				returnvalue = false;
			}
			return returnvalue;
		}

		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler
		PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion

		/// <summary>
		/// GetPayloadData serialises the fields one by one, not through this layout.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SINTERNALHANDLERPING
		{
			public decimal INTERNALHANDLERPING_TN;
			public decimal INTERNALHANDLERPING_MSGL;
			public string INTERNALHANDLERPING_MSG;
			public uint ID;
		}

	}

}
