/*
 * Declares an adaptive volume setting with an enable byte, a ratio, gain and threshold at a
 * location, plus validation, defaults, equality, payload and copy methods.
 */
namespace RmrProtocol
{
	public interface IAdaptiveVolume
	{
		byte AdaptiveVolumeRatio { get; set; }
		uint ID { get; set; }
		byte Enable { get; set; }
		float Gain { get; set; }
		float Threshold { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CAdaptiveVolume adaptivevolume);
	}
}
