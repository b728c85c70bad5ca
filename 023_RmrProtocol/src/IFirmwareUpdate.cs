/*
 * Wraps a CTimedEvent and travels as a whole C1Packet.SPacket, with validation, defaults, equality
 * and copying from a concrete CFirmwareUpdate.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IFirmwareUpdate
	{
		CTimedEvent TimedEvent {get; set;}
		bool IsValid();
		void SetDefaultValues();
		// Implicit interfacing 
		bool Equals(object other);
		int GetHashCode();
		// Packet Serialization functions
		C1Packet.SPacket GetPacketData();
		bool SetPacketData(C1Packet.SPacket packet);
		// Class Copy function
		void SetValues(CFirmwareUpdate firmwareupdate);


	}

}
