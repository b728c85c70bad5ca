/*
 * Describes a named divider with four float edges (left, right, top and bottom), a GPIO pin ID and
 * a location, and converts them to and from a C1Packet.SPayload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IDivider
	{
		string Name {get; set;}
		uint ID {get; set;}
		float Left {get; set;}
		float Right {get; set;}
		float Top {get; set;}
		float Bottom {get; set;}
		/// <summary>
		/// Refers to a pin by a uint ID, the same type as the ID in IGPIOPin.
		/// </summary>
		uint GPIOPinID {get; set;}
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
		void SetValues(CDivider divider);


	}

}
