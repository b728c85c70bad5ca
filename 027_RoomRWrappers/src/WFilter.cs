/*
 * Presents one entry of a filter channel's filter array (a CFilter) as a bindable object and turns
 * its edits into device commands. The constructor picks the CFilter by index and listens to its
 * PropertyChanged. The handler re-raises each change, and sends the whole filter through
 * SendFilterCommand when three conditions hold: sending is allowed, the edit mode is MacroRecord
 * or Runtime, and a command consumer is set. The Set* methods write several fields while
 * _blockPropertyChange keeps the handler quiet, then raise one FilterType change and send at most
 * one command. The Frequency and FilterSlope setters read the current FilterType, so the type must
 * be assigned before them.
 */
using System;
using System.ComponentModel;

using Common.Attributes;
using Common.Interfaces;

using RoomRWrappers.Enumerations;
using RoomRWrappers.Helper;
using RoomRWrappers.Interfaces;

using IxteLix;

namespace RoomRWrappers
{
    [DisplayName("Filter")]
    [RmrTypeMap(typeof(CFilter))]
    public class WFilter : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// The wrapped filter, fetched once in the constructor; every property except the group,
        /// command, edit-mode and sending settings reads and writes it directly.
        /// </summary>
        private CFilter _dsFilter;
        private IHaveWFilters _dsFilterChannel;
        private ushort _index;
        /// <summary>
        /// While true, _dsFilter_PropertyChanged drops CFilter notifications entirely: it neither
        /// re-raises them nor sends commands. The Set* methods raise this flag around multi-field
        /// writes and clear it again before raising their own notification.
        /// </summary>
        private bool _blockPropertyChange;
        private ICommandConsumer _commandConsumer;
        private EEditMode _editMode;
        private bool _canEditRuntime;

        /// <summary>
        /// index selects the entry in dsFilterChannel.Filter. The handler attached here is detached
        /// only in Dispose.
        /// </summary>
        public WFilter(IHaveWFilters dsFilterChannel, ushort index)
        {
            _dsFilterChannel = dsFilterChannel;
            _index = index;
            _dsFilter = _dsFilterChannel.Filter[index];
 
            _dsFilter.PropertyChanged += new PropertyChangedEventHandler(_dsFilter_PropertyChanged);
        }

        public void Dispose()
        {
            // Removing a freshly created delegate works because delegates compare equal by target
            // and method, so this detaches the one added in the constructor.
            _dsFilter.PropertyChanged -= new PropertyChangedEventHandler(_dsFilter_PropertyChanged);
        }

        /// <summary>
        /// Forwards CFilter changes to this object's listeners. For the filter-defining names below
        /// it also pushes the whole current filter to the device. Three gates must all pass first:
        /// AllowSendingCommands, an edit mode of MacroRecord or Runtime, and a non-null
        /// CommandConsumer.
        /// </summary>
        private void _dsFilter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_blockPropertyChange)
                return;

            RaisePropertyChanged(e.PropertyName);

            if (AllowSendingCommands)
            {
                if ((EditMode == EEditMode.MacroRecord) || (EditMode == EEditMode.Runtime))
                {
                    if (CommandConsumer != null)
                    {
                        switch (e.PropertyName)
                        {
                            case "FilterType":
                            case "FilterGain":
                            case "FilterSlope":
                            case "Frequency":
                            case "Bandwidth":
                            case "FilterSubType":
                            case "Enable":
                            case "Filter":
                                SendFilterCommand();
                                break;
                            // Any other name is only re-raised, not sent.
                            default:
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The type is stored as a byte in the CFilter and cast back on read. A write acts only
        /// when the value differs, and then raises PropertyChanged with an empty name, which by the
        /// INotifyPropertyChanged convention tells bindings that every property may have changed.
        /// This raise does not go through the handler, so it still happens inside the Set* methods
        /// while notifications are suppressed.
        /// </summary>
        [DisplayType(typeof(EFilterType))]
        [DisplayName("FilterType")]
        public EFilterType FilterType
        {
            get { return (EFilterType)_dsFilter.FilterType; }
            set
            {
                if (_dsFilter.FilterType != (byte)value)
                {
                    _dsFilter.FilterType = (byte)value;
                    RaisePropertyChanged(string.Empty);
                }
            }
        }

        /// <summary>
        /// Stored as a byte: true writes 1 and false writes 0. The getter reports true only for
        /// exactly 1, so any other stored byte reads as disabled.
        /// </summary>
        [DisplayType( typeof( EBoolean ) )]
        [UtahCmdLang( UtahCmdLangControl.EnableBypass )]
        [DisplayName( "Enable" )]
        public bool Enable
        {
            get { return _dsFilter.Enable == 1; }
            set { _dsFilter.Enable = (byte)(value ? 1 : 0); }
        }


        /// <summary>
        /// Every write passes through ValidateFrequency, whose result depends on the FilterType set
        /// at that moment.
        /// </summary>
        public decimal Frequency
        {
            get { return _dsFilter.Frequency; }
            set { _dsFilter.Frequency = ValidateFrequency( value ); }
        }


        /// <summary>
        /// Horn filters are clamped to 500..5000. For example, with FilterType CDHorn, 350 becomes
        /// 500 and 7200 becomes 5000, and those bounds are returned without rounding. In-range horn
        /// values and all other types are only rounded to CFilter.Frequency_Increment, with no
        /// range check.
        /// </summary>
        private decimal ValidateFrequency( decimal value )
        {
            EFilterType filterType = FilterType;

            if ( filterType == EFilterType.CDHorn )
            {
                if ( value < 500 ) return 500;
                if ( value > 5000 ) return 5000;
                return value.RoundDecimalToIncrement(CFilter.Frequency_Increment);
            }
            return value.RoundDecimalToIncrement( CFilter.Frequency_Increment );
        }

        /// <summary>
        /// Gain is rounded to CFilter.FilterGain_Increment but not clamped; FilterGain_Min and
        /// FilterGain_Max are not applied here.
        /// </summary>
        public decimal FilterGain
        {
            get { return _dsFilter.FilterGain; }
            set { _dsFilter.FilterGain = value.RoundDecimalToIncrement(CFilter.FilterGain_Increment); }
        }


       
        /// <summary>
        /// Bandwidth is written exactly as given, with neither rounding nor a range check.
        /// </summary>
        public decimal Bandwidth
        {
            get { return _dsFilter.Bandwidth; }
            set
            {
                _dsFilter.Bandwidth = value;
            }
        }

        public ENode_Slope FilterSlope
        {
            get { return (ENode_Slope)_dsFilter.FilterSlope; }
            set { _dsFilter.FilterSlope = (byte)ValidateFilterSlope( value ); }
        }

        /// <summary>
        /// A Linkwitz-Riley crossover cannot keep an 18 dB slope, so dB18 is replaced by dB12. For
        /// example, SetCrossoverFilter(LinkwitzRileyCrossover, 1000, dB18, ...) stores dB12. Other
        /// slopes and other types pass through untouched.
        /// </summary>
        private ENode_Slope ValidateFilterSlope( ENode_Slope value )
        {
            EFilterType filterType = FilterType;
            if ( filterType == EFilterType.LinkwitzRileyCrossover)
            {
                if ( value == ENode_Slope.dB18 ) return ENode_Slope.dB12;
                return value;
            }
            return value;
        }

        public EHighOrLowPassType FilterSubType
        {
            get { return (EHighOrLowPassType)_dsFilter.FilterSubType; }
            set { _dsFilter.FilterSubType = (byte)value; }
        }

        public uint ID
        {
            get { return _dsFilter.ID; }
            set { _dsFilter.ID = value; }
        }

        public CLocationID LocationID
        {
            get { return _dsFilter.LocationID; }
            set { _dsFilter.LocationID = value; }
        }

        /// <summary>
        /// Kept only on the wrapper, not in the CFilter, and copied into every command built by
        /// SendFilterCommand, SetShelvingFilter and SetNoneFilter.
        /// </summary>
        public string GroupName { get; set; }
        public uint GroupID { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Receives the packet bytes of each command; while it is null, neither the handler nor the
        /// Set* methods send anything.
        /// </summary>
        public ICommandConsumer CommandConsumer
        {
            get { return _commandConsumer; }
            set { _commandConsumer = value; }
        }

        /// <summary>
        /// Only MacroRecord and Runtime let changes turn into commands; in any other mode changes
        /// are only forwarded as notifications.
        /// </summary>
        public EEditMode EditMode
        {
            get { return _editMode; }
            set { _editMode = value; }
        }

        public bool CanEditRuntime
        {
            get { return _canEditRuntime; }
            set { _canEditRuntime = value; }
        }

        public CFilter DsFilter { get { return _dsFilter; } }

        /// <summary>
        /// Checked before any command is built. As an auto bool it starts false, so a new wrapper
        /// sends nothing until this is turned on.
        /// </summary>
        public bool AllowSendingCommands { get; set; }
        
        /// <summary>
        /// Reading fills a new SPayload from the CFilter. Writing hands the payload to
        /// CFilter.SetPayloadData with false and true as its flags, whereas the public
        /// SetPayloadData method passes false as the last flag.
        /// </summary>
        public C1Packet.SPayload Payload
        {
            get 
            {
                C1Packet.SPayload data = new C1Packet.SPayload();
                _dsFilter.GetPayloadData( out data );
                return data;
            }
            set
            {
                _dsFilter.SetPayloadData( value, false, true );
            }
        }

        /// <summary>
        /// Two wrappers are equal when their types match and the fields that type uses match, with
        /// Enable always compared. For example, two enabled PEQ filters at 1000 Hz, gain 0 and
        /// bandwidth 0.33 are equal even if their slope or subtype differ. A non-WFilter argument,
        /// a type mismatch, a field mismatch or a type not listed in the switch gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            WFilter oWFilter = obj as WFilter;
            if (oWFilter == null)
                return false;

            if (FilterType == oWFilter.FilterType)
            {
                switch ( FilterType )
                {
                    case EFilterType.AllPass:
                    case EFilterType.LowPass:
                    case EFilterType.HighPass:
                    case EFilterType.CDHorn:
                        if ( Frequency == oWFilter.Frequency &&
                             Enable == oWFilter.Enable )
                            return true;
                        else
                            break;
                    case EFilterType.BesselCrossover:
                    case EFilterType.ButterworthCrossover:
                    case EFilterType.LinkwitzRileyCrossover:
                        if ( Frequency == oWFilter.Frequency &&
                             FilterSlope == oWFilter.FilterSlope &&
                             FilterSubType == oWFilter.FilterSubType &&
                             Enable == oWFilter.Enable )
                            return true;
                        else
                            break;
                    case EFilterType.LowShelving:
                    case EFilterType.HighShelving:
                        if ( Frequency == oWFilter.Frequency &&
                            FilterGain == oWFilter.FilterGain &&
                            Enable == oWFilter.Enable )
                            return true;
                        else
                            break;
                    case EFilterType.PEQ:
                    case EFilterType.Notch:
                        if ( Frequency == oWFilter.Frequency &&
                            FilterGain == oWFilter.FilterGain &&
                            Bandwidth == oWFilter.Bandwidth &&
                            Enable == oWFilter.Enable )
                            return true;
                        else
                            break;
                    // None carries no parameters, so two None filters are equal whatever else
                    // their CFilters hold.
                    case EFilterType.None:
                        return true;
                }
            }

            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Writes all crossover fields as one edit. CFilter notifications are suppressed during the
        /// writes, so the handler cannot send one command per field. Afterwards a single FilterType
        /// change is raised, and one command with the final state is sent if the three gates pass
        /// and blockSend is false. FilterType goes first because the Frequency and FilterSlope
        /// setters validate against it.
        /// </summary>
        public void SetCrossoverFilter(EFilterType filterType, decimal frequency, ENode_Slope filterSlope, EHighOrLowPassType filterSubType, bool enable, bool blockSend = false )
        {
            _blockPropertyChange = true;
            FilterType = filterType;
            Frequency = frequency;
            FilterSlope = filterSlope;
            FilterSubType = filterSubType;
            Enable = enable;
            _blockPropertyChange = false;

            RaisePropertyChanged("FilterType");

            if ( AllowSendingCommands )
            {
                if ((EditMode == EEditMode.MacroRecord) || (EditMode == EEditMode.Runtime))
                {
                    if ( ( CommandConsumer != null ) && ( !blockSend ) )
                    {
                        SendFilterCommand();
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as SetCrossoverFilter. Because CDHorn is assigned first, the frequency is
        /// clamped, so SetHornFilter(200, true) stores 500 Hz. Slope, subtype, gain and bandwidth
        /// keep whatever the CFilter already held.
        /// </summary>
        public void SetHornFilter( decimal frequency, bool enable, bool blockSend = false )
        {
            _blockPropertyChange = true;
            FilterType = EFilterType.CDHorn;
            Frequency = frequency;
            Enable = enable;
            _blockPropertyChange = false;

            RaisePropertyChanged( "FilterType" );

            if ( AllowSendingCommands )
            {
                if ((EditMode == EEditMode.MacroRecord) || (EditMode == EEditMode.Runtime))
                {
                    if ( ( CommandConsumer != null ) && ( !blockSend ) )
                    {
                        SendFilterCommand();
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as SetCrossoverFilter. No gain is written here, and the notch command built
        /// by SendFilterCommand carries no gain either.
        /// </summary>
        public void SetNotchFilter( decimal frequency, decimal bandwidth, bool enable, bool blockSend = false )
        {
            _blockPropertyChange = true;
            FilterType = EFilterType.Notch;
            Frequency = frequency;
            Bandwidth = bandwidth;
            Enable = enable;
            _blockPropertyChange = false;

            RaisePropertyChanged( "FilterType" );

            if ( AllowSendingCommands )
            {
                if ((EditMode == EEditMode.MacroRecord) || (EditMode == EEditMode.Runtime))
                {
                    if ( ( CommandConsumer != null ) && ( !blockSend ) )
                    {
                        SendFilterCommand();
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern for AllPass, LowPass and HighPass. filterType is not checked, so whatever
        /// type is passed decides which command SendFilterCommand builds.
        /// </summary>
        public void SetPassFilter( EFilterType filterType, decimal frequency, bool enable, bool blockSend = false )
        {
            _blockPropertyChange = true;
            FilterType = filterType;
            Frequency = frequency;
            Enable = enable;
            _blockPropertyChange = false;

            RaisePropertyChanged( "FilterType" );

            if ( AllowSendingCommands )
            {
                if ((EditMode == EEditMode.MacroRecord) || (EditMode == EEditMode.Runtime))
                {
                    if ( ( CommandConsumer != null ) && ( !blockSend ) )
                    {
                        SendFilterCommand();
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for a PEQ; frequency and gain are rounded by their setters, while bandwidth
        /// is stored as given.
        /// </summary>
        public void SetPeqFilter( decimal frequency, decimal gain, decimal bandwidth, bool enable, bool blockSend = false )
        {
            _blockPropertyChange = true;
            FilterType = EFilterType.PEQ;
            Frequency = frequency;
            FilterGain = gain;
            Bandwidth = bandwidth;
            Enable = enable;
            _blockPropertyChange = false;

            RaisePropertyChanged( "FilterType" );

            if ( AllowSendingCommands )
            {
                if ((EditMode == EEditMode.MacroRecord) || (EditMode == EEditMode.Runtime))
                {
                    if ( ( CommandConsumer != null ) && ( !blockSend ) )
                    {
                        SendFilterCommand();
                    }
                }
            }
        }

        /// <summary>
        /// Builds one command matching the current FilterType from the wrapper's current values and
        /// passes its packet bytes to CommandConsumer. It checks none of the gates and calls
        /// CommandConsumer directly, so CommandConsumer must be set before calling; the handler and
        /// the Set* methods check this first. A type without a case sends nothing.
        /// </summary>
        public void SendFilterCommand()
        {
            switch ( FilterType )
            {
                case EFilterType.AllPass:
                case EFilterType.LowPass:
                case EFilterType.HighPass:
                    CPassFilterCmd PassFilterCmd = new CPassFilterCmd();
                    PassFilterCmd.LocationID = LocationID;
                    PassFilterCmd.GroupID    = GroupID;
                    PassFilterCmd.GroupName  = GroupName;
                    // Pass, shelving and crossover commands each cover several types, so they
                    // carry Type; the PEQ, notch and horn commands stand for one type and set no
                    // Type.
                    PassFilterCmd.Type       = (byte)FilterType;
                    PassFilterCmd.Frequency  = Frequency;
					PassFilterCmd.Enable     = (byte)( Enable ? 1 : 0 );
                    CommandConsumer.SendCommand( PassFilterCmd.GetPacketData() );
                    break;
                    
                case EFilterType.LowShelving:
                case EFilterType.HighShelving:
                    CShelvingFilterCmd ShelvingFilterCmd = new CShelvingFilterCmd();
                    ShelvingFilterCmd.LocationID  = LocationID;
                    ShelvingFilterCmd.GroupID     = GroupID;
                    ShelvingFilterCmd.GroupName   = GroupName;
                    ShelvingFilterCmd.Type        = (byte)FilterType;
                    ShelvingFilterCmd.Frequency   = Frequency;
                    ShelvingFilterCmd.FilterGain  = FilterGain;
					ShelvingFilterCmd.Enable      = (byte)( Enable ? 1 : 0 );
                    CommandConsumer.SendCommand( ShelvingFilterCmd.GetPacketData() );
                    break;
                    
                case EFilterType.PEQ:
                    CPeqFilterCmd PeqFilterCmd = new CPeqFilterCmd();
                    PeqFilterCmd.LocationID  = LocationID;
                    PeqFilterCmd.GroupID     = GroupID;
                    PeqFilterCmd.GroupName   = GroupName;
                    PeqFilterCmd.Frequency   = Frequency;
                    PeqFilterCmd.FilterGain  = FilterGain;
                    PeqFilterCmd.Bandwidth   = Bandwidth;
					PeqFilterCmd.Enable      = (byte)( Enable ? 1 : 0 );
                    CommandConsumer.SendCommand( PeqFilterCmd.GetPacketData() );
                    break;

                case EFilterType.Notch:
                    CNotchFilterCmd NotchFilterCmd = new CNotchFilterCmd();
                    NotchFilterCmd.LocationID  = LocationID;
                    NotchFilterCmd.GroupID     = GroupID;
                    NotchFilterCmd.GroupName   = GroupName;
                    NotchFilterCmd.Frequency   = Frequency;
                    NotchFilterCmd.Bandwidth   = Bandwidth;
					NotchFilterCmd.Enable      = (byte)( Enable ? 1 : 0 );
                    CommandConsumer.SendCommand( NotchFilterCmd.GetPacketData() );
                    break;
                    
                case EFilterType.CDHorn:
                    CHornFilterCmd HornFilterCmd = new CHornFilterCmd();
                    HornFilterCmd.LocationID  = LocationID;
                    HornFilterCmd.GroupID     = GroupID;
                    HornFilterCmd.GroupName   = GroupName;
                    HornFilterCmd.Frequency   = Frequency;
					HornFilterCmd.Enable      = (byte)( Enable ? 1 : 0 );
                    CommandConsumer.SendCommand( HornFilterCmd.GetPacketData() );
                    break;
                    
                case EFilterType.BesselCrossover:
                case EFilterType.ButterworthCrossover:
                case EFilterType.LinkwitzRileyCrossover:
                    CCrossoverFilterCmd CrossoverFilterCmd = new CCrossoverFilterCmd();
                    CrossoverFilterCmd.LocationID    = LocationID;
                    CrossoverFilterCmd.GroupID       = GroupID;
                    CrossoverFilterCmd.GroupName     = GroupName;
                    CrossoverFilterCmd.Type          = (byte)FilterType;
                    CrossoverFilterCmd.Frequency     = Frequency;
                    // Slope goes out as an int, unlike the byte casts used for the other enum
                    // fields.
                    CrossoverFilterCmd.Slope         = (int)FilterSlope;
                    CrossoverFilterCmd.FilterSubType = (byte)FilterSubType;
					CrossoverFilterCmd.Enable        = (byte)( Enable ? 1 : 0 );
                    CommandConsumer.SendCommand( CrossoverFilterCmd.GetPacketData() );
                    break;

                // None sends a clear command that holds only the addressing fields.
                case EFilterType.None:
                    CClearFilter ClearFilter = new CClearFilter();
                    ClearFilter.LocationID  = LocationID;
                    ClearFilter.GroupID     = GroupID;
                    ClearFilter.GroupName   = GroupName;
                   	CommandConsumer.SendCommand( ClearFilter.GetPacketData() );
                    break;

            }
        }
        
        /// <summary>
        /// Same pattern as the other Set* methods, except the command is built inline with the same
        /// fields as the shelving branch of SendFilterCommand. filterType is not checked, so a
        /// non-shelving type still produces a shelving command.
        /// </summary>
        public void SetShelvingFilter( EFilterType filterType, decimal frequency, decimal gain, bool enable, bool blockSend = false )
        {
            _blockPropertyChange = true;
            FilterType = filterType;
            Frequency = frequency;
            FilterGain = gain;
            Enable = enable;
            _blockPropertyChange = false;

            RaisePropertyChanged( "FilterType" );

            if ( AllowSendingCommands )
            {
                if ((EditMode == EEditMode.MacroRecord) || (EditMode == EEditMode.Runtime))
                {
                    if ( ( CommandConsumer != null ) && ( !blockSend ) )
                    {
                        CShelvingFilterCmd ShelvingFilterCmd = new CShelvingFilterCmd();
                        ShelvingFilterCmd.LocationID      = LocationID;
                        ShelvingFilterCmd.GroupID         = GroupID;
                        ShelvingFilterCmd.GroupName       = GroupName;
                        ShelvingFilterCmd.Type            = (byte)FilterType;
                        ShelvingFilterCmd.Frequency       = Frequency;
                        ShelvingFilterCmd.FilterGain      = FilterGain;
						ShelvingFilterCmd.Enable          = (byte)( Enable ? 1 : 0 );
                        CommandConsumer.SendCommand( ShelvingFilterCmd.GetPacketData() );
                    }
                }
            }
        }
        
        /// <summary>
        /// Unlike the other Set* methods, notifications are suppressed only when blockSend is true,
        /// and no FilterType change is raised here. The FilterType setter raises its empty-name
        /// change itself if the type was not already None. Only the type changes; every other field
        /// keeps its value.
        /// </summary>
        public void SetNoneFilter( bool blockSend = false )
        {
            _blockPropertyChange = blockSend;
            FilterType = EFilterType.None;
            _blockPropertyChange = false;

            if ( AllowSendingCommands )
            {
                if ((EditMode == EEditMode.MacroRecord) || (EditMode == EEditMode.Runtime))
                {
                    if ( ( CommandConsumer != null ) && ( !blockSend ) )
                    {
                        CClearFilter ClearFilter = new CClearFilter();
                        ClearFilter.LocationID  = LocationID;
                        ClearFilter.GroupID     = GroupID;
                        ClearFilter.GroupName   = GroupName;
                       	CommandConsumer.SendCommand( ClearFilter.GetPacketData() );
                    }
                }
            }
        }
        
        /// <summary>
        /// Sends no command itself. With blockSend false, any Enable notification from the CFilter
        /// reaches the handler, which may send the full filter. With blockSend true, such a
        /// notification is dropped entirely, including the re-raise to listeners.
        /// </summary>
        public void SetEnable( bool enable, bool blockSend = false )
        {
            _blockPropertyChange = blockSend;
            Enable = enable;
            _blockPropertyChange = false;
        }
        
        /// <summary>
        /// Resets to the given type with the defaults below, enabled: 1000 Hz, gain 0, bandwidth
        /// 0.33, and for crossovers a 12 dB low pass. For example, DefaultFilter(Notch) ends as an
        /// enabled 1000 Hz notch with bandwidth 0.33. The type is set first under suppression, then
        /// the matching Set* method writes the rest and may send. None has no case, so only the
        /// type changes and nothing is sent. FilterType is raised once more at the end.
        /// </summary>
        public void DefaultFilter( EFilterType filterType, bool blockSend = false )
        {
            _blockPropertyChange = true;
            FilterType = filterType;
            _blockPropertyChange = false;

            switch ( filterType )
            {
                case EFilterType.AllPass:
                case EFilterType.LowPass:  
                case EFilterType.HighPass:                
                    SetPassFilter( filterType, Frequency_Default, true, blockSend );
                    break;
                case EFilterType.LowShelving:
                case EFilterType.HighShelving:
                    SetShelvingFilter( filterType, Frequency_Default, Gain_Default, true, blockSend );
                    break;
                case EFilterType.PEQ:
                    SetPeqFilter( Frequency_Default, Gain_Default, Bandwidth_Default, true, blockSend );
                    break;
                case EFilterType.Notch:
                    SetNotchFilter( Frequency_Default, Bandwidth_Default, true, blockSend );
                    break;
                case EFilterType.CDHorn:
                    SetHornFilter( Frequency_Default, true, blockSend );
                    break;                        
                case EFilterType.BesselCrossover:
                case EFilterType.ButterworthCrossover:
                case EFilterType.LinkwitzRileyCrossover:
                    SetCrossoverFilter( filterType, Frequency_Default, ENode_Slope.dB12, EHighOrLowPassType.LowPass, true, blockSend );
                    break;
            }
            RaisePropertyChanged( "FilterType" );
        }
		
        /// <summary>
        /// Loads the CFilter from a payload directly, bypassing this wrapper's validators, and
        /// returns the CFilter's result. Notifications the CFilter raises meanwhile are not
        /// suppressed.
        /// </summary>
        public bool SetPayloadData( C1Packet.SPayload payload, bool isCopy = false )
        {
            return _dsFilter.SetPayloadData( payload, isCopy, false );
        }

        /// <summary>
        /// Applies the same defaults as the public overload to the current type, but disabled and
        /// with blockSend false, so a command may go out when the gates pass.
        /// </summary>
        private void DefaultFilter()
        {
            switch ( FilterType )
            {
                case EFilterType.AllPass:
                case EFilterType.LowPass:
                case EFilterType.HighPass:
                    SetPassFilter( FilterType, Frequency_Default, false, false );
                    break;
                case EFilterType.LowShelving:
                case EFilterType.HighShelving:
                    SetShelvingFilter( FilterType, Frequency_Default, Gain_Default, false, false );
                    break;
                case EFilterType.PEQ:
                    SetPeqFilter( Frequency_Default, Gain_Default, Bandwidth_Default, false, false );
                    break;
                case EFilterType.Notch:
                    SetNotchFilter( Frequency_Default, Bandwidth_Default, false, false );
                    break;
                case EFilterType.CDHorn:
                    SetHornFilter( Frequency_Default, false, false );
                    break;
                case EFilterType.BesselCrossover:
                case EFilterType.ButterworthCrossover:
                case EFilterType.LinkwitzRileyCrossover:
                    SetCrossoverFilter( FilterType, Frequency_Default, ENode_Slope.dB12, EHighOrLowPassType.LowPass, false, false );
                    break;
            }
        }

        /// <summary>
        /// Frequency_Default, Gain_Default and Bandwidth_Default feed both DefaultFilter overloads;
        /// the setters in this class round with CFilter's increment constants rather than these.
        /// </summary>
        public const decimal Frequency_Min       = 20.00m;
        public const decimal Frequency_Max       = 20000.00m;
        public const decimal Frequency_Default   = 1000.00m;
        public const decimal Frequency_Increment = 0.01m;
        public const decimal FilterGain_Max      = 16m;
        public const decimal FilterGain_Min      = -16m;
        public const decimal NotchGain           = -15.00m;
        public const decimal Gain_Default        = 0.00m;
        public const decimal Gain_Increment      = 0.01m;
        public const decimal Bandwidth_Max       = 5.00m;
        public const decimal Bandwidth_Min       = 0.05m;
        public const decimal Bandwidth_Default   = 0.33m;
        public const decimal Bandwidth_Increment = 0.01m;
        public const decimal Q_Max               = 28.85m;
        public const decimal Q_Min               = 0.1825m;
    }
}
