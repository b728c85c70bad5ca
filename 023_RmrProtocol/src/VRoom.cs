/*
 * Contracts for room channels, timed events and their collection, and virtual references, all
 * using the payload-based method set. ITimedEvents wraps an array of CTimedEvent together with its
 * own ID and LocationID.
 */
namespace RmrProtocol
{
	public interface IRoomChannel
	{
		uint ID { get; set; }
		uint PropertyID { get; set; }
		bool IsChannelOwner { get; set; }
		uint KernelChannelID { get; set; }
		ushort RoomChannelType { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CRoomChannel roomchannel);
	} //Interface: IRoomChannel

	public interface ITimedEvent
	{
		/// <summary>
		/// HasValidData is a settable flag separate from IsValid(); nothing here keeps the two in
		/// step.
		/// </summary>
		bool HasValidData { get; set; }
		uint ID { get; set; }
		/// <summary>
		/// StartTime and EndTime are ushort, while StartDate and EndDate are strings. The interface
		/// therefore enforces neither an order between start and end nor a date format.
		/// </summary>
		ushort EndTime { get; set; }
		ushort StartTime { get; set; }
		byte NumberOccurrences { get; set; }
		byte RepeatCount { get; set; }
		string StartDate { get; set; }
		string EndDate { get; set; }
		string Description { get; set; }
		ushort EventType { get; set; }
		/// <summary>
		/// WeekdayRecurrence and WeeklyRecurrence are bytes and MonthlyRecurrenceType is a ushort;
		/// the interface gives no encoding for their values.
		/// </summary>
		byte WeekdayRecurrence { get; set; }
		ushort MonthlyRecurrenceType { get; set; }
		bool HasExpirationTime { get; set; }
		string Name { get; set; }
		byte WeeklyRecurrence { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CTimedEvent timedevent);
	} //Interface: ITimedEvent

	public interface ITimedEvents
	{
		uint ID { get; set; }
		CTimedEvent[] TimedEvent { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CTimedEvents timedevents);
	} //Interface: ITimedEvents

	public interface IVirtualReference
	{
		string Name { get; set; }
		/// <summary>
		/// VirtualReferenceOutput is a byte, so it can hold at most 256 distinct values.
		/// </summary>
		byte VirtualReferenceOutput { get; set; }
		uint ID { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CVirtualReference virtualreference);
	} //Interface: IVirtualReference
} //NameSpace: RmrProtocol
