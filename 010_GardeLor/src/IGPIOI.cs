/*
 * GPIOI payload: decimal BXN, IC and MSGL, a string MSG and an ID, with validity checking,
 * defaults, equality and SPayload conversion.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IGPIOI
    {
        decimal GPIOI_BXN { get; set; }
        decimal GPIOI_IC { get; set; }
        decimal GPIOI_MSGL { get; set; }
        string GPIOI_MSG { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CGPIOI gpioi);
    }
}
