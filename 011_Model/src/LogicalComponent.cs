/*
 * Holds one routable channel of a device: its IDs, names, component type, owning physical
 * component, device type, DID and connector index, plus Dante and card placement. It is built
 * either from separate values or by copying every field of a CLogicalComponent, and GetRmrObject
 * builds a CLogicalComponent back with the reverse casts. Serialize writes a fixed set of these
 * values as attributes of a LogicalComponent XML element. After construction only IsSelected,
 * IsEnabled, the internal name setters and UpdateDeviceInfo change state. RoutableType derives a
 * routing category from the component type each time it is read.
 */
using Common;
using Common.Interfaces;
using static Common.Utahsystem;
using IxteLix;
using System.Xml.Linq;
using Common.Devices;

namespace Model
{
    public class LogicalComponent : ModelNotifyChanged, IRoutable, ISerialize
    {
        #region Members
        private LogicalComponentType _logicalCompType;
        private uint _physCompID;
        private bool _isEnabled;
        /// <summary>
        /// The Dante and card fields stay 0 when the first constructor is called without them.
        /// </summary>
        private int _danteConnectorNum;
        private int _danteIndex;
        private uint _cardID;
        private ushort _cardIndex;
        private string _name;
        private uint _ID;
        private string _secondaryName;
        /// <summary>
        /// Neither constructor sets this, so it starts false, and GetRmrObject does not copy it.
        /// </summary>
        private bool _isSelected;

        #endregion
        /// <summary>
        /// These are private auto-properties rather than plain fields. UpdateDeviceInfo can
        /// reassign the device type and DID later, while the connector index is set only by the
        /// constructors.
        /// </summary>
        private DeviceInfo.ProductID _deviceType { get; set; }
        private int _deviceDID { get; set; }
        private int _deviceConnectorIndex { get; set; }
        #region Constructors
        /// <summary>
        /// cardID, cardIndex, danteConnectorNum and danteIndex default to 0 and isEnabled to true.
        /// A caller passing only the first eight arguments therefore gets an enabled component
        /// whose card and Dante values are all zero.
        /// </summary>
        public LogicalComponent(uint ID, string name, string secondaryName, LogicalComponentType logicalCompType, uint physCompID, DeviceInfo.ProductID deviceType, int DID, int connectorIndex, uint cardID = 0, ushort cardIndex = 0, bool isEnabled = true, int danteConnectorNum = 0, int danteIndex = 0)
        {
            _ID = ID;
            _name = name;
            _secondaryName = secondaryName;
            _logicalCompType = logicalCompType;
            _physCompID = physCompID;
            _deviceType = deviceType;
            _deviceDID = DID;
            _isEnabled = isEnabled;
            _deviceConnectorIndex = connectorIndex;
            _danteConnectorNum = danteConnectorNum;
            _cardID = cardID;
            _cardIndex = cardIndex;
            _danteIndex = danteIndex;
        }

        /// <summary>
        /// Copies each field of the CLogicalComponent and casts its numeric LogicalComponentType
        /// and DeviceType back to the enums; GetRmrObject does the reverse conversion. IsSelected
        /// is not part of the copy.
        /// </summary>
        public LogicalComponent(CLogicalComponent cLogComp)
        {
            _ID = cLogComp.ID;
            _name = cLogComp.Name;
            _secondaryName = cLogComp.SecondaryName;
            _logicalCompType = (LogicalComponentType)cLogComp.LogicalComponentType;
            _physCompID = cLogComp.PhysicalComponentID;
            _danteConnectorNum = cLogComp.DanteConnectorNumber;
            _danteIndex = cLogComp.DanteIndex;
            _deviceType = (DeviceInfo.ProductID)cLogComp.DeviceType;
            _deviceDID = cLogComp.DeviceDID;
            _cardID = cLogComp.CardID;
            _cardIndex = cLogComp.CardIndex;
            _deviceConnectorIndex = cLogComp.DeviceConnectorIndex;
            _isEnabled = cLogComp.IsEnabled;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Only ID, Name, PhysicalComponentID, DanteConnectorNumber, DeviceDID,
        /// DeviceConnectorIndex, and the component and device types as integers are written. A null
        /// name makes the XAttribute constructor throw.
        /// </summary>
        public XElement Serialize()
        {
            return new XElement("LogicalComponent",
                new XAttribute("ID", _ID),
                new XAttribute("Name", _name),
                new XAttribute("LogicalComponentType", (int)_logicalCompType),
                new XAttribute("PhysicalComponentID", _physCompID),
                new XAttribute("DanteConnectorNumber", _danteConnectorNum),
                new XAttribute("DeviceType", (int)_deviceType),
                new XAttribute("DeviceDID", _deviceDID),
                new XAttribute("DeviceConnectorIndex", _deviceConnectorIndex));
        }
        #endregion

        #region Properties
        public LogicalComponentType LogicalComponentType
        {
            get { return _logicalCompType; }
        }
        public string Name
        {
            get { return _name; }
            // Assigns only when the value differs and raises no change notification.
            internal set
            {
                if (value != _name)
                {
                    _name = value;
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
        /// <summary>
        /// Adds the secondary name in parentheses only when it is non-empty. Name "Mic 1" with
        /// secondary "Left" gives "Mic 1 (Left)". With a null or empty secondary name the result is
        /// just "Mic 1".
        /// </summary>
        public string CombinedName
        {
            get
            {
                string combined = _name;
                if (!string.IsNullOrEmpty(_secondaryName))
                {
                    combined += " (" + _secondaryName + ")";
                }

                return combined;
            }
        }
        public uint ID
        {
            get { return _ID; }
        }
        public uint PhysicalComponentID
        {
            get { return _physCompID; }
        }
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }
        public DeviceInfo.ProductID DeviceType
        {
            get { return _deviceType; }
        }
        public int DeviceDID
        {
            get { return _deviceDID; }
        }
        public int DeviceConnectorIndex
        {
            get { return _deviceConnectorIndex; }
        }
        /// <summary>
        /// Maps the component type onto the routing type: each channel type answers the routable
        /// type of its own name; any type without its own case is reported as VideoInput.
        /// </summary>
        public RoutableType RoutableType
        {
            get
            {
                switch (_logicalCompType)
                {
                    case LogicalComponentType.Microphone:
                        return RoutableType.Microphone;
                    case LogicalComponentType.BasicMicrophone:
                        return RoutableType.BasicMicrophone;
                    case LogicalComponentType.BeamformingMic:
                        return RoutableType.BeamformingMic;
                    case LogicalComponentType.LineInput:
                        return RoutableType.LineInput;
                    case LogicalComponentType.Output:
                        return RoutableType.Output;
                    case LogicalComponentType.TelcoRx:
                        return RoutableType.TelcoRx;
                    case LogicalComponentType.TelcoTx:
                        return RoutableType.TelcoTx;
                    case LogicalComponentType.OutputGR:
                        return RoutableType.OutputGR;
                    case LogicalComponentType.VideoInput:
                        return RoutableType.VideoInput;
                    case LogicalComponentType.AudioInput:
                        return RoutableType.AudioInput;
                    case LogicalComponentType.VideoOutput:
                        return RoutableType.VideoOutput;
                    case LogicalComponentType.AudioOutput:
                        return RoutableType.AudioOutput;
                    // PLinkDevice maps to the differently spelled Plink member.
                    case LogicalComponentType.PLinkDevice:
                        return RoutableType.Plink;
                    case LogicalComponentType.DanteLineInput:
                        return RoutableType.DanteLineInput;
                    case LogicalComponentType.DanteOutput:
                        return RoutableType.DanteOutput;
                    case LogicalComponentType.USB:
                        return RoutableType.USB;
                    case LogicalComponentType.RS232:
                        return RoutableType.RS232;
                    default:
                        return RoutableType.VideoInput;
                }
            }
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
        /// Several values are narrowed on the way out: DeviceDID to byte, DanteConnectorNumber to
        /// short, and DanteIndex, DeviceConnectorIndex and both enums to ushort. Unless overflow
        /// checking is enabled, an out-of-range value wraps, so a DID of 300 would arrive as 44.
        /// The CCommand-style object gets IsEnabled, but not IsSelected.
        /// </summary>
        internal CLogicalComponent GetRmrObject()
        {
            return new CLogicalComponent()
            {
                LogicalComponentType = (ushort)_logicalCompType,
                ID = _ID,
                Name = _name,
                SecondaryName = _secondaryName,
                PhysicalComponentID = _physCompID,
                DanteConnectorNumber = (short)_danteConnectorNum,
                DanteIndex = (ushort)_danteIndex,
                CardID = _cardID,
                CardIndex = _cardIndex,
                DeviceType = (ushort)_deviceType,
                DeviceDID = (byte)_deviceDID,
                DeviceConnectorIndex = (ushort)_deviceConnectorIndex,
                IsEnabled = _isEnabled,
            };
        }

        /// <summary>
        /// The device type is always replaced, but the DID only when an argument is passed. Because
        /// -1 stands for "keep the current DID", a DID of -1 cannot be set through this method.
        /// </summary>
        internal void UpdateDeviceInfo(DeviceInfo.ProductID propertyID, int DID = -1)
        {
            _deviceType = propertyID;
            if (DID != -1)
            {
                _deviceDID = DID;
            }
        }
    }
}
