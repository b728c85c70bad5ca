using System;

// These interfaces repeat names of the I*.cs files in another design that nothing implements
// or calls; the I*.cs copies are the ones RmrProtocol uses, so these stay apart.
namespace RmrProtocol.Repeats
{
	/// <summary>
	/// Contract for a named command holding a raw packet along with a sub-command byte and a string
	/// parameter.
	/// </summary>
	public interface ICommand
	{
		/// <summary>
		/// The packet is stored whole, so the command can be sent again as it is.
		/// </summary>
		C1Packet.SPacket Cmd { get; set; }
		string Name { get; set; }
		string Parameter { get; set; }
		byte SubCmd { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CCommand command);
	} //Interface: ICommand

	/// <summary>
	/// Contract for a named group of components, referred to by ID lists.
	/// </summary>
	public interface IComponentGroup
	{
		CIDList[] ComponentIDs { get; set; }
		uint ID { get; set; }
		string Name { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CComponentGroup componentgroup);
	} //Interface: IComponentGroup

	/// <summary>
	/// Contract for a gating group: how many microphones may open, the mode masks, and the standby
	/// master.
	/// </summary>
	public interface IGatingGroup
	{
		/// <summary>
		/// The microphone maximum is a float, even though it counts microphones.
		/// </summary>
		float MicMaximum { get; set; }
		uint ID { get; set; }
		uint Status { get; set; }
		string Name { get; set; }
		/// <summary>
		/// Both modes are bit masks held in one byte each.
		/// </summary>
		byte AudioMinimumModeMask { get; set; }
		byte StandbyModeMask { get; set; }
		bool StandbyMaster { get; set; }
		string Description { get; set; }
		/// <summary>
		/// Unlike the configurations, this holds a single ID list rather than an array.
		/// </summary>
		CIDList ComponentIDs { get; set; }
		CIDList TimerIDs { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CGatingGroup gatinggroup);
	} //Interface: IGatingGroup

	/// <summary>
	/// Contract for a logical component: a control tied to a physical component, with a menu
	/// position and a rectangle.
	/// </summary>
	public interface ILogicalComponent
	{
		uint PhysicalComponentID { get; set; }
		byte ControlEnable { get; set; }
		ushort MenuColumn { get; set; }
		ushort MenuRow { get; set; }
		/// <summary>
		/// These bounds are signed shorts, unlike the float bounds of a subroom.
		/// </summary>
		short Top { get; set; }
		short Right { get; set; }
		short Bottom { get; set; }
		short Left { get; set; }
		string Name { get; set; }
		uint ID { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CLogicalComponent logicalcomponent);
	} //Interface: ILogicalComponent

	/// <summary>
	/// Contract for a macro. The state arrays are expected to line up with the matching ID lists,
	/// one byte for each item.
	/// </summary>
	public interface IMacro
	{
		uint ID { get; set; }
		CIDList[] DeviceResourceIDs { get; set; }
		CIDList[] GatingGroupIDs { get; set; }
		CIDList[] GPIOIDs { get; set; }
		/// <summary>
		/// Each byte is the state of the logical component at the same index in
		/// LogicalComponentIDs.
		/// </summary>
		byte[] LogicalComponentStates { get; set; }
		/// <summary>
		/// Each byte is the state of the timer at the same index in TimerIDs.
		/// </summary>
		byte[] TimerStates { get; set; }
		CIDList[] ControllerIDs { get; set; }
		CIDList[] LogicalComponentIDs { get; set; }
		CIDList[] TimerIDs { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CMacro macro);
	} //Interface: IMacro

} //NameSpace: RmrProtocol.Repeats

namespace RmrProtocol
{
	/// <summary>
	/// Contract for a physical room, the root of the layout, which owns every room-level
	/// collection.
	/// </summary>
	public interface IPhysicalRoom
	{
		string Name { get; set; }
		ushort Width { get; set; }
		ushort Height { get; set; }
		uint ID { get; set; }
		bool IsSystemRoom { get; set; }
		/// <summary>
		/// Sets the place of this room in the room order.
		/// </summary>
		byte OrderIndex { get; set; }
		/// <summary>
		/// The Next ID counters hand out unique IDs for each kind of child; lowering one can cause
		/// IDs to be reused.
		/// </summary>
		uint NextSubroomID { get; set; }
		uint NextPhysicalComponentID { get; set; }
		uint NextDividerID { get; set; }
		uint NextRoutableID { get; set; }
		uint NextGatingGroupID { get; set; }
		uint NextScheduledEventID { get; set; }
		CTimedEvent[] TimedEvents { get; set; }
		CVirtualReference[] VirtualReferences { get; set; }
		CCommand[] Commands { get; set; }
		CLocationID LocationID { get; set; }
		CSubroom[] Subrooms { get; set; }
		CPhysicalComponent[] PhysicalComponents { get; set; }
		CDivider[] Dividers { get; set; }
		CComponentGroup[] ComponentGroups { get; set; }
		CLogicalComponent[] LogicalComponents { get; set; }
		CRoomChannel[] RoomChannels { get; set; }
		CDeviceResource[] DeviceResources { get; set; }
		CGPIOPin[] GPIOStatusPins { get; set; }
		CGPIOPin[] GPIOControlPins { get; set; }
		CGatingGroup[] GatingGroups { get; set; }
		CMacro[] Macros { get; set; }
		CController[] Controllers { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CPhysicalRoom physicalroom);
	} //Interface: IPhysicalRoom

	/// <summary>
	/// Contract for a physical component placed in the room, tied to a device, a connector and a
	/// Dante slot.
	/// </summary>
	public interface IPhysicalComponent
	{
		string Name { get; set; }
		uint ID { get; set; }
		float X { get; set; }
		float Y { get; set; }
		uint PropertyID { get; set; }
		uint PLinkDeviceID { get; set; }
		/// <summary>
		/// The Dante connector number is signed, so it can hold a negative value.
		/// </summary>
		short DanteConnectorNumber { get; set; }
		ushort DanteIndex { get; set; }
		ushort PhysicalComponentType { get; set; }
		ushort DeviceType { get; set; }
		byte DeviceDID { get; set; }
		ushort DeviceConnectorIndex { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CPhysicalComponent physicalcomponent);
	} //Interface: IPhysicalComponent

	/// <summary>
	/// Contract that maps a device ID and index to a P link device within a physical room.
	/// </summary>
	public interface IPLinkDeviceAllocation
	{
		uint DeviceID { get; set; }
		byte Index { get; set; }
		uint PhysRoomID { get; set; }
		uint PLinkDeviceID { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CPLinkDeviceAllocation plinkdeviceallocation);
	} //Interface: IPLinkDeviceAllocation
} //NameSpace: RmrProtocol
