/*
 * Declares the base channel contract behind IAVB, ICobraNet and the microphone and output
 * interfaces: name, ID, a mute byte, gain with its minimum and maximum, and a location.
 */
namespace RmrProtocol
{
	public interface IChannel
	{
		float Gain { get; set; }
		uint ID { get; set; }
		string Name { get; set; }
		byte Mute { get; set; }
		float GainMax { get; set; }
		float GainMin { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CChannel channel);
	}
}
