/*
 * Models a CobraNet channel as a set of validated properties kept in one private struct, and moves
 * that state to and from binary payloads and a tree of objects addressed by location paths. Each
 * scalar and string property passes through an IsValid* check against the static *_Min and *_Max
 * limits before it is stored and announced with OnPropertyChanged. The four-entry bundle arrays
 * are exposed as live arrays and also through indexed accessors. GetPayloadData and SetPayloadData
 * write and read the fields in one fixed order after the base channel block, so the two must
 * change together. GetValue and SetValue first resolve a location path through GetLocalObject,
 * then dispatch on numeric property IDs that mirror the *_PropertyID constants, handing unknown
 * IDs to the base class.
 */
using System;

namespace RmrProtocol
{
    /// <summary>
    /// Extends CChannel. SetDefaultValues, SetValues, Equals and both payload methods handle the
    /// base channel state first and then the CobraNet fields. SetLocationNodes does the reverse: it
    /// builds its own node first and forwards to the base last.
    /// </summary>
    public class CCobraNet : CChannel, ICobraNet 
    {
        /// <summary>
        /// Sequential, Pack=1 layout only affects how the struct would be marshalled. In managed
        /// code the strings and arrays are references. The bytes sent on the wire are laid out by
        /// hand in GetPayloadData, not by this attribute.
        /// </summary>
        [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
        private struct SCobraNet 
        {  
            /// <summary>
            /// Text fields such as this one are limited by character count only, using the matching
            /// *_Min and *_Max constants.
            /// </summary>
            public string IPAddress;
            public string SerialNumber;
            /// <summary>
            /// Enumerated settings are stored as single-byte codes. Their meanings are listed in
            /// the matching *_Description constants, for example BaudRate 3 standing for 57600.
            /// </summary>
            public byte BaudRate;
            public string MacAddress;
            public byte Persistence;
            public byte ConductorPriority;
            public byte BundleBitDepth;
            public byte BundleLatency;
            public byte BundleMaxUnicast;
            public string Contact;
            public string Location;
            /// <summary>
            /// The four bundle arrays are sized to four entries by the constructor and
            /// SetDefaultValues. Payload length, Equals and SetValues all assume exactly four
            /// slots.
            /// </summary>
            public ushort[] RxBundleNumber;
            public byte[] RxBundleType;
            public ushort[] TxBundleNumber;
            public byte[] TxBundleType;
            /// <summary>
            /// The Rx and Tx MAC addresses are held as 64-bit integers and serialised as a full 8
            /// bytes each.
            /// </summary>
            public ulong RxMacAddress;
            public ulong TxMacAddress;
            public byte SerialEnable;
            public string DeviceVersion;
            public string FpgaVersion;
            public string BlackfinVersion;
            public string CobraNetVersion;
        }
        /// <summary>
        /// The single store for all CobraNet values. Because it is a struct held in a field,
        /// assignments such as _CobraNet.BaudRate = x update this instance in place rather than a
        /// copy.
        /// </summary>
        private SCobraNet _CobraNet = new SCobraNet();

        /// <summary>
        /// Gives every string a non-null value and every array four slots before SetDefaultValues
        /// runs. This way the validators, which reject null, and the indexed array writes have
        /// valid data to work on from the start.
        /// </summary>
        public CCobraNet() : base() 
        {
            // Initialize arrays because they are allocated statically
            _CobraNet.IPAddress = System.String.Empty;
            _CobraNet.SerialNumber = System.String.Empty;
            _CobraNet.MacAddress = System.String.Empty;
            _CobraNet.Contact = System.String.Empty;
            _CobraNet.Location = System.String.Empty;
            _CobraNet.RxBundleNumber = new ushort[4];
            _CobraNet.RxBundleType = new byte[4];
            _CobraNet.TxBundleNumber = new ushort[4];
            _CobraNet.TxBundleType = new byte[4];
            _CobraNet.DeviceVersion = System.String.Empty;
            _CobraNet.FpgaVersion = System.String.Empty;
            _CobraNet.BlackfinVersion = System.String.Empty;
            _CobraNet.CobraNetVersion = System.String.Empty;

            // Defaults are applied through the validating setters, so change notifications fire
            // during construction.
            SetDefaultValues();
        }
        /// <summary>
        /// Copy constructor. It builds a fully defaulted instance first, then copies each value
        /// from cobranet through SetValues. The new object gets its own arrays rather than sharing
        /// cobranet's.
        /// </summary>
        public CCobraNet(CCobraNet cobranet) : this() { SetValues(cobranet); }
        ~CCobraNet() {}

        #region "Properties"
        /// <summary>
        /// Setter pattern shared by every scalar and string property here. The value is checked by
        /// its IsValid* method. A rejected value is dropped silently, with no exception and no
        /// change event. Only an accepted value is stored and announced through OnPropertyChanged
        /// under the property's name.
        /// </summary>
        public string IPAddress 
        {
            get { return _CobraNet.IPAddress;}
            set 
            { 
                // Only length is checked: null or more than 20 characters is rejected. The text is
                // not parsed as an address, so any short string passes.
                if(IsValidIPAddress(value))
                {
                    _CobraNet.IPAddress = value;
                    OnPropertyChanged("IPAddress");
                }
            }
        }

        /// <summary>
        /// SerialNumber_ReadOnly is true, but this setter does not consult it. Writes from
        /// SetValue, SetPayloadData and SetValues all pass through here under the same length rule.
        /// </summary>
        public string SerialNumber 
        {
            get { return _CobraNet.SerialNumber;}
            set 
            { 
                if(IsValidSerialNumber(value))
                {
                    _CobraNet.SerialNumber = value;
                    OnPropertyChanged("SerialNumber");
                }
            }
        }

        /// <summary>
        /// Holds an index from 0 to 4 selecting the serial speed described in BaudRate_Description.
        /// A value of 5 or more is ignored by the setter.
        /// </summary>
        public byte BaudRate 
        {
            get { return _CobraNet.BaudRate;}
            set 
            { 
                if(IsValidBaudRate(value))
                {
                    _CobraNet.BaudRate = value;
                    OnPropertyChanged("BaudRate");
                }
            }
        }

        /// <summary>
        /// A textual address limited to 20 characters, like the other short strings. Compare
        /// RxMacAddress and TxMacAddress, which are numeric.
        /// </summary>
        public string MacAddress 
        {
            get { return _CobraNet.MacAddress;}
            set 
            { 
                if(IsValidMacAddress(value))
                {
                    _CobraNet.MacAddress = value;
                    OnPropertyChanged("MacAddress");
                }
            }
        }

        /// <summary>
        /// Only 0 and 1 are accepted. Any other byte leaves the current value unchanged.
        /// </summary>
        public byte Persistence 
        {
            get { return _CobraNet.Persistence;}
            set 
            { 
                if(IsValidPersistence(value))
                {
                    _CobraNet.Persistence = value;
                    OnPropertyChanged("Persistence");
                }
            }
        }

        /// <summary>
        /// The range 0 to 255 covers every byte, so any assignment is stored and raises a change
        /// event.
        /// </summary>
        public byte ConductorPriority 
        {
            get { return _CobraNet.ConductorPriority;}
            set 
            { 
                if(IsValidConductorPriority(value))
                {
                    _CobraNet.ConductorPriority = value;
                    OnPropertyChanged("ConductorPriority");
                }
            }
        }

        /// <summary>
        /// Code from 0 to 2 with default 1. Values of 3 or more are ignored.
        /// </summary>
        public byte BundleBitDepth 
        {
            get { return _CobraNet.BundleBitDepth;}
            set 
            { 
                if(IsValidBundleBitDepth(value))
                {
                    _CobraNet.BundleBitDepth = value;
                    OnPropertyChanged("BundleBitDepth");
                }
            }
        }

        /// <summary>
        /// Code from 0 to 2 mapping to the latencies listed in BundleLatency_Description.
        /// </summary>
        public byte BundleLatency 
        {
            get { return _CobraNet.BundleLatency;}
            set 
            { 
                if(IsValidBundleLatency(value))
                {
                    _CobraNet.BundleLatency = value;
                    OnPropertyChanged("BundleLatency");
                }
            }
        }

        /// <summary>
        /// The range starts at 1, so assigning 0 is rejected and the previous value is kept. Values
        /// 1 to 4 are stored.
        /// </summary>
        public byte BundleMaxUnicast 
        {
            get { return _CobraNet.BundleMaxUnicast;}
            set 
            { 
                if(IsValidBundleMaxUnicast(value))
                {
                    _CobraNet.BundleMaxUnicast = value;
                    OnPropertyChanged("BundleMaxUnicast");
                }
            }
        }

        /// <summary>
        /// Must be 1 to 60 characters long. An empty string is rejected just like null.
        /// </summary>
        public string Contact 
        {
            get { return _CobraNet.Contact;}
            set 
            { 
                if(IsValidContact(value))
                {
                    _CobraNet.Contact = value;
                    OnPropertyChanged("Contact");
                }
            }
        }

        /// <summary>
        /// Same 1 to 60 character limit as Contact.
        /// </summary>
        public string Location 
        {
            get { return _CobraNet.Location;}
            set 
            { 
                if(IsValidLocation(value))
                {
                    _CobraNet.Location = value;
                    OnPropertyChanged("Location");
                }
            }
        }

        /// <summary>
        /// The getter hands out the live internal array. Callers that write to its elements, as
        /// SetValues, SetDefaultValues and SetPayloadData do, bypass validation and raise no change
        /// event.
        /// </summary>
        public ushort[] RxBundleNumber 
        {
            get { return _CobraNet.RxBundleNumber;}
            set 
            { 
                // Iterate through each value
                for(int i = 0; i < (ushort)value.Length; i++)
                {
                    // Every element is validated before anything is stored. A bad entry throws
                    // ArgumentOutOfRangeException naming its index, for example "value[2]", before
                    // the stored array is touched.
                    if(!IsValidRxBundleNumber(value[i]))
                    {
                        throw new System.ArgumentOutOfRangeException(string.Format("value[{0}]", i), "value is out of range");
                    }
                }
                // A fresh array of the current length (four) replaces the old one, and value is
                // copied in from index 0. A shorter value leaves zeros in the remaining slots, and
                // a longer one makes CopyTo throw. Unlike the scalar setters, this path raises no
                // change event.
                _CobraNet.RxBundleNumber = new ushort[_CobraNet.RxBundleNumber.Length];
                value.CopyTo(_CobraNet.RxBundleNumber, 0);
            }
        }
        /// <summary>
        /// A bounds-checked read. It throws ArgumentOutOfRangeException for a negative index or for
        /// one at or past the array length of four.
        /// </summary>
        public ushort GetRxBundleNumber(int index)
        {
            if(index < 0 || index >= (ushort)(_CobraNet.RxBundleNumber.Length))
            {
                throw new System.ArgumentOutOfRangeException("index", "index is out of range");
            }
            return _CobraNet.RxBundleNumber[index];
        }
        /// <summary>
        /// Unlike the array setter, this reports failure by returning false, for either a bad index
        /// or an invalid value, instead of throwing. It writes in place and raises no change event.
        /// </summary>
        public bool SetRxBundleNumber(int index, ushort rxbundlenumber)
        {
            bool success = false;
            if(index >= 0 && index < (ushort)_CobraNet.RxBundleNumber.Length)
            {
                if(IsValidRxBundleNumber(rxbundlenumber))
                {
                    _CobraNet.RxBundleNumber[index] = rxbundlenumber;
                    success = true;
                }
            }
            return success;
        }

        /// <summary>
        /// Same live-array access as RxBundleNumber. Each entry is a 0/1 code checked by
        /// IsValidRxBundleType.
        /// </summary>
        public byte[] RxBundleType 
        {
            get { return _CobraNet.RxBundleType;}
            set 
            { 
                // Iterate through each value
                for(int i = 0; i < (byte)value.Length; i++)
                {
                    if(!IsValidRxBundleType(value[i]))
                    {
                        throw new System.ArgumentOutOfRangeException(string.Format("value[{0}]", i), "value is out of range");
                    }
                }
                // Replaces the stored array with a zeroed one of the current length before copying
                // value into it.
                _CobraNet.RxBundleType = new byte[_CobraNet.RxBundleType.Length];
                value.CopyTo(_CobraNet.RxBundleType, 0);
            }
        }
        /// <summary>
        /// Throws ArgumentOutOfRangeException for an index below 0 or at 4 and above.
        /// </summary>
        public byte GetRxBundleType(int index)
        {
            if(index < 0 || index >= (byte)(_CobraNet.RxBundleType.Length))
            {
                throw new System.ArgumentOutOfRangeException("index", "index is out of range");
            }
            return _CobraNet.RxBundleType[index];
        }
        /// <summary>
        /// Example: SetRxBundleType(1, 2) returns false because 2 exceeds RxBundleType_Max of 1.
        /// SetRxBundleType(4, 0) returns false because index 4 is past the end.
        /// </summary>
        public bool SetRxBundleType(int index, byte rxbundletype)
        {
            bool success = false;
            if(index >= 0 && index < (byte)_CobraNet.RxBundleType.Length)
            {
                if(IsValidRxBundleType(rxbundletype))
                {
                    _CobraNet.RxBundleType[index] = rxbundletype;
                    success = true;
                }
            }
            return success;
        }

        /// <summary>
        /// Transmit counterpart of RxBundleNumber, with identical validation, copying and
        /// live-array rules.
        /// </summary>
        public ushort[] TxBundleNumber 
        {
            get { return _CobraNet.TxBundleNumber;}
            set 
            { 
                // Iterate through each value
                for(int i = 0; i < (ushort)value.Length; i++)
                {
                    if(!IsValidTxBundleNumber(value[i]))
                    {
                        throw new System.ArgumentOutOfRangeException(string.Format("value[{0}]", i), "value is out of range");
                    }
                }
                // A fresh array of the existing length receives the copy, so entries beyond
                // value's length read as zero.
                _CobraNet.TxBundleNumber = new ushort[_CobraNet.TxBundleNumber.Length];
                value.CopyTo(_CobraNet.TxBundleNumber, 0);
            }
        }
        /// <summary>
        /// Bounds-checked read that throws rather than returning a sentinel value.
        /// </summary>
        public ushort GetTxBundleNumber(int index)
        {
            if(index < 0 || index >= (ushort)(_CobraNet.TxBundleNumber.Length))
            {
                throw new System.ArgumentOutOfRangeException("index", "index is out of range");
            }
            return _CobraNet.TxBundleNumber[index];
        }
        /// <summary>
        /// Returns false instead of throwing, and leaves the slot unchanged when rejected.
        /// </summary>
        public bool SetTxBundleNumber(int index, ushort txbundlenumber)
        {
            bool success = false;
            if(index >= 0 && index < (ushort)_CobraNet.TxBundleNumber.Length)
            {
                if(IsValidTxBundleNumber(txbundlenumber))
                {
                    _CobraNet.TxBundleNumber[index] = txbundlenumber;
                    success = true;
                }
            }
            return success;
        }

        /// <summary>
        /// Transmit counterpart of RxBundleType. Each entry must be 0 or 1 when assigned through
        /// this setter or SetTxBundleType.
        /// </summary>
        public byte[] TxBundleType 
        {
            get { return _CobraNet.TxBundleType;}
            set 
            { 
                // Iterate through each value
                for(int i = 0; i < (byte)value.Length; i++)
                {
                    if(!IsValidTxBundleType(value[i]))
                    {
                        throw new System.ArgumentOutOfRangeException(string.Format("value[{0}]", i), "value is out of range");
                    }
                }
                _CobraNet.TxBundleType = new byte[_CobraNet.TxBundleType.Length];
                value.CopyTo(_CobraNet.TxBundleType, 0);
            }
        }
        /// <summary>
        /// Throws ArgumentOutOfRangeException for an index outside 0 to 3.
        /// </summary>
        public byte GetTxBundleType(int index)
        {
            if(index < 0 || index >= (byte)(_CobraNet.TxBundleType.Length))
            {
                throw new System.ArgumentOutOfRangeException("index", "index is out of range");
            }
            return _CobraNet.TxBundleType[index];
        }
        /// <summary>
        /// Example: SetTxBundleType(0, 1) stores 1 and returns true, while SetTxBundleType(-1, 0)
        /// returns false.
        /// </summary>
        public bool SetTxBundleType(int index, byte txbundletype)
        {
            bool success = false;
            if(index >= 0 && index < (byte)_CobraNet.TxBundleType.Length)
            {
                if(IsValidTxBundleType(txbundletype))
                {
                    _CobraNet.TxBundleType[index] = txbundletype;
                    success = true;
                }
            }
            return success;
        }

        /// <summary>
        /// Numeric address accepted only between 0 and RxMacAddress_Max. Larger values are ignored.
        /// </summary>
        public ulong RxMacAddress 
        {
            get { return _CobraNet.RxMacAddress;}
            set 
            { 
                if(IsValidRxMacAddress(value))
                {
                    _CobraNet.RxMacAddress = value;
                    OnPropertyChanged("RxMacAddress");
                }
            }
        }

        /// <summary>
        /// Same bounds and silent rejection as RxMacAddress.
        /// </summary>
        public ulong TxMacAddress 
        {
            get { return _CobraNet.TxMacAddress;}
            set 
            { 
                if(IsValidTxMacAddress(value))
                {
                    _CobraNet.TxMacAddress = value;
                    OnPropertyChanged("TxMacAddress");
                }
            }
        }

        /// <summary>
        /// Accepts 0 to 2. The toggle code is treated as a command rather than as a value to store.
        /// </summary>
        public byte SerialEnable 
        {
            get { return _CobraNet.SerialEnable;}
            set 
            { 
                if(IsValidSerialEnable(value))
                {
                    // Special handling for toggle
                    if(value == (byte)Constants.EToggle.Toggle)
                    {
                        // A toggle request is never stored directly. From Off the stored value
                        // steps up by one, and from any other value it steps down by one.
                        if(_CobraNet.SerialEnable == (byte)Constants.EToggle.Off) _CobraNet.SerialEnable++;
                        else _CobraNet.SerialEnable--;
                    }
                    else _CobraNet.SerialEnable = value;
                    // The change event fires for toggles and plain assignments alike.
                    OnPropertyChanged("SerialEnable");
                }
            }
        }

        /// <summary>
        /// Version strings are limited to 20 characters, and an empty string is allowed because the
        /// minimum is 0.
        /// </summary>
        public string DeviceVersion 
        {
            get { return _CobraNet.DeviceVersion;}
            set 
            { 
                if(IsValidDeviceVersion(value))
                {
                    _CobraNet.DeviceVersion = value;
                    OnPropertyChanged("DeviceVersion");
                }
            }
        }

        /// <summary>
        /// Same 0 to 20 character rule as DeviceVersion.
        /// </summary>
        public string FpgaVersion 
        {
            get { return _CobraNet.FpgaVersion;}
            set 
            { 
                if(IsValidFpgaVersion(value))
                {
                    _CobraNet.FpgaVersion = value;
                    OnPropertyChanged("FpgaVersion");
                }
            }
        }

        /// <summary>
        /// Same 0 to 20 character rule as DeviceVersion.
        /// </summary>
        public string BlackfinVersion 
        {
            get { return _CobraNet.BlackfinVersion;}
            set 
            { 
                if(IsValidBlackfinVersion(value))
                {
                    _CobraNet.BlackfinVersion = value;
                    OnPropertyChanged("BlackfinVersion");
                }
            }
        }

        /// <summary>
        /// Same 0 to 20 character rule as DeviceVersion.
        /// </summary>
        public string CobraNetVersion 
        {
            get { return _CobraNet.CobraNetVersion;}
            set 
            { 
                if(IsValidCobraNetVersion(value))
                {
                    _CobraNet.CobraNetVersion = value;
                    OnPropertyChanged("CobraNetVersion");
                }
            }
        }

        #endregion

        #region "Constants"

        /// <summary>
        /// Metadata for IPAddress. For string properties, Max and Min are character-length limits
        /// read by the IsValid* methods. Precision, ReadOnly, ArrayCount and Description are not
        /// read anywhere in this class.
        /// </summary>
        public static uint IPAddress_Max { get { return 20; } }
        
        public static uint IPAddress_Min { get { return 0; } }
        
        public static uint IPAddress_Default { get { return 0; } }
        
        public static uint IPAddress_Increment { get { return 1; } }
        
        public static byte IPAddress_Precision { get { return 1; } }
        
        public static bool IPAddress_ReadOnly { get { return false; } }
        
        public static uint IPAddress_ArrayCount { get { return 0; } }

        public static string IPAddress_Description { get { return @"The format will be 192.169.0.101."; } }

        /// <summary>
        /// PropertyID values must match the case labels in GetValue and SetValue. Those labels use
        /// the numbers directly rather than reading these properties.
        /// </summary>
        public static uint IPAddress_PropertyID { get { return 36; } }

        public static uint SerialNumber_Max { get { return 20; } }
        
        public static uint SerialNumber_Min { get { return 0; } }
        
        public static uint SerialNumber_Default { get { return 0; } }
        
        public static uint SerialNumber_Increment { get { return 1; } }
        
        public static byte SerialNumber_Precision { get { return 1; } }
        
        public static bool SerialNumber_ReadOnly { get { return true; } }
        
        public static uint SerialNumber_ArrayCount { get { return 0; } }

        public static string SerialNumber_Description { get { return @"SerialNumber returns the serial number of the object."; } }

        public static uint SerialNumber_PropertyID { get { return 108; } }

        /// <summary>
        /// For numeric properties, Min, Max and Increment drive the range and step checks in the
        /// IsValid* methods. With Increment set to 1, the step test never rejects anything.
        /// </summary>
        public static byte BaudRate_Max { get { return 4; } }
        
        public static byte BaudRate_Min { get { return 0; } }
        
        /// <summary>
        /// SetDefaultValues assigns the literal 3 rather than reading this constant, so the two
        /// must be changed together.
        /// </summary>
        public static byte BaudRate_Default { get { return 3; } }
        
        public static byte BaudRate_Increment { get { return 1; } }
        
        public static byte BaudRate_Precision { get { return 1; } }
        
        public static bool BaudRate_ReadOnly { get { return false; } }
        
        public static uint BaudRate_ArrayCount { get { return 0; } }

        public static string BaudRate_Description { get { return @"BaudRate will set the rate for the serial port connection. 0 = 9600, 1 = 19200, 2 = 38400, 3 = 57600, 4 = 115200."; } }

        public static uint BaudRate_PropertyID { get { return 109; } }

        public static uint MacAddress_Max { get { return 20; } }
        
        public static uint MacAddress_Min { get { return 0; } }
        
        public static uint MacAddress_Default { get { return 0; } }
        
        public static uint MacAddress_Increment { get { return 1; } }
        
        public static byte MacAddress_Precision { get { return 1; } }
        
        public static bool MacAddress_ReadOnly { get { return false; } }
        
        public static uint MacAddress_ArrayCount { get { return 0; } }

        public static string MacAddress_Description { get { return @"MacAddress will hold the Mac address of the ethernet port of the device."; } }

        public static uint MacAddress_PropertyID { get { return 118; } }

        public static byte Persistence_Max { get { return 1; } }
        
        public static byte Persistence_Min { get { return 0; } }
        
        public static byte Persistence_Default { get { return 0; } }
        
        public static byte Persistence_Increment { get { return 1; } }
        
        public static byte Persistence_Precision { get { return 1; } }
        
        public static bool Persistence_ReadOnly { get { return false; } }
        
        public static uint Persistence_ArrayCount { get { return 0; } }

        public static string Persistence_Description { get { return @"Persistence sets the CobraNet Persistence for the CobraNet board. 0 = disabled, 1 = enabled"; } }

        public static uint Persistence_PropertyID { get { return 129; } }

        public static byte ConductorPriority_Max { get { return 255; } }
        
        public static byte ConductorPriority_Min { get { return 0; } }
        
        /// <summary>
        /// Matches the literal 32 used in SetDefaultValues.
        /// </summary>
        public static byte ConductorPriority_Default { get { return 32; } }
        
        public static byte ConductorPriority_Increment { get { return 1; } }
        
        public static byte ConductorPriority_Precision { get { return 1; } }
        
        public static bool ConductorPriority_ReadOnly { get { return false; } }
        
        public static uint ConductorPriority_ArrayCount { get { return 0; } }

        public static string ConductorPriority_Description { get { return @"Priority sets the CobraNet Conductor Priority. "; } }

        public static uint ConductorPriority_PropertyID { get { return 130; } }

        public static byte BundleBitDepth_Max { get { return 2; } }
        
        public static byte BundleBitDepth_Min { get { return 0; } }
        
        public static byte BundleBitDepth_Default { get { return 1; } }
        
        public static byte BundleBitDepth_Increment { get { return 1; } }
        
        public static byte BundleBitDepth_Precision { get { return 1; } }
        
        public static bool BundleBitDepth_ReadOnly { get { return false; } }
        
        public static uint BundleBitDepth_ArrayCount { get { return 0; } }

        public static string BundleBitDepth_Description { get { return @"BundleBitDepth sets the CobraNet Tx Bundle Bit Depth. 0 = 16, 1 = 20, 2 = 24"; } }

        public static uint BundleBitDepth_PropertyID { get { return 133; } }

        public static byte BundleLatency_Max { get { return 2; } }
        
        public static byte BundleLatency_Min { get { return 0; } }
        
        public static byte BundleLatency_Default { get { return 0; } }
        
        public static byte BundleLatency_Increment { get { return 1; } }
        
        public static byte BundleLatency_Precision { get { return 1; } }
        
        public static bool BundleLatency_ReadOnly { get { return false; } }
        
        public static uint BundleLatency_ArrayCount { get { return 0; } }

        public static string BundleLatency_Description { get { return @"BundleLatency sets the CobraNet Tx Bundle Latency (milliseconds). 0 = 5.33ms, 1 = 2.66ms, 2 = 1.33ms."; } }

        public static uint BundleLatency_PropertyID { get { return 134; } }

        public static byte BundleMaxUnicast_Max { get { return 4; } }
        
        /// <summary>
        /// A minimum of 1 is what makes IsValidBundleMaxUnicast reject 0.
        /// </summary>
        public static byte BundleMaxUnicast_Min { get { return 1; } }
        
        public static byte BundleMaxUnicast_Default { get { return 1; } }
        
        public static byte BundleMaxUnicast_Increment { get { return 1; } }
        
        public static byte BundleMaxUnicast_Precision { get { return 1; } }
        
        public static bool BundleMaxUnicast_ReadOnly { get { return false; } }
        
        public static uint BundleMaxUnicast_ArrayCount { get { return 0; } }

        public static string BundleMaxUnicast_Description { get { return @"BundleMaxUnicast sets the CobraNet Tx Bundle Maximum Unicast."; } }

        public static uint BundleMaxUnicast_PropertyID { get { return 135; } }

        public static uint Contact_Max { get { return 60; } }
        
        public static uint Contact_Min { get { return 1; } }
        
        public static uint Contact_Default { get { return 1; } }
        
        public static uint Contact_Increment { get { return 1; } }
        
        public static byte Contact_Precision { get { return 1; } }
        
        public static bool Contact_ReadOnly { get { return false; } }
        
        public static uint Contact_ArrayCount { get { return 0; } }

        public static string Contact_Description { get { return @"Contact sets the assigned contact (sysContact) of the CobraNet board. "; } }

        /// <summary>
        /// IDs such as 65704 exceed 16 bits, which is why propertyid is a uint throughout.
        /// </summary>
        public static uint Contact_PropertyID { get { return 65704; } }

        public static uint Location_Max { get { return 60; } }
        
        public static uint Location_Min { get { return 1; } }
        
        public static uint Location_Default { get { return 1; } }
        
        public static uint Location_Increment { get { return 1; } }
        
        public static byte Location_Precision { get { return 1; } }
        
        public static bool Location_ReadOnly { get { return false; } }
        
        public static uint Location_ArrayCount { get { return 0; } }

        public static string Location_Description { get { return @"Location sets the assigned location (sysLocation) of the CobraNet board."; } }

        public static uint Location_PropertyID { get { return 65705; } }

        public static ushort RxBundleNumber_Max { get { return 65535; } }
        
        public static ushort RxBundleNumber_Min { get { return 0; } }
        
        public static ushort RxBundleNumber_Default { get { return 0; } }
        
        public static ushort RxBundleNumber_Increment { get { return 1; } }
        
        public static byte RxBundleNumber_Precision { get { return 1; } }
        
        public static bool RxBundleNumber_ReadOnly { get { return false; } }
        
        /// <summary>
        /// Matches the four-entry arrays built in the constructor and SetDefaultValues, and the
        /// four slots assumed in the payload length, Equals and SetValues.
        /// </summary>
        public static uint RxBundleNumber_ArrayCount { get { return 4; } }

        public static string RxBundleNumber_Description { get { return @"RxBundleNumber sets the CobraNet Bundle Number. Set to lowest value if bundle type is selected. 0 = Default, 1 ? 255 if Multicast, 256 ? 65535 if Unicast."; } }

        public static uint RxBundleNumber_PropertyID { get { return 65706; } }

        public static byte RxBundleType_Max { get { return 1; } }
        
        public static byte RxBundleType_Min { get { return 0; } }
        
        public static byte RxBundleType_Default { get { return 0; } }
        
        public static byte RxBundleType_Increment { get { return 1; } }
        
        public static byte RxBundleType_Precision { get { return 1; } }
        
        /// <summary>
        /// Nothing in this class reads this flag. Writes through RxBundleType, SetRxBundleType and
        /// SetValue are governed only by IsValidRxBundleType.
        /// </summary>
        public static bool RxBundleType_ReadOnly { get { return true; } }
        
        public static uint RxBundleType_ArrayCount { get { return 4; } }

        public static string RxBundleType_Description { get { return @"RxBundleType sets the bundle type of a CobraNet Channel. 0 = multicast, 1 = unicast."; } }

        public static uint RxBundleType_PropertyID { get { return 65707; } }

        public static ushort TxBundleNumber_Max { get { return 65535; } }
        
        public static ushort TxBundleNumber_Min { get { return 0; } }
        
        public static ushort TxBundleNumber_Default { get { return 0; } }
        
        public static ushort TxBundleNumber_Increment { get { return 1; } }
        
        public static byte TxBundleNumber_Precision { get { return 1; } }
        
        public static bool TxBundleNumber_ReadOnly { get { return false; } }
        
        public static uint TxBundleNumber_ArrayCount { get { return 4; } }

        public static string TxBundleNumber_Description { get { return @"TxBundleNumber sets the CobraNet Bundle Number. Set to lowest value if bundle type is selected. 0 = Default, 1 ? 255 if Multicast, 256 ? 65535 if Unicast."; } }

        public static uint TxBundleNumber_PropertyID { get { return 65708; } }

        public static byte TxBundleType_Max { get { return 1; } }
        
        public static byte TxBundleType_Min { get { return 0; } }
        
        public static byte TxBundleType_Default { get { return 0; } }
        
        public static byte TxBundleType_Increment { get { return 1; } }
        
        public static byte TxBundleType_Precision { get { return 1; } }
        
        public static bool TxBundleType_ReadOnly { get { return true; } }
        
        public static uint TxBundleType_ArrayCount { get { return 4; } }

        public static string TxBundleType_Description { get { return @"TxBundleType sets the bundle type of a CobraNet Channel. 0 = multicast, 1 = unicast."; } }

        public static uint TxBundleType_PropertyID { get { return 65709; } }

        /// <summary>
        /// Upper bound used by IsValidRxMacAddress. The setter drops any value above it.
        /// </summary>
        public static ulong RxMacAddress_Max { get { return 281475010265088; } }
        
        public static ulong RxMacAddress_Min { get { return 0; } }
        
        public static ulong RxMacAddress_Default { get { return 0; } }
        
        public static ulong RxMacAddress_Increment { get { return 1; } }
        
        public static byte RxMacAddress_Precision { get { return 1; } }
        
        public static bool RxMacAddress_ReadOnly { get { return false; } }
        
        public static uint RxMacAddress_ArrayCount { get { return 0; } }

        public static string RxMacAddress_Description { get { return @"RxMacAddress will hold the Mac address of the CobraNet Rx bundles. The address will be stored as 0x00XXYYZZAABBCC, the 0's are static."; } }

        public static uint RxMacAddress_PropertyID { get { return 65710; } }

        public static ulong TxMacAddress_Max { get { return 281475010265088; } }
        
        public static ulong TxMacAddress_Min { get { return 0; } }
        
        public static ulong TxMacAddress_Default { get { return 0; } }
        
        public static ulong TxMacAddress_Increment { get { return 1; } }
        
        public static byte TxMacAddress_Precision { get { return 1; } }
        
        public static bool TxMacAddress_ReadOnly { get { return false; } }
        
        public static uint TxMacAddress_ArrayCount { get { return 0; } }

        public static string TxMacAddress_Description { get { return @"TxMacAddress will hold the Mac address of the CobraNet Tx bundles. The address will be stored as 0x00XXYYZZAABBCC, the 0's are static."; } }

        public static uint TxMacAddress_PropertyID { get { return 65711; } }

        /// <summary>
        /// A maximum of 2 lets the toggle code listed in SerialEnable_Description pass validation,
        /// so it can reach the stepping branch in the setter.
        /// </summary>
        public static byte SerialEnable_Max { get { return 2; } }
        
        public static byte SerialEnable_Min { get { return 0; } }
        
        public static byte SerialEnable_Default { get { return 0; } }
        
        public static byte SerialEnable_Increment { get { return 1; } }
        
        public static byte SerialEnable_Precision { get { return 1; } }
        
        public static bool SerialEnable_ReadOnly { get { return false; } }
        
        public static uint SerialEnable_ArrayCount { get { return 0; } }

        public static string SerialEnable_Description { get { return @"SerialEnable will set the use of the serial port. 0 = off, 1 = on, 2 = toggle (used in commands only)."; } }

        public static uint SerialEnable_PropertyID { get { return 65712; } }

        public static uint DeviceVersion_Max { get { return 20; } }
        
        public static uint DeviceVersion_Min { get { return 0; } }
        
        public static uint DeviceVersion_Default { get { return 0; } }
        
        public static uint DeviceVersion_Increment { get { return 1; } }
        
        public static byte DeviceVersion_Precision { get { return 1; } }
        
        public static bool DeviceVersion_ReadOnly { get { return false; } }
        
        public static uint DeviceVersion_ArrayCount { get { return 0; } }

        public static string DeviceVersion_Description { get { return @"DeviceVersion will hold the version of the CobraNet Device."; } }

        /// <summary>
        /// The version properties use IDs in the 658xx range, matching the last four cases of
        /// GetValue and SetValue.
        /// </summary>
        public static uint DeviceVersion_PropertyID { get { return 65833; } }

        public static uint FpgaVersion_Max { get { return 20; } }
        
        public static uint FpgaVersion_Min { get { return 0; } }
        
        public static uint FpgaVersion_Default { get { return 0; } }
        
        public static uint FpgaVersion_Increment { get { return 1; } }
        
        public static byte FpgaVersion_Precision { get { return 1; } }
        
        public static bool FpgaVersion_ReadOnly { get { return false; } }
        
        public static uint FpgaVersion_ArrayCount { get { return 0; } }

        public static string FpgaVersion_Description { get { return @"DeviceVersion will hold the version of the FPGA."; } }

        public static uint FpgaVersion_PropertyID { get { return 65834; } }

        public static uint BlackfinVersion_Max { get { return 20; } }
        
        public static uint BlackfinVersion_Min { get { return 0; } }
        
        public static uint BlackfinVersion_Default { get { return 0; } }
        
        public static uint BlackfinVersion_Increment { get { return 1; } }
        
        public static byte BlackfinVersion_Precision { get { return 1; } }
        
        public static bool BlackfinVersion_ReadOnly { get { return false; } }
        
        public static uint BlackfinVersion_ArrayCount { get { return 0; } }

        public static string BlackfinVersion_Description { get { return @"DeviceVersion will hold the version of the Blackfin."; } }

        public static uint BlackfinVersion_PropertyID { get { return 65835; } }

        public static uint CobraNetVersion_Max { get { return 20; } }
        
        public static uint CobraNetVersion_Min { get { return 0; } }
        
        public static uint CobraNetVersion_Default { get { return 0; } }
        
        public static uint CobraNetVersion_Increment { get { return 1; } }
        
        public static byte CobraNetVersion_Precision { get { return 1; } }
        
        public static bool CobraNetVersion_ReadOnly { get { return false; } }
        
        public static uint CobraNetVersion_ArrayCount { get { return 0; } }

        public static string CobraNetVersion_Description { get { return @"DeviceVersion will hold the version of the CobraNet chip."; } }

        public static uint CobraNetVersion_PropertyID { get { return 65836; } }

        #endregion

        /// <summary>
        /// Resets the base channel state first, then assigns each default through the property
        /// setters so the same validation and change events apply. The numeric literals here match
        /// the *_Default constants.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            IPAddress = "";
            SerialNumber = "";
            BaudRate = 3;
            MacAddress = "";
            Persistence = 0;
            ConductorPriority = 32;
            BundleBitDepth = 1;
            BundleLatency = 0;
            BundleMaxUnicast = 1;
            Contact = "";
            Location = "";
            // The array is replaced directly on the struct, bypassing the throwing array setter.
            // The element writes that follow go through the getter into the new array. A fresh
            // array is already all zeros, so these writes only restate the default.
            _CobraNet.RxBundleNumber = new ushort[4];
            RxBundleNumber[0] = 0;
            RxBundleNumber[1] = 0;
            RxBundleNumber[2] = 0;
            RxBundleNumber[3] = 0;
            _CobraNet.RxBundleType = new byte[4];
            RxBundleType[0] = 0;
            RxBundleType[1] = 0;
            RxBundleType[2] = 0;
            RxBundleType[3] = 0;
            _CobraNet.TxBundleNumber = new ushort[4];
            TxBundleNumber[0] = 0;
            TxBundleNumber[1] = 0;
            TxBundleNumber[2] = 0;
            TxBundleNumber[3] = 0;
            _CobraNet.TxBundleType = new byte[4];
            TxBundleType[0] = 0;
            TxBundleType[1] = 0;
            TxBundleType[2] = 0;
            TxBundleType[3] = 0;
            RxMacAddress = 0;
            TxMacAddress = 0;
            SerialEnable = 0;
            DeviceVersion = "";
            FpgaVersion = "";
            BlackfinVersion = "";
            CobraNetVersion = "";
        }

        /// <summary>
        /// Copies cobranet's state into this object after the base copy. Scalars go through the
        /// validating setters. Array entries are written one by one into this object's own arrays,
        /// so the two objects never share an array. Both objects' arrays must hold at least four
        /// entries.
        /// </summary>
        public void SetValues(CCobraNet cobranet)
        {
            base.SetValues(cobranet);
            IPAddress = cobranet.IPAddress;
            SerialNumber = cobranet.SerialNumber;
            BaudRate = cobranet.BaudRate;
            MacAddress = cobranet.MacAddress;
            Persistence = cobranet.Persistence;
            ConductorPriority = cobranet.ConductorPriority;
            BundleBitDepth = cobranet.BundleBitDepth;
            BundleLatency = cobranet.BundleLatency;
            BundleMaxUnicast = cobranet.BundleMaxUnicast;
            Contact = cobranet.Contact;
            Location = cobranet.Location;
            RxBundleNumber[0] = cobranet.RxBundleNumber[0];
            RxBundleNumber[1] = cobranet.RxBundleNumber[1];
            RxBundleNumber[2] = cobranet.RxBundleNumber[2];
            RxBundleNumber[3] = cobranet.RxBundleNumber[3];
            RxBundleType[0] = cobranet.RxBundleType[0];
            RxBundleType[1] = cobranet.RxBundleType[1];
            RxBundleType[2] = cobranet.RxBundleType[2];
            RxBundleType[3] = cobranet.RxBundleType[3];
            TxBundleNumber[0] = cobranet.TxBundleNumber[0];
            TxBundleNumber[1] = cobranet.TxBundleNumber[1];
            TxBundleNumber[2] = cobranet.TxBundleNumber[2];
            TxBundleNumber[3] = cobranet.TxBundleNumber[3];
            TxBundleType[0] = cobranet.TxBundleType[0];
            TxBundleType[1] = cobranet.TxBundleType[1];
            TxBundleType[2] = cobranet.TxBundleType[2];
            TxBundleType[3] = cobranet.TxBundleType[3];
            RxMacAddress = cobranet.RxMacAddress;
            TxMacAddress = cobranet.TxMacAddress;
            SerialEnable = cobranet.SerialEnable;
            DeviceVersion = cobranet.DeviceVersion;
            FpgaVersion = cobranet.FpgaVersion;
            BlackfinVersion = cobranet.BlackfinVersion;
            CobraNetVersion = cobranet.CobraNetVersion;
        }
        /// <summary>
        /// The type test comes first, so the casts that follow cannot fail. After base.Equals, each
        /// field is compared: strings by value with ==, and arrays slot by slot for indices 0 to 3,
        /// so array identity does not matter.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is CCobraNet 
            && base.Equals(other)
            && _CobraNet.IPAddress == ((CCobraNet)other)._CobraNet.IPAddress 
            && _CobraNet.SerialNumber == ((CCobraNet)other)._CobraNet.SerialNumber 
            && _CobraNet.BaudRate == ((CCobraNet)other)._CobraNet.BaudRate 
            && _CobraNet.MacAddress == ((CCobraNet)other)._CobraNet.MacAddress 
            && _CobraNet.Persistence == ((CCobraNet)other)._CobraNet.Persistence 
            && _CobraNet.ConductorPriority == ((CCobraNet)other)._CobraNet.ConductorPriority 
            && _CobraNet.BundleBitDepth == ((CCobraNet)other)._CobraNet.BundleBitDepth 
            && _CobraNet.BundleLatency == ((CCobraNet)other)._CobraNet.BundleLatency 
            && _CobraNet.BundleMaxUnicast == ((CCobraNet)other)._CobraNet.BundleMaxUnicast 
            && _CobraNet.Contact == ((CCobraNet)other)._CobraNet.Contact 
            && _CobraNet.Location == ((CCobraNet)other)._CobraNet.Location 
            && _CobraNet.RxBundleNumber[0] == ((CCobraNet)other)._CobraNet.RxBundleNumber[0] 
            && _CobraNet.RxBundleNumber[1] == ((CCobraNet)other)._CobraNet.RxBundleNumber[1] 
            && _CobraNet.RxBundleNumber[2] == ((CCobraNet)other)._CobraNet.RxBundleNumber[2] 
            && _CobraNet.RxBundleNumber[3] == ((CCobraNet)other)._CobraNet.RxBundleNumber[3] 
            && _CobraNet.RxBundleType[0] == ((CCobraNet)other)._CobraNet.RxBundleType[0] 
            && _CobraNet.RxBundleType[1] == ((CCobraNet)other)._CobraNet.RxBundleType[1] 
            && _CobraNet.RxBundleType[2] == ((CCobraNet)other)._CobraNet.RxBundleType[2] 
            && _CobraNet.RxBundleType[3] == ((CCobraNet)other)._CobraNet.RxBundleType[3] 
            && _CobraNet.TxBundleNumber[0] == ((CCobraNet)other)._CobraNet.TxBundleNumber[0] 
            && _CobraNet.TxBundleNumber[1] == ((CCobraNet)other)._CobraNet.TxBundleNumber[1] 
            && _CobraNet.TxBundleNumber[2] == ((CCobraNet)other)._CobraNet.TxBundleNumber[2] 
            && _CobraNet.TxBundleNumber[3] == ((CCobraNet)other)._CobraNet.TxBundleNumber[3] 
            && _CobraNet.TxBundleType[0] == ((CCobraNet)other)._CobraNet.TxBundleType[0] 
            && _CobraNet.TxBundleType[1] == ((CCobraNet)other)._CobraNet.TxBundleType[1] 
            && _CobraNet.TxBundleType[2] == ((CCobraNet)other)._CobraNet.TxBundleType[2] 
            && _CobraNet.TxBundleType[3] == ((CCobraNet)other)._CobraNet.TxBundleType[3] 
            && _CobraNet.RxMacAddress == ((CCobraNet)other)._CobraNet.RxMacAddress 
            && _CobraNet.TxMacAddress == ((CCobraNet)other)._CobraNet.TxMacAddress 
            && _CobraNet.SerialEnable == ((CCobraNet)other)._CobraNet.SerialEnable 
            && _CobraNet.DeviceVersion == ((CCobraNet)other)._CobraNet.DeviceVersion 
            && _CobraNet.FpgaVersion == ((CCobraNet)other)._CobraNet.FpgaVersion 
            && _CobraNet.BlackfinVersion == ((CCobraNet)other)._CobraNet.BlackfinVersion 
            && _CobraNet.CobraNetVersion == ((CCobraNet)other)._CobraNet.CobraNetVersion;
        }
        /// <summary>
        /// The hash depends only on base state, so objects that differ only in their CobraNet
        /// fields get the same hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override bool IsValid()
        {
            return 
            !(!base.IsValid()
            && !IsValidIPAddress(_CobraNet.IPAddress)
            && !IsValidSerialNumber(_CobraNet.SerialNumber)
            && !IsValidBaudRate(_CobraNet.BaudRate)
            && !IsValidMacAddress(_CobraNet.MacAddress)
            && !IsValidPersistence(_CobraNet.Persistence)
            && !IsValidConductorPriority(_CobraNet.ConductorPriority)
            && !IsValidBundleBitDepth(_CobraNet.BundleBitDepth)
            && !IsValidBundleLatency(_CobraNet.BundleLatency)
            && !IsValidBundleMaxUnicast(_CobraNet.BundleMaxUnicast)
            && !IsValidContact(_CobraNet.Contact)
            && !IsValidLocation(_CobraNet.Location)
            && !IsValidRxBundleNumber(_CobraNet.RxBundleNumber[0])
            && !IsValidRxBundleNumber(_CobraNet.RxBundleNumber[1])
            && !IsValidRxBundleNumber(_CobraNet.RxBundleNumber[2])
            && !IsValidRxBundleNumber(_CobraNet.RxBundleNumber[3])
            && !IsValidRxBundleType(_CobraNet.RxBundleType[0])
            && !IsValidRxBundleType(_CobraNet.RxBundleType[1])
            && !IsValidRxBundleType(_CobraNet.RxBundleType[2])
            && !IsValidRxBundleType(_CobraNet.RxBundleType[3])
            && !IsValidTxBundleNumber(_CobraNet.TxBundleNumber[0])
            && !IsValidTxBundleNumber(_CobraNet.TxBundleNumber[1])
            && !IsValidTxBundleNumber(_CobraNet.TxBundleNumber[2])
            && !IsValidTxBundleNumber(_CobraNet.TxBundleNumber[3])
            && !IsValidTxBundleType(_CobraNet.TxBundleType[0])
            && !IsValidTxBundleType(_CobraNet.TxBundleType[1])
            && !IsValidTxBundleType(_CobraNet.TxBundleType[2])
            && !IsValidTxBundleType(_CobraNet.TxBundleType[3])
            && !IsValidRxMacAddress(_CobraNet.RxMacAddress)
            && !IsValidTxMacAddress(_CobraNet.TxMacAddress)
            && !IsValidSerialEnable(_CobraNet.SerialEnable)
            && !IsValidDeviceVersion(_CobraNet.DeviceVersion)
            && !IsValidFpgaVersion(_CobraNet.FpgaVersion)
            && !IsValidBlackfinVersion(_CobraNet.BlackfinVersion))
            || IsValidCobraNetVersion(_CobraNet.CobraNetVersion);
        }
        /// <summary>
        /// Serialises the base channel data followed by every CobraNet field into one payload of
        /// type CobraNet. SetPayloadData reads the same order back, so adding, removing or
        /// reordering a field must be done in both. Returns false if any step throws; in that case
        /// payload may be only partly filled.
        /// </summary>
        public override bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true; // No errors
            // The header is initialised before the try block, so the out parameter is assigned
            // even when serialisation fails.
            C1Packet.InitPayload(out payload, (byte)Constants.EPayloadType.CobraNet, 1);
            try
            {
                // Get raw data
                C1Packet.SPayload basePayload;
                base.GetPayloadData(out basePayload);
                // Strings become nested UTF-8 sub-payloads, each with its own header, so the
                // reader can recover their lengths. Fixed-size fields are written raw.
                C1Packet.SPayload IPAddressPayload = C1Packet.CreateStringPayload(_CobraNet.IPAddress, (byte)Constants.EDataType.UTF8_String);
                C1Packet.SPayload SerialNumberPayload = C1Packet.CreateStringPayload(_CobraNet.SerialNumber, (byte)Constants.EDataType.UTF8_String);
                C1Packet.SPayload MacAddressPayload = C1Packet.CreateStringPayload(_CobraNet.MacAddress, (byte)Constants.EDataType.UTF8_String);
                C1Packet.SPayload ContactPayload = C1Packet.CreateStringPayload(_CobraNet.Contact, (byte)Constants.EDataType.UTF8_String);
                C1Packet.SPayload LocationPayload = C1Packet.CreateStringPayload(_CobraNet.Location, (byte)Constants.EDataType.UTF8_String);
                C1Packet.SPayload DeviceVersionPayload = C1Packet.CreateStringPayload(_CobraNet.DeviceVersion, (byte)Constants.EDataType.UTF8_String);
                C1Packet.SPayload FpgaVersionPayload = C1Packet.CreateStringPayload(_CobraNet.FpgaVersion, (byte)Constants.EDataType.UTF8_String);
                C1Packet.SPayload BlackfinVersionPayload = C1Packet.CreateStringPayload(_CobraNet.BlackfinVersion, (byte)Constants.EDataType.UTF8_String);
                C1Packet.SPayload CobraNetVersionPayload = C1Packet.CreateStringPayload(_CobraNet.CobraNetVersion, (byte)Constants.EDataType.UTF8_String);

                uint offset = 0;
                // Total size is the base payload, plus nine string sub-payloads, plus 47 bytes of
                // fixed fields. The 47 bytes are 1 baud rate, 5 single-byte settings, 4×2 Rx
                // bundle numbers, 4×1 Rx types, 4×2 Tx bundle numbers, 4×1 Tx types, 2×8 MAC
                // addresses and 1 serial-enable byte. These counts assume four-entry arrays.
                uint length = basePayload.Header.PayloadLength + IPAddressPayload.Header.PayloadLength + SerialNumberPayload.Header.PayloadLength + 1 + MacAddressPayload.Header.PayloadLength + 1 + 1 + 1 + 1 + 1 + ContactPayload.Header.PayloadLength + LocationPayload.Header.PayloadLength + 2 + 2 + 2 + 2 + 1 + 1 + 1 + 1 + 2 + 2 + 2 + 2 + 1 + 1 + 1 + 1 + 8 + 8 + 1 + DeviceVersionPayload.Header.PayloadLength + FpgaVersionPayload.Header.PayloadLength + BlackfinVersionPayload.Header.PayloadLength + CobraNetVersionPayload.Header.PayloadLength;
                payload.Payload = new byte[length];

                // Base
                C1Packet.PayloadToByteArray(basePayload).CopyTo(payload.Payload, offset);
                // Each sub-payload advances offset by its own PayloadLength, the same figure
                // summed into length. This keeps the write position in step with the buffer size.
                offset += basePayload.Header.PayloadLength;
                // IPAddress
                C1Packet.PayloadToByteArray(IPAddressPayload).CopyTo(payload.Payload, offset);
                offset += IPAddressPayload.Header.PayloadLength;
                // SerialNumber
                C1Packet.PayloadToByteArray(SerialNumberPayload).CopyTo(payload.Payload, offset);
                offset += SerialNumberPayload.Header.PayloadLength;
                // BaudRate
                payload.Payload[offset++] = _CobraNet.BaudRate;
                // MacAddress
                C1Packet.PayloadToByteArray(MacAddressPayload).CopyTo(payload.Payload, offset);
                offset += MacAddressPayload.Header.PayloadLength;
                // Persistence
                payload.Payload[offset++] = _CobraNet.Persistence;
                // ConductorPriority
                payload.Payload[offset++] = _CobraNet.ConductorPriority;
                // BundleBitDepth
                payload.Payload[offset++] = _CobraNet.BundleBitDepth;
                // BundleLatency
                payload.Payload[offset++] = _CobraNet.BundleLatency;
                // BundleMaxUnicast
                payload.Payload[offset++] = _CobraNet.BundleMaxUnicast;
                // Contact
                C1Packet.PayloadToByteArray(ContactPayload).CopyTo(payload.Payload, offset);
                offset += ContactPayload.Header.PayloadLength;
                // Location
                C1Packet.PayloadToByteArray(LocationPayload).CopyTo(payload.Payload, offset);
                offset += LocationPayload.Header.PayloadLength;
                // RxBundleNumber
                for(int i = 0; i < _CobraNet.RxBundleNumber.Length; i++)
                {
                    // BitConverter writes in the host's byte order, and SetPayloadData reads with
                    // BitConverter too. The layout therefore follows the host byte order rather
                    // than a fixed network order.
                    BitConverter.GetBytes(_CobraNet.RxBundleNumber[i]).CopyTo(payload.Payload, offset);
                    offset += 2;
                }
                // RxBundleType
                for(int i = 0; i < _CobraNet.RxBundleType.Length; i++)
                {
                    payload.Payload[offset++] = _CobraNet.RxBundleType[i];
                }
                // TxBundleNumber
                for(int i = 0; i < _CobraNet.TxBundleNumber.Length; i++)
                {
                    BitConverter.GetBytes(_CobraNet.TxBundleNumber[i]).CopyTo(payload.Payload, offset);
                    offset += 2;
                }
                // TxBundleType
                for(int i = 0; i < _CobraNet.TxBundleType.Length; i++)
                {
                    payload.Payload[offset++] = _CobraNet.TxBundleType[i];
                }
                // RxMacAddress
                BitConverter.GetBytes(_CobraNet.RxMacAddress).CopyTo(payload.Payload, offset);
                // Each MAC address takes the full 8 bytes of its ulong, not 6.
                offset += 8;
                // TxMacAddress
                BitConverter.GetBytes(_CobraNet.TxMacAddress).CopyTo(payload.Payload, offset);
                offset += 8;
                // SerialEnable
                payload.Payload[offset++] = _CobraNet.SerialEnable;
                // DeviceVersion
                C1Packet.PayloadToByteArray(DeviceVersionPayload).CopyTo(payload.Payload, offset);
                offset += DeviceVersionPayload.Header.PayloadLength;
                // FpgaVersion
                C1Packet.PayloadToByteArray(FpgaVersionPayload).CopyTo(payload.Payload, offset);
                offset += FpgaVersionPayload.Header.PayloadLength;
                // BlackfinVersion
                C1Packet.PayloadToByteArray(BlackfinVersionPayload).CopyTo(payload.Payload, offset);
                offset += BlackfinVersionPayload.Header.PayloadLength;
                // CobraNetVersion
                C1Packet.PayloadToByteArray(CobraNetVersionPayload).CopyTo(payload.Payload, offset);
                offset += CobraNetVersionPayload.Header.PayloadLength;
                // Called only after every field has been written into the buffer.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception from the steps above is swallowed and reported only through the
                // false return value.
                success = false; // This means there was an error
            }
            return success;
        }
        /// <summary>
        /// Parses a CobraNet payload in exactly the order GetPayloadData writes it. offset acts as
        /// a running cursor shared with ByteArrayToPayload through ref. A payload of any other type
        /// is refused without touching this object.
        /// </summary>
        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool success = true; // No errors
            // Check payload type
            if(payload.Header.PayloadType != (byte)Constants.EPayloadType.CobraNet)
            {
                success = false;
            }
            else
            {
                try
                {
                    // Get raw data
                    uint offset = 0;
                    // The base channel block comes first and must be consumed before any CobraNet
                    // field, so that offset lands on the IP address sub-payload.
                    C1Packet.SPayload basePayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    base.SetPayloadData(basePayload, isCopy);
                    C1Packet.SPayload IPAddressPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    // Values are applied through the property setters as they are read.
                    // Out-of-range scalars are dropped silently, and fields decoded before a
                    // failure stay applied even when the method returns false.
                    IPAddress = System.Text.Encoding.UTF8.GetString(IPAddressPayload.Payload);
                    C1Packet.SPayload SerialNumberPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    SerialNumber = System.Text.Encoding.UTF8.GetString(SerialNumberPayload.Payload);
                    // Single-byte fields are read at offset and the cursor advances by one,
                    // mirroring the writer.
                    BaudRate = payload.Payload[offset++];
                    C1Packet.SPayload MacAddressPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    MacAddress = System.Text.Encoding.UTF8.GetString(MacAddressPayload.Payload);
                    Persistence = payload.Payload[offset++];
                    ConductorPriority = payload.Payload[offset++];
                    BundleBitDepth = payload.Payload[offset++];
                    BundleLatency = payload.Payload[offset++];
                    BundleMaxUnicast = payload.Payload[offset++];
                    C1Packet.SPayload ContactPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    Contact = System.Text.Encoding.UTF8.GetString(ContactPayload.Payload);
                    C1Packet.SPayload LocationPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    Location = System.Text.Encoding.UTF8.GetString(LocationPayload.Payload);
                    // Indexing the array returned by the getter writes straight into the stored
                    // array. A payload too short for these reads makes BitConverter throw, which
                    // the catch turns into a false return.
                    RxBundleNumber[0] = BitConverter.ToUInt16(payload.Payload, (int)offset);
                    offset += 2;
                    RxBundleNumber[1] = BitConverter.ToUInt16(payload.Payload, (int)offset);
                    offset += 2;
                    RxBundleNumber[2] = BitConverter.ToUInt16(payload.Payload, (int)offset);
                    offset += 2;
                    RxBundleNumber[3] = BitConverter.ToUInt16(payload.Payload, (int)offset);
                    offset += 2;
                    RxBundleType[0] = payload.Payload[offset++];
                    RxBundleType[1] = payload.Payload[offset++];
                    RxBundleType[2] = payload.Payload[offset++];
                    RxBundleType[3] = payload.Payload[offset++];
                    TxBundleNumber[0] = BitConverter.ToUInt16(payload.Payload, (int)offset);
                    offset += 2;
                    TxBundleNumber[1] = BitConverter.ToUInt16(payload.Payload, (int)offset);
                    offset += 2;
                    TxBundleNumber[2] = BitConverter.ToUInt16(payload.Payload, (int)offset);
                    offset += 2;
                    TxBundleNumber[3] = BitConverter.ToUInt16(payload.Payload, (int)offset);
                    offset += 2;
                    TxBundleType[0] = payload.Payload[offset++];
                    TxBundleType[1] = payload.Payload[offset++];
                    TxBundleType[2] = payload.Payload[offset++];
                    TxBundleType[3] = payload.Payload[offset++];
                    // The 8-byte reads pass through the setters, so a decoded address above
                    // RxMacAddress_Max is ignored and the old value kept.
                    RxMacAddress = BitConverter.ToUInt64(payload.Payload, (int)offset);
                    offset += 8;
                    TxMacAddress = BitConverter.ToUInt64(payload.Payload, (int)offset);
                    offset += 8;
                    // A decoded value equal to the toggle code steps the stored state rather than
                    // being stored, per the SerialEnable setter.
                    SerialEnable = payload.Payload[offset++];
                    C1Packet.SPayload DeviceVersionPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    DeviceVersion = System.Text.Encoding.UTF8.GetString(DeviceVersionPayload.Payload);
                    C1Packet.SPayload FpgaVersionPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    FpgaVersion = System.Text.Encoding.UTF8.GetString(FpgaVersionPayload.Payload);
                    C1Packet.SPayload BlackfinVersionPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    BlackfinVersion = System.Text.Encoding.UTF8.GetString(BlackfinVersionPayload.Payload);
                    C1Packet.SPayload CobraNetVersionPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    // The last sub-payload read. Any bytes after it in payload.Payload are not
                    // examined.
                    CobraNetVersion = System.Text.Encoding.UTF8.GetString(CobraNetVersionPayload.Payload);
                }
                catch
                {
                    success = false; // This means there was an error
                }
            }
            return success;
        }
        /// <summary>
        /// Builds this object's location path by appending a node for itself to the parent path in
        /// nodes. It then passes the finished path to the base with addNode false, so the base does
        /// not append again. When addNode is false here, nodes is ignored and the existing
        /// LocationID path is forwarded unchanged.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // Add node because this node has an object ID and an object type.
            if(addNode)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = ID;
                // The node pairs this object's ID with the CobraNet object type, which is how path
                // lookups recognise it.
                node.Type = (byte)Constants.EObjects.CobraNet;
                // Create new array.
                CIDNode[] new_nodes = new CIDNode[nodes.Length+1];
                // Copies the parent nodes in order, and the new node goes in the last slot.
                // Example: a two-node parent path [A, B] yields [A, B, this] with Count 3.
                for(int i = 0; i < nodes.Length; i++)
                {
                    new_nodes[i] = nodes[i];
                }
                new_nodes[new_nodes.Length-1] = node;
                // Now create this node
                LocationID.VersionNumber = 1;
                // The path length is narrowed to a byte when stored in Count.
                LocationID.Count = (byte)new_nodes.Length;
                LocationID.IDNode = new_nodes;
                // Calculate and set total size
                C1Packet.SPayload payload;
                // Serialises the updated LocationID only to measure it, and the resulting
                // PayloadLength becomes TotalSize. TotalSize must therefore be set after IDNode
                // and Count.
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
            // Forward the base class
            base.SetLocationNodes(this.LocationID.IDNode, false);
        }

        /// <summary>
        /// Resolves a location path; this object answers when its own path is a prefix of
        /// locationid. Example with own path [A, B]: [A, B] returns this, and [A, B, C] is passed
        /// to GetLocalObjectFromChild. [A] and [A, X] both return null.
        /// </summary>
        public override System.Object GetLocalObject(CLocationID locationid)
        {
            // Variables
            ushort i;
            bool match;
            System.Object obj = null;
            // Match the ID nodes.
            CLocationID localLocationID = LocationID;
            // A requested path shorter than this object's own path cannot point at this object or
            // below it.
            if(localLocationID.Count <= locationid.Count)
            {
                // Make sure all of the ID nodes on this object match the first ID nodes of the passed in ID.
                match = true;
                for(i = 0; i < localLocationID.Count; i++)
                {
                    // Nodes are compared with Equals position by position, and the first mismatch
                    // ends the search.
                    if(!localLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }
                if(match)
                {
                    if(locationid.Count > localLocationID.Count)
                    { // The passed in ID needs a child ID.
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
        /// Uses the same prefix match as GetLocalObject. On an exact match it copies obj's values
        /// into this instance with SetValues rather than replacing the object, and only a CCobraNet
        /// is accepted. Any other type returns false.
        /// </summary>
        public override bool SetLocalObject(CLocationID locationid, System.Object obj)
        {
            // Variables
            ushort i;
            bool match;
            bool success = false;

            // Match the ID nodes.
            CLocationID localLocationID = LocationID;
            if(localLocationID.Count <= locationid.Count)
            {
                // Make sure all of the ID nodes on this object match the first ID nodes of the passed in ID.
                match = true;
                for(i = 0; i < localLocationID.Count; i++)
                {
                    if(!localLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }
                if(match)
                {
                    if(locationid.Count > localLocationID.Count)
                    { // It's the responsibility of this object to go find the child locationid.
                        // Deeper paths go to SetLocalObjectToChild, whose result becomes the
                        // return value.
                        success = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if(obj is CCobraNet)
                        {
                            SetValues((CCobraNet)obj);
                            success = true;
                        }
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Returns null when the path does not resolve. Otherwise it dispatches on propertyid and
        /// sends any unlisted ID to the base class. Array properties come back as the live internal
        /// arrays, so a caller editing them edits this object.
        /// </summary>
        public override System.Object GetValue(CLocationID locationid, uint propertyid)
        {
            System.Object value = null;
            System.Object localObj = GetLocalObject(locationid);
            if(localObj != null)
            {
                if(localObj is CCobraNet)
                {
                    // Case labels are the *_PropertyID values written out as literals. Adding a
                    // property means adding a constant and a case in both GetValue and SetValue.
                    switch(propertyid)
                    {
                        case 36: // IPAddress
                            value = IPAddress;
                            break;
                        case 108: // SerialNumber
                            value = SerialNumber;
                            break;
                        case 109: // BaudRate
                            value = BaudRate;
                            break;
                        case 118: // MacAddress
                            value = MacAddress;
                            break;
                        case 129: // Persistence
                            value = Persistence;
                            break;
                        case 130: // ConductorPriority
                            value = ConductorPriority;
                            break;
                        case 133: // BundleBitDepth
                            value = BundleBitDepth;
                            break;
                        case 134: // BundleLatency
                            value = BundleLatency;
                            break;
                        case 135: // BundleMaxUnicast
                            value = BundleMaxUnicast;
                            break;
                        case 65704: // Contact
                            value = Contact;
                            break;
                        case 65705: // Location
                            value = Location;
                            break;
                        case 65706: // RxBundleNumber
                            value = RxBundleNumber;
                            break;
                        case 65707: // RxBundleType
                            value = RxBundleType;
                            break;
                        case 65708: // TxBundleNumber
                            value = TxBundleNumber;
                            break;
                        case 65709: // TxBundleType
                            value = TxBundleType;
                            break;
                        case 65710: // RxMacAddress
                            value = RxMacAddress;
                            break;
                        case 65711: // TxMacAddress
                            value = TxMacAddress;
                            break;
                        case 65712: // SerialEnable
                            value = SerialEnable;
                            break;
                        case 65833: // DeviceVersion
                            value = DeviceVersion;
                            break;
                        case 65834: // FpgaVersion
                            value = FpgaVersion;
                            break;
                        case 65835: // BlackfinVersion
                            value = BlackfinVersion;
                            break;
                        case 65836: // CobraNetVersion
                            value = CobraNetVersion;
                            break;
                        default:
                            value = base.GetValue(locationid, propertyid);
                            break;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Converts value to each property's type and assigns it through the setter, so invalid
        /// numbers or strings are dropped silently. Convert.ToByte throws OverflowException outside
        /// 0 to 255 and FormatException for non-numeric text. The array cases throw
        /// InvalidCastException unless value is exactly ushort[] or byte[]. None of these
        /// exceptions are caught here.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, System.Object value)
        {
            bool success = false;
            System.Object localObj = GetLocalObject(locationid);
            if(localObj != null)
            {
                if(localObj is CCobraNet)
                {
                    switch(propertyid)
                    {
                        case 36: // IPAddress
                            IPAddress = System.Convert.ToString(value);
                            break;
                        case 108: // SerialNumber
                            SerialNumber = System.Convert.ToString(value);
                            break;
                        case 109: // BaudRate
                            BaudRate = System.Convert.ToByte(value);
                            break;
                        case 118: // MacAddress
                            MacAddress = System.Convert.ToString(value);
                            break;
                        case 129: // Persistence
                            Persistence = System.Convert.ToByte(value);
                            break;
                        case 130: // ConductorPriority
                            ConductorPriority = System.Convert.ToByte(value);
                            break;
                        case 133: // BundleBitDepth
                            BundleBitDepth = System.Convert.ToByte(value);
                            break;
                        case 134: // BundleLatency
                            BundleLatency = System.Convert.ToByte(value);
                            break;
                        case 135: // BundleMaxUnicast
                            BundleMaxUnicast = System.Convert.ToByte(value);
                            break;
                        case 65704: // Contact
                            Contact = System.Convert.ToString(value);
                            break;
                        case 65705: // Location
                            Location = System.Convert.ToString(value);
                            break;
                        case 65706: // RxBundleNumber
                            // Array assignment validates every element and throws
                            // ArgumentOutOfRangeException on the first bad one.
                            RxBundleNumber = (ushort[])value;
                            break;
                        case 65707: // RxBundleType
                            RxBundleType = (byte[])value;
                            break;
                        case 65708: // TxBundleNumber
                            TxBundleNumber = (ushort[])value;
                            break;
                        case 65709: // TxBundleType
                            TxBundleType = (byte[])value;
                            break;
                        case 65710: // RxMacAddress
                            RxMacAddress = System.Convert.ToUInt64(value);
                            break;
                        case 65711: // TxMacAddress
                            TxMacAddress = System.Convert.ToUInt64(value);
                            break;
                        case 65712: // SerialEnable
                            SerialEnable = System.Convert.ToByte(value);
                            break;
                        case 65833: // DeviceVersion
                            DeviceVersion = System.Convert.ToString(value);
                            break;
                        case 65834: // FpgaVersion
                            FpgaVersion = System.Convert.ToString(value);
                            break;
                        case 65835: // BlackfinVersion
                            BlackfinVersion = System.Convert.ToString(value);
                            break;
                        case 65836: // CobraNetVersion
                            CobraNetVersion = System.Convert.ToString(value);
                            break;
                        default:
                            // Unknown IDs are handled by the base channel's SetValue.
                            success = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                    success = true;
                }
            }
            return success;
        }

        #region "Validation"

        protected bool IsValidIPAddress(string ipaddress)
        {
            bool valid = true;
            if(!(ipaddress != null && ipaddress.Length >= IPAddress_Min && ipaddress.Length <= IPAddress_Max))
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Same null and length rule, with a 20-character limit.
        /// </summary>
        protected bool IsValidSerialNumber(string serialnumber)
        {
            bool valid = true;
            if(!(serialnumber != null && serialnumber.Length >= SerialNumber_Min && serialnumber.Length <= SerialNumber_Max))
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Numeric validators first test the Min to Max range, then require (value - Min) to be a
        /// multiple of Increment unless the value equals Max. Example: 5 fails the range test
        /// against a Max of 4, while 3 passes both checks because 3 % 1 is 0.
        /// </summary>
        protected bool IsValidBaudRate(byte baudrate)
        {
            bool valid = true;
            if(baudrate < BaudRate_Min || baudrate > BaudRate_Max) 
            {
                valid = false;
            } 
            else if ((baudrate - BaudRate_Min) % BaudRate_Increment != 0 && baudrate != BaudRate_Max)
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidMacAddress(string macaddress)
        {
            bool valid = true;
            if(!(macaddress != null && macaddress.Length >= MacAddress_Min && macaddress.Length <= MacAddress_Max))
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Example: 1 passes, and 2 fails because it exceeds Persistence_Max.
        /// </summary>
        protected bool IsValidPersistence(byte persistence)
        {
            bool valid = true;
            if(persistence < Persistence_Min || persistence > Persistence_Max) 
            {
                valid = false;
            } 
            else if ((persistence - Persistence_Min) % Persistence_Increment != 0 && persistence != Persistence_Max)
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Min 0 and Max 255 span the whole byte, so this always returns true.
        /// </summary>
        protected bool IsValidConductorPriority(byte conductorpriority)
        {
            bool valid = true;
            if(conductorpriority < ConductorPriority_Min || conductorpriority > ConductorPriority_Max) 
            {
                valid = false;
            } 
            else if ((conductorpriority - ConductorPriority_Min) % ConductorPriority_Increment != 0 && conductorpriority != ConductorPriority_Max)
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Passes 0, 1 and 2.
        /// </summary>
        protected bool IsValidBundleBitDepth(byte bundlebitdepth)
        {
            bool valid = true;
            if(bundlebitdepth < BundleBitDepth_Min || bundlebitdepth > BundleBitDepth_Max) 
            {
                valid = false;
            } 
            else if ((bundlebitdepth - BundleBitDepth_Min) % BundleBitDepth_Increment != 0 && bundlebitdepth != BundleBitDepth_Max)
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidBundleLatency(byte bundlelatency)
        {
            bool valid = true;
            if(bundlelatency < BundleLatency_Min || bundlelatency > BundleLatency_Max) 
            {
                valid = false;
            } 
            else if ((bundlelatency - BundleLatency_Min) % BundleLatency_Increment != 0 && bundlelatency != BundleLatency_Max)
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Passes 1 to 4, and 0 fails against a Min of 1.
        /// </summary>
        protected bool IsValidBundleMaxUnicast(byte bundlemaxunicast)
        {
            bool valid = true;
            if(bundlemaxunicast < BundleMaxUnicast_Min || bundlemaxunicast > BundleMaxUnicast_Max) 
            {
                valid = false;
            } 
            else if ((bundlemaxunicast - BundleMaxUnicast_Min) % BundleMaxUnicast_Increment != 0 && bundlemaxunicast != BundleMaxUnicast_Max)
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// A minimum length of 1 rejects the empty string, and 60 characters is the longest
        /// accepted.
        /// </summary>
        protected bool IsValidContact(string contact)
        {
            bool valid = true;
            if(!(contact != null && contact.Length >= Contact_Min && contact.Length <= Contact_Max))
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidLocation(string location)
        {
            bool valid = true;
            if(!(location != null && location.Length >= Location_Min && location.Length <= Location_Max))
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// The range 0 to 65535 covers every ushort, so every value passes.
        /// </summary>
        protected bool IsValidRxBundleNumber(ushort rxbundlenumber)
        {
            bool valid = true;
            if(rxbundlenumber < RxBundleNumber_Min || rxbundlenumber > RxBundleNumber_Max) 
            {
                valid = false;
            } 
            else if ((rxbundlenumber - RxBundleNumber_Min) % RxBundleNumber_Increment != 0 && rxbundlenumber != RxBundleNumber_Max)
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Only 0 and 1 pass.
        /// </summary>
        protected bool IsValidRxBundleType(byte rxbundletype)
        {
            bool valid = true;
            if(rxbundletype < RxBundleType_Min || rxbundletype > RxBundleType_Max) 
            {
                valid = false;
            } 
            else if ((rxbundletype - RxBundleType_Min) % RxBundleType_Increment != 0 && rxbundletype != RxBundleType_Max)
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidTxBundleNumber(ushort txbundlenumber)
        {
            bool valid = true;
            if(txbundlenumber < TxBundleNumber_Min || txbundlenumber > TxBundleNumber_Max) 
            {
                valid = false;
            } 
            else if ((txbundlenumber - TxBundleNumber_Min) % TxBundleNumber_Increment != 0 && txbundlenumber != TxBundleNumber_Max)
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidTxBundleType(byte txbundletype)
        {
            bool valid = true;
            if(txbundletype < TxBundleType_Min || txbundletype > TxBundleType_Max) 
            {
                valid = false;
            } 
            else if ((txbundletype - TxBundleType_Min) % TxBundleType_Increment != 0 && txbundletype != TxBundleType_Max)
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// With Min 0 and Increment 1 the step test is always 0, so only the upper bound decides.
        /// </summary>
        protected bool IsValidRxMacAddress(ulong rxmacaddress)
        {
            bool valid = true;
            if(rxmacaddress < RxMacAddress_Min || rxmacaddress > RxMacAddress_Max) 
            {
                valid = false;
            } 
            else if ((rxmacaddress - RxMacAddress_Min) % RxMacAddress_Increment != 0 && rxmacaddress != RxMacAddress_Max)
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidTxMacAddress(ulong txmacaddress)
        {
            bool valid = true;
            if(txmacaddress < TxMacAddress_Min || txmacaddress > TxMacAddress_Max) 
            {
                valid = false;
            } 
            else if ((txmacaddress - TxMacAddress_Min) % TxMacAddress_Increment != 0 && txmacaddress != TxMacAddress_Max)
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Accepts 0 to 2. The setter decides how to treat the toggle code.
        /// </summary>
        protected bool IsValidSerialEnable(byte serialenable)
        {
            bool valid = true;
            if(serialenable < SerialEnable_Min || serialenable > SerialEnable_Max) 
            {
                valid = false;
            } 
            else if ((serialenable - SerialEnable_Min) % SerialEnable_Increment != 0 && serialenable != SerialEnable_Max)
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// An empty string is allowed because Min is 0.
        /// </summary>
        protected bool IsValidDeviceVersion(string deviceversion)
        {
            bool valid = true;
            if(!(deviceversion != null && deviceversion.Length >= DeviceVersion_Min && deviceversion.Length <= DeviceVersion_Max))
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidFpgaVersion(string fpgaversion)
        {
            bool valid = true;
            if(!(fpgaversion != null && fpgaversion.Length >= FpgaVersion_Min && fpgaversion.Length <= FpgaVersion_Max))
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidBlackfinVersion(string blackfinversion)
        {
            bool valid = true;
            if(!(blackfinversion != null && blackfinversion.Length >= BlackfinVersion_Min && blackfinversion.Length <= BlackfinVersion_Max))
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidCobraNetVersion(string cobranetversion)
        {
            bool valid = true;
            if(!(cobranetversion != null && cobranetversion.Length >= CobraNetVersion_Min && cobranetversion.Length <= CobraNetVersion_Max))
            {
                valid = false;
            }
            return valid;
        }


        #endregion

        /// <summary>
        /// Forwards child lookup unchanged to the base class. GetLocalObject calls this when the
        /// requested path is longer than this object's own path.
        /// </summary>
        protected object GetLocalObjectFromChild(CLocationID locationid)
        {
            object child = null;
            child = base.GetLocalObjectFromChild(locationid);
            return child;
        }

        /// <summary>
        /// Forwards the child write unchanged to the base class and returns its result.
        /// SetLocalObject calls this for paths deeper than this object.
        /// </summary>
        protected bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool success = false;
            success = base.SetLocalObjectToChild(locationid, obj);
            return success;
        }
    }
}
