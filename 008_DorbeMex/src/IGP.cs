/*
 * Contract for a GP record with a float GP_EN, the float GP_MSGL and string GP_MSG, and a UInt32
 * ID, plus validity, defaults, equality and SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IGP
    {
        float GP_EN { get; set; }

        float GP_MSGL { get; set; }
        string GP_MSG { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CGP gp);
    }
}
