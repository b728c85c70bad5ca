using static RmrProtocol.C1Packet;

namespace GardeLor
{
	/// <summary>
	/// Wraps one CMTCF record as a command that is carried to and from an SPacket.
	/// </summary>
	public interface IMTCFCmd
	{
		CMTCF MTCF
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPacketData(SPacket packet);

		void SetValues(CMTCFCmd mtcfcmd);

		SPacket GetPacketData();

		bool IsValid();
	}
}
