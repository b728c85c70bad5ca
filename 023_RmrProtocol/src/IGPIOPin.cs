/*
 * Describes a named pin by its ID, its device ID, a port string, a byte pin number, a physical
 * room ID and a ushort pin type, with a location and conversion to and from a C1Packet.SPayload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IGPIOPin
	{
		string Name {get; set;}
		uint ID {get; set;}
		uint DeviceID {get; set;}
		string GPIOPort {get; set;}
		/// <summary>
		/// A byte, so pin numbers run from 0 to 255.
		/// </summary>
		byte PinNumber {get; set;}
		uint PhysRoomID {get; set;}
		ushort GPIOPinType {get; set;}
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
		void SetValues(CGPIOPin gpiopin);


	}

}
