/*
 * Wraps one CVBOXTABLE record as a command that is loaded from, and written out as, an SPacket.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IVBOXTABLECmd
	{
		CVBOXTABLE VBOXTABLE
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPacketData(SPacket packet);

		void SetValues(CVBOXTABLECmd vboxtablecmd);

		SPacket GetPacketData();

		bool IsValid();
	}
}
