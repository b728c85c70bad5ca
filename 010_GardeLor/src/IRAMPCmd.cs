/*
 * Wraps one CRAMP record as a command that converts to and from an SPacket.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IRAMPCmd
	{
		CRAMP RAMP
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPacketData(SPacket packet);

		void SetValues(CRAMPCmd rampcmd);

		SPacket GetPacketData();

		bool IsValid();
	}
}
