/*
 * Combines the input and channel contracts for a microphone, adding phantom power, speech level
 * and coarse gain bytes and an array of CFilter objects.
 */
namespace RmrProtocol
{
	public interface IBasicMicrophone : IInput, IChannel
	{
		byte PhantomPowerEnable { get; set; }
		byte SpeechLevelEnable { get; set; }
		byte CoarseGain { get; set; }
		CFilter[] Filter { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CBasicMicrophone basicmicrophone);
	}
}
