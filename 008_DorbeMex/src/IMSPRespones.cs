/*
 * Declares contracts for the objects carried by each command: VERSION, WAIT, RESET, SHUTDOWN,
 * UPLOAD, VBOXTABLE, RAMP and RAMPINFORMATION. Each lists its table fields, all floats except a
 * final string, beside the same ID, validity, defaults, equality, SPayload conversion and
 * SetValues members used by the output-line contracts. The command wrappers in IMSPCommands expose
 * the matching concrete classes as properties. Every one of these contracts ends with a MSGL float
 * followed by a MSG string, and nothing in the declarations ties the two together.
 */
using static RmrProtocol.C1Packet;

namespace DorbeMex
{
	// VERSION command - response
	public interface IVERSION
	{
		float VERSION_BXN { get; set; }             // Table 6
		float VERSION_DT { get; set; }              // Table 6
		float VERSION_DTN { get; set; }             // Table 6
		float VERSION_MSGL { get; set; }            // Table 6
		/// <summary>
		/// This string is the only reference-typed field here; it can hold null, while the float
		/// fields always hold some number, so null has to be considered wherever validity or
		/// defaults are decided.
		/// </summary>
		string VERSION_MSG { get; set; }            // Table 6

		uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
	    /// <summary>
	    /// Same out-and-bool pattern as the output-line contracts: payload is always assigned, and
	    /// the bool says whether to trust it.
	    /// </summary>
	    bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(CVERSION version);
	}

	// WAIT command - response
	public interface IWAIT
    {
	    /// <summary>
	    /// Unlike the other contracts here, WAIT has no BXN field; its first field is DLY.
	    /// </summary>
	    float WAIT_DLY { get; set; }             // Table 6
	    float WAIT_MSGL { get; set; }            // Table 6
	    string WAIT_MSG { get; set; }            // Table 6

	    uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(CWAIT wait);
	}

	// RESET command - response
	public interface IRESET
    {
	    /// <summary>
	    /// RESET and SHUTDOWN declare identical fields, BXN, MSGL and MSG, differing only in
	    /// prefix, yet they share no base interface, so each must be changed on its own.
	    /// </summary>
	    float RESET_BXN { get; set; }             // Table 6
	    float RESET_MSGL { get; set; }            // Table 6
	    string RESET_MSG { get; set; }            // Table 6

	    uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(CRESET reset);
	}

	// SHUTDOWN command - response
	public interface ISHUTDOWN
    {
	    float SHUTDOWN_BXN { get; set; }             // Table 6
	    float SHUTDOWN_MSGL { get; set; }            // Table 6
	    string SHUTDOWN_MSG { get; set; }            // Table 6

	    uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(CSHUTDOWN shutdown);
	}

	// UPLOAD command - response
	public interface IUPLOAD
    {
	    /// <summary>
	    /// UPLOAD matches RESET and SHUTDOWN but inserts UPLOAD_FT between BXN and MSGL.
	    /// </summary>
	    float UPLOAD_BXN { get; set; }             // Table 6
	    float UPLOAD_FT { get; set; }              // Table 6
	    float UPLOAD_MSGL { get; set; }            // Table 6
	    string UPLOAD_MSG { get; set; }            // Table 6

	    uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(CUPLOAD upload);
	}

	// VBOXTABLE command - response
	public interface IVBOXTABLE
    {
	    /// <summary>
	    /// VBOXTABLE has three leading floats, BT, DID and BL, before the shared MSGL and MSG pair.
	    /// </summary>
	    float VBOXTABLE_BT { get; set; }             // Table 7
	    float VBOXTABLE_DID { get; set; }            // Table 7
	    float VBOXTABLE_BL { get; set; }             // Table 7
	    float VBOXTABLE_MSGL { get; set; }           // Table 7
	    string VBOXTABLE_MSG { get; set; }           // Table 7

	    uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(CVBOXTABLE vboxtable);
	}

	// RAMP command - response
	public interface IRAMP
    {
	    float RAMP_EPT { get; set; }             // Table 7
	    float RAMP_EPN { get; set; }             // Table 7
	    float RAMP_PVG { get; set; }             // Table 7
	    float RAMP_PVR { get; set; }             // Table 7
	    float RAMP_MSGL { get; set; }            // Table 7
	    string RAMP_MSG { get; set; }            // Table 7

	    uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(CRAMP ramp);
	}

	// RAMPINFORMATION command - response
	public interface IRAMPINFORMATION
    {
	    /// <summary>
	    /// Repeats RAMP's six fields name for name apart from the prefix, yet SetValues takes a
	    /// CRAMPINFORMATION, so a RAMP object cannot be copied into one through this contract.
	    /// </summary>
	    float RAMPINFORMATION_EPT { get; set; }             // Table 7a
	    float RAMPINFORMATION_EPN { get; set; }             // Table 7a
	    float RAMPINFORMATION_PVG { get; set; }             // Table 7a
	    float RAMPINFORMATION_PVR { get; set; }             // Table 7a
	    float RAMPINFORMATION_MSGL { get; set; }            // Table 7a
	    string RAMPINFORMATION_MSG { get; set; }            // Table 7a

	    uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(CRAMPINFORMATION rampinformation);
	}
}
