/*
 * Contract for a microphone FILTER_6 block. It declares only a UInt32 ID beyond the common
 * validity, defaults, equality, SPayload get/set and SetValues members.
 */
using System;

namespace BrileNo
{
    public interface IMicrophoneFILTER_6
    {
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(BrileNo.CMicrophoneFILTER_6 microphonefilter_6);
    }
}
