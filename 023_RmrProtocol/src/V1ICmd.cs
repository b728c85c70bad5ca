/*
 * Eleven command contracts share one method set: IsValid checks an instance, SetDefaultValues
 * resets it, GetPacketData turns it into a C1Packet.SPacket, SetPacketData loads it from one, and
 * SetValues copies another instance. GetPacketData hands the packet back with no failure flag.
 * SetPacketData reports whether it accepted the packet only through its bool result. Four
 * contracts expose data properties: matrix, meter, V-table and set-value. The other seven carry
 * nothing beyond the shared methods.
 */
namespace RmrProtocol
{
	public interface IMatrixCmd
	{
		CCrosspoint Crosspoint { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		/// <summary>
		/// Redeclaring Equals and GetHashCode adds no obligation, because every class already
		/// inherits public versions from object. It only lets a call through an IMatrixCmd
		/// reference resolve to those members, which still dispatch to any override.
		/// </summary>
		bool Equals(object other);
		int GetHashCode();

		C1Packet.SPacket GetPacketData();
		bool SetPacketData(C1Packet.SPacket packet);
		/// <summary>
		/// SetValues takes the concrete CMatrixCmd rather than IMatrixCmd, so some other
		/// implementation of this interface cannot be passed as the source.
		/// </summary>
		void SetValues(CMatrixCmd matrixcmd);
	} //Interface: IMatrixCmd

	public interface IMeterCmd
	{
		/// <summary>
		/// Meter is an array property, so the interface alone fixes neither its length nor whether
		/// null is allowed.
		/// </summary>
		CMeter[] Meter { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		C1Packet.SPacket GetPacketData();
		bool SetPacketData(C1Packet.SPacket packet);
		void SetValues(CMeterCmd metercmd);
	} //Interface: IMeterCmd

	public interface IRunCommand
	{

		/// <summary>
		/// IRunCommand declares no properties, so its content can be read or set only through the
		/// packet methods or the CRunCommand type.
		/// </summary>
		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		C1Packet.SPacket GetPacketData();
		bool SetPacketData(C1Packet.SPacket packet);
		void SetValues(CRunCommand runcommand);
	} //Interface: IRunCommand

	public interface ISetSystemFileCmd
	{

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		C1Packet.SPacket GetPacketData();
		bool SetPacketData(C1Packet.SPacket packet);
		void SetValues(CSetSystemFileCmd setsystemfilecmd);
	} //Interface: ISetSystemFileCmd

	public interface IVTableCmd
	{
		CVTable VTable { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		C1Packet.SPacket GetPacketData();
		bool SetPacketData(C1Packet.SPacket packet);
		void SetValues(CVTableCmd vtablecmd);
	} //Interface: IVTableCmd

	public interface ISetValue
	{
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		C1Packet.SPacket GetPacketData();
		bool SetPacketData(C1Packet.SPacket packet);
		void SetValues(CSetValue setvalue);
	} //Interface: ISetValue

	public interface ITransferFile
	{

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		C1Packet.SPacket GetPacketData();
		bool SetPacketData(C1Packet.SPacket packet);
		void SetValues(CTransferFile transferfile);
	} //Interface: ITransferFile

	public interface IVersionCmd
	{

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		C1Packet.SPacket GetPacketData();
		bool SetPacketData(C1Packet.SPacket packet);
		void SetValues(CVersionCmd versioncmd);
	} //Interface: IVersionCmd

	public interface ISystemReset
	{

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		C1Packet.SPacket GetPacketData();
		bool SetPacketData(C1Packet.SPacket packet);
		void SetValues(CSystemReset systemreset);
	} //Interface: ISystemReset

	public interface ISystemShutdown
	{

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		C1Packet.SPacket GetPacketData();
		bool SetPacketData(C1Packet.SPacket packet);
		void SetValues(CSystemShutdown systemshutdown);
	} //Interface: ISystemShutdown

	public interface ISystemDefault
	{

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		C1Packet.SPacket GetPacketData();
		bool SetPacketData(C1Packet.SPacket packet);
		void SetValues(CSystemDefault systemdefault);
	} //Interface: ISystemDefault
} //NameSpace: RmrProtocol
