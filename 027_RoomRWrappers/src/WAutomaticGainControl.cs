using System.ComponentModel;
using RoomRWrappers.Helper;
using IxteLix;
using Common.Attributes;
using Common.Interfaces;
using static RmrProtocol.C1Packet;
using RoomRWrappers.Enumerations;
using IxteLix.Constants;
using RoomRWrappers.Interfaces;

namespace RoomRWrappers
{
    /// <summary>
    /// Wraps CAutomaticGainControl. It re-raises model notifications (Enable as
    /// AutomaticGainControlEnable, Gain as MaximumGain) and, when the send conditions hold, sends
    /// each changed setting to the device.
    /// </summary>
    [RmrTypeMap(typeof(CAutomaticGainControl))]
    [DisplayName("AutomaticGainControl")]
    public class WAutomaticGainControl
    {
        #region Fields

        private CAutomaticGainControl _dsAGC;
        private EEditMode _editMode;

        private ICommandConsumer _commandConsumer;
        private bool _canEditRuntime;
        #endregion Fields


        #region Constructors

        public WAutomaticGainControl(CAutomaticGainControl dsAGC)
        {
            _dsAGC = dsAGC;
            _dsAGC.PropertyChanged += new PropertyChangedEventHandler(_dsAGC_PropertyChanged);
        }

        #endregion Constructors


        #region Controller Events

        private void _dsAGC_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enable":
                    RaisePropertyChanged("AutomaticGainControlEnable");
                    break;
                case "Gain":
                    RaisePropertyChanged("MaximumGain");
                    break;
                default:
                    RaisePropertyChanged(e.PropertyName);
                    break;
            }

            // A command goes out only when sending is allowed, the edit mode is MacroRecord or
            // Runtime, a consumer is set and the sender is a CAutomaticGainControl.
            if (AllowSendingCommands)
            {
                if (EditMode == EEditMode.MacroRecord ||
                    EditMode == EEditMode.Runtime)
                {
                    if (CommandConsumer != null)
                    {
                        CAutomaticGainControl dsSender = sender as CAutomaticGainControl;
                        if (dsSender != null)
                        {
                            switch (e.PropertyName)
                            {
                                case "Enable":
                                    Send(dsSender, CAutomaticGainControl.Enable_PropertyID, EDataType.UInt_8, dsSender.Enable);
                                    break;
                                case "Threshold":
                                    Send(dsSender, CAutomaticGainControl.Threshold_PropertyID, EDataType.Float, dsSender.Threshold);
                                    break;
                                case "Target":
                                    Send(dsSender, CAutomaticGainControl.Target_PropertyID, EDataType.Float, dsSender.Target);
                                    break;
                                case "Gain":
                                    Send(dsSender, CAutomaticGainControl.Gain_PropertyID, EDataType.Float, dsSender.Gain);
                                    break;
                                case "Attack":
                                    Send(dsSender, CAutomaticGainControl.Attack_PropertyID, EDataType.Float, dsSender.Attack);
                                    break;
                            }
                        }
                    }
                }
            }
        }

        private void Send(CAutomaticGainControl dsSender, uint propertyID, EDataType dataType, object value)
        {
            SPacket sPacket = SPacketHelpers.PropertyToSPacket(GroupID, GroupName, dsSender.LocationID,
                propertyID, dataType, value);
            CommandConsumer.SendCommand(sPacket);
        }

        #endregion Controller Events


        #region Properties

        [DisplayName("AutomaticGainControlEnable")]
        [DisplayType(typeof(EBoolean))]
        [UtahCmdLang(UtahCmdLangControl.CheckBox)]
        public byte Enable
        {
            get { return _dsAGC.Enable; }
            set { _dsAGC.Enable = value; }
        }

        [DisplayName("Threshold")]
        public decimal Threshold
        {
            get { return _dsAGC.Threshold; }
            set { _dsAGC.Threshold = value; }
        }

        [DisplayName("Target")]
        public decimal Target
        {
            get { return _dsAGC.Target; }
            set { _dsAGC.Target = value; }
        }

        /// <summary>
        /// The model's Gain.
        /// </summary>
        [DisplayName("MaximumGain")]
        public decimal MaximumGain
        {
            get { return _dsAGC.Gain; }
            set { _dsAGC.Gain = value; }
        }

        [DisplayName("Attack")]
        public decimal Attack
        {
            get { return _dsAGC.Attack; }
            set { _dsAGC.Attack = value; }
        }

        public bool AllowSendingCommands { get; set; }

        public EEditMode EditMode
        {
            get { return _editMode; }
            set { _editMode = value; }
        }

        public ICommandConsumer CommandConsumer
        {
            get { return _commandConsumer; }
            set { _commandConsumer = value; }
        }

        public string GroupName { get; set; }

        public uint GroupID { get; set; }

        /// <summary>
        /// Only stored. This class does not act on it.
        /// </summary>
        public bool CanEditRuntime
        {
            get { return _canEditRuntime; }
            set { _canEditRuntime = value; }
        }

        #endregion Properties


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
    }
}
