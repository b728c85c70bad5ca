/*
 * Holds the kernel's configuration as one object: a block of scalar fields (names, version
 * strings, an ID and six next-ID counters), thirteen child arrays, and three single child objects
 * (LocationID, SystemRoom and StackSettingsObj). GetPayloadData flattens all of it into one byte
 * buffer in a fixed order, and SetPayloadData walks a buffer in that same order with a running
 * offset, so the two methods must change together. SetLocationNodes gives the kernel a
 * hierarchical location path and passes it on to child objects. GetLocalObject and SetLocalObject
 * match request paths against it by prefix, and GetValue and SetValue build on that lookup to read
 * or write a property by its numeric property ID. The validating property setters raise
 * PropertyChanged only when they accept a value.
 */
using RmrProtocol;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
	/// <summary>
	/// Implements IKernel and INotifyPropertyChanged. Scalars live in the private SKernel struct,
	/// and each child collection is a plain array paired with a uint count field.
	/// </summary>
	public class CKernel : IKernel, System.ComponentModel.INotifyPropertyChanged
	{
		#region Properties
		/// <summary>
		/// Each child array below is paired with a uint count. Every path that replaces an array
		/// (the property setters, SetDefaultValues and SetPayloadData) also sets its count, because
		/// GetPayloadData writes the count field but loops over the array's Length; the reader
		/// relies on the two being equal.
		/// </summary>
		private CBeamFormingMicrophone[] _BeamFormingMicrophones;
		private uint _BeamFormingMicrophonesCount;

		private CDevice[] _Devices;
		private uint _DevicesCount;

		private CCobraNet[] _CobraNets;
		private uint _CobraNetsCount;

		private CPhysicalRoom[] _PhysicalRooms;
		private uint _PhysicalRoomsCount;

		private CDante[] _DanteBoxes;
		private uint _DanteBoxesCount;

		private CConnectorsInUse[] _ConnectorsInUseArray;
		private uint _ConnectorsInUseArrayCount;

		private CDevicePoolResource[] _DevicePoolResources;
		private uint _DevicePoolResourcesCount;

		private CChannelConnector[] _AllocatedConnectors;
		private uint _AllocatedConnectorsCount;

		private CPLinkDeviceAllocation[] _PLinkDeviceAllocations;
		private uint _PLinkDeviceAllocationsCount;

		private CGPIOPin[] _GPIOPins;
		private uint _GPIOPinsCount;

		private CKernelRoomChannel[] _KernelRoomChannels;
		private uint _KernelRoomChannelsCount;

		private CControllerAllocationObj[] _ControllerAllocationObjArray;
		private uint _ControllerAllocationObjArrayCount;


		/// <summary>
		/// Backing store for every scalar accessor. Equals and GetPayloadData read its fields
		/// directly and bypass the accessors, while SetPayloadData and SetValues write through the
		/// validating setters.
		/// </summary>
		private SKernel _Kernel = new SKernel();
		/// <summary>
		/// Path of ID nodes that addresses this kernel. SetLocationNodes builds it, and
		/// GetLocalObject and SetLocalObject compare request paths against it node by node.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();

		/// <summary>
		/// A single room kept apart from PhysicalRooms. It is serialized, compared and searched on
		/// its own, and SetDefaultValues gives it ID 1.
		/// </summary>
		private CPhysicalRoom _SystemRoom = new CPhysicalRoom();

		/// <summary>
		/// Serialized after the KernelRoomChannels elements and searched as a single child, between
		/// the kernel room channels and the controller allocations.
		/// </summary>
		private CStackSettings _StackSettingsObj = new CStackSettings();

		private CDeviceCardPair[] _DeviceCardPairArray;
		private uint _DeviceCardPairArrayCount;
		#endregion

		#region Constructor
		/// <summary>
		/// Starts every string as empty and every array at length zero, never null. Serialization,
		/// equality, location lookup and SetLocationNodes all loop over the arrays' Length, so a
		/// null array would throw in any of them. SetDefaultValues then resets everything again
		/// through the setters.
		/// </summary>
		public CKernel()
		{
			// Set on the struct directly, before any setter runs, so no string field is null even
			// for the moment before SetDefaultValues.
			_Kernel.Name = string.Empty;
			_Kernel.StackName = string.Empty;
			_Kernel.SolutionName = string.Empty;
			_Kernel.Description = string.Empty;
			_Kernel.Author = string.Empty;
			_Kernel.MajorVersion = string.Empty;
			_Kernel.MinorVersion = string.Empty;

			_BeamFormingMicrophonesCount = 0;
			_BeamFormingMicrophones = new CBeamFormingMicrophone[_BeamFormingMicrophonesCount];

			_DevicesCount = 0;
			_Devices = new CDevice[_DevicesCount];

			_CobraNetsCount = 0;
			_CobraNets = new CCobraNet[_CobraNetsCount];

			_PhysicalRoomsCount = 0;
			_PhysicalRooms = new CPhysicalRoom[_PhysicalRoomsCount];

			_DanteBoxesCount = 0;
			_DanteBoxes = new CDante[_DanteBoxesCount];

			_ConnectorsInUseArrayCount = 0;
			_ConnectorsInUseArray = new CConnectorsInUse[_ConnectorsInUseArrayCount];

			_DevicePoolResourcesCount = 0;
			_DevicePoolResources = new CDevicePoolResource[_DevicePoolResourcesCount];

			_AllocatedConnectorsCount = 0;
			_AllocatedConnectors = new CChannelConnector[_AllocatedConnectorsCount];

			_PLinkDeviceAllocationsCount = 0;
			_PLinkDeviceAllocations = new CPLinkDeviceAllocation[_PLinkDeviceAllocationsCount];

			_GPIOPinsCount = 0;
			_GPIOPins = new CGPIOPin[_GPIOPinsCount];

			_KernelRoomChannelsCount = 0;
			_KernelRoomChannels = new CKernelRoomChannel[_KernelRoomChannelsCount];

			_ControllerAllocationObjArrayCount = 0;
			_ControllerAllocationObjArray = new CControllerAllocationObj[_ControllerAllocationObjArrayCount];

			_DeviceCardPairArrayCount = 0;
			_DeviceCardPairArray = new CDeviceCardPair[_DeviceCardPairArrayCount];


			// SetDefaultValues is virtual. An override in a derived class runs here, before that
			// class's own constructor body has executed.
			SetDefaultValues();
		}

		/// <summary>
		/// Builds defaults first, then overwrites them from the source through SetValues. The
		/// source's arrays are taken over by reference, so the new kernel shares them rather than
		/// holding copies. A null source throws when SetValues reads its first property.
		/// </summary>
		public CKernel(CKernel kernel)
			: this()
		{

			this.SetValues(kernel);
		}


		#endregion

		#region Finalizer
		~CKernel()
		{

		}
		#endregion

		#region Accessors
		/// <summary>
		/// Setter goes through IsValidName: a null name or one longer than 256 characters is
		/// dropped silently, the old name stays, and PropertyChanged is not raised. Every validated
		/// accessor below follows this same pattern of ignoring rejected values without an error.
		/// </summary>
		public string Name
		{
			get
			{
				return _Kernel.Name;
			}
			set
			{
				if (IsValidName(value) == true)
				{
					_Kernel.Name = value;
					this.OnPropertyChanged("Name");
				}
			}
		}



		/// <summary>
		/// Accepts 0 through 4294967040; larger uint values are ignored by the setter. For example,
		/// assigning 4294967295 leaves the previous ID in place and raises no event.
		/// SetLocationNodes copies this value into the kernel's own location node.
		/// </summary>
		public UInt32 ID
		{
			get
			{
				return _Kernel.ID;
			}
			set
			{
				if (IsValidID(value) == true)
				{
					_Kernel.ID = value;
					this.OnPropertyChanged("ID");
				}
			}
		}



		/// <summary>
		/// Limited to 16 characters by IsValidStackName, so a 17-character value is ignored.
		/// SetPayloadData also writes through this setter, so an over-long string decoded from a
		/// buffer is discarded the same way and the old value remains.
		/// </summary>
		public string StackName
		{
			get
			{
				return _Kernel.StackName;
			}
			set
			{
				if (IsValidStackName(value) == true)
				{
					_Kernel.StackName = value;
					this.OnPropertyChanged("StackName");
				}
			}
		}



		/// <summary>
		/// Limited to 32 characters by IsValidSolutionName.
		/// </summary>
		public string SolutionName
		{
			get
			{
				return _Kernel.SolutionName;
			}
			set
			{
				if (IsValidSolutionName(value) == true)
				{
					_Kernel.SolutionName = value;
					this.OnPropertyChanged("SolutionName");
				}
			}
		}



		/// <summary>
		/// Limited to 180 characters by IsValidDescription.
		/// </summary>
		public string Description
		{
			get
			{
				return _Kernel.Description;
			}
			set
			{
				if (IsValidDescription(value) == true)
				{
					_Kernel.Description = value;
					this.OnPropertyChanged("Description");
				}
			}
		}



		/// <summary>
		/// Limited to 32 characters by IsValidAuthor.
		/// </summary>
		public string Author
		{
			get
			{
				return _Kernel.Author;
			}
			set
			{
				if (IsValidAuthor(value) == true)
				{
					_Kernel.Author = value;
					this.OnPropertyChanged("Author");
				}
			}
		}



		/// <summary>
		/// Held as a string, not a number, and limited to 10 characters by IsValidMajorVersion.
		/// </summary>
		public string MajorVersion
		{
			get
			{
				return _Kernel.MajorVersion;
			}
			set
			{
				if (IsValidMajorVersion(value) == true)
				{
					_Kernel.MajorVersion = value;
					this.OnPropertyChanged("MajorVersion");
				}
			}
		}



		/// <summary>
		/// Same 10-character string limit as MajorVersion, checked by IsValidMinorVersion.
		/// </summary>
		public string MinorVersion
		{
			get
			{
				return _Kernel.MinorVersion;
			}
			set
			{
				if (IsValidMinorVersion(value) == true)
				{
					_Kernel.MinorVersion = value;
					this.OnPropertyChanged("MinorVersion");
				}
			}
		}



		/// <summary>
		/// The six Next* counters share ID's range check. Within this class they are only stored,
		/// compared in Equals, serialized, and reached through GetValue and SetValue; nothing here
		/// reads them to hand out IDs.
		/// </summary>
		public UInt32 NextPhysRoomID
		{
			get
			{
				return _Kernel.NextPhysRoomID;
			}
			set
			{
				if (IsValidNextPhysRoomID(value) == true)
				{
					_Kernel.NextPhysRoomID = value;
					this.OnPropertyChanged("NextPhysRoomID");
				}
			}
		}



		public UInt32 NextDeviceID
		{
			get
			{
				return _Kernel.NextDeviceID;
			}
			set
			{
				if (IsValidNextDeviceID(value) == true)
				{
					_Kernel.NextDeviceID = value;
					this.OnPropertyChanged("NextDeviceID");
				}
			}
		}



		public UInt32 NextKernelRoomChannelID
		{
			get
			{
				return _Kernel.NextKernelRoomChannelID;
			}
			set
			{
				if (IsValidNextKernelRoomChannelID(value) == true)
				{
					_Kernel.NextKernelRoomChannelID = value;
					this.OnPropertyChanged("NextKernelRoomChannelID");
				}
			}
		}



		public UInt32 NextPLinkDeviceID
		{
			get
			{
				return _Kernel.NextPLinkDeviceID;
			}
			set
			{
				if (IsValidNextPLinkDeviceID(value) == true)
				{
					_Kernel.NextPLinkDeviceID = value;
					this.OnPropertyChanged("NextPLinkDeviceID");
				}
			}
		}



		public UInt32 NextGPIOPinID
		{
			get
			{
				return _Kernel.NextGPIOPinID;
			}
			set
			{
				if (IsValidNextGPIOPinID(value) == true)
				{
					_Kernel.NextGPIOPinID = value;
					this.OnPropertyChanged("NextGPIOPinID");
				}
			}
		}



		public UInt32 NextDevicePoolResourceID
		{
			get
			{
				return _Kernel.NextDevicePoolResourceID;
			}
			set
			{
				if (IsValidNextDevicePoolResourceID(value) == true)
				{
					_Kernel.NextDevicePoolResourceID = value;
					this.OnPropertyChanged("NextDevicePoolResourceID");
				}
			}
		}



		/// <summary>
		/// Setter replaces the array and resets the count from its Length, which keeps the pair in
		/// step. The array is stored as given, so element changes made through the caller's
		/// reference show up here. A null value throws on value.Length.
		/// </summary>
		public CBeamFormingMicrophone[] BeamFormingMicrophones
		{
			get
			{
				return _BeamFormingMicrophones;
			}
			set
			{
				this._BeamFormingMicrophones = value;
				this._BeamFormingMicrophonesCount = (uint)value.Length;
			}
		}



		/// <summary>
		/// Same array-and-count pattern as BeamFormingMicrophones. SetPayloadData writes the
		/// backing field directly and then fills slots through this getter.
		/// </summary>
		public CDevice[] Devices
		{
			get
			{
				return _Devices;
			}
			set
			{
				this._Devices = value;
				this._DevicesCount = (uint)value.Length;
			}
		}



		/// <summary>
		/// Same array-and-count pattern. CobraNets elements are serialized just before LocationID.
		/// </summary>
		public CCobraNet[] CobraNets
		{
			get
			{
				return _CobraNets;
			}
			set
			{
				this._CobraNets = value;
				this._CobraNetsCount = (uint)value.Length;
			}
		}



		/// <summary>
		/// Unlike the array setters there is no count to update. Replacing the location does not
		/// change any child's path until SetLocationNodes runs again.
		/// </summary>
		public CLocationID LocationID
		{
			get
			{
				return _LocationID;
			}
			set
			{
				this._LocationID = value;
			}
		}



		/// <summary>
		/// Same array-and-count pattern. PhysicalRooms are distinct from SystemRoom, which is held
		/// and serialized separately.
		/// </summary>
		public CPhysicalRoom[] PhysicalRooms
		{
			get
			{
				return _PhysicalRooms;
			}
			set
			{
				this._PhysicalRooms = value;
				this._PhysicalRoomsCount = (uint)value.Length;
			}
		}



		/// <summary>
		/// Direct assignment with no validation and no change notification.
		/// </summary>
		public CPhysicalRoom SystemRoom
		{
			get
			{
				return _SystemRoom;
			}
			set
			{
				this._SystemRoom = value;
			}
		}



		/// <summary>
		/// Same array-and-count pattern as the other child arrays.
		/// </summary>
		public CDante[] DanteBoxes
		{
			get
			{
				return _DanteBoxes;
			}
			set
			{
				this._DanteBoxes = value;
				this._DanteBoxesCount = (uint)value.Length;
			}
		}



		/// <summary>
		/// Same array-and-count pattern. SetDefaultValues numbers these elements through DeviceID
		/// rather than ID.
		/// </summary>
		public CConnectorsInUse[] ConnectorsInUseArray
		{
			get
			{
				return _ConnectorsInUseArray;
			}
			set
			{
				this._ConnectorsInUseArray = value;
				this._ConnectorsInUseArrayCount = (uint)value.Length;
			}
		}



		public CDevicePoolResource[] DevicePoolResources
		{
			get
			{
				return _DevicePoolResources;
			}
			set
			{
				this._DevicePoolResources = value;
				this._DevicePoolResourcesCount = (uint)value.Length;
			}
		}



		/// <summary>
		/// Same array-and-count pattern. SetDefaultValues numbers these elements through
		/// PhysRoomID.
		/// </summary>
		public CChannelConnector[] AllocatedConnectors
		{
			get
			{
				return _AllocatedConnectors;
			}
			set
			{
				this._AllocatedConnectors = value;
				this._AllocatedConnectorsCount = (uint)value.Length;
			}
		}



		public CPLinkDeviceAllocation[] PLinkDeviceAllocations
		{
			get
			{
				return _PLinkDeviceAllocations;
			}
			set
			{
				this._PLinkDeviceAllocations = value;
				this._PLinkDeviceAllocationsCount = (uint)value.Length;
			}
		}



		public CGPIOPin[] GPIOPins
		{
			get
			{
				return _GPIOPins;
			}
			set
			{
				this._GPIOPins = value;
				this._GPIOPinsCount = (uint)value.Length;
			}
		}



		/// <summary>
		/// Same array-and-count pattern. SetDefaultValues numbers these elements through
		/// KernelRoomChannelID.
		/// </summary>
		public CKernelRoomChannel[] KernelRoomChannels
		{
			get
			{
				return _KernelRoomChannels;
			}
			set
			{
				this._KernelRoomChannels = value;
				this._KernelRoomChannelsCount = (uint)value.Length;
			}
		}



		/// <summary>
		/// Direct assignment with no validation and no change notification, like SystemRoom.
		/// </summary>
		public CStackSettings StackSettingsObj
		{
			get
			{
				return _StackSettingsObj;
			}
			set
			{
				this._StackSettingsObj = value;
			}
		}



		/// <summary>
		/// Same array-and-count pattern. This is the last array searched by
		/// GetLocalObjectFromChild.
		/// </summary>
		public CControllerAllocationObj[] ControllerAllocationObjArray
		{
			get
			{
				return _ControllerAllocationObjArray;
			}
			set
			{
				this._ControllerAllocationObjArray = value;
				this._ControllerAllocationObjArrayCount = (uint)value.Length;
			}
		}




		/// <summary>
		/// Same array-and-count pattern. It is serialized, parsed and compared, but
		/// SetLocationNodes and the child lookups do not visit it.
		/// </summary>
		public CDeviceCardPair[] DeviceCardPairArray
		{
			get
			{
				return _DeviceCardPairArray;
			}
			set
			{
				this._DeviceCardPairArray = value;
				this._DeviceCardPairArrayCount = (uint)value.Length;
			}
		}


		/// <summary>
		/// The static *_Max, *_Min, *_Default, *_Increment, *_Precision, *_ReadOnly, *_ArrayCount,
		/// *_Description and *_PropertyID getters describe each property as fixed constants. The
		/// limits are repeated as literals in the IsValid* methods, so changing Name_Max to 128
		/// leaves IsValidName still accepting 256 characters unless both are changed.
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
		/// <summary>
		/// For the string properties this default is a number, not the empty string that
		/// SetDefaultValues assigns. The accessors and SetDefaultValues do not read it.
		/// </summary>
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
		/// <summary>
		/// Every property in this class reports ReadOnly false, and the setters do not consult
		/// these flags.
		/// </summary>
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
		/// The PropertyID values are the keys GetValue and SetValue switch on. 0 selects Name, 154
		/// selects ID, and 65765 through 65776 select the remaining twelve properties in
		/// declaration order, from StackName to NextDevicePoolResourceID.
		/// </summary>
		public static uint Name_PropertyID
		{
			get
			{
				return 0;
			}
		}


		/// <summary>
		/// Same upper bound as the literal in IsValidID and in every Next* check.
		/// </summary>
		public static uint ID_Max
		{
			get
			{
				return 4294967040;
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
		/// Counted in UTF-16 code units (string.Length), not in the UTF-8 bytes that the payload
		/// carries.
		/// </summary>
		public static uint StackName_Max
		{
			get
			{
				return 16;
			}
		}
		public static uint StackName_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint StackName_Default
		{
			get
			{
				return 1;
			}
		}
		public static uint StackName_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte StackName_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool StackName_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint StackName_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string StackName_Description
		{
			get
			{
				return "Stack Name";
			}
		}
		public static uint StackName_PropertyID
		{
			get
			{
				return 65765;
			}
		}


		/// <summary>
		/// Matches the literal 32 in IsValidSolutionName.
		/// </summary>
		public static uint SolutionName_Max
		{
			get
			{
				return 32;
			}
		}
		public static uint SolutionName_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint SolutionName_Default
		{
			get
			{
				return 1;
			}
		}
		public static uint SolutionName_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte SolutionName_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool SolutionName_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint SolutionName_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string SolutionName_Description
		{
			get
			{
				return "Name in solution info";
			}
		}
		public static uint SolutionName_PropertyID
		{
			get
			{
				return 65766;
			}
		}


		/// <summary>
		/// Matches the literal 180 in IsValidDescription.
		/// </summary>
		public static uint Description_Max
		{
			get
			{
				return 180;
			}
		}
		public static uint Description_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint Description_Default
		{
			get
			{
				return 1;
			}
		}
		public static uint Description_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte Description_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool Description_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint Description_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string Description_Description
		{
			get
			{
				return "Solution Description";
			}
		}
		public static uint Description_PropertyID
		{
			get
			{
				return 65767;
			}
		}


		/// <summary>
		/// Matches the literal 32 in IsValidAuthor.
		/// </summary>
		public static uint Author_Max
		{
			get
			{
				return 32;
			}
		}
		public static uint Author_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint Author_Default
		{
			get
			{
				return 1;
			}
		}
		public static uint Author_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte Author_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool Author_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint Author_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string Author_Description
		{
			get
			{
				return "Solution author";
			}
		}
		public static uint Author_PropertyID
		{
			get
			{
				return 65768;
			}
		}


		/// <summary>
		/// Length limit on a version string, matching the literal 10 in IsValidMajorVersion.
		/// </summary>
		public static uint MajorVersion_Max
		{
			get
			{
				return 10;
			}
		}
		public static uint MajorVersion_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint MajorVersion_Default
		{
			get
			{
				return 1;
			}
		}
		public static uint MajorVersion_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte MajorVersion_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool MajorVersion_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint MajorVersion_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string MajorVersion_Description
		{
			get
			{
				return "Name is the user defined name that will be given to an object.";
			}
		}
		public static uint MajorVersion_PropertyID
		{
			get
			{
				return 65769;
			}
		}


		/// <summary>
		/// Matches the literal 10 in IsValidMinorVersion.
		/// </summary>
		public static uint MinorVersion_Max
		{
			get
			{
				return 10;
			}
		}
		public static uint MinorVersion_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint MinorVersion_Default
		{
			get
			{
				return 1;
			}
		}
		public static uint MinorVersion_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte MinorVersion_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool MinorVersion_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint MinorVersion_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string MinorVersion_Description
		{
			get
			{
				return "Name is the user defined name that will be given to an object.";
			}
		}
		public static uint MinorVersion_PropertyID
		{
			get
			{
				return 65770;
			}
		}


		/// <summary>
		/// Same range as ID; the six Next* metadata groups differ only in their PropertyID.
		/// </summary>
		public static uint NextPhysRoomID_Max
		{
			get
			{
				return 4294967040;
			}
		}
		public static uint NextPhysRoomID_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint NextPhysRoomID_Default
		{
			get
			{
				return 0;
			}
		}
		public static uint NextPhysRoomID_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte NextPhysRoomID_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool NextPhysRoomID_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint NextPhysRoomID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string NextPhysRoomID_Description
		{
			get
			{
				return "next phys room ID";
			}
		}
		public static uint NextPhysRoomID_PropertyID
		{
			get
			{
				return 65771;
			}
		}


		public static uint NextDeviceID_Max
		{
			get
			{
				return 4294967040;
			}
		}
		public static uint NextDeviceID_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint NextDeviceID_Default
		{
			get
			{
				return 0;
			}
		}
		public static uint NextDeviceID_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte NextDeviceID_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool NextDeviceID_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint NextDeviceID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string NextDeviceID_Description
		{
			get
			{
				return "ID is a value that will uniquely identify an object.";
			}
		}
		public static uint NextDeviceID_PropertyID
		{
			get
			{
				return 65772;
			}
		}


		public static uint NextKernelRoomChannelID_Max
		{
			get
			{
				return 4294967040;
			}
		}
		public static uint NextKernelRoomChannelID_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint NextKernelRoomChannelID_Default
		{
			get
			{
				return 0;
			}
		}
		public static uint NextKernelRoomChannelID_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte NextKernelRoomChannelID_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool NextKernelRoomChannelID_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint NextKernelRoomChannelID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string NextKernelRoomChannelID_Description
		{
			get
			{
				return "ID is a value that will uniquely identify an object.";
			}
		}
		public static uint NextKernelRoomChannelID_PropertyID
		{
			get
			{
				return 65773;
			}
		}


		public static uint NextPLinkDeviceID_Max
		{
			get
			{
				return 4294967040;
			}
		}
		public static uint NextPLinkDeviceID_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint NextPLinkDeviceID_Default
		{
			get
			{
				return 0;
			}
		}
		public static uint NextPLinkDeviceID_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte NextPLinkDeviceID_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool NextPLinkDeviceID_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint NextPLinkDeviceID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string NextPLinkDeviceID_Description
		{
			get
			{
				return "ID is a value that will uniquely identify an object.";
			}
		}
		public static uint NextPLinkDeviceID_PropertyID
		{
			get
			{
				return 65774;
			}
		}


		public static uint NextGPIOPinID_Max
		{
			get
			{
				return 4294967040;
			}
		}
		public static uint NextGPIOPinID_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint NextGPIOPinID_Default
		{
			get
			{
				return 0;
			}
		}
		public static uint NextGPIOPinID_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte NextGPIOPinID_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool NextGPIOPinID_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint NextGPIOPinID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string NextGPIOPinID_Description
		{
			get
			{
				return "ID is a value that will uniquely identify an object.";
			}
		}
		public static uint NextGPIOPinID_PropertyID
		{
			get
			{
				return 65775;
			}
		}


		public static uint NextDevicePoolResourceID_Max
		{
			get
			{
				return 4294967040;
			}
		}
		public static uint NextDevicePoolResourceID_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint NextDevicePoolResourceID_Default
		{
			get
			{
				return 0;
			}
		}
		public static uint NextDevicePoolResourceID_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte NextDevicePoolResourceID_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool NextDevicePoolResourceID_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint NextDevicePoolResourceID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string NextDevicePoolResourceID_Description
		{
			get
			{
				return "ID is a value that will uniquely identify an object.";
			}
		}
		public static uint NextDevicePoolResourceID_PropertyID
		{
			get
			{
				return 65776;
			}
		}
		#endregion

		#region Set Methods
		/// <summary>
		/// Resets every scalar through its setter, so each reset raises PropertyChanged. It then
		/// replaces each array with an empty one and resets the single child objects in place. With
		/// counts of 0 the loops after each array run zero times; if a count were raised, slot i
		/// would get a new element whose index field is set to i, so a count of 3 gives 0, 1 and 2.
		/// </summary>
		public virtual void SetDefaultValues()
		{

			this.Name = "";


			this.ID = 0;


			this.StackName = "";


			this.SolutionName = "";


			this.Description = "";


			this.Author = "";


			this.MajorVersion = "";


			this.MinorVersion = "";


			this.NextPhysRoomID = 0;


			this.NextDeviceID = 0;


			this.NextKernelRoomChannelID = 0;


			this.NextPLinkDeviceID = 0;


			this.NextGPIOPinID = 0;


			this.NextDevicePoolResourceID = 0;


			// The count is set before the array because the array size is read from it. The
			// property setter then sets the count again from Length, which gives the same value.
			this._BeamFormingMicrophonesCount = 0;
			this.BeamFormingMicrophones = new CBeamFormingMicrophone[_BeamFormingMicrophonesCount];
			for (int i = 0; i < _BeamFormingMicrophones.Length; i++)
			{
				_BeamFormingMicrophones[i] = new CBeamFormingMicrophone();
				_BeamFormingMicrophones[i].ID = (uint)i;
			}



			this._DevicesCount = 0;
			this.Devices = new CDevice[_DevicesCount];
			for (int i = 0; i < _Devices.Length; i++)
			{
				_Devices[i] = new CDevice();
				_Devices[i].DeviceID = (uint)i;
			}



			this._CobraNetsCount = 0;
			this.CobraNets = new CCobraNet[_CobraNetsCount];
			for (int i = 0; i < _CobraNets.Length; i++)
			{
				_CobraNets[i] = new CCobraNet();
				_CobraNets[i].ID = (uint)i;
			}



			// Reset in place rather than replaced with a new object, unlike the arrays.
			this.LocationID.SetDefaultValues();



			this._PhysicalRoomsCount = 0;
			this.PhysicalRooms = new CPhysicalRoom[_PhysicalRoomsCount];
			for (int i = 0; i < _PhysicalRooms.Length; i++)
			{
				_PhysicalRooms[i] = new CPhysicalRoom();
				_PhysicalRooms[i].ID = (uint)i;
			}



			// The ID is assigned after the reset so that the reset's own default cannot overwrite
			// it.
			this.SystemRoom.SetDefaultValues();
			this.SystemRoom.ID = 1;

			this._DanteBoxesCount = 0;
			this.DanteBoxes = new CDante[_DanteBoxesCount];
			for (int i = 0; i < _DanteBoxes.Length; i++)
			{
				_DanteBoxes[i] = new CDante();
				_DanteBoxes[i].ID = (uint)i;
			}



			this._ConnectorsInUseArrayCount = 0;
			this.ConnectorsInUseArray = new CConnectorsInUse[_ConnectorsInUseArrayCount];
			// Each element type takes its index in a different field: DeviceID here and in the
			// PLink, controller and card-pair arrays, PhysRoomID for AllocatedConnectors, and
			// KernelRoomChannelID for KernelRoomChannels.
			for (int i = 0; i < _ConnectorsInUseArray.Length; i++)
			{
				_ConnectorsInUseArray[i] = new CConnectorsInUse();
				_ConnectorsInUseArray[i].DeviceID = (uint)i;
			}



			this._DevicePoolResourcesCount = 0;
			this.DevicePoolResources = new CDevicePoolResource[_DevicePoolResourcesCount];
			for (int i = 0; i < _DevicePoolResources.Length; i++)
			{
				_DevicePoolResources[i] = new CDevicePoolResource();
				_DevicePoolResources[i].ID = (uint)i;
			}



			this._AllocatedConnectorsCount = 0;
			this.AllocatedConnectors = new CChannelConnector[_AllocatedConnectorsCount];
			for (int i = 0; i < _AllocatedConnectors.Length; i++)
			{
				_AllocatedConnectors[i] = new CChannelConnector();
				_AllocatedConnectors[i].PhysRoomID = (uint)i;
			}



			this._PLinkDeviceAllocationsCount = 0;
			this.PLinkDeviceAllocations = new CPLinkDeviceAllocation[_PLinkDeviceAllocationsCount];
			for (int i = 0; i < _PLinkDeviceAllocations.Length; i++)
			{
				_PLinkDeviceAllocations[i] = new CPLinkDeviceAllocation();
				_PLinkDeviceAllocations[i].DeviceID = (uint)i;
			}



			this._GPIOPinsCount = 0;
			this.GPIOPins = new CGPIOPin[_GPIOPinsCount];
			for (int i = 0; i < _GPIOPins.Length; i++)
			{
				_GPIOPins[i] = new CGPIOPin();
				_GPIOPins[i].ID = (uint)i;
			}



			this._KernelRoomChannelsCount = 0;
			this.KernelRoomChannels = new CKernelRoomChannel[_KernelRoomChannelsCount];
			for (int i = 0; i < _KernelRoomChannels.Length; i++)
			{
				_KernelRoomChannels[i] = new CKernelRoomChannel();
				_KernelRoomChannels[i].KernelRoomChannelID = (uint)i;
			}


			// Reset in place like LocationID and SystemRoom; its position in this sequence has no
			// effect on the arrays.
			this.StackSettingsObj.SetDefaultValues();


			this._ControllerAllocationObjArrayCount = 0;
			this.ControllerAllocationObjArray = new CControllerAllocationObj[_ControllerAllocationObjArrayCount];
			for (int i = 0; i < _ControllerAllocationObjArray.Length; i++)
			{
				_ControllerAllocationObjArray[i] = new CControllerAllocationObj();
				_ControllerAllocationObjArray[i].DeviceID = (uint)i;
			}

			this._DeviceCardPairArrayCount = 0;
			this.DeviceCardPairArray = new CDeviceCardPair[_DeviceCardPairArrayCount];
			for (int i = 0; i < _DeviceCardPairArray.Length; i++)
			{
				_DeviceCardPairArray[i] = new CDeviceCardPair();
				_DeviceCardPairArray[i].DeviceID = (uint)i;
			}



		}

		/// <summary>
		/// Copies the scalars through the validating setters, raising PropertyChanged for each, and
		/// then assigns every array and child object from the source. The arrays are taken by
		/// reference, so afterwards both kernels hold the same array instances, and a change to an
		/// element through one kernel is visible through the other. SetLocalObject relies on this
		/// method to apply a whole CKernel.
		/// </summary>
		public void SetValues(CKernel kernel)
		{
			this.Name = kernel.Name;

			this.ID = kernel.ID;

			this.StackName = kernel.StackName;

			this.SolutionName = kernel.SolutionName;

			this.Description = kernel.Description;

			this.Author = kernel.Author;

			this.MajorVersion = kernel.MajorVersion;

			this.MinorVersion = kernel.MinorVersion;

			this.NextPhysRoomID = kernel.NextPhysRoomID;

			this.NextDeviceID = kernel.NextDeviceID;

			this.NextKernelRoomChannelID = kernel.NextKernelRoomChannelID;

			this.NextPLinkDeviceID = kernel.NextPLinkDeviceID;

			this.NextGPIOPinID = kernel.NextGPIOPinID;

			this.NextDevicePoolResourceID = kernel.NextDevicePoolResourceID;

			// The array setters also take the source array's Length as the count, so the counts
			// stay matched without being copied separately.
			this.BeamFormingMicrophones = kernel.BeamFormingMicrophones;

			this.Devices = kernel.Devices;

			this.CobraNets = kernel.CobraNets;

			this.LocationID = kernel.LocationID;

			this.PhysicalRooms = kernel.PhysicalRooms;

			this.SystemRoom = kernel.SystemRoom;

			this.DanteBoxes = kernel.DanteBoxes;

			this.ConnectorsInUseArray = kernel.ConnectorsInUseArray;

			this.DevicePoolResources = kernel.DevicePoolResources;

			this.AllocatedConnectors = kernel.AllocatedConnectors;

			this.PLinkDeviceAllocations = kernel.PLinkDeviceAllocations;

			this.GPIOPins = kernel.GPIOPins;

			this.KernelRoomChannels = kernel.KernelRoomChannels;

			this.StackSettingsObj = kernel.StackSettingsObj;

			this.ControllerAllocationObjArray = kernel.ControllerAllocationObjArray;

			this.DeviceCardPairArray = kernel.DeviceCardPairArray;
		}




		#endregion

		#region Get Methods

		#endregion

		#region Utility

		/// <summary>
		/// True only when other is a CKernel whose fourteen scalar fields match and whose thirteen
		/// arrays and three child objects match element by element. Because &amp;&amp;
		/// short-circuits, comparison stops at the first difference. Strings compare by value with
		/// ==. The array helpers need other's arrays to be non-null.
		/// </summary>
		public override bool Equals(object other)
		{
			return ((other is CKernel) &&

			 (_Kernel.Name == ((CKernel)other)._Kernel.Name) &&
			 (_Kernel.ID == ((CKernel)other)._Kernel.ID) &&
			 (_Kernel.StackName == ((CKernel)other)._Kernel.StackName) &&
			 (_Kernel.SolutionName == ((CKernel)other)._Kernel.SolutionName) &&
			 (_Kernel.Description == ((CKernel)other)._Kernel.Description) &&
			 (_Kernel.Author == ((CKernel)other)._Kernel.Author) &&
			 (_Kernel.MajorVersion == ((CKernel)other)._Kernel.MajorVersion) &&
			 (_Kernel.MinorVersion == ((CKernel)other)._Kernel.MinorVersion) &&
			 (_Kernel.NextPhysRoomID == ((CKernel)other)._Kernel.NextPhysRoomID) &&
			 (_Kernel.NextDeviceID == ((CKernel)other)._Kernel.NextDeviceID) &&
			 (_Kernel.NextKernelRoomChannelID == ((CKernel)other)._Kernel.NextKernelRoomChannelID) &&
			 (_Kernel.NextPLinkDeviceID == ((CKernel)other)._Kernel.NextPLinkDeviceID) &&
			 (_Kernel.NextGPIOPinID == ((CKernel)other)._Kernel.NextGPIOPinID) &&
			 (_Kernel.NextDevicePoolResourceID == ((CKernel)other)._Kernel.NextDevicePoolResourceID) &&
			 (this.BeamFormingMicrophonesEquals(((CKernel)other)._BeamFormingMicrophones) == true) &&
			 (this.DevicesEquals(((CKernel)other)._Devices) == true) &&
			 (this.CobraNetsEquals(((CKernel)other)._CobraNets) == true) &&
			 (this._LocationID.Equals(((CKernel)other)._LocationID)) &&
			 (this.PhysicalRoomsEquals(((CKernel)other)._PhysicalRooms) == true) &&
			 (this._SystemRoom.Equals(((CKernel)other)._SystemRoom)) &&
			 (this.DanteBoxesEquals(((CKernel)other)._DanteBoxes) == true) &&
			 (this.ConnectorsInUseArrayEquals(((CKernel)other)._ConnectorsInUseArray) == true) &&
			 (this.DevicePoolResourcesEquals(((CKernel)other)._DevicePoolResources) == true) &&
			 (this.AllocatedConnectorsEquals(((CKernel)other)._AllocatedConnectors) == true) &&
			 (this.PLinkDeviceAllocationsEquals(((CKernel)other)._PLinkDeviceAllocations) == true) &&
			 (this.GPIOPinsEquals(((CKernel)other)._GPIOPins) == true) &&
			 (this.KernelRoomChannelsEquals(((CKernel)other)._KernelRoomChannels) == true) &&
			 (this._StackSettingsObj.Equals(((CKernel)other)._StackSettingsObj)) &&
			 (this.ControllerAllocationObjArrayEquals(((CKernel)other)._ControllerAllocationObjArray) == true) &&
			(this.DeviceCardPairArrayEquals(((CKernel)other)._DeviceCardPairArray) == true));
		}


		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return ((IsValidName(_Kernel.Name) == true) ||
			 (IsValidID(_Kernel.ID) == true) ||
			 (IsValidStackName(_Kernel.StackName) == true) ||
			 (IsValidSolutionName(_Kernel.SolutionName) == true) ||
			 (IsValidDescription(_Kernel.Description) == true) ||
			 (IsValidAuthor(_Kernel.Author) == true) ||
			 (IsValidMajorVersion(_Kernel.MajorVersion) == true) ||
			 (IsValidMinorVersion(_Kernel.MinorVersion) == true) ||
			 (IsValidNextPhysRoomID(_Kernel.NextPhysRoomID) == true) ||
			 (IsValidNextDeviceID(_Kernel.NextDeviceID) == true) ||
			 (IsValidNextKernelRoomChannelID(_Kernel.NextKernelRoomChannelID) == true) ||
			 (IsValidNextPLinkDeviceID(_Kernel.NextPLinkDeviceID) == true) ||
			 (IsValidNextGPIOPinID(_Kernel.NextGPIOPinID) == true) ||
			 (IsValidNextDevicePoolResourceID(_Kernel.NextDevicePoolResourceID) == true));
		}




		/// <summary>
		/// Serializes the kernel in two passes. First every child produces its own payload and the
		/// lengths are summed so the buffer can be sized exactly; then the pieces are copied into
		/// payload.Payload at a running offset. The write order must stay identical to the read
		/// order in SetPayloadData. Any exception sets the result to false, and the payload keeps
		/// its InitPayload header while its byte array may be missing or partly filled.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool ret = true;
			// Runs before the try block so the out parameter is assigned even when serialization
			// throws.
			C1Packet.InitPayload(out payload, (byte)Constants.EPayloadType.Kernel, 1);
			try
			{
				// Each string becomes a nested payload. Only its header PayloadLength is used
				// here, both for sizing the buffer and for advancing the offset.
				C1Packet.SPayload Name_PayloadObj = C1Packet.CreateStringPayload(_Kernel.Name, 0);
				C1Packet.SPayload StackName_PayloadObj = C1Packet.CreateStringPayload(_Kernel.StackName, 0);
				C1Packet.SPayload SolutionName_PayloadObj = C1Packet.CreateStringPayload(_Kernel.SolutionName, 0);
				C1Packet.SPayload Description_PayloadObj = C1Packet.CreateStringPayload(_Kernel.Description, 0);
				C1Packet.SPayload Author_PayloadObj = C1Packet.CreateStringPayload(_Kernel.Author, 0);
				C1Packet.SPayload MajorVersion_PayloadObj = C1Packet.CreateStringPayload(_Kernel.MajorVersion, 0);
				C1Packet.SPayload MinorVersion_PayloadObj = C1Packet.CreateStringPayload(_Kernel.MinorVersion, 0);
				// Despite its name, this total accumulates the payload lengths of the elements of
				// all thirteen arrays, not only the microphones. It is the one figure added to
				// DataSize for every array element.
				uint BeamFormingMicrophones_ArrayByteCount = 0;
				C1Packet.SPayload[] BeamFormingMicrophones_Payloads = new C1Packet.SPayload[_BeamFormingMicrophones.Length];
				for (int i = 0; i < _BeamFormingMicrophones.Length; i++)
				{
					// The element's own return value is ignored; only the filled payload and its
					// length are used.
					_BeamFormingMicrophones[i].GetPayloadData(out BeamFormingMicrophones_Payloads[i]);
					BeamFormingMicrophones_ArrayByteCount = BeamFormingMicrophones_ArrayByteCount + BeamFormingMicrophones_Payloads[i].Header.PayloadLength;
				}

				C1Packet.SPayload[] Devices_Payloads = new C1Packet.SPayload[_Devices.Length];
				for (int i = 0; i < _Devices.Length; i++)
				{
					_Devices[i].GetPayloadData(out Devices_Payloads[i]);
					BeamFormingMicrophones_ArrayByteCount = BeamFormingMicrophones_ArrayByteCount + Devices_Payloads[i].Header.PayloadLength;
				}

				C1Packet.SPayload[] CobraNets_Payloads = new C1Packet.SPayload[_CobraNets.Length];
				for (int i = 0; i < _CobraNets.Length; i++)
				{
					_CobraNets[i].GetPayloadData(out CobraNets_Payloads[i]);
					BeamFormingMicrophones_ArrayByteCount = BeamFormingMicrophones_ArrayByteCount + CobraNets_Payloads[i].Header.PayloadLength;
				}

				// LocationID is serialized as a single nested payload between the CobraNets
				// elements and the PhysicalRooms count.
				C1Packet.SPayload LocationID_PayloadObj;
				_LocationID.GetPayloadData(out LocationID_PayloadObj);
				C1Packet.SPayload[] PhysicalRooms_Payloads = new C1Packet.SPayload[_PhysicalRooms.Length];
				for (int i = 0; i < _PhysicalRooms.Length; i++)
				{
					_PhysicalRooms[i].GetPayloadData(out PhysicalRooms_Payloads[i]);
					BeamFormingMicrophones_ArrayByteCount = BeamFormingMicrophones_ArrayByteCount + PhysicalRooms_Payloads[i].Header.PayloadLength;
				}

				// SystemRoom follows the PhysicalRooms elements in the output.
				C1Packet.SPayload SystemRoom_PayloadObj;
				_SystemRoom.GetPayloadData(out SystemRoom_PayloadObj);
				C1Packet.SPayload[] DanteBoxes_Payloads = new C1Packet.SPayload[_DanteBoxes.Length];
				for (int i = 0; i < _DanteBoxes.Length; i++)
				{
					_DanteBoxes[i].GetPayloadData(out DanteBoxes_Payloads[i]);
					BeamFormingMicrophones_ArrayByteCount = BeamFormingMicrophones_ArrayByteCount + DanteBoxes_Payloads[i].Header.PayloadLength;
				}

				C1Packet.SPayload[] ConnectorsInUseArray_Payloads = new C1Packet.SPayload[_ConnectorsInUseArray.Length];
				for (int i = 0; i < _ConnectorsInUseArray.Length; i++)
				{
					_ConnectorsInUseArray[i].GetPayloadData(out ConnectorsInUseArray_Payloads[i]);
					BeamFormingMicrophones_ArrayByteCount = BeamFormingMicrophones_ArrayByteCount + ConnectorsInUseArray_Payloads[i].Header.PayloadLength;
				}

				C1Packet.SPayload[] DevicePoolResources_Payloads = new C1Packet.SPayload[_DevicePoolResources.Length];
				for (int i = 0; i < _DevicePoolResources.Length; i++)
				{
					_DevicePoolResources[i].GetPayloadData(out DevicePoolResources_Payloads[i]);
					BeamFormingMicrophones_ArrayByteCount = BeamFormingMicrophones_ArrayByteCount + DevicePoolResources_Payloads[i].Header.PayloadLength;
				}

				C1Packet.SPayload[] AllocatedConnectors_Payloads = new C1Packet.SPayload[_AllocatedConnectors.Length];
				for (int i = 0; i < _AllocatedConnectors.Length; i++)
				{
					_AllocatedConnectors[i].GetPayloadData(out AllocatedConnectors_Payloads[i]);
					BeamFormingMicrophones_ArrayByteCount = BeamFormingMicrophones_ArrayByteCount + AllocatedConnectors_Payloads[i].Header.PayloadLength;
				}

				C1Packet.SPayload[] PLinkDeviceAllocations_Payloads = new C1Packet.SPayload[_PLinkDeviceAllocations.Length];
				for (int i = 0; i < _PLinkDeviceAllocations.Length; i++)
				{
					_PLinkDeviceAllocations[i].GetPayloadData(out PLinkDeviceAllocations_Payloads[i]);
					BeamFormingMicrophones_ArrayByteCount = BeamFormingMicrophones_ArrayByteCount + PLinkDeviceAllocations_Payloads[i].Header.PayloadLength;
				}

				C1Packet.SPayload[] GPIOPins_Payloads = new C1Packet.SPayload[_GPIOPins.Length];
				for (int i = 0; i < _GPIOPins.Length; i++)
				{
					_GPIOPins[i].GetPayloadData(out GPIOPins_Payloads[i]);
					BeamFormingMicrophones_ArrayByteCount = BeamFormingMicrophones_ArrayByteCount + GPIOPins_Payloads[i].Header.PayloadLength;
				}

				C1Packet.SPayload[] KernelRoomChannels_Payloads = new C1Packet.SPayload[_KernelRoomChannels.Length];
				for (int i = 0; i < _KernelRoomChannels.Length; i++)
				{
					_KernelRoomChannels[i].GetPayloadData(out KernelRoomChannels_Payloads[i]);
					BeamFormingMicrophones_ArrayByteCount = BeamFormingMicrophones_ArrayByteCount + KernelRoomChannels_Payloads[i].Header.PayloadLength;
				}

				// StackSettingsObj sits between the KernelRoomChannels elements and the
				// ControllerAllocationObjArray count.
				C1Packet.SPayload StackSettingsObj_PayloadObj;
				_StackSettingsObj.GetPayloadData(out StackSettingsObj_PayloadObj);
				C1Packet.SPayload[] ControllerAllocationObjArray_Payloads = new C1Packet.SPayload[_ControllerAllocationObjArray.Length];
				for (int i = 0; i < _ControllerAllocationObjArray.Length; i++)
				{
					_ControllerAllocationObjArray[i].GetPayloadData(out ControllerAllocationObjArray_Payloads[i]);
					BeamFormingMicrophones_ArrayByteCount = BeamFormingMicrophones_ArrayByteCount + ControllerAllocationObjArray_Payloads[i].Header.PayloadLength;
				}

				C1Packet.SPayload[] DeviceCardPairArray_Payloads = new C1Packet.SPayload[_DeviceCardPairArray.Length];
				for (int i = 0; i < _DeviceCardPairArray.Length; i++)
				{
					_DeviceCardPairArray[i].GetPayloadData(out DeviceCardPairArray_Payloads[i]);
					BeamFormingMicrophones_ArrayByteCount = BeamFormingMicrophones_ArrayByteCount + DeviceCardPairArray_Payloads[i].Header.PayloadLength;
				}


				UInt32 uintOffset = 0;
				// There are twenty fixed 4-byte slots: one for ID, six for the Next* counters and
				// thirteen array counts, 80 bytes in all; the rest are variable payload lengths.
				// For example, with every array empty, DataSize is the seven string payload
				// lengths plus the LocationID, SystemRoom and StackSettingsObj payload lengths
				// plus 80.
				UInt32 DataSize = (Name_PayloadObj.Header.PayloadLength + 4 + StackName_PayloadObj.Header.PayloadLength + SolutionName_PayloadObj.Header.PayloadLength + Description_PayloadObj.Header.PayloadLength + Author_PayloadObj.Header.PayloadLength + MajorVersion_PayloadObj.Header.PayloadLength + MinorVersion_PayloadObj.Header.PayloadLength + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + LocationID_PayloadObj.Header.PayloadLength + 4 + SystemRoom_PayloadObj.Header.PayloadLength + 4 + 4 + 4 + 4 + 4 + 4 + 4 + StackSettingsObj_PayloadObj.Header.PayloadLength + 4 + 4 + BeamFormingMicrophones_ArrayByteCount);
				payload.Payload = new byte[DataSize];
				// The offset advances by the same PayloadLength values that were summed into
				// DataSize, so the copies line up with the sizing pass.
				C1Packet.PayloadToByteArray(Name_PayloadObj).CopyTo(payload.Payload, uintOffset);
				uintOffset = uintOffset + Name_PayloadObj.Header.PayloadLength;
				// BitConverter writes the ID in the machine's byte order, matching the
				// BitConverter.ToUInt32 read in SetPayloadData.
				BitConverter.GetBytes(_Kernel.ID).CopyTo(payload.Payload, uintOffset);
				uintOffset += sizeof(UInt32);
				C1Packet.PayloadToByteArray(StackName_PayloadObj).CopyTo(payload.Payload, uintOffset);
				uintOffset = uintOffset + StackName_PayloadObj.Header.PayloadLength;
				C1Packet.PayloadToByteArray(SolutionName_PayloadObj).CopyTo(payload.Payload, uintOffset);
				uintOffset = uintOffset + SolutionName_PayloadObj.Header.PayloadLength;
				C1Packet.PayloadToByteArray(Description_PayloadObj).CopyTo(payload.Payload, uintOffset);
				uintOffset = uintOffset + Description_PayloadObj.Header.PayloadLength;
				C1Packet.PayloadToByteArray(Author_PayloadObj).CopyTo(payload.Payload, uintOffset);
				uintOffset = uintOffset + Author_PayloadObj.Header.PayloadLength;
				C1Packet.PayloadToByteArray(MajorVersion_PayloadObj).CopyTo(payload.Payload, uintOffset);
				uintOffset = uintOffset + MajorVersion_PayloadObj.Header.PayloadLength;
				C1Packet.PayloadToByteArray(MinorVersion_PayloadObj).CopyTo(payload.Payload, uintOffset);
				uintOffset = uintOffset + MinorVersion_PayloadObj.Header.PayloadLength;
				BitConverter.GetBytes(_Kernel.NextPhysRoomID).CopyTo(payload.Payload, uintOffset);
				uintOffset += sizeof(UInt32);
				BitConverter.GetBytes(_Kernel.NextDeviceID).CopyTo(payload.Payload, uintOffset);
				uintOffset += sizeof(UInt32);
				BitConverter.GetBytes(_Kernel.NextKernelRoomChannelID).CopyTo(payload.Payload, uintOffset);
				uintOffset += sizeof(UInt32);
				BitConverter.GetBytes(_Kernel.NextPLinkDeviceID).CopyTo(payload.Payload, uintOffset);
				uintOffset += sizeof(UInt32);
				BitConverter.GetBytes(_Kernel.NextGPIOPinID).CopyTo(payload.Payload, uintOffset);
				uintOffset += sizeof(UInt32);
				BitConverter.GetBytes(_Kernel.NextDevicePoolResourceID).CopyTo(payload.Payload, uintOffset);
				uintOffset += sizeof(UInt32);
				// Each array is written as its count field followed by its elements. The count
				// comes from the stored field while the loop runs over the payload array's Length,
				// so the two must be equal for the reader to line up.
				BitConverter.GetBytes(_BeamFormingMicrophonesCount).CopyTo(payload.Payload, uintOffset);
				uintOffset += sizeof(uint);
				for (int i = 0; i < BeamFormingMicrophones_Payloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(BeamFormingMicrophones_Payloads[i]).CopyTo(payload.Payload, uintOffset);
					uintOffset = uintOffset + BeamFormingMicrophones_Payloads[i].Header.PayloadLength;
				}

				BitConverter.GetBytes(_DevicesCount).CopyTo(payload.Payload, uintOffset);
				uintOffset += sizeof(uint);
				for (int i = 0; i < Devices_Payloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(Devices_Payloads[i]).CopyTo(payload.Payload, uintOffset);
					uintOffset = uintOffset + Devices_Payloads[i].Header.PayloadLength;
				}

				BitConverter.GetBytes(_CobraNetsCount).CopyTo(payload.Payload, uintOffset);
				uintOffset += sizeof(uint);
				for (int i = 0; i < CobraNets_Payloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(CobraNets_Payloads[i]).CopyTo(payload.Payload, uintOffset);
					uintOffset = uintOffset + CobraNets_Payloads[i].Header.PayloadLength;
				}

				// LocationID is written after the CobraNets elements and before the PhysicalRooms
				// count, in the same place the reader expects it.
				C1Packet.PayloadToByteArray(LocationID_PayloadObj).CopyTo(payload.Payload, uintOffset);
				uintOffset = uintOffset + LocationID_PayloadObj.Header.PayloadLength;
				BitConverter.GetBytes(_PhysicalRoomsCount).CopyTo(payload.Payload, uintOffset);
				uintOffset += sizeof(uint);
				for (int i = 0; i < PhysicalRooms_Payloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(PhysicalRooms_Payloads[i]).CopyTo(payload.Payload, uintOffset);
					uintOffset = uintOffset + PhysicalRooms_Payloads[i].Header.PayloadLength;
				}

				// SystemRoom goes between the PhysicalRooms elements and the DanteBoxes count.
				C1Packet.PayloadToByteArray(SystemRoom_PayloadObj).CopyTo(payload.Payload, uintOffset);
				uintOffset = uintOffset + SystemRoom_PayloadObj.Header.PayloadLength;
				BitConverter.GetBytes(_DanteBoxesCount).CopyTo(payload.Payload, uintOffset);
				uintOffset += sizeof(uint);
				for (int i = 0; i < DanteBoxes_Payloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(DanteBoxes_Payloads[i]).CopyTo(payload.Payload, uintOffset);
					uintOffset = uintOffset + DanteBoxes_Payloads[i].Header.PayloadLength;
				}

				BitConverter.GetBytes(_ConnectorsInUseArrayCount).CopyTo(payload.Payload, uintOffset);
				uintOffset += sizeof(uint);
				for (int i = 0; i < ConnectorsInUseArray_Payloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(ConnectorsInUseArray_Payloads[i]).CopyTo(payload.Payload, uintOffset);
					uintOffset = uintOffset + ConnectorsInUseArray_Payloads[i].Header.PayloadLength;
				}

				BitConverter.GetBytes(_DevicePoolResourcesCount).CopyTo(payload.Payload, uintOffset);
				uintOffset += sizeof(uint);
				for (int i = 0; i < DevicePoolResources_Payloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(DevicePoolResources_Payloads[i]).CopyTo(payload.Payload, uintOffset);
					uintOffset = uintOffset + DevicePoolResources_Payloads[i].Header.PayloadLength;
				}

				BitConverter.GetBytes(_AllocatedConnectorsCount).CopyTo(payload.Payload, uintOffset);
				uintOffset += sizeof(uint);
				for (int i = 0; i < AllocatedConnectors_Payloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(AllocatedConnectors_Payloads[i]).CopyTo(payload.Payload, uintOffset);
					uintOffset = uintOffset + AllocatedConnectors_Payloads[i].Header.PayloadLength;
				}

				BitConverter.GetBytes(_PLinkDeviceAllocationsCount).CopyTo(payload.Payload, uintOffset);
				uintOffset += sizeof(uint);
				for (int i = 0; i < PLinkDeviceAllocations_Payloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(PLinkDeviceAllocations_Payloads[i]).CopyTo(payload.Payload, uintOffset);
					uintOffset = uintOffset + PLinkDeviceAllocations_Payloads[i].Header.PayloadLength;
				}

				BitConverter.GetBytes(_GPIOPinsCount).CopyTo(payload.Payload, uintOffset);
				uintOffset += sizeof(uint);
				for (int i = 0; i < GPIOPins_Payloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(GPIOPins_Payloads[i]).CopyTo(payload.Payload, uintOffset);
					uintOffset = uintOffset + GPIOPins_Payloads[i].Header.PayloadLength;
				}

				BitConverter.GetBytes(_KernelRoomChannelsCount).CopyTo(payload.Payload, uintOffset);
				uintOffset += sizeof(uint);
				for (int i = 0; i < KernelRoomChannels_Payloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(KernelRoomChannels_Payloads[i]).CopyTo(payload.Payload, uintOffset);
					uintOffset = uintOffset + KernelRoomChannels_Payloads[i].Header.PayloadLength;
				}

				// StackSettingsObj goes between the KernelRoomChannels elements and the
				// ControllerAllocationObjArray count.
				C1Packet.PayloadToByteArray(StackSettingsObj_PayloadObj).CopyTo(payload.Payload, uintOffset);
				uintOffset = uintOffset + StackSettingsObj_PayloadObj.Header.PayloadLength;
				BitConverter.GetBytes(_ControllerAllocationObjArrayCount).CopyTo(payload.Payload, uintOffset);
				uintOffset += sizeof(uint);
				for (int i = 0; i < ControllerAllocationObjArray_Payloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(ControllerAllocationObjArray_Payloads[i]).CopyTo(payload.Payload, uintOffset);
					uintOffset = uintOffset + ControllerAllocationObjArray_Payloads[i].Header.PayloadLength;
				}

				BitConverter.GetBytes(_DeviceCardPairArrayCount).CopyTo(payload.Payload, uintOffset);
				uintOffset += sizeof(uint);
				for (int i = 0; i < DeviceCardPairArray_Payloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(DeviceCardPairArray_Payloads[i]).CopyTo(payload.Payload, uintOffset);
					uintOffset = uintOffset + DeviceCardPairArray_Payloads[i].Header.PayloadLength;
				}

				// Called once, after the buffer is complete, so it sees the finished byte array.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Rejects any payload whose type is not Kernel, then parses with a running offset.
		/// ByteArrayToPayload advances the offset for each nested payload, and the code advances it
		/// by 4 for each uint. When isCopy is set, Name, ID and LocationID are read only to move
		/// the offset and keep their current values, and isCopy is also passed to every child.
		/// Scalars go through the validating setters, so an out-of-range value is skipped silently
		/// rather than failing the call. Any exception returns false and leaves the object partly
		/// updated.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool ret = true;
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Kernel)
			{
				try
				{
					UInt32 uintOffset = 0;
					// Name's nested payload is always consumed, even for a copy, so that the
					// offset reaches the ID.
					C1Packet.SPayload Name_PayloadObj = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
					if (!(isCopy))
					{
						this.Name = System.Text.Encoding.UTF8.GetString(Name_PayloadObj.Payload);
					}
					if (!(isCopy))
					{
						this.ID = BitConverter.ToUInt32(payload.Payload, (int)uintOffset);
					}
					// The offset moves past the ID whether or not the ID was applied.
					uintOffset += sizeof(UInt32);
					C1Packet.SPayload StackName_PayloadObj = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
					// Decoded as UTF-8. A decoded StackName longer than 16 characters is dropped
					// by the setter, and the old value remains.
					this.StackName = System.Text.Encoding.UTF8.GetString(StackName_PayloadObj.Payload);
					C1Packet.SPayload SolutionName_PayloadObj = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
					this.SolutionName = System.Text.Encoding.UTF8.GetString(SolutionName_PayloadObj.Payload);
					C1Packet.SPayload Description_PayloadObj = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
					this.Description = System.Text.Encoding.UTF8.GetString(Description_PayloadObj.Payload);
					C1Packet.SPayload Author_PayloadObj = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
					this.Author = System.Text.Encoding.UTF8.GetString(Author_PayloadObj.Payload);
					C1Packet.SPayload MajorVersion_PayloadObj = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
					this.MajorVersion = System.Text.Encoding.UTF8.GetString(MajorVersion_PayloadObj.Payload);
					C1Packet.SPayload MinorVersion_PayloadObj = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
					this.MinorVersion = System.Text.Encoding.UTF8.GetString(MinorVersion_PayloadObj.Payload);
					// The six counters are read back to back in the order GetPayloadData wrote
					// them. A value above 4294967040 is ignored by its setter.
					this.NextPhysRoomID = BitConverter.ToUInt32(payload.Payload, (int)uintOffset);
					uintOffset += sizeof(UInt32);
					this.NextDeviceID = BitConverter.ToUInt32(payload.Payload, (int)uintOffset);
					uintOffset += sizeof(UInt32);
					this.NextKernelRoomChannelID = BitConverter.ToUInt32(payload.Payload, (int)uintOffset);
					uintOffset += sizeof(UInt32);
					this.NextPLinkDeviceID = BitConverter.ToUInt32(payload.Payload, (int)uintOffset);
					uintOffset += sizeof(UInt32);
					this.NextGPIOPinID = BitConverter.ToUInt32(payload.Payload, (int)uintOffset);
					uintOffset += sizeof(UInt32);
					this.NextDevicePoolResourceID = BitConverter.ToUInt32(payload.Payload, (int)uintOffset);
					uintOffset += sizeof(UInt32);
					// Each array section is read as a count, then that many nested payloads. The
					// count and the new array replace the previous ones, so elements held before
					// the call are discarded.
					_BeamFormingMicrophonesCount = BitConverter.ToUInt32(payload.Payload, (int)uintOffset);
					uintOffset += sizeof(UInt32);
					// Compares the count with the bytes left after the count field. For example,
					// with 40 bytes left a count of 100 throws, and the catch turns that into a
					// false return before any array is allocated.
					CheckArrayCount(_BeamFormingMicrophonesCount, payload.Payload, uintOffset);
					_BeamFormingMicrophones = new CBeamFormingMicrophone[_BeamFormingMicrophonesCount];
					// An element that fails to parse sets the result to false and ends this loop,
					// leaving its later slots null. Parsing then continues with the next section
					// from wherever the offset now is.
					for (int i = 0; i < _BeamFormingMicrophonesCount; i++)
					{
						C1Packet.SPayload SP = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
						// Written through the property getter, which returns the array just
						// assigned to the field.
						BeamFormingMicrophones[i] = new CBeamFormingMicrophone();
						if (BeamFormingMicrophones[i].SetPayloadData(SP, isCopy) == false)
						{
							ret = false;
							break;
						}
					}

					// Devices follow the microphones directly, with the same
					// count-check-allocate-fill steps.
					_DevicesCount = BitConverter.ToUInt32(payload.Payload, (int)uintOffset);
					uintOffset += sizeof(UInt32);
					CheckArrayCount(_DevicesCount, payload.Payload, uintOffset);
					_Devices = new CDevice[_DevicesCount];
					for (int i = 0; i < _DevicesCount; i++)
					{
						C1Packet.SPayload SP = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
						Devices[i] = new CDevice();
						if (Devices[i].SetPayloadData(SP, isCopy) == false)
						{
							ret = false;
							break;
						}
					}

					_CobraNetsCount = BitConverter.ToUInt32(payload.Payload, (int)uintOffset);
					uintOffset += sizeof(UInt32);
					CheckArrayCount(_CobraNetsCount, payload.Payload, uintOffset);
					_CobraNets = new CCobraNet[_CobraNetsCount];
					for (int i = 0; i < _CobraNetsCount; i++)
					{
						C1Packet.SPayload SP = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
						CobraNets[i] = new CCobraNet();
						if (CobraNets[i].SetPayloadData(SP, isCopy) == false)
						{
							ret = false;
							break;
						}
					}

					// The location is read in every case to keep the offset aligned, but a copy
					// keeps its own.
					C1Packet.SPayload LocationID_PayloadObj = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
					if (!(isCopy))
					{
						LocationID.SetPayloadData(LocationID_PayloadObj, isCopy);
					}
					// The PhysicalRooms count is read immediately after the LocationID payload has
					// been consumed.
					_PhysicalRoomsCount = BitConverter.ToUInt32(payload.Payload, (int)uintOffset);
					uintOffset += sizeof(UInt32);
					CheckArrayCount(_PhysicalRoomsCount, payload.Payload, uintOffset);
					_PhysicalRooms = new CPhysicalRoom[_PhysicalRoomsCount];
					for (int i = 0; i < _PhysicalRoomsCount; i++)
					{
						C1Packet.SPayload SP = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
						PhysicalRooms[i] = new CPhysicalRoom();
						if (PhysicalRooms[i].SetPayloadData(SP, isCopy) == false)
						{
							ret = false;
							break;
						}
					}

					// SystemRoom is updated in place rather than replaced, and it receives isCopy
					// like the array elements.
					C1Packet.SPayload SystemRoom_PayloadObj = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
					SystemRoom.SetPayloadData(SystemRoom_PayloadObj, isCopy);
					_DanteBoxesCount = BitConverter.ToUInt32(payload.Payload, (int)uintOffset);
					uintOffset += sizeof(UInt32);
					CheckArrayCount(_DanteBoxesCount, payload.Payload, uintOffset);
					_DanteBoxes = new CDante[_DanteBoxesCount];
					for (int i = 0; i < _DanteBoxesCount; i++)
					{
						C1Packet.SPayload SP = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
						DanteBoxes[i] = new CDante();
						if (DanteBoxes[i].SetPayloadData(SP, isCopy) == false)
						{
							ret = false;
							break;
						}
					}

					_ConnectorsInUseArrayCount = BitConverter.ToUInt32(payload.Payload, (int)uintOffset);
					uintOffset += sizeof(UInt32);
					CheckArrayCount(_ConnectorsInUseArrayCount, payload.Payload, uintOffset);
					_ConnectorsInUseArray = new CConnectorsInUse[_ConnectorsInUseArrayCount];
					for (int i = 0; i < _ConnectorsInUseArrayCount; i++)
					{
						C1Packet.SPayload SP = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
						ConnectorsInUseArray[i] = new CConnectorsInUse();
						if (ConnectorsInUseArray[i].SetPayloadData(SP, isCopy) == false)
						{
							ret = false;
							break;
						}
					}

					_DevicePoolResourcesCount = BitConverter.ToUInt32(payload.Payload, (int)uintOffset);
					uintOffset += sizeof(UInt32);
					CheckArrayCount(_DevicePoolResourcesCount, payload.Payload, uintOffset);
					_DevicePoolResources = new CDevicePoolResource[_DevicePoolResourcesCount];
					for (int i = 0; i < _DevicePoolResourcesCount; i++)
					{
						C1Packet.SPayload SP = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
						DevicePoolResources[i] = new CDevicePoolResource();
						if (DevicePoolResources[i].SetPayloadData(SP, isCopy) == false)
						{
							ret = false;
							break;
						}
					}

					_AllocatedConnectorsCount = BitConverter.ToUInt32(payload.Payload, (int)uintOffset);
					uintOffset += sizeof(UInt32);
					CheckArrayCount(_AllocatedConnectorsCount, payload.Payload, uintOffset);
					_AllocatedConnectors = new CChannelConnector[_AllocatedConnectorsCount];
					for (int i = 0; i < _AllocatedConnectorsCount; i++)
					{
						C1Packet.SPayload SP = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
						AllocatedConnectors[i] = new CChannelConnector();
						if (AllocatedConnectors[i].SetPayloadData(SP, isCopy) == false)
						{
							ret = false;
							break;
						}
					}

					_PLinkDeviceAllocationsCount = BitConverter.ToUInt32(payload.Payload, (int)uintOffset);
					uintOffset += sizeof(UInt32);
					CheckArrayCount(_PLinkDeviceAllocationsCount, payload.Payload, uintOffset);
					_PLinkDeviceAllocations = new CPLinkDeviceAllocation[_PLinkDeviceAllocationsCount];
					for (int i = 0; i < _PLinkDeviceAllocationsCount; i++)
					{
						C1Packet.SPayload SP = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
						PLinkDeviceAllocations[i] = new CPLinkDeviceAllocation();
						if (PLinkDeviceAllocations[i].SetPayloadData(SP, isCopy) == false)
						{
							ret = false;
							break;
						}
					}

					_GPIOPinsCount = BitConverter.ToUInt32(payload.Payload, (int)uintOffset);
					uintOffset += sizeof(UInt32);
					CheckArrayCount(_GPIOPinsCount, payload.Payload, uintOffset);
					_GPIOPins = new CGPIOPin[_GPIOPinsCount];
					for (int i = 0; i < _GPIOPinsCount; i++)
					{
						C1Packet.SPayload SP = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
						GPIOPins[i] = new CGPIOPin();
						if (GPIOPins[i].SetPayloadData(SP, isCopy) == false)
						{
							ret = false;
							break;
						}
					}

					_KernelRoomChannelsCount = BitConverter.ToUInt32(payload.Payload, (int)uintOffset);
					uintOffset += sizeof(UInt32);
					CheckArrayCount(_KernelRoomChannelsCount, payload.Payload, uintOffset);
					_KernelRoomChannels = new CKernelRoomChannel[_KernelRoomChannelsCount];
					for (int i = 0; i < _KernelRoomChannelsCount; i++)
					{
						C1Packet.SPayload SP = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
						KernelRoomChannels[i] = new CKernelRoomChannel();
						if (KernelRoomChannels[i].SetPayloadData(SP, isCopy) == false)
						{
							ret = false;
							break;
						}
					}

					// StackSettingsObj is also parsed in place, between the KernelRoomChannels
					// elements and the controller allocation count.
					C1Packet.SPayload StackSettingsObj_PayloadObj = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
					StackSettingsObj.SetPayloadData(StackSettingsObj_PayloadObj, isCopy);
					_ControllerAllocationObjArrayCount = BitConverter.ToUInt32(payload.Payload, (int)uintOffset);
					uintOffset += sizeof(UInt32);
					CheckArrayCount(_ControllerAllocationObjArrayCount, payload.Payload, uintOffset);
					_ControllerAllocationObjArray = new CControllerAllocationObj[_ControllerAllocationObjArrayCount];
					for (int i = 0; i < _ControllerAllocationObjArrayCount; i++)
					{
						C1Packet.SPayload SP = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
						ControllerAllocationObjArray[i] = new CControllerAllocationObj();
						if (ControllerAllocationObjArray[i].SetPayloadData(SP, isCopy) == false)
						{
							ret = false;
							break;
						}
					}

					// DeviceCardPairArray is the last section, matching its position as the final
					// write in GetPayloadData.
					_DeviceCardPairArrayCount = BitConverter.ToUInt32(payload.Payload, (int)uintOffset);
					uintOffset += sizeof(UInt32);
					CheckArrayCount(_DeviceCardPairArrayCount, payload.Payload, uintOffset);
					_DeviceCardPairArray = new CDeviceCardPair[_DeviceCardPairArrayCount];
					for (int i = 0; i < _DeviceCardPairArrayCount; i++)
					{
						C1Packet.SPayload SP = C1Packet.ByteArrayToPayload(payload.Payload, ref uintOffset);
						DeviceCardPairArray[i] = new CDeviceCardPair();
						if (DeviceCardPairArray[i].SetPayloadData(SP, isCopy) == false)
						{
							ret = false;
							break;
						}
					}
				}
				catch
				{
					ret = false;
				}
			}
			else
			{
				// The payload type does not match, so nothing is read and the object is unchanged.
				ret = false;
			}
			return ret;
		}


		/// <summary>
		/// When addNode is true, the kernel's path becomes the parent's nodes plus one node of type
		/// Kernel whose ObjectID is this kernel's ID; when it is false, the existing LocationID is
		/// kept. In both cases the resulting IDNode array is handed to the child objects, each of
		/// which extends it for itself. For example, a two-node parent path gives the kernel a
		/// three-node path with Count 3.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (addNode == true)
			{
				CIDNode objectID = new CIDNode();
				objectID.ObjectID = this.ID;
				objectID.Type = (ushort)Constants.EObjects.Kernel;
				// A new array is built instead of writing into nodes, so the caller's array is
				// left unchanged.
				CIDNode[] tempNodes = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; i++)
				{
					tempNodes[i] = nodes[i];
				}
				tempNodes[(tempNodes.Length - 1)] = objectID;
				// VersionNumber, Count and IDNode are set before serializing, and TotalSize is
				// taken from the serialized LocationID afterwards, so it reflects the new node
				// list.
				this.LocationID.VersionNumber = 1;
				this.LocationID.Count = (byte)tempNodes.Length;
				this.LocationID.IDNode = tempNodes;
				C1Packet.SPayload temp;
				this.LocationID.GetPayloadData(out temp);
				this.LocationID.TotalSize = temp.Header.PayloadLength;
			}
			// Children receive this kernel's full path. Because ID forms the last node, changing
			// ID later leaves these paths stale until this method runs again.
			foreach (CBeamFormingMicrophone prop in _BeamFormingMicrophones)
			{
				prop.SetLocationNodes(this.LocationID.IDNode);
			}

			foreach (CDevice prop in _Devices)
			{
				prop.SetLocationNodes(this.LocationID.IDNode);
			}

			foreach (CCobraNet prop in _CobraNets)
			{
				prop.SetLocationNodes(this.LocationID.IDNode);
			}




			foreach (CPhysicalRoom prop in _PhysicalRooms)
			{
				prop.SetLocationNodes(this.LocationID.IDNode);
			}

			// The single children, SystemRoom and StackSettingsObj, receive the same path as the
			// array elements.
			this._SystemRoom.SetLocationNodes(this.LocationID.IDNode);
			foreach (CDante prop in _DanteBoxes)
			{
				prop.SetLocationNodes(this.LocationID.IDNode);
			}

			foreach (CConnectorsInUse prop in _ConnectorsInUseArray)
			{
				prop.SetLocationNodes(this.LocationID.IDNode);
			}

			foreach (CDevicePoolResource prop in _DevicePoolResources)
			{
				prop.SetLocationNodes(this.LocationID.IDNode);
			}

			foreach (CChannelConnector prop in _AllocatedConnectors)
			{
				prop.SetLocationNodes(this.LocationID.IDNode);
			}

			foreach (CPLinkDeviceAllocation prop in _PLinkDeviceAllocations)
			{
				prop.SetLocationNodes(this.LocationID.IDNode);
			}

			foreach (CGPIOPin prop in _GPIOPins)
			{
				prop.SetLocationNodes(this.LocationID.IDNode);
			}

			foreach (CKernelRoomChannel prop in _KernelRoomChannels)
			{
				prop.SetLocationNodes(this.LocationID.IDNode);
			}

			_StackSettingsObj.SetLocationNodes(this.LocationID.IDNode);
			foreach (CControllerAllocationObj prop in _ControllerAllocationObjArray)
			{
				prop.SetLocationNodes(this.LocationID.IDNode);
			}

		}
		#endregion

		#region Access

		/// <summary>
		/// Matches by path prefix. The request must be at least as long as this kernel's path and
		/// agree with it node for node over this kernel's part. An exact-length match returns this
		/// kernel, a longer request is passed to the children, and anything else gives null. For
		/// example, with kernel path [P, K]: [P, K] returns this, [P, K, R] searches the children,
		/// and [P] or [P, X, R] gives null.
		/// </summary>
		public virtual object GetLocalObject(CLocationID locationid)
		{
			object obj = null;
			CLocationID location_id = this.LocationID;
			if (location_id.Count <= locationid.Count)
			{
				bool checkObj = true;
				for (ushort i = 0; i < location_id.Count; i++)
				{
					if (location_id.IDNode[i].Equals(locationid.IDNode[i]) == false)
					{
						checkObj = false;
						break;
					}
				}
				if (checkObj == true)
				{
					if (locationid.Count > location_id.Count)
					{
						obj = GetLocalObjectFromChild(locationid);
					}
					else
					{
						obj = this;
					}
				}
			}
			return obj;
		}

		/// <summary>
		/// Uses the same prefix match as GetLocalObject. On an exact match only a CKernel is
		/// accepted, and its values are copied in through SetValues rather than the object itself
		/// being stored. A longer path is offered to the children. False means no match or the
		/// wrong type.
		/// </summary>
		public virtual bool SetLocalObject(CLocationID locationid, object obj)
		{
			bool ret = false;
			CLocationID location_id = this.LocationID;
			if (location_id.Count <= locationid.Count)
			{
				bool checkObj = true;
				for (ushort i = 0; i < location_id.Count; i++)
				{
					if (location_id.IDNode[i].Equals(locationid.IDNode[i]) == false)
					{
						checkObj = false;
						break;
					}
				}
				if (checkObj == true)
				{
					if (locationid.Count > location_id.Count)
					{
						ret = SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						if (obj is CKernel)
						{
							this.SetValues((CKernel)obj);
							ret = true;
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Resolves the location first. When it names this kernel, the property ID selects the
		/// scalar (see the *_PropertyID constants), and an unknown ID returns null. When it names a
		/// child, the child's own GetValue receives the full location and property ID. A location
		/// that matches nothing returns null.
		/// </summary>
		public virtual object GetValue(CLocationID locationid, uint propertyid)
		{
			object retValue = null;
			object localObj = GetLocalObject(locationid);
			if (localObj != null)
			{
				if (localObj is CKernel)
				{
					switch (propertyid)
					{
						case 0:
							retValue = this.Name;
							break;
						case 154:
							retValue = this.ID;
							break;
						case 65765:
							retValue = this.StackName;
							break;
						case 65766:
							retValue = this.SolutionName;
							break;
						case 65767:
							retValue = this.Description;
							break;
						case 65768:
							retValue = this.Author;
							break;
						case 65769:
							retValue = this.MajorVersion;
							break;
						case 65770:
							retValue = this.MinorVersion;
							break;
						case 65771:
							retValue = this.NextPhysRoomID;
							break;
						case 65772:
							retValue = this.NextDeviceID;
							break;
						case 65773:
							retValue = this.NextKernelRoomChannelID;
							break;
						case 65774:
							retValue = this.NextPLinkDeviceID;
							break;
						case 65775:
							retValue = this.NextGPIOPinID;
							break;
						case 65776:
							retValue = this.NextDevicePoolResourceID;
							break;
					}
				}
				else
				{
					// Each type test is independent rather than chained with else, so for a child
					// object the last matching test decides retValue.
					if (localObj is CBeamFormingMicrophone)
					{
						retValue = ((CBeamFormingMicrophone)localObj).GetValue(locationid, propertyid);
					}
					if (localObj is CDevice)
					{
						retValue = ((CDevice)localObj).GetValue(locationid, propertyid);
					}
					if (localObj is CCobraNet)
					{
						retValue = ((CCobraNet)localObj).GetValue(locationid, propertyid);
					}
					if (localObj is CPhysicalRoom)
					{
						retValue = ((CPhysicalRoom)localObj).GetValue(locationid, propertyid);
					}
					if (localObj is CPhysicalRoom)
					{
						retValue = ((CPhysicalRoom)localObj).GetValue(locationid, propertyid);
					}
					if (localObj is CDante)
					{
						retValue = ((CDante)localObj).GetValue(locationid, propertyid);
					}
					if (localObj is CConnectorsInUse)
					{
						retValue = ((CConnectorsInUse)localObj).GetValue(locationid, propertyid);
					}
					if (localObj is CDevicePoolResource)
					{
						retValue = ((CDevicePoolResource)localObj).GetValue(locationid, propertyid);
					}
					if (localObj is CChannelConnector)
					{
						retValue = ((CChannelConnector)localObj).GetValue(locationid, propertyid);
					}
					if (localObj is CPLinkDeviceAllocation)
					{
						retValue = ((CPLinkDeviceAllocation)localObj).GetValue(locationid, propertyid);
					}
					if (localObj is CGPIOPin)
					{
						retValue = ((CGPIOPin)localObj).GetValue(locationid, propertyid);
					}
					if (localObj is CKernelRoomChannel)
					{
						retValue = ((CKernelRoomChannel)localObj).GetValue(locationid, propertyid);
					}
					if (localObj is CStackSettings)
					{
						retValue = ((CStackSettings)localObj).GetValue(locationid, propertyid);
					}
					if (localObj is CControllerAllocationObj)
					{
						retValue = ((CControllerAllocationObj)localObj).GetValue(locationid, propertyid);
					}
				}
			}
			return retValue;
		}

		/// <summary>
		/// Mirrors GetValue. For this kernel the result is true once the location resolves here,
		/// whatever the property ID and whether or not the setter accepted the value.
		/// Convert.ToString turns null into an empty string and Convert.ToUInt32 turns null into 0;
		/// Convert.ToUInt32 throws OverflowException or FormatException for out-of-range or
		/// non-numeric input, and neither exception is caught here. For a child, the child's
		/// SetValue result is returned.
		/// </summary>
		public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool ret = false;
			object localObj = GetLocalObject(locationid);
			if (localObj != null)
			{
				if (localObj is CKernel)
				{
					switch (propertyid)
					{
						case 0:
							this.Name = Convert.ToString(value);
							break;
						case 154:
							this.ID = Convert.ToUInt32(value);
							break;
						case 65765:
							this.StackName = Convert.ToString(value);
							break;
						case 65766:
							this.SolutionName = Convert.ToString(value);
							break;
						case 65767:
							this.Description = Convert.ToString(value);
							break;
						case 65768:
							this.Author = Convert.ToString(value);
							break;
						case 65769:
							this.MajorVersion = Convert.ToString(value);
							break;
						case 65770:
							this.MinorVersion = Convert.ToString(value);
							break;
						case 65771:
							this.NextPhysRoomID = Convert.ToUInt32(value);
							break;
						case 65772:
							this.NextDeviceID = Convert.ToUInt32(value);
							break;
						case 65773:
							this.NextKernelRoomChannelID = Convert.ToUInt32(value);
							break;
						case 65774:
							this.NextPLinkDeviceID = Convert.ToUInt32(value);
							break;
						case 65775:
							this.NextGPIOPinID = Convert.ToUInt32(value);
							break;
						case 65776:
							this.NextDevicePoolResourceID = Convert.ToUInt32(value);
							break;
						default:
							break;
					}
					ret = true;
				}
				else
				{
					if (localObj is CBeamFormingMicrophone)
					{
						ret = ((CBeamFormingMicrophone)localObj).SetValue(locationid, propertyid, value);
					}
					if (localObj is CDevice)
					{
						ret = ((CDevice)localObj).SetValue(locationid, propertyid, value);
					}
					if (localObj is CCobraNet)
					{
						ret = ((CCobraNet)localObj).SetValue(locationid, propertyid, value);
					}
					if (localObj is CPhysicalRoom)
					{
						ret = ((CPhysicalRoom)localObj).SetValue(locationid, propertyid, value);
					}
					if (localObj is CPhysicalRoom)
					{
						ret = ((CPhysicalRoom)localObj).SetValue(locationid, propertyid, value);
					}
					if (localObj is CDante)
					{
						ret = ((CDante)localObj).SetValue(locationid, propertyid, value);
					}
					if (localObj is CConnectorsInUse)
					{
						ret = ((CConnectorsInUse)localObj).SetValue(locationid, propertyid, value);
					}
					if (localObj is CDevicePoolResource)
					{
						ret = ((CDevicePoolResource)localObj).SetValue(locationid, propertyid, value);
					}
					if (localObj is CChannelConnector)
					{
						ret = ((CChannelConnector)localObj).SetValue(locationid, propertyid, value);
					}
					if (localObj is CPLinkDeviceAllocation)
					{
						ret = ((CPLinkDeviceAllocation)localObj).SetValue(locationid, propertyid, value);
					}
					if (localObj is CGPIOPin)
					{
						ret = ((CGPIOPin)localObj).SetValue(locationid, propertyid, value);
					}
					if (localObj is CKernelRoomChannel)
					{
						ret = ((CKernelRoomChannel)localObj).SetValue(locationid, propertyid, value);
					}
					if (localObj is CStackSettings)
					{
						ret = ((CStackSettings)localObj).SetValue(locationid, propertyid, value);
					}
					if (localObj is CControllerAllocationObj)
					{
						ret = ((CControllerAllocationObj)localObj).SetValue(locationid, propertyid, value);
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Rejects null and anything longer than 256 UTF-16 code units. The empty string passes,
		/// which is what SetDefaultValues assigns.
		/// </summary>
		protected bool IsValidName(string name)
		{
			bool ret = true;
			if (name == null || name.Length < 0 || name.Length > 256)
			{
				ret = false;
			}
			return ret;
		}
		/// <summary>
		/// For a uint the lower-bound and step tests always pass, so the result depends only on id
		/// &lt;= 4294967040. For example, 4294967040 passes and 4294967041 fails.
		/// </summary>
		protected bool IsValidID(uint id)
		{
			bool ret = true;
			if (id < 0 || id > 4294967040)
			{
				ret = false;
			}
			else if (((id - 0) % 1) != 0 && id != 4294967040)
			{
				ret = false;
			}
			return ret;
		}
		/// <summary>
		/// Null fails; lengths 0 through 16 pass.
		/// </summary>
		protected bool IsValidStackName(string stackname)
		{
			bool ret = true;
			if (stackname == null || stackname.Length < 0 || stackname.Length > 16)
			{
				ret = false;
			}
			return ret;
		}
		/// <summary>
		/// Null fails; lengths 0 through 32 pass.
		/// </summary>
		protected bool IsValidSolutionName(string solutionname)
		{
			bool ret = true;
			if (solutionname == null || solutionname.Length < 0 || solutionname.Length > 32)
			{
				ret = false;
			}
			return ret;
		}
		/// <summary>
		/// Null fails; lengths 0 through 180 pass.
		/// </summary>
		protected bool IsValidDescription(string description)
		{
			bool ret = true;
			if (description == null || description.Length < 0 || description.Length > 180)
			{
				ret = false;
			}
			return ret;
		}
		/// <summary>
		/// Null fails; lengths 0 through 32 pass.
		/// </summary>
		protected bool IsValidAuthor(string author)
		{
			bool ret = true;
			if (author == null || author.Length < 0 || author.Length > 32)
			{
				ret = false;
			}
			return ret;
		}
		/// <summary>
		/// Null fails; lengths 0 through 10 pass.
		/// </summary>
		protected bool IsValidMajorVersion(string majorversion)
		{
			bool ret = true;
			if (majorversion == null || majorversion.Length < 0 || majorversion.Length > 10)
			{
				ret = false;
			}
			return ret;
		}
		/// <summary>
		/// Null fails; lengths 0 through 10 pass.
		/// </summary>
		protected bool IsValidMinorVersion(string minorversion)
		{
			bool ret = true;
			if (minorversion == null || minorversion.Length < 0 || minorversion.Length > 10)
			{
				ret = false;
			}
			return ret;
		}
		/// <summary>
		/// Same range rule as IsValidID, and the same rule is used by the other five Next* checks
		/// below.
		/// </summary>
		protected bool IsValidNextPhysRoomID(uint nextphysroomid)
		{
			bool ret = true;
			if (nextphysroomid < 0 || nextphysroomid > 4294967040)
			{
				ret = false;
			}
			else if (((nextphysroomid - 0) % 1) != 0 && nextphysroomid != 4294967040)
			{
				ret = false;
			}
			return ret;
		}
		protected bool IsValidNextDeviceID(uint nextdeviceid)
		{
			bool ret = true;
			if (nextdeviceid < 0 || nextdeviceid > 4294967040)
			{
				ret = false;
			}
			else if (((nextdeviceid - 0) % 1) != 0 && nextdeviceid != 4294967040)
			{
				ret = false;
			}
			return ret;
		}
		protected bool IsValidNextKernelRoomChannelID(uint nextkernelroomchannelid)
		{
			bool ret = true;
			if (nextkernelroomchannelid < 0 || nextkernelroomchannelid > 4294967040)
			{
				ret = false;
			}
			else if (((nextkernelroomchannelid - 0) % 1) != 0 && nextkernelroomchannelid != 4294967040)
			{
				ret = false;
			}
			return ret;
		}
		protected bool IsValidNextPLinkDeviceID(uint nextplinkdeviceid)
		{
			bool ret = true;
			if (nextplinkdeviceid < 0 || nextplinkdeviceid > 4294967040)
			{
				ret = false;
			}
			else if (((nextplinkdeviceid - 0) % 1) != 0 && nextplinkdeviceid != 4294967040)
			{
				ret = false;
			}
			return ret;
		}
		protected bool IsValidNextGPIOPinID(uint nextgpiopinid)
		{
			bool ret = true;
			if (nextgpiopinid < 0 || nextgpiopinid > 4294967040)
			{
				ret = false;
			}
			else if (((nextgpiopinid - 0) % 1) != 0 && nextgpiopinid != 4294967040)
			{
				ret = false;
			}
			return ret;
		}
		protected bool IsValidNextDevicePoolResourceID(uint nextdevicepoolresourceid)
		{
			bool ret = true;
			if (nextdevicepoolresourceid < 0 || nextdevicepoolresourceid > 4294967040)
			{
				ret = false;
			}
			else if (((nextdevicepoolresourceid - 0) % 1) != 0 && nextdevicepoolresourceid != 4294967040)
			{
				ret = false;
			}
			return ret;
		}
		/// <summary>
		/// Guards array allocation in SetPayloadData by throwing when the declared count exceeds
		/// the bytes remaining after the count field. The subtraction mixes int and uint, so it is
		/// done in long and cannot wrap. For example, a 100-byte buffer at offset 96 allows a count
		/// of at most 4, and an offset past the end makes every count fail.
		/// </summary>
		private static void CheckArrayCount(uint count, byte[] data, UInt32 offset)
		{
			if (count > data.Length - offset)
			{
				throw new ArgumentOutOfRangeException("count");
			}
		}

		/// <summary>
		/// Rebuilds the array at the current count with fresh default elements. Unlike
		/// SetDefaultValues, it leaves each element's ID at whatever the element's constructor
		/// sets.
		/// </summary>
		private void SetBeamFormingMicrophonesArray()
		{
			_BeamFormingMicrophones = new CBeamFormingMicrophone[_BeamFormingMicrophonesCount];
			for (int i = 0; i < _BeamFormingMicrophonesCount; i++)
			{
				_BeamFormingMicrophones[i] = new CBeamFormingMicrophone();
			}
		}


		/// <summary>
		/// Same rebuild from the count field, for devices.
		/// </summary>
		private void SetDevicesArray()
		{
			_Devices = new CDevice[_DevicesCount];
			for (int i = 0; i < _DevicesCount; i++)
			{
				_Devices[i] = new CDevice();
			}
		}


		private void SetCobraNetsArray()
		{
			_CobraNets = new CCobraNet[_CobraNetsCount];
			for (int i = 0; i < _CobraNetsCount; i++)
			{
				_CobraNets[i] = new CCobraNet();
			}
		}


		private void SetPhysicalRoomsArray()
		{
			_PhysicalRooms = new CPhysicalRoom[_PhysicalRoomsCount];
			for (int i = 0; i < _PhysicalRoomsCount; i++)
			{
				_PhysicalRooms[i] = new CPhysicalRoom();
			}
		}


		private void SetDanteBoxesArray()
		{
			_DanteBoxes = new CDante[_DanteBoxesCount];
			for (int i = 0; i < _DanteBoxesCount; i++)
			{
				_DanteBoxes[i] = new CDante();
			}
		}


		private void SetConnectorsInUseArrayArray()
		{
			_ConnectorsInUseArray = new CConnectorsInUse[_ConnectorsInUseArrayCount];
			for (int i = 0; i < _ConnectorsInUseArrayCount; i++)
			{
				_ConnectorsInUseArray[i] = new CConnectorsInUse();
			}
		}


		private void SetDevicePoolResourcesArray()
		{
			_DevicePoolResources = new CDevicePoolResource[_DevicePoolResourcesCount];
			for (int i = 0; i < _DevicePoolResourcesCount; i++)
			{
				_DevicePoolResources[i] = new CDevicePoolResource();
			}
		}


		private void SetAllocatedConnectorsArray()
		{
			_AllocatedConnectors = new CChannelConnector[_AllocatedConnectorsCount];
			for (int i = 0; i < _AllocatedConnectorsCount; i++)
			{
				_AllocatedConnectors[i] = new CChannelConnector();
			}
		}


		private void SetPLinkDeviceAllocationsArray()
		{
			_PLinkDeviceAllocations = new CPLinkDeviceAllocation[_PLinkDeviceAllocationsCount];
			for (int i = 0; i < _PLinkDeviceAllocationsCount; i++)
			{
				_PLinkDeviceAllocations[i] = new CPLinkDeviceAllocation();
			}
		}


		private void SetGPIOPinsArray()
		{
			_GPIOPins = new CGPIOPin[_GPIOPinsCount];
			for (int i = 0; i < _GPIOPinsCount; i++)
			{
				_GPIOPins[i] = new CGPIOPin();
			}
		}


		private void SetKernelRoomChannelsArray()
		{
			_KernelRoomChannels = new CKernelRoomChannel[_KernelRoomChannelsCount];
			for (int i = 0; i < _KernelRoomChannelsCount; i++)
			{
				_KernelRoomChannels[i] = new CKernelRoomChannel();
			}
		}


		private void SetControllerAllocationObjArrayArray()
		{
			_ControllerAllocationObjArray = new CControllerAllocationObj[_ControllerAllocationObjArrayCount];
			for (int i = 0; i < _ControllerAllocationObjArrayCount; i++)
			{
				_ControllerAllocationObjArray[i] = new CControllerAllocationObj();
			}
		}


		private void SetDeviceCardPairArrayArray()
		{
			_DeviceCardPairArray = new CDeviceCardPair[_DeviceCardPairArrayCount];
			for (int i = 0; i < _DeviceCardPairArrayCount; i++)
			{
				_DeviceCardPairArray[i] = new CDeviceCardPair();
			}
		}


		/// <summary>
		/// Lengths must match first; then elements are compared pairwise using this side's Equals,
		/// stopping at the first mismatch. For example, lengths 2 and 3 give false with no element
		/// compared. other must not be null, and a null slot on this side would throw.
		/// </summary>
		public bool BeamFormingMicrophonesEquals(CBeamFormingMicrophone[] other)
		{
			bool ret = (_BeamFormingMicrophones.Length == other.Length);
			for (int i = 0; ret == true && i < other.Length; i++)
			{

				ret = _BeamFormingMicrophones[i].Equals(other[i]);
				if (ret == false)
				{
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Same length-then-pairwise comparison as BeamFormingMicrophonesEquals.
		/// </summary>
		public bool DevicesEquals(CDevice[] other)
		{
			bool ret = (_Devices.Length == other.Length);
			for (int i = 0; ret == true && i < other.Length; i++)
			{

				ret = _Devices[i].Equals(other[i]);
				if (ret == false)
				{
					break;
				}
			}
			return ret;
		}

		public bool CobraNetsEquals(CCobraNet[] other)
		{
			bool ret = (_CobraNets.Length == other.Length);
			for (int i = 0; ret == true && i < other.Length; i++)
			{

				ret = _CobraNets[i].Equals(other[i]);
				if (ret == false)
				{
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Thin wrapper over the child's Equals; the Equals override above calls the child directly
		/// instead.
		/// </summary>
		public bool LocationIDEquals(CLocationID other)
		{
			bool ret = true;

			ret = _LocationID.Equals(other);

			return ret;
		}

		/// <summary>
		/// Same length-then-pairwise comparison, applied to PhysicalRooms only; SystemRoom is
		/// compared separately.
		/// </summary>
		public bool PhysicalRoomsEquals(CPhysicalRoom[] other)
		{
			bool ret = (_PhysicalRooms.Length == other.Length);
			for (int i = 0; ret == true && i < other.Length; i++)
			{

				ret = _PhysicalRooms[i].Equals(other[i]);
				if (ret == false)
				{
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Thin wrapper like LocationIDEquals.
		/// </summary>
		public bool SystemRoomEquals(CPhysicalRoom other)
		{
			bool ret = true;

			ret = _SystemRoom.Equals(other);

			return ret;
		}

		public bool DanteBoxesEquals(CDante[] other)
		{
			bool ret = (_DanteBoxes.Length == other.Length);
			for (int i = 0; ret == true && i < other.Length; i++)
			{

				ret = _DanteBoxes[i].Equals(other[i]);
				if (ret == false)
				{
					break;
				}
			}
			return ret;
		}

		public bool ConnectorsInUseArrayEquals(CConnectorsInUse[] other)
		{
			bool ret = (_ConnectorsInUseArray.Length == other.Length);
			for (int i = 0; ret == true && i < other.Length; i++)
			{

				ret = _ConnectorsInUseArray[i].Equals(other[i]);
				if (ret == false)
				{
					break;
				}
			}
			return ret;
		}

		public bool DevicePoolResourcesEquals(CDevicePoolResource[] other)
		{
			bool ret = (_DevicePoolResources.Length == other.Length);
			for (int i = 0; ret == true && i < other.Length; i++)
			{

				ret = _DevicePoolResources[i].Equals(other[i]);
				if (ret == false)
				{
					break;
				}
			}
			return ret;
		}

		public bool AllocatedConnectorsEquals(CChannelConnector[] other)
		{
			bool ret = (_AllocatedConnectors.Length == other.Length);
			for (int i = 0; ret == true && i < other.Length; i++)
			{

				ret = _AllocatedConnectors[i].Equals(other[i]);
				if (ret == false)
				{
					break;
				}
			}
			return ret;
		}

		public bool PLinkDeviceAllocationsEquals(CPLinkDeviceAllocation[] other)
		{
			bool ret = (_PLinkDeviceAllocations.Length == other.Length);
			for (int i = 0; ret == true && i < other.Length; i++)
			{

				ret = _PLinkDeviceAllocations[i].Equals(other[i]);
				if (ret == false)
				{
					break;
				}
			}
			return ret;
		}

		public bool GPIOPinsEquals(CGPIOPin[] other)
		{
			bool ret = (_GPIOPins.Length == other.Length);
			for (int i = 0; ret == true && i < other.Length; i++)
			{

				ret = _GPIOPins[i].Equals(other[i]);
				if (ret == false)
				{
					break;
				}
			}
			return ret;
		}

		public bool KernelRoomChannelsEquals(CKernelRoomChannel[] other)
		{
			bool ret = (_KernelRoomChannels.Length == other.Length);
			for (int i = 0; ret == true && i < other.Length; i++)
			{

				ret = _KernelRoomChannels[i].Equals(other[i]);
				if (ret == false)
				{
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Thin wrapper over StackSettingsObj's Equals.
		/// </summary>
		public bool StackSettingsObjEquals(CStackSettings other)
		{
			bool ret = true;

			ret = _StackSettingsObj.Equals(other);

			return ret;
		}

		public bool ControllerAllocationObjArrayEquals(CControllerAllocationObj[] other)
		{
			bool ret = (_ControllerAllocationObjArray.Length == other.Length);
			for (int i = 0; ret == true && i < other.Length; i++)
			{

				ret = _ControllerAllocationObjArray[i].Equals(other[i]);
				if (ret == false)
				{
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Same length-then-pairwise comparison; Equals uses it as its final check.
		/// </summary>
		public bool DeviceCardPairArrayEquals(CDeviceCardPair[] other)
		{
			bool ret = (_DeviceCardPairArray.Length == other.Length);
			for (int i = 0; ret == true && i < other.Length; i++)
			{

				ret = _DeviceCardPairArray[i].Equals(other[i]);
				if (ret == false)
				{
					break;
				}
			}
			return ret;
		}



		#region Internal Use Methods
		/// <summary>
		/// Offers the full location to each child in a fixed order: microphones, devices,
		/// CobraNets, physical rooms, SystemRoom, Dante boxes, connectors in use, pool resources,
		/// allocated connectors, PLink allocations, GPIO pins, kernel room channels,
		/// StackSettingsObj and controller allocations. It returns the first non-null result, so if
		/// two children matched the same path the earlier one wins. Null means no child matched.
		/// </summary>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			object obj = null;
			if (obj == null)
			{
				for (int i = 0; i < _BeamFormingMicrophones.Length; i++)
				{
					obj = _BeamFormingMicrophones[i].GetLocalObject(locationid);
					if (obj != null)
					{
						break;
					}
				}
			}
			if (obj == null)
			{
				for (int i = 0; i < _Devices.Length; i++)
				{
					obj = _Devices[i].GetLocalObject(locationid);
					if (obj != null)
					{
						break;
					}
				}
			}
			if (obj == null)
			{
				for (int i = 0; i < _CobraNets.Length; i++)
				{
					obj = _CobraNets[i].GetLocalObject(locationid);
					if (obj != null)
					{
						break;
					}
				}
			}
			if (obj == null)
			{
				for (int i = 0; i < _PhysicalRooms.Length; i++)
				{
					obj = _PhysicalRooms[i].GetLocalObject(locationid);
					if (obj != null)
					{
						break;
					}
				}
			}
			if (obj == null)
			{
				obj = _SystemRoom.GetLocalObject(locationid);
			}
			if (obj == null)
			{
				for (int i = 0; i < _DanteBoxes.Length; i++)
				{
					obj = _DanteBoxes[i].GetLocalObject(locationid);
					if (obj != null)
					{
						break;
					}
				}
			}
			if (obj == null)
			{
				for (int i = 0; i < _ConnectorsInUseArray.Length; i++)
				{
					obj = _ConnectorsInUseArray[i].GetLocalObject(locationid);
					if (obj != null)
					{
						break;
					}
				}
			}
			if (obj == null)
			{
				for (int i = 0; i < _DevicePoolResources.Length; i++)
				{
					obj = _DevicePoolResources[i].GetLocalObject(locationid);
					if (obj != null)
					{
						break;
					}
				}
			}
			if (obj == null)
			{
				for (int i = 0; i < _AllocatedConnectors.Length; i++)
				{
					obj = _AllocatedConnectors[i].GetLocalObject(locationid);
					if (obj != null)
					{
						break;
					}
				}
			}
			if (obj == null)
			{
				for (int i = 0; i < _PLinkDeviceAllocations.Length; i++)
				{
					obj = _PLinkDeviceAllocations[i].GetLocalObject(locationid);
					if (obj != null)
					{
						break;
					}
				}
			}
			if (obj == null)
			{
				for (int i = 0; i < _GPIOPins.Length; i++)
				{
					obj = _GPIOPins[i].GetLocalObject(locationid);
					if (obj != null)
					{
						break;
					}
				}
			}
			if (obj == null)
			{
				for (int i = 0; i < _KernelRoomChannels.Length; i++)
				{
					obj = _KernelRoomChannels[i].GetLocalObject(locationid);
					if (obj != null)
					{
						break;
					}
				}
			}
			if (obj == null)
			{
				obj = _StackSettingsObj.GetLocalObject(locationid);
			}
			if (obj == null)
			{
				for (int i = 0; i < _ControllerAllocationObjArray.Length; i++)
				{
					obj = _ControllerAllocationObjArray[i].GetLocalObject(locationid);
					if (obj != null)
					{
						break;
					}
				}
			}
			return obj;
		}
		/// <summary>
		/// Walks the children in the same order as GetLocalObjectFromChild and stops at the first
		/// one that reports success. False means no child accepted the location and object.
		/// </summary>
		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			bool retValue = false;
			if (retValue == false)
			{
				for (int i = 0; i < _BeamFormingMicrophones.Length; i++)
				{
					retValue = _BeamFormingMicrophones[i].SetLocalObject(locationid, obj);
					if (retValue == true)
					{
						break;
					}
				}
			}
			if (retValue == false)
			{
				for (int i = 0; i < _Devices.Length; i++)
				{
					retValue = _Devices[i].SetLocalObject(locationid, obj);
					if (retValue == true)
					{
						break;
					}
				}
			}
			if (retValue == false)
			{
				for (int i = 0; i < _CobraNets.Length; i++)
				{
					retValue = _CobraNets[i].SetLocalObject(locationid, obj);
					if (retValue == true)
					{
						break;
					}
				}
			}
			if (retValue == false)
			{
				for (int i = 0; i < _PhysicalRooms.Length; i++)
				{
					retValue = _PhysicalRooms[i].SetLocalObject(locationid, obj);
					if (retValue == true)
					{
						break;
					}
				}
			}
			if (retValue == false)
			{
				retValue = _SystemRoom.SetLocalObject(locationid, obj);
			}
			if (retValue == false)
			{
				for (int i = 0; i < _DanteBoxes.Length; i++)
				{
					retValue = _DanteBoxes[i].SetLocalObject(locationid, obj);
					if (retValue == true)
					{
						break;
					}
				}
			}
			if (retValue == false)
			{
				for (int i = 0; i < _ConnectorsInUseArray.Length; i++)
				{
					retValue = _ConnectorsInUseArray[i].SetLocalObject(locationid, obj);
					if (retValue == true)
					{
						break;
					}
				}
			}
			if (retValue == false)
			{
				for (int i = 0; i < _DevicePoolResources.Length; i++)
				{
					retValue = _DevicePoolResources[i].SetLocalObject(locationid, obj);
					if (retValue == true)
					{
						break;
					}
				}
			}
			if (retValue == false)
			{
				for (int i = 0; i < _AllocatedConnectors.Length; i++)
				{
					retValue = _AllocatedConnectors[i].SetLocalObject(locationid, obj);
					if (retValue == true)
					{
						break;
					}
				}
			}
			if (retValue == false)
			{
				for (int i = 0; i < _PLinkDeviceAllocations.Length; i++)
				{
					retValue = _PLinkDeviceAllocations[i].SetLocalObject(locationid, obj);
					if (retValue == true)
					{
						break;
					}
				}
			}
			if (retValue == false)
			{
				for (int i = 0; i < _GPIOPins.Length; i++)
				{
					retValue = _GPIOPins[i].SetLocalObject(locationid, obj);
					if (retValue == true)
					{
						break;
					}
				}
			}
			if (retValue == false)
			{
				for (int i = 0; i < _KernelRoomChannels.Length; i++)
				{
					retValue = _KernelRoomChannels[i].SetLocalObject(locationid, obj);
					if (retValue == true)
					{
						break;
					}
				}
			}
			if (retValue == false)
			{
				retValue = _StackSettingsObj.SetLocalObject(locationid, obj);
			}
			if (retValue == false)
			{
				for (int i = 0; i < _ControllerAllocationObjArray.Length; i++)
				{
					retValue = _ControllerAllocationObjArray[i].SetLocalObject(locationid, obj);
					if (retValue == true)
					{
						break;
					}
				}
			}
			return retValue;
		}

		#endregion



		#endregion

		#region Events
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		#endregion

		#region Private Methods

		/// <summary>
		/// Raised only by the validating setters after they store a value. Array and child-object
		/// assignments raise nothing.
		/// </summary>
		protected void OnPropertyChanged(String name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
			}
		}
		#endregion

		#region Structure Definition

		/// <summary>
		/// Holds the scalar fields behind the accessors. As a struct it lives inline in the _Kernel
		/// field and is changed by assigning to its fields there. The attribute requests sequential
		/// layout with 1-byte packing for marshalling, but the serialization in this class does not
		/// rely on it and writes each field explicitly.
		/// </summary>
		[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
		private struct SKernel
		{
#pragma warning disable 0169
			public string Name;
#pragma warning restore 0169

#pragma warning disable 0169
			public uint ID;
#pragma warning restore 0169

#pragma warning disable 0169
			public string StackName;
#pragma warning restore 0169

#pragma warning disable 0169
			public string SolutionName;
#pragma warning restore 0169

#pragma warning disable 0169
			public string Description;
#pragma warning restore 0169

#pragma warning disable 0169
			public string Author;
#pragma warning restore 0169

#pragma warning disable 0169
			public string MajorVersion;
#pragma warning restore 0169

#pragma warning disable 0169
			public string MinorVersion;
#pragma warning restore 0169

#pragma warning disable 0169
			public uint NextPhysRoomID;
#pragma warning restore 0169

#pragma warning disable 0169
			public uint NextDeviceID;
#pragma warning restore 0169

#pragma warning disable 0169
			public uint NextKernelRoomChannelID;
#pragma warning restore 0169

#pragma warning disable 0169
			public uint NextPLinkDeviceID;
#pragma warning restore 0169

#pragma warning disable 0169
			public uint NextGPIOPinID;
#pragma warning restore 0169

#pragma warning disable 0169
			public uint NextDevicePoolResourceID;
#pragma warning restore 0169

		}
		#endregion
	}
}
