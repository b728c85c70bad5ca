/*
 * Contract for an INTERNALHANDLERPING record with a float INTERNALHANDLERPING_TN, the float
 * INTERNALHANDLERPING_MSGL and string INTERNALHANDLERPING_MSG, and a UInt32 ID, plus validity,
 * defaults, equality and SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IINTERNALHANDLERPING
    {
        float INTERNALHANDLERPING_TN { get; set; }

        float INTERNALHANDLERPING_MSGL { get; set; }
        string INTERNALHANDLERPING_MSG { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CINTERNALHANDLERPING internalhandlerping);
    }
}
