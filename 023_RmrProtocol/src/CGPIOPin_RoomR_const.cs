/*
 * Declares the pin's storage and public surface: a private struct holding the seven scalar fields,
 * the location-ID field, constructors, properties whose setters validate before storing and
 * raising PropertyChanged, and static metadata for each parameter. The property IDs exposed here
 * are the keys that GetValue and SetValue switch on. The IsValid methods repeat the limits as
 * literals instead of reading these metadata members, so the two must be edited together. The
 * constructor sets non-null strings before any setter runs, because the setters reject some of the
 * default values.
 */
using System;
using System.ComponentModel;

namespace RmrProtocol
{
    public partial class CGPIOPin : IGPIOPin, INotifyPropertyChanged
    {
        #region CGPIOPin Variables
        
        /// <summary>
        /// Sequential layout with one-byte packing. The wire format is still built field by field
        /// in GetPayloadData and does not depend on this struct's memory layout.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private struct SGPIOPin
	    {
		    public string Name; 		// Min = 0, Max = 256, Default = 
		    public uint ID; 		// Min = 0, Max = 4294967040, Default = 
		    public uint DeviceID; 		// Min = 0, Max = 4294967040, Default = 
		    public string GPIOPort; 		// Min = 1, Max = 1, Default = 
		    public Byte PinNumber; 		// Min = 1, Max = 25, Default = 
		    public uint PhysRoomID; 		// Min = 0, Max = 4294967040, Default = 
		    public ushort GPIOPinType; 		// Min = 0, Max = 65535, Default = 
        }
        
        /// <summary>
        /// Backing store that Equals, IsValid and GetPayloadData read directly. After construction,
        /// only the property setters write to it.
        /// </summary>
        private SGPIOPin _GPIOPin = new SGPIOPin();
        /// <summary>
        /// Created up front so that SetDefaultValues, Equals and GetPayloadData can dereference it
        /// without a null check.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        
        #endregion
        
        
        #region CGPIOPin Methods
        
        /// <summary>
        /// Strings are set directly first because SetDefaultValues goes through the setters, and
        /// the GPIOPort setter rejects "". Without this, GPIOPort would stay null. PinNumber
        /// likewise keeps the struct default 0, which its own setter would refuse.
        /// </summary>
        public CGPIOPin()
        {
            _GPIOPin.Name = String.Empty;
            _GPIOPin.GPIOPort = String.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// Runs the default constructor first, so any source field that fails validation in
        /// SetValues keeps the default set here.
        /// </summary>
        public CGPIOPin(CGPIOPin gpiopin)
            : this()
        {
            SetValues(gpiopin);
        }

        ~CGPIOPin()
        {
        }
        
        #endregion
        
        
        #region CGPIOPin Properties
        
        /// <summary>
        /// Each setter in this region stores the value and raises PropertyChanged only when the
        /// validator accepts it. A rejected value, such as a 300-character name, is dropped with no
        /// exception and no event.
        /// </summary>
        public String Name
        {
            get
            {
                return _GPIOPin.Name;
            }
            set
            {
                if (IsValidName(value))
        		{
            		_GPIOPin.Name = value;
                    OnPropertyChanged("Name");
        		}
            }
        }
        
        /// <summary>
        /// IDs above 4294967040 are dropped; for example, assigning uint.MaxValue leaves the
        /// previous ID in place.
        /// </summary>
        public uint ID
        {
            get
            {
                return _GPIOPin.ID;
            }
            set
            {
                if (IsValidID(value))
        		{
            		_GPIOPin.ID = value;
                    OnPropertyChanged("ID");
        		}
            }
        }
        
        /// <summary>
        /// Same range rule as ID: values above 4294967040 are ignored.
        /// </summary>
        public uint DeviceID
        {
            get
            {
                return _GPIOPin.DeviceID;
            }
            set
            {
                if (IsValidDeviceID(value))
        		{
            		_GPIOPin.DeviceID = value;
                    OnPropertyChanged("DeviceID");
        		}
            }
        }
        
        /// <summary>
        /// Only one-character values are stored; assigning "" or a longer string keeps the old
        /// port.
        /// </summary>
        public String GPIOPort
        {
            get
            {
                return _GPIOPin.GPIOPort;
            }
            set
            {
                if (IsValidGPIOPort(value))
        		{
            		_GPIOPin.GPIOPort = value;
                    OnPropertyChanged("GPIOPort");
        		}
            }
        }
        
        /// <summary>
        /// Only 1 to 25 is stored; 0 and 26 are dropped without an event.
        /// </summary>
        public Byte PinNumber
        {
            get
            {
                return _GPIOPin.PinNumber;
            }
            set
            {
                if (IsValidPinNumber(value))
        		{
            		_GPIOPin.PinNumber = value;
                    OnPropertyChanged("PinNumber");
        		}
            }
        }
        
        /// <summary>
        /// Same range rule as ID: values above 4294967040 are ignored.
        /// </summary>
        public uint PhysRoomID
        {
            get
            {
                return _GPIOPin.PhysRoomID;
            }
            set
            {
                if (IsValidPhysRoomID(value))
        		{
            		_GPIOPin.PhysRoomID = value;
                    OnPropertyChanged("PhysRoomID");
        		}
            }
        }
        
        /// <summary>
        /// Every ushort passes validation, so each assignment stores the value and raises
        /// PropertyChanged.
        /// </summary>
        public ushort GPIOPinType
        {
            get
            {
                return _GPIOPin.GPIOPinType;
            }
            set
            {
                if (IsValidGPIOPinType(value))
        		{
            		_GPIOPin.GPIOPinType = value;
                    OnPropertyChanged("GPIOPinType");
        		}
            }
        }
        
        /// <summary>
        /// Stores whatever it is given, null included, with no validation and no PropertyChanged
        /// event.
        /// </summary>
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }
            set
            {
                _LocationID = value;
            }
        }
        #endregion

        #region Name parameter info
        /// <summary>
        /// The 256 here matches the literal in IsValidName, but changing one does not change the
        /// other.
        /// </summary>
        public static uint Name_Max
        {
            get
            {
                return 256;
            }
        }

        public static uint Name_Min
        {
            get
            {
                return 0;
            }
        }

        public static uint Name_Default
        {
            get
            {
                return 1;
            }
        }

        public static uint Name_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte Name_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// The ReadOnly members in this file all return false, and the setters do not consult them.
        /// </summary>
        public static bool Name_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint Name_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static String Name_Description
        {
            get
            {
                return "Name is the user defined name that will be given to an object.";
            }
        }

        /// <summary>
        /// Used as case 0 in the GetValue and SetValue switches.
        /// </summary>
        public static UInt32 Name_PropertyID
        {
            get
            {
                return 0;
            }
        }


        #endregion

        #region ID parameter info
        /// <summary>
        /// Matches the upper-bound literal 4294967040 in IsValidID.
        /// </summary>
        public static uint ID_Max
        {
            get
            {
                return 4294967040;
            }
        }

        public static uint ID_Min
        {
            get
            {
                return 0;
            }
        }

        public static uint ID_Default
        {
            get
            {
                return 0;
            }
        }

        public static uint ID_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte ID_Precision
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

        public static uint ID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static String ID_Description
        {
            get
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }

        /// <summary>
        /// Key 154 in the GetValue and SetValue switches.
        /// </summary>
        public static UInt32 ID_PropertyID
        {
            get
            {
                return 154;
            }
        }


        #endregion

        #region DeviceID parameter info
        /// <summary>
        /// Same bound as ID_Max and the literal in IsValidDeviceID.
        /// </summary>
        public static uint DeviceID_Max
        {
            get
            {
                return 4294967040;
            }
        }

        public static uint DeviceID_Min
        {
            get
            {
                return 0;
            }
        }

        public static uint DeviceID_Default
        {
            get
            {
                return 0;
            }
        }

        public static uint DeviceID_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte DeviceID_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool DeviceID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint DeviceID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static String DeviceID_Description
        {
            get
            {
                return "Device ID";
            }
        }

        /// <summary>
        /// Key 65792 in the property switches. The remaining pin properties take the consecutive
        /// IDs up to 65796.
        /// </summary>
        public static UInt32 DeviceID_PropertyID
        {
            get
            {
                return 65792;
            }
        }


        #endregion

        #region GPIOPort parameter info
        /// <summary>
        /// Min and max of 1 mirror IsValidGPIOPort, which accepts exactly one character.
        /// </summary>
        public static uint GPIOPort_Max
        {
            get
            {
                return 1;
            }
        }

        public static uint GPIOPort_Min
        {
            get
            {
                return 1;
            }
        }

        public static uint GPIOPort_Default
        {
            get
            {
                return 0;
            }
        }

        public static uint GPIOPort_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte GPIOPort_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool GPIOPort_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint GPIOPort_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static String GPIOPort_Description
        {
            get
            {
                return "GPIO Port, A or B";
            }
        }

        /// <summary>
        /// Key 65793 in the GetValue and SetValue switches.
        /// </summary>
        public static UInt32 GPIOPort_PropertyID
        {
            get
            {
                return 65793;
            }
        }


        #endregion

        #region PinNumber parameter info
        /// <summary>
        /// Typed as byte like the field itself; 1 and 25 mirror the literals in IsValidPinNumber.
        /// </summary>
        public static byte PinNumber_Max
        {
            get
            {
                return 25;
            }
        }

        public static byte PinNumber_Min
        {
            get
            {
                return 1;
            }
        }

        public static byte PinNumber_Default
        {
            get
            {
                return 0;
            }
        }

        public static byte PinNumber_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte PinNumber_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool PinNumber_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint PinNumber_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static String PinNumber_Description
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Key 65794 in the GetValue and SetValue switches.
        /// </summary>
        public static UInt32 PinNumber_PropertyID
        {
            get
            {
                return 65794;
            }
        }


        #endregion

        #region PhysRoomID parameter info
        /// <summary>
        /// Same bound as ID_Max and the literal in IsValidPhysRoomID.
        /// </summary>
        public static uint PhysRoomID_Max
        {
            get
            {
                return 4294967040;
            }
        }

        public static uint PhysRoomID_Min
        {
            get
            {
                return 0;
            }
        }

        public static uint PhysRoomID_Default
        {
            get
            {
                return 0;
            }
        }

        public static uint PhysRoomID_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte PhysRoomID_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool PhysRoomID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint PhysRoomID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static String PhysRoomID_Description
        {
            get
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }

        /// <summary>
        /// Key 65795 in the GetValue and SetValue switches.
        /// </summary>
        public static UInt32 PhysRoomID_PropertyID
        {
            get
            {
                return 65795;
            }
        }


        #endregion

        #region GPIOPinType parameter info
        /// <summary>
        /// Spans the full ushort range, matching IsValidGPIOPinType, which accepts every value.
        /// </summary>
        public static ushort GPIOPinType_Max
        {
            get
            {
                return 65535;
            }
        }

        public static ushort GPIOPinType_Min
        {
            get
            {
                return 0;
            }
        }

        public static ushort GPIOPinType_Default
        {
            get
            {
                return 0;
            }
        }

        public static ushort GPIOPinType_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte GPIOPinType_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool GPIOPinType_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint GPIOPinType_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static String GPIOPinType_Description
        {
            get
            {
                return "Enumeration";
            }
        }

        /// <summary>
        /// Key 65796, the last case in the property switches.
        /// </summary>
        public static UInt32 GPIOPinType_PropertyID
        {
            get
            {
                return 65796;
            }
        }


        #endregion
        
    }
}
