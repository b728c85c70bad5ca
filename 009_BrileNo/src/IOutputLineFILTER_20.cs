/*
 * Contract for COutputLineFILTER_20 that declares no property besides ID. Its other members cover
 * validation, defaults, equality, payload get/set and SetValues.
 */
using System;

namespace BrileNo
{
    public interface IOutputLineFILTER_20
    {
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(BrileNo.COutputLineFILTER_20 outputlinefilter_20);
    }
}
