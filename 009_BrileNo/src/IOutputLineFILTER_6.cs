/*
 * Declares the FILTER_6 output-line members: ID, IsValid, SetDefaultValues, Equals and
 * GetHashCode, payload get/set, and SetValues from COutputLineFILTER_6.
 */
using System;

namespace BrileNo
{
    public interface IOutputLineFILTER_6
    {
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(BrileNo.COutputLineFILTER_6 outputlinefilter_6);
    }
}
