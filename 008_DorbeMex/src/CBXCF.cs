/*
 * Holds a message length (a float), a message string and a numeric ID, and checks every assignment
 * against fixed limits. PropertyChanged is raised only when a value is accepted. The three values
 * move through two encodings. One is a binary payload that GetPayloadData writes and
 * SetPayloadData reads back in the same field order. The other is a set of text forms (config
 * lines, macro strings and a command payload) built from the current property values. A setter
 * keeps the old value on invalid input, so decoding can report success while leaving a field
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace DorbeMex
{
	public class CBXCF : IBXCF, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SBXCF
		{
			public float BXCF_MSGL;
			public string BXCF_MSG;
			public uint ID;
		}        
		#region Private Fields
		private CBXCF.SBXCF _BXCF;
		#endregion
		#region Constructors
		
		public CBXCF()
		{
			
			// The struct's string starts as null, and this keeps it non-null even if an override
			// of the virtual SetDefaultValues does not assign it.
			_BXCF.BXCF_MSG = string.Empty;
			SetDefaultValues();
		}
		
		/// <summary>
		/// Builds defaults first, then copies through the validating setters; a null argument
		/// throws NullReferenceException inside SetValues.
		/// </summary>
		public CBXCF(CBXCF bxcf) : this()
		{
			SetValues(bxcf);
		}		
		#endregion

		#region Destructors
		~CBXCF()
		{
		}		
		#endregion		
		
		#region Public Properties		
		public float BXCF_MSGL
		{
			get
			{
				return _BXCF.BXCF_MSGL;
			}
			set
			{
				// A value outside -999..9999, or not on the 0.01 step, is dropped without error
				// and raises no event.
				if (IsValidBXCF_MSGL(value))
				{
					_BXCF.BXCF_MSGL = value;
					OnPropertyChanged("BXCF_MSGL");
				}
			}
		}
		public string BXCF_MSG
		{
			get
			{
				return _BXCF.BXCF_MSG;
			}
			set
			{
				if (IsValidBXCF_MSG(value))
				{
					_BXCF.BXCF_MSG = value;
					OnPropertyChanged("BXCF_MSG");
				}
			}
		}
		public uint ID
		{
			get
			{
				return _BXCF.ID;
			}
			set
			{
				if (IsValidID(value))
				{
					_BXCF.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}
		#endregion
		
		#region Public Static Properties
		/// <summary>
		/// The validation methods use their own literals and do not read these static limits, so
		/// changing one here does not change what the setters accept.
		/// </summary>
		public static float BXCF_MSGL_Max
		{
			get { return 9999; }
		}
		public static float BXCF_MSGL_Min
		{
			get { return -999; }
		}
		public static float BXCF_MSGL_Default
		{
			get { return 0; }
		}		
		public static float BXCF_MSGL_Increment
		{
			get { return 0.01f; }
		}
		public static byte BXCF_MSGL_Precision
		{
			get { return 1; }
		}
		public static bool BXCF_MSGL_ReadOnly
		{
			get { return false; }
		}
		public static uint BXCF_MSGL_ArrayCount
		{
			get { return 0; }
		}
		public static string BXCF_MSGL_Description
		{
			get { return "Message Length"; }
		}
		public static uint BXCF_MSGL_ParameterNumber
		{
			get { return 0; }
		}
		public static uint BXCF_MSGL_MaxParameterSize
		{
			get { return 4; }
		}
		public static uint BXCF_MSGL_PropertyID
		{
			get { return 233; }
		}
		public static uint BXCF_MSG_Max
		{
			get { return 8192; }
		}
		public static uint BXCF_MSG_Min
		{
			get { return 0; }
		}
		public static uint BXCF_MSG_Default
		{
			get { return 0; }
		}		
		public static uint BXCF_MSG_Increment
		{
			get { return 1; }
		}
		public static byte BXCF_MSG_Precision
		{
			get { return 1; }
		}
		public static bool BXCF_MSG_ReadOnly
		{
			get { return false; }
		}
		public static uint BXCF_MSG_ArrayCount
		{
			get { return 0; }
		}
		public static string BXCF_MSG_Description
		{
			get { return "Message"; }
		}
		public static uint BXCF_MSG_ParameterNumber
		{
			get { return 1; }
		}
		public static uint BXCF_MSG_MaxParameterSize
		{
			get { return 0; }
		}
		public static uint BXCF_MSG_PropertyID
		{
			get { return 234; }
		}
		public static uint ID_Max
		{
			get { return 4294967040; }
		}
		public static uint ID_Min
		{
			get { return 0; }
		}
		public static uint ID_Default
		{
			get { return 0; }
		}		
		public static uint ID_Increment
		{
			get { return 1; }
		}
		public static byte ID_Precision
		{
			get { return 1; }
		}
		public static bool ID_ReadOnly
		{
			get { return false; }
		}
		public static uint ID_ArrayCount
		{
			get { return 0; }
		}
		public static string ID_Description
		{
			get { return ""; }
		}
		public static uint ID_ParameterNumber
		{
			get { return 0; }
		}
		public static uint ID_MaxParameterSize
		{
			get { return 0; }
		}
		public static uint ID_PropertyID
		{
			get { return 257; }
		}
		#endregion
		
		#region Public Methods
		public virtual void SetDefaultValues()
		{
			BXCF_MSGL = 0;
			BXCF_MSG = "";
			ID = 0;			
		}
		public void SetValues(CBXCF bxcf)
		{
			BXCF_MSGL = bxcf.BXCF_MSGL;
			BXCF_MSG = bxcf.BXCF_MSG;
			ID = bxcf.ID;			
		}
		public override bool Equals(object other)
		{
			// Compares the backing fields directly: strings by value, and floats by ==, so a NaN
			// length never equals itself.
			return ((other is CBXCF)
				&& (_BXCF.BXCF_MSGL == ((CBXCF)other)._BXCF.BXCF_MSGL)
				&& (_BXCF.BXCF_MSG == ((CBXCF)other)._BXCF.BXCF_MSG)
				&& (_BXCF.ID == ((CBXCF)other)._BXCF.ID));		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public virtual bool IsValid()
		{
			return (IsValidBXCF_MSGL(BXCF_MSGL)
				|| IsValidBXCF_MSG(BXCF_MSG)
				|| IsValidID(ID)
				);
		}
		/// <summary>
		/// Layout is the 4-byte float length, then the message as a nested string payload, then the
		/// 4-byte ID, both numbers in the machine's byte order. For a 10-byte nested payload the ID
		/// starts at offset 14 and the array is 18 bytes. Any exception returns false, leaving only
		/// what InitPayload set.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BXCF, 1);
			try
			{
				C1Packet.SPayload bxcf_msg = C1Packet.CreateStringPayload(_BXCF.BXCF_MSG, 0);
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = 4 + bxcf_msg.Header.PayloadLength + 4;
				payload.Payload = new byte[payloadLength];
				System.BitConverter.GetBytes(_BXCF.BXCF_MSGL).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				C1Packet.PayloadToByteArray(bxcf_msg).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += bxcf_msg.Header.PayloadLength;
				System.BitConverter.GetBytes(_BXCF.ID).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				rValue = false;
			}
			return rValue;			
		}
		/// <summary>
		/// Reads the fields in the order GetPayloadData writes them; ByteArrayToPayload moves the
		/// offset past the nested string. With isCopy true this object's ID is kept. A value a
		/// setter rejects leaves the old value and still returns true, while an exception returns
		/// false after earlier fields may already have changed.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool rValue = true;
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.BXCF)
			{
				try
				{
					UInt32 payloadOffSet = 0;
					BXCF_MSGL = System.BitConverter.ToSingle(payload.Payload, (int)payloadOffSet);
					payloadOffSet += 4;
					C1Packet.SPayload bxcf_msg = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					BXCF_MSG = Encoding.UTF8.GetString(bxcf_msg.Payload);
					if (!isCopy)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (int)payloadOffSet);
					}
					payloadOffSet += 4;
				}
				catch
				{
					rValue = false;
				}
			}
			else
			{
				rValue = false;
			}
			return rValue;
		}
		public virtual void GetEPAConfigString(ref string configString)
		{
			string configBeginning = string.Format("{0},{1},", Constants.BXCF_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}
		
		/// <summary>
		/// Appends one CRLF-ended line for the length and one for the message; the ID gets no
		/// parameter line of its own.
		/// </summary>
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			configString += string.Format("{0}{1},{2},{3}\r\n"
				, configBeginning, Constants.BXCF_BlockNumber, Constants.BXCF_MSGL_ParameterNumber, BXCF_MSGL
			);
			configString += string.Format("{0}{1},{2},{3}\r\n"
				, configBeginning, Constants.BXCF_BlockNumber, Constants.BXCF_MSG_ParameterNumber, BXCF_MSG
			);
		}
		/// <summary>
		/// Replaces configString rather than appending to it.
		/// </summary>
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.BXCF_BlockNumber, ID);
		}
		/// <summary>
		/// Only sub-block 0 with parameter 0 or 1 is answered; any other request leaves macrostring
		/// as it was.
		/// </summary>
		public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
		{
			if (subBlockNumber == 0)
				switch (parameterNumber)
				{
				case 0:
					macrostring = string.Format("{0},{1}"
						, prefix, BXCF_MSGL
					);
					break;
				case 1:
					macrostring = string.Format("{0},{1}"
						, prefix, BXCF_MSG
					);
					break;
			}
		}
		/// <summary>
		/// 4 + 0 + 0 gives "4", because the message has no fixed size and the ID is never sent.
		/// </summary>
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			UInt32 payloadLen = BXCF_MSGL_MaxParameterSize 
							+ BXCF_MSG_MaxParameterSize 
							+ ID_MaxParameterSize 
							;
			payloadLength = string.Format("{0}", payloadLen);
		}
		/// <summary>
		/// The message goes last and unpadded because nothing marks its end; SetEPACommandPayload
		/// takes the whole remainder as the message.
		/// </summary>
		public virtual void GetEPACommandPayload(ref string payload)
		{
			payload += C1Packet.ConvertNumberToString(BXCF_MSGL, BXCF_MSGL_MaxParameterSize, BXCF_MSGL.ToString().Length);
			payload += BXCF_MSG;
		}
		/// <summary>
		/// The number conversion moves the offset past the length field, and everything after it
		/// becomes the message; ID is not touched.
		/// </summary>
		public virtual void SetEPACommandPayload(string payload)
		{
			int payloadOffSet = 0;
			BXCF_MSGL = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref payloadOffSet, BXCF_MSGL_MaxParameterSize));
			BXCF_MSG = payload.Substring(payloadOffSet);
		}
		#endregion		
		
		#region Protected Methods
		protected bool IsValidBXCF_MSGL(float bxcf_msgl)
		{
			bool rValue = true;
			// Works in thousandths to test the step as whole numbers: 12.34 becomes 12340, a
			// multiple of 10 (0.01 × 1000), and passes; 12.345 becomes 12345 and fails.
			// Convert.ToInt64 rounds, so a float read as 12339.999 still gives 12340.
			if (Convert.ToInt64(bxcf_msgl * 1000.0f) < Convert.ToInt64(-999.0f * 1000)
				|| Convert.ToInt64(bxcf_msgl * 1000.0f) > Convert.ToInt64(9999.0f * 1000))
			{
				rValue = false;
			}
			else if (Convert.ToInt64(bxcf_msgl * 1000.0f) % Convert.ToInt64(0.01f * 1000) != 0
				&& bxcf_msgl != 9999)
			{
				rValue = false;
			}
			return rValue;
		}
		protected bool IsValidBXCF_MSG(string bxcf_msg)
		{
			bool rValue = true;
			// Null is rejected; the empty default passes.
			if (bxcf_msg == null)
			{
				rValue = false;
			}
			else if (bxcf_msg.Length < 0 || bxcf_msg.Length > 8192)
			{
				rValue = false;
			}
			
			return rValue;
		}
		protected bool IsValidID(uint id)
		{
			bool rValue = true;
			if (id < 0 || id > 4294967040)
			{
				rValue = false;
			}
			else if ((id - 0) % 1 != 0
				&& id != 4294967040)
			{
				rValue = false;
			}
			
			return rValue;
		}
		#endregion
		
		#region INotifyPropertyChanged Implementation
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}		
		#endregion        
	}
	
}
