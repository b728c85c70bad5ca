/*
 * Unlike the other contracts here, converts to and from a whole C1Packet packet rather than a
 * payload.
 */
namespace RmrProtocol
{
	public interface IClearMatrix
	{
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		C1Packet.SPacket GetPacketData();
		bool SetPacketData(C1Packet.SPacket packet);
		void SetValues(CClearMatrix clearmatrix);
	}
}
