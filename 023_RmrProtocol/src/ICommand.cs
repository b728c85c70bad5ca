/*
 * Declares a raw command: a byte array with a command ID, a separate length value and a location.
 */
namespace RmrProtocol
{
	public interface ICommand
	{
		byte[] Cmd { get; set; }
		ushort CmdID { get; set; }
		/// <summary>
		/// CmdLength is held apart from Cmd, so nothing here keeps it equal to the array's length.
		/// </summary>
		uint CmdLength { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CCommand command);
	}
}
