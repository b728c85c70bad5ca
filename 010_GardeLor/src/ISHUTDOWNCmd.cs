/*
 * Wraps one CSHUTDOWN record as a command that is loaded from, and written out as, an SPacket.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface ISHUTDOWNCmd
	{
		CSHUTDOWN SHUTDOWN
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPacketData(SPacket packet);

		void SetValues(CSHUTDOWNCmd shutdowncmd);

		SPacket GetPacketData();

		bool IsValid();
	}
}
