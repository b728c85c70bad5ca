/*
 * FILTER payload contract: decimal EPT, EPN, FN and MSGL, a string MSG and an ID, with validation,
 * defaults, equality and SPayload conversion in both directions.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IFILTER
    {
        decimal FILTER_EPT { get; set; }
        decimal FILTER_EPN { get; set; }
        decimal FILTER_FN { get; set; }
        decimal FILTER_MSGL { get; set; }
        string FILTER_MSG { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CFILTER filter);
    }
}
