/*
 * Names a channel by a uint KernelRoomChannelID rather than an ID property and links it to a
 * physical room ID. It also holds a location and converts to and from a C1Packet.SPayload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IKernelRoomChannel
	{
		string Name {get; set;}
		uint KernelRoomChannelID {get; set;}
		uint PhysRoomID {get; set;}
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
		void SetValues(CKernelRoomChannel kernelroomchannel);


	}

}
