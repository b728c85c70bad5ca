/*
 * Names a macro and holds its description with two command lists, one of binary CCommand entries
 * and one of CCommandString entries, plus an ID and a location. All of these are converted to and
 * from a C1Packet.SPayload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IMacro
	{
		string Name {get; set;}
		uint ID {get; set;}
		string Description {get; set;}
		CCommand[] BinaryCommands {get; set;}
		CLocationID LocationID {get; set;}
		CCommandString[] CommandStrings {get; set;}
		bool IsValid();
		void SetDefaultValues();
		// Implicit interfacing 
		bool Equals(object other);
		int GetHashCode();
		// Dynamic array Serialization functions
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		// Class Copy function
		void SetValues(CMacro macro);


	}

}
