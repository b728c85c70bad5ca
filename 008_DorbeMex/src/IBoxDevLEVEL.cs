/*
 * Contract for the level part of a BoxDev, holding a single Byte LEVEL_MUTEOP and a UInt32 ID,
 * with validity, defaults, equality and SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IBoxDevLEVEL
    {
        Byte LEVEL_MUTEOP { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CBoxDevLEVEL boxdevlevel);
    }
}
