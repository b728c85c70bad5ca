/*
 * Contract for the box recovery part of a BoxDev, holding a single Byte BOXRECOVERY_MODE and a
 * UInt32 ID, with validity, defaults, equality and SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IBoxDevBOXRECOVERY
    {
        Byte BOXRECOVERY_MODE { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CBoxDevBOXRECOVERY boxdevboxrecovery);
    }
}
