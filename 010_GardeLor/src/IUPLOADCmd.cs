/*
 * Wraps one CUPLOAD record as a command that converts to and from an SPacket.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IUPLOADCmd
	{
		CUPLOAD UPLOAD
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPacketData(SPacket packet);

		void SetValues(CUPLOADCmd uploadcmd);

		SPacket GetPacketData();

		bool IsValid();
	}
}
