using System;
using System.Linq;
using RoomRWrappers;
using System.ComponentModel;
using System.Collections.ObjectModel;
using PropertyChannels.Interfaces;
using PropertyChannels.Helpers;
using System.Collections.Specialized;
using PropertyChannels.View;
using PropertyChannels.Enumerations;
using System.Windows;
using RoomRWrappers.Interfaces;
using System.Windows.Documents;
using System.Threading;
using System.Windows.Threading;

namespace PropertyChannels.ViewModel
{
    public class NoiseCancelerVM : ExtendedPropertiesBaseVM
    {
        #region Fields
        private PropertyAdorner _propertyAdorner;
        private bool _remoteChange;
        private ObservableCollection<WNoiseCancellation> _noiseCancelers;
        private NoiseCanceler _vChannel;
        #endregion

        #region Constructors
        public NoiseCancelerVM(IPropertyBase propertyBase, UIElement adornedElement, UIElement adornedLocationElement,
            IWChannel reference, bool isAutoApply, EEditMode editMode, EExtendedPropertiesLayoutType layoutType =
            EExtendedPropertiesLayoutType.Adorner)
            : base(propertyBase, reference, isAutoApply, editMode)
        {
            // Set layout type.
            _layoutType = layoutType;

            // Register for changed event handler.
            propertyBase.PropertyChanged += new PropertyChangedEventHandler(property_PropertyChanged);

            // Initialize.
            InitializeContructor(adornedElement, adornedLocationElement);
        }
        private void InitializeContructor(UIElement adornedElement,UIElement adornedLocationElement)
        {
            // Check from each channel if IHaveNoiseCanceller inteface.
            _noiseCancelers = new ObservableCollection<WNoiseCancellation>();
            foreach (IWChannel channel in _channels)
            {
                // Channels without a noise canceller are skipped, so the collection can hold fewer
                // items than the selection, and it can be empty.
                IHaveWNoiseCancellation noiseCanceller = channel as IHaveWNoiseCancellation;
                if (noiseCanceller != null)
                    _noiseCancelers.Add(noiseCanceller.WNoiseCancellation);
            }
            // The handler casts the items to WMicrophone, so anything added to this collection
            // must be a WMicrophone or the cast throws when the event fires.
            _noiseCancelers.CollectionChanged += new NotifyCollectionChangedEventHandler(_channels_CollectionChanged);

            // Register for events.
            foreach (WNoiseCancellation wChannel in _noiseCancelers)
            {
                wChannel.PropertyChanged += new PropertyChangedEventHandler(noiseCanceler_PropertyChanged);
            }

            // Handle adorner layer.
            _adornedUIElement = adornedElement;
            _vChannel = new NoiseCanceler();

            // Create adorner & view based on layout type.
            switch (_layoutType)
            {
                case EExtendedPropertiesLayoutType.Grid:
                case EExtendedPropertiesLayoutType.Vertical:
                case EExtendedPropertiesLayoutType.Adorner:
                    _propertyAdorner = new PropertyAdorner(adornedElement, adornedLocationElement, _vChannel,
                        PropertyAdorner.ERelativeOrigin.BottomRight, PropertyAdorner.ERelativeOrigin.TopLeft);
                    // GetAdornerLayer returns null when the element has no adorner layer above it.
                    // The adorner is then not shown, but its event handlers are still attached.
                    AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(_adornedUIElement);

                    if (adornerLayer != null)
                        adornerLayer.Add(_propertyAdorner);

                    _propertyAdorner.Loaded += new RoutedEventHandler(_propertyAdorner_Loaded);
                    _vChannel.NoiseCancellerLostFocus += new RoutedEventHandler(_vChannel_LostFocus);
                    _vChannel.DataContext = this;

                    // Exit case Adorner.
                    break;

                case EExtendedPropertiesLayoutType.Dialog:
                    PropertyDialog vDialog = new PropertyDialog();
                    vDialog.presenter.Content = _vChannel;
                    _vChannel.DataContext = this;
                    (_vChannel as IPropertyChannelView).IsAdorner = false;
                    // ShowDialog blocks until the dialog closes, so the constructor does not
                    // return while the dialog is open.
                    vDialog.ShowDialog();

                    // Exit case Dialog.
                    break;
            }

        }
        #endregion

        #region Events
        private void property_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Name and LiveStatus are passed on from the property base, so the bindings on
            // this view model see just those two changes.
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
        /// <summary>
        /// If another channels is added or removed, register events to them.
        /// </summary>
        private void _channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (WMicrophone wMic in e.NewItems)
                    wMic.PropertyChanged += new PropertyChangedEventHandler(noiseCanceler_PropertyChanged);

            if (e.OldItems != null)
                foreach (WMicrophone wMic in e.OldItems)
                    wMic.PropertyChanged -= new PropertyChangedEventHandler(noiseCanceler_PropertyChanged);
        }
        /// <summary>
        /// If some of the WChannels change, update this.
        /// The negative effect is that when setting something from this, it causes itself to send an INotifyChange event.
        /// This is regulated by _remoteChange property. True = remote change. False = local change.
        /// </summary>
        void noiseCanceler_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // While this flag is set, setters reached from UI bindings during the raised
            // notifications do not write the value back to every channel, so one channel's change
            // is not pushed onto the others.
            _remoteChange = true;

            switch (e.PropertyName)
            {
                // A change of Enable raises nothing here, so the bound switch and its
                // indeterminate state keep their old values until they are read again.
                case "Enable":
                    break;
                case "NoiseCancellationLevel":
                    RaisePropertyChanged("NoiseCancellationLevel");
                    RaisePropertyChanged("NoiseCancellationLevelIndeterminate");
                    break;

                default:
                    break;
            }

            // Reset after the switch so that later edits made in the panel are applied to all
            // channels again.
            _remoteChange = false;
        }
        /// <summary>
        /// Focus the close button.
        /// </summary>
        private void _propertyAdorner_Loaded(object sender, RoutedEventArgs e)
        {
            // The focus for the adorner layer need to be assinged with background thread.
            _propertyAdorner.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(delegate
            {
                _vChannel.buttonClose.Focus();
            }));
        }
        /// <summary>
        /// Handle View lost focus. Remove the Adorner.
        /// </summary>
        void _vChannel_LostFocus(object sender, RoutedEventArgs e)
        {
            // Losing focus closes the pop-up, so moving focus away from the view ends the editing
            // session.
            PropertyAdorner.RemovePropertyAdorner(_adornedUIElement);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Get inherited view.
        /// </summary>
        public NoiseCanceler ViewChannel { get { return _vChannel; } }
        /// <summary>
        /// Get or set noise cancellation level for all selected objects.
        /// </summary>
        public byte NoiseCancellationLevel
        {
            get { return AverageNoiseCancellationLevel(); }
            // Writes coming from the UI set the same level on every channel, which replaces any
            // mix of levels.
            set { if (!_remoteChange) SetCommonNoiseCancellationLevel(value); }
        }
        /// <summary>
        /// Calculates average noise cancellation level.
        /// </summary>
        private byte AverageNoiseCancellationLevel()
        {
            float average = 0;
            foreach (WNoiseCancellation wChannel in _noiseCancelers)
                average += wChannel.NoiseCancellationLevel;
            // With no channel exposing a noise canceller the count is zero, so the float division
            // gives NaN and the byte cast of NaN is not a usable level. The cast also truncates:
            // levels 7 and 8 average to 7.5 and show as 7.
            return (byte)(average / _noiseCancelers.Count);
        }
        /// <summary>
        /// Set the noise cancelation level to whole channels.
        /// </summary>
        private void SetCommonNoiseCancellationLevel(byte value)
        {
            foreach (WNoiseCancellation wChannel in _noiseCancelers)
                wChannel.NoiseCancellationLevel = value;
        }
        /// <summary>
        /// Get noise cancellation level minimum.
        /// </summary>
        public byte NoiseCancellationLevel_Min { get { return 6; } }
        /// <summary>
        /// Get noise cancellation level maximum.
        /// </summary>
        public byte NoiseCancellationLevel_Max { get { return 15; } }
        /// <summary>
        /// Get noise cancellation level increment.
        /// </summary>
        public byte NoiseCancellationLevel_Increment { get { return 1; } }
        /// <summary>
        /// Get noise cancellation level tick frequency.
        /// </summary>
        public double NoiseCancellationLevel_TickFrequency { get { return 1.0; } }
        /// <summary>
        /// Get indeterminante value.
        /// </summary>
        public bool NoiseCancellationLevelIndeterminate { get { return GetNoiseCancellationLevelIndeterminate(); } }
        /// <summary>
        /// Get indeterminate value.
        /// </summary>
        private bool GetNoiseCancellationLevelIndeterminate()
        {
            bool first = true;
            float lastValue = 0;
            foreach (WNoiseCancellation wChannel in _noiseCancelers)
            {
                if (first)
                {
                    lastValue = wChannel.NoiseCancellationLevel;
                    first = false;
                }
                // Only the first channel sets the reference value. Any later channel that differs
                // reports the level as mixed. An empty collection reports it as not mixed.
                if (wChannel.NoiseCancellationLevel != lastValue)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Get or set enable for microphones.
        /// </summary>
        public Nullable<bool> NoiseCancelerEnable
        {
            get { return GetCommonNoiseCancelerEnable(); }
            set
            {
                if (!_remoteChange)
                {
                    // Passing null, for the mixed state, still writes the value from
                    // Common.BoolToByte to every channel.
                    SetCommonNoiseCancelerEnable(value);
                    // The indeterminate flag is raised here because the remote handler does not
                    // raise it for Enable changes.
                    RaisePropertyChanged("NoiseCancelerEnableIndeterminante");
                }
            }
        }
        /// <summary>
        /// Get common microphone enable property.
        /// </summary>
        private Nullable<bool> GetCommonNoiseCancelerEnable()
        {
            bool first = true;
            byte lastValue = 0;
            foreach (WNoiseCancellation wChannel in _noiseCancelers)
            {
                if (first)
                {
                    lastValue = wChannel.Enable;
                    first = false;
                }
                // Any difference from the first channel returns null, which the switch shows as
                // its third, mixed state.
                if (wChannel.Enable != lastValue)
                    return null;
            }

            // With no channels the loop does not run and the starting value 0 is converted, so the
            // value does not come from any channel.
            return Helpers.Common.ByteToBool(lastValue);
        }
        /// <summary>
        /// Set noise canceler enable for all microphones.
        /// </summary>
        private void SetCommonNoiseCancelerEnable(Nullable<bool> value)
        {
            // Convert to bool to byte.
            byte newConvertValue = Helpers.Common.BoolToByte(value);

            // Set enable to all wChannels.
            foreach (WNoiseCancellation wChannel in _noiseCancelers)
                wChannel.Enable = newConvertValue;
        }
        /// <summary>
        /// Get indeterminante value.
        /// </summary>
        public bool NoiseCancelerEnableIndeterminante { get { return GetNoiseCancelerEnableIndeterminante(); } }
        /// <summary>
        /// Get indeterminante value.
        /// </summary>
        private bool GetNoiseCancelerEnableIndeterminante()
        {
            bool first = true;
            byte lastValue = 0;
            foreach (WNoiseCancellation wChannel in _noiseCancelers)
            {
                if (first)
                {
                    lastValue = wChannel.Enable;
                    first = false;
                }
                if (wChannel.Enable != lastValue)
                    return true;
            }
            return false;
        }
        #endregion
    }
}
