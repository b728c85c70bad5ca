/*
 * Pairs a uint object ID with a ushort type and has no location of its own; ILocationID builds a
 * location from an array of CIDNode entries.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{

	using System;

	public interface IIDNode
	{
		uint ObjectID {get; set;}
		ushort Type {get; set;}
		bool IsValid();
		void SetDefaultValues();
		// Implicit interfacing 
		bool Equals(object other);
		int GetHashCode();
		// Dynamic array Serialization functions
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		// Class Copy function
		void SetValues(CIDNode idnode);


	}

}
