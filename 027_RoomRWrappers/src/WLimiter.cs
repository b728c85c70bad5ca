/*
 * Wraps a limiter data object for binding and turns its changes into outgoing commands. Every
 * change on the inner object is raised again from the wrapper. When sending is allowed, the edit
 * mode is MacroRecord or Runtime and a command consumer is set, the change is also packed into a
 * packet and sent through that consumer. The packet carries GroupID, GroupName and the limiter's
 * location. The properties pass straight through to the inner object, so setting one of them
 * starts this path.
 */
using System;
using System.ComponentModel;
using RoomRWrappers.Helper;
using CommMgr.Interfaces;
using IxteLix;
using Common.Attributes;
using Common.Interfaces;
using static RmrProtocol.C1Packet;
using RoomRWrappers.Enumerations;
using IxteLix.Constants;
using System.Windows;
using RoomRWrappers.Interfaces;

namespace RoomRWrappers
{
    [RmrTypeMap(typeof(CLimiter))]
    [DisplayName("Limiter")]
    public class WLimiter : INotifyPropertyChanged, IDisposable
    {
        #region Fields

        /// <summary>
        /// Supplied by the constructor and never replaced; both the subscription made there and its
        /// removal in Dispose use this field.
        /// </summary>
        private CLimiter _dsLimiter;
        private EEditMode _editMode;

        private ICommandConsumer _commandConsumer;
        private bool _canEditRuntime;
        #endregion Fields


        #region Constructors

        public WLimiter(CLimiter dsLimiter)
        {
            _dsLimiter = dsLimiter;
            // Through this handler the inner object keeps a reference to the wrapper until Dispose
            // removes it.
            _dsLimiter.PropertyChanged += new PropertyChangedEventHandler(_dsLimiter_PropertyChanged);
        }

        #endregion Constructors


        public void Dispose()
        {
            // A new delegate for the same method and target compares equal to the one that was
            // added, so this removes it.
            _dsLimiter.PropertyChanged -= new PropertyChangedEventHandler(_dsLimiter_PropertyChanged);
        }

        #region Controller Events

        private void _dsLimiter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The notification happens first and for every property name, including names that
            // send nothing.
            RaisePropertyChanged(e.PropertyName);

            // All three checks must pass, and MacroRecord and Runtime are the only edit modes that
            // send.
            if (AllowSendingCommands)
            {
                if (EditMode == EEditMode.MacroRecord ||
                    EditMode == EEditMode.Runtime)
                {
                    if (CommandConsumer != null)
                    {
                        // Location and values are read from the sender rather than from the field.
                        // Here they are the same object, because only _dsLimiter is hooked.
                        CLimiter dsSender = sender as CLimiter;
                        if (dsSender != null)
                        {
                            SPacket? sPacket = null;
                            // Property names are matched as literal strings, so a name that
                            // matches no case sends no packet.
                            switch (e.PropertyName)
                            {
                                // Enable and EnableSoftClip go as bytes. Threshold goes as
                                // a float, as the device holds it.
                                case "Enable":
                                    // For example, setting Enable to 1 with GroupID 5 sends one
                                    // packet with Enable_PropertyID, type UInt_8, value 1, group 5
                                    // and the limiter's location.
                                    sPacket = SPacketHelpers.PropertyToSPacket(GroupID, GroupName, dsSender.LocationID,
                                        CLimiter.Enable_PropertyID, EDataType.UInt_8, dsSender.Enable);
                                    CommandConsumer.SendCommand(sPacket.Value);
                                    break;

                                case "EnableSoftClip":
                                    sPacket = SPacketHelpers.PropertyToSPacket(
                                        GroupID, GroupName, dsSender.LocationID,
                                        CLimiter.EnableSoftClip_PropertyID, EDataType.UInt_8,
                                        dsSender.EnableSoftClip);
                                    CommandConsumer.SendCommand(sPacket.Value);
                                    break;

                                case "Threshold":
                                    sPacket = SPacketHelpers.PropertyToSPacket(GroupID, GroupName, dsSender.LocationID,
                                        CLimiter.Threshold_PropertyID, EDataType.Float, dsSender.Threshold);
                                    CommandConsumer.SendCommand(sPacket.Value);
                                    break;

                                // unify all
                                case "Limiter":
                                {
                                    // A change named after the whole limiter resends all three
                                    // properties as three separate packets, in the order Enable,
                                    // EnableSoftClip, Threshold.
                                    sPacket = SPacketHelpers.PropertyToSPacket(
                                        GroupID, GroupName, dsSender.LocationID,
                                        CLimiter.Enable_PropertyID, EDataType.UInt_8,
                                        dsSender.Enable);
                                    CommandConsumer.SendCommand(sPacket.Value);

                                    sPacket = SPacketHelpers.PropertyToSPacket(GroupID, GroupName, dsSender.LocationID,
                                        CLimiter.EnableSoftClip_PropertyID, EDataType.UInt_8, dsSender.EnableSoftClip);
                                    CommandConsumer.SendCommand(sPacket.Value);

                                    sPacket = SPacketHelpers.PropertyToSPacket(GroupID, GroupName, dsSender.LocationID,
                                        CLimiter.Threshold_PropertyID, EDataType.Float, dsSender.Threshold);
                                    CommandConsumer.SendCommand(sPacket.Value);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion Controller Events


        #region Properties

        [DisplayName("EnableSoftClip")]
        [DisplayType(typeof(EBooleanToggle))]
        public byte EnableSoftClip
        {
            get { return _dsLimiter.EnableSoftClip; }
            set { _dsLimiter.EnableSoftClip = value; }
        }

        [DisplayName("Enable")]
        [DisplayType(typeof(EBoolean))]
        [UtahCmdLang(UtahCmdLangControl.CheckBox)]
        public byte Enable
        {
            get { return _dsLimiter.Enable; }
            set { _dsLimiter.Enable = value; }
        }

        [DisplayName("Threshold")]
        public decimal Threshold
        {
            get { return _dsLimiter.Threshold; }
            set { _dsLimiter.Threshold = value; }
        }

        public uint ID
        {
            get { return _dsLimiter.ID; }
            set { _dsLimiter.ID = value; }
        }

        public CLocationID LocationID
        {
            get { return _dsLimiter.LocationID; }
            set { _dsLimiter.LocationID = value; }
        }

        /// <summary>
        /// Starts false, so a new wrapper sends nothing until a caller enables sending.
        /// </summary>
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

        public bool CanEditRuntime
        {
            get
            {
                return _canEditRuntime;
            }
            set
            {
                // The value is only stored; the send path above does not check it.
                _canEditRuntime = value;
            }
        }

        public SPayload Payload
        {
            get
            {
                SPayload payload;
                _dsLimiter.GetPayloadData(out payload);
                return payload;
            }
            set
            {
                // The property setter passes false and true as the last two arguments.
                // SetPayloadData below passes the caller's isCopy and false, and returns the inner
                // object's bool result.
                _dsLimiter.SetPayloadData(value, false, true);
            }
        }

        public bool SetPayloadData(SPayload payload, bool isCopy = false)
        {
            return _dsLimiter.SetPayloadData(payload, isCopy, false);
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
