/*
 * Holds a ushort delay time, an ID, a byte enable flag and a location, with validation, defaults
 * and conversion to and from a C1Packet.SPayload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IDelay
	{
		ushort DelayTime {get; set;}
		uint ID {get; set;}
		/// <summary>
		/// Enable is a byte rather than a bool, so it can store any value from 0 to 255.
		/// </summary>
		byte Enable {get; set;}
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
		void SetValues(CDelay delay);


	}

}
