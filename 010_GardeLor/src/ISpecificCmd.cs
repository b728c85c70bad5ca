/*
 * Declares command contracts that each wrap one payload object from the interfaces above and
 * convert it to and from SPacket rather than SPayload. Each has the usual IsValid,
 * SetDefaultValues, Equals and GetHashCode members, and each SetValues takes its own concrete
 * command class.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	#region Interfaces

	public interface IADVCMDTUCmd
	{
		CADVCMDTU ADVCMDTU { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		/// <summary>
		/// GetPacketData returns the packet directly, with no bool, so unlike SetPacketData it
		/// cannot report failure through its return value.
		/// </summary>
		SPacket GetPacketData();
		bool SetPacketData(SPacket packet);
		void SetValues(CADVCMDTUCmd advcmdtucmd);
	}

	public interface IAUTHENTICATIONCmd
	{
		CAUTHENTICATION AUTHENTICATION { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		SPacket GetPacketData();
		bool SetPacketData(SPacket packet);
		void SetValues(CAUTHENTICATIONCmd authenticationcmd);
	}

	public interface ICLRMATRIXCmd
	{
		CCLRMATRIX CLRMATRIX { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		SPacket GetPacketData();
		bool SetPacketData(SPacket packet);
		void SetValues(CCLRMATRIXCmd clrmatrixcmd);
	}

	public interface IBOXCmd
	{
		CBOX BOX { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		SPacket GetPacketData();
		bool SetPacketData(SPacket packet);
		void SetValues(CBOXCmd boxcmd);
	}

	public interface IBXCFCmd
	{
		CBXCF BXCF { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		SPacket GetPacketData();
		bool SetPacketData(SPacket packet);
		void SetValues(CBXCFCmd bxcfcmd);
	}

	public interface IBCEPCmd
	{
		CBCEP BCEP { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		SPacket GetPacketData();
		bool SetPacketData(SPacket packet);
		void SetValues(CBCEPCmd bcepcmd);
	}
	#endregion
}
