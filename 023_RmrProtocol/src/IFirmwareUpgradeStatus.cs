/*
 * Declares a message with no data properties, only validation, defaults, equality, conversion to
 * and from a whole C1Packet.SPacket, and copying from CFirmwareUpgradeStatus.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IFirmwareUpgradeStatus
	{
		bool IsValid();
		void SetDefaultValues();
		// Implicit interfacing 
		bool Equals(object other);
		int GetHashCode();
		// Packet Serialization functions
		C1Packet.SPacket GetPacketData();
		bool SetPacketData(C1Packet.SPacket packet);
		// Class Copy function
		void SetValues(CFirmwareUpgradeStatus firmwareupgradestatus);


	}

}
