/*
 * Wraps a CFader channel for the UI, forwarding gain, mute, range and name to it and re-raising
 * its property changes as the wrapper's own. A wrapper can start with CFader defaults, around an
 * existing CFader, or from an XML element of the shape Serialize writes, so a fader can be saved
 * and rebuilt. State also moves as a C1Packet.SPayload through the Payload property,
 * SetPayloadData and the clipboard, where copy and paste are matched by type name and version.
 * Resetting to defaults and pasting both keep the current Name.
 */
using Common;
using Common.Attributes;
using Common.Interfaces;

using IxteLix;
using IxteLix.Constants;

using RoomRWrappers.Enumerations;
using RoomRWrappers.Helper;
using RoomRWrappers.Interfaces;
using RoomRWrappers.Properties;

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Xml.Linq;

namespace RoomRWrappers
{
    [DisplayName("Fader")]
    [RmrTypeMap(typeof(CFader))]
    public class WFader : IWChannel
    {
        #region Fields
        /// <summary>
        /// The wrapped channel; it is not replaced after construction, so the subscription made in
        /// ConstructorInitializer stays on the same object until Dispose.
        /// </summary>
        CFader _dsChannel;
        EEditMode _editMode;
        bool _canEditRuntime;
        ICommandConsumer _commandConsumer = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public WFader()
        {
            _dsChannel = new CFader();

            ConstructorInitializer();
        }

        public WFader(CFader cFader)
        {
            _dsChannel = cFader;

            ConstructorInitializer();
        }

        public WFader(XElement wFaderElement)
        {
            // The ObjectType attribute names the data type to rebuild, and Serialize writes
            // "IxteLix.CFader" there. The result is cast to CFader, so an element describing
            // another type throws InvalidCastException.
            _dsChannel = (CFader)SerializeHelper.XElementToCChannelHelper(wFaderElement, (string)wFaderElement.Attribute("ObjectType"));

            ConstructorInitializer();
        }

        private void ConstructorInitializer()
        {
            _dsChannel.PropertyChanged += new PropertyChangedEventHandler(_dsChannel_PropertyChanged);
            // Every constructor calls this, so GroupName starts as an empty string rather than
            // null on every construction path.
            GroupName = string.Empty;
        }
        #endregion

        public void Dispose()
        {
            _dsChannel.PropertyChanged -= new PropertyChangedEventHandler(_dsChannel_PropertyChanged);
        }

        void _dsChannel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        #region Properties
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
        [UtahCmdLang(UtahCmdLangControl.ToggleButton)]
        public byte Mute
        {
            get { return _dsChannel.Mute; }
            set { _dsChannel.Mute = value; }
        }

        [UtahCmdLang(UtahCmdLangControl.TextBox)]
        public decimal GainMax
        {
            get { return _dsChannel.GainMax; }
            set { _dsChannel.GainMax = value; }
        }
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
        public bool AllowSendingCommands { get; set; }
        public string GroupName { get; set; }
        public uint GroupID { get; set; }
        /// <summary>
        /// Returns the same object as DsObject(), typed as the CChannel base.
        /// </summary>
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
            get 
            {
                C1Packet.SPayload tmpPayload = new C1Packet.SPayload();
                _dsChannel.GetPayloadData(out tmpPayload);
                return tmpPayload;
            }
            set
            {
                // Writes pass the flags false and true, while SetPayloadData below passes the
                // caller's isCopy and false.
                this._dsChannel.SetPayloadData(value, false, true);
            }
        }
        #endregion

        #region Serialization
        public XElement Serialize()
        {
            // The wrapper element carries the WrapperType and ObjectType attributes, and the child
            // built from the channel holds its data; the XElement constructor reads ObjectType
            // back from this element.
            XElement XEmyWFader = new XElement("WrapperObj",
                new XAttribute("WrapperType", "WFader"),
                new XAttribute("ObjectType", "IxteLix.CFader")
                );

            XEmyWFader.Add(SerializeHelper.ClrObjToXElementHelper(_dsChannel));

            return XEmyWFader;
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        #region Clipboard
        public void CopyToClipboard()
        {
            C1Packet.SPayload payload = new C1Packet.SPayload();

            this._dsChannel.GetPayloadData(out payload);

            Clipboard.SetData(ClipboardFormatString, payload);
        }
        public void PasteFromClipboard()
        {
            // we want to keep the name of the pasted item - so we preserve it for a second
            string name = _dsChannel.Name;

            C1Packet.SPayload? payload = Clipboard.GetData(ClipboardFormatString) as C1Packet.SPayload?;

            // If the clipboard holds no data in this format, the nullable is empty and the cast
            // throws InvalidOperationException, so check CanPasteFromClipboard first.
            _dsChannel.SetPayloadData((C1Packet.SPayload)payload, false, true);

            // Writing the saved name back means a pasted fader keeps its own label. For example,
            // copying "Lobby" onto "Stage" leaves the name "Stage" with the copied payload's other
            // values.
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
                // The version part keeps payloads from different location versions apart: a fader
                // at version 1 will not find data copied from one at version 2, because the format
                // strings differ.
                return Resources.CB_FMT + _dsChannel.GetType().Name + "_v" + _dsChannel.LocationID.VersionNumber.ToString();
            }
        }
        #endregion

        #region IChannel_Methods and Properties

        public void DefaultChannel()
        {
            string name = _dsChannel.Name;
            // SetDefaultValues resets the channel in place, and the saved name is written back
            // afterwards so only the settings change.
            _dsChannel.SetDefaultValues();
            _dsChannel.Name = name;
        }

        public CChannel DsObject()
        {
            return this._dsChannel;
        }
        public EDataType DSObjectType()
        {
            return EDataType.FADER_PROP_DATA;
        }

        public bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            // Passes the location, property id and value to the channel unchanged and returns its
            // result.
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

        #endregion
    }
}
