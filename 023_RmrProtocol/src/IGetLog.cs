#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	/// <summary>
	/// Log request. It carries no fields and is exchanged as a packet.
	/// </summary>
	public interface IGetLog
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
		void SetValues(CGetLog getlog);


	}

}
