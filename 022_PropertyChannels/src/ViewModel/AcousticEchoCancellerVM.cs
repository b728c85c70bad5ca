/*
 * Presents a set of microphone channels as one editable echo-canceller settings panel, so a single
 * view can show and change them together. Each getter combines the values of every channel in
 * `_channels`: a shared value when all channels agree, and a null, an average or a marker value
 * when they differ. Each setter writes one value to every channel. Matching `…Indeterminate` flags
 * report whether the channels disagree. Change events from the channels and from `propertyBase`
 * are re-raised on this object so the view refreshes. The view is either placed in an adorner next
 * to an element or shown in a modal dialog.
 */
using PropertyChannels.Interfaces;
using RoomRWrappers.Interfaces;
using System.Collections.Specialized;
using System.ComponentModel;

namespace PropertyChannels.ViewModel
{
    public class AcousticEchoCancellerVM : ExtendedPropertiesBaseVM
    {
        /// <summary>
        /// Adorner that hosts `_vChannel`; it is created only for the Grid, Vertical and Adorner
        /// layouts.
        /// </summary>
        private Helpers.PropertyAdorner _propertyAdorner;
        /// <summary>
        /// True only while `channel_PropertyChanged` is raising notifications; the public setters
        /// return without writing while it is set, so a setter call made during that refresh does
        /// not push a value back to every channel.
        /// </summary>
        private bool _remoteChange;
        private View.AcousticEchoCanceller _vChannel;
        /// <summary>
        /// The layout type is stored before `InitializeContructor` runs, because that method
        /// chooses between adorner and dialog hosting from it. In the Dialog layout the constructor
        /// does not return until the dialog closes.
        /// </summary>
        public AcousticEchoCancellerVM(IPropertyBase propertyBase, System.Windows.UIElement adornedElement, System.Windows.UIElement adornedLocationElement, IWChannel reference, bool isAutoApply, EEditMode editMode, Enumerations.EExtendedPropertiesLayoutType layoutType = Enumerations.EExtendedPropertiesLayoutType.Adorner) :
            
            base(propertyBase, reference, isAutoApply, editMode)
        {
            _layoutType = layoutType;
            propertyBase.PropertyChanged += property_PropertyChanged;

            InitializeContructor(adornedElement, adornedLocationElement);
        }


        /// <summary>
        /// Channel events are wired before the view is built, so the view reads current values as
        /// soon as its `DataContext` is set.
        /// </summary>
        private void InitializeContructor(System.Windows.UIElement adornedElement, System.Windows.UIElement adornedLocationElement)
        {
            // Watching the collection lets channels added or removed later be subscribed or
            // unsubscribed; the loop below covers the channels already present.
            _channels.CollectionChanged += _automaticGainControls_CollectionChanged;
            foreach (IWChannel item in _channels)
            {
                item.PropertyChanged += channel_PropertyChanged;
            }

            //view
            _adornedUIElement = adornedElement;
            _vChannel = new View.AcousticEchoCanceller();
            switch (_layoutType)
            {
                case Enumerations.EExtendedPropertiesLayoutType.Grid:
                case Enumerations.EExtendedPropertiesLayoutType.Vertical:
                case Enumerations.EExtendedPropertiesLayoutType.Adorner:
                    _propertyAdorner = new Helpers.PropertyAdorner(adornedElement, adornedLocationElement, _vChannel,
                        Helpers.PropertyAdorner.ERelativeOrigin.BottomRight,
                        Helpers.PropertyAdorner.ERelativeOrigin.TopLeft);


                    // When no adorner layer is found the adorner is never added to a layer. The
                    // `Loaded` and lost-focus handlers are still attached.
                    System.Windows.Documents.AdornerLayer layer = System.Windows.Documents.AdornerLayer.GetAdornerLayer(_adornedUIElement);
                    if (layer != null)
                        layer.Add(_propertyAdorner);
                    _propertyAdorner.Loaded += _propertyAdorner_Loaded;
                    // Removing the adorner when the panel loses focus closes the panel once the
                    // user clicks elsewhere.
                    _vChannel.AECLostFocus += _vChannel_LostFocus;

                    _vChannel.DataContext = this;
                    break;
                // In the Dialog layout no adorner is created, and the view is marked as not being
                // an adorner.
                case Enumerations.EExtendedPropertiesLayoutType.Dialog:
                    View.PropertyDialog propertyDialog = new View.PropertyDialog();
                    propertyDialog.presenter.Content = _vChannel;
                    _vChannel.DataContext = this;
                    if (_vChannel != null)
                    {
                        ((IPropertyChannelView)_vChannel).IsAdorner = false;
                    }
                    // `ShowDialog` blocks until the dialog is closed.
                    propertyDialog.ShowDialog();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Only the `Name` and `LiveStatus` changes of `propertyBase` are forwarded; other property
        /// names are ignored.
        /// </summary>
        private void property_PropertyChanged(object sender, PropertyChangedEventArgs e)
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

        /// <summary>
        /// Each new or old item is cast to `WMicrophone`, so an item of any other type raises an
        /// `InvalidCastException` here.
        /// </summary>
        private void _automaticGainControls_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (RoomRWrappers.WMicrophone item in e.NewItems)
                {
                    item.PropertyChanged += channel_PropertyChanged;
                }

            if (e.OldItems != null)
                foreach (RoomRWrappers.WMicrophone item in e.OldItems)
                {
                    item.PropertyChanged -= channel_PropertyChanged;
                }

        }
        private void channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _remoteChange = true;

            // Changes from any single channel are re-raised under the same name, so the bound view
            // re-reads the combined value of all channels.
            switch (e.PropertyName)
            {
                case "EchoCancelEnable":
                    RaisePropertyChanged("EchoCancelEnable");
                    break;
                case "PushToTalkEnable":
                    RaisePropertyChanged("PushToTalkEnable");
                    break;
                case "PushToTalkThreshold":
                    RaisePropertyChanged("PushToTalkThreshold");
                    // A threshold change can also change whether the channels still agree, so the
                    // indeterminate flag is refreshed as well.
                    RaisePropertyChanged("PushToTalkThresholdIndeterminate");
                    break;
                case "NonLinearProcessing":
                    RaisePropertyChanged("NonLinearProcessing");
                    break;
                default:
                    break;
            }
            _remoteChange = false;
        }


        private void _propertyAdorner_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Focus is queued at Input priority so `borderMain` receives it after the adorner's
            // load completes. Without focus, the later lost-focus event that closes the panel
            // would not follow.
            _propertyAdorner.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input,
            new System.Threading.ThreadStart(() =>
            {
                _vChannel.borderMain.Focus();
            }));
        }


        private void _vChannel_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            Helpers.PropertyAdorner.RemovePropertyAdorner(_adornedUIElement);
        }

        #region Getter-Setters

        public View.AcousticEchoCanceller ViewChannel { get { return _vChannel; } }

        /// <summary>
        /// `null` means the channels disagree; assigning a value makes them all equal.
        /// </summary>
        public bool? EchoCancelEnable
        {
            get { return GetCommonEchoCancelEnable(); }
            set
            {
                if (_remoteChange == true) return;
                SetCommonEchoCancelEnable(value);
                // After every channel holds the same value, the indeterminate flag must be re-read
                // by the view.
                RaisePropertyChanged("EchoCancelEnableIndeterminate");
            }
        }
        /// <summary>
        /// The first channel's byte is the reference, and the first mismatch returns null. For
        /// example, bytes 1, 1, 0 give null, while 1, 1, 1 give `ByteToBool(1)`. With no channels
        /// the result is `ByteToBool` of the initial 0x00.
        /// </summary>
        private bool? GetCommonEchoCancelEnable()
        {
            bool first = true;
            byte val = 0x00;
            foreach (IWChannel item in _channels)
            {
                RoomRWrappers.WMicrophone channel = (RoomRWrappers.WMicrophone)item;
                if (first)
                {
                    val = channel.EchoCancelEnable;
                    first = false;
                }
                if (channel.EchoCancelEnable != val)
                    return null;
            }
            return Helpers.Common.ByteToBool(val);
        }
        /// <summary>
        /// `BoolToByte` converts once, and the same byte is written to every channel.
        /// </summary>
        private void SetCommonEchoCancelEnable(bool? value)
        {
            byte newVal = Helpers.Common.BoolToByte(value);

            foreach (IWChannel item in _channels)
            {
                RoomRWrappers.WMicrophone channel = (RoomRWrappers.WMicrophone)item;
                channel.EchoCancelEnable = newVal;
            }
        }

        public bool EchoCancelEnableIndeterminate
        {
            get { return GetEchoCancelEnableIndeterminate(); }
        }
        /// <summary>
        /// Returns true at the first channel whose value differs from the first channel's value; an
        /// empty or single-channel set returns false.
        /// </summary>
        private bool GetEchoCancelEnableIndeterminate()
        {
            bool first = true;
            byte val = 0x00;
            foreach (IWChannel item in _channels)
            {
                RoomRWrappers.WMicrophone channel = (RoomRWrappers.WMicrophone)item;
                if (first)
                {
                    val = channel.EchoCancelEnable;
                    first = false;
                }
                if (channel.EchoCancelEnable != val)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Follows the same pattern as `EchoCancelEnable`: `null` when the channels disagree, and
        /// the setter writes every channel then refreshes the indeterminate flag.
        /// </summary>
        public bool? PushToTalkEnable
        {
            get { return GetCommonPushToTalkEnable(); }
            set
            {
                if (_remoteChange == true) return;
                SetCommonPushToTalkEnable(value);
                RaisePropertyChanged("PushToTalkEnableIndeterminate");
            }
        }
        /// <summary>
        /// Uses the same first-value comparison as `GetCommonEchoCancelEnable`, applied to
        /// `PushToTalkEnable`.
        /// </summary>
        private bool? GetCommonPushToTalkEnable()
        {
            bool first = true;
            byte val = 0x00;
            foreach (IWChannel item in _channels)
            {
                RoomRWrappers.WMicrophone channel = (RoomRWrappers.WMicrophone)item;
                if (first)
                {
                    val = channel.PushToTalkEnable;
                    first = false;
                }
                if (channel.PushToTalkEnable != val)
                    return null;
            }
            return Helpers.Common.ByteToBool(val);
        }
        private void SetCommonPushToTalkEnable(bool? value)
        {
            byte newVal = Helpers.Common.BoolToByte(value);

            foreach (IWChannel item in _channels)
            {
                RoomRWrappers.WMicrophone channel = (RoomRWrappers.WMicrophone)item;
                channel.PushToTalkEnable = newVal;
            }
        }

        public bool PushToTalkEnableIndeterminate
        {
            get { return GetPushToTalkEnableIndeterminate(); }
        }
        private bool GetPushToTalkEnableIndeterminate()
        {
            bool first = true;
            byte val = 0x00;
            foreach (IWChannel item in _channels)
            {
                RoomRWrappers.WMicrophone channel = (RoomRWrappers.WMicrophone)item;
                if (first)
                {
                    val = channel.PushToTalkEnable;
                    first = false;
                }
                if (channel.PushToTalkEnable != val)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Disagreeing thresholds show as their mean, and `PushToTalkThresholdIndeterminate` tells
        /// the view that the mean is not shared. The setter does not raise that flag itself.
        /// </summary>
        public decimal PushToTalkThreshold
        {
            get { return AveragePushToTalkThreshold(); }
            set
            {
                if (_remoteChange == true) return;
                SetCommonPushToTalkThreshold(value);
            }
        }
        /// <summary>
        /// Sums the thresholds and divides by the channel count. For example, -20 and -30 give -25.
        /// With no channels the decimal division by zero throws `DivideByZeroException`.
        /// </summary>
        private decimal AveragePushToTalkThreshold()
        {
            decimal maxNormalizedG = (decimal)0.0;
            foreach (IWChannel item in _channels)
            {
                RoomRWrappers.WMicrophone channel = (RoomRWrappers.WMicrophone)item;
                maxNormalizedG += channel.PushToTalkThreshold;
            }
            return maxNormalizedG / _channels.Count;
        }
        /// <summary>
        /// Writes the exact value to every channel, so after this call the threshold is no longer
        /// indeterminate.
        /// </summary>
        private void SetCommonPushToTalkThreshold(decimal value)
        {
            foreach (IWChannel item in _channels)
            {
                RoomRWrappers.WMicrophone channel = (RoomRWrappers.WMicrophone)item;
                channel.PushToTalkThreshold = value;
            }
        }

        /// <summary>
        /// These three properties give the view's threshold control its limits: -100 to 0 in steps
        /// of 0.5.
        /// </summary>
        public decimal MicrophonePushToTalkThreshold_Min
        {
            get { return -100.00m; }
        }

        public decimal MicrophonePushToTalkThreshold_Max
        {
            get { return 0.00m; }
        }

        public decimal MicrophonePushToTalkThreshold_Increment
        {
            get { return 0.50m; }
        }

        public bool PushToTalkThresholdIndeterminate
        {
            get { return GetPushToTalkThresholdIndeterminate(); }
        }
        /// <summary>
        /// Compares exact decimal values, so -20.0 and -20.5 count as different even though their
        /// mean is shown as one number.
        /// </summary>
        private bool GetPushToTalkThresholdIndeterminate()
        {
            bool first = true;
            decimal val = 0.0m;
            foreach (IWChannel item in _channels)
            {
                RoomRWrappers.WMicrophone channel = (RoomRWrappers.WMicrophone)item;
                if (first)
                {
                    val = channel.PushToTalkThreshold;
                    first = false;
                }
                if (channel.PushToTalkThreshold != val)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// The raw byte is shared across all channels; 4 stands for disagreement, and
        /// `SelectedNLPRadioButton` maps it for the view.
        /// </summary>
        public byte NonLinearProcessing
        {

            get { return GetCommonNonLinearProcessing(); }
            set
            {
                if (_remoteChange == true) return;
                SetCommonNonLinearProcessing(value);
                RaisePropertyChanged("NonLinearProcessingIndeterminate");
            }

        }
        /// <summary>
        /// Returns 4 at the first mismatch and otherwise the common byte. For example, bytes 2, 2,
        /// 3 give 4; with no channels the result is 0.
        /// </summary>
        private byte GetCommonNonLinearProcessing()
        {
            bool first = true;
            byte val = 0x00;
            foreach (IWChannel item in _channels)
            {
                RoomRWrappers.WMicrophone channel = (RoomRWrappers.WMicrophone)item;
                if (first)
                {
                    val = channel.NonLinearProcessing;
                    first = false;
                }
                if (channel.NonLinearProcessing != val)
                    return 4;
            }
            return val;
        }

        /// <summary>
        /// Writes the byte unchanged to every channel.
        /// </summary>
        private void SetCommonNonLinearProcessing(byte value)
        {
            byte newVal = value;

            foreach (IWChannel item in _channels)
            {
                RoomRWrappers.WMicrophone channel = (RoomRWrappers.WMicrophone)item;
                channel.NonLinearProcessing = newVal;
            }
        }

        /// <summary>
        /// These numbers are not the bytes stored in the channels. For example, Aggresive is 1 here
        /// but is written as 3, so values pass through the switch below and never by casting.
        /// </summary>
        public enum ENullNLPStates
        {
            Null = 0,
            Aggresive = 1,
            Medium = 2,
            Soft = 3,
            Off = 4
        }
        public ENullNLPStates SelectedNLPRadioButton
        {
            get
            {
                // Maps stored bytes 3, 2, 1 and 0 to Aggresive, Medium, Soft and Off. Any other
                // byte, including the disagreement marker 4, maps to Null, so no button shows as
                // selected.
                switch (NonLinearProcessing)
                {
                    case 3:
                        return ENullNLPStates.Aggresive;
                    case 2:
                        return ENullNLPStates.Medium;
                    case 1:
                        return ENullNLPStates.Soft;
                    case 0:
                        return ENullNLPStates.Off;
                    default:
                        return ENullNLPStates.Null;
                }
            }
            // Selecting Null writes nothing, so the channels keep their current values.
            set
            {
                switch (value)
                {
                    case ENullNLPStates.Aggresive:
                        NonLinearProcessing = 3;
                        break;
                    case ENullNLPStates.Medium:
                        NonLinearProcessing = 2;
                        break;
                    case ENullNLPStates.Soft:
                        NonLinearProcessing = 1;
                        break;
                    case ENullNLPStates.Off:
                        NonLinearProcessing = 0;
                        break;
                }
            }
        }

        public bool NonLinearProcessingIndeterminate
        {
            get { return GetNonLinearProcessingIndeterminate(); }
        }
        /// <summary>
        /// Uses the same first-value comparison as the other indeterminate checks, applied to the
        /// `NonLinearProcessing` byte.
        /// </summary>
        private bool GetNonLinearProcessingIndeterminate()
        {
            bool first = true;
            byte val = 0x00;
            foreach (IWChannel item in _channels)
            {
                RoomRWrappers.WMicrophone channel = (RoomRWrappers.WMicrophone)item;
                if (first)
                {
                    val = channel.NonLinearProcessing;
                    first = false;
                }
                if (channel.NonLinearProcessing != val)
                    return true;
            }
            return false;
        }

        #endregion
    }
}
