/*
 * Declares a compressor setting: attack and release, compressor and gate ratios, an enable byte,
 * gain and threshold, a nested CDelay object and a location, with the shared validation, payload
 * and copy methods.
 */
namespace RmrProtocol
{
	public interface ICompressor
	{
		ushort Attack { get; set; }
		byte CompressorRatio { get; set; }
		ushort Release { get; set; }
		uint ID { get; set; }
		byte Enable { get; set; }
		float Gain { get; set; }
		float Threshold { get; set; }
		byte GateRatio { get; set; }
		CDelay DelayObject { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CCompressor compressor);
	}
}
