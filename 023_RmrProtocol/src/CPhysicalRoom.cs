/*
 * Models one room as a set of scalar settings held in a packed private struct, plus fifteen typed
 * collections of child objects and a location path. Scalar properties check each assignment and
 * raise PropertyChanged only when the value is accepted, while each collection property keeps a
 * parallel count field equal to its array length. GetPayloadData turns the room and every child
 * into one byte buffer, and SetPayloadData reads that same layout back in the same order, so the
 * two must always change together. SetLocationNodes builds the room's path from its parent's path
 * and hands it down to every child. After that, GetLocalObject, SetLocalObject, GetValue and
 * SetValue route requests by matching that path as a prefix.
 */
namespace RmrProtocol
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;


    /// <summary>
    /// The room owns no copies of its children: arrays, elements and the location object are held
    /// by reference and can be shared with other rooms through SetValues or the property setters.
    /// Nothing here takes a lock, so concurrent readers and writers must synchronise outside this
    /// class.
    /// </summary>
    public class CPhysicalRoom : IPhysicalRoom, INotifyPropertyChanged
    {
	    /// <summary>
	    /// Each array field is paired with a uint count field. The constructor, every array setter,
	    /// SetDefaultValues and SetPayloadData reassign the pair together. GetPayloadData writes
	    /// the count field, not the array length, as the prefix of each collection, so the two must
	    /// stay equal.
	    /// </summary>
	    private CTimedEvent[] _TimedEvents;
	    private uint _TimedEventsCount;
	    private CVirtualReference[] _VirtualReferences;
	    private uint _VirtualReferencesCount;
	    private CCommand[] _Commands;
	    private uint _CommandsCount;
	    private CSubroom[] _Subrooms;
	    private uint _SubroomsCount;
	    private CPhysicalComponent[] _PhysicalComponents;
	    private uint _PhysicalComponentsCount;
	    private CDivider[] _Dividers;
	    private uint _DividersCount;
	    private CComponentGroup[] _ComponentGroups;
	    private uint _ComponentGroupsCount;
	    private CLogicalComponent[] _LogicalComponents;
	    private uint _LogicalComponentsCount;
	    private CRoomChannel[] _RoomChannels;
	    private uint _RoomChannelsCount;
	    private CDeviceResource[] _DeviceResources;
	    private uint _DeviceResourcesCount;
	    private CGPIOPin[] _GPIOStatusPins;
	    private uint _GPIOStatusPinsCount;
	    private CGPIOPin[] _GPIOControlPins;
	    private uint _GPIOControlPinsCount;
	    private CGatingGroup[] _GatingGroups;
	    private uint _GatingGroupsCount;
	    private CMacro[] _Macros;
	    private uint _MacrosCount;
	    private CController[] _Controllers;
	    private uint _ControllersCount;
	    /// <summary>
	    /// Every scalar value lives in this struct field. Because it is a field and not a property,
	    /// the property setters can assign its members in place. default(SPhysicalRoom) leaves Name
	    /// null until the constructor sets it.
	    /// </summary>
	    private SPhysicalRoom _PhysicalRoom = default(SPhysicalRoom);
	    /// <summary>
	    /// The path object starts out fresh and is filled by SetLocationNodes. GetLocalObject and
	    /// SetLocalObject compare requests against it, so routing returns null or false until it
	    /// holds this room's path.
	    /// </summary>
	    private CLocationID _LocationID = new CLocationID();

        /// <summary>
        /// Name is set to an empty string first so the getter never returns null. Each collection
        /// then gets an empty array with a zero count, and SetDefaultValues applies the defaults
        /// through the validating setters. SetDefaultValues is virtual, so an override in a derived
        /// class runs here, before that class's own constructor body.
        /// </summary>
        public CPhysicalRoom()
        {
		    _PhysicalRoom.Name = string.Empty;
            // Each count is zeroed before its array is sized from it, so count and Length agree
            // from the start.
            _TimedEventsCount = 0;
            _TimedEvents = new CTimedEvent[_TimedEventsCount];
            _VirtualReferencesCount = 0;
            _VirtualReferences = new CVirtualReference[_VirtualReferencesCount];
            _CommandsCount = 0;
            _Commands = new CCommand[_CommandsCount];
		    _SubroomsCount = 0;
		    _Subrooms = new CSubroom[_SubroomsCount];
		    _PhysicalComponentsCount = 0;
		    _PhysicalComponents = new CPhysicalComponent[_PhysicalComponentsCount];
		    _DividersCount = 0;
		    _Dividers = new CDivider[_DividersCount];
		    _ComponentGroupsCount = 0;
		    _ComponentGroups = new CComponentGroup[_ComponentGroupsCount];
		    _LogicalComponentsCount = 0;
		    _LogicalComponents = new CLogicalComponent[_LogicalComponentsCount];
		    _RoomChannelsCount = 0;
		    _RoomChannels = new CRoomChannel[_RoomChannelsCount];
		    _DeviceResourcesCount = 0;
		    _DeviceResources = new CDeviceResource[_DeviceResourcesCount];
		    _GPIOStatusPinsCount = 0;
		    _GPIOStatusPins = new CGPIOPin[_GPIOStatusPinsCount];
		    _GPIOControlPinsCount = 0;
		    _GPIOControlPins = new CGPIOPin[_GPIOControlPinsCount];
		    _GatingGroupsCount = 0;
		    _GatingGroups = new CGatingGroup[_GatingGroupsCount];
		    _MacrosCount = 0;
		    _Macros = new CMacro[_MacrosCount];
		    _ControllersCount = 0;
		    _Controllers = new CController[_ControllersCount];
            // No PropertyChanged subscriber can exist yet, so the events raised by the setters
            // during this call reach no handler.
            SetDefaultValues();
        }

	    /// <summary>
	    /// Starts from the defaults through this() and then copies the source with SetValues. The
	    /// collection arrays and the location object end up shared with the source rather than
	    /// duplicated, so a change to an element through either room shows in both.
	    /// </summary>
	    public CPhysicalRoom(CPhysicalRoom physicalroom) : this ()
	    {
		    SetValues(physicalroom);
	    }


        ~CPhysicalRoom()
        {

        }

	    #region C#
	    #region  Properties
	
	    /// <summary>
	    /// Reads and writes the Name member of the struct. The setter ignores a value that
	    /// IsValidName rejects (null, or longer than 256 characters) without throwing, without
	    /// changing anything and without raising PropertyChanged.
	    /// </summary>
	    public string Name
	    {
		    get
		    {
			    return _PhysicalRoom.Name;
		    }

		    set
		    {
				// An accepted value raises PropertyChanged even when it equals the current name;
				// no equality check is made first.
				if(IsValidName(value))
				{
					_PhysicalRoom.Name = value;
					OnPropertyChanged("Name");
				}
		    }
	    }

	    /// <summary>
	    /// The accepted range is 1 to 65535. Assigning 0 is dropped without error and the previous
	    /// width stays, which callers cannot tell apart from success except by reading the property
	    /// back.
	    /// </summary>
	    public ushort Width
	    {
		    get
		    {
			    return _PhysicalRoom.Width;
		    }

		    set
		    {
				if(IsValidWidth(value))
				{
					_PhysicalRoom.Width = value;
					OnPropertyChanged("Width");
				}
		    }
	    }

	    /// <summary>
	    /// Uses the same rule as Width: only 0 is refused. Both default to 100.
	    /// </summary>
	    public ushort Height
	    {
		    get
		    {
			    return _PhysicalRoom.Height;
		    }

		    set
		    {
				if(IsValidHeight(value))
				{
					_PhysicalRoom.Height = value;
					OnPropertyChanged("Height");
				}
		    }
	    }

	    /// <summary>
	    /// IDs above 4294967040 are dropped by IsValidID. SetLocationNodes copies the current ID
	    /// into the room's path node, so the stored path keeps the old ID after a change until
	    /// SetLocationNodes runs again.
	    /// </summary>
	    public uint ID
	    {
		    get
		    {
			    return _PhysicalRoom.ID;
		    }

		    set
		    {
				if(IsValidID(value))
				{
					_PhysicalRoom.ID = value;
					OnPropertyChanged("ID");
				}
		    }
	    }

	    /// <summary>
	    /// IsValidIsSystemRoom accepts both values, so every assignment here is stored and
	    /// announced.
	    /// </summary>
	    public bool IsSystemRoom
	    {
		    get
		    {
			    return _PhysicalRoom.IsSystemRoom;
		    }

		    set
		    {
				if(IsValidIsSystemRoom(value))
				{
					_PhysicalRoom.IsSystemRoom = value;
					OnPropertyChanged("IsSystemRoom");
				}
		    }
	    }

	    /// <summary>
	    /// Every byte value passes IsValidOrderIndex, so this setter always stores and notifies.
	    /// </summary>
	    public byte OrderIndex
	    {
		    get
		    {
			    return _PhysicalRoom.OrderIndex;
		    }

		    set
		    {
				if(IsValidOrderIndex(value))
				{
					_PhysicalRoom.OrderIndex = value;
					OnPropertyChanged("OrderIndex");
				}
		    }
	    }

	    /// <summary>
	    /// This property and the five Next...ID properties after it share one rule: values from 0
	    /// to 4294967040 are stored and announced, and larger ones are dropped. They are written to
	    /// the payload in declaration order.
	    /// </summary>
	    public uint NextSubroomID
	    {
		    get
		    {
			    return _PhysicalRoom.NextSubroomID;
		    }

		    set
		    {
				if(IsValidNextSubroomID(value))
				{
					_PhysicalRoom.NextSubroomID = value;
					OnPropertyChanged("NextSubroomID");
				}
		    }
	    }

	    public uint NextPhysicalComponentID
	    {
		    get
		    {
			    return _PhysicalRoom.NextPhysicalComponentID;
		    }

		    set
		    {
				if(IsValidNextPhysicalComponentID(value))
				{
					_PhysicalRoom.NextPhysicalComponentID = value;
					OnPropertyChanged("NextPhysicalComponentID");
				}
		    }
	    }

	    public uint NextDividerID
	    {
		    get
		    {
			    return _PhysicalRoom.NextDividerID;
		    }

		    set
		    {
				if(IsValidNextDividerID(value))
				{
					_PhysicalRoom.NextDividerID = value;
					OnPropertyChanged("NextDividerID");
				}
		    }
	    }

	    public uint NextRoutableID
	    {
		    get
		    {
			    return _PhysicalRoom.NextRoutableID;
		    }

		    set
		    {
				if(IsValidNextRoutableID(value))
				{
					_PhysicalRoom.NextRoutableID = value;
					OnPropertyChanged("NextRoutableID");
				}
		    }
	    }

	    public uint NextGatingGroupID
	    {
		    get
		    {
			    return _PhysicalRoom.NextGatingGroupID;
		    }

		    set
		    {
				if(IsValidNextGatingGroupID(value))
				{
					_PhysicalRoom.NextGatingGroupID = value;
					OnPropertyChanged("NextGatingGroupID");
				}
		    }
	    }

	    /// <summary>
	    /// This is the last of the counter properties. Its four bytes come just before the
	    /// timed-event count in the payload, so moving it would shift every later offset.
	    /// </summary>
	    public uint NextScheduledEventID
	    {
		    get
		    {
			    return _PhysicalRoom.NextScheduledEventID;
		    }

		    set
		    {
				if(IsValidNextScheduledEventID(value))
				{
					_PhysicalRoom.NextScheduledEventID = value;
					OnPropertyChanged("NextScheduledEventID");
				}
		    }
	    }

	    /// <summary>
	    /// The array properties do no validation and raise no PropertyChanged. The setter stores
	    /// the caller's array itself and takes the count from its Length. Passing null throws
	    /// NullReferenceException at value.Length, after the field has already been replaced.
	    /// </summary>
	    public CTimedEvent[] TimedEvents
	    {
		    get
		    {
			    return _TimedEvents;
		    }

		    set
		    {
			    _TimedEvents = value;
			    _TimedEventsCount = (uint)value.Length;
		    }
	    }

	    public CVirtualReference[] VirtualReferences
	    {
		    get
		    {
			    return _VirtualReferences;
		    }

		    set
		    {
			    _VirtualReferences = value;
			    _VirtualReferencesCount = (uint)value.Length;
		    }
	    }

	    /// <summary>
	    /// Commands differ from the other collections only in SetDefaultValues, which numbers them
	    /// through CmdID instead of ID.
	    /// </summary>
	    public CCommand[] Commands
	    {
		    get
		    {
			    return _Commands;
		    }

		    set
		    {
			    _Commands = value;
			    _CommandsCount = (uint)value.Length;
		    }
	    }

	    /// <summary>
	    /// Unlike the collection setters, this keeps no count and raises no event. The assigned
	    /// object is the one SetLocationNodes later changes in place, so a path object shared with
	    /// another room changes for both.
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

	    public CSubroom[] Subrooms
	    {
		    get
		    {
			    return _Subrooms;
		    }

		    set
		    {
			    _Subrooms = value;
			    _SubroomsCount = (uint)value.Length;
		    }
	    }

	    public CPhysicalComponent[] PhysicalComponents
	    {
		    get
		    {
			    return _PhysicalComponents;
		    }

		    set
		    {
			    _PhysicalComponents = value;
			    _PhysicalComponentsCount = (uint)value.Length;
		    }
	    }

	    public CDivider[] Dividers
	    {
		    get
		    {
			    return _Dividers;
		    }

		    set
		    {
			    _Dividers = value;
			    _DividersCount = (uint)value.Length;
		    }
	    }

	    public CComponentGroup[] ComponentGroups
	    {
		    get
		    {
			    return _ComponentGroups;
		    }

		    set
		    {
			    _ComponentGroups = value;
			    _ComponentGroupsCount = (uint)value.Length;
		    }
	    }

	    public CLogicalComponent[] LogicalComponents
	    {
		    get
		    {
			    return _LogicalComponents;
		    }

		    set
		    {
			    _LogicalComponents = value;
			    _LogicalComponentsCount = (uint)value.Length;
		    }
	    }

	    public CRoomChannel[] RoomChannels
	    {
		    get
		    {
			    return _RoomChannels;
		    }

		    set
		    {
			    _RoomChannels = value;
			    _RoomChannelsCount = (uint)value.Length;
		    }
	    }

	    public CDeviceResource[] DeviceResources
	    {
		    get
		    {
			    return _DeviceResources;
		    }

		    set
		    {
			    _DeviceResources = value;
			    _DeviceResourcesCount = (uint)value.Length;
		    }
	    }

	    /// <summary>
	    /// Status pins and control pins share the element type CGPIOPin but live in separate
	    /// arrays, with separate counts and separate payload sections.
	    /// </summary>
	    public CGPIOPin[] GPIOStatusPins
	    {
		    get
		    {
			    return _GPIOStatusPins;
		    }

		    set
		    {
			    _GPIOStatusPins = value;
			    _GPIOStatusPinsCount = (uint)value.Length;
		    }
	    }

	    public CGPIOPin[] GPIOControlPins
	    {
		    get
		    {
			    return _GPIOControlPins;
		    }

		    set
		    {
			    _GPIOControlPins = value;
			    _GPIOControlPinsCount = (uint)value.Length;
		    }
	    }

	    public CGatingGroup[] GatingGroups
	    {
		    get
		    {
			    return _GatingGroups;
		    }

		    set
		    {
			    _GatingGroups = value;
			    _GatingGroupsCount = (uint)value.Length;
		    }
	    }

	    public CMacro[] Macros
	    {
		    get
		    {
			    return _Macros;
		    }

		    set
		    {
			    _Macros = value;
			    _MacrosCount = (uint)value.Length;
		    }
	    }

	    /// <summary>
	    /// Controllers come last in every traversal: serialising, parsing, path propagation and
	    /// child lookup.
	    /// </summary>
	    public CController[] Controllers
	    {
		    get
		    {
			    return _Controllers;
		    }

		    set
		    {
			    _Controllers = value;
			    _ControllersCount = (uint)value.Length;
		    }
	    }


	    #endregion

	    #region Constant Properties
	
	    #region Name
	    /// <summary>
	    /// Each scalar property has static metadata in the same pattern: Max, Min, Default,
	    /// Increment, Precision, ReadOnly, ArrayCount, Description and PropertyID. The IsValid
	    /// helpers repeat these bounds as literals instead of reading them, so a bound changed here
	    /// must also be changed there.
	    /// </summary>
	    public static uint Name_Max
	    {
		    get
		    {
			    // 256 matches the length limit in IsValidName. It counts UTF-16 characters of the
			    // string, not the bytes of its UTF-8 form in the payload.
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
	    /// Property id 0 is the case GetValue and SetValue use for Name.
	    /// </summary>
	    public static uint Name_PropertyID
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    #endregion

	    #region Width
	    public static ushort Width_Max
	    {
		    get
		    {
			    // 65535 is ushort.MaxValue, so the upper bound in IsValidWidth can never be
			    // exceeded.
			    return 65535;
		    }
	    }

	    public static ushort Width_Min
	    {
		    get
		    {
			    // A minimum of 1 is why the setter refuses a width of 0.
			    return 1;
		    }
	    }

	    public static ushort Width_Default
	    {
		    get
		    {
			    // SetDefaultValues assigns this same 100 to both Width and Height.
			    return 100;
		    }
	    }

	    public static ushort Width_Increment
	    {
		    get
		    {
			    return 1;
		    }
	    }

	    public static byte Width_Precision
	    {
		    get
		    {
			    return 1;
		    }
	    }

	    public static bool Width_ReadOnly
	    {
		    get
		    {
			    return false;
		    }
	    }

	    public static uint Width_ArrayCount
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static string Width_Description
	    {
		    get
		    {
			    return "Width is the horizontal size of a room.";
		    }
	    }

	    public static uint Width_PropertyID
	    {
		    get
		    {
			    // 151 equals 0x0097, the Width case in GetValue and SetValue.
			    return 151;
		    }
	    }

	    #endregion

	    #region Height
	    public static ushort Height_Max
	    {
		    get
		    {
			    return 65535;
		    }
	    }

	    public static ushort Height_Min
	    {
		    get
		    {
			    return 1;
		    }
	    }

	    public static ushort Height_Default
	    {
		    get
		    {
			    return 100;
		    }
	    }

	    public static ushort Height_Increment
	    {
		    get
		    {
			    return 1;
		    }
	    }

	    public static byte Height_Precision
	    {
		    get
		    {
			    return 1;
		    }
	    }

	    public static bool Height_ReadOnly
	    {
		    get
		    {
			    return false;
		    }
	    }

	    public static uint Height_ArrayCount
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static string Height_Description
	    {
		    get
		    {
			    return "Height is the vertical size of a room.";
		    }
	    }

	    public static uint Height_PropertyID
	    {
		    get
		    {
			    // 152 equals 0x0098, the Height case in GetValue and SetValue.
			    return 152;
		    }
	    }

	    #endregion

	    #region ID
	    public static uint ID_Max
	    {
		    get
		    {
			    // The same ceiling of 4294967040 applies to ID and to every Next...ID counter; it
			    // lies 255 below uint.MaxValue.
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
			    // 154 equals 0x009A, the ID case in GetValue and SetValue.
			    return 154;
		    }
	    }

	    #endregion

	    #region IsSystemRoom
	    public static bool IsSystemRoom_Max
	    {
		    get
		    {
			    // For this bool property, a Max of true and a Min of false simply cover both
			    // values.
			    return true;
		    }
	    }

	    public static bool IsSystemRoom_Min
	    {
		    get
		    {
			    return false;
		    }
	    }

	    public static bool IsSystemRoom_Default
	    {
		    get
		    {
			    return false;
		    }
	    }

	    public static bool IsSystemRoom_Increment
	    {
		    get
		    {
			    return true;
		    }
	    }

	    public static byte IsSystemRoom_Precision
	    {
		    get
		    {
			    return 1;
		    }
	    }

	    public static bool IsSystemRoom_ReadOnly
	    {
		    get
		    {
			    return false;
		    }
	    }

	    public static uint IsSystemRoom_ArrayCount
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static string IsSystemRoom_Description
	    {
		    get
		    {
			    return "IsSystemRoom will state whether the room is a system room or a physical room.";
		    }
	    }

	    public static uint IsSystemRoom_PropertyID
	    {
		    get
		    {
			    // 161 equals 0x00A1, the IsSystemRoom case in GetValue and SetValue.
			    return 161;
		    }
	    }

	    #endregion

	    #region OrderIndex
	    public static byte OrderIndex_Max
	    {
		    get
		    {
			    // 255 is byte.MaxValue, so every byte is within range.
			    return 255;
		    }
	    }

	    public static byte OrderIndex_Min
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static byte OrderIndex_Default
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static byte OrderIndex_Increment
	    {
		    get
		    {
			    return 1;
		    }
	    }

	    public static byte OrderIndex_Precision
	    {
		    get
		    {
			    return 1;
		    }
	    }

	    public static bool OrderIndex_ReadOnly
	    {
		    get
		    {
			    return false;
		    }
	    }

	    public static uint OrderIndex_ArrayCount
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static string OrderIndex_Description
	    {
		    get
		    {
			    return "OrderIndex is the value used to order a set of rooms.";
		    }
	    }

	    public static uint OrderIndex_PropertyID
	    {
		    get
		    {
			    return 65729;
		    }
	    }

	    #endregion

	    #region NextSubroomID
	    public static uint NextSubroomID_Max
	    {
		    get
		    {
			    return 4294967040;
		    }
	    }

	    public static uint NextSubroomID_Min
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static uint NextSubroomID_Default
	    {
		    get
		    {
			    // Each counter defaults to 0, and SetDefaultValues resets all six counters to 0.
			    return 0;
		    }
	    }

	    /// <summary>
	    /// With an increment of 1, the step test in the validators accepts every value within
	    /// range.
	    /// </summary>
	    public static uint NextSubroomID_Increment
	    {
		    get
		    {
			    return 1;
		    }
	    }

	    public static byte NextSubroomID_Precision
	    {
		    get
		    {
			    return 1;
		    }
	    }

	    public static bool NextSubroomID_ReadOnly
	    {
		    get
		    {
			    return false;
		    }
	    }

	    public static uint NextSubroomID_ArrayCount
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static string NextSubroomID_Description
	    {
		    get
		    {
			    return "NextSubroomID is the id for the next subroom";
		    }
	    }

	    public static uint NextSubroomID_PropertyID
	    {
		    get
		    {
			    return 65730;
		    }
	    }

	    #endregion

	    #region NextPhysicalComponentID
	    public static uint NextPhysicalComponentID_Max
	    {
		    get
		    {
			    return 4294967040;
		    }
	    }

	    public static uint NextPhysicalComponentID_Min
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static uint NextPhysicalComponentID_Default
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static uint NextPhysicalComponentID_Increment
	    {
		    get
		    {
			    return 1;
		    }
	    }

	    public static byte NextPhysicalComponentID_Precision
	    {
		    get
		    {
			    return 1;
		    }
	    }

	    public static bool NextPhysicalComponentID_ReadOnly
	    {
		    get
		    {
			    return false;
		    }
	    }

	    public static uint NextPhysicalComponentID_ArrayCount
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static string NextPhysicalComponentID_Description
	    {
		    get
		    {
			    return "NextPhysicalComponentID is the ID of the next physical component";
		    }
	    }

	    public static uint NextPhysicalComponentID_PropertyID
	    {
		    get
		    {
			    return 65731;
		    }
	    }

	    #endregion

	    #region NextDividerID
	    public static uint NextDividerID_Max
	    {
		    get
		    {
			    // The divider counter uses the same ceiling as the other counters, enforced by
			    // IsValidNextDividerID.
			    return 4294967040;
		    }
	    }

	    public static uint NextDividerID_Min
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static uint NextDividerID_Default
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static uint NextDividerID_Increment
	    {
		    get
		    {
			    return 1;
		    }
	    }

	    public static byte NextDividerID_Precision
	    {
		    get
		    {
			    return 1;
		    }
	    }

	    public static bool NextDividerID_ReadOnly
	    {
		    get
		    {
			    return false;
		    }
	    }

	    public static uint NextDividerID_ArrayCount
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static string NextDividerID_Description
	    {
		    get
		    {
			    return "NextDividerID is the ID for the next divider.";
		    }
	    }

	    public static uint NextDividerID_PropertyID
	    {
		    get
		    {
			    return 65732;
		    }
	    }

	    #endregion

	    #region NextRoutableID
	    public static uint NextRoutableID_Max
	    {
		    get
		    {
			    // The routable counter has the same bound; values above it are dropped by its
			    // setter.
			    return 4294967040;
		    }
	    }

	    public static uint NextRoutableID_Min
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static uint NextRoutableID_Default
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static uint NextRoutableID_Increment
	    {
		    get
		    {
			    return 1;
		    }
	    }

	    public static byte NextRoutableID_Precision
	    {
		    get
		    {
			    return 1;
		    }
	    }

	    public static bool NextRoutableID_ReadOnly
	    {
		    get
		    {
			    return false;
		    }
	    }

	    public static uint NextRoutableID_ArrayCount
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static string NextRoutableID_Description
	    {
		    get
		    {
			    return "NextRoutableID is the ID for the next routable object";
		    }
	    }

	    public static uint NextRoutableID_PropertyID
	    {
		    get
		    {
			    return 65733;
		    }
	    }

	    #endregion

	    #region NextGatingGroupID
	    public static uint NextGatingGroupID_Max
	    {
		    get
		    {
			    // The gating-group counter has the same bound and the same silent rejection.
			    return 4294967040;
		    }
	    }

	    public static uint NextGatingGroupID_Min
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static uint NextGatingGroupID_Default
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static uint NextGatingGroupID_Increment
	    {
		    get
		    {
			    return 1;
		    }
	    }

	    public static byte NextGatingGroupID_Precision
	    {
		    get
		    {
			    return 1;
		    }
	    }

	    public static bool NextGatingGroupID_ReadOnly
	    {
		    get
		    {
			    return false;
		    }
	    }

	    public static uint NextGatingGroupID_ArrayCount
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static string NextGatingGroupID_Description
	    {
		    get
		    {
			    return "NextGatingGroupID is the ID for the next gating group";
		    }
	    }

	    public static uint NextGatingGroupID_PropertyID
	    {
		    get
		    {
			    return 65734;
		    }
	    }

	    #endregion

	    #region NextScheduledEventID
	    public static uint NextScheduledEventID_Max
	    {
		    get
		    {
			    // The scheduled-event counter closes the set of six counters, all with identical
			    // limits.
			    return 4294967040;
		    }
	    }

	    public static uint NextScheduledEventID_Min
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static uint NextScheduledEventID_Default
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static uint NextScheduledEventID_Increment
	    {
		    get
		    {
			    return 1;
		    }
	    }

	    public static byte NextScheduledEventID_Precision
	    {
		    get
		    {
			    return 1;
		    }
	    }

	    public static bool NextScheduledEventID_ReadOnly
	    {
		    get
		    {
			    return false;
		    }
	    }

	    public static uint NextScheduledEventID_ArrayCount
	    {
		    get
		    {
			    return 0;
		    }
	    }

	    public static string NextScheduledEventID_Description
	    {
		    get
		    {
			    return "NextScheduledEventID is the ID of the next scheduled event";
		    }
	    }

	    public static uint NextScheduledEventID_PropertyID
	    {
		    get
		    {
			    return 65735;
		    }
	    }

	    #endregion

	
	    #endregion

	
	    #region Methods
	
	    /// <summary>
	    /// Resets every scalar through its setter, so each reset raises PropertyChanged for any
	    /// subscriber. It then replaces every collection with a new empty array and resets the
	    /// location path through its own SetDefaultValues. The old child arrays are not cleared,
	    /// only detached from this room, so another room sharing them after SetValues keeps its
	    /// elements.
	    /// </summary>
	    public virtual void SetDefaultValues()
	    {
            
		    // An empty string passes IsValidName, so Name becomes empty here.
		    Name = "";
		    Width = 100;
		    Height = 100;
		    ID = 0;
		    IsSystemRoom = false;
		    OrderIndex = 0;
		    NextSubroomID = 0;
		    NextPhysicalComponentID = 0;
		    NextDividerID = 0;
		    NextRoutableID = 0;
		    NextGatingGroupID = 0;
		    NextScheduledEventID = 0;
		    _TimedEventsCount = 0;
            // The count was just set to zero, so the array is empty and the numbering loop below
            // runs no iterations; with a larger count, element i would receive ID i. The array
            // goes through the property setter, which sets the count again from Length.
            TimedEvents = new CTimedEvent[_TimedEventsCount];
		    for (int i = 0; i < _TimedEvents.Length; i++)
		    {
			    TimedEvents[i] = new CTimedEvent();
			    TimedEvents[i].ID = (uint)i;
		    }
		    _VirtualReferencesCount = 0;
            VirtualReferences = new CVirtualReference[_VirtualReferencesCount];
		    for (int i = 0; i < _VirtualReferences.Length; i++)
		    {
			    VirtualReferences[i] = new CVirtualReference();
			    VirtualReferences[i].ID = (uint)i;
		    }
		    _CommandsCount = 0;
            Commands = new CCommand[_CommandsCount];
		    for (int i = 0; i < _Commands.Length; i++)
		    {
			    Commands[i] = new CCommand();
			    // Commands take their index in CmdID, a ushort, instead of in ID.
			    Commands[i].CmdID = (ushort)i;
		    }
		    // The location path is reset in place rather than replaced, so any other holder of the
		    // same CLocationID object sees the reset too.
		    LocationID.SetDefaultValues();
		    _SubroomsCount = 0;
            Subrooms = new CSubroom[_SubroomsCount];
		    for (int i = 0; i < _Subrooms.Length; i++)
		    {
			    Subrooms[i] = new CSubroom();
			    Subrooms[i].ID = (uint)i;
		    }
		    _PhysicalComponentsCount = 0;
            PhysicalComponents = new CPhysicalComponent[_PhysicalComponentsCount];
		    for (int i = 0; i < _PhysicalComponents.Length; i++)
		    {
			    PhysicalComponents[i] = new CPhysicalComponent();
			    PhysicalComponents[i].ID = (uint)i;
		    }
		    _DividersCount = 0;
            Dividers = new CDivider[_DividersCount];
		    for (int i = 0; i < _Dividers.Length; i++)
		    {
			    Dividers[i] = new CDivider();
			    Dividers[i].ID = (uint)i;
		    }
		    _ComponentGroupsCount = 0;
            ComponentGroups = new CComponentGroup[_ComponentGroupsCount];
		    for (int i = 0; i < _ComponentGroups.Length; i++)
		    {
			    ComponentGroups[i] = new CComponentGroup();
			    ComponentGroups[i].ID = (uint)i;
		    }
		    _LogicalComponentsCount = 0;
            LogicalComponents = new CLogicalComponent[_LogicalComponentsCount];
		    for (int i = 0; i < _LogicalComponents.Length; i++)
		    {
			    LogicalComponents[i] = new CLogicalComponent();
			    LogicalComponents[i].ID = (uint)i;
		    }
		    _RoomChannelsCount = 0;
            RoomChannels = new CRoomChannel[_RoomChannelsCount];
		    for (int i = 0; i < _RoomChannels.Length; i++)
		    {
			    RoomChannels[i] = new CRoomChannel();
			    RoomChannels[i].ID = (uint)i;
		    }
		    _DeviceResourcesCount = 0;
            DeviceResources = new CDeviceResource[_DeviceResourcesCount];
		    for (int i = 0; i < _DeviceResources.Length; i++)
		    {
			    DeviceResources[i] = new CDeviceResource();
			    DeviceResources[i].ID = (uint)i;
		    }
		    _GPIOStatusPinsCount = 0;
            GPIOStatusPins = new CGPIOPin[_GPIOStatusPinsCount];
		    for (int i = 0; i < _GPIOStatusPins.Length; i++)
		    {
			    GPIOStatusPins[i] = new CGPIOPin();
			    GPIOStatusPins[i].ID = (uint)i;
		    }
		    _GPIOControlPinsCount = 0;
            GPIOControlPins = new CGPIOPin[_GPIOControlPinsCount];
		    for (int i = 0; i < _GPIOControlPins.Length; i++)
		    {
			    GPIOControlPins[i] = new CGPIOPin();
			    GPIOControlPins[i].ID = (uint)i;
		    }
		    _GatingGroupsCount = 0;
            GatingGroups = new CGatingGroup[_GatingGroupsCount];
		    for (int i = 0; i < _GatingGroups.Length; i++)
		    {
			    GatingGroups[i] = new CGatingGroup();
			    GatingGroups[i].ID = (uint)i;
		    }
		    _MacrosCount = 0;
            Macros = new CMacro[_MacrosCount];
		    for (int i = 0; i < _Macros.Length; i++)
		    {
			    Macros[i] = new CMacro();
			    Macros[i].ID = (uint)i;
		    }
		    _ControllersCount = 0;
            Controllers = new CController[_ControllersCount];
		    for (int i = 0; i < _Controllers.Length; i++)
		    {
			    Controllers[i] = new CController();
			    // Controllers are numbered through DeviceID rather than ID.
			    Controllers[i].DeviceID = (uint)i;
		    }
	    }

	    /// <summary>
	    /// Copies the scalars through the validating setters, so a source value this room would
	    /// reject leaves the old value in place. The source's values also came through the same
	    /// setters, so they normally all pass. Collections and LocationID are assigned by
	    /// reference, so the two rooms then share arrays, child objects and the path object. A null
	    /// source throws NullReferenceException on the first read.
	    /// </summary>
	    public void SetValues(CPhysicalRoom physicalroom)
	    {
		    Name = physicalroom.Name;
		    Width = physicalroom.Width;
		    Height = physicalroom.Height;
		    ID = physicalroom.ID;
		    IsSystemRoom = physicalroom.IsSystemRoom;
		    OrderIndex = physicalroom.OrderIndex;
		    NextSubroomID = physicalroom.NextSubroomID;
		    NextPhysicalComponentID = physicalroom.NextPhysicalComponentID;
		    NextDividerID = physicalroom.NextDividerID;
		    NextRoutableID = physicalroom.NextRoutableID;
		    NextGatingGroupID = physicalroom.NextGatingGroupID;
		    NextScheduledEventID = physicalroom.NextScheduledEventID;
		    // TimedEvents and every collection after it are copied as references; each setter also
		    // copies the count from the array Length.
		    TimedEvents = physicalroom.TimedEvents;
		    VirtualReferences = physicalroom.VirtualReferences;
		    Commands = physicalroom.Commands;
		    // This room takes over the source's path object, so a later SetLocationNodes on either
		    // room rewrites the path both of them use.
		    LocationID = physicalroom.LocationID;
		    Subrooms = physicalroom.Subrooms;
		    PhysicalComponents = physicalroom.PhysicalComponents;
		    Dividers = physicalroom.Dividers;
		    ComponentGroups = physicalroom.ComponentGroups;
		    LogicalComponents = physicalroom.LogicalComponents;
		    RoomChannels = physicalroom.RoomChannels;
		    DeviceResources = physicalroom.DeviceResources;
		    GPIOStatusPins = physicalroom.GPIOStatusPins;
		    GPIOControlPins = physicalroom.GPIOControlPins;
		    GatingGroups = physicalroom.GatingGroups;
		    Macros = physicalroom.Macros;
		    Controllers = physicalroom.Controllers;
	    }

	    /// <summary>
	    /// The type test runs first and &amp;&amp; short-circuits, so the casts below never see
	    /// anything but a room. Scalars are compared member by member in the struct, with Name
	    /// using ordinal, case-sensitive string equality. Collections are compared element by
	    /// element in order, so the same children in a different order make two rooms unequal.
	    /// </summary>
	    public override bool Equals(object other)
	    {
		    return other is CPhysicalRoom &&
               _PhysicalRoom.Name == ((CPhysicalRoom)other)._PhysicalRoom.Name &&
               _PhysicalRoom.Width == ((CPhysicalRoom)other)._PhysicalRoom.Width &&
               _PhysicalRoom.Height == ((CPhysicalRoom)other)._PhysicalRoom.Height &&
               _PhysicalRoom.ID == ((CPhysicalRoom)other)._PhysicalRoom.ID &&
               _PhysicalRoom.IsSystemRoom == ((CPhysicalRoom)other)._PhysicalRoom.IsSystemRoom &&
               _PhysicalRoom.OrderIndex == ((CPhysicalRoom)other)._PhysicalRoom.OrderIndex &&
               _PhysicalRoom.NextSubroomID == ((CPhysicalRoom)other)._PhysicalRoom.NextSubroomID &&
               _PhysicalRoom.NextPhysicalComponentID == ((CPhysicalRoom)other)._PhysicalRoom.NextPhysicalComponentID &&
               _PhysicalRoom.NextDividerID == ((CPhysicalRoom)other)._PhysicalRoom.NextDividerID &&
               _PhysicalRoom.NextRoutableID == ((CPhysicalRoom)other)._PhysicalRoom.NextRoutableID &&
               _PhysicalRoom.NextGatingGroupID == ((CPhysicalRoom)other)._PhysicalRoom.NextGatingGroupID &&
               _PhysicalRoom.NextScheduledEventID == ((CPhysicalRoom)other)._PhysicalRoom.NextScheduledEventID &&
               TimedEventsEquals(((CPhysicalRoom)other)._TimedEvents) &&
               VirtualReferencesEquals(((CPhysicalRoom)other)._VirtualReferences) &&
               CommandsEquals(((CPhysicalRoom)other)._Commands) &&
		       _LocationID.Equals(((CPhysicalRoom)other)._LocationID) &&
               SubroomsEquals(((CPhysicalRoom)other)._Subrooms) &&
               PhysicalComponentsEquals(((CPhysicalRoom)other)._PhysicalComponents) &&
               DividersEquals(((CPhysicalRoom)other)._Dividers) &&
               ComponentGroupsEquals(((CPhysicalRoom)other)._ComponentGroups) &&
               LogicalComponentsEquals(((CPhysicalRoom)other)._LogicalComponents) &&
               RoomChannelsEquals(((CPhysicalRoom)other)._RoomChannels) &&
               DeviceResourcesEquals(((CPhysicalRoom)other)._DeviceResources) &&
               GPIOStatusPinsEquals(((CPhysicalRoom)other)._GPIOStatusPins) &&
               GPIOControlPinsEquals(((CPhysicalRoom)other)._GPIOControlPins) &&
               GatingGroupsEquals(((CPhysicalRoom)other)._GatingGroups) &&
               MacrosEquals(((CPhysicalRoom)other)._Macros) &&
               ControllersEquals(((CPhysicalRoom)other)._Controllers);

	    }

	    public override int GetHashCode()
	    {
		    return base.GetHashCode();
	    }


       

	    public virtual bool IsValid()
	    {
		    return IsValidName(_PhysicalRoom.Name) ||
		    IsValidWidth(_PhysicalRoom.Width) ||
		    IsValidHeight(_PhysicalRoom.Height) ||
		    IsValidID(_PhysicalRoom.ID) ||
		    IsValidIsSystemRoom(_PhysicalRoom.IsSystemRoom) ||
		    IsValidOrderIndex(_PhysicalRoom.OrderIndex) ||
		    IsValidNextSubroomID(_PhysicalRoom.NextSubroomID) ||
		    IsValidNextPhysicalComponentID(_PhysicalRoom.NextPhysicalComponentID) ||
		    IsValidNextDividerID(_PhysicalRoom.NextDividerID) ||
		    IsValidNextRoutableID(_PhysicalRoom.NextRoutableID) ||
		    IsValidNextGatingGroupID(_PhysicalRoom.NextGatingGroupID) ||
		    IsValidNextScheduledEventID(_PhysicalRoom.NextScheduledEventID);
	    }
	
	    /// <summary>
	    /// Works in two passes. First the name, the location and every child are turned into their
	    /// own payloads so that their lengths are known. Then a buffer of exactly the summed size
	    /// is allocated and everything is copied in at a running index. The field order here is the
	    /// layout SetPayloadData reads. Any exception, such as a null element in a child array, is
	    /// caught and reported as false, and payload may then be left partly filled.
	    /// </summary>
	    public virtual bool GetPayloadData(out C1Packet.SPayload payload)
	    {
		    bool result = true;
		    // InitPayload sets the header up with the PhysicalRoom payload type before any data is
		    // written, which is the type SetPayloadData checks for.
		    C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.PhysicalRoom, 1);

		    try
		    {
			    // The name is written as a nested payload rather than as raw bytes. SetPayloadData
			    // reads it back with ByteArrayToPayload, which moves the index past it.
			    C1Packet.SPayload NamePayload = C1Packet.CreateStringPayload(_PhysicalRoom.Name, 0);
			    // DataSize adds up only the child collection payloads; the name and location
			    // lengths are added separately in PayloadSize.
			    uint DataSize = 0;

			    // Each child fills its own slot, and the length in its header is added to DataSize
			    // so the buffer can be sized before any copying starts.
			    C1Packet.SPayload[] TimedEventsPayload = new C1Packet.SPayload[_TimedEvents.Length];
			    for (int i = 0; i < _TimedEvents.Length; i++)
			    {
				    _TimedEvents[i].GetPayloadData(out TimedEventsPayload[i]);
				    DataSize += TimedEventsPayload[i].Header.PayloadLength;
			    }
			    C1Packet.SPayload[] VirtualReferencesPayload = new C1Packet.SPayload[_VirtualReferences.Length];
			    for (int i = 0; i < _VirtualReferences.Length; i++)
			    {
				    _VirtualReferences[i].GetPayloadData(out VirtualReferencesPayload[i]);
				    DataSize += VirtualReferencesPayload[i].Header.PayloadLength;
			    }
			    C1Packet.SPayload[] CommandsPayload = new C1Packet.SPayload[_Commands.Length];
			    for (int i = 0; i < _Commands.Length; i++)
			    {
				    _Commands[i].GetPayloadData(out CommandsPayload[i]);
				    DataSize += CommandsPayload[i].Header.PayloadLength;
			    }
			    // The location path is serialised here but kept out of DataSize, because it is a
			    // single object written without a count prefix.
			    C1Packet.SPayload LocationIDPayload;
			    _LocationID.GetPayloadData(out LocationIDPayload);
			    C1Packet.SPayload[] SubroomsPayload = new C1Packet.SPayload[_Subrooms.Length];
			    for (int i = 0; i < _Subrooms.Length; i++)
			    {
				    _Subrooms[i].GetPayloadData(out SubroomsPayload[i]);
				    DataSize += SubroomsPayload[i].Header.PayloadLength;
			    }
			    C1Packet.SPayload[] PhysicalComponentsPayload = new C1Packet.SPayload[_PhysicalComponents.Length];
			    for (int i = 0; i < _PhysicalComponents.Length; i++)
			    {
				    _PhysicalComponents[i].GetPayloadData(out PhysicalComponentsPayload[i]);
				    DataSize += PhysicalComponentsPayload[i].Header.PayloadLength;
			    }
			    C1Packet.SPayload[] DividersPayload = new C1Packet.SPayload[_Dividers.Length];
			    for (int i = 0; i < _Dividers.Length; i++)
			    {
				    _Dividers[i].GetPayloadData(out DividersPayload[i]);
				    DataSize += DividersPayload[i].Header.PayloadLength;
			    }
			    C1Packet.SPayload[] ComponentGroupsPayload = new C1Packet.SPayload[_ComponentGroups.Length];
			    for (int i = 0; i < _ComponentGroups.Length; i++)
			    {
				    _ComponentGroups[i].GetPayloadData(out ComponentGroupsPayload[i]);
				    DataSize += ComponentGroupsPayload[i].Header.PayloadLength;
			    }
			    C1Packet.SPayload[] LogicalComponentsPayload = new C1Packet.SPayload[_LogicalComponents.Length];
			    for (int i = 0; i < _LogicalComponents.Length; i++)
			    {
				    _LogicalComponents[i].GetPayloadData(out LogicalComponentsPayload[i]);
				    DataSize += LogicalComponentsPayload[i].Header.PayloadLength;
			    }
			    C1Packet.SPayload[] RoomChannelsPayload = new C1Packet.SPayload[_RoomChannels.Length];
			    for (int i = 0; i < _RoomChannels.Length; i++)
			    {
				    _RoomChannels[i].GetPayloadData(out RoomChannelsPayload[i]);
				    DataSize += RoomChannelsPayload[i].Header.PayloadLength;
			    }
			    C1Packet.SPayload[] DeviceResourcesPayload = new C1Packet.SPayload[_DeviceResources.Length];
			    for (int i = 0; i < _DeviceResources.Length; i++)
			    {
				    _DeviceResources[i].GetPayloadData(out DeviceResourcesPayload[i]);
				    DataSize += DeviceResourcesPayload[i].Header.PayloadLength;
			    }
			    C1Packet.SPayload[] GPIOStatusPinsPayload = new C1Packet.SPayload[_GPIOStatusPins.Length];
			    for (int i = 0; i < _GPIOStatusPins.Length; i++)
			    {
				    _GPIOStatusPins[i].GetPayloadData(out GPIOStatusPinsPayload[i]);
				    DataSize += GPIOStatusPinsPayload[i].Header.PayloadLength;
			    }
			    C1Packet.SPayload[] GPIOControlPinsPayload = new C1Packet.SPayload[_GPIOControlPins.Length];
			    for (int i = 0; i < _GPIOControlPins.Length; i++)
			    {
				    _GPIOControlPins[i].GetPayloadData(out GPIOControlPinsPayload[i]);
				    DataSize += GPIOControlPinsPayload[i].Header.PayloadLength;
			    }
			    C1Packet.SPayload[] GatingGroupsPayload = new C1Packet.SPayload[_GatingGroups.Length];
			    for (int i = 0; i < _GatingGroups.Length; i++)
			    {
				    _GatingGroups[i].GetPayloadData(out GatingGroupsPayload[i]);
				    DataSize += GatingGroupsPayload[i].Header.PayloadLength;
			    }
			    C1Packet.SPayload[] MacrosPayload = new C1Packet.SPayload[_Macros.Length];
			    for (int i = 0; i < _Macros.Length; i++)
			    {
				    _Macros[i].GetPayloadData(out MacrosPayload[i]);
				    DataSize += MacrosPayload[i].Header.PayloadLength;
			    }
			    C1Packet.SPayload[] ControllersPayload = new C1Packet.SPayload[_Controllers.Length];
			    for (int i = 0; i < _Controllers.Length; i++)
			    {
				    _Controllers[i].GetPayloadData(out ControllersPayload[i]);
				    DataSize += ControllersPayload[i].Header.PayloadLength;
			    }
			    uint index = 0;

			    // The fixed part is 34 bytes of scalars (2+2+4+1+1, plus six 4-byte counters) and
			    // 60 bytes for the fifteen 4-byte collection counts. An empty room with a name
			    // payload of N bytes and a location payload of L bytes therefore needs N + L + 94
			    // bytes.
			    uint PayloadSize = NamePayload.Header.PayloadLength +
				    2 + //Width
				    2 + //Height
				    4 + //ID
				    1 + //IsSystemRoom
				    1 + //OrderIndex
				    4 + //NextSubroomID
				    4 + //NextPhysicalComponentID
				    4 + //NextDividerID
				    4 + //NextRoutableID
				    4 + //NextGatingGroupID
				    4 + //NextScheduledEventID
				    4 + //TimedEventsCount
				    4 + //VirtualReferencesCount
				    4 + //CommandsCount
				    LocationIDPayload.Header.PayloadLength +
				    4 + //SubroomsCount
				    4 + //PhysicalComponentsCount
				    4 + //DividersCount
				    4 + //ComponentGroupsCount
				    4 + //LogicalComponentsCount
				    4 + //RoomChannelsCount
				    4 + //DeviceResourcesCount
				    4 + //GPIOStatusPinsCount
				    4 + //GPIOControlPinsCount
				    4 + //GatingGroupsCount
				    4 + //MacrosCount
				    4 + //ControllersCount
				    DataSize;
			    // The buffer is allocated once at its final size. Each write below must advance
			    // index by exactly what it counted into PayloadSize, or CopyTo would run past the
			    // end and throw.
			    payload.Payload = new byte[PayloadSize];
			    // Each nested payload is flattened by PayloadToByteArray, and the index moves on
			    // by its header length. That is the same figure counted into PayloadSize, so the
			    // writes end exactly at the end of the buffer.
			    C1Packet.PayloadToByteArray(NamePayload).CopyTo(payload.Payload, index);
			    index += NamePayload.Header.PayloadLength;
			    // BitConverter writes in the machine's byte order, which is little-endian on
			    // common platforms. SetPayloadData reads with the same class, so both ends must
			    // share that order.
			    BitConverter.GetBytes(_PhysicalRoom.Width).CopyTo(payload.Payload, index);
			    index += 2;
			    BitConverter.GetBytes(_PhysicalRoom.Height).CopyTo(payload.Payload, index);
			    index += 2;
			    BitConverter.GetBytes(_PhysicalRoom.ID).CopyTo(payload.Payload, index);
			    index += 4;
			    // BitConverter.GetBytes(bool) gives one byte: 1 for true and 0 for false.
			    BitConverter.GetBytes(_PhysicalRoom.IsSystemRoom).CopyTo(payload.Payload, index);
			    index += 1;
			    // OrderIndex is already a byte, so it is stored directly and the post-increment
			    // moves index on by one.
			    payload.Payload[index++] = _PhysicalRoom.OrderIndex;
			    BitConverter.GetBytes(_PhysicalRoom.NextSubroomID).CopyTo(payload.Payload, index);
			    index += 4;
			    BitConverter.GetBytes(_PhysicalRoom.NextPhysicalComponentID).CopyTo(payload.Payload, index);
			    index += 4;
			    BitConverter.GetBytes(_PhysicalRoom.NextDividerID).CopyTo(payload.Payload, index);
			    index += 4;
			    BitConverter.GetBytes(_PhysicalRoom.NextRoutableID).CopyTo(payload.Payload, index);
			    index += 4;
			    BitConverter.GetBytes(_PhysicalRoom.NextGatingGroupID).CopyTo(payload.Payload, index);
			    index += 4;
			    BitConverter.GetBytes(_PhysicalRoom.NextScheduledEventID).CopyTo(payload.Payload, index);
			    index += 4;
			    // Each collection is written as a 4-byte count followed by that many nested
			    // payloads. The count comes from the count field, while the loop runs over the
			    // payload array built from Length; the array setters keep the two equal.
			    BitConverter.GetBytes(_TimedEventsCount).CopyTo(payload.Payload, index);
			    index += 4;
			    for (int i = 0; i < TimedEventsPayload.Length; i++)
			    {
				    C1Packet.PayloadToByteArray(TimedEventsPayload[i]).CopyTo(payload.Payload, index);
				    index += TimedEventsPayload[i].Header.PayloadLength;
			    }
			    BitConverter.GetBytes(_VirtualReferencesCount).CopyTo(payload.Payload, index);
			    index += 4;
			    for (int i = 0; i < VirtualReferencesPayload.Length; i++)
			    {
				    C1Packet.PayloadToByteArray(VirtualReferencesPayload[i]).CopyTo(payload.Payload, index);
				    index += VirtualReferencesPayload[i].Header.PayloadLength;
			    }
			    BitConverter.GetBytes(_CommandsCount).CopyTo(payload.Payload, index);
			    index += 4;
			    for (int i = 0; i < CommandsPayload.Length; i++)
			    {
				    C1Packet.PayloadToByteArray(CommandsPayload[i]).CopyTo(payload.Payload, index);
				    index += CommandsPayload[i].Header.PayloadLength;
			    }
		    
			    // The location path has no count prefix and sits between the commands and the
			    // subrooms. SetPayloadData expects it at exactly this point.
			    C1Packet.PayloadToByteArray(LocationIDPayload).CopyTo(payload.Payload, index);
			    index += LocationIDPayload.Header.PayloadLength;
		    
			    // From here on, the remaining eleven collections follow in declaration order, each
			    // with the same count-then-payloads shape.
			    BitConverter.GetBytes(_SubroomsCount).CopyTo(payload.Payload, index);
			    index += 4;
			    for (int i = 0; i < SubroomsPayload.Length; i++)
			    {
				    C1Packet.PayloadToByteArray(SubroomsPayload[i]).CopyTo(payload.Payload, index);
				    index += SubroomsPayload[i].Header.PayloadLength;
			    }
			    BitConverter.GetBytes(_PhysicalComponentsCount).CopyTo(payload.Payload, index);
			    index += 4;
			    for (int i = 0; i < PhysicalComponentsPayload.Length; i++)
			    {
				    C1Packet.PayloadToByteArray(PhysicalComponentsPayload[i]).CopyTo(payload.Payload, index);
				    index += PhysicalComponentsPayload[i].Header.PayloadLength;
			    }
			    BitConverter.GetBytes(_DividersCount).CopyTo(payload.Payload, index);
			    index += 4;
			    for (int i = 0; i < DividersPayload.Length; i++)
			    {
				    C1Packet.PayloadToByteArray(DividersPayload[i]).CopyTo(payload.Payload, index);
				    index += DividersPayload[i].Header.PayloadLength;
			    }
			    BitConverter.GetBytes(_ComponentGroupsCount).CopyTo(payload.Payload, index);
			    index += 4;
			    for (int i = 0; i < ComponentGroupsPayload.Length; i++)
			    {
				    C1Packet.PayloadToByteArray(ComponentGroupsPayload[i]).CopyTo(payload.Payload, index);
				    index += ComponentGroupsPayload[i].Header.PayloadLength;
			    }
			    BitConverter.GetBytes(_LogicalComponentsCount).CopyTo(payload.Payload, index);
			    index += 4;
			    for (int i = 0; i < LogicalComponentsPayload.Length; i++)
			    {
				    C1Packet.PayloadToByteArray(LogicalComponentsPayload[i]).CopyTo(payload.Payload, index);
				    index += LogicalComponentsPayload[i].Header.PayloadLength;
			    }
			    BitConverter.GetBytes(_RoomChannelsCount).CopyTo(payload.Payload, index);
			    index += 4;
			    for (int i = 0; i < RoomChannelsPayload.Length; i++)
			    {
				    C1Packet.PayloadToByteArray(RoomChannelsPayload[i]).CopyTo(payload.Payload, index);
				    index += RoomChannelsPayload[i].Header.PayloadLength;
			    }
			    BitConverter.GetBytes(_DeviceResourcesCount).CopyTo(payload.Payload, index);
			    index += 4;
			    for (int i = 0; i < DeviceResourcesPayload.Length; i++)
			    {
				    C1Packet.PayloadToByteArray(DeviceResourcesPayload[i]).CopyTo(payload.Payload, index);
				    index += DeviceResourcesPayload[i].Header.PayloadLength;
			    }
			    BitConverter.GetBytes(_GPIOStatusPinsCount).CopyTo(payload.Payload, index);
			    index += 4;
			    for (int i = 0; i < GPIOStatusPinsPayload.Length; i++)
			    {
				    C1Packet.PayloadToByteArray(GPIOStatusPinsPayload[i]).CopyTo(payload.Payload, index);
				    index += GPIOStatusPinsPayload[i].Header.PayloadLength;
			    }
			    BitConverter.GetBytes(_GPIOControlPinsCount).CopyTo(payload.Payload, index);
			    index += 4;
			    for (int i = 0; i < GPIOControlPinsPayload.Length; i++)
			    {
				    C1Packet.PayloadToByteArray(GPIOControlPinsPayload[i]).CopyTo(payload.Payload, index);
				    index += GPIOControlPinsPayload[i].Header.PayloadLength;
			    }
			    BitConverter.GetBytes(_GatingGroupsCount).CopyTo(payload.Payload, index);
			    index += 4;
			    for (int i = 0; i < GatingGroupsPayload.Length; i++)
			    {
				    C1Packet.PayloadToByteArray(GatingGroupsPayload[i]).CopyTo(payload.Payload, index);
				    index += GatingGroupsPayload[i].Header.PayloadLength;
			    }
			    BitConverter.GetBytes(_MacrosCount).CopyTo(payload.Payload, index);
			    index += 4;
			    for (int i = 0; i < MacrosPayload.Length; i++)
			    {
				    C1Packet.PayloadToByteArray(MacrosPayload[i]).CopyTo(payload.Payload, index);
				    index += MacrosPayload[i].Header.PayloadLength;
			    }
			    BitConverter.GetBytes(_ControllersCount).CopyTo(payload.Payload, index);
			    index += 4;
			    for (int i = 0; i < ControllersPayload.Length; i++)
			    {
				    C1Packet.PayloadToByteArray(ControllersPayload[i]).CopyTo(payload.Payload, index);
				    index += ControllersPayload[i].Header.PayloadLength;
			    }

			    // CalculatePayloadLength is called last, after every byte is in place, and
			    // receives the payload by reference so it can update it.
			    C1Packet.CalculatePayloadLength(ref payload);
		    }
		    catch
		    {
			    // A failure anywhere in the try block only makes the result false; nothing is
			    // rethrown to the caller.
			    result = false;
		    }
		    return result;
	    }

	    /// <summary>
	    /// Reads the layout written by GetPayloadData in the same order, moving one shared index
	    /// through payload.Payload. Scalars go through the validating setters, so an out-of-range
	    /// value such as a width of 0 is skipped and the old value stays, while accepted values
	    /// raise PropertyChanged. Each collection is replaced by a new array of the count read,
	    /// holding freshly built elements filled by their own SetPayloadData. With isCopy true, the
	    /// name, ID and location are read past but not applied, and the flag is passed to every
	    /// child.
	    /// </summary>
	    public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
	    {
		    bool result = true;

		    // A payload of any other type is refused before anything is read or changed.
		    if(payload.Header.PayloadType == (ushort)Constants.EPayloadType.PhysicalRoom)
		    {
			    try
			    {
				    uint index = 0;
				    // ByteArrayToPayload moves index past the nested name payload even when isCopy
				    // leaves the name unchanged, which keeps every later offset correct.
				    C1Packet.SPayload NamePayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
				    if (!isCopy)
                    {
					    // The name bytes are decoded as UTF-8; a decoded name longer than 256
					    // characters is dropped by the Name setter.
					    Name = System.Text.Encoding.UTF8.GetString(NamePayload.Payload);
					}
				    Width = BitConverter.ToUInt16(payload.Payload, (int)index);
				    index += 2;
				    Height = BitConverter.ToUInt16(payload.Payload, (int)index);
				    index += 2;
				    // The ID's four bytes are always skipped, so with isCopy set the room keeps
				    // its own ID.
				    if (!isCopy)
                    {
					    ID = BitConverter.ToUInt32(payload.Payload, (int)index);
					}
				    index += 4;
				    // ToBoolean treats any non-zero byte as true.
				    IsSystemRoom = BitConverter.ToBoolean(payload.Payload, (int)index);
				    index += 1;
				    // OrderIndex is read as a raw byte, and the post-increment matches the single
				    // byte written by GetPayloadData.
				    OrderIndex = payload.Payload[index++];
				    NextSubroomID = BitConverter.ToUInt32(payload.Payload, (int)index);
				    index += 4;
				    NextPhysicalComponentID = BitConverter.ToUInt32(payload.Payload, (int)index);
				    index += 4;
				    NextDividerID = BitConverter.ToUInt32(payload.Payload, (int)index);
				    index += 4;
				    NextRoutableID = BitConverter.ToUInt32(payload.Payload, (int)index);
				    index += 4;
				    NextGatingGroupID = BitConverter.ToUInt32(payload.Payload, (int)index);
				    index += 4;
				    NextScheduledEventID = BitConverter.ToUInt32(payload.Payload, (int)index);
				    index += 4;
				    // ReadCount both reads the count and checks it against the bytes left,
				    // throwing into the catch below if the count is larger. This stops a damaged
				    // count from allocating a huge array.
				    _TimedEventsCount = ReadCount(payload.Payload, ref index);
                    // The array and count fields are assigned directly, bypassing the TimedEvents
                    // setter. The previous array is discarded at once, so a later failure leaves a
                    // partly filled new array rather than the old one.
                    _TimedEvents = new CTimedEvent[_TimedEventsCount];
				    for (int i = 0; i < _TimedEventsCount; i++)
				    {
					    C1Packet.SPayload TimedEventsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        TimedEvents[i] = new CTimedEvent();
					    // A child that reports failure makes the result false and ends this loop
					    // early; the slots after it stay null.
					    if (!TimedEvents[i].SetPayloadData(TimedEventsPayload, isCopy))
					    {
						    result = false;
						    break;
					    }
				    }
				    _VirtualReferencesCount = ReadCount(payload.Payload, ref index);
                    _VirtualReferences = new CVirtualReference[_VirtualReferencesCount];
				    for (int i = 0; i < _VirtualReferencesCount; i++)
				    {
					    C1Packet.SPayload VirtualReferencesPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        VirtualReferences[i] = new CVirtualReference();
					    if (!VirtualReferences[i].SetPayloadData(VirtualReferencesPayload, isCopy))
					    {
						    result = false;
						    break;
					    }
				    }
				    _CommandsCount = ReadCount(payload.Payload, ref index);
                    _Commands = new CCommand[_CommandsCount];
				    for (int i = 0; i < _CommandsCount; i++)
				    {
					    C1Packet.SPayload CommandsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        Commands[i] = new CCommand();
					    if (!Commands[i].SetPayloadData(CommandsPayload, isCopy))
					    {
						    result = false;
						    break;
					    }
				    }
                    // The location payload is read in every case so the index stays aligned. It is
                    // applied to the existing path object only when isCopy is false.
                    C1Packet.SPayload LocationIDPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    if (!isCopy)
                    {
					    LocationID.SetPayloadData(LocationIDPayload, isCopy);
                    }
				    _SubroomsCount = ReadCount(payload.Payload, ref index);
                    _Subrooms = new CSubroom[_SubroomsCount];
				    for (int i = 0; i < _SubroomsCount; i++)
				    {
					    C1Packet.SPayload SubroomsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        Subrooms[i] = new CSubroom();
					    if (!Subrooms[i].SetPayloadData(SubroomsPayload, isCopy))
					    {
						    result = false;
						    break;
					    }
				    }
				    _PhysicalComponentsCount = ReadCount(payload.Payload, ref index);
                    _PhysicalComponents = new CPhysicalComponent[_PhysicalComponentsCount];
				    for (int i = 0; i < _PhysicalComponentsCount; i++)
				    {
					    C1Packet.SPayload PhysicalComponentsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        PhysicalComponents[i] = new CPhysicalComponent();
					    if (!PhysicalComponents[i].SetPayloadData(PhysicalComponentsPayload, isCopy))
					    {
						    result = false;
						    break;
					    }
				    }
				    _DividersCount = ReadCount(payload.Payload, ref index);
                    _Dividers = new CDivider[_DividersCount];
				    for (int i = 0; i < _DividersCount; i++)
				    {
					    C1Packet.SPayload DividersPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        Dividers[i] = new CDivider();
					    if (!Dividers[i].SetPayloadData(DividersPayload, isCopy))
					    {
						    result = false;
						    break;
					    }
				    }
				    _ComponentGroupsCount = ReadCount(payload.Payload, ref index);
                    _ComponentGroups = new CComponentGroup[_ComponentGroupsCount];
				    for (int i = 0; i < _ComponentGroupsCount; i++)
				    {
					    C1Packet.SPayload ComponentGroupsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        ComponentGroups[i] = new CComponentGroup();
					    if (!ComponentGroups[i].SetPayloadData(ComponentGroupsPayload, isCopy))
					    {
						    result = false;
						    break;
					    }
				    }
				    _LogicalComponentsCount = ReadCount(payload.Payload, ref index);
                    _LogicalComponents = new CLogicalComponent[_LogicalComponentsCount];
				    for (int i = 0; i < _LogicalComponentsCount; i++)
				    {
					    C1Packet.SPayload LogicalComponentsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        LogicalComponents[i] = new CLogicalComponent();
					    if (!LogicalComponents[i].SetPayloadData(LogicalComponentsPayload, isCopy))
					    {
						    result = false;
						    break;
					    }
				    }
				    _RoomChannelsCount = ReadCount(payload.Payload, ref index);
                    _RoomChannels = new CRoomChannel[_RoomChannelsCount];
				    for (int i = 0; i < _RoomChannelsCount; i++)
				    {
					    C1Packet.SPayload RoomChannelsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        RoomChannels[i] = new CRoomChannel();
					    if (!RoomChannels[i].SetPayloadData(RoomChannelsPayload, isCopy))
					    {
						    result = false;
						    break;
					    }
				    }
				    _DeviceResourcesCount = ReadCount(payload.Payload, ref index);
                    _DeviceResources = new CDeviceResource[_DeviceResourcesCount];
				    for (int i = 0; i < _DeviceResourcesCount; i++)
				    {
					    C1Packet.SPayload DeviceResourcesPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        DeviceResources[i] = new CDeviceResource();
					    if (!DeviceResources[i].SetPayloadData(DeviceResourcesPayload, isCopy))
					    {
						    result = false;
						    break;
					    }
				    }
				    _GPIOStatusPinsCount = ReadCount(payload.Payload, ref index);
                    _GPIOStatusPins = new CGPIOPin[_GPIOStatusPinsCount];
				    for (int i = 0; i < _GPIOStatusPinsCount; i++)
				    {
					    C1Packet.SPayload GPIOStatusPinsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        GPIOStatusPins[i] = new CGPIOPin();
					    if (!GPIOStatusPins[i].SetPayloadData(GPIOStatusPinsPayload, isCopy))
					    {
						    result = false;
						    break;
					    }
				    }
				    _GPIOControlPinsCount = ReadCount(payload.Payload, ref index);
                    _GPIOControlPins = new CGPIOPin[_GPIOControlPinsCount];
				    for (int i = 0; i < _GPIOControlPinsCount; i++)
				    {
					    C1Packet.SPayload GPIOControlPinsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        GPIOControlPins[i] = new CGPIOPin();
					    if (!GPIOControlPins[i].SetPayloadData(GPIOControlPinsPayload, isCopy))
					    {
						    result = false;
						    break;
					    }
				    }
				    _GatingGroupsCount = ReadCount(payload.Payload, ref index);
                    _GatingGroups = new CGatingGroup[_GatingGroupsCount];
				    for (int i = 0; i < _GatingGroupsCount; i++)
				    {
					    C1Packet.SPayload GatingGroupsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        GatingGroups[i] = new CGatingGroup();
					    if (!GatingGroups[i].SetPayloadData(GatingGroupsPayload, isCopy))
					    {
						    result = false;
						    break;
					    }
				    }
				    _MacrosCount = ReadCount(payload.Payload, ref index);
                    _Macros = new CMacro[_MacrosCount];
				    for (int i = 0; i < _MacrosCount; i++)
				    {
					    C1Packet.SPayload MacrosPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        Macros[i] = new CMacro();
					    if (!Macros[i].SetPayloadData(MacrosPayload, isCopy))
					    {
						    result = false;
						    break;
					    }
				    }
				    // Controllers are the last section; any bytes after them are not read.
				    _ControllersCount = ReadCount(payload.Payload, ref index);
                    _Controllers = new CController[_ControllersCount];
				    for (int i = 0; i < _ControllersCount; i++)
				    {
					    C1Packet.SPayload ControllersPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        Controllers[i] = new CController();
					    if (!Controllers[i].SetPayloadData(ControllersPayload, isCopy))
					    {
						    result = false;
						    break;
					    }
				    }
			    }
			    catch
			    {
				    // BitConverter reading past the end of the buffer, a count refused by
				    // ReadCount, or any exception from a child lands here. Fields already assigned
				    // keep their new values.
				    result = false;
			    }
		    }
		    else
		    {
			    // A wrong payload type changes nothing and reports false.
			    result = false;
		    }
		    return result;

	    }

	    /// <summary>
	    /// Builds this room's path by adding one node for the room to the parent path in nodes,
	    /// stores it in LocationID, and then passes that path to every child. With addNode false,
	    /// the current LocationID is kept and only passed down to the children. It must run after
	    /// ID is final and after the collections are filled, because both are captured only at the
	    /// moment of the call.
	    /// </summary>
	    public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
	    {
            if (addNode)
            {
                // The room's node carries the current ID and the PhysicalRoom object type.
                CIDNode idnode = new CIDNode();
                idnode.ObjectID = ID;
                idnode.Type = (ushort)Constants.EObjects.PhysicalRoom;
                // The parent path is copied into a new array one longer, so the caller's array is
                // not changed. For a parent path of 2 nodes, the room's node lands at index 2 and
                // Count becomes 3.
                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newnodes[i] = nodes[i];
                }

                newnodes[newnodes.Length - 1] = idnode;
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)newnodes.Length;
                LocationID.IDNode = newnodes;
                C1Packet.SPayload locationpayload;
                // The path is serialised only to learn its length, which is stored as TotalSize;
                // the serialised bytes themselves are discarded.
                LocationID.GetPayloadData(out locationpayload);
                LocationID.TotalSize = locationpayload.Header.PayloadLength;
            }
            // Every child receives the same node array as this room's path and is called with
            // addNode true.
            foreach (CTimedEvent timedevent in _TimedEvents)
            {
                timedevent.SetLocationNodes(LocationID.IDNode, true);
            }
            foreach (CVirtualReference virtualreference in _VirtualReferences)
            {
                virtualreference.SetLocationNodes(LocationID.IDNode, true);
            }
            foreach (CCommand command in _Commands)
            {
                command.SetLocationNodes(LocationID.IDNode, true);
            }
            foreach (CSubroom subroom in _Subrooms)
            {
                subroom.SetLocationNodes(LocationID.IDNode, true);
            }
            foreach (CPhysicalComponent physicalcomponent in _PhysicalComponents)
            {
                physicalcomponent.SetLocationNodes(LocationID.IDNode, true);
            }
            foreach (CDivider divider in _Dividers)
            {
                divider.SetLocationNodes(LocationID.IDNode, true);
            }
            foreach (CComponentGroup componentgroup in _ComponentGroups)
            {
                componentgroup.SetLocationNodes(LocationID.IDNode, true);
            }
            foreach (CLogicalComponent logicalcomponent in _LogicalComponents)
            {
                logicalcomponent.SetLocationNodes(LocationID.IDNode, true);
            }
            foreach (CRoomChannel roomchannel in _RoomChannels)
            {
                roomchannel.SetLocationNodes(LocationID.IDNode, true);
            }
            foreach (CDeviceResource deviceresource in _DeviceResources)
            {
                deviceresource.SetLocationNodes(LocationID.IDNode, true);
            }
            foreach (CGPIOPin statuspin in _GPIOStatusPins)
            {
                statuspin.SetLocationNodes(LocationID.IDNode, true);
            }
            foreach (CGPIOPin controlpin in _GPIOControlPins)
            {
                controlpin.SetLocationNodes(LocationID.IDNode, true);
            }
            foreach (CGatingGroup gatinggroup in _GatingGroups)
            {
                gatinggroup.SetLocationNodes(LocationID.IDNode, true);
            }
            foreach (CMacro macro in _Macros)
            {
                macro.SetLocationNodes(LocationID.IDNode, true);
            }
            foreach (CController controller in _Controllers)
            {
                controller.SetLocationNodes(LocationID.IDNode, true);
            }
		
	    }

	    /// <summary>
	    /// Treats this room's path as a prefix of the requested one. If the request is shorter, or
	    /// any of the first Count nodes differ, it returns null. If both are the same length it
	    /// returns this room, and if the request is longer the search continues into the children.
	    /// Example: with its own path [A, B], a request for [A, B] returns this room, [A, B, C]
	    /// asks the children, and [A] or [A, X, C] return null.
	    /// </summary>
	    public virtual object GetLocalObject(CLocationID locationid)
	    {
		    object value = null;
		    CLocationID thislocationid = LocationID;
		    if (thislocationid.Count <= locationid.Count)
		    {
			    bool equals = true;
			    // Nodes are compared with CIDNode.Equals, position by position, and the loop stops
			    // at the first mismatch.
			    for (ushort i = 0; i < thislocationid.Count; i++)
			    {
				    if (!thislocationid.IDNode[i].Equals(locationid.IDNode[i]))
				    {
					    equals = false;
					    break;
				    }
			    }
			    if (equals)
			    {
				    if (locationid.Count > thislocationid.Count)
				    {
					    value = GetLocalObjectFromChild(locationid);
				    }
				    else
				    {
					    value = this;
				    }
			    }
		    }
		    return value;
	    }

	    /// <summary>
	    /// Uses the same prefix test as GetLocalObject. An exact match replaces this room's values
	    /// with those of obj through SetValues, after which this room shares obj's collections and
	    /// its LocationID; an obj of any other type gives false. A longer path is handed to the
	    /// children.
	    /// </summary>
	    public virtual bool SetLocalObject(CLocationID locationid, object obj)
	    {
		    bool result = false;
		    CLocationID thislocationid = LocationID;
		    if (thislocationid.Count <= locationid.Count)
		    {
			    bool equals = true;
			    for (ushort i = 0; i < thislocationid.Count; i++)
			    {
				    if (!thislocationid.IDNode[i].Equals(locationid.IDNode[i]))
				    {
					    equals = false;
					    break;
				    }
			    }
			    if (equals)
			    {
				    if (locationid.Count > thislocationid.Count)
				    {
					    result = SetLocalObjectToChild(locationid, obj);
				    }
				    else
				    {
					    if(obj is CPhysicalRoom)
                        {
						    SetValues((CPhysicalRoom)obj);
						    result = true;
					    }
				    }
			    }
		    }
		    return result;
	    }

        /// <summary>
        /// Resolves the path with GetLocalObject and then reads a property from whatever object was
        /// found. For this room, the property id selects a scalar, an unknown id leaves the result
        /// null, and the collections cannot be reached by id. For a child or deeper object, the
        /// call passes to that object's own GetValue with the full path and property id. A path
        /// that matches nothing returns null.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
	    {
		    object value = null;
		    object localobj = GetLocalObject(locationid);
            if (localobj != null)
            {
			    if(localobj is CPhysicalRoom)
                {
				    switch (propertyid)
				    {
				    // Case values match the _PropertyID constants for Name (0), Width (151),
				    // Height (152), ID (154) and IsSystemRoom (161).
				    case 0x0000:
					    value = Name;
					    break;
				    case 0x0097:
					    // Scalars come back boxed as their own types, so Width is a boxed ushort
					    // and callers must unbox it to ushort, not to int.
					    value = Width;
					    break;
				    case 0x0098:
					    value = Height;
					    break;
				    case 0x009A:
					    value = ID;
					    break;
				    case 0x00A1:
					    value = IsSystemRoom;
					    break;
				    case 0x00010201:
					    value = OrderIndex;
					    break;
				    case 0x00010202:
					    value = NextSubroomID;
					    break;
				    case 0x00010203:
					    value = NextPhysicalComponentID;
					    break;
				    case 0x00010204:
					    value = NextDividerID;
					    break;
				    case 0x00010205:
					    value = NextRoutableID;
					    break;
				    case 0x00010206:
					    value = NextGatingGroupID;
					    break;
				    case 0x00010207:
					    value = NextScheduledEventID;
					    break;
				    }
			    }

	            
                // These tests check the runtime type of the resolved object. A room matches none
                // of them, so the value from its switch stands.
                if (localobj is CTimedEvent)
                {
	                value = ((CTimedEvent)localobj).GetValue(locationid, propertyid);
	            }
                if (localobj is CVirtualReference)
                {
	                value = ((CVirtualReference)localobj).GetValue(locationid, propertyid);
	            }
                if (localobj is CCommand)
                {
	                value = ((CCommand)localobj).GetValue(locationid, propertyid);
	            }
                if (localobj is CSubroom)
                {
	                value = ((CSubroom)localobj).GetValue(locationid, propertyid);
	            }
                if (localobj is CPhysicalComponent)
                {
	                value = ((CPhysicalComponent)localobj).GetValue(locationid, propertyid);
	            }
                if (localobj is CDivider)
                {
	                value = ((CDivider)localobj).GetValue(locationid, propertyid);
	            }
                if (localobj is CComponentGroup)
                {
	                value = ((CComponentGroup)localobj).GetValue(locationid, propertyid);
	            }
                if (localobj is CLogicalComponent)
                {
	                value = ((CLogicalComponent)localobj).GetValue(locationid, propertyid);
	            }
                if (localobj is CRoomChannel)
                {
	                value = ((CRoomChannel)localobj).GetValue(locationid, propertyid);
	            }
                if (localobj is CDeviceResource)
                {
	                value = ((CDeviceResource)localobj).GetValue(locationid, propertyid);
	            }
                if (localobj is CGPIOPin)
                {
	                value = ((CGPIOPin)localobj).GetValue(locationid, propertyid);
	            }
                if (localobj is CGPIOPin)
                {
	                value = ((CGPIOPin)localobj).GetValue(locationid, propertyid);
	            }
                if (localobj is CGatingGroup)
                {
	                value = ((CGatingGroup)localobj).GetValue(locationid, propertyid);
	            }
                if (localobj is CMacro)
                {
	                value = ((CMacro)localobj).GetValue(locationid, propertyid);
	            }
                if (localobj is CController)
                {
	                value = ((CController)localobj).GetValue(locationid, propertyid);
	            }
            }
		    return value;
	    }

        /// <summary>
        /// Routes the same way as GetValue. For this room, the value is converted with
        /// System.Convert to the property's type and assigned through the validating setter; for a
        /// child, both the call and its result are delegated. Convert throws when the value cannot
        /// be converted, for example Convert.ToUInt16(70000) raises OverflowException, and nothing
        /// here catches it. A path that matches nothing returns false.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, Object value)
	    {
		    bool result = false;
		    object localobj = GetLocalObject(locationid);
            if (localobj != null)
            {
			    if(localobj is CPhysicalRoom)
                {
				    switch (propertyid)
				    {
					    case 0x0000:
						    // Convert.ToString(null) returns an empty string, so a null value
						    // clears the name rather than being refused.
						    Name = Convert.ToString(value);
						    break;
					    case 0x0097:
						    Width = Convert.ToUInt16(value);
						    break;
					    case 0x0098:
						    Height = Convert.ToUInt16(value);
						    break;
					    case 0x009A:
						    ID = Convert.ToUInt32(value);
						    break;
					    case 0x00A1:
						    // Convert.ToBoolean accepts numbers, where non-zero is true, and the
						    // strings True and False in any letter case.
						    IsSystemRoom = Convert.ToBoolean(value);
						    break;
					    case 0x00010201:
						    // Convert.ToByte throws OverflowException for values outside 0 to 255
						    // before the setter is reached.
						    OrderIndex = Convert.ToByte(value);
						    break;
					    case 0x00010202:
						    NextSubroomID = Convert.ToUInt32(value);
						    break;
					    case 0x00010203:
						    NextPhysicalComponentID = Convert.ToUInt32(value);
						    break;
					    case 0x00010204:
						    NextDividerID = Convert.ToUInt32(value);
						    break;
					    case 0x00010205:
						    NextRoutableID = Convert.ToUInt32(value);
						    break;
					    case 0x00010206:
						    NextGatingGroupID = Convert.ToUInt32(value);
						    break;
					    case 0x00010207:
						    NextScheduledEventID = Convert.ToUInt32(value);
						    break;
				    }
				    result = true;
				
			    }

			
			    // The object found may be a child or a deeper descendant; its own SetValue decides
			    // the result and repeats the lookup from its level.
			    if (localobj is CTimedEvent)
			    {
				    result = ((CTimedEvent)localobj).SetValue(locationid, propertyid, value);
			    }
			    if (localobj is CVirtualReference)
			    {
				    result = ((CVirtualReference)localobj).SetValue(locationid, propertyid, value);
			    }
			    if (localobj is CCommand)
			    {
				    result = ((CCommand)localobj).SetValue(locationid, propertyid, value);
			    }
			    if (localobj is CSubroom)
			    {
				    result = ((CSubroom)localobj).SetValue(locationid, propertyid, value);
			    }
			    if (localobj is CPhysicalComponent)
			    {
				    result = ((CPhysicalComponent)localobj).SetValue(locationid, propertyid, value);
			    }
			    if (localobj is CDivider)
			    {
				    result = ((CDivider)localobj).SetValue(locationid, propertyid, value);
			    }
			    if (localobj is CComponentGroup)
			    {
				    result = ((CComponentGroup)localobj).SetValue(locationid, propertyid, value);
			    }
			    if (localobj is CLogicalComponent)
			    {
				    result = ((CLogicalComponent)localobj).SetValue(locationid, propertyid, value);
			    }
			    if (localobj is CRoomChannel)
			    {
				    result = ((CRoomChannel)localobj).SetValue(locationid, propertyid, value);
			    }
			    if (localobj is CDeviceResource)
			    {
				    result = ((CDeviceResource)localobj).SetValue(locationid, propertyid, value);
			    }
			    if (localobj is CGPIOPin)
			    {
				    result = ((CGPIOPin)localobj).SetValue(locationid, propertyid, value);
			    }
			    if (localobj is CGPIOPin)
			    {
				    result = ((CGPIOPin)localobj).SetValue(locationid, propertyid, value);
			    }
			    if (localobj is CGatingGroup)
			    {
				    result = ((CGatingGroup)localobj).SetValue(locationid, propertyid, value);
			    }
			    if (localobj is CMacro)
			    {
				    result = ((CMacro)localobj).SetValue(locationid, propertyid, value);
			    }
			    if (localobj is CController)
			    {
				    result = ((CController)localobj).SetValue(locationid, propertyid, value);
			    }
            }
		    return result;
	    }

	    #endregion

	    #region Helper Methods
	
        /// <summary>
        /// Refuses null and strings over 256 characters, while the empty string passes. Length can
        /// never be negative, so the lower check has no effect.
        /// </summary>
        protected bool IsValidName(string name)
	    {
		    
		    bool result = true;
		    //Basic/Custom Validation
		    if ((name == null) || (name.Length < 0) || (name.Length > 256))
		    {
			    result = false;
		    }
		    return result;
	    }
	    /// <summary>
	    /// Accepts 1 through 65535. The remainder test uses an increment of 1, so it is zero for
	    /// every width and refuses nothing; only 0 fails.
	    /// </summary>
	    protected bool IsValidWidth(ushort width)
	    {
		    
		    bool result = true;
		    //Basic Validation
		    if (width < 1 || width > 65535)
		    {
			    result = false;
		    }
		    else if (((width - 1) % 1 != 0) && width != 65535)
		    {
			    result = false;
		    }
		    return result;
	    }
	    /// <summary>
	    /// Uses the same rule as for width: only a height of 0 is refused.
	    /// </summary>
	    protected bool IsValidHeight(ushort height)
	    {
		    
		    bool result = true;
		    //Basic Validation
		    if (height < 1 || height > 65535)
		    {
			    result = false;
		    }
		    else if (((height - 1) % 1 != 0) && height != 65535)
		    {
			    result = false;
		    }
		    return result;
	    }
	    /// <summary>
	    /// A uint is never below 0 and any value modulo 1 is 0, so the only refused IDs are
	    /// 4294967041 through 4294967295.
	    /// </summary>
	    protected bool IsValidID(uint id)
	    {
		    
		    bool result = true;
		    //Basic Validation
		    if (id < 0 || id > 4294967040)
		    {
			    result = false;
		    }
		    else if (((id - 0) % 1 != 0) && id != 4294967040)
		    {
			    result = false;
		    }
		    return result;
	    }
	    /// <summary>
	    /// Every bool is accepted.
	    /// </summary>
	    protected bool IsValidIsSystemRoom(bool issystemroom)
	    {
		    
		    return true;
	    }
	    /// <summary>
	    /// Every byte lies in 0 to 255 and passes, so this always returns true.
	    /// </summary>
	    protected bool IsValidOrderIndex(byte orderindex)
	    {
		    
		    bool result = true;
		    //Basic Validation
		    if (orderindex < 0 || orderindex > 255)
		    {
			    result = false;
		    }
		    else if (((orderindex - 0) % 1 != 0) && orderindex != 255)
		    {
			    result = false;
		    }
		    return result;
	    }
	    /// <summary>
	    /// The six counter validators share the ID rule: only values above 4294967040 fail.
	    /// </summary>
	    protected bool IsValidNextSubroomID(uint nextsubroomid)
	    {
		    
		    bool result = true;
		    //Basic Validation
		    if (nextsubroomid < 0 || nextsubroomid > 4294967040)
		    {
			    result = false;
		    }
		    else if (((nextsubroomid - 0) % 1 != 0) && nextsubroomid != 4294967040)
		    {
			    result = false;
		    }
		    return result;
	    }
	    protected bool IsValidNextPhysicalComponentID(uint nextphysicalcomponentid)
	    {
		    
		    bool result = true;
		    //Basic Validation
		    if (nextphysicalcomponentid < 0 || nextphysicalcomponentid > 4294967040)
		    {
			    result = false;
		    }
		    else if (((nextphysicalcomponentid - 0) % 1 != 0) && nextphysicalcomponentid != 4294967040)
		    {
			    result = false;
		    }
		    return result;
	    }
	    protected bool IsValidNextDividerID(uint nextdividerid)
	    {
		    
		    bool result = true;
		    //Basic Validation
		    if (nextdividerid < 0 || nextdividerid > 4294967040)
		    {
			    result = false;
		    }
		    else if (((nextdividerid - 0) % 1 != 0) && nextdividerid != 4294967040)
		    {
			    result = false;
		    }
		    return result;
	    }
	    protected bool IsValidNextRoutableID(uint nextroutableid)
	    {
		    
		    bool result = true;
		    //Basic Validation
		    if (nextroutableid < 0 || nextroutableid > 4294967040)
		    {
			    result = false;
		    }
		    else if (((nextroutableid - 0) % 1 != 0) && nextroutableid != 4294967040)
		    {
			    result = false;
		    }
		    return result;
	    }
	    protected bool IsValidNextGatingGroupID(uint nextgatinggroupid)
	    {
		    
		    bool result = true;
		    //Basic Validation
		    if (nextgatinggroupid < 0 || nextgatinggroupid > 4294967040)
		    {
			    result = false;
		    }
		    else if (((nextgatinggroupid - 0) % 1 != 0) && nextgatinggroupid != 4294967040)
		    {
			    result = false;
		    }
		    return result;
	    }
	    /// <summary>
	    /// This uses the same ceiling as the other counters, and it is the last validator reached
	    /// by the scalar setters.
	    /// </summary>
	    protected bool IsValidNextScheduledEventID(uint nextscheduledeventid)
	    {
		    
		    bool result = true;
		    //Basic Validation
		    if (nextscheduledeventid < 0 || nextscheduledeventid > 4294967040)
		    {
			    result = false;
		    }
		    else if (((nextscheduledeventid - 0) % 1 != 0) && nextscheduledeventid != 4294967040)
		    {
			    result = false;
		    }
		    return result;
	    }

	    /// <summary>
	    /// Reads a 4-byte count at index and moves index past it, then refuses a count larger than
	    /// the bytes that remain. If fewer than 4 bytes remain, BitConverter throws first. Example:
	    /// in a 100-byte buffer with index at 60 after the read, 40 bytes are left, so a count of
	    /// 41 throws ArgumentOutOfRangeException and a count of 40 passes. This bounds the array
	    /// size, not the exact fit.
	    /// </summary>
	    private static uint ReadCount(byte[] data, ref uint index)
	    {
		    uint count = BitConverter.ToUInt32(data, (int)index);
		    index += 4;
		    // data.Length is an int and index a uint, so the subtraction is done in long and
		    // cannot wrap below zero.
		    if (count > data.Length - index)
		    {
			    throw new ArgumentOutOfRangeException("count");
		    }
		    return count;
	    }

	    /// <summary>
	    /// Rebuilds the array at the current count with freshly constructed elements. Unlike
	    /// SetDefaultValues it assigns no IDs, and it writes the field directly, so the count stays
	    /// as it was.
	    /// </summary>
	    void SetTimedEventsArray()
	    {
		    _TimedEvents = new CTimedEvent[_TimedEventsCount];
		    for (int i = 0; i < _TimedEventsCount; i++)
		    {
			    _TimedEvents[i] = new CTimedEvent();
		    }
	    }

	    /// <summary>
	    /// Uses the same pattern as SetTimedEventsArray: the existing count sizes a new array of
	    /// default elements.
	    /// </summary>
	    void SetVirtualReferencesArray()
	    {
		    _VirtualReferences = new CVirtualReference[_VirtualReferencesCount];
		    for (int i = 0; i < _VirtualReferencesCount; i++)
		    {
			    _VirtualReferences[i] = new CVirtualReference();
		    }
	    }

	    void SetCommandsArray()
	    {
		    _Commands = new CCommand[_CommandsCount];
		    for (int i = 0; i < _CommandsCount; i++)
		    {
			    _Commands[i] = new CCommand();
		    }
	    }


	    /// <summary>
	    /// Subrooms are rebuilt from _SubroomsCount, so the count must be set before this is
	    /// called.
	    /// </summary>
	    void SetSubroomsArray()
	    {
		    _Subrooms = new CSubroom[_SubroomsCount];
		    for (int i = 0; i < _SubroomsCount; i++)
		    {
			    _Subrooms[i] = new CSubroom();
		    }
	    }

	    void SetPhysicalComponentsArray()
	    {
		    _PhysicalComponents = new CPhysicalComponent[_PhysicalComponentsCount];
		    for (int i = 0; i < _PhysicalComponentsCount; i++)
		    {
			    _PhysicalComponents[i] = new CPhysicalComponent();
		    }
	    }

	    void SetDividersArray()
	    {
		    _Dividers = new CDivider[_DividersCount];
		    for (int i = 0; i < _DividersCount; i++)
		    {
			    _Dividers[i] = new CDivider();
		    }
	    }

	    void SetComponentGroupsArray()
	    {
		    _ComponentGroups = new CComponentGroup[_ComponentGroupsCount];
		    for (int i = 0; i < _ComponentGroupsCount; i++)
		    {
			    _ComponentGroups[i] = new CComponentGroup();
		    }
	    }

	    void SetLogicalComponentsArray()
	    {
		    _LogicalComponents = new CLogicalComponent[_LogicalComponentsCount];
		    for (int i = 0; i < _LogicalComponentsCount; i++)
		    {
			    _LogicalComponents[i] = new CLogicalComponent();
		    }
	    }

	    void SetRoomChannelsArray()
	    {
		    _RoomChannels = new CRoomChannel[_RoomChannelsCount];
		    for (int i = 0; i < _RoomChannelsCount; i++)
		    {
			    _RoomChannels[i] = new CRoomChannel();
		    }
	    }

	    void SetDeviceResourcesArray()
	    {
		    _DeviceResources = new CDeviceResource[_DeviceResourcesCount];
		    for (int i = 0; i < _DeviceResourcesCount; i++)
		    {
			    _DeviceResources[i] = new CDeviceResource();
		    }
	    }

	    /// <summary>
	    /// Only the status-pin array is rebuilt; the control pins have their own helper.
	    /// </summary>
	    void SetGPIOStatusPinsArray()
	    {
		    _GPIOStatusPins = new CGPIOPin[_GPIOStatusPinsCount];
		    for (int i = 0; i < _GPIOStatusPinsCount; i++)
		    {
			    _GPIOStatusPins[i] = new CGPIOPin();
		    }
	    }

	    void SetGPIOControlPinsArray()
	    {
		    _GPIOControlPins = new CGPIOPin[_GPIOControlPinsCount];
		    for (int i = 0; i < _GPIOControlPinsCount; i++)
		    {
			    _GPIOControlPins[i] = new CGPIOPin();
		    }
	    }

	    void SetGatingGroupsArray()
	    {
		    _GatingGroups = new CGatingGroup[_GatingGroupsCount];
		    for (int i = 0; i < _GatingGroupsCount; i++)
		    {
			    _GatingGroups[i] = new CGatingGroup();
		    }
	    }

	    void SetMacrosArray()
	    {
		    _Macros = new CMacro[_MacrosCount];
		    for (int i = 0; i < _MacrosCount; i++)
		    {
			    _Macros[i] = new CMacro();
		    }
	    }

	    /// <summary>
	    /// Controllers also get fresh elements, with DeviceID left at its constructed value.
	    /// </summary>
	    void SetControllersArray()
	    {
		    _Controllers = new CController[_ControllersCount];
		    for (int i = 0; i < _ControllersCount; i++)
		    {
			    _Controllers[i] = new CController();
		    }
	    }

	    /// <summary>
	    /// Returns false at once if the lengths differ; otherwise it compares elements pairwise
	    /// with each element's Equals and stops at the first mismatch. Two empty arrays are equal.
	    /// A null argument throws NullReferenceException on other.Length, and a null element in
	    /// this room's array throws when its Equals is called.
	    /// </summary>
	    public bool TimedEventsEquals(CTimedEvent[] other)
	    {
		    bool equals = _TimedEvents.Length == other.Length;
		    for (int i = 0; equals && i < other.Length; i++)
		    {
			    equals = _TimedEvents[i].Equals(other[i]);
			    if (!equals)
			    {
				    break;
			    }
		    }
		    return equals;
	    }

	    /// <summary>
	    /// Follows the same length-then-pairwise rule as TimedEventsEquals.
	    /// </summary>
	    public bool VirtualReferencesEquals(CVirtualReference[] other)
	    {
		    bool equals = _VirtualReferences.Length == other.Length;
		    for (int i = 0; equals && i < other.Length; i++)
		    {
			    equals = _VirtualReferences[i].Equals(other[i]);
			    if (!equals)
			    {
				    break;
			    }
		    }
		    return equals;
	    }

	    public bool CommandsEquals(CCommand[] other)
	    {
		    bool equals = _Commands.Length == other.Length;
		    for (int i = 0; equals && i < other.Length; i++)
		    {
			    equals = _Commands[i].Equals(other[i]);
			    if (!equals)
			    {
				    break;
			    }
		    }
		    return equals;
	    }

	    /// <summary>
	    /// Leaves the whole comparison to CLocationID.Equals; Equals above calls that method
	    /// directly instead of this wrapper.
	    /// </summary>
	    public bool LocationIDEquals(CLocationID other)
	    {
		    bool equals = true;
		    equals = _LocationID.Equals(other);
		    return equals;
	    }

	    /// <summary>
	    /// Subrooms are compared in order, so reordering them makes two rooms unequal.
	    /// </summary>
	    public bool SubroomsEquals(CSubroom[] other)
	    {
		    bool equals = _Subrooms.Length == other.Length;
		    for (int i = 0; equals && i < other.Length; i++)
		    {
			    equals = _Subrooms[i].Equals(other[i]);
			    if (!equals)
			    {
				    break;
			    }
		    }
		    return equals;
	    }

	    public bool PhysicalComponentsEquals(CPhysicalComponent[] other)
	    {
		    bool equals = _PhysicalComponents.Length == other.Length;
		    for (int i = 0; equals && i < other.Length; i++)
		    {
			    equals = _PhysicalComponents[i].Equals(other[i]);
			    if (!equals)
			    {
				    break;
			    }
		    }
		    return equals;
	    }

	    public bool DividersEquals(CDivider[] other)
	    {
		    bool equals = _Dividers.Length == other.Length;
		    for (int i = 0; equals && i < other.Length; i++)
		    {
			    equals = _Dividers[i].Equals(other[i]);
			    if (!equals)
			    {
				    break;
			    }
		    }
		    return equals;
	    }

	    public bool ComponentGroupsEquals(CComponentGroup[] other)
	    {
		    bool equals = _ComponentGroups.Length == other.Length;
		    for (int i = 0; equals && i < other.Length; i++)
		    {
			    equals = _ComponentGroups[i].Equals(other[i]);
			    if (!equals)
			    {
				    break;
			    }
		    }
		    return equals;
	    }

	    public bool LogicalComponentsEquals(CLogicalComponent[] other)
	    {
		    bool equals = _LogicalComponents.Length == other.Length;
		    for (int i = 0; equals && i < other.Length; i++)
		    {
			    equals = _LogicalComponents[i].Equals(other[i]);
			    if (!equals)
			    {
				    break;
			    }
		    }
		    return equals;
	    }

	    public bool RoomChannelsEquals(CRoomChannel[] other)
	    {
		    bool equals = _RoomChannels.Length == other.Length;
		    for (int i = 0; equals && i < other.Length; i++)
		    {
			    equals = _RoomChannels[i].Equals(other[i]);
			    if (!equals)
			    {
				    break;
			    }
		    }
		    return equals;
	    }

	    public bool DeviceResourcesEquals(CDeviceResource[] other)
	    {
		    bool equals = _DeviceResources.Length == other.Length;
		    for (int i = 0; equals && i < other.Length; i++)
		    {
			    equals = _DeviceResources[i].Equals(other[i]);
			    if (!equals)
			    {
				    break;
			    }
		    }
		    return equals;
	    }

	    public bool GPIOStatusPinsEquals(CGPIOPin[] other)
	    {
		    bool equals = _GPIOStatusPins.Length == other.Length;
		    for (int i = 0; equals && i < other.Length; i++)
		    {
			    equals = _GPIOStatusPins[i].Equals(other[i]);
			    if (!equals)
			    {
				    break;
			    }
		    }
		    return equals;
	    }

	    public bool GPIOControlPinsEquals(CGPIOPin[] other)
	    {
		    bool equals = _GPIOControlPins.Length == other.Length;
		    for (int i = 0; equals && i < other.Length; i++)
		    {
			    equals = _GPIOControlPins[i].Equals(other[i]);
			    if (!equals)
			    {
				    break;
			    }
		    }
		    return equals;
	    }

	    public bool GatingGroupsEquals(CGatingGroup[] other)
	    {
		    bool equals = _GatingGroups.Length == other.Length;
		    for (int i = 0; equals && i < other.Length; i++)
		    {
			    equals = _GatingGroups[i].Equals(other[i]);
			    if (!equals)
			    {
				    break;
			    }
		    }
		    return equals;
	    }

	    public bool MacrosEquals(CMacro[] other)
	    {
		    bool equals = _Macros.Length == other.Length;
		    for (int i = 0; equals && i < other.Length; i++)
		    {
			    equals = _Macros[i].Equals(other[i]);
			    if (!equals)
			    {
				    break;
			    }
		    }
		    return equals;
	    }

	    /// <summary>
	    /// Controllers are compared last in Equals, so this runs only when every earlier comparison
	    /// has passed.
	    /// </summary>
	    public bool ControllersEquals(CController[] other)
	    {
		    bool equals = _Controllers.Length == other.Length;
		    for (int i = 0; equals && i < other.Length; i++)
		    {
			    equals = _Controllers[i].Equals(other[i]);
			    if (!equals)
			    {
				    break;
			    }
		    }
		    return equals;
	    }

	    #endregion


	    #region Child Helper Methods

	    /// <summary>
	    /// Searches the collections in a fixed order: timed events, virtual references, commands,
	    /// subrooms, physical components, dividers, component groups, logical components, room
	    /// channels, device resources, status pins, control pins, gating groups, macros,
	    /// controllers. The first element whose GetLocalObject returns non-null wins, even if a
	    /// later one would also match. Returns null when nothing matches.
	    /// </summary>
	    protected virtual object GetLocalObjectFromChild(CLocationID locationid)
	    {
		    object value = null;
		    // value is always null at this point, so this first test always passes; the same guard
		    // on the later blocks skips them once an earlier collection has answered.
		    if (value == null)
		    {
			    for (int i = 0; i < _TimedEvents.Length; i++)
			    {
				    value = _TimedEvents[i].GetLocalObject(locationid);
				    if (value != null)
				    {
					    break;
				    }
			    }
		    }
		    if (value == null)
		    {
			    for (int i = 0; i < _VirtualReferences.Length; i++)
			    {
				    value = _VirtualReferences[i].GetLocalObject(locationid);
				    if (value != null)
				    {
					    break;
				    }
			    }
		    }
		    if (value == null)
		    {
			    for (int i = 0; i < _Commands.Length; i++)
			    {
				    value = _Commands[i].GetLocalObject(locationid);
				    if (value != null)
				    {
					    break;
				    }
			    }
		    }
		    if (value == null)
		    {
			    for (int i = 0; i < _Subrooms.Length; i++)
			    {
				    value = _Subrooms[i].GetLocalObject(locationid);
				    if (value != null)
				    {
					    break;
				    }
			    }
		    }
		    if (value == null)
		    {
			    for (int i = 0; i < _PhysicalComponents.Length; i++)
			    {
				    value = _PhysicalComponents[i].GetLocalObject(locationid);
				    if (value != null)
				    {
					    break;
				    }
			    }
		    }
		    if (value == null)
		    {
			    for (int i = 0; i < _Dividers.Length; i++)
			    {
				    value = _Dividers[i].GetLocalObject(locationid);
				    if (value != null)
				    {
					    break;
				    }
			    }
		    }
		    if (value == null)
		    {
			    for (int i = 0; i < _ComponentGroups.Length; i++)
			    {
				    value = _ComponentGroups[i].GetLocalObject(locationid);
				    if (value != null)
				    {
					    break;
				    }
			    }
		    }
		    if (value == null)
		    {
			    for (int i = 0; i < _LogicalComponents.Length; i++)
			    {
				    value = _LogicalComponents[i].GetLocalObject(locationid);
				    if (value != null)
				    {
					    break;
				    }
			    }
		    }
		    if (value == null)
		    {
			    for (int i = 0; i < _RoomChannels.Length; i++)
			    {
				    value = _RoomChannels[i].GetLocalObject(locationid);
				    if (value != null)
				    {
					    break;
				    }
			    }
		    }
		    if (value == null)
		    {
			    for (int i = 0; i < _DeviceResources.Length; i++)
			    {
				    value = _DeviceResources[i].GetLocalObject(locationid);
				    if (value != null)
				    {
					    break;
				    }
			    }
		    }
		    if (value == null)
		    {
			    for (int i = 0; i < _GPIOStatusPins.Length; i++)
			    {
				    value = _GPIOStatusPins[i].GetLocalObject(locationid);
				    if (value != null)
				    {
					    break;
				    }
			    }
		    }
		    if (value == null)
		    {
			    for (int i = 0; i < _GPIOControlPins.Length; i++)
			    {
				    value = _GPIOControlPins[i].GetLocalObject(locationid);
				    if (value != null)
				    {
					    break;
				    }
			    }
		    }
		    if (value == null)
		    {
			    for (int i = 0; i < _GatingGroups.Length; i++)
			    {
				    value = _GatingGroups[i].GetLocalObject(locationid);
				    if (value != null)
				    {
					    break;
				    }
			    }
		    }
		    if (value == null)
		    {
			    for (int i = 0; i < _Macros.Length; i++)
			    {
				    value = _Macros[i].GetLocalObject(locationid);
				    if (value != null)
				    {
					    break;
				    }
			    }
		    }
		    if (value == null)
		    {
			    for (int i = 0; i < _Controllers.Length; i++)
			    {
				    value = _Controllers[i].GetLocalObject(locationid);
				    if (value != null)
				    {
					    break;
				    }
			    }
		    }
		    return value;
	    }

	    /// <summary>
	    /// Searches in the same order as GetLocalObjectFromChild and stops at the first child whose
	    /// SetLocalObject returns true. Returns false when no child accepts.
	    /// </summary>
	    protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
	    {
		    bool result = false;
		    if (!result)
		    {
			    for (int i = 0; i < _TimedEvents.Length; i++)
			    {
				    result = _TimedEvents[i].SetLocalObject(locationid, obj);
				    if (result)
				    {
					    break;
				    }
			    }
		    }
		    if (!result)
		    {
			    for (int i = 0; i < _VirtualReferences.Length; i++)
			    {
				    result = _VirtualReferences[i].SetLocalObject(locationid, obj);
				    if (result)
				    {
					    break;
				    }
			    }
		    }
		    if (!result)
		    {
			    for (int i = 0; i < _Commands.Length; i++)
			    {
				    result = _Commands[i].SetLocalObject(locationid, obj);
				    if (result)
				    {
					    break;
				    }
			    }
		    }
		    if (!result)
		    {
			    for (int i = 0; i < _Subrooms.Length; i++)
			    {
				    result = _Subrooms[i].SetLocalObject(locationid, obj);
				    if (result)
				    {
					    break;
				    }
			    }
		    }
		    if (!result)
		    {
			    for (int i = 0; i < _PhysicalComponents.Length; i++)
			    {
				    result = _PhysicalComponents[i].SetLocalObject(locationid, obj);
				    if (result)
				    {
					    break;
				    }
			    }
		    }
		    if (!result)
		    {
			    for (int i = 0; i < _Dividers.Length; i++)
			    {
				    result = _Dividers[i].SetLocalObject(locationid, obj);
				    if (result)
				    {
					    break;
				    }
			    }
		    }
		    if (!result)
		    {
			    for (int i = 0; i < _ComponentGroups.Length; i++)
			    {
				    result = _ComponentGroups[i].SetLocalObject(locationid, obj);
				    if (result)
				    {
					    break;
				    }
			    }
		    }
		    if (!result)
		    {
			    for (int i = 0; i < _LogicalComponents.Length; i++)
			    {
				    result = _LogicalComponents[i].SetLocalObject(locationid, obj);
				    if (result)
				    {
					    break;
				    }
			    }
		    }
		    if (!result)
		    {
			    for (int i = 0; i < _RoomChannels.Length; i++)
			    {
				    result = _RoomChannels[i].SetLocalObject(locationid, obj);
				    if (result)
				    {
					    break;
				    }
			    }
		    }
		    if (!result)
		    {
			    for (int i = 0; i < _DeviceResources.Length; i++)
			    {
				    result = _DeviceResources[i].SetLocalObject(locationid, obj);
				    if (result)
				    {
					    break;
				    }
			    }
		    }
		    if (!result)
		    {
			    for (int i = 0; i < _GPIOStatusPins.Length; i++)
			    {
				    result = _GPIOStatusPins[i].SetLocalObject(locationid, obj);
				    if (result)
				    {
					    break;
				    }
			    }
		    }
		    if (!result)
		    {
			    for (int i = 0; i < _GPIOControlPins.Length; i++)
			    {
				    result = _GPIOControlPins[i].SetLocalObject(locationid, obj);
				    if (result)
				    {
					    break;
				    }
			    }
		    }
		    if (!result)
		    {
			    for (int i = 0; i < _GatingGroups.Length; i++)
			    {
				    result = _GatingGroups[i].SetLocalObject(locationid, obj);
				    if (result)
				    {
					    break;
				    }
			    }
		    }
		    if (!result)
		    {
			    for (int i = 0; i < _Macros.Length; i++)
			    {
				    result = _Macros[i].SetLocalObject(locationid, obj);
				    if (result)
				    {
					    break;
				    }
			    }
		    }
		    if (!result)
		    {
			    for (int i = 0; i < _Controllers.Length; i++)
			    {
				    result = _Controllers[i].SetLocalObject(locationid, obj);
				    if (result)
				    {
					    break;
				    }
			    }
		    }
		    return result;
	    }

	    #endregion

	    #endregion

	    #region Property Change Event
	    /// <summary>
	    /// Raised only by the scalar setters; changes to the collections and the location path send
	    /// no notification.
	    /// </summary>
	    public event PropertyChangedEventHandler PropertyChanged;
	
	    /// <summary>
	    /// Does nothing when there are no subscribers. Handlers run synchronously on the thread
	    /// making the assignment, before the setter returns.
	    /// </summary>
	    protected void OnPropertyChanged(string name)
	    {
		    if (PropertyChanged != null)
		    {
			    PropertyChanged(this, new PropertyChangedEventArgs(name));
		    }
		
	    }
	    #endregion

        /// <summary>
        /// Pack = 1 and sequential layout matter only if the struct is marshalled. The payload
        /// methods in this class write each member by hand instead, so the wire layout is defined
        /// there and not by these attributes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        struct SPhysicalRoom
		{
			/// <summary>
			/// Name comes first, as it does in the payload; the numeric members follow in the same
			/// order they are serialised.
			/// </summary>
			public string Name;
			public UInt16 Width;
			public UInt16 Height;
			public UInt32 ID;
			public bool IsSystemRoom;
			public byte OrderIndex;
			public UInt32 NextSubroomID;
			public UInt32 NextPhysicalComponentID;
			public UInt32 NextDividerID;
			public UInt32 NextRoutableID;
			public UInt32 NextGatingGroupID;
			public UInt32 NextScheduledEventID;
		}

	};

}
