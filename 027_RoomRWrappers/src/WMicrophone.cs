/*
 * Wraps a CMicrophone data object so that nearly every property reads and writes that object
 * directly, and each PropertyChanged event it raises is raised again by the wrapper under the same
 * name. Each of the three constructors gets a data object in its own way: a new one, the caller's
 * own object, or one rebuilt from XML written by Serialize. Each then runs ConstructorInitializer,
 * which builds child wrappers for the AGC, each filter slot, noise cancellation, gate and limiter,
 * and subscribes to the data object's events. Clipboard paste and DefaultChannel both replace the
 * stored values but write the saved channel name back afterwards, and Dispose removes the event
 * subscription.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using Common.Attributes;
using Common.Interfaces;
using IxteLix;
using IxteLix.Constants;
using RoomRWrappers.Interfaces;
using RoomRWrappers.Helper;
using RoomRWrappers.Enumerations;
using RoomRWrappers.Properties;

namespace RoomRWrappers
{
    /// <summary>
    /// Wrapper for microphone data structure
    /// </summary>
    [DisplayName("Microphone")]
    [RmrTypeMap(typeof(CMicrophone))]
    public class WMicrophone : IWChannel, INotifyPropertyChanged, IDisposable, IWBasicMicrophone,
                                    IHaveWFilters, IHaveWNoiseCancellation,
                                    IHaveWGate, IHaveWAutomaticGainControl
    {
        public enum EDecayRate { None = 0x00, Slow = 0x01, Medium = 0x02, Fast = 0x03 };
        /// <summary>
        /// The wrapped data object. Every wrapped property reads and writes it directly, so the
        /// wrapper keeps no copy of those values.
        /// </summary>
        private IxteLix.CMicrophone _dsChannel;
        private EEditMode _editMode;
        /// <summary>
        /// Stored here and also pushed to the AGC wrapper by the CanEditRuntime setter.
        /// </summary>
        private bool _canEditRuntime;
        private ICommandConsumer _commandConsumer;
        /// <summary>
        /// Child wrappers are created once in ConstructorInitializer and are exposed afterwards
        /// only through get-only properties.
        /// </summary>
        private WAutomaticGainControl _wAutomaticGainControl;
        /// <summary>
        /// Holds one WFilter per element of the data object's Filter array, in index order.
        /// </summary>
        private ObservableCollection<WFilter> _wFilters;
        private WNoiseCancellation _wNoiseCancellation;
        private WGate _wGate;
        private WLimiter _wLimiter;

        #region Constructors
        /// <summary>
        /// Constructor to create new data structure object.
        /// Generally used for SetDefaults()
        /// </summary>
        public WMicrophone()
        {
            // Builds a fresh data object, so the wrapper starts from CMicrophone's own initial
            // values.
            _dsChannel = new CMicrophone();
            ConstructorInitializer();
        }

        /// <summary>
        /// Constructor to wrap existing IxteLix.CMicrophone class.
        /// </summary>
        /// <param name="cMicrophone"></param>
        public WMicrophone(CMicrophone cMicrophone)
        {
            // Stores the caller's object itself, so changes made through this wrapper and through
            // other holders of cMicrophone reach the same instance.
            _dsChannel = cMicrophone;
            ConstructorInitializer();
        }

        /// <summary>
        /// Constructor to wrap new WMicrophone using file saved from previous
        /// WMicrophone constructed object.  Typically created using 
        /// <see cref="Serialize">Serialize</see>
        /// </summary>
        /// <param name="wMicrophoneElement"></param>
        public WMicrophone(XElement wMicrophoneElement)
        {
            // The ObjectType attribute written by Serialize tells the helper which data type to
            // rebuild. The cast throws InvalidCastException if the result is not a CMicrophone.
            _dsChannel = (CMicrophone)SerializeHelper.XElementToCChannelHelper(wMicrophoneElement, (string)wMicrophoneElement.Attribute("ObjectType"));
            ConstructorInitializer();
        }
        #endregion
        #region ConstructorEtc
        /// <summary>
        /// Handles wrapping of DSP class items and wiring up of some
        /// wrapper events.
        /// </summary>
        private void ConstructorInitializer()
        {
            // Setup AGC
            _wAutomaticGainControl = new WAutomaticGainControl(_dsChannel.AGC);

            // Setup wFilters
            _wFilters = new ObservableCollection<WFilter>();
            // An empty Filter array gives an empty collection. Each index is narrowed to ushort
            // and passed, together with this wrapper, to the WFilter constructor.
            for (int i = 0; i < _dsChannel.Filter.Length; i++ )
            {
                _wFilters.Add( new WFilter(this, (ushort)i) );
            }

            // Setup wNoiseCancellation
            _wNoiseCancellation = new WNoiseCancellation(_dsChannel.NoiseCancellation);

            // Setup wGate
            _wGate = new WGate(_dsChannel.Gate);

            // Setup wLimiter
            _wLimiter = new WLimiter(_dsChannel.Limiter);

            // After this subscription, every change the data object reports is raised again by
            // this wrapper under the same property name.
            _dsChannel.PropertyChanged += new PropertyChangedEventHandler(_dsChannel_PropertyChanged);
            // On every constructor path GroupName starts as an empty string rather than null.
            GroupName = string.Empty;
        }

        /// <summary>
        /// Clear out hooks to allow GC to cleanup as needed
        /// </summary>
        public void Dispose()
        {
            // A newly created delegate compares equal by target and method, so removing it unhooks
            // the handler added in ConstructorInitializer. Only that one handler is removed here.
            _dsChannel.PropertyChanged -= new PropertyChangedEventHandler(_dsChannel_PropertyChanged);
        }

        /// <summary>
        /// Writes a WrapperObj element whose WrapperType and ObjectType attributes name the wrapper
        /// and the data type, with the data object's contents as a child. The XElement constructor
        /// reads ObjectType back to rebuild the data object.
        /// </summary>
        public XElement Serialize()
        {
            XElement wMicrophoneElement = new XElement("WrapperObj",
                                    new XAttribute("WrapperType", "WMicrophone"),
                                    new XAttribute("ObjectType", "IxteLix.CMicrophone"));
            wMicrophoneElement.Add(SerializeHelper.ClrObjToXElementHelper(_dsChannel));
            return wMicrophoneElement;
        }
        #endregion
        #region EventHandlers
        /// <summary>
        /// Raises the event again with this wrapper as sender, so bindings to the wrapper also see
        /// changes that were not made through it.
        /// </summary>
        void _dsChannel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }
        #endregion

        #region IWChannel Wrapped Props
        /// <summary>
        /// These properties hold no state of their own. Each getter and setter goes straight to the
        /// data object, and any change notification comes back through the forwarded event.
        /// </summary>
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
        public byte Mute
        {
            get { return _dsChannel.Mute; }
            set { _dsChannel.Mute = value; }
        }

        [UtahCmdLangAttribute(UtahCmdLangControl.PROP_EXP_RO)]
        public decimal GainMax
        {
            get { return _dsChannel.GainMax; }
            set { _dsChannel.GainMax = value; }
        }

        [UtahCmdLangAttribute(UtahCmdLangControl.PROP_EXP_RO)]
        public decimal GainMin
        {
            get { return _dsChannel.GainMin; }
            set { _dsChannel.GainMin = value; }
        }

        /// <summary>
        /// Get-only here. ClipboardFormatString also reads its VersionNumber.
        /// </summary>
        public CLocationID LocationID
        {
            get { return _dsChannel.LocationID; }
        }

        #endregion

        #region IWChannel Unwrapped Props
        /// <summary>
        /// If true, commands are sent to DSP to match property change
        /// </summary>
        public bool AllowSendingCommands { get; set; }

        /// <summary>
        /// GroupName, GroupID, EditMode and the other unwrapped values live only on the wrapper, so
        /// Serialize, which writes only the data object, does not save them.
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// Group ID is used to match this channel to its group gain/mute object.  The object
        /// in the DSP that controls the group will report its ID as this groupID value.
        /// </summary>
        public uint GroupID { get; set; }

        /// <summary>
        /// Returns the data structure for this object
        /// </summary>
        public CChannel DsObj
        {
            // Returns the live data object typed as its CChannel base. This is the same instance
            // that DsObject() returns.
            get { return _dsChannel; }
        }

        public EEditMode EditMode
        {
            get { return _editMode; }
            set { _editMode = value; }
        }

        public bool CanEditRuntime
        {
            get { return _canEditRuntime; }
            set
            {
                _canEditRuntime = value;
                // Setting this also pushes the value to the AGC wrapper, so its editability
                // follows the channel's. The getter returns only the stored field.
                WAutomaticGainControl.CanEditRuntime = value;
            }
        }

        public ICommandConsumer CommandConsumer
        {
            get { return _commandConsumer; }
            set { _commandConsumer = value; }
        }
        #endregion

        #region IWAutomaticGainControl
        public WAutomaticGainControl WAutomaticGainControl
        {
            get { return _wAutomaticGainControl; }
        }
        #endregion

        #region IHaveWFilters
        /// <summary>
        /// Built once with one WFilter per filter slot. Filter below returns the raw array from the
        /// data object instead.
        /// </summary>
        public ObservableCollection<WFilter> WFilters
        {
            get { return _wFilters; }
        }

        public IxteLix.CFilter[] Filter
        {
            get { return _dsChannel.Filter; }
        }
        #endregion

        #region IHaveWNoiseCancellation
        public WNoiseCancellation WNoiseCancellation
        {
            get { return _wNoiseCancellation; }
        }
        #endregion

        #region IHaveWGate
        public WGate WGate
        {
            get { return _wGate; }
        }
        #endregion

        #region IHaveWLimiter
        public WLimiter WLimiter
        {
            get { return _wLimiter; }
        }
        #endregion

        #region IWBasicMicrophone Wrapped Props
        /// <summary>
        /// These microphone settings are passed straight through to the data object, with no range
        /// checks in the wrapper.
        /// </summary>
        [DisplayName("Off_Attenuation")]
        public decimal OffAttenuation
        {
            get { return _dsChannel.OffAttenuation; }
            set { _dsChannel.OffAttenuation = value; }
        }

        [DisplayName("Decay_Rate")]
        public byte DecayRate
        {
            get { return _dsChannel.DecayRate; }
            set { _dsChannel.DecayRate = value; }
        }

        [DisplayName("Mixer_Selection")]
        public byte MixerSelection
        {
            get { return _dsChannel.MixerSelection; }
            set { _dsChannel.MixerSelection = value; }
        }

        [DisplayName("Ambient_Level")]
        public decimal AmbientLevel
        {
            get { return _dsChannel.AmbientLevel; }
            set { _dsChannel.AmbientLevel = value; }
        }

        [DisplayName("ReferenceSelectionChannel")]
        public byte ReferenceSelectionChannel
        {
            get { return _dsChannel.ReferenceSelectionChannel; }
            set { _dsChannel.ReferenceSelectionChannel = value; }
        }

        [DisplayName("ReferenceSelectionObject")]
        public byte ReferenceSelectionObject
        {
            get { return _dsChannel.ReferenceSelectionObject; }
            set { _dsChannel.ReferenceSelectionObject = value; }
        }

        /// <summary>
        /// The on/off flags below are bytes shown through EOnOff rather than bools, matching the
        /// data object's byte fields.
        /// </summary>
        [DisplayName("Non-Linear_Processing")]
        [DisplayType(typeof(EOnOff))]
        [UtahCmdLangAttribute(UtahCmdLangControl.PROP_ENA_BIT_RO)]
        public byte NonLinearProcessing
        {
            get { return _dsChannel.NonLinearProcessing; }
            set { _dsChannel.NonLinearProcessing = value; }
        }

        [DisplayName("Adaptive_Ambient_Enable")]
        [DisplayType(typeof(EOnOff))]
        [UtahCmdLangAttribute(UtahCmdLangControl.PROP_ENA_BIT_RO)]
        public byte AdaptiveAmbientEnable
        {
            get { return _dsChannel.AdaptiveAmbientEnable; }
            set { _dsChannel.AdaptiveAmbientEnable = value; }
        }

        [DisplayName("Chairman_Override_Enable")]
        [DisplayType(typeof(EOnOff))]
        [UtahCmdLangAttribute(UtahCmdLangControl.PROP_ENA_BIT_RO)]
        public byte ChairmanOverrideEnable
        {
            get { return _dsChannel.ChairmanOverrideEnable; }
            set { _dsChannel.ChairmanOverrideEnable = value; }
        }

        [DisplayName("Echo_Cancel_Enable")]
        [DisplayType(typeof(EOnOff))]
        [UtahCmdLangAttribute(UtahCmdLangControl.PROP_ENA_BIT_RO)]
        public byte EchoCancelEnable
        {
            get { return _dsChannel.EchoCancelEnable; }
            set { _dsChannel.EchoCancelEnable = value; }
        }

        [DisplayName("Phantom_Power_Enable")]
        [DisplayType(typeof(EOnOff))]
        [UtahCmdLangAttribute(UtahCmdLangControl.PROP_ENA_BIT_RO)]
        public byte PhantomPowerEnable
        {
            get { return _dsChannel.PhantomPowerEnable; }
            set { _dsChannel.PhantomPowerEnable = value; }
        }

        [DisplayName("Power_Amp_Adaptive_Mode_Enable")]
        [DisplayType(typeof(EOnOff))]
        [UtahCmdLangAttribute(UtahCmdLangControl.PROP_ENA_BIT_RO)]
        public byte PowerAmpAdaptiveModeEnable
        {
            get { return _dsChannel.PowerAmpAdaptiveModeEnable; }
            set { _dsChannel.PowerAmpAdaptiveModeEnable = value; }
        }

        [DisplayName("Push_To_Talk_Enable")]
        [DisplayType(typeof(EOnOff))]
        [UtahCmdLangAttribute(UtahCmdLangControl.PROP_ENA_BIT_RO)]
        public byte PushToTalkEnable
        {
            get { return _dsChannel.PushToTalkEnable; }
            set { _dsChannel.PushToTalkEnable = value; }
        }

        [DisplayName("Speech_Level_Enable")]
        [DisplayType(typeof(EOnOff))]
        [UtahCmdLangAttribute(UtahCmdLangControl.PROP_ENA_BIT_RO)]
        public byte SpeechLevelEnable
        {
            get { return _dsChannel.SpeechLevelEnable; }
            set { _dsChannel.SpeechLevelEnable = value; }
        }

        [DisplayName("Coarse_Gain")]
        public byte CoarseGain
        {
            get { return _dsChannel.CoarseGain; }
            set { _dsChannel.CoarseGain = value; }
        }

        [DisplayName("Push_To_Talk_Threshold")]
        public decimal PushToTalkThreshold
        {
            get { return _dsChannel.PushToTalkThreshold; }
            set { _dsChannel.PushToTalkThreshold = value; }
        }

        #endregion

        #region IWBasicMicrophone Unwrapped Props
        /// <summary>
        /// Each read of the getter fills a new payload struct from the data object. The setter
        /// passes false and true as the last two arguments, while this wrapper's SetPayloadData
        /// passes isCopy and false.
        /// </summary>
        public C1Packet.SPayload Payload
        {
            get { C1Packet.SPayload p; _dsChannel.GetPayloadData(out p); return p; }
            set { _dsChannel.SetPayloadData(value, false, true); }
        }
        #endregion

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is attached. Otherwise it raises the event with this
        /// wrapper as sender.
        /// </summary>
        protected void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        #region IHaveClipboard
        /// <summary>
        /// Copies the associated datastructure to clipboard
        /// </summary>
        public void CopyToClipboard()
        {
            // Takes the whole payload struct, which then goes onto the clipboard under a format
            // name for this data type and version.
            C1Packet.SPayload p;
            _dsChannel.GetPayloadData(out p);
            //http://social.msdn.microsoft.com/Forums/en-US/wpf/thread/de437f3c-f58d-4c98-a488-8c065724b10b
            Clipboard.SetData(ClipboardFormatString, p);
        }

        /// <summary>
        /// Copies content of clipboard into associated datastructure
        /// </summary>
        public void PasteFromClipboard()
        {
            //save off the name
            string name = _dsChannel.Name;
            //paste the saved copy
            var payloadCopy = Clipboard.GetData(ClipboardFormatString) as C1Packet.SPayload?;
            // Applying the payload would also overwrite the name, so the name read beforehand is
            // written back afterwards. If the clipboard holds no payload under this format,
            // payloadCopy is null and reading Value throws InvalidOperationException.
            _dsChannel.SetPayloadData(payloadCopy.Value, false, true);
            //restore the name
            _dsChannel.Name = name;
        }

        /// <summary>
        /// Checks only that data exists under this exact format, so payloads copied from another
        /// type name or another version number do not count.
        /// </summary>
        public bool CanPasteFromClipboard()
        {
            return Clipboard.ContainsData(ClipboardFormatString);
        }

        /// <summary>
        /// Constructs clipboard format string from Name of the object
        /// being wrapped.
        /// </summary>
        private string ClipboardFormatString
        {
            get
            {
                // Joins a resource prefix, the runtime type name, "_v" and the location's version
                // number. For example, type CMicrophone at version 2 gives the prefix followed by
                // CMicrophone_v2, so pasting works only between objects with the same type name
                // and version.
                return Resources.CB_FMT + _dsChannel.GetType().Name + "_v" + _dsChannel.LocationID.VersionNumber;
            }
        }
        #endregion

        public void DefaultChannel()
        {
            // Need to save off name since payload set will overwrite
            string savedName = _dsChannel.Name;
            // Resets the data object through SetDefaultValues and then writes back the name saved
            // before the reset, so only the name survives.
            _dsChannel.SetDefaultValues();
            _dsChannel.Name = savedName;
        }

        #region IWRmrCommand Implementation
        /// <summary>
        /// Returns the same instance as DsObj.
        /// </summary>
        public CChannel DsObject()
        {
            return _dsChannel;
        }

        public EDataType DSObjectType()
        {
            // This must match the wrapped type; WOutput returns OUTPUT_PROP_DATA.
            return EDataType.MICROPHONE_PROP_DATA;
        }

        public bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            // Forwards to the data object and returns its result unchanged.
            return _dsChannel.SetValue(locationid, propertyid, value);
        }

        /// <summary>
        /// Set the local cache and UPDATE the observers. 
        /// Now, this WILL create a new payload, which
        /// will get reported as a change to the message center.
        /// Isn't "set with notificaation" the same thing, by definition?
        /// </summary>
        /// <param name="payload"></param>
        /// <returns>true if changed</returns>
        public bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            // Passes false as the third argument, unlike the Payload setter and clipboard paste,
            // which pass true.
            return _dsChannel.SetPayloadData(payload, isCopy, false);
        }
        #endregion

        public void SetMeter(CMeter meter)
        {
            // nothing to do for input meters
        }

        public void SetAudioPresence(CAudioPresence audioPresence)
        {
            // nothing to do for input audio presence
        }
    }
}
