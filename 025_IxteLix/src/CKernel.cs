/*
 * Holds the root configuration object of a device and room tree: scalar solution fields in a
 * private struct, plus fourteen arrays of child objects, each paired with a uint count. Instances
 * are built empty, converted from two older protocol formats, or deep-copied. Every scalar setter
 * validates its input and raises PropertyChanged. GetPayloadData and SetPayloadData write and read
 * one flat byte layout in the same field order, so the two must change together. SetLocationNodes
 * gives the tree its address chain. After that, GetLocalObject, SetLocalObject, GetValue and
 * SetValue route a location ID plus a property ID to the kernel or to the descendant it names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IxteLix;

/// <remarks>
/// Kernel is a class with all the "starting" configuration data.
/// Kernel is the parent class of the greater "object tree" and will
/// contain most of the configuration data for the API, all the rooms
/// list, all the devices list, etc.
/// </remarks>

namespace IxteLix
{
	/// <summary>
	/// Root of the object tree. Scalar state lives in the _Kernel struct and child objects live in
	/// arrays. The array property setters keep every count field equal to its array's Length, and
	/// GetPayloadData writes that count just ahead of the array's elements. Implementing
	/// INotifyPropertyChanged lets bound views follow each validated property change, and the
	/// _SendNotification flag can mute those events during a bulk load.
	/// </summary>
	public class CKernel : IKernel, System.ComponentModel.INotifyPropertyChanged
	{
		//constructor to make a V3 kernel class from a V2 CKernel class
		public CKernel(RmrProtocol_V2.CKernel obj)
			: this()
		{
			// Conversion from the RmrProtocol_V2 kernel. The chained this() call runs first, so
			// every field already holds its default before anything is replaced here. Each new
			// array takes the source array's length, and each slot gets a new element built by
			// that element type's own V2-converting constructor. Assigning through the array
			// properties also resets the matching count field. A null source array throws
			// NullReferenceException when its Length is read, so the source must have every array
			// filled, even if empty.
			this.AllocatedConnectors = new CChannelConnector[obj.AllocatedConnectors.Length];
			for (int i = 0; i < AllocatedConnectors.Length; i++)
			{
				this.AllocatedConnectors[i] = new CChannelConnector(obj.AllocatedConnectors[i]) ;
			}

			this.BeamFormingMicrophones = new CBeamFormingMicrophone[obj.BeamFormingMicrophones.Length];
			for (int i = 0; i < BeamFormingMicrophones.Length; i++)
			{
				this.BeamFormingMicrophones[i] = new CBeamFormingMicrophone(obj.BeamFormingMicrophones[i]) ;
			}

			this.CobraNets = new CCobraNet[obj.CobraNets.Length];
			for (int i = 0; i < CobraNets.Length; i++)
			{
				this.CobraNets[i] = new CCobraNet(obj.CobraNets[i]) ;
			}

			this.ConnectorsInUseArray = new CConnectorsInUse[obj.ConnectorsInUseArray.Length];
			for (int i = 0; i < ConnectorsInUseArray.Length; i++)
			{
				this.ConnectorsInUseArray[i] = new CConnectorsInUse(obj.ConnectorsInUseArray[i]) ;
			}

			this.ControllerAllocationObjArray = new CControllerAllocationObj[obj.ControllerAllocationObjArray.Length];
			for (int i = 0; i < ControllerAllocationObjArray.Length; i++)
			{
				this.ControllerAllocationObjArray[i] = new CControllerAllocationObj(obj.ControllerAllocationObjArray[i]) ;
			}

			this.DanteBoxes = new CDanteInput[obj.DanteBoxes.Length];
			for (int i = 0; i < DanteBoxes.Length; i++)
			{
				this.DanteBoxes[i] = new CDanteInput(obj.DanteBoxes[i]) ;
			}

			this.DeviceCardPairArray = new CDeviceCardPair[obj.DeviceCardPairArray.Length];
			for (int i = 0; i < DeviceCardPairArray.Length; i++)
			{
				this.DeviceCardPairArray[i] = new CDeviceCardPair(obj.DeviceCardPairArray[i]) ;
			}

			this.DevicePoolResources = new CDevicePoolResource[obj.DevicePoolResources.Length];
			for (int i = 0; i < DevicePoolResources.Length; i++)
			{
				this.DevicePoolResources[i] = new CDevicePoolResource(obj.DevicePoolResources[i]) ;
			}

			this.Devices = new CGRDevice[obj.Devices.Length];
			for (int i = 0; i < Devices.Length; i++)
			{
				this.Devices[i] = new CGRDevice(obj.Devices[i]) ;
			}

			this.GPIOPins = new CGPIOPin[obj.GPIOPins.Length];
			for (int i = 0; i < GPIOPins.Length; i++)
			{
				this.GPIOPins[i] = new CGPIOPin(obj.GPIOPins[i]) ;
			}

			// Scalars pass through the validating setters, so a source value the setter rejects is
			// dropped silently and the default from this() stays. For example, a 20-character
			// StackName exceeds the 16-character limit and leaves StackName empty. Numeric values
			// above 4294967000 are clamped to that value. Each setter raises PropertyChanged, but
			// no handler can have subscribed while the constructor is still running, so no events
			// reach anyone here.
			this.Author = obj.Author;
			this.Description = obj.Description;
			this.ID = obj.ID;
			this.MajorVersion = obj.MajorVersion;
			this.MinorVersion = obj.MinorVersion;
			this.Name = obj.Name;
			this.NextDeviceID = obj.NextDeviceID;
			this.NextDevicePoolResourceID = obj.NextDevicePoolResourceID;
			this.NextGPIOPinID = obj.NextGPIOPinID;
			this.NextKernelRoomChannelID = obj.NextKernelRoomChannelID;
			this.NextPhysRoomID = obj.NextPhysRoomID;
			this.NextPLinkDeviceID = obj.NextPLinkDeviceID;
			this.SolutionName = obj.SolutionName;
			this.StackName = obj.StackName;

			this.KernelRoomChannels = new CKernelRoomChannel[obj.KernelRoomChannels.Length];
			for (int i = 0; i < KernelRoomChannels.Length; i++)
			{
				this.KernelRoomChannels[i] = new CKernelRoomChannel(obj.KernelRoomChannels[i]) ;
			}

			// LocationID, and below it StackSettingsObj and SystemRoom, are replaced by new
			// objects converted from the source. The instances that the field initializers and
			// SetDefaultValues prepared are discarded.
			this.LocationID = new CLocationID(obj.LocationID);

			this.PhysicalRooms = new CPhysicalRoom[obj.PhysicalRooms.Length];
			for (int i = 0; i < PhysicalRooms.Length; i++)
			{
				this.PhysicalRooms[i] = new CPhysicalRoom(obj.PhysicalRooms[i]) ;
			}

			this.PLinkDeviceAllocations = new CPLinkDeviceAllocation[obj.PLinkDeviceAllocations.Length];
			for (int i = 0; i < PLinkDeviceAllocations.Length; i++)
			{
				this.PLinkDeviceAllocations[i] = new CPLinkDeviceAllocation(obj.PLinkDeviceAllocations[i]) ;
			}

			this.StackSettingsObj = new CStackSettings(obj.StackSettingsObj);
			this.SystemRoom = new CPhysicalRoom(obj.SystemRoom);
		}

		/// <summary>
		/// Same conversion as the constructor above, applied to the version-1 (RmrProtocol) format.
		/// </summary>
		public CKernel(RmrProtocol.CKernel obj)
            : this()
		{
			// Follows the same order and rules as the V2 conversion. Each element is converted by
			// its type's RmrProtocol constructor, the count fields follow the array setters, and
			// the source must supply non-null arrays because their Length is read before any
			// element is copied.
			this.AllocatedConnectors = new CChannelConnector[obj.AllocatedConnectors.Length];
			for (int i = 0; i < AllocatedConnectors.Length; i++)
			{
				this.AllocatedConnectors[i] = new CChannelConnector(obj.AllocatedConnectors[i]);
			}

			this.BeamFormingMicrophones = new CBeamFormingMicrophone[obj.BeamFormingMicrophones.Length];
			for (int i = 0; i < BeamFormingMicrophones.Length; i++)
			{
				this.BeamFormingMicrophones[i] = new CBeamFormingMicrophone(obj.BeamFormingMicrophones[i]);
			}

			this.CobraNets = new CCobraNet[obj.CobraNets.Length];
			for (int i = 0; i < CobraNets.Length; i++)
			{
				this.CobraNets[i] = new CCobraNet(obj.CobraNets[i]);
			}

			this.ConnectorsInUseArray = new CConnectorsInUse[obj.ConnectorsInUseArray.Length];
			for (int i = 0; i < ConnectorsInUseArray.Length; i++)
			{
				this.ConnectorsInUseArray[i] = new CConnectorsInUse(obj.ConnectorsInUseArray[i]);
			}

			this.ControllerAllocationObjArray = new CControllerAllocationObj[obj.ControllerAllocationObjArray.Length];
			for (int i = 0; i < ControllerAllocationObjArray.Length; i++)
			{
				this.ControllerAllocationObjArray[i] = new CControllerAllocationObj(obj.ControllerAllocationObjArray[i]);
			}

			this.DanteBoxes = new CDanteInput[obj.DanteBoxes.Length];
			for (int i = 0; i < DanteBoxes.Length; i++)
			{
				this.DanteBoxes[i] = new CDanteInput(obj.DanteBoxes[i]);
			}

			this.DeviceCardPairArray = new CDeviceCardPair[obj.DeviceCardPairArray.Length];
			for (int i = 0; i < DeviceCardPairArray.Length; i++)
			{
				this.DeviceCardPairArray[i] = new CDeviceCardPair(obj.DeviceCardPairArray[i]);
			}

			this.DevicePoolResources = new CDevicePoolResource[obj.DevicePoolResources.Length];
			for (int i = 0; i < DevicePoolResources.Length; i++)
			{
				this.DevicePoolResources[i] = new CDevicePoolResource(obj.DevicePoolResources[i]);
			}

			this.Devices = new CGRDevice[obj.Devices.Length];
			for (int i = 0; i < Devices.Length; i++)
			{
				this.Devices[i] = new CGRDevice(obj.Devices[i]);
			}

			this.GPIOPins = new CGPIOPin[obj.GPIOPins.Length];
			for (int i = 0; i < GPIOPins.Length; i++)
			{
				this.GPIOPins[i] = new CGPIOPin(obj.GPIOPins[i]);
			}

			// The same silent validation applies here. An over-long V1 string leaves the empty
			// default, and an ID above 4294967000 is stored clamped to that value.
			this.Author = obj.Author;
			this.Description = obj.Description;
			this.ID = obj.ID;
			this.MajorVersion = obj.MajorVersion;
			this.MinorVersion = obj.MinorVersion;
			this.Name = obj.Name;
			this.NextDeviceID = obj.NextDeviceID;
			this.NextDevicePoolResourceID = obj.NextDevicePoolResourceID;
			this.NextGPIOPinID = obj.NextGPIOPinID;
			this.NextKernelRoomChannelID = obj.NextKernelRoomChannelID;
			this.NextPhysRoomID = obj.NextPhysRoomID;
			this.NextPLinkDeviceID = obj.NextPLinkDeviceID;
			this.SolutionName = obj.SolutionName;
			this.StackName = obj.StackName;

			this.KernelRoomChannels = new CKernelRoomChannel[obj.KernelRoomChannels.Length];
			for (int i = 0; i < KernelRoomChannels.Length; i++)
			{
				this.KernelRoomChannels[i] = new CKernelRoomChannel(obj.KernelRoomChannels[i]);
			}

			this.LocationID = new CLocationID(obj.LocationID);

			this.PhysicalRooms = new CPhysicalRoom[obj.PhysicalRooms.Length];
			for (int i = 0; i < PhysicalRooms.Length; i++)
			{
				this.PhysicalRooms[i] = new CPhysicalRoom(obj.PhysicalRooms[i]);
			}

			this.PLinkDeviceAllocations = new CPLinkDeviceAllocation[obj.PLinkDeviceAllocations.Length];
			for (int i = 0; i < PLinkDeviceAllocations.Length; i++)
			{
				this.PLinkDeviceAllocations[i] = new CPLinkDeviceAllocation(obj.PLinkDeviceAllocations[i]);
			}

			this.StackSettingsObj = new CStackSettings(obj.StackSettingsObj);
			this.SystemRoom = new CPhysicalRoom(obj.SystemRoom);
		}

		public CKernel()
		{
			// Strings in the SKernel struct start as null. Writing empty strings straight into the
			// struct, before the virtual SetDefaultValues runs, means the getters never return
			// null, even if a derived override of SetDefaultValues skips a field. The field
			// initializers for _LocationID, _SystemRoom and _StackSettingsObj have already run at
			// this point, so SetDefaultValues can call methods on those objects.
			_Kernel.Name = string.Empty;
			_Kernel.StackName = string.Empty;
			_Kernel.SolutionName = string.Empty;
			_Kernel.Description = string.Empty;
			_Kernel.Author = string.Empty;
			_Kernel.MajorVersion = string.Empty;
			_Kernel.MinorVersion = string.Empty;
			// Every array starts at length zero with its count field at zero. From here on no
			// array field is null, which the serialization loops, the equality helpers,
			// SetLocationNodes and the child searches all rely on, because they read Length or
			// enumerate without a null check.
			_BeamFormingMicrophonesCount = 0;
			_BeamFormingMicrophones = new CBeamFormingMicrophone[_BeamFormingMicrophonesCount];
			_DevicesCount = 0;
			_Devices = new CGRDevice[_DevicesCount];
			_CobraNetsCount = 0;
			_CobraNets = new CCobraNet[_CobraNetsCount];
			_PhysicalRoomsCount = 0;
			_PhysicalRooms = new CPhysicalRoom[_PhysicalRoomsCount];
			_DanteBoxesCount = 0;
			_DanteBoxes = new CDanteInput[_DanteBoxesCount];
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
			_DevCardArrayCount = 0;
			_DevCardArray = new CDevCard[_DevCardArrayCount];
			// SetDefaultValues is virtual, so a derived class's override runs here, before that
			// derived class's own constructor body has executed.
			SetDefaultValues();
		}

		/// <summary>
		/// Deep-copy constructor. Defaults are installed first, then SetValues replaces every
		/// scalar, array and child object with values built from the source. The source must not be
		/// null, because SetValues reads its properties directly.
		/// </summary>
		public CKernel(CKernel kernel)
			: this()
		{
			this.SetValues(kernel);
		}

		~CKernel()
		{
		}

		/// <summary>
		/// Packs every scalar kernel field into one value type. The StructLayout attribute only
		/// affects how the runtime would marshal the struct; the class itself reads and writes it
		/// field by field. The uint counters and ID share one range, 0 to 4294967000, which their
		/// setters enforce.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private struct SKernel
		{
			public string Name;
			public uint ID;
			public string StackName;
			public string SolutionName;
			public string Description;
			public string Author;
			public string MajorVersion;
			public string MinorVersion;
			public uint NextPhysRoomID;
			public uint NextDeviceID;
			public uint NextKernelRoomChannelID;
			public uint NextPLinkDeviceID;
			public uint NextGPIOPinID;
			public uint NextDevicePoolResourceID;
		}

		/// <summary>
		/// _Kernel is a field, not a property, so statements such as _Kernel.Name = value modify
		/// the stored struct in place. If it were turned into a property, those member assignments
		/// would not compile, because a property returns a copy of the struct.
		/// </summary>
		private SKernel _Kernel = new SKernel();
		/// <summary>
		/// Created at construction so that SetDefaultValues and SetLocationNodes can call methods
		/// on them without a null check. The conversion constructors, SetValues and the property
		/// setters may later replace these instances entirely.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();
		private CPhysicalRoom _SystemRoom = new CPhysicalRoom();
		private CStackSettings _StackSettingsObj = new CStackSettings();
		/// <summary>
		/// Gate checked by OnPropertyChanged. SetPayloadData turns it off while a payload loads
		/// when asked not to notify, then restores it and raises a single "Kernel" event at the
		/// end.
		/// </summary>
		private bool _SendNotification = true;

		/// <summary>
		/// The setter calls IsValidName, which rejects null and strings over 256 characters. A
		/// rejected value is ignored with no exception and no event. An accepted value raises
		/// PropertyChanged even when it equals the current name.
		/// </summary>
		public string Name
		{
			get
			{
				return _Kernel.Name;
			}
			set
			{
				string l_Name = value;

				if (IsValidName(l_Name))
				{
					_Kernel.Name = l_Name;
					OnPropertyChanged("Name");
				}
			}
		}

		/// <summary>
		/// Values above 4294967000 are clamped to 4294967000 rather than rejected. For example,
		/// assigning uint.MaxValue (4294967295) stores 4294967000 and still raises "ID". This ID
		/// becomes the kernel node's ObjectID in SetLocationNodes, so changing it after that call
		/// leaves the stored location chain holding the old value.
		/// </summary>
		public uint ID
		{
			get
			{
				return _Kernel.ID;
			}
			set
			{
				uint l_ID = value;

				if (l_ID > 4294967000) l_ID = 4294967000;
				if (l_ID < 0) l_ID = 0;

				if (IsValidID(l_ID))
				{
					_Kernel.ID = l_ID;
					OnPropertyChanged("ID");
				}
			}
		}

		/// <summary>
		/// The limit is 16 characters, inclusive. "ABCDEFGHIJKLMNOP" (16) is stored, while a
		/// 17-character string leaves the previous value and raises no event. Null is also
		/// rejected.
		/// </summary>
		public string StackName
		{
			get
			{
				return _Kernel.StackName;
			}
			set
			{
				string l_StackName = value;

				if (IsValidStackName(l_StackName))
				{
					_Kernel.StackName = l_StackName;
					OnPropertyChanged("StackName");
				}
			}
		}

		/// <summary>
		/// Accepts null-free strings of up to 32 characters. Anything longer is silently ignored,
		/// so callers that must know whether the value took effect should read the property back.
		/// </summary>
		public string SolutionName
		{
			get
			{
				return _Kernel.SolutionName;
			}
			set
			{
				string l_SolutionName = value;

				if (IsValidSolutionName(l_SolutionName))
				{
					_Kernel.SolutionName = l_SolutionName;
					OnPropertyChanged("SolutionName");
				}
			}
		}

		/// <summary>
		/// The description limit is 180 characters, inclusive, and matches Description_Max. The
		/// empty string is accepted, which is how SetDefaultValues clears it.
		/// </summary>
		public string Description
		{
			get
			{
				return _Kernel.Description;
			}
			set
			{
				string l_Description = value;

				if (IsValidDescription(l_Description))
				{
					_Kernel.Description = l_Description;
					OnPropertyChanged("Description");
				}
			}
		}

		/// <summary>
		/// Up to 32 characters, inclusive. Rejected values leave the previous author and fire no
		/// PropertyChanged event.
		/// </summary>
		public string Author
		{
			get
			{
				return _Kernel.Author;
			}
			set
			{
				string l_Author = value;

				if (IsValidAuthor(l_Author))
				{
					_Kernel.Author = l_Author;
					OnPropertyChanged("Author");
				}
			}
		}

		/// <summary>
		/// Stored as a string, not a number, with at most 10 characters. "1.0.0" passes, while an
		/// 11-character string is dropped silently.
		/// </summary>
		public string MajorVersion
		{
			get
			{
				return _Kernel.MajorVersion;
			}
			set
			{
				string l_MajorVersion = value;

				if (IsValidMajorVersion(l_MajorVersion))
				{
					_Kernel.MajorVersion = l_MajorVersion;
					OnPropertyChanged("MajorVersion");
				}
			}
		}

		/// <summary>
		/// Same rules as MajorVersion: a non-null string of up to 10 characters. It is serialized
		/// right after MajorVersion in the payload.
		/// </summary>
		public string MinorVersion
		{
			get
			{
				return _Kernel.MinorVersion;
			}
			set
			{
				string l_MinorVersion = value;

				if (IsValidMinorVersion(l_MinorVersion))
				{
					_Kernel.MinorVersion = l_MinorVersion;
					OnPropertyChanged("MinorVersion");
				}
			}
		}

		/// <summary>
		/// Follows the clamp-then-validate pattern of ID: a value above 4294967000 is stored as
		/// 4294967000. The kernel stores and serializes this counter but does not advance it
		/// itself.
		/// </summary>
		public uint NextPhysRoomID
		{
			get
			{
				return _Kernel.NextPhysRoomID;
			}
			set
			{
				uint l_NextPhysRoomID = value;

				if (l_NextPhysRoomID > 4294967000) l_NextPhysRoomID = 4294967000;
				if (l_NextPhysRoomID < 0) l_NextPhysRoomID = 0;

				if (IsValidNextPhysRoomID(l_NextPhysRoomID))
				{
					_Kernel.NextPhysRoomID = l_NextPhysRoomID;
					OnPropertyChanged("NextPhysRoomID");
				}
			}
		}

		/// <summary>
		/// Same clamp rule as the other counters. It is written as the second of the six
		/// consecutive 4-byte counters in the payload, directly after NextPhysRoomID.
		/// </summary>
		public uint NextDeviceID
		{
			get
			{
				return _Kernel.NextDeviceID;
			}
			set
			{
				uint l_NextDeviceID = value;

				if (l_NextDeviceID > 4294967000) l_NextDeviceID = 4294967000;
				if (l_NextDeviceID < 0) l_NextDeviceID = 0;

				if (IsValidNextDeviceID(l_NextDeviceID))
				{
					_Kernel.NextDeviceID = l_NextDeviceID;
					OnPropertyChanged("NextDeviceID");
				}
			}
		}

		/// <summary>
		/// Clamped to at most 4294967000. It is third in the block of six counters that
		/// GetPayloadData writes and SetPayloadData reads in the same order.
		/// </summary>
		public uint NextKernelRoomChannelID
		{
			get
			{
				return _Kernel.NextKernelRoomChannelID;
			}
			set
			{
				uint l_NextKernelRoomChannelID = value;

				if (l_NextKernelRoomChannelID > 4294967000) l_NextKernelRoomChannelID = 4294967000;
				if (l_NextKernelRoomChannelID < 0) l_NextKernelRoomChannelID = 0;

				if (IsValidNextKernelRoomChannelID(l_NextKernelRoomChannelID))
				{
					_Kernel.NextKernelRoomChannelID = l_NextKernelRoomChannelID;
					OnPropertyChanged("NextKernelRoomChannelID");
				}
			}
		}

		/// <summary>
		/// Clamped to at most 4294967000 and raises "NextPLinkDeviceID" when stored. It is fourth
		/// in the serialized counter block.
		/// </summary>
		public uint NextPLinkDeviceID
		{
			get
			{
				return _Kernel.NextPLinkDeviceID;
			}
			set
			{
				uint l_NextPLinkDeviceID = value;

				if (l_NextPLinkDeviceID > 4294967000) l_NextPLinkDeviceID = 4294967000;
				if (l_NextPLinkDeviceID < 0) l_NextPLinkDeviceID = 0;

				if (IsValidNextPLinkDeviceID(l_NextPLinkDeviceID))
				{
					_Kernel.NextPLinkDeviceID = l_NextPLinkDeviceID;
					OnPropertyChanged("NextPLinkDeviceID");
				}
			}
		}

		/// <summary>
		/// Clamped to at most 4294967000. It is fifth in the serialized counter block, so
		/// reordering these properties in either payload method would shift every later field.
		/// </summary>
		public uint NextGPIOPinID
		{
			get
			{
				return _Kernel.NextGPIOPinID;
			}
			set
			{
				uint l_NextGPIOPinID = value;

				if (l_NextGPIOPinID > 4294967000) l_NextGPIOPinID = 4294967000;
				if (l_NextGPIOPinID < 0) l_NextGPIOPinID = 0;

				if (IsValidNextGPIOPinID(l_NextGPIOPinID))
				{
					_Kernel.NextGPIOPinID = l_NextGPIOPinID;
					OnPropertyChanged("NextGPIOPinID");
				}
			}
		}

		/// <summary>
		/// Last of the six counters in the payload, directly followed by the BeamFormingMicrophones
		/// count. It uses the same clamp and validator pattern as ID.
		/// </summary>
		public uint NextDevicePoolResourceID
		{
			get
			{
				return _Kernel.NextDevicePoolResourceID;
			}
			set
			{
				uint l_NextDevicePoolResourceID = value;

				if (l_NextDevicePoolResourceID > 4294967000) l_NextDevicePoolResourceID = 4294967000;
				if (l_NextDevicePoolResourceID < 0) l_NextDevicePoolResourceID = 0;

				if (IsValidNextDevicePoolResourceID(l_NextDevicePoolResourceID))
				{
					_Kernel.NextDevicePoolResourceID = l_NextDevicePoolResourceID;
					OnPropertyChanged("NextDevicePoolResourceID");
				}
			}
		}

		/// <summary>
		/// Each count mirrors the Length of the array declared after it. GetPayloadData writes the
		/// count as a 4-byte value ahead of that array's element payloads, and SetPayloadData reads
		/// it back to size the new array. The array property setters recompute the count, and
		/// SetPayloadData assigns count and array together, so the two stay in step.
		/// </summary>
		private uint _BeamFormingMicrophonesCount;
		private CBeamFormingMicrophone[] _BeamFormingMicrophones;
		private uint _DevicesCount;
		private CGRDevice[] _Devices;
		private uint _CobraNetsCount;
		private CCobraNet[] _CobraNets;
		private uint _PhysicalRoomsCount;
		private CPhysicalRoom[] _PhysicalRooms;
		private uint _DanteBoxesCount;
		private CDanteInput[] _DanteBoxes;
		private uint _ConnectorsInUseArrayCount;
		private CConnectorsInUse[] _ConnectorsInUseArray;
		private uint _DevicePoolResourcesCount;
		private CDevicePoolResource[] _DevicePoolResources;
		private uint _AllocatedConnectorsCount;
		private CChannelConnector[] _AllocatedConnectors;
		private uint _PLinkDeviceAllocationsCount;
		private CPLinkDeviceAllocation[] _PLinkDeviceAllocations;
		private uint _GPIOPinsCount;
		private CGPIOPin[] _GPIOPins;
		private uint _KernelRoomChannelsCount;
		private CKernelRoomChannel[] _KernelRoomChannels;
		private uint _ControllerAllocationObjArrayCount;
		private CControllerAllocationObj[] _ControllerAllocationObjArray;
		private uint _DeviceCardPairArrayCount;
		private CDeviceCardPair[] _DeviceCardPairArray;
		private uint _DevCardArrayCount;
		private CDevCard[] _DevCardArray;

		/// <summary>
		/// The getter returns the live array, not a copy, so a caller who edits its elements edits
		/// the kernel. To change the number of microphones, assign a whole new array so the count
		/// field follows. The value must not be null, because the setter reads value.Length.
		/// </summary>
		public CBeamFormingMicrophone[] BeamFormingMicrophones
		{
			get
			{
				return _BeamFormingMicrophones;
			}
			set
			{
				_BeamFormingMicrophones = value;
				_BeamFormingMicrophonesCount = (uint)value.Length;
			}
		}

		/// <summary>
		/// Live array of devices. Replacing it through this setter is the way to keep
		/// _DevicesCount, and therefore the serialized count, equal to the element count.
		/// </summary>
		public CGRDevice[] Devices
		{
			get
			{
				return _Devices;
			}
			set
			{
				_Devices = value;
				_DevicesCount = (uint)value.Length;
			}
		}

		/// <summary>
		/// Returns and replaces the CobraNet array by reference. A null value throws in the setter
		/// when Length is read.
		/// </summary>
		public CCobraNet[] CobraNets
		{
			get
			{
				return _CobraNets;
			}
			set
			{
				_CobraNets = value;
				_CobraNetsCount = (uint)value.Length;
			}
		}

		/// <summary>
		/// A single object with no count. It holds the kernel's address chain, which
		/// SetLocationNodes builds and which GetLocalObject and SetLocalObject compare against.
		/// Assigning null would make those methods and SetDefaultValues throw when they call into
		/// it.
		/// </summary>
		public CLocationID LocationID
		{
			get
			{
				return _LocationID;
			}
			set
			{
				_LocationID = value;
			}
		}

		/// <summary>
		/// Live array of physical rooms. Each room is searched by GetLocalObjectFromChild and
		/// serialized after LocationID, preceded by its count.
		/// </summary>
		public CPhysicalRoom[] PhysicalRooms
		{
			get
			{
				return _PhysicalRooms;
			}
			set
			{
				_PhysicalRooms = value;
				_PhysicalRoomsCount = (uint)value.Length;
			}
		}

		/// <summary>
		/// A single room kept apart from the PhysicalRooms array. It has its own slot in the
		/// payload between the rooms and the Dante boxes, and SetDefaultValues gives it ID 1.
		/// </summary>
		public CPhysicalRoom SystemRoom
		{
			get
			{
				return _SystemRoom;
			}
			set
			{
				_SystemRoom = value;
			}
		}

		/// <summary>
		/// The array is named for boxes but holds CDanteInput elements. Its setter keeps
		/// _DanteBoxesCount equal to the new Length.
		/// </summary>
		public CDanteInput[] DanteBoxes
		{
			get
			{
				return _DanteBoxes;
			}
			set
			{
				_DanteBoxes = value;
				_DanteBoxesCount = (uint)value.Length;
			}
		}

		/// <summary>
		/// Replaces the connectors-in-use array and its count together. A null value throws in the
		/// setter when Length is read.
		/// </summary>
		public CConnectorsInUse[] ConnectorsInUseArray
		{
			get
			{
				return _ConnectorsInUseArray;
			}
			set
			{
				_ConnectorsInUseArray = value;
				_ConnectorsInUseArrayCount = (uint)value.Length;
			}
		}

		/// <summary>
		/// Live array of device pool resources. The count field updated here is what GetPayloadData
		/// writes ahead of the elements.
		/// </summary>
		public CDevicePoolResource[] DevicePoolResources
		{
			get
			{
				return _DevicePoolResources;
			}
			set
			{
				_DevicePoolResources = value;
				_DevicePoolResourcesCount = (uint)value.Length;
			}
		}

		/// <summary>
		/// Holds CChannelConnector elements. The setter keeps _AllocatedConnectorsCount equal to
		/// the array length.
		/// </summary>
		public CChannelConnector[] AllocatedConnectors
		{
			get
			{
				return _AllocatedConnectors;
			}
			set
			{
				_AllocatedConnectors = value;
				_AllocatedConnectorsCount = (uint)value.Length;
			}
		}

		/// <summary>
		/// Replaces the P-Link allocation array and resets its count in one step.
		/// </summary>
		public CPLinkDeviceAllocation[] PLinkDeviceAllocations
		{
			get
			{
				return _PLinkDeviceAllocations;
			}
			set
			{
				_PLinkDeviceAllocations = value;
				_PLinkDeviceAllocationsCount = (uint)value.Length;
			}
		}

		/// <summary>
		/// Live array of GPIO pins. Element IDs here are independent of NextGPIOPinID, which the
		/// kernel only stores.
		/// </summary>
		public CGPIOPin[] GPIOPins
		{
			get
			{
				return _GPIOPins;
			}
			set
			{
				_GPIOPins = value;
				_GPIOPinsCount = (uint)value.Length;
			}
		}

		/// <summary>
		/// Replaces the kernel room channel array and its count together.
		/// </summary>
		public CKernelRoomChannel[] KernelRoomChannels
		{
			get
			{
				return _KernelRoomChannels;
			}
			set
			{
				_KernelRoomChannels = value;
				_KernelRoomChannelsCount = (uint)value.Length;
			}
		}

		/// <summary>
		/// A single settings object with no count. SetDefaultValues resets it in place and gives it
		/// ID 1, while SetValues and the conversion constructors replace it with a new instance.
		/// </summary>
		public CStackSettings StackSettingsObj
		{
			get
			{
				return _StackSettingsObj;
			}
			set
			{
				_StackSettingsObj = value;
			}
		}

		/// <summary>
		/// Live array of controller allocation objects. It is the last collection visited by
		/// SetLocationNodes and by the child searches.
		/// </summary>
		public CControllerAllocationObj[] ControllerAllocationObjArray
		{
			get
			{
				return _ControllerAllocationObjArray;
			}
			set
			{
				_ControllerAllocationObjArray = value;
				_ControllerAllocationObjArrayCount = (uint)value.Length;
			}
		}

		/// <summary>
		/// Replaces the device-card pair array and its count. These elements are compared by Equals
		/// and serialized, but the child searches do not visit them.
		/// </summary>
		public CDeviceCardPair[] DeviceCardPairArray
		{
			get
			{
				return _DeviceCardPairArray;
			}
			set
			{
				_DeviceCardPairArray = value;
				_DeviceCardPairArrayCount = (uint)value.Length;
			}
		}

		/// <summary>
		/// Replaces the card array and its count. Like DeviceCardPairArray, it is serialized and
		/// compared but not searched by location ID.
		/// </summary>
		public CDevCard[] DevCardArray
		{
			get
			{
				return _DevCardArray;
			}
			set
			{
				_DevCardArray = value;
				_DevCardArrayCount = (uint)value.Length;
			}
		}

		// Property attributes
		public static uint Name_Max
		{
			// Metadata for Name. Name_Max (256) is the same bound IsValidName enforces, so the two
			// must change together. Name_PropertyID (0) is the key that GetValue and SetValue
			// switch on to reach this property.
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

		public static uint Name_PropertyID
		{
			// Property ID 0 selects Name in GetValue and SetValue. IDs must stay distinct across
			// this class, or a switch would route two properties to one case.
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// ID_Max (4294967000) is the clamp value used by the ID setter and the upper bound in
		/// IsValidID. The three places must stay equal.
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
				// Property ID 154 selects ID in GetValue and SetValue. Values passed to SetValue
				// for this ID are converted with Convert.ToUInt32 before clamping.
				return 154;
			}
		}

		/// <summary>
		/// StackName_Max (16) matches the inclusive limit in IsValidStackName. StackName_PropertyID
		/// (65765) begins a run of consecutive IDs, 65765 to 65776, that follows the struct field
		/// order after ID.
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
		/// SolutionName_Max (32) matches IsValidSolutionName. Its property ID, 65766, is the second
		/// in the consecutive run.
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
		/// Description_Max (180) mirrors the bound in IsValidDescription. Property ID 65767 routes
		/// GetValue and SetValue to Description.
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
		/// Author_Max (32) mirrors IsValidAuthor. Property ID 65768 selects Author.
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
		/// MajorVersion_Max (10) is a string length, not a numeric ceiling, and matches
		/// IsValidMajorVersion. Property ID 65769 selects this field.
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
		/// MinorVersion_Max (10) bounds the string length checked by IsValidMinorVersion. Property
		/// ID 65770 selects it.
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
		/// The first of six counter metadata groups, all with maximum 4294967000, minimum 0,
		/// default 0 and increment 1. Their property IDs run from 65771 for NextPhysRoomID to 65776
		/// for NextDevicePoolResourceID, in the same order as the serialized counters.
		/// </summary>
		public static uint NextPhysRoomID_Max
		{
			get
			{
				return 4294967000;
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

		/// <summary>
		/// NextDeviceID metadata. Its maximum equals the setter's clamp value, and property ID
		/// 65772 selects it in GetValue and SetValue.
		/// </summary>
		public static uint NextDeviceID_Max
		{
			get
			{
				return 4294967000;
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

		/// <summary>
		/// NextKernelRoomChannelID metadata. Property ID 65773 routes to this counter.
		/// </summary>
		public static uint NextKernelRoomChannelID_Max
		{
			get
			{
				return 4294967000;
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

		/// <summary>
		/// NextPLinkDeviceID metadata. Property ID 65774 routes to this counter.
		/// </summary>
		public static uint NextPLinkDeviceID_Max
		{
			get
			{
				return 4294967000;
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

		/// <summary>
		/// NextGPIOPinID metadata. Property ID 65775 routes to this counter.
		/// </summary>
		public static uint NextGPIOPinID_Max
		{
			get
			{
				return 4294967000;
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

		/// <summary>
		/// NextDevicePoolResourceID metadata, the last of the run. Property ID 65776 routes to this
		/// counter.
		/// </summary>
		public static uint NextDevicePoolResourceID_Max
		{
			get
			{
				return 4294967000;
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

		/// <summary>
		/// Resets the kernel to its empty state through the public setters, so each scalar change
		/// can raise PropertyChanged if handlers exist and notifications are on. Arrays are
		/// replaced by zero-length arrays. LocationID, SystemRoom and StackSettingsObj are instead
		/// reset in place, so outside references to those three objects see the reset rather than
		/// keeping stale instances.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			Name = "";
			ID = 0;
			StackName = "";
			SolutionName = "";
			Description = "";
			Author = "";
			MajorVersion = "";
			MinorVersion = "";
			NextPhysRoomID = 0;
			NextDeviceID = 0;
			NextKernelRoomChannelID = 0;
			NextPLinkDeviceID = 0;
			NextGPIOPinID = 0;
			NextDevicePoolResourceID = 0;
			_BeamFormingMicrophonesCount = 0;
			BeamFormingMicrophones = new CBeamFormingMicrophone[_BeamFormingMicrophonesCount];
			for (int i = 0; i < _BeamFormingMicrophones.Length; i++)
			{
				BeamFormingMicrophones[i] = new CBeamFormingMicrophone();
				BeamFormingMicrophones[i].ID = (uint)i;
			}
			_DevicesCount = 0;
			Devices = new CGRDevice[_DevicesCount];
			for (int i = 0; i < _Devices.Length; i++)
			{
				Devices[i] = new CGRDevice();
				Devices[i].ID = (uint)i;
			}
			_CobraNetsCount = 0;
			CobraNets = new CCobraNet[_CobraNetsCount];
			for (int i = 0; i < _CobraNets.Length; i++)
			{
				CobraNets[i] = new CCobraNet();
				CobraNets[i].ID = (uint)i;
			}
			LocationID.SetDefaultValues();
			_PhysicalRoomsCount = 0;
			PhysicalRooms = new CPhysicalRoom[_PhysicalRoomsCount];
			for (int i = 0; i < _PhysicalRooms.Length; i++)
			{
				PhysicalRooms[i] = new CPhysicalRoom();
				PhysicalRooms[i].ID = (uint)i;
			}
			SystemRoom.SetDefaultValues();
			// The ID is assigned after SystemRoom.SetDefaultValues, so the room's own reset cannot
			// overwrite it. Swapping these two lines would leave whatever ID the room's defaults
			// give.
			SystemRoom.ID = 1;
			_DanteBoxesCount = 0;
			DanteBoxes = new CDanteInput[_DanteBoxesCount];
			for (int i = 0; i < _DanteBoxes.Length; i++)
			{
				DanteBoxes[i] = new CDanteInput();
				DanteBoxes[i].ID = (uint)i;
			}
			_ConnectorsInUseArrayCount = 0;
			ConnectorsInUseArray = new CConnectorsInUse[_ConnectorsInUseArrayCount];
			for (int i = 0; i < _ConnectorsInUseArray.Length; i++)
			{
				ConnectorsInUseArray[i] = new CConnectorsInUse();
				ConnectorsInUseArray[i].ID = (uint)i;
			}
			_DevicePoolResourcesCount = 0;
			DevicePoolResources = new CDevicePoolResource[_DevicePoolResourcesCount];
			for (int i = 0; i < _DevicePoolResources.Length; i++)
			{
				DevicePoolResources[i] = new CDevicePoolResource();
				DevicePoolResources[i].ID = (uint)i;
			}
			_AllocatedConnectorsCount = 0;
			AllocatedConnectors = new CChannelConnector[_AllocatedConnectorsCount];
			for (int i = 0; i < _AllocatedConnectors.Length; i++)
			{
				AllocatedConnectors[i] = new CChannelConnector();
				AllocatedConnectors[i].ID = (uint)i;
			}
			_PLinkDeviceAllocationsCount = 0;
			PLinkDeviceAllocations = new CPLinkDeviceAllocation[_PLinkDeviceAllocationsCount];
			for (int i = 0; i < _PLinkDeviceAllocations.Length; i++)
			{
				PLinkDeviceAllocations[i] = new CPLinkDeviceAllocation();
				PLinkDeviceAllocations[i].ID = (uint)i;
			}
			_GPIOPinsCount = 0;
			GPIOPins = new CGPIOPin[_GPIOPinsCount];
			for (int i = 0; i < _GPIOPins.Length; i++)
			{
				GPIOPins[i] = new CGPIOPin();
				GPIOPins[i].ID = (uint)i;
			}
			_KernelRoomChannelsCount = 0;
			KernelRoomChannels = new CKernelRoomChannel[_KernelRoomChannelsCount];
			for (int i = 0; i < _KernelRoomChannels.Length; i++)
			{
				KernelRoomChannels[i] = new CKernelRoomChannel();
				KernelRoomChannels[i].ID = (uint)i;
			}
			StackSettingsObj.SetDefaultValues();
			// Same ordering reason as SystemRoom: the settings object is reset first, then given
			// ID 1.
			StackSettingsObj.ID = 1;
			_ControllerAllocationObjArrayCount = 0;
			ControllerAllocationObjArray = new CControllerAllocationObj[_ControllerAllocationObjArrayCount];
			for (int i = 0; i < _ControllerAllocationObjArray.Length; i++)
			{
				ControllerAllocationObjArray[i] = new CControllerAllocationObj();
				ControllerAllocationObjArray[i].ID = (uint)i;
			}
			_DeviceCardPairArrayCount = 0;
			DeviceCardPairArray = new CDeviceCardPair[_DeviceCardPairArrayCount];
			for (int i = 0; i < _DeviceCardPairArray.Length; i++)
			{
				DeviceCardPairArray[i] = new CDeviceCardPair();
			}
			_DevCardArrayCount = 0;
			DevCardArray = new CDevCard[_DevCardArrayCount];
			for (int i = 0; i < _DevCardArray.Length; i++)
			{
				DevCardArray[i] = new CDevCard();
				DevCardArray[i].ID = (uint)i;
			}
		}

		/// <summary>
		/// Deep copy from another kernel. Scalars go through the setters, so the usual validation
		/// and events apply. Every array and the three single child objects are replaced by new
		/// objects constructed from the source's elements, so after the call the two kernels hold
		/// no array or element object in common. References a caller took earlier from this
		/// kernel's getters no longer belong to it. The source and all its arrays must be non-null.
		/// </summary>
		public void SetValues(CKernel kernel)
		{
			Name = kernel.Name;
			ID = kernel.ID;
			StackName = kernel.StackName;
			SolutionName = kernel.SolutionName;
			Description = kernel.Description;
			Author = kernel.Author;
			MajorVersion = kernel.MajorVersion;
			MinorVersion = kernel.MinorVersion;
			NextPhysRoomID = kernel.NextPhysRoomID;
			NextDeviceID = kernel.NextDeviceID;
			NextKernelRoomChannelID = kernel.NextKernelRoomChannelID;
			NextPLinkDeviceID = kernel.NextPLinkDeviceID;
			NextGPIOPinID = kernel.NextGPIOPinID;
			NextDevicePoolResourceID = kernel.NextDevicePoolResourceID;
			BeamFormingMicrophones = new CBeamFormingMicrophone[kernel.BeamFormingMicrophones.Length];
			for (int i = 0; i < BeamFormingMicrophones.Length; i++)
			{
				BeamFormingMicrophones[i] = new CBeamFormingMicrophone(kernel.BeamFormingMicrophones[i]);
			}
			Devices = new CGRDevice[kernel.Devices.Length];
			for (int i = 0; i < Devices.Length; i++)
			{
				Devices[i] = new CGRDevice(kernel.Devices[i]);
			}
			CobraNets = new CCobraNet[kernel.CobraNets.Length];
			for (int i = 0; i < CobraNets.Length; i++)
			{
				CobraNets[i] = new CCobraNet(kernel.CobraNets[i]);
			}
			// The address chain is copied from the source as well, so until SetLocationNodes runs
			// again this kernel reports the source's location.
			LocationID = new CLocationID(kernel.LocationID);
			PhysicalRooms = new CPhysicalRoom[kernel.PhysicalRooms.Length];
			for (int i = 0; i < PhysicalRooms.Length; i++)
			{
				PhysicalRooms[i] = new CPhysicalRoom(kernel.PhysicalRooms[i]);
			}
			SystemRoom = new CPhysicalRoom(kernel.SystemRoom);
			DanteBoxes = new CDanteInput[kernel.DanteBoxes.Length];
			for (int i = 0; i < DanteBoxes.Length; i++)
			{
				DanteBoxes[i] = new CDanteInput(kernel.DanteBoxes[i]);
			}
			ConnectorsInUseArray = new CConnectorsInUse[kernel.ConnectorsInUseArray.Length];
			for (int i = 0; i < ConnectorsInUseArray.Length; i++)
			{
				ConnectorsInUseArray[i] = new CConnectorsInUse(kernel.ConnectorsInUseArray[i]);
			}
			DevicePoolResources = new CDevicePoolResource[kernel.DevicePoolResources.Length];
			for (int i = 0; i < DevicePoolResources.Length; i++)
			{
				DevicePoolResources[i] = new CDevicePoolResource(kernel.DevicePoolResources[i]);
			}
			AllocatedConnectors = new CChannelConnector[kernel.AllocatedConnectors.Length];
			for (int i = 0; i < AllocatedConnectors.Length; i++)
			{
				AllocatedConnectors[i] = new CChannelConnector(kernel.AllocatedConnectors[i]);
			}
			PLinkDeviceAllocations = new CPLinkDeviceAllocation[kernel.PLinkDeviceAllocations.Length];
			for (int i = 0; i < PLinkDeviceAllocations.Length; i++)
			{
				PLinkDeviceAllocations[i] = new CPLinkDeviceAllocation(kernel.PLinkDeviceAllocations[i]);
			}
			GPIOPins = new CGPIOPin[kernel.GPIOPins.Length];
			for (int i = 0; i < GPIOPins.Length; i++)
			{
				GPIOPins[i] = new CGPIOPin(kernel.GPIOPins[i]);
			}
			KernelRoomChannels = new CKernelRoomChannel[kernel.KernelRoomChannels.Length];
			for (int i = 0; i < KernelRoomChannels.Length; i++)
			{
				KernelRoomChannels[i] = new CKernelRoomChannel(kernel.KernelRoomChannels[i]);
			}
			StackSettingsObj = new CStackSettings(kernel.StackSettingsObj);
			ControllerAllocationObjArray = new CControllerAllocationObj[kernel.ControllerAllocationObjArray.Length];
			for (int i = 0; i < ControllerAllocationObjArray.Length; i++)
			{
				ControllerAllocationObjArray[i] = new CControllerAllocationObj(kernel.ControllerAllocationObjArray[i]);
			}
			DeviceCardPairArray = new CDeviceCardPair[kernel.DeviceCardPairArray.Length];
			for (int i = 0; i < DeviceCardPairArray.Length; i++)
			{
				DeviceCardPairArray[i] = new CDeviceCardPair(kernel.DeviceCardPairArray[i]);
			}
			DevCardArray = new CDevCard[kernel.DevCardArray.Length];
			for (int i = 0; i < DevCardArray.Length; i++)
			{
				DevCardArray[i] = new CDevCard(kernel.DevCardArray[i]);
			}
		}

		/// <summary>
		/// Compares the raw struct fields first, then each child collection in serialization order,
		/// stopping at the first difference because of &amp;&amp;. Strings are compared by value
		/// with ==. The notification flag and any event subscribers play no part. Arrays must match
		/// element by element in the same order, so the same devices in a different order make two
		/// kernels unequal.
		/// </summary>
		public override bool Equals(object other)
		{
			return other is CKernel
				&& _Kernel.Name == ((CKernel)other)._Kernel.Name
				&& _Kernel.ID == ((CKernel)other)._Kernel.ID
				&& _Kernel.StackName == ((CKernel)other)._Kernel.StackName
				&& _Kernel.SolutionName == ((CKernel)other)._Kernel.SolutionName
				&& _Kernel.Description == ((CKernel)other)._Kernel.Description
				&& _Kernel.Author == ((CKernel)other)._Kernel.Author
				&& _Kernel.MajorVersion == ((CKernel)other)._Kernel.MajorVersion
				&& _Kernel.MinorVersion == ((CKernel)other)._Kernel.MinorVersion
				&& _Kernel.NextPhysRoomID == ((CKernel)other)._Kernel.NextPhysRoomID
				&& _Kernel.NextDeviceID == ((CKernel)other)._Kernel.NextDeviceID
				&& _Kernel.NextKernelRoomChannelID == ((CKernel)other)._Kernel.NextKernelRoomChannelID
				&& _Kernel.NextPLinkDeviceID == ((CKernel)other)._Kernel.NextPLinkDeviceID
				&& _Kernel.NextGPIOPinID == ((CKernel)other)._Kernel.NextGPIOPinID
				&& _Kernel.NextDevicePoolResourceID == ((CKernel)other)._Kernel.NextDevicePoolResourceID
				&& this.BeamFormingMicrophonesEquals(((CKernel)other)._BeamFormingMicrophones)
				&& this.DevicesEquals(((CKernel)other)._Devices)
				&& this.CobraNetsEquals(((CKernel)other)._CobraNets)
				&& this._LocationID.Equals(((CKernel)other)._LocationID)
				&& this.PhysicalRoomsEquals(((CKernel)other)._PhysicalRooms)
				&& this._SystemRoom.Equals(((CKernel)other)._SystemRoom)
				&& this.DanteBoxesEquals(((CKernel)other)._DanteBoxes)
				&& this.ConnectorsInUseArrayEquals(((CKernel)other)._ConnectorsInUseArray)
				&& this.DevicePoolResourcesEquals(((CKernel)other)._DevicePoolResources)
				&& this.AllocatedConnectorsEquals(((CKernel)other)._AllocatedConnectors)
				&& this.PLinkDeviceAllocationsEquals(((CKernel)other)._PLinkDeviceAllocations)
				&& this.GPIOPinsEquals(((CKernel)other)._GPIOPins)
				&& this.KernelRoomChannelsEquals(((CKernel)other)._KernelRoomChannels)
				&& this._StackSettingsObj.Equals(((CKernel)other)._StackSettingsObj)
				&& this.ControllerAllocationObjArrayEquals(((CKernel)other)._ControllerAllocationObjArray)
				&& this.DeviceCardPairArrayEquals(((CKernel)other)._DeviceCardPairArray)
				&& this.DevCardArrayEquals(((CKernel)other)._DevCardArray);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Falls back to Object.ToString, which returns the full type name "IxteLix.CKernel", when
		/// Name is empty. Name cannot be null here because the setter rejects null and every
		/// constructor starts it as an empty string.
		/// </summary>
		public override string ToString()
		{
			string text = Name;
			if (text == string.Empty) text = base.ToString();
			return text;
		}

		/// <summary>
		/// Checks the properties for valid values.
		/// </summary>
		/// <returns>True if any of the property values is valid. Otherwise, false.</returns>
		public virtual bool IsValid()
		{
			// Evaluation stops at the first validator that returns true, so fields later in the
			// list are not examined once an earlier one passes. Each check reads the struct
			// directly, without the setter's clamp.
			return
				IsValidName(_Kernel.Name)
				|| IsValidID(_Kernel.ID)
				|| IsValidStackName(_Kernel.StackName)
				|| IsValidSolutionName(_Kernel.SolutionName)
				|| IsValidDescription(_Kernel.Description)
				|| IsValidAuthor(_Kernel.Author)
				|| IsValidMajorVersion(_Kernel.MajorVersion)
				|| IsValidMinorVersion(_Kernel.MinorVersion)
				|| IsValidNextPhysRoomID(_Kernel.NextPhysRoomID)
				|| IsValidNextDeviceID(_Kernel.NextDeviceID)
				|| IsValidNextKernelRoomChannelID(_Kernel.NextKernelRoomChannelID)
				|| IsValidNextPLinkDeviceID(_Kernel.NextPLinkDeviceID)
				|| IsValidNextGPIOPinID(_Kernel.NextGPIOPinID)
				|| IsValidNextDevicePoolResourceID(_Kernel.NextDevicePoolResourceID);
		}

		/// <summary>
		/// Converts all the object data to a payload object.
		/// </summary>
		/// <param name="payload">The payload object that contains all of the object data.</param>
		/// <returns>True if the data was successfully converted to a payload object. False if there was an error.</returns>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			// Builds the kernel's payload in two passes. First it serializes every string, single
			// child object and array element into separate payloads and sums their header lengths.
			// Then it allocates one buffer of exactly the computed size and copies the pieces in a
			// fixed order. SetPayloadData must read the fields back in the same order.
			bool l_Loaded = true;

			// The payload is initialized before the try block, so the out parameter always carries
			// a Kernel-typed header, even when an exception later makes the method return false.
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Kernel, 3);

			try
			{
				// Get the payload data for each property.
				C1Packet.SPayload l_NamePayload = C1Packet.CreateStringPayload(_Kernel.Name);
				C1Packet.SPayload l_StackNamePayload = C1Packet.CreateStringPayload(_Kernel.StackName);
				C1Packet.SPayload l_SolutionNamePayload = C1Packet.CreateStringPayload(_Kernel.SolutionName);
				C1Packet.SPayload l_DescriptionPayload = C1Packet.CreateStringPayload(_Kernel.Description);
				C1Packet.SPayload l_AuthorPayload = C1Packet.CreateStringPayload(_Kernel.Author);
				C1Packet.SPayload l_MajorVersionPayload = C1Packet.CreateStringPayload(_Kernel.MajorVersion);
				C1Packet.SPayload l_MinorVersionPayload = C1Packet.CreateStringPayload(_Kernel.MinorVersion);
				// Collects only the array elements' lengths. The seven strings, the three single
				// child objects and the fixed 4-byte fields are added separately in the size
				// formula below.
				uint l_TotalPayloadLength = 0;

				// Get the payload data for every child object.
				C1Packet.SPayload[] l_BeamFormingMicrophonesPayloads = new C1Packet.SPayload[_BeamFormingMicrophones.Length];
				// Each element writes its own payload into the slot at the same index, so the
				// order of elements in the array is the order they appear on the wire and the
				// order SetPayloadData rebuilds them in.
				for (int i = 0; i < _BeamFormingMicrophones.Length; i++)
				{
					_BeamFormingMicrophones[i].GetPayloadData(out l_BeamFormingMicrophonesPayloads[i]);
					l_TotalPayloadLength += l_BeamFormingMicrophonesPayloads[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] l_DevicesPayloads = new C1Packet.SPayload[_Devices.Length];
				for (int i = 0; i < _Devices.Length; i++)
				{
					_Devices[i].GetPayloadData(out l_DevicesPayloads[i]);
					l_TotalPayloadLength += l_DevicesPayloads[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] l_CobraNetsPayloads = new C1Packet.SPayload[_CobraNets.Length];
				for (int i = 0; i < _CobraNets.Length; i++)
				{
					_CobraNets[i].GetPayloadData(out l_CobraNetsPayloads[i]);
					l_TotalPayloadLength += l_CobraNetsPayloads[i].Header.PayloadLength;
				}
				// The single LocationID payload is built here but deliberately left out of the
				// running total, because the size formula adds its length on its own.
				C1Packet.SPayload l_LocationIDPayload;
				_LocationID.GetPayloadData(out l_LocationIDPayload);
				C1Packet.SPayload[] l_PhysicalRoomsPayloads = new C1Packet.SPayload[_PhysicalRooms.Length];
				for (int i = 0; i < _PhysicalRooms.Length; i++)
				{
					_PhysicalRooms[i].GetPayloadData(out l_PhysicalRoomsPayloads[i]);
					l_TotalPayloadLength += l_PhysicalRoomsPayloads[i].Header.PayloadLength;
				}
				// SystemRoom is serialized as one payload with no count before it, unlike the
				// PhysicalRooms array.
				C1Packet.SPayload l_SystemRoomPayload;
				_SystemRoom.GetPayloadData(out l_SystemRoomPayload);
				C1Packet.SPayload[] l_DanteBoxesPayloads = new C1Packet.SPayload[_DanteBoxes.Length];
				for (int i = 0; i < _DanteBoxes.Length; i++)
				{
					_DanteBoxes[i].GetPayloadData(out l_DanteBoxesPayloads[i]);
					l_TotalPayloadLength += l_DanteBoxesPayloads[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] l_ConnectorsInUseArrayPayloads = new C1Packet.SPayload[_ConnectorsInUseArray.Length];
				for (int i = 0; i < _ConnectorsInUseArray.Length; i++)
				{
					_ConnectorsInUseArray[i].GetPayloadData(out l_ConnectorsInUseArrayPayloads[i]);
					l_TotalPayloadLength += l_ConnectorsInUseArrayPayloads[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] l_DevicePoolResourcesPayloads = new C1Packet.SPayload[_DevicePoolResources.Length];
				for (int i = 0; i < _DevicePoolResources.Length; i++)
				{
					_DevicePoolResources[i].GetPayloadData(out l_DevicePoolResourcesPayloads[i]);
					l_TotalPayloadLength += l_DevicePoolResourcesPayloads[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] l_AllocatedConnectorsPayloads = new C1Packet.SPayload[_AllocatedConnectors.Length];
				for (int i = 0; i < _AllocatedConnectors.Length; i++)
				{
					_AllocatedConnectors[i].GetPayloadData(out l_AllocatedConnectorsPayloads[i]);
					l_TotalPayloadLength += l_AllocatedConnectorsPayloads[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] l_PLinkDeviceAllocationsPayloads = new C1Packet.SPayload[_PLinkDeviceAllocations.Length];
				for (int i = 0; i < _PLinkDeviceAllocations.Length; i++)
				{
					_PLinkDeviceAllocations[i].GetPayloadData(out l_PLinkDeviceAllocationsPayloads[i]);
					l_TotalPayloadLength += l_PLinkDeviceAllocationsPayloads[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] l_GPIOPinsPayloads = new C1Packet.SPayload[_GPIOPins.Length];
				for (int i = 0; i < _GPIOPins.Length; i++)
				{
					_GPIOPins[i].GetPayloadData(out l_GPIOPinsPayloads[i]);
					l_TotalPayloadLength += l_GPIOPinsPayloads[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] l_KernelRoomChannelsPayloads = new C1Packet.SPayload[_KernelRoomChannels.Length];
				for (int i = 0; i < _KernelRoomChannels.Length; i++)
				{
					_KernelRoomChannels[i].GetPayloadData(out l_KernelRoomChannelsPayloads[i]);
					l_TotalPayloadLength += l_KernelRoomChannelsPayloads[i].Header.PayloadLength;
				}
				// StackSettingsObj is likewise a single payload without a count.
				C1Packet.SPayload l_StackSettingsObjPayload;
				_StackSettingsObj.GetPayloadData(out l_StackSettingsObjPayload);
				C1Packet.SPayload[] l_ControllerAllocationObjArrayPayloads = new C1Packet.SPayload[_ControllerAllocationObjArray.Length];
				for (int i = 0; i < _ControllerAllocationObjArray.Length; i++)
				{
					_ControllerAllocationObjArray[i].GetPayloadData(out l_ControllerAllocationObjArrayPayloads[i]);
					l_TotalPayloadLength += l_ControllerAllocationObjArrayPayloads[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] l_DeviceCardPairArrayPayloads = new C1Packet.SPayload[_DeviceCardPairArray.Length];
				for (int i = 0; i < _DeviceCardPairArray.Length; i++)
				{
					_DeviceCardPairArray[i].GetPayloadData(out l_DeviceCardPairArrayPayloads[i]);
					l_TotalPayloadLength += l_DeviceCardPairArrayPayloads[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] l_DevCardArrayPayloads = new C1Packet.SPayload[_DevCardArray.Length];
				for (int i = 0; i < _DevCardArray.Length; i++)
				{
					_DevCardArray[i].GetPayloadData(out l_DevCardArrayPayloads[i]);
					l_TotalPayloadLength += l_DevCardArrayPayloads[i].Header.PayloadLength;
				}

				//Preallocate a chunk of memory
				uint l_Index = 0;
				// The twenty-one literal 4s are the fixed fields: the ID, the six Next counters,
				// and one count for each of the fourteen arrays. Their positions in this sum
				// follow the copy order below. For a kernel whose arrays are all empty, the buffer
				// is 84 bytes plus the seven string payloads plus the LocationID, SystemRoom and
				// StackSettingsObj payloads. Adding a field means adding its length here, its copy
				// below and its read in SetPayloadData.
				uint l_PayloadLength =
					//get the length of the local members
					l_NamePayload.Header.PayloadLength + 4 +
					l_StackNamePayload.Header.PayloadLength +
					l_SolutionNamePayload.Header.PayloadLength +
					l_DescriptionPayload.Header.PayloadLength +
					l_AuthorPayload.Header.PayloadLength +
					l_MajorVersionPayload.Header.PayloadLength +
					l_MinorVersionPayload.Header.PayloadLength +
					4 +
					4 +
					4 +
					4 +
					4 +
					4 +
					4 +
					4 +
					4 +
					l_LocationIDPayload.Header.PayloadLength +
					4 +
					l_SystemRoomPayload.Header.PayloadLength +
					4 +
					4 +
					4 +
					4 +
					4 +
					4 +
					4 +
					l_StackSettingsObjPayload.Header.PayloadLength +
					4 +
					4 +
					4 +
					l_TotalPayloadLength;

				// The buffer size is final. Each copy below advances l_Index by the piece's header
				// length, so every serialized piece must occupy exactly Header.PayloadLength
				// bytes, or later pieces would overlap or leave gaps.
				payload.Payload = new byte[l_PayloadLength];

				// Copy each payload to the correct space in the new payload.
				C1Packet.PayloadToByteArray(l_NamePayload).CopyTo(payload.Payload, l_Index); l_Index += l_NamePayload.Header.PayloadLength;
				// The ID sits right after the Name payload as 4 raw bytes from BitConverter, in
				// the host's byte order, with no header of its own.
				System.BitConverter.GetBytes(_Kernel.ID).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				C1Packet.PayloadToByteArray(l_StackNamePayload).CopyTo(payload.Payload, l_Index); l_Index += l_StackNamePayload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(l_SolutionNamePayload).CopyTo(payload.Payload, l_Index); l_Index += l_SolutionNamePayload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(l_DescriptionPayload).CopyTo(payload.Payload, l_Index); l_Index += l_DescriptionPayload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(l_AuthorPayload).CopyTo(payload.Payload, l_Index); l_Index += l_AuthorPayload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(l_MajorVersionPayload).CopyTo(payload.Payload, l_Index); l_Index += l_MajorVersionPayload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(l_MinorVersionPayload).CopyTo(payload.Payload, l_Index); l_Index += l_MinorVersionPayload.Header.PayloadLength;
				// The six counters follow the seven string payloads back to back, 24 bytes in
				// total, each in host byte order.
				System.BitConverter.GetBytes(_Kernel.NextPhysRoomID).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				System.BitConverter.GetBytes(_Kernel.NextDeviceID).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				System.BitConverter.GetBytes(_Kernel.NextKernelRoomChannelID).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				System.BitConverter.GetBytes(_Kernel.NextPLinkDeviceID).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				System.BitConverter.GetBytes(_Kernel.NextGPIOPinID).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				System.BitConverter.GetBytes(_Kernel.NextDevicePoolResourceID).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				// Each array is written as its count followed by that many element payloads. The
				// count comes from the field the array setter maintains, so it equals the number
				// of payloads in the loop just below.
				System.BitConverter.GetBytes(_BeamFormingMicrophonesCount).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				for (int i = 0; i < l_BeamFormingMicrophonesPayloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(l_BeamFormingMicrophonesPayloads[i]).CopyTo(payload.Payload, l_Index); l_Index += l_BeamFormingMicrophonesPayloads[i].Header.PayloadLength;
				}
				System.BitConverter.GetBytes(_DevicesCount).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				for (int i = 0; i < l_DevicesPayloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(l_DevicesPayloads[i]).CopyTo(payload.Payload, l_Index); l_Index += l_DevicesPayloads[i].Header.PayloadLength;
				}
				System.BitConverter.GetBytes(_CobraNetsCount).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				for (int i = 0; i < l_CobraNetsPayloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(l_CobraNetsPayloads[i]).CopyTo(payload.Payload, l_Index); l_Index += l_CobraNetsPayloads[i].Header.PayloadLength;
				}
				// LocationID sits between the CobraNets elements and the PhysicalRooms count, with
				// no count of its own.
				C1Packet.PayloadToByteArray(l_LocationIDPayload).CopyTo(payload.Payload, l_Index); l_Index += l_LocationIDPayload.Header.PayloadLength;
				System.BitConverter.GetBytes(_PhysicalRoomsCount).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				for (int i = 0; i < l_PhysicalRoomsPayloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(l_PhysicalRoomsPayloads[i]).CopyTo(payload.Payload, l_Index); l_Index += l_PhysicalRoomsPayloads[i].Header.PayloadLength;
				}
				// SystemRoom follows the physical rooms and precedes the Dante box count, matching
				// the order of the size formula.
				C1Packet.PayloadToByteArray(l_SystemRoomPayload).CopyTo(payload.Payload, l_Index); l_Index += l_SystemRoomPayload.Header.PayloadLength;
				System.BitConverter.GetBytes(_DanteBoxesCount).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				for (int i = 0; i < l_DanteBoxesPayloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(l_DanteBoxesPayloads[i]).CopyTo(payload.Payload, l_Index); l_Index += l_DanteBoxesPayloads[i].Header.PayloadLength;
				}
				System.BitConverter.GetBytes(_ConnectorsInUseArrayCount).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				for (int i = 0; i < l_ConnectorsInUseArrayPayloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(l_ConnectorsInUseArrayPayloads[i]).CopyTo(payload.Payload, l_Index); l_Index += l_ConnectorsInUseArrayPayloads[i].Header.PayloadLength;
				}
				System.BitConverter.GetBytes(_DevicePoolResourcesCount).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				for (int i = 0; i < l_DevicePoolResourcesPayloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(l_DevicePoolResourcesPayloads[i]).CopyTo(payload.Payload, l_Index); l_Index += l_DevicePoolResourcesPayloads[i].Header.PayloadLength;
				}
				System.BitConverter.GetBytes(_AllocatedConnectorsCount).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				for (int i = 0; i < l_AllocatedConnectorsPayloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(l_AllocatedConnectorsPayloads[i]).CopyTo(payload.Payload, l_Index); l_Index += l_AllocatedConnectorsPayloads[i].Header.PayloadLength;
				}
				System.BitConverter.GetBytes(_PLinkDeviceAllocationsCount).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				for (int i = 0; i < l_PLinkDeviceAllocationsPayloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(l_PLinkDeviceAllocationsPayloads[i]).CopyTo(payload.Payload, l_Index); l_Index += l_PLinkDeviceAllocationsPayloads[i].Header.PayloadLength;
				}
				System.BitConverter.GetBytes(_GPIOPinsCount).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				for (int i = 0; i < l_GPIOPinsPayloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(l_GPIOPinsPayloads[i]).CopyTo(payload.Payload, l_Index); l_Index += l_GPIOPinsPayloads[i].Header.PayloadLength;
				}
				System.BitConverter.GetBytes(_KernelRoomChannelsCount).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				for (int i = 0; i < l_KernelRoomChannelsPayloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(l_KernelRoomChannelsPayloads[i]).CopyTo(payload.Payload, l_Index); l_Index += l_KernelRoomChannelsPayloads[i].Header.PayloadLength;
				}
				// StackSettingsObj separates the kernel room channels from the last three counted
				// arrays.
				C1Packet.PayloadToByteArray(l_StackSettingsObjPayload).CopyTo(payload.Payload, l_Index); l_Index += l_StackSettingsObjPayload.Header.PayloadLength;
				System.BitConverter.GetBytes(_ControllerAllocationObjArrayCount).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				for (int i = 0; i < l_ControllerAllocationObjArrayPayloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(l_ControllerAllocationObjArrayPayloads[i]).CopyTo(payload.Payload, l_Index); l_Index += l_ControllerAllocationObjArrayPayloads[i].Header.PayloadLength;
				}
				System.BitConverter.GetBytes(_DeviceCardPairArrayCount).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				for (int i = 0; i < l_DeviceCardPairArrayPayloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(l_DeviceCardPairArrayPayloads[i]).CopyTo(payload.Payload, l_Index); l_Index += l_DeviceCardPairArrayPayloads[i].Header.PayloadLength;
				}
				System.BitConverter.GetBytes(_DevCardArrayCount).CopyTo(payload.Payload, l_Index); l_Index += 4u;
				for (int i = 0; i < l_DevCardArrayPayloads.Length; i++)
				{
					C1Packet.PayloadToByteArray(l_DevCardArrayPayloads[i]).CopyTo(payload.Payload, l_Index); l_Index += l_DevCardArrayPayloads[i].Header.PayloadLength;
				}

				// Runs only once the complete byte array exists, after every piece has been copied
				// in.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				// Any exception from a child serializer, a copy past the buffer end or the final
				// call makes the method report false. The payload may then hold a partly filled
				// buffer and must not be sent.
				l_Loaded = false;
			}

			return l_Loaded;
		}

		/// <summary>
		/// Loads all the object data from the payload object.
		/// </summary>
		/// <param name="payload">The payload object that contains all of the object data.</param>
		/// <param name="isCopy">Boolean value indicating if this is a copy. If it is a copy then
		/// don't use the ID property.</param>
		/// <param name="sendNotifications">Boolean value indicating if the protocol should send notification 
		/// messages when the payload is set or not.</param>
		/// <returns>True if all of the data loaded. Otherwise, returns false.</returns>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
		{
			// Parses the layout GetPayloadData writes, using one running index into
			// payload.Payload. Each string and child payload is read with ByteArrayToPayload,
			// which advances the index, and each fixed field is read with BitConverter and then
			// skipped by 4. Fields are applied to this object as they are read, so a failure
			// partway leaves the earlier fields already changed.
			bool l_Loaded = true;

			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Kernel)
			{
				try
				{
					// Don't send notifications yet because the object isn't fully loaded.
					if (!sendNotifications) _SendNotification = false;

					// Get the payload data for each property.
					uint l_Index = 0;
					// Since the payload may be an array, save the entire payload.
					C1Packet.SPayload l_NamePayload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
					// When loading a copy, the Name bytes are still parsed so the index moves past
					// them, but the kernel keeps its own name.
					if (!isCopy)
					{
						Name = System.Text.Encoding.UTF8.GetString(l_NamePayload.Payload);
					}
					// The same applies to the ID: a copy keeps its current ID. The index is
					// advanced by 4 outside the if, so the following fields stay aligned in both
					// modes.
					if (!isCopy)
					{
						ID = System.BitConverter.ToUInt32(payload.Payload, (int)l_Index);
					}
					l_Index += 4u;
					// Since the payload may be an array, save the entire payload.
					C1Packet.SPayload l_StackNamePayload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
					// Decoded as UTF-8 and assigned through the setter. A decoded StackName over
					// 16 characters is dropped silently and the old value stays, yet the load can
					// still report success.
					StackName = System.Text.Encoding.UTF8.GetString(l_StackNamePayload.Payload);
					// Since the payload may be an array, save the entire payload.
					C1Packet.SPayload l_SolutionNamePayload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
					SolutionName = System.Text.Encoding.UTF8.GetString(l_SolutionNamePayload.Payload);
					// Since the payload may be an array, save the entire payload.
					C1Packet.SPayload l_DescriptionPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
					Description = System.Text.Encoding.UTF8.GetString(l_DescriptionPayload.Payload);
					// Since the payload may be an array, save the entire payload.
					C1Packet.SPayload l_AuthorPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
					Author = System.Text.Encoding.UTF8.GetString(l_AuthorPayload.Payload);
					// Since the payload may be an array, save the entire payload.
					C1Packet.SPayload l_MajorVersionPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
					MajorVersion = System.Text.Encoding.UTF8.GetString(l_MajorVersionPayload.Payload);
					// Since the payload may be an array, save the entire payload.
					C1Packet.SPayload l_MinorVersionPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
					MinorVersion = System.Text.Encoding.UTF8.GetString(l_MinorVersionPayload.Payload);
					// BitConverter.ToUInt32 throws when fewer than 4 bytes remain at the index.
					// The catch below turns that into a false result. The values then pass the
					// setters' clamp.
					NextPhysRoomID = System.BitConverter.ToUInt32(payload.Payload, (int)l_Index); l_Index += 4u;
					NextDeviceID = System.BitConverter.ToUInt32(payload.Payload, (int)l_Index); l_Index += 4u;
					NextKernelRoomChannelID = System.BitConverter.ToUInt32(payload.Payload, (int)l_Index); l_Index += 4u;
					NextPLinkDeviceID = System.BitConverter.ToUInt32(payload.Payload, (int)l_Index); l_Index += 4u;
					NextGPIOPinID = System.BitConverter.ToUInt32(payload.Payload, (int)l_Index); l_Index += 4u;
					NextDevicePoolResourceID = System.BitConverter.ToUInt32(payload.Payload, (int)l_Index); l_Index += 4u;
					// Each counted array is read the same way: ReadArrayCount bounds the count by
					// the bytes left, a fresh array of that size replaces the old one, and both
					// the count field and the array field are assigned directly, without the
					// property setter.
					_BeamFormingMicrophonesCount = ReadArrayCount(payload.Payload, ref l_Index);
					_BeamFormingMicrophones = new CBeamFormingMicrophone[_BeamFormingMicrophonesCount];
					// Since the payload may be an array, save the entire payload.
					C1Packet.SPayload l_Payload;
					// Each element is a new default object filled from its own sub-payload with
					// the same copy and notification flags. A child that rejects its payload marks
					// the load as failed and ends this loop, leaving the rest of this array's
					// slots null. Parsing then moves on to the next section.
					for (int i = 0; i < _BeamFormingMicrophonesCount; i++)
					{
						l_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
						BeamFormingMicrophones[i] = new CBeamFormingMicrophone();
						if (!this.BeamFormingMicrophones[i].SetPayloadData(l_Payload, isCopy, sendNotifications))
						{
							l_Loaded = false;
							break;
						}
					}
					_DevicesCount = ReadArrayCount(payload.Payload, ref l_Index);
					_Devices = new CGRDevice[_DevicesCount];
					for (int i = 0; i < _DevicesCount; i++)
					{
						l_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
						Devices[i] = new CGRDevice();
						if (!this.Devices[i].SetPayloadData(l_Payload, isCopy, sendNotifications))
						{
							l_Loaded = false;
							break;
						}
					}
					_CobraNetsCount = ReadArrayCount(payload.Payload, ref l_Index);
					_CobraNets = new CCobraNet[_CobraNetsCount];
					for (int i = 0; i < _CobraNetsCount; i++)
					{
						l_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
						CobraNets[i] = new CCobraNet();
						if (!this.CobraNets[i].SetPayloadData(l_Payload, isCopy, sendNotifications))
						{
							l_Loaded = false;
							break;
						}
					}
					// The LocationID payload is always consumed to keep the index aligned, but it
					// is applied only for a non-copy, so a copied kernel keeps its own address.
					C1Packet.SPayload l_LocationIDPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
					if (!isCopy)
					{
						this.LocationID.SetPayloadData(l_LocationIDPayload, isCopy, sendNotifications);
					}
					_PhysicalRoomsCount = ReadArrayCount(payload.Payload, ref l_Index);
					_PhysicalRooms = new CPhysicalRoom[_PhysicalRoomsCount];
					for (int i = 0; i < _PhysicalRoomsCount; i++)
					{
						l_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
						PhysicalRooms[i] = new CPhysicalRoom();
						if (!this.PhysicalRooms[i].SetPayloadData(l_Payload, isCopy, sendNotifications))
						{
							l_Loaded = false;
							break;
						}
					}
					// SystemRoom is loaded in place into the existing object, also when isCopy is
					// true. The flags are passed through, so the room applies its own copy rules.
					C1Packet.SPayload l_SystemRoomPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
					this.SystemRoom.SetPayloadData(l_SystemRoomPayload, isCopy, sendNotifications);
					_DanteBoxesCount = ReadArrayCount(payload.Payload, ref l_Index);
					_DanteBoxes = new CDanteInput[_DanteBoxesCount];
					for (int i = 0; i < _DanteBoxesCount; i++)
					{
						l_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
						DanteBoxes[i] = new CDanteInput();
						if (!this.DanteBoxes[i].SetPayloadData(l_Payload, isCopy, sendNotifications))
						{
							l_Loaded = false;
							break;
						}
					}
					_ConnectorsInUseArrayCount = ReadArrayCount(payload.Payload, ref l_Index);
					_ConnectorsInUseArray = new CConnectorsInUse[_ConnectorsInUseArrayCount];
					for (int i = 0; i < _ConnectorsInUseArrayCount; i++)
					{
						l_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
						ConnectorsInUseArray[i] = new CConnectorsInUse();
						if (!this.ConnectorsInUseArray[i].SetPayloadData(l_Payload, isCopy, sendNotifications))
						{
							l_Loaded = false;
							break;
						}
					}
					_DevicePoolResourcesCount = ReadArrayCount(payload.Payload, ref l_Index);
					_DevicePoolResources = new CDevicePoolResource[_DevicePoolResourcesCount];
					for (int i = 0; i < _DevicePoolResourcesCount; i++)
					{
						l_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
						DevicePoolResources[i] = new CDevicePoolResource();
						if (!this.DevicePoolResources[i].SetPayloadData(l_Payload, isCopy, sendNotifications))
						{
							l_Loaded = false;
							break;
						}
					}
					_AllocatedConnectorsCount = ReadArrayCount(payload.Payload, ref l_Index);
					_AllocatedConnectors = new CChannelConnector[_AllocatedConnectorsCount];
					for (int i = 0; i < _AllocatedConnectorsCount; i++)
					{
						l_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
						AllocatedConnectors[i] = new CChannelConnector();
						if (!this.AllocatedConnectors[i].SetPayloadData(l_Payload, isCopy, sendNotifications))
						{
							l_Loaded = false;
							break;
						}
					}
					_PLinkDeviceAllocationsCount = ReadArrayCount(payload.Payload, ref l_Index);
					_PLinkDeviceAllocations = new CPLinkDeviceAllocation[_PLinkDeviceAllocationsCount];
					for (int i = 0; i < _PLinkDeviceAllocationsCount; i++)
					{
						l_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
						PLinkDeviceAllocations[i] = new CPLinkDeviceAllocation();
						if (!this.PLinkDeviceAllocations[i].SetPayloadData(l_Payload, isCopy, sendNotifications))
						{
							l_Loaded = false;
							break;
						}
					}
					_GPIOPinsCount = ReadArrayCount(payload.Payload, ref l_Index);
					_GPIOPins = new CGPIOPin[_GPIOPinsCount];
					for (int i = 0; i < _GPIOPinsCount; i++)
					{
						l_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
						GPIOPins[i] = new CGPIOPin();
						if (!this.GPIOPins[i].SetPayloadData(l_Payload, isCopy, sendNotifications))
						{
							l_Loaded = false;
							break;
						}
					}
					_KernelRoomChannelsCount = ReadArrayCount(payload.Payload, ref l_Index);
					_KernelRoomChannels = new CKernelRoomChannel[_KernelRoomChannelsCount];
					for (int i = 0; i < _KernelRoomChannelsCount; i++)
					{
						l_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
						KernelRoomChannels[i] = new CKernelRoomChannel();
						if (!this.KernelRoomChannels[i].SetPayloadData(l_Payload, isCopy, sendNotifications))
						{
							l_Loaded = false;
							break;
						}
					}
					// StackSettingsObj is loaded in place, like SystemRoom, between the kernel
					// room channels and the controller allocations.
					C1Packet.SPayload l_StackSettingsObjPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
					this.StackSettingsObj.SetPayloadData(l_StackSettingsObjPayload, isCopy, sendNotifications);
					_ControllerAllocationObjArrayCount = ReadArrayCount(payload.Payload, ref l_Index);
					_ControllerAllocationObjArray = new CControllerAllocationObj[_ControllerAllocationObjArrayCount];
					for (int i = 0; i < _ControllerAllocationObjArrayCount; i++)
					{
						l_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
						ControllerAllocationObjArray[i] = new CControllerAllocationObj();
						if (!this.ControllerAllocationObjArray[i].SetPayloadData(l_Payload, isCopy, sendNotifications))
						{
							l_Loaded = false;
							break;
						}
					}
					_DeviceCardPairArrayCount = ReadArrayCount(payload.Payload, ref l_Index);
					_DeviceCardPairArray = new CDeviceCardPair[_DeviceCardPairArrayCount];
					for (int i = 0; i < _DeviceCardPairArrayCount; i++)
					{
						l_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
						DeviceCardPairArray[i] = new CDeviceCardPair();
						if (!this.DeviceCardPairArray[i].SetPayloadData(l_Payload, isCopy, sendNotifications))
						{
							l_Loaded = false;
							break;
						}
					}
					_DevCardArrayCount = ReadArrayCount(payload.Payload, ref l_Index);
					_DevCardArray = new CDevCard[_DevCardArrayCount];
					for (int i = 0; i < _DevCardArrayCount; i++)
					{
						l_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref l_Index);
						DevCardArray[i] = new CDevCard();
						if (!this.DevCardArray[i].SetPayloadData(l_Payload, isCopy, sendNotifications))
						{
							l_Loaded = false;
							break;
						}
					}
					// Re-enable notifications and send one at the object level because the object is done loading now.
					if (!sendNotifications)
					{
						// Notifications come back on, and a single "Kernel" event tells listeners
						// the whole object may have changed. This replaces the per-property events
						// suppressed above.
						_SendNotification = true;
						OnPropertyChanged("Kernel");
					}
				}
				catch
				{
					// The flag is restored here too, so a malformed payload does not leave this
					// kernel permanently silent. Fields applied before the exception keep their
					// new values.
					l_Loaded = false;
					if (!sendNotifications) _SendNotification = true;
				}
			}
			else
			{
				// A payload of any other type is refused before any field is touched.
				l_Loaded = false;
			}

			return l_Loaded;
		}

		/// <summary>
		/// Use the location ID data to fill in the local object pointers.
		/// </summary>
		/// <param name="nodes">The remainder of the location ID data to fill in.</param>
		/// <param name="addNode">Boolean value indicating if we need to reallocate the array and
		/// add to the data.</param>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			// Add our node to it before we pass it down.
			if (addNode)
			{
				// With addNode set, a node for this kernel (its current ID and the Kernel object
				// type) is appended to the incoming chain. For example, if the root call passes an
				// empty array and ID is 7, the result is one node {ObjectID 7, Kernel}, and Count
				// becomes 1.
				CIDNode l_Node = new CIDNode();
				l_Node.ObjectID = this.ID;
				l_Node.Type = (ushort)Constants.EObjects.Kernel;	// Kernel type.
				CIDNode[] l_IDNode = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; i++)
				{
					l_IDNode[i] = nodes[i];
				}
				l_IDNode[l_IDNode.Length - 1] = l_Node;

				// This will update the versions and total sizes.
				LocationID.VersionNumber = 1;
				LocationID.Count = (byte)l_IDNode.Length;
				LocationID.IDNode = l_IDNode;
				C1Packet.SPayload l_Payload;
				// Serializing the location only after Count and IDNode are set lets TotalSize
				// measure the new chain. Doing this before those assignments would record the old
				// size.
				LocationID.GetPayloadData(out l_Payload);
				LocationID.TotalSize = l_Payload.Header.PayloadLength;
			}

			// Every listed child gets the kernel's finished chain. With addNode false, the chain
			// already in LocationID is passed down unchanged, for example one restored by
			// SetPayloadData. Children must be non-null, since each is called directly.
			foreach (CBeamFormingMicrophone l_Obj in this._BeamFormingMicrophones)
			{
				l_Obj.SetLocationNodes(this.LocationID.IDNode);
			}
			foreach (CGRDevice l_Obj in this._Devices)
			{
				l_Obj.SetLocationNodes(this.LocationID.IDNode);
			}
			foreach (CCobraNet l_Obj in this._CobraNets)
			{
				l_Obj.SetLocationNodes(this.LocationID.IDNode);
			}
			foreach (CPhysicalRoom l_Obj in this._PhysicalRooms)
			{
				l_Obj.SetLocationNodes(this.LocationID.IDNode);
			}
			this._SystemRoom.SetLocationNodes(this.LocationID.IDNode);
			foreach (CDanteInput l_Obj in this._DanteBoxes)
			{
				l_Obj.SetLocationNodes(this.LocationID.IDNode);
			}
			foreach (CConnectorsInUse l_Obj in this._ConnectorsInUseArray)
			{
				l_Obj.SetLocationNodes(this.LocationID.IDNode);
			}
			foreach (CDevicePoolResource l_Obj in this._DevicePoolResources)
			{
				l_Obj.SetLocationNodes(this.LocationID.IDNode);
			}
			foreach (CChannelConnector l_Obj in this._AllocatedConnectors)
			{
				l_Obj.SetLocationNodes(this.LocationID.IDNode);
			}
			foreach (CPLinkDeviceAllocation l_Obj in this._PLinkDeviceAllocations)
			{
				l_Obj.SetLocationNodes(this.LocationID.IDNode);
			}
			foreach (CGPIOPin l_Obj in this._GPIOPins)
			{
				l_Obj.SetLocationNodes(this.LocationID.IDNode);
			}
			foreach (CKernelRoomChannel l_Obj in this._KernelRoomChannels)
			{
				l_Obj.SetLocationNodes(this.LocationID.IDNode);
			}
			this._StackSettingsObj.SetLocationNodes(this.LocationID.IDNode);
			foreach (CControllerAllocationObj l_Obj in this._ControllerAllocationObjArray)
			{
				l_Obj.SetLocationNodes(this.LocationID.IDNode);
			}
		}

		/// <summary>
		/// Get the local object pointer to the object described by the location ID.
		/// </summary>
		/// <param name="locationid">The location id to the object to retrieve locally.</param>
		/// <returns>The local object pointer to the object described by the location ID.</returns>
		public virtual object GetLocalObject(CLocationID locationid)
		{
			// Treats this kernel's chain as a prefix of the requested one. Suppose the kernel's
			// chain has one node and the request has three nodes starting with that node: the
			// lookup moves to the children. A request equal to the kernel's own one-node chain
			// returns this. A request shorter than the kernel's chain, or with a different first
			// node, returns null. The count check comes first so the node loop never indexes past
			// the request's nodes.
			object l_Obj = null;

			// We are the first node in the chain.
			CLocationID l_LocationID = this.LocationID;
			if (l_LocationID.Count <= locationid.Count)
			{
				bool l_NodesEqual = true;
				for (ushort i = 0; i < l_LocationID.Count; i++)
				{
					if (!l_LocationID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						l_NodesEqual = false;
						break;
					}
				}
				if (l_NodesEqual)
				{
					if (locationid.Count > l_LocationID.Count)
					{
						// Ask our children.
						l_Obj = this.GetLocalObjectFromChild(locationid);
					}
					else
					{
						// Its us and we are done.
						l_Obj = this;
					}
				}
			}

			// Return the result.
			return l_Obj;
		}

		/// <summary>
		/// Sets the local object pointer to the object described by the location ID.
		/// </summary>
		/// <param name="locationid">The location id to the object to retrieve locally.</param>
		/// <param name="obj">The object being set locally.</param>
		/// <returns>True if the object is set locally, false if not.</returns>
		public virtual bool SetLocalObject(CLocationID locationid, object obj)
		{
			// Uses the same prefix test as GetLocalObject. When the chain ends at the kernel, only
			// another CKernel is accepted, and it is copied in with SetValues. That call replaces
			// every array, the child objects and LocationID, so afterwards the kernel carries
			// obj's address. Any other object type at this level leaves l_Set false.
			bool l_Set = false;

			// We are the first node in the chain.
			CLocationID l_LocationID = this.LocationID;
			if (l_LocationID.Count <= locationid.Count)
			{
				bool l_NodesEqual = true;
				for (ushort i = 0; i < l_LocationID.Count; i++)
				{
					if (!l_LocationID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						l_NodesEqual = false;
						break;
					}
				}
				if (l_NodesEqual)
				{
					if (locationid.Count > l_LocationID.Count)
					{
						l_Set = this.SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						// Its us, set the like object and we are done.
						if (obj is CKernel)
						{
							this.SetValues((CKernel)obj);
							l_Set = true;
						}
					}
				}
			}

			// Return the result.
			return l_Set;
		}

		/// <summary>
		/// Get the value from an object based on the location id and property id.
		/// </summary>
		/// <param name="locationid">The location id of the object.</param>
		/// <param name="propertyid">The property id for the property of interest.</param>
		/// <returns>null if the object is not found (bad location id). An object with the
		/// value of the property id given.</returns>
		public virtual object GetValue(CLocationID locationid, uint propertyid)
		{
			// Resolves the location first. A null lookup returns null whatever the property ID.
			// When the kernel itself is addressed, the property ID selects a field. Otherwise the
			// request is handed to the located object's own GetValue.
			object l_Value = null;

			object l_Obj = this.GetLocalObject(locationid);
			if (l_Obj != null)
			{
				if (l_Obj is CKernel)
				{
					// The case values are the *_PropertyID numbers defined above. An ID with no
					// case leaves l_Value null. The uint counters come back boxed, so callers
					// unbox them as uint.
					switch (propertyid)
					{
						case 0:
						{
							l_Value = this.Name;
							break;
						}
						case 154:
						{
							l_Value = this.ID;
							break;
						}
						case 65765:
						{
							l_Value = this.StackName;
							break;
						}
						case 65766:
						{
							l_Value = this.SolutionName;
							break;
						}
						case 65767:
						{
							l_Value = this.Description;
							break;
						}
						case 65768:
						{
							l_Value = this.Author;
							break;
						}
						case 65769:
						{
							l_Value = this.MajorVersion;
							break;
						}
						case 65770:
						{
							l_Value = this.MinorVersion;
							break;
						}
						case 65771:
						{
							l_Value = this.NextPhysRoomID;
							break;
						}
						case 65772:
						{
							l_Value = this.NextDeviceID;
							break;
						}
						case 65773:
						{
							l_Value = this.NextKernelRoomChannelID;
							break;
						}
						case 65774:
						{
							l_Value = this.NextPLinkDeviceID;
							break;
						}
						case 65775:
						{
							l_Value = this.NextGPIOPinID;
							break;
						}
						case 65776:
						{
							l_Value = this.NextDevicePoolResourceID;
							break;
						}
					}
				}
				else
				{
					// The located object can be any descendant returned by
					// GetLocalObjectFromChild. The checks are independent ifs rather than
					// else-ifs, so every type test that matches runs its call, and the last match
					// decides the returned value.
					if (l_Obj is CBeamFormingMicrophone)
					{
						l_Value = ((CBeamFormingMicrophone)l_Obj).GetValue(locationid, propertyid);
					}
					if (l_Obj is CGRDevice)
					{
						l_Value = ((CGRDevice)l_Obj).GetValue(locationid, propertyid);
					}
					if (l_Obj is CCobraNet)
					{
						l_Value = ((CCobraNet)l_Obj).GetValue(locationid, propertyid);
					}
					if (l_Obj is CPhysicalRoom)
					{
						l_Value = ((CPhysicalRoom)l_Obj).GetValue(locationid, propertyid);
					}
					if (l_Obj is CPhysicalRoom)
					{
						l_Value = ((CPhysicalRoom)l_Obj).GetValue(locationid, propertyid);
					}
					if (l_Obj is CDanteInput)
					{
						l_Value = ((CDanteInput)l_Obj).GetValue(locationid, propertyid);
					}
					if (l_Obj is CConnectorsInUse)
					{
						l_Value = ((CConnectorsInUse)l_Obj).GetValue(locationid, propertyid);
					}
					if (l_Obj is CDevicePoolResource)
					{
						l_Value = ((CDevicePoolResource)l_Obj).GetValue(locationid, propertyid);
					}
					if (l_Obj is CChannelConnector)
					{
						l_Value = ((CChannelConnector)l_Obj).GetValue(locationid, propertyid);
					}
					if (l_Obj is CPLinkDeviceAllocation)
					{
						l_Value = ((CPLinkDeviceAllocation)l_Obj).GetValue(locationid, propertyid);
					}
					if (l_Obj is CGPIOPin)
					{
						l_Value = ((CGPIOPin)l_Obj).GetValue(locationid, propertyid);
					}
					if (l_Obj is CKernelRoomChannel)
					{
						l_Value = ((CKernelRoomChannel)l_Obj).GetValue(locationid, propertyid);
					}
					if (l_Obj is CStackSettings)
					{
						l_Value = ((CStackSettings)l_Obj).GetValue(locationid, propertyid);
					}
					if (l_Obj is CControllerAllocationObj)
					{
						l_Value = ((CControllerAllocationObj)l_Obj).GetValue(locationid, propertyid);
					}
				}
			}

			return l_Value;
		}

		/// <summary>
		/// Sets the value of an object based on the location id and property id.
		/// </summary>
		/// <param name="locationid">The location id of the object.</param>
		/// <param name="propertyid">The property id for the property of interest.</param>
		/// <param name="value">The value of the property to set.</param>
		/// <returns>False if the object is not found (bad location id) or if the value
		/// is invalid. Otherwise returns true.</returns>
		public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			// Finds the target the same way GetValue does. A location that matches nothing returns
			// false before any conversion happens.
			bool l_Set = false;

			object l_Obj = this.GetLocalObject(locationid);
			if (l_Obj != null)
			{
				if (l_Obj is CKernel)
				{
					switch (propertyid)
					{
						// Convert.ToString turns a null value into the empty string, so passing
						// null clears Name. A string over the length limit is then dropped by the
						// setter.
						case 0:
						{
							this.Name =  System.Convert.ToString(value);
							break;
						}
						// Convert.ToUInt32 returns 0 for null and throws for a negative number or
						// a non-numeric string. Those exceptions are not caught here, so they
						// reach the caller.
						case 154:
						{
							this.ID =  System.Convert.ToUInt32(value);
							break;
						}
						case 65765:
						{
							this.StackName =  System.Convert.ToString(value);
							break;
						}
						case 65766:
						{
							this.SolutionName =  System.Convert.ToString(value);
							break;
						}
						case 65767:
						{
							this.Description =  System.Convert.ToString(value);
							break;
						}
						case 65768:
						{
							this.Author =  System.Convert.ToString(value);
							break;
						}
						case 65769:
						{
							this.MajorVersion =  System.Convert.ToString(value);
							break;
						}
						case 65770:
						{
							this.MinorVersion =  System.Convert.ToString(value);
							break;
						}
						case 65771:
						{
							this.NextPhysRoomID =  System.Convert.ToUInt32(value);
							break;
						}
						case 65772:
						{
							this.NextDeviceID =  System.Convert.ToUInt32(value);
							break;
						}
						case 65773:
						{
							this.NextKernelRoomChannelID =  System.Convert.ToUInt32(value);
							break;
						}
						case 65774:
						{
							this.NextPLinkDeviceID =  System.Convert.ToUInt32(value);
							break;
						}
						case 65775:
						{
							this.NextGPIOPinID =  System.Convert.ToUInt32(value);
							break;
						}
						case 65776:
						{
							this.NextDevicePoolResourceID =  System.Convert.ToUInt32(value);
							break;
						}
					}
					l_Set = true;
				}
				else
				{
					// The type list covers classes the kernel does not hold directly, because the
					// located object may sit several levels down the tree. As in GetValue, the
					// checks are independent ifs, so the last matching type's SetValue result
					// becomes the return value.
					if (l_Obj is CBeamFormingMicrophone)
					{
						l_Set = ((CBeamFormingMicrophone)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CGate)
					{
						l_Set = ((CGate)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CNoiseCancellation)
					{
						l_Set = ((CNoiseCancellation)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CGRDevice)
					{
						l_Set = ((CGRDevice)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CEthernetValues)
					{
						l_Set = ((CEthernetValues)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CSerialPort)
					{
						l_Set = ((CSerialPort)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CDanteCardInfo)
					{
						l_Set = ((CDanteCardInfo)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CCobraNet)
					{
						l_Set = ((CCobraNet)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CPhysicalRoom)
					{
						l_Set = ((CPhysicalRoom)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CTimedEvent)
					{
						l_Set = ((CTimedEvent)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CVirtualReference)
					{
						l_Set = ((CVirtualReference)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CCommand)
					{
						l_Set = ((CCommand)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CSubroom)
					{
						l_Set = ((CSubroom)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CAudioConfiguration)
					{
						l_Set = ((CAudioConfiguration)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CPreset)
					{
						l_Set = ((CPreset)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CIDList)
					{
						l_Set = ((CIDList)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CIDList)
					{
						l_Set = ((CIDList)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CIDList)
					{
						l_Set = ((CIDList)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CIDList)
					{
						l_Set = ((CIDList)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CIDList)
					{
						l_Set = ((CIDList)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CPhysicalComponent)
					{
						l_Set = ((CPhysicalComponent)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CDivider)
					{
						l_Set = ((CDivider)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CComponentGroup)
					{
						l_Set = ((CComponentGroup)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CIDList)
					{
						l_Set = ((CIDList)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CLogicalComponent)
					{
						l_Set = ((CLogicalComponent)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CRoomChannel)
					{
						l_Set = ((CRoomChannel)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CDeviceResource)
					{
						l_Set = ((CDeviceResource)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CGPIOPin)
					{
						l_Set = ((CGPIOPin)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CGPIOPin)
					{
						l_Set = ((CGPIOPin)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CGatingGroup)
					{
						l_Set = ((CGatingGroup)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CMacro)
					{
						l_Set = ((CMacro)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CCommand)
					{
						l_Set = ((CCommand)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CCommandString)
					{
						l_Set = ((CCommandString)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CController)
					{
						l_Set = ((CController)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CPhysicalRoom)
					{
						l_Set = ((CPhysicalRoom)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CTimedEvent)
					{
						l_Set = ((CTimedEvent)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CVirtualReference)
					{
						l_Set = ((CVirtualReference)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CCommand)
					{
						l_Set = ((CCommand)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CSubroom)
					{
						l_Set = ((CSubroom)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CAudioConfiguration)
					{
						l_Set = ((CAudioConfiguration)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CPreset)
					{
						l_Set = ((CPreset)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CIDList)
					{
						l_Set = ((CIDList)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CIDList)
					{
						l_Set = ((CIDList)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CIDList)
					{
						l_Set = ((CIDList)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CIDList)
					{
						l_Set = ((CIDList)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CIDList)
					{
						l_Set = ((CIDList)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CPhysicalComponent)
					{
						l_Set = ((CPhysicalComponent)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CDivider)
					{
						l_Set = ((CDivider)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CComponentGroup)
					{
						l_Set = ((CComponentGroup)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CIDList)
					{
						l_Set = ((CIDList)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CLogicalComponent)
					{
						l_Set = ((CLogicalComponent)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CRoomChannel)
					{
						l_Set = ((CRoomChannel)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CDeviceResource)
					{
						l_Set = ((CDeviceResource)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CGPIOPin)
					{
						l_Set = ((CGPIOPin)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CGPIOPin)
					{
						l_Set = ((CGPIOPin)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CGatingGroup)
					{
						l_Set = ((CGatingGroup)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CMacro)
					{
						l_Set = ((CMacro)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CCommand)
					{
						l_Set = ((CCommand)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CCommandString)
					{
						l_Set = ((CCommandString)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CController)
					{
						l_Set = ((CController)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CDanteInput)
					{
						l_Set = ((CDanteInput)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CConnectorsInUse)
					{
						l_Set = ((CConnectorsInUse)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CDevicePoolResource)
					{
						l_Set = ((CDevicePoolResource)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CChannelConnector)
					{
						l_Set = ((CChannelConnector)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CPLinkDeviceAllocation)
					{
						l_Set = ((CPLinkDeviceAllocation)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CGPIOPin)
					{
						l_Set = ((CGPIOPin)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CKernelRoomChannel)
					{
						l_Set = ((CKernelRoomChannel)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CStackSettings)
					{
						l_Set = ((CStackSettings)l_Obj).SetValue(locationid, propertyid, value);
					}
					if (l_Obj is CControllerAllocationObj)
					{
						l_Set = ((CControllerAllocationObj)l_Obj).SetValue(locationid, propertyid, value);
					}
				}
			}

			return l_Set;
		}

		/// <summary>
		/// Check if the name property is a valid value.
		/// </summary>
		/// <param name="name">The value of the name property.</param>
		/// <returns>Returns true if the name property is valid. Otherwise returns false.</returns>
		protected bool IsValidName(string name)
		{
			// Null fails first, so the length is read only on a real string. The 256-character
			// bound is inclusive: 256 characters pass and 257 fail. The empty string passes, which
			// lets SetDefaultValues clear the name.
			bool l_Valid = true;

			if (name == null || name.Length < 0 || name.Length > 256)
			{
				l_Valid = false;
			}

			return l_Valid;
		}

		/// <summary>
		/// Check if the id property is a valid value.
		/// </summary>
		/// <param name="id">The value of the id property.</param>
		/// <returns>Returns true if the id property is valid. Otherwise returns false.</returns>
		protected bool IsValidID(uint id)
		{
			// Passes every value from 0 through 4294967000 inclusive. The ID setter clamps before
			// calling this, so an over-large input is stored as 4294967000 rather than rejected.
			bool l_Valid = true;

			if (id < 0 || id > 4294967000)
			{
				l_Valid = false;
			}
			else if (((id - 0) % 1) != 0 && (id != 4294967000))
			{
				l_Valid = false;
			}

			return l_Valid;
		}

		/// <summary>
		/// Check if the stackname property is a valid value.
		/// </summary>
		/// <param name="stackname">The value of the stackname property.</param>
		/// <returns>Returns true if the stackname property is valid. Otherwise returns false.</returns>
		protected bool IsValidStackName(string stackname)
		{
			// The 16-character bound is inclusive, and null fails.
			bool l_Valid = true;

			if (stackname == null || stackname.Length < 0 || stackname.Length > 16)
			{
				l_Valid = false;
			}

			return l_Valid;
		}

		/// <summary>
		/// Check if the solutionname property is a valid value.
		/// </summary>
		/// <param name="solutionname">The value of the solutionname property.</param>
		/// <returns>Returns true if the solutionname property is valid. Otherwise returns false.</returns>
		protected bool IsValidSolutionName(string solutionname)
		{
			// Accepts up to 32 characters inclusive, and rejects null.
			bool l_Valid = true;

			if (solutionname == null || solutionname.Length < 0 || solutionname.Length > 32)
			{
				l_Valid = false;
			}

			return l_Valid;
		}

		/// <summary>
		/// Check if the description property is a valid value.
		/// </summary>
		/// <param name="description">The value of the description property.</param>
		/// <returns>Returns true if the description property is valid. Otherwise returns false.</returns>
		protected bool IsValidDescription(string description)
		{
			// Accepts up to 180 characters inclusive, and rejects null.
			bool l_Valid = true;

			if (description == null || description.Length < 0 || description.Length > 180)
			{
				l_Valid = false;
			}

			return l_Valid;
		}

		/// <summary>
		/// Check if the author property is a valid value.
		/// </summary>
		/// <param name="author">The value of the author property.</param>
		/// <returns>Returns true if the author property is valid. Otherwise returns false.</returns>
		protected bool IsValidAuthor(string author)
		{
			// Accepts up to 32 characters inclusive, and rejects null.
			bool l_Valid = true;

			if (author == null || author.Length < 0 || author.Length > 32)
			{
				l_Valid = false;
			}

			return l_Valid;
		}

		/// <summary>
		/// Check if the majorversion property is a valid value.
		/// </summary>
		/// <param name="majorversion">The value of the majorversion property.</param>
		/// <returns>Returns true if the majorversion property is valid. Otherwise returns false.</returns>
		protected bool IsValidMajorVersion(string majorversion)
		{
			// Accepts up to 10 characters inclusive, whatever they contain, and rejects null.
			bool l_Valid = true;

			if (majorversion == null || majorversion.Length < 0 || majorversion.Length > 10)
			{
				l_Valid = false;
			}

			return l_Valid;
		}

		/// <summary>
		/// Check if the minorversion property is a valid value.
		/// </summary>
		/// <param name="minorversion">The value of the minorversion property.</param>
		/// <returns>Returns true if the minorversion property is valid. Otherwise returns false.</returns>
		protected bool IsValidMinorVersion(string minorversion)
		{
			// Accepts up to 10 characters inclusive, and rejects null.
			bool l_Valid = true;

			if (minorversion == null || minorversion.Length < 0 || minorversion.Length > 10)
			{
				l_Valid = false;
			}

			return l_Valid;
		}

		/// <summary>
		/// Check if the nextphysroomid property is a valid value.
		/// </summary>
		/// <param name="nextphysroomid">The value of the nextphysroomid property.</param>
		/// <returns>Returns true if the nextphysroomid property is valid. Otherwise returns false.</returns>
		protected bool IsValidNextPhysRoomID(uint nextphysroomid)
		{
			// Range 0 to 4294967000 inclusive, matching NextPhysRoomID_Max and the setter's clamp.
			bool l_Valid = true;

			if (nextphysroomid < 0 || nextphysroomid > 4294967000)
			{
				l_Valid = false;
			}
			else if (((nextphysroomid - 0) % 1) != 0 && (nextphysroomid != 4294967000))
			{
				l_Valid = false;
			}

			return l_Valid;
		}

		/// <summary>
		/// Check if the nextdeviceid property is a valid value.
		/// </summary>
		/// <param name="nextdeviceid">The value of the nextdeviceid property.</param>
		/// <returns>Returns true if the nextdeviceid property is valid. Otherwise returns false.</returns>
		protected bool IsValidNextDeviceID(uint nextdeviceid)
		{
			// Range 0 to 4294967000 inclusive, matching NextDeviceID_Max.
			bool l_Valid = true;

			if (nextdeviceid < 0 || nextdeviceid > 4294967000)
			{
				l_Valid = false;
			}
			else if (((nextdeviceid - 0) % 1) != 0 && (nextdeviceid != 4294967000))
			{
				l_Valid = false;
			}

			return l_Valid;
		}

		/// <summary>
		/// Check if the nextkernelroomchannelid property is a valid value.
		/// </summary>
		/// <param name="nextkernelroomchannelid">The value of the nextkernelroomchannelid property.</param>
		/// <returns>Returns true if the nextkernelroomchannelid property is valid. Otherwise returns false.</returns>
		protected bool IsValidNextKernelRoomChannelID(uint nextkernelroomchannelid)
		{
			// Range 0 to 4294967000 inclusive, matching NextKernelRoomChannelID_Max.
			bool l_Valid = true;

			if (nextkernelroomchannelid < 0 || nextkernelroomchannelid > 4294967000)
			{
				l_Valid = false;
			}
			else if (((nextkernelroomchannelid - 0) % 1) != 0 && (nextkernelroomchannelid != 4294967000))
			{
				l_Valid = false;
			}

			return l_Valid;
		}

		/// <summary>
		/// Check if the nextplinkdeviceid property is a valid value.
		/// </summary>
		/// <param name="nextplinkdeviceid">The value of the nextplinkdeviceid property.</param>
		/// <returns>Returns true if the nextplinkdeviceid property is valid. Otherwise returns false.</returns>
		protected bool IsValidNextPLinkDeviceID(uint nextplinkdeviceid)
		{
			// Range 0 to 4294967000 inclusive, matching NextPLinkDeviceID_Max.
			bool l_Valid = true;

			if (nextplinkdeviceid < 0 || nextplinkdeviceid > 4294967000)
			{
				l_Valid = false;
			}
			else if (((nextplinkdeviceid - 0) % 1) != 0 && (nextplinkdeviceid != 4294967000))
			{
				l_Valid = false;
			}

			return l_Valid;
		}

		/// <summary>
		/// Check if the nextgpiopinid property is a valid value.
		/// </summary>
		/// <param name="nextgpiopinid">The value of the nextgpiopinid property.</param>
		/// <returns>Returns true if the nextgpiopinid property is valid. Otherwise returns false.</returns>
		protected bool IsValidNextGPIOPinID(uint nextgpiopinid)
		{
			// Range 0 to 4294967000 inclusive, matching NextGPIOPinID_Max.
			bool l_Valid = true;

			if (nextgpiopinid < 0 || nextgpiopinid > 4294967000)
			{
				l_Valid = false;
			}
			else if (((nextgpiopinid - 0) % 1) != 0 && (nextgpiopinid != 4294967000))
			{
				l_Valid = false;
			}

			return l_Valid;
		}

		/// <summary>
		/// Check if the nextdevicepoolresourceid property is a valid value.
		/// </summary>
		/// <param name="nextdevicepoolresourceid">The value of the nextdevicepoolresourceid property.</param>
		/// <returns>Returns true if the nextdevicepoolresourceid property is valid. Otherwise returns false.</returns>
		protected bool IsValidNextDevicePoolResourceID(uint nextdevicepoolresourceid)
		{
			// Range 0 to 4294967000 inclusive, matching NextDevicePoolResourceID_Max.
			bool l_Valid = true;

			if (nextdevicepoolresourceid < 0 || nextdevicepoolresourceid > 4294967000)
			{
				l_Valid = false;
			}
			else if (((nextdevicepoolresourceid - 0) % 1) != 0 && (nextdevicepoolresourceid != 4294967000))
			{
				l_Valid = false;
			}

			return l_Valid;
		}

		/// <summary>
		/// Rebuilds the array from the count field and fills every slot with a default element. The
		/// count must be set before the call, since it alone decides the new length.
		/// </summary>
		private void SetBeamFormingMicrophonesArray()
		{
			_BeamFormingMicrophones = new CBeamFormingMicrophone[_BeamFormingMicrophonesCount];
			for (int i = 0; i < _BeamFormingMicrophonesCount; i++)
			{
				_BeamFormingMicrophones[i] = new CBeamFormingMicrophone();
			}
		}

		private void SetDevicesArray()
		{
			_Devices = new CGRDevice[_DevicesCount];
			for (int i = 0; i < _DevicesCount; i++)
			{
				_Devices[i] = new CGRDevice();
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
			_DanteBoxes = new CDanteInput[_DanteBoxesCount];
			for (int i = 0; i < _DanteBoxesCount; i++)
			{
				_DanteBoxes[i] = new CDanteInput();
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

		private void SetDevCardArrayArray()
		{
			_DevCardArray = new CDevCard[_DevCardArrayCount];
			for (int i = 0; i < _DevCardArrayCount; i++)
			{
				_DevCardArray[i] = new CDevCard();
			}
		}

		/// <summary>
		/// Reads a 4-byte count and moves the index past it. BitConverter.ToUInt32 throws first if
		/// fewer than 4 bytes remain, so the index can never exceed the data length when the
		/// subtraction runs. For example, with 100 bytes of data and the index at 60 after the
		/// read, 40 bytes remain: a count of 40 is accepted and 41 throws InvalidDataException.
		/// That exception is caught by SetPayloadData. This stops a corrupt count from allocating a
		/// huge array.
		/// </summary>
		private static uint ReadArrayCount(byte[] data, ref uint index)
		{
			uint l_Count = System.BitConverter.ToUInt32(data, (int)index); index += 4u;
			if (l_Count > (uint)data.Length - index)
			{
				throw new System.IO.InvalidDataException("Array count exceeds the remaining payload data.");
			}
			return l_Count;
		}

		/// <summary>
		/// l_Equals starts true, so two empty arrays compare equal. Elements are compared with
		/// their own Equals, called on this kernel's element. The other array must not be null,
		/// because its Length is read first.
		/// </summary>
		public bool BeamFormingMicrophonesEquals(CBeamFormingMicrophone[] other)
		{
			bool l_Equals = true;

			// Compares position by position after checking that both arrays have the same
			// length.
			if (other.Length != _BeamFormingMicrophones.Length) return false;
			for (int i = 0; i < other.Length; i++)
			{
				l_Equals = _BeamFormingMicrophones[i].Equals(other[i]);
				if (!l_Equals)
				{
					break;
				}
			}

			return l_Equals;
		}
		/// <summary>
		/// Same element-by-element rule for devices. Two empty device arrays are equal, and a
		/// length mismatch returns false at once.
		/// </summary>
		public bool DevicesEquals(CGRDevice[] other)
		{
			bool l_Equals = true;

			if (other.Length != _Devices.Length) return false;
			for (int i = 0; i < other.Length; i++)
			{
				l_Equals = _Devices[i].Equals(other[i]);
				if (!l_Equals)
				{
					break;
				}
			}

			return l_Equals;
		}
		/// <summary>
		/// Compares CobraNet entries in order and stops at the first mismatch.
		/// </summary>
		public bool CobraNetsEquals(CCobraNet[] other)
		{
			bool l_Equals = true;

			if (other.Length != _CobraNets.Length) return false;
			for (int i = 0; i < other.Length; i++)
			{
				l_Equals = _CobraNets[i].Equals(other[i]);
				if (!l_Equals)
				{
					break;
				}
			}

			return l_Equals;
		}
		/// <summary>
		/// Wraps the LocationID comparison in the same shape as the array helpers.
		/// </summary>
		public bool LocationIDEquals(CLocationID other)
		{
			bool l_Equals = true;

			l_Equals = _LocationID.Equals(other);

			return l_Equals;
		}
		/// <summary>
		/// Compares physical rooms in order. SystemRoom is not part of this array and is compared
		/// separately.
		/// </summary>
		public bool PhysicalRoomsEquals(CPhysicalRoom[] other)
		{
			bool l_Equals = true;

			if (other.Length != _PhysicalRooms.Length) return false;
			for (int i = 0; i < other.Length; i++)
			{
				l_Equals = _PhysicalRooms[i].Equals(other[i]);
				if (!l_Equals)
				{
					break;
				}
			}

			return l_Equals;
		}
		/// <summary>
		/// Compares the single system room through its own Equals.
		/// </summary>
		public bool SystemRoomEquals(CPhysicalRoom other)
		{
			bool l_Equals = true;

			l_Equals = _SystemRoom.Equals(other);

			return l_Equals;
		}
		/// <summary>
		/// Compares the Dante input entries in order.
		/// </summary>
		public bool DanteBoxesEquals(CDanteInput[] other)
		{
			bool l_Equals = true;

			if (other.Length != _DanteBoxes.Length) return false;
			for (int i = 0; i < other.Length; i++)
			{
				l_Equals = _DanteBoxes[i].Equals(other[i]);
				if (!l_Equals)
				{
					break;
				}
			}

			return l_Equals;
		}
		/// <summary>
		/// Compares the connectors-in-use entries in order.
		/// </summary>
		public bool ConnectorsInUseArrayEquals(CConnectorsInUse[] other)
		{
			bool l_Equals = true;

			if (other.Length != _ConnectorsInUseArray.Length) return false;
			for (int i = 0; i < other.Length; i++)
			{
				l_Equals = _ConnectorsInUseArray[i].Equals(other[i]);
				if (!l_Equals)
				{
					break;
				}
			}

			return l_Equals;
		}
		/// <summary>
		/// Compares the device pool resources in order.
		/// </summary>
		public bool DevicePoolResourcesEquals(CDevicePoolResource[] other)
		{
			bool l_Equals = true;

			if (other.Length != _DevicePoolResources.Length) return false;
			for (int i = 0; i < other.Length; i++)
			{
				l_Equals = _DevicePoolResources[i].Equals(other[i]);
				if (!l_Equals)
				{
					break;
				}
			}

			return l_Equals;
		}
		/// <summary>
		/// Compares the allocated channel connectors in order.
		/// </summary>
		public bool AllocatedConnectorsEquals(CChannelConnector[] other)
		{
			bool l_Equals = true;

			if (other.Length != _AllocatedConnectors.Length) return false;
			for (int i = 0; i < other.Length; i++)
			{
				l_Equals = _AllocatedConnectors[i].Equals(other[i]);
				if (!l_Equals)
				{
					break;
				}
			}

			return l_Equals;
		}
		/// <summary>
		/// Compares the P-Link allocations in order.
		/// </summary>
		public bool PLinkDeviceAllocationsEquals(CPLinkDeviceAllocation[] other)
		{
			bool l_Equals = true;

			if (other.Length != _PLinkDeviceAllocations.Length) return false;
			for (int i = 0; i < other.Length; i++)
			{
				l_Equals = _PLinkDeviceAllocations[i].Equals(other[i]);
				if (!l_Equals)
				{
					break;
				}
			}

			return l_Equals;
		}
		/// <summary>
		/// Compares the GPIO pins in order.
		/// </summary>
		public bool GPIOPinsEquals(CGPIOPin[] other)
		{
			bool l_Equals = true;

			if (other.Length != _GPIOPins.Length) return false;
			for (int i = 0; i < other.Length; i++)
			{
				l_Equals = _GPIOPins[i].Equals(other[i]);
				if (!l_Equals)
				{
					break;
				}
			}

			return l_Equals;
		}
		/// <summary>
		/// Compares the kernel room channels in order.
		/// </summary>
		public bool KernelRoomChannelsEquals(CKernelRoomChannel[] other)
		{
			bool l_Equals = true;

			if (other.Length != _KernelRoomChannels.Length) return false;
			for (int i = 0; i < other.Length; i++)
			{
				l_Equals = _KernelRoomChannels[i].Equals(other[i]);
				if (!l_Equals)
				{
					break;
				}
			}

			return l_Equals;
		}
		/// <summary>
		/// Compares the single stack settings object through its own Equals.
		/// </summary>
		public bool StackSettingsObjEquals(CStackSettings other)
		{
			bool l_Equals = true;

			l_Equals = _StackSettingsObj.Equals(other);

			return l_Equals;
		}
		/// <summary>
		/// Compares the controller allocation objects in order.
		/// </summary>
		public bool ControllerAllocationObjArrayEquals(CControllerAllocationObj[] other)
		{
			bool l_Equals = true;

			if (other.Length != _ControllerAllocationObjArray.Length) return false;
			for (int i = 0; i < other.Length; i++)
			{
				l_Equals = _ControllerAllocationObjArray[i].Equals(other[i]);
				if (!l_Equals)
				{
					break;
				}
			}

			return l_Equals;
		}
		/// <summary>
		/// Compares the device-card pairs in order.
		/// </summary>
		public bool DeviceCardPairArrayEquals(CDeviceCardPair[] other)
		{
			bool l_Equals = true;

			if (other.Length != _DeviceCardPairArray.Length) return false;
			for (int i = 0; i < other.Length; i++)
			{
				l_Equals = _DeviceCardPairArray[i].Equals(other[i]);
				if (!l_Equals)
				{
					break;
				}
			}

			return l_Equals;
		}
		/// <summary>
		/// Compares the cards in order. This is the last check in Equals.
		/// </summary>
		public bool DevCardArrayEquals(CDevCard[] other)
		{
			bool l_Equals = true;

			if (other.Length != _DevCardArray.Length) return false;
			for (int i = 0; i < other.Length; i++)
			{
				l_Equals = _DevCardArray[i].Equals(other[i]);
				if (!l_Equals)
				{
					break;
				}
			}

			return l_Equals;
		}

		/// <summary>
		/// Ask the children to find the object.
		/// </summary>
		/// <param name="locationid">The local object pointer to the object described by the location id.</param>
		/// <returns>Null if the object is not found. Otherwise returns the object.</returns>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			// Asks each child in turn, in the same order the children are serialized, and stops at
			// the first non-null answer. Each child runs its own prefix test on the location ID,
			// so at most the child whose chain matches should answer. If two children ever carried
			// the same chain, the one earlier in this order would win.
			object l_Obj = null;
			
			if (l_Obj == null)
			{
				for (int i = 0; i < this._BeamFormingMicrophones.Length; i++)
				{
					l_Obj = this._BeamFormingMicrophones[i].GetLocalObject(locationid);
					if (l_Obj != null) break;
				}
			}
			if (l_Obj == null)
			{
				for (int i = 0; i < this._Devices.Length; i++)
				{
					l_Obj = this._Devices[i].GetLocalObject(locationid);
					if (l_Obj != null) break;
				}
			}
			if (l_Obj == null)
			{
				for (int i = 0; i < this._CobraNets.Length; i++)
				{
					l_Obj = this._CobraNets[i].GetLocalObject(locationid);
					if (l_Obj != null) break;
				}
			}
			if (l_Obj == null)
			{
				for (int i = 0; i < this._PhysicalRooms.Length; i++)
				{
					l_Obj = this._PhysicalRooms[i].GetLocalObject(locationid);
					if (l_Obj != null) break;
				}
			}
			if (l_Obj == null)
			{
				l_Obj = this._SystemRoom.GetLocalObject(locationid);
			}
			if (l_Obj == null)
			{
				for (int i = 0; i < this._DanteBoxes.Length; i++)
				{
					l_Obj = this._DanteBoxes[i].GetLocalObject(locationid);
					if (l_Obj != null) break;
				}
			}
			if (l_Obj == null)
			{
				for (int i = 0; i < this._ConnectorsInUseArray.Length; i++)
				{
					l_Obj = this._ConnectorsInUseArray[i].GetLocalObject(locationid);
					if (l_Obj != null) break;
				}
			}
			if (l_Obj == null)
			{
				for (int i = 0; i < this._DevicePoolResources.Length; i++)
				{
					l_Obj = this._DevicePoolResources[i].GetLocalObject(locationid);
					if (l_Obj != null) break;
				}
			}
			if (l_Obj == null)
			{
				for (int i = 0; i < this._AllocatedConnectors.Length; i++)
				{
					l_Obj = this._AllocatedConnectors[i].GetLocalObject(locationid);
					if (l_Obj != null) break;
				}
			}
			if (l_Obj == null)
			{
				for (int i = 0; i < this._PLinkDeviceAllocations.Length; i++)
				{
					l_Obj = this._PLinkDeviceAllocations[i].GetLocalObject(locationid);
					if (l_Obj != null) break;
				}
			}
			if (l_Obj == null)
			{
				for (int i = 0; i < this._GPIOPins.Length; i++)
				{
					l_Obj = this._GPIOPins[i].GetLocalObject(locationid);
					if (l_Obj != null) break;
				}
			}
			if (l_Obj == null)
			{
				for (int i = 0; i < this._KernelRoomChannels.Length; i++)
				{
					l_Obj = this._KernelRoomChannels[i].GetLocalObject(locationid);
					if (l_Obj != null) break;
				}
			}
			if (l_Obj == null)
			{
				l_Obj = this._StackSettingsObj.GetLocalObject(locationid);
			}
			if (l_Obj == null)
			{
				for (int i = 0; i < this._ControllerAllocationObjArray.Length; i++)
				{
					l_Obj = this._ControllerAllocationObjArray[i].GetLocalObject(locationid);
					if (l_Obj != null) break;
				}
			}

			return l_Obj;
		}

		/// <summary>
		/// Ask this object and its children to find the object.
		/// </summary>
		/// <param name="locationid">The local object pointer to the object described by the location id.</param>
		/// <returns>Null if the object is not found. Otherwise returns the object.</returns>
		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			// Offers the object to each child in the same order as GetLocalObjectFromChild and
			// stops at the first child that reports it accepted the object. Returns false when no
			// child takes it.
			bool l_Set = false;
			
			if (!l_Set)
			{
				for (int i = 0; i < this._BeamFormingMicrophones.Length; i++)
				{
					l_Set = this._BeamFormingMicrophones[i].SetLocalObject(locationid, obj);
					if (l_Set) break;
				}
			}
			if (!l_Set)
			{
				for (int i = 0; i < this._Devices.Length; i++)
				{
					l_Set = this._Devices[i].SetLocalObject(locationid, obj);
					if (l_Set) break;
				}
			}
			if (!l_Set)
			{
				for (int i = 0; i < this._CobraNets.Length; i++)
				{
					l_Set = this._CobraNets[i].SetLocalObject(locationid, obj);
					if (l_Set) break;
				}
			}
			if (!l_Set)
			{
				for (int i = 0; i < this._PhysicalRooms.Length; i++)
				{
					l_Set = this._PhysicalRooms[i].SetLocalObject(locationid, obj);
					if (l_Set) break;
				}
			}
			if (!l_Set)
			{
				l_Set = this._SystemRoom.SetLocalObject(locationid, obj);
			}
			if (!l_Set)
			{
				for (int i = 0; i < this._DanteBoxes.Length; i++)
				{
					l_Set = this._DanteBoxes[i].SetLocalObject(locationid, obj);
					if (l_Set) break;
				}
			}
			if (!l_Set)
			{
				for (int i = 0; i < this._ConnectorsInUseArray.Length; i++)
				{
					l_Set = this._ConnectorsInUseArray[i].SetLocalObject(locationid, obj);
					if (l_Set) break;
				}
			}
			if (!l_Set)
			{
				for (int i = 0; i < this._DevicePoolResources.Length; i++)
				{
					l_Set = this._DevicePoolResources[i].SetLocalObject(locationid, obj);
					if (l_Set) break;
				}
			}
			if (!l_Set)
			{
				for (int i = 0; i < this._AllocatedConnectors.Length; i++)
				{
					l_Set = this._AllocatedConnectors[i].SetLocalObject(locationid, obj);
					if (l_Set) break;
				}
			}
			if (!l_Set)
			{
				for (int i = 0; i < this._PLinkDeviceAllocations.Length; i++)
				{
					l_Set = this._PLinkDeviceAllocations[i].SetLocalObject(locationid, obj);
					if (l_Set) break;
				}
			}
			if (!l_Set)
			{
				for (int i = 0; i < this._GPIOPins.Length; i++)
				{
					l_Set = this._GPIOPins[i].SetLocalObject(locationid, obj);
					if (l_Set) break;
				}
			}
			if (!l_Set)
			{
				for (int i = 0; i < this._KernelRoomChannels.Length; i++)
				{
					l_Set = this._KernelRoomChannels[i].SetLocalObject(locationid, obj);
					if (l_Set) break;
				}
			}
			if (!l_Set)
			{
				l_Set = this._StackSettingsObj.SetLocalObject(locationid, obj);
			}
			if (!l_Set)
			{
				for (int i = 0; i < this._ControllerAllocationObjArray.Length; i++)
				{
					l_Set = this._ControllerAllocationObjArray[i].SetLocalObject(locationid, obj);
					if (l_Set) break;
				}
			}

			return l_Set;
		}

		#region INotifyPropertyChanged Members
		/// <summary>
		/// Virtual, so a derived class can override how handlers are stored. OnPropertyChanged
		/// raises it only while _SendNotification is true.
		/// </summary>
		public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Public interface for the OnPropertyChanged event without EventArgs.
		/// </summary>
		protected virtual void OnPropertyChanged(string name)
		{
			// Handlers run synchronously on the thread that changed the property. Nothing is
			// raised while there are no subscribers, or while SetPayloadData has muted
			// notifications.
			if (this.PropertyChanged != null && this._SendNotification)
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
			}
		}
		#endregion
	}
}
