/*
 * Contract for an EPCF record carrying only the float EPCF_MSGL, the string EPCF_MSG and a UInt32
 * ID, with validity, defaults, equality and SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IEPCF
    {
        float EPCF_MSGL { get; set; }
        string EPCF_MSG { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CEPCF epcf);
    }
}
