/*
 * Wraps one CRAMPINFORMATION record as a command whose contents are filled from, and written into,
 * an SPacket.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IRAMPINFORMATIONCmd
	{
		CRAMPINFORMATION RAMPINFORMATION
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPacketData(SPacket packet);

		void SetValues(CRAMPINFORMATIONCmd rampinformationcmd);

		SPacket GetPacketData();

		bool IsValid();
	}
}
