/*
 * Keeps one block of seven filter parameters in a private struct and moves them between that
 * struct, a binary C1Packet payload and comma-separated EPA text. The parameters are a type code
 * from 0 to 11, three decimal values (FCY, GAIN, BW), a 0/1 bypass byte, a string of at most three
 * characters and a numeric ID. Each property setter clamps numbers to the static Min/Max pair,
 * checks them with an IsValid helper, and raises PropertyChanged only when the value is stored.
 * GetPayloadData/SetPayloadData and GetEPACommandPayload/SetEPACommandPayload each write and read
 * fields in the same fixed order, so a change to one side of a pair must be mirrored in the other.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace BrileNo
{
    /// <summary>
    /// Implements INotifyPropertyChanged so bound views refresh when a setter accepts a value.
    /// Equality and hashing are value-based over all seven fields, so a stored instance whose
    /// fields change gets a different hash code.
    /// </summary>
    public class COutputLineFILTER_4 : IOutputLineFILTER_4, INotifyPropertyChanged
    {
        #region public data members

        /// <summary>
        /// Single backing store for every property. Equals, GetHashCode, IsValid and GetPayloadData
        /// read it directly, while writes elsewhere go through setters; a direct write here would
        /// skip clamping, validation and PropertyChanged.
        /// </summary>
        COutputLineFILTER_4.SOutputLineFILTER_4 _OutputLineFILTER_4;

        #endregion

        #region constructor/destructor

        /// <summary>
        /// Builds an instance holding the defaults: TYPE 0, FCY 1000.00, GAIN 0.00, BW 3.00, BYPASS
        /// 1, ALL empty, ID 0.
        /// </summary>
        public COutputLineFILTER_4()
        {
            
            // The struct starts with a null string, and IsValidFILTER_4_ALL rejects null, so the
            // setter could never repair it. Setting it here keeps FILTER_4_ALL non-null even if an
            // override of the virtual SetDefaultValues does not assign it.
            _OutputLineFILTER_4.FILTER_4_ALL = string.Empty;
            // SetDefaultValues is virtual, so a derived override runs here before the derived
            // constructor body. PropertyChanged is raised for each default, but nothing has
            // subscribed yet.
            SetDefaultValues();
        }
        
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="outputlinefilter_4">Object to copy</param>
        public COutputLineFILTER_4(COutputLineFILTER_4 outputlinefilter_4) : this()
        {
            // this() first applies the defaults, then every field is copied through its setter, so
            // the copy is clamped and validated like any other write. A null source throws
            // NullReferenceException on the first property read.
            SetValues(outputlinefilter_4);
        }
        ~COutputLineFILTER_4()
        {
			          
        }
        #endregion required properties

        #region public properties

        /// <summary>
        /// Setter pattern shared by the numeric properties: clamp to Min/Max, then validate, then
        /// store and notify. Because of the clamp, out-of-range input is never rejected; for
        /// example, 200 becomes 11.
        /// </summary>
        public byte FILTER_4_TYPE
        {
            get { return _OutputLineFILTER_4.FILTER_4_TYPE; }
            set
            {
                 byte FILTER_4_TYPEtemp = value;
                if (FILTER_4_TYPEtemp > FILTER_4_TYPE_Max)
                    FILTER_4_TYPEtemp = FILTER_4_TYPE_Max;
                if (FILTER_4_TYPEtemp < FILTER_4_TYPE_Min)
                    FILTER_4_TYPEtemp = FILTER_4_TYPE_Min;
                // The validator can still refuse a clamped value; when it does, the old value
                // stays and no event is raised. Events fire on every accepted write, even when the
                // value did not change.
                if (IsValidFILTER_4_TYPE(FILTER_4_TYPEtemp))
                {
                    _OutputLineFILTER_4.FILTER_4_TYPE = FILTER_4_TYPEtemp;
                    OnPropertyChanged("FILTER_4_TYPE");
                }
            }
        }
        
        public decimal FILTER_4_FCY
        {
            get { return _OutputLineFILTER_4.FILTER_4_FCY; }
            set
            {
                // Example: 25000 is clamped to 20000.00 and stored. 1000.005 stays in range but
                // fails the 0.01 step check in IsValidFILTER_4_FCY, so the property keeps its
                // previous value.
                decimal FILTER_4_FCYtemp = value;
                if (FILTER_4_FCYtemp > FILTER_4_FCY_Max)
                    FILTER_4_FCYtemp = FILTER_4_FCY_Max;
                if (FILTER_4_FCYtemp < FILTER_4_FCY_Min)
                    FILTER_4_FCYtemp = FILTER_4_FCY_Min;
                if (IsValidFILTER_4_FCY(FILTER_4_FCYtemp))
                {
                    _OutputLineFILTER_4.FILTER_4_FCY = FILTER_4_FCYtemp;
                    OnPropertyChanged("FILTER_4_FCY");
                }
            }
        }
        
        /// <summary>
        /// Range is -15.00 to 15.00 in 0.01 steps. -20 is stored as -15.00, while 1.234 is inside
        /// the range but off the step, so it is dropped without an error.
        /// </summary>
        public decimal FILTER_4_GAIN
        {
            get { return _OutputLineFILTER_4.FILTER_4_GAIN; }
            set
            {
                decimal FILTER_4_GAINtemp = value;
                if (FILTER_4_GAINtemp > FILTER_4_GAIN_Max)
                    FILTER_4_GAINtemp = FILTER_4_GAIN_Max;
                if (FILTER_4_GAINtemp < FILTER_4_GAIN_Min)
                    FILTER_4_GAINtemp = FILTER_4_GAIN_Min;
                if (IsValidFILTER_4_GAIN(FILTER_4_GAINtemp))
                {
                    _OutputLineFILTER_4.FILTER_4_GAIN = FILTER_4_GAINtemp;
                    OnPropertyChanged("FILTER_4_GAIN");
                }
            }
        }
        
        /// <summary>
        /// Range is 0.05 to 5.00 in 0.01 steps; 0 is clamped up to 0.05 and stored.
        /// </summary>
        public decimal FILTER_4_BW
        {
            get { return _OutputLineFILTER_4.FILTER_4_BW; }
            set
            {
                decimal FILTER_4_BWtemp = value;
                if (FILTER_4_BWtemp > FILTER_4_BW_Max)
                    FILTER_4_BWtemp = FILTER_4_BW_Max;
                if (FILTER_4_BWtemp < FILTER_4_BW_Min)
                    FILTER_4_BWtemp = FILTER_4_BW_Min;
                if (IsValidFILTER_4_BW(FILTER_4_BWtemp))
                {
                    _OutputLineFILTER_4.FILTER_4_BW = FILTER_4_BWtemp;
                    OnPropertyChanged("FILTER_4_BW");
                }
            }
        }
        
        /// <summary>
        /// Only 0 and 1 survive: any byte above 1 is clamped to 1.
        /// </summary>
        public byte FILTER_4_BYPASS
        {
            get { return _OutputLineFILTER_4.FILTER_4_BYPASS; }
            set
            {
                 byte FILTER_4_BYPASStemp = value;
                if (FILTER_4_BYPASStemp > FILTER_4_BYPASS_Max)
                    FILTER_4_BYPASStemp = FILTER_4_BYPASS_Max;
                if (FILTER_4_BYPASStemp < FILTER_4_BYPASS_Min)
                    FILTER_4_BYPASStemp = FILTER_4_BYPASS_Min;
                if (IsValidFILTER_4_BYPASS(FILTER_4_BYPASStemp))
                {
                    _OutputLineFILTER_4.FILTER_4_BYPASS = FILTER_4_BYPASStemp;
                    OnPropertyChanged("FILTER_4_BYPASS");
                }
            }
        }
        
        /// <summary>
        /// Strings get no clamping or trimming. A string longer than three characters, or null, is
        /// ignored entirely and the old value remains, so callers learn of the rejection only by
        /// reading the property back.
        /// </summary>
        public string FILTER_4_ALL
        {
            get { return _OutputLineFILTER_4.FILTER_4_ALL; }
            set
            {
                string FILTER_4_ALLtemp = value;
                if (IsValidFILTER_4_ALL(FILTER_4_ALLtemp))
                {
                    _OutputLineFILTER_4.FILTER_4_ALL = FILTER_4_ALLtemp;
                    OnPropertyChanged("FILTER_4_ALL");
                }
            }
        }
        
        /// <summary>
        /// ID is the one field SetPayloadData can skip (isCopy), and the only field placed in the
        /// EPA config prefix and the group config string.
        /// </summary>
        public uint ID
        {
            get { return _OutputLineFILTER_4.ID; }
            set
            {
                uint IDtemp = value;
                // Any value above ID_Max, such as uint.MaxValue, is stored as ID_Max. The lower
                // clamp cannot change a uint because ID_Min is 0.
                if (IDtemp > ID_Max)
                    IDtemp = ID_Max;
                if (IDtemp < ID_Min)
                    IDtemp = ID_Min;
                if (IsValidID(IDtemp))
                {
                    _OutputLineFILTER_4.ID = IDtemp;
                    OnPropertyChanged("ID");
                }
            }
        }
        
        /// <summary>
        /// Static metadata for each field. Within this class, Max/Min feed the setter clamps,
        /// Default feeds SetDefaultValues, and MaxParameterSize sets field widths in the EPA
        /// payload methods. The validators repeat the same limits as literals, so a change to a Max
        /// or Min needs the matching change in its IsValid method.
        /// </summary>
        public static byte FILTER_4_TYPE_Max {
            get {return 11;}
        }
        public static byte FILTER_4_TYPE_Min {
            get {return 0;}
        }
        public static byte FILTER_4_TYPE_Default {
            get {return 0;}
        }
        public static byte FILTER_4_TYPE_Increment {
            get {return 1;}
        }
        public static byte FILTER_4_TYPE_Precision {
            get {return 1;}
        }
        public static bool FILTER_4_TYPE_ReadOnly {
            get {return false;}
        }
        public static uint FILTER_4_TYPE_ArrayCount {
            get {return 0;}
        }
        public static string FILTER_4_TYPE_Description {
            get {return "TYPE";}
        }
        public static uint FILTER_4_TYPE_ParameterNumber {
            get {return 1;}
        }
        /// <summary>
        /// Width of TYPE in EPA command strings. The seven MaxParameterSize values sum to 35 in
        /// GetEPAPayloadLength.
        /// </summary>
        public static uint FILTER_4_TYPE_MaxParameterSize {
            get {return 3;}
        }
        public static uint FILTER_4_TYPE_PropertyID {
            get {return 28;}
        }
        /// <summary>
        /// FCY limits; IsValidFILTER_4_FCY uses 20.00 and 20000.00 as literals, so the two must
        /// change together.
        /// </summary>
        public static decimal FILTER_4_FCY_Max {
            get {return 20000.00m;}
        }
        public static decimal FILTER_4_FCY_Min {
            get {return 20.00m;}
        }
        public static decimal FILTER_4_FCY_Default {
            get {return 1000.00m;}
        }
        public static decimal FILTER_4_FCY_Increment {
            get {return 0.01m;}
        }
        public static byte FILTER_4_FCY_Precision {
            get {return 2;}
        }
        public static bool FILTER_4_FCY_ReadOnly {
            get {return false;}
        }
        public static uint FILTER_4_FCY_ArrayCount {
            get {return 0;}
        }
        public static string FILTER_4_FCY_Description {
            get {return "FCY";}
        }
        public static uint FILTER_4_FCY_ParameterNumber {
            get {return 2;}
        }
        /// <summary>
        /// Ten characters, the widest field in the EPA command string.
        /// </summary>
        public static uint FILTER_4_FCY_MaxParameterSize {
            get {return 10;}
        }
        public static uint FILTER_4_FCY_PropertyID {
            get {return 29;}
        }
        public static decimal FILTER_4_GAIN_Max {
            get {return 15.00m;}
        }
        public static decimal FILTER_4_GAIN_Min {
            get {return -15.00m;}
        }
        public static decimal FILTER_4_GAIN_Default {
            get {return 0.00m;}
        }
        public static decimal FILTER_4_GAIN_Increment {
            get {return 0.01m;}
        }
        public static byte FILTER_4_GAIN_Precision {
            get {return 2;}
        }
        public static bool FILTER_4_GAIN_ReadOnly {
            get {return false;}
        }
        public static uint FILTER_4_GAIN_ArrayCount {
            get {return 0;}
        }
        public static string FILTER_4_GAIN_Description {
            get {return "GAIN";}
        }
        public static uint FILTER_4_GAIN_ParameterNumber {
            get {return 3;}
        }
        public static uint FILTER_4_GAIN_MaxParameterSize {
            get {return 7;}
        }
        public static uint FILTER_4_GAIN_PropertyID {
            get {return 30;}
        }
        public static decimal FILTER_4_BW_Max {
            get {return 5.00m;}
        }
        public static decimal FILTER_4_BW_Min {
            get {return 0.05m;}
        }
        public static decimal FILTER_4_BW_Default {
            get {return 3.00m;}
        }
        public static decimal FILTER_4_BW_Increment {
            get {return 0.01m;}
        }
        public static byte FILTER_4_BW_Precision {
            get {return 2;}
        }
        public static bool FILTER_4_BW_ReadOnly {
            get {return false;}
        }
        public static uint FILTER_4_BW_ArrayCount {
            get {return 0;}
        }
        public static string FILTER_4_BW_Description {
            get {return "BW";}
        }
        public static uint FILTER_4_BW_ParameterNumber {
            get {return 4;}
        }
        public static uint FILTER_4_BW_MaxParameterSize {
            get {return 6;}
        }
        public static uint FILTER_4_BW_PropertyID {
            get {return 31;}
        }
        /// <summary>
        /// BYPASS defaults to 1, so a fresh instance starts with FILTER_4_BYPASS equal to 1.
        /// </summary>
        public static byte FILTER_4_BYPASS_Max {
            get {return 1;}
        }
        public static byte FILTER_4_BYPASS_Min {
            get {return 0;}
        }
        public static byte FILTER_4_BYPASS_Default {
            get {return 1;}
        }
        public static byte FILTER_4_BYPASS_Increment {
            get {return 1;}
        }
        public static byte FILTER_4_BYPASS_Precision {
            get {return 1;}
        }
        public static bool FILTER_4_BYPASS_ReadOnly {
            get {return false;}
        }
        public static uint FILTER_4_BYPASS_ArrayCount {
            get {return 0;}
        }
        public static string FILTER_4_BYPASS_Description {
            get {return "BYPASS";}
        }
        public static uint FILTER_4_BYPASS_ParameterNumber {
            get {return 5;}
        }
        public static uint FILTER_4_BYPASS_MaxParameterSize {
            get {return 6;}
        }
        public static uint FILTER_4_BYPASS_PropertyID {
            get {return 32;}
        }
        /// <summary>
        /// These limits are typed uint although the property is a string. The length limit of 3
        /// that IsValidFILTER_4_ALL applies and SetEPACommandPayload reads matches FILTER_4_ALL_Max
        /// and FILTER_4_ALL_MaxParameterSize.
        /// </summary>
        public static uint FILTER_4_ALL_Max {
            get {return 3;}
        }
        public static uint FILTER_4_ALL_Min {
            get {return 0;}
        }
        public static uint FILTER_4_ALL_Default {
            get {return 1;}
        }
        public static uint FILTER_4_ALL_Increment {
            get {return 1;}
        }
        public static byte FILTER_4_ALL_Precision {
            get {return 1;}
        }
        public static bool FILTER_4_ALL_ReadOnly {
            get {return false;}
        }
        public static uint FILTER_4_ALL_ArrayCount {
            get {return 0;}
        }
        public static string FILTER_4_ALL_Description {
            get {return "ALL";}
        }
        public static uint FILTER_4_ALL_ParameterNumber {
            get {return 6;}
        }
        public static uint FILTER_4_ALL_MaxParameterSize {
            get {return 3;}
        }
        public static uint FILTER_4_ALL_PropertyID {
            get {return 33;}
        }
        /// <summary>
        /// Upper bound for ID, used by both the setter clamp and, as a literal, by IsValidID.
        /// </summary>
        public static uint ID_Max {
            get {return 4294967040;}
        }
        public static uint ID_Min {
            get {return 0;}
        }
        public static uint ID_Default {
            get {return 0;}
        }
        public static uint ID_Increment {
            get {return 1;}
        }
        public static byte ID_Precision {
            get {return 1;}
        }
        public static bool ID_ReadOnly {
            get {return false;}
        }
        public static uint ID_ArrayCount {
            get {return 0;}
        }
        public static string ID_Description {
            get {return "";}
        }
        public static uint ID_ParameterNumber {
            get {return 0;}
        }
        /// <summary>
        /// ID has width 0, so it adds nothing to the EPA payload length and is not part of the
        /// command string.
        /// </summary>
        public static uint ID_MaxParameterSize {
            get {return 0;}
        }
        public static uint ID_PropertyID {
            get {return 286;}
        }
        #endregion

        #region public methods

        /// <summary>
        /// Set the object and all the encapsulated objects default values
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Each default passes through its setter, so every line is validated like user input
            // and raises PropertyChanged.
            FILTER_4_TYPE = FILTER_4_TYPE_Default;
            FILTER_4_FCY = FILTER_4_FCY_Default;
            FILTER_4_GAIN = FILTER_4_GAIN_Default;
            FILTER_4_BW = FILTER_4_BW_Default;
            FILTER_4_BYPASS = FILTER_4_BYPASS_Default;
            // The empty string is assigned directly rather than from a static default. It passes
            // IsValidFILTER_4_ALL, because only null or more than three characters fail.
            FILTER_4_ALL = "";
            ID = ID_Default;
        }
        

        /// <summary>
        /// Set the value of all the object exposed parameters and ecapsulated objects user parameters
        /// </summary>
        /// <param name="outputlinefilter_4"></param>
        public void SetValues(COutputLineFILTER_4 outputlinefilter_4)
        {
            // Copies in declaration order through the setters. The source's values already passed
            // the same checks, so each is stored unchanged.
            FILTER_4_TYPE = outputlinefilter_4.FILTER_4_TYPE;
            FILTER_4_FCY = outputlinefilter_4.FILTER_4_FCY;
            FILTER_4_GAIN = outputlinefilter_4.FILTER_4_GAIN;
            FILTER_4_BW = outputlinefilter_4.FILTER_4_BW;
            FILTER_4_BYPASS = outputlinefilter_4.FILTER_4_BYPASS;
            FILTER_4_ALL = outputlinefilter_4.FILTER_4_ALL;
            ID = outputlinefilter_4.ID;
        }
        
        /// <summary>
        /// Checks if two COutputLineFILTER_4 objects are equal
        /// </summary>
        /// <param name="other">Object being tested for equality</param>
        /// <returns>True if Equals, otherwise false</returns>
        public override bool Equals(Object other)
        {
            // Compares the backing fields directly: decimal == compares numeric value (1000.0
            // equals 1000.00), and string == compares characters. An object of another type, or
            // null, gives false.
            return other is COutputLineFILTER_4 &&
                this._OutputLineFILTER_4.FILTER_4_TYPE == ((COutputLineFILTER_4)other)._OutputLineFILTER_4.FILTER_4_TYPE &&
                this._OutputLineFILTER_4.FILTER_4_FCY == ((COutputLineFILTER_4)other)._OutputLineFILTER_4.FILTER_4_FCY &&
                this._OutputLineFILTER_4.FILTER_4_GAIN == ((COutputLineFILTER_4)other)._OutputLineFILTER_4.FILTER_4_GAIN &&
                this._OutputLineFILTER_4.FILTER_4_BW == ((COutputLineFILTER_4)other)._OutputLineFILTER_4.FILTER_4_BW &&
                this._OutputLineFILTER_4.FILTER_4_BYPASS == ((COutputLineFILTER_4)other)._OutputLineFILTER_4.FILTER_4_BYPASS &&
                this._OutputLineFILTER_4.FILTER_4_ALL == ((COutputLineFILTER_4)other)._OutputLineFILTER_4.FILTER_4_ALL &&
                this._OutputLineFILTER_4.ID == ((COutputLineFILTER_4)other)._OutputLineFILTER_4.ID;
        }

         public override int GetHashCode()
        {
            unchecked
            {
                // Uses a 17/31 combination over the same seven fields that Equals compares, so
                // equal objects hash alike. unchecked lets the multiplication wrap instead of
                // throwing under a checked build.
                int hash = 17;
                hash = hash * 31 + _OutputLineFILTER_4.FILTER_4_TYPE.GetHashCode();
                hash = hash * 31 + _OutputLineFILTER_4.FILTER_4_FCY.GetHashCode();
                hash = hash * 31 + _OutputLineFILTER_4.FILTER_4_GAIN.GetHashCode();
                hash = hash * 31 + _OutputLineFILTER_4.FILTER_4_BW.GetHashCode();
                hash = hash * 31 + _OutputLineFILTER_4.FILTER_4_BYPASS.GetHashCode();
                // The null guard keeps hashing from throwing if the string field is null.
                hash = hash * 31 + (_OutputLineFILTER_4.FILTER_4_ALL == null ? 0 : _OutputLineFILTER_4.FILTER_4_ALL.GetHashCode());
                hash = hash * 31 + _OutputLineFILTER_4.ID.GetHashCode();
                return hash;
            }
        }        
        
        /// <summary>
        /// Determines if COutputLineFILTER_4 object is valid
        /// </summary>
        /// <returns>True if valid, otherwise false</returns>
        public virtual bool IsValid()
        {
            return IsValidFILTER_4_TYPE(_OutputLineFILTER_4.FILTER_4_TYPE) ||
            IsValidFILTER_4_FCY(_OutputLineFILTER_4.FILTER_4_FCY) ||
            IsValidFILTER_4_GAIN(_OutputLineFILTER_4.FILTER_4_GAIN) ||
            IsValidFILTER_4_BW(_OutputLineFILTER_4.FILTER_4_BW) ||
            IsValidFILTER_4_BYPASS(_OutputLineFILTER_4.FILTER_4_BYPASS) ||
            IsValidFILTER_4_ALL(_OutputLineFILTER_4.FILTER_4_ALL) ||
            IsValidID(_OutputLineFILTER_4.ID);
        }

        #region public methods

        /// <summary>
        /// Populates TCP Payload with class data
        /// </summary>
        /// <param name="payload">TCP Payload object instance to populate</param>
        /// <returns>True if populated, otherwise false</returns>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            // ret stays true unless an exception is thrown; on failure the out payload may already
            // be partly filled.
            bool ret = true;
            // Stamps the payload with this class's data type, which SetPayloadData checks before
            // reading anything.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineFILTER_4, 2);

            try
            {
                // The string is wrapped as its own sub-payload first, because its encoded length
                // decides the size of the outer buffer.
                C1Packet.SPayload parampayload = C1Packet.CreateStringPayload(_OutputLineFILTER_4.FILTER_4_ALL, 0);
                uint byteCount = 0;
                // Size is 50 fixed bytes (1 TYPE + 16 + 16 + 16 for the three decimals + 1
                // BYPASS), plus the sub-payload's PayloadLength, plus 4 for ID. For example, a
                // sub-payload length of 3 gives 57.
                uint maxLength = 50 + parampayload.Header.PayloadLength + 4;
                payload.Payload = new byte[maxLength];
                // Layout offsets: TYPE at 0, FCY at 1, GAIN at 17, BW at 33, BYPASS at 49, the
                // string sub-payload from 50, and ID right after it.
                payload.Payload[byteCount] = _OutputLineFILTER_4.FILTER_4_TYPE;
                byteCount ++;
                // Each decimal is narrowed to a 4-byte float in machine byte order, so digits
                // beyond float precision are lost before transmission.
                System.BitConverter.GetBytes((float)_OutputLineFILTER_4.FILTER_4_FCY).CopyTo(payload.Payload, byteCount);
                byteCount += 16;
                System.BitConverter.GetBytes((float)_OutputLineFILTER_4.FILTER_4_GAIN).CopyTo(payload.Payload, byteCount);
                byteCount += 16;
                System.BitConverter.GetBytes((float)_OutputLineFILTER_4.FILTER_4_BW).CopyTo(payload.Payload, byteCount);
                byteCount += 16;
                payload.Payload[byteCount] = _OutputLineFILTER_4.FILTER_4_BYPASS;
                byteCount ++;
                // The nested payload is copied as PayloadToByteArray produces it. SetPayloadData
                // reads it back with ByteArrayToPayload, which moves its own position past it.
                C1Packet.PayloadToByteArray(parampayload).CopyTo(payload.Payload, byteCount);
                byteCount += parampayload.Header.PayloadLength;
                // ID is written as 4 bytes in machine byte order.
                System.BitConverter.GetBytes(_OutputLineFILTER_4.ID).CopyTo(payload.Payload, byteCount);
                byteCount += 4;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception, including an index past the buffer end, turns into a false return
                // instead of propagating.
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Assigns the TCP Payload data to the class data
        /// </summary>
        /// <param name="payload">The populated object containing data to assign to class data</param>
        /// <param name="isCopy">A flag to indicate only copy a portion of the payload from a device.  Instance id is not copied if flag is true.</param>
        /// <returns>True if paraeters set, otherwise false</returns>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool ret = true;
            // Payloads of another data type are refused without touching any field.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_4)
            {
                try
                {
                    uint byteCount = 0;
                    // Reads in exactly the order and at the offsets GetPayloadData writes. Each
                    // value goes through its setter, so out-of-range bytes are clamped (a TYPE of
                    // 200 becomes 11), and values that fail validation are silently skipped while
                    // ret stays true.
                    FILTER_4_TYPE = payload.Payload[byteCount];
                    byteCount ++;
                    // The float is widened back to decimal. The FCY, GAIN and BW validators then
                    // accept it only if it lands on the 0.01 grid; otherwise the old value
                    // remains.
                    FILTER_4_FCY = (decimal)System.BitConverter.ToSingle(payload.Payload, (Int32)byteCount);
                    byteCount += 16;
                    FILTER_4_GAIN = (decimal)System.BitConverter.ToSingle(payload.Payload, (Int32)byteCount);
                    byteCount += 16;
                    FILTER_4_BW = (decimal)System.BitConverter.ToSingle(payload.Payload, (Int32)byteCount);
                    byteCount += 16;
                    FILTER_4_BYPASS = payload.Payload[byteCount];
                    byteCount ++;
                    // byteCount is passed by ref, so it ends past the nested string payload, ready
                    // for the ID read.
                    C1Packet.SPayload pLoad = C1Packet.ByteArrayToPayload(payload.Payload, ref byteCount);
                    // Bytes are decoded as UTF-8. A result longer than three characters fails
                    // validation, and FILTER_4_ALL keeps its previous value.
                    FILTER_4_ALL = System.Text.Encoding.UTF8.GetString(pLoad.Payload);
                    // With isCopy set, ID keeps the local instance's value while the other six
                    // fields are taken from the payload; byteCount still advances past the ID
                    // bytes.
                    if (!isCopy)
                     {
                        ID = System.BitConverter.ToUInt32(payload.Payload, (Int32)byteCount);
                    }
                    byteCount += 4;
                }
                catch
                {
                    // An exception partway through leaves the fields read so far already updated;
                    // there is no rollback.
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        public virtual void GetEPAConfigString(ref string configString)
        {
            // The prefix is the block number followed by the ID; for ID 5 it ends in ",5,".
            string configBeginning = string.Format("{0},{1},",Constants.OutputLineFILTER_4_BlockNumber,ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // Appends five CRLF-terminated lines, one each for TYPE, FCY, GAIN, BW and BYPASS;
            // FILTER_4_ALL and ID are not emitted. Each line holds the prefix, the block number
            // again, the parameter number and the value. string.Format prints the value in the
            // current culture and keeps a decimal's scale, so the default FCY prints as 1000.00.
            configString += string.Format("{0}{1},{2},{3}\r\n",configBeginning,Constants.OutputLineFILTER_4_BlockNumber,Constants.FILTER_4_TYPE_ParameterNumber,FILTER_4_TYPE);
            configString += string.Format("{0}{1},{2},{3}\r\n",configBeginning,Constants.OutputLineFILTER_4_BlockNumber,Constants.FILTER_4_FCY_ParameterNumber,FILTER_4_FCY);
            configString += string.Format("{0}{1},{2},{3}\r\n",configBeginning,Constants.OutputLineFILTER_4_BlockNumber,Constants.FILTER_4_GAIN_ParameterNumber,FILTER_4_GAIN);
            configString += string.Format("{0}{1},{2},{3}\r\n",configBeginning,Constants.OutputLineFILTER_4_BlockNumber,Constants.FILTER_4_BW_ParameterNumber,FILTER_4_BW);
            configString += string.Format("{0}{1},{2},{3}\r\n",configBeginning,Constants.OutputLineFILTER_4_BlockNumber,Constants.FILTER_4_BYPASS_ParameterNumber,FILTER_4_BYPASS);
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Unlike GetEPAConfigString, this overwrites configString instead of appending to it.
            configString = string.Format("{0},{1}",Constants.OutputLineFILTER_4_BlockNumber,ID);
        }

        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string paramBeginning = string.Format("{0},{1},{2},",prefix, subBlockNumber, parameterNumber);
            // Only sub-block 6 is handled. For any other sub-block, or a parameter number that
            // matches no case, macrostring is left unchanged.
            if(subBlockNumber == 6)
            {
            switch (parameterNumber)
            {
                case Constants.FILTER_4_TYPE_ParameterNumber:
                    // Output is the prefix and the current value only; for example, "P,3" when the
                    // prefix is P and TYPE is 3.
                    macrostring = string.Format("{0},{1}",prefix, FILTER_4_TYPE);
                    break;
                case Constants.FILTER_4_FCY_ParameterNumber:
                    macrostring = string.Format("{0},{1}",prefix, FILTER_4_FCY);
                    break;
                case Constants.FILTER_4_GAIN_ParameterNumber:
                    macrostring = string.Format("{0},{1}",prefix, FILTER_4_GAIN);
                    break;
                case Constants.FILTER_4_BW_ParameterNumber:
                    macrostring = string.Format("{0},{1}",prefix, FILTER_4_BW);
                    break;
                case Constants.FILTER_4_BYPASS_ParameterNumber:
                    macrostring = string.Format("{0},{1}",prefix, FILTER_4_BYPASS);
                    break;
                case Constants.FILTER_4_ALL_ParameterNumber:
                    // FILTER_4_ALL is emitted as-is, so an empty string yields the prefix followed
                    // by a bare comma.
                    macrostring = string.Format("{0},{1}",prefix, FILTER_4_ALL);
                    break;
                default:
                    break;
            }
            }
        }
        
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
           // Sums the field widths: 3 + 10 + 7 + 6 + 6 + 3 + 0 = 35, so payloadLength is set to
           // "35".
           uint payloadLengthNum = 0;
        payloadLengthNum += FILTER_4_TYPE_MaxParameterSize;
        payloadLengthNum += FILTER_4_FCY_MaxParameterSize;
        payloadLengthNum += FILTER_4_GAIN_MaxParameterSize;
        payloadLengthNum += FILTER_4_BW_MaxParameterSize;
        payloadLengthNum += FILTER_4_BYPASS_MaxParameterSize;
        payloadLengthNum += FILTER_4_ALL_MaxParameterSize;
        payloadLengthNum += ID_MaxParameterSize;
            payloadLength = string.Format("{0}",payloadLengthNum);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
           // Appends to whatever payload already holds. Numbers are written as fixed-width fields
           // using the MaxParameterSize widths (3, 10, 7, 6, 6) and each value's printed length,
           // with the decimals passed as double. FILTER_4_ALL follows as raw text, and ID is not
           // included.
           payload += C1Packet.ConvertNumberToString(FILTER_4_TYPE, FILTER_4_TYPE_MaxParameterSize, FILTER_4_TYPE.ToString().Length);
              payload += C1Packet.ConvertNumberToString((double)FILTER_4_FCY, FILTER_4_FCY_MaxParameterSize, FILTER_4_FCY.ToString().Length);
              payload += C1Packet.ConvertNumberToString((double)FILTER_4_GAIN, FILTER_4_GAIN_MaxParameterSize, FILTER_4_GAIN.ToString().Length);
              payload += C1Packet.ConvertNumberToString((double)FILTER_4_BW, FILTER_4_BW_MaxParameterSize, FILTER_4_BW.ToString().Length);
              payload += C1Packet.ConvertNumberToString(FILTER_4_BYPASS, FILTER_4_BYPASS_MaxParameterSize, FILTER_4_BYPASS.ToString().Length);
              // The string is appended unpadded, so it must stay last for SetEPACommandPayload to
              // find it by position.
              payload += FILTER_4_ALL;
        }

        public virtual void SetEPACommandPayload(string payload)
        {
           // strPosn is the read cursor. Each ConvertStringToNumber call takes it by ref and moves
           // it past the field it reads, using the same widths as GetEPACommandPayload.
           int strPosn = 0;
            // Convert.ToByte rounds to the nearest integer and throws OverflowException for values
            // outside 0 to 255. There is no try/catch here, so the exception reaches the caller,
            // and fields already assigned keep their new values.
            FILTER_4_TYPE = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref strPosn, FILTER_4_TYPE_MaxParameterSize));
            // The double is cast to decimal, then clamped and validated by the setter, so a value
            // off the 0.01 grid is dropped without notice.
            FILTER_4_FCY = (decimal)C1Packet.ConvertStringToNumber(payload, ref strPosn, FILTER_4_FCY_MaxParameterSize);
            FILTER_4_GAIN = (decimal)C1Packet.ConvertStringToNumber(payload, ref strPosn, FILTER_4_GAIN_MaxParameterSize);
            FILTER_4_BW = (decimal)C1Packet.ConvertStringToNumber(payload, ref strPosn, FILTER_4_BW_MaxParameterSize);
            FILTER_4_BYPASS = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref strPosn, FILTER_4_BYPASS_MaxParameterSize));
            // FILTER_4_ALL takes up to 3 characters, fewer when the payload ends sooner.
            FILTER_4_ALL = payload.Substring(strPosn, Math.Min(3, payload.Length - strPosn));
            strPosn += 3;
        }
        #endregion

        #region protected methods

        /// <summary>
        /// Determines if FILTER_4_TYPE is valid
        /// </summary>
        /// <param name="filter_4_type">Value to test validity</param>
        /// <returns></returns>
       protected bool IsValidFILTER_4_TYPE(byte filter_4_type)
        {
            bool ret = true;
            // Accepts only 0 to 11 inclusive; for a byte the lower bound is always met, so the
            // upper bound decides.
            if (filter_4_type < 0 || filter_4_type > 11)
            {
                ret = false;
            }
            else if ((filter_4_type - 0) % 1 != 0 && filter_4_type != 11)
            {
                ret = false;
            }
            return ret;
        }

       /// <summary>
        /// Determines if FILTER_4_FCY is valid
        /// </summary>
        /// <param name="filter_4_fcy">Value to test validity</param>
        /// <returns></returns>
        protected bool IsValidFILTER_4_FCY(decimal filter_4_fcy)
        {
            bool ret = true;
            // Works in thousandths: the value times 1000 is rounded to Int64 and compared with
            // 20000 and 20000000. The step check then needs that integer to be a multiple of 10
            // (0.01 * 1000), except that the maximum itself is always accepted. For example,
            // 1000.01 gives 1000010, a multiple of 10, so it passes; 1000.015 gives 1000015 and
            // fails.
            if ((System.Convert.ToInt64(filter_4_fcy*1000) < System.Convert.ToInt64(20.00m*1000)) || System.Convert.ToInt64(filter_4_fcy*1000) > System.Convert.ToInt64(20000.00m*1000))
            {
                ret = false;
            }
            else if ((System.Convert.ToInt64(filter_4_fcy*1000) % System.Convert.ToInt64(0.01m*1000)) != 0 && filter_4_fcy != 20000.00m)
            {
                ret = false;
            }
            return ret;
        }

       /// <summary>
        /// Determines if FILTER_4_GAIN is valid
        /// </summary>
        /// <param name="filter_4_gain">Value to test validity</param>
        /// <returns></returns>
        protected bool IsValidFILTER_4_GAIN(decimal filter_4_gain)
        {
            bool ret = true;
            // Same thousandths scheme with bounds -15000 and 15000. Negative values work because
            // -1230 % 10 is 0 in C#, so -1.23 passes.
            if ((System.Convert.ToInt64(filter_4_gain*1000) < System.Convert.ToInt64(-15.00m*1000)) || System.Convert.ToInt64(filter_4_gain*1000) > System.Convert.ToInt64(15.00m*1000))
            {
                ret = false;
            }
            else if ((System.Convert.ToInt64(filter_4_gain*1000) % System.Convert.ToInt64(0.01m*1000)) != 0 && filter_4_gain != 15.00m)
            {
                ret = false;
            }
            return ret;
        }

       /// <summary>
        /// Determines if FILTER_4_BW is valid
        /// </summary>
        /// <param name="filter_4_bw">Value to test validity</param>
        /// <returns></returns>
        protected bool IsValidFILTER_4_BW(decimal filter_4_bw)
        {
            bool ret = true;
            // Bounds are 50 and 5000 in thousandths. 0.05 is exactly the lower bound and passes;
            // 0.049 gives 49 and fails.
            if ((System.Convert.ToInt64(filter_4_bw*1000) < System.Convert.ToInt64(0.05m*1000)) || System.Convert.ToInt64(filter_4_bw*1000) > System.Convert.ToInt64(5.00m*1000))
            {
                ret = false;
            }
            else if ((System.Convert.ToInt64(filter_4_bw*1000) % System.Convert.ToInt64(0.01m*1000)) != 0 && filter_4_bw != 5.00m)
            {
                ret = false;
            }
            return ret;
        }

       /// <summary>
        /// Determines if FILTER_4_BYPASS is valid
        /// </summary>
        /// <param name="filter_4_bypass">Value to test validity</param>
        /// <returns></returns>
       protected bool IsValidFILTER_4_BYPASS(byte filter_4_bypass)
        {
            bool ret = true;
            // Only 0 or 1 pass; the setter's clamp already forces larger bytes to 1 before this
            // runs.
            if (filter_4_bypass < 0 || filter_4_bypass > 1)
            {
                ret = false;
            }
            else if ((filter_4_bypass - 0) % 1 != 0 && filter_4_bypass != 1)
            {
                ret = false;
            }
            return ret;
        }

       /// <summary>
        /// Determines if FILTER_4_ALL is valid
        /// </summary>
        /// <param name="filter_4_all">Value to test validity</param>
        /// <returns></returns>
        protected bool IsValidFILTER_4_ALL(string filter_4_all)
        {
            bool ret = true;
            // Null and strings over three characters fail; the empty string passes. Length counts
            // UTF-16 code units, so a character outside the Basic Multilingual Plane counts as
            // two.
            if (filter_4_all == null || filter_4_all.Length < 0 || filter_4_all.Length > 3)
            {
                ret = false;
            }
            return ret;
        }

       /// <summary>
        /// Determines if ID is valid
        /// </summary>
        /// <param name="id">Value to test validity</param>
        /// <returns></returns>
       protected bool IsValidID(uint id)
        {
            bool ret = true;
            // Only the upper bound can fail for a uint, so any id up to 4294967040 passes.
            if (id < 0|| id > 4294967040)
            {
                ret = false;
            }
            else if ((id - 0) % 1 != 0 && id != 4294967040)
            {
                ret = false;
            }
            return ret;
        }

        #endregion

        #region INotifyPropertyChanged members

      
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called by every setter after the store, so handlers see the new value when they read the
        /// property.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
           if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Private backing struct, reachable only through this class's own code. Sequential layout
        /// with Pack = 1 fixes the field order in memory, but the payload methods here serialize
        /// field by field rather than from this layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SOutputLineFILTER_4
        {
            public byte FILTER_4_TYPE;
            public decimal FILTER_4_FCY;
            public decimal FILTER_4_GAIN;
            public decimal FILTER_4_BW;
            public byte FILTER_4_BYPASS;
            /// <summary>
            /// Starts null in a new struct; the constructor replaces it with an empty string.
            /// </summary>
            public string FILTER_4_ALL;
            public uint ID;
        }

   } // End of class
} // End of namespace
