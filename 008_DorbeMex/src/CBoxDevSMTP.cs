/*
 * Holds an SMTP settings block made of an email group string, an email routing string, an enable
 * flag and an ID. Each value is checked on assignment, and PropertyChanged is raised only for
 * accepted values. One form is a binary payload of two nested string payloads, then one enable
 * byte, then a 4-byte ID; GetPayloadData writes it and SetPayloadData reads it in the same order.
 * The other forms are text: config and macro lines, and a command payload in which both strings
 * are padded to 64 characters and followed by a 3-character flag field. Rejected values are
 * dropped silently, so a decode can succeed while leaving a field unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace DorbeMex
{
	public class CBoxDevSMTP : IBoxDevSMTP, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SBoxDevSMTP
		{
			public string SMTP_EMAIL_GROUP;
			public string SMTP_EMAIL_ROUTING;
			public byte SMTP_ENABLE;
			public uint ID;
		}        
		#region Private Fields
		private CBoxDevSMTP.SBoxDevSMTP _BoxDevSMTP;
		#endregion
		#region Constructors
		
		public CBoxDevSMTP()
		{
			
			// Both strings start as null in the struct, and these lines keep them non-null even if
			// an override of the virtual SetDefaultValues skips them.
			_BoxDevSMTP.SMTP_EMAIL_GROUP = string.Empty;
			_BoxDevSMTP.SMTP_EMAIL_ROUTING = string.Empty;
			SetDefaultValues();
		}
		
		/// <summary>
		/// Builds defaults, then copies field by field through the validating setters.
		/// </summary>
		public CBoxDevSMTP(CBoxDevSMTP boxdevsmtp) : this()
		{
			SetValues(boxdevsmtp);
		}		
		#endregion

		#region Destructors
		~CBoxDevSMTP()
		{
		}		
		#endregion		
		
		#region Public Properties		
		public string SMTP_EMAIL_GROUP
		{
			get
			{
				return _BoxDevSMTP.SMTP_EMAIL_GROUP;
			}
			set
			{
				// Null, or text longer than 64 characters, is ignored and the old value stays.
				if (IsValidSMTP_EMAIL_GROUP(value))
				{
					_BoxDevSMTP.SMTP_EMAIL_GROUP = value;
					OnPropertyChanged("SMTP_EMAIL_GROUP");
				}
			}
		}
		public string SMTP_EMAIL_ROUTING
		{
			get
			{
				return _BoxDevSMTP.SMTP_EMAIL_ROUTING;
			}
			set
			{
				if (IsValidSMTP_EMAIL_ROUTING(value))
				{
					_BoxDevSMTP.SMTP_EMAIL_ROUTING = value;
					OnPropertyChanged("SMTP_EMAIL_ROUTING");
				}
			}
		}
		public byte SMTP_ENABLE
		{
			get
			{
				return _BoxDevSMTP.SMTP_ENABLE;
			}
			set
			{
				// Only 0 and 1 are stored; 2 leaves the flag as it was.
				if (IsValidSMTP_ENABLE(value))
				{
					_BoxDevSMTP.SMTP_ENABLE = value;
					OnPropertyChanged("SMTP_ENABLE");
				}
			}
		}
		public uint ID
		{
			get
			{
				return _BoxDevSMTP.ID;
			}
			set
			{
				if (IsValidID(value))
				{
					_BoxDevSMTP.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}
		#endregion
		
		#region Public Static Properties
		/// <summary>
		/// The IsValid methods check their own literals and do not read these static limits.
		/// </summary>
		public static uint SMTP_EMAIL_GROUP_Max
		{
			get { return 64; }
		}
		public static uint SMTP_EMAIL_GROUP_Min
		{
			get { return 0; }
		}
		public static uint SMTP_EMAIL_GROUP_Default
		{
			get { return 1; }
		}		
		public static uint SMTP_EMAIL_GROUP_Increment
		{
			get { return 1; }
		}
		public static byte SMTP_EMAIL_GROUP_Precision
		{
			get { return 1; }
		}
		public static bool SMTP_EMAIL_GROUP_ReadOnly
		{
			get { return false; }
		}
		public static uint SMTP_EMAIL_GROUP_ArrayCount
		{
			get { return 0; }
		}
		public static string SMTP_EMAIL_GROUP_Description
		{
			get { return "EMAIL_GROUP"; }
		}
		public static uint SMTP_EMAIL_GROUP_ParameterNumber
		{
			get { return 1; }
		}
		public static uint SMTP_EMAIL_GROUP_MaxParameterSize
		{
			get { return 64; }
		}
		public static uint SMTP_EMAIL_GROUP_PropertyID
		{
			get { return 98; }
		}
		public static uint SMTP_EMAIL_ROUTING_Max
		{
			get { return 64; }
		}
		public static uint SMTP_EMAIL_ROUTING_Min
		{
			get { return 0; }
		}
		public static uint SMTP_EMAIL_ROUTING_Default
		{
			get { return 1; }
		}		
		public static uint SMTP_EMAIL_ROUTING_Increment
		{
			get { return 1; }
		}
		public static byte SMTP_EMAIL_ROUTING_Precision
		{
			get { return 1; }
		}
		public static bool SMTP_EMAIL_ROUTING_ReadOnly
		{
			get { return false; }
		}
		public static uint SMTP_EMAIL_ROUTING_ArrayCount
		{
			get { return 0; }
		}
		public static string SMTP_EMAIL_ROUTING_Description
		{
			get { return "EMAIL_ROUTING"; }
		}
		public static uint SMTP_EMAIL_ROUTING_ParameterNumber
		{
			get { return 2; }
		}
		public static uint SMTP_EMAIL_ROUTING_MaxParameterSize
		{
			get { return 64; }
		}
		public static uint SMTP_EMAIL_ROUTING_PropertyID
		{
			get { return 99; }
		}
		public static byte SMTP_ENABLE_Max
		{
			get { return 1; }
		}
		public static byte SMTP_ENABLE_Min
		{
			get { return 0; }
		}
		public static byte SMTP_ENABLE_Default
		{
			get { return 0; }
		}		
		public static byte SMTP_ENABLE_Increment
		{
			get { return 1; }
		}
		public static byte SMTP_ENABLE_Precision
		{
			get { return 1; }
		}
		public static bool SMTP_ENABLE_ReadOnly
		{
			get { return false; }
		}
		public static uint SMTP_ENABLE_ArrayCount
		{
			get { return 0; }
		}
		public static string SMTP_ENABLE_Description
		{
			get { return "ENABLE"; }
		}
		public static uint SMTP_ENABLE_ParameterNumber
		{
			get { return 3; }
		}
		public static uint SMTP_ENABLE_MaxParameterSize
		{
			// This 3 is the field size passed to the number conversions for the flag in the
			// command payload, and it counts toward the 131 that GetEPAPayloadLength reports.
			get { return 3; }
		}
		public static uint SMTP_ENABLE_PropertyID
		{
			get { return 100; }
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
		/// <summary>
		/// Runs through the setters, so each accepted value raises PropertyChanged.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			SMTP_EMAIL_GROUP = "";
			SMTP_EMAIL_ROUTING = "";
			SMTP_ENABLE = 0;
			ID = 0;			
		}
		public void SetValues(CBoxDevSMTP boxdevsmtp)
		{
			SMTP_EMAIL_GROUP = boxdevsmtp.SMTP_EMAIL_GROUP;
			SMTP_EMAIL_ROUTING = boxdevsmtp.SMTP_EMAIL_ROUTING;
			SMTP_ENABLE = boxdevsmtp.SMTP_ENABLE;
			ID = boxdevsmtp.ID;			
		}
		/// <summary>
		/// Compares the backing fields by value. String comparison is ordinal and case-sensitive,
		/// so padded and unpadded text differ.
		/// </summary>
		public override bool Equals(object other)
		{
			return ((other is CBoxDevSMTP)
				&& (_BoxDevSMTP.SMTP_EMAIL_GROUP == ((CBoxDevSMTP)other)._BoxDevSMTP.SMTP_EMAIL_GROUP)
				&& (_BoxDevSMTP.SMTP_EMAIL_ROUTING == ((CBoxDevSMTP)other)._BoxDevSMTP.SMTP_EMAIL_ROUTING)
				&& (_BoxDevSMTP.SMTP_ENABLE == ((CBoxDevSMTP)other)._BoxDevSMTP.SMTP_ENABLE)
				&& (_BoxDevSMTP.ID == ((CBoxDevSMTP)other)._BoxDevSMTP.ID));		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public virtual bool IsValid()
		{
			return (IsValidSMTP_EMAIL_GROUP(SMTP_EMAIL_GROUP)
				|| IsValidSMTP_EMAIL_ROUTING(SMTP_EMAIL_ROUTING)
				|| IsValidSMTP_ENABLE(SMTP_ENABLE)
				|| IsValidID(ID)
				);
		}
		/// <summary>
		/// Builds both nested string payloads first, because their sizes set the array length:
		/// group + routing + 1 enable byte + 4 ID bytes. With nested sizes 10 and 12, the enable
		/// byte sits at offset 22, the ID at 23 to 26, and the array is 27 bytes. The ID uses the
		/// machine's byte order, and any exception returns false.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BoxDevSMTP, 1);
			try
			{
				C1Packet.SPayload smtp_email_group = C1Packet.CreateStringPayload(_BoxDevSMTP.SMTP_EMAIL_GROUP, 0);
				C1Packet.SPayload smtp_email_routing = C1Packet.CreateStringPayload(_BoxDevSMTP.SMTP_EMAIL_ROUTING, 0);
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = smtp_email_group.Header.PayloadLength + smtp_email_routing.Header.PayloadLength + 1 + 4;
				payload.Payload = new byte[payloadLength];
				C1Packet.PayloadToByteArray(smtp_email_group).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += smtp_email_group.Header.PayloadLength;
				C1Packet.PayloadToByteArray(smtp_email_routing).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += smtp_email_routing.Header.PayloadLength;
				payload.Payload[payloadOffSet++] = _BoxDevSMTP.SMTP_ENABLE;
				System.BitConverter.GetBytes(_BoxDevSMTP.ID).CopyTo(payload.Payload, payloadOffSet);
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
		/// Reads group, routing, flag and ID, moving the offset forward at each step;
		/// ByteArrayToPayload advances it past each nested string. With isCopy true this object's
		/// ID is kept. A value a setter rejects, such as an enable byte of 2, leaves the old value
		/// and still returns true. An exception returns false after earlier fields may already have
		/// been set.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool rValue = true;
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.BoxDevSMTP)
			{
				try
				{
					UInt32 payloadOffSet = 0;
					C1Packet.SPayload smtp_email_group = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					SMTP_EMAIL_GROUP = Encoding.UTF8.GetString(smtp_email_group.Payload);
					C1Packet.SPayload smtp_email_routing = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					SMTP_EMAIL_ROUTING = Encoding.UTF8.GetString(smtp_email_routing.Payload);
					SMTP_ENABLE = payload.Payload[payloadOffSet++];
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
		/// <summary>
		/// The prefix carries the block number and ID, so each line names its instance.
		/// </summary>
		public virtual void GetEPAConfigString(ref string configString)
		{
			string configBeginning = string.Format("{0},{1},", Constants.BoxDevSMTP_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}
		
		/// <summary>
		/// Appends three CRLF-ended lines in the order group, routing, enable; the ID is not
		/// written as a parameter.
		/// </summary>
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			configString += string.Format("{0}{1},{2},{3}\r\n"
				, configBeginning, Constants.BoxDevSMTP_BlockNumber, Constants.SMTP_EMAIL_GROUP_ParameterNumber, SMTP_EMAIL_GROUP
			);
			configString += string.Format("{0}{1},{2},{3}\r\n"
				, configBeginning, Constants.BoxDevSMTP_BlockNumber, Constants.SMTP_EMAIL_ROUTING_ParameterNumber, SMTP_EMAIL_ROUTING
			);
			configString += string.Format("{0}{1},{2},{3}\r\n"
				, configBeginning, Constants.BoxDevSMTP_BlockNumber, Constants.SMTP_ENABLE_ParameterNumber, SMTP_ENABLE
			);
		}
		/// <summary>
		/// Overwrites configString with only the block number and ID.
		/// </summary>
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.BoxDevSMTP_BlockNumber, ID);
		}
		/// <summary>
		/// Answers only sub-block 9 with parameters 1 to 3, matching the ParameterNumber values;
		/// other requests leave macrostring unchanged.
		/// </summary>
		public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
		{
			if (subBlockNumber == 9)
				switch (parameterNumber)
				{
				case 1:
					macrostring = string.Format("{0},{1}"
						, prefix, SMTP_EMAIL_GROUP
					);
					break;
				case 2:
					macrostring = string.Format("{0},{1}"
						, prefix, SMTP_EMAIL_ROUTING
					);
					break;
				case 3:
					macrostring = string.Format("{0},{1}"
						, prefix, SMTP_ENABLE
					);
					break;
			}
		}
		/// <summary>
		/// 64 + 64 + 3 + 0 gives "131"; the ID has no size because the command payload never
		/// carries it.
		/// </summary>
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			UInt32 payloadLen = SMTP_EMAIL_GROUP_MaxParameterSize 
							+ SMTP_EMAIL_ROUTING_MaxParameterSize 
							+ SMTP_ENABLE_MaxParameterSize 
							+ ID_MaxParameterSize 
							;
			payloadLength = string.Format("{0}", payloadLen);
		}
		/// <summary>
		/// PadRight only lengthens, and the setters cap both strings at 64 characters, so each
		/// string fills exactly 64 characters before the flag field.
		/// </summary>
		public virtual void GetEPACommandPayload(ref string payload)
		{
			payload += SMTP_EMAIL_GROUP.PadRight((int)SMTP_EMAIL_GROUP_MaxParameterSize);
			payload += SMTP_EMAIL_ROUTING.PadRight((int)SMTP_EMAIL_ROUTING_MaxParameterSize);
			payload += C1Packet.ConvertNumberToString(SMTP_ENABLE, SMTP_ENABLE_MaxParameterSize, SMTP_ENABLE.ToString().Length);
		}
		/// <summary>
		/// Needs at least 128 characters, or Substring throws ArgumentOutOfRangeException. The
		/// padding is kept, so a group sent as "ops" comes back as "ops" followed by 61 spaces and
		/// no longer equals the original.
		/// </summary>
		public virtual void SetEPACommandPayload(string payload)
		{
			int payloadOffSet = 0;
			SMTP_EMAIL_GROUP = payload.Substring(payloadOffSet, 64);
			payloadOffSet += 64;
			SMTP_EMAIL_ROUTING = payload.Substring(payloadOffSet, 64);
			payloadOffSet += 64;
			// Reads the flag starting at offset 128; a value of 2 converts, but the setter ignores
			// it.
			SMTP_ENABLE = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref payloadOffSet, SMTP_ENABLE_MaxParameterSize));
		}
		#endregion		
		
		#region Protected Methods
		/// <summary>
		/// Null and text over 64 characters fail, while the empty default passes.
		/// </summary>
		protected bool IsValidSMTP_EMAIL_GROUP(string smtp_email_group)
		{
			bool rValue = true;
			if (smtp_email_group == null)
			{
				rValue = false;
			}
			else if (smtp_email_group.Length < 0 || smtp_email_group.Length > 64)
			{
				rValue = false;
			}
			
			return rValue;
		}
		protected bool IsValidSMTP_EMAIL_ROUTING(string smtp_email_routing)
		{
			bool rValue = true;
			if (smtp_email_routing == null)
			{
				rValue = false;
			}
			else if (smtp_email_routing.Length < 0 || smtp_email_routing.Length > 64)
			{
				rValue = false;
			}
			
			return rValue;
		}
		protected bool IsValidSMTP_ENABLE(byte smtp_enable)
		{
			bool rValue = true;
			if (smtp_enable < 0 || smtp_enable > 1)
			{
				rValue = false;
			}
			else if ((smtp_enable - 0) % 1 != 0
				&& smtp_enable != 1)
			{
				rValue = false;
			}
			
			return rValue;
		}
		/// <summary>
		/// Accepts 0 through 4294967040.
		/// </summary>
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
		/// <summary>
		/// Raised only from setters, after they accept a value.
		/// </summary>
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
