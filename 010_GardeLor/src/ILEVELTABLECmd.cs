/*
 * Wraps one CLEVELTABLE record as a command that is loaded from, and written out as, an SPacket.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface ILEVELTABLECmd
	{
		CLEVELTABLE LEVELTABLE
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPacketData(SPacket packet);

		void SetValues(CLEVELTABLECmd leveltablecmd);

		SPacket GetPacketData();

		bool IsValid();
	}
}
