/*
 * Holds bindable data about a connected device and an optional redundant partner device, and fills
 * it from decoded incoming packets. The constructor attaches both the live-values event and the
 * Dante name-labels event to one handler, which passes each packet to IncomingCmdHandler.
 * RequestUpdates clears the properties, subscribes once for SetValue_Matrix commands with that
 * same handler, and, when connected, sends get-value requests whose replies come back through it.
 * IncomingCmdHandler routes SetValue, VTableCmd and VersionCmd payloads into the properties, and
 * every setter raises PropertyChanged so bindings refresh. Dispose removes the subscription and
 * both event handlers.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Devices;
using Common.Helpers;
using GRHandler.Helpers;
using IxteLix;
using Constants = IxteLix.Constants;
using System.ComponentModel;


namespace CommMgr
{
    /// <summary>
    /// Object to fetch/hold Session data
    /// </summary>
    public class SessionInfo : IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Zero means no subscription yet; RequestUpdates fills it through the out parameter of
        /// SubscribeToIncomingCommands, and Dispose passes it back to unsubscribe.
        /// </summary>
        private UInt32 _subscriptionID;
        /// <summary>
        /// Created in the constructor; its GRDevice location IDs address the outgoing get requests
        /// and identify which Dante card an incoming Name reply belongs to.
        /// </summary>
        private CGreenRiver _dev;

        #region Xaml Data Bindings

        /// <summary>
        /// No method in this class assigns this field; it changes only through the HasSolution
        /// setter.
        /// </summary>
        private bool _hasSolution;
        /// <summary>
        /// Backing fields for the primary device, which is filled from VTable entry 0; the
        /// R-prefixed block below mirrors these one for one for VTable entry 1.
        /// </summary>
        private Constants.EDevices _familyDeviceType;
        /// <summary>
        /// Together with _familyDeviceType this decides DeviceType; it holds the channel count of
        /// Dante card 0.
        /// </summary>
        private ushort _danteMainBoardChannelCount;
        private UInt32 _deviceID;
        private string _deviceName;
        private string _serialNumber;
        private string _firmwareVersion;
        private string _danteVersion;
        private string _danteExpVersion;
        private string _macAddress;
        private string _deviceIPAddress;
        private bool _useDHCP;
        /// <summary>
        /// Holds the channel count of Dante card 1, from which ExpansionCardType is derived;
        /// ClearProperties resets it only on a full reset.
        /// </summary>
        private ushort _expansionCardCount;
        private string _danteMainBoardDeviceName;
        private string _danteMainBoardPrimaryMacAddress;
        private string _danteMainBoardSecondaryMacAddress;
        private string _danteMainBoardPrimaryIpAddress;
        private string _danteMainBoardSecondaryIpAddress;
        private string _danteExpCardDeviceName;
        private string _danteExpCardPrimaryMacAddress;
        private string _danteExpCardSecondaryMacAddress;
        private string _danteExpCardPrimaryIpAddress;
        private string _danteExpCardSecondaryIpAddress;
        /// <summary>
        /// True only after a VTable reply with two or more entries; it gates the redundant branch
        /// of version handling.
        /// </summary>
        private bool _hasRedundant;
        /// <summary>
        /// Set only from a SetValue reply for Redundant_PropertyID, where a byte of 1 means true.
        /// </summary>
        private bool _isRedundantActive;

        /// <summary>
        /// Redundant-device fields, filled from VTable entry 1 only when the table has at least two
        /// entries; otherwise they keep their last values.
        /// </summary>
        private Constants.EDevices _rFamilyDeviceType;
        private ushort _rDanteMainBoardChannelCount;
        private UInt32 _rDeviceID;
        private string _rDeviceName;
        private string _rSerialNumber;
        private string _rFirmwareVersion;
        private string _rDanteVersion;
        private string _rDanteExpVersion;
        private string _rMacAddress;
        private string _rDeviceIPAddress;
        private bool _rUseDHCP;
        private ushort _rExpansionCardCount;
        private string _rDanteMainBoardDeviceName;
        private string _rDanteMainBoardPrimaryMacAddress;
        private string _rDanteMainBoardSecondaryMacAddress;
        private string _rDanteMainBoardPrimaryIpAddress;
        private string _rDanteMainBoardSecondaryIpAddress;
        private string _rDanteExpCardDeviceName;
        private string _rDanteExpCardPrimaryMacAddress;
        private string _rDanteExpCardSecondaryMacAddress;
        private string _rDanteExpCardPrimaryIpAddress;
        private string _rDanteExpCardSecondaryIpAddress;


        #endregion


        /// <summary>
        /// Constructor
        /// </summary>
        public SessionInfo(CommunicationManager commMgr)
        {
            // The handler for live values also serves the Dante name-labels event, since both
            // deliver SPacket sequences that IncomingCmdHandler decodes in the same way.
            _dev = new CGreenRiver();

            //handle Live File event 
            commMgr.LiveValuesFileEvent += Instance_LiveValuesFileEvent;

            //Handle Dante Name Labels event to Update 
            commMgr.DanteNameLabelsEvent += Instance_LiveValuesFileEvent;
        }

        /// <summary>
        /// Raised by every property setter; the derived DeviceType, RDeviceType, ExpansionCardType
        /// and RExpansionCardType have no setters and are raised by the setters they depend on.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Takes the property name as a string, so a renamed property must have its literal updated
        /// here too or its bindings stop refreshing.
        /// </summary>
        protected void RaisePropertyChanged(string name)
        {
            // The null check skips raising when no handler is attached, which would otherwise
            // throw NullReferenceException.
            if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(name)); }
        }
        
        #region Properties



        /// <summary>
        /// Type of device attached
        /// </summary>
        public DeviceInfo.ProductID DeviceType
        {
            // Computed on each read with no backing field: only the GreenRiver family maps to a
            // product, chosen by matching the mainboard channel count against the three DeviceInfo
            // constants. For example, family GreenRiver with a count equal to
            // DANTE_CHANNELS_GREENRIVER128 gives GreenRiver128, while any other family gives
            // Unknown whatever the count.
            get
            {
                if (FamilyDeviceType == Constants.EDevices.GreenRiver)
                {
                    // A count that matches none of the three constants falls through to Unknown,
                    // which is the usual result just after ClearProperties zeroes the count,
                    // unless one of the constants is zero.
                    switch (DanteMainBoardChannelCount)
                    {
                        case DeviceInfo.DANTE_CHANNELS_GREENRIVER64:
                            return DeviceInfo.ProductID.GreenRiver64;
                        case DeviceInfo.DANTE_CHANNELS_GREENRIVER128:
                            return DeviceInfo.ProductID.GreenRiver128;
                        case DeviceInfo.DANTE_CHANNELS_GREENRIVER256:
                            return DeviceInfo.ProductID.GreenRiver256;
                        default:
                            return DeviceInfo.ProductID.Unknown;
                    }
                }
                return DeviceInfo.ProductID.Unknown;
            }
        }

       /// <summary>
       /// Device Type numeric Id
       /// </summary>
        public Constants.EDevices FamilyDeviceType
        {
            get { return _familyDeviceType; }
            // Also raises DeviceType because that value is derived from this one; without it a
            // bound DeviceType would stay stale.
            set
            {
                _familyDeviceType = value;
                RaisePropertyChanged("FamilyDeviceType");
                RaisePropertyChanged("DeviceType");
            }
        }


        /// <summary>
        /// DChannel Count of Dante mainboard
        /// </summary>
        public ushort DanteMainBoardChannelCount
        {
            get { return _danteMainBoardChannelCount; }
            // Raises DeviceType as well, for the same reason as FamilyDeviceType.
            set
            {
                _danteMainBoardChannelCount = value;
                RaisePropertyChanged("DanteMainBoardChannelCount");
                RaisePropertyChanged("DeviceType");
            }
        }

        /// <summary>
        /// DeviceID
        /// </summary>
        public UInt32 DeviceID
        {
            get { return _deviceID; }
            // Setters in this class raise PropertyChanged on every assignment, even when the value
            // is unchanged, so ClearProperties and each VTable reply notify every bound property
            // they touch.
            set 
            { 
                _deviceID = value;
                RaisePropertyChanged("DeviceID");
            }
        }

        /// <summary>
        /// Device Name
        /// </summary>
        public string DeviceName
        {
            get { return _deviceName; }
            set
            {
                _deviceName = value;
                RaisePropertyChanged("DeviceName");
            }
        }

        /// <summary>
        /// Serial Number
        /// </summary>
        public string SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                _serialNumber = value;
                RaisePropertyChanged("SerialNumber");
            }
        }

        /// <summary>
        /// Firmware Version
        /// </summary>
        public string FirmwareVersion
        {
            get { return _firmwareVersion; }
            set
            {
                _firmwareVersion = value;
                RaisePropertyChanged("FirmwareVersion");
            }
        }

        /// <summary>
        /// Dante Controller Version
        /// </summary>
        public string DanteVersion
        {
            get { return _danteVersion; }
            set
            {
                _danteVersion = value;
                RaisePropertyChanged("DanteVersion");
            }
        }

        /// <summary>
        /// Dante Expantion card version
        /// </summary>
        public string DanteExpVersion
        {
            get { return _danteExpVersion; }
            set
            {
                _danteExpVersion = value;
                RaisePropertyChanged("DanteExpVersion");
            }
        }

        /// <summary>
        /// MAC address of connected device
        /// </summary>
        public string MacAddress
        {
            get { return _macAddress; }
            set
            {
                _macAddress = value;
                RaisePropertyChanged("MacAddress");
            }
        }

        /// <summary>
        /// IPv4 address of connected device
        /// </summary>
        public string DeviceIPAddress
        {
            get { return _deviceIPAddress; }
            set
            {
                _deviceIPAddress = value;
                RaisePropertyChanged("DeviceIPAddress");
            }
        }

        /// <summary>
        /// Using DHCP for IP address assignment
        /// </summary>
        public bool UseDHCP
        {
            get { return _useDHCP; }
            set
            {
                _useDHCP = value;
                RaisePropertyChanged("UseDHCP");
            }
        }

       /// <summary>
       /// Type of expansion card installed
       /// </summary>
        public DeviceCardInfo.DeviceCardType ExpansionCardType
        {
            // Computed from ExpansionCardCount on each read; a count equal to none of the three
            // card constants, such as the 0 set when card 1 has no IP address, gives None unless a
            // constant is zero.
            get
            {
                switch (ExpansionCardCount)
                {
                    case DeviceCardInfo.DANTE_CARD_64_DANTE_CHANNEL_COUNT:
                        return DeviceCardInfo.DeviceCardType.DanteCard64;
                    case DeviceCardInfo.DANTE_CARD_128_DANTE_CHANNEL_COUNT:
                        return DeviceCardInfo.DeviceCardType.DanteCard128;
                    case DeviceCardInfo.DANTE_CARD_256_DANTE_CHANNEL_COUNT:
                        return DeviceCardInfo.DeviceCardType.DanteCard256;
                    default:
                        return DeviceCardInfo.DeviceCardType.None;
                }
            }
        }

        /// <summary>
        /// Dante expansion card chanel count
        /// </summary>
        public ushort ExpansionCardCount
        {
            get { return _expansionCardCount; }
            // Raises ExpansionCardType as well, so the derived card type refreshes whenever the
            // count changes.
            set
            {
                _expansionCardCount = value;
                RaisePropertyChanged("ExpansionCardCount");
                RaisePropertyChanged("ExpansionCardType");
            }
        }

        /// <summary>
        /// Dante mainboard device name
        /// </summary>
        public string DanteMainBoardDeviceName
        {
            get { return _danteMainBoardDeviceName; }
            set
            {
                _danteMainBoardDeviceName = value;
                RaisePropertyChanged("DanteMainBoardDeviceName");
            }
        }
        
        /// <summary>
        /// Dante Mainboard Primary MAC address
        /// </summary>
        public string DanteMainBoardPrimaryMacAddress
        {
            get { return _danteMainBoardPrimaryMacAddress; }
            set
            {
                _danteMainBoardPrimaryMacAddress = value;
                RaisePropertyChanged("DanteMainBoardPrimaryMacAddress");
            }
        }

        /// <summary>
        /// Dante Mainboard Secondary MAC address
        /// </summary>
        public string DanteMainBoardSecondaryMacAddress
        {
            get { return _danteMainBoardSecondaryMacAddress; }
            set
            {
                _danteMainBoardSecondaryMacAddress = value;
                RaisePropertyChanged("DanteMainBoardSecondaryMacAddress");
            }
        }
        
        /// <summary>
        /// Dante mainboard Primary IP address
        /// </summary>
        public string DanteMainBoardPrimaryIpAddress
        {
            get { return _danteMainBoardPrimaryIpAddress; }
            set
            {
                _danteMainBoardPrimaryIpAddress = value;
                RaisePropertyChanged("DanteMainBoardPrimaryIpAddress");
            }
        }
        
        /// <summary>
        /// Dante mainboard Secondary IP address
        /// </summary>
        public string DanteMainBoardSecondaryIpAddress
        {
            get { return _danteMainBoardSecondaryIpAddress; }
            set
            {
                _danteMainBoardSecondaryIpAddress = value;
                RaisePropertyChanged("DanteMainBoardSecondaryIpAddress");
            }
        }

        /// <summary>
        /// Device Name of expansin card
        /// </summary>
        public string DanteExpCardDeviceName
        {
            get { return _danteExpCardDeviceName; }
            set
            {
                _danteExpCardDeviceName = value;
                RaisePropertyChanged("DanteExpCardDeviceName");
            }
        }

        /// <summary>
        /// Primary MAC address of expansion card
        /// </summary>
        public string DanteExpCardPrimaryMacAddress
        {
            get { return _danteExpCardPrimaryMacAddress; }
            set
            {
                _danteExpCardPrimaryMacAddress = value;
                RaisePropertyChanged("DanteExpCardPrimaryMacAddress");
            }
        }

        /// <summary>
        /// Secondary MAC address of expansion card
        /// </summary>
        public string DanteExpCardSecondaryMacAddress
        {
            get { return _danteExpCardSecondaryMacAddress; }
            set
            {
                _danteExpCardSecondaryMacAddress = value;
                RaisePropertyChanged("DanteExpCardSecondaryMacAddress");
            }
        }

        /// <summary>
        /// Primary IPv4 address of expansion card
        /// </summary>
        public string DanteExpCardPrimaryIpAddress
        {
            get { return _danteExpCardPrimaryIpAddress; }
            set
            {
                _danteExpCardPrimaryIpAddress = value;
                RaisePropertyChanged("DanteExpCardPrimaryIpAddress");
            }
        }

        /// <summary>
        /// Secondary IPv4 address of expansion card
        /// </summary>
        public string DanteExpCardSecondaryIpAddress
        {
            get { return _danteExpCardSecondaryIpAddress; }
            set
            {
                _danteExpCardSecondaryIpAddress = value;
                RaisePropertyChanged("DanteExpCardSecondaryIpAddress");
            }
        }

        /// <summary>
        /// Does device have redundant device
        /// </summary>
        public bool HasRedundant
        {
            // Read by the VersionCmd branch: version replies for RDeviceID are applied only while
            // this is true.
            get => _hasRedundant;
            set
            {
                _hasRedundant = value;
                RaisePropertyChanged("HasRedundant");
            }
        }

        /// <summary>
        /// is redundant device active
        /// </summary>
        public bool IsRedundantActive
        {
            get { return _isRedundantActive; }
            // Unlike the other fields, this is not filled from the VTable; it comes from the
            // Redundant property request sent by RequestUpdates.
            set {
                _isRedundantActive = value;
                RaisePropertyChanged("IsRedundantActive");
            }
        }

        /// <summary>
        /// Type of device attached
        /// </summary>
        public DeviceInfo.ProductID RDeviceType
        {
            // Same mapping as DeviceType, applied to the redundant device's family and mainboard
            // channel count.
            get
            {
                if (RFamilyDeviceType == Constants.EDevices.GreenRiver)
                {
                    switch (RDanteMainBoardChannelCount)
                    {
                        case DeviceInfo.DANTE_CHANNELS_GREENRIVER64:
                            return DeviceInfo.ProductID.GreenRiver64;
                        case DeviceInfo.DANTE_CHANNELS_GREENRIVER128:
                            return DeviceInfo.ProductID.GreenRiver128;
                        case DeviceInfo.DANTE_CHANNELS_GREENRIVER256:
                            return DeviceInfo.ProductID.GreenRiver256;
                        default:
                            return DeviceInfo.ProductID.Unknown;
                    }
                }
                return DeviceInfo.ProductID.Unknown;
            }
        }

        /// <summary>
        /// Device Type numeric Id
        /// </summary>
        public Constants.EDevices RFamilyDeviceType
        {
            // Raises RDeviceType as well, because that value is derived from this one.
            get { return _rFamilyDeviceType; }
            set
            {
                _rFamilyDeviceType = value;
                RaisePropertyChanged("RFamilyDeviceType");
                RaisePropertyChanged("RDeviceType");
            }
        }


        /// <summary>
        /// DChannel Count of Dante mainboard
        /// </summary>
        public ushort RDanteMainBoardChannelCount
        {
            get { return _rDanteMainBoardChannelCount; }
            // Raises RDeviceType as well, for the same reason.
            set
            {
                _rDanteMainBoardChannelCount = value;
                RaisePropertyChanged("RDanteMainBoardChannelCount");
                RaisePropertyChanged("RDeviceType");
            }
        }

        /// <summary>
        /// DeviceID
        /// </summary>
        public UInt32 RDeviceID
        {
            get { return _rDeviceID; }
            set
            {
                _rDeviceID = value;
                RaisePropertyChanged("RDeviceID");
            }
        }

        /// <summary>
        /// Device Name
        /// </summary>
        public string RDeviceName
        {
            get { return _rDeviceName; }
            set
            {
                _rDeviceName = value;
                RaisePropertyChanged("RDeviceName");
            }
        }

        /// <summary>
        /// Serial Number
        /// </summary>
        public string RSerialNumber
        {
            get { return _rSerialNumber; }
            set
            {
                _rSerialNumber = value;
                RaisePropertyChanged("RSerialNumber");
            }
        }

        /// <summary>
        /// Firmware Version
        /// </summary>
        public string RFirmwareVersion
        {
            get { return _rFirmwareVersion; }
            set
            {
                _rFirmwareVersion = value;
                RaisePropertyChanged("RFirmwareVersion");
            }
        }

        /// <summary>
        /// Dante Controller Version
        /// </summary>
        public string RDanteVersion
        {
            get { return _rDanteVersion; }
            set
            {
                _rDanteVersion = value;
                RaisePropertyChanged("RDanteVersion");
            }
        }

        /// <summary>
        /// Dante Expantion card version
        /// </summary>
        public string RDanteExpVersion
        {
            get { return _rDanteExpVersion; }
            set
            {
                _rDanteExpVersion = value;
                RaisePropertyChanged("RDanteExpVersion");
            }
        }

        /// <summary>
        /// MAC address of connected device
        /// </summary>
        public string RMacAddress
        {
            get { return _rMacAddress; }
            set
            {
                _rMacAddress = value;
                RaisePropertyChanged("RMacAddress");
            }
        }

        /// <summary>
        /// IPv4 address of connected device
        /// </summary>
        public string RDeviceIPAddress
        {
            get { return _rDeviceIPAddress; }
            set
            {
                _rDeviceIPAddress = value;
                RaisePropertyChanged("RDeviceIPAddress");
            }
        }

        /// <summary>
        /// Using DHCP for IP address assignment
        /// </summary>
        public bool RUseDHCP
        {
            get { return _rUseDHCP; }
            set
            {
                _rUseDHCP = value;
                RaisePropertyChanged("RUseDHCP");
            }
        }

        /// <summary>
        /// Type of expansion card installed
        /// </summary>
        public DeviceCardInfo.DeviceCardType RExpansionCardType
        {
            // Same mapping as ExpansionCardType, applied to RExpansionCardCount.
            get
            {
                switch (RExpansionCardCount)
                {
                    case DeviceCardInfo.DANTE_CARD_64_DANTE_CHANNEL_COUNT:
                        return DeviceCardInfo.DeviceCardType.DanteCard64;
                    case DeviceCardInfo.DANTE_CARD_128_DANTE_CHANNEL_COUNT:
                        return DeviceCardInfo.DeviceCardType.DanteCard128;
                    case DeviceCardInfo.DANTE_CARD_256_DANTE_CHANNEL_COUNT:
                        return DeviceCardInfo.DeviceCardType.DanteCard256;
                    default:
                        return DeviceCardInfo.DeviceCardType.None;
                }
            }
        }

        /// <summary>
        /// Dante expansion card chanel count
        /// </summary>
        public ushort RExpansionCardCount
        {
            get { return _rExpansionCardCount; }
            // Raises RExpansionCardType as well, so the derived card type refreshes with the
            // count.
            set
            {
                _rExpansionCardCount = value;
                RaisePropertyChanged("RExpansionCardCount");
                RaisePropertyChanged("RExpansionCardType");
            }
        }

        /// <summary>
        /// Dante mainboard device name
        /// </summary>
        public string RDanteMainBoardDeviceName
        {
            get { return _rDanteMainBoardDeviceName; }
            set
            {
                _rDanteMainBoardDeviceName = value;
                RaisePropertyChanged("RDanteMainBoardDeviceName");
            }
        }

        /// <summary>
        /// Dante Mainboard Primary MAC address
        /// </summary>
        public string RDanteMainBoardPrimaryMacAddress
        {
            get { return _rDanteMainBoardPrimaryMacAddress; }
            set
            {
                _rDanteMainBoardPrimaryMacAddress = value;
                RaisePropertyChanged("RDanteMainBoardPrimaryMacAddress");
            }
        }

        /// <summary>
        /// Dante Mainboard Secondary MAC address
        /// </summary>
        public string RDanteMainBoardSecondaryMacAddress
        {
            get { return _rDanteMainBoardSecondaryMacAddress; }
            set
            {
                _rDanteMainBoardSecondaryMacAddress = value;
                RaisePropertyChanged("RDanteMainBoardSecondaryMacAddress");
            }
        }

        /// <summary>
        /// Dante mainboard Primary IP address
        /// </summary>
        public string RDanteMainBoardPrimaryIpAddress
        {
            get { return _rDanteMainBoardPrimaryIpAddress; }
            set
            {
                _rDanteMainBoardPrimaryIpAddress = value;
                RaisePropertyChanged("RDanteMainBoardPrimaryIpAddress");
            }
        }

        /// <summary>
        /// Dante mainboard Secondary IP address
        /// </summary>
        public string RDanteMainBoardSecondaryIpAddress
        {
            get { return _rDanteMainBoardSecondaryIpAddress; }
            set
            {
                _rDanteMainBoardSecondaryIpAddress = value;
                RaisePropertyChanged("RDanteMainBoardSecondaryIpAddress");
            }
        }

        /// <summary>
        /// Device Name of expansin card
        /// </summary>
        public string RDanteExpCardDeviceName
        {
            get { return _rDanteExpCardDeviceName; }
            set
            {
                _rDanteExpCardDeviceName = value;
                RaisePropertyChanged("RDanteExpCardDeviceName");
            }
        }

        /// <summary>
        /// Primary MAC address of expansion card
        /// </summary>
        public string RDanteExpCardPrimaryMacAddress
        {
            get { return _rDanteExpCardPrimaryMacAddress; }
            set
            {
                _rDanteExpCardPrimaryMacAddress = value;
                RaisePropertyChanged("RDanteExpCardPrimaryMacAddress");
            }
        }

        /// <summary>
        /// Secondary MAC address of expansion card
        /// </summary>
        public string RDanteExpCardSecondaryMacAddress
        {
            get { return _rDanteExpCardSecondaryMacAddress; }
            set
            {
                _rDanteExpCardSecondaryMacAddress = value;
                RaisePropertyChanged("RDanteExpCardSecondaryMacAddress");
            }
        }

        /// <summary>
        /// Primary IPv4 address of expansion card
        /// </summary>
        public string RDanteExpCardPrimaryIpAddress
        {
            get { return _rDanteExpCardPrimaryIpAddress; }
            set
            {
                _rDanteExpCardPrimaryIpAddress = value;
                RaisePropertyChanged("RDanteExpCardPrimaryIpAddress");
            }
        }

        /// <summary>
        /// Secondary IPv4 address of expansion card
        /// </summary>
        public string RDanteExpCardSecondaryIpAddress
        {
            get { return _rDanteExpCardSecondaryIpAddress; }
            set
            {
                _rDanteExpCardSecondaryIpAddress = value;
                RaisePropertyChanged("RDanteExpCardSecondaryIpAddress");
            }
        }


        /// <summary>
        /// Does solution has valid connection
        /// </summary>
        public bool HasSolution
        {
            // Not touched by ClearProperties, so its value survives RequestUpdates.
            get { return _hasSolution; }
            set
            {
                _hasSolution = value;
                RaisePropertyChanged("HasSolution");
            }
        }

        
        #endregion



        #region Methods

        /// <summary>
        /// Clean up resources
        /// </summary>
        public void Dispose()
        {
            // Uses the id stored by RequestUpdates; both events were attached to the same handler,
            // so both detach the same method.
            CommunicationManager.Instance.UnsubscribeToIncomingCommands(CommunicationManager.CommandSubscriptionType.SetValue_Matrix, _subscriptionID);
            CommunicationManager.Instance.LiveValuesFileEvent -= Instance_LiveValuesFileEvent;
            CommunicationManager.Instance.DanteNameLabelsEvent -= Instance_LiveValuesFileEvent;
        }

        /// <summary>
        /// Pass true when a new connection is made: it also zeroes both expansion card counts.
        /// Replies to the requests sent here arrive later, asynchronously, through
        /// IncomingCmdHandler, so callers must not expect the properties to be filled when this
        /// returns.
        /// </summary>
        public void RequestUpdates(bool connecting = false)
        {
            // Clears first so values from a previous session do not stay visible while the new
            // replies are pending.
            ClearProperties(connecting);

            // Subscription happens only while the stored id is 0, so repeat calls skip it as long
            // as the id returned by the first subscribe is nonzero.
            if (_subscriptionID == 0) //only subscribe once
            {
                CommunicationManager.Instance.SubscribeToIncomingCommands(CommunicationManager.CommandSubscriptionType.SetValue_Matrix, 
                                                                          IncomingCmdHandler,
                                                                          out _subscriptionID);
            }

            // Requests are sent only while connected. They ask for the device's Redundant property
            // and for the Name of Dante cards 0 and 1, whose replies the SetValue branch of
            // IncomingCmdHandler stores in IsRedundantActive, DanteMainBoardDeviceName and
            // DanteExpCardDeviceName.
            if (CommunicationManager.Instance.IsConnected())
            {
                //get redundant set value
                CommunicationManager.Instance.SendCommandToStack(SPacketHelpers.CreateGetValueSPacket(_dev.GRDevice.LocationID, CGRDevice.Redundant_PropertyID));

                //get dante channel names
                CommunicationManager.Instance.SendCommandToStack(SPacketHelpers.CreateGetValueSPacket(_dev.GRDevice.DanteCardInfo[0].LocationID, CDanteCardInfo.Name_PropertyID));
                // Asks for card 1 even when no expansion card is fitted; a reply for that location
                // is stored as the expansion card name.
                CommunicationManager.Instance.SendCommandToStack(SPacketHelpers.CreateGetValueSPacket(_dev.GRDevice.DanteCardInfo[1].LocationID, CDanteCardInfo.Name_PropertyID));
            }
        }


        /// <summary>
        /// Only exactly 1 maps to true; 0, 2 and 255 all give false.
        /// </summary>
        private static bool ByteToBool(byte value)
        {
            return value == 1 ? true : false;
        }

        /// <summary>
        /// Resets both devices to empty strings, zero and false, raising PropertyChanged for each.
        /// The expansion card counts are reset only when fullReset is true. The Dante card device
        /// names and HasSolution are not touched here and keep their last values until a reply
        /// replaces them.
        /// </summary>
        private void ClearProperties(bool fullReset = false)
        {
            // Family is reset to GreenRiver, not to a neutral value, so DeviceType after a clear
            // depends only on the zeroed channel count.
            DanteMainBoardChannelCount = 0;
            FamilyDeviceType = Constants.EDevices.GreenRiver;
            DeviceName = string.Empty;
            DeviceID = 0;
            SerialNumber = string.Empty;
            FirmwareVersion = string.Empty;
            DanteVersion = string.Empty;
            DanteExpVersion = string.Empty;
            MacAddress = string.Empty;
            DeviceIPAddress = string.Empty;
            UseDHCP = false;
            // On a partial reset the card count, and with it ExpansionCardType, keeps its previous
            // value while the card's addresses are blanked.
            if(fullReset)
                ExpansionCardCount = 0;
            DanteMainBoardPrimaryMacAddress = string.Empty;
            DanteMainBoardSecondaryMacAddress = string.Empty;
            DanteMainBoardPrimaryIpAddress = string.Empty;
            DanteMainBoardSecondaryIpAddress = string.Empty;
            DanteExpCardPrimaryMacAddress = string.Empty;
            DanteExpCardSecondaryMacAddress = string.Empty;
            DanteExpCardPrimaryIpAddress = string.Empty;
            DanteExpCardSecondaryIpAddress = string.Empty;

            // The redundant flags are cleared before the R fields; HasRedundant becomes true again
            // only when a VTable reply lists a second device.
            HasRedundant = false;
            IsRedundantActive = false;

            // Same reset for the redundant device, including the same GreenRiver family default
            // and the fullReset rule for RExpansionCardCount.
            RDanteMainBoardChannelCount = 0;
            RFamilyDeviceType = Constants.EDevices.GreenRiver;
            RDeviceName = string.Empty;
            RDeviceID = 0;
            RSerialNumber = string.Empty;
            RFirmwareVersion = string.Empty;
            RDanteVersion = string.Empty;
            RDanteExpVersion = string.Empty;
            RMacAddress = string.Empty;
            RDeviceIPAddress = string.Empty;
            RUseDHCP = false;
            if (fullReset)
                RExpansionCardCount = 0;
            RDanteMainBoardPrimaryMacAddress = string.Empty;
            RDanteMainBoardSecondaryMacAddress = string.Empty;
            RDanteMainBoardPrimaryIpAddress = string.Empty;
            RDanteMainBoardSecondaryIpAddress = string.Empty;
            RDanteExpCardPrimaryMacAddress = string.Empty;
            RDanteExpCardSecondaryMacAddress = string.Empty;
            RDanteExpCardPrimaryIpAddress = string.Empty;
            RDanteExpCardSecondaryIpAddress = string.Empty;
        }

        /// <summary>
        /// Sends requests only when connected and the card type is DanteCard256; any other card
        /// type, or a disconnected state, sends nothing. It asks card 1 for its primary and
        /// secondary MAC and IP addresses, then sends a version request for the expansion bridger.
        /// </summary>
        private void RequestExpansionCardUpdates(DeviceCardInfo.DeviceCardType cardType)
        {
            // The card type is passed in rather than read from ExpansionCardType, so the caller
            // decides which card state the requests are based on.
            if (CommunicationManager.Instance.IsConnected() && 
                cardType == DeviceCardInfo.DeviceCardType.DanteCard256)
            {
                //request dante expansion card updates

                //MAC Address
                CommunicationManager.Instance.SendCommandToStack(SPacketHelpers.CreateGetValueSPacket(_dev.GRDevice.DanteCardInfo[1].LocationID, CDanteCardInfo.MacAddress_PropertyID));
                CommunicationManager.Instance.SendCommandToStack(SPacketHelpers.CreateGetValueSPacket(_dev.GRDevice.DanteCardInfo[1].LocationID, CDanteCardInfo.SecondaryMacAddress_PropertyID));

                //IP Address
                CommunicationManager.Instance.SendCommandToStack(SPacketHelpers.CreateGetValueSPacket(_dev.GRDevice.DanteCardInfo[1].LocationID, CDanteCardInfo.IPAddress_PropertyID));
                CommunicationManager.Instance.SendCommandToStack(SPacketHelpers.CreateGetValueSPacket(_dev.GRDevice.DanteCardInfo[1].LocationID, CDanteCardInfo.SecondaryIPAddress_PropertyID));

                // The version request carries empty strings and the device's own DeviceID; a reply
                // is applied by the VersionCmd branch only if its DeviceID matches the DeviceID
                // property taken from the VTable.
                CVersionCmd versionCmd = new CVersionCmd();
                versionCmd.DeviceID = _dev.GRDevice.DeviceID;
                versionCmd.VersionString = string.Empty;
                versionCmd.Message = string.Empty;
                versionCmd.DeviceType = (ushort)Constants.EDevices.DeviceType_DanteExpansionBridger;
                // Type number 1 matches the only number the VersionCmd branch accepts for
                // DanteExpVersion.
                versionCmd.DeviceTypeNumber = 1;

                // The command is serialised by GetPacketData and queued like the get-value packets
                // above.
                CommunicationManager.Instance.SendCommandToStack(versionCmd.GetPacketData());
            }
        }
        #endregion



        /// <summary>
        /// Incoming Live values file
        /// </summary>        
        private void Instance_LiveValuesFileEvent(IEnumerable<C1Packet.SPacket> liveValue, BrilaTor.LiveValuesType liveValuesType)
        {
            // Each packet is handled in order by the same handler used for the SetValue_Matrix
            // subscription; liveValuesType is not used, and a null sequence would throw
            // NullReferenceException in the foreach.
            foreach (C1Packet.SPacket packet in liveValue)
            {
                IncomingCmdHandler(packet);
            }
        }

        /// <summary>
        /// Incoming packet handler
        /// </summary>
        private void IncomingCmdHandler(C1Packet.SPacket sPacket)
        {
            //decode command
            Tuple<Constants.EPayloadType, object> ret = Decoder.CommandDecoder(sPacket);
            // Packets the decoder cannot turn into a payload are ignored.
            if (ret == null)
                return;

            //switch to decoded command
            switch (ret.Item1)
            {
                // SetValue replies update only the Dante card Name and the device Redundant
                // property; every other property ID falls through to the break.
                case Constants.EPayloadType.SetValue:   //handle set messages (i.e. change of data)
                    {
                        // The as cast yields null for a payload of another type, so such packets
                        // and failed replies are both skipped.
                        CSetValue cmd = ret.Item2 as CSetValue;
                        if (cmd == null || cmd.SuccessStatus == false)
                            break;

                        // The card is identified by comparing the reply's LocationID with the
                        // location IDs in _dev: card 0 updates the mainboard name, card 1 the
                        // expansion card name, and any other location is ignored.
                        if (cmd.PropertyID == CDanteCardInfo.Name_PropertyID) //need to handle differnet cards
                        {
                            //device name
                            if (cmd.LocationID.Equals(_dev.GRDevice.DanteCardInfo[0].LocationID))
                            {
                                // The explicit string cast throws InvalidCastException if
                                // BytesToObject returns a non-string for this property type.
                                DanteMainBoardDeviceName = (string)C1Packet.BytesToObject(cmd.PropertyTypeID, cmd.ValueArray);
                            }
                            else if (cmd.LocationID.Equals(_dev.GRDevice.DanteCardInfo[1].LocationID))
                            {
                                DanteExpCardDeviceName = (string)C1Packet.BytesToObject(cmd.PropertyTypeID, cmd.ValueArray);
                            }
                            

                        }
                        else if (cmd.PropertyID == CGRDevice.Redundant_PropertyID)
                        {
                            // The unboxing cast requires the decoded object to be a boxed byte
                            // exactly; any other boxed type throws InvalidCastException, and a
                            // null result throws NullReferenceException.
                            IsRedundantActive = ByteToBool((byte)C1Packet.BytesToObject(cmd.PropertyTypeID, cmd.ValueArray));
                        }

                
                        break;
                    }
                //handling VTable as get to initilize stream names for different devices
                case Constants.EPayloadType.VTableCmd:
                    {
                        // A VTable reply fills the full identity and addressing of the primary
                        // device, and of the redundant device when present.
                        CVTableCmd cmd = ret.Item2 as CVTableCmd;
                        if (cmd == null || cmd.SuccessStatus == false)
                            break;

                        // Entry 0 is read only when the table is not empty; an empty table leaves
                        // every property as it was.
                        if (cmd.VTable.Count > 0)
                        {
                            //service: 1
                            MacAddress = cmd.VTable.VTableDevice[0].MacAddress;
                            SerialNumber = cmd.VTable.VTableDevice[0].SerialNumber;
                            DeviceID = cmd.VTable.VTableDevice[0].IDNode.ObjectID; 
                            // The family is set before the channel count, so DeviceType is raised
                            // twice and its final value reflects both.
                            FamilyDeviceType = (Constants.EDevices)cmd.VTable.VTableDevice[0].DeviceType;
                            DanteMainBoardChannelCount = cmd.VTable.VTableDevice[0].DanteCardInfo[0].ChannelCount;
                            DeviceIPAddress = cmd.VTable.VTableDevice[0].IPAddress;
                            DeviceName = cmd.VTable.VTableDevice[0].Name;
                            DanteMainBoardDeviceName = cmd.VTable.VTableDevice[0].DanteCardInfo[0].Name;
                            DanteMainBoardPrimaryIpAddress = cmd.VTable.VTableDevice[0].DanteCardInfo[0].IPAddress;
                            DanteMainBoardSecondaryIpAddress = cmd.VTable.VTableDevice[0].DanteCardInfo[0].SecondaryIPAddress;
                            DanteMainBoardPrimaryMacAddress = cmd.VTable.VTableDevice[0].DanteCardInfo[0].MacAddress;
                            DanteMainBoardSecondaryMacAddress = cmd.VTable.VTableDevice[0].DanteCardInfo[0].SecondaryMacAddress;
                            // An empty or null IP on card 1 means no expansion card: the count
                            // becomes 0 and ExpansionCardType reads None. The card's name and
                            // addresses are left unchanged in that case.
                            if (String.IsNullOrEmpty(cmd.VTable.VTableDevice[0].DanteCardInfo[1].IPAddress))
                            {
                                ExpansionCardCount = 0;
                            }
                            else
                            {
                                // With an IP present the card's channel count decides
                                // ExpansionCardType; for example a count equal to
                                // DANTE_CARD_256_DANTE_CHANNEL_COUNT gives DanteCard256.
                                ExpansionCardCount = cmd.VTable.VTableDevice[0].DanteCardInfo[1].ChannelCount;
                                DanteExpCardDeviceName = cmd.VTable.VTableDevice[0].DanteCardInfo[1].Name;
                                DanteExpCardPrimaryMacAddress = cmd.VTable.VTableDevice[0].DanteCardInfo[1].MacAddress;
                                DanteExpCardPrimaryIpAddress = cmd.VTable.VTableDevice[0].DanteCardInfo[1].IPAddress;
                                DanteExpCardSecondaryMacAddress = cmd.VTable.VTableDevice[0].DanteCardInfo[1].SecondaryMacAddress;
                                DanteExpCardSecondaryIpAddress = cmd.VTable.VTableDevice[0].DanteCardInfo[1].SecondaryIPAddress;
                            }
                            

                            //Get devices redundant info
                            if(cmd.VTable.Count >= 2)
                            {
                                // Two or more entries mean entry 1 is the redundant device;
                                // entries after index 1 are never read.
                                HasRedundant = true;

                                // Entry 1 is copied into the R properties with the same field
                                // mapping used for entry 0.
                                RMacAddress = cmd.VTable.VTableDevice[1].MacAddress;
                                RSerialNumber = cmd.VTable.VTableDevice[1].SerialNumber;
                                RDeviceID = cmd.VTable.VTableDevice[1].IDNode.ObjectID;
                                RFamilyDeviceType = (Constants.EDevices)cmd.VTable.VTableDevice[1].DeviceType;
                                RDanteMainBoardChannelCount = cmd.VTable.VTableDevice[1].DanteCardInfo[0].ChannelCount;
                                RDeviceIPAddress = cmd.VTable.VTableDevice[1].IPAddress;
                                RDeviceName = cmd.VTable.VTableDevice[1].Name;
                                RDanteMainBoardDeviceName = cmd.VTable.VTableDevice[1].DanteCardInfo[0].Name;
                                RDanteMainBoardPrimaryIpAddress = cmd.VTable.VTableDevice[1].DanteCardInfo[0].IPAddress;
                                RDanteMainBoardSecondaryIpAddress = cmd.VTable.VTableDevice[1].DanteCardInfo[0].SecondaryIPAddress;
                                RDanteMainBoardPrimaryMacAddress = cmd.VTable.VTableDevice[1].DanteCardInfo[0].MacAddress;
                                RDanteMainBoardSecondaryMacAddress = cmd.VTable.VTableDevice[1].DanteCardInfo[0].SecondaryMacAddress;
                                // Same expansion card rule as for the primary device: an empty
                                // card 1 IP sets RExpansionCardCount to 0 and leaves the other
                                // card fields unchanged.
                                if (String.IsNullOrEmpty(cmd.VTable.VTableDevice[1].DanteCardInfo[1].IPAddress))
                                {
                                    RExpansionCardCount = 0;
                                }
                                else
                                {
                                    RExpansionCardCount = cmd.VTable.VTableDevice[1].DanteCardInfo[1].ChannelCount;
                                    RDanteExpCardDeviceName = cmd.VTable.VTableDevice[1].DanteCardInfo[1].Name;
                                    RDanteExpCardPrimaryMacAddress = cmd.VTable.VTableDevice[1].DanteCardInfo[1].MacAddress;
                                    RDanteExpCardPrimaryIpAddress = cmd.VTable.VTableDevice[1].DanteCardInfo[1].IPAddress;
                                    RDanteExpCardSecondaryMacAddress = cmd.VTable.VTableDevice[1].DanteCardInfo[1].SecondaryMacAddress;
                                    RDanteExpCardSecondaryIpAddress = cmd.VTable.VTableDevice[1].DanteCardInfo[1].SecondaryIPAddress;
                                }
                            }
                            else
                            {
                                // Only the flag is cleared; the R properties keep whatever values
                                // they held before.
                                HasRedundant = false;
                            }
                        }
                        break;
                    }
                case Constants.EPayloadType.VersionCmd:
                    {
                        // Version replies are routed by DeviceID, so they land only after a VTable
                        // reply has set DeviceID or RDeviceID; after ClearProperties both are 0.
                        CVersionCmd cmd = ret.Item2 as CVersionCmd;
                        if (cmd == null || cmd.SuccessStatus == false)
                            break;

                        // The primary device is checked first, so if both IDs are equal the reply
                        // always updates the primary fields and never the redundant ones.
                        if (cmd.DeviceID == DeviceID)
                        {
                            // The pair of DeviceType and DeviceTypeNumber 1 selects which version
                            // string is set; any other type or number is ignored.
                            if (cmd.DeviceType == (ushort)Constants.EDevices.GreenRiver && cmd.DeviceTypeNumber == 1)
                            {
                                // Trim removes surrounding whitespace from the reported string; a
                                // null VersionString would throw NullReferenceException here.
                                FirmwareVersion = cmd.VersionString.Trim();
                            }
                            else if (cmd.DeviceType == (ushort)Constants.EDevices.DeviceType_DanteBridgerDante && cmd.DeviceTypeNumber == 1)
                            {
                                DanteVersion = cmd.VersionString.Trim();
                            }
                            else if(cmd.DeviceType == (ushort)Constants.EDevices.DeviceType_DanteExpansionBridger && cmd.DeviceTypeNumber == 1)
                            {
                                DanteExpVersion = cmd.VersionString.Trim();
                            }
                        }
                        else if (HasRedundant && cmd.DeviceID == RDeviceID)
                        {
                            // The redundant branch needs HasRedundant, so a reply whose DeviceID
                            // matches a stale RDeviceID left over from a single-device VTable is
                            // ignored.
                            if (cmd.DeviceType == (ushort)Constants.EDevices.GreenRiver && cmd.DeviceTypeNumber == 1)
                            {
                                RFirmwareVersion = cmd.VersionString.Trim();
                            }
                            else if (cmd.DeviceType == (ushort)Constants.EDevices.DeviceType_DanteBridgerDante && cmd.DeviceTypeNumber == 1)
                            {
                                RDanteVersion = cmd.VersionString.Trim();
                            }
                            else if (cmd.DeviceType == (ushort)Constants.EDevices.DeviceType_DanteExpansionBridger && cmd.DeviceTypeNumber == 1)
                            {
                                RDanteExpVersion = cmd.VersionString.Trim();
                            }
                        }
                        break;
                    }
            }
        }
    }
}
