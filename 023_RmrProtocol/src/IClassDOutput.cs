/*
 * Combines the output and channel contracts without new properties, adding only the shared
 * methods, with SetValues taking a CClassDOutput.
 */
namespace RmrProtocol
{
	public interface IClassDOutput : IOutput, IChannel
	{
		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CClassDOutput classdoutput);
	}
}
