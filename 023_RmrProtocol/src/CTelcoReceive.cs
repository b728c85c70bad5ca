/*
 * Holds the settings of a telephone-line receive object and keeps each one inside a fixed range
 * and step. It converts those settings to and from RmrProtocol byte payloads, and it answers get
 * and set requests addressed by a location path plus a numeric property id. Every setter runs its
 * matching IsValid check, then stores the value and raises OnPropertyChanged only when the check
 * passes. The defaults, the copier, the deserializer and the property dispatcher all write through
 * these setters, so a rejected value is dropped silently on every path. Each instance owns a
 * CNoiseCancellation child, which is reset with the defaults, serialized after the telco fields,
 * and reached through one extra node that SetLocationNodes appends below this object's own path.
 * GetLocalObject, GetValue and SetValue all match requests against the LocationID that
 * SetLocationNodes builds.
 */
using System;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
    /// <summary>
    /// The CInput base class supplies several things: the leading block of every payload, the first
    /// part of IsValid and Equals, the hash code, the fallback for property ids not handled in the
    /// switches below, and the first search for child objects.
    /// </summary>
    public class CTelcoReceive : CInput, ITelcoReceive
    {
        /// <summary>
        /// Storage for all telco settings. GetPayloadData writes these fields one at a time in
        /// exactly this declaration order and SetPayloadData reads them back in the same order, so
        /// reordering fields here without changing both methods would shift every value on the
        /// wire.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct STelcoReceive
        {
            /// <summary>
            /// These four single-byte fields are the first bytes written after the base block; a
            /// freshly constructed object writes 0, 2, 1, 0 there.
            /// </summary>
            public byte        TelcoAdaptMode;
            public byte        AutoAnswerRings;
            public byte        RingerSelection;
            public byte        AutoDisconnect;
            /// <summary>
            /// Two bytes on the wire, written by BitConverter in host byte order; valid values run
            /// from 50 to 2000 in steps of 10.
            /// </summary>
            public UInt16      HookFlashDuration;
            public byte        RingCadence;
            public UInt16      RingOnTime;
            public UInt16      RingOffTime;
            /// <summary>
            /// Eight enable flags, one byte each, laid out contiguously in the payload; the toggle
            /// setters keep each stored flag at 0 or 1.
            /// </summary>
            public byte        AudibleConnectEnable;
            public byte        AutoAnswerEnable;
            public byte        ClearEffectEnable;
            public byte        EchoCancellationEnable;
            public byte        ReceiveBoostEnable;
            public byte        ReceiveReductionEnable;
            public byte        RingerEnable;
            public byte        TelcoLevelControlEnable;
            /// <summary>
            /// Five gain levels, each a four-byte float on the wire; the validators accept only
            /// multiples of 0.5 inside each level's range.
            /// </summary>
            public float       AudibleConnectLevel;
            public float       DialToneLevel;
            public float       DTMFLevel;
            public float       ReceiveBoostLevel;
            public float       RingerLevel;
            /// <summary>
            /// The two strings are not part of the fixed-size block: GetPayloadData wraps each in
            /// its own sub-payload, and SetPayloadData decodes each back from UTF-8.
            /// </summary>
            public string      LastNumberDialed;
            public string      LocalNumber;
        } // sizeof STelcoReceive

        /// <summary>
        /// A value-type field embedded in each instance, so two CTelcoReceive objects never share
        /// this storage; SetValues and the payload methods move the values field by field.
        /// </summary>
        STelcoReceive _TelcoReceive = new STelcoReceive();
        /// <summary>
        /// Child object owned by this instance. It is reset by SetDefaultValues, appended last to
        /// every payload, compared last in Equals, and addressed one location level below this
        /// object.
        /// </summary>
        private CNoiseCancellation _NoiseCancellation = new CNoiseCancellation();

        //---------------------------------------------------------------------
        // PUBLIC MEMBERS
        //---------------------------------------------------------------------

        public CTelcoReceive() : base()
        {
            // Before these assignments the struct's strings are null, which
            // IsValidLastNumberDialed and IsValidLocalNumber reject. Assigning empty strings
            // straight into the struct gives both fields valid values before any setter-based
            // initialisation runs.
            _TelcoReceive.LastNumberDialed = string.Empty;
            _TelcoReceive.LocalNumber = string.Empty;
            
            // Every telco field is reset through its setter, and the noise-cancellation child is
            // reset to its own defaults with ID 1.
            SetDefaultValues();
        } // CTelcoReceive

        /// <summary>
        /// Copy constructor: this() first applies all the defaults, then SetValues overwrites them
        /// with the source's values and copies the source child's values into this instance's own
        /// child.
        /// </summary>
        public CTelcoReceive(CTelcoReceive telcoreceive) : this()
        {
            SetValues(telcoreceive);
        }  // CTelcoReceive

        ~CTelcoReceive()
        {
        } // ~CTelcoReceive

        //---------------------------------------------------------------------
        // TelcoReceive PROPERTIES
        //---------------------------------------------------------------------

        public byte TelcoAdaptMode
        {
            get
            {
                return _TelcoReceive.TelcoAdaptMode;
            } // get

            set
            {
                // Every scalar setter follows this shape. A value outside the field's range or
                // step is ignored without an exception, and OnPropertyChanged fires only when the
                // value is stored. For example, assigning 5 here fails the 0 to 1 range test, so
                // the old mode stays in place and no notification is raised.
                if (IsValidTelcoAdaptMode(value))
                {
                    _TelcoReceive.TelcoAdaptMode = value;
                    OnPropertyChanged("TelcoAdaptMode");
                } // if
            } // set: TelcoAdaptMode
        } // TelcoAdaptMode

        /// <summary>
        /// Number of rings before auto-answer; only 2, 3 and 4 pass IsValidAutoAnswerRings, and 0,
        /// 1 or 5 are silently ignored.
        /// </summary>
        public byte AutoAnswerRings
        {
            get
            {
                return _TelcoReceive.AutoAnswerRings;
            } // get

            set
            {
                if (IsValidAutoAnswerRings(value))
                {
                    _TelcoReceive.AutoAnswerRings = value;
                    OnPropertyChanged("AutoAnswerRings");
                } // if
            } // set: AutoAnswerRings
        } // AutoAnswerRings

        /// <summary>
        /// Accepts 1 to 3; the default 1 is the lowest choice, so 0 is never a stored selection.
        /// </summary>
        public byte RingerSelection
        {
            get
            {
                return _TelcoReceive.RingerSelection;
            } // get

            set
            {
                if (IsValidRingerSelection(value))
                {
                    _TelcoReceive.RingerSelection = value;
                    OnPropertyChanged("RingerSelection");
                } // if
            } // set: RingerSelection
        } // RingerSelection

        /// <summary>
        /// Accepts 0 to 3; according to its description string, 3 combines modes 1 and 2.
        /// </summary>
        public byte AutoDisconnect
        {
            get
            {
                return _TelcoReceive.AutoDisconnect;
            } // get

            set
            {
                if (IsValidAutoDisconnect(value))
                {
                    _TelcoReceive.AutoDisconnect = value;
                    OnPropertyChanged("AutoDisconnect");
                } // if
            } // set: AutoDisconnect
        } // AutoDisconnect

        /// <summary>
        /// Milliseconds from 50 to 2000, on a grid of 10 counted from 50: 60 and 2000 pass, while
        /// 55 and 2010 are ignored.
        /// </summary>
        public UInt16 HookFlashDuration
        {
            get
            {
                return _TelcoReceive.HookFlashDuration;
            } // get

            set
            {
                if (IsValidHookFlashDuration(value))
                {
                    _TelcoReceive.HookFlashDuration = value;
                    OnPropertyChanged("HookFlashDuration");
                } // if
            } // set: HookFlashDuration
        } // HookFlashDuration

        /// <summary>
        /// 0 or 1; according to its description string, RingOnTime and RingOffTime supply the
        /// cadence when this holds 1.
        /// </summary>
        public byte RingCadence
        {
            get
            {
                return _TelcoReceive.RingCadence;
            } // get

            set
            {
                if (IsValidRingCadence(value))
                {
                    _TelcoReceive.RingCadence = value;
                    OnPropertyChanged("RingCadence");
                } // if
            } // set: RingCadence
        } // RingCadence

        /// <summary>
        /// 100 to 1020 in steps of 10 from 100; 1020 lies on that grid because 1020 - 100 = 920.
        /// </summary>
        public UInt16 RingOnTime
        {
            get
            {
                return _TelcoReceive.RingOnTime;
            } // get

            set
            {
                if (IsValidRingOnTime(value))
                {
                    _TelcoReceive.RingOnTime = value;
                    OnPropertyChanged("RingOnTime");
                } // if
            } // set: RingOnTime
        } // RingOnTime

        /// <summary>
        /// 80 to 1020 in steps of 10 from 80; 1020 - 80 = 940 is a multiple of 10, so the top value
        /// is on the grid here as well.
        /// </summary>
        public UInt16 RingOffTime
        {
            get
            {
                return _TelcoReceive.RingOffTime;
            } // get

            set
            {
                if (IsValidRingOffTime(value))
                {
                    _TelcoReceive.RingOffTime = value;
                    OnPropertyChanged("RingOffTime");
                } // if
            } // set: RingOffTime
        } // RingOffTime

        /// <summary>
        /// Each enable flag accepts 0, 1 and 2. A 2 is a toggle command and is never stored; only 0
        /// or 1 ends up in the struct.
        /// </summary>
        public byte AudibleConnectEnable
        {
            get
            {
                return _TelcoReceive.AudibleConnectEnable;
            } // get

            set
            {
                if (IsValidAudibleConnectEnable(value))
                {
                    // Toggle: a 2 flips the stored flag from 0 to 1 or from 1 to 0. Only 0 or 1 is
                    // ever stored here, so the decrement branch always yields 0. SetPayloadData
                    // and SetValue also go through this setter, so a received 2 flips the current
                    // state rather than setting a fixed one.
                    if (value == 2)
                    {
                        if (_TelcoReceive.AudibleConnectEnable == 0)
                            _TelcoReceive.AudibleConnectEnable++;
                        else
                            _TelcoReceive.AudibleConnectEnable--;
                    } // if
                    else
                        _TelcoReceive.AudibleConnectEnable = value;

                    // Raised after both the toggle and the plain branch, so listeners are notified
                    // even when a plain 0 or 1 equals the value already stored.
                    OnPropertyChanged("AudibleConnectEnable");
                } // if
            } // set: AudibleConnectEnable
        } // AudibleConnectEnable

        /// <summary>
        /// Same rule as AudibleConnectEnable: 0 and 1 are stored, 2 flips the current flag, and 3
        /// or more is ignored.
        /// </summary>
        public byte AutoAnswerEnable
        {
            get
            {
                return _TelcoReceive.AutoAnswerEnable;
            } // get

            set
            {
                if (IsValidAutoAnswerEnable(value))
                {
                    if (value == 2)
                    {
                        if (_TelcoReceive.AutoAnswerEnable == 0)
                            _TelcoReceive.AutoAnswerEnable++;
                        else
                            _TelcoReceive.AutoAnswerEnable--;
                    } // if
                    else
                        _TelcoReceive.AutoAnswerEnable = value;

                    OnPropertyChanged("AutoAnswerEnable");
                } // if
            } // set: AutoAnswerEnable
        } // AutoAnswerEnable

        /// <summary>
        /// Same toggle setter; sending 2 twice returns the flag to its starting value.
        /// </summary>
        public byte ClearEffectEnable
        {
            get
            {
                return _TelcoReceive.ClearEffectEnable;
            } // get

            set
            {
                if (IsValidClearEffectEnable(value))
                {
                    if (value == 2)
                    {
                        if (_TelcoReceive.ClearEffectEnable == 0)
                            _TelcoReceive.ClearEffectEnable++;
                        else
                            _TelcoReceive.ClearEffectEnable--;
                    } // if
                    else
                        _TelcoReceive.ClearEffectEnable = value;

                    OnPropertyChanged("ClearEffectEnable");
                } // if
            } // set: ClearEffectEnable
        } // ClearEffectEnable

        /// <summary>
        /// Same toggle setter; its description string documents 2 as a toggle used in commands.
        /// </summary>
        public byte EchoCancellationEnable
        {
            get
            {
                return _TelcoReceive.EchoCancellationEnable;
            } // get

            set
            {
                if (IsValidEchoCancellationEnable(value))
                {
                    if (value == 2)
                    {
                        if (_TelcoReceive.EchoCancellationEnable == 0)
                            _TelcoReceive.EchoCancellationEnable++;
                        else
                            _TelcoReceive.EchoCancellationEnable--;
                    } // if
                    else
                        _TelcoReceive.EchoCancellationEnable = value;

                    OnPropertyChanged("EchoCancellationEnable");
                } // if
            } // set: EchoCancellationEnable
        } // EchoCancellationEnable

        /// <summary>
        /// Same toggle setter; it is independent of ReceiveBoostLevel, which keeps its own value
        /// while the flag changes.
        /// </summary>
        public byte ReceiveBoostEnable
        {
            get
            {
                return _TelcoReceive.ReceiveBoostEnable;
            } // get

            set
            {
                if (IsValidReceiveBoostEnable(value))
                {
                    if (value == 2)
                    {
                        if (_TelcoReceive.ReceiveBoostEnable == 0)
                            _TelcoReceive.ReceiveBoostEnable++;
                        else
                            _TelcoReceive.ReceiveBoostEnable--;
                    } // if
                    else
                        _TelcoReceive.ReceiveBoostEnable = value;

                    OnPropertyChanged("ReceiveBoostEnable");
                } // if
            } // set: ReceiveBoostEnable
        } // ReceiveBoostEnable

        /// <summary>
        /// Same toggle setter with the 0, 1, 2 range.
        /// </summary>
        public byte ReceiveReductionEnable
        {
            get
            {
                return _TelcoReceive.ReceiveReductionEnable;
            } // get

            set
            {
                if (IsValidReceiveReductionEnable(value))
                {
                    if (value == 2)
                    {
                        if (_TelcoReceive.ReceiveReductionEnable == 0)
                            _TelcoReceive.ReceiveReductionEnable++;
                        else
                            _TelcoReceive.ReceiveReductionEnable--;
                    } // if
                    else
                        _TelcoReceive.ReceiveReductionEnable = value;

                    OnPropertyChanged("ReceiveReductionEnable");
                } // if
            } // set: ReceiveReductionEnable
        } // ReceiveReductionEnable

        /// <summary>
        /// Same toggle setter; RingerLevel and RingerSelection are stored separately and are not
        /// touched by it.
        /// </summary>
        public byte RingerEnable
        {
            get
            {
                return _TelcoReceive.RingerEnable;
            } // get

            set
            {
                if (IsValidRingerEnable(value))
                {
                    if (value == 2)
                    {
                        if (_TelcoReceive.RingerEnable == 0)
                            _TelcoReceive.RingerEnable++;
                        else
                            _TelcoReceive.RingerEnable--;
                    } // if
                    else
                        _TelcoReceive.RingerEnable = value;

                    OnPropertyChanged("RingerEnable");
                } // if
            } // set: RingerEnable
        } // RingerEnable

        /// <summary>
        /// Same toggle setter with the 0, 1, 2 range.
        /// </summary>
        public byte TelcoLevelControlEnable
        {
            get
            {
                return _TelcoReceive.TelcoLevelControlEnable;
            } // get

            set
            {
                if (IsValidTelcoLevelControlEnable(value))
                {
                    if (value == 2)
                    {
                        if (_TelcoReceive.TelcoLevelControlEnable == 0)
                            _TelcoReceive.TelcoLevelControlEnable++;
                        else
                            _TelcoReceive.TelcoLevelControlEnable--;
                    } // if
                    else
                        _TelcoReceive.TelcoLevelControlEnable = value;

                    OnPropertyChanged("TelcoLevelControlEnable");
                } // if
            } // set: TelcoLevelControlEnable
        } // TelcoLevelControlEnable

        /// <summary>
        /// Gain levels are validated in thousandths. The value is multiplied by 1000 and rounded to
        /// a long: 1.5 becomes 1500 and passes, while 1.25 becomes 1250, leaves a remainder of 250
        /// against 500, and is ignored.
        /// </summary>
        public float AudibleConnectLevel
        {
            get
            {
                return _TelcoReceive.AudibleConnectLevel;
            } // get

            set
            {
                if (IsValidAudibleConnectLevel(value))
                {
                    _TelcoReceive.AudibleConnectLevel = value;
                    OnPropertyChanged("AudibleConnectLevel");
                } // if
            } // set: AudibleConnectLevel
        } // AudibleConnectLevel

        /// <summary>
        /// Range -12 to 12 on the 0.5 grid; -12.5 becomes -12500, falls below -12000 and is
        /// ignored.
        /// </summary>
        public float DialToneLevel
        {
            get
            {
                return _TelcoReceive.DialToneLevel;
            } // get

            set
            {
                if (IsValidDialToneLevel(value))
                {
                    _TelcoReceive.DialToneLevel = value;
                    OnPropertyChanged("DialToneLevel");
                } // if
            } // set: DialToneLevel
        } // DialToneLevel

        /// <summary>
        /// Range -12 to 12 on the 0.5 grid, checked the same way as AudibleConnectLevel.
        /// </summary>
        public float DTMFLevel
        {
            get
            {
                return _TelcoReceive.DTMFLevel;
            } // get

            set
            {
                if (IsValidDTMFLevel(value))
                {
                    _TelcoReceive.DTMFLevel = value;
                    OnPropertyChanged("DTMFLevel");
                } // if
            } // set: DTMFLevel
        } // DTMFLevel

        /// <summary>
        /// Unlike the other levels, this one has a lower bound of 0: -0.5 gives -500, which is
        /// below 0 and is ignored.
        /// </summary>
        public float ReceiveBoostLevel
        {
            get
            {
                return _TelcoReceive.ReceiveBoostLevel;
            } // get

            set
            {
                if (IsValidReceiveBoostLevel(value))
                {
                    _TelcoReceive.ReceiveBoostLevel = value;
                    OnPropertyChanged("ReceiveBoostLevel");
                } // if
            } // set: ReceiveBoostLevel
        } // ReceiveBoostLevel

        /// <summary>
        /// Range -12 to 12 on the 0.5 grid, checked the same way as the other levels.
        /// </summary>
        public float RingerLevel
        {
            get
            {
                return _TelcoReceive.RingerLevel;
            } // get

            set
            {
                if (IsValidRingerLevel(value))
                {
                    _TelcoReceive.RingerLevel = value;
                    OnPropertyChanged("RingerLevel");
                } // if
            } // set: RingerLevel
        } // RingerLevel

        /// <summary>
        /// Accepts any non-null string of at most 45 characters, including the empty string. Null
        /// or a 46-character string leaves the previous value unchanged.
        /// </summary>
        public string LastNumberDialed
        {
            get
            {
                return _TelcoReceive.LastNumberDialed;
            } // get

            set
            {
                if (IsValidLastNumberDialed(value))
                {
                    _TelcoReceive.LastNumberDialed = value;
                    OnPropertyChanged("LastNumberDialed");
                } // if
            } // set: LastNumberDialed
        } // LastNumberDialed

        /// <summary>
        /// Same rule with a 16-character limit; a 17-character number is ignored and the old one
        /// kept.
        /// </summary>
        public string LocalNumber
        {
            get
            {
                return _TelcoReceive.LocalNumber;
            } // get

            set
            {
                if (IsValidLocalNumber(value))
                {    
                    _TelcoReceive.LocalNumber = value;
                    OnPropertyChanged("LocalNumber");
                } // if
            } // set: LocalNumber
        } // LocalNumber


        /// <summary>
        /// Replaces the child object itself, with no validation and no OnPropertyChanged. Payloads,
        /// Equals and location lookups then use the newly assigned object.
        /// </summary>
        public CNoiseCancellation NoiseCancellation
        {
            get
            {
                return _NoiseCancellation;
            }

            set
            {
                _NoiseCancellation = value;
            }
        } // NoiseCancellation

        //---------------------------------------------------------------------
        // TelcoReceive READ ONLY ATTRIBUTES
        //---------------------------------------------------------------------

        public static byte TelcoAdaptMode_Max       { get { return 1; } } // TelcoAdaptMode_Max
        /// <summary>
        /// Each property has a block of static descriptors. Min, Max, Default and Increment repeat
        /// the literals hard-coded in the matching IsValid method and in SetDefaultValues, so
        /// changing a range means editing all three places.
        /// </summary>
        public static byte TelcoAdaptMode_Min       { get { return 0; } } // TelcoAdaptMode_Min
        public static byte TelcoAdaptMode_Default   { get { return 0; } } // TelcoAdaptMode_Default
        public static byte TelcoAdaptMode_Increment { get { return 0x1; } } // TelcoAdaptMode_Increment
        public static byte TelcoAdaptMode_Precision { get { return 0x1; } } // TelcoAdaptMode_Precision
        public static bool TelcoAdaptMode_ReadOnly  { get { return false; } } // TelcoAdaptMode_ReadOnly
        public static uint TelcoAdaptMode_ArrayCount{ get { return 0; } } // TelcoAdaptMode_ArrayCount
        public static string TelcoAdaptMode_Description { get { return "TelcoAdaptMode will set the type of telco adapt mode. 0 = auto, 1 = burst."; } } // TelcoAdaptMode_Description
        /// <summary>
        /// GetValue and SetValue switch on this PropertyID using the same numeric literals, so a
        /// new id has to be added in both switches as well as here.
        /// </summary>
        public static uint TelcoAdaptMode_PropertyID { get { return 0x13; } } // TelcoAdaptMode_PropertyID

        public static byte AutoAnswerRings_Max       { get { return 4; } } // AutoAnswerRings_Max
        public static byte AutoAnswerRings_Min       { get { return 2; } } // AutoAnswerRings_Min
        /// <summary>
        /// Default equals Min here, and SetDefaultValues assigns the same 2.
        /// </summary>
        public static byte AutoAnswerRings_Default   { get { return 2; } } // AutoAnswerRings_Default
        public static byte AutoAnswerRings_Increment { get { return 0x1; } } // AutoAnswerRings_Increment
        public static byte AutoAnswerRings_Precision { get { return 0x1; } } // AutoAnswerRings_Precision
        public static bool AutoAnswerRings_ReadOnly  { get { return false; } } // AutoAnswerRings_ReadOnly
        public static uint AutoAnswerRings_ArrayCount{ get { return 0; } } // AutoAnswerRings_ArrayCount
        public static string AutoAnswerRings_Description { get { return "AutoAnswerRings set the number of rings before the call will be answered automatically."; } } // AutoAnswerRings_Description
        /// <summary>
        /// The PropertyIDs of the first eight properties are single-byte numbers from 0x13 to 0x1C;
        /// the enable flags, levels and strings use ids from 0x1000D to 0x1001B.
        /// </summary>
        public static uint AutoAnswerRings_PropertyID { get { return 0x14; } } // AutoAnswerRings_PropertyID

        public static byte RingerSelection_Max       { get { return 3; } } // RingerSelection_Max
        public static byte RingerSelection_Min       { get { return 1; } } // RingerSelection_Min
        /// <summary>
        /// Default 1 matches the literal that SetDefaultValues assigns.
        /// </summary>
        public static byte RingerSelection_Default   { get { return 1; } } // RingerSelection_Default
        public static byte RingerSelection_Increment { get { return 0x1; } } // RingerSelection_Increment
        public static byte RingerSelection_Precision { get { return 0x1; } } // RingerSelection_Precision
        public static bool RingerSelection_ReadOnly  { get { return false; } } // RingerSelection_ReadOnly
        public static uint RingerSelection_ArrayCount{ get { return 0; } } // RingerSelection_ArrayCount
        public static string RingerSelection_Description { get { return "RingerSelection will set the ring tone for receiving calls."; } } // RingerSelection_Description
        public static uint RingerSelection_PropertyID { get { return 0x15; } } // RingerSelection_PropertyID

        /// <summary>
        /// Max 3 is the highest mode that IsValidAutoDisconnect accepts.
        /// </summary>
        public static byte AutoDisconnect_Max       { get { return 3; } } // AutoDisconnect_Max
        public static byte AutoDisconnect_Min       { get { return 0; } } // AutoDisconnect_Min
        public static byte AutoDisconnect_Default   { get { return 0; } } // AutoDisconnect_Default
        public static byte AutoDisconnect_Increment { get { return 0x1; } } // AutoDisconnect_Increment
        public static byte AutoDisconnect_Precision { get { return 0x1; } } // AutoDisconnect_Precision
        public static bool AutoDisconnect_ReadOnly  { get { return false; } } // AutoDisconnect_ReadOnly
        public static uint AutoDisconnect_ArrayCount{ get { return 0; } } // AutoDisconnect_ArrayCount
        public static string AutoDisconnect_Description { get { return "AutoDisconnect will set the state of when to disconnect the call. 0 = off, 1 = loop drop, 2 = call progress, 3 = both."; } } // AutoDisconnect_Description
        public static uint AutoDisconnect_PropertyID { get { return 0x16; } } // AutoDisconnect_PropertyID

        public static UInt16 HookFlashDuration_Max       { get { return 2000; } } // HookFlashDuration_Max
        public static UInt16 HookFlashDuration_Min       { get { return 50; } } // HookFlashDuration_Min
        public static UInt16 HookFlashDuration_Default   { get { return 50; } } // HookFlashDuration_Default
        /// <summary>
        /// Increment 0xA is the step of 10 that IsValidHookFlashDuration enforces, counted from the
        /// Min of 50.
        /// </summary>
        public static UInt16 HookFlashDuration_Increment { get { return 0xA; } } // HookFlashDuration_Increment
        public static byte HookFlashDuration_Precision { get { return 0x1; } } // HookFlashDuration_Precision
        public static bool HookFlashDuration_ReadOnly  { get { return false; } } // HookFlashDuration_ReadOnly
        public static uint HookFlashDuration_ArrayCount{ get { return 0; } } // HookFlashDuration_ArrayCount
        public static string HookFlashDuration_Description { get { return "HookFlashDuration will set the time of the hook flash in milliseconds."; } } // HookFlashDuration_Description
        public static uint HookFlashDuration_PropertyID { get { return 0x17; } } // HookFlashDuration_PropertyID

        public static byte RingCadence_Max       { get { return 1; } } // RingCadence_Max
        public static byte RingCadence_Min       { get { return 0; } } // RingCadence_Min
        /// <summary>
        /// Default 0 matches SetDefaultValues.
        /// </summary>
        public static byte RingCadence_Default   { get { return 0; } } // RingCadence_Default
        public static byte RingCadence_Increment { get { return 0x1; } } // RingCadence_Increment
        public static byte RingCadence_Precision { get { return 0x1; } } // RingCadence_Precision
        public static bool RingCadence_ReadOnly  { get { return false; } } // RingCadence_ReadOnly
        public static uint RingCadence_ArrayCount{ get { return 0; } } // RingCadence_ArrayCount
        public static string RingCadence_Description { get { return "RingCadence will set the ring cadence. 0 = standard, 1 = custom. If set to custom, use RingOnTime and RingOffTime to manually set the cadence."; } } // RingCadence_Description
        public static uint RingCadence_PropertyID { get { return 0x1A; } } // RingCadence_PropertyID

        /// <summary>
        /// RingOnTime and RingOffTime share the Max of 1020 but have different Min values (100 and
        /// 80), so their grids start at different points.
        /// </summary>
        public static UInt16 RingOnTime_Max       { get { return 1020; } } // RingOnTime_Max
        public static UInt16 RingOnTime_Min       { get { return 100; } } // RingOnTime_Min
        public static UInt16 RingOnTime_Default   { get { return 100; } } // RingOnTime_Default
        public static UInt16 RingOnTime_Increment { get { return 0xA; } } // RingOnTime_Increment
        public static byte RingOnTime_Precision { get { return 0x1; } } // RingOnTime_Precision
        public static bool RingOnTime_ReadOnly  { get { return false; } } // RingOnTime_ReadOnly
        public static uint RingOnTime_ArrayCount{ get { return 0; } } // RingOnTime_ArrayCount
        public static string RingOnTime_Description { get { return "RingOnTime will set the custom time in ms that the ring of an incoming call will last."; } } // RingOnTime_Description
        public static uint RingOnTime_PropertyID { get { return 0x1B; } } // RingOnTime_PropertyID

        public static UInt16 RingOffTime_Max       { get { return 1020; } } // RingOffTime_Max
        public static UInt16 RingOffTime_Min       { get { return 80; } } // RingOffTime_Min
        public static UInt16 RingOffTime_Default   { get { return 80; } } // RingOffTime_Default
        public static UInt16 RingOffTime_Increment { get { return 0xA; } } // RingOffTime_Increment
        public static byte RingOffTime_Precision { get { return 0x1; } } // RingOffTime_Precision
        public static bool RingOffTime_ReadOnly  { get { return false; } } // RingOffTime_ReadOnly
        public static uint RingOffTime_ArrayCount{ get { return 0; } } // RingOffTime_ArrayCount
        public static string RingOffTime_Description { get { return "RingOffTime will set the custom time in ms that the pause inbetween rings will last."; } } // RingOffTime_Description
        public static uint RingOffTime_PropertyID { get { return 0x1C; } } // RingOffTime_PropertyID

        /// <summary>
        /// Max is 2 because the toggle command is a legal input, even though only 0 and 1 are ever
        /// stored.
        /// </summary>
        public static byte AudibleConnectEnable_Max       { get { return 2; } } // AudibleConnectEnable_Max
        public static byte AudibleConnectEnable_Min       { get { return 0; } } // AudibleConnectEnable_Min
        /// <summary>
        /// Default 0, not 2, because SetDefaultValues assigns through the setter, where 2 would
        /// toggle instead of set.
        /// </summary>
        public static byte AudibleConnectEnable_Default   { get { return 0; } } // AudibleConnectEnable_Default
        public static byte AudibleConnectEnable_Increment { get { return 0x1; } } // AudibleConnectEnable_Increment
        public static byte AudibleConnectEnable_Precision { get { return 0x1; } } // AudibleConnectEnable_Precision
        public static bool AudibleConnectEnable_ReadOnly  { get { return false; } } // AudibleConnectEnable_ReadOnly
        public static uint AudibleConnectEnable_ArrayCount{ get { return 0; } } // AudibleConnectEnable_ArrayCount
        public static string AudibleConnectEnable_Description { get { return "AudibleConnectEnable will turn on or off the audible indication that a call has connected or disconnected."; } } // AudibleConnectEnable_Description
        /// <summary>
        /// Written in lowercase hex here; it is the same value as the 0x1000D case label in
        /// GetValue and SetValue.
        /// </summary>
        public static uint AudibleConnectEnable_PropertyID { get { return 0x1000d; } } // AudibleConnectEnable_PropertyID

        public static byte AutoAnswerEnable_Max       { get { return 2; } } // AutoAnswerEnable_Max
        public static byte AutoAnswerEnable_Min       { get { return 0; } } // AutoAnswerEnable_Min
        public static byte AutoAnswerEnable_Default   { get { return 0; } } // AutoAnswerEnable_Default
        public static byte AutoAnswerEnable_Increment { get { return 0x1; } } // AutoAnswerEnable_Increment
        public static byte AutoAnswerEnable_Precision { get { return 0x1; } } // AutoAnswerEnable_Precision
        public static bool AutoAnswerEnable_ReadOnly  { get { return false; } } // AutoAnswerEnable_ReadOnly
        public static uint AutoAnswerEnable_ArrayCount{ get { return 0; } } // AutoAnswerEnable_ArrayCount
        public static string AutoAnswerEnable_Description { get { return "AutoAnswerEnable will turn on or off the auto answer feature."; } } // AutoAnswerEnable_Description
        public static uint AutoAnswerEnable_PropertyID { get { return 0x1000e; } } // AutoAnswerEnable_PropertyID

        public static byte ClearEffectEnable_Max       { get { return 2; } } // ClearEffectEnable_Max
        public static byte ClearEffectEnable_Min       { get { return 0; } } // ClearEffectEnable_Min
        public static byte ClearEffectEnable_Default   { get { return 0; } } // ClearEffectEnable_Default
        public static byte ClearEffectEnable_Increment { get { return 0x1; } } // ClearEffectEnable_Increment
        public static byte ClearEffectEnable_Precision { get { return 0x1; } } // ClearEffectEnable_Precision
        public static bool ClearEffectEnable_ReadOnly  { get { return false; } } // ClearEffectEnable_ReadOnly
        public static uint ClearEffectEnable_ArrayCount{ get { return 0; } } // ClearEffectEnable_ArrayCount
        public static string ClearEffectEnable_Description { get { return "ClearEffectEnable will enable the clear effect wide band telco emulation."; } } // ClearEffectEnable_Description
        public static uint ClearEffectEnable_PropertyID { get { return 0x1000f; } } // ClearEffectEnable_PropertyID

        public static byte EchoCancellationEnable_Max       { get { return 2; } } // EchoCancellationEnable_Max
        public static byte EchoCancellationEnable_Min       { get { return 0; } } // EchoCancellationEnable_Min
        public static byte EchoCancellationEnable_Default   { get { return 0; } } // EchoCancellationEnable_Default
        public static byte EchoCancellationEnable_Increment { get { return 0x1; } } // EchoCancellationEnable_Increment
        public static byte EchoCancellationEnable_Precision { get { return 0x1; } } // EchoCancellationEnable_Precision
        public static bool EchoCancellationEnable_ReadOnly  { get { return false; } } // EchoCancellationEnable_ReadOnly
        public static uint EchoCancellationEnable_ArrayCount{ get { return 0; } } // EchoCancellationEnable_ArrayCount
        /// <summary>
        /// This description is the only one that spells out the 0, 1, 2 meanings that every enable
        /// setter implements.
        /// </summary>
        public static string EchoCancellationEnable_Description { get { return "EchoCancellationEnable will toggle the use of echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only)."; } } // EchoCancellationEnable_Description
        public static uint EchoCancellationEnable_PropertyID { get { return 0x10010; } } // EchoCancellationEnable_PropertyID

        public static byte ReceiveBoostEnable_Max       { get { return 2; } } // ReceiveBoostEnable_Max
        public static byte ReceiveBoostEnable_Min       { get { return 0; } } // ReceiveBoostEnable_Min
        public static byte ReceiveBoostEnable_Default   { get { return 0; } } // ReceiveBoostEnable_Default
        public static byte ReceiveBoostEnable_Increment { get { return 0x1; } } // ReceiveBoostEnable_Increment
        public static byte ReceiveBoostEnable_Precision { get { return 0x1; } } // ReceiveBoostEnable_Precision
        public static bool ReceiveBoostEnable_ReadOnly  { get { return false; } } // ReceiveBoostEnable_ReadOnly
        public static uint ReceiveBoostEnable_ArrayCount{ get { return 0; } } // ReceiveBoostEnable_ArrayCount
        public static string ReceiveBoostEnable_Description { get { return "ReceiveBoostEnable will turn on or off the receive boost."; } } // ReceiveBoostEnable_Description
        public static uint ReceiveBoostEnable_PropertyID { get { return 0x10011; } } // ReceiveBoostEnable_PropertyID

        public static byte ReceiveReductionEnable_Max       { get { return 2; } } // ReceiveReductionEnable_Max
        public static byte ReceiveReductionEnable_Min       { get { return 0; } } // ReceiveReductionEnable_Min
        public static byte ReceiveReductionEnable_Default   { get { return 0; } } // ReceiveReductionEnable_Default
        public static byte ReceiveReductionEnable_Increment { get { return 0x1; } } // ReceiveReductionEnable_Increment
        public static byte ReceiveReductionEnable_Precision { get { return 0x1; } } // ReceiveReductionEnable_Precision
        public static bool ReceiveReductionEnable_ReadOnly  { get { return false; } } // ReceiveReductionEnable_ReadOnly
        public static uint ReceiveReductionEnable_ArrayCount{ get { return 0; } } // ReceiveReductionEnable_ArrayCount
        public static string ReceiveReductionEnable_Description { get { return "ReceiveReductionEnable will enable the ability to reduce the gain level of the incoming call."; } } // ReceiveReductionEnable_Description
        public static uint ReceiveReductionEnable_PropertyID { get { return 0x10012; } } // ReceiveReductionEnable_PropertyID

        public static byte RingerEnable_Max       { get { return 2; } } // RingerEnable_Max
        public static byte RingerEnable_Min       { get { return 0; } } // RingerEnable_Min
        public static byte RingerEnable_Default   { get { return 0; } } // RingerEnable_Default
        public static byte RingerEnable_Increment { get { return 0x1; } } // RingerEnable_Increment
        public static byte RingerEnable_Precision { get { return 0x1; } } // RingerEnable_Precision
        public static bool RingerEnable_ReadOnly  { get { return false; } } // RingerEnable_ReadOnly
        public static uint RingerEnable_ArrayCount{ get { return 0; } } // RingerEnable_ArrayCount
        public static string RingerEnable_Description { get { return "RingerEnable will turn on or off the audible ringing of an incoming call."; } } // RingerEnable_Description
        public static uint RingerEnable_PropertyID { get { return 0x10013; } } // RingerEnable_PropertyID

        public static byte TelcoLevelControlEnable_Max       { get { return 2; } } // TelcoLevelControlEnable_Max
        public static byte TelcoLevelControlEnable_Min       { get { return 0; } } // TelcoLevelControlEnable_Min
        public static byte TelcoLevelControlEnable_Default   { get { return 0; } } // TelcoLevelControlEnable_Default
        public static byte TelcoLevelControlEnable_Increment { get { return 0x1; } } // TelcoLevelControlEnable_Increment
        public static byte TelcoLevelControlEnable_Precision { get { return 0x1; } } // TelcoLevelControlEnable_Precision
        public static bool TelcoLevelControlEnable_ReadOnly  { get { return false; } } // TelcoLevelControlEnable_ReadOnly
        public static uint TelcoLevelControlEnable_ArrayCount{ get { return 0; } } // TelcoLevelControlEnable_ArrayCount
        public static string TelcoLevelControlEnable_Description { get { return "TelcoLevelControlEnable will enable volume control on the call receiving object."; } } // TelcoLevelControlEnable_Description
        public static uint TelcoLevelControlEnable_PropertyID { get { return 0x10014; } } // TelcoLevelControlEnable_PropertyID

        /// <summary>
        /// Level ranges are given in float units; the validators compare them as whole thousandths,
        /// so 12 corresponds to 12000 there.
        /// </summary>
        public static float AudibleConnectLevel_Max       { get { return 12; } } // AudibleConnectLevel_Max
        public static float AudibleConnectLevel_Min       { get { return -12; } } // AudibleConnectLevel_Min
        public static float AudibleConnectLevel_Default   { get { return 0; } } // AudibleConnectLevel_Default
        /// <summary>
        /// The 0.5 increment corresponds to the remainder test against 500 thousandths in
        /// IsValidAudibleConnectLevel.
        /// </summary>
        public static float AudibleConnectLevel_Increment { get { return 0.5f; } } // AudibleConnectLevel_Increment
        public static byte AudibleConnectLevel_Precision { get { return 0x2; } } // AudibleConnectLevel_Precision
        public static bool AudibleConnectLevel_ReadOnly  { get { return false; } } // AudibleConnectLevel_ReadOnly
        public static uint AudibleConnectLevel_ArrayCount{ get { return 0; } } // AudibleConnectLevel_ArrayCount
        public static string AudibleConnectLevel_Description { get { return "AudibleConnectLevel will set the gain level of the audible indication of a connecting or disconnecting call."; } } // AudibleConnectLevel_Description
        public static uint AudibleConnectLevel_PropertyID { get { return 0x10015; } } // AudibleConnectLevel_PropertyID

        public static float DialToneLevel_Max       { get { return 12; } } // DialToneLevel_Max
        public static float DialToneLevel_Min       { get { return -12; } } // DialToneLevel_Min
        public static float DialToneLevel_Default   { get { return 0; } } // DialToneLevel_Default
        public static float DialToneLevel_Increment { get { return 0.5f; } } // DialToneLevel_Increment
        public static byte DialToneLevel_Precision { get { return 0x2; } } // DialToneLevel_Precision
        public static bool DialToneLevel_ReadOnly  { get { return false; } } // DialToneLevel_ReadOnly
        public static uint DialToneLevel_ArrayCount{ get { return 0; } } // DialToneLevel_ArrayCount
        public static string DialToneLevel_Description { get { return "DialToneLevel will set the gain level of the dial tone."; } } // DialToneLevel_Description
        public static uint DialToneLevel_PropertyID { get { return 0x10016; } } // DialToneLevel_PropertyID

        public static float DTMFLevel_Max       { get { return 12; } } // DTMFLevel_Max
        public static float DTMFLevel_Min       { get { return -12; } } // DTMFLevel_Min
        public static float DTMFLevel_Default   { get { return 0; } } // DTMFLevel_Default
        public static float DTMFLevel_Increment { get { return 0.5f; } } // DTMFLevel_Increment
        public static byte DTMFLevel_Precision { get { return 0x2; } } // DTMFLevel_Precision
        public static bool DTMFLevel_ReadOnly  { get { return false; } } // DTMFLevel_ReadOnly
        public static uint DTMFLevel_ArrayCount{ get { return 0; } } // DTMFLevel_ArrayCount
        public static string DTMFLevel_Description { get { return "DTMFLevel will set the gain level of the DTMF tone."; } } // DTMFLevel_Description
        public static uint DTMFLevel_PropertyID { get { return 0x10017; } } // DTMFLevel_PropertyID

        public static float ReceiveBoostLevel_Max       { get { return 12; } } // ReceiveBoostLevel_Max
        /// <summary>
        /// Min 0 matches the 0-thousandths lower bound in IsValidReceiveBoostLevel.
        /// </summary>
        public static float ReceiveBoostLevel_Min       { get { return 0; } } // ReceiveBoostLevel_Min
        public static float ReceiveBoostLevel_Default   { get { return 0; } } // ReceiveBoostLevel_Default
        public static float ReceiveBoostLevel_Increment { get { return 0.5f; } } // ReceiveBoostLevel_Increment
        public static byte ReceiveBoostLevel_Precision { get { return 0x2; } } // ReceiveBoostLevel_Precision
        public static bool ReceiveBoostLevel_ReadOnly  { get { return false; } } // ReceiveBoostLevel_ReadOnly
        public static uint ReceiveBoostLevel_ArrayCount{ get { return 0; } } // ReceiveBoostLevel_ArrayCount
        public static string ReceiveBoostLevel_Description { get { return "ReceiveBoostLevel will set the amount to boost the gain of the incoming call in dB."; } } // ReceiveBoostLevel_Description
        public static uint ReceiveBoostLevel_PropertyID { get { return 0x10018; } } // ReceiveBoostLevel_PropertyID

        public static float RingerLevel_Max       { get { return 12; } } // RingerLevel_Max
        public static float RingerLevel_Min       { get { return -12; } } // RingerLevel_Min
        public static float RingerLevel_Default   { get { return 0; } } // RingerLevel_Default
        public static float RingerLevel_Increment { get { return 0.5f; } } // RingerLevel_Increment
        public static byte RingerLevel_Precision { get { return 0x2; } } // RingerLevel_Precision
        public static bool RingerLevel_ReadOnly  { get { return false; } } // RingerLevel_ReadOnly
        public static uint RingerLevel_ArrayCount{ get { return 0; } } // RingerLevel_ArrayCount
        public static string RingerLevel_Description { get { return "RingerLevel will set the gain level of the ring of the incoming call."; } } // RingerLevel_Description
        public static uint RingerLevel_PropertyID { get { return 0x10019; } } // RingerLevel_PropertyID

        /// <summary>
        /// For the string properties, Max and Min are lengths in characters; 45 matches
        /// IsValidLastNumberDialed.
        /// </summary>
        public static uint LastNumberDialed_Max       { get { return 45; } } // LastNumberDialed_Max
        public static uint LastNumberDialed_Min       { get { return 0; } } // LastNumberDialed_Min
        public static uint LastNumberDialed_Default   { get { return 0; } } // LastNumberDialed_Default
        public static uint LastNumberDialed_Increment { get { return 0x1; } } // LastNumberDialed_Increment
        public static byte LastNumberDialed_Precision { get { return 0x1; } } // LastNumberDialed_Precision
        public static bool LastNumberDialed_ReadOnly  { get { return true; } } // LastNumberDialed_ReadOnly
        public static uint LastNumberDialed_ArrayCount{ get { return 0; } } // LastNumberDialed_ArrayCount
        public static string LastNumberDialed_Description { get { return "LastNumberDialed will report the last number dialed."; } } // LastNumberDialed_Description
        public static uint LastNumberDialed_PropertyID { get { return 0x1001A; } } // LastNumberDialed_PropertyID

        /// <summary>
        /// 16-character limit, as enforced by IsValidLocalNumber.
        /// </summary>
        public static uint LocalNumber_Max       { get { return 16; } } // LocalNumber_Max
        public static uint LocalNumber_Min       { get { return 0; } } // LocalNumber_Min
        public static uint LocalNumber_Default   { get { return 0; } } // LocalNumber_Default
        public static uint LocalNumber_Increment { get { return 0x1; } } // LocalNumber_Increment
        public static byte LocalNumber_Precision { get { return 0x1; } } // LocalNumber_Precision
        public static bool LocalNumber_ReadOnly  { get { return false; } } // LocalNumber_ReadOnly
        public static uint LocalNumber_ArrayCount{ get { return 0; } } // LocalNumber_ArrayCount
        public static string LocalNumber_Description { get { return "LocalNumber will set the phone number for receiving calls."; } } // LocalNumber_Description
        public static uint LocalNumber_PropertyID { get { return 0x1001B; } } // LocalNumber_PropertyID

        //---------------------------------------------------------------------
        // TelcoReceive METHODS
        //---------------------------------------------------------------------

        public override void SetDefaultValues()
        { 
            // The base class's defaults are applied first. Each assignment below then goes through
            // its setter, so every field passes validation and raises OnPropertyChanged. These
            // literals must match the static _Default descriptors. The enable flags are set to 0,
            // not 2, since 2 would flip the current value instead of setting one.
            base.SetDefaultValues();

			TelcoAdaptMode = 0;
			AutoAnswerRings = 2;
			RingerSelection = 1;
			AutoDisconnect = 0;
			// 50, 100 and 80 are the Min of their ranges, so each lies on its step grid.
			HookFlashDuration = 50;
			RingCadence = 0;
			RingOnTime = 100;
			RingOffTime = 80;
			AudibleConnectEnable = 0;
			AutoAnswerEnable = 0;
			ClearEffectEnable = 0;
			EchoCancellationEnable = 0;
			ReceiveBoostEnable = 0;
			ReceiveReductionEnable = 0;
			RingerEnable = 0;
			TelcoLevelControlEnable = 0;
			// A level of 0 gives 0 thousandths, which is in range and on the 0.5 grid for every
			// level, including ReceiveBoostLevel's 0 lower bound.
			AudibleConnectLevel = 0;
			DialToneLevel = 0;
			DTMFLevel = 0;
			ReceiveBoostLevel = 0;
			RingerLevel = 0;
			// Empty strings pass both length checks (0 to 45 and 0 to 16).
			LastNumberDialed = "";
			LocalNumber = "";
            // The child is reset to its own defaults first and then given ID 1, so the ID assigned
            // here is what remains after the reset.
            NoiseCancellation.SetDefaultValues();
            NoiseCancellation.ID = 1;
        } // SetDefaultValues
        
        //---------------------------------------------------------------------
        public void SetValues(CTelcoReceive telcoreceive)
        {
            // SetValues for each base class
            base.SetValues(telcoreceive);

            // Each field is copied through its public setter, so the same range checks apply and
            // each accepted copy raises OnPropertyChanged. The source's enable flags hold only 0
            // or 1, so copying them never takes the toggle branch.
            TelcoAdaptMode = telcoreceive.TelcoAdaptMode;
            AutoAnswerRings = telcoreceive.AutoAnswerRings;
            RingerSelection = telcoreceive.RingerSelection;
            AutoDisconnect = telcoreceive.AutoDisconnect;
            HookFlashDuration = telcoreceive.HookFlashDuration;
            RingCadence = telcoreceive.RingCadence;
            RingOnTime = telcoreceive.RingOnTime;
            RingOffTime = telcoreceive.RingOffTime;
            AudibleConnectEnable = telcoreceive.AudibleConnectEnable;
            AutoAnswerEnable = telcoreceive.AutoAnswerEnable;
            ClearEffectEnable = telcoreceive.ClearEffectEnable;
            EchoCancellationEnable = telcoreceive.EchoCancellationEnable;
            ReceiveBoostEnable = telcoreceive.ReceiveBoostEnable;
            ReceiveReductionEnable = telcoreceive.ReceiveReductionEnable;
            RingerEnable = telcoreceive.RingerEnable;
            TelcoLevelControlEnable = telcoreceive.TelcoLevelControlEnable;
            AudibleConnectLevel = telcoreceive.AudibleConnectLevel;
            DialToneLevel = telcoreceive.DialToneLevel;
            DTMFLevel = telcoreceive.DTMFLevel;
            ReceiveBoostLevel = telcoreceive.ReceiveBoostLevel;
            RingerLevel = telcoreceive.RingerLevel;
            // The strings are copied by reference through the setters; .NET strings are immutable,
            // so the two objects cannot affect each other through them.
            LastNumberDialed = telcoreceive.LastNumberDialed;
            LocalNumber = telcoreceive.LocalNumber;
            // The other object's noise cancellation values are copied into this object's own
            // child through its payload.
            C1Packet.SPayload noisePayload;
            telcoreceive.NoiseCancellation.GetPayloadData(out noisePayload);
            // This call passes true as isCopy, while SetPayloadData forwards whatever flag its own
            // caller gave; what the flag changes is decided inside CNoiseCancellation.
            NoiseCancellation.SetPayloadData(noisePayload, true);
        } // SetValues

        //---------------------------------------------------------------------

        public override bool Equals(object other)
	    {
            // Runs base.Equals first, then compares the struct fields directly rather than through
            // the getters. Any object that is not a CTelcoReceive, including null, gives false.
            // Floats are compared with ==, so 0.0 and -0.0 count as equal, and strings are
            // compared by value. The && chain stops at the first difference, and the noise child
            // is compared last with its own Equals.
            return other is CTelcoReceive ? base.Equals(other) && _TelcoReceive.TelcoAdaptMode == ((CTelcoReceive)other)._TelcoReceive.TelcoAdaptMode && _TelcoReceive.AutoAnswerRings == ((CTelcoReceive)other)._TelcoReceive.AutoAnswerRings && _TelcoReceive.RingerSelection == ((CTelcoReceive)other)._TelcoReceive.RingerSelection && _TelcoReceive.AutoDisconnect == ((CTelcoReceive)other)._TelcoReceive.AutoDisconnect && _TelcoReceive.HookFlashDuration == ((CTelcoReceive)other)._TelcoReceive.HookFlashDuration && _TelcoReceive.RingCadence == ((CTelcoReceive)other)._TelcoReceive.RingCadence && _TelcoReceive.RingOnTime == ((CTelcoReceive)other)._TelcoReceive.RingOnTime && _TelcoReceive.RingOffTime == ((CTelcoReceive)other)._TelcoReceive.RingOffTime && _TelcoReceive.AudibleConnectEnable == ((CTelcoReceive)other)._TelcoReceive.AudibleConnectEnable && _TelcoReceive.AutoAnswerEnable == ((CTelcoReceive)other)._TelcoReceive.AutoAnswerEnable && _TelcoReceive.ClearEffectEnable == ((CTelcoReceive)other)._TelcoReceive.ClearEffectEnable && _TelcoReceive.EchoCancellationEnable == ((CTelcoReceive)other)._TelcoReceive.EchoCancellationEnable && _TelcoReceive.ReceiveBoostEnable == ((CTelcoReceive)other)._TelcoReceive.ReceiveBoostEnable && _TelcoReceive.ReceiveReductionEnable == ((CTelcoReceive)other)._TelcoReceive.ReceiveReductionEnable && _TelcoReceive.RingerEnable == ((CTelcoReceive)other)._TelcoReceive.RingerEnable && _TelcoReceive.TelcoLevelControlEnable == ((CTelcoReceive)other)._TelcoReceive.TelcoLevelControlEnable && _TelcoReceive.AudibleConnectLevel == ((CTelcoReceive)other)._TelcoReceive.AudibleConnectLevel && _TelcoReceive.DialToneLevel == ((CTelcoReceive)other)._TelcoReceive.DialToneLevel && _TelcoReceive.DTMFLevel == ((CTelcoReceive)other)._TelcoReceive.DTMFLevel && _TelcoReceive.ReceiveBoostLevel == ((CTelcoReceive)other)._TelcoReceive.ReceiveBoostLevel && _TelcoReceive.RingerLevel == ((CTelcoReceive)other)._TelcoReceive.RingerLevel && _TelcoReceive.LastNumberDialed == ((CTelcoReceive)other)._TelcoReceive.LastNumberDialed && _TelcoReceive.LocalNumber == ((CTelcoReceive)other)._TelcoReceive.LocalNumber && _NoiseCancellation.Equals(((CTelcoReceive)other)._NoiseCancellation) : false;
        } // Equals

        //---------------------------------------------------------------------

        public override int GetHashCode()
        {
            // Only the base part feeds the hash. Equals also requires base.Equals, so equal
            // objects keep matching hashes as long as the base hash follows base equality; objects
            // that differ only in telco fields simply share a hash.
            return base.GetHashCode();
        } // GetHashCode

        //---------------------------------------------------------------------

        public override bool IsValid()
        {
            // After base.IsValid, every stored struct value is re-checked with the same validators
            // the setters use, and the && chain stops at the first failure. The noise child is not
            // part of this check.
            return (base.IsValid()
                && IsValidTelcoAdaptMode(_TelcoReceive.TelcoAdaptMode)
                && IsValidAutoAnswerRings(_TelcoReceive.AutoAnswerRings)
                && IsValidRingerSelection(_TelcoReceive.RingerSelection)
                && IsValidAutoDisconnect(_TelcoReceive.AutoDisconnect)
                && IsValidHookFlashDuration(_TelcoReceive.HookFlashDuration)
                && IsValidRingCadence(_TelcoReceive.RingCadence)
                && IsValidRingOnTime(_TelcoReceive.RingOnTime)
                && IsValidRingOffTime(_TelcoReceive.RingOffTime)
                && IsValidAudibleConnectEnable(_TelcoReceive.AudibleConnectEnable)
                && IsValidAutoAnswerEnable(_TelcoReceive.AutoAnswerEnable)
                && IsValidClearEffectEnable(_TelcoReceive.ClearEffectEnable)
                && IsValidEchoCancellationEnable(_TelcoReceive.EchoCancellationEnable)
                && IsValidReceiveBoostEnable(_TelcoReceive.ReceiveBoostEnable)
                && IsValidReceiveReductionEnable(_TelcoReceive.ReceiveReductionEnable)
                && IsValidRingerEnable(_TelcoReceive.RingerEnable)
                && IsValidTelcoLevelControlEnable(_TelcoReceive.TelcoLevelControlEnable)
                && IsValidAudibleConnectLevel(_TelcoReceive.AudibleConnectLevel)
                && IsValidDialToneLevel(_TelcoReceive.DialToneLevel)
                && IsValidDTMFLevel(_TelcoReceive.DTMFLevel)
                && IsValidReceiveBoostLevel(_TelcoReceive.ReceiveBoostLevel)
                && IsValidRingerLevel(_TelcoReceive.RingerLevel)
                && IsValidLastNumberDialed(_TelcoReceive.LastNumberDialed)
                && IsValidLocalNumber(_TelcoReceive.LocalNumber));
        } // IsValid

        //---------------------------------------------------------------------

        public override bool GetPayloadData(out C1Packet.SPayload payload)
        {
            // Starts true and is cleared only in the catch. When packing fails, payload still
            // holds what InitPayload and any completed writes left in it.
            bool fixed_data = true;
            // init payload
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.TelcoReceive, 1);

            // Byte layout, in order: the base block; 39 bytes of fixed fields (four single bytes,
            // a UInt16, a byte, two UInt16s, eight enable bytes and five floats); then the
            // LastNumberDialed and LocalNumber sub-payloads; then the noise-cancellation
            // sub-payload.
            try
            {  // to pack the bytes in the payload  -- in the order you want stuff to be sent
                C1Packet.SPayload basePayload;
                // The base class's payload is embedded as the first block, and SetPayloadData
                // reads it back with ByteArrayToPayload before any telco field.
                base.GetPayloadData(out basePayload);

                // Each string becomes its own sub-payload, so the reader finds where the string
                // ends by parsing that sub-payload rather than relying on a fixed width.
                C1Packet.SPayload LastNumberDialed_sz = C1Packet.CreateStringPayload(_TelcoReceive.LastNumberDialed, 0);
                C1Packet.SPayload LocalNumber_sz = C1Packet.CreateStringPayload(_TelcoReceive.LocalNumber, 0);
                C1Packet.SPayload NoisePayload;
                // The child's payload is built before the size sum because its PayloadLength is
                // one of the terms.
                _NoiseCancellation.GetPayloadData(out NoisePayload);

                // Write position in payload.Payload. Each write below advances it by exactly the
                // bytes it wrote, so after the last write it equals the size computed next.
                uint offset = 0;

                // calculate total buffer size
                uint size = (basePayload.Header.PayloadLength +
                             sizeof(byte) +  // TelcoAdaptMode
                             sizeof(byte) +  // AutoAnswerRings
                             sizeof(byte) +  // RingerSelection
                             sizeof(byte) +  // AutoDisconnect
                             sizeof(UInt16) +  // HookFlashDuration
                             sizeof(byte) +  // RingCadence
                             sizeof(UInt16) +  // RingOnTime
                             sizeof(UInt16) +  // RingOffTime
                             sizeof(byte) +  // AudibleConnectEnable
                             sizeof(byte) +  // AutoAnswerEnable
                             sizeof(byte) +  // ClearEffectEnable
                             sizeof(byte) +  // EchoCancellationEnable
                             sizeof(byte) +  // ReceiveBoostEnable
                             sizeof(byte) +  // ReceiveReductionEnable
                             sizeof(byte) +  // RingerEnable
                             sizeof(byte) +  // TelcoLevelControlEnable
                             sizeof(float) +  // AudibleConnectLevel
                             sizeof(float) +  // DialToneLevel
                             sizeof(float) +  // DTMFLevel
                             sizeof(float) +  // ReceiveBoostLevel
                             sizeof(float) +  // RingerLevel
                             LastNumberDialed_sz.Header.PayloadLength +
                             LocalNumber_sz.Header.PayloadLength +
                             NoisePayload.Header.PayloadLength);

                // The buffer is allocated once at the computed size, so the size sum and the
                // offset advances below must stay in step. A new field needs a term in the sum, a
                // write here, and a read at the same position in SetPayloadData; if the write runs
                // past the buffer, the exception is caught and the method returns false.
                payload.Payload = new Byte[size];

                // The base block is copied as PayloadToByteArray renders it, and the offset
                // advances by the same basePayload.Header.PayloadLength used in the size sum.
                C1Packet.PayloadToByteArray(basePayload).CopyTo(payload.Payload, offset);
                offset += basePayload.Header.PayloadLength;

                // Single bytes are stored as-is with post-increment. If the base block were 10
                // bytes long, these four would occupy offsets 10 to 13 and HookFlashDuration would
                // start at 14.
                payload.Payload[offset++] = _TelcoReceive.TelcoAdaptMode;
                payload.Payload[offset++] = _TelcoReceive.AutoAnswerRings;
                payload.Payload[offset++] = _TelcoReceive.RingerSelection;
                payload.Payload[offset++] = _TelcoReceive.AutoDisconnect;
                // BitConverter writes the value in host byte order; with the default 50 on a
                // little-endian host, the two bytes are 0x32 and 0x00.
                BitConverter.GetBytes(_TelcoReceive.HookFlashDuration).CopyTo(payload.Payload, offset); offset +=  sizeof(UInt16);
                payload.Payload[offset++] = _TelcoReceive.RingCadence;
                // RingOnTime and RingOffTime sit back to back after the RingCadence byte, two
                // bytes each.
                BitConverter.GetBytes(_TelcoReceive.RingOnTime).CopyTo(payload.Payload, offset); offset +=  sizeof(UInt16);
                BitConverter.GetBytes(_TelcoReceive.RingOffTime).CopyTo(payload.Payload, offset); offset +=  sizeof(UInt16);
                // The eight enable flags occupy consecutive bytes, each holding 0 or 1 as kept by
                // the toggle setters.
                payload.Payload[offset++] = _TelcoReceive.AudibleConnectEnable;
                payload.Payload[offset++] = _TelcoReceive.AutoAnswerEnable;
                payload.Payload[offset++] = _TelcoReceive.ClearEffectEnable;
                payload.Payload[offset++] = _TelcoReceive.EchoCancellationEnable;
                payload.Payload[offset++] = _TelcoReceive.ReceiveBoostEnable;
                payload.Payload[offset++] = _TelcoReceive.ReceiveReductionEnable;
                payload.Payload[offset++] = _TelcoReceive.RingerEnable;
                payload.Payload[offset++] = _TelcoReceive.TelcoLevelControlEnable;
                // Each float takes four bytes in IEEE 754 single-precision form via BitConverter;
                // there is no scaling, so 1.5 travels as the float 1.5.
                BitConverter.GetBytes(_TelcoReceive.AudibleConnectLevel).CopyTo(payload.Payload, offset); offset +=  sizeof(float);
                BitConverter.GetBytes(_TelcoReceive.DialToneLevel).CopyTo(payload.Payload, offset); offset +=  sizeof(float);
                BitConverter.GetBytes(_TelcoReceive.DTMFLevel).CopyTo(payload.Payload, offset); offset +=  sizeof(float);
                BitConverter.GetBytes(_TelcoReceive.ReceiveBoostLevel).CopyTo(payload.Payload, offset); offset +=  sizeof(float);
                BitConverter.GetBytes(_TelcoReceive.RingerLevel).CopyTo(payload.Payload, offset); offset +=  sizeof(float);
                // The two strings and then the noise block follow the fixed fields; SetPayloadData
                // reads them back in exactly this sequence.
                C1Packet.PayloadToByteArray(LastNumberDialed_sz).CopyTo(payload.Payload, offset); offset += LastNumberDialed_sz.Header.PayloadLength;
                C1Packet.PayloadToByteArray(LocalNumber_sz).CopyTo(payload.Payload, offset); offset += LocalNumber_sz.Header.PayloadLength;
                C1Packet.PayloadToByteArray(NoisePayload).CopyTo(payload.Payload, offset); offset += NoisePayload.Header.PayloadLength;

                // Called last, once every byte of the buffer has been written, so the header
                // describes the finished payload.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception raised during packing, such as CopyTo running past the end of the
                // buffer, is caught here and reported as false.
                fixed_data = false;
            }

            return fixed_data;
        } // GetPayloadData

        //---------------------------------------------------------------------

        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            // Returns false when the payload type is not TelcoReceive, in which case nothing
            // changes, or when unpacking throws.
            bool fixed_data = true;

            // make sure we have the correct payload type
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.TelcoReceive)
            {
                try
                {  // to unpack the bytes in the payload 
                    // Read cursor. ByteArrayToPayload advances it past each embedded sub-payload,
                    // and each fixed field advances it by its own size, mirroring the offsets in
                    // GetPayloadData.
                    UInt32 start = 0;

                    C1Packet.SPayload basePayload = C1Packet.ByteArrayToPayload(payload.Payload, ref start);
                    // The base block is applied first, with the caller's isCopy flag.
                    base.SetPayloadData(basePayload, isCopy);

                    // Fields are assigned through the setters, so an out-of-range byte is dropped
                    // and the previous value kept without failing the whole call. An enable byte
                    // of 2 toggles the current flag instead of storing 2.
                    TelcoAdaptMode = payload.Payload[start++];
                    AutoAnswerRings = payload.Payload[start++];
                    RingerSelection = payload.Payload[start++];
                    AutoDisconnect = payload.Payload[start++];
                    // BitConverter.ToUInt16 reads two bytes in host byte order, the same order the
                    // writer used. A received 55 fails the 10-step check and is ignored.
                    HookFlashDuration = BitConverter.ToUInt16(payload.Payload, (int)start);  start += sizeof(UInt16);
                    RingCadence = payload.Payload[start++];
                    RingOnTime = BitConverter.ToUInt16(payload.Payload, (int)start);  start += sizeof(UInt16);
                    RingOffTime = BitConverter.ToUInt16(payload.Payload, (int)start);  start += sizeof(UInt16);
                    // The eight enable bytes are read in the same order they were written.
                    AudibleConnectEnable = payload.Payload[start++];
                    AutoAnswerEnable = payload.Payload[start++];
                    ClearEffectEnable = payload.Payload[start++];
                    EchoCancellationEnable = payload.Payload[start++];
                    ReceiveBoostEnable = payload.Payload[start++];
                    ReceiveReductionEnable = payload.Payload[start++];
                    RingerEnable = payload.Payload[start++];
                    TelcoLevelControlEnable = payload.Payload[start++];
                    // A level decoded as 1.25 fails the 0.5 grid check and is ignored, leaving the
                    // old level in place while reading continues.
                    AudibleConnectLevel = BitConverter.ToSingle(payload.Payload, (int)start);  start += sizeof(float);
                    DialToneLevel = BitConverter.ToSingle(payload.Payload, (int)start);  start += sizeof(float);
                    DTMFLevel = BitConverter.ToSingle(payload.Payload, (int)start);  start += sizeof(float);
                    ReceiveBoostLevel = BitConverter.ToSingle(payload.Payload, (int)start);  start += sizeof(float);
                    RingerLevel = BitConverter.ToSingle(payload.Payload, (int)start);  start += sizeof(float);

                    // The string sub-payload's bytes are decoded as UTF-8. A decoded string longer
                    // than 45 characters is dropped by the setter, but the cursor has already
                    // moved past it.
                    C1Packet.SPayload LastNumberDialed_sz = C1Packet.ByteArrayToPayload(payload.Payload, ref start);
                    LastNumberDialed = System.Text.Encoding.UTF8.GetString(LastNumberDialed_sz.Payload);

                    // Same decoding for the local number, with the setter's 16-character limit.
                    C1Packet.SPayload LocalNumber_sz = C1Packet.ByteArrayToPayload(payload.Payload, ref start);
                    LocalNumber = System.Text.Encoding.UTF8.GetString(LocalNumber_sz.Payload);

                    // noise payload
                    C1Packet.SPayload NoisePayload = C1Packet.ByteArrayToPayload(payload.Payload, ref start);
                    // The noise block is the last item; the caller's isCopy flag is passed on to
                    // the child.
                    NoiseCancellation.SetPayloadData(NoisePayload, isCopy);
                }
                catch
                {
                    // Fields assigned before the exception keep their new values; the call only
                    // reports false and does not roll anything back.
                    fixed_data = false;
                }
            }
            else
                fixed_data = false;

            return fixed_data;
        } // SetPayloadData

        //---------------------------------------------------------------------

        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // When addNode is false, the nodes argument is not used and this object's existing
            // LocationID is kept; that is the form this method uses when it calls the base class
            // below.
            if (addNode)
            {
                // The new node identifies this object by its ID and by the TelcoReceive object
                // type.
                CIDNode node = new CIDNode();
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.TelcoReceive;

                // expand the node array
                CIDNode[] new_nodes = new CIDNode[nodes.Length + 1];

                // The parent path is copied and this node appended last, so a 2-node parent path
                // gives a 3-node path.
                for (int index = 0; index < nodes.Length; index++)
                    new_nodes[index] = nodes[index];

                new_nodes[new_nodes.Length - 1] = node;

                // The path is stored with version number 1, a node count cast to byte, and the new
                // node array.
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)new_nodes.Length;
                LocationID.IDNode = new_nodes;

                C1Packet.SPayload locationidpayload;
                LocationID.GetPayloadData(out locationidpayload);

                // TotalSize is taken from the serialized length of the finished LocationID, which
                // is why it is computed only after Count and IDNode are set.
                LocationID.TotalSize = locationidpayload.Header.PayloadLength;
            } // if

            // The base class receives the completed path with addNode false, so it does not append
            // a second node for this object.
            base.SetLocationNodes(LocationID.IDNode, false);

            // The child appends its own node, so with a 3-node path here the noise child ends up
            // with 4. This call must come after LocationID is updated, because the child builds on
            // LocationID.IDNode.
            _NoiseCancellation.SetLocationNodes(LocationID.IDNode, true);
        } // SetLocationNodes

        //---------------------------------------------------------------------

        public override object GetLocalObject(CLocationID locationid)
        {
            // Returns this object for an exact path match, a descendant for a longer path that
            // starts with this object's path, or null otherwise.
            object local_obj = null;

            // if the location ID is smaller than the lid for the base classes, something went wrong
            if (LocationID.Count <= locationid.Count)
            {
                CLocationID base_lid = LocationID;
                // Starts true so that an empty own path matches any request.
                bool matches = true;

                // check if the IDs are the same until found, otherwise ignore (wrong ID or invalid ID)
                for (ushort index = 0; index < base_lid.Count; index++)
                {
                    // Nodes are compared one by one. With an own path of [A,B,T], the request
                    // [A,B,T,N] matches all three nodes and goes on to the child search, while
                    // [A,X,T,N] stops at index 1 and returns null.
                    if (!base_lid.IDNode[index].Equals(locationid.IDNode[index]))
                    {
                        matches = false;
                        break;
                    } // if
                } // for

                if (matches)
                {
                    if (locationid.Count > base_lid.Count)
                    {
                        // A longer request is handed to GetLocalObjectFromChild, which tries the
                        // base class's children before the noise child.
                        local_obj = GetLocalObjectFromChild(locationid);
                    } // if
                    else
                        local_obj = this;
                } // if
            } // if

            return local_obj;
        } // GetLocalObject

        //---------------------------------------------------------------------

        public override bool SetLocalObject(CLocationID locationid, object obj)
        {
            // Returns true only when the value reached an object: an exact path with a
            // CTelcoReceive copies its values, a longer path is routed to a child, and anything
            // else returns false.
            bool set = false;

            // if the location ID is smaller than the lid for the base classes, something went wrong
            if (LocationID.Count <= locationid.Count)
            {
                CLocationID base_lid = LocationID;
                bool matches = true;

                // check if the IDs are the same until found, otherwise ignore (wrong ID or invalid ID)
                for (ushort index = 0; index < base_lid.Count; index++)
                {
                    if (!base_lid.IDNode[index].Equals(locationid.IDNode[index]))
                    {
                        matches = false;
                        break;
                    } // if
                } // for

                if (matches)
                {
                    if (locationid.Count > base_lid.Count)
                    {
                        // For a longer path, the child that accepts it reports whether it stored
                        // the object.
                        set = SetLocalObjectToChild(locationid, obj);
                    } // if
                    else if (obj is CTelcoReceive)
                    {
                        // At an exact path, the values are copied through SetValues; obj itself is
                        // not kept, and an exact path with any other type of object returns false.
                        SetValues((CTelcoReceive)obj);
                        set = true;
                    } // else
                } // if
            } // if

            return set;
        } // SetLocalObject

        //---------------------------------------------------------------------

        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            // Stays null when no object matches the path, or when the matching object is neither
            // this type nor the noise child.
            object value = null;
            object local_obj = GetLocalObject(locationid);

            if (local_obj != null)
            {
                if (local_obj is CTelcoReceive)
                {
                    // The case labels are the same literals as the static PropertyID descriptors.
                    // Each result is boxed as the field's declared type, so a caller reading
                    // HookFlashDuration receives a UInt16, not an int.
                    switch (propertyid)
                    {
                        // TelcoAdaptMode
                        case 0x13:
                            value = TelcoAdaptMode;
                            break;

                        // AutoAnswerRings
                        case 0x14:
                            value = AutoAnswerRings;
                            break;

                        // RingerSelection
                        case 0x15:
                            value = RingerSelection;
                            break;

                        // AutoDisconnect
                        case 0x16:
                            value = AutoDisconnect;
                            break;

                        // HookFlashDuration
                        case 0x17:
                            value = HookFlashDuration;
                            break;

                        // RingCadence
                        case 0x1A:
                            value = RingCadence;
                            break;

                        // RingOnTime
                        case 0x1B:
                            value = RingOnTime;
                            break;

                        // RingOffTime
                        case 0x1C:
                            value = RingOffTime;
                            break;

                        // AudibleConnectEnable
                        case 0x1000D:
                            value = AudibleConnectEnable;
                            break;

                        // AutoAnswerEnable
                        case 0x1000E:
                            value = AutoAnswerEnable;
                            break;

                        // ClearEffectEnable
                        case 0x1000F:
                            value = ClearEffectEnable;
                            break;

                        // EchoCancellationEnable
                        case 0x10010:
                            value = EchoCancellationEnable;
                            break;

                        // ReceiveBoostEnable
                        case 0x10011:
                            value = ReceiveBoostEnable;
                            break;

                        // ReceiveReductionEnable
                        case 0x10012:
                            value = ReceiveReductionEnable;
                            break;

                        // RingerEnable
                        case 0x10013:
                            value = RingerEnable;
                            break;

                        // TelcoLevelControlEnable
                        case 0x10014:
                            value = TelcoLevelControlEnable;
                            break;

                        // AudibleConnectLevel
                        case 0x10015:
                            value = AudibleConnectLevel;
                            break;

                        // DialToneLevel
                        case 0x10016:
                            value = DialToneLevel;
                            break;

                        // DTMFLevel
                        case 0x10017:
                            value = DTMFLevel;
                            break;

                        // ReceiveBoostLevel
                        case 0x10018:
                            value = ReceiveBoostLevel;
                            break;

                        // RingerLevel
                        case 0x10019:
                            value = RingerLevel;
                            break;

                        // LastNumberDialed
                        case 0x1001A:
                            value = LastNumberDialed;
                            break;

                        // LocalNumber
                        case 0x1001B:
                            value = LocalNumber;
                            break;

                        default:
                        {
                            // Unknown ids fall back to the base class with the same path, so
                            // base-class properties are reachable through this object's path.
                            value = base.GetValue(locationid, propertyid);

                            break;
                        } // default
                    } // switch
                } // local object
                else if (local_obj is CNoiseCancellation)
                {
                    // Paths that end at the noise child are answered by the child itself.
                    value = ((CNoiseCancellation)local_obj).GetValue(locationid, propertyid);
                } // child object
            } // if

            return value;
        } // GetValue

        //---------------------------------------------------------------------

        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            // Returns false when no object matches the path.
            bool set = false;
            object local_obj = GetLocalObject(locationid);

            if (local_obj != null)
            {
                if (local_obj is CTelcoReceive)
                {
                    // Convert.ToByte and Convert.ToUInt16 throw OverflowException for values that
                    // do not fit the target type, such as 300 for a byte field, and the exception
                    // is not caught here. Values that fit the type but fall outside the field's
                    // range reach the setter and are dropped there.
                    switch (propertyid)
                    {
                        // TelcoAdaptMode
                        case 0x13:
                            TelcoAdaptMode = Convert.ToByte(value);
                            break;

                        // AutoAnswerRings
                        case 0x14:
                            AutoAnswerRings = Convert.ToByte(value);
                            break;

                        // RingerSelection
                        case 0x15:
                            RingerSelection = Convert.ToByte(value);
                            break;

                        // AutoDisconnect
                        case 0x16:
                            AutoDisconnect = Convert.ToByte(value);
                            break;

                        // HookFlashDuration
                        case 0x17:
                            HookFlashDuration = Convert.ToUInt16(value);
                            break;

                        // RingCadence
                        case 0x1A:
                            RingCadence = Convert.ToByte(value);
                            break;

                        // RingOnTime
                        case 0x1B:
                            RingOnTime = Convert.ToUInt16(value);
                            break;

                        // RingOffTime
                        case 0x1C:
                            RingOffTime = Convert.ToUInt16(value);
                            break;

                        // AudibleConnectEnable
                        case 0x1000D:
                            // A value of 2 reaches the toggle setter, so calling SetValue with 2
                            // on an enable flag flips it.
                            AudibleConnectEnable = Convert.ToByte(value);
                            break;

                        // AutoAnswerEnable
                        case 0x1000E:
                            AutoAnswerEnable = Convert.ToByte(value);
                            break;

                        // ClearEffectEnable
                        case 0x1000F:
                            ClearEffectEnable = Convert.ToByte(value);
                            break;

                        // EchoCancellationEnable
                        case 0x10010:
                            EchoCancellationEnable = Convert.ToByte(value);
                            break;

                        // ReceiveBoostEnable
                        case 0x10011:
                            ReceiveBoostEnable = Convert.ToByte(value);
                            break;

                        // ReceiveReductionEnable
                        case 0x10012:
                            ReceiveReductionEnable = Convert.ToByte(value);
                            break;

                        // RingerEnable
                        case 0x10013:
                            RingerEnable = Convert.ToByte(value);
                            break;

                        // TelcoLevelControlEnable
                        case 0x10014:
                            TelcoLevelControlEnable = Convert.ToByte(value);
                            break;

                        // AudibleConnectLevel
                        case 0x10015:
                            // Convert.ToSingle accepts numeric types and numeric strings; the
                            // setter then applies the 0.5 grid, so 0.3 is converted successfully
                            // but not stored.
                            AudibleConnectLevel = Convert.ToSingle(value);
                            break;

                        // DialToneLevel
                        case 0x10016:
                            DialToneLevel = Convert.ToSingle(value);
                            break;

                        // DTMFLevel
                        case 0x10017:
                            DTMFLevel = Convert.ToSingle(value);
                            break;

                        // ReceiveBoostLevel
                        case 0x10018:
                            ReceiveBoostLevel = Convert.ToSingle(value);
                            break;

                        // RingerLevel
                        case 0x10019:
                            RingerLevel = Convert.ToSingle(value);
                            break;

                        // LastNumberDialed
                        case 0x1001A:
                            // Convert.ToString of null gives an empty string, which passes the
                            // length check and stores an empty number.
                            LastNumberDialed = Convert.ToString(value);
                            break;

                        // LocalNumber
                        case 0x1001B:
                            LocalNumber = Convert.ToString(value);
                            break;

                        default:
                        {
                            // Returns the base result directly, so the set = true below is skipped
                            // for ids this class does not handle.
                            return base.SetValue(locationid, propertyid, value);
                        } // default
                    } // switch
                    // Reached for every recognised id, whether or not the setter accepted the
                    // value. True here means the id was handled by this class, not that the stored
                    // value changed.
                    set = true;
                } // if local object
                else if (local_obj is CNoiseCancellation)
                {
                    // Paths that end at the noise child are written by the child, which reports
                    // its own result.
                    set = ((CNoiseCancellation)local_obj).SetValue(locationid, propertyid, value);
                } // child object
                else
                    set = base.SetValue(locationid, propertyid, value);

            } // if obj

            return set;
        } // SetValue

        //---------------------------------------------------------------------
        // PROTECTED MEMBERS
        //---------------------------------------------------------------------

        protected bool IsValidTelcoAdaptMode(byte telcoadaptmode)
        {
            // Every validator below has the same shape. It rejects values outside [Min, Max], then
            // rejects values whose distance from Min is not a multiple of Increment, unless the
            // value equals Max itself, so Max stays valid even when it is off the grid.
            bool valid = true;

            if (telcoadaptmode < 0 || telcoadaptmode > 1)
            {
                valid = false;
            } // if
            else if (((telcoadaptmode - 0) % 1) != 0 && telcoadaptmode != 1)
            {
                valid = false;
            } // if

            return valid;
        } // IsValidTelcoAdaptMode

        protected bool IsValidAutoAnswerRings(byte autoanswerrings)
        {
            bool valid = true;

            // Example: 3 passes both tests; 1 and 5 fail the range test.
            if (autoanswerrings < 2 || autoanswerrings > 4)
            {
                valid = false;
            } // if
            else if (((autoanswerrings - 2) % 1) != 0 && autoanswerrings != 4)
            {
                valid = false;
            } // if

            return valid;
        } // IsValidAutoAnswerRings

        protected bool IsValidRingerSelection(byte ringerselection)
        {
            bool valid = true;

            // Example: 2 passes; 0 and 4 fail the range test.
            if (ringerselection < 1 || ringerselection > 3)
            {
                valid = false;
            } // if
            else if (((ringerselection - 1) % 1) != 0 && ringerselection != 3)
            {
                valid = false;
            } // if

            return valid;
        } // IsValidRingerSelection

        protected bool IsValidAutoDisconnect(byte autodisconnect)
        {
            bool valid = true;

            // Example: 3 passes as the top of the range; 4 fails.
            if (autodisconnect < 0 || autodisconnect > 3)
            {
                valid = false;
            } // if
            else if (((autodisconnect - 0) % 1) != 0 && autodisconnect != 3)
            {
                valid = false;
            } // if

            return valid;
        } // IsValidAutoDisconnect

        protected bool IsValidHookFlashDuration(UInt16 hookflashduration)
        {
            bool valid = true;

            // Example: 1990 gives (1990 - 50) % 10 = 0, so it is valid; 1995 gives 1945 % 10 = 5
            // and is not 2000, so it is invalid.
            if (hookflashduration < 50 || hookflashduration > 2000)
            {
                valid = false;
            } // if
            else if (((hookflashduration - 50) % 10) != 0 && hookflashduration != 2000)
            {
                valid = false;
            } // if

            return valid;
        } // IsValidHookFlashDuration

        protected bool IsValidRingCadence(byte ringcadence)
        {
            bool valid = true;

            // Only 0 and 1 pass the range test.
            if (ringcadence < 0 || ringcadence > 1)
            {
                valid = false;
            } // if
            else if (((ringcadence - 0) % 1) != 0 && ringcadence != 1)
            {
                valid = false;
            } // if

            return valid;
        } // IsValidRingCadence

        protected bool IsValidRingOnTime(UInt16 ringontime)
        {
            bool valid = true;

            // Example: 250 gives 150 % 10 = 0, so it is valid; 95 fails the range test.
            if (ringontime < 100 || ringontime > 1020)
            {
                valid = false;
            } // if
            else if (((ringontime - 100) % 10) != 0 && ringontime != 1020)
            {
                valid = false;
            } // if

            return valid;
        } // IsValidRingOnTime

        protected bool IsValidRingOffTime(UInt16 ringofftime)
        {
            bool valid = true;

            // Example: 85 gives 5 % 10 = 5 and is rejected, while 90 gives 10 % 10 = 0 and is
            // accepted.
            if (ringofftime < 80 || ringofftime > 1020)
            {
                valid = false;
            } // if
            else if (((ringofftime - 80) % 10) != 0 && ringofftime != 1020)
            {
                valid = false;
            } // if

            return valid;
        } // IsValidRingOffTime

        protected bool IsValidAudibleConnectEnable(byte audibleconnectenable)
        {
            bool valid = true;

            // Accepts 0, 1 and the toggle command 2; the setter turns 2 into a flip.
            if (audibleconnectenable < 0 || audibleconnectenable > 2)
            {
                valid = false;
            } // if
            else if (((audibleconnectenable - 0) % 1) != 0 && audibleconnectenable != 2)
            {
                valid = false;
            } // if

            return valid;
        } // IsValidAudibleConnectEnable

        protected bool IsValidAutoAnswerEnable(byte autoanswerenable)
        {
            bool valid = true;

            if (autoanswerenable < 0 || autoanswerenable > 2)
            {
                valid = false;
            } // if
            else if (((autoanswerenable - 0) % 1) != 0 && autoanswerenable != 2)
            {
                valid = false;
            } // if

            return valid;
        } // IsValidAutoAnswerEnable

        protected bool IsValidClearEffectEnable(byte cleareffectenable)
        {
            bool valid = true;

            if (cleareffectenable < 0 || cleareffectenable > 2)
            {
                valid = false;
            } // if
            else if (((cleareffectenable - 0) % 1) != 0 && cleareffectenable != 2)
            {
                valid = false;
            } // if

            return valid;
        } // IsValidClearEffectEnable

        protected bool IsValidEchoCancellationEnable(byte echocancellationenable)
        {
            bool valid = true;

            if (echocancellationenable < 0 || echocancellationenable > 2)
            {
                valid = false;
            } // if
            else if (((echocancellationenable - 0) % 1) != 0 && echocancellationenable != 2)
            {
                valid = false;
            } // if

            return valid;
        } // IsValidEchoCancellationEnable

        protected bool IsValidReceiveBoostEnable(byte receiveboostenable)
        {
            bool valid = true;

            if (receiveboostenable < 0 || receiveboostenable > 2)
            {
                valid = false;
            } // if
            else if (((receiveboostenable - 0) % 1) != 0 && receiveboostenable != 2)
            {
                valid = false;
            } // if

            return valid;
        } // IsValidReceiveBoostEnable

        protected bool IsValidReceiveReductionEnable(byte receivereductionenable)
        {
            bool valid = true;

            if (receivereductionenable < 0 || receivereductionenable > 2)
            {
                valid = false;
            } // if
            else if (((receivereductionenable - 0) % 1) != 0 && receivereductionenable != 2)
            {
                valid = false;
            } // if

            return valid;
        } // IsValidReceiveReductionEnable

        protected bool IsValidRingerEnable(byte ringerenable)
        {
            bool valid = true;

            if (ringerenable < 0 || ringerenable > 2)
            {
                valid = false;
            } // if
            else if (((ringerenable - 0) % 1) != 0 && ringerenable != 2)
            {
                valid = false;
            } // if

            return valid;
        } // IsValidRingerEnable

        protected bool IsValidTelcoLevelControlEnable(byte telcolevelcontrolenable)
        {
            bool valid = true;

            if (telcolevelcontrolenable < 0 || telcolevelcontrolenable > 2)
            {
                valid = false;
            } // if
            else if (((telcolevelcontrolenable - 0) % 1) != 0 && telcolevelcontrolenable != 2)
            {
                valid = false;
            } // if

            return valid;
        } // IsValidTelcoLevelControlEnable

        protected bool IsValidAudibleConnectLevel(float audibleconnectlevel)
        {
            bool valid = true;

            // The comparison is done in thousandths after Convert.ToInt64, which rounds to the
            // nearest whole number with halves going to even. So 12.0004 becomes 12000 and passes,
            // while 12.001 becomes 12001, exceeds 12000 and fails.
            if ((Convert.ToInt64(audibleconnectlevel * 1000f) < Convert.ToInt64(-12000f)) || (Convert.ToInt64(audibleconnectlevel * 1000f) > Convert.ToInt64(12000f)))
            {
                valid = false;
            } // if
            else if ((Convert.ToInt64(audibleconnectlevel * 1000f) % Convert.ToInt64(500f) != 0) && (audibleconnectlevel != 12))
            {
                valid = false;
            } // if

            return valid;
        } // IsValidAudibleConnectLevel

        protected bool IsValidDialToneLevel(float dialtonelevel)
        {
            bool valid = true;

            // Same thousandths test over -12000 to 12000; -11.5 gives -11500 % 500 = 0 and passes.
            if ((Convert.ToInt64(dialtonelevel * 1000f) < Convert.ToInt64(-12000f)) || (Convert.ToInt64(dialtonelevel * 1000f) > Convert.ToInt64(12000f)))
            {
                valid = false;
            } // if
            else if ((Convert.ToInt64(dialtonelevel * 1000f) % Convert.ToInt64(500f) != 0) && (dialtonelevel != 12))
            {
                valid = false;
            } // if

            return valid;
        } // IsValidDialToneLevel

        protected bool IsValidDTMFLevel(float dtmflevel)
        {
            bool valid = true;

            // Same thousandths test over -12000 to 12000; 0.75 gives 750 % 500 = 250 and fails.
            if ((Convert.ToInt64(dtmflevel * 1000f) < Convert.ToInt64(-12000f)) || (Convert.ToInt64(dtmflevel * 1000f) > Convert.ToInt64(12000f)))
            {
                valid = false;
            } // if
            else if ((Convert.ToInt64(dtmflevel * 1000f) % Convert.ToInt64(500f) != 0) && (dtmflevel != 12))
            {
                valid = false;
            } // if

            return valid;
        } // IsValidDTMFLevel

        protected bool IsValidReceiveBoostLevel(float receiveboostlevel)
        {
            bool valid = true;

            // The lower bound here is 0 thousandths: -0.5 gives -500 and fails the range test,
            // while 12 passes.
            if ((Convert.ToInt64(receiveboostlevel * 1000f) < Convert.ToInt64(0f)) || (Convert.ToInt64(receiveboostlevel * 1000f) > Convert.ToInt64(12000f)))
            {
                valid = false;
            } // if
            else if ((Convert.ToInt64(receiveboostlevel * 1000f) % Convert.ToInt64(500f) != 0) && (receiveboostlevel != 12))
            {
                valid = false;
            } // if

            return valid;
        } // IsValidReceiveBoostLevel

        protected bool IsValidRingerLevel(float ringerlevel)
        {
            bool valid = true;

            // Same thousandths test over -12000 to 12000 as the other signed levels.
            if ((Convert.ToInt64(ringerlevel * 1000f) < Convert.ToInt64(-12000f)) || (Convert.ToInt64(ringerlevel * 1000f) > Convert.ToInt64(12000f)))
            {
                valid = false;
            } // if
            else if ((Convert.ToInt64(ringerlevel * 1000f) % Convert.ToInt64(500f) != 0) && (ringerlevel != 12))
            {
                valid = false;
            } // if

            return valid;
        } // IsValidRingerLevel

        protected bool IsValidLastNumberDialed(string lastnumberdialed)
        {
            bool valid = true;

            // Null is checked first, and || stops before Length is read, so null returns false
            // instead of throwing. Example: a 45-character string passes and a 46-character one
            // fails.
            if ((lastnumberdialed == null || lastnumberdialed.Length < 0) || lastnumberdialed.Length > 45)
            {
                valid = false;
            } // if

            return valid;
        } // IsValidLastNumberDialed

        protected bool IsValidLocalNumber(string localnumber)
        {
            bool valid = true;

            // Same shape with a limit of 16: an empty string passes and a 17-character string
            // fails.
            if ((localnumber == null || localnumber.Length < 0) || localnumber.Length > 16)
            {
                valid = false;
            } // if

            return valid;
        } // IsValidLocalNumber

        
        /// <summary>
        /// Compares this object's noise child with other using the child's own Equals; the result
        /// matches the last term of Equals.
        /// </summary>
        public bool NoiseCancellationEquals(CNoiseCancellation other)
        {
            bool values_equal = true;

            values_equal = _NoiseCancellation.Equals(other);

            return values_equal;
        } // NoiseCancellationEquals


        /// <summary>
        /// Returns the first match from the base class's children, then from the noise child, and
        /// null when neither claims the path. GetLocalObject calls this only for paths longer than
        /// this object's own path.
        /// </summary>
        protected object GetLocalObjectFromChild(CLocationID locationid)
        {
            object local_obj = null;

            // check base classes first
            local_obj = base.GetLocalObjectFromChild(locationid);

            // if it was not found in the base members
            if (local_obj == null)
            {
                local_obj = _NoiseCancellation.GetLocalObject(locationid);
            } // if

            return local_obj;
        } // GetLocalObjectFromChild

        /// <summary>
        /// The noise child is tried only when the base class reports false, so a path claimed by
        /// both is handled by the base class.
        /// </summary>
        protected bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool set = false;

            set = base.SetLocalObjectToChild(locationid, obj);

            // if we failed to set it above, then we go to the child
            if (!set)
            {
                set = _NoiseCancellation.SetLocalObject(locationid, obj);
            } // if

            return set;
        } // SetLocalObjectToChild
    } // class CTelcoReceive
} // namespace RmrProtocol
