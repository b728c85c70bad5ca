/*
 * Defines the aggregate contract for an output line, which exposes its own UInt32 ID and one
 * settable property per processing block. Each block property is typed as a concrete BrileNo class
 * rather than its interface, so code using this interface depends on those classes directly. The
 * blocks are one level block, one NOM block, 32 numbered filters, 32 numbered GRAPHICEQ blocks, a
 * limiter, a delay and a compressor. The method set matches the single-block interfaces: validity,
 * defaults, equality, payload conversion through C1Packet.SPayload, and SetValues from another
 * COutputLine.
 */
using System;

namespace BrileNo
{
    public interface IOutputLine
    {
        /// <summary>
        /// Identifier of the line as a whole, declared as UInt32 like the ID in each block
        /// interface in this document.
        /// </summary>
        UInt32 ID { get; set; }
        /// <summary>
        /// Every block property has a public setter, so a caller can replace a whole block object;
        /// whether null is accepted is left to the implementing class.
        /// </summary>
        BrileNo.COutputLineLEVEL OutputLineLEVEL { get; set; }
        BrileNo.COutputLineNOM OutputLineNOM { get; set; }
        /// <summary>
        /// FILTER_1 through FILTER_32 are 32 separately named properties rather than a collection.
        /// Code that walks them must name each one, and adding a filter means a new property here
        /// and in every implementer.
        /// </summary>
        BrileNo.COutputLineFILTER_1 OutputLineFILTER_1 { get; set; }
        BrileNo.COutputLineFILTER_2 OutputLineFILTER_2 { get; set; }
        BrileNo.COutputLineFILTER_3 OutputLineFILTER_3 { get; set; }
        BrileNo.COutputLineFILTER_4 OutputLineFILTER_4 { get; set; }
        BrileNo.COutputLineFILTER_5 OutputLineFILTER_5 { get; set; }
        BrileNo.COutputLineFILTER_6 OutputLineFILTER_6 { get; set; }
        BrileNo.COutputLineFILTER_7 OutputLineFILTER_7 { get; set; }
        BrileNo.COutputLineFILTER_8 OutputLineFILTER_8 { get; set; }
        BrileNo.COutputLineFILTER_9 OutputLineFILTER_9 { get; set; }
        BrileNo.COutputLineFILTER_10 OutputLineFILTER_10 { get; set; }
        BrileNo.COutputLineFILTER_11 OutputLineFILTER_11 { get; set; }
        BrileNo.COutputLineFILTER_12 OutputLineFILTER_12 { get; set; }
        BrileNo.COutputLineFILTER_13 OutputLineFILTER_13 { get; set; }
        BrileNo.COutputLineFILTER_14 OutputLineFILTER_14 { get; set; }
        BrileNo.COutputLineFILTER_15 OutputLineFILTER_15 { get; set; }
        BrileNo.COutputLineFILTER_16 OutputLineFILTER_16 { get; set; }
        BrileNo.COutputLineFILTER_17 OutputLineFILTER_17 { get; set; }
        BrileNo.COutputLineFILTER_18 OutputLineFILTER_18 { get; set; }
        BrileNo.COutputLineFILTER_19 OutputLineFILTER_19 { get; set; }
        BrileNo.COutputLineFILTER_20 OutputLineFILTER_20 { get; set; }
        BrileNo.COutputLineFILTER_21 OutputLineFILTER_21 { get; set; }
        BrileNo.COutputLineFILTER_22 OutputLineFILTER_22 { get; set; }
        BrileNo.COutputLineFILTER_23 OutputLineFILTER_23 { get; set; }
        BrileNo.COutputLineFILTER_24 OutputLineFILTER_24 { get; set; }
        BrileNo.COutputLineFILTER_25 OutputLineFILTER_25 { get; set; }
        BrileNo.COutputLineFILTER_26 OutputLineFILTER_26 { get; set; }
        BrileNo.COutputLineFILTER_27 OutputLineFILTER_27 { get; set; }
        BrileNo.COutputLineFILTER_28 OutputLineFILTER_28 { get; set; }
        BrileNo.COutputLineFILTER_29 OutputLineFILTER_29 { get; set; }
        BrileNo.COutputLineFILTER_30 OutputLineFILTER_30 { get; set; }
        BrileNo.COutputLineFILTER_31 OutputLineFILTER_31 { get; set; }
        BrileNo.COutputLineFILTER_32 OutputLineFILTER_32 { get; set; }
        /// <summary>
        /// GRAPHICEQ_1 through GRAPHICEQ_32 follow the same pattern: 32 named properties, each
        /// typed by its own COutputLineGRAPHICEQ_n class.
        /// </summary>
        BrileNo.COutputLineGRAPHICEQ_1 OutputLineGRAPHICEQ_1 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_2 OutputLineGRAPHICEQ_2 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_3 OutputLineGRAPHICEQ_3 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_4 OutputLineGRAPHICEQ_4 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_5 OutputLineGRAPHICEQ_5 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_6 OutputLineGRAPHICEQ_6 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_7 OutputLineGRAPHICEQ_7 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_8 OutputLineGRAPHICEQ_8 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_9 OutputLineGRAPHICEQ_9 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_10 OutputLineGRAPHICEQ_10 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_11 OutputLineGRAPHICEQ_11 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_12 OutputLineGRAPHICEQ_12 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_13 OutputLineGRAPHICEQ_13 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_14 OutputLineGRAPHICEQ_14 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_15 OutputLineGRAPHICEQ_15 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_16 OutputLineGRAPHICEQ_16 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_17 OutputLineGRAPHICEQ_17 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_18 OutputLineGRAPHICEQ_18 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_19 OutputLineGRAPHICEQ_19 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_20 OutputLineGRAPHICEQ_20 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_21 OutputLineGRAPHICEQ_21 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_22 OutputLineGRAPHICEQ_22 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_23 OutputLineGRAPHICEQ_23 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_24 OutputLineGRAPHICEQ_24 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_25 OutputLineGRAPHICEQ_25 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_26 OutputLineGRAPHICEQ_26 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_27 OutputLineGRAPHICEQ_27 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_28 OutputLineGRAPHICEQ_28 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_29 OutputLineGRAPHICEQ_29 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_30 OutputLineGRAPHICEQ_30 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_31 OutputLineGRAPHICEQ_31 { get; set; }
        BrileNo.COutputLineGRAPHICEQ_32 OutputLineGRAPHICEQ_32 { get; set; }
        /// <summary>
        /// The last three blocks are single instances: one limiter, one delay and one compressor
        /// per line.
        /// </summary>
        BrileNo.COutputLineLIMITER OutputLineLIMITER { get; set; }
        BrileNo.COutputLineDELAY OutputLineDELAY { get; set; }
        BrileNo.COutputLineCOMPRESSOR OutputLineCOMPRESSOR { get; set; }
        /// <summary>
        /// IsValid and SetDefaultValues are declared on the line as a whole; the interface does not
        /// say whether they reach into the nested blocks.
        /// </summary>
        bool IsValid();
        void SetDefaultValues();
        /// <summary>
        /// Equals and GetHashCode are already members of object. Redeclaring them puts the pair in
        /// the interface's visible contract, and an implementer's overrides of the object versions
        /// satisfy it.
        /// </summary>
        bool Equals(object other);
        int GetHashCode();
        /// <summary>
        /// Reports success as a bool and hands the result back through the out parameter, so
        /// callers should check the return value before using payload.
        /// </summary>
        bool GetPayloadData(out C1Packet.SPayload payload);
        /// <summary>
        /// isCopy defaults to false, so callers that omit it get whatever non-copy behaviour the
        /// implementation chooses.
        /// </summary>
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        /// <summary>
        /// Takes the concrete COutputLine rather than IOutputLine, so values can only be copied
        /// from that class, not from another implementer of this interface.
        /// </summary>
        void SetValues(BrileNo.COutputLine outputline);
    }
}
