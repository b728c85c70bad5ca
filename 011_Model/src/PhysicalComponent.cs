/*
 * Holds one physical component placed on a layout: its ID, names, type, X/Y offsets, device type,
 * DID and connector index, a PLink device ID, and Dante and card placement. Values come in through
 * the constructor and go out either as XML attributes from Serialize or as a CPhysicalComponent
 * from GetRmrObject. Afterwards only the offsets, names, IsEnabled and the device type and DID
 * change, and the X, Y and Name setters raise change notifications. A stored Y offset of zero is
 * read as "position not set".
 */
using Common;
using Common.Devices;
using Common.Interfaces;
using static Common.Utahsystem;
using IxteLix;
using System.Xml.Linq;

namespace Model
{
    public class PhysicalComponent : ModelNotifyChanged, ISerialize
    {
        private uint _ID; 
        private string _name;
        private decimal _xOffset;
        private decimal _yOffset;
        private PhysicalComponentType _physCompType;
        private string _secondaryName;
        private DeviceInfo.ProductID _deviceType;
        private int _DID;
        private int _connectorIndex;
        private uint _pLinkDevID;
        private int _danteConnectorNum;
        private int _danteIndex;
        private bool _isEnabled;
        private uint _cardID;
        private ushort _cardIndex;

        /// <summary>
        /// cardID, cardIndex, danteConnectorNum and danteIndex default to 0, and isEnabled to true.
        /// </summary>
        public PhysicalComponent(uint ID, PhysicalComponentType physCompType, string name, string secondaryName, decimal xOffset, decimal yOffset,
            DeviceInfo.ProductID deviceType, int DID, int connectorIndex, uint pLinkDevID, uint cardID = 0, ushort cardIndex = 0, bool isEnabled = true, int danteConnectorNum = 0, int danteIndex = 0) 
        {
            _ID = ID;
            _physCompType = physCompType;
            _name = name;
            _secondaryName = secondaryName;
            _xOffset = xOffset;
            _yOffset = yOffset;
            _deviceType = deviceType;
            _DID = DID;
            _connectorIndex = connectorIndex;
            _isEnabled = isEnabled;
            _pLinkDevID = pLinkDevID;
            _danteConnectorNum = danteConnectorNum;
            _danteIndex = danteIndex;
            _cardID = cardID;
            _cardIndex = cardIndex;
        }

        #region Methods
        /// <summary>
        /// DeviceType is passed as the enum itself, so XAttribute writes its ToString form, which
        /// is the member name, or a number if the value has no name. PhysicalComponentType, by
        /// contrast, is cast to int. SecondaryName, IsEnabled and the card values are not written.
        /// </summary>
        public XElement Serialize()
        {
            return new XElement("PhysicalComponent",
                new XAttribute("ID", _ID),
                new XAttribute("Name", _name),
                new XAttribute("XOffset", _xOffset),
                new XAttribute("YOffset", _yOffset),
                new XAttribute("DeviceType", _deviceType),
                new XAttribute("DeviceDID", _DID),
                new XAttribute("DeviceConnectorIndex", _connectorIndex),
                new XAttribute("PhysicalComponentType", (int)_physCompType),
                new XAttribute("PLinkDevID", _pLinkDevID),
                new XAttribute("DanteConnectorNumber", _danteConnectorNum),
                new XAttribute("DanteIndex", _danteIndex));
        }
        #endregion

        #region Properties


        public uint ID
        {
            get { return _ID; }
        }
        public decimal X
        {
            get { return _xOffset; }
            set
            {
                _xOffset = value;
                RaisePropertyChanged("X");
            }
        }
        public decimal Y
        {
            // Reads as 1 while the stored offset is 0, so an unplaced component still gets a
            // usable Y. locationIsSet tells the two cases apart, and Serialize and GetRmrObject
            // pass on the raw 0.
            get { return _yOffset == 0 ? 1 : _yOffset; }
            set
            {
                _yOffset = value;
                RaisePropertyChanged("Y");
            }
        }
        /// <summary>
        /// Looks only at the stored Y offset, so a component with Y 0 counts as unplaced whatever
        /// its X.
        /// </summary>
        public bool locationIsSet { get { return _yOffset != 0; } }
        public PhysicalComponentType PhysicalComponentType
        {
            get { return _physCompType; }
        }
        public string Name
        {
            get { return _name; }
            // Assigns and raises the Name notification only when the value actually changes.
            internal set
            {
                if (value != _name)
                {
                    _name = value;
                    RaisePropertyChanged("Name");
                }
            }
        }
        public string SecondaryName
        {
            get { return _secondaryName; }
            internal set
            {
                _secondaryName = value;
            }
        }
        public DeviceInfo.ProductID DeviceType
        {
            get { return _deviceType; }
        }
        public int DeviceDID
        {
            get { return _DID; }
        }
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }
        public int DeviceConnectorIndex
        {
            get { return _connectorIndex; }
        }
        public uint pLinkDevID
        {
            get { return _pLinkDevID; }
        }
        public int DanteConnectorNum
        {
            get { return _danteConnectorNum; }
        }
        public int DanteIndex
        {
            get { return _danteIndex; }
        }
        public uint CardID
        {
            get { return _cardID; }
        }
        public ushort CardIndex { get { return _cardIndex; } }
        #endregion

        /// <summary>
        /// Passes the raw offsets rather than the Y getter's value. DeviceDID is narrowed to byte,
        /// DanteConnectorNumber to short, and the device type, connector index, component type and
        /// DanteIndex to ushort. Out-of-range values wrap unless overflow checking is enabled.
        /// </summary>
        internal CPhysicalComponent GetRmrObject()
        {
            return new CPhysicalComponent()
            {
                ID = this._ID,
                Name = this._name,
                SecondaryName = this._secondaryName,
                X = this._xOffset,
                Y = this._yOffset,
                DeviceType = (ushort)this._deviceType,
                DeviceDID = (byte)this._DID,
                DeviceConnectorIndex = (ushort)this._connectorIndex,
                PhysicalComponentType = (ushort)this._physCompType,
                PLinkDeviceID = this._pLinkDevID,
                DanteConnectorNumber = (short)this._danteConnectorNum,
                DanteIndex = (ushort)this._danteIndex,
                IsEnabled = this._isEnabled,
                CardID = this._cardID,
                CardIndex = this._cardIndex,
            };
        }

        /// <summary>
        /// Same contract as LogicalComponent.UpdateDeviceInfo: the device type is always replaced,
        /// and the DID only when a value other than -1 is passed.
        /// </summary>
        internal void UpdateDeviceInfo(DeviceInfo.ProductID propertyID, int DID = -1)
        {
            _deviceType = propertyID;
            if (DID != -1)
            {
                _DID = DID;
            }
        }
    }
}
