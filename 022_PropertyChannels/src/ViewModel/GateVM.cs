/*
 * Backs a gate-settings panel that edits several selected channels as one. Each bindable property
 * reads every channel and shows either the mean of a numeric setting or the value all channels
 * share, and writing it pushes one value to all of them. The constructor gathers the WGate of each
 * channel that exposes one and subscribes to their changes, then builds a View.Gate bound to this
 * object and shows it in an adorner or a PropertyDialog. When a gate reports a change, bindings
 * are re-raised with _remoteChange set so the setters don't write the recomputed value back. Gate
 * ratio, mode and hold are read from _gates; the other settings come from _channels cast to
 * WMicrophone, and each setting has an Indeterminate flag that is true when the channels disagree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using System.Collections.ObjectModel;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Threading;
using System.Collections.Specialized;

using RoomRWrappers;
using RoomRWrappers.Interfaces;
using RoomRWrappers.Enumerations;
using PropertyChannels.Interfaces;
using PropertyChannels.Helpers;
using C1_WPFControlsLibrary;
using PropertyChannels.Enumerations;



namespace PropertyChannels.ViewModel
{
    /// <summary>
    /// View model for a multi-channel gate editor; the base constructor receives the property owner
    /// and channel reference, and _channels, used throughout, comes from the base class.
    /// </summary>
    public class GateVM : ExtendedPropertiesBaseVM
    {
        #region Fields

        /// <summary>
        /// The adorner that hosts _vChannel; it is set in the adorner layouts and in the default
        /// branch, and stays null in the Dialog layout.
        /// </summary>
        PropertyAdorner _propertyAdorner;
        /// <summary>
        /// Set only while channel_PropertyChanged runs; every setter checks it and skips writing to
        /// the channels, so a change reported by a gate only refreshes the bindings and is not
        /// echoed back to all gates.
        /// </summary>
        bool _remoteChange;
        /// <summary>
        /// The WGate of each channel that implements IHaveWGate; channels without one are left out,
        /// so this can hold fewer items than _channels.
        /// </summary>
        ObservableCollection<WGate> _gates;

        /// <summary>
        /// The view created for this model; its DataContext is set to this object in the adorner
        /// and Dialog layouts.
        /// </summary>
        View.Gate _vChannel;
        #endregion Fields

        #region Constructors
        public GateVM(IPropertyBase propertyBase,
            UIElement adornedElement, UIElement adornedLocationElement,
            IWChannel reference, bool isAutoApply, RoomRWrappers.Interfaces.EEditMode editMode,
            EExtendedPropertiesLayoutType layoutType = EExtendedPropertiesLayoutType.Adorner)
            : base(propertyBase, reference, isAutoApply, editMode)
        {
            // Assigned before InitializeContructor runs, because that method switches on
            // LayoutType to pick between adorner and dialog hosting.
            _layoutType = layoutType;
            // Forwards only Name and LiveStatus changes of the property owner to this model's
            // listeners; other property names are ignored.
            propertyBase.PropertyChanged += new PropertyChangedEventHandler(property_PropertyChanged);
            InitializeContructor(adornedElement, adornedLocationElement);
        }
        private void InitializeContructor(UIElement adornedElement, UIElement adornedLocationElement)
        {
            // Built once from the channels present at construction; later changes to _channels
            // don't add gates here.
            _gates = new ObservableCollection<WGate>();
            foreach (IWChannel channel in _channels)
            {
                // Channels that don't implement IHaveWGate give null here and are skipped.
                IHaveWGate wGate = channel as IHaveWGate;
                if (wGate != null)
                    _gates.Add(wGate.WGate);
            }
            // Subscribed after the initial fill so the Adds above don't raise CollectionChanged;
            // the loop below subscribes the gates already present instead.
            _gates.CollectionChanged += _channels_CollectionChanged;
            // Every gate reports to channel_PropertyChanged, which recomputes the combined value
            // of the setting that changed.
            foreach (WGate gate in _gates)
            {
                gate.PropertyChanged += new PropertyChangedEventHandler(channel_PropertyChanged);
            }


            // Kept so _vChannel_LostFocus can remove the adorner from the same element later.
            _adornedUIElement = adornedElement;


            _vChannel = new View.Gate();


            // Grid, Vertical and Adorner all share the adorner path; only Dialog shows a separate
            // window, and any other value only creates an unattached adorner.
            switch (LayoutType)
            {
                case EExtendedPropertiesLayoutType.Grid:
                case EExtendedPropertiesLayoutType.Vertical:
                case EExtendedPropertiesLayoutType.Adorner:


                    // The view is placed relative to the location element using the two origin
                    // arguments, here BottomRight and TopLeft.
                    _propertyAdorner = new PropertyAdorner(
                        adornedElement, adornedLocationElement, _vChannel,
                        PropertyAdorner.ERelativeOrigin.BottomRight, PropertyAdorner.ERelativeOrigin.TopLeft);

                    // Add the PropertyAdorner to the AdornerLayer.
                    AdornerLayer layer = AdornerLayer.GetAdornerLayer(_adornedUIElement);
                    // GetAdornerLayer returns null when the element has no adorner layer above it,
                    // in which case the adorner is created but never shown.
                    if (layer != null)
                        layer.Add(_propertyAdorner);

                    // Set up an event handler for when the PropertyAdorner is loaded.
                    // Note: This event handler will fire only on Adorner-based property dialogs.
                    // If you want to do loaded stuff for both types of layouts, use _vChannel.Loaded.
                    _propertyAdorner.Loaded += new RoutedEventHandler(_propertyAdorner_Loaded);

                    // Set up an event handler for when the PropertyAdorner's focus is lost.
                    _vChannel.GateLostFocus += new RoutedEventHandler(_vChannel_LostFocus);


                    // Set the PropertyAdorner's content's DataContext.
                    _vChannel.DataContext = this;


                    // If _vChannel had any windows frames, they'd get turned off by the PropertyAdorner,
                    // so there's no need to call _vChannel.IsAdorner = true here.
                    break;

                // Dialog hosting puts the same view into a PropertyDialog instead of an adorner,
                // so _propertyAdorner stays null in this layout.
                case EExtendedPropertiesLayoutType.Dialog:

                    View.PropertyDialog propertyDialog = new View.PropertyDialog();
                    propertyDialog.presenter.Content = _vChannel;
                    _vChannel.DataContext = this;
                    // The content can never be an adorner if it's being loaded in a PropertyDialog window.
                    if (_vChannel != null)
                        ((IPropertyChannelView)_vChannel).IsAdorner = false;
                    // Called inside the constructor, after the DataContext is set so the bindings
                    // resolve when the dialog appears.
                    propertyDialog.ShowDialog();
                    break;

                // This branch creates the adorner with no origin arguments and doesn't add it to a
                // layer, set the DataContext or attach handlers.
                default:
                    _propertyAdorner = new PropertyAdorner(adornedElement, adornedLocationElement, _vChannel);
                    break;
            }
        }
        #endregion Constructors

        #region Methods

        #region Event Handlers
        /// <summary>
        /// Relays the two names as this model's own so views bound to Name or LiveStatus on this
        /// object refresh.
        /// </summary>
        void property_PropertyChanged(object sender, PropertyChangedEventArgs e)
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
        /// <summary>
        /// Keeps channel_PropertyChanged subscriptions in step with the collection: added items are
        /// subscribed and removed items unsubscribed, so a removed item stops driving this model.
        /// </summary>
        void _channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (IWChannel wChannel in e.NewItems)
                {
                    wChannel.PropertyChanged += new PropertyChangedEventHandler(channel_PropertyChanged);
                }
            }
            if (e.OldItems != null)
            {
                foreach (IWChannel wChannel in e.OldItems)
                {
                    wChannel.PropertyChanged -= channel_PropertyChanged;
                }
            }
        }
        /// <summary>
        /// Runs when one gate changes. For the property named, it recomputes the combined value and
        /// raises notifications so bound controls read the getters again, which recompute from the
        /// gates.
        /// </summary>
        void channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // With this flag set, each assignment below reaches a setter that skips SetCommon...,
            // so the recomputed mean isn't written to every gate, which would overwrite differing
            // values and make each gate raise further change events.
            _remoteChange = true;

            switch (e.PropertyName)
            {
                case "GateRatio":
                    GateRatio = AverageGateRatio();
                    RaisePropertyChanged("GateRatio");
                    break;

                // Mode also raises SelectedGateMode because the combo box binds to the string
                // form, which is derived from GateMode.
                case "GateMode":
                    GateMode = GetCommonGateMode();
                    RaisePropertyChanged("GateMode");
                    RaisePropertyChanged("SelectedGateMode");
                    break;

                case "GateHold":
                    GateHold = AverageGateHold();
                    RaisePropertyChanged("GateHold");
                    break;

                case "OffAttenuation":
                    OffAttenuation = AverageOffAttenuation();
                    RaisePropertyChanged("OffAttenuation");
                    break;

                case "DecayRate":
                    DecayRate = GetCommonDecayRate();
                    RaisePropertyChanged("DecayRate");
                    RaisePropertyChanged("SelectedDecayRate");
                    break;

                case "AmbientLevel":
                    AmbientLevel = AverageAmbientLevel();
                    RaisePropertyChanged("AmbientLevel");
                    break;

                // SelectedAdaptiveAmbientRadioButton is raised as well because the radio buttons
                // bind to the enum form derived from AdaptiveAmbientEnable.
                case "AdaptiveAmbientEnable":
                    AdaptiveAmbientEnable = GetCommonAdaptiveAmbientEnable();
                    RaisePropertyChanged("AdaptiveAmbientEnable");
                    RaisePropertyChanged("SelectedAdaptiveAmbientRadioButton");
                    break;

                case "ChairmanOverrideEnable":
                    ChairmanOverrideEnable = GetCommonChairmanOverrideEnable();
                    RaisePropertyChanged("ChairmanOverrideEnable");
                    break;
            }
            // Cleared so that later writes from the view reach the setters and are pushed to the
            // channels again.
            _remoteChange = false;
        }

        /// <summary>
        /// Removes the adorner from the element it was attached to once the view reports
        /// GateLostFocus.
        /// </summary>
        void _vChannel_LostFocus(object sender, RoutedEventArgs e)
        {
            PropertyAdorner.RemovePropertyAdorner(_adornedUIElement);
        }

        void _propertyAdorner_Loaded(object sender, RoutedEventArgs e)
        {
            // Queued at Input priority, which is lower than the layout and render priorities, so
            // the focus call runs after the adorner's content has been laid out.
            _propertyAdorner.Dispatcher.BeginInvoke(DispatcherPriority.Input,
                new ThreadStart(() =>
                    {
                        _vChannel.buttonClose.Focus(); // Make sure the close button can get keyboard focus.
                    }));
        }
        #endregion Event Handlers
        #endregion Methods

        #region Properties
        /// <summary>
        /// Exposes the view so callers can reach it, for example to host it themselves in the Grid
        /// or Vertical layouts.
        /// </summary>
        public View.Gate ViewChannel { get { return _vChannel; } }
        #region GateRatio

        /// <summary>
        /// Reading returns the rounded mean across gates, not any single gate's value; writing sets
        /// every gate to the same ratio.
        /// </summary>
        public byte GateRatio
        {
            get
            {
                return AverageGateRatio();
            }
            set
            {
                // Writes made by channel_PropertyChanged are ignored here, so only edits from the
                // view change the gates.
                if (!_remoteChange)
                {
                    SetCommonGateRatio(value);
                    RaisePropertyChanged("GateRatioIndeterminate");
                }
            }
        }

        /// <summary>
        /// Sums GateRatio into a float and divides by the gate count. Example: ratios 10, 11 and 13
        /// sum to 34, and 34 / 3 = 11.33, which is passed with the 1.0 increment to
        /// ControlsCommon.RoundInc and the result cast to byte.
        /// </summary>
        private byte AverageGateRatio()
        {
            float ratio = 0;
            foreach(WGate gate in _gates)
            {
                ratio += gate.GateRatio;
            }

            return (byte)ControlsCommon.RoundInc((double)(ratio / _gates.Count), (double)GateRatio_Increment);
        }

        /// <summary>
        /// Assigns the same value to every gate; each gate then raises its own change event, which
        /// reaches channel_PropertyChanged.
        /// </summary>
        private void SetCommonGateRatio(byte value)
        {
            foreach (WGate gate in _gates)
            {
                gate.GateRatio = value;
            }
        }

        /// <summary>
        /// Range 0 to 50 in steps of 1 exposed for binding; the setter above passes values through
        /// without checking them against these.
        /// </summary>
        public float GateRatio_Min { get { return 0.0f; } }
        public float GateRatio_Max { get { return 50.0f; } }
        public float GateRatio_Increment { get { return 1.0f; } }

        public bool GateRatioIndeterminate { get { return GetGateRatioIndeterminate(); } }
        /// <summary>
        /// Compares each gate with the first; any mismatch returns true at once. Example: ratios
        /// 10, 10, 12 return true on the third gate, and an empty collection returns false.
        /// </summary>
        private bool GetGateRatioIndeterminate()
        {
            bool isFirst = true;
            byte firstValue = 0;
            foreach (WGate gate in _gates)
            {
                if (isFirst)
                {
                    firstValue = gate.GateRatio;
                    isFirst = false;
                }

                if (gate.GateRatio != firstValue)
                    return true;
            }
            return false;
        }

        #endregion GateRatio

        #region GateMode

        /// <summary>
        /// Unlike the numeric settings, mode isn't averaged: the getter returns the mode shared by
        /// all gates or byte.MaxValue when they differ.
        /// </summary>
        public byte GateMode
        {
            get
            {
                return GetCommonGateMode();
            }
            set
            {
                if (!_remoteChange)
                {
                    SetCommonGateMode(value);
                    RaisePropertyChanged("GateModeIndeterminate");
                    RaisePropertyChanged("IsGateModeManual");
                    RaisePropertyChanged("IsGateModeAuto");
                }
            }
        }

        /// <summary>
        /// With no gates the loop doesn't run and 0 is returned.
        /// </summary>
        private byte GetCommonGateMode()
        {
            bool isFirst = true;
            byte firstValue = 0;
            foreach (WGate gate in _gates)
            {
                if (isFirst)
                {
                    firstValue = gate.GateMode;
                    isFirst = false;
                }

                if (gate.GateMode != firstValue)
                    return byte.MaxValue; // no gate mode: the gates differ
            }
            return firstValue;
        }

        private void SetCommonGateMode(byte value)
        {
            foreach (WGate gate in _gates)
            {
                gate.GateMode = value;
            }
        }

        /// <summary>
        /// Used for EGateMode combo box.
        /// </summary>
        public List<string> GateModeList { get { return Helpers.Common.EnumToStringList(typeof(EGateMode)); } }

        /// <summary>
        /// Used for EGateMode combo box.
        /// </summary>
        public string SelectedGateMode
        {
            get
            {
                // byte.MaxValue, returned for mixed modes, matches none of these cases, so the
                // combo box gets an empty string.
                switch (GateMode)
                {
                    case (byte)EGateMode.Auto:
                        return EGateMode.Auto.ToString();

                    case (byte)EGateMode.ManualOn:
                        return EGateMode.ManualOn.ToString();

                    case (byte)EGateMode.ManualOff:
                        return EGateMode.ManualOff.ToString();
                }
                return string.Empty;
            }
            set
            {
                // The value must be a name of EGateMode; Enum.Parse throws for any other string,
                // including the empty string the getter returns for mixed modes.
                GateMode = (byte)((EGateMode)Enum.Parse(typeof(EGateMode), value));
            }
        }

        public bool GateModeIndeterminate { get { return GetGateModeIndeterminate(); } }
        private bool GetGateModeIndeterminate()
        {
            bool isFirst = true;
            byte firstValue = 0;
            foreach (WGate gate in _gates)
            {
                if (isFirst)
                {
                    firstValue = gate.GateMode;
                    isFirst = false;
                }

                if (gate.GateMode != firstValue)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The view can bind to this and IsGateModeAuto to tell whether any gate is in Auto.
        /// </summary>
        public bool IsGateModeManual { get { return GetIsGateModeManual(); } }
        /// <summary>
        /// True only when no gate is in Auto mode, so a single auto gate makes it false.
        /// IsGateModeAuto is its negation.
        /// </summary>
        private bool GetIsGateModeManual()
        {
            foreach (WGate gate in _gates)
            {
                if ((EGateMode)gate.GateMode == EGateMode.Auto)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// True as soon as any gate is in Auto, even if the others are manual, because it negates
        /// IsGateModeManual.
        /// </summary>
        public bool IsGateModeAuto { get { return !IsGateModeManual; } }

        #endregion GateMode

        #region GateHold

        /// <summary>
        /// Hold is a decimal in the 0.10 to 8.00 range; the getter averages over gates and the
        /// setter writes the same rounded value to all of them.
        /// </summary>
        public decimal GateHold
        {
            get
            {
                return AverageGateHold();
            }
            set
            {
                if (!_remoteChange)
                {
                    SetCommonGateHold(value);
                    RaisePropertyChanged("GateHoldIndeterminate");
                }
            }
        }

        /// <summary>
        /// Sums in decimal, then divides as double. Example: holds 1.0 and 1.5 give 2.5 / 2 = 1.25,
        /// which is passed with the 0.10 increment to RoundInc and the result cast back to decimal.
        /// </summary>
        private decimal AverageGateHold()
        {
            decimal hold = 0;
            foreach(WGate gate in _gates)
            {
                hold += gate.GateHold;
            }

            // Eg: (decimal)(10 / 0.05) * 0.05;
            return (decimal)ControlsCommon.RoundInc((double)hold / _gates.Count, (double)GateHold_Increment);
        }

        /// <summary>
        /// The incoming value goes through RoundInc with the hold increment before each gate gets
        /// it, so every gate receives the same rounded number.
        /// </summary>
        private void SetCommonGateHold(decimal value)
        {
            foreach (WGate gate in _gates)
            {
                gate.GateHold = (decimal)ControlsCommon.RoundInc((double)value, (double)GateHold_Increment);
            }
        }

        /// <summary>
        /// Bounds and step for the hold spinner, in the same units as WGate.GateHold.
        /// </summary>
        public decimal GateHold_Min { get { return 0.10m; } }
        public decimal GateHold_Max { get { return 8.00m; } }
        public decimal GateHold_Increment { get { return 0.10m; } }

        public bool GateHoldIndeterminate { get { return GetGateHoldIndeterminate(); } }
        private bool GetGateHoldIndeterminate()
        {
            bool isFirst = true;
            decimal firstValue = 0;
            foreach (WGate gate in _gates)
            {
                if (isFirst)
                {
                    firstValue = gate.GateHold;
                    isFirst = false;
                }

                if (gate.GateHold != firstValue)
                    return true;
            }
            return false;
        }
        #endregion GateHold





        #region OffAttenuation

        /// <summary>
        /// From here on the settings are read from _channels, not _gates, and each entry must be a
        /// WMicrophone, since the casts throw InvalidCastException for any other channel type.
        /// </summary>
        public decimal OffAttenuation
        {
            get
            {
                return AverageOffAttenuation();
            }
            set
            {
                if (!_remoteChange)
                {
                    SetCommonOffAttenuation(value);
                    RaisePropertyChanged("OffAttenuationIndeterminate");
                }
            }
        }

        /// <summary>
        /// Averages OffAttenuation over all channels. Example: 10.0 and 12.5 sum to 22.5, and 22.5
        /// / 2 = 11.25 is passed with the 0.50 increment to RoundInc.
        /// </summary>
        private decimal AverageOffAttenuation()
        {
            decimal offAtten = 0;
            foreach (IWChannel wChannel in _channels)
            {
                WMicrophone wMic = (WMicrophone)wChannel;
                offAtten += wMic.OffAttenuation;
            }
            return (decimal)ControlsCommon.RoundInc((double)offAtten / _channels.Count, (double)OffAttenuation_Increment);
        }

        /// <summary>
        /// Rounds the value once per microphone with the same step, so all microphones end up with
        /// the same attenuation.
        /// </summary>
        private void SetCommonOffAttenuation(decimal value)
        {
            foreach (IWChannel wChannel in _channels)
            {
                WMicrophone wMic = (WMicrophone)wChannel;
                wMic.OffAttenuation = (decimal)ControlsCommon.RoundInc((double)value, (double)OffAttenuation_Increment);
            }
        }

        /// <summary>
        /// Attenuation range 0 to 60 in steps of 0.5 exposed for binding.
        /// </summary>
        public decimal OffAttenuation_Min { get { return 0.00m; } }
        public decimal OffAttenuation_Max { get { return 60.00m; } }
        public decimal OffAttenuation_Increment { get { return 0.50m; } }

        /// <summary>
        /// True when any microphone's OffAttenuation differs from the first one's; false for an
        /// empty channel list.
        /// </summary>
        public bool OffAttenuationIndeterminate { get { return GetOffAttenuationIndeterminate(); } }
        private bool GetOffAttenuationIndeterminate()
        {
            bool isFirst = true;
            decimal firstValue = 0;
            foreach (IWChannel wChannel in _channels)
            {
                WMicrophone wMic = (WMicrophone)wChannel;
                if (isFirst)
                {
                    firstValue = wMic.OffAttenuation;
                    isFirst = false;
                }

                if (wMic.OffAttenuation != firstValue)
                    return true;
            }
            return false;
        }
        #endregion OffAttenuation

        #region DecayRate
        /// <summary>
        /// Like GateMode, decay rate is a shared value, not a mean: it is either the rate common to
        /// every microphone or byte.MaxValue when they differ.
        /// </summary>
        public byte DecayRate
        {
            get
            {
                return GetCommonDecayRate();
            }
            set
            {
                if (!_remoteChange)
                {
                    SetCommonDecayRate(value);
                    RaisePropertyChanged("DecayRateIndeterminate");
                }
            }
        }

        /// <summary>
        /// When the channels' DecayRate values disagree, the method returns a byte that is no EDecayRate, which
        /// the combo box shows as no selection.
        /// </summary>
        private byte GetCommonDecayRate()
        {
            bool isFirst = true;
            byte firstValue = 0;
            foreach (IWChannel wChannel in _channels)
            {
                WMicrophone wMic = (WMicrophone)wChannel;
                if (isFirst)
                {
                    firstValue = wMic.DecayRate;
                    isFirst = false;
                }
                if (wMic.DecayRate != firstValue)
                    return byte.MaxValue; // no decay rate: the microphones differ
            }
            return firstValue;
        }

        private void SetCommonDecayRate(byte value)
        {
            foreach (IWChannel wChannel in _channels)
            {
                WMicrophone wMic = (WMicrophone)wChannel;
                wMic.DecayRate = value;
            }
        }

        /// <summary>
        /// Used for EDecayRate combo box.
        /// </summary>
        public List<string> DecayRateList { get { return Helpers.Common.EnumToStringList(typeof(EDecayRate)); } }

        /// <summary>
        /// Used for EDecayRate combo box.
        /// </summary>
        public string SelectedDecayRate
        {
            get
            {
                // byte.MaxValue from GetCommonDecayRate and any other value that isn't Fast,
                // Medium or Slow fall through to the empty string.
                switch (DecayRate)
                {
                    case (byte)EDecayRate.Fast:
                        return EDecayRate.Fast.ToString();

                    case (byte)EDecayRate.Medium:
                        return EDecayRate.Medium.ToString();

                    case (byte)EDecayRate.Slow:
                        return EDecayRate.Slow.ToString();
                }
                return string.Empty;
            }
            set
            {
                // The string must name an EDecayRate member, or Enum.Parse throws; the parsed
                // value is then sent through the DecayRate setter to every microphone.
                DecayRate = (byte)((EDecayRate)Enum.Parse(typeof(EDecayRate), value));
            }
        }

        public bool DecayRateIndeterminate { get { return GetDecayRateIndeterminate(); } }
        private bool GetDecayRateIndeterminate()
        {
            bool isFirst = true;
            byte firstValue = 0;
            foreach (IWChannel wChannel in _channels)
            {
                WMicrophone wMic = (WMicrophone)wChannel;
                if (isFirst)
                {
                    firstValue = wMic.DecayRate;
                    isFirst = false;
                }

                if (wMic.DecayRate != firstValue)
                    return true;
            }
            return false;
        }
        #endregion DecayRate

        #region AmbientLevel

        /// <summary>
        /// Ambient level ranges from -80 to 0 in steps of 0.5; the getter averages across
        /// microphones.
        /// </summary>
        public decimal AmbientLevel
        {
            get
            {
                return AverageAmbientLevel();
            }
            set
            {
                if (!_remoteChange)
                {
                    SetCommonAmbientLevel(value);
                    RaisePropertyChanged("AmbientLevelIndeterminate");
                }
            }
        }

        /// <summary>
        /// Example: levels -20.0 and -30.5 sum to -50.5, and -50.5 / 2 = -25.25 is passed with the
        /// 0.50 increment to RoundInc.
        /// </summary>
        private decimal AverageAmbientLevel()
        {
            decimal ambientlevel = 0;
            foreach (IWChannel wChannel in _channels)
            {
                WMicrophone wMic = (WMicrophone)wChannel;
                ambientlevel += wMic.AmbientLevel;
            }
            return (decimal)ControlsCommon.RoundInc((double)ambientlevel / _channels.Count, (double)AmbientLevel_Increment);
        }

        private void SetCommonAmbientLevel(decimal value)
        {
            foreach (IWChannel wChannel in _channels)
            {
                WMicrophone wMic = (WMicrophone)wChannel;
                wMic.AmbientLevel = (decimal)ControlsCommon.RoundInc((double)value, (double)AmbientLevel_Increment);
            }
        }

        public decimal AmbientLevel_Min { get { return -80.00m; } }
        public decimal AmbientLevel_Max { get { return 0.00m; } }
        public decimal AmbientLevel_Increment { get { return 0.50m; } }

        public bool AmbientLevelIndeterminate { get { return GetAmbientLevelIndeterminate(); } }
        /// <summary>
        /// Differing levels count as indeterminate only when AdaptiveAmbientEnable is false for
        /// every microphone. Example: levels -20 and -30 with adaptive off everywhere return true;
        /// with adaptive on everywhere, or mixed (null), they return false.
        /// </summary>
        private bool GetAmbientLevelIndeterminate()
        {
            bool isFirst = true;
            decimal firstValue = 0;
            foreach (IWChannel wChannel in _channels)
            {
                WMicrophone wMic = (WMicrophone)wChannel;
                if (isFirst)
                {
                    firstValue = wMic.AmbientLevel;
                    isFirst = false;
                }

                // AdaptiveAmbientEnable is null when the microphones disagree, and null == false
                // is false, so a mixed adaptive state hides the level mismatch.
                if (wMic.AmbientLevel != firstValue)
                    return AdaptiveAmbientEnable == false;
            }
            return false;
        }
        #endregion AmbientLevel

        #region AdaptiveAmbientEnable

        /// <summary>
        /// Tri-state: true or false when every microphone agrees, null when they differ; the
        /// setter's change to this flag also changes whether AmbientLevel counts as indeterminate.
        /// </summary>
        public bool? AdaptiveAmbientEnable
        {
            get
            {
                return GetCommonAdaptiveAmbientEnable();
            }
            set
            {
                if (!_remoteChange)
                {
                    SetCommonAdaptiveAmbientEnable(value);
                    RaisePropertyChanged("AdaptiveAmbientEnableIndeterminate");
                    // Raised because GetAmbientLevelIndeterminate depends on this flag, so the
                    // level control must re-read its state after a change here.
                    RaisePropertyChanged("AmbientLevelIndeterminate");
                }
            }
        }

        /// <summary>
        /// Compares the raw bytes first and converts only the shared value with
        /// Helpers.Common.ByteToBool; any mismatch returns null.
        /// </summary>
        private bool? GetCommonAdaptiveAmbientEnable()
        {
            bool isFirst = true;
            byte firstValue = 0;
            foreach (IWChannel wChannel in _channels)
            {
                WMicrophone wMic = (WMicrophone)wChannel;
                if (isFirst)
                {
                    firstValue = wMic.AdaptiveAmbientEnable;
                    isFirst = false;
                }
                if (wMic.AdaptiveAmbientEnable != firstValue)
                    return null;
            }
            return Helpers.Common.ByteToBool(firstValue);
        }

        /// <summary>
        /// Converts once with Helpers.Common.BoolToByte and writes the same byte to every
        /// microphone, so the setting becomes uniform after a write.
        /// </summary>
        private void SetCommonAdaptiveAmbientEnable(bool? value)
        {
            byte byteValue = Helpers.Common.BoolToByte(value);
            foreach (IWChannel wChannel in _channels)
            {
                WMicrophone wMic = (WMicrophone)wChannel;
                wMic.AdaptiveAmbientEnable = byteValue;
            }
        }

        /// <summary>
        /// Radio-button states for adaptive ambient: Null stands for mixed microphones, Manual for
        /// off and On for on.
        /// </summary>
        public enum EAdaptiveAmbient { Null, Manual, On };

        /// <summary>
        /// Maps the tri-state flag to the radio buttons: false gives Manual, true gives On, and
        /// null falls through to Null.
        /// </summary>
        public EAdaptiveAmbient SelectedAdaptiveAmbientRadioButton
        {
            get
            {
                const bool RADIO_BUTTON_ON = true;  // True means the radio button is on.
                switch (AdaptiveAmbientEnable)
                {
                    case false:
                        return EAdaptiveAmbient.Manual;

                    case RADIO_BUTTON_ON:
                        return EAdaptiveAmbient.On;
                }
                return EAdaptiveAmbient.Null;
            }
            set
            {
                // Selecting Null leaves the microphones unchanged, since no case handles it.
                switch (value)
                {
                    case EAdaptiveAmbient.Manual:
                        AdaptiveAmbientEnable = false;
                        break;

                    case EAdaptiveAmbient.On:
                        AdaptiveAmbientEnable = true;
                        break;
                }
            }
        }

        /// <summary>
        /// True when any microphone's AdaptiveAmbientEnable byte differs from the first one's.
        /// </summary>
        public bool AdaptiveAmbientEnableIndeterminate { get { return GetAdaptiveAmbientEnableIndeterminate(); } }
        private bool GetAdaptiveAmbientEnableIndeterminate()
        {
            bool isFirst = true;
            byte firstValue = 0;
            foreach (IWChannel wChannel in _channels)
            {
                WMicrophone wMic = (WMicrophone)wChannel;
                if (isFirst)
                {
                    firstValue = wMic.AdaptiveAmbientEnable;
                    isFirst = false;
                }

                if (wMic.AdaptiveAmbientEnable != firstValue)
                    return true;
            }
            return false;
        }
        #endregion AdaptiveAmbientEnable

        #region ChairmanOverrideEnable

        /// <summary>
        /// Same tri-state pattern as AdaptiveAmbientEnable: null when the microphones disagree, and
        /// a write sets every microphone to the same byte.
        /// </summary>
        public bool? ChairmanOverrideEnable
        {
            get
            {
                return GetCommonChairmanOverrideEnable();
            }
            set
            {
                if (!_remoteChange)
                {
                    SetCommonChairmanOverrideEnable(value);
                    RaisePropertyChanged("ChairmanOverrideEnableIndeterminate");
                }
            }
        }

        /// <summary>
        /// With no channels the loop doesn't run and the result is ByteToBool of 0.
        /// </summary>
        private bool? GetCommonChairmanOverrideEnable()
        {
            bool isFirst = true;
            byte firstValue = 0;
            foreach (IWChannel wChannel in _channels)
            {
                WMicrophone wMic = (WMicrophone)wChannel;
                if (isFirst)
                {
                    firstValue = wMic.ChairmanOverrideEnable;
                    isFirst = false;
                }
                if (wMic.ChairmanOverrideEnable != firstValue)
                    return null;
            }
            return Helpers.Common.ByteToBool(firstValue);
        }

        private void SetCommonChairmanOverrideEnable(bool? value)
        {
            byte byteValue = Helpers.Common.BoolToByte(value);
            foreach (IWChannel wChannel in _channels)
            {
                WMicrophone wMic = (WMicrophone)wChannel;
                wMic.ChairmanOverrideEnable = byteValue;
            }
        }

        /// <summary>
        /// True when the microphones' ChairmanOverrideEnable bytes are not all equal; the checkbox
        /// can bind to it to show a mixed state.
        /// </summary>
        public bool ChairmanOverrideEnableIndeterminate { get { return GetChairmanOverrideEnableIndeterminate(); } }
        private bool GetChairmanOverrideEnableIndeterminate()
        {
            bool isFirst = true;
            byte firstValue = 0;
            foreach (IWChannel wChannel in _channels)
            {
                WMicrophone wMic = (WMicrophone)wChannel;
                if (isFirst)
                {
                    firstValue = wMic.ChairmanOverrideEnable;
                    isFirst = false;
                }

                if (wMic.ChairmanOverrideEnable != firstValue)
                    return true;
            }
            return false;
        }
        #endregion ChairmanOverrideEnable

        #endregion Properties
    }
}
