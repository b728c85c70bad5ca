/*
 * Wraps one CRESET record as a command that converts to and from an SPacket.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IRESETCmd
	{
		CRESET RESET
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPacketData(SPacket packet);

		void SetValues(CRESETCmd resetcmd);

		SPacket GetPacketData();

		bool IsValid();
	}
}
