/*
 * Declares this part of the partial IConnect: a CConnection property, validation, defaults, and
 * conversion to and from a whole C1Packet.SPacket rather than a payload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public partial interface IConnect
	{
		CConnection Connection {get; set;}
		bool IsValid();
		void SetDefaultValues();
		// Implicit interfacing 
		bool Equals(object other);
		int GetHashCode();
		// Packet Serialization functions
		C1Packet.SPacket GetPacketData();
		bool SetPacketData(C1Packet.SPacket packet);
		// Class Copy function
		void SetValues(CConnect connect);


	}

}
