/*
 * Declares the contract for one AVB stream: stream ID and map, state and status words, an ID, a
 * channel count and a location, with payload conversion.
 */
namespace RmrProtocol
{
	public interface IAVBStream
	{
		ulong StreamID { get; set; }
		ulong StreamMap { get; set; }
		uint StreamState { get; set; }
		uint StreamStatus { get; set; }
		uint ID { get; set; }
		byte NumberChannels { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		/// <summary>
		/// isCopy defaults to false, so callers may omit it.
		/// </summary>
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CAVBStream avbstream);
	}
}
