#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	/// <summary>
	/// Contract for a ducker channel. Its channel fields come from IChannel.
	/// </summary>
	public interface IDucker : IChannel
	{
		bool IsValid();
		void SetDefaultValues();
		// Implicit interfacing 
		bool Equals(object other);
		int GetHashCode();
		// Dynamic array Serialization functions
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		// Class Copy function
		void SetValues(CDucker ducker);


	}

}
