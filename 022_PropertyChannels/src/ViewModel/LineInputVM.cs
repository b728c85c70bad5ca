using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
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
	public class LineInputVM : PropertyBaseVM
    {
		private bool _remoteChange = false;

		private Decimal _gainMinCommon;
		private Decimal _gainMaxCommon;

        #region Constructors
        public LineInputVM(IPropertyBase propertyBase, IWChannel reference, EExtendedPropertiesLayoutType context = EExtendedPropertiesLayoutType.Adorner)
			: base(propertyBase, reference)
        {
			Context = context;

			// Add handler for the common property
			_propertyBase.PropertyChanged += new PropertyChangedEventHandler(property_PropertyChanged);

			InitializeContructor();
        } 

        public LineInputVM(IPropertyBase propertyBase, IWChannel reference, EExtendedPropertiesLayoutType context, EEditMode editMode, bool canEditRuntime)
			: base(propertyBase, reference, editMode, canEditRuntime)
        {
			Context = context;

			_propertyBase.PropertyChanged += new PropertyChangedEventHandler(property_PropertyChanged);

			InitializeContructor();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Common constructor logic
        /// </summary>
        private void InitializeContructor()
        {
            //
            // Setup change event for the AGS CollectionChanged event
            //
			_channels.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(_channels_CollectionChanged);
            
            //
            // Add the channels to the notifications collection
            //
			foreach (IWChannel item in _channels)
            {
				WInput channel = (WInput)item;
                channel.PropertyChanged += new PropertyChangedEventHandler(channel_PropertyChanged);
                // AGC property changes from these channels are reported as
                // AutomaticGainControlStatus.
                channel.WAutomaticGainControl.PropertyChanged += new PropertyChangedEventHandler(WAutomaticGainControl_PropertyChanged);
            } 

			if (_channels.Count > 0)
			{
				_gainMinCommon = AverageGainMin();
				_gainMaxCommon = AverageGainMax();
			}

			_vChannel = new LineInput();
			ViewChannel.DataContext = this;

			// Do not expect a property to be on the main layout in dialog mode
			if (Context == EExtendedPropertiesLayoutType.Dialog)
			{
				ViewChannel.Margin = new Thickness(0, 0, 0, 10);
				ViewChannel.HorizontalAlignment = HorizontalAlignment.Left;
			}

			// The AGC panel is placed relative to the view's viewBox.
			AdornedLocationElement = (ViewChannel as View.LineInput).viewBox;
        } 
        #endregion

        #region Property change event subscription methods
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
        #endregion

		#region Channel change event subscription methods
		/// <summary>
		/// If the list of associated channels change then add / remove the attached events
		/// </summary>
		void _channels_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				foreach (WInput item in e.NewItems)
				{
					item.PropertyChanged += new PropertyChangedEventHandler(channel_PropertyChanged);
					// Items added later send their AGC changes to
					// WAutomaticGainControl_PropertyChanged, like items present at construction.
					item.WAutomaticGainControl.PropertyChanged += new PropertyChangedEventHandler(WAutomaticGainControl_PropertyChanged); 
				}
			}

			if (e.OldItems != null)
			{
				foreach (WInput item in e.OldItems)
				{
					item.PropertyChanged -= new PropertyChangedEventHandler(channel_PropertyChanged);
					item.WAutomaticGainControl.PropertyChanged -= new PropertyChangedEventHandler(WAutomaticGainControl_PropertyChanged);
				}
			}
		}

		/// <summary>
		/// Any property changed in one of the associated channels
		/// </summary>
		private void channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			_remoteChange = true;

			switch (e.PropertyName)
			{
				case "Mute":
					RaisePropertyChanged("Mute");
					break;

				case "Gain":
					RaisePropertyChanged("Gain");

					// Need to raise this manually as its a getter only property with no CollectionChanged event of its own
					RaisePropertyChanged("GainIndeterminate");
					break;

                case "Name":
                    RaisePropertyChanged("Name");
                    break;

				case "AutomaticGainControlEnable":
					RaisePropertyChanged("AutomaticGainControlStatus");
					break;

				case "GainMin":
					GainMin = AverageGainMin();
					break;

				case "GainMax":
					GainMax = AverageGainMax();
					break;

				default:
					break;
			}

			_remoteChange = false;
		}
		/// <summary>
		/// Any property changed in one of the automatic gain control channels
		/// </summary>
		private void WAutomaticGainControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			_remoteChange = true;
			switch (e.PropertyName)
			{
				case "AutomaticGainControlEnable":
				case "MaximumGain":
				case "Threshold":
				case "Target":
				case "Attack":
					// Any of these AGC fields can change whether the channels still agree, so all
					// of them refresh the same combined status.
					RaisePropertyChanged("AutomaticGainControlStatus");
					break;
				default:
					break;
			}
			_remoteChange = false;
		}
        #endregion

        #region Properties
		public EActiveState Mute
		{
			get { return GetCommonMute(); }
			set
			{
				if (!_remoteChange)
				{
					SetCommonMute(value);
				}
			}
		}

		/// <summary>
		/// Check if all the associated 'channels' have the same mute state property. 
		/// If all channels have the same Mute state then that is returned
		/// </summary>
		/// <returns></returns>
		private EActiveState GetCommonMute()
		{
			bool first = true;
			byte common = 0;

			foreach (IWChannel item in _channels)
			{
				WInput channel = (WInput)item;

				if (first)
				{
					common = channel.Mute;
					first = false;
				}

				// If state for any channels is different return a null state
				if (channel.Mute != common)
				{
					// Any mismatch ends the scan at once with Indeterminate.
					return EActiveState.Indeterminate;
				}
			}

			// With all channels equal, the shared byte is turned into the active state; an empty
			// list converts the initial 0.
			return common.ByteToIsCheckedState();
		}

		/// <summary>
		/// Set all the channels to have the provided Mute value
		/// </summary>
		/// <param name="value"></param>
		private void SetCommonMute(EActiveState value)
		{
			byte common = value.ActiveStateToByte();

			foreach (IWChannel item in _channels)
			{
				((WInput)item).Mute = common;
			}
		}
        //
        // Gain
        //
        public Decimal Gain
        {
            get { return AverageGain(); }
            set {
				if (!_remoteChange)
				{
					SetCommonGain(value);
				}
			}
        }

		/// <summary>
		/// Return the average Gain of all the associated channels
		/// </summary>
		/// <returns></returns>
		private Decimal AverageGain()
		{
            Decimal average = 0;

			foreach (IWChannel item in _channels)
			{
				WInput channel = (WInput)item;
                average += channel.Gain;
			}

			// Gain shows the mean across channels, for example gains of -10 and 0 show as -5;
			// GainIndeterminate tells the view whether they differ.
			return average / _channels.Count;
		}

		/// <summary>
		/// Set all the associated channels to have the provided Gain value
		/// </summary>
		/// <param name="value"></param>
		private void SetCommonGain(Decimal value)
		{
			// Setting Gain writes the same value to every channel, so mixed gains are flattened
			// into one.
			foreach (IWChannel item in _channels)
			{
				((WInput)item).Gain = value;
			}
		}

        /// <summary>
        /// Property for IntegerUpDown control minimum gain range
        /// </summary>
        public Decimal Gain_Min
        {
            // Gain range is -65 to 20 in steps of 0.5, giving 171 positions.
            get { return -65.00M; }
        }

        /// <summary>
        /// Property for IntegerUpDown control maximum gain range
        /// </summary>
        public Decimal Gain_Max
        {
            get { return 20.00M; }
        }

        /// <summary>
        /// Property for IntegerUpDown control maximum gain increment
        /// </summary>
        public Decimal Gain_Increment
        {
            get { return 0.50M; }
        }

		/// <summary>
		/// Property for the IsIndeterminate property of the quick GainControl
		/// </summary>
		public bool GainIndeterminate
		{
			// True as soon as any channel's gain differs from the first channel's; with one
			// channel or none it is false.
			get { return GetGainIndeterminate(); }
		}

		private bool GetGainIndeterminate()
		{
			bool first = true;
			Decimal common = 0;

			foreach (IWChannel item in _channels)
			{
				WInput channel = (WInput)item;

				if (first)
				{
					common = channel.Gain;
					first = false;
				}

				// If state for any channels is different return a null state
				if (channel.Gain != common)
				{
					return true;
				}
			}

			return false;
		}


		public Decimal GainMin
		{
			get { return _gainMinCommon; }
            set {
				// The stored value is the only source for the getter; it is updated and announced
				// before channels are written, and it is loaded from the channels at construction
				// and when they change.
				_gainMinCommon = value;
				RaisePropertyChanged("GainMin");

				// Remote changes still update the local value but are not written back to the
				// channels.
				if (!_remoteChange)
				{
					SetCommonGainMin(value);
				}
			}
		}

		/// <summary>
		/// Return the average GainMin of all the associated channels
		/// </summary>
		/// <returns></returns>
        private decimal AverageGainMin()
		{
            Decimal average = 0;

			foreach (IWChannel item in _channels)
			{
				WInput channel = (WInput)item;
                average += channel.GainMin;
			}

			// Mean of the channels' GainMin values, for example -40 and -20 give -30.
			return average / _channels.Count;
		}

		/// <summary>
		/// Set all the associated channels to have the provided GainMin
		/// </summary>
		/// <param name="value"></param>
		private void SetCommonGainMin(Decimal value)
		{
			foreach (IWChannel item in _channels)
			{
				((WInput)item).GainMin = value;
			}
		}

		public Decimal GainMax
		{
			get { return _gainMaxCommon; }
            set {
				// Same order as GainMin: store, notify, then write to every channel unless the
				// change came from a channel.
				_gainMaxCommon = value;
				RaisePropertyChanged("GainMax");

				if (!_remoteChange)
				{
					SetCommonGainMax(value);
				}
			}
		}

		/// <summary>
		/// Return the average GainMax of all the associated channels
		/// </summary>
		/// <returns></returns>
        private decimal AverageGainMax()
		{
            Decimal average = 0;

			foreach (IWChannel item in _channels)
			{
				WInput channel = (WInput)item;
                average += channel.GainMax;
			}

            return average / _channels.Count;
		}

		/// <summary>
		/// Set all the associated channels to have the provided GainMax
		/// </summary>
		/// <param name="value"></param>
		private void SetCommonGainMax(Decimal value)
		{
			foreach (IWChannel item in _channels)
			{
				((WInput)item).GainMax = value;
			}
		}

		public EActiveState AutomaticGainControlStatus
		{
			get { return GetCommonAutomaticGainControlStatus(); }
		}

		/// <summary>
		/// Return the common setting of the AGC properties of the feature channels
		/// </summary>
		/// <returns></returns>
		private EActiveState GetCommonAutomaticGainControlStatus()
		{
			bool first = true;
			byte common = 0;
			Decimal commonMaximumGain = 0;
			Decimal commonTarget = 0;
            decimal commonAttack = 0;
			Decimal commonThreshold = 0;

            foreach (IWChannel item in _channels)
			{
				WInput channel = (WInput)item;

				if (first)
				{
					common = channel.WAutomaticGainControl.Enable;
					commonMaximumGain = channel.WAutomaticGainControl.MaximumGain;
					commonTarget = channel.WAutomaticGainControl.Target;
					commonAttack = channel.WAutomaticGainControl.Attack;
					commonThreshold = channel.WAutomaticGainControl.Threshold;

					first = false;
				}

				// If state for any channels is different return a null state
				if (channel.WAutomaticGainControl.Enable != common ||
					channel.WAutomaticGainControl.MaximumGain != commonMaximumGain ||
					channel.WAutomaticGainControl.Target != commonTarget ||
					channel.WAutomaticGainControl.Attack != commonAttack ||
					channel.WAutomaticGainControl.Threshold != commonThreshold)
				{
					return EActiveState.Indeterminate;
				}
			}

			// The returned state reflects only the enable flag; the other fields only decide
			// whether it is indeterminate.
			return common.ByteToIsCheckedState();
		}

        public String ChannelColor
        {
            get
            {
                // Groups and single channels are drawn in different colours.
                if (_propertyType == EPropertyType.Group)
                {
                    return "#FF37A3FF";
                }
                return "#FF74BFFF";
            }
        }
        #endregion

        #region Automatic Gain Contol Command
		/// <summary>
		/// Display the Automatic Gain Contol properties adorner winblow
		/// </summary>
		/// <param name="e"></param>
		private void ShowAutomaticGainControlProperties(object e)
		{
			//In some cases the control that should be picked up here is contained within a ContentControl so need to get that element if the param type is not a control
			if (e == null)
				return;

            // A parameter that is not a Control gives a null control to the AGC view model.
            Control control = e as Control;

			// A group opens the AGC panel for all its channels; otherwise the single channel is
			// passed.
			if (_propertyType == EPropertyType.Group)
			{
				// The created view model is not kept; its panel is shown on construction.
				new AutomaticGainControlVM( this._propertyBase as IPropertyGroup, AdornedLocationElement, control, this.Reference, this.IsAutoApply, this.EditMode, Context); 
			}
			else
			{
				new AutomaticGainControlVM(this._propertyBase as IPropertyChannel, AdornedLocationElement, control, this.Reference, this.IsAutoApply, this.EditMode, Context);
			}
		}

		#region Close button
        private RelayCommand _AutomaticGainControlCommand;

        /// <summary>
        /// Property bout to the AGC command
        /// </summary>
        public ICommand AutomaticGainControlProperties
		{
			get
			{
                if (_AutomaticGainControlCommand == null)
				{
                    _AutomaticGainControlCommand = new RelayCommand(param => 
					{
						ShowAutomaticGainControlProperties(param);
					},
					param => true);
				}

                return _AutomaticGainControlCommand;
			}
		}
		#endregion
        #endregion
	}
}
