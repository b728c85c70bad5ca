/*
 * Contract for output-line filter 4, with byte FILTER_4_TYPE and FILTER_4_BYPASS, decimal
 * FILTER_4_FCY, FILTER_4_GAIN and FILTER_4_BW, and a string FILTER_4_ALL. It also carries the
 * shared ID, validation, equality and payload members.
 */
using System;

namespace BrileNo
{
    public interface IOutputLineFILTER_4
    {
        byte FILTER_4_TYPE { get; set; }
        decimal FILTER_4_FCY { get; set; }
        decimal FILTER_4_GAIN { get; set; }
        decimal FILTER_4_BW { get; set; }
        byte FILTER_4_BYPASS { get; set; }
        string FILTER_4_ALL { get; set; }
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(BrileNo.COutputLineFILTER_4 outputlinefilter_4);
    }
}
