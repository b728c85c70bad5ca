/*
 * Contract for a FACTORYDEFAULT record with a float FACTORYDEFAULT_BXN, the float
 * FACTORYDEFAULT_MSGL and string FACTORYDEFAULT_MSG, and a UInt32 ID, plus validity, defaults,
 * equality and SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IFACTORYDEFAULT
    {
        float FACTORYDEFAULT_BXN { get; set; }

        float FACTORYDEFAULT_MSGL { get; set; }
        string FACTORYDEFAULT_MSG { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CFACTORYDEFAULT factorydefault);
    }
}
