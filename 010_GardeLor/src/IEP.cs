/*
 * Payload contract with decimal EPT, EPN, BN, PN, PV and MSGL, a string MSG and an ID, plus
 * validation, defaults, equality and conversion to and from an SPayload.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IEP
    {
        decimal EP_EPT { get; set; }
        decimal EP_EPN { get; set; }
        decimal EP_BN { get; set; }
        decimal EP_PN { get; set; }
        decimal EP_PV { get; set; }
        decimal EP_MSGL { get; set; }
        string EP_MSG { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        /// <summary>
        /// The bool result tells whether the out payload can be used.
        /// </summary>
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CEP ep);
    }
}
