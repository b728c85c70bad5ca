/*
 * Contract for an AUTHENTICATION record holding the float AUTHENTICATION_MSGL and string
 * AUTHENTICATION_MSG plus a UInt32 ID, with validity, defaults, equality and two-way conversion
 * with C1Packet.SPayload.
 */
using System;

namespace DorbeMex
{
    public interface IAUTHENTICATION
    {
        float AUTHENTICATION_MSGL { get; set; }
        string AUTHENTICATION_MSG { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CAUTHENTICATION authentication);
    }
}
