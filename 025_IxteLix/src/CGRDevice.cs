/*
 * Holds one device's settings as validated scalar and string values plus child objects for
 * Ethernet values, location, serial port, two Dante cards and redundancy info. It moves that state
 * between protocol device objects, copies of itself and a flat byte payload. Scalar values live in
 * one private struct and are written mostly through property setters that clamp, validate and
 * raise PropertyChanged; a private flag lets SetPayloadData mute those events and raise a single
 * "GRDevice" notification instead. GetPayloadData and SetPayloadData write and read fields in
 * exactly the same order, which is also the struct's field order. GetLocalObject, SetLocalObject,
 * GetValue and SetValue match a LocationID node path against this device's own path, which
 * SetLocationNodes builds, and either handle the request here using the numeric PropertyID keys or
 * pass it to a child.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace IxteLix
{
    /// <summary>
    /// CGRDevice is the top level class which represents a GR device.
    /// </summary>
    public class CGRDevice : IGRDevice, INotifyPropertyChanged
    {
        /// <summary>
        /// CGRDevice constructor that sets the CGRDevice equal to the passed in the device created in RmrProtocol_V2.
        /// </summary>
        /// <param name="obj">RmrProtocol_V2 CDevice.</param>
        public CGRDevice(RmrProtocol_V2.CDevice obj)
            :
            this()
        {
            // Assigning through the DanteCardInfo setter does not resize anything. The setter
            // keeps the internal array at its existing length of two and copies the new array's
            // elements into it, so this step leaves both slots null before the loop below refills
            // them. A source with more than two cards makes Array.CopyTo throw here, because the
            // source is longer than the destination.
            DanteCardInfo = new CDanteCardInfo[obj.DanteCardInfo.Length];
            for (int i = 0; i < DanteCardInfo.Length; ++i)
            {
                // The loop bound is the length of the two-slot internal array returned by the
                // getter, not the length of the source array. Together with the setter above, the
                // source must therefore hold exactly two cards: fewer makes obj.DanteCardInfo[i]
                // throw IndexOutOfRangeException. Each slot receives a new CDanteCardInfo
                // constructed from the matching protocol card.
                DanteCardInfo[i] = new CDanteCardInfo(obj.DanteCardInfo[i]);
            }

            // The Ethernet child created and defaulted by this() is replaced outright by a new
            // instance built from the protocol object. Whatever SetDefaultValues put into the
            // discarded instance, including its ID of 1, does not carry over; the new instance's
            // values come from its own constructor.
            EthernetValuesObject = new CEthernetValues(obj.EthernetValuesObject);

            // Each scalar is copied through its public setter, so the same clamping and validation
            // apply as for any other caller. Numbers outside a property's range are clamped first,
            // so a CountryCode of 0 becomes 1. A string that fails its length check is skipped,
            // which leaves the empty default set by this(). No caller can have subscribed to
            // PropertyChanged before the constructor returns, so these assignments raise no
            // visible events.
            AmpDSPVersion = obj.AmpDSPVersion;
            CountryCode = obj.CountryCode;
            DanteCustEvtDestinationPort = obj.DanteCustEvtDestinationPort;
            DanteCustEvtListenPort = obj.DanteCustEvtListenPort;
            DanteCustEvtMulticastIPAddress = obj.DanteCustEvtMulticastIPAddress;
            DeviceID = obj.DeviceID;
            DeviceType = obj.DeviceType;
            DeviceVersion = obj.DeviceVersion;
            ErrorLogMask = obj.ErrorLogMask;
            // ExpansionCardType is copied only from the V2 protocol device; the other constructor
            // leaves it at its default of 0.
            ExpansionCardType = obj.ExpansionCardType;
            FpgaVersion = obj.FpgaVersion;
            HostDSPVersion = obj.HostDSPVersion;
            ID = obj.ID;
            Index = obj.Index;
            IPMask = obj.IPMask;
            MacAddress = obj.MacAddress;
            Name = obj.Name;
            ObjectID = obj.ObjectID;
            Redundant = obj.Redundant;
            SafetyMute = obj.SafetyMute;
            SatDSPVersion = obj.SatDSPVersion;
            SerialNumber = obj.SerialNumber;
            TelcoDSPVersion = obj.TelcoDSPVersion;
            // TelnetEnable goes through the toggle logic of its setter. A source value of 2 flips
            // the default 0 to 1 instead of storing 2, and any value above 2 fails validation and
            // is ignored.
            TelnetEnable = obj.TelnetEnable;
            TelnetPort = obj.TelnetPort;
            // VirtualDID is also taken only from the V2 source. A source string longer than 11
            // characters is dropped, and the empty default remains.
            VirtualDID = obj.VirtualDID;

            // The location, redundancy and serial-port children are rebuilt from the protocol's
            // versions rather than reused. They replace the default instances that this() created
            // and initialized.
            LocationID = new CLocationID(obj.LocationID);
            RedundantDevInfo = new CRedundantDevInfo(obj.RedundantDevInfo);
            SerialPort = new CSerialPort(obj.SerialPort);
        }

        /// <summary>
        /// CGRDevice constructor that sets the CGRDevice equal to the passed in the device created in RmrProtocol.
        /// </summary>
        /// <param name="obj">RmrProtocol CDevice.</param>
        public CGRDevice(RmrProtocol.CDevice obj)
            :
            this()
        {
            // Built from the older protocol device, this overload copies fewer members than the V2
            // one. DanteCardInfo, ExpansionCardType, VirtualDID, SerialPort and RedundantDevInfo
            // are never assigned here. They keep the defaults that this() set, including card IDs
            // 0 and 1 and a SerialPort ID of 1.
            EthernetValuesObject = new CEthernetValues(obj.EthernetValuesObject);

            AmpDSPVersion = obj.AmpDSPVersion;
            CountryCode = obj.CountryCode;
            DanteCustEvtDestinationPort = obj.DanteCustEvtDestinationPort;
            DanteCustEvtListenPort = obj.DanteCustEvtListenPort;
            DanteCustEvtMulticastIPAddress = obj.DanteCustEvtMulticastIPAddress;
            DeviceID = obj.DeviceID;
            DeviceType = obj.DeviceType;
            DeviceVersion = obj.DeviceVersion;
            ErrorLogMask = obj.ErrorLogMask;
            FpgaVersion = obj.FpgaVersion;
            HostDSPVersion = obj.HostDSPVersion;
            ID = obj.ID;
            Index = obj.Index;
            IPMask = obj.IPMask;
            MacAddress = obj.MacAddress;
            Name = obj.Name;
            ObjectID = obj.ObjectID;
            Redundant = obj.Redundant;
            SafetyMute = obj.SafetyMute;
            SatDSPVersion = obj.SatDSPVersion;
            SerialNumber = obj.SerialNumber;
            TelcoDSPVersion = obj.TelcoDSPVersion;
            // As in the V2 overload, a source TelnetEnable of 2 toggles the stored value instead
            // of being stored.
            TelnetEnable = obj.TelnetEnable;
            TelnetPort = obj.TelnetPort;

            // LocationID is the only child object this overload takes from the source. It is
            // rebuilt from the source's value rather than shared with it.
            LocationID = new CLocationID(obj.LocationID);
        }

        /// <summary>
        /// All scalar and string properties are stored in this one struct. It must stay a field:
        /// member assignments such as _GRDevice.Name = val change the stored struct in place, which
        /// a property returning the struct by value would not allow. default(SGRDevice) leaves
        /// every string and the IPMask array null until the constructor fills them.
        /// </summary>
        private SGRDevice _GRDevice = default(SGRDevice);
        /// <summary>
        /// The child objects are created by field initializers, which run before any constructor
        /// body. SetDefaultValues and the protocol constructors can therefore call into them or
        /// replace them without null checks.
        /// </summary>
        private CEthernetValues _EthernetValuesObject = new CEthernetValues();
        private CLocationID _LocationID = new CLocationID();
        private CSerialPort _SerialPort = new CSerialPort();
        /// <summary>
        /// Two Dante card slots exist for the life of the object, because the DanteCardInfo setter
        /// reallocates at the current length. SetDefaultValues, SetValues, Equals and
        /// GetPayloadData address indices 0 and 1 directly.
        /// </summary>
        private CDanteCardInfo[] _DanteCardInfo = new CDanteCardInfo[2];
        private CRedundantDevInfo _RedundantDevInfo = new CRedundantDevInfo();
        /// <summary>
        /// Gates OnPropertyChanged. Only SetPayloadData clears it, when called with
        /// sendNotifications false. That method restores it to true both after a complete load and
        /// in its catch block.
        /// </summary>
        private bool _SendNotification = true;

        /// <summary>
        /// CGRDevice constructor.
        /// </summary>
        public CGRDevice()
        {
            // Every string field and all eight IPMask slots are made non-null before anything else
            // runs. Equals calls instance Equals on these strings and IsValid rejects nulls.
            // Because SetDefaultValues is virtual, a derived override that skipped some fields
            // would otherwise leave them null.
            _GRDevice.Name = string.Empty;
            _GRDevice.SerialNumber = string.Empty;
            _GRDevice.MacAddress = string.Empty;
            // The length of eight matches IPMask_ArrayCount and the indices 0 to 7 used by
            // GetIPMask, SetIPMask, Equals, IsValid and both payload methods.
            _GRDevice.IPMask = new string[8];
            _GRDevice.IPMask[0] = string.Empty;
            _GRDevice.IPMask[1] = string.Empty;
            _GRDevice.IPMask[2] = string.Empty;
            _GRDevice.IPMask[3] = string.Empty;
            _GRDevice.IPMask[4] = string.Empty;
            _GRDevice.IPMask[5] = string.Empty;
            _GRDevice.IPMask[6] = string.Empty;
            _GRDevice.IPMask[7] = string.Empty;
            _GRDevice.AmpDSPVersion = string.Empty;
            _GRDevice.DeviceVersion = string.Empty;
            _GRDevice.FpgaVersion = string.Empty;
            _GRDevice.HostDSPVersion = string.Empty;
            _GRDevice.SatDSPVersion = string.Empty;
            _GRDevice.TelcoDSPVersion = string.Empty;
            _GRDevice.DanteCustEvtMulticastIPAddress = string.Empty;
            _GRDevice.VirtualDID = string.Empty;

            // Both card slots are filled before SetDefaultValues, so its calls on
            // _DanteCardInfo[0] and [1] have objects to reset. SetDefaultValues also creates a
            // card itself when it finds a slot null.
            _DanteCardInfo[0] = new CDanteCardInfo();
            _DanteCardInfo[1] = new CDanteCardInfo();

            // SetDefaultValues is virtual, so in a derived class this call reaches the override
            // before the derived constructor body has run. Every other constructor chains to this
            // one first, so defaults are in place before any values are copied in.
            SetDefaultValues();
        }

        /// <summary>
        /// CGRDevice copy constructor.
        /// </summary>
        /// <param name="grdevice">CGRDevice object.</param>
        public CGRDevice(CGRDevice grdevice)
            :
            this()
        {
            // this() builds a fully defaulted object first. SetValues then overwrites it from
            // grdevice, passing each scalar through its setter and replacing each child with a new
            // instance built from the source's child.
            SetValues(grdevice);
        }

        /// <summary>
        /// CGRDevice destructor.
        /// </summary>
        ~CGRDevice()
        {
        }

        /// <summary>
        /// Gets the name of the object.  range: 0 to 256.
        /// </summary>
        public string Name
        {
            get
            {
                return _GRDevice.Name;
            }
            // A null or over-long name is ignored without an exception or an event. For example, a
            // 257-character string leaves the old name in place, while 256 characters are
            // accepted.
            set
            {
                string val = value;
                if (IsValidName(val))
                {
                    _GRDevice.Name = val;
                    // The event is raised on every accepted assignment, including one that stores
                    // the same value again.
                    OnPropertyChanged("Name");
                }
            }
        }
        /// <summary>
        /// SerialNumber of the object.  range: 0 to 20.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return _GRDevice.SerialNumber;
            }
            // Accepts non-null strings of at most 20 characters and silently drops anything else.
            // SerialNumber_ReadOnly is true, but this setter does not consult it.
            // SetDefaultValues, SetValues, SetPayloadData and SetValue all write through this
            // setter.
            set
            {
                string val = value;
                if (IsValidSerialNumber(val))
                {
                    _GRDevice.SerialNumber = val;
                    OnPropertyChanged("SerialNumber");
                }
            }
        }
        /// <summary>
        /// Country code for which this device is setup.  range: 1 to 16 in steps of 1.
        /// </summary>
        public byte CountryCode
        {
            get
            {
                return _GRDevice.CountryCode;
            }
            // Out-of-range bytes are clamped into 1 to 16 before validation. A request for 0
            // stores 1 and a request for 200 stores 16, and validation then accepts the clamped
            // value.
            set
            {
                byte val = value;
                if (val > 16)
                    val = 16;
                if (val < 1)
                    val = 1;
                if (IsValidCountryCode(val))
                {
                    _GRDevice.CountryCode = val;
                    OnPropertyChanged("CountryCode");
                }
            }
        }
        /// <summary>
        /// the desired debug prints from log files for this device.  range: 0 to 4294967000 in steps of 1.
        /// </summary>
        public uint ErrorLogMask
        {
            get
            {
                return _GRDevice.ErrorLogMask;
            }
            // Values above 4294967000 are pulled down to it, so uint.MaxValue (4294967295) is
            // stored as 4294967000. The floor of 0 is the smallest uint anyway.
            set
            {
                uint val = value;
                if (val > 4294967000)
                    val = 4294967000;
                if (val < 0)
                    val = 0;
                if (IsValidErrorLogMask(val))
                {
                    _GRDevice.ErrorLogMask = val;
                    OnPropertyChanged("ErrorLogMask");
                }
            }
        }
        /// <summary>
        /// The MAC address of this device.  range: 0 to 20.
        /// </summary>
        public string MacAddress
        {
            get
            {
                return _GRDevice.MacAddress;
            }
            // MacAddress is stored as text of up to 20 characters. No format check is made beyond
            // null and length.
            set
            {
                string val = value;
                if (IsValidMacAddress(val))
                {
                    _GRDevice.MacAddress = val;
                    OnPropertyChanged("MacAddress");
                }
            }
        }
        /// <summary>
        /// ObjectID is an identifier that will be used in identifying where an object exists within the grand scheme of things.
        /// range: 0 to 4294967000 in steps of 1.
        /// </summary>
        public uint ObjectID
        {
            get
            {
                return _GRDevice.ObjectID;
            }
            // Same clamp as ErrorLogMask: anything above 4294967000 is stored as 4294967000.
            set
            {
                uint val = value;
                if (val > 4294967000)
                    val = 4294967000;
                if (val < 0)
                    val = 0;
                if (IsValidObjectID(val))
                {
                    _GRDevice.ObjectID = val;
                    OnPropertyChanged("ObjectID");
                }
            }
        }
        /// <summary>
        /// Index is the value used to order a set of objects.  range: 0 to 255 in steps of 1.
        /// </summary>
        public byte Index
        {
            get
            {
                return _GRDevice.Index;
            }
            // Every byte value lies inside 0 to 255, so any Index is accepted and stored as given.
            set
            {
                byte val = value;
                if (val > 255)
                    val = 255;
                if (val < 0)
                    val = 0;
                if (IsValidIndex(val))
                {
                    _GRDevice.Index = val;
                    OnPropertyChanged("Index");
                }
            }
        }
        /// <summary>
        /// ID is a value that will uniquely identify an object.  range: 0 to 4294967000 in steps of 1.
        /// </summary>
        public uint ID
        {
            get
            {
                return _GRDevice.ID;
            }
            // ID is also the value SetLocationNodes puts into this device's own CIDNode.
            // SetPayloadData skips ID when isCopy is true, so a copy keeps its own identity.
            set
            {
                uint val = value;
                if (val > 4294967000)
                    val = 4294967000;
                if (val < 0)
                    val = 0;
                if (IsValidID(val))
                {
                    _GRDevice.ID = val;
                    OnPropertyChanged("ID");
                }
            }
        }
        /// <summary>
        /// Redundant will state whether the device is in redundancy mode or not.  range: 0 to 1 in steps of 1.
        /// </summary>
        public byte Redundant
        {
            get
            {
                return _GRDevice.Redundant;
            }
            // Values above 1 collapse to 1, so Redundant behaves as a 0/1 flag: writing 5 stores
            // 1.
            set
            {
                byte val = value;
                if (val > 1)
                    val = 1;
                if (val < 0)
                    val = 0;
                if (IsValidRedundant(val))
                {
                    _GRDevice.Redundant = val;
                    OnPropertyChanged("Redundant");
                }
            }
        }
        /// <summary>
        /// SafetyMute will get/set the safety mute for a device.  range: 0 to 1 in steps of 1.
        /// </summary>
        public byte SafetyMute
        {
            get
            {
                return _GRDevice.SafetyMute;
            }
            // Same 0/1 clamp as Redundant: any request above 1 stores 1.
            set
            {
                byte val = value;
                if (val > 1)
                    val = 1;
                if (val < 0)
                    val = 0;
                if (IsValidSafetyMute(val))
                {
                    _GRDevice.SafetyMute = val;
                    OnPropertyChanged("SafetyMute");
                }
            }
        }
        /// <summary>
        /// ExpansionCardType will state what the expansion card is so it can be dealt with appropriately range: 0 to 255 in steps of 1
        /// </summary>
        public byte ExpansionCardType
        {
            get
            {
                return _GRDevice.ExpansionCardType;
            }
            // Any byte is accepted unchanged, since the range covers the whole byte type.
            set
            {
                byte val = value;
                if (val > 255)
                    val = 255;
                if (val < 0)
                    val = 0;
                if (IsValidExpansionCardType(val))
                {
                    _GRDevice.ExpansionCardType = val;
                    OnPropertyChanged("ExpansionCardType");
                }
            }
        }
        /// <summary>
        /// TelnetEnable will turn on or off the ability to telnet. 0 = off, 1 = on, 2 = toggle (used in commands only).  range: 0 to 2 in steps of 1.
        /// </summary>
        public byte TelnetEnable
        {
            get
            {
                return _GRDevice.TelnetEnable;
            }
            // Unlike the other numeric setters there is no clamp here, so a value above 2 fails
            // IsValidTelnetEnable and is ignored. Because 2 is turned into a flip of the current
            // state, the stored value is only ever 0 or 1.
            set
            {
                if (IsValidTelnetEnable(value))
                {
                    if (value == 2)
                    {
                        // The toggle reads the stored value: 0 becomes 1 by the increment, and 1
                        // becomes 0 by the decrement. Repeated writes of 2 therefore alternate 0,
                        // 1, 0.
                        if (_GRDevice.TelnetEnable == 0)
                            ++_GRDevice.TelnetEnable;
                        else
                            --_GRDevice.TelnetEnable;
                    }
                    else
                    {
                        _GRDevice.TelnetEnable = value;
                    }
                    // The event fires for a toggle as well, so listeners are told about every
                    // write of 0, 1 or 2 that passed validation.
                    OnPropertyChanged("TelnetEnable");
                }
            }
        }
        /// <summary>
        /// TelnetPort will set the ethernet port for telnet communication.  range: 0 to 65535 in steps of 1.
        /// </summary>
        public int TelnetPort
        {
            get
            {
                return _GRDevice.TelnetPort;
            }
            // Negative ports become 0 and ports above 65535 become 65535 before validation accepts
            // the result. For example, -5 stores 0 and 70000 stores 65535.
            set
            {
                int val = value;
                if (val > 65535)
                    val = 65535;
                if (val < 0)
                    val = 0;
                if (IsValidTelnetPort(val))
                {
                    _GRDevice.TelnetPort = val;
                    OnPropertyChanged("TelnetPort");
                }
            }
        }
        /// <summary>
        /// Gets or sets the IPAddressMask for this object.  
        /// </summary>
        public string[] IPMask
        {
            // The getter hands out the live internal array. Element writes such as IPMask[3] = "x"
            // change the stored mask directly and skip IsValidIPMask and PropertyChanged.
            // SetDefaultValues, SetValues and SetPayloadData all write masks this way.
            get { return _GRDevice.IPMask; }
            set
            {
                string[] ip = value;
                // Every element is checked before anything is stored. One bad entry (null or
                // longer than 20 characters) throws ArgumentOutOfRangeException naming its index
                // and leaves the old array untouched. A null value array throws as soon as
                // value.Length is read.
                for (int i = 0; i < value.Length; ++i)
                {
                    if (!IsValidIPMask(ip[i]))
                    {
                        throw new ArgumentOutOfRangeException(string.Format("value[{0}]", i), "value is out of range");
                    }
                }
                // A fresh eight-slot array replaces the old one, and a shorter input leaves the
                // trailing slots null. An input longer than eight passes validation but makes
                // CopyTo throw, after the stored array has already been replaced by the empty one.
                // This setter raises no PropertyChanged.
                _GRDevice.IPMask = new string[8];
                ip.CopyTo(_GRDevice.IPMask, 0);
            }
        }
        /// <summary>
        /// Gets the IPMask value at the specified index.
        /// </summary>
        /// <param name="index">The index into the array.</param>
        /// <returns>The IPMask at the specified index.</returns>
        public string GetIPMask(int index)
        {
            // Indices outside 0 to 7 throw here, whereas SetIPMask reports the same case by
            // returning false.
            if (index < 0 || index > 7)
            {
                throw new ArgumentOutOfRangeException("index", "index is out of range");
            }

            return _GRDevice.IPMask[index];
        }
        /// <summary>
        /// Sets the IPMask at the specified index.
        /// </summary>
        /// <param name="index">The index to set the IPMask.</param>
        /// <param name="ipmask">The IPMask to set at the index.</param>
        /// <returns>Returns true if it can be set, otherwise returns false if the index cannot be set.</returns>
        public bool SetIPMask(int index, string ipmask)
        {
            bool setValue = false;
            // The element is written in place in the existing array without raising
            // PropertyChanged. An out-of-range index, or an invalid mask (null or over 20
            // characters), leaves the array unchanged and returns false.
            if (index >= 0 && index <= 7)
            {
                if (IsValidIPMask(ipmask))
                {
                    _GRDevice.IPMask[index] = ipmask;
                    setValue = true;
                }
            }
            return setValue;
        }
        /// <summary>
        /// DeviceID is a unique system identifier given to each device.  range: 0 to 4294967000 in steps of 1.
        /// </summary>
        public uint DeviceID
        {
            get
            {
                return _GRDevice.DeviceID;
            }
            // DeviceID uses the same 0 to 4294967000 clamp as the other uint identifiers.
            set
            {
                uint val = value;
                if (val > 4294967000)
                    val = 4294967000;
                if (val < 0)
                    val = 0;
                if (IsValidDeviceID(val))
                {
                    _GRDevice.DeviceID = val;
                    OnPropertyChanged("DeviceID");
                }
            }
        }
        /// <summary>
        /// DeviceType is a ushort, so every value already lies within the 0 to 65535 range checked
        /// below, and any value is stored. DeviceType_Description labels it an enumeration, but no
        /// set of allowed members is checked here.
        /// </summary>
        public ushort DeviceType
        {
            get
            {
                return _GRDevice.DeviceType;
            }
            set
            {
                ushort val = value;
                if (val > 65535)
                    val = 65535;
                if (val < 0)
                    val = 0;
                if (IsValidDeviceType(val))
                {
                    _GRDevice.DeviceType = val;
                    OnPropertyChanged("DeviceType");
                }
            }
        }
        /// <summary>
        /// AmpDSPVersion will hold the version of the Amp DSP range: 0 to 20.
        /// </summary>
        public string AmpDSPVersion
        {
            get
            {
                return _GRDevice.AmpDSPVersion;
            }
            // The six version strings share one rule: null or more than 20 characters is ignored,
            // and anything else is stored and announced.
            set
            {
                string val = value;
                if (IsValidAmpDSPVersion(val))
                {
                    _GRDevice.AmpDSPVersion = val;
                    OnPropertyChanged("AmpDSPVersion");
                }
            }
        }
        /// <summary>
        /// DeviceVersion will hold the version of the firmware range: 0 to 20.
        /// </summary>
        public string DeviceVersion
        {
            get
            {
                return _GRDevice.DeviceVersion;
            }
            // Same 20-character rule as AmpDSPVersion; the empty string set by SetDefaultValues is
            // valid.
            set
            {
                string val = value;
                if (IsValidDeviceVersion(val))
                {
                    _GRDevice.DeviceVersion = val;
                    OnPropertyChanged("DeviceVersion");
                }
            }
        }
        /// <summary>
        /// DeviceVersion will hold the version of the FPGA range: 0 to 20.
        /// </summary>
        public string FpgaVersion
        {
            get
            {
                return _GRDevice.FpgaVersion;
            }
            // FpgaVersion has its own struct field and PropertyID 65824, although it shares its
            // validation rule with the other version strings.
            set
            {
                string val = value;
                if (IsValidFpgaVersion(val))
                {
                    _GRDevice.FpgaVersion = val;
                    OnPropertyChanged("FpgaVersion");
                }
            }
        }
        /// <summary>
        /// DeviceVersion will hold the version of the host DSP range: 0 to 20.
        /// </summary>
        public string HostDSPVersion
        {
            get
            {
                return _GRDevice.HostDSPVersion;
            }
            // HostDSPVersion is stored only if it is non-null and at most 20 characters long;
            // otherwise the previous value stays.
            set
            {
                string val = value;
                if (IsValidHostDSPVersion(val))
                {
                    _GRDevice.HostDSPVersion = val;
                    OnPropertyChanged("HostDSPVersion");
                }
            }
        }
        /// <summary>
        /// DeviceVersion will hold the version of the satellite DSP range: 0 to 20.
        /// </summary>
        public string SatDSPVersion
        {
            get
            {
                return _GRDevice.SatDSPVersion;
            }
            // SatDSPVersion follows the same rule; an empty string is valid and is the default.
            set
            {
                string val = value;
                if (IsValidSatDSPVersion(val))
                {
                    _GRDevice.SatDSPVersion = val;
                    OnPropertyChanged("SatDSPVersion");
                }
            }
        }
        /// <summary>
        /// DeviceVersion will hold the version of the telco DSP range: 0 to 20.
        /// </summary>
        public string TelcoDSPVersion
        {
            get
            {
                return _GRDevice.TelcoDSPVersion;
            }
            // TelcoDSPVersion is the last of the version strings, which are serialized in the
            // order Amp, Device, FPGA, Host, Sat, Telco.
            set
            {
                string val = value;
                if (IsValidTelcoDSPVersion(val))
                {
                    _GRDevice.TelcoDSPVersion = val;
                    OnPropertyChanged("TelcoDSPVersion");
                }
            }
        }
        /// <summary>
        /// Dante Custom Event Listen port.  range: 0 to 65535 in steps of 1.
        /// </summary>
        public ushort DanteCustEvtListenPort
        {
            get
            {
                return _GRDevice.DanteCustEvtListenPort;
            }
            // The port is a ushort, so every value passes the range check. SetDefaultValues starts
            // it at 1400, matching DanteCustEvtListenPort_Default.
            set
            {
                ushort val = value;
                if (val > 65535)
                    val = 65535;
                if (val < 0)
                    val = 0;
                if (IsValidDanteCustEvtListenPort(val))
                {
                    _GRDevice.DanteCustEvtListenPort = val;
                    OnPropertyChanged("DanteCustEvtListenPort");
                }
            }
        }
        /// <summary>
        /// Dante custom event destination port.  range: 0 to 65535 in steps of 1.
        /// </summary>
        public ushort DanteCustEvtDestinationPort
        {
            get
            {
                return _GRDevice.DanteCustEvtDestinationPort;
            }
            // Any ushort is accepted. The starting value of 1402 comes from SetDefaultValues and
            // matches DanteCustEvtDestinationPort_Default.
            set
            {
                ushort val = value;
                if (val > 65535)
                    val = 65535;
                if (val < 0)
                    val = 0;
                if (IsValidDanteCustEvtDestinationPort(val))
                {
                    _GRDevice.DanteCustEvtDestinationPort = val;
                    OnPropertyChanged("DanteCustEvtDestinationPort");
                }
            }
        }
        /// <summary>
        /// The format will be 192.169.0.101.  range: 0 to 20.
        /// </summary>
        public string DanteCustEvtMulticastIPAddress
        {
            get
            {
                return _GRDevice.DanteCustEvtMulticastIPAddress;
            }
            // Only null and a length over 20 are rejected; the text is not parsed as an address.
            set
            {
                string val = value;
                if (IsValidDanteCustEvtMulticastIPAddress(val))
                {
                    _GRDevice.DanteCustEvtMulticastIPAddress = val;
                    OnPropertyChanged("DanteCustEvtMulticastIPAddress");
                }
            }
        }
        /// <summary>
        /// VirtualDID is the ID that is set so the discovery can show this value. range: 0 to 11.
        /// </summary>
        public string VirtualDID
        {
            get
            {
                return _GRDevice.VirtualDID;
            }
            // VirtualDID has the shortest limit of the strings: 11 characters pass and 12 are
            // ignored.
            set
            {
                string val = value;
                if (IsValidVirtualDID(val))
                {
                    _GRDevice.VirtualDID = val;
                    OnPropertyChanged("VirtualDID");
                }
            }
        }
        /// <summary>
        /// DanteChannelCount will state the number of Dante channels that a specific object contains.  range: 0 to 65535 in steps of 1.
        /// </summary>
        public ushort DanteChannelCount
        {
            get
            {
                return _GRDevice.DanteChannelCount;
            }
            // Neither protocol constructor assigns DanteChannelCount. Objects built from protocol
            // devices keep 0 until a payload, SetValue or SetValues supplies a count.
            set
            {
                ushort val = value;
                if (val > 65535)
                    val = 65535;
                if (val < 0)
                    val = 0;
                if (IsValidDanteChannelCount(val))
                {
                    _GRDevice.DanteChannelCount = val;
                    OnPropertyChanged("DanteChannelCount");
                }
            }
        }

        /// <summary>
        /// Gets the CEthernetValues object.
        /// </summary>
        public CEthernetValues EthernetValuesObject
        {
            get
            {
                return _EthernetValuesObject;
            }
            // The caller's instance itself is stored, not a copy, and no event is raised.
            // SetValues and the protocol constructors instead install new instances built from
            // their sources.
            set
            {
                _EthernetValuesObject = value;
            }
        }
        /// <summary>
        /// Gets the CLocationID object.
        /// </summary>
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }
            // Stores the given instance directly. SetLocationNodes later changes whatever object
            // is held here in place, so a LocationID instance handed to two devices would change
            // for both.
            set
            {
                _LocationID = value;
            }
        }
        /// <summary>
        /// SerialPort child. Like the other child properties, its setter keeps the caller's
        /// reference and raises no event.
        /// </summary>
        public CSerialPort SerialPort
        {
            get
            {
                return _SerialPort;
            }
            set
            {
                _SerialPort = value;
            }
        }
        /// <summary>
        /// Gets or sets the DanteCardInfo for this object.  
        /// </summary>
        public CDanteCardInfo[] DanteCardInfo
        {
            // The getter returns the internal array, so DanteCardInfo[i] = x writes straight into
            // this device's slots.
            get { return _DanteCardInfo; }
            // The stored array keeps its current length of two and receives the new elements by
            // copy, so the caller's array itself is never stored. A longer array makes CopyTo
            // throw after the old array has been discarded. A shorter one leaves the remaining
            // slots null.
            set
            {
                _DanteCardInfo = new CDanteCardInfo[_DanteCardInfo.Length];
                value.CopyTo(_DanteCardInfo, 0);
            }
        }
        /// <summary>
        /// Gets the DanteCardInfo value at the specified index.
        /// </summary>
        /// <param name="index">The index into the array.</param>
        /// <returns>The DanteCardInfo at the specified index.</returns>
        public CDanteCardInfo GetDanteCardInfo(uint index)
        {
            CDanteCardInfo val = null;
            // Only 0 and 1 return a card; any other index returns null. The parameter is unsigned,
            // so it cannot be negative.
            if (index >= 0 && index <= 1)
            {
                val = _DanteCardInfo[index];
            }
            return val;
        }
        /// <summary>
        /// Sets the DanteCardInfo at the specified index.
        /// </summary>
        /// <param name="index">The index to set the DanteCardInfo.</param>
        /// <param name="dantecardinfo">The DanteCardInfo to set at the index.</param>
        /// <returns>True if the DanteCardInfo was set, otherwise returns false if the DanteCardInfo was not set.</returns>
        public bool SetDanteCardInfo(uint index, CDanteCardInfo dantecardinfo)
        {
            bool setValue = false;
            // The given reference is stored as it is, null included, without an event.
            // SetDefaultValues replaces a null slot with a new card before resetting it.
            if (index >= 0 && index <= 1)
            {
                _DanteCardInfo[index] = dantecardinfo;
                setValue = true;
            }
            return setValue;
        }

        /// <summary>
        /// The RedundantDevInfo child is serialized, compared, copied and defaulted along with the
        /// others. SetLocationNodes, GetLocalObjectFromChild and SetLocalObjectToChild do not reach
        /// it.
        /// </summary>
        public CRedundantDevInfo RedundantDevInfo
        {
            get
            {
                return _RedundantDevInfo;
            }
            set
            {
                _RedundantDevInfo = value;
            }
        }
        #region Static Property Parameters
        /// <summary>
        /// Each property below has a set of static descriptors: Max, Min, Default, Increment,
        /// Precision, ReadOnly, ArrayCount, Description and PropertyID. For strings, Max and Min
        /// are lengths, and Name_Max of 256 equals the limit IsValidName enforces. The PropertyID
        /// values are the keys that the switch statements in GetValue and SetValue dispatch on, so
        /// a new property needs a matching case in both.
        /// </summary>
        public static uint Name_Max
        {
            get
            {
                return 256;
            }
        }
        public static uint Name_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint Name_Default
        {
            get
            {
                return 1;
            }
        }
        public static uint Name_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte Name_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool Name_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint Name_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string Name_Description
        {
            get
            {
                return "Name is the user defined name that will be given to an object.";
            }
        }
        /// <summary>
        /// Key 0 selects Name in both GetValue and SetValue.
        /// </summary>
        public static uint Name_PropertyID
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The 20 here is the same length limit IsValidSerialNumber enforces.
        /// </summary>
        public static uint SerialNumber_Max
        {
            get
            {
                return 20;
            }
        }
        public static uint SerialNumber_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint SerialNumber_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint SerialNumber_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte SerialNumber_Precision
        {
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// SerialNumber is the only property in this region whose ReadOnly descriptor is true.
        /// </summary>
        public static bool SerialNumber_ReadOnly
        {
            get
            {
                return true;
            }
        }
        public static uint SerialNumber_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string SerialNumber_Description
        {
            get
            {
                return "SerialNumber returns the serial number of the object.";
            }
        }
        /// <summary>
        /// Key 108 is the SerialNumber case in GetValue and SetValue.
        /// </summary>
        public static uint SerialNumber_PropertyID
        {
            get
            {
                return 108;
            }
        }

        /// <summary>
        /// These 1 to 16 bounds match the clamp in the CountryCode setter and IsValidCountryCode.
        /// Changing one without the others would make the clamp and the check disagree.
        /// </summary>
        public static byte CountryCode_Max
        {
            get
            {
                return 16;
            }
        }
        public static byte CountryCode_Min
        {
            get
            {
                return 1;
            }
        }
        public static byte CountryCode_Default
        {
            get
            {
                return 1;
            }
        }
        public static byte CountryCode_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte CountryCode_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool CountryCode_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint CountryCode_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string CountryCode_Description
        {
            get
            {
                return "CountryCode will set the country code for the device. 1 = US, 2 = Europe, 3 = Mexico, 4 = Australia, 5 = South Africa, 6 = Japan, 7 = Brazil, 8 = South Korea, 9 = China, 10 = Singapore, 11 = Taiwan, 12 = New Zealand, 13 = India, 14 = Hong Kong, 15 = Malaysia, 16 = Argentina.";
            }
        }
        /// <summary>
        /// Key 111 routes CountryCode reads and writes through the location-based accessors.
        /// </summary>
        public static uint CountryCode_PropertyID
        {
            get
            {
                return 111;
            }
        }

        /// <summary>
        /// 4294967000 is the bound used by both the ErrorLogMask clamp and IsValidErrorLogMask.
        /// </summary>
        public static uint ErrorLogMask_Max
        {
            get
            {
                return 4294967000;
            }
        }
        public static uint ErrorLogMask_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint ErrorLogMask_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint ErrorLogMask_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte ErrorLogMask_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool ErrorLogMask_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint ErrorLogMask_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string ErrorLogMask_Description
        {
            get
            {
                // The flags listed in this description are text only. The setter and validator
                // treat the mask as a plain number within 0 to 4294967000 and do not test
                // individual bits.
                return "ErrorLogMask will set the flags that represent the conditions that the device will record log messages. 0x00000000 = None, 0x00000001 = Reset, 0x00000002 = Errors, 0x00000004 = Password Access, 0x00000008 = Telco On/Off, 0x00000010 = Dial, 0x00000020 = Call Duration, 0x00000040 = System Checks, 0x00000080 = Firmware Download, 0x00000200 = Default, 0x00001000 = Safety Mute, 0x00002000 = Macro Execution, 0x00004000 = Preset Execution, 0x00008000 = Audio Clipping, 0x00010000 = Microphone Gains, 0x00020000 = Processor Gains, 0x00040000 = Fader Gains, 0x00080000 = Telco Gains, 0x00100000 = Power Amp. Gains, 0x00200000 = Power Amp. Errors, 0x00400000 = Caller ID, 0x00800000 = SIP Message Log.";
            }
        }
        public static uint ErrorLogMask_PropertyID
        {
            get
            {
                return 112;
            }
        }

        /// <summary>
        /// MacAddress is a string, so Max is a length of 20.
        /// </summary>
        public static uint MacAddress_Max
        {
            get
            {
                return 20;
            }
        }
        public static uint MacAddress_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint MacAddress_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint MacAddress_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte MacAddress_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool MacAddress_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint MacAddress_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string MacAddress_Description
        {
            get
            {
                return "MacAddress will hold the Mac address of the ethernet port of the device.";
            }
        }
        public static uint MacAddress_PropertyID
        {
            get
            {
                return 118;
            }
        }

        /// <summary>
        /// ObjectID shares its 0 to 4294967000 bounds with ID, DeviceID and ErrorLogMask.
        /// </summary>
        public static uint ObjectID_Max
        {
            get
            {
                return 4294967000;
            }
        }
        public static uint ObjectID_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint ObjectID_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint ObjectID_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte ObjectID_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool ObjectID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint ObjectID_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string ObjectID_Description
        {
            get
            {
                return "ObjectID is an identifier that will be used in identifying where an object exists within the grand scheme of things.";
            }
        }
        public static uint ObjectID_PropertyID
        {
            get
            {
                return 143;
            }
        }

        /// <summary>
        /// The Index descriptors cover the whole byte range, matching a setter that accepts any
        /// byte.
        /// </summary>
        public static byte Index_Max
        {
            get
            {
                return 255;
            }
        }
        public static byte Index_Min
        {
            get
            {
                return 0;
            }
        }
        public static byte Index_Default
        {
            get
            {
                return 0;
            }
        }
        public static byte Index_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte Index_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool Index_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint Index_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string Index_Description
        {
            get
            {
                return "Index is the value used to order a set of objects.";
            }
        }
        public static uint Index_PropertyID
        {
            get
            {
                return 153;
            }
        }

        /// <summary>
        /// ID uses the same bounds as ObjectID; its PropertyID 154 is the key in the accessor
        /// switches.
        /// </summary>
        public static uint ID_Max
        {
            get
            {
                return 4294967000;
            }
        }
        public static uint ID_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint ID_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint ID_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte ID_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool ID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint ID_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string ID_Description
        {
            get
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }
        public static uint ID_PropertyID
        {
            get
            {
                return 154;
            }
        }

        /// <summary>
        /// 0 and 1 are the only values the Redundant setter can store.
        /// </summary>
        public static byte Redundant_Max
        {
            get
            {
                return 1;
            }
        }
        public static byte Redundant_Min
        {
            get
            {
                return 0;
            }
        }
        public static byte Redundant_Default
        {
            get
            {
                return 0;
            }
        }
        public static byte Redundant_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte Redundant_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool Redundant_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint Redundant_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string Redundant_Description
        {
            get
            {
                return "Redundant will state whether the device is in redundancy mode or not.";
            }
        }
        public static uint Redundant_PropertyID
        {
            get
            {
                return 168;
            }
        }

        /// <summary>
        /// SafetyMute has the same 0/1 bounds as Redundant.
        /// </summary>
        public static byte SafetyMute_Max
        {
            get
            {
                return 1;
            }
        }
        public static byte SafetyMute_Min
        {
            get
            {
                return 0;
            }
        }
        public static byte SafetyMute_Default
        {
            get
            {
                return 0;
            }
        }
        public static byte SafetyMute_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte SafetyMute_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool SafetyMute_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint SafetyMute_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string SafetyMute_Description
        {
            get
            {
                return "SafetyMute will get/set the safety mute for a device.";
            }
        }
        public static uint SafetyMute_PropertyID
        {
            get
            {
                return 177;
            }
        }

        /// <summary>
        /// ExpansionCardType covers the full byte range, so its setter and validator accept any
        /// byte.
        /// </summary>
        public static byte ExpansionCardType_Max
        {
            get
            {
                return 255;
            }
        }
        public static byte ExpansionCardType_Min
        {
            get
            {
                return 0;
            }
        }
        public static byte ExpansionCardType_Default
        {
            get
            {
                return 0;
            }
        }
        public static byte ExpansionCardType_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte ExpansionCardType_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool ExpansionCardType_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint ExpansionCardType_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string ExpansionCardType_Description
        {
            get
            {
                return "ExpansionCardType will state what the expansion card is so it can be dealt with appropriately";
            }
        }
        public static uint ExpansionCardType_PropertyID
        {
            get
            {
                return 185;
            }
        }

        /// <summary>
        /// Max is 2 because 2 is accepted as a toggle request, although the stored TelnetEnable is
        /// only ever 0 or 1.
        /// </summary>
        public static byte TelnetEnable_Max
        {
            get
            {
                return 2;
            }
        }
        public static byte TelnetEnable_Min
        {
            get
            {
                return 0;
            }
        }
        public static byte TelnetEnable_Default
        {
            get
            {
                return 0;
            }
        }
        public static byte TelnetEnable_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte TelnetEnable_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool TelnetEnable_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint TelnetEnable_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string TelnetEnable_Description
        {
            get
            {
                return "TelnetEnable will turn on or off the ability to telnet. 0 = off, 1 = on, 2 = toggle (used in commands only).";
            }
        }
        public static uint TelnetEnable_PropertyID
        {
            get
            {
                return 65659;
            }
        }

        /// <summary>
        /// TelnetPort is an int, so unlike the ushort ports its setter has to clamp negative values
        /// to 0.
        /// </summary>
        public static int TelnetPort_Max
        {
            get
            {
                return 65535;
            }
        }
        public static int TelnetPort_Min
        {
            get
            {
                return 0;
            }
        }
        public static int TelnetPort_Default
        {
            get
            {
                return 0;
            }
        }
        public static int TelnetPort_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte TelnetPort_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool TelnetPort_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint TelnetPort_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string TelnetPort_Description
        {
            get
            {
                return "TelnetPort will set the ethernet port for telnet communication.";
            }
        }
        public static uint TelnetPort_PropertyID
        {
            get
            {
                return 65661;
            }
        }

        /// <summary>
        /// For IPMask, Max is the per-entry string length checked by IsValidIPMask.
        /// </summary>
        public static uint IPMask_Max
        {
            get
            {
                return 20;
            }
        }
        public static uint IPMask_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint IPMask_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint IPMask_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte IPMask_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool IPMask_ReadOnly
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// IPMask is the only property with a nonzero ArrayCount. Eight matches the array that the
        /// constructor, SetDefaultValues and the IPMask setter allocate.
        /// </summary>
        public static uint IPMask_ArrayCount
        {
            get
            {
                return 8;
            }
        }
        public static string IPMask_Description
        {
            get
            {
                return "IPMask will set the IP Addresses that will be filtered. The format will be 192.169.0.101.";
            }
        }
        public static uint IPMask_PropertyID
        {
            get
            {
                return 65662;
            }
        }

        /// <summary>
        /// DeviceID shares the uint identifier bounds, and its Description string repeats the text
        /// used for ID.
        /// </summary>
        public static uint DeviceID_Max
        {
            get
            {
                return 4294967000;
            }
        }
        public static uint DeviceID_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint DeviceID_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint DeviceID_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte DeviceID_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool DeviceID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint DeviceID_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string DeviceID_Description
        {
            get
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }
        public static uint DeviceID_PropertyID
        {
            get
            {
                return 65663;
            }
        }

        /// <summary>
        /// The DeviceType bounds span the whole ushort range.
        /// </summary>
        public static ushort DeviceType_Max
        {
            get
            {
                return 65535;
            }
        }
        public static ushort DeviceType_Min
        {
            get
            {
                return 0;
            }
        }
        public static ushort DeviceType_Default
        {
            get
            {
                return 0;
            }
        }
        public static ushort DeviceType_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte DeviceType_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool DeviceType_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint DeviceType_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string DeviceType_Description
        {
            get
            {
                return "Enumeration";
            }
        }
        public static uint DeviceType_PropertyID
        {
            get
            {
                return 65664;
            }
        }

        /// <summary>
        /// The version strings each have a length Max of 20 and consecutive PropertyIDs from 65822
        /// to 65827.
        /// </summary>
        public static uint AmpDSPVersion_Max
        {
            get
            {
                return 20;
            }
        }
        public static uint AmpDSPVersion_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint AmpDSPVersion_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint AmpDSPVersion_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte AmpDSPVersion_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool AmpDSPVersion_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint AmpDSPVersion_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string AmpDSPVersion_Description
        {
            get
            {
                return "AmpDSPVersion will hold the version of the Amp DSP";
            }
        }
        public static uint AmpDSPVersion_PropertyID
        {
            get
            {
                return 65822;
            }
        }

        /// <summary>
        /// DeviceVersion's 20 matches IsValidDeviceVersion.
        /// </summary>
        public static uint DeviceVersion_Max
        {
            get
            {
                return 20;
            }
        }
        public static uint DeviceVersion_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint DeviceVersion_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint DeviceVersion_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte DeviceVersion_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool DeviceVersion_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint DeviceVersion_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string DeviceVersion_Description
        {
            get
            {
                return "DeviceVersion will hold the version of the firmware";
            }
        }
        public static uint DeviceVersion_PropertyID
        {
            get
            {
                return 65823;
            }
        }

        /// <summary>
        /// FpgaVersion's 20 matches IsValidFpgaVersion.
        /// </summary>
        public static uint FpgaVersion_Max
        {
            get
            {
                return 20;
            }
        }
        public static uint FpgaVersion_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint FpgaVersion_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint FpgaVersion_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte FpgaVersion_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool FpgaVersion_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint FpgaVersion_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string FpgaVersion_Description
        {
            get
            {
                return "DeviceVersion will hold the version of the FPGA";
            }
        }
        public static uint FpgaVersion_PropertyID
        {
            get
            {
                return 65824;
            }
        }

        /// <summary>
        /// HostDSPVersion's 20 matches IsValidHostDSPVersion.
        /// </summary>
        public static uint HostDSPVersion_Max
        {
            get
            {
                return 20;
            }
        }
        public static uint HostDSPVersion_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint HostDSPVersion_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint HostDSPVersion_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte HostDSPVersion_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool HostDSPVersion_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint HostDSPVersion_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string HostDSPVersion_Description
        {
            get
            {
                return "DeviceVersion will hold the version of the host DSP";
            }
        }
        public static uint HostDSPVersion_PropertyID
        {
            get
            {
                return 65825;
            }
        }

        /// <summary>
        /// SatDSPVersion's 20 matches IsValidSatDSPVersion.
        /// </summary>
        public static uint SatDSPVersion_Max
        {
            get
            {
                return 20;
            }
        }
        public static uint SatDSPVersion_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint SatDSPVersion_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint SatDSPVersion_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte SatDSPVersion_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool SatDSPVersion_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint SatDSPVersion_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string SatDSPVersion_Description
        {
            get
            {
                return "DeviceVersion will hold the version of the satellite DSP";
            }
        }
        public static uint SatDSPVersion_PropertyID
        {
            get
            {
                return 65826;
            }
        }

        /// <summary>
        /// TelcoDSPVersion's 20 matches IsValidTelcoDSPVersion.
        /// </summary>
        public static uint TelcoDSPVersion_Max
        {
            get
            {
                return 20;
            }
        }
        public static uint TelcoDSPVersion_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint TelcoDSPVersion_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint TelcoDSPVersion_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte TelcoDSPVersion_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool TelcoDSPVersion_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint TelcoDSPVersion_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string TelcoDSPVersion_Description
        {
            get
            {
                return "DeviceVersion will hold the version of the telco DSP";
            }
        }
        public static uint TelcoDSPVersion_PropertyID
        {
            get
            {
                return 65827;
            }
        }

        /// <summary>
        /// The range is the full ushort span. The Default of 1400 is repeated as a literal in
        /// SetDefaultValues, so the two must be changed together.
        /// </summary>
        public static ushort DanteCustEvtListenPort_Max
        {
            get
            {
                return 65535;
            }
        }
        public static ushort DanteCustEvtListenPort_Min
        {
            get
            {
                return 0;
            }
        }
        public static ushort DanteCustEvtListenPort_Default
        {
            get
            {
                return 1400;
            }
        }
        public static ushort DanteCustEvtListenPort_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte DanteCustEvtListenPort_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool DanteCustEvtListenPort_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint DanteCustEvtListenPort_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string DanteCustEvtListenPort_Description
        {
            get
            {
                return "Dante Custom Event Listen port";
            }
        }
        public static uint DanteCustEvtListenPort_PropertyID
        {
            get
            {
                return 65864;
            }
        }

        /// <summary>
        /// The Default of 1402 is likewise repeated as a literal in SetDefaultValues.
        /// </summary>
        public static ushort DanteCustEvtDestinationPort_Max
        {
            get
            {
                return 65535;
            }
        }
        public static ushort DanteCustEvtDestinationPort_Min
        {
            get
            {
                return 0;
            }
        }
        public static ushort DanteCustEvtDestinationPort_Default
        {
            get
            {
                return 1402;
            }
        }
        public static ushort DanteCustEvtDestinationPort_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte DanteCustEvtDestinationPort_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool DanteCustEvtDestinationPort_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint DanteCustEvtDestinationPort_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string DanteCustEvtDestinationPort_Description
        {
            get
            {
                return "Dante custom event destination port";
            }
        }
        public static uint DanteCustEvtDestinationPort_PropertyID
        {
            get
            {
                return 65865;
            }
        }

        /// <summary>
        /// The multicast address is limited only by length, 20 characters, like the IPMask entries.
        /// </summary>
        public static uint DanteCustEvtMulticastIPAddress_Max
        {
            get
            {
                return 20;
            }
        }
        public static uint DanteCustEvtMulticastIPAddress_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint DanteCustEvtMulticastIPAddress_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint DanteCustEvtMulticastIPAddress_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte DanteCustEvtMulticastIPAddress_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool DanteCustEvtMulticastIPAddress_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint DanteCustEvtMulticastIPAddress_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string DanteCustEvtMulticastIPAddress_Description
        {
            get
            {
                return "The format will be 192.169.0.101.";
            }
        }
        public static uint DanteCustEvtMulticastIPAddress_PropertyID
        {
            get
            {
                return 65866;
            }
        }

        /// <summary>
        /// VirtualDID's Max of 11 equals the length limit in IsValidVirtualDID.
        /// </summary>
        public static uint VirtualDID_Max
        {
            get
            {
                return 11;
            }
        }
        public static uint VirtualDID_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint VirtualDID_Default
        {
            get
            {
                return 1;
            }
        }
        public static uint VirtualDID_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte VirtualDID_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool VirtualDID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint VirtualDID_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string VirtualDID_Description
        {
            get
            {
                return "VirtualDID is the ID that is set so the discovery can show this value.";
            }
        }
        public static uint VirtualDID_PropertyID
        {
            get
            {
                return 65871;
            }
        }

        /// <summary>
        /// DanteChannelCount spans the full ushort range, and key 65917 is its case in the accessor
        /// switches.
        /// </summary>
        public static ushort DanteChannelCount_Max
        {
            get
            {
                return 65535;
            }
        }
        public static ushort DanteChannelCount_Min
        {
            get
            {
                return 0;
            }
        }
        public static ushort DanteChannelCount_Default
        {
            get
            {
                return 0;
            }
        }
        public static ushort DanteChannelCount_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte DanteChannelCount_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool DanteChannelCount_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint DanteChannelCount_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string DanteChannelCount_Description
        {
            get
            {
                return "DanteChannelCount will state the number of Dante channels that a specific object contains.";
            }
        }
        public static uint DanteChannelCount_PropertyID
        {
            get
            {
                return 65917;
            }
        }
        #endregion

        /// <summary>
        /// Sets the data to default values.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Resets every scalar through its setter, so each reset passes the same clamps and
            // checks and raises PropertyChanged if a handler is attached. It then resets each
            // child object in place rather than replacing it. The default constructor calls it,
            // and callers and overrides can invoke it again at any time.
            Name = "";
            SerialNumber = "";
            // CountryCode resets to 1 because 0 lies outside its valid range of 1 to 16; the other
            // numbers reset to 0.
            CountryCode = 1;
            ErrorLogMask = 0;
            MacAddress = "";
            ObjectID = 0;
            Index = 0;
            ID = 0;
            Redundant = 0;
            SafetyMute = 0;
            ExpansionCardType = 0;
            // Writing 0 stores 0 directly; only a write of 2 would toggle.
            TelnetEnable = 0;
            TelnetPort = 0;

            // The IPMask array is replaced through the struct field, then its entries are written
            // through the getter into that new array. These writes bypass IsValidIPMask and raise
            // no event for the mask.
            _GRDevice.IPMask = new string[8];
            IPMask[0] = "";
            IPMask[1] = "";
            IPMask[2] = "";
            IPMask[3] = "";
            IPMask[4] = "";
            IPMask[5] = "";
            IPMask[6] = "";
            IPMask[7] = "";

            DeviceID = 0;
            DeviceType = 0;
            AmpDSPVersion = "";
            DeviceVersion = "";
            FpgaVersion = "";
            HostDSPVersion = "";
            SatDSPVersion = "";
            TelcoDSPVersion = "";
            // These two literals match DanteCustEvtListenPort_Default and
            // DanteCustEvtDestinationPort_Default.
            DanteCustEvtListenPort = 1400;
            DanteCustEvtDestinationPort = 1402;
            DanteCustEvtMulticastIPAddress = "";
            VirtualDID = "";
            DanteChannelCount = 0;

            // Children are reset in place, so references already handed out by the child getters
            // stay attached and see the defaults. The Ethernet and serial-port children are then
            // given ID 1.
            _EthernetValuesObject.SetDefaultValues();
            _EthernetValuesObject.ID = 1;
            _LocationID.SetDefaultValues();
            _SerialPort.SetDefaultValues();
            _SerialPort.ID = 1;

            // A slot emptied through SetDanteCardInfo or the DanteCardInfo setter is refilled here
            // before being reset. The cards then take IDs 0 and 1, matching their slot index.
            if (_DanteCardInfo[0] == null)
                _DanteCardInfo[0] = new CDanteCardInfo();
            _DanteCardInfo[0].SetDefaultValues();
            DanteCardInfo[0].ID = 0;
            if (_DanteCardInfo[1] == null)
                _DanteCardInfo[1] = new CDanteCardInfo();
            _DanteCardInfo[1].SetDefaultValues();
            DanteCardInfo[1].ID = 1;

            // LocationID and RedundantDevInfo get no explicit ID here; they keep whatever their
            // own SetDefaultValues sets.
            _RedundantDevInfo.SetDefaultValues();
        }
        /// <summary>
        /// Sets the values of the passed in device.
        /// </summary>
        /// <param name="grdevice">The device with the values to set for this device.</param>
        public void SetValues(CGRDevice grdevice)
        {
            // Each scalar is copied through its setter, so values are revalidated and events fire
            // per property. A source value the setter rejects leaves this device's current value
            // in place. grdevice is dereferenced immediately, so it must not be null.
            Name = grdevice.Name;
            SerialNumber = grdevice.SerialNumber;
            CountryCode = grdevice.CountryCode;
            ErrorLogMask = grdevice.ErrorLogMask;
            MacAddress = grdevice.MacAddress;
            ObjectID = grdevice.ObjectID;
            Index = grdevice.Index;
            ID = grdevice.ID;
            Redundant = grdevice.Redundant;
            SafetyMute = grdevice.SafetyMute;
            ExpansionCardType = grdevice.ExpansionCardType;
            // The source's stored TelnetEnable is 0 or 1, so this copies it directly and never
            // triggers a toggle.
            TelnetEnable = grdevice.TelnetEnable;
            TelnetPort = grdevice.TelnetPort;

            // The eight masks are written element by element into this device's existing array.
            // Both devices therefore keep separate arrays, and no validation or event happens for
            // the masks.
            IPMask[0] = grdevice.IPMask[0];
            IPMask[1] = grdevice.IPMask[1];
            IPMask[2] = grdevice.IPMask[2];
            IPMask[3] = grdevice.IPMask[3];
            IPMask[4] = grdevice.IPMask[4];
            IPMask[5] = grdevice.IPMask[5];
            IPMask[6] = grdevice.IPMask[6];
            IPMask[7] = grdevice.IPMask[7];

            DeviceID = grdevice.DeviceID;
            DeviceType = grdevice.DeviceType;
            AmpDSPVersion = grdevice.AmpDSPVersion;
            DeviceVersion = grdevice.DeviceVersion;
            FpgaVersion = grdevice.FpgaVersion;
            HostDSPVersion = grdevice.HostDSPVersion;
            SatDSPVersion = grdevice.SatDSPVersion;
            TelcoDSPVersion = grdevice.TelcoDSPVersion;
            DanteCustEvtListenPort = grdevice.DanteCustEvtListenPort;
            DanteCustEvtDestinationPort = grdevice.DanteCustEvtDestinationPort;
            DanteCustEvtMulticastIPAddress = grdevice.DanteCustEvtMulticastIPAddress;
            VirtualDID = grdevice.VirtualDID;
            DanteChannelCount = grdevice.DanteChannelCount;

            // Each child is replaced by a new instance built from the source's child. References
            // obtained earlier from this device's child getters no longer refer to what this
            // device holds.
            _EthernetValuesObject = new CEthernetValues(grdevice._EthernetValuesObject);
            _LocationID = new CLocationID(grdevice._LocationID);
            _SerialPort = new CSerialPort(grdevice._SerialPort);
            // The two cards are written through the getter into the existing two-slot array rather
            // than replacing the array.
            DanteCardInfo[0] = new CDanteCardInfo(grdevice.DanteCardInfo[0]);
            DanteCardInfo[1] = new CDanteCardInfo(grdevice.DanteCardInfo[1]);
            _RedundantDevInfo = new CRedundantDevInfo(grdevice.RedundantDevInfo);
        }
        /// <summary>
        /// Overridden equals operator.
        /// CGRDevice equalTo = objA.Equals(objB);
        /// </summary>
        /// <param name="other"></param>
        /// <returns>If the passed in object is equal to the implicited object returns true, otherwise returns false.</returns>
        public override bool Equals(object other)
        {
            // Equality is by value across every scalar, all eight masks and all six child objects.
            // Anything that is not a CGRDevice, null included, fails the first test before any
            // cast. Strings are compared with instance Equals, which relies on the constructor and
            // setters keeping them non-null. The masks use ==, which tolerates null entries. Each
            // child comparison calls this side's child Equals.
            return ((other is CGRDevice) &&
                _GRDevice.Name.Equals(((CGRDevice)other)._GRDevice.Name) &&
                _GRDevice.SerialNumber.Equals(((CGRDevice)other)._GRDevice.SerialNumber) &&
                _GRDevice.CountryCode.Equals(((CGRDevice)other)._GRDevice.CountryCode) &&
                _GRDevice.ErrorLogMask.Equals(((CGRDevice)other)._GRDevice.ErrorLogMask) &&
                _GRDevice.MacAddress.Equals(((CGRDevice)other)._GRDevice.MacAddress) &&
                _GRDevice.ObjectID.Equals(((CGRDevice)other)._GRDevice.ObjectID) &&
                _GRDevice.Index.Equals(((CGRDevice)other)._GRDevice.Index) &&
                _GRDevice.ID.Equals(((CGRDevice)other)._GRDevice.ID) &&
                _GRDevice.Redundant.Equals(((CGRDevice)other)._GRDevice.Redundant) &&
                _GRDevice.SafetyMute.Equals(((CGRDevice)other)._GRDevice.SafetyMute) &&
                _GRDevice.ExpansionCardType.Equals(((CGRDevice)other)._GRDevice.ExpansionCardType) &&
                _GRDevice.TelnetEnable.Equals(((CGRDevice)other)._GRDevice.TelnetEnable) &&
                _GRDevice.TelnetPort.Equals(((CGRDevice)other)._GRDevice.TelnetPort) &&
                _GRDevice.IPMask[0] == ((CGRDevice)other)._GRDevice.IPMask[0] &&
                _GRDevice.IPMask[1] == ((CGRDevice)other)._GRDevice.IPMask[1] &&
                _GRDevice.IPMask[2] == ((CGRDevice)other)._GRDevice.IPMask[2] &&
                _GRDevice.IPMask[3] == ((CGRDevice)other)._GRDevice.IPMask[3] &&
                _GRDevice.IPMask[4] == ((CGRDevice)other)._GRDevice.IPMask[4] &&
                _GRDevice.IPMask[5] == ((CGRDevice)other)._GRDevice.IPMask[5] &&
                _GRDevice.IPMask[6] == ((CGRDevice)other)._GRDevice.IPMask[6] &&
                _GRDevice.IPMask[7] == ((CGRDevice)other)._GRDevice.IPMask[7] &&
                _GRDevice.DeviceID.Equals(((CGRDevice)other)._GRDevice.DeviceID) &&
                _GRDevice.DeviceType.Equals(((CGRDevice)other)._GRDevice.DeviceType) &&
                _GRDevice.AmpDSPVersion.Equals(((CGRDevice)other)._GRDevice.AmpDSPVersion) &&
                _GRDevice.DeviceVersion.Equals(((CGRDevice)other)._GRDevice.DeviceVersion) &&
                _GRDevice.FpgaVersion.Equals(((CGRDevice)other)._GRDevice.FpgaVersion) &&
                _GRDevice.HostDSPVersion.Equals(((CGRDevice)other)._GRDevice.HostDSPVersion) &&
                _GRDevice.SatDSPVersion.Equals(((CGRDevice)other)._GRDevice.SatDSPVersion) &&
                _GRDevice.TelcoDSPVersion.Equals(((CGRDevice)other)._GRDevice.TelcoDSPVersion) &&
                _GRDevice.DanteCustEvtListenPort.Equals(((CGRDevice)other)._GRDevice.DanteCustEvtListenPort) &&
                _GRDevice.DanteCustEvtDestinationPort.Equals(((CGRDevice)other)._GRDevice.DanteCustEvtDestinationPort) &&
                _GRDevice.DanteCustEvtMulticastIPAddress.Equals(((CGRDevice)other)._GRDevice.DanteCustEvtMulticastIPAddress) &&
                _GRDevice.VirtualDID.Equals(((CGRDevice)other)._GRDevice.VirtualDID) &&
                _GRDevice.DanteChannelCount.Equals(((CGRDevice)other)._GRDevice.DanteChannelCount) &&
                _EthernetValuesObject.Equals(((CGRDevice)other)._EthernetValuesObject) &&
                _LocationID.Equals(((CGRDevice)other)._LocationID) &&
                _SerialPort.Equals(((CGRDevice)other)._SerialPort) &&
                (_DanteCardInfo[0]).Equals(((CGRDevice)other)._DanteCardInfo[0]) &&
                (_DanteCardInfo[1]).Equals(((CGRDevice)other)._DanteCardInfo[1]) &&
                _RedundantDevInfo.Equals(((CGRDevice)other)._RedundantDevInfo)
            );
        }
        /// <summary>
        /// System required to override this.  Shouldn't get called.
        /// </summary>
        /// <returns>Returns the base object's hashcode.</returns>
        public override int GetHashCode()
        {
            // Returns the reference-based hash from object, so two instances that Equals reports
            // equal generally get different hash codes. Hash-based collections therefore find an
            // entry only through the same instance.
            return base.GetHashCode();
        }
        /// <summary>
        /// Overridden CGRDevice toString operator.  If the Name is set returns the Name otherwise returns the object type.
        /// </summary>
        /// <returns>Returns the Name of this device, otherwise returns the object type.</returns>
        public override string ToString()
        {
            string name = this.Name;
            // An empty Name falls back to object.ToString, which gives the type's full name.
            if (name == string.Empty)
                name = base.ToString();
            return name;
        }
        /// <summary>
        /// CGRDevice IsValid() function that tests all properties are valid.
        /// </summary>
        /// <returns>Returns true if all parameters are valid otherwise returns false.</returns>
        public virtual bool IsValid()
        {
            // Checks only the struct's values with the same helpers the setters use, and stops at
            // the first failure; child objects are not checked. Every other field is written only
            // through validating setters or with valid literals. A false result therefore points
            // to an IPMask entry, since SetValues, SetPayloadData and callers holding the array
            // returned by the getter write those entries without a check.
            return !(
                !IsValidName(_GRDevice.Name) ||
                !IsValidSerialNumber(_GRDevice.SerialNumber) ||
                !IsValidCountryCode(_GRDevice.CountryCode) ||
                !IsValidErrorLogMask(_GRDevice.ErrorLogMask) ||
                !IsValidMacAddress(_GRDevice.MacAddress) ||
                !IsValidObjectID(_GRDevice.ObjectID) ||
                !IsValidIndex(_GRDevice.Index) ||
                !IsValidID(_GRDevice.ID) ||
                !IsValidRedundant(_GRDevice.Redundant) ||
                !IsValidSafetyMute(_GRDevice.SafetyMute) ||
                !IsValidExpansionCardType(_GRDevice.ExpansionCardType) ||
                !IsValidTelnetEnable(_GRDevice.TelnetEnable) ||
                !IsValidTelnetPort(_GRDevice.TelnetPort) ||
                !IsValidIPMask(_GRDevice.IPMask[0]) ||
                !IsValidIPMask(_GRDevice.IPMask[1]) ||
                !IsValidIPMask(_GRDevice.IPMask[2]) ||
                !IsValidIPMask(_GRDevice.IPMask[3]) ||
                !IsValidIPMask(_GRDevice.IPMask[4]) ||
                !IsValidIPMask(_GRDevice.IPMask[5]) ||
                !IsValidIPMask(_GRDevice.IPMask[6]) ||
                !IsValidIPMask(_GRDevice.IPMask[7]) ||
                !IsValidDeviceID(_GRDevice.DeviceID) ||
                !IsValidDeviceType(_GRDevice.DeviceType) ||
                !IsValidAmpDSPVersion(_GRDevice.AmpDSPVersion) ||
                !IsValidDeviceVersion(_GRDevice.DeviceVersion) ||
                !IsValidFpgaVersion(_GRDevice.FpgaVersion) ||
                !IsValidHostDSPVersion(_GRDevice.HostDSPVersion) ||
                !IsValidSatDSPVersion(_GRDevice.SatDSPVersion) ||
                !IsValidTelcoDSPVersion(_GRDevice.TelcoDSPVersion) ||
                !IsValidDanteCustEvtListenPort(_GRDevice.DanteCustEvtListenPort) ||
                !IsValidDanteCustEvtDestinationPort(_GRDevice.DanteCustEvtDestinationPort) ||
                !IsValidDanteCustEvtMulticastIPAddress(_GRDevice.DanteCustEvtMulticastIPAddress) ||
                !IsValidVirtualDID(_GRDevice.VirtualDID) ||
                !IsValidDanteChannelCount(_GRDevice.DanteChannelCount)
            );
        }
        /// <summary>
        /// Creates a payload representing this device and returns whether it was created or not through the out parameter, payload.
        /// </summary>
        /// <param name="payload">The payload that represents this device.</param>
        /// <returns>returns true if created, false otherwise</returns>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            // Produces a GRDevice payload whose body concatenates every field in struct order.
            // Strings and child objects go in as nested sub-payloads, and numbers as raw bytes
            // from BitConverter, which uses the machine's byte order. SetPayloadData reads the
            // same sequence, so any change to one order must be mirrored in the other.
            bool success = true;
            // InitPayload assigns the out parameter before the try block, so the caller receives a
            // typed payload even when building the body fails. In that case the body may be
            // missing or incomplete.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.GRDevice, 3);
            try
            {
                C1Packet.SPayload tempPayload;
                // These locals shadow the properties of the same name inside this method. Their
                // values come straight from the struct, not through the getters.
                C1Packet.SPayload Name = C1Packet.CreateStringPayload(_GRDevice.Name, 0);
                C1Packet.SPayload SerialNumber = C1Packet.CreateStringPayload(_GRDevice.SerialNumber, 0);
                C1Packet.SPayload MacAddress = C1Packet.CreateStringPayload(_GRDevice.MacAddress, 0);
                C1Packet.SPayload IPMask1 = C1Packet.CreateStringPayload(_GRDevice.IPMask[0], 0);
                C1Packet.SPayload IPMask2 = C1Packet.CreateStringPayload(_GRDevice.IPMask[1], 0);
                C1Packet.SPayload IPMask3 = C1Packet.CreateStringPayload(_GRDevice.IPMask[2], 0);
                C1Packet.SPayload IPMask4 = C1Packet.CreateStringPayload(_GRDevice.IPMask[3], 0);
                C1Packet.SPayload IPMask5 = C1Packet.CreateStringPayload(_GRDevice.IPMask[4], 0);
                C1Packet.SPayload IPMask6 = C1Packet.CreateStringPayload(_GRDevice.IPMask[5], 0);
                C1Packet.SPayload IPMask7 = C1Packet.CreateStringPayload(_GRDevice.IPMask[6], 0);
                C1Packet.SPayload IPMask8 = C1Packet.CreateStringPayload(_GRDevice.IPMask[7], 0);
                C1Packet.SPayload AmpDSPVersion = C1Packet.CreateStringPayload(_GRDevice.AmpDSPVersion, 0);
                C1Packet.SPayload DeviceVersion = C1Packet.CreateStringPayload(_GRDevice.DeviceVersion, 0);
                C1Packet.SPayload FpgaVersion = C1Packet.CreateStringPayload(_GRDevice.FpgaVersion, 0);
                C1Packet.SPayload HostDSPVersion = C1Packet.CreateStringPayload(_GRDevice.HostDSPVersion, 0);
                C1Packet.SPayload SatDSPVersion = C1Packet.CreateStringPayload(_GRDevice.SatDSPVersion, 0);
                C1Packet.SPayload TelcoDSPVersion = C1Packet.CreateStringPayload(_GRDevice.TelcoDSPVersion, 0);
                C1Packet.SPayload DanteCustEvtMulticastIPAddress = C1Packet.CreateStringPayload(_GRDevice.DanteCustEvtMulticastIPAddress, 0);
                C1Packet.SPayload VirtualDID = C1Packet.CreateStringPayload(_GRDevice.VirtualDID, 0);

                // Each child fills tempPayload through its own GetPayloadData, and any value the
                // call returns is not used. The result is copied into a named local before
                // tempPayload is reused for the next child.
                _EthernetValuesObject.GetPayloadData(out tempPayload);
                C1Packet.SPayload EthernetValuesObject = tempPayload;
                _LocationID.GetPayloadData(out tempPayload);
                C1Packet.SPayload LocationID = tempPayload;
                _SerialPort.GetPayloadData(out tempPayload);
                C1Packet.SPayload SerialPort = tempPayload;
                _DanteCardInfo[0].GetPayloadData(out tempPayload);
                C1Packet.SPayload DanteCardInfoCard0 = tempPayload;
                _DanteCardInfo[1].GetPayloadData(out tempPayload);
                C1Packet.SPayload DanteCardInfoCard1 = tempPayload;
                _RedundantDevInfo.GetPayloadData(out tempPayload);
                C1Packet.SPayload RedundantDevInfo = tempPayload;

                // offset is the write position in the body. It grows by exactly the size of each
                // item written, so its final value equals bufferLength.
                uint offset = 0;
                // The body size is the sum of every sub-payload's Header.PayloadLength plus 34
                // bytes of fixed-width numbers. CountryCode, Index, Redundant, SafetyMute,
                // ExpansionCardType and TelnetEnable take 1 byte each (6). ErrorLogMask, ObjectID,
                // ID, TelnetPort and DeviceID take 4 bytes each (20). DeviceType, both Dante ports
                // and DanteChannelCount take 2 bytes each (8). Adding a field means updating this
                // sum as well as both the write and read sequences.
                uint bufferLength = Name.Header.PayloadLength + SerialNumber.Header.PayloadLength + sizeof(byte) + sizeof(uint) + MacAddress.Header.PayloadLength + sizeof(uint) + sizeof(byte) + sizeof(uint) + sizeof(byte) + sizeof(byte) + sizeof(byte) + sizeof(byte) + sizeof(int) + IPMask1.Header.PayloadLength + IPMask2.Header.PayloadLength + IPMask3.Header.PayloadLength + IPMask4.Header.PayloadLength + IPMask5.Header.PayloadLength + IPMask6.Header.PayloadLength + IPMask7.Header.PayloadLength + IPMask8.Header.PayloadLength + sizeof(uint) + sizeof(ushort) + AmpDSPVersion.Header.PayloadLength + DeviceVersion.Header.PayloadLength + FpgaVersion.Header.PayloadLength + HostDSPVersion.Header.PayloadLength + SatDSPVersion.Header.PayloadLength + TelcoDSPVersion.Header.PayloadLength + sizeof(ushort) + sizeof(ushort) + DanteCustEvtMulticastIPAddress.Header.PayloadLength + VirtualDID.Header.PayloadLength + sizeof(ushort) + EthernetValuesObject.Header.PayloadLength + LocationID.Header.PayloadLength + SerialPort.Header.PayloadLength + DanteCardInfoCard0.Header.PayloadLength + DanteCardInfoCard1.Header.PayloadLength + RedundantDevInfo.Header.PayloadLength;
                payload.Payload = new byte[bufferLength];

                // Each nested payload is serialized and placed at offset, then offset advances by
                // its Header.PayloadLength. The layout therefore relies on PayloadToByteArray
                // producing exactly that many bytes. A longer result would make CopyTo throw, and
                // the method would return false.
                C1Packet.PayloadToByteArray(Name).CopyTo(payload.Payload, offset);
                offset += Name.Header.PayloadLength;
                C1Packet.PayloadToByteArray(SerialNumber).CopyTo(payload.Payload, offset);
                offset += SerialNumber.Header.PayloadLength;
                // Single-byte fields are stored with offset++, which writes at the current
                // position and then advances by one.
                payload.Payload[offset++] = _GRDevice.CountryCode;
                // Multi-byte numbers are written with BitConverter.GetBytes, and offset then
                // advances by the type's size. On a little-endian host, an ErrorLogMask of 1
                // becomes the bytes 01 00 00 00.
                BitConverter.GetBytes(_GRDevice.ErrorLogMask).CopyTo(payload.Payload, offset);
                offset += sizeof(uint);
                C1Packet.PayloadToByteArray(MacAddress).CopyTo(payload.Payload, offset);
                offset += MacAddress.Header.PayloadLength;
                BitConverter.GetBytes(_GRDevice.ObjectID).CopyTo(payload.Payload, offset);
                offset += sizeof(uint);
                payload.Payload[offset++] = _GRDevice.Index;
                BitConverter.GetBytes(_GRDevice.ID).CopyTo(payload.Payload, offset);
                offset += sizeof(uint);
                payload.Payload[offset++] = _GRDevice.Redundant;
                payload.Payload[offset++] = _GRDevice.SafetyMute;
                payload.Payload[offset++] = _GRDevice.ExpansionCardType;
                payload.Payload[offset++] = _GRDevice.TelnetEnable;
                BitConverter.GetBytes(_GRDevice.TelnetPort).CopyTo(payload.Payload, offset);
                offset += sizeof(int);
                // The eight masks are written in index order as separate sub-payloads.
                C1Packet.PayloadToByteArray(IPMask1).CopyTo(payload.Payload, offset);
                offset += IPMask1.Header.PayloadLength;
                C1Packet.PayloadToByteArray(IPMask2).CopyTo(payload.Payload, offset);
                offset += IPMask2.Header.PayloadLength;
                C1Packet.PayloadToByteArray(IPMask3).CopyTo(payload.Payload, offset);
                offset += IPMask3.Header.PayloadLength;
                C1Packet.PayloadToByteArray(IPMask4).CopyTo(payload.Payload, offset);
                offset += IPMask4.Header.PayloadLength;
                C1Packet.PayloadToByteArray(IPMask5).CopyTo(payload.Payload, offset);
                offset += IPMask5.Header.PayloadLength;
                C1Packet.PayloadToByteArray(IPMask6).CopyTo(payload.Payload, offset);
                offset += IPMask6.Header.PayloadLength;
                C1Packet.PayloadToByteArray(IPMask7).CopyTo(payload.Payload, offset);
                offset += IPMask7.Header.PayloadLength;
                C1Packet.PayloadToByteArray(IPMask8).CopyTo(payload.Payload, offset);
                offset += IPMask8.Header.PayloadLength;
                BitConverter.GetBytes(_GRDevice.DeviceID).CopyTo(payload.Payload, offset);
                offset += sizeof(uint);
                BitConverter.GetBytes(_GRDevice.DeviceType).CopyTo(payload.Payload, offset);
                offset += sizeof(ushort);
                C1Packet.PayloadToByteArray(AmpDSPVersion).CopyTo(payload.Payload, offset);
                offset += AmpDSPVersion.Header.PayloadLength;
                C1Packet.PayloadToByteArray(DeviceVersion).CopyTo(payload.Payload, offset);
                offset += DeviceVersion.Header.PayloadLength;
                C1Packet.PayloadToByteArray(FpgaVersion).CopyTo(payload.Payload, offset);
                offset += FpgaVersion.Header.PayloadLength;
                C1Packet.PayloadToByteArray(HostDSPVersion).CopyTo(payload.Payload, offset);
                offset += HostDSPVersion.Header.PayloadLength;
                C1Packet.PayloadToByteArray(SatDSPVersion).CopyTo(payload.Payload, offset);
                offset += SatDSPVersion.Header.PayloadLength;
                C1Packet.PayloadToByteArray(TelcoDSPVersion).CopyTo(payload.Payload, offset);
                offset += TelcoDSPVersion.Header.PayloadLength;
                BitConverter.GetBytes(_GRDevice.DanteCustEvtListenPort).CopyTo(payload.Payload, offset);
                offset += sizeof(ushort);
                BitConverter.GetBytes(_GRDevice.DanteCustEvtDestinationPort).CopyTo(payload.Payload, offset);
                offset += sizeof(ushort);
                C1Packet.PayloadToByteArray(DanteCustEvtMulticastIPAddress).CopyTo(payload.Payload, offset);
                offset += DanteCustEvtMulticastIPAddress.Header.PayloadLength;
                C1Packet.PayloadToByteArray(VirtualDID).CopyTo(payload.Payload, offset);
                offset += VirtualDID.Header.PayloadLength;
                BitConverter.GetBytes(_GRDevice.DanteChannelCount).CopyTo(payload.Payload, offset);
                offset += sizeof(ushort);
                // The six child payloads close the body, in the order Ethernet values, location,
                // serial port, card 0, card 1, redundancy info.
                C1Packet.PayloadToByteArray(EthernetValuesObject).CopyTo(payload.Payload, offset);
                offset += EthernetValuesObject.Header.PayloadLength;
                C1Packet.PayloadToByteArray(LocationID).CopyTo(payload.Payload, offset);
                offset += LocationID.Header.PayloadLength;
                C1Packet.PayloadToByteArray(SerialPort).CopyTo(payload.Payload, offset);
                offset += SerialPort.Header.PayloadLength;
                C1Packet.PayloadToByteArray(DanteCardInfoCard0).CopyTo(payload.Payload, offset);
                offset += DanteCardInfoCard0.Header.PayloadLength;
                C1Packet.PayloadToByteArray(DanteCardInfoCard1).CopyTo(payload.Payload, offset);
                offset += DanteCardInfoCard1.Header.PayloadLength;
                C1Packet.PayloadToByteArray(RedundantDevInfo).CopyTo(payload.Payload, offset);
                offset += RedundantDevInfo.Header.PayloadLength;

                // With the body complete, the header's length is recomputed from it.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception is swallowed and reported as false, for example a null child or a
                // sub-payload that does not fit the buffer.
                success = false;
            }
            return success;
        }
        /// <summary>
        /// Sets the values in this device to the values in payload and returns true if successful otherwise returns false.
        /// </summary>
        /// <param name="payload">The payload containing the data for this device.</param>
        /// <returns>Returns true if the data from payload were successfully set in this device.  Returns false otherwise.</returns>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            // Overwrites this device from a GRDevice payload by reading fields in exactly the
            // order GetPayloadData writes them, assigning each through its setter so clamping and
            // validation apply. isCopy keeps this device's Name, ID and LocationID while still
            // stepping over their bytes. sendNotifications false mutes per-property events and
            // replaces them with one "GRDevice" notification at the end. Both flags are passed on
            // to each child's SetPayloadData.
            bool success = true;
            // A payload of any other type is refused without touching the object.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.GRDevice)
            {
                try
                {
                    // When muting, _SendNotification is cleared for the duration of the load.
                    // Children receive the flag as an argument, because this field only silences
                    // this object's own OnPropertyChanged.
                    if (!sendNotifications)
                        _SendNotification = false;
                    uint offset = 0;
                    // ByteArrayToPayload reads one nested payload at offset and advances offset
                    // past it by reference. It must be called even when the value is not used, as
                    // for Name when isCopy is true, or every later field would be read from the
                    // wrong position.
                    C1Packet.SPayload Name = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    if (!isCopy)
                    {
                        this.Name = System.Text.Encoding.UTF8.GetString(Name.Payload);
                    }
                    C1Packet.SPayload SerialNumber = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    // Strings are decoded as UTF-8 and assigned through setters. A decoded string
                    // longer than its limit is ignored, but offset has already moved past it, so
                    // later fields stay aligned.
                    this.SerialNumber = System.Text.Encoding.UTF8.GetString(SerialNumber.Payload);
                    // Numeric fields go through their setters too, so a CountryCode byte of 0 is
                    // stored as 1.
                    CountryCode = payload.Payload[offset++];
                    ErrorLogMask = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    offset += sizeof(uint);
                    C1Packet.SPayload MacAddress = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    this.MacAddress = System.Text.Encoding.UTF8.GetString(MacAddress.Payload);
                    ObjectID = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    offset += sizeof(uint);
                    Index = payload.Payload[offset++];
                    // When isCopy is true the ID bytes are skipped, but offset still advances by
                    // four so the following fields stay aligned.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    }
                    offset += sizeof(uint);
                    Redundant = payload.Payload[offset++];
                    SafetyMute = payload.Payload[offset++];
                    ExpansionCardType = payload.Payload[offset++];
                    // A TelnetEnable byte of 2 toggles the current state instead of being stored,
                    // and a byte above 2 is ignored.
                    TelnetEnable = payload.Payload[offset++];
                    TelnetPort = BitConverter.ToInt32(payload.Payload, (int)offset);
                    offset += sizeof(int);
                    C1Packet.SPayload IPMask1 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    // Masks are written straight into the existing array through the getter. They
                    // bypass IsValidIPMask and raise no PropertyChanged, even when notifications
                    // are on.
                    IPMask[0] = System.Text.Encoding.UTF8.GetString(IPMask1.Payload);
                    C1Packet.SPayload IPMask2 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    IPMask[1] = System.Text.Encoding.UTF8.GetString(IPMask2.Payload);
                    C1Packet.SPayload IPMask3 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    IPMask[2] = System.Text.Encoding.UTF8.GetString(IPMask3.Payload);
                    C1Packet.SPayload IPMask4 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    IPMask[3] = System.Text.Encoding.UTF8.GetString(IPMask4.Payload);
                    C1Packet.SPayload IPMask5 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    IPMask[4] = System.Text.Encoding.UTF8.GetString(IPMask5.Payload);
                    C1Packet.SPayload IPMask6 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    IPMask[5] = System.Text.Encoding.UTF8.GetString(IPMask6.Payload);
                    C1Packet.SPayload IPMask7 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    IPMask[6] = System.Text.Encoding.UTF8.GetString(IPMask7.Payload);
                    C1Packet.SPayload IPMask8 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    IPMask[7] = System.Text.Encoding.UTF8.GetString(IPMask8.Payload);
                    DeviceID = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    offset += sizeof(uint);
                    DeviceType = BitConverter.ToUInt16(payload.Payload, (int)offset);
                    offset += sizeof(ushort);
                    C1Packet.SPayload AmpDSPVersion = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    this.AmpDSPVersion = System.Text.Encoding.UTF8.GetString(AmpDSPVersion.Payload);
                    C1Packet.SPayload DeviceVersion = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    this.DeviceVersion = System.Text.Encoding.UTF8.GetString(DeviceVersion.Payload);
                    C1Packet.SPayload FpgaVersion = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    this.FpgaVersion = System.Text.Encoding.UTF8.GetString(FpgaVersion.Payload);
                    C1Packet.SPayload HostDSPVersion = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    this.HostDSPVersion = System.Text.Encoding.UTF8.GetString(HostDSPVersion.Payload);
                    C1Packet.SPayload SatDSPVersion = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    this.SatDSPVersion = System.Text.Encoding.UTF8.GetString(SatDSPVersion.Payload);
                    C1Packet.SPayload TelcoDSPVersion = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    this.TelcoDSPVersion = System.Text.Encoding.UTF8.GetString(TelcoDSPVersion.Payload);
                    DanteCustEvtListenPort = BitConverter.ToUInt16(payload.Payload, (int)offset);
                    offset += sizeof(ushort);
                    DanteCustEvtDestinationPort = BitConverter.ToUInt16(payload.Payload, (int)offset);
                    offset += sizeof(ushort);
                    C1Packet.SPayload DanteCustEvtMulticastIPAddress = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    this.DanteCustEvtMulticastIPAddress = System.Text.Encoding.UTF8.GetString(DanteCustEvtMulticastIPAddress.Payload);
                    C1Packet.SPayload VirtualDID = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    this.VirtualDID = System.Text.Encoding.UTF8.GetString(VirtualDID.Payload);
                    DanteChannelCount = BitConverter.ToUInt16(payload.Payload, (int)offset);
                    offset += sizeof(ushort);
                    // Each child decodes its own payload with the same isCopy and
                    // sendNotifications flags. Any value the child returns is not used, so only an
                    // exception marks this call as failed.
                    C1Packet.SPayload EthernetValuesObject = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    _EthernetValuesObject.SetPayloadData(EthernetValuesObject, isCopy, sendNotifications);
                    C1Packet.SPayload LocationID = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    // With isCopy the location payload is read past but not applied, which leaves
                    // this device's own location path intact.
                    if (!isCopy)
                    {
                        _LocationID.SetPayloadData(LocationID, isCopy, sendNotifications);
                    }
                    C1Packet.SPayload SerialPort = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    _SerialPort.SetPayloadData(SerialPort, isCopy, sendNotifications);
                    C1Packet.SPayload DanteCardInfoCard0 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    _DanteCardInfo[0].SetPayloadData(DanteCardInfoCard0, isCopy, sendNotifications);
                    C1Packet.SPayload DanteCardInfoCard1 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    _DanteCardInfo[1].SetPayloadData(DanteCardInfoCard1, isCopy, sendNotifications);
                    C1Packet.SPayload RedundantDevInfo = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    _RedundantDevInfo.SetPayloadData(RedundantDevInfo, isCopy, sendNotifications);
                    // After a muted load the flag is restored and a single notification named
                    // "GRDevice" announces the whole update. With notifications on, nothing extra
                    // is raised.
                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("GRDevice");
                    }

                }
                catch
                {
                    // On failure the flag is restored so later setters notify again, but no
                    // summary event is sent. Fields applied before the exception keep their new
                    // values, so the object can be left partly updated.
                    if (!sendNotifications)
                        _SendNotification = true;
                    success = false;
                }
            }
            else
            {
                success = false;
            }
            return success;
        }
        /// <summary>
        /// Sets the nodes-object location identifiers stored at each level above this object in an array.
        /// </summary>
        /// <param name="nodes">An array of IDs stored for each level above this level.</param>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // Builds this device's location path from its parent's path and passes it down to the
            // children that answer location lookups. With addNode true, nodes is the parent's path
            // and must not be null. With addNode false the argument is not read, and the current
            // _LocationID.IDNode is passed down unchanged.
            if (addNode)
            {
                CIDNode idnode = new CIDNode();
                // The node records ID as it is now. A later change to ID does not show up in the
                // path until this method runs again.
                idnode.ObjectID = ID;
                idnode.Type = (ushort)Constants.EObjects.GRDevice;

                // The new path is the parent's nodes plus one node for this device. A parent path
                // of two nodes gives three, with this device's node last.
                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
                int i = 0;
                for (i = 0; i < nodes.Length; ++i)
                {
                    newnodes[i] = nodes[i];
                }
                newnodes[newnodes.Length - 1] = idnode;


                C1Packet.SPayload payload;
                
                // The path is stored in the existing LocationID object, which is changed in place;
                // Count holds the node count as a byte.
                _LocationID.VersionNumber = 1;
                _LocationID.Count = (byte)newnodes.Length;
                _LocationID.IDNode = newnodes;
                // TotalSize is filled from the serialized length of LocationID after Count and
                // IDNode have changed, so it reflects the new path.
                _LocationID.GetPayloadData(out payload);
                _LocationID.TotalSize = payload.Header.PayloadLength;


            }
            // set the child object nodes
            _EthernetValuesObject.SetLocationNodes(_LocationID.IDNode);
            // The serial port and each Dante card also receive this device's path.
            // RedundantDevInfo is not given one.
            _SerialPort.SetLocationNodes(_LocationID.IDNode);
            foreach (CDanteCardInfo objnode in _DanteCardInfo)
            {
                objnode.SetLocationNodes(_LocationID.IDNode);
            }
        }

        /// <summary>
        /// Returns the object specified by the given LocationID
        /// </summary>
        /// <param name="locationid">The object's location identifier.</param>
        /// <returns>The object if found.</returns>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            // Resolves a location path against this device, whose own path must be a prefix of
            // locationid. A path with the same nodes and count returns this device, a longer path
            // with a matching prefix goes to the children, and anything else returns null. For
            // example, with this device at [A, B], a request for [A, B] returns this, [A, B, C]
            // goes to the children, and [A, X] or [A] return null.
            object objectFound = null;
            CLocationID currentLocationID = this.LocationID;
            // A target shorter than this device's own path cannot name this device or anything
            // below it.
            if (currentLocationID.Count <= locationid.Count)
            {
                bool isSameLevel = true;
                // Nodes are compared with CIDNode.Equals position by position up to this device's
                // count, and the first mismatch ends the loop.
                for (ushort i = 0; i < currentLocationID.Count; ++i)
                {
                    if (!currentLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isSameLevel = false;
                        break;
                    }
                }
                if (isSameLevel)
                {
                    // Only a longer path means the target lies below this device, so only then are
                    // the children asked.
                    if (locationid.Count > currentLocationID.Count)
                    {
                        objectFound = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        // Equal counts with every node matching name this device itself.
                        objectFound = this;
                    }
                }
            }
            return objectFound;
        }

        /// <summary>
        /// Sets the value into the node at the point specified by the locationid.
        /// </summary>
        /// <param name="locationid">The object's location identifier.</param>
        /// <param name="obj">The new value to set into the object.</param>
        /// <returns>True if successful, otherwise returns false.</returns>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            // Uses the same prefix match as GetLocalObject. At this device's own level only
            // another CGRDevice is accepted, and its values are copied in through SetValues rather
            // than replacing this object. Deeper paths go to the children.
            bool success = false;
            CLocationID currentLocationID = this.LocationID;
            if (currentLocationID.Count <= locationid.Count)
            {
                bool isSameLevel = true;
                for (ushort i = 0; i < currentLocationID.Count; ++i)
                {
                    if (!currentLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isSameLevel = false;
                        break;
                    }
                }
                if (isSameLevel)
                {
                    if (locationid.Count > currentLocationID.Count)
                    {
                        // SetLocalObjectToChild offers the object to each child in turn and
                        // reports whether one took it.
                        success = this.SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // Any other object type at this level leaves success false.
                        if (obj is CGRDevice)
                        {
                            SetValues((CGRDevice)obj);
                            success = true;
                            
                        }
                    }
                }
            }
            return success;
        }
        /// <summary>
        /// Gets the property specified by the property key from the object specified by the given locationid.
        /// </summary>
        /// <param name="locationid">The object's location identifier.</param>
        /// <param name="propertyid">The property key which identifies the property to return.</param>
        /// <returns>The value of the property if found, otherwise null.</returns>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            // Locates the target with GetLocalObject, then reads one of this device's properties
            // by PropertyID or forwards the full location and key to the located child's GetValue.
            // A missing object or an unknown key yields null.
            object retObject = null;
            object objectFound = GetLocalObject(locationid);
            if (objectFound != null)
            {
                // When a CGRDevice is found, the switch reads from this device. GetLocalObject
                // returns this for its own level.
                if (objectFound is CGRDevice)
                {
                    // The cases use the numeric PropertyID constants from the static region.
                    // Values come back boxed in their declared types; for example, CountryCode is
                    // returned as a byte.
                    switch (propertyid)
                    {
                        case 0:
                            retObject = this.Name;
                            break;
                        case 108:
                            retObject = this.SerialNumber;
                            break;
                        case 111:
                            retObject = this.CountryCode;
                            break;
                        case 112:
                            retObject = this.ErrorLogMask;
                            break;
                        case 118:
                            retObject = this.MacAddress;
                            break;
                        case 143:
                            retObject = this.ObjectID;
                            break;
                        case 153:
                            retObject = this.Index;
                            break;
                        case 154:
                            retObject = this.ID;
                            break;
                        case 168:
                            retObject = this.Redundant;
                            break;
                        case 177:
                            retObject = this.SafetyMute;
                            break;
                        case 185:
                            retObject = this.ExpansionCardType;
                            break;
                        case 65659:
                            retObject = this.TelnetEnable;
                            break;
                        case 65661:
                            retObject = this.TelnetPort;
                            break;
                        case 65662:
                            // IPMask returns the live internal array, so a caller that modifies it
                            // changes this device.
                            retObject = this.IPMask;
                            break;
                        case 65663:
                            retObject = this.DeviceID;
                            break;
                        case 65664:
                            retObject = this.DeviceType;
                            break;
                        case 65822:
                            retObject = this.AmpDSPVersion;
                            break;
                        case 65823:
                            retObject = this.DeviceVersion;
                            break;
                        case 65824:
                            retObject = this.FpgaVersion;
                            break;
                        case 65825:
                            retObject = this.HostDSPVersion;
                            break;
                        case 65826:
                            retObject = this.SatDSPVersion;
                            break;
                        case 65827:
                            retObject = this.TelcoDSPVersion;
                            break;
                        case 65864:
                            retObject = this.DanteCustEvtListenPort;
                            break;
                        case 65865:
                            retObject = this.DanteCustEvtDestinationPort;
                            break;
                        case 65866:
                            retObject = this.DanteCustEvtMulticastIPAddress;
                            break;
                        case 65871:
                            retObject = this.VirtualDID;
                            break;
                        case 65917:
                            retObject = this.DanteChannelCount;
                            break;
                        // An unmatched key leaves retObject null.
                        default:
                            break;
                    }
                }
                else
                {
                    // The type tests are independent ifs, and at most one can match a given
                    // object. A located object of any other type leaves the result null.
                    if (objectFound is CEthernetValues)
                    {
                        retObject = ((CEthernetValues)objectFound).GetValue(locationid, propertyid);
                    }
                    if (objectFound is CSerialPort)
                    {
                        retObject = ((CSerialPort)objectFound).GetValue(locationid, propertyid);
                    }
                    if (objectFound is CDanteCardInfo)
                    {
                        retObject = ((CDanteCardInfo)objectFound).GetValue(locationid, propertyid);
                    }
                }
            }
            return retObject;
        }

        /// <summary>
        /// Sets the property with the given property key at the object specified by the given locationid with the value passed in.
        /// </summary>
        /// <param name="locationid">The object's location identifier.</param>
        /// <param name="propertyid">The property key which identifies the property to set.</param>
        /// <param name="value">The value to set for the property at the object's location.</param>
        /// <returns>True if the object was found and the value handed to it, otherwise returns false.</returns>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            // Works like GetValue, but converts value to the property's type with Convert and
            // assigns it through the setter. Conversion failures are not caught here and reach the
            // caller. Examples are a FormatException for non-numeric text and an OverflowException
            // for 300 converted to a byte.
            bool success = false;
            object objectFound = GetLocalObject(locationid);
            if (objectFound != null)
            {
                if (objectFound is CGRDevice)
                {
                    // After conversion the setter's clamps still apply: a CountryCode of 0
                    // converts to byte 0 and is then stored as 1.
                    switch (propertyid)
                    {
                        case 0:
                            this.Name = Convert.ToString(value);
                            break;
                        case 108:
                            this.SerialNumber = Convert.ToString(value);
                            break;
                        case 111:
                            this.CountryCode = Convert.ToByte(value);
                            break;
                        case 112:
                            this.ErrorLogMask = Convert.ToUInt32(value);
                            break;
                        case 118:
                            this.MacAddress = Convert.ToString(value);
                            break;
                        case 143:
                            this.ObjectID = Convert.ToUInt32(value);
                            break;
                        case 153:
                            this.Index = Convert.ToByte(value);
                            break;
                        case 154:
                            this.ID = Convert.ToUInt32(value);
                            break;
                        case 168:
                            this.Redundant = Convert.ToByte(value);
                            break;
                        case 177:
                            this.SafetyMute = Convert.ToByte(value);
                            break;
                        case 185:
                            this.ExpansionCardType = Convert.ToByte(value);
                            break;
                        case 65659:
                            this.TelnetEnable = Convert.ToByte(value);
                            break;
                        case 65661:
                            this.TelnetPort = Convert.ToInt32(value);
                            break;
                        case 65662:
                            // IPMask is cast rather than converted, so value must already be a
                            // string array. The setter's ArgumentOutOfRangeException for a bad
                            // entry also propagates.
                            this.IPMask = (string[])value;
                            break;
                        case 65663:
                            this.DeviceID = Convert.ToUInt32(value);
                            break;
                        case 65664:
                            this.DeviceType = Convert.ToUInt16(value);
                            break;
                        case 65822:
                            this.AmpDSPVersion = Convert.ToString(value);
                            break;
                        case 65823:
                            this.DeviceVersion = Convert.ToString(value);
                            break;
                        case 65824:
                            this.FpgaVersion = Convert.ToString(value);
                            break;
                        case 65825:
                            this.HostDSPVersion = Convert.ToString(value);
                            break;
                        case 65826:
                            this.SatDSPVersion = Convert.ToString(value);
                            break;
                        case 65827:
                            this.TelcoDSPVersion = Convert.ToString(value);
                            break;
                        case 65864:
                            this.DanteCustEvtListenPort = Convert.ToUInt16(value);
                            break;
                        case 65865:
                            this.DanteCustEvtDestinationPort = Convert.ToUInt16(value);
                            break;
                        case 65866:
                            this.DanteCustEvtMulticastIPAddress = Convert.ToString(value);
                            break;
                        case 65871:
                            this.VirtualDID = Convert.ToString(value);
                            break;
                        case 65917:
                            this.DanteChannelCount = Convert.ToUInt16(value);
                            break;
                        // An unmatched key changes nothing but is still reported as success below.
                        default:
                            break;
                    }
                    // success becomes true once this device is found, whether or not the key
                    // matched a case or the setter accepted the value.
                    success = true;
                }
                else
                {
                    // For a child, the result is whatever that child's SetValue reports.
                    if (objectFound is CEthernetValues)
                    {
                        success = ((CEthernetValues)objectFound).SetValue(locationid, propertyid, value);
                    }
                    if (objectFound is CSerialPort)
                    {
                        success = ((CSerialPort)objectFound).SetValue(locationid, propertyid, value);
                    }
                    if (objectFound is CDanteCardInfo)
                    {
                        success = ((CDanteCardInfo)objectFound).SetValue(locationid, propertyid, value);
                    }
                }
            }
            return success;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="name"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidName(string name)
        {
            // Accepts any non-null string of up to 256 characters, the empty string included. A
            // null fails the first test before Length is read.
            bool retValue = true;
            if (!(name != null && name.Length >= 0) || name.Length > 256)
            {
                retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="serialnumber"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidSerialNumber(string serialnumber)
        {
            // Same rule with a limit of 20: 20 characters pass and 21 fail.
            bool retValue = true;
            if (!(serialnumber != null && serialnumber.Length >= 0) || serialnumber.Length > 20)
            {
                retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="countrycode"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidCountryCode(byte countrycode)
        {
            // Accepts 1 to 16, so 0 and 17 to 255 are rejected. With an increment of 1, every
            // value inside the range passes the step test.
            bool retValue = true;
            if (countrycode < 1 || countrycode > 16)
            {
                retValue = false;
            }
            else
            {
                if (((countrycode - 1) % 1) != 0 && countrycode != 16)
                    retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="errorlogmask"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidErrorLogMask(uint errorlogmask)
        {
            // Accepts 0 to 4294967000, so values from 4294967001 up to uint.MaxValue are rejected.
            // With a step of 1, every value in range passes the step test.
            bool retValue = true;
            if (errorlogmask < 0 || errorlogmask > 4294967000)
            {
                retValue = false;
            }
            else
            {
                if (((errorlogmask - 0) % 1) != 0 && errorlogmask != 4294967000)
                    retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="macaddress"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidMacAddress(string macaddress)
        {
            // Only null and a length over 20 fail; no MAC syntax is checked.
            bool retValue = true;
            if (!(macaddress != null && macaddress.Length >= 0) || macaddress.Length > 20)
            {
                retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="objectid"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidObjectID(uint objectid)
        {
            // Same bounds as IsValidErrorLogMask: 0 to 4294967000.
            bool retValue = true;
            if (objectid < 0 || objectid > 4294967000)
            {
                retValue = false;
            }
            else
            {
                if (((objectid - 0) % 1) != 0 && objectid != 4294967000)
                    retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="index"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidIndex(byte index)
        {
            // Every byte lies in 0 to 255, so this accepts any Index.
            bool retValue = true;
            if (index < 0 || index > 255)
            {
                retValue = false;
            }
            else
            {
                if (((index - 0) % 1) != 0 && index != 255)
                    retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidID(uint id)
        {
            // ID shares the 0 to 4294967000 bounds of the other uint identifiers.
            bool retValue = true;
            if (id < 0 || id > 4294967000)
            {
                retValue = false;
            }
            else
            {
                if (((id - 0) % 1) != 0 && id != 4294967000)
                    retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="redundant"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidRedundant(byte redundant)
        {
            // Accepts only 0 and 1.
            bool retValue = true;
            if (redundant < 0 || redundant > 1)
            {
                retValue = false;
            }
            else
            {
                if (((redundant - 0) % 1) != 0 && redundant != 1)
                    retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="safetymute"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidSafetyMute(byte safetymute)
        {
            // Accepts only 0 and 1, like IsValidRedundant.
            bool retValue = true;
            if (safetymute < 0 || safetymute > 1)
            {
                retValue = false;
            }
            else
            {
                if (((safetymute - 0) % 1) != 0 && safetymute != 1)
                    retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="expansioncardtype"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidExpansionCardType(byte expansioncardtype)
        {
            // Any byte passes.
            bool retValue = true;
            if (expansioncardtype < 0 || expansioncardtype > 255)
            {
                retValue = false;
            }
            else
            {
                if (((expansioncardtype - 0) % 1) != 0 && expansioncardtype != 255)
                    retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="telnetenable"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidTelnetEnable(byte telnetenable)
        {
            // Accepts 0, 1 and 2. The setter treats 2 as a toggle request, and IsValid also
            // accepts 2 when it checks the stored value.
            bool retValue = true;
            if (telnetenable < 0 || telnetenable > 2)
            {
                retValue = false;
            }
            else
            {
                if (((telnetenable - 0) % 1) != 0 && telnetenable != 2)
                    retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="telnetport"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidTelnetPort(int telnetport)
        {
            // Accepts 0 to 65535; negative numbers and values of 65536 or more fail.
            bool retValue = true;
            if (telnetport < 0 || telnetport > 65535)
            {
                retValue = false;
            }
            else
            {
                if (((telnetport - 0) % 1) != 0 && telnetport != 65535)
                    retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="ipmask"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidIPMask(string ipmask)
        {
            // Only null and a length over 20 fail; no address syntax is checked.
            bool retValue = true;
            if (!(ipmask != null && ipmask.Length >= 0) || ipmask.Length > 20)
            {
                retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="deviceid"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidDeviceID(uint deviceid)
        {
            // Same 0 to 4294967000 bounds as IsValidID.
            bool retValue = true;
            if (deviceid < 0 || deviceid > 4294967000)
            {
                retValue = false;
            }
            else
            {
                if (((deviceid - 0) % 1) != 0 && deviceid != 4294967000)
                    retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="devicetype"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidDeviceType(ushort devicetype)
        {
            // Every ushort lies within 0 to 65535, so any DeviceType passes.
            bool retValue = true;
            if (devicetype < 0 || devicetype > 65535)
            {
                retValue = false;
            }
            else
            {
                if (((devicetype - 0) % 1) != 0 && devicetype != 65535)
                    retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="ampdspversion"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidAmpDSPVersion(string ampdspversion)
        {
            // Null fails, and so does any string over 20 characters; the same rule holds for the
            // other version strings below.
            bool retValue = true;
            if (!(ampdspversion != null && ampdspversion.Length >= 0) || ampdspversion.Length > 20)
            {
                retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="deviceversion"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidDeviceVersion(string deviceversion)
        {
            // The 20-character limit applies to DeviceVersion as well.
            bool retValue = true;
            if (!(deviceversion != null && deviceversion.Length >= 0) || deviceversion.Length > 20)
            {
                retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="fpgaversion"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidFpgaVersion(string fpgaversion)
        {
            bool retValue = true;
            if (!(fpgaversion != null && fpgaversion.Length >= 0) || fpgaversion.Length > 20)
            {
                retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="hostdspversion"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidHostDSPVersion(string hostdspversion)
        {
            bool retValue = true;
            if (!(hostdspversion != null && hostdspversion.Length >= 0) || hostdspversion.Length > 20)
            {
                retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="satdspversion"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidSatDSPVersion(string satdspversion)
        {
            bool retValue = true;
            if (!(satdspversion != null && satdspversion.Length >= 0) || satdspversion.Length > 20)
            {
                retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="telcodspversion"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidTelcoDSPVersion(string telcodspversion)
        {
            bool retValue = true;
            if (!(telcodspversion != null && telcodspversion.Length >= 0) || telcodspversion.Length > 20)
            {
                retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="dantecustevtlistenport"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidDanteCustEvtListenPort(ushort dantecustevtlistenport)
        {
            // Any ushort passes, since the range spans the whole type.
            bool retValue = true;
            if (dantecustevtlistenport < 0 || dantecustevtlistenport > 65535)
            {
                retValue = false;
            }
            else
            {
                if (((dantecustevtlistenport - 0) % 1) != 0 && dantecustevtlistenport != 65535)
                    retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="dantecustevtdestinationport"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidDanteCustEvtDestinationPort(ushort dantecustevtdestinationport)
        {
            // Any ushort passes, as for the listen port.
            bool retValue = true;
            if (dantecustevtdestinationport < 0 || dantecustevtdestinationport > 65535)
            {
                retValue = false;
            }
            else
            {
                if (((dantecustevtdestinationport - 0) % 1) != 0 && dantecustevtdestinationport != 65535)
                    retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="dantecustevtmulticastipaddress"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidDanteCustEvtMulticastIPAddress(string dantecustevtmulticastipaddress)
        {
            // Only null and a length over 20 fail.
            bool retValue = true;
            if (!(dantecustevtmulticastipaddress != null && dantecustevtmulticastipaddress.Length >= 0) || dantecustevtmulticastipaddress.Length > 20)
            {
                retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="virtualdid"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidVirtualDID(string virtualdid)
        {
            // Limit 11: an 11-character string passes and a 12-character one fails.
            bool retValue = true;
            if (!(virtualdid != null && virtualdid.Length >= 0) || virtualdid.Length > 11)
            {
                retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function.  
        /// </summary>
        /// <param name="dantechannelcount"></param>
        /// <returns>Returns true if valid, otherwise returns false.</returns>
        protected bool IsValidDanteChannelCount(ushort dantechannelcount)
        {
            // Any ushort passes.
            bool retValue = true;
            if (dantechannelcount < 0 || dantechannelcount > 65535)
            {
                retValue = false;
            }
            else
            {
                if (((dantechannelcount - 0) % 1) != 0 && dantechannelcount != 65535)
                    retValue = false;
            }
            return retValue;
        }

        /// <summary>
        /// CGRDevice validation function for the object.
        /// </summary>
        /// <param name="other">The CEthernetValues object with the values to compare.</param>
        /// <returns>True if all the values for the objects are equal otherwise returns false.</returns>
        public bool EthernetValuesObjectEquals(CEthernetValues other)
        {
            // Delegates to CEthernetValues.Equals on this device's child, so the result follows
            // that class's equality rules.
            bool retValue = true;
            retValue = _EthernetValuesObject.Equals(other);
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function for the object.
        /// </summary>
        /// <param name="other">The CLocationID object with the values to compare.</param>
        /// <returns>True if all the values for the objects are equal otherwise returns false.</returns>
        public bool LocationIDEquals(CLocationID other)
        {
            // Delegates to CLocationID.Equals on this device's location object.
            bool retValue = true;
            retValue = _LocationID.Equals(other);
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function for the object.
        /// </summary>
        /// <param name="other">The CSerialPort object with the values to compare.</param>
        /// <returns>True if all the values for the objects are equal otherwise returns false.</returns>
        public bool SerialPortEquals(CSerialPort other)
        {
            // Delegates to CSerialPort.Equals on this device's serial-port child.
            bool retValue = true;
            retValue = _SerialPort.Equals(other);
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function for the object.
        /// </summary>
        /// <param name="other">The CDanteCardInfo object with the values to compare.</param>
        /// <returns>True if all the values for the objects are equal otherwise returns false.</returns>
        public bool DanteCardInfoEquals(CDanteCardInfo[] other)
        {
            // Compares slot by slot for as many entries as other holds and stops at the first
            // mismatch. An empty array returns true. Because this device's array has two slots,
            // other must have at most two entries; with one entry, only slot 0 is compared.
            bool retValue = true;
            for (int i = 0; i < other.Length; ++i)
            {
                retValue = _DanteCardInfo[i].Equals(other[i]);
                if (!retValue)
                    break;
            }
            return retValue;
        }
        /// <summary>
        /// CGRDevice validation function for the object.
        /// </summary>
        /// <param name="other">The CRedundantDevInfo object with the values to compare.</param>
        /// <returns>True if all the values for the objects are equal otherwise returns false.</returns>
        public bool RedundantDevInfoEquals(CRedundantDevInfo other)
        {
            // Delegates to CRedundantDevInfo.Equals on this device's redundancy child.
            bool retValue = true;
            retValue = _RedundantDevInfo.Equals(other);
            return retValue;
        }

        /// <summary>
        /// Gets a child object specified by the given locationid
        /// </summary>
        /// <param name="locationid">The object's location identifier.</param>
        /// <returns>The object if found.</returns>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            // Children are tried in a fixed order: Ethernet values, serial port, then card 0 and
            // card 1. The first non-null answer wins. LocationID and RedundantDevInfo are not
            // searched, so paths below them resolve to null.
            object objectFound = null;
            if (objectFound == null)
                objectFound = _EthernetValuesObject.GetLocalObject(locationid);
            if (objectFound == null)
                objectFound = _SerialPort.GetLocalObject(locationid);
            if (objectFound == null)
            {
                // The loop runs over both card slots and stops at the first card that recognizes
                // the path.
                for (int i = 0; i < _DanteCardInfo.Length; ++i)
                {
                    objectFound = _DanteCardInfo[i].GetLocalObject(locationid);
                    if (objectFound != null)
                        break;
                }
            }
            return objectFound;
        }

        /// <summary>
        /// Sets the value into a child node specified by the locationid.
        /// </summary>
        /// <param name="locationid">The object's location identifier.</param>
        /// <param name="obj">The new value to set into the object.</param>
        /// <returns>True if successful, otherwise returns false.</returns>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            // Mirrors GetLocalObjectFromChild: each child gets the request in the same order until
            // one reports success, and if none does the result is false.
            bool success = false;
            if (!success)
                success = _EthernetValuesObject.SetLocalObject(locationid, obj);
            if (!success)
                success = _SerialPort.SetLocalObject(locationid, obj);
            if (!success)
            {
                for (int i = 0; i < _DanteCardInfo.Length; ++i)
                {
                    success = _DanteCardInfo[i].SetLocalObject(locationid, obj);
                    if (success)
                        break;
                }
            }
            return success;
        }

        /// <summary>
        /// Event to notify when property has changed.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Event to notify when property is set.
        /// </summary>
        /// <param name="name">The name of the object that has changed.</param>
        protected virtual void OnPropertyChanged(string name)
        {
            // Raises the event only when a handler is attached and SetPayloadData has not muted
            // notifications. The name passed is the string each setter supplies, or "GRDevice"
            // after a muted payload load.
            if (PropertyChanged != null && _SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Internal structure representing all of data required for this object.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        struct SGRDevice
        {
            /// <summary>
            /// Fields appear in the same order as the payload body written by GetPayloadData and
            /// read by SetPayloadData. The StructLayout attribute affects only marshalling; the
            /// payload methods write each field by hand and do not depend on it.
            /// </summary>
            public string Name;
            public string SerialNumber;
            public byte CountryCode;
            public uint ErrorLogMask;
            public string MacAddress;
            public uint ObjectID;
            public byte Index;
            public uint ID;
            public byte Redundant;
            public byte SafetyMute;
            public byte ExpansionCardType;
            public byte TelnetEnable;
            public int TelnetPort;
            /// <summary>
            /// IPMask is an array reference inside the struct. The class either replaces this array
            /// or writes into it, and copies of the struct would share the same array.
            /// </summary>
            public string[] IPMask;
            public uint DeviceID;
            public ushort DeviceType;
            public string AmpDSPVersion;
            public string DeviceVersion;
            public string FpgaVersion;
            public string HostDSPVersion;
            public string SatDSPVersion;
            public string TelcoDSPVersion;
            public ushort DanteCustEvtListenPort;
            public ushort DanteCustEvtDestinationPort;
            public string DanteCustEvtMulticastIPAddress;
            public string VirtualDID;
            public ushort DanteChannelCount;
        }
    }
}
