/*
 * Declares decimal EPR_EPT, EPN, BN, PN, PV and MSGL, a string EPR_MSG and an ID, with the same
 * validation, default, equality and SPayload members as the other payload interfaces.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IEPR
    {
        decimal EPR_EPT { get; set; }
        decimal EPR_EPN { get; set; }
        decimal EPR_BN { get; set; }
        decimal EPR_PN { get; set; }
        decimal EPR_PV { get; set; }
        decimal EPR_MSGL { get; set; }
        string EPR_MSG { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CEPR epr);
    }
}
