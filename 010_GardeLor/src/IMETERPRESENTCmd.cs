/*
 * Wraps one CMETERPRESENT record as a command whose contents are filled from, and written into, an
 * SPacket.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IMETERPRESENTCmd
	{
		CMETERPRESENT METERPRESENT
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPacketData(SPacket packet);

		void SetValues(CMETERPRESENTCmd meterpresentcmd);

		SPacket GetPacketData();

		bool IsValid();
	}
}
