namespace GRHandler.Helpers
{
	using static RmrProtocol.C1Packet;

	/// <summary>
	/// Interface to implement sending of a command.
	/// </summary>
	public interface ISendCommand
	{
		/// <summary>
		/// Send a command and return if it was successful or not.
		/// </summary>
		/// <param name="connectString">The class that implements this must
		/// store and remember the connection information.</param>
		/// <param name="cmd">The full command to send.</param>
		/// <returns>Success: true, Failure: false</returns>
		bool SendCommand(string connectString, SPacket cmd);
	}
}
