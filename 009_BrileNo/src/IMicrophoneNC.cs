/*
 * Declares the NC microphone block contract: a UInt32 ID, validity and default handling, equality,
 * payload get and set, and SetValues from CMicrophoneNC.
 */
using System;

namespace BrileNo
{
    public interface IMicrophoneNC
    {
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(BrileNo.CMicrophoneNC microphonenc);
    }
}
