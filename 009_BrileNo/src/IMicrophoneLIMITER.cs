/*
 * Contract for a microphone limiter block with a byte LIMITER_ENABLE setting. It also declares the
 * shared ID, validation, defaults, equality, SPayload conversion and SetValues members.
 */
using System;

namespace BrileNo
{
    public interface IMicrophoneLIMITER
    {
        byte LIMITER_ENABLE { get; set; }
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(BrileNo.CMicrophoneLIMITER microphonelimiter);
    }
}
