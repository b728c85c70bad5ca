/*
 * GRAPHICEQ_11 output-line contract that declares no property besides a UInt32 ID. Its other
 * members cover validation, defaults, equality, payload get/set and SetValues.
 */
using System;

namespace BrileNo
{
    public interface IOutputLineGRAPHICEQ_11
    {
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(BrileNo.COutputLineGRAPHICEQ_11 outputlinegraphiceq_11);
    }
}
