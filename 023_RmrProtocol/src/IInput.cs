/*
 * Extends IChannel with a CAutomaticGainControl object and restates validation, defaults, payload
 * conversion and copying from a concrete CInput.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IInput : IChannel
	{
		CAutomaticGainControl AGC {get; set;}
		bool IsValid();
		void SetDefaultValues();
		// Implicit interfacing 
		bool Equals(object other);
		int GetHashCode();
		// Dynamic array Serialization functions
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		// Class Copy function
		void SetValues(CInput input);


	}

}
