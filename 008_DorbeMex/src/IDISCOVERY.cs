/*
 * Contract for a DISCOVERY record with a float DISCOVERY_PA, a string DISCOVERY_ST, the float
 * DISCOVERY_MSGL and string DISCOVERY_MSG, and a UInt32 ID, plus validity, defaults, equality and
 * SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IDISCOVERY
    {
        float DISCOVERY_PA { get; set; }

        string DISCOVERY_ST { get; set; }

        float DISCOVERY_MSGL { get; set; }
        string DISCOVERY_MSG { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CDISCOVERY discovery);
    }
}
