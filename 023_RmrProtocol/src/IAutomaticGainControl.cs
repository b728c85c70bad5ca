/*
 * Declares an automatic gain control setting: threshold, target, attack, an enable byte and gain
 * at a location, plus the shared validation, defaults, equality, payload and copy methods.
 */
namespace RmrProtocol
{
	public interface IAutomaticGainControl
	{
		float Threshold { get; set; }
		float Target { get; set; }
		ushort Attack { get; set; }
		uint ID { get; set; }
		byte Enable { get; set; }
		float Gain { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CAutomaticGainControl automaticgaincontrol);
	}
}
