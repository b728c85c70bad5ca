using static RmrProtocol.C1Packet;

namespace GardeLor
{
	/// <summary>
	/// Wraps one CTIMEDEVENTS record as a command whose contents are filled from, and written into,
	/// an SPacket.
	/// </summary>
	public interface ITIMEDEVENTSCmd
	{
		CTIMEDEVENTS TIMEDEVENTS
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPacketData(SPacket packet);

		void SetValues(CTIMEDEVENTSCmd timedeventscmd);

		SPacket GetPacketData();

		bool IsValid();
	}
}
