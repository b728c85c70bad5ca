using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
 
namespace BrileNo
{
	/// <summary>
	/// Holds one filter's settings behind validating properties. Every setter drops a value that
	/// fails its IsValid check without an exception or event, so a caller that needs to know must
	/// read the property back.
	/// </summary>
	public class CMicrophoneFILTER_2 : IMicrophoneFILTER_2, INotifyPropertyChanged
	{
		#region Variables
		/// <summary>
		/// GetPayloadData and SetPayloadData write and read each field one by one, so the wire
		/// layout follows those methods and not the layout of this struct.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
		private struct SMicrophoneFILTER_2
		{
			public byte FILTER_2_TYPE;
			public decimal FILTER_2_FCY;
			public decimal FILTER_2_GAIN;
			public decimal FILTER_2_BW;
			public byte FILTER_2_BYPASS;
			/// <summary>
			/// Text field limited by IsValidFILTER_2_ALL to FILTER_2_ALL_MaxParameterSize (3)
			/// characters; null is never accepted through the property.
			/// </summary>
			public string FILTER_2_ALL;
			public uint ID;
			
		}
		
		private SMicrophoneFILTER_2 _MicrophoneFILTER_2;
		#endregion
		#region Constructors/Destructors
		/// <summary>
		///  Initializes a new instance of CMicrophoneFILTER_2.
		/// </summary>
		public CMicrophoneFILTER_2()
		{
			// The struct starts with a null string. Setting it here keeps the field non-null even
			// if an override of the virtual SetDefaultValues skips FILTER_2_ALL; such an override
			// runs before a derived constructor's body.
			_MicrophoneFILTER_2.FILTER_2_ALL= String.Empty;
			SetDefaultValues();
		}
 
		/// <summary>
		///  Initializes a new instance of CMicrophoneFILTER_2.
		/// </summary>
		public CMicrophoneFILTER_2(CMicrophoneFILTER_2 microphonefilter_2)
			: this()
		{
			 // Runs after this() has applied the defaults; a null source throws
			 // NullReferenceException in SetValues.
			 SetValues(microphonefilter_2);
		}
		
		/// <summary>
		/// CMicrophoneFILTER_2 Deconstructor
		/// </summary>
		~CMicrophoneFILTER_2()
		{
		}
		#endregion
		#region Public Properities
		/// <summary>
		/// accessor and test for validity of CMicrophoneFILTER_2 FILTER_2_TYPE
		/// </summary>
		/// <value>Max:11 Min: 0</value>
		public byte FILTER_2_TYPE
		{
			get { return _MicrophoneFILTER_2.FILTER_2_TYPE; }
			set 
            {
                // PropertyChanged is raised for every accepted value, even one equal to the
                // current value.
                if (IsValidFILTER_2_TYPE(value))
                {
                    _MicrophoneFILTER_2.FILTER_2_TYPE = value;
                    OnPropertyChanged("FILTER_2_TYPE");
                } 
			}
		}
		/// <summary>
		/// accessor and test for validity of CMicrophoneFILTER_2 FILTER_2_FCY
		/// </summary>
		/// <value>Max:20000 Min: 20</value>
		public decimal FILTER_2_FCY
		{
			get { return _MicrophoneFILTER_2.FILTER_2_FCY; }
			set 
            {
                // NaN, infinities and values beyond the Int64 range throw OverflowException from
                // the check instead of being dropped.
                if (IsValidFILTER_2_FCY(value))
                {
                    _MicrophoneFILTER_2.FILTER_2_FCY = value;
                    OnPropertyChanged("FILTER_2_FCY");
                } 
			}
		}
		/// <summary>
		/// accessor and test for validity of CMicrophoneFILTER_2 FILTER_2_GAIN
		/// </summary>
		/// <value>Max:15 Min: -15</value>
		public decimal FILTER_2_GAIN
		{
			get { return _MicrophoneFILTER_2.FILTER_2_GAIN; }
			set 
            {
                if (IsValidFILTER_2_GAIN(value))
                {
                    _MicrophoneFILTER_2.FILTER_2_GAIN = value;
                    OnPropertyChanged("FILTER_2_GAIN");
                } 
			}
		}
		/// <summary>
		/// accessor and test for validity of CMicrophoneFILTER_2 FILTER_2_BW
		/// </summary>
		/// <value>Max:5 Min: 0</value>
		public decimal FILTER_2_BW
		{
			get { return _MicrophoneFILTER_2.FILTER_2_BW; }
			set 
            {
                if (IsValidFILTER_2_BW(value))
                {
                    _MicrophoneFILTER_2.FILTER_2_BW = value;
                    OnPropertyChanged("FILTER_2_BW");
                } 
			}
		}
		/// <summary>
		/// accessor and test for validity of CMicrophoneFILTER_2 FILTER_2_BYPASS
		/// </summary>
		/// <value>Max:1 Min: 0</value>
		public byte FILTER_2_BYPASS
		{
			get { return _MicrophoneFILTER_2.FILTER_2_BYPASS; }
			set 
            {
                if (IsValidFILTER_2_BYPASS(value))
                {
                    _MicrophoneFILTER_2.FILTER_2_BYPASS = value;
                    OnPropertyChanged("FILTER_2_BYPASS");
                } 
			}
		}
		/// <summary>
		/// accessor and test for validity of CMicrophoneFILTER_2 FILTER_2_ALL
		/// </summary>
		/// <value>Max:3 Min: 0</value>
		public string FILTER_2_ALL
		{
			get { return _MicrophoneFILTER_2.FILTER_2_ALL; }
			set 
            {
                if (IsValidFILTER_2_ALL(value))
                {
                    _MicrophoneFILTER_2.FILTER_2_ALL = value;
                    OnPropertyChanged("FILTER_2_ALL");
                } 
			}
		}
		/// <summary>
		/// accessor and test for validity of CMicrophoneFILTER_2 ID
		/// </summary>
		/// <value>Max:4294967040 Min: 0</value>
		public uint ID
		{
			get { return _MicrophoneFILTER_2.ID; }
			set 
            {
                if (IsValidID(value))
                {
                    _MicrophoneFILTER_2.ID = value;
                    OnPropertyChanged("ID");
                } 
			}
		}
 
		#endregion
		
		#region public static properties
 
		/// <summary>
		/// Maximum allowed value
		/// </summary>
		/// <value>Max.</value>
		public static byte FILTER_2_TYPE_Max
		{
			get
			{
				return Constants.FILTER_2_TYPE_Max;
			}
		}
		/// <summary>
		/// Minimum allowed value
		/// </summary>
		/// <value>Min.</value>
		public static byte FILTER_2_TYPE_Min
		{
			get
			{
				return Constants.FILTER_2_TYPE_Min;
			}
		}
		/// <summary>
		/// Default value
		/// </summary>
		/// <value>Default.</value>
		public static byte FILTER_2_TYPE_Default
		{
			get
			{
				return Constants.FILTER_2_TYPE_Default;
			}
		}
		/// <summary>
		/// Incremental value
		/// </summary>
		public static byte FILTER_2_TYPE_Increment
		{
			get
			{
				return Constants.FILTER_2_TYPE_Increment;
			}
		}
		/// <summary>
		/// Number of decimal places
		/// </summary>
		public static byte FILTER_2_TYPE_Precision
		{
			get
			{
				return 1;
			}
		}
		/// <summary>
		/// If true, value is read only
		/// </summary>
		/// <value>ReadOnly.</value>
		public static bool FILTER_2_TYPE_ReadOnly
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Element Array count
		/// </summary>
		public static uint FILTER_2_TYPE_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// data description
		/// </summary>
		public static string FILTER_2_TYPE_Description
		{
			get
			{
				return "TYPE";
			}
		}
		/// <summary>
		/// Parameter Number
		/// </summary>
		public static uint FILTER_2_TYPE_ParameterNumber
		{
			get
			{
				return Constants.FILTER_2_TYPE_ParameterNumber;
			}
		}
		/// <summary>
		/// Maximum size (in bytes)
		/// </summary>
		/// <value>Length.</value>
		public static uint FILTER_2_TYPE_MaxParameterSize
		{
			// Width of TYPE in the EPA command payload; all field widths add up to the 35 that
			// GetEPAPayloadLength reports.
			get
			{
				return 3;
			}
		}
		/// <summary>
		/// Property Id.
		/// </summary>
		/// <value>Property ID.</value>
		public static uint FILTER_2_TYPE_PropertyID
		{
			get
			{
				// Property IDs run from 16 to 21 for the six filter fields and are 257 for ID.
				return Constants.FILTER_2_TYPE_PropertyID;
			}
		}
		
		/// <summary>
		/// Maximum allowed value
		/// </summary>
		/// <value>Max.</value>
		public static decimal FILTER_2_FCY_Max
		{
			get
			{
				return Constants.FILTER_2_FCY_Max;
			}
		}
		/// <summary>
		/// Minimum allowed value
		/// </summary>
		/// <value>Min.</value>
		public static decimal FILTER_2_FCY_Min
		{
			get
			{
				return Constants.FILTER_2_FCY_Min;
			}
		}
		/// <summary>
		/// Default value
		/// </summary>
		/// <value>Default.</value>
		public static decimal FILTER_2_FCY_Default
		{
			get
			{
				return Constants.FILTER_2_FCY_Default;
			}
		}
		/// <summary>
		/// Incremental value
		/// </summary>
		public static decimal FILTER_2_FCY_Increment
		{
			get
			{
				return Constants.FILTER_2_FCY_Increment;
			}
		}
		/// <summary>
		/// Number of decimal places
		/// </summary>
		public static byte FILTER_2_FCY_Precision
		{
			get
			{
				return 2;
			}
		}
		/// <summary>
		/// If true, value is read only
		/// </summary>
		/// <value>ReadOnly.</value>
		public static bool FILTER_2_FCY_ReadOnly
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Element Array count
		/// </summary>
		public static uint FILTER_2_FCY_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// data description
		/// </summary>
		public static string FILTER_2_FCY_Description
		{
			get
			{
				return "FCY";
			}
		}
		/// <summary>
		/// Parameter Number
		/// </summary>
		public static uint FILTER_2_FCY_ParameterNumber
		{
			get
			{
				return Constants.FILTER_2_FCY_ParameterNumber;
			}
		}
		/// <summary>
		/// Maximum size (in bytes)
		/// </summary>
		/// <value>Length.</value>
		public static uint FILTER_2_FCY_MaxParameterSize
		{
			get
			{
				return Constants.FILTER_2_FCY_MaxParameterSize;
			}
		}
		/// <summary>
		/// Property Id.
		/// </summary>
		/// <value>Property ID.</value>
		public static uint FILTER_2_FCY_PropertyID
		{
			get
			{
				return Constants.FILTER_2_FCY_PropertyID;
			}
		}
		
		/// <summary>
		/// Maximum allowed value
		/// </summary>
		/// <value>Max.</value>
		public static decimal FILTER_2_GAIN_Max
		{
			get
			{
				return Constants.FILTER_2_GAIN_Max;
			}
		}
		/// <summary>
		/// Minimum allowed value
		/// </summary>
		/// <value>Min.</value>
		public static decimal FILTER_2_GAIN_Min
		{
			get
			{
				return Constants.FILTER_2_GAIN_Min;
			}
		}
		/// <summary>
		/// Default value
		/// </summary>
		/// <value>Default.</value>
		public static decimal FILTER_2_GAIN_Default
		{
			get
			{
				return Constants.FILTER_2_GAIN_Default;
			}
		}
		/// <summary>
		/// Incremental value
		/// </summary>
		public static decimal FILTER_2_GAIN_Increment
		{
			get
			{
				return Constants.FILTER_2_GAIN_Increment;
			}
		}
		/// <summary>
		/// Number of decimal places
		/// </summary>
		public static byte FILTER_2_GAIN_Precision
		{
			get
			{
				return 2;
			}
		}
		/// <summary>
		/// If true, value is read only
		/// </summary>
		/// <value>ReadOnly.</value>
		public static bool FILTER_2_GAIN_ReadOnly
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Element Array count
		/// </summary>
		public static uint FILTER_2_GAIN_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// data description
		/// </summary>
		public static string FILTER_2_GAIN_Description
		{
			get
			{
				return "GAIN";
			}
		}
		/// <summary>
		/// Parameter Number
		/// </summary>
		public static uint FILTER_2_GAIN_ParameterNumber
		{
			get
			{
				return Constants.FILTER_2_GAIN_ParameterNumber;
			}
		}
		/// <summary>
		/// Maximum size (in bytes)
		/// </summary>
		/// <value>Length.</value>
		public static uint FILTER_2_GAIN_MaxParameterSize
		{
			get
			{
				return Constants.FILTER_2_GAIN_MaxParameterSize;
			}
		}
		/// <summary>
		/// Property Id.
		/// </summary>
		/// <value>Property ID.</value>
		public static uint FILTER_2_GAIN_PropertyID
		{
			get
			{
				return Constants.FILTER_2_GAIN_PropertyID;
			}
		}
		
		/// <summary>
		/// Maximum allowed value
		/// </summary>
		/// <value>Max.</value>
		public static decimal FILTER_2_BW_Max
		{
			get
			{
				return Constants.FILTER_2_BW_Max;
			}
		}
		/// <summary>
		/// Minimum allowed value
		/// </summary>
		/// <value>Min.</value>
		public static decimal FILTER_2_BW_Min
		{
			get
			{
				return Constants.FILTER_2_BW_Min;
			}
		}
		/// <summary>
		/// Default value
		/// </summary>
		/// <value>Default.</value>
		public static decimal FILTER_2_BW_Default
		{
			get
			{
				return Constants.FILTER_2_BW_Default;
			}
		}
		/// <summary>
		/// Incremental value
		/// </summary>
		public static decimal FILTER_2_BW_Increment
		{
			get
			{
				return Constants.FILTER_2_BW_Increment;
			}
		}
		/// <summary>
		/// Number of decimal places
		/// </summary>
		public static byte FILTER_2_BW_Precision
		{
			get
			{
				return 2;
			}
		}
		/// <summary>
		/// If true, value is read only
		/// </summary>
		/// <value>ReadOnly.</value>
		public static bool FILTER_2_BW_ReadOnly
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Element Array count
		/// </summary>
		public static uint FILTER_2_BW_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// data description
		/// </summary>
		public static string FILTER_2_BW_Description
		{
			get
			{
				return "BW";
			}
		}
		/// <summary>
		/// Parameter Number
		/// </summary>
		public static uint FILTER_2_BW_ParameterNumber
		{
			get
			{
				return Constants.FILTER_2_BW_ParameterNumber;
			}
		}
		/// <summary>
		/// Maximum size (in bytes)
		/// </summary>
		/// <value>Length.</value>
		public static uint FILTER_2_BW_MaxParameterSize
		{
			get
			{
				return Constants.FILTER_2_BW_MaxParameterSize;
			}
		}
		/// <summary>
		/// Property Id.
		/// </summary>
		/// <value>Property ID.</value>
		public static uint FILTER_2_BW_PropertyID
		{
			get
			{
				return Constants.FILTER_2_BW_PropertyID;
			}
		}
		
		/// <summary>
		/// Maximum allowed value
		/// </summary>
		/// <value>Max.</value>
		public static byte FILTER_2_BYPASS_Max
		{
			get
			{
				return Constants.FILTER_2_BYPASS_Max;
			}
		}
		/// <summary>
		/// Minimum allowed value
		/// </summary>
		/// <value>Min.</value>
		public static byte FILTER_2_BYPASS_Min
		{
			get
			{
				return Constants.FILTER_2_BYPASS_Min;
			}
		}
		/// <summary>
		/// Default value
		/// </summary>
		/// <value>Default.</value>
		public static byte FILTER_2_BYPASS_Default
		{
			get
			{
				return Constants.FILTER_2_BYPASS_Default;
			}
		}
		/// <summary>
		/// Incremental value
		/// </summary>
		public static byte FILTER_2_BYPASS_Increment
		{
			get
			{
				return Constants.FILTER_2_BYPASS_Increment;
			}
		}
		/// <summary>
		/// Number of decimal places
		/// </summary>
		public static byte FILTER_2_BYPASS_Precision
		{
			get
			{
				return 1;
			}
		}
		/// <summary>
		/// If true, value is read only
		/// </summary>
		/// <value>ReadOnly.</value>
		public static bool FILTER_2_BYPASS_ReadOnly
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Element Array count
		/// </summary>
		public static uint FILTER_2_BYPASS_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// data description
		/// </summary>
		public static string FILTER_2_BYPASS_Description
		{
			get
			{
				return "BYPASS";
			}
		}
		/// <summary>
		/// Parameter Number
		/// </summary>
		public static uint FILTER_2_BYPASS_ParameterNumber
		{
			get
			{
				return Constants.FILTER_2_BYPASS_ParameterNumber;
			}
		}
		/// <summary>
		/// Maximum size (in bytes)
		/// </summary>
		/// <value>Length.</value>
		public static uint FILTER_2_BYPASS_MaxParameterSize
		{
			get
			{
				return Constants.FILTER_2_BYPASS_MaxParameterSize;
			}
		}
		/// <summary>
		/// Property Id.
		/// </summary>
		/// <value>Property ID.</value>
		public static uint FILTER_2_BYPASS_PropertyID
		{
			get
			{
				return Constants.FILTER_2_BYPASS_PropertyID;
			}
		}
		
		/// <summary>
		/// Maximum allowed value
		/// </summary>
		/// <value>Max.</value>
		public static uint FILTER_2_ALL_Max
		{
			// The checks do not use these numeric limits for the string field; IsValidFILTER_2_ALL
			// limits its length by FILTER_2_ALL_MaxParameterSize.
			get
			{
				return 3;
			}
		}
		/// <summary>
		/// Minimum allowed value
		/// </summary>
		/// <value>Min.</value>
		public static uint FILTER_2_ALL_Min
		{
			get
			{
				return Constants.FILTER_2_ALL_Min;
			}
		}
		/// <summary>
		/// Default value
		/// </summary>
		/// <value>Default.</value>
		public static uint FILTER_2_ALL_Default
		{
			get
			{
				return Constants.FILTER_2_ALL_Default;
			}
		}
		/// <summary>
		/// Incremental value
		/// </summary>
		public static uint FILTER_2_ALL_Increment
		{
			get
			{
				return Constants.FILTER_2_ALL_Increment;
			}
		}
		/// <summary>
		/// Number of decimal places
		/// </summary>
		public static byte FILTER_2_ALL_Precision
		{
			get
			{
				return 1;
			}
		}
		/// <summary>
		/// If true, value is read only
		/// </summary>
		/// <value>ReadOnly.</value>
		public static bool FILTER_2_ALL_ReadOnly
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Element Array count
		/// </summary>
		public static uint FILTER_2_ALL_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// data description
		/// </summary>
		public static string FILTER_2_ALL_Description
		{
			get
			{
				return "ALL";
			}
		}
		/// <summary>
		/// Parameter Number
		/// </summary>
		public static uint FILTER_2_ALL_ParameterNumber
		{
			get
			{
				return Constants.FILTER_2_ALL_ParameterNumber;
			}
		}
		/// <summary>
		/// Maximum size (in bytes)
		/// </summary>
		/// <value>Length.</value>
		public static uint FILTER_2_ALL_MaxParameterSize
		{
			get
			{
				return Constants.FILTER_2_ALL_MaxParameterSize;
			}
		}
		/// <summary>
		/// Property Id.
		/// </summary>
		/// <value>Property ID.</value>
		public static uint FILTER_2_ALL_PropertyID
		{
			get
			{
				return Constants.FILTER_2_ALL_PropertyID;
			}
		}
		
		/// <summary>
		/// Maximum allowed value
		/// </summary>
		/// <value>Max.</value>
		public static uint ID_Max
		{
			get
			{
				return Constants.ID_Max;
			}
		}
		/// <summary>
		/// Minimum allowed value
		/// </summary>
		/// <value>Min.</value>
		public static uint ID_Min
		{
			get
			{
				return Constants.ID_Min;
			}
		}
		/// <summary>
		/// Default value
		/// </summary>
		/// <value>Default.</value>
		public static uint ID_Default
		{
			get
			{
				return Constants.ID_Default;
			}
		}
		/// <summary>
		/// Incremental value
		/// </summary>
		public static uint ID_Increment
		{
			get
			{
				return Constants.ID_Increment;
			}
		}
		/// <summary>
		/// Number of decimal places
		/// </summary>
		public static byte ID_Precision
		{
			get
			{
				return 1;
			}
		}
		/// <summary>
		/// If true, value is read only
		/// </summary>
		/// <value>ReadOnly.</value>
		public static bool ID_ReadOnly
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Element Array count
		/// </summary>
		public static uint ID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// data description
		/// </summary>
		public static string ID_Description
		{
			get
			{
				return "";
			}
		}
		/// <summary>
		/// Parameter Number
		/// </summary>
		public static uint ID_ParameterNumber
		{
			get
			{
				return Constants.ID_ParameterNumber;
			}
		}
		/// <summary>
		/// Maximum size (in bytes)
		/// </summary>
		/// <value>Length.</value>
		public static uint ID_MaxParameterSize
		{
			// ID adds nothing to the EPA payload length and is not written into config lines or
			// command payloads.
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// Property Id.
		/// </summary>
		/// <value>Property ID.</value>
		public static uint ID_PropertyID
		{
			get
			{
				return Constants.ID_PropertyID;
			}
		}
		
		#endregion
		
		#region Data Access Methods
		/// <summary>
		/// Sets all parameters to default values
		/// </summary>
		public virtual void SetDefaultValues()
		{
			// Keep these in step with the *_Default properties (3, 1000, 0, 3, 1, 0). Each
			// assignment goes through its setter and raises PropertyChanged.
			FILTER_2_TYPE=3;
			FILTER_2_FCY=1000;
			FILTER_2_GAIN=0;
			FILTER_2_BW=3;
			FILTER_2_BYPASS=1;
			FILTER_2_ALL="";
			ID=0;
		}
		
		/// <summary>
		/// Copies all parameters from another CMicrophoneFILTER_2 element
		/// </summary>
		public void SetValues(CMicrophoneFILTER_2 microphonefilter_2)
		{
			// Copies through the setters, so each value the source holds must also pass this
			// instance's checks.
			FILTER_2_TYPE=microphonefilter_2.FILTER_2_TYPE;
			FILTER_2_FCY=microphonefilter_2.FILTER_2_FCY;
			FILTER_2_GAIN=microphonefilter_2.FILTER_2_GAIN;
			FILTER_2_BW=microphonefilter_2.FILTER_2_BW;
			FILTER_2_BYPASS=microphonefilter_2.FILTER_2_BYPASS;
			FILTER_2_ALL=microphonefilter_2.FILTER_2_ALL;
			ID=microphonefilter_2.ID;
		}
		
		/// <summary>
		/// determine if all parameters are equal between two CMicrophoneFILTER_2 elements
		/// </summary>
		/// <value>true/false</value>
		public override bool Equals(Object other)
		{
			// Compares the stored fields directly; null or another type gives false. Floats are
			// compared exactly, so a difference in the last bit makes two filters unequal.
			return ((other is CMicrophoneFILTER_2) && (_MicrophoneFILTER_2.FILTER_2_TYPE == ((CMicrophoneFILTER_2)other)._MicrophoneFILTER_2.FILTER_2_TYPE) 
			&& (_MicrophoneFILTER_2.FILTER_2_FCY == ((CMicrophoneFILTER_2)other)._MicrophoneFILTER_2.FILTER_2_FCY) 
			&& (_MicrophoneFILTER_2.FILTER_2_GAIN == ((CMicrophoneFILTER_2)other)._MicrophoneFILTER_2.FILTER_2_GAIN) 
			&& (_MicrophoneFILTER_2.FILTER_2_BW == ((CMicrophoneFILTER_2)other)._MicrophoneFILTER_2.FILTER_2_BW) 
			&& (_MicrophoneFILTER_2.FILTER_2_BYPASS == ((CMicrophoneFILTER_2)other)._MicrophoneFILTER_2.FILTER_2_BYPASS) 
			&& (_MicrophoneFILTER_2.FILTER_2_ALL == ((CMicrophoneFILTER_2)other)._MicrophoneFILTER_2.FILTER_2_ALL) 
			&& (_MicrophoneFILTER_2.ID == ((CMicrophoneFILTER_2)other)._MicrophoneFILTER_2.ID));
		}
		
		/// <summary>
		/// GetHashCode() override to ensure the use of hash table using CMicrophoneFILTER_2 elements as key
		/// will function correctly without duplicated element error
		/// <summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		/// <summary>
		/// determine if any parameter is valid
		/// </summary>
		/// <value>true/false</value>
		public virtual bool IsValid()
		{
			// True as soon as one field passes its check; false only when all seven fail.
			return (IsValidFILTER_2_TYPE(_MicrophoneFILTER_2.FILTER_2_TYPE)) || (IsValidFILTER_2_FCY(_MicrophoneFILTER_2.FILTER_2_FCY)) || (IsValidFILTER_2_GAIN(_MicrophoneFILTER_2.FILTER_2_GAIN)) || (IsValidFILTER_2_BW(_MicrophoneFILTER_2.FILTER_2_BW)) || (IsValidFILTER_2_BYPASS(_MicrophoneFILTER_2.FILTER_2_BYPASS)) || (IsValidFILTER_2_ALL(_MicrophoneFILTER_2.FILTER_2_ALL)) || (IsValidID(_MicrophoneFILTER_2.ID));
		}
		
		/// <summary>
		/// returns the appropriate SPayload for CMicrophoneFILTER_2
		/// </summary>
		/// <value>payload.</value>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool result = true;
			// Payload type 31 marks this block, and SetPayloadData accepts only that type. The out
			// parameter is set before the try, so the caller gets a payload even when false is
			// returned.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_2, 2);
			try
			{
				uint offset = 0;
				C1Packet.SPayload pay_0= C1Packet.CreateStringPayload (_MicrophoneFILTER_2.FILTER_2_ALL, 0);
				// Fixed part is 1 + 4 + 4 + 4 + 1 + 4 = 18 bytes plus the nested string payload
				// length; a nested length of 5 gives 23 bytes.
				uint size = offset + sizeof(byte) + sizeof(decimal) + sizeof(decimal) + sizeof(decimal) + sizeof(byte) + pay_0.Header.PayloadLength + sizeof(uint);
				payload.Payload = new Byte[size];
				// Field order TYPE, FCY, GAIN, BW, BYPASS, ALL, ID must match SetPayloadData
				// exactly. BitConverter writes the floats and the ID in the machine's byte order.
				payload.Payload[offset++] = _MicrophoneFILTER_2.FILTER_2_TYPE; 
				BitConverter.GetBytes ((float)_MicrophoneFILTER_2.FILTER_2_FCY).CopyTo (payload.Payload, offset); 
				offset += sizeof(decimal); 
				BitConverter.GetBytes ((float)_MicrophoneFILTER_2.FILTER_2_GAIN).CopyTo (payload.Payload, offset); 
				offset += sizeof(decimal); 
				BitConverter.GetBytes ((float)_MicrophoneFILTER_2.FILTER_2_BW).CopyTo (payload.Payload, offset); 
				offset += sizeof(decimal); 
				payload.Payload[offset++] = _MicrophoneFILTER_2.FILTER_2_BYPASS; 
				C1Packet.PayloadToByteArray(pay_0).CopyTo (payload.Payload, offset);
				// The ID starts right after the nested payload, at offset 14 plus its length.
				offset += pay_0.Header.PayloadLength;BitConverter.GetBytes (_MicrophoneFILTER_2.ID).CopyTo (payload.Payload, offset); 
				offset += sizeof(uint); 
				// Called only after every field has been written.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				// Any exception gives false; the payload array may then be partly filled.
				result = false;
			}
			return result;
		}
		/// <summary>
		/// sets all values from SPayload to CMicrophoneFILTER_2
		/// </summary>
		/// <value>true/false.</value>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool result = true;
			// Any other payload type returns false without touching a field.
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_2)
			{
				try
				{
					uint offset = 0;
					// Each field goes through its setter. An out-of-range value is skipped while
					// the method still returns true, and PropertyChanged fires for each accepted
					// value.
					FILTER_2_TYPE = payload.Payload[offset++];
					FILTER_2_FCY = (decimal)BitConverter.ToSingle(payload.Payload, (int) offset);
					offset += sizeof(decimal);
					FILTER_2_GAIN = (decimal)BitConverter.ToSingle(payload.Payload, (int) offset);
					offset += sizeof(decimal);
					FILTER_2_BW = (decimal)BitConverter.ToSingle(payload.Payload, (int) offset);
					offset += sizeof(decimal);
					FILTER_2_BYPASS = payload.Payload[offset++];
					// ByteArrayToPayload moves offset past the nested payload, so the ID read
					// below lands where GetPayloadData wrote it.
					C1Packet.SPayload pay_0 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
					// Decoded as UTF-8; the setter drops a string longer than 3 characters.
					FILTER_2_ALL = Encoding.UTF8.GetString(pay_0.Payload);
					// With isCopy the ID is not read, so this instance keeps its own ID; the
					// offset still moves past it.
					if (!isCopy)
					{ ID = BitConverter.ToUInt32(payload.Payload, (int) offset); }
					offset += sizeof(uint);

				}
				catch
				{
					// A short array, or an OverflowException from a decimal check, ends here with
					// false; fields set before the failure keep their new values.
					result = false;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// returns EPA string.
		/// </summary>
		/// <value>Config string.</value>
		public virtual void GetEPAConfigString(ref string configString)
		{
			// Each line reads "block,ID,block,parameter,value". With ID 5 and TYPE 3 the first
			// line is "B,5,B,1,3" plus CRLF, where B is the SMICROPHONEFILTER_2 number.
			string configBeginning = string.Format("{0},{1},", Constants.MicrophoneFILTER_2_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}
		/// <summary>
		/// Returns the EPA string.
		/// </summary>
		/// <value>Config String.</value>
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			// Appends one CRLF-terminated line for each parameter 1 to 6, numbered as in the
			// *_ParameterNumber properties; the ID appears only in the prefix. Text is appended,
			// so the caller clears configString first if needed. Numbers are formatted with the
			// current culture.
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneFILTER_2_BlockNumber, Constants.FILTER_2_TYPE_ParameterNumber, FILTER_2_TYPE);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneFILTER_2_BlockNumber, Constants.FILTER_2_FCY_ParameterNumber, FILTER_2_FCY);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneFILTER_2_BlockNumber, Constants.FILTER_2_GAIN_ParameterNumber, FILTER_2_GAIN);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneFILTER_2_BlockNumber, Constants.FILTER_2_BW_ParameterNumber, FILTER_2_BW);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneFILTER_2_BlockNumber, Constants.FILTER_2_BYPASS_ParameterNumber, FILTER_2_BYPASS);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneFILTER_2_BlockNumber, Constants.FILTER_2_ALL_ParameterNumber, FILTER_2_ALL);
		}
		/// <summary>
		///  Gets SBlockConfig for group
		/// </summary>
		/// <value>Config string.</value>
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// Overwrites configString instead of appending to it.
			configString = string.Format("{0},{1}", Constants.MicrophoneFILTER_2_BlockNumber, ID);
		}
		/// <summary>
		/// Gets formatted macro string.
		/// </summary>
		/// <value>Macro string.</value>
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			string scratchMacroString = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
			// macrostring is left unchanged for any other sub-block number, or for a parameter
			// number outside 1 to 6.
			if (subBlockNumber == Constants.MicrophoneFILTER_2_BlockNumber)
			{
				switch (parameterNumber)
				{
					case 1:
						// Result is "prefix,value", with no block or parameter number.
						macrostring = string.Format("{0},{1}",prefix,FILTER_2_TYPE);
						break;
					case 2:
						macrostring = string.Format("{0},{1}",prefix,FILTER_2_FCY);
						break;
					case 3:
						macrostring = string.Format("{0},{1}",prefix,FILTER_2_GAIN);
						break;
					case 4:
						macrostring = string.Format("{0},{1}",prefix,FILTER_2_BW);
						break;
					case 5:
						macrostring = string.Format("{0},{1}",prefix,FILTER_2_BYPASS);
						break;
					case 6:
						macrostring = string.Format("{0},{1}",prefix,FILTER_2_ALL);
						break;
					default:
						break;
					
				}
				
			}
		}
		
		/// <summary>
		/// fills in the total payload length
		/// </summary>
		/// <value>Returns length.</value>
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			uint totalLength = 0;
			// Sums the field widths 3 + 10 + 7 + 6 + 6 + 3 + 0 = 35; ID has width 0 because it is
			// not part of the command payload.
			totalLength = FILTER_2_TYPE_MaxParameterSize + FILTER_2_FCY_MaxParameterSize + FILTER_2_GAIN_MaxParameterSize + FILTER_2_BW_MaxParameterSize + FILTER_2_BYPASS_MaxParameterSize + FILTER_2_ALL_MaxParameterSize + ID_MaxParameterSize;
			payloadLength = string.Format("{0}",totalLength);
			
		}
		/// <summary>
		/// fills in the payload for EPA command
		/// </summary>
		/// <value>Returns payload.</value>
		public virtual void GetEPACommandPayload(ref string payload)
		{
			// Fields are appended in the order and with the widths 3, 10, 7, 6, 6 that
			// SetEPACommandPayload reads back.
			payload += C1Packet.ConvertNumberToString(FILTER_2_TYPE, FILTER_2_TYPE_MaxParameterSize, FILTER_2_TYPE.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)FILTER_2_FCY, FILTER_2_FCY_MaxParameterSize, FILTER_2_FCY.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)FILTER_2_GAIN, FILTER_2_GAIN_MaxParameterSize, FILTER_2_GAIN.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)FILTER_2_BW, FILTER_2_BW_MaxParameterSize, FILTER_2_BW.ToString().Length);
			payload += C1Packet.ConvertNumberToString(FILTER_2_BYPASS, FILTER_2_BYPASS_MaxParameterSize, FILTER_2_BYPASS.ToString().Length);
			// Appended as it is, without width handling.
			payload += FILTER_2_ALL;
		}
		/// <summary>
		/// Parses the EPA payload
		/// </summary>
		public virtual void SetEPACommandPayload(string payload)
		{
			int offset = 0;
			// Reads the same widths in the same order. Convert.ToByte throws OverflowException for
			// a number outside 0 to 255. Exceptions are not caught here, and fields already parsed
			// keep their values.
			FILTER_2_TYPE = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref offset, FILTER_2_TYPE_MaxParameterSize));
			FILTER_2_FCY = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref offset, FILTER_2_FCY_MaxParameterSize));
			FILTER_2_GAIN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref offset, FILTER_2_GAIN_MaxParameterSize));
			FILTER_2_BW = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref offset, FILTER_2_BW_MaxParameterSize));
			FILTER_2_BYPASS = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref offset, FILTER_2_BYPASS_MaxParameterSize));
			// Takes exactly 3 characters; if fewer remain, Substring throws
			// ArgumentOutOfRangeException.
			FILTER_2_ALL = payload.Substring (offset, (int) FILTER_2_ALL_MaxParameterSize);
			offset += (int) FILTER_2_ALL_MaxParameterSize;
		}
		/// <summary>
		/// determine FILTER_2_TYPE is a valid value
		/// </summary>
		/// <value>true/false</value>
		protected Boolean IsValidFILTER_2_TYPE(byte filter_2_type)
		{
			Boolean result = true;
			// A byte is never below 0 and is always divisible by 1, so only the upper bound 11 can
			// reject a value.
			if ((filter_2_type < 0) || (filter_2_type > 11))
			{ result = false; }
			else if ((filter_2_type - 0) % 1 != 0 && filter_2_type != 11)
			{ result = false; }
			return result;
		}
		/// <summary>
		/// determine FILTER_2_FCY is a valid value
		/// </summary>
		/// <value>true/false</value>
		protected Boolean IsValidFILTER_2_FCY(decimal filter_2_fcy)
		{
			Boolean result = true;
			// Compares in thousandths after rounding with Convert.ToInt64: 20 becomes 20000 and
			// 20000 becomes 20000000, both inclusive.
			if ((Convert.ToInt64(filter_2_fcy*1000) < Convert.ToInt64(20000)) || (Convert.ToInt64(filter_2_fcy*1000) > Convert.ToInt64(20000000)))
			{ result = false; }
			else if (Convert.ToInt64(filter_2_fcy*1000) % Convert.ToInt64(10) != 0 && filter_2_fcy != 20000)
			{ result = false; }
			return result;
		}
		/// <summary>
		/// determine FILTER_2_GAIN is a valid value
		/// </summary>
		/// <value>true/false</value>
		protected Boolean IsValidFILTER_2_GAIN(decimal filter_2_gain)
		{
			Boolean result = true;
			// Range -15 to 15, held as -15000 to 15000 thousandths with the same 0.01 step; -3.5
			// gives -3500 and is accepted.
			if ((Convert.ToInt64(filter_2_gain*1000) < Convert.ToInt64(-15000)) || (Convert.ToInt64(filter_2_gain*1000) > Convert.ToInt64(15000)))
			{ result = false; }
			else if (Convert.ToInt64(filter_2_gain*1000) % Convert.ToInt64(10) != 0 && filter_2_gain != 15)
			{ result = false; }
			return result;
		}
		/// <summary>
		/// determine FILTER_2_BW is a valid value
		/// </summary>
		/// <value>true/false</value>
		protected Boolean IsValidFILTER_2_BW(decimal filter_2_bw)
		{
			Boolean result = true;
			// Range 0 to 5, held as 0 to 5000 thousandths; 0 is accepted.
			if ((Convert.ToInt64(filter_2_bw*1000) < Convert.ToInt64(0)) || (Convert.ToInt64(filter_2_bw*1000) > Convert.ToInt64(5000)))
			{ result = false; }
			else if (Convert.ToInt64(filter_2_bw*1000) % Convert.ToInt64(10) != 0 && filter_2_bw != 5)
			{ result = false; }
			return result;
		}
		/// <summary>
		/// determine FILTER_2_BYPASS is a valid value
		/// </summary>
		/// <value>true/false</value>
		protected Boolean IsValidFILTER_2_BYPASS(byte filter_2_bypass)
		{
			Boolean result = true;
			// Only the upper bound can reject a value; 0 and 1 are the accepted values.
			if ((filter_2_bypass < 0) || (filter_2_bypass > 1))
			{ result = false; }
			else if ((filter_2_bypass - 0) % 1 != 0 && filter_2_bypass != 1)
			{ result = false; }
			return result;
		}
		/// <summary>
		/// determine FILTER_2_ALL is a valid value
		/// </summary>
		/// <value>true/false</value>
		protected Boolean IsValidFILTER_2_ALL(string filter_2_all)
		{
			Boolean result = true;
			// Null or more than 3 characters is rejected; the empty string is accepted.
			if (filter_2_all == null || filter_2_all.Length < 0 || filter_2_all.Length > FILTER_2_ALL_MaxParameterSize)
			{ result = false; }
			return result;
		}
		/// <summary>
		/// determine ID is a valid value
		/// </summary>
		/// <value>true/false</value>
		protected Boolean IsValidID(uint id)
		{
			Boolean result = true;
			// Only the upper bound applies: the top 255 values of uint, those above 4294967040,
			// are rejected.
			if ((id < 0) || (id > 4294967040))
			{ result = false; }
			else if ((id - 0) % 1 != 0 && id != 4294967040)
			{ result = false; }
			return result;
		}
		#endregion
		#region INotifyPropertyChanged
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Generate property changed events.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			// With no handler attached, as during construction, no event is raised.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
 
		}
		#endregion
	}
}
