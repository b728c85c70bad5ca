/*
 * Wraps one CMFG record as a command that is carried to and from an SPacket.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IMFGCmd
	{
		CMFG MFG
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPacketData(SPacket packet);

		void SetValues(CMFGCmd mfgcmd);

		SPacket GetPacketData();

		bool IsValid();
	}
}
