/*
 * Backs a WPF panel that edits microphone and line input settings for one or more channels at
 * once. Every settable property reads and writes only the Reference channel, while each
 * Indeterminate property scans the channels in _channels and reports whether any of them differs
 * from the first. Change events from each channel and from its gain control, noise cancellation,
 * gate and filters become PropertyChanged notifications for the panel's summary properties. While
 * each of those handlers runs, _remoteChange is set so that setters ignore writes. The ApplyRef
 * commands copy one feature's Reference settings to every channel, and the Properties commands
 * create a per-feature child view model placed against this panel's view.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using static C1_WPFControlsLibrary.ControlsCommon;

using PropertyChannels.Interfaces;
using RoomRWrappers.Interfaces;
using PropertyChannels.Helpers;

using Common;
using RoomRWrappers;

namespace PropertyChannels.ViewModel
{
    #region channel view
    /// <summary>
    /// Uses _propertyBase, _channels, Reference, _vChannel, _propertyType, Context, EditMode,
    /// IsAutoApply and AdornedLocationElement from PropertyBaseVM. Entries in _channels are cast to
    /// WMicrophone or WBasicMicrophone throughout, so a channel of any other type makes those casts
    /// throw InvalidCastException.
    /// </summary>
    public class MicLineInputVM : PropertyBaseVM
    {
        #region local fields
        /// <summary>
        /// True only while one of the channel event handlers below is running. Every public setter
        /// returns at once while it is set, so a value pushed into a setter during the
        /// notifications those handlers raise is not written back to Reference.
        /// </summary>
        private Boolean _remoteChange;
        #endregion local fields

        #region commands
        /// <summary>
        /// Cached commands that open the per-feature child view models. Each is created on the
        /// first read of its public property and reused after that.
        /// </summary>
        private RelayCommand _NoiseCancellerCommand;        // link to change noise canceler properties dialog
        private RelayCommand _EchoCancellerCommand;         // link to change acoustic echo canceler properties dialog
        private RelayCommand _AutomaticGainControlCommand;
        private RelayCommand _AudioFilterCommand;

        private RelayCommand _GateCommand;

        /// <summary>
        /// Cached apply-reference commands, one per feature, each built lazily by its public
        /// getter. The explicit null initializers below match the default value that
        /// _applyRefGainCommand gets without one.
        /// </summary>
        private ICommand _applyRefGainCommand;
        private ICommand _applyRefCoarseGainCommand = null;
        private ICommand _applyRefMuteCommand = null;
        private ICommand _applyRefPhantomPowerCommand = null;
        private ICommand _applyRefFilterCommand = null;
        private ICommand _applyRefAGCCommand = null;
        private ICommand _applyRefALCCommand = null;
        private ICommand _applyRefAECCommand = null;
        private ICommand _applyRefNoiseCancellerCommand = null;
        private ICommand _applyRefGateCommand = null;

        #endregion commands

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="propertyBase">properties of the property to be controlled</param>
        /// <param name="reference">the one that is used to adjust them</param>
        public MicLineInputVM(
            IPropertyBase propertyBase,
            IWChannel reference, 
            Enumerations.EExtendedPropertiesLayoutType context = Enumerations.EExtendedPropertiesLayoutType.Adorner)
            : base(propertyBase, reference)
        {
            // Context must be assigned before InitializeContructor runs, because that method reads
            // it to pick the dialog layout margins.
            Context = context;
            // Relays Name and LiveStatus changes of the property object itself through
            // property_PropertyChanged. Both constructors make this subscription before the
            // channels are wired.
            _propertyBase.PropertyChanged += new PropertyChangedEventHandler(property_PropertyChanged);
            InitializeContructor();
        }

        /// <summary>
        /// The same panel with the edit mode and runtime editing passed down to its channels.
        /// </summary>
        public MicLineInputVM(
            IPropertyBase propertyBase,
            IWChannel reference,
            Enumerations.EExtendedPropertiesLayoutType context,
            EEditMode editMode,
            bool canEditRuntime)
            : base(propertyBase, reference, editMode, canEditRuntime)
        {
            // Same order of steps as the first constructor: Context first, then the property
            // subscription, then InitializeContructor. The only difference is that the edit mode
            // and runtime flag go to the base constructor.
            Context = context;
            _propertyBase.PropertyChanged += new PropertyChangedEventHandler(property_PropertyChanged);
            InitializeContructor();
        }

        #region initiation

        /// <summary>
        /// Wires change events for the channels present now, then builds the MicLineInput view with
        /// this object as its DataContext. Finally it records the view's viewBox as the element
        /// against which the child dialogs are placed.
        /// </summary>
        private void InitializeContructor()
        {
            // This subscribes before walking the current channels, so channels added later get the
            // same handlers.
            _channels.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(_channels_CollectionChanged);

            foreach (IWChannel item in _channels)
            {
                // The cast throws if a channel is not a WMicrophone. The four subscriptions that
                // follow route events from the channel, its gain control, its noise cancellation
                // and its gate to separate handlers.
                WMicrophone channel = (WMicrophone)item;

                channel.PropertyChanged += new PropertyChangedEventHandler(channel_PropertyChanged);
                channel.WAutomaticGainControl.PropertyChanged += new PropertyChangedEventHandler(AutomaticGainControl_PropertyChanged);
                channel.WNoiseCancellation.PropertyChanged += new PropertyChangedEventHandler(NoiseCancellation_PropertyChanged);
                channel.WGate.PropertyChanged += new PropertyChangedEventHandler(WGate_PropertyChanged);
                // Only the filters present at this moment are subscribed. The WFilters list itself
                // is not watched by this class, so a filter added to a channel later sends no
                // events here.
                foreach (WFilter filter in channel.WFilters)
                    filter.PropertyChanged += new PropertyChangedEventHandler(filter_PropertyChanged);
            }

            // The view is created after the channel wiring and bound to this object. Its bindings
            // read the properties defined further down.
            _vChannel = new View.MicLineInput();
            _vChannel.DataContext = this;
            // In Dialog context the panel is left-aligned with a 10 unit bottom margin. In the
            // default Adorner context the view keeps its own alignment and margin.
            if (Context == Enumerations.EExtendedPropertiesLayoutType.Dialog)
            {
                ViewChannel.Margin = new Thickness(0, 0, 0, 10);
                ViewChannel.HorizontalAlignment = HorizontalAlignment.Left;
            }   
            // Every Show method passes AdornedLocationElement to the child view model it creates,
            // so this element must be set before any Properties command can run.
            AdornedLocationElement = (this._vChannel as View.MicLineInput).viewBox;           
        }
   
        /// <summary>
        /// Handles changes on _propertyBase itself rather than on its channels. It re-raises only
        /// Name and LiveStatus, ignores every other name, and does not touch _remoteChange.
        /// </summary>
        private void property_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Name":
                    RaisePropertyChanged("Name");
                    break;
                case "LiveStatus":
                    RaisePropertyChanged("LiveStatus");
                    break;
            }
        }      
        #endregion initiation

        #region channels events

        /// <summary>
        /// Listens for changes to the _channels collection
        /// </summary>
        void _channels_CollectionChanged(Object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Added channels get the same subscriptions as in the constructor. Removed
            // channels lose them, so their events stop reaching this view model.
            if (e.NewItems != null)
            {
                // A Replace change fills both NewItems and OldItems. In that case the incoming
                // channel is wired here and the outgoing one is unwired below, within the same
                // call.
                foreach (IWChannel item in e.NewItems)
                {
                    WMicrophone channel = (WMicrophone)item;

                    channel.PropertyChanged += new PropertyChangedEventHandler(channel_PropertyChanged);
                    channel.WAutomaticGainControl.PropertyChanged += new PropertyChangedEventHandler(AutomaticGainControl_PropertyChanged);
                    channel.WNoiseCancellation.PropertyChanged += new PropertyChangedEventHandler(NoiseCancellation_PropertyChanged);
                    channel.WGate.PropertyChanged += new PropertyChangedEventHandler(WGate_PropertyChanged);
                    foreach (WFilter filter in channel.WFilters)
                        filter.PropertyChanged += new PropertyChangedEventHandler(filter_PropertyChanged);
                }
            }
            if (e.OldItems != null)
            {
                foreach (IWChannel item in e.OldItems)
                {
                    WMicrophone channel = (WMicrophone)item;

                    // Each removal builds a new delegate. Delegates with the same target and
                    // method compare equal, so the handler added earlier is the one that gets
                    // removed.
                    channel.PropertyChanged -= new PropertyChangedEventHandler(channel_PropertyChanged);
                    channel.WAutomaticGainControl.PropertyChanged -= new PropertyChangedEventHandler(AutomaticGainControl_PropertyChanged);
                    channel.WNoiseCancellation.PropertyChanged -= new PropertyChangedEventHandler(NoiseCancellation_PropertyChanged);
                    channel.WGate.PropertyChanged -= new PropertyChangedEventHandler(WGate_PropertyChanged);
                    foreach (WFilter filter in channel.WFilters)
                        filter.PropertyChanged -= new PropertyChangedEventHandler(filter_PropertyChanged);
                }
            }
        }

        /// <summary>
        /// listens for chages to an channel's gate
        /// </summary>
        void WGate_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // _remoteChange brackets the switch, so any setter reached while the GateStatus
            // refresh runs returns without writing. Only GateRatio, GateMode, GateHold and Enable
            // lead to a notification.
            _remoteChange = true;
            switch (e.PropertyName)
            {
                case "GateRatio":
                case "GateMode":
                case "GateHold":
                case "Enable":
                    // Gate settings live partly on WGate and partly on the channel itself.
                    // channel_PropertyChanged raises GateStatus for the channel-level part.
                    RaisePropertyChanged("GateStatus");
                    break;
            }
            _remoteChange = false;
        }

        /// <summary>
        /// listens for chages to the channels
        /// </summary>
        void channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Maps channel property names onto this view model's names, and several channel
            // settings can feed one summary property. For example, EchoCancelEnable,
            // PushToTalkEnable, PushToTalkThreshold and NonLinearProcessing all raise
            // AcousticEchoCancellerStatus.
            _remoteChange = true;
            switch(e.PropertyName)
            {
                case "Name":
                    RaisePropertyChanged("Name");
                    break;
                case "Mute":
                    RaisePropertyChanged("Mute");
                    break;
                // Gain also raises GainIndeterminate, so the mixed-value display refreshes
                // together with the value. CoarseGain is paired with CoarseGainIndeterminate in
                // the same way.
                case "Gain":
                    RaisePropertyChanged("Gain");
                    RaisePropertyChanged("GainIndeterminate");
                    break;
                case "CoarseGain":
                    RaisePropertyChanged("CoarseGain");
                    RaisePropertyChanged("CoarseGainIndeterminate");
                    break;
                case "PhantomPowerEnable":
                    RaisePropertyChanged("PhantomPowerEnable");
                    break;
                case "EchoCancelEnable":
                case "PushToTalkEnable":
                case "PushToTalkThreshold":
                case "NonLinearProcessing":
                    RaisePropertyChanged("AcousticEchoCancellerStatus");
                    break;
                // The channel's SpeechLevelEnable is exposed on this class as
                // AutomaticLevelControlEnable, so the name is translated here.
                case "SpeechLevelEnable":
                    RaisePropertyChanged("AutomaticLevelControlEnable");
                    break;
                // These five channel-level values are part of the gate settings that
                // GateStatusIndeterminate compares and ExecuteApplyRefGateCommand copies.
                case "ChairmanOverrideEnable":
                case "AdaptiveAmbientEnable":
                case "OffAttenuation":
                case "AmbientLevel":
                case "DecayRate":
                    RaisePropertyChanged("GateStatus");
                    break;
            }
            _remoteChange = false;
        }

        /// <summary>
        /// listens for chages to an channel's automatic gain control
        /// </summary>
        void AutomaticGainControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // All five gain control settings raise the single AutomaticGainControlStatus
            // notification. The enable flag is matched here by the name
            // AutomaticGainControlEnable.
            _remoteChange = true;
            switch (e.PropertyName)
            {
                case "AutomaticGainControlEnable":
                case "MaximumGain":
                case "Threshold":
                case "Target":
                case "Attack":
                    RaisePropertyChanged("AutomaticGainControlStatus");
                    break;
            }
            _remoteChange = false;
        }

        /// <summary>
        /// listens for chages to an channel's noise cancellation
        /// </summary>
        void NoiseCancellation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to either the enable flag or the level raises NoiseCancellerStatus; all
            // other names are ignored.
            _remoteChange = true;
            switch (e.PropertyName)
            {
                case "Enable":
                case "NoiseCancellationLevel" :
                    RaisePropertyChanged("NoiseCancellerStatus");
                    break;
            }
            _remoteChange = false;
        }

        /// <summary>
        /// listens for chages to a filter
        /// </summary>
        void filter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the Enable name is acted on; every other filter property change passes through
            // without a notification.
            _remoteChange = true;
            switch (e.PropertyName)
            {
                case "Enable":
                    RaisePropertyChanged("FilterStatus");
                    break;
            }
            _remoteChange = false;
        }
        #endregion channels events

        #region properties

        #region mute
        /// <summary>
        /// Gets or sets the mute state
        /// </summary>
        public EActiveState Mute
        {
            // Reads the Reference channel's mute byte, converted to EActiveState. The other
            // channels are not consulted here; MuteIndeterminate covers them.
            get { return ReferenceMute(); }
            set
            {
                // Skipped while a channel event is being relayed. Otherwise only Reference is
                // written, and ApplyRefMuteCommand copies that value to the rest.
                if (_remoteChange)
                    return;
                SetReferenceMute(value);
            }
        }

        /// <summary>
        /// Returns boolean for whether or not the Mute values are the same or different on the channels;
        /// used by IsChecked
        /// </summary>
        public Boolean MuteIndeterminate
        {
            get
            {
                // The first channel seeds lastValue, and each later channel is compared with it,
                // so the loop returns true at the first mismatch. Example: mute bytes 1, 1, 0
                // return true on the third channel. An empty or single-channel list returns false.
                Boolean isFirst = true;
                Byte lastValue = 0;

                foreach (IWChannel channel in _channels)
                {
                    RoomRWrappers.WBasicMicrophone source =
                        (RoomRWrappers.WBasicMicrophone)channel;

                    if (isFirst)
                    {
                        lastValue = source.Mute;
                        isFirst = false;
                    }
                    if (source.Mute != lastValue)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private EActiveState ReferenceMute()
        {
            // Helpers.Common.ByteToIsCheckedState turns the stored byte into the EActiveState
            // value that the view's IsChecked binding consumes.
            return Helpers.Common.ByteToIsCheckedState(Reference.Mute);
        }

        private void SetCommonMute(EActiveState value)
        {
            Byte state = Helpers.Common.ActiveStateToByte(value);
            foreach (IWChannel channel in _channels)
            {
                ((WBasicMicrophone)channel).Mute = state;
            }
        }

        private void SetReferenceMute(EActiveState value)
        {
            // ActiveStateToByte is the reverse conversion. Every enable byte written from an
            // EActiveState in this class goes through it.
            Reference.Mute = Helpers.Common.ActiveStateToByte(value);
        }
        #endregion mute

        #region gain
        /// <summary>
        /// Gets or sets the main gain value
        /// </summary>
        public decimal Gain
        {
            // Gain follows the Mute pattern: it is read from Reference and written to Reference
            // unless _remoteChange is set. GainMax and GainMin below work the same way.
            get { return ReferenceGain(); }
            set
            {
                if (_remoteChange)
                    return;
                SetReferenceGain(value);
            }
        }

        private decimal ReferenceGain()
        {
            // Gain is read through IWChannel without a cast, so it works for any channel type used
            // as Reference.
            return Reference.Gain;
        }

        private void SetCommonGain(decimal value)
        {
            foreach (IWChannel channel in _channels)
            {
                ((WBasicMicrophone)channel).Gain = value;
            }
        }

        private void SetReferenceGain(decimal value)
        {
            Reference.Gain = value;
        }

        /// <summary>
        /// Returns the minimum level that a position control can drag to (see AnalogSlider.xaml); the value is fixed
        /// </summary>
        public decimal Gain_Min
        {
            // The slider range is fixed from -65.00 to 20.00 in 0.50 steps, which gives (20 -
            // (-65)) / 0.5 = 170 steps and 171 positions. These values do not depend on Reference,
            // unlike GainMin and GainMax further down.
            get
            {
                return -65.00M;
            }
        }

        /// <summary>
        /// Returns the maximum level that a position control can drag to (see AnalogSlider.xaml); the value is fixed
        /// </summary>
        public decimal Gain_Max
        {
            get
            {
                return 20.00M;
            }
        }

        /// <summary>
        /// Returns the increment that a theoretical user would increment or decrement a gain value by; fixed at 0.5
        /// </summary>
        public decimal Gain_Increment
        {
            get
            {
                return 0.50M;
            }
        }

        /// <summary>
        /// Gets or sets the maximum level that a position control can use to limit a theoretical user's gain drag; the control handles this
        /// </summary>
        public decimal GainMax
        {
            // Unlike Gain_Max, this is the Reference channel's stored limit, and it can be written
            // through the setter.
            get { return ReferenceGainMax(); }
            set
            {
                if (_remoteChange)
                    return;
                SetReferenceGainMax(value);
            }
        }

        private decimal ReferenceGainMax()
        {
            return Reference.GainMax;
        }

        private void SetCommonGainMax(decimal value)
        {
            foreach (IWChannel channel in _channels)
            {
                ((WBasicMicrophone)channel).GainMax = value;
            }
        }

        private void SetReferenceGainMax(decimal value)
        {
            Reference.GainMax = value;
        }

        /// <summary>
        /// Gets or sets the minimum level that a position control can use to limit a theoretical user's gain drag; the control handles this
        /// </summary>
        public decimal GainMin
        {
            // Same pattern as GainMax, holding the lower limit stored on Reference.
            get { return ReferenceGainMin(); }
            set
            {
                if (_remoteChange)
                    return;
                SetReferenceGainMin(value);
            }
        }

        private decimal ReferenceGainMin()
        {
            return Reference.GainMin;
        }

        private void SetCommonGainMin(decimal value)
        {
            foreach (IWChannel channel in _channels)
            {
                ((WBasicMicrophone)channel).GainMin = value;
            }
        }

        private void SetReferenceGainMin(decimal value)
        {
            Reference.GainMin = value;
        }

        /// <summary>
        /// Returns boolean for whether or not all the Gain, GainMax, and GainMin values are the same 
        /// are the same or different on the channels
        /// </summary>
        public Boolean GainIndeterminate
        {
            get
            {
                return GetGainIndeterminate();
            }
        }

        private Boolean GetGainIndeterminate()
        {
            // Seeds all three values from the first channel and returns true as soon as any
            // channel differs in any one of them. Example: gains 0 and 0 with GainMax 10 and 12
            // return true on the second channel, even though the gains match. An empty or
            // single-channel list returns false.
            Boolean isFirst = true;
            decimal lastGain = 0;
            decimal lastGainMin = 0;
            decimal lastGainMax = 0;

            foreach (IWChannel channel in _channels)
            {
                if (isFirst)
                {
                    lastGain = channel.Gain;
                    lastGainMin = channel.GainMin;
                    lastGainMax = channel.GainMax;
                    isFirst = false;
                }
                if ((channel.Gain != lastGain)
                    || (channel.GainMin != lastGainMin)
                    || (channel.GainMax != lastGainMax))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion gain

        #region coarse gain

        /// <summary>
        /// Gets or sets the coarse gain step value
        /// </summary>
        public byte CoarseGain
        {
            // CoarseGain is a byte step on the basic microphone. Reference is cast to
            // WBasicMicrophone to read it and to IWBasicMicrophone to write it.
            get { return ReferenceCoarseGain(); }
            set
            {
                if (_remoteChange)
                    return;
                SetReferenceCoarseGain(value);
            }
        }

        private byte ReferenceCoarseGain()
        {
            return ((WBasicMicrophone)Reference).CoarseGain;
        }

        private void SetCommonCoarseGain(byte value)
        {
            foreach (IWChannel channel in _channels)
            {
                ((WBasicMicrophone)channel).CoarseGain = value;
            }
        }

        /// <summary>
        /// Writes only Reference, as the other SetReference methods do; ApplyRefCoarseGainCommand
        /// spreads the value to the other channels.
        /// </summary>
        private void SetReferenceCoarseGain(byte value)
        {
            ((IWBasicMicrophone)Reference).CoarseGain = value;
        }


        /// <summary>
        /// Returns boolean for whether or not the Coarse Gain values are the same or different on the channels
        /// </summary>
        public Boolean CoarseGainIndeterminate
        {
            get
            {
                return GetCoarseGainIndeterminate();
            }
        }

        private Boolean GetCoarseGainIndeterminate()
        {
            Boolean isFirst = true;
            // The byte CoarseGain widens to float without change, so the comparison below behaves
            // like a byte comparison. Example: steps 3, 3, 4 return true on the third channel.
            float lastCoarseGain = 0;

            foreach (IWChannel channel in _channels)
            {
                WBasicMicrophone microphone = (WBasicMicrophone)channel;
                if (isFirst)
                {
                    lastCoarseGain = microphone.CoarseGain;
                    isFirst = false;
                }
                if ((microphone.CoarseGain != lastCoarseGain))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion coarse gain

        #region phantom power
        /// <summary>
        /// Gets or sets the PhantomPowerEnable state
        /// </summary>
        public EActiveState PhantomPowerEnable
        {
            // Same read/write-Reference pattern as Mute, with the byte stored on the basic
            // microphone.
            get { return ReferencePhantomPowerEnable(); }
            set
            {
                if (_remoteChange)
                    return;
                SetReferencePhantomPowerEnable(value);
            }
        }

        /// <summary>
        /// Returns boolean for whether or not the PhantomPowerEnable values are the same or 
        /// different on the channels; used by IsChecked
        /// </summary>
        public Boolean PhantomPowerEnableIndeterminate
        {
            get
            {
                // Same first-channel comparison as MuteIndeterminate, applied to the phantom power
                // byte.
                Boolean isFirst = true;
                Byte lastValue = 0;

                foreach (IWChannel channel in _channels)
                {
                    WBasicMicrophone microphone = (WBasicMicrophone)channel;

                    if (isFirst)
                    {
                        lastValue = microphone.PhantomPowerEnable;
                        isFirst = false;
                    }
                    if (microphone.PhantomPowerEnable != lastValue)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private EActiveState ReferencePhantomPowerEnable()
        {
            // Converts the Reference phantom power byte for the view, in the same way
            // ReferenceMute does for mute.
            return Helpers.Common.ByteToIsCheckedState(((WBasicMicrophone)Reference).PhantomPowerEnable);
        }

        private void SetCommonPhantomPowerEnable(EActiveState value)
        {
            Byte state = Helpers.Common.ActiveStateToByte(value);
            foreach (IWChannel channel in _channels)
            {
                ((WBasicMicrophone)channel).PhantomPowerEnable = state;
            }
        }

        private void SetReferencePhantomPowerEnable(EActiveState value)
        {
            ((IWBasicMicrophone)Reference).PhantomPowerEnable = Helpers.Common.ActiveStateToByte(value);
        }
        #endregion phantom power

        #region acoustic echo canceler
        /// <summary>
        /// Gets a combined view of all applicable acoustic echo canceler settings (read only)
        /// </summary>
        public EActiveState AcousticEchoCancellerStatus
        {
            get
            {
                // The status shown is only Reference's EchoCancelEnable flag. Push-to-talk and
                // non-linear processing settings count only toward
                // AcousticEchoCancellerIndeterminate.
                return ReferenceAcousticEchoCancellerStatus();
            }
        }

        /// <summary>
        /// Returns boolean for whether or not the associated values are the same or different on the channels
        /// </summary>
        public Boolean AcousticEchoCancellerIndeterminate
        {
            get
            {
                // Compares four echo canceller settings with the first channel's values; a
                // difference in any one of them returns true. Example: all enabled but
                // push-to-talk thresholds -30 and -25 give true.
                Boolean isFirst = true;
                Byte lastEnable = 0;
                Byte lastPTTEnable = 0;
                decimal lastPTTThreshold = 0;
                Byte lastNLPEnable = 0;

                foreach (IWChannel channel in _channels)
                {
                    WMicrophone source = (WMicrophone)channel;

                    if (isFirst)
                    {
                        lastEnable = source.EchoCancelEnable;
                        lastPTTEnable = source.PushToTalkEnable;
                        lastPTTThreshold = source.PushToTalkThreshold;
                        lastNLPEnable = source.NonLinearProcessing;
                        isFirst = false;
                    } 
                    if (source.EchoCancelEnable != lastEnable
                        || source.PushToTalkEnable != lastPTTEnable
                        || source.PushToTalkThreshold != lastPTTThreshold
                        || source.NonLinearProcessing != lastNLPEnable)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private EActiveState ReferenceAcousticEchoCancellerStatus()
        {
            // Only the enable byte is read, and the other three echo canceller values do not
            // affect this status.
            return Helpers.Common.ByteToIsCheckedState(((WMicrophone)Reference).EchoCancelEnable);
        }
        #endregion acoustic echo canceller

        #region noise canceller
        /// <summary>
        /// Gets a combined view of all applicable noise canceller settings (read only)
        /// </summary>
        public EActiveState NoiseCancellerStatus
        {
            get
            {
                return ReferenceNoiseCancellerStatus();
            }
        }

        /// <summary>
        /// Returns boolean for whether or not the associated values are the same or different on the channels
        /// </summary>
        public Boolean NoseCancellerIndeterminate
        {
            get
            {
                // Compares the first channel's noise cancellation enable byte and level with every
                // other channel's. Either one differing returns true, and an empty list returns
                // false.
                Boolean isFirst = true;
                Byte lastEnable = 0;
                Byte lastLevel = 0;

                foreach (IWChannel channel in _channels)
                {
                    WMicrophone source = (WMicrophone)channel;

                    if (isFirst)
                    {
                        lastEnable = source.WNoiseCancellation.Enable;
                        lastLevel = source.WNoiseCancellation.NoiseCancellationLevel;
                        isFirst = false;
                    }
                    if (source.WNoiseCancellation.Enable != lastEnable
                        || source.WNoiseCancellation.NoiseCancellationLevel != lastLevel)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private EActiveState ReferenceNoiseCancellerStatus()
        {
            // Reads the enable byte from the WNoiseCancellation object of Reference, not from the
            // channel itself.
            return Helpers.Common.ByteToIsCheckedState(((WMicrophone)Reference).WNoiseCancellation.Enable);
        }
        #endregion noise canceller

        #region audio filter
        /// <summary>
        /// Gets a combined view of all applicable audio filter settings (read only)
        /// </summary>
        public EActiveState FilterStatus
        {
            get
            {
                // Walks Reference's filters and returns Active at the first one that has a
                // FilterType other than None and is enabled. Example: a None filter that is
                // enabled plus a typed filter that is disabled gives Inactive. An enabled filter
                // of any real type gives Active. No filters at all gives Inactive.
                IHaveWFilters reference = (IHaveWFilters)Reference;

                foreach (WFilter filter in reference.WFilters)
                {
                    if (filter.FilterType != RoomRWrappers.Enumerations.EFilterType.None)
                    {
                        if (filter.Enable)
                        {
                            return EActiveState.Active;
                        }
                    }
                }
                return EActiveState.Inactive;
            }
        }

        /// <summary>
        /// Returns boolean for whether or not the associated values are the same or different on the channels
        /// </summary>
        public Boolean FiltersIndeterminate
        {
            get
            {
                // Index i runs over Reference's filter positions, and each channel from index 1 on
                // is compared with channel 0 by DsFilter.Equals. With fewer than two channels the
                // inner loop never runs and the result is false.
                for (int i = 0; i < ((IHaveWFilters)Reference).WFilters.Count; i++)
                {
                    for (int j = 1; j < _channels.Count; j++)
                    {
                        if (!((IHaveWFilters)_channels[j]).WFilters[i]
                            .DsFilter.Equals(((IHaveWFilters)_channels[0]).WFilters[i].DsFilter))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        #endregion audio filter

        #region automatic gain control
        /// <summary>
        /// Gets a combined view of all applicable automatic gain control settings (read only)
        /// </summary>
        public EActiveState AutomaticGainControlStatus
        {
            get
            {
                // The status is Reference's gain control Enable byte alone. Threshold, target,
                // attack and maximum gain count only toward AutomaticGainControlIndeterminate.
                return ReferenceAutomaticGainControlStatus();
            }
        }


        /// <summary>
        /// Returns boolean for whether or not the associated values are the same or different on the channels
        /// </summary>
        public Boolean AutomaticGainControlIndeterminate
        {
            get
            {
                // Compares five gain control settings with the first channel's; any single
                // difference returns true. Example: both enabled with Attack values 5 and 10 gives
                // true.
                Boolean isFirst = true;

                Byte lastEnable = 0;
                decimal lastThreshold = 0;
                decimal lastTarget = 0;
                decimal lastAttack = 0;
                decimal lastMaxGain = 0;

                foreach (IWChannel channel in _channels)
                {
                    WBasicMicrophone microphone = (WBasicMicrophone)channel;

                    if (isFirst)
                    {
                        lastEnable = microphone.WAutomaticGainControl.Enable;
                        lastThreshold = microphone.WAutomaticGainControl.Threshold;
                        lastTarget = microphone.WAutomaticGainControl.Target;
                        lastAttack = microphone.WAutomaticGainControl.Attack;
                        lastMaxGain = microphone.WAutomaticGainControl.MaximumGain;
                        isFirst = false;
                    }
                    if (microphone.WAutomaticGainControl.Enable != lastEnable
                        || microphone.WAutomaticGainControl.MaximumGain != lastMaxGain
                        || microphone.WAutomaticGainControl.Target != lastTarget
                        || microphone.WAutomaticGainControl.Attack != lastAttack
                        || microphone.WAutomaticGainControl.Threshold != lastThreshold)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private EActiveState ReferenceAutomaticGainControlStatus()
        {
            // Reads the enable byte from Reference's WAutomaticGainControl object.
            return Helpers.Common.ByteToIsCheckedState(((WBasicMicrophone)Reference).WAutomaticGainControl.Enable);
        }
        #endregion automatic gain control

        #region automatic level control
        /// <summary>
        /// Gets or sets the automatic level control enable state
        /// </summary>
        public EActiveState AutomaticLevelControlEnable
        {
            // Reads SpeechLevelEnable on Reference. The setter below also switches automatic gain
            // control off when it enables level control.
            get { return ReferenceAutomaticLevelControlEnable(); }
            set
            {
                if (_remoteChange)
                    return;
                SetReferenceAutomaticLevelControlEnable(value);
            }
        }

        /// <summary>
        /// Returns boolean for whether or not the AutomaticLevelControlEnable values are the same or different on the channels; used by IsChecked
        /// </summary>
        public Boolean AutomaticLevelControlEnableIndeterminate
        {
            get
            {
                // Same first-channel comparison as MuteIndeterminate, applied to
                // SpeechLevelEnable.
                Boolean isFirst = true;
                Byte lastValue = 0;

                foreach (IWChannel channel in _channels)
                {
                    WBasicMicrophone microphone = (WBasicMicrophone)channel;

                    if (isFirst)
                    {
                        lastValue = microphone.SpeechLevelEnable;
                        isFirst = false;
                    }
                    if (microphone.SpeechLevelEnable != lastValue)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private EActiveState ReferenceAutomaticLevelControlEnable()
        {
            // Level control is stored on the channel as SpeechLevelEnable, so this reads that byte
            // rather than a separate object.
            return Helpers.Common.ByteToIsCheckedState(((WBasicMicrophone)Reference).SpeechLevelEnable);
        }

        private void SetCommonAutomaticLevelControlEnable(EActiveState value)
        {
            Byte state;  
          
            state = Helpers.Common.ActiveStateToByte(value);

            foreach (IWChannel channel in _channels)
            {
                WBasicMicrophone wMic = (WBasicMicrophone)channel;
                if (value == EActiveState.Active)
                {
                    wMic.WAutomaticGainControl.Enable =
                        Helpers.Common.ActiveStateToByte(EActiveState.Inactive);
                }
                wMic.SpeechLevelEnable = state;

            }
        }

        private void SetReferenceAutomaticLevelControlEnable(EActiveState value)
        {
            // Activating level control first forces Reference's automatic gain control to
            // Inactive, so this setter never leaves both enabled. Turning level control off leaves
            // gain control as it was. Example: with AGC on, setting Active gives AGC off and level
            // control on, while setting Inactive afterwards only turns level control off.
            var source = (IWBasicMicrophone)Reference;
            if (value == EActiveState.Active)
            {
                source.WAutomaticGainControl.Enable =
                    Helpers.Common.ActiveStateToByte(EActiveState.Inactive);   
            }
        
            source.SpeechLevelEnable = Helpers.Common.ActiveStateToByte(value);
        }
        #endregion automatic level control

        #region gate
        /// <summary>
        /// Gets a combined view of all applicable gate settings (read only)
        /// </summary>
        public EActiveState GateStatus
        {
            get
            {
                return ReferenceGateStatus();
            }
        }

        private EActiveState ReferenceGateStatus()
        {
            return EActiveState.Inactive;
        }

        /// <summary>
        /// Returns boolean for whether or not the associated values are the same or different on the channels
        /// </summary>
        public Boolean GateStatusIndeterminate
        {
            get
            {
                // Compares eight gate values against the first channel's: three come from WGate
                // and five from the channel itself.
                Boolean isFirst = true;

                Byte lastMode = 0;
                decimal lastHold = 0;
                Byte lastRatio = 0;
                decimal lastOffAtten = 0;
                Byte lastDecayRate = 0;
                Byte lastAmbientEnable = 0;
                decimal lastAmbient = 0;
                Byte lastChrm = 0;

                foreach (IWChannel channel in _channels)
                {
                    WMicrophone microphone = (WMicrophone)channel;

                    if (isFirst)
                    {
                        lastMode = microphone.WGate.GateMode;
                        lastHold = microphone.WGate.GateHold;
                        lastRatio = microphone.WGate.GateRatio;
                        lastOffAtten = microphone.OffAttenuation;
                        lastDecayRate = microphone.DecayRate;
                        lastAmbientEnable = microphone.AdaptiveAmbientEnable;
                        lastAmbient = microphone.AmbientLevel;
                        lastChrm = microphone.ChairmanOverrideEnable;
                        isFirst = false;
                    }
                    // AmbientLevel differences count only while the first channel's
                    // AdaptiveAmbientEnable byte is 0. Example: with the first channel's adaptive
                    // ambient at 1, levels -40 and -30 give false, but with it at 0 the same
                    // levels give true. A differing AdaptiveAmbientEnable is caught by its own
                    // test in either case.
                    if (microphone.WGate.GateMode != lastMode
                        || microphone.WGate.GateHold != lastHold
                        || microphone.WGate.GateRatio != lastRatio
                        || microphone.OffAttenuation != lastOffAtten
                        || microphone.DecayRate != lastDecayRate
                        || microphone.AdaptiveAmbientEnable != lastAmbientEnable
                        || (microphone.AmbientLevel != lastAmbient && lastAmbientEnable == 0)
                        || microphone.ChairmanOverrideEnable != lastChrm)
                    {
                        return true;
                    }
                }
                return false;
            }

        }
        #endregion gate

        #region miscellaneous
        /// <summary>
        /// Gets the color of the horizontal positioner color (which cannot be easily changed)
        /// </summary>
        public String ChannelColor
        {
            get
            {
                // Group properties get the first color string, and every other property type,
                // Single and AdHoc included, gets the second.
                switch (_propertyType)
                {
                    case Enumerations.EPropertyType.Group:
                        return "#FF2D7DFF";
                    default:
                        return "#FF639EFF";
                }
            }
        }
        #endregion miscellaneous

        #endregion properties

        #region commands
        /// <summary>
        /// Callback to respond when the refrence properties are to be applied to all selected channels
        /// </summary>
        public ICommand ApplyRefGainCommand
        {
            get
            {
                // The command is built on first read and kept in the field, so bindings always get
                // the same instance. Its CanExecute delegates to CanApplyRefGainCommand. Every
                // ApplyRef command below uses this lazy pattern with its own Execute and CanApply
                // pair.
                if (_applyRefGainCommand == null)
                {
                    _applyRefGainCommand = new RelayCommand(param =>
                        this.ExecuteApplyRefGainCommand(param),
                        param => this.CanApplyRefGainCommand(param));
                }
                return _applyRefGainCommand;
            }
        }

        private void ExecuteApplyRefGainCommand(Object param)
        {

            // Copies Gain, GainMax and GainMin from Reference to every channel, reading Reference
            // again on each pass. If Reference is itself in _channels, it is assigned its own
            // values.
            foreach (IWChannel channel in _channels)
            {
                channel.Gain = this.Reference.Gain;
                channel.GainMax = this.Reference.GainMax;
                channel.GainMin = this.Reference.GainMin;
            }
        }

        /// <summary>
        /// Callback to determine if the properties can be applied to the selecteed channels
        /// </summary>
        public Boolean CanApplyRefGainCommand(Object param)
        {
            // Enabled only with two or more channels, because with one there is no other channel
            // to copy to. Every CanApplyRef method below uses the same count test and ignores
            // param.
            return (this._channels.Count > 1);
        }

        /// <summary>
        /// Callback to respond when the refrence properties are to be applied to all selected channels
        /// ApplyRefCoarseGainCommand
        /// </summary>
        public ICommand ApplyRefCoarseGainCommand
        {
            get
            {
                if (_applyRefCoarseGainCommand == null)
                {
                    _applyRefCoarseGainCommand = new RelayCommand(param =>
                        this.ExecuteApplyRefCoarseGainCommand(param),
                        param => this.CanApplyRefCoarseGainCommand(param));
                }
                return _applyRefCoarseGainCommand;
            }
        }

        private void ExecuteApplyRefCoarseGainCommand(Object param)
        {

            // CoarseGain is read and written through IWBasicMicrophone on both sides.
            foreach (IWChannel channel in _channels)
            {
                ((IWBasicMicrophone)channel).CoarseGain = ((IWBasicMicrophone)this.Reference).CoarseGain;
            }
        }

        /// <summary>
        /// Callback to determine if the properties can be applied to the selecteed channels
        /// </summary>
        public Boolean CanApplyRefCoarseGainCommand(Object param)
        {
            return (this._channels.Count > 1);
        }

        /// <summary>
        /// Callback to respond when the refrence properties are to be applied to all selected channels
        /// ApplyRefMuteCommand
        /// </summary>
        public ICommand ApplyRefMuteCommand
        {
            get
            {
                if (_applyRefMuteCommand == null)
                {
                    _applyRefMuteCommand = new RelayCommand(param =>
                        this.ExecuteApplyRefMuteCommand(param),
                        param => this.CanApplyRefMuteCommand(param));
                }
                return _applyRefMuteCommand;
            }
        }

        private void ExecuteApplyRefMuteCommand(Object param)
        {

            foreach (IWChannel channel in _channels)
            {
                // Mute is set through IWChannel with no cast, the same way as Gain above.
                channel.Mute = this.Reference.Mute;
            }
        }

        /// <summary>
        /// Callback to determine if the properties can be applied to the selecteed channels
        /// </summary>
        public Boolean CanApplyRefMuteCommand(Object param)
        {
            return (this._channels.Count > 1);
        }
        /// <summary>
        /// Callback to respond when the refrence properties are to be applied to all selected channels
        /// ApplyRefPhantomPowerCommand
        /// </summary>
        public ICommand ApplyRefPhantomPowerCommand
        {
            get
            {
                if (_applyRefPhantomPowerCommand == null)
                {
                    _applyRefPhantomPowerCommand = new RelayCommand(param =>
                        this.ExecuteApplyRefPhantomPowerCommand(param),
                        param => this.CanApplyRefPhantomPowerCommand(param));
                }
                return _applyRefPhantomPowerCommand;
            }
        }

        private void ExecuteApplyRefPhantomPowerCommand(Object param)
        {

            // Copies the phantom power byte exactly as stored, so no EActiveState conversion is
            // needed.
            foreach (IWChannel channel in _channels)
            {
                ((IWBasicMicrophone)channel).PhantomPowerEnable = ((IWBasicMicrophone)this.Reference).PhantomPowerEnable;
            }
        }

        /// <summary>
        /// Callback to determine if the properties can be applied to the selecteed channels
        /// </summary>
        public Boolean CanApplyRefPhantomPowerCommand(Object param)
        {
            return (this._channels.Count > 1);
        }

        /// <summary>
        /// Callback to respond when the refrence properties are to be applied to all selected channels
        /// ApplyRefFilterCommand
        /// </summary>
        public ICommand ApplyRefFilterCommand
        {
            get
            {
                if (_applyRefFilterCommand == null)
                {
                    _applyRefFilterCommand = new RelayCommand(param =>
                        this.ExecuteApplyRefFilterCommand(param),
                        param => this.CanApplyRefFilterCommand(param));
                }
                return _applyRefFilterCommand;
            }
        }

        private void ExecuteApplyRefFilterCommand(Object param)
        {

            foreach (IWChannel channel in _channels)
            {
                // Filters are matched by position: filter i of each channel takes the values of
                // Reference's filter i through DsFilter.SetValues. The loop count comes from each
                // target channel's own filter list.
                IHaveWFilters target = ((IHaveWFilters)channel);
                for (int i = 0; i < target.WFilters.Count; i++)
                {
                    target.WFilters[i].DsFilter.SetValues(
                        ((IHaveWFilters)this.Reference).WFilters[i].DsFilter);
                }
            }
        }

        /// <summary>
        /// Callback to determine if the properties can be applied to the selecteed channels
        /// </summary>
        public Boolean CanApplyRefFilterCommand(Object param)
        {
            return (this._channels.Count > 1);
        }

        /// <summary>
        /// Callback to respond when the refrence properties are to be applied to all selected channels
        /// ApplyRefAGCCommand
        /// </summary>
        public ICommand ApplyRefAGCCommand
        {
            get
            {
                if (_applyRefAGCCommand == null)
                {
                    _applyRefAGCCommand = new RelayCommand(param =>
                        this.ExecuteApplyRefAGCCommand(param),
                        param => this.CanApplyRefAGCCommand(param));
                }
                return _applyRefAGCCommand;
            }
        }

        private void ExecuteApplyRefAGCCommand(Object param)
        {

            foreach (IWChannel channel in _channels)
            {
                WBasicMicrophone wMic = (WBasicMicrophone)channel;
                // When Reference has automatic gain control enabled, each channel's level control
                // is turned off before the five gain control values are copied. This keeps the two
                // features exclusive, as the level control setter does. When Reference's gain
                // control is disabled, each channel's level control keeps its value.
                if (((WBasicMicrophone)this.Reference).WAutomaticGainControl.Enable
                    == (byte)EActiveState.Active)
                {
                    wMic.SpeechLevelEnable = (byte)EActiveState.Inactive;
                }
                // Enable is copied first and the four tuning values after it, so each channel ends
                // with exactly Reference's five gain control settings.
                wMic.WAutomaticGainControl.Enable = ((WBasicMicrophone)this.Reference)
                    .WAutomaticGainControl.Enable;
                wMic.WAutomaticGainControl.MaximumGain = ((WBasicMicrophone)this.Reference)
                    .WAutomaticGainControl.MaximumGain;
                wMic.WAutomaticGainControl.Target = ((WBasicMicrophone)this.Reference)
                    .WAutomaticGainControl.Target;
                wMic.WAutomaticGainControl.Attack = ((WBasicMicrophone)this.Reference)
                    .WAutomaticGainControl.Attack;
                wMic.WAutomaticGainControl.Threshold = ((WBasicMicrophone)this.Reference)
                    .WAutomaticGainControl.Threshold;
            }
        }

        /// <summary>
        /// Callback to determine if the properties can be applied to the selecteed channels
        /// </summary>
        public Boolean CanApplyRefAGCCommand(Object param)
        {
            return (this._channels.Count > 1);
        }

        /// <summary>
        /// Callback to respond when the refrence properties are to be applied to all selected channels
        /// ApplyRefALCCommand
        /// </summary>
        public ICommand ApplyRefALCCommand
        {
            get
            {
                if (_applyRefALCCommand == null)
                {
                    _applyRefALCCommand = new RelayCommand(param =>
                        this.ExecuteApplyRefALCCommand(param),
                        param => this.CanApplyRefALCCommand(param));
                }
                return _applyRefALCCommand;
            }
        }

        private void ExecuteApplyRefALCCommand(Object param)
        {

            foreach (IWChannel channel in _channels)
            {
                WBasicMicrophone wMic = (WBasicMicrophone)channel;
                // The mirror of the AGC apply: copying an active level control turns off each
                // channel's automatic gain control first. Copying an inactive one leaves gain
                // control untouched.
                if (((WBasicMicrophone)this.Reference).SpeechLevelEnable == (byte)EActiveState.Active)
                {                   
                    wMic.WAutomaticGainControl.Enable = (byte)EActiveState.Inactive;                    
                }

                wMic.SpeechLevelEnable = ((WBasicMicrophone)this.Reference).SpeechLevelEnable;
            }
        }

        /// <summary>
        /// Callback to determine if the properties can be applied to the selecteed channels
        /// </summary>
        public Boolean CanApplyRefALCCommand(Object param)
        {
            return (this._channels.Count > 1);
        }

        /// <summary>
        /// Callback to respond when the refrence properties are to be applied to all selected channels
        /// ApplyRefAECCommand
        /// </summary>
        public ICommand ApplyRefAECCommand
        {
            get
            {
                if (_applyRefAECCommand == null)
                {
                    _applyRefAECCommand = new RelayCommand(param =>
                        this.ExecuteApplyRefAECCommand(param),
                        param => this.CanApplyRefAECCommand(param));
                }
                return _applyRefAECCommand;
            }
        }

        private void ExecuteApplyRefAECCommand(Object param)
        {

            foreach (IWChannel channel in _channels)
            {
                WMicrophone wMic = (WMicrophone)channel;

                // Copies the same four echo canceller settings that
                // AcousticEchoCancellerIndeterminate compares, so after this runs that property
                // reads false.
                wMic.EchoCancelEnable = ((WMicrophone)this.Reference).EchoCancelEnable;
                wMic.PushToTalkEnable = ((WMicrophone)this.Reference).PushToTalkEnable;
                wMic.PushToTalkThreshold = ((WMicrophone)this.Reference).PushToTalkThreshold;
                wMic.NonLinearProcessing = ((WMicrophone)this.Reference).NonLinearProcessing;

            }
        }

        /// <summary>
        /// Callback to determine if the properties can be applied to the selecteed channels
        /// </summary>
        public Boolean CanApplyRefAECCommand(Object param)
        {
            return (this._channels.Count > 1);
        }
        /// <summary>
        /// Callback to respond when the refrence properties are to be applied to all selected channels
        /// ApplyRefNoiseCancellerCommand
        /// </summary>
        public ICommand ApplyRefNoiseCancellerCommand
        {
            get
            {
                if (_applyRefNoiseCancellerCommand == null)
                {
                    _applyRefNoiseCancellerCommand = new RelayCommand(param =>
                        this.ExecuteApplyRefNoiseCancellerCommand(param),
                        param => this.CanApplyRefNoiseCancellerCommand(param));
                }
                return _applyRefNoiseCancellerCommand;
            }
        }

        private void ExecuteApplyRefNoiseCancellerCommand(Object param)
        {

            foreach (IWChannel channel in _channels)
            {
                WMicrophone wMic = (WMicrophone)channel;
                wMic.WNoiseCancellation.Enable = ((WMicrophone)this.Reference)
                    .WNoiseCancellation.Enable;
                wMic.WNoiseCancellation.NoiseCancellationLevel = ((WMicrophone)this.Reference)
                    .WNoiseCancellation.NoiseCancellationLevel;
            }
        }

        /// <summary>
        /// Callback to determine if the properties can be applied to the selecteed channels
        /// </summary>
        public Boolean CanApplyRefNoiseCancellerCommand(Object param)
        {
            return (this._channels.Count > 1);
        }

        /// <summary>
        /// Callback to respond when the refrence properties are to be applied to all selected channels
        /// ApplyRefGateCommand
        /// </summary>
        public ICommand ApplyRefGateCommand
        {
            get
            {
                if (_applyRefGateCommand == null)
                {
                    _applyRefGateCommand = new RelayCommand(param =>
                        this.ExecuteApplyRefGateCommand(param),
                        param => this.CanApplyRefGateCommand(param));
                }
                return _applyRefGateCommand;
            }
        }

        private void ExecuteApplyRefGateCommand(Object param)
        {

            foreach (IWChannel channel in _channels)
            {
                WMicrophone wMic = (WMicrophone)channel;
                // Copies all eight gate values that GateStatusIndeterminate compares. AmbientLevel
                // is copied whatever the adaptive ambient flag is.
                wMic.WGate.GateMode = ((WMicrophone)this.Reference).WGate.GateMode;
                wMic.WGate.GateHold = ((WMicrophone)this.Reference).WGate.GateHold;
                wMic.WGate.GateRatio = ((WMicrophone)this.Reference).WGate.GateRatio;
                wMic.OffAttenuation = ((WMicrophone)this.Reference).OffAttenuation;
                wMic.DecayRate = ((WMicrophone)this.Reference).DecayRate;
                wMic.AdaptiveAmbientEnable = ((WMicrophone)this.Reference).AdaptiveAmbientEnable;
                wMic.AmbientLevel = ((WMicrophone)this.Reference).AmbientLevel;
                wMic.ChairmanOverrideEnable = ((WMicrophone)this.Reference).ChairmanOverrideEnable;
            }
        }

        /// <summary>
        /// Callback to determine if the properties can be applied to the selecteed channels
        /// </summary>
        public Boolean CanApplyRefGateCommand(Object param)
        {
            return (this._channels.Count > 1);
        }

        /// <summary>
        /// Callback to change the channel noise canceler properties
        /// </summary>
        public ICommand NoiseCancellerProperties
        {
            get
            {
                if (_NoiseCancellerCommand == null)
                {
                    // These Properties commands can always execute. The Show method each one calls
                    // returns early when the parameter is null.
                    _NoiseCancellerCommand = new RelayCommand(param =>
                        this.ShowNoiseCancellerProperties(param),
                        param => true);
                }
                return _NoiseCancellerCommand;
            }
        }

        /// <summary>
        /// Callback to change the channel acoustic echo canceler properties
        /// </summary>
        public ICommand EchoCancellerProperties
        {
            get
            {
                if (_EchoCancellerCommand == null)
                {
                    _EchoCancellerCommand = new RelayCommand(param =>
                        this.ShowEchoCancellerProperties(param),
                        param => true);
                }
                return _EchoCancellerCommand;
            }
        }

        /// <summary>
        /// Callback to change the channel automatic gain control properties
        /// </summary>
        public ICommand AutomaticGainControlProperties
        {
            get
            {
                if (_AutomaticGainControlCommand == null)
                {
                    _AutomaticGainControlCommand = new RelayCommand(param =>
                        this.ShowAutomaticGainControlProperties(param),
                        param => true);
                }
                return _AutomaticGainControlCommand;
            }
        }

        /// <summary>
        /// Callback to change the channel audio filter properties
        /// </summary>
        public ICommand AudioFilterProperties
        {
            get
            {
                if (_AudioFilterCommand == null)
                {
                    _AudioFilterCommand = new RelayCommand(param =>
                        this.ShowAudioFilterProperties(param),
                        param => true);
                }
                return _AudioFilterCommand;
            }
        }

        /// <summary>
        /// Callback to change the channel gate properties
        /// </summary>
        public ICommand GateProperties
        {
            get
            {
                if (_GateCommand == null)
                {
                    _GateCommand = new RelayCommand(param =>
                        this.ShowGateProperties(param),
                        param => true);
                }
                return _GateCommand;
            }
        }
        #endregion commands

        #region private methods

        /// <summary>
        /// Creates the noise canceller children to handle the settings of the associated 
        /// items for the selected channels
        /// </summary>
        /// <param name="param"></param>
        private void ShowNoiseCancellerProperties(Object param)
        {
            // param is used as the Control that invoked the command and is passed to the child as
            // its adorner. A non-null value that is not a Control becomes null through the as
            // cast.
            if (param == null) return;
            Control adorner = param as Control;
            // Each property type passes _propertyBase cast to its matching interface, so the child
            // constructor receives it as that type. Any other _propertyType value creates nothing.
            // The new view model is not stored here.
            switch(this._propertyType)
            {
                case Enumerations.EPropertyType.Group:
                    // Reference, IsAutoApply, EditMode and Context are passed on unchanged, so the
                    // child works on the same reference channel, edit mode and layout as this
                    // panel.
                    new NoiseCancelerVM(
                        this._propertyBase as IPropertyGroup,
                        this.AdornedLocationElement,
                        adorner,
                        this.Reference,
                        this.IsAutoApply,
                        this.EditMode,
                        this.Context
                    );
                    break;
                case Enumerations.EPropertyType.Single:
                    new NoiseCancelerVM(
                        this._propertyBase as IPropertyChannel,
                        this.AdornedLocationElement,
                        adorner,
                        this.Reference,
                        this.IsAutoApply,
                        this.EditMode,
                        this.Context
                    );
                    break;
                case Enumerations.EPropertyType.AdHoc:
                    new NoiseCancelerVM(
                        this._propertyBase as IPropertyAdHocGroup,
                        this.AdornedLocationElement,
                        adorner,
                        this.Reference,
                        this.IsAutoApply,
                        this.EditMode,
                        this.Context
                    );
                    break;
            }
        }

        /// <summary>
        /// Creates the acoustic echo canceller children to handle the settings of the associated 
        /// items for the selected channels
        /// </summary>
        /// <param name="param"></param>
        private void ShowEchoCancellerProperties(Object param)
        {
            // Same structure as ShowNoiseCancellerProperties, creating an AcousticEchoCancellerVM
            // for the echo canceller settings.
            if (param == null) return;
            Control adorner = param as Control;
            switch (this._propertyType)
            {
                case Enumerations.EPropertyType.Group:
                    new AcousticEchoCancellerVM(
                        this._propertyBase as IPropertyGroup,
                        this.AdornedLocationElement,
                        adorner,
                        this.Reference,
                        this.IsAutoApply,
                        this.EditMode,
                        this.Context
                    );
                    break;
                case Enumerations.EPropertyType.Single:
                    new AcousticEchoCancellerVM(
                        this._propertyBase as IPropertyChannel,
                        this.AdornedLocationElement,
                        adorner,
                        this.Reference,
                        this.IsAutoApply,
                        this.EditMode,
                        this.Context
                    );
                    break;
                case Enumerations.EPropertyType.AdHoc:
                    new AcousticEchoCancellerVM(
                        this._propertyBase as IPropertyAdHocGroup,
                        this.AdornedLocationElement,
                        adorner,
                        this.Reference,
                        this.IsAutoApply,
                        this.EditMode,
                        this.Context
                    );
                    break;
            }
        }

        /// <summary>
        /// Creates the automatic gain control children to handle the settings of the associated 
        /// items for the selected channels
        /// </summary>
        /// <param name="param"></param>
        private void ShowAutomaticGainControlProperties(Object param)
        {
            // Same structure again, creating an AutomaticGainControlVM with the matching interface
            // cast for each property type.
            if (param == null) return;
            Control adorner = param as Control;
            switch (this._propertyType)
            {
                case Enumerations.EPropertyType.Group:
                    new AutomaticGainControlVM(
                        this._propertyBase as IPropertyGroup,
                        this.AdornedLocationElement,
                        adorner,
                        this.Reference,
                        this.IsAutoApply,
                        this.EditMode,
                        this.Context
                    );
                    break;
                case Enumerations.EPropertyType.Single:
                    new AutomaticGainControlVM(
                        this._propertyBase as IPropertyChannel,
                        this.AdornedLocationElement,
                        adorner,
                        this.Reference,
                        this.IsAutoApply,
                        this.EditMode,
                        this.Context
                    );
                    break;
                case Enumerations.EPropertyType.AdHoc:
                    new AutomaticGainControlVM(
                        this._propertyBase as IPropertyAdHocGroup,
                        this.AdornedLocationElement,
                        adorner,
                        this.Reference,
                        this.IsAutoApply,
                        this.EditMode,
                        this.Context
                    );
                    break;
            }
        }

        /// <summary>
        /// Creates the audio filter children to handle the settings of the associated 
        /// items for the selected channels
        /// </summary>
        /// <param name="param"></param>
        private void ShowAudioFilterProperties(Object param)
        {
            // Same structure, creating an AudioFilterVM; a null param returns before any child is
            // built.
            if (param == null) return;
            Control adorner = param as Control;
            switch (this._propertyType)
            {
                case Enumerations.EPropertyType.Group:
                    new AudioFilterVM(
                        this._propertyBase as IPropertyGroup,
                        this.AdornedLocationElement,
                        adorner,
                        this.Reference,
                        this.IsAutoApply,
                        this.EditMode,
                        this.Context
                    );
                    break;
                case Enumerations.EPropertyType.Single:
                    new AudioFilterVM(
                        this._propertyBase as IPropertyChannel,
                        this.AdornedLocationElement,
                        adorner,
                        this.Reference,
                        this.IsAutoApply,
                        this.EditMode,
                        this.Context
                    );
                    break;
                case Enumerations.EPropertyType.AdHoc:
                    new AudioFilterVM(
                        this._propertyBase as IPropertyAdHocGroup,
                        this.AdornedLocationElement,
                        adorner,
                        this.Reference,
                        this.IsAutoApply,
                        this.EditMode,
                        this.Context
                    );
                    break;
            }
        }

        /// <summary>
        /// Creates the gate children to handle the settings of the associated 
        /// items for the selected channels
        /// </summary>
        /// <param name="param"></param>
        private void ShowGateProperties(Object param)
        {
            // Same structure, creating a GateVM that receives this panel's AdornedLocationElement
            // and the invoking control.
            if (param == null) return;
            Control adorner = param as Control;
            switch (this._propertyType)
            {
                case Enumerations.EPropertyType.Group:
                    new GateVM(
                        this._propertyBase as IPropertyGroup,
                        this.AdornedLocationElement,
                        adorner,
                        this.Reference,
                        this.IsAutoApply,
                        this.EditMode,
                        this.Context
                    );
                    break;
                case Enumerations.EPropertyType.Single:
                    new GateVM(
                        this._propertyBase as IPropertyChannel,
                        this.AdornedLocationElement,
                        adorner,
                        this.Reference,
                        this.IsAutoApply,
                        this.EditMode,
                        this.Context
                    );
                    break;
                case Enumerations.EPropertyType.AdHoc:
                    new GateVM(
                        this._propertyBase as IPropertyAdHocGroup,
                        this.AdornedLocationElement,
                        adorner,
                        this.Reference,
                        this.IsAutoApply,
                        this.EditMode,
                        this.Context
                    );
                    break;
            }
        }
        #endregion private methods
    }
    #endregion channel view
}
