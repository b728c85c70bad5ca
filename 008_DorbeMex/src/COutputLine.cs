/*
 * Declares one contract per output-line command: LEVEL, NOM, LIMITER, graphic EQ bands 0 to 9, and
 * bands 30 to 32. Every contract pairs its command-specific fields with an ID, a validity check,
 * defaults, equality, conversion to and from an SPayload, and a SetValues that copies from the
 * matching concrete class. The using static directive brings the types nested in C1Packet, such as
 * SPayload, into scope without qualification. Each interface names its own concrete class in
 * SetValues, so an interface and its class must be changed together.
 */
using static RmrProtocol.C1Packet;

namespace DorbeMex
{
	// LEVEL command
	public interface IOutputLineLEVEL
    {
	    /// <summary>
	    /// Gain is the one floating-point field in this contract, while mute, polarity and micline
	    /// are single bytes, so any value written to those three must fit 0 to 255.
	    /// </summary>
	    float LEVEL_GAIN { get; set; }             // Table 4
	    byte  LEVEL_MUTE { get; set; }             // Tale 4
	    byte  LEVEL_POLARITY { get; set; }         // Table 4
	    byte  LEVEL_MICLINE { get; set; }          // Table 4

	    /// <summary>
	    /// ID sits beside the table fields rather than among them; whether Equals and the payload
	    /// methods take it into account is left to each implementing class.
	    /// </summary>
	    uint ID { get; set; }
		/// <summary>
		/// Validity is reported as a bool rather than by throwing, so the caller decides what to do
		/// with an invalid instance.
		/// </summary>
		bool IsValid();

		/// <summary>
		/// Returns nothing, so resetting to defaults works by changing the instance in place.
		/// </summary>
		void SetDefaultValues();
		/// <summary>
		/// The public Equals and GetHashCode inherited from object already satisfy these two
		/// declarations, so a class compiles without overriding them; value comparison holds only
		/// where the class overrides both together.
		/// </summary>
		bool Equals(object other);
		int GetHashCode();
		/// <summary>
		/// Success comes back as the bool and the payload through the out parameter; C# requires an
		/// out argument to be assigned on every return path, so payload is set even when false is
		/// returned, and callers should test the result before using it.
		/// </summary>
		bool GetPayloadData(out SPayload payload);
		/// <summary>
		/// isCopy is optional and defaults to false; C# fills an omitted optional argument from the
		/// declaration visible at the call site, so a call made through this interface gets this
		/// default even if the class declares a different one.
		/// </summary>
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		/// <summary>
		/// The parameter is the concrete COutputLineLEVEL, not this interface, so a caller holding
		/// only IOutputLineLEVEL cannot pass it as the source.
		/// </summary>
		void SetValues(COutputLineLEVEL outputlinelevel);
	}

	// NOM command
	public interface IOutputLineNOM
    {
        /// <summary>
        /// NOM declares no fields beyond ID, only the shared set of methods, and LIMITER below has
        /// the same shape.
        /// </summary>
        uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
        bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineNOM outputlinenom);
	}

	// LIMITER command
	public interface IOutputLineLIMITER
    {
        uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineLIMITER outputlinelimiter);
	}

	// GRAPHICEQ_0 command
	public interface IOutputLineGRAPHICEQ_0
	{
		/// <summary>
		/// GRAPHICEQ_0 through GRAPHICEQ_9 are ten copies of one shape, an ACTION byte plus a GAIN
		/// float, with the band number in every member name; a change to one band's contract has to
		/// be repeated in all ten.
		/// </summary>
		byte GRAPHICEQ_0_ACTION { get; set; }             // Table 4 triggers flush, load and bypass
		float GRAPHICEQ_0_GAIN { get; set; }              // Table 4 gain value.

		uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		/// <summary>
		/// Each band's SetValues accepts only its own concrete class, so values cannot be copied
		/// from one band to another through these interfaces.
		/// </summary>
		void SetValues(COutputLineGRAPHICEQ_0 outputlinegraphiceq_0);
	}

	// GRAPHICEQ_1 command
	public interface IOutputLineGRAPHICEQ_1
	{
		byte GRAPHICEQ_1_ACTION { get; set; }             // Table 4 triggers flush, load and bypass
		float GRAPHICEQ_1_GAIN { get; set; }              // Table 4 gain value.

		uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_1 outputlinegraphiceq_1);
	}

	// GRAPHICEQ_2 command
	public interface IOutputLineGRAPHICEQ_2
	{
		byte GRAPHICEQ_2_ACTION { get; set; }             // Table 4 triggers flush, load and bypass
		float GRAPHICEQ_2_GAIN { get; set; }              // Table 4 gain value.

		uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_2 outputlinegraphiceq_2);
	}

  	// GRAPHICEQ_3 command
  	public interface IOutputLineGRAPHICEQ_3
    {
	    byte GRAPHICEQ_3_ACTION { get; set; }             // Table 4 triggers flush, load and bypass
	    float GRAPHICEQ_3_GAIN { get; set; }              // Table 4 gain value.

	    uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_3 outputlinegraphiceq_3);
	}

	// GRAPHICEQ_4 command
	public interface IOutputLineGRAPHICEQ_4
    {
	    byte GRAPHICEQ_4_ACTION { get; set; }             // Table 4 triggers flush, load and bypass
	    float GRAPHICEQ_4_GAIN { get; set; }              // Table 4 gain value.

	    uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_4 outputlinegraphiceq_4);
	}

	// GRAPHICEQ_5 command
	public interface IOutputLineGRAPHICEQ_5
    {
	    byte GRAPHICEQ_5_ACTION { get; set; }             // Table 4 triggers flush, load and bypass
	    float GRAPHICEQ_5_GAIN { get; set; }              // Table 4 gain value.

	    uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_5 outputlinegraphiceq_5);
	}

	// GRAPHICEQ_6 command
	public interface IOutputLineGRAPHICEQ_6
    {
	    byte GRAPHICEQ_6_ACTION { get; set; }             // Table 4 triggers flush, load and bypass
	    float GRAPHICEQ_6_GAIN { get; set; }              // Table 4 gain value.

	    uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_6 outputlinegraphiceq_6);
	}

	// GRAPHICEQ_7 command
	public interface IOutputLineGRAPHICEQ_7
    {
	    byte GRAPHICEQ_7_ACTION { get; set; }             // Table 4 triggers flush, load and bypass
	    float GRAPHICEQ_7_GAIN { get; set; }              // Table 4 gain value.

	    uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_7 outputlinegraphiceq_7);
	}

	// GRAPHICEQ_8 command
	public interface IOutputLineGRAPHICEQ_8
    {
	    byte GRAPHICEQ_8_ACTION { get; set; }             // Table 4 triggers flush, load and bypass
	    float GRAPHICEQ_8_GAIN { get; set; }              // Table 4 gain value.

	    uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_8 outputlinegraphiceq_8);
	}

	// GRAPHICEQ_9 command
	public interface IOutputLineGRAPHICEQ_9
    {
	    byte GRAPHICEQ_9_ACTION { get; set; }             // Table 4 triggers flush, load and bypass
	    float GRAPHICEQ_9_GAIN { get; set; }              // Table 4 gain value.

	    uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_9 outputlinegraphiceq_9);
	}

	// GRAPHICEQ_30 command
	public interface IOutputLineGRAPHICEQ_30
    {
	    /// <summary>
	    /// Bands 30 to 32 drop ACTION and GAIN and keep only ID plus the shared methods, unlike
	    /// bands 0 to 9.
	    /// </summary>
	    uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_30 outputlinegraphiceq_30);
	}

	// GRAPHICEQ_31 command
	public interface IOutputLineGRAPHICEQ_31
    {
	    uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_31 outputlinegraphiceq_31);
	}

	// GRAPHICEQ_32 command
	public interface IOutputLineGRAPHICEQ_32
    {
	    uint ID { get; set; }
		bool IsValid();

		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false);

		void SetValues(COutputLineGRAPHICEQ_32 outputlinegraphiceq_32);
	}
}
