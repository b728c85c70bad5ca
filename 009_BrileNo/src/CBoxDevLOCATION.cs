/*
 * Holds one device's location record: ten text fields and a numeric ID, kept in a private struct.
 * Each field can only be changed through a property setter, which validates the value and raises
 * PropertyChanged. The record is written to and read from a C1Packet binary payload as ten nested
 * string payloads followed by four ID bytes. It is also rendered as comma-separated config lines,
 * single macro values, a total payload length and a concatenated command string. A fixed-width
 * command string can be parsed back into the fields. All of these conversions walk the fields in
 * the same order, country through virtual DID, so adding or reordering a field means changing
 * every one of them together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

using System.Runtime.InteropServices;
namespace BrileNo
{
    /// <summary>
    /// Implements IBoxDevLOCATION and INotifyPropertyChanged. The only state is the _BoxDevLOCATION
    /// struct. Every public write goes through a validating setter, so after construction the
    /// string fields are non-null and no longer than their limits, and ID is at most ID_Max.
    /// </summary>
    public class CBoxDevLOCATION : IBoxDevLOCATION, INotifyPropertyChanged
    {
        #region Members
        #region Public

        /// <summary>
        /// Private storage for the record. The string fields start as null until the constructor
        /// fills them, and the class relies on them being non-null for hashing and serialization.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SBoxDevLOCATION
        {
            public string LOCATION_COUNTRY;
            public string LOCATION_STATE;
            public string LOCATION_CITY;
            public string LOCATION_COMPANY;
            public string LOCATION_BUILDING;
            public string LOCATION_ROOM;
            public string LOCATION_REGION;
            public string LOCATION_SITE_NAME;
            public string LOCATION_DISCOVERY_ID;
            public string LOCATION_VIRTUAL_DID;
            /// <summary>
            /// Numeric identifier carried at the end of the binary payload and used as the second
            /// item of the config prefix. It is kept out of the ten string parameters.
            /// </summary>
            public UInt32 ID;
        }
        #endregion
        #endregion

        #region Private member variables
        /// <summary>
        /// Single backing store for all properties. Equals reads this field directly on both
        /// instances, so it compares stored values without going through the getters.
        /// </summary>
        private SBoxDevLOCATION _BoxDevLOCATION;
        #endregion

        #region Properties
        public string LOCATION_COUNTRY
        {
            get { return _BoxDevLOCATION.LOCATION_COUNTRY; }
            set
            {
                string location_country = value;
                // A null value, or one longer than LOCATION_COUNTRY_Max (50) characters, is
                // silently ignored and the old value stays. No exception is thrown and no event is
                // raised. The same pattern holds for every string property below.
                if (IsValidLOCATION_COUNTRY(location_country))
                {
                    _BoxDevLOCATION.LOCATION_COUNTRY = location_country;
                    // Raised on every accepted assignment, even when the new value equals the old
                    // one, so listeners can see repeated notifications.
                    OnPropertyChanged("LOCATION_COUNTRY");
                }
            }
        }

        public string LOCATION_STATE
        {
            get { return _BoxDevLOCATION.LOCATION_STATE; }
            set
            {
                string location_state = value;
                // Limit is LOCATION_STATE_Max, 50 characters. A 51-character string leaves the
                // previous state in place.
                if (IsValidLOCATION_STATE(location_state))
                {
                    _BoxDevLOCATION.LOCATION_STATE = location_state;
                    OnPropertyChanged("LOCATION_STATE");
                }
            }
        }

        public string LOCATION_CITY
        {
            get { return _BoxDevLOCATION.LOCATION_CITY; }
            set
            {
                string location_city = value;
                // Limit is LOCATION_CITY_Max, 50 characters.
                if (IsValidLOCATION_CITY(location_city))
                {
                    _BoxDevLOCATION.LOCATION_CITY = location_city;
                    OnPropertyChanged("LOCATION_CITY");
                }
            }
        }

        public string LOCATION_COMPANY
        {
            get { return _BoxDevLOCATION.LOCATION_COMPANY; }
            set
            {
                string location_company = value;
                // Limit is LOCATION_COMPANY_Max, 50 characters.
                if (IsValidLOCATION_COMPANY(location_company))
                {
                    _BoxDevLOCATION.LOCATION_COMPANY = location_company;
                    OnPropertyChanged("LOCATION_COMPANY");
                }
            }
        }

        public string LOCATION_BUILDING
        {
            get { return _BoxDevLOCATION.LOCATION_BUILDING; }
            set
            {
                string location_building = value;
                // Limit is LOCATION_BUILDING_Max, 50 characters.
                if (IsValidLOCATION_BUILDING(location_building))
                {
                    _BoxDevLOCATION.LOCATION_BUILDING = location_building;
                    OnPropertyChanged("LOCATION_BUILDING");
                }
            }
        }

        public string LOCATION_ROOM
        {
            get { return _BoxDevLOCATION.LOCATION_ROOM; }
            set
            {
                string location_room = value;
                // Limit is LOCATION_ROOM_Max, 50 characters.
                if (IsValidLOCATION_ROOM(location_room))
                {
                    _BoxDevLOCATION.LOCATION_ROOM = location_room;
                    OnPropertyChanged("LOCATION_ROOM");
                }
            }
        }

        public string LOCATION_REGION
        {
            get { return _BoxDevLOCATION.LOCATION_REGION; }
            set
            {
                string location_region = value;
                // Limit is LOCATION_REGION_Max, 50 characters.
                if (IsValidLOCATION_REGION(location_region))
                {
                    _BoxDevLOCATION.LOCATION_REGION = location_region;
                    OnPropertyChanged("LOCATION_REGION");
                }
            }
        }

        public string LOCATION_SITE_NAME
        {
            get { return _BoxDevLOCATION.LOCATION_SITE_NAME; }
            set
            {
                string location_site_name = value;
                // Limit is LOCATION_SITE_NAME_Max, 50 characters.
                if (IsValidLOCATION_SITE_NAME(location_site_name))
                {
                    _BoxDevLOCATION.LOCATION_SITE_NAME = location_site_name;
                    OnPropertyChanged("LOCATION_SITE_NAME");
                }
            }
        }

        public string LOCATION_DISCOVERY_ID
        {
            get { return _BoxDevLOCATION.LOCATION_DISCOVERY_ID; }
            set
            {
                string location_discovery_id = value;
                // This field allows up to 100 characters (LOCATION_DISCOVERY_ID_Max), twice the
                // width of the other text fields.
                if (IsValidLOCATION_DISCOVERY_ID(location_discovery_id))
                {
                    _BoxDevLOCATION.LOCATION_DISCOVERY_ID = location_discovery_id;
                    OnPropertyChanged("LOCATION_DISCOVERY_ID");
                }
            }
        }

        public string LOCATION_VIRTUAL_DID
        {
            get { return _BoxDevLOCATION.LOCATION_VIRTUAL_DID; }
            set
            {
                string location_virtual_did = value;
                // This field allows at most 11 characters (LOCATION_VIRTUAL_DID_Max). For example,
                // a 12-character value is dropped and the old value is kept.
                if (IsValidLOCATION_VIRTUAL_DID(location_virtual_did))
                {
                    _BoxDevLOCATION.LOCATION_VIRTUAL_DID = location_virtual_did;
                    OnPropertyChanged("LOCATION_VIRTUAL_DID");
                }
            }
        }

        /// <summary>
        /// Unlike the string properties, ID clamps out-of-range input instead of rejecting it, so
        /// an assignment is never silently lost.
        /// </summary>
        public uint ID
        {
            get { return _BoxDevLOCATION.ID; }
            set
            {
                uint id = value;
                // Values above ID_Max are pulled down to it. For example, assigning 4294967295
                // stores 4294967040.
                if (id > ID_Max)
                {
                    id = ID_Max;
                }

                if (id < ID_Min)
                {
                    id = ID_Min;
                }

                // After clamping, id is between ID_Min and ID_Max, and ID_Increment is 1, so
                // IsValidID accepts it. Every ID assignment therefore stores a value and raises
                // PropertyChanged.
                if (IsValidID(id))
                {
                    _BoxDevLOCATION.ID = id;
                    OnPropertyChanged("ID");
                }
            }
        }
        #endregion



        #region Properties

        /// <summary>
        /// Static metadata for each parameter. Only some of it is read in this class: *_Max drives
        /// the string validators, *_MaxParameterSize sets the fixed widths used by
        /// GetEPAPayloadLength and SetEPACommandPayload, and ID_Max, ID_Min and ID_Increment drive
        /// the ID setter and IsValidID.
        /// </summary>
        public static uint LOCATION_COUNTRY_Max { get { return 50; } }
        public static uint LOCATION_COUNTRY_Min { get { return 0; } }
        public static uint LOCATION_COUNTRY_Default { get { return 1; } }
        public static uint LOCATION_COUNTRY_Increment { get { return 1; } }
        public static byte LOCATION_COUNTRY_Precision { get { return 1; } }
        public static bool LOCATION_COUNTRY_ReadOnly { get { return false; } }
        public static uint LOCATION_COUNTRY_ArrayCount { get { return 0; } }
        public static string LOCATION_COUNTRY_Description { get { return "COUNTRY"; } }
        public static uint LOCATION_COUNTRY_ParameterNumber { get { return 1; } }
        /// <summary>
        /// The fixed slice width used when parsing the command string. For each string field it
        /// equals the matching *_Max, so a full-width slice always passes validation.
        /// </summary>
        public static uint LOCATION_COUNTRY_MaxParameterSize { get { return 50; } }
        public static uint LOCATION_COUNTRY_PropertyID { get { return 84; } }
        public static uint LOCATION_STATE_Max { get { return 50; } }
        public static uint LOCATION_STATE_Min { get { return 0; } }
        public static uint LOCATION_STATE_Default { get { return 1; } }
        public static uint LOCATION_STATE_Increment { get { return 1; } }
        public static byte LOCATION_STATE_Precision { get { return 1; } }
        public static bool LOCATION_STATE_ReadOnly { get { return false; } }
        public static uint LOCATION_STATE_ArrayCount { get { return 0; } }
        public static string LOCATION_STATE_Description { get { return "STATE"; } }
        /// <summary>
        /// Parameter numbers 1 to 10 follow the same field order as the switch in
        /// GetEPAMacroString.
        /// </summary>
        public static uint LOCATION_STATE_ParameterNumber { get { return 2; } }
        public static uint LOCATION_STATE_MaxParameterSize { get { return 50; } }
        public static uint LOCATION_STATE_PropertyID { get { return 85; } }
        public static uint LOCATION_CITY_Max { get { return 50; } }
        public static uint LOCATION_CITY_Min { get { return 0; } }
        public static uint LOCATION_CITY_Default { get { return 1; } }
        public static uint LOCATION_CITY_Increment { get { return 1; } }
        public static byte LOCATION_CITY_Precision { get { return 1; } }
        public static bool LOCATION_CITY_ReadOnly { get { return false; } }
        public static uint LOCATION_CITY_ArrayCount { get { return 0; } }
        public static string LOCATION_CITY_Description { get { return "CITY"; } }
        public static uint LOCATION_CITY_ParameterNumber { get { return 3; } }
        public static uint LOCATION_CITY_MaxParameterSize { get { return 50; } }
        public static uint LOCATION_CITY_PropertyID { get { return 86; } }
        public static uint LOCATION_COMPANY_Max { get { return 50; } }
        public static uint LOCATION_COMPANY_Min { get { return 0; } }
        public static uint LOCATION_COMPANY_Default { get { return 1; } }
        public static uint LOCATION_COMPANY_Increment { get { return 1; } }
        public static byte LOCATION_COMPANY_Precision { get { return 1; } }
        public static bool LOCATION_COMPANY_ReadOnly { get { return false; } }
        public static uint LOCATION_COMPANY_ArrayCount { get { return 0; } }
        public static string LOCATION_COMPANY_Description { get { return "COMPANY"; } }
        public static uint LOCATION_COMPANY_ParameterNumber { get { return 4; } }
        public static uint LOCATION_COMPANY_MaxParameterSize { get { return 50; } }
        public static uint LOCATION_COMPANY_PropertyID { get { return 87; } }
        public static uint LOCATION_BUILDING_Max { get { return 50; } }
        public static uint LOCATION_BUILDING_Min { get { return 0; } }
        public static uint LOCATION_BUILDING_Default { get { return 1; } }
        public static uint LOCATION_BUILDING_Increment { get { return 1; } }
        public static byte LOCATION_BUILDING_Precision { get { return 1; } }
        public static bool LOCATION_BUILDING_ReadOnly { get { return false; } }
        public static uint LOCATION_BUILDING_ArrayCount { get { return 0; } }
        public static string LOCATION_BUILDING_Description { get { return "BUILDING"; } }
        public static uint LOCATION_BUILDING_ParameterNumber { get { return 5; } }
        public static uint LOCATION_BUILDING_MaxParameterSize { get { return 50; } }
        public static uint LOCATION_BUILDING_PropertyID { get { return 88; } }
        public static uint LOCATION_ROOM_Max { get { return 50; } }
        public static uint LOCATION_ROOM_Min { get { return 0; } }
        public static uint LOCATION_ROOM_Default { get { return 1; } }
        public static uint LOCATION_ROOM_Increment { get { return 1; } }
        public static byte LOCATION_ROOM_Precision { get { return 1; } }
        public static bool LOCATION_ROOM_ReadOnly { get { return false; } }
        public static uint LOCATION_ROOM_ArrayCount { get { return 0; } }
        public static string LOCATION_ROOM_Description { get { return "ROOM"; } }
        public static uint LOCATION_ROOM_ParameterNumber { get { return 6; } }
        public static uint LOCATION_ROOM_MaxParameterSize { get { return 50; } }
        public static uint LOCATION_ROOM_PropertyID { get { return 89; } }
        public static uint LOCATION_REGION_Max { get { return 50; } }
        public static uint LOCATION_REGION_Min { get { return 0; } }
        public static uint LOCATION_REGION_Default { get { return 1; } }
        public static uint LOCATION_REGION_Increment { get { return 1; } }
        public static byte LOCATION_REGION_Precision { get { return 1; } }
        public static bool LOCATION_REGION_ReadOnly { get { return false; } }
        public static uint LOCATION_REGION_ArrayCount { get { return 0; } }
        public static string LOCATION_REGION_Description { get { return "REGION"; } }
        public static uint LOCATION_REGION_ParameterNumber { get { return 7; } }
        public static uint LOCATION_REGION_MaxParameterSize { get { return 50; } }
        public static uint LOCATION_REGION_PropertyID { get { return 90; } }
        public static uint LOCATION_SITE_NAME_Max { get { return 50; } }
        public static uint LOCATION_SITE_NAME_Min { get { return 0; } }
        public static uint LOCATION_SITE_NAME_Default { get { return 1; } }
        public static uint LOCATION_SITE_NAME_Increment { get { return 1; } }
        public static byte LOCATION_SITE_NAME_Precision { get { return 1; } }
        public static bool LOCATION_SITE_NAME_ReadOnly { get { return false; } }
        public static uint LOCATION_SITE_NAME_ArrayCount { get { return 0; } }
        public static string LOCATION_SITE_NAME_Description { get { return "SITE_NAME"; } }
        public static uint LOCATION_SITE_NAME_ParameterNumber { get { return 8; } }
        public static uint LOCATION_SITE_NAME_MaxParameterSize { get { return 50; } }
        public static uint LOCATION_SITE_NAME_PropertyID { get { return 91; } }
        /// <summary>
        /// Discovery ID is the one 100-wide field, in both its validation limit and its
        /// command-string slice.
        /// </summary>
        public static uint LOCATION_DISCOVERY_ID_Max { get { return 100; } }
        public static uint LOCATION_DISCOVERY_ID_Min { get { return 0; } }
        public static uint LOCATION_DISCOVERY_ID_Default { get { return 1; } }
        public static uint LOCATION_DISCOVERY_ID_Increment { get { return 1; } }
        public static byte LOCATION_DISCOVERY_ID_Precision { get { return 1; } }
        public static bool LOCATION_DISCOVERY_ID_ReadOnly { get { return false; } }
        public static uint LOCATION_DISCOVERY_ID_ArrayCount { get { return 0; } }
        public static string LOCATION_DISCOVERY_ID_Description { get { return "DISCOVERY_ID"; } }
        public static uint LOCATION_DISCOVERY_ID_ParameterNumber { get { return 9; } }
        public static uint LOCATION_DISCOVERY_ID_MaxParameterSize { get { return 100; } }
        public static uint LOCATION_DISCOVERY_ID_PropertyID { get { return 92; } }
        /// <summary>
        /// Virtual DID is the narrowest field: 11 characters to validate and 11 characters wide in
        /// the command string.
        /// </summary>
        public static uint LOCATION_VIRTUAL_DID_Max { get { return 11; } }
        public static uint LOCATION_VIRTUAL_DID_Min { get { return 0; } }
        public static uint LOCATION_VIRTUAL_DID_Default { get { return 1; } }
        public static uint LOCATION_VIRTUAL_DID_Increment { get { return 1; } }
        public static byte LOCATION_VIRTUAL_DID_Precision { get { return 1; } }
        public static bool LOCATION_VIRTUAL_DID_ReadOnly { get { return false; } }
        public static uint LOCATION_VIRTUAL_DID_ArrayCount { get { return 0; } }
        public static string LOCATION_VIRTUAL_DID_Description { get { return "VIRTUAL_DID"; } }
        public static uint LOCATION_VIRTUAL_DID_ParameterNumber { get { return 10; } }
        public static uint LOCATION_VIRTUAL_DID_MaxParameterSize { get { return 11; } }
        public static uint LOCATION_VIRTUAL_DID_PropertyID { get { return 93; } }

        /// <summary>
        /// Upper bound for ID, and the clamp target in the ID setter. It lies 255 below
        /// UInt32.MaxValue.
        /// </summary>
        public static uint ID_Max { get { return 4294967040; } }
        public static uint ID_Min { get { return 0; } }
        public static uint ID_Default { get { return 0; } }
        public static uint ID_Increment { get { return 1; } }
        public static byte ID_Precision { get { return 1; } }
        public static bool ID_ReadOnly { get { return false; } }
        public static uint ID_ArrayCount { get { return 0; } }
        public static string ID_Description { get { return ""; } }
        public static uint ID_ParameterNumber { get { return 0; } }
        /// <summary>
        /// ID has a zero parameter size, so it adds nothing to GetEPAPayloadLength and has no slice
        /// in the command string.
        /// </summary>
        public static uint ID_MaxParameterSize { get { return 0; } }
        public static uint ID_PropertyID { get { return 286; } }
        #endregion

        #region Construction
        /// <summary>
        /// Gives every field a valid, non-null value so that GetHashCode, Equals and the
        /// serializers can run on a fresh instance.
        /// </summary>
        public CBoxDevLOCATION()
        {
            // Written straight to the struct, bypassing the setters. The fields are non-null even
            // if a derived override of SetDefaultValues, which runs from this constructor, leaves
            // some of them untouched.
            _BoxDevLOCATION.LOCATION_COUNTRY = string.Empty;
            _BoxDevLOCATION.LOCATION_STATE = string.Empty;
            _BoxDevLOCATION.LOCATION_CITY = string.Empty;
            _BoxDevLOCATION.LOCATION_COMPANY = string.Empty;
            _BoxDevLOCATION.LOCATION_BUILDING = string.Empty;
            _BoxDevLOCATION.LOCATION_ROOM = string.Empty;
            _BoxDevLOCATION.LOCATION_REGION = string.Empty;
            _BoxDevLOCATION.LOCATION_SITE_NAME = string.Empty;
            _BoxDevLOCATION.LOCATION_DISCOVERY_ID = string.Empty;
            _BoxDevLOCATION.LOCATION_VIRTUAL_DID = string.Empty;

            // SetDefaultValues is virtual, so an override in a derived class runs here before that
            // class's own constructor body. Listeners cannot be attached yet, so its
            // PropertyChanged events reach no one.
            SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor. The defaults are applied first and then overwritten from the source. A
        /// null source throws NullReferenceException when SetValues reads its first property.
        /// </summary>
        public CBoxDevLOCATION(CBoxDevLOCATION boxdevlocation)
            : this()
        {
            SetValues(boxdevlocation);
        }

        ~CBoxDevLOCATION()
        {
        }

        #endregion


        #region IBoxDeviceSub

        /// <summary>
        /// Resets every field through its setter. Each empty string passes validation, because null
        /// is the only short value rejected, and each reset raises PropertyChanged.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            this.LOCATION_COUNTRY = "";
            this.LOCATION_STATE = "";
            this.LOCATION_CITY = "";
            this.LOCATION_COMPANY = "";
            this.LOCATION_BUILDING = "";
            this.LOCATION_ROOM = "";
            this.LOCATION_REGION = "";
            this.LOCATION_SITE_NAME = "";
            this.LOCATION_DISCOVERY_ID = "";
            this.LOCATION_VIRTUAL_DID = "";
            // Goes through the clamping setter. Zero equals ID_Min and is stored unchanged.
            this.ID = 0;
        }

        /// <summary>
        /// Copies field by field through the setters, so each copied value is validated again and
        /// raises its own PropertyChanged. A null argument throws before anything is changed.
        /// </summary>
        public void SetValues(CBoxDevLOCATION boxdevlocation)
        {
            this.LOCATION_COUNTRY = boxdevlocation.LOCATION_COUNTRY;
            this.LOCATION_STATE = boxdevlocation.LOCATION_STATE;
            this.LOCATION_CITY = boxdevlocation.LOCATION_CITY;
            this.LOCATION_COMPANY = boxdevlocation.LOCATION_COMPANY;
            this.LOCATION_BUILDING = boxdevlocation.LOCATION_BUILDING;
            this.LOCATION_ROOM = boxdevlocation.LOCATION_ROOM;
            this.LOCATION_REGION = boxdevlocation.LOCATION_REGION;
            this.LOCATION_SITE_NAME = boxdevlocation.LOCATION_SITE_NAME;
            this.LOCATION_DISCOVERY_ID = boxdevlocation.LOCATION_DISCOVERY_ID;
            this.LOCATION_VIRTUAL_DID = boxdevlocation.LOCATION_VIRTUAL_DID;
            // ID is copied too, so the copy compares equal to its source under Equals.
            this.ID = boxdevlocation.ID;

        }
        #endregion

        #region Standard Public Methods
        #region Object Overrides
        /// <summary>
        /// Value equality over all eleven stored fields. The is check accepts derived types, so a
        /// subclass instance with the same field values counts as equal. Null or any other type
        /// yields false.
        /// </summary>
        public override bool Equals(object other)
        {
            // The string == operator compares contents ordinally, so two separately decoded but
            // identical strings match.
            bool isEqual = ( (other is CBoxDevLOCATION) &&
                ((other as CBoxDevLOCATION)._BoxDevLOCATION.LOCATION_COUNTRY == this._BoxDevLOCATION.LOCATION_COUNTRY) &&
                ((other as CBoxDevLOCATION)._BoxDevLOCATION.LOCATION_STATE == this._BoxDevLOCATION.LOCATION_STATE) &&
                ((other as CBoxDevLOCATION)._BoxDevLOCATION.LOCATION_CITY == this._BoxDevLOCATION.LOCATION_CITY) &&
                ((other as CBoxDevLOCATION)._BoxDevLOCATION.LOCATION_COMPANY == this._BoxDevLOCATION.LOCATION_COMPANY) &&
                ((other as CBoxDevLOCATION)._BoxDevLOCATION.LOCATION_BUILDING == this._BoxDevLOCATION.LOCATION_BUILDING) &&
                ((other as CBoxDevLOCATION)._BoxDevLOCATION.LOCATION_ROOM == this._BoxDevLOCATION.LOCATION_ROOM) &&
                ((other as CBoxDevLOCATION)._BoxDevLOCATION.LOCATION_REGION == this._BoxDevLOCATION.LOCATION_REGION) &&
                ((other as CBoxDevLOCATION)._BoxDevLOCATION.LOCATION_SITE_NAME == this._BoxDevLOCATION.LOCATION_SITE_NAME) &&
                ((other as CBoxDevLOCATION)._BoxDevLOCATION.LOCATION_DISCOVERY_ID == this._BoxDevLOCATION.LOCATION_DISCOVERY_ID) &&
                ((other as CBoxDevLOCATION)._BoxDevLOCATION.LOCATION_VIRTUAL_DID == this._BoxDevLOCATION.LOCATION_VIRTUAL_DID) &&
                ((other as CBoxDevLOCATION)._BoxDevLOCATION.ID == this._BoxDevLOCATION.ID)  );
            return isEqual;
        }

        

        /// <summary>
        /// Combines the same eleven fields that Equals compares, so instances that are equal under
        /// Equals get the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            // Multiplying by 31 overflows int after a few fields. Unchecked makes it wrap instead
            // of throwing, whatever the project's overflow-check setting is.
            unchecked
            {
                // Start value 17, then hash = hash*31 + fieldHash for each field in order. For
                // example, with a country hash h the running value after the first step is 527 +
                // h.
                int hash = 17;
                // Would throw NullReferenceException if a field were null. The constructor and the
                // null-rejecting setters keep that from happening.
                hash = hash * 31 + _BoxDevLOCATION.LOCATION_COUNTRY.GetHashCode();
                hash = hash * 31 + _BoxDevLOCATION.LOCATION_STATE.GetHashCode();
                hash = hash * 31 + _BoxDevLOCATION.LOCATION_CITY.GetHashCode();
                hash = hash * 31 + _BoxDevLOCATION.LOCATION_COMPANY.GetHashCode();
                hash = hash * 31 + _BoxDevLOCATION.LOCATION_BUILDING.GetHashCode();
                hash = hash * 31 + _BoxDevLOCATION.LOCATION_ROOM.GetHashCode();
                hash = hash * 31 + _BoxDevLOCATION.LOCATION_REGION.GetHashCode();
                hash = hash * 31 + _BoxDevLOCATION.LOCATION_SITE_NAME.GetHashCode();
                hash = hash * 31 + _BoxDevLOCATION.LOCATION_DISCOVERY_ID.GetHashCode();
                hash = hash * 31 + _BoxDevLOCATION.LOCATION_VIRTUAL_DID.GetHashCode();
                // UInt32.GetHashCode returns the value's bits as an int, so an ID of 5 adds
                // exactly 5.
                hash = hash * 31 + _BoxDevLOCATION.ID.GetHashCode();
                return hash;
            }
        }
        #endregion


        #region IBoxDeviceSub
        /// <summary>
        /// The checks are joined with ||. Evaluation goes left to right and stops at the first
        /// field that passes, so the method returns true as soon as any single field passes.
        /// </summary>
        public virtual bool IsValid()
        {
            return (IsValidLOCATION_COUNTRY(_BoxDevLOCATION.LOCATION_COUNTRY) ||
IsValidLOCATION_STATE(_BoxDevLOCATION.LOCATION_STATE) ||
IsValidLOCATION_CITY(_BoxDevLOCATION.LOCATION_CITY) ||
IsValidLOCATION_COMPANY(_BoxDevLOCATION.LOCATION_COMPANY) ||
IsValidLOCATION_BUILDING(_BoxDevLOCATION.LOCATION_BUILDING) ||
IsValidLOCATION_ROOM(_BoxDevLOCATION.LOCATION_ROOM) ||
IsValidLOCATION_REGION(_BoxDevLOCATION.LOCATION_REGION) ||
IsValidLOCATION_SITE_NAME(_BoxDevLOCATION.LOCATION_SITE_NAME) ||
IsValidLOCATION_DISCOVERY_ID(_BoxDevLOCATION.LOCATION_DISCOVERY_ID) ||
IsValidLOCATION_VIRTUAL_DID(_BoxDevLOCATION.LOCATION_VIRTUAL_DID) ||
IsValidID(_BoxDevLOCATION.ID));
        }

        /// <summary>
        /// Serializes the record into payload.Payload. The layout is ten nested string payloads in
        /// field order followed by the ID as four raw bytes. SetPayloadData reads the same order
        /// back.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            // Stays true unless any step inside the try throws. payload is still assigned on
            // failure, because InitPayload runs before the try.
            bool c1ok = true;
            // initialize return value
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BoxDevLOCATION, 2);

            try
            {
                // Each string field becomes its own sub-payload, carrying its own header. This is
                // what lets the reader find where each variable-length string ends.
                C1Packet.SPayload LOCATION_COUNTRY_payload = C1Packet.CreateStringPayload(_BoxDevLOCATION.LOCATION_COUNTRY, 0);
                C1Packet.SPayload LOCATION_STATE_payload = C1Packet.CreateStringPayload(_BoxDevLOCATION.LOCATION_STATE, 0);
                C1Packet.SPayload LOCATION_CITY_payload = C1Packet.CreateStringPayload(_BoxDevLOCATION.LOCATION_CITY, 0);
                C1Packet.SPayload LOCATION_COMPANY_payload = C1Packet.CreateStringPayload(_BoxDevLOCATION.LOCATION_COMPANY, 0);
                C1Packet.SPayload LOCATION_BUILDING_payload = C1Packet.CreateStringPayload(_BoxDevLOCATION.LOCATION_BUILDING, 0);
                C1Packet.SPayload LOCATION_ROOM_payload = C1Packet.CreateStringPayload(_BoxDevLOCATION.LOCATION_ROOM, 0);
                C1Packet.SPayload LOCATION_REGION_payload = C1Packet.CreateStringPayload(_BoxDevLOCATION.LOCATION_REGION, 0);
                C1Packet.SPayload LOCATION_SITE_NAME_payload = C1Packet.CreateStringPayload(_BoxDevLOCATION.LOCATION_SITE_NAME, 0);
                C1Packet.SPayload LOCATION_DISCOVERY_ID_payload = C1Packet.CreateStringPayload(_BoxDevLOCATION.LOCATION_DISCOVERY_ID, 0);
                C1Packet.SPayload LOCATION_VIRTUAL_DID_payload = C1Packet.CreateStringPayload(_BoxDevLOCATION.LOCATION_VIRTUAL_DID, 0);

                UInt32 payloadLength = 0;
                UInt32 index = 0;

                // The buffer size is the sum of the ten sub-payload lengths plus four bytes for
                // the ID, so the ID lands in the last four bytes.
                payloadLength = LOCATION_COUNTRY_payload.Header.PayloadLength +
                                LOCATION_STATE_payload.Header.PayloadLength +
                                LOCATION_CITY_payload.Header.PayloadLength +
                                LOCATION_COMPANY_payload.Header.PayloadLength +
                                LOCATION_BUILDING_payload.Header.PayloadLength +
                                LOCATION_ROOM_payload.Header.PayloadLength +
                                LOCATION_REGION_payload.Header.PayloadLength +
                                LOCATION_SITE_NAME_payload.Header.PayloadLength +
                                LOCATION_DISCOVERY_ID_payload.Header.PayloadLength +
                                LOCATION_VIRTUAL_DID_payload.Header.PayloadLength +
                                sizeof(UInt32);

                // Filled in field order, with index advancing by each part's Header.PayloadLength.
                // A serialized part that does not fit the remaining space makes CopyTo throw,
                // which the catch turns into false.
                payload.Payload = new byte[payloadLength];
                C1Packet.PayloadToByteArray(LOCATION_COUNTRY_payload).CopyTo(payload.Payload, index);
                index += LOCATION_COUNTRY_payload.Header.PayloadLength;
                C1Packet.PayloadToByteArray(LOCATION_STATE_payload).CopyTo(payload.Payload, index);
                index += LOCATION_STATE_payload.Header.PayloadLength;
                C1Packet.PayloadToByteArray(LOCATION_CITY_payload).CopyTo(payload.Payload, index);
                index += LOCATION_CITY_payload.Header.PayloadLength;
                C1Packet.PayloadToByteArray(LOCATION_COMPANY_payload).CopyTo(payload.Payload, index);
                index += LOCATION_COMPANY_payload.Header.PayloadLength;
                C1Packet.PayloadToByteArray(LOCATION_BUILDING_payload).CopyTo(payload.Payload, index);
                index += LOCATION_BUILDING_payload.Header.PayloadLength;
                C1Packet.PayloadToByteArray(LOCATION_ROOM_payload).CopyTo(payload.Payload, index);
                index += LOCATION_ROOM_payload.Header.PayloadLength;
                C1Packet.PayloadToByteArray(LOCATION_REGION_payload).CopyTo(payload.Payload, index);
                index += LOCATION_REGION_payload.Header.PayloadLength;
                C1Packet.PayloadToByteArray(LOCATION_SITE_NAME_payload).CopyTo(payload.Payload, index);
                index += LOCATION_SITE_NAME_payload.Header.PayloadLength;
                C1Packet.PayloadToByteArray(LOCATION_DISCOVERY_ID_payload).CopyTo(payload.Payload, index);
                index += LOCATION_DISCOVERY_ID_payload.Header.PayloadLength;
                C1Packet.PayloadToByteArray(LOCATION_VIRTUAL_DID_payload).CopyTo(payload.Payload, index);
                index += LOCATION_VIRTUAL_DID_payload.Header.PayloadLength;

                // BitConverter writes the ID in the platform's native byte order, and the reader
                // uses BitConverter with the same order.
                BitConverter.GetBytes(_BoxDevLOCATION.ID).CopyTo(payload.Payload, index);
                index += sizeof(UInt32);

                // Called only after every byte of the buffer has been written.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception, from a nested payload call or an array copy, is swallowed and
                // reported only through the false return. The buffer may be partly written.
                c1ok = false;
            }

            return c1ok;
        }

        /// <summary>
        /// Reads a payload built by GetPayloadData. The type code is checked first, then ten nested
        /// string payloads are taken in order, then the four-byte ID. With isCopy true the stored
        /// ID is left unchanged.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool c1ok = true;

            // A payload of any other type is refused with false, and no field is touched.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.BoxDevLOCATION)
            {
                try
                {
                    UInt32 index = 0;

                    // ByteArrayToPayload advances index past the sub-payload it reads, so each
                    // following call starts at the next field.
                    C1Packet.SPayload LOCATION_COUNTRY_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    // The bytes are decoded as UTF-8 and assigned through the setter. A decoded
                    // string longer than the field's limit in UTF-16 characters is dropped
                    // silently, and reading continues.
                    this.LOCATION_COUNTRY = Encoding.UTF8.GetString(LOCATION_COUNTRY_payload.Payload);

                    C1Packet.SPayload LOCATION_STATE_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.LOCATION_STATE = Encoding.UTF8.GetString(LOCATION_STATE_payload.Payload);

                    C1Packet.SPayload LOCATION_CITY_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.LOCATION_CITY = Encoding.UTF8.GetString(LOCATION_CITY_payload.Payload);

                    C1Packet.SPayload LOCATION_COMPANY_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.LOCATION_COMPANY = Encoding.UTF8.GetString(LOCATION_COMPANY_payload.Payload);

                    C1Packet.SPayload LOCATION_BUILDING_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.LOCATION_BUILDING = Encoding.UTF8.GetString(LOCATION_BUILDING_payload.Payload);

                    C1Packet.SPayload LOCATION_ROOM_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.LOCATION_ROOM = Encoding.UTF8.GetString(LOCATION_ROOM_payload.Payload);

                    C1Packet.SPayload LOCATION_REGION_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.LOCATION_REGION = Encoding.UTF8.GetString(LOCATION_REGION_payload.Payload);

                    C1Packet.SPayload LOCATION_SITE_NAME_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.LOCATION_SITE_NAME = Encoding.UTF8.GetString(LOCATION_SITE_NAME_payload.Payload);

                    C1Packet.SPayload LOCATION_DISCOVERY_ID_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.LOCATION_DISCOVERY_ID = Encoding.UTF8.GetString(LOCATION_DISCOVERY_ID_payload.Payload);

                    C1Packet.SPayload LOCATION_VIRTUAL_DID_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.LOCATION_VIRTUAL_DID = Encoding.UTF8.GetString(LOCATION_VIRTUAL_DID_payload.Payload);

                    // now set the deviceid value
                    if (!isCopy)
                        this.ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    // The four ID bytes are counted whether or not isCopy skipped reading them.
                    // ToUInt32 throws if fewer than four bytes remain after the strings.
                    index += sizeof(UInt32);

                }
                catch
                {
                    // A failure partway through keeps every field assigned before it. The object
                    // can end up holding a mix of old and new values.
                    c1ok = false;
                }
            }
            else
                c1ok = false;

            // True only when the type matched and every read completed without an exception.
            return c1ok;
        }


        /// <summary>
        /// Builds the per-record prefix "block,ID," and appends one config line per string field
        /// through the overload below.
        /// </summary>
        public virtual void GetEPAConfigString(ref string configString)
        {
            // For example, with an ID of 7 the prefix is the block number, a comma, 7 and a
            // trailing comma.
            string configBeginning = string.Format("{0},{1},", Constants.BoxDevLOCATION_BlockNumber, ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

        /// <summary>
        /// Appends to configString rather than replacing it. A null configString acts as empty,
        /// because string concatenation treats null as "".
        /// </summary>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // Each line is prefix, block number, parameter number and value, ending in CRLF.
            // Values are written as-is, so a comma or line break inside a value shows up unescaped
            // in the output. ID gets no line of its own.
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATION_BlockNumber, Constants.LOCATION_COUNTRY_ParameterNumber, LOCATION_COUNTRY);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATION_BlockNumber, Constants.LOCATION_STATE_ParameterNumber, LOCATION_STATE);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATION_BlockNumber, Constants.LOCATION_CITY_ParameterNumber, LOCATION_CITY);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATION_BlockNumber, Constants.LOCATION_COMPANY_ParameterNumber, LOCATION_COMPANY);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATION_BlockNumber, Constants.LOCATION_BUILDING_ParameterNumber, LOCATION_BUILDING);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATION_BlockNumber, Constants.LOCATION_ROOM_ParameterNumber, LOCATION_ROOM);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATION_BlockNumber, Constants.LOCATION_REGION_ParameterNumber, LOCATION_REGION);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATION_BlockNumber, Constants.LOCATION_SITE_NAME_ParameterNumber, LOCATION_SITE_NAME);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATION_BlockNumber, Constants.LOCATION_DISCOVERY_ID_ParameterNumber, LOCATION_DISCOVERY_ID);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLOCATION_BlockNumber, Constants.LOCATION_VIRTUAL_DID_ParameterNumber, LOCATION_VIRTUAL_DID);
        }

        /// <summary>
        /// Unlike the config builder, this overwrites configString with just "block,ID" and no
        /// trailing separator or line break.
        /// </summary>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            configString = string.Format("{0},{1}", Constants.BoxDevLOCATION_BlockNumber, ID);
        }

        /// <summary>
        /// Writes "prefix,value" for one field. The sub-block and parameter numbers select the
        /// field but do not appear in the result.
        /// </summary>
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string macroBeginningString = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

            // Only sub-block 4 is handled. For any other sub-block, macrostring is left exactly as
            // the caller passed it.
            if (subBlockNumber == 4)
            {
                // Parameter numbers 1 to 10 follow the field order. For example, 9 selects the
                // discovery ID. Any other number leaves macrostring unchanged.
                switch (parameterNumber)
                {
                    case 1:
                        macrostring = string.Format("{0},{1}", prefix, LOCATION_COUNTRY);
                        break;
                    case 2:
                        macrostring = string.Format("{0},{1}", prefix, LOCATION_STATE);
                        break;
                    case 3:
                        macrostring = string.Format("{0},{1}", prefix, LOCATION_CITY);
                        break;
                    case 4:
                        macrostring = string.Format("{0},{1}", prefix, LOCATION_COMPANY);
                        break;
                    case 5:
                        macrostring = string.Format("{0},{1}", prefix, LOCATION_BUILDING);
                        break;
                    case 6:
                        macrostring = string.Format("{0},{1}", prefix, LOCATION_ROOM);
                        break;
                    case 7:
                        macrostring = string.Format("{0},{1}", prefix, LOCATION_REGION);
                        break;
                    case 8:
                        macrostring = string.Format("{0},{1}", prefix, LOCATION_SITE_NAME);
                        break;
                    case 9:
                        macrostring = string.Format("{0},{1}", prefix, LOCATION_DISCOVERY_ID);
                        break;
                    case 10:
                        macrostring = string.Format("{0},{1}", prefix, LOCATION_VIRTUAL_DID);
                        break;
                }
            }
        }

        /// <summary>
        /// Reports the fixed command-payload width as a decimal string, from the sum of the
        /// MaxParameterSize values.
        /// </summary>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Eight 50-wide fields, plus 100, plus 11, plus 0 for ID, total 511, so payloadLength
            // becomes "511".
            UInt32 length = LOCATION_COUNTRY_MaxParameterSize +
            LOCATION_STATE_MaxParameterSize +
            LOCATION_CITY_MaxParameterSize +
            LOCATION_COMPANY_MaxParameterSize +
            LOCATION_BUILDING_MaxParameterSize +
            LOCATION_ROOM_MaxParameterSize +
            LOCATION_REGION_MaxParameterSize +
            LOCATION_SITE_NAME_MaxParameterSize +
            LOCATION_DISCOVERY_ID_MaxParameterSize +
            LOCATION_VIRTUAL_DID_MaxParameterSize +
            ID_MaxParameterSize ;
            payloadLength = string.Format("{0}", length);
        }

         /// <summary>
         /// Appends the ten values back to back, with no separators or padding. For
         /// SetEPACommandPayload to split the result correctly, each value must already fill its
         /// full fixed width.
         /// </summary>
         public virtual void GetEPACommandPayload(ref string payload)
        {

            // Appended onto whatever the caller passed in. A null payload is treated as empty.
            payload += LOCATION_COUNTRY;
            payload += LOCATION_STATE;
            payload += LOCATION_CITY;
            payload += LOCATION_COMPANY;
            payload += LOCATION_BUILDING;
            payload += LOCATION_ROOM;
            payload += LOCATION_REGION;
            payload += LOCATION_SITE_NAME;
            payload += LOCATION_DISCOVERY_ID;
            payload += LOCATION_VIRTUAL_DID;
       }


        /// <summary>
        /// Splits a fixed-width string into the ten fields, reading at least 511 characters.
        /// Country is at positions 0–49 and state at 50–99, up through site name at 350–399,
        /// discovery ID at 400–499 and virtual DID at 500–510.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int position = 0;
            // Substring throws ArgumentOutOfRangeException when the input is too short for a
            // slice. That exception is not caught here, and the fields already assigned keep their
            // new values.
            LOCATION_COUNTRY = payload.Substring(position, (int)LOCATION_COUNTRY_MaxParameterSize);
            position += (int)LOCATION_COUNTRY_MaxParameterSize;
            LOCATION_STATE = payload.Substring(position, (int)LOCATION_STATE_MaxParameterSize);
            position += (int)LOCATION_STATE_MaxParameterSize;
            LOCATION_CITY = payload.Substring(position, (int)LOCATION_CITY_MaxParameterSize);
            position += (int)LOCATION_CITY_MaxParameterSize;
            LOCATION_COMPANY = payload.Substring(position, (int)LOCATION_COMPANY_MaxParameterSize);
            position += (int)LOCATION_COMPANY_MaxParameterSize;
            LOCATION_BUILDING = payload.Substring(position, (int)LOCATION_BUILDING_MaxParameterSize);
            position += (int)LOCATION_BUILDING_MaxParameterSize;
            LOCATION_ROOM = payload.Substring(position, (int)LOCATION_ROOM_MaxParameterSize);
            position += (int)LOCATION_ROOM_MaxParameterSize;
            LOCATION_REGION = payload.Substring(position, (int)LOCATION_REGION_MaxParameterSize);
            position += (int)LOCATION_REGION_MaxParameterSize;
            LOCATION_SITE_NAME = payload.Substring(position, (int)LOCATION_SITE_NAME_MaxParameterSize);
            position += (int)LOCATION_SITE_NAME_MaxParameterSize;
            LOCATION_DISCOVERY_ID = payload.Substring(position, (int)LOCATION_DISCOVERY_ID_MaxParameterSize);
            position += (int)LOCATION_DISCOVERY_ID_MaxParameterSize;
            // Slices are assigned without trimming, so padding characters become part of the
            // stored value. Each slice is exactly the field's maximum length, so the setter
            // accepts it.
            LOCATION_VIRTUAL_DID = payload.Substring(position, (int)LOCATION_VIRTUAL_DID_MaxParameterSize);
            position += (int)LOCATION_VIRTUAL_DID_MaxParameterSize;
        }
        #endregion


        #endregion

        #region Protected Methods
        /// <summary>
        /// Rejects null and strings over 50 characters. In the Min comparison, int Length and uint
        /// Min are both widened to long, and Length is never negative, so an empty string passes.
        /// </summary>
        protected bool IsValidLOCATION_COUNTRY(string location_country)
        {
            bool isValid = true;
            // The same rule applies to each validator below, each with its own limit. For example,
            // a 50-character country passes and a 51-character one fails.
            if ((location_country == null) || (location_country.Length < LOCATION_COUNTRY_Min) || (location_country.Length > LOCATION_COUNTRY_Max))
                isValid = false;
                           return isValid;
        }

        protected bool IsValidLOCATION_STATE(string location_state)
        {
            bool isValid = true;
            if ((location_state == null) || (location_state.Length < LOCATION_STATE_Min) || (location_state.Length > LOCATION_STATE_Max))
                isValid = false;
                           return isValid;
        }

        protected bool IsValidLOCATION_CITY(string location_city)
        {
            bool isValid = true;
            if ((location_city == null) || (location_city.Length < LOCATION_CITY_Min) || (location_city.Length > LOCATION_CITY_Max))
                isValid = false;
                           return isValid;
        }

        protected bool IsValidLOCATION_COMPANY(string location_company)
        {
            bool isValid = true;
            if ((location_company == null) || (location_company.Length < LOCATION_COMPANY_Min) || (location_company.Length > LOCATION_COMPANY_Max))
                isValid = false;
                           return isValid;
        }

        protected bool IsValidLOCATION_BUILDING(string location_building)
        {
            bool isValid = true;
            if ((location_building == null) || (location_building.Length < LOCATION_BUILDING_Min) || (location_building.Length > LOCATION_BUILDING_Max))
                isValid = false;
                           return isValid;
        }

        protected bool IsValidLOCATION_ROOM(string location_room)
        {
            bool isValid = true;
            if ((location_room == null) || (location_room.Length < LOCATION_ROOM_Min) || (location_room.Length > LOCATION_ROOM_Max))
                isValid = false;
                           return isValid;
        }

        protected bool IsValidLOCATION_REGION(string location_region)
        {
            bool isValid = true;
            if ((location_region == null) || (location_region.Length < LOCATION_REGION_Min) || (location_region.Length > LOCATION_REGION_Max))
                isValid = false;
                           return isValid;
        }

        protected bool IsValidLOCATION_SITE_NAME(string location_site_name)
        {
            bool isValid = true;
            if ((location_site_name == null) || (location_site_name.Length < LOCATION_SITE_NAME_Min) || (location_site_name.Length > LOCATION_SITE_NAME_Max))
                isValid = false;
                           return isValid;
        }

        protected bool IsValidLOCATION_DISCOVERY_ID(string location_discovery_id)
        {
            bool isValid = true;
            // Here the upper limit is 100 characters.
            if ((location_discovery_id == null) || (location_discovery_id.Length < LOCATION_DISCOVERY_ID_Min) || (location_discovery_id.Length > LOCATION_DISCOVERY_ID_Max))
                isValid = false;
                           return isValid;
        }

        protected bool IsValidLOCATION_VIRTUAL_DID(string location_virtual_did)
        {
            bool isValid = true;
            // Here the upper limit is 11 characters.
            if ((location_virtual_did == null) || (location_virtual_did.Length < LOCATION_VIRTUAL_DID_Min) || (location_virtual_did.Length > LOCATION_VIRTUAL_DID_Max))
                isValid = false;
                           return isValid;
        }




        /// <summary>
        /// Accepts an ID inside [ID_Min, ID_Max] that lies on the ID_Increment grid counted from
        /// ID_Min. ID_Max itself is accepted even when it falls off that grid.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool isValid = true;
            // Values outside the range are rejected outright. The ID setter clamps before calling
            // this check, so its calls never fail here.
            if ((id < ID_Min) || (id > ID_Max))
            {
                isValid = false;
            }
            else
            {
                // With ID_Increment equal to 1, the remainder is always 0, so every in-range value
                // passes this step.
                if ((id - ID_Min) % ID_Increment != 0)
                {
                    // If the increment were larger, a value off the grid would still be valid when
                    // it equals ID_Max. This lets a clamped maximum be stored.
                    if (id != ID_Max) { isValid = false; }
                }
            }
            return isValid;
        }

        
        #endregion

        #region INotifyPropertyChanged implementation
        /// <summary>
        /// Raised by every accepted property assignment, with the property's own name as the
        /// argument.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The delegate is copied to a local before the null check. An unsubscribe from another
            // thread between the check and the call then cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
