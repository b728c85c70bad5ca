/*
 * Declares the contract for an AEC reference object: a logical component ID, two output IDs and a
 * location, read from and written to a C1Packet payload.
 */
namespace RmrProtocol
{
	public interface IAECRef
	{
		uint LogicalComponentID { get; set; }
		uint FirstOutputID { get; set; }
		uint SecondOutputID { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CAECRef aecref);
	}
}
