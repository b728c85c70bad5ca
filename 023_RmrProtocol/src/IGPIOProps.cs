/*
 * Gives a pin ID a high command and a low command, each held both as a string and as a binary
 * CCommand, plus a location, and converts them to and from a C1Packet.SPayload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IGPIOProps
	{
		uint ID {get; set;}
		/// <summary>
		/// The text and binary forms are separate properties, so a caller who changes one must set
		/// the other too if the two are to match.
		/// </summary>
		string HighCommand {get; set;}
		string LowCommand {get; set;}
		CCommand HighBinaryCommand {get; set;}
		CCommand LowBinaryCommand {get; set;}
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
		void SetValues(CGPIOProps gpioprops);


	}

}
