using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace DorbeMex
{
    /// <summary>
    /// Location record for one device: nine length-limited strings and an ID. It is encoded as a
    /// type-136 binary payload, config lines under sub-block 4, macro strings, and 500-character
    /// fixed-width command text.
    /// </summary>
    public class CBoxDevLOCATION : IBoxDevLOCATION, INotifyPropertyChanged
    {
		#region Public CBoxDevLOCATION

        /*!
         * \brief
         * Constructor.
         */
        public CBoxDevLOCATION()
        {
			// Fields are set straight to empty before SetDefaultValues runs, so they are non-null
			// even if an override of the virtual SetDefaultValues skips a property. The setters
			// reject null, so the fields never become null afterwards.
			_BoxDevLOCATION.LOCATION_COUNTRY = String.Empty;
			_BoxDevLOCATION.LOCATION_STATE = String.Empty;
			_BoxDevLOCATION.LOCATION_CITY = String.Empty;
			_BoxDevLOCATION.LOCATION_COMPANY = String.Empty;
			_BoxDevLOCATION.LOCATION_BUILDING = String.Empty;
			_BoxDevLOCATION.LOCATION_ROOM = String.Empty;
			_BoxDevLOCATION.LOCATION_REGION = String.Empty;
			_BoxDevLOCATION.LOCATION_SITE_NAME = String.Empty;
			_BoxDevLOCATION.LOCATION_DISCOVERY_ID = String.Empty;
			
			// Virtual call from the constructor. An override runs before any derived constructor
			// body has run.
			SetDefaultValues();
        }

        /*!
         * \brief
         * Copy Constructor.
         */
        public CBoxDevLOCATION(CBoxDevLOCATION boxdevlocation) 
            : this()
        {
            // this() has already applied the defaults. Copying through the setters re-applies the
            // length rules, and the PropertyChanged events raised here have no subscribers yet. A
            // null argument throws NullReferenceException.
            SetValues(boxdevlocation);
        }

        /*!
         * \brief
         * Destructor.
         */
        ~CBoxDevLOCATION()
        {
        }

		/*!
		 * \brief
		 * Raised when a property value changes.
		 */
		public event PropertyChangedEventHandler PropertyChanged;

		/*!
		 * \brief
		 * Gets or sets location country.
		 *
		 * \returns
		 * location country.
		 */
		public String LOCATION_COUNTRY
		{
			get { return _BoxDevLOCATION.LOCATION_COUNTRY; }
			// Invalid values (null or longer than 50 characters) are dropped silently, with no
			// exception and no PropertyChanged. The old value stays. Every setter here follows
			// this pattern, so decoders cannot tell from a field whether an incoming value was
			// taken.
			set 
			{ 
				if (IsValidLOCATION_COUNTRY(value))
				{
					_BoxDevLOCATION.LOCATION_COUNTRY = value;
					OnPropertyChanged("LOCATION_COUNTRY");
				}
			}
		}

		/*!
		 * \brief
		 * Gets or sets location state.
		 *
		 * \returns
		 * location state.
		 */
		public String LOCATION_STATE
		{
			get { return _BoxDevLOCATION.LOCATION_STATE; }
			set 
			{ 
				if (IsValidLOCATION_STATE(value))
				{
					_BoxDevLOCATION.LOCATION_STATE = value;
					OnPropertyChanged("LOCATION_STATE");
				}
			}
		}

		/*!
		 * \brief
		 * Gets or sets location city.
		 *
		 * \returns
		 * location city.
		 */
		public String LOCATION_CITY
		{
			get { return _BoxDevLOCATION.LOCATION_CITY; }
			set 
			{ 
				if (IsValidLOCATION_CITY(value))
				{
					_BoxDevLOCATION.LOCATION_CITY = value;
					OnPropertyChanged("LOCATION_CITY");
				}
			}
		}

		/*!
		 * \brief
		 * Gets or sets location company.
		 *
		 * \returns
		 * location company.
		 */
		public String LOCATION_COMPANY
		{
			get { return _BoxDevLOCATION.LOCATION_COMPANY; }
			set 
			{ 
				if (IsValidLOCATION_COMPANY(value))
				{
					_BoxDevLOCATION.LOCATION_COMPANY = value;
					OnPropertyChanged("LOCATION_COMPANY");
				}
			}
		}

		/*!
		 * \brief
		 * Gets or sets location building.
		 *
		 * \returns
		 * location building.
		 */
		public String LOCATION_BUILDING
		{
			get { return _BoxDevLOCATION.LOCATION_BUILDING; }
			set 
			{ 
				if (IsValidLOCATION_BUILDING(value))
				{
					_BoxDevLOCATION.LOCATION_BUILDING = value;
					OnPropertyChanged("LOCATION_BUILDING");
				}
			}
		}

		/*!
		 * \brief
		 * Gets or sets location room.
		 *
		 * \returns
		 * location room.
		 */
		public String LOCATION_ROOM
		{
			get { return _BoxDevLOCATION.LOCATION_ROOM; }
			set 
			{ 
				if (IsValidLOCATION_ROOM(value))
				{
					_BoxDevLOCATION.LOCATION_ROOM = value;
					OnPropertyChanged("LOCATION_ROOM");
				}
			}
		}

		/*!
		 * \brief
		 * Gets or sets location region.
		 *
		 * \returns
		 * location region.
		 */
		public String LOCATION_REGION
		{
			get { return _BoxDevLOCATION.LOCATION_REGION; }
			set 
			{ 
				if (IsValidLOCATION_REGION(value))
				{
					_BoxDevLOCATION.LOCATION_REGION = value;
					OnPropertyChanged("LOCATION_REGION");
				}
			}
		}

		/*!
		 * \brief
		 * Gets or sets location site name.
		 *
		 * \returns
		 * location site name.
		 */
		public String LOCATION_SITE_NAME
		{
			get { return _BoxDevLOCATION.LOCATION_SITE_NAME; }
			set 
			{ 
				if (IsValidLOCATION_SITE_NAME(value))
				{
					_BoxDevLOCATION.LOCATION_SITE_NAME = value;
					OnPropertyChanged("LOCATION_SITE_NAME");
				}
			}
		}

		/*!
		 * \brief
		 * Gets or sets location discovery id.
		 *
		 * \returns
		 * location discovery id.
		 */
		public String LOCATION_DISCOVERY_ID
		{
			get { return _BoxDevLOCATION.LOCATION_DISCOVERY_ID; }
			set 
			{ 
				if (IsValidLOCATION_DISCOVERY_ID(value))
				{
					_BoxDevLOCATION.LOCATION_DISCOVERY_ID = value;
					OnPropertyChanged("LOCATION_DISCOVERY_ID");
				}
			}
		}

		/*!
		 * \brief
		 * Gets or sets device ID.
		 *
		 * \returns
		 * device id.
		 */
		public UInt32 ID
		{
			get { return _BoxDevLOCATION.ID; }
			set
			{
				// Values above ID_Max are dropped without notice, like invalid strings.
				if (IsValidID(value))
				{
					_BoxDevLOCATION.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		/*!
		 * \brief
		 * Gets LOCATION_COUNTRY Max Value
		 */
		public static UInt32 LOCATION_COUNTRY_Max
		{
			// Max is a length in characters for this string field, not a numeric bound.
			// MaxParameterSize returns it, and GetEPAPayloadLength sums it.
			get { return 50; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COUNTRY Min Value
		 */
		public static UInt32 LOCATION_COUNTRY_Min
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COUNTRY Default Value
		 */
		public static UInt32 LOCATION_COUNTRY_Default
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COUNTRY Value Increment
		 */
		public static UInt32 LOCATION_COUNTRY_Increment
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COUNTRY Precision Value.
		 */
		public static Byte LOCATION_COUNTRY_Precision
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COUNTRY ReadOnly Value.
		 */
		public static Boolean LOCATION_COUNTRY_ReadOnly
		{
			get { return false; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COUNTRY Array Count Value.
		 */
		public static UInt32 LOCATION_COUNTRY_ArrayCount
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COUNTRY Description Value.
		 */
		public static String LOCATION_COUNTRY_Description
		{
			get { return "COUNTRY"; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COUNTRY Parameter Number Value.
		 */
		public static UInt32 LOCATION_COUNTRY_ParameterNumber
		{
			// Parameter numbers 1 to 9 are the same numbers written into config lines and matched
			// in GetEPAMacroString.
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COUNTRY Maximum Parameter Size Value.
		 */
		public static UInt32 LOCATION_COUNTRY_MaxParameterSize
		{
			get { return LOCATION_COUNTRY_Max; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COUNTRY PropertyID Value.
		 */
		public static UInt32 LOCATION_COUNTRY_PropertyID
		{
			get { return 74; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_STATE Max Value
		 */
		public static UInt32 LOCATION_STATE_Max
		{
			get { return 50; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_STATE Min Value
		 */
		public static UInt32 LOCATION_STATE_Min
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_STATE Default Value
		 */
		public static UInt32 LOCATION_STATE_Default
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_STATE Value Increment
		 */
		public static UInt32 LOCATION_STATE_Increment
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_STATE Precision Value.
		 */
		public static Byte LOCATION_STATE_Precision
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_STATE ReadOnly Value.
		 */
		public static Boolean LOCATION_STATE_ReadOnly
		{
			get { return false; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_STATE Array Count Value.
		 */
		public static UInt32 LOCATION_STATE_ArrayCount
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_STATE Description Value.
		 */
		public static String LOCATION_STATE_Description
		{
			get { return "STATE"; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_STATE Parameter Number Value.
		 */
		public static UInt32 LOCATION_STATE_ParameterNumber
		{
			get { return 2; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_STATE Maximum Parameter Size Value.
		 */
		public static UInt32 LOCATION_STATE_MaxParameterSize
		{
			get { return LOCATION_STATE_Max; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_STATE PropertyID Value.
		 */
		public static UInt32 LOCATION_STATE_PropertyID
		{
			get { return 75; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_CITY Max Value
		 */
		public static UInt32 LOCATION_CITY_Max
		{
			get { return 50; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_CITY Min Value
		 */
		public static UInt32 LOCATION_CITY_Min
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_CITY Default Value
		 */
		public static UInt32 LOCATION_CITY_Default
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_CITY Value Increment
		 */
		public static UInt32 LOCATION_CITY_Increment
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_CITY Precision Value.
		 */
		public static Byte LOCATION_CITY_Precision
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_CITY ReadOnly Value.
		 */
		public static Boolean LOCATION_CITY_ReadOnly
		{
			get { return false; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_CITY Array Count Value.
		 */
		public static UInt32 LOCATION_CITY_ArrayCount
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_CITY Description Value.
		 */
		public static String LOCATION_CITY_Description
		{
			get { return "CITY"; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_CITY Parameter Number Value.
		 */
		public static UInt32 LOCATION_CITY_ParameterNumber
		{
			get { return 3; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_CITY Maximum Parameter Size Value.
		 */
		public static UInt32 LOCATION_CITY_MaxParameterSize
		{
			get { return LOCATION_CITY_Max; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_CITY PropertyID Value.
		 */
		public static UInt32 LOCATION_CITY_PropertyID
		{
			get { return 76; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COMPANY Max Value
		 */
		public static UInt32 LOCATION_COMPANY_Max
		{
			get { return 50; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COMPANY Min Value
		 */
		public static UInt32 LOCATION_COMPANY_Min
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COMPANY Default Value
		 */
		public static UInt32 LOCATION_COMPANY_Default
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COMPANY Value Increment
		 */
		public static UInt32 LOCATION_COMPANY_Increment
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COMPANY Precision Value.
		 */
		public static Byte LOCATION_COMPANY_Precision
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COMPANY ReadOnly Value.
		 */
		public static Boolean LOCATION_COMPANY_ReadOnly
		{
			get { return false; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COMPANY Array Count Value.
		 */
		public static UInt32 LOCATION_COMPANY_ArrayCount
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COMPANY Description Value.
		 */
		public static String LOCATION_COMPANY_Description
		{
			get { return "COMPANY"; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COMPANY Parameter Number Value.
		 */
		public static UInt32 LOCATION_COMPANY_ParameterNumber
		{
			get { return 4; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COMPANY Maximum Parameter Size Value.
		 */
		public static UInt32 LOCATION_COMPANY_MaxParameterSize
		{
			get { return LOCATION_COMPANY_Max; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_COMPANY PropertyID Value.
		 */
		public static UInt32 LOCATION_COMPANY_PropertyID
		{
			get { return 77; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_BUILDING Max Value
		 */
		public static UInt32 LOCATION_BUILDING_Max
		{
			get { return 50; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_BUILDING Min Value
		 */
		public static UInt32 LOCATION_BUILDING_Min
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_BUILDING Default Value
		 */
		public static UInt32 LOCATION_BUILDING_Default
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_BUILDING Value Increment
		 */
		public static UInt32 LOCATION_BUILDING_Increment
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_BUILDING Precision Value.
		 */
		public static Byte LOCATION_BUILDING_Precision
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_BUILDING ReadOnly Value.
		 */
		public static Boolean LOCATION_BUILDING_ReadOnly
		{
			get { return false; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_BUILDING Array Count Value.
		 */
		public static UInt32 LOCATION_BUILDING_ArrayCount
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_BUILDING Description Value.
		 */
		public static String LOCATION_BUILDING_Description
		{
			get { return "BUILDING"; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_BUILDING Parameter Number Value.
		 */
		public static UInt32 LOCATION_BUILDING_ParameterNumber
		{
			get { return 5; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_BUILDING Maximum Parameter Size Value.
		 */
		public static UInt32 LOCATION_BUILDING_MaxParameterSize
		{
			get { return LOCATION_BUILDING_Max; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_BUILDING PropertyID Value.
		 */
		public static UInt32 LOCATION_BUILDING_PropertyID
		{
			get { return 78; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_ROOM Max Value
		 */
		public static UInt32 LOCATION_ROOM_Max
		{
			get { return 50; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_ROOM Min Value
		 */
		public static UInt32 LOCATION_ROOM_Min
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_ROOM Default Value
		 */
		public static UInt32 LOCATION_ROOM_Default
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_ROOM Value Increment
		 */
		public static UInt32 LOCATION_ROOM_Increment
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_ROOM Precision Value.
		 */
		public static Byte LOCATION_ROOM_Precision
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_ROOM ReadOnly Value.
		 */
		public static Boolean LOCATION_ROOM_ReadOnly
		{
			get { return false; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_ROOM Array Count Value.
		 */
		public static UInt32 LOCATION_ROOM_ArrayCount
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_ROOM Description Value.
		 */
		public static String LOCATION_ROOM_Description
		{
			get { return "ROOM"; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_ROOM Parameter Number Value.
		 */
		public static UInt32 LOCATION_ROOM_ParameterNumber
		{
			get { return 6; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_ROOM Maximum Parameter Size Value.
		 */
		public static UInt32 LOCATION_ROOM_MaxParameterSize
		{
			get { return LOCATION_ROOM_Max; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_ROOM PropertyID Value.
		 */
		public static UInt32 LOCATION_ROOM_PropertyID
		{
			get { return 79; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_REGION Max Value
		 */
		public static UInt32 LOCATION_REGION_Max
		{
			get { return 50; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_REGION Min Value
		 */
		public static UInt32 LOCATION_REGION_Min
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_REGION Default Value
		 */
		public static UInt32 LOCATION_REGION_Default
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_REGION Value Increment
		 */
		public static UInt32 LOCATION_REGION_Increment
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_REGION Precision Value.
		 */
		public static Byte LOCATION_REGION_Precision
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_REGION ReadOnly Value.
		 */
		public static Boolean LOCATION_REGION_ReadOnly
		{
			get { return false; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_REGION Array Count Value.
		 */
		public static UInt32 LOCATION_REGION_ArrayCount
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_REGION Description Value.
		 */
		public static String LOCATION_REGION_Description
		{
			get { return "REGION"; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_REGION Parameter Number Value.
		 */
		public static UInt32 LOCATION_REGION_ParameterNumber
		{
			get { return 7; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_REGION Maximum Parameter Size Value.
		 */
		public static UInt32 LOCATION_REGION_MaxParameterSize
		{
			get { return LOCATION_REGION_Max; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_REGION PropertyID Value.
		 */
		public static UInt32 LOCATION_REGION_PropertyID
		{
			get { return 80; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_SITE_NAME Max Value
		 */
		public static UInt32 LOCATION_SITE_NAME_Max
		{
			get { return 50; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_SITE_NAME Min Value
		 */
		public static UInt32 LOCATION_SITE_NAME_Min
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_SITE_NAME Default Value
		 */
		public static UInt32 LOCATION_SITE_NAME_Default
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_SITE_NAME Value Increment
		 */
		public static UInt32 LOCATION_SITE_NAME_Increment
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_SITE_NAME Precision Value.
		 */
		public static Byte LOCATION_SITE_NAME_Precision
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_SITE_NAME ReadOnly Value.
		 */
		public static Boolean LOCATION_SITE_NAME_ReadOnly
		{
			get { return false; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_SITE_NAME Array Count Value.
		 */
		public static UInt32 LOCATION_SITE_NAME_ArrayCount
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_SITE_NAME Description Value.
		 */
		public static String LOCATION_SITE_NAME_Description
		{
			get { return "SITE_NAME"; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_SITE_NAME Parameter Number Value.
		 */
		public static UInt32 LOCATION_SITE_NAME_ParameterNumber
		{
			get { return 8; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_SITE_NAME Maximum Parameter Size Value.
		 */
		public static UInt32 LOCATION_SITE_NAME_MaxParameterSize
		{
			get { return LOCATION_SITE_NAME_Max; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_SITE_NAME PropertyID Value.
		 */
		public static UInt32 LOCATION_SITE_NAME_PropertyID
		{
			get { return 81; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_DISCOVERY_ID Max Value
		 */
		public static UInt32 LOCATION_DISCOVERY_ID_Max
		{
			get { return 100; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_DISCOVERY_ID Min Value
		 */
		public static UInt32 LOCATION_DISCOVERY_ID_Min
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_DISCOVERY_ID Default Value
		 */
		public static UInt32 LOCATION_DISCOVERY_ID_Default
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_DISCOVERY_ID Value Increment
		 */
		public static UInt32 LOCATION_DISCOVERY_ID_Increment
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_DISCOVERY_ID Precision Value.
		 */
		public static Byte LOCATION_DISCOVERY_ID_Precision
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_DISCOVERY_ID ReadOnly Value.
		 */
		public static Boolean LOCATION_DISCOVERY_ID_ReadOnly
		{
			get { return false; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_DISCOVERY_ID Array Count Value.
		 */
		public static UInt32 LOCATION_DISCOVERY_ID_ArrayCount
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_DISCOVERY_ID Description Value.
		 */
		public static String LOCATION_DISCOVERY_ID_Description
		{
			get { return "DISCOVERY_ID"; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_DISCOVERY_ID Parameter Number Value.
		 */
		public static UInt32 LOCATION_DISCOVERY_ID_ParameterNumber
		{
			get { return 9; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_DISCOVERY_ID Maximum Parameter Size Value.
		 */
		public static UInt32 LOCATION_DISCOVERY_ID_MaxParameterSize
		{
			get { return LOCATION_DISCOVERY_ID_Max; }
		}

		/*!
		 * \brief
		 * Gets LOCATION_DISCOVERY_ID PropertyID Value.
		 */
		public static UInt32 LOCATION_DISCOVERY_ID_PropertyID
		{
			get { return 82; }
		}


		/*!
		 * \brief
		 * Gets Device ID Max Value.
		 */
		public static UInt32 ID_Max
		{
			// IsValidID rejects anything above this value, so the setter and SetPayloadData cannot
			// store a larger ID.
			get { return 0xffffff00; }
		}

		/*!
		 * \brief
		 * Gets Device ID Min Value.
		 */
		public static UInt32 ID_Min
		{
			get { return 0x00000000; }
		}

		/*!
		 * \brief
		 * Gets Device ID Default Value.
		 */
		public static UInt32 ID_Default
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets Device ID Value Increment.
		 */
		public static UInt32 ID_Increment
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets Device ID Precision Value.
		 */
		public static Byte ID_Precision
		{
			get { return 1; }
		}

		/*!
		 * \brief
		 * Gets Device ID ReadOnly Value.
		 */
		public static Boolean ID_ReadOnly
		{
			get { return false; }
		}

		/*!
		 * \brief
		 * Gets Device ID Array Count Value.
		 */
		public static UInt32 ID_ArrayCount
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets Device ID Description Value.
		 */
		public static String ID_Description
		{
			get { return ""; }
		}

		/*!
		 * \brief
		 * Gets Device ID Parameter Number Value.
		 */
		public static UInt32 ID_ParameterNumber
		{
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets Device ID Maximum Parameter Size Value.
		 */
		public static UInt32 ID_MaxParameterSize
		{
			// Zero, so ID takes no space in the length from GetEPAPayloadLength or in the
			// fixed-width command text.
			get { return 0; }
		}

		/*!
		 * \brief
		 * Gets Device ID PropertyID Value.
		 */
		public static UInt32 ID_PropertyID
		{
			get { return 257; }
		}

		/*!
		 * \brief
		 * Sets Default Variable Values.
		 */
		public virtual void SetDefaultValues()		
        {
			// Empty strings pass every length check, so all nine fields are reset. ID 0 equals
			// ID_Min and passes IsValidID.
			LOCATION_COUNTRY = "";
			LOCATION_STATE = "";
			LOCATION_CITY = "";
			LOCATION_COMPANY = "";
			LOCATION_BUILDING = "";
			LOCATION_ROOM = "";
			LOCATION_REGION = "";
			LOCATION_SITE_NAME = "";
			LOCATION_DISCOVERY_ID = "";
			ID = 0;
        }

		/*!
		 * \brief
		 * Sets Struct Variable Values by copying from another CBoxDevLOCATION
		 */
		public void SetValues(CBoxDevLOCATION boxdevlocation)
		{
			// Copies go through the public setters, so each assignment raises PropertyChanged.
			// Values from another instance already passed the same checks, so all of them are
			// taken.
			LOCATION_COUNTRY = boxdevlocation.LOCATION_COUNTRY;
			LOCATION_STATE = boxdevlocation.LOCATION_STATE;
			LOCATION_CITY = boxdevlocation.LOCATION_CITY;
			LOCATION_COMPANY = boxdevlocation.LOCATION_COMPANY;
			LOCATION_BUILDING = boxdevlocation.LOCATION_BUILDING;
			LOCATION_ROOM = boxdevlocation.LOCATION_ROOM;
			LOCATION_REGION = boxdevlocation.LOCATION_REGION;
			LOCATION_SITE_NAME = boxdevlocation.LOCATION_SITE_NAME;
			LOCATION_DISCOVERY_ID = boxdevlocation.LOCATION_DISCOVERY_ID;
			ID = boxdevlocation.ID;
		}

        /*!
         * \brief
         * Overrides Default Equals to compare all fields in this structure
         *
         * \param other 
         * Other object that will be compared to this structure
         * 
         * \returns
         * True if all fields are the same.
         */
        public override bool Equals(object other)
        {
            // Strings are compared with ==, which is ordinal and case-sensitive. ID is part of the
            // comparison, so two objects at the same location with different IDs are not equal.
            // Derived types pass the type test.
            return (other is CBoxDevLOCATION && 
			_BoxDevLOCATION.LOCATION_COUNTRY == ((CBoxDevLOCATION)other)._BoxDevLOCATION.LOCATION_COUNTRY &&
			_BoxDevLOCATION.LOCATION_STATE == ((CBoxDevLOCATION)other)._BoxDevLOCATION.LOCATION_STATE &&
			_BoxDevLOCATION.LOCATION_CITY == ((CBoxDevLOCATION)other)._BoxDevLOCATION.LOCATION_CITY &&
			_BoxDevLOCATION.LOCATION_COMPANY == ((CBoxDevLOCATION)other)._BoxDevLOCATION.LOCATION_COMPANY &&
			_BoxDevLOCATION.LOCATION_BUILDING == ((CBoxDevLOCATION)other)._BoxDevLOCATION.LOCATION_BUILDING &&
			_BoxDevLOCATION.LOCATION_ROOM == ((CBoxDevLOCATION)other)._BoxDevLOCATION.LOCATION_ROOM &&
			_BoxDevLOCATION.LOCATION_REGION == ((CBoxDevLOCATION)other)._BoxDevLOCATION.LOCATION_REGION &&
			_BoxDevLOCATION.LOCATION_SITE_NAME == ((CBoxDevLOCATION)other)._BoxDevLOCATION.LOCATION_SITE_NAME &&
			_BoxDevLOCATION.LOCATION_DISCOVERY_ID == ((CBoxDevLOCATION)other)._BoxDevLOCATION.LOCATION_DISCOVERY_ID &&
			_BoxDevLOCATION.ID == ((CBoxDevLOCATION)other)._BoxDevLOCATION.ID);
        }

        /*!
         * \brief
         * GetHashCode override
         *
         * \returns
         * hash code for the object
         */
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /*!
         * \brief
         * Check if contents are valid
         * 
         * \returns
         * true when valid, false otherwise.
         */
        public virtual Boolean IsValid()
        {
            return IsValidLOCATION_COUNTRY(_BoxDevLOCATION.LOCATION_COUNTRY) ||
				IsValidLOCATION_STATE(_BoxDevLOCATION.LOCATION_STATE) ||
				IsValidLOCATION_CITY(_BoxDevLOCATION.LOCATION_CITY) ||
				IsValidLOCATION_COMPANY(_BoxDevLOCATION.LOCATION_COMPANY) ||
				IsValidLOCATION_BUILDING(_BoxDevLOCATION.LOCATION_BUILDING) ||
				IsValidLOCATION_ROOM(_BoxDevLOCATION.LOCATION_ROOM) ||
				IsValidLOCATION_REGION(_BoxDevLOCATION.LOCATION_REGION) ||
				IsValidLOCATION_SITE_NAME(_BoxDevLOCATION.LOCATION_SITE_NAME) ||
				IsValidLOCATION_DISCOVERY_ID(_BoxDevLOCATION.LOCATION_DISCOVERY_ID) ||
				IsValidID(_BoxDevLOCATION.ID);
        }

        /*!
         * \brief
         * Gets the payload data in the form of C1Packet.SPayload.
         * 
         * \returns
         * Payload Structure
         */
        public virtual Boolean GetPayloadData(out C1Packet.SPayload payload)
        {
            // InitPayload runs before the try, so the out parameter is always assigned. On failure
            // it may hold a partly filled byte array and false is returned.
            Boolean bSuccess = true;

            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BoxDevLOCATION, 1);

            try
            {
			C1Packet.SPayload LOCATION_COUNTRY_Payload = C1Packet.CreateStringPayload(_BoxDevLOCATION.LOCATION_COUNTRY, 0);
			C1Packet.SPayload LOCATION_STATE_Payload = C1Packet.CreateStringPayload(_BoxDevLOCATION.LOCATION_STATE, 0);
			C1Packet.SPayload LOCATION_CITY_Payload = C1Packet.CreateStringPayload(_BoxDevLOCATION.LOCATION_CITY, 0);
			C1Packet.SPayload LOCATION_COMPANY_Payload = C1Packet.CreateStringPayload(_BoxDevLOCATION.LOCATION_COMPANY, 0);
			C1Packet.SPayload LOCATION_BUILDING_Payload = C1Packet.CreateStringPayload(_BoxDevLOCATION.LOCATION_BUILDING, 0);
			C1Packet.SPayload LOCATION_ROOM_Payload = C1Packet.CreateStringPayload(_BoxDevLOCATION.LOCATION_ROOM, 0);
			C1Packet.SPayload LOCATION_REGION_Payload = C1Packet.CreateStringPayload(_BoxDevLOCATION.LOCATION_REGION, 0);
			C1Packet.SPayload LOCATION_SITE_NAME_Payload = C1Packet.CreateStringPayload(_BoxDevLOCATION.LOCATION_SITE_NAME, 0);
			C1Packet.SPayload LOCATION_DISCOVERY_ID_Payload = C1Packet.CreateStringPayload(_BoxDevLOCATION.LOCATION_DISCOVERY_ID, 0);
			UInt32 index = 0;
			// Total size is the nine serialized string sub-payloads plus four bytes for ID. Each
			// copy below advances index by Header.PayloadLength, so every PayloadToByteArray
			// result is taken to be exactly that long.
			UInt32 dataLength = LOCATION_COUNTRY_Payload.Header.PayloadLength + LOCATION_STATE_Payload.Header.PayloadLength + LOCATION_CITY_Payload.Header.PayloadLength + LOCATION_COMPANY_Payload.Header.PayloadLength + LOCATION_BUILDING_Payload.Header.PayloadLength + LOCATION_ROOM_Payload.Header.PayloadLength + LOCATION_REGION_Payload.Header.PayloadLength + LOCATION_SITE_NAME_Payload.Header.PayloadLength + LOCATION_DISCOVERY_ID_Payload.Header.PayloadLength + sizeof(UInt32);
			payload.Payload = new Byte[dataLength];
			// Field order here is the wire order. SetPayloadData reads in this same order, so the
			// two must change together.
			C1Packet.PayloadToByteArray(LOCATION_COUNTRY_Payload).CopyTo(payload.Payload, index);
			index += LOCATION_COUNTRY_Payload.Header.PayloadLength;
			C1Packet.PayloadToByteArray(LOCATION_STATE_Payload).CopyTo(payload.Payload, index);
			index += LOCATION_STATE_Payload.Header.PayloadLength;
			C1Packet.PayloadToByteArray(LOCATION_CITY_Payload).CopyTo(payload.Payload, index);
			index += LOCATION_CITY_Payload.Header.PayloadLength;
			C1Packet.PayloadToByteArray(LOCATION_COMPANY_Payload).CopyTo(payload.Payload, index);
			index += LOCATION_COMPANY_Payload.Header.PayloadLength;
			C1Packet.PayloadToByteArray(LOCATION_BUILDING_Payload).CopyTo(payload.Payload, index);
			index += LOCATION_BUILDING_Payload.Header.PayloadLength;
			C1Packet.PayloadToByteArray(LOCATION_ROOM_Payload).CopyTo(payload.Payload, index);
			index += LOCATION_ROOM_Payload.Header.PayloadLength;
			C1Packet.PayloadToByteArray(LOCATION_REGION_Payload).CopyTo(payload.Payload, index);
			index += LOCATION_REGION_Payload.Header.PayloadLength;
			C1Packet.PayloadToByteArray(LOCATION_SITE_NAME_Payload).CopyTo(payload.Payload, index);
			index += LOCATION_SITE_NAME_Payload.Header.PayloadLength;
			C1Packet.PayloadToByteArray(LOCATION_DISCOVERY_ID_Payload).CopyTo(payload.Payload, index);
			index += LOCATION_DISCOVERY_ID_Payload.Header.PayloadLength;

			// ID is written with BitConverter, in the machine's byte order. SetPayloadData reads
			// it back the same way, with no conversion.
			BitConverter.GetBytes(_BoxDevLOCATION.ID).CopyTo(payload.Payload, index);
			index += sizeof(UInt32);

                // Runs after the byte array is filled, so the header length matches the final
                // contents.
                C1Packet.CalculatePayloadLength(ref payload);
            }

            catch
            {
                bSuccess = false;
            }

            return bSuccess;
        }

        /*!
         * \brief
         * Sets the payload data using a payload data.
         */
        public virtual Boolean SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false)
        {
            Boolean bSuccess = true;

            // Only payload type 136, the type GetPayloadData writes, is decoded. Any other type
            // returns false and leaves every field as it was.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.BoxDevLOCATION)
            {
                // Sub-payloads are read in the same order GetPayloadData writes them;
                // ByteArrayToPayload advances index past each one. If any read throws, the fields
                // already assigned keep their new values and the method returns false.
                try
                {
                UInt32 index = 0;

			C1Packet.SPayload LOCATION_COUNTRY_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
			// Decoding assumes UTF-8 bytes. The setter's limit counts UTF-16 characters of the
			// decoded string, so a string over 50 characters leaves the field unchanged while the
			// method still reports success.
			LOCATION_COUNTRY = Encoding.UTF8.GetString(LOCATION_COUNTRY_Payload.Payload);

			C1Packet.SPayload LOCATION_STATE_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
			LOCATION_STATE = Encoding.UTF8.GetString(LOCATION_STATE_Payload.Payload);

			C1Packet.SPayload LOCATION_CITY_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
			LOCATION_CITY = Encoding.UTF8.GetString(LOCATION_CITY_Payload.Payload);

			C1Packet.SPayload LOCATION_COMPANY_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
			LOCATION_COMPANY = Encoding.UTF8.GetString(LOCATION_COMPANY_Payload.Payload);

			C1Packet.SPayload LOCATION_BUILDING_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
			LOCATION_BUILDING = Encoding.UTF8.GetString(LOCATION_BUILDING_Payload.Payload);

			C1Packet.SPayload LOCATION_ROOM_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
			LOCATION_ROOM = Encoding.UTF8.GetString(LOCATION_ROOM_Payload.Payload);

			C1Packet.SPayload LOCATION_REGION_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
			LOCATION_REGION = Encoding.UTF8.GetString(LOCATION_REGION_Payload.Payload);

			C1Packet.SPayload LOCATION_SITE_NAME_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
			LOCATION_SITE_NAME = Encoding.UTF8.GetString(LOCATION_SITE_NAME_Payload.Payload);

			C1Packet.SPayload LOCATION_DISCOVERY_ID_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
			LOCATION_DISCOVERY_ID = Encoding.UTF8.GetString(LOCATION_DISCOVERY_ID_Payload.Payload);

                    // With isCopy set, the receiving object keeps its own ID, and only the
                    // location text is taken from the payload.
                    if (!isCopy)
                    {
				ID = BitConverter.ToUInt32(payload.Payload, (Int32)index);
                    }

				// Index still moves past the four ID bytes when the ID is skipped, so the reading
				// position is the same either way.
				index += sizeof(UInt32);
                }

            catch
            {
                    bSuccess = false;
                }
            }

            else
            {
                bSuccess = false;
            }

            return bSuccess;
        }

		/*!
		 * \brief
		 * Get EPA Config String. 
		 */
		public virtual void GetEPAConfigString(ref String configString)
		{
			// Each line starts with "4,ID,". For example, ID 7 gives "4,7,", and with country "US"
			// the first line becomes "4,7,4,1,US\r\n".
			String configBeginning = String.Format("{0},{1},", Constants.BoxDevLOCATION_BlockNumber, ID);

			GetEPAConfigString(configBeginning, ref configString);
		}
        
		/*!
		 * \brief
		 * Get EPA Config String with defined beginning. 
		 */
		public virtual void GetEPAConfigString(String configBeginning, ref String configString)
		{
			// Lines are appended, not assigned, so the caller decides whether to start from an
			// empty string. A null configString concatenates as empty. Values are written
			// verbatim. The 4 is the sub-block number GetEPAMacroString accepts, and 1 to 9 match
			// the *_ParameterNumber values.
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATION_BlockNumber, Constants.LOCATION_COUNTRY_ParameterNumber, LOCATION_COUNTRY);
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATION_BlockNumber, Constants.LOCATION_STATE_ParameterNumber, LOCATION_STATE);
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATION_BlockNumber, Constants.LOCATION_CITY_ParameterNumber, LOCATION_CITY);
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATION_BlockNumber, Constants.LOCATION_COMPANY_ParameterNumber, LOCATION_COMPANY);
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATION_BlockNumber, Constants.LOCATION_BUILDING_ParameterNumber, LOCATION_BUILDING);
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATION_BlockNumber, Constants.LOCATION_ROOM_ParameterNumber, LOCATION_ROOM);
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATION_BlockNumber, Constants.LOCATION_REGION_ParameterNumber, LOCATION_REGION);
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATION_BlockNumber, Constants.LOCATION_SITE_NAME_ParameterNumber, LOCATION_SITE_NAME);
			configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATION_BlockNumber, Constants.LOCATION_DISCOVERY_ID_ParameterNumber, LOCATION_DISCOVERY_ID);
		}

		/*!
		 * \brief
		 * Get EPA Group Config String. 
		 */
		public virtual void GetEPAGroupConfigString(ref String configString)
		{
			// Overwrites configString instead of appending. ID 7 gives "4,7".
			configString = String.Format("{0},{1}", Constants.BoxDevLOCATION_BlockNumber, ID);
		}

		/*!
		 * \brief
		 * Get EPA Macro string for the parameter block.
		 */
		public virtual void GetEPAMacroString(String prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref String macrostring)
		{
			String macroSuffix = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

			// For a sub-block other than 4, or a parameter number outside 1 to 9, macrostring is
			// left exactly as passed in.
			if (subBlockNumber == 4)
			{
				switch (parameterNumber)
				{
					case 1:
						// The result is "prefix,value", for example "P,US" for prefix "P" and
						// country "US".
						macrostring = String.Format("{0},{1}", prefix, LOCATION_COUNTRY);
						break;
					case 2:
						macrostring = String.Format("{0},{1}", prefix, LOCATION_STATE);
						break;
					case 3:
						macrostring = String.Format("{0},{1}", prefix, LOCATION_CITY);
						break;
					case 4:
						macrostring = String.Format("{0},{1}", prefix, LOCATION_COMPANY);
						break;
					case 5:
						macrostring = String.Format("{0},{1}", prefix, LOCATION_BUILDING);
						break;
					case 6:
						macrostring = String.Format("{0},{1}", prefix, LOCATION_ROOM);
						break;
					case 7:
						macrostring = String.Format("{0},{1}", prefix, LOCATION_REGION);
						break;
					case 8:
						macrostring = String.Format("{0},{1}", prefix, LOCATION_SITE_NAME);
						break;
					case 9:
						macrostring = String.Format("{0},{1}", prefix, LOCATION_DISCOVERY_ID);
						break;
				}
			}
		}

		/*!
		 * \brief
		 * Get EPA Payload Length
		 */
		public virtual void GetEPAPayloadLength(ref String payloadLength)
		{
			// Sum of the maximum sizes: 8 × 50 + 100 + 0 = 500. ID_MaxParameterSize is 0, so ID
			// adds nothing. This equals the width SetEPACommandPayload reads.
			UInt32 length = LOCATION_COUNTRY_MaxParameterSize + LOCATION_STATE_MaxParameterSize + 
				LOCATION_CITY_MaxParameterSize + LOCATION_COMPANY_MaxParameterSize + 
				LOCATION_BUILDING_MaxParameterSize + LOCATION_ROOM_MaxParameterSize + 
				LOCATION_REGION_MaxParameterSize + LOCATION_SITE_NAME_MaxParameterSize + 
				LOCATION_DISCOVERY_ID_MaxParameterSize + ID_MaxParameterSize;
			payloadLength = String.Format("{0}", length);
		}

		/*!
		 * \brief
		 * Get EPA Command Payload
		 */
		public virtual void GetEPACommandPayload(ref String payload)
		{
			// Fields are appended in parameter-number order as they are, with no padding or
			// separators. The caller supplies the starting string.
			payload += LOCATION_COUNTRY;
			payload += LOCATION_STATE;
			payload += LOCATION_CITY;
			payload += LOCATION_COMPANY;
			payload += LOCATION_BUILDING;
			payload += LOCATION_ROOM;
			payload += LOCATION_REGION;
			payload += LOCATION_SITE_NAME;
			payload += LOCATION_DISCOVERY_ID;

		}

		/// <summary>
		/// Reads fixed-width text: eight 50-character slices at offsets 0, 50, …, 350, then a
		/// 100-character discovery id at offset 400. The text must hold at least 500 characters, or
		/// Substring throws ArgumentOutOfRangeException. A null payload throws
		/// NullReferenceException. Fields assigned before the throw keep their new values.
		/// </summary>
		public virtual void SetEPACommandPayload(String payload)
		{
			Int32 index = 0;

			// Slices are passed to the setters unchanged, so any padding in the text stays in the
			// stored value. A 50-character slice is exactly the validator limit and is accepted.
			LOCATION_COUNTRY = payload.Substring(index, 50);
			index += 50;

			LOCATION_STATE = payload.Substring(index, 50);
			index += 50;

			LOCATION_CITY = payload.Substring(index, 50);
			index += 50;

			LOCATION_COMPANY = payload.Substring(index, 50);
			index += 50;

			LOCATION_BUILDING = payload.Substring(index, 50);
			index += 50;

			LOCATION_ROOM = payload.Substring(index, 50);
			index += 50;

			LOCATION_REGION = payload.Substring(index, 50);
			index += 50;

			LOCATION_SITE_NAME = payload.Substring(index, 50);
			index += 50;

			// The 100 here must match LOCATION_DISCOVERY_ID_Max and the limit in
			// IsValidLOCATION_DISCOVERY_ID. The 50s above must match their validators' limits.
			LOCATION_DISCOVERY_ID = payload.Substring(index, 100);
			index += 100;
		}

		#endregion
        #region Protected CBoxDevLOCATION

		/*!
		 * \brief
		 * Raises the PropertyChanged event.
		 *
		 * \param name
		 * Name of the changed property.
		 */
		protected void OnPropertyChanged(String name)
		{
			// With no subscribers the event field is null, and a change raises nothing.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		/*!
		 * \brief
		 * Validates Location Country.
		 *
		 * \param location_country
		 * Location Country to validate.
		 *
		 * \returns
		 * True if location_country is valid, otherwise return false.
		 */
		protected Boolean IsValidLOCATION_COUNTRY(String location_country)
		{
			Boolean bSuccess = true;
			// The limit 50 is written here instead of read from LOCATION_COUNTRY_Max. Changing one
			// means changing the other, and also the widths in SetEPACommandPayload. The same
			// holds for each validator below.
			if ((location_country == null) || (location_country.Length < 0) || (location_country.Length > 50))
			{
				bSuccess = false;
			}

			return bSuccess;
		}

		/*!
		 * \brief
		 * Validates Location State.
		 *
		 * \param location_state
		 * Location State to validate.
		 *
		 * \returns
		 * True if location_state is valid, otherwise return false.
		 */
		protected Boolean IsValidLOCATION_STATE(String location_state)
		{
			Boolean bSuccess = true;
			if ((location_state == null) || (location_state.Length < 0) || (location_state.Length > 50))
			{
				bSuccess = false;
			}

			return bSuccess;
		}

		/*!
		 * \brief
		 * Validates Location City.
		 *
		 * \param location_city
		 * Location City to validate.
		 *
		 * \returns
		 * True if location_city is valid, otherwise return false.
		 */
		protected Boolean IsValidLOCATION_CITY(String location_city)
		{
			Boolean bSuccess = true;
			if ((location_city == null) || (location_city.Length < 0) || (location_city.Length > 50))
			{
				bSuccess = false;
			}

			return bSuccess;
		}

		/*!
		 * \brief
		 * Validates Location Company.
		 *
		 * \param location_company
		 * Location Company to validate.
		 *
		 * \returns
		 * True if location_company is valid, otherwise return false.
		 */
		protected Boolean IsValidLOCATION_COMPANY(String location_company)
		{
			Boolean bSuccess = true;
			if ((location_company == null) || (location_company.Length < 0) || (location_company.Length > 50))
			{
				bSuccess = false;
			}

			return bSuccess;
		}

		/*!
		 * \brief
		 * Validates Location Building.
		 *
		 * \param location_building
		 * Location Building to validate.
		 *
		 * \returns
		 * True if location_building is valid, otherwise return false.
		 */
		protected Boolean IsValidLOCATION_BUILDING(String location_building)
		{
			Boolean bSuccess = true;
			if ((location_building == null) || (location_building.Length < 0) || (location_building.Length > 50))
			{
				bSuccess = false;
			}

			return bSuccess;
		}

		/*!
		 * \brief
		 * Validates Location Room.
		 *
		 * \param location_room
		 * Location Room to validate.
		 *
		 * \returns
		 * True if location_room is valid, otherwise return false.
		 */
		protected Boolean IsValidLOCATION_ROOM(String location_room)
		{
			Boolean bSuccess = true;
			if ((location_room == null) || (location_room.Length < 0) || (location_room.Length > 50))
			{
				bSuccess = false;
			}

			return bSuccess;
		}

		/*!
		 * \brief
		 * Validates Location Region.
		 *
		 * \param location_region
		 * Location Region to validate.
		 *
		 * \returns
		 * True if location_region is valid, otherwise return false.
		 */
		protected Boolean IsValidLOCATION_REGION(String location_region)
		{
			Boolean bSuccess = true;
			if ((location_region == null) || (location_region.Length < 0) || (location_region.Length > 50))
			{
				bSuccess = false;
			}

			return bSuccess;
		}

		/*!
		 * \brief
		 * Validates Location Site Name.
		 *
		 * \param location_site_name
		 * Location Site Name to validate.
		 *
		 * \returns
		 * True if location_site_name is valid, otherwise return false.
		 */
		protected Boolean IsValidLOCATION_SITE_NAME(String location_site_name)
		{
			Boolean bSuccess = true;
			if ((location_site_name == null) || (location_site_name.Length < 0) || (location_site_name.Length > 50))
			{
				bSuccess = false;
			}

			return bSuccess;
		}

		/*!
		 * \brief
		 * Validates Location Discovery ID.
		 *
		 * \param location_discovery_id
		 * Location Discovery ID to validate.
		 *
		 * \returns
		 * True if location_discovery_id is valid, otherwise return false.
		 */
		protected Boolean IsValidLOCATION_DISCOVERY_ID(String location_discovery_id)
		{
			Boolean bSuccess = true;
			// The discovery id alone allows up to 100 characters. This matches its _Max and its
			// 100-character slice.
			if ((location_discovery_id == null) || (location_discovery_id.Length < 0) || (location_discovery_id.Length > 100))
			{
				bSuccess = false;
			}

			return bSuccess;
		}

		/*!
		 * \brief
		 * Validates Device ID.
		 *
		 * \param id
		 * Device ID to validate.
		 *
		 * \returns
		 * True if ID is valid, otherwise return false.
		 */
		protected Boolean IsValidID(UInt32 id)
		{
			Boolean bSuccess = true;
			/*  Check Range  */
			if ((id < 0) || (id > 0xffffff00))
			{
				bSuccess = false;
			}
			/*  Check Increment  */
			else if (((id - 0)% 1) != 0)
			{
				if (id != 0xffffff00)
				{
					bSuccess = false;
				}
			}
			return bSuccess;
		}

		#endregion
        #region Private CBoxDevLOCATION

        /// <summary>
        /// Backing store for all properties. The setters are the only route that validates, so code
        /// in this class that writes the struct directly bypasses the length rules.
        /// </summary>
        private SBoxDevLOCATION _BoxDevLOCATION;

        /// <summary>
        /// The layout attribute has no effect on the shown serialization. GetPayloadData builds its
        /// bytes field by field and does not marshal this struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=1, CharSet = CharSet.Auto)]
        private struct SBoxDevLOCATION
        {
			public String LOCATION_COUNTRY;
			public String LOCATION_STATE;
			public String LOCATION_CITY;
			public String LOCATION_COMPANY;
			public String LOCATION_BUILDING;
			public String LOCATION_ROOM;
			public String LOCATION_REGION;
			public String LOCATION_SITE_NAME;
			public String LOCATION_DISCOVERY_ID;
			public UInt32 ID;

        };
        #endregion
    }
}
