/*
 * Wraps one CLOADSTAT record as a command that is loaded from, and written out as, an SPacket.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface ILOADSTATCmd
	{
		CLOADSTAT LOADSTAT
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPacketData(SPacket packet);

		void SetValues(CLOADSTATCmd loadstatcmd);

		SPacket GetPacketData();

		bool IsValid();
	}
}
