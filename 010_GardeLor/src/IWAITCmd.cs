/*
 * Wraps one CWAIT record as a command that converts to and from an SPacket.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IWAITCmd
	{
		CWAIT WAIT
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPacketData(SPacket packet);

		void SetValues(CWAITCmd waitcmd);

		SPacket GetPacketData();

		bool IsValid();
	}
}
