/*
 * Wraps a COutputGR channel model so it can be bound, edited, serialized and sent to a device.
 * Most properties read and write the model directly. The model's PropertyChanged events are
 * re-raised here and, when sending is allowed and the edit mode is MacroRecord or Runtime, turned
 * into packets sent through CommandConsumer. Each constructor obtains a model and then runs
 * ConstructorInitializer to build the processing child wrappers, three level meters and an audio
 * presence wrapper. The group, edit-mode and sending settings are pushed down into the compressor,
 * filter, delay, graphic equalizer and limiter wrappers, so those children share this channel's
 * state. Meter and presence readings arrive through SetMeter and SetAudioPresence and come out as
 * change notifications.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Common.Attributes;
using Common.Helpers;
using Common.Interfaces;
using CommMgr.Interfaces;
using IxteLix;
using IxteLix.Constants;
using RoomRWrappers.Enumerations;
using RoomRWrappers.Helper;
using RoomRWrappers.Interfaces;
using System.Xml.Linq;
using System.Windows;
using RoomRWrappers.Properties;
using static RmrProtocol.C1Packet;

namespace RoomRWrappers
{
    [DisplayName("Output")]
    [RmrTypeMap(typeof(COutputGR))]
    public class WOutputGR : IWChannel, INotifyPropertyChanged, IDisposable,IHaveWCompressor, IHaveWFilters, IHaveWDelay, IHaveWGraphicEqualizer,IHaveWLimiter
    {
        #region Private members

        /// <summary>
        /// Gates the command-sending path in _dsChannel_PropertyChanged; ConstructorInitializer
        /// sets it to true.
        /// </summary>
        private bool _allowSendingCommands;
        private string _groupName;
        private UInt32 _groupID;
        /// <summary>
        /// The model that the pass-through properties read and write. It is assigned once in a
        /// constructor, and its events drive both notifications and outgoing packets.
        /// </summary>
        private COutputGR _dsChannel;
        private EEditMode _editMode;
        private bool _canEditRuntime;

        /// <summary>
        /// Stays null until the CommandConsumer setter runs, so every meter and the presence
        /// wrapper is built with a null meter consumer.
        /// </summary>
        private ICommandConsumer _commandConsumer;

        private WCompressor _wCompressor;
        /// <summary>
        /// Holds one WFilter per entry of the model's Filter array, each created with its array
        /// index as a UInt16.
        /// </summary>
        private ObservableCollection<WFilter> _wFilters;
        private WDelay _wDelay;
        private WLimiter _wLimiter;
        private WGraphicEqualizer _wGraphicEqualizer;

        /// <summary>
        /// The meter wrappers report levels that come in through SetMeter; each starts at level
        /// -30.
        /// </summary>
        private WMeter _preGainMeter;
        private WMeter _postGainMeter;
        private WMeter _postProcessMeter;

        private WAudioPresence _audioPresence;
        #endregion

        #region Constructors

        /// <summary>
        /// Creates a fresh model with its own defaults and wraps it.
        /// </summary>
        public WOutputGR()
        {
            _dsChannel = new COutputGR();
            ConstructorInitializer();
        }

        /// <summary>
        /// Wraps an existing model and subscribes to its events, so changes made to that model
        /// elsewhere also raise notifications and may send packets from here.
        /// </summary>
        public WOutputGR(COutputGR cOutputGR)
        {
            _dsChannel = cOutputGR;
            ConstructorInitializer();
        }

        public WOutputGR(XElement wOutputGRElement)
        {
            // The cast requires the element's ObjectType attribute to name a COutputGR. Serialize
            // writes "IxteLix.COutputGR", so its output always reads back through this
            // constructor.
            _dsChannel = (COutputGR) SerializeHelper.XElementToCChannelHelper(wOutputGRElement, (string) wOutputGRElement.Attribute("ObjectType"));
            ConstructorInitializer();
        }

        /// <summary>
        /// Order matters here: the child wrappers must exist before the AllowSendingCommands and
        /// GroupName setters run, because those setters write into each child and would throw
        /// NullReferenceException on unset fields. GroupID, EditMode and CanEditRuntime are not set
        /// here, so the children keep their own values until this wrapper's setters are called.
        /// </summary>
        private void ConstructorInitializer()
        {
            _wCompressor = new WCompressor(_dsChannel.Compressor);
            _wFilters = new ObservableCollection<WFilter>();
            // If the model's Filter array is empty, the collection stays empty and the filter
            // loops in the setters do nothing.
            for (int i = 0; i < _dsChannel.Filter.Length; ++i)
            {
                _wFilters.Add(new WFilter(this, (UInt16) i));
            }
            _wDelay = new WDelay(_dsChannel.Delay);
            _wGraphicEqualizer = new WGraphicEqualizer(_dsChannel.GraphicEqualizer);
            _wLimiter = new WLimiter(_dsChannel.Limiter);

            _dsChannel.PropertyChanged += _dsChannel_PropertyChanged;

            AllowSendingCommands = true;
            GroupName = string.Empty;
            // CommandConsumer is still null at this point, so each cast yields null rather than
            // throwing.
            _preGainMeter = new WMeter(LocationID, EMeterType.PreGain, (IMeterManager) CommandConsumer);
            // The starting level is set before the handler is attached, so this first value raises
            // no PreGainMeterLevel notification; the same holds for the other meters and the
            // presence value below.
            _preGainMeter.Level = -30;
            _preGainMeter.PropertyChanged += _preGainMeter_PropertyChanged;
            _postGainMeter = new WMeter(LocationID, EMeterType.PostGain, (IMeterManager) CommandConsumer);
            _postGainMeter.Level = -30;
            _postGainMeter.PropertyChanged += _postGainMeter_PropertyChanged;
            _postProcessMeter = new WMeter(LocationID, EMeterType.PostProcess, (IMeterManager) CommandConsumer);
            _postProcessMeter.Level = -30;
            _postProcessMeter.PropertyChanged += _postProcessMeter_PropertyChanged;
            _audioPresence = new WAudioPresence(LocationID, (IMeterManager) CommandConsumer);
            _audioPresence.PresenceValue = EAudioPresenceValue.NotPresent;
            _audioPresence.PropertyChanged += _audioPresence_PropertyChanged;
        }
        #endregion

        /// <summary>
        /// Detaches the handlers on the model and on the three level meters, so later changes to
        /// them no longer call back into this wrapper.
        /// </summary>
        public void Dispose()
        {
            _dsChannel.PropertyChanged -= _dsChannel_PropertyChanged;
            _preGainMeter.PropertyChanged -= _preGainMeter_PropertyChanged;
            _postGainMeter.PropertyChanged -= _postGainMeter_PropertyChanged;
            _postProcessMeter.PropertyChanged -= _postProcessMeter_PropertyChanged;
        }

        /// <summary>
        /// Re-raises a meter's "Level" change under this wrapper's own property name; all other
        /// meter property changes are ignored. The two handlers below do the same for the other
        /// meters.
        /// </summary>
        private void _postProcessMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Level":
                    RaisePropertyChanged("PostProcessMeterLevel");
                    break;
            }
        }

        private void _postGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Level":
                    RaisePropertyChanged("PostGainMeterLevel");
                    break;
            }
        }

        private void _preGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Level":
                    RaisePropertyChanged("PreGainMeterLevel");
                    break;
            }
        }

        /// <summary>
        /// First forwards the model's notification. An "EditMode" change is raised with an empty
        /// name, which under INotifyPropertyChanged means all properties changed. A packet is then
        /// sent only when AllowSendingCommands is true, this wrapper's EditMode is MacroRecord or
        /// Runtime, CommandConsumer is non-null and the sender is a COutputGR. For example, a
        /// "Name" change in Runtime mode is forwarded as a notification but sends nothing, because
        /// no case matches it.
        /// </summary>
        private void _dsChannel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "EditMode")
                RaisePropertyChanged(string.Empty);
            else
                RaisePropertyChanged(e.PropertyName);

            if (AllowSendingCommands) //run-time commands
            {
                if (EditMode == EEditMode.MacroRecord || EditMode == EEditMode.Runtime)
                {
                    if (CommandConsumer != null)
                    {
                        // An event whose sender is not a COutputGR yields null here and sends
                        // nothing.
                        var channelModel = sender as COutputGR;
                        if (channelModel != null)
                        {
                            switch (e.PropertyName)
                            {
                                // Each packet carries this wrapper's GroupID and GroupName, the
                                // model's LocationID, a property ID, a wire data type and the
                                // current model value. Gain goes as Float; the byte settings go as
                                // UInt_8.
                                case "Gain":
                                {
                                    var sPacket = SPacketHelpers.PropertyToSPacket(GroupID, GroupName,channelModel.LocationID,
                                        CChannel.Gain_PropertyID, EDataType.Float, channelModel.Gain);
                                    CommandConsumer.SendCommand(sPacket);
                                    break;
                                }
                                case "Mute":
                                {
                                    var sPacket = SPacketHelpers.PropertyToSPacket(GroupID, GroupName, channelModel.LocationID,
                                        CChannel.Mute_PropertyID, EDataType.UInt_8, channelModel.Mute);
                                    CommandConsumer.SendCommand(sPacket);
                                    break;
                                }
                                case "MicLineSwitch":
                                {
                                    var sPacket = SPacketHelpers.PropertyToSPacket(GroupID, GroupName, channelModel.LocationID,
                                        COutputGR.MicLineSwitch_PropertyID, EDataType.UInt_8, channelModel.MicLineSwitch);
                                    CommandConsumer.SendCommand(sPacket);
                                    break;
                                }
                                case "Polarity":
                                {
                                    var sPacket = SPacketHelpers.PropertyToSPacket(GroupID, GroupName, channelModel.LocationID,
                                        COutputGR.Polarity_PropertyID, EDataType.UInt_8, channelModel.Polarity);
                                    CommandConsumer.SendCommand(sPacket);
                                    break;
                                }
                                // An "OutputGR" notification stands for the whole channel. All
                                // four settings are resent in a fixed order: Gain as Float,
                                // then Mute, MicLineSwitch and Polarity as UInt_8.
                                case "OutputGR":
                                {
                                    var sPacket = SPacketHelpers.PropertyToSPacket(GroupID, GroupName, channelModel.LocationID,
                                        CChannel.Gain_PropertyID, EDataType.Float, channelModel.Gain);
                                    CommandConsumer.SendCommand(sPacket);

                                    sPacket = SPacketHelpers.PropertyToSPacket(GroupID, GroupName, channelModel.LocationID,
                                        CChannel.Mute_PropertyID, EDataType.UInt_8, channelModel.Mute);
                                    CommandConsumer.SendCommand(sPacket);

                                    sPacket = SPacketHelpers.PropertyToSPacket(GroupID, GroupName, channelModel.LocationID,
                                        COutputGR.MicLineSwitch_PropertyID, EDataType.UInt_8, channelModel.MicLineSwitch);
                                    CommandConsumer.SendCommand(sPacket);

                                    sPacket = SPacketHelpers.PropertyToSPacket(GroupID, GroupName, channelModel.LocationID,
                                        COutputGR.Polarity_PropertyID, EDataType.UInt_8, channelModel.Polarity);
                                    CommandConsumer.SendCommand(sPacket);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-raises only the presence wrapper's "PresenceValue" change, under the same name.
        /// </summary>
        private void _audioPresence_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "PresenceValue":
                    RaisePropertyChanged("PresenceValue");
                    break;
            }
        }

        #region Implementation of IWChannel

        /// <summary>
        /// This is a number uniquely identifying the channel, in the range 1-based index.
        /// </summary>
        [DisplayName("ID")]
        public UInt32 ID
        {
            get { return _dsChannel.ID; }
            set { _dsChannel.ID = value; }
        }

        /// <summary>
        /// This is the audio gain in dB after the pre-gain HPF.
        /// </summary>
        [DisplayName("Gain")]
        public decimal Gain
        {
            get { return _dsChannel.Gain; }
            set { _dsChannel.Gain = value; }
        }

        public string Name
        {
            get { return _dsChannel.Name; }
            set { _dsChannel.Name = value; }
        }

        /// <summary>
        /// This determines whether channel audio is muted or not.
        /// </summary>
        [DisplayName("Mute")]
        [DisplayType(typeof(EOnOff))]
        [UtahCmdLang(UtahCmdLangControl.CheckBox)]
        public byte Mute
        {
            get { return _dsChannel.Mute; }
            set { _dsChannel.Mute = value; }
        }

        /// <summary>
        /// This provides the maximum settable Gain.
        /// </summary>
        [UtahCmdLang(UtahCmdLangControl.TextBox)]
        public decimal GainMax
        {
            get { return _dsChannel.GainMax; }
            set { _dsChannel.GainMax = value; }
        }

        /// <summary>
        /// This provides the minimum settable Gain.
        /// </summary>
        [UtahCmdLang(UtahCmdLangControl.TextBox)]
        public decimal GainMin
        {
            get { return _dsChannel.GainMin; }
            set { _dsChannel.GainMin = value; }
        }

        public CLocationID LocationID
        {
            get { return _dsChannel.LocationID; }
        }

        /// <summary>
        /// Fans the flag out to every processing child, so one switch enables or stops their
        /// packets as well as this channel's.
        /// </summary>
        public bool AllowSendingCommands
        {
            get { return _allowSendingCommands; }
            set
            {
                _allowSendingCommands = value;
                _wCompressor.AllowSendingCommands = _allowSendingCommands;
                foreach (WFilter wFilter in _wFilters)
                    wFilter.AllowSendingCommands = _allowSendingCommands;
                _wDelay.AllowSendingCommands = _allowSendingCommands;
                _wGraphicEqualizer.AllowSendingCommands = _allowSendingCommands;
                _wLimiter.AllowSendingCommands = _allowSendingCommands;
            }
        }

        /// <summary>
        /// GroupName and GroupID go into every packet this wrapper builds, and both are copied to
        /// each processing child so their packets match.
        /// </summary>
        public string GroupName
        {
            get { return _groupName; }
            set { _groupName = value;
                _wCompressor.GroupName = _groupName;
                foreach (WFilter wFilter in _wFilters)
                    wFilter.GroupName = _groupName;
                _wDelay.GroupName = _groupName;
                _wGraphicEqualizer.GroupName = _groupName;
                _wLimiter.GroupName = _groupName;
            }
        }

        public UInt32 GroupID
        {
            get { return _groupID; }
            set
            {
                _groupID = value;
                _wCompressor.GroupID = _groupID;
                foreach (WFilter wFilter in _wFilters)
                    wFilter.GroupID = _groupID;
                _wDelay.GroupID = _groupID;
                _wGraphicEqualizer.GroupID = _groupID;
                _wLimiter.GroupID = _groupID;
            }
        }

        public CChannel DsObj
        {
            get { return _dsChannel; }
        }

        /// <summary>
        /// Setting this raises no notification of its own. The value is copied to each processing
        /// child and is read by the send gate in _dsChannel_PropertyChanged.
        /// </summary>
        public EEditMode EditMode
        {
            get { return _editMode; }
            set
            {
                _editMode = value;
                _wCompressor.EditMode = _editMode;
                foreach (WFilter wFilter in _wFilters)
                    wFilter.EditMode = _editMode;
                _wDelay.EditMode = _editMode;
                _wGraphicEqualizer.EditMode = _editMode;
                _wLimiter.EditMode = _editMode;
            }
        }

        public bool CanEditRuntime
        {
            get { return _canEditRuntime; }
            set
            {
                _canEditRuntime = value;
                _wCompressor.CanEditRuntime = _canEditRuntime;
                foreach (WFilter wFilter in _wFilters)
                    wFilter.CanEditRuntime = _canEditRuntime;
                _wDelay.CanEditRuntime = _canEditRuntime;
                _wGraphicEqualizer.CanEditRuntime = _canEditRuntime;
                _wLimiter.CanEditRuntime = _canEditRuntime;
            }
        }

        /// <summary>
        /// The consumer is always passed to the processing children. The meters and presence
        /// wrapper are updated only when the consumer implements IMeterManager. For example,
        /// assigning null clears the children's consumer, but the meters keep whatever consumer
        /// they had before.
        /// </summary>
        public ICommandConsumer CommandConsumer
        {
            get { return _commandConsumer; }
            set
            {
                _commandConsumer = value;
                WCompressor.CommandConsumer = _commandConsumer;
                WDelay.CommandConsumer = _commandConsumer;
                WGraphicEqualizer.CommandConsumer = _commandConsumer;
                _wLimiter.CommandConsumer = _commandConsumer;
                foreach (WFilter wFilter in WFilters)
                    wFilter.CommandConsumer = _commandConsumer;
                if (_commandConsumer is IMeterManager)
                {
                    _preGainMeter.MeterConsumer = (IMeterManager) _commandConsumer;
                    _postGainMeter.MeterConsumer = (IMeterManager) _commandConsumer;
                    _postProcessMeter.MeterConsumer = (IMeterManager) _commandConsumer;
                    _audioPresence.MeterConsumer = (IMeterManager) _commandConsumer;
                }
            }
        }

        #endregion

        [DisplayName("Compressor")]
        public WCompressor WCompressor
        {
            get { return _wCompressor; }
        }

        [DisplayName("Filters")]
        public ObservableCollection<WFilter> WFilters
        {
            get { return _wFilters; }
        }

        public CFilter[] Filter
        {
            get { return _dsChannel.Filter; }
        }

        [DisplayName("Delay")]
        public WDelay WDelay
        {
            get { return _wDelay; }
        }

        [DisplayName("Limiter")]
        public WLimiter WLimiter
        {
            get { return _wLimiter; }
        }

        [DisplayName("GraphicEqualizer")]
        public WGraphicEqualizer WGraphicEqualizer
        {
            get { return _wGraphicEqualizer; }
        }

        /// <summary>
        /// This determines the polarity of the Audio Input.
        /// </summary>
        [DisplayName("Polarity")]
        [DisplayType(typeof(EOnOff))]
        [UtahCmdLang(UtahCmdLangControl.CheckBox)]
        public byte Polarity
        {
            get { return _dsChannel.Polarity; }
            set { _dsChannel.Polarity = value; }
        }
        
        /// <summary>
        /// This determines whether channel is microphone (false) or line input (true).
        /// </summary>
        [DisplayName("MicLineSwitch")]
        [DisplayType(typeof(EOnOff))]
        public byte MicLineSwitch
        {
            get { return _dsChannel.MicLineSwitch; }
            set { _dsChannel.MicLineSwitch = value; }
        }

        /// <summary>
        /// The getter builds a payload from the model's current data. The setter applies it with
        /// the flags false, true, a pairing that differs from paste (true, false), DefaultChannel
        /// (true, true) and SetPayloadData (isCopy, false).
        /// </summary>
        public SPayload Payload
        {
            get
            {
                SPayload result;
                _dsChannel.GetPayloadData(out result);
                return result;
            }
            set
            {
                _dsChannel.SetPayloadData(value, false, true);
            }
        }

        public WMeter PreGainMeter
        {
            get { return _preGainMeter; }
        }

        public WMeter PostGainMeter
        {
            get { return _postGainMeter; }
        }

        public WMeter PostProcessMeter
        {
            get { return _postProcessMeter; }
        }

        /// <summary>
        /// Write-only. It builds one CMeter descriptor per level meter from that meter's LocationID
        /// and MeterType, cast to byte, and adds or removes all three in one call. The audio
        /// presence wrapper is not included. CommandConsumer must be set and implement
        /// IMeterManager: a null consumer throws NullReferenceException, and any other consumer
        /// throws InvalidCastException.
        /// </summary>
        public bool MetersEnable
        {
            set
            {
                CMeter[] meters = new CMeter[]
                {
                    new CMeter() {LocationID = PreGainMeter.LocationID, MeterType = (byte) PreGainMeter.MeterType},
                    new CMeter() {LocationID = PostGainMeter.LocationID, MeterType = (byte) PostGainMeter.MeterType},
                    new CMeter() {LocationID = PostProcessMeter.LocationID, MeterType = (byte) PostProcessMeter.MeterType}
                };
                if (value)
                    ((IMeterManager) CommandConsumer).MeterMgr.AddMeters(meters);
                else
                    ((IMeterManager) CommandConsumer).MeterMgr.RemoveMeters(meters);
            }
        }

        public WAudioPresence AudioPresence
        {
            get { return _audioPresence; }
        }

        /// <summary>
        /// Produces a WrapperObj element with WrapperType and ObjectType attributes and the
        /// serialized model as its child. The XElement constructor reads the ObjectType attribute
        /// back to rebuild the model.
        /// </summary>
        public XElement Serialize()
        {
            var x = new XElement("WrapperObj",
                new XAttribute("WrapperType", "WOutputGR"),
                new XAttribute("ObjectType", "IxteLix.COutputGR"));
            x.Add(SerializeHelper.ClrObjToXElementHelper(_dsChannel));
            return x;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Checks for null so that raising with no subscribers does nothing.
        /// </summary>
        protected void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        #region Implementation of IHaveClipboardFunctionality

        /// <summary>
        /// The payload is stored under a format name that includes the model type and version, so
        /// only a channel with a matching format string can see it in CanPasteFromClipboard.
        /// </summary>
        public void CopyToClipboard()
        {
            SPayload payload;
            _dsChannel.GetPayloadData(out payload);
            Clipboard.SetData(ClipboardFormatString, payload);
        }

        /// <summary>
        /// Call CanPasteFromClipboard first. If the clipboard holds no data in this format, or
        /// holds data that is not an SPayload, data is null and data.Value throws
        /// InvalidOperationException.
        /// </summary>
        public void PasteFromClipboard()
        {
            UIServices.SetBusyState();
            var data = Clipboard.GetData(ClipboardFormatString) as SPayload?;
            _dsChannel.SetPayloadData(data.Value, true, false);
        }

        public bool CanPasteFromClipboard()
        {
            return Clipboard.ContainsData(ClipboardFormatString);
        }

        /// <summary>
        /// Concatenates the resource prefix, the model's runtime type name, "_v" and the LocationID
        /// version number. For example, with a VersionNumber of 3 the result ends in
        /// "COutputGR_v3", so channels of other versions do not share clipboard data.
        /// </summary>
        private string ClipboardFormatString
        {
            get { return Resources.CB_FMT + _dsChannel.GetType().Name + "_v" + _dsChannel.LocationID.VersionNumber; }
        }

        #endregion

        #region Implementation of IHaveDefaultFunctionality

        /// <summary>
        /// Takes the payload of a freshly constructed COutputGR and applies it to the existing
        /// model. The model instance is reset rather than replaced, so the event subscription made
        /// in ConstructorInitializer still holds.
        /// </summary>
        public void DefaultChannel()
        {
            SPayload payload;
            COutputGR dsGenericChannel = new COutputGR();
            dsGenericChannel.GetPayloadData(out payload);
            _dsChannel.SetPayloadData(payload, true, true);
        }

        #endregion

        #region Implementation of ICChannelAccessor

        public CChannel DsObject()
        {
            return _dsChannel;
        }

        #endregion

        #region Implementation of IPropertyDispatcher

        /// <summary>
        /// Returns a fixed data type constant for this channel kind, whatever the model's current
        /// state.
        /// </summary>
        public EDataType DSObjectType()
        {
            return EDataType.OUTPUT_GPIO_RELAY_PROP_DATA;
        }

        /// <summary>
        /// The model decides whether the location and property ID apply, and its result is returned
        /// unchanged.
        /// </summary>
        public bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            return _dsChannel.SetValue(locationid,propertyid,value);
        }

        /// <summary>
        /// Forwards isCopy and always passes false as the third flag.
        /// </summary>
        public bool SetPayloadData(SPayload payload, bool isCopy = false)
        {
            return _dsChannel.SetPayloadData(payload, isCopy, false);
        }

        #endregion

        /// <summary>
        /// Picks the target meter from the MeterType byte cast to EMeterType; any other value is
        /// ignored. Setting Level goes through the meter's handler, which raises the matching
        /// meter-level notification on this wrapper.
        /// </summary>
        public void SetMeter(CMeter meter)
        {
            switch ((EMeterType)meter.MeterType)
            {
                case EMeterType.PreGain:
                    _preGainMeter.Level = meter.Level;
                    break;
                case EMeterType.PostGain:
                    _postGainMeter.Level = meter.Level;
                    break;
                case EMeterType.PostProcess:
                    _postProcessMeter.Level = meter.Level;
                    break;
            }
        }

        /// <summary>
        /// The raw value is cast straight to EAudioPresenceValue without range checking. The
        /// presence handler then re-raises PresenceValue on this wrapper.
        /// </summary>
        public void SetAudioPresence(CAudioPresence audioPresence)
        {
            _audioPresence.PresenceValue=(EAudioPresenceValue)audioPresence.PresenceValue;
        }
    }
}
