/*
 * Contract for an EPR record with the same field set as EP: five floats (EPR_EPT, EPR_EPN, EPR_BN,
 * EPR_PN, EPR_PV), the float EPR_MSGL and string EPR_MSG, and a UInt32 ID, plus validity,
 * defaults, equality and SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IEPR
    {
        float EPR_EPT { get; set; }

        float EPR_EPN { get; set; }

        float EPR_BN { get; set; }

        float EPR_PN { get; set; }

        float EPR_PV { get; set; }

        float EPR_MSGL { get; set; }
        string EPR_MSG { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CEPR epr);
    }
}
