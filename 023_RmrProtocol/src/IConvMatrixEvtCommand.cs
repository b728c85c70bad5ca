/*
 * Stores an index, a target device string, an IsLocalTarget flag, and a command kept both as text
 * and as a binary CCommand, with validation, defaults and payload conversion.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{

	using System;

	public interface IConvMatrixEvtCommand
	{
		ushort Index {get; set;}
		string TargetDevice {get; set;}
		bool IsLocalTarget {get; set;}
		/// <summary>
		/// TextCommand and Command are separate properties, so under this contract setting one does
		/// not change the other.
		/// </summary>
		string TextCommand {get; set;}
		CCommand Command {get; set;}
		bool IsValid();
		void SetDefaultValues();
		// Implicit interfacing 
		bool Equals(object other);
		int GetHashCode();
		// Dynamic array Serialization functions
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		// Class Copy function
		void SetValues(CConvMatrixEvtCommand convmatrixevtcommand);


	}

}
