/*
 * Holds a controller's device ID, port index and X/Y offsets. It is built either from plain values
 * or from a CController protocol object. Serialize writes it as a "Controller" XML element, and
 * GetRmrObject turns it back into a CController. The offsets are kept as decimal in this class and
 * converted to float on the protocol side.
 */
using System.Xml.Linq;
using IxteLix;
using Common.Interfaces;
using Common;

namespace Model
{
    public class Controller : ModelNotifyChanged, ISerialize
    {
        private uint _deviceID;
		private decimal _xOffset;
		private decimal _yOffset;
        private uint _devicePortIndex;
		

        public Controller(uint devID, decimal xOffset, decimal yOffset, uint devicePortIndex = 0)
        {
            _deviceID = devID;
			_xOffset = xOffset;
			_yOffset = yOffset;
            _devicePortIndex = devicePortIndex;            
        }
        
        public Controller(CController cController) 
        {
            _deviceID = cController.DeviceID;
			// The protocol object's float X and Y are cast to decimal. GetRmrObject casts them
			// back to float, so a round trip can change digits beyond float precision.
			_xOffset = (decimal)cController.X;
			_yOffset = (decimal)cController.Y;
            _devicePortIndex = cController.DevicePortIndex;
            
		}

        public uint DeviceID
        {
            get
            {
                return _deviceID;
            }
        }

        public uint DevicePortIndex
        {
            get
            {
                return _devicePortIndex;
            }
        }

        public decimal XOffset
        {
            get
            {
                return _xOffset;
            }

            set
            {
                _xOffset = value;
            }
        }

        public decimal YOffset
        {
            get
            {
                return _yOffset;
            }

            set
            {
                _yOffset = value;
            }
        }

        public XElement Serialize()
        {
            return new XElement("Controller",
                new XAttribute("DeviceID", _deviceID),
                new XAttribute("DevicePortIndex", _devicePortIndex),
                new XAttribute("XOffset", _xOffset),
                new XAttribute("YOffset", _yOffset));
        }

        internal CController GetRmrObject()
        {
            CController controller = new CController();
            controller.DeviceID = _deviceID;
            // The port index is narrowed to byte. Under the default unchecked conversion only the
            // low 8 bits survive, so 256 becomes 0.
            controller.DevicePortIndex = (byte)_devicePortIndex;
            controller.X = (float)_xOffset;
            controller.Y = (float)_yOffset;

            return controller;
        }
    }
}
