/*
 * Wraps a CDelay for the UI and, when enabled, turns its property changes into outgoing commands.
 * Every change on the wrapped object is first re-raised to the wrapper's own listeners. Then a
 * packet is built only if sending is allowed, the edit mode is MacroRecord or Runtime, and a
 * command consumer is set. The packet is a C1Packet.SPacket tagged with the wrapper's GroupID and
 * GroupName and is handed to the consumer. The constructor sets none of AllowSendingCommands,
 * EditMode, CommandConsumer or the group fields, so the owner assigns them afterwards.
 */
using System.Windows;

using IxteLix;
using IxteLix.Constants;

using RoomRWrappers.Helper;
using RoomRWrappers.Interfaces;
using RoomRWrappers.Enumerations;

using Common.Interfaces;
using Common.Attributes;
using System.ComponentModel;

namespace RoomRWrappers
{
    [DisplayName("Delay")]
    [RmrTypeMap(typeof(CDelay))]
    public class WDelay
    {
        CDelay _dsDelay;
        EEditMode _editMode;
        ICommandConsumer _commandConsumer = null;
        bool _canEditRuntime;

        public WDelay(CDelay dsDelay)
        {
            _dsDelay = dsDelay;
            // The wrapper keeps the CDelay instance it is given, so changes made to that object
            // elsewhere also trigger notification and command sending here.
            _dsDelay.PropertyChanged += new PropertyChangedEventHandler(_dsDelay_PropertyChanged);
        }

        public void Dispose()
        {
            _dsDelay.PropertyChanged -= new PropertyChangedEventHandler(_dsDelay_PropertyChanged);
        }

        void _dsDelay_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
            // While AllowSendingCommands keeps its default of false, only the notification above
            // happens.
            if (this.AllowSendingCommands)
            {
                //if this is running in room (sim) or in A&E, we don't care about sending commands to runtime
                if (this.EditMode == EEditMode.MacroRecord || this.EditMode == EEditMode.Runtime)
                {
                    if (this.CommandConsumer != null)
                    {
                        CDelay delay = sender as CDelay;
                        if (delay != null)
                        {
                            C1Packet.SPacket CmdPack = new C1Packet.SPacket();
                            // Only the three names below produce commands; any other property
                            // change is just re-raised.
                            switch (e.PropertyName)
                            {
                                case "DelayTiming":
                                    // DelayTiming is a decimal but is sent as EDataType.Float
                                    // under CDelay.DelayTiming_PropertyID, addressed by the
                                    // delay's LocationID.
                                    CmdPack = RoomRWrappers.Helper.SPacketHelpers.PropertyToSPacket(this.GroupID, this.GroupName, delay.LocationID, CDelay.DelayTiming_PropertyID, EDataType.Float, delay.DelayTiming);
                                    this.CommandConsumer.SendCommand(CmdPack);
                                    break;
                                case "Enable":
                                    // Enable is a byte and is sent with EDataType.Boolean.
                                    CmdPack = RoomRWrappers.Helper.SPacketHelpers.PropertyToSPacket(this.GroupID, this.GroupName, delay.LocationID, CDelay.Enable_PropertyID, EDataType.Boolean, delay.Enable);
                                    this.CommandConsumer.SendCommand(CmdPack);
                                    break;
                                case "Delay":
                                    // A "Delay" change sends two packets in order, first the
                                    // timing and then the enable state, both read from the
                                    // object's current values.
                                    CmdPack = RoomRWrappers.Helper.SPacketHelpers.PropertyToSPacket(this.GroupID, this.GroupName, delay.LocationID, CDelay.DelayTiming_PropertyID, EDataType.Float, delay.DelayTiming);
                                    this.CommandConsumer.SendCommand(CmdPack);
                                    CmdPack = RoomRWrappers.Helper.SPacketHelpers.PropertyToSPacket(this.GroupID, this.GroupName, delay.LocationID, CDelay.Enable_PropertyID, EDataType.Boolean, delay.Enable);
                                    this.CommandConsumer.SendCommand(CmdPack);
                                    break;
                            }
                        }
                    }
                }
            }
        }

        [DisplayName("DelayTiming")]
        public decimal DelayTiming
        {
            get
            {
                return _dsDelay.DelayTiming;
            }
            set
            {
                _dsDelay.DelayTiming = value;
            }
        }

        [DisplayName("Enable")]
        [DisplayType(typeof(EBoolean))]
        [UtahCmdLang(UtahCmdLangControl.ToggleButton)]
        public byte Enable
        {
            get
            {
                return _dsDelay.Enable;
            }
            set
            {
                _dsDelay.Enable = value;
            }
        }

        public uint ID
        {
            get
            {
                return _dsDelay.ID;
            }
            set
            {
                _dsDelay.ID = value;
            }
        }

        public CLocationID LocationID
        {
            get
            {
                return _dsDelay.LocationID;
            }
            set
            {
                _dsDelay.LocationID = value;
            }
        }

        #region IWChannel_Interface
        #region Properties

        public bool AllowSendingCommands
        {
            get;
            set;
        }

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

        public string GroupName
        { get; set; }

        public uint GroupID
        { get; set; }

        public bool CanEditRuntime
        {
            get { return _canEditRuntime; }
            set { _canEditRuntime = value; }
        }

        /// <summary>
        /// Each read builds a new SPayload filled by GetPayloadData. A write applies one with the
        /// flags false and true, unlike SetPayloadData below, which passes the caller's isCopy and
        /// false.
        /// </summary>
        public C1Packet.SPayload Payload
        {
            get
            {
                C1Packet.SPayload tmpPayload = new C1Packet.SPayload();
                _dsDelay.GetPayloadData(out tmpPayload);
                return tmpPayload;
            }
            set
            {
                this._dsDelay.SetPayloadData(value, false, true);
            }
        }
        #endregion
        #endregion

        public bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            return _dsDelay.SetPayloadData(payload, isCopy, false);
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Forwards the wrapped object's property name unchanged, so bindings on the wrapper see
        /// the same names as on CDelay.
        /// </summary>
        protected void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

    }
}
