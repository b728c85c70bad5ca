/*
 * Wraps a CEQBand for the UI and mirrors its changes as commands. A change on the wrapped band is
 * always re-raised to the wrapper's listeners first. A command follows only when
 * AllowSendingCommands is true, EditMode is MacroRecord or Runtime and a CommandConsumer is set.
 * In that case an "EqFilter" or "EQBand" change is sent as one packet carrying the current
 * EqFilter value. Group, mode and consumer settings are plain properties that the owner fills in
 * after construction.
 */
using System.Windows;

using IxteLix;
using IxteLix.Constants;

using RoomRWrappers.Helper;
using RoomRWrappers.Interfaces;

using Common.Interfaces;
using System.ComponentModel;

namespace RoomRWrappers
{
    [DisplayName("Band")]
    [RmrTypeMap(typeof(CEQBand))]
    public class WEQBand
    {
        CEQBand _dsEQBand;
        EEditMode _editMode;
        ICommandConsumer _commandConsumer = null;
        bool _canEditRuntime;

        public WEQBand(CEQBand dsEQBand)
        {
            _dsEQBand = dsEQBand;
            // Events from the band are handled until Dispose removes the handler using an equal
            // delegate.
            _dsEQBand.PropertyChanged += new PropertyChangedEventHandler(_dsEQBand_PropertyChanged);
        }

        public void Dispose()
        {
            _dsEQBand.PropertyChanged -= new PropertyChangedEventHandler(_dsEQBand_PropertyChanged);
        }

        void _dsEQBand_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
            if (this.AllowSendingCommands)
            {
                //if this is running in room (sim) or in A&E, we don't care about sending commands to runtime
                if (this.EditMode == EEditMode.MacroRecord || this.EditMode == EEditMode.Runtime)
                {
                    if (this.CommandConsumer != null)
                    {
                        CEQBand eqband = sender as CEQBand;
                        if (eqband != null)
                        {
                            C1Packet.SPacket CmdPack = new C1Packet.SPacket();
                            // Any property name other than the two cases below is only re-raised,
                            // with no command sent.
                            switch (e.PropertyName)
                            {
                                case "EqFilter":
                                case "EQBand":
                                    // Both names produce the same packet: the band's EqFilter
                                    // under CEQBand.EqFilter_PropertyID, a decimal sent as
                                    // EDataType.Float, addressed by the band's LocationID and the
                                    // wrapper's GroupID and GroupName.
                                    CmdPack = RoomRWrappers.Helper.SPacketHelpers.PropertyToSPacket(this.GroupID, this.GroupName, eqband.LocationID, CEQBand.EqFilter_PropertyID, EDataType.Float, eqband.EqFilter);
                                    this.CommandConsumer.SendCommand(CmdPack);
                                    break;
                            }
                        }
                    }
                }
            }
        }

        [DisplayName("EqFilter")]
        public decimal EqFilter
        {
            get
            {
                return _dsEQBand.EqFilter;
            }
            set
            {
                _dsEQBand.EqFilter = value;
            }
        }

        public uint ID
        {
            get
            {
                return _dsEQBand.ID;
            }
            set
            {
                _dsEQBand.ID = value;
            }
        }

        public CLocationID LocationID
        {
            get
            {
                return _dsEQBand.LocationID;
            }
            set
            {
                _dsEQBand.LocationID = value;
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

        public C1Packet.SPayload Payload
        {
            get
            {
                // Each read returns a new SPayload filled by GetPayloadData; a write applies the
                // value with the flags false and true.
                C1Packet.SPayload tmpPayload = new C1Packet.SPayload();
                _dsEQBand.GetPayloadData(out tmpPayload);
                return tmpPayload;
            }
            set
            {
                this._dsEQBand.SetPayloadData(value, false, true);
            }
        }
        #endregion
        #endregion

        public bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            // Unlike the Payload setter, this passes the caller's isCopy, which defaults to false,
            // and false as the last flag.
            return _dsEQBand.SetPayloadData(payload, isCopy, false);
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event is raised with the wrapper as sender, and with no subscribers nothing is
        /// raised.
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
