/*
 * Contract for a DNLOAD record with the float fields DNLOAD_BXN and DNLOAD_FT, the float
 * DNLOAD_MSGL and string DNLOAD_MSG, and a UInt32 ID, plus validity, defaults, equality and
 * SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IDNLOAD
    {
        float DNLOAD_BXN { get; set; }

        float DNLOAD_FT { get; set; }

        float DNLOAD_MSGL { get; set; }
        string DNLOAD_MSG { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CDNLOAD dnload);
    }
}
