/*
 * Contract for the DNLOAD payload: decimal BXN, FT and MSGL, a string MSG and an ID, with
 * validity, defaults, equality and SPayload conversion.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IDNLOAD
    {
        decimal DNLOAD_BXN { get; set; }
        decimal DNLOAD_FT { get; set; }
        decimal DNLOAD_MSGL { get; set; }
        string DNLOAD_MSG { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CDNLOAD dnload);
    }
}
