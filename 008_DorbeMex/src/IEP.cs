/*
 * Contract for an EP record with five float fields (EP_EPT, EP_EPN, EP_BN, EP_PN, EP_PV), the
 * float EP_MSGL and string EP_MSG, and a UInt32 ID. It also declares a validity test, a default
 * reset, equality and conversion with C1Packet.SPayload.
 */
using System;

namespace DorbeMex
{
    public interface IEP
    {
        float EP_EPT { get; set; }

        float EP_EPN { get; set; }

        float EP_BN { get; set; }

        float EP_PN { get; set; }

        float EP_PV { get; set; }

        float EP_MSGL { get; set; }
        string EP_MSG { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CEP ep);
    }
}
