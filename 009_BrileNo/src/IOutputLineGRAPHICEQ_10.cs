/*
 * Contract for output-line GRAPHICEQ_10 with a byte GRAPHICEQ_10_ACTION and a decimal
 * GRAPHICEQ_10_GAIN. It also has ID, validation, defaults, equality, SPayload conversion and
 * SetValues from COutputLineGRAPHICEQ_10.
 */
using System;

namespace BrileNo
{
    public interface IOutputLineGRAPHICEQ_10
    {
        byte GRAPHICEQ_10_ACTION { get; set; }
        decimal GRAPHICEQ_10_GAIN { get; set; }
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(BrileNo.COutputLineGRAPHICEQ_10 outputlinegraphiceq_10);
    }
}
