/*
 * Contract for output-line GRAPHICEQ_13, exposing only an ID plus validity, default reset,
 * equality, payload conversion both ways, and copying from COutputLineGRAPHICEQ_13.
 */
using System;

namespace BrileNo
{
    public interface IOutputLineGRAPHICEQ_13
    {
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(BrileNo.COutputLineGRAPHICEQ_13 outputlinegraphiceq_13);
    }
}
