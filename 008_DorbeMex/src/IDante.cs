/*
 * Contract for a Dante record holding a UInt32 ID and one settable CDanteLEVEL sub-object, with
 * validity, defaults, equality and conversion with C1Packet.SPayload.
 */
using System;

namespace DorbeMex
{
    public interface IDante
    {
        UInt32 ID { get; set; }
        DorbeMex.CDanteLEVEL DanteLEVEL { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CDante dante);
    }
}
