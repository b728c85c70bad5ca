/*
 * Declares the FILTER_26 output-line contract: a UInt32 ID, IsValid, SetDefaultValues, equality,
 * SPayload conversion both ways, and SetValues from COutputLineFILTER_26.
 */
using System;

namespace BrileNo
{
    public interface IOutputLineFILTER_26
    {
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(BrileNo.COutputLineFILTER_26 outputlinefilter_26);
    }
}
