/*
 * Describes one output line as an ID, a LEVEL part, a NOM part, 32 numbered FILTER parts, 32
 * numbered GRAPHICEQ parts, and LIMITER, DELAY and COMPRESSOR parts. Each part is held through a
 * read-write property typed to a concrete class rather than to an interface. Beside these parts,
 * the interface repeats the member set that the FILTER, GRAPHICEQ, DELAY and COMPRESSOR interfaces
 * also declare: a validity check, a reset to defaults, equality, payload read and write through
 * C1Packet.SPayload, and SetValues from another instance of the same concrete type.
 */
namespace DorbeMex
{
    public interface IOutputLine
    {
		/// <summary>
		/// Unsigned 32-bit identifier; the interface sets no range or uniqueness rule on it, so any
		/// such rule lives in the implementing class.
		/// </summary>
		uint ID { get; set; }
		COutputLineLEVEL OutputLineLEVEL { get; set; }

		COutputLineNOM OutputLineNOM { get; set; }

		/// <summary>
		/// FILTER_1 through FILTER_32 are 32 separate properties, not an array, so code that visits
		/// every filter must name each one. Adding a slot here forces every implementing class to
		/// add the matching property.
		/// </summary>
		COutputLineFILTER_1 OutputLineFILTER_1 { get; set; }

		COutputLineFILTER_2 OutputLineFILTER_2 { get; set; }

		COutputLineFILTER_3 OutputLineFILTER_3 { get; set; }

		COutputLineFILTER_4 OutputLineFILTER_4 { get; set; }

		COutputLineFILTER_5 OutputLineFILTER_5 { get; set; }

		COutputLineFILTER_6 OutputLineFILTER_6 { get; set; }

		COutputLineFILTER_7 OutputLineFILTER_7 { get; set; }

		COutputLineFILTER_8 OutputLineFILTER_8 { get; set; }

		COutputLineFILTER_9 OutputLineFILTER_9 { get; set; }

		COutputLineFILTER_10 OutputLineFILTER_10 { get; set; }

		COutputLineFILTER_11 OutputLineFILTER_11 { get; set; }

		COutputLineFILTER_12 OutputLineFILTER_12 { get; set; }

		COutputLineFILTER_13 OutputLineFILTER_13 { get; set; }

		COutputLineFILTER_14 OutputLineFILTER_14 { get; set; }

		COutputLineFILTER_15 OutputLineFILTER_15 { get; set; }

		COutputLineFILTER_16 OutputLineFILTER_16 { get; set; }

		COutputLineFILTER_17 OutputLineFILTER_17 { get; set; }

		COutputLineFILTER_18 OutputLineFILTER_18 { get; set; }

		COutputLineFILTER_19 OutputLineFILTER_19 { get; set; }

		COutputLineFILTER_20 OutputLineFILTER_20 { get; set; }

		COutputLineFILTER_21 OutputLineFILTER_21 { get; set; }

		COutputLineFILTER_22 OutputLineFILTER_22 { get; set; }

		COutputLineFILTER_23 OutputLineFILTER_23 { get; set; }

		COutputLineFILTER_24 OutputLineFILTER_24 { get; set; }

		COutputLineFILTER_25 OutputLineFILTER_25 { get; set; }

		COutputLineFILTER_26 OutputLineFILTER_26 { get; set; }

		COutputLineFILTER_27 OutputLineFILTER_27 { get; set; }

		COutputLineFILTER_28 OutputLineFILTER_28 { get; set; }

		COutputLineFILTER_29 OutputLineFILTER_29 { get; set; }

		COutputLineFILTER_30 OutputLineFILTER_30 { get; set; }

		COutputLineFILTER_31 OutputLineFILTER_31 { get; set; }

		COutputLineFILTER_32 OutputLineFILTER_32 { get; set; }

		/// <summary>
		/// The 32 GRAPHICEQ properties follow the same one-property-per-slot pattern as the
		/// filters, numbered independently from 1 to 32.
		/// </summary>
		COutputLineGRAPHICEQ_1 OutputLineGRAPHICEQ_1 { get; set; }

		COutputLineGRAPHICEQ_2 OutputLineGRAPHICEQ_2 { get; set; }

		COutputLineGRAPHICEQ_3 OutputLineGRAPHICEQ_3 { get; set; }

		COutputLineGRAPHICEQ_4 OutputLineGRAPHICEQ_4 { get; set; }

		COutputLineGRAPHICEQ_5 OutputLineGRAPHICEQ_5 { get; set; }

		COutputLineGRAPHICEQ_6 OutputLineGRAPHICEQ_6 { get; set; }

		COutputLineGRAPHICEQ_7 OutputLineGRAPHICEQ_7 { get; set; }

		COutputLineGRAPHICEQ_8 OutputLineGRAPHICEQ_8 { get; set; }

		COutputLineGRAPHICEQ_9 OutputLineGRAPHICEQ_9 { get; set; }

		COutputLineGRAPHICEQ_10 OutputLineGRAPHICEQ_10 { get; set; }

		COutputLineGRAPHICEQ_11 OutputLineGRAPHICEQ_11 { get; set; }

		COutputLineGRAPHICEQ_12 OutputLineGRAPHICEQ_12 { get; set; }

		COutputLineGRAPHICEQ_13 OutputLineGRAPHICEQ_13 { get; set; }

		COutputLineGRAPHICEQ_14 OutputLineGRAPHICEQ_14 { get; set; }

		COutputLineGRAPHICEQ_15 OutputLineGRAPHICEQ_15 { get; set; }

		COutputLineGRAPHICEQ_16 OutputLineGRAPHICEQ_16 { get; set; }

		COutputLineGRAPHICEQ_17 OutputLineGRAPHICEQ_17 { get; set; }

		COutputLineGRAPHICEQ_18 OutputLineGRAPHICEQ_18 { get; set; }

		COutputLineGRAPHICEQ_19 OutputLineGRAPHICEQ_19 { get; set; }

		COutputLineGRAPHICEQ_20 OutputLineGRAPHICEQ_20 { get; set; }

		COutputLineGRAPHICEQ_21 OutputLineGRAPHICEQ_21 { get; set; }

		COutputLineGRAPHICEQ_22 OutputLineGRAPHICEQ_22 { get; set; }

		COutputLineGRAPHICEQ_23 OutputLineGRAPHICEQ_23 { get; set; }

		COutputLineGRAPHICEQ_24 OutputLineGRAPHICEQ_24 { get; set; }

		COutputLineGRAPHICEQ_25 OutputLineGRAPHICEQ_25 { get; set; }

		COutputLineGRAPHICEQ_26 OutputLineGRAPHICEQ_26 { get; set; }

		COutputLineGRAPHICEQ_27 OutputLineGRAPHICEQ_27 { get; set; }

		COutputLineGRAPHICEQ_28 OutputLineGRAPHICEQ_28 { get; set; }

		COutputLineGRAPHICEQ_29 OutputLineGRAPHICEQ_29 { get; set; }

		COutputLineGRAPHICEQ_30 OutputLineGRAPHICEQ_30 { get; set; }

		COutputLineGRAPHICEQ_31 OutputLineGRAPHICEQ_31 { get; set; }

		COutputLineGRAPHICEQ_32 OutputLineGRAPHICEQ_32 { get; set; }

		COutputLineLIMITER OutputLineLIMITER { get; set; }

		COutputLineDELAY OutputLineDELAY { get; set; }

		COutputLineCOMPRESSOR OutputLineCOMPRESSOR { get; set; }

		/// <summary>
		/// These methods take no parameters and state no rules, so what counts as valid and which
		/// defaults apply are decided only by the implementing class.
		/// </summary>
		bool IsValid();
        void SetDefaultValues();

	    /// <summary>
	    /// Equals(object) and GetHashCode() match the signatures inherited from object, so any
	    /// class satisfies them without overriding. Declaring them here does not force value
	    /// equality, and the two should be overridden together if either is.
	    /// </summary>
	    bool Equals( object other );
	    int GetHashCode();
	    /// <summary>
	    /// As an out parameter, payload must be assigned by the implementation on every normal
	    /// return path, including when it returns false.
	    /// </summary>
	    bool GetPayloadData( out C1Packet.SPayload payload );
	    /// <summary>
	    /// The isCopy default of false is bound at the call site from the static type, so calls
	    /// made through this interface pass false even if an implementing class declares a
	    /// different default.
	    /// </summary>
	    bool SetPayloadData( C1Packet.SPayload payload , bool isCopy = false);
		/// <summary>
		/// SetValues takes the concrete COutputLine class rather than IOutputLine, so a caller
		/// holding only an interface reference needs a cast to pass it.
		/// </summary>
		void SetValues( COutputLine outputline );
	}
}
