/*
 * Contract for output-line FILTER_32, exposing only an ID plus validity, default reset, equality,
 * payload get and set, and copying from COutputLineFILTER_32.
 */
using System;

namespace BrileNo
{
    public interface IOutputLineFILTER_32
    {
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(BrileNo.COutputLineFILTER_32 outputlinefilter_32);
    }
}
