/*
 * Room layout contracts cover a physical room, the components placed in it and the allocation
 * records for PLink devices. The room holds arrays of subrooms, components, dividers, channels,
 * timed events, pins, gating groups and other child objects. All three contracts use the
 * payload-based method set, and each SetValues accepts only its own concrete class.
 */
using System;

namespace RmrProtocol
{
	public interface IPhysicalRoom
	{
		string Name { get; set; }
		ushort Width { get; set; }
		ushort Height { get; set; }
		uint ID { get; set; }
		bool IsSystemRoom { get; set; }
		byte OrderIndex { get; set; }
		/// <summary>
		/// The Next...ID properties are plain settable uints. Nothing in the interface ties them to
		/// the IDs held in the arrays below.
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
		/// <summary>
		/// Status and control pins share the CGPIOPin type and are told apart only by which array
		/// holds them.
		/// </summary>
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

	public interface IPhysicalComponent
	{
		string Name { get; set; }
		uint ID { get; set; }
		float X { get; set; }
		float Y { get; set; }
		uint PropertyID { get; set; }
		uint PLinkDeviceID { get; set; }
		/// <summary>
		/// DanteConnectorNumber is a signed short, while DanteIndex and DeviceConnectorIndex are
		/// ushort. C# needs an explicit cast to move a value between them, and negative values fit
		/// only here.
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
