/*
 * Wraps one CMETER record as a command that converts to and from an SPacket.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IMETERCmd
	{
		CMETER METER
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPacketData(SPacket packet);

		void SetValues(CMETERCmd metercmd);

		SPacket GetPacketData();

		bool IsValid();
	}
}
