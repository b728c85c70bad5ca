/*
 * Contract for output-line filter 3, with byte FILTER_3_TYPE and FILTER_3_BYPASS, decimal
 * FILTER_3_FCY, FILTER_3_GAIN and FILTER_3_BW, and a string FILTER_3_ALL. It also carries the
 * shared ID, validation, equality and payload members.
 */
using System;

namespace BrileNo
{
    public interface IOutputLineFILTER_3
    {
        byte FILTER_3_TYPE { get; set; }
        decimal FILTER_3_FCY { get; set; }
        decimal FILTER_3_GAIN { get; set; }
        decimal FILTER_3_BW { get; set; }
        byte FILTER_3_BYPASS { get; set; }
        string FILTER_3_ALL { get; set; }
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(BrileNo.COutputLineFILTER_3 outputlinefilter_3);
    }
}
