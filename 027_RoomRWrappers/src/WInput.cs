using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using CommMgr.Interfaces;
using Common.Interfaces;
using IxteLix;
using static RmrProtocol.C1Packet;
using IxteLix.Constants;
using RoomRWrappers.Helper;
using RoomRWrappers.Enumerations;
using RoomRWrappers.Interfaces;
using RoomRWrappers.Properties;
using Common.Attributes;

namespace RoomRWrappers
{ 
    /// <summary>
    ///CHANnel
    ///
    ///. Gain
    ///. GainMax
    ///. GainMin
    ///. ID
    ///. Mute (Custom)
    ///. Name
    ///
    ///. Selectable properties:
    ///     . Name
    ///     . Mute (Custom)
    /// </summary>
    [RmrTypeMap(typeof(CInput))]
    [DisplayName("Line_Input")]
    public class WInput : IWChannel, 
                          IHaveWAutomaticGainControl
    {
        #region Fields

        /// <summary>
        /// This wrapper is created once, over the model's AGC object, in ConstructorInitializer.
        /// </summary>
        private WAutomaticGainControl _wAutomaticGainControl;

        private CInput _dsChannel;
        
        private EEditMode _editMode;
        private bool _canEditRuntime = false;
        private ICommandConsumer _commandConsumer;

        #endregion Fields


        #region Constructors

        public WInput()
        {
            _dsChannel = new CInput();
            ConstructorInitializer();    
        }

        public WInput(CInput cInput)
        {
            _dsChannel = cInput;
            ConstructorInitializer();    
        }

        /// <summary>
        /// This constructor will be used by the Deserialize fucntion which uses an XElement
        /// 
        /// </summary>
        public WInput(XElement wInputElement)
        {
            // The model type is taken from the element's ObjectType attribute, which Serialize
            // writes as typeof(CInput).FullName.
            _dsChannel = (CInput)SerializeHelper.XElementToCChannelHelper(
                                        wInputElement,
                                        (string)wInputElement.Attribute("ObjectType"));

            ConstructorInitializer();
        }

        /// <summary>
        /// Shared by all constructors. It must run after _dsChannel is set, because it reads the
        /// model's AGC and subscribes to the model.
        /// </summary>
        private void ConstructorInitializer()
        {
            _wAutomaticGainControl = new WAutomaticGainControl(_dsChannel.AGC);
            _dsChannel.PropertyChanged += new PropertyChangedEventHandler(_dsChannel_PropertyChanged);

            // GroupName starts as an empty string rather than null.
            GroupName = string.Empty;
        }

        #endregion Constructors


        /// <summary>
        /// The IDisposable interface is not expected to be used by the BindingContext.
        /// This has been implemented for a possible future (new Interface/Class) or to just clean-up on terminate.
        /// 
        /// RRStudio's InputControl manages the BindingContext to ensure that a transition from an
        /// IWChannel bound thing to nothing (no bindings) will results in the bindings to be cleared from
        /// the BindingContext in preparation (?release the pointer / reference) for the bindings to go away.
        /// </summary>
        public void Dispose()
        {
            // Only the model subscription is removed. The AGC wrapper is left untouched.
            _dsChannel.PropertyChanged -= _dsChannel_PropertyChanged;
        }

        #region Controller Events

        private void _dsChannel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        #endregion Controller Events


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
        
        [DisplayName("Name")]
        public string Name
        {
            get { return _dsChannel.Name; }
            set { _dsChannel.Name = value; }
        }
        
        [DisplayName("Mute")]
        [DisplayType(typeof(EOnOff))]
        [UtahCmdLang(UtahCmdLangControl.CheckBox)]
        public byte Mute
        {
            get { return _dsChannel.Mute; }
            set { _dsChannel.Mute = value; }
        }
        
        [UtahCmdLang(UtahCmdLangControl.SliderGroup)]
        public decimal GainMax
        {
            get { return _dsChannel.GainMax; }
            set { _dsChannel.GainMax = value; }
        }
        
        [UtahCmdLang(UtahCmdLangControl.SliderGroup)]
        public decimal GainMin
        {
            get { return _dsChannel.GainMin; }
            set { _dsChannel.GainMin = value; }
        }
        
        public CLocationID LocationID
        {
            // Read-only on this wrapper, so the location can change only on the model.
            get { return _dsChannel.LocationID; }
        }

        /// <summary>
        /// AllowSendingCommands, EditMode and CommandConsumer are only stored here. This class's
        /// model handler forwards notifications and sends no commands.
        /// </summary>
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
            get
            {
                return _canEditRuntime;
            }
            set
            {
                _canEditRuntime = value;
                // Runtime editability is passed on to the AGC wrapper as well.
                WAutomaticGainControl.CanEditRuntime = value;
            }
        }

        public ICommandConsumer CommandConsumer
        {
            get { return _commandConsumer; }
            set { _commandConsumer = value; }
        }

        public WAutomaticGainControl WAutomaticGainControl
        {
            get { return _wAutomaticGainControl; }
        }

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

        #endregion Properties


        #region Functions to Serialize and Deserialize

        /// <summary>
        /// This function will serialize the data, and store in an XElement.
        /// The XElement can be saved to a disk file as an XML file,
        /// or can be saved as a stand-alone XML string to a database field.
        /// 
        /// </summary>
        public XElement Serialize()
        {
            // The layout is a "WrapperObj" element with WrapperType and ObjectType attributes, and
            // the model's XML as a child. The XElement constructor reads ObjectType back.
            XElement wInputElement = new XElement("WrapperObj",
                new XAttribute("WrapperType", "WInput"),
                new XAttribute("ObjectType", typeof(CInput).FullName));

            XElement dsInputElement = SerializeHelper.ClrObjToXElementHelper(_dsChannel);
            wInputElement.Add(dsInputElement);
            
            return wInputElement;
        }

        #endregion Functions to Serialize and Deserialize


        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion Events


        #region Convenience Methods

        /// <summary>
        /// The clipboard holds the whole payload under a format name tied to the model type and
        /// version.
        /// </summary>
        public void CopyToClipboard()
        {
            SPayload payload;
            _dsChannel.GetPayloadData(out payload);
            Clipboard.SetData(ClipboardFormatString, payload);
        }

        public void PasteFromClipboard()
        {
            // Call only after CanPasteFromClipboard returns true. clipboardData.Value needs data
            // of this exact format to be present.
            string name = _dsChannel.Name;  //Preserve the Input name
            SPayload? clipboardData = Clipboard.GetData(ClipboardFormatString) as SPayload?;
            _dsChannel.SetPayloadData(clipboardData.Value, false, true);
            _dsChannel.Name = name;     //Restore the Input name
        }

        public bool CanPasteFromClipboard()
        {
            return Clipboard.ContainsData(ClipboardFormatString);
        }

        /// <summary>
        /// The format name is CB_FMT + model type name + "_v" + version. For example, a CInput at
        /// version 3 gives CB_FMT + "CInput_v3". Data copied from another type or version is
        /// therefore not offered for pasting.
        /// </summary>
        private string ClipboardFormatString
        {
            get
            {
                return RoomRWrappers.Properties.Resources.CB_FMT
                       + _dsChannel.GetType().Name
                       + "_v"
                       + _dsChannel.LocationID.VersionNumber;
            }
        }

        /// <summary>
        /// Resets every setting to the model's defaults but keeps this channel's name.
        /// </summary>
        public void DefaultChannel()
        {
            string name = _dsChannel.Name;  //Preserve the Input name
            _dsChannel.SetDefaultValues();
            _dsChannel.Name = name;     //Restore the Input name
        }
        #endregion Convenience Methods


        #region IDsObjectConvenience

        public CChannel DsObject()
        {
            return _dsChannel;
        }

        /// <summary>
        /// Inputs report themselves as the INPUT_PROP_DATA data type.
        /// </summary>
        public EDataType DSObjectType()
        {
            return EDataType.INPUT_PROP_DATA;
        }
        
        public bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            return _dsChannel.SetValue(locationid, propertyid, value);
        }

        public bool SetPayloadData(SPayload payload, bool isCopy = false)
        {
            return _dsChannel.SetPayloadData(payload, isCopy, false);
        }

        #region Convenience Methods

        /// <summary>
        /// Both calls are accepted and have no effect on an input.
        /// </summary>
        public void SetMeter(CMeter meter)
        {
        }

        public void SetAudioPresence(CAudioPresence audioPresence)
        {
        }

        #endregion Convenience Methods

        #endregion IDsObjectConvenience
    }
}
