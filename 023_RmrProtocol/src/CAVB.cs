using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace RmrProtocol
{
    /// <summary>
    /// Holds the AVB settings of one device: serial number, network hardware address, stream
    /// counts, link state, four firmware version objects and four listener and four talker streams.
    /// It converts them to and from type 57 payloads and resolves location paths into itself and
    /// its children.
    /// </summary>
    public class CAVB : CChannel, IAVB
    {
        #region Members

        /// <summary>
        /// This structure stores the members that make up the AVB class.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SAVB
        {
            public string SerialNumber;
            public string MacAddress;
            public byte NumberTalkers;
            public byte NumberListeners;
            public byte Linked;
        }

        /// <summary>
        /// The struct starts with null strings and zero bytes until the constructor fills it.
        /// </summary>
        private SAVB _AVB = new SAVB();
        private CVersion _BlackfinVersion = new CVersion();
        private CVersion _FpgaVersion = new CVersion();
        private CVersion _Version = new CVersion();
        private CVersion _XMOSVersion = new CVersion();
        /// <summary>
        /// Both stream arrays always have length 4. The array setters keep that length, and payload
        /// code indexes elements 0 to 3 directly.
        /// </summary>
        private CAVBStream[] _Listeners = new CAVBStream[4];
        private CAVBStream[] _Talkers = new CAVBStream[4];

        #endregion Members

        #region Construction, Destruction, Assignment

        /// <summary>
        /// The strings are set to empty before SetDefaultValues so the getters never return null,
        /// even if a setter rejects a value.
        /// </summary>
        public CAVB()
        {
            _AVB.SerialNumber = string.Empty;
            _AVB.MacAddress = string.Empty;
            // Every stream element exists before SetDefaultValues runs, because that method and
            // the payload code call into each one.
            _Listeners[0] = new CAVBStream();
            _Listeners[1] = new CAVBStream();
            _Listeners[2] = new CAVBStream();
            _Listeners[3] = new CAVBStream();
            _Talkers[0] = new CAVBStream();
            _Talkers[1] = new CAVBStream();
            _Talkers[2] = new CAVBStream();
            _Talkers[3] = new CAVBStream();
            SetDefaultValues();
        }

        /// <summary>
        /// The constructor chain runs this() first, so arrays and version objects exist before
        /// SetValues copies into them.
        /// </summary>
        public CAVB(CAVB avb)
            : this()
        {
            // Values come from the source through the validating setters.
            SetValues(avb);
        }

        ~CAVB()
        {
        }

        #endregion Construction, Destruction, Assignment

        #region Interface

        #region Properties

        #region SerialNumber

        /// <summary>
        /// SerialNumber returns the serial number of the object. 
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return _AVB.SerialNumber;
            }

            set
            {
                // A value that fails validation is ignored silently and no change event is raised.
                // Null and strings longer than 20 characters are rejected.
                if (IsValidSerialNumber(value))
                {
                    _AVB.SerialNumber = value;
                    OnPropertyChanged("SerialNumber");
                }
            }
        }

        /// <summary>
        /// SerialNumber_Max returns the maximum value of SerialNumber.
        /// </summary>
        public static uint SerialNumber_Max
        {
            get
            {
                // Here the maximum is the character length limit, the same 20 that
                // IsValidSerialNumber enforces.
                return 20;
            }
        }

        /// <summary>
        /// SerialNumber_Min returns the minimum value of SerialNumber.
        /// </summary>
        public static uint SerialNumber_Min
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// SerialNumber_Default returns the default value of SerialNumber.
        /// </summary>
        public static uint SerialNumber_Default
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// SerialNumber_Increment returns the amount the value of SerialNumber increases after applying an increment.
        /// </summary>
        public static uint SerialNumber_Increment
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// SerialNumber_Precision returns the amount of digits to the right of the decimal point SerialNumber supports.
        /// </summary>
        public static byte SerialNumber_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// SerialNumber_ReadOnly returns whether or not the value SerialNumber can be changed.
        /// </summary>
        public static bool SerialNumber_ReadOnly
        {
            get
            {
                // This flag is metadata only. The setter above still accepts writes.
                return true;
            }
        }

        /// <summary>
        /// SerialNumber_ArrayCount is the number of fields in the array
        /// </summary>
        public static uint SerialNumber_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// SerialNumber_Description returns the description of SerialNumber.
        /// </summary>
        public static string SerialNumber_Description
        {
            get
            {
                return "SerialNumber returns the serial number of the object.";
            }
        }

        /// <summary>
        /// SerialNumber_PropertyID returns the ID representing the SerialNumber member.
        /// </summary>
        public static uint SerialNumber_PropertyID
        {
            get
            {
                // 108 must match the case labels in GetValue and SetValue.
                return 108;
            }
        }

        #endregion SerialNumber

        #region MacAddress

        /// <summary>
        /// MacAddress will hold the Mac address of the ethernet port of the device.
        /// </summary>
        public string MacAddress
        {
            get
            {
                return _AVB.MacAddress;
            }

            set
            {
                if (IsValidMacAddress(value))
                {
                    _AVB.MacAddress = value;
                    OnPropertyChanged("MacAddress");
                }
            }
        }

        /// <summary>
        /// MacAddress_Max returns the maximum value of MacAddress.
        /// </summary>
        public static uint MacAddress_Max
        {
            get
            {
                return 20;
            }
        }

        /// <summary>
        /// MacAddress_Min returns the minimum value of MacAddress.
        /// </summary>
        public static uint MacAddress_Min
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// MacAddress_Default returns the default value of MacAddress.
        /// </summary>
        public static uint MacAddress_Default
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// MacAddress_Increment returns the amount the value of MacAddress increases after applying an increment.
        /// </summary>
        public static uint MacAddress_Increment
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// MacAddress_Precision returns the amount of digits to the right of the decimal point MacAddress supports.
        /// </summary>
        public static byte MacAddress_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// MacAddress_ReadOnly returns whether or not the value MacAddress can be changed.
        /// </summary>
        public static bool MacAddress_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// MacAddress_ArrayCount is the number of fields in the array
        /// </summary>
        public static uint MacAddress_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// MacAddress_Description returns the description of MacAddress.
        /// </summary>
        public static string MacAddress_Description
        {
            get
            {
                return "MacAddress will hold the Mac address of the ethernet port of the device.";
            }
        }

        /// <summary>
        /// MacAddress_PropertyID returns the ID representing the MacAddress member.
        /// </summary>
        public static uint MacAddress_PropertyID
        {
            get
            {
                // 118 must match the case labels in GetValue and SetValue.
                return 118;
            }
        }

        #endregion MacAddress

        #region NumberTalkers

        /// <summary>
        /// NumberTalkers is the number of AVB transmission streams
        /// </summary>
        public byte NumberTalkers
        {
            get
            {
                return _AVB.NumberTalkers;
            }

            set
            {
                if (IsValidNumberTalkers(value))
                {
                    _AVB.NumberTalkers = value;
                    OnPropertyChanged("NumberTalkers");
                }
            }
        }

        /// <summary>
        /// NumberTalkers_Max returns the maximum value of NumberTalkers.
        /// </summary>
        public static byte NumberTalkers_Max
        {
            get
            {
                // 4 matches both the length of the stream arrays and the bound in
                // IsValidNumberTalkers.
                return 4;
            }
        }

        /// <summary>
        /// NumberTalkers_Min returns the minimum value of NumberTalkers.
        /// </summary>
        public static byte NumberTalkers_Min
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// NumberTalkers_Default returns the default value of NumberTalkers.
        /// </summary>
        public static byte NumberTalkers_Default
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// NumberTalkers_Increment returns the amount the value of NumberTalkers increases after applying an increment.
        /// </summary>
        public static byte NumberTalkers_Increment
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// NumberTalkers_Precision returns the amount of digits to the right of the decimal point NumberTalkers supports.
        /// </summary>
        public static byte NumberTalkers_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// NumberTalkers_ReadOnly returns whether or not the value NumberTalkers can be changed.
        /// </summary>
        public static bool NumberTalkers_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// NumberTalkers_ArrayCount is the number of fields in the array
        /// </summary>
        public static uint NumberTalkers_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// NumberTalkers_Description returns the description of NumberTalkers.
        /// </summary>
        public static string NumberTalkers_Description
        {
            get
            {
                return "NumberTalkers is the number of AVB transmission streams";
            }
        }

        /// <summary>
        /// NumberTalkers_PropertyID returns the ID representing the NumberTalkers member.
        /// </summary>
        public static uint NumberTalkers_PropertyID
        {
            get
            {
                // 139 must match the case labels in GetValue and SetValue.
                return 139;
            }
        }

        #endregion NumberTalkers

        #region NumberListeners

        /// <summary>
        /// NumberListeners is the number of AVB stream receivers
        /// </summary>
        public byte NumberListeners
        {
            get
            {
                return _AVB.NumberListeners;
            }

            set
            {
                if (IsValidNumberListeners(value))
                {
                    _AVB.NumberListeners = value;
                    OnPropertyChanged("NumberListeners");
                }
            }
        }

        /// <summary>
        /// NumberListeners_Max returns the maximum value of NumberListeners.
        /// </summary>
        public static byte NumberListeners_Max
        {
            get
            {
                // 4 matches both the length of the stream arrays and the bound in
                // IsValidNumberListeners.
                return 4;
            }
        }

        /// <summary>
        /// NumberListeners_Min returns the minimum value of NumberListeners.
        /// </summary>
        public static byte NumberListeners_Min
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// NumberListeners_Default returns the default value of NumberListeners.
        /// </summary>
        public static byte NumberListeners_Default
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// NumberListeners_Increment returns the amount the value of NumberListeners increases after applying an increment.
        /// </summary>
        public static byte NumberListeners_Increment
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// NumberListeners_Precision returns the amount of digits to the right of the decimal point NumberListeners supports.
        /// </summary>
        public static byte NumberListeners_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// NumberListeners_ReadOnly returns whether or not the value NumberListeners can be changed.
        /// </summary>
        public static bool NumberListeners_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// NumberListeners_ArrayCount is the number of fields in the array
        /// </summary>
        public static uint NumberListeners_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// NumberListeners_Description returns the description of NumberListeners.
        /// </summary>
        public static string NumberListeners_Description
        {
            get
            {
                return "NumberListeners is the number of AVB stream receivers";
            }
        }

        /// <summary>
        /// NumberListeners_PropertyID returns the ID representing the NumberListeners member.
        /// </summary>
        public static uint NumberListeners_PropertyID
        {
            get
            {
                // 140 must match the case labels in GetValue and SetValue.
                return 140;
            }
        }

        #endregion NumberListeners

        #region Linked

        /// <summary>
        /// Linked will state whether there are AVB streams flowing or not. 0 = no linked streams, 1 = linked streams.
        /// </summary>
        public byte Linked
        {
            get
            {
                return _AVB.Linked;
            }

            set
            {
                if (IsValidLinked(value))
                {
                    _AVB.Linked = value;
                    OnPropertyChanged("Linked");
                }
            }
        }

        /// <summary>
        /// Linked_Max returns the maximum value of Linked.
        /// </summary>
        public static byte Linked_Max
        {
            get
            {
                // Linked only ever holds 0 or 1. Anything else is rejected by IsValidLinked.
                return 1;
            }
        }

        /// <summary>
        /// Linked_Min returns the minimum value of Linked.
        /// </summary>
        public static byte Linked_Min
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Linked_Default returns the default value of Linked.
        /// </summary>
        public static byte Linked_Default
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Linked_Increment returns the amount the value of Linked increases after applying an increment.
        /// </summary>
        public static byte Linked_Increment
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Linked_Precision returns the amount of digits to the right of the decimal point Linked supports.
        /// </summary>
        public static byte Linked_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Linked_ReadOnly returns whether or not the value Linked can be changed.
        /// </summary>
        public static bool Linked_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Linked_ArrayCount is the number of fields in the array
        /// </summary>
        public static uint Linked_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Linked_Description returns the description of Linked.
        /// </summary>
        public static string Linked_Description
        {
            get
            {
                return "Linked will state whether there are AVB streams flowing or not. 0 = no linked streams, 1 = linked streams.";
            }
        }

        /// <summary>
        /// Linked_PropertyID returns the ID representing the Linked member.
        /// </summary>
        public static uint Linked_PropertyID
        {
            get
            {
                // 141 must match the case labels in GetValue and SetValue.
                return 141;
            }
        }

        #endregion Linked

        #region BlackfinVersion

        /// <summary>
        /// BlackfinVersion is the velridex Version object that contains version information. 
        /// </summary>
        public CVersion BlackfinVersion
        {
            get
            {
                return _BlackfinVersion;
            }

            set
            {
                // The reference is assigned as given, with no validation and no change event.
                _BlackfinVersion = value;
            }
        }

        #endregion BlackfinVersion

        #region FpgaVersion

        /// <summary>
        /// FpgaVersion is the velridex Version object that contains version information. 
        /// </summary>
        public CVersion FpgaVersion
        {
            get
            {
                return _FpgaVersion;
            }

            set
            {
                _FpgaVersion = value;
            }
        }

        #endregion FpgaVersion

        #region Version

        /// <summary>
        /// Version is the velridex Version object that contains the AVB firmware version information. 
        /// </summary>
        public CVersion Version
        {
            get
            {
                return _Version;
            }

            set
            {
                _Version = value;
            }
        }

        #endregion Version

        #region XMOSVersion

        /// <summary>
        /// XMOSVersion is the velridex Version object that contains version information. 
        /// </summary>
        public CVersion XMOSVersion
        {
            get
            {
                return _XMOSVersion;
            }

            set
            {
                _XMOSVersion = value;
            }
        }

        #endregion XMOSVersion
       
        #region Listeners

        /// <summary>
        /// Listeners is an array of AVB streaming devices that the AVB devices can listen to. 
        /// </summary>
        public CAVBStream[] Listeners
        {
            get
            {
                return _Listeners;
            }

            set
            {
                // The new array keeps the current length of 4. Array.CopyTo throws if value is
                // null or longer than that, and a shorter value leaves null entries at the end.
                _Listeners = new CAVBStream[_Listeners.Length];
                value.CopyTo(_Listeners, 0);
            }
        }

        /// <summary>
        /// GetListeners is the member function used to retrieve the Listeners member value.
        /// </summary>
        /// <param name="index">Index is the index of the element in the array to retrieve value from.</param>
        /// <returns>Returns the Listeners member value at the provided index. Returns null if index is out of bounds. </returns>
        public CAVBStream GetListeners(uint index)
        {
            CAVBStream retValue = null;
            // index is unsigned, so only the upper bound restricts it. An index of 4 or more
            // returns null.
            if (index >= 0 && index < _Listeners.Length)
            {
                retValue = _Listeners[index];
            }

            return retValue;
        }

        /// <summary>
        /// SetListeners is the member function used to set the Listeners member value.
        /// </summary>
        /// <param name="listeners">Listeners is the value that will replace the current Listeners member value.</param>
        /// <param name="index">Index is the index of the element in the array to set value too.</param>
        /// <returns>Return true if the input value index is not out of bounds of the array, otherwise return false is index is out of bounds.</returns>
        public bool SetListeners(uint index, CAVBStream listeners)
        {
            bool retValue = false;
            if (index >= 0 && index < _Listeners.Length)
            {
                // The given reference is stored without copying, and null is accepted.
                _Listeners[index] = listeners;
                retValue = true;
            }

            return retValue;
        }

        #endregion Listeners
       
        #region Talkers

        /// <summary>
        /// Talkers is an array of AVB streaming devices that the AVB devices can talk to. 
        /// </summary>
        public CAVBStream[] Talkers
        {
            get
            {
                return _Talkers;
            }

            set
            {
                // The same length rule as Listeners applies: the array stays at 4 and CopyTo
                // throws on a longer or null value.
                _Talkers = new CAVBStream[_Talkers.Length];
                value.CopyTo(_Talkers, 0);
            }
        }

        /// <summary>
        /// GetTalkers is the member function used to retrieve the Talkers member value.
        /// </summary>
        /// <param name="index">Index is the index of the element in the array to retrieve value from.</param>
        /// <returns>Returns the Talkers member value at the provided index. Returns null if index is out of bounds. </returns>
        public CAVBStream GetTalkers(uint index)
        {
            CAVBStream retValue = null;
            // index is unsigned, so only the upper bound restricts it. An index of 4 or more
            // returns null.
            if (index >= 0 && index < _Talkers.Length)
            {
                retValue = _Talkers[index];
            }

            return retValue;
        }

        /// <summary>
        /// SetTalkers is the member function used to set the Talkers member value.
        /// </summary>
        /// <param name="talkers">Talkers is the value that will replace the current Talkers member value.</param>
        /// <param name="index">Index is the index of the element in the array to set value too.</param>
        /// <returns>Return true if the input value index is not out of bounds of the array, otherwise return false is index is out of bounds.</returns>
        public bool SetTalkers(uint index, CAVBStream talkers)
        {
            bool retValue = false;
            if (index >= 0 && index < _Talkers.Length)
            {
                // The given reference is stored without copying, and null is accepted.
                _Talkers[index] = talkers;
                retValue = true;
            }

            return retValue;
        }

        #endregion Talkers
        #endregion Properties

        #region Functions

        #region SetDefaultValues

        /// <summary>
        /// SetDefaultValue will loop through all of the parameters in the array and set them to their corresponding default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults are set first, then the AVB fields.
            base.SetDefaultValues();

            // These go through the setters, so each raises its own change event.
            SerialNumber = "";
            MacAddress = "";
            NumberTalkers = 0;
            NumberListeners = 0;
            Linked = 0;

            BlackfinVersion.SetDefaultValues();
            // The ID is set after SetDefaultValues so the reset does not overwrite it. Each of the
            // four versions gets its own ID, 1 to 4.
            BlackfinVersion.ID = 1;
            FpgaVersion.SetDefaultValues();
            FpgaVersion.ID = 2;
            Version.SetDefaultValues();
            Version.ID = 3;
            XMOSVersion.SetDefaultValues();
            XMOSVersion.ID = 4;

            // A stream replaced by null through SetListeners or the array setter is recreated here
            // before use.
            if (_Listeners[0] == null) _Listeners[0] = new CAVBStream();
            _Listeners[0].SetDefaultValues();
            // StreamID equals the array index, 0 to 3. Listeners and talkers reuse the same four
            // numbers.
            Listeners[0].StreamID = 0;
            
            if (_Listeners[1] == null) _Listeners[1] = new CAVBStream();
            _Listeners[1].SetDefaultValues();
            Listeners[1].StreamID = 1;
            
            if (_Listeners[2] == null) _Listeners[2] = new CAVBStream();
            _Listeners[2].SetDefaultValues();
            Listeners[2].StreamID = 2;
            
            if (_Listeners[3] == null) _Listeners[3] = new CAVBStream();
            _Listeners[3].SetDefaultValues();
            Listeners[3].StreamID = 3;

            // A stream replaced by null through SetTalkers or the array setter is recreated here
            // before use.
            if (_Talkers[0] == null) _Talkers[0] = new CAVBStream();
            _Talkers[0].SetDefaultValues();
            Talkers[0].StreamID = 0;
            
            if (_Talkers[1] == null) _Talkers[1] = new CAVBStream();
            _Talkers[1].SetDefaultValues();
            Talkers[1].StreamID = 1;
            
            if (_Talkers[2] == null) _Talkers[2] = new CAVBStream();
            _Talkers[2].SetDefaultValues();
            Talkers[2].StreamID = 2;
            
            if (_Talkers[3] == null) _Talkers[3] = new CAVBStream();
            _Talkers[3].SetDefaultValues();
            Talkers[3].StreamID = 3;
        }

        #endregion SetDefaultValues

        #region SetValues
        /// <summary>
        /// SetValues is the member function that loops through the source argument and sets the calling object to the same values.
        /// </summary>
        /// <param name="avb">Avb is a reference to a CAVB object.</param>
        public void SetValues(CAVB avb)
        {
            // Base values are copied first, then the AVB fields.
            base.SetValues(avb);

            // Values pass through the validating setters, so a source value that fails validation
            // leaves the current value in place.
            SerialNumber = avb.SerialNumber;
            MacAddress = avb.MacAddress;
            NumberTalkers = avb.NumberTalkers;
            NumberListeners = avb.NumberListeners;
            Linked = avb.Linked;

            // Versions are assigned by reference, so afterwards both objects hold the same
            // CVersion instances.
            BlackfinVersion = avb.BlackfinVersion;
            FpgaVersion = avb.FpgaVersion;
            Version = avb.Version;
            XMOSVersion = avb.XMOSVersion;

            // Stream references are written into this object's own arrays, so the stream objects
            // are shared with the source.
            Listeners[0] = avb.Listeners[0];
            Listeners[1] = avb.Listeners[1];
            Listeners[2] = avb.Listeners[2];
            Listeners[3] = avb.Listeners[3];

            Talkers[0] = avb.Talkers[0];
            Talkers[1] = avb.Talkers[1];
            Talkers[2] = avb.Talkers[2];
            Talkers[3] = avb.Talkers[3];
        }
        #endregion SetValues

        #region Equals()

        /// <summary>
        /// Equals compares the values of this object with the values of another CAVB object.
        /// </summary>
        /// <param name="other">other is the CAVB object we are comparing.</param>
        /// <returns>true if the value of the CAVB is equal to this objects value, otherwise false.</returns>
        public override bool Equals(object other)
        {
            // Fields are compared one by one, and streams are compared by position: listener i
            // with listener i, talker i with talker i.
            return (other is CAVB)
                && base.Equals(other)
                && (_AVB.SerialNumber == ((CAVB)other)._AVB.SerialNumber)
                && (_AVB.MacAddress == ((CAVB)other)._AVB.MacAddress)
                && (_AVB.NumberTalkers == ((CAVB)other)._AVB.NumberTalkers)
                && (_AVB.NumberListeners == ((CAVB)other)._AVB.NumberListeners)
                && (_AVB.Linked == ((CAVB)other)._AVB.Linked)
                && (_BlackfinVersion.Equals(((CAVB)other)._BlackfinVersion))
                && (_FpgaVersion.Equals(((CAVB)other)._FpgaVersion))
                && (_Version.Equals(((CAVB)other)._Version))
                && (_XMOSVersion.Equals(((CAVB)other)._XMOSVersion))
                && (_Listeners[0].Equals(((CAVB)other)._Listeners[0]))
                && (_Listeners[1].Equals(((CAVB)other)._Listeners[1]))
                && (_Listeners[2].Equals(((CAVB)other)._Listeners[2]))
                && (_Listeners[3].Equals(((CAVB)other)._Listeners[3]))
                && (_Talkers[0].Equals(((CAVB)other)._Talkers[0]))
                && (_Talkers[1].Equals(((CAVB)other)._Talkers[1]))
                && (_Talkers[2].Equals(((CAVB)other)._Talkers[2]))
                && (_Talkers[3].Equals(((CAVB)other)._Talkers[3]));
        }

        /// <summary>
        /// Only base state feeds the hash. Objects that are equal here are also equal in base, so
        /// their hashes agree.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Equals()

        #region IsValid()

        /// <summary>
        /// IsValid checks the parameters of the object for validity.
        /// </summary>
        /// <returns>true if any of the values is valid, otherwise false.</returns>
        public override bool IsValid()
        {
            // The base result is combined with each field check.
            return base.IsValid()
                || IsValidSerialNumber(_AVB.SerialNumber)
                || IsValidMacAddress(_AVB.MacAddress)
                || IsValidNumberTalkers(_AVB.NumberTalkers)
                || IsValidNumberListeners(_AVB.NumberListeners)
                || IsValidLinked(_AVB.Linked);
        }

        #endregion IsValid()

        #region PayloadData

        #region GetPayloadData

        /// <summary>
        /// GetPayloadData returns that data in the data class.
        /// </summary>
        /// <param name="payload">Payload is the SPayload structure that holds all of the information.</param>
        public override bool GetPayloadData( out C1Packet.SPayload payload )
        {
            bool retValue = true;
            // Type 57 is the identifier SetPayloadData checks on the way back in.
            C1Packet.InitPayload( out payload, (ushort)Constants.EPayloadType.AVB, 1 );

            try
            {
                C1Packet.SPayload payloadBase;
                base.GetPayloadData( out payloadBase );

                // Each string is wrapped as its own nested payload with a header, so the reader
                // can find its length without a terminator.
                C1Packet.SPayload payloadSerialNumber = C1Packet.CreateStringPayload( _AVB.SerialNumber, 0 );

                C1Packet.SPayload payloadMacAddress = C1Packet.CreateStringPayload( _AVB.MacAddress, 0 );

                C1Packet.SPayload payloadBlackfinVersion;
                _BlackfinVersion.GetPayloadData( out payloadBlackfinVersion );
                
                C1Packet.SPayload payloadFpgaVersion;
                _FpgaVersion.GetPayloadData( out payloadFpgaVersion );
                
                C1Packet.SPayload payloadVersion;
                _Version.GetPayloadData( out payloadVersion );
                
                C1Packet.SPayload payloadXMOSVersion;
                _XMOSVersion.GetPayloadData( out payloadXMOSVersion );

                C1Packet.SPayload payloadListeners0;
                _Listeners[0].GetPayloadData( out payloadListeners0 );
                C1Packet.SPayload payloadListeners1;
                _Listeners[1].GetPayloadData( out payloadListeners1 );
                C1Packet.SPayload payloadListeners2;
                _Listeners[2].GetPayloadData( out payloadListeners2 );
                C1Packet.SPayload payloadListeners3;
                _Listeners[3].GetPayloadData( out payloadListeners3 );
                
                C1Packet.SPayload payloadTalkers0;
                _Talkers[0].GetPayloadData( out payloadTalkers0 );
                C1Packet.SPayload payloadTalkers1;
                _Talkers[1].GetPayloadData( out payloadTalkers1 );
                C1Packet.SPayload payloadTalkers2;
                _Talkers[2].GetPayloadData( out payloadTalkers2 );
                C1Packet.SPayload payloadTalkers3;
                _Talkers[3].GetPayloadData( out payloadTalkers3 );

                UInt32 currentIndex = 0;

                // The buffer size is the sum of every nested payload plus three raw bytes for the
                // counters. The layout relies on PayloadLength being the number of bytes
                // PayloadToByteArray writes for that part. For example, a base of 10, two string
                // parts of 8 each and the 3 counter bytes already give 29 before the versions and
                // streams are added.
                UInt32 totalPayloadSize = payloadBase.Header.PayloadLength 
                                        + payloadSerialNumber.Header.PayloadLength 
                                        + payloadMacAddress.Header.PayloadLength 
                                        + sizeof(Byte) + sizeof(Byte) + sizeof( Byte ) 
                                        + payloadBlackfinVersion.Header.PayloadLength 
                                        + payloadFpgaVersion.Header.PayloadLength 
                                        + payloadVersion.Header.PayloadLength
                                        + payloadXMOSVersion.Header.PayloadLength
                                        + payloadListeners0.Header.PayloadLength 
                                        + payloadListeners1.Header.PayloadLength
                                        + payloadListeners2.Header.PayloadLength
                                        + payloadListeners3.Header.PayloadLength
                                        + payloadTalkers0.Header.PayloadLength 
                                        + payloadTalkers1.Header.PayloadLength 
                                        + payloadTalkers2.Header.PayloadLength 
                                        + payloadTalkers3.Header.PayloadLength;
                                        
                    payload.Payload = new byte[totalPayloadSize];

                    // The order of parts written here must match the order SetPayloadData reads
                    // them exactly. There are no part tags, so reordering or inserting a field on
                    // one side only shifts every later part.
                    C1Packet.PayloadToByteArray( payloadBase ).CopyTo( payload.Payload, currentIndex );
                    currentIndex += payloadBase.Header.PayloadLength;
                
                    C1Packet.PayloadToByteArray( payloadSerialNumber ).CopyTo( payload.Payload, currentIndex );
                    currentIndex += payloadSerialNumber.Header.PayloadLength;

                    C1Packet.PayloadToByteArray( payloadMacAddress ).CopyTo( payload.Payload, currentIndex );
                    currentIndex += payloadMacAddress.Header.PayloadLength;
                
                    // The counters go in as three bare bytes with no header. The reader takes
                    // exactly three bytes at this position, so any new scalar here needs the same
                    // change on both sides.
                    payload.Payload[currentIndex++] = _AVB.NumberTalkers;
                    payload.Payload[currentIndex++] = _AVB.NumberListeners;
                    payload.Payload[currentIndex++] = _AVB.Linked;

                    C1Packet.PayloadToByteArray( payloadBlackfinVersion ).CopyTo( payload.Payload, currentIndex );
                    currentIndex += payloadBlackfinVersion.Header.PayloadLength;

                    C1Packet.PayloadToByteArray( payloadFpgaVersion ).CopyTo( payload.Payload, currentIndex );
                    currentIndex += payloadFpgaVersion.Header.PayloadLength;

                    C1Packet.PayloadToByteArray( payloadVersion ).CopyTo( payload.Payload, currentIndex );
                    currentIndex += payloadVersion.Header.PayloadLength;

                    C1Packet.PayloadToByteArray( payloadXMOSVersion ).CopyTo( payload.Payload, currentIndex );
                    currentIndex += payloadXMOSVersion.Header.PayloadLength;

                    C1Packet.PayloadToByteArray( payloadListeners0 ).CopyTo( payload.Payload, currentIndex );
                    currentIndex += payloadListeners0.Header.PayloadLength;
                    C1Packet.PayloadToByteArray( payloadListeners1 ).CopyTo( payload.Payload, currentIndex );
                    currentIndex += payloadListeners1.Header.PayloadLength;
                    C1Packet.PayloadToByteArray( payloadListeners2 ).CopyTo( payload.Payload, currentIndex );
                    currentIndex += payloadListeners2.Header.PayloadLength;
                    C1Packet.PayloadToByteArray( payloadListeners3 ).CopyTo( payload.Payload, currentIndex );
                    currentIndex += payloadListeners3.Header.PayloadLength;
               
                    C1Packet.PayloadToByteArray( payloadTalkers0 ).CopyTo( payload.Payload, currentIndex );
                    currentIndex += payloadTalkers0.Header.PayloadLength;
                    C1Packet.PayloadToByteArray( payloadTalkers1 ).CopyTo( payload.Payload, currentIndex );
                    currentIndex += payloadTalkers1.Header.PayloadLength;
                    C1Packet.PayloadToByteArray( payloadTalkers2 ).CopyTo( payload.Payload, currentIndex );
                    currentIndex += payloadTalkers2.Header.PayloadLength;
                    C1Packet.PayloadToByteArray( payloadTalkers3 ).CopyTo( payload.Payload, currentIndex );
                    currentIndex += payloadTalkers3.Header.PayloadLength;

                    // The length is recalculated after the buffer is filled, so the header
                    // describes the finished payload.
                    C1Packet.CalculatePayloadLength( ref payload );
            }
            catch
            {
                // Any exception makes the result false, and payload may then hold a partly filled
                // buffer.
                retValue = false;
            }

            return retValue;
        }

        #endregion GetPayloadData

        #region SetPayloadData

        /// <summary>
        /// SetPayloadData sets that data for the data class.
        /// </summary>
        /// <param name="payload">Payload is the SPayload structure that holds all of the information.</param>
        public override bool SetPayloadData( C1Packet.SPayload payload, bool isCopy = false)
        {
            bool retValue = true;

            // Only payload type 57, the type GetPayloadData writes, is accepted. Any other type
            // returns false and changes nothing.
            if( payload.Header.PayloadType == (ushort)Constants.EPayloadType.AVB )
            {
                try
                {
                    UInt32 currentIndex = 0;
                    
                    // ByteArrayToPayload advances currentIndex past each nested part it reads, so
                    // every read depends on all earlier parts having been consumed.
                    C1Packet.SPayload payloadBase = C1Packet.ByteArrayToPayload( payload.Payload, ref currentIndex );
                    base.SetPayloadData( payloadBase, isCopy );

                    C1Packet.SPayload payloadSerialNumber = C1Packet.ByteArrayToPayload( payload.Payload, ref currentIndex );
                    // The bytes are decoded as UTF-8 and passed through the setter, so a decoded
                    // string longer than 20 characters is dropped and the old value kept.
                    SerialNumber = Encoding.UTF8.GetString( payloadSerialNumber.Payload );

                    C1Packet.SPayload payloadMacAddress = C1Packet.ByteArrayToPayload( payload.Payload, ref currentIndex );
                    MacAddress = Encoding.UTF8.GetString( payloadMacAddress.Payload );

                    // Raw bytes pass through the setters, so a count above 4 or a Linked value
                    // above 1 is ignored and the previous value stays.
                    NumberTalkers = payload.Payload[currentIndex++];
                    NumberListeners = payload.Payload[currentIndex++];
                    Linked = payload.Payload[currentIndex++];

                    C1Packet.SPayload payloadBlackfinVersion = C1Packet.ByteArrayToPayload( payload.Payload, ref currentIndex );
                    BlackfinVersion.SetPayloadData( payloadBlackfinVersion, isCopy );

                    C1Packet.SPayload payloadFpgaVersion = C1Packet.ByteArrayToPayload( payload.Payload, ref currentIndex );
                    FpgaVersion.SetPayloadData( payloadFpgaVersion, isCopy );

                    C1Packet.SPayload payloadVersion = C1Packet.ByteArrayToPayload( payload.Payload, ref currentIndex );
                    Version.SetPayloadData( payloadVersion, isCopy );

                    C1Packet.SPayload payloadXMOSVersion = C1Packet.ByteArrayToPayload( payload.Payload, ref currentIndex );
                    XMOSVersion.SetPayloadData( payloadXMOSVersion, isCopy );

                    C1Packet.SPayload payloadListeners0 = C1Packet.ByteArrayToPayload( payload.Payload, ref currentIndex );
                    Listeners[0].SetPayloadData( payloadListeners0, isCopy );
                    C1Packet.SPayload payloadListeners1 = C1Packet.ByteArrayToPayload( payload.Payload, ref currentIndex );
                    Listeners[1].SetPayloadData( payloadListeners1, isCopy );
                    C1Packet.SPayload payloadListeners2 = C1Packet.ByteArrayToPayload( payload.Payload, ref currentIndex );
                    Listeners[2].SetPayloadData( payloadListeners2, isCopy );
                    C1Packet.SPayload payloadListeners3 = C1Packet.ByteArrayToPayload( payload.Payload, ref currentIndex );
                    Listeners[3].SetPayloadData( payloadListeners3, isCopy );

                    C1Packet.SPayload payloadTalkers0 = C1Packet.ByteArrayToPayload( payload.Payload, ref currentIndex );
                    Talkers[0].SetPayloadData( payloadTalkers0, isCopy );
                    C1Packet.SPayload payloadTalkers1 = C1Packet.ByteArrayToPayload( payload.Payload, ref currentIndex );
                    Talkers[1].SetPayloadData( payloadTalkers1, isCopy );
                    C1Packet.SPayload payloadTalkers2 = C1Packet.ByteArrayToPayload( payload.Payload, ref currentIndex );
                    Talkers[2].SetPayloadData( payloadTalkers2, isCopy );
                    C1Packet.SPayload payloadTalkers3 = C1Packet.ByteArrayToPayload( payload.Payload, ref currentIndex );
                    Talkers[3].SetPayloadData( payloadTalkers3, isCopy );
                }
                catch
                {
                    // Fields decoded before the exception stay applied, so a truncated payload can
                    // leave the object partly updated while still returning false.
                    retValue = false;
                }
            }
            else
            {
                retValue = false;
            }

            return retValue;
        }

        #endregion SetPayloadData

        #endregion PayloadData

        #region Location Nodes

        /// <summary>
        /// SetLocationNodes will set the LocationID node, which is a serial position locator for finding the "path" to an object.
        /// </summary>
        /// <param name="nodes">Nodes is an array of ID Nodes that contain the ID of the parent objects.</param>
        /// <param name="addNode">AddNode will tell us wether or not to add an ID node to the LocationID member.</param>
        public override void SetLocationNodes( CIDNode[] nodes, bool addNode = true )
        {
            if( addNode )
            {
                // This object appends its own node, of type 47 with its ID, to the path of its
                // parent.
                CIDNode nodeID = new CIDNode();
                nodeID.ObjectID = ID;
                nodeID.Type = (ushort)Constants.EObjects.AVB;

                CIDNode[] nodesWithID = new CIDNode[nodes.Length + 1];

                for( int i = 0; i < nodes.Length; ++i )
                {
                    nodesWithID[i] = nodes[i];
                }
                nodesWithID[nodesWithID.Length - 1] = nodeID;

                LocationID.VersionNumber = 1;
                // Count is stored in a byte, so a path can hold at most 255 nodes.
                LocationID.Count = (byte)nodesWithID.Length;
                LocationID.IDNode = nodesWithID;

                C1Packet.SPayload payloadLocationID;
                LocationID.GetPayloadData( out payloadLocationID );
                // TotalSize is taken from the serialized LocationID, so it is computed only after
                // Count and IDNode are set.
                LocationID.TotalSize = payloadLocationID.Header.PayloadLength;
            }

            // Base gets false so it does not append a second node for this object. Each child gets
            // true and appends its own node under this path.
            base.SetLocationNodes( LocationID.IDNode, false );
            _BlackfinVersion.SetLocationNodes( LocationID.IDNode, true );
            _FpgaVersion.SetLocationNodes( LocationID.IDNode, true );
            _Version.SetLocationNodes( LocationID.IDNode, true );
            _XMOSVersion.SetLocationNodes( LocationID.IDNode, true );
            foreach( CAVBStream listener in _Listeners )
            {
                listener.SetLocationNodes( LocationID.IDNode, true );
            }
            foreach( CAVBStream talker in _Talkers )
            {
                talker.SetLocationNodes( LocationID.IDNode, true );
            }
        }

        #endregion Location Nodes

        #region Locator

        /// <summary>
        /// GetLocalObject will traverse the document looking for an object with a matching locationID, and will return a pointer to that object if it is found.
        /// </summary>
        /// <param name="locationid">LocationID is a CLocator object that holds the information to a path to an object.</param>
        /// <returns>The function will return an object pointer to the location in the document if it is found, otherwise it will return null.</returns>
        public override object GetLocalObject( CLocationID locationid )
        {
            object retValue = null;

            CLocationID locationTest = LocationID;

            // A path shorter than this object's own path cannot name this object or anything below
            // it.
            if( locationTest.Count <= locationid.Count )
            {
                bool isMatch = true;
                for( UInt16 i = 0; i < locationTest.Count; ++i )
                {
                    if( !locationTest.IDNode[i].Equals( locationid.IDNode[i] ) )
                    {
                        isMatch = false;
                        break;
                    }
                }

                if( isMatch )
                {
                    // A longer path with a matching prefix names a descendant, so the search
                    // passes on to the children.
                    if( locationid.Count > locationTest.Count  )
                    {
                        retValue = GetLocalObjectFromChild( locationid );
                    }
                    else
                    {
                        // An exact path match resolves to this object itself.
                        retValue = this;
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// SetLocalObject will traverse the document looking for an object with the same LocationID that was provided, and when it is found, will set the document object with the provided one.
        /// </summary>
        /// <param name="locationid">LocationID is a CLocator object that holds the information to a path to an object.</param>
        /// <param name="obj">Obj is an object that can be cast to the object type that the locator is specifying.  It will be used to replace the current document object.</param>
        /// <returns>True if the object was found and set, otherwise false.</returns>
        public override bool SetLocalObject( CLocationID locationid, object obj )
        {
            bool retValue = false;

            CLocationID locationTest = LocationID;

            if( locationTest.Count <= locationid.Count )
            {
                bool isMatch = true;
                for( UInt16 i = 0; i < locationTest.Count; ++i)
                {
                    if( !locationTest.IDNode[i].Equals( locationid.IDNode[i] ) )
                    {
                        isMatch = false;
                        break;
                    }
                }

                if( isMatch )
                {
                    if( locationid.Count > locationTest.Count )
                    {
                        retValue = SetLocalObjectToChild( locationid, obj );
                    }
                    else
                    {
                        // Only a CAVB replaces this object's values. Any other object type leaves
                        // everything unchanged and returns false.
                        if ( obj is CAVB )
                        {
                            SetValues( (CAVB)obj );
                            retValue = true;
                        }
                    }
                }
            }

            return retValue;
        }

        #endregion Locator

		#region GetValue

		/// <summary>
		/// GetValue is a generic way to retrieve the values of each property that each SelvoRa object has.
		/// </summary>
		/// <param name="locationid">LocationID is the LocationID of the object you want to get the value from.</param>
		/// <param name="propertyid">PropertyID is a unique number defined on a per object basis.  Using the propertyID, the value of the property in the object can be determined.</param>
		/// <returns>An object will be returned.  If the propertyID address is valid and the locationID is valid, then the value of that property is returned, otherwise null will be returned.</returns>
        public override object GetValue(CLocationID locationid, UInt32 propertyid)
		{
			object valueReturn = null;

			object currentObj = GetLocalObject( locationid );
			if (currentObj != null)
			{
				// IDs 108, 118, 139, 140 and 141 belong to this class. Any other ID is passed to
				// the base.
				if( currentObj is CAVB )
				{
					switch( propertyid )
					{
						case 108:
                            valueReturn = SerialNumber;
                            break;

                        case 118:
                            valueReturn = MacAddress;
                            break;

                        case 139:
                            valueReturn = NumberTalkers;
                            break;

                        case 140:
                            valueReturn = NumberListeners;
                            break;

                        case 141:
                            valueReturn = Linked;
                            break;

						default:
							valueReturn = base.GetValue( locationid, propertyid );
							break;
					}
				}
				else if ( currentObj is CVersion )
				{
					// Version and stream targets resolve their own property IDs.
					valueReturn = ( (CVersion)currentObj ).GetValue( locationid, propertyid );
				}
				else if ( currentObj is CAVBStream )
				{
					valueReturn = ( (CAVBStream)currentObj ).GetValue( locationid, propertyid );
				}

			}

			return valueReturn;
		}

		#endregion GetValue

		#region SetValue

		/// <summary>
		/// SetValue is a generic function used to set all of the values of all of the parameters in the SelvoRa library.
		/// </summary>
		/// <param name="locationid">LocationID is the LocationID of the object you want to set the value for.</param>
		/// <param name="propertyid">PropertyID is a unique number defined on a per object basis.  Using the propertyID, the value of the property in the object can be determined and set.</param>
		/// <param name="value">Value is an object that contains the value that you want to set.  It will be converted automatically into the appropriate data type for the property you want to set.</param>
		/// <returns>True is returned if the value was set correctly, otherwise false is returned.</returns>
        public override bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
		{
            bool valueSet = false;

			object currentObj = GetLocalObject( locationid );
			if (currentObj != null)
			{
				if( currentObj is CAVB )
				{
					switch( propertyid )
					{
						case 108:
							// Convert.ToString turns null into an empty string, which the setter
							// accepts.
							SerialNumber = Convert.ToString( value );
							break;

						case 118:
                        	MacAddress = Convert.ToString( value );
                        	break;

                        case 139:
                            // Convert.ToByte throws on values above 255 or on input that cannot be
                            // converted. Values from 5 to 255 convert but are then dropped by the
                            // setter.
                            NumberTalkers = Convert.ToByte( value );
                            break;

                        case 140:
                            NumberListeners = Convert.ToByte( value );
                            break;

                        case 141:
                            Linked = Convert.ToByte( value );
                            break;

						default:
							valueSet = base.SetValue( locationid, propertyid, value );
							break;
					}

					valueSet = true;
				}
				else if ( currentObj is CVersion )
				{
					valueSet = ( (CVersion)currentObj ).SetValue( locationid, propertyid, value );
				}
				else if ( currentObj is CAVBStream )
				{
					valueSet = ( (CAVBStream)currentObj ).SetValue( locationid, propertyid, value );
				}
                else
                {
                    valueSet = base.SetValue(locationid, propertyid, value);
                }
			}

			return valueSet;
		}

		#endregion SetValue


		#region Validation

		/// <summary>
		/// IsValidSerialNumber is a member function used to determine that the serialNumber is within its MIN and MAX boundaries, and is aligned correctly with its INC.
		/// </summary>
        /// <param name="serialnumber">SerialNumber is the variable to test for validity.</param>
		/// <returns>true if the serialNumber is valid, otherwise false.</returns>
        protected bool IsValidSerialNumber(string serialnumber)
		{
			bool bValid = true;
			{
				if (serialnumber == null)
				{
					bValid = false;
				}
                else if (serialnumber.Length < 0 || serialnumber.Length > 20)
                {
                    bValid = false;
                }
			}

			return bValid;
		}

		/// <summary>
		/// IsValidMacAddress is a member function used to determine that the macAddress is within its MIN and MAX boundaries, and is aligned correctly with its INC.
		/// </summary>
        /// <param name="macaddress">MacAddress is the variable to test for validity.</param>
		/// <returns>true if the macAddress is valid, otherwise false.</returns>
        protected bool IsValidMacAddress(string macaddress)
		{
			bool bValid = true;
			{
				if (macaddress == null)
				{
					bValid = false;
				}
                else if (macaddress.Length < 0 || macaddress.Length > 20)
                {
                    bValid = false;
                }
			}

			return bValid;
		}

		/// <summary>
		/// IsValidNumberTalkers is a member function used to determine that the numberTalkers is within its MIN and MAX boundaries, and is aligned correctly with its INC.
		/// </summary>
        /// <param name="numbertalkers">NumberTalkers is the variable to test for validity.</param>
		/// <returns>true if the numberTalkers is valid, otherwise false.</returns>
        protected bool IsValidNumberTalkers(byte numbertalkers)
		{
			bool bValid = true;
			{
				// The range check limits the value to 0 through 4. With an increment of 1 the
				// alignment check never rejects anything.
				if ( (numbertalkers < 0) || (numbertalkers > 4) )
				{
				   bValid = false;
				}
                else if ((numbertalkers - 0) % 1 != 0 && numbertalkers != 4)
                {
                    bValid = false;
                }
			}

			return bValid;
		}

		/// <summary>
		/// IsValidNumberListeners is a member function used to determine that the numberListeners is within its MIN and MAX boundaries, and is aligned correctly with its INC.
		/// </summary>
        /// <param name="numberlisteners">NumberListeners is the variable to test for validity.</param>
		/// <returns>true if the numberListeners is valid, otherwise false.</returns>
        protected bool IsValidNumberListeners(byte numberlisteners)
		{
			bool bValid = true;
			{
				// The range check limits the value to 0 through 4. With an increment of 1 the
				// alignment check never rejects anything.
				if ( (numberlisteners < 0) || (numberlisteners > 4) )
				{
				   bValid = false;
				}
                else if ((numberlisteners - 0) % 1 != 0 && numberlisteners != 4)
                {
                    bValid = false;
                }
			}

			return bValid;
		}

		/// <summary>
		/// IsValidLinked is a member function used to determine that the linked is within its MIN and MAX boundaries, and is aligned correctly with its INC.
		/// </summary>
        /// <param name="linked">Linked is the variable to test for validity.</param>
		/// <returns>true if the linked is valid, otherwise false.</returns>
        protected bool IsValidLinked(byte linked)
		{
			bool bValid = true;
			{
				// Only 0 and 1 pass.
				if ( (linked < 0) || (linked > 1) )
				{
				   bValid = false;
				}
                else if ((linked - 0) % 1 != 0 && linked != 1)
                {
                    bValid = false;
                }
			}

			return bValid;
		}

		#endregion Validation

        #region Other

        #region BlackfinVersionEquals

        /// <summary>
        /// BlackfinVersionEquals checks to see if the input BlackfinVersion value is equal to the current value of BlackfinVersion.
        /// </summary>
        /// <param name="other">other is the new value to test against BlackfinVersion.</param>
        /// <returns>True if the input value is equal to BlackfinVersion, otherwise false.</returns>
        public bool BlackfinVersionEquals( CVersion other )
        {
            bool bReturnValue = true;
            {
                // CVersion.Equals decides the result.
                bReturnValue = _BlackfinVersion.Equals( other );
            }

            return bReturnValue;
        }

        #endregion BlackfinVersionEquals

        #region FpgaVersionEquals

        /// <summary>
        /// FpgaVersionEquals checks to see if the input FpgaVersion value is equal to the current value of FpgaVersion.
        /// </summary>
        /// <param name="other">other is the new value to test against FpgaVersion.</param>
        /// <returns>True if the input value is equal to FpgaVersion, otherwise false.</returns>
        public bool FpgaVersionEquals( CVersion other )
        {
            bool bReturnValue = true;
            {
                bReturnValue = _FpgaVersion.Equals( other );
            }

            return bReturnValue;
        }

        #endregion FpgaVersionEquals

        #region VersionEquals

        /// <summary>
        /// VersionEquals checks to see if the input Version value is equal to the current value of Version.
        /// </summary>
        /// <param name="other">other is the new value to test against Version.</param>
        /// <returns>True if the input value is equal to Version, otherwise false.</returns>
        public bool VersionEquals( CVersion other )
        {
            bool bReturnValue = true;
            {
                bReturnValue = _Version.Equals( other );
            }

            return bReturnValue;
        }

        #endregion VersionEquals

        #region XMOSVersionEquals

        /// <summary>
        /// XMOSVersionEquals checks to see if the input XMOSVersion value is equal to the current value of XMOSVersion.
        /// </summary>
        /// <param name="other">other is the new value to test against XMOSVersion.</param>
        /// <returns>True if the input value is equal to XMOSVersion, otherwise false.</returns>
        public bool XMOSVersionEquals( CVersion other )
        {
            bool bReturnValue = true;
            {
                bReturnValue = _XMOSVersion.Equals( other );
            }

            return bReturnValue;
        }

        #endregion XMOSVersionEquals

        #region ListenersEquals

        /// <summary>
        /// ListenersEquals checks to see if the input Listeners value is equal to the current value of Listeners.
        /// </summary>
        /// <param name="other">other is the array to test against Listeners.</param>
        /// <returns>True if the input array is equal to Listeners, otherwise false.</returns>
        public bool ListenersEquals( CAVBStream[] other )
        {
            bool bReturnValue = true;
            // Only as many elements as other holds are compared, so an empty array compares equal.
            for( int i = 0; i < other.Length; ++i )
            {
                bReturnValue = _Listeners[i].Equals( other[i] );
                if( !bReturnValue )
                {
                    break;
                }
            }

            return bReturnValue;
        }

        #endregion ListenersEquals

        #region TalkersEquals

        /// <summary>
        /// TalkersEquals checks to see if the input Talkers value is equal to the current value of Talkers.
        /// </summary>
        /// <param name="other">other is the array to test against Talkers.</param>
        /// <returns>True if the input array is equal to Talkers, otherwise false.</returns>
        public bool TalkersEquals( CAVBStream[] other )
        {
            bool bReturnValue = true;
            // Only as many elements as other holds are compared, so an empty array compares equal.
            for( int i = 0; i < other.Length; ++i )
            {
                bReturnValue = _Talkers[i].Equals( other[i] );
                if( !bReturnValue )
                {
                    break;
                }
            }

            return bReturnValue;
        }

        #endregion TalkersEquals

        #endregion Other
        #endregion Functions

        #endregion Interface

        #region Implementation

        #region LocationID Functions

        #region GetLocalObjectFromChild

        /// <summary>
        /// GetLocalObjectFromChild will do a comparison of the provided locationID with our localID, and will compare our children with the same locationID operation.
        /// </summary>
        /// <param name="locationid">LocationID is the locator for the object we want to find.</param>
        /// <returns>An object reference will be returned and can be cast to the type defined in locationID.  All children elements will call the compare operator first.</returns>
        protected object GetLocalObjectFromChild( CLocationID locationid )
        {
            object retValue = null;

            // Children are searched in a fixed order: base, the four versions, the listeners, then
            // the talkers. The first match wins.
            retValue = base.GetLocalObjectFromChild( locationid );
            
            if( retValue == null )
            {
                retValue = _BlackfinVersion.GetLocalObject( locationid );
            }
            
            if( retValue == null )
            {
                retValue = _FpgaVersion.GetLocalObject( locationid );
            }
            
            if( retValue == null )
            {
                retValue = _Version.GetLocalObject( locationid );
            }
            
            if( retValue == null )
            {
                retValue = _XMOSVersion.GetLocalObject( locationid );
            }

            if( retValue == null )
            {
                // The listeners are tried in index order, and the first non-null result stops the
                // search.
                for( int i = 0; i < _Listeners.Length; ++i )
                {
                    retValue = _Listeners[i].GetLocalObject( locationid );
                    if( retValue != null )
                    {
                        break;
                    }
                }
            }
            if( retValue == null )
            {
                for( int i = 0; i < _Talkers.Length; ++i )
                {
                    retValue = _Talkers[i].GetLocalObject( locationid );
                    if( retValue != null )
                    {
                        break;
                    }
                }
            }
            return retValue;
        }

        #endregion GetLocalObjectFromChild

        #region SetLocalObjectToChild

        /// <summary>
        /// SetLocalObjectToChild is a helper function that will perform a similar operation as GetLocalObjectToChild, but will work with an explicit object that is defined in the locationID.
        /// </summary>
        /// <param name="locationid">LocationID is the locator for the object we want to find.</param>
        /// <param name="obj">Obj is the new value we want to set the representative element in the document to.</param>
        /// <returns>The function will return true if the oject is able to be set, otherwise it will return false.</returns>
        protected bool SetLocalObjectToChild( CLocationID locationid, object obj )
        {
            bool retValue = false;

            // The search order matches GetLocalObjectFromChild and stops at the first child that
            // accepts the object.
            retValue = base.SetLocalObjectToChild( locationid, obj );
            
            if( !retValue )
            {
                retValue = _BlackfinVersion.SetLocalObject( locationid, obj );
            }
            
            if( !retValue )
            {
                retValue = _FpgaVersion.SetLocalObject( locationid, obj );
            }
            
            if( !retValue )
            {
                retValue = _Version.SetLocalObject( locationid, obj );
            }
            
            if( !retValue )
            {
                retValue = _XMOSVersion.SetLocalObject( locationid, obj );
            }

            if( !retValue )
            {
                // The listeners are tried in index order, and the first one that accepts the
                // object stops the search.
                for( int i = 0; i < _Listeners.Length; ++i )
                {
                    retValue = _Listeners[i].SetLocalObject( locationid, obj );
                    if( retValue )
                    {
                        break;
                    }
                }
            }
            if( !retValue )
            {
                for( int i = 0; i < _Talkers.Length; ++i )
                {
                    retValue = _Talkers[i].SetLocalObject( locationid, obj );
                    if( retValue )
                    {
                        break;
                    }
                }
            }

            return retValue;
        }

        #endregion SetLocalObjectToChild

        #endregion LocationID Functions

        #endregion Implementation
    }
}
