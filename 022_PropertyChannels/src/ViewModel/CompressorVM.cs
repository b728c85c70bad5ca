/*
 * Shows the compressor settings of one or more channels in a WPF view and writes edits back to
 * their compressor wrappers. The constructor collects the wrapper of every channel that implements
 * IHaveWCompressor into _compressors and subscribes to their change events. It then shows a
 * Compressor view, either in an adorner next to an element or in a modal dialog, with this object
 * as its DataContext. Each setting property reads from the Reference channel; on set it writes to
 * a group-tagged reference, to every collected wrapper, or to the reference alone. Paired
 * Indeterminate properties report whether the channels disagree, and Apply commands copy the
 * reference's value to every channel, while _remoteChange stops wrapper-driven notifications from
 * echoing back into the wrappers.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;

using PropertyChannels.Enumerations;
using PropertyChannels.Helpers;
using PropertyChannels.Interfaces;
using PropertyChannels.View;

using RoomRWrappers;
using RoomRWrappers.Enumerations;
using RoomRWrappers.Interfaces;

namespace PropertyChannels.ViewModel
{
    #region - CompressorVM -

    /// <summary>
    /// View model for the compressor property panel. It uses inherited members (_propertyBase,
    /// _channels, Reference, _propertyType, EditMode, IsAutoApply, Name, GroupID, _layoutType,
    /// _adornedUIElement and RaisePropertyChanged) together with the fields below.
    /// </summary>
    public class CompressorVM : ExtendedPropertiesBaseVM
    {
        #region - Fields and Constructor -

        /// <summary>
        /// The adorner that hosts the view in the Grid, Vertical, Adorner and fallback layouts. It
        /// stays null in the Dialog layout, where the view sits inside a PropertyDialog instead.
        /// </summary>
        private PropertyAdorner _propertyAdorner = null;
        /// <summary>
        /// True only while WCompressor_PropertyChanged is re-raising a wrapper change. Every
        /// setting setter skips its write while this is set, so a refresh caused by the wrappers
        /// cannot be written back to them as a new edit.
        /// </summary>
        private bool _remoteChange = false;
        /// <summary>
        /// Compressor wrappers of the channels that implement IHaveWCompressor, in channel order.
        /// The Common setters, most Indeterminate checks and Dispose walk this list, and its
        /// CollectionChanged handler keeps each member subscribed to WCompressor_PropertyChanged.
        /// </summary>
        private ObservableCollection<WCompressor> _compressors;
        /// <summary>
        /// The view created in InitializeContructor. In the adorner and dialog layouts its
        /// DataContext is this object, so its bindings reach the properties and commands below.
        /// </summary>
        Compressor _vChannel;

        /// <summary>
        /// Radio-button state for the compressor group. None and Group1 to Group4 stand for group
        /// values 0 to 4, and Null stands for any value outside that range.
        /// </summary>
        public enum ENullCompressorGroupStates
        {
            Null,
            None,
            Group1,
            Group2,
            Group3,
            Group4
        }

        #region - Command fields -

        /// <summary>
        /// Each Apply command is created lazily by its property on first read and cached in one of
        /// these fields, so repeated reads return the same instance.
        /// </summary>
        private ICommand _applyRefGainCommand = null;
        private ICommand _applyRefCompressorEnable = null;
        private ICommand _applyRefThresholdCommand = null;
        private ICommand _applyRefAttackCommand = null;
        private ICommand _applyRefRatioCommand = null;
        private ICommand _applyRefReleaseCommand = null;
        private ICommand _applyRefDelayEnableCommand = null;
        private ICommand _applyRefDelayTimingCommand = null;

        #endregion

        /// <summary>
        /// layoutType defaults to Adorner when the caller omits it. The base constructor runs first
        /// and supplies the channels, the reference, the auto-apply flag and the edit mode.
        /// </summary>
        public CompressorVM(IPropertyBase propertyBase, UIElement adornedElement, UIElement adornedLocationElement, IWChannel reference, bool isAutoApply, EEditMode editMode, EExtendedPropertiesLayoutType layoutType = EExtendedPropertiesLayoutType.Adorner)
            : base(propertyBase, reference, isAutoApply, editMode)
        {
            // Must be stored before InitializeContructor runs, because the switch there uses
            // _layoutType to decide how the view is shown.
            _layoutType = layoutType;

            InitializeContructor(adornedElement, adornedLocationElement);
        }

        /// <summary>
        /// Wires the events, collects the wrappers and shows the view. In the Dialog layout this
        /// call, and so the constructor, does not return until the user closes the dialog, because
        /// ShowDialog is modal.
        /// </summary>
        private void InitializeContructor(UIElement adornedElement, UIElement adornedLocationElement)
        {
            // propertyBase_PropertyChanged re-raises the property base's Name and LiveStatus
            // changes under the same names.
            _propertyBase.PropertyChanged += propertyBase_PropertyChanged;

            //Add change handlers to all the compressor wrappers we have as this may change in the future with group editting
            _compressors = new ObservableCollection<WCompressor>();
            // Channels without a compressor are skipped, so _compressors can be shorter than
            // _channels. For example, three channels of which one lacks IHaveWCompressor give two
            // wrappers.
            foreach (IWChannel channel in _channels)
            {
                IHaveWCompressor cChannel = channel as IHaveWCompressor;
                if (cChannel != null)
                {
                    _compressors.Add(cChannel.WCompressor);
                    cChannel.WCompressor.PropertyChanged += WCompressor_PropertyChanged;
                }
            }

            // Attached only after the initial adds. If it were attached first, each add would also
            // run _compressor_CollectionChanged and hook WCompressor_PropertyChanged a second
            // time, so every wrapper change would be raised twice.
            _compressors.CollectionChanged += _compressor_CollectionChanged;

            _adornedUIElement = adornedElement;
            _vChannel = new Compressor();

            // Grid, Vertical and Adorner all show the view in an adorner, and Dialog shows it
            // modally. Any other value only constructs an adorner with its default origins: it is
            // not added to a layer here, no events are wired and the view's DataContext is not
            // set.
            switch (_layoutType)
            {

                case EExtendedPropertiesLayoutType.Grid:
                case EExtendedPropertiesLayoutType.Vertical:
                case EExtendedPropertiesLayoutType.Adorner:
                    // BottomRight and TopLeft are passed as the two relative origins for placing
                    // the view against adornedLocationElement; how they are applied is up to
                    // PropertyAdorner.
                    _propertyAdorner = new PropertyAdorner(adornedElement, adornedLocationElement, _vChannel, PropertyAdorner.ERelativeOrigin.BottomRight, PropertyAdorner.ERelativeOrigin.TopLeft);

                    // GetAdornerLayer returns null when no adorner layer exists above the element,
                    // for example before it is part of a visual tree. In that case the adorner is
                    // never added and does not appear.
                    AdornerLayer layer = AdornerLayer.GetAdornerLayer(_adornedUIElement);
                    if (layer != null)
                    {
                        layer.Add(_propertyAdorner);
                    }

                    // After the adorner loads, focus is moved into the view. Leaving the view
                    // afterwards raises CompressorLostFocus, which is what removes the adorner.
                    _propertyAdorner.Loaded += new RoutedEventHandler(_propertyAdorner_Loaded);
                    // Losing focus closes the panel by removing the adorner from the adorned
                    // element.
                    _vChannel.CompressorLostFocus += new RoutedEventHandler(_vChannel_LostFocus);
                    // Set after the adorner is created and wired, so bindings resolve against this
                    // object once the view is shown.
                    _vChannel.DataContext = this;
                    break;

                case EExtendedPropertiesLayoutType.Dialog:
                    // The view is placed in the dialog's presenter, so it is hosted by the dialog
                    // rather than an adorner layer.
                    PropertyDialog dialog = new PropertyDialog();
                    dialog.presenter.Content = _vChannel;

                    _vChannel.DataContext = this;

                    // Tells the view it is not running as an adorner, since it is hosted inside
                    // the dialog.
                    if (_vChannel != null) ((IPropertyChannelView)_vChannel).IsAdorner = false;

                    // Modal: control returns here only after the dialog closes, and only then does
                    // the constructor finish.
                    dialog.ShowDialog();

                    break;

                default:
                    _propertyAdorner = new PropertyAdorner(adornedElement, adornedLocationElement, _vChannel);
                    break;
            }
        }


        /// <summary>
        /// Disposes of this instance's properties and wrappers when a dispose event occurs. Also removes bound event handlers.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The base disposes first. Afterwards the property-base, collection and wrapper
            // handlers this class added are detached, so those objects no longer call back into
            // it.
            base.Dispose(disposing);

            //Remove all our handlers
            _propertyBase.PropertyChanged -= propertyBase_PropertyChanged;
            _compressors.CollectionChanged -= _compressor_CollectionChanged;
            // Walks the same _compressors list that was subscribed. Every wrapper hooked in the
            // constructor, or later through CollectionChanged while still in the list, is released
            // here.
            foreach (WCompressor compressor in _compressors)
            {
                compressor.PropertyChanged -= WCompressor_PropertyChanged;
            }
        }

        /// <summary>
        /// Only Name and LiveStatus are forwarded; any other property-base change is ignored by
        /// this view model.
        /// </summary>
        private void propertyBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Name" :
                    RaisePropertyChanged("Name");
                    break;

                case "LiveStatus" :
                    RaisePropertyChanged("LiveStatus");
                    break;
            }
        }

        /// <summary>
        /// Keeps the wrapper subscriptions in step with _compressors: wrappers in NewItems are
        /// hooked and wrappers in OldItems are unhooked, so a replace action does both.
        /// </summary>
        private void _compressor_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (WCompressor newCompressor in e.NewItems)
                {
                    newCompressor.PropertyChanged += WCompressor_PropertyChanged;
                }
            }

            if (e.OldItems != null)
            {
                foreach (WCompressor oldCompressor in e.OldItems)
                {
                    oldCompressor.PropertyChanged -= WCompressor_PropertyChanged;
                }
            }
        }
        
        /// <summary>
        /// Maps each wrapper property name to the view-model property it feeds and that property's
        /// Indeterminate partner. For example, wrapper Enable becomes Enabled and
        /// CompressorEnableIndeterminate, and DelayTime becomes DelayTiming and
        /// DelayTimingIndeterminate.
        /// </summary>
        private void WCompressor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Set before anything is raised, so any setter reached while the view refreshes sees
            // the flag and does not write the value back to the wrappers.
            _remoteChange = true;

            switch (e.PropertyName)
            {
                case "Enable" :
                    RaisePropertyChanged("Enabled");
                    RaisePropertyChanged("CompressorEnableIndeterminate");
                    break;

                case "Gain" :
                    RaisePropertyChanged("Gain");
                    RaisePropertyChanged("GainIndeterminate");
                    break;

                case "Threshold" :
                    RaisePropertyChanged("Threshold");
                    RaisePropertyChanged("ThresholdIndeterminate");
                    break;

                case "Release" :
                    RaisePropertyChanged("Release");
                    RaisePropertyChanged("ReleaseIndeterminate");
                    break;

                case "CompressorRatio" :
                    RaisePropertyChanged("CompressorRatio");
                    RaisePropertyChanged("CompressorRatioIndeterminate");
                    break;

                case "Attack" :
                    RaisePropertyChanged("Attack");
                    RaisePropertyChanged("AttackIndeterminate");
                    break;

                case "DelayEnable" :
                    RaisePropertyChanged("DelayEnable");
                    RaisePropertyChanged("DelayEnableIndeterminate");
                    break;

                case "DelayTime" :
                    RaisePropertyChanged("DelayTiming");
                    RaisePropertyChanged("DelayTimingIndeterminate");
                    break;

                case "CompressorGroup" :
                    RaisePropertyChanged("CompressorGroup");
                    RaisePropertyChanged("CompressorGroupIndeterminate");
                    break;

                //General Property if Whole Compressor is changed
                case "Compressor" :
                    // An empty property name is the PropertyChanged convention for "all properties
                    // changed", so every setting and indicator refreshes at once when the whole
                    // compressor is replaced.
                    RaisePropertyChanged(string.Empty);
                    break;

                default:
                    // Any wrapper property name without a case throws. A new property raised by
                    // WCompressor therefore needs a case here before it can change.
                    throw new NotImplementedException("There are parts of the compressor we are not handling changes for.");
            }

            // Cleared only after all notifications for this change have been raised, so setters
            // run again for the user's next edit.
            _remoteChange = false;
        }


        /// <summary>
        /// Focuses the close button when the adorner has loaded, which gives the view focus so its
        /// lost-focus handling can later close it.
        /// </summary>
        private void _propertyAdorner_Loaded(object sender, RoutedEventArgs e)
        {
            // Deferred through the adorner's dispatcher at Input priority instead of focusing
            // directly in Loaded, so it runs after higher-priority work already queued for the
            // load.
            _propertyAdorner.Dispatcher.BeginInvoke(DispatcherPriority.Input, new System.Threading.ThreadStart(delegate
            {
                _vChannel.buttonClose.Focus();
            }));
        }

        /// <summary>
        /// Runs when the view raises CompressorLostFocus; removing the adorner from
        /// _adornedUIElement closes the panel.
        /// </summary>
        private void _vChannel_LostFocus(object sender, RoutedEventArgs e)
        {
            PropertyAdorner.RemovePropertyAdorner(_adornedUIElement);
        }

        #endregion

        #region - UI Access Properties -

        /// <summary>
        /// Exposes the Compressor view created in InitializeContructor.
        /// </summary>
        public Compressor ViewChannel { get { return _vChannel; } }

        #endregion

        #region - Gain -
        /// <summary>
        /// Getter / Setter wrapper of the Gain property of a Compressor.
        /// </summary>
        public decimal Gain
        {
            // Shows the Reference channel's gain, not a blend of all channels; GainIndeterminate
            // says whether the others differ. Reference must implement IHaveWCompressor, or the
            // 'as' cast yields null and the read throws. Gain_Min and Gain_Max are 0.00 and 20.00
            // (2000 at scale 2), with steps of 0.50.
            get { return RefGain(); }
            set
            {
                // Chooses the write target. A group property outside Runtime edit mode writes once
                // to the reference, tagged with this group. Otherwise auto-apply writes to every
                // collected wrapper, and failing both only the reference changes. For example, a
                // non-group property with IsAutoApply false and value 3.5 sets only the reference
                // gain.
                if (!_remoteChange)
                {
                    if (_propertyType == EPropertyType.Group && EditMode != EEditMode.Runtime) SetGroupGain(value);
                    else if (IsAutoApply) SetCommonGain(value);
                    else SetReferenceGain(value);
                }
            }
        }
        private decimal RefGain()
        {
            return (((Reference as IHaveWCompressor).WCompressor.Gain));
        }
        /// <summary>
        /// Writes the same value to every wrapper in _compressors, in list order; with an empty
        /// list nothing changes.
        /// </summary>
        private void SetCommonGain(decimal value)
        {
            foreach (WCompressor compressor in _compressors)
            {
                compressor.Gain = value;
            }
        }
        /// <summary>
        /// Changes only the reference wrapper; the other channels keep their gain until an Apply
        /// command copies it.
        /// </summary>
        private void SetReferenceGain(decimal value)
        {
            (Reference as IHaveWCompressor).WCompressor.Gain = value;
        }

        /// <summary>
        /// Tags the reference wrapper with this view model's Name and GroupID, writes the gain,
        /// then resets the tags to an empty name and 0. The tags are therefore present only during
        /// this single assignment. Unlike the other group setters, the name is set before the ID
        /// here.
        /// </summary>
        private void SetGroupGain(decimal value)
        {
            (Reference as IHaveWCompressor).WCompressor.GroupName = this.Name;
            (Reference as IHaveWCompressor).WCompressor.GroupID = this.GroupID;

            (Reference as IHaveWCompressor).WCompressor.Gain = value;

            (Reference as IHaveWCompressor).WCompressor.GroupName = string.Empty;
            (Reference as IHaveWCompressor).WCompressor.GroupID = 0;
        }
        /// <summary>
        /// The Min setting for the Gain property.
        /// </summary>
        public decimal Gain_Min { get { return (new decimal(0, 0, 0, false, 2)); } }

        /// <summary>
        /// The Max setting for the Gain property.
        /// </summary>
        public decimal Gain_Max { get { return (new decimal(2000, 0, 0, false, 2)); } }

        /// <summary>
        /// The increment value for the Gain property.
        /// </summary>
        public decimal Gain_Increment { get { return (new decimal(50, 0, 0, false, 2)); } }

        /// <summary>
        /// The string format of the value of the Gain property.
        /// </summary>
        public string Gain_FormatString { get { return ("F1"); } }

        /// <summary>
        /// The Tick Frequency of the Gain property.
        /// </summary>
        public double Gain_TickFrequency { get { return (2); } }
        
        /// <summary>
        /// If there is a difference between this wrapper gain and all the others, it is indeterminate.
        /// </summary>
        public bool GainIndeterminate
        {
            get
            {
                return GetGainIndeterminate();
            }
        }
        /// <summary>
        /// Takes the first wrapper's gain as the pattern and returns true at the first value that
        /// differs. An empty or single-item list gives false. For example, gains 3.0, 3.0 and 4.5
        /// return true on the third item, while 3.0 and 3.0 return false.
        /// </summary>
        private bool GetGainIndeterminate()
        {
            bool first = true;
            decimal value = 0;
            foreach (WCompressor compressor in _compressors)
            {
                if (first)
                {
                    value = compressor.Gain;
                    first = false;
                }

                if (compressor.Gain != value) return true;
            }

            return false;
        }
        #endregion

        #region - Enabled -
        /// <summary>
        /// Getter / Setter wrapper of the Compressor to control if the compressor is enabled or not.
        /// </summary>
        public bool? Enabled
        {
            // Nullable because the stored Enable byte is converted by Helpers.Common.ByteToBool;
            // that helper decides which byte values read as true, false or null.
            get { return RefEnable(); }
            set
            {
                // Same three-way dispatch as Gain: group tagging, auto-apply to all wrappers, or
                // the reference only.
                if (!_remoteChange)
                {
                    if (_propertyType == EPropertyType.Group && EditMode != EEditMode.Runtime) SetGroupEnable(value);
                    else if (IsAutoApply) SetCommonEnable(value);
                    else SetReferenceEnable(value);

                    // Raised after the write and inside the guard, so the enable indicator also
                    // refreshes after local edits and not only after wrapper notifications.
                    RaisePropertyChanged("CompressorEnableIndeterminate");
                }
            }
        }

        private bool? RefEnable()
        {
            return Helpers.Common.ByteToBool((Reference as IHaveWCompressor).WCompressor.Enable);
        }
        /// <summary>
        /// Each wrapper receives the value converted back to a byte by Helpers.Common.BoolToByte.
        /// </summary>
        private void SetCommonEnable(bool? value)
        {
            foreach (WCompressor compressor in _compressors)
            {
                compressor.Enable = Helpers.Common.BoolToByte(value);
            }
        }
        /// <summary>
        /// Writes the converted byte to the reference wrapper only.
        /// </summary>
        private void SetReferenceEnable(bool? value)
        {
            (Reference as IHaveWCompressor).WCompressor.Enable = Helpers.Common.BoolToByte(value);
        }

        /// <summary>
        /// Same tag, write and untag sequence as SetGroupGain, but with the ID set before the name.
        /// </summary>
        private void SetGroupEnable(bool? value)
        {
            (Reference as IHaveWCompressor).WCompressor.GroupID = this.GroupID;
            (Reference as IHaveWCompressor).WCompressor.GroupName = this.Name;

            (Reference as IHaveWCompressor).WCompressor.Enable = Helpers.Common.BoolToByte(value);

            (Reference as IHaveWCompressor).WCompressor.GroupName = string.Empty;
            (Reference as IHaveWCompressor).WCompressor.GroupID = 0;
        }
        /// <summary>
        /// If there is a difference between this wrapper compressor enable and all the others, it is indeterminate.
        /// </summary>
        public bool CompressorEnableIndeterminate
        {
            get { return GetCompressorEnableIndeterminate(); }
        }
        /// <summary>
        /// Unlike most checks, this walks _channels with a hard cast, so every channel must
        /// implement IHaveWCompressor or an InvalidCastException is thrown. It compares the raw
        /// Enable bytes rather than the converted bools, using the first channel as the pattern.
        /// </summary>
        private bool GetCompressorEnableIndeterminate()
        {
            bool first = true;
            byte value = 0;
            foreach (IWChannel channel in _channels)
            {
                IHaveWCompressor cChannel = (IHaveWCompressor)channel;

                if (first)
                {
                    value = cChannel.WCompressor.Enable;
                    first = false;
                }

                if (cChannel.WCompressor.Enable != value) return true;
            }

            return false;
        }
        #endregion

        #region - CompressorRatio -
        /// <summary>
        /// Getter / Setter wrapper of the CompressorRatio property of a Compressor to get the ratio of attenuation.
        /// </summary>
        public byte CompressorRatio
        {
            // Read from the reference wrapper. CompressorRatio_Min, _Max and _Increment give a
            // range of 1 to 20 in steps of 1, displayed without decimals.
            get { return RefCompressorRatio(); }
            set
            {
                // Same three-way dispatch as Gain; while _remoteChange is set, the incoming value
                // is dropped.
                if (!_remoteChange)
                {
                    if (_propertyType == EPropertyType.Group && EditMode != EEditMode.Runtime) SetGroupCompressorRatio(value);
                    else if (IsAutoApply) SetCommonCompressorRatio(value);
                    else SetReferenceCompressorRatio(value);
                }
            }
        }
        private byte RefCompressorRatio()
        {
            return ((Reference as IHaveWCompressor).WCompressor.CompressorRatio);
        }
        /// <summary>
        /// Writes the same ratio to every collected wrapper.
        /// </summary>
        private void SetCommonCompressorRatio(byte value)
        {
            foreach (WCompressor compressor in _compressors)
            {
                compressor.CompressorRatio = value;
            }
        }
        private void SetReferenceCompressorRatio(byte value)
        {
            (Reference as IHaveWCompressor).WCompressor.CompressorRatio = value;
        }

        /// <summary>
        /// Tags the reference with this group's ID and name, writes the ratio, then clears the tags
        /// to empty and 0.
        /// </summary>
        private void SetGroupCompressorRatio(byte value)
        {
            (Reference as IHaveWCompressor).WCompressor.GroupID = this.GroupID;
            (Reference as IHaveWCompressor).WCompressor.GroupName = this.Name;

            (Reference as IHaveWCompressor).WCompressor.CompressorRatio = value;

            (Reference as IHaveWCompressor).WCompressor.GroupName = string.Empty;
            (Reference as IHaveWCompressor).WCompressor.GroupID = 0;
        }
        /// <summary>
        /// The Min setting for the CompressorRatio property.
        /// </summary>
        public ushort CompressorRatio_Min { get { return (1); } }

        /// <summary>
        /// The Max setting for the CompressorRatio property.
        /// </summary>
        public ushort CompressorRatio_Max { get { return (20); } }

        /// <summary>
        /// The Increment value for the CompressorRatio property.
        /// </summary>
        public ushort CompressorRatio_Increment { get { return (1); } }

        /// <summary>
        /// The TickFrequency value for the CompressorRatio property.
        /// </summary>
        public double CompressorRatio_TickFrequency { get { return (1); } }

        /// <summary>
        /// The StringFormat value for the CompressorRatio property.
        /// </summary>
        public string CompressorRatio_FormatString { get { return ("F0"); } }
        
        /// <summary>
        /// The compressor ratio having features independently set is Indeterminate.
        /// </summary>
        public bool CompressorRatioIndeterminate
        {
            get
            {
                return GetCompressorRatioIndeterminate();
            }
        }
        /// <summary>
        /// The first ratio is held in a decimal, and each byte ratio widens to decimal for the
        /// comparison, so the result is the same as comparing the bytes directly.
        /// </summary>
        private bool GetCompressorRatioIndeterminate()
        {
            bool first = true;
            decimal value = 0;
            foreach (WCompressor compressor in _compressors)
            {
                if (first)
                {
                    value = compressor.CompressorRatio;
                    first = false;
                }

                if (compressor.CompressorRatio != value) return true;
            }

            return false;
        }
        #endregion

        #region - Release -
        /// <summary>
        /// Getter / Setter wrapper of the Release property of a Compressor.
        /// </summary>
        public ushort Release
        {
            // Read from the reference wrapper. Release_Min and Release_Max give 100 to 2000 in
            // steps of 1, with a tick every 100, so the slider shows 20 tick intervals.
            get { return RefRelease(); }
            set
            {
                // Same three-way dispatch as Gain.
                if (!_remoteChange)
                {
                    if (_propertyType == EPropertyType.Group && EditMode != EEditMode.Runtime) SetGroupRelease(value);
                    else if (IsAutoApply) SetCommonRelease(value);
                    else SetReferenceRelease(value);
                }
            }
        }
        private ushort RefRelease()
        {
            return ((Reference as IHaveWCompressor).WCompressor.Release);
        }
        /// <summary>
        /// Writes the same release to every collected wrapper.
        /// </summary>
        private void SetCommonRelease(ushort value)
        {
            foreach (WCompressor compressor in _compressors)
            {
                compressor.Release = value;
            }
        }
        private void SetReferenceRelease(ushort value)
        {
            (Reference as IHaveWCompressor).WCompressor.Release = value;
        }

        /// <summary>
        /// Tags, writes the release, then clears the tags, so the group ID and name are set only
        /// during the write.
        /// </summary>
        private void SetGroupRelease(ushort value)
        {
            (Reference as IHaveWCompressor).WCompressor.GroupID = this.GroupID;
            (Reference as IHaveWCompressor).WCompressor.GroupName = this.Name;

            (Reference as IHaveWCompressor).WCompressor.Release = value;
            
            (Reference as IHaveWCompressor).WCompressor.GroupName = string.Empty;
            (Reference as IHaveWCompressor).WCompressor.GroupID = 0;
        }
        /// <summary>
        /// The Min setting for the Release property.
        /// </summary>
        public ushort Release_Min { get { return (100); } }

        /// <summary>
        /// The Max setting for the Release property.
        /// </summary>
        public ushort Release_Max { get { return (2000); } }

        /// <summary>
        /// The Increment value for the Release property.
        /// </summary>
        public ushort Release_Increment { get { return (1); } }

        /// <summary>
        /// The TickFrequency value for the Release property.
        /// </summary>
        public double Release_TickFrequency { get { return (100); } }

        /// <summary>
        /// The StringFormat value for the Release property.
        /// </summary>
        public string Release_FormatString { get { return ("F0"); } }

        /// <summary>
        /// The compressor release having features independently set is Indeterminate.
        /// </summary>
        public bool ReleaseIndeterminate
        {
            get
            {
                return GetReleaseIndeterminate();
            }
        }

        /// <summary>
        /// First-value comparison over _compressors; for example, releases 200, 200 and 500 return
        /// true, and an empty list returns false.
        /// </summary>
        private bool GetReleaseIndeterminate()
        {
            bool first = true;
            decimal value = 0;
            foreach (WCompressor compressor in _compressors)
            {
                if (first)
                {
                    value = compressor.Release;
                    first = false;
                }

                if (compressor.Release != value) return true;
            }

            return false;
        }
        #endregion

        #region - Threshold -
        /// <summary>
        /// Getter / Setter wrapper of the Threshold property of a Compressor.
        /// </summary>
        public decimal Threshold
        {
            // Read from the reference wrapper. Threshold_Min is built as 6000, negative, at scale
            // 2, which is -60.00; Threshold_Max is 20.00, with steps of 1.00. A value such as
            // -12.00 therefore lies in range.
            get { return RefThreshold(); }
            set
            {
                // Same three-way dispatch as Gain.
                if (!_remoteChange)
                {
                    if (_propertyType == EPropertyType.Group && EditMode != EEditMode.Runtime) SetGroupThreshold(value);
                    else if (IsAutoApply) SetCommonThreshold(value);
                    else SetReferenceThreshold(value);
                }
            }
        }
        private decimal RefThreshold()
        {
            return (((Reference as IHaveWCompressor).WCompressor.Threshold));
        }
        /// <summary>
        /// Writes the same threshold to every collected wrapper.
        /// </summary>
        private void SetCommonThreshold(decimal value)
        {
            foreach (WCompressor compressor in _compressors)
            {
                compressor.Threshold = value;
            }
        }
        private void SetReferenceThreshold(decimal value)
        {
            (Reference as IHaveWCompressor).WCompressor.Threshold = value;
        }
        /// <summary>
        /// Tags the reference with this group, writes the threshold, then clears the tags to empty
        /// and 0.
        /// </summary>
        private void SetGroupThreshold(decimal value)
        {
            (Reference as IHaveWCompressor).WCompressor.GroupID = this.GroupID;
            (Reference as IHaveWCompressor).WCompressor.GroupName = this.Name;

            (Reference as IHaveWCompressor).WCompressor.Threshold = value;

            (Reference as IHaveWCompressor).WCompressor.GroupName = string.Empty;
            (Reference as IHaveWCompressor).WCompressor.GroupID = 0;
        }
        /// <summary>
        /// The Min setting for the Threshold property.
        /// </summary>
        public decimal Threshold_Min { get { return (new decimal(6000, 0, 0, true, 2)); } }

        /// <summary>
        /// The Max setting for the Threshold property.
        /// </summary>
        public decimal Threshold_Max { get { return (new decimal(2000, 0, 0, false, 2)); } }

        /// <summary>
        /// The Increment value for the Threshold property.
        /// </summary>
        public decimal Threshold_Increment { get { return (new decimal(100, 0, 0, false, 2)); } }

        /// <summary>
        /// The TickFrequency value for the Threshold property.
        /// </summary>
        public double Threshold_TickFrequency { get { return (4); } }

        /// <summary>
        /// The String Format for the Threshold property.
        /// </summary>
        public string Threshold_FormatString { get { return ("F0"); } }

        /// <summary>
        /// The compressor threshold having features independently set is Indeterminate.
        /// </summary>
        public bool ThresholdIndeterminate
        {
            get
            {
                return GetThresholdIndeterminate();
            }
        }
        /// <summary>
        /// Returns true at the first threshold that differs from the first wrapper's; for example,
        /// -20.00 and -18.00 give true.
        /// </summary>
        private bool GetThresholdIndeterminate()
        {
            bool first = true;
            decimal value = 0;
            foreach (WCompressor compressor in _compressors)
            {
                if (first)
                {
                    value = compressor.Threshold;
                    first = false;
                }

                if (compressor.Threshold != value) return true;
            }

            return false;
        }
        #endregion

        #region - Attack -
        /// <summary>
        /// Getter / Setter wrapper of the Attack property of a Compressor.
        /// </summary>
        public ushort Attack
        {
            // Read from the reference wrapper. Attack_Min and Attack_Max give 0 to 100 in steps of
            // 1, with a tick every 5.
            get { return RefAttack(); }
            set
            {
                // Same three-way dispatch as Gain.
                if (!_remoteChange)
                {
                    if (_propertyType == EPropertyType.Group && EditMode != EEditMode.Runtime) SetGroupAttack(value);
                    else if (IsAutoApply) SetCommonAttack(value);
                    else SetReferenceAttack(value);
                }
            }
        }
        private ushort RefAttack()
        {
            return ((Reference as IHaveWCompressor).WCompressor.Attack);
        }
        /// <summary>
        /// Writes the same attack to every collected wrapper.
        /// </summary>
        private void SetCommonAttack(ushort value)
        {
            foreach (WCompressor compressor in _compressors)
            {
                compressor.Attack = value;
            }
        }
        private void SetReferenceAttack(ushort value)
        {
            (Reference as IHaveWCompressor).WCompressor.Attack = value;
        }

        /// <summary>
        /// Tags the reference, writes the attack, then clears the tags.
        /// </summary>
        private void SetGroupAttack(ushort value)
        {
            (Reference as IHaveWCompressor).WCompressor.GroupID = this.GroupID;
            (Reference as IHaveWCompressor).WCompressor.GroupName = this.Name;

            (Reference as IHaveWCompressor).WCompressor.Attack = value;

            (Reference as IHaveWCompressor).WCompressor.GroupName = string.Empty;
            (Reference as IHaveWCompressor).WCompressor.GroupID = 0;
        }
        /// <summary>
        /// The Min setting for the Attack property.
        /// </summary>
        public ushort Attack_Min { get { return (0); } }

        /// <summary>
        /// The Max setting for the Attack property.
        /// </summary>
        public ushort Attack_Max { get { return (100); } }

        /// <summary>
        /// The Increment setting for the Attack property.
        /// </summary>
        public ushort Attack_Increment { get { return (1); } }

        /// <summary>
        /// The TickFrequency value for the Attack property.
        /// </summary>
        public double Attack_TickFrequency { get { return (5); } }

        /// <summary>
        /// The String Format for the Attack property.
        /// </summary>
        public string Attack_FormatString { get { return ("F0"); } }

        /// <summary>
        /// The compressor attack having features independently set is Indeterminate.
        /// </summary>
        public bool AttackIndeterminate
        {
            get
            {
                return GetAttackIndeterminate();
            }
        }
        /// <summary>
        /// First-value comparison over _compressors; a single wrapper always gives false.
        /// </summary>
        private bool GetAttackIndeterminate()
        {
            bool first = true;
            decimal value = 0;
            foreach (WCompressor compressor in _compressors)
            {
                if (first)
                {
                    value = compressor.Attack;
                    first = false;
                }

                if (compressor.Attack != value) return true;
            }

            return false;
        }
        #endregion

        #region - DelayEnable -
        /// <summary>
        /// Getter / Setter wrapper of the Compressor to control if the compressor delay is enabled or not.
        /// </summary>
        public bool? DelayEnable
        {
            // Converted from the stored byte by ByteToBool, in the same way as Enabled.
            get { return RefDelayEnable(); }
            set
            {
                // Same three-way dispatch as Gain.
                if (!_remoteChange)
                {
                    if (_propertyType == EPropertyType.Group && EditMode != EEditMode.Runtime) SetGroupDelayEnable(value);
                    else if (IsAutoApply) SetCommonDelayEnable(value);
                    else SetReferenceDelayEnable(value);

                    // Raised inside the guard after the write, mirroring the Enabled setter.
                    RaisePropertyChanged("DelayEnableIndeterminate");
                }
            }
        }
        private bool? RefDelayEnable()
        {
            return Helpers.Common.ByteToBool((Reference as IHaveWCompressor).WCompressor.DelayEnable);
        }
        /// <summary>
        /// Each wrapper receives the value converted back to a byte by BoolToByte.
        /// </summary>
        private void SetCommonDelayEnable(bool? value)
        {
            foreach (WCompressor compressor in _compressors)
            {
                compressor.DelayEnable = Helpers.Common.BoolToByte(value);
            }
        }
        private void SetReferenceDelayEnable(bool? value)
        {
            (Reference as IHaveWCompressor).WCompressor.DelayEnable = Helpers.Common.BoolToByte(value);
        }

        /// <summary>
        /// Tags the reference, writes the converted byte, then clears the tags.
        /// </summary>
        private void SetGroupDelayEnable(bool? value)
        {
            (Reference as IHaveWCompressor).WCompressor.GroupID = this.GroupID;
            (Reference as IHaveWCompressor).WCompressor.GroupName = this.Name;

            (Reference as IHaveWCompressor).WCompressor.DelayEnable = Helpers.Common.BoolToByte(value);

            (Reference as IHaveWCompressor).WCompressor.GroupName = string.Empty;
            (Reference as IHaveWCompressor).WCompressor.GroupID = 0;
        }

        public bool DelayEnableIndeterminate
        {
            get { return GetDelayEnableIndeterminate(); }
        }
        /// <summary>
        /// Unlike the enable check, this walks _compressors rather than _channels, so channels
        /// without a compressor are skipped instead of throwing. The DelayEnable bytes are compared
        /// through a decimal.
        /// </summary>
        private bool GetDelayEnableIndeterminate()
        {
            bool first = true;
            decimal value = 0;
            foreach (WCompressor compressor in _compressors)
            {
                if (first)
                {
                    value = compressor.DelayEnable;
                    first = false;
                }

                if (compressor.DelayEnable != value) return true;
            }

            return false;
        }
        #endregion

        #region - DelayTiming -
        /// <summary>
        /// Getter / Setter wrapper of the DelayTiming property of a Compressor.
        /// </summary>
        public decimal DelayTiming
        {
            // Read from the reference wrapper's DelayTiming, which WCompressor_PropertyChanged
            // refreshes when the wrapper reports DelayTime. DelayTiming_Min and _Max give 0.00 to
            // 20.00 in steps of 0.50.
            get { return RefDelayTiming(); }
            set
            {
                // Same three-way dispatch as Gain.
                if (!_remoteChange)
                {
                    if (_propertyType == EPropertyType.Group && EditMode != EEditMode.Runtime) SetGroupDelayTiming(value);
                    else if (IsAutoApply) SetCommonDelayTiming(value);
                    else SetReferenceDelayTiming(value);
                }
            }
        }
        private decimal RefDelayTiming()
        {
            return (((Reference as IHaveWCompressor).WCompressor.DelayTiming));
        }
        /// <summary>
        /// Writes the same delay timing to every collected wrapper.
        /// </summary>
        private void SetCommonDelayTiming(decimal value)
        {
            foreach (WCompressor compressor in _compressors)
            {
                compressor.DelayTiming = value;
            }
        }
        private void SetReferenceDelayTiming(decimal value)
        {
            (Reference as IHaveWCompressor).WCompressor.DelayTiming = value;
        }
        /// <summary>
        /// Same tag, write and untag sequence as the other group setters, with the ID set before
        /// the name.
        /// </summary>
        private void SetGroupDelayTiming(decimal value)
        {
            (Reference as IHaveWCompressor).WCompressor.GroupID = this.GroupID;
            (Reference as IHaveWCompressor).WCompressor.GroupName = this.Name;
            (Reference as IHaveWCompressor).WCompressor.DelayTiming = value;
            (Reference as IHaveWCompressor).WCompressor.GroupName = string.Empty;
            (Reference as IHaveWCompressor).WCompressor.GroupID = 0;
        }
        /// <summary>
        /// The Min setting for the DelayTiming property.
        /// </summary>
        public decimal DelayTiming_Min { get { return (new decimal(0, 0, 0, false, 2)); } }

        /// <summary>
        /// The Max setting for the DelayTiming property.
        /// </summary>
        public decimal DelayTiming_Max { get { return (new decimal(2000, 0, 0, false, 2)); } }

        /// <summary>
        /// The Increment value for the DelayTiming property.
        /// </summary>
        public decimal DelayTiming_Increment { get { return (new decimal(50, 0, 0, false, 2)); } }

        /// <summary>
        /// The string format of the value of the DelayTiming property.
        /// </summary>
        public string DelayTiming_FormatString { get { return ("F0"); } }

        /// <summary>
        /// If there is a difference between this wrapper delay timing and all the others, it is indeterminate.
        /// </summary>
        public bool DelayTimingIndeterminate
        {
            get
            {
                return GetDelayTimingIndeterminate();
            }
        }
        /// <summary>
        /// Returns true at the first DelayTiming that differs from the first wrapper's; an empty or
        /// single-item list gives false.
        /// </summary>
        private bool GetDelayTimingIndeterminate()
        {
            bool first = true;
            decimal value = 0;
            foreach (WCompressor compressor in _compressors)
            {
                if (first)
                {
                    value = compressor.DelayTiming;
                    first = false;
                }

                if (compressor.DelayTiming != value) return true;
            }

            return false;
        }
        #endregion

        #region - Compressor Group -
        /// <summary>
        /// Getter / Setter wrapper of the CompressorGroup property of a Compressor to specify which shared attenuation group a compressor belongs to.
        /// </summary>
        public byte CompressorGroup
        {
            // The wrapper stores an ECompressorGroup. This property exposes its numeric value as a
            // byte, and every setter casts the byte back to the enum.
            get { return RefCompressorGroup(); }
            set
            {
                // Same three-way dispatch as Gain.
                if (!_remoteChange)
                {
                    if (_propertyType == EPropertyType.Group && EditMode != EEditMode.Runtime) SetGroupCompressorGroup(value);
                    else if (IsAutoApply) SetCommonCompressorGroup(value);
                    else SetReferenceCompressorGroup(value);
                }
                 
                // Raised on every set, including when _remoteChange caused the write to be
                // skipped. Enabled and DelayEnable raise their indicators only inside the guard.
                RaisePropertyChanged("CompressorGroupIndeterminate");
            }
        }
        private byte RefCompressorGroup()
        {
            return (byte)((Reference as IHaveWCompressor).WCompressor.CompressorGroup);
        }
        /// <summary>
        /// Casting a byte to ECompressorGroup succeeds for any value, whether or not it names a
        /// defined member.
        /// </summary>
        private void SetCommonCompressorGroup(byte value)
        {
            foreach (WCompressor compressor in _compressors)
            {
                compressor.CompressorGroup = (ECompressorGroup)value;
            }
        }

        /// <summary>
        /// Tags the reference with this group, writes the compressor group, then clears the tags.
        /// </summary>
        private void SetGroupCompressorGroup(byte value)
        {
            (Reference as IHaveWCompressor).WCompressor.GroupID = this.GroupID;
            (Reference as IHaveWCompressor).WCompressor.GroupName = this.Name;

            (Reference as IHaveWCompressor).WCompressor.CompressorGroup = (ECompressorGroup)value;

            (Reference as IHaveWCompressor).WCompressor.GroupName = string.Empty;
            (Reference as IHaveWCompressor).WCompressor.GroupID = 0;
        }
        
        /// <summary>
        /// Changes only the reference wrapper's compressor group.
        /// </summary>
        private void SetReferenceCompressorGroup(byte value)
        {
            (Reference as IHaveWCompressor).WCompressor.CompressorGroup = (ECompressorGroup)value;
        }

        /// <summary>
        /// The compressor group as the state of the group radio buttons.
        /// </summary>
        public ENullCompressorGroupStates SelectedCompressorGroupRadioButton
        {
            get
            {
                // Reads through CompressorGroup, so it reflects the reference channel. For
                // example, a group value of 3 gives Group3, and any value above 4 gives Null.
                switch (CompressorGroup)
                {
                    case 0 :
                        return ENullCompressorGroupStates.None;

                    case 1:
                        return ENullCompressorGroupStates.Group1;

                    case 2:
                        return ENullCompressorGroupStates.Group2;

                    case 3:
                        return ENullCompressorGroupStates.Group3;

                    case 4:
                        return ENullCompressorGroupStates.Group4;
                    
                    default:
                        return ENullCompressorGroupStates.Null;
                }
            }
            set
            {
                // Null has no case, so selecting it leaves CompressorGroup unchanged. Every other
                // state sets CompressorGroup, which goes through that setter's write dispatch and
                // indicator refresh.
                switch (value)
                {
                    case ENullCompressorGroupStates.None:
                        CompressorGroup = 0;
                        break;

                    case ENullCompressorGroupStates.Group1:
                        CompressorGroup = 1;
                        break;

                    case ENullCompressorGroupStates.Group2:
                        CompressorGroup = 2;
                        break;

                    case ENullCompressorGroupStates.Group3:
                        CompressorGroup = 3;
                        break;

                    case ENullCompressorGroupStates.Group4:
                        CompressorGroup = 4;
                        break;
                }
            }
        }

        /// <summary>
        /// If there is a difference between this wrapper group number and all the others, it is indeterminate.
        /// </summary>
        public bool CompressorGroupIndeterminate
        {
            get
            {
                return GetCompressorGroupIndeterminate();
            }
        }
        /// <summary>
        /// Like the enable check, this walks _channels with a hard cast, so every channel must
        /// implement IHaveWCompressor. The enum values are compared as bytes against the first
        /// channel's value.
        /// </summary>
        private bool GetCompressorGroupIndeterminate()
        {
            bool first = true;
            byte value = 0;
            foreach (IWChannel channel in _channels)
            {
                IHaveWCompressor cChannel = (IHaveWCompressor)channel;

                if (first)
                {
                    value = (byte)cChannel.WCompressor.CompressorGroup;
                    first = false;
                }

                if ((byte)cChannel.WCompressor.CompressorGroup!= value) return true;
            }

            return false;
        }
        #endregion

        #region - Apply Commands -

        #region Gain

        /// <summary>
        /// Created on first read and cached. The two lambdas route Execute to
        /// ExecuteApplyRefGainCommand and CanExecute to CanApplyRefGainCommand.
        /// </summary>
        public ICommand ApplyReGainCommand
        {
            get
            {
                if (_applyRefGainCommand == null)
                {
                    _applyRefGainCommand = new Common.RelayCommand(param => ExecuteApplyRefGainCommand(param), param => CanApplyRefGainCommand(param));
                }
                return _applyRefGainCommand;
            }
        }

        /// <summary>
        /// Copies the reference gain to every channel. This includes the reference itself if it is
        /// in _channels, which just writes its own value back. IsAutoApply and the group path are
        /// ignored here, and every channel must implement IHaveWCompressor because of the hard
        /// cast.
        /// </summary>
        private void ExecuteApplyRefGainCommand(object e)
        {
            foreach (IWChannel channel in _channels)
            {
                ((IHaveWCompressor)channel).WCompressor.Gain = (Reference as IHaveWCompressor).WCompressor.Gain;
            }
        }
        /// <summary>
        /// Enabled only with more than one channel, since with a single channel there is nowhere to
        /// copy to.
        /// </summary>
        public bool CanApplyRefGainCommand(object e)
        {
            return (_channels.Count > 1);
        }
        #endregion
        
        #region Enable All

        /// <summary>
        /// Built lazily and cached in the same way as the other Apply commands.
        /// </summary>
        public ICommand ApplyRefCompressorEnable
        {
            get
            {
                if (_applyRefCompressorEnable == null)
                {
                    _applyRefCompressorEnable = new Common.RelayCommand(param => ExecuteApplyRefCompressorEnable(param), param => CanApplyRefCompressorEnable(param));
                }
                return _applyRefCompressorEnable;
            }
        }

        /// <summary>
        /// Copies the raw Enable byte from the reference to every channel, without the bool
        /// conversion the Enabled setter uses. Any change the wrappers report returns through
        /// WCompressor_PropertyChanged.
        /// </summary>
        private void ExecuteApplyRefCompressorEnable(object e)
        {
            foreach (IWChannel channel in _channels)
            {
                ((IHaveWCompressor)channel).WCompressor.Enable = (Reference as IHaveWCompressor).WCompressor.Enable;
            }
        }

        /// <summary>
        /// Requires more than one channel, like every Apply command.
        /// </summary>
        public bool CanApplyRefCompressorEnable(object e)
        {
            return (_channels.Count > 1);
        }

        #endregion        
        
        #region Threshold

        public ICommand ApplyRefThresholdCommand
        {
            get
            {
                if (_applyRefThresholdCommand == null)
                {
                    _applyRefThresholdCommand = new Common.RelayCommand(param => ExecuteApplyRefThresholdCommand(param), param => CanApplyRefThresholdCommand(param));
                }
                return _applyRefThresholdCommand;
            }
        }

        /// <summary>
        /// Copies the reference threshold to every channel through a hard cast, bypassing the
        /// setter's dispatch and the _remoteChange guard.
        /// </summary>
        private void ExecuteApplyRefThresholdCommand(object e)
        {
            foreach (IWChannel channel in _channels)
            {
                ((IHaveWCompressor)channel).WCompressor.Threshold = (Reference as IHaveWCompressor).WCompressor.Threshold;
            }
        }
        /// <summary>
        /// Requires more than one channel.
        /// </summary>
        public bool CanApplyRefThresholdCommand(object e)
        {
            return (_channels.Count > 1);
        }
        #endregion
        
        #region Attack

        public ICommand ApplyRefAttackCommand
        {
            get
            {
                if (_applyRefAttackCommand == null)
                {
                    _applyRefAttackCommand = new Common.RelayCommand(param => ExecuteApplyRefAttackCommand(param), param => CanApplyRefAttackCommand(param));
                }
                return _applyRefAttackCommand;
            }
        }
        /// <summary>
        /// Copies the reference attack to every channel through a hard cast.
        /// </summary>
        private void ExecuteApplyRefAttackCommand(object e)
        {
            foreach (IWChannel channel in _channels)
            {
                ((IHaveWCompressor)channel).WCompressor.Attack = (Reference as IHaveWCompressor).WCompressor.Attack;
            }
        }
        /// <summary>
        /// Requires more than one channel.
        /// </summary>
        public bool CanApplyRefAttackCommand(object e)
        {
            return (_channels.Count > 1);
        }
        #endregion

        #region Ratio

        public ICommand ApplyRefRatioCommand
        {
            get
            {
                if (_applyRefRatioCommand == null)
                {
                    _applyRefRatioCommand = new Common.RelayCommand(param => ExecuteApplyRefRatioCommand(param), param => CanApplyRefRatioCommand(param));
                }
                return _applyRefRatioCommand;
            }
        }

        /// <summary>
        /// Copies the reference compressor ratio to every channel through a hard cast.
        /// </summary>
        private void ExecuteApplyRefRatioCommand(object e)
        {
            foreach (IWChannel channel in _channels)
            {
                ((IHaveWCompressor)channel).WCompressor.CompressorRatio = (Reference as IHaveWCompressor).WCompressor.CompressorRatio;
            }
        }
        /// <summary>
        /// Requires more than one channel.
        /// </summary>
        public bool CanApplyRefRatioCommand(object e)
        {
            return (_channels.Count > 1);
        }
        #endregion
        
        #region Release

        public ICommand ApplyRefReleaseCommand
        {
            get
            {
                if (_applyRefReleaseCommand == null)
                {
                    _applyRefReleaseCommand = new Common.RelayCommand(param => ExecuteApplyRefReleaseCommand(param), param => CanApplyRefReleaseCommand(param));
                }
                return _applyRefReleaseCommand;
            }
        }
        /// <summary>
        /// Copies the reference release to every channel through a hard cast.
        /// </summary>
        private void ExecuteApplyRefReleaseCommand(object e)
        {
            foreach (IWChannel channel in _channels)
            {
                ((IHaveWCompressor)channel).WCompressor.Release = (Reference as IHaveWCompressor).WCompressor.Release;
            }
        }
        /// <summary>
        /// Requires more than one channel.
        /// </summary>
        public bool CanApplyRefReleaseCommand(object e)
        {
            return (_channels.Count > 1);
        }
        #endregion
        
        #region DelayEnable

        public ICommand ApplyRefDelayEnableCommand
        {
            get
            {
                if (_applyRefDelayEnableCommand == null)
                {
                    _applyRefDelayEnableCommand = new Common.RelayCommand(param => ExecuteApplyRefDelayEnableCommand(param), param => CanApplyRefDelayEnableCommand(param));
                }
                return _applyRefDelayEnableCommand;
            }
        }

        /// <summary>
        /// Copies the raw DelayEnable byte from the reference to every channel, without bool
        /// conversion.
        /// </summary>
        private void ExecuteApplyRefDelayEnableCommand(object e)
        {
            foreach (IWChannel channel in _channels)
            {
                ((IHaveWCompressor)channel).WCompressor.DelayEnable = (Reference as IHaveWCompressor).WCompressor.DelayEnable;
            }
        }
        /// <summary>
        /// Requires more than one channel.
        /// </summary>
        public bool CanApplyRefDelayEnableCommand(object e)
        {
            return (_channels.Count > 1);
        }
        #endregion
        
        #region DelayTiming

        public ICommand ApplyRefDelayTimingCommand
        {
            get
            {
                if (_applyRefDelayTimingCommand == null)
                {
                    _applyRefDelayTimingCommand = new Common.RelayCommand(param => ExecuteApplyRefDelayTimingCommand(param), param => CanApplyRefDelayTimingCommand(param));
                }
                return _applyRefDelayTimingCommand;
            }
        }

        /// <summary>
        /// Copies the reference DelayTiming to every channel through a hard cast, so afterwards
        /// DelayTimingIndeterminate reads false over the collected wrappers.
        /// </summary>
        private void ExecuteApplyRefDelayTimingCommand(object e)
        {
            foreach (IWChannel channel in _channels)
            {
                ((IHaveWCompressor)channel).WCompressor.DelayTiming = (Reference as IHaveWCompressor).WCompressor.DelayTiming;
            }
        }
        /// <summary>
        /// Requires more than one channel.
        /// </summary>
        public bool CanApplyRefDelayTimingCommand(object e)
        {
            return (_channels.Count > 1);
        }
        #endregion

        #endregion
    }

    #endregion
}
