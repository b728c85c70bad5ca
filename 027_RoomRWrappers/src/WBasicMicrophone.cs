/*
 * Wraps a basic microphone channel object (CBasicMicrophone) for binding and editing, exposing its
 * properties, filter, AGC and limiter wrappers, three level meters and an audio presence
 * indicator. Each constructor supplies or builds the channel and then calls
 * ConstructorInitializer, which creates the child wrappers and subscribes to the channel's
 * PropertyChanged. When the channel reports a change, the wrapper re-raises it and, if sending is
 * allowed and the edit mode is MacroRecord or Runtime, turns it into SPacket commands for
 * CommandConsumer. Group, edit-mode, send-permission and consumer settings are pushed down to the
 * child wrappers whenever they are set here. Incoming meter and presence values arrive through
 * SetMeter and SetAudioPresence and are relayed as property-change notifications.
 */
using System;

using System.Collections.ObjectModel;

using System.Windows;

using Common.Attributes;
using Common.Helpers;

using IxteLix;
using static RmrProtocol.C1Packet;
using IxteLix.Constants;

using CommMgr.Interfaces;
using Common.Interfaces;

using RoomRWrappers.Enumerations;
using RoomRWrappers.Helper;
using RoomRWrappers.Interfaces;
using RoomRWrappers.Properties;

using System.ComponentModel;
using System.Xml.Linq;

namespace RoomRWrappers
{
    [DisplayName("Microphone")]
    [RmrTypeMap(typeof(CBasicMicrophone))]
    public class WBasicMicrophone : IWChannel, INotifyPropertyChanged, IDisposable, IWBasicMicrophone, IHaveWFilters, IHaveWAutomaticGainControl, IHaveWLimiter
    {
        private string _groupName;
        private uint _groupID;
        private bool _allowSendingCommands;

        /// <summary>
        /// The wrapped channel; all data-model properties read and write through it, and its
        /// PropertyChanged event drives command sending.
        /// </summary>
        private CBasicMicrophone _dsChannel;
        private EEditMode _editMode;
        private bool _canEditRuntime;

        private ICommandConsumer _commandConsumer;

        private WAutomaticGainControl _wAutomaticGainControl;
        /// <summary>
        /// Holds one WFilter per element of the channel's Filter array, created once at
        /// construction, so the count matches the array length at that moment.
        /// </summary>
        private ObservableCollection<WFilter> _wFilters;
        private WLimiter _wLimiter;

        private WMeter _preGainMeter;
        private WMeter _postGainMeter;
        private WMeter _postProcessMeter;

        private WAudioPresence _audioPresence;

        public WBasicMicrophone()
        {
            _dsChannel = new CBasicMicrophone();
            ConstructorInitializer();
        }

        /// <summary>
        /// Wraps the given instance itself, so the handler attached in ConstructorInitializer stays
        /// on that object until Dispose is called.
        /// </summary>
        public WBasicMicrophone(CBasicMicrophone cBasicMic)
        {
            _dsChannel = cBasicMic;
            ConstructorInitializer();
        }

        public WBasicMicrophone(XElement wMicrophoneElement)
        {
            // Rebuilds the channel from XML using the element's ObjectType attribute, the same
            // attribute Serialize writes, so Serialize output can be passed back here.
            _dsChannel = (CBasicMicrophone)SerializeHelper.XElementToCChannelHelper(wMicrophoneElement, (string)wMicrophoneElement.Attribute("ObjectType"));
            ConstructorInitializer();
        }

        private void ConstructorInitializer()
        {
            // Child wrappers must exist before GroupName and AllowSendingCommands are assigned
            // below, because those setters push their values into the AGC, limiter and filter
            // wrappers and would throw on null.
            _wAutomaticGainControl = new WAutomaticGainControl(_dsChannel.AGC);

            // Wrap the array of CFilter into an observable list of WFilter
            _wFilters = new ObservableCollection<WFilter>();
            for (int i = 0; i < _dsChannel.Filter.Length; i++)
            {
                // Each filter wrapper gets this microphone and its array index rather than the
                // CFilter itself.
                _wFilters.Add(new WFilter(this, (ushort)i));
            }

            _wLimiter = new WLimiter(_dsChannel.Limiter);

            // Attach handlers for our C object
            _dsChannel.PropertyChanged += _dsChannel_PropertyChanged;

            // Assigning through the properties instead of the fields cascades the initial values
            // to every child wrapper created above.
            AllowSendingCommands = true;
            GroupName = string.Empty;

            // At this point no consumer has been assigned, so each meter starts with a null
            // consumer; the CommandConsumer setter supplies one later if it implements
            // IMeterManager. Meters take LocationID now and keep it.
            _preGainMeter = new WMeter(this.LocationID, EMeterType.PreGain, (IMeterManager)CommandConsumer);
            // Every meter starts at a level of -30 until SetMeter delivers a real reading.
            _preGainMeter.Level = -30;
            _preGainMeter.PropertyChanged += _preGainMeter_PropertyChanged;

            _postGainMeter = new WMeter(this.LocationID, EMeterType.PostGain, (IMeterManager)CommandConsumer);
            _postGainMeter.Level = -30;
            _postGainMeter.PropertyChanged += _postGainMeter_PropertyChanged;

            _postProcessMeter = new WMeter(this.LocationID, EMeterType.PostProcess, (IMeterManager)CommandConsumer);
            _postProcessMeter.Level = -30;
            _postProcessMeter.PropertyChanged += _postProcessMeter_PropertyChanged;

            _audioPresence = new WAudioPresence(this.LocationID, (IMeterManager)CommandConsumer);
            _audioPresence.PresenceValue = EAudioPresenceValue.NotPresent;
            _audioPresence.PropertyChanged += _audioPresence_PropertyChanged;
        }

        /// <summary>
        /// Detaches the handlers added in ConstructorInitializer so the channel and meters no
        /// longer hold references back to this wrapper.
        /// </summary>
        public void Dispose()
        {
            _dsChannel.PropertyChanged -= _dsChannel_PropertyChanged;

            _preGainMeter.PropertyChanged -= _preGainMeter_PropertyChanged;
            _postGainMeter.PropertyChanged -= _postGainMeter_PropertyChanged;
            _postProcessMeter.PropertyChanged -= _postProcessMeter_PropertyChanged;
        }

        public XElement Serialize()
        {
            // The ObjectType attribute written here is what the XElement constructor reads back to
            // choose the channel type.
            XElement Root = new XElement("WrapperObj",
              new XAttribute("WrapperType", "WBasicMicrophone"),
              new XAttribute("ObjectType", "IxteLix.CBasicMicrophone"));
            Root.Add(SerializeHelper.ClrObjToXElementHelper(_dsChannel));
            return Root;
        }

        private void _dsChannel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every channel change is re-raised under the same name first, so bindings update even
            // when no command is sent.
            RaisePropertyChanged(e.PropertyName);

            // Commands are sent only in MacroRecord or Runtime mode and only while
            // AllowSendingCommands is true; in any other mode the change stays local.
            if ((AllowSendingCommands == false) ||
                 ((EditMode != EEditMode.MacroRecord) &&
                 (EditMode != EEditMode.Runtime)))
            {
                return;
            }

            if (CommandConsumer == null)
            {
                return;
            }

            CBasicMicrophone sndObj = sender as CBasicMicrophone;
            if(sndObj == null)
            {
                return;
            }

            SPacket? pkt = null;

            // Only Gain, Mute, PhantomPowerEnable, CoarseGain and the combined BasicMicrophone
            // name produce packets; any other name, such as Name or GainMax, is only re-raised.
            switch (e.PropertyName)
            {
                case "Gain":
                    // Gain is sent as a float. Mute, phantom power and coarse gain are sent as
                    // bytes.
                    pkt = SPacketHelpers.PropertyToSPacket(
                        GroupID, GroupName, sndObj.LocationID,
                        CChannel.Gain_PropertyID, EDataType.Float, sndObj.Gain);
                    CommandConsumer.SendCommand(pkt.Value);
                    break;

                case "Mute":
                    pkt = SPacketHelpers.PropertyToSPacket(
                        GroupID, GroupName, sndObj.LocationID,
                        CChannel.Mute_PropertyID, EDataType.UInt_8, sndObj.Mute);
                    CommandConsumer.SendCommand(pkt.Value);
                    break;

                case "PhantomPowerEnable":
                    pkt = SPacketHelpers.PropertyToSPacket(
                        GroupID, GroupName, sndObj.LocationID,
                        CBasicMicrophone.PhantomPowerEnable_PropertyID, EDataType.UInt_8, sndObj.PhantomPowerEnable);
                    CommandConsumer.SendCommand(pkt.Value);
                    break;

                case "CoarseGain":
                    pkt = SPacketHelpers.PropertyToSPacket(
                        GroupID, GroupName, sndObj.LocationID,
                        CBasicMicrophone.CoarseGain_PropertyID, EDataType.UInt_8, sndObj.CoarseGain);
                    CommandConsumer.SendCommand(pkt.Value);
                    break;

                // The combined name sends all four values in turn, Gain as a float and the other
                // three as bytes, each in its own packet to the same location.
                case "BasicMicrophone":
                    pkt = SPacketHelpers.PropertyToSPacket(
                        GroupID, GroupName, sndObj.LocationID,
                        CChannel.Gain_PropertyID, EDataType.Float, sndObj.Gain);
                    CommandConsumer.SendCommand(pkt.Value);

                    pkt = SPacketHelpers.PropertyToSPacket(
                        GroupID, GroupName, sndObj.LocationID,
                        CChannel.Mute_PropertyID, EDataType.UInt_8, sndObj.Mute);
                    CommandConsumer.SendCommand(pkt.Value);

                    pkt = SPacketHelpers.PropertyToSPacket(
                        GroupID, GroupName, sndObj.LocationID,
                        CBasicMicrophone.PhantomPowerEnable_PropertyID, EDataType.UInt_8, sndObj.PhantomPowerEnable);
                    CommandConsumer.SendCommand(pkt.Value);

                    pkt = SPacketHelpers.PropertyToSPacket(
                        GroupID, GroupName, sndObj.LocationID,
                        CBasicMicrophone.CoarseGain_PropertyID, EDataType.UInt_8, sndObj.CoarseGain);
                    CommandConsumer.SendCommand(pkt.Value);

                    break;
            }
        }

        /// <summary>
        /// Relays the meter's Level change under a wrapper-specific name, PostProcessMeterLevel, so
        /// a binding can tell the three meters apart.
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
        /// Presence changes are relayed under the same name, PresenceValue; other property names
        /// from the presence object are ignored.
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

        #region IWChannel Data Model

        [DisplayName("ID")]
        public uint ID
        {
            get { return _dsChannel.ID; }
            set { _dsChannel.ID = value; }
        }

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

        [DisplayName("Mute")]
        [DisplayType(typeof(EOnOff))]
        [UtahCmdLang(UtahCmdLangControl.RadioButton)]
        public byte Mute
        {
            get { return _dsChannel.Mute; }
            set { _dsChannel.Mute = value; }
        }

        [UtahCmdLang(UtahCmdLangControl.TextBox)]
        [DisplayName("GainMax")]
        public decimal GainMax
        {
            get { return _dsChannel.GainMax; }
            set { _dsChannel.GainMax = value; }
        }

        [UtahCmdLang(UtahCmdLangControl.TextBox)]
        [DisplayName("GainMin")]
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
        /// Setting the group name stores it and copies it to the AGC, limiter and each filter
        /// wrapper, so their commands carry the same group as this channel's.
        /// </summary>
        public string GroupName
        {
            get { return _groupName; }
            set
            {
                _groupName = value;
                _wAutomaticGainControl.GroupName = _groupName;
                _wLimiter.GroupName = _groupName;
                foreach (WFilter filt in _wFilters)
                {
                    filt.GroupName = _groupName;
                }
            }
        }

        /// <summary>
        /// Same cascade as GroupName: the ID is copied to the AGC, limiter and each filter wrapper.
        /// </summary>
        public uint GroupID
        {
            get { return _groupID; }
            set
            {
                _groupID = value;
                _wAutomaticGainControl.GroupID = _groupID;
                _wLimiter.GroupID = _groupID;
                foreach (WFilter filt in _wFilters)
                {
                    filt.GroupID = _groupID;
                }
            }
        }

        /// <summary>
        /// Gates command sending here and in the AGC, filter and limiter wrappers; the meters and
        /// presence object are not affected.
        /// </summary>
        public bool AllowSendingCommands
        {
            get { return _allowSendingCommands; }
            set
            {
                _allowSendingCommands = value;
                _wAutomaticGainControl.AllowSendingCommands = _allowSendingCommands;
                foreach (WFilter filt in _wFilters)
                {
                    filt.AllowSendingCommands = _allowSendingCommands;
                }
                _wLimiter.AllowSendingCommands = _allowSendingCommands;
            }
        }

        public CChannel DsObj
        {
            get { return _dsChannel; }
        }

        /// <summary>
        /// The mode is cascaded to the children, and _dsChannel_PropertyChanged reads it to decide
        /// whether a change is sent.
        /// </summary>
        public EEditMode EditMode
        {
            get { return _editMode; }
            set
            {
                _editMode = value;
                WAutomaticGainControl.EditMode = value;
                _wLimiter.EditMode = value;
                foreach (WFilter filt in WFilters)
                {
                    filt.EditMode = value;
                }
            }
        }

        public bool CanEditRuntime
        {
            get { return _canEditRuntime; }
            set
            {
                _canEditRuntime = value;
                WAutomaticGainControl.CanEditRuntime = value;
                _wLimiter.CanEditRuntime = value;
                foreach (WFilter filt in WFilters)
                {
                    filt.CanEditRuntime = value;
                }
            }
        }

        /// <summary>
        /// The consumer is handed to the AGC, limiter and each filter wrapper for command sending.
        /// </summary>
        public ICommandConsumer CommandConsumer
        {
            get { return _commandConsumer; }
            set
            {
                _commandConsumer = value;
                WAutomaticGainControl.CommandConsumer = value;
                _wLimiter.CommandConsumer = value;
                foreach (WFilter filt in WFilters)
                {
                    filt.CommandConsumer = value;
                }

                // Only a consumer that also implements IMeterManager replaces the meters' and
                // presence object's consumer; otherwise they keep whatever consumer they had
                // before.
                if (_commandConsumer is IMeterManager)
                {
                    _preGainMeter.MeterConsumer = (IMeterManager)_commandConsumer;
                    _postGainMeter.MeterConsumer = (IMeterManager)_commandConsumer;
                    _postProcessMeter.MeterConsumer = (IMeterManager)_commandConsumer;
                    _audioPresence.MeterConsumer = (IMeterManager)_commandConsumer;
                }
            }
        }

        public WAutomaticGainControl WAutomaticGainControl
        {
            get { return _wAutomaticGainControl; }
        }

        [DisplayName("Filters")]
        public ObservableCollection<WFilter> WFilters
        {
            get { return _wFilters; }
        }

        /// <summary>
        /// Exposes the channel's raw CFilter array, the same array that WFilters was built from by
        /// index.
        /// </summary>
        public CFilter[] Filter
        {
            get { return _dsChannel.Filter; }
        }

        [UtahCmdLang(UtahCmdLangControl.TextBox)]
        public WLimiter WLimiter
        {
            get { return _wLimiter; }
        }

        #endregion IWChannel Data Model

        #region IBasicMicrophone

        [DisplayName("PhantomPowerEnable")]
        [DisplayType(typeof(EBoolean))]
        [UtahCmdLang(UtahCmdLangControl.RadioButton)]
        public byte PhantomPowerEnable
        {
            get { return _dsChannel.PhantomPowerEnable; }
            set { _dsChannel.PhantomPowerEnable = value; }
        }

        [DisplayType(typeof(EBoolean))]
        [UtahCmdLang(UtahCmdLangControl.RadioButton)]
        public byte SpeechLevelEnable
        {
            get { return _dsChannel.SpeechLevelEnable; }
            set { _dsChannel.SpeechLevelEnable = value; }
        }

        [DisplayName("CoarseGain")]
        public byte CoarseGain
        {
            get { return _dsChannel.CoarseGain; }
            set { _dsChannel.CoarseGain = value; }
        }

        /// <summary>
        /// Reads the channel's current state as a payload through an out parameter; the setter
        /// applies a payload straight to the channel.
        /// </summary>
        public SPayload Payload
        {
            get
            {
                SPayload payload;
                _dsChannel.GetPayloadData(out payload);
                return payload;
            }
            set
            {
                _dsChannel.SetPayloadData(value, false, true);
            }
        }

        /// <summary>
        /// Handle to MicIn's PreGainMeter object
        /// </summary>
        public WMeter PreGainMeter
        {
            get { return _preGainMeter; }
        }

        /// <summary>
        /// Handle to MicIn's PostGainMeter object
        /// </summary>
        public WMeter PostGainMeter
        {
            get { return _postGainMeter; }
        }

        /// <summary>
        /// Handle to MicIn's PostProcessMeter object
        /// </summary>
        public WMeter PostProcessMeter
        {
            get { return _postProcessMeter; }
        }

        /// <summary>
        /// Write-only switch that builds three meter descriptors, one per meter, from their
        /// location and type and registers or unregisters them with the consumer's meter manager.
        /// It requires CommandConsumer to be set and to implement IMeterManager, since it is cast
        /// directly without a check.
        /// </summary>
        public bool MetersEnable
        {
            set
            {
                CMeter[] meters = new CMeter[3];
                meters[0] = new CMeter();
                meters[0].LocationID = this.PreGainMeter.LocationID;
                meters[0].MeterType = (byte)this.PreGainMeter.MeterType;

                meters[1] = new CMeter();
                meters[1].LocationID = this.PostGainMeter.LocationID;
                meters[1].MeterType = (byte)this.PostGainMeter.MeterType;

                meters[2] = new CMeter();
                meters[2].LocationID = this.PostProcessMeter.LocationID;
                meters[2].MeterType = (byte)this.PostProcessMeter.MeterType;

                if (value == true)
                {
                    ((IMeterManager)CommandConsumer).MeterMgr.AddMeters(meters);
                }
                else
                {
                    ((IMeterManager)CommandConsumer).MeterMgr.RemoveMeters(meters);
                }
            }
        }

        public WAudioPresence AudioPresence
        {
            get { return _audioPresence; }
        }

        #endregion IBasicMicrophone

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event is read once for the null check and again for the call, so raising is skipped
        /// when nothing is subscribed.
        /// </summary>
        protected void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion INotifyPropertyChanged

        #region ICopyCutPaste

        /// <summary>
        /// Copies the channel's payload to the clipboard under a format name tied to the channel
        /// type and version, so only a matching channel can paste it.
        /// </summary>
        public void CopyToClipboard()
        {
            SPayload dsPayload;
            this.DsObj.GetPayloadData(out dsPayload);
            Clipboard.SetData(ClipboardFormatString, dsPayload);
        }

        public void PasteFromClipboard()
        {
            UIServices.SetBusyState();
            // The value is read with the same format string as CopyToClipboard and applied to the
            // channel through SetPayloadData, which notifies listeners of the resulting changes.
            SPayload? dsPayload = Clipboard.GetData(ClipboardFormatString) as SPayload?;            
            this.DsObj.SetPayloadData(dsPayload.Value, true, false);
        }

        /// <summary>
        /// Checks only for data in this wrapper's format, so a channel of another type or version
        /// sees nothing to paste.
        /// </summary>
        public bool CanPasteFromClipboard()
        {
            return Clipboard.ContainsData(ClipboardFormatString);
        }

        private string ClipboardFormatString
        {
            get
            {
                // The format is a resource prefix followed by the channel's type name and version,
                // for example a CBasicMicrophone with version 2 ends in CBasicMicrophone_v2.
                return Resources.CB_FMT + this.DsObj.GetType().Name + "_v" + this.DsObj.LocationID.VersionNumber.ToString();
            }
        }

        #endregion ICopyCutPaste

        #region IHaveDsObj

        /// <summary>
        /// Resets values by copying the payload of a newly built CBasicMicrophone into the existing
        /// channel, rather than replacing it, so the wrapper keeps the same channel object and its
        /// PropertyChanged subscription.
        /// </summary>
        public void DefaultChannel()
        {
            SPayload Payload;
            CBasicMicrophone cBasicMic = new CBasicMicrophone();
            cBasicMic.GetPayloadData(out Payload);
            _dsChannel.SetPayloadData(Payload, true, true);
        }

        public CChannel DsObject()
        {
            return _dsChannel;
        }

        public EDataType DSObjectType()
        {
            return EDataType.BASIC_MICROPHONE_PROP_DATA;
        }

        /// <summary>
        /// Passes a single property update straight to the channel and returns its result.
        /// </summary>
        public bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            return _dsChannel.SetValue(locationid, propertyid, value);
        }

        /// <summary>
        /// Applies a payload received from elsewhere; the isCopy flag is forwarded to the channel.
        /// </summary>
        public bool SetPayloadData(SPayload payload, bool isCopy = false)
        {
            return _dsChannel.SetPayloadData(payload, isCopy, false);
        }

        #endregion IHaveDsObj

        /// <summary>
        /// Wrapper for CChannel.SetMeter()
        /// </summary>
        /// <param name="meter"></param>
        public void SetMeter(CMeter meter)
        {
            // The meter's type byte selects which of the three meters gets the level; any other
            // type is ignored.
            switch ((EMeterType)meter.MeterType)
            {
                case EMeterType.PreGain:
                    // Setting a level fires that meter's PropertyChanged, which this wrapper
                    // relays as PreGainMeterLevel, PostGainMeterLevel or PostProcessMeterLevel.
                    _preGainMeter.Level = meter.Level;
                    break;

                case EMeterType.PostGain:
                    _postGainMeter.Level = meter.Level;
                    break;

                case EMeterType.PostProcess:
                    _postProcessMeter.Level = meter.Level;
                    break;

                default:
                    break;
            }
        }

        public void SetAudioPresence(CAudioPresence audioPresence)
        {
            // The raw presence value is cast to EAudioPresenceValue; the presence object's change
            // notification is relayed by _audioPresence_PropertyChanged.
            _audioPresence.PresenceValue = (EAudioPresenceValue)audioPresence.PresenceValue;
        }
    }
}
