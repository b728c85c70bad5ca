/*
 * Presents a graphic equalizer data object and its bands for binding, and turns local edits into
 * outgoing commands. The constructor wraps each element of the inner EQBand array in a WEQBand,
 * and change events from the bands and the equalizer are raised again from this wrapper. The
 * command settings (AllowSendingCommands, EditMode, CommandConsumer, GroupName, GroupID and
 * CanEditRuntime) are stored here and copied to every band when set. A change sends a packet
 * through the consumer only when sending is allowed, the mode is MacroRecord or Runtime, and a
 * consumer is present.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using CommMgr.Interfaces;
using Common.Interfaces;
using IxteLix;
using static RmrProtocol.C1Packet;
using IxteLix.Constants;
using RoomRWrappers.Enumerations;
using RoomRWrappers.Helper;
using RoomRWrappers.Interfaces;
using Common.Attributes;

namespace RoomRWrappers
{
    [DisplayName("GraphicEqualizer")]
    [RmrTypeMap(typeof(CGraphicEqualizer))]
    public class WGraphicEqualizer : INotifyPropertyChanged, IDisposable
    {
        #region Fields

        private CGraphicEqualizer _dsGraphicEQ;
        /// <summary>
        /// Built once in the constructor with one wrapper per inner EQBand element, in the same
        /// order. The WEQBands getter returns this same collection.
        /// </summary>
        private ObservableCollection<WEQBand> _wEQBands;

        /// <summary>
        /// Off by default, so no packet goes out until a caller turns sending on.
        /// </summary>
        private bool _allowSendingCommands = false;
        private EEditMode _editMode;
        private ICommandConsumer _commandConsumer;

        private string _groupName;
        private uint _groupID;
        private bool _canEditRuntime;
        #endregion Fields


        #region Constructors

        public WGraphicEqualizer(CGraphicEqualizer dsGraphicEQ)
        {
            _dsGraphicEQ = dsGraphicEQ;
            _wEQBands = new ObservableCollection<WEQBand>();
            // An empty EQBand array gives an empty collection with nothing to subscribe to.
            for (int i = 0; i < _dsGraphicEQ.EQBand.Length; i++)
            {
                WEQBand wEQBand = new WEQBand(_dsGraphicEQ.EQBand[i]);
                _wEQBands.Add(wEQBand);
                wEQBand.PropertyChanged += new PropertyChangedEventHandler(wEQBand_PropertyChanged);
            }

            _dsGraphicEQ.PropertyChanged += new PropertyChangedEventHandler(_dsGraphicEQ_PropertyChanged);
            // This handler keeps band subscriptions in step when bands are later added to or
            // removed from WEQBands.
            _wEQBands.CollectionChanged += new NotifyCollectionChangedEventHandler(_wEQBands_CollectionChanged);
        }

        #endregion Constructors

        /// <summary>
        /// Removing with a new delegate works because delegates for the same method on the same
        /// target compare equal. This unhooks the inner object, the collection and every band held
        /// at the time of the call.
        /// </summary>
        public void Dispose()
        {
            _dsGraphicEQ.PropertyChanged -= new PropertyChangedEventHandler(_dsGraphicEQ_PropertyChanged);
            _wEQBands.CollectionChanged -= new NotifyCollectionChangedEventHandler(_wEQBands_CollectionChanged);

            foreach (WEQBand wEQBand in _wEQBands)
            {
                wEQBand.PropertyChanged -= new PropertyChangedEventHandler(wEQBand_PropertyChanged);
            }
        }

        #region Controller Events

        private void _dsGraphicEQ_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Listeners are told of the change first, whether or not a packet follows.
            RaisePropertyChanged(e.PropertyName);
           
            if (AllowSendingCommands)
            {
                if (EditMode == EEditMode.MacroRecord ||
                    EditMode == EEditMode.Runtime)
                {
                    if (CommandConsumer != null)
                    {
                        CGraphicEqualizer dsSender = sender as CGraphicEqualizer;
                        if (dsSender != null)
                        {
                            SPacket? sPacket = null;

                            // Both handled names send the same single packet: the EqAction
                            // property ID with its byte value, tagged with the group ID, the group
                            // name and the sender's location. Any other property name sends
                            // nothing.
                            switch (e.PropertyName)
                            {
                                case "EqAction":
                                    sPacket = SPacketHelpers.PropertyToSPacket(GroupID, GroupName, dsSender.LocationID,
                                        CGraphicEqualizer.EqAction_PropertyID, EDataType.UInt_8, dsSender.EqAction);
                                    CommandConsumer.SendCommand(sPacket.Value);
                                    break;

                                // unify all
                                case "GraphicEqualizer":
                                    {
                                        // A change named after the whole object is treated as a
                                        // change to everything, and here that means only EqAction.
                                        sPacket = SPacketHelpers.PropertyToSPacket(
                                            GroupID, GroupName, dsSender.LocationID,
                                            CGraphicEqualizer.EqAction_PropertyID, EDataType.UInt_8,
                                            dsSender.EqAction);
                                        CommandConsumer.SendCommand(sPacket.Value);
                                        
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A replaced item appears in both NewItems and OldItems, so a replacement hooks the new
        /// band and unhooks the old one.
        /// </summary>
        private void _wEQBands_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (WEQBand wEQBand in e.NewItems)
                {
                    wEQBand.PropertyChanged += new PropertyChangedEventHandler(wEQBand_PropertyChanged);
                }
            }

            if (e.OldItems != null)
            {
                foreach (WEQBand wEQBand in e.OldItems)
                {
                    wEQBand.PropertyChanged -= new PropertyChangedEventHandler(wEQBand_PropertyChanged);
                }
            }
        }

        private void wEQBand_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A band's change comes through under the band's own property name, so a listener on
            // the equalizer cannot tell from the event which band changed.
            RaisePropertyChanged(e.PropertyName);
        }

        #endregion Controller Events


        #region Properties

        [DisplayName("EQBands")]
        public ObservableCollection<WEQBand> WEQBands
        {
            get { return _wEQBands; }
        }

        [DisplayName("Enable")]
        [DisplayType(typeof(EBoolean))]
        [UtahCmdLang(UtahCmdLangControl.CheckBox)]
        public byte EqAction
        {
            get { return _dsGraphicEQ.EqAction; }
            set { _dsGraphicEQ.EqAction = value; }
        }

        public CLocationID LocationID
        {
            get { return _dsGraphicEQ.LocationID; }
            set { _dsGraphicEQ.LocationID = value; }
        }

        public bool AllowSendingCommands
        {
            get { return _allowSendingCommands; }
            set
            {
                // Each of these setters stores the value and copies it to the bands present at
                // that moment. A band added to WEQBands afterwards does not receive it.
                _allowSendingCommands = value;
                foreach (WEQBand wEQBand in _wEQBands)
                {
                    wEQBand.AllowSendingCommands = _allowSendingCommands;
                }
            }
        }

        public EEditMode EditMode
        {
            get { return _editMode; }
            set { 
                _editMode = value;

                foreach (var eqBand in WEQBands)
                {
                    eqBand.EditMode = _editMode;
                }
            }
        }

        public ICommandConsumer CommandConsumer
        {
            get { return _commandConsumer; }
            set
            {
                _commandConsumer = value;
                foreach (WEQBand wEQBand in WEQBands)
                {
                    wEQBand.CommandConsumer = _commandConsumer;
                }
            }
        }

        public string GroupName
        {
            get { return _groupName; }
            set
            {
                _groupName = value;
                foreach (WEQBand wEQBand in _wEQBands)
                {
                    wEQBand.GroupName = _groupName;
                }
            }
        }

        public uint GroupID
        {
            get { return _groupID; }
            set
            {
                _groupID = value;
                foreach (WEQBand wEQBand in _wEQBands)
                {
                    wEQBand.GroupID = _groupID;
                }
                
            }
        }

        public bool CanEditRuntime
        {
            get
            {
                return _canEditRuntime;
            }
            set
            {
                // The value is only passed on to the bands; this class's command handler does not
                // read it.
                _canEditRuntime = value;

                foreach (WEQBand band in WEQBands)
                {
                    band.CanEditRuntime = _canEditRuntime;
                }
            }
        }

        public SPayload Payload
        {
            get
            {
                SPayload payload;
                // The inner object writes its current state into the out parameter.
                _dsGraphicEQ.GetPayloadData(out payload);
                return payload;
            }
            set
            {
                // The property setter passes false and true as the last two arguments.
                // SetPayloadData below passes the caller's isCopy and false, and returns the inner
                // object's bool result.
                _dsGraphicEQ.SetPayloadData(value, false, true);
            }
        }

        public bool SetPayloadData(SPayload payload, bool isCopy = false)
        {
            return _dsGraphicEQ.SetPayloadData(payload, isCopy, false);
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
