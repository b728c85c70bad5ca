/*
 * Declares a named group of logical components with an ID, a property ID, a group type, a
 * selection state and a location, its members held as CIDList objects.
 */
namespace RmrProtocol
{
	public interface IComponentGroup
	{
		string Name { get; set; }
		uint ID { get; set; }
		uint PropertyID { get; set; }
		/// <summary>
		/// IsSelected is the only bool property in these contracts; flags elsewhere are bytes.
		/// </summary>
		bool IsSelected { get; set; }
		ushort LogicalComponentGrpType { get; set; }
		CLocationID LocationID { get; set; }
		CIDList[] MemberIDs { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CComponentGroup componentgroup);
	}
}
