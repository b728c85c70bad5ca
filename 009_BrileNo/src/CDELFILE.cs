using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace BrileNo
{
   // <summary>
    // <b>Generic Properties:</b>
    // <br />CDELFILE is a generic class. Which means that most functionality of the class is independent of the object it contains.
    // <br />The generic properties are common properties shared by all generic CDELFILE classes. The values of these generic properties
    // are different for each object and are accessed or set by properties within this class. GetPropertyData, SetPropertyData, GetNodePropertyData... 
    // and SetNodePropertyData are available to access or set any property without knowing the property explicitly.
    // <br />- ArrayCount: Number of array entries in the Property.
    // <br />- Description: Description of the property.
    // <br />- ID: Identifies the actual instance of this object.
    // <br />- LocalObject: Determines whether or not this is a local object or one that exists on other nodes in a route.
    // <br />- Max: Maximum Value of the Property.
    // <br />- MaxParameterSize: Is the maximum payload size of this property as an ascii string when using the protocol with RoomR on the Ethernet
    // <br />- Min: Minimum Value of the Property.
    // <br />- ParameterNumber: Is the parameter number (order within the payload for the object) of this property as an ascii string when using the protocol with RoomR on the Ethernet
    // <br />- PropertyID: Unique ID associated with the property (unique within all objects of the device, not within the object).
    // <br />- ReadOnly: Determines whether or not the property is a read-only property.
    // 
    // <br />
    // <br />
    // <b>Object Specific Properties:</b>
    // <br />The object specific properties are unique to each object and represent the actual requirements of the protocol for the CDELFILE object.
    // <br />- CDELFILE.DELFILE_BXN.get;CDELFILE.DELFILE_BXN.set: Box Number.
    // <br />- CDELFILE.DELFILE_FT.get;CDELFILE.DELFILE_FT.set: File Type.
    // <br />- CDELFILE.DELFILE_MSGL.get;CDELFILE.DELFILE_MSGL.set: File Name Length.
    // <br />- CDELFILE.DELFILE_MSG.get;CDELFILE.DELFILE_MSG.set: File Name.
    // <br />- CDELFILE.ID.get;CDELFILE.ID.set: .
    // <br />
    // <br />
    // <b>Object Specific Methods:</b>
    // <br />The object specific methods are unique to each object and represent the actual requirements of the protocol for the CDELFILE object.
    // </summary>
    public class CDELFILE : IDELFILE, INotifyPropertyChanged
    {
        //******************************************************************
        // Private Variables - Start
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Auto)]
        private struct   SDELFILE
        {
            /// <summary>
            /// Holds the raw values only. The binary layout is written field by field in
            /// GetPayloadData and is not taken from this struct's memory layout.
            /// </summary>
            public decimal DELFILE_BXN;
            public decimal DELFILE_FT;
            public decimal DELFILE_MSGL;
            public string DELFILE_MSG;
            public uint ID;
        };

        /// <summary>
        /// A value-type field, so it is never null. Until the constructor runs, every member is
        /// zero and DELFILE_MSG is null.
        /// </summary>
        private SDELFILE _DELFILE;
        // Private Variables - End
        //******************************************************************

        //******************************************************************
        // Constructor - Start
        public CDELFILE()
        {
            // Gives the string field a non-null value before SetDefaultValues runs, including any
            // override of it that does not set DELFILE_MSG.
            _DELFILE.DELFILE_MSG = string.Empty;

            SetDefaultValues();
        }

        /// <summary>
        /// Chains to the default constructor so the defaults are in place first. The copied values
        /// then pass through the setters and are clamped and validated again. A null source throws
        /// in SetValues.
        /// </summary>
        public CDELFILE(CDELFILE delfile) : this()
        {
            SetValues(delfile);
        }
        // Constructor - End
        //******************************************************************

        //******************************************************************
        // Destructor - Start
        ~CDELFILE()
        {
        }
        // Destructor - End
        //******************************************************************


        //******************************************************************
        // Property: DELFILE_BXN - Start
        // <summary>
        // <b>Property Name:</b> DELFILE_BXN<br />
        // <b>Description:</b> Box Number
        // <br />
        // (DELFILE_BXN is a decimal)
        // </summary>
        public decimal DELFILE_BXN
        {
            get
            {
                return _DELFILE.DELFILE_BXN;
            }

            // Out-of-range input is pinned to -999..9999, not rejected. A value that is off the
            // 0.01 step (for example 12.345) fails validation and is dropped silently: the old
            // value stays and no PropertyChanged is raised.
            set
            {
                decimal newData = value;
                if (newData > (decimal)9999.00) newData = (decimal)9999.00;
                if (newData < (decimal)-999.00) newData = (decimal)-999.00;

                if (IsValidDELFILE_BXN(newData))
                {
                    _DELFILE.DELFILE_BXN = newData;
                    OnPropertyChanged("DELFILE_BXN");
                }
            }
        }
        // Property: DELFILE_BXN - End
        //******************************************************************


        //******************************************************************
        // Property: DELFILE_FT - Start
        // <summary>
        // <b>Property Name:</b> DELFILE_FT<br />
        // <b>Description:</b> File Type
        // <br />
        // (DELFILE_FT is a decimal)
        // </summary>
        public decimal DELFILE_FT
        {
            get
            {
                return _DELFILE.DELFILE_FT;
            }

            // Pinned to -9..99. An off-step value such as 1.005 is dropped silently, keeping the
            // old value, and raises no event.
            set
            {
                decimal newData = value;
                if (newData > (decimal)99.00) newData = (decimal)99.00;
                if (newData < (decimal)-9.00) newData = (decimal)-9.00;

                if (IsValidDELFILE_FT(newData))
                {
                    _DELFILE.DELFILE_FT = newData;
                    OnPropertyChanged("DELFILE_FT");
                }
            }
        }
        // Property: DELFILE_FT - End
        //******************************************************************


        //******************************************************************
        // Property: DELFILE_MSGL - Start
        // <summary>
        // <b>Property Name:</b> DELFILE_MSGL<br />
        // <b>Description:</b> File Name Length
        // <br />
        // (DELFILE_MSGL is a decimal)
        // </summary>
        public decimal DELFILE_MSGL
        {
            get
            {
                return _DELFILE.DELFILE_MSGL;
            }

            // Same range and step as DELFILE_BXN. Nothing here ties this value to
            // DELFILE_MSG.Length.
            set
            {
                decimal newData = value;
                if (newData > (decimal)9999.00) newData = (decimal)9999.00;
                if (newData < (decimal)-999.00) newData = (decimal)-999.00;

                if (IsValidDELFILE_MSGL(newData))
                {
                    _DELFILE.DELFILE_MSGL = newData;
                    OnPropertyChanged("DELFILE_MSGL");
                }
            }
        }
        // Property: DELFILE_MSGL - End
        //******************************************************************


        //******************************************************************
        // Property: DELFILE_MSG - Start
        // <summary>
        // <b>Property Name:</b> DELFILE_MSG<br />
        // <b>Description:</b> File Name
        // <br />
        // (DELFILE_MSG is a string)<br />
        // <br />
        // <b>Array Count:</b> 1<br />
        // See <see cref="DELFILE_MSG_ArrayCount" />
        // </summary>
        public string DELFILE_MSG
        {
            get
            {
                return _DELFILE.DELFILE_MSG;
            }

            // Null, or a string longer than 8192 characters (DELFILE_MSG_Max, 0x2000), is dropped
            // silently. The previous name stays and no event fires.
            set
            {
                string newData = value;
                if (IsValidDELFILE_MSG(newData))
                {
                    _DELFILE.DELFILE_MSG = newData;
                    OnPropertyChanged("DELFILE_MSG");
                }
            }
        }
        // Property: DELFILE_MSG - End
        //******************************************************************


        //******************************************************************
        // Property: ID - Start
        // <summary>
        // <b>Property Name:</b> ID<br />
        // <b>Description:</b> 
        // <br />
        // (ID is a uint)
        // </summary>
        public uint ID
        {
            get
            {
                return _DELFILE.ID;
            }

            // Values above 0xFFFFFF00 are pinned to 0xFFFFFF00, so the top 255 uint values can
            // never be stored.
            set
            {
                uint newData = value;
                if (newData > 0xffffff00) newData = 0xffffff00;
                if (newData < 0x00000000) newData = 0x00000000;

                if (IsValidID(newData))
                {
                    _DELFILE.ID = newData;
                    OnPropertyChanged("ID");
                }
            }
        }
        // Property: ID - End
        //******************************************************************


        //******************************************************************
        // Protocol Constraints - Start

        /// <summary>
        /// Maximum Value Allowed<br />
        /// See <see cref="DELFILE_BXN" /><br />
        /// Static Property: DELFILE_BXN_Max
        /// </summary>
        public static decimal     DELFILE_BXN_Max                     { get    { return (decimal)9999.00;                                       } }
        /// <summary>
        /// Minimum Value Allowed<br />
        /// See <see cref="DELFILE_BXN" /><br />
        /// Static Property: DELFILE_BXN_Min
        /// </summary>
        public static decimal     DELFILE_BXN_Min                     { get    { return (decimal)-999.00;                                       } }
        /// <summary>
        /// Default Value<br />
        /// See <see cref="DELFILE_BXN" /><br />
        /// Static Property: DELFILE_BXN_Default
        /// </summary>
        public static decimal     DELFILE_BXN_Default                 { get    { return (decimal)0.0;                                           } }
        /// <summary>
        /// Increment Value Allowed - Value must be an even increment of this value.
        /// <br />See <see cref="DELFILE_BXN" /><br />
        /// Static Property: DELFILE_BXN_Increment
        /// </summary>
        public static decimal     DELFILE_BXN_Increment               { get    { return (decimal)0.01;                                          } }
        /// <summary>
        /// Number of Digits - Specifies the number of digits to use after the decimal place when a conversion to floating point is required.
        /// <br />See <see cref="DELFILE_BXN" /><br />
        /// Static Property: DELFILE_BXN_Precision
        /// </summary>
        public static byte        DELFILE_BXN_Precision               { get    { return 1;                                                      } }
        /// <summary>
        /// Specifies whether or not this CDELFILE.DELFILE_BXN only responds to get requests and not set requests.
        /// <br />See <see cref="DELFILE_BXN" /><br />
        /// Static Property: DELFILE_BXN_ReadOnly
        /// </summary>
        public static bool        DELFILE_BXN_ReadOnly                { get    { return false;                                                  } }
        /// <summary>
        /// Number of Array Entries (zero based<br />
        /// See <see cref="DELFILE_BXN" /><br />
        /// Static Property: DELFILE_BXN_ArrayCount
        /// </summary>
        public static uint        DELFILE_BXN_ArrayCount              { get    { return 0;                                                      } }
        /// <summary>
        /// Description of the Property<br />
        /// See <see cref="DELFILE_BXN" /><br />
        /// Static Property: DELFILE_BXN_Description
        /// </summary>
        public static string      DELFILE_BXN_Description             { get    { return "Box Number";                                           } }
        /// <summary>
        /// Parameter number for this Property<br />
        /// See <see cref="DELFILE_BXN" /><br />
        /// Static Property: DELFILE_BXN_ParameterNumber
        /// </summary>
        public static uint        DELFILE_BXN_ParameterNumber         { get    { return 0;                                                      } }
        /// <summary>
        /// Parameter size of the property.
        /// <br />See <see cref="DELFILE_BXN" /><br />
        /// Static Property: DELFILE_BXN_MaxParameterSize
        /// </summary>
        public static uint        DELFILE_BXN_MaxParameterSize        { get    { return 4;                                                      } }
        /// <summary>
        /// Property ID used with the packet protocol to identify this property.
        /// That is it is unique for every property in the system not just this object.
        /// <br />See <see cref="DELFILE_BXN" /><br />
        /// Static Property: DELFILE_BXN_PropertyID
        /// </summary>
        public static uint        DELFILE_BXN_PropertyID              { get    { return 0X00000108;                                             } }

        /// <summary>
        /// Maximum Value Allowed<br />
        /// See <see cref="DELFILE_FT" /><br />
        /// Static Property: DELFILE_FT_Max
        /// </summary>
        public static decimal     DELFILE_FT_Max                      { get    { return (decimal)99.00;                                         } }
        /// <summary>
        /// Minimum Value Allowed<br />
        /// See <see cref="DELFILE_FT" /><br />
        /// Static Property: DELFILE_FT_Min
        /// </summary>
        public static decimal     DELFILE_FT_Min                      { get    { return (decimal)-9.00;                                         } }
        /// <summary>
        /// Default Value<br />
        /// See <see cref="DELFILE_FT" /><br />
        /// Static Property: DELFILE_FT_Default
        /// </summary>
        public static decimal     DELFILE_FT_Default                  { get    { return (decimal)0.0;                                           } }
        /// <summary>
        /// Increment Value Allowed - Value must be an even increment of this value.
        /// <br />See <see cref="DELFILE_FT" /><br />
        /// Static Property: DELFILE_FT_Increment
        /// </summary>
        public static decimal     DELFILE_FT_Increment                { get    { return (decimal)0.01;                                          } }
        /// <summary>
        /// Number of Digits - Specifies the number of digits to use after the decimal place when a conversion to floating point is required.
        /// <br />See <see cref="DELFILE_FT" /><br />
        /// Static Property: DELFILE_FT_Precision
        /// </summary>
        public static byte        DELFILE_FT_Precision                { get    { return 1;                                                      } }
        /// <summary>
        /// Specifies whether or not this CDELFILE.DELFILE_FT only responds to get requests and not set requests.
        /// <br />See <see cref="DELFILE_FT" /><br />
        /// Static Property: DELFILE_FT_ReadOnly
        /// </summary>
        public static bool        DELFILE_FT_ReadOnly                 { get    { return false;                                                  } }
        /// <summary>
        /// Number of Array Entries (zero based<br />
        /// See <see cref="DELFILE_FT" /><br />
        /// Static Property: DELFILE_FT_ArrayCount
        /// </summary>
        public static uint        DELFILE_FT_ArrayCount               { get    { return 0;                                                      } }
        /// <summary>
        /// Description of the Property<br />
        /// See <see cref="DELFILE_FT" /><br />
        /// Static Property: DELFILE_FT_Description
        /// </summary>
        public static string      DELFILE_FT_Description              { get    { return "File Type";                                            } }
        /// <summary>
        /// Parameter number for this Property<br />
        /// See <see cref="DELFILE_FT" /><br />
        /// Static Property: DELFILE_FT_ParameterNumber
        /// </summary>
        public static uint        DELFILE_FT_ParameterNumber          { get    { return 1;                                                      } }
        /// <summary>
        /// Parameter size of the property.
        /// <br />See <see cref="DELFILE_FT" /><br />
        /// Static Property: DELFILE_FT_MaxParameterSize
        /// </summary>
        public static uint        DELFILE_FT_MaxParameterSize         { get    { return 2;                                                      } }
        /// <summary>
        /// Property ID used with the packet protocol to identify this property.
        /// That is it is unique for every property in the system not just this object.
        /// <br />See <see cref="DELFILE_FT" /><br />
        /// Static Property: DELFILE_FT_PropertyID
        /// </summary>
        public static uint        DELFILE_FT_PropertyID               { get    { return 0X00000109;                                             } }

        /// <summary>
        /// Maximum Value Allowed<br />
        /// See <see cref="DELFILE_MSGL" /><br />
        /// Static Property: DELFILE_MSGL_Max
        /// </summary>
        public static decimal     DELFILE_MSGL_Max                    { get    { return (decimal)9999.00;                                       } }
        /// <summary>
        /// Minimum Value Allowed<br />
        /// See <see cref="DELFILE_MSGL" /><br />
        /// Static Property: DELFILE_MSGL_Min
        /// </summary>
        public static decimal     DELFILE_MSGL_Min                    { get    { return (decimal)-999.00;                                       } }
        /// <summary>
        /// Default Value<br />
        /// See <see cref="DELFILE_MSGL" /><br />
        /// Static Property: DELFILE_MSGL_Default
        /// </summary>
        public static decimal     DELFILE_MSGL_Default                { get    { return (decimal)0.0;                                           } }
        /// <summary>
        /// Increment Value Allowed - Value must be an even increment of this value.
        /// <br />See <see cref="DELFILE_MSGL" /><br />
        /// Static Property: DELFILE_MSGL_Increment
        /// </summary>
        public static decimal     DELFILE_MSGL_Increment              { get    { return (decimal)0.01;                                          } }
        /// <summary>
        /// Number of Digits - Specifies the number of digits to use after the decimal place when a conversion to floating point is required.
        /// <br />See <see cref="DELFILE_MSGL" /><br />
        /// Static Property: DELFILE_MSGL_Precision
        /// </summary>
        public static byte        DELFILE_MSGL_Precision              { get    { return 1;                                                      } }
        /// <summary>
        /// Specifies whether or not this CDELFILE.DELFILE_MSGL only responds to get requests and not set requests.
        /// <br />See <see cref="DELFILE_MSGL" /><br />
        /// Static Property: DELFILE_MSGL_ReadOnly
        /// </summary>
        public static bool        DELFILE_MSGL_ReadOnly               { get    { return false;                                                  } }
        /// <summary>
        /// Number of Array Entries (zero based<br />
        /// See <see cref="DELFILE_MSGL" /><br />
        /// Static Property: DELFILE_MSGL_ArrayCount
        /// </summary>
        public static uint        DELFILE_MSGL_ArrayCount             { get    { return 0;                                                      } }
        /// <summary>
        /// Description of the Property<br />
        /// See <see cref="DELFILE_MSGL" /><br />
        /// Static Property: DELFILE_MSGL_Description
        /// </summary>
        public static string      DELFILE_MSGL_Description            { get    { return "File Name Length";                                     } }
        /// <summary>
        /// Parameter number for this Property<br />
        /// See <see cref="DELFILE_MSGL" /><br />
        /// Static Property: DELFILE_MSGL_ParameterNumber
        /// </summary>
        public static uint        DELFILE_MSGL_ParameterNumber        { get    { return 2;                                                      } }
        /// <summary>
        /// Parameter size of the property.
        /// <br />See <see cref="DELFILE_MSGL" /><br />
        /// Static Property: DELFILE_MSGL_MaxParameterSize
        /// </summary>
        public static uint        DELFILE_MSGL_MaxParameterSize       { get    { return 4;                                                      } }
        /// <summary>
        /// Property ID used with the packet protocol to identify this property.
        /// That is it is unique for every property in the system not just this object.
        /// <br />See <see cref="DELFILE_MSGL" /><br />
        /// Static Property: DELFILE_MSGL_PropertyID
        /// </summary>
        public static uint        DELFILE_MSGL_PropertyID             { get    { return 0X0000010A;                                             } }

        /// <summary>
        /// Maximum Value Allowed<br />
        /// See <see cref="DELFILE_MSG" /><br />
        /// Static Property: DELFILE_MSG_Max
        /// </summary>
        public static uint        DELFILE_MSG_Max                     { get    { return 0x00002000;                                             } }
        /// <summary>
        /// Minimum Value Allowed<br />
        /// See <see cref="DELFILE_MSG" /><br />
        /// Static Property: DELFILE_MSG_Min
        /// </summary>
        public static uint        DELFILE_MSG_Min                     { get    { return 0x00000000;                                             } }
        /// <summary>
        /// Default Value<br />
        /// See <see cref="DELFILE_MSG" /><br />
        /// Static Property: DELFILE_MSG_Default
        /// </summary>
        public static uint        DELFILE_MSG_Default                 { get    { return 0x00000000;                                             } }
        /// <summary>
        /// Increment Value Allowed - Value must be an even increment of this value.
        /// <br />See <see cref="DELFILE_MSG" /><br />
        /// Static Property: DELFILE_MSG_Increment
        /// </summary>
        public static uint        DELFILE_MSG_Increment               { get    { return 1;                                                      } }
        /// <summary>
        /// Number of Digits - Specifies the number of digits to use after the decimal place when a conversion to floating point is required.
        /// <br />See <see cref="DELFILE_MSG" /><br />
        /// Static Property: DELFILE_MSG_Precision
        /// </summary>
        public static byte        DELFILE_MSG_Precision               { get    { return 1;                                                      } }
        /// <summary>
        /// Specifies whether or not this CDELFILE.DELFILE_MSG only responds to get requests and not set requests.
        /// <br />See <see cref="DELFILE_MSG" /><br />
        /// Static Property: DELFILE_MSG_ReadOnly
        /// </summary>
        public static bool        DELFILE_MSG_ReadOnly                { get    { return false;                                                  } }
        /// <summary>
        /// Number of Array Entries (zero based<br />
        /// See <see cref="DELFILE_MSG" /><br />
        /// Static Property: DELFILE_MSG_ArrayCount
        /// </summary>
        public static uint        DELFILE_MSG_ArrayCount              { get    { return 0;                                                      } }
        /// <summary>
        /// Description of the Property<br />
        /// See <see cref="DELFILE_MSG" /><br />
        /// Static Property: DELFILE_MSG_Description
        /// </summary>
        public static string      DELFILE_MSG_Description             { get    { return "File Name";                                            } }
        /// <summary>
        /// Parameter number for this Property<br />
        /// See <see cref="DELFILE_MSG" /><br />
        /// Static Property: DELFILE_MSG_ParameterNumber
        /// </summary>
        public static uint        DELFILE_MSG_ParameterNumber         { get    { return 3;                                                      } }
        /// <summary>
        /// Parameter size of the property.
        /// <br />See <see cref="DELFILE_MSG" /><br />
        /// Static Property: DELFILE_MSG_MaxParameterSize
        /// </summary>
        public static uint        DELFILE_MSG_MaxParameterSize        { get    { return 0;                                                      } }
        /// <summary>
        /// Property ID used with the packet protocol to identify this property.
        /// That is it is unique for every property in the system not just this object.
        /// <br />See <see cref="DELFILE_MSG" /><br />
        /// Static Property: DELFILE_MSG_PropertyID
        /// </summary>
        public static uint        DELFILE_MSG_PropertyID              { get    { return 0X0000010B;                                             } }

        /// <summary>
        /// Maximum Value Allowed<br />
        /// See <see cref="ID" /><br />
        /// Static Property: ID_Max
        /// </summary>
        public static uint        ID_Max                              { get    { return 0xffffff00;                                             } }
        /// <summary>
        /// Minimum Value Allowed<br />
        /// See <see cref="ID" /><br />
        /// Static Property: ID_Min
        /// </summary>
        public static uint        ID_Min                              { get    { return 0x00000000;                                             } }
        /// <summary>
        /// Default Value<br />
        /// See <see cref="ID" /><br />
        /// Static Property: ID_Default
        /// </summary>
        public static uint        ID_Default                          { get    { return 0x00000000;                                             } }
        /// <summary>
        /// Increment Value Allowed - Value must be an even increment of this value.
        /// <br />See <see cref="ID" /><br />
        /// Static Property: ID_Increment
        /// </summary>
        public static uint        ID_Increment                        { get    { return 1;                                                      } }
        /// <summary>
        /// Number of Digits - Specifies the number of digits to use after the decimal place when a conversion to floating point is required.
        /// <br />See <see cref="ID" /><br />
        /// Static Property: ID_Precision
        /// </summary>
        public static byte        ID_Precision                        { get    { return 1;                                                      } }
        /// <summary>
        /// Specifies whether or not this CDELFILE.ID only responds to get requests and not set requests.
        /// <br />See <see cref="ID" /><br />
        /// Static Property: ID_ReadOnly
        /// </summary>
        public static bool        ID_ReadOnly                         { get    { return false;                                                  } }
        /// <summary>
        /// Number of Array Entries (zero based<br />
        /// See <see cref="ID" /><br />
        /// Static Property: ID_ArrayCount
        /// </summary>
        public static uint        ID_ArrayCount                       { get    { return 0;                                                      } }
        /// <summary>
        /// Description of the Property<br />
        /// See <see cref="ID" /><br />
        /// Static Property: ID_Description
        /// </summary>
        public static string      ID_Description                      { get    { return "";                                                     } }
        /// <summary>
        /// Parameter number for this Property<br />
        /// See <see cref="ID" /><br />
        /// Static Property: ID_ParameterNumber
        /// </summary>
        public static uint        ID_ParameterNumber                  { get    { return 0;                                                      } }
        /// <summary>
        /// Parameter size of the property.
        /// <br />See <see cref="ID" /><br />
        /// Static Property: ID_MaxParameterSize
        /// </summary>
        public static uint        ID_MaxParameterSize                 { get    { return 0;                                                      } }
        /// <summary>
        /// Property ID used with the packet protocol to identify this property.
        /// That is it is unique for every property in the system not just this object.
        /// <br />See <see cref="ID" /><br />
        /// Static Property: ID_PropertyID
        /// </summary>
        public static uint        ID_PropertyID                       { get    { return 0X0000011E;                                             } }


        // Protocol Constraints - End
        //******************************************************************

        //******************************************************************
        // Methods - Start
        public virtual void SetDefaultValues()
        {
            // Each assignment goes through its setter, so PropertyChanged fires once per property.
            // Zero and the empty string pass every validator.
            DELFILE_BXN = (decimal)0.0;
            DELFILE_FT = (decimal)0.0;
            DELFILE_MSGL = (decimal)0.0;
            DELFILE_MSG = "";
            ID = 0;
        }

        /// <summary>
        /// Copies through the setters, not the struct, so handlers on this object see one change
        /// event per property.
        /// </summary>
        public void SetValues(CDELFILE delfile)
        {
            DELFILE_BXN = delfile.DELFILE_BXN;
            DELFILE_FT = delfile.DELFILE_FT;
            DELFILE_MSGL = delfile.DELFILE_MSGL;
            DELFILE_MSG = delfile.DELFILE_MSG;
            ID = delfile.ID;
        }

        /// <summary>
        /// Compares stored values field by field. The string comparison is by value and ordinal.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is CDELFILE &&
                   _DELFILE.DELFILE_BXN == ((CDELFILE)other)._DELFILE.DELFILE_BXN &&
                   _DELFILE.DELFILE_FT == ((CDELFILE)other)._DELFILE.DELFILE_FT &&
                   _DELFILE.DELFILE_MSGL == ((CDELFILE)other)._DELFILE.DELFILE_MSGL &&
                   _DELFILE.DELFILE_MSG == ((CDELFILE)other)._DELFILE.DELFILE_MSG &&
                   _DELFILE.ID == ((CDELFILE)other)._DELFILE.ID
                   ;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + _DELFILE.DELFILE_BXN.GetHashCode();
                hash = hash * 31 + _DELFILE.DELFILE_FT.GetHashCode();
                hash = hash * 31 + _DELFILE.DELFILE_MSGL.GetHashCode();
                hash = hash * 31 + (_DELFILE.DELFILE_MSG == null ? 0 : _DELFILE.DELFILE_MSG.GetHashCode());
                hash = hash * 31 + _DELFILE.ID.GetHashCode();
                return hash;
            }
        }

        public virtual bool IsValid()
        {
            return IsValidDELFILE_BXN(_DELFILE.DELFILE_BXN) == true ||
                   IsValidDELFILE_FT(_DELFILE.DELFILE_FT) == true ||
                   IsValidDELFILE_MSGL(_DELFILE.DELFILE_MSGL) == true ||
                   IsValidDELFILE_MSG(_DELFILE.DELFILE_MSG) == true ||
                   IsValidID(_DELFILE.ID) == true
                   ;
        }

        /// <summary>
        /// Binary layout of payload type 170, the same type SetPayloadData accepts. The layout is
        /// three 16-byte numeric slots, then the file-name sub-payload, then a 4-byte ID. Returns
        /// false if any step throws, and payload may then be partly filled.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retVal = true;

            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.DELFILE, 2);

            try
            {
                uint Index = 0;

                // Built first because its length is needed to size the buffer.
                C1Packet.SPayload DELFILE_MSG_Payload = C1Packet.CreateStringPayload(_DELFILE.DELFILE_MSG, 0);

                // Example: a file-name sub-payload of L bytes gives 16 + 16 + 16 + L + 4 = 52 + L
                // bytes.
                uint PayloadSize = 
                    16u + 
                    16u + 
                    16u + 
                    DELFILE_MSG_Payload.Header.PayloadLength + 
                    4u;

                payload.Payload = new byte[PayloadSize];

                // The float uses the first 4 bytes of its 16-byte slot; the other 12 stay zero
                // from the array allocation. The cast keeps about 7 significant digits, so 9999.99
                // still fits but longer values are rounded. The stride here must match the one in
                // SetPayloadData.
                BitConverter.GetBytes((float)_DELFILE.DELFILE_BXN).CopyTo(payload.Payload, Index);
                Index += 16;

                BitConverter.GetBytes((float)_DELFILE.DELFILE_FT).CopyTo(payload.Payload, Index);
                Index += 16;

                BitConverter.GetBytes((float)_DELFILE.DELFILE_MSGL).CopyTo(payload.Payload, Index);
                Index += 16;

                // The buffer reserves exactly Header.PayloadLength bytes for the sub-payload, and
                // the ID offset relies on that same length.
                C1Packet.PayloadToByteArray(DELFILE_MSG_Payload).CopyTo(payload.Payload, Index);
                Index += DELFILE_MSG_Payload.Header.PayloadLength;

                BitConverter.GetBytes(_DELFILE.ID).CopyTo(payload.Payload, Index);
                Index += 4;

                // Runs last so the header length reflects the completed byte array.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                retVal = false;
            }

            return retVal;

        }

        /// <summary>
        /// Reads the layout written by GetPayloadData. Any other payload type returns false and
        /// changes nothing. A failure part way through leaves the fields read so far already
        /// updated.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool retVal = true;

            if (payload.Header.PayloadType == (ushort)Constants.EDataType.DELFILE)
            {
                try
                {
                    uint Index = 0;

                    // float to decimal keeps at most 7 significant digits. For example, 12.34
                    // comes back as 12.34. The value goes through the setter, so an off-step
                    // result is dropped silently.
                    DELFILE_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)Index);
                    Index += 16;

                    DELFILE_FT = (decimal)BitConverter.ToSingle(payload.Payload, (int)Index);
                    Index += 16;

                    DELFILE_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)Index);
                    Index += 16;

                    // Index is advanced by ref past the sub-payload, which is how the ID offset
                    // after the variable-length name is found.
                    C1Packet.SPayload DELFILE_MSG_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref Index);
                    DELFILE_MSG = Encoding.UTF8.GetString(DELFILE_MSG_Payload.Payload);
                    // With isCopy set, the content is taken but this object keeps its own ID.
                    if (isCopy != true)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)Index);
                    }
                    // Advanced even when the ID is skipped, so the offset stays consistent.
                    Index += 4;
                }
                catch
                {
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
        /// The prefix is "0,&lt;ID&gt;,". For example, ID 5 gives "0,5,".
        /// </summary>
        public virtual void GetEPAConfigString(ref string configString)
        {
            string configBeginning =
                string.Format("{0},{1},",
                            Constants.DELFILE_BlockNumber,
                            ID
                            );

            GetEPAConfigString(configBeginning, ref configString);
        }

        /// <summary>
        /// Appends, never clears, one line per parameter in the form
        /// "&lt;prefix&gt;0,&lt;parameterNumber&gt;,&lt;value&gt;\r\n". With ID 5 and Box Number
        /// 12.5 the first line is "0,5,0,0,12.5\r\n". ID itself is not emitted as a parameter.
        /// Values are formatted with the current culture.
        /// </summary>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            configString += string.Format("{0}{1},{2},{3}\r\n",
                                            configBeginning,                            //  "configBeginning,"
                                            0,                                          //  subBlockID,
                                            DELFILE_BXN_ParameterNumber,                                 //  parameterNumber,
                                            DELFILE_BXN                                                  //  DELFILE_BXN);
                                          );

            configString += string.Format("{0}{1},{2},{3}\r\n",
                                            configBeginning,                            //  "configBeginning,"
                                            0,                                          //  subBlockID,
                                            DELFILE_FT_ParameterNumber,                                 //  parameterNumber,
                                            DELFILE_FT                                                  //  DELFILE_FT);
                                          );

            configString += string.Format("{0}{1},{2},{3}\r\n",
                                            configBeginning,                            //  "configBeginning,"
                                            0,                                          //  subBlockID,
                                            DELFILE_MSGL_ParameterNumber,                                 //  parameterNumber,
                                            DELFILE_MSGL                                                  //  DELFILE_MSGL);
                                          );

            configString += string.Format("{0}{1},{2},{3}\r\n",
                                            configBeginning,                            //  "configBeginning,"
                                            0,                                          //  subBlockID,
                                            DELFILE_MSG_ParameterNumber,                                 //  parameterNumber,
                                            DELFILE_MSG                                                  //  DELFILE_MSG);
                                          );

        }

        /// <summary>
        /// Overwrites configString rather than appending, unlike GetEPAConfigString.
        /// </summary>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            configString =
                String.Format("{0},{1}",
                            Constants.DELFILE_BlockNumber,
                            ID
                            );
        }

        /// <summary>
        /// Only sub-block 0 with parameter numbers 0..3 produces output, in the form
        /// "&lt;prefix&gt;,&lt;value&gt;". Any other combination leaves macrostring unchanged.
        /// </summary>
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string defaultString =
                String.Format("{0},{1},{2},",
                            prefix,                     //  "### WAP_CNFG ###,"
                            subBlockNumber,             //  UniqueID(0),
                            parameterNumber             //  ParameterNumber(5),
                            );

            switch (subBlockNumber)
            {
                case 0:
                    switch (parameterNumber)
                    {
                        case 0: macrostring = String.Format("{0},{1}", prefix, DELFILE_BXN);
                        break;
                        case 1: macrostring = String.Format("{0},{1}", prefix, DELFILE_FT);
                        break;
                        case 2: macrostring = String.Format("{0},{1}", prefix, DELFILE_MSGL);
                        break;
                        case 3: macrostring = String.Format("{0},{1}", prefix, DELFILE_MSG);
                        break;
                    }
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Sum of the fixed widths, 4 + 2 + 4 + 0 + 0 = 10. The file name and ID contribute 0, so
        /// this counts only the three numeric fields.
        /// </summary>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            uint newPayloadLength =
                DELFILE_BXN_MaxParameterSize + 
                DELFILE_FT_MaxParameterSize + 
                DELFILE_MSGL_MaxParameterSize + 
                DELFILE_MSG_MaxParameterSize + 
                ID_MaxParameterSize;

            payloadLength = String.Format("{0}", newPayloadLength);
        }

        /// <summary>
        /// Appends, so the caller must clear the string first. The order and widths must match
        /// SetEPACommandPayload. The file name goes last with no length or terminator, which is why
        /// it can be read back as "the rest of the string". ID is not carried.
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            payload += C1Packet.ConvertNumberToString((double)DELFILE_BXN, DELFILE_BXN_MaxParameterSize, DELFILE_BXN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)DELFILE_FT, DELFILE_FT_MaxParameterSize, DELFILE_FT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)DELFILE_MSGL, DELFILE_MSGL_MaxParameterSize, DELFILE_MSGL.ToString().Length);
            payload += DELFILE_MSG;
        }

        /// <summary>
        /// Reads the three numeric fields in write order, advancing index by ref each time. If
        /// index ends past the string's length, Substring throws ArgumentOutOfRangeException.
        /// Parsed values pass through the setters, so off-range values are pinned and off-step
        /// values are dropped.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            DELFILE_BXN = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, DELFILE_BXN_MaxParameterSize);
            DELFILE_FT = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, DELFILE_FT_MaxParameterSize);
            DELFILE_MSGL = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, DELFILE_MSGL_MaxParameterSize);
            DELFILE_MSG = payload.Substring(index);
        }


        // Methods - End
        //******************************************************************

        //******************************************************************
        // OnPropertyChanged - Start
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised only when a setter actually stores a value. Rejected values raise nothing.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        // OnPropertyChanged - End
        //******************************************************************

        //******************************************************************
        // IsValid - Start

        protected bool IsValidDELFILE_BXN(decimal delfile_bxn)
        {
            // Works in thousandths so the 0.01 step becomes an integer test. Example: 12.34 gives
            // 12340 % 10 = 0 and is valid; 12.345 gives 12345 % 10 = 5 and is invalid.
            // Convert.ToInt64 rounds to the nearest integer, halves to even.
            bool isValidDELFILE_BXN = true;

            // After the setter's clamp the scaled value lies within -999000..9999000, far inside
            // Int64.
            if (Convert.ToInt64(delfile_bxn * 1000) < Convert.ToInt64((decimal)-999.00 * 1000) ||
                Convert.ToInt64(delfile_bxn * 1000) > Convert.ToInt64((decimal)9999.00 * 1000))
            {
                isValidDELFILE_BXN = false;
            }
            else 
            if (Convert.ToInt64(delfile_bxn * 1000) % Convert.ToInt64((decimal)0.01 * 1000) != 0 && delfile_bxn != (decimal)9999.00) 
            {
                isValidDELFILE_BXN = false;
            }

            return isValidDELFILE_BXN;
        }

        /// <summary>
        /// Same scheme as DELFILE_BXN over -9..99. Example: 1.5 gives 1500 % 10 = 0, which is
        /// valid.
        /// </summary>
        protected bool IsValidDELFILE_FT(decimal delfile_ft)
        {
            bool isValidDELFILE_FT = true;

            if (Convert.ToInt64(delfile_ft * 1000) < Convert.ToInt64((decimal)-9.00 * 1000) ||
                Convert.ToInt64(delfile_ft * 1000) > Convert.ToInt64((decimal)99.00 * 1000))
            {
                isValidDELFILE_FT = false;
            }
            else 
            if (Convert.ToInt64(delfile_ft * 1000) % Convert.ToInt64((decimal)0.01 * 1000) != 0 && delfile_ft != (decimal)99.00) 
            {
                isValidDELFILE_FT = false;
            }

            return isValidDELFILE_FT;
        }

        /// <summary>
        /// Same range and step rules as DELFILE_BXN.
        /// </summary>
        protected bool IsValidDELFILE_MSGL(decimal delfile_msgl)
        {
            bool isValidDELFILE_MSGL = true;

            if (Convert.ToInt64(delfile_msgl * 1000) < Convert.ToInt64((decimal)-999.00 * 1000) ||
                Convert.ToInt64(delfile_msgl * 1000) > Convert.ToInt64((decimal)9999.00 * 1000))
            {
                isValidDELFILE_MSGL = false;
            }
            else 
            if (Convert.ToInt64(delfile_msgl * 1000) % Convert.ToInt64((decimal)0.01 * 1000) != 0 && delfile_msgl != (decimal)9999.00) 
            {
                isValidDELFILE_MSGL = false;
            }

            return isValidDELFILE_MSGL;
        }

        /// <summary>
        /// The upper bound of 8192 equals DELFILE_MSG_Max. Null is the only other rejected value.
        /// </summary>
        protected bool IsValidDELFILE_MSG(string delfile_msg)
        {
            bool isValidDELFILE_MSG = true;

            if (delfile_msg == null ||
                delfile_msg.Length < 0 ||
                delfile_msg.Length > 8192)
            {
                isValidDELFILE_MSG = false;
            }

            return isValidDELFILE_MSG;
        }

        protected bool IsValidID(uint id)
        {
            bool isValidID = true;

            if (id < 0x00000000 ||
                id > 0xffffff00)
            {
                isValidID = false;
            }
            else 
            if ((id - 0x00000000) % 1 != 0 && id != 0xffffff00) 
            {
                isValidID = false;
            }

            return isValidID;
        }


        // IsValid - End
        //******************************************************************

    }
}
