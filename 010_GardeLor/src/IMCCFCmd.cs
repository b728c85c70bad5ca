using static RmrProtocol.C1Packet;

namespace GardeLor
{
	/// <summary>
	/// Wraps a single CMCCF record as a command that is carried to and from an SPacket.
	/// </summary>
	public interface IMCCFCmd
	{
		CMCCF MCCF
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPacketData(SPacket packet);

		void SetValues(CMCCFCmd mccfcmd);

		SPacket GetPacketData();

		bool IsValid();
	}
}
