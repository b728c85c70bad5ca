/*
 * Wraps one CMTX record as a command that converts to and from an SPacket.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IMTXCmd
	{
		CMTX MTX
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPacketData(SPacket packet);

		void SetValues(CMTXCmd mtxcmd);

		SPacket GetPacketData();

		bool IsValid();
	}
}
