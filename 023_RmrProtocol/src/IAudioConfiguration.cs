/*
 * Adds to IConfig only the shared validation, defaults, equality, payload and copy methods, with
 * SetValues taking a CAudioConfiguration.
 */
namespace RmrProtocol
{
	public interface IAudioConfiguration : IConfig
	{
		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CAudioConfiguration audioconfiguration);
	}
}
