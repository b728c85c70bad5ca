/*
 * Holds a group's byte settings (last mic, maximum mics, mode and first-mic priority), its group
 * ID, a location and an array of CIDList microphone IDs. All of these are carried in a
 * C1Packet.SPayload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IGatingGroupProps
	{
		byte LastMic {get; set;}
		/// <summary>
		/// MaxMics is a byte, and nothing in this contract ties it to the length of MicIDs.
		/// </summary>
		byte MaxMics {get; set;}
		byte GatingGroupMode {get; set;}
		byte FirstMicPriorityEnable {get; set;}
		uint GatingGroupID {get; set;}
		CLocationID LocationID {get; set;}
		CIDList[] MicIDs {get; set;}
		bool IsValid();
		void SetDefaultValues();
		// Implicit interfacing 
		bool Equals(object other);
		int GetHashCode();
		// Dynamic array Serialization functions
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		// Class Copy function
		void SetValues(CGatingGroupProps gatinggroupprops);


	}

}
