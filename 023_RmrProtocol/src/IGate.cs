/*
 * Holds gate settings: a byte ratio and mode, a float hold value, a byte override enable, an ID
 * and a location, with validation, defaults and conversion to and from a C1Packet.SPayload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IGate
	{
		byte GateRatio {get; set;}
		byte GateMode {get; set;}
		/// <summary>
		/// GateHold is the only float here; the other settings are bytes.
		/// </summary>
		float GateHold {get; set;}
		uint ID {get; set;}
		byte OverrideEnable {get; set;}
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
		void SetValues(CGate gate);


	}

}
