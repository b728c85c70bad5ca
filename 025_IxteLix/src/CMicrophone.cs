/*
 * Holds the audio settings of one microphone on top of CBasicMicrophone and moves them between
 * protocol objects, other instances, byte payloads and location-addressed property reads and
 * writes. All thirteen values live in one private struct, and every write goes through the public
 * setters, whether it comes from a constructor, SetDefaultValues, SetValues, SetPayloadData or
 * SetValue. The numeric setters clamp to the static Min and Max, drop values that fail their
 * IsValid check and then raise PropertyChanged, while the five enable flags treat 2 as a toggle
 * between 0 and 1. GetPayloadData appends these fields after a nested base payload and
 * SetPayloadData reads them back in the same order, with the shared _SendNotification flag muting
 * per-field events during a bulk load. Location IDs form a node path: SetLocationNodes appends
 * this microphone's node, and GetLocalObject and SetLocalObject match that path as a prefix of a
 * requested one.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Microphone model for IxteLix: the base microphone plus thirteen audio settings held
    /// in one struct. Every write through a property clamps, checks the step and then notifies.
    /// </summary>
    public class CMicrophone : CBasicMicrophone, IMicrophone
    {
        #region Contructors
        /// <summary>
        /// Builds from an RmrProtocol_V2 microphone by running each value through its public
        /// setter, so out-of-range numbers are clamped and off-step ones are dropped. No defaults
        /// are applied first, so a dropped value keeps the zero the struct starts with; for example
        /// an AmbientLevel of -3.3 is inside -80..0 but fails the 0.5 step check and stays 0. An
        /// enable value of 2 from the source toggles the flag from its starting 0 to 1 rather than
        /// being stored.
        /// </summary>
        public CMicrophone( RmrProtocol_V2.CMicrophone obj )
            : base( obj )
        {
            AdaptiveAmbientEnable = obj.AdaptiveAmbientEnable;
            AmbientLevel = obj.AmbientLevel;
            ChairmanOverrideEnable = obj.ChairmanOverrideEnable;
            DecayRate = obj.DecayRate;
            EchoCancelEnable = obj.EchoCancelEnable;
            // Gate and NoiseCancellation get new CGate and CNoiseCancellation objects built from
            // the source parts, not the source objects themselves.
            Gate = new CGate( obj.Gate );
            MixerSelection = obj.MixerSelection;
            NoiseCancellation = new CNoiseCancellation( obj.NoiseCancellation );
            NonLinearProcessing = obj.NonLinearProcessing; ;
            OffAttenuation = obj.OffAttenuation;
            PowerAmpAdaptiveModeEnable = obj.PowerAmpAdaptiveModeEnable;
            PushToTalkEnable = obj.PushToTalkEnable;
            PushToTalkThreshold = obj.PushToTalkThreshold;
            ReferenceSelectionChannel = obj.ReferenceSelectionChannel;
            ReferenceSelectionObject = obj.ReferenceSelectionObject;
        }

        /// <summary>
        /// Same steps as the RmrProtocol_V2 constructor, except that the three level values pass
        /// through Convert.ToDecimal before the setters see them. As there, no defaults are applied
        /// first, so a converted level that fails the range or step check stays at the struct's
        /// zero.
        /// </summary>
        public CMicrophone( RmrProtocol.CMicrophone obj )
            : base( obj )
        {
            AdaptiveAmbientEnable = obj.AdaptiveAmbientEnable;
            // Convert.ToDecimal keeps halves exact, so a source level of 12.5 becomes 12.5M and
            // then passes the 0.5 step check in the setter.
            AmbientLevel = Convert.ToDecimal( obj.AmbientLevel );
            ChairmanOverrideEnable = obj.ChairmanOverrideEnable;
            DecayRate = obj.DecayRate;
            EchoCancelEnable = obj.EchoCancelEnable;
            Gate = new CGate( obj.Gate );
            MixerSelection = obj.MixerSelection;
            NoiseCancellation = new CNoiseCancellation( obj.NoiseCancellation );
            NonLinearProcessing = obj.NonLinearProcessing; ;
            OffAttenuation = Convert.ToDecimal( obj.OffAttenuation );
            PowerAmpAdaptiveModeEnable = obj.PowerAmpAdaptiveModeEnable;
            PushToTalkEnable = obj.PushToTalkEnable;
            PushToTalkThreshold = Convert.ToDecimal( obj.PushToTalkThreshold );
            ReferenceSelectionChannel = obj.ReferenceSelectionChannel;
            ReferenceSelectionObject = obj.ReferenceSelectionObject;
        }

        /// <summary>
        /// SetDefaultValues is overridden in this class, so this call resets the base values and
        /// then writes each microphone field to the same number as its _Default static property.
        /// </summary>
        public CMicrophone( )
        {
            SetDefaultValues( );
        }

        /// <summary>
        /// Chains to the parameterless constructor so defaults are in place before copying; a value
        /// the setters were to reject would keep its default rather than the struct's zero. A null
        /// source makes SetValues throw.
        /// </summary>
        public CMicrophone( CMicrophone microphone )
            : this( )
        {
            SetValues( microphone );
        }

        ~CMicrophone( )
        {
        }
        #endregion
        #region Structures
        /// <summary>
        /// Sequential with Pack = 1 keeps the fields in declaration order with no padding; that
        /// order is also the order GetPayloadData writes and SetPayloadData reads, although those
        /// methods write each field by hand rather than marshalling the struct.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto )]
        private struct SMicrophone
        {
            /// <summary>
            /// The three decimal fields hold levels kept in steps of 0.5; the byte fields hold
            /// small selection codes or the enable flags.
            /// </summary>
            public decimal OffAttenuation;
            public byte DecayRate;
            public byte MixerSelection;
            public decimal AmbientLevel;
            public byte ReferenceSelectionChannel;
            public byte ReferenceSelectionObject;
            public byte NonLinearProcessing;
            /// <summary>
            /// The five enable flags from here down only ever hold 0 or 1: their setters store 0 or
            /// 1 as given and turn a 2 into a toggle, so 2 never reaches the struct.
            /// </summary>
            public byte AdaptiveAmbientEnable;
            public byte ChairmanOverrideEnable;
            public byte EchoCancelEnable;
            public byte PowerAmpAdaptiveModeEnable;
            public byte PushToTalkEnable;
            public decimal PushToTalkThreshold;
        }
        #endregion
        #region Variables
        /// <summary>
        /// Held as a field, not a property, so the setters' in-place writes such as the ++ and --
        /// toggles change this instance's own copy of the struct. It starts all zero until a
        /// constructor or SetDefaultValues fills it.
        /// </summary>
        private SMicrophone _Microphone = new SMicrophone( );
        /// <summary>
        /// Gate read by OnPropertyChanged. SetPayloadData clears it while loading without
        /// notifications and sets it back afterwards, including when the load fails.
        /// </summary>
        private bool _SendNotification = true;
        #endregion
        #region Properties
        public decimal OffAttenuation
        {
            get
            {
                return _Microphone.OffAttenuation;
            }
            // Clamps first, then validates: 75 becomes 60 and is stored, -2 becomes 0. A value
            // inside 0..60 that is not a multiple of 0.5, such as 12.3, fails
            // IsValidOffAttenuation and is dropped with no event, so the old value stays. An
            // accepted write notifies even when the value is unchanged.
            set
            {
                decimal x = value;

                if( x > OffAttenuation_Max )
                    x = OffAttenuation_Max;
                if( x < OffAttenuation_Min )
                    x = OffAttenuation_Min;

                if( IsValidOffAttenuation( x ) )
                {
                    _Microphone.OffAttenuation = x;
                    OnPropertyChanged( "OffAttenuation" );
                }
            }
        }
        public byte DecayRate
        {
            get
            {
                return _Microphone.DecayRate;
            }
            set
            {
                // value is already a byte, so Convert.ToByte changes nothing; the clamps below
                // bring 0 up to 1 and anything from 4 upward down to 3.
                byte x = System.Convert.ToByte( value );

                if( x > DecayRate_Max )
                    x = System.Convert.ToByte( DecayRate_Max );
                if( x < DecayRate_Min )
                    x = System.Convert.ToByte( DecayRate_Min );

                // After the clamp every byte lands in 1..3, which IsValidDecayRate accepts, so
                // each write is stored and notified.
                if( IsValidDecayRate( x ) )
                {
                    _Microphone.DecayRate = x;
                    OnPropertyChanged( "DecayRate" );
                }
            }
        }
        public byte MixerSelection
        {
            get
            {
                return _Microphone.MixerSelection;
            }
            set
            {
                // Clamps into 1..10, so 0 becomes 1 and 200 becomes 10; the clamped result always
                // passes IsValidMixerSelection.
                byte x = System.Convert.ToByte( value );

                if( x > MixerSelection_Max )
                    x = System.Convert.ToByte( MixerSelection_Max );
                if( x < MixerSelection_Min )
                    x = System.Convert.ToByte( MixerSelection_Min );

                if( IsValidMixerSelection( x ) )
                {
                    _Microphone.MixerSelection = x;
                    OnPropertyChanged( "MixerSelection" );
                }
            }
        }
        public decimal AmbientLevel
        {
            get
            {
                return _Microphone.AmbientLevel;
            }
            // The range here runs from -80 up to 0: 5 clamps to 0 and -90 clamps to -80. Inside
            // the range only multiples of 0.5 are kept; -3.25 leaves a remainder of -250 against
            // 500 in IsValidAmbientLevel and is dropped without an event.
            set
            {
                decimal x = value;

                if( x > AmbientLevel_Max )
                    x = AmbientLevel_Max;
                if( x < AmbientLevel_Min )
                    x = AmbientLevel_Min;

                if( IsValidAmbientLevel( x ) )
                {
                    _Microphone.AmbientLevel = x;
                    OnPropertyChanged( "AmbientLevel" );
                }
            }
        }
        public byte ReferenceSelectionChannel
        {
            get
            {
                return _Microphone.ReferenceSelectionChannel;
            }
            set
            {
                // Clamps into 1..20, so 0 becomes 1 and 21 becomes 20, and the result always
                // validates.
                byte x = System.Convert.ToByte( value );

                if( x > ReferenceSelectionChannel_Max )
                    x = System.Convert.ToByte( ReferenceSelectionChannel_Max );
                if( x < ReferenceSelectionChannel_Min )
                    x = System.Convert.ToByte( ReferenceSelectionChannel_Min );

                if( IsValidReferenceSelectionChannel( x ) )
                {
                    _Microphone.ReferenceSelectionChannel = x;
                    OnPropertyChanged( "ReferenceSelectionChannel" );
                }
            }
        }
        public byte ReferenceSelectionObject
        {
            get
            {
                return _Microphone.ReferenceSelectionObject;
            }
            set
            {
                // Min 0 and Max 255 span the whole byte range, so neither clamp ever changes x and
                // every value is stored.
                byte x = System.Convert.ToByte( value );

                if( x > ReferenceSelectionObject_Max )
                    x = System.Convert.ToByte( ReferenceSelectionObject_Max );
                if( x < ReferenceSelectionObject_Min )
                    x = System.Convert.ToByte( ReferenceSelectionObject_Min );

                if( IsValidReferenceSelectionObject( x ) )
                {
                    _Microphone.ReferenceSelectionObject = x;
                    OnPropertyChanged( "ReferenceSelectionObject" );
                }
            }
        }
        public byte NonLinearProcessing
        {
            get
            {
                return _Microphone.NonLinearProcessing;
            }
            set
            {
                // Clamps into 0..3; the lower clamp never fires for a byte because Min is 0, while
                // 9 becomes 3.
                byte x = System.Convert.ToByte( value );

                if( x > NonLinearProcessing_Max )
                    x = System.Convert.ToByte( NonLinearProcessing_Max );
                if( x < NonLinearProcessing_Min )
                    x = System.Convert.ToByte( NonLinearProcessing_Min );

                if( IsValidNonLinearProcessing( x ) )
                {
                    _Microphone.NonLinearProcessing = x;
                    OnPropertyChanged( "NonLinearProcessing" );
                }
            }
        }
        public byte AdaptiveAmbientEnable
        {
            get
            {
                return _Microphone.AdaptiveAmbientEnable;
            }
            // No clamp here: 3 or more fails IsValidAdaptiveAmbientEnable and is dropped silently.
            // 0 and 1 are stored as given, and 2 is a toggle command: from 0 the flag becomes 1,
            // from 1 it becomes 0.
            set
            {
                if( IsValidAdaptiveAmbientEnable( value ) )
                {
                    if( value == 2 )
                    {
                        // Because the field only ever holds 0 or 1, the else branch always takes 1
                        // back to 0.
                        if( _Microphone.AdaptiveAmbientEnable == 0 )
                        {
                            ( _Microphone.AdaptiveAmbientEnable )++;
                        }
                        else
                        {
                            ( _Microphone.AdaptiveAmbientEnable )--;
                        }
                    }
                    else
                    {
                        _Microphone.AdaptiveAmbientEnable = value;
                    }
                    // The event fires for every accepted write, including a 0 written over an
                    // existing 0.
                    OnPropertyChanged( "AdaptiveAmbientEnable" );
                }
            }
        }
        public byte ChairmanOverrideEnable
        {
            get
            {
                return _Microphone.ChairmanOverrideEnable;
            }
            set
            {
                // Same rule as AdaptiveAmbientEnable: 0 and 1 are stored, 2 flips the current 0/1
                // state, and anything above 2 is ignored without an event.
                if( IsValidChairmanOverrideEnable( value ) )
                {
                    if( value == 2 )
                    {
                        if( _Microphone.ChairmanOverrideEnable == 0 )
                        {
                            ( _Microphone.ChairmanOverrideEnable )++;
                        }
                        else
                        {
                            ( _Microphone.ChairmanOverrideEnable )--;
                        }
                    }
                    else
                    {
                        _Microphone.ChairmanOverrideEnable = value;
                    }
                    OnPropertyChanged( "ChairmanOverrideEnable" );
                }
            }
        }
        public byte EchoCancelEnable
        {
            get
            {
                return _Microphone.EchoCancelEnable;
            }
            set
            {
                // Toggle rule again: with the flag at 1, writing 2 leaves it at 0, and writing 2
                // again brings it back to 1.
                if( IsValidEchoCancelEnable( value ) )
                {
                    if( value == 2 )
                    {
                        if( _Microphone.EchoCancelEnable == 0 )
                        {
                            ( _Microphone.EchoCancelEnable )++;
                        }
                        else
                        {
                            ( _Microphone.EchoCancelEnable )--;
                        }
                    }
                    else
                    {
                        _Microphone.EchoCancelEnable = value;
                    }
                    OnPropertyChanged( "EchoCancelEnable" );
                }
            }
        }
        public byte PowerAmpAdaptiveModeEnable
        {
            get
            {
                return _Microphone.PowerAmpAdaptiveModeEnable;
            }
            set
            {
                // 0 and 1 set the flag directly and 2 flips it; values from 3 upward fail
                // validation and leave it unchanged.
                if( IsValidPowerAmpAdaptiveModeEnable( value ) )
                {
                    if( value == 2 )
                    {
                        if( _Microphone.PowerAmpAdaptiveModeEnable == 0 )
                        {
                            ( _Microphone.PowerAmpAdaptiveModeEnable )++;
                        }
                        else
                        {
                            ( _Microphone.PowerAmpAdaptiveModeEnable )--;
                        }
                    }
                    else
                    {
                        _Microphone.PowerAmpAdaptiveModeEnable = value;
                    }
                    OnPropertyChanged( "PowerAmpAdaptiveModeEnable" );
                }
            }
        }
        public byte PushToTalkEnable
        {
            get
            {
                return _Microphone.PushToTalkEnable;
            }
            set
            {
                // Same set-or-toggle handling as the other enable flags; every accepted write,
                // toggle included, raises PropertyChanged.
                if( IsValidPushToTalkEnable( value ) )
                {
                    if( value == 2 )
                    {
                        if( _Microphone.PushToTalkEnable == 0 )
                        {
                            ( _Microphone.PushToTalkEnable )++;
                        }
                        else
                        {
                            ( _Microphone.PushToTalkEnable )--;
                        }
                    }
                    else
                    {
                        _Microphone.PushToTalkEnable = value;
                    }
                    OnPropertyChanged( "PushToTalkEnable" );
                }
            }
        }
        public decimal PushToTalkThreshold
        {
            get
            {
                return _Microphone.PushToTalkThreshold;
            }
            // The range runs from -100 up to 0 in 0.5 steps: -100.5 clamps to -100, 0.7 clamps to
            // 0, and -12.75 is inside the range but off-step, so it is dropped and the old
            // threshold stays.
            set
            {
                decimal x = value;

                if( x > PushToTalkThreshold_Max )
                    x = PushToTalkThreshold_Max;
                if( x < PushToTalkThreshold_Min )
                    x = PushToTalkThreshold_Min;

                if( IsValidPushToTalkThreshold( x ) )
                {
                    _Microphone.PushToTalkThreshold = x;
                    OnPropertyChanged( "PushToTalkThreshold" );
                }
            }
        }
        #endregion
        #region Static Properties
        /// <summary>
        /// Each setting has the same nine static descriptors. In this file only Min and Max are
        /// read, by the setters' clamps, and PropertyID matches the case labels in GetValue and
        /// SetValue. The Min, Max and 0.5 Increment values are repeated as literals inside the
        /// IsValid methods, so a range change has to be made in both places; a Max raised only here
        /// would clamp to a value that validation then rejects.
        /// </summary>
        public static decimal OffAttenuation_Max
        {
            get { return (decimal)60.00; }
        }
        public static decimal OffAttenuation_Min
        {
            get { return (decimal)0.00; }
        }
        /// <summary>
        /// SetDefaultValues writes the literal 0.00M rather than reading this property, so the two
        /// are kept equal by hand.
        /// </summary>
        public static decimal OffAttenuation_Default
        {
            get { return (decimal)0.00; }
        }
        /// <summary>
        /// 0.50 expressed in thousandths is the 500 that IsValidOffAttenuation uses as its step.
        /// </summary>
        public static decimal OffAttenuation_Increment
        {
            get { return (decimal)0.50; }
        }
        public static byte OffAttenuation_Precision
        {
            get { return 1; }
        }
        public static bool OffAttenuation_ReadOnly
        {
            get { return false; }
        }
        public static uint OffAttenuation_ArrayCount
        {
            get { return 0; }
        }
        public static string OffAttenuation_Description
        {
            get { return "OffAttenuation will set the off attenuation value."; }
        }
        /// <summary>
        /// The key GetValue and SetValue switch on; 11 selects OffAttenuation.
        /// </summary>
        public static uint OffAttenuation_PropertyID
        {
            get { return 11; }
        }
        /// <summary>
        /// DecayRate and the other byte settings move in whole steps of 1, so their validators are
        /// decided by the range alone.
        /// </summary>
        public static byte DecayRate_Max
        {
            get { return 3; }
        }
        public static byte DecayRate_Min
        {
            get { return 1; }
        }
        public static byte DecayRate_Default
        {
            get { return 1; }
        }
        public static byte DecayRate_Increment
        {
            get { return 1; }
        }
        public static byte DecayRate_Precision
        {
            get { return 1; }
        }
        public static bool DecayRate_ReadOnly
        {
            get { return false; }
        }
        public static uint DecayRate_ArrayCount
        {
            get { return 0; }
        }
        public static string DecayRate_Description
        {
            get { return "DecayRate will set the decay rate. 1 = slow, 2 = medium, 3 = fast."; }
        }
        public static uint DecayRate_PropertyID
        {
            get { return 12; }
        }
        /// <summary>
        /// Upper clamp for MixerSelection; IsValidMixerSelection repeats 10 as a literal.
        /// </summary>
        public static byte MixerSelection_Max
        {
            get { return 10; }
        }
        public static byte MixerSelection_Min
        {
            get { return 1; }
        }
        public static byte MixerSelection_Default
        {
            get { return 1; }
        }
        public static byte MixerSelection_Increment
        {
            get { return 1; }
        }
        public static byte MixerSelection_Precision
        {
            get { return 1; }
        }
        public static bool MixerSelection_ReadOnly
        {
            get { return false; }
        }
        public static uint MixerSelection_ArrayCount
        {
            get { return 0; }
        }
        public static string MixerSelection_Description
        {
            get { return "The range of this property is the number of gating objects in the device."; }
        }
        public static uint MixerSelection_PropertyID
        {
            get { return 13; }
        }
        /// <summary>
        /// For AmbientLevel the maximum is 0 and the minimum negative, so valid values run from -80
        /// up to 0.
        /// </summary>
        public static decimal AmbientLevel_Max
        {
            get { return (decimal)0.00; }
        }
        public static decimal AmbientLevel_Min
        {
            get { return (decimal)-80.00; }
        }
        public static decimal AmbientLevel_Default
        {
            get { return (decimal)0.00; }
        }
        /// <summary>
        /// Same 0.5 step as OffAttenuation; IsValidAmbientLevel checks it as multiples of 500
        /// thousandths.
        /// </summary>
        public static decimal AmbientLevel_Increment
        {
            get { return (decimal)0.50; }
        }
        public static byte AmbientLevel_Precision
        {
            get { return 1; }
        }
        public static bool AmbientLevel_ReadOnly
        {
            get { return false; }
        }
        public static uint AmbientLevel_ArrayCount
        {
            get { return 0; }
        }
        public static string AmbientLevel_Description
        {
            get { return "AmbientLevel will set the level of ambient noise to a specific level."; }
        }
        public static uint AmbientLevel_PropertyID
        {
            get { return 14; }
        }
        /// <summary>
        /// Upper clamp for ReferenceSelectionChannel, repeated as 20 in
        /// IsValidReferenceSelectionChannel.
        /// </summary>
        public static byte ReferenceSelectionChannel_Max
        {
            get { return 20; }
        }
        public static byte ReferenceSelectionChannel_Min
        {
            get { return 1; }
        }
        public static byte ReferenceSelectionChannel_Default
        {
            get { return 1; }
        }
        public static byte ReferenceSelectionChannel_Increment
        {
            get { return 1; }
        }
        public static byte ReferenceSelectionChannel_Precision
        {
            get { return 1; }
        }
        public static bool ReferenceSelectionChannel_ReadOnly
        {
            get { return false; }
        }
        public static uint ReferenceSelectionChannel_ArrayCount
        {
            get { return 0; }
        }
        public static string ReferenceSelectionChannel_Description
        {
            get { return "ReferenceSelectionChannel will select the output channel used for echo cancellation."; }
        }
        public static uint ReferenceSelectionChannel_PropertyID
        {
            get { return 15; }
        }
        /// <summary>
        /// Equal to byte.MaxValue, so this range never rejects or clamps a byte.
        /// </summary>
        public static byte ReferenceSelectionObject_Max
        {
            get { return 255; }
        }
        public static byte ReferenceSelectionObject_Min
        {
            get { return 0; }
        }
        public static byte ReferenceSelectionObject_Default
        {
            get { return 0; }
        }
        public static byte ReferenceSelectionObject_Increment
        {
            get { return 1; }
        }
        public static byte ReferenceSelectionObject_Precision
        {
            get { return 1; }
        }
        public static bool ReferenceSelectionObject_ReadOnly
        {
            get { return false; }
        }
        public static uint ReferenceSelectionObject_ArrayCount
        {
            get { return 0; }
        }
        public static string ReferenceSelectionObject_Description
        {
            get { return "ReferenceSelectionObject will select the output object used for echo cancellation."; }
        }
        public static uint ReferenceSelectionObject_PropertyID
        {
            get { return 16; }
        }
        /// <summary>
        /// Upper clamp for NonLinearProcessing; the clamp and IsValidNonLinearProcessing both use
        /// 3.
        /// </summary>
        public static byte NonLinearProcessing_Max
        {
            get { return 3; }
        }
        public static byte NonLinearProcessing_Min
        {
            get { return 0; }
        }
        public static byte NonLinearProcessing_Default
        {
            get { return 0; }
        }
        public static byte NonLinearProcessing_Increment
        {
            get { return 1; }
        }
        public static byte NonLinearProcessing_Precision
        {
            get { return 1; }
        }
        public static bool NonLinearProcessing_ReadOnly
        {
            get { return false; }
        }
        public static uint NonLinearProcessing_ArrayCount
        {
            get { return 0; }
        }
        public static string NonLinearProcessing_Description
        {
            get { return "NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive."; }
        }
        public static uint NonLinearProcessing_PropertyID
        {
            get { return 17; }
        }
        /// <summary>
        /// A Max of 2 for the enable flags admits the toggle command; the stored state itself never
        /// exceeds 1.
        /// </summary>
        public static byte AdaptiveAmbientEnable_Max
        {
            get { return 2; }
        }
        public static byte AdaptiveAmbientEnable_Min
        {
            get { return 0; }
        }
        public static byte AdaptiveAmbientEnable_Default
        {
            get { return 0; }
        }
        public static byte AdaptiveAmbientEnable_Increment
        {
            get { return 1; }
        }
        public static byte AdaptiveAmbientEnable_Precision
        {
            get { return 1; }
        }
        public static bool AdaptiveAmbientEnable_ReadOnly
        {
            get { return false; }
        }
        public static uint AdaptiveAmbientEnable_ArrayCount
        {
            get { return 0; }
        }
        public static string AdaptiveAmbientEnable_Description
        {
            get { return "AdaptiveAmbientEnable will enable the automatic setting of the ambient noise level."; }
        }
        /// <summary>
        /// The enable flags use a separate block of PropertyIDs from the 11 to 17 of the level and
        /// selection settings; the case labels in GetValue and SetValue repeat these numbers as
        /// literals.
        /// </summary>
        public static uint AdaptiveAmbientEnable_PropertyID
        {
            get { return 65542; }
        }
        public static byte ChairmanOverrideEnable_Max
        {
            get { return 2; }
        }
        public static byte ChairmanOverrideEnable_Min
        {
            get { return 0; }
        }
        public static byte ChairmanOverrideEnable_Default
        {
            get { return 0; }
        }
        public static byte ChairmanOverrideEnable_Increment
        {
            get { return 1; }
        }
        public static byte ChairmanOverrideEnable_Precision
        {
            get { return 1; }
        }
        public static bool ChairmanOverrideEnable_ReadOnly
        {
            get { return false; }
        }
        public static uint ChairmanOverrideEnable_ArrayCount
        {
            get { return 0; }
        }
        public static string ChairmanOverrideEnable_Description
        {
            get { return "ChairmanOverrideEnable will allow a microphone to override the volumes of the other microphones."; }
        }
        public static uint ChairmanOverrideEnable_PropertyID
        {
            get { return 65543; }
        }
        public static byte EchoCancelEnable_Max
        {
            get { return 2; }
        }
        public static byte EchoCancelEnable_Min
        {
            get { return 0; }
        }
        public static byte EchoCancelEnable_Default
        {
            get { return 0; }
        }
        public static byte EchoCancelEnable_Increment
        {
            get { return 1; }
        }
        public static byte EchoCancelEnable_Precision
        {
            get { return 1; }
        }
        public static bool EchoCancelEnable_ReadOnly
        {
            get { return false; }
        }
        public static uint EchoCancelEnable_ArrayCount
        {
            get { return 0; }
        }
        public static string EchoCancelEnable_Description
        {
            get { return "EchoCancelEnable will enable auto echo cancellation."; }
        }
        public static uint EchoCancelEnable_PropertyID
        {
            get { return 65544; }
        }
        public static byte PowerAmpAdaptiveModeEnable_Max
        {
            get { return 2; }
        }
        public static byte PowerAmpAdaptiveModeEnable_Min
        {
            get { return 0; }
        }
        public static byte PowerAmpAdaptiveModeEnable_Default
        {
            get { return 0; }
        }
        public static byte PowerAmpAdaptiveModeEnable_Increment
        {
            get { return 1; }
        }
        public static byte PowerAmpAdaptiveModeEnable_Precision
        {
            get { return 1; }
        }
        public static bool PowerAmpAdaptiveModeEnable_ReadOnly
        {
            get { return false; }
        }
        public static uint PowerAmpAdaptiveModeEnable_ArrayCount
        {
            get { return 0; }
        }
        public static string PowerAmpAdaptiveModeEnable_Description
        {
            get { return "PowerAmpAdaptiveModeEnable will enable the adaptive ambient level adjustment on a power amp device."; }
        }
        public static uint PowerAmpAdaptiveModeEnable_PropertyID
        {
            get { return 65545; }
        }
        public static byte PushToTalkEnable_Max
        {
            get { return 2; }
        }
        public static byte PushToTalkEnable_Min
        {
            get { return 0; }
        }
        public static byte PushToTalkEnable_Default
        {
            get { return 0; }
        }
        public static byte PushToTalkEnable_Increment
        {
            get { return 1; }
        }
        public static byte PushToTalkEnable_Precision
        {
            get { return 1; }
        }
        public static bool PushToTalkEnable_ReadOnly
        {
            get { return false; }
        }
        public static uint PushToTalkEnable_ArrayCount
        {
            get { return 0; }
        }
        public static string PushToTalkEnable_Description
        {
            get { return "PushToTalkEnable will enable push to talk functionality of a microphone."; }
        }
        public static uint PushToTalkEnable_PropertyID
        {
            get { return 65546; }
        }
        /// <summary>
        /// Like AmbientLevel, the threshold range is negative up to 0, here starting from -100.
        /// </summary>
        public static decimal PushToTalkThreshold_Max
        {
            get { return (decimal)0.00; }
        }
        public static decimal PushToTalkThreshold_Min
        {
            get { return (decimal)-100.00; }
        }
        public static decimal PushToTalkThreshold_Default
        {
            get { return (decimal)0.00; }
        }
        /// <summary>
        /// Same 0.5 step, checked in IsValidPushToTalkThreshold as multiples of 500 thousandths.
        /// </summary>
        public static decimal PushToTalkThreshold_Increment
        {
            get { return (decimal)0.50; }
        }
        public static byte PushToTalkThreshold_Precision
        {
            get { return 1; }
        }
        public static bool PushToTalkThreshold_ReadOnly
        {
            get { return false; }
        }
        public static uint PushToTalkThreshold_ArrayCount
        {
            get { return 0; }
        }
        public static string PushToTalkThreshold_Description
        {
            get { return "PushToTalkThreshold will set the level at which the object will start processing the audio."; }
        }
        public static uint PushToTalkThreshold_PropertyID
        {
            get { return 65547; }
        }

        #endregion
        #region Implementation

        #region Values

        /// <summary>
        /// Runs the base reset first, then writes each default through its setter, so each field
        /// raises PropertyChanged when a handler is attached and _SendNotification is set. The
        /// enable flags get 0, not 2, so they are set rather than toggled. When called from the
        /// constructor no handler can be attached yet, so no events are seen.
        /// </summary>
        public override void SetDefaultValues( )
        {
            base.SetDefaultValues( );

            // Every literal here equals the matching _Default static property.
            OffAttenuation = 0.00M;
            DecayRate = 1;
            MixerSelection = 1;
            AmbientLevel = 0.00M;
            ReferenceSelectionChannel = 1;
            ReferenceSelectionObject = 0;
            NonLinearProcessing = 0;
            AdaptiveAmbientEnable = 0;
            ChairmanOverrideEnable = 0;
            EchoCancelEnable = 0;
            PowerAmpAdaptiveModeEnable = 0;
            PushToTalkEnable = 0;
            PushToTalkThreshold = 0.00M;
        }

        /// <summary>
        /// Copies the base values and then each field through its setter. Source values came
        /// through the same setters, so they are already in range and on-step and are stored
        /// unchanged, and the source's enable flags are 0 or 1, never the toggle value 2. Passing
        /// this instance rewrites every field with its own value and raises an event for each.
        /// </summary>
        public void SetValues( CMicrophone microphone )
        {
            base.SetValues( microphone );

            OffAttenuation = microphone.OffAttenuation;
            DecayRate = microphone.DecayRate;
            MixerSelection = microphone.MixerSelection;
            AmbientLevel = microphone.AmbientLevel;
            ReferenceSelectionChannel = microphone.ReferenceSelectionChannel;
            ReferenceSelectionObject = microphone.ReferenceSelectionObject;
            NonLinearProcessing = microphone.NonLinearProcessing;
            AdaptiveAmbientEnable = microphone.AdaptiveAmbientEnable;
            ChairmanOverrideEnable = microphone.ChairmanOverrideEnable;
            EchoCancelEnable = microphone.EchoCancelEnable;
            PowerAmpAdaptiveModeEnable = microphone.PowerAmpAdaptiveModeEnable;
            PushToTalkEnable = microphone.PushToTalkEnable;
            PushToTalkThreshold = microphone.PushToTalkThreshold;
        }

        #endregion

        #region Comparison
        /// <summary>
        /// True only when other is a CMicrophone, the base comparison agrees and all thirteen
        /// fields match; null or any other type gives false. The fields are read straight from the
        /// other instance's struct, bypassing its properties, and decimal equality compares value,
        /// so 0.5M and 0.50M count as equal.
        /// </summary>
        public override bool Equals( object other )
        {
            return ( other is CMicrophone ) && base.Equals( other ) && ( ( CMicrophone ) other )._Microphone.OffAttenuation == _Microphone.OffAttenuation && ( ( CMicrophone ) other )._Microphone.DecayRate == _Microphone.DecayRate && ( ( CMicrophone ) other )._Microphone.MixerSelection == _Microphone.MixerSelection && ( ( CMicrophone ) other )._Microphone.AmbientLevel == _Microphone.AmbientLevel && ( ( CMicrophone ) other )._Microphone.ReferenceSelectionChannel == _Microphone.ReferenceSelectionChannel && ( ( CMicrophone ) other )._Microphone.ReferenceSelectionObject == _Microphone.ReferenceSelectionObject && ( ( CMicrophone ) other )._Microphone.NonLinearProcessing == _Microphone.NonLinearProcessing && ( ( CMicrophone ) other )._Microphone.AdaptiveAmbientEnable == _Microphone.AdaptiveAmbientEnable && ( ( CMicrophone ) other )._Microphone.ChairmanOverrideEnable == _Microphone.ChairmanOverrideEnable && ( ( CMicrophone ) other )._Microphone.EchoCancelEnable == _Microphone.EchoCancelEnable && ( ( CMicrophone ) other )._Microphone.PowerAmpAdaptiveModeEnable == _Microphone.PowerAmpAdaptiveModeEnable && ( ( CMicrophone ) other )._Microphone.PushToTalkEnable == _Microphone.PushToTalkEnable && ( ( CMicrophone ) other )._Microphone.PushToTalkThreshold == _Microphone.PushToTalkThreshold;
        }

        /// <summary>
        /// Delegates to the base hash, so two microphones that differ only in these thirteen fields
        /// share a hash code.
        /// </summary>
        public override int GetHashCode( )
        {
            return base.GetHashCode( );
        }
        #endregion

        #region Validation

        /// <summary>
        /// Combines the base check with the per-field validators, reading the stored struct values
        /// directly rather than through the properties.
        /// </summary>
        public override bool IsValid( )
        {
            return !( !base.IsValid( ) && !IsValidOffAttenuation( _Microphone.OffAttenuation ) && !IsValidDecayRate( _Microphone.DecayRate ) && !IsValidMixerSelection( _Microphone.MixerSelection ) && !IsValidAmbientLevel( _Microphone.AmbientLevel ) && !IsValidReferenceSelectionChannel( _Microphone.ReferenceSelectionChannel ) && !IsValidReferenceSelectionObject( _Microphone.ReferenceSelectionObject ) && !IsValidNonLinearProcessing( _Microphone.NonLinearProcessing ) && !IsValidAdaptiveAmbientEnable( _Microphone.AdaptiveAmbientEnable ) && !IsValidChairmanOverrideEnable( _Microphone.ChairmanOverrideEnable ) && !IsValidEchoCancelEnable( _Microphone.EchoCancelEnable ) && !IsValidPowerAmpAdaptiveModeEnable( _Microphone.PowerAmpAdaptiveModeEnable ) && !IsValidPushToTalkEnable( _Microphone.PushToTalkEnable ) ) || IsValidPushToTalkThreshold( _Microphone.PushToTalkThreshold );
        }

        #endregion

        #region Serialization

        #region IO
        /// <summary>
        /// Writes the base payload first and then the thirteen fields in struct order. Each level
        /// is converted to a 4-byte float but given a slot of sizeof(decimal), 16 bytes, so the 12
        /// bytes after it stay zero; the total length is the base payload length plus 3 × 16 + 10 =
        /// 58. Any exception during the writes is caught and reported as false, with the payload
        /// left partly filled.
        /// </summary>
        public override bool GetPayloadData( out C1Packet.SPayload payload )
        {
            bool rValue = true;

            // InitPayload tags the payload with the Microphone type that SetPayloadData checks
            // before reading.
            C1Packet.InitPayload( out payload, ( byte ) Constants.EPayloadType.Microphone, 3 );
            try
            {
                C1Packet.SPayload tempPayload;
                // The base payload is built separately and then copied whole into the front of
                // this one, so it travels nested inside it.
                base.GetPayloadData( out tempPayload );
                uint index = 0;
                // Example: with a base payload of 40 bytes the buffer is 40 + 58 = 98 bytes.
                uint tempPayloadLength = ( tempPayload.Header.PayloadLength + sizeof( decimal ) + sizeof( byte ) + sizeof( byte ) + sizeof( decimal ) + sizeof( byte ) + sizeof( byte ) + sizeof( byte ) + sizeof( byte ) + sizeof( byte ) + sizeof( byte ) + sizeof( byte ) + sizeof( byte ) + sizeof( decimal ) );

                payload.Payload = new byte[ tempPayloadLength ];

                C1Packet.PayloadToByteArray( tempPayload ).CopyTo( payload.Payload, index );
                // Advances by the base length so the first field starts right after the nested
                // payload; with that length L, OffAttenuation sits at L, DecayRate at L + 16,
                // MixerSelection at L + 17 and AmbientLevel at L + 18.
                index += tempPayload.Header.PayloadLength;

                // The (float) cast turns the decimal into a single; halves such as 12.5 are exact,
                // and BitConverter writes the bytes in the machine's byte order.
                BitConverter.GetBytes( ( float ) _Microphone.OffAttenuation ).CopyTo( payload.Payload, index ); 

                index += sizeof( decimal );

                payload.Payload[ index++ ] = _Microphone.DecayRate;

                payload.Payload[ index++ ] = _Microphone.MixerSelection;

                BitConverter.GetBytes( ( float ) _Microphone.AmbientLevel ).CopyTo( payload.Payload, index ); 

                // After AmbientLevel the single-byte run starts at L + 34: the two reference
                // selections, NonLinearProcessing and the five enable flags fill L + 34 through L
                // + 41.
                index += sizeof( decimal );

                payload.Payload[ index++ ] = _Microphone.ReferenceSelectionChannel;

                payload.Payload[ index++ ] = _Microphone.ReferenceSelectionObject;

                payload.Payload[ index++ ] = _Microphone.NonLinearProcessing;

                payload.Payload[ index++ ] = _Microphone.AdaptiveAmbientEnable;

                payload.Payload[ index++ ] = _Microphone.ChairmanOverrideEnable;

                payload.Payload[ index++ ] = _Microphone.EchoCancelEnable;

                payload.Payload[ index++ ] = _Microphone.PowerAmpAdaptiveModeEnable;

                payload.Payload[ index++ ] = _Microphone.PushToTalkEnable;

                // PushToTalkThreshold lands at L + 42, and its 16-byte slot ends the buffer at L +
                // 58.
                BitConverter.GetBytes( ( float ) _Microphone.PushToTalkThreshold ).CopyTo( payload.Payload, index ); 

                index += sizeof( decimal );
                // Recomputes the header length from the filled buffer; done last so it covers
                // every field.
                C1Packet.CalculatePayloadLength( ref payload );
            }
            catch
            {
                // Any exception while building or copying is swallowed and reported only through
                // the false return.
                rValue = false;
            }

            return rValue;
        }

        /// <summary>
        /// Reads what GetPayloadData writes: checks the Microphone type tag, unpacks the nested
        /// base payload and hands it to the base, then reads the thirteen fields at the same
        /// offsets. Each value goes through its setter, so wire values are clamped and checked like
        /// local writes; a DecayRate byte of 7 becomes 3, and an enable byte of 2 toggles the
        /// current flag. isCopy is only passed on to the base.
        /// </summary>
        public override bool SetPayloadData( C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true )
        {
            bool rValue = true;

            // Checked before anything is read, so a payload of another type returns false and
            // leaves every field untouched.
            if( payload.Header.PayloadType == ( byte ) Constants.EPayloadType.Microphone )
            {
                try
                {
                    // With notifications off, the flag is cleared before any setter runs so the
                    // per-field events are muted; the base call also receives sendNotifications.
                    if( !sendNotifications )
                        _SendNotification = false;

                    uint index = 0;
                    // ByteArrayToPayload parses the nested base payload from the start of the
                    // buffer and moves index past it, so index then points at OffAttenuation.
                    C1Packet.SPayload tempPayload = C1Packet.ByteArrayToPayload( payload.Payload, ref index );

                    base.SetPayloadData( tempPayload, isCopy, sendNotifications );

                    // Only the first 4 bytes of the 16-byte slot are read, as a float, and widened
                    // to decimal; the next step skips the rest of the slot.
                    OffAttenuation = ( decimal ) BitConverter.ToSingle( payload.Payload, ( int ) index ); 

                    index += sizeof( decimal );

                    DecayRate = payload.Payload[ index++ ];

                    MixerSelection = payload.Payload[ index++ ];

                    AmbientLevel = ( decimal ) BitConverter.ToSingle( payload.Payload, ( int ) index ); 

                    index += sizeof( decimal );

                    ReferenceSelectionChannel = payload.Payload[ index++ ];

                    ReferenceSelectionObject = payload.Payload[ index++ ];

                    NonLinearProcessing = payload.Payload[ index++ ];

                    AdaptiveAmbientEnable = payload.Payload[ index++ ];

                    ChairmanOverrideEnable = payload.Payload[ index++ ];

                    EchoCancelEnable = payload.Payload[ index++ ];

                    PowerAmpAdaptiveModeEnable = payload.Payload[ index++ ];

                    PushToTalkEnable = payload.Payload[ index++ ];

                    PushToTalkThreshold = ( decimal ) BitConverter.ToSingle( payload.Payload, ( int ) index ); 

                    index += sizeof( decimal );

                    // After a muted load the flag is restored and one combined "Microphone" event
                    // stands in for the per-field ones that were dropped.
                    if( !sendNotifications )
                    {
                        _SendNotification = true;
                        OnPropertyChanged( "Microphone" );
                    }
                }
                catch
                {
                    // On failure, such as a buffer too short for the reads, the flag is still
                    // restored so later writes notify again; fields already read keep their new
                    // values.
                    if( !sendNotifications )
                        _SendNotification = true;
                    rValue = false;
                }
            }
            else
            {
                rValue = false;
            }

            return rValue;
        }
        #endregion

        #region Locations
        /// <summary>
        /// With addNode true, builds this microphone's location as the given parent path plus one
        /// node for itself, holding its ID and the Microphone object type, stores it in LocationID
        /// and records the serialized size as TotalSize. Example: parents [P1, P2] give a Count of
        /// 3 with this node last. With addNode false the nodes argument is ignored and the current
        /// LocationID path is passed on.
        /// </summary>
        public override void SetLocationNodes( CIDNode[] nodes, bool addNode = true )
        {
            if( addNode )
            {
                CIDNode tempLocationNode = new CIDNode( );
                tempLocationNode.ObjectID = ID;
                tempLocationNode.Type = (byte)( Constants.EObjects.Microphone );
                // A new array one longer than the input is filled, so the caller's array is left
                // unchanged; a null nodes throws here.
                CIDNode[] tempNodes = new CIDNode[ nodes.Length + 1 ];
                for( int i = 0; i < nodes.Length; i++ )
                {
                    tempNodes[ i ] = nodes[ i ];
                }
                tempNodes[ tempNodes.Length - 1 ] = tempLocationNode;
                LocationID.VersionNumber = 1;
                // The cast keeps only the low 8 bits in the default unchecked context, so Count
                // fits paths of up to 255 nodes.
                LocationID.Count = ( byte ) ( tempNodes.Length );
                LocationID.IDNode = tempNodes;
                C1Packet.SPayload payload;
                // TotalSize is the length of the serialized LocationID, so it is taken only after
                // VersionNumber, Count and IDNode are final.
                LocationID.GetPayloadData( out payload );
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
            // Passing addNode false stops the base from appending a node of its own; it receives
            // the path already built here.
            base.SetLocationNodes( LocationID.IDNode, false );
        }

        /// <summary>
        /// Treats this microphone's path as a prefix of the requested one, comparing nodes with
        /// CIDNode.Equals. Example: with its own path [A, B, M], a request for [A, B, M] returns
        /// this, [A, B, M, X] goes to the child lookup, and [A, C, M] or the shorter [A, B] returns
        /// null.
        /// </summary>
        public override object GetLocalObject( CLocationID locationid )
        {
            object localobject = null;

            CLocationID localid = this.LocationID;
            // A requested path shorter than this one can never match, and the check also keeps the
            // loop below within locationid.IDNode.
            if( localid.Count <= locationid.Count )
            {
                bool match = true;
                for( ushort i = 0; i < localid.Count; i++ )
                {
                    if( !localid.IDNode[ i ].Equals( locationid.IDNode[ i ] ) )
                    {
                        match = false;
                        break;
                    }
                }
                if( match )
                {
                    if( locationid.Count > localid.Count )
                    {
                        // A longer path with a matching prefix is resolved by the child lookup,
                        // which may itself return null.
                        localobject = this.GetLocalObjectFromChild( locationid );
                    }
                    else
                    {
                        localobject = this;
                    }
                }
            }

            return localobject;
        }

        /// <summary>
        /// Same prefix match as GetLocalObject. On an exact match it copies values from obj when
        /// obj is a CMicrophone and returns true; any other object type returns false with nothing
        /// changed. Longer paths go to the child handler, and paths that do not match return false.
        /// </summary>
        public override bool SetLocalObject( CLocationID locationid, object obj )
        {
            bool rValue = false;

            CLocationID localid = this.LocationID;
            if( localid.Count <= locationid.Count )
            {
                bool match = true;
                for( ushort i = 0; i < localid.Count; i++ )
                {
                    if( !localid.IDNode[ i ].Equals( locationid.IDNode[ i ] ) )
                    {
                        match = false;
                        break;
                    }
                }
                if( match )
                {
                    if( locationid.Count > localid.Count )
                    {
                        rValue = this.SetLocalObjectToChild( locationid, obj );
                    }
                    else
                    {
                        if( obj is CMicrophone )
                        {
                            // SetValues copies through the setters, so obj's values are clamped
                            // and checked like any other write.
                            this.SetValues( ( CMicrophone ) obj );
                            rValue = true;
                        }
                    }
                }
            }

            return rValue;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the setting selected by propertyid, boxed as a decimal or byte, once the
        /// location resolves to a CMicrophone; IDs not listed here go to the base. A location that
        /// does not resolve returns null. The values are read from this instance's properties.
        /// </summary>
        public override object GetValue( CLocationID locationid, uint propertyid )
        {
            object value = null;

            object obj = this.GetLocalObject( locationid );
            if( obj != null )
            {
                if( obj is CMicrophone )
                {
                    switch( propertyid )
                    {
                        // These case labels are the PropertyID static values written out as
                        // literals; a changed PropertyID has to be changed here and in SetValue as
                        // well.
                        case 11:
                            value = OffAttenuation;
                            break;
                         case 12:
                            value = DecayRate;
                            break;
                         case 13:
                            value = MixerSelection;
                            break;
                         case 14:
                            value = AmbientLevel;
                            break;
                         case 15:
                            value = ReferenceSelectionChannel;
                            break;
                         case 16:
                            value = ReferenceSelectionObject;
                            break;
                         case 17:
                            value = NonLinearProcessing;
                            break;
                         case 65542:
                            value = AdaptiveAmbientEnable;
                            break;
                         case 65543:
                            value = ChairmanOverrideEnable;
                            break;
                         case 65544:
                            value = EchoCancelEnable;
                            break;
                         case 65545:
                            value = PowerAmpAdaptiveModeEnable;
                            break;
                         case 65546:
                            value = PushToTalkEnable;
                            break;
                         case 65547:
                            value = PushToTalkThreshold;
                            break;
                        default:
                            // Unknown IDs, including those of base-class properties, fall through
                            // to the base with the same location.
                            value = base.GetValue( locationid, propertyid );
                            break;
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Converts value with Convert.ToDecimal or Convert.ToByte and writes it through the
        /// matching setter, so clamping, step checks and the toggle rule all apply. Convert.ToByte
        /// throws an OverflowException for numbers outside 0..255, such as 300, and a
        /// FormatException for non-numeric strings; neither is caught here. A null value converts
        /// to 0.
        /// </summary>
        public override bool SetValue( CLocationID locationid, uint propertyid, object value )
        {
            bool rValue = false;

            object obj = this.GetLocalObject( locationid );
            if( obj != null )
            {
                if( obj is CMicrophone )
                {
                    switch( propertyid )
                    {
                        case 11:
                            // Convert.ToDecimal accepts any convertible value such as a double or
                            // a numeric string; a double 12.5 becomes 12.5M and passes the step
                            // check.
                            OffAttenuation = Convert.ToDecimal( value ); 
                            break;
                        case 12:
                            DecayRate = Convert.ToByte( value ); 
                            break;
                        case 13:
                            MixerSelection = Convert.ToByte( value ); 
                            break;
                        case 14:
                            AmbientLevel = Convert.ToDecimal( value ); 
                            break;
                        case 15:
                            ReferenceSelectionChannel = Convert.ToByte( value ); 
                            break;
                        case 16:
                            ReferenceSelectionObject = Convert.ToByte( value ); 
                            break;
                        case 17:
                            NonLinearProcessing = Convert.ToByte( value ); 
                            break;
                        case 65542:
                            AdaptiveAmbientEnable = Convert.ToByte( value ); 
                            break;
                        case 65543:
                            ChairmanOverrideEnable = Convert.ToByte( value ); 
                            break;
                        case 65544:
                            EchoCancelEnable = Convert.ToByte( value ); 
                            break;
                        case 65545:
                            PowerAmpAdaptiveModeEnable = Convert.ToByte( value ); 
                            break;
                        case 65546:
                            PushToTalkEnable = Convert.ToByte( value ); 
                            break;
                        case 65547:
                            PushToTalkThreshold = Convert.ToDecimal( value ); 
                            break;
                        default:
                            rValue = base.SetValue( locationid, propertyid, value );
                            break;
                    }
                    rValue = true;
                }
            }

            return rValue;
        }
        #endregion
        #endregion
        #endregion

        #region Validation

        /// <summary>
        /// Works in thousandths so the 0.5 step can be checked with an integer remainder: 12.5
        /// becomes 12500 and 12500 % 500 is 0, so it passes, while 12.3 gives 12300 with remainder
        /// 300 and fails. Values outside 0..60000 thousandths fail first. Convert.ToInt64 rounds to
        /// the nearest whole number, so digits beyond the third decimal place are rounded off
        /// before the check.
        /// </summary>
        protected bool IsValidOffAttenuation( decimal offattenuation )
        {
            bool rValue = true;

            if( Convert.ToInt64( offattenuation * 1000 ) < Convert.ToInt64( 0.00M ) ||
                Convert.ToInt64( offattenuation * 1000 ) > Convert.ToInt64( 60000.00M ) )
            {
                rValue = false;
            }
            else if( ( Convert.ToInt64( offattenuation * 1000 ) ) % Convert.ToInt64( 500.00M ) != 0 && 
                    offattenuation != 60.00M )
            {
                rValue = false;
            }
            return rValue;
        }

        /// <summary>
        /// Range 1..3. The remainder against a step of 1 is zero for every integer, so only the
        /// range decides.
        /// </summary>
        protected bool IsValidDecayRate( byte decayrate )
        {
            bool rValue = true;

            if( decayrate < 1 ||
                decayrate > 3 )
            {
                rValue = false;
            }
            else if( ( decayrate - 1 ) % 1 != 0 && 
                   decayrate != 3 )
            {
                rValue = false;
            }
            return rValue;
        }

        /// <summary>
        /// Range 1..10, matching the clamp in MixerSelection; whole steps of 1 always pass.
        /// </summary>
        protected bool IsValidMixerSelection( byte mixerselection )
        {
            bool rValue = true;

            if( mixerselection < 1 ||
                mixerselection > 10 )
            {
                rValue = false;
            }
            else if( ( mixerselection - 1 ) % 1 != 0 && 
                   mixerselection != 10 )
            {
                rValue = false;
            }
            return rValue;
        }

        /// <summary>
        /// The same thousandths test over -80000..0. C#'s remainder keeps the sign of the dividend,
        /// so -3.25 gives -3250 % 500 = -250, which is nonzero and fails, while -3.5 gives -3500 %
        /// 500 = 0 and passes.
        /// </summary>
        protected bool IsValidAmbientLevel( decimal ambientlevel )
        {
            bool rValue = true;

            if( Convert.ToInt64( ambientlevel * 1000 ) < Convert.ToInt64( -80000.00M ) ||
                Convert.ToInt64( ambientlevel * 1000 ) > Convert.ToInt64( 0.00M ) )
            {
                rValue = false;
            }
            else if( ( Convert.ToInt64( ambientlevel * 1000 ) ) % Convert.ToInt64( 500.00M ) != 0 && 
                    ambientlevel != 0.00M )
            {
                rValue = false;
            }
            return rValue;
        }

        /// <summary>
        /// Range 1..20; as with the other byte settings, the step test never rejects.
        /// </summary>
        protected bool IsValidReferenceSelectionChannel( byte referenceselectionchannel )
        {
            bool rValue = true;

            if( referenceselectionchannel < 1 ||
                referenceselectionchannel > 20 )
            {
                rValue = false;
            }
            else if( ( referenceselectionchannel - 1 ) % 1 != 0 && 
                   referenceselectionchannel != 20 )
            {
                rValue = false;
            }
            return rValue;
        }

        /// <summary>
        /// Every byte value lies in 0..255, so this returns true for any input.
        /// </summary>
        protected bool IsValidReferenceSelectionObject( byte referenceselectionobject )
        {
            bool rValue = true;

            if( referenceselectionobject < 0 ||
                referenceselectionobject > 255 )
            {
                rValue = false;
            }
            else if( ( referenceselectionobject - 0 ) % 1 != 0 && 
                   referenceselectionobject != 255 )
            {
                rValue = false;
            }
            return rValue;
        }

        /// <summary>
        /// Range 0..3 in whole steps, the same bounds the NonLinearProcessing setter clamps to.
        /// </summary>
        protected bool IsValidNonLinearProcessing( byte nonlinearprocessing )
        {
            bool rValue = true;

            if( nonlinearprocessing < 0 ||
                nonlinearprocessing > 3 )
            {
                rValue = false;
            }
            else if( ( nonlinearprocessing - 0 ) % 1 != 0 && 
                   nonlinearprocessing != 3 )
            {
                rValue = false;
            }
            return rValue;
        }

        /// <summary>
        /// Accepts 0, 1 and the toggle value 2; anything larger fails, and the setter then leaves
        /// the flag unchanged.
        /// </summary>
        protected bool IsValidAdaptiveAmbientEnable( byte adaptiveambientenable )
        {
            bool rValue = true;

            if( adaptiveambientenable < 0 ||
                adaptiveambientenable > 2 )
            {
                rValue = false;
            }
            else if( ( adaptiveambientenable - 0 ) % 1 != 0 && 
                   adaptiveambientenable != 2 )
            {
                rValue = false;
            }
            return rValue;
        }

        /// <summary>
        /// Same 0..2 acceptance as the other enable flags; only values of 3 or more fail.
        /// </summary>
        protected bool IsValidChairmanOverrideEnable( byte chairmanoverrideenable )
        {
            bool rValue = true;

            if( chairmanoverrideenable < 0 ||
                chairmanoverrideenable > 2 )
            {
                rValue = false;
            }
            else if( ( chairmanoverrideenable - 0 ) % 1 != 0 && 
                   chairmanoverrideenable != 2 )
            {
                rValue = false;
            }
            return rValue;
        }

        /// <summary>
        /// Accepts the two states and the toggle command; 3 or more is rejected.
        /// </summary>
        protected bool IsValidEchoCancelEnable( byte echocancelenable )
        {
            bool rValue = true;

            if( echocancelenable < 0 ||
                echocancelenable > 2 )
            {
                rValue = false;
            }
            else if( ( echocancelenable - 0 ) % 1 != 0 && 
                   echocancelenable != 2 )
            {
                rValue = false;
            }
            return rValue;
        }

        /// <summary>
        /// Same 0..2 acceptance, so a stray wire byte above 2 leaves this flag as it was.
        /// </summary>
        protected bool IsValidPowerAmpAdaptiveModeEnable( byte powerampadaptivemodeenable )
        {
            bool rValue = true;

            if( powerampadaptivemodeenable < 0 ||
                powerampadaptivemodeenable > 2 )
            {
                rValue = false;
            }
            else if( ( powerampadaptivemodeenable - 0 ) % 1 != 0 && 
                   powerampadaptivemodeenable != 2 )
            {
                rValue = false;
            }
            return rValue;
        }

        /// <summary>
        /// Accepts 0, 1 and 2; the setter decides whether 2 turns the flag on or off.
        /// </summary>
        protected bool IsValidPushToTalkEnable( byte pushtotalkenable )
        {
            bool rValue = true;

            if( pushtotalkenable < 0 ||
                pushtotalkenable > 2 )
            {
                rValue = false;
            }
            else if( ( pushtotalkenable - 0 ) % 1 != 0 && 
                   pushtotalkenable != 2 )
            {
                rValue = false;
            }
            return rValue;
        }

        /// <summary>
        /// The same thousandths test over -100000..0, that is -100 to 0 in 0.5 steps; -99.5 gives
        /// -99500, a multiple of 500, and passes.
        /// </summary>
        protected bool IsValidPushToTalkThreshold( decimal pushtotalkthreshold )
        {
            bool rValue = true;

            if( Convert.ToInt64( pushtotalkthreshold * 1000 ) < Convert.ToInt64( -100000.00M ) ||
                Convert.ToInt64( pushtotalkthreshold * 1000 ) > Convert.ToInt64( 0.00M ) )
            {
                rValue = false;
            }
            else if( ( Convert.ToInt64( pushtotalkthreshold * 1000 ) ) % Convert.ToInt64( 500.00M ) != 0 && 
                    pushtotalkthreshold != 0.00M )
            {
                rValue = false;
            }
            return rValue;
        }

        #endregion

        #region Local Object Handling

        /// <summary>
        /// Forwards to the base child lookup; GetLocalObject calls this when the requested path
        /// goes past this microphone's own path.
        /// </summary>
        protected object GetLocalObjectFromChild( CLocationID locationid )
        {
            object localobject = null;

            localobject = base.GetLocalObjectFromChild( locationid );

            return localobject;
        }

        /// <summary>
        /// Forwards to the base child handler; SetLocalObject calls this for paths longer than this
        /// microphone's own.
        /// </summary>
        protected bool SetLocalObjectToChild( CLocationID locationid, object obj )
        {
            bool rValue = false;

            rValue = base.SetLocalObjectToChild( locationid, obj );

            return rValue;
        }

        #endregion

        #region Notifications
        /// <summary>
        /// Declared as an override, so subscriptions made even through a base-class reference land
        /// on this class's event, which OnPropertyChanged raises.
        /// </summary>
        public override event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached and _SendNotification is true; a muted
        /// event is dropped, not queued, which is why SetPayloadData sends one "Microphone" event
        /// afterwards.
        /// </summary>
        protected override void OnPropertyChanged( string name )
        {
            if( PropertyChanged != null && _SendNotification )
                PropertyChanged( this, new PropertyChangedEventArgs( name ) );
        }
        #endregion
    }
}
