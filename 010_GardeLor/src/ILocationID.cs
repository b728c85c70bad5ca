/*
 * Declares a versioned list: TotalSize, VersionNumber and a byte Count sit beside a CIDNode array,
 * and the whole list is read from and written to an SPayload.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface ILocationID
	{
		uint TotalSize
		{
			get;
			set;
		}

		byte VersionNumber
		{
			get;
			set;
		}

		byte Count
		{
			get;
			set;
		}

		CIDNode[] IDNode
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);

		void SetValues(CLocationID locationid);

		bool GetPayloadData(out SPayload payload);

		bool IsValid();
	}
}
