/*
 * Declares one wrapper contract per command, each exposing a concrete object such as CVERSION as a
 * settable property and converting the whole command to and from an SPacket. GetPacketData returns
 * the packet directly with no success flag. SetPacketData reports failure through its bool, so
 * only the inbound direction signals failure by return value.
 */
using static RmrProtocol.C1Packet;

namespace DorbeMex
{
	public interface IVERSIONCmd
	{
		CVERSION VERSION { get; set; } // Table 5

		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		SPacket GetPacketData();

		/// <summary>
		/// Unlike SetPayloadData on the carried objects, this takes no isCopy option.
		/// </summary>
		bool SetPacketData(SPacket packet);

		/// <summary>
		/// The parameter is the concrete command class, so values cannot be copied between commands
		/// of different kinds through these interfaces.
		/// </summary>
		void SetValues(CVERSIONCmd versioncmd);
	}

	public interface IWAITCmd
	{
		CWAIT WAIT { get; set; } // Table 8

		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		SPacket GetPacketData();

		bool SetPacketData(SPacket packet);

		void SetValues(CWAITCmd waitcmd);
	}

	public interface IRESETCmd
	{
		CRESET RESET { get; set; } // Table 8

		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		SPacket GetPacketData();

		bool SetPacketData(SPacket packet);

		void SetValues(CRESETCmd resetcmd);
	}

	public interface ISHUTDOWNCmd
	{
		CSHUTDOWN SHUTDOWN { get; set; } // Table 8

		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		SPacket GetPacketData();

		bool SetPacketData(SPacket packet);

		void SetValues(CSHUTDOWNCmd shutdowncmd);
	}

	public interface IUPLOADCmd
	{
		CUPLOAD UPLOAD { get; set; } // Table 8

		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		SPacket GetPacketData();

		bool SetPacketData(SPacket packet);

		void SetValues(CUPLOADCmd uploadcmd);
	}

	public interface IVBOXTABLECmd
	{
		CVBOXTABLE VBOXTABLE { get; set; } // Table 8

		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		SPacket GetPacketData();

		bool SetPacketData(SPacket packet);

		void SetValues(CVBOXTABLECmd vboxtablecmd);
	}

	public interface IRAMPCmd
	{
		CRAMP RAMP { get; set; } // Table 8

		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		SPacket GetPacketData();

		bool SetPacketData(SPacket packet);

		void SetValues(CRAMPCmd rampcmd);
	}

	public interface IRAMPINFORMATIONCmd
	{
		/// <summary>
		/// Same shape as IRAMPCmd, but it carries a CRAMPINFORMATION, so the two wrappers are not
		/// interchangeable.
		/// </summary>
		CRAMPINFORMATION RAMPINFORMATION { get; set; } // Table 8a

		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		SPacket GetPacketData();

		bool SetPacketData(SPacket packet);

		void SetValues(CRAMPINFORMATIONCmd rampinformationcmd);
	}
}
