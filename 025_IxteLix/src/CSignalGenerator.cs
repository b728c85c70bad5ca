/*
 * Models a signal generator's settings as an object that can be built from two protocol classes,
 * copied, turned into a binary payload and read back, and reached by a location path. Each field
 * of the private struct is written only through its property setter. The setter clamps the value
 * to the static Min/Max bounds, checks the step rule in the matching IsValid method, and raises
 * PropertyChanged when the value is accepted. SetPayloadData, SetValue and SetValues all assign
 * through those same setters, so received and copied values are clamped and rejected in the same
 * way as local edits. GetLocalObject matches a requested location path against this object's own
 * path, and GetValue, SetValue and SetLocalObject act only when that match succeeds.
 */
namespace IxteLix
{    
    using System;
    using System.Runtime.InteropServices;
    using System.Linq;
    using System.ComponentModel;
    
    /// <summary>
    /// Each property has static Min, Max, Default, Increment and PropertyID values. The setters and
    /// validators read the bounds and increments, SetDefaultValues reads the defaults, and GetValue
    /// and SetValue switch on the PropertyID numbers.
    /// </summary>
    public class CSignalGenerator
        : ISignalGenerator
            , INotifyPropertyChanged
    {
        #region Constructors

        /// <summary>
        /// Chains to the parameterless constructor, so every field starts at its default. Each
        /// assignment below goes through a setter, so a protocol value the setter rejects leaves
        /// the default in place instead of failing. Example: a SweepRate of 15 is off the 10 +
        /// 100·n grid and is dropped, so 10 is kept.
        /// </summary>
        public CSignalGenerator(RmrProtocol_V2.CSignalGenerator obj)
            : this()
        {
            this.LocationID = new CLocationID(obj.LocationID);
            this.Amplitude = obj.Amplitude;
            this.Enable = obj.Enable;
            this.Frequency = obj.Frequency;
            this.ID = obj.ID;
            this.SignalGeneratorType = obj.SignalGeneratorType;
            this.SweepEndFrequency = obj.SweepEndFrequency;
            this.SweepIncrementFrequency = obj.SweepIncrementFrequency;
            this.SweepRate = obj.SweepRate;
            this.SweepRepeat = obj.SweepRepeat;
            this.SweepStartFrequency = obj.SweepStartFrequency;
        }

        /// <summary>
        /// Same as the other protocol constructor, except that Frequency and Amplitude pass through
        /// Convert.ToDecimal before the setters clamp and validate them.
        /// </summary>
        public CSignalGenerator(RmrProtocol.CSignalGenerator obj)
            : this()
        {
            this.LocationID = new CLocationID(obj.LocationID);
            this.Amplitude = Convert.ToDecimal(obj.Amplitude);
            this.Enable = obj.Enable;
            this.Frequency = Convert.ToDecimal(obj.Frequency);
            this.ID = obj.ID;
            this.SignalGeneratorType = obj.SignalGeneratorType;
            this.SweepEndFrequency = obj.SweepEndFrequency;
            this.SweepIncrementFrequency = obj.SweepIncrementFrequency;
            this.SweepRate = obj.SweepRate;
            this.SweepRepeat = obj.SweepRepeat;
            this.SweepStartFrequency = obj.SweepStartFrequency;
        }
        #endregion

        #region Structures
        /// <summary>
        /// Backing store for every setting except the location. Pack = 1 puts the fields back to
        /// back with no padding. Each decimal field is 16 bytes wide, the same width GetPayloadData
        /// reserves for Frequency and Amplitude, although it writes float values into those slots.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        struct SSignalGenerator
        {
            public decimal Frequency;
            public byte SignalGeneratorType;
            public decimal Amplitude;
            public UInt16 SweepRate;
            public byte SweepRepeat;
            public UInt32 ID;
            public byte Enable;
            public UInt16 SweepEndFrequency;
            public UInt16 SweepIncrementFrequency;
            public UInt16 SweepStartFrequency;

        }
        #endregion

        #region Variables
        /// <summary>
        /// Equals, IsValid and GetPayloadData read this struct directly, so they see the stored
        /// values without going through the getters.
        /// </summary>
        private SSignalGenerator _SignalGenerator = new SSignalGenerator();
        /// <summary>
        /// Location path of this object. GetLocalObject and SetLocalObject use it for address
        /// matching, and it is appended to the payload. It is created here so it already exists
        /// when the constructor's SetDefaultValues resets it.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// Condition for chekcing to send PropertyChanged notifications
        /// </summary>
        private Boolean _SendNotification = true;
        #endregion
        
        #region Methods

        /// <summary>
        /// Every other constructor chains to this one, so defaults always apply before any copied
        /// or converted values. SetDefaultValues is virtual, so a subclass override runs here,
        /// before the subclass's own constructor body.
        /// </summary>
        public CSignalGenerator()
        {
            this.SetDefaultValues();
        }

        /// <summary>
        /// Applies the defaults first, then SetValues copies each field through the setters and
        /// takes a new CLocationID built from the source's location. A null source throws
        /// NullReferenceException inside SetValues.
        /// </summary>
        public CSignalGenerator(CSignalGenerator signalgenerator)
            : this()
        {
            this.SetValues(signalgenerator);
        }

        ~CSignalGenerator()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Clamps to 20..20000, then keeps the value only if IsValidFrequency accepts its 0.01
        /// step. A rejected value is dropped silently and no notification fires. An accepted value
        /// raises PropertyChanged even when it equals the stored one. Example: 25000 clamps to
        /// 20000 and is stored; 1000.005 is in range but fails the step check, so Frequency keeps
        /// its old value.
        /// </summary>
        public Decimal Frequency
        {
            get
            {
                return _SignalGenerator.Frequency;
            }
            set
            {
                Decimal val = value;

                if (val > CSignalGenerator.Frequency_Max)
                    val = CSignalGenerator.Frequency_Max;
                if (val < CSignalGenerator.Frequency_Min)
                    val = CSignalGenerator.Frequency_Min;

                if (IsValidFrequency(val))
                {

                    _SignalGenerator.Frequency = val;
                    OnPropertyChanged("Frequency");
                }
            }
        }
        /// <summary>
        /// Clamps to 1..4. With a step of 1 every clamped value passes validation, so 0 becomes 1
        /// and 9 becomes 4 instead of being rejected.
        /// </summary>
        public Byte SignalGeneratorType
        {
            get
            {
                return _SignalGenerator.SignalGeneratorType;
            }
            set
            {
                Byte val = value;

                if (val > CSignalGenerator.SignalGeneratorType_Max)
                    val = CSignalGenerator.SignalGeneratorType_Max;
                if (val < CSignalGenerator.SignalGeneratorType_Min)
                    val = CSignalGenerator.SignalGeneratorType_Min;

                if (IsValidSignalGeneratorType(val))
                {

                    _SignalGenerator.SignalGeneratorType = val;
                    OnPropertyChanged("SignalGeneratorType");
                }
            }
        }
        /// <summary>
        /// Clamps to -60..20. The step test in IsValidAmplitude takes an integer modulo 1, which is
        /// always zero, so every clamped value is stored, fractional ones such as -12.5 included.
        /// </summary>
        public Decimal Amplitude
        {
            get
            {
                return _SignalGenerator.Amplitude;
            }
            set
            {
                Decimal val = value;

                if (val > CSignalGenerator.Amplitude_Max)
                    val = CSignalGenerator.Amplitude_Max;
                if (val < CSignalGenerator.Amplitude_Min)
                    val = CSignalGenerator.Amplitude_Min;

                if (IsValidAmplitude(val))
                {

                    _SignalGenerator.Amplitude = val;
                    OnPropertyChanged("Amplitude");
                }
            }
        }
        /// <summary>
        /// Clamps to 10..20000. The value must then lie on the grid 10, 110, 210, … or equal 20000
        /// exactly. Example: 210 is stored, 250 is dropped because (250 − 10) % 100 = 40, and 30000
        /// clamps to 20000 and is stored.
        /// </summary>
        public UInt16 SweepRate
        {
            get
            {
                return _SignalGenerator.SweepRate;
            }
            set
            {
                UInt16 val = value;

                if (val > CSignalGenerator.SweepRate_Max)
                    val = CSignalGenerator.SweepRate_Max;
                if (val < CSignalGenerator.SweepRate_Min)
                    val = CSignalGenerator.SweepRate_Min;

                if (IsValidSweepRate(val))
                {

                    _SignalGenerator.SweepRate = val;
                    OnPropertyChanged("SweepRate");
                }
            }
        }
        /// <summary>
        /// Clamps to 0..1, so any nonzero byte ends up stored as 1.
        /// </summary>
        public Byte SweepRepeat
        {
            get
            {
                return _SignalGenerator.SweepRepeat;
            }
            set
            {
                Byte val = value;

                if (val > CSignalGenerator.SweepRepeat_Max)
                    val = CSignalGenerator.SweepRepeat_Max;
                if (val < CSignalGenerator.SweepRepeat_Min)
                    val = CSignalGenerator.SweepRepeat_Min;

                if (IsValidSweepRepeat(val))
                {

                    _SignalGenerator.SweepRepeat = val;
                    OnPropertyChanged("SweepRepeat");
                }
            }
        }
        /// <summary>
        /// Values above ID_Max (4294967000) clamp to it. The step is 1, so every clamped value
        /// passes and this setter never rejects an ID.
        /// </summary>
        public UInt32 ID
        {
            get
            {
                return _SignalGenerator.ID;
            }
            set
            {
                UInt32 val = value;

                if (val > CSignalGenerator.ID_Max)
                    val = CSignalGenerator.ID_Max;
                if (val < CSignalGenerator.ID_Min)
                    val = CSignalGenerator.ID_Min;

                if (IsValidID(val))
                {

                    _SignalGenerator.ID = val;
                    OnPropertyChanged("ID");
                }
            }
        }
        /// <summary>
        /// There is no clamp here. IsValidEnable accepts only 0, 1 and 2, so any larger byte is
        /// ignored without a notification.
        /// </summary>
        public Byte Enable
        {
            get
            {
                return _SignalGenerator.Enable;
            }
            set
            {
                if (IsValidEnable(value))
                {
                    // The value 2 is a toggle command, not a stored state: from 0 it adds 1, and
                    // from anything else it subtracts 1. The stored value is only ever written
                    // here, starting from the struct's 0, so it stays 0 or 1 and 2 flips it.
                    // PropertyChanged fires for every accepted value, including a rewrite of the
                    // current one.
                    if (value == CSignalGenerator.Enable_Max)
                    {
                        if (_SignalGenerator.Enable == CSignalGenerator.Enable_Min)
                            _SignalGenerator.Enable += CSignalGenerator.Enable_Increment;
                        else
                            _SignalGenerator.Enable -= CSignalGenerator.Enable_Increment;
                    }
                    else
                    {
                        _SignalGenerator.Enable = value;
                    }
                    OnPropertyChanged("Enable");
                }
            }
        }
        /// <summary>
        /// Clamps to 20..22000. The value must then be 20 plus a multiple of 100, or exactly 22000.
        /// Example: 1020 passes; 1000 fails because (1000 − 20) % 100 = 80 and is dropped; 0 clamps
        /// up to 20 and passes.
        /// </summary>
        public UInt16 SweepEndFrequency
        {
            get
            {
                return _SignalGenerator.SweepEndFrequency;
            }
            set
            {
                UInt16 val = value;

                if (val > CSignalGenerator.SweepEndFrequency_Max)
                    val = CSignalGenerator.SweepEndFrequency_Max;
                if (val < CSignalGenerator.SweepEndFrequency_Min)
                    val = CSignalGenerator.SweepEndFrequency_Min;

                if (IsValidSweepEndFrequency(val))
                {

                    _SignalGenerator.SweepEndFrequency = val;
                    OnPropertyChanged("SweepEndFrequency");
                }
            }
        }
        /// <summary>
        /// Uses the same rule with a lower bound of 1, so the accepted values are 1, 101, 201, …
        /// and 22000. Example: 100 is dropped because (100 − 1) % 100 = 99.
        /// </summary>
        public UInt16 SweepIncrementFrequency
        {
            get
            {
                return _SignalGenerator.SweepIncrementFrequency;
            }
            set
            {
                UInt16 val = value;

                if (val > CSignalGenerator.SweepIncrementFrequency_Max)
                    val = CSignalGenerator.SweepIncrementFrequency_Max;
                if (val < CSignalGenerator.SweepIncrementFrequency_Min)
                    val = CSignalGenerator.SweepIncrementFrequency_Min;

                if (IsValidSweepIncrementFrequency(val))
                {

                    _SignalGenerator.SweepIncrementFrequency = val;
                    OnPropertyChanged("SweepIncrementFrequency");
                }
            }
        }
        /// <summary>
        /// Follows the same 20-based, 100-step grid as SweepEndFrequency. Nothing here ties the two
        /// together, so a start above the end is accepted.
        /// </summary>
        public UInt16 SweepStartFrequency
        {
            get
            {
                return _SignalGenerator.SweepStartFrequency;
            }
            set
            {
                UInt16 val = value;

                if (val > CSignalGenerator.SweepStartFrequency_Max)
                    val = CSignalGenerator.SweepStartFrequency_Max;
                if (val < CSignalGenerator.SweepStartFrequency_Min)
                    val = CSignalGenerator.SweepStartFrequency_Min;

                if (IsValidSweepStartFrequency(val))
                {

                    _SignalGenerator.SweepStartFrequency = val;
                    OnPropertyChanged("SweepStartFrequency");
                }
            }
        }
        
        /// <summary>
        /// Unlike the other properties, assignment here is not validated, raises no
        /// PropertyChanged, and stores the given value unchecked.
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

        /// <summary>
        /// These bounds are used twice: the setter clamps to them, and IsValidFrequency checks them
        /// again after scaling by 1000.
        /// </summary>
        public static Decimal Frequency_Max
        {
            get
            {
                return 20000.00M;
            }
        }
        public static Decimal Frequency_Min
        {
            get
            {
                return 20.00M;
            }
        }
        public static Decimal Frequency_Default
        {
            get
            {
                return 1000.00M;
            }
        }
        /// <summary>
        /// IsValidFrequency scales this step by 1000 to the integer 10 and requires the scaled
        /// frequency to be a multiple of it.
        /// </summary>
        public static Decimal Frequency_Increment
        {
            get
            {
                return 0.01M;
            }
        }
        public static Byte Frequency_Precision
        {
            get
            {
                return 2;
            }
        }
        public static Boolean Frequency_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 Frequency_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static String Frequency_Description
        {
            get
            {
                return "Frequency will set the frequency level.";
            }
        }

        /// <summary>
        /// GetValue and SetValue switch on these numbers as literal case values, so changing any
        /// *_PropertyID here needs the matching case changed in both switches.
        /// </summary>
        public static UInt32 Frequency_PropertyID
        {
            get
            {
                return 29;
            }
        }

        public static Byte SignalGeneratorType_Max
        {
            get
            {
                return 4;
            }
        }
        public static Byte SignalGeneratorType_Min
        {
            get
            {
                return 1;
            }
        }
        public static Byte SignalGeneratorType_Default
        {
            get
            {
                return 1;
            }
        }
        public static Byte SignalGeneratorType_Increment
        {
            get
            {
                return 1;
            }
        }
        public static Byte SignalGeneratorType_Precision
        {
            get
            {
                return 1;
            }
        }
        public static Boolean SignalGeneratorType_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 SignalGeneratorType_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static String SignalGeneratorType_Description
        {
            get
            {
                return "SignalGeneratorType will set the type of signal to generate. 1 = tone, 2 = white noise, 3 = pink noise, 4 = Swept Sine.";
            }
        }

        public static UInt32 SignalGeneratorType_PropertyID
        {
            get
            {
                return 80;
            }
        }

        public static Decimal Amplitude_Max
        {
            get
            {
                return 20.00M;
            }
        }
        public static Decimal Amplitude_Min
        {
            get
            {
                return -60.00M;
            }
        }
        public static Decimal Amplitude_Default
        {
            get
            {
                return 0.00M;
            }
        }
        public static Decimal Amplitude_Increment
        {
            get
            {
                return 1.00M;
            }
        }
        public static Byte Amplitude_Precision
        {
            get
            {
                return 2;
            }
        }
        public static Boolean Amplitude_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 Amplitude_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static String Amplitude_Description
        {
            get
            {
                return "Amplitude will set the level of the signal generated.";
            }
        }

        public static UInt32 Amplitude_PropertyID
        {
            get
            {
                return 81;
            }
        }

        public static UInt16 SweepRate_Max
        {
            get
            {
                return 20000;
            }
        }
        public static UInt16 SweepRate_Min
        {
            get
            {
                return 10;
            }
        }
        /// <summary>
        /// The default equals the minimum, so it is the first point of the 10 + 100·n grid and
        /// passes validation.
        /// </summary>
        public static UInt16 SweepRate_Default
        {
            get
            {
                return 10;
            }
        }
        public static UInt16 SweepRate_Increment
        {
            get
            {
                return 100;
            }
        }
        public static Byte SweepRate_Precision
        {
            get
            {
                return 1;
            }
        }
        public static Boolean SweepRate_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 SweepRate_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static String SweepRate_Description
        {
            get
            {
                return "SweepRate will set the rate in which the tone of the signal generator will increment during the sweep in ms.";
            }
        }

        public static UInt32 SweepRate_PropertyID
        {
            get
            {
                return 82;
            }
        }

        public static Byte SweepRepeat_Max
        {
            get
            {
                return 1;
            }
        }
        public static Byte SweepRepeat_Min
        {
            get
            {
                return 0;
            }
        }
        public static Byte SweepRepeat_Default
        {
            get
            {
                return 0;
            }
        }
        public static Byte SweepRepeat_Increment
        {
            get
            {
                return 1;
            }
        }
        public static Byte SweepRepeat_Precision
        {
            get
            {
                return 1;
            }
        }
        public static Boolean SweepRepeat_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 SweepRepeat_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static String SweepRepeat_Description
        {
            get
            {
                return @"SweepRepeat will state whether the sweep is to repeat. 0 = repeat off, 1 = repeat on.";
            }
        }

        public static UInt32 SweepRepeat_PropertyID
        {
            get
            {
                return 83;
            }
        }

        public static UInt32 ID_Max
        {
            get
            {
                return 4294967000;
            }
        }
        public static UInt32 ID_Min
        {
            get
            {
                return 0;
            }
        }
        public static UInt32 ID_Default
        {
            get
            {
                return 0;
            }
        }
        public static UInt32 ID_Increment
        {
            get
            {
                return 1;
            }
        }
        public static Byte ID_Precision
        {
            get
            {
                return 1;
            }
        }
        public static Boolean ID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 ID_ArrayCount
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

        public static UInt32 ID_PropertyID
        {
            get
            {
                return 154;
            }
        }

        /// <summary>
        /// Enable_Max also serves as the toggle command value in the Enable setter, so changing it
        /// changes which input toggles.
        /// </summary>
        public static Byte Enable_Max
        {
            get
            {
                return 2;
            }
        }
        public static Byte Enable_Min
        {
            get
            {
                return 0;
            }
        }
        public static Byte Enable_Default
        {
            get
            {
                return 0;
            }
        }
        public static Byte Enable_Increment
        {
            get
            {
                return 1;
            }
        }
        public static Byte Enable_Precision
        {
            get
            {
                return 1;
            }
        }
        public static Boolean Enable_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 Enable_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static String Enable_Description
        {
            get
            {
                return "Enable will enable the signal generator.";
            }
        }

        public static UInt32 Enable_PropertyID
        {
            get
            {
                return 65608;
            }
        }

        public static UInt16 SweepEndFrequency_Max
        {
            get
            {
                return 22000;
            }
        }
        public static UInt16 SweepEndFrequency_Min
        {
            get
            {
                return 20;
            }
        }
        /// <summary>
        /// The default 0 is below the minimum of 20. The setter therefore clamps it up to 20, which
        /// is on the grid, so after SetDefaultValues SweepEndFrequency is 20, not 0.
        /// </summary>
        public static UInt16 SweepEndFrequency_Default
        {
            get
            {
                return 0;
            }
        }
        public static UInt16 SweepEndFrequency_Increment
        {
            get
            {
                return 100;
            }
        }
        public static Byte SweepEndFrequency_Precision
        {
            get
            {
                return 1;
            }
        }
        public static Boolean SweepEndFrequency_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 SweepEndFrequency_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static String SweepEndFrequency_Description
        {
            get
            {
                return "SweepEndFrequency will set the frequency in which to end the sweep of the signal generator.";
            }
        }

        public static UInt32 SweepEndFrequency_PropertyID
        {
            get
            {
                return 65609;
            }
        }

        public static UInt16 SweepIncrementFrequency_Max
        {
            get
            {
                return 22000;
            }
        }
        public static UInt16 SweepIncrementFrequency_Min
        {
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// This default is also clamped: 0 is stored as 1, the lowest grid point.
        /// </summary>
        public static UInt16 SweepIncrementFrequency_Default
        {
            get
            {
                return 0;
            }
        }
        public static UInt16 SweepIncrementFrequency_Increment
        {
            get
            {
                return 100;
            }
        }
        public static Byte SweepIncrementFrequency_Precision
        {
            get
            {
                return 1;
            }
        }
        public static Boolean SweepIncrementFrequency_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 SweepIncrementFrequency_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static String SweepIncrementFrequency_Description
        {
            get
            {
                return "SweepIncrementFrequency will set the incremental steps the sweep of the signal generator will make.";
            }
        }

        public static UInt32 SweepIncrementFrequency_PropertyID
        {
            get
            {
                return 65610;
            }
        }

        public static UInt16 SweepStartFrequency_Max
        {
            get
            {
                return 22000;
            }
        }
        public static UInt16 SweepStartFrequency_Min
        {
            get
            {
                return 20;
            }
        }
        /// <summary>
        /// As with SweepEndFrequency_Default, 0 is clamped and stored as 20.
        /// </summary>
        public static UInt16 SweepStartFrequency_Default
        {
            get
            {
                return 0;
            }
        }
        public static UInt16 SweepStartFrequency_Increment
        {
            get
            {
                return 100;
            }
        }
        public static Byte SweepStartFrequency_Precision
        {
            get
            {
                return 1;
            }
        }
        public static Boolean SweepStartFrequency_ReadOnly
        {
            get
            {
                return true;
            }
        }
        public static UInt32 SweepStartFrequency_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static String SweepStartFrequency_Description
        {
            get
            {
                return "SweepStartFrequency will set the frequency in which to start the sweep of the signal generator.";
            }
        }

        public static UInt32 SweepStartFrequency_PropertyID
        {
            get
            {
                return 65611;
            }
        }

        #endregion

        #region ISignalGenerator implementation
        /// <summary>
        /// Writes every default through the setters, so clamping applies: the end, increment and
        /// start sweep frequencies end up as 20, 1 and 20 instead of their declared 0.
        /// Enable_Default 0 is stored as is, because only 2 toggles. The existing location object
        /// is reset in place, not replaced.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            this.Frequency = CSignalGenerator.Frequency_Default;
            this.SignalGeneratorType = CSignalGenerator.SignalGeneratorType_Default;
            this.Amplitude = CSignalGenerator.Amplitude_Default;
            this.SweepRate = CSignalGenerator.SweepRate_Default;
            this.SweepRepeat = CSignalGenerator.SweepRepeat_Default;
            this.ID = CSignalGenerator.ID_Default;
            this.Enable = CSignalGenerator.Enable_Default;
            this.SweepEndFrequency = CSignalGenerator.SweepEndFrequency_Default;
            this.SweepIncrementFrequency = CSignalGenerator.SweepIncrementFrequency_Default;
            this.SweepStartFrequency = CSignalGenerator.SweepStartFrequency_Default;
            this.LocationID.SetDefaultValues();
        }
        /// <summary>
        /// Copies field by field through the setters, so each value gets the same clamping and step
        /// checks, and each accepted one raises PropertyChanged. A source's stored Enable is always
        /// 0 or 1, so the toggle path is not taken. The ID is copied as well, and the location
        /// becomes a new CLocationID built from the source's location.
        /// </summary>
        public void SetValues(CSignalGenerator signalgenerator)
        {
            this.Frequency = signalgenerator.Frequency;
            this.SignalGeneratorType = signalgenerator.SignalGeneratorType;
            this.Amplitude = signalgenerator.Amplitude;
            this.SweepRate = signalgenerator.SweepRate;
            this.SweepRepeat = signalgenerator.SweepRepeat;
            this.ID = signalgenerator.ID;
            this.Enable = signalgenerator.Enable;
            this.SweepEndFrequency = signalgenerator.SweepEndFrequency;
            this.SweepIncrementFrequency = signalgenerator.SweepIncrementFrequency;
            this.SweepStartFrequency = signalgenerator.SweepStartFrequency;
            this.LocationID = new CLocationID(signalgenerator.LocationID);
        }

        /// <summary>
        /// Compares the raw struct fields and then the location. A null or non-CSignalGenerator
        /// other fails the `is` test before any cast happens.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is CSignalGenerator &&
                this._SignalGenerator.Frequency == ((CSignalGenerator)other)._SignalGenerator.Frequency &&
                this._SignalGenerator.SignalGeneratorType == ((CSignalGenerator)other)._SignalGenerator.SignalGeneratorType &&
                this._SignalGenerator.Amplitude == ((CSignalGenerator)other)._SignalGenerator.Amplitude &&
                this._SignalGenerator.SweepRate == ((CSignalGenerator)other)._SignalGenerator.SweepRate &&
                this._SignalGenerator.SweepRepeat == ((CSignalGenerator)other)._SignalGenerator.SweepRepeat &&
                this._SignalGenerator.ID == ((CSignalGenerator)other)._SignalGenerator.ID &&
                this._SignalGenerator.Enable == ((CSignalGenerator)other)._SignalGenerator.Enable &&
                this._SignalGenerator.SweepEndFrequency == ((CSignalGenerator)other)._SignalGenerator.SweepEndFrequency &&
                this._SignalGenerator.SweepIncrementFrequency == ((CSignalGenerator)other)._SignalGenerator.SweepIncrementFrequency &&
                this._SignalGenerator.SweepStartFrequency == ((CSignalGenerator)other)._SignalGenerator.SweepStartFrequency &&
                _LocationID.Equals(((CSignalGenerator)other)._LocationID);
        }
        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Joins the per-field checks with ||, so it returns true when at least one stored field
        /// passes its check and false only when all of them fail.
        /// </summary>
        public virtual Boolean IsValid()
        {
            return IsValidFrequency(this._SignalGenerator.Frequency) ||
                IsValidSignalGeneratorType(this._SignalGenerator.SignalGeneratorType) ||
                IsValidAmplitude(this._SignalGenerator.Amplitude) ||
                IsValidSweepRate(this._SignalGenerator.SweepRate) ||
                IsValidSweepRepeat(this._SignalGenerator.SweepRepeat) ||
                IsValidID(this._SignalGenerator.ID) ||
                IsValidEnable(this._SignalGenerator.Enable) ||
                IsValidSweepEndFrequency(this._SignalGenerator.SweepEndFrequency) ||
                IsValidSweepIncrementFrequency(this._SignalGenerator.SweepIncrementFrequency) ||
                IsValidSweepStartFrequency(this._SignalGenerator.SweepStartFrequency);
        }
        /// <summary>
        /// Writes the fields in struct order into one flat byte array and appends the location's
        /// own serialized payload. Offsets: Frequency 0–15, type 16, Amplitude 17–32, SweepRate
        /// 33–34, SweepRepeat 35, ID 36–39, Enable 40, SweepEnd 41–42, SweepIncrement 43–44,
        /// SweepStart 45–46, location from 47. SetPayloadData reads the same offsets.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            Boolean retVal = true;
            // The payload is initialized before the try block, so the out parameter is assigned
            // even when serialization fails.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.SignalGenerator, 3);
            try
            {
                C1Packet.SPayload locationIDPayload;
                this._LocationID.GetPayloadData(out locationIDPayload);
                UInt32 index = 0;

                // 47 fixed bytes plus the location payload's length. The two 16-byte slots match a
                // decimal's width, but only 4 float bytes are written into each.
                UInt32 arraySize = 16 + 1 + 16 + 2 + 1 + 4 + 1 + 2 + 2 + 2 + locationIDPayload.Header.PayloadLength;
                payload.Payload = new byte[arraySize];

                // Frequency is narrowed to float and written in machine byte order (little-endian
                // on common platforms) into bytes 0–3. Bytes 4–15 stay zero from the array
                // allocation.
                BitConverter.GetBytes((float)this._SignalGenerator.Frequency).CopyTo(payload.Payload, index);
                index += 16;

                // The type byte sits at offset 16, directly after the Frequency slot.
                payload.Payload[index++] = this._SignalGenerator.SignalGeneratorType;
                // Amplitude's float takes bytes 17–20 of its 16-byte slot at 17–32.
                BitConverter.GetBytes((float)this._SignalGenerator.Amplitude).CopyTo(payload.Payload, index);
                index += 16;

                // SweepRate takes 2 bytes at offsets 33–34.
                BitConverter.GetBytes(this._SignalGenerator.SweepRate).CopyTo(payload.Payload, index);
                index += 2;

                // SweepRepeat is at 35 and the 4-byte ID follows at 36–39.
                payload.Payload[index++] = this._SignalGenerator.SweepRepeat;
                BitConverter.GetBytes(this._SignalGenerator.ID).CopyTo(payload.Payload, index);
                index += 4;

                // Enable is at 40 and the three 2-byte sweep frequencies follow at 41, 43 and 45.
                payload.Payload[index++] = this._SignalGenerator.Enable;
                BitConverter.GetBytes(this._SignalGenerator.SweepEndFrequency).CopyTo(payload.Payload, index);
                index += 2;

                BitConverter.GetBytes(this._SignalGenerator.SweepIncrementFrequency).CopyTo(payload.Payload, index);
                index += 2;

                BitConverter.GetBytes(this._SignalGenerator.SweepStartFrequency).CopyTo(payload.Payload, index);
                index += 2;

                // The location section starts at offset 47.
                C1Packet.PayloadToByteArray(locationIDPayload).CopyTo(payload.Payload, index);
                index += locationIDPayload.Header.PayloadLength;

                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception, for example location bytes that do not fit the space reserved for
                // them, is reported as false instead of being thrown.
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Reads the layout written by GetPayloadData and assigns each field through its setter, so
        /// received data is clamped and step-checked. isCopy keeps this object's ID and location
        /// while still stepping over their bytes. When sendNotifications is false, the per-field
        /// events are muted and a single "SignalGenerator" change is raised at the end. A payload
        /// of any other type returns false and changes nothing.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false, Boolean sendNotifications = true)
        {
            Boolean retVal = true;
            if (payload.Header.PayloadType == (UInt32)Constants.EPayloadType.SignalGenerator)
            {
                try
                {
                    // The flag is shared instance state, so muting it must be undone on both the
                    // success path and the failure path.
                    if (!sendNotifications)
                        _SendNotification = false;

                    UInt32 index = 0;

                    // The value is read back as a float and widened to decimal. The setter then
                    // clamps and validates it, so a received frequency off the 0.01 grid is
                    // dropped and the old value stays.
                    Frequency = (Decimal)BitConverter.ToSingle(payload.Payload, (Int32)index);
                    index += 16;

                    SignalGeneratorType = payload.Payload[index++];
                    Amplitude = (Decimal)BitConverter.ToSingle(payload.Payload, (Int32)index);
                    index += 16;

                    SweepRate = BitConverter.ToUInt16(payload.Payload, (Int32)index);
                    index += 2;

                    SweepRepeat = payload.Payload[index++];
                    // The index moves past the ID bytes in both cases, so later offsets stay
                    // aligned.
                    if (!isCopy)
                    {
                        this.ID = BitConverter.ToUInt32(payload.Payload, (Int32)index);
                    }
                    index += 4;

                    // Enable goes through the toggle logic, so a received 2 flips the current
                    // state instead of storing 2.
                    Enable = payload.Payload[index++];
                    SweepEndFrequency = BitConverter.ToUInt16(payload.Payload, (Int32)index);
                    index += 2;

                    SweepIncrementFrequency = BitConverter.ToUInt16(payload.Payload, (Int32)index);
                    index += 2;

                    SweepStartFrequency = BitConverter.ToUInt16(payload.Payload, (Int32)index);
                    index += 2;
                    // The location section is parsed even when isCopy is true, but it is only
                    // applied when isCopy is false.
                    C1Packet.SPayload locationIDPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    if (!isCopy)
                    {
                        // Passes the same flags on to the location's own parser.
                        this.LocationID.SetPayloadData(locationIDPayload, isCopy, sendNotifications);
                    }

                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        // One aggregate notification replaces the muted per-field ones, and it is
                        // raised only on success.
                        this.OnPropertyChanged("SignalGenerator");
                    }
                }
                catch
                {
                    // Fields assigned before the failure keep their new values; only the
                    // notification flag is restored.
                    if (!sendNotifications)
                        _SendNotification = true;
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
        /// Builds this object's location as the given parent path plus one node for itself carrying
        /// the current ID, so ID must be set before this call. Example: a two-node parent path
        /// gives a three-node location with Count 3. With addNode false nothing changes. A null
        /// nodes array throws on nodes.Length.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, Boolean addNode = true)
        {
            if (addNode)
            {
                CIDNode lastNode = new CIDNode();
                lastNode.ObjectID = this.ID;
                lastNode.Type = (ushort)Constants.EObjects.SignalGenerator; //CSignalGenerator = 20
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (Int32 x = 0; x < nodes.Length; x++)
                {
                    newNodes[x] = nodes[x];
                }
                newNodes[newNodes.Length - 1] = lastNode;
                // VersionNumber, Count and IDNode are set before serializing, so the TotalSize
                // taken from the payload length matches the new path. Count is a byte, so a path
                // longer than 255 nodes would wrap.
                this.LocationID.VersionNumber = 1;
                this.LocationID.Count = (byte)newNodes.Length;
                this.LocationID.IDNode = newNodes;
                C1Packet.SPayload payload;
                this.LocationID.GetPayloadData(out payload);
                this.LocationID.TotalSize = payload.Header.PayloadLength;
            }
        }
        /// <summary>
        /// Treats this object's path as a prefix of the requested path. Example with own path [A,
        /// B, S]: [A, B, S] returns this; [A, B, S, X] goes to GetLocalObjectFromChild, which
        /// returns null in this class; [A, B] or [A, C, S] returns null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            Object retVal = null;

            CLocationID l = this.LocationID;
            // A shorter request can never match, and this test also keeps x below locationid.Count
            // inside the loop.
            if (l.Count <= locationid.Count)
            {
                Boolean idOK = true;
                for (UInt16 x = 0; x < l.Count; x++)
                {
                    if (!l.IDNode[x].Equals(locationid.IDNode[x]))
                    {
                        idOK = false;
                        break;
                    }
                }

                if (idOK)
                {
                    if (locationid.Count > l.Count)
                    {
                        retVal = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        retVal = this;
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Uses the same prefix match as GetLocalObject. On an exact match it copies a
        /// CSignalGenerator's values in through SetValues, which also replaces this object's
        /// location with a copy of obj's. Any other obj type, a mismatch, or a longer path (the
        /// child hook returns false here) gives false.
        /// </summary>
        public virtual Boolean SetLocalObject(CLocationID locationid, Object obj)
        {
            Boolean retVal = false;

            CLocationID l = this.LocationID;
            if (l.Count <= locationid.Count)
            {
                Boolean idOK = true;
                for (UInt16 x = 0; x < l.Count; x++)
                {
                    if (!l.IDNode[x].Equals(locationid.IDNode[x]))
                    {
                        idOK = false;
                        break;
                    }
                }

                if (idOK)
                {
                    if (locationid.Count > l.Count)
                    {
                        retVal = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CSignalGenerator)
                        {
                            this.SetValues((CSignalGenerator)obj);
                            retVal = true;
                        }
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Answers only when the location resolves to a CSignalGenerator. The property ID picks a
        /// field by the *_PropertyID numbers, and the value is returned boxed in its own type:
        /// decimal, byte, ushort or uint. An unknown ID or an unresolved location yields null.
        /// </summary>
        public virtual Object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            Object retVal = null;
            Object localobj = this.GetLocalObject(locationid);
            if (localobj != null)
            {
                if (localobj is CSignalGenerator)
                {
                    switch (propertyid)
                    {
                        case 29:
                            retVal = this.Frequency;
                            break;
                        case 80:
                            retVal = this.SignalGeneratorType;
                            break;
                        case 81:
                            retVal = this.Amplitude;
                            break;
                        case 82:
                            retVal = this.SweepRate;
                            break;
                        case 83:
                            retVal = this.SweepRepeat;
                            break;
                        case 154:
                            retVal = this.ID;
                            break;
                        case 65608:
                            retVal = this.Enable;
                            break;
                        case 65609:
                            retVal = this.SweepEndFrequency;
                            break;
                        case 65610:
                            retVal = this.SweepIncrementFrequency;
                            break;
                        case 65611:
                            retVal = this.SweepStartFrequency;
                            break;
                    }
                }
            }

            return retVal;
        }
        /// <summary>
        /// Converts the boxed value to the property's type with Convert and assigns it through the
        /// setter, so clamping, step checks and the Enable toggle all apply. It returns true
        /// whenever the location resolves, even when the ID matches no case or the setter drops the
        /// value. A failed conversion, such as a non-numeric string or 300 for a byte, throws out
        /// of this method, since there is no catch.
        /// </summary>
        public virtual Boolean SetValue(CLocationID locationid, UInt32 propertyid, Object value)
        {
            Boolean retVal = false;

            Object localobj = this.GetLocalObject(locationid);
            if (localobj != null)
            {
                if (localobj is CSignalGenerator)
                {
                    switch (propertyid)
                    {
                        case 29:
                            Frequency = Convert.ToDecimal(value);
                            break;
                        case 80:
                            SignalGeneratorType = Convert.ToByte(value);
                            break;
                        case 81:
                            Amplitude = Convert.ToDecimal(value);
                            break;
                        case 82:
                            SweepRate = Convert.ToUInt16(value);
                            break;
                        case 83:
                            SweepRepeat = Convert.ToByte(value);
                            break;
                        case 154:
                            ID = Convert.ToUInt32(value);
                            break;
                        case 65608:
                            Enable = Convert.ToByte(value);
                            break;
                        case 65609:
                            SweepEndFrequency = Convert.ToUInt16(value);
                            break;
                        case 65610:
                            SweepIncrementFrequency = Convert.ToUInt16(value);
                            break;
                        case 65611:
                            SweepStartFrequency = Convert.ToUInt16(value);
                            break;
                    }
                    retVal = true;
                }
            }
            return retVal;
        }
        #endregion
        
        #region Validate Property Functions
        /// <summary>
        /// Scales the value and the bounds by 1000 and converts them to Int64, so the step test
        /// runs on integers. Example: 1000.01 becomes 1000010, a multiple of 10, and is valid;
        /// 1000.015 becomes 1000015, remainder 5, and is invalid.
        /// </summary>
        protected Boolean IsValidFrequency(Decimal frequency)
        {
            Boolean retVal = true;
            if (Convert.ToInt64(frequency * 1000.0M) < Convert.ToInt64(CSignalGenerator.Frequency_Min * 1000.0M) ||
                Convert.ToInt64(frequency * 1000.0M) > Convert.ToInt64(CSignalGenerator.Frequency_Max * 1000.0M))
            {
                retVal = false;
            }
            else if (Convert.ToInt64(frequency * 1000.0M) % Convert.ToInt64(CSignalGenerator.Frequency_Increment * 1000.0M) != 0 &&
                frequency != CSignalGenerator.Frequency_Max)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Shared pattern of the integer validators: reject values outside Min..Max, then require
        /// (value − Min) to be a multiple of Increment unless the value equals Max. Byte and ushort
        /// operands widen to int before the subtraction, and the range test has already ruled out
        /// values below Min. With Increment 1, every in-range type passes.
        /// </summary>
        protected Boolean IsValidSignalGeneratorType(Byte signalgeneratortype)
        {
            Boolean retVal = true;
            if (signalgeneratortype < CSignalGenerator.SignalGeneratorType_Min ||
                signalgeneratortype > CSignalGenerator.SignalGeneratorType_Max)
            {
                retVal = false;
            }
            else if ((signalgeneratortype - CSignalGenerator.SignalGeneratorType_Min) % CSignalGenerator.SignalGeneratorType_Increment != 0 &&
                signalgeneratortype != CSignalGenerator.SignalGeneratorType_Max)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// The range check uses the decimal directly. The cast to Int32 truncates, and any integer
        /// modulo 1 is 0, so the step branch never rejects.
        /// </summary>
        protected Boolean IsValidAmplitude(Decimal amplitude)
        {
            Boolean retVal = true;
            if (amplitude < CSignalGenerator.Amplitude_Min ||
                amplitude > CSignalGenerator.Amplitude_Max)
            {
                retVal = false;
            }
            else if (((Int32)amplitude - -60) % 1 != 0 &&
                amplitude != CSignalGenerator.Amplitude_Max)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Accepted values are the grid 10, 110, …, 19910, plus 20000 through the Max exemption,
        /// since (20000 − 10) % 100 = 90.
        /// </summary>
        protected Boolean IsValidSweepRate(UInt16 sweeprate)
        {
            Boolean retVal = true;
            if (sweeprate < CSignalGenerator.SweepRate_Min ||
                sweeprate > CSignalGenerator.SweepRate_Max)
            {
                retVal = false;
            }
            else if ((sweeprate - CSignalGenerator.SweepRate_Min) % CSignalGenerator.SweepRate_Increment != 0 &&
                sweeprate != CSignalGenerator.SweepRate_Max)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Only 0 and 1 pass.
        /// </summary>
        protected Boolean IsValidSweepRepeat(Byte sweeprepeat)
        {
            Boolean retVal = true;
            if (sweeprepeat < CSignalGenerator.SweepRepeat_Min ||
                sweeprepeat > CSignalGenerator.SweepRepeat_Max)
            {
                retVal = false;
            }
            else if ((sweeprepeat - CSignalGenerator.SweepRepeat_Min) % CSignalGenerator.SweepRepeat_Increment != 0 &&
                sweeprepeat != CSignalGenerator.SweepRepeat_Max)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// ID_Min is 0 and the step is 1, so only the upper bound can reject: any id above
        /// 4294967000 fails.
        /// </summary>
        protected Boolean IsValidID(UInt32 id)
        {
            Boolean retVal = true;
            if (id < CSignalGenerator.ID_Min ||
                id > CSignalGenerator.ID_Max)
            {
                retVal = false;
            }
            else if ((id - CSignalGenerator.ID_Min) % CSignalGenerator.ID_Increment != 0 &&
                id != CSignalGenerator.ID_Max)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Accepts 0, 1 and 2. The Enable setter relies on this to ignore larger bytes, because it
        /// does not clamp.
        /// </summary>
        protected Boolean IsValidEnable(Byte enable)
        {
            Boolean retVal = true;
            if (enable < CSignalGenerator.Enable_Min ||
                enable > CSignalGenerator.Enable_Max)
            {
                retVal = false;
            }
            else if ((enable - CSignalGenerator.Enable_Min) % CSignalGenerator.Enable_Increment != 0 &&
                enable != CSignalGenerator.Enable_Max)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Accepted values are the grid 20, 120, …, 21920, plus 22000 through the Max exemption,
        /// since (22000 − 20) % 100 = 80.
        /// </summary>
        protected Boolean IsValidSweepEndFrequency(UInt16 sweependfrequency)
        {
            Boolean retVal = true;
            if (sweependfrequency < CSignalGenerator.SweepEndFrequency_Min ||
                sweependfrequency > CSignalGenerator.SweepEndFrequency_Max)
            {
                retVal = false;
            }
            else if ((sweependfrequency - CSignalGenerator.SweepEndFrequency_Min) % CSignalGenerator.SweepEndFrequency_Increment != 0 &&
                sweependfrequency != CSignalGenerator.SweepEndFrequency_Max)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Accepted values are the grid 1, 101, …, 21901, plus 22000 through the Max exemption,
        /// since (22000 − 1) % 100 = 99.
        /// </summary>
        protected Boolean IsValidSweepIncrementFrequency(UInt16 sweepincrementfrequency)
        {
            Boolean retVal = true;
            if (sweepincrementfrequency < CSignalGenerator.SweepIncrementFrequency_Min ||
                sweepincrementfrequency > CSignalGenerator.SweepIncrementFrequency_Max)
            {
                retVal = false;
            }
            else if ((sweepincrementfrequency - CSignalGenerator.SweepIncrementFrequency_Min) % CSignalGenerator.SweepIncrementFrequency_Increment != 0 &&
                sweepincrementfrequency != CSignalGenerator.SweepIncrementFrequency_Max)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Uses the same grid as SweepEndFrequency: 20, 120, …, 21920 and 22000.
        /// </summary>
        protected Boolean IsValidSweepStartFrequency(UInt16 sweepstartfrequency)
        {
            Boolean retVal = true;
            if (sweepstartfrequency < CSignalGenerator.SweepStartFrequency_Min ||
                sweepstartfrequency > CSignalGenerator.SweepStartFrequency_Max)
            {
                retVal = false;
            }
            else if ((sweepstartfrequency - CSignalGenerator.SweepStartFrequency_Min) % CSignalGenerator.SweepStartFrequency_Increment != 0 &&
                sweepstartfrequency != CSignalGenerator.SweepStartFrequency_Max)
            {
                retVal = false;
            }
            return retVal;
        }

        #endregion

        #region CLocationID Functions
        /// <summary>
        /// Compares only the location path, not the settings; Equals compares both.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            Boolean retVal = true;
            retVal = _LocationID.Equals(other);
            return retVal;
        }
        #endregion

        #region CLocationID Child Functions
        /// <summary>
        /// Hook for a subclass that holds child objects; GetLocalObject calls it when the request
        /// extends past this object's own path. This class has no children, so such paths resolve
        /// to null.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            Object retVal = null;

            return retVal;
        }
        /// <summary>
        /// Counterpart used by SetLocalObject. It returns false here, so writes aimed below this
        /// object fail.
        /// </summary>
        protected virtual Boolean SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            Boolean retVal = false;

            return retVal;
        }
        #endregion

        #region INotifyPropertyChanged Members

        public virtual event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when there is a subscriber and _SendNotification is true;
        /// SetPayloadData clears that flag to batch updates. Setters call this after storing the
        /// value, so handlers already see the new value.
        /// </summary>
        protected virtual void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null && _SendNotification)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion


    }
}
