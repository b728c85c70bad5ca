/*
 * Holds one block's eight text values (two each of MAC address, IP address, link status and
 * BDNAME) plus a numeric ID, and converts them to and from several formats. All values live in one
 * private struct, and after construction every write goes through a public setter. Each setter
 * validates its value: strings may have up to 50 characters (link statuses up to 3), and the ID is
 * clamped to ID_Max. A setter raises PropertyChanged only when it accepts the value.
 * GetPayloadData and SetPayloadData pack and unpack the values as eight string sub-payloads
 * followed by a 4-byte ID, in one fixed order that both must share. The EPA methods build config
 * lines, macro strings and a fixed-width command string, guided by each field's static metadata
 * such as ParameterNumber and MaxParameterSize.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace BrileNo
{
	//BOX (used in Room Control System)
	public class CBoxDevDANTE_MAIN : IBoxDevDANTE_MAIN, INotifyPropertyChanged
	{
		#region --  Public  --




		#region -Properties/Members-
       	/// <summary>
       	/// Backing store for all nine values. Equals, GetHashCode, IsValid and the payload methods
       	/// read these fields directly rather than through the getters. The sequential,
       	/// one-byte-packed layout attribute affects only how the struct would be marshalled to
       	/// unmanaged code.
       	/// </summary>
       	[StructLayout(LayoutKind.Sequential,Pack=1,CharSet=CharSet.Auto)]
		struct SBoxDevDANTE_MAIN
		{
			public string	DANTE_MAIN_MAC_ADDRESS1;
			public string	DANTE_MAIN_MAC_ADDRESS2;
			public string	DANTE_MAIN_IP_ADDRESS1;
			public string	DANTE_MAIN_IP_ADDRESS2;
			public string	DANTE_MAIN_LINK_STATUS1;
			public string	DANTE_MAIN_LINK_STATUS2;
			public string	DANTE_MAIN_BDNAME1;
			public string	DANTE_MAIN_BDNAME2;
			public UInt32	ID;
		};
		/// <summary>
		/// A struct held by value, so each instance has its own set of fields. Values move between
		/// instances only through SetValues or the copy constructor, field by field.
		/// </summary>
		private SBoxDevDANTE_MAIN	_BoxDevDANTE_MAIN;


		#region DANTE_MAIN_MAC_ADDRESS1
		/// <summary>
		/// A rejected value (null or longer than 50 characters) is dropped silently: the old value
		/// stays and no event fires. An accepted value raises PropertyChanged even when it equals
		/// the stored one.
		/// </summary>
		public string DANTE_MAIN_MAC_ADDRESS1
		{
			get 
			{
				return _BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS1;
			}
			set 
			{
				string inValue = value;

				if (IsValidDANTE_MAIN_MAC_ADDRESS1(inValue))
				{
					_BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS1 = inValue;
					OnPropertyChanged("DANTE_MAIN_MAC_ADDRESS1");
				}
			}
		}
		/// <summary>
		/// Static metadata for this field. Max and MaxParameterSize of 50 match the length limit in
		/// IsValidDANTE_MAIN_MAC_ADDRESS1, and ParameterNumber 1 matches case 1 in
		/// GetEPAMacroString.
		/// </summary>
		public static UInt32 DANTE_MAIN_MAC_ADDRESS1_Max
		{
			get 
			{
				return 50;
			}
		}
		public static UInt32 DANTE_MAIN_MAC_ADDRESS1_Min
		{
			get 
			{
				return 0;
			}
		}
		public static UInt32 DANTE_MAIN_MAC_ADDRESS1_Default
		{
			get 
			{
				return 1;
			}
		}
		public static UInt32 DANTE_MAIN_MAC_ADDRESS1_Increment
		{
			get 
			{
				return 1;
			}
		}
		public static byte  DANTE_MAIN_MAC_ADDRESS1_Precision
		{
			get 
			{
				return 1;
			}
		}
		public static bool DANTE_MAIN_MAC_ADDRESS1_ReadOnly
		{
			get 
			{
				return false;
			}
		}
		public static UInt32 DANTE_MAIN_MAC_ADDRESS1_ArrayCount
		{
			get 
			{
				return 0;
			}
		}
		public static string DANTE_MAIN_MAC_ADDRESS1_Description
		{
			get 
			{
				return "MAC_ADDRESS1";
			}
		}
		public static UInt32 DANTE_MAIN_MAC_ADDRESS1_ParameterNumber
		{
			get 
			{
				return 1;
			}
		}
		/// <summary>
		/// This is the fixed width the field takes at the start of the string read by
		/// SetEPACommandPayload. It is also one of the terms summed by GetEPAPayloadLength.
		/// </summary>
		public static UInt32 DANTE_MAIN_MAC_ADDRESS1_MaxParameterSize
		{
			get 
			{
				return 50;
			}
		}
		public static UInt32 DANTE_MAIN_MAC_ADDRESS1_PropertyID
		{
			get 
			{
				return 114;
			}
		}
		#endregion //-DANTE_MAIN_MAC_ADDRESS1-

		#region DANTE_MAIN_MAC_ADDRESS2
		/// <summary>
		/// Same rules as the first MAC address: null or more than 50 characters is ignored without
		/// an event.
		/// </summary>
		public string DANTE_MAIN_MAC_ADDRESS2
		{
			get 
			{
				return _BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS2;
			}
			set 
			{
				string inValue = value;

				if (IsValidDANTE_MAIN_MAC_ADDRESS2(inValue))
				{
					_BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS2 = inValue;
					OnPropertyChanged("DANTE_MAIN_MAC_ADDRESS2");
				}
			}
		}
		/// <summary>
		/// Metadata mirrors the first MAC address except ParameterNumber 2, which matches case 2 in
		/// GetEPAMacroString, and PropertyID 115.
		/// </summary>
		public static UInt32 DANTE_MAIN_MAC_ADDRESS2_Max
		{
			get 
			{
				return 50;
			}
		}
		public static UInt32 DANTE_MAIN_MAC_ADDRESS2_Min
		{
			get 
			{
				return 0;
			}
		}
		public static UInt32 DANTE_MAIN_MAC_ADDRESS2_Default
		{
			get 
			{
				return 1;
			}
		}
		public static UInt32 DANTE_MAIN_MAC_ADDRESS2_Increment
		{
			get 
			{
				return 1;
			}
		}
		public static byte  DANTE_MAIN_MAC_ADDRESS2_Precision
		{
			get 
			{
				return 1;
			}
		}
		public static bool DANTE_MAIN_MAC_ADDRESS2_ReadOnly
		{
			get 
			{
				return false;
			}
		}
		public static UInt32 DANTE_MAIN_MAC_ADDRESS2_ArrayCount
		{
			get 
			{
				return 0;
			}
		}
		public static string DANTE_MAIN_MAC_ADDRESS2_Description
		{
			get 
			{
				return "MAC_ADDRESS2";
			}
		}
		public static UInt32 DANTE_MAIN_MAC_ADDRESS2_ParameterNumber
		{
			get 
			{
				return 2;
			}
		}
		public static UInt32 DANTE_MAIN_MAC_ADDRESS2_MaxParameterSize
		{
			get 
			{
				return 50;
			}
		}
		public static UInt32 DANTE_MAIN_MAC_ADDRESS2_PropertyID
		{
			get 
			{
				return 115;
			}
		}
		#endregion //-DANTE_MAIN_MAC_ADDRESS2-

		#region DANTE_MAIN_IP_ADDRESS1
		/// <summary>
		/// A null value or one over 50 characters leaves the stored IP address unchanged. The
		/// setter checks only length, not the format of the address.
		/// </summary>
		public string DANTE_MAIN_IP_ADDRESS1
		{
			get 
			{
				return _BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS1;
			}
			set 
			{
				string inValue = value;

				if (IsValidDANTE_MAIN_IP_ADDRESS1(inValue))
				{
					_BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS1 = inValue;
					OnPropertyChanged("DANTE_MAIN_IP_ADDRESS1");
				}
			}
		}
		/// <summary>
		/// Width 50 places this field at offset 100 in the fixed-width command string;
		/// ParameterNumber 3 selects it in GetEPAMacroString.
		/// </summary>
		public static UInt32 DANTE_MAIN_IP_ADDRESS1_Max
		{
			get 
			{
				return 50;
			}
		}
		public static UInt32 DANTE_MAIN_IP_ADDRESS1_Min
		{
			get 
			{
				return 0;
			}
		}
		public static UInt32 DANTE_MAIN_IP_ADDRESS1_Default
		{
			get 
			{
				return 1;
			}
		}
		public static UInt32 DANTE_MAIN_IP_ADDRESS1_Increment
		{
			get 
			{
				return 1;
			}
		}
		public static byte  DANTE_MAIN_IP_ADDRESS1_Precision
		{
			get 
			{
				return 1;
			}
		}
		public static bool DANTE_MAIN_IP_ADDRESS1_ReadOnly
		{
			get 
			{
				return false;
			}
		}
		public static UInt32 DANTE_MAIN_IP_ADDRESS1_ArrayCount
		{
			get 
			{
				return 0;
			}
		}
		public static string DANTE_MAIN_IP_ADDRESS1_Description
		{
			get 
			{
				return "IP_ADDRESS1";
			}
		}
		public static UInt32 DANTE_MAIN_IP_ADDRESS1_ParameterNumber
		{
			get 
			{
				return 3;
			}
		}
		public static UInt32 DANTE_MAIN_IP_ADDRESS1_MaxParameterSize
		{
			get 
			{
				return 50;
			}
		}
		public static UInt32 DANTE_MAIN_IP_ADDRESS1_PropertyID
		{
			get 
			{
				return 116;
			}
		}
		#endregion //-DANTE_MAIN_IP_ADDRESS1-

		#region DANTE_MAIN_IP_ADDRESS2
		/// <summary>
		/// Same length-only validation as the first IP address; a value that fails is discarded
		/// without notice.
		/// </summary>
		public string DANTE_MAIN_IP_ADDRESS2
		{
			get 
			{
				return _BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS2;
			}
			set 
			{
				string inValue = value;

				if (IsValidDANTE_MAIN_IP_ADDRESS2(inValue))
				{
					_BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS2 = inValue;
					OnPropertyChanged("DANTE_MAIN_IP_ADDRESS2");
				}
			}
		}
		/// <summary>
		/// Width 50 at offset 150 in the command string; ParameterNumber 4 selects it in
		/// GetEPAMacroString.
		/// </summary>
		public static UInt32 DANTE_MAIN_IP_ADDRESS2_Max
		{
			get 
			{
				return 50;
			}
		}
		public static UInt32 DANTE_MAIN_IP_ADDRESS2_Min
		{
			get 
			{
				return 0;
			}
		}
		public static UInt32 DANTE_MAIN_IP_ADDRESS2_Default
		{
			get 
			{
				return 1;
			}
		}
		public static UInt32 DANTE_MAIN_IP_ADDRESS2_Increment
		{
			get 
			{
				return 1;
			}
		}
		public static byte  DANTE_MAIN_IP_ADDRESS2_Precision
		{
			get 
			{
				return 1;
			}
		}
		public static bool DANTE_MAIN_IP_ADDRESS2_ReadOnly
		{
			get 
			{
				return false;
			}
		}
		public static UInt32 DANTE_MAIN_IP_ADDRESS2_ArrayCount
		{
			get 
			{
				return 0;
			}
		}
		public static string DANTE_MAIN_IP_ADDRESS2_Description
		{
			get 
			{
				return "IP_ADDRESS2";
			}
		}
		public static UInt32 DANTE_MAIN_IP_ADDRESS2_ParameterNumber
		{
			get 
			{
				return 4;
			}
		}
		public static UInt32 DANTE_MAIN_IP_ADDRESS2_MaxParameterSize
		{
			get 
			{
				return 50;
			}
		}
		public static UInt32 DANTE_MAIN_IP_ADDRESS2_PropertyID
		{
			get 
			{
				return 117;
			}
		}
		#endregion //-DANTE_MAIN_IP_ADDRESS2-

		#region DANTE_MAIN_LINK_STATUS1
		/// <summary>
		/// The limit here is 3 characters, not 50. A longer status such as "DOWN" (4 characters) is
		/// rejected and the old value stays.
		/// </summary>
		public string DANTE_MAIN_LINK_STATUS1
		{
			get 
			{
				return _BoxDevDANTE_MAIN.DANTE_MAIN_LINK_STATUS1;
			}
			set 
			{
				string inValue = value;

				if (IsValidDANTE_MAIN_LINK_STATUS1(inValue))
				{
					_BoxDevDANTE_MAIN.DANTE_MAIN_LINK_STATUS1 = inValue;
					OnPropertyChanged("DANTE_MAIN_LINK_STATUS1");
				}
			}
		}
		/// <summary>
		/// Max and MaxParameterSize of 3 match the validator's limit, giving this field offset 200
		/// and width 3 in the command string.
		/// </summary>
		public static UInt32 DANTE_MAIN_LINK_STATUS1_Max
		{
			get 
			{
				return 3;
			}
		}
		public static UInt32 DANTE_MAIN_LINK_STATUS1_Min
		{
			get 
			{
				return 0;
			}
		}
		public static UInt32 DANTE_MAIN_LINK_STATUS1_Default
		{
			get 
			{
				return 1;
			}
		}
		public static UInt32 DANTE_MAIN_LINK_STATUS1_Increment
		{
			get 
			{
				return 1;
			}
		}
		public static byte  DANTE_MAIN_LINK_STATUS1_Precision
		{
			get 
			{
				return 1;
			}
		}
		public static bool DANTE_MAIN_LINK_STATUS1_ReadOnly
		{
			get 
			{
				return false;
			}
		}
		public static UInt32 DANTE_MAIN_LINK_STATUS1_ArrayCount
		{
			get 
			{
				return 0;
			}
		}
		public static string DANTE_MAIN_LINK_STATUS1_Description
		{
			get 
			{
				return "LINK_STATUS1";
			}
		}
		public static UInt32 DANTE_MAIN_LINK_STATUS1_ParameterNumber
		{
			get 
			{
				return 5;
			}
		}
		public static UInt32 DANTE_MAIN_LINK_STATUS1_MaxParameterSize
		{
			get 
			{
				return 3;
			}
		}
		public static UInt32 DANTE_MAIN_LINK_STATUS1_PropertyID
		{
			get 
			{
				return 118;
			}
		}
		#endregion //-DANTE_MAIN_LINK_STATUS1-

		#region DANTE_MAIN_LINK_STATUS2
		/// <summary>
		/// Same 3-character limit as the first link status.
		/// </summary>
		public string DANTE_MAIN_LINK_STATUS2
		{
			get 
			{
				return _BoxDevDANTE_MAIN.DANTE_MAIN_LINK_STATUS2;
			}
			set 
			{
				string inValue = value;

				if (IsValidDANTE_MAIN_LINK_STATUS2(inValue))
				{
					_BoxDevDANTE_MAIN.DANTE_MAIN_LINK_STATUS2 = inValue;
					OnPropertyChanged("DANTE_MAIN_LINK_STATUS2");
				}
			}
		}
		/// <summary>
		/// Width 3 at offset 203 in the command string; ParameterNumber 6 selects it in
		/// GetEPAMacroString.
		/// </summary>
		public static UInt32 DANTE_MAIN_LINK_STATUS2_Max
		{
			get 
			{
				return 3;
			}
		}
		public static UInt32 DANTE_MAIN_LINK_STATUS2_Min
		{
			get 
			{
				return 0;
			}
		}
		public static UInt32 DANTE_MAIN_LINK_STATUS2_Default
		{
			get 
			{
				return 1;
			}
		}
		public static UInt32 DANTE_MAIN_LINK_STATUS2_Increment
		{
			get 
			{
				return 1;
			}
		}
		public static byte  DANTE_MAIN_LINK_STATUS2_Precision
		{
			get 
			{
				return 1;
			}
		}
		public static bool DANTE_MAIN_LINK_STATUS2_ReadOnly
		{
			get 
			{
				return false;
			}
		}
		public static UInt32 DANTE_MAIN_LINK_STATUS2_ArrayCount
		{
			get 
			{
				return 0;
			}
		}
		public static string DANTE_MAIN_LINK_STATUS2_Description
		{
			get 
			{
				return "LINK_STATUS2";
			}
		}
		public static UInt32 DANTE_MAIN_LINK_STATUS2_ParameterNumber
		{
			get 
			{
				return 6;
			}
		}
		public static UInt32 DANTE_MAIN_LINK_STATUS2_MaxParameterSize
		{
			get 
			{
				return 3;
			}
		}
		public static UInt32 DANTE_MAIN_LINK_STATUS2_PropertyID
		{
			get 
			{
				return 119;
			}
		}
		#endregion //-DANTE_MAIN_LINK_STATUS2-

		#region DANTE_MAIN_BDNAME1
		/// <summary>
		/// Accepts any non-null string of up to 50 characters, counted in UTF-16 characters rather
		/// than encoded bytes.
		/// </summary>
		public string DANTE_MAIN_BDNAME1
		{
			get 
			{
				return _BoxDevDANTE_MAIN.DANTE_MAIN_BDNAME1;
			}
			set 
			{
				string inValue = value;

				if (IsValidDANTE_MAIN_BDNAME1(inValue))
				{
					_BoxDevDANTE_MAIN.DANTE_MAIN_BDNAME1 = inValue;
					OnPropertyChanged("DANTE_MAIN_BDNAME1");
				}
			}
		}
		/// <summary>
		/// Width 50 at offset 206 in the command string; ParameterNumber 7 selects it in
		/// GetEPAMacroString.
		/// </summary>
		public static UInt32 DANTE_MAIN_BDNAME1_Max
		{
			get 
			{
				return 50;
			}
		}
		public static UInt32 DANTE_MAIN_BDNAME1_Min
		{
			get 
			{
				return 0;
			}
		}
		public static UInt32 DANTE_MAIN_BDNAME1_Default
		{
			get 
			{
				return 1;
			}
		}
		public static UInt32 DANTE_MAIN_BDNAME1_Increment
		{
			get 
			{
				return 1;
			}
		}
		public static byte  DANTE_MAIN_BDNAME1_Precision
		{
			get 
			{
				return 1;
			}
		}
		public static bool DANTE_MAIN_BDNAME1_ReadOnly
		{
			get 
			{
				return false;
			}
		}
		public static UInt32 DANTE_MAIN_BDNAME1_ArrayCount
		{
			get 
			{
				return 0;
			}
		}
		public static string DANTE_MAIN_BDNAME1_Description
		{
			get 
			{
				return "BDNAME1";
			}
		}
		public static UInt32 DANTE_MAIN_BDNAME1_ParameterNumber
		{
			get 
			{
				return 7;
			}
		}
		public static UInt32 DANTE_MAIN_BDNAME1_MaxParameterSize
		{
			get 
			{
				return 50;
			}
		}
		public static UInt32 DANTE_MAIN_BDNAME1_PropertyID
		{
			get 
			{
				return 120;
			}
		}
		#endregion //-DANTE_MAIN_BDNAME1-

		#region DANTE_MAIN_BDNAME2
		/// <summary>
		/// Same 50-character rule as the first BDNAME.
		/// </summary>
		public string DANTE_MAIN_BDNAME2
		{
			get 
			{
				return _BoxDevDANTE_MAIN.DANTE_MAIN_BDNAME2;
			}
			set 
			{
				string inValue = value;

				if (IsValidDANTE_MAIN_BDNAME2(inValue))
				{
					_BoxDevDANTE_MAIN.DANTE_MAIN_BDNAME2 = inValue;
					OnPropertyChanged("DANTE_MAIN_BDNAME2");
				}
			}
		}
		/// <summary>
		/// Width 50 at offset 256, so this last string ends at character 306 of the command string.
		/// ParameterNumber 8 selects it in GetEPAMacroString.
		/// </summary>
		public static UInt32 DANTE_MAIN_BDNAME2_Max
		{
			get 
			{
				return 50;
			}
		}
		public static UInt32 DANTE_MAIN_BDNAME2_Min
		{
			get 
			{
				return 0;
			}
		}
		public static UInt32 DANTE_MAIN_BDNAME2_Default
		{
			get 
			{
				return 1;
			}
		}
		public static UInt32 DANTE_MAIN_BDNAME2_Increment
		{
			get 
			{
				return 1;
			}
		}
		public static byte  DANTE_MAIN_BDNAME2_Precision
		{
			get 
			{
				return 1;
			}
		}
		public static bool DANTE_MAIN_BDNAME2_ReadOnly
		{
			get 
			{
				return false;
			}
		}
		public static UInt32 DANTE_MAIN_BDNAME2_ArrayCount
		{
			get 
			{
				return 0;
			}
		}
		public static string DANTE_MAIN_BDNAME2_Description
		{
			get 
			{
				return "BDNAME2";
			}
		}
		public static UInt32 DANTE_MAIN_BDNAME2_ParameterNumber
		{
			get 
			{
				return 8;
			}
		}
		public static UInt32 DANTE_MAIN_BDNAME2_MaxParameterSize
		{
			get 
			{
				return 50;
			}
		}
		public static UInt32 DANTE_MAIN_BDNAME2_PropertyID
		{
			get 
			{
				return 121;
			}
		}
		#endregion //-DANTE_MAIN_BDNAME2-

		#region ID
		/// <summary>
		/// Unlike the string setters, this setter clamps out-of-range input instead of rejecting
		/// it, so every assignment is stored and raises PropertyChanged.
		/// </summary>
		public UInt32 ID
		{
			get 
			{
				return _BoxDevDANTE_MAIN.ID;
			}
			set 
			{
				UInt32 inValue = value;

				// Example: assigning 4294967295 stores 4294967040. The lower clamp against 0 can
				// never change an unsigned value.
				if (inValue > ID_Max)
				{
					inValue = ID_Max;
				}
				if (inValue < ID_Min)
				{
					inValue = ID_Min;
				}
				// After clamping, the value is always within ID_Max, so this check passes.
				if (IsValidID(inValue))
				{
					_BoxDevDANTE_MAIN.ID = inValue;
					OnPropertyChanged("ID");
				}
			}
		}
		/// <summary>
		/// Upper bound used by both the setter clamp and IsValidID.
		/// </summary>
		public static UInt32 ID_Max
		{
			get 
			{
				return 4294967040;
			}
		}
		public static UInt32 ID_Min
		{
			get 
			{
				return 0;
			}
		}
		public static UInt32 ID_Default
		{
			get 
			{
				return 0;
			}
		}
		public static UInt32 ID_Increment
		{
			get 
			{
				return 1;
			}
		}
		public static byte  ID_Precision
		{
			get 
			{
				return 1;
			}
		}
		public static bool ID_ReadOnly
		{
			get 
			{
				return false;
			}
		}
		public static UInt32 ID_ArrayCount
		{
			get 
			{
				return 0;
			}
		}
		public static string ID_Description
		{
			get 
			{
				return "";
			}
		}
		/// <summary>
		/// With ParameterNumber 0 and MaxParameterSize 0, the ID adds nothing to
		/// GetEPAPayloadLength's total and has no macro case. It travels only as the 4 trailing
		/// bytes of the binary payload and in the config-line prefixes.
		/// </summary>
		public static UInt32 ID_ParameterNumber
		{
			get 
			{
				return 0;
			}
		}
		public static UInt32 ID_MaxParameterSize
		{
			get 
			{
				return 0;
			}
		}
		public static UInt32 ID_PropertyID
		{
			get 
			{
				return 286;
			}
		}
		#endregion //-ID-


		#region -Functions-

		//DefaultValues
		public virtual void SetDefaultValues()
		{
			// Each assignment goes through its setter, so every field raises PropertyChanged.
			// Empty strings pass validation, and ID 0 is within range.
			DANTE_MAIN_MAC_ADDRESS1	= "";
			DANTE_MAIN_MAC_ADDRESS2	= "";
			DANTE_MAIN_IP_ADDRESS1	= "";
			DANTE_MAIN_IP_ADDRESS2	= "";
			DANTE_MAIN_LINK_STATUS1	= "";
			DANTE_MAIN_LINK_STATUS2	= "";
			DANTE_MAIN_BDNAME1	= "";
			DANTE_MAIN_BDNAME2	= "";
			ID = 0;
		}

		/// <summary>
		/// Copies through the setters, so the source's values are revalidated and each one raises
		/// PropertyChanged, ID included. A null argument throws NullReferenceException at the first
		/// read.
		/// </summary>
		public void SetValues(CBoxDevDANTE_MAIN boxdevdante_main)
		{
			DANTE_MAIN_MAC_ADDRESS1	= boxdevdante_main.DANTE_MAIN_MAC_ADDRESS1;
			DANTE_MAIN_MAC_ADDRESS2	= boxdevdante_main.DANTE_MAIN_MAC_ADDRESS2;
			DANTE_MAIN_IP_ADDRESS1	= boxdevdante_main.DANTE_MAIN_IP_ADDRESS1;
			DANTE_MAIN_IP_ADDRESS2	= boxdevdante_main.DANTE_MAIN_IP_ADDRESS2;
			DANTE_MAIN_LINK_STATUS1	= boxdevdante_main.DANTE_MAIN_LINK_STATUS1;
			DANTE_MAIN_LINK_STATUS2	= boxdevdante_main.DANTE_MAIN_LINK_STATUS2;
			DANTE_MAIN_BDNAME1	= boxdevdante_main.DANTE_MAIN_BDNAME1;
			DANTE_MAIN_BDNAME2	= boxdevdante_main.DANTE_MAIN_BDNAME2;
			ID = boxdevdante_main.ID;
		}

		/// <summary>
		/// Value equality over all nine fields. Null or an object of another type returns false.
		/// </summary>
		public override bool Equals(object other)
		{
			if(other is CBoxDevDANTE_MAIN)
			{
				// The string == operator compares contents ordinally, so "aa" and "AA" differ.
				if(_BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS1 == ((CBoxDevDANTE_MAIN)other)._BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS1
				&& _BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS2 == ((CBoxDevDANTE_MAIN)other)._BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS2
				&& _BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS1 == ((CBoxDevDANTE_MAIN)other)._BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS1
				&& _BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS2 == ((CBoxDevDANTE_MAIN)other)._BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS2
				&& _BoxDevDANTE_MAIN.DANTE_MAIN_LINK_STATUS1 == ((CBoxDevDANTE_MAIN)other)._BoxDevDANTE_MAIN.DANTE_MAIN_LINK_STATUS1
				&& _BoxDevDANTE_MAIN.DANTE_MAIN_LINK_STATUS2 == ((CBoxDevDANTE_MAIN)other)._BoxDevDANTE_MAIN.DANTE_MAIN_LINK_STATUS2
				&& _BoxDevDANTE_MAIN.DANTE_MAIN_BDNAME1 == ((CBoxDevDANTE_MAIN)other)._BoxDevDANTE_MAIN.DANTE_MAIN_BDNAME1
				&& _BoxDevDANTE_MAIN.DANTE_MAIN_BDNAME2 == ((CBoxDevDANTE_MAIN)other)._BoxDevDANTE_MAIN.DANTE_MAIN_BDNAME2
				&& _BoxDevDANTE_MAIN.ID == ((CBoxDevDANTE_MAIN)other)._BoxDevDANTE_MAIN.ID)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Combines the same nine fields that Equals compares, so equal instances hash equally.
		/// Because the fields are mutable, an instance used as a dictionary key must not be changed
		/// afterwards.
		/// </summary>
		public override int GetHashCode()
		{
			// Overflow wraps silently in unchecked arithmetic. Each step multiplies the running
			// hash by 31 and adds the next field's hash, starting from 17.
			unchecked
			{
				int hash = 17;
				// Calling GetHashCode on a null string would throw. The fields cannot be null
				// because the constructor fills them and the setters reject null.
				hash = hash * 31 + _BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS1.GetHashCode();
				hash = hash * 31 + _BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS2.GetHashCode();
				hash = hash * 31 + _BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS1.GetHashCode();
				hash = hash * 31 + _BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS2.GetHashCode();
				hash = hash * 31 + _BoxDevDANTE_MAIN.DANTE_MAIN_LINK_STATUS1.GetHashCode();
				hash = hash * 31 + _BoxDevDANTE_MAIN.DANTE_MAIN_LINK_STATUS2.GetHashCode();
				hash = hash * 31 + _BoxDevDANTE_MAIN.DANTE_MAIN_BDNAME1.GetHashCode();
				hash = hash * 31 + _BoxDevDANTE_MAIN.DANTE_MAIN_BDNAME2.GetHashCode();
				hash = hash * 31 + _BoxDevDANTE_MAIN.ID.GetHashCode();
				return hash;
			}
		}
		public virtual bool IsValid()
		{
			return (IsValidDANTE_MAIN_MAC_ADDRESS1(_BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS1)
					|| IsValidDANTE_MAIN_MAC_ADDRESS2(_BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS2)
					|| IsValidDANTE_MAIN_IP_ADDRESS1(_BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS1)
					|| IsValidDANTE_MAIN_IP_ADDRESS2(_BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS2)
					|| IsValidDANTE_MAIN_LINK_STATUS1(_BoxDevDANTE_MAIN.DANTE_MAIN_LINK_STATUS1)
					|| IsValidDANTE_MAIN_LINK_STATUS2(_BoxDevDANTE_MAIN.DANTE_MAIN_LINK_STATUS2)
					|| IsValidDANTE_MAIN_BDNAME1(_BoxDevDANTE_MAIN.DANTE_MAIN_BDNAME1)
					|| IsValidDANTE_MAIN_BDNAME2(_BoxDevDANTE_MAIN.DANTE_MAIN_BDNAME2)
					|| IsValidID(_BoxDevDANTE_MAIN.ID)
			);
		}

		//Payload Methods
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool isValid = true;
			// Initialises the outer payload with this block's data type before any field is
			// packed. If an exception occurs later, the caller still receives this initialised but
			// possibly incomplete payload.
			C1Packet.InitPayload(out  payload, (ushort)Constants.EDataType.BoxDevDANTE_MAIN, 2);
			try
			{
				// One string sub-payload per text field, built in the order SetPayloadData reads
				// them back. Reordering these lines without changing that method would assign
				// values to the wrong fields.
				C1Packet.SPayload MacAddress1Payload = C1Packet.CreateStringPayload(_BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS1);
				C1Packet.SPayload MacAddress2Payload = C1Packet.CreateStringPayload(_BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS2);
				C1Packet.SPayload IpAddress1Payload = C1Packet.CreateStringPayload(_BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS1);
				C1Packet.SPayload IpAddress2Payload = C1Packet.CreateStringPayload(_BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS2);
				C1Packet.SPayload LinkStatus1Payload = C1Packet.CreateStringPayload(_BoxDevDANTE_MAIN.DANTE_MAIN_LINK_STATUS1);
				C1Packet.SPayload LinkStatus2Payload = C1Packet.CreateStringPayload(_BoxDevDANTE_MAIN.DANTE_MAIN_LINK_STATUS2);
				C1Packet.SPayload BDName1Payload = C1Packet.CreateStringPayload(_BoxDevDANTE_MAIN.DANTE_MAIN_BDNAME1);
				C1Packet.SPayload BDName2Payload = C1Packet.CreateStringPayload(_BoxDevDANTE_MAIN.DANTE_MAIN_BDNAME2);

				UInt32 index = 0;
				// The buffer is sized as the sum of the eight sub-payload lengths from their
				// headers plus 4 bytes for the ID.
				UInt32 payloadLength = MacAddress1Payload.Header.PayloadLength + MacAddress2Payload.Header.PayloadLength + IpAddress1Payload.Header.PayloadLength + IpAddress2Payload.Header.PayloadLength + LinkStatus1Payload.Header.PayloadLength + LinkStatus2Payload.Header.PayloadLength + BDName1Payload.Header.PayloadLength + BDName2Payload.Header.PayloadLength + 4;
				payload.Payload = new byte[payloadLength];

				// Each sub-payload is serialised and copied at the running index, and the index
				// then moves on by that sub-payload's header PayloadLength.
				C1Packet.PayloadToByteArray(MacAddress1Payload).CopyTo(payload.Payload, index); index += MacAddress1Payload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(MacAddress2Payload).CopyTo(payload.Payload, index); index += MacAddress2Payload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(IpAddress1Payload).CopyTo(payload.Payload, index); index += IpAddress1Payload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(IpAddress2Payload).CopyTo(payload.Payload, index); index += IpAddress2Payload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(LinkStatus1Payload).CopyTo(payload.Payload, index); index += LinkStatus1Payload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(LinkStatus2Payload).CopyTo(payload.Payload, index); index += LinkStatus2Payload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(BDName1Payload).CopyTo(payload.Payload, index); index += BDName1Payload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(BDName2Payload).CopyTo(payload.Payload, index); index += BDName2Payload.Header.PayloadLength;
				// BitConverter writes the ID in the machine's byte order, and
				// BitConverter.ToUInt32 in SetPayloadData reads it the same way.
				BitConverter.GetBytes(_BoxDevDANTE_MAIN.ID).CopyTo(payload.Payload, index); index += 4;

				// Recomputes the outer header's length from the filled buffer, so it runs only
				// after all copies have succeeded.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				// Any exception during packing, such as a copy overrunning the buffer, is turned
				// into a false result rather than propagated.
				isValid = false;
			}
			return isValid;
		}

		/// <summary>
		/// Unpacks a payload made by GetPayloadData. When isCopy is true, the trailing ID is
		/// skipped so this instance keeps its own ID while taking the other values.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool isValid = true;
			// A payload of any other data type is refused with false, and no field is touched.
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.BoxDevDANTE_MAIN)
			{
				try
				{
					UInt32 powerPosition = 0;
					// ByteArrayToPayload advances powerPosition past each sub-payload it reads, so
					// the eight reads must stay in this exact order.
					C1Packet.SPayload MacAddress1Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref powerPosition);
					// The bytes are decoded as UTF-8 and assigned through the setter. A decoded
					// string over the field's limit is dropped silently, yet the method still
					// returns true.
					DANTE_MAIN_MAC_ADDRESS1 = System.Text.Encoding.UTF8.GetString(MacAddress1Payload.Payload);
					C1Packet.SPayload MacAddress2Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref powerPosition);
					DANTE_MAIN_MAC_ADDRESS2 = System.Text.Encoding.UTF8.GetString(MacAddress2Payload.Payload);
					C1Packet.SPayload IpAddress1Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref powerPosition);
					DANTE_MAIN_IP_ADDRESS1 = System.Text.Encoding.UTF8.GetString(IpAddress1Payload.Payload);
					C1Packet.SPayload IpAddress2Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref powerPosition);
					DANTE_MAIN_IP_ADDRESS2 = System.Text.Encoding.UTF8.GetString(IpAddress2Payload.Payload);
					C1Packet.SPayload LinkStatus1Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref powerPosition);
					DANTE_MAIN_LINK_STATUS1 = System.Text.Encoding.UTF8.GetString(LinkStatus1Payload.Payload);
					C1Packet.SPayload LinkStatus2Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref powerPosition);
					DANTE_MAIN_LINK_STATUS2 = System.Text.Encoding.UTF8.GetString(LinkStatus2Payload.Payload);
					C1Packet.SPayload BDName1Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref powerPosition);
					DANTE_MAIN_BDNAME1 = System.Text.Encoding.UTF8.GetString(BDName1Payload.Payload);
					C1Packet.SPayload BDName2Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref powerPosition);
					DANTE_MAIN_BDNAME2 = System.Text.Encoding.UTF8.GetString(BDName2Payload.Payload);
					// The ID is read from the 4 bytes that follow the last sub-payload.
					if (!isCopy)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (int)(powerPosition)); powerPosition += 4;
					}
				}
				catch
				{
					// If parsing fails partway, the fields already assigned keep their new values
					// while the rest keep their old ones.
					isValid = false;
				}
			}
			else
			{
				isValid = false;
			}
			return isValid;
		}
		//Define the cfg (config) text
		public virtual void GetEPAConfigString(ref string configString)
		{
			// Builds the line prefix "<block number>,<ID>," and hands it to the overload, which
			// prepends it to every parameter line.
			string beginningConfig = string.Format("{0},{1},", Constants.BoxDevDANTE_MAIN_BlockNumber, ID);
			GetEPAConfigString(beginningConfig, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			configString = configString + string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevDANTE_MAIN_BlockNumber, Constants.DANTE_MAIN_MAC_ADDRESS1_ParameterNumber, DANTE_MAIN_MAC_ADDRESS1);
			configString = configString + string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevDANTE_MAIN_BlockNumber, Constants.DANTE_MAIN_MAC_ADDRESS2_ParameterNumber, DANTE_MAIN_MAC_ADDRESS2);
			configString = configString + string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevDANTE_MAIN_BlockNumber, Constants.DANTE_MAIN_IP_ADDRESS1_ParameterNumber, DANTE_MAIN_IP_ADDRESS1);
			configString = configString + string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevDANTE_MAIN_BlockNumber, Constants.DANTE_MAIN_IP_ADDRESS2_ParameterNumber, DANTE_MAIN_IP_ADDRESS2);
			configString = configString + string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevDANTE_MAIN_BlockNumber, Constants.DANTE_MAIN_LINK_STATUS1_ParameterNumber, DANTE_MAIN_LINK_STATUS1);
			configString = configString + string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevDANTE_MAIN_BlockNumber, Constants.DANTE_MAIN_LINK_STATUS2_ParameterNumber, DANTE_MAIN_LINK_STATUS2);
			configString = configString + string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevDANTE_MAIN_BlockNumber, Constants.DANTE_MAIN_BDNAME1_ParameterNumber, DANTE_MAIN_BDNAME1);
			configString = configString + string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevDANTE_MAIN_BlockNumber, Constants.DANTE_MAIN_BDNAME2_ParameterNumber, DANTE_MAIN_BDNAME2);
	}

		//Syntax to Set Values in CUI Parameters
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// Unlike GetEPAConfigString, this overwrites configString. The result is just "<block
			// number>,<ID>", with no trailing separator or newline.
			configString = string.Format("{0},{1}", Constants.BoxDevDANTE_MAIN_BlockNumber, ID);
		}

		//Macros Join and Leave commands
		public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
		{
			string beginning = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

			// Only sub-block 11 produces output. For any other sub-block, or a parameter number
			// outside 1 to 8, macrostring is left exactly as passed in.
			if (subBlockNumber == 11)
			{
				// Cases 1 to 8 follow the fields' ParameterNumber values. Each result has the form
				// "<prefix>,<value>".
				switch (parameterNumber)
				{
					case 1:
					{
						macrostring = string.Format("{0},{1}", prefix, DANTE_MAIN_MAC_ADDRESS1);
					}
					break;
					case 2:
					{
						macrostring = string.Format("{0},{1}", prefix, DANTE_MAIN_MAC_ADDRESS2);
					}
					break;
					case 3:
					{
						macrostring = string.Format("{0},{1}", prefix, DANTE_MAIN_IP_ADDRESS1);
					}
					break;
					case 4:
					{
						macrostring = string.Format("{0},{1}", prefix, DANTE_MAIN_IP_ADDRESS2);
					}
					break;
					case 5:
					{
						macrostring = string.Format("{0},{1}", prefix, DANTE_MAIN_LINK_STATUS1);
					}
					break;
					case 6:
					{
						macrostring = string.Format("{0},{1}", prefix, DANTE_MAIN_LINK_STATUS2);
					}
					break;
					case 7:
					{
						macrostring = string.Format("{0},{1}", prefix, DANTE_MAIN_BDNAME1);
					}
					break;
					case 8:
					{
						macrostring = string.Format("{0},{1}", prefix, DANTE_MAIN_BDNAME2);
					}
					break;
				}
			}
		}

		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// Sums the fixed widths: six 50-character fields, two 3-character link statuses and 0
			// for the ID, giving 300 + 6 + 0 = 306. The result is written as a decimal string.
			UInt32 totalSize = DANTE_MAIN_MAC_ADDRESS1_MaxParameterSize + DANTE_MAIN_MAC_ADDRESS2_MaxParameterSize + DANTE_MAIN_IP_ADDRESS1_MaxParameterSize + DANTE_MAIN_IP_ADDRESS2_MaxParameterSize + DANTE_MAIN_LINK_STATUS1_MaxParameterSize + DANTE_MAIN_LINK_STATUS2_MaxParameterSize + DANTE_MAIN_BDNAME1_MaxParameterSize + DANTE_MAIN_BDNAME2_MaxParameterSize + ID_MaxParameterSize;
			payloadLength = string.Format("{0}", totalSize);
		}


		public virtual void GetEPACommandPayload(ref string payload)
		{
			// Appends the eight strings directly to any existing content, with no separators and
			// no padding to their widths.
			payload = payload + DANTE_MAIN_MAC_ADDRESS1;
			payload = payload + DANTE_MAIN_MAC_ADDRESS2;
			payload = payload + DANTE_MAIN_IP_ADDRESS1;
			payload = payload + DANTE_MAIN_IP_ADDRESS2;
			payload = payload + DANTE_MAIN_LINK_STATUS1;
			payload = payload + DANTE_MAIN_LINK_STATUS2;
			payload = payload + DANTE_MAIN_BDNAME1;
			payload = payload + DANTE_MAIN_BDNAME2;
		}

		/// <summary>
		/// Reads the eight fields from fixed-width slices at offsets 0, 50, 100, 150, 200, 203, 206
		/// and 256, taking 306 characters in all. The ID is not part of this string.
		/// </summary>
		public virtual void SetEPACommandPayload(string payload)
		{
			int length = 0;
			// Substring throws ArgumentOutOfRangeException if the payload has fewer characters
			// than the next slice needs. In that case the fields already assigned stay changed. A
			// slice of exactly the field's width always passes the setter's length check.
			DANTE_MAIN_MAC_ADDRESS1 = payload.Substring(length, (int)DANTE_MAIN_MAC_ADDRESS1_MaxParameterSize);
			length += (int)DANTE_MAIN_MAC_ADDRESS1_MaxParameterSize;
			DANTE_MAIN_MAC_ADDRESS2 = payload.Substring(length, (int)DANTE_MAIN_MAC_ADDRESS2_MaxParameterSize);
			length += (int)DANTE_MAIN_MAC_ADDRESS2_MaxParameterSize;
			DANTE_MAIN_IP_ADDRESS1 = payload.Substring(length, (int)DANTE_MAIN_IP_ADDRESS1_MaxParameterSize);
			length += (int)DANTE_MAIN_IP_ADDRESS1_MaxParameterSize;
			DANTE_MAIN_IP_ADDRESS2 = payload.Substring(length, (int)DANTE_MAIN_IP_ADDRESS2_MaxParameterSize);
			length += (int)DANTE_MAIN_IP_ADDRESS2_MaxParameterSize;
			DANTE_MAIN_LINK_STATUS1 = payload.Substring(length, (int)DANTE_MAIN_LINK_STATUS1_MaxParameterSize);
			length += (int)DANTE_MAIN_LINK_STATUS1_MaxParameterSize;
			DANTE_MAIN_LINK_STATUS2 = payload.Substring(length, (int)DANTE_MAIN_LINK_STATUS2_MaxParameterSize);
			length += (int)DANTE_MAIN_LINK_STATUS2_MaxParameterSize;
			DANTE_MAIN_BDNAME1 = payload.Substring(length, (int)DANTE_MAIN_BDNAME1_MaxParameterSize);
			length += (int)DANTE_MAIN_BDNAME1_MaxParameterSize;
			DANTE_MAIN_BDNAME2 = payload.Substring(length, (int)DANTE_MAIN_BDNAME2_MaxParameterSize);
			length += (int)DANTE_MAIN_BDNAME2_MaxParameterSize;
		}
		#endregion

		#endregion



		#region -Constructors/Destructors-
		/// <summary>
		/// The new instance's strings are set to empty before SetDefaultValues runs.
		/// SetDefaultValues is virtual, so an override that skips a field still leaves that field
		/// non-null, which GetHashCode depends on.
		/// </summary>
		public CBoxDevDANTE_MAIN()
		{
			_BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS1	= String.Empty;
			_BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS2	= String.Empty;
			_BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS1	= String.Empty;
			_BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS2	= String.Empty;
			_BoxDevDANTE_MAIN.DANTE_MAIN_LINK_STATUS1	= String.Empty;
			_BoxDevDANTE_MAIN.DANTE_MAIN_LINK_STATUS2	= String.Empty;
			_BoxDevDANTE_MAIN.DANTE_MAIN_BDNAME1	= String.Empty;
			_BoxDevDANTE_MAIN.DANTE_MAIN_BDNAME2	= String.Empty;
			// This virtual call runs any subclass override before the subclass constructor body.
			// PropertyChanged has no subscribers yet, so the events it raises reach no handler.
			SetDefaultValues();
		}

		/// <summary>
		/// this() first applies the defaults, and SetValues then copies the source through the
		/// setters, ID included.
		/// </summary>
		public CBoxDevDANTE_MAIN(CBoxDevDANTE_MAIN boxdevdante_main)
		: this()
		{
			SetValues(boxdevdante_main);
		}

		~CBoxDevDANTE_MAIN()
		{
		}
		#endregion
		#endregion


		#region --  Protected  --

		#region -Functions-
		#region -Properties/Members-
		//Add all properties and members here that you DO NOT want seen as public
		protected bool IsValidDANTE_MAIN_MAC_ADDRESS1(string dante_main_mac_address1)
		{
			bool isValid = true;
			// Rejects null and strings longer than 50 characters; empty strings are accepted. The
			// length is counted in UTF-16 characters, so multi-byte UTF-8 text may take more than
			// 50 bytes in a payload.
			if (dante_main_mac_address1 == null || dante_main_mac_address1.Length < 0 || dante_main_mac_address1.Length > 50)
			{
				isValid = false;
			}
			return isValid;
		}

		protected bool IsValidDANTE_MAIN_MAC_ADDRESS2(string dante_main_mac_address2)
		{
			bool isValid = true;
			if (dante_main_mac_address2 == null || dante_main_mac_address2.Length < 0 || dante_main_mac_address2.Length > 50)
			{
				isValid = false;
			}
			return isValid;
		}

		protected bool IsValidDANTE_MAIN_IP_ADDRESS1(string dante_main_ip_address1)
		{
			bool isValid = true;
			if (dante_main_ip_address1 == null || dante_main_ip_address1.Length < 0 || dante_main_ip_address1.Length > 50)
			{
				isValid = false;
			}
			return isValid;
		}

		protected bool IsValidDANTE_MAIN_IP_ADDRESS2(string dante_main_ip_address2)
		{
			bool isValid = true;
			if (dante_main_ip_address2 == null || dante_main_ip_address2.Length < 0 || dante_main_ip_address2.Length > 50)
			{
				isValid = false;
			}
			return isValid;
		}

		protected bool IsValidDANTE_MAIN_LINK_STATUS1(string dante_main_link_status1)
		{
			bool isValid = true;
			// Same rules as the other string validators, but with a limit of 3 characters.
			if (dante_main_link_status1 == null || dante_main_link_status1.Length < 0 || dante_main_link_status1.Length > 3)
			{
				isValid = false;
			}
			return isValid;
		}

		protected bool IsValidDANTE_MAIN_LINK_STATUS2(string dante_main_link_status2)
		{
			bool isValid = true;
			if (dante_main_link_status2 == null || dante_main_link_status2.Length < 0 || dante_main_link_status2.Length > 3)
			{
				isValid = false;
			}
			return isValid;
		}

		protected bool IsValidDANTE_MAIN_BDNAME1(string dante_main_bdname1)
		{
			bool isValid = true;
			if (dante_main_bdname1 == null || dante_main_bdname1.Length < 0 || dante_main_bdname1.Length > 50)
			{
				isValid = false;
			}
			return isValid;
		}

		protected bool IsValidDANTE_MAIN_BDNAME2(string dante_main_bdname2)
		{
			bool isValid = true;
			if (dante_main_bdname2 == null || dante_main_bdname2.Length < 0 || dante_main_bdname2.Length > 50)
			{
				isValid = false;
			}
			return isValid;
		}

		/// <summary>
		/// In effect, accepts any ID up to and including ID_Max. The ID setter clamps before
		/// calling, so there it always returns true.
		/// </summary>
		protected bool IsValidID(UInt32 id)
		{
			bool isValid = true;
			if (id < 0 || id > ID_Max)
			{
				isValid = false;
			}
			else if ((id - 0) % 1 != 0 && id != 4294967040)
			{
				isValid = false;
			}
			return isValid;
		}
		#endregion

		#endregion
		#endregion

		#region --  Events  --
		#region -Event Handlers-
		/// <summary>
		/// Raised by every setter that accepts a value, with the property's name as the argument.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{	// fire PropertyChangedEvent
			// With no subscribers the event is null, so this check keeps notification from
			// throwing when nothing is listening.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}
		#endregion
		#endregion
	}
}
