/*
 * Declares the FILTER_7 microphone block contract: a UInt32 ID, IsValid, SetDefaultValues,
 * equality, C1Packet.SPayload conversion both ways, and SetValues from CMicrophoneFILTER_7.
 */
using System;

namespace BrileNo
{
    public interface IMicrophoneFILTER_7
    {
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(BrileNo.CMicrophoneFILTER_7 microphonefilter_7);
    }
}
