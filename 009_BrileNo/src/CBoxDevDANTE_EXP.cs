using System;
using System.Text;
using System.ComponentModel;
using System.Collections.Generic;

namespace BrileNo
{
	/// <summary>
	/// This class defines all of the data for the DANTEI/O Dev.
	/// </summary>
	public class CBoxDevDANTE_EXP : IBoxDevDANTE_EXP, INotifyPropertyChanged
	{
		/// <summary>
		/// StructLayout only matters if the struct is marshaled. Inside this class the strings are
		/// ordinary references with no fixed size.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private struct SBoxDevDANTE_EXP
		{
			public string DANTE_EXP_MAC_ADDRESS1;
			public string DANTE_EXP_MAC_ADDRESS2;
			public string DANTE_EXP_IP_ADDRESS1;
			public string DANTE_EXP_IP_ADDRESS2;
			public string DANTE_EXP_LINK_STATUS1;
			public string DANTE_EXP_LINK_STATUS2;
			public string DANTE_EXP_BDNAME1;
			public string DANTE_EXP_BDNAME2;
			/// <summary>
			/// The ID is carried in the binary payload and in the config line prefix, but not in
			/// the command payload strings.
			/// </summary>
			public uint ID;
		}

		/// <summary>
		/// The struct is held as a field, so the assignments in the setters change it in place
		/// rather than changing a copy.
		/// </summary>
		private SBoxDevDANTE_EXP _BoxDevDANTE_EXP;

		/// <summary>
		///	Simple constructor
		/// </summary>
		public CBoxDevDANTE_EXP()
		{
			// The struct's strings start as null. Setting them directly here keeps every field
			// non-null even if an override of SetDefaultValues skips some of them.
			_BoxDevDANTE_EXP.DANTE_EXP_MAC_ADDRESS1 = String.Empty;
			_BoxDevDANTE_EXP.DANTE_EXP_MAC_ADDRESS2 = String.Empty;
			_BoxDevDANTE_EXP.DANTE_EXP_IP_ADDRESS1 = String.Empty;
			_BoxDevDANTE_EXP.DANTE_EXP_IP_ADDRESS2 = String.Empty;
			_BoxDevDANTE_EXP.DANTE_EXP_LINK_STATUS1 = String.Empty;
			_BoxDevDANTE_EXP.DANTE_EXP_LINK_STATUS2 = String.Empty;
			_BoxDevDANTE_EXP.DANTE_EXP_BDNAME1 = String.Empty;
			_BoxDevDANTE_EXP.DANTE_EXP_BDNAME2 = String.Empty;
			// This is a virtual call from the constructor, so a derived override runs before the
			// derived class's own constructor body and cannot rely on fields that body sets. It
			// also raises PropertyChanged for every property, though no handler can be attached
			// yet.
			SetDefaultValues();
		}

		/// <summary>
		///	Copy constructor
		/// </summary>
		/// <param name="boxdevdante_exp">object to copy</param>
		public CBoxDevDANTE_EXP(CBoxDevDANTE_EXP boxdevdante_exp)
			: this()
		{
			// this() has already reset all values, and SetValues then copies each one through the
			// setters. A null argument throws NullReferenceException.
			SetValues(boxdevdante_exp);
		}

		/// <summary>
		///	Descructor
		/// </summary>
		~CBoxDevDANTE_EXP()
		{}

		/// <summary>
		///	DANTE_EXP_MAC_ADDRESS1 property
		/// </summary>
		public string DANTE_EXP_MAC_ADDRESS1
		{
			get { return _BoxDevDANTE_EXP.DANTE_EXP_MAC_ADDRESS1; }
			// A null value or one over 50 characters is ignored without an error or an event, and
			// the old value stays. An accepted value raises PropertyChanged even when it equals
			// the current one.
			set {
				string stringValue = value;
				if(IsValidDANTE_EXP_MAC_ADDRESS1(stringValue))
				{
					_BoxDevDANTE_EXP.DANTE_EXP_MAC_ADDRESS1 = stringValue;
					OnPropertyChanged("DANTE_EXP_MAC_ADDRESS1");
				}
			}
		}

		/// <summary>
		///	This property gets the maximum value for the DANTE_EXP_MAC_ADDRESS1 property
		/// </summary>
		public static uint DANTE_EXP_MAC_ADDRESS1_Max { get { return 50; } }

		/// <summary>
		///	This property gets the minimum value for the DANTE_EXP_MAC_ADDRESS1 property
		/// </summary>
		public static uint DANTE_EXP_MAC_ADDRESS1_Min { get { return 0; } }

		/// <summary>
		///	This property gets the default value for the DANTE_EXP_MAC_ADDRESS1 property
		/// </summary>
		public static uint DANTE_EXP_MAC_ADDRESS1_Default { get { return 1; } }

		/// <summary>
		///	This property gets the increment value for the DANTE_EXP_MAC_ADDRESS1 property
		/// </summary>
		public static uint DANTE_EXP_MAC_ADDRESS1_Increment { get { return 1; } }

		/// <summary>
		///	This property gets the precision value for the DANTE_EXP_MAC_ADDRESS1 property
		/// </summary>
		public static byte DANTE_EXP_MAC_ADDRESS1_Precision { get { return 1; } }

		/// <summary>
		///	This property gets the read only status of the DANTE_EXP_MAC_ADDRESS1 property
		/// </summary>
		public static bool DANTE_EXP_MAC_ADDRESS1_ReadOnly { get { return false; } }

		/// <summary>
		///	This property gets the Array Count of the DANTE_EXP_MAC_ADDRESS1 property
		/// </summary>
		public static uint DANTE_EXP_MAC_ADDRESS1_ArrayCount { get { return 0; } }

		/// <summary>
		///	This property gets the Description string of the DANTE_EXP_MAC_ADDRESS1 property
		/// </summary>
		public static string DANTE_EXP_MAC_ADDRESS1_Description { get { return "MAC_ADDRESS1"; } }

		/// <summary>
		///	This property gets the Parameter Number associated with the DANTE_EXP_MAC_ADDRESS1 property
		/// </summary>
		public static uint DANTE_EXP_MAC_ADDRESS1_ParameterNumber { get { return 1; } }

		/// <summary>
		///	This property gets the Max Parameter Size associated with the DANTE_EXP_MAC_ADDRESS1 property
		/// </summary>
		public static uint DANTE_EXP_MAC_ADDRESS1_MaxParameterSize { get { return 50; } }

		/// <summary>
		///	This property gets the PropertyID associated with the DANTE_EXP_MAC_ADDRESS1 property
		/// </summary>
		public static uint DANTE_EXP_MAC_ADDRESS1_PropertyID { get { return 122; } }

		/// <summary>
		///	DANTE_EXP_MAC_ADDRESS2 property
		/// </summary>
		public string DANTE_EXP_MAC_ADDRESS2
		{
			get { return _BoxDevDANTE_EXP.DANTE_EXP_MAC_ADDRESS2; }
			set {
				string stringValue = value;
				if(IsValidDANTE_EXP_MAC_ADDRESS2(stringValue))
				{
					_BoxDevDANTE_EXP.DANTE_EXP_MAC_ADDRESS2 = stringValue;
					OnPropertyChanged("DANTE_EXP_MAC_ADDRESS2");
				}
			}
		}

		/// <summary>
		///	This property gets the maximum value for the DANTE_EXP_MAC_ADDRESS2 property
		/// </summary>
		public static uint DANTE_EXP_MAC_ADDRESS2_Max { get { return 50; } }

		/// <summary>
		///	This property gets the minimum value for the DANTE_EXP_MAC_ADDRESS2 property
		/// </summary>
		public static uint DANTE_EXP_MAC_ADDRESS2_Min { get { return 0; } }

		/// <summary>
		///	This property gets the default value for the DANTE_EXP_MAC_ADDRESS2 property
		/// </summary>
		public static uint DANTE_EXP_MAC_ADDRESS2_Default { get { return 1; } }

		/// <summary>
		///	This property gets the increment value for the DANTE_EXP_MAC_ADDRESS2 property
		/// </summary>
		public static uint DANTE_EXP_MAC_ADDRESS2_Increment { get { return 1; } }

		/// <summary>
		///	This property gets the precision value for the DANTE_EXP_MAC_ADDRESS2 property
		/// </summary>
		public static byte DANTE_EXP_MAC_ADDRESS2_Precision { get { return 1; } }

		/// <summary>
		///	This property gets the read only status of the DANTE_EXP_MAC_ADDRESS2 property
		/// </summary>
		public static bool DANTE_EXP_MAC_ADDRESS2_ReadOnly { get { return false; } }

		/// <summary>
		///	This property gets the Array Count of the DANTE_EXP_MAC_ADDRESS2 property
		/// </summary>
		public static uint DANTE_EXP_MAC_ADDRESS2_ArrayCount { get { return 0; } }

		/// <summary>
		///	This property gets the Description string of the DANTE_EXP_MAC_ADDRESS2 property
		/// </summary>
		public static string DANTE_EXP_MAC_ADDRESS2_Description { get { return "MAC_ADDRESS2"; } }

		/// <summary>
		///	This property gets the Parameter Number associated with the DANTE_EXP_MAC_ADDRESS2 property
		/// </summary>
		public static uint DANTE_EXP_MAC_ADDRESS2_ParameterNumber { get { return 2; } }

		/// <summary>
		///	This property gets the Max Parameter Size associated with the DANTE_EXP_MAC_ADDRESS2 property
		/// </summary>
		public static uint DANTE_EXP_MAC_ADDRESS2_MaxParameterSize { get { return 50; } }

		/// <summary>
		///	This property gets the PropertyID associated with the DANTE_EXP_MAC_ADDRESS2 property
		/// </summary>
		public static uint DANTE_EXP_MAC_ADDRESS2_PropertyID { get { return 123; } }

		/// <summary>
		///	DANTE_EXP_IP_ADDRESS1 property
		/// </summary>
		public string DANTE_EXP_IP_ADDRESS1
		{
			get { return _BoxDevDANTE_EXP.DANTE_EXP_IP_ADDRESS1; }
			set {
				string stringValue = value;
				if(IsValidDANTE_EXP_IP_ADDRESS1(stringValue))
				{
					_BoxDevDANTE_EXP.DANTE_EXP_IP_ADDRESS1 = stringValue;
					OnPropertyChanged("DANTE_EXP_IP_ADDRESS1");
				}
			}
		}

		/// <summary>
		///	This property gets the maximum value for the DANTE_EXP_IP_ADDRESS1 property
		/// </summary>
		public static uint DANTE_EXP_IP_ADDRESS1_Max { get { return 50; } }

		/// <summary>
		///	This property gets the minimum value for the DANTE_EXP_IP_ADDRESS1 property
		/// </summary>
		public static uint DANTE_EXP_IP_ADDRESS1_Min { get { return 0; } }

		/// <summary>
		///	This property gets the default value for the DANTE_EXP_IP_ADDRESS1 property
		/// </summary>
		public static uint DANTE_EXP_IP_ADDRESS1_Default { get { return 1; } }

		/// <summary>
		///	This property gets the increment value for the DANTE_EXP_IP_ADDRESS1 property
		/// </summary>
		public static uint DANTE_EXP_IP_ADDRESS1_Increment { get { return 1; } }

		/// <summary>
		///	This property gets the precision value for the DANTE_EXP_IP_ADDRESS1 property
		/// </summary>
		public static byte DANTE_EXP_IP_ADDRESS1_Precision { get { return 1; } }

		/// <summary>
		///	This property gets the read only status of the DANTE_EXP_IP_ADDRESS1 property
		/// </summary>
		public static bool DANTE_EXP_IP_ADDRESS1_ReadOnly { get { return false; } }

		/// <summary>
		///	This property gets the Array Count of the DANTE_EXP_IP_ADDRESS1 property
		/// </summary>
		public static uint DANTE_EXP_IP_ADDRESS1_ArrayCount { get { return 0; } }

		/// <summary>
		///	This property gets the Description string of the DANTE_EXP_IP_ADDRESS1 property
		/// </summary>
		public static string DANTE_EXP_IP_ADDRESS1_Description { get { return "IP_ADDRESS1"; } }

		/// <summary>
		///	This property gets the Parameter Number associated with the DANTE_EXP_IP_ADDRESS1 property
		/// </summary>
		public static uint DANTE_EXP_IP_ADDRESS1_ParameterNumber { get { return 3; } }

		/// <summary>
		///	This property gets the Max Parameter Size associated with the DANTE_EXP_IP_ADDRESS1 property
		/// </summary>
		public static uint DANTE_EXP_IP_ADDRESS1_MaxParameterSize { get { return 50; } }

		/// <summary>
		///	This property gets the PropertyID associated with the DANTE_EXP_IP_ADDRESS1 property
		/// </summary>
		public static uint DANTE_EXP_IP_ADDRESS1_PropertyID { get { return 124; } }

		/// <summary>
		///	DANTE_EXP_IP_ADDRESS2 property
		/// </summary>
		public string DANTE_EXP_IP_ADDRESS2
		{
			get { return _BoxDevDANTE_EXP.DANTE_EXP_IP_ADDRESS2; }
			set {
				string stringValue = value;
				if(IsValidDANTE_EXP_IP_ADDRESS2(stringValue))
				{
					_BoxDevDANTE_EXP.DANTE_EXP_IP_ADDRESS2 = stringValue;
					OnPropertyChanged("DANTE_EXP_IP_ADDRESS2");
				}
			}
		}

		/// <summary>
		///	This property gets the maximum value for the DANTE_EXP_IP_ADDRESS2 property
		/// </summary>
		public static uint DANTE_EXP_IP_ADDRESS2_Max { get { return 50; } }

		/// <summary>
		///	This property gets the minimum value for the DANTE_EXP_IP_ADDRESS2 property
		/// </summary>
		public static uint DANTE_EXP_IP_ADDRESS2_Min { get { return 0; } }

		/// <summary>
		///	This property gets the default value for the DANTE_EXP_IP_ADDRESS2 property
		/// </summary>
		public static uint DANTE_EXP_IP_ADDRESS2_Default { get { return 1; } }

		/// <summary>
		///	This property gets the increment value for the DANTE_EXP_IP_ADDRESS2 property
		/// </summary>
		public static uint DANTE_EXP_IP_ADDRESS2_Increment { get { return 1; } }

		/// <summary>
		///	This property gets the precision value for the DANTE_EXP_IP_ADDRESS2 property
		/// </summary>
		public static byte DANTE_EXP_IP_ADDRESS2_Precision { get { return 1; } }

		/// <summary>
		///	This property gets the read only status of the DANTE_EXP_IP_ADDRESS2 property
		/// </summary>
		public static bool DANTE_EXP_IP_ADDRESS2_ReadOnly { get { return false; } }

		/// <summary>
		///	This property gets the Array Count of the DANTE_EXP_IP_ADDRESS2 property
		/// </summary>
		public static uint DANTE_EXP_IP_ADDRESS2_ArrayCount { get { return 0; } }

		/// <summary>
		///	This property gets the Description string of the DANTE_EXP_IP_ADDRESS2 property
		/// </summary>
		public static string DANTE_EXP_IP_ADDRESS2_Description { get { return "IP_ADDRESS2"; } }

		/// <summary>
		///	This property gets the Parameter Number associated with the DANTE_EXP_IP_ADDRESS2 property
		/// </summary>
		public static uint DANTE_EXP_IP_ADDRESS2_ParameterNumber { get { return 4; } }

		/// <summary>
		///	This property gets the Max Parameter Size associated with the DANTE_EXP_IP_ADDRESS2 property
		/// </summary>
		public static uint DANTE_EXP_IP_ADDRESS2_MaxParameterSize { get { return 50; } }

		/// <summary>
		///	This property gets the PropertyID associated with the DANTE_EXP_IP_ADDRESS2 property
		/// </summary>
		public static uint DANTE_EXP_IP_ADDRESS2_PropertyID { get { return 125; } }

		/// <summary>
		///	DANTE_EXP_LINK_STATUS1 property
		/// </summary>
		public string DANTE_EXP_LINK_STATUS1
		{
			get { return _BoxDevDANTE_EXP.DANTE_EXP_LINK_STATUS1; }
			// The limit for link status is 3 characters. Longer values are ignored without notice,
			// the same as for the other string properties.
			set {
				string stringValue = value;
				if(IsValidDANTE_EXP_LINK_STATUS1(stringValue))
				{
					_BoxDevDANTE_EXP.DANTE_EXP_LINK_STATUS1 = stringValue;
					OnPropertyChanged("DANTE_EXP_LINK_STATUS1");
				}
			}
		}

		/// <summary>
		///	This property gets the maximum value for the DANTE_EXP_LINK_STATUS1 property
		/// </summary>
		public static uint DANTE_EXP_LINK_STATUS1_Max { get { return 3; } }

		/// <summary>
		///	This property gets the minimum value for the DANTE_EXP_LINK_STATUS1 property
		/// </summary>
		public static uint DANTE_EXP_LINK_STATUS1_Min { get { return 0; } }

		/// <summary>
		///	This property gets the default value for the DANTE_EXP_LINK_STATUS1 property
		/// </summary>
		public static uint DANTE_EXP_LINK_STATUS1_Default { get { return 1; } }

		/// <summary>
		///	This property gets the increment value for the DANTE_EXP_LINK_STATUS1 property
		/// </summary>
		public static uint DANTE_EXP_LINK_STATUS1_Increment { get { return 1; } }

		/// <summary>
		///	This property gets the precision value for the DANTE_EXP_LINK_STATUS1 property
		/// </summary>
		public static byte DANTE_EXP_LINK_STATUS1_Precision { get { return 1; } }

		/// <summary>
		///	This property gets the read only status of the DANTE_EXP_LINK_STATUS1 property
		/// </summary>
		public static bool DANTE_EXP_LINK_STATUS1_ReadOnly { get { return false; } }

		/// <summary>
		///	This property gets the Array Count of the DANTE_EXP_LINK_STATUS1 property
		/// </summary>
		public static uint DANTE_EXP_LINK_STATUS1_ArrayCount { get { return 0; } }

		/// <summary>
		///	This property gets the Description string of the DANTE_EXP_LINK_STATUS1 property
		/// </summary>
		public static string DANTE_EXP_LINK_STATUS1_Description { get { return "LINK_STATUS1"; } }

		/// <summary>
		///	This property gets the Parameter Number associated with the DANTE_EXP_LINK_STATUS1 property
		/// </summary>
		public static uint DANTE_EXP_LINK_STATUS1_ParameterNumber { get { return 5; } }

		/// <summary>
		///	This property gets the Max Parameter Size associated with the DANTE_EXP_LINK_STATUS1 property
		/// </summary>
		public static uint DANTE_EXP_LINK_STATUS1_MaxParameterSize { get { return 3; } }

		/// <summary>
		///	This property gets the PropertyID associated with the DANTE_EXP_LINK_STATUS1 property
		/// </summary>
		public static uint DANTE_EXP_LINK_STATUS1_PropertyID { get { return 126; } }

		/// <summary>
		///	DANTE_EXP_LINK_STATUS2 property
		/// </summary>
		public string DANTE_EXP_LINK_STATUS2
		{
			get { return _BoxDevDANTE_EXP.DANTE_EXP_LINK_STATUS2; }
			set {
				string stringValue = value;
				if(IsValidDANTE_EXP_LINK_STATUS2(stringValue))
				{
					_BoxDevDANTE_EXP.DANTE_EXP_LINK_STATUS2 = stringValue;
					OnPropertyChanged("DANTE_EXP_LINK_STATUS2");
				}
			}
		}

		/// <summary>
		///	This property gets the maximum value for the DANTE_EXP_LINK_STATUS2 property
		/// </summary>
		public static uint DANTE_EXP_LINK_STATUS2_Max { get { return 3; } }

		/// <summary>
		///	This property gets the minimum value for the DANTE_EXP_LINK_STATUS2 property
		/// </summary>
		public static uint DANTE_EXP_LINK_STATUS2_Min { get { return 0; } }

		/// <summary>
		///	This property gets the default value for the DANTE_EXP_LINK_STATUS2 property
		/// </summary>
		public static uint DANTE_EXP_LINK_STATUS2_Default { get { return 1; } }

		/// <summary>
		///	This property gets the increment value for the DANTE_EXP_LINK_STATUS2 property
		/// </summary>
		public static uint DANTE_EXP_LINK_STATUS2_Increment { get { return 1; } }

		/// <summary>
		///	This property gets the precision value for the DANTE_EXP_LINK_STATUS2 property
		/// </summary>
		public static byte DANTE_EXP_LINK_STATUS2_Precision { get { return 1; } }

		/// <summary>
		///	This property gets the read only status of the DANTE_EXP_LINK_STATUS2 property
		/// </summary>
		public static bool DANTE_EXP_LINK_STATUS2_ReadOnly { get { return false; } }

		/// <summary>
		///	This property gets the Array Count of the DANTE_EXP_LINK_STATUS2 property
		/// </summary>
		public static uint DANTE_EXP_LINK_STATUS2_ArrayCount { get { return 0; } }

		/// <summary>
		///	This property gets the Description string of the DANTE_EXP_LINK_STATUS2 property
		/// </summary>
		public static string DANTE_EXP_LINK_STATUS2_Description { get { return "LINK_STATUS2"; } }

		/// <summary>
		///	This property gets the Parameter Number associated with the DANTE_EXP_LINK_STATUS2 property
		/// </summary>
		public static uint DANTE_EXP_LINK_STATUS2_ParameterNumber { get { return 6; } }

		/// <summary>
		///	This property gets the Max Parameter Size associated with the DANTE_EXP_LINK_STATUS2 property
		/// </summary>
		public static uint DANTE_EXP_LINK_STATUS2_MaxParameterSize { get { return 3; } }

		/// <summary>
		///	This property gets the PropertyID associated with the DANTE_EXP_LINK_STATUS2 property
		/// </summary>
		public static uint DANTE_EXP_LINK_STATUS2_PropertyID { get { return 127; } }

		/// <summary>
		///	DANTE_EXP_BDNAME1 property
		/// </summary>
		public string DANTE_EXP_BDNAME1
		{
			get { return _BoxDevDANTE_EXP.DANTE_EXP_BDNAME1; }
			set {
				string stringValue = value;
				if(IsValidDANTE_EXP_BDNAME1(stringValue))
				{
					_BoxDevDANTE_EXP.DANTE_EXP_BDNAME1 = stringValue;
					OnPropertyChanged("DANTE_EXP_BDNAME1");
				}
			}
		}

		/// <summary>
		///	This property gets the maximum value for the DANTE_EXP_BDNAME1 property
		/// </summary>
		public static uint DANTE_EXP_BDNAME1_Max { get { return 50; } }

		/// <summary>
		///	This property gets the minimum value for the DANTE_EXP_BDNAME1 property
		/// </summary>
		public static uint DANTE_EXP_BDNAME1_Min { get { return 0; } }

		/// <summary>
		///	This property gets the default value for the DANTE_EXP_BDNAME1 property
		/// </summary>
		public static uint DANTE_EXP_BDNAME1_Default { get { return 1; } }

		/// <summary>
		///	This property gets the increment value for the DANTE_EXP_BDNAME1 property
		/// </summary>
		public static uint DANTE_EXP_BDNAME1_Increment { get { return 1; } }

		/// <summary>
		///	This property gets the precision value for the DANTE_EXP_BDNAME1 property
		/// </summary>
		public static byte DANTE_EXP_BDNAME1_Precision { get { return 1; } }

		/// <summary>
		///	This property gets the read only status of the DANTE_EXP_BDNAME1 property
		/// </summary>
		public static bool DANTE_EXP_BDNAME1_ReadOnly { get { return false; } }

		/// <summary>
		///	This property gets the Array Count of the DANTE_EXP_BDNAME1 property
		/// </summary>
		public static uint DANTE_EXP_BDNAME1_ArrayCount { get { return 0; } }

		/// <summary>
		///	This property gets the Description string of the DANTE_EXP_BDNAME1 property
		/// </summary>
		public static string DANTE_EXP_BDNAME1_Description { get { return "BDNAME1"; } }

		/// <summary>
		///	This property gets the Parameter Number associated with the DANTE_EXP_BDNAME1 property
		/// </summary>
		public static uint DANTE_EXP_BDNAME1_ParameterNumber { get { return 7; } }

		/// <summary>
		///	This property gets the Max Parameter Size associated with the DANTE_EXP_BDNAME1 property
		/// </summary>
		public static uint DANTE_EXP_BDNAME1_MaxParameterSize { get { return 50; } }

		/// <summary>
		///	This property gets the PropertyID associated with the DANTE_EXP_BDNAME1 property
		/// </summary>
		public static uint DANTE_EXP_BDNAME1_PropertyID { get { return 128; } }

		/// <summary>
		///	DANTE_EXP_BDNAME2 property
		/// </summary>
		public string DANTE_EXP_BDNAME2
		{
			get { return _BoxDevDANTE_EXP.DANTE_EXP_BDNAME2; }
			set {
				string stringValue = value;
				if(IsValidDANTE_EXP_BDNAME2(stringValue))
				{
					_BoxDevDANTE_EXP.DANTE_EXP_BDNAME2 = stringValue;
					OnPropertyChanged("DANTE_EXP_BDNAME2");
				}
			}
		}

		/// <summary>
		///	This property gets the maximum value for the DANTE_EXP_BDNAME2 property
		/// </summary>
		public static uint DANTE_EXP_BDNAME2_Max { get { return 50; } }

		/// <summary>
		///	This property gets the minimum value for the DANTE_EXP_BDNAME2 property
		/// </summary>
		public static uint DANTE_EXP_BDNAME2_Min { get { return 0; } }

		/// <summary>
		///	This property gets the default value for the DANTE_EXP_BDNAME2 property
		/// </summary>
		public static uint DANTE_EXP_BDNAME2_Default { get { return 1; } }

		/// <summary>
		///	This property gets the increment value for the DANTE_EXP_BDNAME2 property
		/// </summary>
		public static uint DANTE_EXP_BDNAME2_Increment { get { return 1; } }

		/// <summary>
		///	This property gets the precision value for the DANTE_EXP_BDNAME2 property
		/// </summary>
		public static byte DANTE_EXP_BDNAME2_Precision { get { return 1; } }

		/// <summary>
		///	This property gets the read only status of the DANTE_EXP_BDNAME2 property
		/// </summary>
		public static bool DANTE_EXP_BDNAME2_ReadOnly { get { return false; } }

		/// <summary>
		///	This property gets the Array Count of the DANTE_EXP_BDNAME2 property
		/// </summary>
		public static uint DANTE_EXP_BDNAME2_ArrayCount { get { return 0; } }

		/// <summary>
		///	This property gets the Description string of the DANTE_EXP_BDNAME2 property
		/// </summary>
		public static string DANTE_EXP_BDNAME2_Description { get { return "BDNAME2"; } }

		/// <summary>
		///	This property gets the Parameter Number associated with the DANTE_EXP_BDNAME2 property
		/// </summary>
		public static uint DANTE_EXP_BDNAME2_ParameterNumber { get { return 8; } }

		/// <summary>
		///	This property gets the Max Parameter Size associated with the DANTE_EXP_BDNAME2 property
		/// </summary>
		public static uint DANTE_EXP_BDNAME2_MaxParameterSize { get { return 50; } }

		/// <summary>
		///	This property gets the PropertyID associated with the DANTE_EXP_BDNAME2 property
		/// </summary>
		public static uint DANTE_EXP_BDNAME2_PropertyID { get { return 129; } }

		/// <summary>
		///	ID property
		/// </summary>
		public uint ID
		{
			get { return _BoxDevDANTE_EXP.ID; }
			set { 
				uint intValue = value;
				// Values above 0xFFFFFF00 are clamped rather than rejected, so 0xFFFFFFFF becomes
				// 0xFFFFFF00 (4294967040). After the clamp IsValidID accepts the value, so every
				// assignment is stored and raises the event.
				if(intValue > 0xFFFFFF00)
				{
					intValue = 0xFFFFFF00;
				}
				if(intValue < 0)
				{
					intValue = 0;
				}
				if(IsValidID(intValue))
				{
					_BoxDevDANTE_EXP.ID = intValue;
					OnPropertyChanged("ID");
				}
			}
		}

		/// <summary>
		///	This property gets the maximum value for the ID property
		/// </summary>
		public static uint ID_Max { get { return 0xFFFFFF00; } }

		/// <summary>
		///	This property gets the minimum value for the ID property
		/// </summary>
		public static uint ID_Min { get { return 0; } }

		/// <summary>
		///	This property gets the default value for the ID property
		/// </summary>
		public static uint ID_Default { get { return 0; } }

		/// <summary>
		///	This property gets the increment value for the ID property
		/// </summary>
		public static uint ID_Increment { get { return 1; } }

		/// <summary>
		///	This property gets the precision value for the ID property
		/// </summary>
		public static byte ID_Precision { get { return 1; } }

		/// <summary>
		///	This property gets the read only status of the ID property
		/// </summary>
		public static bool ID_ReadOnly { get { return false; } }

		/// <summary>
		///	This property gets the Array Count of the ID property
		/// </summary>
		public static uint ID_ArrayCount { get { return 0; } }

		/// <summary>
		///	This property gets the Description string of the ID property
		/// </summary>
		public static string ID_Description { get { return ""; } }

		/// <summary>
		///	This property gets the Parameter Number associated with the ID property
		/// </summary>
		public static uint ID_ParameterNumber { get { return 0; } }

		/// <summary>
		///	This property gets the Max Parameter Size associated with the ID property
		/// </summary>
		public static uint ID_MaxParameterSize { get { return 0; } }

		/// <summary>
		///	This property gets the PropertyID associated with the ID property
		/// </summary>
		public static uint ID_PropertyID { get { return 286; } }

		/// <summary>
		///	This function sets the values of the object back to the default values
		/// </summary>
		public virtual void SetDefaultValues()
		{
			// Every value goes through its setter, so each one raises PropertyChanged. Empty
			// strings pass every length check.
			DANTE_EXP_MAC_ADDRESS1 = "";
			DANTE_EXP_MAC_ADDRESS2 = "";
			DANTE_EXP_IP_ADDRESS1 = "";
			DANTE_EXP_IP_ADDRESS2 = "";
			DANTE_EXP_LINK_STATUS1 = "";
			DANTE_EXP_LINK_STATUS2 = "";
			DANTE_EXP_BDNAME1 = "";
			DANTE_EXP_BDNAME2 = "";
			ID = 0;
		}

		/// <summary>
		///	This function sets the values of the object
		/// </summary>
		/// <param name="boxdevdante_exp">Object to set values</param>
		public void SetValues(CBoxDevDANTE_EXP boxdevdante_exp)
		{
			// Values pass through the setters, so each one is checked again and raises
			// PropertyChanged, whether it changed or not. A null argument throws
			// NullReferenceException before any field is set.
			DANTE_EXP_MAC_ADDRESS1 = boxdevdante_exp.DANTE_EXP_MAC_ADDRESS1;
			DANTE_EXP_MAC_ADDRESS2 = boxdevdante_exp.DANTE_EXP_MAC_ADDRESS2;
			DANTE_EXP_IP_ADDRESS1 = boxdevdante_exp.DANTE_EXP_IP_ADDRESS1;
			DANTE_EXP_IP_ADDRESS2 = boxdevdante_exp.DANTE_EXP_IP_ADDRESS2;
			DANTE_EXP_LINK_STATUS1 = boxdevdante_exp.DANTE_EXP_LINK_STATUS1;
			DANTE_EXP_LINK_STATUS2 = boxdevdante_exp.DANTE_EXP_LINK_STATUS2;
			DANTE_EXP_BDNAME1 = boxdevdante_exp.DANTE_EXP_BDNAME1;
			DANTE_EXP_BDNAME2 = boxdevdante_exp.DANTE_EXP_BDNAME2;
			ID = boxdevdante_exp.ID;
		}

		/// <summary>
		///	Standard Equals override
		/// </summary>
		/// <param name="other">object to compare to this</param>
		/// <returns>True, if the objects are the same, otherwise false</returns>
		public override bool Equals(object other)
		{
			// Strings are compared with ==, which compares content ordinally. A null or another
			// type gives false, while a derived type with the same values counts as equal.
			return ((other is CBoxDevDANTE_EXP) &&
				(_BoxDevDANTE_EXP.DANTE_EXP_MAC_ADDRESS1 == ((CBoxDevDANTE_EXP)other)._BoxDevDANTE_EXP.DANTE_EXP_MAC_ADDRESS1) && 
				(_BoxDevDANTE_EXP.DANTE_EXP_MAC_ADDRESS2 == ((CBoxDevDANTE_EXP)other)._BoxDevDANTE_EXP.DANTE_EXP_MAC_ADDRESS2) && 
				(_BoxDevDANTE_EXP.DANTE_EXP_IP_ADDRESS1 == ((CBoxDevDANTE_EXP)other)._BoxDevDANTE_EXP.DANTE_EXP_IP_ADDRESS1) && 
				(_BoxDevDANTE_EXP.DANTE_EXP_IP_ADDRESS2 == ((CBoxDevDANTE_EXP)other)._BoxDevDANTE_EXP.DANTE_EXP_IP_ADDRESS2) && 
				(_BoxDevDANTE_EXP.DANTE_EXP_LINK_STATUS1 == ((CBoxDevDANTE_EXP)other)._BoxDevDANTE_EXP.DANTE_EXP_LINK_STATUS1) && 
				(_BoxDevDANTE_EXP.DANTE_EXP_LINK_STATUS2 == ((CBoxDevDANTE_EXP)other)._BoxDevDANTE_EXP.DANTE_EXP_LINK_STATUS2) && 
				(_BoxDevDANTE_EXP.DANTE_EXP_BDNAME1 == ((CBoxDevDANTE_EXP)other)._BoxDevDANTE_EXP.DANTE_EXP_BDNAME1) && 
				(_BoxDevDANTE_EXP.DANTE_EXP_BDNAME2 == ((CBoxDevDANTE_EXP)other)._BoxDevDANTE_EXP.DANTE_EXP_BDNAME2) && 
				(_BoxDevDANTE_EXP.ID == ((CBoxDevDANTE_EXP)other)._BoxDevDANTE_EXP.ID));
		}

		/// <summary>
		///	GetHashCode
		/// </summary>
		/// <returns>the hash code for the object</returns>
		public override int GetHashCode()
		{
			unchecked
			{
				int hash = 17;
				hash = hash * 31 + _BoxDevDANTE_EXP.DANTE_EXP_MAC_ADDRESS1.GetHashCode();
				hash = hash * 31 + _BoxDevDANTE_EXP.DANTE_EXP_MAC_ADDRESS2.GetHashCode();
				hash = hash * 31 + _BoxDevDANTE_EXP.DANTE_EXP_IP_ADDRESS1.GetHashCode();
				hash = hash * 31 + _BoxDevDANTE_EXP.DANTE_EXP_IP_ADDRESS2.GetHashCode();
				hash = hash * 31 + _BoxDevDANTE_EXP.DANTE_EXP_LINK_STATUS1.GetHashCode();
				hash = hash * 31 + _BoxDevDANTE_EXP.DANTE_EXP_LINK_STATUS2.GetHashCode();
				hash = hash * 31 + _BoxDevDANTE_EXP.DANTE_EXP_BDNAME1.GetHashCode();
				hash = hash * 31 + _BoxDevDANTE_EXP.DANTE_EXP_BDNAME2.GetHashCode();
				hash = hash * 31 + _BoxDevDANTE_EXP.ID.GetHashCode();
				return hash;
			}
		}

		/// <summary>
		///	This function determines if the values in the object are valid
		/// </summary>
		/// <returns>True, if any of the values in the object is valid, otherwise false</returns>
		public virtual bool IsValid()
		{
			bool retVal = IsValidDANTE_EXP_MAC_ADDRESS1(_BoxDevDANTE_EXP.DANTE_EXP_MAC_ADDRESS1) ||
				IsValidDANTE_EXP_MAC_ADDRESS2(_BoxDevDANTE_EXP.DANTE_EXP_MAC_ADDRESS2) ||
				IsValidDANTE_EXP_IP_ADDRESS1(_BoxDevDANTE_EXP.DANTE_EXP_IP_ADDRESS1) ||
				IsValidDANTE_EXP_IP_ADDRESS2(_BoxDevDANTE_EXP.DANTE_EXP_IP_ADDRESS2) ||
				IsValidDANTE_EXP_LINK_STATUS1(_BoxDevDANTE_EXP.DANTE_EXP_LINK_STATUS1) ||
				IsValidDANTE_EXP_LINK_STATUS2(_BoxDevDANTE_EXP.DANTE_EXP_LINK_STATUS2) ||
				IsValidDANTE_EXP_BDNAME1(_BoxDevDANTE_EXP.DANTE_EXP_BDNAME1) ||
				IsValidDANTE_EXP_BDNAME2(_BoxDevDANTE_EXP.DANTE_EXP_BDNAME2) ||
				IsValidID(_BoxDevDANTE_EXP.ID);

			return retVal;
		}

		/// <summary>
		///	This function returns the payload data for the object
		/// </summary>
		/// <param name="payload">payload out param</param>
		/// <returns>true if payload was created, false otherwise</returns>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool retVal = true;
			// Payload type 144 is the only type SetPayloadData accepts.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BoxDevDANTE_EXP, 2);
			try
			{
				// The write order here must be the read order in SetPayloadData. Reordering or
				// adding a field on one side only shifts every later field when decoding.
				C1Packet.SPayload DANTE_EXP_MAC_ADDRESS1 = C1Packet.CreateStringPayload(_BoxDevDANTE_EXP.DANTE_EXP_MAC_ADDRESS1, 0);
				C1Packet.SPayload DANTE_EXP_MAC_ADDRESS2 = C1Packet.CreateStringPayload(_BoxDevDANTE_EXP.DANTE_EXP_MAC_ADDRESS2, 0);
				C1Packet.SPayload DANTE_EXP_IP_ADDRESS1 = C1Packet.CreateStringPayload(_BoxDevDANTE_EXP.DANTE_EXP_IP_ADDRESS1, 0);
				C1Packet.SPayload DANTE_EXP_IP_ADDRESS2 = C1Packet.CreateStringPayload(_BoxDevDANTE_EXP.DANTE_EXP_IP_ADDRESS2, 0);
				C1Packet.SPayload DANTE_EXP_LINK_STATUS1 = C1Packet.CreateStringPayload(_BoxDevDANTE_EXP.DANTE_EXP_LINK_STATUS1, 0);
				C1Packet.SPayload DANTE_EXP_LINK_STATUS2 = C1Packet.CreateStringPayload(_BoxDevDANTE_EXP.DANTE_EXP_LINK_STATUS2, 0);
				C1Packet.SPayload DANTE_EXP_BDNAME1 = C1Packet.CreateStringPayload(_BoxDevDANTE_EXP.DANTE_EXP_BDNAME1, 0);
				C1Packet.SPayload DANTE_EXP_BDNAME2 = C1Packet.CreateStringPayload(_BoxDevDANTE_EXP.DANTE_EXP_BDNAME2, 0);
				uint offset = 0;
				// The total size is the eight string sub-payloads plus 4 bytes for the ID, which
				// BitConverter writes as a 32-bit value in the machine's byte order.
				uint length = DANTE_EXP_MAC_ADDRESS1.Header.PayloadLength + DANTE_EXP_MAC_ADDRESS2.Header.PayloadLength + DANTE_EXP_IP_ADDRESS1.Header.PayloadLength + DANTE_EXP_IP_ADDRESS2.Header.PayloadLength + DANTE_EXP_LINK_STATUS1.Header.PayloadLength + DANTE_EXP_LINK_STATUS2.Header.PayloadLength + DANTE_EXP_BDNAME1.Header.PayloadLength + DANTE_EXP_BDNAME2.Header.PayloadLength + 4;
				payload.Payload = new byte[length];
				// Each offset advances by the sub-payload's Header.PayloadLength, so that value
				// must match the length of the array PayloadToByteArray returns. An array that
				// does not fit makes CopyTo throw, and the catch below turns that into a false
				// result.
				C1Packet.PayloadToByteArray(DANTE_EXP_MAC_ADDRESS1).CopyTo(payload.Payload, offset);
				offset += DANTE_EXP_MAC_ADDRESS1.Header.PayloadLength;
				C1Packet.PayloadToByteArray(DANTE_EXP_MAC_ADDRESS2).CopyTo(payload.Payload, offset);
				offset += DANTE_EXP_MAC_ADDRESS2.Header.PayloadLength;
				C1Packet.PayloadToByteArray(DANTE_EXP_IP_ADDRESS1).CopyTo(payload.Payload, offset);
				offset += DANTE_EXP_IP_ADDRESS1.Header.PayloadLength;
				C1Packet.PayloadToByteArray(DANTE_EXP_IP_ADDRESS2).CopyTo(payload.Payload, offset);
				offset += DANTE_EXP_IP_ADDRESS2.Header.PayloadLength;
				C1Packet.PayloadToByteArray(DANTE_EXP_LINK_STATUS1).CopyTo(payload.Payload, offset);
				offset += DANTE_EXP_LINK_STATUS1.Header.PayloadLength;
				C1Packet.PayloadToByteArray(DANTE_EXP_LINK_STATUS2).CopyTo(payload.Payload, offset);
				offset += DANTE_EXP_LINK_STATUS2.Header.PayloadLength;
				C1Packet.PayloadToByteArray(DANTE_EXP_BDNAME1).CopyTo(payload.Payload, offset);
				offset += DANTE_EXP_BDNAME1.Header.PayloadLength;
				C1Packet.PayloadToByteArray(DANTE_EXP_BDNAME2).CopyTo(payload.Payload, offset);
				offset += DANTE_EXP_BDNAME2.Header.PayloadLength;
				BitConverter.GetBytes(_BoxDevDANTE_EXP.ID).CopyTo(payload.Payload, offset);
				offset += 4;
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				// On failure the payload may already hold a partly filled byte array, so callers
				// must check the result before using it.
				retVal = false;
			}

			return retVal;
		}

		/// <summary>
		///	This function sets the payload data for the object
		/// </summary>
		/// <param name="payload">data source</param>
		/// <param name="isCopy">flag determines if all data should be set, or if only static members should be set</param>
		/// <returns>true if payload was valid, false otherwise</returns>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool retVal = true;
			// Only payloads of type 144 are decoded. Any other type returns false and leaves every
			// field unchanged.
			if((payload.Header.PayloadType == (ushort)Constants.EDataType.BoxDevDANTE_EXP))
			{
				try
				{
					uint offset = 0;
					C1Packet.SPayload DANTE_EXP_MAC_ADDRESS1 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
					// Each decoded string goes through the property setter, so a value longer than
					// the field's limit is dropped silently and the old value stays, while the
					// method still returns true.
					this.DANTE_EXP_MAC_ADDRESS1 = Encoding.UTF8.GetString(DANTE_EXP_MAC_ADDRESS1.Payload);
					C1Packet.SPayload DANTE_EXP_MAC_ADDRESS2 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
					this.DANTE_EXP_MAC_ADDRESS2 = Encoding.UTF8.GetString(DANTE_EXP_MAC_ADDRESS2.Payload);
					C1Packet.SPayload DANTE_EXP_IP_ADDRESS1 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
					this.DANTE_EXP_IP_ADDRESS1 = Encoding.UTF8.GetString(DANTE_EXP_IP_ADDRESS1.Payload);
					C1Packet.SPayload DANTE_EXP_IP_ADDRESS2 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
					this.DANTE_EXP_IP_ADDRESS2 = Encoding.UTF8.GetString(DANTE_EXP_IP_ADDRESS2.Payload);
					C1Packet.SPayload DANTE_EXP_LINK_STATUS1 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
					this.DANTE_EXP_LINK_STATUS1 = Encoding.UTF8.GetString(DANTE_EXP_LINK_STATUS1.Payload);
					C1Packet.SPayload DANTE_EXP_LINK_STATUS2 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
					this.DANTE_EXP_LINK_STATUS2 = Encoding.UTF8.GetString(DANTE_EXP_LINK_STATUS2.Payload);
					C1Packet.SPayload DANTE_EXP_BDNAME1 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
					this.DANTE_EXP_BDNAME1 = Encoding.UTF8.GetString(DANTE_EXP_BDNAME1.Payload);
					C1Packet.SPayload DANTE_EXP_BDNAME2 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
					this.DANTE_EXP_BDNAME2 = Encoding.UTF8.GetString(DANTE_EXP_BDNAME2.Payload);
					// With isCopy set, the ID is kept and only the eight strings are taken from
					// the payload.
					if(!isCopy)
					{
						// This needs four bytes at the current offset. A short array throws, the
						// exception is caught, and the method returns false after the strings have
						// already been updated. The value read here still passes through the ID
						// setter's clamp.
						this.ID = BitConverter.ToUInt32(payload.Payload, (int)offset);
					}
					offset += 4;
				}
				catch
				{
					// Fields decoded before the exception keep their new values; nothing is rolled
					// back. If a sub-payload's byte array is null, Encoding.GetString throws and
					// control ends up here as well.
					retVal = false;
				}

			}
			else
			{
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		///	This function fills a configString to be written into a txt file with the values configured.
		/// </summary>
		/// <param name="configString">Out parameter that returns the configuration string</param>
		public virtual void GetEPAConfigString(ref string configString)
		{
			// Each line starts with sub block 12 and the ID, so an ID of 5 gives "12,5,".
			string configBeginning = String.Format("{0},{1},", Constants.BoxDevDANTE_EXP_BlockNumber, ID);

			GetEPAConfigString(configBeginning, ref configString);
		}

		/// <summary>
		///	This function fills a configString to be written into a txt file with the values configured.
		/// </summary>
		/// <param name="configBeginning">string at the beginning of the config lines</param>
		/// <param name="configString">Out parameter that returns the configuration string</param>
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			// Each line adds sub block 12 again, then the parameter number and the value, so a MAC
			// address of "AA" gives "12,5,12,1,AA\r\n". The numbers 1 to 8 must match the
			// _ParameterNumber properties. The string is appended to, so existing content is kept,
			// and values are written as they are.
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevDANTE_EXP_BlockNumber, Constants.DANTE_EXP_MAC_ADDRESS1_ParameterNumber, DANTE_EXP_MAC_ADDRESS1);
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevDANTE_EXP_BlockNumber, Constants.DANTE_EXP_MAC_ADDRESS2_ParameterNumber, DANTE_EXP_MAC_ADDRESS2);
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevDANTE_EXP_BlockNumber, Constants.DANTE_EXP_IP_ADDRESS1_ParameterNumber, DANTE_EXP_IP_ADDRESS1);
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevDANTE_EXP_BlockNumber, Constants.DANTE_EXP_IP_ADDRESS2_ParameterNumber, DANTE_EXP_IP_ADDRESS2);
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevDANTE_EXP_BlockNumber, Constants.DANTE_EXP_LINK_STATUS1_ParameterNumber, DANTE_EXP_LINK_STATUS1);
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevDANTE_EXP_BlockNumber, Constants.DANTE_EXP_LINK_STATUS2_ParameterNumber, DANTE_EXP_LINK_STATUS2);
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevDANTE_EXP_BlockNumber, Constants.DANTE_EXP_BDNAME1_ParameterNumber, DANTE_EXP_BDNAME1);
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevDANTE_EXP_BlockNumber, Constants.DANTE_EXP_BDNAME2_ParameterNumber, DANTE_EXP_BDNAME2);
		}

		/// <summary>
		///	This function fills a configString with the sub block number and the ID.
		/// </summary>
		/// <param name="configString">Out parameter that returns the configuration string</param>
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// This replaces configString instead of appending to it, giving "12,5" for an ID of 5.
			configString = String.Format("{0},{1}", Constants.BoxDevDANTE_EXP_BlockNumber, ID);
		}

		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			String beginning = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

			// Only sub block 12 with parameters 1 to 8 sets macrostring; any other input leaves it
			// as it was. The result holds just the prefix and the value, so a prefix of "P" and a
			// value of "AA" give "P,AA".
			if (subBlockNumber == 12)
			{
				switch((parameterNumber))
				{
				case 1:
					macrostring = String.Format("{0},{1}", prefix, DANTE_EXP_MAC_ADDRESS1);
					break;
				case 2:
					macrostring = String.Format("{0},{1}", prefix, DANTE_EXP_MAC_ADDRESS2);
					break;
				case 3:
					macrostring = String.Format("{0},{1}", prefix, DANTE_EXP_IP_ADDRESS1);
					break;
				case 4:
					macrostring = String.Format("{0},{1}", prefix, DANTE_EXP_IP_ADDRESS2);
					break;
				case 5:
					macrostring = String.Format("{0},{1}", prefix, DANTE_EXP_LINK_STATUS1);
					break;
				case 6:
					macrostring = String.Format("{0},{1}", prefix, DANTE_EXP_LINK_STATUS2);
					break;
				case 7:
					macrostring = String.Format("{0},{1}", prefix, DANTE_EXP_BDNAME1);
					break;
				case 8:
					macrostring = String.Format("{0},{1}", prefix, DANTE_EXP_BDNAME2);
					break;
				}
			}
		}

		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// This is the sum of the fixed widths that SetEPACommandPayload uses: 6 × 50 + 2 × 3 +
			// 0 = 306. ID_MaxParameterSize is 0, so the ID adds nothing to the length.
			uint length = DANTE_EXP_MAC_ADDRESS1_MaxParameterSize + DANTE_EXP_MAC_ADDRESS2_MaxParameterSize + DANTE_EXP_IP_ADDRESS1_MaxParameterSize + DANTE_EXP_IP_ADDRESS2_MaxParameterSize + DANTE_EXP_LINK_STATUS1_MaxParameterSize + DANTE_EXP_LINK_STATUS2_MaxParameterSize + DANTE_EXP_BDNAME1_MaxParameterSize + DANTE_EXP_BDNAME2_MaxParameterSize + ID_MaxParameterSize;

			payloadLength = String.Format("{0}", length);
		}

		public virtual void GetEPACommandPayload(ref string payload)
		{
			// Values are appended as they are, with no padding or separator, and the ID is not
			// written. The caller's string is extended, not replaced.
			payload += DANTE_EXP_MAC_ADDRESS1;
			payload += DANTE_EXP_MAC_ADDRESS2;
			payload += DANTE_EXP_IP_ADDRESS1;
			payload += DANTE_EXP_IP_ADDRESS2;
			payload += DANTE_EXP_LINK_STATUS1;
			payload += DANTE_EXP_LINK_STATUS2;
			payload += DANTE_EXP_BDNAME1;
			payload += DANTE_EXP_BDNAME2;
		}

		public virtual void SetEPACommandPayload(string payload)
		{
			int offset = 0;
			// The payload must hold at least 306 characters: four 50-character fields, two
			// 3-character link fields, then two more 50-character fields. A shorter string makes
			// Substring throw ArgumentOutOfRangeException, which is not caught here, and the
			// fields read before that point keep their new values. Characters past 306 are
			// ignored, and each slice is stored as it is, padding included.
			DANTE_EXP_MAC_ADDRESS1 = payload.Substring(offset, 50);
			offset += 50;
			DANTE_EXP_MAC_ADDRESS2 = payload.Substring(offset, 50);
			offset += 50;
			DANTE_EXP_IP_ADDRESS1 = payload.Substring(offset, 50);
			offset += 50;
			DANTE_EXP_IP_ADDRESS2 = payload.Substring(offset, 50);
			offset += 50;
			// The link status slices start at offsets 200 and 203, and the board names follow at
			// 206 and 256.
			DANTE_EXP_LINK_STATUS1 = payload.Substring(offset, 3);
			offset += 3;
			DANTE_EXP_LINK_STATUS2 = payload.Substring(offset, 3);
			offset += 3;
			DANTE_EXP_BDNAME1 = payload.Substring(offset, 50);
			offset += 50;
			DANTE_EXP_BDNAME2 = payload.Substring(offset, 50);
			offset += 50;
		}

		/// <summary>
		///	This function determines if the value for DANTE_EXP_MAC_ADDRESS1 is valid
		/// </summary>
		/// <param name="dante_exp_mac_address1">test property</param>
		/// <returns>True or false, depending if the property is valid</returns>
		protected bool IsValidDANTE_EXP_MAC_ADDRESS1(string dante_exp_mac_address1)
		{
			bool retVal = true;

			// This accepts 0 to 50 UTF-16 characters and rejects null. The empty string passes.
			if((dante_exp_mac_address1 == null) || (dante_exp_mac_address1.Length < 0) || (dante_exp_mac_address1.Length > 50))
			{
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		///	This function determines if the value for DANTE_EXP_MAC_ADDRESS2 is valid
		/// </summary>
		/// <param name="dante_exp_mac_address2">test property</param>
		/// <returns>True or false, depending if the property is valid</returns>
		protected bool IsValidDANTE_EXP_MAC_ADDRESS2(string dante_exp_mac_address2)
		{
			bool retVal = true;

			if((dante_exp_mac_address2 == null) || (dante_exp_mac_address2.Length < 0) || (dante_exp_mac_address2.Length > 50))
			{
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		///	This function determines if the value for DANTE_EXP_IP_ADDRESS1 is valid
		/// </summary>
		/// <param name="dante_exp_ip_address1">test property</param>
		/// <returns>True or false, depending if the property is valid</returns>
		protected bool IsValidDANTE_EXP_IP_ADDRESS1(string dante_exp_ip_address1)
		{
			bool retVal = true;

			if((dante_exp_ip_address1 == null) || (dante_exp_ip_address1.Length < 0) || (dante_exp_ip_address1.Length > 50))
			{
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		///	This function determines if the value for DANTE_EXP_IP_ADDRESS2 is valid
		/// </summary>
		/// <param name="dante_exp_ip_address2">test property</param>
		/// <returns>True or false, depending if the property is valid</returns>
		protected bool IsValidDANTE_EXP_IP_ADDRESS2(string dante_exp_ip_address2)
		{
			bool retVal = true;

			if((dante_exp_ip_address2 == null) || (dante_exp_ip_address2.Length < 0) || (dante_exp_ip_address2.Length > 50))
			{
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		///	This function determines if the value for DANTE_EXP_LINK_STATUS1 is valid
		/// </summary>
		/// <param name="dante_exp_link_status1">test property</param>
		/// <returns>True or false, depending if the property is valid</returns>
		protected bool IsValidDANTE_EXP_LINK_STATUS1(string dante_exp_link_status1)
		{
			bool retVal = true;

			// This accepts 0 to 3 characters and rejects null.
			if((dante_exp_link_status1 == null) || (dante_exp_link_status1.Length < 0) || (dante_exp_link_status1.Length > 3))
			{
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		///	This function determines if the value for DANTE_EXP_LINK_STATUS2 is valid
		/// </summary>
		/// <param name="dante_exp_link_status2">test property</param>
		/// <returns>True or false, depending if the property is valid</returns>
		protected bool IsValidDANTE_EXP_LINK_STATUS2(string dante_exp_link_status2)
		{
			bool retVal = true;

			if((dante_exp_link_status2 == null) || (dante_exp_link_status2.Length < 0) || (dante_exp_link_status2.Length > 3))
			{
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		///	This function determines if the value for DANTE_EXP_BDNAME1 is valid
		/// </summary>
		/// <param name="dante_exp_bdname1">test property</param>
		/// <returns>True or false, depending if the property is valid</returns>
		protected bool IsValidDANTE_EXP_BDNAME1(string dante_exp_bdname1)
		{
			bool retVal = true;

			if((dante_exp_bdname1 == null) || (dante_exp_bdname1.Length < 0) || (dante_exp_bdname1.Length > 50))
			{
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		///	This function determines if the value for DANTE_EXP_BDNAME2 is valid
		/// </summary>
		/// <param name="dante_exp_bdname2">test property</param>
		/// <returns>True or false, depending if the property is valid</returns>
		protected bool IsValidDANTE_EXP_BDNAME2(string dante_exp_bdname2)
		{
			bool retVal = true;

			if((dante_exp_bdname2 == null) || (dante_exp_bdname2.Length < 0) || (dante_exp_bdname2.Length > 50))
			{
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		///	This function determines if the value for ID is valid
		/// </summary>
		/// <param name="id">test property</param>
		/// <returns>True or false, depending if the property is valid</returns>
		protected bool IsValidID(uint id)
		{
			bool retVal = true;

			// Any value from 0 to 0xFFFFFF00 passes.
			if((id < 0) || (id > 0xFFFFFF00))
			{
				retVal = false;
			}
			else if(((id - 0) % 1 != 0) && id != 0xFFFFFF00)
			{
				retVal = false;
			}
			return retVal;
		}

		#region INotifyPropertyChanged Implementation
		/// <summary>
		/// Subscribers receive the property name as a string, such as "ID".
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			// The event is raised synchronously on the caller's thread for every accepted
			// assignment.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion
	}
}
