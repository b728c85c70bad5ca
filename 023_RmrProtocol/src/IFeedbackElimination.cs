/*
 * Holds feedback settings as byte fields for mode, fixed node count, bandwidth, depth and two
 * enables, plus a float gain, an ID and a location. It carries all of them in a C1Packet.SPayload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IFeedbackElimination
	{
		byte FeedbackMode {get; set;}
		/// <summary>
		/// A byte count, so at most 255 fixed nodes can be stated.
		/// </summary>
		byte NumberFixedFeedbackNodes {get; set;}
		byte FeedbackBandwidth {get; set;}
		byte FeedbackDepth {get; set;}
		uint ID {get; set;}
		byte FeedbackEnable {get; set;}
		byte FeedbackRingEnable {get; set;}
		float FeedbackGain {get; set;}
		CLocationID LocationID {get; set;}
		bool IsValid();
		void SetDefaultValues();
		// Implicit interfacing 
		bool Equals(object other);
		int GetHashCode();
		// Dynamic array Serialization functions
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		// Class Copy function
		void SetValues(CFeedbackElimination feedbackelimination);


	}

}
