/*
 * Contract for a Dante level record that declares no data besides its UInt32 ID, along with
 * validity, defaults, equality and SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IDanteLEVEL
    {
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CDanteLEVEL dantelevel);
    }
}
