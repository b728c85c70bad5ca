/*
 * Wraps a CTelcoTransmit channel for binding, serialization and clipboard copy and paste. It also
 * keeps a second CTelcoTransmit, built from the first, as a runtime object. Property access,
 * payload access, serialization, clipboard transfer, SetValue and SetPayloadData all act on
 * _dsChannel. The runtime object is reached only through DsRemoveObj and through DefaultChannel,
 * which picks between the two objects from CanEditRuntime and EditMode. PropertyChanged events
 * from _dsChannel are re-raised with the same property name, while the runtime object's events are
 * not relayed. Each constructor sets _dsChannel, builds the runtime object from it, then calls
 * ConstructorInitializer.
 */
using IxteLix;
using static RmrProtocol.C1Packet;
using RoomRWrappers.Helper;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using RoomRWrappers.Interfaces;
using Common.Interfaces;
using Common.Attributes;

namespace RoomRWrappers
{
    /// <summary>
    /// TelcoTransmit
    /// </summary>
    [DisplayName(@"TelcoTransmit")]
    [RmrTypeMap(typeof(CTelcoTransmit))]
    public class WTelcoTransmit : IWChannel, INotifyPropertyChanged, IDisposable
    {
        #region Members

        /// <summary>
        /// The stored channel. Only the constructors assign it, and the event handler attached to
        /// it is the one Dispose detaches.
        /// </summary>
        private CTelcoTransmit _dsChannel;
        /// <summary>
        /// Built from _dsChannel in every constructor, so _dsChannel must be set first.
        /// DefaultChannel resets this object when runtime editing applies.
        /// </summary>
        private CTelcoTransmit _dsRuntimeObj;
        bool _isConnected;
        private EEditMode _editMode;
        private bool _canEditRuntime;
        private ICommandConsumer _commandConsumer;

        #endregion
        #region Constructors

        public WTelcoTransmit()
        {
            _dsChannel = new CTelcoTransmit();
            _dsRuntimeObj = new CTelcoTransmit(_dsChannel);
            ConstructorInitializer();
        }

        /// <summary>
        /// Uses the given channel as the stored object and builds the runtime object from it.
        /// </summary>
        public WTelcoTransmit(CTelcoTransmit cTelcoTransmit)
        {
            _dsChannel = cTelcoTransmit;
            _dsRuntimeObj = new CTelcoTransmit(_dsChannel);
            ConstructorInitializer();
        }

        public WTelcoTransmit(XElement wTelcoTransmitElement)
        {
            // The ObjectType attribute, as written by Serialize, names the type to create. The
            // cast throws InvalidCastException if the helper returns another type, and a missing
            // attribute passes null to the helper.
            _dsChannel = (CTelcoTransmit)wTelcoTransmitElement.XElementToCChannelHelper((string)wTelcoTransmitElement.Attribute("ObjectType"));
            _dsRuntimeObj = new CTelcoTransmit(_dsChannel);
            ConstructorInitializer();
        }

        /// <summary>
        /// GroupName starts as an empty string rather than null. Only _dsChannel gets a handler, so
        /// changes made to the runtime object raise no PropertyChanged on this wrapper.
        /// </summary>
        private void ConstructorInitializer()
        {
            _dsChannel.PropertyChanged += _dsChannel_PropertyChanged;
            GroupName = string.Empty;
        }

        #endregion
        #region IDisposable Members
        /// <summary>
        /// dispose
        /// </summary>
        public void Dispose()
        {
            // Removing the handler drops the reference the channel's event holds to this wrapper,
            // so the wrapper stops relaying changes after Dispose.
            _dsChannel.PropertyChanged -= _dsChannel_PropertyChanged;
        }

        #endregion

        #region CParam and CChannel Properties

        /// <summary>
        /// Relays the change with this wrapper as sender and the property name unchanged, so names
        /// match the wrapper's own properties.
        /// </summary>
        private void _dsChannel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        [DisplayName(@"ID")]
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
        [DisplayType(typeof(Enumerations.EOnOff))]
        public byte Mute
        {
            get { return _dsChannel.Mute; }
            set { _dsChannel.Mute = value; }
        }

        [UtahCmdLangAttribute(Common.Attributes.UtahCmdLangControl.NumericUpDown)]
        public decimal GainMax
        {
            get { return _dsChannel.GainMax; }
            set { _dsChannel.GainMax = value; }
        }

        [UtahCmdLangAttribute(Common.Attributes.UtahCmdLangControl.NumericUpDown)]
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

        public CChannel DsObj
        {
            get
            {
                return _dsChannel;
            }
        }

        /// <summary>
        /// Returns the runtime object, which DsObj and DsObject do not expose.
        /// </summary>
        public CChannel DsRemoveObj
        {
            get
            {
                return _dsRuntimeObj;
            }
        }

        public bool IsConnected
        {
            get { return _isConnected; }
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

        #endregion
        #region COutput Properties

        [DisplayName("Number_Open_Mics_Enable")]
        [DisplayType(typeof(Enumerations.EOnOff))]
        [UtahCmdLangAttribute(Common.Attributes.UtahCmdLangControl.CheckBox)]
        public byte NumberOpenMicsEnable
        {
            get { return _dsChannel.NumberOpenMicsEnable; }
            set { _dsChannel.NumberOpenMicsEnable = value; }
        }

        #endregion

        #region Payload

        public SPayload Payload
        {
            get
            {
                // Reads a snapshot of the stored channel's data. The new SPayload is overwritten
                // through the out parameter.
                SPayload payload = new SPayload();
                _dsChannel.GetPayloadData(out payload);
                return payload;
            }
            // Passes true as the third argument, unlike SetPayloadData below, which passes false.
            set { _dsChannel.SetPayloadData(value, false, true); }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Serialize
        /// </summary>
        public XElement Serialize()
        {
            // create a WrapperObj that contains the wrapped obj and the wrapper obj type
            var wrapperObj = new XElement("WrapperObj",
                                          new XAttribute("WrapperType", @"WTelcoTransmit"),
                                          new XAttribute("ObjectType", "IxteLix.CTelcoTransmit"));

            // add the CTelcoTransmit element
            wrapperObj.Add(_dsChannel.ClrObjToXElementHelper());

            // The ObjectType attribute written here is the value the XElement constructor reads
            // back to recreate the channel.
            return wrapperObj;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        #region Clipboard

        /// <summary>
        /// Copies the TelcoTransmit Data and name to the Clipboard.
        /// </summary>
        public void CopyToClipboard()
        {
            // The payload is stored under a format that includes the channel type and version.
            // Only a channel that produces the same format string will accept it in
            // CanPasteFromClipboard.
            SPayload payload;
            _dsChannel.GetPayloadData(out payload);

            // Call the Clipboard.SetData method and pass in a format string and the payload.
            Clipboard.SetData(ClipboardFormatString, payload);
        }
        /// <summary>
        /// Pastes the TelcoTransmit Data from the clipboard.  
        /// </summary>
        public void PasteFromClipboard()
        {
            // Save the name
            var dsChannelName = _dsChannel.Name;

            // Retrieve the payload on the clipboard, and cast it to an SPayload
            SPayload? payload = Clipboard.GetData(ClipboardFormatString) as SPayload?;
              
            // payload.Value requires the clipboard to hold an SPayload under this format, and
            // CanPasteFromClipboard tests for that format. The pasted payload may carry another
            // channel's name, which the next step overwrites.
            var setOk = _dsChannel.SetPayloadData(payload.Value, false, true);

            // Restore the name
            _dsChannel.Name = dsChannelName;
        }
        /// <summary>
        /// Verifies that the clipboard contains TelcoTransmit data.
        /// </summary>
        /// <returns>true, if clipboard has TelcoTransmit data, false otherwise</returns>
        public bool CanPasteFromClipboard()
        {
            // Matches only data copied from a channel whose type name and location version number
            // give the same format string.
            return Clipboard.ContainsData(ClipboardFormatString);
        }

        #endregion
        #region IWChannel interface

        private string ClipboardFormatString
        {
            get
            {
                // Joins the CB_FMT resource, the runtime type name and the version number. For
                // example, a CTelcoTransmit at version 2 yields CB_FMT followed by
                // CTelcoTransmit_v2, which a CTelcoReceive or a version 3 channel will not match.
                return Properties.Resources.CB_FMT + _dsChannel.GetType().Name
                    + "_v" + _dsChannel.LocationID.VersionNumber.ToString();
            }
        }

        public void DefaultChannel()
        {
            // Defaults go to the runtime object only when runtime editing is allowed and the edit
            // mode is not Normal. Otherwise the stored channel is reset.
            if (CanEditRuntime && (EditMode != EEditMode.Normal))
            {
                // Example: with CanEditRuntime true and EditMode other than Normal, only the
                // runtime object is reset, and DsObj and DsObject still return the unchanged
                // stored channel. Its Name is kept across the reset.
                var dsRuntimeChannelName = _dsRuntimeObj.Name;
                _dsRuntimeObj.SetDefaultValues();
                _dsRuntimeObj.Name = dsRuntimeChannelName;

            }
            else
            {
                // Keeps the stored channel's Name across the reset.
                var dsChannelName = _dsChannel.Name;
                _dsChannel.SetDefaultValues();
                _dsChannel.Name = dsChannelName;
            }
        }

        public CChannel DsObject()
        {
            return _dsChannel;
        }

        public IxteLix.Constants.EDataType DSObjectType()
        {
            // Always the transmit data type, whatever the channel's state or edit mode.
            return IxteLix.Constants.EDataType.TELCO_TX_PROP_DATA;
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <param name="value">The value.</param>
        /// <returns>true if working, false otherwise</returns>
        public bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            return _dsChannel.SetValue(locationid, propertyid, value);
        }

        /// <summary>
        /// Sets the payload data.
        /// </summary>
        /// <param name="payload">The payload.</param>
        /// <param name="isCopy">if set to <c>true</c> [is copy].</param>
        public bool SetPayloadData(SPayload payload, bool isCopy = false)
        {
            // Acts on the stored channel even in runtime edit mode. It passes isCopy through with
            // false as the third argument, unlike the Payload setter and PasteFromClipboard.
            return _dsChannel.SetPayloadData(payload, isCopy, false);
        }

        /// <summary>
        /// Meter values are not used by this wrapper.
        /// </summary>
        public void SetMeter(CMeter meter)
        {
        }

        /// <summary>
        /// Audio presence values are not used by this wrapper.
        /// </summary>
        public void SetAudioPresence(CAudioPresence audioPresence)
        {
        }

        #endregion

        #endregion

    }
}
