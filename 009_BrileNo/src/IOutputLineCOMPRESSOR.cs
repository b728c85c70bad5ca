/*
 * Contract for an output-line compressor with byte COMPRESSOR_ENABLE and COMPRESSOR_GROUP settings
 * and five decimal parameters: post gain, threshold, attack, ratio and release. It also has the
 * common ID, validation, defaults, equality and payload members. SetValues copies from the
 * concrete COutputLineCOMPRESSOR, not from the interface.
 */
using System;

namespace BrileNo
{
    public interface IOutputLineCOMPRESSOR
    {
        byte COMPRESSOR_ENABLE { get; set; }
        byte COMPRESSOR_GROUP { get; set; }
        decimal COMPRESSOR_POST_GAIN { get; set; }
        decimal COMPRESSOR_THRESHOLD { get; set; }
        decimal COMPRESSOR_ATTACK { get; set; }
        decimal COMPRESSOR_RATIO { get; set; }
        decimal COMPRESSOR_RELEASE { get; set; }
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(BrileNo.COutputLineCOMPRESSOR outputlinecompressor);
    }
}
