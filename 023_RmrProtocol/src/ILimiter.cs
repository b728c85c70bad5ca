/*
 * Holds an ID, a byte enable flag, a float threshold and a location, with validation, defaults,
 * equality, conversion to and from a C1Packet.SPayload, and copying from CLimiter.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface ILimiter
	{
		uint ID {get; set;}
		byte Enable {get; set;}
		float Threshold {get; set;}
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
		void SetValues(CLimiter limiter);


	}

}
