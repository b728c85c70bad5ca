/*
 * Contract for output-line GRAPHICEQ_1 with a byte GRAPHICEQ_1_ACTION and a decimal
 * GRAPHICEQ_1_GAIN. It also has ID, validation, defaults, equality, SPayload conversion and
 * SetValues from COutputLineGRAPHICEQ_1.
 */
using System;

namespace BrileNo
{
    public interface IOutputLineGRAPHICEQ_1
    {
        byte GRAPHICEQ_1_ACTION { get; set; }
        decimal GRAPHICEQ_1_GAIN { get; set; }
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(BrileNo.COutputLineGRAPHICEQ_1 outputlinegraphiceq_1);
    }
}
