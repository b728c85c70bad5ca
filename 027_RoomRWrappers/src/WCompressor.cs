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
    /// Wraps CCompressor. It re-raises model notifications and, when the send conditions hold,
    /// sends each changed setting to the device.
    /// </summary>
    [RmrTypeMap(typeof(CCompressor))]
    [DisplayName("Compressor")]
    public class WCompressor
    {
        #region Fields

        private CCompressor _dsCompressor;
        private EEditMode _editMode;

        private ICommandConsumer _commandConsumer;
        private bool _canEditRuntime;
        #endregion Fields


        #region Constructors

        public WCompressor(CCompressor dsCompressor)
        {
            _dsCompressor = dsCompressor;
            _dsCompressor.PropertyChanged += new PropertyChangedEventHandler(_dsCompressor_PropertyChanged);
        }

        #endregion Constructors


        #region Controller Events

        private void _dsCompressor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);

            // A command goes out only when sending is allowed, the edit mode is MacroRecord or
            // Runtime, a consumer is set and the sender is a CCompressor.
            if (AllowSendingCommands)
            {
                if (EditMode == EEditMode.MacroRecord ||
                    EditMode == EEditMode.Runtime)
                {
                    if (CommandConsumer != null)
                    {
                        CCompressor dsSender = sender as CCompressor;
                        if (dsSender != null)
                        {
                            switch (e.PropertyName)
                            {
                                case "Enable":
                                    Send(dsSender, CCompressor.Enable_PropertyID, EDataType.UInt_8, dsSender.Enable);
                                    break;
                                case "DelayEnable":
                                    Send(dsSender, CCompressor.DelayEnable_PropertyID, EDataType.UInt_8, dsSender.DelayEnable);
                                    break;
                                case "Threshold":
                                    Send(dsSender, CCompressor.Threshold_PropertyID, EDataType.Float, dsSender.Threshold);
                                    break;
                                case "Attack":
                                    Send(dsSender, CCompressor.Attack_PropertyID, EDataType.UInt_16, dsSender.Attack);
                                    break;
                                case "Release":
                                    Send(dsSender, CCompressor.Release_PropertyID, EDataType.UInt_16, dsSender.Release);
                                    break;
                                case "Gain":
                                    Send(dsSender, CCompressor.Gain_PropertyID, EDataType.Float, dsSender.Gain);
                                    break;
                                case "CompressorRatio":
                                    Send(dsSender, CCompressor.CompressorRatio_PropertyID, EDataType.UInt_8, dsSender.CompressorRatio);
                                    break;
                                case "CompressorGroup":
                                    Send(dsSender, CCompressor.CompressorGroup_PropertyID, EDataType.UInt_8, dsSender.CompressorGroup);
                                    break;
                                case "DelayTime":
                                    Send(dsSender, CCompressor.DelayTime_PropertyID, EDataType.Float, dsSender.DelayTime);
                                    break;
                            }
                        }
                    }
                }
            }
        }

        private void Send(CCompressor dsSender, uint propertyID, EDataType dataType, object value)
        {
            SPacket sPacket = SPacketHelpers.PropertyToSPacket(GroupID, GroupName, dsSender.LocationID,
                propertyID, dataType, value);
            CommandConsumer.SendCommand(sPacket);
        }

        #endregion Controller Events


        #region Properties

        [DisplayName("Enable")]
        [DisplayType(typeof(EBoolean))]
        [UtahCmdLang(UtahCmdLangControl.CheckBox)]
        public byte Enable
        {
            get { return _dsCompressor.Enable; }
            set { _dsCompressor.Enable = value; }
        }

        [DisplayName("DelayEnable")]
        [DisplayType(typeof(EBoolean))]
        [UtahCmdLang(UtahCmdLangControl.CheckBox)]
        public byte DelayEnable
        {
            get { return _dsCompressor.DelayEnable; }
            set { _dsCompressor.DelayEnable = value; }
        }

        [DisplayName("Threshold")]
        public decimal Threshold
        {
            get { return _dsCompressor.Threshold; }
            set { _dsCompressor.Threshold = value; }
        }

        [DisplayName("Attack")]
        public ushort Attack
        {
            get { return _dsCompressor.Attack; }
            set { _dsCompressor.Attack = value; }
        }

        [DisplayName("Release")]
        public ushort Release
        {
            get { return _dsCompressor.Release; }
            set { _dsCompressor.Release = value; }
        }

        [DisplayName("Gain")]
        public decimal Gain
        {
            get { return _dsCompressor.Gain; }
            set { _dsCompressor.Gain = value; }
        }

        [DisplayName("CompressorRatio")]
        public byte CompressorRatio
        {
            get { return _dsCompressor.CompressorRatio; }
            set { _dsCompressor.CompressorRatio = value; }
        }

        [DisplayName("CompressorGroup")]
        [DisplayType(typeof(ECompressorGroup))]
        public ECompressorGroup CompressorGroup
        {
            get { return (ECompressorGroup)_dsCompressor.CompressorGroup; }
            set { _dsCompressor.CompressorGroup = (byte)value; }
        }

        /// <summary>
        /// The model's DelayTime.
        /// </summary>
        [DisplayName("DelayTime")]
        public decimal DelayTiming
        {
            get { return _dsCompressor.DelayTime; }
            set { _dsCompressor.DelayTime = value; }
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
