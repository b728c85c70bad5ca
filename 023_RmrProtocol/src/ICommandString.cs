/*
 * Declares a command held as one text string at a location, with the shared validation, defaults,
 * equality, payload and copy methods.
 */
namespace RmrProtocol
{
	public interface ICommandString
	{
		string CmdString { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CCommandString commandstring);
	}
}
