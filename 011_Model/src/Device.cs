/*
 * Wraps a CGRDevice protocol object and exposes its name, IDs, serial port, Ethernet and Dante
 * event settings as properties that read and write straight through to it. It also keeps the
 * product ID, a CGreenRiver object and a list of GPIO pin descriptors. The CGreenRiver's channel
 * counts and ObjectID follow this device's product and ID. The product-ID constructor creates new
 * protocol objects. The CGRDevice constructor adopts an existing one, leaving the CGreenRiver null
 * and the product ID at its default value. Serialize writes the settings as a "Device" XML
 * element, and GetRmrObject hands back the wrapped CGRDevice itself.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Common;
using Common.Interfaces;
using System.Net;
using Common.Devices;
using System.Text.RegularExpressions;
using IxteLix;
using IxteLix.Constants;


namespace Model
{
    public class Device : ModelNotifyChanged, ISerialize
    {
		/// <summary>
		/// Describes a range of pins on one GPIO port, from StartPinNumber to EndPinNumber. It
		/// records which pins in that range are available (none, even, odd or all) and their pin
		/// type.
		/// </summary>
		public class GPIOPinDescriptor
		{
			public enum PinAvailabilityType
			{
				None = 0,
				Even,
				Odd,
				All
			}


			public string Port;
			public int StartPinNumber;
			public int EndPinNumber;
			public PinAvailabilityType AvailType;
			public Common.Utahsystem.GPIOPinType PinType;

			public GPIOPinDescriptor(string port, PinAvailabilityType availType, int startPinNumber, int endPinNumber, Common.Utahsystem.GPIOPinType pinType) 
			{
				Port = port;
				AvailType = availType;
				StartPinNumber = startPinNumber;
				EndPinNumber = endPinNumber;
				PinType = pinType;
			}
		}

		private List<GPIOPinDescriptor> _gpioPinDescriptors;

		private string _devTypeName;
        private DeviceInfo.ProductID _productId;
        
        /// <summary>
        /// Created only by the product-ID constructor or assigned through GreenRiverLocIDDevice.
        /// After the CGRDevice constructor it stays null until assigned. The ProductID setter, and
        /// the ID setter for GreenRiver products, write into it, so they need it assigned first.
        /// </summary>
        private CGreenRiver _greenRiverLocIDDevice;

		//Dante Channel Counts
		private const int DANTECHANNELS64 = 64;
		private const int DANTECHANNELS128 = 128;
		private const int DANTECHANNELS256 = 256;

		// Access to model object through the model
		private CGRDevice _dsDevice;

        
        public Device(DeviceInfo.ProductID productId)
        {
            _productId = productId;
            _dsDevice = new CGRDevice();
			DeviceInfo devInfo = new DeviceInfo();
            // The Dante channel count on the new CGRDevice comes from GetDanteChannelCount. The
            // CGreenRiver counts are filled separately by SetDeviceChannelCount, which uses
            // GetMaxDanteChannelCount.
            _dsDevice.DanteChannelCount = (ushort)devInfo.GetDanteChannelCount(productId);
            
			_gpioPinDescriptors = new List<GPIOPinDescriptor>();

			// Must exist before SetDeviceChannelCount runs on the next line, because that method
			// writes the counts into it.
			_greenRiverLocIDDevice = new CGreenRiver();
            SetDeviceChannelCount(productId);
                       
		}

        public Device(CGRDevice dsDevice)
        {
            // Adopts the given object as it is. The GPIO list starts empty and no CGreenRiver is
            // created here.
            _dsDevice = dsDevice;
			_gpioPinDescriptors = new List<GPIOPinDescriptor>();
        }

		// Get set Device Object
        public CGRDevice DsDevice
        {
            get
            {
                return _dsDevice;
            }

            set
            {
                // A null assignment is ignored, so this setter never replaces the wrapped object
                // with null.
                CGRDevice dev = value;

                if (dev != null)
                {
                    _dsDevice = dev;
                }
            }
        }

		// Expose Device properties
        public string Name
        {
            get
            {
                return _dsDevice.Name;
            }
            set
            {
                _dsDevice.Name = value;
            }
        }

        public string SerialNumber
        {
            get
            {
                return _dsDevice.SerialNumber;
            }
        }

        public DeviceInfo.ESerialEchoEnable SerialEchoEnable
        {
            get
            {
                // The serial settings are stored as bytes on the protocol object's serial port and
                // cast to DeviceInfo enums on read. The setters narrow each enum value back to
                // byte.
                return (DeviceInfo.ESerialEchoEnable)_dsDevice.SerialPort.Echo;
            }
            set
            {
                _dsDevice.SerialPort.Echo = (byte)value;
            }
        }

        public DeviceInfo.EBaudRate BaudRate
        {
            get
            {
                return (DeviceInfo.EBaudRate)_dsDevice.SerialPort.BaudRate;
            }
            set
            {
                _dsDevice.SerialPort.BaudRate = (byte)value;
            }
        }

        public DeviceInfo.EFlowControl FlowControl
        {
            get
            {
                return (DeviceInfo.EFlowControl)_dsDevice.SerialPort.FlowControl;
            }
            set
            {
                _dsDevice.SerialPort.FlowControl = (byte)value;
            }
        }

        public string MacAddress
        {
            get
            {
                return _dsDevice.MacAddress;
            }
        }

        private string MacAddressToString(ulong macAddress)
        {
            // Inserts a colon after each pair of characters in the decimal text of the number, for
            // up to six pairs. For example, 123456789012 becomes "12:34:56:78:90:12". Characters
            // beyond the twelfth are left as they are, and shorter text does not match and comes
            // back unchanged.
            String pattern = "(.{2})(.{2})(.{2})(.{2})(.{2})(.{2})";
            String replacement = "$1:$2:$3:$4:$5:$6";

            return System.Text.RegularExpressions.Regex.Replace(macAddress.ToString(), pattern, replacement);
        }

        public int OrderIndex
        {
            get
            {
                return _dsDevice.Index;
            }
            set
            {
                // The index is stored as byte, so 300 is kept as 44 under unchecked conversion.
                // This is the only setter in the class that raises a property change notification.
                _dsDevice.Index = (byte)value;
                RaisePropertyChanged("OrderIndex");
            }
        }

        public uint ID
        {
            get
            {
                return _dsDevice.ID;
            }
            set
            {
                _dsDevice.ID = value;

                // Double check that the productID is GR256, GR128, GR64 and only then set GRDevice.ObjectID property
                switch (_productId)
                {
                    case DeviceInfo.ProductID.GreenRiver256:
                    case DeviceInfo.ProductID.GreenRiver128:
                    case DeviceInfo.ProductID.GreenRiver64:
                        _greenRiverLocIDDevice.GRDevice.ObjectID = _dsDevice.ID;
                        break;
                }            
            }
        }

        public int TelnetPort
        {
            get
            {
                return _dsDevice.TelnetPort;
            }
            set
            {
                _dsDevice.TelnetPort = value;
            }
        }

        public uint DeviceID
        {
            get
            {
                return _dsDevice.DeviceID;
            }
            set
            {
                _dsDevice.DeviceID = value;
            }
        }

		/// <summary>
		/// Reads and writes the same DeviceID, viewed as int. Values above int.MaxValue read as
		/// negative under unchecked casting; 4294967295 reads as -1.
		/// </summary>
		public int DID
		{
			get
			{
                return (int)_dsDevice.DeviceID;
			}
			set
			{
                _dsDevice.DeviceID = (uint)value;
			}
		}

        public DeviceInfo.ProductID ProductID
        {
            get
            {
                return _productId;
            }
            set
            {
				_productId = value;

                // Initialize the Dante-related fields
                switch (value)
                {
                case DeviceInfo.ProductID.GreenRiver64:
                    CDanteCardInfo cardInfo64 = new CDanteCardInfo();
                    cardInfo64.ChannelCount = DANTECHANNELS64;
                    _dsDevice.SetDanteCardInfo(0, cardInfo64);
                    _dsDevice.DeviceType = (ushort)ObjectType.Device;
                    break;
                case DeviceInfo.ProductID.GreenRiver128:
                    CDanteCardInfo cardinfo128 = new CDanteCardInfo();
                    cardinfo128.ChannelCount = DANTECHANNELS128;
                    _dsDevice.SetDanteCardInfo(0, cardinfo128);
                    _dsDevice.DeviceType = (ushort)ObjectType.Device;
                    break;
                case DeviceInfo.ProductID.GreenRiver256:
                    CDanteCardInfo cardinfo256 = new CDanteCardInfo();
                    cardinfo256.ChannelCount = DANTECHANNELS256;
                    _dsDevice.SetDanteCardInfo(0, cardinfo256);
                    _dsDevice.DeviceType = (ushort)ObjectType.Device;
                    break;
                }
                // Runs for every product, refreshing the CGreenRiver counts, and requires
                // _greenRiverLocIDDevice to be non-null.
                SetDeviceChannelCount(_productId);
                   
            }
        }

        public bool DHCPEnable
        {
            get
            {
                return _dsDevice.EthernetValuesObject.DHCPEnable;
            }
            set
            {
                    _dsDevice.EthernetValuesObject.DHCPEnable = value;
            }
        }

        public string IPAddress
        {
            get
            {
                return _dsDevice.EthernetValuesObject.IPAddress;
            }
            set
            {
                _dsDevice.EthernetValuesObject.IPAddress = value;
            }
        }

        public string SubnetMask
        {
            get
            {
                return _dsDevice.EthernetValuesObject.SubnetMask;
            }
            set
            {
                _dsDevice.EthernetValuesObject.SubnetMask = value;
            }
        }

        public string Gateway
        {
            get
            {
                return _dsDevice.EthernetValuesObject.Gateway;
            }
            set
            {
                _dsDevice.EthernetValuesObject.Gateway = value;
            }
        }

        public bool DNSEnable
        {
            get
            {
                return _dsDevice.EthernetValuesObject.DNSEnable;
            }
            set
            {
                _dsDevice.EthernetValuesObject.DNSEnable = value;
            }
        }

        public string DNSAddress1
        {
            get
            {
                return _dsDevice.EthernetValuesObject.DNSAddress1;
            }
            set
            {
                _dsDevice.EthernetValuesObject.DNSAddress1 = value;
            }
        }

        public string DNSAddress2
        {
            get
            {
                return _dsDevice.EthernetValuesObject.DNSAddress2;
            }
            set
            {
                _dsDevice.EthernetValuesObject.DNSAddress2 = value;
            }
        }

        public string DomainName
        {
            get
            {
                return _dsDevice.EthernetValuesObject.DomainName;
            }
            set
            {
                _dsDevice.EthernetValuesObject.DomainName = value;
            }
        }

		public string DeviceTypeName
		{
			get
			{
				return _devTypeName;
			}
            set
            {
                _devTypeName = value;
            }
		}

        public CGreenRiver GreenRiverLocIDDevice 
        {
            get
            {
                return _greenRiverLocIDDevice;
            }
            set
            {
                _greenRiverLocIDDevice = value;
                // Assigning a CGreenRiver stamps the current ID onto its GRDevice.ObjectID, so the
                // IDs match whichever of the two was set first.
                _greenRiverLocIDDevice.GRDevice.ObjectID = ID;
            }
        }

        public ushort DanteCustEvtListenPort
        {
            get
            {
                return _dsDevice.DanteCustEvtListenPort;
            }
            set
            {
                _dsDevice.DanteCustEvtListenPort = value;
            }
        }

        public ushort DanteCustEvtDestinationPort
        {
            get
            {
                return _dsDevice.DanteCustEvtDestinationPort ;
            }
            set
            {
                _dsDevice.DanteCustEvtDestinationPort = value;
            }
        }

        public string DanteCustEvtMulticastIPAddress
        {
            get
            {
                return _dsDevice.DanteCustEvtMulticastIPAddress;
            }
            set
            {
                _dsDevice.DanteCustEvtMulticastIPAddress = value;
            }
        }
        #region XML Serialization ISerialize
        public XElement Serialize()
        {
            // Reads every value through the properties, so the output reflects the wrapped
            // CGRDevice's current state. ProductID is written under the "DeviceType" attribute.
            // DeviceTypeName is the only value with a null fallback, written as an empty string.
            return new XElement("Device",
				new XAttribute("ID", ID),
                new XAttribute("DeviceType", (int)ProductID),
				new XAttribute("Name", Name),
                new XAttribute("OrderIndex", OrderIndex),
				new XAttribute("DeviceTypeName", DeviceTypeName ?? string.Empty),
				new XAttribute("DID", DID),
				new XAttribute ("BaudRate", (int)BaudRate),
                new XAttribute("FlowControl", (int)FlowControl),
                new XAttribute("SerialEchoEnable", (int)SerialEchoEnable),
				new XAttribute("TelnetPort", TelnetPort),
				new XAttribute("IPAddress", IPAddress),
				new XAttribute ("SubnetMask", SubnetMask),
				new XAttribute ("Gateway", Gateway),
                new XAttribute("DNSAddress1", DNSAddress1),
				new XAttribute("DNSAddress2", DNSAddress2),
				new XAttribute("DHCPEnable", DHCPEnable),
				new XAttribute("DNSEnable", DNSEnable),
                new XAttribute("DomainName", DomainName));
        }

        internal void AddGPIOPinDescriptor(GPIOPinDescriptor pinDescriptor)
        {
            _gpioPinDescriptors.Add(pinDescriptor);
        }

        /// <summary>
        /// Returns the live list rather than a copy, so a caller's changes affect this device.
        /// </summary>
        public List<GPIOPinDescriptor> GetGPIOPinDescriptors()
        {
            return _gpioPinDescriptors;
        }
        #endregion
		public void SetIPAddress(uint numericIP)
		{
			uint octet1 = numericIP >> 24;
			uint octet2 = (numericIP & 0x00FFFFFF) >> 16;
			uint octet3 = (numericIP & 0x0000FFFF) >> 8;
			uint octet4 = (numericIP & 0x000000FF);

			IPAddress = octet1.ToString() + "." + octet2.ToString() + "." + octet3.ToString() + "." + octet4.ToString();
		}

		private uint IPAddressToUInt32(string ipAddress)
		{
			uint numericIPAddress = 0;
			System.Net.IPAddress ip;
			
			if ( System.Net.IPAddress.TryParse ( ipAddress, out ip ) == true )
			{
				byte[] octets = ip.GetAddressBytes();
				int currentOctet = 0;

				foreach ( byte octet in octets )
				{
					numericIPAddress += ((uint)octet << currentOctet);
					currentOctet += 8;

				}
			}

			return numericIPAddress;
		}

        private void SetDeviceChannelCount(DeviceInfo.ProductID productID)
        {

            DeviceInfo devInfo = new DeviceInfo();

            // The maximum Dante channel count for the product sets both the input and the output
            // count. The microphone and output counts come from DeviceInfo for the same product.
            _greenRiverLocIDDevice.DanteInputCount = devInfo.GetMaxDanteChannelCount(productID);
            _greenRiverLocIDDevice.DanteOutputCount = devInfo.GetMaxDanteChannelCount(productID);
            _greenRiverLocIDDevice.BasicMicrophoneCount = (uint)devInfo.GetBasicMicrophoneCount(productID);
            _greenRiverLocIDDevice.OutputGRCount = (uint)devInfo.GetOutputGRCount(productID);



        }
        internal CGRDevice GetRmrObject()
        {
            // Returns the wrapped object itself, so changes made through this class's properties
            // are already in it.
            return _dsDevice;
        }
	}
}
