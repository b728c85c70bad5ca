/*
 * Declares the contracts for a set of message types in two families: payload interfaces and Cmd
 * interfaces. Each payload interface carries a uint ID plus typed fields and converts to and from
 * an SPayload. Each Cmd interface holds one payload class and converts to and from an SPacket. The
 * using static directive brings members of RmrProtocol.C1Packet into scope, which is how SPayload
 * and SPacket resolve unqualified. Each Cmd interface shares a base name with a payload interface,
 * so IWAITCmd exposes a CWAIT, and all of them take the concrete class, not the interface, in
 * SetValues.
 */
using static RmrProtocol.C1Packet;
namespace BrileNo
{
	public interface IOutputLineGRAPHICEQ_18
	{
		/// <summary>
		/// Nothing in this declaration ties ID to the SPayload conversions, so whether it travels
		/// inside the payload is decided by the implementing class.
		/// </summary>
		uint ID {get; set;}

		/// <summary>
		/// IsValid takes no arguments, so validity can only be judged from the instance's current
		/// state; a caller assigning properties one by one should check after the last assignment.
		/// </summary>
		bool IsValid();
		/// <summary>
		/// With no parameters and no result, SetDefaultValues can only act on the instance's own
		/// state; anything the caller wants to keep must be read first.
		/// </summary>
		void SetDefaultValues();
		/// <summary>
		/// Redeclaring Equals and GetHashCode lets callers reach them through the interface type,
		/// and any class satisfies both with the public members inherited from object; overriding
		/// one without the other breaks hashed collections.
		/// </summary>
		bool Equals(object other);
		int GetHashCode();

		/// <summary>
		/// The bool result with an out SPayload follows the try pattern: the language forces
		/// payload to be assigned on every return path, so after a false result the caller still
		/// holds a value but must not rely on it.
		/// </summary>
		bool GetPayloadData(out SPayload payload);
		/// <summary>
		/// A default declared on an interface is applied at compile time from the static type of
		/// the call, so a call through this interface that omits isCopy passes false even if the
		/// class declares another default.
		/// </summary>
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		/// <summary>
		/// SetValues takes the concrete COutputLineGRAPHICEQ_18, so the caller needs an instance of
		/// that class; the contract itself does not exclude a null argument.
		/// </summary>
		void SetValues(COutputLineGRAPHICEQ_18 outputlinegraphiceq_18);
	} // End IOutputLineGRAPHICEQ_18.

	/// <summary>
	/// Same members as IOutputLineGRAPHICEQ_18 apart from the class SetValues accepts; every
	/// GRAPHICEQ interface here numbered 18 or higher carries no field beyond ID.
	/// </summary>
	public interface IOutputLineGRAPHICEQ_19
	{
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_19 outputlinegraphiceq_19);
	} // End IOutputLineGRAPHICEQ_19.

	/// <summary>
	/// GRAPHICEQ_2 through GRAPHICEQ_9 add an ACTION byte and a GAIN decimal whose names carry the
	/// number, so no single property name reaches them across all eight interfaces.
	/// </summary>
	public interface IOutputLineGRAPHICEQ_2
	{
		byte GRAPHICEQ_2_ACTION {get; set;}
		/// <summary>
		/// No range is declared for GAIN or ACTION, so any bounds must be enforced by the
		/// implementing class.
		/// </summary>
		decimal GRAPHICEQ_2_GAIN {get; set;}
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_2 outputlinegraphiceq_2);
	} // End IOutputLineGRAPHICEQ_2.

	public interface IOutputLineGRAPHICEQ_20
	{
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_20 outputlinegraphiceq_20);
	} // End IOutputLineGRAPHICEQ_20.

	public interface IOutputLineGRAPHICEQ_21
	{
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_21 outputlinegraphiceq_21);
	} // End IOutputLineGRAPHICEQ_21.

	public interface IOutputLineGRAPHICEQ_22
	{
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_22 outputlinegraphiceq_22);
	} // End IOutputLineGRAPHICEQ_22.

	public interface IOutputLineGRAPHICEQ_23
	{
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_23 outputlinegraphiceq_23);
	} // End IOutputLineGRAPHICEQ_23.

	public interface IOutputLineGRAPHICEQ_24
	{
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_24 outputlinegraphiceq_24);
	} // End IOutputLineGRAPHICEQ_24.

	public interface IOutputLineGRAPHICEQ_25
	{
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_25 outputlinegraphiceq_25);
	} // End IOutputLineGRAPHICEQ_25.

	public interface IOutputLineGRAPHICEQ_26
	{
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_26 outputlinegraphiceq_26);
	} // End IOutputLineGRAPHICEQ_26.

	public interface IOutputLineGRAPHICEQ_27
	{
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_27 outputlinegraphiceq_27);
	} // End IOutputLineGRAPHICEQ_27.

	public interface IOutputLineGRAPHICEQ_28
	{
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_28 outputlinegraphiceq_28);
	} // End IOutputLineGRAPHICEQ_28.

	public interface IOutputLineGRAPHICEQ_29
	{
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_29 outputlinegraphiceq_29);
	} // End IOutputLineGRAPHICEQ_29.

	/// <summary>
	/// The interfaces follow ordinal string order of their names, so _3 sits between _29 and _30
	/// and _2 between _19 and _20; search by name, not by position.
	/// </summary>
	public interface IOutputLineGRAPHICEQ_3
	{
		byte GRAPHICEQ_3_ACTION {get; set;}
		decimal GRAPHICEQ_3_GAIN {get; set;}
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_3 outputlinegraphiceq_3);
	} // End IOutputLineGRAPHICEQ_3.

	public interface IOutputLineGRAPHICEQ_30
	{
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_30 outputlinegraphiceq_30);
	} // End IOutputLineGRAPHICEQ_30.

	public interface IOutputLineGRAPHICEQ_31
	{
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_31 outputlinegraphiceq_31);
	} // End IOutputLineGRAPHICEQ_31.

	public interface IOutputLineGRAPHICEQ_32
	{
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_32 outputlinegraphiceq_32);
	} // End IOutputLineGRAPHICEQ_32.

	/// <summary>
	/// Repeats the ACTION and GAIN pair of _2 and _3 under its own number, as do _5 through _9.
	/// </summary>
	public interface IOutputLineGRAPHICEQ_4
	{
		byte GRAPHICEQ_4_ACTION {get; set;}
		decimal GRAPHICEQ_4_GAIN {get; set;}
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_4 outputlinegraphiceq_4);
	} // End IOutputLineGRAPHICEQ_4.

	public interface IOutputLineGRAPHICEQ_5
	{
		byte GRAPHICEQ_5_ACTION {get; set;}
		decimal GRAPHICEQ_5_GAIN {get; set;}
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_5 outputlinegraphiceq_5);
	} // End IOutputLineGRAPHICEQ_5.

	public interface IOutputLineGRAPHICEQ_6
	{
		byte GRAPHICEQ_6_ACTION {get; set;}
		decimal GRAPHICEQ_6_GAIN {get; set;}
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_6 outputlinegraphiceq_6);
	} // End IOutputLineGRAPHICEQ_6.

	public interface IOutputLineGRAPHICEQ_7
	{
		byte GRAPHICEQ_7_ACTION {get; set;}
		decimal GRAPHICEQ_7_GAIN {get; set;}
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_7 outputlinegraphiceq_7);
	} // End IOutputLineGRAPHICEQ_7.

	public interface IOutputLineGRAPHICEQ_8
	{
		byte GRAPHICEQ_8_ACTION {get; set;}
		decimal GRAPHICEQ_8_GAIN {get; set;}
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_8 outputlinegraphiceq_8);
	} // End IOutputLineGRAPHICEQ_8.

	public interface IOutputLineGRAPHICEQ_9
	{
		byte GRAPHICEQ_9_ACTION {get; set;}
		decimal GRAPHICEQ_9_GAIN {get; set;}
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_9 outputlinegraphiceq_9);
	} // End IOutputLineGRAPHICEQ_9.

	/// <summary>
	/// LEVEL mixes one decimal with three byte fields; MUTE, POLARITY and MICLINE are byte rather
	/// than bool, so the contract admits any value from 0 to 255 for each.
	/// </summary>
	public interface IOutputLineLEVEL
	{
		decimal LEVEL_GAIN {get; set;}
		byte LEVEL_MUTE {get; set;}
		byte LEVEL_POLARITY {get; set;}
		byte LEVEL_MICLINE {get; set;}
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineLEVEL outputlinelevel);
	} // End IOutputLineLEVEL.

	/// <summary>
	/// LIMITER_ENABLE and LIMITER_SOFT_CLIP are likewise byte, so every value from 0 to 255
	/// type-checks; only the threshold is decimal.
	/// </summary>
	public interface IOutputLineLIMITER
	{
		byte LIMITER_ENABLE {get; set;}
		byte LIMITER_SOFT_CLIP {get; set;}
		decimal LIMITER_THRESHOLD {get; set;}
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineLIMITER outputlinelimiter);
	} // End IOutputLineLIMITER.

	/// <summary>
	/// IOutputLineNOM has no field beyond ID, the same shape as the higher-numbered GRAPHICEQ
	/// interfaces.
	/// </summary>
	public interface IOutputLineNOM
	{
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineNOM outputlinenom);
	} // End IOutputLineNOM.

	/// <summary>
	/// This and each later payload interface end with a decimal MSGL and a string MSG declared as
	/// independent properties, so any relation between the two is kept only by implementations.
	/// </summary>
	public interface IRAMP
	{
		decimal RAMP_EPT {get; set;}
		decimal RAMP_EPN {get; set;}
		decimal RAMP_PVG {get; set;}
		decimal RAMP_PVR {get; set;}
		decimal RAMP_MSGL {get; set;}
		string RAMP_MSG {get; set;}
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(CRAMP ramp);
	} // End IRAMP.

	public interface IRAMPCmd
	{
		/// <summary>
		/// The Cmd interfaces have no ID; this property is typed as the class CRAMP, not IRAMP, so
		/// only that class or a subclass can be assigned.
		/// </summary>
		CRAMP RAMP { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		/// <summary>
		/// GetPacketData returns the SPacket directly with no success flag, unlike GetPayloadData,
		/// so a failure to build it cannot be reported through the return value.
		/// </summary>
		SPacket GetPacketData();
		/// <summary>
		/// SetPacketData has no isCopy option, and its bool result is the only failure signal this
		/// contract gives for an incoming packet.
		/// </summary>
		bool SetPacketData(SPacket packet);

		void SetValues(CRAMPCmd rampcmd);
	} // End IRAMPCmd.

	/// <summary>
	/// Same six fields as IRAMP under another prefix, yet neither interface extends the other, so
	/// an instance of one cannot stand in for the other.
	/// </summary>
	public interface IRAMPINFORMATION
	{
		decimal RAMPINFORMATION_EPT {get; set;}
		decimal RAMPINFORMATION_EPN {get; set;}
		decimal RAMPINFORMATION_PVG {get; set;}
		decimal RAMPINFORMATION_PVR {get; set;}
		decimal RAMPINFORMATION_MSGL {get; set;}
		string RAMPINFORMATION_MSG {get; set;}
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(CRAMPINFORMATION rampinformation);
	} // End IRAMPINFORMATION.

	public interface IRAMPINFORMATIONCmd
	{
		CRAMPINFORMATION RAMPINFORMATION { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		SPacket GetPacketData();
		bool SetPacketData(SPacket packet);

		void SetValues(CRAMPINFORMATIONCmd rampinformationcmd);
	} // End IRAMPINFORMATIONCmd.

	/// <summary>
	/// IRESET, ISHUTDOWN, ITELNET, IUPLOAD and IVERSION each start with a decimal BXN before their
	/// other fields.
	/// </summary>
	public interface IRESET
	{
		decimal RESET_BXN {get; set;}
		decimal RESET_MSGL {get; set;}
		string RESET_MSG {get; set;}
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(CRESET reset);
	} // End IRESET.

	public interface IRESETCmd
	{
		CRESET RESET { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		SPacket GetPacketData();
		bool SetPacketData(SPacket packet);

		void SetValues(CRESETCmd resetcmd);
	} // End IRESETCmd.

	/// <summary>
	/// ISHUTDOWN matches IRESET field for field apart from the prefix, but as separate types they
	/// cannot share one handler through a common interface.
	/// </summary>
	public interface ISHUTDOWN
	{
		decimal SHUTDOWN_BXN {get; set;}
		decimal SHUTDOWN_MSGL {get; set;}
		string SHUTDOWN_MSG {get; set;}
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(CSHUTDOWN shutdown);
	} // End ISHUTDOWN.

	public interface ISHUTDOWNCmd
	{
		CSHUTDOWN SHUTDOWN { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		SPacket GetPacketData();
		bool SetPacketData(SPacket packet);

		void SetValues(CSHUTDOWNCmd shutdowncmd);
	} // End ISHUTDOWNCmd.

	/// <summary>
	/// Adds PN and PV decimals between BXN and the message pair, making five fields besides ID.
	/// </summary>
	public interface ITELNET
	{
		decimal TELNET_BXN {get; set;}
		decimal TELNET_PN {get; set;}
		decimal TELNET_PV {get; set;}
		decimal TELNET_MSGL {get; set;}
		string TELNET_MSG {get; set;}
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(CTELNET telnet);
	} // End ITELNET.

	public interface ITELNETCmd
	{
		CTELNET TELNET { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		SPacket GetPacketData();
		bool SetPacketData(SPacket packet);

		void SetValues(CTELNETCmd telnetcmd);
	} // End ITELNETCmd.

	/// <summary>
	/// FT is the one field between BXN and the message pair; like the other decimals here it has no
	/// declared range.
	/// </summary>
	public interface IUPLOAD
	{
		decimal UPLOAD_BXN {get; set;}
		decimal UPLOAD_FT {get; set;}
		decimal UPLOAD_MSGL {get; set;}
		string UPLOAD_MSG {get; set;}
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(CUPLOAD upload);
	} // End IUPLOAD.

	public interface IUPLOADCmd
	{
		CUPLOAD UPLOAD { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		SPacket GetPacketData();
		bool SetPacketData(SPacket packet);

		void SetValues(CUPLOADCmd uploadcmd);
	} // End IUPLOADCmd.

	public interface IVBOXTABLE
	{
		decimal VBOXTABLE_BT {get; set;}
		decimal VBOXTABLE_DID {get; set;}
		decimal VBOXTABLE_BL {get; set;}
		decimal VBOXTABLE_MSGL {get; set;}
		string VBOXTABLE_MSG {get; set;}
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(CVBOXTABLE vboxtable);
	} // End IVBOXTABLE.

	/// <summary>
	/// Each Cmd interface names its property after its payload type, so IVBOXTABLECmd.VBOXTABLE
	/// holds a CVBOXTABLE.
	/// </summary>
	public interface IVBOXTABLECmd
	{
		CVBOXTABLE VBOXTABLE { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		SPacket GetPacketData();
		bool SetPacketData(SPacket packet);

		void SetValues(CVBOXTABLECmd vboxtablecmd);
	} // End IVBOXTABLECmd.

	/// <summary>
	/// Three decimals precede the message pair, the same count as in IVBOXTABLE, under different
	/// names.
	/// </summary>
	public interface IVERSION
	{
		decimal VERSION_BXN {get; set;}
		decimal VERSION_DT {get; set;}
		decimal VERSION_DTN {get; set;}
		decimal VERSION_MSGL {get; set;}
		string VERSION_MSG {get; set;}
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(CVERSION version);
	} // End IVERSION.

	public interface IVERSIONCmd
	{
		CVERSION VERSION { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		SPacket GetPacketData();
		bool SetPacketData(SPacket packet);

		void SetValues(CVERSIONCmd versioncmd);
	} // End IVERSIONCmd.

	/// <summary>
	/// One decimal precedes the message pair, as in IRESET and ISHUTDOWN, but it is DLY rather than
	/// BXN.
	/// </summary>
	public interface IWAIT
	{
		decimal WAIT_DLY {get; set;}
		decimal WAIT_MSGL {get; set;}
		string WAIT_MSG {get; set;}
		uint ID {get; set;}

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(CWAIT wait);
	} // End IWAIT.

	public interface IWAITCmd
	{
		CWAIT WAIT { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		SPacket GetPacketData();
		bool SetPacketData(SPacket packet);

		/// <summary>
		/// As with every Cmd interface here, SetValues takes the concrete command class, so copying
		/// between commands through this contract requires both sides to be that class.
		/// </summary>
		void SetValues(CWAITCmd waitcmd);
	} // End IWAITCmd.
}
