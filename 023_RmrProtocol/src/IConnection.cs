#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	/// <summary>
	/// Connection details. These are the login credentials and three separate ports, one each for
	/// commands, meters and firmware.
	/// </summary>
	public partial interface IConnection
	{
		// The properties are declared with the rest of this interface in CConnection.cs.
		bool IsValid();
		void SetDefaultValues();
		// Implicit interfacing 
		bool Equals(object other);
		int GetHashCode();
		// Dynamic array Serialization functions
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		// Class Copy function
		void SetValues(CConnection connection);


	}

}
