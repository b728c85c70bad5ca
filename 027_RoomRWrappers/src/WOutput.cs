using System;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.ComponentModel;
using Common.Attributes;
using Common.Interfaces;
using RoomRWrappers.Interfaces;
using RoomRWrappers.Helper;
using RoomRWrappers.Enumerations;
using RoomRWrappers.Properties;
using IxteLix;
using IxteLix.Constants;

namespace RoomRWrappers
{
    /// <summary>
    /// Wrapper for output data structure
    /// </summary>
    [DisplayName("Output")]
    [RmrTypeMap(typeof(COutput))]
    public class WOutput : IWChannel, INotifyPropertyChanged, IDisposable
    {
        // DSP CLASS DATA
        private COutput _dsChannel;
        private EEditMode _editMode;
        private bool _canEditRuntime;
        private ICommandConsumer _commandConsumer;

        #region Constructors
        /// <summary>
        /// Constructor to create new data structure object.
        /// Generally used for SetDefaults()
        /// </summary>
        public WOutput()
        {
            // The new COutput starts with that type's own initial values.
            _dsChannel = new COutput();
            ConstructorInitializer();
        }


        /// <summary>
        /// Constructor to wrap existing IxteLix.COutput class.
        /// </summary>
        /// <param name="cOutput"></param>
        public WOutput(COutput cOutput)
        {
            // The caller's COutput is wrapped by reference, so changes are shared with it.
            _dsChannel = cOutput;
            ConstructorInitializer();
        }

        /// <summary>
        /// Constructor to wrap new WOutput using file saved from previous
        /// object constructed object.  Typically created using 
        /// <see cref="Serialize">Serialize</see>
        /// </summary>
        /// <param name="wOutputElement"></param>
        public WOutput(XElement wOutputElement)
        {
            // ObjectType must name COutput, as Serialize writes it. Any other type fails the
            // explicit cast.
            _dsChannel = (COutput)SerializeHelper.XElementToCChannelHelper(wOutputElement, (string)wOutputElement.Attribute("ObjectType"));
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
            // There are no sub-wrappers for outputs; this subscription is the only wiring.
            _dsChannel.PropertyChanged += new PropertyChangedEventHandler(_dsChannel_PropertyChanged);
            GroupName = string.Empty;
        }

        /// <summary>
        /// Clear out hooks to allow GC to cleanup as needed
        /// </summary>
        public void Dispose()
        {
            // A new delegate with the same target and method compares equal, so this removes the
            // handler added above.
            _dsChannel.PropertyChanged -= new PropertyChangedEventHandler(_dsChannel_PropertyChanged);
        }

        /// <summary>
        /// This object is not serialized so much as saved to XML
        /// using nested ClrObjToXElementHelper calls
        /// </summary>
        /// <returns></returns>
        public XElement Serialize()
        {
            // The WrapperType and ObjectType strings must match what the XElement constructor
            // expects.
            XElement wOutputElement = new XElement("WrapperObj",
                                    new XAttribute("WrapperType", "WOutput"),
                                    new XAttribute("ObjectType", "IxteLix.COutput"));
            wOutputElement.Add(SerializeHelper.ClrObjToXElementHelper(_dsChannel));
            return wOutputElement;
        }
        #endregion

        #region EventHandlers
        void _dsChannel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "EditMode")
            {
                // An empty property name tells WPF bindings that all properties changed. An
                // EditMode change therefore refreshes everything, not just one property.
                RaisePropertyChanged(string.Empty);
                return;
            }
            RaisePropertyChanged(e.PropertyName);
        }
        #endregion

        #region IWChannel Wrapped Props

        [DisplayName("ID")]
        public uint ID
        {
            // Setters raise nothing themselves; the notification comes back from _dsChannel.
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
        [UtahCmdLangAttribute(UtahCmdLangControl.PROP_ENA_BIT_RO)]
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
        /// LocationID has no setter and supplies the version in ClipboardFormatString.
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

        public string GroupName { get; set; }

        /// <summary>
        /// Group ID is used to match this channel to its group gain/mute object.  The object
        /// in the DSP that controls the group will report its ID as this groupID value.
        /// </summary>
        public uint GroupID { get; set; }

        public CChannel DsObj
        {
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
            // Unlike WMicrophone, there are no sub-wrappers to pass this flag to.
            set { _canEditRuntime = value; }
        }

        public ICommandConsumer CommandConsumer
        {
            get { return _commandConsumer; }
            set { _commandConsumer = value; }
        }
        #endregion

        #region WOutput Wrapped Properties
        [DisplayType(typeof(EOnOff))]
        [UtahCmdLangAttribute(UtahCmdLangControl.PROP_ENA_BIT_RO)]
        public byte NumberOpenMicsEnable
        {
            get { return _dsChannel.NumberOpenMicsEnable; }
            set { _dsChannel.NumberOpenMicsEnable = value; }
        }
        #endregion
        #region WBasicOutput Unwrapped
        public C1Packet.SPayload Payload
        {
            // The getter returns a copy of the SPayload value type. Assign the whole payload back
            // to apply changes.
            get { C1Packet.SPayload p; _dsChannel.GetPayloadData(out p); return p; }
            // Passes true as the third argument, unlike SetPayloadData, which passes false.
            set { _dsChannel.SetPayloadData(value, false, true); }
        }
        #endregion

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        #region IHaveClipboard
        public void CopyToClipboard()
        {
            C1Packet.SPayload p;
            _dsChannel.GetPayloadData(out p);
            //http://social.msdn.microsoft.com/Forums/en-US/wpf/thread/de437f3c-f58d-4c98-a488-8c065724b10b
            Clipboard.SetData(ClipboardFormatString, p);
        }

        public void PasteFromClipboard()
        {
            //paste the saved copy
            var payloadCopy = Clipboard.GetData(ClipboardFormatString) as C1Packet.SPayload?;
            //save off the name
            string name = _dsChannel.Name;
            // With no data in this format, .Value throws InvalidOperationException, so check
            // CanPasteFromClipboard first. Reading the clipboard before saving the name is
            // harmless, because only SetPayloadData changes the name.
            _dsChannel.SetPayloadData(payloadCopy.Value, false, true);
            //restore the name
            _dsChannel.Name = name;
        }

        public bool CanPasteFromClipboard()
        {
            return Clipboard.ContainsData(ClipboardFormatString);
        }

        private string ClipboardFormatString
        {
            get
            {
                // An output's format differs from a microphone's by type name, so
                // CanPasteFromClipboard rejects microphone data here.
                return Resources.CB_FMT + _dsChannel.GetType().Name + "_v" + _dsChannel.LocationID.VersionNumber;
            }
        }
        #endregion

        public void DefaultChannel()
        {
            // Need to save off name since payload set will overwrite
            string savedName = _dsChannel.Name;
            // SetDefaultValues replaces the name too, hence the save and restore around it.
            _dsChannel.SetDefaultValues();
            _dsChannel.Name = savedName;
        }

        #region IWRmrCommand Implementation
        public CChannel DsObject()
        {
            return _dsChannel;
        }
        public EDataType DSObjectType()
        {
            // This must match the wrapped type; WMicrophone returns MICROPHONE_PROP_DATA.
            return EDataType.OUTPUT_PROP_DATA;
        }

        public bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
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
            // Passes false as the third argument, where the Payload setter and paste pass true.
            return _dsChannel.SetPayloadData(payload, isCopy, false);
        }
        #endregion

        /// <summary>
        /// Kept only to satisfy the interface; output meter and audio presence data are ignored.
        /// </summary>
        public void SetMeter(CMeter meter)
        {
            // nothing to do for output meters
        }

        public void SetAudioPresence(CAudioPresence audioPresence)
        {
            // nothing to do for output audio presence
        }
    }
}
