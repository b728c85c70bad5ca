using Common;
using Common.Devices;
using Common.Interfaces;
using Model.Data;
using IxteLix;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using static Common.Devices.DeviceInfo;
using static Common.Devices.DeviceCardInfo;
using static Common.Devices.PlinkDeviceInfo;
using static Common.Utahsystem;


namespace Model
{
    public class Kernel : ModelNotifyChanged, IEqualityComparer<Kernel>
    {
        #region Constructors
        public Kernel(bool createEmptyKernel = false, UtahMode utahMode = UtahMode.GreenRiver)
        {
            _utahMode = utahMode;
            _physRooms = new Dictionary<uint, PhysicalRoom>();
            _pLinkDevices = new Dictionary<uint, IPLinkDevice>();
            _pLinkDeviceDevicePairs = new Dictionary<uint, uint>();
            _pLinkDevicePhysRoomPairs = new Dictionary<uint, uint>();
            _allocatedConnectors = new List<ChannelConnector>();
            _connectorsInUseDictionaries = new Dictionary<uint, Dictionary<ConnectorType, ulong>>();
            _devPoolResources = new Dictionary<uint, DevicePoolResource>();
            _devices = new Dictionary<uint, Device>();
            _kernelRoomChannels = new Dictionary<uint, KernelRoomChannel>();
            _gpioPins = new Dictionary<uint, GPIOPin>();
            _controllerAllocation = new Dictionary<uint, Dictionary<uint, uint>>();
            _deviceDeviceCardPairs = new Dictionary<uint, DeviceCardType>();
            _devCards = new Dictionary<uint, DevCard>();

            _solutionName = string.Empty;
            _description = string.Empty;
            _author = string.Empty;
            _majorVersion = string.Empty;
            _minorVersion = string.Empty;
            _stackSettings = new StackSettings();

            if (createEmptyKernel == false)
            {
                _nextPhysRoomID = 1;
                _nextDeviceID = 1;
                _nextKernelRoomChannelID = 1;
                _nextPLinkDeviceID = 1;
                _nextGPIOPinID = 1;
                _nextDevicePoolResourceID = 1;
                _nextCardID = 1;

                // Only a normal kernel gets counters starting at 1 and a system room. With
                // createEmptyKernel, both are left for FromByteArray or
                // PopulateKernelFromRmrObject to set.
                _systemRoom = new PhysicalRoom(_systemRoomID, SystemRoomWidthInches, SystemRoomLengthInches, Properties.Resources.KernelSystemRoomName, 0, null, false, 0, true);
            }
        }
        #endregion Constructors

        #region Properties
        public uint KernelID
        {
            get
            {
                return _kernelID;
            }

            private set
            {
                _kernelID = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            private set
            {
                _name = value;
            }
        }

        public string StackName
        {
            get
            {
                return _stackName;
            }
            set
            {
                if (_stackName != value)
                {
                    _stackName = value;
                    RaisePropertyChanged(() => StackName);
                }
            }
        }

        public string SolutionName
        {
            get
            {
                return _solutionName;
            }
            set
            {
                if (value != _solutionName)
                {
                    _solutionName = value;
                }
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                if (value != _description)
                {
                    _description = value;
                }
            }
        }

        public string Author
        {
            get
            {
                return _author;
            }
            set
            {
                if (value != _author)
                {
                    _author = value;
                }
            }
        }

        public string MajorVersion
        {
            get
            {
                return _majorVersion;
            }
            set
            {
                if (value != _majorVersion)
                {
                    _majorVersion = value;
                }
            }
        }

        public string MinorVersion
        {
            get
            {
                return _minorVersion;
            }
            set
            {
                if (value != _minorVersion)
                {
                    _minorVersion = value;
                }
            }
        }

        public bool HasRedundantGRDevice { get; set; }
        #endregion Properties

        /// <summary>
        /// Delegate for PhysicalRoom being added or deleted.
        /// </summary>
        /// <param name="IsAdd">If true, a PhysRoom is being added; else, deleted.</param>
        /// <param name="PhysRoomID">The ID of the PhysicalRoom being added or deleted.</param>
        public delegate void PhysicalRoomAddDeleteDelegate(bool isAdd, uint PhysRoomID);

        /// <summary>
        /// Delegate for Device being added or deleted.
        /// </summary>
        /// <param name="IsAdd">If true, a Device is being added; else, deleted.</param>
        /// <param name="PhysRoomID">The ID of the Device being added or deleted.</param>
        public delegate void DeviceAddDeleteDelegate(bool isAdd, uint DeviceID);

        /// <summary>
        /// This delegate is use to fill the kernel's KernelRoomChannel.
        /// </summary>
        /// <param name="kernChannelID"></param>
        /// <param name="roomChannelName"></param>
        /// <param name="physRoomName"></param>
        public delegate void GetRoomChannelNamesDelegate(uint kernChannelID, out string roomChannelName, out string physRoomName);

        /// <summary>
        /// Event to inform subscribers when PhysicalRooms have been added or deleted.
        /// </summary>
        public event PhysicalRoomAddDeleteDelegate PhysRoomAddDelete;

        /// <summary>
        /// Event to inform subscribers when Devices have been added or deleted.
        /// </summary>
        public event DeviceAddDeleteDelegate DeviceAddDelete;

        /// <summary>
        /// This is the enum that specifies the type of couch.  Green River and Timp have different couches
        /// </summary>
        public enum UtahMode
        {
            Timpanogos,
            GreenRiver,
            // A kernel of no device line (no device channels are added) and the macro recorder's
            // copy (KernelMgr).
            OFF,
            MacroRecorder
        }

        /// <summary>
        /// Method: (IEqualityComparer) This always returns 1 because we just want to compare the content of two kernels. Not a "hash".
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>always 1</returns>
        public int GetHashCode(Kernel obj)
        {
            // A constant hash is consistent with any Equals, at the cost of putting every kernel
            // in one hash bucket.
            return 1;
        }

        /// <summary>
        /// Method: (IEqualityComparer) This compares the two Kernels to see if they are equal.
        /// </summary>
        /// <param name="x">The first Kernel</param>
        /// <param name="y">The second Kernel</param>
        /// <returns>true or false</returns>
        public bool Equals(Kernel x, Kernel y)
        {
            if (x == null || y == null)
            {
                return false;
            }
            return x.Equals(y);
        }

        /// <summary>
        /// Method: This compares the current Kernel object with other.
        /// </summary>
        /// <param name="obj">The other Kernel</param>
        /// <returns>false</returns>
        public bool Equals(Kernel other)
        {
            if (other == null)
                return false;
            return false;
        }

        /// <summary>
        /// Method: Check if the passed-in object is equal to current passed in Kernel.
        /// </summary>
        /// <param name="obj">The passed-in Kernel object</param>
        /// <returns>true if the passed-in object is equal to current Kernel object.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            Kernel other = obj as Kernel;
            if (other == null)
            {
                return false;
            }
            return Equals(other);
        }

        /// <summary>
        /// Method: This returns the has code of the call Kernel object.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Method: Check if two Kernel objects are equal.
        /// </summary>
        /// <param name="kernel1">The object to the left of the comparison operator.</param>
        /// <param name="kernel2">The object to the right of the comparison operator.</param>
        /// <returns>true if the two Kernel objects are equal.</returns>
        public static bool operator ==(Kernel kernel1, Kernel kernel2)
        {
            // The casts to object avoid calling this operator again, which would recurse without
            // end.
            if (((object)kernel1 == null) || ((object)kernel2 == null))
            {
                return Object.Equals(kernel1, kernel2);
            }
            return kernel1.Equals(kernel2);
        }

        /// <summary>
        /// Method: Check if two Kernel objects are not equal.
        /// </summary>
        /// <param name="kernel1">The object to the left of the comparison operator.</param>
        /// <param name="kernel2">The object to the right of the comparison operator.</param>
        /// <returns>true if the two Kernel objects are NOT equal.</returns>
        public static bool operator !=(Kernel kernel1, Kernel kernel2)
        {
            if (kernel1 == null || kernel2 == null)
            {
                return !Object.Equals(kernel1, kernel2);
            }
            return !(kernel1.Equals(kernel2));
        }

        /// <summary>
        /// The system room is never in _physRooms. Room lookups check this fixed ID first.
        /// </summary>
        const uint _systemRoomID = SYSTEM_ROOM_ID;
        const double SystemRoomWidthInches = 1.0;
        const double SystemRoomLengthInches = 1.0;

        private UtahMode _utahMode;
        private PhysicalRoom _systemRoom;
        private StackSettings _stackSettings;
        private Dictionary<uint, PhysicalRoom> _physRooms;
        private Dictionary<uint, Device> _devices;
        private Dictionary<uint, GPIOPin> _gpioPins;
        private Dictionary<uint, KernelRoomChannel> _kernelRoomChannels;
        private Dictionary<uint, Dictionary<ConnectorType, ulong>> _connectorsInUseDictionaries;
        private Dictionary<uint, DevicePoolResource> _devPoolResources;
        private List<ChannelConnector> _allocatedConnectors;
        private Dictionary<uint, IPLinkDevice> _pLinkDevices;
        private Dictionary<uint, uint> _pLinkDeviceDevicePairs;
        private Dictionary<uint, uint> _pLinkDevicePhysRoomPairs;
        private Dictionary<uint, Dictionary<uint, uint>> _controllerAllocation;
        private Dictionary<uint, DeviceCardType> _deviceDeviceCardPairs;
        private Dictionary<uint, DevCard> _devCards;
        private uint _kernelID;
        private string _name;
        private string _stackName;
        private string _solutionName;
        private string _description;
        private string _author;
        private string _majorVersion;
        private string _minorVersion;
        private uint _nextPhysRoomID;
        private uint _nextDeviceID;
        private uint _nextKernelRoomChannelID;
        private uint _nextPLinkDeviceID;
        private uint _nextGPIOPinID;
        private uint _nextDevicePoolResourceID;
        private uint _nextCardID;

        Dictionary<ushort, ProductID> _channelCountToDeviceTypeMap = new Dictionary<ushort, ProductID>()
        {
            {64, ProductID.GreenRiver64},
            {128, ProductID.GreenRiver128},
            {256, ProductID.GreenRiver256}
        };

        #region Serialize / Deserialize

        public byte[] ToByteArray()
        {
            XDocument xdoc = Serialize();
            if (xdoc != null)
            {
                MemoryStream ms = new MemoryStream();
                xdoc.Save(ms);
                return ms.ToArray();
            }
            return null;
        }

        public int FromByteArray(byte[] savedStream, int offset = 0)
        {
            // A non-null system room means this kernel already holds data. Loading is done only
            // into a kernel built with createEmptyKernel, and any other kernel returns 0
            // unchanged.
            if (_systemRoom != null)
            {
                return 0;
            }

            // Any missing element or bad attribute throws, and the method returns 0. Collections
            // filled before the failure stay partly populated.
            try
            {
                MemoryStream ms = new MemoryStream(savedStream);
                XDocument xdoc = XDocument.Load(ms);
                XElement xkernel = xdoc.Element(XName.Get("Kernel"));

                _stackName = (string)xdoc.Element(XName.Get("Kernel")).Attribute(XName.Get("StackName"));
                _kernelID = (uint)xdoc.Element(XName.Get("Kernel")).Attribute(XName.Get("KernelID"));
                _nextKernelRoomChannelID = (uint)xdoc.Element(XName.Get("Kernel")).Attribute(XName.Get("NextKernelRoomChannelID"));
                _nextPLinkDeviceID = (uint)xdoc.Element(XName.Get("Kernel")).Attribute(XName.Get("NextPLinkDeviceID"));
                _nextGPIOPinID = (uint)xdoc.Element(XName.Get("Kernel")).Attribute(XName.Get("NextGPIOPinID"));
                _nextDevicePoolResourceID = (uint)xdoc.Element(XName.Get("Kernel")).Attribute(XName.Get("NextDevicePoolResourceID"));
                _nextPhysRoomID = (uint)xdoc.Element(XName.Get("Kernel")).Attribute(XName.Get("NextPhysRoomID"));
                _nextDeviceID = (uint)xdoc.Element(XName.Get("Kernel")).Attribute(XName.Get("NextDeviceID"));

                _solutionName = (string)xdoc.Element(XName.Get("Kernel")).Attribute(XName.Get("SolutionName"));
                _description = (string)xdoc.Element(XName.Get("Kernel")).Attribute(XName.Get("Description"));
                _author = (string)xdoc.Element(XName.Get("Kernel")).Attribute(XName.Get("Author"));
                _majorVersion = (string)xdoc.Element(XName.Get("Kernel")).Attribute(XName.Get("MajorVersion"));
                _minorVersion = (string)xdoc.Element(XName.Get("Kernel")).Attribute(XName.Get("MinorVersion"));

                foreach (XElement bfDevicePair in xdoc.Element(XName.Get("Kernel")).Element(XName.Get("PLinkDevicePairs")).Elements(XName.Get("PLinkDevicePair")))
                {
                    _pLinkDeviceDevicePairs.Add((uint)bfDevicePair.Attribute(XName.Get("PLinkID")),
                        (uint)bfDevicePair.Attribute(XName.Get("DeviceID")));
                }

                foreach (XElement pLinkDevicePhysRoomPair in xdoc.Element(XName.Get("Kernel")).Element(XName.Get("PLinkDevPhysRoomPairs")).Elements(XName.Get("PLinkDevPhysRoomPair")))
                {
                    _pLinkDevicePhysRoomPairs.Add((uint)pLinkDevicePhysRoomPair.Attribute(XName.Get("PLinkID")),
                        (uint)pLinkDevicePhysRoomPair.Attribute(XName.Get("PhysRoomID")));
                }

                foreach (XElement pLinkDevice in xdoc.Element(XName.Get("Kernel")).Element(XName.Get("PLinkDevices")).Elements(XName.Get("PLinkDevice")))
                {
                    PlinkDeviceType type = Common.CommonMethods.ParseEnum<PlinkDeviceInfo.PlinkDeviceType>((string)pLinkDevice.Attribute(XName.Get("DeviceTypeID")));
                    _pLinkDevices.Add((uint)pLinkDevice.Attribute(XName.Get("ID")),
                        PLinkDeviceFactory.CreatePLinkDevice(type,
                            (uint)pLinkDevice.Attribute(XName.Get("ID")),
                            (int)pLinkDevice.Attribute(XName.Get("DID")),
                            (string)pLinkDevice.Attribute(XName.Get("Name")),
                            (int)pLinkDevice.Attribute(XName.Get("OrderIndex"))));
                }

                foreach (XElement chanConn in xdoc.Element(XName.Get("Kernel")).Element(XName.Get("AllocatedConnectors")).Elements(XName.Get("ChannelConnector")))
                {
                    _allocatedConnectors.Add(new ChannelConnector((uint)chanConn.Attribute(XName.Get("PhysicalRoomID")),
                                                                   (uint)chanConn.Attribute(XName.Get("PhysicalComponentID")),
                                                                   (PhysicalComponentType)(int)chanConn.Attribute(XName.Get("PhysicalCompType")),
                                                                   (uint)chanConn.Attribute(XName.Get("DeviceID")),
                                                                   (ConnectorType)(int)chanConn.Attribute(XName.Get("DeviceConnType")),
                                                                   (int)chanConn.Attribute(XName.Get("ConnectorIndex"))));
                }

                foreach (XElement connInUse in xdoc.Element(XName.Get("Kernel")).Element(XName.Get("ConnectorsInUseDictionaries")).Elements(XName.Get("ConnectorInUseDictionary")))
                {
                    Dictionary<ConnectorType, ulong> connInUseDict = new Dictionary<ConnectorType, ulong>();

                    foreach (XElement bfConnPair in connInUse.Elements(XName.Get("DeviceBitsPair")))
                    {
                        connInUseDict.Add((ConnectorType)(int)bfConnPair.Attribute(XName.Get("ConnectorType")), (ulong)bfConnPair.Attribute(XName.Get("Bits")));
                    }
                    _connectorsInUseDictionaries.Add((uint)connInUse.Attribute(XName.Get("DeviceID")), connInUseDict);
                }

                foreach (XElement devPoolResource in xdoc.Element(XName.Get("Kernel")).Element(XName.Get("DevicePoolResources")).Elements(XName.Get("DevPoolResource")))
                {
                    // This is a subset of the information contained in an actual DevPoolResource found in a PhysicalRoom
                    DevicePoolResource dpr = new DevicePoolResource(devPoolResource);
                    _devPoolResources.Add(dpr.ID, dpr);
                }

                foreach (XElement kernRoomChannel in xdoc.Element(XName.Get("Kernel")).Element(XName.Get("KernelRoomChannels")).Elements(XName.Get("KernelRoomChannel")))
                {
                    _kernelRoomChannels.Add((uint)kernRoomChannel.Attribute(XName.Get("KernelRoomChannelID")),
                                             new KernelRoomChannel((string)kernRoomChannel.Attribute(XName.Get("Name")),
                                                                    (uint)kernRoomChannel.Attribute(XName.Get("KernelRoomChannelID")),
                                                                    (uint)kernRoomChannel.Attribute(XName.Get("PhysicalRoomID"))));
                }

                // The pin and controller sections are optional and are skipped when the element is
                // absent. The other sections are required.
                XElement gpioPinDictElem = xdoc.Element(XName.Get("Kernel")).Element(XName.Get("GPIOPinDictionary"));
                if (gpioPinDictElem != null)
                {
                    foreach (XElement gpioPinElem in gpioPinDictElem.Elements(XName.Get("GPIOPin")))
                    {
                        _gpioPins.Add((uint)gpioPinElem.Attribute(XName.Get("ID")), new GPIOPin((uint)gpioPinElem.Attribute(XName.Get("ID")),
                                                                                                (uint)gpioPinElem.Attribute(XName.Get("DeviceID")),
                                                                                                (string)gpioPinElem.Attribute(XName.Get("Port")),
                                                                                                (int)gpioPinElem.Attribute(XName.Get("PinNumber")),
                                                                                                (GPIOPinType)(int)gpioPinElem.Attribute(XName.Get("PinType")),
                                                                                                (string)gpioPinElem.Attribute(XName.Get("Name")),
                                                                                                (uint)gpioPinElem.Attribute(XName.Get("PhysRoomID"))));
                    }
                }

                XElement controllerAllocationDictEntries = xdoc.Element(XName.Get("Kernel")).Element(XName.Get("ControllerAllocationDictionaryEntries"));
                uint tempDeviceID = 0;
                Dictionary<uint, uint> deviceAllocationDict = null;
                if (controllerAllocationDictEntries != null)
                {
                    foreach (XElement allocationEnteryElem in controllerAllocationDictEntries.Elements(XName.Get("ConnectorAllocationElement")))
                    {
                        // Entries for one device must be adjacent, as Serialize writes them. A
                        // device ID that comes back after another one would make Add throw. A
                        // leading device ID of 0 would leave the inner dictionary null.
                        if ((uint)allocationEnteryElem.Attribute(XName.Get("DeviceID")) != tempDeviceID)
                        {
                            tempDeviceID = (uint)allocationEnteryElem.Attribute(XName.Get("DeviceID"));
                            deviceAllocationDict = new Dictionary<uint, uint>();
                            _controllerAllocation.Add(tempDeviceID, deviceAllocationDict);
                        }
                        deviceAllocationDict.Add((uint)allocationEnteryElem.Attribute(XName.Get("DevicePortIndex")), (uint)allocationEnteryElem.Attribute(XName.Get("PhysRoomID")));
                    }
                }
                 
                XElement devCardDictEntries = xdoc.Element(XName.Get("Kernel")).Element(XName.Get("DeviceCardDictionaryEntries"));
                tempDeviceID = 0;
                foreach (XElement dcCouchTypeElem in xdoc.Element(XName.Get("Kernel")).Element(XName.Get("Devices")).Elements(XName.Get("Device")))
                {
                    Device newObj = DeviceFactory.CreateDevice((ProductID)(int)dcCouchTypeElem.Attribute(XName.Get("DeviceType")),
                        (string)dcCouchTypeElem.Attribute(XName.Get("Name")),
                        (int)dcCouchTypeElem.Attribute(XName.Get("DID")));

                    // Devices whose type the factory does not create are dropped silently.
                    if (newObj != null)
                    {
                        newObj.ID = (uint)dcCouchTypeElem.Attribute(XName.Get("ID"));
                        newObj.OrderIndex = (int)dcCouchTypeElem.Attribute(XName.Get("OrderIndex"));
                        newObj.DeviceTypeName = (string)dcCouchTypeElem.Attribute(XName.Get("DeviceTypeName"));
                        newObj.BaudRate = (EBaudRate)(int)dcCouchTypeElem.Attribute(XName.Get("BaudRate"));
                        newObj.FlowControl = (EFlowControl)(int)dcCouchTypeElem.Attribute(XName.Get("FlowControl"));
                        newObj.SerialEchoEnable = (ESerialEchoEnable)(int)dcCouchTypeElem.Attribute(XName.Get("SerialEchoEnable"));
                        newObj.TelnetPort = (int)dcCouchTypeElem.Attribute(XName.Get("TelnetPort"));
                        newObj.IPAddress = (string)dcCouchTypeElem.Attribute(XName.Get("IPAddress"));
                        newObj.SubnetMask = (string)dcCouchTypeElem.Attribute(XName.Get("SubnetMask"));
                        newObj.Gateway = (string)dcCouchTypeElem.Attribute(XName.Get("Gateway"));
                        newObj.DNSAddress1 = (string)dcCouchTypeElem.Attribute(XName.Get("DNSAddress1"));
                        newObj.DNSAddress2 = (string)dcCouchTypeElem.Attribute(XName.Get("DNSAddress2"));
                        newObj.DHCPEnable = (bool)dcCouchTypeElem.Attribute(XName.Get("DHCPEnable"));
                        newObj.DNSEnable = (bool)dcCouchTypeElem.Attribute(XName.Get("DNSEnable"));
                        newObj.DomainName = (string)dcCouchTypeElem.Attribute(XName.Get("DomainName"));
                        _devices.Add(newObj.ID, newObj);
                    }
                }
                
                XElement stackSettingsElem = xdoc.Element(XName.Get("Kernel")).Element(XName.Get("StackSettings"));
                _stackSettings = new StackSettings(stackSettingsElem);

                XElement sysRoomElem = xdoc.Element(XName.Get("Kernel")).Element(XName.Get("SystemRoom")).Element(XName.Get("PhysicalRoom"));
                // Rooms are built after the kernel room channels load, because the
                // GetRoomChannelNames callback reads _kernelRoomChannels and _physRooms.
                _systemRoom = new PhysicalRoom(sysRoomElem, GetRoomChannelNames);

                foreach (XElement physRoomElem in xdoc.Element(XName.Get("Kernel")).Element(XName.Get("PhysicalRooms")).Elements(XName.Get("PhysicalRoom")))
                {
                    PhysicalRoom room = new PhysicalRoom(physRoomElem, GetRoomChannelNames);
                    _physRooms.Add(room.ID, room);
                }

                // Add kernel GPIOPins to PhysRooms
                foreach (KeyValuePair<uint, GPIOPin> pair in _gpioPins)
                {
                    if (pair.Value.PhysRoomID == _systemRoomID)
                    {
                        _systemRoom.AddGPIOPin(pair.Value);
                    }
                    else if (pair.Value.PhysRoomID != 0)
                    {
                        _physRooms[pair.Value.PhysRoomID].AddGPIOPin(pair.Value);
                    }
                }
            }
            catch (Exception)
            {
                return 0;
            }
            // Success returns the number of bytes consumed. Failure returns 0.
            return savedStream.Length;
        }

        internal bool FromByteArrayDS(byte[] data)
        {
            CKernel ck = new CKernel();
            uint index = 0;
            // A parse error in SetPayloadData is swallowed, and the kernel is still filled from
            // whatever the payload set.
            C1Packet.SPayload temp = C1Packet.ByteArrayToPayload(data, ref index);
            try
            {
                ck.SetPayloadData(temp, false, true);
            }
            catch
            { }
            return PopulateKernelFromRmrObject(ck);
        }

        public bool PopulateKernelFromRmrObject(CKernel cKern, ICommandConsumer commandConsumer = null)
        {
            _stackName = cKern.StackName;
            _kernelID = cKern.ID;
            _nextKernelRoomChannelID = cKern.NextKernelRoomChannelID;
            _nextPLinkDeviceID = cKern.NextPLinkDeviceID;
            _nextGPIOPinID = cKern.NextGPIOPinID;
            _nextDevicePoolResourceID = cKern.NextDevicePoolResourceID;
            _nextPhysRoomID = cKern.NextPhysRoomID;
            _nextDeviceID = cKern.NextDeviceID;
            _solutionName = cKern.SolutionName;
            _description = cKern.Description;
            _author = cKern.Author;
            _majorVersion = cKern.MajorVersion;
            _minorVersion = cKern.MinorVersion;
            _stackSettings = new StackSettings(cKern.StackSettingsObj);

            foreach (CPLinkDeviceAllocation cPLinkAlloc in cKern.PLinkDeviceAllocations)
            {
                _pLinkDeviceDevicePairs.Add(cPLinkAlloc.PLinkDeviceID, cPLinkAlloc.DeviceID);
                // Room ID 0 names no room: the device was exported unallocated.
                if (cPLinkAlloc.PhysRoomID != 0)
                    _pLinkDevicePhysRoomPairs.Add(cPLinkAlloc.PLinkDeviceID, cPLinkAlloc.PhysRoomID);
            }

            // The entries are grouped by device ID, and a run must be contiguous. A design with no
            // connected channels has none.
            uint tmp_deviceID = cKern.ConnectorsInUseArray.Length > 0 ? cKern.ConnectorsInUseArray[0].DeviceID : 0;
            var tmpDict = cKern.ConnectorsInUseArray.Length > 0 ? new Dictionary<ConnectorType, ulong>() : null;
            foreach (var connInUse in cKern.ConnectorsInUseArray)
            {
                if (tmp_deviceID != connInUse.DeviceID)
                {
                    if (tmpDict != null)
                    {
                        _connectorsInUseDictionaries.Add(tmp_deviceID, tmpDict);
                    }
                    // Create a new dictionary for a new device
                    tmp_deviceID = connInUse.DeviceID;
                    tmpDict = new Dictionary<ConnectorType, ulong>();
                }
                tmpDict.Add((ConnectorType)(int)connInUse.DeviceConnectorType, connInUse.ConnectorBitFlags);
            }
            if (tmpDict != null)
            {
                _connectorsInUseDictionaries.Add(tmp_deviceID, tmpDict); // Add the last one once we get to the end of the array of entries
            }

            foreach (var kRes in cKern.DevicePoolResources)
            {
                // This is a subset of the information contained in an actual DevPoolResource found in a PhysicalRoom
                DevicePoolResource dpr = new DevicePoolResource(kRes.ID, (DevicePoolResourceType)(int)kRes.DevicePoolResourceType, kRes.DeviceID, kRes.Index);
                dpr.PhysRoomID = kRes.PhysRoomID;

                _devPoolResources.Add(kRes.ID, dpr);
            }

            foreach (var chanConn in cKern.AllocatedConnectors)
            {
                var cc = new ChannelConnector(chanConn.PhysRoomID, chanConn.PhysComponentID, (PhysicalComponentType)chanConn.PhysicalComponentType, chanConn.DeviceID, (ConnectorType)chanConn.DeviceConnectorType, chanConn.Index);
                _allocatedConnectors.Add(cc);
            }

            foreach (var gpioPin in cKern.GPIOPins)
            {
                var pin = new GPIOPin(gpioPin.ID, gpioPin.DeviceID, gpioPin.GPIOPort, gpioPin.PinNumber, (Common.Utahsystem.GPIOPinType)gpioPin.GPIOPinType, gpioPin.Name, gpioPin.PhysRoomID);
                _gpioPins.Add(pin.ID, pin);
            }

            foreach (var conAllKey in cKern.ControllerAllocationObjArray)
            {
                if (!_controllerAllocation.ContainsKey(conAllKey.DeviceID))
                {
                    _controllerAllocation.Add(conAllKey.DeviceID, new Dictionary<uint, uint>());
                }
                _controllerAllocation[conAllKey.DeviceID].Add(conAllKey.PortIndex, conAllKey.PhysRoomID);
            }

            foreach (var dc in cKern.DevCardArray)
            {
                var tmpDevCard = new DevCard(dc.ID, dc.DeviceID, dc.DeviceSlot, (DeviceCardType)dc.DevCardType, dc.DanteChannelCount);
                _devCards.Add(tmpDevCard.ID, tmpDevCard);
            }

            foreach (var dev in cKern.Devices)
            {
                // A device whose first Dante card reports 0 channels stops the load and returns
                // false, leaving the kernel partly filled.
                if (dev.DanteCardInfo[0].ChannelCount == 0)
                    return false;
                // The channel count picks the product: only 64, 128 and 256 are mapped, and any
                // other count throws KeyNotFoundException.
                var tmpDev = DeviceFactory.CreateDevice(_channelCountToDeviceTypeMap[dev.DanteCardInfo[0].ChannelCount], dev.Name, (int)dev.DeviceID);
                if (tmpDev != null)
                {
                    tmpDev.ID = dev.ID;
                    tmpDev.OrderIndex = dev.Index;
                    tmpDev.DsDevice = dev;
                    _devices.Add(tmpDev.ID, tmpDev);
                    // A device with no connector in use has no entry above; AddDevice gives every
                    // device its mask dictionary, and AllocateChannel indexes it.
                    _connectorsInUseDictionaries.TryAdd(tmpDev.ID, new Dictionary<ConnectorType, ulong>());
                }
            }

            // Rooms are built last so the GetRoomChannelNames callback can see the loaded
            // channels.
            _systemRoom = new PhysicalRoom(cKern.SystemRoom, GetRoomChannelNames, commandConsumer);

            foreach (var physRoom in cKern.PhysicalRooms)
            {
                var room = new PhysicalRoom(physRoom, GetRoomChannelNames, commandConsumer);
                if (room != null)
                {
                    _physRooms.Add(room.ID, room);
                }
            }
            return true;
        }

        /// <summary>
        /// This method serializes the current Kernel object into the
        /// XDocument returned by the calling method.
        /// </summary>
        /// <returns>The XDocument containing the serialized kernel</returns>
        public XDocument Serialize()
        {
            XElement devices = new XElement(XName.Get("Devices"));
            // The order of child elements must match what FromByteArray expects. Sections read as
            // required must always be written, even when empty.
            foreach (KeyValuePair<uint, Device> pair in _devices)
            {
                devices.Add(pair.Value.Serialize());
            }

            XElement physRoomElem = new XElement(XName.Get("PhysicalRooms"));
            foreach (KeyValuePair<uint, PhysicalRoom> physRoom in _physRooms)
            {
                physRoomElem.Add(physRoom.Value.Serialize());
            }

            XElement pLinkDevPairs = new XElement(XName.Get("PLinkDevicePairs"));
            foreach (KeyValuePair<uint, uint> pLinkDevDevPair in _pLinkDeviceDevicePairs)
            {
                XElement bfDevicePair = new XElement(XName.Get("PLinkDevicePair"));
                bfDevicePair.Add(new XAttribute(XName.Get("PLinkID"), pLinkDevDevPair.Key),
                                new XAttribute(XName.Get("DeviceID"), pLinkDevDevPair.Value));
                pLinkDevPairs.Add(bfDevicePair);
            }

            XElement pLinkDevPhysRoomPairs = new XElement(XName.Get("PLinkDevPhysRoomPairs"));
            foreach (KeyValuePair<uint, uint> pLinkDevPhysRoomPair in _pLinkDevicePhysRoomPairs)
            {
                XElement pLinkPhysRoomPair = new XElement(XName.Get("PLinkDevPhysRoomPair"));
                pLinkPhysRoomPair.Add(new XAttribute(XName.Get("PLinkID"), pLinkDevPhysRoomPair.Key),
                    new XAttribute(XName.Get("PhysRoomID"), pLinkDevPhysRoomPair.Value));
                pLinkDevPhysRoomPairs.Add(pLinkPhysRoomPair);
            }

            XElement pLinkDevices = new XElement(XName.Get("PLinkDevices"));
            foreach (KeyValuePair<uint, IPLinkDevice> pLinkDev in _pLinkDevices)
            {
                pLinkDevices.Add(pLinkDev.Value.Serialize());
            }

            XElement allocatedConnectors = new XElement(XName.Get("AllocatedConnectors"));
            foreach (ChannelConnector chanConn in _allocatedConnectors)
            {
                allocatedConnectors.Add(chanConn.Serialize());
            }

            XElement connInUseDict = new XElement(XName.Get("ConnectorsInUseDictionaries"));
            foreach (KeyValuePair<uint, Dictionary<ConnectorType, ulong>> cidd in _connectorsInUseDictionaries)
            {
                XElement dictElem = new XElement(XName.Get("ConnectorInUseDictionary"), new XAttribute(XName.Get("DeviceID"), cidd.Key));
                foreach (KeyValuePair<ConnectorType, ulong> cidKeyVal in cidd.Value)
                {
                    XElement deviceBits = new XElement(XName.Get("DeviceBitsPair"));
                    deviceBits.Add(new XAttribute(XName.Get("ConnectorType"), (int)cidKeyVal.Key),
                                    new XAttribute(XName.Get("Bits"), cidKeyVal.Value));
                    dictElem.Add(deviceBits);
                }
                connInUseDict.Add(dictElem);
            }

            XElement devPoolResources = new XElement(XName.Get("DevicePoolResources"));
            foreach (KeyValuePair<uint, DevicePoolResource> ddr in _devPoolResources)
            {
                XElement ddrElem = ddr.Value.Serialize();                
                devPoolResources.Add(ddrElem);
            }

            XElement kernRoomRoomChannels = new XElement(XName.Get("KernelRoomChannels"));
            foreach (KeyValuePair<uint, KernelRoomChannel> krrc in _kernelRoomChannels)
            {
                kernRoomRoomChannels.Add(krrc.Value.Serialize());
            }

            XElement gpioPinDictionary = new XElement(XName.Get("GPIOPinDictionary"));
            foreach (KeyValuePair<uint, GPIOPin> gpioPin in _gpioPins)
            {
                gpioPinDictionary.Add(gpioPin.Value.Serialize());
            }

            XElement controllerAllocationDictEntries = new XElement(XName.Get("ControllerAllocationDictionaryEntries"));
            foreach (var conAllocDict in _controllerAllocation)
            {
                foreach (KeyValuePair<uint, uint> allocationEntry in conAllocDict.Value)
                {
                    XElement allocationEntryElem = new XElement(XName.Get("ConnectorAllocationElement"),
                        new XAttribute(XName.Get("DeviceID"), conAllocDict.Key),
                        new XAttribute(XName.Get("DevicePortIndex"), allocationEntry.Key),
                        new XAttribute(XName.Get("PhysRoomID"), allocationEntry.Value));
                    controllerAllocationDictEntries.Add(allocationEntryElem);
                }
            }

            XElement kernelElem = new XElement(XName.Get("Kernel"),
                                                  new XAttribute(XName.Get("StackName"), _stackName),
                                                  new XAttribute(XName.Get("KernelID"), _kernelID),
                                                   new XAttribute(XName.Get("NextKernelRoomChannelID"), _nextKernelRoomChannelID),
                                                   new XAttribute(XName.Get("NextPLinkDeviceID"), _nextPLinkDeviceID),
                                                   new XAttribute(XName.Get("NextGPIOPinID"), _nextGPIOPinID),
                                                   new XAttribute(XName.Get("NextDevicePoolResourceID"), _nextDevicePoolResourceID),
                                                  new XAttribute(XName.Get("NextPhysRoomID"), _nextPhysRoomID),
                                                  new XAttribute(XName.Get("NextDeviceID"), _nextDeviceID),
                                                  new XAttribute(XName.Get("SolutionName"), _solutionName),
                                                  new XAttribute(XName.Get("Description"), _description),
                                                  new XAttribute(XName.Get("Author"), _author),
                                                  new XAttribute(XName.Get("MajorVersion"), _majorVersion),
                                                 new XAttribute(XName.Get("MinorVersion"), _minorVersion),
                                                 pLinkDevPairs,
                                                 pLinkDevPhysRoomPairs,
                                                 pLinkDevices,
                                          allocatedConnectors,
                                          connInUseDict,
                                                 devPoolResources,
                                                 kernRoomRoomChannels,
                                                 gpioPinDictionary,
                                                 controllerAllocationDictEntries,
                                                 devices,
                                                  new XElement(XName.Get("StackSettings"), _stackSettings.Serialize()),
                                                  new XElement(XName.Get("SystemRoom"), _systemRoom.Serialize()),
                                                  physRoomElem);

            return new XDocument(kernelElem);
        }
        #endregion Serialize / Deserialize

        #region Public Methods

        public PhysicalRoom GetSystemRoom()
        {
            return _systemRoom;
        }

        public StackSettings GetStackSettings()
        {
            return _stackSettings;
        }

        /// <summary>
        /// This method gets a list of the PhysicalRooms ordered by their name.
        /// </summary>
        /// <returns>The list of PhysRooms ordered by name.</returns>
        public List<PhysicalRoom> GetPhysicalRoomList()
        {
            if (_physRooms.Count > 0)
            {
                var physRooms = from KeyValuePair<uint, PhysicalRoom> pair in _physRooms
                                orderby pair.Value.Name
                                select pair.Value;
                return physRooms.ToList<PhysicalRoom>();
            }
            return new List<PhysicalRoom>();
        }

        /// <summary>
        /// This method gets the first (alphabetical) PhysRoom in _physRooms
        /// </summary>
        /// <returns>The first PhysicalRoom, or null if there are no physRooms.</returns> 
        public PhysicalRoom GetFirstPhysicalRoom()
        {
            if (_physRooms.Count > 0)
            {
                var physRoom = (from KeyValuePair<uint, PhysicalRoom> pair in _physRooms
                                orderby pair.Value.Name
                                select pair.Value).First();

                return physRoom;
            }
            return null;
        }

        /// <summary>
        /// Method: This method adds a PhysicalRoom to the the Kernel. It will add Kernel Room Channels rooms channel and if the room contains, channel slots.
        /// </summary>
        public bool AddPhysicalRoom(PhysicalRoom physRoom)
        {
            // Stays false until the very end. Any early return or exception leaves it false, and
            // the finally block then deletes the half-built room again.
            bool SuccessReturnCode = false;
            try
            {
                // The ID is assigned before the room enters _physRooms, so the channel and
                // resource allocations below can find the room by that ID.
                physRoom.ID = _nextPhysRoomID++;
                _physRooms.Add(physRoom.ID, physRoom);
                List<PhysicalComponent> physComps = physRoom.GetAllPhysicalComponents();
                if (physComps != null && physComps.Count > 0)
                {

                    foreach (PhysicalComponent pc in physComps)
                    {
                        switch (pc.PhysicalComponentType)
                        {
                            case PhysicalComponentType.SoundField:
                                var listOfAvailableSFChans = GetAvailableChannels(PhysicalComponentType.SoundField);
                                if (listOfAvailableSFChans == null || listOfAvailableSFChans.Count == 0)
                                {
                                    // No free channel of this type: return false, and the finally
                                    // block removes the room along with anything already allocated
                                    // for it.
                                    return SuccessReturnCode;
                                }
                                AllocateChannel(PhysicalComponentType.SoundField,
                                                Common.Devices.DeviceInfo.ConnectorType.Microphone,
                                                physRoom.ID,
                                                listOfAvailableSFChans[0].ID,
                                                listOfAvailableSFChans[0].ConnectorIndex,
                                                pc.Name,
                                                0,
                                                0,
                                                pc.ID);
                                break;
                            case PhysicalComponentType.Microphone:
                                var listOfAvailableMicChans = GetAvailableChannels(PhysicalComponentType.Microphone);
                                if (listOfAvailableMicChans == null || listOfAvailableMicChans.Count == 0)
                                {
                                    return SuccessReturnCode;
                                }

                                AllocateChannel(PhysicalComponentType.Microphone,
                                                Common.Devices.DeviceInfo.ConnectorType.Microphone,
                                                physRoom.ID,
                                                listOfAvailableMicChans[0].ID,
                                                listOfAvailableMicChans[0].ConnectorIndex,
                                                pc.Name,
                                                0,
                                                0,
                                                pc.ID);
                                break;
                            case PhysicalComponentType.BeamformingMic:
                                var listOfAvailablePLinkDevices = GetAvailablePLinkDevices(PlinkDeviceType.BeamformingMic);
                                if (listOfAvailablePLinkDevices == null || listOfAvailablePLinkDevices.Count == 0)
                                {
                                    return SuccessReturnCode;
                                }
                                // The true flag tells the allocator the component already exists
                                // in the room, so only the kernel mapping is recorded.
                                AllocatePLinkDeviceToPhysRoom(listOfAvailablePLinkDevices[0].ID, physRoom.ID, 0, 0, true);
                                break;
                            case PhysicalComponentType.AuxIn:
                                var listOfAvailableAuxChans = GetAvailableChannels(PhysicalComponentType.AuxIn);
                                if (listOfAvailableAuxChans == null || listOfAvailableAuxChans.Count == 0)
                                {
                                    return SuccessReturnCode;
                                }
                                AllocateChannel(PhysicalComponentType.AuxIn,
                                                Common.Devices.DeviceInfo.ConnectorType.Aux,
                                                physRoom.ID,
                                                listOfAvailableAuxChans[0].ID,
                                                listOfAvailableAuxChans[0].ConnectorIndex,
                                                pc.Name,
                                                0,
                                                0,
                                                pc.ID);
                                break;
                            case PhysicalComponentType.Output:
                                var listOfAvailableOutputChans = GetAvailableChannels(PhysicalComponentType.Output);
                                if (listOfAvailableOutputChans == null || listOfAvailableOutputChans.Count == 0)
                                {
                                    return SuccessReturnCode;
                                }
                                AllocateChannel(PhysicalComponentType.Output,
                                                Common.Devices.DeviceInfo.ConnectorType.LineOutput,
                                                physRoom.ID,
                                                listOfAvailableOutputChans[0].ID,
                                                listOfAvailableOutputChans[0].ConnectorIndex,
                                                pc.Name,
                                                0,
                                                0,
                                                pc.ID);
                                break;
                            case PhysicalComponentType.VirtualOutput:
                                var listOfAvailableVOutputChans = GetAvailableChannels(PhysicalComponentType.VirtualOutput);
                                if (listOfAvailableVOutputChans == null || listOfAvailableVOutputChans.Count == 0)
                                {
                                    return SuccessReturnCode;
                                }
                                AllocateChannel(PhysicalComponentType.VirtualOutput,
                                                Common.Devices.DeviceInfo.ConnectorType.VirtualOutput,
                                                physRoom.ID,
                                                listOfAvailableVOutputChans[0].ID,
                                                listOfAvailableVOutputChans[0].ConnectorIndex,
                                                pc.Name,
                                                0,
                                                0,
                                                pc.ID);
                                break;
                            case PhysicalComponentType.VideoConferencingOut:
                                var listOfAvailableVCOutputChans = GetAvailableChannels(PhysicalComponentType.VideoConferencingOut);
                                if (listOfAvailableVCOutputChans == null || listOfAvailableVCOutputChans.Count == 0)
                                {
                                    return SuccessReturnCode;
                                }
                                AllocateChannel(PhysicalComponentType.VideoConferencingOut,
                                                Common.Devices.DeviceInfo.ConnectorType.VideoConferencing,
                                                physRoom.ID,
                                                listOfAvailableVCOutputChans[0].ID,
                                                listOfAvailableVCOutputChans[0].ConnectorIndex,
                                                pc.Name,
                                                0,
                                                0,
                                                pc.ID);
                                break;
                         }
                    }
                }
                var srs = physRoom.GetDeviceResources(DeviceResourceType.SourceRouter);
                if (srs != null && srs.Any())
                {
                    // AllocateDevicePoolResources assumes enough free resources of this type
                    // exist. Too few makes its indexer throw, and the finally block then rolls the
                    // room back.
                    AllocateDevicePoolResources(DevicePoolResourceType.SourceRouter, (srs.Count()), physRoom.ID, 0);
                }

                var cds = physRoom.GetDeviceResources(DeviceResourceType.CrossPointDestination);
                if (cds != null && cds.Any())
                {
                    AllocateDevicePoolResources(DevicePoolResourceType.CrosspointDestination, (cds.Count()), physRoom.ID, 0);
                }
                int numGatingGroups = physRoom.GetGatingGroupCount();
                if (numGatingGroups > 0)
                {
                    AllocateDevicePoolResources(DevicePoolResourceType.GatingGroup, numGatingGroups, physRoom.ID, 0);
                }
                // Kernel Room Channels
                List<RoomChannel> inputRoomChannels = physRoom.GetRoomChannels(RoomChannelType.RoomInputChannel, false);
                if (inputRoomChannels != null && inputRoomChannels.Count > 0)
                {
                    foreach (var roomChannel in inputRoomChannels)
                    {
                        // The true flag keeps AddRoomChannel from adding the channel to the room a
                        // second time. The room already holds it, and it only gets its kernel ID
                        // here.
                        roomChannel.KernelRoomChannelID = AddRoomChannel(RoomChannelType.RoomInputChannel, roomChannel.ChannelTemplateName, physRoom.ID, true);
                    }
                }

                List<RoomChannel> outputRoomChannels = physRoom.GetRoomChannels(RoomChannelType.RoomOutputChannel, false);
                if (outputRoomChannels != null && outputRoomChannels.Count > 0)
                {
                    foreach (var roomChannel in outputRoomChannels)
                    {
                        roomChannel.KernelRoomChannelID = AddRoomChannel(RoomChannelType.RoomOutputChannel, roomChannel.ChannelTemplateName, physRoom.ID, true);
                    }
                }
                List<uint> dividerIDs = physRoom.GetDividerIDs();
                if (dividerIDs != null && dividerIDs.Count > 0)
                {
                    foreach (var dividerID in dividerIDs)
                    {
                        Divider div = physRoom.GetDivider(dividerID);
                        // A divider with a nonzero pin ID asks for a pin. The first free pin is
                        // allocated, and the divider is pointed at it.
                        if (div != null && div.GPIOPinID != 0)
                        {
                            var aGPIOPins = GetAvailableGPIOPins();
                            if (aGPIOPins != null && aGPIOPins.Count > 0)
                            {
                                AllocateGPIOPin(aGPIOPins[0].ID, physRoom.ID);
                                div.GPIOPinID = aGPIOPins[0].ID;
                            }
                        }
                    }
                }
                // Subscribers are told only after all allocations have succeeded.
                if (PhysRoomAddDelete != null)
                {
                    PhysRoomAddDelete(true, physRoom.ID);
                }

                SuccessReturnCode = true;
                return SuccessReturnCode;
            }
            finally
            {
                // Rollback for every failed path, including exceptions, which still propagate
                // after the delete.
                if (!SuccessReturnCode)
                {
                    DeletePhysicalRoom(physRoom.ID);
                }
            }
        }

        public void AddPhysicalRoomWithDividers(int height, int width, string name, int numDividers, List<uint> gpioPinIDs, bool ABCNaming)
        {
            // The ID is taken before the room is built. Passing _physRooms.Count before Add gives
            // the new room the next position, starting at 0.
            uint physRoomID = _nextPhysRoomID++;
            _physRooms.Add(physRoomID, new PhysicalRoom(physRoomID, height, width, name, numDividers, gpioPinIDs, ABCNaming, _physRooms.Count, false));

            // Allocate GPIOPins
            if (gpioPinIDs != null && gpioPinIDs.Count > 0)
            {
                foreach (var pinID in gpioPinIDs)
                {
                    // A pin ID of 0 means no pin for that divider, so it is skipped.
                    if (pinID != 0)
                    {
                        AllocateGPIOPin(pinID, physRoomID);
                    }
                }
            }

            if (PhysRoomAddDelete != null)
            {
                PhysRoomAddDelete(true, physRoomID);
            }
        }

        /// <summary>
        /// This method gets the PhysicalRoom with the specified ID.
        /// </summary>
        /// <param name="ID">The ID of the PhysicalRoom</param>
        /// <returns>The PhysicalRoom or null</returns>
        public PhysicalRoom GetPhysicalRoom(uint ID)
        {
            // The system room is kept outside _physRooms under the fixed ID 10000, so it must be
            // checked for separately.
            if (ID == _systemRoomID)
            {
                return _systemRoom;
            }

            PhysicalRoom p = null;
            _physRooms.TryGetValue(ID, out p);
            return p;
        }

        /// <summary>
        /// This method gets the PhysicalRoom with the specified name.  Not just any PhysicalRoom.
        /// </summary>
        /// <param name="name">The name of the PhysicalRoom</param>
        /// <returns>The PhysicalRoom or null</returns>
        public PhysicalRoom GetPhysicalRoom(string roomName)
        {
            if (roomName == Properties.Resources.KernelSystemRoomName)
            {
                return _systemRoom;
            }

            foreach (KeyValuePair<uint, PhysicalRoom> pair in _physRooms)
            {
                if (pair.Value.Name == roomName)
                {
                    return pair.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Method: This deletes a PhysicalRoom and any KernelRoomChannels that are in it.
        /// </summary>
        public void DeletePhysicalRoom(uint deletedRoomID)
        {
            if (_physRooms.ContainsKey(deletedRoomID))
            {
                // Remove any KernelRoomChannels that may exist for this room (MAY NOT WANT TO DELETE HERE)
                List<RoomChannel> roomChannels = new List<RoomChannel>(_physRooms[deletedRoomID].GetRoomChannels(RoomChannelType.RoomInputChannel));
                roomChannels.AddRange(_physRooms[deletedRoomID].GetRoomChannels(RoomChannelType.RoomOutputChannel));
                foreach (var roomChannel in roomChannels)
                {
                    DeleteRoomChannel(roomChannel.KernelRoomChannelID);
                }

                // Remove any plinkDevices that may exist for this room
                foreach (var aKeyValuePair in _pLinkDevicePhysRoomPairs.Where(pair => pair.Value == deletedRoomID).Select(pair => pair.Key).ToList())
                {
                    _pLinkDevicePhysRoomPairs.Remove(aKeyValuePair);
                }

                // Deallocate the room's physical components from the Kernel dictionary
                foreach (PhysicalComponent pc in _physRooms[deletedRoomID].GetAllPhysicalComponents())
                {
                    DeallocateChannel(deletedRoomID, pc.ID);
                }


                // Deallocate DevicePoolResources
                var devPoolResources = (from pair in _devPoolResources
                                        where pair.Value.PhysRoomID == deletedRoomID
                                        select pair.Value).ToList();
                if (devPoolResources != null && devPoolResources.Count > 0)
                {
                    foreach (var devPoolResource in devPoolResources)
                    {
                        // Resources and pins go back to the free pool (room ID 0) rather than
                        // being deleted. They belong to devices, not to rooms.
                        devPoolResource.PhysRoomID = 0;
                    }
                }


                // Deallocate GPIO pins
                var gpioPins = (from pair in _gpioPins
                                where pair.Value.PhysRoomID == deletedRoomID
                                select pair.Value).ToList();
                foreach (var gp in gpioPins)
                {
                    gp.PhysRoomID = 0;
                }


                // The room is removed last, because the steps above still read its channels and
                // components through _physRooms.
                _physRooms.Remove(deletedRoomID);

                if (PhysRoomAddDelete != null)
                {
                    PhysRoomAddDelete(false, deletedRoomID);
                }
            }
        }

        /// <summary>
        /// This method gets a list of the names of the PhysicalRooms in the _physRooms dictionary ordered by their names.
        /// </summary>
        /// <returns>A list of the sorted names.</returns>
        public List<string> GetPhysicalRoomNames()
        {
            if (_physRooms.Count > 0)
            {
                var physRooms = from KeyValuePair<uint, PhysicalRoom> pair in _physRooms
                                orderby pair.Value.Name
                                select pair.Value.Name;
                return physRooms.ToList<string>();
            }
            return new List<string>();
        }

        /// <summary>
        /// This method gets an unordered list of PhysRoomIDs.
        /// </summary>
        /// <returns>An unsorted list of PhysRoomIDs</returns>
        public List<uint> GetPhysRoomIDs()
        {
            return _physRooms.Keys.ToList();
        }

        /// <summary>
        /// This method gets the number of rooms currently in the kernel.
        /// Does not include the system room.
        /// </summary>
        /// <returns>The number of rooms.</returns>
        public int GetNumberPhysicalRooms()
        {
            return _physRooms.Count;
        }

        /// <summary>
        /// This method adds a KernelRoomChannel to the Kernel. This method must be called
        /// AFTER the room is added to the _physRoom dictionary
        /// </summary>
        /// <param name="roomChannelType">Input or Output</param>
        /// <param name="channelName">The name of the channel.</param>
        /// <param name="physRoomID">The ID of the physRoom.</param>
        /// <returns>The new KernelRoomChannelID.</returns>
        public uint AddRoomChannel(RoomChannelType roomChannelType, string channelName, uint physRoomID, bool roomChannelAlreadyExists = false)
        {
            // IDs are only ever incremented, never reused, even after a channel is deleted. The
            // next value is saved so that IDs stay unique across a reload.
            uint kernelRoomChannelID = _nextKernelRoomChannelID++;
            _kernelRoomChannels.Add(kernelRoomChannelID, new KernelRoomChannel(channelName, kernelRoomChannelID, physRoomID));

            // Every kernel room channel is mirrored into the system room as well as into its own
            // room.
            _systemRoom.AddRoomChannel(roomChannelType, GetRoomChannelNames, kernelRoomChannelID, false);

            // If this call is coming from add room, it is NOT a custom room channel
            if (roomChannelAlreadyExists == false)
            {
                // _physRooms[physRoomID] throws unless the room was added first, which is the
                // precondition in the summary. The system room cannot be passed here.
                _physRooms[physRoomID].AddRoomChannel(roomChannelType, GetRoomChannelNames, kernelRoomChannelID, isChannelOwner: true);
            }
            
            return kernelRoomChannelID;
        }
        public void DeleteRoomChannel(uint kernelRoomChannelID)
        {
            _systemRoom.DeleteRoomChannel(kernelRoomChannelID);
            // The owning room is found through the kernel channel record, so the record must be
            // removed only after this lookup.
            _physRooms[_kernelRoomChannels[kernelRoomChannelID].PhysicalRoomID].DeleteRoomChannel(kernelRoomChannelID);
            _kernelRoomChannels.Remove(kernelRoomChannelID);
        }

        public void RenameRoomChannel(uint kernRoomChannelID, string newRoomChannelName)
        {
            _kernelRoomChannels[kernRoomChannelID].Name = newRoomChannelName;
        }

        /// <summary>
        /// This method gets the room channel name and physRoomname for a given kernelRoomChannelID
        /// </summary>
        /// <param name="kernChannelID">The unique identifier for the room channel.</param>
        /// <param name="roomChannelName">The output channelname</param>
        /// <param name="physRoomName">The output physroomname</param>
        public void GetRoomChannelNames(uint kernChannelID, out string roomChannelName, out string physRoomName)
        {
            roomChannelName = _kernelRoomChannels[kernChannelID].Name;
            // The channel must belong to a room in _physRooms. A channel owned by the system room
            // ID would throw KeyNotFoundException here.
            physRoomName = _physRooms[_kernelRoomChannels[kernChannelID].PhysicalRoomID].Name;
        }

        public bool HasRoomChannels()
        {
            var physRooms = GetPhysicalRoomList();

            foreach(var room in physRooms)
            {
                var inputs = room.GetRoomChannels(RoomChannelType.RoomInputChannel);
                var outputs = room.GetRoomChannels(RoomChannelType.RoomOutputChannel);
                if(inputs.Any() || outputs.Any())
                {
                    return true;
                }
            }

            return false;
        }


        public List<uint> GetDeviceIDs()
        {
            return _devices.Keys.ToList();
        }

        public List<Device> GetAllDevicesByStackOrder()
        {
            if (_devices.Count > 0)
            {
                var devices = from KeyValuePair<uint, Device> pair in _devices
                              orderby pair.Value.OrderIndex
                              select pair.Value;

                return devices.ToList<Device>();
            }
            return new List<Device>();
        }

        /// <summary>
        /// This method gets the number of a specific device type that are currently in the Kernel
        /// </summary>
        /// <param name="deviceTypeName"></param>
        /// <returns>The count of the device type in _devices</returns>
        public int GetDeviceCountByTypeID(ProductID deviceType)
        {
            var existCouches = from pair in _devices
                               where pair.Value.ProductID == deviceType
                               select pair.Value;
            return existCouches.Count<Device>();
        }

        public List<string> GetDeviceNames()
        {
            List<string> deviceNames = new List<string>(_devices.Count);
            foreach (KeyValuePair<uint, Device> pair in _devices)
            {
                deviceNames.Add(pair.Value.Name);
            }

            return deviceNames;
        }

        public List<int> GetDeviceDIDs(ProductID deviceType)
        {
            var dids = from pair in _devices
                       where pair.Value.ProductID == deviceType
                       select pair.Value.DID;
            return dids.ToList<int>();
        }


        /// <summary>
        /// This method adds and GR or Tim depending on the enum value. Currently, we
        /// limit Green River to one couch, so we check that scenario, too, and limit
        /// to one.
        /// </summary>
        /// <param name="deviceType">(Tim or GreenRiver</param>
        /// <param name="deviceName">The name of the couch.</param>
        /// <param name="DID">The Device ID</param>
        public void AddDevice(ProductID deviceType, string deviceName, int DID)
        {
            // Deleted previous green river device if there was one

            if (_utahMode == UtahMode.GreenRiver && _devices.Count == 1)
            {
                DeleteDevice(_devices.First().Value.ID);
            }

            // Null name with a DID of 0 asks for automatic values: the lowest unused DID in 0..14
            // and the first free name of the form TYPE-NN.
            if (deviceName == null && DID == 0)
            {
                var dids = from Device exdev in (from pair in _devices
                                                 where pair.Value.ProductID == deviceType
                                                 select pair.Value).ToList()
                           select exdev.DID;
                var existDIDs = dids.ToList<int>();

                // If all of 0..14 are taken, DID keeps its value of 0.
                for (int i = 0; i < 15; i++)
                {
                    if (!existDIDs.Contains(i))
                    {
                        DID = i;
                        break;
                    }
                }

                var names = from pair in _devices
                            select pair.Value.Name;

                var existNames = names.ToList<string>();
                string typeName = DeviceInfo.GetDeviceTypeName(deviceType);
                for (int i = 1; ; i++)
                {
                    // Numbers under 10 are zero-padded. For example, with "ABC" and "ABC-01"
                    // already present, the loop produces "ABC-02", and the tenth produces
                    // "ABC-10". Names are compared in upper case.
                    string zero = "-";
                    if (i < 10)
                    {
                        zero += "0";
                    }

                    if (!existNames.Contains((typeName + zero + i).ToUpper()))
                    {
                        deviceName = (typeName + zero + i).ToUpper();
                        break;
                    }
                }
            }

            Device device = DeviceFactory.CreateDevice(deviceType, deviceName, DID);
            DeviceInfo devInfo = new DeviceInfo();
            if (device != null)
            {
                uint id = _nextDeviceID++;
                // OrderIndex values stay dense from 0 to Count-1. The new device goes to the end,
                // and DeleteDevice closes gaps.
                int orderIndex = _devices.Count;
                device.ID = id;
                device.OrderIndex = orderIndex;
                _devices.Add(id, device);

                // Add device to ConnectorsInUseDictionary
                var connectorDict = new Dictionary<ConnectorType, ulong>();
                var devPoolDict = new Dictionary<DeviceResourceType, ulong>();
                // Every device gets an empty connector mask dictionary. GetAvailableChannels and
                // AllocateChannel index it without checking.
                if (connectorDict != null && devPoolDict != null)
                {
                    _connectorsInUseDictionaries.Add(id, connectorDict);
                }

                if (DeviceAddDelete != null)
                {
                    DeviceAddDelete(true, device.ID);
                }

                // Add GPIO Control and Status pins IF present
                var gpioDescs = device.GetGPIOPinDescriptors();
                if (gpioDescs.Count > 0)
                {
                    int controlPinNum = 1;
                    int statusPinNum = 1;
                    foreach (var desc in gpioDescs)
                    {
                        for (int pinNum = desc.StartPinNumber; pinNum <= desc.EndPinNumber; pinNum++)
                        {
                            // A pin ID is used up for every pin number in the range, even when the
                            // availability filter skips it, so pin IDs can have gaps.
                            uint nextPinID = _nextGPIOPinID++;
                            
                            // Odd/Even descriptors keep only pins whose number has the matching
                            // parity. For example, range 1..4 with Even yields pins 2 and 4.
                            if (desc.AvailType == Device.GPIOPinDescriptor.PinAvailabilityType.All ||
                                (desc.AvailType == Device.GPIOPinDescriptor.PinAvailabilityType.Even && pinNum % 2 == 0) ||
                                (desc.AvailType == Device.GPIOPinDescriptor.PinAvailabilityType.Odd && 1 == pinNum % 2))
                            {
                                if (desc.PinType == Common.Utahsystem.GPIOPinType.Control)
                                {
                                    // Control and status pins are numbered separately from 1
                                    // across all descriptors, giving names like base_1, base_2.
                                    _gpioPins.Add(nextPinID, new GPIOPin(nextPinID, device.ID, desc.Port,
                                                                         pinNum, Common.Utahsystem.GPIOPinType.Control, Common.Properties.Resources.GPIOControlPinBaseName + "_" + (controlPinNum++).ToString(), 0));
                                }
                                else
                                {
                                    _gpioPins.Add(nextPinID, new GPIOPin(nextPinID, device.ID, desc.Port,
                                                                         pinNum, Common.Utahsystem.GPIOPinType.Status, Common.Properties.Resources.GPIOStatusPinBaseName + "_" + (statusPinNum++).ToString(), 0));
                                }
                            }
                        }
                    }
                }

                // Add Devicepool resources (Source Router, Cross Point Destination, and Gating Group)
                int numSourceRouters = devInfo.GetDeviceObjectCount(device.ProductID, DeviceInfo.DeviceObject.SourceRouter);
                for (int i = 0; i < numSourceRouters; i++)
                {
                    uint nextDevPoolResourceID = _nextDevicePoolResourceID++;
                    // Resource indexes restart at 0 for each type on each device. The kernel-wide
                    // ID comes from its own counter.
                    _devPoolResources.Add(nextDevPoolResourceID, new DevicePoolResource(nextDevPoolResourceID, DevicePoolResourceType.SourceRouter, device.ID, i));

                }
                int numCrossPointDestinations = devInfo.GetDeviceObjectCount(device.ProductID, DeviceInfo.DeviceObject.CrossPointDestination);
                for (int i = 0; i < numCrossPointDestinations; i++)
                {
                    uint nextDevPoolResourceID = _nextDevicePoolResourceID++;
                    _devPoolResources.Add(nextDevPoolResourceID, new DevicePoolResource(nextDevPoolResourceID, DevicePoolResourceType.CrosspointDestination, device.ID, i));
                }
                int numGatingGroups = devInfo.GetDeviceObjectCount(device.ProductID, DeviceInfo.DeviceObject.GatingGroup);
                for (int i = 0; i < numGatingGroups; i++)
                {
                    uint nextDevPoolResourceID = _nextDevicePoolResourceID++;
                    _devPoolResources.Add(nextDevPoolResourceID, new DevicePoolResource(nextDevPoolResourceID, DevicePoolResourceType.GatingGroup, device.ID, i));

                }

                // Add microphone components
                Common.Devices.DeviceInfo.MicrophoneType micType;
                int numMics;

                if (_utahMode == UtahMode.GreenRiver && devInfo.GetMicrophoneTypeCount(device.ProductID,out micType,out numMics))
                {
                    if (micType == Common.Devices.DeviceInfo.MicrophoneType.BasicMicrophone)
                    {
                        int numOutputGRs = devInfo.GetDeviceObjectCount(device.ProductID, DeviceInfo.DeviceObject.LineOutputGR);
                        // Green River mode holds a single device, so First() is the device just
                        // added.
                        var grDevice = _devices.First().Value;
                        for (int i = 0; i < numMics; i++)
                        {
                            // Each built-in mic is wired to the system room at connector index i,
                            // with a display number of i + 1.
                            AllocateChannel(PhysicalComponentType.BasicMicrophone, Common.Devices.DeviceInfo.ConnectorType.Microphone, _systemRoomID, grDevice.ID, i, Common.Utahsystem.PhysicalComponentDefaultBaseName[(int)PhysicalComponentType.Microphone] + (i + 1).ToString(), 1, 1);
                        }

                        
                        // Each line output gets an OutputGR component in the system room.
                        for (int i = 0; i < numOutputGRs; i++)
                        {
                            AllocateChannel(PhysicalComponentType.OutputGR, Common.Devices.DeviceInfo.ConnectorType.LineOutputGR, _systemRoomID, grDevice.ID, i, Common.Utahsystem.PhysicalComponentDefaultBaseName[(int)PhysicalComponentType.OutputGR] + (i + 1).ToString(), 1, 1);
                        }

                        // add control pins to system room NOT physRoom
                        foreach (KeyValuePair<uint, GPIOPin> gpPair in _gpioPins)
                        {
                            gpPair.Value.PhysRoomID = _systemRoom.ID;
                            _systemRoom.AddGPIOPin(gpPair.Value);
                        }

                        // Add Dante Channels as Room Channels for Green River System Room
                        _systemRoom.AllocateDanteChannels(devInfo.GetDanteChannelCount(deviceType), Common.Utahsystem.PhysicalComponentDefaultBaseName[(int)PhysicalComponentType.DanteLineInput] + "1", Common.Utahsystem.PhysicalComponentDefaultBaseName[(int)PhysicalComponentType.DanteOutput] + "1", device, 1, 0);
                    }
                }
            }
        }

        /// <summary>
        /// If we find the device, return it. Maybe not necessary, but a convenience.
        /// </summary>
        public Device GetDevice(uint ID)
        {
            Device d;
            if (_devices.TryGetValue(ID, out d))
            {
                return d;
            }
            return null;
        }

        /// <summary>
        /// This method swaps the product type of a Green River device. The cards of the device are changed
        /// to the card type whose Dante channel count matches the new product, and the Dante channels and
        /// dependent components in the system room are added or removed accordingly.
        /// </summary>
        public void SwapGreenRiverDevice(uint deviceID, ProductID newProductID)
        {
            Device dev = _devices[deviceID];
            DeviceInfo di = new DeviceInfo();
            DeviceCardInfo dci = new DeviceCardInfo();

            // A positive value means the new product has fewer Dante channels. For example, going
            // from 64 to 128 gives -64, which is passed below as "add" (negative), with a
            // magnitude of 64.
            int netChannelVirtualComponentChange = di.GetDanteChannelCount(dev.ProductID) - di.GetDanteChannelCount(newProductID);
            int numMicsToAddOrRemove = 0;
            // Both branches use the smaller of the two channel counts plus one. The added one
            // accounts for the device card that the add path creates.
            if (di.GetDanteChannelCount(newProductID) > di.GetDanteChannelCount(dev.ProductID))
            {
                numMicsToAddOrRemove = (di.GetDanteChannelCount(dev.ProductID) + 1); // The add call to add a new device will add a device card in GR, so increment by 1 to account for that
            }
            else
            {
                numMicsToAddOrRemove = (di.GetDanteChannelCount(newProductID) + 1);
            }

            int newCardInputs = 0;
            int oldCardInputs = 0;



            List<DevCard> devCards = (from pair in _devCards where pair.Value.DeviceID == dev.ID select pair.Value).ToList();
            if (devCards != null && devCards.Count > 0)
            {
                foreach (var dc in devCards)
                {
                    oldCardInputs = Math.Abs(netChannelVirtualComponentChange);


                       var devList = dci.GetDeviceCardEnums();
                        DeviceCardType devCardType = 0;
                        // The first card type whose Dante channel count equals the new product's
                        // count is chosen. If none matches, devCardType stays 0.
                        foreach (var tmpType in devList)
                        {
                            if (DeviceCardInfo.GetDanteChannelCount(tmpType) == di.GetDanteChannelCount(newProductID))
                            {
                                devCardType = tmpType;
                                break;
                            }
                        }

                        if (DeviceCardInfo.GetDanteChannelCount(devCardType) > DeviceCardInfo.GetDanteChannelCount(dc.DevCardType))
                        {
                            // As with the mics, the smaller of the old and new card channel counts
                            // is used, plus one.
                            newCardInputs = DeviceCardInfo.GetDanteChannelCount(dc.DevCardType) + 1;
                        }
                        else
                        {
                            newCardInputs = DeviceCardInfo.GetDanteChannelCount(devCardType) + 1;
                        }

                        dc.DevCardType = devCardType;
                        dc.DanteChannelCount = (ushort)DeviceCardInfo.GetDanteChannelCount(devCardType);
                }
            }

            // Set the new device type
            ProductID deviceType = dev.ProductID;
            dev.ProductID = newProductID;
            // DsDevice is only set when the kernel is built from a device object, so this line
            // expects a device loaded that way.
            dev.DsDevice.DanteChannelCount = (ushort)di.GetDanteChannelCount(newProductID);



            //add or remove num mics on device, if the device card number of inputs change, most likely the number of mics will change since default is matching red and blue
            // also update dante components

            devCards = (from pair in _devCards where pair.Value.DeviceID == dev.ID select pair.Value).ToList(); // Refresh device cards list so GetDanteChannelCount returns the updated new value
            if (devCards.Count > 0)
            {
                _systemRoom.AddRemoveDanteChannels(dev, deviceType, (netChannelVirtualComponentChange < 0), numMicsToAddOrRemove, Math.Abs(netChannelVirtualComponentChange),
                                                                    Common.Utahsystem.PhysicalComponentDefaultBaseName[(int)PhysicalComponentType.DanteLineInput] + "1",
                                                                    Common.Utahsystem.PhysicalComponentDefaultBaseName[(int)PhysicalComponentType.DanteOutput] + "1",
                                                                    newCardInputs,
                                                                    oldCardInputs, Common.Utahsystem.PhysicalComponentDefaultBaseName[(int)PhysicalComponentType.DanteLineInput] + "2",
                                                                    Common.Utahsystem.PhysicalComponentDefaultBaseName[(int)PhysicalComponentType.DanteOutput] + "2",
                                                                    devCards[0].ID,
                                                                    0);
            }
            else
            {
                _systemRoom.AddRemoveDanteChannels(dev, deviceType, (netChannelVirtualComponentChange < 0), numMicsToAddOrRemove, Math.Abs(netChannelVirtualComponentChange),
                                                                    Common.Utahsystem.PhysicalComponentDefaultBaseName[(int)PhysicalComponentType.DanteLineInput] + "1",
                                                                    Common.Utahsystem.PhysicalComponentDefaultBaseName[(int)PhysicalComponentType.DanteOutput] + "1",
                                                                    0, //no device card, so 0 comp to add
                                                                    0, //no device card, so 0 comp to remove
                                                                    "",
                                                                    "",
                                                                    0,
                                                                    0);

            }


        }

        /// <summary>
        /// This method deletes the device from the _devices dictionary.
        /// </summary>
        /// <param name="deletedDeviceID">The ID of the device to delete.</param>
        public void DeleteDevice(uint deletedDeviceID)
        {
            if (_devices.ContainsKey(deletedDeviceID))
            {
                int orderIndex = 0;
                Device deletedDevice;
                if (_devices.TryGetValue(deletedDeviceID, out deletedDevice))
                {
                    // The old OrderIndex is kept so that the devices above it can be shifted down
                    // one slot to fill the gap.
                    orderIndex = deletedDevice.OrderIndex;
                }

                // Deallocae channels
                DeallocateAllChannelsForDevice(deletedDeviceID);

                // Deallocate DevicePoolResources
                DeallocateDevicePoolResourcesforDevice(deletedDeviceID);

                _devices.Remove(deletedDeviceID);

                foreach (KeyValuePair<uint, Device> pair in _devices)
                {
                    if (pair.Value.OrderIndex > orderIndex)
                    {
                        pair.Value.OrderIndex--;
                    }
                }
                
                // Delete any P-link connected devices
                var deleteList = (from pair in _pLinkDeviceDevicePairs
                                  where pair.Value == deletedDeviceID
                                  select pair.Key).ToList<uint>();

                // DeletePLinkDevice reads _pLinkDeviceDevicePairs, so the keys are collected into
                // a list before any pair is removed.
                foreach (uint dev in deleteList)
                {
                    DeletePLinkDevice(dev);
                }

                if (DeviceAddDelete != null)
                {
                    DeviceAddDelete(false, deletedDeviceID);
                }

                // Delete GPIOPins for the device
                var gpioPinList = (from pair in _gpioPins
                                   where pair.Value.DeviceID == deletedDeviceID
                                   select pair.Value).ToList<GPIOPin>();

                // Deallocate GPIOPins from a PhysicalRoom
                foreach (GPIOPin gPin in gpioPinList)
                {
                    if (gPin.PhysRoomID != 0)
                    {
                        if (gPin.PhysRoomID == _systemRoomID)
                        {
                            _systemRoom.RemoveGPIOPin(gPin.ID);
                        }
                        else
                        {
                            _physRooms[gPin.PhysRoomID].RemoveGPIOPin(gPin.ID);
                        }
                    }

                }

                // Remove GPIOPins
                foreach (GPIOPin gPin in gpioPinList)
                {
                    _gpioPins.Remove(gPin.ID);
                }

                // Deallocate system room dante
                _systemRoom.DeallocateDanteChannels(false, 0);

                if (_controllerAllocation.ContainsKey(deletedDeviceID))
                {
                    var portPhysRoomDict = _controllerAllocation[deletedDeviceID];

                    if (portPhysRoomDict != null)
                    {
                        foreach (var portPhysRoomPair in portPhysRoomDict)
                        {
                            // Controllers allocated to rooms that no longer exist are skipped, and
                            // only the room side is released.
                            if (portPhysRoomPair.Value == _systemRoomID)
                            {
                                _systemRoom.DeallocateController(deletedDeviceID, portPhysRoomPair.Key);
                            }
                            else if (_physRooms.ContainsKey(portPhysRoomPair.Value))
                            {
                                _physRooms[portPhysRoomPair.Value].DeallocateController(deletedDeviceID, portPhysRoomPair.Key);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method changes the order index of a Device which determines physical location.
        /// </summary>
        /// <param name="deviceID">The deviceID of the IPLinkDevice being swapped with another.</param>
        /// <param name="moveUp">If true, device is moved to be higher in rack.  If false, device is moved to be lower in rack.</param>
        public void RepositionDevice(uint deviceID, bool moveUp)
        {
            Device swapDevice = null;
            // Swapping assumes a neighbor at OrderIndex ±1 exists. Moving the top device up or the
            // bottom one down finds none and throws on swapDevice.
            int orderIndex = _devices[deviceID].OrderIndex;
            if (moveUp == true)
            {
                foreach (KeyValuePair<uint, Device> pair in _devices)
                {
                    if (pair.Value.OrderIndex == orderIndex - 1)
                    {
                        swapDevice = pair.Value;
                        break;
                    }
                }

                swapDevice.OrderIndex++;
                _devices[deviceID].OrderIndex--;
                return;
            }
            else
            {
                foreach (KeyValuePair<uint, Device> pair in _devices)
                {
                    if (pair.Value.OrderIndex == orderIndex + 1)
                    {
                        swapDevice = pair.Value;
                        break;
                    }
                }

                swapDevice.OrderIndex--;
                _devices[deviceID].OrderIndex++;
            }
        }

        /// <summary>
        /// This method determines, for a particular device type, what DIDs are currently being used
        /// and returns the first (lowest) available or 0 if there are no DID's in use for that device type.
        /// </summary>
        /// <returns></returns>
        public int GetFirstAvailableDID(ProductID deviceType)
        {
            var listDIDs = GetDeviceDIDs(deviceType);
            // An empty list returns 0, which is also the first value the loop below would pick.
            if (listDIDs.Count == 0)
            {
                return 0;
            }

            // DIDs run from 0 to 14. If every one is taken, 0 is returned, the same value as "none
            // in use".
            for (int i = 0; i < 15; i++)
            {
                if (!listDIDs.Contains(i))
                {
                    return i;
                }
            }

            return 0;
        }


        /// <summary>
        /// This method adds a device card to a Green River device.
        /// </summary>
        /// <param name="deviceID">The devie to add the card to.</param>
        /// <param name="deviceCardType">The card to add</param>
        public void AddDeviceCard(uint deviceID, DeviceCardType deviceCardType, ushort deviceCardSlot = 0)
        {
            uint id = _nextCardID++;
            // The card's Dante channel count is fixed from its type when the card is created.
            DevCard devCard = new DevCard(id, deviceID, deviceCardSlot, deviceCardType, (ushort)DeviceCardInfo.GetDanteChannelCount(deviceCardType));
            _devCards.Add(id, devCard);

            // Allocate system room dante for the added device card
            _systemRoom.AllocateDanteChannels(DeviceCardInfo.GetDanteChannelCount(deviceCardType), Common.Utahsystem.PhysicalComponentDefaultBaseName[(int)PhysicalComponentType.DanteLineInput] + "2", Common.Utahsystem.PhysicalComponentDefaultBaseName[(int)PhysicalComponentType.DanteOutput] + "2", _devices[deviceID], 1, id);
        }

        /// <summary>
        /// This method removes a device card from a Green River device.
        /// </summary>
        /// <param name="deviceID">The devie to remove the card from.</param>
        public void RemoveDeviceCard(uint deviceID)
        {
            List<DevCard> devCards = (from pair in _devCards where pair.Value.DeviceID == deviceID select pair.Value).ToList();
            if (devCards != null)
            {
                foreach (var devCard in devCards)
                {
                    _devCards.Remove(devCard.ID);
                }
                // The deallocation runs even when the device had no cards, because the list is
                // never null.
                _systemRoom.DeallocateDanteChannels(true, 0);
            }
        }

        public bool HasDeviceCardInSlot(uint deviceID, ushort slot = 0)
        {
            var devCard = (from pair in _devCards where pair.Value.DeviceID == deviceID && pair.Value.DeviceSlot == slot select pair.Value).FirstOrDefault();
            return devCard != null;
        }

        public DeviceCardType GetCardType(uint deviceID, ushort slot = 0)
        {
            var devCard = (from pair in _devCards where pair.Value.DeviceID == deviceID && pair.Value.DeviceSlot == slot select pair.Value).FirstOrDefault();
            if (devCard != null)
            {
                return devCard.DevCardType;
            }

            return DeviceCardType.None;
        }

        /// <summary>
        /// This method returns the number of device pool resources of the specified type
        /// that are not allocated to a room.
        /// </summary>
        public int GetNumberAvailableDevicePoolResources(DevicePoolResourceType type)
        {
            return _devPoolResources.Count(p => p.Value.PhysRoomID == 0 && p.Value.Type == type);
        }

        /// <summary>
        /// Method: This allocates DeviceResources from the total pool to the physRoom.
        /// Precondition: There are enough
        /// </summary>
        /// <param name="type"></param>
        /// <param name="numAllocated"></param>
        /// <param name="physRoomID"></param>
        public void AllocateDevicePoolResources(DevicePoolResourceType type, int numAllocated, uint physRoomID, uint subroomID)
        {
            // Only unallocated (room ID 0) resources of the requested type are candidates. They
            // are taken in dictionary order.
            List<DevicePoolResource> dpRes = (from pair in _devPoolResources
                                              where pair.Value.PhysRoomID == 0 && pair.Value.Type == type
                                              select pair.Value).ToList<DevicePoolResource>();

            if (dpRes != null)
            {
                // numAllocated must not exceed the free count; a larger value throws
                // ArgumentOutOfRangeException partway through.
                for (int i = 0; i < numAllocated; i++)
                {
                    dpRes[i].PhysRoomID = physRoomID;    // Assign the available resource to the physRoom
                    // A subroom ID of 0 only tags the kernel pool entry. A nonzero subroom also
                    // records the resource in the room.
                    if (subroomID != 0)
                    {
                        _physRooms[physRoomID].AddDevicePoolResouce(dpRes[i].ID, type, subroomID);
                    }
                }
            }
        }

        public void DeallocateDevicePoolResource(uint id)
        {
            // A room ID of 0 means the resource is already free, so no room needs updating.
            // _physRooms is indexed, so a resource held by the system room would throw.
            if (_devPoolResources[id].PhysRoomID != 0)
            {
                _physRooms[_devPoolResources[id].PhysRoomID].DeleteDevPoolResource(id, _devPoolResources[id].Type);
            }
            _devPoolResources[id].PhysRoomID = 0;
        }

        private void DeallocateDevicePoolResourcesforDevice(uint deviceID)
        {
            var resources = (from pair in _devPoolResources
                             where pair.Value.DeviceID == deviceID
                             select pair.Value).ToList();

            if (resources != null && resources.Count > 0)
            {
                foreach (var resource in resources)
                {
                    if (resource.PhysRoomID != 0)
                    {
                        _physRooms[resource.PhysRoomID].DeleteDevPoolResource(resource.ID, resource.Type);
                    }
                    _devPoolResources.Remove(resource.ID);
                }
            }
        }

        public void AddPLinkDevice(uint connectedDeviceID, int DID, PlinkDeviceType type, string pLinkDevName, int pLinkOrder)
        {
            // The ID is used up even if the factory returns null.
            uint pId = _nextPLinkDeviceID++;
            IPLinkDevice newPLinkDev = PLinkDeviceFactory.CreatePLinkDevice(type, pId, DID, pLinkDevName, pLinkOrder);
            if (newPLinkDev != null)
            {
                _pLinkDevices.Add(pId, newPLinkDev);
                _pLinkDeviceDevicePairs.Add(pId, connectedDeviceID);
            }
        }

        /// <summary>
        /// This method gets a list of DID's currently being used by BeamForming Microphones belonging
        /// to the deviceID arguement.
        /// </summary>
        /// <param name="deviceID">The device whose attached BeagForming Microphones.</param>
        /// <returns>List of current BeamForming Microphone DIDs still available to be assigned.</returns>
        public List<int> GetDevicePLinkDIDs(uint deviceID, uint plinkDeviceID, PlinkDeviceType plinkDeviceType)
        {
            var devicePLinkDevices = (from pair in _pLinkDeviceDevicePairs
                                      where pair.Value == deviceID && pair.Key != plinkDeviceID
                                      select pair.Key).ToList<uint>();
            var plDIDs = new List<int>();
            foreach (var id in devicePLinkDevices)
            {
                if (_pLinkDevices[id].PLinkDevType == plinkDeviceType)
                {
                    plDIDs.Add(_pLinkDevices[id].DID);
                }
            }
            return plDIDs;
        }

        public void RepositionPLinkDevice(uint pLinkDeviceID, bool moveUp)
        {
            int orderIndex = _pLinkDevices[pLinkDeviceID].PLinkOrderIndex;
            var devicePLinkDevices = (from pair in _pLinkDeviceDevicePairs
                                      where pair.Value == _pLinkDeviceDevicePairs[pLinkDeviceID]
                                      select pair.Key).ToList<uint>();
            // Like RepositionDevice, this swaps order indexes with the sibling on the same device.
            // If there is no neighbor, only the moved device's index changes.
            int newIndex = moveUp == true ? orderIndex - 1 : orderIndex + 1;

            foreach (var id in devicePLinkDevices)
            {
                if (_pLinkDevices[id].PLinkOrderIndex == newIndex)
                {
                    _pLinkDevices[id].PLinkOrderIndex = orderIndex;
                    break;
                }
            }
            _pLinkDevices[pLinkDeviceID].PLinkOrderIndex = moveUp == true ? orderIndex - 1 : orderIndex + 1;
        }

        public void DeletePLinkDevice(uint pLinkDeviceID)
        {
            // Siblings are the P-Link devices on the same owning device. Their order indexes above
            // the deleted one shift down to stay dense.
            var devicePLinkDevices = (from pair in _pLinkDeviceDevicePairs
                                      where pair.Value == _pLinkDeviceDevicePairs[pLinkDeviceID]
                                      select pair.Key).ToList<uint>();
            int orderIndex = _pLinkDevices[pLinkDeviceID].PLinkOrderIndex;

            foreach (var id in devicePLinkDevices)
            {
                if (_pLinkDevices[id].PLinkOrderIndex > orderIndex)
                {
                    _pLinkDevices[id].PLinkOrderIndex--;
                }
            }

            // Deallocate from PhysicalRoom (IPLink doesn't have a Dictionary for this)
            uint physRoomID;
            if (_pLinkDevicePhysRoomPairs.TryGetValue(pLinkDeviceID, out physRoomID))
            {
                // GetPhysicalRoom also resolves the system room ID.
                PhysicalRoom physRoom = GetPhysicalRoom(physRoomID);
                if (physRoom != null)
                {
                    physRoom.DeletePLinkDevice(pLinkDeviceID);
                }
            }

            // Delete BeamForming Mic from dictionaries
            _pLinkDevices.Remove(pLinkDeviceID);
            // The room pairing in _pLinkDevicePhysRoomPairs is left in place here.
            _pLinkDeviceDevicePairs.Remove(pLinkDeviceID);
        }

        public void DeleteAllPLinkDevices()
        {
            // The room pairings and room components are not touched. Only the device records are
            // cleared.
            _pLinkDevices.Clear();
            _pLinkDeviceDevicePairs.Clear();
        }

        public int GetPLinkDeviceCount(PlinkDeviceType type)
        {
            var bfDevicePairs = (from pair in _pLinkDevices
                                 where pair.Value.PLinkDevType == type
                                 select pair.Value);

            return bfDevicePairs.Count();
        }

        public int GetPLinkDeviceSpecificDeviceCount(uint deviceID)
        {
            var bfDevicePairs = (from pair in _pLinkDeviceDevicePairs
                                 where pair.Value == deviceID
                                 select pair.Key);
            return bfDevicePairs.Count();
        }

        public List<IPLinkDevice> GetAttachedPLinkDevices(uint deviceID)
        {
            var pLinkDevicePairs = (from pair in _pLinkDeviceDevicePairs
                                    where pair.Value == deviceID
                                    select pair.Key).ToList<uint>();

            List<IPLinkDevice> pLinkDevList = new List<IPLinkDevice>();
            foreach (uint pLinkDevID in pLinkDevicePairs)
            {
                pLinkDevList.Add(_pLinkDevices[pLinkDevID]);
            }

            pLinkDevList.Sort(ComparePLinkByOrder);

            return pLinkDevList;
        }

        private int ComparePLinkByOrder(IPLinkDevice plDev1, IPLinkDevice plDev2)
        {
            if (plDev1.PLinkOrderIndex > plDev2.PLinkOrderIndex)
            {
				return 1;
            }
			else if (plDev1.PLinkOrderIndex < plDev2.PLinkOrderIndex)
			{
				return -1;
			}

			return 0;
		}

        public IPLinkDevice GetPLinkDevice(uint deviceID)
        {
            return _pLinkDevices[deviceID];
        }

        public List<string> GetAttachedPLinkDeviceNames(uint deviceID)
        {
            var pLinkDevicePairs = (from pair in _pLinkDeviceDevicePairs
                                    where pair.Value == deviceID
                                    select pair.Key).ToList<uint>();

            List<string> pLinkDevNames = new List<string>();
            foreach (uint pLinkDevID in pLinkDevicePairs)
            {
                pLinkDevNames.Add(_pLinkDevices[pLinkDevID].Name);
            }

            return pLinkDevNames;
        }

        public int GetNextAvailablePLinkDevDID(uint owningDeviceID, PlinkDeviceType plinkDeviceType)
        {
            // Only P-Link devices of the given type on the same owning device are considered.
            var attachedPLinkDevices = (from pair in _pLinkDeviceDevicePairs
                                       where pair.Value == owningDeviceID
                                       select pair.Key).ToList<uint>();

            List<IPLinkDevice> pLinkDevices = new List<IPLinkDevice>();
            foreach (uint devID in attachedPLinkDevices)
            {
                if (_pLinkDevices[devID].PLinkDevType == plinkDeviceType)
                {
                    pLinkDevices.Add(_pLinkDevices[devID]);
                }
            }

            var deviceList = (from plinkDID in pLinkDevices
                              select plinkDID.DID).ToList<int>();

            // At most n DIDs are in use, so one of 0..n is always free and the loop returns within
            // n+1 steps.
            for (int i = 0; ; i++)// This loop can't be infinite, the list of DIDs is finite.
            {
                if (!deviceList.Contains(i))
                {
                    return i;
                }
            }
        }

        /// <summary>
        /// This method adds an allocation mapping to the _pLinkDevPhysRoomPairs Dictionary.
        /// </summary>
        /// <param name="pLinkDeviceID"></param>
        /// <param name="physRoomID"></param>
        /// <param name="deviceAlreadyInRoom">If true, the physical component has already been added to the room.</param>
        /// <param name="pctFromLeft">The percent distance from the left side of the room the interface item should be placed.</param>
        /// <param name="pctFromTop">The percent distance from the top of the room the interface item should be placed.</param>
        public void AllocatePLinkDeviceToPhysRoom(uint pLinkDeviceID, uint physRoomID, double pctFromLeft, double pctFromTop, bool deviceAlreadyInRoom = false)
        {
            // Dictionary.Add throws if the P-Link device is already paired with a room.
            _pLinkDevicePhysRoomPairs.Add(pLinkDeviceID, physRoomID);
            PhysicalRoom room = GetPhysicalRoom(physRoomID);
            if (room != null)
            {
                if (deviceAlreadyInRoom == false)
                {
                    room.AddPLinkDevice(_pLinkDevices[pLinkDeviceID].PLinkDevType, pLinkDeviceID, _pLinkDevices[pLinkDeviceID].Name, pctFromLeft, pctFromTop);
                }
            }
        }

        /// <summary>
        /// This method removes and allocation mapping to the _pLinkDevPhysRoomPairs Dictionary.
        /// </summary>
        /// <param name="pLinkDeviceID"></param>
        public void ReleasePLinkDeviceFromPhysRoom(uint pLinkDeviceID)
        {
            // The indexer throws if the device has no room pairing.
            PhysicalRoom room = GetPhysicalRoom(_pLinkDevicePhysRoomPairs[pLinkDeviceID]);
            if (room != null)
            {
                room.DeletePLinkDevice(pLinkDeviceID);
            }
            _pLinkDevicePhysRoomPairs.Remove(pLinkDeviceID);
        }

        /// <summary>
        /// This method gets a list any PLinkDevices of a certain type that aren't allocated to a room.
        /// </summary>
        /// <param name="pLinkDevType"></param>
        /// <returns></returns>
        public List<IPLinkDevice> GetAvailablePLinkDevices(PlinkDeviceType pLinkDevType)
        {
            List<IPLinkDevice> avaiDevs = new List<IPLinkDevice>();
            foreach (KeyValuePair<uint, IPLinkDevice> pair in _pLinkDevices)
            {
                // A P-Link device is available only when it has no room pairing.
                if (pair.Value.PLinkDevType == pLinkDevType && !_pLinkDevicePhysRoomPairs.ContainsKey(pair.Key))
                {
                    avaiDevs.Add(pair.Value);
                }
            }

            return avaiDevs;
        }

        /// <summary>
        /// This method gets the device that owns the plinkDevice
        /// </summary>
        /// <param name="plinkDeviceID">The plink id</param>
        /// <returns></returns>
        public Device GetOwningDevice(uint pLinkDeviceID)
        {
            return _devices[_pLinkDeviceDevicePairs[pLinkDeviceID]];
        }

        /// <summary>
        /// This method updates a BeamForming Mic with the new parameters
        /// </summary>
        /// <param name="pLinkDev">The BeamFormingMicrophone (IPLinkObject) object being edited.</param>
        /// <param name="deviceName">This is the name used in the corresponding 
        /// physicalcomponent on the 2d canvas as well as in the
        /// project serialization XML.</param>
        /// <param name="newDID">Unique identifier.</param>
        public void UpdatePLinkDevice(IPLinkDevice pLinkDev, string deviceName, int newDID)
        {
            if (pLinkDev != null)
            {
                pLinkDev.Name = deviceName;
                pLinkDev.DID = newDID;
                if (_pLinkDevicePhysRoomPairs.ContainsKey(pLinkDev.ID))
                {
                    // _physRooms is indexed directly, so a pairing with the system room ID would
                    // throw here.
                    _physRooms[_pLinkDevicePhysRoomPairs[pLinkDev.ID]].RenamePLinkDevice(pLinkDev.ID, deviceName);
                }
            }
        }

        /// <summary>
        /// This method gets a list of structures that contain a
        /// beamforming microphone object's ID, name and connector name.  The connector name
        /// is the P-Link name followed by "_" and the index of the microphone.
        /// </summary>
        /// <param name="deviceID">The deviceID to look up IPLinkConnectors.</param>
        /// <returns>List of PLink device info objects.</returns>
        public List<PLinkDevInfoObj> GetBeamformerInfoObjects(uint deviceID)
        {
            List<PLinkDevInfoObj> beamMicInfoObjs = new List<PLinkDevInfoObj>();
            List<IPLinkDevice> plinkDevices = GetAttachedPLinkDevices(deviceID);
            // The index counts beamforming mics only, following the P-Link order from
            // GetAttachedPLinkDevices. For example, the third mic in order gets the name PLink_2.
            int index = 0;
            foreach (var plinkDevice in plinkDevices)
            {
                if (plinkDevice.PLinkDevType == PlinkDeviceType.BeamformingMic)
                {
                    PLinkDevInfoObj newPLinkDevInfo = new PLinkDevInfoObj();
                    newPLinkDevInfo.ID = plinkDevice.ID;
                    newPLinkDevInfo.PLinkDevName = plinkDevice.Name;
                    newPLinkDevInfo.PLinkDeviceTypeName = Common.Properties.Resources.BeamformingMicTypeName;
                    newPLinkDevInfo.ConnectorNameIndex = (Common.Properties.Resources.PLink) + "_" + index.ToString();
                    
                    if (_pLinkDevicePhysRoomPairs.ContainsKey(plinkDevice.ID))
                    {
                        newPLinkDevInfo.PhysRoomID = _pLinkDevicePhysRoomPairs[plinkDevice.ID];
                    }
                    
                    beamMicInfoObjs.Add(newPLinkDevInfo);

                    index++;
                }
            }

            return beamMicInfoObjs;

        }

        /// <summary>
        /// This method gets a list of AvailableChannelDescriptors depending on the ChannelType.
        /// </summary>
        /// <param name="type">The ChannelType to allocate.</param>
        /// <returns>A list of available AvailableChannelDescriptors or null if the connector types doesn't exist.</returns>
        public List<AvailableChannelDescriptor> GetAvailableChannels(PhysicalComponentType type)
        {
            List<AvailableChannelDescriptor> availChannels = new List<AvailableChannelDescriptor>();

            ConnectorType connType;
            // Both Microphone and SoundField draw on InputMic connectors. Types without a
            // connector mapping return null instead of an empty list.
            switch (type)
            {
                case PhysicalComponentType.Microphone:
                case PhysicalComponentType.SoundField:
                    connType = ConnectorType.Microphone;
                    break;
                case PhysicalComponentType.AuxIn:
                    connType = ConnectorType.Aux;
                    break;
                case PhysicalComponentType.VideoConferencingOut:
                    connType = ConnectorType.VideoConferencing;
                    break;
                case PhysicalComponentType.Output:
                    connType = ConnectorType.LineOutput;
                    break;
                case PhysicalComponentType.VirtualOutput:
                    connType = ConnectorType.VirtualOutput;
                    break;
                default:
                    return null;
            }

            // No need to sort by IP address in Utah solutions since you can't have 2 cards of the same type in a system
            var devices = (from pair in _devices
                           orderby pair.Value.Name
                           select pair.Value).ToList();

            DeviceInfo devInfo = new DeviceInfo();
            foreach (Device device in devices)
            {
                List<string> connectorNames = devInfo.GetConnectorNames(device.ProductID, connType);
                // Every device is expected to have an entry here. AddDevice creates it, and the
                // indexer throws KeyNotFoundException for a device without one.
                Dictionary<ConnectorType, ulong> bitFlags = _connectorsInUseDictionaries[device.ID];

                if (bitFlags != null)
                {
                    ulong connectionsInUse = 0;
                    // If no connector of this type has been allocated yet, TryGetValue leaves the
                    // mask at 0, so every connector is reported as available.
                    bitFlags.TryGetValue(connType, out connectionsInUse);

                    int bitIndex = 0; // Points to the current bit in connectionsInUse we are checking and the current connector name
                    foreach (string conName in connectorNames)
                    {
                        // Bit n of the in-use mask stands for the n-th connector name of this
                        // type, in the order DeviceInfo returns them. For example, a mask of
                        // 0b0101 marks connectors 0 and 2 as taken and offers 1 and 3. A ulong
                        // holds at most 64 connectors per type.
                        ulong bitToCheck = ((ulong)1) << bitIndex;
                        ulong bitFlagIsSet = connectionsInUse & bitToCheck;

                        if (bitFlagIsSet == 0)
                        // This bit (connector) is not being used, so it is available
                        {
                            availChannels.Add(new AvailableChannelDescriptor(device.Name, device.ID, device.DeviceTypeName, device.DID, conName,
                                                                             bitIndex, connType));
                        }
                        ++bitIndex;
                    }
                }
            }
            return availChannels;
        }

        /// <summary>
        /// This method performs the 'reserving' of a particular channel.
        /// </summary>
        /// <param name="channelType">The type of channel being 'reserved'.</param>
        /// <param name="connectorType">The type of Output, Input Aux, VideoConferencing, Rta</param>
        /// <param name="physicalRoomID">The room that owns this channel.</param>
        /// <param name="deviceID">The owning device's ID.</param>
        /// <param name="deviceConnectorIndex">The index within the device. ie AES_EBU_Output_Channel_1.</param>
        /// <param name="channelName">The name of the channel.</param>
        /// <param name="pctFromLeft">The percent distance from the left side of the room the interface item should be placed.</param>
        /// <param name="pctFromTop">The percent distance from the top of the room the interface item should be placed.</param>
        /// <param name="existingComponentID"> ID of physical component to be placed in physRoom</param>
        public void AllocateChannel(PhysicalComponentType channelType, ConnectorType connectorType, uint physicalRoomID, 
                                    uint deviceID, int deviceConnectorIndex, string channelName, int pctFromLeft, 
                                    int pctFromTop, uint existingComponentID = 0)
        {
            // GetPhysicalRoom also resolves the system room ID 10000, so channels can be allocated
            // to the system room as well as to ordinary rooms.
            PhysicalRoom room = GetPhysicalRoom(physicalRoomID);
            if (room != null)
            {
                // When the component already lives in the room (the AddPhysicalRoom path), its ID
                // is reused and only the connector bookkeeping below runs.
                uint physCompID = existingComponentID;

                CChannel commandChanCore = null;
                CChannel inputCoreChan = null;
                // With no existing component, only BasicMicrophone and OutputGR create one. Any
                // other type returns here before the connector bit is set.
                if (existingComponentID == 0)
                {
                    switch (channelType)
                    {
                        case PhysicalComponentType.BasicMicrophone:
                            commandChanCore = _devices[deviceID].GreenRiverLocIDDevice.GetBasicMicrophone((byte)deviceConnectorIndex);
                            break;
                        case PhysicalComponentType.OutputGR:
                            commandChanCore = _devices[deviceID].GreenRiverLocIDDevice.GetOutputGR((byte)deviceConnectorIndex);
                            break;
                        default:
                            return;
                    }
                    
                    physCompID = room.AddPhysicalComponent(channelType, channelName, null, pctFromLeft, pctFromTop, _devices[deviceID].ProductID, _devices[deviceID].DID, deviceConnectorIndex, commandChanCore, inputCoreChan, true);
                }
                

                // Allocate the physical component to the Device
                Dictionary<ConnectorType, ulong> connLineDict = _connectorsInUseDictionaries[deviceID];
                if (connLineDict != null)
                {
                    ulong connectionsInUse;
                    // The same bit layout as GetAvailableChannels: connector index n maps to bit n
                    // of the mask for this connector type.
                    ulong bitToCheckIndex = ((ulong)1) << deviceConnectorIndex;

                    // The first allocation of a connector type creates the key. Later allocations
                    // OR the new bit into the existing mask, so earlier allocations keep their
                    // bits.
                    if (connLineDict.TryGetValue(connectorType, out connectionsInUse))
                    {
                        // This connectorType exists as a key in the devices line dictionary, so just update the bits and the dictionary entry
                        connectionsInUse |= bitToCheckIndex;
                        connLineDict[connectorType] = connectionsInUse;
                    }
                    else
                    {
                        // This connectorType hasn't been added to the device yet, so add it
                        connLineDict.Add(connectorType, bitToCheckIndex);
                    }
                    // A ChannelConnector records which room component owns the bit.
                    // DeallocateChannel and GetConnectorInfoObjects use it to map a set bit back
                    // to its room and component.
                    _allocatedConnectors.Add(new ChannelConnector(physicalRoomID, physCompID, channelType, deviceID, connectorType, deviceConnectorIndex));
                }
            }
        }

        /// <summary>
        /// This method deallocates its channel and places the dsChannelPair and the pair of simulated channels back into the room pool if it exists in the room.
        /// </summary>
        /// <param name="physicalRoomID">The room the channel exists.</param>
        /// <param name="physicalComponentID">The physical component to be deallocated.</param>
        public void DeallocateChannel(uint physicalRoomID, uint physicalComponentID)
        {
            // Remove the room from a room's components
            PhysicalRoom room = GetPhysicalRoom(physicalRoomID);

            // Remove from Kernel Channel connector allocation dictionary
            var chanConns = from chanConn in _allocatedConnectors
                            where chanConn.PhysicalRoomID == physicalRoomID && chanConn.PhysicalComponentID == physicalComponentID
                            select chanConn;

            // The query is deferred, so Count() and the foreach each re-scan _allocatedConnectors.
            // Nothing is removed from the list until after the loop, so both scans see the same
            // entries.
            if (chanConns.Count() > 0)
            {
                ChannelConnector delChanConn = null;
                foreach (var chanConn in chanConns)
                {
                    delChanConn = chanConn;
                    var chanConnLineDict = _connectorsInUseDictionaries[chanConn.DeviceID];
                    var connInUse = chanConnLineDict[chanConn.DeviceConnType];
                    var bitMask = ((ulong)1) << chanConn.ConnectorIndex;
                    // XOR clears the bit only if it was set. Run on a bit that is already clear,
                    // it would set that bit instead.
                    connInUse = connInUse ^ bitMask; // XOR each channel deleted
                    chanConnLineDict[chanConn.DeviceConnType] = connInUse;

                    room.DeletePhysicalComponent(physicalComponentID);
                }
                
                // Only the last matching connector is removed from the list. A room and component
                // pair is expected to own one connector.
                if (delChanConn != null)
                {
                    _allocatedConnectors.Remove(delChanConn);
                }
            }
        }

        public void MoveAllocatedChannel(uint currentPhysicalRoomID, uint currentPhysicalComponentID, PhysicalComponentType channelType,
                                         uint newPhysicalRoomID, string baseChannelName, int pctFromLeft, int pctFromTop)
        {
        }

        /// <summary>
        /// This method performs the 'deallocation' of all channels assigned to a device (all connections and all bit flags
        /// </summary>
        /// <param name="deviceID">ID of device to which all channels should be deallocated from</param>
        private void DeallocateAllChannelsForDevice(uint deviceID)
        {
            // Deallocate the device entirely
            _connectorsInUseDictionaries.Remove(deviceID);

            // Remove the physical components from all the rooms
            PhysicalRoom physRoom;
            var chanConns = from chanConn in _allocatedConnectors
                            where chanConn.DeviceID == deviceID
                            select chanConn;

            // Matches are copied first because removing from _allocatedConnectors while the
            // deferred query enumerates it would throw InvalidOperationException.
            List<ChannelConnector> chanConnList = new List<ChannelConnector>();
            if (chanConns.Count() > 0)
            {
                foreach (ChannelConnector chanConn in chanConns)
                {
                    physRoom = GetPhysicalRoom(chanConn.PhysicalRoomID);
                    if (physRoom != null)
                    {
                        physRoom.DeletePhysicalComponent(chanConn.PhysicalComponentID);
                    }
                    chanConnList.Add(chanConn);
                }
            }

            // Remove the ChannelConnector
            foreach (ChannelConnector chanConn in chanConnList)
            {
                _allocatedConnectors.Remove(chanConn);
            }
        }

        /// <summary>
        /// This method gets the list of connector info objects for a device connector type.
        /// </summary>
        /// <param name="deviceID">The device's id.</param>
        /// <param name="connectorType">The connector type for the device.</param>
        /// <returns>A List of ConnectorInfoObj's or null if there are no connector names for the device's product Type or device connector type.</returns>
        public List<ConnectorInfoObj> GetConnectorInfoObjects(uint deviceID, ConnectorType connectorType)
        {
            List<ConnectorInfoObj> connObjs = new List<ConnectorInfoObj>();

            List<string> connectorNames = new DeviceInfo().GetConnectorNames(_devices[deviceID].ProductID, connectorType);
            Dictionary<ConnectorType, ulong> bitFlags = _connectorsInUseDictionaries[_devices[deviceID].ID];

            if (bitFlags != null)
            {
                ulong connectionsInUse = 0;
                bitFlags.TryGetValue(connectorType, out connectionsInUse);

                int index = 0;
                foreach (string conName in connectorNames)
                {
                    ulong bitToCheck = ((ulong)1) << index;
                    ulong bitFlagIsSet = connectionsInUse & bitToCheck;

                    if (bitFlagIsSet == 0)
                    {
                        // An ID and room of 0 mean the connector is free.
                        connObjs.Add(new ConnectorInfoObj(0, conName, 0));      // Connector is available
                    }
                    else
                    {
                        // SingleOrDefault throws if two connectors claim the same device, type and
                        // index. The allocation bits are meant to keep that from happening.
                        ChannelConnector chanConn = (from connector
                                                     in _allocatedConnectors
                                                     where connector.DeviceID == deviceID &&
                                                     connector.DeviceConnType == connectorType &&
                                                     connector.ConnectorIndex == index
                                                     select connector).SingleOrDefault<ChannelConnector>();

                        if (chanConn != null)
                        {
                            connObjs.Add(new ConnectorInfoObj(chanConn.PhysicalComponentID, conName, chanConn.PhysicalRoomID));
                        }
                    }
                    ++index;
                }
            }
            return connObjs;
        }

        /// <summary>
        /// This method allocates a controller to a port on the device.  Only a physRoomID of 10000 (the system room) is handled;
        /// the controller is then allocated to the system room.
        /// </summary>
        /// <param name="physRoomID">The ID of the physicalRoom the physroom should be allcoated to.</param>
        /// <param name="deviceID">device id to which the controller should be assigned</param>
        /// <param name="portIndex">port index to which the controller should be assigned (0 for Utah)</param>
        public void AllocateController(uint physRoomID, uint deviceID = 0, uint portIndex = 0)
        {
            if (physRoomID == _systemRoomID)
            {
                // Allocate the controller in the Kernel's _controllerAllocation 2D dictionary
                if (_controllerAllocation.Count == 0)
                {
                    Dictionary<uint, uint> innerDict = new Dictionary<uint, uint>();
                    innerDict.Add(portIndex, physRoomID);
                    _controllerAllocation.Add(_devices.First().Value.ID, innerDict);
                }
                else
                {
                    _controllerAllocation[deviceID][portIndex] = physRoomID;
                }

                // Allocate the actual controller in the system room
                _systemRoom.AllocateController(deviceID, 1, 1, portIndex);
            }
        }

        /// <summary>
        /// This method deallocates the specified controller from the device if it's allocated.
        /// </summary>
        /// <param name="deviceID">device id to which the controller should be assigned</param>
        /// <param name="portIndex">port index to which the controller should be assigned (0 for Utah)</param>
        public void DeallocateController(uint deviceID, uint portIndex = 0)
        {
            // The indexer throws for a device with no entry before the null test is reached.
            if (_controllerAllocation.Count > 0 && _controllerAllocation[deviceID] != null)
            {
                uint innerDictVal = _controllerAllocation[deviceID][portIndex];
                // 0 marks a port with no room.
                _controllerAllocation[deviceID][portIndex] = 0; // zero is unallocated

                if (innerDictVal == _systemRoomID)
                {
                    _systemRoom.DeallocateController(deviceID, portIndex);
                    return;
                }
                _physRooms[innerDictVal].DeallocateController(deviceID, portIndex);
            }
        }

        /// <summary>
        /// This method retrieves the GPIOPin corresponding to the ID passed in from the _gpioPins dictionary. 
        /// </summary>
        /// <param name="ID">The id of the GPIOPin.</param>
        /// <returns>The GPIOPin or null.</returns>
        public GPIOPin GetGPIOPin(uint ID)
        {
            if (_gpioPins.ContainsKey(ID))
            {
                return _gpioPins[ID];
            }
            return null;
        }

        /// <summary>
        /// This method creates and returns a List of AvailableGPIOPin structures.
        /// </summary>
        /// <returns>The List of GPIOPins or null.</returns>
        public List<AvailableGPIOPin> GetAvailableGPIOPins()
        {
            // Every pin's DeviceID must still be in _devices, or the name lookup throws.
            return (from pair in _gpioPins
                    where pair.Value.PhysRoomID == 0
                    select new AvailableGPIOPin(_devices[pair.Value.DeviceID].Name, pair.Value)).ToList<AvailableGPIOPin>();
        }

        /// <summary>
        /// This method is used when a new physical room is being added and thus association between a gpioPin and a room is happening
        /// The PhysRoomID is used for deallocating and deleting an entire physical room.
        /// </summary>
        /// <param name="pinID">The ID of the control pin.</param>
        /// <param name="PhysRoomID">The ID of the room.</param>
        public void AllocateGPIOPin(uint pinID, uint PhysRoomID)
        {
            // A room ID of 0 marks the pin as free. GetAvailableGPIOPins relies on that value.
            _gpioPins[pinID].PhysRoomID = PhysRoomID;
        }

        /// <summary>
        /// This method deallocates a control pin and assigns it back to the 0 value for Physical Room ID
        /// </summary>
        /// <param name="pinID">The ID of the control pin.</param>
        public void DeallocateGPIOPin(uint pinID)
        {
            _gpioPins[pinID].PhysRoomID = 0;
        }

        /// <summary>
        /// This method gets a list of all GPIO pins from the _gpioPins dictionary.
        /// </summary>
        /// <returns>List of GPIOPins. Empty of there are none.</returns>
        public List<GPIOPin> GetAllGPIOPins()
        {
            return _gpioPins.Values.ToList<GPIOPin>();
        }

        /// <summary>
        /// This method gets a list of all pins of the specified type.
        /// </summary>
        /// <param name="gpioPinType">The type of pins to return.</param>
        /// <returns>List of pins of the type.</returns>
        public List<GPIOPin> GetGPIOPinsOfType(Common.Utahsystem.GPIOPinType gpioPinType)
        {
            var listPins = (from pair in _gpioPins.Cast<KeyValuePair<uint, GPIOPin>>()
                            where pair.Value.PinType == gpioPinType
                            select pair.Value).ToList<GPIOPin>();
            return listPins;
        }

        /// <summary>
        /// This method gets a list of all control pins or status pins.
        /// </summary>
        /// <param name="controlPins">If true, only control pins returned, else only status pins.</param>
        /// <returns>List of control pins.</returns>
        public List<GPIOPin> GetAllGPIOPins(bool controlPins)
        {
            if (controlPins == true)
            {
                return GetGPIOPinsOfType(Common.Utahsystem.GPIOPinType.Control);
            }
            return GetGPIOPinsOfType(Common.Utahsystem.GPIOPinType.Status);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// This method gets all of the logical component group names in the 
        /// entire kernel.
        /// </summary>
        /// <returns>A List of string with the names of the logical
        /// component groups.</returns>
        private List<string> GetAllComponentGroupNames()
        {
            // Get the room names
            List<string> names = new List<string>();
            foreach (KeyValuePair<uint, PhysicalRoom> pair in _physRooms)
            {
                names.AddRange(pair.Value.GetComponentGroupNames());
            }

            return names;
        }

        /// <summary>
        /// This method gets the CKernel object to send to the device.
        /// </summary>
        /// <returns>The CKernel (simple data only) that can be sent.</returns>
        public Object GetRmrObject()
        {
            CKernel ck = new CKernel();
            ck.StackName = _stackName;
            ck.ID = _kernelID;
            ck.NextKernelRoomChannelID = _nextKernelRoomChannelID;
            ck.NextPLinkDeviceID = _nextPLinkDeviceID;
            ck.NextGPIOPinID = _nextGPIOPinID;
            ck.NextDevicePoolResourceID = _nextDevicePoolResourceID;
            ck.NextPhysRoomID = _nextPhysRoomID;
            ck.NextDeviceID = _nextDeviceID;
            ck.SolutionName = _solutionName;
            ck.Description = _description;
            ck.Author = _author;
            ck.MajorVersion = _majorVersion;
            ck.MinorVersion = _minorVersion;
            ck.StackSettingsObj = _stackSettings.GetRmrObject();

            // Count the total entries in _connectorsInUseDictionaries
            int entriesCount = 0;
            foreach (KeyValuePair<uint, Dictionary<ConnectorType, ulong>> cidKeyVal in _connectorsInUseDictionaries)
            {
                entriesCount += cidKeyVal.Value.Count;
            }

            // Allocated CConnectorsInUse Array
            CConnectorsInUse[] cConnInUse = new CConnectorsInUse[entriesCount];
            int index = 0;
            foreach (KeyValuePair<uint, Dictionary<ConnectorType, ulong>> cidKeyVal in _connectorsInUseDictionaries)
            {
                foreach (KeyValuePair<ConnectorType, ulong> connInUseKeyVal in cidKeyVal.Value)
                {
                    CConnectorsInUse cConInUse = new CConnectorsInUse();
                    cConInUse.DeviceID = cidKeyVal.Key;
                    cConInUse.DeviceConnectorType = (ushort)connInUseKeyVal.Key;
                    cConInUse.ConnectorBitFlags = connInUseKeyVal.Value;
                    cConnInUse[index++] = cConInUse;
                }
            }
            ck.ConnectorsInUseArray = cConnInUse;

            if (_devPoolResources.Count > 0)
            {
                CDevicePoolResource[] devResArr = new CDevicePoolResource[_devPoolResources.Count];
                index = 0;
                foreach (KeyValuePair<uint, DevicePoolResource> ddrKeyVal in _devPoolResources)
                {
                    CDevicePoolResource cDevPoolRes = new CDevicePoolResource();
                    cDevPoolRes.DeviceID = ddrKeyVal.Value.DeviceID;
                    cDevPoolRes.DevicePoolResourceType = (ushort)ddrKeyVal.Value.Type;
                    cDevPoolRes.ID = ddrKeyVal.Value.ID;
                    cDevPoolRes.Index = (byte)ddrKeyVal.Value.Index;
                    cDevPoolRes.PhysRoomID = ddrKeyVal.Value.PhysRoomID;

                    devResArr[index++] = cDevPoolRes;
                }
                ck.DevicePoolResources = devResArr;
            }

            if (_allocatedConnectors.Count > 0)
            {
                CChannelConnector[] cChanConns = new CChannelConnector[_allocatedConnectors.Count];
                index = 0;
                foreach (ChannelConnector aConnector in _allocatedConnectors)
                {
                    CChannelConnector cChanConn = new CChannelConnector();
                    cChanConn.DeviceID = aConnector.DeviceID;
                    cChanConn.DeviceConnectorType = (ushort)aConnector.DeviceConnType;
                    // Connector indexes are narrowed to a byte here, while the masks allow up to
                    // 64.
                    cChanConn.Index = (byte)aConnector.ConnectorIndex;
                    cChanConn.PhysComponentID = aConnector.PhysicalComponentID;
                    cChanConn.PhysicalComponentType = (ushort)aConnector.PhysicalCompType;
                    cChanConn.PhysRoomID = aConnector.PhysicalRoomID;

                    cChanConns[index++] = cChanConn;
                }
                ck.AllocatedConnectors = cChanConns;
            }

            if (_pLinkDeviceDevicePairs.Count > 0)
            {
                CPLinkDeviceAllocation[] cPlinkObjs = new CPLinkDeviceAllocation[_pLinkDeviceDevicePairs.Count];
                index = 0;
                foreach (KeyValuePair<uint, uint> pair in _pLinkDeviceDevicePairs)
                {
                    CPLinkDeviceAllocation cplinkObj = new CPLinkDeviceAllocation();
                    cplinkObj.PLinkDeviceID = pair.Key;
                    cplinkObj.DeviceID = pair.Value;
                    // A device not allocated to a room is written with room ID 0, which names no room.
                    uint physRoomID;
                    _pLinkDevicePhysRoomPairs.TryGetValue(pair.Key, out physRoomID);
                    cplinkObj.PhysRoomID = physRoomID;

                    cPlinkObjs[index++] = cplinkObj;
                }
                ck.PLinkDeviceAllocations = cPlinkObjs;
            }

            if (_gpioPins.Count > 0)
            {
                index = 0;
                CGPIOPin[] gpioPinArr = new CGPIOPin[_gpioPins.Count];
                foreach (KeyValuePair<uint, GPIOPin> pair in _gpioPins)
                {
                    CGPIOPin gpioPin = pair.Value.GetRmrObject();
                    gpioPinArr[index++] = gpioPin;
                }
                ck.GPIOPins = gpioPinArr;
            }

            ck.StackSettingsObj = _stackSettings.GetRmrObject();

            int controllerAllocationObjCount = 0;
            foreach (var conAlloc in _controllerAllocation)
            {
                controllerAllocationObjCount += conAlloc.Value.Count;
            }

            // The controller map is flattened to one object per device and port. The port index
            // must fit in a byte.
            CControllerAllocationObj[] allocControllerObjArr = new CControllerAllocationObj[controllerAllocationObjCount];
            index = 0;
            foreach (var conAlloc in _controllerAllocation)
            {
                foreach (var connToPhysRoomEntry in conAlloc.Value)
                {
                    CControllerAllocationObj cConAlloc = new CControllerAllocationObj();
                    cConAlloc.DeviceID = conAlloc.Key;
                    cConAlloc.PortIndex = (byte)connToPhysRoomEntry.Key;
                    cConAlloc.PhysRoomID = connToPhysRoomEntry.Value;

                    allocControllerObjArr[index++] = cConAlloc;
                }
            }
            ck.ControllerAllocationObjArray = allocControllerObjArr;


            index = 0;
            CDevCard[] tmpCop = new CDevCard[_devCards.Count];
            foreach (var tmpDevCard in _devCards)
            {
                CDevCard cDevCard = new CDevCard();
                cDevCard.ID = tmpDevCard.Value.ID;
                cDevCard.DeviceID = tmpDevCard.Value.DeviceID;
                cDevCard.DeviceSlot = tmpDevCard.Value.DeviceSlot;
                cDevCard.DevCardType = (ushort)tmpDevCard.Value.DevCardType;
                cDevCard.DanteChannelCount = tmpDevCard.Value.DanteChannelCount;
                tmpCop[index++] = cDevCard;
            }
            ck.DevCardArray = tmpCop;

            return ck;
        }

        #endregion Private Methods

        /// <summary>
        /// This nested class holds the allocation of a device connector to a physical
        /// component in a PhysicalRoom.
        /// </summary>
        class ChannelConnector
        {
            /// <summary>
            /// The contructor
            /// </summary>
            /// <param name="physRoomID">The room in which the physical component exists</param>
            /// <param name="physicalComponentID">The PhysicalComponentID</param>
            /// <param name="physCompType">The type of the component.</param>
            /// <param name="deviceID">The device ID</param>
            /// <param name="deviceConnType">The device's connector type</param>
            /// <param name="connectorIndex">The index of Connector</param>
            public ChannelConnector(uint physRoomID, uint physicalComponentID, PhysicalComponentType physCompType,
                                    uint deviceID, ConnectorType deviceConnType, int connectorIndex)
            {
                PhysicalRoomID = physRoomID;
                PhysicalComponentID = physicalComponentID;
                PhysicalCompType = physCompType;
                DeviceID = deviceID;
                DeviceConnType = deviceConnType;
                ConnectorIndex = connectorIndex;
            }

            // The Variables
            public uint PhysicalRoomID;
            public uint PhysicalComponentID;
            public PhysicalComponentType PhysicalCompType;
            public uint DeviceID;
            public ConnectorType DeviceConnType;
            public int ConnectorIndex;

            /// <summary>
            /// This is the serialize function.
            /// </summary>
            /// <returns>An XElement to be added to the child tree of the kernel.</returns>
            public XElement Serialize()
            {
                XElement chanConn = new XElement(XName.Get("ChannelConnector"),
                                                 new XAttribute(XName.Get("PhysicalRoomID"), PhysicalRoomID),
                                                 new XAttribute(XName.Get("PhysicalComponentID"), PhysicalComponentID),
                                                 new XAttribute(XName.Get("PhysicalCompType"), (int)PhysicalCompType),
                                                 new XAttribute(XName.Get("DeviceID"), DeviceID),
                                                 new XAttribute(XName.Get("DeviceConnType"), (int)DeviceConnType),
                                                 new XAttribute(XName.Get("ConnectorIndex"), ConnectorIndex));
                return chanConn;
            }
        }

        /// <summary>
        /// This nested class describes a device connector that is available for allocation.
        /// </summary>
        public class AvailableChannelDescriptor
        {
            /// <summary>
            /// The contructor for AvailableChannelDescriptor.
            /// </summary>
            /// <param name="deviceName">Device name list.</param>
            /// <param name="idOfDevice">List of device ids.</param>
            /// <param name="deviceType">List of DeviceTypes.</param>
            /// <param name="did">List of DIDs.</param>
            /// <param name="connectorName">List of Connector names.</param>
            /// <param name="connectorIndex">Index of the Connectors.</param>
            /// <param name="deviceConnectorType">The connector types being used.</param>
            public AvailableChannelDescriptor(string deviceName, uint idOfDevice, string deviceType, int did, string connectorName, int connectorIndex, ConnectorType deviceConnectorType)
            {
                ID = idOfDevice; // We want ID to be THE ID of the actual device as oppose to the id in other places that contains the physcomponent ID and/or a modified id.
                DeviceName = deviceName;
                DeviceType = deviceType;
                DID = did;
                ConnectorName = connectorName;
                ConnectorIndex = connectorIndex;
                DevConnectorType = deviceConnectorType;
            }

            // Variable declarations
            public uint ID;
            public string DeviceName;
            public string DeviceType;
            public int DID;
            public string ConnectorName;
            public int ConnectorIndex;
            public ConnectorType DevConnectorType;
        }

        /// <summary>
        /// This nested class holds a structure that identifies resources from Card manufacturers
        /// that are essentially single values.
        /// </summary>
        public class DevicePoolResource : ISerialize
        {
            /// <summary>
            /// The default constructor.
            /// </summary>
            public DevicePoolResource(uint id, DevicePoolResourceType type, uint deviceID, int index)
            {
                ID = id;
                Type = type;
                DeviceID = deviceID;
                Index = index;
                PhysRoomID = 0;
            }

            public DevicePoolResource(XElement devPoolResourceElem)
            {
                ID = (uint)devPoolResourceElem.Attribute(XName.Get("ID"));
                Type = (DevicePoolResourceType)(int)devPoolResourceElem.Attribute(XName.Get("Type"));
                DeviceID = (uint)devPoolResourceElem.Attribute(XName.Get("DeviceID"));
                Index = (int)devPoolResourceElem.Attribute(XName.Get("Index"));
                PhysRoomID = (uint)devPoolResourceElem.Attribute(XName.Get("PhysRoomID"));
            }

            public XElement Serialize()
            {
                XElement devPoolResElem = new XElement(XName.Get("DevPoolResource"),
                                             new XAttribute(XName.Get("ID"), ID),
                                             new XAttribute(XName.Get("Type"), (int)Type),
                                             new XAttribute(XName.Get("DeviceID"), DeviceID),
                                             new XAttribute(XName.Get("Index"), Index),
                                             new XAttribute(XName.Get("PhysRoomID"), PhysRoomID));
                return devPoolResElem;
            }

            /// ID of the device pool resource
            public uint ID { get; private set; }

            /// Type of the pool resource (Source Router, cross point destination, or gating group)
            public DevicePoolResourceType Type { get; private set; }

            /// Device ID of attached device (Used vs system)
            public uint DeviceID { get; private set; }

            /// Device index of item.  The device has a descriptor by order which has metadata defined in a descriptor to be tagged in by this item.
            public int Index { get; private set; }

            /// This id must be tagged with the phys room ID of the item within the room.  When it is placed into a room, it will have the room's ID until
            /// it is removed from the room, in which case it shall just be tagged as 0 and put back into device free pool.
            public uint PhysRoomID { get; set; }
        }

        /// <summary>
        /// This nested class holds a structure that identifies resources from Card manufacturers
        /// that are essentially single values.
        /// </summary>
        public class AvailableDeviceResourceDescriptor
        {
            /// <summary>
            /// This is the default constructor.
            /// </summary>
            /// <param name="deviceName">Device name.</param>
            /// <param name="id">Device ID that owns the virtual component.</param>
            /// <param name="deviceType">Device type name for the virtual component.</param>
            /// <param name="did">DID of the device that owns the virtual component.</param>
            /// <param name="resourceIndex">The index of the resource from 0-n with 0 starting the index.</param>
            /// <param name="deviceResourceType">The type of resource the virtual component represents.</param>
            public AvailableDeviceResourceDescriptor(string deviceName, uint id, string deviceType, int did, int resourceIndex, DeviceResourceType deviceResourceType)
            {
                ID = id; // We want ID to be THE ID of the actual device as oppose to the id in other places that contains the physcomponent ID and/or a modified id.
                DeviceName = deviceName;
                DeviceType = deviceType;
                DID = did;
                ResourceIndex = resourceIndex;
                DeviceResType = deviceResourceType;
            }

            // Variable declarations
            public uint ID;
            public string DeviceName;
            public string DeviceType;
            public int DID;
            public string ConnectorName;
            public int ResourceIndex;
            public DeviceResourceType DeviceResType;
        }

        /// <summary>
        /// This nested class holds the ID and name of a PhysicalRoom and is used to inform the user if another room already
        /// has the connector selected.
        /// </summary>
        public class ConnectorInfoObj
        {
            /// The constructor
            public ConnectorInfoObj(uint id, string connectorName, uint physRoomID)
            {
                ID = id;
                ConnectorName = connectorName;
                PhysRoomID = physRoomID;
            }

            // Variable definitions
            public uint ID;
            public string ConnectorName;
            public uint PhysRoomID;
        }

        /// <summary>
        /// This nested class holds attributes for BeamForming and PlinkBeamFormingMics.
        /// </summary>
        public class PLinkDevInfoObj
        {
            public PLinkDevInfoObj()
            {
                PhysRoomID = 0;
            }

            public uint ID { get; internal set; }
            public string ConnectorNameIndex { get; internal set; }
            public uint PhysRoomID { get; internal set; }

            public string PLinkDevName { get; internal set; }
            public string PLinkDeviceTypeName { get; internal set; }
        }

        /// <summary>
        /// This nested class holds a DeviceID, DID, and port for a device's GPIO pin.
        /// </summary>
        public class AvailableGPIOPin
        {
            private string _deviceName;
            private GPIOPin _pin;

            public AvailableGPIOPin(string deviceName, GPIOPin pin)
            {
                _pin = pin;
                _deviceName = deviceName;
            }

            public string AvailablePinName
            {
                get
                {
                    // A wrapper with no pin shows "None" and reports ID 0.
                    if (_pin != null)
                    {
                        return _deviceName + ", " + _pin.Port + ", " + _pin.PinNumber;
                    }
                    return "None";
                }
            }

            public uint ID
            {
                get
                {
                    if (_pin != null)
                    {
                        return _pin.ID;
                    }
                    return 0;
                }
            }
        }

        /// <summary>
        /// This nested class holds an ID and Name for an available gating group
        /// </summary>
        public class AvailableGatingGroupDescriptor
        {
            public AvailableGatingGroupDescriptor(uint id, string name)
            {
                ID = id;
                Name = name;
            }

            // Variable declarations
            public uint ID;
            public string Name;
        }

        /// <summary>
        /// This nested class holds a KernelRoomChannel. When you call AddRoomChannel,
        /// the PhysicalRoom must also be created (with the PhysRoomID) before 
        /// the call to AddRoomChannel.
        /// </summary>
        internal class KernelRoomChannel
        {
            /// <summary>
            /// The contructor
            /// </summary>
            /// <param name="name">The name of the channel</param>
            /// <param name="kernelRoomChannelID">The Kernel's ID for this.</param>
            /// <param name="physicalRoomID">The room in which the channel exists</param>
            public KernelRoomChannel(string name, uint kernelRoomChannelID, uint physicalRoomID)
            {
                Name = name;
                KernelRoomChannelID = kernelRoomChannelID;
                PhysicalRoomID = physicalRoomID;
            }

            // The Variables
            public string Name { get; set; }
            public uint KernelRoomChannelID { get; set; }
            public uint PhysicalRoomID { get; set; }

            /// <summary>
            /// This is the serialize function.
            /// </summary>
            /// <returns>An XElement to be added to the cchild tree of the kernel.</returns>
            public XElement Serialize()
            {
                XElement newRoomChannel = new XElement(XName.Get("KernelRoomChannel"),
                                                 new XAttribute(XName.Get("Name"), Name),
                                                 new XAttribute(XName.Get("KernelRoomChannelID"), KernelRoomChannelID),
                                                 new XAttribute(XName.Get("PhysicalRoomID"), PhysicalRoomID));
                return newRoomChannel;
            }
        }
    }
}
