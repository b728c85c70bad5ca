/*
 * FACTORYDEFAULT payload: decimal BXN and MSGL, a string MSG and an ID, plus members to validate,
 * reset to defaults, compare and convert to and from an SPayload.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IFACTORYDEFAULT
    {
        decimal FACTORYDEFAULT_BXN { get; set; }
        decimal FACTORYDEFAULT_MSGL { get; set; }
        string FACTORYDEFAULT_MSG { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CFACTORYDEFAULT factorydefault);
    }
}
