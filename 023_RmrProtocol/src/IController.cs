/*
 * Holds a device ID, a byte port index and a float X and Y pair with a location, plus the shared
 * validation, default, equality, payload and copy members.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IController
	{
		uint DeviceID {get; set;}
		/// <summary>
		/// A byte, so port indexes run from 0 to 255.
		/// </summary>
		byte DevicePortIndex {get; set;}
		float X {get; set;}
		float Y {get; set;}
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
		void SetValues(CController controller);


	}

}
