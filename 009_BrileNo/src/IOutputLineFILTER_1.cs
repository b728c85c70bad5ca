/*
 * Contract for output-line filter 1, with byte FILTER_1_TYPE and FILTER_1_BYPASS, decimal
 * FILTER_1_FCY, FILTER_1_GAIN and FILTER_1_BW, and a string FILTER_1_ALL. It also carries the
 * shared ID, validation, equality and payload members.
 */
using System;

namespace BrileNo
{
    public interface IOutputLineFILTER_1
    {
        byte FILTER_1_TYPE { get; set; }
        decimal FILTER_1_FCY { get; set; }
        decimal FILTER_1_GAIN { get; set; }
        decimal FILTER_1_BW { get; set; }
        byte FILTER_1_BYPASS { get; set; }
        string FILTER_1_ALL { get; set; }
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(BrileNo.COutputLineFILTER_1 outputlinefilter_1);
    }
}
