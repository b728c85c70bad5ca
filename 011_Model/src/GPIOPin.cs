using System.Xml.Linq;
using Common;
using Common.Interfaces;
using static Common.Utahsystem;
using IxteLix;

namespace Model
{
    /// <summary>
    /// GPIOPin
    /// </summary>
    /// <remarks>
    /// This class was moved to the MainProcessor Model because it is no 
    /// longer needed in the AP. Since a GPIO pin cannot have any relation to
    /// logical components within the system, the only necessary function was
    /// to track the pin's name (Used for example in the GPIO override pin widget).
    /// If the AP should ever need to keep track of GPIOPin objects, please
    /// rename this class to have a prefix GPIO for "Gain Peer Integration".
    /// </remarks>
    public class GPIOPin : ModelNotifyChanged, ISerialize
    {
        /// <summary>
        /// Everything but the name and room is fixed at construction; the shown code gives no XML
        /// loading constructor.
        /// </summary>
        private uint        _ID;
        private string      _name;
        private uint        _deviceID;
        private string      _port;
        private int         _pinNumber;
        private uint        _physRoomID;
        private GPIOPinType _gpioPinType;

        #region Constructors

        public GPIOPin(uint ID, uint deviceID, string port, int pinNumber, GPIOPinType gpioPinType, string name, uint physRoomID = 0)
        {
            _ID          = ID;
            _name        = name;
            _deviceID    = deviceID;
            _port        = port;
            _pinNumber   = pinNumber;
            _physRoomID  = physRoomID;
            _gpioPinType = gpioPinType;
        }

        #endregion

        #region ISerialize implementation

        /// <summary>
        /// Pin type is written as its integer value, so changing the enum's numbering changes how
        /// saved files read.
        /// </summary>
        public XElement Serialize()
        {
            // XAttribute throws on a null value, so a pin with a null name or port cannot be
            // serialized.
            return new XElement("GPIOPin",
                new XAttribute("ID", _ID),
                new XAttribute("DeviceID", _deviceID),
                new XAttribute("Port", _port),
                new XAttribute("PinNumber", _pinNumber),
                new XAttribute("PhysRoomID", _physRoomID),
                new XAttribute("PinType", (int) _gpioPinType),
                new XAttribute("Name", _name)
                );
        }

        #endregion

        #region Properties

        public uint ID { get { return _ID; } }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
            }
        }

        public uint DeviceID { get { return _deviceID; } }

        public string Port { get { return _port; } }

        public int PinNumber { get { return _pinNumber; } }

        public uint PhysRoomID
        {
            get { return _physRoomID; }
            // The comparison only skips equal writes; no change notification is raised either way.
            internal set
            {
                if (value != _physRoomID)
                {
                    _physRoomID = value;
                }
            }
        }

        public GPIOPinType PinType { get { return _gpioPinType; } }

        #endregion

        #region RMR
        /// <summary>
        /// Returns the model's RMR representation.
        /// </summary>
        internal CGPIOPin GetRmrObject()
        {
            // The pin number is cast to byte, so values above 255 wrap, e.g. 260 becomes 4, and
            // negative values wrap too.
            return new CGPIOPin
            {
                ID          = _ID,
                Name        = _name,
                DeviceID    = _deviceID,
                GPIOPort    = _port,
                PinNumber   = (byte) _pinNumber,
                PhysRoomID  = _physRoomID,
                GPIOPinType = (ushort) PinType
            };
        }
        #endregion
    }
}
