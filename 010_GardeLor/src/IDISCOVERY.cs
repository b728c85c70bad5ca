/*
 * DISCOVERY payload: decimal PA, VDID and MSGL, string ST and MSG, plus an ID; implementers
 * validate, reset, compare, and read or write the fields through an SPayload.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IDISCOVERY
    {
        decimal DISCOVERY_PA { get; set; }
        string DISCOVERY_ST { get; set; }
        decimal DISCOVERY_VDID { get; set; }
        decimal DISCOVERY_MSGL { get; set; }
        string DISCOVERY_MSG { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CDISCOVERY discovery);
    }
}
