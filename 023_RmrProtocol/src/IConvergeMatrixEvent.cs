/*
 * Groups a description and a ushort event ID with an array of CConvMatrixEvtCommand entries, and
 * converts the whole set to and from a C1Packet.SPayload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IConvergeMatrixEvent
	{
		string Description {get; set;}
		/// <summary>
		/// A ushort, so IDs run from 0 to 65535, a narrower range than the uint EventID of
		/// IEventAction.
		/// </summary>
		ushort EventID {get; set;}
		CConvMatrixEvtCommand[] ConvMatrixEvtCommands {get; set;}
		bool IsValid();
		void SetDefaultValues();
		// Implicit interfacing 
		bool Equals(object other);
		int GetHashCode();
		// Dynamic array Serialization functions
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		// Class Copy function
		void SetValues(CConvergeMatrixEvent convergematrixevent);


	}

}
