/*
 * Backs a panel that edits the delay settings (an enable flag and a timing value) of a set of
 * channels, with one reference channel supplying the displayed values. The constructor collects
 * the WDelay object of each channel that implements IHaveWDelay and subscribes to its changes and
 * to the channel collection. It then builds a CalculatedDelay view and either places it in an
 * adorner over the given element or shows it in a modal dialog. Edits go to a group, to all
 * collected delays or only to the reference, depending on property type, edit mode and
 * IsAutoApply. Changes arriving from the delays are relayed as property notifications, and two
 * commands copy the reference's values to every channel, while length and temperature values are
 * held only in this class.
 */
namespace PropertyChannels.ViewModel
{
    using PropertyChannels.Enumerations;
    using PropertyChannels.Helpers;
    using PropertyChannels.Interfaces;
    using PropertyChannels.View;
    using RoomRWrappers;
    using RoomRWrappers.Interfaces;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    /// <summary>
    /// Property channel for calculated delay parameters
    /// </summary>
    public class CalculatedDelayVM : ExtendedPropertiesBaseVM
    {
        #region - Constructor

        /// <summary>
        /// Created only for the Grid, Vertical and Adorner layouts, where it hosts _vChannel over
        /// the adorned element; it stays null otherwise.
        /// </summary>
        private PropertyAdorner _propertyAdorner;
        /// <summary>
        /// True only while WDelay_PropertyChanged relays a change; during that window the Enabled
        /// and DelayTiming setters do nothing, so a bound view pushing the relayed value back
        /// cannot write it out to the channels again.
        /// </summary>
        private bool _remoteChange = false;
        /// <summary>
        /// WDelay objects of the channels that implement IHaveWDelay, kept in step with _channels
        /// by _channels_CollectionChanged; SetCommonEnable and SetCommonDelayTiming write through
        /// this list.
        /// </summary>
        private ObservableCollection<WDelay> _delays;
        /// <summary>
        /// View for this object; it is created in every layout, but gets this object as DataContext
        /// only in the adorner-style and Dialog layouts.
        /// </summary>
        private CalculatedDelay _vChannel;

        /// <summary>
        /// Provides a layout for the specific property type.
        /// </summary>
        /// <param name="propertyBase">The property that provides our layout.</param>
        /// <param name="adornedElement">The element that our layout will be drawn upon.</param>
        public CalculatedDelayVM(IPropertyBase propertyBase, UIElement adornedElement, UIElement adornedLocationElement, IWChannel reference, bool isAutoApply, EEditMode editMode, EExtendedPropertiesLayoutType layoutType = EExtendedPropertiesLayoutType.Adorner)
            : base(propertyBase, reference, isAutoApply, editMode)
        {
            // Must be set before InitializeContructor, whose switch reads it to pick adorner,
            // dialog or no presentation.
            _layoutType = layoutType;
            InitializeContructor(adornedElement, adornedLocationElement);
        }

        private void InitializeContructor(UIElement adornedElement, UIElement adornedLocationElement)
        {
            // Relays Name and LiveStatus changes of the property through property_PropertyChanged.
            _propertyBase.PropertyChanged += new PropertyChangedEventHandler(property_PropertyChanged);
            
            _delays = new ObservableCollection<WDelay>();
            // Channels without IHaveWDelay are skipped, so _delays can be shorter than _channels;
            // each kept delay is also watched so outside changes reach the view.
            foreach (IWChannel channel in _channels)
            {
                IHaveWDelay channelWithILevel = channel as IHaveWDelay;
                if (channelWithILevel != null)
                {
                    _delays.Add(channelWithILevel.WDelay);
                    channelWithILevel.WDelay.PropertyChanged += new PropertyChangedEventHandler(WDelay_PropertyChanged);
                }
            }

            // Subscribed after the initial fill, so later additions and removals update _delays
            // and its subscriptions without adding the existing channels twice.
            _channels.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(_channels_CollectionChanged);
            _adornedUIElement = adornedElement;
            _vChannel = new CalculatedDelay();
            switch (_layoutType)
            {
                case EExtendedPropertiesLayoutType.Grid:
                case EExtendedPropertiesLayoutType.Vertical:
                case EExtendedPropertiesLayoutType.Adorner:
                    _propertyAdorner = new PropertyAdorner(
                        adornedElement,
                        adornedLocationElement,
                        _vChannel, 
                        PropertyAdorner.ERelativeOrigin.BottomRight, 
                        PropertyAdorner.ERelativeOrigin.TopLeft);

                    // GetAdornerLayer returns null when no adorner layer exists above the element;
                    // the adorner is then built and wired but not added, so it is not displayed.
                    AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(_adornedUIElement);
                    if (adornerLayer != null)
                        adornerLayer.Add(_propertyAdorner);

                    // Loaded moves focus into the view, and the view's DelayLostFocus removes the
                    // adorner through the adorned element, so the panel goes away once focus
                    // leaves it.
                    _propertyAdorner.Loaded += new RoutedEventHandler(_propertyAdorner_Loaded);
                    _vChannel.DelayLostFocus += new RoutedEventHandler(_vChannel_LostFocus);
                    _vChannel.DataContext = this;
                    break;

                case EExtendedPropertiesLayoutType.Dialog:
                    PropertyDialog wndPropertyDialog = new PropertyDialog();
                    wndPropertyDialog.presenter.Content = _vChannel;
                    _vChannel.DataContext = this;
                    // Prevent IsAdorner, 'double-click' logic from being processed
                    if (_vChannel != null)
                        ((IPropertyChannelView)_vChannel).IsAdorner = false;
                    // ShowDialog blocks until the dialog closes, so in this layout the constructor
                    // does not return until the user has finished with the dialog.
                    wndPropertyDialog.ShowDialog();
                    break;

                // The view is created but not attached or bound here; it is reachable only through
                // ViewChannel.
                case EExtendedPropertiesLayoutType.Main:
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Relays a change on any watched delay as notifications for this object's bound
        /// properties; the delay's Enable maps to this object's Enabled, and each change also
        /// refreshes the matching indeterminate flag.
        /// </summary>
        private void WDelay_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _remoteChange = true;
            switch (e.PropertyName)
            {
                case "Enable":
                    RaisePropertyChanged("Enabled");
                    RaisePropertyChanged("DelayEnableIndeterminate");
                    break;

                case "DelayTiming":
                    RaisePropertyChanged("DelayTiming");
                    RaisePropertyChanged("DelayTimingIndeterminate");
                    break;

                default:
                    break;
            }
            // Cleared after the notifications so later user edits are applied again.
            _remoteChange = false; 
        }



        /// <summary>
        /// Handler for the property base, forwarding only Name and LiveStatus and ignoring every
        /// other property.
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

                default:
                    break;
            }
        }

        #region NotifyCollectionChangedEventHandler
        /// <summary>
        /// A Replace action fills both NewItems and OldItems, so additions are handled first and
        /// removals second; each affected delay gains or loses its entry in _delays and its change
        /// subscription.
        /// </summary>
        private void _channels_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (IWChannel channel in e.NewItems)
                {
                    IHaveWDelay channelWithILevel = channel as IHaveWDelay;
                    if (channelWithILevel != null)
                    {
                        _delays.Add(channelWithILevel.WDelay);
                        channelWithILevel.WDelay.PropertyChanged += new PropertyChangedEventHandler(WDelay_PropertyChanged);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (IWChannel channel in e.OldItems)
                {
                    IHaveWDelay channelWithILevel = channel as IHaveWDelay;
                    if (channelWithILevel != null)
                    {
                        _delays.Remove(channelWithILevel.WDelay);
                        // A fresh delegate removes the earlier subscription because delegates
                        // compare equal by target and method.
                        channelWithILevel.WDelay.PropertyChanged -= new PropertyChangedEventHandler(WDelay_PropertyChanged);
                    }
                }
            }
        }
        #endregion NotifyCollectionChangedEventHandler

        private void _vChannel_LostFocus(object sender, RoutedEventArgs e)
        {
            PropertyAdorner.RemovePropertyAdorner(_adornedUIElement);
        }

        private void _propertyAdorner_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is queued at Input priority instead of set inside Loaded, so it runs after the
            // dispatcher's pending higher-priority work such as loading and rendering.
            _propertyAdorner.Dispatcher.BeginInvoke(
                      System.Windows.Threading.DispatcherPriority.Input,
                      new ThreadStart(
                      delegate()
                      {
                          _vChannel.buttonClose.Focus();
                      }));
        }
        #endregion - Constructor

        #region - Properties
        public CalculatedDelay ViewChannel { get { return _vChannel; } }
        #endregion - Properties


        #region - Delay Enable Logic
        /// <summary>
        /// The getter shows only the reference channel's enable byte, converted by
        /// Common.ByteToBool, while DelayEnableIndeterminate reports whether other channels differ.
        /// </summary>
        public bool? Enabled
        {
            get
            {
                return RefEnable();
            }
            set
            {
                if (!_remoteChange)
                {
                    // Group properties outside Runtime mode write through the reference with group
                    // tags; otherwise IsAutoApply chooses between every collected delay and the
                    // reference alone.
                    if (_propertyType == EPropertyType.Group && EditMode != EEditMode.Runtime) // sanity check
                    {
                        SetGroupEnable(value);
                    }
                    else if (IsAutoApply)
                    {
                        // Logic determines if all channels change
                        SetCommonEnable(value);
                    }
                    else
                    {
                        // This changes only reference channel
                        SetReferenceEnable(value);
                    }

                    // Raised after any user write because the write can make the channels agree or
                    // disagree.
                    RaisePropertyChanged("DelayEnableIndeterminate");
                }
            }
        }

        private bool? RefEnable()
        {
            return Common.ByteToBool((Reference as IHaveWDelay).WDelay.Enable);
        }

        private void SetCommonEnable(bool? value)
        {
            foreach (WDelay channel in _delays)
            {
                channel.Enable = Common.BoolToByte(value);
            }
        }
        private void SetReferenceEnable(bool? value)
        {
            (Reference as IHaveWDelay).WDelay.Enable = Common.BoolToByte(value);
        }
        /// <summary>
        /// The reference delay carries the group's ID and name only while Enable is written; both
        /// are set before the write and reset to an empty name and ID 0 after it.
        /// </summary>
        private void SetGroupEnable(bool? value)
        {
            (Reference as IHaveWDelay).WDelay.GroupID = GroupID;
            (Reference as IHaveWDelay).WDelay.GroupName = Name;
            (Reference as IHaveWDelay).WDelay.Enable = Common.BoolToByte(value);
            (Reference as IHaveWDelay).WDelay.GroupName = string.Empty;
            (Reference as IHaveWDelay).WDelay.GroupID = 0;
        }


        /// <summary>
        /// Determines if the property is showing an indeterminate value
        /// </summary>
        public bool DelayEnableIndeterminate
        {
            get
            {
                return GetDelayEnableIndeterminate();
            }
        }

        /// <summary>
        /// Compares each channel's Enable byte with the first channel's and stops at the first
        /// difference. Example: bytes 1, 1, 0 return true at the third channel; an empty list or
        /// all-equal values return false.
        /// </summary>
        private bool GetDelayEnableIndeterminate()
        {
            bool first = true;
            byte previousValue = 0;
            IWChannel channel;
            for (int i = 0; i < _channels.Count; i++)
            {
                channel = _channels[i];
                IHaveWDelay channelWithILevel = channel as IHaveWDelay;
                if (first)
                {
                    previousValue = channelWithILevel.WDelay.Enable;
                    first = false;
                }
                if (channelWithILevel.WDelay.Enable != previousValue)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion - Delay Enable Logic

        #region - Delay Timing logic
        /// <summary>
        /// Timing displayed from the reference channel; writes follow the same three-way choice as
        /// Enabled.
        /// </summary>
        public decimal DelayTiming
        {
            get
            {
                return RefDelayTiming();
            }
            set
            {
                if (!_remoteChange)
                {
                    if (_propertyType == EPropertyType.Group && EditMode != EEditMode.Runtime) // sanity check
                    {
                        SetGroupDelayTiming(value);
                    }
                    else if (IsAutoApply)
                    {
                        // Logic determines if all channels change
                        SetCommonDelayTiming(value);
                    }
                    else
                    {
                        // This changes only reference channel
                        SetReferenceDelayTiming(value);
                    }
                }
            }
        }

        private decimal RefDelayTiming()
        {
            return (Reference as IHaveWDelay).WDelay.DelayTiming;
        }
        private void SetCommonDelayTiming(decimal value)
        {
            foreach (WDelay channel in _delays)
            {
                channel.DelayTiming = value;
            }
        }
        private void SetReferenceDelayTiming(decimal value)
        {
            (Reference as IHaveWDelay).WDelay.DelayTiming = value;
        }
        /// <summary>
        /// Same tag, write and reset sequence as SetGroupEnable, applied to DelayTiming.
        /// </summary>
        private void SetGroupDelayTiming(decimal value)
        {
            (Reference as IHaveWDelay).WDelay.GroupID = GroupID;
            (Reference as IHaveWDelay).WDelay.GroupName = Name;
            (Reference as IHaveWDelay).WDelay.DelayTiming = value;
            (Reference as IHaveWDelay).WDelay.GroupName = string.Empty;
            (Reference as IHaveWDelay).WDelay.GroupID = 0;
        }
        /// <summary>
        /// Limits for the timing editor are 0 to 20 in steps of 0.5, shown by the standard F2
        /// format with two decimals, so 1.5 displays as 1.50.
        /// </summary>
        public decimal DelayTiming_Min
        {
            get { return 0.00m; }
        }
        public decimal DelayTiming_Max
        {
            get { return 20.00m; }
        }
        public decimal DelayTiming_Increment
        {
            get { return 0.50m; }
        }
        public string DelayTiming_FormatString
        {
            get { return "F2"; }
        }

        /// <summary>
        /// Determines if the property is showing an indeterminate value
        /// </summary>
        public bool DelayTimingIndeterminate
        {
            get
            {
                return GetDelayTimingIndeterminate();
            }
        }

        /// <summary>
        /// Same first-value comparison as GetDelayEnableIndeterminate, on DelayTiming; timings
        /// 2.50, 2.50 give false, and 2.50, 3.00 give true at the second channel.
        /// </summary>
        private bool GetDelayTimingIndeterminate()
        {
            bool first = true;
            decimal previousValue = default(decimal);
            IWChannel channel;
            for (int i = 0; i < _channels.Count; i++)
            {
                channel = _channels[i];
                IHaveWDelay channelWithILevel = channel as IHaveWDelay;
                if (first)
                {
                    previousValue = channelWithILevel.WDelay.DelayTiming;
                    first = false;
                }
                if (channelWithILevel.WDelay.DelayTiming != previousValue)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion- Delay Timing logic

        #region - DelayLength

        /// <summary>
        /// Length is stored only here and is not written to any channel; setting it just notifies
        /// the view.
        /// </summary>
        private decimal _delayLength;

        public decimal DelayLength
        {
            get { return _delayLength; }
            set
            {
                _delayLength = value;
                RaisePropertyChanged("DelayLength");
            }
        }

        /// <summary>
        /// Editor range for DelayLength is fixed at 0 to 100 with a major step of 1 and a minor
        /// step of 0.01, whatever LengthUnit is selected.
        /// </summary>
        public decimal DelayLength_Min
        {
            get { return GetDelayLengthMin(); }
        }

        private decimal GetDelayLengthMin()
        {
            return 0;
        }

        public decimal DelayLength_Max
        {
            get { return GetDelayLengthMax(); }
        }

        private decimal GetDelayLengthMax()
        {
            return 100;
        }

        public decimal DelayLengthMajorIncrement
        {
            get { return GetDelayLengthMajorIncrement(); }
        }

        private decimal GetDelayLengthMajorIncrement()
        {
            return 1;
        }
        public decimal DelayLengthMinorIncrement
        {
            get { return GetDelayLengthMinorIncrement(); }
        }

        private decimal GetDelayLengthMinorIncrement()
        {
            return 0.01m;
        }

        private ELengthUnit _lengthUnit = ELengthUnit.Milliseconds;
        /// <summary>
        /// Changing the unit re-raises the length notifications so bound editors re-read value and
        /// limits; the stored value itself is not converted between units.
        /// </summary>
        public ELengthUnit LengthUnit
        {
            get { return _lengthUnit; }
            set
            {
                _lengthUnit = value;
                RaisePropertyChanged("LengthUnit");
                RaisePropertyChanged("DelayLength");
                RaisePropertyChanged("DelayLength_Min");
                RaisePropertyChanged("DelayLength_Max");
                RaisePropertyChanged("DelayLengthIncrement");
                RaisePropertyChanged("DelayLengthIncrement");
            }
        }

        #endregion - DelayLength

        /// <summary>
        /// Null is the first member, so default(ELengthUnit) is Null, while _lengthUnit starts at
        /// Milliseconds.
        /// </summary>
        public enum ELengthUnit
        {
            Null,
            Feet,
            Inches,
            Metres,
            Milliseconds
        }

        #region - FrequencyDelay

        public enum ETemperatureUnit
        {
            Null,       // Don't know what temperature is
            Fahrenheit,
            Celsius
        }

        /// <summary>
        /// Starts at Fahrenheit; default(ETemperatureUnit) would be Null.
        /// </summary>
        private ETemperatureUnit _temperatureUnit = ETemperatureUnit.Fahrenheit;
        /// <summary>
        /// Changing the unit re-raises the temperature notifications; the stored value is not
        /// converted.
        /// </summary>
        public ETemperatureUnit TemperatureUnit
        {
            get { return _temperatureUnit; }
            set
            {
                _temperatureUnit = value;
                RaisePropertyChanged("TemperatureUnit");
                RaisePropertyChanged("Temperature");
                RaisePropertyChanged("Temperature_Min");
                RaisePropertyChanged("Temperature_Max");
                RaisePropertyChanged("TemperatureIncrement");
            }
        }

        /// <summary>
        /// Held only in this class; no channel receives it.
        /// </summary>
        private decimal _Temperature;
        public decimal Temperature
        {
            get { return _Temperature; }
            set
            {
                _Temperature = value;

                RaisePropertyChanged("Temperature");
            }
        }

        /// <summary>
        /// Fixed range of 0 to 100 with step 1, independent of TemperatureUnit.
        /// </summary>
        public decimal Temperature_Min
        {
            get { return GetTemperatureMin(); }
        }

        private decimal GetTemperatureMin()
        {
            return 0;
        }

        public decimal Temperature_Max
        {
            get { return GetTemperatureMax(); }
        }

        private decimal GetTemperatureMax()
        {
            return 100;
        }

        public decimal TemperatureIncrement
        {
            get { return GetTemperatureIncrement(); }
        }

        private decimal GetTemperatureIncrement()
        {
            return 1;
        }
        #endregion - FrequencyDelay


        #region - Commands 

        private ICommand _applyRefDelayEnableCommand;

        /// <summary>
        /// Built lazily on first read and cached, so every binding shares one RelayCommand
        /// instance.
        /// </summary>
        public ICommand ApplyRefDelayEnableCommand
        {
            get
            {
                if (_applyRefDelayEnableCommand == null)
                {
                    _applyRefDelayEnableCommand = new global::Common.RelayCommand(param => ExecuteApplyRefDelayEnableCommand(param),
                                                                   param => CanApplyRefDelayEnableCommand(param));
                }
                return _applyRefDelayEnableCommand;
            }
        }


        /// <summary>
        /// Copies the reference channel's Enable byte to every channel in _channels, the reference
        /// included; each write can raise WDelay change notifications that WDelay_PropertyChanged
        /// relays to the view.
        /// </summary>
        private void ExecuteApplyRefDelayEnableCommand(object param)
        {
            foreach (IWChannel channel in _channels)
            {
                (channel as IHaveWDelay).WDelay.Enable = (Reference as IHaveWDelay).WDelay.Enable;
            }
        }

        /// <summary>
        /// With one channel the reference is the only target, so the command is enabled only when
        /// more than one channel is present.
        /// </summary>
        public bool CanApplyRefDelayEnableCommand(object param)
        {
            return _channels.Count > 1;
        }

        private ICommand _applyRefDelayTimingCommand;

        public ICommand ApplyRefDelayTimingCommand
        {
            get
            {
                if (_applyRefDelayTimingCommand == null)
                {
                    // Created lazily and cached in the same way as ApplyRefDelayEnableCommand.
                    _applyRefDelayTimingCommand = new global::Common.RelayCommand(param => ExecuteApplyRefDelayTimingCommand(param),
                                                                   param => CanApplyRefDelayTimingCommand(param));
                }
                return _applyRefDelayTimingCommand;
            }
        }


        /// <summary>
        /// Same copy as the enable command, applied to DelayTiming.
        /// </summary>
        private void ExecuteApplyRefDelayTimingCommand(object param)
        {
            foreach (IWChannel channel in _channels)
            {
                (channel as IHaveWDelay).WDelay.DelayTiming = (Reference as IHaveWDelay).WDelay.DelayTiming;
            }
        }

        public bool CanApplyRefDelayTimingCommand(object param)
        {
            return _channels.Count > 1;
        }

        #endregion - Commands 
    }
}
