/*
 * Pairs a uint device ID with a ushort card type ID, plus the shared validation, default,
 * equality, payload and copy members; unlike most records here it carries no location.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IDeviceCardPair
	{
		uint DeviceID {get; set;}
		ushort CardTypeID {get; set;}
		bool IsValid();
		void SetDefaultValues();
		// Implicit interfacing 
		bool Equals(object other);
		int GetHashCode();
		// Dynamic array Serialization functions
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		// Class Copy function
		void SetValues(CDeviceCardPair devicecardpair);


	}

}
