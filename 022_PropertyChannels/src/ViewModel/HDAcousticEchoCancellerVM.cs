/*
 * Presents the echo-cancellation settings of one channel or of a whole group in a popup view that
 * a PropertyAdorner places next to an element. Both constructors collect the channels and then
 * call InitializeContructor. That method subscribes to each channel, builds the view and its
 * adorner, adds the adorner to the adorner layer and sets this object as the view's DataContext.
 * Each getter works out a value common to all channels, and each setter writes its value to every
 * channel unless a channel notification is being relayed. The popup closes when the view loses
 * focus or when the RemoveAdorner command runs.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using static C1_WPFControlsLibrary.ControlsCommon;
using Common;
using PropertyChannels.Enumerations;
using PropertyChannels.Helpers;
using PropertyChannels.Interfaces;
using PropertyChannels.View;
using RoomRWrappers;
using RoomRWrappers.Interfaces;
using ViewModelSupport;

namespace PropertyChannels.ViewModel
{
    public class HDAcousticEchoCancellerVM: ViewModelBase
    {
        /// <summary>
        /// The view created in InitializeContructor; its borderMain gets focus once the adorner has
        /// loaded.
        /// </summary>
        private HDAcousticEchoCanceller _vChannel;
        private UIElement _adornedUIElement;
        private PropertyAdorner _propertyAdorner;
        /// <summary>
        /// Channels whose settings are shown. For a group this is the group's own collection, so
        /// later additions and removals reach the CollectionChanged handler.
        /// </summary>
        private ObservableCollection<IWChannel> _channels;
		private IPropertyGroup _propertyGroup;
		private IPropertyChannel _propertyChannel;

		/// <summary>
		/// True only while channel_PropertyChanged raises notifications. The setters check it, so a
		/// value that bindings write back during a notification is not written to every channel
		/// again.
		/// </summary>
		private bool _remoteChange = false;

		private EExtendedPropertiesLayoutType _context = EExtendedPropertiesLayoutType.Adorner;

        #region Constructors
        /// <summary>
        /// Group form: shows the settings shared by the group's channels and relays the group's
        /// Name and LiveStatus changes.
        /// </summary>
        public HDAcousticEchoCancellerVM(IPropertyGroup propertyGroup, UIElement adornedElement, UIElement adornedLocationElement, EExtendedPropertiesLayoutType context = EExtendedPropertiesLayoutType.Adorner)
        {
			_context = context;

			_propertyGroup = propertyGroup;
			_channels = propertyGroup.Channels;

			// Add handler for the common property
			propertyGroup.PropertyChanged += new PropertyChangedEventHandler(property_PropertyChanged);

			InitializeContructor(adornedElement, adornedLocationElement);
        } 

		/// <summary>
		/// Single-channel form: wraps the one channel in a new collection so the same multi-channel
		/// code serves both cases.
		/// </summary>
		public HDAcousticEchoCancellerVM(IPropertyChannel propertyChannel, UIElement adornedElement, UIElement adornedLocationElement, EExtendedPropertiesLayoutType context = EExtendedPropertiesLayoutType.Adorner)
        {
			_context = context;

			_propertyChannel = propertyChannel;

			_channels = new ObservableCollection<IWChannel>();
            _channels.Add((IWChannel)propertyChannel.Channel);

			// Add handler for the channel property
			propertyChannel.PropertyChanged += new PropertyChangedEventHandler(property_PropertyChanged);

			InitializeContructor(adornedElement, adornedLocationElement);
        } 

        /// <summary>
        /// Common constructor logic
        /// </summary>
        /// <param name="adornedElement"></param>
        private void InitializeContructor(UIElement adornedElement, UIElement adornedLocationElement)
        {
            //
            // Set up the collectionchanged event for the channels
            //
            _channels.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(_automaticGainControls_CollectionChanged);

            // 
            // Add the channels to the AEC change notifications collection
            //
            foreach (IWChannel channel in _channels)
            {
                // Channels present now are subscribed here; channels added later are subscribed in
                // the CollectionChanged handler.
                channel.PropertyChanged += new PropertyChangedEventHandler(channel_PropertyChanged); 
            }

            _adornedUIElement = adornedElement;

            _vChannel = new HDAcousticEchoCanceller();
			// Grid, Vertical and Adorner share one placement, measured from adornedLocationElement
			// with BottomRight and TopLeft origins. Dialog measures from adornedElement itself
			// with BottomLeft and TopLeft origins and a (0, 5) offset.
			switch (_context)
			{
				case EExtendedPropertiesLayoutType.Grid:
				case EExtendedPropertiesLayoutType.Vertical:
				case EExtendedPropertiesLayoutType.Adorner:
					_propertyAdorner = new PropertyAdorner(adornedElement, adornedLocationElement, (System.Windows.Controls.Control)_vChannel, PropertyAdorner.ERelativeOrigin.BottomRight, PropertyAdorner.ERelativeOrigin.TopLeft);
					break;
				case EExtendedPropertiesLayoutType.Dialog:
					_propertyAdorner = new PropertyAdorner(adornedElement, adornedElement, (System.Windows.Controls.Control)_vChannel, PropertyAdorner.ERelativeOrigin.BottomLeft, PropertyAdorner.ERelativeOrigin.TopLeft, new Point(0.0, 5.0));
					break;
				default:
					_propertyAdorner = new PropertyAdorner(adornedElement, adornedLocationElement, (System.Windows.Controls.Control)_vChannel);
					break;
			}

            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(_adornedUIElement);
            // If the element has no adorner layer, the adorner is built but not added here.
            if (adornerLayer != null)
            {
                adornerLayer.Add(_propertyAdorner);
            }

			_propertyAdorner.Loaded += new RoutedEventHandler(_propertyAdorner_Loaded);

            _vChannel.AECLostFocus += new RoutedEventHandler(_vChannel_LostFocus);
			_vChannel.DataContext = this;
        }
        #endregion


		#region Property change event subscription methods
		/// <summary>
		/// Only Name and LiveStatus are forwarded; every other property name from the group or
		/// channel is ignored.
		/// </summary>
		private void property_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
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
        #endregion

		#region Channel change event subscription methods
        private void _automaticGainControls_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                // Items are cast to WBeamFormingMicrophone, so any other channel type in the
                // collection throws InvalidCastException here. Removing a new delegate works
                // because delegates compare equal on method and target.
                foreach (WBeamFormingMicrophone item in e.NewItems)
                {
                    item.PropertyChanged += new PropertyChangedEventHandler(channel_PropertyChanged); 
                }
            }

            if (e.OldItems != null)
            {
                foreach (WBeamFormingMicrophone item in e.OldItems)
                {
                    item.PropertyChanged -= new PropertyChangedEventHandler(channel_PropertyChanged);
                }
            }
        }

        /// <summary>
        /// Any property changed in one of the associated channels
        /// </summary>
        private void channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
			// Raised notifications make bindings read the getters again; the flag stops any
			// write-back from reaching the channels.
			_remoteChange = true;
			switch (e.PropertyName)
			{
				case "EchoCancelEnable":
					RaisePropertyChanged("EchoCancelEnable");
					break;
				case "NonLinearProcessing":
					RaisePropertyChanged("NonLinearProcessing");
					break;

				default:
					break;
			}
			_remoteChange = false;
		}
        #endregion

        #region Control adorner events
		void _propertyAdorner_Loaded(object sender, RoutedEventArgs e)
		{
			//  This HAS to be done with a dispatcher otherwise the focus will never happen
			//
			_propertyAdorner.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate
			{
				// Giving borderMain focus lets the view lose it later, which closes the adorner
				// through _vChannel_LostFocus.
				_vChannel.borderMain.Focus();
			}));
		}

        private void _vChannel_LostFocus(object sender, RoutedEventArgs e)
        {
            //
            // Close the adorner if focus lost
            //
            PropertyAdorner.RemovePropertyAdorner(_adornedUIElement);
        }
        #endregion

        #region Properties
        public HDAcousticEchoCanceller ViewChannel
        {
            get { return _vChannel; }
        }

		/// <summary>
		/// Null means the channels disagree; the setter writes one value to all channels.
		/// </summary>
		public bool? EchoCancelEnable
		{
			get { return GetCommonEchoCancelEnable(); }
			set
			{
				if (!_remoteChange)
				{
					SetCommonEchoCancelEnable(value);
				}
			}
		}

		/// <summary>
        /// Check whether all channels have HDEchoCancelEnable then return its enable status
		/// </summary>
		/// <returns></returns>
		private bool? GetCommonEchoCancelEnable()
		{
			// The first channel's value becomes the reference, and any later channel that differs
			// returns null at once. For example, values 1, 1, 0 return null at the third channel.
			// With no channels the loop never runs and common stays 0.
			bool first = true;
			byte common = 0;

			foreach (IWChannel item in _channels)
			{
				WBeamFormingMicrophone microphone = (WBeamFormingMicrophone)item;

				if (first)
				{
					common = microphone.HDEchoCancelEnable;
					first = false;
				}

				if (microphone.HDEchoCancelEnable != common)
					return null;
			}

			return common.ByteToBool();
		}

		/// <summary>
        /// Set all the associated channels to have the provided HDEchoCancelEnable value
		/// </summary>
		/// <param name="value"></param>
		private void SetCommonEchoCancelEnable(bool? value)
		{
			byte common = value.BoolToByte();

			foreach (IWChannel item in _channels)
			{
				((WBeamFormingMicrophone)item).HDEchoCancelEnable = common;
			}
		}

		/// <summary>
		/// Each channel holds a code from 0x00 to 0x03; the getter returns 4 when the channels hold
		/// different codes.
		/// </summary>
		public byte NonLinearProcessing
		{
			get { return GetCommonNonLinearProcessing(); }
			set
			{
				if (!_remoteChange)
				{
					SetCommonNonLinearProcessing(value);
				}
			}
		}

		/// <summary>
        /// Check whether all channels have NonLinearProcessing state then return its state
		/// </summary>
		/// <returns></returns>
		private byte GetCommonNonLinearProcessing()
		{
			bool first = true;
			byte common = 0;

			foreach (IWChannel item in _channels)
			{
				WBeamFormingMicrophone microphone = (WBeamFormingMicrophone)item;

				if (first)
				{
					common = microphone.NonLinearProcessing;
					first = false;
				}

				// State not specified in spec. Return 4
				if (microphone.NonLinearProcessing != common)
				{
					// For example, channels at 1 and 2 give 4, which SelectedNLPRadioButton maps
					// to NLPNone.
					return 4;
				}
			}

			// With an empty collection this returns 0, so SelectedNLPRadioButton reports NLPOff.
			return common;
		}

		/// <summary>
        /// Set all the associated channels to have the provided NonLinearProcessing value
		/// </summary>
		/// <param name="value"></param>
		private void SetCommonNonLinearProcessing(byte value)
		{
			byte common = value;

			foreach (IWChannel item in _channels)
			{
				((WBeamFormingMicrophone)item).NonLinearProcessing = common;
			}
		}

		/// <summary>
		/// Property for the RadioButton IsChecked properties of the NLP GroupBox
		/// </summary>
		public ENLPStates SelectedNLPRadioButton
		{
			get
			{
				// Translates the byte code to the enum: 0x02 becomes NLPMedium, and any other
				// value outside 0x00 to 0x03, such as the mixed code 4, becomes NLPNone.
				switch (NonLinearProcessing)
				{
					case 0x00:
						return ENLPStates.NLPOff;

					case 0x01:
						return ENLPStates.NLPSoft;
				
					case 0x02:
						return ENLPStates.NLPMedium;

					case 0x03:
						return ENLPStates.NLPAggresive;

					default:
						return ENLPStates.NLPNone;
				}
			}
			set
			{
				// NLPNone falls to the default case and writes nothing, so the mixed state is
				// never pushed to the channels.
				switch (value)
				{
					case ENLPStates.NLPOff:
						NonLinearProcessing = 0x00;
						break;

					case ENLPStates.NLPSoft:
						NonLinearProcessing = 0x01;
						break;

					case ENLPStates.NLPMedium:
						NonLinearProcessing = 0x02;
						break;

					case ENLPStates.NLPAggresive:
						NonLinearProcessing = 0x03;
						break;

					default:
						break;
				}
			}
		}

		public UIElement AdornedControl
		{
			get { return _adornedUIElement; }
		}

		public EExtendedPropertiesLayoutType Context
		{
			get { return _context; }
		}

		#endregion

		#region Enums
		/// <summary>
		/// These numbers are separate from the byte codes: NLPOff is 4 here but is stored as 0x00,
		/// so SelectedNLPRadioButton must always translate between them.
		/// </summary>
		public enum ENLPStates
		{
			NLPNone = 0,
			NLPAggresive,
			NLPMedium,
			NLPSoft,
			NLPOff,
		}
		#endregion

		#region Close button
		private RelayCommand _removeAdornerCommand;

		public ICommand RemoveAdorner
		{
			get
			{
				// The command is created on first read and then reused. It can always execute, and
				// it removes the adorner in the same way that focus loss does.
				if (_removeAdornerCommand == null)
				{
					_removeAdornerCommand = new RelayCommand(param => 
					{
						PropertyAdorner.RemovePropertyAdorner(_adornedUIElement);
					},
					param => true);
				}

				return _removeAdornerCommand;
			}
		}
		#endregion
    }
}
