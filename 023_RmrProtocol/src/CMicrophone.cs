/*
 * Holds the settings of one microphone object on top of the basic microphone, checks each setting
 * against fixed ranges, and turns the whole object into a nested byte payload and back. Each of
 * the thirteen value setters stores a value only when its validator accepts it, and then raises
 * PropertyChanged; the five enable flags also take 2 as a command that flips them between 0 and 1.
 * Each microphone owns a gate child and a noise-cancellation child that travel with it: they are
 * copied, compared, serialized after the microphone's own 22 bytes, and given location paths that
 * extend this microphone's path. Outside access goes through a location path: GetLocalObject
 * matches the path as a prefix of this object's LocationID, and GetValue and SetValue then either
 * switch on the numeric property ID or pass the call to a child or the base class. Path lookups
 * depend on the LocationID that SetLocationNodes builds.
 */
using System;

namespace RmrProtocol
{
    public class CMicrophone : CBasicMicrophone, IMicrophone, System.ComponentModel.INotifyPropertyChanged
    {
        #region Attributes

        /// <summary>
        /// The struct keeps the settings in the same order GetPayloadData writes them, with Pack =
        /// 1; the payload itself is built field by field with BitConverter, not by marshalling this
        /// struct.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private struct SMicrophone
        {
            public Single OffAttenuation;
            public byte DecayRate;
            public byte MixerSelection;
            public Single AmbientLevel;
            public byte ReferenceSelectionChannel;
            public byte ReferenceSelectionObject;
            public byte NonLinearProcessing;
            /// <summary>
            /// This flag and the next four only ever hold 0 or 1 when written through their
            /// properties, because a 2 passed to those setters toggles the flag instead of being
            /// stored.
            /// </summary>
            public byte AdaptiveAmbientEnable;
            public byte ChairmanOverrideEnable;
            public byte EchoCancelEnable;
            public byte PowerAmpAdaptiveModeEnable;
            public byte PushToTalkEnable;
            public Single PushToTalkThreshold;

        }

        /// <summary>
        /// The struct starts zeroed, so until SetDefaultValues runs, DecayRate, MixerSelection and
        /// ReferenceSelectionChannel sit at 0, below their minimum of 1.
        /// </summary>
        private SMicrophone _Microphone = new SMicrophone();
        /// <summary>
        /// The children are created with each microphone. The Gate and NoiseCancellation setters
        /// can swap in other instances, and every method here that reaches a child uses whichever
        /// instance is current at that moment.
        /// </summary>
        private CGate _Gate = new CGate();
        private CNoiseCancellation _NoiseCancellation = new CNoiseCancellation();

        #endregion
        #region Constructors

        public CMicrophone()
            : base()
        {
            // Running the defaults here lifts the zeroed struct fields into their valid ranges;
            // without this call, IsValid would fail on the three fields whose minimum is 1.
            SetDefaultValues();
        }

        public CMicrophone(CMicrophone microphone)
            : this()
        {
            // The copy starts from a fully defaulted object and then overwrites it through
            // SetValues, so every copied value goes through the same validation as a normal
            // assignment.
            SetValues(microphone);
        }

        ~CMicrophone()
        {

        }

        #endregion
        #region Properties

        public Single OffAttenuation   
        {
            get { return _Microphone.OffAttenuation; }
            set
            {
                // A value outside 0 to 60, or not on the 0.5 grid, is dropped silently: the field
                // keeps its old value and no PropertyChanged is raised. For example, 12.3 is
                // ignored and 12.5 is stored.
                if (IsValidOffAttenuation(value))
                {
                    _Microphone.OffAttenuation = value;
                    OnPropertyChanged("OffAttenuation");
                }
            }
        }
        public byte DecayRate   
        {
            get { return _Microphone.DecayRate; }
            set
            {
                // Only 1, 2 and 3 get through, so assigning 0 or 4 leaves the current rate in
                // place with no notification.
                if (IsValidDecayRate(value))
                {
                    _Microphone.DecayRate = value;
                    OnPropertyChanged("DecayRate");
                }
            }
        }
        public byte MixerSelection   
        {
            get { return _Microphone.MixerSelection; }
            set
            {
                if (IsValidMixerSelection(value))
                {
                    _Microphone.MixerSelection = value;
                    OnPropertyChanged("MixerSelection");
                }
            }
        }
        public Single AmbientLevel   
        {
            get { return _Microphone.AmbientLevel; }
            set
            {
                // Accepted values run from -80 up to 0 in steps of 0.5. Any other value is ignored
                // without an exception.
                if (IsValidAmbientLevel(value))
                {
                    _Microphone.AmbientLevel = value;
                    OnPropertyChanged("AmbientLevel");
                }
            }
        }
        public byte ReferenceSelectionChannel   
        {
            get { return _Microphone.ReferenceSelectionChannel; }
            set
            {
                if (IsValidReferenceSelectionChannel(value))
                {
                    _Microphone.ReferenceSelectionChannel = value;
                    OnPropertyChanged("ReferenceSelectionChannel");
                }
            }
        }
        public byte ReferenceSelectionObject   
        {
            get { return _Microphone.ReferenceSelectionObject; }
            set
            {
                // A byte always lies in 0 to 255, so this check passes for every value and each
                // assignment is stored and notified.
                if (IsValidReferenceSelectionObject(value))
                {
                    _Microphone.ReferenceSelectionObject = value;
                    OnPropertyChanged("ReferenceSelectionObject");
                }
            }
        }
        public byte NonLinearProcessing   
        {
            get { return _Microphone.NonLinearProcessing; }
            set
            {
                if (IsValidNonLinearProcessing(value))
                {
                    _Microphone.NonLinearProcessing = value;
                    OnPropertyChanged("NonLinearProcessing");
                }
            }
        }
        public byte AdaptiveAmbientEnable   
        {
            get { return _Microphone.AdaptiveAmbientEnable; }
            set
            {
                if (IsValidAdaptiveAmbientEnable(value))
                {
                    // Value 2 is a toggle command: from 0 the field steps up to 1, and from any
                    // other value it steps down by one. Because 2 is never stored, that means 1
                    // goes back to 0. For example, starting at 0, setting 2 gives 1, setting 2
                    // again gives 0, and setting 1 gives 1.
                    if (value == 2)
                    {
                        if (_Microphone.AdaptiveAmbientEnable == 0)
                        {
                            _Microphone.AdaptiveAmbientEnable++;
                        }
                        else
                        {
                            _Microphone.AdaptiveAmbientEnable--;
                        }
                    }
                    else
                    {
                        _Microphone.AdaptiveAmbientEnable = value;
                    }
                    // The notification fires after a toggle as well as after a direct assignment,
                    // including an assignment that repeats the current value.
                    OnPropertyChanged("AdaptiveAmbientEnable");
                }
            }
        }
        public byte ChairmanOverrideEnable   
        {
            get { return _Microphone.ChairmanOverrideEnable; }
            set
            {
                if (IsValidChairmanOverrideEnable(value))
                {
                    // Same toggle rule as AdaptiveAmbientEnable: 2 flips the stored 0 or 1, while
                    // 0 and 1 are stored as given.
                    if (value == 2)
                    {
                        if (_Microphone.ChairmanOverrideEnable == 0)
                        {
                            _Microphone.ChairmanOverrideEnable++;
                        }
                        else
                        {
                            _Microphone.ChairmanOverrideEnable--;
                        }
                    }
                    else
                    {
                        _Microphone.ChairmanOverrideEnable = value;
                    }
                    OnPropertyChanged("ChairmanOverrideEnable");
                }
            }
        }
        public byte EchoCancelEnable   
        {
            get { return _Microphone.EchoCancelEnable; }
            set
            {
                if (IsValidEchoCancelEnable(value))
                {
                    // A 2 flips echo cancellation between off and on; anything above 2 fails
                    // validation and changes nothing.
                    if (value == 2)
                    {
                        if (_Microphone.EchoCancelEnable == 0)
                        {
                            _Microphone.EchoCancelEnable++;
                        }
                        else
                        {
                            _Microphone.EchoCancelEnable--;
                        }
                    }
                    else
                    {
                        _Microphone.EchoCancelEnable = value;
                    }
                    OnPropertyChanged("EchoCancelEnable");
                }
            }
        }
        public byte PowerAmpAdaptiveModeEnable   
        {
            get { return _Microphone.PowerAmpAdaptiveModeEnable; }
            set
            {
                if (IsValidPowerAmpAdaptiveModeEnable(value))
                {
                    // Same three-way handling as the other enable flags, so a caller that sends 2
                    // twice ends with the value it started from.
                    if (value == 2)
                    {
                        if (_Microphone.PowerAmpAdaptiveModeEnable == 0)
                        {
                            _Microphone.PowerAmpAdaptiveModeEnable++;
                        }
                        else
                        {
                            _Microphone.PowerAmpAdaptiveModeEnable--;
                        }
                    }
                    else
                    {
                        _Microphone.PowerAmpAdaptiveModeEnable = value;
                    }
                    OnPropertyChanged("PowerAmpAdaptiveModeEnable");
                }
            }
        }
        public byte PushToTalkEnable   
        {
            get { return _Microphone.PushToTalkEnable; }
            set
            {
                if (IsValidPushToTalkEnable(value))
                {
                    // Toggling applies here too. A payload or SetValue call that carries 2
                    // therefore flips the current push-to-talk state rather than setting a fixed
                    // one.
                    if (value == 2)
                    {
                        if (_Microphone.PushToTalkEnable == 0)
                        {
                            _Microphone.PushToTalkEnable++;
                        }
                        else
                        {
                            _Microphone.PushToTalkEnable--;
                        }
                    }
                    else
                    {
                        _Microphone.PushToTalkEnable = value;
                    }
                    OnPropertyChanged("PushToTalkEnable");
                }
            }
        }
        public Single PushToTalkThreshold   
        {
            get { return _Microphone.PushToTalkThreshold; }
            set
            {
                // The threshold accepts -100 to 0 in 0.5 steps, for example -42.5; a value such as
                // -42.3 or 1 is ignored.
                if (IsValidPushToTalkThreshold(value))
                {
                    _Microphone.PushToTalkThreshold = value;
                    OnPropertyChanged("PushToTalkThreshold");
                }
            }
        }
        /// <summary>
        /// This setter does no validation and raises no PropertyChanged. It also leaves the new
        /// gate's ID and location path as they are; SetDefaultValues and SetLocationNodes are what
        /// assign those.
        /// </summary>
        public CGate Gate
        {
            get { return _Gate; }
            set { _Gate = value; }
        }
        /// <summary>
        /// Like Gate, replacing the child here neither notifies nor rebuilds its location path, so
        /// a later SetLocationNodes call is needed for path lookups to reach it.
        /// </summary>
        public CNoiseCancellation NoiseCancellation
        {
            get { return _NoiseCancellation; }
            set { _NoiseCancellation = value; }
        }

        #endregion
        #region Property ranges

        /// <summary>
        /// Each group of static members describes one setting: its bounds, default, step and the
        /// numeric property ID. The validators below hard-code the same bounds as literals rather
        /// than reading these members, so a change to a range must be made in both places.
        /// </summary>
        public static Single OffAttenuation_Max
        {
            get { return 60; }
        }
        public static Single OffAttenuation_Min
        {
            get { return 0; }
        }
        public static Single OffAttenuation_Default
        {
            get { return 0; }
        }
        public static Single OffAttenuation_Increment
        {
            get { return 0.5F; }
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
        /// The case labels in GetValue and SetValue repeat this ID as a literal instead of reading
        /// the property, so the ID and those labels must be kept equal.
        /// </summary>
        public static uint OffAttenuation_PropertyID
        {
            get { return 11; }
        }
        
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
        
        public static Single AmbientLevel_Max
        {
            get { return 0; }
        }
        public static Single AmbientLevel_Min
        {
            get { return -80; }
        }
        public static Single AmbientLevel_Default
        {
            get { return 0; }
        }
        public static Single AmbientLevel_Increment
        {
            get { return 0.5F; }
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
        /// These bounds span the whole byte range, which is why IsValidReferenceSelectionObject can
        /// never refuse a value.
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
        /// A maximum of 2 admits the toggle command the setter interprets; only 0 and 1 are ever
        /// stored in the field.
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
        /// The enable flags and the push-to-talk threshold use IDs from 65542 to 65547, while the
        /// other settings use 11 to 17; both sets appear as case labels in GetValue and SetValue.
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
        /// The threshold range is -100 to 0 in 0.5 steps, checked in thousandths by
        /// IsValidPushToTalkThreshold, with the default at the upper bound.
        /// </summary>
        public static Single PushToTalkThreshold_Max
        {
            get { return 0; }
        }
        public static Single PushToTalkThreshold_Min
        {
            get { return -100; }
        }
        public static Single PushToTalkThreshold_Default
        {
            get { return 0; }
        }
        public static Single PushToTalkThreshold_Increment
        {
            get { return 0.5F; }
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
        #region Public functions

        /// <summary>
        /// Every default is assigned through its property, so each one is validated and raises
        /// PropertyChanged. The literals here repeat the *_Default members and must be kept equal
        /// to them. The flags are set to 0 directly, so they are not toggled.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            OffAttenuation = 0;
            DecayRate = 1;
            MixerSelection = 1;
            AmbientLevel = 0;
            ReferenceSelectionChannel = 1;
            ReferenceSelectionObject = 0;
            NonLinearProcessing = 0;
            AdaptiveAmbientEnable = 0;
            ChairmanOverrideEnable = 0;
            EchoCancelEnable = 0;
            PowerAmpAdaptiveModeEnable = 0;
            PushToTalkEnable = 0;
            PushToTalkThreshold = 0;
            // Both children get ID 1 after their own defaults are applied, so each ends with ID 1
            // whatever their SetDefaultValues assigned.
            Gate.SetDefaultValues();
            Gate.ID = 1;
            NoiseCancellation.SetDefaultValues();
            NoiseCancellation.ID = 1;
        }

        public void SetValues(CMicrophone microphone)
        {
            base.SetValues(microphone);
            // Values are copied through the setters, so the source's values are checked again; a
            // source value that fails a check leaves this object's current value unchanged.
            OffAttenuation = microphone.OffAttenuation;
            DecayRate = microphone.DecayRate;
            MixerSelection = microphone.MixerSelection;
            AmbientLevel = microphone.AmbientLevel;
            ReferenceSelectionChannel = microphone.ReferenceSelectionChannel;
            ReferenceSelectionObject = microphone.ReferenceSelectionObject;
            NonLinearProcessing = microphone.NonLinearProcessing;
            // A source flag written through its setter holds only 0 or 1, so these assignments
            // copy the flag rather than toggling it.
            AdaptiveAmbientEnable = microphone.AdaptiveAmbientEnable;
            ChairmanOverrideEnable = microphone.ChairmanOverrideEnable;
            EchoCancelEnable = microphone.EchoCancelEnable;
            PowerAmpAdaptiveModeEnable = microphone.PowerAmpAdaptiveModeEnable;
            PushToTalkEnable = microphone.PushToTalkEnable;
            PushToTalkThreshold = microphone.PushToTalkThreshold;
            // The gate and the noise cancellation, with their location paths, are copied into this
            // microphone's own ones.
            Gate.SetValues(microphone.Gate);
            // The noise cancellation is copied by serializing the source into a payload and
            // loading that payload here with isCopy false; the bool results of both calls are
            // discarded.
            C1Packet.SPayload noisecancellation;
            microphone.NoiseCancellation.GetPayloadData(out noisecancellation);
            _NoiseCancellation.SetPayloadData(noisecancellation, false);
        }

        public override bool Equals(object other)
        {
            // The type test runs first and && short-circuits, so the casts only run on a
            // CMicrophone. Fields are read straight from both structs, Singles are compared with
            // exact ==, and each child is compared through its own Equals.
            return ((other is CMicrophone) &&
                    base.Equals(other) &&
                    _Microphone.OffAttenuation == ((CMicrophone)other)._Microphone.OffAttenuation &&
                    _Microphone.DecayRate == ((CMicrophone)other)._Microphone.DecayRate &&
                    _Microphone.MixerSelection == ((CMicrophone)other)._Microphone.MixerSelection &&
                    _Microphone.AmbientLevel == ((CMicrophone)other)._Microphone.AmbientLevel &&
                    _Microphone.ReferenceSelectionChannel == ((CMicrophone)other)._Microphone.ReferenceSelectionChannel &&
                    _Microphone.ReferenceSelectionObject == ((CMicrophone)other)._Microphone.ReferenceSelectionObject &&
                    _Microphone.NonLinearProcessing == ((CMicrophone)other)._Microphone.NonLinearProcessing &&
                    _Microphone.AdaptiveAmbientEnable == ((CMicrophone)other)._Microphone.AdaptiveAmbientEnable &&
                    _Microphone.ChairmanOverrideEnable == ((CMicrophone)other)._Microphone.ChairmanOverrideEnable &&
                    _Microphone.EchoCancelEnable == ((CMicrophone)other)._Microphone.EchoCancelEnable &&
                    _Microphone.PowerAmpAdaptiveModeEnable == ((CMicrophone)other)._Microphone.PowerAmpAdaptiveModeEnable &&
                    _Microphone.PushToTalkEnable == ((CMicrophone)other)._Microphone.PushToTalkEnable &&
                    _Microphone.PushToTalkThreshold == ((CMicrophone)other)._Microphone.PushToTalkThreshold &&
                    _Gate.Equals(((CMicrophone)other)._Gate) &&
                    _NoiseCancellation.Equals(((CMicrophone)other)._NoiseCancellation));
        }
        public override int GetHashCode()
        {
            // The hash comes from the base class alone; none of the fields compared in Equals are
            // fed into it here.
            return base.GetHashCode();
        }
        /// <summary>
        /// The result is true only when the base check and every field check pass.
        /// </summary>
        public override bool IsValid()
        {
            // Each stored field changes only through its setter, which runs the same validator, so
            // after construction a false result comes from base.IsValid.
            return (base.IsValid() && IsValidOffAttenuation(_Microphone.OffAttenuation) && IsValidDecayRate(_Microphone.DecayRate) && IsValidMixerSelection(_Microphone.MixerSelection) && IsValidAmbientLevel(_Microphone.AmbientLevel) && IsValidReferenceSelectionChannel(_Microphone.ReferenceSelectionChannel) && IsValidReferenceSelectionObject(_Microphone.ReferenceSelectionObject) && IsValidNonLinearProcessing(_Microphone.NonLinearProcessing) && IsValidAdaptiveAmbientEnable(_Microphone.AdaptiveAmbientEnable) && IsValidChairmanOverrideEnable(_Microphone.ChairmanOverrideEnable) && IsValidEchoCancelEnable(_Microphone.EchoCancelEnable) && IsValidPowerAmpAdaptiveModeEnable(_Microphone.PowerAmpAdaptiveModeEnable) && IsValidPushToTalkEnable(_Microphone.PushToTalkEnable) && IsValidPushToTalkThreshold(_Microphone.PushToTalkThreshold));
        }

        public override bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool returnValue = true;

            // The header gets the microphone payload type and the argument 1 before the try block,
            // so it is set even when building the body fails.
            C1Packet.InitPayload(out payload, (byte)Constants.EPayloadType.Microphone, 1);

            // Add the data.
            try
            {
                // The three nested payloads are built first because their lengths decide the size
                // of the buffer; their own bool results are not checked.
                C1Packet.SPayload basicmicrophonepayload;
                base.GetPayloadData(out basicmicrophonepayload);
                C1Packet.SPayload gatepayload;
                _Gate.GetPayloadData(out gatepayload);
                C1Packet.SPayload noisecancellationpayload;
                _NoiseCancellation.GetPayloadData(out noisecancellationpayload);

                // Despite its name, this is the write offset into the buffer. It starts at 0 and
                // grows by the size of each item written.
                uint byteslefttorun = 0;
                // This class's own fields add three Singles and ten bytes, 22 bytes in all. With a
                // base payload of length B, a gate of length G and a noise cancellation of length
                // N, the buffer is B + 22 + G + N bytes; for example, 30, 12 and 8 give 72.
                uint payloadlength =
                    basicmicrophonepayload.Header.PayloadLength +
                    sizeof(Single) +
                    sizeof(byte) +
                    sizeof(byte) +
                    sizeof(Single) +
                    sizeof(byte) +
                    sizeof(byte) +
                    sizeof(byte) +
                    sizeof(byte) +
                    sizeof(byte) +
                    sizeof(byte) +
                    sizeof(byte) +
                    sizeof(byte) +
                    sizeof(Single) +
                    gatepayload.Header.PayloadLength +
                    noisecancellationpayload.Header.PayloadLength;

                payload.Payload = new byte[payloadlength];

                // Add the basic microphone.
                C1Packet.PayloadToByteArray(basicmicrophonepayload).CopyTo(payload.Payload, byteslefttorun);
                // The offset advances by the header's PayloadLength, so that length must equal the
                // size of the array PayloadToByteArray returns. Otherwise the following fields
                // land in the wrong place or run past the buffer.
                byteslefttorun += basicmicrophonepayload.Header.PayloadLength;

                // With base length B, OffAttenuation fills B to B+3, DecayRate sits at B+4,
                // MixerSelection at B+5, AmbientLevel fills B+6 to B+9, and the eight single bytes
                // fill B+10 to B+17. BitConverter writes in the machine's byte order, and
                // SetPayloadData reads back with BitConverter.
                BitConverter.GetBytes(_Microphone.OffAttenuation).CopyTo(payload.Payload, byteslefttorun);
                byteslefttorun += sizeof(Single);
                payload.Payload[byteslefttorun++] = _Microphone.DecayRate;
                payload.Payload[byteslefttorun++] = _Microphone.MixerSelection;
                BitConverter.GetBytes(_Microphone.AmbientLevel).CopyTo(payload.Payload, byteslefttorun);
                byteslefttorun += sizeof(Single);
                payload.Payload[byteslefttorun++] = _Microphone.ReferenceSelectionChannel;
                payload.Payload[byteslefttorun++] = _Microphone.ReferenceSelectionObject;
                payload.Payload[byteslefttorun++] = _Microphone.NonLinearProcessing;
                payload.Payload[byteslefttorun++] = _Microphone.AdaptiveAmbientEnable;
                payload.Payload[byteslefttorun++] = _Microphone.ChairmanOverrideEnable;
                payload.Payload[byteslefttorun++] = _Microphone.EchoCancelEnable;
                payload.Payload[byteslefttorun++] = _Microphone.PowerAmpAdaptiveModeEnable;
                payload.Payload[byteslefttorun++] = _Microphone.PushToTalkEnable;
                // PushToTalkThreshold fills B+18 to B+21, which closes the 22 own bytes, so the
                // gate starts at B+22.
                BitConverter.GetBytes(_Microphone.PushToTalkThreshold).CopyTo(payload.Payload, byteslefttorun);
                byteslefttorun += sizeof(Single);
                // Add the gate payload.
                C1Packet.PayloadToByteArray(gatepayload).CopyTo(payload.Payload, byteslefttorun);
                // The noise cancellation starts at B+22+G, directly after the gate, and ends
                // exactly at the end of the buffer.
                byteslefttorun += gatepayload.Header.PayloadLength;

                // Add the noisecancellation payload.
                C1Packet.PayloadToByteArray(noisecancellationpayload).CopyTo(payload.Payload, byteslefttorun);
                byteslefttorun += noisecancellationpayload.Header.PayloadLength;

                // This runs once the buffer is fully written and takes the payload by ref, so it
                // works on the finished body.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception, such as a write past the end of the buffer, is swallowed here.
                // The payload then keeps its header and whatever part of the buffer was written
                // before the failure.
                returnValue = false;
            }
            return returnValue;
        }

        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool returnValue = true;

            // A payload of any other type is refused with false, before any field is touched.
            if (payload.Header.PayloadType == (byte)Constants.EPayloadType.Microphone)
            {
                try
                {
                    uint byteslefttorun = 0;
                    // ByteArrayToPayload takes the cursor by ref and moves it past the nested base
                    // payload, so the fields below are read from wherever that payload ends.
                    C1Packet.SPayload basicmicrophonepayload = C1Packet.ByteArrayToPayload(payload.Payload, ref byteslefttorun);
                    base.SetPayloadData(basicmicrophonepayload, isCopy);

                    // Fields are read in the same order and sizes GetPayloadData writes them, and
                    // they are assigned through the setters. A value that fails its check is
                    // skipped and the current value kept, and each accepted value raises
                    // PropertyChanged.
                    OffAttenuation = BitConverter.ToSingle(payload.Payload, (int)byteslefttorun);
                    byteslefttorun += sizeof(Single);
                    DecayRate = payload.Payload[byteslefttorun++];
                    MixerSelection = payload.Payload[byteslefttorun++];
                    AmbientLevel = BitConverter.ToSingle(payload.Payload, (int)byteslefttorun);
                    byteslefttorun += sizeof(Single);
                    ReferenceSelectionChannel = payload.Payload[byteslefttorun++];
                    ReferenceSelectionObject = payload.Payload[byteslefttorun++];
                    NonLinearProcessing = payload.Payload[byteslefttorun++];
                    // A 2 in any of these five bytes toggles the current flag instead of being
                    // stored; GetPayloadData in this class only writes 0 or 1 into them.
                    AdaptiveAmbientEnable = payload.Payload[byteslefttorun++];
                    ChairmanOverrideEnable = payload.Payload[byteslefttorun++];
                    EchoCancelEnable = payload.Payload[byteslefttorun++];
                    PowerAmpAdaptiveModeEnable = payload.Payload[byteslefttorun++];
                    PushToTalkEnable = payload.Payload[byteslefttorun++];
                    PushToTalkThreshold = BitConverter.ToSingle(payload.Payload, (int)byteslefttorun);
                    byteslefttorun += sizeof(Single);
                    // The gate and then the noise cancellation are read from the bytes after the
                    // 22 own bytes. Each read moves the cursor past the child it reads, and each
                    // child gets the same isCopy flag.
                    C1Packet.SPayload gatepayload = C1Packet.ByteArrayToPayload(payload.Payload, ref byteslefttorun);
                    Gate.SetPayloadData(gatepayload, isCopy);

                    C1Packet.SPayload noisecancellationpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref byteslefttorun);
                    NoiseCancellation.SetPayloadData(noisecancellationpayload, isCopy);
                }
                catch
                {
                    // A buffer that is too short makes BitConverter or the indexer throw. That
                    // ends the read with false, but fields assigned before the throw keep their
                    // new values.
                    returnValue = false;
                }
            }
            else
            {
                returnValue = false;
            }
            return returnValue;
        }

        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // Add this node
            if (addNode)
            {
                // Create this node.
                CIDNode thisnode = new CIDNode();
                // The node for this object carries its ID and the microphone object type, and it
                // becomes the last element of the path.
                thisnode.ObjectID = ID;
                thisnode.Type = (ushort)Constants.EObjects.Microphone;

                // Create the nodes array
                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
                // The parent path is copied in order and this node is appended at the end. For
                // example, parent nodes [A, B] give [A, B, M]; a null nodes array throws at
                // nodes.Length.
                for (int i = 0; i < nodes.Length; i++)
                {
                    newnodes[i] = nodes[i];
                }
                newnodes[newnodes.Length - 1] = thisnode;

                // LocationID is rebuilt with version 1 and the new node count. Count is a byte, so
                // a path longer than 255 nodes would wrap around.
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)newnodes.Length;
                LocationID.IDNode = newnodes;
                C1Packet.SPayload payload;
                // TotalSize is taken from the length of LocationID's own serialized payload, so it
                // has to be computed after the node array and count are in place.
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }

            // The base class gets addNode false, so it does not append a second node, and both
            // children receive the full path ending in this microphone's node. When this method is
            // itself called with addNode false, the nodes argument is never read and the existing
            // LocationID.IDNode is passed down unchanged.
            base.SetLocationNodes(LocationID.IDNode, false);
            _Gate.SetLocationNodes(LocationID.IDNode);
            _NoiseCancellation.SetLocationNodes(LocationID.IDNode);
        }

        public override object GetLocalObject(CLocationID locationid)
        {
            object returnobject = null;

            CLocationID objectlocationid = LocationID;

            // This object matches only when its own path is a prefix of the requested one. With an
            // own path of [A, B, M], a request for [A, B, M] returns this object, [A, B, M, G]
            // goes to the children, and [A, B] or [A, C, M] returns null.
            if (objectlocationid.Count <= locationid.Count)
            {
                // This may be the item we are looking for.
                // Start at the front to see if everything matches.
                bool isequal = true;
                // Only the first Count nodes are compared, and the request's array is indexed up
                // to that count, so locationid.IDNode must hold at least that many entries or the
                // indexer throws.
                for (ushort i = 0; i < objectlocationid.Count; i++)
                {
                    if (!objectlocationid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isequal = false;
                        break;
                    }
                }
                // We found the correct object.
                if (isequal)
                {
                    // If the locationid is longer then we need to 
                    // look at the child objects for a match.
                    if (locationid.Count > objectlocationid.Count)
                    {
                        // Need to check to see if the next node is requesting 
                        // a child object of this object
                        returnobject = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        // The paths have equal length and every node matched, so the requested
                        // object is this microphone itself.
                        returnobject = this;
                    }
                }
            }

            return returnobject;
        }
        public override bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool returnvalue = false;

            CLocationID objectlocationid = LocationID;

            // The same prefix match as GetLocalObject decides whether the request targets this
            // object, one of its children, or nothing here.
            if (objectlocationid.Count <= locationid.Count)
            {
                // This may be the item we are looking for.
                // Start at the front to see if everything matches.
                bool isequal = true;
                for (ushort i = 0; i < objectlocationid.Count; i++)
                {
                    if (!objectlocationid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isequal = false;
                        break;
                    }
                }
                // We found the correct object.
                if (isequal)
                {
                    // If the locationid is longer then we need to 
                    // look at the child objects for a match.
                    if (locationid.Count > objectlocationid.Count)
                    {
                        // Need to check to see if the next node is requesting 
                        // a child object of this object
                        returnvalue = SetLocalObjectToChild(locationid, obj);

                    }
                    else
                    {
                        // An exact match copies the given microphone's values into this instance
                        // through SetValues; the caller's object is not adopted. Any other object
                        // type returns false.
                        if (obj is CMicrophone)
                        {
                            SetValues((CMicrophone)obj);
                            returnvalue = true;
                        }
                    }
                }
            }
            return returnvalue;
        }

        public override object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object returnvalue = null;

            // The path decides which object is targeted. When that object is this microphone, the
            // switch below reads this instance's properties and boxes them as a Single or a byte.
            object obj = GetLocalObject(locationid);

            if (obj != null)
            {
                if (obj is CMicrophone)
                {
                    // Case labels are the *_PropertyID values written as literals. An unknown ID
                    // falls through to the base class with the same path.
                    switch (propertyid)
                    {
                        case 11:
                            returnvalue = OffAttenuation;
                            break;
                        case 12:
                            returnvalue = DecayRate;
                            break;
                        case 13:
                            returnvalue = MixerSelection;
                            break;
                        case 14:
                            returnvalue = AmbientLevel;
                            break;
                        case 15:
                            returnvalue = ReferenceSelectionChannel;
                            break;
                        case 16:
                            returnvalue = ReferenceSelectionObject;
                            break;
                        case 17:
                            returnvalue = NonLinearProcessing;
                            break;
                        case 65542:
                            returnvalue = AdaptiveAmbientEnable;
                            break;
                        case 65543:
                            returnvalue = ChairmanOverrideEnable;
                            break;
                        case 65544:
                            returnvalue = EchoCancelEnable;
                            break;
                        case 65545:
                            returnvalue = PowerAmpAdaptiveModeEnable;
                            break;
                        case 65546:
                            returnvalue = PushToTalkEnable;
                            break;
                        case 65547:
                            returnvalue = PushToTalkThreshold;
                            break;
                        default:
                            returnvalue = base.GetValue(locationid, propertyid);
                            break;
                    }
                }
                else
                {

                    // When the path reaches the gate or the noise cancellation, the call is passed
                    // on with the full path and ID; any other object the path resolves to leaves
                    // the result null.
                    if (obj is CGate)
                    {
                        returnvalue = ((CGate)obj).GetValue(locationid, propertyid);
                    }
                    if (obj is CNoiseCancellation)
                    {
                        returnvalue = ((CNoiseCancellation)obj).GetValue(locationid, propertyid);
                    }
                }
            }
            return returnvalue;
        }

        public override bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool returnvalue = false;

            // Despite its name, this holds whatever the path resolves to: this microphone, one of
            // its children, an object found by the base class, or null.
            object basemicrophone = GetLocalObject(locationid);

            if (basemicrophone != null)
            {
                if (basemicrophone is CMicrophone)
                {
                    // The result is set to true before the switch, so true means the ID was
                    // recognised, not that the value was stored. A setter that refuses the value
                    // still returns true here.
                    returnvalue = true;
                    switch (propertyid)
                    {
                        case 11:
                            OffAttenuation = Convert.ToSingle(value);

                            break;
                        case 12:
                            DecayRate = Convert.ToByte(value);

                            break;
                        case 13:
                            MixerSelection = Convert.ToByte(value);

                            break;
                        case 14:
                            AmbientLevel = Convert.ToSingle(value);

                            break;
                        case 15:
                            ReferenceSelectionChannel = Convert.ToByte(value);

                            break;
                        case 16:
                            ReferenceSelectionObject = Convert.ToByte(value);

                            break;
                        case 17:
                            NonLinearProcessing = Convert.ToByte(value);

                            break;
                        case 65542:
                            // Convert.ToByte throws for a value it cannot convert, for example
                            // OverflowException for 256, and this method does not catch it. A
                            // fractional number is rounded, so 1.6 becomes 2, which the flag
                            // setter treats as a toggle.
                            AdaptiveAmbientEnable = Convert.ToByte(value);

                            break;
                        case 65543:
                            ChairmanOverrideEnable = Convert.ToByte(value);

                            break;
                        case 65544:
                            EchoCancelEnable = Convert.ToByte(value);

                            break;
                        case 65545:
                            PowerAmpAdaptiveModeEnable = Convert.ToByte(value);

                            break;
                        case 65546:
                            PushToTalkEnable = Convert.ToByte(value);

                            break;
                        case 65547:
                            PushToTalkThreshold = Convert.ToSingle(value);

                            break;
                        default:
                            // An ID that is not one of this class's settings goes to the base
                            // class, and its result replaces the true set above.
                            returnvalue = base.SetValue(locationid, propertyid, value);

                            break;
                    }
                }
                else
                {
                    if (basemicrophone is CGate)
                    {
                        returnvalue = ((CGate)basemicrophone).SetValue(locationid, propertyid, value);
                    }
                    else if (basemicrophone is CNoiseCancellation)
                    {
                        returnvalue = ((CNoiseCancellation)basemicrophone).SetValue(locationid, propertyid, value);
                    }
                    else
                    {
                        // An object the path resolves to that is neither this microphone nor one
                        // of its two children goes to the base class with the original path and
                        // ID.
                        returnvalue = base.SetValue(locationid, propertyid, value);
                    }
                }
            }
            return returnvalue;
        }

        #endregion
        #region Protected functions

        protected bool IsValidOffAttenuation(Single offattenuation)
        {
            bool returnvalue = true;

            // The value is scaled by 1000 and rounded to a long, so the check works on whole
            // thousandths: 12.5 gives 12500, which is inside 0 to 60000 and a multiple of 500, so
            // it is valid; 12.3 gives 12300, which leaves remainder 300 and is refused; 60.5 gives
            // 60500, above the range. For NaN or infinity, Convert.ToInt64 throws
            // OverflowException instead of returning false.
            if (Convert.ToInt64(offattenuation * 1000) < Convert.ToInt64(0) ||
                Convert.ToInt64(offattenuation * 1000) > Convert.ToInt64(60000))
            {
                returnvalue = false;
            }
            else if (Convert.ToInt64(offattenuation * 1000) % Convert.ToInt64(500) != 0 && offattenuation != 60)
            {
                returnvalue = false;
            }

            return returnvalue;
        }
        protected bool IsValidDecayRate(byte decayrate)
        {
            bool returnvalue = true;

            // Any integer modulo 1 is 0, so the step test that follows never refuses anything and
            // only the 1 to 3 bounds decide.
            if (decayrate < 1 ||
                decayrate > 3)
            {
                returnvalue = false;
            }
            else if ((decayrate - 1) % 1 != 0 && decayrate != 3)
            {
                returnvalue = false;
            }

            return returnvalue;
        }
        protected bool IsValidMixerSelection(byte mixerselection)
        {
            bool returnvalue = true;

            // As with DecayRate, only the bounds matter here: 1 to 10 are accepted and 0 or 11 are
            // refused.
            if (mixerselection < 1 ||
                mixerselection > 10)
            {
                returnvalue = false;
            }
            else if ((mixerselection - 1) % 1 != 0 && mixerselection != 10)
            {
                returnvalue = false;
            }

            return returnvalue;
        }
        protected bool IsValidAmbientLevel(Single ambientlevel)
        {
            bool returnvalue = true;

            // -12.5 gives -12500, remainder 0, so it is valid. -12.25 gives -12250, and because C#
            // keeps the dividend's sign in a remainder, the result is -250, not 0, so it is
            // refused. -80.5 falls below -80000.
            if (Convert.ToInt64(ambientlevel * 1000) < Convert.ToInt64(-80000) ||
                Convert.ToInt64(ambientlevel * 1000) > Convert.ToInt64(0))
            {
                returnvalue = false;
            }
            else if (Convert.ToInt64(ambientlevel * 1000) % Convert.ToInt64(500) != 0 && ambientlevel != 0)
            {
                returnvalue = false;
            }

            return returnvalue;
        }
        protected bool IsValidReferenceSelectionChannel(byte referenceselectionchannel)
        {
            bool returnvalue = true;

            // Channels 1 to 20 pass; the modulo-1 step test never refuses an in-range value.
            if (referenceselectionchannel < 1 ||
                referenceselectionchannel > 20)
            {
                returnvalue = false;
            }
            else if ((referenceselectionchannel - 1) % 1 != 0 && referenceselectionchannel != 20)
            {
                returnvalue = false;
            }

            return returnvalue;
        }
        protected bool IsValidReferenceSelectionObject(byte referenceselectionobject)
        {
            bool returnvalue = true;

            // A byte is never below 0 or above 255, so this returns true for every input.
            if (referenceselectionobject < 0 ||
                referenceselectionobject > 255)
            {
                returnvalue = false;
            }
            else if ((referenceselectionobject - 0) % 1 != 0 && referenceselectionobject != 255)
            {
                returnvalue = false;
            }

            return returnvalue;
        }
        protected bool IsValidNonLinearProcessing(byte nonlinearprocessing)
        {
            bool returnvalue = true;

            // Accepts 0 to 3, matching the four modes listed in the description string; 4 and
            // above are refused.
            if (nonlinearprocessing < 0 ||
                nonlinearprocessing > 3)
            {
                returnvalue = false;
            }
            else if ((nonlinearprocessing - 0) % 1 != 0 && nonlinearprocessing != 3)
            {
                returnvalue = false;
            }

            return returnvalue;
        }
        protected bool IsValidAdaptiveAmbientEnable(byte adaptiveambientenable)
        {
            bool returnvalue = true;

            // 2 passes here as the toggle command the setter interprets; anything above 2 is
            // refused.
            if (adaptiveambientenable < 0 ||
                adaptiveambientenable > 2)
            {
                returnvalue = false;
            }
            else if ((adaptiveambientenable - 0) % 1 != 0 && adaptiveambientenable != 2)
            {
                returnvalue = false;
            }

            return returnvalue;
        }
        protected bool IsValidChairmanOverrideEnable(byte chairmanoverrideenable)
        {
            bool returnvalue = true;

            // Same 0 to 2 bounds as the other enable flags, and 2 is again handled by the setter
            // as a toggle.
            if (chairmanoverrideenable < 0 ||
                chairmanoverrideenable > 2)
            {
                returnvalue = false;
            }
            else if ((chairmanoverrideenable - 0) % 1 != 0 && chairmanoverrideenable != 2)
            {
                returnvalue = false;
            }

            return returnvalue;
        }
        protected bool IsValidEchoCancelEnable(byte echocancelenable)
        {
            bool returnvalue = true;

            if (echocancelenable < 0 ||
                echocancelenable > 2)
            {
                returnvalue = false;
            }
            else if ((echocancelenable - 0) % 1 != 0 && echocancelenable != 2)
            {
                returnvalue = false;
            }

            return returnvalue;
        }
        protected bool IsValidPowerAmpAdaptiveModeEnable(byte powerampadaptivemodeenable)
        {
            bool returnvalue = true;

            if (powerampadaptivemodeenable < 0 ||
                powerampadaptivemodeenable > 2)
            {
                returnvalue = false;
            }
            else if ((powerampadaptivemodeenable - 0) % 1 != 0 && powerampadaptivemodeenable != 2)
            {
                returnvalue = false;
            }

            return returnvalue;
        }
        protected bool IsValidPushToTalkEnable(byte pushtotalkenable)
        {
            bool returnvalue = true;

            if (pushtotalkenable < 0 ||
                pushtotalkenable > 2)
            {
                returnvalue = false;
            }
            else if ((pushtotalkenable - 0) % 1 != 0 && pushtotalkenable != 2)
            {
                returnvalue = false;
            }

            return returnvalue;
        }
        protected bool IsValidPushToTalkThreshold(Single pushtotalkthreshold)
        {
            bool returnvalue = true;

            // The check runs in thousandths against -100000 to 0: -100 is the lowest value
            // accepted, -0.5 passes, and -100.5 or 0.5 fail.
            if (Convert.ToInt64(pushtotalkthreshold * 1000) < Convert.ToInt64(-100000) ||
                Convert.ToInt64(pushtotalkthreshold * 1000) > Convert.ToInt64(0))
            {
                returnvalue = false;
            }
            else if (Convert.ToInt64(pushtotalkthreshold * 1000) % Convert.ToInt64(500) != 0 && pushtotalkthreshold != 0)
            {
                returnvalue = false;
            }

            return returnvalue;
        }

        #endregion
        #region Child structure functions

        public bool GateEquals(CGate other)
        {
            bool returnvalue = true;

            // Starting from true and and-ing once, the result is exactly the gate's own Equals
            // applied to other.
            returnvalue &= _Gate.Equals(other);

            return returnvalue;
        }

        public bool NoiseCancellationEquals(CNoiseCancellation other)
        {
            bool returnvalue = true;

            // As with GateEquals, the result is just the noise cancellation's own Equals against
            // other.
            returnvalue &= _NoiseCancellation.Equals(other);

            return returnvalue;
        }

        /// <summary>
        /// Declared with new, this hides the base member rather than overriding it: GetLocalObject
        /// in this class calls this version, while code that calls through the base type reaches
        /// the base one.
        /// </summary>
        protected new object GetLocalObjectFromChild(CLocationID locationid)
        {
            object returnvalue = null;

            // The base class's children are tried first, then the gate, then the noise
            // cancellation. The first non-null result wins, so an earlier match hides any later
            // one.
            returnvalue = base.GetLocalObjectFromChild(locationid);

            if (returnvalue == null)
            {
                returnvalue = _Gate.GetLocalObject(locationid);
            }
            if (returnvalue == null)
            {
                returnvalue = _NoiseCancellation.GetLocalObject(locationid);
            }

            return returnvalue;
        }

        protected new bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool returnvalue = false;

            // This follows the same order as the lookup: base children, then the gate, then the
            // noise cancellation, stopping at the first one that returns true.
            returnvalue = base.SetLocalObjectToChild(locationid, obj);

            if (!returnvalue)
            {
                returnvalue = _Gate.SetLocalObject(locationid, obj);
            }
            if (!returnvalue)
            {
                returnvalue = _NoiseCancellation.SetLocalObject(locationid, obj);
            }

            return returnvalue;
        }

        #endregion
    }
}
