/*
 * Contract for a BCEP record with six float fields (BCEP_BXN, BCEP_EPT, BCEP_EPN, BCEP_BN,
 * BCEP_PN, BCEP_PV), the float BCEP_MSGL and string BCEP_MSG, and a UInt32 ID. It also declares a
 * validity test, a default reset, equality and conversion with C1Packet.SPayload.
 */
using System;

namespace DorbeMex
{
    public interface IBCEP
    {
        float BCEP_BXN { get; set; }
        float BCEP_EPT { get; set; }

        float BCEP_EPN { get; set; }

        float BCEP_BN { get; set; }

        float BCEP_PN { get; set; }

        float BCEP_PV { get; set; }

        float BCEP_MSGL { get; set; }
        string BCEP_MSG { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CBCEP bcep);
    }
}
