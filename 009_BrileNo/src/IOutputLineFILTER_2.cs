/*
 * Contract for output-line filter 2, with byte FILTER_2_TYPE and FILTER_2_BYPASS, decimal
 * FILTER_2_FCY, FILTER_2_GAIN and FILTER_2_BW, and a string FILTER_2_ALL. It also carries the
 * shared ID, validation, equality and payload members.
 */
using System;

namespace BrileNo
{
    public interface IOutputLineFILTER_2
    {
        byte FILTER_2_TYPE { get; set; }
        decimal FILTER_2_FCY { get; set; }
        decimal FILTER_2_GAIN { get; set; }
        decimal FILTER_2_BW { get; set; }
        byte FILTER_2_BYPASS { get; set; }
        string FILTER_2_ALL { get; set; }
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(BrileNo.COutputLineFILTER_2 outputlinefilter_2);
    }
}
