/*
 * Exposes a CTelcoReceive channel object through a wrapper that the rest of the program can bind
 * to, serialize, and copy or paste through the clipboard. Every channel property read or written
 * here goes straight to the wrapped _dsChannel. Each PropertyChanged event the channel raises is
 * re-raised by the wrapper with the same property name, so listeners bound to the wrapper see
 * changes made on the channel. Clipboard paste and DefaultChannel replace the channel's data but
 * put its previous Name back. The constructors must set _dsChannel before ConstructorInitializer
 * runs, and Dispose detaches the handler that initializer attached.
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
    /// TelcoReceive
    /// </summary>
    [DisplayName(@"TelcoReceive")]
    [RmrTypeMap(typeof(CTelcoReceive))]
    public class WTelcoReceive : IWChannel, INotifyPropertyChanged, IDisposable, IHaveWNoiseCancellation
    {
        #region Members

        /// <summary>
        /// The wrapped channel. Only the constructors assign it, so the handler attached in
        /// ConstructorInitializer is on the same object that Dispose detaches from.
        /// </summary>
        private CTelcoReceive _dsChannel;
        private EEditMode _editMode;
        private bool _canEditRuntime;
        private ICommandConsumer _commandConsumer;
        /// <summary>
        /// Built once during construction from the object the channel's NoiseCancellation returned
        /// at that moment, and not rebuilt afterwards.
        /// </summary>
        private WNoiseCancellation _wNoiseCancellation;

        #endregion
        #region Constructors

        public WTelcoReceive()
        {
            _dsChannel = new CTelcoReceive();
            ConstructorInitializer();
        }

        /// <summary>
        /// Wraps an existing channel instead of creating one, so changes made through this wrapper
        /// and through other holders of cTelcoReceive reach the same object.
        /// </summary>
        public WTelcoReceive(CTelcoReceive cTelcoReceive)
        {
            _dsChannel = cTelcoReceive;
            ConstructorInitializer();
        }

        /// <summary>
        /// Rebuilds the channel from XML. The ObjectType attribute, as written by Serialize, names
        /// the type to create. The result is cast to CTelcoReceive, which throws
        /// InvalidCastException if the helper returns another type. A missing attribute passes null
        /// to the helper.
        /// </summary>
        public WTelcoReceive(XElement wTelcoReceiveElement)
        {
            _dsChannel = (CTelcoReceive)wTelcoReceiveElement.XElementToCChannelHelper((string)wTelcoReceiveElement.Attribute("ObjectType"));
            ConstructorInitializer();
        }

        /// <summary>
        /// Must run after _dsChannel is set, because both steps dereference it. GroupName starts as
        /// an empty string rather than null.
        /// </summary>
        private void ConstructorInitializer()
        {
            _wNoiseCancellation = new WNoiseCancellation(_dsChannel.NoiseCancellation);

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
        /// Relays the channel's change with this wrapper as sender and the property name unchanged.
        /// Names such as Gain or Mute therefore match the wrapper's own properties.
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

        public WNoiseCancellation WNoiseCancellation
        {
            get { return _wNoiseCancellation; }
        }

        #endregion
        #region CTelcoReceive Properties

        [DisplayName("Clear_Effect_Enable")]
        [DisplayType(typeof(Enumerations.EOnOff))]
        public byte ClearEffectEnable
        {
            get { return _dsChannel.ClearEffectEnable; }
            set { _dsChannel.ClearEffectEnable = value; }
        }

        [DisplayName("Telco_Level_Control_Enable")]
        [DisplayType(typeof(Enumerations.EOnOff))]
        [UtahCmdLangAttribute(Common.Attributes.UtahCmdLangControl.CheckBox)]
        public byte TelcoLevelControlEnable
        {
            get { return _dsChannel.TelcoLevelControlEnable; }
            set { _dsChannel.TelcoLevelControlEnable = value; }
        }

        #endregion

        #region Payload

        public SPayload Payload
        {
            get
            {
                // Reads a snapshot of the channel's data. The new SPayload is overwritten through
                // the out parameter.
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
                                          new XAttribute("WrapperType", @"WTelcoReceive"),
                                          new XAttribute("ObjectType", "IxteLix.CTelcoReceive"));

            // add the CTelcoReceive element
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
        /// Copies the TelcoReceive Data and name to the Clipboard.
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
        /// Pastes the TelcoReceive Data from the clipboard.  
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
        /// Verifies that the clipboard contains TelcoReceive data.
        /// </summary>
        /// <returns>true, if clipboard has TelcoReceive data, false otherwise</returns>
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
                // example, a CTelcoReceive at version 2 yields CB_FMT followed by
                // CTelcoReceive_v2, which a CTelcoTransmit or a version 3 channel will not match.
                return Properties.Resources.CB_FMT + _dsChannel.GetType().Name
                    + "_v" + _dsChannel.LocationID.VersionNumber.ToString();
            }
        }

        /// <summary>
        /// Resets the channel to its defaults but keeps its current Name by saving it first and
        /// assigning it back.
        /// </summary>
        public void DefaultChannel()
        {
            var dsChannelName = _dsChannel.Name;
            _dsChannel.SetDefaultValues();
            _dsChannel.Name = dsChannelName;
        }

        public CChannel DsObject()
        {
            return _dsChannel;
        }

        public IxteLix.Constants.EDataType DSObjectType()
        {
            // Always the receive data type, whatever the channel's state.
            return IxteLix.Constants.EDataType.TELCO_RX_PROP_DATA;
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
            // Passes isCopy through with false as the third argument, unlike the Payload setter
            // and PasteFromClipboard, which pass false and true.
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
