using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;
using RmrProtocol_V2;

namespace IxteLix
{
	/// <summary>
	/// CVTableDevice contains the data for a the virtual table object.
	/// </summary>
	public class CVTableDevice : IVTableDevice, INotifyPropertyChanged
	{
		#region Protected Member Variables
		/// <summary>
		/// Backing store for the scalar fields. The declaration order matches the order
		/// GetPayloadData writes and SetPayloadData reads, so keep all three in step.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SVTableDevice
		{
			public System.String Name;
            public System.String IPAddress;
			public System.String SerialNumber;
			public System.String MacAddress;
			public System.Byte GLinkOrder;
			public System.UInt16 DeviceType;
			public System.Byte NumberBeamFormers;
			public System.Byte NumberCobraNets;
			public System.Byte NumberAVBs;
            public System.String VirtualDID;
        }

		private SVTableDevice _VTableDevice = new SVTableDevice();
		/// <summary>
		/// Created at field initialisation so that SetDefaultValues, run from the constructor, can
		/// call into it.
		/// </summary>
		private CIDNode _IDNode = new CIDNode();
		/// <summary>
		/// Holds two slots. The constructor fills both, and serialisation, Equals and SetValues
		/// address indices 0 and 1 directly.
		/// </summary>
		private CDanteCardInfo[] _DanteCardInfo = new CDanteCardInfo[2];
        /// <summary>
        /// Cleared only inside SetPayloadData when the caller asks for no notifications.
        /// OnPropertyChanged raises nothing while it is false.
        /// </summary>
        private bool _SendNotification = true;
		#endregion

		#region Public Methods

        #region Constructors
		/// <summary>
		/// Constructs the CVTableDevice object.
		/// </summary>
		public CVTableDevice() : base()
		{
			_VTableDevice.Name			= string.Empty;
			_VTableDevice.IPAddress			= string.Empty;
			_VTableDevice.SerialNumber			= string.Empty;
			_VTableDevice.MacAddress			= string.Empty;
			_VTableDevice.VirtualDID = string.Empty;
			// Both cards must exist before SetDefaultValues runs, since it resets them and then
			// assigns their IDs.
			_DanteCardInfo[0] = new CDanteCardInfo();
			_DanteCardInfo[1] = new CDanteCardInfo();

			// SetDefaultValues is virtual, so an override in a derived class runs here, before
			// that class's own constructor body.
			SetDefaultValues();
		}

		/// <summary>
		/// Constructs the CVTableDevice object.
		/// </summary>
		/// <param name="vtabledevice">The CVTableDevice object to be copied from.</param>
		public CVTableDevice(CVTableDevice vtabledevice) : this()
		{
			// this() has already applied defaults; SetValues then overwrites every field from
			// vtabledevice, which must not be null.
			SetValues(vtabledevice);
		}

		/// <summary>
		/// Constructs the CVTableDevice object from the version 2 object.
		/// </summary>
		/// <param name="obj">The version 2 CVTableDevice object to be copied from.</param>
		public CVTableDevice(RmrProtocol_V2.CVTableDevice obj) : this()
		{
			// Every value below goes through the property setters, so each is checked and clamped,
			// and a value that fails its check keeps the default set by this(). In effect
			// obj.DanteCardInfo must have exactly two entries: the setter keeps a length of two,
			// and the loop then reads that many entries from obj.
			DanteCardInfo = new CDanteCardInfo[obj.DanteCardInfo.Length];
			for(int i=0; i < DanteCardInfo.Length; i++)
			{
				DanteCardInfo[i] = new CDanteCardInfo(obj.DanteCardInfo[i]);
			}
			IDNode = new CIDNode(obj.IDNode);
			DeviceType = obj.DeviceType;
			GLinkOrder = obj.GLinkOrder;
			IPAddress = obj.IPAddress;
			MacAddress = obj.MacAddress;
			Name = obj.Name;
			NumberAVBs = obj.NumberAVBs;
			NumberBeamFormers = obj.NumberBeamFormers;
			NumberCobraNets = obj.NumberCobraNets;
			SerialNumber = obj.SerialNumber;
			VirtualDID = obj.VirtualDID;
		}

		/// <summary>
		/// Constructs the CVTableDevice object from the version 1 object.
		/// </summary>
		/// <param name="obj">The version 1 CVTableDevice object to be copied from.</param>
		public CVTableDevice(RmrProtocol.CVTableDevice obj) : this()
		{
			// Only the fields the version 1 object carries are copied. SerialNumber, VirtualDID
			// and both Dante cards keep their defaults from this(). Values pass through the
			// setters and are checked there.
			IDNode = new CIDNode(obj.IDNode);
			DeviceType = obj.DeviceType;
			GLinkOrder = obj.GLinkOrder;
			IPAddress = obj.IPAddress;
			MacAddress = obj.MacAddress;
			Name = obj.Name;
			NumberAVBs = obj.NumberAVBs;
			NumberBeamFormers = obj.NumberBeamFormers;
			NumberCobraNets = obj.NumberCobraNets;
		}
		#endregion Constructors

        #region Destructor
        /// <summary>
        /// Destructs the CVTableDevice object.
        /// </summary>
        ~CVTableDevice()
		{
        }
        #endregion Destructor

        #region Properties
		
		/// <summary>
		/// Name is the user defined name that will be given to an object.
		/// </summary>
		public System.String Name
		{
			get
			{
				return _VTableDevice.Name;
			}
			set
			{
				// A value that fails IsValidName, including null or a string over 256 characters,
				// is ignored without an exception or a notification.
				System.String data = value;
				if(IsValidName(data))
				{
					_VTableDevice.Name = data;
					// PropertyChanged is raised on every accepted assignment, even when the value
					// is unchanged.
					OnPropertyChanged("Name");
				}
			}
		}

		/// <summary>
		/// The format will be 192.169.0.101.
		/// </summary>
		public System.String IPAddress
		{
			get
			{
				return _VTableDevice.IPAddress;
			}
			set
			{
				System.String data = value;
				// Only null and length are checked, with up to 20 characters accepted; anything
				// else is ignored silently.
				if(IsValidIPAddress(data))
				{
					_VTableDevice.IPAddress = data;
					OnPropertyChanged("IPAddress");
				}
			}
		}

		/// <summary>
		/// SerialNumber returns the serial number of the object.
		/// </summary>
		public System.String SerialNumber
		{
			get
			{
				return _VTableDevice.SerialNumber;
			}
			set
			{
				System.String data = value;
				// Null or more than 20 characters is ignored silently.
				if(IsValidSerialNumber(data))
				{
					_VTableDevice.SerialNumber = data;
					OnPropertyChanged("SerialNumber");
				}
			}
		}

		/// <summary>
		/// MacAddress will hold the Mac address of the ethernet port of the device.
		/// </summary>
		public System.String MacAddress
		{
			get
			{
				return _VTableDevice.MacAddress;
			}
			set
			{
				System.String data = value;
				// Null or more than 20 characters is ignored silently.
				if(IsValidMacAddress(data))
				{
					_VTableDevice.MacAddress = data;
					OnPropertyChanged("MacAddress");
				}
			}
		}

		/// <summary>
		/// GLinkOrder is the order of a VTable device in which it appears in a system stack.
		/// </summary>
		public System.Byte GLinkOrder
		{
			get
			{
				return _VTableDevice.GLinkOrder;
			}
			set
			{
				System.Byte data = value;
				if(data > 255) data = 255;
				// 0 is raised to 1, the lowest valid order, so the check that follows always
				// passes.
				if(data < 1) data = 1;
				if(IsValidGLinkOrder(data))
				{
					_VTableDevice.GLinkOrder = data;
					OnPropertyChanged("GLinkOrder");
				}
			}
		}

		/// <summary>
		/// Enumeration
		/// </summary>
		public System.UInt16 DeviceType
		{
			get
			{
				return _VTableDevice.DeviceType;
			}
			set
			{
				System.UInt16 data = value;
				if(data > 65535) data = 65535;
				if(data < 0) data = 0;
				if(IsValidDeviceType(data))
				{
					_VTableDevice.DeviceType = data;
					OnPropertyChanged("DeviceType");
				}
			}
		}

		/// <summary>
		/// NumberBeamFormers is the number of BeamForming Microphones connected to this device.
		/// </summary>
		public System.Byte NumberBeamFormers
		{
			get
			{
				return _VTableDevice.NumberBeamFormers;
			}
			set
			{
				System.Byte data = value;
				// Counts above 6 are clamped to 6, for example 9 is stored as 6, so an oversized
				// value is never dropped here.
				if(data > 6) data = 6;
				if(data < 0) data = 0;
				if(IsValidNumberBeamFormers(data))
				{
					_VTableDevice.NumberBeamFormers = data;
					OnPropertyChanged("NumberBeamFormers");
				}
			}
		}

		/// <summary>
		/// NumberCobraNets is the number of CobraNet breakout boxes connected to this device.
		/// </summary>
		public System.Byte NumberCobraNets
		{
			get
			{
				return _VTableDevice.NumberCobraNets;
			}
			set
			{
				System.Byte data = value;
				// Same clamp as NumberBeamFormers: above 6 becomes 6.
				if(data > 6) data = 6;
				if(data < 0) data = 0;
				if(IsValidNumberCobraNets(data))
				{
					_VTableDevice.NumberCobraNets = data;
					OnPropertyChanged("NumberCobraNets");
				}
			}
		}

		/// <summary>
		/// NumberAVBs is the number of AVB breakout boxes connected to this device.
		/// </summary>
		public System.Byte NumberAVBs
		{
			get
			{
				return _VTableDevice.NumberAVBs;
			}
			set
			{
				System.Byte data = value;
				// Same clamp as NumberBeamFormers: above 6 becomes 6.
				if(data > 6) data = 6;
				if(data < 0) data = 0;
				if(IsValidNumberAVBs(data))
				{
					_VTableDevice.NumberAVBs = data;
					OnPropertyChanged("NumberAVBs");
				}
			}
		}
		/// <summary>
		/// VirtualDID is the ID that is set so the discovery can show this value.
		/// </summary>
		public System.String VirtualDID
		{
			get
			{
				return _VTableDevice.VirtualDID;
			}
			set
			{
				System.String data = value;
				// Null or more than 11 characters is ignored silently.
				if(IsValidVirtualDID(data))
				{
					_VTableDevice.VirtualDID = data;
					OnPropertyChanged("VirtualDID");
				}
			}
		}
		/// <summary>
		/// Holds the id unit information for the table device so the ids don't conflict.
		/// </summary>
		public CIDNode IDNode
		{
			get
			{
				return _IDNode;
			}
			set
			{
				// Stores the instance given, without copying or checking it. A null here would
				// make SetDefaultValues, Equals and the payload methods throw.
				_IDNode = value;
			}
		}

		/// <summary>
		/// Holds the information about the table dante devices.
		/// </summary>
		public CDanteCardInfo[] DanteCardInfo
		{
			get
			{
				// Returns the internal array itself, so element assignments through it, as
				// SetValues does, change this object directly.
				return _DanteCardInfo;
			}
			set
			{
				// The new array keeps the current length, two after construction. Value must not
				// be longer, and a shorter value leaves the remaining slots null. The card objects
				// are shared with value, not copied.
				_DanteCardInfo = new CDanteCardInfo[_DanteCardInfo.Length];
				value.CopyTo(_DanteCardInfo, 0);
			}
		}

		/// <summary>
		/// Returns the specified Dante Card by index.
		/// </summary>
		/// <param name="index">The index of the card to get.</param>
		/// <returns>Returns a CDanteCardInfo class if the index is valid, or null if it is not valid.</returns>
		public CDanteCardInfo GetDanteCardInfo(uint index)
		{
			CDanteCardInfo danteCard = null;
			
			// An out-of-range index yields null rather than an exception.
			if((index >= 0) && (index < _DanteCardInfo.Length))
			{
				danteCard = _DanteCardInfo[index];
			}

			return danteCard;
		}

		/// <summary>
		/// Sets the specified Dante Card by index.
		/// </summary>
		/// <param name="index">The index of the card to set.</param>
		/// <param name="dantecardinfo">The dante card info.</param>
		public bool SetDanteCardInfo(uint index, CDanteCardInfo dantecardinfo)
		{
			bool success = false;
			
			if((index >= 0) && (index < _DanteCardInfo.Length))
			{
				// The instance is stored as given, and null is accepted. SetDefaultValues
				// recreates a null slot. An index past the array returns false and changes
				// nothing.
				_DanteCardInfo[index] = dantecardinfo;
				success = true;
			}

			return success;
		}
		#endregion Properties

		#region Name Property Constraints
		/// <summary>
		/// The maximum value for the parameter.
		/// </summary>
		static public uint Name_Max
		{
			get
			{
				// Used by IsValidName as a maximum length in characters, not as a numeric value.
				return 256;
			}
		}
		
		/// <summary>
		/// The minimum value for the parameter.
		/// </summary>
		static public uint Name_Min
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// The default value for the parameter.
		/// </summary>
		static public uint Name_Default
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// The smallest increment that the parameter can be set to.
		/// </summary>
		static public uint Name_Increment
		{
			get
			{
				return 1;
			}
		}
		
		/// <summary>
		/// The number of decimals that this parameter can have.
		/// </summary>
		static public byte Name_Precision
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// Determines if the parameter is channged through software, for example RSSI will be read only.
		/// </summary>
		static public bool Name_ReadOnly
		{
			get
			{
				return false;
			}
		}
		
		/// <summary>
		/// The array size of this parameter.
		/// </summary>
		static public uint Name_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		
		/// <summary>
		/// A string that can be used to describe this parameter.
		/// </summary>
		static public string Name_Description
		{
			get
			{
				return "Name is the user defined name that will be given to an object.";
			}
		}
		
		/// <summary>
		/// The property ID.
		/// </summary>
		static public uint Name_PropertyID
		{
			get
			{
				return 0;
			}
		}
		#endregion Name Property Constraints
		#region IPAddress Property Constraints
		/// <summary>
		/// The maximum value for the parameter.
		/// </summary>
		static public uint IPAddress_Max
		{
			get
			{
				// Maximum length in characters checked by IsValidIPAddress.
				return 20;
			}
		}
		
		/// <summary>
		/// The minimum value for the parameter.
		/// </summary>
		static public uint IPAddress_Min
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// The default value for the parameter.
		/// </summary>
		static public uint IPAddress_Default
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// The smallest increment that the parameter can be set to.
		/// </summary>
		static public uint IPAddress_Increment
		{
			get
			{
				return 1;
			}
		}
		
		/// <summary>
		/// The number of decimals that this parameter can have.
		/// </summary>
		static public byte IPAddress_Precision
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// Determines if the parameter is channged through software, for example RSSI will be read only.
		/// </summary>
		static public bool IPAddress_ReadOnly
		{
			get
			{
				return false;
			}
		}
		
		/// <summary>
		/// The array size of this parameter.
		/// </summary>
		static public uint IPAddress_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		
		/// <summary>
		/// A string that can be used to describe this parameter.
		/// </summary>
		static public string IPAddress_Description
		{
			get
			{
				return "The format will be 192.169.0.101.";
			}
		}
		
		/// <summary>
		/// The property ID.
		/// </summary>
		static public uint IPAddress_PropertyID
		{
			get
			{
				return 36;
			}
		}
		#endregion IPAddress Property Constraints
		#region SerialNumber Property Constraints
		/// <summary>
		/// The maximum value for the parameter.
		/// </summary>
		static public uint SerialNumber_Max
		{
			get
			{
				// Maximum length in characters checked by IsValidSerialNumber.
				return 20;
			}
		}
		
		/// <summary>
		/// The minimum value for the parameter.
		/// </summary>
		static public uint SerialNumber_Min
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// The default value for the parameter.
		/// </summary>
		static public uint SerialNumber_Default
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// The smallest increment that the parameter can be set to.
		/// </summary>
		static public uint SerialNumber_Increment
		{
			get
			{
				return 1;
			}
		}
		
		/// <summary>
		/// The number of decimals that this parameter can have.
		/// </summary>
		static public byte SerialNumber_Precision
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// Determines if the parameter is channged through software, for example RSSI will be read only.
		/// </summary>
		static public bool SerialNumber_ReadOnly
		{
			get
			{
				return true;
			}
		}
		
		/// <summary>
		/// The array size of this parameter.
		/// </summary>
		static public uint SerialNumber_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		
		/// <summary>
		/// A string that can be used to describe this parameter.
		/// </summary>
		static public string SerialNumber_Description
		{
			get
			{
				return "SerialNumber returns the serial number of the object.";
			}
		}
		
		/// <summary>
		/// The property ID.
		/// </summary>
		static public uint SerialNumber_PropertyID
		{
			get
			{
				return 108;
			}
		}
		#endregion SerialNumber Property Constraints
		#region MacAddress Property Constraints
		/// <summary>
		/// The maximum value for the parameter.
		/// </summary>
		static public uint MacAddress_Max
		{
			get
			{
				// Maximum length in characters checked by IsValidMacAddress.
				return 20;
			}
		}
		
		/// <summary>
		/// The minimum value for the parameter.
		/// </summary>
		static public uint MacAddress_Min
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// The default value for the parameter.
		/// </summary>
		static public uint MacAddress_Default
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// The smallest increment that the parameter can be set to.
		/// </summary>
		static public uint MacAddress_Increment
		{
			get
			{
				return 1;
			}
		}
		
		/// <summary>
		/// The number of decimals that this parameter can have.
		/// </summary>
		static public byte MacAddress_Precision
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// Determines if the parameter is channged through software, for example RSSI will be read only.
		/// </summary>
		static public bool MacAddress_ReadOnly
		{
			get
			{
				return false;
			}
		}
		
		/// <summary>
		/// The array size of this parameter.
		/// </summary>
		static public uint MacAddress_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		
		/// <summary>
		/// A string that can be used to describe this parameter.
		/// </summary>
		static public string MacAddress_Description
		{
			get
			{
				return "MacAddress will hold the Mac address of the ethernet port of the device.";
			}
		}
		
		/// <summary>
		/// The property ID.
		/// </summary>
		static public uint MacAddress_PropertyID
		{
			get
			{
				return 118;
			}
		}
		#endregion MacAddress Property Constraints
		#region GLinkOrder Property Constraints
		/// <summary>
		/// The maximum value for the parameter.
		/// </summary>
		static public byte GLinkOrder_Max
		{
			get
			{
				return 255;
			}
		}
		
		/// <summary>
		/// The minimum value for the parameter.
		/// </summary>
		static public byte GLinkOrder_Min
		{
			get
			{
				// Matches the setter, which raises 0 to this value.
				return 1;
			}
		}
		/// <summary>
		/// The default value for the parameter.
		/// </summary>
		static public byte GLinkOrder_Default
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// The smallest increment that the parameter can be set to.
		/// </summary>
		static public byte GLinkOrder_Increment
		{
			get
			{
				return 1;
			}
		}
		
		/// <summary>
		/// The number of decimals that this parameter can have.
		/// </summary>
		static public byte GLinkOrder_Precision
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// Determines if the parameter is channged through software, for example RSSI will be read only.
		/// </summary>
		static public bool GLinkOrder_ReadOnly
		{
			get
			{
				return false;
			}
		}
		
		/// <summary>
		/// The array size of this parameter.
		/// </summary>
		static public uint GLinkOrder_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		
		/// <summary>
		/// A string that can be used to describe this parameter.
		/// </summary>
		static public string GLinkOrder_Description
		{
			get
			{
				return "GLinkOrder is the order of a VTable device in which it appears in a system stack.";
			}
		}
		
		/// <summary>
		/// The property ID.
		/// </summary>
		static public uint GLinkOrder_PropertyID
		{
			get
			{
				return 65716;
			}
		}
		#endregion GLinkOrder Property Constraints
		#region DeviceType Property Constraints
		/// <summary>
		/// The maximum value for the parameter.
		/// </summary>
		static public ushort DeviceType_Max
		{
			get
			{
				return 65535;
			}
		}
		
		/// <summary>
		/// The minimum value for the parameter.
		/// </summary>
		static public ushort DeviceType_Min
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// The default value for the parameter.
		/// </summary>
		static public ushort DeviceType_Default
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// The smallest increment that the parameter can be set to.
		/// </summary>
		static public ushort DeviceType_Increment
		{
			get
			{
				return 1;
			}
		}
		
		/// <summary>
		/// The number of decimals that this parameter can have.
		/// </summary>
		static public byte DeviceType_Precision
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// Determines if the parameter is channged through software, for example RSSI will be read only.
		/// </summary>
		static public bool DeviceType_ReadOnly
		{
			get
			{
				return false;
			}
		}
		
		/// <summary>
		/// The array size of this parameter.
		/// </summary>
		static public uint DeviceType_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		
		/// <summary>
		/// A string that can be used to describe this parameter.
		/// </summary>
		static public string DeviceType_Description
		{
			get
			{
				return "Enumeration";
			}
		}
		
		/// <summary>
		/// The property ID.
		/// </summary>
		static public uint DeviceType_PropertyID
		{
			get
			{
				return 65717;
			}
		}
		#endregion DeviceType Property Constraints
		#region NumberBeamFormers Property Constraints
		/// <summary>
		/// The maximum value for the parameter.
		/// </summary>
		static public byte NumberBeamFormers_Max
		{
			get
			{
				return 6;
			}
		}
		
		/// <summary>
		/// The minimum value for the parameter.
		/// </summary>
		static public byte NumberBeamFormers_Min
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// The default value for the parameter.
		/// </summary>
		static public byte NumberBeamFormers_Default
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// The smallest increment that the parameter can be set to.
		/// </summary>
		static public byte NumberBeamFormers_Increment
		{
			get
			{
				return 1;
			}
		}
		
		/// <summary>
		/// The number of decimals that this parameter can have.
		/// </summary>
		static public byte NumberBeamFormers_Precision
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// Determines if the parameter is channged through software, for example RSSI will be read only.
		/// </summary>
		static public bool NumberBeamFormers_ReadOnly
		{
			get
			{
				return false;
			}
		}
		
		/// <summary>
		/// The array size of this parameter.
		/// </summary>
		static public uint NumberBeamFormers_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		
		/// <summary>
		/// A string that can be used to describe this parameter.
		/// </summary>
		static public string NumberBeamFormers_Description
		{
			get
			{
				return "NumberBeamFormers is the number of BeamForming Microphones connected to this device.";
			}
		}
		
		/// <summary>
		/// The property ID.
		/// </summary>
		static public uint NumberBeamFormers_PropertyID
		{
			get
			{
				return 65718;
			}
		}
		#endregion NumberBeamFormers Property Constraints
		#region NumberCobraNets Property Constraints
		/// <summary>
		/// The maximum value for the parameter.
		/// </summary>
		static public byte NumberCobraNets_Max
		{
			get
			{
				return 6;
			}
		}
		
		/// <summary>
		/// The minimum value for the parameter.
		/// </summary>
		static public byte NumberCobraNets_Min
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// The default value for the parameter.
		/// </summary>
		static public byte NumberCobraNets_Default
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// The smallest increment that the parameter can be set to.
		/// </summary>
		static public byte NumberCobraNets_Increment
		{
			get
			{
				return 1;
			}
		}
		
		/// <summary>
		/// The number of decimals that this parameter can have.
		/// </summary>
		static public byte NumberCobraNets_Precision
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// Determines if the parameter is channged through software, for example RSSI will be read only.
		/// </summary>
		static public bool NumberCobraNets_ReadOnly
		{
			get
			{
				return false;
			}
		}
		
		/// <summary>
		/// The array size of this parameter.
		/// </summary>
		static public uint NumberCobraNets_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		
		/// <summary>
		/// A string that can be used to describe this parameter.
		/// </summary>
		static public string NumberCobraNets_Description
		{
			get
			{
				return "NumberCobraNets is the number of CobraNet breakout boxes connected to this device.";
			}
		}
		
		/// <summary>
		/// The property ID.
		/// </summary>
		static public uint NumberCobraNets_PropertyID
		{
			get
			{
				return 65719;
			}
		}
		#endregion NumberCobraNets Property Constraints
		#region NumberAVBs Property Constraints
		/// <summary>
		/// The maximum value for the parameter.
		/// </summary>
		static public byte NumberAVBs_Max
		{
			get
			{
				return 6;
			}
		}
		
		/// <summary>
		/// The minimum value for the parameter.
		/// </summary>
		static public byte NumberAVBs_Min
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// The default value for the parameter.
		/// </summary>
		static public byte NumberAVBs_Default
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// The smallest increment that the parameter can be set to.
		/// </summary>
		static public byte NumberAVBs_Increment
		{
			get
			{
				return 1;
			}
		}
		
		/// <summary>
		/// The number of decimals that this parameter can have.
		/// </summary>
		static public byte NumberAVBs_Precision
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// Determines if the parameter is channged through software, for example RSSI will be read only.
		/// </summary>
		static public bool NumberAVBs_ReadOnly
		{
			get
			{
				return false;
			}
		}
		
		/// <summary>
		/// The array size of this parameter.
		/// </summary>
		static public uint NumberAVBs_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		
		/// <summary>
		/// A string that can be used to describe this parameter.
		/// </summary>
		static public string NumberAVBs_Description
		{
			get
			{
				return "NumberAVBs is the number of AVB breakout boxes connected to this device.";
			}
		}
		
		/// <summary>
		/// The property ID.
		/// </summary>
		static public uint NumberAVBs_PropertyID
		{
			get
			{
				return 65720;
			}
		}
		#endregion NumberAVBs Property Constraints
		#region VirtualDID Property Constraints
		/// <summary>
		/// The maximum value for the parameter.
		/// </summary>
		static public uint VirtualDID_Max
		{
			get
			{
				// Maximum length in characters checked by IsValidVirtualDID.
				return 11;
			}
		}
		
		/// <summary>
		/// The minimum value for the parameter.
		/// </summary>
		static public uint VirtualDID_Min
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// The default value for the parameter.
		/// </summary>
		static public uint VirtualDID_Default
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// The smallest increment that the parameter can be set to.
		/// </summary>
		static public uint VirtualDID_Increment
		{
			get
			{
				return 1;
			}
		}
		
		/// <summary>
		/// The number of decimals that this parameter can have.
		/// </summary>
		static public byte VirtualDID_Precision
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// Determines if the parameter is channged through software, for example RSSI will be read only.
		/// </summary>
		static public bool VirtualDID_ReadOnly
		{
			get
			{
				return false;
			}
		}
		
		/// <summary>
		/// The array size of this parameter.
		/// </summary>
		static public uint VirtualDID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		
		/// <summary>
		/// A string that can be used to describe this parameter.
		/// </summary>
		static public string VirtualDID_Description
		{
			get
			{
				return "VirtualDID is the ID that is set so the discovery can show this value.";
			}
		}
		
		/// <summary>
		/// The property ID.
		/// </summary>
		static public uint VirtualDID_PropertyID
		{
			get
			{
				return 65889;
			}
		}
		#endregion VirtualDID Property Constraints

        #region SetDefaultValues
		/// <summary>
		/// Sets all parameters for the virtual table object to their minimum value stated in Min properties.
		/// </summary>
        public virtual void SetDefaultValues()
        {
			// Every default goes through its setter and so raises PropertyChanged, subject to
			// _SendNotification.
			Name = "";
			IPAddress = "";
			SerialNumber = "";
			MacAddress = "";
			// 1 is the lowest order IsValidGLinkOrder accepts.
			GLinkOrder = 1;
			DeviceType = 0;
			NumberBeamFormers = 0;
			NumberCobraNets = 0;
			NumberAVBs = 0;
			VirtualDID = "";
			IDNode.SetDefaultValues();
			// A slot can be null after SetDanteCardInfo or the DanteCardInfo setter, so it is
			// recreated before being reset.
			if (_DanteCardInfo[0] == null) _DanteCardInfo[0] = new CDanteCardInfo();
			_DanteCardInfo[0].SetDefaultValues();
			// IDs are assigned after SetDefaultValues so the reset cannot overwrite them: card 0
			// gets ID 0 and card 1 gets ID 1.
			DanteCardInfo[0].ID = 0;
			if (_DanteCardInfo[1] == null) _DanteCardInfo[1] = new CDanteCardInfo();
			_DanteCardInfo[1].SetDefaultValues();
			DanteCardInfo[1].ID = 1;
        }
		#endregion SetDefaultValues
		
		#region SetValues
		/// <summary>
		/// Copies a virtual table object into this object.
		/// </summary>
		/// <param name="vtabledevice">The object to copy from.</param>
		public void SetValues(CVTableDevice vtabledevice)
		{
			// As in the constructors, each scalar passes through its setter, and a value the
			// setter rejects leaves this object's old value in place.
			Name = vtabledevice.Name;
			IPAddress = vtabledevice.IPAddress;
			SerialNumber = vtabledevice.SerialNumber;
			MacAddress = vtabledevice.MacAddress;
			GLinkOrder = vtabledevice.GLinkOrder;
			DeviceType = vtabledevice.DeviceType;
			NumberBeamFormers = vtabledevice.NumberBeamFormers;
			NumberCobraNets = vtabledevice.NumberCobraNets;
			NumberAVBs = vtabledevice.NumberAVBs;
			VirtualDID = vtabledevice.VirtualDID;
			// IDNode and both cards are rebuilt from the source's objects instead of being shared.
			// vtabledevice must have both card slots filled. No PropertyChanged is raised for
			// these three.
			IDNode = new CIDNode(vtabledevice.IDNode);
			DanteCardInfo[0] = new CDanteCardInfo(vtabledevice.DanteCardInfo[0]);
			DanteCardInfo[1] = new CDanteCardInfo(vtabledevice.DanteCardInfo[1]);
		}
		#endregion SetValues
		
		#region Equals
		/// <summary>
		/// Compares a CVTableDevice object to this instance.
		/// </summary>
		/// <param name="other">The object to compare to this instance.</param>
		/// <returns>Returns true if the parameters in the CVTableDevice are equal to the values of this instance</returns>
        public override bool Equals(object other)
        {
			// Compares the stored fields with ordinal string equality, then the ID node and both
			// cards. Both card slots of this object must be non-null.
			return (other is CVTableDevice) &&
			((CVTableDevice)other)._VTableDevice.Name == _VTableDevice.Name &&
			((CVTableDevice)other)._VTableDevice.IPAddress == _VTableDevice.IPAddress &&
			((CVTableDevice)other)._VTableDevice.SerialNumber == _VTableDevice.SerialNumber &&
			((CVTableDevice)other)._VTableDevice.MacAddress == _VTableDevice.MacAddress &&
			((CVTableDevice)other)._VTableDevice.GLinkOrder == _VTableDevice.GLinkOrder &&
			((CVTableDevice)other)._VTableDevice.DeviceType == _VTableDevice.DeviceType &&
			((CVTableDevice)other)._VTableDevice.NumberBeamFormers == _VTableDevice.NumberBeamFormers &&
			((CVTableDevice)other)._VTableDevice.NumberCobraNets == _VTableDevice.NumberCobraNets &&
			((CVTableDevice)other)._VTableDevice.NumberAVBs == _VTableDevice.NumberAVBs &&
			((CVTableDevice)other)._VTableDevice.VirtualDID == _VTableDevice.VirtualDID &&
			_IDNode.Equals(((CVTableDevice)other)._IDNode) &&
			_DanteCardInfo[0].Equals(((CVTableDevice)other)._DanteCardInfo[0]) &&
			_DanteCardInfo[1].Equals(((CVTableDevice)other)._DanteCardInfo[1])
			;
		}
		#endregion Equals
		
		#region GetHashCode
		/// <summary>
		/// Gets the hash code for this object.
		/// </summary>
		/// <returns>The hash code for this instance.</returns>
        public override int GetHashCode()
        {
			return base.GetHashCode();
        }
		#endregion GetHashCode
		
		#region ToString
		/// <inheritdoc />
		public override string ToString()
		{
			string name = Name;
			// Falls back to object.ToString(), the full type name, when Name is empty. Name is
			// never null because the setter rejects null.
			if(name == string.Empty) name = base.ToString();
			return name;
		}
		#endregion ToString
		
		#region IsValid
		/// <summary>
		/// Returns the validity of the parameters in the CVTableDevice.
		/// </summary>
		/// <returns>Returns true if the value of any of the parameters is valid.</returns>
        public virtual bool IsValid()
        {
			return !(
			!IsValidName(_VTableDevice.Name) &&
			!IsValidIPAddress(_VTableDevice.IPAddress) &&
			!IsValidSerialNumber(_VTableDevice.SerialNumber) &&
			!IsValidMacAddress(_VTableDevice.MacAddress) &&
			!IsValidGLinkOrder(_VTableDevice.GLinkOrder) &&
			!IsValidDeviceType(_VTableDevice.DeviceType) &&
			!IsValidNumberBeamFormers(_VTableDevice.NumberBeamFormers) &&
			!IsValidNumberCobraNets(_VTableDevice.NumberCobraNets) &&
			!IsValidNumberAVBs(_VTableDevice.NumberAVBs) &&
			!IsValidVirtualDID(_VTableDevice.VirtualDID) 
			 );
        }
		#endregion IsValid
		
		#region GetPayloadData
		/// <summary>
		/// Serializes the CVTableDevice into the payload.
		/// </summary>
		/// <param name="payload">The CVTableDevice object's payload.</param>
		/// <returns>true if the action succeeded, false if not.</returns>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;

            // The payload is initialised before the try, so the out parameter is always assigned
            // even when a later step fails. SetPayloadData accepts only the VTabledevice type set
            // here.
            C1Packet.InitPayload(out payload, (byte)Constants.EPayloadType.VTableDevice, 3);

           	try
			{
				C1Packet.SPayload payloadName = C1Packet.CreateStringPayload(_VTableDevice.Name, 0);
				C1Packet.SPayload payloadIPAddress = C1Packet.CreateStringPayload(_VTableDevice.IPAddress, 0);
				C1Packet.SPayload payloadSerialNumber = C1Packet.CreateStringPayload(_VTableDevice.SerialNumber, 0);
				C1Packet.SPayload payloadMacAddress = C1Packet.CreateStringPayload(_VTableDevice.MacAddress, 0);
				C1Packet.SPayload payloadVirtualDID = C1Packet.CreateStringPayload(_VTableDevice.VirtualDID, 0);
				C1Packet.SPayload payloadIDNode; _IDNode.GetPayloadData(out payloadIDNode);
				C1Packet.SPayload payloadDanteCardInfo0; _DanteCardInfo[0].GetPayloadData(out payloadDanteCardInfo0);
				C1Packet.SPayload payloadDanteCardInfo1; _DanteCardInfo[1].GetPayloadData(out payloadDanteCardInfo1);
			
			
				uint offset = 0;
			
				// The buffer size is the sum of each nested payload's PayloadLength plus 6 fixed
				// bytes: 1 for GLinkOrder, 2 for DeviceType and 1 each for the three counts. For
				// example, nested lengths adding up to 100 give a 106-byte buffer.
				uint Length = payloadName.Header.PayloadLength +
				payloadIPAddress.Header.PayloadLength +
				payloadSerialNumber.Header.PayloadLength +
				payloadMacAddress.Header.PayloadLength +
				sizeof(System.Byte) +
				sizeof(System.UInt16) +
				sizeof(System.Byte) +
				sizeof(System.Byte) +
				sizeof(System.Byte) + payloadVirtualDID.Header.PayloadLength + payloadIDNode.Header.PayloadLength + payloadDanteCardInfo0.Header.PayloadLength + payloadDanteCardInfo1.Header.PayloadLength ;
			
				payload.Payload = new byte[Length];
			
				// Each copy is followed by an offset step of the same PayloadLength used in the
				// size sum. If PayloadToByteArray produced more bytes than that, CopyTo would
				// throw and the method would return false.
				C1Packet.PayloadToByteArray(payloadName).CopyTo(payload.Payload, offset);
				offset += payloadName.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadIPAddress).CopyTo(payload.Payload, offset);
				offset += payloadIPAddress.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadSerialNumber).CopyTo(payload.Payload, offset);
				offset += payloadSerialNumber.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadMacAddress).CopyTo(payload.Payload, offset);
				offset += payloadMacAddress.Header.PayloadLength;
				// Field order here is the wire order that SetPayloadData reads. It follows the
				// declaration order of SVTableDevice.
				payload.Payload[offset++] = _VTableDevice.GLinkOrder;
				// DeviceType takes two bytes, written in the machine's byte order by BitConverter.
				System.BitConverter.GetBytes(_VTableDevice.DeviceType).CopyTo(payload.Payload, offset);
				offset += sizeof(System.UInt16);
				payload.Payload[offset++] = _VTableDevice.NumberBeamFormers;
				payload.Payload[offset++] = _VTableDevice.NumberCobraNets;
				payload.Payload[offset++] = _VTableDevice.NumberAVBs;
				C1Packet.PayloadToByteArray(payloadVirtualDID).CopyTo(payload.Payload, offset);
				offset += payloadVirtualDID.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadIDNode).CopyTo(payload.Payload, offset);
				offset += payloadIDNode.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadDanteCardInfo0).CopyTo(payload.Payload, offset);
				offset += payloadDanteCardInfo0.Header.PayloadLength;
				C1Packet.PayloadToByteArray(payloadDanteCardInfo1).CopyTo(payload.Payload, offset);
				offset += payloadDanteCardInfo1.Header.PayloadLength;
				// Runs last, once Payload holds every byte.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				// Any exception from the nested serialisers or the copies ends up here, and
				// payload may then hold a partly filled buffer.
				success = false;
			}
            
            return success;
        }
		#endregion GetPayloadData
		
		#region SetPayloadData
		/// <summary>
		/// Parses the payload into this CVTableDevice.
		/// </summary>
		/// <param name="payload">The CVTableDevice object's payload.</param>
		/// <param name="isCopy">Determines if the payload is for a state save and recall, or a copy and paste operation</param>
		/// <param name="sendNotifications">Determines if client application notifications will be sent for property changes.</param>
		/// <returns>true if the action succeeded, false if not.</returns>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool success = true;
            
            // A payload of any other type is rejected before any field is touched, so this object
            // is left unchanged and false is returned.
            if(payload.Header.PayloadType != (byte)Constants.EPayloadType.VTableDevice)
            {
                return false;
            }

			try
			{
				// With sendNotifications false, each setter's PropertyChanged is held back. A
				// single "VTableDevice" notification is raised once the whole payload has been
				// applied.
				if(!(sendNotifications)) _SendNotification = false;
				uint offset = 0;
				// Fields are read back in exactly the order GetPayloadData writes them. Offset
				// advances with each ByteArrayToPayload call and each fixed-size read, so adding,
				// removing or reordering a field must be done the same way in both methods.
				C1Packet.SPayload payloadName = C1Packet.ByteArrayToPayload(payload.Payload,ref offset);
				// The Name sub-payload is parsed even when isCopy skips applying it, because
				// ByteArrayToPayload advances offset. Skipping the parse would shift every later
				// field onto the wrong bytes.
				if(!isCopy)
				{
					Name = Encoding.UTF8.GetString(payloadName.Payload);
				}
				C1Packet.SPayload payloadIPAddress = C1Packet.ByteArrayToPayload(payload.Payload,ref offset);
				// Values go through the property setters. A string longer than its limit is
				// silently not stored while offset still moves past it, and counts above 6 are
				// clamped to 6.
				IPAddress = Encoding.UTF8.GetString(payloadIPAddress.Payload);
				C1Packet.SPayload payloadSerialNumber = C1Packet.ByteArrayToPayload(payload.Payload,ref offset);
				SerialNumber = Encoding.UTF8.GetString(payloadSerialNumber.Payload);
				C1Packet.SPayload payloadMacAddress = C1Packet.ByteArrayToPayload(payload.Payload,ref offset);
				MacAddress = Encoding.UTF8.GetString(payloadMacAddress.Payload);
				GLinkOrder = payload.Payload[offset++];
				// BitConverter uses the machine's byte order, the same one GetPayloadData wrote
				// with.
				DeviceType = System.BitConverter.ToUInt16(payload.Payload, (int)offset);
				offset += sizeof(System.UInt16);
				NumberBeamFormers = payload.Payload[offset++];
				NumberCobraNets = payload.Payload[offset++];
				NumberAVBs = payload.Payload[offset++];
				C1Packet.SPayload payloadVirtualDID = C1Packet.ByteArrayToPayload(payload.Payload,ref offset);
				VirtualDID = Encoding.UTF8.GetString(payloadVirtualDID.Payload);
				C1Packet.SPayload payloadIDNode = C1Packet.ByteArrayToPayload(payload.Payload,ref offset);
				// The nested objects get the same isCopy and sendNotifications flags, so they
				// apply their own copy and notification rules.
				IDNode.SetPayloadData(payloadIDNode, isCopy, sendNotifications);
				C1Packet.SPayload payloadDanteCardInfo0 = C1Packet.ByteArrayToPayload(payload.Payload,ref offset);
				DanteCardInfo[0].SetPayloadData(payloadDanteCardInfo0, isCopy, sendNotifications);
				C1Packet.SPayload payloadDanteCardInfo1 = C1Packet.ByteArrayToPayload(payload.Payload,ref offset);
				DanteCardInfo[1].SetPayloadData(payloadDanteCardInfo1, isCopy, sendNotifications);

				if(!(sendNotifications))
				{
					_SendNotification = true;
					OnPropertyChanged("VTableDevice");
				}
			}
			catch
			{
				// An exception part way through leaves the fields already parsed in place; nothing
				// is rolled back.
				if(!(sendNotifications)) _SendNotification = true;
				success = false;
			}
            
            return success;
        }
		#endregion SetPayloadData
		#endregion Public Methods
		
		#region Protected Methods
		#region Name Method
		/// <summary>
		/// Determines if the Name value is valid.
		/// </summary>
		/// <param name="name">The value to set the Name to.</param>
		/// <returns>true if the value is valid, false if not.</returns>
		protected bool IsValidName(System.String name)
		{
			bool valid = true;
			
			// Length is counted in UTF-16 characters, not encoded bytes.
			if(name == null || name.Length < 0 || name.Length > Name_Max)
			{
				valid = false;
			}
			return valid;
		}
		#endregion
		
		#region IPAddress Method
		/// <summary>
		/// Determines if the IPAddress value is valid.
		/// </summary>
		/// <param name="ipaddress">The value to set the IPAddress to.</param>
		/// <returns>true if the value is valid, false if not.</returns>
		protected bool IsValidIPAddress(System.String ipaddress)
		{
			bool valid = true;
			
			if(ipaddress == null || ipaddress.Length < 0 || ipaddress.Length > IPAddress_Max)
			{
				valid = false;
			}
			return valid;
		}
		#endregion
		
		#region SerialNumber Method
		/// <summary>
		/// Determines if the SerialNumber value is valid.
		/// </summary>
		/// <param name="serialnumber">The value to set the SerialNumber to.</param>
		/// <returns>true if the value is valid, false if not.</returns>
		protected bool IsValidSerialNumber(System.String serialnumber)
		{
			bool valid = true;
			
			if(serialnumber == null || serialnumber.Length < 0 || serialnumber.Length > SerialNumber_Max)
			{
				valid = false;
			}
			return valid;
		}
		#endregion
		
		#region MacAddress Method
		/// <summary>
		/// Determines if the MacAddress value is valid.
		/// </summary>
		/// <param name="macaddress">The value to set the MacAddress to.</param>
		/// <returns>true if the value is valid, false if not.</returns>
		protected bool IsValidMacAddress(System.String macaddress)
		{
			bool valid = true;
			
			if(macaddress == null || macaddress.Length < 0 || macaddress.Length > MacAddress_Max)
			{
				valid = false;
			}
			return valid;
		}
		#endregion
		
		#region GLinkOrder Method
		/// <summary>
		/// Determines if the GLinkOrder value is valid.
		/// </summary>
		/// <param name="glinkorder">The value to set the GLinkOrder to.</param>
		/// <returns>true if the value is valid, false if not.</returns>
		protected bool IsValidGLinkOrder(System.Byte glinkorder)
		{
			bool valid = true;
			
			// For a byte only 0 fails here; the setter already raises 0 to 1.
			if(glinkorder < 1 || glinkorder > 255)
			{
				valid = false;
			}
			else if( ((glinkorder - 1)% 1) !=0 && glinkorder != 255)
			{
				valid = false;
			}
			return valid;
		}
		#endregion
		
		#region DeviceType Method
		/// <summary>
		/// Determines if the DeviceType value is valid.
		/// </summary>
		/// <param name="devicetype">The value to set the DeviceType to.</param>
		/// <returns>true if the value is valid, false if not.</returns>
		protected bool IsValidDeviceType(System.UInt16 devicetype)
		{
			bool valid = true;
			
			if(devicetype < 0 || devicetype > 65535)
			{
				valid = false;
			}
			else if( ((devicetype - 0)% 1) !=0 && devicetype != 65535)
			{
				valid = false;
			}
			return valid;
		}
		#endregion
		
		#region NumberBeamFormers Method
		/// <summary>
		/// Determines if the NumberBeamFormers value is valid.
		/// </summary>
		/// <param name="numberbeamformers">The value to set the NumberBeamFormers to.</param>
		/// <returns>true if the value is valid, false if not.</returns>
		protected bool IsValidNumberBeamFormers(System.Byte numberbeamformers)
		{
			bool valid = true;
			
			// Accepts 0 to 6. The setter clamps first, so only direct calls and IsValid see a
			// false result.
			if(numberbeamformers < 0 || numberbeamformers > 6)
			{
				valid = false;
			}
			else if( ((numberbeamformers - 0)% 1) !=0 && numberbeamformers != 6)
			{
				valid = false;
			}
			return valid;
		}
		#endregion
		
		#region NumberCobraNets Method
		/// <summary>
		/// Determines if the NumberCobraNets value is valid.
		/// </summary>
		/// <param name="numbercobranets">The value to set the NumberCobraNets to.</param>
		/// <returns>true if the value is valid, false if not.</returns>
		protected bool IsValidNumberCobraNets(System.Byte numbercobranets)
		{
			bool valid = true;
			
			if(numbercobranets < 0 || numbercobranets > 6)
			{
				valid = false;
			}
			else if( ((numbercobranets - 0)% 1) !=0 && numbercobranets != 6)
			{
				valid = false;
			}
			return valid;
		}
		#endregion
		
		#region NumberAVBs Method
		/// <summary>
		/// Determines if the NumberAVBs value is valid.
		/// </summary>
		/// <param name="numberavbs">The value to set the NumberAVBs to.</param>
		/// <returns>true if the value is valid, false if not.</returns>
		protected bool IsValidNumberAVBs(System.Byte numberavbs)
		{
			bool valid = true;
			
			if(numberavbs < 0 || numberavbs > 6)
			{
				valid = false;
			}
			else if( ((numberavbs - 0)% 1) !=0 && numberavbs != 6)
			{
				valid = false;
			}
			return valid;
		}
		#endregion
		
		#region VirtualDID Method
		/// <summary>
		/// Determines if the VirtualDID value is valid.
		/// </summary>
		/// <param name="virtualdid">The value to set the VirtualDID to.</param>
		/// <returns>true if the value is valid, false if not.</returns>
		protected bool IsValidVirtualDID(System.String virtualdid)
		{
			bool valid = true;
			
			if(virtualdid == null || virtualdid.Length < 0 || virtualdid.Length > VirtualDID_Max)
			{
				valid = false;
			}
			return valid;
		}
		#endregion
		#endregion Protected Methods
		
		#region Public Methods
		/// <summary>
		/// Compares the CIDNode and returns if they are equal.
		/// </summary>
		/// <param name="other">The object to compare to.</param>
		/// <returns>true if the parameters are equal, or false if they are not.</returns>
		public bool IDNodeEquals(CIDNode other)
		{
			bool equals = true;
			equals = _IDNode.Equals(other);
			return equals;
		}
		/// <summary>
		/// Compares an array of CDanteCardInfo and returns if they are equal.
		/// </summary>
		/// <param name="other">The object to compare to.</param>
		/// <returns>true if the parameters are equal, or false if they are not.</returns>
		public bool DanteCardInfoEquals(CDanteCardInfo[] other)
		{
			bool equals = true;
			// Compares only the first other.Length cards, and an empty array gives true. other
			// must not be longer than this object's array.
			for(int i = 0; i < other.Length; i++)
			{
				equals = _DanteCardInfo[i].Equals(other[i]);
				if(!equals) break;
			}
			return equals;
		}
		#endregion Public Methods

		#region Events
		/// <inheritdoc/>
		public virtual event PropertyChangedEventHandler PropertyChanged;
		
		/// <inheritdoc/>
		protected virtual void OnPropertyChanged(string name)
		{
			// Suppressed while SetPayloadData applies a payload with notifications off.
			if(PropertyChanged != null && _SendNotification)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion
	}
}
