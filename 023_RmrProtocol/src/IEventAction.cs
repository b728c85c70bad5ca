/*
 * Binds a uint event ID and a ushort event type to a command held both as a string and as a
 * CCommand, with a location and conversion to and from a C1Packet.SPayload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IEventAction
	{
		uint EventID {get; set;}
		ushort EventType {get; set;}
		/// <summary>
		/// Cmd and EventCommand are separate properties, so under this contract setting one does
		/// not update the other.
		/// </summary>
		string Cmd {get; set;}
		CCommand EventCommand {get; set;}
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
		void SetValues(CEventAction eventaction);


	}

}
