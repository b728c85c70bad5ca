/*
 * Contract for an ADVCMDTU record that holds only a UInt32 ID, with a validity test, default
 * reset, equality, hashing and conversion to and from C1Packet.SPayload.
 */
using System;

namespace DorbeMex
{
    public interface IADVCMDTU
    {
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CADVCMDTU advcmdtu);
    }
}
