/*
 * LEVELPRESENT payload: decimal TOV, RN and MSGL, a string MSG and an ID, with members for
 * validation, defaults, equality and SPayload conversion.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ILEVELPRESENT
    {
        decimal LEVELPRESENT_TOV { get; set; }
        decimal LEVELPRESENT_RN { get; set; }
        decimal LEVELPRESENT_MSGL { get; set; }
        string LEVELPRESENT_MSG { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CLEVELPRESENT levelpresent);
    }
}
