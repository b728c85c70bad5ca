/*
 * Support contracts for beamforming, the V-table device list, phone books and versions, using two
 * transfer styles. The pickup-area and marker contracts exchange a whole C1Packet.SPacket, as the
 * command contracts do. The rest use the out-parameter SPayload methods with a bool result. The
 * three beamform contracts take their own interface type in SetValues, so any implementation can
 * serve as the source. The others require a specific concrete class.
 */
using System;

namespace RmrProtocol
{
	public interface IBeamformPickupArea
	{
		/// <summary>
		/// X, Y, Width and Height are plain floats; the interface puts no bound or sign rule on
		/// them.
		/// </summary>
		float X { get; set; }
		float Y { get; set; }
		float Width { get; set; }
		float Height { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		C1Packet.SPacket GetPacketData();
		bool SetPacketData(C1Packet.SPacket packet);
		void SetValues(IBeamformPickupArea beamformpickuparea);
	} //Interface: IBeamformPickupArea

	public interface IBeamformMarker
	{
		float X { get; set; }
		float Y { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		C1Packet.SPacket GetPacketData();
		bool SetPacketData(C1Packet.SPacket packet);
		void SetValues(IBeamformMarker beamformmarker);
	} //Interface: IBeamformMarker

	public interface IBeamformMicrophone
	{
		byte Enable { get; set; }
		uint ID { get; set; }
		ushort Type { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(IBeamformMicrophone beamformmicrophone);
	} //Interface: IBeamformMicrophone

	public interface IVTable
	{
		string Name { get; set; }
		uint Status { get; set; }
		/// <summary>
		/// Count is a separate byte property that the interface does not tie to VTableDevice's
		/// length. As a byte, it cannot exceed 255.
		/// </summary>
		byte Count { get; set; }
		ushort AuthenticationPort { get; set; }
		CVTableDevice[] VTableDevice { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CVTable vtable);
	} //Interface: IVTable

	public interface IVTableDevice
	{
		string Name { get; set; }
		/// <summary>
		/// IPAddress and MacAddress are held as strings, so any parsing or format check is left to
		/// whoever reads or writes them.
		/// </summary>
		string IPAddress { get; set; }
		string MacAddress { get; set; }
		byte GLinkOrder { get; set; }
		ushort DeviceType { get; set; }
		byte NumberBeamFormers { get; set; }
		byte NumberCobraNets { get; set; }
		byte NumberAVBs { get; set; }
		CIDNode IDNode { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CVTableDevice vtabledevice);
	} //Interface: IVTableDevice

	public interface IPhoneBook
	{
		uint ID { get; set; }
		CPhoneBookEntry[] PhoneBookEntry { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CPhoneBook phonebook);
	} //Interface: IPhoneBook

	public interface IPhoneBookEntry
	{
		string Name { get; set; }
		string PhoneNumber { get; set; }
		/// <summary>
		/// HasValidData is a settable flag distinct from IsValid(); nothing in the interface keeps
		/// the two in step.
		/// </summary>
		bool HasValidData { get; set; }
		uint ID { get; set; }
		byte SpeedDial { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CPhoneBookEntry phonebookentry);
	} //Interface: IPhoneBookEntry

	public interface IVersion
	{
		uint ID { get; set; }
		/// <summary>
		/// Major, Minor, Revision and Build are single bytes, so each part is limited to 0 to 255.
		/// </summary>
		byte Major { get; set; }
		byte Minor { get; set; }
		byte Revision { get; set; }
		byte Build { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CVersion version);
	} //Interface: IVersion
} //NameSpace: RmrProtocol
