/*
 * Wraps one CTELNET record as a command that converts to and from an SPacket.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface ITELNETCmd
	{
		CTELNET TELNET
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPacketData(SPacket packet);

		void SetValues(CTELNETCmd telnetcmd);

		SPacket GetPacketData();

		bool IsValid();
	}
}
