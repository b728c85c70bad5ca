using System;
using System.ComponentModel;
using System.Xml.Linq;
using System.Windows;
using Common.Interfaces;
using IxteLix;
using IxteLix.Constants;
using RoomRWrappers.Interfaces;
using RoomRWrappers.Helper;

namespace RoomRWrappers
{
    /// <summary>
    /// Wrapper for the beamforming microphone data structure; it holds only the channel settings.
    /// </summary>
    [DisplayName("BeamFormingMicrophone")]
    [RmrTypeMap(typeof(CBeamFormingMicrophone))]
    public class WBeamFormingMicrophone : IWChannel, INotifyPropertyChanged, IDisposable
    {
        private CBeamFormingMicrophone _dsChannel;
        private EEditMode _editMode;
        private bool _canEditRuntime;
        private ICommandConsumer _commandConsumer;

        #region Constructors
        /// <summary>
        /// Wraps a new data structure object, with that type's own initial values.
        /// </summary>
        public WBeamFormingMicrophone()
        {
            _dsChannel = new CBeamFormingMicrophone();
            ConstructorInitializer();
        }

        public WBeamFormingMicrophone(CBeamFormingMicrophone cBeamFormingMicrophone)
        {
            _dsChannel = cBeamFormingMicrophone;
            ConstructorInitializer();
        }

        public WBeamFormingMicrophone(XElement wBeamFormingMicrophoneElement)
        {
            _dsChannel = (CBeamFormingMicrophone)SerializeHelper.XElementToCChannelHelper(wBeamFormingMicrophoneElement, (string)wBeamFormingMicrophoneElement.Attribute("ObjectType"));
            ConstructorInitializer();
        }

        private void ConstructorInitializer()
        {
            _dsChannel.PropertyChanged += new PropertyChangedEventHandler(_dsChannel_PropertyChanged);
            GroupName = string.Empty;
        }

        public void Dispose()
        {
            _dsChannel.PropertyChanged -= new PropertyChangedEventHandler(_dsChannel_PropertyChanged);
        }

        public XElement Serialize()
        {
            XElement element = new XElement("WrapperObj",
                                    new XAttribute("WrapperType", "WBeamFormingMicrophone"),
                                    new XAttribute("ObjectType", "IxteLix.CBeamFormingMicrophone"));
            element.Add(SerializeHelper.ClrObjToXElementHelper(_dsChannel));
            return element;
        }
        #endregion

        void _dsChannel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        #region IWChannel Wrapped Props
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
        public byte Mute
        {
            get { return _dsChannel.Mute; }
            set { _dsChannel.Mute = value; }
        }

        public decimal GainMax
        {
            get { return _dsChannel.GainMax; }
            set { _dsChannel.GainMax = value; }
        }

        public decimal GainMin
        {
            get { return _dsChannel.GainMin; }
            set { _dsChannel.GainMin = value; }
        }

        public CLocationID LocationID
        {
            get { return _dsChannel.LocationID; }
        }
        #endregion

        #region IWChannel Unwrapped Props
        public bool AllowSendingCommands { get; set; }

        public string GroupName { get; set; }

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
            set { _canEditRuntime = value; }
        }

        public ICommandConsumer CommandConsumer
        {
            get { return _commandConsumer; }
            set { _commandConsumer = value; }
        }

        public C1Packet.SPayload Payload
        {
            get { C1Packet.SPayload p; _dsChannel.GetPayloadData(out p); return p; }
            set { _dsChannel.SetPayloadData(value, false, true); }
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #region IHaveClipboard
        public void CopyToClipboard()
        {
            C1Packet.SPayload p;
            _dsChannel.GetPayloadData(out p);
            Clipboard.SetData(ClipboardFormatString, p);
        }

        public void PasteFromClipboard()
        {
            string name = _dsChannel.Name;
            var payloadCopy = Clipboard.GetData(ClipboardFormatString) as C1Packet.SPayload?;
            _dsChannel.SetPayloadData(payloadCopy.Value, false, true);
            _dsChannel.Name = name;
        }

        public bool CanPasteFromClipboard()
        {
            return Clipboard.ContainsData(ClipboardFormatString);
        }

        // 027's CB_FMT prefix ("RoomRWrappers_") + type name + "_v" + version, as the other wrappers build it.
        private string ClipboardFormatString
        {
            get { return "RoomRWrappers_" + _dsChannel.GetType().Name + "_v" + _dsChannel.LocationID.VersionNumber; }
        }
        #endregion

        public void DefaultChannel()
        {
            string savedName = _dsChannel.Name;
            _dsChannel.SetDefaultValues();
            _dsChannel.Name = savedName;
        }

        public CChannel DsObject()
        {
            return _dsChannel;
        }

        public EDataType DSObjectType()
        {
            return EDataType.BEAM_FORMING_MICROPHONE_PROP_DATA;
        }

        public bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            return _dsChannel.SetValue(locationid, propertyid, value);
        }

        public bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            return _dsChannel.SetPayloadData(payload, isCopy, false);
        }

        public void SetMeter(CMeter meter)
        {
        }

        public void SetAudioPresence(CAudioPresence audioPresence)
        {
        }
    }
}
