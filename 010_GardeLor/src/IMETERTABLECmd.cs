/*
 * Wraps one CMETERTABLE record as a command that is loaded from, and written out as, an SPacket.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IMETERTABLECmd
	{
		CMETERTABLE METERTABLE
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPacketData(SPacket packet);

		void SetValues(CMETERTABLECmd metertablecmd);

		SPacket GetPacketData();

		bool IsValid();
	}
}
