#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	/// <summary>
	/// Disconnect message. It has no fields of its own and is sent as a packet.
	/// </summary>
	public interface IDisconnect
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
		void SetValues(CDisconnect disconnect);


	}

}
