/*
 * Holds the settings and identity of one device as a bindable object, and turns them into the
 * packet layer's binary payload format and back. Most of its properties front a field of a private
 * value-type record: they run a range or length check and raise PropertyChanged when the new value
 * is stored. GetPayloadData and SetPayloadData walk the fields in one fixed order and nest strings
 * and two child objects as sub-payloads, so the two methods must change together. A location path
 * built by SetLocationNodes lets GetValue, SetValue and the local-object lookups send a numeric
 * property ID either to this device or down to its Ethernet child.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace RmrProtocol
{
    /// <summary>
    /// Implements IDevice and INotifyPropertyChanged. The static members under the static region
    /// publish per-property metadata (limits, defaults, descriptions and numeric property IDs). The
    /// instance members keep the live values and serialize them.
    /// </summary>
    public class CDevice : IDevice, INotifyPropertyChanged
    {
        #region CDevice_Members...

        /// <summary>
        /// The layout attribute asks for the declared field order with no padding between fields,
        /// the usual arrangement for marshaling. In this class the record is only read and written
        /// field by field. String and array members are references, so the record does not hold
        /// their characters inline.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SDevice
        {
            public string Name;
            public string SerialNumber;
            public byte BaudRate;
            public byte FlowControl;
            public byte CountryCode;
            public UInt32 ErrorLogMask;
            public string MacAddress;
            public UInt32 ObjectID;
            public byte Index;
            public UInt32 ID;
            public byte Redundant;
            public byte SafetyMute;
            public byte TelnetEnable;
            public byte SerialEchoEnable;
            public Int32 TelnetPort;
            public string[] IPMask;
            public UInt32 DeviceID;
            public UInt16 DeviceType;
            public string AmpDSPVersion;
            public string DeviceVersion;
            public string FpgaVersion;
            public string HostDSPVersion;
            public string SatDSPVersion;
            public string TelcoDSPVersion;
            public UInt16 DanteCustEvtListenPort;
            public UInt16 DanteCustEvtDestinationPort;
            public string DanteCustEvtMulticastIPAddress;
        };
        /// <summary>
        /// A struct held in a field, so statements like _Device.Name = value change this field in
        /// place. If it were exposed through a property, such assignments would act on a copy or
        /// fail to compile.
        /// </summary>
        private SDevice _Device = new SDevice();
        /// <summary>
        /// Child object that is serialized after this device's own fields, reached by paths one
        /// level deeper than this device's own path, and given the device's path in
        /// SetLocationNodes.
        /// </summary>
        private CEthernetValues _EthernetValuesObject = new CEthernetValues();
        /// <summary>
        /// Path of ID nodes that names this device. GetLocalObject and SetLocalObject compare
        /// incoming paths against it, and SetLocationNodes rebuilds it.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        #endregion

        #region CDevice_Constructor...
        /// <summary>
        /// Sets every string field and all eight IPMask slots to empty text rather than null. It
        /// then applies the published defaults through the property setters, so a new device passes
        /// every validator from the start.
        /// </summary>
        public CDevice()
        {
            _Device.Name = String.Empty;
            _Device.SerialNumber = String.Empty;
            _Device.MacAddress = String.Empty;
            // Eight slots, matching IPMask_ArrayCount and the eight fixed IPMask positions written
            // and read by the payload methods, Equals and SetValues.
            _Device.IPMask = new string[8];
            _Device.IPMask[0] = String.Empty;
            _Device.IPMask[1] = String.Empty;
            _Device.IPMask[2] = String.Empty;
            _Device.IPMask[3] = String.Empty;
            _Device.IPMask[4] = String.Empty;
            _Device.IPMask[5] = String.Empty;
            _Device.IPMask[6] = String.Empty;
            _Device.IPMask[7] = String.Empty;
            _Device.AmpDSPVersion = String.Empty;
            _Device.DeviceVersion = String.Empty;
            _Device.FpgaVersion = String.Empty;
            _Device.HostDSPVersion = String.Empty;
            _Device.SatDSPVersion = String.Empty;
            _Device.TelcoDSPVersion = String.Empty;
            _Device.DanteCustEvtMulticastIPAddress = String.Empty;

            // Runs through the setters, which raise PropertyChanged. Nothing can be subscribed yet
            // during construction, so no handler runs here.
            SetDefaultValues();
        }
        /// <summary>
        /// Chaining to this() first gives a fully defaulted device with a fresh IPMask array.
        /// SetValues then overwrites it from the source, so a source value that fails validation
        /// leaves the default in place instead of a null.
        /// </summary>
        public CDevice(CDevice device) : this()
        {
            SetValues(device);
        }
        #endregion

        #region CDevice_Destructor...
        ~CDevice()
        {

        }
        #endregion

        #region Name...
        /// <summary>
        /// Accepts null-free text of up to 256 characters, per IsValidName. A longer or null value
        /// is ignored without an exception and without raising PropertyChanged.
        /// </summary>
        public string Name
        {
            get
            {
                return _Device.Name;
            }
            set
            {
                // Validation gates both the store and the notification, so listeners hear only
                // about values that were actually kept.
                if (IsValidName(value))
                {
                    _Device.Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        #endregion

        #region SerialNumber...
        /// <summary>
        /// Limited to 20 characters by IsValidSerialNumber. Rejected values leave the old text and
        /// raise no event.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return _Device.SerialNumber;
            }
            set
            {
                if (IsValidSerialNumber(value))
                {
                    _Device.SerialNumber = value;
                    OnPropertyChanged("SerialNumber");
                }
            }
        }
        #endregion

        #region BaudRate...
        /// <summary>
        /// Code for the serial port rate. IsValidBaudRate allows 0 through 4, so setting 7 keeps
        /// the previous code and raises nothing.
        /// </summary>
        public byte BaudRate
        {
            get
            {
                return _Device.BaudRate;
            }
            set
            {
                if (IsValidBaudRate(value))
                {
                    _Device.BaudRate = value;
                    OnPropertyChanged("BaudRate");
                }
            }
        }
        #endregion

        #region FlowControl...
        /// <summary>
        /// Code for the flow control mode. 0, 1 and 2 are accepted and anything higher is ignored.
        /// </summary>
        public byte FlowControl
        {
            get
            {
                return _Device.FlowControl;
            }
            set
            {
                if (IsValidFlowControl(value))
                {
                    _Device.FlowControl = value;
                    OnPropertyChanged("FlowControl");
                }
            }
        }
        #endregion

        #region CountryCode...
        /// <summary>
        /// Accepts 1 through 16, so unlike most byte properties here a 0 is ignored, and the value
        /// keeps its prior code (1 after construction).
        /// </summary>
        public byte CountryCode
        {
            get
            {
                return _Device.CountryCode;
            }
            set
            {
                if (IsValidCountryCode(value))
                {
                    _Device.CountryCode = value;
                    OnPropertyChanged("CountryCode");
                }
            }
        }
        #endregion

        #region ErrorLogMask...
        /// <summary>
        /// Bit mask of logging conditions. Any value up to 4294967040 is stored; 4294967041 through
        /// UInt32.MaxValue are ignored.
        /// </summary>
        public UInt32 ErrorLogMask
        {
            get
            {
                return _Device.ErrorLogMask;
            }
            set
            {
                if (IsValidErrorLogMask(value))
                {
                    _Device.ErrorLogMask = value;
                    OnPropertyChanged("ErrorLogMask");
                }
            }
        }
        #endregion

        #region MacAddress...
        /// <summary>
        /// Same 20-character limit as the other short strings. Note that 17 characters of a
        /// colon-separated address fit within it.
        /// </summary>
        public string MacAddress
        {
            get
            {
                return _Device.MacAddress;
            }
            set
            {
                if (IsValidMacAddress(value))
                {
                    _Device.MacAddress = value;
                    OnPropertyChanged("MacAddress");
                }
            }
        }
        #endregion

        #region ObjectID...
        /// <summary>
        /// Accepts 0 through 4294967040, the same bound used for ID and DeviceID.
        /// </summary>
        public UInt32 ObjectID
        {
            get
            {
                return _Device.ObjectID;
            }
            set
            {
                if (IsValidObjectID(value))
                {
                    _Device.ObjectID = value;
                    OnPropertyChanged("ObjectID");
                }
            }
        }
        #endregion

        #region Index...
        /// <summary>
        /// The byte range and IsValidIndex's range coincide at 0–255, so every assignment is stored
        /// and raises PropertyChanged.
        /// </summary>
        public byte Index
        {
            get
            {
                return _Device.Index;
            }
            set
            {
                if (IsValidIndex(value))
                {
                    _Device.Index = value;
                    OnPropertyChanged("Index");
                }
            }
        }
        #endregion

        #region ID...
        /// <summary>
        /// Also used by SetLocationNodes as the ObjectID of the node that names this device in its
        /// location path. Change ID before building the path, or the path keeps the old number.
        /// </summary>
        public UInt32 ID
        {
            get
            {
                return _Device.ID;
            }
            set
            {
                if (IsValidID(value))
                {
                    _Device.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }
        #endregion

        #region Redundant...
        /// <summary>
        /// 0 or 1. Any larger byte is ignored.
        /// </summary>
        public byte Redundant
        {
            get
            {
                return _Device.Redundant;
            }
            set
            {
                if (IsValidRedundant(value))
                {
                    _Device.Redundant = value;
                    OnPropertyChanged("Redundant");
                }
            }
        }
        #endregion

        #region SafetyMute...
        /// <summary>
        /// 0 or 1. Any larger byte is ignored.
        /// </summary>
        public byte SafetyMute
        {
            get
            {
                return _Device.SafetyMute;
            }
            set
            {
                if (IsValidSafetyMute(value))
                {
                    _Device.SafetyMute = value;
                    OnPropertyChanged("SafetyMute");
                }
            }
        }
        #endregion

        #region TelnetEnable...
        /// <summary>
        /// Accepts 0, 1 or 2, but only 0 or 1 is ever stored: 2 means flip the current state. For
        /// example, if 0 is stored, setting 2 makes it 1, and setting 2 again makes it 0.
        /// </summary>
        public byte TelnetEnable
        {
            get
            {
                return _Device.TelnetEnable;
            }
            set
            {
                if (IsValidTelnetEnable(value))
                {
                    // Because 2 is never stored, the flip only ever sees 0 or 1, so increment and
                    // decrement stay within that pair.
                    if (value == 2)
                    {
                        if (_Device.TelnetEnable == 0)
                        {
                            _Device.TelnetEnable++;
                        }
                        else
                        {
                            // The decrement runs when the stored value is 1, giving 0.
                            // PropertyChanged is raised after either branch, including after a
                            // flip.
                            _Device.TelnetEnable--;
                        }
                    }
                    else
                    {
                        _Device.TelnetEnable = value;
                    }
                    OnPropertyChanged("TelnetEnable");
                }
            }
        }
        #endregion

        #region SerialEchoEnable...
        /// <summary>
        /// Same three-way rule as TelnetEnable: 0 and 1 are stored as given, and 2 flips whichever
        /// of them is stored now.
        /// </summary>
        public byte SerialEchoEnable
        {
            get
            {
                return _Device.SerialEchoEnable;
            }
            set
            {
                if (IsValidSerialEchoEnable(value))
                {
                    // A payload or SetValue call carrying 2 therefore changes the state relative
                    // to what is already held, not to an absolute value.
                    if (value == 2)
                    {
                        if (_Device.SerialEchoEnable == 0)
                        {
                            _Device.SerialEchoEnable++;
                        }
                        else
                        {
                            _Device.SerialEchoEnable--;
                        }
                    }
                    else
                    {
                        _Device.SerialEchoEnable = value;
                    }
                    OnPropertyChanged("SerialEchoEnable");
                }
            }
        }
        #endregion

        #region TelnetPort...
        /// <summary>
        /// Held as Int32 but limited to 0 through 65535 by IsValidTelnetPort. Negative numbers and
        /// numbers above 65535 are ignored.
        /// </summary>
        public Int32 TelnetPort
        {
            get
            {
                return _Device.TelnetPort;
            }
            set
            {
                if (IsValidTelnetPort(value))
                {
                    _Device.TelnetPort = value;
                    OnPropertyChanged("TelnetPort");
                }
            }
        }
        #endregion

        #region IPMask...
        /// <summary>
        /// Whole-array access to the eight filter addresses. Unlike the other setters, this one
        /// raises no PropertyChanged and throws on bad input instead of ignoring it.
        /// </summary>
        public string[] IPMask
        {
            get
            {
                // Returns the live internal array, not a copy, so a caller writing to an element
                // changes the device directly and skips both validation and notification.
                // SetDefaultValues and SetValues rely on exactly this to write slots.
                return _Device.IPMask;
            }
            set
            {
                // Checks every element before any write. For example, if element 5 is longer than
                // 20 characters or null, an ArgumentOutOfRangeException naming "value[5]" is
                // thrown and the existing masks are untouched. A null array fails at value.Length.
                for (int index = 0; index < value.Length; index++)
                {
                    if (!IsValidIPMask(value[index]))
                    {
                        throw new ArgumentOutOfRangeException(String.Format("value[{0}]", index), "value is out of range");
                    }
                }
                // The fresh array takes the current length, eight after construction. A shorter
                // input fills only the leading slots and leaves the rest null. A longer one makes
                // CopyTo throw an ArgumentException after the old array was already replaced.
                _Device.IPMask = new string[_Device.IPMask.Length];
                value.CopyTo(_Device.IPMask, 0);
            }
        }
        /// <summary>
        /// Bounds-checked read of one slot. An index below 0 or at or above the array length throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string GetIPMask(int index)
        {
            if (index < 0 || index >= _Device.IPMask.Length)
            {
                throw new ArgumentOutOfRangeException("index", "index is out of range");
            }
            return _Device.IPMask[index];
        }
        /// <summary>
        /// Non-throwing counterpart of the array setter. It returns false for a bad index or an
        /// invalid string, writes one slot in place when both checks pass, and raises no
        /// PropertyChanged.
        /// </summary>
        public bool SetIPMask(int index, string ipmask)
        {
            bool status = false;
            if (index >= 0 && index < _Device.IPMask.Length && IsValidIPMask(ipmask))
            {
                _Device.IPMask[index] = ipmask;
                status = true;
            }
            return status;
        }
        #endregion

        #region DeviceID...
        /// <summary>
        /// Accepts 0 through 4294967040.
        /// </summary>
        public UInt32 DeviceID
        {
            get
            {
                return _Device.DeviceID;
            }
            set
            {
                if (IsValidDeviceID(value))
                {
                    _Device.DeviceID = value;
                    OnPropertyChanged("DeviceID");
                }
            }
        }
        #endregion

        #region DeviceType...
        /// <summary>
        /// IsValidDeviceType spans the full UInt16 range, so every assignment is stored and
        /// notified.
        /// </summary>
        public UInt16 DeviceType
        {
            get
            {
                return _Device.DeviceType;
            }
            set
            {
                if (IsValidDeviceType(value))
                {
                    _Device.DeviceType = value;
                    OnPropertyChanged("DeviceType");
                }
            }
        }
        #endregion

        #region AmpDSPVersion...
        /// <summary>
        /// Version text limited to 20 characters. This and the five version properties below are
        /// also carried in the payload as string sub-payloads.
        /// </summary>
        public string AmpDSPVersion
        {
            get
            {
                return _Device.AmpDSPVersion;
            }
            set
            {
                if (IsValidAmpDSPVersion(value))
                {
                    _Device.AmpDSPVersion = value;
                    OnPropertyChanged("AmpDSPVersion");
                }
            }
        }
        #endregion

        #region DeviceVersion...
        /// <summary>
        /// Firmware version text limited to 20 characters. A longer or null value is ignored.
        /// </summary>
        public string DeviceVersion
        {
            get
            {
                return _Device.DeviceVersion;
            }
            set
            {
                if (IsValidDeviceVersion(value))
                {
                    _Device.DeviceVersion = value;
                    OnPropertyChanged("DeviceVersion");
                }
            }
        }
        #endregion

        #region FpgaVersion...
        /// <summary>
        /// Version text limited to 20 characters.
        /// </summary>
        public string FpgaVersion
        {
            get
            {
                return _Device.FpgaVersion;
            }
            set
            {
                if (IsValidFpgaVersion(value))
                {
                    _Device.FpgaVersion = value;
                    OnPropertyChanged("FpgaVersion");
                }
            }
        }
        #endregion

        #region HostDSPVersion...
        /// <summary>
        /// Version text limited to 20 characters.
        /// </summary>
        public string HostDSPVersion
        {
            get
            {
                return _Device.HostDSPVersion;
            }
            set
            {
                if (IsValidHostDSPVersion(value))
                {
                    _Device.HostDSPVersion = value;
                    OnPropertyChanged("HostDSPVersion");
                }
            }
        }
        #endregion

        #region SatDSPVersion...
        /// <summary>
        /// Version text limited to 20 characters.
        /// </summary>
        public string SatDSPVersion
        {
            get
            {
                return _Device.SatDSPVersion;
            }
            set
            {
                if (IsValidSatDSPVersion(value))
                {
                    _Device.SatDSPVersion = value;
                    OnPropertyChanged("SatDSPVersion");
                }
            }
        }
        #endregion

        #region TelcoDSPVersion...
        /// <summary>
        /// Version text limited to 20 characters.
        /// </summary>
        public string TelcoDSPVersion
        {
            get
            {
                return _Device.TelcoDSPVersion;
            }
            set
            {
                if (IsValidTelcoDSPVersion(value))
                {
                    _Device.TelcoDSPVersion = value;
                    OnPropertyChanged("TelcoDSPVersion");
                }
            }
        }
        #endregion

        #region DanteCustEvtListenPort...
        /// <summary>
        /// Every UInt16 passes validation. SetDefaultValues puts 1400 here.
        /// </summary>
        public UInt16 DanteCustEvtListenPort
        {
            get
            {
                return _Device.DanteCustEvtListenPort;
            }
            set
            {
                if (IsValidDanteCustEvtListenPort(value))
                {
                    _Device.DanteCustEvtListenPort = value;
                    OnPropertyChanged("DanteCustEvtListenPort");
                }
            }
        }
        #endregion

        #region DanteCustEvtDestinationPort...
        /// <summary>
        /// Every UInt16 passes validation. SetDefaultValues puts 1402 here.
        /// </summary>
        public UInt16 DanteCustEvtDestinationPort
        {
            get
            {
                return _Device.DanteCustEvtDestinationPort;
            }
            set
            {
                if (IsValidDanteCustEvtDestinationPort(value))
                {
                    _Device.DanteCustEvtDestinationPort = value;
                    OnPropertyChanged("DanteCustEvtDestinationPort");
                }
            }
        }
        #endregion

        #region DanteCustEvtMulticastIPAddress...
        /// <summary>
        /// Address text limited to 20 characters, enough for a dotted IPv4 address of up to 15
        /// characters.
        /// </summary>
        public string DanteCustEvtMulticastIPAddress
        {
            get
            {
                return _Device.DanteCustEvtMulticastIPAddress;
            }
            set
            {
                if (IsValidDanteCustEvtMulticastIPAddress(value))
                {
                    _Device.DanteCustEvtMulticastIPAddress = value;
                    OnPropertyChanged("DanteCustEvtMulticastIPAddress");
                }
            }
        }
        #endregion

        #region EthernetValuesObject...
        /// <summary>
        /// No validation or notification. The object assigned here is what GetPayloadData
        /// serializes, what path lookups one level deeper reach, and what Equals compares.
        /// </summary>
        public CEthernetValues EthernetValuesObject
        {
            get { return _EthernetValuesObject; }
            set { _EthernetValuesObject = value; }
        }
        #endregion

        #region LocationID...
        /// <summary>
        /// No validation or notification. Replacing it changes the prefix that GetLocalObject and
        /// SetLocalObject match against.
        /// </summary>
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }
        #endregion

        #region static...

        #region Name...
        /// <summary>
        /// For string properties the Max entries give the greatest accepted length. This 256
        /// matches the limit in IsValidName.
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
        public static string Name_Description
        {
            get
            {
                return "Name is the user defined name that will be given to an object.";
            }
        }
        /// <summary>
        /// Property IDs are the keys used by GetValue and SetValue. Each one here must equal the
        /// case label of the same property in both switches, or the ID will reach nothing.
        /// </summary>
        public static UInt32 Name_PropertyID
        {
            get
            {
                return 0;
            }
        }
        #endregion

        #region SerialNumber...
        /// <summary>
        /// Maximum serial number length, equal to the 20 checked in IsValidSerialNumber.
        /// </summary>
        public static uint SerialNumber_Max
        {
            get
            {
                return 20;
            }
        }
        public static uint SerialNumber_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint SerialNumber_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint SerialNumber_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte SerialNumber_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool SerialNumber_ReadOnly
        {
            get
            {
                return true;
            }
        }
        public static uint SerialNumber_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string SerialNumber_Description
        {
            get
            {
                return "SerialNumber returns the serial number of the object.";
            }
        }
        /// <summary>
        /// Routing key for SerialNumber, matching case 108 in GetValue and SetValue.
        /// </summary>
        public static UInt32 SerialNumber_PropertyID
        {
            get
            {
                return 108;
            }
        }
        #endregion

        #region BaudRate...
        /// <summary>
        /// Upper end of the accepted codes. It must stay in step with the literal 4 in
        /// IsValidBaudRate, which does not read this property.
        /// </summary>
        public static byte BaudRate_Max
        {
            get
            {
                return 4;
            }
        }
        public static byte BaudRate_Min
        {
            get
            {
                return 0;
            }
        }
        public static byte BaudRate_Default
        {
            get
            {
                // Same default that SetDefaultValues assigns directly as the literal 3. Changing
                // one does not change the other.
                return 3;
            }
        }
        public static byte BaudRate_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte BaudRate_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool BaudRate_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint BaudRate_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string BaudRate_Description
        {
            get
            {
                return "BaudRate will set the rate for the serial port connection. 0 = 9600, 1 = 19200, 2 = 38400, 3 = 57600, 4 = 115200.";
            }
        }
        /// <summary>
        /// Routing key for BaudRate, matching case 109.
        /// </summary>
        public static UInt32 BaudRate_PropertyID
        {
            get
            {
                return 109;
            }
        }
        #endregion

        #region FlowControl...
        /// <summary>
        /// Highest accepted code, mirrored by the literal 2 in IsValidFlowControl.
        /// </summary>
        public static byte FlowControl_Max
        {
            get
            {
                return 2;
            }
        }
        public static byte FlowControl_Min
        {
            get
            {
                return 0;
            }
        }
        public static byte FlowControl_Default
        {
            get
            {
                return 0;
            }
        }
        public static byte FlowControl_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte FlowControl_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool FlowControl_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint FlowControl_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string FlowControl_Description
        {
            get
            {
                return "FlowControl will set the type of control to use 0 = none, 1 = hardware, 2 = software.";
            }
        }
        /// <summary>
        /// Routing key for FlowControl, matching case 110.
        /// </summary>
        public static UInt32 FlowControl_PropertyID
        {
            get
            {
                return 110;
            }
        }
        #endregion

        #region CountryCode...
        /// <summary>
        /// Highest accepted code, mirrored by the literal 16 in IsValidCountryCode.
        /// </summary>
        public static byte CountryCode_Max
        {
            get
            {
                return 16;
            }
        }
        /// <summary>
        /// The only byte property here whose minimum is above 0. IsValidCountryCode rejects 0 to
        /// match.
        /// </summary>
        public static byte CountryCode_Min
        {
            get
            {
                return 1;
            }
        }
        public static byte CountryCode_Default
        {
            get
            {
                return 1;
            }
        }
        public static byte CountryCode_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte CountryCode_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool CountryCode_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint CountryCode_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string CountryCode_Description
        {
            get
            {
                return "CountryCode will set the country code for the device. 1 = US, 2 = Europe, 3 = Mexico, 4 = Australia, 5 = South Africa, 6 = Japan, 7 = Brazil, 8 = South Korea, 9 = China, 10 = Singapore, 11 = Taiwan, 12 = New Zealand, 13 = India, 14 = Hong Kong, 15 = Malaysia, 16 = Argentina.";
            }
        }
        /// <summary>
        /// Routing key for CountryCode, matching case 111.
        /// </summary>
        public static UInt32 CountryCode_PropertyID
        {
            get
            {
                return 111;
            }
        }
        #endregion

        #region ErrorLogMask...
        /// <summary>
        /// Largest accepted mask. IsValidErrorLogMask repeats this number as a literal.
        /// </summary>
        public static uint ErrorLogMask_Max
        {
            get
            {
                return 4294967040;
            }
        }
        public static uint ErrorLogMask_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint ErrorLogMask_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint ErrorLogMask_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte ErrorLogMask_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool ErrorLogMask_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint ErrorLogMask_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string ErrorLogMask_Description
        {
            get
            {
                return "ErrorLogMask will set the flags that represent the conditions that the device will record log messages. 0x00000000 = None, 0x00000001 = Reset, 0x00000002 = Errors, 0x00000004 = Password Access, 0x00000008 = Telco On/Off, 0x00000010 = Dial, 0x00000020 = Call Duration, 0x00000040 = System Checks, 0x00000080 = Firmware Download, 0x00000200 = Default, 0x00001000 = Safety Mute, 0x00002000 = Macro Execution, 0x00004000 = Preset Execution, 0x00008000 = Audio Clipping, 0x00010000 = Microphone Gains, 0x00020000 = Processor Gains, 0x00040000 = Fader Gains, 0x00080000 = Telco Gains, 0x00100000 = Power Amp. Gains, 0x00200000 = Power Amp. Errors, 0x00400000 = Caller ID, 0x00800000 = SIP Message Log.";
            }
        }
        /// <summary>
        /// Routing key for ErrorLogMask, matching case 112.
        /// </summary>
        public static UInt32 ErrorLogMask_PropertyID
        {
            get
            {
                return 112;
            }
        }
        #endregion

        #region MacAddress...
        /// <summary>
        /// Maximum MAC address text length, as checked in IsValidMacAddress.
        /// </summary>
        public static uint MacAddress_Max
        {
            get
            {
                return 20;
            }
        }
        public static uint MacAddress_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint MacAddress_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint MacAddress_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte MacAddress_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool MacAddress_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint MacAddress_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string MacAddress_Description
        {
            get
            {
                return "MacAddress will hold the Mac address of the ethernet port of the device.";
            }
        }
        /// <summary>
        /// Routing key for MacAddress, matching case 118.
        /// </summary>
        public static UInt32 MacAddress_PropertyID
        {
            get
            {
                return 118;
            }
        }
        #endregion

        #region ObjectID...
        /// <summary>
        /// Largest accepted ObjectID, repeated as a literal in IsValidObjectID.
        /// </summary>
        public static uint ObjectID_Max
        {
            get
            {
                return 4294967040;
            }
        }
        public static uint ObjectID_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint ObjectID_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint ObjectID_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte ObjectID_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool ObjectID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint ObjectID_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string ObjectID_Description
        {
            get
            {
                return "ObjectID is an identifier that will be used in identifying where an object exists within the grand scheme of things.";
            }
        }
        /// <summary>
        /// Routing key for ObjectID, matching case 143.
        /// </summary>
        public static UInt32 ObjectID_PropertyID
        {
            get
            {
                return 143;
            }
        }
        #endregion

        #region Index...
        /// <summary>
        /// Covers the whole byte range, so Index has no rejected values.
        /// </summary>
        public static byte Index_Max
        {
            get
            {
                return 255;
            }
        }
        public static byte Index_Min
        {
            get
            {
                return 0;
            }
        }
        public static byte Index_Default
        {
            get
            {
                return 0;
            }
        }
        public static byte Index_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte Index_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool Index_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint Index_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string Index_Description
        {
            get
            {
                return "Index is the value used to order a set of objects.";
            }
        }
        /// <summary>
        /// Routing key for Index, matching case 153.
        /// </summary>
        public static UInt32 Index_PropertyID
        {
            get
            {
                return 153;
            }
        }
        #endregion

        #region ID...
        /// <summary>
        /// Largest accepted ID, repeated in IsValidID.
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
        public static string ID_Description
        {
            get
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }
        /// <summary>
        /// Routing key for ID, matching case 154.
        /// </summary>
        public static UInt32 ID_PropertyID
        {
            get
            {
                return 154;
            }
        }
        #endregion

        #region Redundant...
        /// <summary>
        /// Largest accepted value, so Redundant holds only 0 or 1.
        /// </summary>
        public static byte Redundant_Max
        {
            get
            {
                return 1;
            }
        }
        public static byte Redundant_Min
        {
            get
            {
                return 0;
            }
        }
        public static byte Redundant_Default
        {
            get
            {
                return 0;
            }
        }
        public static byte Redundant_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte Redundant_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool Redundant_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint Redundant_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string Redundant_Description
        {
            get
            {
                return "Redundant will state whether the device is in redundancy mode or not.";
            }
        }
        /// <summary>
        /// Routing key for Redundant, matching case 168.
        /// </summary>
        public static UInt32 Redundant_PropertyID
        {
            get
            {
                return 168;
            }
        }
        #endregion

        #region SafetyMute...
        /// <summary>
        /// Largest accepted value, so SafetyMute holds only 0 or 1.
        /// </summary>
        public static byte SafetyMute_Max
        {
            get
            {
                return 1;
            }
        }
        public static byte SafetyMute_Min
        {
            get
            {
                return 0;
            }
        }
        public static byte SafetyMute_Default
        {
            get
            {
                return 0;
            }
        }
        public static byte SafetyMute_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte SafetyMute_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool SafetyMute_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint SafetyMute_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string SafetyMute_Description
        {
            get
            {
                return "SafetyMute will get/set the safety mute for a device.";
            }
        }
        /// <summary>
        /// Routing key for SafetyMute, matching case 177.
        /// </summary>
        public static UInt32 SafetyMute_PropertyID
        {
            get
            {
                return 177;
            }
        }
        #endregion

        #region TelnetEnable...
        /// <summary>
        /// Includes 2 because the setter accepts it as the flip request, even though 2 is never
        /// stored.
        /// </summary>
        public static byte TelnetEnable_Max
        {
            get
            {
                return 2;
            }
        }
        public static byte TelnetEnable_Min
        {
            get
            {
                return 0;
            }
        }
        public static byte TelnetEnable_Default
        {
            get
            {
                return 0;
            }
        }
        public static byte TelnetEnable_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte TelnetEnable_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool TelnetEnable_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint TelnetEnable_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string TelnetEnable_Description
        {
            get
            {
                return "TelnetEnable will turn on or off the ability to telnet. 0 = off, 1 = on, 2 = toggle (used in commands only).";
            }
        }
        /// <summary>
        /// Routing key for TelnetEnable, matching case 65659.
        /// </summary>
        public static UInt32 TelnetEnable_PropertyID
        {
            get
            {
                return 65659;
            }
        }
        #endregion

        #region SerialEchoEnable...
        /// <summary>
        /// Includes 2 for the same flip request handled by the SerialEchoEnable setter.
        /// </summary>
        public static byte SerialEchoEnable_Max
        {
            get
            {
                return 2;
            }
        }
        public static byte SerialEchoEnable_Min
        {
            get
            {
                return 0;
            }
        }
        public static byte SerialEchoEnable_Default
        {
            get
            {
                return 0;
            }
        }
        public static byte SerialEchoEnable_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte SerialEchoEnable_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool SerialEchoEnable_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint SerialEchoEnable_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string SerialEchoEnable_Description
        {
            get
            {
                return "SerialEchoEnable will turn on or off the serial echo. 0 = off, 1 = on, 2 = toggle (used in commands only).";
            }
        }
        /// <summary>
        /// Routing key for SerialEchoEnable, matching case 65660.
        /// </summary>
        public static UInt32 SerialEchoEnable_PropertyID
        {
            get
            {
                return 65660;
            }
        }
        #endregion

        #region TelnetPort...
        /// <summary>
        /// Int32 like the property itself. The accepted range 0–65535 matches IsValidTelnetPort.
        /// </summary>
        public static int TelnetPort_Max
        {
            get
            {
                return 65535;
            }
        }
        public static int TelnetPort_Min
        {
            get
            {
                return 0;
            }
        }
        public static int TelnetPort_Default
        {
            get
            {
                return 0;
            }
        }
        public static int TelnetPort_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte TelnetPort_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool TelnetPort_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint TelnetPort_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string TelnetPort_Description
        {
            get
            {
                return "TelnetPort will set the ethernet port for telnet communication.";
            }
        }
        /// <summary>
        /// Routing key for TelnetPort, matching case 65661.
        /// </summary>
        public static UInt32 TelnetPort_PropertyID
        {
            get
            {
                return 65661;
            }
        }
        #endregion

        #region IPMask...
        /// <summary>
        /// Greatest accepted length of each mask string, applied slot by slot in IsValidIPMask.
        /// </summary>
        public static uint IPMask_Max
        {
            get
            {
                return 20;
            }
        }
        public static uint IPMask_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint IPMask_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint IPMask_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte IPMask_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool IPMask_ReadOnly
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Number of mask slots. The constructor, SetDefaultValues, SetValues, Equals and both
        /// payload methods hard-code these eight positions instead of reading this property.
        /// </summary>
        public static uint IPMask_ArrayCount
        {
            get
            {
                return 8;
            }
        }
        public static string IPMask_Description
        {
            get
            {
                return "IPMask will set the IP Addresses that will be filtered. The format will be 192.169.0.101.";
            }
        }
        /// <summary>
        /// Routing key for IPMask. Through GetValue and SetValue it carries the whole string array,
        /// not a single slot.
        /// </summary>
        public static UInt32 IPMask_PropertyID
        {
            get
            {
                return 65662;
            }
        }
        #endregion

        #region DeviceID...
        /// <summary>
        /// Largest accepted DeviceID, repeated in IsValidDeviceID.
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
        public static string DeviceID_Description
        {
            get
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }
        /// <summary>
        /// Routing key for DeviceID, matching case 65663.
        /// </summary>
        public static UInt32 DeviceID_PropertyID
        {
            get
            {
                return 65663;
            }
        }
        #endregion

        #region DeviceType...
        /// <summary>
        /// The full UInt16 range, so no DeviceType value is rejected.
        /// </summary>
        public static UInt16 DeviceType_Max
        {
            get
            {
                return UInt16.MaxValue;
            }
        }
        public static UInt16 DeviceType_Min
        {
            get
            {
                return UInt16.MinValue;
            }
        }
        public static UInt16 DeviceType_Default
        {
            get
            {
                return UInt16.MinValue;
            }
        }
        public static UInt16 DeviceType_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte DeviceType_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool DeviceType_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint DeviceType_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string DeviceType_Description
        {
            get
            {
                return "Enumeration";
            }
        }
        /// <summary>
        /// Routing key for DeviceType, matching case 65664.
        /// </summary>
        public static UInt32 DeviceType_PropertyID
        {
            get
            {
                return 65664;
            }
        }
        #endregion

        #region AmpDSPVersion...
        /// <summary>
        /// Greatest accepted version text length, as in IsValidAmpDSPVersion.
        /// </summary>
        public static uint AmpDSPVersion_Max
        {
            get
            {
                return 20;
            }
        }
        public static uint AmpDSPVersion_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint AmpDSPVersion_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint AmpDSPVersion_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte AmpDSPVersion_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool AmpDSPVersion_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint AmpDSPVersion_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string AmpDSPVersion_Description
        {
            get
            {
                return "AmpDSPVersion will hold the version of the Amp DSP";
            }
        }
        /// <summary>
        /// Routing key for AmpDSPVersion, matching case 65822. The six version IDs run
        /// consecutively from 65822 to 65827.
        /// </summary>
        public static UInt32 AmpDSPVersion_PropertyID
        {
            get
            {
                return 65822;
            }
        }
        #endregion

        #region DeviceVersion...
        /// <summary>
        /// Greatest accepted firmware version text length.
        /// </summary>
        public static uint DeviceVersion_Max
        {
            get
            {
                return 20;
            }
        }
        public static uint DeviceVersion_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint DeviceVersion_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint DeviceVersion_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte DeviceVersion_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool DeviceVersion_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint DeviceVersion_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string DeviceVersion_Description
        {
            get
            {
                return "DeviceVersion will hold the version of the firmware";
            }
        }
        /// <summary>
        /// Routing key for DeviceVersion, matching case 65823.
        /// </summary>
        public static UInt32 DeviceVersion_PropertyID
        {
            get
            {
                return 65823;
            }
        }
        #endregion

        #region FpgaVersion...
        /// <summary>
        /// Greatest accepted FPGA version text length.
        /// </summary>
        public static uint FpgaVersion_Max
        {
            get
            {
                return 20;
            }
        }
        public static uint FpgaVersion_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint FpgaVersion_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint FpgaVersion_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte FpgaVersion_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool FpgaVersion_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint FpgaVersion_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string FpgaVersion_Description
        {
            get
            {
                return "DeviceVersion will hold the version of the FPGA";
            }
        }
        /// <summary>
        /// Routing key for FpgaVersion, matching case 65824.
        /// </summary>
        public static UInt32 FpgaVersion_PropertyID
        {
            get
            {
                return 65824;
            }
        }
        #endregion

        #region HostDSPVersion...
        /// <summary>
        /// Greatest accepted host DSP version text length.
        /// </summary>
        public static uint HostDSPVersion_Max
        {
            get
            {
                return 20;
            }
        }
        public static uint HostDSPVersion_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint HostDSPVersion_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint HostDSPVersion_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte HostDSPVersion_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool HostDSPVersion_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint HostDSPVersion_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string HostDSPVersion_Description
        {
            get
            {
                return "DeviceVersion will hold the version of the host DSP";
            }
        }
        /// <summary>
        /// Routing key for HostDSPVersion, matching case 65825.
        /// </summary>
        public static UInt32 HostDSPVersion_PropertyID
        {
            get
            {
                return 65825;
            }
        }
        #endregion

        #region SatDSPVersion...
        /// <summary>
        /// Greatest accepted satellite DSP version text length.
        /// </summary>
        public static uint SatDSPVersion_Max
        {
            get
            {
                return 20;
            }
        }
        public static uint SatDSPVersion_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint SatDSPVersion_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint SatDSPVersion_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte SatDSPVersion_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool SatDSPVersion_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint SatDSPVersion_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string SatDSPVersion_Description
        {
            get
            {
                return "DeviceVersion will hold the version of the satellite DSP";
            }
        }
        /// <summary>
        /// Routing key for SatDSPVersion, matching case 65826.
        /// </summary>
        public static UInt32 SatDSPVersion_PropertyID
        {
            get
            {
                return 65826;
            }
        }
        #endregion

        #region TelcoDSPVersion...
        /// <summary>
        /// Greatest accepted telco DSP version text length.
        /// </summary>
        public static uint TelcoDSPVersion_Max
        {
            get
            {
                return 20;
            }
        }
        public static uint TelcoDSPVersion_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint TelcoDSPVersion_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint TelcoDSPVersion_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte TelcoDSPVersion_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool TelcoDSPVersion_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint TelcoDSPVersion_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string TelcoDSPVersion_Description
        {
            get
            {
                return "DeviceVersion will hold the version of the telco DSP";
            }
        }
        /// <summary>
        /// Routing key for TelcoDSPVersion, matching case 65827.
        /// </summary>
        public static UInt32 TelcoDSPVersion_PropertyID
        {
            get
            {
                return 65827;
            }
        }
        #endregion

        #region DanteCustEvtListenPort...
        public static UInt16 DanteCustEvtListenPort_Max
        {
            get
            {
                return UInt16.MaxValue;
            }
        }
        public static UInt16 DanteCustEvtListenPort_Min
        {
            get
            {
                return UInt16.MinValue;
            }
        }
        /// <summary>
        /// Published default, equal to the literal 1400 that SetDefaultValues assigns.
        /// </summary>
        public static UInt16 DanteCustEvtListenPort_Default
        {
            get
            {
                return 1400;
            }
        }
        public static UInt16 DanteCustEvtListenPort_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte DanteCustEvtListenPort_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool DanteCustEvtListenPort_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint DanteCustEvtListenPort_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string DanteCustEvtListenPort_Description
        {
            get
            {
                return "Dante Custom Event Listen port";
            }
        }
        /// <summary>
        /// Routing key for DanteCustEvtListenPort, matching case 65864.
        /// </summary>
        public static UInt32 DanteCustEvtListenPort_PropertyID
        {
            get
            {
                return 65864;
            }
        }
        #endregion

        #region DanteCustEvtDestinationPort...
        public static UInt16 DanteCustEvtDestinationPort_Max
        {
            get
            {
                return UInt16.MaxValue;
            }
        }
        public static UInt16 DanteCustEvtDestinationPort_Min
        {
            get
            {
                return UInt16.MinValue;
            }
        }
        /// <summary>
        /// Published default, equal to the literal 1402 that SetDefaultValues assigns.
        /// </summary>
        public static UInt16 DanteCustEvtDestinationPort_Default
        {
            get
            {
                return 1402;
            }
        }
        public static UInt16 DanteCustEvtDestinationPort_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte DanteCustEvtDestinationPort_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool DanteCustEvtDestinationPort_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint DanteCustEvtDestinationPort_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string DanteCustEvtDestinationPort_Description
        {
            get
            {
                return "Dante custom event destination port";
            }
        }
        /// <summary>
        /// Routing key for DanteCustEvtDestinationPort, matching case 65865.
        /// </summary>
        public static UInt32 DanteCustEvtDestinationPort_PropertyID
        {
            get
            {
                return 65865;
            }
        }
        #endregion

        #region DanteCustEvtMulticastIPAddress...
        /// <summary>
        /// Greatest accepted address text length, as checked in
        /// IsValidDanteCustEvtMulticastIPAddress.
        /// </summary>
        public static uint DanteCustEvtMulticastIPAddress_Max
        {
            get
            {
                return 20;
            }
        }
        public static uint DanteCustEvtMulticastIPAddress_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint DanteCustEvtMulticastIPAddress_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint DanteCustEvtMulticastIPAddress_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte DanteCustEvtMulticastIPAddress_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool DanteCustEvtMulticastIPAddress_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint DanteCustEvtMulticastIPAddress_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string DanteCustEvtMulticastIPAddress_Description
        {
            get
            {
                return "The format will be 192.169.0.101.";
            }
        }
        /// <summary>
        /// Routing key for DanteCustEvtMulticastIPAddress, matching case 65866.
        /// </summary>
        public static UInt32 DanteCustEvtMulticastIPAddress_PropertyID
        {
            get
            {
                return 65866;
            }
        }
        #endregion

        #endregion

        #region CDevice_Methods...
        /// <summary>
        /// Resets every field through its setter, so each default passes the same validation as
        /// user input and raises PropertyChanged. Then it resets both children and gives the
        /// Ethernet child ID 1. It is virtual and is also reached from the constructor.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            Name = "";
            SerialNumber = "";
            BaudRate = 3;
            FlowControl = 0;
            CountryCode = 1;
            ErrorLogMask = 0;
            MacAddress = "";
            ObjectID = 0;
            Index = 0;
            ID = 0;
            Redundant = 0;
            SafetyMute = 0;
            TelnetEnable = 0;
            SerialEchoEnable = 0;
            TelnetPort = 0;
            // A fresh eight-slot array replaces whatever IPMask held, including one of another
            // length assigned through the array setter. The lines below then fill it through the
            // getter.
            _Device.IPMask = new string[8];
            // Writes through the array returned by the getter, so these slot assignments bypass
            // IsValidIPMask and raise no PropertyChanged.
            IPMask[0] = "";
            IPMask[1] = "";
            IPMask[2] = "";
            IPMask[3] = "";
            IPMask[4] = "";
            IPMask[5] = "";
            IPMask[6] = "";
            IPMask[7] = "";
            DeviceID = 0;
            DeviceType = 0;
            AmpDSPVersion = "";
            DeviceVersion = "";
            FpgaVersion = "";
            HostDSPVersion = "";
            SatDSPVersion = "";
            TelcoDSPVersion = "";
            DanteCustEvtListenPort = 1400;
            DanteCustEvtDestinationPort = 1402;
            DanteCustEvtMulticastIPAddress = "";
            // Resets the child before giving it its ID, so the reset cannot overwrite the 1.
            EthernetValuesObject.SetDefaultValues();
            // Fixes the Ethernet child's ID at 1. This ID is not copied by SetValues or read from
            // payloads here.
            EthernetValuesObject.ID = 1;
            // Resets the path. SetLocationNodes must run again before path-based lookups can match
            // this device.
            LocationID.SetDefaultValues();
        }
        /// <summary>
        /// Copies another device's state through this object's setters. A value the source holds
        /// but the validators reject is skipped without error. The ordering matters for
        /// TelnetEnable and SerialEchoEnable only if the source held 2, which their setters never
        /// store.
        /// </summary>
        public void SetValues(CDevice device)
        {
            Name = device.Name;
            SerialNumber = device.SerialNumber;
            BaudRate = device.BaudRate;
            FlowControl = device.FlowControl;
            CountryCode = device.CountryCode;
            ErrorLogMask = device.ErrorLogMask;
            MacAddress = device.MacAddress;
            ObjectID = device.ObjectID;
            Index = device.Index;
            ID = device.ID;
            Redundant = device.Redundant;
            SafetyMute = device.SafetyMute;
            TelnetEnable = device.TelnetEnable;
            SerialEchoEnable = device.SerialEchoEnable;
            TelnetPort = device.TelnetPort;
            // Copies slot by slot into this device's existing array, reading the source's slots
            // 0–7. A source array shorter than eight throws IndexOutOfRangeException partway
            // through the copy, after the earlier fields were already set.
            IPMask[0] = device.IPMask[0];
            IPMask[1] = device.IPMask[1];
            IPMask[2] = device.IPMask[2];
            IPMask[3] = device.IPMask[3];
            IPMask[4] = device.IPMask[4];
            IPMask[5] = device.IPMask[5];
            IPMask[6] = device.IPMask[6];
            IPMask[7] = device.IPMask[7];
            DeviceID = device.DeviceID;
            DeviceType = device.DeviceType;
            AmpDSPVersion = device.AmpDSPVersion;
            DeviceVersion = device.DeviceVersion;
            FpgaVersion = device.FpgaVersion;
            HostDSPVersion = device.HostDSPVersion;
            SatDSPVersion = device.SatDSPVersion;
            TelcoDSPVersion = device.TelcoDSPVersion;
            DanteCustEvtListenPort = device.DanteCustEvtListenPort;
            DanteCustEvtDestinationPort = device.DanteCustEvtDestinationPort;
            DanteCustEvtMulticastIPAddress = device.DanteCustEvtMulticastIPAddress;
            // Assigns the source's child objects directly instead of copying their contents
            // through a SetValues call. If these types are classes, both devices then share the
            // same child instances.
            EthernetValuesObject = device.EthernetValuesObject;
            LocationID = device.LocationID;
        }
        /// <summary>
        /// Value equality over all record fields, the eight mask slots and both children. A null or
        /// non-CDevice argument returns false.
        /// </summary>
        public override bool Equals(object other)
        {
            // The && chain short-circuits, so the casts below run only after the is test has
            // succeeded. Strings are compared by content with ==.
            return other is CDevice &&
                _Device.Name == ((CDevice)other)._Device.Name &&
                _Device.SerialNumber == ((CDevice)other)._Device.SerialNumber &&
                _Device.BaudRate == ((CDevice)other)._Device.BaudRate &&
                _Device.FlowControl == ((CDevice)other)._Device.FlowControl &&
                _Device.CountryCode == ((CDevice)other)._Device.CountryCode &&
                _Device.ErrorLogMask == ((CDevice)other)._Device.ErrorLogMask &&
                _Device.MacAddress == ((CDevice)other)._Device.MacAddress &&
                _Device.ObjectID == ((CDevice)other)._Device.ObjectID &&
                _Device.Index == ((CDevice)other)._Device.Index &&
                _Device.ID == ((CDevice)other)._Device.ID &&
                _Device.Redundant == ((CDevice)other)._Device.Redundant &&
                _Device.SafetyMute == ((CDevice)other)._Device.SafetyMute &&
                _Device.TelnetEnable == ((CDevice)other)._Device.TelnetEnable &&
                _Device.SerialEchoEnable == ((CDevice)other)._Device.SerialEchoEnable &&
                _Device.TelnetPort == ((CDevice)other)._Device.TelnetPort &&
                _Device.IPMask[0] == ((CDevice)other)._Device.IPMask[0] &&
                _Device.IPMask[1] == ((CDevice)other)._Device.IPMask[1] &&
                _Device.IPMask[2] == ((CDevice)other)._Device.IPMask[2] &&
                _Device.IPMask[3] == ((CDevice)other)._Device.IPMask[3] &&
                _Device.IPMask[4] == ((CDevice)other)._Device.IPMask[4] &&
                _Device.IPMask[5] == ((CDevice)other)._Device.IPMask[5] &&
                _Device.IPMask[6] == ((CDevice)other)._Device.IPMask[6] &&
                _Device.IPMask[7] == ((CDevice)other)._Device.IPMask[7] &&
                _Device.DeviceID == ((CDevice)other)._Device.DeviceID &&
                _Device.DeviceType == ((CDevice)other)._Device.DeviceType &&
                _Device.AmpDSPVersion == ((CDevice)other)._Device.AmpDSPVersion &&
                _Device.DeviceVersion == ((CDevice)other)._Device.DeviceVersion &&
                _Device.FpgaVersion == ((CDevice)other)._Device.FpgaVersion &&
                _Device.HostDSPVersion == ((CDevice)other)._Device.HostDSPVersion &&
                _Device.SatDSPVersion == ((CDevice)other)._Device.SatDSPVersion &&
                _Device.TelcoDSPVersion == ((CDevice)other)._Device.TelcoDSPVersion &&
                _Device.DanteCustEvtListenPort == ((CDevice)other)._Device.DanteCustEvtListenPort &&
                _Device.DanteCustEvtDestinationPort == ((CDevice)other)._Device.DanteCustEvtDestinationPort &&
                _Device.DanteCustEvtMulticastIPAddress == ((CDevice)other)._Device.DanteCustEvtMulticastIPAddress &&
                _EthernetValuesObject.Equals(((CDevice)other)._EthernetValuesObject) &&
                _LocationID.Equals(((CDevice)other)._LocationID);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public virtual bool IsValid()
        {
            return IsValidName(_Device.Name) ||
                IsValidSerialNumber(_Device.SerialNumber) ||
                IsValidBaudRate(_Device.BaudRate) ||
                IsValidFlowControl(_Device.FlowControl) ||
                IsValidCountryCode(_Device.CountryCode) ||
                IsValidErrorLogMask(_Device.ErrorLogMask) ||
                IsValidMacAddress(_Device.MacAddress) ||
                IsValidObjectID(_Device.ObjectID) ||
                IsValidIndex(_Device.Index) ||
                IsValidID(_Device.ID) ||
                IsValidRedundant(_Device.Redundant) ||
                IsValidSafetyMute(_Device.SafetyMute) ||
                IsValidTelnetEnable(_Device.TelnetEnable) ||
                IsValidSerialEchoEnable(_Device.SerialEchoEnable) ||
                IsValidTelnetPort(_Device.TelnetPort) ||
                IsValidIPMask(_Device.IPMask[0]) ||
                IsValidIPMask(_Device.IPMask[1]) ||
                IsValidIPMask(_Device.IPMask[2]) ||
                IsValidIPMask(_Device.IPMask[3]) ||
                IsValidIPMask(_Device.IPMask[4]) ||
                IsValidIPMask(_Device.IPMask[5]) ||
                IsValidIPMask(_Device.IPMask[6]) ||
                IsValidIPMask(_Device.IPMask[7]) ||
                IsValidDeviceID(_Device.DeviceID) ||
                IsValidDeviceType(_Device.DeviceType) ||
                IsValidAmpDSPVersion(_Device.AmpDSPVersion) ||
                IsValidDeviceVersion(_Device.DeviceVersion) ||
                IsValidFpgaVersion(_Device.FpgaVersion) ||
                IsValidHostDSPVersion(_Device.HostDSPVersion) ||
                IsValidSatDSPVersion(_Device.SatDSPVersion) ||
                IsValidTelcoDSPVersion(_Device.TelcoDSPVersion) ||
                IsValidDanteCustEvtListenPort(_Device.DanteCustEvtListenPort) ||
                IsValidDanteCustEvtDestinationPort(_Device.DanteCustEvtDestinationPort) ||
                IsValidDanteCustEvtMulticastIPAddress(_Device.DanteCustEvtMulticastIPAddress);
        }
        /// <summary>
        /// Serializes the device into one payload of the Device type. It lays the fields out in the
        /// same order that SetPayloadData reads them. Returns false if any step throws, in which
        /// case payload holds whatever was built so far.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool status = true;

            // Runs before the try so the out parameter is assigned even when a later step fails.
            C1Packet.InitPayload(out payload, (byte)Constants.EPayloadType.Device, 1);

            try
            {
                // Each string becomes its own sub-payload with a header, so its encoded length
                // travels with it. The reader then knows where the next field starts without a
                // separator.
                C1Packet.SPayload Name = C1Packet.CreateStringPayload(_Device.Name);
                C1Packet.SPayload SerialNumber = C1Packet.CreateStringPayload(_Device.SerialNumber);
                C1Packet.SPayload MacAddress = C1Packet.CreateStringPayload(_Device.MacAddress);
                C1Packet.SPayload IPMask1 = C1Packet.CreateStringPayload(_Device.IPMask[0]);
                C1Packet.SPayload IPMask2 = C1Packet.CreateStringPayload(_Device.IPMask[1]);
                C1Packet.SPayload IPMask3 = C1Packet.CreateStringPayload(_Device.IPMask[2]);
                C1Packet.SPayload IPMask4 = C1Packet.CreateStringPayload(_Device.IPMask[3]);
                C1Packet.SPayload IPMask5 = C1Packet.CreateStringPayload(_Device.IPMask[4]);
                C1Packet.SPayload IPMask6 = C1Packet.CreateStringPayload(_Device.IPMask[5]);
                C1Packet.SPayload IPMask7 = C1Packet.CreateStringPayload(_Device.IPMask[6]);
                C1Packet.SPayload IPMask8 = C1Packet.CreateStringPayload(_Device.IPMask[7]);
                C1Packet.SPayload AmpDSPVersion = C1Packet.CreateStringPayload(_Device.AmpDSPVersion);
                C1Packet.SPayload DeviceVersion = C1Packet.CreateStringPayload(_Device.DeviceVersion);
                C1Packet.SPayload FpgaVersion = C1Packet.CreateStringPayload(_Device.FpgaVersion);
                C1Packet.SPayload HostDSPVersion = C1Packet.CreateStringPayload(_Device.HostDSPVersion);
                C1Packet.SPayload SatDSPVersion = C1Packet.CreateStringPayload(_Device.SatDSPVersion);
                C1Packet.SPayload TelcoDSPVersion = C1Packet.CreateStringPayload(_Device.TelcoDSPVersion);
                C1Packet.SPayload DanteCustEvtMulticastIPAddress = C1Packet.CreateStringPayload(_Device.DanteCustEvtMulticastIPAddress);
                C1Packet.SPayload EthernetValuesObject;
                // The children serialize themselves. Their complete payloads, headers included,
                // are embedded after this device's own fields.
                _EthernetValuesObject.GetPayloadData(out EthernetValuesObject);
                C1Packet.SPayload LocationID;
                _LocationID.GetPayloadData(out LocationID);

                UInt32 index = 0;
                // The total size is the sum of the 18 string sub-payloads and the two child
                // payloads plus 34 bytes of fixed fields: three leading bytes, ErrorLogMask 4,
                // ObjectID 4, Index 1, ID 4, four flag bytes, TelnetPort 4, DeviceID 4, DeviceType
                // 2 and the two ports 2 each. The terms appear in write order.
                UInt32 payloadLength = Name.Header.PayloadLength +
                    SerialNumber.Header.PayloadLength +
                    sizeof(byte) +
                    sizeof(byte) +
                    sizeof(byte) +
                    sizeof(UInt32) +
                    MacAddress.Header.PayloadLength +
                    sizeof(UInt32) +
                    sizeof(byte) +
                    sizeof(UInt32) +
                    sizeof(byte) +
                    sizeof(byte) +
                    sizeof(byte) +
                    sizeof(byte) +
                    sizeof(Int32) +
                    IPMask1.Header.PayloadLength +
                    IPMask2.Header.PayloadLength +
                    IPMask3.Header.PayloadLength +
                    IPMask4.Header.PayloadLength +
                    IPMask5.Header.PayloadLength +
                    IPMask6.Header.PayloadLength +
                    IPMask7.Header.PayloadLength +
                    IPMask8.Header.PayloadLength +
                    sizeof(UInt32) +
                    sizeof(UInt16) +
                    AmpDSPVersion.Header.PayloadLength +
                    DeviceVersion.Header.PayloadLength +
                    FpgaVersion.Header.PayloadLength +
                    HostDSPVersion.Header.PayloadLength +
                    SatDSPVersion.Header.PayloadLength +
                    TelcoDSPVersion.Header.PayloadLength +
                    sizeof(UInt16) +
                    sizeof(UInt16) +
                    DanteCustEvtMulticastIPAddress.Header.PayloadLength +
                    EthernetValuesObject.Header.PayloadLength +
                    LocationID.Header.PayloadLength;
                // Allocated once at the computed size. Every write below advances index by the
                // same amount counted above, so the writes fill the buffer exactly.
                payload.Payload = new byte[payloadLength];

                // Writes go in strict field order. Any reordering, added field or changed width
                // here must be mirrored in SetPayloadData, or every later offset on the reading
                // side will be off.
                C1Packet.PayloadToByteArray(Name).CopyTo(payload.Payload, index);
                index += Name.Header.PayloadLength;
                C1Packet.PayloadToByteArray(SerialNumber).CopyTo(payload.Payload, index);
                index += SerialNumber.Header.PayloadLength;
                // One-byte fields are written directly, and the post-increment moves index one
                // step per field.
                payload.Payload[index++] = _Device.BaudRate;
                payload.Payload[index++] = _Device.FlowControl;
                payload.Payload[index++] = _Device.CountryCode;
                // BitConverter uses the machine's byte order. Reading with BitConverter in
                // SetPayloadData decodes correctly when both ends share that order.
                BitConverter.GetBytes(_Device.ErrorLogMask).CopyTo(payload.Payload, index);
                index += sizeof(UInt32);
                C1Packet.PayloadToByteArray(MacAddress).CopyTo(payload.Payload, index);
                index += MacAddress.Header.PayloadLength;
                BitConverter.GetBytes(_Device.ObjectID).CopyTo(payload.Payload, index);
                index += sizeof(UInt32);
                payload.Payload[index++] = _Device.Index;
                BitConverter.GetBytes(_Device.ID).CopyTo(payload.Payload, index);
                index += sizeof(UInt32);
                payload.Payload[index++] = _Device.Redundant;
                payload.Payload[index++] = _Device.SafetyMute;
                payload.Payload[index++] = _Device.TelnetEnable;
                payload.Payload[index++] = _Device.SerialEchoEnable;
                BitConverter.GetBytes(_Device.TelnetPort).CopyTo(payload.Payload, index);
                index += sizeof(Int32);
                C1Packet.PayloadToByteArray(IPMask1).CopyTo(payload.Payload, index);
                index += IPMask1.Header.PayloadLength;
                C1Packet.PayloadToByteArray(IPMask2).CopyTo(payload.Payload, index);
                index += IPMask2.Header.PayloadLength;
                C1Packet.PayloadToByteArray(IPMask3).CopyTo(payload.Payload, index);
                index += IPMask3.Header.PayloadLength;
                C1Packet.PayloadToByteArray(IPMask4).CopyTo(payload.Payload, index);
                index += IPMask4.Header.PayloadLength;
                C1Packet.PayloadToByteArray(IPMask5).CopyTo(payload.Payload, index);
                index += IPMask5.Header.PayloadLength;
                C1Packet.PayloadToByteArray(IPMask6).CopyTo(payload.Payload, index);
                index += IPMask6.Header.PayloadLength;
                C1Packet.PayloadToByteArray(IPMask7).CopyTo(payload.Payload, index);
                index += IPMask7.Header.PayloadLength;
                C1Packet.PayloadToByteArray(IPMask8).CopyTo(payload.Payload, index);
                index += IPMask8.Header.PayloadLength;
                BitConverter.GetBytes(_Device.DeviceID).CopyTo(payload.Payload, index);
                index += sizeof(UInt32);
                BitConverter.GetBytes(_Device.DeviceType).CopyTo(payload.Payload, index);
                index += sizeof(UInt16);
                C1Packet.PayloadToByteArray(AmpDSPVersion).CopyTo(payload.Payload, index);
                index += AmpDSPVersion.Header.PayloadLength;
                C1Packet.PayloadToByteArray(DeviceVersion).CopyTo(payload.Payload, index);
                index += DeviceVersion.Header.PayloadLength;
                C1Packet.PayloadToByteArray(FpgaVersion).CopyTo(payload.Payload, index);
                index += FpgaVersion.Header.PayloadLength;
                C1Packet.PayloadToByteArray(HostDSPVersion).CopyTo(payload.Payload, index);
                index += HostDSPVersion.Header.PayloadLength;
                C1Packet.PayloadToByteArray(SatDSPVersion).CopyTo(payload.Payload, index);
                index += SatDSPVersion.Header.PayloadLength;
                C1Packet.PayloadToByteArray(TelcoDSPVersion).CopyTo(payload.Payload, index);
                index += TelcoDSPVersion.Header.PayloadLength;
                BitConverter.GetBytes(_Device.DanteCustEvtListenPort).CopyTo(payload.Payload, index);
                index += sizeof(UInt16);
                BitConverter.GetBytes(_Device.DanteCustEvtDestinationPort).CopyTo(payload.Payload, index);
                index += sizeof(UInt16);
                C1Packet.PayloadToByteArray(DanteCustEvtMulticastIPAddress).CopyTo(payload.Payload, index);
                index += DanteCustEvtMulticastIPAddress.Header.PayloadLength;
                C1Packet.PayloadToByteArray(EthernetValuesObject).CopyTo(payload.Payload, index);
                index += EthernetValuesObject.Header.PayloadLength;
                C1Packet.PayloadToByteArray(LocationID).CopyTo(payload.Payload, index);
                index += LocationID.Header.PayloadLength;

                // Runs once the whole body is in place, so it sees the complete Payload array.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception from building the sub-payloads or copying bytes is turned into a
                // false return value rather than passed to the caller.
                status = false;
            }
            return status;
        }
        /// <summary>
        /// Parses a Device payload in the order GetPayloadData wrote it, assigning each value
        /// through its setter. Setting isCopy leaves Name, ID and LocationID unchanged while still
        /// stepping over their bytes where needed. The Ethernet child receives the same flag.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool status = true;

            // Payloads of any other type are refused with false, and no field is changed.
            if (payload.Header.PayloadType == (byte)Constants.EPayloadType.Device)
            {
                try
                {
                    UInt32 index = 0;
                    C1Packet.SPayload Temp;
                    // Name
                    Temp = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    // With isCopy set, the Name sub-payload is still parsed above so that index
                    // moves past it. Only the assignment is skipped.
                    if (!isCopy)
                    {
                        Name = Encoding.UTF8.GetString(Temp.Payload);
                    }
                    // SerialNumber
                    Temp = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    // Strings are decoded as UTF-8. Decoded text that fails its length check, for
                    // example a 25-character serial number, is silently ignored, and parsing
                    // continues.
                    SerialNumber = Encoding.UTF8.GetString(Temp.Payload);
                    // BaudRate;
                    BaudRate = payload.Payload[index++];
                    // FlowControl;
                    FlowControl = payload.Payload[index++];
                    // CountryCode;
                    CountryCode = payload.Payload[index++];
                    // ErrorLogMask;
                    ErrorLogMask = BitConverter.ToUInt32(payload.Payload, (int)index);
                    // Each fixed-width read is followed by an advance of the same width as on the
                    // writing side. Dropping one would shift every later field.
                    index += sizeof(UInt32);
                    // MacAddress
                    Temp = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    MacAddress = Encoding.UTF8.GetString(Temp.Payload);
                    // ObjectID;
                    ObjectID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += sizeof(UInt32);
                    // Index;
                    Index = payload.Payload[index++];
                    // ID
                    if (!isCopy)
                    {
                        // The ID bytes are skipped but still counted: the advance below sits
                        // outside the condition, so a copy keeps the existing ID and stays
                        // aligned.
                        ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    }
                    // Runs whether or not ID was assigned. Moving it inside the if would misread
                    // every field after ID when isCopy is true.
                    index += sizeof(UInt32);
                    // Redundant;
                    Redundant = payload.Payload[index++];
                    // SafetyMute;
                    SafetyMute = payload.Payload[index++];
                    // TelnetEnable;
                    TelnetEnable = payload.Payload[index++];
                    // SerialEchoEnable;
                    SerialEchoEnable = payload.Payload[index++];
                    // TelnetPort;
                    TelnetPort = BitConverter.ToInt32(payload.Payload, (int)index);
                    index += sizeof(Int32);
                    // IPMask1
                    C1Packet.SPayload IPMask1 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    // Writes through the live array, so parsed masks skip IsValidIPMask and raise
                    // no PropertyChanged.
                    IPMask[0] = Encoding.UTF8.GetString(IPMask1.Payload);
                    // IPMask2
                    C1Packet.SPayload IPMask2 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    IPMask[1] = Encoding.UTF8.GetString(IPMask2.Payload);
                    // IPMask3
                    C1Packet.SPayload IPMask3 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    IPMask[2] = Encoding.UTF8.GetString(IPMask3.Payload);
                    // IPMask4
                    C1Packet.SPayload IPMask4 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    IPMask[3] = Encoding.UTF8.GetString(IPMask4.Payload);
                    // IPMask5
                    C1Packet.SPayload IPMask5 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    IPMask[4] = Encoding.UTF8.GetString(IPMask5.Payload);
                    // IPMask6
                    C1Packet.SPayload IPMask6 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    IPMask[5] = Encoding.UTF8.GetString(IPMask6.Payload);
                    // IPMask7
                    C1Packet.SPayload IPMask7 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    IPMask[6] = Encoding.UTF8.GetString(IPMask7.Payload);
                    // IPMask8
                    C1Packet.SPayload IPMask8 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    IPMask[7] = Encoding.UTF8.GetString(IPMask8.Payload);
                    // DeviceID;
                    DeviceID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += sizeof(UInt32);
                    // DeviceType;
                    DeviceType = BitConverter.ToUInt16(payload.Payload, (int)index);
                    index += sizeof(UInt16);
                    // AmpDSPVersion
                    C1Packet.SPayload AmpDSPVersion = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    // The local variable shares the property's name, so this. is needed to reach
                    // the property rather than the sub-payload.
                    this.AmpDSPVersion = Encoding.UTF8.GetString(AmpDSPVersion.Payload);
                    // DeviceVersion
                    C1Packet.SPayload DeviceVersion = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.DeviceVersion = Encoding.UTF8.GetString(DeviceVersion.Payload);
                    // FpgaVersion
                    C1Packet.SPayload FpgaVersion = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.FpgaVersion = Encoding.UTF8.GetString(FpgaVersion.Payload);
                    // HostDSPVersion
                    C1Packet.SPayload HostDSPVersion = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.HostDSPVersion = Encoding.UTF8.GetString(HostDSPVersion.Payload);
                    // SatDSPVersion
                    C1Packet.SPayload SatDSPVersion = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.SatDSPVersion = Encoding.UTF8.GetString(SatDSPVersion.Payload);
                    // TelcoDSPVersion
                    C1Packet.SPayload TelcoDSPVersion = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.TelcoDSPVersion = Encoding.UTF8.GetString(TelcoDSPVersion.Payload);
                    // DanteCustEvtListenPort;
                    DanteCustEvtListenPort = BitConverter.ToUInt16(payload.Payload, (int)index);
                    index += sizeof(UInt16);
                    // DanteCustEvtDestinationPort;
                    DanteCustEvtDestinationPort = BitConverter.ToUInt16(payload.Payload, (int)index);
                    index += sizeof(UInt16);
                    // DanteCustEvtMulticastIPAddress
                    C1Packet.SPayload DanteCustEvtMulticastIPAddress = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.DanteCustEvtMulticastIPAddress = Encoding.UTF8.GetString(DanteCustEvtMulticastIPAddress.Payload);
                    // EthernetValuesObject
                    C1Packet.SPayload tempEthernetValues = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    // The child parses its own embedded payload and receives the same isCopy flag.
                    EthernetValuesObject.SetPayloadData(tempEthernetValues, isCopy);
                    // LocationID comes last in the buffer, so leaving it unread when copying
                    // causes no misalignment. The device keeps its existing path.
                    if(!isCopy)
                    {
                        C1Packet.SPayload LocationID = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        this.LocationID.SetPayloadData(LocationID, isCopy);
                    }
                }
                catch
                {
                    // A truncated or malformed buffer makes a read throw. The fields assigned
                    // before that point keep their new values, and false is returned.
                    status = false;
                }
            }
            else
            {
                status = false;
            }

            return status;
        }
        /// <summary>
        /// Builds this device's path by appending one node for itself to its parent's nodes. It
        /// then passes the result to the Ethernet child, which extends it again. With addNode
        /// false, the current path is handed to the child unchanged.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode objectIDNode = new CIDNode();
                // The node is keyed by the device's current ID, so ID has to be set before this
                // method runs.
                objectIDNode.ObjectID = this.ID;
                objectIDNode.Type = (ushort)Constants.EObjects.Device;

                // Copies into a new array one element longer so the caller's array is left
                // unchanged. For example, a parent path of 2 nodes yields 3, with this device's
                // node at index 2.
                CIDNode[] tempNodes = new CIDNode[nodes.Length + 1];
                for (int index = 0; index < nodes.Length; index++)
                {
                    tempNodes[index] = nodes[index];
                }

                tempNodes[tempNodes.Length - 1] = objectIDNode;

                // Set Location ID values
                this.LocationID.VersionNumber = 1;
                // The count is stored as a byte.
                this.LocationID.Count = (byte)tempNodes.Length;
                this.LocationID.IDNode = tempNodes;
                C1Packet.SPayload tempLocationID;
                // The path is serialized once, only to measure it, so TotalSize reflects the count
                // and nodes just assigned. Setting IDNode after this would leave TotalSize stale.
                this.LocationID.GetPayloadData(out tempLocationID);
                this.LocationID.TotalSize = tempLocationID.Header.PayloadLength;
            }

            // The child receives this device's full path and, with true, appends its own node.
            this._EthernetValuesObject.SetLocationNodes(this.LocationID.IDNode, true);
        }
        /// <summary>
        /// Resolves a path to an object. It returns this device when the path equals its own, asks
        /// the Ethernet child when the path is longer and starts with this device's nodes, and
        /// returns null otherwise.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object obj = null;
            CLocationID myLocationID = this.LocationID;
            // A request shorter than this device's own path cannot name it or anything below it.
            // It falls through to null without comparing nodes.
            if (myLocationID.Count <= locationid.Count)
            {
                bool isMatch = true;
                // Compares only the prefix covered by this device's path. With a Count of 0 the
                // loop does not run and every request matches.
                for (ushort i = 0; i < myLocationID.Count; i++)
                {
                    if (!myLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isMatch = false;
                        break;
                    }
                }
                if (isMatch)
                {
                    // Example: own Count 2 and a request of Count 3 whose first two nodes match.
                    // The lookup is handed to the Ethernet child.
                    if (locationid.Count > myLocationID.Count)
                    {
                        obj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        obj = this;
                    }
                }
            }
            return obj;
        }
        /// <summary>
        /// Same path matching as GetLocalObject. An exact match copies a CDevice into this one with
        /// SetValues, and a longer match is passed to the Ethernet child. Returns false for no
        /// match or for an object of any other type.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool status = false;
            CLocationID myLocationID = this.LocationID;
            if (myLocationID.Count <= locationid.Count)
            {
                bool isMatch = true;
                for (ushort i = 0; i < myLocationID.Count; i++)
                {
                    if (!myLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isMatch = false;
                        break;
                    }
                }
                if (isMatch)
                {
                    if (locationid.Count > myLocationID.Count)
                    {
                        status = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // Only a CDevice can be applied at this level. Anything else at an exact
                        // match leaves the device unchanged and returns false.
                        if (obj is CDevice)
                        {
                            this.SetValues((CDevice)obj);
                            status = true;
                        }
                    }
                }
            }
            return status;
        }
        /// <summary>
        /// Reads one property by numeric ID at the given path. It returns null when the path
        /// resolves to nothing or when the ID has no case below. The result is boxed, so the caller
        /// must unbox it to the property's own type, for example byte for BaudRate.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object value = null;

            // Resolving the path first means a request aimed at the Ethernet child is answered by
            // the child, even if the ID also exists here.
            object objectToGetValueFrom = GetLocalObject(locationid);
            if (objectToGetValueFrom != null)
            {
                // The switch reads this instance's properties.
                if (objectToGetValueFrom is CDevice)
                {
                    switch (propertyid)
                    {
                        case 0:
                            value = Name;
                            break;
                        case 108:
                            value = SerialNumber;
                            break;
                        case 109:
                            value = BaudRate;
                            break;
                        case 110:
                            value = FlowControl;
                            break;
                        case 111:
                            value = CountryCode;
                            break;
                        case 112:
                            value = ErrorLogMask;
                            break;
                        case 118:
                            value = MacAddress;
                            break;
                        case 143:
                            value = ObjectID;
                            break;
                        case 153:
                            value = Index;
                            break;
                        case 154:
                            value = ID;
                            break;
                        case 168:
                            value = Redundant;
                            break;
                        case 177:
                            value = SafetyMute;
                            break;
                        case 65659:
                            value = TelnetEnable;
                            break;
                        case 65660:
                            value = SerialEchoEnable;
                            break;
                        case 65661:
                            value = TelnetPort;
                            break;
                        case 65662:
                            // Hands out the live internal array, so a caller writing to it changes
                            // the device without validation.
                            value = IPMask;
                            break;
                        case 65663:
                            value = DeviceID;
                            break;
                        case 65664:
                            value = DeviceType;
                            break;
                        case 65822:
                            value = AmpDSPVersion;
                            break;
                        case 65823:
                            value = DeviceVersion;
                            break;
                        case 65824:
                            value = FpgaVersion;
                            break;
                        case 65825:
                            value = HostDSPVersion;
                            break;
                        case 65826:
                            value = SatDSPVersion;
                            break;
                        case 65827:
                            value = TelcoDSPVersion;
                            break;
                        case 65864:
                            value = DanteCustEvtListenPort;
                            break;
                        case 65865:
                            value = DanteCustEvtDestinationPort;
                            break;
                        case 65866:
                            value = DanteCustEvtMulticastIPAddress;
                            break;
                    }
                }
                else if (objectToGetValueFrom is CEthernetValues)
                {
                    // The same path and ID are passed on, and the child does its own matching and
                    // lookup.
                    value = ((CEthernetValues)objectToGetValueFrom).GetValue(locationid, propertyid);
                }
            }

            return value;
        }
        /// <summary>
        /// Writes one property by numeric ID at the given path. On this device the value is
        /// converted to the property's type and sent through its setter, so out-of-range values are
        /// dropped as with direct assignment.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool status = false;

            object objectToSetValueTo = GetLocalObject(locationid);
            if (objectToSetValueTo != null)
            {
                if (objectToSetValueTo is CDevice)
                {
                    switch (propertyid)
                    {
                        case 0:
                            Name = Convert.ToString(value);
                            break;
                        case 108:
                            SerialNumber = Convert.ToString(value);
                            break;
                        case 109:
                            // Convert.ToByte throws OverflowException for numbers outside 0–255,
                            // such as 300, and FormatException for non-numeric text. Neither is
                            // caught here, so the exception reaches the caller.
                            BaudRate = Convert.ToByte(value);
                            break;
                        case 110:
                            FlowControl = Convert.ToByte(value);
                            break;
                        case 111:
                            CountryCode = Convert.ToByte(value);
                            break;
                        case 112:
                            ErrorLogMask = Convert.ToUInt32(value);
                            break;
                        case 118:
                            MacAddress = Convert.ToString(value);
                            break;
                        case 143:
                            ObjectID = Convert.ToUInt32(value);
                            break;
                        case 153:
                            Index = Convert.ToByte(value);
                            break;
                        case 154:
                            ID = Convert.ToUInt32(value);
                            break;
                        case 168:
                            Redundant = Convert.ToByte(value);
                            break;
                        case 177:
                            SafetyMute = Convert.ToByte(value);
                            break;
                        case 65659:
                            TelnetEnable = Convert.ToByte(value);
                            break;
                        case 65660:
                            SerialEchoEnable = Convert.ToByte(value);
                            break;
                        case 65661:
                            TelnetPort = Convert.ToInt32(value);
                            break;
                        case 65662:
                            // A plain cast, so anything other than a string array throws
                            // InvalidCastException. The array setter may also throw for an invalid
                            // element.
                            IPMask = (string[])value;
                            break;
                        case 65663:
                            DeviceID = Convert.ToUInt32(value);
                            break;
                        case 65664:
                            DeviceType = Convert.ToUInt16(value);
                            break;
                        case 65822:
                            AmpDSPVersion = Convert.ToString(value);
                            break;
                        case 65823:
                            DeviceVersion = Convert.ToString(value);
                            break;
                        case 65824:
                            FpgaVersion = Convert.ToString(value);
                            break;
                        case 65825:
                            HostDSPVersion = Convert.ToString(value);
                            break;
                        case 65826:
                            SatDSPVersion = Convert.ToString(value);
                            break;
                        case 65827:
                            TelcoDSPVersion = Convert.ToString(value);
                            break;
                        case 65864:
                            DanteCustEvtListenPort = Convert.ToUInt16(value);
                            break;
                        case 65865:
                            DanteCustEvtDestinationPort = Convert.ToUInt16(value);
                            break;
                        case 65866:
                            DanteCustEvtMulticastIPAddress = Convert.ToString(value);
                            break;
                    }
                    // Set once the target resolved to this device. It does not show whether the ID
                    // matched a case or whether the setter kept the value.
                    status = true;
                }
                else if (objectToSetValueTo is CEthernetValues)
                {
                    // For the child, the returned status comes from its own SetValue.
                    status = ((CEthernetValues)objectToSetValueTo).SetValue(locationid, propertyid, value);
                }
            }

            return status;
        }
        /// <summary>
        /// Accepts non-null text of 0 to 256 characters. For example, an empty string passes and a
        /// 257-character string fails.
        /// </summary>
        protected bool IsValidName(string name)
        {
            bool status = true;
            if (name == null || name.Length < 0 || name.Length > 256)
            {
                status = false;
            }
            return status;
        }
        /// <summary>
        /// Accepts non-null text of at most 20 characters.
        /// </summary>
        protected bool IsValidSerialNumber(string serialnumber)
        {
            bool status = true;
            if (serialnumber == null || serialnumber.Length < 0 || serialnumber.Length > 20)
            {
                status = false;
            }
            return status;
        }
        /// <summary>
        /// Accepts 0 through 4, so 5 and above fail.
        /// </summary>
        protected bool IsValidBaudRate(byte baudrate)
        {
            bool status = true;
            if (baudrate < 0 || baudrate > 4)
            {
                status = false;
            }
            else
            {
                if (((baudrate - 0) % 1 != 0) && (baudrate != 4))
                {
                    status = false;
                }
            }
            return status;
        }
        /// <summary>
        /// Accepts 0 through 2.
        /// </summary>
        protected bool IsValidFlowControl(byte flowcontrol)
        {
            bool status = true;
            if (flowcontrol < 0 || flowcontrol > 2)
            {
                status = false;
            }
            else
            {
                if (((flowcontrol - 0) % 1 != 0) && (flowcontrol != 2))
                {
                    status = false;
                }
            }
            return status;
        }
        /// <summary>
        /// Accepts 1 through 16, so both 0 and 17 fail.
        /// </summary>
        protected bool IsValidCountryCode(byte countrycode)
        {
            bool status = true;
            if (countrycode < 1 || countrycode > 16)
            {
                status = false;
            }
            else
            {
                if (((countrycode - 1) % 1 != 0) && (countrycode != 16))
                {
                    status = false;
                }
            }
            return status;
        }
        /// <summary>
        /// Accepts 0 through 4294967040. A mask with any bit set that pushes it higher, such as
        /// UInt32.MaxValue, fails.
        /// </summary>
        protected bool IsValidErrorLogMask(UInt32 errorlogmask)
        {
            bool status = true;
            if (errorlogmask < 0 || errorlogmask > 4294967040)
            {
                status = false;
            }
            else
            {
                if (((errorlogmask - 0) % 1 != 0) && (errorlogmask != 4294967040))
                {
                    status = false;
                }
            }
            return status;
        }
        /// <summary>
        /// Accepts non-null text of at most 20 characters.
        /// </summary>
        protected bool IsValidMacAddress(string macaddress)
        {
            bool status = true;
            if (macaddress == null || macaddress.Length < 0 || macaddress.Length > 20)
            {
                status = false;
            }
            return status;
        }
        /// <summary>
        /// Accepts 0 through 4294967040.
        /// </summary>
        protected bool IsValidObjectID(UInt32 objectid)
        {
            bool status = true;
            if (objectid < 0 || objectid > 4294967040)
            {
                status = false;
            }
            else
            {
                if (((objectid - 0) % 1 != 0) && (objectid != 4294967040))
                {
                    status = false;
                }
            }
            return status;
        }
        /// <summary>
        /// Accepts every byte value from 0 to 255.
        /// </summary>
        protected bool IsValidIndex(byte index)
        {
            bool status = true;
            if (index < 0 || index > 255)
            {
                status = false;
            }
            else
            {
                if (((index - 0) % 1 != 0) && (index != 255))
                {
                    status = false;
                }
            }
            return status;
        }
        /// <summary>
        /// Accepts 0 through 4294967040.
        /// </summary>
        protected bool IsValidID(UInt32 id)
        {
            bool status = true;
            if (id < 0 || id > 4294967040)
            {
                status = false;
            }
            else
            {
                if (((id - 0) % 1 != 0) && (id != 4294967040))
                {
                    status = false;
                }
            }
            return status;
        }
        /// <summary>
        /// Accepts 0 and 1 only.
        /// </summary>
        protected bool IsValidRedundant(byte redundant)
        {
            bool status = true;
            if (redundant < 0 || redundant > 1)
            {
                status = false;
            }
            else
            {
                if (((redundant - 0) % 1 != 0) && (redundant != 1))
                {
                    status = false;
                }
            }
            return status;
        }
        /// <summary>
        /// Accepts 0 and 1 only.
        /// </summary>
        protected bool IsValidSafetyMute(byte safetymute)
        {
            bool status = true;
            if (safetymute < 0 || safetymute > 1)
            {
                status = false;
            }
            else
            {
                if (((safetymute - 0) % 1 != 0) && (safetymute != 1))
                {
                    status = false;
                }
            }
            return status;
        }
        /// <summary>
        /// Accepts 0, 1 and 2. The 2 passes here so that the setter can treat it as a flip request.
        /// </summary>
        protected bool IsValidTelnetEnable(byte telnetenable)
        {
            bool status = true;
            if (telnetenable < 0 || telnetenable > 2)
            {
                status = false;
            }
            else
            {
                if (((telnetenable - 0) % 1 != 0) && (telnetenable != 2))
                {
                    status = false;
                }
            }
            return status;
        }
        /// <summary>
        /// Accepts 0, 1 and 2, with the same meaning for 2 as in TelnetEnable.
        /// </summary>
        protected bool IsValidSerialEchoEnable(byte serialechoenable)
        {
            bool status = true;
            if (serialechoenable < 0 || serialechoenable > 2)
            {
                status = false;
            }
            else
            {
                if (((serialechoenable - 0) % 1 != 0) && (serialechoenable != 2))
                {
                    status = false;
                }
            }
            return status;
        }
        /// <summary>
        /// Accepts 0 through 65535. Negative numbers and anything above 65535 fail.
        /// </summary>
        protected bool IsValidTelnetPort(Int32 telnetport)
        {
            bool status = true;
            if (telnetport < 0 || telnetport > 65535)
            {
                status = false;
            }
            else
            {
                if (((telnetport - 0) % 1 != 0) && (telnetport != 65535))
                {
                    status = false;
                }
            }
            return status;
        }
        /// <summary>
        /// Checks one mask slot: non-null text of at most 20 characters. It does not check the
        /// text's format. Both the array setter and SetIPMask call it for each slot they write.
        /// </summary>
        protected bool IsValidIPMask(string ipmask)
        {
            bool status = true;
            if (ipmask == null || ipmask.Length < 0 || ipmask.Length > 20)
            {
                status = false;
            }
            return status;
        }
        /// <summary>
        /// Accepts 0 through 4294967040.
        /// </summary>
        protected bool IsValidDeviceID(UInt32 deviceid)
        {
            bool status = true;
            if (deviceid < 0 || deviceid > 4294967040)
            {
                status = false;
            }
            else
            {
                if (((deviceid - 0) % 1 != 0) && (deviceid != 4294967040))
                {
                    status = false;
                }
            }
            return status;
        }
        /// <summary>
        /// Accepts every UInt16 value.
        /// </summary>
        protected bool IsValidDeviceType(UInt16 devicetype)
        {
            bool status = true;
            if (devicetype < 0 || devicetype > 65535)
            {
                status = false;
            }
            else
            {
                if (((devicetype - 0) % 1 != 0) && (devicetype != 65535))
                {
                    status = false;
                }
            }
            return status;
        }
        /// <summary>
        /// Accepts non-null text of at most 20 characters. The five version validators below apply
        /// the same rule.
        /// </summary>
        protected bool IsValidAmpDSPVersion(string ampdspversion)
        {
            bool status = true;
            if (ampdspversion == null || ampdspversion.Length < 0 || ampdspversion.Length > 20)
            {
                status = false;
            }
            return status;
        }
        protected bool IsValidDeviceVersion(string deviceversion)
        {
            bool status = true;
            if (deviceversion == null || deviceversion.Length < 0 || deviceversion.Length > 20)
            {
                status = false;
            }
            return status;
        }
        protected bool IsValidFpgaVersion(string fpgaversion)
        {
            bool status = true;
            if (fpgaversion == null || fpgaversion.Length < 0 || fpgaversion.Length > 20)
            {
                status = false;
            }
            return status;
        }
        protected bool IsValidHostDSPVersion(string hostdspversion)
        {
            bool status = true;
            if (hostdspversion == null || hostdspversion.Length < 0 || hostdspversion.Length > 20)
            {
                status = false;
            }
            return status;
        }
        protected bool IsValidSatDSPVersion(string satdspversion)
        {
            bool status = true;
            if (satdspversion == null || satdspversion.Length < 0 || satdspversion.Length > 20)
            {
                status = false;
            }
            return status;
        }
        protected bool IsValidTelcoDSPVersion(string telcodspversion)
        {
            bool status = true;
            if (telcodspversion == null || telcodspversion.Length < 0 || telcodspversion.Length > 20)
            {
                status = false;
            }
            return status;
        }
        /// <summary>
        /// Accepts every UInt16 value. The destination port validator below applies the same range.
        /// </summary>
        protected bool IsValidDanteCustEvtListenPort(UInt16 dantecustevtlistenport)
        {
            bool status = true;
            if (dantecustevtlistenport < 0 || dantecustevtlistenport > 65535)
            {
                status = false;
            }
            else
            {
                if (((dantecustevtlistenport - 0) % 1 != 0) && (dantecustevtlistenport != 65535))
                {
                    status = false;
                }
            }
            return status;
        }
        protected bool IsValidDanteCustEvtDestinationPort(UInt16 dantecustevtdestinationport)
        {
            bool status = true;
            if (dantecustevtdestinationport < 0 || dantecustevtdestinationport > 65535)
            {
                status = false;
            }
            else
            {
                if (((dantecustevtdestinationport - 0) % 1 != 0) && (dantecustevtdestinationport != 65535))
                {
                    status = false;
                }
            }
            return status;
        }
        /// <summary>
        /// Accepts non-null text of at most 20 characters.
        /// </summary>
        protected bool IsValidDanteCustEvtMulticastIPAddress(string dantecustevtmulticastipaddress)
        {
            bool status = true;
            if (dantecustevtmulticastipaddress == null || dantecustevtmulticastipaddress.Length < 0 || dantecustevtmulticastipaddress.Length > 20)
            {
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Returns the Ethernet child's own Equals result for the given object.
        /// </summary>
        public bool EthernetValuesObjectEquals(CEthernetValues other)
        {
            bool status = true;

            status = _EthernetValuesObject.Equals(other);

            return status;
        }
        /// <summary>
        /// Returns the location path's own Equals result for the given object.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool status = true;

            status = _LocationID.Equals(other);

            return status;
        }
        #endregion

        #region CDevice_Event_Methods...
        /// <summary>
        /// Passes a deeper path to the Ethernet child and returns what it finds, or null if the
        /// child does not match. Virtual, so a derived device can search other children too.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            object obj = null;

            if (obj == null)
            {
                obj = _EthernetValuesObject.GetLocalObject(locationid);
            }

            return obj;
        }
        /// <summary>
        /// Passes a deeper path and object to the Ethernet child and returns its status.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool status = false;

            if (!status)
            {
                status = _EthernetValuesObject.SetLocalObject(locationid, obj);
            }

            return status;
        }
        #endregion

        #region OnPropertyChanged
        /// <summary>
        /// Raised by the validated setters after a value is stored. The IPMask array setter, slot
        /// writes and the two child-object setters do not raise it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes the handlers synchronously on the caller's thread, with this device as sender
        /// and the property name as given.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // Copies the delegate into a local first, so a handler removed by another thread
            // between the null check and the call cannot turn the call into a null dereference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
