/*
 * Wraps one CVERSION record as a command that is loaded from, and written out as, an SPacket.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IVERSIONCmd
	{
		CVERSION VERSION
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPacketData(SPacket packet);

		void SetValues(CVERSIONCmd versioncmd);

		SPacket GetPacketData();

		bool IsValid();
	}
}
