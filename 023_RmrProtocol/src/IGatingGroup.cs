/*
 * Names a gating group and links it by uint ID to a device resource pool and a subroom, with a
 * location and conversion to and from a C1Packet.SPayload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IGatingGroup
	{
		string Name {get; set;}
		uint ID {get; set;}
		uint DevResPoolID {get; set;}
		uint SubroomID {get; set;}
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
		void SetValues(CGatingGroup gatinggroup);


	}

}
